using System;

namespace Zalrivex.Skyline.DatabaseLayer.HelperClasses
{
    /// <summary>
    /// A document as the converter sees it in its job list: the file to convert and how far it got.
    /// </summary>
    [Serializable]
    public class ConverterFields
    {
        public Guid DocumentId { get; set; }
        public string FileName { get; set; }
        public string OriginalExtension { get; set; }
        public string StatusId { get; set; }
        public DateTime CreatedDate { get; set; }
    }
}
