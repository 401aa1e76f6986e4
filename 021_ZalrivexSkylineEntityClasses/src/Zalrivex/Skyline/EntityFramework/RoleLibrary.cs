/*
 * Ties a string RoleId within an ApplicationName to a Guid LibraryId; RoleLibraryId is the
 * conventional key.
 */
namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class RoleLibrary
    {
        public Guid RoleLibraryId { get; set; }
        public string ApplicationName { get; set; }
        public string RoleId { get; set; }
        public Guid LibraryId { get; set; }
    }
}
