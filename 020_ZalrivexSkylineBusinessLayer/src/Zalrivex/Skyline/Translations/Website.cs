namespace Zalrivex.Skyline.Translations
{
    /// <summary>
    /// Texts of the web site (English).
    /// </summary>
    public class Website
    {
        public static string BrowseText { get { return "Browse"; } }
        public static string EditHtml { get { return "Edit HTML"; } }
        public static string EnterAccountCode { get { return "Enter account code"; } }
        public static string InvalidSerialNumbers { get { return "The serial number is not valid."; } }
        public static string LicenseActivated { get { return "License activated"; } }
        public static string LicenseActivationDate { get { return "The license activation date is not valid."; } }
        public static string LicenseFileDoesntExist { get { return "The license file does not exist."; } }
        public static string LicenseIpError { get { return "The license is not valid for the IP address of this server."; } }
        public static string LicenseNotActivated { get { return "The license has not been activated."; } }
        public static string LicenseNotValid { get { return "The license is not valid."; } }
        public static string LicenseNumberEmpty { get { return "The license number is empty."; } }
        public static string LogoutText { get { return "Log out"; } }
        public static string MyLibrary { get { return "My Library"; } }
        public static string NotLicenseActivated { get { return "License not activated"; } }
        public static string PasswordExpired { get { return "Your password has expired."; } }
        public static string PDFNotFound { get { return "The PDF file could not be found."; } }
        public static string Reset { get { return "Reset"; } }
        public static string ResetSkyline { get { return "Reset Skyline"; } }
        public static string SerialNumber { get { return "Serial number"; } }
        public static string UserIsInactive { get { return "This user is inactive"; } }
        public static string Validate { get { return "Validate"; } }
    }
}
