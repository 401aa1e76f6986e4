namespace Zalrivex.Skyline.Library.Licencing.Exceptions
{
    /// <summary>
    /// The licence faults that LicenceError.aspx?id= names (by member name, case ignored).
    /// </summary>
    public enum LicenceErrorType
    {
        NoSerial,
        NoKey,
        TooManySerials,
        TrialExpired,
        OperatingSystemNotLicenced,
        LicenceExpired,
        DependenciesMissing
    }
}
