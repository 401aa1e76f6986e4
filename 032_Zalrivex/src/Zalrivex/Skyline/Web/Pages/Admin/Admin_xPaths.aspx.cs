/*
 * Lets hosts view and change the named xpath entries stored in ~/configs/xpaths.xml through a
 * RadGrid. The file is the only shared state: NeedDataSource reads it into a DataSet whenever the
 * grid binds, and UpdateCommand reloads it as an XmlDocument, writes the edited value and saves it
 * back. The page-size drop-down changes paging and rebinds, which reads the file again, so the
 * grid always shows what is on disk.
 */
using System;
using System.Data;
using System.Xml;
using Telerik.Web.UI;
using Zalrivex.Skyline.Web.Controls;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    public class Admin_xPaths : AdminBasePage, System.Web.SessionState.IRequiresSessionState
    {
        protected Zalrivex.Skyline.Web.Controls.WebControls_AdminHeader adminheader;
        protected System.Web.UI.WebControls.Label numRecordsLabel;
        protected Telerik.Web.UI.RadComboBox numRecordsDropDown;
        protected Telerik.Web.UI.RadGrid RadGrid1;
        protected System.Web.UI.UpdatePanel UpdatePanel1;
        protected Zalrivex.Skyline.Web.Controls.WebControls_AdminFooter AdminFooter1;

        protected ProfileCommon Profile
        {
            get { return (ProfileCommon)Context.Profile; }
        }
        
        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }

        public new MasterPage Master
        {
            get { return ((MasterPage)base.Master); }
        }

        #region web form overrides
        protected override void OnInit(System.EventArgs e)
        {
            base.OnInit(e);

            // Hosts are admitted here; unlike the external accounts page, portal admin access is
            // not switched on.
            AllowHosts = true;
        }
        #endregion web form overrides

        protected void grdSettings_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            DataSet ds = new DataSet();
            // ReadXml infers tables from the file's structure, so each xpath element with its name
            // and value attributes becomes a grid row.
            ds.ReadXml(Server.MapPath("~/configs/xpaths.xml"));

            RadGrid1.DataSource = ds;
        }

        protected void grdSettings_UpdateCommand(object source, GridCommandEventArgs e)
        {
            GridEditableItem editedItem = e.Item as GridEditableItem;
            // The row's name data key picks which xpath elements to change, and the new value is
            // read from the edit column's first control, a RadTextBox.
            string name = (editedItem.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["name"]).ToString();
            string value = ((RadTextBox)editedItem["value"].Controls[0]).Text;

            XmlDocument doc = new XmlDocument();
            doc.Load(Server.MapPath("~/configs/xpaths.xml"));
            XmlNodeList nodes = doc.DocumentElement.SelectNodes("/configuration/xpath");
            // Every element whose name attribute matches is updated, not only the first; elements
            // lacking a name or value attribute are skipped.
            for (int i = 0; i < nodes.Count; i++)
            {
                XmlAttribute nameAttribute = nodes[i].Attributes["name"];
                if (nameAttribute == null || nameAttribute.Value != name)
                {
                    continue;
                }
                XmlAttribute valueAttribute = nodes[i].Attributes["value"];
                if (valueAttribute != null)
                {
                    valueAttribute.Value = value;
                }
            }
            // The file is written back even when no element matched, leaving its content
            // unchanged.
            doc.Save(Server.MapPath("~/configs/xpaths.xml"));
        }

        protected void numRecordsDropDown_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The check ignores case, so "All" selects the 1000-row branch too; any other value is
            // parsed as an integer, so "25" gives 25 rows per page.
            if (numRecordsDropDown.SelectedValue.ToLower() != "all")
            {
                RadGrid1.MasterTableView.PageSize = Convert.ToInt32(numRecordsDropDown.SelectedValue);
            }
            else 
            {
                RadGrid1.MasterTableView.PageSize = 1000;
            }
            // Rebind raises NeedDataSource again, which reloads the file.
            RadGrid1.Rebind(); 
        }
    }
}
