using System;
using System.IO;
using System.Net;
using System.Text;
using TestCEF.Log;

namespace TestCEF.Model
{
    public class HttpServer
    {
        /// <summary>
        /// POSTs strJSON as UTF-8 JSON to url and puts the reply's body into returnValue; on any
        /// failure it logs and leaves returnValue empty, which callers count as a failed attempt.
        /// </summary>
        public void ResponseJson_Post(string url, string strJSON, ref string returnValue)
        {
            returnValue = string.Empty;
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "POST";
                request.ContentType = "application/json";
                byte[] body = Encoding.UTF8.GetBytes(strJSON);
                request.ContentLength = body.Length;
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(body, 0, body.Length);
                }
                using (WebResponse response = request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    returnValue = reader.ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                WriteLog.WriteLog2(url + " " + ex.Message);
            }
        }
    }
}
