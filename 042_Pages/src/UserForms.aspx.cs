/*
 * Lists, on first load, the forms of the current portal that the current user may see, ordered by
 * name, and binds them to a repeater. Each form's AssignedTo decides visibility: AllUsers shows it
 * to everyone, AssignedUsers to users listed for the form, and AssignedGroups to members of any
 * group allocated to it; forms with blank names or no AssignedTo are left out.
 */
using System;
using System.Data;
using System.Linq;
using System.Web.UI.WebControls;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Web.Pages;
using ConfigHelper = Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper;

public partial class UserForms : BasePage
{
    protected Repeater Repeater1;

    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        Master.LanguageHasChanged += this.MasterPage_LanguageChanged;

        if (!Page.IsPostBack)
        {
            this.CreateUi();
            this.Translate();

            // All queries run inside this block, and ToList loads results before the context is
            // disposed.
            using (var model = new SkylineEntities())
            {
                var userForms = model.UserForms.Where(uf => uf.PortalId == this.PortalId).OrderBy(uf => uf.FormName).ToList();

                // Rows are added in the FormName order of userForms, so the repeater shows forms
                // alphabetically.
                var dtForms = new System.Data.DataTable();

                dtForms.Columns.Add("FormId", typeof (Guid));
                dtForms.Columns.Add("FormName", typeof (string));
                dtForms.Columns.Add("FormDescription", typeof (string));

                foreach (UserForm form in userForms)
                {
                    var formName = form.FormName;
                    if (!string.IsNullOrWhiteSpace(formName))
                    {
                        var assignedTo = form.AssignedTo;
                        if (!string.IsNullOrEmpty(assignedTo))
                        {
                            if (assignedTo == "AssignedGroups")
                            {
                                // Group ids allocated to this form; each is then checked for a
                                // UserGroupTrackings row linking it to the current user.
                                var groups = model.UserFormsGroupAllocation.Where(ufga => ufga.FormId == form.FormId).Select(ufga => ufga.UserGroupId).ToList();
                                foreach (Guid userGroupId in groups)
                                {
                                    IQueryable<Guid> userGroupTracking = model.UserGroupTrackings.Where(ugt => ugt.UserGroupId == userGroupId).Select(ugt => ugt.UserId);

                                    if (userGroupTracking.Any() && userGroupTracking.Contains(this.CurrentUserGuid))
                                    {
                                        dtForms.Rows.Add(form.FormId, formName, form.FormDescription);    
                                        // Stops after the first matching group, so a form is added
                                        // once even when the user belongs to several of its
                                        // groups.
                                        break;
                                    }

                                }

                            }

                            // The three AssignedTo checks compare with distinct exact strings, so
                            // at most one adds the form; any other value adds nothing.
                            if (assignedTo == "AssignedUsers")
                            {
                                var assignedUserIds = model.UserFormsUserAllocation.Where(ufua => ufua.FormId == form.FormId).Select(ufua => ufua.UserId).ToList();

                                if (assignedUserIds.Any() && assignedUserIds.Contains(this.CurrentUserGuid))
                                {
                                    dtForms.Rows.Add(form.FormId, formName, form.FormDescription);
                                }

                            }

                            if (assignedTo == "AllUsers")
                            {
                                dtForms.Rows.Add(form.FormId, formName, form.FormDescription);
                            }
                        }
                    }
                }

                Repeater1.DataSource = dtForms;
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
