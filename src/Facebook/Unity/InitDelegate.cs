/*
 * Parameterless callback, like the one FacebookInit passes to FB.Init.
 */
namespace Facebook.Unity
{
	public delegate void InitDelegate();
}
