namespace Zalrivex.Skyline.Objects
{
    using System;

    /// <summary>
    /// One basket line as shown to the user: the item with its document and product names and
    /// the page count and quantity read from its JDF.
    /// </summary>
    [Serializable]
    public class BasketItems
    {
        public Guid ItemId { get; set; }
        public string DocumentName { get; set; }
        public string ProductName { get; set; }
        public decimal Price { get; set; }
        public int Pages { get; set; }
        public int Quantity { get; set; }
        public string ProductXml { get; set; }
        public string Jdf { get; set; }
    }
}
