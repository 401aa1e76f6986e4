/*
 * An application user row, keyed by convention on UserId, with an optional approval level, an
 * Inactive flag and an optional delivery template.
 */
namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class User
    {
        public Guid UserId { get; set; }
        public string UserName { get; set; }
        public string ApplicationName { get; set; }
        public int? ApprovalLevel { get; set; }
        public Guid? DeliveryTemplateId { get; set; }
        public bool Inactive { get; set; }
        /// <summary>
        /// Virtual so that EF's proxies can load the template lazily on first access.
        /// </summary>
        public virtual DeliveryTemplate DeliveryTemplate { get; set; }
    }
}
