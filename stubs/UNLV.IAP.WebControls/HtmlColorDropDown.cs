// Stand-in for UNLV.IAP.WebControls.HtmlColorDropDown (the UNLV colour drop-down control is not
// available here): a plain DropDownList of the named HTML colours, each item's value its hex code
// ("#RRGGBB"), with the members the CSS editor calls.
using System;
using System.Drawing;
using System.Web.UI.WebControls;

namespace UNLV.IAP.WebControls
{
    public class HtmlColorDropDown : DropDownList
    {
        /// <summary>Whether a first item with no colour ("select a colour") is shown.</summary>
        public bool DisplaySelectColorItem
        {
            get { return (bool)(ViewState["DisplaySelectColorItem"] ?? false); }
            set { ViewState["DisplaySelectColorItem"] = value; }
        }

        /// <summary>The text of that first, colourless item.</summary>
        public string DisplaySelectColorItemText
        {
            get { return (string)ViewState["DisplaySelectColorItemText"] ?? string.Empty; }
            set { ViewState["DisplaySelectColorItemText"] = value; }
        }

        /// <summary>The chosen colour as "#RRGGBB", or empty for the colourless item; setting an
        /// unknown value throws, as the callers expect.</summary>
        public string SelectedColorHexValue
        {
            get
            {
                EnsureColors();
                return SelectedValue;
            }
            set
            {
                EnsureColors();
                ListItem item = Items.FindByValue((value ?? string.Empty).Trim().ToUpperInvariant());
                if (item == null)
                {
                    throw new ArgumentOutOfRangeException("value");
                }
                ClearSelection();
                item.Selected = true;
            }
        }

        protected override void OnPreRender(EventArgs e)
        {
            EnsureColors();
            base.OnPreRender(e);
        }

        private void EnsureColors()
        {
            if (Items.Count > 0)
            {
                return;
            }
            if (DisplaySelectColorItem)
            {
                Items.Add(new ListItem(DisplaySelectColorItemText, string.Empty));
            }
            foreach (KnownColor known in Enum.GetValues(typeof(KnownColor)))
            {
                Color color = Color.FromKnownColor(known);
                if (color.IsSystemColor || color.A != 255)
                {
                    continue;
                }
                string hex = "#" + color.R.ToString("X2") + color.G.ToString("X2") + color.B.ToString("X2");
                if (Items.FindByValue(hex) == null)
                {
                    Items.Add(new ListItem(color.Name, hex));
                }
            }
        }
    }
}
