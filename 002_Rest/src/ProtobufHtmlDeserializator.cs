/*
 * Rebuilds a ResponseEnvelope from an HTML rendering of one by scanning the text. GetProtobuf
 * drives the work: GetPayload finds the quoted payload and turns its C-style escapes into raw
 * bytes, and GetValueFromHtml reads the correlation id, content encoding and code as the trimmed
 * text between `">` and the next </span> after each key. Any exception while scanning makes
 * GetProtobuf log and return null.
 */
using System;
using Protos;

/// <summary>
/// Deserify Protobuf C# class from HTML
/// </summary>
public class ProtobufHtmlDeserializator
{
    private static string BEG_DATA_SIG = "\">";

    private static string END_DATA_ATTR_SIG = "</span>";

    /// <summary>
    /// Payload values are quoted, so the payload ends at a quote placed directly before
    /// &lt;/span&gt;.
    /// </summary>
    private static string END_DATA_SIG = '"' + END_DATA_ATTR_SIG;

    /// <summary>
    /// Maps the letter after a backslash to its control character; any other letter comes back
    /// unchanged, so \q yields q.
    /// </summary>
    private static char GetUnescapedChar(char symb)
    {
        switch (symb)
        {
            case 'n':
                return '\n';
            case 't':
                return '\t';
            case 'v':
                return '\v';
            case 'b':
                return '\b';
            case 'r':
                return '\r';
            case 'f':
                return '\f';
            case 'a':
                return '\a';
        }
        return symb;
    }

    private static string GetValueFromHtml(string message, string key)
    {
        // Uses the first match of key anywhere in message. A missing key gives -1, which makes the
        // next IndexOf throw; GetProtobuf catches that.
        int keyPos = message.IndexOf(key);
        int valBegin = message.IndexOf(BEG_DATA_SIG, keyPos) + BEG_DATA_SIG.Length;
        int valEnd = message.IndexOf(END_DATA_ATTR_SIG, valBegin);
        string result = message.Substring(valBegin, valEnd - valBegin);
        result = result.Trim();
        return result;
    }

    private static byte[] GetPayload(string message)
    {
        int keyPos = message.IndexOf("payload");
        if (keyPos == -1)
            return null;
        // The extra +1 skips the opening quote of the payload string.
        int valBeging = message.IndexOf(BEG_DATA_SIG, keyPos) + BEG_DATA_SIG.Length + 1;
        int valEnd = message.IndexOf(END_DATA_SIG, valBeging);
        string payload = message.Substring(valBeging, valEnd - valBeging);
        // Each output byte uses at least one input character, so the input length bounds the
        // output, and Array.Resize trims the buffer afterwards.
        byte[] result = new byte[payload.Length];
        int resultSize = 0;
        for (int i = 0; i < payload.Length; ++i)
        {
            if (payload[i] == '\\')
            {
                var c = payload[i + 1];
                if (Char.IsLetter(c)) // catch '\n'
                {
                    byte octal = (byte)GetUnescapedChar(c);
                    result[resultSize++] = octal;
                    i += 1;
                }
                else if (Char.IsDigit(c)) // catch '\32'
                {
                    // Reads exactly three digits after the backslash as octal: \101 gives 65, and
                    // a digit 8 or 9 makes Convert.ToByte throw.
                    byte octal = Convert.ToByte(payload.Substring(i + 1, 3), 8);
                    result[resultSize++] = octal;
                    i += 3;
                }
                else
                {
                    switch (c) // catch '\"'
                    {
                        case '\\':
                        case '\"':
                        case '\'':
                            i += 1;
                            result[resultSize++] = (byte)c;
                            break;
                        default:
                            // An unknown escape is logged, and no byte is written for the
                            // backslash.
                            Log.Error("Cant parse html protobuf: \\" + payload[i + 1]);
                            break;
                    }
                }
            }
            else
            {
                // Casting a char to byte keeps only its low 8 bits.
                result[resultSize++] = (byte)payload[i];
            }
        }
        Array.Resize(ref result, resultSize);
        Log.Info($"GetProtobuf html: payload parsed");
        return result;
    }

    public static ResponseEnvelope GetProtobuf(string message)
    {
        ResponseEnvelope response = new ResponseEnvelope();
        try
        {
            response.Payload = GetPayload(message);
            // Correlation id and encoding are read only when a payload was found; without one the
            // envelope still gets a code.
            if (response.Payload != null)
            {
                response.CorrelationId = Convert.ToInt32(GetValueFromHtml(message, "correlation_id"));
                string ce = GetValueFromHtml(message, "content_encoding");
                // Any encoding text other than exactly GZIP_CONTENT_ENCODING is treated as
                // identity.
                if (ce == "GZIP_CONTENT_ENCODING")
                {
                    response.ContentEncoding = ContentEncoding.GZIP_CONTENT_ENCODING;
                }
                else
                {
                    response.ContentEncoding = ContentEncoding.IDENTITY_CONTENT_ENCODING;
                }
            }

            // parse ResultType
            var resultCode = GetValueFromHtml(message, "code");
            // Underscores are removed before parsing, so A_B is looked up as AB among the
            // ResponseCode names; text that matches no name falls back to ERROR_APPLICATION.
            resultCode = resultCode.Replace("_", string.Empty);
            try
            {
                response.Code = (ResponseCode)Enum.Parse(typeof(ResponseCode), resultCode);
            }
            catch (Exception e)
            {
                Log.Error("GetProtobuf failed to parse result Code: " + resultCode + ". Msg: " + e.Message);
                response.Code = ResponseCode.ERROR_APPLICATION;
            }

            response.Message = "ResponseEnvelope";
        }
        catch (Exception e)
        {
            Log.Error("GetProtobuf failed to parse html: " + e.Message);
            return null;
        }

        return response;
    }
}
