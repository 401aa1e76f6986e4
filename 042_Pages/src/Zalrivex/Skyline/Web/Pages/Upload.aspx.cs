using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.SessionState;
using Telerik.Web.UI;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using eWorld.UI;
using Zalrivex.Skyline.EntityFramework;
using System.Drawing;
using Zalrivex.Skyline.Web.Controls;
using System.ServiceProcess;
using System.Web.Security;
using Zalrivex.Skyline.Web.Utility;
using Zalrivex.Skyline.DatabaseLayer.HelperClasses;
using Zalrivex.Skyline.Setup;

namespace Zalrivex.Skyline.Web.Pages
{
    /// <summary>
    /// This is a multiple upload page using the RadAsyncUpload multiple upload control
    /// </summary>
    /// <remarks>
    /// 15/06/2016 DA-7212 - Upload service status check
    /// 27/07/2016 - added supported files popup
    /// </remarks>
    public partial class Upload : BasePage, IRequiresSessionState
    {
        /// <summary>
        /// kinda property for master page
        /// </summary>
        protected global::ProfileCommon Profile
        {
            get { return (global::ProfileCommon)Context.Profile; }
        }

        /// <summary>
        /// kinda property for master page
        /// </summary>
        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }

        /// <summary>
        /// need to type cast Master as the normal C# way fails for some reason (something to do with web sites vs apps)
        /// </summary>
        public new MasterPage Master
        {
            get { return (MasterPage)base.Master; }
        }

