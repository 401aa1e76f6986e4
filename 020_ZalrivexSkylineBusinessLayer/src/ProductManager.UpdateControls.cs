using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.Linq;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.SqlServerDataLayer;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.FactoryClasses;
using SD.LLBLGen.Pro.ORMSupportClasses;
using System.Xml.Linq;
using Zalrivex.Skyline.Objects;

namespace Zalrivex.Skyline.BusinessLayer
{
    /// <summary>
    /// class that manages the business rules for PRODUCT MANIPULATION and interaction on the skyline site
    /// </summary>
    public partial class ProductManager
    {

        /// <summary>
        /// method that gets a custom PRODUCT CONTROL ITEM by control item guid
        /// </summary>
        /// <param name="controlItemId">guid to search for</param>
        /// <returns>entity that matches the provided guid</returns>
        public static ProductControlItemEntity GetProductControlItem(Guid controlItemId)
        {
            ProductControlItemEntity entity = new ProductControlItemEntity(controlItemId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntity(entity);
            }

            return entity;
        }

        /// <summary>
        /// method that gets a custom PRODUCT CONTROL ITEM by control item guid
        /// </summary>
        /// <param name="controlItemId">guid to search for</param>
        /// <returns>entity that matches the provided guid</returns>
        public static ProductControlItems GetProductControlItem(Guid controlItemId, SkylineEntities context)
        {
            // Only these four fields are projected into the returned object. The result is null
            // when no item has the given id.
            var query = (from pci in context.ProductControlItems
                         where pci.ControlItemId == controlItemId
                         select new ProductControlItems { ControlItemId = pci.ControlItemId, Name = pci.Name, ItemLocXML = pci.ItemLocXML, PortalId = pci.PortalId }
                            ).FirstOrDefault();

            return query;
        }

        /// <summary>
        /// method that gets a collection of custom PRODUCT CONTROL ITEM by control item guid
        /// </summary>
        /// <param name="portalId">guid to search for</param>
        /// <returns>entity collection that matches the provided guid</returns>
        public static EntityCollection GetControlItems(Guid? portalId)
        {
            EntityCollection entities = new EntityCollection(new ProductControlItemEntityFactory());

            RelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(ProductControlItemFields.PortalId == portalId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(entities, bucket);
            }

            return entities;
        }

