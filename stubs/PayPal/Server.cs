// Stand-in for PayPal's server (https://www.paypal.com/cgi-bin/webscr and the sandbox's), which the
// site's PayPal notification page (PaypalReceiver) posts each notification back to, with
// cmd=_notify-validate, to have it confirmed. Registered in Web.config as a module, it takes over
// the requests for those addresses and sends them to a
// listener of its own on 127.0.0.1 instead. It answers INVALID (nothing is paid) unless a test's
// own call sets Answer.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Web;

namespace PayPal
{
    public class Server : IWebRequestCreate, IHttpModule
    {
        /// <summary>What the notification check answers: INVALID here; only a test's own call sets VERIFIED.</summary>
        public static string Answer = "INVALID";

        static readonly object gate = new object();
        static string address;

        public void Init(HttpApplication application)
        {
            WebRequest.RegisterPrefix("https://www.paypal.com/", this);
            WebRequest.RegisterPrefix("https://www.sandbox.paypal.com/", this);
        }

        public void Dispose() { }

        /// <summary>A request to the local listener in place of the PayPal address.</summary>
        public WebRequest Create(Uri uri)
        {
            return (HttpWebRequest)WebRequest.CreateDefault(new Uri(Start() + uri.PathAndQuery.TrimStart('/')));
        }

        static string Start()
        {
            lock (gate)
            {
                if (address != null)
                    return address;
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                var listener = new HttpListener();
                listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
                listener.Start();
                new Thread(() => Serve(listener)) { IsBackground = true }.Start();
                return address = "http://127.0.0.1:" + port + "/";
            }
        }

        static void Serve(HttpListener listener)
        {
            while (listener.IsListening)
            {
                HttpListenerContext context = listener.GetContext();
                string form;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.ASCII))
                    form = reader.ReadToEnd();
                string answer = context.Request.HttpMethod == "POST" && form.EndsWith("cmd=_notify-validate") ? Answer : "INVALID";
                byte[] body = Encoding.ASCII.GetBytes(answer);
                context.Response.ContentType = "text/html";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }
    }
}
