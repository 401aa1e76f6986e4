/*
 * An ASMX web service that resolves a portal URL to the portal's Guid by passing it, with the
 * per-request Entity Framework context, to PortalHelper.
 */
using System;
using System.Web;
using System.Web.Services;
using Zalrivex.Skyline.Setup.Database;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.DatabaseLayer.Helpers;

[WebService(Namespace = "http://tempuri.org/")]
[WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
public class VortexService : System.Web.Services.WebService
{
   

    public VortexService()
    {
    }

    [WebMethod]
    public Guid GetPortalIdFromUrl(string portalUrl)
    {
        return PortalHelper.GetPortalGuidFromUrl(ContextFactory.GetEfContextPerRequest(), portalUrl);
    }
    

}
