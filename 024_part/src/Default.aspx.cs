/*
 * On each load, the page makes sure the current portal has its own copy of the newest install set,
 * then redirects the browser to that copy's deployment manifest. Page_Load picks the
 * highest-versioned folder under "Application Files" and compares its manifest's last-write time
 * with the portal copy's. It rebuilds the portal copy when that folder is missing or the times
 * differ. Rebuilding copies the folder tree and the update manifest, then runs mage.exe twice:
 * first to update the manifest, then to sign it. Page_Load sets the installset fields that the
 * helper methods read.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using Zalrivex.Skyline.Web.Pages;
using Zalrivex.Skyline.Web.CS2Control;
using System.IO;
using Zalrivex.Skyline.Web.Pages.Manager;
using System.Diagnostics;

public class Manager_Pricing_PricingApp_Default : ManagerBasePage, IRequiresSessionState {
	#region setup
    private const string manifestFileName = "Zalrivex.Skyline.Pricing.exe.manifest";
    private const string applicationManifestFileName = "Zalrivex.Skyline.Pricing.application";
    private const string certificateFilename = "Skyline.pfx";
    private const string installsetDirectoryName = "Zalrivex.Skyline.Pricing_";
    private const string installsetDirectoryPath = "Application Files";
	#endregion setup

    protected HtmlForm form1;

    private string installsetSubDirectory;
    private FileInfo installset;
    private FileInfo portalInstallset;

    #region overrides
    protected new ProfileCommon Profile {
        get { return (ProfileCommon)Context.Profile; }
    }

    protected new ASP.global_asax ApplicationInstance {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }
    
    protected override void Page_Load(object sender, EventArgs e) {
        base.Page_Load(sender, e);

        // Ensure the build file exists.
        if (!Page.IsPostBack && !File.Exists(Server.MapPath("mage.exe"))) {
            throw new ApplicationException("mage.exe is missing from the server:" + Server.MapPath("mage.exe").ToString());
        }

        installsetSubDirectory = GetHighestInstallsetVersion();

        installset = new FileInfo(
            Server.MapPath(installsetSubDirectory + Path.DirectorySeparatorChar + manifestFileName));

        // The portal copy lives in a folder named after PortalName, beside the page.
        portalInstallset = new FileInfo(
            Server.MapPath(base.PortalName + Path.DirectorySeparatorChar + manifestFileName));

        if (Directory.Exists(portalInstallset.DirectoryName)) {
            // Any difference in the manifest's write time, older or newer, counts as out of date
            // and triggers a rebuild.
            if (!PortalVersionUpToDate()) {
                CreatePortalPrintStation();
            }
        } else {
            CreatePortalPrintStation();
        }

        // The redirect runs on every load, whether or not a rebuild happened.
        RedirectToInstaller();
    }

    /// <summary>
    /// Returns the relative path of the newest install set folder under "Application Files", e.g.
    /// "Application Files\Zalrivex.Skyline.Pricing_1_0_0_5" when that folder's suffix is the highest version.
    /// </summary>
    private string GetHighestInstallsetVersion() {
        var serverPath = Server.MapPath("");

        var currentDirectory = new DirectoryInfo(serverPath);

        var subDirectories = currentDirectory.GetDirectories(installsetDirectoryPath + Path.DirectorySeparatorChar + installsetDirectoryName + "*", SearchOption.TopDirectoryOnly);

        var highestVersion = new SortedList();
        
        foreach (DirectoryInfo subDirectory in subDirectories) {
            // The folder suffix is parsed as a Version key, so SortedList orders keys by numeric
            // version order, not string comparison.
            var version = subDirectory.Name.Replace(installsetDirectoryName, "");
            highestVersion.Add(new Version(version.Replace('_', '.')), version);
        }

        // With no matching folder, Count - 1 is -1 and GetByIndex throws, so at least one install set
        // must exist.
        return installsetDirectoryPath + Path.DirectorySeparatorChar + installsetDirectoryName + highestVersion.GetByIndex(highestVersion.Count - 1);

    }

    #endregion overrides

    #region methods
    private void RedirectToInstaller() {
        // The relative URL points into the portal folder, so it resolves against this page's own
        // folder.
        Response.Redirect(Server.UrlPathEncode(base.PortalName + Path.DirectorySeparatorChar + applicationManifestFileName));
    }

    private void CreatePortalPrintStation() {
        string mageExe = Server.MapPath("mage.exe");
        string certificate = Server.MapPath(certificateFilename);
        string updateManifest = Server.MapPath(applicationManifestFileName);

        // Existing files are overwritten, but files that exist only in the portal folder are left
        // in place.
        CopyDirectory(installset.DirectoryName, portalInstallset.DirectoryName);
        // This replaces the copied deployment manifest with the one kept beside the page, before
        // mage.exe edits it.
        File.Copy(updateManifest, portalInstallset.DirectoryName + Path.DirectorySeparatorChar + applicationManifestFileName, true);

        // Quotes are stripped from Host and PortalName so their values cannot end a quoted
        // argument early and split the command line.
        string arguments = "-update \"" + portalInstallset.DirectoryName + Path.DirectorySeparatorChar + "Zalrivex.Skyline.Pricing.application"
            + "\" -providerURL \"http://" + StripQuotes(base.Host) + "/manager/Pricing/PricingApp/" + StripQuotes(base.PortalName) + "/Zalrivex.Skyline.Pricing.application\""
            + " -version " + ApplicationVersion
            + " -appmanifest \"" + portalInstallset.DirectoryName + Path.DirectorySeparatorChar + "Zalrivex.Skyline.Pricing.exe.manifest\"";
        ExecuteProcess(mageExe, arguments);

        // Signing must follow the update, because the update changes the manifest that the
        // signature covers.
        arguments = "-sign \"" + portalInstallset.DirectoryName + Path.DirectorySeparatorChar + "Zalrivex.Skyline.Pricing.application\" -certfile \"" + certificate + "\" -pwd CERTIFICATE_PASSWORD";
        ExecuteProcess(mageExe, arguments);
    }

    private static string StripQuotes(string value) {
        return value == null ? value : value.Replace("\"", "");
    }

    /// <summary>
    /// Blocks the request until the tool exits; a non-zero exit code aborts the page with an
    /// exception.
    /// </summary>
    private static void ExecuteProcess(string program, string arguments) {
        using (Process process = new Process()) {
            process.EnableRaisingEvents = true;
            process.StartInfo.FileName = program;
            process.StartInfo.Arguments = arguments;
            process.Start();
            process.WaitForExit();

            int exitCode = process.ExitCode;
            if (exitCode != 0) {
                throw new ApplicationException("Error creating PriceManager install set:" + program + "   exitCode:" + exitCode);
            }
        }
    }

    private bool PortalVersionUpToDate() {
        // If the portal manifest does not exist, its write time cannot match the source's, so a
        // missing file also counts as out of date.
        if (installset.LastWriteTimeUtc.Equals(portalInstallset.LastWriteTimeUtc)) {
            return true;
        }

        return false;
    }

    public static void CopyDirectory(string sourceDirectory, string destinationDirectory) {
        // A trailing separator is appended so that child names can be concatenated directly. For
        // example, "C:\a\b" becomes "C:\a\b\", and a file "x.dll" then copies to "C:\a\b\x.dll".
        // An empty destination string throws on this index.
        if (destinationDirectory[destinationDirectory.Length - 1] != Path.DirectorySeparatorChar) {
            destinationDirectory = destinationDirectory + Path.DirectorySeparatorChar;
        }

        if (!Directory.Exists(destinationDirectory)) {
            Directory.CreateDirectory(destinationDirectory);
        }

        string[] fileSystemEntries = Directory.GetFileSystemEntries(sourceDirectory);
        foreach (string source in fileSystemEntries) {
            if (Directory.Exists(source)) {
                // Subfolders recurse, so the whole tree is copied to any depth.
                CopyDirectory(source, destinationDirectory + Path.GetFileName(source));
            } else {
                File.Copy(source, destinationDirectory + Path.GetFileName(source), true);
            }
        }
    }
    #endregion methods
}
