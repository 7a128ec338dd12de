/*
 * Finds the program's settings files under the user's Personal folder and makes folders,
 * swallowing any error while making them.
 */
using System;
using System.IO;
using System.Text;

namespace lansalor
{
    static class loadfile
    {
        // "0": the save folder (Personal\tulaodi\tulaodiset.ini, else the Desktop); any other key: Personal\lansalor\<key>.ini, "" when none
        public static string lansalorset(string key, string value, string coding)
        {
            string myPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string file = key == "0" ? myPath + @"\tulaodi\tulaodiset.ini" : myPath + @"\lansalor\" + key + ".ini";
            if (File.Exists(file))
            {
                // Read as gb2312, the encoding StandIns.Store writes the save folder in, so
                // Chinese folder names come back unchanged.
                return File.ReadAllText(file, Encoding.GetEncoding("gb2312"));
            }
            return key == "0" ? Environment.GetFolderPath(Environment.SpecialFolder.Desktop) : "";
        }
        public static void creat_path(string path)
        {
            if (!Directory.Exists(path))
            {
                // A failure, such as a path running through an existing file, is swallowed, so the
                // folder can still be missing on return.
                try { Directory.CreateDirectory(path); }
                catch { }
            }
        }
    }
}
