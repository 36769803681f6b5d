/*
 * Turns a SynergyRequest into a URL, headers and an optional JSON body, sends it through
 * HTTPRequest, and passes the parsed response to the caller's callback. Each instance stores one
 * callback and one debug ID, so it serves a single request, and callers create a new one for each
 * call. If validation fails, the callback receives false and null and nothing is sent. On success
 * the response text is parsed into a JSONObject, with an empty body giving an empty object; on
 * failure the callback receives null json.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SimpleJSON;

namespace Rest
{
	public class SynergyIntegrator : ILoggable
	{
		private SynergyIntegratorCallback _callback = null;
		/// <summary>
		/// This counter is static and shared by all instances. Each request takes the next number,
		/// which is used only in log lines to pair a request with its response.
		/// </summary>
		private static int _debugRequestIDCounter = 1;
		private int _debugRequestID = 0;

		public void SendHttpRequest (SynergyRequest request, SynergyIntegratorCallback callback, bool validateUID = true)
		{
			_callback = callback;
			_debugRequestID = _debugRequestIDCounter++;
			
			// The sell ID must always be positive, while the UID is checked only when validateUID
			// is true.
			if (!ValidateRequest (request, validateUID)) {
				this.Log ("==== Skip HTTP request due to validation error ====(" + _debugRequestID + ")");
				if (_callback != null) {
					_callback (false, null);
				}
				return;
			}

			this.Log ("==== HTTP request ====(" + _debugRequestID + ")");
	                
			string url = request.ConstructUrl ();
			this.Log ("Calling URL:");
			this.Log (url);

			// create headers
			Dictionary<string, string> headers = new Dictionary<string, string> ();
			
			// The sell ID header is always sent, but the user ID header is added only when it is
			// non-empty.
			headers.Add ("EA-SELL-ID", "" + request.SellId);
			if (!string.IsNullOrEmpty (request.Uid)) {
				headers.Add ("EAM-USER-ID", request.Uid);
			}
			// Content-Type is set only when there is a body, and the body is the JSONObject's
			// ToString output.
			if (request.RequestBody != null) {
				headers.Add ("Content-Type", "application/json");
			}
			
			this.Log ("HTTP request headers:");
			foreach (string key in headers.Keys) {
				this.Log (key + ": " + headers [key]);
			}
                                
			// create data
			string data = null;
			
			if (request.RequestBody != null) {
				data = request.RequestBody.ToString ();
				this.Log ("Request body:");
				this.Log (data);
			}
                                
			// create and send request to server
			new HTTPRequest (url, request.Method, headers, data, HttpRequestCallback);
		}

		private void HttpRequestCallback (bool success, string responseData, string errorMessage = null)
		{
			this.Log ("==== HTTP response ====(" + _debugRequestID + ") (" + (!success ? "failed" : "success") + ")");
			JSONObject json = null;
			if (success) {
				this.Log ("Response from server:");
				if (string.IsNullOrEmpty (responseData)) {
					this.LogWarning ("responceData is empty");
					json = new JSONObject ();
				} else {
					this.Log (responseData);
					json = new JSONObject (responseData);
				}
			} else {
				this.LogWarning ("Failed:");
				this.LogWarning (errorMessage ?? "Unknown error");
			}
			if (_callback != null) {
				_callback (success, json);
			}
		}

		/// <summary>
		/// For example, the SynergyRequest default SellId of -1 fails here.
		/// </summary>
		private bool ValidateRequest (SynergyRequest request, bool validateUID = true)
		{
			if (request.SellId <= 0) {
				this.LogError ("Invald Sell ID");
				return false;
			}
			if (validateUID && string.IsNullOrEmpty (request.Uid)) {
				this.LogError ("Invalid UID");
				return false;
			}
			return true;
		}
	}
}
