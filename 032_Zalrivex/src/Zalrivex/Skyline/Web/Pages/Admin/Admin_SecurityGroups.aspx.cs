namespace Zalrivex.Skyline.Web.Pages.Admin
{
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using SD.LLBLGen.Pro.ORMSupportClasses;
    using Zalrivex.Skyline.SqlServerDataLayer;
    using Zalrivex.Skyline.BusinessLayer;
    using Zalrivex.Skyline.Web.Controls;
    using Zalrivex.Skyline.EntityClasses;
    using Telerik.Web.UI;
    using Zalrivex.Skyline.DatabaseLayer.HelperClasses;

    /// <summary>
    /// Host page for maintaining security groups. A group still linked to a role must not be
    /// deleted.
    /// </summary>
    public class Admin_SecurityGroups : Zalrivex.Skyline.Web.Pages.Admin.AdminBasePage, System.Web.SessionState.IRequiresSessionState
    {

        /// <summary>
        /// Stands in for "no portal", because the grid's portal drop-down cannot select a null
        /// value.
        /// </summary>
        private const string EmptyGuid = "00000000-0000-0000-0000-000000000000";

        protected Zalrivex.Skyline.Web.Controls.WebControls_AdminHeader adminheader;
        protected System.Web.UI.WebControls.Label RowCantBeDeletedLabel;
        protected Telerik.Web.UI.RadGrid securityGroupsGrid;
        protected SD.LLBLGen.Pro.ORMSupportClasses.LLBLGenProDataSource2 securityGroupDataSource;
        protected SD.LLBLGen.Pro.ORMSupportClasses.LLBLGenProDataSource2 portals;
        protected SD.LLBLGen.Pro.ORMSupportClasses.LLBLGenProDataSource2 securityGroups;
        protected System.Web.UI.WebControls.ObjectDataSource rolesDataSource;
        protected Zalrivex.Skyline.Web.Controls.WebControls_AdminFooter AdminFooter1;

        protected new ProfileCommon Profile
        {
            get { return (ProfileCommon)this.Context.Profile; }
        }

        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }

        new public Zalrivex.Skyline.Web.Pages.MasterPage Master
        {
            get { return ((Zalrivex.Skyline.Web.Pages.MasterPage)(base.Master)); }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            base.AllowHosts = true;
        }


        public void portals_PerformSelect(object sender, PerformSelectEventArgs2 e)
        {
            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(e.ContainedCollection, e.Filter, e.MaxNumberOfItemsToReturn, e.Sorter, e.PageNumber, e.PageSize);
            }

            // Adds an unsaved blank portal so the drop-down offers a "no portal" choice, matching
            // a group whose PortalId is null.
            e.ContainedCollection.Add(new PortalEntity());
        }


        protected void securityGroupDataSource_PerformSelect(object sender, PerformSelectEventArgs2 e)
        {
            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(e.ContainedCollection, e.Filter, e.MaxNumberOfItemsToReturn, e.Sorter, e.PageNumber, e.PageSize);
            }

            foreach (SecurityGroupEntity item in e.ContainedCollection)
            {
                // Null portal ids become the empty GUID on load so they match the blank portal
                // entry. ResetPortalId turns them back into null before saving.
                if (item.PortalId == null) item.PortalId = new Guid(EmptyGuid);
            }
        }


        protected void securityGroupDataSource_PerformWork(object sender, PerformWorkEventArgs2 e)
        {
            // Deletes are handled on their own. Updates and inserts in the same unit of work are
            // not committed on this path.
            if (e.Uow.GetEntityElementsToDelete().Count > 0) // If we're deleting rows...
            {
                string securityGroupName;
                Guid securityGroupId;

                foreach (UnitOfWorkElement2 element in new System.Collections.Generic.List<UnitOfWorkElement2>(e.Uow.GetEntityElementsToDelete()))
                {
                    securityGroupName = ((SecurityGroupEntity)element.Entity).SecurityGroupName;
                    securityGroupId = ((SecurityGroupEntity)element.Entity).SecurityGroupId;

                    // Groups that fail the check are taken out of the unit of work, which is
                    // committed once after the loop; the label shows the result for the last
                    // group that was checked.
                    if (SecurityGroupManager.IsThisSecurityGroupLinkedToAnotherRole(securityGroupName, securityGroupId))
                    {
                        // OK Lets delete it...
                        this.RowCantBeDeletedLabel.Visible = false;
                    }
                    else
                    {
                        e.Uow.RemoveFromUoW(element.Entity);
                        this.RowCantBeDeletedLabel.Visible = true;
                    }
                }
                e.Uow.Commit(this.securityGroupDataSource.AdapterToUse, true);
            }
            else
            {
                // Converts the empty-GUID placeholder back into null before writing, so "no
                // portal" is stored as null.
                foreach (UnitOfWorkElement2 element in e.Uow.GetEntityElementsToUpdate())
                {
                    ResetPortalId(element);
                }

                foreach (UnitOfWorkElement2 element in e.Uow.GetEntityElementsToInsert())
                {
                    ResetPortalId(element);
                }

                e.Uow.Commit(this.securityGroupDataSource.AdapterToUse, true);
            }
        }

        /// <summary>
        /// Affects only security group entities whose PortalId equals the empty GUID. All other
        /// entities pass through unchanged.
        /// </summary>
        private static void ResetPortalId(UnitOfWorkElement2 element)
        {
            if (element.Entity.LLBLGenProEntityTypeValue == (int)Zalrivex.Skyline.EntityType.SecurityGroupEntity)
            {
                SecurityGroupEntity entity = (SecurityGroupEntity)element.Entity;
                if (entity.PortalId != null && entity.PortalId == new Guid(EmptyGuid))
                    entity.PortalId = null;
            }
        }
    }
}
