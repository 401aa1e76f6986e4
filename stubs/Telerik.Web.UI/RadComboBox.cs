// Stand-in for Telerik.Web.UI's RadComboBox, RadComboBoxItem, RadComboBoxItemCollection and their
// event arguments (Telerik UI for ASP.NET AJAX is not available here). A plain DropDownList:
// Items is a view over its ListItems (see ControlItem), binding fills them from DataSource and
// raises ItemDataBound per item, and a changed selection raises SelectedIndexChanged with the new
// and old value. With CheckBoxes it renders a multiple <select> whose chosen options are the
// CheckedItems.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;

namespace Telerik.Web.UI
{
    [ParseChildren(true)]
    public class RadComboBox : DropDownList
    {
        public new RadComboBoxItemCollection Items
        {
            get { return new RadComboBoxItemCollection(this); }
        }

        public new RadComboBoxItem SelectedItem
        {
            get
            {
                var index = SelectedIndex;
                return index < 0 ? null : Items[index];
            }
        }

        /// <summary>The text of the chosen item (a plain list's Text is its value); setting it chooses the item of that text.</summary>
        public override string Text
        {
            get { return SelectedItem == null ? string.Empty : SelectedItem.Text; }
            set
            {
                var item = base.Items.FindByText(value);
                if (item != null)
                    SelectedIndex = base.Items.IndexOf(item);
            }
        }

        public IList<RadComboBoxItem> CheckedItems
        {
            get { return ((IEnumerable<RadComboBoxItem>)Items).Where(i => i.Checked).ToList(); }
        }

        public bool CheckBoxes { get; set; }

        /// <summary>Text shown first while nothing is chosen.</summary>
        public string EmptyMessage { get; set; }

        public RadComboBoxItem FindItemByText(string text) => Items.FindItemByText(text);

        public RadComboBoxItem FindItemByValue(string value) => Items.FindItemByValue(value);

        /// <summary>Adds the items of an XML file of &lt;Item Text="" Value=""/&gt; elements.</summary>
        public void LoadContentFile(string path)
        {
            var document = new XmlDocument();
            document.Load(HttpContext.Current.Server.MapPath(path));
            foreach (XmlElement element in document.SelectNodes("//Item"))
            {
                Items.Add(new RadComboBoxItem(element.GetAttribute("Text"), element.HasAttribute("Value") ? element.GetAttribute("Value") : element.GetAttribute("Text")));
            }
        }

        public new event EventHandler<RadComboBoxSelectedIndexChangedEventArgs> SelectedIndexChanged;

        public event EventHandler<RadComboBoxItemEventArgs> ItemDataBound;

        protected override bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            if (CheckBoxes)
            {
                var values = postCollection.GetValues(postDataKey) ?? new string[0];
                foreach (RadComboBoxItem item in Items)
                    item.Checked = values.Contains(item.Value);
                return false;
            }
            return base.LoadPostData(postDataKey, postCollection);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            SelectedIndexChanged?.Invoke(this, new RadComboBoxSelectedIndexChangedEventArgs(SelectedItem == null ? null : SelectedItem.Text, SelectedValue));
        }

        protected override void PerformDataBinding(IEnumerable dataSource)
        {
            var rows = dataSource == null ? new object[0] : dataSource.Cast<object>().ToArray();
            var first = base.Items.Count;
            base.PerformDataBinding(rows);
            for (var i = first; i < base.Items.Count && i - first < rows.Length; i++)
            {
                var item = (RadComboBoxItem)Items[i];
                item.DataItem = rows[i - first];
                ItemDataBound?.Invoke(this, new RadComboBoxItemEventArgs(item));
            }
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            if (CheckBoxes)
                writer.AddAttribute(HtmlTextWriterAttribute.Multiple, "multiple");
            base.AddAttributesToRender(writer);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            if (!string.IsNullOrEmpty(EmptyMessage) && SelectedIndex < 0)
                writer.Write("<option value=\"\">" + HttpUtility.HtmlEncode(EmptyMessage) + "</option>");
            if (!CheckBoxes)
            {
                base.RenderContents(writer);
                return;
            }
            foreach (RadComboBoxItem item in Items)
            {
                writer.Write("<option value=\"" + HttpUtility.HtmlAttributeEncode(item.Value) + "\"" + (item.Checked ? " selected=\"selected\"" : "") + ">" + HttpUtility.HtmlEncode(item.Text) + "</option>");
            }
        }
    }

    public class RadComboBoxItem : ControlItem
    {
        public RadComboBoxItem() : base(new ListItem())
        {
        }

        public RadComboBoxItem(string text) : base(new ListItem(text))
        {
        }

        public RadComboBoxItem(string text, string value) : base(new ListItem(text, value))
        {
        }

        internal RadComboBoxItem(ListItem listItem) : base(listItem)
        {
        }

        /// <summary>Only one entry is selected at a time: selecting this one clears the others.</summary>
        public override bool Selected
        {
            get { return base.Selected; }
            set
            {
                if (value && OwnerList != null)
                    OwnerList.ClearSelection();
                base.Selected = value;
            }
        }

        /// <summary>Ticked in a combo box with check boxes (kept apart from the single selection).</summary>
        public bool Checked
        {
            get { return ListItem.Attributes["data-checked"] == "true"; }
            set { ListItem.Attributes["data-checked"] = value ? "true" : "false"; }
        }

        /// <summary>A separator is a disabled entry.</summary>
        public bool IsSeparator
        {
            get { return !Enabled; }
            set { Enabled = !value; }
        }
    }

    public class RadComboBoxItemCollection : ControlItemCollection<RadComboBoxItem>
    {
        internal RadComboBoxItemCollection(RadComboBox owner) : base(owner, i => new RadComboBoxItem(i))
        {
        }
    }

    public class RadComboBoxSelectedIndexChangedEventArgs : EventArgs
    {
        internal RadComboBoxSelectedIndexChangedEventArgs(string text, string value)
        {
            Text = text;
            Value = value;
        }

        public string Text { get; private set; }
        public string Value { get; private set; }
    }

    public class RadComboBoxItemEventArgs : EventArgs
    {
        internal RadComboBoxItemEventArgs(RadComboBoxItem item)
        {
            Item = item;
        }

        public RadComboBoxItem Item { get; private set; }
    }
}
