/*
 * Lets a user choose either a global scope or one specific portal, and reports the choice as a
 * nullable portal id. During OnInit the portal id comes from the portalid query string or from the
 * request host, and the drop-down of all portals is filled and preselected. Page_Load on the first
 * request then sets visibility, enablement and translated labels. The hidden field hidId mirrors
 * the chosen portal id across postbacks, and Selected combines the radio list, the host check and
 * that field. With AutoPostBack on, a change to either list raises SelectionChanged.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using eShareLib;
using eShareLib.Data;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer.EntityClasses;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.Library;
using Zalrivex.Skyline.Translations;
using Zalrivex.Skyline.Web.Pages;
using Telerik.Web.UI;
using Website = Zalrivex.Skyline.Translations.Website;

namespace Zalrivex.Skyline.Web.Controls
{
  /// <summary>
  /// Event data carrying the portal id chosen in the selector, where null stands for the global
  /// option returned by Selected.
  /// </summary>
  public class SelectionChangedEventArgs : EventArgs
  {
    #region Fields

    private Guid? portalid;

    #endregion

    #region Properties

    public Guid? PortalId
    {
      get { return portalid; }
      set { portalid = value; }
    }

    #endregion

    public SelectionChangedEventArgs(Guid? portalid)
    {
      this.portalid = portalid;
    }
  }

  public partial class WebControls_PortalSelector : ControlBase
  {
    #region Methods

    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);

    public event SelectionChangedEventHandler SelectionChanged;

    private bool pnlShowSet;

    private string applicationame;
    public string ApplicationName
    {
        get { return applicationame; }
    }

    /// <summary>
    /// When set, every Page_Load points Membership and Roles at an application name derived from
    /// the selected portal's name.
    /// </summary>
    private bool setroleapplication = false;
    public bool SetRoleApplication
    {
        set { setroleapplication = value; }
    }

    private bool autopostback = false;
    public bool AutoPostBack
    {
      get { return autopostback; }
      set { autopostback = value; }
    }

    private string displaytype = "";
    public string DisplayType
    {
      get { return displaytype; }
      set { displaytype = value; }
    }

    private bool allownull = true;
    public bool AllowNull
    {
      get { return allownull; }
      set { allownull = value; }
    }

    public string SelectedPortalName
    {
        get { return DropDownList1.SelectedItem.Text; }
    }

    public string SelectedPortalId
    {
        get { return hidId.Value; }
    }

    /// <summary>
    /// Returns null only when nulls are allowed, the radio list is on "0" and isHost holds.
    /// Otherwise a non-host gets PortalId, or the Guid in hidId when PortalId is empty, and a host
    /// gets the drop-down selection.
    /// </summary>
    public Guid? Selected
    {
      get
      {
        if (allownull)
        {
          if (RadioButtonList1.SelectedItem.Value == "0")
          {
            if (isHost)
            {
              return null;
            }
          }
        }

        if (!isHost)
        {
            if (PortalId != Guid.Empty)
            {
                return PortalId;
            }
            return new Guid(hidId.Value);
        }
        return new Guid(DropDownList1.SelectedItem.Value);
      }
    }

    protected override void OnInit(System.EventArgs e)
    {
        base.OnInit(e);

        var id = this.Request.QueryString["portalid"];

        if (!string.IsNullOrEmpty(id))
        {
            this.PortalId = new Guid(id.ToString());
            // A query string id selects the portal-specific option at index 1 from the start.
            RadioButtonList1.SelectedIndex = 1;
        }
        else
        {
            this.PortalId = PortalManager.GetPortalId(Request.Url.Host,
                                                        Zalrivex.Skyline.Web.Pages.Global.GlobalWebsites);
        }

        // Calls the private DataBind below, so the drop-down is filled and preselected before
        // Page_Load reads it.
        this.DataBind();
    }

    protected override void Page_Load(object sender, System.EventArgs e)
    {
      if (!Page.IsPostBack)
      {
        // On first load hidId takes PortalId, replacing the value DataBind copied from the
        // drop-down.
        hidId.Value = PortalId.ToString();
        DropDownList1.AutoPostBack = autopostback;
        pnlShow.Visible = Zalrivex.Skyline.Web.Pages.Global.IsHost();

        pnlShowSet = true;
        RadioButtonList1.Visible = allownull;
        // The drop-down starts disabled when the global option is offered. A portalid query string
        // key that is present with an empty value enables it again.
        DropDownList1.Enabled = !allownull;
        var id = this.Request.QueryString["portalid"];

        if ((id != null) && ((string)id == String.Empty))
        {
            DropDownList1.Enabled = true;
        }

        RadioButtonList1.Items[0].Text = RadioButtonList1.Items[0].Text + " " + displaytype;
        RadioButtonList1.Items[1].Text = RadioButtonList1.Items[1].Text + " " + displaytype;
        CreateUi();
      }

      if (setroleapplication)
      {
          this.applicationame = Zalrivex.Skyline.EntityClasses.PortalEntity.ConvertPortalNameToMembershipApplicationName(DropDownList1.SelectedItem.Text);
          // These setters change the application name on the configured membership and role
          // providers, which are shared by the whole application and not just this request.
          System.Web.Security.Membership.ApplicationName = this.applicationame;
          System.Web.Security.Roles.ApplicationName = this.applicationame;
      }

      base.Page_Load(sender, e);
    }

    /// <summary>
    /// CreateUi
    /// </summary>
    private void CreateUi()
    {
        PortalSelectorTitle.Text = Website.PortalSelector;
        RadioButtonList1.Items[0].Text = Website.Global;
        RadioButtonList1.Items[1].Text = Website.PortalSpecific; 
    }

    private void DataBind()
    {
      DropDownList1.DataSource = PortalManager.GetAllPortals();
      DropDownList1.DataTextField = "PortalName";
      DropDownList1.DataValueField = "PortalId";
      DropDownList1.DataBind();

      // An explicit query string id wins over PortalId. An empty PortalId leaves the list's
      // default selection in place.
      if (Request.QueryString["portalid"] != null && Request.QueryString["portalid"] != string.Empty)
      {
        DropDownList1.Items.FindItemByValue(Request.QueryString["portalid"]).Selected = true;
      }
      else if (PortalId != System.Guid.Empty)
      {
          DropDownList1.Items.FindItemByValue(PortalId.ToString()).Selected = true;
      }
      hidId.Value = DropDownList1.SelectedItem.Value;
    }

    protected void RadioButtonList1_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Value "1" is the portal-specific option, and it is the only state in which the drop-down
      // can be changed.
      DropDownList1.Enabled = (RadioButtonList1.SelectedItem.Value == "1");
      if (autopostback)
      {
        SelectionChanged(this, new SelectionChangedEventArgs(Selected));
      }
    }

    protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (autopostback)
      {
        var id =
          new Guid(DropDownList1.SelectedItem.Value);

        if (SelectionChanged != null)
        {
          SelectionChanged(this, new SelectionChangedEventArgs(id));
        }
      }
      // hidId is updated whether or not the event fires, so SelectedPortalId and the non-host path
      // of Selected follow the drop-down.
      hidId.Value = DropDownList1.SelectedItem.Value;
    }

    #endregion
  }
}
