/*
 * Manages site themes stored as folders under themesDir. It lists them in a grid and in a clone
 * dropdown, and zips a folder so it can be downloaded. It unpacks uploaded zip files into the
 * themes folder, copies one theme to a new name, and deletes themes through ThemeManager. Before
 * any upload or clone, themeAlreadyExists blocks names that clash, ignoring case, with what
 * ThemeManager.GetThemes reports. After each change, BindThemes refreshes both lists.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ICSharpCode.SharpZipLib;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.Library;
using Zalrivex.Skyline.Library.Globalization;
using System.IO;
using Telerik.Web.UI;
using ICSharpCode.SharpZipLib.Checksum;
using ICSharpCode.SharpZipLib.Zip;
using Zalrivex.Skyline.Web.Controls;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    public partial class Admin_Themes : AdminBasePage
    {
        /// <summary>
        /// Root folder with one subfolder per theme. Theme names are appended to it directly, so it
        /// must end with a path separator.
        /// </summary>
        private string themesDir;
        private string downloadDir;
        /// <summary>
        /// Uploaded zip files are saved here under their own names before they are extracted.
        /// </summary>
        private string uploadDir;

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            AllowHosts = true;
        }

        private void BindThemes()
        {
            ArrayList themes = ThemeManager.GetThemes();
            GridView1.DataSource = themes;
            GridView1.DataBind();
            ThemesDropDown.DataSource = themes;
            ThemesDropDown.DataBind();
        }

        protected void DownloadThemeButton_Click(object sender, EventArgs e)
        {
            LinkButton btn = sender as LinkButton;
            string strThemeName = btn.CommandArgument;
            DownloadTheme(strThemeName);

        }

        protected void UploadThemeSubmitButton_Click(object sender, EventArgs e)
        {
            foreach (UploadedFile file in ThemeUpload.UploadedFiles)
            {
                // The first check uses the zip name without its extension, lowercased, so
                // "Blue.zip" is checked as "blue". UnzipAThemeToDir checks again using the folder
                // name inside the archive.
                if (!themeAlreadyExists(file.GetNameWithoutExtension().ToLower()))
                {
                    file.SaveAs(uploadDir + file.GetName());
                    UploadATheme(file.GetName());
                    BindThemes();
                }
                else
                {
                    ThemeAlreadyExistsMessage.Visible = true;
                }
            }
        }

        protected void CloneButton_Click(object sender, EventArgs e)
        {
            string ThemeName = NewThemeNameTextbox.Text;
            string ThemeToClone = ThemesDropDown.SelectedValue;

            // An empty name copies nothing and shows a prompt. A name made only of spaces still
            // passes.
            if (ThemeName != String.Empty)
            {
                if (!themeAlreadyExists(ThemeName))
                {
                    DirectoryInfo sourceDir = new DirectoryInfo(themesDir + ThemeToClone);
                    DirectoryInfo targetDir = new DirectoryInfo(themesDir + ThemeName);
                    // Copies the whole tree, overwriting any files that are already in the target.
                    CopyDirectory(sourceDir, targetDir);
                    NewThemeNameTextbox.Text = String.Empty;
                    BindThemes();
                }
                else
                {
                    ThemeAlreadyExistsMessage.Visible = true;
                }
            }
            else
            {
                MustEnterAThemeNameLabel.Visible = true;
            }
        }

        private static bool themeAlreadyExists(string themeName)
        {
            ArrayList themes = ThemeManager.GetThemes();
            // Each item is cast to ListItem and compared on Text with both sides lowercased, so
            // "Blue" and "blue" count as the same theme.
            foreach (ListItem item in themes)
            {
                if (item.Text.ToLower() == themeName.ToLower())
                {
                    return true;
                }
            }
            return false;
        }

        private void DownloadTheme(string themeName)
        {
            string themeToZipUp = themesDir + themeName;
            // The zip is built first and then streamed as an attachment. Response.End stops the
            // rest of the page from running.
            ZipUpATheme(themeToZipUp, downloadDir, themeName);
            Response.Clear();
            Response.AppendHeader("content-disposition", "attachment; filename=" + themeName + ".zip");
            Response.ContentType = "application/zip";
            Response.WriteFile(downloadDir + themeName + ".zip");
            Response.End();
        }

        private void UploadATheme(string fileName)
        {
            // The fallback theme name is the text before the first dot, so "my.theme.zip" gives
            // "my".
            UnzipAThemeToDir(uploadDir + fileName, themesDir, fileName.Substring(0 ,fileName.IndexOf(".")));
        }

        private void ZipUpATheme(string folderToZip, string outputFolder, string themeName)
        {
            string outputFile = outputFolder + "\\" + themeName + ".zip";
            FastZip zip = new FastZip();
            // Passing true includes subfolders, and the empty filter includes every file.
            zip.CreateZip(outputFile, folderToZip, true, "");
        }

        private void UnzipAThemeToDir(string zipFilePath, string themeDirectory, string zipfileName)
        {
            string ThemeToUploadFolderName = string.Empty;

            // Only the first entry is read, and its directory part becomes the theme folder name.
            // For example, "Blue/style.css" gives "Blue", while a first entry of "style.css" gives
            // an empty string.
            using (ZipInputStream s = new ZipInputStream(File.OpenRead(zipFilePath)))
            {
                ZipEntry entry;
                while ((entry = s.GetNextEntry()) != null)
                {
                    ThemeToUploadFolderName = Path.GetDirectoryName(entry.Name);
                    break;
                }
                s.Close();
            }

            // For a flat package, the files are extracted into a new folder named after the zip.
            // Otherwise the archive is extracted straight into the themes root, and its own top
            // folder becomes the theme.
            if (ThemeToUploadFolderName == string.Empty)
            {
                ThemeToUploadFolderName = zipfileName;
                themeDirectory = Path.Combine(themeDirectory, ThemeToUploadFolderName);//if il it's empty than this is a flat package.
            }

            // The check runs before extraction, so an upload cannot overwrite an existing theme.
            // Overwrite.Always only matters for files inside the extraction.
            if (themeAlreadyExists(ThemeToUploadFolderName.ToLower()))
            {
                ThemeAlreadyExistsMessage.Visible = true;
                return;
            }

            FastZip fastZip = new FastZip();
            // The remaining arguments are no confirm callback, empty file and directory filters,
            // and no restoring of entry timestamps.
            fastZip.ExtractZip(zipFilePath, themeDirectory, FastZip.Overwrite.Always, null, "", "", false);
        }

        protected void ConfirmButton1_Click(object sender, CommandEventArgs e)
        {
            // When Delete returns false, the message is shown and the grid is left as it was. On
            // success the lists are rebound.
            ThemeIsUse.Visible = !(ThemeManager.Delete(e.CommandArgument.ToString()));
            if (!ThemeIsUse.Visible)
            {
                this.BindThemes();
            }
        }

        private void Translate()
        {
            this.ThemeAlreadyExistsMessage.Text = Zalrivex.Skyline.Translations.Website.ThemeAlreadyExists;
            this.ThemeIsUse.Text = Zalrivex.Skyline.Translations.Website.ThemeInUse;
            this.uploadThemeLabel.Text = Zalrivex.Skyline.Translations.Website.UploadANewTheme;
            this.UploadThemeSubmitButton.Text = Zalrivex.Skyline.Translations.Common.Submit;
            this.CloneThemeLabel.Text = Zalrivex.Skyline.Translations.Website.CloneATheme;
            this.ExistingThemesLabel.Text = Zalrivex.Skyline.Translations.Website.ExistingThemes;
            this.CloneButton.Text = Zalrivex.Skyline.Translations.Website.Clone;
            this.NewThemeNameLabel.Text = Zalrivex.Skyline.Translations.Website.NewThemeName;
            this.MustEnterAThemeNameLabel.Text = Zalrivex.Skyline.Translations.Website.YouMustEnterAThemeName;
        }

        public static void CopyDirectory(DirectoryInfo source, DirectoryInfo target)
        {
            if (!Directory.Exists(target.FullName))
            {
                Directory.CreateDirectory(target.FullName);
            }

            foreach (FileInfo fileInfo in source.GetFiles())
            {
                fileInfo.CopyTo(Path.Combine(target.ToString(), fileInfo.Name), true);
            }

            foreach (DirectoryInfo directoryInfo in source.GetDirectories())
            {
                // CreateSubdirectory also returns a folder that already exists. The recursion
                // copies nested folders depth first.
                DirectoryInfo nextTargetSubDir = target.CreateSubdirectory(directoryInfo.Name);
                Admin_Themes.CopyDirectory(directoryInfo, nextTargetSubDir);
            }
        }
    }
}
