namespace Zalrivex.Skyline.Objects
{
    using System;

    /// <summary>
    /// The columns of a ProductElement row, as plain data.
    /// </summary>
    [Serializable]
    public class ProductElements
    {
        public Guid ElementId { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public string Value { get; set; }
        public string CustomXpath { get; set; }
        public Guid? PortalId { get; set; }
        public string ElementLocXml { get; set; }
        public int order { get; set; }
    }

    /// <summary>
    /// The columns of a ProductControl row, as plain data.
    /// </summary>
    [Serializable]
    public class ProductControls
    {
        public Guid ControlId { get; set; }
        public string Name { get; set; }
        public string Caption { get; set; }
        public string ControlType { get; set; }
        public string GroupType { get; set; }
        public Guid? PortalId { get; set; }
        public Guid? ParentControlId { get; set; }
        public string ControlXML { get; set; }
    }

    /// <summary>
    /// The columns of a ProductControlItem row, as plain data.
    /// </summary>
    [Serializable]
    public class ProductControlItems
    {
        public Guid ControlItemId { get; set; }
        public string Name { get; set; }
        public string ItemLocXML { get; set; }
        public Guid? PortalId { get; set; }
    }

    /// <summary>
    /// The columns of a ProductElementControl row, as plain data.
    /// </summary>
    [Serializable]
    public class ProductElementControls
    {
        public Guid ElementControlId { get; set; }
        public string Name { get; set; }
        public string Caption { get; set; }
        public string ControlType { get; set; }
        public string ElementType { get; set; }
        public Guid? PortalId { get; set; }
        public string ControlXML { get; set; }
    }
}
