/*
 * Resolves each job-ticket XPath by name through one private Get, which every static and instance
 * property calls on each read. Get asks LoadConfigured for the current override map and falls back
 * to a fixed built-in table when the map lacks the name or holds an empty value. LoadConfigured
 * rereads the file only when its last write time changes, builds a fresh dictionary under a lock
 * and swaps it in. The shared state is the static override map and the file time it came from, so
 * all callers and instances see the same paths. Nothing is cached per property, so a file edit
 * reaches the next read without a restart.
 */
namespace Zalrivex.Skyline.EntityLayer.Configuration
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Web.Hosting;
    using System.Xml;

    /// <summary>
    /// The XPaths of the JDF fields of a job ticket. A path comes from ~/configs/xpaths.xml
    /// (&lt;configuration&gt;&lt;xpath name="..." value="..."/&gt;&lt;/configuration&gt;, the file the
    /// xPaths admin page edits) when that file names the field, else from the built-in path
    /// below. The static properties serve code that knows the field; the lower-case instance
    /// properties serve lookups by field name (a price formula's "jdf..." name without "jdf").
    /// </summary>
    public class Xpath
    {
        /// <summary>
        /// Fallback table with one entry per field that the properties expose, 73 in all. The table
        /// is case-insensitive, so adding a key that differs from an existing one only by case
        /// makes the collection initializer throw ArgumentException, which surfaces as
        /// TypeInitializationException on the first use of Xpath. Paths starting with // match at
        /// any depth of the ticket, while those starting with /JDF are anchored at the root. The
        /// strings are not compiled here, so a malformed path fails only where a caller evaluates
        /// it.
        /// </summary>
        private static readonly Dictionary<string, string> builtIn = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "PdfName", "/JDF/ResourcePool/RunList/LayoutElement/FileSpec/@URL" },
            { "DocumentName", "/JDF/ResourcePool/Component[@ID='OutputComponent']/@DescriptiveName" },
            { "DescriptiveName", "/JDF/@DescriptiveName" },
            { "NumberOfPages", "/JDF/ResourcePool/Component/@ReaderPageCount" },
            { "TotalNumberOfPages", "/JDF/ResourcePool/RunList/@NPage" },
            { "DocumentQuantity", "/JDF/ResourceLinkPool/ComponentLink/@Amount" },
            { "DateRequired", "//DeliveryIntent[@ID='id_2']/Required/@Preferred" },
            { "TimeStamp", "/JDF/AuditPool/Created/@TimeStamp" },
            { "ServiceLevel", "//DeliveryIntent[@ID='id_2']/DropIntent/ServiceLevel/@Preferred" },
            { "DeliveryMethod", "//DeliveryIntent[@ID='id_2']/Method/@Preferred" },
            { "DocumentUserNotes", "/JDF/Comment" },
            { "CustomerCompanyName", "/JDF/ResourcePool/CustomerInfo/Contact/Company/@OrganizationName" },
            { "CustomerNamePrefix", "/JDF/ResourcePool/CustomerInfo/Contact/Person/@NamePrefix" },
            { "CustomerFirstName", "/JDF/ResourcePool/CustomerInfo/Contact/Person/@FirstName" },
            { "CustomerFamilyName", "/JDF/ResourcePool/CustomerInfo/Contact/Person/@FamilyName" },
            { "PhoneNumber", "/JDF/ResourcePool/CustomerInfo/Contact/ComChannel[@ChannelType='Phone']/@Locator" },
            { "Street", "/JDF/ResourcePool/CustomerInfo/Contact/Address/@Street" },
            { "City", "/JDF/ResourcePool/CustomerInfo/Contact/Address/@City" },
            { "Region", "/JDF/ResourcePool/CustomerInfo/Contact/Address/@Region" },
            { "Postcode", "/JDF/ResourcePool/CustomerInfo/Contact/Address/@PostalCode" },
            { "EquitracFinishingType", "/JDF/ResourcePool/CustomerInfo/@EquitracFinishingType" },
            { "EquitracPaperSize", "/JDF/ResourcePool/CustomerInfo/@EquitracPaperSize" },
            { "DocumentBodyPrinterType", "//ProductionIntent[@ID='id_117001']/PrintPreference/@Preferred" },
            { "DocumentBodyProductionType", "//ProductionIntent[@ID='id_117001']/PrintProcess/@Preferred" },
            { "DocumentBodyPrintedSides", "//JDF[@ID='id_100001']/ResourcePool/LayoutIntent/@Sides" },
            { "DocumentBodyNumUp", "//JDF[@ID='id_100001']/ResourcePool/LayoutIntent/@NumberUp" },
            { "DocumentBodyFinishedSize", "//JDF[@ID='id_100001']/ResourcePool/LayoutIntent/FinishedDimensions/@Preferred" },
            { "DocumentBodyMediaName", "//MediaIntent[@ID='id_115001']/@DescriptiveName" },
            { "DocumentBodyMediaType", "//MediaIntent[@ID='id_115001']/MediaType/@Preferred" },
            { "DocumentBodyMediaColour", "//MediaIntent[@ID='id_115001']/MediaColor/@Preferred" },
            { "DocumentBodyMediaOpacity", "//MediaIntent[@ID='id_115001']/Opacity/@Preferred" },
            { "DocumentBodyMediaWeight", "//MediaIntent[@ID='id_115001']/Weight/@Preferred" },
            { "DocumentBodyFrontCoating", "//MediaIntent[@ID='id_115001']/FrontCoatings/@Preferred" },
            { "DocumentBodyBackCoating", "//MediaIntent[@ID='id_115001']/BackCoatings/@Preferred" },
            { "DocumentBodyPrePunchedHoles", "//MediaIntent[@ID='id_115001']/HoleType/@Preferred" },
            { "DocumentBodyLaminated", "/JDF/JDF[@ID='id_100001']/ResourcePool/LaminatingIntent/Laminated/@Preferred" },
            { "Scaling", "//JDF[@ID='id_100001']/ResourcePool/LayoutIntent/@Scaling" },
            { "HoleType", "//BindingIntent[@ID='id_1']/HoleType/@Preferred" },
            { "HolePunch", "//BindingIntent[@ID='id_1']/HolePunchType/@Preferred" },
            { "Folding", "//BindingIntent[@ID='id_1']/FoldingType/@Preferred" },
            { "Stapling", "//BindingIntent[@ID='id_1']/StaplingType/@Preferred" },
            { "BindingType", "//BindingIntent[@ID='id_1']/BindingType/@Preferred" },
            { "BindingSide", "//BindingIntent[@ID='id_1']/BindingSide/@Preferred" },
            { "BindingSaddleStitchStaples", "//BindingIntent[@ID='id_1']/SaddleStitching/StitchNumber/@Preferred" },
            { "BindingSideStitchStaples", "//BindingIntent[@ID='id_1']/SideStitching/StitchNumber/@Preferred" },
            { "FrontCoverPrinterType", "//ProductionIntent[@ID='id_217000']/PrintPreference/@Preferred" },
            { "FrontCoverProductionType", "//ProductionIntent[@ID='id_217000']/PrintProcess/@Preferred" },
            { "FrontCoverPrintedSides", "//LayoutIntent[@ID='id_213000']/@Sides" },
            { "FrontCoverNumUp", "//LayoutIntent[@ID='id_213000']/@NumberUp" },
            { "FrontFinishedSize", "//LayoutIntent[@ID='id_213000']/FinishedDimensions/@Preferred" },
            { "FrontCoverMediaName", "//MediaIntent[@ID='id_215000']/@DescriptiveName" },
            { "FrontCoverMediaType", "//MediaIntent[@ID='id_215000']/MediaType/@Preferred" },
            { "FrontCoverMediaColour", "//MediaIntent[@ID='id_215000']/MediaColor/@Preferred" },
            { "FrontCoverMediaOpacity", "//MediaIntent[@ID='id_215000']/Opacity/@Preferred" },
            { "FrontCoverMediaWeight", "//MediaIntent[@ID='id_215000']/Weight/@Preferred" },
            { "FrontCoverFrontCoating", "//MediaIntent[@ID='id_215000']/FrontCoatings/@Preferred" },
            { "FrontCoverBackCoating", "//MediaIntent[@ID='id_215000']/BackCoatings/@Preferred" },
            { "FrontCoverPrePunchedHoles", "//MediaIntent[@ID='id_215000']/HoleType/@Preferred" },
            { "FrontCoverLaminated", "/JDF/JDF[@ID='id_200000']/ResourcePool/LaminatingIntent/Laminated/@Preferred" },
            { "BackCoverPrinterType", "//ProductionIntent[@ID='id_317000']/PrintPreference/@Preferred" },
            { "BackCoverProductionType", "//ProductionIntent[@ID='id_317000']/PrintProcess/@Preferred" },
            { "BackCoverPrintedSides", "//LayoutIntent[@ID='id_313000']/@Sides" },
            { "BackCoverNumUp", "//LayoutIntent[@ID='id_313000']/@NumberUp" },
            { "BackCoverFinishedSize", "//LayoutIntent[@ID='id_313000']/FinishedDimensions/@Preferred" },
            { "BackCoverMediaName", "//MediaIntent[@ID='id_315000']/@DescriptiveName" },
            { "BackCoverMediaType", "//MediaIntent[@ID='id_315000']/MediaType/@Preferred" },
            { "BackCoverMediaColour", "//MediaIntent[@ID='id_315000']/MediaColor/@Preferred" },
            { "BackCoverMediaOpacity", "//MediaIntent[@ID='id_315000']/Opacity/@Preferred" },
            { "BackCoverMediaWeight", "//MediaIntent[@ID='id_315000']/Weight/@Preferred" },
            { "BackCoverFrontCoating", "//MediaIntent[@ID='id_315000']/FrontCoatings/@Preferred" },
            { "BackCoverBackCoating", "//MediaIntent[@ID='id_315000']/BackCoatings/@Preferred" },
            { "BackCoverPrePunchedHoles", "//MediaIntent[@ID='id_315000']/HoleType/@Preferred" },
            { "BackCoverLaminated", "/JDF/JDF[@ID='id_300000']/ResourcePool/LaminatingIntent/Laminated/@Preferred" }
        };

        /// <summary>
        /// Serialises the compare-and-reload in LoadConfigured so that two requests seeing a
        /// changed file do not both parse it; the second finds the time already updated and skips
        /// parsing.
        /// </summary>
        private static readonly object loadLock = new object();
        /// <summary>
        /// The last successfully loaded override map, empty until the file is first read. It is
        /// replaced whole and never edited after publication, so a reference a caller already holds
        /// stays consistent while a reload runs.
        /// </summary>
        private static Dictionary<string, string> configured = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// UTC write time of the file behind configured. MinValue differs from any real file time,
        /// so the first call that finds the file always loads it; an edit that leaves the write
        /// time unchanged is not noticed.
        /// </summary>
        private static DateTime configuredFileTime = DateTime.MinValue;

        #region Paths by field

        /// <summary>
        /// Each getter goes through Get on every access, so each property read costs a File.Exists
        /// check, a write-time read and a lock; code that reads many fields repeats that cost for
        /// each one.
        /// </summary>
        public static string PdfName { get { return Get("PdfName"); } }
        public static string DocumentName { get { return Get("DocumentName"); } }
        public static string DescriptiveName { get { return Get("DescriptiveName"); } }
        public static string NumberOfPages { get { return Get("NumberOfPages"); } }
        public static string TotalNumberOfPages { get { return Get("TotalNumberOfPages"); } }
        public static string DocumentQuantity { get { return Get("DocumentQuantity"); } }
        /// <summary>
        /// The built-in DateRequired, ServiceLevel and DeliveryMethod paths all read children of
        /// the same DeliveryIntent element, selected by its ID attribute.
        /// </summary>
        public static string DateRequired { get { return Get("DateRequired"); } }
        public static string TimeStamp { get { return Get("TimeStamp"); } }
        public static string ServiceLevel { get { return Get("ServiceLevel"); } }
        public static string DeliveryMethod { get { return Get("DeliveryMethod"); } }
        public static string DocumentUserNotes { get { return Get("DocumentUserNotes"); } }
        public static string CustomerCompanyName { get { return Get("CustomerCompanyName"); } }
        public static string CustomerNamePrefix { get { return Get("CustomerNamePrefix"); } }
        public static string CustomerFirstName { get { return Get("CustomerFirstName"); } }
        public static string CustomerFamilyName { get { return Get("CustomerFamilyName"); } }
        public static string PhoneNumber { get { return Get("PhoneNumber"); } }
        public static string Street { get { return Get("Street"); } }
        public static string City { get { return Get("City"); } }
        public static string Region { get { return Get("Region"); } }
        public static string Postcode { get { return Get("Postcode"); } }
        public static string EquitracFinishingType { get { return Get("EquitracFinishingType"); } }
        public static string EquitracPaperSize { get { return Get("EquitracPaperSize"); } }
        /// <summary>
        /// The DocumentBody, FrontCover and BackCover groups repeat the same field list, and each
        /// built-in path points at its own intent elements by ID; an override for one group leaves
        /// the other groups on their built-in paths.
        /// </summary>
        public static string DocumentBodyPrinterType { get { return Get("DocumentBodyPrinterType"); } }
        public static string DocumentBodyProductionType { get { return Get("DocumentBodyProductionType"); } }
        public static string DocumentBodyPrintedSides { get { return Get("DocumentBodyPrintedSides"); } }
        public static string DocumentBodyNumUp { get { return Get("DocumentBodyNumUp"); } }
        public static string DocumentBodyFinishedSize { get { return Get("DocumentBodyFinishedSize"); } }
        public static string DocumentBodyMediaName { get { return Get("DocumentBodyMediaName"); } }
        public static string DocumentBodyMediaType { get { return Get("DocumentBodyMediaType"); } }
        public static string DocumentBodyMediaColour { get { return Get("DocumentBodyMediaColour"); } }
        public static string DocumentBodyMediaOpacity { get { return Get("DocumentBodyMediaOpacity"); } }
        public static string DocumentBodyMediaWeight { get { return Get("DocumentBodyMediaWeight"); } }
        public static string DocumentBodyFrontCoating { get { return Get("DocumentBodyFrontCoating"); } }
        public static string DocumentBodyBackCoating { get { return Get("DocumentBodyBackCoating"); } }
        public static string DocumentBodyPrePunchedHoles { get { return Get("DocumentBodyPrePunchedHoles"); } }
        public static string DocumentBodyLaminated { get { return Get("DocumentBodyLaminated"); } }
        public static string Scaling { get { return Get("Scaling"); } }
        public static string HoleType { get { return Get("HoleType"); } }
        public static string HolePunch { get { return Get("HolePunch"); } }
        public static string Folding { get { return Get("Folding"); } }
        public static string Stapling { get { return Get("Stapling"); } }
        public static string BindingType { get { return Get("BindingType"); } }
        public static string BindingSide { get { return Get("BindingSide"); } }
        public static string BindingSaddleStitchStaples { get { return Get("BindingSaddleStitchStaples"); } }
        public static string BindingSideStitchStaples { get { return Get("BindingSideStitchStaples"); } }
        public static string FrontCoverPrinterType { get { return Get("FrontCoverPrinterType"); } }
        public static string FrontCoverProductionType { get { return Get("FrontCoverProductionType"); } }
        public static string FrontCoverPrintedSides { get { return Get("FrontCoverPrintedSides"); } }
        public static string FrontCoverNumUp { get { return Get("FrontCoverNumUp"); } }
        /// <summary>
        /// Unlike its siblings, this key lacks Cover, so a file override must be named
        /// FrontFinishedSize (in any case); an entry named FrontCoverFinishedSize would be loaded
        /// but never asked for.
        /// </summary>
        public static string FrontFinishedSize { get { return Get("FrontFinishedSize"); } }
        public static string FrontCoverMediaName { get { return Get("FrontCoverMediaName"); } }
        public static string FrontCoverMediaType { get { return Get("FrontCoverMediaType"); } }
        public static string FrontCoverMediaColour { get { return Get("FrontCoverMediaColour"); } }
        public static string FrontCoverMediaOpacity { get { return Get("FrontCoverMediaOpacity"); } }
        public static string FrontCoverMediaWeight { get { return Get("FrontCoverMediaWeight"); } }
        public static string FrontCoverFrontCoating { get { return Get("FrontCoverFrontCoating"); } }
        public static string FrontCoverBackCoating { get { return Get("FrontCoverBackCoating"); } }
        public static string FrontCoverPrePunchedHoles { get { return Get("FrontCoverPrePunchedHoles"); } }
        public static string FrontCoverLaminated { get { return Get("FrontCoverLaminated"); } }
        public static string BackCoverPrinterType { get { return Get("BackCoverPrinterType"); } }
        public static string BackCoverProductionType { get { return Get("BackCoverProductionType"); } }
        public static string BackCoverPrintedSides { get { return Get("BackCoverPrintedSides"); } }
        public static string BackCoverNumUp { get { return Get("BackCoverNumUp"); } }
        public static string BackCoverFinishedSize { get { return Get("BackCoverFinishedSize"); } }
        public static string BackCoverMediaName { get { return Get("BackCoverMediaName"); } }
        public static string BackCoverMediaType { get { return Get("BackCoverMediaType"); } }
        public static string BackCoverMediaColour { get { return Get("BackCoverMediaColour"); } }
        public static string BackCoverMediaOpacity { get { return Get("BackCoverMediaOpacity"); } }
        public static string BackCoverMediaWeight { get { return Get("BackCoverMediaWeight"); } }
        public static string BackCoverFrontCoating { get { return Get("BackCoverFrontCoating"); } }
        public static string BackCoverBackCoating { get { return Get("BackCoverBackCoating"); } }
        public static string BackCoverPrePunchedHoles { get { return Get("BackCoverPrePunchedHoles"); } }
        public static string BackCoverLaminated { get { return Get("BackCoverLaminated"); } }

        #endregion

        #region Paths by field name

        /// <summary>
        /// These touch no instance fields, so a single new Xpath() serves everywhere and every
        /// instance agrees with the matching static property; each name is the static name
        /// lower-cased.
        /// </summary>
        public string pdfname { get { return Get("PdfName"); } }
        public string documentname { get { return Get("DocumentName"); } }
        public string descriptivename { get { return Get("DescriptiveName"); } }
        public string numberofpages { get { return Get("NumberOfPages"); } }
        public string totalnumberofpages { get { return Get("TotalNumberOfPages"); } }
        public string documentquantity { get { return Get("DocumentQuantity"); } }
        public string daterequired { get { return Get("DateRequired"); } }
        public string timestamp { get { return Get("TimeStamp"); } }
        public string servicelevel { get { return Get("ServiceLevel"); } }
        public string deliverymethod { get { return Get("DeliveryMethod"); } }
        public string documentusernotes { get { return Get("DocumentUserNotes"); } }
        public string customercompanyname { get { return Get("CustomerCompanyName"); } }
        public string customernameprefix { get { return Get("CustomerNamePrefix"); } }
        public string customerfirstname { get { return Get("CustomerFirstName"); } }
        public string customerfamilyname { get { return Get("CustomerFamilyName"); } }
        public string phonenumber { get { return Get("PhoneNumber"); } }
        public string street { get { return Get("Street"); } }
        public string city { get { return Get("City"); } }
        public string region { get { return Get("Region"); } }
        public string postcode { get { return Get("Postcode"); } }
        public string equitracfinishingtype { get { return Get("EquitracFinishingType"); } }
        public string equitracpapersize { get { return Get("EquitracPaperSize"); } }
        public string documentbodyprintertype { get { return Get("DocumentBodyPrinterType"); } }
        public string documentbodyproductiontype { get { return Get("DocumentBodyProductionType"); } }
        public string documentbodyprintedsides { get { return Get("DocumentBodyPrintedSides"); } }
        public string documentbodynumup { get { return Get("DocumentBodyNumUp"); } }
        public string documentbodyfinishedsize { get { return Get("DocumentBodyFinishedSize"); } }
        public string documentbodymedianame { get { return Get("DocumentBodyMediaName"); } }
        public string documentbodymediatype { get { return Get("DocumentBodyMediaType"); } }
        public string documentbodymediacolour { get { return Get("DocumentBodyMediaColour"); } }
        public string documentbodymediaopacity { get { return Get("DocumentBodyMediaOpacity"); } }
        public string documentbodymediaweight { get { return Get("DocumentBodyMediaWeight"); } }
        public string documentbodyfrontcoating { get { return Get("DocumentBodyFrontCoating"); } }
        public string documentbodybackcoating { get { return Get("DocumentBodyBackCoating"); } }
        public string documentbodyprepunchedholes { get { return Get("DocumentBodyPrePunchedHoles"); } }
        public string documentbodylaminated { get { return Get("DocumentBodyLaminated"); } }
        public string scaling { get { return Get("Scaling"); } }
        public string holetype { get { return Get("HoleType"); } }
        public string holepunch { get { return Get("HolePunch"); } }
        public string folding { get { return Get("Folding"); } }
        public string stapling { get { return Get("Stapling"); } }
        public string bindingtype { get { return Get("BindingType"); } }
        public string bindingside { get { return Get("BindingSide"); } }
        public string bindingsaddlestitchstaples { get { return Get("BindingSaddleStitchStaples"); } }
        public string bindingsidestitchstaples { get { return Get("BindingSideStitchStaples"); } }
        public string frontcoverprintertype { get { return Get("FrontCoverPrinterType"); } }
        public string frontcoverproductiontype { get { return Get("FrontCoverProductionType"); } }
        public string frontcoverprintedsides { get { return Get("FrontCoverPrintedSides"); } }
        public string frontcovernumup { get { return Get("FrontCoverNumUp"); } }
        /// <summary>
        /// Lower-cased from FrontFinishedSize, so the name-based form is frontfinishedsize, not
        /// frontcoverfinishedsize.
        /// </summary>
        public string frontfinishedsize { get { return Get("FrontFinishedSize"); } }
        public string frontcovermedianame { get { return Get("FrontCoverMediaName"); } }
        public string frontcovermediatype { get { return Get("FrontCoverMediaType"); } }
        public string frontcovermediacolour { get { return Get("FrontCoverMediaColour"); } }
        public string frontcovermediaopacity { get { return Get("FrontCoverMediaOpacity"); } }
        public string frontcovermediaweight { get { return Get("FrontCoverMediaWeight"); } }
        public string frontcoverfrontcoating { get { return Get("FrontCoverFrontCoating"); } }
        public string frontcoverbackcoating { get { return Get("FrontCoverBackCoating"); } }
        public string frontcoverprepunchedholes { get { return Get("FrontCoverPrePunchedHoles"); } }
        public string frontcoverlaminated { get { return Get("FrontCoverLaminated"); } }
        public string backcoverprintertype { get { return Get("BackCoverPrinterType"); } }
        public string backcoverproductiontype { get { return Get("BackCoverProductionType"); } }
        public string backcoverprintedsides { get { return Get("BackCoverPrintedSides"); } }
        public string backcovernumup { get { return Get("BackCoverNumUp"); } }
        public string backcoverfinishedsize { get { return Get("BackCoverFinishedSize"); } }
        public string backcovermedianame { get { return Get("BackCoverMediaName"); } }
        public string backcovermediatype { get { return Get("BackCoverMediaType"); } }
        public string backcovermediacolour { get { return Get("BackCoverMediaColour"); } }
        public string backcovermediaopacity { get { return Get("BackCoverMediaOpacity"); } }
        public string backcovermediaweight { get { return Get("BackCoverMediaWeight"); } }
        public string backcoverfrontcoating { get { return Get("BackCoverFrontCoating"); } }
        public string backcoverbackcoating { get { return Get("BackCoverBackCoating"); } }
        public string backcoverprepunchedholes { get { return Get("BackCoverPrePunchedHoles"); } }
        public string backcoverlaminated { get { return Get("BackCoverLaminated"); } }

        // OrderDetailEntity.JdfPriority is kept at the service level path.
        public string priority { get { return Get("ServiceLevel"); } }

        #endregion

        /// <summary>
        /// Returns the override for name when the file supplied a non-empty one, and the built-in
        /// path otherwise. Lookup ignores case in both maps, so a file entry named city overrides
        /// City. For example, &lt;xpath name="City" value=""/&gt; is loaded but ignored, and City
        /// keeps its built-in path.
        /// </summary>
        private static string Get(string name)
        {
            // Fetched on each call, which is how file edits reach callers without a restart; this
            // may be the previous map if the file has since been removed.
            Dictionary<string, string> fromFile = LoadConfigured();

            string value;
            // An empty value counts as absent, so blanking an entry in the file restores the
            // built-in path instead of yielding an empty XPath.
            if (fromFile.TryGetValue(name, out value) && !string.IsNullOrEmpty(value))
            {
                return value;
            }

            // Throws KeyNotFoundException for a name that builtIn lacks. Every property in this
            // class passes a name that builtIn holds. A new property without a built-in entry
            // would work only while the file supplies a non-empty path for it, and would throw
            // otherwise.
            return builtIn[name];
        }

        /// <summary>
        /// Reads ~/configs/xpaths.xml again whenever the file has changed since the last read.
        /// </summary>
        private static Dictionary<string, string> LoadConfigured()
        {
            // Under ASP.NET the virtual path is mapped to the site's folder; outside a host, such
            // as a test runner or console tool, the file is looked for under configs in the
            // application base directory.
            string path = HostingEnvironment.IsHosted
                ? HostingEnvironment.MapPath("~/configs/xpaths.xml")
                : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "configs", "xpaths.xml");

            // With no file there are no overrides to add, and the current map is returned
            // unchanged. That map is empty before any load, or the last loaded map if the file was
            // removed later, so deleting the file does not bring back the built-in paths until the
            // process restarts.
            if (path == null || !File.Exists(path))
            {
                return configured;
            }

            // Read outside the lock; because the comparison happens inside it, a thread that
            // waited while another reloaded sees equal times and returns the fresh map without
            // parsing again.
            DateTime fileTime = File.GetLastWriteTimeUtc(path);
            // Taken on every call that finds the file, even when nothing has changed, so such
            // calls wait while a reload is parsing.
            lock (loadLock)
            {
                // Any difference triggers a reload, including a write time earlier than the stored
                // one, as when an older copy of the file is restored.
                if (fileTime != configuredFileTime)
                {
                    // Built apart and published only at the end, so a parse failure leaves
                    // configured and its time untouched.
                    var values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    XmlDocument doc = new XmlDocument();
                    // Malformed XML or an unreadable file makes Load throw out through Get to the
                    // property's caller, and the lock statement releases the lock. Because
                    // configuredFileTime was not updated, the next read tries the file again.
                    doc.Load(path);
                    // Only xpath elements that are direct children of a root named configuration
                    // are read. Entries nested deeper, or under a root with another name, are
                    // skipped, and a file with none gives an empty map, leaving every field on its
                    // built-in path.
                    foreach (XmlNode node in doc.SelectNodes("/configuration/xpath"))
                    {
                        // Attribute names match case-sensitively, so name and value must be
                        // written in lower case.
                        XmlAttribute name = node.Attributes["name"];
                        XmlAttribute value = node.Attributes["value"];
                        // An entry missing either attribute is skipped without error.
                        if (name != null && value != null)
                        {
                            // Indexer assignment, so a repeated name does not throw and the later
                            // entry wins: with two City entries, the second one's value is used.
                            // Since the map ignores case, City and CITY count as the same name.
                            values[name.Value] = value.Value;
                        }
                    }

                    // Replaces the whole map, so a name removed from the file stops being
                    // overridden and falls back to its built-in path on the next read.
                    configured = values;
                    // This is the time read before parsing, so if the file is written again during
                    // the parse, the newer time differs and the next call reloads.
                    configuredFileTime = fileTime;
                }

                // Returned inside the lock, so the caller gets the map that matches
                // configuredFileTime as of this check.
                return configured;
            }
        }
    }
}
