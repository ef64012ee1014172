// Stand-in for the Facebook SDK's FB entry points, a sign-in service that can't be reached here:
// Init marks the SDK ready, a login signs the local user in with the asked permissions, and an
// app invite reports itself sent. It sits beside the SDK's own pieces in src/Facebook.
using System;
using System.Collections.Generic;

namespace Facebook.Unity
{
	public static class FB
	{
		public static bool IsInitialized { get; private set; }

		public static bool IsLoggedIn => AccessToken.CurrentAccessToken != null;

		public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity)
		{
			IsInitialized = true;
			onInitComplete();
		}

		public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
		{
			AccessToken.CurrentAccessToken = new AccessToken(Environment.UserName, new List<string>(permissions));
			callback(new Result("{\"user_id\":\"" + AccessToken.CurrentAccessToken.UserId + "\"}") { AccessToken = AccessToken.CurrentAccessToken });
		}

		public static class Mobile
		{
			public static void AppInvite(Uri appLinkUrl, Uri previewImageUrl, FacebookDelegate<IAppInviteResult> callback)
			{
				callback(new Result("{\"didComplete\":true,\"app_link_url\":\"" + appLinkUrl + "\"}"));
			}
		}
	}

	public class AccessToken
	{
		public static AccessToken CurrentAccessToken { get; internal set; }
		public string UserId { get; }
		public IEnumerable<string> Permissions { get; }

		internal AccessToken(string userId, IEnumerable<string> permissions)
		{
			UserId = userId;
			Permissions = permissions;
		}
	}

	public interface IAppInviteResult : IResult { }

	public interface IFacebookCallbackHandler { }

	// A completed call: no error, not cancelled.
	class Result : ILoginResult, IAppInviteResult
	{
		public string Error => null;
		public IDictionary<string, object> ResultDictionary { get; } = new Dictionary<string, object>();
		public string RawResult { get; }
		public bool Cancelled => false;
		public AccessToken AccessToken { get; set; }

		public Result(string raw)
		{
			RawResult = raw;
		}
	}
}
