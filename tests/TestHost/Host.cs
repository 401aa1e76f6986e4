using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Web;
using System.Web.Compilation;
using System.Web.Hosting;

namespace Skyline.TestHost
{
    /// <summary>Runs requests through the site's own pipeline inside its AppDomain.</summary>
    public class Host : MarshalByRefObject
    {
        public static Host Create(string webDir)
        {
            var host = (Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/", Path.GetFullPath(webDir));
            host.LoadFrom(AppDomain.CurrentDomain.BaseDirectory);
            host.Get("NoPortal.aspx"); // the first request starts the application (Global.Application_Start)
            return host;
        }

        public override object InitializeLifetimeService() => null;

        /// <summary>
        /// Runs a static method of a test inside the site's AppDomain, in a request for the host
        /// <paramref name="host"/>, so that the site's managers see its Web.config, HttpContext and statics.
        /// </summary>
        public void Run(Action test, string host = "localhost")
        {
            HttpContext.Current = new HttpContext(new Request("GET", "Default.aspx", "", new StringWriter(), host, null, null));
            try { test(); }
            catch (Exception e) { throw new Exception(e.GetType().FullName + ": " + e.Message + Environment.NewLine + e.StackTrace); } // xunit's own exceptions don't cross AppDomains
            finally { HttpContext.Current = null; }
        }

        /// <summary>As Run, for a static method that hands a value (an id, a cookie) back to the test.</summary>
        public T Run<T>(Func<T> test, string host = "localhost")
        {
            T result = default(T);
            Run(() => { result = test(); }, host);
            return result;
        }

        /// <summary>Lets the site's AppDomain load the test assemblies from their folder.</summary>
        public void LoadFrom(string dir)
        {
            // Loaded from their bytes, once each, so that their references bind to the site's own
            // assemblies (web/bin), not to a second Zalrivex.Skyline.Web and EntityFramework beside them.
            var loaded = new Dictionary<string, System.Reflection.Assembly>();
            AppDomain.CurrentDomain.AssemblyResolve += (s, e) =>
            {
                var name = new System.Reflection.AssemblyName(e.Name).Name;
                lock (loaded)
                {
                    if (loaded.TryGetValue(name, out var assembly)) return assembly;
                    var file = Path.Combine(dir, name + ".dll");
                    if (!File.Exists(file)) return null;
                    var pdb = Path.ChangeExtension(file, ".pdb");
                    return loaded[name] = File.Exists(pdb)
                        ? System.Reflection.Assembly.Load(File.ReadAllBytes(file), File.ReadAllBytes(pdb))
                        : System.Reflection.Assembly.Load(File.ReadAllBytes(file));
                }
            };
        }

        /// <summary>The forms-authentication cookie ("name=value") that the site's own sign-in gives <paramref name="userName"/>.</summary>
        public string SignIn(string userName)
        {
            HttpCookie cookie = System.Web.Security.FormsAuthentication.GetAuthCookie(userName, false);
            return cookie.Name + "=" + cookie.Value;
        }

        /// <summary>
        /// The form a browser posts back from <paramref name="html"/>: every input with its value, each
        /// select's chosen options, the postback target, and <paramref name="extra"/> ("name=value&amp;...")
        /// added or replacing fields.
        /// </summary>
        public static string PostBack(string html, string eventTarget, string extra = null)
        {
            var fields = new Dictionary<string, string[]>();
            foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(html, "<input[^>]*>"))
            {
                string name = Attribute(m.Value, "name"), type = Attribute(m.Value, "type");
                bool box = type == "checkbox" || type == "radio";
                if (name == null || type == "submit" || type == "button" || type == "image" || Flag(m.Value, "disabled") || (box && !Flag(m.Value, "checked"))) continue;
                fields[name] = new[] { Attribute(m.Value, "value") ?? (box ? "on" : "") }; // a ticked box without a value posts "on"
            }
            // A select posts its selected options; a single-line one without any, its first option. A disabled field posts nothing.
            foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(html, "(<select[^>]*>)(.*?)</select>", System.Text.RegularExpressions.RegexOptions.Singleline))
            {
                string name = Attribute(m.Groups[1].Value, "name"), size = Attribute(m.Groups[1].Value, "size");
                var options = System.Text.RegularExpressions.Regex.Matches(m.Groups[2].Value, "(<option[^>]*>)([^<]*)");
                Func<System.Text.RegularExpressions.Match, string> value = o => Attribute(o.Groups[1].Value, "value") ?? HttpUtility.HtmlDecode(o.Groups[2].Value.Trim());
                var chosen = new List<string>();
                foreach (System.Text.RegularExpressions.Match o in options) if (Flag(o.Groups[1].Value, "selected")) chosen.Add(value(o));
                if (chosen.Count == 0 && options.Count > 0 && !Flag(m.Groups[1].Value, "multiple") && (size == null || size == "1")) chosen.Add(value(options[0]));
                if (name != null && chosen.Count > 0 && !Flag(m.Groups[1].Value, "disabled")) fields[name] = chosen.ToArray();
            }
            fields["__EVENTTARGET"] = new[] { eventTarget ?? "" };
            fields["__EVENTARGUMENT"] = new[] { "" };
            foreach (var pair in (extra ?? "").Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = pair.IndexOf('=');
                fields[HttpUtility.UrlDecode(pair.Substring(0, eq))] = new[] { HttpUtility.UrlDecode(pair.Substring(eq + 1)) };
            }
            var form = new StringBuilder();
            foreach (var f in fields)
                foreach (var value in f.Value) form.Append(form.Length == 0 ? "" : "&").Append(HttpUtility.UrlEncode(f.Key)).Append('=').Append(HttpUtility.UrlEncode(value));
            return form.ToString();
        }

