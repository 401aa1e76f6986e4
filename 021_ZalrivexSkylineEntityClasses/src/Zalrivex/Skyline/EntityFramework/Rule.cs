/*
 * A rule attached to one ProductId, with an int RuleType, an optional portal and RuleExpression
 * text; RuleId is the conventional key.
 */
namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class Rule
    {
        public Guid RuleId { get; set; }
        public Guid ProductId { get; set; }
        public int RuleType { get; set; }
        public Guid? PortalId { get; set; }
        public string RuleExpression { get; set; }
    }
}
