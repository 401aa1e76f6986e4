// Stand-in for the Chili publisher server's SOAP API (main.asmx, namespace
// http://www.chili-publisher.com/), which the site calls through its IxveNix.main proxy (044) at the
// address of the setting IxveNix.main. It answers only the operations the site's code calls, from
// a folder (Store): environments are its sub-folders, users and resources (Documents,
// PdfExportSettings, WorkSpaces, ViewPreferences, Languages, ...) are XML files in them. Every
// reply is an XML string, as the callers read it.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Linq;

namespace ChiliPublisher
{
    [WebService(Namespace = "http://www.chili-publisher.com/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class Main : WebService
    {
        /// <summary>What an API key stands for: the signed-in user and the choices made with the key.</summary>
        internal class Session
        {
            public string Environment, UserName, Language;
            public bool WorkspaceAdministration = true, ContentAdministration = true;
        }

        internal static readonly ConcurrentDictionary<string, Session> Sessions = new ConcurrentDictionary<string, Session>();

        internal static Session SessionOf(string apiKey)
        {
            Session session;
            if (apiKey == null || !Sessions.TryGetValue(apiKey, out session))
                throw new SoapException("Invalid API key", SoapException.ClientFaultCode);
            return session;
        }

        static string Xml(XElement e) => e.ToString(SaveOptions.DisableFormatting);

        static XElement Ok(string what) => new XElement("ok", new XAttribute("action", what));

        /// <summary>The address of this application (for the download and editor links).</summary>
        static string BaseUrl
        {
            get
            {
                var request = HttpContext.Current.Request;
                return request.Url.GetLeftPart(UriPartial.Authority) + request.ApplicationPath.TrimEnd('/');
            }
        }

        [WebMethod]
        public string GenerateApiKey(string environmentNameOrURL, string userName, string password)
        {
            var environment = Store.EnvironmentName(environmentNameOrURL);
            string error = null;
            if (!Store.Environments().Contains(environment, StringComparer.OrdinalIgnoreCase))
                error = "Environment '" + environmentNameOrURL + "' not found";
            else if (!Store.CheckUser(environment, userName, password))
                error = "Invalid user name or password";
            var reply = new XElement("apiKey", new XAttribute("succeeded", error == null ? "true" : "false"));
            if (error != null)
            {
                reply.Add(new XAttribute("key", ""), new XAttribute("errorMessage", error));
                return Xml(reply);
            }
            var key = Guid.NewGuid().ToString("N");
            Sessions[key] = new Session { Environment = environment, UserName = userName };
            reply.Add(new XAttribute("key", key), new XAttribute("errorMessage", ""));
            return Xml(reply);
        }

        [WebMethod]
        public string EnvironmentList(string apiKey)
        {
            SessionOf(apiKey);
            return Xml(new XElement("environments", Store.Environments().OrderBy(n => n).Select(n => new XElement("item", new XAttribute("name", n)))));
        }

        [WebMethod]
        public string EnvironmentGetCurrent(string apiKey)
        {
            return Xml(new XElement("environment", new XAttribute("name", SessionOf(apiKey).Environment)));
        }

        [WebMethod]
        public string SetWorkingEnvironment(string apiKey, string environmentName)
        {
            var session = SessionOf(apiKey);
            var found = Store.Environments().FirstOrDefault(n => string.Equals(n, environmentName, StringComparison.OrdinalIgnoreCase));
            if (found == null)
                throw new SoapException("Environment '" + environmentName + "' not found", SoapException.ClientFaultCode);
            session.Environment = found;
            return Xml(Ok("SetWorkingEnvironment"));
        }

        [WebMethod]
        public string SetUserLanguage(string apiKey, string languageIDOrName, bool updateUserSettings)
        {
            SessionOf(apiKey).Language = languageIDOrName;
            return Xml(Ok("SetUserLanguage"));
        }

        [WebMethod]
        public string SetWorkspaceAdministration(string apiKey, bool allowWorkspaceAdministration)
        {
            SessionOf(apiKey).WorkspaceAdministration = allowWorkspaceAdministration;
            return Xml(Ok("SetWorkspaceAdministration"));
        }

        [WebMethod]
        public string SetContentAdministration(string apiKey, bool allowContentAdministration)
        {
            SessionOf(apiKey).ContentAdministration = allowContentAdministration;
            return Xml(Ok("SetContentAdministration"));
        }

        [WebMethod]
        public string ResourceGetTree(string apiKey, string resourceName, string parentFolder, bool includeSubDirectories, bool includeFiles)
        {
            var items = Store.Items(SessionOf(apiKey).Environment, resourceName);
            var tree = new XElement("tree", new XAttribute("name", resourceName));
            var parent = Store.NormalisePath(parentFolder);
            foreach (var item in items)
            {
                var path = (string)item.Attribute("path");
                if (parent.Length > 0 && !path.StartsWith(parent + "\\", StringComparison.OrdinalIgnoreCase))
                    continue;
                var folders = path.Substring(parent.Length).TrimStart('\\').Split('\\');
                if (!includeSubDirectories && folders.Length > 1)
                    continue;
                // the item's folders, made once each, then the item in the last of them
                var node = tree;
                var folderPath = parent;
                for (int i = 0; i < folders.Length - 1; i++)
                {
                    folderPath = folderPath.Length == 0 ? folders[i] : folderPath + "\\" + folders[i];
                    var folder = node.Elements("item").FirstOrDefault(e => (string)e.Attribute("isFolder") == "true" && (string)e.Attribute("name") == folders[i]);
                    if (folder == null)
                        node.Add(folder = new XElement("item", new XAttribute("name", folders[i]), new XAttribute("id", Store.FolderId(folderPath)), new XAttribute("path", folderPath), new XAttribute("isFolder", "true")));
                    node = folder;
                }
                if (includeFiles)
                    node.Add(new XElement("item", new XAttribute("name", (string)item.Attribute("name")), new XAttribute("id", (string)item.Attribute("id")),
                        new XAttribute("path", path), new XAttribute("isFolder", "false"),
                        new XElement("fileInfo", new XAttribute("fileSize", Store.Size(item)), new XAttribute("numPages", Store.Pages(item)))));
            }
            return Xml(tree);
        }

        [WebMethod]
        public string ResourceSearch(string apiKey, string resourceName, string name)
        {
            var found = Store.Items(SessionOf(apiKey).Environment, resourceName)
                .Where(i => string.IsNullOrEmpty(name) || ((string)i.Attribute("name")).IndexOf(name, StringComparison.OrdinalIgnoreCase) >= 0)
                .Select(i => new XElement("item", new XAttribute("id", (string)i.Attribute("id")), new XAttribute("name", (string)i.Attribute("name")), new XAttribute("relativePath", (string)i.Attribute("path"))));
            return Xml(new XElement("searchresults", new XAttribute("resourceName", resourceName), found));
        }

        [WebMethod]
        public string ResourceItemGetXML(string apiKey, string resourceName, string itemID)
        {
            var item = Store.Item(SessionOf(apiKey).Environment, resourceName, itemID);
            return Xml(new XElement("item", item.Attributes(), new XAttribute("fileSize", Store.Size(item)), new XAttribute("numPages", Store.Pages(item))));
        }

        [WebMethod]
        public string ResourceItemGetDefinitionXML(string apiKey, string resourceName, string itemID)
        {
            var definition = Store.Item(SessionOf(apiKey).Environment, resourceName, itemID).Element("definition");
            return definition == null || !definition.HasElements ? "" : Xml(definition.Elements().First());
        }

        [WebMethod]
        public string ResourceItemGetURL(string apiKey, string resourceName, string itemID, string type, int pageNum)
        {
            var item = Store.Item(SessionOf(apiKey).Environment, resourceName, itemID);
            var url = BaseUrl + "/download.ashx?type=" + HttpUtility.UrlEncode(type) + "&resourceName=" + HttpUtility.UrlEncode(resourceName)
                + "&id=" + itemID + "&pageNum=" + pageNum + "&apiKey=" + apiKey;
            return Xml(new XElement("urlInfo", new XAttribute("url", url), new XAttribute("itemName", (string)item.Attribute("name"))));
        }

        [WebMethod]
        public string ResourceItemCopy(string apiKey, string resourceName, string itemID, string newName, string folderPath)
        {
            var environment = SessionOf(apiKey).Environment;
            var source = Store.Item(environment, resourceName, itemID);
            var folder = Store.NormalisePath(folderPath);
            var copy = new XElement(source);
            copy.SetAttributeValue("id", Guid.NewGuid().ToString());
            copy.SetAttributeValue("name", newName);
            copy.SetAttributeValue("path", folder.Length == 0 ? newName : folder + "\\" + newName);
            copy.Elements("history").Remove();
            Store.AddHistory(copy, "Created");
            Store.Save(environment, resourceName, copy);
            return Xml(new XElement("item", copy.Attributes()));
        }

        [WebMethod]
        public string ResourceItemDelete(string apiKey, string resourceName, string itemID)
        {
            var environment = SessionOf(apiKey).Environment;
            var item = Store.Item(environment, resourceName, itemID);
            Store.Delete(environment, resourceName, itemID);
            return Xml(new XElement("item", item.Attributes(), new XAttribute("deleted", "true")));
        }

        [WebMethod]
        public string ResourceItemGetHistory(string apiKey, string resourceName, string itemID)
        {
            var history = Store.Item(SessionOf(apiKey).Environment, resourceName, itemID).Element("history");
            return Xml(new XElement("history", new XElement("items", history == null ? null : history.Elements("item"))));
        }

        [WebMethod]
        public string DocumentGetInfo(string apiKey, string itemID, bool extended)
        {
            var item = Store.Item(SessionOf(apiKey).Environment, "Documents", itemID);
            var info = new XElement("documentInfo", new XAttribute("id", itemID), new XAttribute("name", (string)item.Attribute("name")),
                new XAttribute("numPages", Store.Pages(item)));
            if (extended)
            {
                var document = item.Element("definition")?.Elements().FirstOrDefault();
                info.Add(new XElement("pages", document == null ? null : document.Descendants("page").Select((p, i) => new XElement("page", new XAttribute("pageNum", i + 1)))));
            }
            return Xml(info);
        }

        /// <summary>
        /// constraintsID and forAnonymousUser are ignored in this stub and never reach the editor
        /// link, which carries only the document, workspace, view preferences, viewer flag and API
        /// key.
        /// </summary>
        [WebMethod]
        public string DocumentGetHTMLEditorURL(string apiKey, string itemID, string workSpaceID, string viewPrefsID, string constraintsID, bool viewerOnly, bool forAnonymousUser)
        {
            var session = SessionOf(apiKey);
            Store.Item(session.Environment, "Documents", itemID);
            var url = BaseUrl + "/editor.ashx?doc=" + itemID + "&ws=" + HttpUtility.UrlEncode(workSpaceID) + "&vp=" + HttpUtility.UrlEncode(viewPrefsID)
                + "&viewerOnly=" + (viewerOnly ? "true" : "false") + "&apiKey=" + apiKey;
            return Xml(new XElement("urlInfo", new XAttribute("url", url)));
        }

        /// <summary>
        /// settingsXML is ignored in this stub, and the PDF is built from the document's name and
        /// page count alone, whereas Chili's own server renders the document with the PDF export
        /// settings passed in.
        /// </summary>
        [WebMethod]
        public string DocumentCreatePDF(string apiKey, string itemID, string settingsXML, int taskPriority)
        {
            var environment = SessionOf(apiKey).Environment;
            var item = Store.Item(environment, "Documents", itemID);
            var taskId = Guid.NewGuid().ToString();
            // the PDF is made at once, so the task is finished when it is first asked about
            var pdf = Store.TaskFile(environment, taskId);
            File.WriteAllBytes(pdf, Pdf.Make((string)item.Attribute("name"), Store.Pages(item)));
            var result = Xml(new XElement("result", new XAttribute("url", BaseUrl + "/download.ashx?task=" + taskId + "&apiKey=" + apiKey)));
            Store.SaveTask(environment, new XElement("task", new XAttribute("id", taskId), new XAttribute("itemID", itemID),
                new XAttribute("priority", taskPriority), new XAttribute("finished", "true"), new XAttribute("succeeded", "true"), new XAttribute("result", result)));
            return Xml(new XElement("task", new XAttribute("id", taskId), new XAttribute("priority", taskPriority)));
        }

        [WebMethod]
        public string TaskGetStatus(string apiKey, string taskID)
        {
            return Xml(Store.Task(SessionOf(apiKey).Environment, taskID));
        }
    }
}
