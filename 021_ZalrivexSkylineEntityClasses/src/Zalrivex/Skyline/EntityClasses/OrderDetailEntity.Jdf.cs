/*
 * Exposes fields of an order detail's JDF job ticket as string properties that keep no value of
 * their own. Each getter reads the value at one fixed Xpath location out of the Jdf text with
 * JdfHelper.GetJdfValue. Each setter passes the new value, the current Jdf text and that location
 * to JdfHelper.UpdateJdf, then stores the returned text back in Jdf. Jdf is therefore the one
 * shared state, and writes chain: each set starts from the text the previous set left. XmlIgnore
 * makes XmlSerializer skip every property here, so the values are serialized only inside Jdf.
 */
namespace Zalrivex.Skyline.EntityClasses
{
    using System.Xml.Serialization;
    using Zalrivex.Skyline.EntityLayer;
    using Zalrivex.Skyline.EntityLayer.Configuration;
    using Zalrivex.Skyline.Library.Enums;

    /// <summary>
    /// The JDF job ticket fields of an order detail beside those in OrderDetailEntity.cs, and the
    /// cache fields those use. Each reads and writes its value in the Jdf text.
    /// </summary>
    public partial class OrderDetailEntity
    {
        private string frontcoverlaminated;
        private string jdftimestamp;
        private string jdfservicelevel;
        private string jdfdeliverymethod;
        private string documentbodyprintertype;
        private Xpath xpath;

        /// <summary>
        /// The JdfGroups tag places this property in the JobTicket group. The accessors never read
        /// that tag; it is metadata only. Because every read parses Jdf again, nothing is cached.
        /// If other code replaces Jdf as a whole, reads return the values from the new text, and
        /// anything set earlier through these properties is gone.
        /// </summary>
        [XmlIgnore]
        [JdfGroups(JdfGroup.JobTicket)]
        public string JdfPdfName
        {
            // The Xpath member picks which node of the Jdf text is read. Getter and setter name
            // the same member, so a value written here is looked up again at the same place.
            get { return JdfHelper.GetJdfValue(Xpath.PdfName, this.Jdf); }
            // The setter assigns through this.Jdf rather than a backing field, so any logic in the
            // Jdf setter runs on every change. The current text is passed in so UpdateJdf can
            // build the new text from it. A caller that copies Jdf to a local, sets several of
            // these properties and then writes the old local back would undo all of them.
            set { this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.PdfName); }
        }

