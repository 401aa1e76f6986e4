/*
 * Editor for a Telerik grid column that edits text in a multi-line text box of ten rows and eighty
 * columns instead of a single-line box.
 */
using System.Security.Cryptography;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;

namespace Zalrivex.Skyline.Controls
{
    public class MultiLineTextBoxColumnEditor : GridTextColumnEditor
    {
        private TextBox textBox;

        protected override void LoadControlsFromContainer()
        {
            // Index 1 relies on the layout from AddControlsToContainer, where an empty literal
            // sits at index 0. If anything else is at that index, textBox stays null and
            // IsInitialized reports false.
            this.textBox = this.ContainerControl.Controls[1] as TextBox;
        }

        public override bool IsInitialized
        {
            get
            {
                return (this.textBox != null);
            }
        }

        public override string Text
        {
            get
            {
                // Reading or writing Text before the editor is initialized throws, because textBox
                // is then null.
                return this.textBox.Text;
            }
            set
            {
                this.textBox.Text = value;
            }
        }

        protected override void AddControlsToContainer()
        {
            // This empty placeholder keeps the text box at index 1, which
            // LoadControlsFromContainer reads back.
            this.ContainerControl.Controls.Add(new LiteralControl(""));
            this.textBox = new TextBox();
            this.textBox.TextMode = TextBoxMode.MultiLine;
            this.textBox.Rows = 10;
            this.textBox.Columns = 80;
            this.ContainerControl.Controls.Add(this.textBox);
        }
    }
}
