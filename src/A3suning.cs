/*
 * Scrapes product pages from one shopping host and gathers, for each colour variant, the image
 * URLs of the thumbnail strip, the gallery and the description, plus a save file name for each
 * image. nr drives the flow: itemhj reads the variant ids and names, then each variant page is
 * fetched and cut into regions with tiqu (A_zhutu, B_zhanshi, and a chain of ajax requests for the
 * description). jpg_to_url turns each region into URL lines tagged with ",spt" plus a variant
 * label. The three lists then pass through quchongfu, Save_filename and quweiba, in that order,
 * before landing in pub.fie_ddr and pub.fie_name, where each name line comes from the same list
 * line as its URL.
 */
namespace lansalor
{
    using System;
    using System.Windows.Forms;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.IO;
    using System.Diagnostics;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Has no fields of its own; the only shared state it touches is pub.fie_ddr and pub.fie_name,
    /// which nr clears and refills, and each method that needs A0daohang creates its own instance.
    /// </summary>
    internal class A3suning
    {



        public string http_title(string chtext)
        {
            return loadhtml.http_title(chtext);
        }
        /// <summary>
        /// Returns the quoted value after the "partNumber":" key, or null. When the key is missing
        /// IndexOf gives -1, so i is 13, the i &gt; 14 test fails and the whole text is kept.
        /// Example: ...,"partNumber":"000000012345","x" is cut to 000000012345","x" and then to
        /// 000000012345 at the next quote.
        /// </summary>
        public string fcpartNumber(string chtext)
        {
            int i = chtext.IndexOf("\"partNumber\":\"") + 14;
            int ii = chtext.Length;
            int iii = ii - i;
            if (i > 14)
            {
                chtext = chtext.Substring(i, iii);
            }
            // The "{s}" prefix lets Replace remove a double quote only when it is the first
            // character; doing it twice drops up to two leading quotes, and the third line removes
            // the marker when no quote was there.
            chtext = ("{s}" + chtext).Replace("{s}\"", "");
            chtext = ("{s}" + chtext).Replace("{s}\"", "");
            chtext = ("{s}" + chtext).Replace("{s}", "");
            int t = 0;
            int l = chtext.IndexOf("\"");
            // Accepts only values 6 to 49 characters long; a missing closing quote (l = -1), a too
            // short value or a too long value all give null.
            if (l - t > 5 && l - t < 50)
            {
                return chtext.Substring(t, l);
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Same extraction for the "storeId" key, but accepting values of 2 to 49 characters. With
        /// an 11-character key, i &gt; 13 holds only when the key starts at index 3 or later, and
        /// otherwise the text is searched from its start.
        /// </summary>
        public string fcstoreId(string chtext)
        {
            //"storeId":"10052",
            string 提取文本2;
            提取文本2 = chtext;
            int i = 提取文本2.IndexOf("\"storeId\":\"") + 11;
            int ii = 提取文本2.Length;
            int iii = ii - i;
            if (i > 13)
            {
                提取文本2 = 提取文本2.Substring(i, iii);
            }

            提取文本2 = ("{s}" + 提取文本2).Replace("{s}\"", "");
            提取文本2 = ("{s}" + 提取文本2).Replace("{s}\"", "");
            提取文本2 = ("{s}" + 提取文本2).Replace("{s}", "");
            int t = 0, l = 提取文本2.IndexOf("\"");
            if (l - t > 1 && l - t < 50)
            {
                提取文本2 = 提取文本2.Substring(t, l);
            }
            else
            {
                提取文本2 = null;
            }

            return 提取文本2;
        }
        /// <summary>
        /// Same extraction for the "catalogId" key; with a 13-character key, i &gt; 13 means the
        /// key was found past index 0. Accepts values of 2 to 49 characters.
        /// </summary>
        public string fccatalogId(string chtext)
        {
            //"catalogId":"10051",
            string 提取文本2;
            提取文本2 = chtext;
            int i = 提取文本2.IndexOf("\"catalogId\":\"") + 13;
            int ii = 提取文本2.Length;
            int iii = ii - i;
            if (i > 13)
            {
                提取文本2 = 提取文本2.Substring(i, iii);
            }

            提取文本2 = ("{s}" + 提取文本2).Replace("{s}\"", "");
            提取文本2 = ("{s}" + 提取文本2).Replace("{s}\"", "");
            提取文本2 = ("{s}" + 提取文本2).Replace("{s}", "");

            int t = 0, l = 提取文本2.IndexOf("\"");
            if (l - t > 1 && l - t < 50)
            {
                提取文本2 = 提取文本2.Substring(t, l);
            }
            else
            {
                提取文本2 = null;
            }
            return 提取文本2;
        }
        /// <summary>
        /// Returns the quoted value after "productPrice":", or null when the key is absent (i is
        /// then 15) or the value is not 2 to 49 characters. Unlike the other extractors, it strips
        /// no leading quotes.
        /// </summary>
        public string fcproductPrice(string chtext)
        {
            int i = chtext.IndexOf("\"productPrice\":\"") + 16;
            int ii = chtext.Length;
            int iii = ii - i;
            if (i > 15)
            {
                chtext = chtext.Substring(i, iii);
            }
            else
            {
                return null;
            }
            int t = 0;
            int l = chtext.IndexOf("\"");
            if (l - t > 1 && l - t < 50)
            {
                return chtext.Substring(t, l);
            }
            else
            {
                return null;
            }

        }

        /// <summary>
        /// Same extraction for the "vendorCode" key; i &gt; 13 holds exactly when the key is found
        /// anywhere, since the key is 14 characters long.
        /// </summary>
        public string fcvendorCode(string chtext)
        {
            string 提取文本2;
            提取文本2 = chtext;
            int i = 提取文本2.IndexOf("\"vendorCode\":\"") + 14;
            int ii = 提取文本2.Length;
            int iii = ii - i;
            if (i > 13)
            {
                提取文本2 = 提取文本2.Substring(i, iii);
            }

            提取文本2 = ("{s}" + 提取文本2).Replace("{s}\"", "");
            提取文本2 = ("{s}" + 提取文本2).Replace("{s}\"", "");
            提取文本2 = ("{s}" + 提取文本2).Replace("{s}", "");
            int t = 0, l = 提取文本2.IndexOf("\"");
            if (l - t > 1 && l - t < 50)
            {
                提取文本2 = 提取文本2.Substring(t, l);
            }
            else
            {
                提取文本2 = null;
            }

            return 提取文本2;
        }

        /// <summary>
        /// Pulls part number, store id and catalog id from the page, builds the shop-list request
        /// URL from them, fetches it as UTF-8 and returns its productPrice. A null part is
        /// concatenated as an empty string, so the request is still sent.
        /// </summary>
        public string http_price(string chtext, string s_url)
        {
            chtext = chtext.Replace(" ", "");
            chtext = chtext.Replace(" ", "");
            string itemid = get_itemid(s_url);
            string pn, storeId, catalogId;
            string url, htmltext2, pp;
            pn = fcpartNumber(chtext);
            storeId = fcstoreId(chtext);
            catalogId = fccatalogId(chtext);
            url = "http://www.suning.com/emall/psl_" + storeId + "_" + catalogId + "_" + pn + "_9017__gMain.processShopList_.html?callback=gMain.processShopList";
            htmltext2 = pub.GetHttpWebRequestutf8(url);
            pp = fcproductPrice(htmltext2);
            return pp;
        }

        /// <summary>
        /// Builds one file name per "url,sptlabel" line as prefix + "_" + label + four-digit
        /// counter + "." + extension, joined by newlines. Example: prefix "A产品", label "01_Red" and
        /// file b.jpg give "A产品_01_Red0001.jpg". Returns "" for null or empty input.
        /// </summary>
        public string Save_filename(string title_html, string Zdy_title)
        {
            // Starting at 10001 and dropping the first digit yields zero-padded counters "0001",
            // "0002" and so on; the counter advances only for non-empty lines.
            int ns = 10001;
            string ss = Zdy_title;
            string nnr = "";
            string bc = "";
            string hara = "jpg";
            string[] str_lines, str_one;
            if (title_html == "" || title_html == null) return "";
            str_lines = Regex.Split(title_html, Environment.NewLine, RegexOptions.IgnoreCase);
            for (int j = 0; j < str_lines.Length; j++)
            {
                // Appending ",spt" makes sure the split yields at least two parts, so str_one[1]
                // is the label, which is empty for an untagged line. "u,spt01_Red" + ",spt" splits
                // to ["u", "01_Red", ""].
                str_one = Regex.Split(str_lines[j] + ",spt", ",spt", RegexOptions.IgnoreCase);
                Zdy_title = ss + "_" + str_one[1];
                str_lines[j] = str_one[0];

                if (str_lines[j] != "")
                {
                    // jpgtofilename ends its result with a newline; the extra newline added here
                    // lets the cut below find one even when it returns "".
                    hara = jpgtofilename(str_lines[j]) + Environment.NewLine;

                    hara = hara.Substring(0, hara.IndexOf(Environment.NewLine));
                    // Keeps the text after the first dot, repeated up to three times, so "a.b.jpg"
                    // becomes "b.jpg" and then "jpg". A name without a dot is used whole as the
                    // extension.
                    if (hara.IndexOf(".") >= 0)
                    {

                        hara = hara.Substring(hara.IndexOf(".") + 1, hara.Length - hara.IndexOf(".") - 1);
                        if (hara.IndexOf(".") >= 0)
                        {
                            hara = hara.Substring(hara.IndexOf(".") + 1, hara.Length - hara.IndexOf(".") - 1);
                        }
                        if (hara.IndexOf(".") >= 0)
                        {
                            hara = hara.Substring(hara.IndexOf(".") + 1, hara.Length - hara.IndexOf(".") - 1);
                        }
                    }


                    bc = Zdy_title + ns.ToString().Substring(1, ns.ToString().Length - 1) + "." + hara;
                    if (nnr == "")
                    {
                        nnr = bc + Environment.NewLine;
                    }
                    else
                    {
                        nnr = nnr + bc + Environment.NewLine;
                    }
                    ns = ns + 1;
                }
            }
            // Collapses doubled newlines, then trims up to two trailing and two leading newlines
            // using the "{end}" and "{str}" marker trick.
            nnr = nnr.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
            nnr = nnr.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
            nnr = (nnr + "{end}").Replace(Environment.NewLine + "{end}", "{end}");
            nnr = (nnr + "{end}").Replace(Environment.NewLine + "{end}", "{end}");
            nnr = (nnr + "{end}").Replace("{end}", "");
            nnr = ("{str}" + nnr).Replace("{str}" + Environment.NewLine, "{str}");
            nnr = ("{str}" + nnr).Replace("{str}" + Environment.NewLine, "{str}");
            nnr = nnr.Replace("{str}", "");

            return nnr;
        }
        /// <summary>
        /// Cuts a region out of shtml using two "{tld}"-separated marker lists. The start markers
        /// are applied in order, and each one found moves the start just past itself, so later
        /// markers are searched only after earlier ones. Each end marker found past index 0
        /// truncates the text before it. Markers that are missing, empty or sit at the very end
        /// change nothing, so with no matches the input comes back whole. Example: tiqu("a=1;b=2;",
        /// "b=", ";") gives "2;" and then "2".
        /// </summary>
        public string tiqu(string shtml, string bfji, string btji)
        {
            string[] marks;
            int c, m, s;
            int t;

            marks = Regex.Split(bfji, "{tld}", RegexOptions.IgnoreCase);
            for (c = 0; c < marks.Length; c++)
            {
                if (marks[c] != "")
                {
                    m = marks[c].Length;
                    s = shtml.IndexOf(marks[c]);
                    if (s < 0)
                    {
                        s = 0;
                    }
                    else
                    {
                        s = s + m;
                    }
                    t = shtml.Length;
                    if (t - s > 0)
                    {
                        shtml = shtml.Substring(s, t - s);
                    }

                }

            }
            marks = Regex.Split(btji, "{tld}", RegexOptions.IgnoreCase);
            for (int i = 0; i < marks.Length; i++)
            {
                if (marks[i] != "")
                {
                    int offset = 0;
                    int cut = shtml.IndexOf(marks[i]);
                    if (cut - offset > 0)
                    {
                        shtml = shtml.Substring(0, cut - offset);
                    }

                }
            }
            return shtml;


        }
        /// <summary>
        /// Writes the HTML as UTF-8 to a fixed folder and opens the file with the shell's default
        /// handler; the folder must already exist or WriteAllText throws.
        /// </summary>
        public void swte(string shtml, string name)
        {
            File.WriteAllText(@"d:\123\" + name + ".htm", shtml, Encoding.GetEncoding("utf-8"));
            Process.Start(@"d:\123\" + name + ".htm");
        }
        /// <summary>
        /// Narrows the page to the colour list, splits it into list items, and reads a link (turned
        /// into an item id) and a title from each one. Returns [comma-joined ids, comma-joined
        /// names]. Returns null when the list region is empty, and [indexSkuId, indexSkuId] when no
        /// id is found.
        /// </summary>
        public string[] itemhj(string shtml, string indexSkuId)
        {
            string ss;
            string nnr = "";
            string nnt = "";
            string[] itemzu;
            A0daohang ddd = new A0daohang();
            string[] brr;
            string itemid = null;

            brr = null;
            shtml = tiqu(shtml, "<!-- 分隔标记，无意义 -->{tld}\"colorItemLis\"{tld}class=\"proinfo-color proattr-radio\">", "</ul>{tld}<dl class=\"proinfo-buytype proattr-radio\">{tld}<span class=\"w2\">尺码</span>");
            if (shtml.Length > 0)
            {
                ss = shtml;
            }
            else
            {
                return brr;
            }
            itemzu = Regex.Split(ss, "</li>", RegexOptions.IgnoreCase);
            string href2;
            string name3;
            for (int i = 0; i < itemzu.Length; i++)
            {
                // Braces are removed first, so item text cannot contain the "{tld}" and "{p}"
                // markers used by tiqu and the final split.
                itemzu[i] = itemzu[i].Replace("}", "");
                itemzu[i] = itemzu[i].Replace("{", "");
                ss = itemzu[i];
                name3 = "";
                itemid = null;

                // The end markers stop the link at the first quote, space, comma or newline after
                // the path.
                href2 = "http://product.suning.com/" + tiqu(itemzu[i], "product.suning.com{tld}/", "\"{tld}{tld123}{tld} {tld},{tld}" + Environment.NewLine);
                itemid = get_itemid(href2);
                name3 = tiqu(itemzu[i], "data-id{tld} title=\"", "\"{tld}'{tld} ");


                // A variant without a title is named by its item id; a name over 10000 characters
                // is treated as a failed extraction and blanked.
                if (name3 == "" || name3 == null)
                {
                    name3 = itemid;
                }

                if ((name3 ?? "").Length > 10000)
                {
                    name3 = "";
                }
                if (itemid != null)
                {
                    // The five leading commas place any real match at index 5 or later, so a
                    // result below 3 means -1, that is, an id not yet in nnt. An id counts as
                    // already seen when it appears anywhere in the list followed by a comma.
                    if (("," + "," + "," + "," + "," + nnt + "," + ",").IndexOf(itemid + ",") < 3)
                    {
                        // The variant matching indexSkuId is put at the front of both lists and
                        // every other one is appended, which keeps ids and names in the same
                        // order.
                        if (indexSkuId == itemid)
                        {
                            nnr = ddd.qutouwei(name3 + "," + nnr, ",", ",");
                            nnt = ddd.qutouwei(itemid + "," + nnt, ",", ",");
                        }
                        else
                        {
                            nnr = ddd.qutouwei(nnr + "," + name3, ",", ",");
                            nnt = ddd.qutouwei(nnt + "," + itemid, ",", ",");
                        }

                    }
                }

            }
            nnt = ddd.qutouwei(nnt, ",", ",");
            nnr = ddd.qutouwei(nnr, ",", ",");
            if (nnt == "" || nnt == null)
            {
                nnt = indexSkuId;
                nnr = indexSkuId;
            }
            // Joining with "{p}" and splitting again yields a two-element array: ids at index 0
            // and names at index 1.
            return Regex.Split(nnt + "{p}" + nnr, "{p}", RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// Entry point. Clears the pub output arrays, so a failed run leaves them null, then
        /// gathers the images of every colour variant of the product at url. Returns false when no
        /// colour list is found. Otherwise returns true once the results are stored in pub.fie_ddr
        /// (URLs) and pub.fie_name (file names).
        /// </summary>
        public bool nr(string shtml, string url)
        {
            bool xin = true;
            pub.fie_ddr = null;
            pub.fie_name = null;
            A0daohang ddd = new A0daohang();
            string[] brr, arr, arr0;

            string str, suhtml, shtml0, ms;
            string sss4, sss5, sss6, sss7, sss8, sss9;
            string spt;
            string itemid0 = get_itemid(url);
            string cinema_img, Place_img;

            brr = itemhj(shtml, itemid0);
            if (brr == null)
            {
                return false;
            }
            arr = Regex.Split(brr[0], ",", RegexOptions.IgnoreCase);
            // With a single variant the names array becomes [""], so that variant's label from
            // yschoose is empty.
            if (arr.Length == 1)
            {
                brr[1] = "";
            }

            arr0 = Regex.Split(brr[1], ",", RegexOptions.IgnoreCase);

            string jpg_zt = null;
            string jpg_zs = null;
            string jpg_ms = null;
            for (int ij = 0; ij < arr.Length; ij++)
            {
                spt = ij.ToString();
                // Two-digit variant index used in labels, for example ij 3 gives "03"; it is
                // blanked when there is only one variant.
                if (spt.Length == 1)
                {
                    spt = "0" + spt;
                }
                if (arr.Length == 1)
                {
                    spt = "";
                }
                shtml0 = ddd.GetHttp("http://product.suning.com/" + arr[ij] + ".html");
                sss9 = yschoose(arr, arr0, arr[ij]);


                // An overlong name falls back to the item id as the label.
                if (sss9.Length > 200)
                {
                    sss9 = arr[ij];
                }
                // Thumbnails are kept only when their URL contains "_60x60"; jpg_to_url later
                // strips that size tag to reach the full image.
                cinema_img = A_zhutu(shtml0, arr[ij]);
                sss4 = jpg_to_url(cinema_img, "_60x60", spt + "_" + sss9);

                if (sss4 != "" && sss4 != null)
                {
                    if (jpg_zt == null)
                    {
                        jpg_zt = sss4;
                    }
                    else
                    {
                        jpg_zt = jpg_zt + Environment.NewLine + sss4;
                    }

                }


                Place_img = B_zhanshi(shtml0, "http://product.suning.com/" + arr[ij] + ".html");
                sss5 = jpg_to_url(Place_img, "_60x60", spt + "_" + sss9);
                if (sss5 != "" && sss5 != null)
                {
                    if (jpg_zs == null)
                    {
                        jpg_zs = sss5;
                    }
                    else
                    {
                        jpg_zs = jpg_zs + Environment.NewLine + sss5;
                    }

                }

                int txt, txt2;

                txt = shtml0.IndexOf("var pageConfig");

                txt2 = shtml0.Length;

                string itemid, storeId, catalogId;
                string url3;
                string vendorCode;
                // tiqu returns its input when markers miss, so a result over 500 characters or an
                // empty one is treated as a failed lookup, and the next source is tried below.
                itemid = tiqu(shtml0, "定义当前页面在{tld}spikeHost{tld}suning.cn/b2c/catentries/", "_1");
                storeId = tiqu(shtml0, "\"storeId\":{tld}\"", "\",");
                catalogId = tiqu(shtml0, ",\"catalogId\":\"", "\"");
                if ((itemid ?? "").Length > 500 || (itemid ?? "").Length < 1)
                {
                    itemid = tiqu(shtml0, "type=\"hidden\" id=\"curPartNumber{tld}value=\"", "\"{tld}/>");
                }
                if ((storeId ?? "").Length > 500 || (storeId ?? "").Length < 1)
                {
                    storeId = tiqu(shtml0, "name=\"storeId\" value=\"", "\"{tld}/>");
                }
                if ((catalogId ?? "").Length > 500 || (catalogId ?? "").Length < 1)
                {
                    catalogId = tiqu(shtml0, "name=\"catalogId\" value=\"", "\"{tld}/>");
                }
                // After both sources fail, store and catalog ids fall back to fixed values.
                if ((storeId ?? "").Length > 500 || (storeId ?? "").Length < 1)
                {
                    storeId = "10052";
                }
                if ((catalogId ?? "").Length > 500 || (catalogId ?? "").Length < 1)
                {
                    catalogId = "10051";
                }
                url3 = "http://www.suning.com/emall/psl_" + storeId + "_" + catalogId + "_" + itemid + "_9017__gMain.processShopList_.html?callback=gMain.processShopList";



                // The shop-list response supplies vendorCode; a missing or overlong value becomes
                // "", so the next URL is still built.
                shtml0 = ddd.GetHttp(url3);
                vendorCode = tiqu(shtml0, "\"vendorCode\":\"{tld}", "\"");
                if ((vendorCode ?? "").Length > 100 || (vendorCode ?? "").Length < 1)
                {
                    vendorCode = "";
                }


                url3 = "http://product.suning.com/pds-web/ajax/itemUniqueInfo_" + itemid + "_" + vendorCode + ".html";
                shtml0 = ddd.GetHttp(url3);

                // The item-info response carries escaped HTML. After unescaping, everything after
                // "detailUrl":" is kept, because the empty end-marker list cuts nothing.
                shtml0 = zhuanma(shtml0);
                shtml0 = tiqu(shtml0, "\"detailUrl\":\"", "");
                
                ms = cheackneirong(shtml0, "http://product.suning.com/" + arr[ij] + ".html");
                
                // Only description URLs containing the given image-path fragment are kept.
                sss8 = jpg_to_url(ms, ".suning.cn/uimg", spt + "_" + sss9);
                
                if (sss8 != "" && sss8 != null)
                {
                    if (jpg_ms == null)
                    {
                        jpg_ms = sss8;
                    }
                    else
                    {
                        jpg_ms = jpg_ms + Environment.NewLine + sss8;
                    }

                }

            }
            // The order matters: duplicates are dropped while the ",spt" labels are still
            // attached, Save_filename needs those labels to build names, and quweiba strips them
            // afterwards to leave bare URLs.
            jpg_zt = quchongfu(jpg_zt);
            jpg_zs = quchongfu(jpg_zs);
            jpg_ms = quchongfu(jpg_ms);

            sss6 = Save_filename(jpg_zt, "A产品");
            sss7 = Save_filename(jpg_zs, "B展示");
            sss8 = Save_filename(jpg_ms, "C描述");

            jpg_zt = quweiba(jpg_zt);
            jpg_zs = quweiba(jpg_zs);
            jpg_ms = quweiba(jpg_ms);



            // Empty blocks produce blank lines when joined; these are collapsed, and trailing
            // newlines are trimmed before splitting.
            str = jpg_zt + Environment.NewLine + jpg_zs + Environment.NewLine + jpg_ms;
            suhtml = sss6 + Environment.NewLine + sss7 + Environment.NewLine + sss8;
            str = str.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
            suhtml = suhtml.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
            str = str.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
            str = (str + "{end}").Replace(Environment.NewLine + "{end}", "{end}");
            str = (str + "{end}").Replace(Environment.NewLine + "{end}", "{end}");
            str = (str + "{end}").Replace("{end}", "");
            suhtml = suhtml.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
            suhtml = (suhtml + "{end}").Replace(Environment.NewLine + "{end}", "{end}");
            suhtml = (suhtml + "{end}").Replace(Environment.NewLine + "{end}", "{end}");
            suhtml = (suhtml + "{end}").Replace("{end}", "");

            try
            {
                pub.fie_ddr = Regex.Split(str, Environment.NewLine, RegexOptions.IgnoreCase);
                pub.fie_name = Regex.Split(suhtml, Environment.NewLine, RegexOptions.IgnoreCase);
                if (pub.fie_ddr.Length < 1)
                {
                    xin = false;
                }
                else
                {
                    xin = true;
                }

            }
            catch
            {
                xin = false;
            }

            return xin;
        }
        /// <summary>
        /// Drops repeated URL lines while keeping their labels. The URL part is compared from its
        /// 15th character on, so lines that differ only in their first 14 characters count as
        /// duplicates. The first non-empty line is always kept, and a later line is kept only when
        /// that tail is not found anywhere in the text collected so far, labels included. Returns
        /// null for empty input.
        /// </summary>
        public string quchongfu(string newtext)
        {
            if (newtext == "" || newtext == null)
            {
                return null;
            }
            string[] arr, arr0;
            string newstr = null;
            arr = Regex.Split(newtext, Environment.NewLine, RegexOptions.IgnoreCase);
            for (int j = 0; j < arr.Length; j++)
            {
                if ((arr[j] ?? "") != "")
                {
                    arr0 = Regex.Split(arr[j] + ",spt", ",spt", RegexOptions.IgnoreCase);
                    string yes = arr0[0];
                    string yes2 = arr0[0];

                    if (yes.Length > 13)
                    {
                        yes2 = yes.Substring(14, yes.Length - 14);
                    }


                    if (yes != "")
                    {
                        if (newstr == null)
                        {
                            newstr = arr[j];
                        }
                        else
                        {
                            if (("1" + newstr).IndexOf(yes2) < 0)
                            {
                                newstr = newstr + Environment.NewLine + arr[j];
                            }
                        }
                    }
                }



            }


            return newstr;
        }

        /// <summary>
        /// Removes the ",spt" label from each line and drops empty lines. Returns "" for empty
        /// input and null when every line is empty after stripping.
        /// </summary>
        public string quweiba(string newtext)
        {
            if (newtext == null || newtext == "")
            {
                return "";
            }
            string[] arr, arr0;
            string newstr = null;
            arr = Regex.Split(newtext, Environment.NewLine, RegexOptions.IgnoreCase);
            for (int j = 0; j < arr.Length; j++)
            {

                arr0 = Regex.Split(arr[j] + ",spt", ",spt", RegexOptions.IgnoreCase);
                string yes = arr0[0];

                if (yes != "")
                {
                    if (newstr == null)
                    {
                        newstr = yes;
                    }
                    else
                    {
                        newstr = newstr + Environment.NewLine + yes;
                    }
                }


            }


            return newstr;
        }

        /// <summary>
        /// Collects every &lt;ul&gt;…&lt;/ul&gt; block that contains the item id from url, one of
        /// two image-host fragments and "jpg". The lazy pattern ends each block at its first
        /// &lt;/ul&gt;. Blocks are scanned only when the page holds one of the fragments past index
        /// 0, and "" is returned otherwise.
        /// </summary>
        public string beiyong(string ailibaba_html, string url)
        {
            string Cmytj = ""; //保存图文图片
            string suhtml = "";

            if (ailibaba_html.IndexOf("jpg") < 0 && ailibaba_html.IndexOf("cdn.com/imgextra") < 0)
            {
                Cmytj = "";
                suhtml = "";
            }

            if (ailibaba_html.IndexOf("cdn.com/imgextra") > 0 || ailibaba_html.IndexOf("c.aliimg.com") > 0)
            {

                string content3 = @"<ul(.|\n)*?(</ul>)+?";
                MatchCollection matches3 = Regex.Matches(ailibaba_html, content3, RegexOptions.IgnoreCase);
                if (matches3.Count > 0)
                {

                    for (int j = 0; j < matches3.Count; j++)
                    {
                        if (matches3[j].Value.IndexOf(get_itemid(url)) > 0 && matches3[j].Value.IndexOf("c.aliimg.com") > 0 && matches3[j].Value.IndexOf("jpg") > 0)
                        {
                            suhtml = suhtml + matches3[j];
                        }
                    }


                }
                Cmytj = suhtml + Cmytj;
            }
            return Cmytj;
        }
        /// <summary>
        /// Returns the gallery region between the image-zoom markers and the buy-type and size
        /// markers, or "" when neither page fragment appears past index 0.
        /// </summary>
        public string B_zhanshi(string shtml, string url)
        {

            string Cmytj = ""; //保存图文图片
            string suhtml = shtml;


            if (shtml.IndexOf("imgage") > 0 || shtml.IndexOf("suning.cn/b2c/catentries") > 0)
            {
                Cmytj = tiqu(suhtml, "proinfo-container clearfix{tld}labelPicture{tld}class=\"imgzoom-thumb-main\"", "</ul>{tld}<dl class=\"proinfo-buytype proattr-radio\">{tld}<span class=\"w2\">尺码</span>");
            }
            return Cmytj;
        }
        /// <summary>
        /// Narrows the page to the colour list, then concatenates every &lt;a&gt;…&lt;/a&gt;
        /// element that mentions kuid and the image host. The "ok" prefix lets a match at position
        /// 0 pass the &gt; 0 test.
        /// </summary>
        public string A_zhutu(string shtml, string kuid)
        {

            string Cmytj = ""; //保存图文图片
            string suhtml = shtml;


            suhtml = tiqu(shtml, "<!-- 分隔标记，无意义 -->{tld}\"colorItemLis\"{tld}class=\"proinfo-color proattr-radio\">{tld}", "</ul>{tld}<dl class=\"proinfo-buytype proattr-radio\">{tld}<span class=\"w2\">尺码</span>");

            string content3 = @"<a(.|\n)*?</a>";
            MatchCollection matches3 = Regex.Matches(suhtml, content3, RegexOptions.IgnoreCase);


            for (int k = 0; k < matches3.Count; k++)
            {
                string hsq = matches3[k].Value;
                if (("ok" + hsq).IndexOf(kuid) > 0 && ("ok" + hsq).IndexOf("suning.cn") > 0)
                {


                    Cmytj = Cmytj + matches3[k].Value;

                }

            }
            return Cmytj;
        }
        /// <summary>
        /// Finds each description URL on a fixed host, fetches it and joins the responses with
        /// "&lt;br&gt;"; a failed fetch contributes only "&lt;br&gt;". Returns "" when the host
        /// does not appear past index 0.
        /// </summary>
        public string miaoshu_html(string newtext)
        {
            string newsss = "";
            string suhtml = "";
            string nnr;
            string SpicDir;
            // The character class ends a match at a double quote, apostrophe, caret or whitespace;
            // kr = Length - 1 drops that terminator.
            string content3 = "http://dsc.taobaocdn.com(.*?)[\"'^\\s]";
            if (newtext.IndexOf("http://dsc.taobaocdn.com") > 0)
            {
                MatchCollection matches3 = Regex.Matches(newtext, content3, RegexOptions.IgnoreCase);
                for (int i = 0; i < matches3.Count; i++)
                {
                    int kr = matches3[i].Value.Length;
                    kr = kr - 1;
                    // A URL is fetched only once, because each one is appended to suhtml and later
                    // matches already found there are skipped.
                    if (kr > 5 && ("1" + matches3[i].Value).IndexOf("http") > 0 && suhtml.IndexOf(matches3[i].Value.Substring(0, kr)) < 0)
                    {
                        suhtml = suhtml + matches3[i].Value.Substring(0, kr);

                        nnr = matches3[i].Value.Substring(0, kr);
                        if (Validatedata(nnr))
                        {
                            try
                            {
                                SpicDir = pub.GetHttpWebRequest(matches3[i].Value.Substring(0, kr));
                            }
                            catch
                            {
                                SpicDir = "";
                            }
                            newsss = newsss + SpicDir + "<br>";
                        }


                    }

                }

            }
            return newsss;

        }
        public string zhuanma(string newtext)
        {
            newtext = newtext.Replace(@"\u003e", ">");
            newtext = newtext.Replace(@"\u003c", "<");
            newtext = newtext.Replace(@"\u003d", "=");
            return newtext;
        }
        /// <summary>
        /// Normalises description HTML and removes links to other products. Lazy "src2=" and
        /// "data-lazyload=" attributes become src=, NUL, CR and LF become spaces, and all
        /// backslashes are dropped, which also turns \" into ". An &lt;a&gt; element longer than 23
        /// characters with an absolute href to a page mentioning "product" is removed unless it
        /// points at this item through "&amp;id=", "?id=", "#" or "&lt;id&gt;.html".
        /// </summary>
        public string cheackneirong(string newtext, string url)
        {
            newtext = newtext.Replace("src2=", "src=");
            string content3 = @"<a\s*[^>]*>([\s\S]+?)</a>";
            string itemid = get_itemid(url);

            newtext = newtext.Replace("\0", "  ");
            newtext = newtext.Replace("\r", "  ");
            newtext = newtext.Replace("\n", "  ");
            newtext = newtext.Replace(@"\", "");

            if (newtext.IndexOf("howdesc") > 0)
            {
                newtext = newtext.Replace("data-lazyload=", "src=");
            }


            MatchCollection matches3 = Regex.Matches(newtext, content3, RegexOptions.IgnoreCase);

            for (int j = 0; j < matches3.Count; j++)
            {
                if (itemid != "")
                {
                    if (matches3[j].Value.Length - 3 > 20 && itemid.Length < 80)
                    {
                        // content3 is reused to hold the match text; its pattern has already been
                        // consumed by Regex.Matches above.
                        content3 = matches3[j].Value;
                        if (content3.IndexOf("product.suning.com") > 0 || content3.IndexOf("product") > 0)
                        {
                            if (content3.IndexOf("href=\"http") > 0)
                            {
                                if (!(content3.IndexOf("&id=" + itemid) > 0 || content3.IndexOf("?id=" + itemid) > 0 || content3.IndexOf("href=\"#") > 0 || content3.IndexOf(itemid + ".html") > 0))
                                {
                                    // Replace removes every identical copy of the link, not just
                                    // this match.
                                    newtext = newtext.Replace(matches3[j].Value, "");
                                }
                            }
                        }

                    }
                }
            }
            return newtext;
        }

        /// <summary>
        /// True when an http or https URL appears anywhere in input, because IsMatch is not
        /// anchored.
        /// </summary>
        public bool Validatedata(string input)
        {
            return Regex.IsMatch(input, @"http(s)?://([\w+\.])+[\w-]+(//[\w\-.//?%&=]*)?");
        }
        public string get_itemid(string url)
        {
            string itemid = null;
            //product.suning.com/0070084902/807406312.html
            string[] url_nr;
            int k;
            if (url.IndexOf("product.suning.com") > 0 && url.IndexOf(".html") > 0)
            {
                url_nr = Regex.Split(url, "/", RegexOptions.IgnoreCase);

                for (k = 0; k < url_nr.Length; k++)
                {
                    if (url_nr[k].IndexOf(".html") > 0)
                    {
                        url = "http://product.suning.com/" + url_nr[k];
                        break;
                    }
                }
                url = Regex.Replace(url, "offer/", "?&&id=", RegexOptions.IgnoreCase);
                url = Regex.Replace(url, "product.suning.com/", "?&&id=", RegexOptions.IgnoreCase);
                url = Regex.Replace(url, ".htm", "&&&&", RegexOptions.IgnoreCase);
            }
            int i = 0;
            i = url.IndexOf("?id=");
            if (i <= 0)
            {
                i = url.IndexOf("&id=");
            }
            if (i > 0)
            {
                itemid = url.Substring(i + 4, url.Length - i - 4);
            }
            // When no id marker is found itemid is null; appending "&" gives "&", which reduces to
            // "" and so to null. An id of a single character also ends up null through the s - 1
            // cut.
            itemid = itemid + "&";
            int s = itemid.IndexOf("&");
            if (s > 1)
            {
                itemid = itemid.Substring(0, s);
            }
            s = itemid.IndexOf("&");
            if (s > 0)
            {
                itemid = itemid.Substring(0, s - 1);
            }
            itemid = itemid.Replace("&", "");
            if (itemid == "")
            {
                itemid = null;
            }
            return itemid;
        }

        /// <summary>
        /// Builds the folder path_df\&lt;site label&gt;_&lt;itemid&gt;\ and tries to create it,
        /// ignoring failures, then returns the path either way. The double-backslash collapse runs
        /// twice, so runs of up to four backslashes shrink to one.
        /// </summary>
        public string base_mulu(string path_df, string url)
        {
            string szBaseLink = null;
            string itemid = get_itemid(url);
            string path = null;
            szBaseLink = get_baselink(url);
            path = path_df + "\\" + szBaseLink + "_" + itemid + "\\";
            path = path.Replace(@"\\", @"\");
            path = path.Replace(@"\\", @"\");
            try
            {
                loadfile.creat_path(path);
            }
            catch
            {

            }
            return path;
        }
        public string get_baselink(string url)
        {
            string szBaseLink = null;
            int i = 0;
            if (url.IndexOf("http://detail.1688.com/offer/") >= 0)
            {
                szBaseLink = "1688";
            }
            else if (url.IndexOf("item.taobao.com") >= 0)
            {
                szBaseLink = "TaoBao";
            }
            else if (url.IndexOf("detail.tmall.com") >= 0)
            {
                szBaseLink = "Tmall";
            }
            else if (url.IndexOf("product.suning.com") >= 0)

            {
                szBaseLink = "Suning";
            }
            else
            {
                szBaseLink = url;
                i = szBaseLink.IndexOf("?");
                if (i < 1)
                {
                    i = szBaseLink.IndexOf("#");
                }
                if (i < 1)
                {
                    i = szBaseLink.IndexOf("&");
                }
                if (i > 0)
                {
                    szBaseLink = szBaseLink.Substring(0, i);
                }
                // Padding with eleven characters keeps Substring(0, 7) from throwing on short
                // URLs.
                if ((szBaseLink + "11111111111").Substring(0, 7) == @"http://")
                {
                    szBaseLink = szBaseLink.Substring(7, szBaseLink.Length - 7);
                }
            }
            szBaseLink = szBaseLink.Replace(":", "_");
            if (szBaseLink == "")
            {
                szBaseLink = "test";
            }
            // Replaces characters that are illegal or awkward in Windows file names; for example
            // "example.com/p/x=1" becomes "example_com_p_xden1". An empty result has already been
            // replaced with "test".
            szBaseLink = szBaseLink.Replace("?", "§");
            szBaseLink = szBaseLink.Replace("*", "♥");
            szBaseLink = szBaseLink.Replace("#", "");
            szBaseLink = szBaseLink.Replace("/", "_");
            szBaseLink = szBaseLink.Replace(".", "_");
            szBaseLink = szBaseLink.Replace("/", "_");
            szBaseLink = szBaseLink.Replace("=", "den");
            szBaseLink = szBaseLink.Replace("&", "lian");
            szBaseLink = szBaseLink.Replace("\\", "_");
            szBaseLink = szBaseLink.Replace("\"", "_");
            szBaseLink = szBaseLink.Replace("<", "_");
            szBaseLink = szBaseLink.Replace(">", "_");
            szBaseLink = szBaseLink.Replace("|", "_");
            if (szBaseLink.Length > 50)
            {
                szBaseLink = szBaseLink.Substring(szBaseLink.Length - 50, 50);
            }
            return szBaseLink;
        }
        public string jpgtofilename(string newtext)
        {
            string tstt = "";
            string tssgr = "";
            string[] arr, arr0;
            arr = Regex.Split(newtext, Environment.NewLine, RegexOptions.IgnoreCase);

            foreach (string mystring in arr)
            {
                tstt = mystring;
                if (tstt != "")
                {
                    arr0 = Regex.Split(tstt, "/", RegexOptions.IgnoreCase);
                    for (int i = 0; i < arr0.Length; i++)
                    {
                        if (arr0[i].IndexOf("?") > 0 || arr0[i].IndexOf("?") > 0 || i == arr0.Length - 1)
                        {
                            tstt = arr0[i];
                            break;
                        }
                    }
                    tstt = tstt.Replace("/", "?");
                    tstt = tstt.Replace("(", "?");
                    tstt = tstt.Replace(")", "?");
                    if (tstt == "?")
                    {
                        tstt = "_.jpg";
                    }

                    if (tstt.IndexOf("?") > 0)
                    {
                        tstt = tstt.Substring(0, tstt.IndexOf("?"));
                    }
                }
                if (tstt != "")
                {
                    tssgr = tssgr + tstt + Environment.NewLine;
                }

            }
            return tssgr;
        }
        /// <summary>
        /// Extracts image URLs from an HTML fragment as newline-separated lines, each tagged ",spt"
        /// + weiba. It keeps only URLs with an image extension whose file name is longer than 25
        /// characters and not already collected, and when baohan is non-empty the URL must contain
        /// it past index 0. Returns "" for input under 20 characters and null when nothing with a
        /// "/" remains.
        /// </summary>
        public string jpg_to_url(string newtext, string baohan, string weiba)
        {
            if (newtext.Length < 20)
            {
                return "";
            }
            string jpga = "";
            newtext = newtext.Replace(@"\", "");
            if (newtext.IndexOf("howdesc") > 0)
            {
                newtext = newtext.Replace("data-lazyload=", "src=");
            }

            // Adding a quote before ")" gives URLs written inside url(...) a terminator the
            // pattern below can stop at.
            newtext = newtext.Replace(")", "\")");
            if (newtext.IndexOf("http") > 0)
            {
                string content3 = "http(.*?)['\"^\\s]";
                MatchCollection matches3 = Regex.Matches(newtext, content3, RegexOptions.IgnoreCase);

                for (int i = 0; i < matches3.Count; i++)
                {
                    string txtne = matches3[i].Value.ToLower();
                    if (txtne.IndexOf(".jpg") > 0 || txtne.IndexOf(".gif") > 0 || txtne.IndexOf(".tif") > 0 || txtne.IndexOf(".png") > 0 || txtne.IndexOf(".bmp") > 0 || txtne.IndexOf(".jpeg") > 0)
                    {
                        int x = matches3[i].Value.Length;
                        x = x - 1;
                        string url = matches3[i].Value.Substring(0, x);

                        if (x > 5)
                        {
                            // A ".segment." of 4 to 15 word characters in the file name that holds
                            // "Q90", "x" or "jpg" is treated as a size suffix and collapsed to
                            // ".". For example "a.jpg_400x400.jpg" becomes "a.jpg".
                            string txt4 = "[.]{1}[a-zA-Z0-9_]{4,15}[.]{1}";
                            MatchCollection matches2 = Regex.Matches(jpgtofilename(url), txt4, RegexOptions.IgnoreCase);
                            if (matches2.Count > 0)
                            {

                                txt4 = matches2[0].Value;
                                txt4 = txt4 + "jjjjjjj";
                                if (txt4.IndexOf("Q90") >= 0 || txt4.IndexOf("x") >= 0 || txt4.IndexOf("jpg") >= 0)
                                {
                                    url = url.Replace(matches2[0].Value, ".");
                                }

                            }

                            int jpgd = jpgtofilename(url).Length;

                            // IndexOf < 1 treats the file name as new only when it is absent from
                            // jpga or would sit at index 0.
                            if (jpgd > 25 && jpga.IndexOf(jpgtofilename(url)) < 1)
                                if (baohan == "")
                                {
                                    jpga = jpga + url + Environment.NewLine;
                                }


                                else
                                {
                                    if (txtne.IndexOf(baohan) > 0)
                                    {
                                        jpga = jpga + url + Environment.NewLine;
                                    }
                                }
                        }

                    }
                }
            }
            // Removes the listed size tags so the lines point to the full-size images.
            jpga = jpga.Replace("_60x60.", ".");
            jpga = jpga.Replace("_400x400.", ".");

            jpga = jpga.Replace("_800x800.", ".");
            jpga = jpga.Replace("_100x100.", ".");
            if (jpga != null)
            {
                jpga = jpga.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
                if (jpga != null)
                {
                    jpga = jpga.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
                    jpga = jpga.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
                    jpga = (jpga + "{end}").Replace(Environment.NewLine + "{end}", "{end}");
                    jpga = (jpga + "{end}").Replace(Environment.NewLine + "{end}", "{end}");
                    jpga = (jpga + "{end}").Replace("{end}", "");
                    jpga = ("{str}" + jpga).Replace("{str}" + Environment.NewLine, "{str}");
                    jpga = ("{str}" + jpga).Replace("{str}" + Environment.NewLine, "{str}");
                    jpga = jpga.Replace("{str}", "");
                }
            }
            // Tags the last line and every line before a newline with ",spt" + weiba, then
            // collapses tags that were doubled. An empty result becomes a bare tag, which has no
            // "/" and is therefore turned into null below.
            if (weiba != "" && weiba != null)
            {
                jpga = jpga + ",spt" + weiba;
                jpga = jpga.Replace(Environment.NewLine, ",spt" + weiba + Environment.NewLine);
                jpga = jpga.Replace(",spt" + weiba + ",spt" + weiba, ",spt" + weiba);
            }
            if (jpga.IndexOf("/") < 1)
            {

                jpga = null;
            }

            return jpga;
        }
        /// <summary>
        /// Returns the name at the position of SkuId in spSkuId, taking the name array as parallel
        /// to the id array, with characters illegal in file names removed; for example "Red/Blue"
        /// gives "RedBlue". Returns "" when SkuId is not found.
        /// </summary>
        public string yschoose(string[] spSkuId, string[] spColorSize, string SkuId)
        {
            string ss = "";
            for (int i = 0; i < spSkuId.Length; i++)
            {
                if (SkuId == spSkuId[i])
                {
                    ss = spColorSize[i];
                    break;
                }
            }
            ss = ss.Replace("?", "");
            ss = ss.Replace(":", "");
            ss = ss.Replace(">", "");
            ss = ss.Replace("|", "");
            ss = ss.Replace("<", "");
            ss = ss.Replace("\"", "");
            ss = ss.Replace(@"\", "");
            ss = ss.Replace(@"/", "");
            ss = ss.Replace(@"*", "");
            ss = ss.Replace(@":", "");

            return ss;
        }
    }
}
