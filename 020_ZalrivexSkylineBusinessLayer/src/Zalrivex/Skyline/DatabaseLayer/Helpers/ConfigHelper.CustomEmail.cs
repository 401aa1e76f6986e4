using System;
using System.Linq;
using Zalrivex.Skyline.EntityFramework;

namespace Zalrivex.Skyline.DatabaseLayer.Helpers
{
    public partial class ConfigHelper
    {
        /// <summary>
        /// The portal's own wording of a custom e-mail (CustomEmail.EmailType); a portal without one
        /// gets an empty e-mail of that type.
        /// </summary>
        public static CustomEmail GetCustomEmail(SkylineEntities context, Guid portalId, int emailType)
        {
            return context.CustomEmails.FirstOrDefault(ce => ce.PortalId == portalId && ce.EmailType == emailType)
                ?? new CustomEmail { PortalId = portalId, EmailType = emailType, EmailSubject = string.Empty, EmailContent = string.Empty };
        }
    }
}
