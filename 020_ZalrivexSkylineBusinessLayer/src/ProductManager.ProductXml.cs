/*
 * Deletes the link rows that tie product controls to control items, element controls to elements
 * and control items to elements, either one link at a time or for a whole control, item or portal.
 * It also expands a product outline into full control XML. The delete methods either fetch rows
 * through a DataAccessAdapter and delete them, or mark them on a SkylineEntities context and save.
 * GenerateProductXmlForPartsControl walks each part's control placeholders and loads the stored
 * control by id. It copies that control's ControlXml and fills its options through the control and
 * element-control helpers, which pass every JDF write through AddJDFWrites to fill part-id
 * placeholders.
 */
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.FactoryClasses;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.Library;
using Zalrivex.Skyline.PdfHelper;
using Zalrivex.Skyline.SqlServerDataLayer;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Linq;

namespace Zalrivex.Skyline.BusinessLayer
{
    public partial class ProductManager
    {
        /// <summary>
        /// Removes an item from a control
        /// </summary>
        /// <param name="controlId"></param>
        /// <param name="itemId"></param>
        public static void RemoveItemFromControl(System.Guid controlId, System.Guid itemId)
        {
            // The key is built with the item id first and the control id second. FetchEntity loads
            // the row for that pair before DeleteEntity removes it, and both run on the one
            // adapter that is disposed when the using block ends.
            Skyline.EntityClasses.ProductControlControlItemEntity pcci = new ProductControlControlItemEntity(itemId, controlId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntity(pcci);
                adapter.DeleteEntity(pcci);
            }
        }

        /// <summary>
        /// Removes All Items from a control
        /// </summary>
        /// <param name="controlId"></param>
        public static void RemoveAllItemsFromControl(System.Guid controlId)
        {
            Skyline.HelperClasses.EntityCollection ec = new Skyline.HelperClasses.EntityCollection(
                new Skyline.FactoryClasses.ProductControlControlItemEntityFactory());

            var bucket = new SD.LLBLGen.Pro.ORMSupportClasses.RelationPredicateBucket();

            // Only link rows whose ControlId matches are fetched, so the control itself and the
            // items stay. The matching rows are then deleted as one collection on the same
            // adapter.
            bucket.PredicateExpression.Add(ProductControlControlItemFields.ControlId == controlId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(ec, bucket);
                adapter.DeleteEntityCollection(ec);
            }
        }

        /// <summary>
        /// Entity Framework form of the overload above: each matching link is marked for removal on
        /// the caller's context and one SaveChanges call sends the deletes. The method does not
        /// dispose the context.
        /// </summary>
        public static void RemoveAllItemsFromControl(System.Guid controlId, SkylineEntities context)
        {
            var pccis = (from pcci in context.ProductControlControlItems
                         where pcci.ControlId == controlId
                         select pcci);
            foreach (var pcci in pccis)
                context.ProductControlControlItems.Remove(pcci);

            // SaveChanges also commits any other pending changes already tracked on the same
            // context, not only these removals.
            context.SaveChanges();
        }

        /// <summary>
        /// Removes all elements from a element control
        /// </summary>
        /// <param name="controlId"></param>
        public static void RemoveAllElementsFromElementControl(System.Guid controlId)
        {
            Skyline.HelperClasses.EntityCollection ec = new Skyline.HelperClasses.EntityCollection(
                new Skyline.FactoryClasses.ProductElementControlElementEntityFactory());

            var bucket = new SD.LLBLGen.Pro.ORMSupportClasses.RelationPredicateBucket();

            // Filters on ElementControlId, so only the links between this element control and its
            // elements are deleted; the elements themselves are kept.
            bucket.PredicateExpression.Add(ProductElementControlElementFields.ElementControlId == controlId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(ec, bucket);
                adapter.DeleteEntityCollection(ec);
            }
        }

        /// <summary>
        /// Context-based counterpart of the overload above, following the same mark-then-save
        /// pattern as the control-item version.
        /// </summary>
        public static void RemoveAllElementsFromElementControl(System.Guid controlId, SkylineEntities context)
        {
            var peces = (from pece in context.ProductElementControlElements
                         where pece.ElementControlId == controlId
                         select pece);
            foreach (var pece in peces)
                context.ProductElementControlElements.Remove(pece);

            context.SaveChanges();
        }

