/*
 * Names eight application variables with explicit values 0 through 7, fixing each member's number.
 */
namespace Zalrivex.Skyline.Licence.Enums
{
    public enum ApplicationVariables
    {
        SerialNumbers = 0,
        LicencedPortals = 1,
        LicencedPrintStations = 2,
        TrialMode = 3,
        XPMode = 4,
        TemplateManager = 5,
        PriceManager = 6,
        Reporting = 7
    }
}
