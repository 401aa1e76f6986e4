namespace ASP
{
    /// <summary>
    /// The profile class that Web.config's profile section inherits from (inherits="ASP.ProfileCommon"):
    /// the site's ProfileCommon under the name that the pages' generated code (namespace ASP) finds.
    /// </summary>
    public class ProfileCommon : global::ProfileCommon
    {
    }
}
