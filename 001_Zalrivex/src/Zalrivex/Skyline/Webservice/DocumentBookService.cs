/*
 * Serves document page images to a book viewer over ASMX, taking the document directory from
 * portal configuration and passing each lookup to DocumentManager. The constructor sets LLBLGen's
 * serialization optimization, fills the global cache for the portal and reads the "cache"
 * application entry. The configuration manager is created lazily by the first method that needs
 * the directory.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Zalrivex.Skyline.SkylineCache;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.EntityLayer.Configuration;
using SD.LLBLGen.Pro.ORMSupportClasses;


namespace Zalrivex.Skyline.Webservice
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class DocumentBookService : BaseWebService
    {
         readonly SkyCache skyCache;
         private Zalrivex.Skyline.EntityLayer.Configuration.ConfigManager configManager;

        public DocumentBookService()
        {
            SerializationHelper.Optimization = SerializationOptimization.Fast;
            Web.Pages.Global.FillCache(PortalId); 
            skyCache = (SkyCache)Application.Get("cache");
        }

        /// <summary>
        /// Built once per service instance for PortalId and reused by every later call on that
        /// instance.
        /// </summary>
        private Zalrivex.Skyline.EntityLayer.Configuration.ConfigManager Configuration
        {
            get
            {
                if (configManager == null)
                {
                    configManager = new ConfigManager(PortalId);
                }
                return configManager;
            }
        }


        [WebMethod]
        public List<PhotoItem> GetAllDocumentImagesForBook(Guid documentId)
        {

            UriBuilder hi = new UriBuilder(HttpContext.Current.Request.Url);
            UriBuilder hi2 = new UriBuilder();
            hi2.Scheme = hi.Scheme;
            hi2.Host = hi.Host;
            return DocumentManager.GetAllDocumentImagesForBook(documentId,Configuration.Document.Directory,hi2.ToString());

        }


        [WebMethod]
        public List<DocumentImage> GetFirstFiveDocumentImagesForBook(Guid documentId)
        {
            return DocumentManager.GetFirstFiveDocumentImagesForBook(documentId, Configuration.Document.Directory);

        }

        [WebMethod]
        public List<DocumentImage> GetAllRemainingImagesForBook(Guid documentId, int firstPageNumber, int finalImageNumber)
        {
            return DocumentManager.GetAllRemainingImagesForBook(documentId,Configuration.Document.Directory, firstPageNumber, finalImageNumber);

        }


        [WebMethod]
        public List<DocumentImage> GetNextTwoDocumentPageImages(Guid documentId, int firstPageNumber)
        {
            return DocumentManager.GetNextTwoDocumentImagesForBook(documentId,Configuration.Document.Directory, firstPageNumber);

        }

        [WebMethod]
        public int GetNumberOfImagesAvailable(Guid documentId)
        {
            return DocumentManager.GetNumberOfAvailableImages(documentId, Configuration.Document.Directory);
        }


        [WebMethod]
        public string GetDocumentName(Guid documentId)
        {
            var doc = DocumentManager.GetDocument(documentId);
            return doc.FileName;
        }

        [WebMethod]
        public void SetSelectedDocumentId(Guid documentId)
        {
            // DocumentManager is addressed by type, so this value is shared by all requests and
            // users rather than kept per caller.
            DocumentManager.SilverlightSelectedDocumentid = documentId;
        }

    }
}
