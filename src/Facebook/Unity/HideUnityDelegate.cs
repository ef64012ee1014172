/*
 * Callback that receives whether the Unity view is currently shown.
 */
namespace Facebook.Unity
{
	public delegate void HideUnityDelegate(bool isUnityShown);
}
