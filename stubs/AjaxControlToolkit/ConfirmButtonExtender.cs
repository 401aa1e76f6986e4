// Stand-in for the AJAX Control Toolkit's ConfirmButtonExtender (the toolkit is not available
// here): the target button asks the browser's confirm() with ConfirmText before it posts back.
using System;
using System.Web;
using System.Web.UI.WebControls;

namespace AjaxControlToolkit
{
    public class ConfirmButtonExtender : ExtenderControlBase
    {
        public string ConfirmText { get; set; }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            var target = FindSibling(TargetControlID) as WebControl;
            if (target != null && !string.IsNullOrEmpty(ConfirmText))
                target.Attributes["onclick"] = "if (!confirm('" + HttpUtility.JavaScriptStringEncode(ConfirmText) + "')) return false;";
        }
    }
}
