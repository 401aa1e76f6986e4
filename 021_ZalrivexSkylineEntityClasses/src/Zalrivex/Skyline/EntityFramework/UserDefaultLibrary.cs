/*
 * Links a UserId to a LibraryId; UserDefaultLibraryId is the key by naming convention.
 */
namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Collections.Generic;

    public partial class UserDefaultLibrary
    {
        public Guid UserDefaultLibraryId { get; set; }
        public Guid UserId { get; set; }
        public Guid LibraryId { get; set; }
    }
}
