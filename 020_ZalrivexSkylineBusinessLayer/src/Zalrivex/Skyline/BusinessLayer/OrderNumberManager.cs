using System;
using SD.LLBLGen.Pro.ORMSupportClasses;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.SqlServerDataLayer;

namespace Zalrivex.Skyline.BusinessLayer
{
    /// <summary>
    /// The running order number of each portal (OrderNumber, one row per portal) and the short
    /// order ids made from it.
    /// </summary>
    public class OrderNumberManager
    {
        /// <summary>
        /// Takes the portal's next order number and writes it into the mask (the
        /// Ordering.OrderNumberMask setting): the first run of '#' is replaced by the number padded
        /// with zeros to the run's length, so "SKY-#####" gives "SKY-00042". A mask without '#' gets
        /// the number appended; no mask gives the plain number.
        /// </summary>
        public static string GetMaskedOrderNumber(Guid portalId, string mask)
        {
            int number = GetNextOrderNumber(portalId);

            if (string.IsNullOrEmpty(mask))
                return number.ToString();

            int start = mask.IndexOf('#');
            if (start < 0)
                return mask + number;

            int length = 0;
            while (start + length < mask.Length && mask[start + length] == '#')
                length++;

            return mask.Substring(0, start) + number.ToString().PadLeft(length, '0') + mask.Substring(start + length);
        }

        private static int GetNextOrderNumber(Guid portalId)
        {
            OrderNumberEntity orderNumber = new OrderNumberEntity(portalId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.StartTransaction(System.Data.IsolationLevel.Serializable, "OrderNumber");
                try
                {
                    // a portal without a row yet starts at 1
                    adapter.FetchEntity(orderNumber);
                    orderNumber.Number = orderNumber.Number + 1;
                    adapter.SaveEntity(orderNumber);
                    adapter.Commit();
                }
                catch
                {
                    adapter.Rollback();
                    throw;
                }
            }

            return orderNumber.Number;
        }

        /// <summary>
        /// Gets the last order number the portal gave, 0 when it has given none.
        /// </summary>
        public static int GetLastOrderNumber(Guid portalId)
        {
            OrderNumberEntity orderNumber = new OrderNumberEntity(portalId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntity(orderNumber);
            }

            return orderNumber.Number;
        }

        /// <summary>
        /// Sets the last order number of the portal (Admin_OrderNumber); the next order gets the one
        /// after it.
        /// </summary>
        public static void AddOrderNumber(Guid portalId, int lastOrderNumber)
        {
            OrderNumberEntity orderNumber = new OrderNumberEntity(portalId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntity(orderNumber);
                orderNumber.Number = lastOrderNumber;
                adapter.SaveEntity(orderNumber);
            }
        }

        /// <summary>
        /// Deletes the portal's order number row.
        /// </summary>
        public static void DeletePortalOrderNumber(Guid portalId)
        {
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(OrderNumberFields.PortalId == portalId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.DeleteEntitiesDirectly("OrderNumberEntity", bucket);
            }
        }
    }
}
