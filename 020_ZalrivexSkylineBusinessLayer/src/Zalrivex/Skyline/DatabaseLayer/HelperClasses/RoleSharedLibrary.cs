using System;

namespace Zalrivex.Skyline.DatabaseLayer.HelperClasses
{
    /// <summary>
    /// A library shared with a role of the portal (LibraryManager.GetAllUserRoleLibraries).
    /// </summary>
    public class RoleSharedLibrary
    {
        public Guid LibraryId { get; set; }
        public string LibraryName { get; set; }
        public Guid OwnerId { get; set; }
        public string OwnerUsername { get; set; }

        /// <summary>
        /// The role the library is shared with.
        /// </summary>
        public string RoleName { get; set; }
    }
}
