using System;
using System.Text;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace Zalrivex.Skyline.BusinessLayer.Predicates
{
	/// <summary>
	/// Serializable lets the predicate travel with the filter objects it is added to.
	/// </summary>
	[Serializable]
	public class FieldXQueryPredicate : SD.LLBLGen.Pro.ORMSupportClasses.Predicate
	{
	
		/// <inheritdocs/>
		public override string ToQueryText(ref int uniqueMarker)
		{
			return ToQueryText(ref uniqueMarker, false);
		}

		/// <summary> Creates the StringBuilder to the full SQL string which represents this Predicate object unique for this object.</summary>
		/// <param name="uniqueMarker">Counter for making unique parameter names. Filled by reference.</param>
        /// <param name="inHavingClause">Indicates whether this predicate is placed inside a Having Clause (true) or inside a Where Clause (false).</param>
        /// <returns>A string build from this Predicate object.</returns>
        public override string ToQueryText(ref int uniqueMarker, bool inHavingClause)
		{
            // Whatever field or value it was built for, this predicate always renders as the bare
            // text NULL, with a leading space so it can follow the preceding SQL token.
            StringBuilder toReturn = new  StringBuilder(128);
            toReturn.Append(" NULL");
            return toReturn.ToString();
		}
    }
}
