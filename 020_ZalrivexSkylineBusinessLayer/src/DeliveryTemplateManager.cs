/*
 * Manages delivery templates and how they attach to portals and users. Most of the work goes
 * through LLBLGen adapter fetches and saves, with an Entity Framework context used for a few reads
 * and one bulk user update. A template with a null PortalId is global, and one with a PortalId
 * belongs to that portal. The global choice is marked by the Default flag on one template, while a
 * portal's choice is a row in the PortalDeliveryTemplate link table. Selecting, editing or
 * deleting a template first detaches users that point at the affected template. Each adapter
 * method opens and disposes its own DataAccessAdapter, and only DeleteDeliveryTemplateFromPortal
 * wraps its steps in a TransactionScope.
 */
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.FactoryClasses;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.Objects;
using Zalrivex.Skyline.SqlServerDataLayer;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using SD.LLBLGen.Pro.ORMSupportClasses;
using DeliveryTemplateFields = Zalrivex.Skyline.HelperClasses.DeliveryTemplateFields;
using PortalDeliveryTemplateFields = Zalrivex.Skyline.HelperClasses.PortalDeliveryTemplateFields;

namespace Zalrivex.Skyline.BusinessLayer
{
    public class DeliveryTemplateManager
    {
        /// <summary>
        /// With a portal id, keeps that portal's templates and, when includeglobal is true, ORs in
        /// templates whose PortalId is null. With a null portal id no predicate is added, so every
        /// template comes back whatever includeglobal says.
        /// </summary>
        public static EntityCollection GetByPortal(Guid? portalid, bool includeglobal)
        {
            EntityCollection templates = new EntityCollection(new DeliveryTemplateEntityFactory());
            IRelationPredicateBucket bucket = new RelationPredicateBucket();

            if (portalid != null)
            {
                bucket.PredicateExpression.Add(DeliveryTemplateFields.PortalId == portalid.Value);
                if (includeglobal)
                {
                    bucket.PredicateExpression.AddWithOr(DeliveryTemplateFields.PortalId == DBNull.Value);
                }
            }

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(templates, bucket);
            }

            return templates;
        }

        public static EntityCollection GetTemplatesByPortalId(Guid? portalId)
        {
            EntityCollection templates = new EntityCollection(new DeliveryTemplateEntityFactory());
            IRelationPredicateBucket bucket = new RelationPredicateBucket();

            // The predicate is added even when portalId is null, unlike GetByPortal, which skips
            // filtering in that case; there is no option to include global templates.
            bucket.PredicateExpression.Add(DeliveryTemplateFields.PortalId == portalId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(templates, bucket);
            }

            return templates;
        }

        public static List<DeliveryTemplates> GetTemplatesByPortalId(Guid? portalId, SkylineEntities context)
        {
            // Entity Framework counterpart of the overload above: filters on PortalId equality and
            // copies six columns into DeliveryTemplates objects built by the projection.
            return context.DeliveryTemplates.Where(dt => dt.PortalId == portalId).Select(dt => new DeliveryTemplates
            {
                DeliveryTemplateId = dt.DeliveryTemplateId,
                Name = dt.Name,
                Description = dt.Description,
                ProductXml = dt.ProductXml,
                PortalId = dt.PortalId,
                Default = dt.Default
            }).ToList();
        }

