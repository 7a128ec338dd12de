/*
 * Drives Form1's collect button and its download routine against the local proxy, checking which
 * addresses are asked, which message boxes show and what lands on disk. Links and Names pair up by
 * index: each expected picture address goes with the file name it must be saved under. Tests that
 * open the window call StandIns.Clear first, so folders, the request log and usr.zt start empty.
 * The "window" collection runs these classes one at a time over one StandIns.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using standin;
using Xunit;

namespace lansalor.Tests
{
    [Collection("window")]
    public class CollectTests
    {
        /// <summary>
        /// Red and Blue are TwoColours' two colours, in the order its page lists them; Link is the
        /// red colour's product page.
        /// </summary>
        static readonly Shop.Colour Red = Shop.TwoColours.Colours[0], Blue = Shop.TwoColours.Colours[1];
        static readonly string Link = Shop.Link(Shop.TwoColours, Red);
        /// <summary>
        /// The exact text of the prompt that the download count below expects once per saved file
        /// plus once more; the Boxes answers are keyed on it.
        /// </summary>
        const string Expiry = "版本已升级，想下载最新版本";

        // what A3suning must find on the two-colour product: full pictures for thumbnails, the shared one once
        static readonly string[] Links =
        {
            Shop.Picture(Red, 1, false), Shop.Picture(Blue, 1, false),
            Shop.Picture(Red, 2, false), Shop.Picture(Red, 3, false), Shop.Picture(Blue, 2, false), Shop.Picture(Blue, 3, false),
            Shop.Description(Shop.TwoColours, Red)[0], Shop.Description(Shop.TwoColours, Red)[1], Shop.Description(Shop.TwoColours, Blue)[0]
        };
        /// <summary>
        /// The running number continues across colours within each group: the four display pictures
        /// are 0001 to 0004, with red's under colour index 00 and blue's under 01. The size chart
        /// shared by both colours appears once, as red's second description picture.
        /// </summary>
        static readonly string[] Names =
        {
            "A产品_00_红色0001.jpg", "A产品_01_蓝色0002.jpg",
            "B展示_00_红色0001.jpg", "B展示_00_红色0002.jpg", "B展示_01_蓝色0003.jpg", "B展示_01_蓝色0004.jpg",
            "C描述_00_红色0001.jpg", "C描述_00_红色0002.jpg", "C描述_01_蓝色0003.jpg"
        };

        /// <summary>
        /// PerformClick runs the click to its end on this thread, and the proxy logs each request
        /// before answering it, so the slice after the earlier count holds only this click's
        /// requests.
        /// </summary>
        static string[] Collect(Form1 form, string link, string saveFolder)
        {
            form.Find<TextBox>("tb1").Text = link;
            form.Find<TextBox>("tb2").Text = saveFolder;
            int asked = Window.Asked().Length;
            form.Find<Button>("bt3").PerformClick();
            return Window.Asked().Skip(asked).ToArray();
        }

        [Fact]
        public void CollectRefusesOtherLinksAndUnusableFoldersBeforeAskingAnything()
        {
            StandIns.Clear();
            string file = Path.Combine(StandIns.Home, "file");
            File.WriteAllText(file, "");
            using (Boxes boxes = new Boxes())
            using (Form1 form = Window.Open())
            {
                boxes.Shown.Clear();
                // Another shop's link is refused with one message and no request at all.
                Assert.Empty(Collect(form, "http://item.jd.com/1000.html", StandIns.Home));
                Assert.Equal(new[] { "系统目前只支持：苏宁易购单品" }, boxes.Shown);
                boxes.Shown.Clear();
                // An empty folder box gives two messages in this order, and still no request.
                Assert.Empty(Collect(form, Link, ""));
                Assert.Equal(new[] { "选择保存路径！", "目录路径错误！" }, boxes.Shown);
                boxes.Shown.Clear();
                // A folder below an ordinary file can never be made, so only the path message
                // shows.
                Assert.Empty(Collect(form, Link, Path.Combine(file, "save")));
                Assert.Equal(new[] { "目录路径错误！" }, boxes.Shown);
            }
        }

        [Fact]
        public void CollectStopsAtTheRefusingLicenceServer()
        {
            StandIns.Clear();
            string save = Path.Combine(StandIns.Home, "save");
            using (Boxes boxes = new Boxes())
            using (Form1 form = Window.Open())
            {
                boxes.Shown.Clear();
                // The licence host answers 403, so both requests go there with a key, and
                // collecting stops after two messages.
                string[] asked = Collect(form, Link, save);
                Assert.Equal(new[] { "请下载最新版本！", "请到官网下载lansalor.example" }, boxes.Shown);
                Assert.All(asked, address => Assert.Contains("lansalor.example/link_zs.html?key=", address));
                Assert.Equal(2, asked.Length);
                // GetFileSystemEntries throws on a missing folder, so this also checks that the
                // save folder was made before the refusal and then left empty.
                Assert.Empty(Directory.GetFileSystemEntries(save));
            }
        }

        [Fact]
        public void DydhListsEveryColoursPicturesOnce()
        {
            A0daohang daohang = new A0daohang();
            // Fetches the red page through the proxy; this test opens no window and reads only
            // pub.
            string page = daohang.GetHttp(Link);
            Assert.True(daohang.dydh(page, Link));
            Assert.Equal(Links, pub.fie_ddr);
            Assert.Equal(Names, pub.fie_name);
            // the colour list on one line, and a colour's name holding a character no file name may hold
            Assert.True(daohang.dydh(page.Replace("\n", "").Replace("title=\"红色\"", "title=\"红/白\""), Link));
            Assert.Equal(Links, pub.fie_ddr);
            Assert.Equal(Names.Select(name => name.Replace("红色", "红白")), pub.fie_name);
        }

        [Fact]
        public void DydhFindsNothingOnAnEmptyPageOfEveryShop()
        {
            A0daohang daohang = new A0daohang();
            foreach (string link in new[] { Link, "http://item.jd.com/1000001.html", "http://item.yhd.com/item/1000001", "http://www.vip.com/detail-100-1000001.html" })
            {
                // A failed dydh must leave pub.fie_ddr null, even right after a test that filled
                // it.
                Assert.False(daohang.dydh("", link));
                Assert.Null(pub.fie_ddr);
            }
        }

        [Fact]
        public void JdVariantListStartsWithThePagesOwnSku()
        {
            string page = "colorSize: [{\"Color\":\"红色经典款\",\"Size\":\"XL\",\"SkuId\":1234567},{\"Color\":\"蓝色\",\"Size\":\"XL\",\"SkuId\":1234568}],                warestatus";
            // The page's own SKU, 1234568, comes first, then the rest in page order. The second
            // element lists the colour names in the same order, comma-separated.
            Assert.Equal(new[] { "1234568,1234567", "蓝色,红色经典款" }, new A2jditem().itemhj(page, "1234568"));
        }

        [Fact]
        public void CollectBehindTheCheckSavesEveryPictureAndOpensTheFolder()
        {
            StandIns.Clear();
            string save = StandIns.Store(Path.Combine(StandIns.Home, "save"));
            string folder = Path.Combine(save, "Suning_" + Red.Id);
            // Ignore passes each expiry prompt and Yes opens the folder, which the explorer found
            // first on PATH records in ExplorerLog.
            using (Boxes boxes = new Boxes(text => text == Expiry ? "Ignore" : text.StartsWith("是否打开下载目录") ? "Yes" : "OK"))
            using (Form1 form = Window.Open())
            {
                form.Find<TextBox>("tb1").Text = Link;
                // Calls yijianxiazai directly with the fetched page instead of clicking bt3.
                form.yijianxiazai(new A0daohang().GetHttp(Link), Link, "");
                Assert.True(Window.Pump(() => File.Exists(StandIns.ExplorerLog)));
                // Nine of nine: the label shows the saved files over the addresses found.
                Assert.Equal(" 下载完毕！9/9", form.Find<Label>("lb5").Text);
                Assert.Equal(Names.Length + 1, boxes.Shown.Count(text => text == Expiry)); // and version.ini
                for (int i = 0; i < Names.Length; i++)
                {
                    // Each saved file must equal, byte for byte, what the proxy serves for its
                    // address.
                    Assert.Equal(Shop.Answer(new Uri(Links[i])), File.ReadAllBytes(Path.Combine(folder, Names[i])));
                }
                Assert.Equal(Names.Length, Directory.GetFiles(folder).Length);
                string[] listing = File.ReadAllLines(StandIns.ExplorerLog);
                Assert.Equal(save + "Suning_" + Red.Id, listing[0]); // the path as Mono hands it over
                // After the folder line, the log lists the folder's file names, compared without
                // regard to order.
                Assert.Equal(Names.OrderBy(name => name), listing.Skip(1).OrderBy(name => name));
            }
        }

        [Fact]
        public void APictureThatFailsToDownloadIsNotCountedAsSaved()
        {
            StandIns.Clear();
            StandIns.Store(Path.Combine(StandIns.Home, "save"));
            string link = Shop.Link(Shop.Single, Shop.Single.Colours[0]);
            using (Boxes boxes = new Boxes(text => text == Expiry ? "Ignore" : text.StartsWith("是否打开下载目录") ? "No" : "OK"))
            using (Form1 form = Window.Open())
            {
                form.Find<TextBox>("tb1").Text = link;
                form.yijianxiazai(new A0daohang().GetHttp(link), link, "");
                Assert.True(Window.Pump(() => form.Find<Label>("lb5").Text.StartsWith(" 下载完毕")));
                // Single has six pictures: the main one, two display ones and three in its
                // description. The shop answers one of these with 404, so five of six are saved.
                Assert.Equal(" 下载完毕！5/6", form.Find<Label>("lb5").Text);
            }
        }

        [Fact]
        public void RetryAtTheExpiryPromptSkipsThatPicture()
        {
            StandIns.Clear();
            string save = StandIns.Store(Path.Combine(StandIns.Home, "save"));
            int prompts = 0;
            // prompts counts expiry prompts only. The second one, met before Names[1], blue's main
            // picture, gets Retry; every other gets Ignore.
            using (Boxes boxes = new Boxes(text => text != Expiry ? "OK" : ++prompts == 2 ? "Retry" : "Ignore"))
            using (Form1 form = Window.Open())
            {
                form.Find<TextBox>("tb1").Text = Link;
                form.yijianxiazai(new A0daohang().GetHttp(Link), Link, "");
                Assert.True(Window.Pump(() => form.Find<Label>("lb5").Text.EndsWith("8/9")));
                Assert.Contains("点击了按钮”重试“，建议你下载最新版本再试", boxes.Shown);
                string[] saved = Directory.GetFiles(Path.Combine(save, "Suning_" + Red.Id)).Select(Path.GetFileName).ToArray();
                // Every name but index 1 is saved, and explorer never runs.
                Assert.Equal(Names.Where((name, i) => i != 1).OrderBy(name => name), saved.OrderBy(name => name));
                Assert.False(File.Exists(StandIns.ExplorerLog));
            }
        }
    }
}
