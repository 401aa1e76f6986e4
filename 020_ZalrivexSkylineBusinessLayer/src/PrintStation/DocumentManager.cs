/*
 * Reads a stored document file from disk for one order line. The order line is joined to its
 * order, which gives the portal, and to its document, which gives the id and the final extension.
 * The portal's configured document directory and the document id then build the file path. The
 * method returns null when no row matches or when the file is missing.
 */
using System;
using System.Linq;
using System.Data.Common;
using Zalrivex.Skyline.SqlServerDataLayer;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.FactoryClasses;
using System.Data.SqlClient;
using System.IO;
using Zalrivex.Skyline.EntityFramework;

namespace Zalrivex.Skyline.BusinessLayer.PrintStation
{
    public class DocumentManager
    {
        public static byte[] GetDocumentBytes(Guid orderdetailId)
        {
            SkylineEntities context = BusinessLayer.UserManager.GetEfContextPerRequest();

            var orderDetailDocument =
                from od in context.OrderDetails
                join o in context.Orders on od.OrderId equals o.OrderId
                join d in context.Documents on od.DocumentId equals d.DocumentId
                where od.OrderDetailId == orderdetailId
                select new { o.PortalId, od.DocumentId, d.FinalExtension };

            // With no matching row, the method returns null before reading the configuration.
            var odd = orderDetailDocument.FirstOrDefault();

            if (odd == null)
                return null;

            var portalId = odd.PortalId;
            var documentId = odd.DocumentId;
            var extension = odd.FinalExtension;


            string saveDir = ConfigurationManager.GetValue("Document.Directory", portalId);

            // The document id is used twice, as a folder and as the file name; for id abc and
            // extension ".pdf" the path is saveDir\abc\abc.pdf.
            var filename = Path.Combine(saveDir, string.Format("{0}\\{1}{2}", documentId.ToString(), documentId.ToString(), extension));

            if (File.Exists(filename))
                return File.ReadAllBytes(filename);
            else
                return null;



        }
    }
}
