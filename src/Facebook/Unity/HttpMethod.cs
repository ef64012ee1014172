/*
 * HTTP verbs a request can use: GET, POST and DELETE.
 */
namespace Facebook.Unity
{
	public enum HttpMethod
	{
		GET = 0,
		POST = 1,
		DELETE = 2,
	}
}