        public static void RemoveElementFromElementControl(System.Guid elementId)
        {
            Skyline.HelperClasses.EntityCollection ec = new Skyline.HelperClasses.EntityCollection(
                new Skyline.FactoryClasses.ProductElementControlElementEntityFactory());

            var bucket = new SD.LLBLGen.Pro.ORMSupportClasses.RelationPredicateBucket();
            // The filter uses only ElementId, so every link of this element to any element control
            // is deleted, whichever control it belongs to.
            bucket.PredicateExpression.Add(ProductElementControlElementFields.ElementId == elementId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(ec, bucket);
                adapter.DeleteEntityCollection(ec);
            }
        }

        public static void RemoveElementFromItem(System.Guid elementId, System.Guid itemId)
        {
            // As in RemoveItemFromControl, the control item id is passed before the element id
            // when building the key.
            Skyline.EntityClasses.ProductControlItemElementEntity pcie = new ProductControlItemElementEntity(itemId, elementId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntity(pcie);
                adapter.DeleteEntity(pcie);
            }
        }

        public static void RemoveAllElementsFromItem(System.Guid itemId)
        {
            Skyline.HelperClasses.EntityCollection ec = new Skyline.HelperClasses.EntityCollection(
                new Skyline.FactoryClasses.ProductControlItemElementEntityFactory());

            var bucket = new SD.LLBLGen.Pro.ORMSupportClasses.RelationPredicateBucket();
            // Filters on ControlItemId, so every element link of the item goes. With no links the
            // fetched collection is empty and nothing is deleted.
            bucket.PredicateExpression.Add(ProductControlItemElementFields.ControlItemId == itemId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(ec, bucket);
                adapter.DeleteEntityCollection(ec);
            }
        }

        /// <summary>
        /// Removes all element controls and all elements inside from a portal before delete
        /// </summary>
        /// <param name="portalId"></param>
        public static void DeletePortalElementControls(System.Guid portalId)
        {
            // Only the link rows between each element control and its elements are deleted here;
            // the element controls stay in place. Each control goes through the single-argument
            // overload with its own adapter, so the deletes are separate calls rather than one
            // batch.
            foreach (SD.LLBLGen.Pro.ORMSupportClasses.EntityBase2 entity in GetElementControls(portalId))
            {
                ProductManager.RemoveAllElementsFromElementControl(((Skyline.EntityClasses.ProductElementControlEntity)entity).ElementControlId);
            }
        }

        /// <summary>
        /// Removes all product controls and all items inside from a portal before delete
        /// </summary>
        /// <param name="portalId"></param>
        public static void DeletePortalProductControls(System.Guid portalId)
        {
            foreach (SD.LLBLGen.Pro.ORMSupportClasses.EntityBase2 entity in GetControls(portalId))
            {
                // As above, only each product control's item links are removed, one adapter per
                // control; the product controls themselves are not deleted.
                ProductManager.RemoveAllItemsFromControl(((Skyline.EntityClasses.ProductControlEntity)entity).ControlId);
            }
        }

        /// <summary>
        /// Removes all control items and all elements inside from a portal before delete
        /// </summary>
        /// <param name="portalId"></param>
        public static void DeletePortalControlItems(System.Guid portalId)
        {
            foreach (SD.LLBLGen.Pro.ORMSupportClasses.EntityBase2 entity in GetControlItems(portalId))
            {
                // Removes the element links of every control item in the portal; the control items
                // themselves are kept.
                ProductManager.RemoveAllElementsFromItem(((Skyline.EntityClasses.ProductControlItemEntity)entity).ControlItemId);
            }
        }

        /// <summary>
        /// Removes all elements inside from a portal before delete
        /// </summary>
        /// <param name="portalId"></param>
        public static void DeletePortalElements(System.Guid portalId)
        {
            // GetElements supplies the portal's element entities, which are deleted directly as
            // one collection, unlike the three methods above that only remove link rows.
            Skyline.HelperClasses.EntityCollection ec = GetElements(portalId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.DeleteEntityCollection(ec);
            }
        }

