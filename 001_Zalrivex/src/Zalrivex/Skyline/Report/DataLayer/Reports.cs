/*
 * Turns report definitions into data-access and UI pieces. A Query holds the selected fields, the
 * filters and one sort field, and it round-trips through a flat text form such as
 * SELECT{Obj.A,Obj.B}FILTERS{And,Obj.A,=,5}SORT{Obj.A}. SetReportEntites has to run first, because
 * it fills the static ReportEntities list that every DataType fallback, type lookup and binding
 * method reads. GetBucket and GetSorter turn a Query into LLBLGen predicate and sort objects, and
 * GetFilter builds one predicate per filter from the field's data type and operator. The binding
 * methods fill Telerik and ASP.NET controls from ReportEntities and group fields under fixed
 * headings. The date helpers turn a chosen period into a start and end, and NewReports builds
 * report documents by reflection.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using System.Web.UI.Design;
using System.Text;
using System.Collections;
using System.Xml.Serialization;
using System.Data.SqlClient;
using SD.LLBLGen.Pro.ORMSupportClasses;
using Telerik.Web.UI;
using Zalrivex.Skyline.ApplicationService;
using Zalrivex.Skyline.BusinessLogic;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.FactoryClasses;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.RelationClasses;
using Zalrivex.Skyline.DatabaseSpecific;
using System.ComponentModel;
using Telerik.Reporting.Processing;
using Telerik.Reporting;
using System.IO;
using System.Reflection;


namespace Zalrivex.Skyline.Report.DataLayer
{
	/// <summary>
	/// Summary description for ReportsDataLayer
	/// </summary>
	public class Reports
	{

		#region Classes

		#region Query Class

		/// <summary>
		/// Holds what a report shows (Selected), which rows it keeps (Filters) and its single sort
		/// field (Sort). It is built either from those parts or by parsing the text that AsString
		/// produces.
		/// </summary>
		public class Query
		{
			

			public Reports.FilterCollection Filters
			{
				get { return filters; }
				set { filters = value; }
			}

			public Reports.SelectCollection Selected
			{
				get { return selected; }
				set { selected = value; }
			}

			public Reports.Sort Sort
			{
				get { return sort; }
				set { sort = value; }
			}

			/// <summary>
			/// Rebuilt from the current collections on every read, so changes to Filters, Selected
			/// or Sort show up in the next value read.
			/// </summary>
			public string AsString
			{
				get { return this.QueryAsString (); }

			}

			Reports.FilterCollection filters;
			Reports.SelectCollection selected;
			Reports.Sort sort;

			/// <summary>
			/// Section markers of the text form, each followed by a brace-wrapped section. The
			/// parsers find a section by the first occurrence of its marker, so the order of
			/// sections in the text does not matter.
			/// </summary>
			const string FilterDivider = "FILTERS";
			const string SortDivider = "SORT";
			const string SelectDivider = "SELECT";

			/// <summary>
			/// Stores the parts as given; if Filters or Selected is null, reading AsString throws
			/// when it enumerates them.
			/// </summary>
			public Query (Reports.FilterCollection filters, Reports.SelectCollection selected, Reports.Sort sort)
			{
				this.Filters = filters;
				this.Selected = selected;
				this.Sort = sort;
			}

			/// <summary>
			/// Parses the text written by QueryAsString. Every parsed Select, Sort and Filter gets
			/// an empty data type, which its DataType property later resolves from ReportEntities.
			/// </summary>
			public Query (string QueryAsString)
			{
				this.Filters = GetFiltersFromQuery(QueryAsString);
				this.Selected = GetSelectFromQuery (QueryAsString);
				this.Sort = GetSortFromQuery (QueryAsString);
			}

			/// <summary>
			/// Writes SELECT, then FILTERS, then SORT. For example, two fields, two filters and a
			/// sort give SELECT{Obj.A,Obj.B}FILTERS{And,Obj.A,=,5|Or,Obj.B,&lt;&gt;,x}SORT{Obj.A}.
			/// </summary>
			string QueryAsString ()
			{
				string FilterQuery = string.Empty;
				string sortQuery;
				string selectQuery = string.Empty;

				string filterField;

				foreach (Filter filter in this.filters)
				{
					#region create filter string
					if (filter.Field != string.Empty)
					{

						// Filters are written with the object-qualified name Obj.Field, which
						// GetFiltersFromQuery splits back at the first dot.
						filterField = filter.FieldContainingObjectName + "." + filter.Field;

						// Each filter becomes four comma-separated parts followed by a pipe, e.g.
						// And,Obj.Price,>,5|, and the last pipe is trimmed below.
						FilterQuery += filter.AndOr + "," +           //AndOr
															filterField + "," +            //Field
															filter.Op + "," + //Operator
																filter.FilterByValue + "|"; //Value

					}
					#endregion
					else
					{
						// A filter with an empty Field is skipped, so the filters on either side of
						// it are all written.
						continue;
					}
				}
				//Remove the last pipe
				if (FilterQuery.Length > 0) FilterQuery = FilterQuery.Substring (0, FilterQuery.Length - 1);


				// With no written filters this gives FILTERS{}, which GetFiltersFromQuery turns
				// back into an empty collection.
				FilterQuery = FilterDivider + "{" + FilterQuery + "}";

				//SORT
				#region create sort string

				if (this.sort != null)
				{

					// Only the qualified field is stored; no direction is written, and GetSorter
					// always sorts ascending.
					sortQuery = SortDivider + "{" +
											this.sort.FieldContainingObjectName + "." + //Field
											 this.sort.FieldName +  "}";
				}
				else
				{
					// A null sort is written as SORT{}, which GetSortFromQuery reads back as null.
					sortQuery = SortDivider + "{" + string.Empty + "}";
				}

				#endregion

				//SELECT
				#region creat Select string
				foreach (Select select in this.selected)
				{
					// Each selected field adds Obj.Field and a comma, and the trailing comma is
					// cut off below, so two fields give Obj.A,Obj.B.
					selectQuery += select.FieldContainingObjectName + "." +
												 select.FieldName + ",";
				}

				//Remove the last ","
				selectQuery = selectQuery.Substring (0, selectQuery.Length - 1);
				selectQuery = SelectDivider + "{" + selectQuery + "}";
				#endregion


				// Section order here does not have to match the parsers, since they search for
				// each marker.
				return selectQuery + FilterQuery + sortQuery;
			}

			#region Query Parsers
			/// <summary>
			/// Skips the marker and its opening brace (6 + 1 characters for SELECT), then takes
			/// everything up to the next '}'. Because temp starts at index, temp.IndexOf("}") is
			/// exactly the length of the section.
			/// </summary>
			static SelectCollection GetSelectFromQuery (string Query)
			{
				string temp;
				int index = Query.IndexOf (Reports.Query.SelectDivider) + Reports.Query.SelectDivider.Length+1;
				temp = Query.Substring (index);
				string selectData = Query.Substring (index, temp.IndexOf ("}"));

				Reports.SelectCollection select = new SelectCollection ();
				foreach (string field in selectData.Split (','))
				{
					//Fields will be entered in the format ContainingObject.FieldName e.g. Order.OrderId
					string containingObjectName = field.Substring (0, field.IndexOf ("."));
					// Removing the object name and its dot leaves the bare field name.
					string fieldName = field.Replace (containingObjectName + ".", string.Empty);

					// The empty data type makes Select.DataType look the type up in ReportEntities
					// on each read.
					Reports.Select s = new Select (fieldName, containingObjectName, string.Empty);

					select.Add (s);

				}
				return select;
			}

			/// <summary>
			/// Uses the same section extraction as GetSelectFromQuery. SORT{} yields an empty
			/// section and therefore a null Sort, which GetSorter treats as no sorting.
			/// </summary>
			static Sort GetSortFromQuery (string Query)
			{
				string temp;
				int index = Query.IndexOf (Reports.Query.SortDivider) + Reports.Query.SortDivider.Length + 1;
				temp = Query.Substring (index);

				Reports.Sort sort;
				string sortData = Query.Substring (index, temp.IndexOf ("}"));
				if (sortData != string.Empty)
				{
					string containingObjectName = sortData.Substring (0, sortData.IndexOf ("."));
					sortData = sortData.Replace (containingObjectName + ".", string.Empty);

					 sort = new Sort (sortData, containingObjectName, string.Empty);
				}
				else
				{
					sort = null;
				}

				return sort;
			}

			/// <summary>
			/// Reads the FILTERS section, splits it on '|' into filters, and splits each filter on
			/// ',' into AndOr, qualified field, operator and value, in the order QueryAsString
			/// writes them.
			/// </summary>
			static Reports.FilterCollection GetFiltersFromQuery (string Query)
			{
				Reports.FilterCollection filters = new FilterCollection ();


				//Get the filter section
				string temp;
				int index = Query.IndexOf (Reports.Query.FilterDivider) + Reports.Query.FilterDivider.Length+1;
				temp = Query.Substring (index);

				string filterData = Query.Substring (index, temp.IndexOf ("}"));

				//split to get each filter
				string[] item = filterData.Split ('|');
				string temp2;
				string[] singleFilterData;
				//Find the containing entity name
				string AndOr;
				string FieldName;
				string op;
				string value;


				// An empty section splits into a single empty string, which the check below skips,
				// so FILTERS{} gives an empty collection.
				foreach (string filter in item)
				{
					//Spilt to get data
					if (filter != string.Empty)
					{
						//spilt the filter
						singleFilterData = filter.Split (',');
						// Positions 0 to 3 follow the write order. A filter with fewer than four
						// comma-separated parts throws IndexOutOfRangeException here.
						AndOr = singleFilterData[0];
						FieldName = singleFilterData[1];
						op = singleFilterData[2];
						value = singleFilterData[3];

						// temp2 is the object name before the first dot and the remainder is the
						// field, e.g. Obj.Price gives Obj and Price.
						temp2 = FieldName.Substring (0, FieldName.IndexOf ("."));
						FieldName = FieldName.Replace (temp2 + ".", string.Empty);

						// An empty type is passed, so Filter.DataType resolves it later from
						// ReportEntities.
						Reports.Filter FilterClass = new Filter (AndOr, FieldName, temp2, op, value, string.Empty);

						filters.Add (FilterClass);
					}
				}

				return filters;
			}
			#endregion
		}
		#endregion

		#region Filter Class

		/// <summary>
		/// Typed Add over CollectionBase. Enumeration still yields object, so callers cast each
		/// item to Filter in their foreach.
		/// </summary>
		public class FilterCollection : CollectionBase
		{
			public void Add (Filter filter)
			{
				this.List.Add (filter);
			}
		}

		/// <summary>
		/// One row of the filter builder: how it joins earlier rows (AndOr), the field and its
		/// containing object, the operator text, and the value as text.
		/// </summary>
		public class Filter
		{
			private string andor;

			public string AndOr
			{
				get { return andor; }
				set { andor = value; }
			}
			private string field;

			public string Field
			{
				get { return this.field; }
				set { this.field = value; }
			}

			private string fieldcontainingobjectname;

			public string FieldContainingObjectName
			{
				get { return fieldcontainingobjectname; }
				set { fieldcontainingobjectname = value; }
			}

			private string op;

			public string Op
			{
				get { return op; }
				set { op = value; }
			}
			private string filterbyvalue;

			public string FilterByValue
			{
				get { return filterbyvalue; }
				set { filterbyvalue = value; }
			}

			private string dataType;
			/// <summary>
			/// Falls back to a lookup in ReportEntities when no type was given. The result is not
			/// stored, so every read repeats the search, and a field not found reads as an empty
			/// string.
			/// </summary>
			public string DataType
			{
				get
				{
					if (dataType == string.Empty || dataType == null)
					{
						return GetDataTypeFromEntityAndField (this.fieldcontainingobjectname, this.field);
					}

					return dataType;
				}
				set
				{
					dataType = value;
				}
			}

			public Filter()
			{
			}
			/// <summary>
			/// Type may be empty, in which case DataType resolves it from ReportEntities.
			/// </summary>
			public Filter (string AndOrValue, string FieldName, string ContainingObjectName, string OperatorValue, string FilterValue, string Type)
			{
				this.AndOr = AndOrValue;
				this.Field = FieldName;
				this.fieldcontainingobjectname = ContainingObjectName;
				this.Op = OperatorValue;
				this.FilterByValue = FilterValue;
				this.dataType = Type;
				

			}
		}
		#endregion

		#region Select Class

		/// <summary>
		/// Typed Add over CollectionBase; items come back as object when enumerated.
		/// </summary>
		public class SelectCollection : CollectionBase
		{
			public void Add (Select select)
			{
				this.List.Add (select);
			}
		}

		/// <summary>
		/// One output column, identified by containing object and field name. FieldName also
		/// becomes the grid column's data field.
		/// </summary>
		public class Select
		{

			private string fieldname;

			public string FieldName
			{
				get { return fieldname; }
				set { fieldname = value; }
			}

			private string fieldcontainingobjectname;

			public string FieldContainingObjectName
			{
				get { return fieldcontainingobjectname; }
				set { fieldcontainingobjectname = value; }
			}

			private string datatype;
			/// <summary>
			/// Uses the same fallback as Filter.DataType: an empty or null type is looked up in
			/// ReportEntities on every read.
			/// </summary>
			public string DataType
			{
				get 
				{
					if (datatype == string.Empty || datatype == null)
					{
						return GetDataTypeFromEntityAndField (this.fieldcontainingobjectname, this.fieldname);
					}
					
					return datatype; 
				}
				set { datatype = value; }
			}

			public Select (string Field, string ContainingObjectName, string dataType)
			{
				this.fieldname = Field;
				this.fieldcontainingobjectname = ContainingObjectName;
				this.datatype = dataType;
			}
		}
		#endregion

		#region Sort Class

		/// <summary>
		/// The single sort field of a Query; no direction is stored.
		/// </summary>
		public class Sort
		{
			private string fieldname;

			public string FieldName
			{
				get { return fieldname; }
				set { fieldname = value; }
			}

			private string fieldcontainingobjectname;

			public string FieldContainingObjectName
			{
				get { return fieldcontainingobjectname; }
				set { fieldcontainingobjectname = value; }
			}

			private string datatype;
			/// <summary>
			/// Uses the same lookup fallback as Select.DataType when no type was given.
			/// </summary>
			public string DataType
			{
				get
				{
					if (datatype == string.Empty || datatype == null)
					{
						return GetDataTypeFromEntityAndField (this.fieldcontainingobjectname, this.fieldname);
					}

					return datatype;
				}
				set { datatype = value; }
			}

			public Sort (string Field, string ContainingObjectName, string dataType)
			{
				this.fieldname = Field;
				this.fieldcontainingobjectname = ContainingObjectName;
				this.datatype = dataType;
			}
		}
		#endregion

		#endregion

		#region Bind Functions

		#region BindEntityFields

		//This is used to clone the entity collection created in this code
		//As we cant bind directly to this dataset because its not serializable
		[Serializable]
		public class BindableReportEntityCollection : CollectionBase
		{
			/// <summary>
			/// Items are ListItems whose Text is the bare field name and whose Value is
			/// 'Obj,Field,Type'.
			/// </summary>
			public void Add (System.Web.UI.WebControls.ListItem ReportEntity)
			{
				this.List.Add (ReportEntity);
			}
		}


		/// <summary>
		/// Static, so one list is shared by every caller in the application domain. It stays null
		/// until SetReportEntites runs, and each later call replaces it.
		/// </summary>
		public static BindableReportEntityCollection ReportEntities;


		public class ListItemComparer : IComparer
		{
			// Compares the text of the list items without regard to case
			public int Compare (Object x, Object y)
			{
				// Both arguments must be ListItems; anything else throws InvalidCastException.
				ListItem xx = (ListItem)x;
				ListItem yy = (ListItem)y;

				CaseInsensitiveComparer CaseInsensitiveComparer = new CaseInsensitiveComparer ();

				// CaseInsensitiveComparer uses the current culture, so 'price' and 'Price' compare
				// equal and sort next to each other.
				return CaseInsensitiveComparer.Compare (xx.Text, yy.Text);


			}
		}
		/// <summary>
		/// Sets The Report Entites
		/// </summary>
		/// <param name="isHost"></param>
		/// <param name="portalId"></param>
		public static void SetReportEntites (bool isHost, Guid portalId)
		{

			// Lists the entities whose fields are offered to reports; only PrintedTrackingEntity
			// is added.
			ArrayList tableList = new ArrayList ();


			PrintedTrackingEntity productEntity = new PrintedTrackingEntity ();

			tableList.Add (productEntity);


			BindableReportEntityCollection r = new BindableReportEntityCollection ();


			#region Add the entities to the report list, converted to ListControl

			//Fill the array fist
			ArrayList l = new ArrayList ();

			for (int i = 0; i <= tableList.Count - 1; i++)
			{
				// 'as' gives null for anything that is not an EntityBase2, so every entry added
				// above must derive from it.
				EntityBase2 e = tableList[i] as EntityBase2;


				//Loop through each field
				foreach (IEntityField2 ef in e.Fields)
				{
					// Text is the bare field name, which IgnoreList and the heading lists match
					// against. Value packs object, field and type name, e.g.
					// 'Obj,Price,System.Decimal', which GetValuesFromListItem splits back.
					ListItem li = new ListItem (ef.Name, ef.ContainingObjectName+ "," + ef.Name + "," + ef.DataType);
					l.Add (li);
				}
			}

			//Now sort this list
			l.Sort (new ListItemComparer ());

			//Then add it to the clonedCollection
			foreach (ListItem li in l)
			{
				// The items are copied in sorted order, so ReportEntities and every list bound
				// from it are alphabetical by field name.
				r.Add (li);
			}
			#endregion


			// The finished list is assigned in a single step at the end, so readers see either the
			// previous list or the complete new one.
			ReportEntities = r;
		}

		/// <summary>
		/// Gets the Bound Column of A grid from a Report filter
		/// </summary>
		/// <param name="select"></param>
		/// <param name="portalId"></param>
		/// <returns></returns>
		public static GridBoundColumn GetReportBoundColumnFromSelect (Select select, Guid portalId)
		{
			#region Bounded Column
			// Header and data field are both the raw field name; unlike AddBoundColumnToGrid, no
			// translation is looked up.
			string headerName = select.FieldName ;
			string fieldName = headerName;

			GridBoundColumn b = new GridBoundColumn ();
			b.HeaderText = headerName;
			b.DataField = fieldName;




			#endregion


			return b;
		}

		/// <summary>
		/// Adds A Column to a grid from a select field
		/// </summary>
		/// <param name="select"></param>
		/// <param name="portalId"></param>
		/// <param name="grid"></param>
		/// <returns></returns>
		public static void  AddBoundColumnToGrid (Select select, Guid portalId, ref RadGrid grid)
		{
			#region Bounded Column
			string headerName = select.FieldName;
			string fieldName = headerName;

			GridBoundColumn b = new GridBoundColumn ();
			// The column joins the grid before its header and data field are set. Keep this order
			// when editing, because RadGrid expects the properties of programmatically added
			// columns to be set after they enter the Columns collection.
			grid.MasterTableView.Columns.Add (b);

			// GetString returns null when the resource file has no entry for the field name, so
			// the raw name becomes the header.
			string hdrValue = Zalrivex.Skyline.Translations.Reports.ResourceManager.GetString (headerName);
			if (hdrValue == null) hdrValue = headerName;

			b.HeaderText = hdrValue;
			// DataField is the bare field name, so the grid's data source must expose a column
			// with that name.
			b.DataField = fieldName;

			#endregion


		}


		#endregion

		#region Buckets and Sorters for Fetching Records

		/// <summary>
		/// Returns a Relation Predicate Bucket from the passed report filter
		/// </summary>
		/// <param name="query"></param>
		/// <param name="portalId"></param>
		/// <returns></returns>
		public static IRelationPredicateBucket GetBucket(Query query, Guid portalId)
		{
			var filters = query.Filters;
			// Each filter's predicate is appended in collection order and joined by that filter's
			// AndOr value.
			IRelationPredicateBucket bucket = new RelationPredicateBucket ();

			foreach (Filter flt in filters)
			{
				string AndOr = flt.AndOr;
				string fieldName = flt.Field;
				string op = flt.Op;
				string value = flt.FilterByValue;

				string field = flt.Field;
				string containingObjectName = flt.FieldContainingObjectName;
				// Reading DataType may trigger a ReportEntities lookup when the filter carries no
				// type.
				string DataType = flt.DataType;

				// field and fieldName hold the same value here. GetFilter uses the first argument
				// to build the entity field and the fifth only to test for an empty field.
				PredicateExpression pe = GetFilter(field,containingObjectName,DataType,AndOr, fieldName, op, value);

				// A null predicate means the filter had no field, so it is left out. An empty
				// predicate, from an operator that the type's branch does not handle, is still
				// added.
				if (pe!=null)
				{
					// Matching ignores case, so 'AND', 'And' and 'and' all join with AND; any
					// other text falls back to Add.
					if (AndOr.ToLower () == "and")
					{
						bucket.PredicateExpression.AddWithAnd (pe);
					}
					else if (AndOr.ToLower () == "or")
					{
						bucket.PredicateExpression.AddWithOr (pe);
					}
					else
					{
						bucket.PredicateExpression.Add (pe);
					}
				}
			}

			#region Add PortalId Filter


			// Appended after all user filters, so the portal condition is always the last part of
			// the expression.
			bucket.PredicateExpression.Add (OrderFields.PortalId == portalId);

			#endregion

			return bucket;
		}

		/// <summary>
		/// Return A sorter from a passed report filter
		/// </summary>
		/// <param name="query"></param>
		/// <returns></returns>
		public static SortExpression GetSorter(Query query)
		{
			// Returns null when the Query has no sort; otherwise it returns a single ascending
			// sort on the stored field.
			var sorter = query.Sort;
			SortExpression sort= null;
			if (sorter != null)
			{
				string containingObjectName = sorter.FieldContainingObjectName;
				string fieldName = sorter.FieldName;

				// Builds the entity field from the object and field names carried in the Query.
				var tempField = EntityFieldFactory.Create (containingObjectName, fieldName);

				sort = new SortExpression ((EntityField2)tempField | SortOperator.Ascending);
			}

			return sort;
		}
		#endregion

		#region Helper Functions

		/// <summary>
		/// Determines whether a field should be able to filtered/selected on in the report
		/// </summary>
		/// <param name="field"></param>
		/// <returns></returns>
		protected static bool IsValidFieldToDisplay (IEntityField2 field)
		{

			//Guid
			if (field.DataType.ToString ().ToLower ().Contains ("system.guid"))
				return false;


            //xml || jdf
            if ((field.Name.ToLower().Contains("xml")) | (field.Name.ToLower().Contains("jdf"))) return false;

	

			//if we havent rejected it then return true
			return true;
		}


		/// <summary>
		/// Gets A Filter Clause for One Column
		/// </summary>
		/// <param name="fieldName"></param>
		/// <param name="containingObjectName"></param>
		/// <param name="dataType"></param>
		/// <param name="AndOr"></param>
		/// <param name="field"></param>
		/// <param name="op"></param>
		/// <param name="value"></param>
		/// <returns></returns>
		protected static PredicateExpression GetFilter(string fieldName, string containingObjectName, string dataType, string AndOr, string field,string op, string value)
		{
			// Returns null when field is empty. Otherwise it picks a branch by a case-insensitive
			// substring test on dataType in the order string, DateTime, Boolean, Int32; any other
			// or empty type falls through to the final = or <> test on the raw text.
			PredicateExpression p = new PredicateExpression ();
			
			if (field != string.Empty)
			{
				var tempField = EntityFieldFactory.Create (containingObjectName, fieldName);


				#region string
				// Only = and <> are handled for strings; any other operator leaves p empty, and it
				// is returned as it is.
				if (dataType.ToLower().Contains("system.string"))
				{
					switch (op)
					{
						case "<>":
							p.Add (((EntityField2)tempField != value));
							break;

						case "=":
							p.Add (((EntityField2)tempField == value));
							break;

					}


					return p;
				}
				#endregion

				#region datetime
				if (dataType.ToLower ().Contains ("system.datetime"))
				{
					#region parse date


					DateTime d;
				
					// An empty value compares against the current server time. Otherwise
					// DateTime.Parse reads the text in the current culture and throws
					// FormatException on text it cannot read.
					if (value == string.Empty)
					{
						d = DateTime.Now;
					}
					else
					{
						d = DateTime.Parse (value);
					}

					#endregion

					switch (op)
					{
						
						case "=":
							p.Add (((EntityField2)tempField == d));
							break;

						case "<>":
							p.Add (((EntityField2)tempField != d));
							break;

						case ">":
							p.Add (((EntityField2)tempField > d));
							break;

						case ">=":
							p.Add (((EntityField2)tempField >= d));
							break;

						case "<":
							p.Add (((EntityField2)tempField < d));
							break;

						case "<=":
							p.Add (((EntityField2)tempField <= d));
							break;

						// An unknown operator falls back to equality.
						default:
							p.Add (((EntityField2)tempField == d));
							break;

					}




					return p;
				}
				#endregion

				#region boolean
				// The operator is not read for booleans. The value must be 'true' or 'false' in
				// any case, or bool.Parse throws FormatException.
				if (dataType.ToLower().Contains("system.boolean"))
				{
						p.Add (((EntityField2)tempField == bool.Parse (value)));

					return p;
				}
				#endregion

				#region int
				// Each case parses the value with int.Parse, which throws on text that is not a
				// whole number within Int32 range, e.g. '5.0' or '3000000000'.
				if (dataType.ToLower().Contains("system.int32"))
				{

						switch (op)
						{
							case "=":
								p.Add (((EntityField2)tempField == int.Parse(value)));
								break;

							case "<>":
								p.Add (((EntityField2)tempField != int.Parse(value)));
								break;

							case ">":
								p.Add (((EntityField2)tempField > int.Parse(value)));
								break;

							case ">=":
								p.Add (((EntityField2)tempField >= int.Parse(value)));
								break;

							case "<":
								p.Add (((EntityField2)tempField < int.Parse(value)));
								break;

							case "<=":
								p.Add (((EntityField2)tempField <= int.Parse(value)));
								break;

							default:
								p.Add (((EntityField2)tempField == int.Parse(value)));
								break;

						}



					return p;
				}
				#endregion

				#region guid
				// Every type not matched above, e.g. System.Guid or System.Decimal, compares the
				// field with the value text, and only = and <> produce a condition.
				if (op == "<>")
				{
					p.Add (((EntityField2)tempField != value));
				}
				else if (op == "=")
				{
					p.Add (((EntityField2)tempField == value));
				}
				#endregion

			}
			else
			{
				// A null result tells GetBucket to leave this filter out.
				p = null;
			}


			return p;

		}

		/// <summary>
		/// Is there a row in the filters collection that is empty //mostly between an and/or statement
		/// </summary>
		/// <param name="filters"></param>
		/// <returns></returns>
		public static bool ContainsEmptyFilters(FilterCollection filters)
		{
			// Scans every filter without stopping early. A filter counts as empty when Field or
			// FilterByValue equals string.Empty (null does not count), and an empty collection
			// gives false.
			bool flag = false;

			foreach (Filter filter in filters)
			{
				if (filter.Field == string.Empty || filter.FilterByValue == string.Empty)
				{
					flag = true;
				}
			}
		

			return flag;
		}

		/// <summary>
		/// Returns a Filter id so we can cathc it with events
		/// </summary>
		/// <returns></returns>
		public static string GetQueryFilterID()
		{
			// Guid.ToString gives 36 characters with four hyphens. Replacing those with
			// underscores yields an ID of 11 + 36 = 47 letters, digits and underscores, which
			// ASP.NET accepts as a control ID.
			return "QueryFilter" + Guid.NewGuid().ToString().Replace("-", "_");
		}

		/// <summary>
		/// Retrieves data from the list item
		/// </summary>
		/// <param name="value"></param>
		/// <param name="field"></param>
		/// <param name="containingObjectName"></param>
		/// <param name="DataType"></param>
		public static void GetValuesFromListItem(string value, out string field, out string containingObjectName,out string DataType)
		{
			// Splits 'Obj,Field,Type' as written by SetReportEntites: position 0 is the object, 1
			// the field and 2 the type. Fewer than three parts throws IndexOutOfRangeException.
			string[] values = value.Split (',');
			field = values[1];
			containingObjectName = values[0];
			DataType = values[2];

		}
		#endregion

		#region Enums

		#region Base Tables

		/// <summary>
		/// The base tables of the reports
		/// </summary>
		public enum ReportBaseTable
		{
			/// <summary>
			/// Values are explicit and start at 1, so no member has the default value 0.
			/// </summary>
			Orders =1,
			Products =2,
			Users =3
		}

		#endregion

		#region Report Period

		/// <summary>
		/// Used for the new reports dropdown with dates and times and so on
		/// </summary>
		public enum ReportPeriod
		{
			/// <summary>
			/// Member names are the dropdown values written by BindDatePeriodsToDropDown and parsed
			/// back by GetStartAndEndDate, so renaming a member changes which text is accepted.
			/// </summary>
			ThisYear,
			LastYear,
			Last3Months,
			ThisMonth,
			LastMonth,
			LastWeek,
			ThisWeek,
			Today,
			Yesterday,
			Custom

		}

		#endregion

		#endregion

        /// <summary>
        /// Each token is wrapped in '#'. These are public static fields, so other code reads them
        /// directly by name.
        /// </summary>
        public static string DateFromPlaceHolder = "#DATEFROM#";
        public static string DateToPlaceHolder = "#DATETO#";
        public static string UsernamePlaceHolder = "#USERNAME#";
        public static string ProductPlaceHolder = "#PRODUCT#";
        public static string AccountPlaceHolder = "#ACCOUNT#";

        
		/// <summary>
		/// Returns the Type from the Entity and FieldName
		/// </summary>
		/// <param name="Entity"></param>
		/// <param name="fieldName"></param>
		/// <returns></returns>
		public static string GetDataTypeFromEntityAndField(string Entity, string fieldName)
		{
			// Searches ReportEntities linearly for the first item whose object and field both
			// match. It returns string.Empty when none matches, which sends GetFilter to its final
			// branch.
			foreach (ListItem item in ReportEntities)
			{
				string field;
				string containingObjectName;
				string DataType;

				GetValuesFromListItem (item.Value, out field, out containingObjectName, out DataType);
				if (field == fieldName && containingObjectName == Entity)
				{
					return DataType;
				}

			}

			return string.Empty;
		}

		/// <summary>
		/// Binds the Fields to a RADComboBox, removes those unwanted ones
		/// </summary>
		/// <param name="list"></param>
		public static void BindEntityFieldsToDropDown(RadComboBox list)
		{

			
			// Fills the box only while it is empty, so calling this on every postback does not
			// duplicate items.
			if (list.Items.Count == 0)
			{

				foreach (ListItem item in ReportEntities)
				{


					// Names in IgnoreList and names starting with 'Custom' are left out; both
					// checks are case-sensitive.
					if ((!IgnoreList().Contains(item.Text)) && (!item.Text.StartsWith("Custom")))
					{
						string rtext = Zalrivex.Skyline.Translations.Reports.ResourceManager.GetString(item.Text);
						if (rtext == null) rtext = item.Text;
						RadComboBoxItem li = new RadComboBoxItem (rtext, item.Value);
						
						list.Items.Add(li);
					}
				}

				// The blank item is inserted at position 0 after filling, so it appears first in
				// the box.
				list.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem(""));
			}


		}

		/// <summary>
		/// Binds the entity field collection to the checklist
		/// </summary>
		/// <param name="selectList"></param>
		/// <param name="sortList"></param>
		/// <param name="treeView"></param>
		public static void BindEntityFieldsToSelectAndSortLists (CheckBoxList selectList, RadioButtonList sortList, Telerik.Web.UI.RadTreeView treeView )
		{

			//Bind the fields to the dropdown lists
			foreach (ListItem item in ReportEntities)
			{

				// Only IgnoreList is applied here, so fields starting with 'Custom' still appear,
				// unlike in the dropdown and the trees.
				if (!IgnoreList ().Contains (item.Text))
				{
					string rtext = Zalrivex.Skyline.Translations.Reports.ResourceManager.GetString(item.Text);
					if (rtext == null) rtext = item.Text;
					 // Each field goes into both the tree and the sort list, with the same
					 // translated text and the same packed value.
					 RadTreeNode li = new RadTreeNode (rtext, item.Value);

					treeView.Nodes.Add (li);

					 ListItem li2 = new ListItem (rtext, item.Value);

					sortList.Items.Add (li2);
				}

			}


		}
        
        /// <summary>
        /// binds the treviwe as the report fields that can be slected or sorted on
        /// </summary>
        /// <param name="tree"></param>
        /// <returns></returns>
        public static void BindTree(RadTreeView tree )
		{
			// Each heading gets a list holding one null per name in its heading list, since the
			// capacity equals the count passed in. A field is then placed at the index its name
			// has in that list, so nodes follow the heading list's order, not the alphabetical
			// order of ReportEntities.
			ArrayList orderDetails = new ArrayList (OrderDetails().Count);
			for (int i = 0; i < orderDetails.Capacity; i++)
			{
				orderDetails.Add (null);
			}

			ArrayList printing = new ArrayList (Printing ().Count);
			for (int i = 0; i < printing.Capacity; i++)
			{
				printing.Add (null);
			}

			ArrayList documentFinishing = new ArrayList (DocumentFinishing ().Count);
			for (int i = 0; i < documentFinishing.Capacity; i++)
			{
				documentFinishing.Add (null);
			}

			ArrayList documentBody = new ArrayList (DocumentBody().Count);
			for (int i = 0; i < documentBody.Capacity; i++)
			{
				documentBody.Add (null);
			}

			ArrayList frontCover = new ArrayList (FrontCover().Count);
			for (int i = 0; i < frontCover.Capacity; i++)
			{
				frontCover.Add (null);
			}

			ArrayList backCover = new ArrayList (BackCover().Count);
			for (int i = 0; i < backCover.Capacity; i++)
			{
				backCover.Add (null);
			}

			ArrayList userDetails = new ArrayList (UserDetails().Count);
            for (int i = 0; i < userDetails.Capacity; i++){
                userDetails.Add(null);
            }

			
			// Fields under no heading are appended here in ReportEntities order, which is
			// alphabetical.
			StringBuilder other = new StringBuilder ();

			foreach (ListItem item in ReportEntities)
			{
				if ((!IgnoreList ().Contains (item.Text)) && (!item.Text.StartsWith("Custom")))
				{

					string text = Zalrivex.Skyline.Translations.Reports.ResourceManager.GetString(item.Text);
					if (text == null) text = item.Text;


					// A resource entry named after the field plus 'Desc' is appended after ' - '
					// when present, e.g. 'Copies' and 'Number printed' give 'Copies - Number
					// printed'.
					string description = (Zalrivex.Skyline.Translations.Reports.ResourceManager.GetString(item.Text+"Desc") == null) ? string.Empty : " - " +  Zalrivex.Skyline.Translations.Reports.ResourceManager.GetString(item.Text+"Desc");

					text = text + description;

					// The heading lists share no names, so at most one branch matches each field.
					if (OrderDetails().Contains(item.Text))
					{
						int index = OrderDetails ().IndexOf (item.Text);
						orderDetails[index] = "<Node Text='" + text + "' Value='" + item.Value  + "' />";
					}
					else if (Printing ().Contains (item.Text))
					{
						// Under the Printing heading only, every hyphen is removed, including the
						// one in the ' - ' separator, so 'Date - When printed' becomes 'Date  When
						// printed'.
						text = text.Replace("-","");
						int index = Printing ().IndexOf (item.Text);
						printing[index] = "<Node Text='" + text + "' Value='" + item.Value + "' />";
					}
					else if (UserDetails ().Contains (item.Text))
					{
						int index = UserDetails ().IndexOf (item.Text);
						userDetails[index] = "<Node Text='" + text + "' Value='" + item.Value + "' />";
					}

					else if (DocumentFinishing().Contains(item.Text))
					{
						int index = DocumentFinishing().IndexOf(item.Text);
						documentFinishing[index] = "<Node Text='" + text + "' Value='" + item.Value + "' />";
					}
					else if (DocumentBody().Contains(item.Text))
					{
						int index = DocumentBody().IndexOf(item.Text);
						documentBody[index] = "<Node Text='" + text + "' Value='" + item.Value + "' />";
					}
					else if (FrontCover().Contains(item.Text))
					{
						int index = FrontCover().IndexOf(item.Text);
						frontCover[index] = "<Node Text='" + text + "' Value='" + item.Value + "' />";
					}
					else if (BackCover().Contains(item.Text))
					{
						int index = BackCover().IndexOf(item.Text);
						backCover[index] = "<Node Text='" + text + "' Value='" + item.Value + "' />";
					}

					else
					{
						other.Append ("<Node Text='" + text + "' Value='" + item.Value + "' />");
					}

				}

			}


			// Builds <Tree><Node Text='heading'>child nodes</Node>...</Tree>, the XML that
			// RadTreeView.LoadXml reads. Heading order is fixed here and does not depend on the
			// branch order above.
			StringBuilder sb = new StringBuilder ();
			sb.Append("<Tree>");
			
				sb.Append ("<Node Text='" + Zalrivex.Skyline.Translations.Reports.OrderDetails + "'>");
				// Slots that were never filled stay null, and StringBuilder.Append with a null
				// string adds nothing, so fields that are absent leave no node.
				foreach (string tn in orderDetails)
				{
					sb.Append (tn);
				}
				sb.Append ("</Node>");

				sb.Append ("<Node Text='" + Zalrivex.Skyline.Translations.Reports.Printing + "'>");
				foreach (string tn in printing)
				{
					sb.Append (tn);
				}
				sb.Append ("</Node>");

				sb.Append ("<Node Text='" + Zalrivex.Skyline.Translations.Reports.DocumentFinishing + "'>");
				foreach (string tn in documentFinishing)
				{
					sb.Append (tn);
				}
				sb.Append ("</Node>");

				sb.Append ("<Node Text='" + Zalrivex.Skyline.Translations.Reports.DocumentBody + "'>");
				foreach (string tn in documentBody)
				{
					sb.Append (tn);
				}
				sb.Append ("</Node>");

				sb.Append("<Node Text='" + Zalrivex.Skyline.Translations.Reports.FrontCover + "'>");
				foreach (string tn in frontCover)
				{
					sb.Append(tn);
				}
				sb.Append("</Node>");

				sb.Append("<Node Text='" + Zalrivex.Skyline.Translations.Reports.BackCover + "'>");
				foreach (string tn in backCover)
				{
					sb.Append(tn);
				}
				sb.Append("</Node>");

				sb.Append ("<Node Text='" + Zalrivex.Skyline.Translations.Reports.UserDetails + "'>");
				foreach (string tn in userDetails)
				{
					sb.Append (tn);
				}
				sb.Append ("</Node>");

				// The 'Other' heading text is not translated, unlike the headings above.
				sb.Append ("<Node Text='Other'>");
					sb.Append (other.ToString ());
				sb.Append ("</Node>");

			sb.Append ("</Tree>");



            tree.LoadXml(sb.ToString());

          
		}

        /// <summary>
        /// Binds all the Reports to a tree in selectable order
        /// </summary>
        /// <param name="sortTree"></param>
        public static void BindFilterTree(RadTreeView sortTree)
        {
            // Builds the same grouped XML tree as BindTree but tests UserDetails last. Because the
            // heading lists are disjoint, each field still lands under the same heading.
            ArrayList orderDetails = new ArrayList(OrderDetails().Count);
            for (int i = 0; i < orderDetails.Capacity; i++)
            {
                orderDetails.Add(null);
            }

            ArrayList printing = new ArrayList(Printing().Count);
            for (int i = 0; i < printing.Capacity; i++)
            {
                printing.Add(null);
            }

            ArrayList documentFinishing = new ArrayList(DocumentFinishing().Count);
            for (int i = 0; i < documentFinishing.Capacity; i++)
            {
                documentFinishing.Add(null);
            }

            ArrayList documentBody = new ArrayList(DocumentBody().Count);
            for (int i = 0; i < documentBody.Capacity; i++)
            {
                documentBody.Add(null);
            }

            ArrayList frontCover = new ArrayList(FrontCover().Count);
            for (int i = 0; i < frontCover.Capacity; i++)
            {
                frontCover.Add(null);
            }

            ArrayList backCover = new ArrayList(BackCover().Count);
            for (int i = 0; i < backCover.Capacity; i++)
            {
                backCover.Add(null);
            }

            ArrayList userDetails = new ArrayList(UserDetails().Count);
            for (int i = 0; i < userDetails.Capacity; i++){
                userDetails.Add(null);
            }


            StringBuilder other = new StringBuilder();

            foreach (ListItem item in ReportEntities)
            {
                if ((!IgnoreList().Contains(item.Text)) && (!item.Text.StartsWith("Custom")))
                {

                    string text = Zalrivex.Skyline.Translations.Reports.ResourceManager.GetString(item.Text);
                    if (text == null) text = item.Text;


                    string description = (Zalrivex.Skyline.Translations.Reports.ResourceManager.GetString(item.Text + "Desc") == null) ? string.Empty : " - " + Zalrivex.Skyline.Translations.Reports.ResourceManager.GetString(item.Text + "Desc");

                    text = text + description;

                    if (OrderDetails().Contains(item.Text))
                    {
                        int index = OrderDetails().IndexOf(item.Text);
                        orderDetails[index] = "<Node Text='" + text + "' Value='" + item.Value + "' />";
                    }
                    else if (Printing().Contains(item.Text))
                    {
                        // Unlike BindTree, the Printing text keeps its ' - ' separator here.
                        int index = Printing().IndexOf(item.Text);
                        printing[index] = "<Node Text='" + text + "' Value='" + item.Value + "' />";
                    }
                    else if (DocumentFinishing().Contains(item.Text))
                    {
                        int index = DocumentFinishing().IndexOf(item.Text);
                        documentFinishing[index] = "<Node Text='" + text + "' Value='" + item.Value + "' />";
                    }
                    else if (DocumentBody().Contains(item.Text))
                    {
                        int index = DocumentBody().IndexOf(item.Text);
                        documentBody[index] = "<Node Text='" + text + "' Value='" + item.Value + "' />";
                    }
                    else if (FrontCover().Contains(item.Text))
                    {
                        int index = FrontCover().IndexOf(item.Text);
                        frontCover[index] = "<Node Text='" + text + "' Value='" + item.Value + "' />";
                    }
                    else if (BackCover().Contains(item.Text))
                    {
                        int index = BackCover().IndexOf(item.Text);
                        backCover[index] = "<Node Text='" + text + "' Value='" + item.Value + "' />";
                    }
                    else if (UserDetails().Contains(item.Text))
                    {
                        int index = UserDetails().IndexOf(item.Text);
                        userDetails[index] = "<Node Text='" + text + "' Value='" + item.Value + "' />";
                    }
                    else
                    {
                        // Fields matching no heading go under 'Other' in alphabetical order.
                        other.Append("<Node Text='" + text + "' Value='" + item.Value + "' />");
                    }

                }

            }


            StringBuilder sb = new StringBuilder();
            sb.Append("<Tree>");

            sb.Append("<Node Text='" + Zalrivex.Skyline.Translations.Reports.OrderDetails + "'>");
            foreach (string tn in orderDetails)
            {
                sb.Append(tn);
            }
            sb.Append("</Node>");

            sb.Append("<Node Text='" + Zalrivex.Skyline.Translations.Reports.Printing + "'>");
            foreach (string tn in printing)
            {
                sb.Append(tn);
            }
            sb.Append("</Node>");

            sb.Append("<Node Text='" + Zalrivex.Skyline.Translations.Reports.DocumentFinishing + "'>");
            foreach (string tn in documentFinishing)
            {
                sb.Append(tn);
            }
            sb.Append("</Node>");

            sb.Append("<Node Text='" + Zalrivex.Skyline.Translations.Reports.DocumentBody + "'>");
            foreach (string tn in documentBody)
            {
                sb.Append(tn);
            }
            sb.Append("</Node>");

            sb.Append("<Node Text='" + Zalrivex.Skyline.Translations.Reports.FrontCover + "'>");
            foreach (string tn in frontCover)
            {
                sb.Append(tn);
            }
            sb.Append("</Node>");

            sb.Append("<Node Text='" + Zalrivex.Skyline.Translations.Reports.BackCover + "'>");
            foreach (string tn in backCover)
            {
                sb.Append(tn);
            }
            sb.Append("</Node>");

            sb.Append("<Node Text='" + Zalrivex.Skyline.Translations.Reports.UserDetails + "'>");
            foreach (string tn in userDetails)
            {
                sb.Append(tn);
            }
            sb.Append("</Node>");


            sb.Append("<Node Text='Other'>");
            sb.Append(other.ToString());
            sb.Append("</Node>");

            sb.Append("</Tree>");



            sortTree.LoadXml(sb.ToString());
        }


		/// <summary>
		/// Ignores for these reports
		/// </summary>
		/// <returns></returns>
		public static ArrayList IgnoreList()
		{
			// A new list is built on every call, and names are matched exactly against each
			// ListItem's Text.
			return new ArrayList ()
						{
							"PrintedId",
							"OrderDetailId"
						};
		}

		/// <summary>
		/// report headings
		/// </summary>
		/// <returns></returns>
		public static ArrayList OrderDetails()
		{
			// The position of each name here sets the order of its node under this heading in
			// BindTree and BindFilterTree.
			return new ArrayList ()
						{
							"ProductName",
							"DocumentName",
							"OrderId",
							"TotalPages",
							"RequestedCopies",
							"PrinterPdl",
							"DateRequired",
							"Priority",
							"DeliveryMethod",
							"AccountCode",
							"AccountCodeName",
							"AccountCodeDescription",
                            "Price"
							};
		}

		/// <summary>
		/// Names are raw field names as they appear in ListItem.Text, not translated texts.
		/// </summary>
		public static ArrayList Printing ()
		{
			return new ArrayList ()
						{
							"DatePrinted",
							"PrinterName",
							"PrinterType",
							"PrintedPages",
							"PrintedCopies"
							};
		}

		public static ArrayList DocumentFinishing()
		{
			return new ArrayList ()
						{
							"Collated",
							"Scaling",
							"Binding",
							"Folding",
							"HolePunchin",
							"Stapling"
							};
		}

		public static ArrayList DocumentBody()
		{
			return new ArrayList ()
						{
							"BodyPaperName",
							"BodyPaperType",
							"BodyPaperSize",
							"BodyPaperColour",
							"BodyPaperWeight",
							"BodyPrePunchedHoles",
							"BodyPrintedSides",
							"BodyNumUp",
							"BodyLaminated"
							};
		}

		public static ArrayList FrontCover()
		{
			return new ArrayList()
						{
							"FrontCoverPaperName",
							"FrontCoverPaperType",
							"FrontCoverPaperSize",
							"FrontCoverPaperColour",
							"FrontCoverPaperWeight",
							"FrontCoverPrePunchedHoles",
							"FrontCoverPrintedSides",
							"FrontCoverNumUp",
							"FrontCoverLaminated"
							};
		}

		public static ArrayList BackCover()
		{
			return new ArrayList()
						{
							"BackCoverPaperName",
							"BackCoverPaperType",
							"BackCoverPaperSize",
							"BackCoverPaperColour",
							"BackCoverPaperWeight",
							"BackCoverPrePunchedHoles",
							"BackCoverPrintedSides",
							"BackCoverNumUp",
							"BackCoverLaminated"
							};
		}

		public static ArrayList UserDetails ()
		{
			return new ArrayList ()
						{
							"Username",
							"NamePrefix",
							"FirstName",
							"FamilyName",
							"EmailAddress",
							"PhoneNumber",
							"OrganisationName",
							"Street",
							"City",
							"Region",
							"PostCode"
							};
		}

		#endregion

		#region Entity Filters

		/// <summary>
		/// Returns all the filter fields for this entity
		/// </summary>
		/// <returns></returns>
		public static ArrayList FilterDocumentDetails ()
		{
			// Entries use the same Obj.Field form as the Query text.
			return new ArrayList ()
						{
                            "Product.Name",
							"Product.Description",
							"Document.CreatedDate",
							"Document.FileSize",
							"Product.Deleted"
							};
		}

		/// <summary>
		/// Gets all the fields we can filter on for this customer
		/// </summary>
		/// <returns></returns>
		public static ArrayList FilterOrder()
		{
			// Each entry qualifies the field with its object name, as in Obj.Field.
			return new ArrayList ()
						{

			                "Order.ApprovalRequired",
							"Order.Approved",
							"Order.ApprovedDate",
							"Order.AwaitingQuote",
							"Order.OrderDate",
							"Order.ShortOrderId",
							"OrderDetail.Price",
							"OrderDetail.Cancellled",
							"OrderDetailStatus.AllowDelete",
							"OrderDetail.PaperCopies"



							};
		}

		/// <summary>
		/// gets entity fields
		/// </summary>
		/// <returns></returns>
		public static ArrayList FilterCustomer()
		{
			// Returns a new empty list on each call.
			ArrayList result = new ArrayList ();
			
			return result;
		}
		/// <summary>
		/// gets entity fields
		/// </summary>
		/// <returns></returns>
		public static ArrayList FilterFinishing()
		{
			ArrayList result = new ArrayList();

			return result;
		}
		/// <summary>
		/// gets entity fields
		/// </summary>
		/// <returns></returns>
		public static ArrayList FilterBody()
		{
			ArrayList result = new ArrayList();

			return result;
		}
		/// <summary>
		/// gets entity fields
		/// </summary>
		/// <returns></returns>
		public static ArrayList FilterFrontCover()
		{
			ArrayList result = new ArrayList();

			return result;
		}
		/// <summary>
		/// gets entity fields
		/// </summary>
		/// <returns></returns>
		public static ArrayList FilterBackCover()
		{
			ArrayList result = new ArrayList();

			return result;
		}
		
		#endregion

		#region Report Dates

		/// <summary>
		/// Binds the Dates from the resource Files
		/// </summary>
		/// <param name="ReportPeriodDropDown"></param>
		public static void BindDatePeriodsToDropDown(RadComboBox ReportPeriodDropDown)
		{
			// Each item shows the translated text and carries the ReportPeriod member name as its
			// value, which GetStartAndEndDate parses back.
			ReportPeriodDropDown.Items.Add (new RadComboBoxItem(Zalrivex.Skyline.Translations.Reports.ReportPeriodThisYear,ReportPeriod.ThisYear.ToString()));
			ReportPeriodDropDown.Items.Add (new RadComboBoxItem(Zalrivex.Skyline.Translations.Reports.ReportPeriodLastYear, ReportPeriod.LastYear.ToString()));
			ReportPeriodDropDown.Items.Add (new RadComboBoxItem(Zalrivex.Skyline.Translations.Reports.ReportPeriodLast3Months, ReportPeriod.Last3Months.ToString()));
			ReportPeriodDropDown.Items.Add (new RadComboBoxItem(Zalrivex.Skyline.Translations.Reports.ReportPeriodThisMonth, ReportPeriod.ThisMonth.ToString()));
			ReportPeriodDropDown.Items.Add (new RadComboBoxItem(Zalrivex.Skyline.Translations.Reports.ReportPeriodLastMonth, ReportPeriod.LastMonth.ToString()));
			ReportPeriodDropDown.Items.Add (new RadComboBoxItem(Zalrivex.Skyline.Translations.Reports.ReportPeriodLastWeek, ReportPeriod.LastWeek.ToString()));
			ReportPeriodDropDown.Items.Add (new RadComboBoxItem(Zalrivex.Skyline.Translations.Reports.ReportPeriodThisWeek, ReportPeriod.ThisWeek.ToString()));
			ReportPeriodDropDown.Items.Add (new RadComboBoxItem(Zalrivex.Skyline.Translations.Reports.ReportPeriodToday, ReportPeriod.Today.ToString()));
			ReportPeriodDropDown.Items.Add (new RadComboBoxItem(Zalrivex.Skyline.Translations.Reports.ReportPeriodYesterday, ReportPeriod.Yesterday.ToString()));
			ReportPeriodDropDown.Items.Add (new RadComboBoxItem(Zalrivex.Skyline.Translations.Reports.ReportPeriodCustom, ReportPeriod.Custom.ToString ()));

			// The blank first item has an empty value, which Enum.Parse in GetStartAndEndDate
			// rejects, so callers must handle it before asking for a range.
			ReportPeriodDropDown.Items.Insert (0, new RadComboBoxItem (string.Empty));
		}

		/// <summary>
		/// Gets Last Weeks Dates
		/// </summary>
		/// <param name="startDate"></param>
		/// <param name="endDate"></param>
		public static void GetLastWeekDates (out DateTime startDate, out DateTime endDate)
		{
			// diff is the number of days back to Monday, so the range runs from Monday to Monday.
			// On a Thursday diff is -3, endDate is this week's Monday and startDate is the Monday
			// seven days earlier; both come from the server's DateTime.Today.
			double diff = 0;
			switch (DateTime.Today.DayOfWeek)
			{
				case DayOfWeek.Monday:
					diff = 0;
					break;

				case DayOfWeek.Tuesday:
					diff = -1;
					break;

				case DayOfWeek.Wednesday:
					diff = -2;
					break;

				case DayOfWeek.Thursday:
					diff = -3;
					break;

				case DayOfWeek.Friday:
					diff = -4;
					break;

				case DayOfWeek.Saturday:
					diff = -5;
					break;

				case DayOfWeek.Sunday:
					diff = -6;
					break;
			}

			endDate = (DateTime.Today.AddDays (diff));
			startDate =(DateTime.Today.AddDays (-7 + diff));
		}

		/// <summary>
		/// Returns the start of this week date
		/// </summary>
		/// <param name="startDate"></param>
		public static void GetStartOfThisWeek (out DateTime startDate)
		{
			// Uses the same Monday offset as GetLastWeekDates. On a Sunday diff is -6, so the week
			// starts on the preceding Monday.
			double diff = 0;
			switch (DateTime.Today.DayOfWeek)
			{
				case DayOfWeek.Monday:
					diff = 0;
					break;

				case DayOfWeek.Tuesday:
					diff = -1;
					break;

				case DayOfWeek.Wednesday:
					diff = -2;
					break;

				case DayOfWeek.Thursday:
					diff = -3;
					break;

				case DayOfWeek.Friday:
					diff = -4;
					break;

				case DayOfWeek.Saturday:
					diff = -5;
					break;

				case DayOfWeek.Sunday:
					diff = -6;
					break;
			}

			startDate = DateTime.Today.AddDays(diff);

		}

		/// <summary>
		/// Returns a start and end date
		/// </summary>
		/// <param name="selectedPeriod"></param>
		/// <param name="localDateTime"></param>
		/// <param name="startDate"></param>
		/// <param name="endDate"></param>
		public static void GetStartAndEndDate(string selectedPeriod,DateTime localDateTime, out DateTime startDate, out DateTime endDate)
		{

			// Enum.Parse is case-sensitive here and throws ArgumentException for any text that is
			// not a member name, including the empty string.
			switch ((ReportPeriod)Enum.Parse (typeof (ReportPeriod), selectedPeriod))
			{


				case ReportPeriod.ThisYear:
						
						DateTime thisYearStart;

						thisYearStart = new System.DateTime(localDateTime.Year, 1, 1, 0, 0, 0,0);
						startDate = thisYearStart;
						// ThisYear, Last3Months, ThisMonth, ThisWeek and Today all end at the
						// midnight after localDateTime's day, so the whole of that day is inside
						// the range.
						endDate = localDateTime.Date.AddDays (1);
					break;

				case ReportPeriod.LastYear:
						  DateTime lastYearStart;
						  DateTime lastYearEnd;

						// Both bounds are the first day of a year: from the first day of the
						// previous year up to the first day of this year.
						lastYearStart = new System.DateTime(localDateTime.Year-1, 1, 1, 0, 0, 0,0);
						lastYearEnd = new System.DateTime(localDateTime.Year, 1, 1, 0, 0, 0,0);
						startDate = lastYearStart;
						endDate = lastYearEnd;
					break;

				case ReportPeriod.Last3Months:
						DateTime lastMonth;
						DateTime lastTwoMonthsStart;
						// Goes back three calendar months and snaps to day 1. A localDateTime in
						// month 5 gives a start on the first day of month 2.
						lastMonth = localDateTime.AddMonths (-3);
						lastTwoMonthsStart = new System.DateTime(lastMonth.Year,lastMonth.Month, 1, 0, 0, 0,0);
					
					
						startDate = lastTwoMonthsStart;
						endDate = localDateTime.Date.AddDays(1);
					break;

				case ReportPeriod.ThisMonth:
						DateTime thisMonthstart;
						thisMonthstart = new System.DateTime(localDateTime.Year,localDateTime.Month, 1, 0, 0, 0,0);
					
						startDate = thisMonthstart;
						endDate = localDateTime.Date.AddDays(1);
					break;

				case ReportPeriod.LastMonth:
						DateTime LastMonthDate;
						DateTime LastmonthStart;
						DateTime LastmonthEnd;

						// AddMonths handles the change of year, so a localDateTime in month 1
						// gives a start on the first day of month 12 of the previous year.
						LastMonthDate = localDateTime.AddMonths (-1);
						LastmonthStart = new System.DateTime(LastMonthDate.Year, LastMonthDate.Month, 1, 0, 0, 0,0);
						LastmonthEnd = new System.DateTime(localDateTime.Year, localDateTime.Month, 1, 0, 0, 0,0);


						startDate = LastmonthStart;
						endDate = LastmonthEnd;
					break;

				case ReportPeriod.LastWeek:

						DateTime LastWeekStart;
						DateTime LastWeekEnd;

						// Both bounds come from the server's DateTime.Today, so localDateTime does
						// not affect this range.
						GetLastWeekDates (out LastWeekStart, out LastWeekEnd);
						startDate = LastWeekStart;
						endDate = LastWeekEnd;


					break;

				case ReportPeriod.ThisWeek:


					DateTime ThisWeekEnd;
					DateTime ThisWeekStart;
					// The end comes from localDateTime, while the start comes from the server's
					// DateTime.Today via GetStartOfThisWeek.
					ThisWeekEnd = localDateTime.Date.AddDays(1);
						GetStartOfThisWeek (out ThisWeekStart);
						startDate = ThisWeekStart;
						endDate = ThisWeekEnd;
					break;

				case ReportPeriod.Today:
						DateTime todayStart;
						todayStart = new System.DateTime(localDateTime.Year, localDateTime.Month, localDateTime.Day, 0, 0, 0,0);
						
						startDate = todayStart;
						endDate = localDateTime.Date.AddDays(1);
					break;

				case ReportPeriod.Yesterday:
						DateTime yesterdayDate;
						DateTime yesterdayStart;
						DateTime yesterdayEnd;

						// Runs from yesterday's midnight to today's midnight, both taken from
						// localDateTime.
						yesterdayDate = localDateTime.AddDays (-1);
						yesterdayStart = new System.DateTime(yesterdayDate.Year, yesterdayDate.Month, yesterdayDate.Day, 0, 0, 0,0);
						yesterdayEnd = new System.DateTime(localDateTime.Year, localDateTime.Month, localDateTime.Day, 0, 0, 0,0);

						startDate = yesterdayStart;
						endDate = yesterdayEnd;
					break;

				default:
                    // Reached for Custom. The range runs from today's midnight to 23:59:59 plus 59
                    // milliseconds, since the last DateTime argument is milliseconds.
                    startDate = new System.DateTime(localDateTime.Year, localDateTime.Month, localDateTime.Day, 0, 0, 0, 0);
                    endDate = new System.DateTime(localDateTime.Year, localDateTime.Month, localDateTime.Day, 23, 59, 59, 59);
					break;
				



			}
		}
		#endregion

		#region New Reports

		/// <summary>
		/// Builds Telerik report documents from an assembly in the site's bin folder, choosing the
		/// class by name at run time.
		/// </summary>
		public class NewReports
		{
			/// <summary>
			/// The path to the actual compiled object
			/// </summary>
			const string ReportAssemblyPath = "~/bin/Zalrivex.Skyline.Reporting.dll";

			/// <summary>
			/// A generic function that will create and instance of a report document using reflection
			/// </summary>
			/// <param name="classname"></param>
			/// <param name="types"></param>
			/// <param name="paramaters"></param>
			/// <returns></returns>
			public static Telerik.Reporting.IReportDocument GetReportDocumentUsingReflection (string classname, Type [] types, object [] paramaters)
			{
				// Needs HttpContext.Current, so it works only while a web request is being
				// handled.
				HttpServerUtility server = HttpContext.Current.Server;

				string path = server.MapPath(ReportAssemblyPath);
				// LoadFrom returns the already-loaded assembly when the same path is loaded again.
				Assembly asm = Assembly.LoadFrom(path);
				// classname must be the full type name including its namespace; GetType returns
				// null when no such type exists.
				Type type = asm.GetType(classname); 
				// Looks for a public instance constructor whose parameter types exactly match
				// types, e.g. String then Guid from OrderDetailReportParameterTypes.
				ConstructorInfo ctor = type.GetConstructor(BindingFlags.Instance|BindingFlags.Public
															, null
															, CallingConventions.HasThis
															, types
															, null);
				// paramaters must match types in count, order and type. The created object must
				// implement IReportDocument, or the cast below throws InvalidCastException.
				object retVal = ctor.Invoke(BindingFlags.Instance | BindingFlags.Public
																						  , null
																						  , paramaters
																						  , null);
				return (IReportDocument)retVal;

			}

			/// <summary>
			/// Pairs with OrderDetailReportParams, and the two arrays line up position by position.
			/// </summary>
			public static Type [] OrderDetailReportParameterTypes ()
			{
				return new Type [2] {
					typeof(String),
					typeof(Guid)
				};
			}

			public static object [] OrderDetailReportParams(string webservicePath,Guid orderDetailId)
			{
				return new object [2] {
					webservicePath,
					orderDetailId
				};
			}


			/// <summary>
			/// Returns dated parameter types
			/// </summary>
			/// <returns></returns>
			public static Type[] DatedReportParameterTypes()
			{
				// Pairs with DatedReportParams: web service path, portal, from date and to date,
				// in that order.
				return new Type[4] {
					typeof(String),
					typeof(Guid),
					typeof(DateTime),
					typeof(DateTime)
				};
			}

			public static object [] DatedReportParams(string webservicePath, Guid portalId, DateTime fromDate, DateTime toDate)
			{
				return new object [4] {
					webservicePath,
					portalId,
					fromDate,
					toDate
				};
			}

		}

		#endregion


	}
}
