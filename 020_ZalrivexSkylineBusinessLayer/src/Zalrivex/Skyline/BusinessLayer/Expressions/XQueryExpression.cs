namespace Zalrivex.Skyline.BusinessLayer.Expressions
{
    using System;
    using System.Data;
    using SD.LLBLGen.Pro.ORMSupportClasses;

    /// <summary>
    /// An XPath query over an XML column, applied to a field of a typed list. Query gives the
    /// text of the matching nodes; Exist gives 1 when a node matches and 0 when none does. The
    /// SQL is xpath()/xpath_exists() over the column cast to xml; the path is sent
    /// as a parameter.
    /// </summary>
    [Serializable]
    public class XQueryExpression : Expression
    {
        public enum QueryMethods
        {
            Query,
            Exist
        }

        private readonly string xquery;
        private readonly QueryMethods method;

        public XQueryExpression(IEntityField2 field, string xquery)
            : this(field, xquery, QueryMethods.Query)
        {
        }

        public XQueryExpression(IEntityField2 field, string xquery, QueryMethods method)
            : base(field)
        {
            // Callers double single quotes for an inline SQL literal; a parameter takes the path
            // as it is.
            this.xquery = xquery.Replace("''", "'");
            this.method = method;
        }

        public override string ToQueryText(ref int uniqueMarker, bool inHavingClause)
        {
            Parameters.Clear();

            string column = DatabaseSpecificCreator.CreateFieldName(LeftOperand, LeftOperand.ObjectAlias);
            IDataParameter path = DatabaseSpecificCreator.CreateParameter(xquery, ref uniqueMarker);
            Parameters.Add(path);

            if (method == QueryMethods.Exist)
            {
                return "(CASE WHEN xpath_exists(" + path.ParameterName + ", CAST(" + column + " AS xml)) THEN 1 ELSE 0 END)";
            }

            return "array_to_string(CAST(xpath(" + path.ParameterName + ", CAST(" + column + " AS xml)) AS text[]), '')";
        }
    }
}
