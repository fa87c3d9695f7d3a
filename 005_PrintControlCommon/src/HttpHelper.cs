namespace PrintControl.Common
{
    using System.IO;
    using System.Net;
    using System.Text;

    /// <summary>
    /// Sends Data (UTF-8 text, usually JSON) to HttpUrl and reads the answer. A failed request
    /// throws (WebException).
    /// </summary>
    public class HttpHelper
    {
        /// <summary>
        /// Address of the request
        /// </summary>
        public string HttpUrl { get; set; }

        /// <summary>
        /// HTTP method, e.g. "POST"
        /// </summary>
        public string Method { get; set; }

        /// <summary>
        /// Body of the request
        /// </summary>
        public string Data { get; set; }

        /// <summary>
        /// Sends the request and returns the answer as text
        /// </summary>
        public string Request()
        {
            return Encoding.UTF8.GetString(Dowload());
        }

        /// <summary>
        /// Sends the request and returns the answer as bytes
        /// </summary>
        public byte[] Dowload()
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(HttpUrl);
            request.Method = string.IsNullOrEmpty(Method) ? "POST" : Method;
            if (request.Method != "GET")
            {
                byte[] body = Encoding.UTF8.GetBytes(Data ?? string.Empty);
                request.ContentType = "application/json; charset=utf-8";
                request.ContentLength = body.Length;
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(body, 0, body.Length);
                }
            }

            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (Stream stream = response.GetResponseStream())
            using (MemoryStream result = new MemoryStream())
            {
                stream.CopyTo(result);
                return result.ToArray();
            }
        }
    }
}
