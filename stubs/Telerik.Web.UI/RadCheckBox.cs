// Stand-in for Telerik.Web.UI's RadCheckBox, RadRadioButtonList, ButtonListItem and
// RadColorPicker (Telerik UI for ASP.NET AJAX is not available here). The check box is a plain
// CheckBox; the radio button list is a plain RadioButtonList whose Items are a view over its
// ListItems (see ControlItem); the colour picker is an <input type="color"> whose posted value is
// SelectedColor.
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public class RadCheckBox : CheckBox
    {
        public RenderMode RenderMode { get; set; }

        /// <summary>Nullable, as the pages read it (?? false); null leaves the box unticked.</summary>
        public new bool? Checked
        {
            get { return base.Checked; }
            set { base.Checked = value ?? false; }
        }
    }

    [ParseChildren(true)]
    public class RadRadioButtonList : RadioButtonList
    {
        public new ButtonListItemCollection Items
        {
            get { return new ButtonListItemCollection(this); }
        }

        public new ButtonListItem SelectedItem
        {
            get
            {
                var index = SelectedIndex;
                return index < 0 ? null : Items[index];
            }
        }

        public RenderMode RenderMode { get; set; }
    }

    public class ButtonListItem : ControlItem
    {
        public ButtonListItem() : base(new ListItem())
        {
        }

        internal ButtonListItem(ListItem listItem) : base(listItem)
        {
        }
    }

    public class ButtonListItemCollection : ControlItemCollection<ButtonListItem>
    {
        internal ButtonListItemCollection(ListControl owner) : base(owner, i => new ButtonListItem(i))
        {
        }
    }

    public class RadColorPicker : WebControl, IPostBackDataHandler
    {
        public RadColorPicker() : base(HtmlTextWriterTag.Input)
        {
        }

        public Color SelectedColor
        {
            get { return (Color?)ViewState["Color"] ?? Color.Empty; }
            set { ViewState["Color"] = value; }
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "color");
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            writer.AddAttribute(HtmlTextWriterAttribute.Value, SelectedColor.IsEmpty ? "#000000" : ColorTranslator.ToHtml(Color.FromArgb(SelectedColor.ToArgb())));
            base.AddAttributesToRender(writer);
        }

        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            var posted = postCollection[postDataKey];
            if (!string.IsNullOrEmpty(posted))
                SelectedColor = ColorTranslator.FromHtml(posted);
            return false;
        }

        public void RaisePostDataChangedEvent()
        {
        }
    }
}
