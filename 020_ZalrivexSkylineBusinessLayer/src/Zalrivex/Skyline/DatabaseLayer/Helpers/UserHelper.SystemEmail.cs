using System;
using Zalrivex.Skyline.EntityFramework;

namespace Zalrivex.Skyline.DatabaseLayer.Helpers
{
    public partial class UserHelper
    {
        /// <summary>
        /// The portal's own system e-mail of the type (CustomEmail.EmailType 9-13: account switched
        /// off/on, registration to admins/to the user, activation link). A portal without one gets an
        /// unsaved e-mail of that type with empty texts; the activation e-mail (13) gets its
        /// default subject and text.
        /// </summary>
        public static CustomEmail GetSystemEmail(Guid portalId, int emailType, SkylineEntities context)
        {
            CustomEmail stored = ConfigHelper.GetCustomEmail(context, portalId, emailType);
            var email = new CustomEmail { CustomEmailId = stored.CustomEmailId, PortalId = portalId, EmailType = emailType, EmailSubject = stored.EmailSubject, EmailContent = stored.EmailContent ?? string.Empty };
            if (string.IsNullOrEmpty(email.EmailSubject) && emailType == (int)BusinessLayer.CustomEmailManager.EmailType.ValidateNewUser)
                email.EmailSubject = Translations.Website.SystemEmailDefaultSubject13;
            if (email.EmailContent.Length == 0 && emailType == (int)BusinessLayer.CustomEmailManager.EmailType.ValidateNewUser)
                email.EmailContent = Translations.Website.SystemEmailDefaultText13;
            return email;
        }
    }
}
