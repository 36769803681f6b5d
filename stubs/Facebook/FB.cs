// Stand-in for the Facebook SDK's FB entry point: sign-in, Graph API, deep link and Canvas payments
// as the game calls them, answered here without any network.
// - Sign-in (Login) always gives one fixed test user: id "100000000000001", name "Test User",
//   access token "STAND-IN-TEST-TOKEN".
// - Logout signs the test user out.
// - An app request (inviting friends) answers that it was sent to the test user's friends:
//   "100000000000002" (Second Friend) and "100000000000003" (Third Friend).
// - Each test friend sent the test user one app request, its data the friend's ally code in the
//   game: request "400000000000002" from Second Friend (ally code "222333444") and
//   "400000000000003" from Third Friend (ally code "333444555").
// - The Graph API answers "/me" (the test user's id, name and currency), "/me/picture" (no
//   picture) and a GET of an app request to the test user (its id, sender and data); a DELETE of
//   that request drops it. Any other object is unknown and answers an error.
// - The deep link is the page the game runs in: the engine's Application.absoluteURL, which the
//   host sets (an invite link carries "request_ids=").
// - A Canvas payment answers unpaid: the person cancelled (error_code 1383010). Only a test's own
//   code may set FB.Canvas.TestNextPaymentPaid to have the next payment answer paid; nothing in
//   the game or the host may set it.
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using Facebook.MiniJSON;

namespace Facebook
{
	public static class FB
	{
		private const string TestUserId = "100000000000001";
		private const string TestUserName = "Test User";
		private const string TestAccessToken = "STAND-IN-TEST-TOKEN";
		private static readonly string[] TestFriendIds = { "100000000000002", "100000000000003" };
		private static long _lastRequestId;

		/// <summary>
		/// The app requests the test friends sent the test user, until deleted: request id -> the
		/// sender's id and the request's data (the sender's ally code).
		/// </summary>
		private static readonly Dictionary<string, string[]> ReceivedRequests = new Dictionary<string, string[]>
		{
			{ "400000000000002", new[] { "100000000000002", "222333444" } },
			{ "400000000000003", new[] { "100000000000003", "333444555" } }
		};

		public static bool IsInitialized { get; private set; }

		public static bool IsLoggedIn { get; private set; }

		/// <summary>
		/// Empty until Login.
		/// </summary>
		public static string UserId { get; private set; } = string.Empty;

		public static void Init(Action onInitComplete)
		{
			IsInitialized = true;
			if (onInitComplete != null)
			{
				onInitComplete();
			}
		}

		/// <summary>
		/// Signs the test user in, whatever the scope; the answer holds its user_id and access_token.
		/// </summary>
		public static void Login(string scope, FacebookDelegate callback = null)
		{
			IsLoggedIn = true;
			UserId = TestUserId;
			if (callback != null)
			{
				callback(new FBResult(Json.Serialize(new Dictionary<string, object>
				{
					{ "is_logged_in", true },
					{ "user_id", TestUserId },
					{ "access_token", TestAccessToken }
				}), null));
			}
		}

		public static void Logout()
		{
			IsLoggedIn = false;
			UserId = string.Empty;
		}

		/// <summary>
		/// The request dialog answers at once: the request's id and the friends it was sent to ("to").
		/// </summary>
		public static void AppRequest(string message, FacebookDelegate callback = null)
		{
			if (callback != null)
			{
				callback(new FBResult(Json.Serialize(new Dictionary<string, object>
				{
					{ "request", Interlocked.Increment(ref _lastRequestId).ToString() },
					{ "to", new List<object>(TestFriendIds) }
				}), null));
			}
		}

