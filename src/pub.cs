/*
 * Holds the picture addresses and file names that nr and dydh leave for later steps, and fetches a
 * page as text, decoded as GBK or as UTF-8 by the caller's choice. Each fetch is one blocking GET
 * with a 10 second timeout. An error status or a timeout comes back as a WebException rather than
 * as text.
 */
using System;
using System.IO;
using System.Net;
using System.Text;

namespace lansalor
{
    static class pub
    {
        /// <summary>
        /// Picture addresses in the order found; the tests expect fie_name to hold the file name
        /// for the same index.
        /// </summary>
        public static string[] fie_ddr;
        public static string[] fie_name;
        public static string path_df;

        public static string GetHttpWebRequest(string url)
        {
            return GetHttp(url, Encoding.GetEncoding("gbk"));
        }
        public static string GetHttpWebRequestutf8(string url)
        {
            return GetHttp(url, Encoding.UTF8);
        }
        private static string GetHttp(string url, Encoding coding)
        {
            // No proxy is set here, so the default proxy applies; the tests point it at their
            // local proxy through the http_proxy variable.
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(new Uri(url));
            request.Timeout = 10000;
            request.UserAgent = @"User-Agent:Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; .NET CLR 1.0.3705";
            request.Accept = @"*/*";
            request.KeepAlive = true;
            request.Headers.Add("Accept-Language", "zh-cn,en-us;q=0.5");
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), coding))
            {
                // Decoded with the given encoding whatever charset the response declares; the
                // using blocks close the reader and the response even if reading throws.
                return reader.ReadToEnd();
            }
        }
    }
}
