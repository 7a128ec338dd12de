/*
 * Turns a yhd.com product page into a list of image URLs and matching local file names, mostly by
 * using tiqu to cut text between chains of marker strings. nr drives the flow: itemhj reads SKU
 * ids, color names and attribute ids from the page, each SKU's own page is then fetched, and
 * A_zhutu, B_zhanshi and C_miaoshu cut out its main-picture, display and description regions.
 * jpg_to_url pulls image URLs from each region and tags every line with ",spt" plus a suffix.
 * quchongfu drops repeats, Save_filename turns the tagged lines into numbered names, and quweiba
 * strips the tags off again. The two lists end up index-aligned in the shared pub.fie_ddr and
 * pub.fie_name, which nr clears first and fills last; the other methods pull single fields, item
 * ids, folder paths and cleaned HTML out of text.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using System.Management;
using System.Text.RegularExpressions;
using System.Text;
namespace lansalor
{
    /// <summary>
    /// Has no fields of its own; the only state kept between calls is pub.fie_ddr and pub.fie_name,
    /// which nr writes.
    /// </summary>
    class A4yhd
    {
        /// <summary>
        /// Returns the text between the first "&lt;title&gt;" and the next "&lt;/title&gt;".
        /// Because tiqu leaves text uncut when a marker is missing, a page without a title comes
        /// back whole.
        /// </summary>
        public string http_title(string chtext)
        {
            return tiqu(chtext, "<title>{tld}", "</title>");
        }
		   /// <summary>
		   /// Skips past the first "partNumber":" key, which is 14 characters long, and drops up to
		   /// two leading quotes. It then returns the text up to the next quote, but only when that
		   /// text is 6 to 49 characters long; otherwise it returns null.
		   /// </summary>
		   public string fcpartNumber(string chtext)
        {
            int start = chtext.IndexOf("\"partNumber\":\"") + 14;
            int rc = chtext.Length;
            int rest = rc - start;
            // IndexOf gives -1 for a missing key, so start is 13 then. Start > 14 means the key
            // was found at index 1 or later; a key at index 0 or no key leaves the whole text to
            // be searched.
            if (start > 14)
            {
                chtext = chtext.Substring(start, rest);
            }
           // The "{s}" prefix makes the quote removal apply only at the very start. Doing it twice
           // removes at most two quotes, and the third line clears any prefix left behind.
           chtext = ("{s}" + chtext).Replace("{s}\"", "");
            chtext = ("{s}" + chtext).Replace("{s}\"", "");
            chtext = ("{s}" + chtext).Replace("{s}", "");
            start = 0;
            rc = chtext.IndexOf("\"");
            // rc is the position of the closing quote and so equals the value length. For example,
            // "AB12345" followed by a quote gives rc 7, which passes.
            if (rc - start > 5 && rc - start < 50)
            { return chtext.Substring(start, rc); }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Works the same way for the 11-character "storeId":" key. With the start &gt; 13
        /// threshold, the text is cut only when the key sits at index 3 or later. Values of 2 to 49
        /// characters are accepted.
        /// </summary>
        public string fcstoreId(string chtext)
        {
            string chnewtext = chtext;
            int start = chnewtext.IndexOf("\"storeId\":\"") + 11;
            int rc = chnewtext.Length;
            int rest = rc - start;
            if (start > 13)
            {
                chnewtext = chnewtext.Substring(start, rest);
            }
            chnewtext = ("{s}" + chnewtext).Replace("{s}\"", "");
            chnewtext = ("{s}" + chnewtext).Replace("{s}\"", "");
            chnewtext = ("{s}" + chnewtext).Replace("{s}", "");
            start = 0;
            rc = chnewtext.IndexOf("\"");
            if (rc - start > 1 && rc - start < 50)
            {
                chnewtext = chnewtext.Substring(start, rc);
            }
            else
            {
                chnewtext = null;
            }
            return chnewtext;
        }
        /// <summary>
        /// Works the same way for the 13-character "catalogId":" key. The text is cut when the key
        /// is found at index 1 or later, and values of 2 to 49 characters are accepted.
        /// </summary>
        public string fccatalogId(string chtext)
        {
            string chnewtext =chtext;
            int start = chnewtext.IndexOf("\"catalogId\":\"") + 13;
            int rc = chnewtext.Length;
            int rest = rc - start;
            if (start > 13)
            {
                chnewtext = chnewtext.Substring(start, rest);
            }
            chnewtext = ("{s}" + chnewtext).Replace("{s}\"", "");
            chnewtext = ("{s}" + chnewtext).Replace("{s}\"", "");
            chnewtext = ("{s}" + chnewtext).Replace("{s}", "");
            start = 0;
            rc = chnewtext.IndexOf("\"");
            if (rc - start > 1 && rc - start < 50)
            {
                chnewtext = chnewtext.Substring(start, rc);
            }
            else
            {
                chnewtext = null;
            }
            return chnewtext;
        }
        /// <summary>
        /// Returns null when the 16-character "productPrice":" key is absent. Leading quotes are
        /// not stripped here. The value up to the next quote must be 2 to 49 characters; for
        /// example, "productPrice":"59.90" gives 59.90.
        /// </summary>
        public string fcproductPrice(string chtext)
        {
            int start = chtext.IndexOf("\"productPrice\":\"") + 16;
            int rc = chtext.Length;
            int rest = rc - start;
            if (start > 15)
            {
                chtext = chtext.Substring(start,rest);
            }
            else
            {
                return null;
            }
            start = 0;
            rc = chtext.IndexOf("\"");
            if (rc - start > 1 && rc - start < 50)
            {
                return chtext.Substring(start,rc);
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// For the 14-character "vendorCode":" key, start &gt; 13 holds whenever the key is found
        /// at all. An absent key leaves the whole text to be searched for a 2 to 49 character
        /// value.
        /// </summary>
        public string fcvendorCode(string chtext)
        {
            string chnewtext = chtext;
            int start = chnewtext.IndexOf("\"vendorCode\":\"") + 14;
            int rc = chnewtext.Length;
            int rest = rc - start;
            if (start > 13)
            {
                chnewtext = chnewtext.Substring(start, rest);
            }
            chnewtext = ("{s}" + chnewtext).Replace("{s}\"", "");
            chnewtext = ("{s}" + chnewtext).Replace("{s}\"", "");
            chnewtext = ("{s}" + chnewtext).Replace("{s}", "");
            start = 0;
            rc = chnewtext.IndexOf("\"");
            if (rc - start > 1 && rc - start < 50)
            {
                chnewtext = chnewtext.Substring(start, rc);
            }
            else
            {
                chnewtext = null;
            }
            return chnewtext;
        }
        /// <summary>
        /// Two tiqu passes. The first narrows the text to the region after the current_price_del
        /// element; the second cuts the number out after "参考价" and "yen;".
        /// </summary>
        public string http_price(string chtext, string s_url)
        {
  
            string chnewtext = tiqu(chtext, "<del id=\"current_price_del\">{tld}", "</del>{tld}>{tld}<{tld}del");

            // The appended ",?" guarantees that the "?" and "," end markers are found. That way
            // the cut always ends before them and the sentinel never reaches the result.
            chnewtext = tiqu(chnewtext + ",?", "参考价{tld}yen;", "?{tld},{tld}del>tld}<");
            return chnewtext;

        }
        /// <summary>
        /// Builds one file name per URL line of title_html, in line order, and returns them joined
        /// by line breaks; empty or null input gives "". Each name is Zdy_title, "_", the line's
        /// ",spt" suffix, a four-digit counter and the extension. For example, with prefix P,
        /// suffix 00_red and pic.jpg, the name is P_00_red0001.jpg. Lines with an empty URL part
        /// are skipped, just as in quweiba, so the names stay aligned with its URLs.
        /// </summary>
        public string Save_filename(string title_html, string Zdy_title)
        {
            // Starting at 10001 lets Substring(1) produce zero-padded counters 0001, 0002 and so
            // on. The counter advances only for lines that carry a URL.
            int d = 10001;
                        string old_title = Zdy_title;
                        string nnneirong = "";
            string nnmake = "";string jpg_type = "jpg"; 
            if (title_html == ""|| title_html ==null) { return "" ; }
            string[] jpglist = Regex.Split(title_html, System.Environment.NewLine, RegexOptions.IgnoreCase);
            for(int i=0;i<jpglist.Length ;i++)
            {
                // Appending ",spt" makes sure the split gives at least two parts. fgf[0] is the
                // URL, and fgf[1] is the suffix jpg_to_url attached, or "" when the line had none.
                string[] fgf = Regex.Split(jpglist[i] + ",spt", ",spt", RegexOptions.IgnoreCase);
                Zdy_title = old_title + "_" + fgf[1];
                jpglist[i] = fgf[0];
                if (jpglist[i] != "")
            {

                // The extension comes from the first file name jpgtofilename returns. The added
                // line break gives IndexOf something to find even when that result is "".
                jpg_type = jpgtofilename(jpglist[i]) + System.Environment.NewLine;
                jpg_type = jpg_type.Substring(0, jpg_type.IndexOf(System.Environment.NewLine));
                // Keeps the text after the first dot, up to three times, so "a.b.c.png" becomes
                // "png". A name with no dot is used whole as the extension.
                if (jpg_type.IndexOf(".") >= 0)
                {
                    jpg_type = jpg_type.Substring(jpg_type.IndexOf(".") + 1, jpg_type.Length - jpg_type.IndexOf(".") - 1);
                    if (jpg_type.IndexOf(".") >= 0)
                    {
                        jpg_type = jpg_type.Substring(jpg_type.IndexOf(".") + 1, jpg_type.Length - jpg_type.IndexOf(".") - 1);
                    }
                    if (jpg_type.IndexOf(".") >= 0)
                    {
                        jpg_type = jpg_type.Substring(jpg_type.IndexOf(".") + 1, jpg_type.Length - jpg_type.IndexOf(".") - 1);
                    }
                }
                nnmake = Zdy_title + d.ToString().Substring(1, d.ToString().Length - 1) + "." + jpg_type;
                if (nnneirong == "")
                {
                    nnneirong = nnmake + System.Environment.NewLine;
                  }
                else {
                    nnneirong = nnneirong + nnmake + System.Environment.NewLine; }
                d++;
            }
            }

                // Each Replace pass removes only one extra line break, so the passes run twice.
                // The "{end}" and "{str}" markers anchor the trimming of trailing and leading
                // breaks, then are deleted.
                nnneirong = nnneirong.Replace(System.Environment.NewLine + System.Environment.NewLine, System.Environment.NewLine);
                nnneirong = nnneirong.Replace(System.Environment.NewLine + System.Environment.NewLine, System.Environment.NewLine);
                nnneirong = (nnneirong + "{end}").Replace(System.Environment.NewLine + "{end}", "{end}");
                nnneirong = (nnneirong + "{end}").Replace(System.Environment.NewLine + "{end}", "{end}");
                nnneirong = (nnneirong + "{end}").Replace("{end}", "");
            nnneirong = ("{str}" + nnneirong).Replace("{str}" + System.Environment.NewLine, "{str}");
            nnneirong = ("{str}" + nnneirong).Replace("{str}" + System.Environment.NewLine, "{str}");
            nnneirong = nnneirong.Replace("{str}", "");
            return nnneirong;
        }
        /// <summary>
        /// Narrows shtml in two phases. First, for each "{tld}"-separated start marker in turn, it
        /// keeps the text after that marker's first occurrence. Then, for each end marker in turn,
        /// it keeps the text before that marker's first occurrence. Example:
        /// "&lt;title&gt;Abc&lt;/title&gt;x" with "&lt;title&gt;{tld}" and "&lt;/title&gt;" gives
        /// "Abc". Every cut leaves at least one character, so the result is "" only when shtml is
        /// "".
        /// </summary>
        public string tiqu(string shtml, string bfji, string btji)
        {
            string[] beforeMarks = Regex.Split(bfji, "{tld}", RegexOptions.IgnoreCase);
            int ii = 0;
            int bl;
            int cl;
            int dl;
            for (ii = 0; ii < beforeMarks.Length; ii++)
            {
                if (beforeMarks[ii] != "")
                {
                    bl = beforeMarks[ii].Length;
                    cl = shtml.IndexOf(beforeMarks[ii]);
                    // A missing start marker sets cl to 0, so nothing is cut. A marker at the very
                    // end also leaves the text as it was, because dl - cl is then 0.
                    if (cl < 0) { cl = 0; } else { cl = cl + bl; }
                    dl = shtml.Length;
                    if (dl - cl > 0)
                    {
                        shtml = shtml.Substring(cl, dl - cl);
                    }
                }
            }
            string[] afterMarks = Regex.Split(btji, "{tld}", RegexOptions.IgnoreCase);
            for (int i = 0; i < afterMarks.Length; i++)
            {
                if (afterMarks[i] != "")
                {
                    int offset = 0;
                    int cut = shtml.IndexOf(afterMarks[i]);
                    // The text is cut only when the end marker sits after index 0. A marker that
                    // is missing or at the very start changes nothing.
                    if (cut - offset > 0)
                    {
                        shtml = shtml.Substring(offset, cut - offset);
                    }
                }
            }
            return shtml;
        }
        /// <summary>
        /// Writes shtml as a UTF-8 .htm file under the fixed folder d:\123 and opens it through
        /// Process.Start with the program associated with .htm. WriteAllText throws if that folder
        /// does not exist.
        /// </summary>
        public void swte(string shtml,string name)
        {
            System.IO.File.WriteAllText("d:\\123\\" + name + ".htm", shtml, Encoding.GetEncoding("utf-8"));
            System.Diagnostics.Process.Start("d:\\123\\" + name + ".htm");
            
        }
        /// <summary>
        /// Treats ysz and dyx as parallel lists split on the pattern fgf. It returns the dyx entry
        /// at the position of the first exact match of ppz in ysz, or null when there is none.
        /// Example: ("a,b,c", "1,2,3", "b", ",") gives "2".
        /// </summary>
        public string pipeiwz(string ysz,string dyx,string ppz,string fgf)
        {
            string[] iysz =Regex.Split(ysz,fgf,RegexOptions.IgnoreCase);
            string [] idyx =Regex.Split(dyx,fgf,RegexOptions.IgnoreCase);
            string hcx = null;
            for (int i = 0; i < iysz.Length; i++)
            {
                if (iysz[i] == ppz)
                {
                    hcx = idyx[i];
                    break;
                }
            }
            return hcx;
        }
        /// <summary>
        /// Returns three comma lists, all in the same order: SKU ids, color names and attribute
        /// value ids. The SKU matching indexSkuId is moved to the front. Returns null only when the
        /// page text is empty. When no SKU is found, each of the three entries is indexSkuId.
        /// </summary>
        public string[] itemhj(string shtml, string indexSkuId)
        {
            string[] item_id = null;
            string mnr = null;
            string m0 = "";
            string mm = "";
            string mt = "";
            
            string ma = "";
            string mw = "";
            string ms = "";
            string mk = "";
            string mo = "";
            A0daohang ddss = new A0daohang();
       mo=     tiqu(shtml, "categoryIds {tld}defultAtrrValueMap=", "<!--面包屑-->{tld}subAttrList");
            // Each chunk after an "attributeValuesAndPmIdMap" marker holds one mapping. Its key
            // sits between [" and _"], and its SKU sits in parentheses.
            string[] kzs = Regex.Split(mo, "attributeValuesAndPmIdMap", RegexOptions.IgnoreCase);
            for (int i = 0; i < kzs.Length; i++)
            {

                // "{p}" is the first start marker and "{e}" the first end marker, so both
                // sentinels are consumed and never survive. If the real marker is missing, the
                // chunk comes back nearly whole.
                mk = tiqu("{p}" + kzs[i], "{p}{tld}[\"", "_\"]{tld}_");
                mw = tiqu("{p}" + kzs[i]+"{e}", "{p}{tld}(", "{e}{tld})");
                // Only 2 to 20 characters count as a hit. A longer value usually means tiqu missed
                // a marker and returned the chunk.
                if (mk.Length > 20 || mk.Length < 2)
                {
                    mk = null;
                }
                if (mw.Length > 20 || mw.Length <2)
                {
                    mw = null;
                }
                // ms (keys) and ma (SKUs) grow in step so that pipeiwz can map one to the other. A
                // key is added only when it is not already a substring of ms.
                if ((mk  != null && mw  != null) && (","+ms+",").IndexOf(mk)<1)
                {
                    ma = ddss.qutouwei(ma + "," + mw, ",", ",");
                    ms = ddss.qutouwei(ms + "," + mk, ",", ",");
                }
            }

            shtml = tiqu(shtml, "mod_detailInfo_promotion{tld}colorTag{tld}<dt>颜色</dt>", "<!--选口味-->{tld}</ul>");
            // tiqu returns "" only for empty input, so this null exit happens only when the page
            // text is empty.
            if (shtml.Length > 0)
            {
                mnr = shtml;
            }
            else { return item_id; }

            string[] itemzu = Regex.Split(mnr, "</li>", RegexOptions.IgnoreCase);
                for (int i = 0; i < itemzu.Length; i++)
                {
                    itemzu[i] = itemzu[i].Replace("}", "");
                    itemzu[i] = itemzu[i].Replace("{", "");
                    mnr = itemzu[i];
                    string ys = "";

                    // zid is the option's attrValueId, ys its title text, and cs the SKU that zid
                    // maps to through ms and ma.
                    string zid = tiqu(itemzu[i], "<li{tld}attrValueId=\"", ">{tld}\"");
                    ys = tiqu(itemzu[i], "attrValueId{tld}attrValueName{tld}title=\"", "class=\"color\">{tld}\"");
                string cs = pipeiwz(ms, ma, zid, ",");
                if (ys == "" || ys==null)
                    {
               
                        ys = cs;
                }
                if ((ys ?? "").Length > 10000)
                {
                    ys = "";
                }

                // The five leading commas put any real match of a non-empty cs at index 5 or
                // later. So < 3 means this SKU is not yet in mm.
                if (cs != null && (",,,,," + mm + ",,").IndexOf(cs + ",") < 3)
                    {
                        // The requested page's own SKU is prepended to all three lists, and the
                        // others are appended. This keeps the three lists aligned.
                        if (indexSkuId == cs)
                        {
                            m0 = ddss.qutouwei(ys + "," + m0, ",", ",");
                            mm = ddss.qutouwei(cs + "," + mm, ",", ",");
                            mt = ddss.qutouwei(zid + "," + mt, ",", ",");
                        }
                        else
                        {
                            m0 = ddss.qutouwei(m0 + "," + ys, ",", ",");
                            mm = ddss.qutouwei(mm + "," + cs, ",", ",");
                            mt = ddss.qutouwei(mt + "," + zid, ",", ",");
                        }
                    }
                }
            mm = ddss.qutouwei(mm, ",", ",");
            m0 = ddss.qutouwei(m0, ",", ",");

            if (mm == "" || mm == null)
            {
                mm = indexSkuId;
                m0 = indexSkuId;
            mt = indexSkuId;
            }
            
            return Regex.Split(mm + "{p}" + m0 + "{p}"+mt, "{p}", RegexOptions.IgnoreCase);
        }
        /// <summary>
        /// Fills pub.fie_ddr with the product's image URLs and pub.fie_name with the file names for
        /// them, in matching order. Returns false when itemhj finds nothing or the split throws. It
        /// fetches one page per SKU, so it takes time and needs network access.
        /// </summary>
        public bool nr(string shtml,string url)
        {
            bool Flag = true;
            // Cleared first, so a run that returns false early leaves both arrays null.
            pub.fie_ddr = null;
            pub.fie_name = null;
            A0daohang ddss = new A0daohang();
            string[] itemli = itemhj(shtml, get_itemid(url));
            if (itemli == null)
            { return false; }
            string[] s_itemid = Regex.Split(itemli[0], ",", RegexOptions.IgnoreCase);
            // With a single SKU the color names are blanked, so the file suffix is just "_".
            if (s_itemid.Length ==1)
            {
                itemli[1] = "";
            }
            string[] s_color = Regex.Split(itemli[1], ",", RegexOptions.IgnoreCase);
            string[] s_kuaiid = Regex.Split(itemli[2], ",", RegexOptions.IgnoreCase);
            string jpg_zt = null;
            string jpg_zs = null;
            string jpg_ms=null;
            for (int i = 0; i < s_itemid.Length; i++)
            {
                // spt is the two-digit SKU position ("00", "01"...), so files from different SKUs
                // group together. It is left empty when there is only one SKU.
                string spt = i.ToString();
                if (spt.Length == 1)
                { spt = "0" + spt; }
                if (s_itemid.Length == 1)
                { spt = ""; }

                string shtml2 = ddss.GetHttp("http://item.yhd.com/item/" + s_itemid[i]);
               
                string s_yansezc = yschoose(s_itemid, s_color, s_itemid[i]);
                // An overlong color name is replaced by the SKU id to keep the file name short.
                if(s_yansezc.Length > 200){s_yansezc=s_itemid[i];}
                string zt = A_zhutu(shtml2, s_kuaiid[i]);
                string jpg_ztn = jpg_to_url(zt, "_40x40",spt +"_" + s_yansezc);
                if (jpg_ztn != "" && jpg_ztn!=null)
                {
                    if (jpg_zt == null)
                    {
                        jpg_zt = jpg_ztn;
                    }
                    else
                    {
                        jpg_zt = jpg_zt + System.Environment.NewLine + jpg_ztn;
                    }
                }
                string zs = B_zhanshi(shtml2,"http://item.yhd.com/item/" + s_itemid[i]);
                string jpg_zsn = jpg_to_url(zs, "",spt +"_"+ s_yansezc);
                if (jpg_zsn != "" && jpg_zsn != null)
                {
                    if (jpg_zs == null )
                    {
                        jpg_zs = jpg_zsn;
                    }
                    else
                    {
                        jpg_zs = jpg_zs + System.Environment.NewLine + jpg_zsn;
                    }
                }
                
                
                string ms = C_miaoshu(shtml2,"http://item.yhd.com/item/" + s_itemid[i]);
                // Description images are tagged with the SKU id rather than the color.
                string jpg_msn = jpg_to_url(ms, "_50x50", spt +"_"+s_itemid[i]);
                if (jpg_msn != "" && jpg_msn != null)
                {
                    if (jpg_ms == null)
                    {
                        jpg_ms = jpg_msn;
                    }
                    else
                    {
                        jpg_ms = jpg_ms + System.Environment.NewLine + jpg_msn;
                    }
                }
            }
          
            // The order matters: Save_filename reads the ",spt" suffixes, so quweiba may strip
            // them only after names are built.
            jpg_zt = quchongfu(jpg_zt);
           jpg_zs = quchongfu(jpg_zs);
            jpg_ms = quchongfu(jpg_ms);
            string zt_name = Save_filename(jpg_zt, "A产品");
            string zs_name = Save_filename(jpg_zs, "B展示");
            string ms_name =Save_filename(jpg_ms, "C描述");
            jpg_zt = quweiba(jpg_zt);
            jpg_zs = quweiba(jpg_zs);
            jpg_ms = quweiba(jpg_ms);
            // Names are joined in the same group order as the URLs, so line i of ztjpg pairs with
            // line i of ztjpgname.
            string ztjpg = jpg_zt + System.Environment.NewLine + jpg_zs + System.Environment.NewLine + jpg_ms;
            string ztjpgname = zt_name + System.Environment.NewLine + zs_name + System.Environment.NewLine + ms_name;
            ztjpg = ztjpg.Replace(System.Environment.NewLine + System.Environment.NewLine, System.Environment.NewLine);
            ztjpgname = ztjpgname.Replace(System.Environment.NewLine + System.Environment.NewLine, System.Environment.NewLine);
            ztjpg = ztjpg.Replace(System.Environment.NewLine + System.Environment.NewLine, System.Environment.NewLine);
            ztjpg = (ztjpg + "{end}").Replace(System.Environment.NewLine + "{end}", "{end}");
            ztjpg = (ztjpg + "{end}").Replace(System.Environment.NewLine + "{end}", "{end}");
            ztjpg = (ztjpg + "{end}").Replace("{end}", "");
            ztjpgname = ztjpgname.Replace(System.Environment.NewLine + System.Environment.NewLine, System.Environment.NewLine);
            ztjpgname = (ztjpgname + "{end}").Replace(System.Environment.NewLine + "{end}", "{end}");
            ztjpgname = (ztjpgname + "{end}").Replace(System.Environment.NewLine + "{end}", "{end}");
            ztjpgname = (ztjpgname + "{end}").Replace("{end}", "");

            try
            {
                pub.fie_ddr = Regex.Split(ztjpg, System.Environment.NewLine, RegexOptions.IgnoreCase);
                pub.fie_name = Regex.Split(ztjpgname, System.Environment.NewLine, RegexOptions.IgnoreCase);
                if (pub.fie_ddr.Length < 1)
                {
                    Flag = false;
                }
                else { Flag = true; }
            }
            catch { Flag = false; }
            return Flag;
        }
        /// <summary>
        /// Keeps each non-empty line whose URL, ignoring its first 14 characters, does not yet
        /// appear anywhere in the kept text. Lines keep their ",spt" suffix. Returns null for empty
        /// input. Two lines with the same URL but different suffixes keep only the first.
        /// </summary>
        public string quchongfu(string newtext)
        {
            if (newtext == ""|| newtext == null) { return null; }
            string[] jpglist = Regex.Split(newtext, System.Environment.NewLine, RegexOptions.IgnoreCase);
            string nnneirong = null;
            for (int i = 0; i < jpglist.Length; i++)
            {
                if ((jpglist[i]??"") != "")
                {
                    string[] fgf = Regex.Split(jpglist[i] + ",spt", ",spt", RegexOptions.IgnoreCase);
                    string t1 = fgf[0];
                    string t2 = fgf[0];
                if (t1.Length > 13) { t2 = t1.Substring(14, t1.Length - 14); }
                if (t1 != "")
                    {
                        if (nnneirong == null)
                        {
                            nnneirong = jpglist[i];
                        }
                     else
                        {
                        
                        if (("1" + nnneirong).IndexOf(t2) < 0)
                        {
                            nnneirong = nnneirong+ System.Environment.NewLine + jpglist[i]; 
                        }

                     }
                    }

                }
            }
            return nnneirong;
        }
        /// <summary>
        /// Removes the ",spt" suffix from every line and drops lines left empty. Returns "" for
        /// empty input and null when no line keeps any text.
        /// </summary>
        public string quweiba(string newtext)
        {
            if (newtext == null ||newtext =="") { return "";} 
            string[] jpglist = Regex.Split(newtext, System.Environment.NewLine, RegexOptions.IgnoreCase);
            string nnneirong = null;
           
            for (int i = 0; i < jpglist.Length; i++)
            {

            
                    string[] fgf = Regex.Split(jpglist[i] + ",spt", ",spt", RegexOptions.IgnoreCase);
                    string t1 = fgf[0];
               
                    if (t1 != "")
                    {
                        if (nnneirong == null)
                        {
                            nnneirong = t1;
                        }
                        else
                        {
                            nnneirong = nnneirong + System.Environment.NewLine + t1;
                        }
                    }
            
                
            }
            return nnneirong;
        }
        /// <summary>
        /// Returns the concatenated &lt;ul&gt; blocks that mention this item's id, "c.aliimg.com"
        /// and "jpg". Returns "" when the page has neither "cdn.com/imgextra" nor "c.aliimg.com"
        /// after its first character.
        /// </summary>
        public string beiyong(string ailibaba_html, string url)
        {
            string xp1 = "";
            string aa = "";
            
            if (ailibaba_html.IndexOf("jpg") < 0 && ailibaba_html.IndexOf("cdn.com/imgextra") < 0)
            {
                xp1 = "";
                aa = "";
               
            }
            if (ailibaba_html.IndexOf("cdn.com/imgextra") > 0 || ailibaba_html.IndexOf("c.aliimg.com") > 0)
            {

                // The lazy pattern makes each match run from "<ul" to the nearest "</ul>".
                string wzz = "<ul(.|\\n)*?(</ul>)+?";
                MatchCollection mcc;
                mcc = Regex.Matches(ailibaba_html, wzz, RegexOptions.IgnoreCase);

                if (mcc.Count > 0)
                {
                    for (int i = 0; i < mcc.Count; i++)
                    {
                        if (mcc[i].Value.IndexOf(get_itemid(url)) > 0 && mcc[i].Value.IndexOf("c.aliimg.com") > 0 && mcc[i].Value.IndexOf("jpg") > 0)
                        {
                            aa = aa + mcc[i];
                        }
                    }
                }

                xp1 = aa + xp1;
            }
            

            return xp1;
        }
        /// <summary>
        /// Returns the display-image region between the given markers, but only when the page
        /// contains ".yihaodianimg.com" after index 0; otherwise it returns "".
        /// </summary>
        public string B_zhanshi(string shtml,string url)
        {
            string newhtml = "";
            string aa = shtml;
            

            if (shtml.IndexOf(".yihaodianimg.com") > 0)
            {
                
                newhtml = tiqu(aa, "<!--左侧主图区域-->{tld}mod_detail_preview{tld}jsproCrumb", "product_rel{tld}<!-- btm start -->");
            }
           
            return newhtml;
        }
        /// <summary>
        /// Narrows the page to the color list, then to the &lt;li&gt; whose attrValueId equals
        /// kuid, which holds that SKU's main picture.
        /// </summary>
        public string A_zhutu(string shtml, string kuid)
        {
            string newhtml = "";
            string aa = shtml;
           
            aa = tiqu(shtml, "mod_detailInfo_promotion{tld}colorTag{tld}<dt>颜色</dt>", "<!--选口味-->{tld}</ul>");
            newhtml = tiqu(aa, "attrValueId=\"" + kuid + "\"{tld}attrValueName", "</li>{tld}</sub>");
            // Because tiqu returns text uncut when markers are missing, an overlong result is
            // treated as a miss.
            if (newhtml.Length > 2000)
            {        
                newhtml = "";    }
            
            
            return newhtml;
        }
        /// <summary>
        /// Cuts out the description region between the listed start and end markers.
        /// </summary>
        public string C_miaoshu(string shtml, string url)
        {
            string newhtml = shtml;
                newhtml = tiqu(shtml, "<!--商品规格-->{tld}haigouDescPic{tld}inshopRightTop{tld}proDescVideo", "buyer_experience{tld}detail_desc_fwcl{tld}canReturnCont");
            return newhtml;
        }

        public string zhuanma(string newtext)
        {
            newtext = newtext.Replace("\\u003e", ">");
            newtext = newtext.Replace("\\u003c", "<");
            newtext = newtext.Replace("\\u003d", "=");
            return newtext;
        }
        /// <summary>
        /// Normalizes lazy-loaded image attributes to src= and flattens the HTML onto one line. It
        /// then removes every absolute product link that does not point at this item.
        /// </summary>
        public string cheackneirong(string newtext, string url)
        {
            newtext = newtext.Replace("src2=", "src=");
            string bodyStr = "<a\\s*[^>]*>([\\s\\S]+?)</a>";
            string itemid = get_itemid(url);
            newtext = newtext.Replace("\0", "  ");
            newtext = newtext.Replace("\r", "  ");
            newtext = newtext.Replace("\n", "  ");
            
            // All backslashes are deleted, so escaped quotes such as \" become plain quotes.
            newtext = newtext.Replace("\\", "");
            if (newtext.IndexOf("howdesc") > 0)
            {
                newtext = newtext.Replace("data-lazyload=", "src=");
            }
            MatchCollection mc = Regex.Matches(newtext, bodyStr, RegexOptions.IgnoreCase);
            for (int ii = 0; ii < mc.Count; ii++)
            {
                if (itemid != "" && mc[ii].Value.Length - 3 > 20 && itemid.Length < 80)
                {
                    
                    bodyStr = mc[ii].Value;
                    // Only anchors over 23 characters whose text contains "product" and an
                    // absolute href are examined.
                    bool FlagEx = (bodyStr.IndexOf("product.suning.com") > 0 || bodyStr.IndexOf("product") > 0) && bodyStr.IndexOf("href=\"http") > 0;
                  
                    if (FlagEx)
                    {
                        // Links to this id, in-page "#" links and links to the id's .html file are
                        // kept. Any other such anchor is removed everywhere it appears.
                        FlagEx = bodyStr.IndexOf("&id=" + itemid) > 0 || bodyStr.IndexOf("?id=" + itemid) > 0|| bodyStr.IndexOf("href=\"#") > 0 || bodyStr.IndexOf(itemid + ".html") > 0;
                        if (!FlagEx)
                        {
                            newtext = newtext.Replace(mc[ii].Value, "");
                        }
                    }
                }

            }

            return newtext;

        }
        /// <summary>
        /// The pattern is not anchored, so any text that contains a URL-like run matches.
        /// </summary>
        public bool Validatedata(string input)
        {
            return Regex.IsMatch(input, "http(s)?://([\\w+\\.])+[\\w-]+(//[\\w\\-.//?%&=]*)?");
        }
        /// <summary>
        /// Pulls the item id out of a URL. Example: ".../item.yhd.com/item/12345?x=1" is cut at
        /// "?", rewritten to ".../item/?&amp;&amp;id=12345&amp;", and the "&amp;id=" search then
        /// yields "12345". URLs with "?id=" or "&amp;id=" are read directly. Returns null when no
        /// id is left.
        /// </summary>
        public string get_itemid(string url)
        {
            string itemid = null;
            if (url.IndexOf("item.yhd.com/item/") > 0)
            {
                url = tiqu(url, "", "?{tld}&");
                string[] url_nr = Regex.Split(url, "/");
                for (int i = 0; i < url_nr.Length; i++)
                {
                    if (url_nr[i].IndexOf(".html") > 0)
                    {
                        url = "http://product.suning.com/" + url_nr[i];
                        break;
                    }
                }
                  // Inserting "?&&id=" turns a path id into a query id, so the "&id=" search below
                  // finds it.
                  url = System.Text.RegularExpressions.Regex.Replace(url, "item.yhd.com/item/", "item.yhd.com/item/?&&id=", RegexOptions.IgnoreCase);
                url = url + "&";
            }
            int rc0 = 0;

            rc0 = url.IndexOf("?id=");
            if (rc0 <= 0)
            {
                rc0 = url.IndexOf("&id=");
            }
            if (rc0 > 0)
            {
                itemid = url.Substring(rc0 + 4, url.Length - rc0 - 4);
            }
            // The appended "&" guarantees the next cut finds an end even when the id runs to the
            // end of the string.
            itemid = itemid + "&";
            int rc1 = itemid.IndexOf("&");
            if (rc1 > 1)
            {
                itemid = itemid.Substring(0, rc1);
            }
            rc1 = itemid.IndexOf("&");
            if (rc1 > 0)
            {
                itemid = itemid.Substring(0, rc1 - 1);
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
        /// Builds path_df\label_itemid\ with doubled backslashes collapsed, tries to create it, and
        /// returns it even when creation throws. A null id leaves the part after the underscore
        /// empty.
        /// </summary>
        public string base_mulu(string path_df, string url)
        {
            string newpath = null;
            string itemid = get_itemid(url);
            string domain_na = null;
            domain_na = get_baselink(url);
            newpath = path_df + "\\" + domain_na + "_" + itemid + "\\";
            newpath = newpath.Replace("\\\\", "\\");
            newpath = newpath.Replace("\\\\", "\\");
            try
            {
                 loadfile.creat_path(newpath);
            }
            catch { }
            return newpath;

        }
        /// <summary>
        /// Labels URLs containing ".yhd.com" as "Yhd" and all others with a fixed fallback label.
        /// </summary>
        public string get_baselink(string url)
        {
            string domain_na = null;
            if (url.IndexOf(".yhd.com") >= 0)
            {
                domain_na = "Yhd"; 
            }
            else
            {
                domain_na = "未知";
               
            }
            return domain_na;
        }
        /// <summary>
        /// Returns one file name per non-empty line, each followed by a line break; input under 20
        /// characters gives "". The name comes from the first path segment with "?" after its
        /// start, or the last segment, cut at "?". Example: a segment "pic.jpg?v=1" gives
        /// "pic.jpg".
        /// </summary>
        public string jpgtofilename(string newtext)
        {
            if (newtext.Length <20)
            {
                return "";
            }
            string showmdwz = "";
            string newtext1 = "";
            string[] jpglist = Regex.Split(newtext, System.Environment.NewLine, RegexOptions.IgnoreCase);
            foreach (string row in jpglist)
            {
                showmdwz = row;

                if (showmdwz != ""){
                    string[] fgf = Regex.Split(showmdwz, "/", RegexOptions.IgnoreCase);
                    for (int wzd = 0; wzd < fgf.Length; wzd++)
                    {
                        if (fgf[wzd].IndexOf("?") > 0 || fgf[wzd].IndexOf("?") > 0 || wzd == fgf.Length - 1)
                        {
                            showmdwz = fgf[wzd];
                            break;
                        }
                    }

                // Slashes and parentheses become "?", so the name is cut there. For example,
                // "pic(1).jpg" gives "pic".
                showmdwz = showmdwz.Replace("/", "?");
                showmdwz = showmdwz.Replace("(", "?");
                showmdwz = showmdwz.Replace(")", "?");
                if (showmdwz == "?") { showmdwz = "_.jpg"; }
                if (showmdwz.IndexOf("?") > 0)
                {
                    showmdwz = showmdwz.Substring(0, showmdwz.IndexOf("?"));
                }
            }
                if (showmdwz != "")
                    newtext1 = newtext1 + showmdwz + System.Environment.NewLine;
            }
            return newtext1;
        }
        /// <summary>
        /// Extracts the image URLs from newtext, one per line and without repeated file names. It
        /// removes common size tags and appends ",spt" + weiba to each line. Returns null when no
        /// URL survives.
        /// </summary>
        public string jpg_to_url(string newtext, string baohan,string weiba)
        {
            string neirong ="";
            newtext = newtext.Replace("\r", "");
            newtext = newtext.Replace("\n", "");
            A0daohang ddss = new A0daohang();
            if (newtext.IndexOf("http") > 0)
            {
                // Each match runs lazily from "http" to the first quote, double quote, caret or
                // whitespace. The caret is literal inside the class.
                string wzz = "http(.*?)['\"^\\s]";
                MatchCollection mcc;
                
                mcc = Regex.Matches(newtext, wzz, RegexOptions.IgnoreCase);
                for (int i = 0; i < mcc.Count; i++)
                {
                    //检查字符串是否含有指定类型的图片
                    string jpgmubao = mcc[i].Value.ToLower();
                    if (jpgmubao.IndexOf(".jpg") > 0 || jpgmubao.IndexOf(".gif") > 0 || jpgmubao.IndexOf(".tif") > 0 || jpgmubao.IndexOf(".png") > 0 || jpgmubao.IndexOf(".bmp") > 0 || jpgmubao.IndexOf(".jpeg") > 0)
                    {
                        int len = mcc[i].Value.Length;
                        len = len - 1;
                        // Drops the terminating character that the pattern included.
                        string value1 = mcc[i].Value.Substring(0, len);

                        if (len > 5)
                        {

                             // A dotted segment of 4 to 15 word characters that contains "Q90",
                             // "x" or "jpg" is folded to ".". For example, "abc.400x400.jpg"
                             // becomes "abc.jpg".
                             string wzz2 = "[.]{1}[a-zA-Z0-9_]{4,15}[.]{1}";
                            MatchCollection mcc2;
                            
         mcc2 = Regex.Matches(jpgtofilename(value1), wzz2, RegexOptions.IgnoreCase);
                            if (mcc2.Count > 0)
                            {
                                wzz2 = mcc2[0].Value + "jjjjjjj";
                                if (wzz2.IndexOf("Q90") >= 0 || wzz2.IndexOf("x") >= 0 || wzz2.IndexOf("jpg") >= 0)
                                {
                                    value1 = value1.Replace(mcc2[0].Value, ".");
                                }
                            }

                            int duibilen = jpgtofilename(value1).Length;
                            // A URL is kept only when its file name plus line break is longer than
                            // 20 characters and that name is not already in the list.
                            bool FlagA = duibilen > 20 && neirong.IndexOf(jpgtofilename(value1)) < 1 ;
                            if (FlagA)
                            {
                                neirong = ddss.qutouwei(neirong+System.Environment.NewLine + value1,System.Environment.NewLine,System.Environment.NewLine); 
                            }
                        }
                    }

                }

            }

            // Size tags written without a trailing dot, such as "_120x120", leave "..", which the
            // last two replaces fold back to ".".
            neirong = neirong.Replace("_58*82.", ".");
            neirong = neirong.Replace("_50x50.", ".");
            neirong = neirong.Replace("_60x60.", ".");
            neirong = neirong.Replace("_70x70.", ".");
            neirong = neirong.Replace("_80x80.", ".");
            neirong = neirong.Replace("_115x115.", ".");
            neirong = neirong.Replace("_60x60.", ".");
            neirong = neirong.Replace("_60x60.", ".");
            neirong = neirong.Replace("_400x400.", ".");
            neirong = neirong.Replace("_40x40.", ".");
            neirong = neirong.Replace("_800x800.", ".");
            neirong = neirong.Replace("_100x100.", ".");
            neirong = neirong.Replace("_120x120", ".");
            neirong = neirong.Replace("_332*464", ".");
            neirong = neirong.Replace("_600x600", ".");
            neirong = neirong.Replace("..", ".");
            neirong = neirong.Replace("..", ".");
            if (neirong != null)
            {
                neirong = neirong.Replace(System.Environment.NewLine + System.Environment.NewLine, System.Environment.NewLine);
                neirong = neirong.Replace(System.Environment.NewLine + System.Environment.NewLine, System.Environment.NewLine);
                neirong = neirong.Replace(System.Environment.NewLine + System.Environment.NewLine, System.Environment.NewLine);
                neirong = neirong.Replace(System.Environment.NewLine + System.Environment.NewLine, System.Environment.NewLine);
                if (neirong != null)
                {

                    neirong = neirong.Replace(System.Environment.NewLine + System.Environment.NewLine, System.Environment.NewLine);
                    neirong = neirong.Replace(System.Environment.NewLine + System.Environment.NewLine, System.Environment.NewLine);
                    neirong = (neirong + "{end}").Replace(System.Environment.NewLine + "{end}", "{end}");
                    neirong = (neirong + "{end}").Replace(System.Environment.NewLine + "{end}", "{end}");
                    neirong = (neirong + "{end}").Replace("{end}", "");
                    neirong = ("{str}" + neirong).Replace("{str}" + System.Environment.NewLine, "{str}");
                    neirong = ("{str}" + neirong).Replace("{str}" + System.Environment.NewLine, "{str}");
                    neirong = neirong.Replace("{str}", "");
                }
            }

            // Tags every line, for example "u1,spt00_red" and "u2,spt00_red", so that
            // Save_filename can later read the suffix.
            if (weiba != "" && weiba != null) {
                weiba = weiba.Replace(System.Environment.NewLine, "");
                weiba = weiba.Replace("\n", "");
                weiba = weiba.Replace("\r", "");
                neirong = neirong + ",spt" + weiba;
                neirong = neirong.Replace(System.Environment.NewLine, ",spt" + weiba + System.Environment.NewLine);
                neirong = neirong.Replace(",spt"+weiba+",spt" + weiba, ",spt" + weiba);
                neirong = neirong.Replace(System.Environment.NewLine + System.Environment.NewLine, System.Environment.NewLine);
                neirong = neirong.Replace(System.Environment.NewLine + System.Environment.NewLine, System.Environment.NewLine);
            }
            // The list is discarded when it has no "/" after its first character, which covers an
            // empty list carrying only a tag.
            if (neirong.IndexOf("/") < 1) { neirong = null; }
            return neirong;
        }
        /// <summary>
        /// Returns the color at the same position as SkuId, or "" when SkuId is absent. It strips ?
        /// : &gt; | &lt; " \ / *, which Windows does not allow in file names.
        /// </summary>
        public string yschoose(string[] spSkuId, string[] spColorSize,string SkuId)
        {
            string cs="";
            for (int i = 0; i < spSkuId.Length; i++)
            {
                if (SkuId == spSkuId[i])
                {
                    cs = spColorSize[i];
                    break;
                }
            }
            cs = cs.Replace("?", "");
            cs = cs.Replace(":", "");
            cs = cs.Replace(">", "");
            cs = cs.Replace("|", "");
            cs = cs.Replace("<", "");
            cs = cs.Replace("\"", "");
            cs = cs.Replace("\\", "");
            cs = cs.Replace("/", "");
            cs = cs.Replace("*", "");
            cs = cs.Replace(":", "");
            return cs;
        }
    }
}
