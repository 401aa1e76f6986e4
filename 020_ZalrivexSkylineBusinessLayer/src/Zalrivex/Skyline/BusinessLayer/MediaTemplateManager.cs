/*
 * Reads, adds and deletes MediaTemplate rows and hands the template browser flat lists of folders
 * and templates. Most queries build a predicate bucket and pass it to Fetch, and ToImageInfos and
 * ToLibraries then turn the entities into MediaTemplateImageInfo or MediaTemplateLibrary items in
 * the order fetched. Each public method opens and disposes its own DataAccessAdapter, so calls
 * share no state and need no order, except that deletion removes user links before the templates
 * they point at.
 */
using System;
using System.Collections.Generic;
using SD.LLBLGen.Pro.ORMSupportClasses;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.FactoryClasses;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.SqlServerDataLayer;

namespace Zalrivex.Skyline.BusinessLayer
{
    /// <summary>
    /// The business-stationery templates of the portals (MediaTemplate rows; UserMediaTemplate
    /// links a template to the users it is given to).
    /// </summary>
    public class MediaTemplateManager
    {
        /// <summary>
        /// Deletes the portal's templates and their user links.
        /// </summary>
        public static void DeleteMediaTemplatesByPortal(Guid portalId)
        {
            // The templates are fetched first because their integer ids are needed to find the
            // user links; the same bucket later deletes the templates themselves.
            EntityCollection templates = new EntityCollection(new MediaTemplateEntityFactory());
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(MediaTemplateFields.PortalId == portalId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(templates, bucket);
                // One delete statement runs per template; a portal with no templates deletes no
                // links, and the final delete then matches no rows.
                foreach (MediaTemplateEntity template in templates)
                {
                    IRelationPredicateBucket users = new RelationPredicateBucket();
                    users.PredicateExpression.Add(UserMediaTemplateFields.MediaTemplateId == template.MediaTemplateId);
                    adapter.DeleteEntitiesDirectly("UserMediaTemplateEntity", users);
                }

                // Runs only after every link of every template is gone, so no UserMediaTemplate
                // row is left referring to a removed template.
                adapter.DeleteEntitiesDirectly("MediaTemplateEntity", bucket);
            }
        }

        /// <summary>
        /// The products the portal's templates are made on (TemplateProduct set); a null portal
        /// gives the products that belong to no portal.
        /// </summary>
        public static EntityCollection GetPortalProducts(Guid? portalId)
        {
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            // A null portal is compared with DBNull.Value, which the predicate turns into an IS
            // NULL test, so products without a portal are found.
            if (portalId.HasValue)
            {
                bucket.PredicateExpression.Add(ProductFields.PortalId == portalId.Value);
            }
            else
            {
                bucket.PredicateExpression.Add(ProductFields.PortalId == DBNull.Value);
            }
            // Both conditions are joined with AND: only template products of the chosen owner are
            // returned.
            bucket.PredicateExpression.Add(ProductFields.TemplateProduct == true);
            return Fetch(new ProductEntityFactory(), bucket);
        }

        /// <summary>
        /// Stores a new template in the folder; the row gets its integer id from the database.
        /// </summary>
        public static void AddTemplate(Guid templateId, int folderId, Guid productId, byte[] thumbnail, string title, string description, string xml, Guid portalId, Guid uploadedBy)
        {
            // TemplateId is the Guid given by the caller and is separate from the integer
            // MediaTemplateId key, which is left unset here.
            MediaTemplateEntity template = new MediaTemplateEntity();
            template.TemplateId = templateId;
            template.TemplateLibraryId = folderId;
            template.ProductId = productId;
            template.Thumbnail = thumbnail;
            template.Title = title;
            template.Description = description;
            template.Xml = xml;
            template.PortalId = portalId;
            template.UploadedBy = uploadedBy;

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.SaveEntity(template);
            }
        }

