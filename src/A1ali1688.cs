/*
 * Stores a page's picture addresses, from A0aliexpress.jpg_to_url, in pub.fie_ddr split at line
 * breaks, and the matching Save_filename lines in pub.fie_name. nr is true only when some address
 * text came back. Base links come from A3suning.
 */
using System;
using System.Text.RegularExpressions;

namespace lansalor
{
    class A1ali1688
    {
        public bool nr(string shtml, string url)
        {
            A0aliexpress aaliexpress = new A0aliexpress();
            string fie_ddr = aaliexpress.jpg_to_url(shtml);
            pub.fie_ddr = Regex.Split(fie_ddr, Environment.NewLine, RegexOptions.IgnoreCase);
            pub.fie_name = Regex.Split(aaliexpress.Save_filename(fie_ddr, "A主图"), Environment.NewLine, RegexOptions.IgnoreCase);
            return fie_ddr != "";
        }
        public string get_baselink(string url)
        {
            return new A3suning().get_baselink(url);
        }
        public virtual string get_itemid(string url)
        {
            // Takes what follows "offer/" up to a dot, slash or question mark:
            // ".../offer/555.html" gives "555", and a link without it gives "".
            return Regex.Match(url, "offer/([^./?]+)").Groups[1].Value;
        }
    }
}
