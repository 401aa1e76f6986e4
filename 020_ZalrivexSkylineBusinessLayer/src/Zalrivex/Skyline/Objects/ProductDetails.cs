/*
 * Carries one product's settings as serializable plain data; it validates nothing.
 */
namespace Zalrivex.Skyline.Objects
{
    using System;

    /// <summary>
    /// The columns of a Product row, as plain data.
    /// </summary>
    [Serializable]
    public class ProductDetails
    {
        public Guid ProductId { get; set; }
        public Guid? PortalId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Image { get; set; }
        public string ProductXml { get; set; }
        public bool Deleted { get; set; }
        public bool TemplateProduct { get; set; }
        public bool EquitracProduct { get; set; }
        /// <summary>
        /// Text, not a number: readers must parse it and handle empty or non-numeric values.
        /// </summary>
        public string PresetQty { get; set; }
    }
}