        /// <summary>
        /// The template with that id, or null when there is none.
        /// </summary>
        public static MediaTemplateEntity GetMediaTemplate(int templateId)
        {
            // Constructing with the id sets the primary key; FetchEntity fills the rest and
            // returns false when no row has that id, which becomes null.
            MediaTemplateEntity template = new MediaTemplateEntity(templateId);
            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                if (!adapter.FetchEntity(template)) return null;
            }
            return template;
        }

        /// <summary>
        /// The template whose Xml the editor opens.
        /// </summary>
        public static MediaTemplateEntity GetTemplateXml(int templateId)
        {
            // The same fetch as GetMediaTemplate, so a missing template also gives null here.
            return GetMediaTemplate(templateId);
        }

        /// <summary>
        /// All of the portal's templates, in whatever folder they are.
        /// </summary>
        public static EntityCollection GetMediaTemplatesByPortal(Guid portalId)
        {
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(MediaTemplateFields.PortalId == portalId);
            return Fetch(new MediaTemplateEntityFactory(), bucket);
        }

        /// <summary>
        /// All templates in the folder, whatever portal they belong to.
        /// </summary>
        public static EntityCollection GetTemplatesByFolder(int folderId)
        {
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(MediaTemplateFields.TemplateLibraryId == folderId);
            return Fetch(new MediaTemplateEntityFactory(), bucket);
        }

        /// <summary>
        /// The entities are fetched in full and then reduced to MediaTemplateImageInfo items; an
        /// empty portal gives an empty list.
        /// </summary>
        public static List<MediaTemplateImageInfo> GetMediaTemplateImagesByPortalId(Guid portalId)
        {
            return ToImageInfos(GetMediaTemplatesByPortal(portalId));
        }

        public static List<MediaTemplateImageInfo> GetMediaTemplateImagesByLibraryId(int libraryId)
        {
            return ToImageInfos(GetTemplatesByFolder(libraryId));
        }

        /// <summary>
        /// The portal's template folders, for the Silverlight tree.
        /// </summary>
        public static List<MediaTemplateLibrary> GetMediaTemplateLibrariesForSilverlight(Guid portalId)
        {
            // The folder rows come from TemplateLibraryManager and are converted one by one,
            // keeping their order.
            return ToLibraries(TemplateLibraryManager.GetTemplateLibraryByPortal(portalId));
        }

        /// <summary>
        /// The folders given to the user (UserTemplateLibrary rows). Role assignments have no table
        /// here, so roles and applicationName select nothing more.
        /// </summary>
        public static List<MediaTemplateLibrary> GetAssignedMediaTemplateLibrariesForSilverlight(Guid userId, string roles, string applicationName)
        {
            // The user's links are fetched first, then each folder by its id, one query per link;
            // a link whose folder row no longer exists is skipped because FetchEntity returns
            // false, and two links to one folder list it twice.
            EntityCollection links = new EntityCollection(new UserTemplateLibraryEntityFactory());
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(UserTemplateLibraryFields.UserId == userId);

            List<MediaTemplateLibrary> libraries = new List<MediaTemplateLibrary>();
            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(links, bucket);
                foreach (UserTemplateLibraryEntity link in links)
                {
                    TemplateLibraryEntity library = new TemplateLibraryEntity(link.TemplateLibraryId);
                    if (adapter.FetchEntity(library))
                    {
                        libraries.Add(new MediaTemplateLibrary(library));
                    }
                }
            }
            return libraries;
        }

        /// <summary>
        /// Opens its own adapter for the single query; when nothing matches, an empty collection is
        /// returned rather than null.
        /// </summary>
        static EntityCollection Fetch(IEntityFactory2 factory, IRelationPredicateBucket bucket)
        {
            EntityCollection entities = new EntityCollection(factory);
            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(entities, bucket);
            }
            return entities;
        }

        /// <summary>
        /// The foreach casts each item to MediaTemplateEntity, so the collection must hold only
        /// that type.
        /// </summary>
        static List<MediaTemplateImageInfo> ToImageInfos(EntityCollection templates)
        {
            List<MediaTemplateImageInfo> images = new List<MediaTemplateImageInfo>();
            foreach (MediaTemplateEntity template in templates)
            {
                images.Add(new MediaTemplateImageInfo(template));
            }
            return images;
        }

        /// <summary>
        /// Each item is cast to TemplateLibraryEntity, and the list keeps the collection's order.
        /// </summary>
        static List<MediaTemplateLibrary> ToLibraries(EntityCollection folders)
        {
            List<MediaTemplateLibrary> libraries = new List<MediaTemplateLibrary>();
            foreach (TemplateLibraryEntity folder in folders)
            {
                libraries.Add(new MediaTemplateLibrary(folder));
            }
            return libraries;
        }
    }
}
