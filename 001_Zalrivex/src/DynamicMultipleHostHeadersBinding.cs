/*
 * Service host factory that ignores the base addresses it is handed. It hosts the service at a
 * single address built from the current request, so the endpoint follows the host name and scheme
 * that the caller used.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.ServiceModel.Activation;
using System.ServiceModel;

public class DynamicMultipleHostHeadersBinding : ServiceHostFactory
{
    protected override ServiceHost CreateServiceHost(Type serviceType, Uri[] baseAddresses)
    {
        Uri[] addresses = new Uri[1];
        addresses[0] = GetDynamicURI();

        return base.CreateServiceHost(serviceType, addresses);
    }

    private Uri GetDynamicURI()
    {
        // The HTTPS variable is compared to "on" without regard to case; any other value,
        // including a missing one, gives http.
        string protocol = (String.Compare(HttpContext.Current.Request.ServerVariables["HTTPS"], "on", true) == 0 ? "https://" : "http://");
        string hostPath = String.Format(
            "{0}{1}/Stationery/TemplateService.svc",
            protocol,
            HttpContext.Current.Request.ServerVariables["SERVER_NAME"].ToString());

        return new Uri(hostPath);
    }
}
