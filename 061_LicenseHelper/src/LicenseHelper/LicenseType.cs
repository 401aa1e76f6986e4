namespace LicenseHelper
{
    /// <summary>
    /// The kind of license, and the kind of machine it was issued for. In the license XML
    /// WorkStation is written as 1, Server as 2 and every other value as 0.
    /// </summary>
    public enum LicenseType
    {
        Unknown,
        WorkStation,
        Server,
        /// <summary>
        /// The initial license made on the License page from a typed serial.
        /// </summary>
        Offline
    }
}
