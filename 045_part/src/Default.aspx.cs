/*
 * On page load, makes sure the portal has its own copy of the newest install set, and rebuilds
 * that copy when it is missing or when its manifest's last-write time differs from the source's.
 * Then it redirects the browser to the portal's deployment manifest. The newest set is chosen by
 * reading the suffix of each matching folder under "Application Files" as underscore-separated
 * version parts. A rebuild copies the folder tree, copies the template deployment manifest, then
 * runs mage.exe to update it and then to sign it. Page_Load sets the installset fields that the
 * helpers read.
 */
using System;
using System.Web;
using System.Web.UI;

using System.IO;
using System.Collections;
using System.Diagnostics;

using Zalrivex.Skyline.Web.Pages;
using Zalrivex.Skyline.Web.Pages.Manager;

using ASP;

public partial class Admin_ProductManager_Default : ManagerBasePage
{
	protected ProfileCommon Profile
	{
		get { return (ProfileCommon)this.Context.Profile; }
	}

	protected global_asax ApplicationInstance
	{
		get { return (global_asax)this.Context.ApplicationInstance; }
	}

	const string manifestFileName="Zalrivex.Skyline.FormsCreator.exe.manifest";
	const string applicationManifestFileName="Zalrivex.Skyline.FormsCreator.application";
	const string certificateFilename="Skyline.pfx";
	const string installsetDirectoryName="Zalrivex.Skyline.FormsCreator_";
	const string installsetDirectoryPath = "Application Files";

	string installsetSubDirectory;
	FileInfo	installset;
	FileInfo	portalInstallset;
	/// <summary>
	/// Handles the Load event of the Page control.
	/// </summary>
	/// <param name="sender">The source of the event.</param>
	/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
	protected override void Page_Load(Object sender, EventArgs e)
	{
		base.Page_Load(sender, e);

		// The mage.exe check runs only on the first request, not on postbacks.
		if(!Page.IsPostBack 
				&& !File.Exists(Server.MapPath("mage.exe")))
		{
			throw new ApplicationException("mage.exe is missing from the server:" + Server.MapPath("mage.exe").ToString());
		}

		installsetSubDirectory = GetHighestInstallsetVersion();

		installset = new FileInfo(Server.MapPath(installsetSubDirectory + Path.DirectorySeparatorChar + manifestFileName));
		portalInstallset = new FileInfo(Server.MapPath(PortalName + Path.DirectorySeparatorChar + manifestFileName));

		// A missing portal folder always triggers a build; an existing one is rebuilt only when
		// stale.
		if (Directory.Exists(portalInstallset.DirectoryName))
		{
			if (!PortalVersionUpToDate())
			{
				CreatePortalPrintStation();
			}
		}
		else
		{
			CreatePortalPrintStation();
		}

		// Response.Redirect ends the response by default, so nothing after this runs.
		RedirectToInstaller();
	}

	private string GetHighestInstallsetVersion()
	{
		string appRoot = Server.MapPath("");
		DirectoryInfo appRootInfo = new DirectoryInfo(appRoot);

		// Find the latest FormsCreator installset
		DirectoryInfo[]	direcories = appRootInfo.GetDirectories(
			installsetDirectoryPath
			+ Path.DirectorySeparatorChar
			+ installsetDirectoryName 
			+ "*", 
			SearchOption.TopDirectoryOnly);

		SortedList versions = new SortedList(new InstallsetVersionComparer());
		string	dirName;

		foreach (DirectoryInfo dir in direcories)
		{
			// Removing the folder-name prefix leaves only the version suffix, such as "1_0_10".
			dirName = dir.Name.Replace(installsetDirectoryName, "");
			// SortedList.Add throws on a duplicate key, and the comparer returns zero only for
			// identical strings.
			versions.Add(dirName, dirName);
		}

		// SortedList orders the suffixes as version numbers, part by part, so "1_0_9" sorts
		// before "1_0_10".
		if (versions.Count == 0)
		{
			throw new ApplicationException("No FormsCreator install set found in: " + Server.MapPath(installsetDirectoryPath));
		}
		// The comparer sorts keys in ascending order, so the last key is the highest version.
		return	
			installsetDirectoryPath
			+ Path.DirectorySeparatorChar
			+ installsetDirectoryName 
			+ (string)versions.GetKey(versions.Count - 1);

	}

	private class InstallsetVersionComparer : IComparer
	{
		/// <summary>
		/// Compares part by part, numerically where both parts parse: "1_0_9" against "1_0_10" ties
		/// at 1 and 0, then 9 &lt; 10 gives a negative result.
		/// </summary>
		public int Compare(object x, object y)
		{
			string[] a = ((string)x).Split('_');
			string[] b = ((string)y).Split('_');
			for (int i = 0; i < a.Length && i < b.Length; i++)
			{
				long na, nb;
				// When either part is not a number, the two parts are compared ordinally as text.
				int result = (long.TryParse(a[i], out na) && long.TryParse(b[i], out nb))
					? na.CompareTo(nb) : string.CompareOrdinal(a[i], b[i]);
				if (result != 0) return result;
			}
			// When all shared parts are equal, the shorter name sorts first, so "1_0" comes before
			// "1_0_1".
			if (a.Length != b.Length) return a.Length.CompareTo(b.Length);
			// Final tie-break: "01" and "1" parse as equal, so ordinal order decides.
			return string.CompareOrdinal((string)x, (string)y);
		}
	}

