namespace Zalrivex.Skyline.Library.Enums
{
    /// <summary>
    /// Groups of the JDF fields of an order detail (see JdfGroupsAttribute on the Jdf*
    /// properties of OrderDetailEntity).
    /// </summary>
    public enum JdfGroup
    {
        JobTicket,
        DocumentBody,
        FrontCoverStatus,
        BackCoverStatus
    }
}
