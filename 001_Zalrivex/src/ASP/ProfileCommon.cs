namespace ASP
{
    /// <summary>
    /// The profile class that Web.config's profile section inherits from (inherits="ASP.ProfileCommon"):
    /// Mono then generates its own ProfileCommon deriving from this one, whose properties it reads off
    /// the site's ProfileCommon, so that Context.Profile casts to the site's ProfileCommon. The pages'
    /// generated code, in namespace ASP, names ProfileCommon and finds this class rather than two
    /// global ones.
    /// </summary>
    public class ProfileCommon : global::ProfileCommon
    {
    }
}
