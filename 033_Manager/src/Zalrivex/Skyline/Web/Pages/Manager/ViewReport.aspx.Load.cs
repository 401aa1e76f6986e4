/*
 * On the first request only, the report viewer's captions are translated, the report-period list
 * is filled by the report data layer, and six export separators are added. Postbacks skip this
 * block, so the items are not added a second time.
 */
using System;
using Telerik.Web.UI;

namespace Zalrivex.Skyline.Web.Pages.Manager
{
    /// <summary>
    /// The first request of the report viewer: its captions, the report periods and the export
    /// separators that ExportButton_Click reads.
    /// </summary>
    public partial class Manager_ViewReport
    {
        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);
            if (!IsPostBack)
            {
                Translate();
                Zalrivex.Skyline.Report.DataLayer.Reports.BindDatePeriodsToDropDown(ReportPeriodDropDown);
                // Each item pairs a translated caption with a fixed value such as "Tab", so the
                // chosen separator does not depend on the display language.
                UxRadComboBoxSeparator.Items.Add(new RadComboBoxItem(Translations.Reports.Comma, "Comma"));
                UxRadComboBoxSeparator.Items.Add(new RadComboBoxItem(Translations.Reports.Semicolon, "Semicolon"));
                UxRadComboBoxSeparator.Items.Add(new RadComboBoxItem(Translations.Reports.Tab, "Tab"));
                UxRadComboBoxSeparator.Items.Add(new RadComboBoxItem(Translations.Reports.Colon, "Colon"));
                UxRadComboBoxSeparator.Items.Add(new RadComboBoxItem(Translations.Reports.NewLine, "NewLine"));
                UxRadComboBoxSeparator.Items.Add(new RadComboBoxItem(Translations.Reports.VerticalBar, "VerticalBar"));
            }
        }
    }
}
