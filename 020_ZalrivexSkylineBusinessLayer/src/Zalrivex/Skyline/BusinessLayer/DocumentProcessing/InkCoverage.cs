namespace Zalrivex.Skyline.BusinessLayer.DocumentProcessing
{
    /// <summary>
    /// The ink coverage of one page: the share of the page (0 to 1) that each of cyan, magenta,
    /// yellow and black covers. IsValid is false when Ghostscript could not measure the page.
    /// </summary>
    public class InkCoverage
    {
        public int Page { get; set; }
        public double C { get; set; }
        public double M { get; set; }
        public double Y { get; set; }
        public double K { get; set; }
        public bool IsValid { get; set; }
    }
}
