/*
 * Checks a value against a rule stored as XML, and keeps rule rows per product and rule type.
 * CheckRule reads named settings from the rule through GetXmlValue, picks a comparison by rule
 * type, and treats a type with no case as passing. Rules are read either through the data adapter
 * or through an entity context the caller supplies. Add replaces a product's rule of one type by
 * deleting the matching rows before saving the new one.
 */
using System;
using System.Collections.Generic;
using Zalrivex.Skyline.Library.Enums;
using SD.LLBLGen.Pro.ORMSupportClasses;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.SqlServerDataLayer;
using Zalrivex.Skyline.Objects;
using Zalrivex.Skyline.EntityFramework;
using System.Linq;
using System.Xml;

namespace Zalrivex.Skyline.BusinessLayer
{
    public class RulesManager
    {
        #region Public Methods

        #region CheckRule
        public static bool CheckRule(object checkValue, XmlDocument rule, string key, RuleType ruleType)
        {
            bool ret;
            
            try
            {
                switch (ruleType)
                {
                    case RuleType.BOOLEAN:
                        // Convert.ToBoolean parses "true" or "False" without regard to case. A
                        // missing key yields an empty string, which fails to parse, so the check
                        // returns false.
                        ret = Convert.ToBoolean(checkValue) == Convert.ToBoolean(GetXmlValue(rule, key));
                        break;
                    case RuleType.TIME:
                        // Passes when the value exceeds the setting: with a setting of 30, a value
                        // of 45 passes and 30 fails. checkValue must be a boxed int; any other
                        // type fails the unboxing and the check returns false.
                        ret = Convert.ToInt32(GetXmlValue(rule, key)) < (int)checkValue;
                        break;
                    case RuleType.INTEGER:
                        // The reverse test: a limit of 10 accepts 9 and rejects 10.
                        ret = Convert.ToInt32(GetXmlValue(rule, key)) > (int)checkValue;
                        break;
                    case RuleType.PAGERANGE:
                        int pages = (int)checkValue;
                        int minPages = Convert.ToInt32(GetXmlValue(rule, "minPages"));
                        int maxPages = Convert.ToInt32(GetXmlValue(rule, "maxPages"));
                        // Zero means no bound. With 0 and 0, any count passes. Min 5 with max 0
                        // accepts 5 and up. Otherwise both bounds are inclusive, and min 0 with
                        // max 20 accepts 0 to 20. A missing setting cannot be converted, so the
                        // check fails.
                        if (minPages == 0 && maxPages == 0)
                        {
                            ret = true;
                        }
                        else if (minPages != 0 && maxPages == 0)
                        {
                            ret = pages >= minPages;
                        }
                        else
                        {
                            ret = pages >= minPages && pages <= maxPages;
                        }
                        break;
                    case RuleType.DATEADDED:
                        int leadTime = Convert.ToInt32(GetXmlValue(rule, "leadTime"));
                        DateTime now = DateTime.Now;
                        DateTime dueDate = Convert.ToDateTime(checkValue);
                        TimeSpan diff = dueDate.Subtract(now);
                        // TimeSpan.Days truncates toward zero. With leadTime 2, a due date 2 days
                        // 23 hours ahead of local now gives 2 and fails, while 3 days 1 hour gives
                        // 3 and passes.
                        ret = diff.Days > leadTime;
                        break;
                    case RuleType.IGNORECASECOMPARE:
                        string currVal = (string)checkValue;
                        string xmlVal = GetXmlValue(rule, key);

                        // Equality is tested on lowercased copies; a null checkValue throws here,
                        // so the check returns false.
                        ret = currVal.ToLower().CompareTo(xmlVal.ToLower()) == 0;
                        break;
                    case RuleType.COMPARE:
                        string currVal1 = (string)checkValue;
                        string xmlVal1 = GetXmlValue(rule, key);

                        ret = currVal1.CompareTo(xmlVal1) == 0;
                        break;
                    case RuleType.IGNORECASECONTAINS:
                        string currVal2 = (string)checkValue;
                        string xmlVal2 = GetXmlValue(rule, key);

                        // An empty rule text is contained in every string, so a missing key makes
                        // this check pass.
                        ret = currVal2.ToLower().Contains(xmlVal2.ToLower()) ? true : false;
                        break;
                    case RuleType.CONTAINS:
                        string currVal3 = (string)checkValue;
                        string xmlVal3 = GetXmlValue(rule, key);

                        // Case-sensitive substring test; an empty rule text likewise always
                        // matches.
                        ret = currVal3.Contains(xmlVal3) ? true : false;
                        break;
                    case RuleType.DUETIMEGREATERTHANADDEDTIME:
                        DateTime currDate = Convert.ToDateTime(checkValue);
                        DateTime xmlDate = Convert.ToDateTime(GetXmlValue(rule, key));
                        TimeSpan span = xmlDate.Subtract(currDate);
                        // The rule date minus the value must be at least one whole day; a rule
                        // date only 23 hours later gives Days 0 and fails.
                        ret = span.Days >= 1;
                        break;
                    case RuleType.SAMEDUEDATEASADDEDDATE:
                        DateTime currDate1 = Convert.ToDateTime(checkValue);
                        DateTime xmlDate1 = Convert.ToDateTime(GetXmlValue(rule, key));
                        TimeSpan span1 = xmlDate1.Subtract(currDate1);
                        // Passes when the rule date is less than two whole days after the value,
                        // since 1 day 23 hours still gives Days 1. A rule date earlier than the
                        // value also passes, because Days is then zero or negative.
                        ret = span1.Days <= 1;
                        break;
                    default:
                        ret = true;
                        break;
                }
            }
            catch (Exception)
            {
                // A wrong boxed type, an unparsable setting or a null value all report the rule as
                // not met instead of throwing.
                ret = false;
            }
            return ret;
        }
        #endregion

