/*
 * Reads and updates order detail rows through the LLBLGen adapter, plus one lookup through a
 * caller-supplied SkylineEntities context. Each adapter-based method opens its own
 * DataAccessAdapter inside a using block, so no connection or state is shared between calls and
 * they can be called in any order. The status remap fetches matching rows, changes them in memory,
 * then saves them with a second adapter.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;

using SD.LLBLGen.Pro.ORMSupportClasses;
using Zalrivex.Skyline.BusinessLayer.Expressions;
using Zalrivex.Skyline.SqlServerDataLayer;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.FactoryClasses;
using Zalrivex.Skyline.HelperClasses;

namespace Zalrivex.Skyline.BusinessLayer
{
  public class OrderDetailManager
  {
    /// <summary>
    /// Xquery verwerken (zoals in OrderDetail)
    /// </summary>
    /// <param name="xquery">Xquery</param>
    public DataTable GetOutputJdf(string xquery)
    {
      // Input velden
      var fields = new ResultsetFields(1);
      // Defines the single result column on the Jdf field; the expression set below decides what
      // that column actually returns.
      fields.DefineField(OrderDetailFields.Jdf, 0);

      // The column's value comes from an XQueryExpression built from the Jdf field and the given
      // xquery, not from the raw Jdf field.
      var jdfExpression = new XQueryExpression(OrderDetailFields.Jdf, xquery);
      fields[0].SetExpression(jdfExpression);

      var dt = new DataTable();
      using (var adapter = new DataAccessAdapter())
      {
        // With no filter, no sort, no grouping and a row limit of 0, all order detail rows are
        // fetched, one DataTable row each, duplicates allowed.
        adapter.FetchTypedList(fields, dt, null, 0, null, true, null);
      }

      return dt;
    }

    /// <summary>
    /// Haalt de orderdetail met de opgegeven id op
    /// </summary>
    /// <param name="orderId">orderdetail id</param>
    /// <returns>Ordergegevens</returns>
    public static OrderDetailEntity GetOrderDetails(Guid orderId)
    {
      // Haal de order detail op met de opgegeven id
      var orderDetails = new OrderDetailEntity(orderId);

      // The path is rooted at OrderDetailEntity so the related entities below are loaded by the
      // same FetchEntity call.
      var prefetchPath = new PrefetchPath2((int)EntityType.OrderDetailEntity);

      prefetchPath.Add(OrderDetailEntity.PrefetchPathDocument);

      // The Order element is kept so its User can be added as a sub path, loading order detail,
      // order and user together.
      IPrefetchPathElement2 pf = prefetchPath.Add(OrderDetailEntity.PrefetchPathOrder);
      pf.SubPath.Add(OrderEntity.PrefetchPathUser);

      prefetchPath.Add(OrderDetailEntity.PrefetchPathProduct);
      prefetchPath.Add(OrderDetailEntity.PrefetchPathOrderDetailStatus);

      using (var adapter = new DataAccessAdapter())
      {
        // Loads by the primary key given to the constructor; the returned bool is ignored, so an
        // unknown id is not reported here.
        adapter.FetchEntity(orderDetails, prefetchPath);
      }

      return orderDetails;
    }

    /// <summary>
    /// Mapt alle orderdetailstatus ids die hetzelfde zijn als de oldStatusId naar de nieuwe
    /// </summary>
    /// <param name="portalId">Portal id</param>
    /// <param name="oldStatusId">Oude status id</param>
    /// <param name="newStatusId">Nieuwe status id</param>
    public static void REMapOrderDetailsStatusId(Guid portalId, Guid oldStatusId, Guid newStatusId)
    {
      var orderDetails = new EntityCollection(new OrderDetailEntityFactory());

      var predicate = new RelationPredicateBucket();
      // The join to Order is needed because the portal filter is on OrderFields.PortalId, not on
      // the order detail itself.
      predicate.Relations.Add(OrderDetailEntity.Relations.OrderEntityUsingOrderId);
      predicate.PredicateExpression.Add(OrderFields.PortalId == portalId);
      predicate.PredicateExpression.Add(OrderDetailFields.OrderDetailStatusId == oldStatusId);


      using (var adapter = new DataAccessAdapter())
      {
        adapter.FetchEntityCollection(orderDetails, predicate);
      }

      foreach (OrderDetailEntity orderDetail in orderDetails)
      {
        orderDetail.OrderDetailStatusId = newStatusId;
      }

      using (var adapter = new DataAccessAdapter())
      {
        // Saves the changed collection with a new adapter after the fetching one is disposed; if
        // nothing matched, there is nothing to save.
        adapter.SaveEntityCollection(orderDetails);
      }

    }

    /// <summary>
    /// haalt de ProductImage op van een orderdetail
    /// </summary>
    public static string GetProductImageNameFromOrderDetail(Guid orderDetailId, SkylineEntities context)
    {
      // FirstOrDefault yields null when no order detail with this id joins to a product.
      return (from od in context.OrderDetails
              join p in context.Products
                          on od.ProductID equals p.ProductId
              where od.OrderDetailId == orderDetailId
              select p.Image).FirstOrDefault();
    }
    public static bool DoesOrderDetailExist(Guid orderDetailId)
    {
      var orderDetails = new EntityCollection(new OrderDetailEntityFactory());

      var predicate = new RelationPredicateBucket();
      predicate.PredicateExpression.Add(OrderDetailFields.OrderDetailId == orderDetailId);


      using (var adapter = new DataAccessAdapter())
      {
        adapter.FetchEntityCollection(orderDetails, predicate);
      }
      // Any fetched row for the id counts as existing.
      if (orderDetails.Count > 0)
      {
        return true;
      }
      return false;
    }

    public static Guid GetOrderdtlstatusid(Guid orderdetailid)
    {
      var orderDetails = new EntityCollection(new OrderDetailEntityFactory());

      var predicate = new RelationPredicateBucket();

      predicate.PredicateExpression.Add(OrderDetailFields.OrderDetailId == orderdetailid);
      Guid statusId = new Guid();
      using (var adapter = new DataAccessAdapter())
      {
        adapter.FetchEntityCollection(orderDetails, predicate);
        // If no row matches, indexing [0] throws; if the status is null, .Value throws.
        statusId = ((OrderDetailEntity)orderDetails[0]).OrderDetailStatusId.Value;
      }

      return statusId;
    }



  }
}
