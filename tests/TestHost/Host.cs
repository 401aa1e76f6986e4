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

        /// <summary>Lets the site's AppDomain load the test assemblies from their folder.</summary>
        public void LoadFrom(string dir)
        {
            AppDomain.CurrentDomain.AssemblyResolve += (s, e) =>
            {
                var file = Path.Combine(dir, new System.Reflection.AssemblyName(e.Name).Name + ".dll");
                return File.Exists(file) ? System.Reflection.Assembly.LoadFrom(file) : null;
            };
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
        {
            var writer = new StringWriter();
            var request = new Request(verb, page, query, writer, host, form, cookies);
            HttpRuntime.ProcessRequest(request);
            request.Done.WaitOne(TimeSpan.FromSeconds(60));
            return new Response { Status = request.Status, Headers = request.Headers, Body = writer.ToString() };
        }

        class Request : SimpleWorkerRequest
        {
            readonly string verb, host, cookies, path;
            readonly byte[] body;
            public int Status = 200;
            public Dictionary<string, string> Headers = new Dictionary<string, string>();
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
                if (body != null && index == HeaderContentType) return "application/x-www-form-urlencoded";
                if (body != null && index == HeaderContentLength) return body.Length.ToString();
                return base.GetKnownRequestHeader(index);
            }
            public override byte[] GetPreloadedEntityBody() => body;
            public override bool IsEntireEntityBodyIsPreloaded() => body != null;
            public override void SendStatus(int statusCode, string statusDescription) => Status = statusCode;
            public override void SendKnownResponseHeader(int index, string value) => Headers[GetKnownResponseHeaderName(index)] = value;
            public override void SendUnknownResponseHeader(string name, string value) => Headers[name] = value;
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
