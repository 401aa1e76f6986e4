/*
 * Ties a Role string within an ApplicationName to a TemplateLibraryId, which is an int here,
 * unlike the Guid library ids elsewhere.
 */
namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class RoleTemplateLibrary
    {
        public Guid RoleTemplateLibraryId { get; set; }
        public string ApplicationName { get; set; }
        public string Role { get; set; }
        public int TemplateLibraryId { get; set; }
    }
}
