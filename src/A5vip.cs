/*
 * Scrapes vip.com product pages for image URLs and pairs each URL with a local file name. nr
 * drives the flow: it gets the list of colour variants from itemhj, fetches each variant's detail
 * page, and cuts out the main, display and description image blocks with tiqu. jpg_to_url then
 * collects image URLs from each block and tags every line with a ",spt" suffix that names its
 * variant. quchongfu drops repeated images, Save_filename turns the tagged lines into numbered
 * names, and quweiba strips the tags. The resulting URL list and name list replace pub.fie_ddr and
 * pub.fie_name on every nr call; the other members pull single fields, prices, titles, item ids or
 * folder paths out of text.
 */
using System;
using System.Text.RegularExpressions;
using System.IO;
using System.Text;

namespace lansalor
{
    /// <summary>
    /// Has no fields of its own; state leaves it only through the pub fields set by nr, the file
    /// written by swte and the folder created by base_mulu.
    /// </summary>
    class A5vip
    {


        /// <summary>
        /// Without a &lt;title&gt; tag, tiqu makes no front cut, so the result is the page up to
        /// &lt;/title&gt;, or the whole page when that is missing too.
        /// </summary>
        public string http_title(string chtext)
        {
            return tiqu(chtext, "<title>{tld}", "</title>");
        }



        /// <summary>
        /// Reads the value of the "partNumber" key from JSON-like text and accepts only values of 6
        /// to 49 characters; for example, text holding "partNumber":"AB12345","x" gives AB12345.
        /// </summary>
        public string fcpartNumber(string chtext)
        {
            // On a miss IndexOf gives -1, so start becomes 13; start > 14 is therefore true only
            // when the 14-character key is found past index 0, and in every other case the whole
            // text goes on.
            int start = chtext.IndexOf("\"partNumber\":\"") + 14;
            int ChtextLeng = chtext.Length;
            int rest = ChtextLeng - start;
            if (start > 14)
            {
                chtext = chtext.Substring(start, rest);
            }

            // Strips up to two leading double quotes: {s} marks the start, so only a quote
            // directly after it is removed, and the third line removes every {s} left behind,
            // including any that were already in the text.
            chtext = ("{s}" + chtext).Replace("{s}\"", "");
            chtext = ("{s}" + chtext).Replace("{s}\"", "");
            chtext = ("{s}" + chtext).Replace("{s}", "");


            start = 0;
            ChtextLeng = chtext.IndexOf("\"");

            // ChtextLeng is the index of the closing quote; with no quote it is -1 and the result
            // is null.
            if (ChtextLeng - start > 5 && ChtextLeng - start < 50)
            {
                return chtext.Substring(start, ChtextLeng);
            }
            else
            {
                return null;
            }
        }




        /// <summary>
        /// Same scheme as fcpartNumber for the 11-character "storeId" key. The cut happens only
        /// when the key starts at index 3 or later, and values of 2 to 49 characters are accepted.
        /// </summary>
        public string fcstoreId(string chtext)
        {
            string fcstoreId = chtext;
            int start = fcstoreId.IndexOf("\"storeId\":\"") + 11;
            int ChtextLeng = fcstoreId.Length;

            int rest = ChtextLeng - start;
            if (start > 13)
            {
                fcstoreId = fcstoreId.Substring(start, rest);
            }

            fcstoreId = ("{s}" + fcstoreId).Replace("{s}\"", "");
            fcstoreId = ("{s}" + fcstoreId).Replace("{s}\"", "");
            fcstoreId = ("{s}" + fcstoreId).Replace("{s}", "");


            start = 0;
            ChtextLeng = fcstoreId.IndexOf("\"");



            if (ChtextLeng - start > 1 && ChtextLeng - start < 50)
            {
                fcstoreId = fcstoreId.Substring(start, ChtextLeng);
            }
            else
            {
                fcstoreId = null;

            }

            return fcstoreId;
        }



        /// <summary>
        /// Same scheme for the 13-character "catalogId" key: the cut happens when the key is found
        /// past index 0, and values of 2 to 49 characters are accepted.
        /// </summary>
        public string fccatalogId(string chtext)
        {
            string fccatalogId = chtext;
            int start = fccatalogId.IndexOf("\"catalogId\":\"") + 13;
            int ChtextLeng = fccatalogId.Length;

            int rest = ChtextLeng - start;
            if (start > 13)
            {
                fccatalogId = fccatalogId.Substring(start, rest);
            }

            fccatalogId = ("{s}" + fccatalogId).Replace("{s}\"", "");
            fccatalogId = ("{s}" + fccatalogId).Replace("{s}\"", "");
            fccatalogId = ("{s}" + fccatalogId).Replace("{s}", "");


            start = 0;
            ChtextLeng = fccatalogId.IndexOf("\"");


            if (ChtextLeng - start > 1 && ChtextLeng - start < 50)
            {
                fccatalogId = fccatalogId.Substring(start, ChtextLeng);
            }
            else
            {
                fccatalogId = null;

            }

            return fccatalogId;
        }




        /// <summary>
        /// Unlike the other field readers, this one returns null at once when the 16-character
        /// "productPrice" key is missing and does no quote stripping. For example,
        /// "productPrice":"199.00" gives 199.00, which passes the 2-to-49-character check.
        /// </summary>
        public string fcproductPrice(string chtext)
        {
            int start = chtext.IndexOf("\"productPrice\":\"") + 16;
            int ChtextLeng = chtext.Length;

            int rest = ChtextLeng - start;
            // start > 15 holds for any hit, including index 0, because the key length is added to
            // the found index.
            if (start > 15)
            {
                chtext = chtext.Substring(start, rest);
            }
            else
            {
                return null;
            }

            start = 0;
            ChtextLeng = chtext.IndexOf("\"");

            if (ChtextLeng - start > 1 && ChtextLeng - start < 50)
            {
                return chtext.Substring(start, ChtextLeng);
            }
            else
            {
                return null;
            }
        }