        /// <summary>
        /// Makes deliverytemplateid the chosen template for the given portal or, when portalid is
        /// null, the global default, detaching users from the template being replaced.
        /// </summary>
        public static void Select(Guid deliverytemplateid, Guid? portalid)
        {
            if (portalid != null)
            {
                DeliveryTemplateEntity portaldefault = GetPortalDefault((Guid)portalid);
                // IsNew means GetPortalDefault found no link row and returned a blank entity, so
                // there is no previous choice whose users need clearing.
                if (!portaldefault.IsNew)
                {
                    DeleteUserTemplates(portaldefault.DeliveryTemplateId);
                }
                PortalDeliveryTemplateEntity portaldeliverytemplate = new PortalDeliveryTemplateEntity(portalid.Value, deliverytemplateid);
                EntityCollection templates = new EntityCollection(new PortalDeliveryTemplateEntityFactory());
                IRelationPredicateBucket bucket = new RelationPredicateBucket();
                bucket.PredicateExpression.Add(PortalDeliveryTemplateFields.PortalId == portalid.Value);

                using (DataAccessAdapter adapter = new DataAccessAdapter())
                {
                    // Every existing link row for the portal is deleted before the new one is
                    // saved. This keeps one link per portal, because GetPortalDefault falls back
                    // to the global default when it finds two or more.
                    adapter.FetchEntityCollection(templates, bucket);
                    adapter.DeleteEntityCollection(templates);
                    adapter.SaveEntity(portaldeliverytemplate);
                }
            }
            else
            {
                // GetDefault runs its query again on the next line; it returns null when no
                // template is flagged Default.
                if (GetDefault() != null)
                {
                    DeleteUserTemplates(GetDefault().DeliveryTemplateId);
                }
                EntityCollection templates = new EntityCollection(new DeliveryTemplateEntityFactory());
                using (DataAccessAdapter adapter = new DataAccessAdapter())
                {
                    // A null bucket fetches all templates, portal-owned ones included. Each is
                    // saved with Default true only if its id matches, so with three templates and
                    // the second chosen, one ends true and two false. An id that matches none
                    // leaves all false.
                    adapter.FetchEntityCollection(templates, null);
                    
                    foreach (DeliveryTemplateEntity dt in templates)
                    {
                        dt.Default = (dt.DeliveryTemplateId == deliverytemplateid);
                        adapter.SaveEntity(dt);
                    }
                }
            }
        }

        public static DeliveryTemplateEntity Get(Guid address)
        {
            // The entity is built with only its key and filled by FetchEntity, whose result is
            // ignored, so the entity is returned whether or not a row was found.
            DeliveryTemplateEntity templateentity = new DeliveryTemplateEntity(address);
            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntity(templateentity);
            }

