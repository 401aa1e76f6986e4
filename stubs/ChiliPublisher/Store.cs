// Stand-in for the Chili publisher server's storage of environments, users and resource items;
// part of the Chili stand-in (Main.asmx.cs).
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Web.Services.Protocols;
using System.Xml.Linq;

namespace ChiliPublisher
{
    /// <summary>
    /// The stand-in's data, in a folder (setting ChiliPublisher.Data, default &lt;temp&gt;/skyline-chili):
    /// &lt;environment&gt;/Users/&lt;user&gt;.xml holds &lt;user password="..."/&gt;;
    /// &lt;environment&gt;/&lt;resource&gt;/&lt;id&gt;.xml holds &lt;item id name path&gt; with the item's
    /// &lt;definition&gt; (a document's XML, an export setting) and its &lt;history&gt;;
    /// &lt;environment&gt;/Tasks holds the PDF tasks and their files.
    /// </summary>
    static class Store
    {
        static string Root
        {
            get
            {
                var root = ConfigurationManager.AppSettings["ChiliPublisher.Data"];
                if (string.IsNullOrEmpty(root))
                    root = Path.Combine(Path.GetTempPath(), "skyline-chili");
                Directory.CreateDirectory(root);
                return root;
            }
        }

        static string SafeName(string name)
        {
            if (string.IsNullOrEmpty(name) || name.Contains("..") || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || name.Contains("\\"))
                throw new SoapException("Invalid name '" + name + "'", SoapException.ClientFaultCode);
            return name;
        }

        public static string[] Environments() => Directory.GetDirectories(Root).Select(Path.GetFileName).ToArray();

        /// <summary>An environment's name, or the last part of an environment's address.</summary>
        public static string EnvironmentName(string nameOrUrl) =>
            (nameOrUrl ?? "").Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries).LastOrDefault() ?? "";

        public static bool CheckUser(string environment, string userName, string password)
        {
            if (string.IsNullOrEmpty(userName) || userName.Contains("..") || userName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                return false;
            var file = Path.Combine(Root, environment, "Users", userName + ".xml");
            return File.Exists(file) && (string)XElement.Load(file).Attribute("password") == password;
        }

        /// <summary>The folder of a resource (its name matched without case, as callers write "documents" and "Documents").</summary>
        static string Folder(string environment, string resourceName)
        {
            var environmentFolder = Path.Combine(Root, SafeName(environment));
            Directory.CreateDirectory(environmentFolder);
            var folder = Directory.GetDirectories(environmentFolder).FirstOrDefault(d => string.Equals(Path.GetFileName(d), resourceName, StringComparison.OrdinalIgnoreCase))
                ?? Path.Combine(environmentFolder, SafeName(resourceName));
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static string NormalisePath(string path) => (path ?? "").Replace('/', '\\').Trim('\\');

        /// <summary>A folder's id, the same for its path on every call (folders are not stored).</summary>
        public static string FolderId(string path)
        {
            using (var md5 = System.Security.Cryptography.MD5.Create())
                return new Guid(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(path.ToLowerInvariant()))).ToString();
        }

        public static IEnumerable<XElement> Items(string environment, string resourceName) =>
            Directory.GetFiles(Folder(environment, resourceName), "*.xml").Select(XElement.Load).OrderBy(i => (string)i.Attribute("path"), StringComparer.OrdinalIgnoreCase).ToList();

        static string ItemFile(string environment, string resourceName, string id)
        {
            Guid guid;
            if (!Guid.TryParse(id, out guid))
                throw new SoapException("Item '" + id + "' not found", SoapException.ClientFaultCode);
            return Path.Combine(Folder(environment, resourceName), guid + ".xml");
        }

        public static XElement Item(string environment, string resourceName, string id)
        {
            var file = ItemFile(environment, resourceName, id);
            if (!File.Exists(file))
                throw new SoapException("Item '" + id + "' not found in " + resourceName, SoapException.ClientFaultCode);
            return XElement.Load(file);
        }

        public static void Save(string environment, string resourceName, XElement item) => item.Save(ItemFile(environment, resourceName, (string)item.Attribute("id")));

        public static void Delete(string environment, string resourceName, string id) => File.Delete(ItemFile(environment, resourceName, id));

        public static void AddHistory(XElement item, string description)
        {
            var history = item.Element("history");
            if (history == null)
                item.Add(history = new XElement("history"));
            history.Add(new XElement("item", new XAttribute("description", description), new XAttribute("dateStamp", DateTime.UtcNow.ToString("s"))));
        }

        static XElement Definition(XElement item) => item.Element("definition")?.Elements().FirstOrDefault();

        public static int Size(XElement item) => Definition(item)?.ToString(SaveOptions.DisableFormatting).Length ?? 0;

        /// <summary>The pages of a document: the page elements of its definition.</summary>
        public static int Pages(XElement item) => Definition(item)?.DescendantsAndSelf("page").Count() ?? 0;

        static string Tasks(string environment)
        {
            var folder = Path.Combine(Root, SafeName(environment), "Tasks");
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static string TaskFile(string environment, string taskId) => Path.Combine(Tasks(environment), Guid.Parse(taskId) + ".pdf");

        public static void SaveTask(string environment, XElement task) => task.Save(Path.Combine(Tasks(environment), Guid.Parse((string)task.Attribute("id")) + ".xml"));

        public static XElement Task(string environment, string taskId)
        {
            Guid id;
            var file = Guid.TryParse(taskId, out id) ? Path.Combine(Tasks(environment), id + ".xml") : null;
            if (file == null || !File.Exists(file))
                throw new SoapException("Task '" + taskId + "' not found", SoapException.ClientFaultCode);
            return XElement.Load(file);
        }
    }
}
