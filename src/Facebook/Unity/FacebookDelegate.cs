/*
 * Callback type that receives a Facebook SDK result of type T.
 */
namespace Facebook.Unity
{
	public delegate void FacebookDelegate<T> (T result) where T : IResult;
}