        /// <summary>
        /// Same scheme for the 14-character "vendorCode" key; start &gt; 13 holds for any hit, so
        /// the cut happens wherever the key is found, and values of 2 to 49 characters are
        /// accepted.
        /// </summary>
        public string fcvendorCode(string chtext)
        {
            string fcvendorCode = chtext;
            int start = fcvendorCode.IndexOf("\"vendorCode\":\"") + 14;
            int ChtextLeng = fcvendorCode.Length;

            int rest = ChtextLeng - start;
            if (start > 13)
            {
                fcvendorCode = fcvendorCode.Substring(start, rest);
            }

            fcvendorCode = ("{s}" + fcvendorCode).Replace("{s}\"", "");
            fcvendorCode = ("{s}" + fcvendorCode).Replace("{s}\"", "");
            fcvendorCode = ("{s}" + fcvendorCode).Replace("{s}", "");


            start = 0;
            ChtextLeng = fcvendorCode.IndexOf("\"");


            if (ChtextLeng - start > 1 && ChtextLeng - start < 50)
            {
                fcvendorCode = fcvendorCode.Substring(start, ChtextLeng);
            }
            else
            {
                fcvendorCode = null;

            }

            return fcvendorCode;
        }



        /// <summary>
        /// Both branches use the same markers, so the result is the text after 'vipshop_price' : '
        /// up to the next ', whatever the page type.
        /// </summary>
        public string http_price(string chtext, string s_url)
        {


            string sprice = null;
            if (chtext.IndexOf("http://m.vip.com/beauty-detail-0-") > 0)
            {
                sprice = tiqu(chtext, "'vipshop_price' : '{tld}", "',{tld}");
            }
            else
            {
                sprice = tiqu(chtext, "'vipshop_price' : '{tld}", "',{tld}");
            }



            return sprice;
        }








        /// <summary>
        /// Turns lines of the form url,sptsuffix into file names of the form label_suffix + counter
        /// + extension, one line per non-empty URL in the same order. For null or empty input it
        /// returns an empty string.
        /// </summary>
        public string Save_filename(string title_html, string Zdy_title)
        {
            // The counter starts at 10001 and its first digit is dropped, which gives four-digit
            // zero-padded numbers: 0001, 0002 and so on. It runs across all lines and advances
            // only for lines that have a URL.
            int jishu = 10001;
            string lv_title = Zdy_title;
            string writename = "";
            string names = "";
            string filekz = "jpg";





            if (title_html == "" || title_html == null)
            {
                return "";
            }

            string[] jpglist = Regex.Split(title_html, Environment.NewLine, RegexOptions.IgnoreCase);
            for (int i = 0; i < jpglist.Length; i++)
            {
                // Appending ",spt" makes sure the split has a second element, so fgf[1] is the
                // suffix, or empty when the line has none.
                string[] fgf = Regex.Split(jpglist[i] + ",spt", ",spt", RegexOptions.IgnoreCase);

                Zdy_title = lv_title + "_" + fgf[1];
                jpglist[i] = fgf[0];
                if (jpglist[i] != "")
                {
                    // jpgtofilename can return several lines or an empty string; a newline is
                    // added so the Substring that follows always finds one and keeps only the
                    // first name.
                    filekz = jpgtofilename(jpglist[i]) + Environment.NewLine;
                    filekz = filekz.Substring(0, filekz.IndexOf(Environment.NewLine));
                    if (filekz.IndexOf(".") >= 0)
                    {
                        // Removes up to three dot-separated leading pieces to reach the extension:
                        // a.b.c.jpg gives b.c.jpg, then c.jpg, then jpg. A name with no dot is
                        // kept whole as the "extension".
                        filekz = filekz.Substring(filekz.IndexOf(".") + 1, filekz.Length - filekz.IndexOf(".") - 1);
                        if (filekz.IndexOf(".") >= 0) { filekz = filekz.Substring(filekz.IndexOf(".") + 1, filekz.Length - filekz.IndexOf(".") - 1); }
                        if (filekz.IndexOf(".") >= 0) { filekz = filekz.Substring(filekz.IndexOf(".") + 1, filekz.Length - filekz.IndexOf(".") - 1); }
                    }

                    // For example, the label A产品 with the suffix 01_red and the second URL gives
                    // A产品_01_red0002.jpg.
                    names = Zdy_title + jishu.ToString().Substring(1, jishu.ToString().Length - 1) + "." + filekz;

                    if (writename == "")
                    {
                        writename = names + Environment.NewLine;
                    }
                    else
                    {
                        writename = writename + names + Environment.NewLine;
                    }



                    jishu = jishu + 1;
                }

            }
            // Collapses blank lines, then removes up to two trailing and two leading newlines,
            // using the {end} and {str} markers to anchor the replacements at the ends of the
            // text.
            writename = writename.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
            writename = writename.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
            writename = (writename + "{end}").Replace(Environment.NewLine + "{end}", "{end}");
            writename = (writename + "{end}").Replace(Environment.NewLine + "{end}", "{end}");
            writename = (writename + "{end}").Replace("{end}", "");
            writename = ("{str}" + writename).Replace("{str}" + Environment.NewLine, "{str}");
            writename = ("{str}" + writename).Replace("{str}" + Environment.NewLine, "{str}");
            writename = writename.Replace("{str}", "");
            return writename;
        }



        /// <summary>
        /// Cuts a span out of shtml. bfji holds start markers and btji holds end markers, each
        /// separated by {tld}. For example, with the text &lt;p&gt;&lt;title&gt;Shoe&lt;/title&gt;
        /// and the start marker "&lt;title&gt;{tld}", the text is cut after &lt;title&gt;; the end
        /// marker &lt;/title&gt; is then found at index 4, which leaves Shoe.
        /// </summary>
        public string tiqu(string shtml, string bfji, string btji)
        {
            string[] bfqx = Regex.Split(bfji, "{tld}", RegexOptions.IgnoreCase);

            int i, bflen, bfcds, jcds;
            for (i = 0; i < bfqx.Length; i++)
            {
                if (bfqx[i] != "")
                {
                    bflen = bfqx[i].Length;
                    // Start markers are searched one after another in the text left by the
                    // previous cut. A marker that is missing causes no cut, so absent markers are
                    // skipped instead of emptying the result.
                    bfcds = shtml.IndexOf(bfqx[i]);
                    if (bfcds < 0)
                    {
                        bfcds = 0;
                    }
                    else
                    {
                        bfcds = bfcds + bflen;
                    }
                    jcds = shtml.Length;
                    // When a marker ends exactly at the end of the text, the remainder would be
                    // empty, so the text is left as it was.
                    if (jcds - bfcds > 0)
                    {
                        shtml = shtml.Substring(bfcds, jcds - bfcds);
                    }
                }
            }
            string[] btqx = Regex.Split(btji, "{tld}", RegexOptions.IgnoreCase);

            for (i = 0; i < btqx.Length; i++)
            {
                if (btqx[i] != "")
                {
                    int btlen = 0;
                    int btcds = shtml.IndexOf(btqx[i]);
                    // Each end marker cuts the text before its first occurrence, but only when
                    // that occurrence is past index 0. After one cut, a later marker can only
                    // match earlier text, so the result ends at the earliest marker found.
                    if (btcds - btlen > 0)
                    {
                        shtml = shtml.Substring(0, btcds - btlen);
                    }
                }
            }
            return shtml;
        }


