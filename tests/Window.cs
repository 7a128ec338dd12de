/*
 * Test scaffolding. The StandIns fixture starts the local proxy once, points http_proxy at it and
 * PATH at stubs/explorer, and resets state between tests. Boxes answers message boxes from a UI
 * timer. Window opens Form1, finds its controls, reads its private fields and pumps messages until
 * a condition holds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace lansalor.Tests
{
    /// <summary>
    /// Classes marked with the "window" collection share one StandIns instance, and xUnit runs them
    /// one after another, never in parallel, since they share HOME, the proxy log and static state.
    /// </summary>
    [CollectionDefinition("window")]
    public class WindowCollection : ICollectionFixture<StandIns>
    {
    }

    // Starts the stand-ins once and points the program at them, as the README's commands do:
    // http_proxy for the shop and the licence server, PATH for explorer.exe.
    public class StandIns
    {
        public static readonly string Home = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        public static readonly string ExplorerLog = Path.Combine(Home, "explorer.log");

        public StandIns()
        {
            // Clear deletes every folder in Home, so the tests refuse to run unless Home lies in
            // the temporary folder.
            if (!Home.StartsWith(Path.GetTempPath()))
            {
                throw new InvalidOperationException("run the tests with HOME set to a temporary folder, as the README says");
            }
            // Binding port 0 lets the system pick a free port, which is released at once for the
            // proxy's HttpListener to take.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            standin.Proxy.Start(port);
            Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);
            string tests = Path.GetDirectoryName(new Uri(typeof(StandIns).Assembly.CodeBase).LocalPath); // tests/bin/Debug/net48
            // Four levels up from tests/bin/Debug/net48 is the repository folder; its
            // stubs/explorer holds the explorer found through PATH.
            string explorer = Path.GetFullPath(Path.Combine(tests, "../../../../stubs/explorer"));
            // Put first on PATH so this explorer is found before any other.
            Environment.SetEnvironmentVariable("PATH", explorer + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
            Environment.SetEnvironmentVariable("EXPLORER_LOG", ExplorerLog);
            // Relative paths then resolve inside Home.
            Environment.CurrentDirectory = Home;
        }

        // a new HOME: no program folders, nothing asked yet
        public static void Clear()
        {
            // Only folders are removed; loose files in Home other than explorer.log stay.
            foreach (string folder in Directory.GetDirectories(Home))
            {
                Directory.Delete(folder, true);
            }
            File.Delete(ExplorerLog);
            string asked;
            // Empties the request log, so Asked shows only this test's requests.
            while (standin.Proxy.Asked.TryDequeue(out asked))
            {
            }
            // zt is static and would otherwise carry one test's registration into the next.
            usr.zt = 0;
        }

        public static string Store(string saveFolder)
        {
            Directory.CreateDirectory(Path.Combine(Home, "tulaodi"));
            // gb2312, the encoding lansalorset reads with.
            File.WriteAllText(Path.Combine(Home, "tulaodi", "tulaodiset.ini"), saveFolder, System.Text.Encoding.GetEncoding("gb2312"));
            return saveFolder;
        }
    }

    // Answers the program's message boxes as a person would: clicks the button that answer gives for the text.
    public class Boxes : IDisposable
    {
        public readonly List<string> Shown = new List<string>();
        readonly Func<string, string> answer;
        /// <summary>
        /// A box still open on the next tick is not answered or recorded twice.
        /// </summary>
        readonly HashSet<Form> answered = new HashSet<Form>();
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread, so it keeps firing inside a modal box's
        /// own message loop while the code that showed the box waits.
        /// </summary>
        readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };

        public Boxes(Func<string, string> answer = null)
        {
            this.answer = answer ?? (text => "OK");
            timer.Tick += Click;
            timer.Start();
        }

        void Click(object sender, EventArgs e)
        {
            foreach (Form box in Application.OpenForms.Cast<Form>().ToList())
            {
                // Only forms with a private msgbox_text field count as message boxes; hidden or
                // disabled ones are left for a later tick.
                FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (text == null || !box.Visible || !box.Enabled || !answered.Add(box))
                {
                    continue;
                }
                string shown = (string)text.GetValue(box);
                Shown.Add(shown);
                string choice = answer(shown);
                // Single throws, from inside the tick, when no button or more than one button
                // carries the chosen text.
                box.Controls.OfType<Button>().Single(button => button.Text == choice).PerformClick();
            }
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }

    public static class Window
    {
        public static Form1 Open()
        {
            Form1 form = new Form1();
            // Show, not ShowDialog, so the call returns and the test drives the window itself.
            form.Show();
            return form;
        }

        public static T Find<T>(this Form form, string name) where T : Control
        {
            // Searches nested controls too, and demands exactly one match.
            return (T)form.Controls.Find(name, true).Single();
        }

        public static T Field<T>(this object owner, string name)
        {
            // Reads a private instance field; a wrong name throws, because GetField then gives
            // null.
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        // runs the window's messages until done says so, or the seconds are over
        public static bool Pump(Func<bool> done, double seconds = 20)
        {
            // With the default of 20 seconds and a 10 ms sleep, done is checked about every 10 ms.
            // The last check is returned, so a condition met just at the end still counts.
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return done();
        }

        public static string[] Asked()
        {
            // A copy of the log at this moment; later requests don't change it.
            return standin.Proxy.Asked.ToArray();
        }
    }
}
