namespace Zalrivex.Skyline.Setup.Database
{
    using System;
    using System.Web;
    using Zalrivex.Skyline.EntityFramework;

    /// <summary>
    /// Hands out one Entity Framework context per web request: the context is kept in HttpContext.Items,
    /// so it lives as long as the request. Outside a request each call gets a new context.
    /// </summary>
    public static class ContextFactory
    {
        private const string EfContextKey = "Zalrivex.Skyline.SkylineEntities";
        private const string MembershipContextKey = "Zalrivex.Skyline.SkylineMembershipEntities";

        public static SkylineEntities GetEfContextPerRequest()
        {
            return GetPerRequest(EfContextKey, () => new SkylineEntities());
        }

        public static SkylineMembershipEntities GetMembershipContextPerRequest()
        {
            return GetPerRequest(MembershipContextKey, () => new SkylineMembershipEntities());
        }

        private static T GetPerRequest<T>(string key, Func<T> create) where T : class
        {
            HttpContext httpContext = HttpContext.Current;
            if (httpContext == null)
                return create();

            T context = httpContext.Items[key] as T;
            if (context == null)
            {
                context = create();
                httpContext.Items[key] = context;
            }
            return context;
        }
    }
}
