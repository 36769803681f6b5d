using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace Rest
{
	/// <summary>
	/// One HTTP request, sent as soon as it is made: POST with the body (an empty one when there is
	/// none), else GET. The callback hears on a later frame whether the server answered with success,
	/// with the answer's text or what went wrong.
	/// </summary>
	public class HTTPRequest
	{
		public HTTPRequest (string url, string method, Dictionary<string, string> headers, string body, HTTPRequestCallback callback)
		{
			byte[] postData = (method == "POST") ? Encoding.UTF8.GetBytes (body ?? string.Empty) : null;
			WWW www = new WWW (url, postData, headers);
			Injector.Instance.Get<CoroutineCreator> ().StartCoroutine (WaitForResponse (www, callback));
		}

		private IEnumerator WaitForResponse (WWW www, HTTPRequestCallback callback)
		{
			while (!www.isDone) {
				yield return null;
			}
			bool success = string.IsNullOrEmpty (www.error);
			if (callback != null) {
				callback (success, success ? www.text : null, www.error);
			}
		}
	}
}