        /// <summary>
        /// Writes the HTML as UTF-8 to a .htm file named after name inside a fixed folder and opens
        /// it through Process.Start. WriteAllText throws if the folder does not exist.
        /// </summary>
        public void swte(string shtml, string name)
        {
            File.WriteAllText("d:\\123\\" + name + ".htm", shtml, Encoding.GetEncoding("utf-8"));
            System.Diagnostics.Process.Start("d:\\123\\" + name + ".htm");
        }


        /// <summary>
        /// Splits ysz and dyx on the regex fgf and returns the dyx entry at the first position
        /// where a ysz entry equals ppz, or null when none matches. dyx needs at least as many
        /// entries as that position.
        /// </summary>
        public string pipeiwz(string ysz, string dyx, string ppz, string fgf)
        {
            string[] yszss = Regex.Split(ysz, fgf, RegexOptions.IgnoreCase);
            string[] dyxss = Regex.Split(dyx, fgf, RegexOptions.IgnoreCase);
            string dyxzz = null;

            for (int i = 0; i < yszss.Length; i++)
            {
                if (yszss[i] == ppz)
                {
                    dyxzz = dyxss[i];
                    break;
                }
            }
            return dyxzz;
        }




        /// <summary>
        /// Builds three parallel comma lists from the colour selector of a product page: variant
        /// ids, variant titles and the detail-link part before the id. It returns them as a
        /// three-element array in that order, or null for empty HTML.
        /// </summary>
        public string[] itemhj(string shtml, string indexSkuId)
        {
            string[] newarr = null;
            string sku_xhtml = null;
            string shangw_skuids = "";
            string shangw_skus = "";
            string shangw_skude = "";

            A0daohang qutouwei = new A0daohang();




            if (shtml.Length > 0)
            {
                sku_xhtml = shtml;

            }
            else { return newarr; }



            // Narrows the page to the colour list, from the color-name area up to the size-table
            // markers, and then treats each </li> as the end of one variant.
            sku_xhtml = tiqu(shtml, "i-color clearfix{tld}color-name", "J-check-sizetable{tld}J-sizeArea-wrap{tld}</ul>");

            string[] skuHTML = Regex.Split(sku_xhtml, "</li>", RegexOptions.IgnoreCase);
            for (int i = 0; i < skuHTML.Length; i++)
            {
                string sku_weba = "";
                string sku_xsku = "";
                string skue_weba = "";

                // The variant title is the title attribute value inside a color-list-item entry.
                sku_weba = tiqu(skuHTML[i], "color-list-item{tld}title=\"", "data-original{tld}\"");

                // The variant id comes from the href="/detail-..." link, narrowed again to end
                // before .html. sku_xsku takes the same link up to "-id.html", so each link reads
                // detail-{sku_xsku}-{id}.html.
                skue_weba = tiqu(skuHTML[i], "color-list-item{tld}<li {tld}href=\"/detail-", "data-original{tld}title");
                skue_weba = tiqu(skue_weba, "-{tld} ", ".html");

                sku_xsku = tiqu(skuHTML[i], "color-list-item{tld}<li {tld}href=\"/detail-", "data-original{tld}title{tld}-" + skue_weba + ".html");




                if (sku_weba == "" || sku_weba == null)
                {
                    sku_weba = skue_weba;

                }

                // tiqu returns the remaining text unchanged when its markers are missing, so an
                // overlong title is treated as no title.
                if (sku_weba.Length > 10000) { sku_weba = ""; }

                // The five leading commas push any real match to index 5 or later, so a result
                // below 3 means either a miss (-1) or an empty id (found at 0). Each id is
                // therefore added once; for example, 12 already in the list ,,,,,12,,, is found at
                // 5 and skipped.
                if (skue_weba != null && ((",,,,," + shangw_skus + ",,").IndexOf(skue_weba + ",") < 3))
                {

                    // All three lists get the same prepend or append, so entry i in each one
                    // refers to the same variant, and the variant asked for by indexSkuId comes
                    // first.
                    if (indexSkuId == skue_weba)
                    {   //在顶端插入商品ID
                        shangw_skuids = qutouwei.qutouwei(sku_weba + "," + shangw_skuids, ",", ",");
                        shangw_skus = qutouwei.qutouwei(skue_weba + "," + shangw_skus, ",", ",");
                        shangw_skude = qutouwei.qutouwei(sku_xsku + "," + shangw_skude, ",", ",");
                    }
                    else
                    {//在底部补充商品ID
                        shangw_skuids = qutouwei.qutouwei(shangw_skuids + "," + sku_weba, ",", ",");
                        shangw_skus = qutouwei.qutouwei(shangw_skus + "," + skue_weba, ",", ",");
                        shangw_skude = qutouwei.qutouwei(shangw_skude + "," + sku_xsku, ",", ",");
                    }

                }

            }
            shangw_skus = qutouwei.qutouwei(shangw_skus, " ", " ");
            shangw_skuids = qutouwei.qutouwei(shangw_skuids, " ", " ");
            shangw_skus = qutouwei.qutouwei(shangw_skus, Environment.NewLine, Environment.NewLine);
            shangw_skuids = qutouwei.qutouwei(shangw_skuids, Environment.NewLine, Environment.NewLine);
            shangw_skus = qutouwei.qutouwei(shangw_skus, ",", ",");
            shangw_skuids = qutouwei.qutouwei(shangw_skuids, ",", ",");

            // When no variant is found, the requested id stands for all three lists, so nr still
            // handles the page as a single item.
            if (shangw_skus == "" || shangw_skus == null)
            {
                shangw_skus = indexSkuId;
                shangw_skuids = indexSkuId;
                shangw_skude = indexSkuId;

            }


            // The lists are joined with {p} and split again, which gives ids, titles and link
            // prefixes as elements 0, 1 and 2.
            return Regex.Split(shangw_skus + "{p}" + shangw_skuids + "{p}" + shangw_skude, "{p}", RegexOptions.IgnoreCase);

        }

