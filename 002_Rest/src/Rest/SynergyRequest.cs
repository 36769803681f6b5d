/*
 * Holds the parts of one HTTP call and assembles them into a URL. Host, Path and Parameters can
 * only be set, and only ConstructUrl reads them, so all three must be set before it is called.
 * Method defaults to GET and SellId defaults to -1, which SynergyIntegrator rejects until a real
 * ID is set.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SimpleJSON;

namespace Rest
{
	public class SynergyRequest
	{
        private string _protocol = Constants.PROTOCOL;
        private string _path;
        private string _host;
        private Dictionary<string, string> _params;
        private JSONObject _requestBody;
     
        /// <summary>
        /// With these defaults, a request is a GET that fails validation until SellId is set.
        /// </summary>
        public SynergyRequest()
        {
            Method = "GET";
            SellId = -1;
            Uid = null;
        }

        public string Method
        {
            get; set;
        }

        public int SellId
        {
            get; set;
        }

        public string Uid
        {
            get; set;
        }

        public string Host
        {
            set { _host = value; }
        }

        public string Path
        {
            set { _path = value; }
        }

        public Dictionary<string, string> Parameters
        {
            set { _params = value; }
        }

        public JSONObject RequestBody
        {
            get { return _requestBody; }
            set { _requestBody = value; }
        }

        public string ConstructUrl()
        {
            StringBuilder builder = new StringBuilder();
            if (_host.IndexOf(":") < 0)
            {
                builder.Append(_protocol);
                builder.Append("://");
            }
            builder.Append(_host);
            // The path is appended directly, so it has to begin with its own "/".
            builder.Append(_path);
            // Parameters are appended in dictionary order as key=value joined by '&'; only the
            // values' non-ASCII characters are escaped.
            if (_params.Count > 0)
            {
                builder.Append('?');
            }
            // The delimiter is empty before the first pair and "&" afterwards, so parameters a=1
            // and b=2 give "?a=1&b=2".
            string delim = string.Empty;
            foreach (string key in _params.Keys)
            {
                builder.Append(delim);
                builder.Append(key);
                builder.Append('=');
                builder.Append(this.convertUnicodeToUTF8(_params[key]));
                delim = "&";
            }
            return builder.ToString();
        }
        private string convertUnicodeToUTF8(string unicodeString)
        {
            // ASCII characters stay as they are; each byte of a non-ASCII character's UTF-8 form is
            // percent-encoded, so an e with an acute accent gives "%C3%A9".
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(unicodeString);
            StringBuilder utf8 = new StringBuilder();
            foreach (byte b in bytes)
            {
                utf8.Append(b < 0x80 ? ((char)b).ToString() : "%" + b.ToString("X2"));
            }
            return utf8.ToString();
        }
	}
}
