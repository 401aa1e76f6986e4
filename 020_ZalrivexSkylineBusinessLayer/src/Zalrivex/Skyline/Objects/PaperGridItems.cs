namespace Zalrivex.Skyline.Objects
{
    using System;

    /// <summary>
    /// A row of the forms tool's paper grid: a product element of type Paper.
    /// </summary>
    [Serializable]
    public class PaperGridItems
    {
        public Guid ElementId { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
        public Guid? PortalId { get; set; }
    }
}
