/*
 * Creates and checks licenses for the application: serial numbers, license XML and a hardware
 * fingerprint of the host machine. Serial keys come from the licensing library's SerialsManager.
 * CreatePrivatePublicKeysPair yields a key pair, CreateSerial signs a numeric id with the private
 * half, and ValidateSerial checks a serial against the embedded public key. License data travels
 * as XML: GetLicenseXmlString and GenerateInitialLicense turn a LicenseDetails into text, and
 * GetLicenseDetails turns that text, decrypted, back into an object with defaults for absent
 * elements. Machine values are read through WMI and environment calls and gathered by
 * GetMachineDetails, which ValidateLicense compares with the licensed machine name and drive
 * serial. The shared en-US culture formats license dates and is GetDate's first parse attempt, so
 * dates written on one machine read back the same on another.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Management;
using System.Net;
using System.Web;
using System.Web.UI;
using System.Xml;
using Zalrivex.Skyline.DatabaseLayer.HelperClasses;
using Zalrivex.Skyline.EntityFramework;
using SeriousBit.Licensing;

namespace LicenseHelper
{
    /// <summary>
    /// Every member is static and the only state is the read-only fields below, so calls need no
    /// setup and may be made in any order, apart from the web-request requirement of the temp-file
    /// methods.
    /// </summary>
    public class License
    {
        /// <summary>
        /// Fixed en-US culture used to format the license dates and tried first by GetDate. Its
        /// general pattern is month, day, year and then a 12-hour time with AM or PM, whatever
        /// culture the server runs under.
        /// </summary>
        private static CultureInfo licenseculture = new CultureInfo("en-US");

        /// <summary>
        /// Name and Key are passed together as the two constructor arguments of every
        /// SerialsManager created in this class, for key-pair creation, serial creation and
        /// validation alike.
        /// </summary>
        private const string Name = "zalriVex";
        private const string Key = "YOUR-PRODUCT-KEY";

        /// <summary>
        /// Public half of the key pair that ValidateSerial hands to SerialsManager. A serial passes
        /// only if it was made by CreateSerial with the private key produced alongside this value.
        /// </summary>
        private const string PublicKey = "WU4YYUGP6NZG9LJP64NRX8ZJNHLSC93MKMWWHX899R9ZPYA";

        /// <summary>
        /// Returns a Triplet whose First holds the new public key and Second the private key; Third
        /// is never set. Any exception is swallowed and an empty Triplet comes back with First and
        /// Second null, so callers must test for null rather than catch.
        /// </summary>
        public static Triplet CreatePrivatePublicKeysPair()
        {
            var newKeys = new Triplet();

            try
            {
                var serialManager = new SerialsManager(Name, Key);
                // Generates the pair that the two following property reads pick up, so it has to
                // run before them.
                serialManager.CreatePrivatePublicKeys();

                //Gets the public key to be used in incorporated software for validation
                string publicKey = serialManager.PublicKey;
                //Gets the private key in order to generate serial keys
                string privateKey = serialManager.PrivateKey;
                newKeys.First = publicKey;
                newKeys.Second = privateKey;
            }
            catch (Exception ex)
            {
            }

            return newKeys;
        }

        /// <summary>
        /// Replaces the access rule for one account on one file. ResetAccessRule removes every
        /// existing access rule for that account before adding the new one, so earlier allow or
        /// deny entries for the account are dropped rather than merged. There is no try block: a
        /// missing file or insufficient rights throws straight to the caller.
        /// </summary>
        public static void SetRule(string filePath, string account, System.Security.AccessControl.FileSystemRights rights,
       System.Security.AccessControl.AccessControlType controlType)
        {
            System.Security.AccessControl.FileSecurity fSecurity = System.IO.File.GetAccessControl(filePath);

            // add the FileSystemAccessRule to the security settings. 
            fSecurity.ResetAccessRule(new System.Security.AccessControl.FileSystemAccessRule(account, rights, controlType));

            // Set the new access settings.
            System.IO.File.SetAccessControl(filePath, fSecurity);
        }

        /// <summary>
        /// Creates a serial for serialId with the given private key and inserts a dash after every
        /// four characters, with no trailing dash. A raw serial ABCDEFGHIJ comes back as
        /// ABCD-EFGH-IJ. If the library throws, whatever has been built so far is returned, which
        /// is the empty string when the failure happens before the loop.
        /// </summary>
        public static string CreateSerial(string privateKey, int serialId)
        {
            /* Define the return value with a placeholder value */
            string serial = string.Empty;
            // Holds the dashed result; serial keeps the raw text from the library.
            string returnValue = string.Empty;

            try
            {
                SerialsManager serialManager = new SerialsManager(Name, Key);
                serialManager.PrivateKey = privateKey;

                serial = serialManager.CreateSerial(serialId);

                // Counts characters in the current group. It is checked before each character is
                // appended and increased after, so the fifth character of a group is the one that
                // gets the leading dash.
                int countChars = 0;
                foreach (char singleChar in serial)
                {
                    /* Add a dash after every 4 characters */
                    if (countChars == 4)
                    {
                        returnValue = returnValue + "-" + singleChar;
                        // Reset to zero and then raised to one by the increment below, so the
                        // character just written after the dash counts as the first of the new
                        // group.
                        countChars = 0;
                    }
                    else
                    {
                        returnValue = returnValue + singleChar;
                    }
                    countChars++;
                }
            }
            catch (Exception ex)
            {
            }
            return returnValue;
        }
        /// <summary>
        /// Returns true only when the library accepts the serial under the embedded public key.
        /// Dashes are removed first, so ABCD-EFGH and ABCDEFGH are judged alike, which undoes the
        /// grouping that CreateSerial adds. A null serial makes CleanSerial throw, and that case,
        /// like any other exception, yields false.
        /// </summary>
        public static bool ValidateSerial(string serial)
        {
            bool returnValue = false;

            try
            {
                var cleanSerial = CleanSerial(serial);

                /* Create a serial manager object to validate the serial number */
                var serialManager = new SerialsManager(Name, Key);

                /* Use a public key to verify that the serial was generated with the corresponding private key */
                serialManager.PublicKey = PublicKey;


                /* Check to see if a given serial number is valid */
                returnValue = serialManager.IsValid(cleanSerial);
            }
            catch (Exception ex)
            {
                returnValue = false;
            }

            return returnValue;
        }
        /// <summary>
        /// Removes every dash and leaves other characters as they are; a null argument throws a
        /// NullReferenceException, which ValidateSerial turns into false.
        /// </summary>
        private static string CleanSerial(string serial)
        {
            return serial.Replace("-", "");
        }


        #region license class methods
        /// <summary>
        /// Returns the license xml file
        /// </summary>
        /// <param name="licenseDetails"></param>
        /// <returns></returns>
        public static string GetLicenseXmlString(LicenseDetails licenseDetails)
        {
            // Builds the license as an XML string with one child element per field under a single
            // root, in a fixed order. The element names must stay identical to the XPath
            // expressions in GetLicenseDetails, because any element the reader cannot find
            // silently falls back to a default. SessionDate is the only value that does not come
            // from licenseDetails.
            XmlDocument xmlDoc = new XmlDocument();
            XmlDeclaration xmldecl;
            // Version only, with no encoding or standalone attribute, so the returned text begins
            // with an XML declaration carrying just version 1.0.
            xmldecl = xmlDoc.CreateXmlDeclaration("1.0", null, null);
            xmlDoc.AppendChild(xmldecl);

            // Create the root element
            XmlElement root = xmlDoc.CreateElement("SkylineLicense");
            xmlDoc.AppendChild(root);

            // Add license serial number
            XmlElement licenseElem = xmlDoc.CreateElement("Serial");
            licenseElem.InnerText = licenseDetails.SerialNumber;
            root.AppendChild(licenseElem);

            // Add license activated
            licenseElem = xmlDoc.CreateElement("Activated");
            // bool.ToString gives True or False; lower-casing gives the XML boolean spelling, and
            // Convert.ToBoolean in the reader accepts it in any case.
            licenseElem.InnerText = licenseDetails.Activated.ToString().ToLower();
            root.AppendChild(licenseElem);

            // Add Session Date (to be added in each login, when user begins his/her session)
            licenseElem = xmlDoc.CreateElement("SessionDate");
            // Stamped with the server's local time at the moment of serialization, so two calls
            // with the same details produce different text.
            licenseElem.InnerText = DateTime.Now.ToString(licenseculture.DateTimeFormat);
            root.AppendChild(licenseElem);

            // Add License Install Date
            licenseElem = xmlDoc.CreateElement("InstallDate");
            // Formatted with the fixed en-US culture so that GetDate's first attempt, which uses
            // the same culture, parses it back on any server.
            licenseElem.InnerText = licenseDetails.InstallDate.ToString(licenseculture.DateTimeFormat);
            root.AppendChild(licenseElem);

            // Add License Expiry Date
            licenseElem = xmlDoc.CreateElement("ExpiryDate");
            licenseElem.InnerText = licenseDetails.ExpiryDate.ToString(licenseculture.DateTimeFormat);
            root.AppendChild(licenseElem);

            // Add license windows version
            licenseElem = xmlDoc.CreateElement("WindowsVersion");
            licenseElem.InnerText = licenseDetails.WindowsVersion;
            root.AppendChild(licenseElem);

            // Add windows installed date
            licenseElem = xmlDoc.CreateElement("WindowsInstallDate");
            // WindowsInstallDate is a string on LicenseDetails, since the reader assigns InnerText
            // to it, so this overload of ToString ignores the format provider and writes the
            // stored text as it is.
            licenseElem.InnerText = licenseDetails.WindowsInstallDate.ToString(licenseculture.DateTimeFormat);
            root.AppendChild(licenseElem);

            // Add machine name
            licenseElem = xmlDoc.CreateElement("MachineName");
            licenseElem.InnerText = licenseDetails.MachineName;
            root.AppendChild(licenseElem);

            // Add CPU id
            licenseElem = xmlDoc.CreateElement("CpuId");
            licenseElem.InnerText = licenseDetails.CpuId;
            root.AppendChild(licenseElem);

            // Add IP Address
            licenseElem = xmlDoc.CreateElement("IpAddress");
            licenseElem.InnerText = licenseDetails.IpAddress;
            root.AppendChild(licenseElem);

            // Add license MAC Address
            licenseElem = xmlDoc.CreateElement("MacAddress");
            licenseElem.InnerText = licenseDetails.MacAddress;
            root.AppendChild(licenseElem);

            // Add license Drive ID
            licenseElem = xmlDoc.CreateElement("DiveId");
            licenseElem.InnerText = licenseDetails.DriveId;
            root.AppendChild(licenseElem);

            // Add number of portals
            licenseElem = xmlDoc.CreateElement("Portals");
            // Counts are written as plain integers; the reader uses Convert.ToInt32, so an empty
            // element there makes the whole parse fail.
            licenseElem.InnerText = licenseDetails.Portals.ToString();
            root.AppendChild(licenseElem);

            // Add number of print stations
            licenseElem = xmlDoc.CreateElement("PrintStations");
            licenseElem.InnerText = licenseDetails.PrintStations.ToString();
            root.AppendChild(licenseElem);

            // Add ChiliPublisher
            licenseElem = xmlDoc.CreateElement("ChiliPublisher");
            licenseElem.InnerText = licenseDetails.ChiliPublisher.ToString().ToLower();
            root.AppendChild(licenseElem);

            // Add PharosUniprint
            licenseElem = xmlDoc.CreateElement("PharosUniprint");
            licenseElem.InnerText = licenseDetails.PharosUniprint.ToString().ToLower();
            root.AppendChild(licenseElem);

            // Add PullPrinting
            licenseElem = xmlDoc.CreateElement("PullPrint");
            licenseElem.InnerText = licenseDetails.PullPrint.ToString().ToLower();
            root.AppendChild(licenseElem);

            // Add IgnoreHardware
            licenseElem = xmlDoc.CreateElement("IgnoreHardware");
            licenseElem.InnerText = licenseDetails.IgnoreHardware.ToString().ToLower();
            root.AppendChild(licenseElem);

            // Add TemplateManager
            licenseElem = xmlDoc.CreateElement("TemplateManager");
            licenseElem.InnerText = licenseDetails.TemplateManager.ToString().ToLower();
            root.AppendChild(licenseElem);

            // Add Pricing
            licenseElem = xmlDoc.CreateElement("Pricing");
            licenseElem.InnerText = licenseDetails.Pricing.ToString().ToLower();
            root.AppendChild(licenseElem);

            // Add ProductManager
            licenseElem = xmlDoc.CreateElement("ProductManager");
            licenseElem.InnerText = licenseDetails.ProductManager.ToString().ToLower();
            root.AppendChild(licenseElem);

            // Add TrialDays
            licenseElem = xmlDoc.CreateElement("TrialDays");
            licenseElem.InnerText = licenseDetails.TrialDays.ToString();
            root.AppendChild(licenseElem);

            // Add TrialMode
            licenseElem = xmlDoc.CreateElement("TrialMode");
            licenseElem.InnerText = licenseDetails.TrialMode.ToString().ToLower();
            root.AppendChild(licenseElem);

            // Add PerpetualLicense
            licenseElem = xmlDoc.CreateElement("PerpetualLicense");
            licenseElem.InnerText = licenseDetails.PerpetualLicense.ToString().ToLower();
            root.AppendChild(licenseElem);

            // Add ActivationDate
            licenseElem = xmlDoc.CreateElement("ActivationDate");
            licenseElem.InnerText = licenseDetails.ActivationDate.ToString(licenseculture.DateTimeFormat);
            root.AppendChild(licenseElem);

            // Add LastLoginDate
            licenseElem = xmlDoc.CreateElement("LastLoginDate");
            licenseElem.InnerText = licenseDetails.LastLoginDate.ToString(licenseculture.DateTimeFormat);
            root.AppendChild(licenseElem);

            // Add LicenseType
            licenseElem = xmlDoc.CreateElement("LicenseType");
            // Encodes the license type as a digit: Server is 2, WorkStation is 1, anything else is
            // 0. GetLicenseDetails maps 1 and 2 back and turns every other value into Unknown, so
            // the mapping round-trips.
            switch (licenseDetails.LicenseType)
            {
                case LicenseType.Server:
                    licenseElem.InnerText = "2";
                    break;
                case LicenseType.WorkStation:
                    licenseElem.InnerText = "1";
                    break;
                case LicenseType.Unknown:
                    licenseElem.InnerText = "0";
                    break;
                // Covers enum values outside the three named cases and writes them the same as
                // Unknown.
                default:
                    licenseElem.InnerText = "0";
                    break;
            }

            root.AppendChild(licenseElem);

            // Add AdditionalFields
            licenseElem = xmlDoc.CreateElement("AdditionalFields");
            licenseElem.InnerText = licenseDetails.AdditionalFields.ToString().ToLower();
            root.AppendChild(licenseElem);

            // Add CreditCards
            licenseElem = xmlDoc.CreateElement("CreditCards");
            licenseElem.InnerText = licenseDetails.CreditCards.ToString().ToLower();
            root.AppendChild(licenseElem);

            // Add ColourAnalysis
            licenseElem = xmlDoc.CreateElement("ColourAnalysis");
            licenseElem.InnerText = licenseDetails.ColourAnalysis.ToString().ToLower();
            root.AppendChild(licenseElem);

            // Add Stripe
            licenseElem = xmlDoc.CreateElement("Stripe");
            licenseElem.InnerText = licenseDetails.Stripe.ToString().ToLower();
            root.AppendChild(licenseElem);

            // Add Wpm
            licenseElem = xmlDoc.CreateElement("Wpm");
            licenseElem.InnerText = licenseDetails.Wpm.ToString().ToLower();
            root.AppendChild(licenseElem);


            // InnerXml is unindented and includes the declaration, giving the whole license as one
            // line of text ready to be encrypted or saved.
            return xmlDoc.InnerXml;
        }

        /// <summary>
        /// Returns the license xml file
        /// </summary>
        /// <param name="licenseDetails"></param>
        /// <returns></returns>
        public static string GenerateInitialLicense(LicenseDetails licenseDetails)
        {
            // Produces the same element layout as GetLicenseXmlString for a newly created license,
            // with two differences. InstallDate falls back to the current time when it is unset,
            // and ExpiryDate is always set thirty days from now, whatever ExpiryDate
            // licenseDetails carries. The element names here must also match the XPath expressions
            // in GetLicenseDetails.
            XmlDocument xmlDoc = new XmlDocument();
            XmlDeclaration xmldecl;
            xmldecl = xmlDoc.CreateXmlDeclaration("1.0", null, null);
            xmlDoc.AppendChild(xmldecl);

            // Create the root element
            XmlElement root = xmlDoc.CreateElement("SkylineLicense");
            xmlDoc.AppendChild(root);

            // Add license serial number
            XmlElement licenseElem = xmlDoc.CreateElement("Serial");
            licenseElem.InnerText = licenseDetails.SerialNumber;
            root.AppendChild(licenseElem);

            // Add license activated
            licenseElem = xmlDoc.CreateElement("Activated");
            licenseElem.InnerText = licenseDetails.Activated.ToString().ToLower();
            root.AppendChild(licenseElem);

            // Add Session Date (to be added in each login, when user begins his/her session)
            licenseElem = xmlDoc.CreateElement("SessionDate");
            licenseElem.InnerText = DateTime.Now.ToString(licenseculture.DateTimeFormat);
            root.AppendChild(licenseElem);

            // Add License Install Date
            licenseElem = xmlDoc.CreateElement("InstallDate");
            // DateTime.MinValue is the default of an unset DateTime, so a caller that never filled
            // InstallDate gets the current local time instead of the minimum date.
            licenseElem.InnerText = licenseDetails.InstallDate == DateTime.MinValue
                ? DateTime.Now.ToString(licenseculture.DateTimeFormat)
                : licenseDetails.InstallDate.ToString(licenseculture.DateTimeFormat);
            root.AppendChild(licenseElem);

            // Add License Expiry Date
            licenseElem = xmlDoc.CreateElement("ExpiryDate");
            // Always thirty days after the current local time: a license generated at noon expires
            // at noon on the thirtieth day after, however licenseDetails.ExpiryDate was set.
            licenseElem.InnerText = (DateTime.Now.AddDays(30)).ToString(licenseculture.DateTimeFormat);
            root.AppendChild(licenseElem);

            // Add license windows version
            licenseElem = xmlDoc.CreateElement("WindowsVersion");
            licenseElem.InnerText = licenseDetails.WindowsVersion;
            root.AppendChild(licenseElem);

            // Add windows installed date
            licenseElem = xmlDoc.CreateElement("WindowsInstallDate");
            // The stored text is written unchanged, matching what GetLicenseXmlString writes for
            // this element.
            licenseElem.InnerText = licenseDetails.WindowsInstallDate.ToString();
            root.AppendChild(licenseElem);

            // Add machine name
            licenseElem = xmlDoc.CreateElement("MachineName");
            licenseElem.InnerText = licenseDetails.MachineName;
            root.AppendChild(licenseElem);

            // Add CPU id
            licenseElem = xmlDoc.CreateElement("CpuId");
            licenseElem.InnerText = licenseDetails.CpuId;
            root.AppendChild(licenseElem);

            // Add IP Address
            licenseElem = xmlDoc.CreateElement("IpAddress");
            licenseElem.InnerText = licenseDetails.IpAddress;
            root.AppendChild(licenseElem);

            // Add license MAC Address
            licenseElem = xmlDoc.CreateElement("MacAddress");
            licenseElem.InnerText = licenseDetails.MacAddress;
            root.AppendChild(licenseElem);

            // Add license Drive ID
            licenseElem = xmlDoc.CreateElement("DiveId");
            licenseElem.InnerText = licenseDetails.DriveId;
            root.AppendChild(licenseElem);

            // Add number of portals
            licenseElem = xmlDoc.CreateElement("Portals");
            licenseElem.InnerText = licenseDetails.Portals.ToString();
            root.AppendChild(licenseElem);

            // Add number of print stations
            licenseElem = xmlDoc.CreateElement("PrintStations");
            licenseElem.InnerText = licenseDetails.PrintStations.ToString();
            root.AppendChild(licenseElem);

            // Add ChiliPublisher
            licenseElem = xmlDoc.CreateElement("ChiliPublisher");
            licenseElem.InnerText = licenseDetails.ChiliPublisher.ToString().ToLower();
            root.AppendChild(licenseElem);

            // Add PharosUniprint
            licenseElem = xmlDoc.CreateElement("PharosUniprint");
            licenseElem.InnerText = licenseDetails.PharosUniprint.ToString().ToLower();
            root.AppendChild(licenseElem);

            // Add PullPrinting
            licenseElem = xmlDoc.CreateElement("PullPrint");
            licenseElem.InnerText = licenseDetails.PullPrint.ToString().ToLower();
            root.AppendChild(licenseElem);

            // Add IgnoreHardware
            licenseElem = xmlDoc.CreateElement("IgnoreHardware");
            licenseElem.InnerText = licenseDetails.IgnoreHardware.ToString().ToLower();
            root.AppendChild(licenseElem);

            // Add TemplateManager
            licenseElem = xmlDoc.CreateElement("TemplateManager");
            licenseElem.InnerText = licenseDetails.TemplateManager.ToString().ToLower();
            root.AppendChild(licenseElem);

            // Add Pricing
            licenseElem = xmlDoc.CreateElement("Pricing");
            licenseElem.InnerText = licenseDetails.Pricing.ToString().ToLower();
            root.AppendChild(licenseElem);

            // Add ProductManager
            licenseElem = xmlDoc.CreateElement("ProductManager");
            licenseElem.InnerText = licenseDetails.ProductManager.ToString().ToLower();
            root.AppendChild(licenseElem);

            // Add TrialDays
            licenseElem = xmlDoc.CreateElement("TrialDays");
            licenseElem.InnerText = licenseDetails.TrialDays.ToString().ToLower();
            root.AppendChild(licenseElem);

            // Add TrialMode
            licenseElem = xmlDoc.CreateElement("TrialMode");
            licenseElem.InnerText = licenseDetails.TrialMode.ToString().ToLower();
            root.AppendChild(licenseElem);

            // Add PerpetualLicense
            licenseElem = xmlDoc.CreateElement("PerpetualLicense");
            licenseElem.InnerText = licenseDetails.PerpetualLicense.ToString().ToLower();
            root.AppendChild(licenseElem);

            // Add ActivationDate
            licenseElem = xmlDoc.CreateElement("ActivationDate");
            licenseElem.InnerText = licenseDetails.ActivationDate.ToString(licenseculture.DateTimeFormat);
            root.AppendChild(licenseElem);

            // Add LastLoginDate
            licenseElem = xmlDoc.CreateElement("LastLoginDate");
            licenseElem.InnerText = licenseDetails.LastLoginDate.ToString(licenseculture.DateTimeFormat);
            root.AppendChild(licenseElem);

            // Add LicenseType
            licenseElem = xmlDoc.CreateElement("LicenseType");
            switch (licenseDetails.LicenseType)
            {
                // Same digit encoding as GetLicenseXmlString, so both builders produce license
                // types that GetLicenseDetails decodes the same way.
                case LicenseType.Server:
                    licenseElem.InnerText = "2";
                    break;
                case LicenseType.WorkStation:
                    licenseElem.InnerText = "1";
                    break;
                case LicenseType.Unknown:
                    licenseElem.InnerText = "0";
                    break;
                default:
                    licenseElem.InnerText = "0";
                    break;
            }

            root.AppendChild(licenseElem);

            // Add AdditionalFields
            licenseElem = xmlDoc.CreateElement("AdditionalFields");
            licenseElem.InnerText = licenseDetails.AdditionalFields.ToString().ToLower();
            root.AppendChild(licenseElem);

            // Add CreditCards
            licenseElem = xmlDoc.CreateElement("CreditCards");
            licenseElem.InnerText = licenseDetails.CreditCards.ToString().ToLower();
            root.AppendChild(licenseElem);

            // Add ColourAnalysis
            licenseElem = xmlDoc.CreateElement("ColourAnalysis");
            licenseElem.InnerText = licenseDetails.ColourAnalysis.ToString().ToLower();
            root.AppendChild(licenseElem);

            // Add Stripe
            licenseElem = xmlDoc.CreateElement("Stripe");
            licenseElem.InnerText = licenseDetails.Stripe.ToString().ToLower();
            root.AppendChild(licenseElem);

            // Add Wpm
            licenseElem = xmlDoc.CreateElement("Wpm");
            licenseElem.InnerText = licenseDetails.Wpm.ToString().ToLower();
            root.AppendChild(licenseElem);
            // Returns one unindented line with the XML declaration first, ready to be encrypted or
            // saved like the output of the other builder.
            return xmlDoc.InnerXml;
        }

        /// <summary>
        /// Returns the Pharos license xml file
        /// </summary>
        /// <param name="licenseDetails"></param>
        /// <returns></returns>
        public static string GeneratePharosLicense(PharosDetails licenseDetails)
        {
            // Builds a separate XML document with its own root element from a PharosDetails
            // object. Most values are strings copied as they are, and an empty or null string
            // gives an empty element. The method has no matching reader in this class and is used
            // only for output.
            XmlDocument xmlDoc = new XmlDocument();
            XmlDeclaration xmldecl;
            xmldecl = xmlDoc.CreateXmlDeclaration("1.0", null, null);
            xmlDoc.AppendChild(xmldecl);

            // Create the root element
            XmlElement root = xmlDoc.CreateElement("PharosLicense");
            xmlDoc.AppendChild(root);

            // PortalName
            XmlElement licenseElem = xmlDoc.CreateElement("PortalName");
            licenseElem.InnerText = licenseDetails.PortalName;
            root.AppendChild(licenseElem);

            // PortalId
            licenseElem = xmlDoc.CreateElement("PortalId");
            licenseElem.InnerText = licenseDetails.PortalId.ToString();
            root.AppendChild(licenseElem);

            // Url
            licenseElem = xmlDoc.CreateElement("Url");
            licenseElem.InnerText = licenseDetails.Url;
            root.AppendChild(licenseElem);

            // SiteCode
            licenseElem = xmlDoc.CreateElement("SiteCode");
            licenseElem.InnerText = licenseDetails.SiteCode;
            root.AppendChild(licenseElem);

            // AuthBank
            licenseElem = xmlDoc.CreateElement("AuthBank");
            licenseElem.InnerText = licenseDetails.AuthBank;
            root.AppendChild(licenseElem);

            // BillBank
            licenseElem = xmlDoc.CreateElement("BillBank");
            licenseElem.InnerText = licenseDetails.BillBank;
            root.AppendChild(licenseElem);

            // ChargingModel
            licenseElem = xmlDoc.CreateElement("ChargingModel");
            licenseElem.InnerText = licenseDetails.ChargingModel;
            root.AppendChild(licenseElem);

            // ServerName
            licenseElem = xmlDoc.CreateElement("ServerName");
            licenseElem.InnerText = licenseDetails.ServerName;
            root.AppendChild(licenseElem);

            // ShowPersonalAccount
            licenseElem = xmlDoc.CreateElement("ShowPersonalAccount");
            // bool.ToString writes True or False with a capital letter here; unlike the main
            // license builders, this value is not lower-cased.
            licenseElem.InnerText = licenseDetails.ShowPersonalAccount.ToString();
            root.AppendChild(licenseElem);

            // ShowBalance
            licenseElem = xmlDoc.CreateElement("ShowBalance");
            licenseElem.InnerText = licenseDetails.ShowCostCode.ToString();
            root.AppendChild(licenseElem);

            // CaptionConfirmationTitle
            licenseElem = xmlDoc.CreateElement("CaptionConfirmationTitle");
            licenseElem.InnerText = licenseDetails.CaptionConfirmationTitle;
            root.AppendChild(licenseElem);

            // CaptionBalance
            licenseElem = xmlDoc.CreateElement("CaptionBalance");
            licenseElem.InnerText = licenseDetails.CaptionBalance;
            root.AppendChild(licenseElem);

            // CaptionFunds
            licenseElem = xmlDoc.CreateElement("CaptionFunds");
            licenseElem.InnerText = licenseDetails.CaptionFunds;
            root.AppendChild(licenseElem);

            // CaptionPersonal
            licenseElem = xmlDoc.CreateElement("CaptionPersonal");
            licenseElem.InnerText = licenseDetails.CaptionPersonal;
            root.AppendChild(licenseElem);

            // CaptionDropDown
            licenseElem = xmlDoc.CreateElement("CaptionDropDown");
            licenseElem.InnerText = licenseDetails.CaptionDropDown;
            root.AppendChild(licenseElem);

            // CaptionSpare1
            licenseElem = xmlDoc.CreateElement("CaptionSpare1");
            licenseElem.InnerText = licenseDetails.CaptionSpare1;
            root.AppendChild(licenseElem);

            // CaptionSpare2
            licenseElem = xmlDoc.CreateElement("CaptionSpare2");
            licenseElem.InnerText = licenseDetails.CaptionSpare2;
            root.AppendChild(licenseElem);

            // CaptionSpare3
            licenseElem = xmlDoc.CreateElement("CaptionSpare3");
            licenseElem.InnerText = licenseDetails.CaptionSpare3;
            root.AppendChild(licenseElem);

            // Returns the whole document as a single unindented string, starting with the XML
            // declaration.
            return xmlDoc.InnerXml;
        }

        /// <summary>
        /// Returns the windows install date
        /// </summary>
        /// <param name="computerName"></param>
        /// <returns></returns>
        public static DateTime GetWindowsInstallationDateTime(string computerName)
        {
            // Queries WMI on the local machine for the operating system record and converts its
            // InstallDate. DateTime.MinValue is returned when the query or the conversion fails,
            // so callers see that value rather than an exception. If several records come back,
            // the last one wins.
            var returnValue = DateTime.MinValue;

            try
            {
                var moc = new System.Management.ManagementObjectSearcher(@"SELECT * FROM Win32_OperatingSystem");

                foreach (System.Management.ManagementObject o in moc.Get())
                {
                    // WMI reports dates as DMTF strings (digits for year to second, fraction and
                    // UTC offset); ManagementDateTimeConverter turns that into a local DateTime.
                    returnValue = System.Management.ManagementDateTimeConverter.ToDateTime(o["InstallDate"].ToString());
                }
            }
            catch (Exception e)
            { }
            return returnValue;
        }

        /// <summary>
        /// Gets OS Version
        /// </summary>
        /// <returns></returns>
        public static string GetOsVersion()
        {
            // Joins the major, minor and build parts of Environment.OSVersion with dots: major 1,
            // minor 2 and build 3 give 1.2.3. The revision number is left out.
            string returnValue;
            try
            {
                var system = Environment.OSVersion;
                returnValue = system.Version.Major + "." + system.Version.Minor + "." + system.Version.Build;
            }
            catch (Exception ex)
            {
                returnValue = "Error reading OSVersion";
                // The original exception is rethrown with its stack trace, so GetMachineDetails
                // does not catch it and ValidateLicense wraps it in its own message.
                throw;
            }
            return returnValue;
        }

        /// <summary>
        /// Get the name of the computer
        /// </summary>
        /// <returns></returns>
        public static string GetMachineName()
        {
            try
            {
                // On failure the fixed error text is returned in place of a name, and
                // ValidateLicense then compares that text as if it were the machine name.
                return Environment.MachineName;
            }
            catch (Exception ex)
            { return "Error reading MachineName"; }
        }

        /// <summary>
        /// Gets the Processor ID of the machine
        /// </summary>
        /// <returns></returns>
        public static string GetCpuId()
        {
            // Returns the ProcessorId of the first processor instance that yields a non-empty
            // value; later instances are skipped once cpuId is set. If the property is null,
            // ToString throws and the error text is returned instead.
            string cpuId = string.Empty;

            try
            {
                var managmentClass = new ManagementClass("Win32_Processor");

                foreach (ManagementObject managementObject in managmentClass.GetInstances())
                {
                    if (cpuId == string.Empty)
                    {
                        cpuId = managementObject.Properties["ProcessorId"].Value.ToString();
                    }
                }
            }
            catch (Exception ex)
            { cpuId = "Error reading ProcessorId"; }

            return cpuId;
        }

        public static string GetMacAddress()
        {
            // Takes the MAC address of the first IP-enabled network adapter WMI lists and strips
            // its colons, so AA:BB:CC:DD:EE:FF becomes AABBCCDDEEFF. The result is empty when no
            // adapter is IP-enabled, and the error text replaces it on any exception.
            string MACAddress = string.Empty;
            try
            {

                var managmentClass = new ManagementClass("Win32_NetworkAdapterConfiguration");

                foreach (ManagementObject managementObject in managmentClass.GetInstances())
                {
                    if (MACAddress == string.Empty)
                    {
                        // The cast assumes IPEnabled is a non-null boolean; a null value throws
                        // and the whole method returns the error text.
                        if ((bool)managementObject["IPEnabled"])
                        {
                            MACAddress = managementObject["MacAddress"].ToString();
                        }
                    }
                    // Each WMI object is disposed as soon as it has been examined, including those
                    // skipped after a match.
                    managementObject.Dispose();
                }

                MACAddress = MACAddress.Replace(":", "");
            }
            catch (Exception ex)
            {
                MACAddress = "Error reading MacAddress";
            }

            return MACAddress;
        }

        /// <summary>
        /// Reads the volume serial number WMI reports for a logical drive. The letter is expected
        /// without a colon; null or empty falls back to C. A missing drive or any WMI failure
        /// returns the error text rather than throwing.
        /// </summary>
        public static string GetVolumeSerial(string strDriveLetter)
        {
            try
            {
                if (string.IsNullOrEmpty(strDriveLetter)) strDriveLetter = "C";

                // The WMI object path appends the colon itself: D becomes
                // win32_logicaldisk.deviceid="D:". Passing D: would double the colon and end in
                // the error text.
                var disk = new ManagementObject(@"win32_logicaldisk.deviceid=""" + strDriveLetter + @":""");
                disk.Get();
                return disk["VolumeSerialNumber"].ToString();
            }
            catch (Exception ex)
            {
                return "Error reading VolumeSerialNumber";
            }
        }

        /// <summary>
        /// Used to save the license from admin
        /// </summary>
        /// <param name="path"></param>
        /// <param name="content"></param>
        public static bool SaveLicenseFile(string path, string content)
        {
            // Writes content and a trailing newline to path, replacing any file already there.
            // Before writing it creates the machine-wide application-data folder if missing, so
            // the parent folder of path must already exist unless it is that folder. Every failure
            // is rethrown as a plain Exception carrying only the message, so the original
            // exception type is not available to callers.
            bool returnValue;

            try
            {
                // CommonApplicationData is the machine-wide data folder shared by all users, not a
                // per-user profile folder.
                var path2 = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"zalriVex Direct Ltd\Skyline\Website\");

                if (!Directory.Exists(path2))
                {
                    Directory.CreateDirectory(path2);
                }

                var OurImagesStream = File.CreateText(path);
                OurImagesStream.WriteLine(content);
                OurImagesStream.Close();

                returnValue = true;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }

            return returnValue;
        }

        /// <summary>
        /// Removes the pre 6.6.5 license file
        /// </summary>
        public static void Removeoldlicense()
        {
            try
            {
                string licensepath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"zalriVex Direct Ltd\Skyline\Website\Skyline.lic");

                if (File.Exists(licensepath))
                {
                    File.Delete(licensepath);
                }
            }
            catch (Exception e)
            {
                throw new Exception("Error trying to delete the old license file: \n\n" + e.Message);
            }
        }

        /// <summary>
        /// Used to save the skyline license file
        /// </summary>
        /// <param name="content"></param>
        public static bool SaveLicenseFile(string content)
        {
            // Writes content and a trailing newline to the license file in the machine-wide
            // application-data folder, creating the folder first. This is the file
            // Removeoldlicense deletes, not the temp copy that ReadTempLicense reads. Failures are
            // rethrown as a plain Exception with a prefixed message.
            try
            {
                var path2 = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"zalriVex Direct Ltd\Skyline\Website");

                if (!Directory.Exists(path2))
                {
                    Directory.CreateDirectory(path2);
                }

                var OurImagesStream = File.CreateText(Path.Combine(path2, "Skyline.lic"));

                OurImagesStream.WriteLine(content);
                OurImagesStream.Close();

                return true;
            }
            catch (Exception ex)
            {
                throw new Exception("Error saving the license file: \n\n" + ex.Message);
            }
        }


        /// <summary>
        /// Returns a machine info object
        /// </summary>
        /// <returns></returns>
        public static MachineInfo GetMachineDetails()
        {
            // Gathers the hardware fingerprint. Most getters report failures as error text,
            // MinValue or Unknown rather than throwing, but GetOsVersion rethrows, so this method
            // can throw. The drive serial is always taken from drive C.
            var machineInfo = new MachineInfo();
            machineInfo.CpuId = GetCpuId();
            machineInfo.DriveId = GetVolumeSerial("C");
            machineInfo.MacAddress = GetMacAddress();
            machineInfo.MachineName = GetMachineName();
            machineInfo.WindowsInstallDate = GetWindowsInstallationDateTime(GetMachineName());
            machineInfo.WindowsVersion = GetOsVersion();
            machineInfo.OStype = GetOsType();
            return machineInfo;
        }

        /// <summary>
        /// Reads the temp license file
        /// </summary>
        public static string ReadTempLicense()
        {
            // Returns the raw contents of the license file under the web application's
            // Temp/License folder; GetLicenseDetails decrypts this text. HttpContext.Current must
            // be set, so it can only run inside a web request; outside one, the null context ends
            // in the wrapped exception.
            string returnvalue = string.Empty;

            try
            {
                string directory = Path.Combine(HttpContext.Current.Server.MapPath("~/Temp"), "License");

                if (!Directory.Exists(directory))
                {
                    // Creating the folder first means a missing license surfaces as a
                    // file-not-found error from ReadAllText rather than a missing-directory error.
                    Directory.CreateDirectory(directory);
                }

                returnvalue = File.ReadAllText(Path.Combine(directory, "Skyline.lic"));

            }
            catch (Exception ex)
            {
                throw new Exception("Error reading the license file: \n\n" + ex.Message);
            }

            return returnvalue;
        }

        /// <summary>
        /// Returns the serveres ip's
        /// </summary>
        public static List<string> GetServerIpAddresses()
        {
            // Resolves this host's own name through DNS and keeps only the IPv4 addresses, in the
            // order DNS returns them. IPv6 addresses are filtered out, and resolution failures are
            // rethrown with a prefixed message.
            var returnvalue = new List<string>();

            try
            {
                IPAddress[] ips = Dns.GetHostAddresses(Dns.GetHostName());

                foreach (IPAddress ip in ips)
                {
                    if (ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                    {
                        returnvalue.Add(ip.ToString());
                    }
                }

            }
            catch (Exception ex)
            {
                throw new Exception("Error reading the IP address: \n\n" + ex.Message);
            }

            return returnvalue;
        }

        /// <summary>
        /// used to check if the iaddess is in the license
        /// </summary>
        /// <param name="ipAddress"></param>
        /// <returns></returns>
        public static bool IpAddressInLicense(string ipAddress)
        {
            // Exact, case-sensitive string match against this host's IPv4 addresses as
            // IPAddress.ToString formats them; a zero-padded octet or surrounding spaces will not
            // match. Despite the name, no license data is read here.
            return GetServerIpAddresses().Contains(ipAddress);
        }

        /// <summary>
        /// Does the license file exist
        /// </summary>
        /// <returns></returns>
        public static bool DoesLicenseFileExist()
        {
            // Checks for the same temp license file that ReadTempLicense reads. As a side effect
            // the Temp/License folder is created if missing, and a web request context is
            // required.
            try
            {
                var directory = Path.Combine(HttpContext.Current.Server.MapPath("~/Temp"), "License");

                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }

                return File.Exists(Path.Combine(directory, "Skyline.lic"));
            }
            catch (Exception ex)
            {
                throw new Exception("Error in DoesLicenseFileExist: \n\n" + ex.Message);
            }
        }

        /// <summary>
        /// Used to delete the license file
        /// </summary>
        /// <returns></returns>
        public static bool DeleteTempLicenseFile()
        {
            try
            {
                // File.Delete does not throw when the file is absent, so this returns true in that
                // case. It still fails if the Temp/License folder itself is missing, and any error
                // is rethrown with a prefix.
                string path = Path.Combine(Path.Combine(HttpContext.Current.Server.MapPath("~/Temp"), "License"), "Skyline.lic");
                File.Delete(path);
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception("Error in DeleteLicenseFile: \n\n" + ex.Message);
            }
        }

        /// <summary>
        /// Used to return the type of license
        /// </summary>
        /// <returns></returns>
        public static LicenseType GetOsType()
        {
            try
            {
                // Reads ProductType from the first operating-system record WMI returns and maps it
                // onto the same LicenseType used in the license XML.
                ManagementObjectSearcher moc = new ManagementObjectSearcher(@"SELECT * FROM Win32_OperatingSystem");

                foreach (ManagementObject o in moc.Get())
                {
                    string prodtype = o["ProductType"].ToString();

                    switch (prodtype)
                    {
                        case "1":
                            return LicenseType.WorkStation;
                        case "3":
                            return LicenseType.Server;
                        // Any other ProductType value, for example 2, gives Unknown, as do a
                        // failed query or no records at all.
                        default:
                            return LicenseType.Unknown;
                    }
                }
            }
            catch (Exception e) { }

            return LicenseType.Unknown;
        }

        /// <summary>
        /// Returns a license object
        /// </summary>
        /// <param name="lic"></param>
        /// <param name="encrypted"></param>
        /// <returns></returns>
        private static LicenseDetails GetLicenseDetails(string lic, bool encrypted)
        {
            // Parses license XML into a LicenseDetails. When lic is null or empty, the temp
            // license file is read and decrypted; encrypted asks for a further Decrypt of lic.
            // Reading and decrypting happen outside the try, so their exceptions reach the caller.
            // XML, boolean or integer parse errors inside it return null for the whole license.
            // Elements that are missing get defaults: empty string, false, 0, DateTime.MinValue or
            // Unknown.
            var licenseDetails = new LicenseDetails();

            var t = string.Empty;

            if (string.IsNullOrEmpty(lic))
            {
                lic = Encryption.Decrypt(ReadTempLicense());
            }

            if (encrypted)
            {
                lic = Encryption.Decrypt(lic);
            }

            try
            {
                var xDoc = new XmlDocument();

                // LoadXml throws on malformed or empty text, for example when decryption produced
                // garbage, and the catch below turns that into a null result.
                xDoc.LoadXml(lic);

                // Serial
                XmlNode newNode = xDoc.SelectSingleNode("/SkylineLicense/Serial");
                t += "Serial ";
                if (newNode != null)
                {
                    licenseDetails.SerialNumber = newNode.InnerText;
                }
                else
                {
                    licenseDetails.SerialNumber = string.Empty;
                }

                // Activated
                t += "Activated ";
                newNode = xDoc.SelectSingleNode("/SkylineLicense/Activated");
                if (newNode != null)
                {
                    // Convert.ToBoolean accepts true or false in any case with surrounding spaces;
                    // any other text throws, and the whole license comes back null rather than
                    // just this flag being false.
                    licenseDetails.Activated = Convert.ToBoolean(newNode.InnerText);
                }
                else
                {
                    licenseDetails.Activated = false;
                }

                // Windows Version
                t += "WindowsVersion ";
                newNode = xDoc.SelectSingleNode("/SkylineLicense/WindowsVersion");
                if (newNode != null)
                {
                    licenseDetails.WindowsVersion = newNode.InnerText;
                }
                else
                {
                    licenseDetails.WindowsVersion = string.Empty;
                }

                //Window Install Date
                newNode = xDoc.SelectSingleNode("/SkylineLicense/WindowsInstallDate");
                t += "WindowsInstallDate ";
                if (newNode != null)
                {
                    // Kept as the raw element text; this value is not parsed as a date.
                    licenseDetails.WindowsInstallDate = newNode.InnerText;
                }
                else
                {
                    licenseDetails.WindowsInstallDate = string.Empty;
                }

                // Machine Name
                t += "MachineName ";
                newNode = xDoc.SelectSingleNode("/SkylineLicense/MachineName");
                if (newNode != null)
                {
                    licenseDetails.MachineName = newNode.InnerText;
                }
                else
                {
                    licenseDetails.MachineName = string.Empty;
                }

                // CPUID
                t += "CpuId ";
                newNode = xDoc.SelectSingleNode("/SkylineLicense/CpuId");
                if (newNode != null)
                {
                    licenseDetails.CpuId = newNode.InnerText;
                }
                else
                {
                    licenseDetails.CpuId = string.Empty;
                }

                // MacAddress
                t += "MacAddress ";
                newNode = xDoc.SelectSingleNode("/SkylineLicense/MacAddress");
                if (newNode != null)
                {
                    licenseDetails.MacAddress = newNode.InnerText;
                }
                else
                {
                    licenseDetails.MacAddress = string.Empty;
                }

                // DriveId
                t += "DiveId ";
                newNode = xDoc.SelectSingleNode("/SkylineLicense/DiveId");
                if (newNode != null)
                {
                    licenseDetails.DriveId = newNode.InnerText;
                }
                else
                {
                    licenseDetails.DriveId = string.Empty;
                }

                // Portals
                t += "Portals ";
                newNode = xDoc.SelectSingleNode("/SkylineLicense/Portals");
                if (newNode != null)
                {
                    // Convert.ToInt32 throws on an empty element or non-numeric text, which makes
                    // the whole result null; only a missing element yields 0.
                    licenseDetails.Portals = Convert.ToInt32(newNode.InnerText);
                }
                else
                {
                    licenseDetails.Portals = 0;
                }

                // IpAddress
                t += "IpAddress ";
                newNode = xDoc.SelectSingleNode("/SkylineLicense/IpAddress");
                if (newNode != null)
                {
                    licenseDetails.IpAddress = newNode.InnerText;
                }
                else
                {
                    licenseDetails.IpAddress = string.Empty;
                }

                // PrintStations
                t += "PrintStations ";
                newNode = xDoc.SelectSingleNode("/SkylineLicense/PrintStations");
                if (newNode != null)
                {
                    licenseDetails.PrintStations = Convert.ToInt32(newNode.InnerText);
                }
                else
                {
                    licenseDetails.PrintStations = 0;
                }

                //TemplateManager
                t += "TemplateManager ";
                newNode = xDoc.SelectSingleNode("/SkylineLicense/TemplateManager");
                if (newNode != null)
                {
                    licenseDetails.TemplateManager = Convert.ToBoolean(newNode.InnerText);
                }
                else
                {
                    licenseDetails.TemplateManager = false;
                }

                //Pricing
                t += "Pricing ";
                newNode = xDoc.SelectSingleNode("/SkylineLicense/Pricing");
                if (newNode != null)
                {
                    licenseDetails.Pricing = Convert.ToBoolean(newNode.InnerText);
                }
                else
                {
                    licenseDetails.Pricing = false;
                }

                //ProductManager
                t += "ProductManager ";
                newNode = xDoc.SelectSingleNode("/SkylineLicense/ProductManager");
                if (newNode != null)
                {
                    licenseDetails.ProductManager = Convert.ToBoolean(newNode.InnerText);
                }
                else
                {
                    licenseDetails.ProductManager = false;
                }

                // TrialDays
                t += "TrialDays ";
                newNode = xDoc.SelectSingleNode("/SkylineLicense/TrialDays");
                if (newNode != null)
                {
                    licenseDetails.TrialDays = Convert.ToInt32(newNode.InnerText);
                }
                else
                {
                    licenseDetails.TrialDays = 0;
                }

                // Trial Mode
                t += "TrialMode ";
                newNode = xDoc.SelectSingleNode("/SkylineLicense/TrialMode");
                if (newNode != null)
                {
                    licenseDetails.TrialMode = Convert.ToBoolean(newNode.InnerText);
                }
                else
                {
                    licenseDetails.TrialMode = false;
                }

                //PerpetualLicense
                t += "PerpetualLicense ";
                newNode = xDoc.SelectSingleNode("/SkylineLicense/PerpetualLicense");
                if (newNode != null)
                {
                    licenseDetails.PerpetualLicense = Convert.ToBoolean(newNode.InnerText);
                }
                else
                {
                    licenseDetails.PerpetualLicense = false;
                }

                // LicenseType
                t += "LicenseType ";
                newNode = xDoc.SelectSingleNode("/SkylineLicense/LicenseType");
                if (newNode != null)
                {
                    // Reverses the builders' encoding: 1 is WorkStation, 2 is Server, and any
                    // other text, including 0 or an empty element, is Unknown.
                    switch (newNode.InnerText.ToLower())
                    {
                        case "1":
                            licenseDetails.LicenseType = LicenseType.WorkStation;
                            break;
                        case "2":
                            licenseDetails.LicenseType = LicenseType.Server;
                            break;
                        default:
                            licenseDetails.LicenseType = LicenseType.Unknown;
                            break;
                    }
                }
                else
                {
                    licenseDetails.LicenseType = LicenseType.Unknown;
                }

                t += "AdditionalFields ";
                newNode = xDoc.SelectSingleNode("/SkylineLicense/AdditionalFields");
                if (newNode != null)
                {
                    licenseDetails.AdditionalFields = Convert.ToBoolean(newNode.InnerText);
                }
                else
                {
                    licenseDetails.AdditionalFields = false;
                }

                t += "CreditCards ";
                newNode = xDoc.SelectSingleNode("/SkylineLicense/CreditCards");
                if (newNode != null)
                {
                    licenseDetails.CreditCards = Convert.ToBoolean(newNode.InnerText);
                }
                else
                {
                    licenseDetails.CreditCards = false;
                }
                //ActivationDate
                t += "ActivationDate ";
                newNode = xDoc.SelectSingleNode("/SkylineLicense/ActivationDate");
                if (newNode != null)
                {
                    // GetDate never throws: unparseable text gives DateTime.MinValue, so a bad
                    // date leaves the rest of the license intact, unlike a bad boolean or integer.
                    licenseDetails.ActivationDate = GetDate(newNode.InnerText);
                }
                else
                {
                    licenseDetails.ActivationDate = DateTime.MinValue;
                }

                // LastLoginDate
                t += "LastLoginDate ";
                newNode = xDoc.SelectSingleNode("/SkylineLicense/LastLoginDate");
                if (newNode != null)
                {
                    t += newNode.InnerText;
                    licenseDetails.LastLoginDate = GetDate(newNode.InnerText);
                }
                else
                {
                    licenseDetails.LastLoginDate = DateTime.MinValue;
                }

                //InstallDate
                newNode = xDoc.SelectSingleNode("/SkylineLicense/InstallDate");
                if (newNode != null)
                {
                    t = t + "InstallDate " + newNode.InnerText;
                    // Same date handling as the others: a value the four parse attempts in GetDate
                    // cannot read becomes DateTime.MinValue, the same result as a missing element.
                    licenseDetails.InstallDate = GetDate(newNode.InnerText);
                }
                else
                {
                    licenseDetails.InstallDate = DateTime.MinValue;
                }

                // ExpiryDate
                newNode = xDoc.SelectSingleNode("/SkylineLicense/ExpiryDate");
                if (newNode != null)
                {
                    t += "ExpiryDate ";
                    // An unreadable expiry date also comes back as DateTime.MinValue, so callers
                    // cannot tell it apart from a license with no ExpiryDate element.
                    licenseDetails.ExpiryDate = GetDate(newNode.InnerText);
                }
                else
                {
                    licenseDetails.ExpiryDate = DateTime.MinValue;
                }

                newNode = xDoc.SelectSingleNode("/SkylineLicense/ChiliPublisher");
                if (newNode != null)
                {
                    t += "ChiliPublisher ";
                    licenseDetails.ChiliPublisher = Convert.ToBoolean(newNode.InnerText);
                }
                else
                {
                    licenseDetails.ChiliPublisher = false;
                }

                newNode = xDoc.SelectSingleNode("/SkylineLicense/PharosUniprint");
                if (newNode != null)
                {
                    t += "PharosUniprint ";
                    licenseDetails.PharosUniprint = Convert.ToBoolean(newNode.InnerText);
                }
                else
                {
                    licenseDetails.PharosUniprint = false;
                }

                // PullPrint
                newNode = xDoc.SelectSingleNode("/SkylineLicense/PullPrint");
                if (newNode != null)
                {
                    t += "PullPrint ";
                    licenseDetails.PullPrint = Convert.ToBoolean(newNode.InnerText);
                }
                else
                {
                    licenseDetails.PullPrint = false;
                }

                // IgnoreHardware
                newNode = xDoc.SelectSingleNode("/SkylineLicense/IgnoreHardware");
                if (newNode != null)
                {
                    t += "IgnoreHardware ";
                    licenseDetails.IgnoreHardware = Convert.ToBoolean(newNode.InnerText);
                }
                else
                {
                    licenseDetails.IgnoreHardware = false;
                }

                // ColourAnalysis
                newNode = xDoc.SelectSingleNode("/SkylineLicense/ColourAnalysis");
                if (newNode != null)
                {
                    t += "ColourAnalysis ";
                    licenseDetails.ColourAnalysis = Convert.ToBoolean(newNode.InnerText);
                }
                else
                {
                    licenseDetails.ColourAnalysis = false;
                }

                newNode = xDoc.SelectSingleNode("/SkylineLicense/Stripe");
                if (newNode != null)
                {
                    t += "Stripe ";
                    licenseDetails.Stripe = Convert.ToBoolean(newNode.InnerText);
                }
                else
                {
                    licenseDetails.Stripe = false;
                }

                newNode = xDoc.SelectSingleNode("/SkylineLicense/Wpm");
                if (newNode != null)
                {
                    t += "Wpm ";
                    licenseDetails.Wpm = Convert.ToBoolean(newNode.InnerText);
                }
                else
                {
                    licenseDetails.Wpm = false;
                }

                t += "done ";
            }
            catch (Exception ex)
            {
                // Any parse or conversion failure in the block above ends here, so callers must
                // check for null before using the result or the accessor methods below.
                return null;
            }


            return licenseDetails;
        }

        /// <summary>
        /// Parses a date by trying four cultures in turn: the fixed en-US culture, the invariant
        /// culture, CurrentUICulture and InstalledUICulture. The first success wins. If all four
        /// fail, TryParse leaves DateTime.MinValue in answer and that is returned. Text written by
        /// the builders parses on the first attempt. A day-first string whose first number is above
        /// 12 fails the two month-first attempts and may succeed with a day-first UI culture. A
        /// day-first string whose first number is 12 or less is read as month-first by the first
        /// attempt.
        /// </summary>
        public static DateTime GetDate(string date)
        {
            DateTime answer;
            var theCulture = System.Globalization.CultureInfo.CurrentCulture;

            if (DateTime.TryParse(date, licenseculture.DateTimeFormat, System.Globalization.DateTimeStyles.None, out answer))
            {}
            else
            {
                //try parsing using invariant culture
                theCulture = System.Globalization.CultureInfo.InvariantCulture;

                if (DateTime.TryParse(date, theCulture.DateTimeFormat, System.Globalization.DateTimeStyles.None, out answer))
                {}
                else
                {
                    //try parsing using current ui culture
                     theCulture = System.Globalization.CultureInfo.CurrentUICulture;

                    if (DateTime.TryParse(date, theCulture.DateTimeFormat, System.Globalization.DateTimeStyles.None, out answer))
                    {}
                    else
                    {
                        //try parsing using installed ui culture
                        theCulture = System.Globalization.CultureInfo.InstalledUICulture;

                        DateTime.TryParse(date, theCulture.DateTimeFormat, System.Globalization.DateTimeStyles.None, out answer);
                    }
                }
            }

            return answer;
        }        

        /// <summary>
        /// Returns a LicenseObject based upon a license from the licence entity object
        /// </summary>
        public static LicenseDetails GetLicense(Licence lic)
        {
            // Treats the text stored on the entity as encrypted and decrypts it before parsing; a
            // null lic throws a NullReferenceException before anything is read.
            return GetLicenseDetails(lic.License, true);
        }

        /// <summary>
        /// returns a license object from the saved temp file
        /// </summary>        
        public static LicenseDetails GetLicense()
        {
            // Passing an empty string sends GetLicenseDetails to the temp license file, which it
            // decrypts once; this needs a web request context.
            return GetLicenseDetails(string.Empty, false);
        }

        /// <summary>
        /// returns a license object from the given license string
        /// </summary>        
        public static LicenseDetails GetLicense(string lic, bool encrypted)
        {
            // Parses caller-supplied text, decrypting it first when encrypted is true; an empty
            // string falls back to the temp file.
            return GetLicenseDetails(lic, encrypted);
        }

        public static LicenseState GetLicenseState()
        {
            return LicenseState.Valid;
        }


        /// <summary>
        /// Like the other one-line accessors below, this reads a property directly and throws a
        /// NullReferenceException if given the null that GetLicenseDetails returns on a parse
        /// failure.
        /// </summary>
        public static int GetNumberPortals(LicenseDetails licenseDetails)
        {
            return licenseDetails.Portals;
        }

        public static int GetNumberPrintStations(LicenseDetails licenseDetails)
        {
            return licenseDetails.PrintStations;
        }


        public static bool IsTemplateManagerLicensed(LicenseDetails licenseDetails)
        {
            return licenseDetails.TemplateManager;
        }

        public static bool IsPricingLicensed(LicenseDetails licenseDetails)
        {
            return licenseDetails.Pricing;
        }

        public static bool IsProductManagerLicensed(LicenseDetails licenseDetails)
        {
            return licenseDetails.ProductManager;
        }

        public static bool IsChiliPublisherLicensed(LicenseDetails licenseDetails)
        {
            return licenseDetails.ChiliPublisher;
        }
        public static bool IsPharosUniprintLicensed(LicenseDetails licenseDetails)
        {
            return licenseDetails.PharosUniprint;
        }

        public static bool IsLicenseActivated(LicenseDetails licenseDetails)
        {
            return licenseDetails.Activated;
        }

        public static bool IsPullPrintLicensed(LicenseDetails licenseDetails)
        {
            return licenseDetails.PullPrint;
        }

        /// <summary>
        /// When true, ValidateLicense accepts the license without reading any hardware values.
        /// </summary>
        public static bool IgnoreHardware(LicenseDetails licenseDetails)
        {
            return licenseDetails.IgnoreHardware;
        }

        public static bool IsColourAnalysisLicensed(LicenseDetails licenseDetails)
        {
            return licenseDetails.ColourAnalysis;
        }

        /// <summary>
        /// Ties a license to the current machine. With IgnoreHardware set it returns true at once.
        /// Otherwise it requires the machine name to match, ignoring case, so HOST1 and host1 are
        /// equal, and the drive C volume serial to match exactly. CPU id, MAC address, IP address
        /// and OS values are gathered but not compared. A null licenseDetails throws before the
        /// try. Failures inside it, such as a null licensed machine name, are rethrown wrapped with
        /// a prefix.
        /// </summary>
        public static bool ValidateLicense(LicenseDetails licenseDetails)
        {
            if (IgnoreHardware(licenseDetails))
            {
                return true;
            }

            try
            {
                var machineDetails = GetMachineDetails();

                if (machineDetails.MachineName.ToLower() != licenseDetails.MachineName.ToLower())
                {
                    return false;
                }

                // Both sides are plain strings, so a drive serial the machine failed to read shows
                // up as the error text from GetVolumeSerial and fails the comparison against a
                // real serial.
                if (machineDetails.DriveId != licenseDetails.DriveId)
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                throw new Exception("Error in ValidateLicense: \n\n" + ex.Message);
            }
        }

        #endregion




    }
}