        /// <summary>
        /// On Page Load.
        /// </summary>
        /// <param name="sender">The object sending this event.</param>
        /// <param name="e">Event arguments.</param>
        protected override void Page_Load(object sender, EventArgs e)
        {
            // The base load runs first so that PortalId and CurrentUserGuid are ready for the
            // checks below.
            base.Page_Load(sender, e);

            // Wire up the modal popup to appear only on link click
            modalPopup.OpenerElementID = UploadSupportedFilesLink.ClientID;

            // Hook link change event so we can change language
            Master.LanguageHasChanged += MasterPage_LanguageChanged;

            // Populate the formats grid
            bindFileFormats();

            // This is set on every request, postbacks included.
            UploadSupportedFilesLink.Visible = Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "Upload.Supported_formats_link", PortalId));

            if (!Page.IsPostBack)
            {
                bool isHost = UserManager.IsHost(CurrentUserGuid, PortalId);
                bool isAdmin = UserManager.IsAdministrator(CurrentUserGuid, PortalId);

                // Hosts and administrators may reach the page even when uploading is switched off
                // for the portal. Everyone else is redirected.
                if (!Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "Upload.AllowUpload", PortalId)) && !isHost && !isAdmin)
                    Response.Redirect("~/Default.aspx");

                // set allowed file extensions
                using (var efcontext = new SkylineEntities())
                {
                    string[] fileExtensions = DocumentTypeHelper.GetAllowedFileExtensions(efcontext, PortalId);
                    //final failsafe
                    if (!fileExtensions.Any())
                    {
                        fileExtensions = DocumentTypeHelper.GetDefaultAllowedFileExtensions(efcontext);
                    }
                    multipleUpload.AllowedFileExtensions = fileExtensions;
                }

                // WASH-6690 - Check the status of the PDF converter service
                if (Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "Upload.CheckPdfConverter", PortalId)))
                {
                    string status = CheckServiceStatus();
                    // An empty result means all three services were reported as running.
                    if (string.IsNullOrEmpty(status))
                    {
                        uxLabelServiceStatus.Visible = false;
                        UploadQueue1.Visible = true;
                    }
                    else if (status == "error")
                    {
                        // No permissions to check services so just show the upload queue
                        uxLabelServiceStatus.Text = ".";
                        UploadQueue1.Visible = true;
                    }
                    else
                    {
                        // Some service is down. The queue is hidden and only PDFs are accepted,
                        // and this replaces the extension list set above.
                        UploadQueue1.Visible = false;
                        uxLabelServiceStatus.Text = "PLEASE NOTE. The service is currently only able to accept PDF file uploads.";
                        uxLabelServiceStatus.ForeColor = Color.Red;

                        // Send notification email to admins.
                        Email.SendEmailToAllAdministrator(Membership.Provider, GetEfContext(), "The PDF Converter is not running",
                            status, PortalId);

                        // Only allow PDFs to be uploaded
                        string[] fileExtensions = new string[] { ".pdf" };

                        multipleUpload.AllowedFileExtensions = fileExtensions;
                    }
                }

                // Bind library
                BindLibraries();
            }

            //Add Window that will open the Support File Types popup 
            AddRadWindows();

            // Translate text
            Translate();
        }

        #region Check Services
        /// <summary>
        /// Check services
        /// </summary>
        /// <returns>List of stopped services</returns>
        private String CheckServiceStatus()
        {
            string stoppedServices = string.Empty;

            // WASH-6690
            string website = Request.Url.Host;
            try
            {
                // The status of each service is read in turn. One failure to read any of them ends
                // the whole check with "error", even if earlier checks had already found stopped
                // services.
                ServiceController sc = new ServiceController("DCStart");
                if (sc.Status != ServiceControllerStatus.Running)
                    stoppedServices = string.Format("The DCStart service is not running on the Skyline website {0}\n\r", website);

                sc = new ServiceController("Skyline PDF Converter");
                if (sc.Status != ServiceControllerStatus.Running)
                    stoppedServices += string.Format("The Skyline PDF Converter service is not running on the Skyline website {0}\n\r", website);

                sc = new ServiceController("Skyline PDF Scheduler");
                if (sc.Status != ServiceControllerStatus.Running)
                    stoppedServices += string.Format("The Skyline PDF Scheduler service is not running on the Skyline website {0}", website);
            }
            catch (Exception)
            {
                // No permissions to check the service!
                stoppedServices = "error";
            }

            // Three outcomes are possible: empty when all are running, "error" when the status
            // could not be read, or otherwise text for each stopped service.
            return stoppedServices;
        }
        #endregion

        /// <summary>
        /// binds file format grids.
        /// </summary>
        private void bindFileFormats()
        {
            // Make sure the window doesn't have a reload button.
            modalPopup.Behaviors = WindowBehaviors.None;
            // Only the second assignment takes effect, so the window ends up with only the close
            // behaviour.
            modalPopup.Behaviors = WindowBehaviors.Close;

            // This array is always empty, so the grid below is always hidden.
            string[] mimeTypes = new string[0];

            ArrayList list = new ArrayList();

            // Add the earlier parsed strings to the ArrayList
            foreach (string types in mimeTypes)
            {
                list.Add(types);
            }

            if (list.Count > 0)
            {
                MimeTypesGrid.DataSource = list;

                MimeTypesGrid.DataBind();
            }
            else
                MimeTypesGrid.Visible = false;

            var efContext = GetEfContext();

            List<DocumentType> filetypes = DocumentTypeHelper.GetDocumentTypes(PortalId, efContext);

            // When the portal has no document types of its own, the types from GetDocumentTypes
            // with a null portal are shown instead.
            if (filetypes.Any())
            {
                FileExtensionsGrid.DataSource = filetypes;
                FileExtensionsGrid.DataBind();
            }
            else
            {
                FileExtensionsGrid.DataSource = DocumentTypeHelper.GetDocumentTypes(null, efContext);
                FileExtensionsGrid.DataBind();
            }
        }

        private SkylineEntities GetEfContext()
        {
            return Setup.Database.ContextFactory.GetEfContextPerRequest();
        }

        /// <summary>
        /// Translate Text
        /// </summary>
        private void Translate()
        {
            // Set Text
            UxButtonSave.Text = Translations.Website.Proceed;
            UploadSupportedFilesLink.Text = Translations.Common.SupportedFileFormats;
            multipleUpload.Localization.Select = Translations.Common.Select;

        }

        /// <summary>
        /// Add the supported files window to the master
        /// </summary>
        private void AddRadWindows()
        {
            // Pull the Master from the Page, it'll return null if the page tied to a master...
            var staticPopUpsContainer = (RadWindowManager)Page.Master.FindControl("MasterRadWindowManager1");

            if (staticPopUpsContainer != null)
            {
                RadWindow supportedFilesWindow = (RadWindow)staticPopUpsContainer.FindControl("SupportedFiles");
                // The window manager may already hold this window, so it is only created and added
                // once.
                if (supportedFilesWindow == null)
                {
                    supportedFilesWindow = new RadWindow();
                    supportedFilesWindow.ID = "SupportedFiles";
                    supportedFilesWindow.Width = Unit.Pixel(200);
                    supportedFilesWindow.Height = Unit.Pixel(300);
                    supportedFilesWindow.Title = "Supported File Formats";
                    // Make sure the window doesn't have a reload button.
                    supportedFilesWindow.Behaviors = WindowBehaviors.Close | WindowBehaviors.Move;
                    supportedFilesWindow.Left = Unit.Pixel(10);
                    supportedFilesWindow.Top = Unit.Pixel(10);
                    supportedFilesWindow.NavigateUrl = "uploadFileTypes.aspx";
                    staticPopUpsContainer.Windows.Add(supportedFilesWindow);
                }
                RadWindow uploadWindow = new RadWindow();
                uploadWindow.ID = "UploadProgressWindow";
                uploadWindow.Modal = true;
                uploadWindow.OpenerElementID = "uploadButton";
                uploadWindow.Width = Unit.Pixel(200);
                uploadWindow.Height = Unit.Pixel(300);
                uploadWindow.Title = "Supported File Formats";
                uploadWindow.Behaviors = WindowBehaviors.Close | WindowBehaviors.Move;
                uploadWindow.Left = Unit.Pixel(10);
                uploadWindow.Top = Unit.Pixel(10);
                uploadWindow.NavigateUrl = "~/WebControls/UploadProgress.ascx";
                staticPopUpsContainer.Windows.Add(uploadWindow);
            }
        }

        /// <summary>
        /// Binds the libraries to the grids.
        /// </summary>

        private void BindLibraries()
        {
            // The library Guid is stored in a hidden field so that the upload handler and the save
            // redirect can read it on later postbacks.
            HiddenFieldLibraryID.Value = UserHelper.GetUserDefaultLibrary(CurrentUserGuid, GetEfContext()).ToString();
        }


        protected void nextHyperLink_Click(object sender, EventArgs e)
        {
            // Process uploaded files
            Response.Redirect("ChooseDocumentType.aspx");
        }

        /// <summary>
        /// Handler for the LastConversionCompleteHandler event.
        /// </summary>
        /// <remarks>
        /// This is not in use!
        /// </remarks>
        public void UploadQueue1_LastConversionComplete(object sender)
        {
        }

        protected void multipleUpload_FileUploaded(object sender, FileUploadedEventArgs e)
        {
            Guid documentGuid = Guid.Empty;
            string extension = e.File.GetExtension();

            var context = GetEfContext();

            //check systems for if create thumbnails of PDFs are turned on
            string createPdfThumbnailsSetting = ConfigHelper.GetConfigString("Upload.CreatePdfThumbnails", PortalId, context);
            // Anything other than a case-insensitive "true", including a missing setting, counts
            // as off.
            bool createThumbnails = !string.IsNullOrEmpty(createPdfThumbnailsSetting) && (createPdfThumbnailsSetting.ToLower() == "true");

            // Only PDFs with the thumbnail setting off go through the temp-file route. With the
            // setting on, a PDF falls to the last branch and is stored and converted like any
            // other type.
            if (extension.ToLower() == ".pdf" && !createThumbnails)
            {
                // First, set the file's path where it will be saved temporarily.
                string tempPath = Path.Combine(HttpContext.Current.Server.MapPath("~/Temp"), CurrentUserGuid.ToString());

                // Create the Temp Directory if it does not exist.
                if (!Directory.Exists(tempPath))
                {
                    Directory.CreateDirectory(tempPath);
                }

                // Assign the full path to a variable.
                string tempFile = GetTempFilePath(tempPath, e.File.GetName());

                //Save the file in the Temp Directory.
                e.File.SaveAs(tempFile, true);

                //Process each PDF to get their thumbnails
                DocumentManager.AddDocumentAndCreateThumbnail(tempFile, CurrentUserGuid, context);

                // Delete the Temp file.
                File.Delete(tempFile);
            }
            else if (extension.ToLower() == ".zip")
            {
                // First, set the file's path where it will be saved temporarily.
                string tempPath = Path.Combine(HttpContext.Current.Server.MapPath("~/Temp"), CurrentUserGuid.ToString());

                // Create the Temp Directory if it does not exist.
                if (!Directory.Exists(tempPath))
                {
                    Directory.CreateDirectory(tempPath);
                }

                // Assign the full path to a variable.
                string tempFile = GetTempFilePath(tempPath, e.File.GetName());

                //Save the file in the Temp Directory.
                e.File.SaveAs(tempFile, true);

                //Process each PDF to get their thumbnails
                DocumentManager.AddZipfileAndThumbnail(tempFile, CurrentUserGuid, context);

                // Delete the Temp file.
                File.Delete(tempFile);
            }
            else
            {
                // Initialise the document record
                documentGuid = DocumentManager.AddNewDocument(CurrentUserGuid, e.File.GetName(), new Guid(HiddenFieldLibraryID.Value.ToString()), PortalId, context);


                // The stored name is the new document's Guid plus the original extension, so two
                // uploads with the same file name never collide in the upload folder.
                string combinedFilePath = Path.Combine(ConfigHelper.GetConfig(Global.GlobalConfigs, "Upload.Directory", Guid.Empty), documentGuid + extension);

                try
                {
                    e.File.SaveAs(combinedFilePath, true);
                    // Conversion is started here only when Global.NeeviaCluster is false.
                    if (!Global.NeeviaCluster)
                    {
                        DocumentManager.StartConversion(new FileInfo(combinedFilePath), PortalId);
                    }
                }
                catch (IOException)
                {
                    // Only IOException is caught here. The document record was already created
                    // above, so it is removed together with the file.
                    DocumentManager.Delete(combinedFilePath, combinedFilePath, documentGuid);
                }
            }
        }

        private static string GetTempFilePath(string tempPath, string fileName)
        {
            // Normalising the folder to end in exactly one separator makes the prefix test below
            // match only paths inside this folder, not a sibling such as "abc2" beside "abc".
            string fullTempPath = Path.GetFullPath(tempPath).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // Path.GetFileName drops any directory part the client sent, so only the bare name is
            // joined. A null name becomes empty and is rejected by the length check below.
            string tempFile = Path.GetFullPath(Path.Combine(fullTempPath, Path.GetFileName(fileName ?? string.Empty)));
            // The result must stay under the temp folder and must name a file, not the folder
            // itself. The comparison ignores case because Windows paths are case-insensitive.
            if (!tempFile.StartsWith(fullTempPath, StringComparison.OrdinalIgnoreCase) || tempFile.Length == fullTempPath.Length)
                throw new ArgumentException("Invalid file name.", "fileName");
            return tempFile;
        }

        protected void UxButtonSave_Click1(object sender, EventArgs e)
        {
            Response.Redirect("Libraries.aspx?lid=" + HiddenFieldLibraryID.Value);
        }
    }
}
