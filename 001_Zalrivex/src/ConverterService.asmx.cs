/*
 * Exposes user, portal and document operations as SOAP web methods, mostly delegating to helper
 * classes. Each service instance builds one entity context in its constructor, and every method
 * except GetUserIdByEmail uses it. The three update methods share a pattern: look up a document by
 * id, set one field if it exists, then save.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Services;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Library;

[WebService(Namespace = "http://tempuri.org/")]
[WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
public class ConverterService : System.Web.Services.WebService
{

    /// <summary>
    /// One context per service instance, shared by the calls made on that instance.
    /// </summary>
    private SkylineEntities context;
    public ConverterService()
    {
        context = new SkylineEntities();
    }

    [WebMethod]
    public Guid GetUserIdByEmail(string email, string appName)
    {
        return UserHelper.GetUserIdByEmail(email, appName);
    }

    [WebMethod]
    public Guid AddDocumentToSkyline(Guid userId, Guid portalId, string path, string destination)
    {
        return DocumentHelper.AddDocumentReturnGuid(userId, portalId, path, destination, context);
    }

    [WebMethod]
    public Guid GetPortalIdFromName(string appName)
    {
        return PortalHelper.GetPortalGuidFromName(context, appName);
    }

    [WebMethod]
    public void UpdateDocumentStatus(Guid docId, string status)
    {
        try
        {
            // FirstOrDefault gives null when no document has this id, so an unknown docId changes
            // nothing.
            var document = context.Documents.Where(d => d.DocumentId == docId).FirstOrDefault();

            if (document != null)
            {
                document.StatusId = status;
            }

            // Runs even when no document was found; with no pending changes nothing is written.
            context.SaveChanges();
        }
        catch (Exception)
        {
            // Rethrows the original exception with its stack trace intact.
            throw;
        }
    }

    [WebMethod]
    public void UpdateDocumentFileSize(Guid docId, int fileSize)
    {
        try
        {
            // Same lookup as UpdateDocumentStatus, writing FileSize instead.
            var document = context.Documents.Where(d => d.DocumentId == docId).FirstOrDefault();

            if (document != null)
            {
                document.FileSize = fileSize;
            }

            context.SaveChanges();
        }
        catch (Exception)
        {
            throw;
        }
    }

    [WebMethod]
    public void UpdateDocumentNumPages(Guid docId, int numPages)
    {
        try
        {
            // Same lookup again, writing NumberOfPages; missing ids are ignored silently.
            var document = context.Documents.Where(d => d.DocumentId == docId).FirstOrDefault();

            if (document != null)
            {
                document.NumberOfPages = numPages;
            }

            context.SaveChanges();
        }
        catch (Exception)
        {
            throw;
        }
    }
}
