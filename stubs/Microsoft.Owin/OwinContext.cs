// Stand-in for OWIN (Microsoft.Owin, Microsoft.Owin.Security, Microsoft.Owin.Host.SystemWeb), the
// pipeline behind the Azure AD sign-in, which is not rebuilt here. There is no OWIN middleware:
// the context of a request signs its cookie authentication out, by expiring that cookie, and
// answers a challenge with 401 (sign-in needed), the answer that the OpenID Connect middleware
// would turn into the redirect to the identity provider.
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

        public void Challenge(AuthenticationProperties properties, params string[] authenticationTypes)
        {
            context.Response.StatusCode = 401;
        }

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
        void Challenge(AuthenticationProperties properties, params string[] authenticationTypes);

        void SignOut(params string[] authenticationTypes);
    }

    public class AuthenticationProperties
    {
        public string RedirectUri { get; set; }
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
