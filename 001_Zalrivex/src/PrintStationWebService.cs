/*
 * An ASMX web service with one method that takes no input and returns the fixed text "Hello
 * World".
 */
using System.Web;
using System.Web.Services;

[WebService(Namespace = "http://tempuri.org/")]
[WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
public class PrintStationWebService : System.Web.Services.WebService
{

    public PrintStationWebService()
    {
    }

    [WebMethod]
    public string HelloWorld()
    {
        return "Hello World";
    }

}
