// Stand-in for the web as the program reaches it: an HTTP proxy on this machine, for the program's http_proxy
// setting, that answers the Suning shop's addresses from Shop, refuses the maker's server's (Licence) and answers
// any other address with 404. Start: mono standin.exe [port] (8087 when none given).
using System;
using System.Collections.Concurrent;
using System.Net;
using System.Threading;

namespace standin
{
    public static class Proxy
    {
        // every address asked, in the order asked
        public static readonly ConcurrentQueue<string> Asked = new ConcurrentQueue<string>();

        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8087;
            Start(port);
            Console.WriteLine("stand-in proxy: http_proxy=http://127.0.0.1:" + port);
            Thread.Sleep(Timeout.Infinite);
        }

        public static HttpListener Start(int port)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://+:" + port + "/");
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context = listener.GetContext();
                    ThreadPool.QueueUserWorkItem(_ => Answer(context));
                }
            }) { IsBackground = true }.Start();
            return listener;
        }

        static void Answer(HttpListenerContext context)
        {
            Uri url = new Uri(context.Request.RawUrl); // a proxied request names the whole address
            Asked.Enqueue(url.AbsoluteUri);
            byte[] body = null;
            int status = 200;
            if (Licence.Holds(url))
            {
                status = Licence.Refused;
            }
            else if ((body = Shop.Answer(url)) == null)
            {
                status = 404;
            }
            context.Response.StatusCode = status;
            if (body != null)
            {
                context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length);
            }
            context.Response.Close();
        }
    }
}