        [XmlIgnore]
        [JdfGroups(JdfGroup.JobTicket)]
        public string JdfDocumentName
        {
            get { return JdfHelper.GetJdfValue(Xpath.DocumentName, this.Jdf); }
            set { this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.DocumentName); }
        }

        [XmlIgnore]
        [JdfGroups(JdfGroup.JobTicket)]
        public string JdfDescriptiveName
        {
            get { return JdfHelper.GetJdfValue(Xpath.DescriptiveName, this.Jdf); }
            set { this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.DescriptiveName); }
        }

        [XmlIgnore]
        [JdfGroups(JdfGroup.JobTicket)]
        public string JdfNumberOfPages
        {
            // Pages come back as text, not a number, so callers convert a value such as "12"
            // themselves. No range or format check happens on either side.
            get { return JdfHelper.GetJdfValue(Xpath.NumberOfPages, this.Jdf); }
            set { this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.NumberOfPages); }
        }

        [XmlIgnore]
        [JdfGroups(JdfGroup.JobTicket)]
        public string JdfTotalNumberOfPages
        {
            // This total is kept at its own path, separate from NumberOfPages. Setting one leaves
            // the other as it was; this code keeps no relation between them.
            get { return JdfHelper.GetJdfValue(Xpath.TotalNumberOfPages, this.Jdf); }
            set { this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.TotalNumberOfPages); }
        }

        [XmlIgnore]
        [JdfGroups(JdfGroup.JobTicket)]
        public string JdfDocumentQuantity
        {
            // The quantity is also plain text. Writing "0", an empty string or a non-number is
            // passed to UpdateJdf unchanged, with no validation here.
            get { return JdfHelper.GetJdfValue(Xpath.DocumentQuantity, this.Jdf); }
            set { this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.DocumentQuantity); }
        }

        [XmlIgnore]
        [JdfGroups(JdfGroup.JobTicket)]
        public string JdfDateRequired
        {
            // The required date is stored in whatever text form the caller writes. Nothing here
            // parses, formats or compares it as a date.
            get { return JdfHelper.GetJdfValue(Xpath.DateRequired, this.Jdf); }
            set { this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.DateRequired); }
        }

        [XmlIgnore]
        [JdfGroups(JdfGroup.JobTicket)]
        public string JdfDocumentUserNotes
        {
            get { return JdfHelper.GetJdfValue(Xpath.DocumentUserNotes, this.Jdf); }
            set { this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.DocumentUserNotes); }
        }

        [XmlIgnore]
        [JdfGroups(JdfGroup.JobTicket)]
        public string JdfCustomerCompanyName
        {
            // Each customer and address field from here to the postcode has its own path. Filling
            // in a full address of several parts rewrites the whole Jdf text once per setter, in
            // the order the setters run.
            get { return JdfHelper.GetJdfValue(Xpath.CustomerCompanyName, this.Jdf); }
            set { this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.CustomerCompanyName); }
        }

        [XmlIgnore]
        [JdfGroups(JdfGroup.JobTicket)]
        public string JdfCustomerNamePrefix
        {
            get { return JdfHelper.GetJdfValue(Xpath.CustomerNamePrefix, this.Jdf); }
            set { this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.CustomerNamePrefix); }
        }

        [XmlIgnore]
        [JdfGroups(JdfGroup.JobTicket)]
        public string JdfCustomerFirstName
        {
            get { return JdfHelper.GetJdfValue(Xpath.CustomerFirstName, this.Jdf); }
            set { this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.CustomerFirstName); }
        }

        [XmlIgnore]
        [JdfGroups(JdfGroup.JobTicket)]
        public string JdfCustomerFamilyName
        {
            get { return JdfHelper.GetJdfValue(Xpath.CustomerFamilyName, this.Jdf); }
            set { this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.CustomerFamilyName); }
        }

        [XmlIgnore]
        [JdfGroups(JdfGroup.JobTicket)]
        public string JdfPhoneNumber
        {
            get { return JdfHelper.GetJdfValue(Xpath.PhoneNumber, this.Jdf); }
            set { this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.PhoneNumber); }
        }

        [XmlIgnore]
        [JdfGroups(JdfGroup.JobTicket)]
        public string JdfStreet
        {
            get { return JdfHelper.GetJdfValue(Xpath.Street, this.Jdf); }
            set { this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.Street); }
        }

        [XmlIgnore]
        [JdfGroups(JdfGroup.JobTicket)]
        public string JdfCity
        {
            get { return JdfHelper.GetJdfValue(Xpath.City, this.Jdf); }
            set { this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.City); }
        }

        [XmlIgnore]
        [JdfGroups(JdfGroup.JobTicket)]
        public string JdfRegion
        {
            get { return JdfHelper.GetJdfValue(Xpath.Region, this.Jdf); }
            set { this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.Region); }
        }

        [XmlIgnore]
        [JdfGroups(JdfGroup.JobTicket)]
        public string JdfPostcode
        {
            // The postcode is kept as text, so leading zeros or letters survive untouched as far
            // as this accessor goes.
            get { return JdfHelper.GetJdfValue(Xpath.Postcode, this.Jdf); }
            set { this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.Postcode); }
        }

        [XmlIgnore]
        [JdfGroups(JdfGroup.JobTicket)]
        public string JdfEquitracFinishingType
        {
            get { return JdfHelper.GetJdfValue(Xpath.EquitracFinishingType, this.Jdf); }
            set { this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.EquitracFinishingType); }
        }

        [XmlIgnore]
        [JdfGroups(JdfGroup.JobTicket)]
        public string JdfEquitracPaperSize
        {
            get { return JdfHelper.GetJdfValue(Xpath.EquitracPaperSize, this.Jdf); }
            set { this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.EquitracPaperSize); }
        }

        /// <summary>
        /// From here the properties carry the DocumentBody group tag. The read and write mechanism
        /// is the same as for the job ticket fields above.
        /// </summary>
        [XmlIgnore]
        [JdfGroups(JdfGroup.DocumentBody)]
        public string JdfDocumentBodyProductionType
        {
            get { return JdfHelper.GetJdfValue(Xpath.DocumentBodyProductionType, this.Jdf); }
            set { this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.DocumentBodyProductionType); }
        }

        [XmlIgnore]
        [JdfGroups(JdfGroup.DocumentBody)]
        public string JdfDocumentBodyPrintedSides
        {
            get { return JdfHelper.GetJdfValue(Xpath.DocumentBodyPrintedSides, this.Jdf); }
            set { this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.DocumentBodyPrintedSides); }
        }

        [XmlIgnore]
        [JdfGroups(JdfGroup.DocumentBody)]
        public string JdfDocumentBodyNumUp
        {
            // The number-up value is text like the rest. No conversion to an integer happens in
            // this accessor.
            get { return JdfHelper.GetJdfValue(Xpath.DocumentBodyNumUp, this.Jdf); }
            set { this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.DocumentBodyNumUp); }
        }

        [XmlIgnore]
        [JdfGroups(JdfGroup.DocumentBody)]
        public string JdfDocumentBodyFinishedSize
        {
            get { return JdfHelper.GetJdfValue(Xpath.DocumentBodyFinishedSize, this.Jdf); }
            set { this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.DocumentBodyFinishedSize); }
        }

        [XmlIgnore]
        [JdfGroups(JdfGroup.DocumentBody)]
        public string JdfDocumentBodyMediaName
        {
            get { return JdfHelper.GetJdfValue(Xpath.DocumentBodyMediaName, this.Jdf); }
            set { this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.DocumentBodyMediaName); }
        }

        [XmlIgnore]
        [JdfGroups(JdfGroup.DocumentBody)]
        public string JdfDocumentBodyMediaType
        {
            get { return JdfHelper.GetJdfValue(Xpath.DocumentBodyMediaType, this.Jdf); }
            set { this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.DocumentBodyMediaType); }
        }

        [XmlIgnore]
        [JdfGroups(JdfGroup.DocumentBody)]
        public string JdfDocumentBodyMediaColour
        {
            get { return JdfHelper.GetJdfValue(Xpath.DocumentBodyMediaColour, this.Jdf); }
            set { this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.DocumentBodyMediaColour); }
        }

        [XmlIgnore]
        [JdfGroups(JdfGroup.DocumentBody)]
        public string JdfDocumentBodyMediaOpacity
        {
            get { return JdfHelper.GetJdfValue(Xpath.DocumentBodyMediaOpacity, this.Jdf); }
            set { this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.DocumentBodyMediaOpacity); }
        }

        [XmlIgnore]
        [JdfGroups(JdfGroup.DocumentBody)]
        public string JdfDocumentBodyMediaWeight
        {
            get { return JdfHelper.GetJdfValue(Xpath.DocumentBodyMediaWeight, this.Jdf); }
            set { this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.DocumentBodyMediaWeight); }
        }

        [XmlIgnore]
        [JdfGroups(JdfGroup.DocumentBody)]
        public string JdfDocumentBodyFrontCoating
        {
            // Front and back coating use separate paths. Setting the front coating never changes
            // what JdfDocumentBodyBackCoating returns.
            get { return JdfHelper.GetJdfValue(Xpath.DocumentBodyFrontCoating, this.Jdf); }
            set { this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.DocumentBodyFrontCoating); }
        }

        [XmlIgnore]
        [JdfGroups(JdfGroup.DocumentBody)]
        public string JdfDocumentBodyBackCoating
        {
            get { return JdfHelper.GetJdfValue(Xpath.DocumentBodyBackCoating, this.Jdf); }
            set { this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.DocumentBodyBackCoating); }
        }

        [XmlIgnore]
        [JdfGroups(JdfGroup.DocumentBody)]
        public string JdfDocumentBodyPrePunchedHoles
        {
            get { return JdfHelper.GetJdfValue(Xpath.DocumentBodyPrePunchedHoles, this.Jdf); }
            set { this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.DocumentBodyPrePunchedHoles); }
        }

        [XmlIgnore]
        [JdfGroups(JdfGroup.DocumentBody)]
        public string JdfDocumentBodyLaminated
        {
            // Lamination of the body has its own path and group, independent of the back cover's
            // laminated value further down.
            get { return JdfHelper.GetJdfValue(Xpath.DocumentBodyLaminated, this.Jdf); }
            set { this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.DocumentBodyLaminated); }
        }

        [XmlIgnore]
        [JdfGroups(JdfGroup.DocumentBody)]
        public string JdfScaling
        {
            // Scaling has no DocumentBody prefix in its name, but its tag still places it in the
            // DocumentBody group.
            get { return JdfHelper.GetJdfValue(Xpath.Scaling, this.Jdf); }
            set { this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.Scaling); }
        }

        [XmlIgnore]
        [JdfGroups(JdfGroup.DocumentBody)]
        public string JdfHolePunch
        {
            // Hole punching and the body's pre-punched holes value are separate paths. This code
            // does not tie one to the other.
            get { return JdfHelper.GetJdfValue(Xpath.HolePunch, this.Jdf); }
            set { this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.HolePunch); }
        }

        [XmlIgnore]
        [JdfGroups(JdfGroup.DocumentBody)]
        public string JdfFolding
        {
            get { return JdfHelper.GetJdfValue(Xpath.Folding, this.Jdf); }
            set { this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.Folding); }
        }

        [XmlIgnore]
        [JdfGroups(JdfGroup.DocumentBody)]
        public string JdfStapling
        {
            get { return JdfHelper.GetJdfValue(Xpath.Stapling, this.Jdf); }
            set { this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.Stapling); }
        }

        [XmlIgnore]
        [JdfGroups(JdfGroup.DocumentBody)]
        public string JdfBindingType
        {
            // The binding type, binding side and the two staple counts are each read and written
            // on their own. No cross-check between them happens here, so a staple count can be set
            // whatever the binding type is.
            get { return JdfHelper.GetJdfValue(Xpath.BindingType, this.Jdf); }
            set { this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.BindingType); }
        }

        [XmlIgnore]
        [JdfGroups(JdfGroup.DocumentBody)]
        public string JdfBindingSide
        {
            get { return JdfHelper.GetJdfValue(Xpath.BindingSide, this.Jdf); }
            set { this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.BindingSide); }
        }

        [XmlIgnore]
        [JdfGroups(JdfGroup.DocumentBody)]
        public string JdfBindingSaddleStitchStaples
        {
            // Staple counts are strings. A value such as "2" is stored exactly as given.
            get { return JdfHelper.GetJdfValue(Xpath.BindingSaddleStitchStaples, this.Jdf); }
            set { this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.BindingSaddleStitchStaples); }
        }

        [XmlIgnore]
        [JdfGroups(JdfGroup.DocumentBody)]
        public string JdfBindingSideStitchStaples
        {
            get { return JdfHelper.GetJdfValue(Xpath.BindingSideStitchStaples, this.Jdf); }
            set { this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.BindingSideStitchStaples); }
        }

        /// <summary>
        /// From here the properties carry the FrontCoverStatus group tag. Each front cover path is
        /// distinct from the matching DocumentBody path, so a cover can hold media settings that
        /// differ from the body's.
        /// </summary>
        [XmlIgnore]
        [JdfGroups(JdfGroup.FrontCoverStatus)]
        public string JdfFrontCoverProductionType
        {
            get { return JdfHelper.GetJdfValue(Xpath.FrontCoverProductionType, this.Jdf); }
            set { this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.FrontCoverProductionType); }
        }

        /// <summary>
        /// This name drops the "Cover" part used by its neighbours, but the tag still places it in
        /// the FrontCoverStatus group.
        /// </summary>
        [XmlIgnore]
        [JdfGroups(JdfGroup.FrontCoverStatus)]
        public string JdfFrontFinishedSize
        {
            get { return JdfHelper.GetJdfValue(Xpath.FrontFinishedSize, this.Jdf); }
            set { this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.FrontFinishedSize); }
        }

        [XmlIgnore]
        [JdfGroups(JdfGroup.FrontCoverStatus)]
        public string JdfFrontCoverMediaName
        {
            get { return JdfHelper.GetJdfValue(Xpath.FrontCoverMediaName, this.Jdf); }
            set { this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.FrontCoverMediaName); }
        }

        [XmlIgnore]
        [JdfGroups(JdfGroup.FrontCoverStatus)]
        public string JdfFrontCoverMediaType
        {
            get { return JdfHelper.GetJdfValue(Xpath.FrontCoverMediaType, this.Jdf); }
            set { this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.FrontCoverMediaType); }
        }

        [XmlIgnore]
        [JdfGroups(JdfGroup.FrontCoverStatus)]
        public string JdfFrontCoverMediaColour
        {
            get { return JdfHelper.GetJdfValue(Xpath.FrontCoverMediaColour, this.Jdf); }
            set { this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.FrontCoverMediaColour); }
        }

        [XmlIgnore]
        [JdfGroups(JdfGroup.FrontCoverStatus)]
        public string JdfFrontCoverMediaOpacity
        {
            get { return JdfHelper.GetJdfValue(Xpath.FrontCoverMediaOpacity, this.Jdf); }
            set { this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.FrontCoverMediaOpacity); }
        }

        [XmlIgnore]
        [JdfGroups(JdfGroup.FrontCoverStatus)]
        public string JdfFrontCoverMediaWeight
        {
            get { return JdfHelper.GetJdfValue(Xpath.FrontCoverMediaWeight, this.Jdf); }
            set { this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.FrontCoverMediaWeight); }
        }

        /// <summary>
        /// The front cover group ends here. Unlike the back cover group below, this file gives it
        /// no laminated accessor.
        /// </summary>
        [XmlIgnore]
        [JdfGroups(JdfGroup.FrontCoverStatus)]
        public string JdfFrontCoverPrePunchedHoles
        {
            get { return JdfHelper.GetJdfValue(Xpath.FrontCoverPrePunchedHoles, this.Jdf); }
            set { this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.FrontCoverPrePunchedHoles); }
        }

        /// <summary>
        /// From here the properties carry the BackCoverStatus group tag. They use paths parallel to
        /// the front cover ones but separate from them, so setting a front value leaves the
        /// matching back value unchanged.
        /// </summary>
        [XmlIgnore]
        [JdfGroups(JdfGroup.BackCoverStatus)]
        public string JdfBackCoverProductionType
        {
            get { return JdfHelper.GetJdfValue(Xpath.BackCoverProductionType, this.Jdf); }
            set { this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.BackCoverProductionType); }
        }

        [XmlIgnore]
        [JdfGroups(JdfGroup.BackCoverStatus)]
        public string JdfBackCoverFinishedSize
        {
            get { return JdfHelper.GetJdfValue(Xpath.BackCoverFinishedSize, this.Jdf); }
            set { this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.BackCoverFinishedSize); }
        }

        [XmlIgnore]
        [JdfGroups(JdfGroup.BackCoverStatus)]
        public string JdfBackCoverMediaName
        {
            get { return JdfHelper.GetJdfValue(Xpath.BackCoverMediaName, this.Jdf); }
            set { this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.BackCoverMediaName); }
        }

        [XmlIgnore]
        [JdfGroups(JdfGroup.BackCoverStatus)]
        public string JdfBackCoverMediaType
        {
            get { return JdfHelper.GetJdfValue(Xpath.BackCoverMediaType, this.Jdf); }
            set { this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.BackCoverMediaType); }
        }

        [XmlIgnore]
        [JdfGroups(JdfGroup.BackCoverStatus)]
        public string JdfBackCoverMediaColour
        {
            get { return JdfHelper.GetJdfValue(Xpath.BackCoverMediaColour, this.Jdf); }
            set { this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.BackCoverMediaColour); }
        }

        [XmlIgnore]
        [JdfGroups(JdfGroup.BackCoverStatus)]
        public string JdfBackCoverMediaOpacity
        {
            get { return JdfHelper.GetJdfValue(Xpath.BackCoverMediaOpacity, this.Jdf); }
            set { this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.BackCoverMediaOpacity); }
        }

        [XmlIgnore]
        [JdfGroups(JdfGroup.BackCoverStatus)]
        public string JdfBackCoverMediaWeight
        {
            get { return JdfHelper.GetJdfValue(Xpath.BackCoverMediaWeight, this.Jdf); }
            set { this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.BackCoverMediaWeight); }
        }

        [XmlIgnore]
        [JdfGroups(JdfGroup.BackCoverStatus)]
        public string JdfBackCoverPrePunchedHoles
        {
            get { return JdfHelper.GetJdfValue(Xpath.BackCoverPrePunchedHoles, this.Jdf); }
            set { this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.BackCoverPrePunchedHoles); }
        }

        [XmlIgnore]
        [JdfGroups(JdfGroup.BackCoverStatus)]
        public string JdfBackCoverLaminated
        {
            // The back cover laminated value is the last group member. Like every setter above,
            // writing it rewrites the Jdf text and keeps the values already there that UpdateJdf
            // does not change.
            get { return JdfHelper.GetJdfValue(Xpath.BackCoverLaminated, this.Jdf); }
            set { this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.BackCoverLaminated); }
        }
    }
}