        /// <summary>
        /// method that UPDATES a PRODUCT ELEMENT LOC XML by the guid of the element and the provided new xml
        /// </summary>
        /// <param name="elementId">guid of element</param>
        /// <param name="locXml">loc xml to save</param>
        /// <param name="context">database context</param>
        public static void UpdateElement(Guid elementId, string name, string type, string value, string customXpath, Guid? portalId, string locXml, SkylineEntities context)
        {
            var element = (from pe in context.ProductElements
                           where pe.ElementId == elementId
                           select pe).FirstOrDefault();

            element.Name = name;
            element.Type = type;
            element.Value = value;
            element.CustomXpath = customXpath;
            element.PortalId = portalId;
            element.ElementLocXml = locXml;

            // A pricing option linked to the element is kept in step with the element's name and
            // value. Only the first match is updated.
            var pricingOption = (from po in context.PricingOptions
                                 where po.ElementId == elementId
                                 select po).FirstOrDefault();

            if (pricingOption != null)
            {
                pricingOption.Name = name;
                pricingOption.Value = value;
            }



            // Exceptions from the save are passed on to the caller.
            try
            {
                context.SaveChanges();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// method that UPDATES a PRODUCT CONTROL with the provided caption and control xml
        /// </summary>
        /// <param name="controlId">guid of the control</param>
        /// <param name="caption">new caption of the control</param>
        /// <param name="controlXml">new control xml of the control</param>
        public static void UpdateControl(Guid controlId, string caption, string controlXml)
        {
            ProductControlEntity entity = new ProductControlEntity(controlId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntity(entity);

                entity.Caption = caption;
                entity.ControlXml = controlXml;

                adapter.SaveEntity(entity);
            }
        }

        /// <summary>
        /// method that UPDATES a PRODUCT CONTROL with the provided caption and control xml
        /// </summary>
        /// <param name="controlId">guid of the control</param>
        /// <param name="caption">new caption of the control</param>
        /// <param name="controlXml">new control xml of the control</param>
        public static void UpdateControl(Guid controlId, string caption, string controlXml, SkylineEntities context)
        {
            var entity = (from pc in context.ProductControls
                          where pc.ControlId == controlId
                          select pc).FirstOrDefault();

            // When no control has the given id, nothing is changed or saved.
            if (entity != null)
            {
                entity.Caption = caption;
                entity.ControlXML = controlXml;

                context.SaveChanges();
            }
        }

        /// <summary>
        /// method that UPDATES a PRODUCT ELEMENT CONTROL with the provided caption and control xml
        /// </summary>
        /// <param name="controlId">guid of the control</param>
        /// <param name="caption">new caption of the control</param>
        /// <param name="controlXml">new control xml of the control</param>
        public static void UpdateElementControl(Guid controlId, string caption, string controlXml)
        {
            ProductElementControlEntity entity = new ProductElementControlEntity(controlId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntity(entity);

                entity.Caption = caption;
                entity.ControlXml = controlXml;

                adapter.SaveEntity(entity);
            }
        }

        /// <summary>
        /// method that UPDATES a PRODUCT ELEMENT CONTROL with the provided caption and control xml
        /// </summary>
        /// <param name="controlId">guid of the control</param>
        /// <param name="caption">new caption of the control</param>
        /// <param name="controlXml">new control xml of the control</param>
        public static void UpdateElementControl(Guid controlId, string caption, string controlXml, SkylineEntities context)
        {
            var entity = (from pec in context.ProductElementControls
                          where pec.ElementControlId == controlId
                          select pec).FirstOrDefault();

            entity.Caption = caption;
            entity.ControlXML = controlXml;

            context.SaveChanges();
        }

        /// <summary>
        /// method that UPDATES a PRODUCT CONTROL ITEM with the provided item loc xml and name (for support items)
        /// </summary>
        /// <param name="controlItemId">guid of the control item</param>
        /// <param name="itemLocXml">item loc xml (or support item name) of the control item</param>
        public static Guid UpdateControlItem(Guid controlItemId, string itemLocXml, string name)
        {
            ProductControlItemEntity entity = new ProductControlItemEntity(controlItemId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntity(entity);

                // The name carries the support item name, and the loc XML is stored alongside it.
                entity.Name = name;
                entity.ItemLocXml = itemLocXml;

                adapter.SaveEntity(entity);
            }

            // The id is returned so the caller can refer to the item that was saved.
            return entity.ControlItemId;
        }

        /// <summary>
        /// method that MOVES UP an PRODUCT ELEMENT in the order
        /// </summary>
        /// <param name="elementId"></param>
        /// <param name="portalId"></param>
        public static void MoveElementOrderUp(Guid elementId, Guid? portalId, string type, SkylineEntities context)
        {
            // Renumbering first makes this portal and type's orders run 1..n with no gaps or
            // repeats. The neighbour lookup by order minus one and the top check then rely on
            // that.
            FixProductElementOrderListing(portalId, type, context);

            var query = from pe in context.ProductElements
                        where pe.PortalId == portalId && pe.Type == type
                        orderby pe.order
                        select pe;

            var element1 = query.Where(pe1 => pe1.ElementId == elementId).FirstOrDefault();

            // An order of 1 means the element is already at the top, so it is left as it is.
            if (element1 == null || element1.order == 1) return;  //there is no element or it is already the top

            var element1Order = element1.order;
            var element2 = query.Where(pe2 => pe2.order == element1Order - 1).FirstOrDefault();

            if (element2 == null) return;  //there is no second element (sholdnt happen)

            // Swap with the element directly above, so the sequence stays 1..n. For example,
            // moving order 3 up gives it 2 and gives the old 2 the value 3.
            element1.order = element1Order - 1;
            element2.order = element1Order;

            context.SaveChanges();
        }

        /// <summary>
        /// method that MOVES DOWN a PRODUCT ELEMENT in the order
        /// </summary>
        /// <param name="elementId"></param>
        /// <param name="portalId"></param>
        public static void MoveElementOrderDown(Guid elementId, Guid? portalId, string type, SkylineEntities context)
        {
            // Renumbering first makes orders run 1..n. The bottom check against Count() and the
            // lookup by order plus one are only valid on that sequence.
            FixProductElementOrderListing(portalId, type, context);

            var query = from pe in context.ProductElements
                        where pe.PortalId == portalId && pe.Type == type
                        orderby pe.order
                        select pe;

            var element1 = query.Where(pe1 => pe1.ElementId == elementId).FirstOrDefault();

            // After renumbering, the last element's order equals the number of elements of this
            // portal and type. For example, with 4 elements the one at order 4 stays where it is.
            if (element1 == null || element1.order == query.Count()) return;  //there is no element or it is already the bottom

            var element1Order = element1.order;
            var element2 = query.Where(pe2 => pe2.order == element1Order + 1).FirstOrDefault();

            if (element2 == null) return;  //there is no second element (sholdnt happen)

            // Swap with the element directly below. For example, moving order 2 down gives it 3
            // and gives the old 3 the value 2.
            element1.order = element1Order + 1;
            element2.order = element1Order;

            context.SaveChanges();
        }

        private static void FixProductElementOrderListing(Guid? portalId, string type, SkylineEntities context)
        {
            var query = from pe in context.ProductElements
                        where pe.PortalId == portalId && pe.Type == type
                        orderby pe.order
                        select pe;

            // With no elements of this portal and type there is nothing to renumber, so no save is
            // made.
            if (!query.Any()) return;

            // Orders are rewritten from 1 in their current sort order. For example, stored orders
            // 2, 5, 5, 9 become 1, 2, 3, 4. Elements that share an order keep whatever sequence
            // the query returns for them.
            int temp = 1;
            foreach (var element in query)
            {
                element.order = temp;
                temp++;
            }

            context.SaveChanges();
        }

        /// <summary>
        /// The filter on portal and element id is expected to match a single element. That element
        /// is fetched and given the new order.
        /// </summary>
        private static void UpdateElementOrderByElementId(IDataAccessAdapter adapter, Guid? portalId, Int32 newOrder, Guid elementId)
        {
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            IPredicateExpression updateFilter = new PredicateExpression();
            updateFilter.Add(ProductElementFields.PortalId == portalId);
            updateFilter.AddWithAnd(ProductElementFields.ElementId == elementId);
            bucket.PredicateExpression.Add(updateFilter);

            ProductElementEntity entity = (ProductElementEntity)adapter.FetchNewEntity(new ProductElementEntityFactory(), bucket);
            entity.Order = newOrder;

            adapter.SaveEntity(entity);
        }
        /// <summary>
        /// The element of this portal and type at currentOrder is fetched and given newOrder. Only
        /// that one row is changed.
        /// </summary>
        private static void UpdateElementOrderByOrderNumAndType(IDataAccessAdapter adapter, Guid? portalId, Int32 newOrder, Int32 currentOrder, string elementType)
        {
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            IPredicateExpression updateFilter = new PredicateExpression();
            updateFilter.Add(ProductElementFields.PortalId == portalId);
            updateFilter.AddWithAnd(ProductElementFields.Order == currentOrder);
            updateFilter.AddWithAnd(ProductElementFields.Type == elementType);
            bucket.PredicateExpression.Add(updateFilter);

            ProductElementEntity entity = (ProductElementEntity)adapter.FetchNewEntity(new ProductElementEntityFactory(), bucket);
            entity.Order = newOrder;

            adapter.SaveEntity(entity);
        }

        public static void DeleteControlsFromXml(string productXml)
        {
            XElement productDoc = XElement.Parse(productXml);

            var parts = productDoc.Elements();

            // Only child elements named exactly "part" are searched. Controls are taken from the
            // third level down, which is part, then area, then control.
            foreach (var part in parts)
            {
                if (part.Name == "part")
                {
                    var areas = part.Elements();
                    foreach (var area in areas)
                    {
                        var controls = area.Elements();
                        foreach (var control in controls)
                        {
                            // The control names are compared without regard to case. Any other
                            // element name at this level is ignored.
                            if (control.Name.ToString().ToLower() == "elementcontrol" || control.Name.ToString().ToLower() == "productcontrol")
                            {
                                //we need to delete these controls
                                if (control.Name.ToString().ToLower() == "elementcontrol")
                                {
                                    // The "id" attribute must hold a GUID string, otherwise the
                                    // Guid constructor throws.
                                    DeleteElementControl(new Guid(control.Attribute("id").Value));
                                }
                                else if (control.Name.ToString().ToLower() == "productcontrol")
                                {
                                    DeleteControl(new Guid(control.Attribute("id").Value));
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// method that DELETES all the product elements, controls, and control items for a particular portal
        /// </summary>
        /// <param name="portalId">portal guid</param>
        public static void DeleteAllControlsAndElementsRelatedToPortal(Guid portalId)
        {
            // Controls go first, then items, then elements. Each step removes its own link rows
            // before its main rows.
            DeletePortalElementControls(portalId);
            DeletePortalProductControls(portalId);
            DeletePortalControlItems(portalId);
            DeletePortalElements(portalId);
        }

        public static bool DeleteElementAndAllRelatedControlItemsAndPrices(SkylineEntities context, Guid elementId)
        {
            // Link rows and pricing options that point at the element are removed before the
            // element itself. Nothing is written until the single SaveChanges below, so all of
            // these removals are saved together or not at all.
            var controlItemElements = context.ProductControlItemElements.Where(pcie => pcie.ElementId == elementId);

            foreach (var cie in controlItemElements.ToList())
            {
                context.ProductControlItemElements.Remove(cie);
            }

            var elementControlElements = context.ProductElementControlElements.Where(pece => pece.ElementId == elementId);

            foreach (var ce in elementControlElements.ToList())
            {
                context.ProductElementControlElements.Remove(ce);
            }

            var pricingOptions = context.PricingOptions.Where(po => po.ElementId == elementId);

            foreach (var po in pricingOptions.ToList())
            {
                context.PricingOptions.Remove(po);
            }

            var elements = context.ProductElements.Where(pe => pe.ElementId == elementId);

            foreach (var element in elements.ToList())
            {
                context.ProductElements.Remove(element);
            }

            // Returns false when the save throws. The removals are then still pending in the
            // context that was passed in.
            try
            {
                context.SaveChanges();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// method that deletes a product element by its guid
        /// </summary>
        /// <param name="elementId">element guid to delete</param>
        public static void DeleteElement(Guid elementId)
        {
            ProductElementEntity element = new ProductElementEntity(elementId);
            Guid? portalId;
            string type;

            using (DataAccessAdapter adapter2 = new DataAccessAdapter())
            {
                adapter2.FetchEntity(element);
            }

            // Portal and type are read before the delete so the remaining siblings of the deleted
            // element can be found afterwards.
            portalId = element.PortalId;
            type = element.Type;

            using (DataAccessAdapter adapter3 = new DataAccessAdapter())
            {
                adapter3.DeleteEntity(element);
            }

            // The remaining elements of the same portal and type are renumbered from 1 in the
            // order the collection returns them, one save each. For example, deleting order 2 of
            // 1, 2, 3, 4 leaves orders 1, 2, 3.
            EntityCollection elements = GetElementsByPortalAndType(portalId, type);
            int count = 1;
            foreach (ProductElementEntity entity in elements)
            {
                entity.Order = count;

                using (DataAccessAdapter adapter4 = new DataAccessAdapter())
                {
                    adapter4.SaveEntity(entity);
                }

                count++;
            }

        }

        /// <summary>
        /// method that deletes a product control by its guid
        /// </summary>
        /// <param name="controlId">control guid to delete</param>
        public static void DeleteControl(Guid controlId)
        {
            // Rows that join this control to its control items are deleted before the control. The
            // control items themselves are kept.
            EntityCollection controlItems = new EntityCollection(new ProductControlControlItemEntityFactory());
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(ProductControlControlItemFields.ControlId == controlId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(controlItems, bucket);
                adapter.DeleteEntityCollection(controlItems);
            }

            ProductControlEntity pControl = new ProductControlEntity(controlId);

            using (DataAccessAdapter adapter2 = new DataAccessAdapter())
            {
                adapter2.DeleteEntity(pControl);
            }
        }

        /// <summary>
        /// method that deletes a product element control by its guid
        /// </summary>
        /// <param name="controlId">control guid to delete</param>
        public static void DeleteElementControl(Guid controlId)
        {
            // Rows that link this element control to its elements are deleted before the element
            // control.
            EntityCollection controlItems = new EntityCollection(new ProductElementControlElementEntityFactory());
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(ProductElementControlElementFields.ElementControlId == controlId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(controlItems, bucket);
                adapter.DeleteEntityCollection(controlItems);
            }

            ProductElementControlEntity pControl = new ProductElementControlEntity(controlId);

            using (DataAccessAdapter adapter2 = new DataAccessAdapter())
            {
                adapter2.DeleteEntity(pControl);
            }
        }

        /// <summary>
        /// method that DELETES a PORTAL CONTROL ITEM
        /// </summary>
        /// <param name="controlItemId"></param>
        public static void DeleteControlItem(Guid controlItemId, SkylineEntities context)
        {
            // Pricing media for the item are removed and saved first, through the context. The
            // link rows that follow are deleted by separate adapters, and the item itself is
            // deleted last.
            var pricingMedias = context.PricingMedias.Where(pm => pm.ControlItemId == controlItemId);

            // The save is skipped when the item has no pricing media.
            if (pricingMedias.Any())
            {
                context.PricingMedias.RemoveRange(pricingMedias);
                context.SaveChanges();
            }

            RemoveItemFromAllControls(controlItemId);
            RemoveAllElementsFromItem(controlItemId);

            ProductControlItemEntity pci = new ProductControlItemEntity(controlItemId);

            using (DataAccessAdapter adapter2 = new DataAccessAdapter())
            {
                adapter2.FetchEntity(pci);
                adapter2.DeleteEntity(pci);
            }
        }

        /// <summary>
        /// Only the join rows between controls and this item are deleted. The controls and the item
        /// remain.
        /// </summary>
        public static void RemoveItemFromAllControls(Guid itemId)
        {
            EntityCollection cic = new EntityCollection(new ProductControlControlItemEntityFactory());
            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(ProductControlControlItemFields.ControlItemId == itemId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(cic, bucket);
                adapter.DeleteEntityCollection(cic);
            }
        }

    }
}
