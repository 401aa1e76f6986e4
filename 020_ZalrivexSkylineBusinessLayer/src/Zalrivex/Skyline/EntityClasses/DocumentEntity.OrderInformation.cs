namespace Zalrivex.Skyline.EntityClasses
{
    public partial class DocumentEntity
    {
        /// <summary>
        /// Whether the document was ordered before: it keeps the product and the product XML of
        /// that order, from which it can be ordered again.
        /// </summary>
        public bool OrderInformationPresent
        {
            get { return ProductId.HasValue && !string.IsNullOrEmpty(ProductXml); }
        }
    }
}
