/*
 * Holds CostManager's own English messages as static properties that return fixed literals.
 */
namespace Zalrivex.Skyline.Translations
{
    /// <summary>
    /// CostManager's texts (English).
    /// </summary>
    public class CostManager
    {
        public static string Banding { get { return "Quantity banding"; } }
        /// <summary>
        /// The text ends in a space, so a portal address can be appended straight after it.
        /// </summary>
        public static string ConnectedPortal { get { return "Skyline CostManager - connected to "; } }
        public static string GlobalProducts { get { return "Global products"; } }
        public static string Loading { get { return "Loading..."; } }
        /// <summary>
        /// One message covers both a wrong password and a user who is not allowed to edit prices.
        /// </summary>
        public static string LoginFailed { get { return "The user name or password is wrong, or the user may not edit prices."; } }
        public static string MustBeHostUser { get { return "The portal uses global products: only a host user can edit their prices."; } }
        /// <summary>
        /// {portalURL} stays in the text literally, and nothing in this class fills it in.
        /// </summary>
        public static string NewVersion { get { return "This CostManager does not match the portal's version. Download the current CostManager from {portalURL}"; } }
        public static string NoPortal { get { return "No Skyline portal was found at this address."; } }
    }
}
