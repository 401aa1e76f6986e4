/*
 * Delivery type records and the choice of which one a portal uses are read and written here,
 * mostly through LLBLGen adapter calls, with two overloads reading through an Entity Framework
 * context instead. A delivery type with no portal id is global. A portal's choice is stored as a
 * portal-to-type link row, while the global choice is the Default flag on the type itself. Select
 * writes these choices and Selected, GetDefault and GetPortalDefault read them back. The class
 * holds no state, and each adapter-based method creates and disposes its own adapter.
 */
using System;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.FactoryClasses;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.Objects;
using Zalrivex.Skyline.SqlServerDataLayer;
using System.Collections.Generic;
using System.Linq;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace Zalrivex.Skyline.BusinessLayer
{
	public class DeliveryTypeManager
	{
		/// <summary>
		/// With a portal id, this matches that portal's types and, if includeglobal is set, ORs in
		/// types with a null portal id. Without a portal id the bucket stays empty, so every
		/// delivery type is fetched and includeglobal has no effect.
		/// </summary>
		public static EntityCollection GetByPortal(Guid? portalid, bool includeglobal)
		{
			var oCol = new EntityCollection(new DeliveryTypeEntityFactory());
			IRelationPredicateBucket oFilter = new RelationPredicateBucket();
			if (portalid.HasValue)
			{
				oFilter.PredicateExpression.Add(DeliveryTypeFields.PortalId == portalid.Value);
				if (includeglobal)
					oFilter.PredicateExpression.AddWithOr(DeliveryTypeFields.PortalId == DBNull.Value);
			}
			using (var oDataAccess = new DataAccessAdapter())
			{
				oDataAccess.FetchEntityCollection(oCol, oFilter);
			}
			return oCol;
		}

		/// <summary>
		/// The nullable id goes straight into an equality predicate, with no HasValue branch and no
		/// global fallback as in GetByPortal.
		/// </summary>
		public static EntityCollection GetTypesByPortalId(Guid? portalid)
		{
			var oCol = new EntityCollection(new DeliveryTypeEntityFactory());
			IRelationPredicateBucket oFilter = new RelationPredicateBucket();
			oFilter.PredicateExpression.Add(DeliveryTypeFields.PortalId == portalid);
			using (var oDataAccess = new DataAccessAdapter())
			{
				oDataAccess.FetchEntityCollection(oCol, oFilter);
			}
			return oCol;
		}

		/// <summary>
		/// The projection runs inside the query, so only these six columns are read into plain
		/// objects. The caller supplies the context and disposes it.
		/// </summary>
		public static List<Objects.DeliveryTypes> GetTypesByPortalId(Guid? portalid, SkylineEntities context)
		{
			return context.DeliveryTypes.Where(dt => dt.PortalId == portalid).Select(dt => new Objects.DeliveryTypes
			{
				DeliveryTypeId = dt.DeliveryTypeId,
				Name = dt.Name,
				Description = dt.Description,
				ProductXml = dt.ProductXml,
				PortalId = dt.PortalId,
				Default = dt.Default
			}).ToList();
		}


		/// <summary>
		/// With a portal, the portal's existing link rows are deleted before one new link is saved,
		/// which leaves a single link; GetPortalDefault depends on that. Without a portal, the
		/// global Default flag is rewritten across all types instead.
		/// </summary>
		public static void Select(Guid deliveryTypeid, Guid? portalid)
		{
			if (portalid.HasValue)
			{
				var portalType = new PortalDeliveryTypeEntity(portalid.Value, deliveryTypeid);

				var col = new EntityCollection(new PortalDeliveryTypeEntityFactory());
				IRelationPredicateBucket filter = new RelationPredicateBucket();
				filter.PredicateExpression.Add(PortalDeliveryTypeFields.PortalId == portalid.Value);
				using (var adapter = new DataAccessAdapter())
				{
					adapter.FetchEntityCollection(col, filter);
					adapter.DeleteEntityCollection(col);
					adapter.SaveEntity(portalType);
				}
			}
			else
			{
				var col = new EntityCollection(new DeliveryTypeEntityFactory());
				using (var adapter = new DataAccessAdapter())
				{
					adapter.FetchEntityCollection(col, null);
					foreach (IEntity2 obj in col)
					{
						var deliveryType = (DeliveryTypeEntity) obj;
						// With types A, B and C and deliveryTypeid equal to B, this sets A false,
						// B true and C false, saving each one. An unknown id clears the flag on
						// every type.
						deliveryType.Default = deliveryType.DeliveryTypeId == deliveryTypeid;
						adapter.SaveEntity(deliveryType);
					}
				}
			}
		}

		/// <summary>
		/// FetchEntity fills the entity in place. If no row matches, the returned entity is not
		/// filled and holds only the given id.
		/// </summary>
		public static DeliveryTypeEntity Get(Guid type)
		{
			var productType = new DeliveryTypeEntity(type);
			using (var adapter = new DataAccessAdapter())
			{
				adapter.FetchEntity(productType);
			}
			return productType;
		}

		/// <summary>
		/// FirstOrDefault returns null when no type has this id.
		/// </summary>
		public static Objects.DeliveryTypes Get(Guid deliveryTypeId, SkylineEntities context)
		{
			return context.DeliveryTypes.Where(dt => dt.DeliveryTypeId == deliveryTypeId).Select(dt => new Objects.DeliveryTypes
			{
				DeliveryTypeId = dt.DeliveryTypeId,
				Name = dt.Name,
				Description = dt.Description,
				ProductXml = dt.ProductXml,
				PortalId = dt.PortalId,
				Default = dt.Default
			}).FirstOrDefault();
		}

		/// <summary>
		/// This returns false and changes nothing while any portal still links to the type.
		/// Otherwise the row is loaded first because its ProductXml must reach
		/// ProductManager.DeleteControlsFromXml before the row is gone. The result is whatever
		/// DeleteEntity reports.
		/// </summary>
		public static bool Delete(Guid typeId)
		{
			if (IsInUse(typeId))
				return false;
			var portalType = new DeliveryTypeEntity(typeId);
			using (var adapter = new DataAccessAdapter())
			{
				adapter.FetchEntity(portalType);
			}
			ProductManager.DeleteControlsFromXml(portalType.ProductXml);

			bool result;
			using (var adapter = new DataAccessAdapter())
			{
				result = adapter.DeleteEntity(portalType);
			}
			return result;
		}

		/// <summary>
		/// The result holds link rows, not delivery types, and uses the same filter as IsInUse.
		/// </summary>
		public static EntityCollection GetAllPortalsUsingDeliveryType(Guid deliveryTypeId)
		{
			var col = new EntityCollection(new PortalDeliveryTypeEntityFactory());
			IRelationPredicateBucket filter = new RelationPredicateBucket();
			filter.PredicateExpression.Add(PortalDeliveryTypeFields.DeliveryTypeId == deliveryTypeId);
			using (var adapter = new DataAccessAdapter())
			{
				adapter.FetchEntityCollection(col, filter);
			}
			return col;
		}

		/// <summary>
		/// Every matching link row is fetched only so that its count can be checked against zero.
		/// </summary>
		private static bool IsInUse(Guid id)
		{
			var col = new EntityCollection(new PortalDeliveryTypeEntityFactory());
			IRelationPredicateBucket filter = new RelationPredicateBucket();
			filter.PredicateExpression.Add(PortalDeliveryTypeFields.DeliveryTypeId == id);
			using (var adapter = new DataAccessAdapter())
			{
				adapter.FetchEntityCollection(col, filter);
			}
			return col.Count > 0;
		}

		/// <summary>
		/// The id is generated here so it can be returned to the caller. Default is left unset.
		/// </summary>
		public static Guid Add(string name, string description, string jdf, Guid? portalid)
		{
			var deliveryType = new DeliveryTypeEntity
			{
				DeliveryTypeId = Guid.NewGuid(),
				Name = name,
				Description = description,
				ProductXml = jdf,
				PortalId = portalid
			};
			using (var adapter = new DataAccessAdapter())
			{
				adapter.SaveEntity(deliveryType);
			}
			return deliveryType.DeliveryTypeId;
		}

		/// <summary>
		/// The fetch and save share one adapter. PortalId and Default keep their stored values, and
		/// only these three fields are overwritten.
		/// </summary>
		public static void Update(Guid typeid, string name, string description, string jdf)
		{
			var deliveryType = new DeliveryTypeEntity(typeid);
			using (var adapter = new DataAccessAdapter())
			{
				adapter.FetchEntity(deliveryType);
				deliveryType.Name = name;
				deliveryType.Description = description;
				deliveryType.ProductXml = jdf;
				adapter.SaveEntity(deliveryType);
			}
		}

		/// <summary>
		/// Both deletes run inside one TransactionScope, so either the portal's link rows and its
		/// own delivery types are all removed, or an exception before Complete rolls both back.
		/// Link rows are removed first, since they may point at the types deleted next.
		/// </summary>
		public static void DeleteDeliveryTypeFromPortal(Guid portalId)
		{
			using (var transaction = new System.Transactions.TransactionScope())
			{
				var col = new EntityCollection(new PortalDeliveryTypeEntityFactory());
				IRelationPredicateBucket filter = new RelationPredicateBucket();
				filter.PredicateExpression.Add(PortalDeliveryTypeFields.PortalId == portalId);
				using (var adapter = new DataAccessAdapter())
				{
					adapter.FetchEntityCollection(col, filter);
					adapter.DeleteEntityCollection(col);
				}
				col = new EntityCollection(new DeliveryTypeEntityFactory());
				filter = new RelationPredicateBucket();
				filter.PredicateExpression.Add(DeliveryTypeFields.PortalId == portalId);
				using (var adapter = new DataAccessAdapter())
				{
					adapter.FetchEntityCollection(col, filter);
					adapter.DeleteEntityCollection(col);
				}
				transaction.Complete();
			}
		}

		/// <summary>
		/// A null portal id reads the global Default flag, and a portal id reads that portal's link
		/// row.
		/// </summary>
		public static DeliveryTypeEntity Selected(Guid? portalId)
		{
			if (!portalId.HasValue)
				return GetDefault();
			return GetPortalDefault(portalId.Value);
		}

		public static DeliveryTypeEntity GetDefault()
		{
			var col = new EntityCollection(new DeliveryTypeEntityFactory());
			IRelationPredicateBucket filter = new RelationPredicateBucket();
			filter.PredicateExpression.Add(DeliveryTypeFields.Default == true);
			using (var adapter = new DataAccessAdapter())
			{
				adapter.FetchEntityCollection(col, filter);
			}
			// No sort is given, so if several types carry the flag, which one comes first depends
			// on fetch order. The method returns null when none is flagged.
			return col.Count > 0 ? (DeliveryTypeEntity) col[0] : null;
		}

		/// <summary>
		/// The prefetch path loads each link's DeliveryType along with it, so the single-link case
		/// needs no second query. No link returns a new empty entity rather than null, and more
		/// than one link falls back to the global default.
		/// </summary>
		public static DeliveryTypeEntity GetPortalDefault(Guid portalId)
		{
			var col = new EntityCollection(new PortalDeliveryTypeEntityFactory());
			IRelationPredicateBucket filter = new RelationPredicateBucket();
			filter.PredicateExpression.Add(PortalDeliveryTypeFields.PortalId == portalId);
			var path = new PrefetchPath2((int) EntityType.PortalDeliveryTypeEntity);
			path.Add(PortalDeliveryTypeEntity.PrefetchPathDeliveryType);
			using (var adapter = new DataAccessAdapter())
			{
				adapter.FetchEntityCollection(col, filter, 0, null, path);
			}
			if (col.Count == 0)
				return new DeliveryTypeEntity();
			if (col.Count == 1)
				return ((PortalDeliveryTypeEntity) col[0]).DeliveryType;
			return GetDefault();
		}

		/// <summary>
		/// The relation joins each link to its delivery type. Links are deleted when their type
		/// belongs to any portal, and links to global types stay. The delivery type rows themselves
		/// are untouched.
		/// </summary>
		public static void RemovePortalSpecificPortalDeliveryTypes()
		{
			var col = new EntityCollection(new PortalDeliveryTypeEntityFactory());
			IRelationPredicateBucket filter = new RelationPredicateBucket();
			filter.Relations.Add(PortalDeliveryTypeEntity.Relations.DeliveryTypeEntityUsingDeliveryTypeId);
			filter.PredicateExpression.Add(DeliveryTypeFields.PortalId != DBNull.Value);
			using (var adapter = new DataAccessAdapter())
			{
				adapter.FetchEntityCollection(col, filter);
				adapter.DeleteEntityCollection(col);
			}
		}

		/// <summary>
		/// The same join as above is limited to types owned by portalId. Any exception from the
		/// fetch or delete is caught and discarded, so the call returns normally either way.
		/// </summary>
		public static void RemovePortalDeliveryTypes(Guid portalId)
		{
			var col = new EntityCollection(new PortalDeliveryTypeEntityFactory());
			IRelationPredicateBucket filter = new RelationPredicateBucket();
			filter.Relations.Add(PortalDeliveryTypeEntity.Relations.DeliveryTypeEntityUsingDeliveryTypeId);
			filter.PredicateExpression.Add(DeliveryTypeFields.PortalId == portalId);
			try
			{
				using (var adapter = new DataAccessAdapter())
				{
					adapter.FetchEntityCollection(col, filter);
					adapter.DeleteEntityCollection(col);
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Only links pointing at global types, those with a null portal id, are deleted. Links to
		/// portal-owned types remain.
		/// </summary>
		public static void RemoveGlobalPortalDeliveryTypes()
		{
			var col = new EntityCollection(new PortalDeliveryTypeEntityFactory());
			IRelationPredicateBucket filter = new RelationPredicateBucket();
			filter.Relations.Add(PortalDeliveryTypeEntity.Relations.DeliveryTypeEntityUsingDeliveryTypeId);
			filter.PredicateExpression.Add(DeliveryTypeFields.PortalId == DBNull.Value);
			using (var adapter = new DataAccessAdapter())
			{
				adapter.FetchEntityCollection(col, filter);
				adapter.DeleteEntityCollection(col);
			}
		}
	}
}
