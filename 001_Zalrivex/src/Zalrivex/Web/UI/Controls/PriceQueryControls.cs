using System.Web.UI.WebControls;

namespace Zalrivex.Web.UI.Controls
{
    /// <summary>
    /// A token of a price formula in the part editor (Admin_PricePartCreator): an operator, a JDF
    /// field, a constant or another part, shown as a link. DefaultQueryText is what the formula
    /// stores, Type the kind of token (op, jdf, part, ...), ControlType "label".
    /// </summary>
    public class PriceQueryLink : LinkButton
    {
        public string Type { get; set; }
        public string DefaultQueryText { get; set; }
        public string ControlType { get; set; }
    }

    /// <summary>A free-text token of a price formula; its entered text is what the formula stores.</summary>
    public class PriceQueryTextBox : TextBox
    {
        public string Type { get; set; }
        public string DefaultQueryText { get; set; }
        public string ControlType { get; set; }
        public string ControlWidth { get; set; }
    }

    /// <summary>A number token of a price formula; its entered number is what the formula stores.</summary>
    public class PriceQueryNumberBox : TextBox
    {
        public string Type { get; set; }
        public string DefaultQueryText { get; set; }
        public string ControlType { get; set; }
        public string ControlWidth { get; set; }
        public int DecimalPlaces { get; set; }
    }
}