        #region GetXmlValue
        public static string GetXmlValue(XmlDocument xmlDoc, string key)
        {
            string ret = String.Empty;

            try
            {
                // The lookup searches the whole document by element name, so the first match at
                // any depth wins. A null document throws here and the catch returns an empty
                // string.
                XmlNodeList xnl = xmlDoc.GetElementsByTagName(key);
                if (xnl.Count > 0)
                {
                    // InnerXml returns the content as markup, so entities such as &amp; stay
                    // escaped and any child elements are included as text.
                    ret = xnl[0].InnerXml;
                }
            }
            catch (Exception)
            {
                ret = String.Empty;
            }

            return ret;
        }
        #endregion


        public static EntityCollection GetProductRules()
        {
            EntityCollection rules = new EntityCollection(new FactoryClasses.RuleEntityFactory());
            // The empty bucket has no predicates, so every rule row is fetched.
            IRelationPredicateBucket bucket = new RelationPredicateBucket();

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(rules, bucket);
            }

            return rules;
        }


        public static EntityCollection GetProductRule(Guid productVal, RuleType ruleType)
        {
            EntityCollection rules = new EntityCollection(new FactoryClasses.RuleEntityFactory());

            PredicateExpression productExpression = new PredicateExpression();
            productExpression.Add(RuleFields.ProductId == productVal);

            PredicateExpression ruleTypeExpression = new PredicateExpression();
            ruleTypeExpression.Add(RuleFields.RuleType == (int)ruleType);

            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            // Both expressions go into the bucket's predicate, so only rows matching the product
            // and the rule type together are returned.
            bucket.PredicateExpression.Add(productExpression);
            bucket.PredicateExpression.Add(ruleTypeExpression);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.FetchEntityCollection(rules, bucket);
            }

            return rules;
        }

        public static List<ProductRule> GetProductRule(Guid productId, RuleType ruleType, SkylineEntities context)
        {
            // The projection into ProductRule reads only these five columns and returns objects
            // that the context does not track.
            return context.Rules.Where(r => r.ProductId == productId && r.RuleType == (int)ruleType)
                .Select(r => new ProductRule
                {
                    RuleId = r.RuleId,
                    PortalId = r.PortalId,
                    ProductId = r.ProductId,
                    RuleType = r.RuleType,
                    RuleExpression = r.RuleExpression
                }).ToList();
        }

        /// <summary>
        /// Adds the specified rule value to the DB.
        /// </summary>
        public static void Add(Guid productId, string ruleExpression, RuleType ruleType)
        {
            // Delete before Insert Rules
            DeleteRule(productId, ruleType);

            // Insert Rule
            RuleEntity rule = new RuleEntity();
            // DeleteRule has already removed this product's rows of this type, so the saved rule
            // replaces them instead of adding another.
            rule.ProductId = productId;
            rule.RuleType = (int)ruleType;
            rule.RuleExpression = ruleExpression;

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                adapter.SaveEntity(rule);
            }
        }
        #endregion

        #region Private Methods


        #region DeleteRule
        /// <summary>
        /// Deletes the product/rule combination from the DB.
        /// Used when updating product rules.
        /// </summary>
        private static void DeleteRule(Guid productVal, RuleType ruleType)
        {
            // Delete rule
            PredicateExpression productExpression = new PredicateExpression();
            productExpression.Add(RuleFields.ProductId == productVal);

            PredicateExpression ruleTypeExpression = new PredicateExpression();
            ruleTypeExpression.Add(RuleFields.RuleType == (int)ruleType);

            IRelationPredicateBucket bucket = new RelationPredicateBucket();
            bucket.PredicateExpression.Add(productExpression);
            bucket.PredicateExpression.Add(ruleTypeExpression);

            using (DataAccessAdapter adapter = new DataAccessAdapter())
            {
                // Deletes the matching rows by entity name in one statement, without fetching them
                // first.
                adapter.DeleteEntitiesDirectly("RuleEntity", bucket);
            }
        }
        #endregion


        #endregion
        
    }
}
