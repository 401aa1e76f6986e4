/*
 * Builds JDF "writes" fragments from XML config files and runs the static product queries used by
 * the rest of the manager. Each of the three writes builders locates the config folder through
 * GetXMLDirectory, rereads StaticElementXpaths.xml or StaticAttributeXpaths.xml together with
 * Xpaths.xml on every call, and resolves named xpaths into <write select type="xquery" value>
 * children. The LLBLGen queries each open their own DataAccessAdapter inside a using block and
 * fill a new EntityCollection. The Entity Framework overloads take a SkylineEntities context the
 * caller owns and return materialised lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Zalrivex.Skyline.DatabaseLayer;
using Zalrivex.Skyline.SqlServerDataLayer;
using SD.LLBLGen.Pro.ORMSupportClasses;
using System.IO;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.FactoryClasses;
using Zalrivex.Skyline.RelationClasses;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Library;
using HelperClasses = Zalrivex.Skyline.HelperClasses;

namespace Zalrivex.Skyline.BusinessLayer
{
	public partial class ProductManager
	{
		#region Private Methods

		/// <summary>
		/// Creates Node (tag) of JDF file based on the Xpath specified in
		/// Configs\Xpaths.xml configuration file
		/// </summary>
		/// <param name="elementType"></param>
		/// <param name="value"></param>
		/// <returns></returns>
		private static XElement GetJDFWrites(ProductManagerEnums.ElementType elementType, string value)
		{
			XElement writesElement;

			writesElement = new XElement("writes");

			// Element types whose enum name starts with "custom", in any case, skip every config
			// lookup, so the caller gets back an empty <writes/> element.
			if (!elementType.ToString().ToLower().StartsWith("custom"))
			{
				// Paths are built by plain concatenation, which relies on GetXMLDirectory
				// returning a folder that ends with a backslash.
				string appPath = GetXMLDirectory();
				XElement staticXpathsXml = XElement.Load(appPath + "Configs\\StaticElementXpaths.xml");
				XElement xPathsXml = XElement.Load(appPath + "Configs\\Xpaths.xml");

				// The section is found by the lower-cased enum name, so element names in
				// StaticElementXpaths.xml must be all lower case; a missing section throws instead
				// of returning empty writes.
				XElement staticXpath = staticXpathsXml.Element(elementType.ToString().ToLower());
				if (staticXpath == null)
					throw new Exception("ElementTypeNode " + elementType.ToString() + " does not exist in xml");
				if (staticXpath != null)
				{
					// Every child of <static> is copied first, so fixed writes come before the
					// value-driven ones; a section without a <static> child throws a
					// NullReferenceException here.
					foreach (XElement xe in staticXpath.Element("static").Elements())
					{
						// An XElement that already has a parent is cloned when added, so the
						// loaded config tree is left unchanged.
						writesElement.Add(xe);
					}
				}

				Double d;
				// A value-specific block is used only when value has no spaces, is not a number
				// and is not empty, and is checked in that order because XName rejects spaces,
				// empty strings and names starting with a digit. For example "80" and "A4
				// Portrait" skip the lookup, while a word like "Glossy" appends the children of
				// <Glossy> if that element exists.
				if ((value.Contains(' ') == false) && (!Double.TryParse(value, out d)) && (value != string.Empty) && (staticXpath.Element(value) != null))
				{
					foreach (XElement xe in staticXpath.Element(value).Elements())
					{
						writesElement.Add(xe);
					}
				}

				if (staticXpath != null)
				{
					// The section's <xpath name> is a key into Xpaths.xml; when several entries
					// share the name the last one wins, and when none match, select is written as
					// an empty string.
					string xpathName = staticXpath.Element("xpath").Attribute("name").Value;
					var xpathElements = xPathsXml.Elements("xpath").Where(x => ((string)x.Attribute("name")).Equals(xpathName));
					string xpath = string.Empty;
					foreach (XElement xe in xpathElements)
					{
						xpath = xe.Attribute("value").Value;
					}
					// The main write carries the raw value unchanged, whether or not a
					// value-specific block was added above.
					writesElement.Add(new XElement("write",
						new XAttribute("select", xpath), new XAttribute("type", "xquery"), new XAttribute("value", value)));
					// An optional <descriptivexpath> adds a second write with the same value,
					// resolved by name in the same last-match-wins way.
					XElement descriptiveXpath = staticXpath.Element("descriptivexpath");
					if (descriptiveXpath != null)
					{
						string dxpath = string.Empty;
						string descriptiveXpathName = descriptiveXpath.Attribute("name").Value;
						var descriptiveXpathElements = xPathsXml.Elements("xpath").Where(x => ((string)x.Attribute("name")).Equals(descriptiveXpathName));

						foreach (XElement xe in descriptiveXpathElements)
						{
							dxpath = xe.Attribute("value").Value;
						}
						writesElement.Add(new XElement("write",
							new XAttribute("select", dxpath), new XAttribute("type", "xquery"), new XAttribute("value", value)));
					}
				}
			}
			return writesElement;
		}

		/// <summary>
		/// Creates Node (tag) of JDF file based on the Xpath specified in
		/// Configs\StaticAttributeXpaths.xml configuration file
		/// </summary>
		/// <param name="groupType"></param>
		/// <param name="controlName"></param>
		/// <returns></returns>
		private static XElement GetJDFAttributeWrites(ProductManagerEnums.ControlGroupType? groupType, string controlName)
		{
			XElement writesElement;

			writesElement = new XElement("writes");

			string appPath = GetXMLDirectory();
			XElement staticXpathsXml = XElement.Load(appPath + "Configs\\StaticAttributeXpaths.xml");
			XElement xPathsXml = XElement.Load(appPath + "Configs\\Xpaths.xml");

			// A null groupType or a group with no lower-case section leaves the writes element
			// empty; unlike GetJDFWrites, nothing is thrown.
			XElement staticXpaths = null;
			if (groupType != null)
			{
				staticXpaths = staticXpathsXml.Element(groupType.ToString().ToLower());
			}
			if (staticXpaths != null)
			{
				// Each child of the group section yields exactly one write, in document order,
				// with its name attribute resolved through Xpaths.xml.
				foreach (XElement e in staticXpaths.Elements())
				{
					string xpathName = e.Attribute("name").Value;
					string controlNameXpath = e.Attribute("value").Value;
					var xpathElements = xPathsXml.Elements("xpath").Where(x => ((string)x.Attribute("name")).Equals(xpathName));
					string xpath = string.Empty;
					foreach (XElement xe in xpathElements)
					{
						xpath = xe.Attribute("value").Value;
					}
					string controlNamevalue = string.Empty;
					// Only the literal placeholder "{name}" is replaced by controlName; any other
					// value attribute produces a write whose value is an empty string.
					if (controlNameXpath == "{name}")
					{
						controlNamevalue = controlName;
					}
					writesElement.Add(new XElement("write",
						new XAttribute("select", xpath), new XAttribute("type", "xquery"), new XAttribute("value", controlNamevalue)));
				}
			}
			return writesElement;
		}

		/// <summary>
		/// Creates Node (tag) of JDF file based on the Xpath specified in
		/// Configs\StaticAttributeXpaths.xml configuration file
		/// </summary>
		/// <param name="groupType"></param>
		/// <param name="controlItem"></param>
		/// <returns></returns>
		private static XElement GetJDFAttributeWrites2(ProductManagerEnums.ElementType? groupType, ProductElementEntity controlItem)
		{
			XElement writesElement;

			writesElement = new XElement("writes");

			string appPath = GetXMLDirectory();
			XElement staticXpathsXml = XElement.Load(appPath + "Configs\\StaticAttributeXpaths.xml");
			XElement xPathsXml = XElement.Load(appPath + "Configs\\Xpaths.xml");

			XElement staticXpaths = null;
			// The lookup uses an ElementType name against StaticAttributeXpaths.xml, so these
			// sections share that file with the ControlGroupType sections.
			if (groupType != null)
			{
				staticXpaths = staticXpathsXml.Element(groupType.ToString().ToLower());
			}
			if (staticXpaths != null)
			{
				foreach (XElement e in staticXpaths.Elements())
				{
					string xpathName = e.Attribute("name").Value;
					string controlNameXpath = e.Attribute("value").Value;
					var xpathElements = xPathsXml.Elements("xpath").Where(x => ((string)x.Attribute("name")).Equals(xpathName));
					string xpath = string.Empty;
					foreach (XElement xe in xpathElements)
					{
						xpath = xe.Attribute("value").Value;
					}
					string controlNamevalue = string.Empty;
					// For a "{name}" entry the value finally written is controlItem.ElementId as
					// text, because that assignment comes last; other entries get an empty value.
					if (controlNameXpath == "{name}")
					{
						controlNamevalue = controlItem.Name;
						controlNamevalue = controlItem.ElementId.ToString();
					}
					writesElement.Add(new XElement("write",
						new XAttribute("select", xpath), new XAttribute("type", "xquery"), new XAttribute("value", controlNamevalue)));
				}
			}
			return writesElement;
		}

		private static string GetXMLDirectory()
		{
			string xmlDirInfo = Assembly.GetExecutingAssembly().CodeBase.ToLower().Replace(Assembly.GetExecutingAssembly().ManifestModule.Name.ToLower(), string.Empty).Replace("file:///", string.Empty);
			DirectoryInfo appPath = new DirectoryInfo(xmlDirInfo);
			// Continuing the example, the parent of c:\app\bin\debug is named "bin", so the result
			// climbs two levels to c:\app. For an assembly in c:\site\bin, the parent c:\site is
			// not named "bin", so the result is c:\site. Either way, the folder above bin is
			// returned.
			if (appPath.Parent != null)
			{
				if (appPath.Parent.Name.ToLower() != "bin")
				{
					appPath = appPath.Parent;
				}
				else
				{
					appPath = appPath.Parent.Parent;
				}
			}
			// The trailing backslash is what lets callers append "Configs\\..." directly.
			return appPath.FullName + "\\";
		}

		/// <summary>
		/// Returns a fixed starting ID per part type (Text 100001, Cover 200000, Card 300000) and 0
		/// for any other type; pageSectionsCount does not take part in the result.
		/// </summary>
		private static int GetPartID(int pageSectionsCount, ProductManagerEnums.PartType partType)
		{
			switch (partType)
			{
				case ProductManagerEnums.PartType.Text:
					return 100001;
				case ProductManagerEnums.PartType.Card:
					return 300000;
				case ProductManagerEnums.PartType.Cover:
					return 200000;
				default:
					return 0;
			}
		}

		#endregion

		#region DAO-replacement Methods

		/// <summary>
		/// Both predicates are added to the same expression and are combined with AND: the row must
		/// belong to the portal and its Caption must match LIKE '%,%', that is, contain at least
		/// one comma.
		/// </summary>
		public static EntityCollection GetAllProductControlsWithCommasIn(Guid? portalId)
		{
			EntityCollection entities = new EntityCollection(new ProductControlEntityFactory());
			IRelationPredicateBucket bucket = new RelationPredicateBucket();

			bucket.PredicateExpression.Add((ProductControlFields.PortalId == portalId));
			bucket.PredicateExpression.Add(new FieldLikePredicate(ProductControlFields.Caption, null, "%,%"));
			using (DataAccessAdapter adapter = new DataAccessAdapter())
			{
				adapter.FetchEntityCollection(entities, bucket);
			}

			return entities;
		}

		/// <summary>
		/// Same pattern as the control query, matching commas in the item's Name.
		/// </summary>
		public static EntityCollection GetAllProductControlItemsWithCommasIn(Guid? portalId)
		{
			EntityCollection entities = new EntityCollection(new ProductControlItemEntityFactory());
			IRelationPredicateBucket bucket = new RelationPredicateBucket();

			bucket.PredicateExpression.Add((ProductControlItemFields.PortalId == portalId));
			bucket.PredicateExpression.Add(new FieldLikePredicate(ProductControlItemFields.Name, null, "%,%"));
			using (DataAccessAdapter adapter = new DataAccessAdapter())
			{
				adapter.FetchEntityCollection(entities, bucket);
			}

			return entities;
		}

		/// <summary>
		/// Same pattern, matching commas in the element's Name.
		/// </summary>
		public static EntityCollection GetAllProductElementsWithCommasIn(Guid? portalId)
		{
			EntityCollection entities = new EntityCollection(new ProductElementEntityFactory());
			IRelationPredicateBucket bucket = new RelationPredicateBucket();

			bucket.PredicateExpression.Add((ProductElementFields.PortalId == portalId));
			bucket.PredicateExpression.Add(new FieldLikePredicate(ProductElementFields.Name, null, "%,%"));
			using (DataAccessAdapter adapter = new DataAccessAdapter())
			{
				adapter.FetchEntityCollection(entities, bucket);
			}

			return entities;
		}

		/// <summary>
		/// Same pattern, matching commas in the element-control Caption.
		/// </summary>
		public static EntityCollection GetAllProductElementsControlsWithCommasIn(Guid? portalId)
		{
			EntityCollection entities = new EntityCollection(new ProductElementControlEntityFactory());
			IRelationPredicateBucket bucket = new RelationPredicateBucket();

			bucket.PredicateExpression.Add((ProductElementControlFields.PortalId == portalId));
			bucket.PredicateExpression.Add(new FieldLikePredicate(ProductElementControlFields.Caption, null, "%,%"));
			using (DataAccessAdapter adapter = new DataAccessAdapter())
			{
				adapter.FetchEntityCollection(entities, bucket);
			}

			return entities;
		}

		public static void CreateEquitracProduct()
		{
		}

		/// <summary>
		/// Fetches every ProductControlItem row of the given portal, with no other filter.
		/// </summary>
		public static EntityCollection Getpapers(Guid portalId)
		{
			EntityCollection paperColl = new EntityCollection(new ProductControlItemEntityFactory());
			IRelationPredicateBucket rpbPapers = new RelationPredicateBucket();
			rpbPapers.PredicateExpression.Add(new PredicateExpression((ProductControlItemFields.PortalId == portalId)));

			SortExpression sortPapers = new SortExpression((ProductControlItemFields.Name | SortOperator.Ascending));
			using (DataAccessAdapter adapter = new DataAccessAdapter())
			{
				adapter.FetchEntityCollection(paperColl, rpbPapers);
			}

			return paperColl;
		}

		/// <summary>
		/// Passing 0 as the maximum item count means no row limit; the sorter orders by Type, which
		/// is the same for every row returned.
		/// </summary>
		public static EntityCollection GetPrintedSides(Guid portalId)
		{
			EntityCollection elementColl = new EntityCollection(new ProductElementEntityFactory());
			RelationPredicateBucket bucket = new RelationPredicateBucket();

			bucket.PredicateExpression.Add((ProductElementFields.PortalId == portalId));
			bucket.PredicateExpression.AddWithAnd((ProductElementFields.Type == "PrintedSides"));

			SortExpression sorter = new SortExpression((ProductElementFields.Type | SortOperator.Ascending));
			using (DataAccessAdapter adapter = new DataAccessAdapter())
			{
				adapter.FetchEntityCollection(elementColl, bucket, 0, sorter);
			}

			return elementColl;
		}

		/// <summary>
		/// Returns only products that are not soft-deleted and belong to the portal, ordered by
		/// Name.
		/// </summary>
		public static EntityCollection GetProductsByPortalId(Guid portalId)
		{
			EntityCollection products = new EntityCollection(new ProductEntityFactory());
			SortExpression sorter = new SortExpression((ProductFields.Name | SortOperator.Ascending));
			IRelationPredicateBucket bucket = new RelationPredicateBucket();
			bucket.PredicateExpression.Add((ProductFields.PortalId == portalId));
			bucket.PredicateExpression.AddWithAnd((ProductFields.Deleted == false));
			using (DataAccessAdapter adapter = new DataAccessAdapter())
			{
				adapter.FetchEntityCollection(products, bucket, 0, sorter);
			}
			return products;
		}

		public static EntityCollection GetProducts()
		{
			EntityCollection products = new EntityCollection(new ProductEntityFactory());
			SortExpression sorter = new SortExpression(ProductFields.Name | SortOperator.Ascending);

			IRelationPredicateBucket bucket = new RelationPredicateBucket();
			// Comparing against DBNull.Value produces an IS NULL test, so only products not tied
			// to any portal are returned.
			bucket.PredicateExpression.Add(ProductFields.PortalId == DBNull.Value);
			bucket.PredicateExpression.AddWithAnd(ProductFields.Deleted == false);
			using (DataAccessAdapter adapter = new DataAccessAdapter())
			{
				adapter.FetchEntityCollection(products, bucket, 0, sorter);
			}

			return products;
		}

		public static List<Product> GetProducts(SkylineEntities context, Guid portalId)
		{

			// First() throws InvalidOperationException when no configuration row has this key.
			// When the value is "true" in any case, the shared non-portal products replace the
			// portal's own; a null or other value falls through to the portal list.
			string strSetting = context.Configurations.Where(c => c.Key == "formscreator.usedefault").Select(c => c.Value).First();
			//non-portal
			if (strSetting != null && strSetting.ToLower() == "true")
			{
				return context.Products.Where(p => p.Deleted == false && p.PortalId == null).ToList();
			}

			return context.Products.Where(p => p.Deleted == false && p.PortalId == portalId).ToList();
		}

		public static List<Product> GetProducts(SkylineEntities context)
		{
			// Returns the non-deleted products that have no portal, the same set the "true"
			// setting selects.
			return context.Products.Where(p => p.Deleted == false && p.PortalId == null).ToList();
		}

		public static List<ProductElement> GetProductElements(Guid portalId, SkylineEntities context)
		{
			// Filters by portal only, with no deleted flag, and orders by the order column.
			return context.ProductElements.Where(pe => pe.PortalId == portalId).OrderBy(pe => pe.order).ToList();

		}

		/// <summary>
		/// Returns the portal's elements whose Type is exactly "PrinterType", with no row limit.
		/// </summary>
		public static EntityCollection GetPrinterTypes(Guid portalId)
		{
			EntityCollection elementColl = new EntityCollection(new ProductElementEntityFactory());
			SortExpression sorter = new SortExpression((ProductElementFields.Type | SortOperator.Ascending));

			IRelationPredicateBucket bucket = new RelationPredicateBucket();
			bucket.PredicateExpression.Add((ProductElementFields.PortalId == portalId));
			bucket.PredicateExpression.AddWithAnd((ProductElementFields.Type == "PrinterType"));

			using (DataAccessAdapter adapter = new DataAccessAdapter())
			{
				adapter.FetchEntityCollection(elementColl, bucket, 0, sorter);
			}

			return elementColl;
		}


		/// <summary>
		/// Returns the portal's elements whose Type is exactly "Binding", with no row limit.
		/// </summary>
		public static EntityCollection GetBindingTypes(Guid portalId)
		{
			EntityCollection elementColl = new EntityCollection(new ProductElementEntityFactory());
			RelationPredicateBucket bucket = new RelationPredicateBucket();

			bucket.PredicateExpression.Add((ProductElementFields.PortalId == portalId));
			bucket.PredicateExpression.AddWithAnd((ProductElementFields.Type == "Binding"));

			SortExpression sorter = new SortExpression((ProductElementFields.Type | SortOperator.Ascending));
			using (DataAccessAdapter adapter = new DataAccessAdapter())
			{
				adapter.FetchEntityCollection(elementColl, bucket, 0, sorter);
			}

			return elementColl;
		}
		#endregion
	}
}
