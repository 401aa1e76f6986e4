// The controls of ~/Delivery/<PortalId>/Delivery.aspx that Delivery.aspx.cs uses (fields only).
public partial class Delivery
{
    protected global::Zalrivex.Skyline.Web.Controls.CheckoutHeader checkoutHeader;
    protected global::Telerik.Web.UI.RadAjaxPanel pnl;
    protected global::System.Web.UI.WebControls.Panel AdminView;
    protected global::System.Web.UI.WebControls.Label uxLabelConnectionString;
    protected global::Telerik.Web.UI.RadTextBox uxRadTextBoxConnection;
    protected global::System.Web.UI.WebControls.Label uxLabelGridSelect;
    protected global::Telerik.Web.UI.RadTextBox uxRadTextBoxGridSelect;
    protected global::Telerik.Web.UI.RadTextBox uxRadTextBoxFieldsSelect;
    protected global::Telerik.Web.UI.RadTextBox uxRadTextBoxTest;
    protected global::System.Web.UI.WebControls.Button uxButtonSave;
    protected global::System.Web.UI.WebControls.Label uxLabelGridError;
    protected global::Telerik.Web.UI.RadGrid RadGrid1;
    protected global::System.Web.UI.WebControls.Label uxLabelFieldsError;
    protected global::System.Web.UI.WebControls.Label uxLabelRecords;
    protected global::System.Web.UI.WebControls.Label uxLabelFirstName;
    protected global::Telerik.Web.UI.RadTextBox RadTextBoxFirstName;
    protected global::System.Web.UI.WebControls.Label uxLabelFamilyName;
    protected global::Telerik.Web.UI.RadTextBox RadTextBoxFamilyName;
    protected global::System.Web.UI.WebControls.Label uxLabelPhoneNumber;
    protected global::Telerik.Web.UI.RadTextBox RadTextBoxPhoneNumber;
    protected global::System.Web.UI.WebControls.Label uxLabelEmail;
    protected global::Telerik.Web.UI.RadTextBox RadTextBoxEmail;
    protected global::System.Web.UI.WebControls.Label uxLabelOrgName;
    protected global::Telerik.Web.UI.RadTextBox RadTextBoxOrgName;
    protected global::System.Web.UI.WebControls.Label uxLabelStreet;
    protected global::Telerik.Web.UI.RadTextBox RadTextBoxStreet;
    protected global::System.Web.UI.WebControls.Label uxLabelCity;
    protected global::Telerik.Web.UI.RadTextBox RadTextBoxCity;
    protected global::System.Web.UI.WebControls.Label uxLabelRegion;
    protected global::Telerik.Web.UI.RadTextBox RadTextBoxRegion;
    protected global::System.Web.UI.WebControls.Label uxLabelPostcode;
    protected global::Telerik.Web.UI.RadTextBox RadTextBoxPostcode;
    protected global::System.Web.UI.WebControls.LinkButton nextHyperLink;
    protected global::System.Web.UI.WebControls.Button nextButton;
}
