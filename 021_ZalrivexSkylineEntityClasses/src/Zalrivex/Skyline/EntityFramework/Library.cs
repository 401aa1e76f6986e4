/*
 * A named document library with an owner, an optional parent library for nesting, a full-control
 * flag that covers all users, and ordering values.
 */
namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class Library
    {
        public Guid LibraryId { get; set; }
        public string Name { get; set; }
        public Guid OwnerId { get; set; }
        public bool AllUsersHaveFullControl { get; set; }
        public int orderColumn { get; set; }
        public Guid? ParentId { get; set; }
        public string OrderBy { get; set; }
    }
}
