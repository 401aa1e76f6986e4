/*
 * A web service whose methods mostly forward to static manager and helper classes, passing either
 * the shared entity context or a context created for that one call. Files arrive in chunks through
 * UploadFile into a subfolder of the site's Temp folder. The MoveTempDocuments methods later turn
 * the PDFs in the user-id subfolder into library documents and delete them. Product images are
 * read, added and deleted under an Images/Products folder, using a portal's own subfolder where
 * one applies. Every path built from a caller's text is first checked with IsWithinFolder, so it
 * must resolve to a location below its intended base folder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Web;
using System.Web.Security;
using System.Web.Services;
using Zalrivex.ExceptionLogger;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.BusinessLayer.Enums;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.DatabaseLayer.HelperClasses;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.Library.Comparers;
using Zalrivex.Skyline.Library.Debugging;
using Zalrivex.Skyline.Library.Debugging.DebugController;
using Zalrivex.Skyline.Library.Sorting;
using Zalrivex.Skyline.Objects;
using Zalrivex.Skyline.Syline.Translations;
using System.IO.Compression;
using Zalrivex.Skyline.Library.Generics;
using Zalrivex.Skyline.Library.Utilities;
using System.Xml.Linq;
using System.Xml.XPath;
using ProductUsageManager = Zalrivex.Skyline.BusinessLayer.ProductUsageManager;
using PricingManager = Zalrivex.Skyline.BusinessLayer.PricingManager;
using ObjectsExtensions = Zalrivex.Skyline.Library.ObjectsExtensions;
using DataTable = System.Data.DataTable;
using PortalProduct = Zalrivex.Skyline.DatabaseLayer.HelperClasses.PortalProduct;

[WebService(Namespace = "http://tempuri.org/")]
[WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
public class SkylineWebService : WebService
{
    /// <summary>
    /// One entity context is created per service instance and handed to most manager calls.
    /// HideDocumentInLibrary, SaveLogMessage, SavePresetQty and GetPresetQty create and dispose
    /// their own context instead.
    /// </summary>
    private SkylineEntities context;

    /// <summary>
    /// UploadFile rejects any file whose extension is in this set. Matching ignores case, so
    /// ".ASPX" is blocked the same way as ".aspx".
    /// </summary>
    private static readonly HashSet<string> BlockedUploadExtensions = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
    {
        ".aspx", ".asmx", ".ashx", ".ascx", ".asax", ".asp", ".axd", ".svc", ".config", ".cshtml", ".vbhtml",
        ".master", ".cs", ".vb", ".rem", ".soap", ".xamlx", ".shtml", ".shtm", ".stm", ".cer", ".asa", ".cdx"
    };

    public SkylineWebService()
    {
        context = new SkylineEntities();
    }

    [WebMethod]
    public string GetVersionNumber()
    {
        string version = ProductManager.GetVserionNumber();
        return version;
    }

    /// <summary>
    /// Returns the names of the font families installed on the server. If enumerating them throws,
    /// the method returns null rather than an empty array.
    /// </summary>
    [WebMethod]
    public string[] GetFontList()
    {
        List<string> fontList = new List<string>();

        try
        {
            FontFamily[] ffs = FontFamily.Families; // Get a list of font families

            foreach (FontFamily ff in ffs)
            {
                fontList.Add(ff.Name);
            }

            return fontList.ToArray();
        }
        catch (Exception Ex)
        {
            return null;
        }
    }

    [WebMethod]
    public List<string> GetTableOfTestValues2(string JDF, Guid? portalId)
    {
        return PricingManager.GetTableOfTestValues2(JDF, portalId);
    }

    [WebMethod]
    public void DeleteElementAndAllRelatedControlItemsAndPrices(Guid elementId)
    {
        ProductManager.DeleteElementAndAllRelatedControlItemsAndPrices(context, elementId);
    }

    [WebMethod]
    public void UpdateElement(Guid elementId, string name, string type, string value, string customXpath, Guid? portalId, string locXml)
    {
        ProductManager.UpdateElement(elementId, name, type, value, customXpath, portalId, locXml, context);
    }

    /// <summary>
    /// Appends one chunk of a file under Temp/uploadDir and returns true on success. Chunks must
    /// arrive in order. An offset of 0 starts a new file, and any other offset only appends the
    /// buffer to the end of the file, whatever its value. Any exception, including a null buffer,
    /// is caught and gives false.
    /// </summary>
    [WebMethod]
    public bool UploadFile(string fileName, byte[] buffer, long offset, string uploadDir)
    {
        bool result = false;

        try
        {
            string tempPath = HttpContext.Current.Server.MapPath(@"~/Temp");
            string dirPath = Path.Combine(tempPath, uploadDir);
            string filePath = Path.Combine(dirPath, fileName);

            // The file must resolve below both Temp and Temp/uploadDir. For example, a fileName of
            // "..\x.pdf" resolves beside uploadDir rather than inside it, so the call is rejected.
            if (!IsWithinFolder(filePath, tempPath) || !IsWithinFolder(filePath, dirPath))
            {
                return false;
            }

            // Full path resolution plus trimming trailing dots and spaces turns names such as
            // "page.aspx." or "page.aspx " into the extension ".aspx", so they are blocked as
            // well.
            if (BlockedUploadExtensions.Contains(Path.GetExtension(Path.GetFullPath(filePath).TrimEnd('.', ' '))))
            {
                return false;
            }

            // The first chunk creates the directory, removes any earlier file with the same name
            // and leaves an empty file, so a restarted upload does not append to stale data.
            if (offset == 0)
            {
                if (!Directory.Exists(dirPath))
                {
                    try
                    {
                        Directory.CreateDirectory(dirPath);
                    }
                    catch (Exception Ex)
                    {
                        return false;
                    }
                }

                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }

                File.Create(filePath).Close();
            }

            // FileMode.Append always writes at the current end of the file, which is why chunk
            // order matters.
            using (FileStream stream = new FileStream(filePath, FileMode.Append))
            {
                stream.Write(buffer, 0, buffer.Length);
            }

            result = true;
        }
        catch (Exception Ex)
        {

        }

        return result;
    }

    /// <summary>
    /// Removes an upload folder and everything in it. A folder that does not exist counts as
    /// success, and a folder that fails to delete gives false.
    /// </summary>
    [WebMethod]
    public bool DeleteTempUploadedFile(string uploadDir)
    {
        string tempPath = HttpContext.Current.Server.MapPath(@"~/Temp");
        string dirPath = Path.Combine(tempPath, uploadDir);

        if (!IsWithinFolder(dirPath, tempPath))
        {
            return false;
        }

        if (Directory.Exists(dirPath))
        {
            try
            {
                Directory.Delete(dirPath, true);
                return true;
            }
            catch (Exception Ex)
            {
                return false;
            }
        }
        else
        {
            return true;
        }
    }

    [WebMethod]
    public Guid GetPortalIdForUser(Guid userId)
    {
        Guid portalId = ConfigurationManager.GetPortalIdForUser(userId, context);
        return portalId;
    }

    [WebMethod]
    public Guid GetPortalIdForUrl(string url)
    {
        Guid portalId = ConfigurationManager.GetPortalIdForUrl(url, context);
        return portalId;
    }

    /// <summary>
    /// Reads a portal setting as an integer and falls back to 0 when it is missing or empty, not
    /// numeric, or out of range. For example, "12" gives 12, while "abc" and "99999999999" both
    /// raise inside Convert.ToInt32 and give 0.
    /// </summary>
    [WebMethod]
    public int GetConfigValue(string setting, Guid portalId)
    {
        string value = ConfigurationManager.GetValue(setting, portalId);

        int intVal = 0;
        if (string.IsNullOrEmpty(value))
            return 0;

        try
        {
            intVal = Convert.ToInt32(value);
        }
        catch (Exception Ex)
        {
            return 0;
        }
        return intVal;
    }

    [WebMethod]
    public string GetConfigString(string setting, Guid portalId)
    {
        return ConfigurationManager.GetValue(setting, portalId);
    }

    [WebMethod]
    public bool DoesUserExist(string username)
    {
        return UserManager.DoesUserExist(username);
    }

    [WebMethod]
    public bool IsUserActive(Guid userId)
    {
        return UserManager.IsUserActive(userId);
    }

    [WebMethod]
    public bool IsUserAdminOrHost(Guid userId, Guid portlalId)
    {
        return UserManager.IsUserAdminOrHost(userId, portlalId);
    }

    /// <summary>
    /// Returns null when the portal is not found. Otherwise it lists the users of the membership
    /// application named by a fixed prefix followed by the portal name in lower case.
    /// </summary>
    [WebMethod]
    public List<UserSettings> GetPortalUsers(Guid portalId)
    {
        Portal portal = PortalManager.GetPortal(portalId, context);

        if (portal == null)
        {
            return null;
        }

        string portalName = portal.PortalName;

        string appName = "skyline:" + portalName.ToLower();

        List<UserSettings> users = UserHelper.GetAllUsersInApplication(appName, context);

        return users;
    }

    /// <summary>
    /// Returns null when no portal has this id.
    /// </summary>
    [WebMethod]
    public string GetPortalName(Guid portalId)
    {
        var name = (from p in context.Portals
                    where p.PortalId == portalId
                    select p.PortalName).FirstOrDefault();

        return name;
    }

    [WebMethod]
    public List<UserSettings> GetApplicationUsers(string applicationName)
    {
        List<UserSettings> users = UserHelper.GetAllUsersInApplication(applicationName, context);
        return users;
    }

    [WebMethod]
    public List<LibraryManager.LibraryDetails> GetUserLibraries(Guid portalId, Guid userId)
    {
        List<LibraryManager.LibraryDetails> libraries = UserManager.GetUserLibraries(portalId, userId, context);
        return libraries;
    }


    [WebMethod]
    public List<LibraryManager.LibraryDetails> GetAllUserLibraries(Guid userId)
    {
        List<LibraryManager.LibraryDetails> libraries = LibraryManager.GetUserOwnAndSharedLibraries(userId, context).ToList();
        return libraries;
    }

    /// <summary>
    /// A missing username or url returns the empty Guid without any lookup.
    /// </summary>
    [WebMethod]
    public Guid GetUserId(string username, string url)
    {
        if (string.IsNullOrEmpty(username) || string.IsNullOrEmpty(url))
        {
            return Guid.Empty;
        }

        Guid userId = UserManager.GetUserId(username, url, context);

        return userId;
    }

    [WebMethod]
    public Guid RegisterNewUser(string url, string username, string password, string email, out string errorMsg)
    {
        return UserManager.RegisterNewUser(context, url, username, password, email, out errorMsg);
    }

    [WebMethod]
    public List<string> GetUserGroups(Guid userId)
    {
        return UserManager.GetUserGroups(userId, context);
    }

    [WebMethod]
    public string GetFirstUserGroup(Guid userId)
    {
        return UserManager.GetFirstUserGroup(userId, context);
    }

    /// <summary>
    /// Turns every PDF in Temp/&lt;userId&gt; into a document in the user's library. It returns the
    /// last new document id, or an error text. The Inactive check reads false for an unknown user
    /// id, because FirstOrDefault yields the default bool, so only users flagged inactive are
    /// stopped here.
    /// </summary>
    [WebMethod]
    public string MoveTempDocumentsToUserLibrary(Guid userId)
    {
        if (context.Users.Where(u => u.UserId == userId).Select(u => u.Inactive).FirstOrDefault())
        {
            return "Access to the website for this user has not been enabled. Please contact your website adiministrator";
        }

        string dirPath = Path.Combine(HttpContext.Current.Server.MapPath(@"~/Temp"), userId.ToString());

        if (!Directory.Exists(dirPath))
        {
            return "The users' Temp directory does not exist: " + dirPath;
        }

        DirectoryInfo directoryInfo = new DirectoryInfo(dirPath);
        // Only *.pdf files are taken. Other uploaded files stay in the folder.
        FileInfo[] fileArray = directoryInfo.GetFiles("*.pdf");

        Guid resultId = Guid.Empty;

        foreach (FileInfo fileInfo in fileArray)
        {
            string path = Path.Combine(dirPath, fileInfo.Name);
            string result = DocumentManager.AddDocumentAndCreateThumbnail(path, userId, context);

            // Each file is deleted right after it is processed, whether or not processing
            // succeeded.
            File.Delete(path);

            try
            {
                // The manager returns either a document id or an error text. Any text that does
                // not parse as a Guid is therefore treated as an error.
                resultId = new Guid(result);
            }
            catch (Exception Ex)
            {
                resultId = Guid.Empty;
            }

            // Processing stops at the first failure. The files after it are left in place, and the
            // ones before it have already been added. With no PDFs at all the loop never runs, and
            // the empty Guid's text is returned.
            if (resultId == Guid.Empty)
                return "Error processing the document '" + fileInfo.Name + "'.\nError message:\n\n" + result;
        }

        return resultId.ToString();
    }

    /// <summary>
    /// Behaves like MoveTempDocumentsToUserLibrary, but adds the documents to the given library.
    /// DeleteWhenOrdered is accepted and not passed on.
    /// </summary>
    [WebMethod]
    public string MoveTempDocumentsToSpecificLibrary(Guid userId, Guid libraryId, bool DeleteWhenOrdered)
    {
        if (context.Users.Where(u => u.UserId == userId).Select(u => u.Inactive).FirstOrDefault())
        {
            return "Access to the website for this user has not been enabled. Please contact your website adiministrator";
        }

        string dirPath = Path.Combine(HttpContext.Current.Server.MapPath(@"~/Temp"), userId.ToString());

        if (!Directory.Exists(dirPath))
        {
            return "The users' Temp directory does not exist: " + dirPath;
        }

        DirectoryInfo directoryInfo = new DirectoryInfo(dirPath);
        FileInfo[] fileArray = directoryInfo.GetFiles("*.pdf");

        Guid resultId = Guid.Empty;

        foreach (FileInfo fileInfo in fileArray)
        {
            string path = Path.Combine(dirPath, fileInfo.Name);
            string result = DocumentManager.AddDocumentToLibraryAndCreateThumbnail(path, userId, libraryId, context);

            File.Delete(path);

            try
            {
                resultId = new Guid(result);
            }
            catch (Exception Ex)
            {
                resultId = Guid.Empty;
            }

            if (resultId == Guid.Empty)
                return "Error processing the document '" + fileInfo.Name + "'.\nError message:\n\n" + result;
        }

        return resultId.ToString();
    }

    /// <summary>
    /// Behaves like MoveTempDocumentsToUserLibrary, but the manager call adds each PDF as a hidden
    /// document.
    /// </summary>
    [WebMethod]
    public string MoveTempDocumentsToHiddenLibrary(Guid userId)
    {
        if (context.Users.Where(u => u.UserId == userId).Select(u => u.Inactive).FirstOrDefault())
        {
            return "Access to the website for this user has not been enabled. Please contact your website adiministrator";
        }

        string dirPath = Path.Combine(HttpContext.Current.Server.MapPath(@"~/Temp"), userId.ToString());

        if (!Directory.Exists(dirPath))
        {
            return "The users' Temp directory does not exist: " + dirPath;
        }

        DirectoryInfo directoryInfo = new DirectoryInfo(dirPath);
        FileInfo[] fileArray = directoryInfo.GetFiles("*.pdf");

        Guid resultId = Guid.Empty;

        foreach (FileInfo fileInfo in fileArray)
        {
            string path = Path.Combine(dirPath, fileInfo.Name);
            string result = DocumentManager.AddHiddenDocumentAndCreateThumbnail(path, userId, context);

            File.Delete(path);

            try
            {
                resultId = new Guid(result);
            }
            catch (Exception Ex)
            {
                resultId = Guid.Empty;
            }

            if (resultId == Guid.Empty)
                return "Error processing the document '" + fileInfo.Name + "'.\nError message:\n\n" + result;
        }

        return resultId.ToString();
    }

    /// <summary>
    /// Uses the same manager call as MoveTempDocumentsToUserLibrary. The file is deleted after the
    /// result is parsed rather than before, which has the same outcome.
    /// </summary>
    [WebMethod]
    public string MoveTempDocumentsToProductsPage(Guid userId)
    {
        if (context.Users.Where(u => u.UserId == userId).Select(u => u.Inactive).FirstOrDefault())
        {
            return "Access to the website for this user has not been enabled. Please contact your website adiministrator";
        }

        string dirPath = Path.Combine(HttpContext.Current.Server.MapPath(@"~/Temp"), userId.ToString());

        if (!Directory.Exists(dirPath))
        {
            return "The users' Temp directory does not exist: " + dirPath;
        }

        DirectoryInfo directoryInfo = new DirectoryInfo(dirPath);
        FileInfo[] fileArray = directoryInfo.GetFiles("*.pdf");

        Guid resultId = Guid.Empty;

        foreach (FileInfo fileInfo in fileArray)
        {
            string path = Path.Combine(dirPath, fileInfo.Name);
            string result = DocumentManager.AddDocumentAndCreateThumbnail(path, userId, context);

            try
            {
                resultId = new Guid(result);
            }
            catch (Exception Ex)
            {
                resultId = Guid.Empty;
            }

            File.Delete(path);

            if (resultId == Guid.Empty)
                return "Error processing the document '" + fileInfo.Name + "'.\nError message:\n\n" + result;
        }

        return resultId.ToString();
    }

    [WebMethod]
    public string GetToken(string username, string password)
    {
        return UserManager.GetToken(username, password);
    }

    [WebMethod]
    public string UrlEncode(string querryString)
    {
        return UserManager.UrlEncodeString(querryString);
    }

    [WebMethod]
    public AuthenticationType GetAuthenticationType(string url)
    {
        Guid portalId = ConfigurationManager.GetPortalIdForUrl(url, context);
        return UserManager.GetAuthenticationType(portalId);
    }

    /// <summary>
    /// Tests whether the server machine's DNS domain name contains the given text, ignoring case.
    /// For example, a domain "sales.internal" matches "SALES", and an empty domainName matches any
    /// domain. The portal looked up from the url takes no part in the result.
    /// </summary>
    [WebMethod]
    public bool CheckDomainName(string url, string domainName)
    {
        var portalId = ConfigurationManager.GetPortalIdForUrl(url, context);

        var domain = IPGlobalProperties.GetIPGlobalProperties().DomainName;

        // Checks if the domain provided is within the current domain.
        return (domain.ToLower().Contains(domainName.ToLower()));
    }

    [WebMethod]
    public string GetDriverMessage(string url)
    {
        var portalId = ConfigurationManager.GetPortalIdForUrl(url, context);

        return UserManager.GetDriverMessage(context, portalId);
    }

    [WebMethod]
    public string GetCustomDocumentOptionName(Guid? portalId, string customDocumentOptionType)
    {
        return DocumentHelper.GetCustomDocumentOptionName(portalId, customDocumentOptionType, context);
    }

    [WebMethod]
    public void SetCustomDocumentOptionName(string caption, Guid? portalId, string customDocumentOptionType)
    {
        DocumentHelper.SetCustomDocumentOptionName(caption, portalId, customDocumentOptionType, context);
    }

    [WebMethod]
    public string GetDocumentOptionTitle(Guid? portalId, string elementType)
    {
        return DocumentHelper.GetDocumentOptionTitle(portalId, elementType, context);
    }

    [WebMethod]
    public void SetDocumentOptionTitle(Guid? portalId, string elementType, string caption)
    {
        DocumentHelper.SetDocumentOptionTitle(caption, portalId, elementType, context);
    }

    #region product images

    [WebMethod]
    public ArrayList GetProductImagesList(Guid? portalId)
    {
        return Zalrivex.Skyline.BusinessLayer.ProductManager.GetProductImageList(portalId);
    }

    /// <summary>
    /// Looks in the portal's image subfolder when a portal id is given and that folder exists, and
    /// otherwise in the shared Products folder.
    /// </summary>
    [WebMethod]
    public byte[] GetProductImage(string imageName, Guid? portalId)
    {
        string folderPath = (portalId.HasValue && Directory.Exists(Server.MapPath(@"~/Images/Products/" + portalId))) ? @"~/Images/Products/" + portalId + "/" : @"~/Images/Products/";

        string imagePath = Server.MapPath(folderPath + imageName);

        // A name that resolves outside the chosen folder, or a file that does not exist, is
        // answered with the ImageNotAvailable.gif placeholder instead of an error.
        string fullPath = IsWithinFolder(imagePath, Server.MapPath(folderPath)) && System.IO.File.Exists(imagePath) ? imagePath : Server.MapPath(@"~/Images/Products/ImageNotAvailable.gif");

        // The whole file is read into one array sized to the stream length.
        FileStream stream = System.IO.File.Open(fullPath, FileMode.Open, FileAccess.Read);
        byte[] buff = new byte[stream.Length];
        stream.Read(buff, 0, (int)stream.Length);
        stream.Close();
        return buff;
    }

    /// <summary>
    /// Stores an uploaded image in the portal's subfolder when it exists, and otherwise in the
    /// shared folder. Bad names and existing files throw exceptions.
    /// </summary>
    [WebMethod]
    public void AddProductImage(byte[] image, string name, Guid? portalId)
    {
        var portalFolder = portalId.HasValue && Directory.Exists(Server.MapPath(@"~/images/Products/" + portalId));
        var folderPath = (portalFolder) ? Server.MapPath(@"~/images/Products/" + portalId + "/") : Server.MapPath(@"~/images/Products/");
        var fullPath = folderPath + name;

        if (!IsWithinFolder(fullPath, folderPath))
        {
            throw new Exception("Invalid Image Name");
        }

        MemoryStream stream = new MemoryStream(image);
        // Decoding the bytes as a bitmap throws for data that is not an image, before anything is
        // written.
        Bitmap productImage = (Bitmap)Bitmap.FromStream(stream);
        // The extension is lowered, so "Logo.PNG" is saved as PNG. Extensions other than .jpg,
        // .gif and .png reach the default case and nothing is saved, with no error.
        string type = Path.GetExtension(fullPath).ToLower();

        // Throw exception if image already exists
        if (File.Exists(fullPath))
        {
            throw new Exception("Image Already Exists");
        }
        else
        {
            switch (type)
            {
                case ".jpg":
                    productImage.Save(fullPath, ImageFormat.Jpeg);
                    break;
                case ".gif":
                    productImage.Save(fullPath, ImageFormat.Gif);
                    break;
                case ".png":
                    productImage.Save(fullPath, ImageFormat.Png);
                    break;
                default:
                    break;
            }
        }
    }

    [WebMethod]
    public List<string> GetProductsUsingImage(string imageName, Guid? portalId)
    {
        return ProductManager.GetProductsUsingImage(imageName, portalId, context);
    }

    /// <summary>
    /// With a portal id, the path is always inside the portal subfolder, without first checking
    /// that the folder exists as the other two image methods do. File.Delete does not throw for a
    /// missing file, so that case returns true. A missing folder throws DirectoryNotFoundException
    /// and gives false.
    /// </summary>
    [WebMethod]
    public bool DeleteProductImage(string imageName, Guid? portalId)
    {
        try
        {
            string imagePath = (!portalId.HasValue) ?
                Server.MapPath(@"~/images/Products/" + imageName) :
                Server.MapPath(@"~/images/Products/" + portalId + "/" + imageName);
            string folderPath = (!portalId.HasValue) ?
                Server.MapPath(@"~/images/Products/") :
                Server.MapPath(@"~/images/Products/" + portalId + "/");

            if (!IsWithinFolder(imagePath, folderPath))
            {
                return false;
            }

            File.Delete(imagePath);
        }
        catch (Exception Ex)
        {
            return false;
        }

        return true;
    }

    #endregion

    /// <summary>
    /// Without a portal id the default product set is returned. With one, the products available to
    /// that portal are returned.
    /// </summary>
    [WebMethod]
    public List<PortalProduct> GetAllProducts(Guid? portalId)
    {
        if (!portalId.HasValue)
            return ProductManager.GetAllDefaultProducts(context).ToList();

        return ProductManager.GetAllAvailablePortalProducts(portalId, context);
    }

    [WebMethod]
    public List<ProductControls> GetProductControls(Guid? portalId)
    {
        List<ProductControls> controls = Zalrivex.Skyline.BusinessLayer.ProductManager.GetProductControls(portalId, context);

        return controls;
    }

    [WebMethod]
    public List<PaperGridItems> GetPaperGridItems(Guid? portalId)
    {
        List<PaperGridItems> gridItems = Zalrivex.Skyline.BusinessLayer.ProductManager.GetPaperGridItems(portalId, context);
        return gridItems;
    }

    [WebMethod]
    public EntityCollection GetControlItemsUsingElement(Guid elementId)
    {
        return ProductManager.GetControlItemsUsingElement(elementId);
    }

    [WebMethod]
    public ProductDetails GetProduct(Guid productId)
    {
        return ProductManager.Get(productId, context);
    }

    [WebMethod]
    public List<ProductRule> GetProductRules(Guid productId)
    {
        return RulesManager.GetProductRule(productId, Zalrivex.Skyline.Library.Enums.RuleType.OrderProduct, context);
    }

    [WebMethod]
    public DeliveryTypes GetDeliveryForm(Guid deliveryTypeId)
    {
        return DeliveryTypeManager.Get(deliveryTypeId, context);
    }

    [WebMethod]
    public DeliveryTemplates GetAddressForm(Guid addressFormId)
    {
        return DeliveryTemplateManager.Get(addressFormId, context);
    }

    [WebMethod]
    public List<ProductElements> GetElements(Guid? portalId)
    {
        return ProductManager.GetElements(portalId, context);
    }

    [WebMethod]
    public List<ProductElementControls> GetElementControls(Guid? portalId)
    {
        return ProductManager.GetElementControls(portalId, context);
    }

    [WebMethod]
    public ProductControlItems GetControlItem(Guid itemId)
    {
        return ProductManager.GetProductControlItem(itemId, context);
    }

    [WebMethod]
    public List<ProductControlItems> GetAllocatedProductControlItems(Guid contolId)
    {
        return ProductManager.GetAllocatedProductControlItems(contolId, context);
    }

    [WebMethod]
    public List<ProductControlItems> GetPortalProductControlItems(Guid? portalId)
    {
        return Zalrivex.Skyline.BusinessLayer.ProductManager.GetPortalProductControlItems(portalId, context);
    }

    [WebMethod]
    public List<Portals> GetAllPortals()
    {
        return PortalManager.GetAllPortals(context);
    }

    [WebMethod]
    public List<ProductElements> GetAllocatedElements(Guid elementControlId)
    {
        List<ProductElements> element = Zalrivex.Skyline.BusinessLayer.ProductManager.GetAllocatedElements(elementControlId, context);
        return element;
    }

    [WebMethod]
    public void UpdateControl(Guid controlId, string newCaption, string controlXML)
    {
        ProductManager.UpdateControl(controlId, newCaption, controlXML, context);
    }

    [WebMethod]
    public void RemoveAllItemsFromControl(Guid controlId)
    {
        ProductManager.RemoveAllItemsFromControl(controlId, context);
    }

    [WebMethod]
    public void AddControlItemToControl(Guid controlItemId, Guid controlId, int order)
    {
        ProductManager.AddItemToControl(controlItemId, controlId, order, context);
    }

    /// <summary>
    /// The elementType argument is not forwarded to the manager.
    /// </summary>
    [WebMethod]
    public Guid AddControl(string name, string caption, string controlType, string groupType, string elementType, Guid? portalId, Guid? parentControlId, string controlXML)
    {
        return Zalrivex.Skyline.BusinessLayer.ProductManager.AddControl(name, caption, controlType, groupType, portalId, parentControlId, controlXML, context);
    }

    [WebMethod]
    public void UpdateElementControl(Guid controlId, string newCaption, string controlXML)
    {
        ProductManager.UpdateElementControl(controlId, newCaption, controlXML);
    }

    [WebMethod]
    public void RemoveAllElementsFromElementControl(Guid controlId)
    {
        ProductManager.RemoveAllElementsFromElementControl(controlId, context);
    }

    [WebMethod]
    public void AddElementToControl(Guid elementId, Guid elementControlId, int order)
    {
        ProductManager.AddElementToControl(elementId, elementControlId, order, context);
    }

    [WebMethod]
    public Guid AddElementControl(string name, string caption, string controlType, string elementType, Guid? portalId, string controlXML)
    {
        return Zalrivex.Skyline.BusinessLayer.ProductManager.AddElementControl(name, caption, controlType, elementType, portalId, controlXML, context);
    }

    [WebMethod]
    public List<DeliveryTemplates> GetAllAddressForms(Guid? portalId)
    {
        List<DeliveryTemplates> templates = DeliveryTemplateManager.GetTemplatesByPortalId(portalId, context);
        return templates;
    }

    [WebMethod]
    public List<DeliveryTypes> GetAllDeliveryForms(Guid? portalId)
    {
        return DeliveryTypeManager.GetTypesByPortalId(portalId, context);
    }

    [WebMethod]
    public List<Documents> GetDocumentsInUserLibrary(Guid libraryId)
    {
        List<Documents> documents = DocumentManager.GetLibraryDocuments(libraryId, context);
        return documents;
    }

    /// <summary>
    /// Uses a private context that is disposed when the call ends, instead of the shared one.
    /// </summary>
    [WebMethod]
    public bool HideDocumentInLibrary(Guid documentId)
    {
        using (var model = new SkylineEntities())
        {
            return DocumentManager.HideDocumentInLibrary(documentId, model);
        }
    }

    /// <summary>
    /// Resolves an email address to one user id and that user's default library. The path runs from
    /// portal name to membership application, then to a member by lowercased email. It returns null
    /// when the portal is unknown, or when zero or several members share the email.
    /// </summary>
    [WebMethod]
    public UserLibraryIds GetUserDefaultLibraryIds(Guid? portalId, string emailAddress)
    {
        var portalName = context.Portals.Where(p => p.PortalId == portalId).Select(p => p.PortalName).FirstOrDefault();

        Logging.DebugLog("SkylineWebService", "GetUserDefaultLibraryIds", "portalName = " + portalName);

        if (String.IsNullOrEmpty(portalName))
            return null;

        var applicationName = "skyline:" + portalName.ToLower();

        List<Guid> userIds = new List<Guid>();

        // get the User Ids
        using (var membershipModel = new SkylineMembershipEntities())
        {
            // An unknown application name yields the default application id, and the email search
            // below then runs against that id.
            var appId = membershipModel.aspnet_Applications.Where(a => a.LoweredApplicationName == applicationName).Select(a => a.ApplicationId).FirstOrDefault();

            Logging.DebugLog("SkylineWebService", "GetUserDefaultLibraryIds", "applicationId = " + appId);

            userIds = membershipModel.aspnet_Membership.Where(m => m.ApplicationId == appId && m.LoweredEmail == emailAddress.ToLower()).Select(m => m.UserId).ToList<Guid>();

            if (!userIds.Any())
            {
                Logging.DebugLog("SkylineWebService", "GetUserDefaultLibraryIds", "No user ID's found for email " + emailAddress);
                return null;
            }
            else if (userIds.Count > 1)
            {
                Logging.DebugLog("SkylineWebService", "GetUserDefaultLibraryIds", "More that 1 user ID found for email " + emailAddress);
                return null;
            }
        }

        var userId = userIds.FirstOrDefault();

        Logging.DebugLog("SkylineWebService", "GetUserDefaultLibraryIds", "userId = " + userId);

        // A user with no default library gets the default value of the library id, not null.
        var defaultLibraryId = context.UserDefaultLibraries.Where(udl => udl.UserId == userId).Select(udl => udl.LibraryId).FirstOrDefault();

        Logging.DebugLog("SkylineWebService", "GetUserDefaultLibraryIds", "libraryId = " + defaultLibraryId);

        return new UserLibraryIds() { UserId = userId, UserDefaultLibraryId = defaultLibraryId };
    }

    [WebMethod]
    public Guid GetUserDefaultLibraryId(Guid? portalId, Guid userId)
    {
        Logging.DebugLog("SkylineWebService", "GetUserDefaultLibraryId", "userId = " + userId);

        var defaultLibraryId = context.UserDefaultLibraries.Where(udl => udl.UserId == userId).Select(udl => udl.LibraryId).FirstOrDefault();

        Logging.DebugLog("SkylineWebService", "GetUserDefaultLibraryId", "libraryId = " + defaultLibraryId);

        return defaultLibraryId;
    }

    /// <summary>
    /// Deletes every log entry dated before midnight 30 days ago, then stores the new message
    /// stamped with local time. For example, a call at any time on the 31st removes entries from
    /// before midnight on the 1st. The purge runs on every call.
    /// </summary>
    [WebMethod]
    public void SaveLogMessage(Guid? portalId, string source, string computer, int messageLevel, int eventId, string message)
    {
        using (var model = new SkylineEntities())
        {
            DateTime lastMonth = DateTime.Today.AddDays(-30);
            IQueryable<Log> q = model.Logs.Where(l => l.DateTime < lastMonth);

            if (q.Any())
            {
                foreach (Log log in q)
                {
                    model.Logs.Remove(log);
                }

                model.SaveChanges();
            }

            // save log
            Log newLog = new Log()
            {
                LogId = Guid.NewGuid(),
                PortalId = portalId,
                Source = source,
                computer = computer,
                MessageLevel = messageLevel,
                EventId = eventId,
                Message = message,
                DateTime = DateTime.Now
            };

            model.Logs.Add(newLog);
            model.SaveChanges();
        }
    }

    /// <summary>
    /// Sets the product's preset quantity text. For an unknown product, SaveChanges runs with
    /// nothing to save. The finally block disposes the private context even if the save throws.
    /// </summary>
    [WebMethod]
    public void SavePresetQty(string presetQty, Guid productId)
    {
        SkylineEntities model = new SkylineEntities();

        try
        {
            Product p = model.Products.Where(x => x.ProductId == productId).FirstOrDefault();

            if (p != null)
                p.PresetQty = presetQty;

            model.SaveChanges();

        }
        finally
        {
            if (model != null)
                model.Dispose();
        }
    }

    /// <summary>
    /// Resolves both paths fully and tests that the path lies strictly below the folder. Appending
    /// a separator to the trimmed base stops "C:\site\TempX\f" from matching "C:\site\Temp". A path
    /// equal to the folder itself also fails, because it lacks the trailing separator. Case is
    /// ignored, as Windows paths are.
    /// </summary>
    private static bool IsWithinFolder(string path, string baseFolder)
    {
        string basePath = Path.GetFullPath(baseFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
        string fullPath = Path.GetFullPath(path);
        return fullPath.StartsWith(basePath + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Returns null when no product has this id.
    /// </summary>
    [WebMethod]
    public string GetPresetQty(Guid productId)
    {
        SkylineEntities model = new SkylineEntities();

        try
        {
            var result = model.Products.Where(x => x.ProductId == productId).Select(x => x.PresetQty).FirstOrDefault();
            return result;

        }
        finally
        {
            if (model != null)
                model.Dispose();
        }
    }
}
