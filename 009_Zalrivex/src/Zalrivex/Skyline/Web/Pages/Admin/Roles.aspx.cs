/*
 * Lists and deletes the membership roles of the portal chosen in the selector. Changing the portal
 * sets the temporary application name from that portal, creates any missing standard roles and
 * rebinds the grid. The grid's NeedDataSource handler reads all roles with descriptions for the
 * portal's application and keeps the host role away from non-host users. A row's delete button is
 * disabled when deleting that role would leave one of its security groups with no role. Deleting a
 * role first removes its users, then deletes the role and its security group links.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;

using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.DatabaseLayer;
using DBAccess= Zalrivex.Skyline;
using Telerik.Web.UI;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.Web.Pages.Admin;
using Zalrivex.Skyline.EntityClasses;


namespace Zalrivex.Skyline.Web.Pages.Admin
{
    public partial class Admin_Roles : AdminBasePage
    {
         private string oldValue =  string.Empty;

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            AllowHosts = true;
            AllowPortalAdmins = true;
        }
        protected void PortalSelector_OnSelectionChanged(object sender, Zalrivex.Skyline.Web.Controls.SelectionChangedEventArgs e)
        {
            SetRoleApplicationName();
            grdRoles.Rebind();
        }

        private void SetRoleApplicationName()
        {
            // The application name is set before CheckRolesExist, so it is already in place when
            // the Roles calls run.
            PortalEntity portal = PortalManager.GetPortal(SelectedPortalId);
            ApplicationManager.SetTempApplicationName(portal.ApplicationName);
            ViewState["Pid"] = portal.PortalId.ToString();
            CheckRolesExist(portal.PortalId);
        }
        private void CheckRolesExist(Guid protalId)
        {
            // Each check uses a fixed role name, while the role that gets created takes its name
            // from SecurityGroupManager for the given portal.
            if (!Roles.RoleExists("Administrator"))
            {
                Roles.CreateRole(SecurityGroupManager.GetAdministratorName(protalId));
            }
            if (!Roles.RoleExists("Host"))
            {
                Roles.CreateRole(SecurityGroupManager.GetHostName(protalId));
            }
            if (!Roles.RoleExists("Approver"))
            {
                Roles.CreateRole(SecurityGroupManager.GetApproverName(protalId));
            }
            if (!Roles.RoleExists("Editor"))
            {
                Roles.CreateRole(SecurityGroupManager.GetEditorName( protalId));
            }
            if (!Roles.RoleExists("Manager"))
            {
                Roles.CreateRole(SecurityGroupManager.GetManagerName(protalId));
            }
            if (!Roles.RoleExists("Staff"))
            {
                Roles.CreateRole(SecurityGroupManager.GetStaffName(protalId));
            }

            if (!Roles.RoleExists("User"))
            {
                Roles.CreateRole(SecurityGroupManager.GetUserName(protalId));
            }


        }

        protected Guid SelectedPortalId
        {
            get
            {
                string pid = PortalSelector1.Selected.ToString();
                return new Guid(pid);
            }
        }
        protected void grdRoles_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            DataTable dt = new DataTable();

            PortalEntity portal = PortalManager.GetPortal(SelectedPortalId);

            DataSet ds = UserManager.GetAllRolesWithDescription(portal.ApplicationName);

            // Clone copies only the columns, so dt starts empty with the same schema and stays
            // empty when there are no roles.
            dt = ds.Tables[0].Clone();

            if (ds.Tables[0].Rows.Count > 0)
            {
                // The host role name is looked up for the base page's PortalId and compared
                // against each row's RoleName.
                string strHost = SecurityGroupManager.GetHostName(PortalId);

                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    if (ds.Tables[0].Rows[i]["RoleName"].ToString() != strHost)
                    {
                        dt.ImportRow( ds.Tables[0].Rows[i]);
                    }
                    else
                    {

                        // The host role row is kept only for host users. For example, with roles
                        // Administrator, the host role and User, a host sees all three and anyone
                        // else sees two.
                        if (Zalrivex.Skyline.Web.Pages.Global.IsHost())
                        {
                            dt.ImportRow(ds.Tables[0].Rows[i]);
                        }

                    }
                }
            }
            grdRoles.DataSource = dt;

        }
        public void grdRoles_Delete(object sender,CommandEventArgs e)
        {
            string strRoleName = e.CommandArgument.ToString();

            // Roles.DeleteRole with one argument throws while the role still has members, so the
            // users are removed first.
            string[] users = Roles.GetUsersInRole(strRoleName);
            if (users.Length > 0)
            {
                Roles.RemoveUsersFromRole(users, strRoleName);
            }
            Roles.DeleteRole(strRoleName);

            // then remove any security Groups
            SecurityGroupManager.DeleteRoleSecurityGroups(strRoleName);

            grdRoles.Rebind();
            
        }

        protected void grdRoles_ItemDataBound(object sender,GridItemEventArgs e)
        {
            if (e.Item is GridDataItem)
            {
                GridDataItem item = (GridDataItem)e.Item;

                // The role name is read from the rendered Name cell.
                string roleName = item["Name"].Text;
                ImageButton del = (ImageButton)item.FindControl("btnDelete");

                // As long as the role is not assigned to a security group
                // allow it to be deleted

                bool bDelete = true;

                // check role is assigned to a security group
                // Get security groups to which this role is assigned

                EntityCollection sgroups = SecurityGroupManager.GetRolesSecurityGroups(roleName);
                // In either branch, delete stays allowed only if every security group holding this
                // role also has another role linked, and the first group without one disables it.
                // For example, if Editor is the only role in group G, Editor's delete button is
                // disabled; a role in no group can be deleted.
                if (sgroups.Count > 1)
                {
                    foreach (SecurityGroupEntity sg in sgroups)
                    {
                        if (SecurityGroupManager.IsThereAnotherRoleLinkedToThisSecurityGroup(sg.SecurityGroupName, roleName) == false)
                        {
                            bDelete = false;
                            break;
                        }
                    }
                }
                else
                {
                    foreach (SecurityGroupEntity sg in sgroups)
                    {
                        if (SecurityGroupManager.IsThereAnotherRoleLinkedToThisSecurityGroup(sg.SecurityGroupName, roleName) == false)
                        {
                            bDelete = false;
                            break;
                        }

                    }
                }


                if (bDelete == false)
                {
                    // The button is disabled and shows a spacer image instead of the delete icon.
                    del.ImageUrl = "~/images/spacer.gif";
                    del.Enabled = false;
                }
            }
        }


        private void Translate()
        {
            // Only the Name column header is translated.
            grdRoles.MasterTableView.Columns.FindByUniqueName("Name").HeaderText = Zalrivex.Skyline.Translations.Common.Roles;
        }

        public string GetRoleDescription(string roleName)
        {
            // The description is looked up under the base page's ApplicationName.
            return UserManager.GetRoleDescription(ApplicationName, roleName);
        }
    }
}
