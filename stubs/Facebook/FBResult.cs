// Stand-in for the Facebook SDK's FBResult: the answer to a call of the FB stand-in.
namespace Facebook
{
	public class FBResult
	{
		internal FBResult(string text, string error)
		{
			Text = text;
			Error = error;
		}

		/// <summary>
		/// The answer's text, mostly JSON.
		/// </summary>
		public string Text { get; private set; }

		/// <summary>
		/// null when the call succeeded, else what went wrong.
		/// </summary>
		public string Error { get; private set; }
	}
}
