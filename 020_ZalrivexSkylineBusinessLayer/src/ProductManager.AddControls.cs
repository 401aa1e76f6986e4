/*
 * Clones a portal's product setup from the default set, whose rows have a null portal id:
 * products, delivery templates, delivery types, elements, element controls, control items, group
 * (parent) controls and ordinary controls. CopyAllDefaultsToPortal drives the copy in a fixed
 * order and keeps Hashtables that map each default id to the id of its new copy, so later steps
 * can rebuild join rows and parent links. UpdateAllProductXMLs and UpdateProductXMLId then rewrite
 * the control ids held in the portal's product, template and delivery type XML so they point at
 * the copies. Most Add methods come in pairs: one saves through an LLBLGen DataAccessAdapter and
 * the other adds to an Entity Framework SkylineEntities context and calls SaveChanges.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Xml.Linq;
using System.Xml.XPath;
using Zalrivex.Skyline.DatabaseLayer.HelperClasses;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.FactoryClasses;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.Library;
using Zalrivex.Skyline.Library.Enums;
using Zalrivex.Skyline.SqlServerDataLayer;
using Zalrivex.Skyline.Library.ProductDataModel;
using ControlType = Zalrivex.Skyline.Library.ProductManagerEnums.ControlType;
using DataModelElement = Zalrivex.Skyline.Library.ProductDataModel.Element;
using DataModelPart = Zalrivex.Skyline.Library.ProductDataModel.Part;
using DataModelFile = Zalrivex.Skyline.Library.ProductDataModel.File;
using DataModelItems = Zalrivex.Skyline.Library.ProductDataModel.Items;
using DataModelAllowAll = Zalrivex.Skyline.Library.ProductDataModel.AllowAll;
using DataModelControl = Zalrivex.Skyline.Library.ProductDataModel.Control;
using DataModelGroup = Zalrivex.Skyline.Library.ProductDataModel.Group;
using Zalrivex.Skyline.BusinessLayer.Managers.Themes;
using Zalrivex.Skyline.BusinessLayer.Managers.ProductCreationWebService;
using Zalrivex.Skyline.BusinessLayer.Managers.NumberingService;
using SD.LLBLGen.Pro.ORMSupportClasses;
using Zalrivex.Skyline.BusinessLayer.Managers.XPrintDownload;
using Zalrivex.Skyline.BusinessLayer.Managers.PricingStrategies;
using Zalrivex.Skyline.Library.ProductDataModel.ValueHandling;
using Zalrivex.Skyline.DatabaseLayer;
using Ghostscript.NET.Processor;
using System.IO;
using EP.Service.CloudConverterService;
using Zalrivex.Skyline.Library.ProductDataModel.CanOrderChecks;
using System.Data;
using Zalrivex.Skyline.Library.ProductDataModel.PriceChecks;
using Zalrivex.Skyline.BusinessLayer.Managers.PoseidonWorkFlows;
using Zalrivex.Skyline.BusinessLayer.Managers.Articles;
using Zalrivex.Skyline.Library.Resources.ProductManager;
using Zalrivex.Skyline.BusinessLayer.PDF;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Data.Entity;
using PortalProduct = Zalrivex.Skyline.DatabaseLayer.HelperClasses.PortalProduct;

namespace Zalrivex.Skyline.BusinessLayer
{
    public partial class ProductManager
    {
        /// <summary>
        /// Runs only for a portal that has no elements yet, so calling it again after a first copy
        /// does nothing. The context is used only to read default products and to rewrite product
        /// XML; the other saves open their own adapters.
        /// </summary>
        public static void CopyAllDefaultsToPortal(Guid portalId, SkylineEntities context)
        {
            var currentElements = GetElements(portalId);

            // Only do the default copy if there are no elements yet
            if (currentElements.Count == 0)
            {
                // Clone elements from default portal (portalId = NULL)
                List<PortalProduct> oddProducts = ProductManager.GetAllDefaultProducts(context);
                // All default collections are fetched before anything is added, so the copies made
                // below can't show up in these lists.
                var templates = DeliveryTemplateManager.GetTemplatesByPortalId(null);
                var columns = DeliveryTypeManager.GetTypesByPortalId(null);
                var elements = GetElements(null);
                var elementControls = GetElementControls(null);
                var controls = GetControls(null);
                var parentControls = GetParentControls(null);
                var controlItems = GetControlItems(null);

                // Each table maps an old id to a new id. oldElementIds and oldControlItemIds are
                // keyed by default element and control item ids. parentControlRefs is keyed by
                // default group control id.
                var oldElementIds = new Hashtable();
                var oldControlItemIds = new Hashtable();
                var parentControlRefs = new Hashtable();

                // Create the copies
                foreach (var oddProduct in oddProducts)
                    ProductManager.Add(oddProduct.Name, oddProduct.Description, oddProduct.Image, oddProduct.ProductXml, portalId, oddProduct.TemplateProduct);
                foreach (DeliveryTemplateEntity template in templates)
                    DeliveryTemplateManager.Add(template.Name, template.Description, template.ProductXml, portalId);
                foreach (DeliveryTypeEntity column in columns)
                    DeliveryTypeManager.Add(column.Name, column.Description, column.ProductXml, portalId);
                // Elements must be copied before element controls and control items, because both
                // of those loops look up new element ids in oldElementIds.
                foreach (ProductElementEntity element in elements)
                {
                    var elementId = ProductManager.AddElement(element.Name, element.Type, element.Value, element.CustomXpath, portalId, element.ElementLocXml, element.Order);
                    oldElementIds.Add(element.ElementId, elementId);
                }

                foreach (ProductElementControlEntity elementControl in elementControls)
                {
                    var elementControlId = ProductManager.AddElementControl(elementControl.Name, elementControl.Caption, elementControl.ControlType, elementControl.ElementType, portalId, elementControl.ControlXml);
                    // Rewrites every "elementControl" node in the portal's XML whose id equals the
                    // default element control id, so it carries the new id.
                    ProductManager.UpdateAllProductXMLs(elementControl.ElementControlId, elementControlId, "elementControl", portalId, context);
                    var controlElements = elementControl.ProductElementCollectionViaProductElementControlElement;
                    // The join order is the position in the related collection: the first linked
                    // element gets 0, the next 1, and so on.
                    int number = 0;
                    foreach (ProductElementEntity controlElement in controlElements)
                    {
                        // Unboxing the Hashtable lookup fails with an exception if the element
                        // isn't in oldElementIds, that is, if it wasn't in the default element
                        // list.
                        var newElementId = (Guid)oldElementIds[controlElement.ElementId];
                        ProductManager.AddElementToControl(newElementId, elementControlId, number);
                        number++;
                    }
                }
                foreach (ProductControlItemEntity controlItem in controlItems)
                {
                    var controlItemId = ProductManager.AddControlItem(controlItem.Name, portalId, controlItem.ItemLocXml);
                    oldControlItemIds.Add(controlItem.ControlItemId, controlItemId);
                    // Links are read from the default control item's id and then re-created
                    // against the new control item and the new element ids.
                    var controlItemElements = ProductManager.GetControlItemElements(controlItem.ControlItemId);
                    foreach (ProductElementEntity controlItemElement in controlItemElements)
                    {
                        var newElementId = (Guid)oldElementIds[controlItemElement.ElementId];
                        ProductManager.AddElementControlItem(controlItemId, newElementId);
                    }
                }
                // Group controls must be handled before ordinary controls, because the controls
                // loop reads parentControlRefs. If the portal already has a group control with the
                // same name, that control is reused rather than duplicated.
                foreach (ProductControlEntity parentControl in parentControls)
                {
                    // Clone parent control if it doesn't exist already
                    Guid newParentControlId;
                    if (!ProductManager.ParentControlExists(portalId, parentControl.Name))
                    {
                        newParentControlId = ProductManager.AddControl(parentControl.Name, parentControl.Caption, parentControl.ControlType, parentControl.GroupType, portalId, null, parentControl.ControlXml);
                    }
                    else
                    {
                        newParentControlId = ProductManager.GetParentControl(portalId, parentControl.Name).ControlId;
                    }

                    // Either way the old id is mapped, so two default groups that share a name
                    // both map to the single portal group with that name.
                    parentControlRefs.Add(parentControl.ControlId, newParentControlId);
                }
                foreach (ProductControlEntity control in controls)
                {
                    Guid newControlId;
                    // Group controls are compared by type name without regard to case and are not
                    // added again. Their new id comes from the mapping built above, so every group
                    // listed in controls must also be in parentControls.
                    if (control.ControlType.ToLower() != ControlType.Group.ToString().ToLower())
                    {
                        Guid? newParentControlId = null;
                        // A parent that wasn't cloned leaves the copy with no parent rather than a
                        // dangling reference to a default control.
                        if (control.ParentControlId.HasValue && parentControlRefs.Contains(control.ParentControlId))
                            newParentControlId = (Guid)parentControlRefs[control.ParentControlId];

                        // Clone normal control
                        newControlId = ProductManager.AddControl(control.Name, control.Caption, control.ControlType, control.GroupType, portalId, newParentControlId, control.ControlXml);
                    }
                    else
                    {
                        newControlId = (Guid)parentControlRefs[control.ControlId];
                    }

                    // Runs for group controls as well, so "productControl" nodes that point at a
                    // group also get its new id.
                    ProductManager.UpdateAllProductXMLs(control.ControlId, newControlId, "productControl", portalId, context);

                    // Update the connections between control an items
                    var controlItemCollection = control.ProductControlItemCollectionViaProductControlControlItem;
                    int number = 0;
                    foreach (ProductControlItemEntity controlItem in controlItemCollection)
                    {
                        // Control item links use the new ids from oldControlItemIds. The numbering
                        // restarts at 0 for each control and follows the order of the related
                        // collection.
                        ProductManager.AddItemToControl((Guid)oldControlItemIds[controlItem.ControlItemId], newControlId, number);
                        number++;
                    }
                }
            }
        }

        #region Fetch Collections Methods
        /// <summary>
        /// Returns the default products, meaning those with a null portal id that are neither
        /// deleted nor templates, sorted by name. Each is projected into a PortalProduct holding
        /// only the fields the copy needs.
        /// </summary>
        public static List<PortalProduct> GetAllDefaultProducts(SkylineEntities context)
        {
            List<PortalProduct> productList = new List<PortalProduct>();
            // The empty list built above is replaced here by the query result.
            productList = (from p in context.Products
                           where p.PortalId == null && p.Deleted == false && p.TemplateProduct == false
                           orderby p.Name
                    select new PortalProduct
                    {
                        ProductId = p.ProductId,
                        PortalId = p.PortalId,
                        Name = p.Name,
                        Description = p.Description,
                        Image = p.Image,
                        ProductXml = p.ProductXml,
                        TemplateProduct = p.TemplateProduct
                    }).ToList();

            return productList;
        }

        /// <summary>
        /// True when at least one control of type Group with exactly this name exists in the given
        /// portal. All three conditions are joined with AND.
        /// </summary>
        private static Boolean ParentControlExists(Guid? portalId, string controlName)
        {
            EntityCollection collection = new EntityCollection(new ProductControlEntityFactory());

            IRelationPredicateBucket filterBucket = new RelationPredicateBucket();
            filterBucket.PredicateExpression.Add(ProductControlFields.Name == controlName);
            filterBucket.PredicateExpression.AddWithAnd(ProductControlFields.ControlType == ControlType.Group.ToString());
            filterBucket.PredicateExpression.AddWithAnd(ProductControlFields.PortalId == portalId);
            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(collection, filterBucket);
            }

            if (collection.Count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same filter as ParentControlExists, but it returns the first match, or null when there
        /// is none. No sort is applied, so if several groups share the name, which one comes back
        /// is up to the database.
        /// </summary>
        private static ProductControlEntity GetParentControl(Guid? portalId, string controlName)
        {
            EntityCollection collection = new EntityCollection(new ProductControlEntityFactory());

            IRelationPredicateBucket filterBucket = new RelationPredicateBucket();
            filterBucket.PredicateExpression.Add(ProductControlFields.Name == controlName);
            filterBucket.PredicateExpression.AddWithAnd(ProductControlFields.ControlType == ControlType.Group.ToString());
            filterBucket.PredicateExpression.AddWithAnd(ProductControlFields.PortalId == portalId);
            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(collection, filterBucket);
            }

            if (collection.Count > 0)
            {
                return (ProductControlEntity)collection[0];
            }

            return null;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Visits every available product, delivery template and delivery type of the portal. Each
        /// XML string is parsed twice: xml1 stays as the original and a separate copy is rewritten.
        /// Because UpdateProductXMLId changes its argument in place, passing xml1 itself would make
        /// both strings equal and nothing would ever be saved. Only documents whose serialized text
        /// changed are written back.
        /// </summary>
        private static void UpdateAllProductXMLs(Guid oldControlId, Guid newControlId, string controlType, Guid portalId, SkylineEntities context)
        {
            var products = GetAllAvailablePortalProducts(portalId, context);
            EntityCollection templates = DeliveryTemplateManager.GetTemplatesByPortalId(portalId);
            EntityCollection deliveryTypes = DeliveryTypeManager.GetTypesByPortalId(portalId);
            foreach (var product in products)
            {
                // ProductXml must be well-formed XML. XElement.Parse throws on a null or malformed
                // string, which stops the remaining updates.
                var xml1 = XElement.Parse(product.ProductXml);
                var xml2 = UpdateProductXMLId(XElement.Parse(xml1.ToString()), oldControlId, newControlId, controlType);
                if (xml1.ToString() != xml2.ToString())
                {
                    UpdateProductXml(product.ProductId, xml2.ToString());
                }
            }

            foreach (DeliveryTemplateEntity template in templates)
            {
                var xml1 = XElement.Parse(template.ProductXml);
                var xml2 = UpdateProductXMLId(XElement.Parse(xml1.ToString()), oldControlId, newControlId, controlType);
                if (xml1.ToString() != xml2.ToString())
                {
                    DeliveryTemplateManager.Update(template.DeliveryTemplateId, template.Name, template.Description, xml2.ToString());
                }
            }

            // The delivery type collection yields untyped entities, hence the explicit cast before
            // its fields are read.
            foreach (var deliveryType in deliveryTypes)
            {
                var deliveryTypeEntity = (DeliveryTypeEntity)deliveryType;
                var xml1 = XElement.Parse(deliveryTypeEntity.ProductXml);
                var xml2 = UpdateProductXMLId(XElement.Parse(xml1.ToString()), oldControlId, newControlId, controlType);
                if (xml1.ToString() != xml2.ToString())
                {
                    DeliveryTypeManager.Update(deliveryTypeEntity.DeliveryTypeId, deliveryTypeEntity.Name, deliveryTypeEntity.Description, xml2.ToString());
                }
            }
        }

        /// <summary>
        /// Looks only under top-level "part" children, at any descendant named "control", and then
        /// at that control's direct children named controlType. Example: in
        /// &lt;product&gt;&lt;part&gt;&lt;control&gt;&lt;productControl
        /// id="{old}"/&gt;&lt;/control&gt;&lt;/part&gt;&lt;/product&gt;, called with
        /// "productControl", the inner node's id becomes the new Guid. The match is an exact,
        /// case-sensitive string comparison with oldId.ToString(), which is lowercase with hyphens
        /// and no braces, so ids stored in another format are not matched.
        /// </summary>
        private static XElement UpdateProductXMLId(XElement productXml, Guid oldId, Guid newId, string controlType)
        {
            foreach (var controlGroup in productXml.Elements("part").Descendants("control"))
            {
                // A matching child with no id attribute casts to a null string, and calling Equals
                // on it throws.
                foreach (var controls in controlGroup.Elements(controlType).Where(p => ((string)p.Attribute("id")).Equals(oldId.ToString())))
                {
                    controls.SetAttributeValue("id", newId);
                }
            }

            // Returns the same instance it was given, now modified.
            return productXml;
        }

        /// <summary>
        /// The id is generated in code before the save, so the caller gets it without reading back
        /// from the database. ControlXml is stored as given, without parsing.
        /// </summary>
        public static Guid AddControl(string name, string caption, string controlType, string groupType, Guid? portalId, Guid? parentControlId, string controlXml)
        {
            ProductControlEntity entity = new ProductControlEntity();
            entity.ControlId = Guid.NewGuid();
            entity.Caption = caption;
            entity.ControlType = controlType;
            entity.GroupType = groupType;
            entity.Name = name;
            entity.PortalId = portalId;
            entity.ParentControlId = parentControlId;
            entity.ControlXml = controlXml;

            // A failed save throws to the caller, so no id is returned for a row that does not
            // exist.
            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                try
                {
                    adapter.SaveEntity(entity);
                }
                catch (Exception) { throw; }
            }

            return entity.ControlId;
        }

        /// <summary>
        /// Entity Framework overload with the same fields. SaveChanges runs immediately, so each
        /// call is its own save and also commits any other pending changes on the context.
        /// </summary>
        public static Guid AddControl(string name, string caption, string controlType, string groupType, Guid? portalId, Guid? parentControlId, string controlXml, SkylineEntities context)
        {
            ProductControl entity = new ProductControl();
            entity.ControlId = Guid.NewGuid();
            entity.Caption = caption;
            entity.ControlType = controlType;
            entity.GroupType = groupType;
            entity.Name = name;
            entity.PortalId = portalId;
            entity.ParentControlId = parentControlId;
            entity.ControlXML = controlXml;

            context.ProductControls.Add(entity);
            context.SaveChanges();

            return entity.ControlId;
        }

        /// <summary>
        /// Element control counterpart of AddControl: it stores element type instead of group type
        /// and has no parent link.
        /// </summary>
        public static Guid AddElementControl(string name, string caption, string controlType, string elementType, Guid? portalId, string controlXml)
        {
            ProductElementControlEntity entity = new ProductElementControlEntity();
            entity.ElementControlId = Guid.NewGuid();
            entity.Caption = caption;
            entity.ControlType = controlType;
            entity.ElementType = elementType;
            entity.Name = name;
            entity.PortalId = portalId;
            entity.ControlXml = controlXml;
            // Save errors throw to the caller here as in AddControl, so the new id is returned
            // only after a successful save.
            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                try
                {
                    adapter.SaveEntity(entity);
                }
                catch (Exception) { throw; }
            }

            return entity.ElementControlId;
        }

        /// <summary>
        /// Entity Framework overload. SaveChanges also commits any other changes already pending on
        /// the context.
        /// </summary>
        public static Guid AddElementControl(string name, string caption, string controlType, string elementType, Guid? portalId, string controlXml, SkylineEntities context)
        {
            ProductElementControl entity = new ProductElementControl();
            entity.ElementControlId = Guid.NewGuid();
            entity.Caption = caption;
            entity.ControlType = controlType;
            entity.ElementType = elementType;
            entity.Name = name;
            entity.PortalId = portalId;
            entity.ControlXML = controlXml;

            context.ProductElementControls.Add(entity);
            context.SaveChanges();

            return entity.ElementControlId;
        }

        /// <summary>
        /// Order is stored as given. Callers that clone elements pass the default element's Order,
        /// so the copies keep the same sequence.
        /// </summary>
        public static Guid AddElement(string name, string type, string value, string customXPath, Guid? portalId, string locXml, int order)
        {
            ProductElementEntity entity = new ProductElementEntity();
            entity.ElementId = Guid.NewGuid();
            entity.Name = name;
            entity.Type = type;
            entity.Value = value;
            entity.CustomXpath = customXPath;
            entity.ElementLocXml = locXml;
            entity.PortalId = portalId;
            entity.Order = order;
            // As in AddControl and AddElementControl, a failed save throws to the caller.
            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.SaveEntity(entity);
            }

            return entity.ElementId;
        }

        /// <summary>
        /// Saves a new control item under the given portal with a fresh id. Nothing links it to
        /// elements or controls until AddElementControlItem or AddItemToControl is called.
        /// </summary>
        public static Guid AddControlItem(string name, Guid? portalId, string xml)
        {
            ProductControlItemEntity eleItem = new ProductControlItemEntity();
            eleItem.ControlItemId = Guid.NewGuid();
            eleItem.Name = name;
            eleItem.ItemLocXml = xml;
            eleItem.PortalId = portalId;
            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.SaveEntity(eleItem);
            }

            return eleItem.ControlItemId;
        }

        /// <summary>
        /// Saves one link row between a control item and an element, built from the two ids. Saving
        /// the same pair twice depends on the table's keys.
        /// </summary>
        public static void AddElementControlItem(Guid controlItemId, Guid elementId)
        {
            ProductControlItemElementEntity eleItem = new ProductControlItemElementEntity(controlItemId, elementId);
            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.SaveEntity(eleItem);
            }
        }

        /// <summary>
        /// The link entity's constructor takes the control item id first and the control id second,
        /// in the same order as this method's parameters. The order value sets where the item sits
        /// in the control's sorted list.
        /// </summary>
        public static void AddItemToControl(Guid controlItemId, Guid controlId, int order)
        {
            ProductControlControlItemEntity eleItem = new ProductControlControlItemEntity(controlItemId, controlId);
            eleItem.Order = order;
            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.SaveEntity(eleItem);
            }
        }

        /// <summary>
        /// Unlike the adapter overload, this version gives the link row its own new Guid and writes
        /// the order through the lower-case order property.
        /// </summary>
        public static void AddItemToControl(Guid controlItemId, Guid controlId, int order, SkylineEntities context)
        {
            ProductControlControlItem eleItem = new ProductControlControlItem();
            eleItem.ProductControlControlItemId = Guid.NewGuid();
            eleItem.ControlItemId = controlItemId;
            eleItem.ControlId = controlId;
            eleItem.order = order;

            context.ProductControlControlItems.Add(eleItem);

            context.SaveChanges();
        }

        /// <summary>
        /// Note the argument order: the entity constructor takes the control id first and the
        /// element id second, the reverse of this method's parameters. Callers pass an element
        /// control id as controlId.
        /// </summary>
        public static void AddElementToControl(Guid elementId, Guid controlId, int order)
        {
            ProductElementControlElementEntity eleItem = new ProductElementControlElementEntity(controlId, elementId);
            eleItem.Order = order;
            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.SaveEntity(eleItem);
            }
        }

        /// <summary>
        /// Entity Framework overload. The link gets its own generated id, and SaveChanges runs at
        /// once.
        /// </summary>
        public static void AddElementToControl(Guid elementId, Guid elementControlId, int order, SkylineEntities context)
        {
            ProductElementControlElement eleItem = new ProductElementControlElement();
            eleItem.ProductElementControlElementId = Guid.NewGuid();
            eleItem.ElementControlId = elementControlId;
            eleItem.ElementId = elementId;
            eleItem.order = order;

            context.ProductElementControlElements.Add(eleItem);

            context.SaveChanges();
        }

        /// <summary>
        /// The three predicates are joined with AND: portal, group type and exact name. The first
        /// match's id is returned, or null if none is found. There is no sort, so if duplicates
        /// exist, which one wins is not defined.
        /// </summary>
        public static Guid? GetControlByNameAndGroupType(string name, string groupType, Guid? portalId)
        {
            EntityCollection collection = new EntityCollection(new ProductControlEntityFactory());

            RelationPredicateBucket filterBucket = new RelationPredicateBucket();
            filterBucket.PredicateExpression.Add(ProductControlFields.PortalId == portalId);
            filterBucket.PredicateExpression.Add(ProductControlFields.GroupType == groupType);
            filterBucket.PredicateExpression.Add(ProductControlFields.Name == name);
            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(collection, filterBucket);
            }

            if (collection.Count > 0)
            {
                return ((ProductControlEntity)collection[0]).ControlId;
            }

            return null;
        }

        /// <summary>
        /// Loads one control by id and prefetches its control items through the join table, sorted
        /// ascending by the join row's Order. The sort field is referenced through the object alias
        /// given here.
        /// </summary>
        public static ProductControlEntity GetControlWithItems(Guid controlId)
        {
            string controlItemSortAlias = "LPA_P2";
            ProductControlEntity collection = new ProductControlEntity(controlId);
            IPrefetchPath2 pref = new PrefetchPath2((int)EntityType.ProductControlEntity);
            ISortExpression controlItemSort = new SortExpression(ProductControlControlItemFields.Order.SetObjectAlias(controlItemSortAlias) | SortOperator.Ascending);
            // The zero argument means no limit on the number of prefetched items.
            pref.Add(ProductControlEntity.PrefetchPathProductControlItemCollectionViaProductControlControlItem, 0, null, null, controlItemSort);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntity(collection, pref);
            }

            // If no control has this id, the fetch leaves the returned entity unfilled, so callers
            // get an entity with no data rather than null.
            return collection;
        }

        /// <summary>
        /// Returns the elements linked to one control item by joining through the control item to
        /// element link table and filtering on the control item id. The result is not sorted, so
        /// the copy loop re-creates the links in whatever order the database returns them.
        /// </summary>
        public static EntityCollection GetControlItemElements(Guid controlItemId)
        {
            EntityCollection collection = new EntityCollection(new ProductElementEntityFactory());

            RelationPredicateBucket filterBucket = new RelationPredicateBucket();
            filterBucket.Relations.Add(ProductElementEntity.Relations.ProductControlItemElementEntityUsingElementId);
            filterBucket.PredicateExpression.Add(ProductControlItemElementFields.ControlItemId == controlItemId);
            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(collection, filterBucket);
            }

            return collection;
        }

        #endregion
    }
}
