/*
 * Builds and sends SMTP mail, with connection settings taken from the Configurations table and
 * each address checked before sending. A portal's own server settings are used when it has them;
 * otherwise every setting is read from the global rows whose PortalId is null. Status
 * notifications follow one path: SendStatusEmail picks the status template and any CC list,
 * SendFormattedEmail fills the template's placeholders through ReplaceFieldVariables, and
 * SendEmail sends the result as HTML. Every send builds its client through NewSmtpClient, so a
 * configured pickup directory applies to all outgoing mail. Failures are returned as a false
 * result with an error message rather than thrown.
 */
namespace Zalrivex.Skyline.BusinessLayer
{
    using System;
    using System.Collections.Generic;
    using System.Web.Security;
    using System.Net.Mail;

    using Zalrivex.Skyline.EntityFramework;
    using Zalrivex.Skyline.Objects;
    using Zalrivex.Skyline.Library.Enums;
    using System.Linq;

    public class Email
    {
        /// <summary>
        /// Brace-delimited token in the same "{Name}" form as the status placeholders;
        /// ReplaceFieldVariables does not replace this one, so any substitution happens outside
        /// this class.
        /// </summary>
        public static string BodyTextPlaceHolder = "{EmailBodyText}";

        /// <summary>
        /// Sends one message with SMTP settings given by the caller, so a configuration can be
        /// tried before it is saved. It returns true only after SmtpClient.Send completes, and
        /// reports failures through errorMessage and errorMessageDetails instead of throwing.
        /// </summary>
        public static bool SendTestEmail(SkylineEntities context, string toEmail, string fromEmail, string subject, string body, bool isHtml, string smtpServer, string smtpUserName, string smtpPassword, string useSsl, string smtpPort, out string errorMessage, out string errorMessageDetails)
        {
            // Rewrites matching recipient domains to one domain before the address is parsed; the
            // same two replacements appear in the other send methods.
            toEmail = toEmail.Replace("@client-mil.example", "@client.example");
            toEmail = toEmail.Replace("@a@client-secure.example", "@client.example");

            // With no server given, all six settings are replaced by the global rows, including
            // fromEmail, so values passed for user name, password, port, SSL or sender are ignored
            // in this case.
            if (string.IsNullOrEmpty(smtpServer))
            {
                smtpServer = context.Configurations.Where(c => c.PortalId == null && c.Key == "Email.SMTPServer").Select(c => c.Value).FirstOrDefault();
                smtpUserName = context.Configurations.Where(c => c.PortalId == null && c.Key == "Email.SMTPUserName").Select(c => c.Value).FirstOrDefault();
                smtpPassword = context.Configurations.Where(c => c.PortalId == null && c.Key == "Email.SMTPPassword").Select(c => c.Value).FirstOrDefault();
                smtpPort = context.Configurations.Where(c => c.PortalId == null && c.Key == "email.smtpport").Select(c => c.Value).FirstOrDefault();
                useSsl = context.Configurations.Where(c => c.PortalId == null && c.Key == "email.usessl").Select(c => c.Value).FirstOrDefault();
                fromEmail = context.Configurations.Where(c => c.PortalId == null && c.Key == "Email.FromAddress").Select(c => c.Value).FirstOrDefault();
            }

            try
            {
                // Only empty strings are rejected here; a null address goes on to the MailAddress
                // constructor, which throws, and the catch below turns that into errorMessage.
                if ((fromEmail != string.Empty) &&
                        (toEmail != string.Empty))
                {
                    MailMessage mailMessage = new MailMessage();

                    mailMessage.From = new MailAddress(fromEmail);
                    mailMessage.To.Add(new MailAddress(toEmail));

                    mailMessage.Subject = subject;
                    mailMessage.Body = body;
                    mailMessage.IsBodyHtml = isHtml;

                    // Taken from NewSmtpClient so a pickup-directory setting in the application
                    // configuration also applies to test mail.
                    SmtpClient client = NewSmtpClient(smtpServer);

                    // Explicit credentials are used when either the user name or the password is
                    // non-empty, so a password with an empty user name still counts.
                    if (smtpUserName != string.Empty || smtpPassword != string.Empty)
                    {
                        System.Net.NetworkCredential credentials = new System.Net.NetworkCredential(smtpUserName, smtpPassword);

                        client.UseDefaultCredentials = false;
                        client.Credentials = credentials;
                    }
                    else
                    {
                        // Type.GetType("Mono.Runtime") is null except when running on Mono, so
                        // default Windows credentials are requested only outside Mono.
                        client.UseDefaultCredentials = Type.GetType("Mono.Runtime") == null;
                    }

                    // The comparison is exact and case-sensitive: "True" turns SSL on, while
                    // "true", "1" or null leave it off.
                    client.EnableSsl = (useSsl == "True");

                    //Set default value for port
                    if (smtpPort == string.Empty)
                        smtpPort = "25";

                    // An empty port becomes 25 just above; any other non-numeric text makes
                    // Convert.ToInt32 throw, which lands in the catch.
                    client.Port = Convert.ToInt32(smtpPort);
                    client.Send(mailMessage);
                    errorMessage = string.Empty;
                    errorMessageDetails = string.Empty;
                    return true;
                }
                else
                {
                    errorMessage = "From email address or To email address empty";
                    errorMessageDetails = string.Empty;
                    return false;
                }
            }
            catch (Exception ex)
            {
                // SmtpException often carries the underlying network failure as its inner
                // exception, so that message is returned separately as the detail.
                errorMessage = ex.Message;
                errorMessageDetails = string.Empty;

                if (ex.InnerException != null)
                {
                    errorMessageDetails = ex.InnerException.Message.ToString();
                }

                return false;
            }
        }

