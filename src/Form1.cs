/*
 * Downloads the product images of one product page into a folder on disk. At startup Form1_Load_1
 * checks a stored licence value and a 15-second timer keeps polling a server for a version marker
 * until usr.zt becomes 1. A click on the collect button resets the counters, checks the URL and
 * save folder, and calls PageLoad. PageLoad asks the vendor server for status text keyed by the
 * disk serial, fetches the product page, and passes it through yijianxiazai to alidownload.
 * alidownload gets link and name arrays from A0daohang into pub and starts one asynchronous
 * WebClient download per link. OnDownloadFileCompleted counts each result against totalFileCount
 * to drive the progress bar, the status label and the button text.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Management;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
namespace lansalor
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Address shown in the embedded browser. PageLoad replaces it with the text the server
        /// puts between its ad markers.
        /// </summary>
        private string xturl = "http://lansalor.example/ard.html";
        /// <summary>
        /// Folder-name prefix for hosts that xmulu has no dedicated branch for. bt3_Click sets it
        /// from the URL, and xmulu adds it before the extracted id.
        /// </summary>
        private string showmulu = "";
        /// <summary>
        /// Product id of the current page. bt3_Click clears it and xmulu fills it. cheackneirong
        /// skips all filtering while it is empty.
        /// </summary>
        private string itemid = "";
        /// <summary>
        /// Downloads that finished without error. bt3_Click resets it, and OnDownloadFileCompleted
        /// increments it on the UI thread.
        /// </summary>
        private int finishFileCount;
        /// <summary>
        /// Downloads whose completion event carried an error. Together with finishFileCount it
        /// decides when a batch is complete.
        /// </summary>
        private int failFileCount;
        /// <summary>
        /// Number of entries in pub.fie_ddr for the current batch, empty entries included. It is
        /// the denominator for progress.
        /// </summary>
        private int totalFileCount;
        public int process_start = 0;
        public int process_tol = 0;
        public Form1()
        {
            InitializeComponent();
        }

        private void down_lansalor(string str)
        {
        }
        /// <summary>
        /// Runs one collect request from start to finish. It queries the vendor server, which can
        /// block the request or change the ad page. It then downloads the product page at tb1 and
        /// hands that HTML on to yijianxiazai.
        /// </summary>
        private void PageLoad(string str)
        {
            prgb1.Visible = true;
            string url = tb1.Text;
            string serverurl = "";
            string shtml = "";
            try
            {

                // The hard disk serial is appended as the key. If it cannot be read, the URL is
                // sent without one.
                serverurl = "http://lansalor.example/link_zs.html?key=";
                try
                {
                    serverurl += GetHardDiskID();
                }
                catch { }
                try
                {
                    // If the main host throws, the same request goes to a second host. If both
                    // fail, shtml stays empty and the version check below rejects it.
                    shtml = lansalorurllong(serverurl);
                }
                catch
                {
                    try
                    {
                        serverurl = "http://t.lansalor.example/link_zs.html?key=";
                        shtml = lansalorurllong(serverurl);
                    }
                    catch
                    { }
                }
                // The two-character prefix puts any real marker at index 2 or later, so a result
                // below 1 means the marker is missing. For example, an empty reply becomes "11"
                // and IndexOf gives -1.
                shtml = "11" + shtml;
                // Without the expected version marker the user is sent to the download page and
                // nothing is downloaded.
                if (shtml.IndexOf("{(*2015.9.1*)}") < 1)
                {
                    MessageBox.Show("请下载最新版本！");
                    try
                    {
                        System.Diagnostics.Process.Start("http://lansalor.example/softdown2015.html");
                    }
                    catch
                    {
                        MessageBox.Show("请到官网下载lansalor.example");
                    }
                    return;
                }
                // An error block from the server shows the text after the marker and stops the
                // request.
                if (shtml.IndexOf("{errshow}") > 1)
                {
                    // Nine is the length of "{errshow}". For "11{errshow}Busy", the marker is at 2
                    // and the text taken starts at 11, giving "Busy".
                    shtml = shtml.Substring(shtml.IndexOf("{errshow}") + 9, shtml.Length - (shtml.IndexOf("{errshow}") + 9));
                    MessageBox.Show(shtml);
                    System.Diagnostics.Process.Start("http://lansalor.example/softdown2015.html");
                    return;
                }
                // Both markers must be present. The text between them becomes the new ad address.
                // Eight is the length of "{adshow}".
                if (shtml.IndexOf("{adshow}") > 1 && shtml.IndexOf("{endadshow}") > 1)
                {
                    // For "11{adshow}X{endadshow}", the start is 2+8=10 and the length is 11-10=1,
                    // so xturl becomes "X".
                    xturl = shtml.Substring(shtml.IndexOf("{adshow}") + 8, shtml.IndexOf("{endadshow}") - (shtml.IndexOf("{adshow}") + 8));
                    if (shtml.IndexOf("{adshow}") > 1 && shtml.IndexOf("{endadshow}") > 1 && xturl == "" || xturl == "http://lansalor.example/ard.html")
                    {
                        webb1.Navigate("http://lansalor.example/ard.html");
                        webb1.Visible = true;
                        label1.Visible = false;
                    }
                }
            }
            catch
            {
                // Any unexpected failure in the server step ends up here. The button is relabelled
                // so the user can try again.
                MessageBox.Show("服务器忙，请稍后再试！");
                bt3.Text = "重试";
                prgb1.Visible = false;
                return;
            }
            // The browser address is padded with slashes so that taking its first 22 characters
            // cannot throw on a short or empty address.
            if (xturl.Length > 22)
            {
                if (xturl != "http://lansalor.example/ard.html" && (webb1.Url.ToString() + "////////////////////////////////////////").Substring(0, 22) != "http://lansalor.example" && xturl.Substring(0, 22) == "http://lansalor.example")
                {
                    webb1.Navigate(xturl);
                    webb1.Visible = true;
                    label1.Visible = false;
                }
            }
            int i;
            try
            {
                for (i = 0; i < 2000; i++)
                {
                    shtml = shtml.Replace("src=\"//", "src=\"http//");
                }
            }
            catch
            {
                MessageBox.Show("下载失败！");
                prgb1.Visible = false;
                return;
            }
            // The product page is fetched again here. The server reply in shtml is discarded
            // before this point.
            A0daohang getwebadd = new A0daohang();
            url = tb1.Text;
            shtml = "";
            try
            {
                // If the page cannot be fetched, the user is told the address is invalid and no
                // download starts.
                shtml = getwebadd.GetHttp(url);
            }
            catch
            {
                MessageBox.Show("地址无效");
                return;
            }
            yijianxiazai(shtml, url, "");
        }
        /// <summary>
        /// Turns the page HTML into downloads. A0daohang.dydh fills pub.fie_ddr (addresses) and
        /// pub.fie_name (file names) in parallel. Each non-empty address is then started into the
        /// folder from load_path. A request to the vendor server is always made at the end,
        /// whatever happened before.
        /// </summary>
        public void alidownload(string shtml, string url, string path_df)
        {
            A0daohang getwebadd = new A0daohang();
            bool hasLinks = false;
            string savepath = null;
            try
            {
                // A false return or an exception both leave hasLinks false. The null check below
                // still runs either way.
                if (getwebadd.dydh(shtml, url))
                {
                    hasLinks = true;
                }
            }
            catch
            {
                MessageBox.Show("下载错误，重试");
                hasLinks = false;
            }
            // A null address array means the page produced no links. In that case savepath stays
            // null and creat_path is skipped.
            if (pub.fie_ddr == null)
            {
                MessageBox.Show("未发现匹配链接");
                hasLinks = false;
            }
            else
            {
                // process_tol holds the last index, one less than the array length.
                process_tol = pub.fie_ddr.Length - 1;
                savepath = getwebadd.load_path(loadfile.lansalorset("0", "", ""), url);
            }
            if (hasLinks)
            {
                // If the folder cannot be created, creat_path only shows a message. The downloads
                // below still try to write there.
                creat_path(savepath);
                // An array with a single entry is treated as empty. For example, Length 1 shows
                // "nothing to download", while Length 5 starts up to five downloads.
                if (pub.fie_ddr.Length > 1)
                {
                    // Set before any download starts, because completion events compare against
                    // it.
                    totalFileCount = pub.fie_ddr.Length;
                    prgb1.Visible = true;
                    for (int i = 0; i < pub.fie_ddr.Length; i++)
                    {
                        // Empty addresses are skipped, but they still count in totalFileCount.
                        if (pub.fie_ddr[i] != "")
                        {
                            DownloadFileas(pub.fie_ddr[i], pub.fie_name[i], savepath);
                        }
                    }
                }
                else
                {
                    MessageBox.Show("未发现符合要求下载内容");
                }
            }
            string version = "";
            if (version == "" || version == null) { version = "tldusertest"; }
            // The key is the disk serial. If reading it fails, the request goes out without a key.
            string getchacagehttp = "http://t.lansalor.example/link_zs.asp?v=snyg20150919&key=";
            try
            {
                getchacagehttp += GetHardDiskID();
            }
            catch { };
            // Saved as version.ini in the current directory. DownloadFileas does not attach a
            // completion handler for that name, so the request never changes the counters.
            DownloadFileas(getchacagehttp, "version.ini", System.Environment.CurrentDirectory);
        }
        /// <summary>
        /// Loads the saved output folder into tb2 and falls back to the desktop if it is empty. It
        /// then starts alidownload with the page HTML.
        /// </summary>
        public void yijianxiazai(string shtml, string url, string zt)
        {
            // Mode "0" fills tb2 as a side effect. The value returned is the settings-file path,
            // not the folder.
            string savepath = readandsavepath("0", "", "gbk");
            if (tb2.Text == "") { tb2.Text = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop); }
            alidownload(shtml, url, savepath);
        }
        /// <summary>
        /// Cuts the image-list fragments out of page HTML. It first picks a host-specific block
        /// selected from the URL in tb1. It then gathers successive &lt;ul&gt; blocks when the page
        /// has the image-host path. A final fallback anchors on the first upload path instead.
        /// </summary>
        public string neirong_titlejpg(string newtext)// 识别页面内容中的图片链接 
        {
            string str = "";
            string str_day = "";
            string ststr = "";
            try
            {
                System.IO.File.WriteAllText(@"d:\text.txt", newtext, System.Text.Encoding.GetEncoding("gbk"));
                System.Diagnostics.Process.Start(@"d:\text.txt");
            }
            catch { }
            // Each pattern runs greedily to the end of the text. The result is cut back to its
            // first </ul> below.
            if (tb1.Text.IndexOf("1688.com") > 0)
            {
                string strRegex = "<i.*图片可放大.*</i>(.|\\n)*(</ul>)+?";
                System.Text.RegularExpressions.MatchCollection mat = System.Text.RegularExpressions.Regex.Matches(newtext, strRegex, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                if (mat.Count > 0)
                {
                    str += mat[0].Value;
                }
            }
            else if (tb1.Text.IndexOf("taobao.com") > 0)
            {
                string strRegex = "id=\"detail\"(.|\\n)*(</ul>)+?";
                System.Text.RegularExpressions.MatchCollection mat = System.Text.RegularExpressions.Regex.Matches(newtext, strRegex, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                if (mat.Count > 0)
                {
                    str += mat[0].Value;
                }
            }
            else if (tb1.Text.IndexOf("tmall.com") > 0)
            {
                string strRegex = "class=\"tb-selected[^>]*?>(.|\\n)*</ul>";
                System.Text.RegularExpressions.MatchCollection mat = System.Text.RegularExpressions.Regex.Matches(newtext, strRegex, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                if (mat.Count > 0)
                {
                    str += mat[0].Value;
                }
            }
            // The first block is kept up to and including its first </ul>, then removed from
            // newtext so the later scans cannot pick it up again.
            if (str.IndexOf("</ul>") > 0)
            {
                str = str.Substring(0, str.IndexOf("</ul>") + 5);
            }
            if (str.IndexOf("</ul>") > 0)
            {
                newtext = newtext.Replace(str, "");
            }
            ststr = str;
            string newtextday = "";
            // A block with no "jpg" and no "cdn.com" text is dropped. The <ul> passes below can
            // still supply images.
            if (ststr.IndexOf("jpg") < 0 && ststr.IndexOf("cdn.com") < 0) { str = ""; }
            // Only pages that contain this path go through the <ul> collection.
            if (newtext.IndexOf("cdn.com/bao") > 0)
            {
                string strRegex = "<ul>(.|\\n)*(</ul>)?";
                System.Text.RegularExpressions.MatchCollection mat = System.Text.RegularExpressions.Regex.Matches(newtext, strRegex, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                if (mat.Count > 0)
                {
                    str_day = mat[0].Value.Substring(0, mat[0].Value.IndexOf("</ul>") + 5);
                    ststr = str_day;
                    if (str_day.IndexOf(".jpg") < 0) { ststr = ""; }
                }
                if (newtextday != "" && str_day != "" && newtextday != str_day)
                {
                    newtextday = newtextday.Replace(str_day, "");
                }
                str += ststr;
                newtextday = newtext;
                // Each pass takes the first "<ul" through its first "</ul>" in the remaining text.
                // It keeps the block only if it contains ".jpg", then removes it. The loop stops
                // after 20 passes or when no block is found.
                for (int i = 0; i < 20; i++)
                {
                    if (newtextday.IndexOf("cdn.com/bao") > 0)
                    {
                        str_day = "";
                        if (newtextday.IndexOf("</ul>") > 0 && newtextday.IndexOf("jpg") > 0)
                        {
                            strRegex = "<ul(.|\\n)*(</ul>)?";
                            mat = System.Text.RegularExpressions.Regex.Matches(newtextday, strRegex, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                            if (mat.Count > 0)
                            {
                                str_day = mat[0].Value.Substring(0, mat[0].Value.IndexOf("</ul>") + 5);
                                ststr = str_day;
                                if (str_day.IndexOf(".jpg") < 0) { ststr = ""; }
                            }
                            if (newtextday != "" && str_day != "" && newtextday != str_day)
                            {
                                newtextday = newtextday.Replace(str_day, "");
                            }
                        }
                        str += ststr;
                        if (str_day != "") { newtextday = newtextday.Replace(str_day, ""); }
                        if (str_day == "") { break; }
                    }
                }
                // When the upload path appears more than 500 characters in, the result collected
                // so far is discarded. The search restarts from a tag put in place of 450
                // characters that begin 500 before the first "cdn.com/bao/uploaded/".
                if (newtextday.IndexOf("alicdn.com/bao/uploaded") > 500)
                {
                    str = "";
                    // For example, if the path starts at index 1200, characters 700 through 1149
                    // are replaced by the tag.
                    string strRegexall = newtextday.Substring(newtextday.IndexOf("cdn.com/bao/uploaded/") - 500, 450);
                    newtextday = newtextday.Replace(strRegexall, "tagmark180000000000");
                    strRegexall = "tagmark180000000000";
                    strRegex = strRegexall + "(.|\n)*(</ul>)?";
                    mat = System.Text.RegularExpressions.Regex.Matches(newtextday, strRegex, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                    if (mat.Count > 0 && mat[0].Value.IndexOf("<li") > 0 && mat[0].Value.IndexOf("</ul>") > 0)
                    {
                        str += mat[0].Value.Substring(0, mat[0].Value.IndexOf("</ul>") + 5);
                    }
                    // An empty result at this point is replaced by a fixed marker string, so
                    // callers can tell this case apart from no match.
                    if (str == "") { str = "cuole1688"; }
                    str = str.Replace(strRegexall, "");
                }
            }
            return str;
        }
        /// <summary>
        /// Creates the folder if it is missing. Errors are reported in a message box instead of
        /// being thrown, unlike checkpath.
        /// </summary>
        public void creat_path(string str)
        {
            if (!Directory.Exists(str))
            {
                //建立目录
                try { Directory.CreateDirectory(str); }
                catch { MessageBox.Show("目录路径错误！"); }
            }
        }
        /// <summary>
        /// Finds description-host URLs in page text. Each distinct one that passes Validatedata is
        /// fetched through GetHttpWebRequest, and the bodies are joined with "&lt;br&gt;". A failed
        /// fetch still adds an empty entry.
        /// </summary>
        public string neirong_GetHttpWebRequest(string newtext)// 识别页面内容中的图片链接
        {
            string str = "";
            string str2 = "";
            string get = "";
            string result = "";
            // The match ends at the first quote, whitespace or '^' character. That last character
            // is cut off below.
            string strRegex = "http://dsc.taobaocdn.com(.*?)[\"\'^\\s]";
            if (newtext.IndexOf("http://dsc.taobaocdn.com") > 0)
            {
                System.Text.RegularExpressions.MatchCollection mat = System.Text.RegularExpressions.Regex.Matches(newtext, strRegex, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                for (int i = 0; i < mat.Count; i++)
                {
                    int j = mat[i].Value.Length;
                    j--;
                    // The duplicate test is a substring search over everything already taken. A
                    // URL that is a prefix of an earlier one is therefore skipped too.
                    if (j > 5 && ("1" + mat[i].Value).IndexOf("http") > 0 && get.IndexOf(mat[i].Value.Substring(0, j)) < 0)
                    {
                        get += mat[i].Value.Substring(0, j);
                        str2 = mat[i].Value.Substring(0, j);
                        if (Validatedata(str2))
                        {
                            try
                            {
                                str = GetHttpWebRequest(mat[i].Value.Substring(0, j));
                            }
                            catch { str = ""; }
                            result = result + str + "<br>";
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// The pattern has no anchors. Any string that contains an http(s) address followed by a
        /// host-like part passes.
        /// </summary>
        public bool Validatedata(string input)
        {
            return Regex.IsMatch(input, @"http(s)?://([\w+\.])+[\w-]+(//[\w\-.//?%&=]*)?");
        }
        /// <summary>
        /// Picks image URLs out of text, one per line. It drops size suffixes, requires a long file
        /// name or one of a few image hosts, excludes several host paths, and skips file names
        /// already in the list.
        /// </summary>
        public string jpgtourl(string newtext)// 字符串中的图片链接 
        {
            string str = "";
            int li1 = newtext.IndexOf("<a ");
            // Closing parentheses get a quote in front, so an address inside url(...) ends at that
            // quote for the regex below.
            newtext = newtext.Replace(")", "\")");
            if (newtext.IndexOf("http") > 0)
            {
                string strRegex = "http(.*?)['\"^\\s]";
                System.Text.RegularExpressions.MatchCollection mat = System.Text.RegularExpressions.Regex.Matches(newtext, strRegex, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                for (int i = 0; i < mat.Count; i++)
                {
                    string s2 = mat[i].Value.ToLower();
                    // The extension test runs on a lowercased copy, so ".JPG" and ".jpg" both
                    // pass.
                    if (s2.IndexOf(".jpg") > 0 || s2.IndexOf(".gif") > 0 || s2.IndexOf(".tif") > 0 || s2.IndexOf(".png") > 0 || s2.IndexOf(".bmp") > 0 || s2.IndexOf(".jpeg") > 0)
                    {
                        int jj = mat[i].Value.Length;
                        jj--;
                        string s = mat[i].Value.Substring(0, jj);
                        if (jj > 5)
                        {
                            // A thumbnail suffix is cut back to the base file: "a.jpg_400x400.jpg"
                            // becomes "a.jpg".
                            s = s.Replace(".jpg_400x400.", ".");
                            // Looks for a dot-bounded segment of 4 to 15 word characters in the
                            // file name, such as ".760x760." in "p.760x760.jpg".
                            strRegex = "[.]{1}[a-zA-Z0-9_]{4,15}[.]{1}";
                            System.Text.RegularExpressions.MatchCollection mat2 = System.Text.RegularExpressions.Regex.Matches(jpgtofilename(s), strRegex, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                            if (mat2.Count > 0)
                            {
                                strRegex = mat2[0].Value + "jjjjjjj";
                                // Such a segment is collapsed to a single dot when it contains
                                // "Q90", "x" or "jpg". For example, "p.760x760.jpg" becomes
                                // "p.jpg". The replacement applies to the whole URL.
                                if (strRegex.IndexOf("Q90") >= 0 || strRegex.IndexOf("x") >= 0 || strRegex.IndexOf("jpg") >= 0) { s = s.Replace(mat2[0].Value, "."); }
                            }
                            int s5 = jpgtofilename(s).Length;
                            // s5 counts the trailing line break that jpgtofilename appends. The
                            // duplicate test looks for the file name in the list, not the whole
                            // URL.
                            if ((s2.IndexOf("aliimg.com/img/ibank") > 0 || s5 > 25 || s2.IndexOf("aobaocdn.com/imgextra") > 0) && str.IndexOf(jpgtofilename(s)) < 1 && s.IndexOf(".alicdn.com/tps") < 0 && s.IndexOf("taobaocdn.com/app") < 0 && s.Length < 500 && s.IndexOf("img.taobao.com") < 0 && s.IndexOf(".summ.jpg") < 0)
                            {
                                str += s + System.Environment.NewLine;
                            }
                        }
                    }
                }
            }
            return str;
        }
        /// <summary>
        /// Maps each line of URLs to a bare file name and returns the names, each followed by a
        /// line break. Empty lines are skipped.
        /// </summary>
        public string jpgtofilename(string newtext)// 根据链接转变为文件名
        {
            string str = "";
            string str2 = "";
            // Splitting on the platform newline keeps lines that end in a bare '\n' joined
            // together.
            string[] strs = System.Text.RegularExpressions.Regex.Split(newtext, System.Environment.NewLine, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            foreach (string strss in strs)
            {
                str = strss;
                if (str != "")
                {
                    string[] strss2 = System.Text.RegularExpressions.Regex.Split(str, "/", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                    for (int i = 0; i < (strss2.Length); i++)
                    {
                        if (strss2[i].IndexOf("?") > 0 || strss2[i].IndexOf("?") > 0 || i == (strss2.Length - 1))
                        {
                            str = strss2[i];
                            break;
                        }
                    }
                    str = str.Replace("/", "?");
                    str = str.Replace("(", "?");
                    str = str.Replace(")", "?");
                    // A URL that ends in "/" yields an empty last segment. A lone "?" is given a
                    // fixed name here.
                    if (str == "?")
                    {
                        str = "_.jpg";
                    }
                    // The query is cut off, so "b.jpg?x=1" becomes "b.jpg". A name that starts
                    // with '?' is kept whole.
                    if (str.IndexOf("?") > 0) { str = str.Substring(0, str.IndexOf("?")); }
                }
                if (str != "") { str2 += str + System.Environment.NewLine; }
            }
            return str2;
        }
        /// <summary>
        /// Starts one asynchronous download to savepath\fileName. Completion is reported through
        /// OnDownloadFileCompleted, except for version.ini. After a fixed year every call first
        /// asks the user how to go on.
        /// </summary>
        public void DownloadFileas(string address, string fileName, string savepath)//后台下载文件
        {
            System.Net.WebClient webClient1;
            string filePath = savepath + "\\" + fileName;
            // Collapses doubled backslashes. Two passes turn a run of four into two and then one,
            // as in "C:\o\\\\a.jpg" to "C:\o\a.jpg".
            filePath = filePath.Replace("\\\\", "\\");
            filePath = filePath.Replace("\\\\", "\\");
            // If the combined path resolves outside savepath, for example a name containing "..\",
            // nothing is downloaded.
            if (!IsInsideFolder(savepath, filePath))
            {
                return;
            }
            // Abort ends the process, Retry skips this file, and Ignore goes on with the download
            // as usual.
            if (DateTime.Now.Year > 2015)
            {
                DialogResult result1 = MessageBox.Show("版本已升级，想下载最新版本", "版本错误", MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Error);
                if (result1 == DialogResult.Abort)
                {
                    MessageBox.Show("点击了按钮”终止“，程序将自动关闭退出");
                    Environment.Exit(0);
                    return;
                }
                else if (result1 == DialogResult.Retry)
                {
                    MessageBox.Show("点击了按钮”重试“，建议你下载最新版本再试");
                    return;
                }
                else if (result1 == DialogResult.Ignore)
                {
                    MessageBox.Show("点击了按钮”忽略“，下载文件可能不完整（最多下载6张）");
                    // The count guard only skips new downloads once successes already exceed the
                    // batch size.
                    if (finishFileCount <= totalFileCount)
                    {
                        webClient1 = new System.Net.WebClient();
                        // The "1" prefix makes any match index at least 1, so a value of 0 or less
                        // means the path does not end in version.ini. Only those other downloads
                        // report progress.
                        if (("1" + filePath + "{tld}").IndexOf("version.ini{tld}") <= 0)
                        {
                            webClient1.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(OnDownloadFileCompleted);
                        }
                        webClient1.DownloadFileAsync(new Uri(address), filePath);
                    }
                }
            }
            else
            {
                if (finishFileCount <= totalFileCount)
                {
                    webClient1 = new System.Net.WebClient();
                    if (("1" + filePath + "{tld}").IndexOf("version.ini{tld}") <= 0)
                    {
                        webClient1.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(OnDownloadFileCompleted);
                    }
                    webClient1.DownloadFileAsync(new Uri(address), filePath);
                }
            }
        }
        /// <summary>
        /// Checks whether filePath resolves inside folder. A separator is added to the root so that
        /// "C:\out" does not match "C:\outer\x". The comparison ignores case, and any path error
        /// counts as outside.
        /// </summary>
        private static bool IsInsideFolder(string folder, string filePath)
        {
            try
            {
                // An empty folder becomes "\", the root of the current drive.
                string root = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "\\" : folder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                string full = Path.GetFullPath(filePath);
                return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// WebClient raises this on the context that started the download, here the UI thread. That
        /// lets it update the counters and controls without locking.
        /// </summary>
        private void OnDownloadFileCompleted(object sender, AsyncCompletedEventArgs e)//下载完成事件
        {
            // Each finished download, successful or failed, counts exactly once.
            if (e.Error != null) { failFileCount++; } else { finishFileCount++; }
            if (totalFileCount > 0)
            {
                // The batch is complete once successes plus failures reach the total. For example,
                // 7 finished plus 3 failed out of 10 is complete, at 70 percent.
                if (finishFileCount + failFileCount >= totalFileCount)
                {
                    bt3.Text = "采集";
                    // Integer percentage. The bar is only updated below 100, so the last value
                    // shown is the one before completion.
                    if (finishFileCount * 100 / totalFileCount < 100)
                    {
                        prgb1.Value = finishFileCount * 100 / totalFileCount;
                    }
                    lb5.Text = " 下载完毕！" + finishFileCount.ToString() + "/" + totalFileCount.ToString();
                    string datapath = tb2.Text;
                    A0daohang getwebadd = new A0daohang();
                    // The folder offered to the user is rebuilt from tb2 and the item id of tb1,
                    // not from the save path used for the downloads.
                    datapath = datapath + "\\" + getwebadd.base_item_id(tb1.Text);
                    // The folder is offered only when at least one file succeeded.
                    if (finishFileCount > 0 && finishFileCount - totalFileCount < 1)
                    {
                        if (MessageBox.Show("是否打开下载目录\n\n" + datapath, "下载完成！", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            System.Diagnostics.Process.Start("explorer.exe", datapath);
                        }
                    }
                    lb6.Text = "";
                    prgb1.Visible = false;
                }
                else
                {
                    // The button shows "..." while more than two files remain, which bt3_Click
                    // treats as busy. With 10 total and 8 done it is enabled again.
                    if (totalFileCount - finishFileCount <= 2)
                    {
                        bt3.Text = "采集";
                    }
                    else
                    {
                        bt3.Text = "...";
                    }
                    if (finishFileCount * 100 / totalFileCount < 100)
                    {
                        prgb1.Value = finishFileCount * 100 / totalFileCount;
                    }
                    lb5.Text = "已经转入后台下载：" + "完成文件下载" + finishFileCount.ToString() + "/" + totalFileCount.ToString();
                }
            }
        }
        /// <summary>
        /// Creates the folder if it is missing. Unlike creat_path, errors go to the caller, which
        /// bt3_Click relies on to reject a bad path.
        /// </summary>
        private void checkpath(string str)
        {
            //判断 文件夹 是否存在　　　　
            if (!Directory.Exists(str))
            {
                //建立文件夹
                Directory.CreateDirectory(str);
            }
        }
        /// <summary>
        /// Works on files in a settings folder under Documents, created on first use. The mode
        /// string picks the action. "0" loads the saved output folder into tb2, "1" to "3" write
        /// neirong to a file, "4" only returns a path, and any other mode returns "".
        /// </summary>
        private string readandsavepath(string str, string neirong, string tcoding)//读取路径并保存路径
        {
            string myPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            myPath = myPath + @"\tulaodi";
            string Path = "";
            if (!Directory.Exists(myPath))
            {
                Directory.CreateDirectory(myPath);
            }
            switch (str)
            {
                // Returns the settings-file path. The folder itself goes into tb2, or the desktop
                // path if no settings file exists yet.
                case "0":
                    Path = myPath + @"\tulaodiset.ini";
                    myPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
                    if (File.Exists(Path))
                    {
                        tb2.Text = File.ReadAllText(Path, System.Text.Encoding.GetEncoding("gb2312"));
                    }
                    else
                    {
                        tb2.Text = myPath;
                    }
                    break;
                // Modes "1" and "2" overwrite their file with neirong in GB2312 and return the
                // file path.
                case "1":
                    Path = myPath + @"\st2.txt";
                    File.WriteAllText(Path, neirong, System.Text.Encoding.GetEncoding("GB2312"));
                    break;
                case "2":
                    Path = myPath + @"\st3.laodi";
                    File.WriteAllText(Path, neirong, System.Text.Encoding.GetEncoding("GB2312"));
                    break;
                // Saves neirong as the output folder and returns neirong itself, so callers can
                // assign the result back to tb2.
                case "3":
                    Path = myPath + @"\tulaodiset.ini";
                    File.WriteAllText(Path, neirong, System.Text.Encoding.GetEncoding("GB2312"));
                    Path = neirong;
                    break;
                // Only builds the path. No file is read or written.
                case "4":
                    Path = myPath + @"\link.temp";
                    break;
                default:
                    break;
            }
            return Path;
        }
        /// <summary>
        /// GET request decoded as GBK, with a 60-second timeout, used for the vendor server.
        /// Network or HTTP errors are thrown to the caller.
        /// </summary>
        private string lansalorurllong(string url)
        {
            Uri u = new Uri(url);
            HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(u);
            //设置登录超时时间60秒
            request.Timeout = 60000;
            //设置客户端代理类型
            request.UserAgent = @"User-Agent:Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; .NET CLR 1.0.3705";
            request.Accept = @"*/*";
            request.KeepAlive = true;
            request.Headers.Add("Accept-Language", "zh-cn,en-us;q=0.5");

            HttpWebResponse response = (HttpWebResponse)request.GetResponse();
            //注意此处使用的是GetResponseStream方式，显然比WebClient要快
            Stream s = response.GetResponseStream();
            // The body is always read as GBK, whatever charset the response declares.
            StreamReader reader = new StreamReader(s, Encoding.GetEncoding("gbk"));
            string st;

            st = reader.ReadToEnd();
            reader.Close();
            s.Close();
            response.Close();
            return st;
        }
        /// <summary>
        /// Same request as lansalorurllong, but with a 10-second timeout.
        /// </summary>
        private string lansalorurl(string url)
        {
            Uri u = new Uri(url);
            HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(u);
            //设置登录超时时间10秒
            request.Timeout = 10000;
            //设置客户端代理类型
            request.UserAgent = @"User-Agent:Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; .NET CLR 1.0.3705";
            request.Accept = @"*/*";
            request.KeepAlive = true;
            request.Headers.Add("Accept-Language", "zh-cn,en-us;q=0.5");

            HttpWebResponse response = (HttpWebResponse)request.GetResponse();
            //注意此处使用的是GetResponseStream方式，显然比WebClient要快
            Stream s = response.GetResponseStream();
            StreamReader reader = new StreamReader(s, Encoding.GetEncoding("gbk"));
            string st;

            st = reader.ReadToEnd();
            reader.Close();
            s.Close();
            response.Close();

            return st;
        }
        /// <summary>
        /// 通过url获得网站整页代码
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        private string GetHttpWebRequest(string url)
        {
            // Same request as lansalorurl, but the body goes through cheackneirong before it is
            // returned.
            string strResult = "";
            //打开请求url
            Uri u = new Uri(url);
            HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(u);
            //设置登录超时时间10秒
            request.Timeout = 10000;
            //设置客户端代理类型
            request.UserAgent = @"User-Agent:Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; .NET CLR 1.0.3705";
            request.Accept = @"*/*";
            request.KeepAlive = true;
            request.Headers.Add("Accept-Language", "zh-cn,en-us;q=0.5");

            HttpWebResponse response = (HttpWebResponse)request.GetResponse();
            //注意此处使用的是GetResponseStream方式，显然比WebClient要快
            Stream s = response.GetResponseStream();
            StreamReader reader = new StreamReader(s, Encoding.GetEncoding("gbk"));//gb2312
            string st;
            st = reader.ReadToEnd();
            strResult = st;
            reader.Close();
            s.Close();
            response.Close();
            return cheackneirong(strResult);
        }
        /// <summary>
        /// Downloads to a fixed file under Documents and reads it back with the given encoding.
        /// Each call overwrites the previous result.
        /// </summary>
        public static string Reader_Html(string url, Encoding bm)
        {
            WebClient client = new WebClient();
            string myPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            myPath = myPath + @"\st3.laodi";
            client.DownloadFile(url, myPath);
            string neirong = File.ReadAllText(myPath, bm);
            return neirong;
        }
        private void Form1_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Removes anchor elements that look like product links but do not point at the current
        /// itemid. Nothing is removed while itemid is empty or 80 characters or longer.
        /// </summary>
        private string cheackneirong(string newtext)
        {
            string strRegex = "<a\\s*[^>]*>([\\s\\S]+?)</a>";
            System.Text.RegularExpressions.MatchCollection mat = System.Text.RegularExpressions.Regex.Matches(newtext, strRegex, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            for (int i = 0; i < mat.Count; i++)
            {
                // Only anchors longer than 83 characters are considered. Shorter links always
                // stay.
                if (itemid != "" && mat[i].Value.Length - 3 > 80 && itemid.Length < 80)
                {
                    strRegex = mat[i].Value;
                    bool isItemLink = strRegex.IndexOf("detail") > 0 || strRegex.IndexOf("item") > 0;
                    if (isItemLink)
                    {
                        // A link counts as the current product when it has "&id=" or "?id="
                        // followed by the id, or the id followed by ".html".
                        isItemLink = strRegex.IndexOf("&id=" + itemid) > 0 || strRegex.IndexOf("?id=" + itemid) > 0 || strRegex.IndexOf(itemid + ".html") > 0;
                        if (!isItemLink)
                        {
                            // Replace removes every copy of this anchor text from the page, not
                            // only this occurrence.
                            newtext = newtext.Replace(mat[i].Value, "");
                        }
                    }
                }
            }
            return newtext;
        }
        /// <summary>
        /// Resets the per-batch state, rejects a click while a batch is still busy, checks the save
        /// folder and the URL host, and then runs PageLoad.
        /// </summary>
        private void bt3_Click(object sender, EventArgs e)
        {
            prgb1.Value = 0;
            itemid="";
            // "..." is only set by OnDownloadFileCompleted while more than two files remain.
            if (bt3.Text == "...") { MessageBox.Show("操作频繁或程序正在下载，请稍后再试！"); return; }
            bt3.Text = "采集";
            // The counters must be zero before PageLoad starts the next batch, or the completion
            // check would count old results.
            finishFileCount = 0;
            failFileCount = 0;
            string url = tb1.Text;
            // An empty folder is not rejected here. checkpath("") then throws and the catch below
            // stops the click.
            if (tb2.Text == "") { MessageBox.Show("选择保存路径！"); }
            try { checkpath(tb2.Text); }
            catch { MessageBox.Show("目录路径错误！"); return; }
            // Only URLs of the supported product host go on. A URL that starts with the host text
            // itself, at index 0, is rejected too.
            if (url.IndexOf("product.suning.com") <= 0)
            { MessageBox.Show("系统目前只支持：苏宁易购单品"); return; }
            // Cleared on every click, so a prefix from an earlier URL cannot carry over into
            // xmulu.
            showmulu = "";
            if (url.IndexOf("tw.taobao.com/item") > 0) { showmulu = "taobao_tw"; }
            Boolean yestmall = (url.IndexOf("tw.taobao.com/item") > 0) || (url.IndexOf("item.taobao.com") > 0) || (url.IndexOf("detail.tmall") > 0) || (url.IndexOf("detail.1688.com") > 0) || (url.IndexOf(".tmall.hk") > 0) || (url.IndexOf("tw.taobao.com/item") > 0) || (url.IndexOf("item.jd.com") > 0) || (url.IndexOf("item.yhd.com") > 0) || (url.IndexOf("vip.com/detail") > 0) || (url.IndexOf("product.suning.com") > 0) || (url.IndexOf("detail.tmall.hk") > 0);
            if (url.IndexOf("tw.taobao.com/item") > 0) { showmulu = "taobao_tw"; }
            if (url.IndexOf("detail.tmall.hk") > 0) { showmulu = "tmall_hk"; }
            if (yestmall == false)
            {
                if (MessageBox.Show("您输入的单品地址不符合规范\n\n是否继续下载?", "地址错误：", MessageBoxButtons.YesNo) != DialogResult.Yes) { return; }
            }
            prgb1.Visible = true;
            PageLoad(url);
        }
        /// <summary>
        /// Returns the Date attribute of the first UpdateTime element in Dir\AutoUpdater.xml.
        /// Returns "" when the file or element is missing, and null when the element has no Date.
        /// </summary>
        private string GetTheLastUpdateTime(string Dir)
        {
            string strDate = "";
            string fileName = Dir + "\\AutoUpdater.xml";
            if (!File.Exists(fileName))
            {
                return strDate;
            }
            FileStream fs = new FileStream(fileName, FileMode.Open);
            System.Xml.XmlTextReader xmlReader = new System.Xml.XmlTextReader(fs);
            // With no resolver, the reader does not fetch external entities or DTDs that the file
            // refers to.
            xmlReader.XmlResolver = null;
            while (xmlReader.Read())
            {
                if (xmlReader.Name == "UpdateTime")
                {
                    strDate = xmlReader.GetAttribute("Date");
                    break;
                }
            }
            fs.Close();
            return strDate;
        }
        /// <summary>
        /// Starts the version timer, then decides from the stored value or a server reply whether
        /// usr.zt becomes 1, which disables the timer checks. It fills the help text, can end the
        /// program on first run, and restores the saved output folder.
        /// </summary>
        private void Form1_Load_1(object sender, EventArgs e)
        {
            timer1.Start();//启动版本更新提示
            timer1.Enabled = true;
            // If any step throws, Form2 is shown modally with the timer paused, and the timer is
            // started again afterwards.
            try
            {
                string syspassed = null;
                // A match between the stored value and sysset.getRNum() sets usr.zt without
                // contacting the server.
                syspassed = loadfile.lansalorset("1688r", "", "");
                if (syspassed == sysset.getRNum())
                {
                    usr.zt = 1;
                }
                else
                {
                    timer1.Stop();
                    // Otherwise the server is asked. Only this exact reply sets usr.zt, and any
                    // other reply, including "" on failure, restarts the timer.
                    if (syscheack("LS_KEY_1688") == "WELRIRA{T}100000002{T}")
                    {
                        usr.zt = 1;
                        timer1.Stop();
                    }
                    else
                    {
                        timer1.Start();
                    }
                }
            }
            catch { timer1.Stop(); Form2 f2 = new Form2(); f2.ShowDialog(); timer1.Start(); }
            finishFileCount = 0;
            tb2change = false;
            label1.Text = "注意事项：\n\r\n\r(1)若软件下载错误，请尝试下载微软插件.net4.5\n\r\n\r";
            label1.Text = label1.Text + "(2)软件官方网站为lansalor.example；\n\r\n\r";
            label1.Text = label1.Text + "(3)推荐群官方交流群100000001，最新软件将在群内公布；\n\r\n\r";
            label1.Text = label1.Text + "(4)推荐软件“星河淘图助手”该软件目前已支持淘宝、天猫、1688、速卖通、唯品会、苏宁易购、\n\r\n\r  一号店等主流网站，欢迎下载使用；\n\r";
            finishFileCount = 0;
            tb2change = false;
            // The prompt appears on every start while that folder is missing. Cancel exits at
            // once.
            if (Directory.Exists(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\lansalor") == false)
            {
                if (MessageBox.Show("下载程序需要服务器端(lansalor.example)支持:点击确定继续,取消退出程序", "下载注意事项：", MessageBoxButtons.OKCancel) != DialogResult.OK)
                {
                    System.Environment.Exit(0);
                }
            }
            // Writing tb2.Text raises TextChanged, so tb2change is true after startup even though
            // it was cleared above.
            readandsavepath("0", "", "gbk");
            if (tb2.Text == "") { tb2.Text = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop); }
        }
        /// <summary>
        /// Builds a folder name from the URL in tb1, such as a host prefix plus the product id, and
        /// sets itemid. It replaces characters that cannot appear in paths, keeps the last 50
        /// characters, and creates the folder under tb2. A pending folder change is saved first.
        /// </summary>
        private string xmulu(string str)
        {//生成图片归类文件夹
            // A folder edited by hand in tb2 is saved before use, and the saved path is put back
            // into tb2.
            if (tb2change) { tb2.Text = readandsavepath("3", tb2.Text, "GB2312"); tb2change = false; }
            int iii1 = 0, iii2 = 0;
            string strff = tb1.Text;
            string str2 = strff;
            // Only the first 499 characters of a longer URL are used for matching.
            if (str2.Length > 500) { str2 = str2.Substring(0, 499); }
            // The id is the text after the path, cut at ".h" or "/". For example,
            // "…/offer/555.html" becomes "555/tml" and then "555", giving "1688_555".
            if (str2.IndexOf("http://detail.1688.com/offer/") >= 0)
            {
                strff = strff.Replace("http://detail.1688.com/offer/", "");
                strff = strff.Replace(".h", "/");
                iii2 = strff.IndexOf("/");
                if (iii2 > 0) { strff = strff.Substring(0, iii2); }
                itemid = strff;
                strff = "1688_" + strff;
            }
            else if (str2.IndexOf("item.taobao.com") >= 0)
            {
                // This first assignment is replaced by the extracted id further down.
                itemid =strff;
                strff = str2;
                // The id is the text after "?id=" or "&id=", up to the next "&". For
                // "…item.htm?id=123&x=1", that gives "123" and the name "TaoBao_123". Without an
                // id marker the whole URL is kept.
                iii1 = strff.IndexOf("?id=");
                if (iii1 < 0) { iii1 = str2.IndexOf("&id="); }
                if (iii1 < 0) { iii1 = 0; }
                if (iii1 > 0) { strff = strff.Substring(iii1 + 4, strff.Length - iii1 - 4); }
                iii1 = strff.IndexOf("&");
                if (iii1 < 0) { iii1 = 0; }
                if (iii1 > 0) { strff = strff.Substring(0, iii1); }
                // Replacing ".h" with "/" and then cutting at "/" removes a ".html" style ending:
                // "123.html" becomes "123".
                strff = strff.Replace(".h", "/");
                iii2 = strff.IndexOf("/");
                if (iii2 > 0) { strff = strff.Substring(0, iii2); }
                itemid = strff;
                strff = "TaoBao_" + strff;
            }
            else if (str2.IndexOf("detail.tmall.com") >= 0)
            {
                // Same id extraction as the previous branch, with a different prefix.
                strff = str2;
                iii1 = strff.IndexOf("?id=");
                if (iii1 < 0) { iii1 = str2.IndexOf("&id="); }
                if (iii1 < 0) { iii1 = 0; }
                if (iii1 > 0) { strff = strff.Substring(iii1 + 4, strff.Length - iii1 - 4); }
                iii2 = strff.IndexOf("&");
                if (iii2 < 0) { iii2 = 0; }
                if (iii2 > 0) { strff = strff.Substring(0, iii2); }
                strff = strff.Replace(".h", "/");
                iii2 = strff.IndexOf("/");
                if (iii2 > 0) { strff = strff.Substring(0, iii2); }
                itemid = strff;
                strff = "Tmall_" + strff;

            }
            else if (showmulu != "")
            {
                // Hosts without a dedicated branch use the same extraction when bt3_Click has set
                // showmulu.
                strff = str2;
                iii1 = strff.IndexOf("?id=");
                if (iii1 < 0) { iii1 = str2.IndexOf("&id="); }
                if (iii1 < 0) { iii1 = 0; }
                if (iii1 > 0) { strff = strff.Substring(iii1 + 4, strff.Length - iii1 - 4); }
                iii2 = strff.IndexOf("&");
                if (iii2 < 0) { iii2 = 0; }
                if (iii2 > 0) { strff = strff.Substring(0, iii2); }
                strff = strff.Replace(".h", "/");
                iii2 = strff.IndexOf("/");
                if (iii2 > 0) { strff = strff.Substring(0, iii2); }
                itemid = strff;
                strff = showmulu + "_" + strff;

            }
            strff = strff.Replace(":", "_");
            // An empty result falls back to a fixed folder name.
            if (strff == "") { strff = "test"; }
            strff = strff.Replace("?", "§");
            strff = strff.Replace("*", "♥");
            strff = strff.Replace("#", "");
            strff = strff.Replace("/", "_");
            strff = strff.Replace(".", "_");
            strff = strff.Replace("/", "_");
            strff = strff.Replace("=", "den");
            strff = strff.Replace("&", "lian");
            strff = strff.Replace("\\", "_");
            strff = strff.Replace("\"", "_");
            strff = strff.Replace("<", "_");
            strff = strff.Replace(">", "_");
            strff = strff.Replace("|", "_");

            // Keeps the end of long names, where the id is.
            if (strff.Length > 50) { strff = strff.Substring(strff.Length - 50, 50); }

            // Creation errors from checkpath are thrown to the caller.
            checkpath(tb2.Text + "\\" + strff);
            return strff;
        }
        /// <summary>
        /// Returns the ProcessorId of the last processor found, or " " if there is none.
        /// </summary>
        public string GetCpuInfo()
        {
            string cpuInfo = " ";
            using (ManagementClass cimobject = new ManagementClass("Win32_Processor"))
            {
                ManagementObjectCollection moc = cimobject.GetInstances();
                foreach (ManagementObject mo in moc)
                {
                    cpuInfo = mo.Properties["ProcessorId"].Value.ToString();
                    mo.Dispose();
                }
            }
            return cpuInfo;
        }
        /// <summary>
        /// Returns the trimmed serial of the first physical medium. It returns null if none are
        /// listed, and "" if the query fails or the serial is missing.
        /// </summary>
        public string GetHardDiskID()
        {
            try
            {
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_PhysicalMedia");
                string str = null;
                foreach (ManagementObject mo in searcher.Get())
                {
                    // A missing SerialNumber makes ToString throw, and the catch below turns that
                    // into "".
                    str = mo["SerialNumber"].ToString().Trim();
                    break;
                }
                return str;
            }
            catch
            {
                return "";
            }
        }
        /// <summary>
        /// Posts the code, the machine key from sysset.getMNum() and the local date as a UTF-8
        /// form. Returns the reply text, or "" on any failure.
        /// </summary>
        private string syscheack(string linshow)// 验证供测试
        {
            string Url = "http://lansalor.example/tldtalk/AD_TG/pd.asp";
            // The fields are joined as-is, with a trailing "&". The date uses the yyyy-MM-dd
            // format.
            string postdata = "linshow=" + linshow + "&jiqikey=" + sysset.getMNum() + "&datetime=" + (DateTime.Now).ToString("yyyy-MM-dd") + "&";
            WebClient wc = new WebClient();
            wc.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
            byte[] postDataBytes = Encoding.UTF8.GetBytes(postdata);
            string ret = "";
            try
            {
                byte[] responseData = wc.UploadData(Url, "POST", postDataBytes);
                ret = Encoding.GetEncoding("UTF-8").GetString(responseData);
            }
            catch
            { }
            return ret;
        }
        /// <summary>
        /// Lets the user pick an output folder. The folder is shown in tb2 and saved through
        /// readandsavepath mode "3".
        /// </summary>
        private void bt2_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            dialog.SelectedPath = "C:";
            dialog.ShowNewFolderButton = true;
            dialog.Description = "请选择输出目录";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                tb2.Text = dialog.SelectedPath;
                // Mode "3" returns the path it saved. Assigning it again still raises TextChanged
                // and sets tb2change.
                tb2.Text = readandsavepath("3", dialog.SelectedPath, "GB2312");
            }
        }

        private void bt1_Click(object sender, EventArgs e)
        {
            tb1.Text = "";
        }
        /// <summary>
        /// Set whenever tb2 changes. xmulu saves the folder and clears the flag.
        /// </summary>
        private bool tb2change = false;
        private void tb2_TextChanged(object sender, EventArgs e)
        {
            tb2change = true;
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Confirms with the user before opening the download page. Batch collection itself does
        /// not run.
        /// </summary>
        private void linkLabel5_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (MessageBox.Show("该版本不支持，立项下载新版本", "下载注意事项：", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                try
                {
                    System.Diagnostics.Process.Start("http://lansalor.example/softdown2015.html");
                }
                catch
                {
                }
            }
        }

        private void linkLabel4_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("http://lansalor.example/softdown2015.html");
            }
            catch
            {
                MessageBox.Show("请到官网下载lansalor.example");
            }
        }

        /// <summary>
        /// Opens the fixed plugin download page. Launch errors are ignored.
        /// </summary>
        private void linkLabel3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("http://rj.baidu.com/soft/detail/22370.html?ald");
            }
            catch
            {
            }
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("http://lansalor.example");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Opens the group-join link. The same link is behind linkLabel2 and three menu items.
        /// </summary>
        private void pictureBox5_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("http://shang.qq.com/wpa/qunwpa?idkey=YOUR_QQ_GROUP_IDKEY");
            }
            catch
            {
            }
        }

        private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("http://shang.qq.com/wpa/qunwpa?idkey=YOUR_QQ_GROUP_IDKEY");
            }
            catch
            {
            }
        }

        private void tb1_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Runs every 15 seconds until usr.zt becomes 1. The timer is stopped while the page is
        /// fetched and the messages are open, so ticks do not pile up.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (usr.zt == 1)
            { return; }
            timer1.Stop();
            string t = "http://lansalor.example/xzq.html";
            string str = "";
            try
            {
                str = lansalorurllong(t);
            }
            catch
            {
                str = "";
            }
            // The "789" prefix puts any real match at index 3 or later. A result of 0 or less
            // means the version marker is missing, including when the fetch failed.
            if (("789" + str).IndexOf("{5.0}") <= 0)
            {
                MessageBox.Show("版本已升级");
                try
                {
                    System.Diagnostics.Process.Start("http://lansalor.example/softdown2015.html");
                }
                catch
                {
                    MessageBox.Show("请到官网下载lansalor.example");
                }
            }
            // The flag is checked again before restarting, so a value set during the tick stops
            // further checks.
            if (usr.zt == 1)
            { return; }
            timer1.Start();
        }
        private void cjxzToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("http://rj.baidu.com/soft/detail/22370.html?ald");
            }
            catch
            {
            }
        }
        private void cjToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show("软件运行稳定请下载.net4.5");
        }

        private void xzToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("http://lansalor.example/softdown2015.html");
            }
            catch
            {
                MessageBox.Show("请到官网下载lansalor.example");
            }
        }

        private void dqToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show("当前版本为内侧交流版本");
        }

        private void gfjsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("http://lansalor.example/softdown2015.html");
            }
            catch
            {
                MessageBox.Show("请到官网下载lansalor.example");
            }
        }

        private void gfwzToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("http://lansalor.example");
            }
            catch
            {
                MessageBox.Show("请到官网下载lansalor.example");
            }
        }

        private void gfqToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("http://shang.qq.com/wpa/qunwpa?idkey=YOUR_QQ_GROUP_IDKEY");
            }
            catch
            {
            }
        }

        private void gfqqToolStripMenuItem_Click(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// Opens a fixed payment web page in the default browser. Launch errors are ignored.
        /// </summary>
        private void zchyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("https://shenghuo.alipay.com/send/payment/fill.htm?_tosheet=true&optEmail=seller@shop.example&payAmount=10&title=software");
            }
            catch
            {
            }
        }

        private void mftgToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("http://shang.qq.com/wpa/qunwpa?idkey=YOUR_QQ_GROUP_IDKEY");
            }
            catch
            {
            }
        }

        private void syqToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("http://shang.qq.com/wpa/qunwpa?idkey=YOUR_QQ_GROUP_IDKEY");
            }
            catch
            {
            }
        }
      

    }
}
