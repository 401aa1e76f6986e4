/*
 * Stores and reads which users and which application roles may use a template folder, each as a
 * link row per folder and user or per folder, role and application. User links go through the
 * LLBLGen adapter and `UserTemplateLibraryEntity`. Role links and the user lookup go through the
 * `SkylineEntities` context. Each call opens and disposes its own adapter or context, so calls may
 * come in any order. The add methods check for an existing link first and throw when one is found,
 * while the remove methods do nothing when no link matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SD.LLBLGen.Pro.ORMSupportClasses;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.FactoryClasses;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.SqlServerDataLayer;

namespace Zalrivex.Skyline.BusinessLayer
{
    /// <summary>
    /// Who may use a template folder: users (UserTemplateLibrary) and roles of a membership
    /// application (RoleTemplateLibrary), as the template permissions page sets them.
    /// </summary>
    public partial class TemplateLibraryManager
    {
        /// <summary>The users given the folder (UserId, UserName).</summary>
        public static List<User> GetUsersAssignedToTemplateLibrary(int templateLibraryId)
        {
            // Only the link rows for this folder are fetched; their user ids are then resolved to
            // `User` records with a second query against the other data layer.
            EntityCollection links = new EntityCollection(new UserTemplateLibraryEntityFactory());
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(UserTemplateLibraryFields.TemplateLibraryId == templateLibraryId);
            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(links, bucket);
            }

            // The ids are collected into a plain list so the Entity Framework query below can turn
            // `Contains` into an IN filter. A folder with no links gives an empty list and so an
            // empty result.
            List<Guid> userIds = new List<Guid>();
            foreach (UserTemplateLibraryEntity link in links)
                userIds.Add(link.UserId);

            using (var context = new SkylineEntities())
            {
                // The users are sorted by name. A link whose user id has no `Users` row simply
                // yields nothing.
                return context.Users.Where(u => userIds.Contains(u.UserId)).OrderBy(u => u.UserName).ToList();
            }
        }

        /// <summary>The roles given the folder (Role).</summary>
        public static List<RoleTemplateLibrary> GetRolesAssignedToTemplateLibrary(int templateLibraryId)
        {
            using (var context = new SkylineEntities())
            {
                // Only the folder id is filtered, so the same role name from two applications
                // gives two rows.
                return context.RoleTemplateLibraries.Where(r => r.TemplateLibraryId == templateLibraryId).OrderBy(r => r.Role).ToList();
            }
        }

        /// <summary>Gives the folder to the user; throws when the user has it already.</summary>
        public static void AddUserToTemplateLibrary(Guid userId, int templateLibraryId)
        {
            EntityCollection links = new EntityCollection(new UserTemplateLibraryEntityFactory());
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(UserTemplateLibraryFields.TemplateLibraryId == templateLibraryId);
            // Both predicates are added to one expression, so only a link matching the folder and
            // the user at once is found.
            bucket.PredicateExpression.Add(UserTemplateLibraryFields.UserId == userId);
            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(links, bucket);
                // The lookup and the insert share one adapter. A second call for the same user and
                // folder throws here before anything is saved.
                if (links.Count > 0)
                    throw new InvalidOperationException("The user has this template folder already.");

                UserTemplateLibraryEntity link = new UserTemplateLibraryEntity();
                // The link's key is a fresh GUID set here before saving.
                link.UserTemplateLibraryId = Guid.NewGuid();
                link.UserId = userId;
                link.TemplateLibraryId = templateLibraryId;
                adapter.SaveEntity(link);
            }
        }

        /// <summary>Gives the folder to the role of the application; throws when the role has it already.</summary>
        public static void AddRoleToTemplateLibrary(string role, int templateLibraryId, string applicationName)
        {
            using (var context = new SkylineEntities())
            {
                // A duplicate means the same folder, role and application name. The same role
                // under another application name counts as a new link.
                if (context.RoleTemplateLibraries.Any(r => r.TemplateLibraryId == templateLibraryId && r.Role == role && r.ApplicationName == applicationName))
                    throw new InvalidOperationException("The role has this template folder already.");

                context.RoleTemplateLibraries.Add(new RoleTemplateLibrary { RoleTemplateLibraryId = Guid.NewGuid(), Role = role, ApplicationName = applicationName, TemplateLibraryId = templateLibraryId });
                context.SaveChanges();
            }
        }

        /// <summary>Takes the folder from the user.</summary>
        public static void RemoveUserTemplateLibrary(Guid userId, int templateLibraryId)
        {
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(UserTemplateLibraryFields.TemplateLibraryId == templateLibraryId);
            bucket.PredicateExpression.Add(UserTemplateLibraryFields.UserId == userId);
            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                // The delete runs directly in the database without loading entities first. When no
                // link matches, nothing is removed and no error is raised.
                adapter.DeleteEntitiesDirectly("UserTemplateLibraryEntity", bucket);
            }
        }

        /// <summary>Takes the folder from the role of the application.</summary>
        public static void RemoveRoleTemplateLibrary(string role, int templateLibraryId, string applicationName)
        {
            using (var context = new SkylineEntities())
            {
                var links = context.RoleTemplateLibraries.Where(r => r.TemplateLibraryId == templateLibraryId && r.Role == role && r.ApplicationName == applicationName).ToList();
                // When nothing matches, it returns before `SaveChanges`, so no empty save is made.
                if (!links.Any())
                    return;
                context.RoleTemplateLibraries.RemoveRange(links);
                context.SaveChanges();
            }
        }
    }
}
