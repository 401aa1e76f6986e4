// Stand-in for Telerik UI for WinForms' RadPanel (Telerik.WinControls.UI.dll), not available here:
// a Panel that also paints its Text (markup tags taken out) at TextAlignment.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public class RadPanel : Panel, ISupportInitialize
    {
        private ContentAlignment textAlignment = ContentAlignment.TopLeft;

        public ContentAlignment TextAlignment
        {
            get { return textAlignment; }
            set { textAlignment = value; Invalidate(); }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (string.IsNullOrEmpty(Text))
                return;

            // Every tag-like run between angle brackets is cut out and the rest is drawn as plain,
            // word-wrapped text, whereas Telerik's panel renders its HTML-like markup as
            // formatting.
            var text = Regex.Replace(Text, "<[^>]*>", string.Empty);
            TextRenderer.DrawText(e.Graphics, text, Font, ClientRectangle, ForeColor, ToTextFormat(textAlignment));
        }

        private static TextFormatFlags ToTextFormat(ContentAlignment alignment)
        {
            var flags = TextFormatFlags.WordBreak;
            switch (alignment)
            {
                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.BottomCenter:
                    flags |= TextFormatFlags.HorizontalCenter;
                    break;
                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.BottomRight:
                    flags |= TextFormatFlags.Right;
                    break;
            }
            switch (alignment)
            {
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.MiddleRight:
                    flags |= TextFormatFlags.VerticalCenter;
                    break;
                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomRight:
                    flags |= TextFormatFlags.Bottom;
                    break;
            }
            return flags;
        }
    }
}
