/*
 * A logged error: when it happened, the user name, message, inner message, stack trace and error
 * path, with an optional portal.
 */
namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class ErrorDetails
    {
        public Guid ErrorId { get; set; }
        public Guid? PortalId { get; set; }
        public string Username { get; set; }
        public DateTime DateTime { get; set; }
        public string ErrorMessage { get; set; }
        public string InnerMessage { get; set; }
        public string StackTrace { get; set; }
        public string ErrorPath { get; set; }
    }
}
