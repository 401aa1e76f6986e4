/*
 * Lets an editor view and change the localised strings of one page namespace for a chosen
 * language. The namespace comes from the pid request value, and the edit culture comes from the
 * user's preference, falling back to the thread culture. Both are kept in ViewState because the
 * fields reset on every request. The grid lists the namespace's strings, and binding fills each
 * row's value column for the edit culture. Saving writes to the current portal and its in-memory
 * table, or to all portals, and every grid action ends with BindGrid.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;
using System.Web.UI.HtmlControls;
using System.Globalization;
using App_Code;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.DatabaseLayer.Helpers;

namespace Zalrivex.Skyline.Web.Pages
{
    public partial class Translation : BasePage
    {
        /// <summary>
        /// Namespace name being edited; it is set from pid on the first load and restored from
        /// ViewState on postbacks.
        /// </summary>
        protected string pageName;
        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);
            ddlApplyTo.Attributes.Add("onChange", "onButtonApply();");
            // Runs on every request; the window is added only when the master has a window manager
            // that has no HTMLEditor yet.
            AddRadWindows();

            if (!Page.IsPostBack)
            {
                int pageNameID = int.Parse(Request["pid"]);
                pageName = NamespaceManager.GetNamespaceName(pageNameID);
                try
                {
                    selectedEditCulture = PreferenceHelper.GetUserLanguage();
                }
                catch
                {
                    selectedEditCulture = System.Threading.Thread.CurrentThread.CurrentCulture.Name;
                }

                // The culture must be set before binding, because the language list selection and
                // each row's value depend on it.
                BindLanguages();
                BindGrid();
                ViewState["selectedEditCulture"] = selectedEditCulture;
                ViewState["pageName"] = pageName;
            }
            else
            {
                selectedEditCulture = (string)ViewState["selectedEditCulture"];
                pageName = (string)ViewState["pageName"];
            }
        }

        private void AddRadWindows()
        {
            RadWindowManager MasterWindowManager;
            MasterWindowManager = (RadWindowManager)Page.Master.FindControl("MasterRadWindowManager1");
            if (MasterWindowManager != null)
            {
                RadWindow HTMLEditorWindow = (RadWindow)MasterWindowManager.FindControl("HTMLEditor");
                if (HTMLEditorWindow == null)
                {
                    HTMLEditorWindow = new RadWindow();
                    HTMLEditorWindow.ID = "HTMLEditor";
                    HTMLEditorWindow.Width = Unit.Pixel(670);
                    HTMLEditorWindow.Height = Unit.Pixel(700);
                    HTMLEditorWindow.Behaviors = WindowBehaviors.Close | WindowBehaviors.Move;
                    HTMLEditorWindow.ClientCallBackFunction = "confirmCallBackFn";
                    HTMLEditorWindow.Left = Unit.Pixel(10);
                    HTMLEditorWindow.Top = Unit.Pixel(10);
                    MasterWindowManager.Windows.Add(HTMLEditorWindow);
                }
            }
        }

        protected void BindLanguages()
        {
            string[] languages = ConfigHelper.GetConfigArray(Global.GlobalConfigs, "LookAndFeel.AvailableLanguages", PortalId);

            // A blank entry comes first, then each configured code under its native name,
            // preselected when it matches the edit culture ignoring case.
            this.ddlLanguageSelector.Items.Add(new RadComboBoxItem(""));

            string nativeName;

            foreach (string language in languages)
            {
                nativeName = "";
                nativeName = string.Format("{0}", GetCultureName(language));
                RadComboBoxItem item = new RadComboBoxItem();
                if (language.ToLower() == selectedEditCulture.ToLower()) item.Selected = true;
                item.Value = language;
                item.Text = nativeName;
                this.ddlLanguageSelector.Items.Add(item);
            }
        }

        protected void BindGrid()
        {
            Zalrivex.Skyline.HelperClasses.EntityCollection t = LocalisationManager.GetLocalisedStrings(PortalId, pageName);
            GridView1.DataSource = t;
            GridView1.DataBind();
        }

        protected void ddlLanguageSelector_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The new culture goes into ViewState so later postbacks keep it, and the grid rebinds
            // to show its values.
            this.selectedEditCulture = ddlLanguageSelector.SelectedValue;
            ViewState["selectedEditCulture"] = selectedEditCulture;
            this.BindGrid();
        }

        /// <summary>
        /// An unknown code returns an empty name instead of throwing, so that language shows as a
        /// blank item.
        /// </summary>
        protected string GetCultureName(string language)
        {
            try
            {
                CultureInfo ci = System.Globalization.CultureInfo.CreateSpecificCulture(language.Trim());

                return ci.NativeName;
            }
            catch (ArgumentException)
            {
                return "";
            }
        }

        /// <summary>
        /// Culture code whose values the grid shows and saves; it stays empty until Page_Load sets
        /// it.
        /// </summary>
        protected string selectedEditCulture = string.Empty;
        protected void GridView1_RowEditing(object sender, GridViewEditEventArgs e)
        {
            // Setting EditIndex and rebinding renders that row in edit mode; RowDataBound then
            // fills its text box.
            GridView1.EditIndex = e.NewEditIndex;
            BindGrid();
        }

        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            //since we are cheking for a specific type of row, we used the RowType property.
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // Each row's value is looked up with the edit culture's full name and two-letter
                // code, e.g. fr-FR and fr.
                CultureInfo selectedCulture = new CultureInfo(selectedEditCulture);

                string usedLanguage = selectedCulture.Name;
                string usedLanguage2 = selectedCulture.TwoLetterISOLanguageName;
                string key = e.Row.Cells[1].Text;
                string localisedvalue = string.Empty;
                localisedvalue = LocalisationManager.GetLocalisedValue(PortalId, usedLanguage, usedLanguage2, pageName, key, "");

                // Edit rows may also carry the Alternate flag, so both states are checked; the
                // value goes into a TextBox when editing and into a Label otherwise, as the second
                // control of the fifth cell.
                if (e.Row.RowState == (DataControlRowState.Alternate | DataControlRowState.Edit) || e.Row.RowState == DataControlRowState.Edit)
                {
                    ((TextBox)e.Row.Cells[4].Controls[1]).Text = localisedvalue;
                }
                else
                {
                    ((Label)e.Row.Cells[4].Controls[1]).Text = localisedvalue;
                }
            }
        }

        protected void GridView1_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
        {
            GridView1.EditIndex = -1;
            BindGrid();
        }

        protected void GridView1_RowUpdating(object sender, GridViewUpdateEventArgs e)
        {
            GridViewRow gv = GridView1.Rows[e.RowIndex];

            if (gv != null)
            {
                RadTextBox txtNewValue = gv.FindControl("txtLanguage") as RadTextBox;
                if (txtNewValue != null)
                {
                    // Key and type are read from the text of the second and third cells.
                    string key = gv.Cells[1].Text;
                    string type = gv.Cells[2].Text;
                    string newValue = txtNewValue.Text;


                    // "allportals" saves the value to every portal; otherwise only the current
                    // portal and its in-memory table are updated.
                    if (ddlApplyTo.SelectedValue == "allportals")
                    {
                        this.ApplyToAllPortals(pageName, key, newValue, type);
                    }
                    else
                    {
                        LocalisationManager.SavePortalTranslation(PortalId, pageName, key, newValue, type, selectedEditCulture);
                        updateLanguageHashTableValue(pageName, key, selectedEditCulture, PortalId, newValue);
                    }



                }
            }

            // Leaves edit mode and rebinds so the row shows the saved value.
            GridView1.EditIndex = -1;
            BindGrid();
        }

        /// <summary>
        /// Saves the same key, value and type for the edit culture in each portal, but refreshes
        /// the in-memory table only for the current portal.
        /// </summary>
        protected void ApplyToAllPortals(string page, string key, string value, string type)
        {
            Zalrivex.Skyline.HelperClasses.EntityCollection allportals = PortalManager.GetAllPortals();
            CultureInfo selectedCulture = CultureInfo.GetCultureInfo(selectedEditCulture);

            foreach (Zalrivex.Skyline.EntityClasses.PortalEntity p in allportals)
            {
                LocalisationManager.SavePortalTranslation(p.PortalId, page, key, value, type, selectedEditCulture);
            }

            updateLanguageHashTableValue(pageName, key, selectedEditCulture, PortalId, value);
        }
    }
}
