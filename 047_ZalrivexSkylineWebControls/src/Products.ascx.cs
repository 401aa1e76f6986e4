/*
 * Lists the products assigned to a portal in a repeater, with buttons to proceed with a product,
 * delete it or change its order. State lives in hidden fields: hidId holds the portal id,
 * HidGlobal the global flag and hidCategoryId the category, and they must be set before
 * BindProducts runs. BindProducts loads either all assigned products or those of ProductCategory,
 * records whether exactly one came back, and binds the repeater. Each bound row is then checked
 * against its product rule and has its image path adjusted. The delete and move handlers change
 * data through ProductManager and rebind with ShowAll on.
 */
namespace Zalrivex.Skyline.Web.Controls
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Xml;
    using eShareLib;
    using Zalrivex.Skyline.BusinessLayer;
    using Zalrivex.Skyline.BusinessLayer.Enums;
    using Zalrivex.Skyline.BusinessLayer.Managers;
    using Zalrivex.Skyline.DatabaseLayer.EntityClasses;
    using Zalrivex.Skyline.DatabaseLayer.Helpers;
    using Zalrivex.Skyline.DatabaseLayer.Linq;
    using Zalrivex.Skyline.EntityFramework;
    using Zalrivex.Skyline.Library;
    using Zalrivex.Skyline.Setup.Database;
    using Zalrivex.Skyline.Web.Pages;
    using Telerik.Web.UI;
    public partial class Products : ControlBase
    {
        /// <summary>
        /// ShowMoveDown hides the down arrow for an order equal to this value.
        /// </summary>
        private int productCount = 0;
        private bool showDelete = true;
        private bool showMoveArrows = true;
        private bool showProceed = true;
        private bool showEdit = false;
        private bool portalproductpage = false;
        private bool onlyoneproduct = false;
        /// <summary>
        /// Set by BindProducts when exactly one product is assigned, and readable through
        /// SingleProductId.
        /// </summary>
        private Guid singleproductid;
        /// <summary>
        /// Page count passed to the product rules in IsProductValid.
        /// </summary>
        private int pageCount;

        public delegate void OnProdProceed(object sender, Guid ProductID);

        public event OnProdProceed ProdProceed;

        /// <summary>
        /// Stored as text in hidId, which BindProducts and the handlers parse back into a Guid.
        /// </summary>
        public Guid? PortalID
        {
            set { hidId.Value = value.ToString(); }
        }

        public Guid? CategoryId
        {
            get
            {
                Guid result;
                // A value that is not a Guid, including the empty string a null set leaves behind,
                // reads back as null.
                return Guid.TryParse(hidCategoryId.Value, out result) ? (Guid?) result : null;
            }
            set 
            {
                hidCategoryId.Value = value.ToString();
            }
        }

        public bool PortalProductPage
        {
            set
            {
                portalproductpage = value;
            }
        }

        public bool isZipFile { get; set; }

        public int PageCount
        {
            get { return pageCount; }
            set { pageCount = value; }
        }


        public bool ShowProceed
        {
            get { return showProceed; }
            set { showProceed = value; }
        }


        public bool ShowDelete
        {
            get { return showDelete; }
            set { showDelete = value; }
        }

        public Guid SingleProductId
        {
            get { return singleproductid; }
        }

        public bool OnlyOneProduct
        {
            get { return onlyoneproduct; }
        }

        public bool ShowMoveArrows
        {
            get { return showMoveArrows; }
            set { showMoveArrows = value; }
        }

        public bool ShowEdit
        {
            get { return showEdit; }
            set { showEdit = value; }
        }

        private bool showAll = false;
        public bool ShowAll
        {
            get { return showAll; }
            set { showAll = value; }
        }

        private Guid? productCategory;
        public Guid? ProductCategory
        {
            get { return productCategory; }
            set { productCategory = value; }
        }

        public bool Global
        {
            set
            {
                // bool.ToString gives "True" or "False", and readers lower-case it and compare it
                // with "true".
                HidGlobal.Value = value.ToString();
            }
        }

        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);
            Translate();
        }

        private void Translate()
        {
        }

        public void BindProducts()
        {
            var global = HidGlobal.Value.ToLower() == "true";
            var portalId = new Guid(hidId.Value);
            var context = ContextFactory.GetEfContextPerRequest();
            List<DatabaseLayer.HelperClasses.PortalProduct> lstAssignedProducts;
            // ShowAll loads every product assigned to the portal. Otherwise the list is filtered
            // by ProductCategory and the global flag.
            if (showAll)
            {
                lstAssignedProducts = ProductManager.GetAssignedPortalProducts(portalId, context);
            }
            else
            {
                lstAssignedProducts = ProductManager.GetAssignedPortalProducts(productCategory, portalId, global, context);
            }

            if (!lstAssignedProducts.Any())
            {
                NoProductsAvailableLabel.Visible = true;
            }
            // For example, one product with id X sets OnlyOneProduct and SingleProductId to X. Two
            // products reset OnlyOneProduct but leave SingleProductId as it was.
            if (lstAssignedProducts.Count() == 1)
            {
                onlyoneproduct = true;
                singleproductid = lstAssignedProducts.Select(p => p.ProductId).FirstOrDefault();
            }
            else
            {
                onlyoneproduct = false;
            }
            rptPortalProducts.DataSource = lstAssignedProducts;
            rptPortalProducts.DataBind();
        }


        protected void confirmButton_Clicked(object sender, CommandEventArgs e)
        {
            var portalId = new Guid(hidId.Value);
            var global = HidGlobal.Value.ToLower() == "true";
            var productId = new Guid(e.CommandArgument.ToString());

            var context = ContextFactory.GetEfContextPerRequest();
            if (portalproductpage)
            {
              
                // On the portal product page only the portal's assignment is removed, and the
                // product itself remains.
                ProductManager.DeleteFromPortal(productId, portalId, global, context);
                // Rebinding with ShowAll lists every assigned product, whatever category was shown
                // before.
                showAll = true;
                BindProducts();
                return;
            }

            // A product still used as a portal product is not deleted, and a label is shown
            // instead.
            var used = ProductManager.IsPortalProduct(productId, context);

            if (!used)
            {
                //Portal product specific etc 
                ProductManager.DeleteProduct(productId, global, context);
                showAll = true;
                BindProducts();
            }
            else
            {
                ProductCannotBeDeletedLabel.Visible = true;
            }
        }

        public void Proceed(object sender, CommandEventArgs e)
        {
            // The command argument is the product id as text, parsed to a Guid for ProdProceed
            // subscribers. Nothing happens when there are none.
            var productid = (string)e.CommandArgument;
            if (ProdProceed != null)
            {
                ProdProceed(this, new Guid(productid));
            }
        }



        public void MoveUp(object sender, CommandEventArgs e)
        {
            var portalId = new Guid(hidId.Value);
            // The command argument has the form "productId,order", so an argument ending in ",3"
            // passes order 3 to the manager.
            var array = (e.CommandArgument.ToString()).Split(',');
            var productId = new Guid(array[0]);
            var productOrder = Convert.ToInt32(array[1]);

            ProductManager.MoveProductOrderUp(productId, productOrder, portalId);
            showAll = true;
            BindProducts();
        }

        public void MoveDown(object sender, CommandEventArgs e)
        {
            var portalId = new Guid(hidId.Value);
            var array = (e.CommandArgument.ToString()).Split(',');
            var productId = new Guid(array[0]);
            var productOrder = Convert.ToInt32(array[1]);

            ProductManager.MoveProductOrderDown(productId, productOrder, portalId);
            showAll = true;
            BindProducts();
        }

        public bool ShowMoveUp(int? order)
        {
            if (!order.HasValue)
            {
                return false;
            }

            if (!ShowMoveArrows)
            {
                return false;
            }

            // Orders of 1 and below get no up arrow. For example, order 2 with arrows enabled
            // returns true.
            if (order <= 1 || !order.HasValue)
            {
                return false;
            }

            return true;
        }

        public bool ShowMoveDown(int? order)
        {
            if (!order.HasValue)
            {
                return false;
            }

            if (!ShowMoveArrows)
            {
                return false;
            }

            // An order equal to productCount gets no down arrow.
            if (order == productCount || !order.HasValue)
            {
                return false;
            }

            return true;
        }

        private bool IsProductValid(Guid productId)
        {
            // Zip files skip the rule check and count as valid.
            if (!isZipFile)
            {
                var result = true;

                //get rule expression
                var context = ContextFactory.GetEfContextPerRequest();
                // Only the first rule expression found for the product is used.
                var rule = context.Rules.Where(r => r.ProductId == productId).Select(r => r.RuleExpression).FirstOrDefault();
                if (string.IsNullOrEmpty(rule))//if no rules then document is valid
                {
                    return true;
                }

                var doc = new XmlDocument();
                doc.LoadXml(rule);

                // The expression is XML, and CheckRule evaluates it against pageCount as a product
                // rule.
                result = RulesManager.CheckRule(this.pageCount, doc, string.Empty, Zalrivex.Skyline.Library.Enums.RuleType.Product);
                return result;
            }
            return true;
        }

        protected void rptPortalProducts_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            // Header, footer and separator rows hold none of these controls, so only data rows are
            // processed.
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                var label = (Label)e.Item.FindControl("WarningLabel");
                var lblProductGuid = (Label)e.Item.FindControl("lblProductGuid");
                var img = (ImageButton)e.Item.FindControl("imgProductImg");
                var btn = (RadButton)e.Item.FindControl("UxButtonProceed");
                var pnl = (Panel)e.Item.FindControl("pnlProduct");

                var pid = new Guid(lblProductGuid.Text);

                btn.Text = Zalrivex.Skyline.Translations.Common.Proceed;

                // Outside the portal product page, a product whose rule fails is greyed out: the
                // warning is shown, the image is disabled and the proceed button is hidden.
                if (!portalproductpage)
                {
                    //if products are invalid don't allow proceed (ie wrong page numbers etc) 
                    var valid = IsProductValid(pid);
                    if (!valid)
                    {
                        label.Visible = true;
                        img.Enabled = false;
                        btn.Visible = false;
                        pnl.CssClass = "DisabledPanel";
                    }
                }

                // The image keeps its file name but moves to ~/Images/Products/ plus the hidId
                // value when that folder exists on disk. For example, "x/logo.png" becomes that
                // folder plus "/logo.png".
                var fullfilename = Path.GetFileName(img.ImageUrl);
                var prodId = hidId.Value;
                var path = "~/Images/Products/" + prodId;

                if (!string.IsNullOrEmpty(prodId) && Directory.Exists(Server.MapPath(path)))
                {
                    img.ImageUrl = path + "/" + fullfilename;
                }
            }
        }
    }
}
