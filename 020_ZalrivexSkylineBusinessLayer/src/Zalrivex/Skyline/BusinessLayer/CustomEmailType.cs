namespace Zalrivex.Skyline.BusinessLayer
{
    /// <summary>
    /// The custom e-mails of the register page (CustomEmail.EmailType).
    /// </summary>
    public enum CustomEmailType
    {
        /// <summary>Tells a new user that their account awaits an administrator's approval.</summary>
        NewUserWelcomeShortApproval,
        /// <summary>Tells the administrators that a user registered ({username}).</summary>
        NewUserWelcomeAdmin
    }
}
