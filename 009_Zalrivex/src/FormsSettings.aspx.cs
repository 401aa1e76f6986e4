/*
 * Admin page for editing user-built forms, which grants access to hosts and portal admins. On
 * first load it fills the input-mask example drop-down and deletes nameless forms along with their
 * fields and options. It also empties the portal's export folder and loads the requested form when
 * the query string carries a valid form id. It then makes sure the per-portal image and
 * spreadsheet folders exist and points the HTML editor's image manager at the image folder.
 * Postbacks skip all of this and only run the base page load.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Web;
using Zalrivex.Skyline.EntityFramework;
using Telerik.Web.UI;
using Zalrivex.Skyline.Library;
using Zalrivex.Skyline.Library.Enums;
using Zalrivex.Skyline.Library.Debugging;
using Zalrivex.Skyline.Library.Excel;
using Zalrivex.Skyline.Web.Pages.Admin;



public partial class Admin_FormsSettings : AdminBasePage
{
    private int _textBoxCount;

    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        // Set during init so the access flags are in place before Page_Load runs the base page
        // load.
        AllowHosts = true;
        AllowPortalAdmins = true;
    }



    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        // Everything below is first-request setup, so postbacks keep the view state built here.
        if (!IsPostBack)
        {
            // put an empty one on
            DropDownListItem blank = new DropDownListItem();
            blank.Text = "Select mask example";
            blank.Value = string.Empty;
            UxDropdownMaskExamples.Items.Add(blank);

            DropDownListItem mask1 = new DropDownListItem();
            mask1.Text = "Uppercase letters and numbers e.g. LLL ####";
            mask1.Value = "LLL ####";
            mask1.ToolTip = "L =Uppercase, #=number";
            UxDropdownMaskExamples.Items.Add(mask1);

            DropDownListItem mask2 = new DropDownListItem();
            mask2.Text = "Upper and lower case letters and numbers e.g. LLll ####";
            mask2.Value = "LLll ####";
            mask2.ToolTip = "L =Uppercase, l=Lowercase, #=number";
            UxDropdownMaskExamples.Items.Add(mask2);

            DropDownListItem mask3 = new DropDownListItem();
            mask3.Text = "Any letter or number with text e.g. aaa aaa";
            // In this mask 'a' and 'l' are mask symbols, so each is escaped with a backslash to
            // show literally, as the tooltip explains; E, x, m, p and e are plain text.
            mask3.Value = @"Ex\amp\le aaa aaa";
            mask3.ToolTip = "To use a mask symple in the text use \\ in front";
            UxDropdownMaskExamples.Items.Add(mask3);

            DropDownListItem mask4 = new DropDownListItem();
            mask4.Text = "Phone Number e.g. (+##) ##### ### ####";
            mask4.Value = "(+##) ##### ### ####";
            UxDropdownMaskExamples.Items.Add(mask4);

            DropDownListItem mask5 = new DropDownListItem();
            mask5.Text = "Mobile Number e.g. 07### ### ###";
            mask5.Value = "07### ### ###";
            UxDropdownMaskExamples.Items.Add(mask5);

            DropDownListItem mask6 = new DropDownListItem();
            mask6.Text = "Post Code e.g. LL##LL";
            mask6.Value = "LL##LL";
            UxDropdownMaskExamples.Items.Add(mask6);

            DropDownListItem mask7 = new DropDownListItem();
            mask7.Text = "Fixed Options e.g. <Option1|Option2|Option3>";
            mask7.Value = "<Option1|Option2|Option3>";
            UxDropdownMaskExamples.Items.Add(mask7);

            // put an empty one on
            DropDownListItem blank8 = new DropDownListItem();
            blank8.Text = "Custom";
            blank8.Value = string.Empty;
            UxDropdownMaskExamples.Items.Add(blank8);


            // remove incomplete forms
            CleanIncompleteForms();

            // delete exprot files
            DeleteExportFiles(PortalName);

            // A missing or unparsable id leaves formId as Guid.Empty, so no form is populated and
            // the drop-down is loaded with Guid.Empty.
            string formIdString = Request.QueryString["formid"];

            Guid formId = Guid.Empty;

            if (!string.IsNullOrEmpty(formIdString) && Guid.TryParse(formIdString, out formId))
            {
                PopulateFormFields(formId);
            }

            LoadFormsDropDown(formId);

            // An index of -1 leaves no field tab selected on first display.
            UxTabStripFields.SelectedIndex = -1;

            // where to save image files
            string imagesPath = Path.Combine(HttpContext.Current.Server.MapPath("~/images"), "forms");
            if (!Directory.Exists(imagesPath))
            {
                Directory.CreateDirectory(imagesPath);
            }

            string imagesPortalPath = Path.Combine(imagesPath, PortalId.ToString());
            if (!Directory.Exists(imagesPortalPath))
            {
                Directory.CreateDirectory(imagesPortalPath);
            }

            // The same single virtual path is used for viewing, uploading and deleting, which
            // keeps the editor's image manager inside this portal's folder.
            string[] paths = { "~/images/forms/" + PortalId };
            UxHtmlEditor.ImageManager.ViewPaths = paths;
            UxHtmlEditor.ImageManager.UploadPaths = paths;
            UxHtmlEditor.ImageManager.DeletePaths = paths;

            // where to save temporay excel files
            string appDataPath = Server.MapPath("~/App_Data");
            string searchBoxFilesPath = Path.Combine(appDataPath, "SearchBoxFiles");

            if (!Directory.Exists(searchBoxFilesPath))
            {
                try
                {
                    Directory.CreateDirectory(searchBoxFilesPath);
                }
                catch (Exception ex)
                {
                    // Failure is logged and shown as an alert, but the page keeps loading.
                    Logging.ErrorLog("FormSettings", "UxButtonLoadSpreadsheet_Click", "Unexpected error trying to create directory " + searchBoxFilesPath + ": " + ex.Message);
                    RadAjaxPanel.Alert("Unable to create the SearchBoxFiles folder");
                }
            }

            string portalFolder = PortalId.ToString();
            string portalFullPath = Path.Combine(searchBoxFilesPath, portalFolder);

            if (!Directory.Exists(portalFullPath))
            {
                try
                {
                    Directory.CreateDirectory(portalFullPath);
                }
                catch (Exception ex)
                {
                    Logging.ErrorLog("FormSettings", "UxButtonLoadSpreadsheet_Click", "Unexpected error trying to create directory " + portalFullPath + ": " + ex.Message);
                    RadAjaxPanel.Alert("Unable to create the SearchBoxFiles Portal folder");
                }
            }

            // The hidden field receives the physical portal path even if creating it failed above.
            hidSearchPath.Value = portalFullPath;
        }
    }


    private void DeleteExportFiles(string portalName)
    {
        // Export files live in ~/Forms/{portalName}, and a missing folder means there is nothing
        // to delete.
        string downloadFolder = Server.MapPath("~/Forms/" + portalName);
        if (!Directory.Exists(downloadFolder))
        {
            return;
        }

        DirectoryInfo downloadDir = new DirectoryInfo(downloadFolder);

        // remove all old files
        foreach (FileInfo file in downloadDir.GetFiles())
        {
            file.Delete();
        }
    }


    /// <summary>
    /// Forms left without a name are incomplete so remove them with their fields and options
    /// </summary>
    private void CleanIncompleteForms()
    {
        // The user-forms drop-down is emptied here, before any forms are deleted, so it can be
        // refilled later in Page_Load without the removed forms.
        UxDropdownUserForms.Items.Clear();

        using (SkylineEntities ctrl = new SkylineEntities())
        {
            // Only this portal's forms whose name is null or exactly empty are matched; a
            // whitespace-only name counts as named and is kept.
            List<UserForm> userForms = ctrl.UserForms.Where(uf => uf.PortalId == PortalId && (uf.FormName == null || uf.FormName == string.Empty)).ToList();
            if (userForms.Any())
            {
                foreach (UserForm userForm in userForms)
                {
                    List<UserFormsField> userFormFields = ctrl.UserFormsFields.Where(uff => uff.FormId == userForm.FormId).ToList();
                    if (userFormFields.Any())
                    {
                        foreach (UserFormsField userFormField in userFormFields)
                        {
                            // Children are removed before their parents (options, then fields,
                            // then the form), and the whole cascade is committed by the single
                            // SaveChanges call below.
                            var userFormOptions = ctrl.UserFormsOptions.Where(ufo => ufo.FieldId == userFormField.FieldId);
                            if (userFormOptions.Any())
                            {
                                foreach (var userFormOption in userFormOptions)
                                {
                                    ctrl.UserFormsOptions.Remove(userFormOption);
                                }
                            }

                            ctrl.UserFormsFields.Remove(userFormField);
                        }
                    }

                    ctrl.UserForms.Remove(userForm);
                }
            }

            // SaveChanges is called even when nothing matched, which simply commits no changes.
            ctrl.SaveChanges();
        }
    }
}
