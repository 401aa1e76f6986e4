using System;
using System.Web.Security;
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
        /// The security groups a role of the current membership application is linked to: the
        /// SecurityGroup rows keyed by the role's id (one row per group and role).
        /// </summary>
        public static EntityCollection GetRolesSecurityGroups(string roleName)
        {
            EntityCollection groups = new EntityCollection(new FactoryClasses.SecurityGroupEntityFactory());
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(SecurityGroupFields.SecurityGroupId == UserManager.GetRoleId(Roles.ApplicationName, roleName));

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(groups, bucket);
            }
            return groups;
        }

        /// <summary>True when a role other than this one is linked to the security group.</summary>
        public static bool IsThereAnotherRoleLinkedToThisSecurityGroup(string securityGroupName, string roleName)
        {
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(SecurityGroupFields.SecurityGroupName == securityGroupName);
            bucket.PredicateExpression.Add(SecurityGroupFields.SecurityGroupId != UserManager.GetRoleId(Roles.ApplicationName, roleName));

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                return adapter.GetDbCount(new EntityCollection(new FactoryClasses.SecurityGroupEntityFactory()), bucket) > 0;
            }
        }

        /// <summary>True when the security group is linked to a role other than the one of this link (SecurityGroupId is the role's id).</summary>
        public static bool IsThisSecurityGroupLinkedToAnotherRole(string securityGroupName, Guid securityGroupId)
        {
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(SecurityGroupFields.SecurityGroupName == securityGroupName);
            bucket.PredicateExpression.Add(SecurityGroupFields.SecurityGroupId != securityGroupId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                return adapter.GetDbCount(new EntityCollection(new FactoryClasses.SecurityGroupEntityFactory()), bucket) > 0;
            }
        }

        /// <summary>Deletes the security group links of a role of the current membership application.</summary>
        public static void DeleteRoleSecurityGroups(string roleName)
        {
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(SecurityGroupFields.SecurityGroupId == UserManager.GetRoleId(Roles.ApplicationName, roleName));

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.DeleteEntitiesDirectly("SecurityGroupEntity", bucket);
            }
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
