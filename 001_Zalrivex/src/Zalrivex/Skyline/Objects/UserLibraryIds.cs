using System;

namespace Zalrivex.Skyline.Objects
{
    /// <summary>
    /// A user found by e-mail address and the id of the user's default library
    /// (SkylineWebService.GetUserDefaultLibraryIds).
    /// </summary>
    public class UserLibraryIds
    {
        public Guid UserId { get; set; }
        public Guid UserDefaultLibraryId { get; set; }
    }
}