        /// <summary>
        /// Determines if a control item is already in use in a portal
        /// </summary>
        /// <param name="newName"></param>
        /// <param name="portalId"></param>
        /// <returns></returns>
        public static bool ControlItemExistsAlready(String newName, System.Guid? portalId)
        {
            Skyline.HelperClasses.EntityCollection ec = new Skyline.HelperClasses.EntityCollection(
                new ProductControlItemEntityFactory());

            var bucket = new SD.LLBLGen.Pro.ORMSupportClasses.RelationPredicateBucket();
            // Matches on both PortalId and Name. The whole matching collection is fetched only to
            // test whether its count is above zero.
            bucket.PredicateExpression.Add(ProductControlItemFields.PortalId == portalId);
            bucket.PredicateExpression.AddWithAnd(ProductControlItemFields.Name == newName);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(ec, bucket);

                // Returning from inside the using block still disposes the adapter.
                if (ec.Count > 0) return true;
            }

            return false;
        }

        /// <summary>
        /// Adds control items and writes to a product outline, returns the updated productXml
        /// </summary>
        /// <param name="productXml"></param>
        /// <returns></returns>
        public static string GenerateProductXmlForPartsControl(String productXml, SkylineEntities context)
        {
            // partID is never changed in this method, so GetPartID always receives 0 together with
            // the part's type.
            int partID = 0;

            // XElement.Parse throws on malformed XML. The parsed tree is edited in place and
            // serialized at the end.
            XElement productXmlE = XElement.Parse(productXml);

            foreach (XElement part in productXmlE.Elements())
            {
                // Only direct children named part are examined, then their children named control,
                // then those controls' productControl and elementControl children; any other node
                // is left as it is. The type attribute is parsed into PartType ignoring case; a
                // part without it or with an unknown value throws.
                if (part.Name == "part")
                {
                    // Work out partId
                    Skyline.Library.ProductManagerEnums.PartType partType = (Skyline.Library.ProductManagerEnums.PartType)Enum.Parse(typeof(Skyline.Library.ProductManagerEnums.PartType), part.Attribute("type").Value, true);
                    int partId = GetPartID(partID, partType);

                    foreach (XElement control in part.Elements())
                    {
                        if (control.Name == "control")
                        {
                            // Placeholders are collected here and removed only after the loop,
                            // because removing a node while control.Elements() is still being
                            // enumerated lazily would disturb the walk over its siblings.
                            ArrayList controlsToRemove = new ArrayList();

                            foreach (XElement itemElement in control.Elements())
                            {
                                if (itemElement.Name == "productControl")
                                {
                                    // Like the overload without a context, an id with no stored
                                    // control is skipped and its placeholder node stays.
                                    Skyline.EntityClasses.ProductControlEntity productControl = GetControlWithItems(new Guid(itemElement.Attribute("id").Value));
                                    if (productControl.IsNew) continue;

                                    // Add JDF writes
                                    XElement controlXml = XElement.Parse(productControl.ControlXml);
                                    // The parsed control XML gets its options filled before it is
                                    // appended, and the placeholder is queued for removal, so the
                                    // expansion takes the placeholder's place in the output.
                                    AddControlItemsAndWritesToControlXml(controlXml, productControl, partId);

                                    controlsToRemove.Add(itemElement);
                                    // Because the expansion is appended, replaced controls end up
                                    // after the control element's remaining children, in the order
                                    // their placeholders appeared.
                                    control.Add(controlXml);
                                }
                                else if (itemElement.Name == "elementControl")
                                {
                                    #region Add Element Control Elements with JDF

                                    // Same id lookup for element controls. A stored control whose
                                    // ElementType is null or empty is treated as None.
                                    Skyline.EntityClasses.ProductElementControlEntity elementControl = GetElementControlWithElements(new Guid(itemElement.Attribute("id").Value));

                                    // only continue if there are items inside the element control
                                    if (!elementControl.IsNew)
                                    {
                                        Skyline.Library.ProductManagerEnums.ElementType elementType = Skyline.Library.ProductManagerEnums.ElementType.None;

                                        if (!String.IsNullOrEmpty(elementControl.ElementType))
                                            elementType = (Skyline.Library.ProductManagerEnums.ElementType)Enum.Parse(typeof(Skyline.Library.ProductManagerEnums.ElementType), elementControl.ElementType, true);

                                        // An element control typed DoNotOutput is neither expanded
                                        // nor removed, so its placeholder stays in the output.
                                        if (elementType != Skyline.Library.ProductManagerEnums.ElementType.DoNotOutput)
                                        {
                                            // add element control writes
                                            XElement controlXml = XElement.Parse(elementControl.ControlXml);

                                            AddElementsAndWritesToElementControlXml(controlXml, elementControl, partId);

                                            control.Add(controlXml);

                                            controlsToRemove.Add(itemElement);
                                        }
                                    }

                                    #endregion
                                }
                            }

                            foreach (var controlItem in controlsToRemove)
                            {
                                ((XElement)controlItem).Remove();
                            }
                        }
                    }
                }
            }

            // Serializes the edited tree; placeholders that were skipped remain in it unchanged.
            return productXmlE.ToString();
        }

