namespace Zalrivex.Skyline.Objects.CostManager
{
    /// <summary>
    /// The title a portal gives a document option type, with the kind of control that offers it
    /// (PricingService, for CostManager).
    /// </summary>
    public class CustomOptionTitle
    {
        public string ElementType { get; set; }
        public string Title { get; set; }
        public string ControlType { get; set; }
    }
}
