namespace Zalrivex.Skyline.BusinessLayer
{
    /// <summary>
    /// The custom e-mails of the register page (CustomEmail.EmailType), on the numbers the custom
    /// e-mails page edits them under (CustomEmailManager.EmailType RegisterUser, RegisterAdmin).
    /// </summary>
    public enum CustomEmailType
    {
        /// <summary>Tells a new user that their account awaits an administrator's approval.</summary>
        NewUserWelcomeShortApproval = CustomEmailManager.EmailType.RegisterUser,
        /// <summary>Tells the administrators that a user registered ({username}).</summary>
        NewUserWelcomeAdmin = CustomEmailManager.EmailType.RegisterAdmin
    }
}
