namespace Zalrivex.Skyline.Library
{
    using System.Drawing;

    /// <summary>
    /// Which colour the recolour preview replaces (SourceColor, with ThresholdValue of give per
    /// channel) and by what (NewColor).
    /// </summary>
    public class ColorSubstitutionFilter
    {
        public Color SourceColor { get; set; }

        public int ThresholdValue { get; set; }

        public Color NewColor { get; set; }
    }
}
