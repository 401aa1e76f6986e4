namespace LicenseHelper
{
    /// <summary>
    /// The state License.GetLicenseState reports.
    /// </summary>
    public enum LicenseState
    {
        Valid
    }
}
