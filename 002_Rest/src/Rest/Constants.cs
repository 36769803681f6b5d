/*
 * Holds static settings for the REST layer: SDK and schema version strings, the protocol, and the
 * web Facebook platform label.
 */
using Microsoft.Win32;


namespace Rest
{
	public class Constants
	{
		public static readonly string SDK_VERSION = "1.7.5.2558";
		
		public static readonly string SCHEMA_VER = "2";
		public static readonly string PROTOCOL = "https";

		public static readonly string PLATFORM_WEB_FACEBOOK = "Facebook: Web";

		public Constants()
		{
		}

	}
	
}
