/*
 * Action types SEND, ASKFOR and TURN, numbered zero to two.
 */
namespace Facebook.Unity
{
	public enum OGActionType
	{
		SEND = 0,
		ASKFOR = 1,
		TURN = 2,
	}
}
