/*
 * Platforms the Facebook SDK can report that it is running on.
 */
namespace Facebook.Unity
{
	public enum FacebookUnityPlatform
	{
		Unknown = 0,
		Android = 1,
		IOS = 2,
		WebGL = 3,
		WebPlayer = 4,
	}
}
