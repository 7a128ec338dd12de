/*
 * Routes a product URL to the handler class for its site and returns that handler's result. Each
 * public routing method checks the URL for host substrings in a fixed order, creates a fresh
 * handler for the first match and delegates to it. Unmatched URLs fall back to loadhtml, null or
 * false depending on the method. base_item_id and load_path combine site name and item id into a
 * folder name, and GetHttp fetches a page only for a recognised URL that has an id or matches one
 * of three list-page forms. qutouwei strips repeated separators from both ends of a text.
 */
using System;
using System.Text;
using System.IO;
using System.Diagnostics;


namespace lansalor
{
    /// <summary>
    /// Has no fields; every method creates the handler it needs, so calls do not affect each other
    /// through this class.
    /// </summary>
    class A0daohang
    {
        #region 公开方法

        /// <summary>
        /// Removes up to 10 leading copies of tou and up to 15 trailing copies of wei. Each pass
        /// adds a sentinel and deletes sentinel plus separator, which removes one copy only while
        /// the text starts or ends with it. Otherwise the sentinel stays and piles up, and the last
        /// two Replace calls delete them. Example with CRLF: two leading breaks before "abc" are
        /// gone after two passes.
        /// </summary>
        public string qutouwei(string shtml, string tou, string wei)
        {
            for (int i = 0; i < 10; i++)
            {

                shtml = ("{s}" + shtml).Replace("{s}" + tou, "");
            }
            for (int i = 0; i < 15; i++)
            {
                shtml = (shtml + "{e}").Replace(wei + "{e}", "");

            }




            shtml = ("{s}" + shtml).Replace("{s}", "");
            shtml = (shtml + "{e}").Replace("{e}", "");


            return shtml;
        }

        /// <summary>
        /// The first matching host check wins, so a URL holding several markers goes to the
        /// earliest branch. Four branches use a site class; the rest, and unknown hosts, use
        /// loadhtml.
        /// </summary>
        public string http_title(string chtext, string url)
        {
            if (url.IndexOf("http://detail.1688.com/offer/") >= 0)
            {
                return loadhtml.http_title(chtext);
            }
            else if (url.IndexOf("item.taobao.com") >= 0)
            {

                return loadhtml.http_title(chtext);
            }
            else if (url.IndexOf("detail.tmall.com") >= 0)
            {

                return loadhtml.http_title(chtext);
            }

            else if (url.IndexOf("aliexpress.com") >= 0)
            {
                A0aliexpress aaliexpress = new A0aliexpress();
                return aaliexpress.http_title(chtext);
            }

            else if (url.IndexOf("item.jd.com") >= 0)
            {

                return loadhtml.http_title(chtext);
            }
            else if (url.IndexOf("suning.com") >= 0)
            {
                A3suning asuning = new A3suning();
                return asuning.http_title(chtext);


            }
            else if (url.IndexOf("yhd.com") >= 0)
            {

                A4yhd ayhd = new A4yhd();
                return ayhd.http_title(chtext);
            }
            else if (url.IndexOf("vip.com") >= 0)
            {

                A5vip avip = new A5vip();
                return avip.http_title(chtext);
            }

            else
            {
                return loadhtml.http_title(chtext);
            }



        }


        /// <summary>
        /// Same routing and branch order as http_title, with the URL passed on to the price reader.
        /// </summary>
        public string http_price(string chtext, string s_url)
        {
            if (s_url.IndexOf("http://detail.1688.com/offer/") >= 0)
            {
                return loadhtml.http_price(chtext, s_url);
            }
            else if (s_url.IndexOf("item.taobao.com") >= 0)
            {

                return loadhtml.http_price(chtext, s_url);
            }
            else if (s_url.IndexOf("detail.tmall.com") >= 0)
            {

                return loadhtml.http_price(chtext, s_url);
            }

            else if (s_url.IndexOf("aliexpress.com") >= 0)
            {
                A0aliexpress aaliexpress = new A0aliexpress();
                return aaliexpress.http_price(chtext, s_url);
            }

            else if (s_url.IndexOf("item.jd.com") >= 0)
            {

                return loadhtml.http_price(chtext, s_url);
            }
            else if (s_url.IndexOf("suning.com") >= 0)
            {
                A3suning asuning = new A3suning();
                return asuning.http_price(chtext, s_url);


            }
            else if (s_url.IndexOf("yhd.com") >= 0)
            {

                A4yhd ayhd = new A4yhd();
                return ayhd.http_price(chtext, s_url);
            }
            else if (s_url.IndexOf("vip.com") >= 0)
            {

                A5vip avip = new A5vip();
                return avip.http_price(chtext, s_url);
            }
            else
            {
                return loadhtml.http_price(chtext, s_url);
            }



        }



