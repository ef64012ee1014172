/*
 * Share result that carries the ID of the created post.
 */
namespace Facebook.Unity
{
	public interface IShareResult : IResult
	{
		string PostId { get; }
	}
}