        /// <summary>
        /// Runs the whole scrape for one page and stores parallel URL and file-name arrays in
        /// pub.fie_ddr and pub.fie_name. It returns false when no variant list could be built.
        /// </summary>
        public bool nr(string shtml, string url)
        {

            bool gets = true;
            // Clears the previous results first, so a failed call leaves nulls rather than data
            // from an earlier page.
            pub.fie_ddr = null;
            pub.fie_name = null;




            string[] myarr = null;
            A0daohang qutou = new A0daohang();


            if (shtml.IndexOf("http://m.vip.com/beauty-detail-0-") > 0)
            {

                // Beauty pages are handled as one item: appending ",," makes the split yield at
                // least three entries (id, empty, empty), so myarr[1] and myarr[2] exist.
                myarr = Regex.Split(get_itemid(url) + ",,", ",", RegexOptions.IgnoreCase);
            }
            else
            {
                myarr = itemhj(shtml, get_itemid(url));
            }
            if (myarr == null)
            {
                return false;
            }






            string[] item_weba = Regex.Split(myarr[0], ",", RegexOptions.IgnoreCase);
            // With a single variant no title is used, so its files carry no colour name.
            if (item_weba.Length == 1)
            {
                myarr[1] = "";
            }
            string[] item_name = Regex.Split(myarr[1], ",", RegexOptions.IgnoreCase);
            string[] item_xsku = Regex.Split(myarr[2], ",", RegexOptions.IgnoreCase);
            string sAllimg = null;
            string sAllsh = null;
            string sAllms = null;

            for (int i = 0; i < item_weba.Length; i++)
            {

                string sku_cc = i.ToString();
                string html_neirong = null;


                {
                    // sku_cc is the two-digit variant index (00, 01, ...) used in the file-name
                    // suffix; it stays empty when there is only one variant.
                    if (sku_cc.Length == 1) { sku_cc = "0" + sku_cc; }
                    if (item_weba.Length == 1) { sku_cc = ""; }
                }

                if (shtml.IndexOf("http://m.vip.com/beauty-detail-0-") > 0)
                {
                    html_neirong = shtml;
                    sku_cc = "";
                    item_name[i] = "";
                }
                else
                {
                    // Non-beauty variants are fetched separately, using the
                    // detail-{prefix}-{id}.html form that itemhj split apart.
                    html_neirong = qutou.GetHttp("http://www.vip.com/detail-" + item_xsku[i] + "-" + item_weba[i] + ".html");
                }






                // skuys is the variant's title cleaned for use in file names; a title longer than
                // 200 characters falls back to the id.
                string skuys = yschoose(item_weba, item_name, item_weba[i]);
                if (skuys.Length > 200)
                {
                    skuys = item_weba[i];
                }


                string A_zhutu_html = A_zhutu(html_neirong, item_weba[i]);
                // The suffix sku_cc_skuys is attached to every URL line here; Save_filename later
                // reads it to name the files.
                string A_zhutu_stext = jpg_to_url(A_zhutu_html, "", sku_cc + "_" + skuys);



                if (A_zhutu_stext != "" && A_zhutu_stext != null)
                {
                    if (sAllimg == null)
                    {
                        sAllimg = A_zhutu_stext;
                    }
                    else
                    {
                        sAllimg = sAllimg + Environment.NewLine + A_zhutu_stext;
                    }
                }



                string B_zhanshi_html = "";
                string B_zhanshi_stext = "";

                // Display images are collected only for pages that are not beauty pages.
                if (shtml.IndexOf("http://m.vip.com/beauty-detail-0-") <= 0)
                { B_zhanshi_html = B_zhanshi(html_neirong, "http://www.vip.com/detail-" + item_xsku[i] + "-" + item_weba[i] + ".html"); B_zhanshi_stext = jpg_to_url(B_zhanshi_html, "", sku_cc + "_" + skuys); }

                if (B_zhanshi_stext != "" && B_zhanshi_stext != null)
                {
                    if (sAllsh == null)
                    {
                        sAllsh = B_zhanshi_stext;
                    }
                    else
                    {
                        sAllsh = sAllsh + Environment.NewLine + B_zhanshi_stext;
                    }
                }

                //0参数,1详情,2口碑,3品牌 

                string s_miaoshu1 = "";
                string s_miaoshu2 = "";

                // On beauty pages, each description tab present on the page gives its own image
                // list, labelled with the tab's number and a label, appended in tab order.
                if (shtml.IndexOf("http://m.vip.com/beauty-detail-0-") > 0)
                {
                    html_neirong = shtml;

                    if (shtml.IndexOf("bt_con_tab_0") > 0)
                    {
                        skuys = "_0参数";
                        s_miaoshu1 = tiqu(html_neirong, "bt_con_tab_0{tld}", "bt_con_tab_2{tld}bt_con_tab_1");
                        s_miaoshu2 = s_miaoshu2 + Environment.NewLine + jpg_to_url(s_miaoshu1, "", sku_cc + "_" + skuys);
                    }


                    if (shtml.IndexOf("bt_con_tab_1") > 0)
                    {
                        skuys = "_1详情";
                        s_miaoshu1 = tiqu(html_neirong, "bt_con_tab_1{tld}", "bt_con_tab_3{tld}bt_con_tab_2");
                        s_miaoshu2 = s_miaoshu2 + Environment.NewLine + jpg_to_url(s_miaoshu1, "", sku_cc + "_" + skuys);
                    }


                    if (shtml.IndexOf("bt_con_tab_2") > 0)
                    {
                        skuys = "_2口碑";
                        s_miaoshu1 = tiqu(html_neirong, "bt_con_tab_2{tld}", "bt_con_title4{tld}<h2");
                        s_miaoshu2 = s_miaoshu2 + Environment.NewLine + jpg_to_url(s_miaoshu1, "", sku_cc + "_" + skuys);
                    }

                    if (shtml.IndexOf("bt_con_tab_3") > 0)
                    {
                        skuys = "_3品牌";
                        s_miaoshu1 = tiqu(html_neirong, "bt_con_tab_3{tld}", "bt_con_title4{tld}");
                        s_miaoshu2 = s_miaoshu2 + Environment.NewLine + jpg_to_url(s_miaoshu1, "", sku_cc + "_" + skuys);

                    }


                } 




                if (s_miaoshu2 != "" && s_miaoshu2 != null)
                {
                    if (sAllms == null)
                    {
                        sAllms = s_miaoshu2;
                    }
                    else
                    {
                        sAllms = sAllms + Environment.NewLine + s_miaoshu2;
                    }
                }

            }

            // The order matters: duplicates are removed first, Save_filename needs the ",spt"
            // suffixes to build names, and quweiba then removes those suffixes to leave bare URLs.
            sAllimg = quchongfu(sAllimg);
            sAllsh = quchongfu(sAllsh);

            sAllms = quchongfu(sAllms);

            string sAllwi_imag = Save_filename(sAllimg, "A产品");
            string sAllwi_lunb = Save_filename(sAllsh, "B展示");
            string sAllwi_desc = Save_filename(sAllms, "C描述");

            sAllimg = quweiba(sAllimg);
            sAllsh = quweiba(sAllsh);
            sAllms = quweiba(sAllms);

            // The URLs and names are joined in the same group order (A, B, C) from the same
            // deduplicated lines, so entry k of one array lines up with entry k of the other.
            string sAllurl = sAllimg + Environment.NewLine + sAllsh + Environment.NewLine + sAllms;
            string sAllim_wei = sAllwi_imag + Environment.NewLine + sAllwi_lunb + Environment.NewLine + sAllwi_desc;

            sAllurl = sAllurl.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
            sAllim_wei = sAllim_wei.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
            sAllurl = sAllurl.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
            sAllurl = (sAllurl + "{end}").Replace(Environment.NewLine + "{end}", "{end}");
            sAllurl = (sAllurl + "{end}").Replace(Environment.NewLine + "{end}", "{end}");
            sAllurl = (sAllurl + "{end}").Replace("{end}", "");
            sAllim_wei = sAllim_wei.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
            sAllim_wei = (sAllim_wei + "{end}").Replace(Environment.NewLine + "{end}", "{end}");
            sAllim_wei = (sAllim_wei + "{end}").Replace(Environment.NewLine + "{end}", "{end}");
            sAllim_wei = (sAllim_wei + "{end}").Replace("{end}", "");
            try
            {
                // The blank lines between empty groups have been collapsed and trailing newlines
                // removed before the split into the shared arrays.
                pub.fie_ddr = Regex.Split(sAllurl, Environment.NewLine, RegexOptions.IgnoreCase);
                pub.fie_name = Regex.Split(sAllim_wei, Environment.NewLine, RegexOptions.IgnoreCase);

                if (pub.fie_ddr.Length < 1) { gets = false; } else { gets = true; }

            }
            catch { gets = false; }

            return gets;

        }




