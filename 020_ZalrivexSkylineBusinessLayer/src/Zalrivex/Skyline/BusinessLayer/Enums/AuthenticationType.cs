namespace Zalrivex.Skyline.BusinessLayer.Enums
{
    /// <summary>
    /// How the users of a portal sign in: against the site's membership database or against
    /// Active Directory (the portal's membership provider, see MembershipManager).
    /// </summary>
    public enum AuthenticationType
    {
        Database,
        ActiveDirectory
    }
}
