namespace Zalrivex.Skyline.Library
{
    using System;
    using System.Net;
    using System.Net.Mail;
    using Zalrivex.Skyline.Library.Debugging;

    /// <summary>
    /// Sends a mail through System.Net.Mail. The client starts from the application's
    /// system.net/mailSettings (delivery method, pickup folder, port); a server name and
    /// credentials given by the caller are used in place of the configured ones.
    /// </summary>
    public class Email
    {
        /// <summary>
        /// Returns false, after logging the reason, when the mail cannot be sent.
        /// </summary>
        public static bool SendEmail(string toEmail, string fromEmail, string subject, string body, bool isHtml, string smtpServer, string smtpUserName, string smtpPassword)
        {
            try
            {
                using (MailMessage mailMessage = new MailMessage())
                {
                    if (!string.IsNullOrEmpty(fromEmail))
                    {
                        mailMessage.From = new MailAddress(fromEmail);
                    }

                    mailMessage.To.Add(toEmail);
                    mailMessage.Subject = subject;
                    mailMessage.Body = body;
                    mailMessage.IsBodyHtml = isHtml;

                    using (SmtpClient client = new SmtpClient())
                    {
                        // the pickup directory of mailSettings, where it is the delivery method
                        var settings = System.Configuration.ConfigurationManager.GetSection("system.net/mailSettings/smtp") as System.Net.Configuration.SmtpSection;
                        if (settings != null && settings.DeliveryMethod == SmtpDeliveryMethod.SpecifiedPickupDirectory)
                        {
                            client.DeliveryMethod = settings.DeliveryMethod;
                            client.PickupDirectoryLocation = settings.SpecifiedPickupDirectory.PickupDirectoryLocation;
                        }

                        if (!string.IsNullOrEmpty(smtpServer))
                        {
                            client.Host = smtpServer;
                        }

                        if (!string.IsNullOrEmpty(smtpUserName))
                        {
                            client.UseDefaultCredentials = false;
                            client.Credentials = new NetworkCredential(smtpUserName, smtpPassword);
                        }

                        client.Send(mailMessage);
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                Logging.ErrorLog("Email", "SendEmail", "to = " + toEmail + ": " + ex.Message);
                return false;
            }
        }
    }
}
