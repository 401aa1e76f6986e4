// Stand-in for the CorePrint JSON factory (the outside order service of the CalviRen editor pages:
// Calviren/CalviRenEditor, AddBasketEntry, CreateOrder, GetOrderLines, GetProofPdf). Registered in
// Web.config as a module, it listens on the address of the setting CorePrintUrl (on 127.0.0.1) and
// answers the services those pages call: getinitialisetoken, addbasketentry, createorder,
// getorderlines and getproof (a one-page PDF listing the design the basket entry was given, one
// line per field). Basket entries with their designs, orders and lines live in memory.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.Script.Serialization;

namespace CorePrint
{
    public class Server : IHttpModule
    {
        static readonly object gate = new object();
        static HttpListener listener;
        static int lastId = 1000;
        static readonly Dictionary<int, int> lineOfEntry = new Dictionary<int, int>();   // basket entry → order line
        static readonly Dictionary<int, Dictionary<string, object>> designOfEntry = new Dictionary<int, Dictionary<string, object>>();
        static readonly Dictionary<int, List<int>> linesOfOrder = new Dictionary<int, List<int>>();

        public void Init(HttpApplication application)
        {
            string url = ConfigurationManager.AppSettings["CorePrintUrl"];
            if (string.IsNullOrEmpty(url) || !url.StartsWith("http://127.0.0.1:"))
                return;
            lock (gate)
            {
                if (listener != null)
                    return;
                var started = new HttpListener();
                started.Prefixes.Add(url.Substring(0, url.IndexOf('/', "http://".Length) + 1));
                try { started.Start(); }
                catch (HttpListenerException) { return; }   // another process of this machine serves it
                catch (System.Net.Sockets.SocketException) { return; }
                listener = started;
                new Thread(Serve) { IsBackground = true }.Start();
            }
        }

        public void Dispose() { }

        static void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context = listener.GetContext();
                try { Answer(context); }
                catch (Exception ex) { Write(context, 500, "text/html", Encoding.UTF8.GetBytes("<html><body><h1>" + HttpUtility.HtmlEncode(ex.Message) + "</h1></body></html>")); }
            }
        }

        static void Answer(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            // Only the presence of a Basic Authorization header is checked; the user name and
            // password in it are never decoded or compared, so any credentials are accepted.
            if (string.IsNullOrEmpty(request.Headers["Authorization"]) || !request.Headers["Authorization"].StartsWith("Basic "))
            {
                Write(context, 401, "text/html", Encoding.UTF8.GetBytes("<html><body><h1>Not authorised</h1></body></html>"));
                return;
            }
            string body;
            using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                body = reader.ReadToEnd();
            var json = new JavaScriptSerializer();
            string service = request.QueryString["service"];
            lock (gate)
            {
                switch (service + " " + request.HttpMethod)
                {
                    case "getinitialisetoken GET":
                        Json(context, new Dictionary<string, object> { { "token", Guid.NewGuid().ToString("N") } });
                        return;
                    case "addbasketentry PUT":
                    {
                        // {"0":{"productid":..,"quantity":1,"documentsnapshot":{..}}} → {"0":{"id":entry}}
                        var entries = json.Deserialize<Dictionary<string, Dictionary<string, object>>>(body);
                        var answer = new Dictionary<string, object>();
                        foreach (var entry in entries)
                        {
                            var design = entry.Value.ContainsKey("documentsnapshot") ? entry.Value["documentsnapshot"] as Dictionary<string, object> : null;
                            if (design == null) throw new Exception("No document snapshot");
                            answer[entry.Key] = new Dictionary<string, object> { { "id", ++lastId } };
                            lineOfEntry[lastId] = 0;
                            designOfEntry[lastId] = design;
                        }
                        Json(context, answer);
                        return;
                    }
                    case "createorder PUT":
                    {
                        // {"entries":{"0":entry}} → {"orderid":..,"ordernumber":..,"action":"created"}
                        var order = json.Deserialize<Dictionary<string, Dictionary<string, int>>>(body);
                        var lines = new List<int>();
                        foreach (int entry in order["entries"].Values)
                        {
                            if (!lineOfEntry.ContainsKey(entry)) throw new Exception("Unknown basket entry " + entry);
                            lines.Add(lineOfEntry[entry] = ++lastId);
                        }
                        int orderId = ++lastId;
                        linesOfOrder[orderId] = lines;
                        Json(context, new Dictionary<string, object> { { "orderid", orderId.ToString() }, { "ordernumber", "CP" + orderId }, { "action", "created" } });
                        return;
                    }
                    case "getorderlines GET":
                    {
                        int orderId;
                        if (!int.TryParse(request.QueryString["orderid"], out orderId) || !linesOfOrder.ContainsKey(orderId)) throw new Exception("Unknown order");
                        var answer = new Dictionary<string, object>();
                        for (int i = 0; i < linesOfOrder[orderId].Count; i++)
                            answer[i.ToString()] = new Dictionary<string, object> { { "id", linesOfOrder[orderId][i] } };
                        Json(context, answer);
                        return;
                    }
                    case "getproof POST":
                    {
                        var proof = json.Deserialize<Dictionary<string, object>>(body);
                        int line = Convert.ToInt32(proof["orderlineid"]);
                        if (!lineOfEntry.ContainsValue(line) || line == 0) throw new Exception("Unknown order line");
                        var design = designOfEntry[lineOfEntry.First(e => e.Value == line).Key];
                        Write(context, 200, "application/pdf", Pdf(design.Select(field => field.Key + ": " + (field.Value as string ?? json.Serialize(field.Value)))));
                        return;
                    }
                }
            }
            throw new Exception("Unknown service " + service);
        }

        static void Json(HttpListenerContext context, object value)
        {
            Write(context, 200, "application/json", Encoding.UTF8.GetBytes(new JavaScriptSerializer().Serialize(value)));
        }

        static void Write(HttpListenerContext context, int status, string contentType, byte[] body)
        {
            context.Response.StatusCode = status;
            context.Response.ContentType = contentType;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        /// <summary>A one-page PDF showing the lines.</summary>
        static byte[] Pdf(IEnumerable<string> lines)
        {
            string stream = "BT /F1 12 Tf 14 TL 72 720 Td" + string.Concat(lines.Select(l => " (" + l.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)") + ") Tj T*")) + " ET";
            var objects = new[]
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 612 792] /Contents 4 0 R /Resources << /Font << /F1 5 0 R >> >> >>",
                "<< /Length " + stream.Length + " >>\nstream\n" + stream + "\nendstream",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>"
            };
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objects.Length; i++)
            {
                offsets.Add(pdf.Length);
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
            }
            int xref = pdf.Length;
            pdf.Append("xref\n0 ").Append(objects.Length + 1).Append("\n0000000000 65535 f \n");
            foreach (int offset in offsets) pdf.Append(offset.ToString("D10")).Append(" 00000 n \n");
            pdf.Append("trailer\n<< /Size ").Append(objects.Length + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            return Encoding.ASCII.GetBytes(pdf.ToString());
        }
    }
}