            return templateentity;
        }

        public static DeliveryTemplates Get(Guid deliveryTemplateId, SkylineEntities context)
        {
            // FirstOrDefault yields null when no template has this id.
            return context.DeliveryTemplates.Where(dt => dt.DeliveryTemplateId == deliveryTemplateId).Select(dt => new DeliveryTemplates
            {
                DeliveryTemplateId = dt.DeliveryTemplateId,
                Name = dt.Name,
                Description = dt.Description,
                ProductXml = dt.ProductXml,
                PortalId = dt.PortalId,
                Default = dt.Default
            }).FirstOrDefault();
        }

        /// <summary>
        /// Returns false without changing anything while any portal link row references the
        /// template. Otherwise it clears users, loads the row, removes product controls and deletes
        /// it.
        /// </summary>
        public static bool Delete(Guid addressid)
        {
            if (IsInUse(addressid))
            {
                return false;
            }

            DeleteUserTemplates(addressid);
            DeliveryTemplateEntity templateentity = new DeliveryTemplateEntity(addressid);
            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                // The row must be fetched so ProductXml is loaded before it is handed to
                // ProductManager.DeleteControlsFromXml.
                adapter.FetchEntity(templateentity);
            }
            ProductManager.DeleteControlsFromXml(templateentity.ProductXml);
            bool retval;
            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                // The result is whatever the adapter's DeleteEntity reports for this row.
                retval = adapter.DeleteEntity(templateentity);
            }

            return retval;
        }
        /// <summary>
        /// Same query as IsInUse, but it returns the link rows so callers can see which portals use
        /// the template.
        /// </summary>
        public static EntityCollection GetAllPortalsUsingDeliveryTemplate(Guid deliveryTemplateId)
        {
            EntityCollection templates = new EntityCollection(new PortalDeliveryTemplateEntityFactory());
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(PortalDeliveryTemplateFields.DeliveryTemplateId == deliveryTemplateId);
            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(templates, bucket);
            }

            return templates;
        }

        /// <summary>
        /// Loads every matching link row and tests the count; any row at all counts as in use.
        /// </summary>
        private static bool IsInUse(Guid id)
        {
            EntityCollection templates = new EntityCollection(new PortalDeliveryTemplateEntityFactory());
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(PortalDeliveryTemplateFields.DeliveryTemplateId == id);
            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(templates, bucket);
            }

            return templates.Count > 0;
        }

        /// <summary>
        /// Despite its name, this works on users: each user whose DeliveryTemplateId equals id gets
        /// that field and DeliveryXml set to null, saved one at a time through a shared adapter.
        /// </summary>
        public static void DeleteUserTemplates(Guid id)
        {
            EntityCollection usertemplates = new EntityCollection(new UserEntityFactory());
            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(usertemplates, new RelationPredicateBucket(UserFields.DeliveryTemplateId == id));
                foreach (UserEntity ue in usertemplates)
                {
                    ue.DeliveryTemplateId = null;
                    ue.DeliveryXml = null;
                    adapter.SaveEntity(ue);
                }
            }
        }
        /// <summary>
        /// The id is generated here with Guid.NewGuid and returned so callers can pass it on, for
        /// example to Select. Default is not assigned by this method.
        /// </summary>
        public static Guid Add(string name, string description, string jdf, Guid? portalid)
        {

            DeliveryTemplateEntity templateentity = new DeliveryTemplateEntity
            {
                DeliveryTemplateId = Guid.NewGuid(),
                Name = name,
                Description = description,
                ProductXml = jdf,
                PortalId = portalid
            };
            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.SaveEntity(templateentity);
            }
            return templateentity.DeliveryTemplateId;
        }

        /// <summary>
        /// Users pointing at the template are detached before the edit. Only Name, Description and
        /// ProductXml are overwritten, and PortalId and Default keep their stored values.
        /// </summary>
        public static void Update(Guid addressid, string name, string description, string jdf)
        {
            DeliveryTemplateEntity templateentity = new DeliveryTemplateEntity(addressid);
            DeleteUserTemplates(addressid);
            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntity(templateentity);
                templateentity.Name = name;
                templateentity.Description = description;
                templateentity.ProductXml = jdf;

                adapter.SaveEntity(templateentity);
            }
        }

        /// <summary>
        /// Deletes the portal's link rows, then every template the portal owns. Link rows go first
        /// since they reference the templates being removed. Both steps sit in one
        /// TransactionScope, so neither is committed unless Complete is reached.
        /// </summary>
        public static void DeleteDeliveryTemplateFromPortal(Guid portalId)
        {
            using (TransactionScope scope = new TransactionScope())
            {
                EntityCollection pdt = new EntityCollection(new PortalDeliveryTemplateEntityFactory());
                IRelationPredicateBucket bucket = new RelationPredicateBucket();
                bucket.PredicateExpression.Add(PortalDeliveryTemplateFields.PortalId == portalId);
                using (DataAccessAdapter adapter = new DataAccessAdapter())
                {
                    adapter.FetchEntityCollection(pdt, bucket);
                    adapter.DeleteEntityCollection(pdt);
                }

                EntityCollection deliverytemplate = new EntityCollection(new DeliveryTemplateEntityFactory());
                bucket = new RelationPredicateBucket();
                bucket.PredicateExpression.Add(DeliveryTemplateFields.PortalId == portalId);
                using (DataAccessAdapter adapter = new DataAccessAdapter())
                {
                    adapter.FetchEntityCollection(deliverytemplate, bucket);
                    adapter.DeleteEntityCollection(deliverytemplate);
                }
                scope.Complete();
            }
        }

        public static DeliveryTemplateEntity Selected(Guid? portalId)
        {
            // A null id gives the global default, which may be null. A portal id gives that
            // portal's choice, which may be a blank new entity.
            return portalId == null ? GetDefault() : GetPortalDefault(portalId.Value);
        }

        public static DeliveryTemplateEntity GetDefault()
        {
            EntityCollection templates = new EntityCollection(new DeliveryTemplateEntityFactory());
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(DeliveryTemplateFields.Default == true);
            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(templates, bucket);
            }

            if (templates.Count > 0)
            {
                return (DeliveryTemplateEntity)templates[0];
            }

            return null;
        }
        /// <summary>
        /// Resolves the template a portal has chosen through its link rows. Zero rows gives a new
        /// blank entity rather than null, and Select relies on its IsNew flag. One row gives the
        /// linked template. Two or more fall back to GetDefault, which may be null.
        /// </summary>
        public static DeliveryTemplateEntity GetPortalDefault(Guid portalId)
        {
            EntityCollection templates = new EntityCollection(new PortalDeliveryTemplateEntityFactory());
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(PortalDeliveryTemplateFields.PortalId == portalId);
            // The prefetch path loads each link row's DeliveryTemplate in the same fetch, so the
            // navigation read below is already populated.
            PrefetchPath2 prefetch = new PrefetchPath2((Int32)EntityType.PortalDeliveryTemplateEntity);
            prefetch.Add(PortalDeliveryTemplateEntity.PrefetchPathDeliveryTemplate);
            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(templates, bucket, 0, null, prefetch);
            }

            if (templates.Count == 0)
            {
                return new DeliveryTemplateEntity();
            }
            else if (templates.Count == 1)
            {
                return ((PortalDeliveryTemplateEntity)templates[0]).DeliveryTemplate;
            }
            else
            {
                return GetDefault();
            }
        }

        public static void RemovePortalSpecificPortalDeliveryTemplates()
        {
            EntityCollection pdt = new EntityCollection(new PortalDeliveryTemplateEntityFactory());
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            // The relation joins link rows to their templates, so the filter can test the
            // template's PortalId. Links pointing at portal-owned templates are deleted, links to
            // global templates stay, and no template rows are touched.
            bucket.Relations.Add(PortalDeliveryTemplateEntity.Relations.DeliveryTemplateEntityUsingDeliveryTemplateId);
            bucket.PredicateExpression.Add(DeliveryTemplateFields.PortalId!=DBNull.Value);
            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(pdt, bucket);
                adapter.DeleteEntityCollection(pdt);
            }
        }

        /// <summary>
        /// Uses the same join, restricted to templates owned by portalId. It deletes links from any
        /// portal that point at those templates, not the links owned by the portal itself.
        /// </summary>
        public static void RemovePortalDeliveryTemplates(Guid portalId)
        {
            EntityCollection pdt = new EntityCollection(new PortalDeliveryTemplateEntityFactory());
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.Relations.Add(PortalDeliveryTemplateEntity.Relations.DeliveryTemplateEntityUsingDeliveryTemplateId);
            bucket.PredicateExpression.Add(DeliveryTemplateFields.PortalId == portalId);
            try
            {
                using (DataAccessAdapter adapter = new DataAccessAdapter())
                {
                    adapter.FetchEntityCollection(pdt, bucket);
                    adapter.DeleteEntityCollection(pdt);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Mirror of RemovePortalSpecificPortalDeliveryTemplates: deletes only links whose template
        /// has a null PortalId.
        /// </summary>
        public static void RemoveGlobalPortalDeliveryTemplates()
        {
            EntityCollection pdt = new EntityCollection(new PortalDeliveryTemplateEntityFactory());
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.Relations.Add(PortalDeliveryTemplateEntity.Relations.DeliveryTemplateEntityUsingDeliveryTemplateId);
            bucket.PredicateExpression.Add(DeliveryTemplateFields.PortalId == DBNull.Value);
            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(pdt, bucket);
                adapter.DeleteEntityCollection(pdt);
            }
        }

        /// <summary>
        /// Sets the DeliveryTemplate navigation to null for every user with this application name
        /// and writes all changes in one SaveChanges call. Unlike DeleteUserTemplates, it does not
        /// touch DeliveryXml.
        /// </summary>
        public static void RemoveTemplatesFromPortalUsers(string applicationName, SkylineEntities context)
        {
            foreach (var user in context.Users.Where(u => u.ApplicationName == applicationName))
            {
                user.DeliveryTemplate = null;
            }

            context.SaveChanges();
        }
    }
}