        /// <summary>
        /// Sends an HTML message to one validated address with the SMTP settings of the given
        /// portal, or of the global scope. It returns false with errorMessage set for an empty or
        /// malformed address and for any exception during lookup or sending.
        /// </summary>
        public static bool SendEmail(SkylineEntities context, string toEmail, string subject, string body, Guid? portalId, out string errorMessage)
        {
            try
            {
                if (string.IsNullOrEmpty(toEmail))
                {
                    errorMessage = "The user's email is empty";
                    return false;
                }

                if (!IsValidEmail(toEmail))
                {
                    errorMessage = "Invalid email addesss: " + toEmail;
                    return false;
                }

                toEmail = toEmail.Replace("@client-mil.example", "@client.example");
                toEmail = toEmail.Replace("@a@client-secure.example", "@client.example");

                // The portal's own server row decides which scope the remaining settings come
                // from.
                string smtpServer = context.Configurations.Where(c => c.PortalId == portalId && c.Key == "email.smtpserver").Select(c => c.Value).FirstOrDefault();
                if (string.IsNullOrEmpty(smtpServer))
                {
                    // Setting portalId to null before the other lookups keeps every setting in one
                    // scope. For example, a portal with a FromAddress row but no server row gets
                    // the global FromAddress, not its own.
                    portalId = null;
                    smtpServer = context.Configurations.Where(c => c.PortalId == portalId && c.Key == "Email.SMTPServer").Select(c => c.Value).FirstOrDefault();
                }

                string smtpUserName = context.Configurations.Where(c => c.PortalId == portalId && c.Key == "Email.SMTPUserName").Select(c => c.Value).FirstOrDefault();
                string smtpPassword = context.Configurations.Where(c => c.PortalId == portalId && c.Key == "Email.SMTPPassword").Select(c => c.Value).FirstOrDefault();
                string smtpPort = context.Configurations.Where(c => c.PortalId == portalId && c.Key == "email.smtpport").Select(c => c.Value).FirstOrDefault();
                string useSsl = context.Configurations.Where(c => c.PortalId == portalId && c.Key == "email.usessl").Select(c => c.Value).FirstOrDefault();
                string fromEmail = context.Configurations.Where(c => c.PortalId == portalId && c.Key == "Email.FromAddress").Select(c => c.Value).FirstOrDefault();

                // "\r\n" must be replaced before "\n"; in the other order "a\r\nb" would become
                // "a\r<br/>b" instead of "a<br/>b".
                body = body.Replace("\r\n", "<br/>");
                body = body.Replace("\n", "<br/>");

                MailMessage mailMessage = new MailMessage();

                // If no FromAddress row exists in the chosen scope, fromEmail is null and this
                // constructor throws, which ends in the catch with a false result.
                mailMessage.From = new MailAddress(fromEmail);
                mailMessage.To.Add(new MailAddress(toEmail));

                mailMessage.Subject = subject;
                mailMessage.Body = body;
                mailMessage.IsBodyHtml = true;

                SmtpClient client = NewSmtpClient(smtpServer);

                if (!string.IsNullOrEmpty(smtpUserName) || !string.IsNullOrEmpty(smtpPassword))
                {
                    System.Net.NetworkCredential credentials = new System.Net.NetworkCredential(smtpUserName, smtpPassword);

                    client.UseDefaultCredentials = false;
                    client.Credentials = credentials;
                }
                else
                {
                    client.UseDefaultCredentials = Type.GetType("Mono.Runtime") == null;
                }

                client.EnableSsl = (useSsl == "True");

                //Set default value for port
                if (string.IsNullOrEmpty(smtpPort))
                    smtpPort = "25";

                client.Port = Convert.ToInt32(smtpPort);
                client.Send(mailMessage);
                errorMessage = string.Empty;
                return true;
            }
            catch (Exception ex)
            {
                //Messages are not logged in this case as it can fill the logging table rapidly.
                errorMessage = "Unexpected error in procedure SendEmail: " + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Same flow as SendEmail, with the file at filePath added as an attachment. Validation,
        /// scope fallback, newline conversion and error handling match SendEmail step for step.
        /// </summary>
        public static bool SendEmailWithAttachment(SkylineEntities context, string toEmail, string subject, string body, Guid? portalId, string filePath, out string errorMessage)
        {
            try
            {
                if (string.IsNullOrEmpty(toEmail))
                {
                    errorMessage = "The user's email is empty";
                    return false;
                }

                if (!IsValidEmail(toEmail))
                {
                    errorMessage = "Invalid email addesss: " + toEmail;
                    return false;
                }

                toEmail = toEmail.Replace("@client-mil.example", "@client.example");
                toEmail = toEmail.Replace("@a@client-secure.example", "@client.example");

                // Fall back to the global settings when the portal has no SMTP server of its own
                string smtpServer = context.Configurations.Where(c => c.PortalId == portalId && c.Key == "email.smtpserver").Select(c => c.Value).FirstOrDefault();
                if (string.IsNullOrEmpty(smtpServer))
                {
                    portalId = null;
                    smtpServer = context.Configurations.Where(c => c.PortalId == portalId && c.Key == "Email.SMTPServer").Select(c => c.Value).FirstOrDefault();
                }

                string smtpUserName = context.Configurations.Where(c => c.PortalId == portalId && c.Key == "Email.SMTPUserName").Select(c => c.Value).FirstOrDefault();
                string smtpPassword = context.Configurations.Where(c => c.PortalId == portalId && c.Key == "Email.SMTPPassword").Select(c => c.Value).FirstOrDefault();
                string smtpPort = context.Configurations.Where(c => c.PortalId == portalId && c.Key == "email.smtpport").Select(c => c.Value).FirstOrDefault();
                string useSsl = context.Configurations.Where(c => c.PortalId == portalId && c.Key == "email.usessl").Select(c => c.Value).FirstOrDefault();
                string fromEmail = context.Configurations.Where(c => c.PortalId == portalId && c.Key == "Email.FromAddress").Select(c => c.Value).FirstOrDefault();

                body = body.Replace("\r\n", "<br/>");
                body = body.Replace("\n", "<br/>");

                MailMessage mailMessage = new MailMessage();

                mailMessage.From = new MailAddress(fromEmail);
                mailMessage.To.Add(new MailAddress(toEmail));

                mailMessage.Subject = subject;
                mailMessage.Body = body;
                mailMessage.IsBodyHtml = true;

                // The Attachment constructor reads the file, so a missing or locked path throws
                // here and is reported through the catch before any connection is made.
                Attachment attachment = new Attachment(filePath);
                mailMessage.Attachments.Add(attachment);

                SmtpClient client = NewSmtpClient(smtpServer);

                if (!string.IsNullOrEmpty(smtpUserName) || !string.IsNullOrEmpty(smtpPassword))
                {
                    client.UseDefaultCredentials = false;
                    client.Credentials = new System.Net.NetworkCredential(smtpUserName, smtpPassword);
                }
                else
                {
                    client.UseDefaultCredentials = Type.GetType("Mono.Runtime") == null;
                }

                client.EnableSsl = (useSsl == "True");

                //Set default value for port
                if (string.IsNullOrEmpty(smtpPort))
                    smtpPort = "25";

                client.Port = Convert.ToInt32(smtpPort);
                client.Send(mailMessage);
                errorMessage = string.Empty;
                return true;
            }
            catch (Exception ex)
            {
                // The error prefix names SendEmail, so callers cannot tell from the message alone
                // which of the two methods failed.
                errorMessage = "Unexpected error in procedure SendEmail: " + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Fills the order detail's placeholders in a subject and body, then sends the result with
        /// SendEmail under the portal's settings. Address checks run before any database work, so a
        /// bad address costs no queries.
        /// </summary>
        public static bool SendFormattedEmail(SkylineEntities context, string toEmail, string subject, string body, Guid orderDetailId, Guid portalId, out string errorMessage)
        {
            // A null address passes this check, but IsValidEmail(null) returns false, so it is
            // rejected on the next step.
            if (toEmail == string.Empty)
            {
                errorMessage = "The user's email is empty";
                return false;
            }

            if (!IsValidEmail(toEmail))
            {
                errorMessage = "Invalid email addesss: " + toEmail;
                return false;
            }

            toEmail = toEmail.Replace("@client-mil.example", "@client.example");
            toEmail = toEmail.Replace("@client-secure.example", "@client.example");

            try
            {
                // The subject is filled without HTML encoding because it is not rendered as HTML,
                // while body values are encoded because SendEmail sends the body as HTML.
                subject = ReplaceFieldVariables(context, subject, orderDetailId);
                body = ReplaceFieldVariables(context, body, orderDetailId, true);
            }
            catch (Exception exUnexpected)
            {
                //Messages are not logged in this case as it uses resources and can fill the logging table
                errorMessage = "Unexpected error replacing field variables: " + exUnexpected.Message;
                return false;
            }

            // SendEmail checks the address again and converts newlines in the filled body to <br/>
            // before sending.
            return Email.SendEmail(context, toEmail, subject, body, portalId, out errorMessage);
        }

        /// <summary>
        /// A client for the server that takes the delivery method and pickup folder of
        /// system.net/mailSettings.
        /// </summary>
        private static SmtpClient NewSmtpClient(string smtpServer)
        {
            // Only the SpecifiedPickupDirectory delivery method is copied from
            // system.net/mailSettings/smtp, so messages are written as files to the configured
            // folder instead of going to the server; any other configured method leaves the client
            // at its defaults.
            SmtpClient client = new SmtpClient(smtpServer);
            var settings = System.Configuration.ConfigurationManager.GetSection("system.net/mailSettings/smtp") as System.Net.Configuration.SmtpSection;
            if (settings != null && settings.DeliveryMethod == SmtpDeliveryMethod.SpecifiedPickupDirectory)
            {
                client.DeliveryMethod = settings.DeliveryMethod;
                client.PickupDirectoryLocation = settings.SpecifiedPickupDirectory.PickupDirectoryLocation;
            }
            return client;
        }

        /// <summary>
        /// Used to validate that an email address is of the right format,
        /// using the .NET MailAddress object to test the address.
        /// </summary>
        /// <param name="email">the email string value to test</param>
        /// <returns>boolean value indicating valid or not valid</returns>
        public static bool IsValidEmail(string email)
        {
            try
            {
                // The constructor throws for null, empty or badly formed input, and the bare catch
                // maps every such case to false.
                System.Net.Mail.MailAddress emailAddress = new System.Net.Mail.MailAddress(email);
                return true;
            }
            catch //If new MailAddress() fails, it indicates an invalid email address
            {
                return false;
            }
        }

        /// <summary>
        /// Sends the email defined for an order detail's new status, plus a copy to each CC address
        /// configured for that status. The portal is found through the order detail's order, and
        /// the status template is matched by portal and status name.
        /// </summary>
        public static bool SendStatusEmail(SkylineEntities context, string toEmail, string status, Guid orderDetailId, out string errorMessage)
        {
            // Get the portalId for the given order detail id
            Guid? orderId = context.OrderDetails.Where(od => od.OrderDetailId == orderDetailId).Select(od => od.OrderId).FirstOrDefault();
            // If the order detail or its order is missing, portalId is Guid.Empty, and the
            // template lookup then matches only rows stored under Guid.Empty.
            Guid portalId = context.Orders.Where(o => o.OrderId == orderId).Select(o => o.PortalId).FirstOrDefault();

            //Get the contendt of an email message for a given status from the 'OrderDetailStatus' table
            //Cannot be null!
            OrderDetailStatuses emailDetails = context.OrderDetailStatus
                .Where(ods => ods.PortalId == portalId && ods.StatusName == status)
                .Select(ods => new OrderDetailStatuses
                {
                    EmailUser = ods.EmailUser,
                    EmailContent = ods.EmailContent,
                    EmailSubject = ods.EmailSubject,
                    OrderDetailStatusId = ods.OrderDetailStatusId,
                }).FirstOrDefault();

            toEmail = toEmail.Replace("@client-mil.example", "@client.example");
            toEmail = toEmail.Replace("@a@client-secure.example", "@client.example");

            // Blank message header contents cause issues when sending email messages
            if (emailDetails != null &&
                    emailDetails.EmailUser &&
                    emailDetails.EmailSubject != null &&
                    emailDetails.EmailContent != null)
            {

                // Sending happens only when the status exists, EmailUser is set, and both subject
                // and content are non-null; the else branch treats every other case as success.
                string emailSubject = emailDetails.EmailSubject;
                string emailMessage = emailDetails.EmailContent;

                //If a 'EmailContent' is present for the order detail status then send the email
                try
                {
                    emailSubject = ReplaceFieldVariables(context, emailSubject, orderDetailId);
                    emailMessage = ReplaceFieldVariables(context, emailMessage, orderDetailId, true);
                }
                catch (Exception exUnexpected)
                {
                    //Messages are not logged in this case as it will create more messages in the log,
                    //and is not needed when error is encountered
                    errorMessage = "Unexpected error replacing field variables: " + exUnexpected.Message;
                    return false;
                }

                // Establish if there are any CCs for this Order Detail Status
                string CCs = string.Empty;
                // Only the first CC row for the status is read, as one string that may hold
                // several addresses separated by semicolons.
                CCs = context.OrderDetailStatusCClists.Where(odscc => odscc.OrderDetailStatusId == emailDetails.OrderDetailStatusId).Select(odscc => odscc.CClist).FirstOrDefault(); //there is only 1 CClist record per odst
                if (!string.IsNullOrEmpty(CCs))
                {
                    List<string> CClist = new List<string>();

                    // If more than a single CC, then has been entered with ; as a delimiter, convert to list of strings
                    if (CCs.Contains(";"))
                        CClist = CCs.Split(';').ToList();
                    else
                        CClist.Add(CCs);

                    // For each CC email address send a copy of the email containing all the original email's content
                    foreach (var cc in CClist)
                    {
                        // The result of each CC send is ignored and errorMessage is overwritten by
                        // the final send, so a failed CC does not change the return value. An
                        // empty piece such as the one after a trailing ";" is rejected by
                        // SendFormattedEmail as an empty address.
                        Email.SendFormattedEmail(context, cc, emailSubject, emailMessage, orderDetailId, portalId, out errorMessage);
                    }
                }

                // Send the original email
                return Email.SendFormattedEmail(context, toEmail, emailSubject, emailMessage, orderDetailId, portalId, out errorMessage);
            }
            else
            {
                // No template, emailing switched off or a missing subject or content all return
                // true with an empty message, so callers see no error when nothing is sent.
                errorMessage = string.Empty;
                return true;
            }
        }

        /// <summary>
        /// Public form without HTML encoding, suitable for subjects and plain text.
        /// </summary>
        public static string ReplaceFieldVariables(SkylineEntities context, string emailMessage, Guid orderDetailId)
        {
            return ReplaceFieldVariables(context, emailMessage, orderDetailId, false);
        }

        /// <summary>
        /// Replaces each "{Name}" placeholder in emailMessage with data for the order detail,
        /// HTML-encoding the values when htmlEncode is true. Every database query runs before the
        /// null check on emailMessage, and a missing tracking row makes emailData null, so the
        /// first replacement throws; the senders above catch that and report it.
        /// </summary>
        private static string ReplaceFieldVariables(SkylineEntities context, string emailMessage, Guid orderDetailId, bool htmlEncode)
        {
            // Ordering by DateChanged descending makes FirstOrDefault return the latest tracking
            // row for the order detail.
            JobTicketTracking emailData = context.JobTicketTrackings
                .Where(jtt => jtt.OrderDetailId == orderDetailId)
                .OrderByDescending(jtt => jtt.DateChanged)
                .FirstOrDefault();

            string orderId = context
                .Orders
                    .Join(
                        context.OrderDetails,
                            o => o.OrderId,
                            od => od.OrderId,
                        (o, od) => new { o, od }
                    )
                    .Where(h => h.od.OrderDetailId == orderDetailId)
                    .Select(h => h.o.ShortOrderId)
                    .FirstOrDefault();

            // With no matching order, orderDate is default(DateTime), so the OrderPlacedDate
            // placeholder shows that minimum date in short date form.
            DateTime orderDate = context
                .Orders
                    .Join(
                        context.OrderDetails,
                            o => o.OrderId,
                            od => od.OrderId,
                        (o, od) => new { o, od }
                    )
                    .Where(h => h.od.OrderDetailId == orderDetailId)
                    .Select(h => h.o.OrderDate)
                    .FirstOrDefault();

            string orderDateString = orderDate.ToShortDateString();

            // EndUserDisplay is the customer-facing status label; the internal StatusName below is
            // read as its fallback.
            string currentStatus = context.
                OrderDetails
                    .Join(
                            context.OrderDetailStatus,
                                od => od.OrderDetailStatusId,
                                ods => ods.OrderDetailStatusId,
                            (od, ods) => new { od, ods }
                    )
                    .Where(h => h.od.OrderDetailId == orderDetailId)
                    .Select(h => h.ods.EndUserDisplay)
                    .FirstOrDefault();

            string currentInternalStatus = context.
                OrderDetails
                    .Join(
                            context.OrderDetailStatus,
                                od => od.OrderDetailStatusId,
                                ods => ods.OrderDetailStatusId,
                            (od, ods) => new { od, ods }
                    )
                    .Where(h => h.od.OrderDetailId == orderDetailId)
                    .Select(h => h.ods.StatusName)
                    .FirstOrDefault();

            // The note is read from a tracking row of the same order detail, separately from
            // emailData.
            string documentUserNote = context.JobTicketTrackings.Where(jtt => jtt.OrderDetailId == orderDetailId).Select(jtt => jtt.DocumentUserNotes).FirstOrDefault();

            // A null message is returned as null unchanged.
            if (emailMessage != null)
            {
                // Encoding applies to the values only, never to the template, so markup in the
                // template survives. For example, a company name "A&B" becomes "A&amp;B" in an
                // encoded body.
                Func<string, string> value = v => htmlEncode ? System.Net.WebUtility.HtmlEncode(v) : v;
                // Each token is the enum member name in braces, so StatusEmailPlaceHolders.City
                // matches "{City}". Null text fields become empty strings before encoding.
                emailMessage = emailMessage.Replace("{" + StatusEmailPlaceHolders.BillingCode.ToString() + "}", value(emailData.BillingCode != null ? emailData.BillingCode : string.Empty));
                emailMessage = emailMessage.Replace("{" + StatusEmailPlaceHolders.City.ToString() + "}", value(emailData.City != null ? emailData.City : string.Empty));
                string documentQuantity = emailData.DocumentQuantity.HasValue ? emailData.DocumentQuantity.ToString() : string.Empty;
                emailMessage = emailMessage.Replace("{" + StatusEmailPlaceHolders.DocumentQuantity.ToString() + "}", value(documentQuantity));
                emailMessage = emailMessage.Replace("{" + StatusEmailPlaceHolders.DeliveryMethod.ToString() + "}", value(emailData.DeliveryMethod != null ? emailData.DeliveryMethod : string.Empty));
                emailMessage = emailMessage.Replace("{" + StatusEmailPlaceHolders.DocumentName.ToString() + "}", value(emailData.DocumentName != null ? emailData.DocumentName : string.Empty));
                emailMessage = emailMessage.Replace("{" + StatusEmailPlaceHolders.CustomerFamilyName.ToString() + "}", value(emailData.CustomerFamilyName != null ? emailData.CustomerFamilyName : string.Empty));
                emailMessage = emailMessage.Replace("{" + StatusEmailPlaceHolders.CustomerFirstName.ToString() + "}", value(emailData.CustomerFirstName != null ? emailData.CustomerFirstName : string.Empty));
                emailMessage = emailMessage.Replace("{" + StatusEmailPlaceHolders.CustomerPrefix.ToString() + "}", value(emailData.CustomerPrefix != null ? emailData.CustomerPrefix : string.Empty));
                emailMessage = emailMessage.Replace("{" + StatusEmailPlaceHolders.OrderID.ToString() + "}", value(orderId));
                emailMessage = emailMessage.Replace("{" + StatusEmailPlaceHolders.CustomerCompanyName.ToString() + "}", value(emailData.CustomerCompanyName != null ? emailData.CustomerCompanyName : string.Empty));
                string numberOfPages = emailData.NumberOfPages.HasValue ? emailData.NumberOfPages.ToString() : string.Empty;
                emailMessage = emailMessage.Replace("{" + StatusEmailPlaceHolders.NumberOfPages.ToString() + "}", value(numberOfPages));
                emailMessage = emailMessage.Replace("{" + StatusEmailPlaceHolders.CustomerPhone.ToString() + "}", value(emailData.CustomerPhone != null ? emailData.CustomerPhone : string.Empty));
                emailMessage = emailMessage.Replace("{" + StatusEmailPlaceHolders.PostCode.ToString() + "}", value(emailData.PostCode != null ? emailData.PostCode : string.Empty));
                // The "F2" format always gives two decimal places, so a price of 12.5 appears as
                // "12.50"; a missing price gives an empty string.
                string price = emailData.Price.HasValue ? string.Format("{0:F2}", emailData.Price) : string.Empty;
                emailMessage = emailMessage.Replace("{" + StatusEmailPlaceHolders.Price.ToString() + "}", value(price));
                emailMessage = emailMessage.Replace("{" + StatusEmailPlaceHolders.ServiceLevel.ToString() + "}", value(emailData.ServiceLevel != null ? emailData.ServiceLevel : string.Empty));
                emailMessage = emailMessage.Replace("{" + StatusEmailPlaceHolders.DescriptiveName.ToString() + "}", value(emailData.DescriptiveName != null ? emailData.DescriptiveName : string.Empty));
                emailMessage = emailMessage.Replace("{" + StatusEmailPlaceHolders.Region.ToString() + "}", value(emailData.Region != null ? emailData.Region : string.Empty));
                // DateRequired.ToString() follows the current culture, so a midnight value ends in
                // " 00:00:00" in a 24-hour format or " 12:00:00 AM" in a 12-hour format; either
                // suffix is removed so that only the date remains.
                string dateRequired = emailData.DateRequired.HasValue ? emailData.DateRequired.ToString() : string.Empty;
                // When no time is selected, display only the date without time
                if (dateRequired.Contains(" 00:00:00"))
                    dateRequired = dateRequired.Replace(" 00:00:00", string.Empty);
                if (dateRequired.Contains(" 12:00:00 AM"))
                    dateRequired = dateRequired.Replace(" 12:00:00 AM", string.Empty);
                emailMessage = emailMessage.Replace("{" + StatusEmailPlaceHolders.DateRequired.ToString() + "}", value(dateRequired));
                // The end-user label wins unless it is null or empty, in which case the internal
                // status name is shown.
                string status = (string.IsNullOrEmpty(currentStatus) ? currentInternalStatus : currentStatus);
                emailMessage = emailMessage.Replace("{" + StatusEmailPlaceHolders.OrderStatus.ToString() + "}", value(status));
                emailMessage = emailMessage.Replace("{" + StatusEmailPlaceHolders.Street.ToString() + "}", value(emailData.Street != null ? emailData.Street : string.Empty));
                emailMessage = emailMessage.Replace("{" + StatusEmailPlaceHolders.OrderPlacedDate.ToString() + "}", value(orderDateString));
                // orderId, status and documentUserNote are not defaulted to empty; when one is
                // null, string.Replace with a null new value removes the token from the text.
                emailMessage = emailMessage.Replace("{" + StatusEmailPlaceHolders.DocumentUserNote.ToString() + "}", value(documentUserNote));
            }

            return emailMessage;
        }

        /// <summary>
        /// Emails every user in the Administrator role who has an address, using the portal's
        /// settings. It returns an empty string on success and an error text otherwise; the first
        /// failed send stops the loop, so later administrators receive nothing.
        /// </summary>
        public static string SendEmailToAllAdministrator(MembershipProvider currentMembershipProvider, SkylineEntities context, string defaultApproverSubject, string defaultApproverBody, Guid portalId)
        {
            string errorMessage;

            //Send an email to all administrators so that the new user can be approved
            try
            {
                // Roles.GetUsersInRole uses the configured role provider; an exception from it or
                // from the membership provider is caught below and returned as text.
                string[] adminUsersList = Roles.GetUsersInRole("Administrator");
                string adminEmailAddress;

                if (adminUsersList.Any())
                {
                    foreach (var adminUser in adminUsersList)
                    {
                        // Users unknown to the membership provider and users whose Email is null
                        // are skipped without counting as errors.
                        if (currentMembershipProvider.GetUser(adminUser, true) != null)
                        {
                            adminEmailAddress = currentMembershipProvider.GetUser(adminUser, true).Email;
                            if (adminEmailAddress != null)
                            {
                                if (!Email.SendEmail(context, adminEmailAddress, defaultApproverSubject, defaultApproverBody, portalId, out errorMessage))
                                {
                                    // The administrator's address and the SendEmail error are
                                    // joined with blank lines so the returned text shows both
                                    // parts.
                                    return "Unable to send email to administrator: " + adminEmailAddress + "\n\n" + errorMessage;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exUnexpected2)
            {
                return "Unable to send email to administrators \n\n" + exUnexpected2.Message;
            }

            // An empty string signals that every send succeeded or that no administrator had an
            // address.
            return string.Empty;
        }

        private class EmailSettings
        {
            public string Key { get; set; }
            public string Value { get; set; }
        }
    }
}
