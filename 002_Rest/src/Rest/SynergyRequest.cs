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
            builder.Append(_path);
            // Parameters are appended in dictionary order as key=value joined by '&', with no URL
            // escaping.
            if (_params.Count > 0)
            {
                builder.Append('?');
            }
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
            // Non-ASCII characters become '?' per byte after ASCII decoding, so a two-byte UTF-8
            // character gives "??".
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(unicodeString);
            return Encoding.ASCII.GetString(bytes);
        }
	}
}
