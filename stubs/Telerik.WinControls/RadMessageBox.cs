// Stand-in for Telerik UI for WinForms' RadMessageBox (Telerik.WinControls.dll), not available
// here: it shows the framework's MessageBox, with the text's HTML tags taken out.
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Telerik.WinControls
{
    public enum RadMessageIcon
    {
        None,
        Question,
        Error,
        Exclamation
    }

    public static class RadMessageBox
    {
        public static DialogResult Show(string text)
        {
            return Show(text, string.Empty, MessageBoxButtons.OK, RadMessageIcon.None);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
        {
            return Show(text, caption, buttons, RadMessageIcon.None);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, RadMessageIcon icon)
        {
            return MessageBox.Show(PlainText(text), caption, buttons, ToMessageBoxIcon(icon));
        }

        private static string PlainText(string text)
        {
            return text == null ? null : Regex.Replace(text, "<[^>]*>", string.Empty);
        }

        private static MessageBoxIcon ToMessageBoxIcon(RadMessageIcon icon)
        {
            switch (icon)
            {
                case RadMessageIcon.Question: return MessageBoxIcon.Question;
                case RadMessageIcon.Error: return MessageBoxIcon.Error;
                case RadMessageIcon.Exclamation: return MessageBoxIcon.Exclamation;
                default: return MessageBoxIcon.None;
            }
        }
    }
}
