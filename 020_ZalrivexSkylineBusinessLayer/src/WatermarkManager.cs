using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.FactoryClasses;
using Zalrivex.Skyline.SqlServerDataLayer;
using SD.LLBLGen.Pro.ORMSupportClasses;
using System;

namespace Zalrivex.Skyline.BusinessLayer
{
    /// <summary>
    /// Provides methods to manage watermarks
    /// </summary>
    public class WatermarkManager
    {
        /// <summary>
        /// Gets the watermark list for a certain portal. If we have a specific portal specified, return the 
        /// specifiec index. If not return the common watermarks. This lives in the NULL Space.
        /// </summary>
        /// <param name="portalId">The portalId</param>
        /// <returns>Entity Collection with watermarks for a portal</returns>
        public static HelperClasses.EntityCollection GetPortalWatermark(Guid? portalId)
        {
            var ec = new HelperClasses.EntityCollection(new WatermarkEntityFactory());
            var bucket = new RelationPredicateBucket();
            if (portalId == null)
            {
                // Comparing to DBNull.Value makes the ORM emit an IS NULL test, so a null portal
                // returns only the shared watermarks and never any portal's own.
                bucket.PredicateExpression.Add(HelperClasses.WatermarkFields.PortalId == DBNull.Value);                
            } 
            else
            {
                bucket.PredicateExpression.Add(HelperClasses.WatermarkFields.PortalId == portalId.Value);
            }

            using (var adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(ec, bucket);
            }

            return ec;
        }

        /// <summary>
        /// Gets the watermarks to which this portal id has access. If it is specified the result
        /// includes the portals he can access plus the common ones.
        /// </summary>
        /// <param name="portalId">The portal is the one we are asking for. Can be null</param>
        /// <param name="includeGlobal">Decides whether we also include the watermarks which are stored in the NULL space</param>
        /// <returns>The entity collection for the watermarks</returns>
        public static HelperClasses.EntityCollection GetByPortal(Guid? portalId, bool includeGlobal)
        {
            var ec = new HelperClasses.EntityCollection(new WatermarkEntityFactory());
            var bucket = new RelationPredicateBucket();

            // With a null portalId no predicate is added, so the fetch is unfiltered and returns
            // every watermark, whatever includeGlobal says.
            if (portalId != null)
            {
                // The portal's own rows and the shared rows are joined with OR, so the result is
                // their union and a watermark appears at most once.
                bucket.PredicateExpression.AddWithOr(HelperClasses.WatermarkFields.PortalId == portalId.Value);
                if (includeGlobal)
                {
                    bucket.PredicateExpression.AddWithOr(HelperClasses.WatermarkFields.PortalId == DBNull.Value);
                }
            }

            using (var adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(ec, bucket);
            }

            return ec;
        }

        /// <summary>
        /// Gets the entity that can be used to save the watermark.
        /// </summary>
        /// <param name="watermarkId">The Gui of the watermark we are looking for</param>
        /// <returns></returns>
        public static WatermarkEntity GetWarterMarkEntity(Guid watermarkId)
        {
            // If no row has this id, the fetch leaves the entity new with only the key set;
            // callers can check IsNew to tell an insert from an update.
            var watermarkEntity = new WatermarkEntity(watermarkId);

            using (var adapter = new DataAccessAdapter())
            {
                adapter.FetchEntity(watermarkEntity);
            }

            return watermarkEntity;
        }

        /// <summary>
        /// Gets the water mark for a certain portal
        /// </summary>
        /// <param name="portalId">The guid of the portal we are looking for</param>
        /// <returns>The watermark entity</returns>
        public static WatermarkEntity GetWaterMarkEntityByPortal(Guid portalId)
        {
            var watermarkEntity = new WatermarkEntity();

            using (var adapter = new DataAccessAdapter())
            {
                // The row is looked up by its portal id; if none exists a new entity for this portal is returned.
                var bucket = new RelationPredicateBucket(HelperClasses.WatermarkFields.PortalId == portalId);
                watermarkEntity = (WatermarkEntity)adapter.FetchNewEntity(new WatermarkEntityFactory(), bucket);
                if (watermarkEntity.IsNew)
                {
                    watermarkEntity.PortalId = portalId;
                }
            }

            return watermarkEntity;
        }
    }
}
