using System;

namespace Zalrivex.Skyline.DatabaseLayer.HelperClasses
{
    /// <summary>
    /// A Skyline user of a membership application (UserHelper.GetAllUsersInApplication).
    /// </summary>
    public class UserSettings
    {
        public Guid UserId { get; set; }
        public string UserName { get; set; }
        public string Email { get; set; }
        public bool Inactive { get; set; }
        public bool Locked { get; set; }
    }
}
