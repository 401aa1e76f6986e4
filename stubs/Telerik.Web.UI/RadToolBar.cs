// Stand-in for Telerik.Web.UI's RadToolBar, its items (RadToolBarItem, RadToolBarButton,
// RadToolBarDropDown) and RadToolBarEventArgs (Telerik UI for ASP.NET AJAX is not available
// here). The tool bar renders its buttons as links that post back and raise ButtonClick with the
// button; a drop-down renders its buttons after its text. Checked buttons, and buttons added to a
// drop-down at run time, are kept in view state.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    [ParseChildren(true)]
    public class RadToolBar : WebControl, IPostBackEventHandler
    {
        private readonly List<RadToolBarItem> items = new List<RadToolBarItem>();

        public RadToolBar() : base(HtmlTextWriterTag.Div)
        {
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public List<RadToolBarItem> Items
        {
            get { return items; }
        }

        private IEnumerable<RadToolBarButton> AllButtons
        {
            get { return items.SelectMany(i => i is RadToolBarDropDown ? ((RadToolBarDropDown)i).Buttons : i is RadToolBarButton ? new List<RadToolBarButton> { (RadToolBarButton)i } : new List<RadToolBarButton>()); }
        }

        public RadToolBarItem FindItemByText(string text)
        {
            return items.FirstOrDefault(i => i.Text == text) ?? AllButtons.FirstOrDefault(b => b.Text == text);
        }

        public event EventHandler<RadToolBarEventArgs> ButtonClick;

        /// <summary>
        /// A click only raises ButtonClick, and Checked and Group are never changed here. In
        /// Telerik's tool bar, a button with CheckOnClick toggles Checked when clicked and unchecks
        /// the other buttons of its Group.
        /// </summary>
        public void RaisePostBackEvent(string eventArgument)
        {
            var button = AllButtons.ElementAt(int.Parse(eventArgument));
            ButtonClick?.Invoke(this, new RadToolBarEventArgs(button));
        }

        protected override void LoadViewState(object savedState)
        {
            var triplet = (Triplet)savedState;
            base.LoadViewState(triplet.First);
            var dropDowns = items.OfType<RadToolBarDropDown>().ToList();
            var added = (string[][][])triplet.Third;
            for (var i = 0; i < added.Length && i < dropDowns.Count; i++)
                foreach (var button in added[i].Skip(dropDowns[i].Buttons.Count))
                    dropDowns[i].Buttons.Add(new RadToolBarButton(button[0]) { CommandName = button[1], CommandArgument = button[2], ImageUrl = button[3] });
            var checkedButtons = (bool[])triplet.Second;
            var buttons = AllButtons.ToList();
            for (var i = 0; i < checkedButtons.Length && i < buttons.Count; i++)
                buttons[i].Checked = checkedButtons[i];
        }

        protected override object SaveViewState()
        {
            return new Triplet(base.SaveViewState(), AllButtons.Select(b => b.Checked).ToArray(),
                items.OfType<RadToolBarDropDown>().Select(d => d.Buttons.Select(b => new[] { b.Text, b.CommandName, b.CommandArgument, b.ImageUrl }).ToArray()).ToArray());
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            var buttons = AllButtons.ToList();
            foreach (var item in items.Where(i => i.Visible))
            {
                var dropDown = item as RadToolBarDropDown;
                if (dropDown != null)
                {
                    writer.Write("<span>" + Image(dropDown.ImageUrl) + HttpUtility.HtmlEncode(dropDown.Text));
                    foreach (var button in dropDown.Buttons.Where(b => b.Visible))
                        RenderButton(writer, button, buttons.IndexOf(button));
                    writer.Write("</span>");
                }
                else
                {
                    RenderButton(writer, (RadToolBarButton)item, buttons.IndexOf((RadToolBarButton)item));
                }
            }
        }

        private void RenderButton(HtmlTextWriter writer, RadToolBarButton button, int index)
        {
            var text = Image(button.ImageUrl) + HttpUtility.HtmlEncode(button.Text);
            if (!button.Enabled)
            {
                writer.Write("<span>" + text + "</span>");
                return;
            }
            writer.Write("<a href=\"javascript:" + HttpUtility.HtmlAttributeEncode(Page.ClientScript.GetPostBackEventReference(this, index.ToString(), true)) + "\""
                + (button.Checked ? " class=\"checked\"" : "") + ">" + text + "</a>");
        }

        private string Image(string url)
        {
            return string.IsNullOrEmpty(url) ? "" : "<img src=\"" + HttpUtility.HtmlAttributeEncode(ResolveClientUrl(url)) + "\" alt=\"\" />";
        }
    }

    public abstract class RadToolBarItem
    {
        protected RadToolBarItem()
        {
            Enabled = true;
            Visible = true;
        }

        public string Text { get; set; }
        public string Value { get; set; }
        /// <summary>Empty (not null) when no image is set.</summary>
        public string ImageUrl { get { return imageUrl ?? string.Empty; } set { imageUrl = value; } }
        public string ToolTip { get; set; }
        public bool Enabled { get; set; }
        public bool Visible { get; set; }

        string imageUrl;
    }

    public class RadToolBarButton : RadToolBarItem
    {
        public RadToolBarButton()
        {
        }

        public RadToolBarButton(string text)
        {
            Text = text;
        }

        public string CommandName { get; set; }
        public string CommandArgument { get; set; }
        public bool Checked { get; set; }
        public string Group { get; set; }
    }

    public class RadToolBarDropDown : RadToolBarItem
    {
        public RadToolBarDropDown()
        {
        }

        public RadToolBarDropDown(string text)
        {
            Text = text;
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public List<RadToolBarButton> Buttons { get; } = new List<RadToolBarButton>();
    }

    public class RadToolBarEventArgs : EventArgs
    {
        internal RadToolBarEventArgs(RadToolBarItem item)
        {
            Item = item;
        }

        public RadToolBarItem Item { get; private set; }
    }
}
