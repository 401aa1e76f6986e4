/*
 * Shows and edits named values stored as attributes in ~/configs/xpaths.xml, and only hosts are
 * let in. The grid reads the whole file into a DataSet on every data request. An update loads the
 * file into an XmlDocument, sets the value attribute of every xpath element whose name matches the
 * edited row, and saves the file back. Changing the page-size dropdown resets the grid's page size
 * and rebinds it.
 */
#region

using System;
using System.Data;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;
using Zalrivex.Skyline.Web.Controls;
using Zalrivex.Skyline.Web.Pages;
using Telerik.Web.UI;

#endregion Using Directives

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    public class Admin_xPaths : AdminBasePage, IRequiresSessionState
    {
        #region Controls

        protected WebControls_AdminHeader adminheader;
        protected Label numRecordsLabel;
        protected RadComboBox numRecordsDropDown;
        protected RadGrid RadGrid1;
        protected UpdatePanel UpdatePanel1;
        protected WebControls_AdminFooter AdminFooter1;

        #endregion Controls

        #region Events

        #region Overrides

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            AllowHosts = true;
        }

        #endregion Overrides

        #endregion

        protected void grdSettings_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            DataSet ds = new DataSet();
            ds.ReadXml(Server.MapPath("~/configs/xpaths.xml"));
            RadGrid1.DataSource = ds;
        }

        /// <summary>
        /// The row's name comes from its data keys, and the new text comes from the RadTextBox that
        /// is the first control in the value cell.
        /// </summary>
        protected void grdSettings_UpdateCommand(object source, GridCommandEventArgs e)
        {
            GridEditableItem editedItem = e.Item as GridEditableItem;

            string name = ((System.Collections.Hashtable)editedItem.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["name"].ToString();
            string value = (editedItem["value"].Controls[0] as RadTextBox).Text;
            XmlDocument doc = new XmlDocument();
            // With no resolver, external entities and DTDs referenced by the file are not fetched
            // while loading.
            doc.XmlResolver = null;
            doc.Load(Server.MapPath("~/configs/xpaths.xml"));
            // The absolute path selects the value attribute of every xpath element under the
            // configuration root. Every element with a matching name is changed, not just the
            // first.
            XmlNodeList valueNodes = doc.DocumentElement.SelectNodes("/configuration/xpath/@value");
            for (int i = 0; i < valueNodes.Count; i++)
            {
                XmlAttribute valueAttribute = (XmlAttribute)valueNodes[i];
                if (valueAttribute.OwnerElement.GetAttribute("name") == name)
                {
                    // Value stores the text as-is, so characters such as '<' or '&' in the
                    // input are kept literally.
                    valueAttribute.Value = value;
                }
            }
            doc.Save(Server.MapPath("~/configs/xpaths.xml"));

        }

        /// <summary>
        /// A numeric selection such as "25" becomes the page size, and "all" in any case becomes
        /// 1000 rows per page. Any other non-numeric value makes Convert.ToInt32 throw.
        /// </summary>
        protected void numRecordsDropDown_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (numRecordsDropDown.SelectedValue.ToLower() != "all")
            {
                RadGrid1.MasterTableView.PageSize = Convert.ToInt32(numRecordsDropDown.SelectedValue);
            }
            else
            {
                RadGrid1.MasterTableView.PageSize = 1000;
            }

            RadGrid1.Rebind();
        }

        #region Properties

        protected new ProfileCommon Profile
        {
            get { return Context.Profile as ProfileCommon; }
        }

        protected new ASP.global_asax ApplicationInstance
        {
            get { return this.Context.ApplicationInstance as ASP.global_asax; }
        }


        public new Zalrivex.Skyline.Web.Pages.MasterPage Master
        {
            get
            {
                return (Zalrivex.Skyline.Web.Pages.MasterPage)((System.Web.UI.Page)this).Master;
            }
        }

        #endregion
    }
}
