/*
 * App request result: the request ID and its recipient identifiers.
 */
namespace Facebook.Unity
{
	using System.Collections.Generic;

	public interface IAppRequestResult : IResult
	{
		string RequestID { get; }

		IEnumerable<string> To { get; }
	}
}
