/*
 * Reads and maintains document libraries and who can reach them, through two data paths: LLBLGen
 * DataAccessAdapter calls that return EntityCollection objects, and Entity Framework queries on a
 * caller-supplied SkylineEntities context that return lists or queryables. Access comes from three
 * sources: the library's OwnerId, user-to-library links (UserLibrary), and role-to-library links
 * (RoleLibrary) scoped by application name. Several listings call GetUsers and GetRoles once per
 * library to decide whether a library counts as shared. SetLibraryAndUserLibrary creates a library
 * and then links its owner, while SetupLibrary, SetupUserLibrary and SetupDefaultLibrary do those
 * steps separately on a context and report failure through their return value instead of throwing.
 * The search methods mark matches in document names and descriptions with HighLightText.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Zalrivex.Skyline.DatabaseLayer.HelperClasses;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.FactoryClasses;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.Library.Debugging;
using Zalrivex.Skyline.SqlServerDataLayer;
using Zalrivex.Skyline.Translations;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace Zalrivex.Skyline.BusinessLayer
{
    /// <summary>
    /// All members are static and keep no state. Each LLBLGen method opens and disposes its own
    /// DataAccessAdapter, while each EF method runs on the context the caller passes and leaves
    /// that context's lifetime to the caller.
    /// </summary>
    public class LibraryManager
    {
        /// <summary>
        /// Flat result row for the EF listing methods. ParentId is filled only by
        /// GetUserSharedLibraries, GetFullAccessRoleLibraries and GetFullAccessUserLibraries, and
        /// stays null in the other listings.
        /// </summary>
        public class LibraryDetails
        {
            public string Name;
            public Guid LibraryId;
            public Guid? ParentId;
        }

        /// <summary>
        /// Builds an entity keyed by libraryId and lets FetchEntity fill its fields from the
        /// database row with that key, inside a short-lived adapter.
        /// </summary>
        public static LibraryEntity GetLibrary(Guid libraryId)
        {
            var library = new LibraryEntity(libraryId);
            using (var adapter = new DataAccessAdapter())
            {
                adapter.FetchEntity(library);
            }
            return library;
        }

        /// <summary>
        /// Projects only the Name column, so no full library row is materialized, and
        /// FirstOrDefault yields null when no library matches.
        /// </summary>
        public static string GetLibraryName(Guid? libraryId, SkylineEntities context)
        {
            return
                (from l in context.Libraries
                 where l.LibraryId == libraryId
                 select l.Name).FirstOrDefault();
        }

        /// <summary>
        /// Loads the library rows whose LibraryId equals libraryId into a collection and reports
        /// true when at least one came back.
        /// </summary>
        public static bool DoesLibraryExist(Guid libraryId)
        {
            var l = new EntityCollection(new LibraryEntityFactory());

            IRelationPredicateBucket filter = new RelationPredicateBucket();
            filter.PredicateExpression.Add(LibraryFields.LibraryId == libraryId);
           
            using (var tx = new DataAccessAdapter())
            {
                tx.FetchEntityCollection(l, filter);
            }
            if (l.Count > 0)
            {
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Joins the user's owned libraries to their role links, so each library appears once per
        /// RoleLibrary row. For example, a library named Alpha shared with roles A and B yields two
        /// Alpha entries. Libraries with no role link are dropped by the inner join, and results
        /// are sorted by name.
        /// </summary>
        public static List<LibraryDetails> GetUserSharedLibraries(Guid userId, string applicationName, SkylineEntities context)
        {
            return context.Libraries.Where(l => l.OwnerId == userId)
                .Join(
                    context.RoleLibraries, 
                    l => l.LibraryId, 
                    rl => rl.LibraryId,
                    (l, rl) => new {l, rl})
                .OrderBy(h => h.l.Name)
                .Select(l => new LibraryDetails()
                {
                    Name = l.l.Name,
                    LibraryId = l.l.LibraryId,
                    ParentId = l.l.ParentId,
                })
                .ToList();
        }

        /// <summary>
        /// Keeps libraries owned by userId that have no RoleLibrary row at all; the subquery is
        /// translated into SQL, and a role link under any application name excludes the library.
        /// User links are not considered here, and ParentId is left unset.
        /// </summary>
        public static List<LibraryDetails> GetUserOwnLibraries(Guid userId, SkylineEntities context)
        {
            return context.Libraries.Where(l => l.OwnerId == userId && !context.RoleLibraries.Select(rl => rl.LibraryId).Contains(l.LibraryId))
                .OrderBy(l => l.Name)
                .Select(l => new LibraryDetails()
                {
                    Name = l.Name,
                    LibraryId = l.LibraryId,
                })
                .ToList();
        }

        /// <summary>
        /// Returns every library owned by userId, whether shared or not, sorted by name; ParentId
        /// is left unset.
        /// </summary>
        public static List<LibraryDetails> GetUserOwnAndSharedLibraries(Guid userId, SkylineEntities context)
        {
            return context.Libraries.Where(l => l.OwnerId == userId)
                .OrderBy(l => l.Name)
                .Select(l => new LibraryDetails()
                {
                    Name = l.Name,
                    LibraryId = l.LibraryId,
                })
                .ToList();
        }
		/// <summary>
		/// Starts from role links in applicationName whose RoleId is in userRoles (translated to an
		/// SQL IN list), joins them to their libraries, and keeps only those owned by someone else
		/// that grant full control to all users. A library reached through two of the user's roles
		/// appears twice.
		/// </summary>
		public static List<LibraryDetails> GetFullAccessRoleLibraries(Guid userId, string applicationName, string[] userRoles, SkylineEntities context)
        {
            return context.RoleLibraries
                .Where(rl => rl.ApplicationName == applicationName && userRoles.Contains(rl.RoleId))
                .Join(
                    context.Libraries,
                    rl => rl.LibraryId,
                    l => l.LibraryId,
                    (rl, l) => new { rl, l })
                //here, do not include the owner's libraries
                .Where(h => h.l.OwnerId != userId && h.l.AllUsersHaveFullControl)
                .OrderBy(h => h.l.Name)
                .Select(l => new LibraryDetails()
                {
                    Name = l.l.Name,
                    LibraryId = l.l.LibraryId,
                    ParentId = l.l.ParentId,
                })
                .ToList();
        }

        /// <summary>
        /// Same shape as GetFullAccessRoleLibraries but driven by the user's direct UserLibrary
        /// links. It keeps libraries owned by others whose AllUsersHaveFullControl flag is set,
        /// sorted by name.
        /// </summary>
        public static List<LibraryDetails> GetFullAccessUserLibraries(Guid userId, string applicationName,SkylineEntities context)
        {
            return context.UserLibraries
                .Where(ul => ul.UserId == userId)
                .Join(
                    context.Libraries,
                    ul => ul.LibraryId,
                    l => l.LibraryId,
                    (ul, l) => new { ul, l })
                .Where(h => h.l.OwnerId != userId && h.l.AllUsersHaveFullControl)
                .OrderBy(h => h.l.Name)
                .Select(l => new LibraryDetails()
                {
                    Name = l.l.Name,
                    LibraryId = l.l.LibraryId,
                    ParentId = l.l.ParentId,
                })
                .ToList();
        }

        /// <summary>
        /// Get all libraries for a user. What libraries the user is part
        /// of is decided by UserLib and LibRole objects.
        /// </summary>
        public static EntityCollection GetLibraries(Guid userId, string[] roles, string applicationName)
        {
            EntityCollection libraries = new EntityCollection(new LibraryEntityFactory());

            //Get all roles libraries
            EntityCollection roleLibraryCollection = new EntityCollection(new RoleLibraryEntityFactory());
            IRelationPredicateBucket roleFilter = new RelationPredicateBucket();

            PredicateExpression rolesFilter = new PredicateExpression();
            PredicateExpression applicationNameFilter = new PredicateExpression();

            // Builds RoleId = r1 OR RoleId = r2 and so on: the first role starts the expression
            // with Add and each later one is joined with AddWithOr. For roles
            // {"Editors","Viewers"} this gives one OR group of two comparisons.
            int counter = 0;
            foreach (var item in roles)
            {
                if (counter > 0)
                {
                    rolesFilter.AddWithOr(RoleLibraryFields.RoleId == item);
                }
                else
                {
                    rolesFilter.Add(RoleLibraryFields.RoleId == item);
                }
                counter++;
            }

            // Comparing with DBNull.Value becomes an IS NULL test, so role links stored without an
            // application name also match.
            applicationNameFilter.AddWithAnd(RoleLibraryFields.ApplicationName == applicationName);
            applicationNameFilter.AddWithOr(RoleLibraryFields.ApplicationName == DBNull.Value);

            // The final role filter reads (RoleId = r1 OR RoleId = r2 ...) AND (ApplicationName =
            // applicationName OR ApplicationName IS NULL); nesting the two expressions keeps the
            // ORs from mixing across groups.
            roleFilter.PredicateExpression.Add(rolesFilter);
            roleFilter.PredicateExpression.AddWithAnd(applicationNameFilter);

            // Prefetching the Library relation fills rl.Library for every fetched link in one
            // extra query, which the loops below read without further database calls.
            PrefetchPath2 prefetch = new PrefetchPath2((int)EntityType.RoleLibraryEntity);
            prefetch.Add(RoleLibraryEntity.PrefetchPathLibrary);

            //Get all libraries where the user is part of through UserLibrary
            EntityCollection userLibraryCollection = new EntityCollection(new UserLibraryEntityFactory());
            IRelationPredicateBucket userFilter = new RelationPredicateBucket();
            userFilter.PredicateExpression.Add(UserLibraryFields.UserId == userId);

            PrefetchPath2 prefetchUserLibrary = new PrefetchPath2((int)EntityType.UserLibraryEntity);
            prefetchUserLibrary.Add(UserLibraryEntity.PrefetchPathLibrary);

            // Both link fetches share one adapter; the 0 and null arguments mean no row limit and
            // no sort order.
            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(roleLibraryCollection, roleFilter, 0, null, prefetch);
                adapter.FetchEntityCollection(userLibraryCollection, userFilter, 0, null, prefetchUserLibrary);
            }

            // Role-derived libraries are added as found, with no duplicate check, so a library
            // linked to two of the roles is added twice.
            foreach (RoleLibraryEntity rl in roleLibraryCollection)
            {
                libraries.Add(rl.Library);
            }

            // Libraries from direct user links are added only when Contains does not find them
            // already in the collection.
            foreach (UserLibraryEntity ul in userLibraryCollection)
            {
                if (!libraries.Contains(ul.Library))
                {
                    libraries.Add(ul.Library);
                }
            }

            return libraries;
        }

        /// <summary>
        /// Collects library ids the user reaches through roles and direct links, then returns
        /// complete, non-hidden documents in those libraries whose file name or description
        /// contains search, ignoring case, with the matches marked.
        /// </summary>
        public static IQueryable<Document> SearchUserAndSharedDocuments(Guid userId, string[] roles, string search, SkylineEntities context)
        {
            // The join on the constant userId restricts Users to that one user, so
            // rl.ApplicationName must equal that user's application name. When no user has that
            // id, no role-derived ids are collected.
            var sharedLibraryIds = (from rl in context.RoleLibraries
                join u in context.Users on userId equals u.UserId
                where rl.ApplicationName == u.ApplicationName && roles.Contains(rl.RoleId)
                select rl.LibraryId).ToList();

            // Direct user links are appended to the same list; an id that appears twice does no
            // harm, because the list is only used for Contains.
            foreach (var l in (from ul in context.UserLibraries
                where ul.UserId == userId
                select ul.LibraryId).ToList())
            {
                sharedLibraryIds.Add(l);
            }

            // The id list is sent to SQL as an IN list, and the ?? Guid.Empty fallback gives
            // documents without a library a value that fails to match. ToList().AsQueryable()
            // loads the rows now, so the highlighted values set below stay on the objects
            // returned.
            var query = (from d in context.Documents
                where d.LibraryId != null && (d.Hidden == null || d.Hidden != true) && d.StatusId == "complete"
                where (sharedLibraryIds.Contains(d.LibraryId ?? Guid.Empty) &&
                       (d.FileName.ToLower().Contains(search.ToLower()) ||
                        d.Description.ToLower().Contains(search.ToLower())))
                orderby d.FileName
                select d).ToList().AsQueryable();

            foreach (var d in query)
            {
                d.FileName = HighLightText(d.FileName, search);
                d.Description = HighLightText(d.Description, search);
            }

            return query;
        }

        /// <summary>
        /// Returns text unchanged when it is null or does not contain search ignoring case;
        /// otherwise each case-insensitive match is replaced by the search string wrapped in mark
        /// tags. The search argument must not be null.
        /// </summary>
        private static string HighLightText(string text, string search)
        {
            if (text != null && text.ToLower().Contains(search.ToLower()))
            {
                string markedSearch = "<mark>" + search + "</mark>";
                // Regex.Escape makes search literal, so "a.b" matches only "a.b". For example,
                // text "Annual Report" with search "report" becomes "Annual <mark>report</mark>".
                // An empty search matches at every position of text.
                string txt = Regex.Replace(text, Regex.Escape(search), m => markedSearch, RegexOptions.IgnoreCase);
                return txt;
            }
            return text;
        }

        /// <summary>
        /// Uses only role-linked library ids, which makes it unlike SearchUserAndSharedDocuments:
        /// it applies no Hidden or StatusId condition and no highlighting. It returns a deferred
        /// query that runs when the caller enumerates it, while the id list has already been
        /// loaded.
        /// </summary>
        public static IQueryable<Document> SearchSharedDocuments(Guid userId, string[] roles, string search, SkylineEntities context)
        {
            var sharedLibraryIds = (from rl in context.RoleLibraries
                                    join u in context.Users on userId equals u.UserId
                                    where rl.ApplicationName == u.ApplicationName && roles.Contains(rl.RoleId)
                                    select rl.LibraryId).ToList();

            return (from d in context.Documents
                    where (sharedLibraryIds.Contains(d.LibraryId ?? Guid.Empty) &&
                        (d.FileName.ToLower().Contains(search.ToLower()) ||
                        d.Description.ToLower().Contains(search.ToLower())))
                    orderby d.FileName
                    select d).AsQueryable();
        }

        /// <summary>
        /// Builds role and user link filters the same way as GetLibraries(userId, roles,
        /// applicationName). A directly linked library is kept only if at least one other user is
        /// linked to it too, and the result is sorted by name.
        /// </summary>
        public static EntityCollection GetSharedLibrariesOnly(Guid userId, string[] roles, string applicationName)
        {
            EntityCollection libraries = new EntityCollection(new LibraryEntityFactory());

            //Get all roles libraries
            EntityCollection roleLibraryCollection = new EntityCollection(new RoleLibraryEntityFactory());
            IRelationPredicateBucket roleFilter = new RelationPredicateBucket();

            PredicateExpression rolesFilter = new PredicateExpression();
            PredicateExpression applicationNameFilter = new PredicateExpression();

            int counter = 0;
            foreach (var item in roles)
            {
                if (counter > 0)
                {
                    rolesFilter.AddWithOr(RoleLibraryFields.RoleId == item);
                }
                else
                {
                    rolesFilter.Add(RoleLibraryFields.RoleId == item);
                }
                counter++;
            }

            applicationNameFilter.AddWithAnd(RoleLibraryFields.ApplicationName == applicationName);
            applicationNameFilter.AddWithOr(RoleLibraryFields.ApplicationName == DBNull.Value);

            roleFilter.PredicateExpression.Add(rolesFilter);
            roleFilter.PredicateExpression.AddWithAnd(applicationNameFilter);

            PrefetchPath2 prefetch = new PrefetchPath2((int)EntityType.RoleLibraryEntity);
            prefetch.Add(RoleLibraryEntity.PrefetchPathLibrary);

            //Get all libraries where the user is part of through UserLibrary
            EntityCollection userLibraryCollection = new EntityCollection(new UserLibraryEntityFactory());
            IRelationPredicateBucket userFilter = new RelationPredicateBucket();
            userFilter.PredicateExpression.Add(UserLibraryFields.UserId == userId);

            PrefetchPath2 prefetchUserLibrary = new PrefetchPath2((int)EntityType.UserLibraryEntity);
            prefetchUserLibrary.Add(UserLibraryEntity.PrefetchPathLibrary);

            using (var adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(roleLibraryCollection, roleFilter, 0, null, prefetch);
                adapter.FetchEntityCollection(userLibraryCollection, userFilter, 0, null, prefetchUserLibrary);
            }

            foreach (RoleLibraryEntity rl in roleLibraryCollection)
            {
                libraries.Add(rl.Library);
            }

            foreach (UserLibraryEntity ul in userLibraryCollection)
            {
                if (!libraries.Contains(ul.Library))
                {
                    // GetUsers excludes userId itself, so a count above zero means someone besides
                    // this user is linked. Each candidate library costs one extra query.
                    if (GetUsers(ul.LibraryId, userId).Count > 0)
                    {
                        libraries.Add(ul.Library);
                    }
                }
            }
            // Sort the entity collection using the LibraryFields.Name ascending
            libraries.Sort((int)LibraryFieldIndex.Name, ListSortDirection.Ascending);

            return libraries;
        }

        /// <summary>
        /// The returned collection is filled only from the user's own UserLibrary links whose
        /// library is owned by userId, checked against duplicates and sorted by name in memory.
        /// </summary>
        public static EntityCollection GetLibrariesUserHasFullPermissionOver(Guid userId, string[] roles, string applicationName)
        {
            EntityCollection libraries = new EntityCollection(new LibraryEntityFactory());

            //Get all roles libraries
            EntityCollection roleLibraryCollection = new EntityCollection(new RoleLibraryEntityFactory());
            IRelationPredicateBucket roleFilter = new RelationPredicateBucket();

            PredicateExpression rolesFilter = new PredicateExpression();
            PredicateExpression applicationNameFilter = new PredicateExpression();

            int counter = 0;
            foreach (var item in roles)
            {
                if (counter > 0)
                {
                    rolesFilter.AddWithOr(RoleLibraryFields.RoleId == item);
                }
                else
                {
                    rolesFilter.Add(RoleLibraryFields.RoleId == item);
                }
                counter++;
            }

            applicationNameFilter.AddWithAnd(RoleLibraryFields.ApplicationName == applicationName);
            applicationNameFilter.AddWithOr(RoleLibraryFields.ApplicationName == DBNull.Value);

            roleFilter.PredicateExpression.Add(rolesFilter);
            roleFilter.PredicateExpression.AddWithAnd(applicationNameFilter);

            PrefetchPath2 prefetch = new PrefetchPath2((int)EntityType.RoleLibraryEntity);
            prefetch.Add(RoleLibraryEntity.PrefetchPathLibrary);

            //Get all libraries where the user is part of through UserLibrary
            EntityCollection userLibraryCollection = new EntityCollection(new UserLibraryEntityFactory());
            IRelationPredicateBucket userFilter = new RelationPredicateBucket();

            userFilter.PredicateExpression.Add(UserLibraryFields.UserId == userId);

            PrefetchPath2 prefetchUserLibrary = new PrefetchPath2((int)EntityType.UserLibraryEntity);
            prefetchUserLibrary.Add(UserLibraryEntity.PrefetchPathLibrary);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(roleLibraryCollection, roleFilter, 0, null, prefetch);
                adapter.FetchEntityCollection(userLibraryCollection, userFilter, 0, null, prefetchUserLibrary);
            }

            foreach (UserLibraryEntity ul in userLibraryCollection)
            {
                if (!libraries.Contains(ul.Library))
                {
                    //Only add this library if the user is owner of the library
                    if (ul.Library.OwnerId == userId)
                    {
                        libraries.Add(ul.Library);
                    }
                }
            }
            // Sort the entity collection using the LibraryFields.Name ascending
            libraries.Sort((int)LibraryFieldIndex.Name, ListSortDirection.Ascending);

            return libraries;
        }

        /// <summary>
        /// Counts documents uploaded by userid whose status is neither complete nor
        /// clusterthumbnails. The successive Add calls are joined with AND.
        /// </summary>
        public static int QueueCount(Guid userid)
        {
            EntityCollection documentCollection = new EntityCollection(new DocumentEntityFactory());
            IRelationPredicateBucket filter = new RelationPredicateBucket();
            filter.PredicateExpression.Add(DocumentFields.UploadedBy == userid);
            filter.PredicateExpression.Add(DocumentFields.StatusId != "complete"); //100% done
            filter.PredicateExpression.Add(DocumentFields.StatusId != "clusterthumbnails");

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                // The count comes from loading every matching document row and reading the
                // collection size.
                adapter.FetchEntityCollection(documentCollection, filter);
            }

            return documentCollection.Count;
        }

        /// <summary>
        /// Counts the user's uploads whose status is exactly clusterthumbnails, the status
        /// QueueCount leaves out; the count comes from loading those rows.
        /// </summary>
        public static int ThumbnailsQueueCount(Guid userid)
        {
            EntityCollection documentCollection = new EntityCollection(new DocumentEntityFactory());
            IRelationPredicateBucket filter = new RelationPredicateBucket();
            filter.PredicateExpression.Add(DocumentFields.UploadedBy == userid);
            filter.PredicateExpression.Add(DocumentFields.StatusId == "clusterthumbnails");

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(documentCollection, filter);
            }

            return documentCollection.Count;
        }

        /// <summary>
        /// Returns every library owned by userId, sorted by name in SQL, and prefetches each
        /// library's UserDefaultLibrary rows.
        /// </summary>
        public static EntityCollection GetLibraries(Guid userId)
        {
            EntityCollection libraries = new EntityCollection(new LibraryEntityFactory());

            //Get all libraries owned by the user, sorted by name

            IRelationPredicateBucket filter = new RelationPredicateBucket();
            filter.PredicateExpression.Add(LibraryFields.OwnerId == userId);

            PrefetchPath2 prefetch = new PrefetchPath2((int)EntityType.LibraryEntity);
            prefetch.Add(LibraryEntity.PrefetchPathUserDefaultLibrary);

            SortExpression sorter = new SortExpression();
            sorter.Add(new SortClause(LibraryFields.Name, null, SortOperator.Ascending));

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(libraries, filter, 0, sorter, prefetch);
            }
            return libraries;
        }


        /// <summary>
        /// Keeps owned libraries that no other user and no role is linked to, so they count as
        /// private. A library whose name equals userName, ignoring case, gets the translated
        /// MyLibrary text as its name.
        /// </summary>
        public static EntityCollection GetUserPersonalLibraries(Guid userId, string userName)
        {
            EntityCollection collection = GetLibraries(userId);
            EntityCollection libraries = new EntityCollection(new LibraryEntityFactory());
            foreach (LibraryEntity lib in collection)
            {
                // Two queries run for each owned library: one for other users' links and one for
                // role links in any application.
                bool UserIsInUserLib = (GetUsers(lib.LibraryId, userId).Count > 0);
                bool UserIsInRoleLib = (GetRoles(lib.LibraryId).Count > 0);
                //only add if the libary isn't in user lib collection nor role lib collection
                if (!UserIsInUserLib && !UserIsInRoleLib)
                {
                    //if the name of the user library is the same as the username, then change the name to "my library"
                    if (lib.Name.ToLower() == userName.ToLower())
                    {
                        // The rename happens only on the entity in memory; nothing here saves it.
                        lib.Name = Translations.Website.MyLibrary;
                    }
                    libraries.Add(lib);
                }
            }
            return libraries;
        }

        /// <summary>
        /// The complement of GetUserPersonalLibraries: owned libraries that have another user's
        /// link or any role link. The non-short-circuit | evaluates both already computed flags.
        /// </summary>
        public static EntityCollection GetUserSharedLibraries(Guid userId)
        {
            EntityCollection collection = GetLibraries(userId);
            EntityCollection libraries = new EntityCollection(new LibraryEntityFactory());
            foreach (LibraryEntity lib in collection)
            {
                bool UserIsInUserLib = (GetUsers(lib.LibraryId, userId).Count > 0);
                bool UserIsInRoleLib = (GetRoles(lib.LibraryId).Count > 0);
                //add if the library is in either user lib collection or role lib collection
                if (UserIsInUserLib | UserIsInRoleLib)
                {
                    libraries.Add(lib);
                }
            }
            return libraries;
        }


        /// <summary>
        /// Fetches the library by key and prefetches its RoleLibrary and UserLibrary collections,
        /// so callers can read who it is shared with without further queries.
        /// </summary>
        public static LibraryEntity Get(Guid libraryid, Guid userid, string[] roles)
        {
            LibraryEntity library = new LibraryEntity(libraryid);

            PrefetchPath2 prefetch = new PrefetchPath2((int)EntityType.LibraryEntity);
            prefetch.Add(LibraryEntity.PrefetchPathRoleLibrary);
            prefetch.Add(LibraryEntity.PrefetchPathUserLibrary);

            using (var adapter = new DataAccessAdapter())
            {
                adapter.FetchEntity(library, prefetch);
            }
            return library;
        }

        /// <summary>
        /// Filters the library's documents to non-hidden, complete ones. The query stays deferred:
        /// when search is not null or empty, the loop enumerates it once to mark matches on the
        /// loaded entities, and the caller's enumeration runs it again on the same context.
        /// </summary>
        public static IQueryable<Document> GetDocuments(Guid libraryId, string search, SkylineEntities context)
        {
            var query = context.Documents.Where(d => d.LibraryId == libraryId && (d.Hidden == null || d.Hidden != true) && d.StatusId == "complete");
            if (!string.IsNullOrEmpty(search))
            {
                foreach (var d in query)
                {
                    d.FileName = HighLightText(d.FileName, search);
                    d.Description = HighLightText(d.Description, search);
                }

                return query;
            }

            return query;
        }

        /// <summary>
        /// Returns the user links of a library other than userid's own, with each link's User
        /// prefetched. Callers use Count &gt; 0 to test whether the library is shared with someone
        /// else.
        /// </summary>
        public static EntityCollection GetUsers(Guid libraryid, Guid userid)
        {
            EntityCollection collection = new EntityCollection(new UserLibraryEntityFactory());
            IRelationPredicateBucket filter = new RelationPredicateBucket();
            filter.PredicateExpression.Add(UserLibraryFields.LibraryId == libraryid);
            filter.PredicateExpression.Add(UserLibraryFields.UserId != userid);

            PrefetchPath2 prefetch = new PrefetchPath2((int) EntityType.UserLibraryEntity);
            prefetch.Add(UserLibraryEntity.PrefetchPathUser);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(collection, filter, prefetch);
            }
            return collection;
        }

        /// <summary>
        /// EF form of GetUsers: the library's user links except userId's, loaded into a list
        /// without the related users.
        /// </summary>
        public static List<UserLibrary> GetUsers(Guid libraryId, Guid userId, SkylineEntities context)
        {
            var users = context.UserLibraries.Where(ul => (ul.LibraryId == libraryId && ul.UserId != userId)).ToList();
            return users;
        }

        /// <summary>
        /// Builds the portal's application name as "skyline:" followed by the portal name and
        /// returns that application's users sorted by user name.
        /// </summary>
        public static List<User> GetAllPortalUsers(Guid portalId, SkylineEntities context)
        {
            // When no portal matches, FirstOrDefault gives null and the concatenation yields just
            // "skyline:".
            var applicationName = "skyline:" + context.Portals.Where(p => p.PortalId == portalId).Select(p => p.PortalName)
                              .FirstOrDefault();

            var users = context.Users.Where(u => u.ApplicationName == applicationName).OrderBy(u => u.UserName).ToList();
            return users;
        }

        /// <summary>
        /// Returns every role link of the library, whatever its application name.
        /// </summary>
        public static EntityCollection GetRoles(Guid libraryId)
        {
            EntityCollection collection = new EntityCollection(new RoleLibraryEntityFactory());
            IRelationPredicateBucket filter = new RelationPredicateBucket();
            filter.PredicateExpression.Add(RoleLibraryFields.LibraryId == libraryId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(collection, filter);
            }
            return collection;
        }

        //static function to add a user to a library
        public static void AddUserLibrary(Guid libraryId, Guid userId)
        {
            // Inserts one new UserLibrary row; this method does not check whether the same link
            // already exists.
            UserLibraryEntity userLibrary = new UserLibraryEntity();
            userLibrary.LibraryId = libraryId;
            userLibrary.UserId = userId;

            using (var adapter = new DataAccessAdapter())
            {
                adapter.SaveEntity(userLibrary);
            }
        }

        /// <summary>
        /// Inserts a role link carrying the given application name; no duplicate check is made.
        /// </summary>
        public static void AddRole(Guid libraryId, string role, string applicationName)
        {
            RoleLibraryEntity roleLibrary = new RoleLibraryEntity();
            roleLibrary.LibraryId = libraryId;
            roleLibrary.RoleId = role;
            roleLibrary.ApplicationName = applicationName;

            using (var adapter = new DataAccessAdapter())
            {
                adapter.SaveEntity(roleLibrary);
            }
        }

        /// <summary>
        /// Builds the link entity from its key values alone and deletes it, with no fetch
        /// beforehand.
        /// </summary>
        public static void DeleteUser(Guid userId, Guid libraryId)
        {
            UserLibraryEntity userLibrary = new UserLibraryEntity(userId, libraryId);

            using (var adapter = new DataAccessAdapter())
            {
                adapter.DeleteEntity(userLibrary);
            }
        }

        /// <summary>
        /// Deletes the role link identified by the role and library key values, with no fetch
        /// beforehand.
        /// </summary>
        public static void DeleteRole(Guid libraryid, string roleid)
        {
            RoleLibraryEntity roleLibrary = new RoleLibraryEntity(roleid, libraryid);

            using (var adapter = new DataAccessAdapter())
            {
                adapter.DeleteEntity(roleLibrary);
            }
        }

        /// <summary>
        /// Creates a library owned by userId with a fresh Guid, optionally creates a basket for the
        /// user first, then links the owner to the library and returns the new id.
        /// </summary>
        public static Guid SetLibraryAndUserLibrary(Guid userId, string libraryName, bool createBasket)
        {
            Guid libraryId;
            //save library
            LibraryEntity libraryEntity = new LibraryEntity();
            libraryEntity.Name = libraryName;
            libraryEntity.OwnerId = userId;
            libraryEntity.LibraryId = Guid.NewGuid();

            using (var adapter = new DataAccessAdapter())
            {
                //save basket      
                if (createBasket)
                {
                    BasketEntity basket = new BasketEntity();
                    basket.BasketId = Guid.NewGuid();
                    basket.UserId = userId;
                    // The basket is saved without refetch, while the library is saved with refetch
                    // so its stored values are read back before LibraryId is taken.
                    adapter.SaveEntity(basket, false);
                }
                adapter.SaveEntity(libraryEntity, true);

                libraryId = libraryEntity.LibraryId;
            }
            // The owner link is written by AddUserLibrary through its own adapter, after this one
            // has been disposed.
            AddUserLibrary(libraryId, userId);
            return libraryId;
        }

        /// <summary>
        /// Loads the library by key, overwrites Name and AllUsersHaveFullControl, and saves it.
        /// </summary>
        public static void Update(Guid libraryId, string name, bool allUsersHaveFullControl)
        {
            DataAccessAdapter adapter = new DataAccessAdapter();
            LibraryEntity library = new LibraryEntity(libraryId);
            adapter.FetchEntity(library);
            library.Name = name;
            library.AllUsersHaveFullControl = allUsersHaveFullControl;
            adapter.SaveEntity(library);
            adapter.Dispose();
        }

        /// <summary>
        /// Delete this library, and remove any documents.
        /// </summary>
        public static void Delete(Guid libraryId, string uploadDirectory, string documentDirectory)
        {
            LibraryEntity library = new LibraryEntity(libraryId);
            DataAccessAdapter adapter = new DataAccessAdapter();

            //Delete any documents
            adapter.FetchEntityCollection(library.Document, library.GetRelationInfoDocument());
            foreach (DocumentEntity document in library.Document)
            {
                // Documents used elsewhere are only detached from this library, while unused ones
                // are removed through DocumentManager.Delete with the two directories.
                if (DocumentManager.IsDocumentBeingUsedAnywhere(document.DocumentId))
                {
                    DocumentManager.RemoveADocumentFromLibrary(document.DocumentId);
                }
                else
                {
                    DocumentManager.Delete(uploadDirectory, documentDirectory, document.DocumentId);
                }
            }

            //Delete userLibrary
            adapter.FetchEntityCollection(library.UserLibrary, library.GetRelationInfoUserLibrary());
            // User links are fetched through the library relation and deleted one row at a time.
            foreach (UserLibraryEntity userLibrary in library.UserLibrary)
            {
                adapter.DeleteEntity(userLibrary);
            }

            //then removes any role libraries
            adapter.FetchEntityCollection(library.RoleLibrary, library.GetRelationInfoRoleLibrary());
            // Role links are deleted next, so no link rows still point at the library when its own
            // row is deleted below.
            foreach (RoleLibraryEntity roleLibrary in library.RoleLibrary)
            {
                adapter.DeleteEntity(roleLibrary);
            }


            //then delete the library itself
            adapter.DeleteEntity(library);
            adapter.Dispose();
        }

        /// <summary>
        /// Divides the argument by 1,000,000 and rounds to two decimals, using banker's rounding.
        /// For example, 1234567 gives 1.234567, which rounds to 1.23 and displays as "1.23 MB", and
        /// 1235000 gives 1.235, which becomes 1.24. The decimal separator follows the current
        /// culture.
        /// </summary>
        public static string FileSizeDisplay(int kb)
        {
            decimal decm = Convert.ToDecimal(kb)/1000000;
            decm = Math.Round(decm, 2);
            return decm.ToString() + " MB";
        }

        /// <summary>
        /// Loads all default-library rows of the user and deletes them together; when there are
        /// none, nothing is deleted.
        /// </summary>
        public static void DeleteUserDefaultLibrary(Guid userId)
        {
            EntityCollection udl = new EntityCollection(new UserDefaultLibraryEntityFactory());
            IRelationPredicateBucket filter = new RelationPredicateBucket();
            filter.PredicateExpression.Add(UserDefaultLibraryFields.UserId == userId);

            using (var adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(udl, filter);

                if (udl.Count > 0)
                {
                    adapter.DeleteEntityCollection(udl);
                }
            }
        }

        /// <summary>
        /// Lists libraries that users of the portal's application are directly linked to, excluding
        /// libraries owned by the linked user or by thisUserId. Each library appears once, with its
        /// owner's user name.
        /// </summary>
        public static List<UserSharedLibrary> GetAllUserSharedLibraries(Guid thisUserId, Guid portalId, SkylineEntities context)
        {
            var sl = new List<UserSharedLibrary>();
            var applicationName = "skyline:" + context.Portals.Where(p => p.PortalId == portalId).Select(p => p.PortalName)
                                      .FirstOrDefault();
            // Runs one link query per portal user, plus one owner-name query per newly added
            // library.
            foreach (var user in context.Users.Where(u => u.ApplicationName == applicationName).ToList())
            {
                var userId = user.UserId;
                // Within one user the links come ordered by library name, but the final list
                // follows the order users are read in, so it is not sorted overall.
                var userLibraries = (from ul in context.UserLibraries
                                     join l in context.Libraries
                                     on ul.LibraryId equals l.LibraryId
                                     where ul.UserId == userId && l.OwnerId != userId && l.OwnerId != thisUserId
                                     orderby l.Name
                                     select new { LibraryName = l.Name, libraryId = l.LibraryId, OwnerId = l.OwnerId }).ToList();

                if (userLibraries.Any())
                {
                    foreach (var userLibrary in userLibraries)
                    {
                        // Only the first occurrence of a library id is kept, so a library linked
                        // to several users is reported once.
                        if (!sl.Any(item => item.LibraryId == userLibrary.libraryId))
                        {
                            var userSharedLibrary = new UserSharedLibrary();
                            userSharedLibrary.LibraryName = userLibrary.LibraryName;
                            userSharedLibrary.OwnerId = userLibrary.OwnerId;
                            userSharedLibrary.LibraryId = userLibrary.libraryId;
                            var ownerId = userLibrary.OwnerId;
                            // When the owner id matches no user, FirstOrDefault leaves
                            // OwnerUsername null.
                            var ownerUsername = context.Users.Where(u => u.UserId == ownerId).Select(u => u.UserName).FirstOrDefault();
                            userSharedLibrary.OwnerUsername = ownerUsername;
                            sl.Add(userSharedLibrary);
                        }
                    }
                }
            }
            return sl;
        }

        /// <summary>
        /// Lists role links in the portal's application on libraries not owned by thisUserId, one
        /// entry per link, sorted by library name, so a library shared with two roles appears twice
        /// with different RoleName values.
        /// </summary>
        public static List<RoleSharedLibrary> GetAllUserRoleLibraries(Guid thisUserId, Guid portalId, SkylineEntities context)
        {
            var roleSharedLibraries = new List<RoleSharedLibrary>();
            var applicationName = "skyline:" + context.Portals.Where(p => p.PortalId == portalId).Select(p => p.PortalName).FirstOrDefault();
            // The where before the join filters role links by application name, and the where
            // after it filters on library ownership.
            var roleLibraries = (from rl in context.RoleLibraries
                                 where rl.ApplicationName == applicationName
                                 join l in context.Libraries
                                 on rl.LibraryId equals l.LibraryId
                                 where l.OwnerId != thisUserId
                                 orderby l.Name
                                 select new { LibraryName = l.Name, OwnerId = l.OwnerId, LibraryId = rl.LibraryId, SharedRole = rl.RoleId }).ToList();
            if (roleLibraries.Any())
            {
                // One owner-name query runs for each role link.
                foreach (var roleLibrary in roleLibraries)
                {
                    var roleSharedLibrary = new RoleSharedLibrary();
                    roleSharedLibrary.LibraryName = roleLibrary.LibraryName;
                    roleSharedLibrary.LibraryId = roleLibrary.LibraryId;
                    roleSharedLibrary.OwnerId = roleLibrary.OwnerId;
                    roleSharedLibrary.RoleName = roleLibrary.SharedRole;
                    var ownerId = roleLibrary.OwnerId;
                    var ownerUsername = context.Users.Where(u => u.UserId == ownerId).Select(u => u.UserName).FirstOrDefault();
                    roleSharedLibrary.OwnerUsername = ownerUsername;
                    roleSharedLibraries.Add(roleSharedLibrary);
                }
            }
            return roleSharedLibraries;
        }

        /// <summary>
        /// Creates a library named azureUserName, owned by userGuid, with full control off, and
        /// gives it an orderColumn one higher than the current maximum. On any exception it logs
        /// the message and returns Guid.Empty, which callers must test for.
        /// </summary>
        public static Guid SetupLibrary(Guid userGuid, string azureUserName, string applicationName, Guid portalId, SkylineEntities context)
        {
            try
            {
                // Reads the largest orderColumn across all libraries; the new row takes the next
                // value.
                var maxOrderColumn = context.Libraries.Select(l => l.orderColumn).Max();
                var library = new EntityFramework.Library();
                library.LibraryId = Guid.NewGuid();
                library.orderColumn = maxOrderColumn + 1;
                library.AllUsersHaveFullControl = false;
                library.OwnerId = userGuid;
                library.Name = azureUserName;
                context.Libraries.Add(library);
                context.SaveChanges();
                return library.LibraryId;
            }
            catch (Exception ex)
            {
                Logging.ErrorLog("LibaryManager", "SetupUserLibraries", ex.Message);
                return Guid.Empty;
            }
        }

        /// <summary>
        /// Creates a user-to-library link unless that exact pair already exists, and returns true
        /// in both cases. False means an exception occurred and was logged.
        /// </summary>
        public static bool SetupUserLibrary(Guid userId, Guid libraryId, SkylineEntities context)
        {
            try
            {
                // The lookup matches both user and library, so running this twice for the same
                // pair adds no second row.
                var userLibrary = context.UserLibraries.Where(ul => ul.UserId == userId && ul.LibraryId == libraryId).FirstOrDefault();
                if (userLibrary != null)
                {
                    Logging.DebugLog("LibraryManager", "SetupUserLibrary", "UserLibrary already exists for userId: " + userId + " libraryId = " + libraryId);
                }
                else
                {
                    Logging.DebugLog("LibraryManager", "SetupUserLibrary", "Creating UserLibrary for userId: " + userId);
                    userLibrary = new UserLibrary();
                    userLibrary.UserLibraryId = Guid.NewGuid();
                    userLibrary.UserId = userId;
                    userLibrary.LibraryId = libraryId;
                    context.UserLibraries.Add(userLibrary);
                    context.SaveChanges();
                }
                return true;
            }
            catch (Exception ex)
            {
                Logging.ErrorLog("LibraryManager", "SetupUserLibrary", ex.Message);
                // Entity Framework often carries the database error in InnerException, so that
                // message is logged too when present.
                if (ex.InnerException != null)
                    Logging.ErrorLog("LibraryManager", "SetupUserLibrary",
                        "InnerException: " + ex.InnerException.Message);

                return false;
            }
            
        }

        /// <summary>
        /// Creates a default-library row for the user and library unless one with that exact pair
        /// exists. It returns true when the row exists or was created, and false after logging an
        /// exception.
        /// </summary>
        public static bool SetupDefaultLibrary(Guid userGuid, Guid libraryId, SkylineEntities context)
        {
            try
            {
                // Because both user and library must match, a row that points this user at a
                // different library does not count as existing, and a second row is added.
                var userDefaultLibrary =
                    context.UserDefaultLibraries.Where(udl => udl.UserId == userGuid && udl.LibraryId == libraryId)
                        .FirstOrDefault();
                if (userDefaultLibrary != null)
                {
                    Logging.DebugLog("LibraryManager", "SetupDefaultLibrary", "UserDefaultLibrary already exists for userId: " + userGuid + " libraryId = " + libraryId);
                }
                else
                {
                    Logging.DebugLog("LibraryManager", "SetupDefaultLibrary", "Creating UserDefaultLibrary for userId: " + userGuid);
                    userDefaultLibrary = new UserDefaultLibrary();
                    userDefaultLibrary.UserDefaultLibraryId = Guid.NewGuid();
                    userDefaultLibrary.LibraryId = libraryId;
                    userDefaultLibrary.UserId = userGuid;
                    context.UserDefaultLibraries.Add(userDefaultLibrary);
                    context.SaveChanges();
                }
                return true;
            }
            catch (Exception ex)
            {
                Logging.ErrorLog("LibaryManager", "SetupUserLibraries", ex.Message);
                return false;
            }
        }
    }
}
