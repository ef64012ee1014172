/*
 * Base result for every SDK call: error, parsed dictionary, raw text and cancel flag.
 */
namespace Facebook.Unity
{
	using System.Collections.Generic;

	public interface IResult
	{
		string Error { get; }

		IDictionary<string, object> ResultDictionary { get; }

		string RawResult { get; }

		bool Cancelled { get; }
	}
}
