/*
 * User control that shows one product's image, name and description with optional edit, delete,
 * choose, move-up and move-down buttons, and raises ProductEvent when one is clicked. Setting
 * ProductId or Product runs DataBind at once, which loads the entity when needed and picks the
 * image from the portal's folder. PortalId therefore has to be set first for the portal folder to
 * be used. The product id is round-tripped in the hidId hidden field, and the click handler reads
 * it from there, with the button's command argument as the action.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.EntityClasses;

namespace Zalrivex.Skyline.Web.Controls
{
    public partial class WebControls_Product : System.Web.UI.UserControl
    {
        /// <summary>
        /// Echoed into hidId on the first load and when assigned, so the click handler rebuilds
        /// the id from the hidden field rather than from this field.
        /// </summary>
        private Guid productid;
        private Guid? categoryId;

        /// <summary>
        /// Cached entity. DataBind fetches it by productid only while it is null, so a later
        /// ProductId assignment keeps the entity already held.
        /// </summary>
        private ProductEntity product;

        private bool showedit;
        private bool showdelete;
        private bool showchoose;
        private bool showmoveup;
        private bool showmovedown;

        /// <summary>
        /// Backing delegate for ProductEvent; it stays null until a handler subscribes.
        /// </summary>
        private OnProductEventHandler ae;

        public delegate void OnProductEventHandler(object sender, ProductEventArgs e);

        protected void Page_Load(object sender, EventArgs e)
        {
            // A postback keeps the posted id unless ProductId or Product assigned one.
            if (!Page.IsPostBack || productid != Guid.Empty)
                hidId.Value = productid.ToString();

            // Button visibility is applied only on the first load, so the Show* setters must be
            // called before Page_Load on that request.
            if (!Page.IsPostBack)
            {
                EditButton.Visible = showedit;
                DeleteButton.Visible = showdelete;
                ChooseButton.Visible = showchoose;
                MoveDownButton.Visible = showmovedown;
                MoveUpButton.Visible = showmoveup;
            }
        }

        public bool ShowMoveUp
        {
            set { showmoveup = value; }
        }
        public bool ShowMoveDown
        {
            set { showmovedown = value; }
        }

        public bool ShowEdit
        {
            set { showedit = value; }
        }

        public bool ShowDelete
        {
            set { showdelete = value; }
        }

        public bool ShowChoose
        {
            set { showchoose = value; }
        }

        /// <summary>
        /// Binding runs inside the setter, so hidPortalId must already hold the portal for the
        /// portal image folder to be used.
        /// </summary>
        public Guid ProductId
        {
            get { return productid; }
            set
            {
                productid = value;
                DataBind();
            }
        }

        public ProductEntity Product
        {
            get { return product; }
            set
            {
                product = value;
                // A null value throws NullReferenceException here, before DataBind runs.
                productid = value.ProductId;
                DataBind();
            }
        }

        public Guid? PortalId
        {
            set
            {
                // A null Guid? turns into an empty string, which makes DataBind use the shared
                // ~/Images/Products folder.
                hidPortalId.Value = value.ToString();
            }
        }

        public Guid? CategoryId
        {
            set
            {
                categoryId = value;
            }
        }

        public event OnProductEventHandler ProductEvent
        {
            add { ae += value; }
            remove { ae -= value; }
        }

        /// <summary>
        /// The portal's folder under ~/Images/Products is used when hidPortalId is set and that
        /// folder exists; otherwise the shared folder is used. A missing file falls back to
        /// PreviewNotAvailable.png. When the portal folder exists but lacks the image, the shared
        /// folder is not tried.
        /// </summary>
        public void DataBind()
        {
            if (product == null)
            {
                product = ProductManager.Get(productid);
            }

            // for multi-portal support
            string directory = "~/Images/Products/" + hidPortalId.Value;
            string imageUrl;
            if (!String.IsNullOrEmpty(hidPortalId.Value) && System.IO.Directory.Exists(Server.MapPath(directory)))
            {
                string filename = Server.MapPath(directory + "/" + product.Image);
                imageUrl = System.IO.File.Exists(filename) ? directory + "/" + product.Image : "~/Images/PreviewNotAvailable.png";
            } 
            else 
            {
                string filename = Server.MapPath("~/Images/Products/" + product.Image);
                imageUrl = System.IO.File.Exists(filename) ? "~/Images/Products/" + product.Image : "~/Images/PreviewNotAvailable.png";
            }
            
            imgPreview.ImageUrl = imageUrl;
            litTitle.Text = product.Name;
            litDescription.Text = product.Description;;
        }

        protected void ProductButton_Click(object sender, CommandEventArgs e)
        {
            // new Guid parses the posted hidden value, so an empty or malformed hidId throws
            // FormatException.
            ae(this, new ProductEventArgs(new System.Guid(hidId.Value), e.CommandArgument.ToString()));
        }
    }

    /// <summary>
    /// Immutable pair of product id and action string passed to ProductEvent handlers.
    /// </summary>
    public class ProductEventArgs : System.EventArgs
    {
        private Guid id;
        private string action;

        public Guid Id
        {
            get { return id; }
        }

        public string Action
        {
            get { return action; }
        }

        public ProductEventArgs(Guid id, string action)
        {
            this.id = id;
            this.action = action;
        }

    }
}
