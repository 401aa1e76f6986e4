/*
 * Host-only page that shows and edits the xpath entries in ~/configs/xpaths.xml through a RadGrid.
 * NeedDataSource reads the file into a DataSet each time the grid asks for data. UpdateCommand
 * reloads the file, writes the edited text into the value attribute of each xpath element whose
 * name matches the row key, and saves the file.
 */
using System;
using Zalrivex.Skyline.BusinessLayer;
using Telerik.Web.UI;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.Web.Security;
using System.Data;
using System.Xml;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    public partial class Admin_xPaths : AdminBasePage
    {
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            AllowHosts = true;
        }

        protected void grdSettings_NeedDataSource(object source,
        GridNeedDataSourceEventArgs e)
        {
            DataSet ds = new DataSet();
            ds.ReadXml(Server.MapPath("~/configs/xpaths.xml"));
            RadGrid1.DataSource = ds;
        }

        protected void grdSettings_UpdateCommand(object source, GridCommandEventArgs e)
        {
            GridEditableItem editedItem = e.Item as GridEditableItem;
            // The row's "name" data key picks which xpath elements the edit applies to.
            string xpath =
                editedItem.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["name"].ToString();
            string xpathvalue = ((RadTextBox)editedItem["value"].Controls[0]).Text;

            XmlDocument xdoc = new XmlDocument();
            xdoc.Load(Server.MapPath("~/configs/xpaths.xml"));

            // Every matching value attribute is overwritten, so duplicate names all receive the
            // same text. A name with no match changes nothing, but the file is still saved.
            XmlNodeList nodelist = xdoc.DocumentElement.SelectNodes("/configuration/xpath[@name=\"" + xpath + "\"]/@value");
            for (int i = 0; i < nodelist.Count; i++)
                nodelist[i].Value = xpathvalue;

            xdoc.Save(Server.MapPath("~/configs/xpaths.xml"));

        }
        protected void numRecordsDropDown_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (numRecordsDropDown.SelectedValue.ToLower() != "all")
            {
                // The dropdown value is used as the page size. "all", in any letter case, becomes
                // 1000 rows per page.
                RadGrid1.MasterTableView.PageSize = Convert.ToInt32(numRecordsDropDown.SelectedValue);
            }
            else
            {
                RadGrid1.MasterTableView.PageSize = 1000;
            }

            RadGrid1.Rebind();
        }

    }

}
