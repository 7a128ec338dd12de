/*
 * Pulls single values out of raw page HTML with regular expressions; each gives an empty string
 * when nothing matches.
 */
using System.Text.RegularExpressions;

namespace lansalor
{
    static class loadhtml
    {
        public static string http_title(string html)
        {
            return Regex.Match(html, "<title>(.*?)</title>", RegexOptions.IgnoreCase | RegexOptions.Singleline).Groups[1].Value.Trim();
        }
        public static string http_price(string html, string url)
        {
            // The first match wins: "price":"12.50" gives 12.50 and price=8 gives 8. Quotes around
            // the key and the value are optional.
            return Regex.Match(html, "[\"']?price[\"']?\\s*[:=]\\s*[\"']?([0-9]+(\\.[0-9]+)?)", RegexOptions.IgnoreCase).Groups[1].Value;
        }
    }
}
