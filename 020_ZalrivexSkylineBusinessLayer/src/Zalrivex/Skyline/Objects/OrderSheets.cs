namespace Zalrivex.Skyline.Objects
{
    using System;

    /// <summary>
    /// The sheets a job ticket needs (OrderManager.GetOrderSheets). PrintedSides is "simplex" or
    /// "duplex".
    /// </summary>
    [Serializable]
    public class OrderSheets
    {
        public int FrontCoverSheets { get; set; }
        public int BackCoverSheets { get; set; }
        public int BodySheets { get; set; }
        public string PrintedSides { get; set; }
    }

    /// <summary>
    /// Values of a new order detail gathered while an order is created, written to the
    /// OrderDetail rows once they are saved.
    /// </summary>
    public class TempOrderDetails
    {
        public Guid OrderDetailId { get; set; }
        public int FrontCoverSheets { get; set; }
        public int BackCoverSheets { get; set; }
        public int BodySheets { get; set; }
        public string PrintedSides { get; set; }
        public string ProductNotes { get; set; }
        public string AddressNotes { get; set; }
        public string DeliveryNotes { get; set; }
    }
}
