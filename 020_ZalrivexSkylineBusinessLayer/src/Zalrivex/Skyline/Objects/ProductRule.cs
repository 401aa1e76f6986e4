namespace Zalrivex.Skyline.Objects
{
    using System;

    /// <summary>
    /// The columns of a Rule row, as plain data. RuleType is the number of a
    /// Library.Enums.RuleType member.
    /// </summary>
    [Serializable]
    public class ProductRule
    {
        public Guid RuleId { get; set; }
        public Guid? PortalId { get; set; }
        public Guid ProductId { get; set; }
        public int RuleType { get; set; }
        public string RuleExpression { get; set; }
    }
}
