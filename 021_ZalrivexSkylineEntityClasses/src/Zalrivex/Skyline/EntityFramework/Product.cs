/*
 * Maps one product row, keyed by EF convention on ProductId: an optional portal, name,
 * description, image, ProductXml text, PresetQty as a string, and three flags.
 */
namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class Product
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
        public string PresetQty { get; set; }
    }
}
