/*
 * Read-only lookups for the data used to build products: elements, controls, element controls and
 * the link rows between them, plus product image names and the products whose XML mentions a given
 * control. Most methods build an LLBLGen predicate bucket, with an optional sort and prefetch
 * path. Each then opens its own DataAccessAdapter inside a using block, runs one fetch and
 * disposes the adapter before returning. The overloads that take a SkylineEntities context run
 * LINQ queries on that context instead and project the rows into plain objects. No state is kept
 * between calls, so the methods can be called in any order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using SD.LLBLGen.Pro.ORMSupportClasses;
using Zalrivex.Skyline.SqlServerDataLayer;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.FactoryClasses;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.Library;
using Zalrivex.Skyline.Objects;

namespace Zalrivex.Skyline.BusinessLayer
{
    /// <summary>
    /// The <see cref="ProductManager" /> is a class responsible for handling the connection between the products and items.
    /// The <see cref="ProductManager" /> uses data from the datalayer and convert it to business objects.
    /// </summary>
    public partial class ProductManager
    {
        /// <summary>
        /// Retrieves a <see cref="EntityCollection" /> filled with items that this Portal can use to build products.
        /// </summary>
        /// <param name="portalId"></param>
        /// <returns></returns>
        public static EntityCollection GetElements(Guid? portalId)
        {
            // The factory tells the collection which entity type to create, so every fetched row
            // comes back as a ProductElementEntity.
            EntityCollection dataTable = new EntityCollection(new ProductElementEntityFactory());
            RelationPredicateBucket filter = new RelationPredicateBucket();
            filter.PredicateExpression.Add(ProductElementFields.PortalId == portalId);

            // The & chains the two sort clauses. Rows are sorted by Type first and then by Order
            // within each type, so elements of one type come back together, lowest Order first.
            SortExpression order = new SortExpression(ProductElementFields.Type | SortOperator.Ascending) & (ProductElementFields.Order | SortOperator.Ascending);

            
            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                // A limit of 0 means no row limit, so every matching element is returned.
                adapter.FetchEntityCollection(dataTable, filter, 0, order);
            }


            return dataTable;
        }


        /// <summary>
        /// Same filter and ordering as the LLBLGen overload, but projected into ProductElements
        /// objects. The query only runs at ToList, so the caller's context must still be open when
        /// this method is called.
        /// </summary>
        public static List<ProductElements> GetElements(Guid? portalId, EntityFramework.SkylineEntities context)
        {
            var query = from pe in context.ProductElements
                        where pe.PortalId == portalId
                        orderby pe.Type, pe.order
                        select new ProductElements
                               {
                                   ElementId = pe.ElementId,
                                   Name = pe.Name,
                                   Type = pe.Type,
                                   Value = pe.Value,
                                   CustomXpath = pe.CustomXpath,
                                   PortalId = pe.PortalId,
                                   ElementLocXml = pe.ElementLocXml,
                                   order = pe.order
                               };
            // ToList executes the query against the context and detaches the result from it, so
            // the list can be used after the context is disposed.
            return query.ToList();
        }

        /// <summary>
        /// Retrieves a <see cref="EntityCollection" /> filled with all items that can be used to build products.
        /// </summary>
        /// <returns></returns>
        public static EntityCollection GetAllElements()
        {
            // The collection is filled without a filter or sort, so it holds every element of
            // every portal in whatever order the database returns.
            EntityCollection dataTable = new EntityCollection(new ProductElementEntityFactory());

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                // A null filter bucket fetches the whole table.
                adapter.FetchEntityCollection(dataTable, null);
            }

            return dataTable;
        }

        /// <summary>
        /// When global is true, only elements with no portal (PortalId NULL) are fetched, and the
        /// portals DataSet is not read at all. Otherwise the portal ids in column 0 of the first
        /// table are OR-ed together. For example, rows A and B give PortalId = A OR PortalId = B.
        /// </summary>
        public static EntityCollection GetAllElementsByPortalCollection(System.Data.DataSet portals, bool global)
        {
            EntityCollection dataTable = new EntityCollection(new ProductElementEntityFactory());
            RelationPredicateBucket filter = new RelationPredicateBucket();

            if (global)
            {
                // On an empty predicate expression, AddWithOr simply adds the first term, so the
                // filter is just PortalId IS NULL.
                filter.PredicateExpression.AddWithOr(ProductElementFields.PortalId == DBNull.Value);
            }
            else
            {
                // Each portal in the first table is added as an OR alternative. If that table has
                // no rows, nothing is fetched and the collection stays empty.
                if (portals.Tables[0].Rows.Count == 0) return dataTable;
                // Only the first table of the DataSet is read, and only its first column.
                foreach (System.Data.DataRow row in portals.Tables[0].Rows)
                {
                    // The cast needs column 0 to hold a Guid. A DBNull or any other type there
                    // throws an InvalidCastException before the fetch starts.
                    filter.PredicateExpression.AddWithOr(ProductElementFields.PortalId == (Guid?)row[0]);
                }
            }


            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                // No sort is given, so the rows come back in database order.
                adapter.FetchEntityCollection(dataTable, filter);
            }

            return dataTable;
        }


        /// <summary>
        /// The entity is created with the primary key and then filled by FetchEntity. The bool that
        /// FetchEntity returns is discarded, so a caller cannot tell from the return value whether
        /// a row was found.
        /// </summary>
        private static ProductElementEntity GetElement(Guid elementId)
        {
            ProductElementEntity element = new ProductElementEntity(elementId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntity(element);
            }

            return element;
        }

        /// <summary>
        /// Retrieves a <see cref="EntityCollection" /> filled with elements that this Portal can use to build products, based off of the element type
        /// and the portal retrieved from URL query string.
        /// </summary>
        /// <param name="portalId"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static EntityCollection GetElementsByPortalAndType(Guid? portalId, string type)
        {
            // The entity factory makes the collection hold ProductElementEntity instances.
            EntityCollection result = new EntityCollection(new ProductElementEntityFactory());
            RelationPredicateBucket filter = new RelationPredicateBucket();
            // Both predicates are added with Add, so they are joined with AND: a row must match
            // the portal and the exact type string.
            filter.PredicateExpression.Add(ProductElementFields.PortalId == portalId);
            filter.PredicateExpression.Add(ProductElementFields.Type == type);
            // Because Type is fixed by the filter, only the Order clause changes the result order.
            SortExpression order = new SortExpression(ProductElementFields.Type | SortOperator.Ascending) & (ProductElementFields.Order | SortOperator.Ascending);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(result, filter, 0, order);
            }

            return result;
        }


        /// <summary>
        /// Returns a <see cref="EntityCollection" /> conisting of all the controls a portal can use
        /// </summary>
        /// <returns></returns>
        public static EntityCollection GetControls(Guid? portalId)
        {
            // Controls for one portal, with their related rows loaded in the same call through the
            // prefetch path.
            EntityCollection result = new EntityCollection(new ProductControlEntityFactory());
            IRelationPredicateBucket filter = new RelationPredicateBucket();
            IPrefetchPath2 prefetch = new PrefetchPath2(58);
            // First path: the ProductControlControlItem link rows of each control.
            prefetch.Add(ProductControlEntity.PrefetchPathProductControlControlItem);
            // Second path: the control items reached through those link rows. The sub-path also
            // loads, for each item, the elements reached through ProductControlItemElement. One
            // call therefore returns controls, their items and those items' elements.
            prefetch.Add(ProductControlEntity.PrefetchPathProductControlItemCollectionViaProductControlControlItem).SubPath.Add(ProductControlItemEntity.PrefetchPathProductElementCollectionViaProductControlItemElement);

            filter.PredicateExpression.Add(ProductControlFields.PortalId == portalId);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(result, filter, prefetch);
            }


            return result;
        }

        /// <summary>
        /// LINQ counterpart of GetControls. No prefetch and no ordering are applied, so only the
        /// control's own columns are filled, and the query runs at ToList.
        /// </summary>
        public static List<ProductControls> GetProductControls(Guid? portalId, EntityFramework.SkylineEntities context)
        {
            var controls = from pc in context.ProductControls
                           where pc.PortalId == portalId
                           select new ProductControls
                           {
                               Name = pc.Name,
                               ControlId = pc.ControlId,
                               Caption = pc.Caption,
                               ControlType = pc.ControlType,
                               GroupType = pc.GroupType,
                               PortalId = pc.PortalId,
                               ParentControlId = pc.ParentControlId,
                               ControlXML = pc.ControlXML
                           };

            return controls.ToList();

        }

        /// <summary>
        /// Retrieves an <see cref="EntityCollection">EntityCollection</see> of all media <see cref="ProductControlEntity">ProductControls</see> for managment purposes.
        /// </summary>
        /// <returns></returns>
        public static EntityCollection GetAllMediaControls()
        {
            // The same three-level prefetch as GetControls, but without a portal filter: every
            // control whose GroupType is exactly "Media", across all portals.
            EntityCollection result = new EntityCollection(new ProductControlEntityFactory());
            IRelationPredicateBucket filter = new RelationPredicateBucket();
            IPrefetchPath2 prefetch = new PrefetchPath2(58);
            prefetch.Add(ProductControlEntity.PrefetchPathProductControlControlItem);
            prefetch.Add(ProductControlEntity.PrefetchPathProductControlItemCollectionViaProductControlControlItem).SubPath.Add(ProductControlItemEntity.PrefetchPathProductElementCollectionViaProductControlItemElement);

            // An exact string comparison, so a row whose GroupType differs in spelling is left
            // out.
            filter.PredicateExpression.Add(ProductControlFields.GroupType == "Media");

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(result, filter, prefetch);
            }

            return result;
        }

        /// <summary>
        /// Retrieves an <see cref="EntityCollection">EntityCollection</see> of all media <see cref="ProductControlEntity">ProductControls</see> for the specified portals.
        /// </summary>
        /// <returns></returns>
        public static EntityCollection GetAllMediaControlsByPortalCollection(System.Data.DataSet portals, bool global)
        {
            EntityCollection result = new EntityCollection(new ProductControlEntityFactory());

            // An empty first table returns an empty collection without touching the database. When
            // the table has rows, row 0 is read unconditionally below.
            if (portals.Tables[0].Rows.Count > 0)
            {
                IRelationPredicateBucket filter = new RelationPredicateBucket();
                IPrefetchPath2 prefetch = new PrefetchPath2(58);
                prefetch.Add(ProductControlEntity.PrefetchPathProductControlControlItem);
                prefetch.Add(ProductControlEntity.PrefetchPathProductControlItemCollectionViaProductControlControlItem).SubPath.Add(ProductControlItemEntity.PrefetchPathProductElementCollectionViaProductControlItemElement);

                filter.PredicateExpression.Add(ProductControlFields.GroupType == "Media");
                // The first column of the first row must hold a portal id. A DBNull there makes
                // the cast throw.
                // The portal alternatives are grouped, so the Media filter applies to each of them.
                IPredicateExpression portalFilter = new PredicateExpression(ProductControlFields.PortalId == (Guid?)portals.Tables[0].Rows[0][0]);

                // When global is true, the result holds the first row's portal OR no portal, and
                // any further rows are ignored. Otherwise the loop adds every row, including row 0
                // again. For example, rows A and B give A OR A OR B, which matches the same rows
                // as A OR B.
                if (global)
                {
                    portalFilter.AddWithOr(ProductControlFields.PortalId == DBNull.Value);
                }
                else
                {
                    foreach (System.Data.DataRow row in portals.Tables[0].Rows)
                    {
                        portalFilter.AddWithOr(ProductControlFields.PortalId == (Guid?)row[0]);
                    }
                }
                // The final filter is GroupType = 'Media' AND (portal terms). Because the portal
                // terms are nested in their own expression, the ORs cannot escape the Media
                // condition.
                filter.PredicateExpression.AddWithAnd(portalFilter);
                using (DataAccessAdapter adapter = new DataAccessAdapter())
                {
                    adapter.FetchEntityCollection(result, filter, prefetch);
                }
            }

           

            return result;
        }

        /// <summary>
        /// Controls of one portal whose ControlType column holds the enum member name
        /// "ParentControl", which is what Enum.GetName returns here. Related items and elements are
        /// prefetched as in GetControls.
        /// </summary>
        public static EntityCollection GetParentControls(Guid? portalId)
        {
            EntityCollection result = new EntityCollection(new ProductControlEntityFactory());
            IRelationPredicateBucket filter = new RelationPredicateBucket();
            IPrefetchPath2 prefetch = new PrefetchPath2(58);
            prefetch.Add(ProductControlEntity.PrefetchPathProductControlControlItem);
            prefetch.Add(ProductControlEntity.PrefetchPathProductControlItemCollectionViaProductControlControlItem).SubPath.Add(ProductControlItemEntity.PrefetchPathProductElementCollectionViaProductControlItemElement);

            filter.PredicateExpression.Add(ProductControlFields.PortalId == portalId);
            // The column stores the name as text, so renaming the enum member would change the
            // string compared here.
            filter.PredicateExpression.Add(ProductControlFields.ControlType == Enum.GetName(typeof(ProductManagerEnums.ControlType), ProductManagerEnums.ControlType.ParentControl));

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(result, filter, prefetch);
            }


            return result;
        }

        /// <summary>
        /// This function returns all the <see cref="ProductElementControlEntity">ProductElementControls</see> for the provided portalId
        /// </summary>
        /// <param name="portalId"></param>
        /// <returns></returns>
        public static EntityCollection GetElementControls(Guid? portalId)
        {
            // Element controls for one portal, with both their ProductElementControlElement link
            // rows and the elements reached through them prefetched. The elements are not sorted;
            // GetElementControlWithElements applies the link-row Order.
            EntityCollection result = new EntityCollection(new ProductElementControlEntityFactory());
            IRelationPredicateBucket filter = new RelationPredicateBucket();
            IPrefetchPath2 prefetch = new PrefetchPath2(63);

            prefetch.Add(ProductElementControlEntity.PrefetchPathProductElementControlElement);
            prefetch.Add(ProductElementControlEntity.PrefetchPathProductElementCollectionViaProductElementControlElement);
            filter.PredicateExpression.Add(ProductElementControlFields.PortalId == portalId);
            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(result, filter, prefetch);
            }

            return result;

        }

        /// <summary>
        /// LINQ counterpart of GetElementControls. It fills only the element control's own columns,
        /// with no related elements and no ordering.
        /// </summary>
        public static List<ProductElementControls> GetElementControls(Guid? portalId, EntityFramework.SkylineEntities context)
        {
            var elementControls = from pec in context.ProductElementControls
                                  where pec.PortalId == portalId
                                  select new ProductElementControls
                                  {
                                     ElementControlId = pec.ElementControlId,
                                     Caption = pec.Caption,
                                     ControlType = pec.ControlType,
                                     ElementType = pec.ElementType,
                                     Name = pec.Name,
                                     PortalId = pec.PortalId,
                                     ControlXML = pec.ControlXML
                                  };

            return elementControls.ToList();

        }

        /// <summary>
        /// This function returns a single <see cref="ProductElementControlEntity">ProductElementControls</see> with its elements
        /// </summary>
        /// <param name="controlId"></param>
        /// <returns></returns>
        public static ProductElementControlEntity GetElementControlWithElements(Guid controlId)
        {
            // The entity is created with the key of the element control, so FetchEntity loads that
            // single row.
            ProductElementControlEntity result = new ProductElementControlEntity(controlId);
            IPrefetchPath2 prefetch = new PrefetchPath2(63);

            // The alias names the link table in the many-to-many prefetch query, so that the Order
            // field of the link row can be used to sort the elements. The sort only works while
            // this alias matches the one used for that table in the generated query.
            string alias = "LPA_P2";
            SortExpression sort = new SortExpression(ProductElementControlElementFields.Order.SetObjectAlias(alias) | SortOperator.Ascending);
            // The arguments are 0 (no row limit), no extra filter, no extra relations, and the
            // sort. The elements therefore come back in their link-row Order.
            prefetch.Add(ProductElementControlEntity.PrefetchPathProductElementCollectionViaProductElementControlElement, 0, null, null, sort);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                // The bool result is discarded. If no control has this id, the entity still comes
                // back, holding only its key and no elements.
                adapter.FetchEntity(result, prefetch);
            }

            return result;

        }

        /// <summary>
        /// Retrieves a list of filenames for image for use on the product editor
        /// </summary>
        /// <returns>An <see cref="ArrayList">ArrayList</see> containing string filenames</returns>
        public static ArrayList GetProductImageList(Guid? portalId)
        {
            // Only FileInfo.Name is kept, so the list holds file names without directories, in the
            // order GetProductImages yields them.
            ArrayList result = new ArrayList();
            foreach (System.IO.FileInfo file in GetProductImages(portalId))
            {
                result.Add(file.Name);
            }

            return result;
        }

        /// <summary>
        /// Returns a list of <see cref="ProductControlItemElementEntity"/> that use the specific element
        /// </summary>
        /// <param name="elementId"></param>
        /// <returns></returns>
        public static EntityCollection GetControlItemsUsingElement(Guid elementId)
        {
            // Each result is a ProductControlItemElement link row for this element, with its
            // ProductControlItem prefetched so the caller can reach the using item. An empty
            // collection means no control item references the element.
            EntityCollection result = new EntityCollection(new ProductControlItemElementEntityFactory());
            IRelationPredicateBucket filter = new RelationPredicateBucket();
            IPrefetchPath2 prefetch = new PrefetchPath2(61);

            filter.PredicateExpression.Add(ProductControlItemElementFields.ElementId == elementId);
            prefetch.Add(ProductControlItemElementEntity.PrefetchPathProductControlItem);

            
            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(result, filter, prefetch);
            }

            return result;

        }

        /// <summary>
        /// Returns a list of <see cref="ProductControlControlItemEntity"/> that use the specific item
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public static EntityCollection GetControlsUsingItem(Guid itemId)
        {
            // The same pattern one level up: ProductControlControlItem link rows for the item,
            // each with its ProductControl prefetched. An empty result means no control uses the
            // item.
            EntityCollection result = new EntityCollection(new ProductControlControlItemEntityFactory());
            IRelationPredicateBucket filter = new RelationPredicateBucket();
            IPrefetchPath2 prefetch = new PrefetchPath2(59);

            filter.PredicateExpression.Add(ProductControlControlItemFields.ControlItemId == itemId);
            prefetch.Add(ProductControlControlItemEntity.PrefetchPathProductControl);


            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(result, filter, prefetch);
            }

            return result;

        }

        /// <summary>
        /// Returns a list of <see cref="ProductElementControlElementEntity"/> that use the specific element
        /// </summary>
        /// <param name="elementId"></param>
        /// <returns></returns>
        public static EntityCollection GetElementControlsUsingElement(Guid elementId)
        {
            // ProductElementControlElement link rows that point at the element, each with its
            // ProductElementControl prefetched. An empty collection means no element control uses
            // the element.
            EntityCollection result = new EntityCollection(new ProductElementControlElementEntityFactory());
            IRelationPredicateBucket filter = new RelationPredicateBucket();
            IPrefetchPath2 prefetch = new PrefetchPath2(64);

            filter.PredicateExpression.Add(ProductElementControlElementFields.ElementId == elementId);
            prefetch.Add(ProductElementControlElementEntity.PrefetchPathProductElementControl);


            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(result, filter, prefetch);
            }

            return result;

        }

        /// <summary>
        /// Returns a <see cref="System.Data.DataTable">DataTable</see> with the names and IDs of all products using the control
        /// </summary>
        /// <param name="controlId">A <see cref="Guid">Guid</see> specifying the id of the control</param>
        /// <param name="controlType">A string indicating the type of control i.e. ProductControl or ProductElementControl</param>
        /// <returns>A <see cref="System.Data.DataTable">DataTable</see></returns>
        public static System.Data.DataTable GetProductsUsingControl(Guid controlId, string controlType)
        {
            // The XPath built here finds any node named after controlType whose id attribute
            // equals the Guid. For example, "ProductControl" gives //ProductControl[@id="<guid>"];
            // the Guid is formatted by ToString in its default hyphenated form.
            System.Data.DataTable result = new System.Data.DataTable("table");
            try
            {
                string query = "//" + controlType + "[@id=\"" + controlId.ToString() + "\"]";
                // Doubling single quotes is the SQL escape for a quote inside a string literal.
                // The Guid text never contains a quote, so only controlType can be changed by this
                // step.
                query = query.Replace("'", "''");
                // Four result columns. The i++ indexes put productId at 0, name at 1, description
                // at 2 and productXML at 3.
                ResultsetFields fields = new ResultsetFields(4);
                int i = 0;
                ((EntityFields2)fields).DefineField(ProductFields.ProductId, i++, "productId");
                ((EntityFields2)fields).DefineField(ProductFields.Name, i++, "name");
                ((EntityFields2)fields).DefineField(ProductFields.Description, i++, "description");
                ((EntityFields2)fields).DefineField(ProductFields.ProductXml, i++, "productXML");
                // The Exist method uses SQL Server's xml exist(), which yields 1 when the path
                // matches and 0 when it does not.
                Expressions.XQueryExpression query2 = (new Expressions.XQueryExpression(ProductFields.ProductXml, query, Expressions.XQueryExpression.QueryMethods.Exist));
                ((EntityFields2)fields)[3].SetExpression(query2);
                IRelationPredicateBucket filter = new RelationPredicateBucket();
                // The filter refers to that expression field by name and keeps only products where
                // exist() returns 1.
                filter.PredicateExpression.Add(((EntityField2)((EntityFields2)fields)["productXML"]) == 1);
                using (DataAccessAdapter adapter = new DataAccessAdapter())
                {
                    // The arguments are: no row limit, no sort, duplicates allowed, and no
                    // group-by. The rows are written into the DataTable created above.
                    adapter.FetchTypedList(fields, result, filter, 0, null, true, null);
                }
            }
            catch (Exception)
            {
                // The catch rethrows with throw;, so the exception reaches the caller unchanged
                // and keeps its original stack trace.
                throw;
            }

            return result;
        }

    }
}
