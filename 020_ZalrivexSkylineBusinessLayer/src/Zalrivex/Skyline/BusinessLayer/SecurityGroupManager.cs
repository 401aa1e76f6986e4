using System;
using SD.LLBLGen.Pro.ORMSupportClasses;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.SqlServerDataLayer;

namespace Zalrivex.Skyline.BusinessLayer
{
    /// <summary>
    /// The roles of a portal and the security groups linked to them. Every portal is its own
    /// membership application, so each has its own set of the seven roles named below.
    /// </summary>
    public class SecurityGroupManager
    {
        internal const string AdministratorRole = "Administrator";
        internal const string HostRole = "Host";
        internal const string ApproverRole = "Approver";
        internal const string EditorRole = "Editor";
        internal const string ManagerRole = "Manager";
        internal const string StaffRole = "Staff";
        internal const string UserRole = "User";

        public static string GetAdministratorName(Guid portalId)
        {
            return AdministratorRole;
        }

        public static string GetHostName(Guid portalId)
        {
            return HostRole;
        }

        public static string GetApproverName(Guid portalId)
        {
            return ApproverRole;
        }

        public static string GetEditorName(Guid portalId)
        {
            return EditorRole;
        }

        public static string GetManagerName(Guid portalId)
        {
            return ManagerRole;
        }

        public static string GetStaffName(Guid portalId)
        {
            return StaffRole;
        }

        public static string GetUserName(Guid portalId)
        {
            return UserRole;
        }

        /// <summary>
        /// Deletes the portal's security group links.
        /// </summary>
        public static void DeletePortalSecurityGroups(Guid portalId)
        {
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(SecurityGroupFields.PortalId == portalId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.DeleteEntitiesDirectly("SecurityGroupEntity", bucket);
            }
        }
    }
}
