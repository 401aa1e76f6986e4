// Stand-in for Telerik.Web.UI's RadEditor and its tool, module, CSS class and file manager
// settings (Telerik UI for ASP.NET AJAX is not available here). A plain multi-line TextBox whose
// text is the edited HTML (Content, Html); there is no rich-text tool bar, so the tools (read
// from ToolsFile, <root><tools name=""><tool name=""/></tools></root>), modules and dialogs are
// kept as settings only.
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;
using System.Xml;

namespace Telerik.Web.UI
{
    public class RadEditor : TextBox
    {
        public RadEditor()
        {
            TextMode = TextBoxMode.MultiLine;
        }

        public string Content
        {
            get { return Text; }
            set { Text = value; }
        }

        public string Html
        {
            get { return Text; }
            set { Text = value; }
        }

        public string ToolsFile { get; set; }

        public List<EditorToolGroup> Tools { get; } = new List<EditorToolGroup>();

        public EditorModuleCollection Modules { get; } = new EditorModuleCollection();

        public EditorCssClassCollection CssClasses { get; } = new EditorCssClassCollection();

        public FileManagerDialogConfiguration ImageManager { get; } = new FileManagerDialogConfiguration();
        public FileManagerDialogConfiguration FlashManager { get; } = new FileManagerDialogConfiguration();

        private bool toolsLoaded;

        /// <summary>Reads the tool groups of ToolsFile (once).</summary>
        public void EnsureToolsFileLoaded()
        {
            if (toolsLoaded || string.IsNullOrEmpty(ToolsFile))
                return;
            toolsLoaded = true;
            var document = new XmlDocument();
            document.Load(HttpContext.Current.Server.MapPath(ToolsFile));
            foreach (XmlElement group in document.SelectNodes("//tools"))
            {
                var tools = new EditorToolGroup();
                tools.Tools.AddRange(group.SelectNodes("tool").Cast<XmlElement>().Select(t => new EditorTool { Name = t.GetAttribute("name") }));
                Tools.Add(tools);
            }
            foreach (XmlElement module in document.SelectNodes("//modules/module"))
                Modules.Add(module.GetAttribute("name"));
        }
    }

    public class EditorTool
    {
        public string Name { get; set; }
    }

    public class EditorToolGroup
    {
        public List<EditorTool> Tools { get; } = new List<EditorTool>();

        public EditorTool FindTool(string name) => Tools.FirstOrDefault(t => t.Name == name);
    }

    public class EditorModuleCollection
    {
        private readonly List<string> names = new List<string>();

        internal void Add(string name) => names.Add(name);

        public void Remove(string name) => names.Remove(name);
    }

    public class EditorCssClassCollection
    {
        private readonly Dictionary<string, string> classes = new Dictionary<string, string>();

        public void Add(string name, string value) => classes[name] = value;
    }

    /// <summary>The folders a file dialog (the editor's image and Flash managers, the file explorer) offers.</summary>
    public class FileManagerDialogConfiguration
    {
        public string[] ViewPaths { get; set; } = new string[0];
        public string[] UploadPaths { get; set; } = new string[0];
        public string[] DeletePaths { get; set; } = new string[0];
    }
}
