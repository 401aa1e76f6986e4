/*
 * Test page that builds a fixed in-memory list of Row objects on every NeedDataSource call and
 * hands it to grdSettings.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections;
using Telerik.Web.UI;

public class Admin_testConfig2 : System.Web.UI.Page
{
    protected ScriptManager scripman;
    protected RadGrid grdSettings;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::ProfileCommon Profile
    {
        get
        {
            return ((global::ProfileCommon)(this.Context.Profile));
        }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return this.Context.ApplicationInstance as ASP.global_asax;
        }
    }

    class Row
    {
        public int id { get; set; }
        public string desc { get; set; }
    }

    protected void grdSettings_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
    {
        ArrayList myArrayList = new ArrayList();

        // x runs from 0 through 50 inclusive, giving 51 rows with desc values "desc0" to "desc50".
        for (int x = 0; x <= 50; x++)
        {
            Row aRow = new Row();
            aRow.id = x;
            aRow.desc = "desc" + x.ToString();
            myArrayList.Add(aRow);
        }
        grdSettings.DataSource = myArrayList;
    }
}
