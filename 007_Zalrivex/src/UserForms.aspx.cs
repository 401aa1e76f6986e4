/*
 * Lists, in a repeater, the current portal's user forms that the signed-in user may see, sorted by
 * form name. On the first request, each form with a non-blank name is checked against its
 * AssignedTo value. "AllUsers" always shows the form, "AssignedUsers" shows it when the user is
 * allocated directly, and "AssignedGroups" shows it when the user belongs to any allocated group.
 * Forms with an empty or any other AssignedTo value are left out. Matches are copied into a
 * DataTable of id, name and description that the repeater binds to.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI.HtmlControls;
using App_Code;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Web.Pages;
using Telerik.Web.UI;

public partial class UserForms : BasePage
{
    override protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        Master.LanguageHasChanged += MasterPage_LanguageChanged;

        if (!Page.IsPostBack)
        {
            CreateUi();
            Translate();

            using (SkylineEntities ctx = new SkylineEntities())
            {
                // Sorting happens in the query, so rows are added in form-name order.
                var userForms = ctx.UserForms
                     .Where(uf => uf.PortalId == this.PortalId)
                     .OrderBy(uf => uf.FormName)
                     .ToList();

                DataTable dataTable = new DataTable();
                dataTable.Columns.Add("FormId", typeof(Guid));
                dataTable.Columns.Add("FormName", typeof(string));
                dataTable.Columns.Add("FormDescription", typeof(string));

                foreach (var form in userForms)
                {
                    string formName = form.FormName;
                    if (!string.IsNullOrWhiteSpace(formName))
                    {
                        string allocationType = form.AssignedTo;

                        if (!string.IsNullOrEmpty(allocationType))
                        {
                            // Values are compared with exact, case-sensitive string equality, so
                            // "allusers" matches no branch.
                            if (allocationType == "AssignedGroups")
                            {
                                var groupIds = ctx.UserFormsGroupAllocation
                                    .Where(ufga => ufga.FormId == form.FormId)
                                    .Select(ufga => ufga.UserGroupId)
                                    .ToList();

                                foreach (var userGroupId in groupIds)
                                {
                                    // Deferred query: Any and Contains each run as their own
                                    // database query for this group.
                                    var userIds = ctx.UserGroupTrackings
                                        .Where(ugt => ugt.UserGroupId == userGroupId)
                                        .Select(ugt => ugt.UserId);

                                    if (userIds.Any() && userIds.Contains(CurrentUserGuid))
                                    {
                                        dataTable.Rows.Add(form.FormId, formName, form.FormDescription);
                                        // Stops after the first matching group, so a user in
                                        // several allocated groups gets one row. Example: with
                                        // groups G1 and G2 and the user in both, the row is added
                                        // at G1 and G2 is never checked.
                                        break;
                                    }
                                }
                            }

                            if (allocationType == "AssignedUsers")
                            {
                                var uflUserIds = ctx.UserFormsUserAllocation
                                    .Where(ufua => ufua.FormId == form.FormId)
                                    .Select(ufua => ufua.UserId)
                                    .ToList();

                                if (uflUserIds.Any() && uflUserIds.Contains(CurrentUserGuid))
                                {
                                    dataTable.Rows.Add(form.FormId, formName, form.FormDescription);
                                }
                            }

                            if (allocationType == "AllUsers")
                            {
                                dataTable.Rows.Add(form.FormId, formName, form.FormDescription);
                            }
                        }
                    }
                }

                // Bound inside the using block, before the context is disposed.
                Repeater1.DataSource = dataTable;
                Repeater1.DataBind();
            }
        }
    }

    private void CreateUi()
    {
    }

    private void Translate()
    {
    }
}