        /// <summary>
        /// Joins path_df and base_item_id with backslashes and a trailing backslash; unlike
        /// base_mulu it neither collapses doubled backslashes nor calls loadfile.creat_path.
        /// </summary>
        public string load_path(string path_df, string url)
        {
            return path_df + @"\" + base_item_id(url) + @"\";

        }
        /// <summary>
        /// Runs the matching handler's nr; for A0aliexpress that fills pub.fie_ddr and
        /// pub.fie_name. URLs with no known host return false.
        /// </summary>
        public bool dydh(string strHTML, string url)
        {
            bool bol_ok;
            if (url.IndexOf("http://detail.1688.com/offer/") >= 0)
            {
                A1ali1688 a1ali1688 = new A1ali1688();
                bol_ok = a1ali1688.nr(strHTML, url);

            }
            else if (url.IndexOf("item.taobao.com") >= 0)
            {

                A1alitaobao a1alitaobao = new A1alitaobao();
                bol_ok = a1alitaobao.nr(strHTML, url);
            }
            else if (url.IndexOf("detail.tmall.com") >= 0)
            {

                A1alitamll a1alitamll = new A1alitamll();
                bol_ok = a1alitamll.nr(strHTML, url);
            }

            else if (url.IndexOf("aliexpress.com") >= 0)
            {
                A0aliexpress aaliexpress = new A0aliexpress();
                bol_ok = aaliexpress.nr(strHTML, url);

            }
            else if (url.IndexOf("item.jd.com") >= 0)
            {
                A2jditem a2jditem = new A2jditem();
                bol_ok = a2jditem.nr(strHTML, url);

            }
            else if (url.IndexOf("suning.com") >= 0)
            {
                A3suning asuning = new A3suning();
                bol_ok = asuning.nr(strHTML, url);

            }
            else if (url.IndexOf("yhd.com") >= 0)
            {
                A4yhd ayhd = new A4yhd();
                bol_ok = ayhd.nr(strHTML, url);

            }
            else if (url.IndexOf("vip.com") >= 0)
            {
                A5vip avip = new A5vip();
                bol_ok = avip.nr(strHTML, url);

            }
            else
            {
                bol_ok = false;
            }




            return bol_ok;
        }

