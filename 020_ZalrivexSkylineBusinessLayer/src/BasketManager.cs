/*
 * Keeps each user's print basket and turns it into an order, using the LLBLGen DataAccessAdapter
 * entities and the SkylineEntities context side by side. Items enter through AddItem, AddToBasket
 * or AddTemplateItem, and each of these creates the basket for a user and portal whenever
 * UserManager.UserBasketId finds none. CreateOrder copies the basket items into an Order with one
 * OrderDetail per item. It carries over sheet counts, notes, custom options and additional fields,
 * then writes job ticket and status tracking, prices, and any history taken over from a reordered
 * detail. New orders start pending, so SetOrderConfirmed or DeleteUnconfirmedOrder is expected
 * afterwards, and SaveAdditionalOrderPrice prices the additional-field rows that CreateOrder
 * wrote.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Transactions;
using System.Xml;
using Zalrivex.Skyline.DatabaseLayer.HelperClasses;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.FactoryClasses;
using Zalrivex.Skyline.Library.Contants;
using Zalrivex.Skyline.Library.Debugging;
using Zalrivex.Skyline.Objects;
using Order = Zalrivex.Skyline.EntityFramework.Order;
using Zalrivex.Skyline.SqlServerDataLayer;
using Zalrivex.Skyline.HelperClasses;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace Zalrivex.Skyline.BusinessLayer
{
  /// <summary>
  /// Manager class for basket functions
  /// </summary>
  public class BasketManager
  {
    #region Public Methods
    /// <summary>
    /// Adds an item to the current basket
    /// </summary>
    /// <param name="context"></param>
    /// <param name="userId">The user making the order</param>
    /// <param name="documentId">The document being ordered, not required for paper orders</param>
    /// <param name="productId">The product being used for this document</param>
    /// <param name="jdf">The jdf for this document and the document copy</param>
    /// <param name="productXml">The xml for the selected options, for auto ordering, this is the stored format</param>
    /// <param name="documentPaperCopy">A flag to indicate if this is for a paper copy</param>
    /// <param name="portalId">is used to find out which website this order relates to, in case of multiple websites</param>
    /// <param name="paperOriginalDocumentName">In the case of paper orders, this is the document name of the item against the order</param>
    /// <param name="numberOfPages">The number of pages counted</param>
    /// <param name="saveJobTicket">When TRUE this saves the Product Options back to the resource's entity XML otherwise it doesn't</param>
    public static Guid AddItem(SkylineEntities context, Guid userId, Guid documentId, Guid productId, string jdf,
        string productXml, bool documentPaperCopy, Guid portalId, string paperOriginalDocumentName, int numberOfPages, bool saveJobTicket)
    {
      BasketEntity basket;
      // UserBasketId returns Guid.Empty when the user has no basket on this portal, and the check
      // further down relies on that to decide whether a basket must be created first.
      Guid basketId = UserManager.UserBasketId(userId, portalId);

      //Update the LastOrder date of the selected document.
      Document document = context.Documents.Where(d => d.DocumentId == documentId).FirstOrDefault();

      // The lookup finds nothing for paper copies or an unknown id, and then no date is touched.
      // When a document is found, LastOrderedDate gets the portal's local time and is committed
      // straight away through the context, on its own, before any basket row is written through
      // the adapter.
      if (document != null)
      {
        document.LastOrderedDate = DocumentManager.LocalDateTime(portalId, context);
        context.SaveChanges();
      }

      // The first item for this user and portal creates the basket row, and later items reuse the
      // id found above.
      if (basketId == Guid.Empty)
      {
        // create a new basket
        basket = new BasketEntity();
        basket.BasketId = Guid.NewGuid();
        basket.UserId = userId;
        basket.PortalId = portalId;

        // After the save, the id is read back through UserBasketId rather than taken from
        // basket.BasketId, so the item is attached to whatever basket that lookup returns for the
        // user and portal.
        using (var adapter = new DataAccessAdapter())
        {
          // save it
          adapter.SaveEntity(basket);

          // get the latest basket id (there will only ever be one basket per user)
          basketId = UserManager.UserBasketId(userId, portalId);
        }
      }

      BasketItemEntity basketItem = new BasketItemEntity();
      basketItem.Jdf = jdf;
      basketItem.ItemId = Guid.NewGuid();
      basketItem.BasketId = basketId;
      // Paper copies keep DocumentId unset. CreateOrder later uses that empty DocumentId to give
      // the order detail the awaiting-originals status instead of the initial one.
      if (!documentPaperCopy)
      {
        basketItem.DocumentId = documentId;
      }
      basketItem.ProductId = productId;
      basketItem.ProductXml = productXml;
      basketItem.PaperCopies = documentPaperCopy;
      // A paper copy uses the caller's name. Otherwise the file name comes from fetching the
      // document, so documentId must identify a document in that case.
      basketItem.JdfDocumentName = (documentPaperCopy)
          ? paperOriginalDocumentName
          : DocumentManager.GetDocument(documentId).FileName;

      // JDF related to this basket. Get the reader pageCount as this holds the number of pages in a document
      basketItem.JdfNumberOfPages = numberOfPages;

      // The product's Name becomes the item's descriptive name, and the fetched product is used
      // without a null check.
      ProductEntity product = ProductManager.Get(productId);
      basketItem.JdfDescriptiveName = product.Name;

      // With saveJobTicket set, the chosen options and product are also written onto the document
      // through SaveProductXmlWithDocument. documentId is passed on even for paper copies.
      if (saveJobTicket)
      {
        SaveProductXmlWithDocument(documentId, productXml, productId);
      }

      // Passing true asks the adapter to refetch the item after saving, so its fields reflect the
      // stored row before ItemId is returned.
      using (var adapter = new DataAccessAdapter())
      {
        // save it
        adapter.SaveEntity(basketItem, true);
      }
      return basketItem.ItemId;
    }//method

    /// <summary>
    /// Entity Framework counterpart of AddItem that also records a link to an earlier order detail,
    /// a price and the additional field answers. All of these are staged on the context and
    /// committed by one SaveChanges at the end.
    /// </summary>
    public static Guid AddToBasket(SkylineEntities context, Guid userId, Guid documentId, Guid productId, string jdf, string productXml, bool documentPaperCopy, Guid portalId, string paperOriginalDocumentName,
                                   int numberOfPages, bool saveJobTicket, Guid? orderdetailId, decimal? price, List<AdditionalFieldsOrder> additonalFieldOrders)
    {
      Guid basketId = UserManager.UserBasketId(userId, portalId);

      //Update the LastOrder date of the selected document.
      Document document = context.Documents.Where(d => d.DocumentId == documentId).FirstOrDefault();

      if (document != null)
      {
        document.LastOrderedDate = DocumentManager.LocalDateTime(portalId, context);
        context.SaveChanges();
      }

      // The new basket is saved immediately so that the UserBasketId lookup that follows can find
      // it in the database before the item is attached.
      if (basketId == Guid.Empty)
      {
        // create a new basket
        Basket clwBasket = new Basket();
        clwBasket.BasketId = Guid.NewGuid();
        clwBasket.UserId = userId;
        clwBasket.PortalId = portalId;
        context.Baskets.Add(clwBasket);

        // save it
        context.SaveChanges();

        // get the latest basket id (there will only ever be one basket per user)
        basketId = UserManager.UserBasketId(userId, portalId);
      }

      BasketItem basketItem = new BasketItem();
      basketItem.Jdf = jdf;
      basketItem.ItemId = Guid.NewGuid();
      basketItem.BasketId = basketId;
      if (!documentPaperCopy)
      {
        basketItem.DocumentId = documentId;
      }
      basketItem.ProductId = productId;
      basketItem.ProductXml = productXml;
      basketItem.PaperCopies = documentPaperCopy;
      // A non-null orderdetailId marks the item as a reorder of an existing order detail.
      // CreateOrder reads it back to reuse the earlier short order number for a single-item
      // basket, and to move that detail's tracking history and notes onto the new detail.
      basketItem.OrderDetailId = orderdetailId;
      // A missing price is stored as 0.
      basketItem.Price = price ?? 0;
      context.BasketItems.Add(basketItem);
      // One row is added per additional field answer. An empty list adds none, while a null list
      // throws, since foreach cannot enumerate null.
      foreach (var fields in additonalFieldOrders)
      {
        BasketItemAdditionalField basketItemAdditionalField = new BasketItemAdditionalField();
        basketItemAdditionalField.ID = Guid.NewGuid();
        // The property named BasketId holds the basket item's ItemId, not the basket's id.
        // SaveAdditionalFields and Delete both look these rows up by item id through it.
        basketItemAdditionalField.BasketId = basketItem.ItemId;
        basketItemAdditionalField.AdditionalFieldName = fields.AdditionalFieldName;
        basketItemAdditionalField.AdditionalFieldValue = fields.AdditionalFieldValue;
        basketItemAdditionalField.AdditionalFieldId = fields.AdditionalFieldId;
        basketItemAdditionalField.ControlId = fields.ControlId;
        basketItemAdditionalField.AdditionalFieldCost = fields.AdditionalFieldCost;

        context.BasketItemAdditionalFields.Add(basketItemAdditionalField);
      }
      // The item and field rows staged above are written here together. On failure the message is
      // copied to a local and the exception is rethrown unchanged, with its original stack trace.
      try
      {
        context.SaveChanges();
      }
      catch (Exception e)
      {
        string error = e.Message;
        throw;
      }

      // The caller gets the new item's id, which is generated here with Guid.NewGuid rather than
      // by the database.
      return basketItem.ItemId;
    }//method

    /// <summary>
    /// Save the product's productXml back with to a document's ProductXml and changes the ProductId of the document.
    /// </summary>
    /// <param name="documentId">The db ID of the selected document</param>
    /// <param name="productXml">The product's productXml to save into the document's entity </param>
    /// <param name="productId">Also updates the product the document relates to.</param>
    public static void SaveProductXmlWithDocument(Guid documentId, string productXml, Guid productId)
    {
      // The document is fetched through DocumentManager and changed in memory. It is saved only
      // when the entity is not new, so an id that yields a new, unsaved entity leaves the database
      // untouched instead of inserting a document.
      DocumentEntity entity = DocumentManager.GetDocument(documentId);
      entity.ProductXml = productXml;
      entity.ProductId = productId;

      using (var adapter = new DataAccessAdapter())
      {
        if (!entity.IsNew)
        {
          // false skips the refetch after the save, as the entity is discarded when the method
          // ends.
          adapter.SaveEntity(entity, false);
        }
      }
    }

    /// <summary>
    /// This attempts to remove any saved product options with a document given the documentId.
    /// </summary>
    /// <param name="documentId">The db ID of the selected document</param>
    public static void RemoveProductXmlFromDocument(Guid documentId)
    {
      // Clears both the product link and the saved options. The same not-new guard as in
      // SaveProductXmlWithDocument keeps this save from creating a document.
      DocumentEntity entity = DocumentManager.GetDocument(documentId);
      entity.ProductId = null;
      entity.ProductXml = null;

      using (var adapter = new DataAccessAdapter())
      {
        if (!entity.IsNew)
        {
          adapter.SaveEntity(entity, false);
        }
      }
    }

    /// <summary>
    /// Adds an item to the current basket
    /// </summary>
    /// <param name="userId">The user making the order</param>
    /// <param name="jdf">The jdf for this document and the document copy</param>
    /// <param name="productXml"></param>
    /// <param name="numberOfPages">The number of pages counted</param>
    public static Guid AddTemplateItem(Guid userId, Guid documentId, string productXml, string jdf, Guid portalId, int numberOfPages)
    {
      // Follows the AddItem basket-creation path, but sets no DocumentId or ProductId on the item
      // and copies productXml onto the document without any flag to turn that off.
      Guid basketId = UserManager.UserBasketId(userId, portalId);

      if (basketId == Guid.Empty)
      {
        // create a new basket
        BasketEntity basket = new BasketEntity();
        basket.BasketId = Guid.NewGuid();
        basket.UserId = userId;
        basket.PortalId = portalId;

        using (var adapter = new DataAccessAdapter())
        {
          // save it
          adapter.SaveEntity(basket);

          // get the latest basket id (there will only ever be one basket per user)
          basketId = UserManager.UserBasketId(userId, portalId);
        }
      }

      BasketItemEntity basketItem = new BasketItemEntity();
      basketItem.Jdf = jdf;
      basketItem.ItemId = Guid.NewGuid();
      basketItem.BasketId = basketId;
      basketItem.ProductXml = productXml;
      // Template items are always recorded as non-paper items.
      basketItem.PaperCopies = false;

      // JDF related to this basket. Get the reader pageCount as this holds the number of pages in a document
      basketItem.JdfNumberOfPages = numberOfPages;

      DocumentEntity entity = DocumentManager.GetDocument(documentId);
      entity.ProductXml = productXml;

      // One adapter saves the document first, when it is not new, and then the item with a
      // refetch. These are two separate calls on the same adapter.
      using (var adapter = new DataAccessAdapter())
      {
        if (!entity.IsNew)
        {
          adapter.SaveEntity(entity, false);
        }

        // save it
        adapter.SaveEntity(basketItem, true);
      }
      return basketItem.ItemId;
    }//method

    /// <summary>
    /// Called when the order has been confirmed. Creates an order and orderdetail records
    /// </summary>
    /// <param name="userId"></param>
    /// <param name="portalId"></param>
    /// <param name="approvalRequired"></param>
    /// <param name="orderNumberMask"></param>
    /// <param name="orderId"></param>
    /// <param name="pricingStatus">ENUM can be either 'Manual', 'Off' or 'PriceManager'</param>
    /// <param name="price">The total cost of the order</param>
    /// <returns>The short order id</returns>
    public static string CreateOrder(Guid userId,
                                    Guid portalId,
                                    string approvalRequired,
                                    string orderNumberMask,
                                    string pricingStatus,
                                    decimal price,
                                    out Guid orderId,
                                    string userEmail,
                                    Guid? pricingPortalGuid,
                                    string roleNames,
                                    string roleDescriptions,
                                    bool pendingPayment,
                                    SkylineEntities context,
                                    bool global)
    {
      // shortOrderId starts empty so that the check further down can tell whether a reorder
      // supplied an existing number.
      string shortOrderId = string.Empty;

      // the status will be set to initial (often 'placed')
      Guid orderDetailStatusId = OrderDetailStatusManager.GetOrderDetailInitialStatus(portalId);

      // check to see whether this document requires new scans
      Guid originalScansCheck = OrderDetailStatusManager.GetAwaitingOriginalsStatus(portalId);

      // Accumulates one entry per created detail across the loop, and the whole list is passed to
      // UpdateOrderDetails on every pass.
      List<TempOrderDetails> tempOrderDetails = new List<TempOrderDetails>();

      // Items are read for the basket that UserBasketId finds for this user and portal. A basket
      // with no items gives an empty list, and the order is still created, with no details.
      List<BasketItem> basketItems = GetBasketItems(UserManager.UserBasketId(userId, portalId), context);

      // Check if the order is a duplicate reprint order
      if (basketItems.Count == 1)
      {
        Guid? orderDetailId = basketItems
          .Select(bi => bi.OrderDetailId)
          .FirstOrDefault();

        if (orderDetailId.HasValue)
        {
          var previousOrderId = context.OrderDetails
            .Where(od => od.OrderDetailId == orderDetailId)
            .Select(od => od.OrderId)
            .FirstOrDefault();

          shortOrderId = context.Orders
            .Where(o => o.OrderId == previousOrderId)
            .Select(o => o.ShortOrderId)
            .FirstOrDefault();
        }
      }

      // Covers both the untouched empty string and a null from FirstOrDefault when the earlier
      // detail or its order cannot be found.
      if (String.IsNullOrEmpty(shortOrderId))
      {
        shortOrderId = OrderNumberManager.GetMaskedOrderNumber(portalId, orderNumberMask);
      }

      // Numbers longer than 36 characters are cut to their first 36, so a 40-character masked
      // number loses its last 4 characters.
      if (shortOrderId.Length > 36)
      {
        shortOrderId = shortOrderId.Substring(0, 36);
      }

      Logging.DebugLog("BasketManager", "CreateOrder", "shortOrderId = " + shortOrderId);

      Logging.DebugLog("BasketManager", "CreateOrder", "Number of documents in the basket = " + basketItems.Count().ToString());

      // The order is created with PendingConfirmation set to true. SetOrderConfirmed clears it
      // later, and DeleteUnconfirmedOrder removes an order that is never confirmed.
      Order order = new Order()
      {
        OrderId = Guid.NewGuid(),
        OrderDate = DocumentManager.LocalDateTime(portalId, context),
        ShortOrderId = shortOrderId,
        PortalId = portalId,
        UserId = userId,
        Price = price,
        PendingConfirmation = true,
        AwaitingPayment = pendingPayment
      };

      // These comparisons ignore case. Only "Manual" makes the order await a quote. An empty
      // value, "Off" and "PriceManager" set AwaitingQuote to false, and any other value, including
      // "CostManager", leaves AwaitingQuote as the new Order has it.
      if (string.IsNullOrEmpty(pricingStatus))
      {
        order.AwaitingQuote = false;
      }
      else if (pricingStatus.ToLower() == OrderManager.PricingStatus.Off.ToString().ToLower())
      {
        order.AwaitingQuote = false;
      }
      else if (pricingStatus.ToLower() == OrderManager.PricingStatus.Manual.ToString().ToLower())
      {
        order.AwaitingQuote = true;
      }
      else if (pricingStatus.ToLower() == OrderManager.PricingStatus.PriceManager.ToString().ToLower())
      {
        order.AwaitingQuote = false;
      }

      // The order is committed before any detail, so each detail's OrderId refers to a stored row.
      context.Orders.Add(order);
      context.SaveChanges();

      orderId = order.OrderId;
      Logging.DebugLog("BasketManager", "CreateOrder", "Pending Order created. OrderId = " + orderId.ToString());

      // ShortOrderDetailId continues from the highest value across all order details in the table,
      // not just this order's, and an empty table gives null, which becomes 0. If the current
      // maximum is 120, a three-item basket gets 121, 122 and 123.
      var i = context.OrderDetails.Select(od => od.ShortOrderDetailId).Max() ?? 0;
      List<ItemsToEdit> itemsToEdit = new List<ItemsToEdit>();
      foreach (var basketItem in basketItems)
      {
        i++;
        // create a new OrderDetailEntity
        Guid orderDetailId = Guid.NewGuid();
        OrderDetail orderDetail = new OrderDetail()
        {
          OrderDetailId = orderDetailId,
          Jdf = basketItem.Jdf,
          BillingCode = basketItem.BillingCode,
          BillingCodeName = basketItem.BillingCodeName,
          BillingCodeDescription = basketItem.BillingCodeDescription,
          OrderId = orderId,
          ShortOrderDetailId = i
        };

        // Items with a document get the portal's initial status. Paper copies, which have no
        // DocumentId, get the awaiting-originals status instead.
        if (basketItem.DocumentId != null)
        {
          orderDetail.DocumentId = basketItem.DocumentId;
          orderDetail.OrderDetailStatusId = orderDetailStatusId;
        }
        else
        {
          orderDetail.OrderDetailStatusId = originalScansCheck;
        }

        // The product id is copied twice: into JobticketId as it is, and into ProductID only when
        // it is neither null nor Guid.Empty.
        orderDetail.JobticketId = basketItem.ProductId;
        orderDetail.ProductXml = basketItem.ProductXml;
        orderDetail.Price = basketItem.Price;
        orderDetail.PaperCopies = basketItem.PaperCopies;
        orderDetail.ProductID = (basketItem.ProductId == null || basketItem.ProductId == Guid.Empty) ? (Guid?)null : basketItem.ProductId;
        // Approval is required only when approvalRequired reads "on", in any case. Null, empty or
        // any other text gives false.
        orderDetail.ApprovalRequired = !string.IsNullOrEmpty(approvalRequired) && approvalRequired.ToLower() == "on";

        context.OrderDetails.Add(orderDetail);
        // Each detail is saved at once because the helpers called later in this pass look it up
        // again with database queries, and those queries would not see an unsaved entity.
        context.SaveChanges();
        
        Logging.DebugLog("BasketManager", "CreateOrder", "OrderDetail created. OrderDetailId = " + orderDetailId);
       
        var tmp = new TempOrderDetails();
        tmp.OrderDetailId = orderDetail.OrderDetailId;

        // OrderManager derives the sheet and printed-side counts from the item's JDF. They are
        // carried in tmp until UpdateOrderDetails writes them onto the detail.
        OrderSheets orderSheets = OrderManager.GetOrderSheets(basketItem.Jdf);
        tmp.BackCoverSheets = orderSheets.BackCoverSheets;
        tmp.BodySheets = orderSheets.BodySheets;
        tmp.FrontCoverSheets = orderSheets.FrontCoverSheets;
        tmp.PrintedSides = orderSheets.PrintedSides;

        // ProductXml must be well-formed. LoadXml throws on null or invalid input, which stops the
        // order after the order row and the current detail are already saved.
        ConfigXmlDocument document = new ConfigXmlDocument();
        document.LoadXml(basketItem.ProductXml);

        // Each note is the value attribute of the first multilinetextbox control in the notes,
        // delivery or deliverytype part. A missing node leaves that note null.
        XmlNode xmlNode = document.SelectSingleNode("/order/part[@type='notes']/control/control[@type='multilinetextbox']/@value");
        if (xmlNode != null)
        {
          tmp.ProductNotes = xmlNode.InnerXml;
        }

        xmlNode = document.SelectSingleNode("/order/part[@type='delivery']/control/control[@type='multilinetextbox']/@value");
        if (xmlNode != null)
        {
          tmp.AddressNotes = xmlNode.InnerXml;
        }

        xmlNode = document.SelectSingleNode("/order/part[@type='deliverytype']/control/control[@type='multilinetextbox']/@value");
        if (xmlNode != null)
        {
          tmp.DeliveryNotes = xmlNode.InnerXml;
        }

        tempOrderDetails.Add(tmp);

        // The whole list is reapplied on every pass. With three items, the first detail is written
        // three times and the last one once, and each call saves.
        UpdateOrderDetails(context, tempOrderDetails);

        Guid basketItemId = basketItem.ItemId;
        Logging.DebugLog("BasketManager", "CreateOrder", "Calling SaveCustomDocumentOptions");
        // Custom options are copied before additional fields. Both helpers look up the just-saved
        // detail by id and commit their own changes.
        SaveCustomDocumentOptions(basketItemId, orderDetailId, context);

        Logging.DebugLog("BasketManager", "CreateOrder", "Calling SaveAdditionalFields");
        SaveAdditionalFields(basketItemId, orderDetailId, context);

        // The item's OrderDetailId is read again from the database. A non-null value pairs the
        // earlier detail with the new one, for MoveHistoryAndNotes at the end.
        Guid? previousOrderDetailId = context.BasketItems
                  .Where(bi => bi.ItemId == basketItemId)
                  .Select(bi => bi.OrderDetailId)
                  .FirstOrDefault();

        if (previousOrderDetailId != null)
        {
          ItemsToEdit itemToEdit = new ItemsToEdit
          {
            previousOrderDetailId = previousOrderDetailId,
            orderDetailId = orderDetailId
          };
          itemsToEdit.Add(itemToEdit);
        }
      }//foreach

      Logging.DebugLog("BasketManager", "CreateOrder", "Calling AddToOrderTracking");
      // add to the OrderStatusTracking
      AddToOrderTracking(orderId, portalId, orderDetailStatusId, userEmail, roleNames, roleDescriptions, userId , context);

      // PriceManager and CostManager each add their prices to tracking, with case-insensitive
      // matching, and only the CostManager path receives the global flag.
      if (string.Equals(pricingStatus, OrderManager.PricingStatus.PriceManager.ToString(), StringComparison.CurrentCultureIgnoreCase))
      {
        PricingManager.AddPricesToTrackingFromEntities(orderId, pricingPortalGuid, context);
      }

      if (string.Equals(pricingStatus, OrderManager.PricingStatus.CostManager.ToString(), StringComparison.CurrentCultureIgnoreCase))
      {
        PricingManager.AddPricesToTrackingFromCostManager(orderId, pricingPortalGuid, context, global);
      }

      // add all the values to the current values table
      Logging.DebugLog("BasketManager", "CreateOrder", "Calling AddAllCurrentTrackingItems");
      // Relies on AddToOrderTracking having written a status tracking row for every detail, since
      // the latest one's id is read through .Value.
      AddAllCurrentTrackingItems(orderId);
       
      // move over order status types and the notes history from previous order
      Logging.DebugLog("BasketManager", "CreateOrder", "Calling MoveHistoryAndNotes");
      // Runs last so that the new details already have the job ticket tracking rows that receive
      // the copied notes.
      MoveHistoryAndNotes(itemsToEdit, context);

      // Returns the short number, which may have been reused from an earlier order. The basket
      // items themselves are left in place by this method.
      return shortOrderId;
    }//method

    /// <summary>
    /// Copies the additional field answers stored against a basket item onto AdditionalFieldsOrder
    /// rows for the new order detail, stamping each row with the detail's product name. All rows
    /// are staged and then committed by the single SaveChanges at the end.
    /// </summary>
    private static void SaveAdditionalFields(Guid backetItemId, Guid orderDetailId, SkylineEntities context)
    {
      bool createAdditionalFieldOrder = false;
      List<BasketItemAdditionalField> basketItemAdditionalFields =
        context.BasketItemAdditionalFields
        .Where(biafs => biafs.BasketId == backetItemId)
        .ToList();
      int count = basketItemAdditionalFields.Count;
      if (count == 1)
      {
        Logging.DebugLog("BasketManager", "SaveAdditionalFields", "This basket item has 1 additional field");
      }
      else
      {
        Logging.DebugLog("BasketManager", "SaveAdditionalFields", "This basket item has " + count.ToString() + " additional field(s)");
      }
      foreach (var item in basketItemAdditionalFields)
      {
        // The product name is found by joining the detail's ProductID to Products, so a detail
        // without a product gives a null name.
        var productName = context.OrderDetails
        .Where(od => od.OrderDetailId == orderDetailId)
        .Join(context.Products,
            od => od.ProductID,
            p => p.ProductId,
            (od, p) => p.Name)
        .FirstOrDefault();

        // The lookup filters on the order detail only, and it sees only rows already in the
        // database, because rows added earlier in this loop are not yet saved. A row that is found
        // is overwritten, and its reuse is logged as an error.
        AdditionalFieldsOrder additionalFieldsOrder = context.AdditionalFieldsOrders
          .Where(afo => afo.OrderDetailId == orderDetailId)
          .FirstOrDefault();

        if (additionalFieldsOrder == null)
        {
          additionalFieldsOrder = new AdditionalFieldsOrder();
          additionalFieldsOrder.AdditionalFieldsOrdersId = Guid.NewGuid();
          createAdditionalFieldOrder = true;
        }
        additionalFieldsOrder.OrderDetailId = orderDetailId;
        additionalFieldsOrder.AdditionalFieldName = item.AdditionalFieldName;
        additionalFieldsOrder.AdditionalFieldValue = item.AdditionalFieldValue;
        // The explicit cast throws InvalidOperationException when the stored AdditionalFieldId is
        // null.
        additionalFieldsOrder.AdditionalFieldId = (Guid)item.AdditionalFieldId;
        additionalFieldsOrder.ControlId = item.ControlId;
        additionalFieldsOrder.AdditionalFieldCost = item.AdditionalFieldCost;
        additionalFieldsOrder.ProductName = productName;

        Logging.DebugLog("BasketManager", "SaveAdditionalFields", "   AddtionalFieldName = " + item.AdditionalFieldName);
        if (createAdditionalFieldOrder)
        {
          context.AdditionalFieldsOrders.Add(additionalFieldsOrder);
        }
        else
        {
          Logging.ErrorLog("BasketManager", "SaveAdditionalFields", "Found an existing AdditionalFieldOrder ID: " + additionalFieldsOrder.AdditionalFieldsOrdersId.ToString());
        }

      }

      context.SaveChanges();

    }//method

    /// <summary>
    /// For each reorder pair, moves the earlier detail's status tracking rows onto the new detail
    /// and copies the user notes and change notes between their job ticket tracking rows. All
    /// changes are committed once, at the end.
    /// </summary>
    private static void MoveHistoryAndNotes(List<ItemsToEdit> itemsToEdit, SkylineEntities context)
    {
      foreach (var item in itemsToEdit)
      {
        var previousOrderDetailId = item.previousOrderDetailId;
        var orderDetailId = item.orderDetailId;

        List<OrderStatusTracking> orderStatusTrackingList = context.OrderStatusTrackings
               .Where(ost => ost.OrderDetailId == previousOrderDetailId)
               .ToList();

        // Reassigning OrderDetailId moves the history instead of copying it, so the earlier detail
        // is left with no status tracking rows.
        foreach (var item2 in orderStatusTrackingList)
        {
          item2.OrderDetailId = orderDetailId;
        }

        var jobTicketTracking = context.JobTicketTrackings
        .Where(jtt => jtt.OrderDetailId == previousOrderDetailId)
        .FirstOrDefault();


        // Both job ticket tracking rows must exist. A null from either FirstOrDefault throws
        // before the final save, and then none of this method's changes are committed.
        string DocumentUserNotes = jobTicketTracking.DocumentUserNotes;
        string ChangeNotes = jobTicketTracking.ChangeNotes;

        var jobTicketTrackingToUpdate = context.JobTicketTrackings
       .Where(jtt => jtt.OrderDetailId == orderDetailId)
       .FirstOrDefault();

        jobTicketTrackingToUpdate.DocumentUserNotes = DocumentUserNotes;
        jobTicketTrackingToUpdate.ChangeNotes = ChangeNotes;

      }
      context.SaveChanges();
    }

    /// <summary>
    /// This function moves the product xml (from the basket) to the order detail related to individual CustomerDocumentOptions
    /// which are 1 to 6 for every individual bespoke product. 
    /// </summary>
    /// <param name="backetItemId"></param>
    /// <param name="orderDetailId"></param>
    private static void SaveCustomDocumentOptions(Guid backetItemId, Guid orderDetailId, SkylineEntities context)
    {
      // The basket item must exist, since its ProductXml and ProductId are read without a null
      // check.
      BasketItem basketItem = context.BasketItems
                                     .Where(bi => bi.ItemId == backetItemId)
                                     .FirstOrDefault();

      string basketProductXml = basketItem.ProductXml;


      // An item without a product has no product definition to match against, so the method
      // returns without touching the order detail.
      Guid? productId = basketItem.ProductId;
      //Query prodctId from basket item to obtain productXml from product entity
      if (productId == null)
      {
        return;
      }

      string productProductXml = context.Products
                                        .Where(p => p.ProductId == productId)
                                        .Select(p => p.ProductXml)
                                        .FirstOrDefault();

      XmlDocument productDoc = new XmlDocument();
      // The product's stored XML must parse, as must the basket options loaded next; LoadXml
      // throws on null or invalid input.
      productDoc.LoadXml(productProductXml);

      XmlDocument basketItemDocument = new XmlDocument();
      basketItemDocument.LoadXml(basketProductXml);

      XmlElement documentElement = productDoc.DocumentElement;
      if (documentElement != null)
      {
        // Element controls are gathered from the FrontCover, Body, BackCover, Binding and Notes
        // parts of the product definition. SaveCustomNodeValues matches each part's list against
        // the basket options and saves once per part.
        XmlNodeList frontCover = documentElement.SelectNodes("/product/part[@type='FrontCover']/control/elementControl");
        if (frontCover != null)
        {
          SaveCustomNodeValues(frontCover, basketItemDocument, orderDetailId, context);
        }

        XmlNodeList body = documentElement.SelectNodes("/product/part[@type='Body']/control/elementControl");
        if (body != null)
        {
          SaveCustomNodeValues(body, basketItemDocument, orderDetailId, context);
        }

        XmlNodeList backCover = documentElement.SelectNodes("/product/part[@type='BackCover']/control/elementControl");
        if (backCover != null)
        {
          SaveCustomNodeValues(backCover, basketItemDocument, orderDetailId, context);
        }

        XmlNodeList binding = documentElement.SelectNodes("/product/part[@type='Binding']/control/elementControl");
        if (binding != null)
        {
          SaveCustomNodeValues(binding, basketItemDocument, orderDetailId, context);
        }

        XmlNodeList notes = documentElement.SelectNodes("/product/part[@type='Notes']/control/elementControl");
        if (notes != null)
        {
          SaveCustomNodeValues(notes, basketItemDocument, orderDetailId, context);
        }
      }


    }//method

    /// <summary>
    /// Each element control's id names a ProductElementControl. Controls whose ElementType contains
    /// "CustomDocumentOptions" supply a caption and a control name, and the basket control with
    /// that name supplies the value. Caption and value are written to the order detail's option
    /// slot with the same number.
    /// </summary>
    private static void SaveCustomNodeValues(XmlNodeList docuemntNodes, XmlDocument basketXml, Guid orderDetailId, SkylineEntities context)
    {
      foreach (var node in docuemntNodes)
      {
        // Every node needs an id attribute, because a missing one makes the indexer return null
        // and reading Value throws. Ids that are empty or not GUIDs are skipped.
        var NodeidValue = ((XmlNode)node).Attributes["id"].Value;

        if (!String.IsNullOrEmpty(NodeidValue))
        {
          Guid elementControlId;
          if (Guid.TryParse(NodeidValue, out elementControlId))
          {
            ProductElementControl productElementControl = context.ProductElementControls
                                                                 .Where(pec => pec.ElementControlId == elementControlId)
                                                                 .FirstOrDefault();

            string elementType = String.Empty;
            string controlvalue = String.Empty;
            string controlcaption = String.Empty;

            if (productElementControl != null && productElementControl.ElementType.Contains("CustomDocumentOptions"))
            {
              elementType = productElementControl.ElementType;
              string productXml = productElementControl.ControlXML;

              XmlDocument doc2 = new XmlDocument();
              doc2.LoadXml(productXml);

              // Only the first name attribute and the first caption attribute found anywhere in
              // ControlXML are used.
              XmlNode selectSingleNode = doc2.SelectSingleNode("//@name");
              if (selectSingleNode != null)
              {
                string nameValue = selectSingleNode.InnerText;

                // The basket control is matched by its name attribute anywhere in the basket XML.
                // When nothing matches, the value stays empty while the caption may still be set,
                // and a matched control must have a value attribute.
                XmlNode valueOfBasket = basketXml.SelectSingleNode("//control[@name='" + nameValue + "']");
                if (valueOfBasket != null && valueOfBasket.Attributes != null)
                {
                  controlvalue = valueOfBasket.Attributes["value"].Value;
                }
              }

              XmlNode xmlNode2 = doc2.SelectSingleNode("//@caption");
              if (xmlNode2 != null)
              {
                controlcaption = xmlNode2.InnerText;
              }
            }
            if (!String.IsNullOrEmpty(elementType))
            {
              OrderDetail orderDetail = context.OrderDetails
                                               .Where(od => od.OrderDetailId == orderDetailId)
                                               .FirstOrDefault();

              if (orderDetail != null)
              {
                // Only the exact types CustomDocumentOptions1 to CustomDocumentOptions6 are
                // written. A control of type "CustomDocumentOptions3" with caption "Colour", whose
                // basket control has the value "Red", sets CustomDocumentOption3Name to "Colour"
                // and CustomDocumentOption3Value to "Red". A type such as "CustomDocumentOptions7"
                // passes the Contains check but changes nothing.
                switch (elementType)
                {
                  case "CustomDocumentOptions1":
                    orderDetail.CustomDocumentOption1Name = controlcaption;
                    orderDetail.CustomDocumentOption1Value = controlvalue;
                    break;
                  case "CustomDocumentOptions2":
                    orderDetail.CustomDocumentOption2Name = controlcaption;
                    orderDetail.CustomDocumentOption2Value = controlvalue;
                    break;
                  case "CustomDocumentOptions3":
                    orderDetail.CustomDocumentOption3Name = controlcaption;
                    orderDetail.CustomDocumentOption3Value = controlvalue;
                    break;
                  case "CustomDocumentOptions4":
                    orderDetail.CustomDocumentOption4Name = controlcaption;
                    orderDetail.CustomDocumentOption4Value = controlvalue;
                    break;
                  case "CustomDocumentOptions5":
                    orderDetail.CustomDocumentOption5Name = controlcaption;
                    orderDetail.CustomDocumentOption5Value = controlvalue;
                    break;
                  case "CustomDocumentOptions6":
                    orderDetail.CustomDocumentOption6Name = controlcaption;
                    orderDetail.CustomDocumentOption6Value = controlvalue;
                    break;
                }
              }
            }
          }//if not empty controlId
        }//if not empty nodeId
      }//loop nodes
      // One save covers every change made for this node list.
      context.SaveChanges();
    }

    /// <summary>
    /// Updates the Order details with basket item values
    /// </summary>
    /// <param name="context"></param>
    /// <param name="tempOrderDetails"></param>
    private static void UpdateOrderDetails(SkylineEntities context, List<TempOrderDetails> tempOrderDetails)
    {
      // Writes the sheet counts and the three notes from each entry onto its order detail, saving
      // after each entry. Entries whose detail is not found still trigger a save, but change
      // nothing.
      foreach(TempOrderDetails tmp in tempOrderDetails)
      { 
      OrderDetail orderDetail = context.OrderDetails
                                    .Where(o => o.OrderDetailId == tmp.OrderDetailId)
                                    .FirstOrDefault();
      if (orderDetail != null)
      {

        orderDetail.FrontCoverSheets = tmp.FrontCoverSheets;
        orderDetail.BackCoverSheets = tmp.BackCoverSheets;
        orderDetail.BodySheets = tmp.BodySheets;
        orderDetail.PrintedSides = tmp.PrintedSides;

        // save the notes
        orderDetail.ProductNotes = tmp.ProductNotes;
        orderDetail.AddressNotes = tmp.AddressNotes;
        orderDetail.DeliveryNotes = tmp.DeliveryNotes;
      }

            context.SaveChanges();
          }//foreach
    }//method

    /// <summary>
    /// Sends email to the relevant email address when an orderdetail status has changed.
    /// </summary>
    /// <param name="context"></param>
    /// <param name="orderDetailId"></param>
    /// <param name="statusId"></param>
    /// <param name="portalId"></param>
    /// <param name="userId"></param>
    /// <param name="errorMessage"></param>
    /// <returns></returns>
    public static bool SendOrderPlacedEmail(SkylineEntities context, Guid orderDetailId, Guid statusId, Guid portalId, Guid userId, string shortOrderId, out string errorMessage)
    {
      // The status decides whether anything is sent. When EmailUser is false, the method reports
      // success with an empty error and sends nothing.
      OrderDetailStatusEntity status = OrderDetailStatusManager.GetStatusEntity(statusId);
      if (status.EmailUser)
      {
        string email = UserManager.Get(userId).Email;
        string emailContent = status.EmailContent;
        // Field variables are replaced only in the subject, using the order detail. The content
        // reaches the portal template unchanged, apart from the fallback below.
        string emailSubject = Email.ReplaceFieldVariables(context, status.EmailSubject, orderDetailId);

        CultureInfo info = CultureInfo.CurrentCulture;
        // Only an exactly empty string triggers the translated fallback, which is chosen by the
        // current thread culture. A null content or subject is passed on as it is.
        if (emailContent == string.Empty)
        {
          emailContent = TranslateStatusEmailMessage(portalId, info.TwoLetterISOLanguageName, info.Name);
        }

        if (emailSubject == string.Empty)
        {
          emailSubject = TranslateStatusEmailSubject(portalId, info.TwoLetterISOLanguageName, info.Name);
        }
        string s3 = EmailTemplateManager.ApplyTemplateToEmail(portalId, emailContent);

        // look for secondary email addresses
        string ccEmail = context.OrderDetailStatusCClists
                                .Where(odscc => odscc.OrderDetailStatusId == statusId)
                                .Select(odscc => odscc.CClist)
                                .FirstOrDefault();

        // The CC list is split on semicolons, and each entry is sent the same message. Their error
        // messages are overwritten by the final send to the user, so that send alone decides the
        // return value and errorMessage.
        if (!string.IsNullOrEmpty(ccEmail))
        {
          List<string> ccEmailList = new List<string>();
          if (ccEmail.Contains(";"))
          {
            ccEmailList = ccEmail.Split(';').ToList();
          }
          else
          {
            ccEmailList.Add(ccEmail);
          }

          foreach (var email2 in ccEmailList)
          {
            Email.SendFormattedEmail(context, email2, emailSubject, s3, orderDetailId, portalId, out errorMessage);
          }
        }

        return Email.SendFormattedEmail(context, email, emailSubject, s3, orderDetailId, portalId, out errorMessage);
      }
      errorMessage = string.Empty;
      return true;
    }

    /// <summary>
    /// Sends email to the relevant email address when an orderdetail status has changed.
    /// </summary>
    /// <param name="context"></param>
    /// <param name="orderDetailId"></param>
    /// <param name="statusId"></param>
    /// <param name="portalId"></param>
    /// <param name="userId"></param>
    /// <param name="errorMessage"></param>
    /// <returns></returns>
    public static bool SendSingleOrderPlacedEmail(SkylineEntities context, Guid orderDetailId, Guid statusId, Guid portalId, Guid userId, string shortOrderId, string emailTable, out string errorMessage)
    {
      // Follows the same flow as SendOrderPlacedEmail, except that emailTable is appended to the
      // body before the portal template is applied.
      OrderDetailStatusEntity status = OrderDetailStatusManager.GetStatusEntity(statusId);
      if (status.EmailUser)
      {
        string email = UserManager.Get(userId).Email;
        string emailContent = status.EmailContent;
        string emailSubject = Email.ReplaceFieldVariables(context, status.EmailSubject, orderDetailId);

        CultureInfo info = CultureInfo.CurrentCulture;
        if (emailContent == string.Empty)
        {
          emailContent = TranslateStatusEmailMessage(portalId, info.TwoLetterISOLanguageName, info.Name);
        }

        if (emailSubject == string.Empty)
        {
          emailSubject = TranslateStatusEmailSubject(portalId, info.TwoLetterISOLanguageName, info.Name);
        }
        // The table is appended after the fallback, so a status without content still sends the
        // translated message followed by the table.
        emailContent = emailContent + emailTable;
        string s3 = EmailTemplateManager.ApplyTemplateToEmail(portalId, emailContent);

        // look for secondary email addresses
        string ccEmail = context.OrderDetailStatusCClists
                                .Where(odscc => odscc.OrderDetailStatusId == statusId)
                                .Select(odscc => odscc.CClist)
                                .FirstOrDefault();

        if (!string.IsNullOrEmpty(ccEmail))
        {
          List<string> ccEmailList = new List<string>();
          if (ccEmail.Contains(";"))
          {
            ccEmailList = ccEmail.Split(';').ToList();
          }
          else
          {
            ccEmailList.Add(ccEmail);
          }

          foreach (var email2 in ccEmailList)
          {
            Email.SendFormattedEmail(context, email2, emailSubject, s3, orderDetailId, portalId, out errorMessage);
          }
        }

        return Email.SendFormattedEmail(context, email, emailSubject, s3, orderDetailId, portalId, out errorMessage);
      }
      errorMessage = string.Empty;
      return true;
    }

    /// <summary>
    /// Translates the Status Email body into the user's current culture language & subculture
    /// </summary>
    /// <param name="portalId"></param>
    /// <param name="culture"></param>
    /// <param name="subculture"></param>
    /// <returns></returns>
    private static string TranslateStatusEmailMessage(Guid portalId, string culture, string subculture)
    {

      string urlStr = ((WebsiteEntity)WebsiteManager.GetWebsites(portalId)[0]).Url;

      return string.Format(ResourceStrings.TranslateValue(portalId, "OrderStatuses", "OrderStatusChangedEmail", culture, subculture, "email", "The Status has changed on your order! Please go to <a href='{0}'>{0}</a> to view."), "http://" + urlStr + "/orders.aspx");
    }

    /// <summary>
    /// Translates the Status Email's subject into the user's current culture language & subculture
    /// </summary>
    /// <param name="portalId"></param>
    /// <param name="culture"></param>
    /// <param name="subculture"></param>
    /// <returns></returns>
    private static string TranslateStatusEmailSubject(Guid portalId, string culture, string subculture)
    {
      // ResourceStrings is asked for the translated subject, and the given text is the default it
      // falls back to.
      return ResourceStrings.TranslateValue(portalId, "OrderStatuses", "OrderStatusChangedEmailSubject", culture, subculture, "email", "From Skyline.");
    }

    /// <summary>
    /// Moves the basket to Order Status Tracking.
    /// </summary>
    /// <param name="orderId">The Id of the order</param>
    /// <param name="portalId">prtalId so the timezone can be adjusted</param>
    /// <param name="initialStatus">The lowest order status for the status tracking</param>
    public static void AddToOrderTracking(Guid orderId, Guid portalId, Guid initialStatus, string userEmail, string roleNames, string roleDescriptions, Guid userId, SkylineEntities context)
    {
      // Each stored detail of the order gets a job ticket tracking row and a status tracking row.
      // Billing fields are read through the context by detail id, and the detail must be found
      // there, because queryResult is used without a null check.
      foreach (OrderDetailEntity orderDetail in OrderManager.GetOrderDetailsWithoutXml(orderId))
      {
        var query = context.OrderDetails.Where(od => od.OrderDetailId == orderDetail.OrderDetailId);
        var queryResult = query.Select(od => new
        {
          od.BillingCode,
          od.BillingCodeName,
          od.BillingCodeDescription
        })
        .FirstOrDefault();

        // A detail without a status is tracked with initialStatus. This changes only the in-memory
        // entity, which is not saved here.
        if (orderDetail.OrderDetailStatusId == null)
        {
          orderDetail.OrderDetailStatusId = initialStatus;
        }


        // A null price is tracked as 0.
        decimal itemPrice = orderDetail.Price ?? 0;

        // add the order details to the Job Ticket
        TrackingManager.AddJobTicketTrackingInfo(orderDetail.OrderDetailId,
                                                 orderDetail.OrderDetailStatusId.Value,
                                                 userId,
                                                 portalId,
                                                 orderId,
                                                 orderDetail.JdfPdfName,
                                                 orderDetail.JdfDocumentName,
                                                 orderDetail.JdfDescriptiveName,
                                                 orderDetail.JdfNumberOfPages,
                                                 orderDetail.JdfDocumentQuantity,
                                                 orderDetail.JdfDateRequired,
                                                 orderDetail.JdfDocumentBodyPrinterType,
                                                 orderDetail.JdfDocumentBodyMediaName,
                                                 orderDetail.JdfDocumentBodyFrontCoating,
                                                 orderDetail.JdfDocumentBodyBackCoating,
                                                 orderDetail.JdfDocumentBodyMediaType,
                                                 orderDetail.JdfDocumentBodyMediaColour,
                                                 orderDetail.JdfDocumentBodyMediaOpacity,
                                                 orderDetail.JdfDocumentBodyMediaWeight,
                                                 orderDetail.JdfDocumentBodyFinishedSize,
                                                 orderDetail.JdfDocumentBodyNumUp,
                                                 orderDetail.JdfDocumentBodyPrintedSides,
                                                 orderDetail.JdfDocumentBodyProductionType,
                                                 orderDetail.JdfDocumentBodyLaminated,
                                                 orderDetail.JdfFrontCoverMediaName,
                                                 orderDetail.JdfFrontCoverMediaType,
                                                 orderDetail.JdfFrontCoverMediaColour,
                                                 orderDetail.JdfFrontCoverMediaOpacity,
                                                 orderDetail.JdfFrontCoverMediaWeight,
                                                 orderDetail.JdfFrontFinishedSize,
                                                 orderDetail.JdfFrontCoverNumUp,
                                                 orderDetail.JdfFrontCoverProductionType,
                                                 orderDetail.JdfFrontCoverLaminated,
                                                 orderDetail.JdfFrontCoverFrontCoating,
                                                 orderDetail.JdfFrontCoverBackCoating,
                                                 orderDetail.JdfFrontCoverPrintedSides,
                                                 orderDetail.JdfFrontCoverPrinterType,
                                                 orderDetail.JdfBackCoverFrontCoating,
                                                 orderDetail.JdfBackCoverBackCoating,
                                                 orderDetail.JdfBackCoverPrintedSides,
                                                 orderDetail.JdfBackCoverPrinterType,
                                                 orderDetail.JdfBackCoverMediaName,
                                                 orderDetail.JdfBackCoverMediaType,
                                                 orderDetail.JdfBackCoverMediaColour,
                                                 orderDetail.JdfBackCoverMediaOpacity,
                                                 orderDetail.JdfBackCoverMediaWeight,
                                                 orderDetail.JdfBackCoverFinishedSize,
                                                 orderDetail.JdfBackCoverNumUp,
                                                 orderDetail.JdfBackCoverProductionType,
                                                 orderDetail.JdfBackCoverLaminated,
                                                 orderDetail.JdfHoleType,
                                                 orderDetail.JdfScaling,
                                                 orderDetail.JdfFolding,
                                                 orderDetail.JdfStapling,
                                                 orderDetail.JdfHolePunch,
                                                 orderDetail.JdfBindingType,
                                                 orderDetail.JdfBindingSide,
                                                 orderDetail.JdfBindingSaddleStitchStaples,
                                                 orderDetail.JdfBindingSideStitchStaples,
                                                 orderDetail.JdfPriority,
                                                 orderDetail.JdfDeliveryMethod,
                                                 queryResult.BillingCode,
                                                 queryResult.BillingCodeName,
                                                 queryResult.BillingCodeDescription,
                                                 orderDetail.JdfCustomerCompanyName,
                                                 orderDetail.JdfDocumentUserNotes,
                                                 itemPrice,
                                                 string.Empty,
                                                 orderDetail.JdfStreet,
                                                 orderDetail.JdfCity,
                                                 orderDetail.JdfRegion,
                                                 orderDetail.JdfPostcode,
                                                 orderDetail.JdfCustomerNamePrefix,
                                                 orderDetail.JdfCustomerFirstName,
                                                 orderDetail.JdfCustomerFamilyName,
                                                 orderDetail.JdfPhoneNumber,
                                                 userEmail,
                                                 orderDetail.JdfDocumentBodyPrePunchedHoles,
                                                 orderDetail.JdfFrontCoverPrePunchedHoles,
                                                 orderDetail.JdfBackCoverPrePunchedHoles,
                                                 roleNames,
                                                 roleDescriptions,
                                                 orderDetail.JdfTotalNumberOfPages,
                                                 orderDetail.JdfEquitracFinishingType,
                                                 orderDetail.JdfEquitracPaperSize,
                                                 context);

        // Each status row records the portal's local time and initialStatus. This holds even for
        // details whose own status differs, such as paper copies that CreateOrder set to awaiting
        // originals.
        DateTime localDateTime = DocumentManager.LocalDateTime(portalId, context);
        OrderStatusTrackingManager.AddOrderStatusTracking(orderDetail.OrderDetailId,
                                                          initialStatus,
                                                          null,
                                                          null,
                                                          localDateTime);
      }
    }//method

    /// <summary>
    /// Gets the initial current values when the order is placed.
    /// </summary>
    /// <param name="orderId"></param>
    private static void AddAllCurrentTrackingItems(Guid orderId)
    {
      // For each detail, passes the latest job ticket tracking id, the order-level price tracking
      // id (which may be null) and the latest status tracking id to AddAllCurrentTrackingValues. A
      // detail without status tracking throws on .Value.
      HelperClasses.EntityCollection entities = OrderManager.GetOrderDetailsWithoutXml(orderId);
      Guid? trackingId = TrackingManager.GetLatestOrderPriceTrackingIdForOrder(orderId);

      foreach (OrderDetailEntity orderDetail in entities)
      {
        Guid latestTrackingIdForOrderDetail = TrackingManager.GetLatestTrackingIdForOrderDetail(orderDetail.OrderDetailId);
        int orderStatusTrackingId = OrderStatusTrackingManager.GetLatestTrackingIdForOrderDetail(orderDetail.OrderDetailId).Value;

        TrackingManager.AddAllCurrentTrackingValues(orderDetail.OrderDetailId,
                                                    orderId,
                                                    latestTrackingIdForOrderDetail,
                                                    trackingId,
                                                    orderStatusTrackingId);
      }
    }

    /// <summary>
    /// Gets a collection of basket items containing the document or product when it is a paper copy (no documentId set)
    /// </summary>
    /// <param name="userId"></param>
    /// <returns>A collection of basket items</returns>
    public static HelperClasses.EntityCollection GetBasket(Guid userId)
    {
      // The options XML of documents and products is left out of the prefetch, so those fields are
      // not loaded on the returned graph.
      ExcludeIncludeFieldsList excludedDocumentFields = new ExcludeIncludeFieldsList();
      excludedDocumentFields.Add(DocumentFields.ProductXml);

      ExcludeIncludeFieldsList excludedProductFields = new ExcludeIncludeFieldsList();
      excludedProductFields.Add(ProductFields.ProductXml);

      EntityCollection basket = new EntityCollection(new BasketItemEntityFactory());
      IRelationPredicateBucket filter = new RelationPredicateBucket();
      PredicateExpression pe = new PredicateExpression();
      // The filter is by user only, joined through the basket, so items from the user's baskets on
      // every portal are returned.
      pe.Add(BasketFields.UserId == userId);

      filter.Relations.Add(BasketItemEntity.Relations.BasketEntityUsingBasketId);
      filter.Relations.Add(BasketItemEntity.Relations.ProductEntityUsingProductId);
      filter.PredicateExpression.Add(pe);

      IPrefetchPath2 path = new PrefetchPath2((int)EntityType.BasketItemEntity);
      path.Add(BasketItemEntity.PrefetchPathBasket);
      path.Add(BasketItemEntity.PrefetchPathDocument, excludedDocumentFields);
      path.Add(BasketItemEntity.PrefetchPathProduct, excludedProductFields);

      using (var adapter = new DataAccessAdapter())
      {
        adapter.FetchEntityCollection(basket, filter, path);
      }

      return basket;
    }

    /// <summary>
    /// Builds display rows for all items in any basket of the user. Page count and quantity are
    /// read from each item's JDF, and names come from the document and product tables.
    /// </summary>
    public static List<BasketItems> GetBasket(Guid userId, SkylineEntities context)
    {
      List<BasketItems> basketItemsList = new List<BasketItems>();

      var basketItems2 = from b in context.Baskets
                         join bi in context.BasketItems
                             on b.BasketId equals bi.BasketId
                         where b.UserId == userId
                         select bi;

      foreach (var bi in basketItems2.ToList())
      {
        BasketItems basketItem = new BasketItems();

        Guid? documentId = bi.DocumentId;
        Guid? productId = bi.ProductId;
        string jdf = bi.Jdf;

        // JDF related to this basket. Get the reader pageCount as this holds the number of pages in a document
        XmlDocument jdfDoc = new XmlDocument();
        // Every item needs a JDF that parses, because null or invalid XML throws.
        jdfDoc.LoadXml(jdf);
        int pages, quantity;
        // A failed TryParse, including on the empty string that GetNodeAttribute returns for a
        // missing attribute, leaves the count at 0.
        Int32.TryParse(GetNodeAttribute(jdfDoc, "/JDF/ResourcePool/Component/@ReaderPageCount"), out pages);

        Int32.TryParse(GetNodeAttribute(jdfDoc, "/JDF/ResourceLinkPool/ComponentLink/@Amount"), out quantity);

        // Paper copies have no DocumentId, so no document is found and the name falls back to the
        // descriptive name of the OutputComponent in the JDF.
        basketItem.DocumentName = context.Documents
                                       .Where(d => d.DocumentId == documentId)
                                       .Select(d => d.FileName)
                                       .FirstOrDefault();

        // get the document name from the component if it has no filename
        if (string.IsNullOrEmpty(basketItem.DocumentName))
        {
          basketItem.DocumentName = GetNodeAttribute(jdfDoc, "/JDF/ResourcePool/Component[@ID='OutputComponent']/@DescriptiveName");
        }

        basketItem.ItemId = bi.ItemId;

        basketItem.ProductName = context.Products
                                        .Where(p => p.ProductId == productId)
                                        .Select(p => p.Name)
                                        .FirstOrDefault();

        basketItem.Price = bi.Price;
        basketItem.Pages = pages;
        basketItem.Quantity = quantity;
        basketItem.ProductXml = bi.ProductXml;
        basketItem.Jdf = bi.Jdf;

        basketItemsList.Add(basketItem);
      }//foreach

      return basketItemsList;
    }

    /// <summary>
    /// Retrieve an xml attribute from an XmlDocument 
    /// </summary>
    /// <param name="doc">xmldocument</param>
    /// <param name="attrib">attribute name</param>
    /// <returns>string value of the attribute</returns>
    public static string GetNodeAttribute(XmlDocument doc, string attrib)
    {
      // attrib is any XPath expression, and the first matching node's Value is returned. On a JDF
      // whose first ComponentLink has Amount="25", "/JDF/ResourceLinkPool/ComponentLink/@Amount"
      // returns "25", while an expression that matches nothing returns an empty string.
      XmlNode attribNode = doc.SelectSingleNode(attrib);
      if (attribNode != null)
        return attribNode.Value;
      else
        return string.Empty;
    }//method

    /// <summary>
    /// Delete orders never confirmed
    /// </summary>
    /// <param name="orderId"></param>
    public static void DeleteUnconfirmedOrder(Guid orderId)
    {
      // The order's tracking rows are removed before the order itself.
      TrackingManager.DeleteAllTrackingInfoForOrder(orderId);
      OrderManager.DeleteOrder(orderId);
    }//method

    /// <summary>
    /// Flags an order as confirmed
    /// </summary>
    /// <param name="orderId"></param>
    public static void SetOrderConfirmed(Guid orderId)
    {
      // Opens its own context, and the order must exist, since the result of GetOrder is used
      // directly.
      using (SkylineEntities context = new SkylineEntities())
      {
        OrderManager.GetOrder(orderId, context).PendingConfirmation = false;
        context.SaveChanges();
      }
    }//method

    /// <summary>
    /// Update the awaiting payment and payment received status for a given order
    /// </summary>
    /// <param name="awaitingPayment"></param>
    /// <param name="paymentReceived"></param>
    /// <param name="orderId"></param>
    /// <param name="paymentStatus"></param>
    /// <param name="txnId"></param>
    public static void SetOrderPaymentConfirmedStatus(bool awaitingPayment, bool paymentReceived, Guid orderId, string paymentStatus, string txnId)
    {
      using (SkylineEntities context = new SkylineEntities())
      {
        Order order = OrderManager.GetOrder(orderId, context);

        // All four payment fields are replaced together and committed in one save.
        order.AwaitingPayment = awaitingPayment;
        order.PaymentReceived = paymentReceived;
        order.PaymentStatus = paymentStatus;
        order.PayPalTxnID = txnId;

        context.SaveChanges();
      }
    }

    /// <summary>
    /// Gets any saved baskets for the given user
    /// </summary>
    /// <param name="userId"></param>
    /// <returns></returns>
    public static HelperClasses.EntityCollection GetUserBasketIds(Guid userId)
    {
      // Returns whole basket entities rather than bare ids, one for each portal where the user has
      // a basket.
      EntityCollection basket = new EntityCollection(new BasketEntityFactory());
      IRelationPredicateBucket bucket = new RelationPredicateBucket();
      PredicateExpression pe = new PredicateExpression();
      pe.Add(BasketFields.UserId == userId);
      bucket.PredicateExpression.Add(pe);

      using (var adapter = new DataAccessAdapter())
      {
        adapter.FetchEntityCollection(basket, bucket);
      }

      return basket;
    }//method

    /// <summary>
    /// Gets a Basket Item for the given Id
    /// </summary>
    /// <param name="basketItemId"> The unique identifier of the basket item</param>
    /// <returns>An instance of a basket item entity</returns>
    public static BasketItemEntity GetBasketItem(Guid basketItemId)
    {
      // Fetches the item by primary key with its document prefetched. EditBasketItem and the
      // update methods further down all start from this fetch.
      BasketItemEntity retval = new BasketItemEntity(basketItemId);
      IPrefetchPath2 path = new PrefetchPath2((int)EntityType.BasketItemEntity);
      path.Add(BasketItemEntity.PrefetchPathDocument);

      using (var adapter = new DataAccessAdapter())
      {
        adapter.FetchEntity(retval, path);
      }
      return retval;
    }//method

    public static List<BasketItem> GetBasketItems(Guid basketId, SkylineEntities context)
    {
      return context.BasketItems
                    .Where(bi => bi.BasketId == basketId)
                    .ToList();
    }

    /// <summary>
    /// Delete an entity
    /// </summary>
    /// <param name="itemId"></param>
    public static void Delete(Guid itemId)
    {
      // The item is deleted through the adapter first, and its additional field rows are deleted
      // afterwards through the context. The two steps are separate, so a failure in the second
      // leaves the item deleted.
      DataAccessAdapter deleteadapter = new DataAccessAdapter();
      BasketItemEntity basket = new BasketItemEntity(itemId);
      deleteadapter.FetchEntity(basket);
      deleteadapter.DeleteEntity(basket);


      using (SkylineEntities context = new SkylineEntities())
      {
        var basketItemAdditionalFields = context.BasketItemAdditionalFields
          .Where(biafs => biafs.BasketId == itemId);

        // Any runs the query once and the loop runs it again to load the rows. When there are no
        // rows, no save is made.
        if (basketItemAdditionalFields.Any())
        {
          foreach (BasketItemAdditionalField biaf in basketItemAdditionalFields)
          {
            context.BasketItemAdditionalFields.Remove(biaf);
          }
          context.SaveChanges();
        }

      }

    }//method

    /// <summary>
    /// Delete all baskets
    /// </summary>
    /// <param name="portalId"></param>
    public static void DeletePortalBaskets(Guid portalId)
    {
      // For each basket on the portal, all of its items are deleted in one direct delete built
      // from GetItemBucket, and then the basket entity itself is deleted, all on one adapter.
      EntityCollection baskets = new EntityCollection(new BasketEntityFactory());
      IRelationPredicateBucket bucket = new RelationPredicateBucket();
      PredicateExpression pe = new PredicateExpression();
      pe.Add(BasketFields.PortalId == portalId);
      bucket.PredicateExpression.Add(pe);

      using (var adapter = new DataAccessAdapter())
      {
        adapter.FetchEntityCollection(baskets, bucket);
        foreach (BasketEntity basket in baskets)
        {
          // delete the bucket
          adapter.DeleteEntitiesDirectly("BasketItemEntity", GetItemBucket(basket.BasketId));
          adapter.DeleteEntity(basket);
        }
      }
    }//method

    /// <summary>
    /// Gets a relation predicate bucket for the basket
    /// </summary>
    /// <param name="basketId">The basket to fetch</param>
    /// <returns></returns>
    private static IRelationPredicateBucket GetItemBucket(Guid basketId)
    {
      // The predicate selects every basket item whose BasketId equals the given basket id.
      RelationPredicateBucket itemBucket = new RelationPredicateBucket();
      PredicateExpression pe = new PredicateExpression();
      pe.Add(BasketItemFields.BasketId == basketId);
      itemBucket.PredicateExpression.Add(pe);
      return itemBucket;
    }

    /// <summary>
    /// Gets the number of documents in the current users basket
    /// </summary>
    /// <param name="userid"></param>
    /// <returns></returns>
    public static int GetBasketCount(Guid userid)
    {
      // The basket is fetched through the filter for its UserId unique constraint, with its items
      // prefetched, and the number of those items is returned.
      BasketEntity basket = new BasketEntity();
      basket.UserId = userid;
      IPrefetchPath2 path = new PrefetchPath2((int)EntityType.BasketEntity);
      path.Add(BasketEntity.PrefetchPathBasketItem);

      using (var adapter = new DataAccessAdapter())
      {
        adapter.FetchEntityUsingUniqueConstraint(basket, basket.ConstructFilterForUCUserId(), path);
        return basket.BasketItem.Count;
      }
    }//method

    /// <summary>
    /// Called to edit the item from basket when the user clicks edit after the ticket has been created.
    /// </summary>
    /// <param name="itemId"></param>
    /// <param name="jdf"></param>
    /// <param name="productXml"></param>
    public static Guid EditBasketItem(Guid itemId, string jdf, string productXml, Guid userId)
    {
      // save the jdf to the temp memory (e.g. entity)
      BasketItemEntity basketItem = GetBasketItem(itemId);

      // Creates a second BasketItem for copying stored JDF values
      BasketItemEntity storedBasketItem = GetBasketItem(itemId);
      // Two separate fetches of the same item are taken: one is edited, and the other keeps the
      // stored JDF values. The item must have a document, since DocumentId.Value throws for a
      // paper copy.
      DocumentEntity document = DocumentManager.GetDocument(basketItem.DocumentId.Value);

      Guid value = basketItem.ItemId;
      // The edited entity is fetched again on this adapter before the new JDF and options are
      // written over it.
      using (var adapter = new DataAccessAdapter())
      {
        // get it
        adapter.FetchEntity(basketItem);

        // update the Jdf
        basketItem.Jdf = jdf;
        basketItem.ProductXml = productXml;

        // copy the following JDF values from the stored instance
        RestoreSavedJdfValues(basketItem, storedBasketItem);

        // get the quantity from a new jdf, a value of 0 means no entry was made, do not change quantity
        XmlDocument jdfDom = new XmlDocument();
        jdfDom.LoadXml(jdf);
        // The new JDF's quantity overrides the restored quantity only when it is positive. A
        // stored 5 with Amount="10" becomes 10, while Amount="0" or a missing Amount keeps 5, and
        // a non-numeric Amount makes Convert.ToInt32 throw.
        XmlElement ComponentLink = (XmlElement)jdfDom.SelectSingleNode("/JDF/ResourceLinkPool/ComponentLink[@rRef='OutputComponent']");

        if (ComponentLink != null)
        {
          string quantity = ComponentLink.GetAttribute("Amount");
          if (!String.IsNullOrEmpty(quantity))
          {
            int q = Convert.ToInt32(quantity);
            if (q > 0)
            {
              basketItem.JdfDocumentQuantity = q;
            }
          }
        }

        // update the product xml in the document
        // as long as the item being edited is by the same user who uploaded it
        if (userId.Equals(document.UploadedBy))
        {
          // The document's saved options and product are updated only when the editing user is the
          // one who uploaded it. Otherwise, only the basket item changes.
          document.ProductXml = productXml;
          document.ProductId = basketItem.ProductId;
          adapter.SaveEntity(document);
        }
        // save it all
        adapter.SaveEntity(basketItem);
      }
      // The id captured before the edits is returned.
      return value;
    }//method

    /// <summary>
    /// Syncs paper document name from StoredJdf with current JDF
    /// </summary>
    /// <param name="basketItem"></param>
    /// <param name="storedBasketItem"></param>
    public static void RestoreSavedJdfValues(BasketItemEntity basketItem, BasketItemEntity storedBasketItem)
    {
      // Copies the document name, quantity, descriptive name and page count from the stored copy,
      // so replacing or regenerating the JDF leaves these four fields at their stored values.
      basketItem.JdfDocumentName = storedBasketItem.JdfDocumentName;

      // sync the quantity field
      basketItem.JdfDocumentQuantity = storedBasketItem.JdfDocumentQuantity;

      // sync the job name
      basketItem.JdfDescriptiveName = storedBasketItem.JdfDescriptiveName;
      // and sync the page count
      basketItem.JdfNumberOfPages = storedBasketItem.JdfNumberOfPages;
    }//method

    /// <summary>
    /// Updates the Jdf and Xml parts of the basket after changing an option whilst the user is on the order form
    /// </summary>
    /// <param name="nodes">The updated nodes</param>
    public static void RefreshBasketJdf(XmlNodeList nodes, string partTypeXpath, string jdfTemplate, Guid userId)
    {
      // For each item in the user's baskets on every portal, merges the changed nodes into the
      // options XML, rebuilds the JDF from jdfTemplate and saves the item. A fresh fetch of the
      // item supplies the four stored JDF fields.
      foreach (BasketItemEntity basketEntity in GetBasket(userId))
      {
        BasketItemEntity basketItem = GetBasketItem(basketEntity.ItemId);

        string productXml = basketEntity.ProductXml;

        // ProductXml is read through Length, so it must not be null, and items with empty options
        // are skipped.
        if (productXml.Length > 0)
        {
          XmlDocument doc = new XmlDocument();
          doc.LoadXml(productXml);

          // The XML is parsed first, so invalid options throw, and a document without child nodes
          // is left alone.
          if (doc.HasChildNodes)
          {

            string newProductXml = XmlHelper.updateJdfNodes(productXml, partTypeXpath, nodes);

            // A null from updateJdfNodes leaves the item unchanged.
            if (newProductXml != null)
            {
              string jdf = Jdf.Manager.GetJDF(newProductXml, jdfTemplate);
              basketEntity.ProductXml = newProductXml;
              basketEntity.Jdf = jdf;
              // save the page counts
              RestoreSavedJdfValues(basketEntity, basketItem);

              // save the whole thing
              UpdateItem(basketEntity);
            }
          }
        }
      }//foreach
    }//method

    /// <summary>
    /// Saves the changes to the basket entity
    /// </summary>
    /// <param name="basketItem"></param>
    public static void UpdateItem(BasketItemEntity basketItem)
    {
      // Saves through a new adapter without a refetch. The quantity, price and refresh methods all
      // save through here.
      using (var adapter = new DataAccessAdapter())
      {
        adapter.SaveEntity(basketItem);
      }
    }//method

    /// <summary>
    /// Updates the quantity of the item in the current basket
    /// </summary>
    /// <param name="itemId">The item to update</param>
    /// <param name="quantity">The new quantity</param>
    public static void UpdateItemQuantity(Guid itemId, int quantity)
    {
      BasketItemEntity basketItem = GetBasketItem(itemId);
      // Only the quantity field changes, and the stored JDF text is not rewritten to match.
      basketItem.JdfDocumentQuantity = quantity;
      UpdateItem(basketItem);
    }//method

    /// <summary>
    /// Updates the price of the item in the current basket
    /// </summary>
    /// <param name="itemId">The item to update</param>
    /// <param name="price">The new price</param>
    public static void UpdateItemPrice(Guid itemId, decimal price)
    {
      BasketItemEntity basketItem = GetBasketItem(itemId);
      // Only the price field changes, and the stored JDF and options stay as they are.
      basketItem.Price = price;
      UpdateItem(basketItem);
    }//method

    /// <summary>
    /// Updates a users the Billing Code section of their basket
    /// </summary>
    /// <param name="userId"></param>
    /// <param name="billingCode"></param>
    /// <param name="billingCodeName"></param>
    /// <param name="billingCodeDescription"></param>
    /// <param name="portalId"></param>
    /// <param name="context"></param>
    public static void UpdateBillingCodeInformation(Guid userId, string billingCode, string billingCodeName, string billingCodeDescription, Guid portalId, SkylineEntities context)
    {
      // Writes the billing code, name and description onto every item of the user's basket for
      // this portal. CreateOrder copies them onto each order detail, and AddToOrderTracking passes
      // them on to job ticket tracking; an empty basket changes nothing.
      List<BasketItem> basketItems = GetBasketItems(UserManager.UserBasketId(userId, portalId), context);

      foreach (var item in basketItems)
      {
        item.BillingCode = billingCode;
        item.BillingCodeName = billingCodeName;
        item.BillingCodeDescription = billingCodeDescription;

        // The save runs once per item, so earlier items stay committed if a later save fails.
        context.SaveChanges();
      }
    }


    /// <summary>
    /// Saves the required date for an order.
    /// </summary>
    /// <param name="selectedDate">The selected date to save to an order's JdfDateRequired</param>
    /// <param name="orderId">The Id of the order to set the date to</param>
    public static void SetDateRequired(DateTime selectedDate, Guid orderId, SkylineEntities context)
    {
      // Sets DateRequired on every job ticket tracking row reached through the order's details,
      // and commits them all in one save.
      var query = from o in context.Orders
                  join od in context.OrderDetails
                      on o.OrderId equals od.OrderId
                  join jtt in context.JobTicketTrackings
                      on od.OrderDetailId equals jtt.OrderDetailId
                  where o.OrderId == orderId
                  select jtt;

      foreach (var item in query)
      {
        item.DateRequired = selectedDate;
      }
      context.SaveChanges();
    }

    /// <summary>
    /// Prices the additional field rows of every detail whose order has this short number.
    /// CreateOrder can reuse a short number for a reorder, so details of several orders may match,
    /// and the inner join leaves out details without a matching product.
    /// </summary>
    public static string SaveAdditionalOrderPrice(string ordernumber, Guid portalId, SkylineEntities context)
    {
      decimal additonalPrice = 0;
      string errorMessage = string.Empty;


      //Join Order, OrderDetail and Product based on orderNumber parameter
      List<OrderItems> orderItems = context.Orders
                                           .Where(o => o.ShortOrderId == ordernumber)
                                           .Join(context.OrderDetails,
                                           o => o.OrderId,
                                           od => od.OrderId,
                                           (o, od) => new { o, od })
                                           .Join(context.Products,
                                               h => h.od.ProductID,
                                               p => p.ProductId,
                                               (h, p) => new OrderItems
                                               {
                                                 OrderDetailId = h.od.OrderDetailId,
                                                 ProductName = p.Name
                                               }
                                           ).ToList();//Result to a list
      Logging.DebugLog("orderItems count = " + orderItems.Count);

      //Loop list to update AdditionalFieldsOrder
      foreach (var orderItem in orderItems)
      {
        var orderDetailId = orderItem.OrderDetailId;

        Logging.DebugLog("orderDetailId = " + orderDetailId);

        Logging.DebugLog("Calling CalculateAdditionalFieldsPrices(" + orderDetailId + ")");

        //Get details of additional fields for current order detail id
        List<AdditionalPriceDetails> additionalPriceDetails = GetAdditionalFieldsDetails(orderDetailId, portalId, context, out errorMessage);

        // A pricing error returns the message at once and skips the final save, so none of the
        // prices set in this call are committed.
        if (!string.IsNullOrEmpty(errorMessage))
        {
          Logging.ErrorLog("BasketManager", "GetAdditionalPrice", errorMessage);
          return errorMessage;
        }
        Logging.DebugLog("BasketManager", "GetAdditionalPrice", "additionalPriceDetails count = " + additionalPriceDetails.Count);

        //loop list to save orderprice
        foreach (var t in additionalPriceDetails)
        {
          string itemName = t.ItemName;
          var additionalFieldId = t.AdditionalFieldId;

          Logging.DebugLog("BasketManager", "GetAdditionalPrice", "itemName = '" + itemName + "'");
          // Entries without a name or a price are skipped; unticked checkboxes, for example, come
          // back from GetCostPerOrder with a null name.
          if (itemName == null)
          {
            Logging.DebugLog("BasketManager", "GetAdditionalPrice", "Skipping this item because the additionalPriceDetail.ItemName for additionalFieldId '" + additionalFieldId + "' is NULL");
            continue;
          }

          double? itemPrice = t.ItemPrice;
          Logging.DebugLog("itemPrice = '" + itemPrice + "'");
          if (itemPrice == null)
          {
            Logging.DebugLog("BasketManager", "GetAdditionalPrice", "Skipping this item because the additionalPriceDetail.ItemPrice for additionalFieldId '" + additionalFieldId + "' is NULL");
            continue;
          }

          string productName = orderItem.ProductName;
          Logging.DebugLog("BasketManager", "GetAdditionalPrice", "productName = '" + productName + "'");

          string price = string.Empty;
          if (itemPrice != null)
          {
            price = string.Format("{0:0.00}", itemPrice);
            Logging.DebugLog("BasketManager", "GetAdditionalPrice", "price = '" + price + "'");

            // The AdditionalFieldsOrder row for this detail and field must exist, as
            // SaveAdditionalFields creates it. Its CostPerOrder and product name are overwritten.
            var additionalPrice = context.AdditionalFieldsOrders
                                         .Where(afo => afo.OrderDetailId == orderDetailId && afo.AdditionalFieldId == additionalFieldId)
                                         .FirstOrDefault();

            additionalPrice.CostPerOrder = (double?)itemPrice.Value;
            additionalPrice.ProductName = productName;

            additonalPrice = additonalPrice + (decimal)itemPrice.Value;


            Logging.DebugLog("BasketManager", "GetAdditionalPrice", "additonalPrice = '" + additonalPrice + "'");

          }

        }//loop
      }//loop

      //Save changes and return the (empty) error message
      context.SaveChanges();
      // On success, errorMessage holds the empty string from the last GetAdditionalFieldsDetails
      // call, or its initial value when no details matched.
      return errorMessage;
    }//method

    /// <summary>
    /// Builds one price entry for each stored additional field of the detail that has a field id.
    /// It stops at the first error and returns the entries built so far.
    /// </summary>
    private static List<AdditionalPriceDetails> GetAdditionalFieldsDetails(Guid orderdetailId, Guid portalId, SkylineEntities context, out string errorMessage)
    {
      List<AdditionalPriceDetails> additionalPriceDetailsList = new List<AdditionalPriceDetails>();

      try
      {
        AdditionalPriceDetails additionalPriceDetails = new AdditionalPriceDetails();

        List<AdditionalFieldsOrder> additonalFieldsOrders = context.AdditionalFieldsOrders
        .Where(afo => afo.OrderDetailId == orderdetailId)
        .ToList();

        // A detail with no additional fields returns an empty list and no error.
        if (!additonalFieldsOrders.Any())
        {
          errorMessage = string.Empty;
          return additionalPriceDetailsList;
        }

        foreach (var additionalFieldOrder in additonalFieldsOrders)
        {
          if (additionalFieldOrder != null)
          {
            Guid? additionalFieldId = additionalFieldOrder.AdditionalFieldId;
            Logging.DebugLog("BasketManager", "GetAdditionalFieldsDetails", "additionalFieldId = " + additionalFieldId);

            string additionalFieldName = additionalFieldOrder.AdditionalFieldName; ;
            Logging.DebugLog("BasketManager", "GetAdditionalFieldsDetails", "additionalFieldName = " + additionalFieldName);

            string additionalFieldValue = additionalFieldOrder.AdditionalFieldValue;
            Logging.DebugLog("BasketManager", "GetAdditionalFieldsDetails", "additionalFieldValue = " + additionalFieldValue);

            if (additionalFieldId.HasValue)
            {
              //Get Price details for the selected additional fienld
              string errorMessage2 = string.Empty;
              additionalPriceDetails = GetCostPerOrder(additionalFieldId, additionalFieldValue, additionalFieldName, portalId, context, out errorMessage2);

              if (!string.IsNullOrEmpty(errorMessage2))
              {
                errorMessage = errorMessage2;
                return additionalPriceDetailsList;
              }

              additionalPriceDetails.AdditionalFieldId = additionalFieldId.Value;

              additionalPriceDetailsList.Add(additionalPriceDetails);

            }//if
          }//if
          else
          {
            Logging.DebugLog("BasketManager", "GetAdditionalFieldsDetails", "additionalFieldOrder is NULL");
          }
        }//foreach
        errorMessage = string.Empty;
        return additionalPriceDetailsList;
      }
      catch (Exception ex)
      {
        // Exceptions are logged and turned into errorMessage, which takes the inner exception's
        // message when there is one.
        Logging.ErrorLog("BasketManager", "GetAdditionalFieldsDetails", ex.Message);
        if (ex.InnerException != null)
        {
          Logging.ErrorLog("BasketManager", "GetAdditionalFieldsDetails", ex.InnerException.Message);
          errorMessage = ex.InnerException.Message;
        }
        else
        {
          errorMessage = ex.Message;
        }

        return additionalPriceDetailsList;
      }

    }//method

    /// <summary>
    /// Looks up the field definition and prices the answer by control type. An unknown field id or
    /// an unhandled control type returns an entry with a null name and a null price, which
    /// SaveAdditionalOrderPrice skips.
    /// </summary>
    public static AdditionalPriceDetails GetCostPerOrder(Guid? additionalFieldId, string additionalFieldValue, string additionalFieldName, Guid portalId, SkylineEntities context, out string errorMessage2)
    {
      errorMessage2 = string.Empty;

      AdditionalPriceDetails additionalPriceDetails = new AdditionalPriceDetails();

      try
      {
        AdditionalField additionalField = context.AdditionalFields
        .Where(af => af.AdditionalFieldId == additionalFieldId)
        .FirstOrDefault();

        if (additionalField == null)
        {
          Logging.ErrorLog("BasketManager", "GetPriceDetails", "addtionalField is NULL for additionalFieldId: " + additionalFieldId);
          return additionalPriceDetails;
        }

        string controlType = additionalField.ControlType;
        int controlId = additionalField.ControlId;
        double? controlCostPerOrder = additionalField.CheckBoxCostPerOrder;

        switch (controlType)
        {
          // For a dropdown, the price is the CostPerOrder of the option whose portal, control and
          // Item text match the answer, and the answer becomes the name. When no option matches,
          // the price is null.
          case "dropdown":
            // get the selected option for this control
            double? costPerOrder = context.AdditionalDropdowns
                                          .Where(ad => ad.PortalId == portalId && ad.ControlId == controlId && ad.Item == additionalFieldValue)
                                          .Select(ad => ad.CostPerOrder)
                                          .FirstOrDefault();


            additionalPriceDetails.ItemPrice = costPerOrder;
            additionalPriceDetails.ItemName = additionalFieldValue;
            break;
          case "checkbox":
            // A checkbox answer of "true", in any case, charges the field's CheckBoxCostPerOrder
            // under the field's name, so "True" with a cost of 2.5 gives an ItemPrice of 2.5. Any
            // other answer gives a price of 0 and a null name.
            if (additionalFieldValue != null && additionalFieldValue.ToLower() == bool.TrueString.ToLower())
            {
              additionalPriceDetails.ItemPrice = controlCostPerOrder;
              additionalPriceDetails.ItemName = additionalFieldName;
            }
            else
            {
              additionalPriceDetails.ItemPrice = (double?)0;
              additionalPriceDetails.ItemName = null;
            }
            break;

        }//switch

      }//try
      catch (Exception ex)
      {
        Logging.ErrorLog("BasketManager", "GetPriceDetails", ex.Message);
        if (ex.InnerException != null)
        {
          errorMessage2 = ex.InnerException.Message;
          Logging.ErrorLog("BasketManager", "GetPriceDetails", "InnerException: " + errorMessage2);
        }
        else
        {
          errorMessage2 = ex.Message;
        }

        return additionalPriceDetails;
      }
      return additionalPriceDetails;
    }//method

    /// <summary>
    /// Replaces the order, delivery and priority prices together. A missing order is ignored
    /// without an error.
    /// </summary>
    public static void UpdateOrderPrice(Guid orderId, decimal orderPrice, decimal deliveryPrice, decimal prioriryPrice, SkylineEntities context)
    {
      Order order = context.Orders
                           .Where(o => o.OrderId == orderId)
                           .FirstOrDefault();

      if (order != null)
      {
        order.Price = orderPrice;
        order.DeliveryPrice = deliveryPrice;
        order.PriorityPrice = prioriryPrice;
        context.SaveChanges();
      }
    }
    #endregion
    /// <summary>
    /// Pairs an earlier order detail with the new detail that reorders it. CreateOrder collects
    /// these pairs for MoveHistoryAndNotes.
    /// </summary>
    private class ItemsToEdit
    {
      public Guid? previousOrderDetailId { get; set; }
      public Guid orderDetailId { get; set; }
    }//ItemsToEdit class

    /// <summary>
    /// Price entry for one additional field answer. ItemName and ItemPrice come from
    /// GetCostPerOrder, and GetAdditionalFieldsDetails fills in AdditionalFieldId afterwards.
    /// </summary>
    public class AdditionalPriceDetails
    {
      public string ItemName;
      public double? ItemPrice;
      public Guid AdditionalFieldId;
    }
    /// <summary>
    /// One order detail id with its product name, produced by the join in SaveAdditionalOrderPrice.
    /// </summary>
    public class OrderItems
    {
      public Guid OrderDetailId;
      public string ProductName;
    }
  }//class
}//namespace
