using System;

namespace Zalrivex.Skyline.DatabaseLayer.HelperClasses
{
    /// <summary>
    /// A product as listed for a portal (ProductManager's product lists).
    /// </summary>
    public class PortalProduct
    {
        public Guid ProductId { get; set; }
        public Guid? PortalId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Image { get; set; }
        public string ProductXml { get; set; }
        public bool TemplateProduct { get; set; }

        /// <summary>
        /// The product's place in the portal's own order.
        /// </summary>
        public int DisplayOrder { get; set; }
    }
}
