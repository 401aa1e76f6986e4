/*
 * Renders the values stored for one order line into a frame on the job ticket page. The stored
 * values for the order detail are loaded first, a frame div with a caption read from the portal's
 * configuration is added to the placeholder, and then each value is matched to its field
 * definition to pick the builder that draws it into the frame.
 */
using System;
using System.Linq;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.DatabaseLayer.HelperClasses;
using Zalrivex.Skyline.EntityFramework;

/// <summary>
/// The job ticket's additional fields: the values stored with the order line
/// (AdditionalFieldsOrders), each shown read-only by the Add* builder of its field's control type,
/// under the caption that the order options page uses.
/// </summary>
public partial class Printstation_Jobticket
{
    private void CreateAdditionalFields(Guid orderDetailId)
    {
        SkylineEntities context = GetEfContext();
        var orderFields = context.AdditionalFieldsOrders.Where(afo => afo.OrderDetailId == orderDetailId).ToList();
        // With no stored values the method returns before building anything, so the placeholder
        // gets no empty frame or caption.
        if (!orderFields.Any())
        {
            return;
        }

        var newDiv = new HtmlGenericControl("DIV");
        newDiv.Attributes.Add("class", "jdf-frame");

        var newInnerDiv = new HtmlGenericControl("DIV");
        newInnerDiv.Attributes.Add("class", "additional-fields-caption");
        newDiv.Controls.Add(newInnerDiv);

        var captionLabel = new Label();
        captionLabel.ID = "uxLabelAdditionalFieldsTitle";
        // The default caption is used only when the configuration lookup returns null.
        captionLabel.Text = ConfigHelper.GetConfigString("AddtionalFieldsHeading", PortalId, context) ?? "Additional Fields";
        captionLabel.CssClass += "caption additional-fields-caption";

        PlaceholderAdditionalFields.Controls.Add(newDiv);
        newInnerDiv.Controls.Add(captionLabel);

        foreach (var orderField in orderFields)
        {
            // Each stored value costs one definition query. If no definition is found, the value
            // still renders: as a textbox, with control id 0 unless the stored value carries its
            // own control id.
            AdditionalField definition = context.AdditionalFields.FirstOrDefault(af => af.AdditionalFieldId == orderField.AdditionalFieldId);
            var field = new AdditionalFields
            {
                ControlId = orderField.ControlId ?? (definition == null ? 0 : definition.ControlId),
                ControlType = definition == null ? "textbox" : definition.ControlType,
                Label = orderField.AdditionalFieldName,
                Value = orderField.AdditionalFieldValue
            };

            // Control types match exactly and case-sensitively, so a value such as "Numeric" falls
            // to the default textbox builder.
            switch (field.ControlType)
            {
                case "numeric":
                    AddNumericTextBox(newDiv, field);
                    break;
                case "MaskedTextBox":
                    AddMaskedTextBox(newDiv, field);
                    break;
                case "checkbox":
                    AddCheckBox(newDiv, field);
                    break;
                case "dropdown":
                    AddDropDown(newDiv, field);
                    break;
                case "multiline":
                    AddMultilineTextBox(newDiv, field);
                    break;
                case "date":
                    AddDatePicker(newDiv, field);
                    break;
                default:
                    AddTextBox(newDiv, field);
                    break;
            }
        }
    }
}
