/*
 * Sends blocking HTTP requests with HttpWebRequest and returns the whole response body as a
 * string. The two post overloads write the data as a form-urlencoded body: one always uses UTF-8,
 * and the other uses a caller-named encoding both for the body and for reading the reply. get
 * appends the data to the URL as a query string. The static constructor runs before any of them
 * and registers code-page encodings, so names beyond the built-in Unicode ones can be resolved.
 */
using System.Text;
using System.Net;
using System.IO;

namespace renmenex.cs
{
    public class HttpHelper
    {
        /// <summary>
        /// Registering CodePagesEncodingProvider lets Encoding.GetEncoding resolve legacy Windows
        /// and multi-byte code pages on .NET Core. Without it, the encodeName overload throws for
        /// those names.
        /// </summary>
        static HttpHelper()
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        }

        /// <summary>
        /// Http POST请求(UTF-8)
        /// </summary>
        /// <param name="Url">url地址</param>
        /// <param name="postDataStr">请求数据</param>
        /// <returns>返回的html</returns>
        public static string post(string Url, string postDataStr)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Url);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            // The request stream is opened, written and closed before GetResponse is called,
            // because the body must be complete before the response can be fetched.
            Stream myRequestStream = request.GetRequestStream();
            byte[] buf = Encoding.UTF8.GetBytes(postDataStr);
            myRequestStream.Write(buf, 0, buf.Length);
            myRequestStream.Flush();
            myRequestStream.Close();
            // GetResponse throws a WebException for non-success status codes, so callers get an
            // exception rather than an error page string.
            HttpWebResponse response = (HttpWebResponse)request.GetResponse();
            Stream myResponseStream = response.GetResponseStream();
            StreamReader sr = new StreamReader(myResponseStream, Encoding.GetEncoding("utf-8"));
            string retString = sr.ReadToEnd();
            sr.Close();
            myResponseStream.Close();
            return retString;
        }

        /// <summary>
        /// Http POST请求(自定义编码)
        /// </summary>
        /// <param name="Url">url地址</param>
        /// <param name="postDataStr">请求数据</param>
        /// <param name="encodeName">编码名称</param>
        /// <returns>返回的html</returns>
        public static string post(string Url, string postDataStr, string encodeName)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Url);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            Stream myRequestStream = request.GetRequestStream();
            // The same encodeName encodes the body here and decodes the reply below, so a server
            // that answers in a different charset yields garbled text.
            byte[] buf = Encoding.GetEncoding(encodeName).GetBytes(postDataStr);
            myRequestStream.Write(buf, 0, buf.Length);
            myRequestStream.Close();
            HttpWebResponse response = (HttpWebResponse)request.GetResponse();
            Stream myResponseStream = response.GetResponseStream();
            StreamReader myStreamReader = new StreamReader(myResponseStream, Encoding.GetEncoding(encodeName));
            string retString = myStreamReader.ReadToEnd();
            myStreamReader.Close();
            myResponseStream.Close();
            return retString;
        }

        /// <summary>
        /// http GET请求
        /// </summary>
        /// <param name="Url">url地址</param>
        /// <param name="postDataStr">请求数据</param>
        /// <returns>返回的html</returns>
        public static string get(string Url, string postDataStr)
        {
            // An empty postDataStr adds no '?', so Url stays unchanged, while "a=1" gives Url +
            // "?a=1". A null postDataStr is not equal to "" and gives Url + "?". The data is
            // appended as-is and must already be URL-encoded.
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Url + (postDataStr == "" ? "" : "?") + postDataStr);
            request.Method = "GET";
            // ContentType on a GET only sets a header, since there is no body. The reply is still
            // decoded as UTF-8 whatever charset the server reports.
            request.ContentType = "text/html;charset=UTF-8";

            HttpWebResponse response = (HttpWebResponse)request.GetResponse();
            Stream myResponseStream = response.GetResponseStream();
            StreamReader myStreamReader = new StreamReader(myResponseStream, Encoding.GetEncoding("utf-8"));
            string retString = myStreamReader.ReadToEnd();
            myStreamReader.Close();
            myResponseStream.Close();

            return retString;
        }
    }
}
