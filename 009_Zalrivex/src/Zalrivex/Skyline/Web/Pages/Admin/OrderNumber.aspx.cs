/*
 * Admin page for viewing and setting the last order number of the portal chosen in
 * PortalSelector1. A portal change loads that portal's current last order number from
 * OrderNumberManager into the textbox. A submit from the admin footer checks that the textbox
 * holds a whole number and saves it for the same portal. It then shows the saved label or the
 * prompt label.
 */
using System;
using System.Web;
using System.Web.SessionState;
using Zalrivex.Skyline.Web.Controls;
using Zalrivex.Skyline.Web.Pages;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.EntityClasses;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
  public partial class Admin_OrderNumber : AdminBasePage
  {
    
    protected override void OnInit(EventArgs e)
    {
      base.OnInit(e);
      AllowHosts = true;
      AllowPortalAdmins = true;
    }


    private void AdminFooter1_submit(object sender, submitEventArgs e)
    {
      string lastOrderNumber = LastOrderNumberTextbox.Text;
      int parsedOrderNumber;

      // An empty entry or text that is not a whole number shows a prompt.
      if (LastOrderNumberTextbox.Text == string.Empty || !int.TryParse(lastOrderNumber, out parsedOrderNumber))
      {
        this.MustEnterOrderNumberLabel.Visible = true;
        return;
      }

      // Saved against the portal selected at submit time, which may differ from the portal whose
      // number was loaded into the textbox.
      OrderNumberManager.AddOrderNumber(new Guid(PortalSelector1.Selected.ToString()), parsedOrderNumber);

      this.AllSavedLabel.Visible = true;
      this.MustEnterOrderNumberLabel.Visible = false;
    }


    protected void PortalSelector_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      // Overwrites any unsaved entry in the textbox with the stored value for the newly selected
      // portal.
      int lastOrderNumber = OrderNumberManager.GetLastOrderNumber(new Guid(PortalSelector1.Selected.ToString()));
      LastOrderNumberTextbox.Text = lastOrderNumber.ToString();
    }

    private void Translate()
    {
      LastOrderNumberLabel.Text = Translations.Website.LastOrderNumber;
      MustEnterOrderNumberLabel.Text = Translations.Website.MustEnterOrderNumber;
      AllSavedLabel.Text = Translations.Website.OrderNumberDetailsSaved;
    }
  }
}
