/*
 * Finds, adds and deletes website rows that tie a URL to a portal, through LLBLGen adapter calls.
 * Each method opens its own DataAccessAdapter and disposes it when its using block ends, so no
 * connection or transaction spans two calls. Host lookups use an equality predicate on Url, so the
 * host must match the stored value exactly. The single-value lookups take the first fetched row
 * and fall back to String.Empty or Guid.Empty when nothing matches.
 */
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.FactoryClasses;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.SqlServerDataLayer;
using SD.LLBLGen.Pro.ORMSupportClasses;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace Zalrivex.Skyline.BusinessLayer
{
    /// <summary>
    /// Provides methods to manage the portal URLs
    /// </summary>
    public class WebsiteManager
    {
        /// <summary>
        /// Retrieves the websites whose url matches the given host.
        /// </summary>
        /// <param name="host">The host to find the websites for</param>
        /// <returns>List of websites</returns>
        public static HelperClasses.EntityCollection GetWebsites(string host)
        {
            var websites = new HelperClasses.EntityCollection(new WebsiteEntityFactory());
            
            var bucket = new RelationPredicateBucket();
            var predicate = new PredicateExpression();

            predicate.Add(WebsiteFields.Url == host);
            bucket.PredicateExpression.Add(predicate);

            using (var adapter = new DataAccessAdapter())
            {
                // The limit of 0 fetches all matching rows, and the null sort expression leaves
                // their order to the database.
                adapter.FetchEntityCollection(websites, bucket, 0, null);
            }

            return websites;
        }

        /// <summary>
        /// Gets the websites for a certain portal id
        /// </summary>
        /// <param name="portalId"></param>
        /// <returns></returns>
        public static HelperClasses.EntityCollection GetWebsites(Guid portalId)
        {
            var websites = new HelperClasses.EntityCollection(new WebsiteEntityFactory());

            var bucket = new RelationPredicateBucket();
            var predicate = new PredicateExpression();

            predicate.Add(WebsiteFields.PortalId == portalId);
            bucket.PredicateExpression.Add(predicate);

            using (var adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(websites, bucket);
            }

            return websites;
        }

        public static string GetWebsiteUrl(Guid portalId)
        {
            var websites = new HelperClasses.EntityCollection(new WebsiteEntityFactory());

            var bucket = new RelationPredicateBucket();
            var predicate = new PredicateExpression();

            predicate.Add(WebsiteFields.PortalId == portalId);
            bucket.PredicateExpression.Add(predicate);

            using (var adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(websites, bucket);
            }

            // A portal with no website yields String.Empty rather than null, so callers can test
            // for an empty string.
            if (websites.Count == 0)
            {
                return String.Empty;
            }

            // The fetch has no sort, so when a portal has several websites, which URL comes back
            // depends on the database's row order.
            return ((WebsiteEntity)websites[0]).Url;
        }

        public static Guid GetWebsiteId(string host)
        {
            var websites = new HelperClasses.EntityCollection(new WebsiteEntityFactory());

            var bucket = new RelationPredicateBucket();
            var predicate = new PredicateExpression();

            predicate.Add(WebsiteFields.Url == host);
            bucket.PredicateExpression.Add(predicate);

            using (var adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(websites, bucket, 0, null);
            }

            // An unknown host leaves the collection empty, and Guid.Empty is then returned.
            if (websites.Count == 0)
            {
                return Guid.Empty;
            }

            // Several rows with the same Url would make this the first one returned, in no fixed
            // order.
            return ((WebsiteEntity)websites[0]).WebsiteId;
        }

        /// <summary>
        /// Adds a new website entry
        /// </summary>
        /// <param name="portalId"></param>
        /// <param name="url"></param>
        public static void Add(Guid portalId, string url)
        {
            var webSite = new WebsiteEntity();
            webSite.PortalId = portalId;
            webSite.Url = url;
            using (var adapter = new DataAccessAdapter())
            {
                // The entity is new and only PortalId and Url are set on it, so SaveEntity issues
                // an insert.
                adapter.SaveEntity(webSite);
            }
            
        }

        /// <summary>
        /// Deletes a website entry
        /// </summary>
        /// <param name="websiteId"></param>
        public static void Delete(Guid websiteId)
        {
            // The entity carries only its key, so DeleteEntity removes the row by primary key
            // without fetching it first.
            var website = new WebsiteEntity(websiteId);
            using (var adapter = new DataAccessAdapter())
            {
                adapter.DeleteEntity(website);
            }
        }

        /// <summary>
        /// Checks whether the website url is already being used somewhere
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static bool WebsiteUrlInUse(string url)
        {
            var websiteEntity = new WebsiteEntity();
            websiteEntity.Url = url;

            using (var adapter = new DataAccessAdapter())
            {
                // The filter comes from the Url unique constraint; a matching row fills the entity
                // and clears its IsNew flag.
                adapter.FetchEntityUsingUniqueConstraint(websiteEntity, websiteEntity.ConstructFilterForUCUrl());
            }

            // IsNew stays true when no row matched, so the result is true only when the URL is
            // already stored.
            return !websiteEntity.IsNew;
        }
    }
}
