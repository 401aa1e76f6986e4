namespace Zalrivex.Skyline.Objects
{
    using System;

    /// <summary>
    /// The columns of a DeliveryTemplate row, as plain data.
    /// </summary>
    [Serializable]
    public class DeliveryTemplates
    {
        public Guid DeliveryTemplateId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string ProductXml { get; set; }
        public Guid? PortalId { get; set; }
        public bool Default { get; set; }
    }
}
