/*
 * Paging control for a list of documents. It keeps the current page index in ViewState so the
 * index survives postbacks. It raises Paged on first load and after each previous, next or
 * page-size action. GetData turns a document query into a PagedDataSource using that index and the
 * selected page size. It also sets the control's visibility and the navigation state.
 */
using System;
using System.Web.UI.WebControls;
using Zalrivex.Skyline.EntityFramework;
using System.Data.SqlClient;
using System.Linq;

namespace Zalrivex.Skyline.Web.Controls {
    public partial class Pager : Zalrivex.Skyline.Web.Controls.ControlBase {

        protected override void OnInit(EventArgs e) {
            base.OnInit(e);
            // Adds the pager stylesheet link to the page head during init, before rendering.
            Literal literal = new Literal();
            literal.Text = "<link rel='stylesheet' type='text/css' href='webcontrols/pager.css' />";
            Page.Header.Controls.Add(literal);

        }

#region Events
        public delegate void PagedEventHandler(object sender);
        public event PagedEventHandler Paged;

#endregion
#region Properties
        public int CurrentPage
        {
            // An unset index reads as 0, the first page.
            get { return (this.ViewState["_CurrentPage"] == null ? 0 : (int)this.ViewState["_CurrentPage"]); }
            set { this.ViewState["_CurrentPage"] = value; }
        }
#endregion




        protected override void Page_Load(object sender, System.EventArgs e)
        {
            base.Page_Load(sender, e);
            if (!IsPostBack)
            {
                Paged(this);
            }
        }

        protected void lnkPrev_Click(object sender, EventArgs e)
        {
            this.CurrentPage -= 1;
            Paged(this);
        }

        protected void lnkNext_Click(object sender, EventArgs e)
        {
            this.CurrentPage += 1;
            Paged(this);
        }

        protected void drpPageSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the page size returns to the first page, because the old index may lie past
            // the new page count.
            this.CurrentPage = 0;
            Paged(this);
        }
        public PagedDataSource GetData(IQueryable<Document> documents)
        {
            PagedDataSource pds = new PagedDataSource();
            
            int count = documents.Count();
            // The whole pager is hidden when there are 10 or fewer documents.
            this.Visible = count > 10;
            
            // Materializes every matching document; PagedDataSource then picks out the current
            // page in memory.
            pds.DataSource = documents.ToList();
            pds.AllowPaging = true;
            pds.CurrentPageIndex = this.CurrentPage;
            pds.PageSize = int.Parse(this.drpPageSize.SelectedItem.Value);

            // For example, 25 documents with page size 10 give PageCount 3. On CurrentPage 0 the
            // text reads "1 / 3", Prev is disabled and Next is enabled.
            litCurrentPage.Visible = lnkPrev.Visible = lnkNext.Visible = pds.PageCount > 1;
            if (litCurrentPage.Visible)
            {
                
                litCurrentPage.Text = (this.CurrentPage + 1).ToString() + " / " + pds.PageCount.ToString();
                lnkPrev.Enabled = !pds.IsFirstPage;
                lnkNext.Enabled = !pds.IsLastPage;
                     
            }

            return pds;
        }


    }
}
