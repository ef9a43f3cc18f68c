/*
 * Posts JSON with an HMAC signature. PostInvoice takes the current timestamp and signs
 * "CLIENT_ID:timestamp" with SECRET_KEY through GenToken. It sends the body with the token, client
 * id and timestamp as headers and returns the response text. CLIENT_ID and SECRET_KEY must be set
 * first.
 */
namespace ERPView.Utils
{
    using System;
    using System.IO;
    using System.Net;
    using System.Security.Cryptography;
    using System.Text;

    public class HashLibHelper
    {
        public string CLIENT_ID { get; set; }

        public static byte[] EncryptAsHmacHash(byte[] key, byte[] buffer)
        {
            HMAC hmac = HMAC.Create("HMACSHA256");
            hmac.Key = key;
            return hmac.ComputeHash(buffer);
        }

        public string GenToken(string ts)
        {
            string s = string.Format("{0}:{1}", this.CLIENT_ID, ts);
            // SHA-256 output is 32 bytes, which Base64 turns into 44 characters ending in one "=".
            string hash = Convert.ToBase64String(EncryptAsHmacHash(Encoding.ASCII.GetBytes(this.SECRET_KEY), Encoding.ASCII.GetBytes(s)));
            // Both "+" and "/" become "_", while the "=" padding is kept.
            return hash.Replace("+", "_").Replace("/", "_");
        }

        public string PostInvoice(string urlPath, string jsonData)
        {
            try
            {
                string responseText = string.Empty;
                // The same timestamp string goes into the signed text and the X-Timestamp header,
                // so the receiver can recompute the token.
                string ts = this.ToTimeStamp(DateTime.Now).ToString();
                string token = this.GenToken(ts);
                byte[] bytes = Encoding.UTF8.GetBytes(jsonData);
                WebRequest request = WebRequest.Create(urlPath);
                request.Method = "POST";
                request.ContentLength = bytes.Length;
                request.ContentType = "application/json";
                request.Headers.Add("X-Hmac-Hash", token);
                request.Headers.Add("X-Client-ID", this.CLIENT_ID);
                request.Headers.Add("X-Timestamp", ts);
                // The request body is written and the stream closed before GetResponse sends the
                // request.
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(bytes, 0, bytes.Length);
                    stream.Close();
                }
                using (HttpWebResponse response = (HttpWebResponse) request.GetResponse())
                {
                    using (Stream responseStream = response.GetResponseStream())
                    {
                        using (StreamReader reader = new StreamReader(responseStream))
                        {
                            responseText = reader.ReadToEnd();
                        }
                    }
                }
                return responseText;
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        public string SECRET_KEY { get; set; }

        public long ToTimeStamp(DateTime value)
        {
            // Counts whole seconds from 1970-01-01, taking value's wall-clock time as given; the
            // cast truncates, so 00:01:30.9 on that day gives 90.
            return (long) (value - new DateTime(1970, 1, 1, 0, 0, 0)).TotalSeconds;
        }
    }
}
