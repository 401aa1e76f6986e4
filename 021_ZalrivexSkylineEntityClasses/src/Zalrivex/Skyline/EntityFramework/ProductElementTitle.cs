namespace Zalrivex.Skyline.EntityFramework
{
    using System;

    /// <summary>
    /// A portal's own title of a kind of product element (for instance "CustomDocumentOptions1").
    /// </summary>
    public partial class ProductElementTitle
    {
        public Guid ProductElementTitleId { get; set; }
        public Guid? PortalId { get; set; }
        public string ElementType { get; set; }
        public string Title { get; set; }
    }
}
