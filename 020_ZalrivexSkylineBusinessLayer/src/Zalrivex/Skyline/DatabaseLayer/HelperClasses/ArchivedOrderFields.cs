namespace Zalrivex.Skyline.DatabaseLayer.HelperClasses
{
    /// <summary>
    /// The fields of an archived order (the result type of OrderManager.GetArchivedJobs, which has
    /// no archive to read and returns null).
    /// </summary>
    public class ArchivedOrderFields
    {
    }
}
