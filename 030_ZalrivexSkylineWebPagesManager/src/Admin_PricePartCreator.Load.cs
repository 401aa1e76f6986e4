/*
 * Sets up the price part editor from the query string. The portal scope in pid is read on every
 * request, postbacks included, while the section list, function list and edit mode are built only
 * on the first request. The section combo is filled either by the price-only query below or by
 * PricingManager. On ?id= the stored part fills the form: its XML formula goes to repopulateQuery,
 * and the buttons switch from save to update and save-as.
 */
namespace Zalrivex.Skyline.Web.Pages.Manager {

    /// <summary>
    /// The loading of the price part editor: the portal scope
    /// from the query string (portalid=global, or a portal's id), the sections a part can go in,
    /// the source trees, and on ?id= the part to edit (its formula rebuilt as tokens). ?sectid=
    /// preselects a section ("price" for the sections that contain prices).
    /// </summary>
    public partial class Admin_PricePartCreator {

        protected override void Page_Load(object sender, System.EventArgs e) {
            base.Page_Load(sender, e);
            // "global" is compared in lower case, so ?portalid=Global also leaves pid null, which
            // means the default sections.
            string portal = this.Request.QueryString["portalid"];
            if (!string.IsNullOrEmpty(portal) && portal.ToLower() != "global") {
                this.pid = new System.Guid(portal);
            }
            // The scope is set before this return so that postback handlers still see the portal.
            if (this.IsPostBack) {
                return;
            }
            string sectid = this.Request.QueryString["sectid"];
            this.PriceSectionDropDown.Items.Clear();
            System.Collections.Generic.List<Zalrivex.Skyline.EntityClasses.PriceSectionEntity> sections = new System.Collections.Generic.List<Zalrivex.Skyline.EntityClasses.PriceSectionEntity>();
            // With ?sectid=price the list holds only sections that contain prices; any other value
            // lists all the scope's sections and may name one to preselect.
            foreach (Zalrivex.Skyline.EntityClasses.PriceSectionEntity section in ((sectid == "price") ? this.PriceSectionsThatContainPrices() : Zalrivex.Skyline.BusinessLayer.PricingManager.GetPriceSections(this.pid))) {
                sections.Add(section);
            }
            foreach (Zalrivex.Skyline.EntityClasses.PriceSectionEntity section in sections) {
                Telerik.Web.UI.RadComboBoxItem item = new Telerik.Web.UI.RadComboBoxItem(section.Name, section.PriceSectionId.ToString());
                // Only a section id string can match here, so with sectid=price no item starts
                // selected.
                item.Selected = (section.PriceSectionId.ToString() == sectid);
                this.PriceSectionDropDown.Items.Add(item);
            }
            this.BindValues();
            // This first entry has an empty value and serves as the combo's caption, ahead of the
            // four function names.
            this.functions.Items.Add(new Telerik.Web.UI.RadComboBoxItem("Functions", string.Empty));
            foreach (string function in new string[] { "Calc Numup", "roundup", "rounddown", "round" }) {
                this.functions.Items.Add(new Telerik.Web.UI.RadComboBoxItem(function, function));
            }
            string id = this.Request.QueryString["id"];
            if (!string.IsNullOrEmpty(id)) {
                Zalrivex.Skyline.EntityClasses.PricePartEntity pricepart = Zalrivex.Skyline.BusinessLayer.PricingManager.GetPricePartById(new System.Guid(id));
                this.partNameTextBox.Text = pricepart.Name;
                this.hdnCurrentGuid.Value = pricepart.PricePartId.ToString();
                // This is set after the items exist, so the part's own section replaces any
                // ?sectid= preselection.
                this.PriceSectionDropDown.SelectedValue = pricepart.PriceSectionId.ToString();
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                // PricePartQuery holds the formula as XML, and repopulateQuery rebuilds the tokens
                // from it.
                doc.LoadXml(pricepart.PricePartQuery);
                this.repopulateQuery(doc);
                // In edit mode Save is hidden and Update, Save As and the new-name field are
                // shown; the else branch hides those for a new part and leaves Save as it is.
                this.SaveButton.Visible = false;
                this.updateButton.Visible = true;
                this.saveAsButton.Visible = true;
                this.newNameLabel.Visible = true;
                this.NewNameTextBox.Visible = true;
            }
            else {
                this.updateButton.Visible = false;
                this.saveAsButton.Visible = false;
                this.newNameLabel.Visible = false;
                this.NewNameTextBox.Visible = false;
            }
        }

        /// <summary>The sections of this scope (the portal's, or the defaults) whose parts return prices.</summary>
        private System.Collections.IEnumerable PriceSectionsThatContainPrices() {
            Zalrivex.Skyline.HelperClasses.EntityCollection sections = new Zalrivex.Skyline.HelperClasses.EntityCollection(new Zalrivex.Skyline.FactoryClasses.PriceSectionEntityFactory());
            SD.LLBLGen.Pro.ORMSupportClasses.RelationPredicateBucket filter = new SD.LLBLGen.Pro.ORMSupportClasses.RelationPredicateBucket();
            // A null pid selects the defaults, the rows whose PortalId is NULL, so the field is
            // compared against DBNull.
            if (this.pid == null) {
                filter.PredicateExpression.Add(Zalrivex.Skyline.HelperClasses.PriceSectionFields.PortalId == System.DBNull.Value);
            }
            else {
                filter.PredicateExpression.Add(Zalrivex.Skyline.HelperClasses.PriceSectionFields.PortalId == this.pid.Value);
            }
            filter.PredicateExpression.AddWithAnd(Zalrivex.Skyline.HelperClasses.PriceSectionFields.ContainsPrices == true);
            using (Zalrivex.Skyline.SqlServerDataLayer.DataAccessAdapter adapter = new Zalrivex.Skyline.SqlServerDataLayer.DataAccessAdapter()) {
                adapter.FetchEntityCollection(sections, filter);
            }
            return sections;
        }
    }
}