        /// <summary>
        /// Removes repeated image lines and keeps the first occurrence along with its suffix. It
        /// returns null for empty input.
        /// </summary>
        public string quchongfu(string newtext)
        {



            if (newtext == "" || newtext == null)
            {
                return null;
            }
            string[] chufeng = Regex.Split(newtext, Environment.NewLine, RegexOptions.IgnoreCase);
            string suth = null;

            for (int i = 0; i < chufeng.Length; i++)
            {
                if ((chufeng[i] ?? "") != "")
                {
                    string[] xiaob = Regex.Split(chufeng[i] + ",spt", ",spt", RegexOptions.IgnoreCase);
                    string pipstr = xiaob[0];
                    string pipc = xiaob[0];
                    // Only the URL from character 14 onward is compared, so two URLs that differ
                    // only in their first 14 characters count as the same image.
                    if (pipstr.Length > 13)
                    {
                        pipc = pipstr.Substring(14, pipstr.Length - 14);
                    }
                    if (pipstr != "")
                    {
                        if (suth == null)
                        {
                            suth = chufeng[i];
                        }
                        else if (("1" + suth).IndexOf(pipc) < 0)
                        {
                            suth = suth + Environment.NewLine + chufeng[i];
                        }
                    }


                }

            }
            return suth;
        }




        /// <summary>
        /// Removes the ",spt..." suffix from each line and drops empty lines. It returns "" for
        /// empty input, but null when no line has a URL.
        /// </summary>
        public string quweiba(string newtext)
        {
            if (newtext == null || newtext == "")
            {
                return "";
            }
            string[] jpglist = Regex.Split(newtext, Environment.NewLine, RegexOptions.IgnoreCase);
            string suth = null;

            for (int i = 0; i < jpglist.Length; i++)
            {

                string[] fgf = Regex.Split(jpglist[i] + ",spt", ",spt", RegexOptions.IgnoreCase);
                string mstt = fgf[0];
                if (mstt != "")
                {
                    if (suth == null)
                    {
                        suth = mstt;
                    }
                    else
                    {
                        suth = suth + Environment.NewLine + mstt;
                    }

                }
            }
            return suth;
        }


        /// <summary>
        /// Collects &lt;ul&gt; blocks that mention the item id of url, the c.aliimg.com host and
        /// "jpg". It returns an empty string unless the page contains one of the two image hosts
        /// past index 0.
        /// </summary>
        public string beiyong(string ailibaba_html, string url)

