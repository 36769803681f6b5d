/*
 * Builds and sends two GET requests to backend services: one asks the director host for a
 * direction by sell ID, and the other asks a given user host for a device ID. The director host
 * and the serverEnvironment parameter both follow the environment string from the injected Client.
 * Anything other than "live" or "stage" falls back to the int values. Each call fills a fresh
 * SynergyRequest with the sell ID from Settings, sends it through a new SynergyIntegrator with UID
 * checking turned off, and reports the result only through the callback it is given.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace Rest
{
	/// <summary>
	/// Core module provide methods to get information from synergy backend.
	/// </summary>
	public class CoreModule : ILoggable
	{
		private static readonly string HOST_DIRECTOR_INT = "https://director-int.telemetry.example";
		private static readonly string HOST_DIRECTOR_STAGE = "https://director-stage.telemetry.example";
		private static readonly string HOST_DIRECTOR_LIVE = "https://director.telemetry.example";

		private static readonly string SERVER_ENVIRONMENT_LIVE = "live";
		private static readonly string SERVER_ENVIRONMENT_STAGE = "stage";
		private static readonly string SERVER_ENVIRONMENT_INT = "int";

		private static readonly string PATH_DIRECTOR_GET_DIRECTION_BY_SELL_ID = "/director/api/core/getDirectionBySellId";
		private static readonly string PATH_USER_GET_DEVICE_ID = "/user/api/android/getDeviceID";

		private static readonly string WEB_PLAYER_DEVICE_STRING = "FacebookWeb";

		private static readonly string API_VERSION = "1.0.0";

		[Inject] private Client _client;

		/// <summary>
		/// The SellID here goes into both the header and the query string. SynergyIntegrator
		/// rejects a sell ID of zero or less and calls back with failure without sending anything.
		/// </summary>
		private Settings _settings = new Settings();

		public Settings Settings {
			get { return _settings; }
		}

		public CoreModule ()
		{
			// Field injection may leave _client unset when the module is built with new, so it is
			// resolved from the injector instead.
			if (_client == null)
				_client = Injector.Instance.Get<Client>();
		}

		private string GetSynergyClientEnvironment ()
		{
			return _client.GetSynergyEnvironment (); // live stage int
		}
	
		/// <summary>
		/// The match is exact and case-sensitive, so for example "Live" or "prod" both select the
		/// int host.
		/// </summary>
		private string GetHostDirector ()
		{
			string synergyClientEnvironment = GetSynergyClientEnvironment ();
	
			if (synergyClientEnvironment.Equals (SERVER_ENVIRONMENT_LIVE)) {
				return HOST_DIRECTOR_LIVE;
			} else if (synergyClientEnvironment.Equals (SERVER_ENVIRONMENT_STAGE)) {
				return HOST_DIRECTOR_STAGE;
			} else {
				return HOST_DIRECTOR_INT;
			}
		}

		/// <summary>
		/// This uses the same mapping as GetHostDirector, so the host and the serverEnvironment
		/// parameter always agree.
		/// </summary>
		private string GetServerEnvironment ()
		{
			string synergyClientEnvironment = GetSynergyClientEnvironment ();

			if (synergyClientEnvironment.Equals (SERVER_ENVIRONMENT_LIVE)) {
				return SERVER_ENVIRONMENT_LIVE;
			} else if (synergyClientEnvironment.Equals (SERVER_ENVIRONMENT_STAGE)) {
				return SERVER_ENVIRONMENT_STAGE;
			} else {
				return SERVER_ENVIRONMENT_INT;
			}
		}

		public void GetDirectionBySellID (SynergyIntegratorCallback callback)
		{
			this.Log ("Calling getDirectionBySellID:");
			SynergyRequest request = new SynergyRequest ();
			
			request.Host = GetHostDirector ();
			request.Path = PATH_DIRECTOR_GET_DIRECTION_BY_SELL_ID;
			
			request.SellId = this.Settings.SellID;
			// A null Uid, together with validateUID false below, lets this request go out before
			// any user ID is known.
			request.Uid = null;
			
			// Dictionary.Add throws on a duplicate key, so each parameter name may appear only
			// once.
			Dictionary<string,string> parameters = new Dictionary<string, string> (); 
			parameters.Add ("serverEnvironment", GetServerEnvironment ()); // int, stage, live
			parameters.Add ("sellId", this.Settings.SellID.ToString ());
			parameters.Add ("apiVer", API_VERSION);
			parameters.Add ("appLang", this.Settings.AppLanguage);
			parameters.Add ("deviceString", WEB_PLAYER_DEVICE_STRING);
			parameters.Add ("sdkVersion", Constants.SDK_VERSION);
			
			request.Parameters = parameters;
			
			SynergyIntegrator integrator = new SynergyIntegrator ();
			
			integrator.SendHttpRequest (request, callback, false);
		}

		/// <summary>
		/// RiverModule passes the "synergy.user" host and the hwId from the director response.
		/// ConstructUrl adds the protocol only if userHost contains no colon.
		/// </summary>
		public void GetDeviceId (string userHost, int hwid, SynergyIntegratorCallback callback)
		{
			this.Log ("Calling getDeviceID:");
			SynergyRequest request = new SynergyRequest ();

			request.Host = userHost;
			request.Path = PATH_USER_GET_DEVICE_ID;

			request.SellId = this.Settings.SellID;
			request.Uid = null;

			Dictionary<string, string> parameters = new Dictionary<string, string> ();

			parameters.Add ("hwId", "" + hwid.ToString());
			parameters.Add ("apiVer", API_VERSION);
			parameters.Add ("serialNo", DeviceUtil.GetDeviceId());
			request.Parameters = parameters;

			SynergyIntegrator integrator = new SynergyIntegrator ();
			integrator.SendHttpRequest (request, callback, false);
		}
	}
}
