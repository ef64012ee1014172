/*
 * Result of an app link lookup: URL, target URL, ref and extra values.
 */
namespace Facebook.Unity
{
	using System.Collections.Generic;

	public interface IAppLinkResult : IResult
	{
		string Url { get; }

		string TargetUrl { get; }

		string Ref { get; }

		IDictionary<string, object> Extras { get; }
	}
}
