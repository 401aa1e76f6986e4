/*
 * Manages text constants used in pricing: a Telerik grid lists them, and rows can be edited,
 * added, or deleted when unused, all through PricingManager. Each constant is stored as a price
 * part whose value is a one-element XML snippet holding the lowercased, escaped name and value,
 * and GetText reads the value back out of that snippet. The nullable pid chooses the scope: null
 * means the default constants, otherwise that portal's constants, and the same pid is passed to
 * every add, update and existence check. After an add or delete the grid is rebound, which makes
 * it raise NeedDataSource and reload.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Xml;
using System.Security;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.Library.ExceptionHandling;
using eWorld.UI;
using System.Collections;
using Telerik.Web.UI;
using Zalrivex.Skyline.TypedListsAndQuickViews;
using Zalrivex.Skyline.DatabaseSpecific;
using Zalrivex.Skyline.Web.Pages.Manager.Distribution;

namespace Zalrivex.Skyline.Web.Pages.Manager
{
    public partial class Admin_Pricing_TextConstants : ManagerBasePage, System.Web.SessionState.IRequiresSessionState
    {
        protected Label AlreadyExistsError;
        protected Label partsErrorLabel;
        protected RadTextBox PartsErrorListbox;
        protected RadGrid textGrid;
        protected Label AddNewStringConstantLabel;
        protected Label stringConstantNameLabel;
        protected RadTextBox stringConstantNameTextbox;
        protected Label stringConstantValueLabel;
        protected RadTextBox stringConstantValueTextBox;
        protected Button StringConstantSubmit;
        protected Label textError;
        protected global::Zalrivex.Skyline.Web.Controls.WebControls_AdminFooter AdminFooter1;
        protected UpdatePanel UpdatePanel1;

        /// <summary>
        /// Null selects the default constants; a value selects that portal's constants and is
        /// passed on to the writes.
        /// </summary>
        private Guid? pid = null;

        /// <summary>
        /// Called by the grid whenever it needs rows; the Guid is rebuilt from the nullable's
        /// string form to get a plain Guid.
        /// </summary>
        protected void textGrid_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            if (pid == null)
            {
                textGrid.DataSource = PricingManager.GetDefaultStringConstants();
            }
            else
            {
                textGrid.DataSource = PricingManager.GetPortalStringConstants(new Guid(pid.ToString()));
            }
        }


        /// <summary>
        /// Example: &lt;stringconstant name="tax" constantvalue="Low"/&gt; is lowercased before
        /// parsing, so this returns "low". Lowercasing also lowers the attribute names, which is
        /// why the lookup key is lowercase. An empty query returns an empty string without parsing.
        /// </summary>
        protected string GetText(string query)
        {
            if (query != string.Empty)
            {
                XmlDocument xDoc = new XmlDocument();
                // With no resolver the parser fetches no external DTDs or entities referenced by
                // the snippet.
                xDoc.XmlResolver = null;

                xDoc.LoadXml(query.ToLower());
                // Iterating the document yields its top-level nodes, and the loop returns on the
                // first one, so only the first node's constantvalue is read.
                foreach (XmlNode node in xDoc)
                {
                    return node.Attributes["constantvalue"].Value;
                }

            }
            return string.Empty;
        }
   
        /// <summary>
        /// Rebuilds the snippet from the edited NumericBox text and the row's name, tagged
        /// numberconstant, and writes it back under the row's key.
        /// </summary>
        protected void numberGrid_UpdateCommand(object source, GridCommandEventArgs e)
        {
            GridEditableItem edit = (GridEditableItem)e.Item;
            string valueString = ((eWorld.UI.NumericBox)edit["Value"].Controls[1]).Text;
            string nameString = edit["Name"].Text;

            // The PricePartId comes from the grid's DataKeyValues for this row, not from a visible
            // cell.
            Guid pricePartId = new Guid((((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["PricePartId"].ToString()));
            // Escaping keeps quotes, ampersands and angle brackets in the name or value from
            // breaking the attribute markup; for example a"b becomes a&quot;b.
            valueString = "<numberconstant name=\"" + SecurityElement.Escape(nameString.ToLower()) + "\" constantvalue=\"" + SecurityElement.Escape(valueString.ToLower()) + "\"/>";

            PricingManager.UpdatePricePart(pricePartId, nameString, valueString.ToLower(),
                default(Guid?), this.pid);
        }

        /// <summary>
        /// Same steps as the numeric update, but reads a RadTextBox and tags the snippet
        /// stringconstant.
        /// </summary>
        protected void textGrid_UpdateCommand(object source, GridCommandEventArgs e)
        {
            GridEditableItem edit = (GridEditableItem)e.Item;
            string valueString = ((RadTextBox)edit["Value"].Controls[1]).Text;
            string nameString = edit["Name"].Text;

            Guid pricePartId = new Guid((((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["PricePartId"].ToString()));
            valueString = "<stringconstant name=\"" + SecurityElement.Escape(nameString.ToLower()) + "\" constantvalue=\"" + SecurityElement.Escape(valueString.ToLower()) + "\"/>";

            PricingManager.UpdatePricePart(pricePartId, nameString, valueString.ToLower(),
                default(Guid?), this.pid);
        }

        /// <summary>
        /// Both fields must be non-empty and the name must not already exist in the current scope;
        /// the grid is rebound on every path, including the error paths.
        /// </summary>
        protected void StringConstantSubmit_Click(object sender, EventArgs e)
        {
            AlreadyExistsError.Visible = false;

            string nameString = stringConstantNameTextbox.Text;
            string valueString = stringConstantValueTextBox.Text.ToLower();

            if (!nameString.Equals(String.Empty) && !valueString.Equals(String.Empty))
            {
                if (!PricingManager.DoesPricePartAlreadyExist(nameString, this.pid))
                {
                    valueString = "<stringconstant name=\"" + SecurityElement.Escape(nameString.ToLower()) + "\" constantvalue=\"" + SecurityElement.Escape(valueString.ToLower()) + "\"/>";

                    // The textboxes and error label are cleared only after a successful add, so on
                    // a rejected submit the typed input stays in place.
                    PricingManager.AddConstant(nameString, valueString.ToLower(), false, true, this.pid);

                    textError.Visible = false;
                    stringConstantNameTextbox.Text = string.Empty;
                    stringConstantValueTextBox.Text = string.Empty;
                }
                else
                {
                    AlreadyExistsError.Visible = true;
                }

            }
            else
            {
                textError.Visible = true;
            }
            textGrid.Rebind();
        }

        /// <summary>
        /// A part that other parts still reference by name is kept, and their names are listed one
        /// per line in the textbox; otherwise it is deleted and the grid reloads.
        /// </summary>
        protected void DeletePartButton_Click(object sender, CommandEventArgs e)
        {
            // The error display is reset first because names are appended with +=, so text from an
            // earlier click would otherwise carry over.
            partsErrorLabel.Visible = false;
            this.PartsErrorListbox.Visible = false;
            this.PartsErrorListbox.Text = string.Empty;
            Guid pricePartId = new Guid(e.CommandArgument.ToString());
            PricePartEntity pricePart = PricingManager.GetPricePartById(pricePartId);

            bool partInUse = false;
            DataTable dt = PricingManager.GetPartsUsingPart(pricePart.Name, pricePartId);
            PartsErrorListbox.Rows = dt.Rows.Count;
            if (dt.Rows.Count > 0)
            {
                partsErrorLabel.Visible = true;
                this.PartsErrorListbox.Visible = true;
                foreach (DataRow dr in dt.Rows)
                {
                    PartsErrorListbox.Text += dr["Name"] + Environment.NewLine;

                }
                partInUse = true;
            }


            if (!partInUse)
            {
                PricingManager.DeletePart(pricePartId);
                textGrid.Rebind();
            }
        }
        #region Debugging Properties - Do Not Remove

        protected global::ProfileCommon Profile
        {
            get
            {
                return ((global::ProfileCommon)(this.Context.Profile));
            }
        }
        protected global::ASP.global_asax ApplicationInstance
        {
            get
            {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        public new global::Zalrivex.Skyline.Web.Pages.MasterPage Master
        {
            get
            {
                return ((global::Zalrivex.Skyline.Web.Pages.MasterPage)(base.Master));
            }
        }

        #endregion
    }
}
