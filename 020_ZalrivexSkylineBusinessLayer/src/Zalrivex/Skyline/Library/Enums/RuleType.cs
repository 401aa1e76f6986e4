namespace Zalrivex.Skyline.Library.Enums
{
    /// <summary>
    /// The kind of a product rule. The number is what the Rule table stores in RuleType.
    /// </summary>
    public enum RuleType
    {
        BOOLEAN = 0,
        TIME = 1,
        INTEGER = 2,
        PAGERANGE = 3,
        DATEADDED = 4,
        IGNORECASECOMPARE = 5,
        COMPARE = 6,
        IGNORECASECONTAINS = 7,
        CONTAINS = 8,
        DUETIMEGREATERTHANADDEDTIME = 9,
        SAMEDUEDATEASADDEDDATE = 10,
        Product = 11,
        OrderProduct = 12,
        PartsControl = 13
    }
}
