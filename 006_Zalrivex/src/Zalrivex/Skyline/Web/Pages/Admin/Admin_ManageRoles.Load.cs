using System;
using System.Web.Security;
using SD.LLBLGen.Pro.ORMSupportClasses;
using Zalrivex.Skyline.HelperClasses;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    /// <summary>
    /// The load of the manage roles page: the users list (ListBox1, bound to
    /// LLBLGenProDataSource2_1) shows the users of the portal's membership application, and the
    /// first request lists the portal's roles (ListBox3).
    /// </summary>
    public partial class Admin_ManageRoles
    {
        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);

            IRelationPredicateBucket users = new RelationPredicateBucket();
            users.PredicateExpression.Add(UserFields.ApplicationName == Membership.ApplicationName);
            LLBLGenProDataSource2_1.FilterToUse = users;

            if (!IsPostBack)
            {
                ListBox3.DataSource = Roles.GetAllRoles();
                ListBox3.DataBind();
            }
        }
    }
}
