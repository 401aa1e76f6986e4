namespace Zalrivex.Skyline.Web.Pages
{
    using System;

    /// <summary>
    /// The signed-in user and the roles found at sign-in, kept in Session["SkylineUser"].
    /// (In the namespace of the pages that make it: BasePage and Login.)
    /// </summary>
    [Serializable]
    public class SkylineUser
    {
        public Guid UserId { get; set; }
        public bool Host { get; set; }
        public bool Administrator { get; set; }
        public bool Approver { get; set; }
        public bool Editor { get; set; }
        public bool Manager { get; set; }
        public bool Staff { get; set; }
        public bool User { get; set; }
        /// <summary>The id of the user's default library, as text.</summary>
        public string DefaultLibrary { get; set; }
        public bool Authenticated { get; set; }
    }
}