        /// <summary>
        /// Same expansion as the overload that takes a context, with the not-found case written as
        /// a nested if. Both leave unmatched placeholders in place and return the rewritten
        /// outline.
        /// </summary>
        public static string GenerateProductXmlForPartsControl(String productOutline)
        {
            // As in the other overload, partID stays 0 for every GetPartID call.
            int partID = 0;

            XElement productOutlineE = XElement.Parse(productOutline);

            foreach (XElement part in productOutlineE.Elements())
            {
                if (part.Name == "part")
                {
                    // Work out partId
                    Skyline.Library.ProductManagerEnums.PartType partType = (Skyline.Library.ProductManagerEnums.PartType)Enum.Parse(typeof(Skyline.Library.ProductManagerEnums.PartType), part.Attribute("type").Value, true);
                    int partId = GetPartID(partID, partType);

                    foreach (XElement control in part.Elements())
                    {
                        if (control.Name == "control")
                        {
                            // Removal again waits until the walk over the control's children has
                            // finished.
                            ArrayList controlsToRemove = new ArrayList();

                            foreach (XElement itemElement in control.Elements())
                            {
                                if (itemElement.Name == "productControl")
                                {
                                    Skyline.EntityClasses.ProductControlEntity productControl = GetControlWithItems(new Guid(itemElement.Attribute("id").Value));

                                    if (!productControl.IsNew)
                                    {
                                        // Add JDF writes
                                        XElement controlXml = XElement.Parse(productControl.ControlXml);

                                        AddControlItemsAndWritesToControlXml(controlXml, productControl, partId);

                                        controlsToRemove.Add(itemElement);
                                        control.Add(controlXml);
                                    }
                                }
                                else if (itemElement.Name == "elementControl")
                                {
                                    #region Add Element Control Elements with JDF

                                    Skyline.EntityClasses.ProductElementControlEntity elementControl = GetElementControlWithElements(new Guid(itemElement.Attribute("id").Value));

                                    // only continue if there are items inside the element control
                                    if (!elementControl.IsNew)
                                    {
                                        Skyline.Library.ProductManagerEnums.ElementType elementType = Skyline.Library.ProductManagerEnums.ElementType.None;

                                        if (!String.IsNullOrEmpty(elementControl.ElementType))
                                            elementType = (Skyline.Library.ProductManagerEnums.ElementType)Enum.Parse(typeof(Skyline.Library.ProductManagerEnums.ElementType), elementControl.ElementType, true);

                                        // DoNotOutput again leaves the placeholder untouched.
                                        if (elementType != Skyline.Library.ProductManagerEnums.ElementType.DoNotOutput)
                                        {
                                            // add element control writes
                                            XElement controlXml = XElement.Parse(elementControl.ControlXml);

                                            AddElementsAndWritesToElementControlXml(controlXml, elementControl, partId);

                                            control.Add(controlXml);

                                            controlsToRemove.Add(itemElement);
                                        }
                                    }

                                    #endregion
                                }
                            }

                            foreach (var controlItem in controlsToRemove)
                            {
                                ((XElement)controlItem).Remove();
                            }
                        }
                    }
                }
            }

            return productOutlineE.ToString();
        }

