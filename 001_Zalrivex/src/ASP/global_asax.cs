namespace ASP
{
    /// <summary>
    /// The class that ASP.NET generates from Global.asax, which the pages' generated code names;
    /// declared here so that the site's own build knows it.
    /// </summary>
    public class global_asax : Zalrivex.Skyline.Web.Pages.Global
    {
    }
}
