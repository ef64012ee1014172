/*
 * Result of creating a group, carrying the new group's ID.
 */
namespace Facebook.Unity
{
	public interface IGroupCreateResult : IResult
	{
		string GroupId { get; }
	}
}
