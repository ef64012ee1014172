/*
 * Internal result that also carries the ID of its callback.
 */
namespace Facebook.Unity
{
	internal interface IInternalResult : IResult
	{
		string CallbackId { get; }
	}
}
