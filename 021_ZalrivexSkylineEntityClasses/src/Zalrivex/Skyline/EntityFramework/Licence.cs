/*
 * A licence string for one machine name, optionally tied to a portal, stored under LicenseId.
 */
namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class Licence
    {
        public Guid LicenseId { get; set; }
        public Guid? PortalId { get; set; }
        public string MachineName { get; set; }
        public string License { get; set; }
    }
}