        /// <summary>
        /// Joins site name and id with "_" and strips characters not allowed in folder names, with
        /// "#" turned into "_". A null part concatenates as empty, so an unknown host gives "_".
        /// Results over 100 characters are cut to their first 40.
        /// </summary>
        public string base_item_id(string url)
        {
            string md = get_baselink(url) + "_" + get_itemid(url);





            if (md.Length > 100)
            {
                md = md.Substring(0, 40);
            }




            md = md.Replace("#", "_");
            md = md.Replace("<", "");
            md = md.Replace(":", "");
            md = md.Replace(">", "");
            md = md.Replace(@"\", "");
            md = md.Replace("*", "");
            md = md.Replace(@"/", "");
            md = md.Replace("?", "");
            md = md.Replace(@"|", "");



            return md;

        }

        /// <summary>
        /// 取得来源基本域名
        /// </summary>
        /// <param name="url">网址</param>
        /// <returns></returns>
        public string get_baselink(string url)
        {
            // Null for hosts without a handler, which base_item_id turns into an empty prefix.
            string baselink = null;
            if (url.IndexOf("http://detail.1688.com/offer/") >= 0)
            {
                A1ali1688 a1ali1688 = new A1ali1688();
                baselink = a1ali1688.get_baselink(url);

            }
            else if (url.IndexOf("item.taobao.com") >= 0)
            {

                A1alitaobao a1alitaobao = new A1alitaobao();
                baselink = a1alitaobao.get_baselink(url);
            }
            else if (url.IndexOf("detail.tmall.com") >= 0)
            {

                A1alitamll a1alitamll = new A1alitamll();
                baselink = a1alitamll.get_baselink(url);
            }
            else if (url.IndexOf("aliexpress.com") >= 0)
            {
                A0aliexpress aaliexpress = new A0aliexpress();
                baselink = aaliexpress.get_baselink(url);

            }
            else if (url.IndexOf("item.jd.com") >= 0)
            {
                A2jditem a2jditem = new A2jditem();

                baselink = a2jditem.get_baselink(url);
            }
            else if (url.IndexOf("suning.com") >= 0)
            {
                A3suning asuning = new A3suning();

                baselink = asuning.get_baselink(url);
            }
            else if (url.IndexOf("yhd.com") >= 0)
            {

                A4yhd ayhd = new A4yhd();

                baselink = ayhd.get_baselink(url);
            }
            else if (url.IndexOf("vip.com") >= 0)
            {

                A5vip avip = new A5vip();
                baselink = avip.get_baselink(url);
            }
            else
            {
                baselink = null;
            }



            return baselink;
        }

        /// <summary>
        /// Writes the text as UTF-8 under a fixed folder on drive D and opens the file through the
        /// shell, the same as A0aliexpress.swte.
        /// </summary>
        public void swte(string shtml, string name)
        {
            //文件内容
            File.WriteAllText("d:\\123\\" + name + ".htm", shtml, Encoding.GetEncoding("utf-8"));
            System.Diagnostics.Process.Start("d:\\123\\" + name + ".htm");


        }
        /// <summary>
        /// 取数据标识符
        /// </summary>
        /// <param name="url">网址</param>
        /// <returns></returns>
        public string get_itemid(string url)
        {

            // Only hosts with a handler can produce an id; unknown hosts give null.
            string itemid = null;
            if (url.IndexOf("http://detail.1688.com/offer/") >= 0)
            {
                A1ali1688 a1ali1688 = new A1ali1688();
                itemid = a1ali1688.get_itemid(url);

            }
            else if (url.IndexOf("item.taobao.com") >= 0)
            {

                A1alitaobao a1alitaobao = new A1alitaobao();
                itemid = a1alitaobao.get_itemid(url);
            }
            else if (url.IndexOf("detail.tmall.com") >= 0)
            {

                A1alitamll a1alitamll = new A1alitamll();
                itemid = a1alitamll.get_itemid(url);
            }
            else if (url.IndexOf("aliexpress.com") >= 0)
            {
                A0aliexpress aaliexpress = new A0aliexpress();
                itemid = aaliexpress.get_itemid(url);

            }
            else if (url.IndexOf("item.jd.com") >= 0)
            {
                A2jditem a2jditem = new A2jditem();

                itemid = a2jditem.get_itemid(url);
            }
            else if (url.IndexOf("suning.com") >= 0)
            {
                A3suning asuning = new A3suning();

                itemid = asuning.get_itemid(url);
            }
            else if (url.IndexOf("yhd.com") >= 0)
            {

                A4yhd ayhd = new A4yhd();

                itemid = ayhd.get_itemid(url);
            }
            else if (url.IndexOf("vip.com") >= 0)
            {

                A5vip avip = new A5vip();
                itemid = avip.get_itemid(url);
            }
            else
            {
                itemid = null;
            }

            // Empty and one-character ids become null: itemid plus "1" is shorter than 3
            // characters for both, and for null too, which concatenates as "1". Example: "7" gives
            // "71", length 2, so null; "42" gives "421" and is kept.
            if (itemid == "" || (itemid + "1").Length < 3)
            {
                itemid = null;

            }
            return itemid;
        }



        /// <summary>
        /// True only for a match after the first character; a URL that starts with str gives false.
        /// </summary>
        public bool indx(string url, string str)
        {
            return url.IndexOf(str) > 0;

        }

        /// <summary>
        /// 获取URL网页源代码
        /// </summary>
        /// <param name="url">需要访问的URL</param>
        /// <returns>URL网页源代码</returns>
        public string GetHttp(string url)
        {


            // Stays null, and no request is made, unless the URL passes the checks below.
            string retHTML = null;
            string item_id = null;
            bool bol_none = false;
            // Each host marker must occur past position 0, which holds for any URL with a scheme
            // in front.
            bool bol_ok = url.IndexOf("taobao.com") > 0;
            bol_ok = bol_ok || url.IndexOf("tmall.") > 0;
            bol_ok = bol_ok || url.IndexOf("1688.com") > 0;
            bol_ok = bol_ok || url.IndexOf("jd.com") > 0;
            bol_ok = bol_ok || url.IndexOf("suning.com") > 0;
            bol_ok = bol_ok || url.IndexOf("yhd.com") > 0;
            bol_ok = bol_ok || url.IndexOf("aliexpress.com") > 0;

            item_id = get_itemid(url);
            bol_none = indx(url, "/pms.yhd.com/pms/getUp");
            bol_none = bol_none || indx(url, "suning.com/emall/psl");
            bol_none = bol_none || indx(url, "vip.com");


            // ?: binds looser than &&, so this reads (bol_ok && item_id != null) ? true :
            // bol_none. A recognised host with an id is fetched; a recognised host without one is
            // fetched only when it matches a bol_none marker.
            bol_ok = bol_ok && item_id != null ? true : bol_none;


            if (bol_ok)
            {


                // These URL forms use pub.GetHttpWebRequestutf8; every other accepted URL uses
                // pub.GetHttpWebRequest.
                if (indx(url, "item.yhd.com/it") || indx(url, "suning.com") || indx(url, "/pms.yhd.com/pms/getUp") || indx(url, "vip.com"))
                {
                    retHTML = pub.GetHttpWebRequestutf8(url);
                }
                else
                {
                    retHTML = pub.GetHttpWebRequest(url);
                }


            }






            return retHTML;
        }

        #endregion 公开方法
    }
}
