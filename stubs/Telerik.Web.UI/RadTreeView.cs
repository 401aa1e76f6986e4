// Stand-in for Telerik.Web.UI's RadTreeView, RadTreeNode, RadTreeNodeCollection and
// RadTreeNodeEventArgs (Telerik UI for ASP.NET AJAX is not available here). The tree renders as
// nested lists; a node's text posts back (NodeClick, and the node becomes SelectedNode) and, with
// CheckBoxes, its check box posts back (NodeCheck). The nodes are kept in view state in the XML
// form that LoadXml reads (<Tree><Node Text="" Value=""><Node .../></Node></Tree>); binding
// builds them from DataSource by DataFieldID/DataFieldParentID (or from a hierarchical source such as
// an XmlDataSource, by DataTextField/DataValueField) and raises NodeDataBound.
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
    public class RadTreeView : WebControl, IPostBackEventHandler, IPostBackDataHandler
    {
        private readonly RadTreeNodeCollection nodes;

        public RadTreeView() : base(HtmlTextWriterTag.Div)
        {
            nodes = new RadTreeNodeCollection(null, this);
        }

        public RadTreeNodeCollection Nodes
        {
            get { return nodes; }
        }

        public bool CheckBoxes { get; set; }
        /// <summary>Only one path open at a time (in the browser); kept as set.</summary>
        public bool SingleExpandPath { get; set; }

        public object DataSource { get; set; }
        public string DataFieldID { get; set; }
        public string DataFieldParentID { get; set; }
        public string DataTextField { get; set; }
        public string DataValueField { get; set; }

        public event EventHandler<RadTreeNodeEventArgs> NodeClick;
        public event EventHandler<RadTreeNodeEventArgs> NodeCheck;
        public event EventHandler<RadTreeNodeEventArgs> NodeDataBound;

        public IList<RadTreeNode> GetAllNodes()
        {
            return nodes.SelectMany(n => new[] { n }.Concat(n.GetAllNodes())).ToList();
        }

        public RadTreeNode SelectedNode
        {
            get { return GetAllNodes().FirstOrDefault(n => n.Selected); }
        }

        public string SelectedValue
        {
            get { return SelectedNode == null ? "" : SelectedNode.Value; }
        }

        public IList<RadTreeNode> CheckedNodes
        {
            get { return GetAllNodes().Where(n => n.Checked).ToList(); }
        }

        public RadTreeNode FindNodeByText(string text) => GetAllNodes().FirstOrDefault(n => n.Text == text);

        public RadTreeNode FindNodeByValue(string value) => GetAllNodes().FirstOrDefault(n => n.Value == value);

        public RadTreeNode FindNodeByAttribute(string attributeName, string attributeValue) => GetAllNodes().FirstOrDefault(n => n.Attributes[attributeName] == attributeValue);

        public void ExpandAllNodes()
        {
            foreach (var node in GetAllNodes())
                node.Expanded = true;
        }

        public void UnselectAllNodes()
        {
            foreach (var node in GetAllNodes())
                node.Selected = false;
        }

        public void LoadContentFile(string path)
        {
            var document = new XmlDocument();
            document.Load(HttpContext.Current.Server.MapPath(path));
            LoadNodes(document.DocumentElement);
        }

        public void LoadXml(string xml)
        {
            var document = new XmlDocument();
            document.LoadXml(xml);
            LoadNodes(document.DocumentElement);
        }

        private void LoadNodes(XmlElement tree)
        {
            nodes.Clear();
            foreach (XmlElement element in tree.SelectNodes("Node"))
                nodes.Add(RadTreeNode.FromXml(element));
        }

        public override void DataBind()
        {
            base.OnDataBinding(EventArgs.Empty);
            if (DataSource == null)
                return;
            nodes.Clear();
            if (DataSource is IHierarchicalDataSource)
            {
                // a hierarchical source (an XmlDataSource): one node per item, its children below it
                var bound = new List<RadTreeNode>();
                AddHierarchy(((IHierarchicalDataSource)DataSource).GetHierarchicalView("").Select(), nodes, bound);
                foreach (var node in bound)
                    NodeDataBound?.Invoke(this, new RadTreeNodeEventArgs(node));
                return;
            }
            var rows = ((IEnumerable)(DataSource is System.ComponentModel.IListSource ? ((System.ComponentModel.IListSource)DataSource).GetList() : DataSource)).Cast<object>().ToList();
            var byId = new Dictionary<string, RadTreeNode>();
            var made = new List<Tuple<RadTreeNode, object>>();
            foreach (var row in rows)
            {
                var node = new RadTreeNode(Convert.ToString(DataBinder.Eval(row, DataTextField)), DataValueField == null ? null : Convert.ToString(DataBinder.Eval(row, DataValueField))) { DataItem = row };
                if (DataFieldID != null)
                    byId[Convert.ToString(DataBinder.Eval(row, DataFieldID))] = node;
                made.Add(Tuple.Create(node, row));
            }
            foreach (var pair in made)
            {
                var parentId = DataFieldParentID == null ? null : Convert.ToString(DataBinder.Eval(pair.Item2, DataFieldParentID));
                RadTreeNode parent;
                if (!string.IsNullOrEmpty(parentId) && byId.TryGetValue(parentId, out parent) && parent != pair.Item1)
                    parent.Nodes.Add(pair.Item1);
                else
                    nodes.Add(pair.Item1);
            }
            foreach (var pair in made)
                NodeDataBound?.Invoke(this, new RadTreeNodeEventArgs(pair.Item1));
        }

        /// <summary>The item's DataTextField/DataValueField property; the text is the item itself (an element's name) when it has none.</summary>
        private void AddHierarchy(IHierarchicalEnumerable items, RadTreeNodeCollection into, List<RadTreeNode> bound)
        {
            foreach (var item in items)
            {
                var data = items.GetHierarchyData(item);
                var properties = System.ComponentModel.TypeDescriptor.GetProperties(item);
                var text = DataTextField == null ? null : properties[DataTextField]?.GetValue(item) as string;
                var value = DataValueField == null ? null : properties[DataValueField]?.GetValue(item) as string;
                var node = new RadTreeNode(text ?? item.ToString(), value) { DataItem = item };
                into.Add(node);
                bound.Add(node);
                if (data.HasChildren)
                    AddHierarchy(data.GetChildren(), node.Nodes, bound);
            }
        }

        protected override void LoadViewState(object savedState)
        {
            var pair = (Pair)savedState;
            base.LoadViewState(pair.First);
            if (pair.Second != null)
                LoadXml((string)pair.Second);
        }

        protected override object SaveViewState()
        {
            var document = new XmlDocument();
            var tree = document.AppendChild(document.CreateElement("Tree"));
            foreach (var node in nodes)
                tree.AppendChild(node.ToXml(document));
            return new Pair(base.SaveViewState(), document.OuterXml);
        }

        private RadTreeNode NodeAt(string path)
        {
            RadTreeNode node = null;
            foreach (var index in path.Split('_').Select(int.Parse))
                node = (node == null ? nodes : node.Nodes)[index];
            return node;
        }

        public void RaisePostBackEvent(string eventArgument)
        {
            foreach (var node in GetAllNodes())
                node.Selected = false;
            var clicked = NodeAt(eventArgument);
            clicked.Selected = true;
            NodeClick?.Invoke(this, new RadTreeNodeEventArgs(clicked));
        }

        private readonly List<RadTreeNode> changed = new List<RadTreeNode>();

        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            if (!CheckBoxes)
                return false;
            var ticked = new HashSet<string>(postCollection.GetValues(UniqueID + "$check") ?? new string[0]);
            foreach (var node in GetAllNodes())
            {
                var now = ticked.Contains(node.Path);
                if (now != node.Checked)
                {
                    node.Checked = now;
                    changed.Add(node);
                }
            }
            return changed.Count > 0;
        }

        public void RaisePostDataChangedEvent()
        {
            foreach (var node in changed)
                NodeCheck?.Invoke(this, new RadTreeNodeEventArgs(node));
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            Page.RegisterRequiresPostBack(this);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            RenderNodes(writer, nodes);
        }

        private void RenderNodes(HtmlTextWriter writer, RadTreeNodeCollection level)
        {
            if (level.Count == 0)
                return;
            writer.RenderBeginTag(HtmlTextWriterTag.Ul);
            foreach (var node in level.Where(n => n.Visible))
            {
                if (!string.IsNullOrEmpty(node.CssClass))
                    writer.AddAttribute(HtmlTextWriterAttribute.Class, node.CssClass);
                if (!string.IsNullOrEmpty(node.ToolTip))
                    writer.AddAttribute(HtmlTextWriterAttribute.Title, node.ToolTip);
                writer.RenderBeginTag(HtmlTextWriterTag.Li);
                if (CheckBoxes)
                {
                    writer.Write("<input type=\"checkbox\" name=\"" + UniqueID + "$check\" value=\"" + node.Path + "\"" + (node.Checked ? " checked=\"checked\"" : "")
                        + (NodeCheck != null ? " onclick=\"this.form.submit()\"" : "") + " />");
                }
                if (!string.IsNullOrEmpty(node.ImageUrl))
                    writer.Write("<img src=\"" + HttpUtility.HtmlAttributeEncode(ResolveClientUrl(node.ImageUrl)) + "\" alt=\"\" />");
                var href = string.IsNullOrEmpty(node.NavigateUrl)
                    ? "javascript:" + Page.ClientScript.GetPostBackEventReference(this, node.Path, true)
                    : ResolveClientUrl(node.NavigateUrl);
                writer.Write("<a href=\"" + HttpUtility.HtmlAttributeEncode(href) + "\"" + (node.Selected ? " class=\"selected\"" : "") + ">" + HttpUtility.HtmlEncode(node.Text) + "</a>");
                // Children are written for every node whatever its Expanded value, so the whole
                // tree always shows. Telerik's tree shows the children of a collapsed node only
                // once that node is expanded.
                RenderNodes(writer, node.Nodes);
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
        }
    }

    public class RadTreeNode
    {
        private static readonly string[] Known = { "Text", "Value", "Checked", "Expanded", "Selected", "CssClass", "ImageUrl", "ToolTip", "NavigateUrl", "Visible" };

        public RadTreeNode()
        {
            Nodes = new RadTreeNodeCollection(this, null);
            Attributes = new AttributeCollection(new StateBag(true));
            Visible = true;
        }

        public RadTreeNode(string text) : this()
        {
            Text = text;
        }

        public RadTreeNode(string text, string value) : this(text)
        {
            Value = value;
        }

        public string Text { get; set; }
        public string Value { get; set; }
        public bool Checked { get; set; }
        public bool Expanded { get; set; }
        public bool Selected { get; set; }
        public bool Visible { get; set; }
        public string CssClass { get; set; }
        public string ImageUrl { get; set; }
        public string ToolTip { get; set; }
        public string NavigateUrl { get; set; }
        public AttributeCollection Attributes { get; private set; }
        public RadTreeNodeCollection Nodes { get; private set; }
        public RadTreeNode ParentNode { get; internal set; }
        internal RadTreeNodeCollection Owner { get; set; }

        /// <summary>The row the node was bound from.</summary>
        public object DataItem { get; internal set; }

        public int Index
        {
            get { return Owner == null ? -1 : Owner.IndexOf(this); }
        }

        internal string Path
        {
            get { return (ParentNode == null ? "" : ParentNode.Path + "_") + Index; }
        }

        /// <summary>The texts of the node and its parents, from the root, joined by '/'.</summary>
        public string FullPath
        {
            get { return (ParentNode == null ? "" : ParentNode.FullPath + "/") + Text; }
        }

        public IList<RadTreeNode> GetAllNodes()
        {
            return Nodes.SelectMany(n => new[] { n }.Concat(n.GetAllNodes())).ToList();
        }

        public void ExpandChildNodes()
        {
            Expanded = true;
            foreach (var node in GetAllNodes())
                node.Expanded = true;
        }

        public void Remove()
        {
            Owner?.Remove(this);
        }

        internal XmlElement ToXml(XmlDocument document)
        {
            var element = document.CreateElement("Node");
            Action<string, string> set = (name, value) => { if (value != null) element.SetAttribute(name, value); };
            set("Text", Text);
            set("Value", Value);
            set("Checked", Checked ? "True" : null);
            set("Expanded", Expanded ? "True" : null);
            set("Selected", Selected ? "True" : null);
            set("Visible", Visible ? null : "False");
            set("CssClass", CssClass);
            set("ImageUrl", ImageUrl);
            set("ToolTip", ToolTip);
            set("NavigateUrl", NavigateUrl);
            foreach (string key in Attributes.Keys)
                set(key, Attributes[key]);
            foreach (var node in Nodes)
                element.AppendChild(node.ToXml(document));
            return element;
        }

        internal static RadTreeNode FromXml(XmlElement element)
        {
            Func<string, string> get = name => element.HasAttribute(name) ? element.GetAttribute(name) : null;
            var node = new RadTreeNode(get("Text"), get("Value"))
            {
                Checked = get("Checked") == "True",
                Expanded = get("Expanded") == "True",
                Selected = get("Selected") == "True",
                Visible = get("Visible") != "False",
                CssClass = get("CssClass"),
                ImageUrl = get("ImageUrl"),
                ToolTip = get("ToolTip"),
                NavigateUrl = get("NavigateUrl")
            };
            foreach (XmlAttribute attribute in element.Attributes)
            {
                if (!Known.Contains(attribute.Name))
                    node.Attributes[attribute.Name] = attribute.Value;
            }
            foreach (XmlElement child in element.SelectNodes("Node"))
                node.Nodes.Add(FromXml(child));
            return node;
        }
    }

    public class RadTreeNodeCollection : IEnumerable<RadTreeNode>
    {
        private readonly List<RadTreeNode> list = new List<RadTreeNode>();
        private readonly RadTreeNode parent;

        internal RadTreeNodeCollection(RadTreeNode parent, RadTreeView tree)
        {
            this.parent = parent;
        }

        public int Count
        {
            get { return list.Count; }
        }

        public RadTreeNode this[int index]
        {
            get { return list[index]; }
        }

        public void Add(RadTreeNode node)
        {
            node.Owner?.Remove(node); // a node added elsewhere moves there
            node.ParentNode = parent;
            node.Owner = this;
            list.Add(node);
        }

        public void Remove(RadTreeNode node)
        {
            list.Remove(node);
            node.Owner = null;
        }

        public void Clear()
        {
            list.Clear();
        }

        public int IndexOf(RadTreeNode node) => list.IndexOf(node);

        public IEnumerator<RadTreeNode> GetEnumerator() => list.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class RadTreeNodeEventArgs : EventArgs
    {
        internal RadTreeNodeEventArgs(RadTreeNode node)
        {
            Node = node;
        }

        public RadTreeNode Node { get; private set; }
    }
}
