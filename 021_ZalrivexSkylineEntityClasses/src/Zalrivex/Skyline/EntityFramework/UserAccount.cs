/*
 * Links a UserId to an AccountId; UserAccountId is the conventional key.
 */
namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class UserAccount
    {
        public Guid UserAccountId { get; set; }
        public Guid UserId { get; set; }
        public Guid AccountId { get; set; }
    }
}
