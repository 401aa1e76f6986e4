/*
 * Exposes an ASMX web service with one web method, HelloWorld, which returns a fixed greeting
 * string.
 */
using System.Web;
using System.Web.Services;

[WebService(Namespace = "http://tempuri.org/")]
[WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
public class PrintRedirect : System.Web.Services.WebService
{

    public PrintRedirect()
    {
    }

    [WebMethod]
    public string HelloWorld()
    {
        return "Hello World";
    }
   
}
