/*
 * Manages prices in a control with five tabbed pages. It fetches a portal's products, media costs
 * for three printer types, priced options and custom option titles from Program.WebService on a
 * background worker, then fills scrolling flow panels with one row control per record. The Load
 * event starts that fetch, and its completion handler builds the rows on the UI thread, then hides
 * the loading overlay that CreateUi placed in the constructor. After that, radio buttons rebuild
 * one panel at a time: printer-type buttons refetch media on a new worker behind a waiting
 * overlay, and option buttons filter the already loaded Options array by type. Rows take
 * Program.AlternateRowColour on every other line, and each panel's Resize handler asks every row
 * to resize itself.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Zalrivex.Skyline.CostManager.PricingService;
using ProductCost = Zalrivex.Skyline.CostManager.PricingService.ProductCost;

namespace Zalrivex.Skyline.CostManager.Controls
{
    /// <summary>
    /// Holds the fetched arrays in fields so background workers can write them and UI-thread
    /// handlers can read them once each worker completes.
    /// </summary>
    public class CtrlLayout : UserControl
    {
        /// <summary>
        /// Filled in BwLoadDoWork and read only when the Price Type rows are built.
        /// </summary>
        private ProductCost[] Products;
        /// <summary>
        /// Media cost arrays for printer types 1, 2 and 3, in field order; each is refilled by its
        /// own worker when its printer button is checked, and the Test Pricing grid binds to
        /// whichever one is selected there.
        /// </summary>
        private MediaCosting[] MediaByPortalDigital;
        private MediaCosting[] MediaByPortalWide;
        private MediaCosting[] MediaByPortalOffset;
        /// <summary>
        /// Read once, in the load completion, to relabel the six custom document option buttons.
        /// </summary>
        private CustomOptionTitle[] CustomOptionTitles;
        /// <summary>
        /// Public and static, so one array is shared by every instance and by other classes;
        /// BwLoadDoWork is the only assignment, so the most recent load wins. Both filter methods
        /// and the Test Pricing grid read it.
        /// </summary>
        public static PricingOptions[] Options;

        

        /// <summary>
        /// Holds only the most recent waiting overlay; each printer switch creates one over
        /// radPanel2, and LoadDigital, LoadWide or LoadOffset removes it.
        /// </summary>
        private CtrlWaiting Ctrl;
        /// <summary>
        /// Built in code rather than in InitializeComponent so it can cover the Price Type page
        /// until the first load finishes or fails.
        /// </summary>
        private Telerik.WinControls.UI.RadPanel UxLoadingPanel;

        private System.ComponentModel.IContainer components = null;
        private Telerik.WinControls.UI.RadPageView UxPageView;
        private Telerik.WinControls.UI.RadPageViewPage UxPagePriceType;
        private Telerik.WinControls.UI.RadPageViewPage UxPageCostPerPage;
        private Telerik.WinControls.UI.RadPageViewPage UxPageCostPerDocument;
        private Telerik.WinControls.UI.RadPageViewPage UxPageCostPerOrder;
        private Telerik.WinControls.UI.RadPageViewPage UxPageTestPricing;
        private FlowLayoutPanel UxFlowPanel;
        private Telerik.WinControls.UI.RadLabel radLabel6;
        private Telerik.WinControls.UI.RadLabel radLabel5;
        private Telerik.WinControls.UI.RadLabel radLabel4;
        private Telerik.WinControls.UI.RadLabel radLabel3;
        private Telerik.WinControls.UI.RadLabel radLabel2;
        private Telerik.WinControls.UI.RadLabel radLabel1;
        private Telerik.WinControls.UI.RadPanel radPanel2;
        private Telerik.WinControls.UI.RadPanel radPanel1;
        private FlowLayoutPanel UxFlowPanelCostPerPage;
        private Telerik.WinControls.UI.RadLabel radLabel7;
        private Telerik.WinControls.UI.RadRadioButton UxRadioButtonOffset;
        private Telerik.WinControls.UI.RadRadioButton UxRadioButtonWide;
        private Telerik.WinControls.UI.RadRadioButton UxRadioButtonDigital;
        private Telerik.WinControls.UI.RadPanel radPanel3;
        private Telerik.WinControls.UI.RadLabel radLabel9;
        private Telerik.WinControls.UI.RadLabel radLabel10;
        private Telerik.WinControls.UI.RadPanel radPanel4;
        private Telerik.WinControls.UI.RadRadioButton UxCustomOption6;
        private Telerik.WinControls.UI.RadRadioButton UxCustomOption5;
        private Telerik.WinControls.UI.RadRadioButton UxCustomOption4;
        private Telerik.WinControls.UI.RadRadioButton UxCustomOption3;
        private Telerik.WinControls.UI.RadRadioButton UxCustomOption2;
        private Telerik.WinControls.UI.RadRadioButton UxCustomOption1;
        private Telerik.WinControls.UI.RadRadioButton radRadioButton6;
        private Telerik.WinControls.UI.RadRadioButton radRadioButton5;
        private Telerik.WinControls.UI.RadRadioButton radRadioButton4;
        private Telerik.WinControls.UI.RadRadioButton radRadioButton1;
        private Telerik.WinControls.UI.RadRadioButton radRadioButton2;
        private Telerik.WinControls.UI.RadRadioButton radRadioButton3;
        private Telerik.WinControls.UI.RadPanel radPanel5;
        private Telerik.WinControls.UI.RadLabel radLabel11;
        private FlowLayoutPanel UxFlowPerOrder;
        private Telerik.WinControls.UI.RadLabel radLabel12;
        private Telerik.WinControls.UI.RadPanel radPanel6;
        private Telerik.WinControls.UI.RadRadioButton radRadioButton13;
        private Telerik.WinControls.UI.RadRadioButton radRadioButton14;
        private Telerik.WinControls.UI.RadRadioButton radRadioButton15;
        private Telerik.WinControls.UI.RadRadioButton radRadioButton16;
        private Telerik.WinControls.UI.RadRadioButton radRadioButton17;
        private Telerik.WinControls.UI.RadRadioButton radRadioButton18;
        private Telerik.WinControls.UI.RadRadioButton radRadioButton23;
        private Telerik.WinControls.UI.RadRadioButton radRadioButton24;
        private FlowLayoutPanel UxFlowPerDoc;
        private Telerik.WinControls.UI.RadPanel radPanel8;
        private Telerik.WinControls.UI.RadPanel radPanel7;
        private Telerik.WinControls.UI.RadRadioButton radRadioButton19;
        private Telerik.WinControls.UI.RadRadioButton radRadioButton20;
        private Telerik.WinControls.UI.RadRadioButton radRadioButton21;
        private Telerik.WinControls.UI.RadGridView UxGridTesting;
        private Telerik.WinControls.UI.RadLabel radLabel17;
        private Telerik.WinControls.UI.RadLabel radLabel16;
        private Telerik.WinControls.UI.RadPanel radPanel10;
        private Telerik.WinControls.UI.RadLabel radLabel19;
        private Telerik.WinControls.UI.RadLabel radLabel14;
        private Telerik.WinControls.UI.RadLabel radLabel15;
        private Telerik.WinControls.UI.RadPanel radPanel9;
        private Telerik.WinControls.UI.RadLabel radLabel18;
        private Telerik.WinControls.UI.RadLabel radLabel13;
        private Telerik.WinControls.UI.RadLabel radLabel8;
        private Telerik.WinControls.UI.RadLabel radLabel21;
        private Telerik.WinControls.UI.RadLabel radLabel20;
        private Telerik.WinControls.UI.RadLabel radLabel23;
        private Telerik.WinControls.UI.RadLabel radLabel22;
        private Telerik.WinControls.UI.RadRadioButton radRadioButton22;
        private Telerik.WinControls.UI.RadLabel radLabel24;
        

        #region Form Methods
        /// <summary>
        /// Runs the initial fetch; created with the control and started from CtrlLayoutLoad.
        /// </summary>
        private System.ComponentModel.BackgroundWorker bwLoad = new System.ComponentModel.BackgroundWorker();

        public CtrlLayout()
        {
            InitializeComponent();
            DoubleBuffered = true;
            // The row colour is set on Program before CreateUi and before any row exists, so every
            // panel built later stripes with the colour that matches Program.GlobalProducts.
            if (Program.GlobalProducts)
            {
                Program.AlternateRowColour = Color.FromArgb(180, 255, 156);
            }
            else
            {
                Program.AlternateRowColour = Color.FromArgb(255, 240, 220);
            }
            // Selecting the Price Type page makes the loading overlay, which CreateUi adds to that
            // page, the first thing shown.
            UxPageView.SelectedPage = UxPagePriceType;
            CreateUi();
            Translate();

        }

        /// <summary>
        /// Gives the document header and Classes.Global.DocumentOptionTitle the binding text,
        /// matching radRadioButton3, which InitializeComponent checks by default; the order header
        /// gets the priority text to match radRadioButton24.
        /// </summary>
        public void Translate()
        {
            radLabel10.Text = Translations.Common.Binding; //moved to binding as default
            Classes.Global.DocumentOptionTitle = Translations.Common.Binding;
            radLabel12.Text = Translations.Common.Priority;
            
        }

        /// <summary>
        /// Subscribes both handlers and starts the worker; each call adds another pair of
        /// subscriptions, and the Load event wired in InitializeComponent is what calls it.
        /// </summary>
        public void CtrlLayoutLoad(object sender, EventArgs e)
        {
            bwLoad.WorkerReportsProgress = true;
            bwLoad.DoWork += BwLoadDoWork;
            bwLoad.RunWorkerCompleted += BwLoadRunWorkerCompleted;
            bwLoad.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on a worker thread, so it only assigns fields and touches no control. The six
        /// service calls run in sequence, and an exception in any of them skips the rest and
        /// reaches the completion handler as e.Error.
        /// </summary>
        private void BwLoadDoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            Products = Program.WebService.GetProductsByPortal(Program.PortalId);
            MediaByPortalDigital = Program.WebService.GetMediaByPortal(Program.PortalId,1);
            MediaByPortalWide = Program.WebService.GetMediaByPortal(Program.PortalId, 2);
            MediaByPortalOffset = Program.WebService.GetMediaByPortal(Program.PortalId, 3);
            Options = Program.WebService.GetOptionsByPortal(Program.PortalId);
            CustomOptionTitles = Program.WebService.GetCustomOptionTitles(Program.PortalId);
        }

        /// <summary>
        /// Runs on the UI thread once BwLoadDoWork ends. On error it hides the overlay, shows the
        /// message and returns with every panel left empty; otherwise it fills the pages and hides
        /// the overlay last.
        /// </summary>
        private void BwLoadRunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                UxLoadingPanel.Visible = false;
                MessageBox.Show(e.Error.Message);
                return;
            }
            // Hiding the panel and suspending its layout while rows are added keeps it from laying
            // out and repainting once per row.
            UxFlowPanel.Visible = false;
            UxFlowPanel.SuspendLayout();
            // i counts rows placed, so rows 0, 2 and 4 get the alternate colour while rows 1 and 3
            // keep the default.
            var i = 0;
            foreach (var p in Products)
            {
                var item = new Controls.Price_Type.CtrlPriceTypeItem();
                item.SetProductName(p.Name);
                item.ItemGuid = p.PricingProductId;
                item.SetPriceType(p.CalculatedPrice);
                item.SetPriceEach(p.PriceEach);
                item.SetMarkup(p.Markup);
                item.SetTaxRate(p.TaxRate);
                if (i % 2 == 0) { item.SetBackgroundColour(Program.AlternateRowColour); }
                UxFlowPanel.Controls.Add(item);
                // ResizeItem is called only after the row is in the panel.
                item.ResizeItem();
                i++;
            }
            
            UxFlowPanel.ResumeLayout();
            UxFlowPanel.Visible = true;

            // Digital media, printer type 1, fills the Cost Per Page panel at load because the
            // Digital button is the one checked by default; i restarts so striping begins at the
            // first media row.
            i= 0;
            foreach (var m in MediaByPortalDigital)
            {
                var item = new Controls.Media.CtrlMediaItem();
                item.SetMediaName(m.Name);
                item.MediaId = m.PricingMediaId;
                item.ControlId = m.ControlItemId;
                item.PrinterType = 1;
                item.SetColourDouble(m.ColourDoubleSided);
                item.SetColourSingle(m.ColourSingleSided);
                item.SetMonoDouble(m.MonoDoubleSided);
                item.SetMonoSingle(m.MonoSingleSided);
                item.SetMedia(m.MediaCost);
                item.SetLaminating(m.LaminatingCost);
                if (i % 2 == 0) { item.SetBackgroundColour(Program.AlternateRowColour); }
                // A row whose QtyTo differs from 2000000000 shows the banding icon; a row with
                // exactly that value does not.
                if (m.QtyTo != 2000000000) { item.ShowBandingIcon(); }
                UxFlowPanelCostPerPage.Controls.Add(item);
                item.ResizeItem();
                i++;
            }
            
            // Binding options, matched ignoring case, fill the Cost Per Document panel to agree
            // with the Binding button checked by default.
            i = 0;
            foreach (var v in Options)
            {
                if (v.Type.ToLower() == "binding")
                {
                    var item = new Controls.Media.CtrlOptions();

                    item.SetOptionName(v.Name);
                    item.SetElementId(v.ElementId);
                    item.SetElementValue(v.Value);
                    item.SetElementType(v.Type);
                    item.SetPrice(v.Price);

                    if (i % 2 == 0) { item.SetBackgroundColour(Program.AlternateRowColour); }
                    UxFlowPerDoc.Controls.Add(item);
                    item.ResizeItem();
                    i++;
                }
            }

            i = 0;
            foreach (var v in Options)
            {
                if (v.Type.ToLower() == "Priority")
                {
                    var item = new Controls.Media.CtrlOptions();

                    item.SetOptionName(v.Name);
                    item.SetElementId(v.ElementId);
                    item.SetElementValue(v.Value);
                    item.SetElementType(v.Type);
                    item.SetPrice(v.Price);

                    if (i % 2 == 0) { item.SetBackgroundColour(Program.AlternateRowColour); }
                    UxFlowPerOrder.Controls.Add(item);
                    item.ResizeItem();
                    i++;
                }
            }

            // Each title's ElementType picks one of the six custom document buttons; titles with
            // other types are ignored, and when two titles share a type the later one's text
            // stays.
            foreach (var t in CustomOptionTitles)
            {
                switch (t.ElementType)
                {
                    case "CustomDocumentOptions1":
                        UxCustomOption1.Text = t.Title;
                        break;
                    case "CustomDocumentOptions2":
                        UxCustomOption2.Text = t.Title;
                        break;
                    case "CustomDocumentOptions3":
                        UxCustomOption3.Text = t.Title;
                        break;
                    case "CustomDocumentOptions4":
                        UxCustomOption4.Text = t.Title;
                        break;
                    case "CustomDocumentOptions5":
                        UxCustomOption5.Text = t.Title;
                        break;
                    case "CustomDocumentOptions6":
                        UxCustomOption6.Text = t.Title;
                        break;
                }
            }

            // Clears and rebuilds the Cost Per Order panel with options whose type matches
            // Priority in any case, the order button checked by default.
            FilterOptionsPerOrder("Priority");
            // Hidden only after every panel is built, so the overlay stays up until all loaded
            // data is in place.
            UxLoadingPanel.Visible = false;
            
        }

        /// <summary>
        /// Collapsing the Test Pricing tab item removes it from the tab strip, though its grid and
        /// button handlers stay wired; the other tab captions are replaced with translations.
        /// </summary>
        private void CreateUi()
        {
            UxPageTestPricing.Item.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;

            UxPagePriceType.Text = Translations.PriceManager.PriceType;
            UxPageCostPerPage.Text = Translations.PriceManager.CostPerPage;
            UxPageCostPerDocument.Text = Translations.PriceManager.CostPerDocument;
            UxPageCostPerOrder.Text = Translations.PriceManager.CostPerOrder;
            UxPageTestPricing.Text = Translations.PriceManager.TestPricing;
        
            UxLoadingPanel = new Telerik.WinControls.UI.RadPanel();
            UxLoadingPanel.BackColor =Color.WhiteSmoke; 
            // The {loading} placeholder inside the markup text is replaced with the translated
            // loading word.
            UxLoadingPanel.Text = @"<html><size=16><color= Blue>{loading}</html>".Replace("{loading}", Translations.CostManager.Loading);
            UxLoadingPanel.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            UxLoadingPanel.Dock = System.Windows.Forms.DockStyle.Fill;

            // Docked to fill and brought to front, the panel covers the Price Type rows and
            // headers until BwLoadRunWorkerCompleted hides it.
            UxPagePriceType.Controls.Add(UxLoadingPanel);
            UxLoadingPanel.BringToFront();
        }




        #endregion

        /// <summary>
        /// The foreach casts every child to CtrlPriceTypeItem, so this panel must hold only that
        /// type; hiding and suspending layout keeps the resize pass from redrawing row by row.
        /// </summary>
        private void UxFlowPanelResize(object sender, EventArgs e)
        {
            UxFlowPanel.Visible = false;
            UxFlowPanel.SuspendLayout();
            foreach (Controls.Price_Type.CtrlPriceTypeItem item in UxFlowPanel.Controls)
            { item.ResizeItem(); }
            UxFlowPanel.ResumeLayout();
            UxFlowPanel.Visible = true;
        }
        /// <summary>
        /// Same pattern for the per-document panel, whose children must all be CtrlOptions.
        /// </summary>
        private void UxFlowPerDocResize(object sender, EventArgs e)
        {
            UxFlowPerDoc.Visible = false;
            UxFlowPerDoc.SuspendLayout();
            foreach (Controls.Media.CtrlOptions item in UxFlowPerDoc.Controls)
            { item.ResizeItem(); }
            UxFlowPerDoc.ResumeLayout();
            UxFlowPerDoc.Visible = true;
        }
        /// <summary>
        /// Same pattern for the media list, whose children must all be CtrlMediaItem; the waiting
        /// overlay is added to radPanel2, not here, so it is never among them.
        /// </summary>
        private void UxFlowPanelCostPerPageResize(object sender, EventArgs e)
        {
            UxFlowPanelCostPerPage.Visible = false;
            UxFlowPanelCostPerPage.SuspendLayout();
            foreach (Controls.Media.CtrlMediaItem item in UxFlowPanelCostPerPage.Controls)
            { item.ResizeItem(); }
            UxFlowPanelCostPerPage.ResumeLayout();
            UxFlowPanelCostPerPage.Visible = true;

        }
        /// <summary>
        /// Same pattern for the per-order panel, whose children must all be CtrlOptions.
        /// </summary>
        private void UxFlowPerOrderResize(object sender, EventArgs e)
        {
            UxFlowPerOrder.Visible = false;
            UxFlowPerOrder.SuspendLayout();
            foreach (Controls.Media.CtrlOptions item in UxFlowPerOrder.Controls)
            { item.ResizeItem(); }
            UxFlowPerOrder.ResumeLayout();
            UxFlowPerOrder.Visible = true;
        }


        /// <summary>
        /// ToggleStateChanged runs on a change in either direction, so the IsChecked test lets only
        /// the newly checked button set the header and rebuild the list.
        /// </summary>
        private void radRadioButton2_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            if (radRadioButton2.IsChecked == true)
            {
                radLabel10.Text =  Translations.Common.Stapling;
                // Keeps the shared Classes.Global title in step with the visible header each time
                // the document category changes.
                Classes.Global.DocumentOptionTitle = Translations.Common.Stapling;
                FilterOptionsPerDoc("stapling");
            }

        }
        /// <summary>
        /// Clears the per-document panel and rebuilds it from Options, keeping entries whose Type
        /// equals key ignoring case, sorted by Name. Stripes and ResizeItem follow the same pattern
        /// as the load.
        /// </summary>
        private void FilterOptionsPerDoc(string key)
        {
            UxFlowPerDoc.SuspendLayout();
            UxFlowPerDoc.Controls.Clear();
            var i = 0;
            var currentValue = string.Empty;
            foreach (var v in from o in Options where o.Type.ToLower() == key.ToLower() orderby o.Name select o)
            {
                // For custom document keys, a row is skipped when its Value equals that of the row
                // kept just before it. Since the list is sorted by Name, only neighbouring repeats
                // drop: values A, A, B, A give rows A, B, A.
                if (key.StartsWith("CustomDocumentOption"))
                {
                    if (currentValue == v.Value) continue;
                    currentValue = v.Value;
                }
            
                var item = new Controls.Media.CtrlOptions();

                item.SetOptionName(v.Name);
                item.SetElementId(v.ElementId);
                item.SetElementValue(v.Value);
                item.SetElementType(v.Type);
                item.SetPrice(v.Price);
                // The banding button is enabled only for custom document keys and disabled for the
                // fixed categories.
                item.EnableBandingButton(key.StartsWith("CustomDocumentOption"));

                if (i % 2 == 0) { item.SetBackgroundColour(Program.AlternateRowColour); }
                UxFlowPerDoc.Controls.Add(item);
                item.ResizeItem();
                i++;
            }

            UxFlowPerDoc.ResumeLayout();

        }

        /// <summary>
        /// Clears and rebuilds the per-order panel from Options in their original order, using the
        /// same case-insensitive type match but no sorting, no duplicate skipping and no banding
        /// button.
        /// </summary>
        private void FilterOptionsPerOrder(string key)
        {
            UxFlowPerOrder.SuspendLayout();
            UxFlowPerOrder.Controls.Clear();

            var i = 0;
            foreach (var v in Options)
            {
                if (v.Type.ToLower() == key.ToLower())
                {
                    var item = new Controls.Media.CtrlOptions();

                    item.SetOptionName(v.Name);
                    item.SetElementValue(v.Value);
                    item.SetElementType(v.Type);
                    item.SetElementId(v.ElementId);
                    item.SetPrice(v.Price);

                    if (i % 2 == 0) { item.SetBackgroundColour(Program.AlternateRowColour); }
                    UxFlowPerOrder.Controls.Add(item);
                    item.ResizeItem();
                    i++;
                }
            }
             
            UxFlowPerOrder.ResumeLayout();

            
        }

        private void radRadioButton3_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            if (radRadioButton3.IsChecked == true)
            {
                radLabel10.Text = Translations.Common.Binding;
                Classes.Global.DocumentOptionTitle = Translations.Common.Binding;
                FilterOptionsPerDoc("binding");
            }

        }

        private void radRadioButton1_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            if (radRadioButton1.IsChecked == true)
            {
                radLabel10.Text =  Translations.Common.HolePunching;
                Classes.Global.DocumentOptionTitle = Translations.Common.HolePunching;
                // The key is compared ignoring case, so its capitalisation here does not matter.
                FilterOptionsPerDoc("HolePunch");
            }

        }

        private void radRadioButton4_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            if (radRadioButton4.IsChecked == true)
            {
                radLabel10.Text =  Translations.Common.Folding;
                Classes.Global.DocumentOptionTitle = Translations.Common.Folding;
                FilterOptionsPerDoc("Folding");
            }

        }

        private void radRadioButton5_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            if (radRadioButton5.IsChecked == true)
            {
                radLabel10.Text =  Translations.Common.Scaling;
                Classes.Global.DocumentOptionTitle = Translations.Common.Scaling;
                FilterOptionsPerDoc("Scaling");
            }

        }

        /// <summary>
        /// This button is hidden by InitializeComponent; when checked, its header and the shared
        /// title come from the button's own text.
        /// </summary>
        private void radRadioButton6_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            if (radRadioButton6.IsChecked == true)
            {
                radLabel10.Text = radRadioButton6.Text;
                Classes.Global.DocumentOptionTitle = radRadioButton6.Text;
                FilterOptionsPerDoc("");
            }

        }

        /// <summary>
        /// Wired to UxCustomOption1, just as radRadioButton8 to radRadioButton12 are wired to
        /// UxCustomOption2 to 6. The header uses the button text, which the load may have replaced
        /// with a title from CustomOptionTitles.
        /// </summary>
        private void radRadioButton7_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            if (UxCustomOption1.IsChecked == true)
            {
                radLabel10.Text = UxCustomOption1.Text;
                Classes.Global.DocumentOptionTitle = UxCustomOption1.Text;
                FilterOptionsPerDoc("CustomDocumentOptions1");
            }

        }

        private void radRadioButton8_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            if (UxCustomOption2.IsChecked == true)
            {
                radLabel10.Text = UxCustomOption2.Text;
                Classes.Global.DocumentOptionTitle = UxCustomOption2.Text;
                FilterOptionsPerDoc("CustomDocumentOptions2");
            }

        }

        private void radRadioButton9_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            if (UxCustomOption3.IsChecked == true)
            {
                radLabel10.Text = UxCustomOption3.Text;
                Classes.Global.DocumentOptionTitle = UxCustomOption3.Text;
                FilterOptionsPerDoc("CustomDocumentOptions3");
            }
        }

        private void radRadioButton10_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            if (UxCustomOption4.IsChecked == true)
            {
                radLabel10.Text = UxCustomOption4.Text;
                Classes.Global.DocumentOptionTitle = UxCustomOption4.Text;
                FilterOptionsPerDoc("CustomDocumentOptions4");
            }
        }

        private void radRadioButton11_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            if (UxCustomOption5.IsChecked == true)
            {
                radLabel10.Text = UxCustomOption5.Text;
                Classes.Global.DocumentOptionTitle = UxCustomOption5.Text;
                FilterOptionsPerDoc("CustomDocumentOptions5");
            }
        }

        private void radRadioButton12_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            if (UxCustomOption6.IsChecked == true)
            {
                radLabel10.Text = UxCustomOption6.Text;
                Classes.Global.DocumentOptionTitle = UxCustomOption6.Text;
                FilterOptionsPerDoc("CustomDocumentOptions6");
            }
        }

        /// <summary>
        /// Order handlers only set radLabel12 and rebuild the order list; unlike the document
        /// handlers, they leave Classes.Global.DocumentOptionTitle alone.
        /// </summary>
        private void radRadioButton24_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            if (radRadioButton24.IsChecked == true)
            {
                radLabel12.Text =  Translations.Common.Priority;
                FilterOptionsPerOrder("Priority");
            }
        }

        private void radRadioButton23_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            if (radRadioButton23.IsChecked == true)
            {
                radLabel12.Text =  Translations.Common.Delivery;
                FilterOptionsPerOrder("DeliveryMethod");
            }
        }


        /// <summary>
        /// radRadioButton18 down to radRadioButton13, all hidden in InitializeComponent, map in
        /// reverse to CustomDeliveryOptions1 to 6, and each sets the fixed header Type.
        /// </summary>
        private void radRadioButton18_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            if (radRadioButton18.IsChecked == true)
            {
                radLabel12.Text = "Type";
                FilterOptionsPerOrder("CustomDeliveryOptions1");
            }
        }

        private void radRadioButton17_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            if (radRadioButton17.IsChecked == true)
            {
                radLabel12.Text = "Type";
                FilterOptionsPerOrder("CustomDeliveryOptions2");
            }
        }

        private void radRadioButton16_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            if (radRadioButton16.IsChecked == true)
            {
                radLabel12.Text = "Type";
                FilterOptionsPerOrder("CustomDeliveryOptions3");
            }
        }

        private void radRadioButton15_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            if (radRadioButton15.IsChecked == true)
            {
                radLabel12.Text = "Type";
                FilterOptionsPerOrder("CustomDeliveryOptions4");
            }
        }

        private void radRadioButton14_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            if (radRadioButton14.IsChecked == true)
            {
                radLabel12.Text = "Type";
                FilterOptionsPerOrder("CustomDeliveryOptions5");
            }
        }

        private void radRadioButton13_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            if (radRadioButton13.IsChecked == true)
            {
                radLabel12.Text = "Type";
                FilterOptionsPerOrder("CustomDeliveryOptions6");
            }
        }

        /// <summary>
        /// Disables the three printer buttons so no second fetch can start, hides the media list
        /// and covers radPanel2 with a new CtrlWaiting inset one pixel per side (a 792-wide panel
        /// gives 790). It then starts a new worker that refetches type 2 media before LoadWide
        /// rebuilds the rows.
        /// </summary>
        private void UxRadioButtonWide_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            if (UxRadioButtonWide.IsChecked == true)
            {
                EnableRadioButtons(false);
                UxFlowPanelCostPerPage.Visible = false;
                Ctrl = new CtrlWaiting();
                Ctrl.Location = new Point(1, 1);
                Ctrl.Width = radPanel2.Width - 2;
                Ctrl.Height = radPanel2.Height - 2;
                radPanel2.Controls.Add(Ctrl);
                Ctrl.BringToFront();

                var w = new System.ComponentModel.BackgroundWorker();
                w.DoWork += w_DoWork;
                w.RunWorkerCompleted += w_RunWorkerCompleted;
                w.RunWorkerAsync();

            }
        }


        /// <summary>
        /// Each DoWork and RunWorkerCompleted pair serves one printer type: DoWork refetches into
        /// its field on the worker thread, and the completion rebuilds the rows on the UI thread.
        /// </summary>
        private void d_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            LoadDigital();
        }

        private void d_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            MediaByPortalDigital = Program.WebService.GetMediaByPortal(Program.PortalId, 1);
        }

        private void w_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            LoadWide();
        }

        private void w_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            MediaByPortalWide = Program.WebService.GetMediaByPortal(Program.PortalId, 2);
        }

        private void o_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            LoadOffset();
        }

        private void o_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            MediaByPortalOffset = Program.WebService.GetMediaByPortal(Program.PortalId, 3);
        }

        /// <summary>
        /// Rebuilds the media list for printer type 1, stamping PrinterType 1 on every row. It then
        /// removes the waiting overlay, shows the list and re-enables the printer buttons, ending
        /// the lock set in the toggle handler.
        /// </summary>
        private void LoadDigital()
        {
            UxFlowPanelCostPerPage.Visible = false;
            var i = 0;
            UxFlowPanelCostPerPage.SuspendLayout();
            UxFlowPanelCostPerPage.Controls.Clear();
            foreach (var m in MediaByPortalDigital)
            {
                var item = new Controls.Media.CtrlMediaItem();
                item.SetMediaName(m.Name);
                item.MediaId = m.PricingMediaId;
                item.ControlId = m.ControlItemId;
                item.PrinterType = 1;
                item.SetColourDouble(m.ColourDoubleSided);
                item.SetColourSingle(m.ColourSingleSided);
                item.SetMonoDouble(m.MonoDoubleSided);
                item.SetMonoSingle(m.MonoSingleSided);
                item.SetMedia(m.MediaCost);
                item.SetLaminating(m.LaminatingCost);
                if (i % 2 == 0) { item.SetBackgroundColour(Program.AlternateRowColour); }
                if (m.QtyTo != 2000000000) { item.ShowBandingIcon(); }
                UxFlowPanelCostPerPage.Controls.Add(item);
                item.ResizeItem();
                i++;
            }
            
            UxFlowPanelCostPerPage.ResumeLayout();
            radPanel2.Controls.Remove(Ctrl);
            UxFlowPanelCostPerPage.Visible = true;
            EnableRadioButtons();
        }

        /// <summary>
        /// Same rebuild for printer type 2; the panel is already hidden by the Wide toggle handler,
        /// so it is not hidden again here.
        /// </summary>
        private void LoadWide()
        {
            var i = 0;
            UxFlowPanelCostPerPage.SuspendLayout();
            UxFlowPanelCostPerPage.Controls.Clear();
            foreach (var m in MediaByPortalWide)
            {
                var item = new Controls.Media.CtrlMediaItem();
                item.SetMediaName(m.Name);
                item.MediaId = m.PricingMediaId;
                item.ControlId = m.ControlItemId;
                item.PrinterType = 2;
                item.SetColourDouble(m.ColourDoubleSided);
                item.SetColourSingle(m.ColourSingleSided);
                item.SetMonoDouble(m.MonoDoubleSided);
                item.SetMonoSingle(m.MonoSingleSided);
                item.SetMedia(m.MediaCost);
                item.SetLaminating(m.LaminatingCost);
                if (i % 2 == 0) { item.SetBackgroundColour(Program.AlternateRowColour); }
                if (m.QtyTo != 2000000000) { item.ShowBandingIcon(); }
                UxFlowPanelCostPerPage.Controls.Add(item);
                item.ResizeItem();
            i++;
            }

            UxFlowPanelCostPerPage.ResumeLayout();
            radPanel2.Controls.Remove(Ctrl);
            UxFlowPanelCostPerPage.Visible = true;
            EnableRadioButtons();
        }

        /// <summary>
        /// Same rebuild for printer type 3, relying on the Offset toggle handler to have hidden the
        /// panel.
        /// </summary>
        private void LoadOffset()
        {
            var i = 0;
            UxFlowPanelCostPerPage.SuspendLayout();
            UxFlowPanelCostPerPage.Controls.Clear();
            foreach (var m in MediaByPortalOffset)
            {
                var item = new Controls.Media.CtrlMediaItem();
                item.SetMediaName(m.Name);
                item.MediaId = m.PricingMediaId;
                item.ControlId = m.ControlItemId;
                item.PrinterType = 3;
                item.SetColourDouble(m.ColourDoubleSided);
                item.SetColourSingle(m.ColourSingleSided);
                item.SetMonoDouble(m.MonoDoubleSided);
                item.SetMonoSingle(m.MonoSingleSided);
                item.SetMedia(m.MediaCost);
                item.SetLaminating(m.LaminatingCost);
                if (i % 2 == 0) { item.SetBackgroundColour(Program.AlternateRowColour); }
                if (m.QtyTo != 2000000000) { item.ShowBandingIcon(); }
                UxFlowPanelCostPerPage.Controls.Add(item);
                item.ResizeItem();
                i++;
            }

            UxFlowPanelCostPerPage.ResumeLayout();
            radPanel2.Controls.Remove(Ctrl);
            UxFlowPanelCostPerPage.Visible = true;
            EnableRadioButtons();
        }

        /// <summary>
        /// Mirrors the Wide handler, using d_DoWork and d_RunWorkerCompleted to refetch and rebuild
        /// type 1 media.
        /// </summary>
        private void UxRadioButtonDigitalToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            if (UxRadioButtonDigital.IsChecked == true)
            {
                EnableRadioButtons(false);
                UxFlowPanelCostPerPage.Visible = false;
                Ctrl = new CtrlWaiting();
                Ctrl.Location = new Point(1, 1);
                Ctrl.Width = radPanel2.Width - 2;
                Ctrl.Height = radPanel2.Height - 2;
                radPanel2.Controls.Add(Ctrl);
                Ctrl.BringToFront();

                var w = new System.ComponentModel.BackgroundWorker();
                w.DoWork += d_DoWork;
                w.RunWorkerCompleted += d_RunWorkerCompleted;
                w.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Mirrors the Wide handler, using o_DoWork and o_RunWorkerCompleted to refetch and rebuild
        /// type 3 media.
        /// </summary>
        private void UxRadioButtonOffsetToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            if (UxRadioButtonOffset.IsChecked == true)
            {
                EnableRadioButtons(false);
                UxFlowPanelCostPerPage.Visible = false;
                Ctrl = new CtrlWaiting();
                Ctrl.Location = new Point(1, 1);
                Ctrl.Width = radPanel2.Width - 2;
                Ctrl.Height = radPanel2.Height - 2;
                radPanel2.Controls.Add(Ctrl);
                Ctrl.BringToFront();

                var w = new System.ComponentModel.BackgroundWorker();
                w.DoWork += o_DoWork;
                w.RunWorkerCompleted += o_RunWorkerCompleted;
                w.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Binds the test grid straight to the array as last fetched, with no new service call.
        /// </summary>
        private void radRadioButton21_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            if (radRadioButton21.IsChecked == true)
            {
                UxGridTesting.DataSource = MediaByPortalDigital;
            }
        }

        private void UxPagePriceType_Paint(object sender, PaintEventArgs e)
        {

        }

        private void radRadioButton20_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            if (radRadioButton20.IsChecked == true)
            {
                UxGridTesting.DataSource = MediaByPortalWide;
            }
        }

        private void radRadioButton19_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            if (radRadioButton19.IsChecked == true)
            {
                UxGridTesting.DataSource = MediaByPortalOffset;
                UxGridTesting.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.None;
                // Column autosizing is switched off first so the fixed 200-pixel widths hold;
                // indexes 1 to 6 need the bound data to produce at least seven columns.
                UxGridTesting.Columns[1].Width = 200;
                UxGridTesting.Columns[1].MinWidth = 200;
                UxGridTesting.Columns[1].MaxWidth = 200;
                UxGridTesting.Columns[2].Width = 200;
                UxGridTesting.Columns[3].Width = 200;
                UxGridTesting.Columns[4].Width = 200;
                UxGridTesting.Columns[5].Width = 200;
                UxGridTesting.Columns[6].Width = 200;
                

            }
        }

        /// <summary>
        /// The default true re-enables the three printer buttons; passing false locks them while a
        /// media fetch runs.
        /// </summary>
        private void EnableRadioButtons(bool enable = true)
        {
            UxRadioButtonDigital.Enabled = enable;
            UxRadioButtonOffset.Enabled = enable;
            UxRadioButtonWide.Enabled = enable;
        }

        private void radRadioButton22_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            if (radRadioButton22.IsChecked == true)
            {
                // Binds the grid to the shared static Options array, whichever instance loaded it
                // last.
                UxGridTesting.DataSource = Options;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here; the base call handles the rest of
            // the control's teardown.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree for the five pages and sets their layout, fonts and default
        /// texts. It checks Digital, Binding, Priority and the test Digital button by default, and
        /// wires every ToggleStateChanged, Resize and Load handler. BeginInit/EndInit and suspended
        /// layout wrap the work so the controls finish initialising together.
        /// </summary>
        private void InitializeComponent()
        {
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            this.UxPageView = new Telerik.WinControls.UI.RadPageView();
            this.UxPagePriceType = new Telerik.WinControls.UI.RadPageViewPage();
            this.radLabel24 = new Telerik.WinControls.UI.RadLabel();
            this.UxFlowPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.radLabel6 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel5 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel4 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel3 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.UxPageCostPerPage = new Telerik.WinControls.UI.RadPageViewPage();
            this.radPanel2 = new Telerik.WinControls.UI.RadPanel();
            this.radLabel21 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel20 = new Telerik.WinControls.UI.RadLabel();
            this.radPanel10 = new Telerik.WinControls.UI.RadPanel();
            this.radLabel23 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel19 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel14 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel15 = new Telerik.WinControls.UI.RadLabel();
            this.radPanel9 = new Telerik.WinControls.UI.RadPanel();
            this.radLabel22 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel18 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel13 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel8 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel17 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel16 = new Telerik.WinControls.UI.RadLabel();
            this.UxFlowPanelCostPerPage = new System.Windows.Forms.FlowLayoutPanel();
            this.radLabel7 = new Telerik.WinControls.UI.RadLabel();
            this.radPanel1 = new Telerik.WinControls.UI.RadPanel();
            this.UxRadioButtonOffset = new Telerik.WinControls.UI.RadRadioButton();
            this.UxRadioButtonWide = new Telerik.WinControls.UI.RadRadioButton();
            this.UxRadioButtonDigital = new Telerik.WinControls.UI.RadRadioButton();
            this.UxPageCostPerDocument = new Telerik.WinControls.UI.RadPageViewPage();
            this.radPanel3 = new Telerik.WinControls.UI.RadPanel();
            this.UxFlowPerDoc = new System.Windows.Forms.FlowLayoutPanel();
            this.radLabel9 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel10 = new Telerik.WinControls.UI.RadLabel();
            this.radPanel4 = new Telerik.WinControls.UI.RadPanel();
            this.UxCustomOption6 = new Telerik.WinControls.UI.RadRadioButton();
            this.UxCustomOption5 = new Telerik.WinControls.UI.RadRadioButton();
            this.UxCustomOption4 = new Telerik.WinControls.UI.RadRadioButton();
            this.UxCustomOption3 = new Telerik.WinControls.UI.RadRadioButton();
            this.UxCustomOption2 = new Telerik.WinControls.UI.RadRadioButton();
            this.UxCustomOption1 = new Telerik.WinControls.UI.RadRadioButton();
            this.radRadioButton6 = new Telerik.WinControls.UI.RadRadioButton();
            this.radRadioButton5 = new Telerik.WinControls.UI.RadRadioButton();
            this.radRadioButton4 = new Telerik.WinControls.UI.RadRadioButton();
            this.radRadioButton1 = new Telerik.WinControls.UI.RadRadioButton();
            this.radRadioButton2 = new Telerik.WinControls.UI.RadRadioButton();
            this.radRadioButton3 = new Telerik.WinControls.UI.RadRadioButton();
            this.UxPageCostPerOrder = new Telerik.WinControls.UI.RadPageViewPage();
            this.radPanel5 = new Telerik.WinControls.UI.RadPanel();
            this.radLabel11 = new Telerik.WinControls.UI.RadLabel();
            this.UxFlowPerOrder = new System.Windows.Forms.FlowLayoutPanel();
            this.radLabel12 = new Telerik.WinControls.UI.RadLabel();
            this.radPanel6 = new Telerik.WinControls.UI.RadPanel();
            this.radRadioButton13 = new Telerik.WinControls.UI.RadRadioButton();
            this.radRadioButton14 = new Telerik.WinControls.UI.RadRadioButton();
            this.radRadioButton15 = new Telerik.WinControls.UI.RadRadioButton();
            this.radRadioButton16 = new Telerik.WinControls.UI.RadRadioButton();
            this.radRadioButton17 = new Telerik.WinControls.UI.RadRadioButton();
            this.radRadioButton18 = new Telerik.WinControls.UI.RadRadioButton();
            this.radRadioButton23 = new Telerik.WinControls.UI.RadRadioButton();
            this.radRadioButton24 = new Telerik.WinControls.UI.RadRadioButton();
            this.UxPageTestPricing = new Telerik.WinControls.UI.RadPageViewPage();
            this.radPanel8 = new Telerik.WinControls.UI.RadPanel();
            this.UxGridTesting = new Telerik.WinControls.UI.RadGridView();
            this.radPanel7 = new Telerik.WinControls.UI.RadPanel();
            this.radRadioButton22 = new Telerik.WinControls.UI.RadRadioButton();
            this.radRadioButton19 = new Telerik.WinControls.UI.RadRadioButton();
            this.radRadioButton20 = new Telerik.WinControls.UI.RadRadioButton();
            this.radRadioButton21 = new Telerik.WinControls.UI.RadRadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.UxPageView)).BeginInit();
            this.UxPageView.SuspendLayout();
            this.UxPagePriceType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            this.UxPageCostPerPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radPanel2)).BeginInit();
            this.radPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPanel10)).BeginInit();
            this.radPanel10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPanel9)).BeginInit();
            this.radPanel9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPanel1)).BeginInit();
            this.radPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UxRadioButtonOffset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxRadioButtonWide)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxRadioButtonDigital)).BeginInit();
            this.UxPageCostPerDocument.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radPanel3)).BeginInit();
            this.radPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPanel4)).BeginInit();
            this.radPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UxCustomOption6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxCustomOption5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxCustomOption4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxCustomOption3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxCustomOption2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxCustomOption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radRadioButton6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radRadioButton5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radRadioButton4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radRadioButton1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radRadioButton2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radRadioButton3)).BeginInit();
            this.UxPageCostPerOrder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radPanel5)).BeginInit();
            this.radPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPanel6)).BeginInit();
            this.radPanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radRadioButton13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radRadioButton14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radRadioButton15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radRadioButton16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radRadioButton17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radRadioButton18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radRadioButton23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radRadioButton24)).BeginInit();
            this.UxPageTestPricing.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radPanel8)).BeginInit();
            this.radPanel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UxGridTesting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxGridTesting.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPanel7)).BeginInit();
            this.radPanel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radRadioButton22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radRadioButton19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radRadioButton20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radRadioButton21)).BeginInit();
            this.SuspendLayout();
            // 
            // UxPageView
            // 
            this.UxPageView.Controls.Add(this.UxPagePriceType);
            this.UxPageView.Controls.Add(this.UxPageCostPerPage);
            this.UxPageView.Controls.Add(this.UxPageCostPerDocument);
            this.UxPageView.Controls.Add(this.UxPageCostPerOrder);
            this.UxPageView.Controls.Add(this.UxPageTestPricing);
            this.UxPageView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.UxPageView.Location = new System.Drawing.Point(0, 0);
            this.UxPageView.Name = "UxPageView";
            this.UxPageView.SelectedPage = this.UxPagePriceType;
            this.UxPageView.Size = new System.Drawing.Size(977, 722);
            this.UxPageView.TabIndex = 0;
            ((Telerik.WinControls.UI.RadPageViewStripElement)(this.UxPageView.GetChildAt(0))).StripButtons = Telerik.WinControls.UI.StripViewButtons.All;
            // 
            // UxPagePriceType
            // 
            this.UxPagePriceType.BackColor = System.Drawing.Color.Gainsboro;
            this.UxPagePriceType.Controls.Add(this.radLabel24);
            this.UxPagePriceType.Controls.Add(this.UxFlowPanel);
            this.UxPagePriceType.Controls.Add(this.radLabel6);
            this.UxPagePriceType.Controls.Add(this.radLabel5);
            this.UxPagePriceType.Controls.Add(this.radLabel4);
            this.UxPagePriceType.Controls.Add(this.radLabel3);
            this.UxPagePriceType.Controls.Add(this.radLabel2);
            this.UxPagePriceType.Controls.Add(this.radLabel1);
            this.UxPagePriceType.ItemSize = new System.Drawing.SizeF(67F, 28F);
            this.UxPagePriceType.Location = new System.Drawing.Point(10, 37);
            this.UxPagePriceType.Name = "UxPagePriceType";
            this.UxPagePriceType.Size = new System.Drawing.Size(956, 674);
            this.UxPagePriceType.Text = "Price Type";
            this.UxPagePriceType.Paint += new System.Windows.Forms.PaintEventHandler(this.UxPagePriceType_Paint);
            // 
            // radLabel24
            // 
            this.radLabel24.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radLabel24.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.radLabel24.Location = new System.Drawing.Point(407, 3);
            this.radLabel24.Name = "radLabel24";
            this.radLabel24.Size = new System.Drawing.Size(54, 18);
            this.radLabel24.TabIndex = 4;
            this.radLabel24.Text = "Price List";
            this.radLabel24.Visible = false;
            // 
            // UxFlowPanel
            // 
            this.UxFlowPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.UxFlowPanel.AutoScroll = true;
            this.UxFlowPanel.BackColor = System.Drawing.Color.White;
            this.UxFlowPanel.Location = new System.Drawing.Point(0, 27);
            this.UxFlowPanel.Name = "UxFlowPanel";
            this.UxFlowPanel.Size = new System.Drawing.Size(953, 644);
            this.UxFlowPanel.TabIndex = 0;
            this.UxFlowPanel.Resize += new System.EventHandler(this.UxFlowPanelResize);
            // 
            // radLabel6
            // 
            this.radLabel6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radLabel6.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.radLabel6.Location = new System.Drawing.Point(753, 3);
            this.radLabel6.Name = "radLabel6";
            this.radLabel6.Size = new System.Drawing.Size(62, 18);
            this.radLabel6.TabIndex = 3;
            this.radLabel6.Text = "Tax rate %";
            // 
            // radLabel5
            // 
            this.radLabel5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radLabel5.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.radLabel5.Location = new System.Drawing.Point(685, 3);
            this.radLabel5.Name = "radLabel5";
            this.radLabel5.Size = new System.Drawing.Size(62, 18);
            this.radLabel5.TabIndex = 3;
            this.radLabel5.Text = "Setup cost";
            // 
            // radLabel4
            // 
            this.radLabel4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radLabel4.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.radLabel4.Location = new System.Drawing.Point(613, 3);
            this.radLabel4.Name = "radLabel4";
            this.radLabel4.Size = new System.Drawing.Size(60, 18);
            this.radLabel4.TabIndex = 3;
            this.radLabel4.Text = "Price each";
            // 
            // radLabel3
            // 
            this.radLabel3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radLabel3.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.radLabel3.Location = new System.Drawing.Point(537, 3);
            this.radLabel3.Name = "radLabel3";
            this.radLabel3.Size = new System.Drawing.Size(64, 18);
            this.radLabel3.TabIndex = 3;
            this.radLabel3.Text = "Fixed price";
            // 
            // radLabel2
            // 
            this.radLabel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radLabel2.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.radLabel2.Location = new System.Drawing.Point(469, 3);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.Size = new System.Drawing.Size(62, 18);
            this.radLabel2.TabIndex = 2;
            this.radLabel2.Text = "Calculated";
            // 
            // radLabel1
            // 
            this.radLabel1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.radLabel1.Location = new System.Drawing.Point(3, 3);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(81, 18);
            this.radLabel1.TabIndex = 1;
            this.radLabel1.Text = "Product name";
            // 
            // UxPageCostPerPage
            // 
            this.UxPageCostPerPage.Controls.Add(this.radPanel2);
            this.UxPageCostPerPage.Controls.Add(this.radPanel1);
            this.UxPageCostPerPage.ItemSize = new System.Drawing.SizeF(86F, 28F);
            this.UxPageCostPerPage.Location = new System.Drawing.Point(10, 37);
            this.UxPageCostPerPage.Name = "UxPageCostPerPage";
            this.UxPageCostPerPage.Size = new System.Drawing.Size(956, 674);
            this.UxPageCostPerPage.Text = "Cost Per Page";
            // 
            // radPanel2
            // 
            this.radPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.radPanel2.BackColor = System.Drawing.Color.White;
            this.radPanel2.Controls.Add(this.radLabel21);
            this.radPanel2.Controls.Add(this.radLabel20);
            this.radPanel2.Controls.Add(this.radPanel10);
            this.radPanel2.Controls.Add(this.radPanel9);
            this.radPanel2.Controls.Add(this.radLabel17);
            this.radPanel2.Controls.Add(this.radLabel16);
            this.radPanel2.Controls.Add(this.UxFlowPanelCostPerPage);
            this.radPanel2.Controls.Add(this.radLabel7);
            this.radPanel2.Location = new System.Drawing.Point(158, 3);
            this.radPanel2.Name = "radPanel2";
            this.radPanel2.Size = new System.Drawing.Size(792, 661);
            this.radPanel2.TabIndex = 1;
            // 
            // radLabel21
            // 
            this.radLabel21.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radLabel21.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.radLabel21.Location = new System.Drawing.Point(543, 24);
            this.radLabel21.Name = "radLabel21";
            this.radLabel21.Size = new System.Drawing.Size(61, 18);
            this.radLabel21.TabIndex = 13;
            this.radLabel21.Text = "(Optional)";
            // 
            // radLabel20
            // 
            this.radLabel20.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radLabel20.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.radLabel20.Location = new System.Drawing.Point(609, 24);
            this.radLabel20.Name = "radLabel20";
            this.radLabel20.Size = new System.Drawing.Size(61, 18);
            this.radLabel20.TabIndex = 12;
            this.radLabel20.Text = "(Optional)";
            // 
            // radPanel10
            // 
            this.radPanel10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radPanel10.BackColor = System.Drawing.Color.Gainsboro;
            this.radPanel10.Controls.Add(this.radLabel23);
            this.radPanel10.Controls.Add(this.radLabel19);
            this.radPanel10.Controls.Add(this.radLabel14);
            this.radPanel10.Controls.Add(this.radLabel15);
            this.radPanel10.Location = new System.Drawing.Point(353, 3);
            this.radPanel10.Name = "radPanel10";
            this.radPanel10.Size = new System.Drawing.Size(183, 50);
            this.radPanel10.TabIndex = 11;
            // 
            // radLabel23
            // 
            this.radLabel23.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radLabel23.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.radLabel23.Location = new System.Drawing.Point(83, 28);
            this.radLabel23.Name = "radLabel23";
            this.radLabel23.Size = new System.Drawing.Size(10, 18);
            this.radLabel23.TabIndex = 10;
            this.radLabel23.Text = "|";
            // 
            // radLabel19
            // 
            this.radLabel19.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radLabel19.BackColor = System.Drawing.Color.Transparent;
            this.radLabel19.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.radLabel19.Location = new System.Drawing.Point(6, 3);
            this.radLabel19.Name = "radLabel19";
            this.radLabel19.Size = new System.Drawing.Size(174, 18);
            this.radLabel19.TabIndex = 9;
            this.radLabel19.Text = "Monochrome printing per page";
            // 
            // radLabel14
            // 
            this.radLabel14.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radLabel14.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.radLabel14.Location = new System.Drawing.Point(93, 28);
            this.radLabel14.Name = "radLabel14";
            this.radLabel14.Size = new System.Drawing.Size(70, 18);
            this.radLabel14.TabIndex = 7;
            this.radLabel14.Text = "Single sided";
            // 
            // radLabel15
            // 
            this.radLabel15.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radLabel15.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.radLabel15.Location = new System.Drawing.Point(3, 28);
            this.radLabel15.Name = "radLabel15";
            this.radLabel15.Size = new System.Drawing.Size(76, 18);
            this.radLabel15.TabIndex = 6;
            this.radLabel15.Text = "Double sided";
            // 
            // radPanel9
            // 
            this.radPanel9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radPanel9.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.radPanel9.Controls.Add(this.radLabel22);
            this.radPanel9.Controls.Add(this.radLabel18);
            this.radPanel9.Controls.Add(this.radLabel13);
            this.radPanel9.Controls.Add(this.radLabel8);
            this.radPanel9.Location = new System.Drawing.Point(160, 3);
            this.radPanel9.Name = "radPanel9";
            this.radPanel9.Size = new System.Drawing.Size(187, 50);
            this.radPanel9.TabIndex = 10;
            // 
            // radLabel22
            // 
            this.radLabel22.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radLabel22.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.radLabel22.Location = new System.Drawing.Point(94, 26);
            this.radLabel22.Name = "radLabel22";
            this.radLabel22.Size = new System.Drawing.Size(10, 18);
            this.radLabel22.TabIndex = 9;
            this.radLabel22.Text = "|";
            // 
            // radLabel18
            // 
            this.radLabel18.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radLabel18.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.radLabel18.Location = new System.Drawing.Point(13, 3);
            this.radLabel18.Name = "radLabel18";
            this.radLabel18.Size = new System.Drawing.Size(138, 18);
            this.radLabel18.TabIndex = 8;
            this.radLabel18.Text = "Colour printing per page";
            // 
            // radLabel13
            // 
            this.radLabel13.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radLabel13.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.radLabel13.Location = new System.Drawing.Point(102, 28);
            this.radLabel13.Name = "radLabel13";
            this.radLabel13.Size = new System.Drawing.Size(70, 18);
            this.radLabel13.TabIndex = 7;
            this.radLabel13.Text = "Single sided";
            // 
            // radLabel8
            // 
            this.radLabel8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radLabel8.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.radLabel8.Location = new System.Drawing.Point(4, 28);
            this.radLabel8.Name = "radLabel8";
            this.radLabel8.Size = new System.Drawing.Size(76, 18);
            this.radLabel8.TabIndex = 6;
            this.radLabel8.Text = "Double sided";
            // 
            // radLabel17
            // 
            this.radLabel17.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radLabel17.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.radLabel17.Location = new System.Drawing.Point(608, 3);
            this.radLabel17.Name = "radLabel17";
            this.radLabel17.Size = new System.Drawing.Size(66, 18);
            this.radLabel17.TabIndex = 9;
            this.radLabel17.Text = "Laminating";
            // 
            // radLabel16
            // 
            this.radLabel16.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radLabel16.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.radLabel16.Location = new System.Drawing.Point(543, 3);
            this.radLabel16.Name = "radLabel16";
            this.radLabel16.Size = new System.Drawing.Size(64, 18);
            this.radLabel16.TabIndex = 8;
            this.radLabel16.Text = "Media cost";
            // 
            // UxFlowPanelCostPerPage
            // 
            this.UxFlowPanelCostPerPage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.UxFlowPanelCostPerPage.AutoScroll = true;
            this.UxFlowPanelCostPerPage.BackColor = System.Drawing.Color.White;
            this.UxFlowPanelCostPerPage.Location = new System.Drawing.Point(3, 56);
            this.UxFlowPanelCostPerPage.Name = "UxFlowPanelCostPerPage";
            this.UxFlowPanelCostPerPage.Padding = new System.Windows.Forms.Padding(0, 0, 50, 0);
            this.UxFlowPanelCostPerPage.Size = new System.Drawing.Size(786, 602);
            this.UxFlowPanelCostPerPage.TabIndex = 2;
            this.UxFlowPanelCostPerPage.Resize += new System.EventHandler(this.UxFlowPanelCostPerPageResize);
            // 
            // radLabel7
            // 
            this.radLabel7.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.radLabel7.Location = new System.Drawing.Point(3, 3);
            this.radLabel7.Name = "radLabel7";
            this.radLabel7.Size = new System.Drawing.Size(74, 18);
            this.radLabel7.TabIndex = 0;
            this.radLabel7.Text = "Media Name";
            // 
            // radPanel1
            // 
            this.radPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.radPanel1.BackColor = System.Drawing.Color.White;
            this.radPanel1.Controls.Add(this.UxRadioButtonOffset);
            this.radPanel1.Controls.Add(this.UxRadioButtonWide);
            this.radPanel1.Controls.Add(this.UxRadioButtonDigital);
            this.radPanel1.Location = new System.Drawing.Point(3, 3);
            this.radPanel1.Name = "radPanel1";
            this.radPanel1.Size = new System.Drawing.Size(149, 661);
            this.radPanel1.TabIndex = 0;
            // 
            // UxRadioButtonOffset
            // 
            this.UxRadioButtonOffset.Location = new System.Drawing.Point(16, 94);
            this.UxRadioButtonOffset.Name = "UxRadioButtonOffset";
            this.UxRadioButtonOffset.Size = new System.Drawing.Size(50, 18);
            this.UxRadioButtonOffset.TabIndex = 2;
            this.UxRadioButtonOffset.Text = "Offset";
            this.UxRadioButtonOffset.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.UxRadioButtonOffsetToggleStateChanged);
            // 
            // UxRadioButtonWide
            // 
            this.UxRadioButtonWide.Location = new System.Drawing.Point(16, 59);
            this.UxRadioButtonWide.Name = "UxRadioButtonWide";
            this.UxRadioButtonWide.Size = new System.Drawing.Size(83, 18);
            this.UxRadioButtonWide.TabIndex = 1;
            this.UxRadioButtonWide.Text = "Wide format";
            this.UxRadioButtonWide.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.UxRadioButtonWide_ToggleStateChanged);
            // 
            // UxRadioButtonDigital
            // 
            this.UxRadioButtonDigital.CheckState = System.Windows.Forms.CheckState.Checked;
            this.UxRadioButtonDigital.Location = new System.Drawing.Point(16, 24);
            this.UxRadioButtonDigital.Name = "UxRadioButtonDigital";
            this.UxRadioButtonDigital.Size = new System.Drawing.Size(89, 18);
            this.UxRadioButtonDigital.TabIndex = 0;
            this.UxRadioButtonDigital.Text = "Digital Printer";
            this.UxRadioButtonDigital.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            this.UxRadioButtonDigital.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.UxRadioButtonDigitalToggleStateChanged);
            // 
            // UxPageCostPerDocument
            // 
            this.UxPageCostPerDocument.Controls.Add(this.radPanel3);
            this.UxPageCostPerDocument.Controls.Add(this.radPanel4);
            this.UxPageCostPerDocument.ItemSize = new System.Drawing.SizeF(113F, 28F);
            this.UxPageCostPerDocument.Location = new System.Drawing.Point(10, 37);
            this.UxPageCostPerDocument.Name = "UxPageCostPerDocument";
            this.UxPageCostPerDocument.Size = new System.Drawing.Size(956, 674);
            this.UxPageCostPerDocument.Text = "Cost Per Document";
            // 
            // radPanel3
            // 
            this.radPanel3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.radPanel3.BackColor = System.Drawing.Color.Gainsboro;
            this.radPanel3.Controls.Add(this.UxFlowPerDoc);
            this.radPanel3.Controls.Add(this.radLabel9);
            this.radPanel3.Controls.Add(this.radLabel10);
            this.radPanel3.Location = new System.Drawing.Point(158, 3);
            this.radPanel3.Name = "radPanel3";
            this.radPanel3.Size = new System.Drawing.Size(794, 668);
            this.radPanel3.TabIndex = 3;
            // 
            // UxFlowPerDoc
            // 
            this.UxFlowPerDoc.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.UxFlowPerDoc.AutoScroll = true;
            this.UxFlowPerDoc.BackColor = System.Drawing.Color.White;
            this.UxFlowPerDoc.Location = new System.Drawing.Point(3, 27);
            this.UxFlowPerDoc.Name = "UxFlowPerDoc";
            this.UxFlowPerDoc.Size = new System.Drawing.Size(788, 638);
            this.UxFlowPerDoc.TabIndex = 5;
            this.UxFlowPerDoc.Resize += new System.EventHandler(this.UxFlowPerDocResize);
            // 
            // radLabel9
            // 
            this.radLabel9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radLabel9.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.radLabel9.Location = new System.Drawing.Point(689, 3);
            this.radLabel9.Name = "radLabel9";
            this.radLabel9.Size = new System.Drawing.Size(32, 18);
            this.radLabel9.TabIndex = 4;
            this.radLabel9.Text = "Price";
            // 
            // radLabel10
            // 
            this.radLabel10.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.radLabel10.Location = new System.Drawing.Point(3, 3);
            this.radLabel10.Name = "radLabel10";
            this.radLabel10.Size = new System.Drawing.Size(32, 18);
            this.radLabel10.TabIndex = 3;
            this.radLabel10.Text = "Type";
            // 
            // radPanel4
            // 
            this.radPanel4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.radPanel4.BackColor = System.Drawing.Color.White;
            this.radPanel4.Controls.Add(this.UxCustomOption6);
            this.radPanel4.Controls.Add(this.UxCustomOption5);
            this.radPanel4.Controls.Add(this.UxCustomOption4);
            this.radPanel4.Controls.Add(this.UxCustomOption3);
            this.radPanel4.Controls.Add(this.UxCustomOption2);
            this.radPanel4.Controls.Add(this.UxCustomOption1);
            this.radPanel4.Controls.Add(this.radRadioButton6);
            this.radPanel4.Controls.Add(this.radRadioButton5);
            this.radPanel4.Controls.Add(this.radRadioButton4);
            this.radPanel4.Controls.Add(this.radRadioButton1);
            this.radPanel4.Controls.Add(this.radRadioButton2);
            this.radPanel4.Controls.Add(this.radRadioButton3);
            this.radPanel4.Location = new System.Drawing.Point(3, 3);
            this.radPanel4.Name = "radPanel4";
            this.radPanel4.Size = new System.Drawing.Size(149, 668);
            this.radPanel4.TabIndex = 2;
            // 
            // UxCustomOption6
            // 
            this.UxCustomOption6.AutoSize = false;
            this.UxCustomOption6.Location = new System.Drawing.Point(7, 523);
            this.UxCustomOption6.Name = "UxCustomOption6";
            this.UxCustomOption6.Size = new System.Drawing.Size(130, 46);
            this.UxCustomOption6.TabIndex = 10;
            this.UxCustomOption6.Text = "Custom Document Option 6";
            this.UxCustomOption6.TextWrap = true;
            this.UxCustomOption6.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.radRadioButton12_ToggleStateChanged);
            // 
            // UxCustomOption5
            // 
            this.UxCustomOption5.AutoSize = false;
            this.UxCustomOption5.Location = new System.Drawing.Point(7, 471);
            this.UxCustomOption5.Name = "UxCustomOption5";
            this.UxCustomOption5.Size = new System.Drawing.Size(130, 46);
            this.UxCustomOption5.TabIndex = 9;
            this.UxCustomOption5.Text = "Custom Document Option 5";
            this.UxCustomOption5.TextWrap = true;
            this.UxCustomOption5.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.radRadioButton11_ToggleStateChanged);
            // 
            // UxCustomOption4
            // 
            this.UxCustomOption4.AutoSize = false;
            this.UxCustomOption4.Location = new System.Drawing.Point(7, 419);
            this.UxCustomOption4.Name = "UxCustomOption4";
            this.UxCustomOption4.Size = new System.Drawing.Size(130, 46);
            this.UxCustomOption4.TabIndex = 8;
            this.UxCustomOption4.Text = "Custom Document Option 4";
            this.UxCustomOption4.TextWrap = true;
            this.UxCustomOption4.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.radRadioButton10_ToggleStateChanged);
            // 
            // UxCustomOption3
            // 
            this.UxCustomOption3.AutoSize = false;
            this.UxCustomOption3.Location = new System.Drawing.Point(7, 367);
            this.UxCustomOption3.Name = "UxCustomOption3";
            this.UxCustomOption3.Size = new System.Drawing.Size(130, 46);
            this.UxCustomOption3.TabIndex = 7;
            this.UxCustomOption3.Text = "Custom Document Option 3";
            this.UxCustomOption3.TextWrap = true;
            this.UxCustomOption3.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.radRadioButton9_ToggleStateChanged);
            // 
            // UxCustomOption2
            // 
            this.UxCustomOption2.AutoSize = false;
            this.UxCustomOption2.Location = new System.Drawing.Point(7, 315);
            this.UxCustomOption2.Name = "UxCustomOption2";
            this.UxCustomOption2.Size = new System.Drawing.Size(130, 46);
            this.UxCustomOption2.TabIndex = 6;
            this.UxCustomOption2.Text = "Custom Document Option 2";
            this.UxCustomOption2.TextWrap = true;
            this.UxCustomOption2.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.radRadioButton8_ToggleStateChanged);
            // 
            // UxCustomOption1
            // 
            this.UxCustomOption1.AutoSize = false;
            this.UxCustomOption1.Location = new System.Drawing.Point(7, 263);
            this.UxCustomOption1.Name = "UxCustomOption1";
            this.UxCustomOption1.Size = new System.Drawing.Size(130, 46);
            this.UxCustomOption1.TabIndex = 5;
            this.UxCustomOption1.Text = "Custom Document Option 1";
            this.UxCustomOption1.TextWrap = true;
            this.UxCustomOption1.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.radRadioButton7_ToggleStateChanged);
            // 
            // radRadioButton6
            // 
            this.radRadioButton6.AutoSize = false;
            this.radRadioButton6.Location = new System.Drawing.Point(7, 599);
            this.radRadioButton6.Name = "radRadioButton6";
            this.radRadioButton6.Size = new System.Drawing.Size(130, 46);
            this.radRadioButton6.TabIndex = 11;
            this.radRadioButton6.Text = "Labour costs";
            this.radRadioButton6.TextWrap = true;
            this.radRadioButton6.Visible = false;
            this.radRadioButton6.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.radRadioButton6_ToggleStateChanged);
            // 
            // radRadioButton5
            // 
            this.radRadioButton5.AutoSize = false;
            this.radRadioButton5.Location = new System.Drawing.Point(7, 211);
            this.radRadioButton5.Name = "radRadioButton5";
            this.radRadioButton5.Size = new System.Drawing.Size(130, 46);
            this.radRadioButton5.TabIndex = 4;
            this.radRadioButton5.Text = "Scaling";
            this.radRadioButton5.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.radRadioButton5_ToggleStateChanged);
            // 
            // radRadioButton4
            // 
            this.radRadioButton4.AutoSize = false;
            this.radRadioButton4.Location = new System.Drawing.Point(7, 159);
            this.radRadioButton4.Name = "radRadioButton4";
            this.radRadioButton4.Size = new System.Drawing.Size(130, 46);
            this.radRadioButton4.TabIndex = 3;
            this.radRadioButton4.Text = "Folding";
            this.radRadioButton4.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.radRadioButton4_ToggleStateChanged);
            // 
            // radRadioButton1
            // 
            this.radRadioButton1.AutoSize = false;
            this.radRadioButton1.Location = new System.Drawing.Point(7, 107);
            this.radRadioButton1.Name = "radRadioButton1";
            this.radRadioButton1.Size = new System.Drawing.Size(130, 46);
            this.radRadioButton1.TabIndex = 2;
            this.radRadioButton1.Text = "Hole punching";
            this.radRadioButton1.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.radRadioButton1_ToggleStateChanged);
            // 
            // radRadioButton2
            // 
            this.radRadioButton2.AutoSize = false;
            this.radRadioButton2.Location = new System.Drawing.Point(7, 55);
            this.radRadioButton2.Name = "radRadioButton2";
            this.radRadioButton2.Size = new System.Drawing.Size(130, 46);
            this.radRadioButton2.TabIndex = 1;
            this.radRadioButton2.Text = "Stapling";
            this.radRadioButton2.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.radRadioButton2_ToggleStateChanged);
            // 
            // radRadioButton3
            // 
            this.radRadioButton3.AutoSize = false;
            this.radRadioButton3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.radRadioButton3.Location = new System.Drawing.Point(7, 3);
            this.radRadioButton3.Name = "radRadioButton3";
            this.radRadioButton3.Size = new System.Drawing.Size(130, 46);
            this.radRadioButton3.TabIndex = 0;
            this.radRadioButton3.Text = "Binding";
            this.radRadioButton3.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            this.radRadioButton3.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.radRadioButton3_ToggleStateChanged);
            // 
            // UxPageCostPerOrder
            // 
            this.UxPageCostPerOrder.Controls.Add(this.radPanel5);
            this.UxPageCostPerOrder.Controls.Add(this.radPanel6);
            this.UxPageCostPerOrder.ItemSize = new System.Drawing.SizeF(90F, 28F);
            this.UxPageCostPerOrder.Location = new System.Drawing.Point(10, 37);
            this.UxPageCostPerOrder.Name = "UxPageCostPerOrder";
            this.UxPageCostPerOrder.Size = new System.Drawing.Size(956, 674);
            this.UxPageCostPerOrder.Text = "Cost Per Order";
            // 
            // radPanel5
            // 
            this.radPanel5.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.radPanel5.BackColor = System.Drawing.Color.Gainsboro;
            this.radPanel5.Controls.Add(this.radLabel11);
            this.radPanel5.Controls.Add(this.UxFlowPerOrder);
            this.radPanel5.Controls.Add(this.radLabel12);
            this.radPanel5.Location = new System.Drawing.Point(158, 3);
            this.radPanel5.Name = "radPanel5";
            this.radPanel5.Size = new System.Drawing.Size(794, 668);
            this.radPanel5.TabIndex = 5;
            // 
            // radLabel11
            // 
            this.radLabel11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radLabel11.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.radLabel11.Location = new System.Drawing.Point(689, 3);
            this.radLabel11.Name = "radLabel11";
            this.radLabel11.Size = new System.Drawing.Size(32, 18);
            this.radLabel11.TabIndex = 4;
            this.radLabel11.Text = "Price";
            // 
            // UxFlowPerOrder
            // 
            this.UxFlowPerOrder.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.UxFlowPerOrder.AutoScroll = true;
            this.UxFlowPerOrder.BackColor = System.Drawing.Color.White;
            this.UxFlowPerOrder.Location = new System.Drawing.Point(3, 27);
            this.UxFlowPerOrder.Name = "UxFlowPerOrder";
            this.UxFlowPerOrder.Size = new System.Drawing.Size(788, 638);
            this.UxFlowPerOrder.TabIndex = 2;
            this.UxFlowPerOrder.Resize += new System.EventHandler(this.UxFlowPerOrderResize);
            // 
            // radLabel12
            // 
            this.radLabel12.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.radLabel12.Location = new System.Drawing.Point(3, 3);
            this.radLabel12.Name = "radLabel12";
            this.radLabel12.Size = new System.Drawing.Size(46, 18);
            this.radLabel12.TabIndex = 3;
            this.radLabel12.Text = "Priority";
            // 
            // radPanel6
            // 
            this.radPanel6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.radPanel6.BackColor = System.Drawing.Color.White;
            this.radPanel6.Controls.Add(this.radRadioButton13);
            this.radPanel6.Controls.Add(this.radRadioButton14);
            this.radPanel6.Controls.Add(this.radRadioButton15);
            this.radPanel6.Controls.Add(this.radRadioButton16);
            this.radPanel6.Controls.Add(this.radRadioButton17);
            this.radPanel6.Controls.Add(this.radRadioButton18);
            this.radPanel6.Controls.Add(this.radRadioButton23);
            this.radPanel6.Controls.Add(this.radRadioButton24);
            this.radPanel6.Location = new System.Drawing.Point(3, 3);
            this.radPanel6.Name = "radPanel6";
            this.radPanel6.Size = new System.Drawing.Size(149, 668);
            this.radPanel6.TabIndex = 4;
            // 
            // radRadioButton13
            // 
            this.radRadioButton13.Location = new System.Drawing.Point(16, 192);
            this.radRadioButton13.Name = "radRadioButton13";
            this.radRadioButton13.Size = new System.Drawing.Size(68, 18);
            this.radRadioButton13.TabIndex = 7;
            this.radRadioButton13.Text = "Custom 6";
            this.radRadioButton13.Visible = false;
            this.radRadioButton13.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.radRadioButton13_ToggleStateChanged);
            // 
            // radRadioButton14
            // 
            this.radRadioButton14.Location = new System.Drawing.Point(16, 168);
            this.radRadioButton14.Name = "radRadioButton14";
            this.radRadioButton14.Size = new System.Drawing.Size(68, 18);
            this.radRadioButton14.TabIndex = 6;
            this.radRadioButton14.Text = "Custom 5";
            this.radRadioButton14.Visible = false;
            this.radRadioButton14.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.radRadioButton14_ToggleStateChanged);
            // 
            // radRadioButton15
            // 
            this.radRadioButton15.Location = new System.Drawing.Point(16, 144);
            this.radRadioButton15.Name = "radRadioButton15";
            this.radRadioButton15.Size = new System.Drawing.Size(68, 18);
            this.radRadioButton15.TabIndex = 5;
            this.radRadioButton15.Text = "Custom 4";
            this.radRadioButton15.Visible = false;
            this.radRadioButton15.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.radRadioButton15_ToggleStateChanged);
            // 
            // radRadioButton16
            // 
            this.radRadioButton16.Location = new System.Drawing.Point(16, 120);
            this.radRadioButton16.Name = "radRadioButton16";
            this.radRadioButton16.Size = new System.Drawing.Size(68, 18);
            this.radRadioButton16.TabIndex = 4;
            this.radRadioButton16.Text = "Custom 3";
            this.radRadioButton16.Visible = false;
            this.radRadioButton16.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.radRadioButton16_ToggleStateChanged);
            // 
            // radRadioButton17
            // 
            this.radRadioButton17.Location = new System.Drawing.Point(16, 96);
            this.radRadioButton17.Name = "radRadioButton17";
            this.radRadioButton17.Size = new System.Drawing.Size(68, 18);
            this.radRadioButton17.TabIndex = 3;
            this.radRadioButton17.Text = "Custom 2";
            this.radRadioButton17.Visible = false;
            this.radRadioButton17.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.radRadioButton17_ToggleStateChanged);
            // 
            // radRadioButton18
            // 
            this.radRadioButton18.Location = new System.Drawing.Point(16, 72);
            this.radRadioButton18.Name = "radRadioButton18";
            this.radRadioButton18.Size = new System.Drawing.Size(68, 18);
            this.radRadioButton18.TabIndex = 2;
            this.radRadioButton18.Text = "Custom 1";
            this.radRadioButton18.Visible = false;
            this.radRadioButton18.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.radRadioButton18_ToggleStateChanged);
            // 
            // radRadioButton23
            // 
            this.radRadioButton23.Location = new System.Drawing.Point(16, 48);
            this.radRadioButton23.Name = "radRadioButton23";
            this.radRadioButton23.Size = new System.Drawing.Size(103, 18);
            this.radRadioButton23.TabIndex = 1;
            this.radRadioButton23.Text = "Delivery Method";
            this.radRadioButton23.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.radRadioButton23_ToggleStateChanged);
            // 
            // radRadioButton24
            // 
            this.radRadioButton24.CheckState = System.Windows.Forms.CheckState.Checked;
            this.radRadioButton24.Location = new System.Drawing.Point(16, 24);
            this.radRadioButton24.Name = "radRadioButton24";
            this.radRadioButton24.Size = new System.Drawing.Size(56, 18);
            this.radRadioButton24.TabIndex = 0;
            this.radRadioButton24.Text = "Priority";
            this.radRadioButton24.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            this.radRadioButton24.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.radRadioButton24_ToggleStateChanged);
            // 
            // UxPageTestPricing
            // 
            this.UxPageTestPricing.Controls.Add(this.radPanel8);
            this.UxPageTestPricing.Controls.Add(this.radPanel7);
            this.UxPageTestPricing.ItemSize = new System.Drawing.SizeF(74F, 28F);
            this.UxPageTestPricing.Location = new System.Drawing.Point(10, 37);
            this.UxPageTestPricing.Name = "UxPageTestPricing";
            this.UxPageTestPricing.Size = new System.Drawing.Size(956, 674);
            this.UxPageTestPricing.Text = "Test Pricing";
            // 
            // radPanel8
            // 
            this.radPanel8.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.radPanel8.BackColor = System.Drawing.Color.Gainsboro;
            this.radPanel8.Controls.Add(this.UxGridTesting);
            this.radPanel8.Location = new System.Drawing.Point(158, 3);
            this.radPanel8.Name = "radPanel8";
            this.radPanel8.Size = new System.Drawing.Size(794, 668);
            this.radPanel8.TabIndex = 2;
            // 
            // UxGridTesting
            // 
            this.UxGridTesting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.UxGridTesting.Location = new System.Drawing.Point(0, 0);
            this.UxGridTesting.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.UxGridTesting.Name = "UxGridTesting";
            this.UxGridTesting.Size = new System.Drawing.Size(794, 668);
            this.UxGridTesting.TabIndex = 0;
            // 
            // radPanel7
            // 
            this.radPanel7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.radPanel7.BackColor = System.Drawing.Color.White;
            this.radPanel7.Controls.Add(this.radRadioButton22);
            this.radPanel7.Controls.Add(this.radRadioButton19);
            this.radPanel7.Controls.Add(this.radRadioButton20);
            this.radPanel7.Controls.Add(this.radRadioButton21);
            this.radPanel7.Location = new System.Drawing.Point(3, 3);
            this.radPanel7.Name = "radPanel7";
            this.radPanel7.Size = new System.Drawing.Size(149, 668);
            this.radPanel7.TabIndex = 1;
            // 
            // radRadioButton22
            // 
            this.radRadioButton22.Location = new System.Drawing.Point(16, 128);
            this.radRadioButton22.Margin = new System.Windows.Forms.Padding(2);
            this.radRadioButton22.Name = "radRadioButton22";
            this.radRadioButton22.Size = new System.Drawing.Size(111, 18);
            this.radRadioButton22.TabIndex = 3;
            this.radRadioButton22.Text = "radRadioButton22";
            this.radRadioButton22.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.radRadioButton22_ToggleStateChanged);
            // 
            // radRadioButton19
            // 
            this.radRadioButton19.Location = new System.Drawing.Point(16, 94);
            this.radRadioButton19.Name = "radRadioButton19";
            this.radRadioButton19.Size = new System.Drawing.Size(50, 18);
            this.radRadioButton19.TabIndex = 2;
            this.radRadioButton19.Text = "Offset";
            this.radRadioButton19.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.radRadioButton19_ToggleStateChanged);
            // 
            // radRadioButton20
            // 
            this.radRadioButton20.Location = new System.Drawing.Point(16, 59);
            this.radRadioButton20.Name = "radRadioButton20";
            this.radRadioButton20.Size = new System.Drawing.Size(83, 18);
            this.radRadioButton20.TabIndex = 1;
            this.radRadioButton20.Text = "Wide format";
            this.radRadioButton20.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.radRadioButton20_ToggleStateChanged);
            // 
            // radRadioButton21
            // 
            this.radRadioButton21.CheckState = System.Windows.Forms.CheckState.Checked;
            this.radRadioButton21.Location = new System.Drawing.Point(16, 24);
            this.radRadioButton21.Name = "radRadioButton21";
            this.radRadioButton21.Size = new System.Drawing.Size(89, 18);
            this.radRadioButton21.TabIndex = 0;
            this.radRadioButton21.Text = "Digital Printer";
            this.radRadioButton21.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            this.radRadioButton21.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.radRadioButton21_ToggleStateChanged);
            // 
            // CtrlLayout
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.UxPageView);
            this.Name = "CtrlLayout";
            this.Size = new System.Drawing.Size(977, 722);
            this.Load += new System.EventHandler(this.CtrlLayoutLoad);
            ((System.ComponentModel.ISupportInitialize)(this.UxPageView)).EndInit();
            this.UxPageView.ResumeLayout(false);
            this.UxPagePriceType.ResumeLayout(false);
            this.UxPagePriceType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            this.UxPageCostPerPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radPanel2)).EndInit();
            this.radPanel2.ResumeLayout(false);
            this.radPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPanel10)).EndInit();
            this.radPanel10.ResumeLayout(false);
            this.radPanel10.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPanel9)).EndInit();
            this.radPanel9.ResumeLayout(false);
            this.radPanel9.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPanel1)).EndInit();
            this.radPanel1.ResumeLayout(false);
            this.radPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UxRadioButtonOffset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxRadioButtonWide)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxRadioButtonDigital)).EndInit();
            this.UxPageCostPerDocument.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radPanel3)).EndInit();
            this.radPanel3.ResumeLayout(false);
            this.radPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPanel4)).EndInit();
            this.radPanel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.UxCustomOption6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxCustomOption5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxCustomOption4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxCustomOption3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxCustomOption2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxCustomOption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radRadioButton6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radRadioButton5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radRadioButton4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radRadioButton1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radRadioButton2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radRadioButton3)).EndInit();
            this.UxPageCostPerOrder.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radPanel5)).EndInit();
            this.radPanel5.ResumeLayout(false);
            this.radPanel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPanel6)).EndInit();
            this.radPanel6.ResumeLayout(false);
            this.radPanel6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radRadioButton13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radRadioButton14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radRadioButton15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radRadioButton16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radRadioButton17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radRadioButton18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radRadioButton23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radRadioButton24)).EndInit();
            this.UxPageTestPricing.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radPanel8)).EndInit();
            this.radPanel8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.UxGridTesting.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UxGridTesting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPanel7)).EndInit();
            this.radPanel7.ResumeLayout(false);
            this.radPanel7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radRadioButton22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radRadioButton19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radRadioButton20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radRadioButton21)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
