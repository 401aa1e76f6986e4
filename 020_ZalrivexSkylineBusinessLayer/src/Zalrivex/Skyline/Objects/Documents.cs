/*
 * Holds the columns of one stored document as settable properties. The class is marked
 * Serializable so its instances can be serialized. Most of the value columns are nullable, so a
 * column with no stored value reads as null rather than as zero or false.
 */
namespace Zalrivex.Skyline.Objects
{
    using System;

    /// <summary>
    /// The columns of a Document row, as plain data.
    /// </summary>
    [Serializable]
    public class Documents
    {
        public Guid DocumentId { get; set; }
        public Guid? LibraryId { get; set; }
        public string FileName { get; set; }
        public string Description { get; set; }
        public string OriginalExtension { get; set; }
        public string FinalExtension { get; set; }
        public string StatusId { get; set; }
        public DateTime? CreatedDate { get; set; }
        public DateTime? UpdateDate { get; set; }
        public string MissingFonts { get; set; }
        public int? NumberOfPages { get; set; }
        public int? FileTypeId { get; set; }
        public DateTime? LastOrderedDate { get; set; }
        public int? FileSize { get; set; }
        public string ErrorMessage { get; set; }
        public Guid? UploadedBy { get; set; }
        public string ProductXml { get; set; }
        public Guid? ProductId { get; set; }
        public int? ThumbnailsCreated { get; set; }
        public bool? Previewed { get; set; }
        public bool? Hidden { get; set; }
        public bool? ColourAnalysed { get; set; }
        /// <summary>
        /// ColourPages and MonoPages are separate counts, read alongside ColourAnalysed.
        /// </summary>
        public int? ColourPages { get; set; }
        public int? MonoPages { get; set; }
        public bool? DeleteOnOrder { get; set; }
    }
}
