/*
 * One item in a basket: it points at its basket and, optionally, at a document, product or order
 * line, and it carries its own price, billing code and six free-text option strings.
 */
namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class BasketItem
    {
        public Guid ItemId { get; set; }
        public Guid BasketId { get; set; }
        /// <summary>
        /// DocumentId, ProductId and OrderDetailId are all nullable, so any of them can be absent.
        /// This class does not require any one of them to be set.
        /// </summary>
        public Guid? DocumentId { get; set; }
        public Guid? ProductId { get; set; }
        public Guid? OrderDetailId { get; set; }
        public string Jdf { get; set; }
        public string ProductXml { get; set; }
        public bool PaperCopies { get; set; }
        public decimal Price { get; set; }
        public string BillingCode { get; set; }
        public string BillingCodeName { get; set; }
        public string BillingCodeDescription { get; set; }
        public string CustomDocumentOption1 { get; set; }
        public string CustomDocumentOption2 { get; set; }
        public string CustomDocumentOption3 { get; set; }
        public string CustomDocumentOption4 { get; set; }
        public string CustomDocumentOption5 { get; set; }
        public string CustomDocumentOption6 { get; set; }
    }
}
