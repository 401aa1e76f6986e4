// Stand-in for the AJAX Control Toolkit's ModalPopupExtender (the toolkit is not available here):
// the popup (the control named by PopupControlID) is hidden when the page is first shown, and
// Show and Hide make it visible or not on the server, so it renders in place.
using System;

namespace AjaxControlToolkit
{
    public class ModalPopupExtender : ExtenderControlBase
    {
        private bool shownOrHidden;

        public string PopupControlID { get; set; }

        public void Show()
        {
            SetPopupVisible(true);
        }

        public void Hide()
        {
            SetPopupVisible(false);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Set after view state tracking starts, so the hidden state is kept across postbacks.
            if (!Page.IsPostBack && !shownOrHidden)
                SetPopupVisible(false);
        }

        private void SetPopupVisible(bool visible)
        {
            shownOrHidden = true;
            var popup = FindSibling(PopupControlID);
            if (popup != null)
                popup.Visible = visible;
        }
    }
}
