namespace Zalrivex.Skyline
{
    using System;

    /// <summary>
    /// One page image of a document for the book viewer: the JPEG bytes of the page.
    /// </summary>
    [Serializable]
    public class DocumentImage
    {
        public int PageNumber { get; set; }
        public byte[] ImageBytes { get; set; }
    }

    /// <summary>
    /// One page image of a document for the book viewer, given by its URL.
    /// </summary>
    [Serializable]
    public class PhotoItem
    {
        public string Image { get; set; }
    }
}
