// Stand-in for the Facebook SDK's HttpMethod: the method of a Graph API request.
namespace Facebook
{
	public enum HttpMethod
	{
		GET,
		DELETE
	}
}