	private void RedirectToInstaller()
	{
		Response.Redirect(Server.UrlPathEncode(PortalName + Path.DirectorySeparatorChar + applicationManifestFileName));
	}

	private void CreatePortalPrintStation()
	{
		string mage = Server.MapPath("mage.exe");
		string pfx = Server.MapPath(certificateFilename);
		// The variable icon holds the path of the template deployment manifest next to this page;
		// the copy in the portal folder is the one mage rewrites.
		string icon = Server.MapPath(applicationManifestFileName);
		string arg;

		// Copies the whole newest install set over the portal folder, overwriting files that
		// already exist.
		CopyDirectory(installset.DirectoryName, portalInstallset.DirectoryName);

		File.Copy(icon,
			portalInstallset.DirectoryName + Path.DirectorySeparatorChar + applicationManifestFileName,
			true
			);


		// Host and PortalName have their quotes removed because they sit inside double-quoted
		// arguments, where a quote would end the argument early.
		arg = "-update \"" + portalInstallset.DirectoryName + Path.DirectorySeparatorChar + 
			"Zalrivex.Skyline.FormsCreator.application\" -providerURL \"http://" + StripQuotes(Host) + 
			"/manager/productmanager/" +
			StripQuotes(PortalName) + "/Zalrivex.Skyline.FormsCreator.application\" -version " + ApplicationVersion + 
			" -appmanifest \"" + portalInstallset.DirectoryName + Path.DirectorySeparatorChar + 
			"Zalrivex.Skyline.FormsCreator.exe.manifest\"";

		// A nonzero exit throws, so signing is never tried after a failed update.
		ExecuteProcess(mage, arg);


		// Signing runs last because the update changes the manifest's content.
		arg = "-sign \"" + portalInstallset.DirectoryName + Path.DirectorySeparatorChar + 
			"Zalrivex.Skyline.FormsCreator.application\" -certfile \"" + pfx +
			"\" -pwd CERTIFICATE_PASSWORD";


		ExecuteProcess(mage, arg);
	}

	private static string StripQuotes(string value)
	{
		return value == null ? value : value.Replace("\"", "");
	}

	/// <summary>
	/// Blocks the request until the process exits, and turns a nonzero exit code into an
	/// ApplicationException.
	/// </summary>
	private static void ExecuteProcess(string program, string arguments)
	{
		using(Process proc = new Process())
		{
			proc.EnableRaisingEvents = true;

			proc.StartInfo.FileName = program;
			proc.StartInfo.Arguments = arguments;

			proc.Start();
			proc.WaitForExit();

			int exitCode = proc.ExitCode;

			if(exitCode!=0)
			{
				string shownArguments = arguments;
				// Everything after " -pwd " is replaced with "***" in the error text, so the
				// message ends "-pwd ***".
				int pwdIndex = shownArguments == null ? -1 : shownArguments.IndexOf(" -pwd ");
				if (pwdIndex >= 0)
					shownArguments = shownArguments.Substring(0, pwdIndex) + " -pwd ***";

				throw new ApplicationException("Error creating PrintStation install set:" + program + " " + shownArguments + "   exitCode:" + exitCode);
			}
		}
	}

	private bool PortalVersionUpToDate()
	{
		// Only equal timestamps count as up to date; any difference, earlier or later, triggers a
		// rebuild.
		if (installset.LastWriteTimeUtc.Equals(portalInstallset.LastWriteTimeUtc))
		{
			return true
				;
		}
		return false;
	}

	/// <summary>
	/// Recursively copies files and subfolders and overwrites files of the same name; files found
	/// only in the destination are kept.
	/// </summary>
	public static void	CopyDirectory(string sourceDirectory, string destinationDirectory)
	{

		// Adds a trailing separator so that child names can be appended directly.
		if(destinationDirectory[destinationDirectory.Length-1] != Path.DirectorySeparatorChar)
			destinationDirectory += Path.DirectorySeparatorChar;
		if(!Directory.Exists(destinationDirectory))	Directory.CreateDirectory(destinationDirectory);

		string[] fileSystemEntries = Directory.GetFileSystemEntries(sourceDirectory);
		foreach(string fileSystemEntry in fileSystemEntries)
		{
			if(Directory.Exists(fileSystemEntry))
				CopyDirectory(fileSystemEntry, destinationDirectory + Path.GetFileName(fileSystemEntry));
			else
				File.Copy(fileSystemEntry, destinationDirectory + Path.GetFileName(fileSystemEntry),true);
		}
	}
}
