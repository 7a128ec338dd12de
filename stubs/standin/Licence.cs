// Stand-in for the maker's licence and version server (lansalor.example, t.lansalor.example).
// It is a licence server, so it refuses every request: it gives no key, no version mark and no download.
using System;

namespace standin
{
    public static class Licence
    {
        public const int Refused = 403;

        public static bool Holds(Uri url)
        {
            return url.Host == "lansalor.example" || url.Host.EndsWith(".lansalor.example");
        }
    }
}
