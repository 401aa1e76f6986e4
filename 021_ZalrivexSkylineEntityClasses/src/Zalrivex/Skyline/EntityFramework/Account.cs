/*
 * Holds one account record as plain get-set properties with no logic or validation; PortalId,
 * unlike AccountId, may be null.
 */
namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class Account
    {
        public Guid AccountId { get; set; }
        public Guid? PortalId { get; set; }
        public string AccountCode { get; set; }
        public string Description { get; set; }
        public string Detail { get; set; }
    }
}
