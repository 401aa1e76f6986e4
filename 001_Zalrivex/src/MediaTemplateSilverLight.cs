/*
 * Exposes media template images and template libraries as ASMX web methods for a Silverlight
 * client, each passing its arguments straight to MediaTemplateManager and returning that list
 * unchanged.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Services;
using Zalrivex.Skyline.BusinessLayer;

[WebService(Namespace = "http://tempuri.org/")]
[WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
public class MediaTemplateSilverLight : System.Web.Services.WebService
{

    public MediaTemplateSilverLight()
    {
    }


    //get the template images
    [WebMethod]
    public List<MediaTemplateImageInfo> GetTemplateImages(Guid portalId)
    {
        return MediaTemplateManager.GetMediaTemplateImagesByPortalId(portalId);
    }

    [WebMethod]
    public List<MediaTemplateImageInfo> GetTemplateImagesByLibrary(int libraryid)
    {
        return MediaTemplateManager.GetMediaTemplateImagesByLibraryId(libraryid);
    }

    [WebMethod]
    public List<MediaTemplateLibrary> GetTreeviewTemplateLibraries(Guid portalId, Guid userId, string roles, string applicationName, bool assignedOnly)
    {
        // With assignedOnly set, libraries come from the user's assignments filtered by roles and
        // application name, and portalId is ignored; otherwise the portal's libraries are returned
        // and the user arguments are ignored.
        if (assignedOnly)
        {
            return MediaTemplateManager.GetAssignedMediaTemplateLibrariesForSilverlight(userId, roles, applicationName);

        }
        
return MediaTemplateManager.GetMediaTemplateLibrariesForSilverlight(portalId);

    }

}
