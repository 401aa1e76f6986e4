namespace Zalrivex.Skyline.BusinessLayer
{
    /// <summary>
    /// Named by SkylineWebService's using alias; the service calls none of its members.
    /// </summary>
    public static class ProductUsageManager
    {
    }
}