        /// <summary>
        /// Adds control items and JDF to the control xml data passed in
        /// </summary>
        /// <param name="controlXml"></param>
        /// <param name="productControl"></param>
        /// <param name="partID"></param>
        private static void AddControlItemsAndWritesToControlXml(XElement controlXml, ProductControl productControl, int partID, SkylineEntities context)
        {
            // ControlType is parsed ignoring case. GroupType is parsed only when it is not the
            // empty string; otherwise the group stays null and GetJDFAttributeWrites receives
            // null.
            Skyline.Library.ProductManagerEnums.ControlType controlType = (Skyline.Library.ProductManagerEnums.ControlType)Enum.Parse(typeof(Skyline.Library.ProductManagerEnums.ControlType), productControl.ControlType, true);

            Skyline.Library.ProductManagerEnums.ControlGroupType? controlGroupType = null;

            if (productControl.GroupType != String.Empty)
                controlGroupType = (Skyline.Library.ProductManagerEnums.ControlGroupType)Enum.Parse(typeof(Skyline.Library.ProductManagerEnums.ControlGroupType), productControl.GroupType, true);

            // ToList materializes the query, so the database read finishes before the loop parses
            // XML and builds options.
            var controlId = productControl.ControlId;
            // The elements of the items linked to the control (ProductControlControlItem).
            var elements = (from pcie in context.ProductControlItemElements
                            join pcci in context.ProductControlControlItems on pcie.ControlItemId equals pcci.ControlItemId
                            join pe in context.ProductElements on pcie.ElementId equals pe.ElementId
                            where pcci.ControlId == controlId
                            select pe).ToList();

            // For a DropDown or RadioButtonv2 control with at least one element, the control XML
            // must contain options, since Add is called on it. For any other control type the XML
            // is left unchanged.
            XElement optionsE = controlXml.Element("options");

            if (controlType == Skyline.Library.ProductManagerEnums.ControlType.DropDown || controlType == Skyline.Library.ProductManagerEnums.ControlType.RadioButtonv2)
            {
                XElement optionE = new XElement("option");

                // For each one write it out
                foreach (var element in elements)
                {
                    var name = element.Name;
                    var value = element.Value;

                    // ElementLocXml must parse as a single root element; only that root's children
                    // are copied into the option.
                    XElement elementLocationE = XElement.Parse(element.ElementLocXml);

                    // xml writes
                    XElement JdfE = new XElement("JDF");
                    // Each element becomes one option. Attribute writes keyed by the element's
                    // name come first in the JDF, then the writes for its type and value, and
                    // partID fills the placeholders of both.
                    AddJDFWrites(GetJDFAttributeWrites(controlGroupType, element.Name), JdfE, partID);
                    AddJDFWrites(GetJDFWrites((Skyline.Library.ProductManagerEnums.ElementType)Enum.Parse(typeof(Skyline.Library.ProductManagerEnums.ElementType), element.Type, true), element.Value), JdfE, partID);

                    // value carries the element's name and value2 its value.
                    optionE = new XElement("option",
                                new XAttribute("value", name),
                                new XAttribute("value2", value));

                    // Add Element Location xml code
                    foreach (XElement elementLoc in elementLocationE.Elements())
                    {
                        // elementLoc still belongs to elementLocationE, so Add stores a copy of it
                        // rather than moving it.
                        optionE.Add(elementLoc);
                    }

                    optionE.Add(new XElement(JdfE));
                    optionsE.Add(optionE);
                }
            }
        }

