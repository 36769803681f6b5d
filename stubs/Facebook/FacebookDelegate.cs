// Stand-in for the Facebook SDK's callback type: receives the answer to one call.
namespace Facebook
{
	public delegate void FacebookDelegate(FBResult result);
}
