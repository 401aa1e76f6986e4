/*
 * Builds a billing code from a company, a department and an activity code, and records it for the
 * current user's basket. Per-portal text files supply an OleDb connection string, the queries and
 * a nominal code. The first request fills the company list; picking a company loads its
 * departments; picking a department loads its activity codes into session state. The Next button
 * checks the typed activity against that session list, stores the combined code through
 * BasketManager and redirects to the confirmation page.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Zalrivex.Skyline.BusinessLayer;
using System.Data.OleDb;
using Telerik.Web.UI;

namespace Zalrivex.Skyline.Web.Pages
{
    public partial class AccountsF7E21506D06E40Fa_8E56_7C18C11Daa52Account : BasePage
    {
        #region Fields

        /// <summary>
        /// The lines read from the portal's sql file.
        /// </summary>
        public List<string> sql;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the profile.
        /// </summary>
        /// <value>The profile.</value>
        protected new ProfileCommon Profile
        {
            // Casts the base profile to the generated ProfileCommon type so that typed profile
            // properties can be reached.
            get { return (ProfileCommon)Context.Profile; }
        }

        #endregion

        #region Method/s

        #region protected
        /// <summary>
        /// Raises the <see cref="E:System.Web.UI.Control.Load" /> event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="T:System.EventArgs" /> object that contains the event data.</param>
        protected override void Page_Load(object sender, EventArgs e)
        {
            // The lists are filled only on the first request; postbacks keep the controls' items
            // and leave the files unread.
            if (!Page.IsPostBack)
            {
                // ReadSql assigns a new list to this field anyway, so this line only sets the
                // field before that call.
                sql = new List<string>();
                ReadSql();
                ReadNominal();
                // First reads the sql file again itself, so the earlier ReadSql call here does not
                // affect the result of First.
                First();
            }
        }

        protected ASP.global_asax ApplicationInstance
        {
            // Casts the running application to the site's global application class so that its
            // members can be reached from this page.
            get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }

        #endregion

        #region Private

        #region ReadSql

        /// <summary>
        /// Reads sql.
        /// </summary>
        /// <returns>List{System.string}.</returns>
        private List<string> ReadSql()
        {
            sql = new List<string>();

            // The path depends on PortalId, so each portal has its own file under
            // ~/Accounts/{PortalId}/.
            string path = Server.MapPath("~/Accounts/" + PortalId + "/Sql.txt");
            // When the file is missing, the method returns an empty list, and callers that index
            // it from 0 to 3 throw.
            if (File.Exists(path))
            {
                string line;
                var file = new StreamReader(path);
                while ((line = file.ReadLine()) != null)
                {
                    sql.Add(line);
                }
                // The reader is closed only on this path; an exception while reading leaves it to
                // be released later.
                file.Close();
            }

            return sql;
        }
        #endregion

        #region ReadNominal

        /// <summary>
        /// Reads the nominal.
        /// </summary>
        private void ReadNominal()
        {
            string path = Server.MapPath("~/Accounts/" + PortalId + "/NominalCode.txt");

            // With no file, the nominal label keeps the text set in the markup.
            if (File.Exists(path))
            {
                try
                {
                    using (var sr = File.OpenText(path))
                    {
                        // Only the first line is used; for an empty file ReadLine returns null and
                        // the label is set to that.
                        UxLabelNominal.Text = sr.ReadLine();
                    }
                }
                catch (Exception)
                {
                    // Any read error falls back to this fixed nominal code.
                    UxLabelNominal.Text = "5171"; ;
                }
            }
        }

        #endregion

        #region First

        /// <summary>
        /// Firsts this instance.
        /// </summary>
        private void First()
        {
            List<string> commands = ReadSql();
            // Needs at least two lines in the sql file: the connection string and the company
            // query.
            using (var sqlConnection1 = new OleDbConnection(commands[0]))
            {
                var command1 = new OleDbCommand(commands[1], sqlConnection1);
                sqlConnection1.Open();

                OleDbDataReader reader;
                reader = command1.ExecuteReader();

                while (reader.Read())
                {
                    // Column 0 of each row becomes the shown text and column 1 the value; both are
                    // trimmed.
                    var item1 = new RadComboBoxItem(reader.GetValue(0).ToString().Trim());
                    item1.Value = reader.GetValue(1).ToString().Trim();
                    UxDropDownCompany.Items.Add(item1);
                }
                reader.Close();
            }
            var item = new RadComboBoxItem("Please Select");
            // The placeholder is inserted at index 0 after the rows are loaded, so the handlers
            // treat SelectedIndex 0 as no company chosen.
            UxDropDownCompany.Items.Insert(0, item);
        }

        #endregion

        /// <summary>
        /// Handles the SelectedIndexChanged event of the UxDropDownCompany control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RadComboBoxSelectedIndexChangedEventArgs"/> instance containing the event data.</param>
        protected void UxDropDownCompany_SelectedIndexChanged(object sender, RadComboBoxSelectedIndexChangedEventArgs e)
        {
            // Next stays disabled until a department with at least one activity code is chosen.
            uxButtonNext.Enabled = false;
            if (UxDropDownCompany.SelectedIndex != 0)
            {
                uxActivity.Text = string.Empty;
                uxLabelThereIs.Visible = false;
                uxLabelCodes.Visible = false;
                uxLabelActivityCodes.Visible = false;
                uxLabelInvalid.Visible = false;
                uxButtonNext.Enabled = false;
                uxComboDescription.Items.Clear();
                uxComboDescription.Text = string.Empty;
                uxComboDescription.EmptyMessage = "Please Select";
                string Company = UxDropDownCompany.SelectedItem.Value;
                List<string> commands = ReadSql();
                using (var sqlConnection1 = new OleDbConnection(commands[0]))
                {
                    var command1 = new OleDbCommand(commands[2].Replace("{company}", Company.Replace("'", "''")), sqlConnection1);
                    sqlConnection1.Open();

                    OleDbDataReader reader;
                    reader = command1.ExecuteReader();

                    while (reader.Read())
                    {
                        var item = new RadComboBoxItem(reader.GetValue(0).ToString().Trim());
                        item.Value = reader.GetValue(1).ToString().Trim();
                        uxComboDescription.Items.Add(item);
                    }
                    reader.Close();
                }
                uxComboDescription.EmptyMessage = "Please Select";
            }
            else
            {
                uxComboDescription.Items.Clear();
                uxComboDescription.Text = string.Empty;
                uxComboDescription.EmptyMessage = "Please Select";
            }
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the UxDropDownActivityDes control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RadComboBoxSelectedIndexChangedEventArgs"/> instance containing the event data.</param>
        protected void UxDropDownActivityDes_SelectedIndexChanged(object sender, RadComboBoxSelectedIndexChangedEventArgs e)
        {
            // Typing an activity is allowed only when a real department is chosen, not the
            // placeholder at index 0.
            uxActivity.Enabled = uxComboDescription.SelectedIndex == 0 ? false : true;
        }

        #region uxButtonNext_Click
        /// <summary>
        /// Handles the Click event of the uxButtonNext control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        protected void uxButtonNext_Click(object sender, EventArgs e)
        {
            // The list comes from the department handler. It is null if no department has loaded
            // codes in this session, and then the entry is rejected.
            var text = (List<string>)Session["ActivityList"];

            // The match ignores case, so a typed "ab12" is accepted when the list holds "AB12".
            if (text != null && text.Contains(uxActivity.Text, StringComparer.OrdinalIgnoreCase))
            {

                // Joins the trimmed company value, department value, nominal code and upper-cased
                // activity with single spaces. For example, values C1 and D2, nominal 5171 and
                // typed " ab " give "C1 D2 5171 AB".
                string Result = UxDropDownCompany.SelectedValue.Trim() + " " + uxComboDescription.SelectedValue.Trim() + " " + UxLabelNominal.Text.Trim() + " " + uxActivity.Text.Trim().ToUpper();
                uxLabelInvalid.Visible = false;

                String Company = this.UxDropDownCompany.SelectedItem.Text;
                String Department = this.uxComboDescription.SelectedItem.Text;
                // Values go into Result, while the shown texts of the selected items are passed as
                // the company and department names.
                BasketManager.UpdateBillingCodeInformation(this.CurrentUserGuid, Result, Company, Department, PortalId, base.GetEfContext());

                // The redirect ends this request once the billing information has been stored.
                Response.Redirect("~/Confirmation.aspx");
            }
            else
            {
                // Shown when the typed code is not in the session list; typing again hides it
                // through the TextChanged handler.
                uxLabelInvalid.Visible = true;
            }
        }

        #endregion
        #region uxTextBoxActivity_TextChanged
        /// <summary>
        /// Handles the TextChanged event of the uxTextboxActivity control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        protected void uxTextBoxActivity_TextChanged(object sender, EventArgs e)
        {
            // Hides the invalid-code message as soon as the activity text changes.
            uxLabelInvalid.Visible = false;
        }

        #endregion
        #region uxComboDescription_SelectedIndexChanged
        /// <summary>
        /// Handles the SelectedIndexChanged event of the uxComboDescription control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RadComboBoxSelectedIndexChangedEventArgs"/> instance containing the event data.</param>
        protected void uxComboDescription_SelectedIndexChanged(object sender, RadComboBoxSelectedIndexChangedEventArgs e)
        {
            uxButtonNext.Enabled = false;
            uxLabelInvalid.Visible = false;
            if (uxComboDescription.SelectedIndex != 0)
            {
                uxActivity.Text = string.Empty;
                string Department = this.uxComboDescription.SelectedValue;
                List<string> commands = ReadSql();

                List<string> texts = new List<string>();
                using (var sqlConnection1 = new OleDbConnection(commands[0]))
                {
                    // Uses the fourth query line. The department value, with its quotes doubled,
                    // is put in place of the same {company} placeholder.
                    var command1 = new OleDbCommand(commands[3].Replace("{company}", Department.Replace("'", "''")), sqlConnection1);
                    sqlConnection1.Open();

                    OleDbDataReader reader;
                    reader = command1.ExecuteReader();
                    while (reader.Read())
                    {
                        // Only column 1 of each row is kept; these trimmed values are the codes
                        // the Next button accepts.
                        texts.Add(reader.GetValue(1).ToString().Trim());
                    }
                    reader.Close();
                    // Stored even when empty, so an empty list makes every later entry invalid.
                    Session["ActivityList"] = texts;
                }
                // The count picks the message: zero disables input and Next, one uses singular
                // wording, more uses plural wording. In each case the count label shows the
                // number, or NO when there are none.
                if (texts.Count == 0)
                {
                    uxLabelThereIs.Text = "There are ";
                    uxLabelCodes.Text = "NO";
                    uxLabelActivityCodes.Text = " valid activity codes for the selected Company and Department. Please contact your Management Accountant to request an activity code";
                    uxActivity.Enabled = false;
                    uxButtonNext.Enabled = false;
                }
                else if (texts.Count == 1)
                {
                    uxLabelThereIs.Text = "There is ";
                    uxLabelActivityCodes.Text = " activity code for the selected Company and Department";
                    uxLabelCodes.Text = texts.Count.ToString();
                    uxActivity.Enabled = true;
                    uxButtonNext.Enabled = true;
                }
                else
                {
                    uxLabelThereIs.Text = "There are ";
                    uxLabelActivityCodes.Text = " activity codes for the selected Company and Department";
                    uxLabelCodes.Text = texts.Count.ToString();
                    uxButtonNext.Enabled = true;
                    uxActivity.Enabled = true;
                }

                uxLabelThereIs.Visible = true;
                uxLabelCodes.Visible = true;
                uxLabelActivityCodes.Visible = true;

            }
            else
            {
                // Choosing the placeholder clears and disables the activity entry; the session
                // list from an earlier department stays as it was.
                uxActivity.Text = string.Empty;
                uxActivity.Enabled = false;
                uxButtonNext.Enabled = false;
            }
        }
        #endregion

        #endregion

        #endregion
    }
}