        static bool Flag(string tag, string name) => System.Text.RegularExpressions.Regex.IsMatch(tag, "\\s" + name + "[\\s=/>]");

        static string Attribute(string tag, string name)
        {
            var m = System.Text.RegularExpressions.Regex.Match(tag, "\\b" + name + "=\"([^\"]*)\"");
            return m.Success ? HttpUtility.HtmlDecode(m.Groups[1].Value) : null;
        }

        /// <summary>Sets a static field or property of a type of the site (for instance Global.isLicensed).</summary>
        public void SetStatic(string typeName, string member, object value)
        {
            var type = BuildManager.GetType(typeName, true);
            var field = type.GetField(member);
            if (field != null) field.SetValue(null, value);
            else type.GetProperty(member).SetValue(null, value, null);
        }

        public Response Get(string page, string query = "", string host = "localhost") => Send("GET", page, query, host, null, null);

        public Response Post(string page, string form, string host = "localhost", string cookies = null) => Send("POST", page, "", host, form, cookies);

        public Response Send(string verb, string page, string query, string host, string form, string cookies)
            => Send(verb, page, query, host, form, cookies, null, null);

        /// <summary>Sends a raw body of the given content type with extra headers (for instance a SOAP call with its SOAPAction).</summary>
        public Response Send(string verb, string page, string query, string host, string body, string cookies, string contentType, Dictionary<string, string> headers)
        {
            var writer = new StringWriter();
            var request = new Request(verb, page, query, writer, host, body, cookies) { ContentType = contentType, Extra = headers ?? new Dictionary<string, string>() };
            // On a thread of its own, as a server's worker: an abort that the site's code swallows
            // (Response.Redirect inside a catch-all) stays with that thread, not with the test's.
            new System.Threading.Thread(() => HttpRuntime.ProcessRequest(request)).Start();
            request.Done.WaitOne(TimeSpan.FromSeconds(60));
            return new Response { Status = request.Status, Headers = request.Headers, Body = writer.ToString() };
        }

        class Request : SimpleWorkerRequest
        {
            readonly string verb, host, cookies, path;
            readonly byte[] body;
            public int Status = 200;
            public Dictionary<string, string> Headers = new Dictionary<string, string>();
            public string ContentType;
            public Dictionary<string, string> Extra = new Dictionary<string, string>();
            public readonly System.Threading.ManualResetEvent Done = new System.Threading.ManualResetEvent(false);

            public Request(string verb, string page, string query, TextWriter output, string host, string form, string cookies)
                : base(page, query, output)
            {
                this.verb = verb;
                path = "/" + page;
                this.host = host;
                this.cookies = cookies;
                body = form == null ? null : Encoding.UTF8.GetBytes(form);
            }

            public override string GetHttpVerbName() => verb;
            // The page's whole path (SimpleWorkerRequest would take what follows its first '/' as path info).
            public override string GetUriPath() => path;
            public override string GetFilePath() => path;
            public override string GetPathInfo() => "";
            public override string GetFilePathTranslated() => Path.Combine(HttpRuntime.AppDomainAppPath, path.TrimStart('/'));
            public override string GetServerName() => host;
            public override string GetServerVariable(string name) => name == "SERVER_NAME" ? host : base.GetServerVariable(name);
            public override string GetKnownRequestHeader(int index)
            {
                if (index == HeaderHost) return host;
                if (index == HeaderCookie && cookies != null) return cookies;
                if (body != null && index == HeaderContentType) return ContentType ?? "application/x-www-form-urlencoded";
                if (body != null && index == HeaderContentLength) return body.Length.ToString();
                return base.GetKnownRequestHeader(index);
            }
            public override string GetUnknownRequestHeader(string name) => Extra.TryGetValue(name, out var v) ? v : base.GetUnknownRequestHeader(name);
            public override string[][] GetUnknownRequestHeaders()
            {
                var list = new List<string[]>();
                foreach (var h in Extra) list.Add(new[] { h.Key, h.Value });
                return list.ToArray();
            }
            public override byte[] GetPreloadedEntityBody() => body;
            public override bool IsEntireEntityBodyIsPreloaded() => body != null;
            public override void SendStatus(int statusCode, string statusDescription) => Status = statusCode;
            public override void SendKnownResponseHeader(int index, string value) => SendUnknownResponseHeader(GetKnownResponseHeaderName(index), value);
            // Several cookies set in one response are kept, one per line.
            public override void SendUnknownResponseHeader(string name, string value) => Headers[name] = name == "Set-Cookie" && Headers.TryGetValue(name, out var set) ? set + "\n" + value : value;
            // Response.TransmitFile hands the file over here (SimpleWorkerRequest drops it).
            public override void SendResponseFromFile(string filename, long offset, long length)
            {
                byte[] data = File.ReadAllBytes(filename);
                if (length < 0) length = data.Length - offset;
                var part = new byte[length];
                Array.Copy(data, offset, part, 0, length);
                SendResponseFromMemory(part, part.Length);
            }
            public override void EndOfRequest() { base.EndOfRequest(); Done.Set(); }
        }
    }

    [Serializable]
    public class Response
    {
        public int Status;
        public Dictionary<string, string> Headers;
        public string Body;
        public string Location => Headers.TryGetValue("Location", out var l) ? l : null;
    }
}
