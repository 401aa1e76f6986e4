/*
 * A portal's own subject and content for one kind of email, selected by the integer EmailType.
 */
namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class CustomEmail
    {
        public Guid CustomEmailId { get; set; }
        public Guid PortalId { get; set; }
        public int EmailType { get; set; }
        public string EmailSubject { get; set; }
        public string EmailContent { get; set; }
    }
}
