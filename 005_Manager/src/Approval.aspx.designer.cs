public partial class Manager_Approval
{
    protected global::System.Web.UI.WebControls.HiddenField SLA1;

    protected global::System.Web.UI.WebControls.HiddenField SLA2;

    protected global::System.Web.UI.WebControls.HiddenField SLA3;

    protected global::Telerik.Web.UI.RadLabel UxApprovalTitle;

    protected global::Telerik.Web.UI.RadLabel UxLabelTotalApprovalTitle;

    protected global::Telerik.Web.UI.RadLabel UxLabelTotalApprovalCount;

    protected global::Telerik.Web.UI.RadLabel UxTotalApprovalLevel1Title;

    protected global::Telerik.Web.UI.RadLabel UxTotalApprovalLevel1Count;

    protected global::Telerik.Web.UI.RadLabel UxTotalApprovalLevel2Title;

    protected global::Telerik.Web.UI.RadLabel UxTotalApprovalLevel2Count;

    protected global::Telerik.Web.UI.RadLabel UxLabelTotalDeclinedTitle;

    protected global::Telerik.Web.UI.RadLabel UxLabelTotalDeclinedCount;

    protected global::Telerik.Web.UI.RadTabStrip RadTabStrip1;

    protected global::Telerik.Web.UI.RadGrid UxGridApprovers;

    protected global::Telerik.Web.UI.RadPageView level1;

    protected global::Telerik.Web.UI.RadGrid UxGridLevel2Approvers;

    protected global::Telerik.Web.UI.RadPageView Level2;

    protected global::Telerik.Web.UI.RadGrid UxGridDeclined;

    protected global::Telerik.Web.UI.RadPageView declined;

    protected global::Telerik.Web.UI.RadMultiPage RadMultiPage1;

    protected global::Telerik.Web.UI.RadLabel UxLabelRefresh;
}