        /// <summary>
        /// Adds control items and JDF to the control xml data passed in
        /// </summary>
        /// <param name="controlXml"></param>
        /// <param name="productControlEntity"></param>
        /// <param name="partID"></param>
        private static void AddControlItemsAndWritesToControlXml(XElement controlXml, ProductControlEntity productControlEntity, int partID)
        {
            // Unlike the context overload, which emits one option per element, this one emits one
            // option per control item and merges the JDF writes of all that item's elements into
            // it.
            Skyline.Library.ProductManagerEnums.ControlType controlType = (Skyline.Library.ProductManagerEnums.ControlType)Enum.Parse(typeof(Skyline.Library.ProductManagerEnums.ControlType), productControlEntity.ControlType, true);

            Skyline.Library.ProductManagerEnums.ControlGroupType? controlGroupType = null;

            if (productControlEntity.GroupType != String.Empty)
                controlGroupType = (Skyline.Library.ProductManagerEnums.ControlGroupType)Enum.Parse(typeof(Skyline.Library.ProductManagerEnums.ControlGroupType), productControlEntity.GroupType, true);

            // The items come from the control's collection through ProductControlControlItem, so
            // they must already be loaded on the entity; nothing in this method fetches them.
            EntityCollection<ProductControlItemEntity> controlItems = productControlEntity.ProductControlItemCollectionViaProductControlControlItem;

            XElement optionsE = controlXml.Element("options");

            if (controlType == Skyline.Library.ProductManagerEnums.ControlType.DropDown || controlType == Skyline.Library.ProductManagerEnums.ControlType.RadioButtonv2)
            {
                XElement optionE = new XElement("option");

                // For each product control item write it out
                foreach (ProductControlItemEntity controlItem in controlItems)
                {
                    string name = controlItem.Name;

                    XElement controlItemLocationE = XElement.Parse(controlItem.ItemLocXml);

                    // Each item costs one more fetch for its elements, so a control with n items
                    // makes n queries here.
                    EntityCollection relatedElements = ProductManager.GetControlItemElements(controlItem.ControlItemId);

                    // xml writes
                    XElement JdfE = new XElement("JDF");
                    // The item name drives the attribute writes, which are added before any
                    // element writes.
                    AddJDFWrites(GetJDFAttributeWrites(controlGroupType, name), JdfE, partID);

                    foreach (ProductElementEntity element in relatedElements)
                    {
                        // Each element's Type must parse into ElementType ignoring case, or
                        // Enum.Parse throws. Elements are handled in the order
                        // GetControlItemElements returns them.
                        AddJDFWrites(GetJDFWrites((Skyline.Library.ProductManagerEnums.ElementType)Enum.Parse(typeof(Skyline.Library.ProductManagerEnums.ElementType), element.Type, true), element.Value), JdfE, partID);
                    }

                    // Only the item name is written, as value; there is no value2 in this
                    // overload.
                    optionE = new XElement("option",
                                new XAttribute("value", name));

                    // Add Control Item Location xml code
                    foreach (XElement controlItemLoc in controlItemLocationE.Elements())
                    {
                        optionE.Add(controlItemLoc);
                    }

                    optionE.Add(new XElement(JdfE));
                    optionsE.Add(optionE);
                }
            }
        }

