// Stand-in for OWIN (Microsoft.Owin, Microsoft.Owin.Security, Microsoft.Owin.Host.SystemWeb), the
// pipeline behind the Azure AD sign-in, which is not rebuilt here. There is no OWIN middleware:
// the context of a request only signs its cookie authentication out, by expiring that cookie.
using System.Web;
using Microsoft.Owin;
using Microsoft.Owin.Security;

namespace Microsoft.Owin
{
    public interface IOwinContext
    {
        IAuthenticationManager Authentication { get; }
    }

    class OwinContext : IOwinContext, IAuthenticationManager
    {
        readonly HttpContext context;

        public OwinContext(HttpContext context)
        {
            this.context = context;
        }

        public IAuthenticationManager Authentication => this;

        public void SignOut(params string[] authenticationTypes)
        {
            foreach (var type in authenticationTypes)
            {
                context.Response.Cookies.Add(new HttpCookie(".AspNet." + type) { Expires = System.DateTime.Now.AddDays(-1) });
            }
        }
    }
}

namespace Microsoft.Owin.Security
{
    public interface IAuthenticationManager
    {
        void SignOut(params string[] authenticationTypes);
    }
}

namespace System.Web
{
    public static class HttpContextExtensions
    {
        public static IOwinContext GetOwinContext(this HttpContext context) => new OwinContext(context);

        public static IOwinContext GetOwinContext(this HttpRequest request) => new OwinContext(HttpContext.Current);
    }
}
