/*
 * Starts the window twice in an empty home. The first start checks the single notice box, the
 * Desktop fallback for the save folder, the unregistered flag with timer1 running, and the request
 * made at start. The second start reads the folder that StandIns.Store wrote.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace lansalor.Tests
{
    [Collection("window")]
    public class StartTests
    {
        [Fact]
        public void FirstStartShowsNoticeThenDesktopOrStoredFolderAndStaysUnregistered()
        {
            StandIns.Clear();
            using (Boxes boxes = new Boxes())
            using (Form1 form = Window.Open())
            {
                Assert.Equal("苏宁易购图片下载器5.0  制作星河软件", form.Text);
                Assert.StartsWith("下载程序需要服务器端(lansalor.example)支持", Assert.Single(boxes.Shown));
                // With no tulaodiset.ini, lansalorset("0") falls back to the Desktop folder, which
                // the test expects under Home.
                Assert.Equal(Path.Combine(StandIns.Home, "Desktop"), form.Find<TextBox>("tb2").Text);
                Assert.Contains("(2)软件官方网站为lansalor.example", form.Find<Label>("label1").Text);
                Assert.Equal(0, usr.zt);
                Assert.True(form.Field<Timer>("timer1").Enabled);
                Assert.Contains("http://lansalor.example/tldtalk/AD_TG/pd.asp", Window.Asked());
            }
            // Writes the tulaodi settings file that is read before the Desktop fallback, so the
            // next window shows this folder.
            string stored = StandIns.Store(Path.Combine(StandIns.Home, "图片"));
            using (Boxes boxes = new Boxes())
            using (Form1 form = Window.Open())
            {
                Assert.Equal(stored, form.Find<TextBox>("tb2").Text);
            }
        }
    }
}
