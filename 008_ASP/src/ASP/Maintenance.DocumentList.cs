namespace ASP {
    using System;
    using System.Data;
    using System.Linq;
    using Zalrivex.Skyline.BusinessLayer;
    
    
    /// <summary>
    ///Admin_Maintenance - the document list that UxGrid1_NeedDataSource binds (Maintenance.aspx.cs
    ///calls GetDataTable but does not define it).
    ///</summary>
    public partial class Admin_Maintenance {
        
		/// <summary>
		///GetDataTable method: the documents uploaded by the users of the membership application
		///AppName (set when the portal selector changes; until then the selected portal's), one row
		///each with the DocumentId column that UxButtonDeleteSelected_Click reads.
		///</summary>
		private DataTable GetDataTable() {
			string applicationName = AppName;
			if(string.IsNullOrEmpty(applicationName)) {
				applicationName = PortalManager.GetPortal(this.SelectedPortalId).ApplicationName;
			}
			
			var context = this.GetEfContext();
			var documents = from doc in context.Documents
							join user in context.Users on doc.UploadedBy equals user.UserId
							where user.ApplicationName == applicationName
							orderby doc.CreatedDate
							select new { doc.DocumentId, doc.FileName, user.UserName, doc.CreatedDate };
			
			DataTable table = new DataTable();
			table.Columns.Add("DocumentId", typeof(Guid));
			table.Columns.Add("FileName", typeof(string));
			table.Columns.Add("UserName", typeof(string));
			table.Columns.Add("CreatedDate", typeof(DateTime));
			
			foreach(var document in documents) {
				table.Rows.Add(document.DocumentId, document.FileName, document.UserName, document.CreatedDate);
			}
			
			return table;
		}
	}
}
