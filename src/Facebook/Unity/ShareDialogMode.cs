/*
 * Ways a share dialog can be shown: automatic, native, web or feed.
 */
namespace Facebook.Unity
{
	public enum ShareDialogMode
	{
		AUTOMATIC = 0,
		NATIVE = 1,
		WEB = 2,
		FEED = 3,
	}
}
