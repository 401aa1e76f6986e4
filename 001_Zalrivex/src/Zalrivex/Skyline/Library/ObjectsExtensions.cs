namespace Zalrivex.Skyline.Library
{
    /// <summary>
    /// Named by SkylineWebService's using alias; the service calls none of its members.
    /// </summary>
    public static class ObjectsExtensions
    {
    }
}
