// Stand-in for Telerik.Web.UI's RadEditor and its tool, module, CSS class and file manager
// settings (Telerik UI for ASP.NET AJAX is not available here). A plain multi-line TextBox whose
// text is the edited HTML (Content, Html); there is no rich-text tool bar, so the tools, modules
// and dialogs are kept as settings only.
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;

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

        public List<EditorToolGroup> Tools { get; } = new List<EditorToolGroup>();

        public EditorModuleCollection Modules { get; } = new EditorModuleCollection();

        public EditorCssClassCollection CssClasses { get; } = new EditorCssClassCollection();

        public FileManagerDialogConfiguration ImageManager { get; } = new FileManagerDialogConfiguration();
        public FileManagerDialogConfiguration FlashManager { get; } = new FileManagerDialogConfiguration();

        /// <summary>No tools file is set here: the tools and modules are the ones the page adds.</summary>
        public void EnsureToolsFileLoaded()
        {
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