		/// <summary>
		/// Answers at once. "/me" gives the fields named in "fields=" (id and name when none are named).
		/// </summary>
		public static void API(string query, HttpMethod method, FacebookDelegate callback = null)
		{
			int queryStart = query.IndexOf('?');
			string path = (queryStart < 0 ? query : query.Substring(0, queryStart)).TrimEnd('/');
			string id = path.TrimStart('/');
			FBResult result;
			if (!IsLoggedIn)
			{
				result = Failure("An active access token must be used to query the Graph API.");
			}
			else if (method == HttpMethod.GET && path == "/me")
			{
				result = new FBResult(Json.Serialize(TestUserFields(queryStart < 0 ? string.Empty : query.Substring(queryStart + 1))), null);
			}
			else if (method == HttpMethod.GET && path == "/me/picture")
			{
				result = new FBResult(Json.Serialize(new Dictionary<string, object>
				{
					{ "data", new Dictionary<string, object> { { "is_silhouette", true } } }
				}), null);
			}
			else if (method == HttpMethod.GET && ReceivedRequests.ContainsKey(id))
			{
				string[] request = ReceivedRequests[id];
				result = new FBResult(Json.Serialize(new Dictionary<string, object>
				{
					{ "id", id },
					{ "from", new Dictionary<string, object> { { "id", request[0] } } },
					{ "data", request[1] }
				}), null);
			}
			else if (method == HttpMethod.DELETE && ReceivedRequests.Remove(id))
			{
				result = new FBResult(Json.Serialize(new Dictionary<string, object> { { "success", true } }), null);
			}
			else
			{
				result = Failure("Unknown object: " + path);
			}
			if (callback != null)
			{
				callback(result);
			}
		}

		private static Dictionary<string, object> TestUserFields(string parameters)
		{
			Dictionary<string, object> user = new Dictionary<string, object>
			{
				{ "id", TestUserId },
				{ "name", TestUserName },
				{ "currency", new Dictionary<string, object> { { "user_currency", "USD" }, { "usd_exchange_inverse", 1.0 } } }
			};
			string fields = "id,name";
			foreach (string parameter in parameters.Split('&'))
			{
				if (parameter.StartsWith("fields="))
				{
					fields = parameter.Substring("fields=".Length);
				}
			}
			Dictionary<string, object> answer = new Dictionary<string, object>();
			foreach (string field in fields.Split(','))
			{
				object value;
				if (user.TryGetValue(field, out value))
				{
					answer[field] = value;
				}
			}
			return answer;
		}

		private static FBResult Failure(string message)
		{
			return new FBResult(Json.Serialize(new Dictionary<string, object>
			{
				{ "error", new Dictionary<string, object> { { "message", message } } }
			}), message);
		}

		/// <summary>
		/// Answers the page the game runs in (Application.absoluteURL), with the request ids it carries.
		/// </summary>
		public static void GetDeepLink(FacebookDelegate callback)
		{
			callback(new FBResult(UnityEngine.Application.absoluteURL, null));
		}

		public static class Canvas
		{
			private static long _lastPaymentId;

			/// <summary>
			/// For a test's own code only: the next payment answers paid (then this is false again).
			/// Nothing in the game or the host may set it.
			/// </summary>
			public static bool TestNextPaymentPaid { get; set; }

			/// <summary>
			/// The payment dialog answers later, as the person acts on it: on a later turn of the
			/// calling thread's SynchronizationContext (the engine's frame loop) when there is one, else
			/// at once. It answers unpaid (cancelled by the person) unless TestNextPaymentPaid is set;
			/// a paid answer holds payment_id, product, quantity, request_id, status "completed" and a
			/// signed_request "stand-in." + base64url of those fields as JSON.
			/// </summary>
			public static void Pay(string product, string action, int quantity, int? quantityMin, int? quantityMax, string requestId, string pricepointId, string testCurrency, FacebookDelegate callback)
			{
				Dictionary<string, object> answer;
				if (TestNextPaymentPaid)
				{
					TestNextPaymentPaid = false;
					answer = new Dictionary<string, object>
					{
						{ "payment_id", Interlocked.Increment(ref _lastPaymentId) },
						{ "product", product },
						{ "quantity", quantity },
						{ "request_id", requestId },
						{ "status", "completed" }
					};
					string payload = Convert.ToBase64String(Encoding.UTF8.GetBytes(Json.Serialize(answer))).TrimEnd('=').Replace('+', '-').Replace('/', '_');
					answer["signed_request"] = "stand-in." + payload;
				}
				else
				{
					answer = new Dictionary<string, object>
					{
						{ "error_code", 1383010 },
						{ "error_message", "User canceled the order." }
					};
				}
				FBResult result = new FBResult(Json.Serialize(answer), null);
				SynchronizationContext context = SynchronizationContext.Current;
				if (context == null)
				{
					callback(result);
				}
				else
				{
					context.Post(delegate { callback(result); }, null);
				}
			}
		}
	}
}
