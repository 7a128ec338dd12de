/*
 * Checks the window's folder browser, its version timer, and every menu item and link, answering
 * dialogs from timers that tick on the UI thread. Each test starts from StandIns.Clear and checks
 * both which boxes appear and what the proxy was asked.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace lansalor.Tests
{
    [Collection("window")]
    public class WindowTests
    {
        [Fact]
        public void BrowseStoresTheChosenFolderForTheNextStartAndTheCollect()
        {
            StandIns.Clear();
            // A Chinese folder name checks that the stored path survives the gb2312 round trip.
            string chosen = Directory.CreateDirectory(Path.Combine(StandIns.Home, "图片")).FullName;
            using (Boxes boxes = new Boxes())
            using (Form1 form = Window.Open())
            using (Timer person = new Timer { Interval = 50 })
            {
                // bt2's click blocks in the folder dialog's modal loop, and this timer, ticking
                // inside that loop, plays the person choosing the folder.
                person.Tick += (sender, e) =>
                {
                    Form chooser = Application.OpenForms.Cast<Form>().FirstOrDefault(open => open.Text == "Browse For Folder" && open.Visible);
                    if (chooser == null)
                    {
                        return;
                    }
                    // Stopped first, so the chooser is handled only once.
                    person.Stop();
                    TreeView tree = chooser.Controls.OfType<TreeView>().Single();
                    TreeNode node = null;
                    foreach (string name in new[] { "Desktop", "Personal", "图片" })
                    {
                        // Each name is looked up among the children of the node found before it,
                        // starting from Desktop at the top.
                        node = (node == null ? tree.Nodes : node.Nodes).Cast<TreeNode>().Single(child => child.Text == name);
                        node.Expand();
                    }
                    tree.SelectedNode = node;
                    chooser.Controls.OfType<Button>().Single(button => button.Text == "OK").PerformClick();
                };
                person.Start();
                form.Find<Button>("bt2").PerformClick();
                // The click returns only once the dialog closes, so the box already shows the
                // choice.
                Assert.Equal(chosen, form.Find<TextBox>("tb2").Text);
            }
            // A new window reads the same folder back, so bt2 must have stored it.
            using (Boxes boxes = new Boxes())
            using (Form1 form = Window.Open())
            {
                Assert.Equal(chosen, form.Find<TextBox>("tb2").Text);
            }
            // lansalorset("0") returns the stored file's text, which is the chosen path itself.
            Assert.Equal(chosen, loadfile.lansalorset("0", "", ""));
        }

        [Fact]
        public void UnregisteredCopyAsksForTheVersionEachTickAndARegisteredOneAsksNothing()
        {
            StandIns.Clear();
            Directory.CreateDirectory(Path.Combine(StandIns.Home, "lansalor"));
            // The folder suppresses the first-run notice, and the file holds text that is not this
            // machine's number, so the copy stays unregistered.
            File.WriteAllText(Path.Combine(StandIns.Home, "lansalor", "1688r.ini"), "not this machine's number");
            using (Boxes boxes = new Boxes())
            using (Form1 form = Window.Open())
            {
                Assert.Empty(boxes.Shown); // no first-run notice once Personal\lansalor is there
                Assert.Equal(0, usr.zt);
                Assert.Contains("http://lansalor.example/tldtalk/AD_TG/pd.asp", Window.Asked());
                Timer timer1 = form.Field<Timer>("timer1");
                // The 15 second interval is cut to 100 ms, so a tick comes soon.
                Assert.Equal(15000, timer1.Interval);
                timer1.Interval = 100;
                // One tick asks the licence host for the version, is refused and shows two boxes;
                // the timer keeps running.
                Assert.True(Window.Pump(() => boxes.Shown.Count == 2));
                Assert.Equal(new[] { "版本已升级", "请到官网下载lansalor.example" }, boxes.Shown);
                Assert.Contains("http://lansalor.example/xzq.html", Window.Asked());
                Assert.True(timer1.Enabled);

                // With zt set to 1, a full second of ticks must show nothing and ask nothing.
                usr.zt = 1;
                int asked = Window.Asked().Length;
                boxes.Shown.Clear();
                // done is always false, so Pump runs for the whole second.
                Window.Pump(() => false, 1);
                Assert.Empty(boxes.Shown);
                Assert.Equal(asked, Window.Asked().Length);
            }
        }

        [Fact]
        public void MenusAndLinksShowTheirOwnMessagesWhereNoBrowserOpens()
        {
            const string site = "请到官网下载lansalor.example";
            StandIns.Clear();
            using (Boxes boxes = new Boxes())
            using (Form1 form = Window.Open())
            {
                // Builds an action that clicks the named item under the named top menu; Single
                // throws if either name is missing or repeated.
                Func<string, string, Action> menu = (top, item) => () => form.MainMenuStrip.Items.Cast<ToolStripMenuItem>().Single(m => m.Text == top)
                    .DropDownItems.Cast<ToolStripItem>().Single(m => m.Text == item).PerformClick();
                // Raises the click of a LinkLabel's first link, as the control itself would.
                Func<string, Action> link = name => () => Raise(form.Find<LinkLabel>(name), "OnLinkClicked", new LinkLabelLinkClickedEventArgs(form.Find<LinkLabel>(name).Links[0]));
                // Each action is paired with the exact boxes it must show, in order; an empty list
                // means no box at all.
                var clicks = new[]
                {
                    Tuple.Create(menu("程序", "当前版本"), new[] { "当前版本为内侧交流版本" }),
                    Tuple.Create(menu("帮助", "注意事项"), new[] { "软件运行稳定请下载.net4.5" }),
                    Tuple.Create(menu("说明", "打开网址查看软件介绍"), new[] { site }),
                    Tuple.Create(menu("新版本升级", "下载新版本"), new[] { site }),
                    Tuple.Create(menu("关于我们", "官方网站"), new[] { site }),
                    Tuple.Create(menu("关于我们", "官方交流群"), new string[0]),
                    Tuple.Create(menu("会员权限", "购买会员"), new string[0]),
                    Tuple.Create(menu("会员权限", "加群推广软件"), new string[0]),
                    Tuple.Create(menu("会员权限", "获取免费使用权"), new string[0]),
                    Tuple.Create(menu("帮助", "插件下载"), new string[0]),
                    Tuple.Create(link("linkLabel1"), new string[0]),
                    Tuple.Create(link("linkLabel2"), new string[0]),
                    Tuple.Create(link("linkLabel3"), new string[0]),
                    Tuple.Create(link("linkLabel4"), new[] { site }),
                    Tuple.Create(link("linkLabel5"), new[] { "该版本不支持，立项下载新版本" }),
                    Tuple.Create((Action)(() => Raise(form.Find<PictureBox>("pictureBox5"), "OnClick", EventArgs.Empty)), new string[0])
                };
                foreach (var click in clicks)
                {
                    // Cleared before each click, so one click's boxes are never counted against
                    // the next.
                    boxes.Shown.Clear();
                    // A modal box blocks here until Boxes answers it, so its text is recorded
                    // before the check.
                    click.Item1();
                    Assert.Equal(click.Item2, boxes.Shown);
                }
            }
        }

        // a click as the control reports it
        static void Raise(Control control, string method, EventArgs click)
        {
            // Calls the protected On... method through reflection, running the control's own
            // handlers with the given arguments.
            control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { click });
        }
    }
}
