// scratch: types only, to be filled from the callers
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
namespace Telerik.Web.UI
{
    public class RadToolBar : WebControl {}
    public class RadToolBarItem {}
    public class RadToolBarButton : RadToolBarItem {}
    public class RadToolBarDropDown : RadToolBarItem {}
    public class RadToolBarEventArgs : EventArgs {}
    public class RadTabStrip : WebControl {}
    public class RadTab {}
    public class RadTabCollection {}
    public enum TabStripAlign { Left }
    public class RadTabStripEventArgs : EventArgs {}
    public class RadMultiPage : Panel {}
    public class RadPageView : Panel {}
    public class RadAjaxManager : Control {}
    public class RadAjaxLoadingPanel : Panel {}
    public class RadScriptBlock : PlaceHolder {}
    public class RadStyleSheetManager : Control {}
    public class AjaxRequestEventArgs : EventArgs {}
    public class RadSearchBox : TextBox {}
    public class SearchBoxEventArgs : EventArgs {}
    public class SearchBoxDataSourceSelectEventArgs : EventArgs {}
    public class RadEditor : TextBox {}
    public class RadCheckBox : CheckBox {}
    public class RadRadioButtonList : WebControl {}
    public class ButtonListItem {}
    public class RadPanelBar : WebControl {}
    public class RadPanelItem {}
    public class RadPanelBarEventArgs : EventArgs {}
    public class RadListView : WebControl {}
    public class RadListViewDataItem : Control {}
    public class RadListViewItemEventArgs : EventArgs {}
    public class RadFileExplorer : WebControl {}
    public class RadFileExplorerPopulatedEventArgs : EventArgs {}
    public class RadColorPicker : WebControl {}
    public class RadRotator : WebControl {}
    public class RadMenuItem {}
    public class RadAsyncUpload : WebControl {}
    public delegate void FileUploadedEventHandler(object sender, FileUploadedEventArgs e);
    [Flags] public enum WindowBehaviors { None = 0, Close = 1, Move = 2 }
}
namespace Telerik.Web.UI.Calendar
{
}
namespace Telerik.Web.UI.GridExcelBuilder { class Placeholder {} }
namespace Telerik.Web.UI.Widgets { public class FileItem {} public class FileBrowserItem {} }
namespace Telerik.Web.UI.Upload { public class RadProgressContext {} }
namespace Telerik.Web.UI.AsyncUpload { public enum MultipleFileSelection { Disabled, Automatic } public enum UploadedFilesRendering { BelowFileInput } }
namespace Telerik.Web { class Placeholder {} }
