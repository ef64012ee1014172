/*
 * Adds mobile completion hooks for deferred app links, app invites and token refreshes.
 */
namespace Facebook.Unity.Mobile
{
	internal interface IMobileFacebookCallbackHandler : IFacebookCallbackHandler
	{
		void OnFetchDeferredAppLinkComplete(string message);

		void OnAppInviteComplete(string message);

		void OnRefreshCurrentAccessTokenComplete(string message);
	} 
}
