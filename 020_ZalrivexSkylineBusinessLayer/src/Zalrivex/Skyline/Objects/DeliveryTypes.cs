namespace Zalrivex.Skyline.Objects
{
    using System;

    /// <summary>
    /// The columns of a DeliveryType row, as plain data.
    /// </summary>
    [Serializable]
    public class DeliveryTypes
    {
        public Guid DeliveryTypeId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string ProductXml { get; set; }
        public Guid? PortalId { get; set; }
        public bool Default { get; set; }
    }
}
