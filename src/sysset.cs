using System;
using System.Management;
using System.Security.Cryptography;
using System.Text;

namespace lansalor
{
    static class sysset
    {
        // this machine's code: its processor and hard disk ids, "" where WMI does not answer
        public static string getMNum()
        {
            return hardwareid("SELECT * FROM Win32_Processor", "ProcessorId") + hardwareid("SELECT * FROM Win32_PhysicalMedia", "SerialNumber");
        }
        // the registration number of this machine: a one-way function of its code
        public static string getRNum()
        {
            using (SHA256 sha = SHA256.Create())
            {
                return BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(getMNum()))).Replace("-", "");
            }
        }
        private static string hardwareid(string query, string field)
        {
            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(query))
                {
                    foreach (ManagementObject mo in searcher.Get())
                    {
                        return mo[field].ToString().Trim();
                    }
                }
            }
            catch { }
            return "";
        }
    }
}