        {

            string pipei = "";
            string dai_cs = "";
            if (ailibaba_html.IndexOf("jpg") < 0 && ailibaba_html.IndexOf("cdn.com/imgextra") < 0)
            {
                pipei = "";
                dai_cs = "";
            }

            if (ailibaba_html.IndexOf("cdn.com/imgextra") > 0 || ailibaba_html.IndexOf("c.aliimg.com") > 0)
            {
                // The lazy pattern runs from <ul to the first </ul>, so a nested list ends the
                // block at its inner closing tag.
                string patt1 = "<ul(.|\\n)*?(</ul>)+?";
                MatchCollection mt1 = Regex.Matches(ailibaba_html, patt1, RegexOptions.IgnoreCase);
                if (mt1.Count > 0)
                {
                    for (int i = 0; i < mt1.Count; i++)
                    {
                        if (((mt1[i].Value.IndexOf(get_itemid(url)) > 0) && (mt1[i].Value.IndexOf("c.aliimg.com") > 0) && (mt1[i].Value.IndexOf("jpg") > 0)))
                        { dai_cs = dai_cs + mt1[i]; }
                    }
                }

                pipei = dai_cs + pipei;
            }
            return pipei;
        }




        /// <summary>
        /// Cuts out the image slider block that runs up to the product-info comment or
        /// pic-slider-down. Pages without ".vip.com" past index 0 give an empty string.
        /// </summary>
        public string B_zhanshi(string shtml, string  url)
        { string pipei = "";
            string dai_cs = shtml;
            if (shtml.IndexOf(".vip.com") > 0)
            {
                if (shtml.IndexOf("http://m.vip.com/beauty-detail-0-") > 0)
                {
                    pipei = tiqu(dai_cs, "bt_con_tab_0{tld}btn-waitlist{tld}J-sImgSlide-wrap", "<!-- 产品信息模块 -->{tld}pic-slider-down");
                }
                else
                {
                    pipei = tiqu(dai_cs, "J-mer-ImgReview{tld}btn-waitlist{tld}J-sImgSlide-wrap", "<!-- 产品信息模块 -->{tld}pic-slider-down");
                }
            }

            return pipei;
        }



        /// <summary>
        /// Returns the HTML of the main image for variant kuid: the info box on beauty pages, or
        /// otherwise the colour-list link that follows kuid.html up to its &lt;/a&gt;.
        /// </summary>
        public string A_zhutu(string shtml, string kuid)
        {
            string pipei = "";
            string dai_cs = shtml;

            if (shtml.IndexOf("http://m.vip.com/beauty-detail-0-") > 0)
            {
                pipei = tiqu(shtml, "bt_infos_box clearfix{tld}bt_infos_l", "bt_infos_r fr{tld}");
            }
            else

            {


                dai_cs = tiqu(shtml, "i-color clearfix{tld}color-name", "J-check-sizetable{tld}J-sizeArea-wrap{tld}</ul>");

                pipei = tiqu(dai_cs, kuid + ".html{tld}", "</a>{tld}");
                // Drops the loading placeholder src and turns data-original into src so the real
                // image URL sits in a quoted attribute; the -1_2.jpg to -1.jpg replacement swaps
                // the file name for another size.
                pipei = pipei.Replace(" src=\"//s2.vipstatic.com/img/te/loading_b.gif\"", "");
                pipei = pipei.Replace("data-original=\"", "src=\"");
                pipei = pipei.Replace("-1_2.jpg", "-1.jpg");

                // More than 2000 characters means the kuid marker was not found and tiqu returned
                // the whole colour list, so nothing is used.
                if (pipei.Length > 2000) { pipei = ""; }
            }



            return pipei;
        }





        /// <summary>
        /// Returns the beauty description area from J_beauty_content_wrap up to bt_con_title4.
        /// </summary>
        public string C_miaoshu(string shtml, string url)
        {
            string pipei = shtml;
            pipei = tiqu(shtml, "J_beauty_content_wrap{tld}", "bt_con_title4{tld}");

            return pipei;
        }




        public string zhuanma(string newtext)
        {
            newtext = newtext.Replace("\\u003e", ">");
            newtext = newtext.Replace("\\u003c", "<");
            newtext = newtext.Replace("\\u003d", "=");

            return newtext;
        }


        /// <summary>
        /// Normalises page text and removes product links that point to a different item.
        /// Backslashes are dropped, line breaks and NUL characters become spaces, and lazy-load
        /// attributes become src.
        /// </summary>
        public string cheackneirong(string newtext, string url)
        {
            newtext = newtext.Replace("src2=", "src=");

            string pattern = "<a\\s*[^>]*>([\\s\\S]+?)</a>";
            string pipeih = get_itemid(url);
            newtext = newtext.Replace("\0", "  ");
            newtext = newtext.Replace("\r", "  ");
            newtext = newtext.Replace("\n", "  ");
            newtext = newtext.Replace("\\", "");

            if (newtext.IndexOf("howdesc") > 0)
            {
                newtext = newtext.Replace("data-lazyload=", "src=");
            }
            MatchCollection mc = Regex.Matches(newtext, pattern, RegexOptions.IgnoreCase);
            for (int ii = 0; ii < mc.Count; ii++)
            {
                // Only anchors of at least 24 characters are checked, and only when an item id of
                // under 80 characters was found.
                if (pipeih != "" && mc[ii].Value.Length - 3 > 20 && pipeih.Length < 80)
                {
                    pattern = mc[ii].Value;
                    // Links to a product page with an absolute href are kept only when they carry
                    // this item's id as id= or id.html, or are in-page # links. Any other such
                    // link is replaced with nothing wherever it appears.
                    bool chxcc = (pattern.IndexOf("product.suning.com") > 0 || pattern.IndexOf("product") > 0) && pattern.IndexOf("href=\"http") > 0;
                    if (chxcc)
                    {
                        chxcc = (pattern.IndexOf("&id=" + pipeih) > 0) || pattern.IndexOf("?id=" + pipeih) > 0 || pattern.IndexOf("href=\"#") > 0 || (pattern.IndexOf(pipeih + ".html") > 0);
                        if (!chxcc)
                        {
                            newtext = newtext.Replace(mc[ii].Value, "");
                        }
                    }

                }
            }
            return newtext;
        }




