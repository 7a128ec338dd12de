/*
 * Scrapes one product page's HTML into three groups of images and records a download address and a
 * generated file name for each. nr drives the flow: it builds the item folder from the URL, cuts
 * each page region out with tiqu, and turns each region into one image address per line with
 * jpg_to_url_forzhutu or jpg_to_url. Save_filename then derives numbered names, and nr stores
 * addresses and names in the shared pub.fie_ddr and pub.fie_name arrays. Lines of group A carry an
 * option title between {ok123} markers until Save_filename and JPG_Save_filename split it off.
 * Several methods finish by collapsing blank lines and trimming leading and trailing line breaks
 * with sentinel strings.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;
using System.Windows.Forms;


namespace lansalor
{
    /// <summary>
    /// Has no fields: every method works only on its arguments, the shared pub members and the file
    /// system, so a new instance per call, as A0daohang creates, behaves the same as a reused one.
    /// </summary>
    class A0aliexpress
    {
        #region 公开方法

        /// <summary>
        /// Returns the text between the first &lt;title&gt; and the following &lt;/title&gt;; when
        /// a tag is missing tiqu leaves that side uncut, so the result can run to the start or end
        /// of the page.
        /// </summary>
        public string http_title(string chtext)
        {
            return tiqu(chtext, "<title>{fentarel}", "</title>{fentarel}");
        }

        /// <summary>
        /// Reads the lowPrice span first and falls back to the totalValue script field. tiqu
        /// returns its input when a marker is missing, so a result over 60 characters is treated as
        /// not found and becomes an empty string. Only a value from the first pattern gets the US$
        /// prefix; the fallback value is returned as written in the page.
        /// </summary>
        public string http_price(string chtext, string s_url)
        {

            string new_price = tiqu(chtext, "<span itemprop=\"lowPrice\">{fentarel}", "<{fentarel}");
            if (new_price.Length > 60)
            {
                new_price = "";
                new_price = tiqu(chtext, "totalValue: \"{fentarel}", "\"{fentarel}");
                if (new_price.Length > 60)
                {
                    new_price = "";
                }
            }
            else
            {
                new_price = "US$" + new_price;

            }


            return new_price;



        }

        /// <summary>
        /// Returns, one per line, the part before the first {ok123} of each line that has the
        /// marker after position 0, dropping all other lines. For the input line
        /// url{ok123}Red{ok123}{ok1234}.jpg the output line is url. nr uses this as the address
        /// list for group A, beside the names Save_filename builds from the same text.
        /// </summary>
        public string JPG_Save_filename(string ailibaba_html)
        {
            string f_neirong = "";
            string show_title = "";
            string[] text_bantch = Regex.Split(ailibaba_html, Environment.NewLine, RegexOptions.IgnoreCase);
            foreach (string eachLine in text_bantch)
            {


                show_title = eachLine;
                if (show_title.IndexOf("{ok123}") > 0)
                {
                    string[] chuli_filename = Regex.Split(show_title, "{ok123}", RegexOptions.IgnoreCase);
                    show_title = chuli_filename[0];
                    f_neirong = f_neirong + show_title + Environment.NewLine;
                }

            }

            // Each pass replaces pairs of line breaks with one, so two passes reduce a run of up
            // to four breaks to one. Then each append of {end} followed by the Replace removes one
            // break just before the sentinel, stripping up to two trailing breaks, and the last
            // Replace deletes the sentinels.
            f_neirong = f_neirong.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
            f_neirong = f_neirong.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
            f_neirong = f_neirong + "{end}";
            f_neirong = f_neirong.Replace(Environment.NewLine + "{end}", "{end}");
            f_neirong = f_neirong + "{end}";
            f_neirong = f_neirong.Replace(Environment.NewLine + "{end}", "{end}");
            f_neirong = f_neirong + "{end}";
            f_neirong = f_neirong.Replace("{end}", "");




            // Same sentinel step at the start: each {str} prefix and Replace removes one leading
            // line break, up to two, before the markers are deleted.
            f_neirong = "{str}" + f_neirong;
            f_neirong = f_neirong.Replace("{str}" + Environment.NewLine, "{str}");
            f_neirong = "{str}" + f_neirong;
            f_neirong = f_neirong.Replace("{str}" + Environment.NewLine, "{str}");
            f_neirong = f_neirong.Replace("{str}", "");


            return f_neirong;
        }
        public string Save_filename(string ailibaba_html, string Zdy_title)
        {

            int filename_no = 1001;
            string f_neirong = "";
            string show_title = "";

            string E_ddr = "jpg";

            string[] text_bantch = Regex.Split(ailibaba_html, Environment.NewLine, RegexOptions.IgnoreCase);
            for (int i = 0; i < text_bantch.Length; i++)
            {
                // Empty lines are skipped without using a number, so the names match the non-empty
                // address lines in order.
                if (text_bantch[i] != "")
                {
                    string eachLine = text_bantch[i];
                    string shuchu_moren = "";
                    // The text between the first and second {ok123} becomes the name suffix, and
                    // the line is cut back to the bare address before the extension is read from
                    // it.
                    if (eachLine.IndexOf("{ok123}") > 0)
                    {
                        string[] chuli_filename = Regex.Split(eachLine, "{ok123}", RegexOptions.IgnoreCase);
                        eachLine = chuli_filename[0];
                        text_bantch[i] = eachLine = chuli_filename[0];
                        shuchu_moren = chuli_filename[1];


                    }

                    // jpgtofilename ends each name with a line break; the extra break makes sure
                    // IndexOf finds one, so an empty result gives an empty extension instead of a
                    // Substring exception.
                    E_ddr = jpgtofilename(text_bantch[i]) + Environment.NewLine;
                    E_ddr = E_ddr.Substring(0, E_ddr.IndexOf(Environment.NewLine));

                    // Drops everything up to the first dot, up to three times: "p.jpg" gives
                    // "jpg", "a.b.c.png" gives "png", and "a.b.c.d.png" keeps "d.png". A name
                    // without a dot is used whole as the extension.
                    if (E_ddr.IndexOf(".") >= 0)
                    {
                        E_ddr = E_ddr.Substring(E_ddr.IndexOf(".") + 1, E_ddr.Length - (E_ddr.IndexOf(".") + 1));
                        if (E_ddr.IndexOf(".") >= 0)
                        {
                            E_ddr = E_ddr.Substring(E_ddr.IndexOf(".") + 1, E_ddr.Length - (E_ddr.IndexOf(".") + 1));
                        }

                        if (E_ddr.IndexOf(".") >= 0)
                        {
                            E_ddr = E_ddr.Substring(E_ddr.IndexOf(".") + 1, E_ddr.Length - (E_ddr.IndexOf(".") + 1));
                        }
                    }


                    show_title = Zdy_title + filename_no.ToString().Substring(1, filename_no.ToString().Length - 1) + shuchu_moren + "." + E_ddr;
                    if (f_neirong == "")
                    {
                        f_neirong = show_title + Environment.NewLine;
                    }
                    else
                    {
                        f_neirong = f_neirong + show_title + Environment.NewLine;
                    }




                    filename_no = filename_no + 1;
                }

            }

            // Same blank-line collapse and two-sided trimming as in JPG_Save_filename.
            f_neirong = f_neirong.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
            f_neirong = f_neirong.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
            f_neirong = f_neirong + "{end}";
            f_neirong = f_neirong.Replace(Environment.NewLine + "{end}", "{end}");
            f_neirong = f_neirong + "{end}";
            f_neirong = f_neirong.Replace(Environment.NewLine + "{end}", "{end}");
            f_neirong = f_neirong + "{end}";
            f_neirong = f_neirong.Replace("{end}", "");

            f_neirong = "{str}" + f_neirong;
            f_neirong = f_neirong.Replace("{str}" + Environment.NewLine, "{str}");
            f_neirong = "{str}" + f_neirong;
            f_neirong = f_neirong.Replace("{str}" + Environment.NewLine, "{str}");
            f_neirong = f_neirong.Replace("{str}", "");


            return f_neirong;
        }
        /// <summary>
        /// Writes the text as UTF-8 under a fixed folder on drive D and opens the file through the
        /// shell; File.WriteAllText throws if that folder does not exist.
        /// </summary>
        public void swte(string shtml, string name)
        {
            File.WriteAllText("d:\\123\\" + name + ".htm", shtml, Encoding.GetEncoding("utf-8"));
            System.Diagnostics.Process.Start("d:\\123\\" + name + ".htm");

        }

        /// <summary>
        /// Removes &lt; &gt; \ / * : ? and the double quote, plus spaces and CRLF pairs; null
        /// becomes an empty string. Example: "Red / Blue?" becomes "RedBlue".
        /// </summary>
        public string fileformat(string name)
        {
            string filename = name;
            filename = (filename ?? "").Replace("<", "");
            filename = (filename ?? "").Replace(">", "");
            filename = (filename ?? "").Replace("\\", "");
            filename = (filename ?? "").Replace("/", "");
            filename = (filename ?? "").Replace("*", "");
            filename = (filename ?? "").Replace(":", "");
            filename = (filename ?? "").Replace("?", "");
            filename = (filename ?? "").Replace("\"", "");
            filename = (filename ?? "").Replace(" ", "");
            filename = (filename ?? "").Replace(Environment.NewLine, "");
            return filename;
        }
        /// <summary>
        /// Runs the whole extraction for one page and publishes the result through pub: pub.fie_ddr
        /// gets the image addresses and pub.fie_name the matching file names, in group order A, B,
        /// C. Returns true once both strings are split into arrays. An exception from any step
        /// before the try block propagates to the caller.
        /// </summary>
        public bool nr(string shtml, string url)
        {


            bool tuo;
            // Cleared first, so an exception in the extraction steps leaves them null instead of
            // holding the previous page's lists.
            pub.fie_ddr = null;
            pub.fie_name = null;
            // The item folder is built by base_mulu inside the directory string returned by
            // loadfile.lansalorset.
            pub.path_df = base_mulu(loadfile.lansalorset("0", "", ""), url);

            // Group A: each SKU thumbnail becomes an address{ok123}title{ok123}{ok1234}.jpg line.
            // Save_filename takes the title into the name, while JPG_Save_filename keeps only the
            // address.
            string A_zhutu_newtext = A_zhutu(shtml, url);
            string A_zhutu_newtext_htp = jpg_to_url_forzhutu(A_zhutu_newtext);
            string A_fie_ddr = Save_filename(A_zhutu_newtext_htp, "A主图");
            string A_fie_Namer = JPG_Save_filename(A_zhutu_newtext_htp);

            string B_zhutu_newtext = B_zhanshi(shtml, url);
            string B_zhutu_newtext_htp = jpg_to_url(B_zhutu_newtext);
            string B_fie_ddr = Save_filename(B_zhutu_newtext_htp, "B展示");


            // Group C needs a second request for the description page; anchors to other items are
            // removed before image addresses are collected.
            string C_zhutu_newtext = cheackneirong(miaoshu_html(shtml), url);
            string C_zhutu_newtext_htp = jpg_to_url(C_zhutu_newtext);
            string C_fie_ddr = Save_filename(C_zhutu_newtext_htp, "C描述");

            // Addresses and names are joined in the same A, B, C order, and Save_filename emits
            // one name per non-empty address line, so entry i of one list belongs with entry i of
            // the other.
            string fie_ddr = A_fie_Namer + Environment.NewLine + B_zhutu_newtext_htp + Environment.NewLine + C_zhutu_newtext_htp;
            string fie_Namer = A_fie_ddr + Environment.NewLine + B_fie_ddr + Environment.NewLine + C_fie_ddr;
            // An empty group leaves doubled line breaks at the joins; these passes collapse them
            // and strip trailing breaks with the {end} sentinel as elsewhere.
            fie_ddr = fie_ddr.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
            fie_Namer = fie_Namer.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
            fie_ddr = fie_ddr.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
            fie_ddr = fie_ddr + "{end}";
            fie_ddr = fie_ddr.Replace(Environment.NewLine + "{end}", "{end}");
            fie_ddr = fie_ddr + "{end}";
            fie_ddr = fie_ddr.Replace(Environment.NewLine + "{end}", "{end}");
            fie_ddr = fie_ddr + "{end}";
            fie_ddr = fie_ddr.Replace("{end}", "");



            fie_Namer = fie_Namer.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
            fie_Namer = fie_Namer + "{end}";
            fie_Namer = fie_Namer.Replace(Environment.NewLine + "{end}", "{end}");
            fie_Namer = fie_Namer + "{end}";
            fie_Namer = fie_Namer.Replace(Environment.NewLine + "{end}", "{end}");
            fie_Namer = fie_Namer + "{end}";
            fie_Namer = fie_Namer.Replace("{end}", "");



            try
            {
                pub.fie_ddr = Regex.Split(fie_ddr, Environment.NewLine, RegexOptions.IgnoreCase);
                pub.fie_name = Regex.Split(fie_Namer, Environment.NewLine, RegexOptions.IgnoreCase);
                if (pub.fie_ddr.Length < 1)
                {
                    tuo = false;
                }
                else
                {
                    tuo = true;

                }
            }
            catch
            {

                tuo = false;
            }
            return tuo;


        }

        /// <summary>
        /// Returns the concatenated &lt;ul&gt; blocks that contain the page's item id, the
        /// c.aliimg.com host text and "jpg", or an empty string when the page has neither of the
        /// two host markers. The lazy pattern runs from each &lt;ul to its nearest &lt;/ul&gt;, so
        /// a nested list is cut at its first closing tag.
        /// </summary>
        public string beiyong(string ailibaba_html, string url)
        {
            string new_text = "";
            string http_jpg = "";
            if (ailibaba_html.IndexOf("jpg") < 0 && ailibaba_html.IndexOf("cdn.com/imgextra") < 0)
            {
                new_text = "";
                http_jpg = "";
            }


            if (ailibaba_html.IndexOf("cdn.com/imgextra") > 0 || ailibaba_html.IndexOf("c.aliimg.com") > 0)
            {

                string patternStringLi = @"<ul(.|\n)*?(</ul>)+?";
                MatchCollection m_jpg = Regex.Matches(ailibaba_html, patternStringLi, RegexOptions.IgnoreCase);
                if (m_jpg.Count > 0)
                {
                    for (int i = 0; i < m_jpg.Count; i++)
                    {
                        // Each IndexOf test uses > 0, so a marker at the first character of a
                        // block does not count.
                        if (m_jpg[i].Value.IndexOf(get_itemid(url)) > 0 && m_jpg[i].Value.IndexOf("c.aliimg.com") > 0 && m_jpg[i].Value.IndexOf("jpg") > 0)
                        {
                            http_jpg = http_jpg + m_jpg[i].ToString();
                        }


                    }
                }

                new_text = http_jpg + new_text + "";
            }


            return new_text;
        }

        /// <summary>
        /// Cuts the block after the image-viewer thumbnail class and the zoom-in-tips id, and
        /// before the divShareURL id and the prod-id class, each cut applied in turn by tiqu.
        /// </summary>
        public string B_zhanshi(string shtml, string url)
        {

            string html = tiqu(shtml, "ui-image-viewer-thumb-wrap{fentarel}id=\"zoom-in-tips\"", "divShareURL\"{fentarel}class=\"prod-id\"");


            return html;
        }

        /// <summary>
        /// Extracts a slice through marker cuts applied in sequence; each argument holds markers
        /// separated by {fentarel}, and empty pieces are skipped. A start marker keeps the text
        /// after its first occurrence, an end marker the text before its first occurrence, and a
        /// missing marker leaves the text unchanged, which callers detect by length or equality.
        /// Example: tiqu("&lt;p&gt;&lt;title&gt;Hi&lt;/title&gt;", "&lt;title&gt;{fentarel}",
        /// "&lt;/title&gt;{fentarel}") gives "Hi".
        /// </summary>
        public string tiqu(string shtml, string bfji, string btji)
        {
            string[] beforeMarks = Regex.Split(bfji, "{fentarel}", RegexOptions.IgnoreCase);
            int pos_h;
            int pos_h_len;
            int pos_h_end;
            for (int i = 0; i < beforeMarks.Length; i++)
            {
                if (beforeMarks[i] != "")
                {


                    pos_h_len = beforeMarks[i].Length;

                    // An absent start marker is treated as position 0, so nothing is cut.
                    pos_h = shtml.IndexOf(beforeMarks[i]);
                    if (pos_h < 0)
                    {
                        pos_h = 0;
                    }
                    else
                    {
                        pos_h = pos_h + pos_h_len;
                    }


                    pos_h_end = shtml.Length;
                    if (pos_h_end - pos_h > 0)
                    {
                        shtml = shtml.Substring(pos_h, pos_h_end - pos_h);
                    }
                }

            }
            string[] afterMarks = Regex.Split(btji, "{fentarel}", RegexOptions.IgnoreCase);
            for (int i = 0; i < afterMarks.Length; i++)
            {
                if (afterMarks[i] != "")
                {

                    pos_h = 0;
                    // End cuts always start at 0; an end marker that is absent (-1) or at position
                    // 0 fails the length test, so no cut is made.
                    pos_h_end = shtml.IndexOf(afterMarks[i]);
                    if (pos_h_end - pos_h > 0)
                    {
                        shtml = shtml.Substring(pos_h, pos_h_end - pos_h);
                    }
                }
            }
            return shtml;
        }

        /// <summary>
        /// Returns the SKU block between the operation and sku markers and the shipping panel and
        /// &lt;/ul&gt; markers, or an empty string for empty input.
        /// </summary>
        public string A_zhutu(string shtml, string url)
        {
            if (shtml == "")
            {
                return "";
            }

            string A_zhutu_html = shtml;
            A_zhutu_html = tiqu(shtml, "product-info-operation{fentarel}product-info-sku", "product-info-shipping-pnl{fentarel}</ul>");
            if (A_zhutu_html == "")
            {
                return "";
            }
            return A_zhutu_html;
        }

        /// <summary>
        /// The description is loaded separately: the address after window.runParams.descUrl=" is
        /// cut at the first ";" and then at the closing quote, and pub.GetHttpWebRequest's result
        /// for it is returned. Pages without the assignment, or with it at position 0, give an
        /// empty string.
        /// </summary>
        public string miaoshu_html(string newtext)
        {
            string p_html = "";
            if (newtext.IndexOf("window.runParams.descUrl=\"") > 0)
            {
                string plan_url = tiqu(newtext, "window.runParams.descUrl=\"{fentarel}", ";{fentarel}\"");
                p_html = pub.GetHttpWebRequest(plan_url);

            }
            else
            {

                p_html = "";
            }
            return p_html;
        }
        /// <summary>
        /// 描述屏蔽连接等
        /// </summary>
        /// <param name="newtext"></param>
        /// <returns></returns>
        public string cheackneirong(string newtext, string url)
        {
            // Matches whole anchor elements lazily, so each match ends at its first </a>.
            string pattern = @"<a\s*[^>]*>([\s\S]+?)</a>";
            string id = get_itemid(url);
            // NUL, CR and LF each become two spaces, so the returned description contains no line
            // breaks.
            newtext = newtext.Replace("\0", "  ");
            newtext = newtext.Replace("\r", "  ");
            newtext = newtext.Replace("\n", "  ");
            MatchCollection match = Regex.Matches(newtext, pattern, RegexOptions.IgnoreCase);
            for (int i = 0; i < match.Count; i++)
            {

                if (id != "" && match[i].Value.Length - 3 > 20 && id.Length < 80)
                {
                    pattern = match[i].Value;
                    bool isItemLink = (pattern.IndexOf("detail") > 0 || pattern.IndexOf("item") > 0) && pattern.IndexOf("href=\"http") > 0;
                    if (isItemLink)
                    {
                        isItemLink = (pattern.IndexOf("&id=" + id) > 0 || pattern.IndexOf("?id=" + id) > 0 || pattern.IndexOf("href=\"#") > 0 || pattern.IndexOf(id + ".html") > 0);
                        if (isItemLink == false)
                        {
                            // Replace removes every identical copy of the anchor at once.
                            newtext = newtext.Replace(match[i].Value, "");
                        }


                    }

                }


            }



            return newtext;

        }
        /// <summary>
        /// 判断是否为正确网址信息
        /// </summary>
        /// <param name="input">网址信息</param>
        /// <returns></returns>
        public bool Validatedata(string input)
        {
            // The pattern is not anchored, so true means an http or https address appears
            // somewhere in the input, not that the whole input is one.
            return Regex.IsMatch(input, @"http(s)?://([\w+\.])+[\w-]+(//[\w\-.//?%&=]*)?");


        }
        public string get_itemid(string url)
        {
            string huo_id = null;
            if (url.IndexOf("aliexpress.com/item") > 0 && url.IndexOf(".html") > 0)
            {
                string[] fuwe = Regex.Split(url, "/", RegexOptions.IgnoreCase);
                for (int i = 0; i < fuwe.Length; i++)
                {
                    if (fuwe[i].IndexOf(".html") > 0)
                    {
                        // The URL becomes a fixed prefix plus that segment; Regex.Replace then
                        // turns the prefix into "?&&id=" and the regex ".htm" (dot matching any
                        // character) into "&&&&". Example: "123.html" becomes "?&&id=123&&&&l",
                        // and the cut below yields "123".
                        url = "http://pt.aliexpress.com/item/sampleuser/" + fuwe[i];

                        break;

                    }

                }

                url = Regex.Replace(url, "http://pt.aliexpress.com/item/sampleuser/", "?&&id=", RegexOptions.IgnoreCase);
                url = Regex.Replace(url, ".htm", "&&&&", RegexOptions.IgnoreCase);

            }
            int huo_id_pos = 0;
            huo_id_pos = url.IndexOf("?id=");
            if (huo_id_pos <= 0)
            {

                huo_id_pos = url.IndexOf("&id=");
            }

            if (huo_id_pos > 0)
            {
                huo_id = url.Substring(huo_id_pos + 4, url.Length - huo_id_pos - 4);
            }
            // Appending & makes sure the search finds a terminator after the id.
            huo_id = huo_id + "&";
            int huo_id_pos_2 = huo_id.IndexOf("&");

            if (huo_id_pos_2 > 1)
            {
                huo_id = huo_id.Substring(0, huo_id_pos_2);
            }
            return huo_id;
        }

        public string base_mulu(string path_df, string url)
        {
            string get_baselink_url = null;
            string get_itemid_url = get_itemid(url);

            string md = null;

            get_baselink_url = get_baselink(url);
            md = path_df + @"\" + get_baselink_url + "_" + get_itemid_url + @"\";

            md = md.Replace(@"\\", @"\");
            md = md.Replace(@"\\", @"\");

            try
            {
                loadfile.creat_path(md);
            }
            catch
            {

            }
            return md;

        }

        public string get_baselink(string url)
        {
            string basename = null;
            int pos_a = 0;
            if (url.IndexOf("aliexpress.com/item") >= 0)
            {
                basename = "aliexpress";
            }
            else if (url.IndexOf("item.taobao.com") >= 0)
            {

                basename = "TaoBao";
            }
            else if (url.IndexOf("detail.tmall.com") >= 0)
            {

                basename = "Tmall";
            }

            else
            {


                basename = url;

                pos_a = basename.IndexOf("?");
                if (pos_a < 1)
                {
                    pos_a = basename.IndexOf("#");
                }
                if (pos_a < 1)
                {
                    pos_a = basename.IndexOf("&");
                }
                if (pos_a > 0)
                {
                    basename = basename.Substring(0, pos_a);
                }


                // Padding with ones lets Substring(0, 7) run on URLs shorter than seven
                // characters.
                if ((basename + "11111111111").Substring(0, 7) == "http://")
                {
                    basename = basename.Substring(7, basename.Length - 7);
                }

            }

            basename = basename.Replace(":", "_");
            // An empty URL reaches this point as an empty name and becomes "test".
            if (basename == "")
            {
                basename = "test";
            }

            basename = basename.Replace("?", "§");
            basename = basename.Replace("*", "♥");
            basename = basename.Replace("#", "");
            basename = basename.Replace("/", "_");

            basename = basename.Replace(".", "_");
            basename = basename.Replace("/", "_");
            basename = basename.Replace("=", "den");
            basename = basename.Replace("&", "lian");

            basename = basename.Replace("\\", "_");
            basename = basename.Replace("\"", "_");
            basename = basename.Replace("<", "_");
            basename = basename.Replace(">", "_");
            basename = basename.Replace("|", "_");


            // Names over 50 characters keep their last 50, so the item-specific end of the path
            // survives.
            if (basename.Length > 50)
            {
                basename = basename.Substring(basename.Length - 50, 50);
            }


            return basename;
        }


        public string jpgtofilename(string newtext)
        {
            string filename = "";
            string filename_ok = "";
            string[] text_bantch = Regex.Split(newtext, Environment.NewLine, RegexOptions.IgnoreCase);
            foreach (string eachLine in text_bantch)
            {


                filename = eachLine;
                if (filename != "")
                {


                    string[] chuli_filename = Regex.Split(filename, "/", RegexOptions.IgnoreCase);
                    for (int i = 0; i < chuli_filename.Length; i++)
                    {
                        if (chuli_filename[i].IndexOf("?") > 0 || chuli_filename[i].IndexOf("?") > 0 || i == chuli_filename.Length - 1)
                        {
                            filename = chuli_filename[i];
                            break;

                        }
                    }
                    filename = filename.Replace("/", "?");
                    filename = filename.Replace("(", "?");
                    filename = filename.Replace(")", "?");

                    // A segment that is exactly "?" becomes "_.jpg".
                    if (filename == "?")
                    {

                        filename = "_.jpg";
                    }

                    if (filename.IndexOf("?") > 0)
                    {
                        filename = filename.Substring(0, filename.IndexOf("?"));
                    }
                }


                if (filename != "")
                {
                    filename_ok = filename_ok + filename + Environment.NewLine;

                }


            }
            return filename_ok;
        }

        /// <summary>
        /// Builds one line per &lt;li&gt; piece holding a 50x50 thumbnail: full-size address,
        /// {ok123}, the cleaned title attribute, then {ok123}{ok1234}.jpg. The title "as the
        /// picture" is dropped, so such options get no name suffix. Inputs under 20 characters give
        /// an empty string.
        /// </summary>
        public string jpg_to_url_forzhutu(string newtext)
        {
            if (newtext.Length < 20)
            {
                return "";
            }

            string new_text = "";
            if (newtext.IndexOf("src=\"") > 0 && newtext.IndexOf("</li>") > 0)
            {
                string[] fuwe = Regex.Split(newtext, "</li>", RegexOptions.IgnoreCase);
                for (int ii = 0; ii < fuwe.Length; ii++)
                {


                    if (fuwe[ii].IndexOf("50x50.jpg") > 0)
                    {
                        string title_img = tiqu(fuwe[ii], "sku-value{fentarel}title=\"", "\"");
                        if (title_img == "as the picture")
                        {
                            title_img = "";

                        }
                        string url_jpg = tiqu(fuwe[ii], "src=\"{fentarel}", "\"{fentarel}");
                        // tiqu returns its input when src=" is missing, so equality means no
                        // address was found.
                        if (url_jpg == fuwe[ii])
                        {
                            url_jpg = "";

                        }
                        // Replaces two HTML entities with percent-encoded text and drops the
                        // thumbnail suffix, e.g. "p.jpg_50x50.jpg" becomes "p.jpg".
                        url_jpg = url_jpg.Replace("&atilde;", "%C3%A3");
                        url_jpg = url_jpg.Replace("&ccedil;", "a%C3%A7");
                        url_jpg = url_jpg.Replace(".jpg_50x50.jpg", ".jpg");

                        if (url_jpg.IndexOf("jpg") > 0)
                        {
                            new_text = new_text + url_jpg + "{ok123}" + fileformat(title_img) + "{ok123}{ok1234}.jpg" + Environment.NewLine;
                        }



                    }



                }

            }











            A0daohang d = new A0daohang();

            // Strips up to 10 leading and 15 trailing line breaks, which removes the break after
            // the last line.
            new_text = d.qutouwei(new_text, Environment.NewLine, Environment.NewLine);
            return new_text;
        }

        /// <summary>
        /// Collects image addresses from HTML or plain text, one per line. Line breaks become
        /// quotes and a final quote is appended, so every address is followed by a character where
        /// the lazy pattern stops: quote, apostrophe, caret or whitespace. A match is kept when its
        /// lowercase text holds .jpg, .gif, .tif, .png, .bmp or .jpeg after its first character.
        /// </summary>
        public string jpg_to_url(string newtext)
        {

            newtext = newtext.Replace(Environment.NewLine, "\"") + "\"";
            newtext = newtext.Replace("&atilde;", "%C3%A3");
            newtext = newtext.Replace("&ccedil;", "a%C3%A7");
            newtext = newtext.Replace(".jpg_50x50.jpg", ".jpg");
            // Checked after the replacements, so a short input gives an empty string.
            if (newtext.Length < 20)
            {
                return "";
            }
            string jpg = "";
            if (newtext.IndexOf("http") > 0)
            {
                string patternString1 = @"http(.*?)['""^\s]";
                MatchCollection m1 = Regex.Matches(newtext, patternString1, RegexOptions.IgnoreCase);
                for (int i = 0; i < m1.Count; i++)
                {
                    string jpg_str = m1[i].Value.ToLower();

                    if (jpg_str.IndexOf(".jpg") > 0 || jpg_str.IndexOf(".gif") > 0 || jpg_str.IndexOf(".tif") > 0 || jpg_str.IndexOf(".png") > 0 || jpg_str.IndexOf(".bmp") > 0 || jpg_str.IndexOf(".jpeg") > 0)
                    {
                        // The last character of the match is the terminator, so it is dropped;
                        // results of five characters or fewer are discarded.
                        int get_ok_len = m1[i].Value.Length;
                        get_ok_len = get_ok_len - 1;
                        string ok_m1 = m1[i].Value.Substring(0, get_ok_len);
                        if (get_ok_len > 5)
                        {
                            // Removes the 400x400 resize suffix: "p.jpg_400x400.jpg" becomes
                            // "p.jpg".
                            ok_m1 = ok_m1.Replace(".jpg_400x400.", ".");
                            int s_filename_len = jpgtofilename(ok_m1).Length;
                            // Anything from the first {ok123} on is cut off, leaving the bare
                            // address.
                            if (ok_m1.IndexOf("{ok123}") > 0)
                            {
                                string[] is_filename = Regex.Split(ok_m1, "{ok123}", RegexOptions.IgnoreCase);
                                ok_m1 = is_filename[0];


                            }

                            jpg = jpg + ok_m1 + Environment.NewLine;
                        }


                    }
                }

            }


            if (jpg != null)
            {
                // Same collapse of blank lines and two-sided trimming as in Save_filename.
                jpg = jpg.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
                if (jpg != null)
                {
                    jpg = jpg.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
                    jpg = jpg.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine);
                    jpg = jpg + "{end}";
                    jpg = jpg.Replace(Environment.NewLine + "{end}", "{end}");
                    jpg = jpg + "{end}";
                    jpg = jpg.Replace(Environment.NewLine + "{end}", "{end}");
                    jpg = jpg + "{end}";
                    jpg = jpg.Replace("{end}", "");


                    jpg = "{str}" + jpg;
                    jpg = jpg.Replace("{str}" + Environment.NewLine, "{str}");
                    jpg = "{str}" + jpg;
                    jpg = jpg.Replace("{str}" + Environment.NewLine, "{str}");
                    jpg = jpg.Replace("{str}", "");
                }
            }
            return jpg;
        }
        #endregion 公开方法
    }
}
