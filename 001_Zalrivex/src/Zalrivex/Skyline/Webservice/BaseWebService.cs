using System;
using System.Web.Services;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.Setup.Database;

namespace Zalrivex.Skyline.Webservice
{
    /// <summary>
    /// The base of the site's own web services: the portal that a call is for, chosen (as for
    /// the pages) by the host name the call came in on.
    /// </summary>
    public class BaseWebService : WebService
    {
        /// <summary>
        /// Gets the portal of the request's host (Guid.Empty when no website matches it).
        /// </summary>
        public Guid PortalId
        {
            get
            {
                return ApplicationManager.PortalId(ContextFactory.GetEfContextPerRequest());
            }
        }
    }
}