        public bool Validatedata(string input)
        {
            return Regex.IsMatch(input, @"http(s)?://([\w+\.])+[\w-]+(//[\w\-.//?%&=]*)?");
        }





        /// <summary>
        /// Finds the item id in a URL. For example, ...detail-123-456.html is first rewritten to
        /// ...detail?id=456&amp; and then read as 456, and ...item?id=789&amp;from=a gives 789.
        /// When no id is found the result is null.
        /// </summary>
        public string get_itemid(string url) //获取宝贝ID
        {
            String itemid = null;
            string jishuikq = null;

            if (url.IndexOf(".vip.com/detail") > 0)
            {
                // The empty start marker makes no cut; the end markers drop any query string at ?
                // or &.
                url = tiqu(url, "", "?{tld}&");
                string[] mgjwz = Regex.Split(url, "-", RegexOptions.IgnoreCase);
                for (int uxas = 0; uxas < mgjwz.Length; uxas++)
                {
                    // The first dash-separated piece that contains .html is taken as the id piece;
                    // jishuikq records whether it came right after the first dash.
                    if (mgjwz[uxas].IndexOf(".html") > 0)
                    {
                        if (uxas == 1) { jishuikq = "ok"; }
                        url = "http://www.vip.com/detail?id=" + mgjwz[uxas];
                        break;
                    }
                }

                // Replacing .html with & turns the id piece into an id=... value that the & search
                // below can end.
                if (jishuikq != "ok")
                {
                    url = url.Replace(".html", "&");
                }


                url = url + "&";

            }
            int pipeiz = 0;
            // A ?id= hit at index 0 counts as no hit, and the search then tries &id=.
            pipeiz = url.IndexOf("?id=");
            if (pipeiz <= 0)
            {
                pipeiz = url.IndexOf("&id=");

            }


            if (pipeiz > 0)
            {
                itemid = url.Substring((pipeiz + 4), (url.Length - pipeiz - 4));
            }
            // With no id found, itemid is null and becomes "&". Neither cut applies, the & is
            // removed, and the empty string turns into null.
            itemid = itemid + "&";
            int n1n = itemid.IndexOf("&");
            if (n1n > 1)
            {
                itemid = itemid.Substring(0, n1n);
            }

            n1n = itemid.IndexOf("&");
            if (n1n > 0)
            {
                itemid = itemid.Substring(0, n1n - 1);
            }
            itemid = itemid.Replace("&", "");
            itemid = itemid.Replace("#", "");
            if (itemid == "")
            {
                itemid = null;
            }

            return itemid;
        }