        /// <summary>
        /// Adds a control element and writes to the control outline
        /// </summary>
        /// <param name="controlXml"></param>
        /// <param name="elementControl"></param>
        /// <param name="partId"></param>
        public static void AddElementsAndWritesToElementControlXml(XElement controlXml, ProductElementControlEntity elementControl, int partId)
        {
            // ControlType decides the output shape. List controls get one option per element;
            // Slider, TextBox and Checkbox get one JDF block built from the control's own
            // ElementType; any other type leaves the XML unchanged.
            Skyline.Library.ProductManagerEnums.ControlType controlType = (Skyline.Library.ProductManagerEnums.ControlType)Enum.Parse(typeof(Skyline.Library.ProductManagerEnums.ControlType), elementControl.ControlType, true);

            Skyline.Library.ProductManagerEnums.ElementType? elementType = null;

            // A null or empty ElementType leaves elementType null, which skips the JDF block for
            // Slider, TextBox and Checkbox controls.
            if (!String.IsNullOrEmpty(elementControl.ElementType))
                elementType = (Skyline.Library.ProductManagerEnums.ElementType)Enum.Parse(typeof(Skyline.Library.ProductManagerEnums.ElementType), elementControl.ElementType, true);

            // The elements must already be loaded on the entity, as in
            // GenerateProductXmlForPartsControl, where the entity comes from
            // GetElementControlWithElements.
            EntityCollection<ProductElementEntity> elements = elementControl.ProductElementCollectionViaProductElementControlElement;

            XElement optionsE = controlXml.Element("options");

            if (controlType == Skyline.Library.ProductManagerEnums.ControlType.DropDown || controlType == Skyline.Library.ProductManagerEnums.ControlType.RadioButtonv2)
            {
                XElement optionE = new XElement("option");

                // For each product control item write it out
                foreach (ProductElementEntity element in elements)
                {
                    Skyline.Library.ProductManagerEnums.ElementType currentElementType = (Skyline.Library.ProductManagerEnums.ElementType)Enum.Parse(typeof(Skyline.Library.ProductManagerEnums.ElementType), element.Type, true);
                    string name = element.Name;
                    string value = element.Value;

                    // xml writes
                    XElement JdfE = new XElement("JDF");
                    // Placeholders in the attribute writes, built from the control's element type
                    // and this element, are filled with 11 rather than partId. The writes for the
                    // element's own type and value use partId.
                    AddJDFWrites(GetJDFAttributeWrites2(elementType, element), JdfE, 11);
                    AddJDFWrites(GetJDFWrites(currentElementType, element.Value), JdfE, partId);

                    // Finishing elements show an image instead of a second value: an element whose
                    // Value is gloss gets imageurl ~/images/finishing/gloss.png.
                    if (currentElementType == Skyline.Library.ProductManagerEnums.ElementType.ImageFinishing
                        || currentElementType == Skyline.Library.ProductManagerEnums.ElementType.StringFinishing
                        || currentElementType == Skyline.Library.ProductManagerEnums.ElementType.DateFinishing)
                    {
                        optionE = new XElement("option",
                            new XAttribute("value", name),
                            new XAttribute("imageurl", "~/images/finishing/" + element.Value + ".png"),
                            new XElement(JdfE));
                    }
                    else
                    {
                        // Other elements carry the name as value and the element value as value2.
                        optionE = new XElement("option",
                            new XAttribute("value", name),
                            new XAttribute("value2", value),
                            new XElement(JdfE));
                    }

                    optionsE.Add(optionE);
                }
            }
            else if (controlType == Skyline.Library.ProductManagerEnums.ControlType.Slider || controlType == Skyline.Library.ProductManagerEnums.ControlType.TextBox)
            {
                if (elementType != null)
                {
                    // xml writes
                    XElement JdfE = new XElement("JDF");
                    AddJDFWrites(GetJDFWrites(elementType.Value, String.Empty), JdfE, partId);

                    controlXml.Add(JdfE);
                }
            }
            else if (controlType == Skyline.Library.ProductManagerEnums.ControlType.Checkbox)
            {
                if (elementType != null)
                {
                    // xml writes
                    XElement JdfE = new XElement("JDF");
                    AddJDFWrites(GetJDFWrites(elementType.Value, String.Empty), JdfE, partId);

                    controlXml.Add(JdfE);
                }
            }
        }

        /// <summary>
        /// Adds the JDF writes to the product
        /// </summary>
        /// <param name="elementWrites"></param>
        /// <param name="JdfWrites"></param>
        /// <param name="partId"></param>
        private static void AddJDFWrites(XElement elementWrites, XElement JdfWrites, int partId)
        {
            // Each child of elementWrites is one write to copy. It must carry both select and
            // value attributes, since .Value is read on each.
            foreach (XElement elementWrite in elementWrites.Elements())
            {
                // The select text is captured before placeholders are replaced, so later
                // comparisons use the unreplaced text.
                string newXpath = elementWrite.Attribute("select").Value;
                // allWrites is a lazy query. It runs at the Count() call below, after the
                // attributes have been rewritten, over the children JdfWrites has at that moment.
                IEnumerable<XElement> allWrites = JdfWrites.Elements().Where(e => e.Attribute("select").Equals(newXpath));

                // ReplaceXmlPlaceHolders fills the placeholders in select and value with partId.
                // This changes elementWrite itself while it is still inside elementWrites.
                elementWrite.SetAttributeValue("select", XmlHelper.ReplaceXmlPlaceHolders(elementWrite.Attribute("select").Value, partId));
                elementWrite.SetAttributeValue("value", XmlHelper.ReplaceXmlPlaceHolders(elementWrite.Attribute("value").Value, partId));

                if (allWrites.Count() == 0)
                {
                    // elementWrite still has elementWrites as its parent, so Add stores a copy,
                    // and the loop keeps walking the original children of elementWrites.
                    JdfWrites.Add(elementWrite);
                }
            }
        }
    }
}
