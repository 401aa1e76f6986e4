/*
 * Keeps the folder tree of stationery templates per portal, where each folder has a parent id
 * (null at the top) and an `Order` among its siblings, and it also deletes folders, templates and
 * their user links. Every public update goes through `UpdateLibrary` or `UpdateTemplate`: these
 * load the row by id, apply a change delegate and save it, or do nothing when the id is not found.
 * The deletes remove link rows before the rows they point to. Removing a folder with its templates
 * takes two calls: `DeleteTemplatesInFolder`, then `DeleteLibraryFolder`.
 */
using System;
using SD.LLBLGen.Pro.ORMSupportClasses;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.FactoryClasses;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.SqlServerDataLayer;

namespace Zalrivex.Skyline.BusinessLayer
{
    /// <summary>
    /// The folders the portals' stationery templates are kept in (TemplateLibrary rows;
    /// UserTemplateLibrary links a folder to the users who may use it).
    /// </summary>
    public partial class TemplateLibraryManager
    {
        /// <summary>
        /// Deletes the portal's template folders and their user links.
        /// </summary>
        public static void DeletePortalTemplateLibraries(Guid portalId)
        {
            // The folders are loaded only to learn their ids, so each folder's user links can be
            // deleted before the folders themselves.
            EntityCollection libraries = new EntityCollection(new TemplateLibraryEntityFactory());
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(TemplateLibraryFields.PortalId == portalId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(libraries, bucket);
                foreach (TemplateLibraryEntity library in libraries)
                {
                    IRelationPredicateBucket users = new RelationPredicateBucket();
                    users.PredicateExpression.Add(UserTemplateLibraryFields.TemplateLibraryId == library.TemplateLibraryId);
                    // For each folder, its user links are deleted before the folder, so no link is
                    // left pointing at a removed folder.
                    adapter.DeleteEntitiesDirectly("UserTemplateLibraryEntity", users);
                }

                // The portal filter is reused to delete all of the portal's folders in one
                // statement. Templates in those folders are not touched here.
                adapter.DeleteEntitiesDirectly("TemplateLibraryEntity", bucket);
            }
        }

        public static EntityCollection GetTemplateLibraryByPortal(Guid portalId)
        {
            EntityCollection libraries = new EntityCollection(new TemplateLibraryEntityFactory());
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(TemplateLibraryFields.PortalId == portalId);
            // Folders come back ascending by `Order`. Parent and child folders are mixed in one
            // flat list, and callers build the tree from `ParentId`.
            ISortExpression sort = new SortExpression(TemplateLibraryFields.Order | SortOperator.Ascending);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                // The 0 is the maximum number of items, which the adapter reads as no limit.
                adapter.FetchEntityCollection(libraries, bucket, 0, sort);
            }
            return libraries;
        }

        /// <summary>
        /// Adds a folder under parentId (null: at the top) at position index among its siblings.
        /// </summary>
        public static void AddTemplateLibrary(Guid portalId, string name, int? parentId, int index)
        {
            TemplateLibraryEntity library = new TemplateLibraryEntity();
            library.PortalId = portalId;
            library.Name = name;
            library.ParentId = parentId;
            // The index is stored as given. Other siblings are not renumbered, so two folders can
            // end up with the same `Order`.
            library.Order = index;

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.SaveEntity(library);
            }
        }

        public static void RenameFolder(int folderId, string name)
        {
            // A folder id with no row is ignored silently, as every update through `UpdateLibrary`
            // is.
            UpdateLibrary(folderId, library => library.Name = name);
        }

        public static void UpdateLibraryOrder(int? parentId, int order, int templateLibraryId)
        {
            // Moves a folder and sets its position in one save. A null `parentId` puts it at the
            // top level.
            UpdateLibrary(templateLibraryId, library => { library.ParentId = parentId; library.Order = order; });
        }

        public static void UpdateLibraryParentAndOrder(int parentId, int order, int templateLibraryId)
        {
            // This is the same change as `UpdateLibraryOrder`, but the parent cannot be null here,
            // so the folder always stays below another folder.
            UpdateLibrary(templateLibraryId, library => { library.ParentId = parentId; library.Order = order; });
        }

        /// <summary>
        /// Deletes the folder and the users' links to it (its templates go through
        /// DeleteTemplatesInFolder first).
        /// </summary>
        public static void DeleteLibraryFolder(int folderId)
        {
            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                IRelationPredicateBucket users = new RelationPredicateBucket();
                users.PredicateExpression.Add(UserTemplateLibraryFields.TemplateLibraryId == folderId);
                // User links are removed first, then the folder row. Templates still filed under
                // the folder are not deleted by this method.
                adapter.DeleteEntitiesDirectly("UserTemplateLibraryEntity", users);

                IRelationPredicateBucket bucket = new RelationPredicateBucket();
                bucket.PredicateExpression.Add(TemplateLibraryFields.TemplateLibraryId == folderId);
                adapter.DeleteEntitiesDirectly("TemplateLibraryEntity", bucket);
            }
        }

        public static void DeleteTemplatesInFolder(int folderId)
        {
            // Each template is deleted with its own adapter through `DeleteTemplate`, so a failure
            // partway leaves the earlier templates already gone.
            foreach (MediaTemplateEntity template in MediaTemplateManager.GetTemplatesByFolder(folderId))
            {
                DeleteTemplate(template.MediaTemplateId);
            }
        }

        /// <summary>
        /// Deletes the template and the users' links to it.
        /// </summary>
        public static void DeleteTemplate(int templateId)
        {
            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                IRelationPredicateBucket users = new RelationPredicateBucket();
                users.PredicateExpression.Add(UserMediaTemplateFields.MediaTemplateId == templateId);
                // The template's user links go before the template row, in the same order the
                // folder deletes use.
                adapter.DeleteEntitiesDirectly("UserMediaTemplateEntity", users);

                IRelationPredicateBucket bucket = new RelationPredicateBucket();
                bucket.PredicateExpression.Add(MediaTemplateFields.MediaTemplateId == templateId);
                adapter.DeleteEntitiesDirectly("MediaTemplateEntity", bucket);
            }
        }

        public static void UpdateTemplateFolder(int templateId, int folderId)
        {
            UpdateTemplate(templateId, template => template.TemplateLibraryId = folderId);
        }

        public static void UpdateTemplate(string templateName, string templateDesc, int templateId, int folderId, Guid productId, byte[] image, string xml)
        {
            // Every field is overwritten, including the folder, product, thumbnail and XML. A null
            // passed in clears the stored value.
            UpdateTemplate(templateId, template =>
            {
                template.Title = templateName;
                template.Description = templateDesc;
                template.TemplateLibraryId = folderId;
                template.ProductId = productId;
                template.Thumbnail = image;
                template.Xml = xml;
            });
        }

        static void UpdateLibrary(int templateLibraryId, Action<TemplateLibraryEntity> change)
        {
            TemplateLibraryEntity library = new TemplateLibraryEntity(templateLibraryId);
            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                // `FetchEntity` returns false when no row has this id. The change is then skipped
                // and nothing is saved, and the caller gets no error.
                if (!adapter.FetchEntity(library)) return;
                change(library);
                adapter.SaveEntity(library);
            }
        }

        static void UpdateTemplate(int templateId, Action<MediaTemplateEntity> change)
        {
            MediaTemplateEntity template = new MediaTemplateEntity(templateId);
            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                // A missing template id ends the call here without saving.
                if (!adapter.FetchEntity(template)) return;
                change(template);
                adapter.SaveEntity(template);
            }
        }
    }
}