        /// <summary>
        /// Builds the download folder path as path_df\{site label}_{item id}\ and tries to create
        /// it. Creation errors are ignored and the path is returned either way.
        /// </summary>
        public string base_mulu(string path_df, string url)
        {
            string storn_cp = null;
            string pipeihm = get_itemid(url);
            string dwnlpath = null;
            storn_cp = get_baselink(url);
            dwnlpath = path_df + @"\" + storn_cp + "_" + pipeihm + @"\";
            // Each pass halves runs of backslashes, so "out\" joined with "\Yip_456\" becomes
            // out\Yip_456\.
            dwnlpath = dwnlpath.Replace(@"\\", @"\");
            dwnlpath = dwnlpath.Replace(@"\\", @"\");
            try { loadfile.creat_path(dwnlpath); }
            catch { }
            return dwnlpath;

        }


        /// <summary>
        /// A URL containing .vip.com gets the label Yip, and any other URL gets the fallback label.
        /// </summary>
        public string get_baselink(string url)
        {
            string storn_cp = null;
            if (url.IndexOf(".vip.com") >= 0)
            {
                storn_cp = "Yip";
            }

            else
            {
                storn_cp = "未知";
            }
            return storn_cp;
        }



        //提取文件名
        public string jpgtofilename(string newtext)
        {
            // Reduces each URL line to a bare file name and returns the names one per line, each
            // followed by a newline. Input under 20 characters gives "".
            if (newtext.Length < 20)
            {
                return "";
            }

            string newtexta = "";
            string newtextb = "";
            string[] jpglist = Regex.Split(newtext, Environment.NewLine, RegexOptions.IgnoreCase);
            foreach (string keyss in jpglist)
            {
                newtexta = keyss;
                if (newtexta != "")
                {
                    // Takes the first path segment with a ? past its first character, or else the
                    // last segment. For example, .../b/pic_123.jpg?x=1 gives pic_123.jpg after the
                    // cut at ?.
                    string[] jpght2 = Regex.Split(newtexta, "/", RegexOptions.IgnoreCase);
                    for (int i = 0; i < jpght2.Length; i++)
                    {
                        if (jpght2[i].IndexOf("?") > 0 || jpght2[i].IndexOf("?") > 0 || (i == jpght2.Length - 1))
                        {
                            newtexta = jpght2[i];
                            break;
                        }
                    }
                    // Brackets are turned into ? so the cut below also removes a bracketed part; a
                    // segment that is exactly "?" becomes _.jpg.
                    newtexta = newtexta.Replace("/", "?");
                    newtexta = newtexta.Replace("(", "?");
                    newtexta = newtexta.Replace(")", "?");
                    if (newtexta == "?")
                    {
                        newtexta = "_.jpg";
                    }
                    if (newtexta.IndexOf("?") > 0)
                    {
                        newtexta = newtexta.Substring(0, newtexta.IndexOf("?"));
                    }
                }


                if (newtexta != "")
                {
                    newtextb = newtextb + newtexta + Environment.NewLine;
                }
            }

            return newtextb;
        }

        //提取图片URL网址
        public string jpg_to_url(string newtext, string baohan, string weiba)
        {
            // Pulls image URLs out of HTML and returns them one per line, each tagged with ",spt"
            // + weiba. It returns null when nothing containing a / is left.
            string atext = "";
            newtext = newtext.Replace("\r", "");
            newtext = newtext.Replace("\n", "");
            A0daohang qutouwei = new A0daohang();
            if (newtext.IndexOf("http") > 0)
            {
                // Each match runs from http up to the first quote, caret or whitespace and
                // includes that end character, which the Substring below removes.
                string pattern = "http(.*?)['\"^\\s]";
                MatchCollection mt = Regex.Matches(newtext, pattern, RegexOptions.IgnoreCase);
                for (int i = 0; i < mt.Count; i++)
                {
                    string sk = mt[i].Value.ToLower();
                    if (sk.IndexOf(".jpg") > 0 || sk.IndexOf(".gif") > 0 || sk.IndexOf(".tif") > 0 || sk.IndexOf(".png") > 0 || sk.IndexOf(".bmp") > 0 || sk.IndexOf(".jpeg") > 0)
                    {

                        int jspnums = mt[i].Value.Length;
                        jspnums--;
                        string skuval = mt[i].Value.Substring(0, jspnums);
                        if (jspnums > 5)
                        {
                            // When the file name has a dot-bounded middle part of 4 to 15 word
                            // characters (such as .400x400.), the _1 and _2 size markers are
                            // removed from the URL.
                            string jpgfilename = "[.]{1}[a-zA-Z0-9_]{4,15}[.]{1}";
                            MatchCollection mt_jpgfilename = Regex.Matches(jpgtofilename(skuval), jpgfilename, RegexOptions.IgnoreCase);
                            if (mt_jpgfilename.Count > 0)
                            {
                                jpgfilename = mt_jpgfilename[0].Value + "jjjjjjj";
                                if (jpgfilename.IndexOf("Q90") >= 0 || jpgfilename.IndexOf("x") >= 0 || (jpgfilename.IndexOf("jpg") >= 0))
                                {
                                    skuval = skuval.Replace("_1.jpg", ".jpg");
                                    skuval = skuval.Replace("_2.jpg", ".jpg");
                                }
                            }

                            int wlng = jpgtofilename(skuval).Length;
                            // A URL is added only when its file name is longer than 20 characters
                            // and that name is not already in the collected text, which removes
                            // repeats within one block.
                            if (wlng > 20 && atext.IndexOf(jpgtofilename(skuval)) < 1)
                            {
                                atext = qutouwei.qutouwei(atext + Environment.NewLine + skuval, Environment.NewLine, Environment.NewLine);

                            }
                        }
                    }
                }
            }
            // Size tags in thumbnail names are removed to point at the full image. Tags without a
            // trailing dot leave a double dot that the next lines collapse: a_120x120.jpg becomes
            // a..jpg and then a.jpg.
            atext = atext.Replace("_1.jpg", ".jpg");
            atext = atext.Replace("_2.jpg", ".jpg");
            atext = atext.Replace("_58*82.", ".");
            atext = atext.Replace("__50x50.", ".");
            atext = atext.Replace("__60x60.", ".");
            atext = atext.Replace("__70x70.", ".");
            atext = atext.Replace("__80x80.", ".");
            atext = atext.Replace("_115x115.", ".");
            atext = atext.Replace("_60x60.", ".");
            atext = atext.Replace("_60x60.", ".");
            atext = atext.Replace("_400x400.", ".");
            atext = atext.Replace("_40x40.", ".");
            atext = atext.Replace("_800x800.", ".");
            atext = atext.Replace("_100x100.", ".");
            atext = atext.Replace("_120x120", ".");
            atext = atext.Replace("_332*464", ".");
            atext = atext.Replace("_600x600", ".");
            atext = atext.Replace("..", ".");
            atext = atext.Replace("..", ".");

            if (atext != null)
            {
                // Collapses blank lines and trims leading and trailing newlines with the {end} and
                // {str} anchors, so the list has no empty entries.
                atext = atext.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
                atext = atext.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
                atext = atext.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
                atext = atext.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
                if (atext != null)
                {
                    atext = atext.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
                    atext = atext.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
                    atext = (atext + "{end}").Replace(Environment.NewLine + "{end}", "{end}");
                    atext = (atext + "{end}").Replace(Environment.NewLine + "{end}", "{end}");
                    atext = (atext + "{end}").Replace("{end}", "");
                    atext = ("{str}" + atext).Replace("{str}" + Environment.NewLine, "{str}");
                    atext = ("{str}" + atext).Replace("{str}" + Environment.NewLine, "{str}");
                    atext = atext.Replace("{str}", "");
                }
            }



            // The suffix is added to the last line and to every line ending, and any doubled
            // suffix is then reduced. For example, u1 and u2 with 00_red give u1,spt00_red and
            // u2,spt00_red.
            if (weiba != "" && weiba != null)
            {
                weiba = weiba.Replace(Environment.NewLine, "");
                weiba = weiba.Replace("\n", "");
                weiba = weiba.Replace("\r", "");
                atext = atext + ",spt" + weiba;
                atext = atext.Replace(Environment.NewLine, ",spt" + weiba + Environment.NewLine);
                atext = atext.Replace(",spt" + weiba + ",spt" + weiba, ",spt" + weiba);
                atext = atext.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
                atext = atext.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
            }


            // A result with no / past its first character holds no URL, for example only
            // ",spt00_red", so it is reported as null.
            if (atext.IndexOf("/") < 1)
            {
                atext = null;
            }
            return atext;
        }



        /// <summary>
        /// Returns the spColorSize entry at the position of SkuId in spSkuId, or "" when the id is
        /// absent, with the characters that Windows forbids in file names removed because the value
        /// ends up in file names.
        /// </summary>
        public string yschoose(string[] spSkuId, string[] spColorSize, string SkuId)
        {
            string SkuStr = "";
            for (int i = 0; i < spSkuId.Length; i++)
            {
                if (SkuId == @spSkuId[i])
                {
                    SkuStr = @spColorSize[i];
                    break;
                }
            }

            SkuStr = SkuStr.Replace("?", "");
            SkuStr = SkuStr.Replace(":", "");
            SkuStr = SkuStr.Replace(">", "");
            SkuStr = SkuStr.Replace("|", "");
            SkuStr = SkuStr.Replace("<", "");
            SkuStr = SkuStr.Replace("\"", "");
            SkuStr = SkuStr.Replace("\\", "");
            SkuStr = SkuStr.Replace("/", "");
            SkuStr = SkuStr.Replace("*", "");
            SkuStr = SkuStr.Replace(":", "");

            return SkuStr;
        }





    }
}
