/*
 * Fills a Telerik grid with 51 generated rows, ids 0 through 50, each described as "desc" plus its
 * id (for example "desc7"), rebuilt each time the grid asks for data.
 */
using System.Collections;
using Telerik.Web.UI;

public partial class Admin_testConfig2 : System.Web.UI.Page
{
    protected void grdSettings_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
    {
        ArrayList array = new ArrayList();
        for (int i = 0; i <= 50; i++)
        {
            Row r = new Row();
            r.id = i;
            r.desc = "desc" + i;
            array.Add(r);
        }
        grdSettings.DataSource = array;
    }
    class Row
    {
        public int id { get; set; }
        public string desc { get; set; }

    }
    
    
}
