// Stand-in for Telerik.Web.UI's input controls RadInputControl, RadTextBox, RadNumericTextBox,
// RadMaskedTextBox and RadDateInput with their settings (Telerik UI for ASP.NET AJAX is not
// available here). Each is a plain TextBox: EmptyMessage becomes the input's placeholder and
// Label a <label> before it; the numeric, masked and date boxes read and write their value
// through the text, in the box's culture and format.
using System;
using System.Globalization;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public class RadInputControl : TextBox
    {
        public string EmptyMessage { get; set; }
        public string Label { get; set; }
        public RenderMode RenderMode { get; set; }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            if (!string.IsNullOrEmpty(EmptyMessage))
                writer.AddAttribute("placeholder", EmptyMessage);
            base.AddAttributesToRender(writer);
        }

        protected override void Render(HtmlTextWriter writer)
        {
            if (!string.IsNullOrEmpty(Label))
                writer.Write("<label for=\"" + ClientID + "\">" + HttpUtility.HtmlEncode(Label) + "</label>");
            base.Render(writer);
        }
    }

    public enum InputMode
    {
        SingleLine,
        MultiLine,
        Password
    }

    public class RadTextBox : RadInputControl
    {
        public new InputMode TextMode
        {
            get { return (InputMode)base.TextMode; }
            set { base.TextMode = (TextBoxMode)value; }
        }

        /// <summary>The client-side strength indicator's settings (kept, not shown).</summary>
        public PasswordStrengthSettings PasswordStrengthSettings { get; } = new PasswordStrengthSettings();
    }

    public class PasswordStrengthSettings
    {
        public int PreferredPasswordLength { get; set; }
        public int MinimumNumericCharacters { get; set; }
        public int MinimumSymbolCharacters { get; set; }
        public int MinimumUpperCaseCharacters { get; set; }
    }

    public enum NumericType
    {
        Number,
        Currency,
        Percent
    }

    public class NumberFormat
    {
        public int DecimalDigits { get; set; } = -1;
        public string GroupSeparator { get; set; }
    }

    public class NumericIncrementSettings
    {
        public bool InterceptArrowKeys { get; set; } = true;
        public bool InterceptMouseWheel { get; set; } = true;
    }

    /// <summary>A text box for a number: Value is the text read in Culture, null when empty.</summary>
    public class RadNumericTextBox : RadInputControl
    {
        public NumericType Type { get; set; }
        public NumberFormat NumberFormat { get; } = new NumberFormat();
        public NumericIncrementSettings IncrementSettings { get; } = new NumericIncrementSettings();
        public bool ShowSpinButtons { get; set; }
        public CultureInfo Culture { get; set; }
        public double MinValue { get; set; } = double.MinValue;
        public double MaxValue { get; set; } = double.MaxValue;

        private CultureInfo FormatCulture
        {
            get { return Culture ?? CultureInfo.CurrentCulture; }
        }

        public double? Value
        {
            get
            {
                double value;
                var text = (Text ?? "").Replace(NumberFormat.GroupSeparator ?? FormatCulture.NumberFormat.NumberGroupSeparator, "").TrimEnd('%');
                return double.TryParse(text, NumberStyles.Any, FormatCulture, out value) ? Math.Min(Math.Max(value, MinValue), MaxValue) : (double?)null;
            }
            set
            {
                Text = value == null ? "" : NumberFormat.DecimalDigits >= 0
                    ? value.Value.ToString("F" + NumberFormat.DecimalDigits, FormatCulture)
                    : value.Value.ToString(FormatCulture);
            }
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute("inputmode", "decimal");
            base.AddAttributesToRender(writer);
        }
    }

    /// <summary>
    /// A text box with an input mask: '#' a digit, 'L' a letter (upper case), 'l' a letter (lower
    /// case), 'a' a letter or digit; other characters are literals. Text holds what was typed
    /// without the literals; TextWithLiterals puts them back.
    /// </summary>
    public class RadMaskedTextBox : RadInputControl
    {
        public string Mask { get; set; }
        public string DisplayMask { get; set; }

        private static bool IsSlot(char c) => c == '#' || c == 'L' || c == 'l' || c == 'a';

        public string TextWithLiterals
        {
            get
            {
                if (string.IsNullOrEmpty(Mask))
                    return Text;
                var typed = Text ?? "";
                var result = new StringBuilder();
                var next = 0;
                foreach (var c in Mask)
                {
                    if (!IsSlot(c))
                    {
                        result.Append(c);
                        if (next < typed.Length && typed[next] == c)
                            next++;
                        continue;
                    }
                    if (next >= typed.Length)
                        break;
                    var t = typed[next++];
                    result.Append(c == 'L' ? char.ToUpperInvariant(t) : c == 'l' ? char.ToLowerInvariant(t) : t);
                }
                return result.ToString();
            }
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            if (!string.IsNullOrEmpty(Mask))
                writer.AddAttribute("data-mask", Mask);
            base.AddAttributesToRender(writer);
        }
    }

    /// <summary>A text box for a date: SelectedDate is the text read in DateFormat and Culture.</summary>
    public class RadDateInput : RadInputControl
    {
        public CultureInfo Culture { get; set; }
        public string DateFormat { get; set; }
        public string DisplayDateFormat { get; set; }

        private CultureInfo FormatCulture
        {
            get { return Culture ?? CultureInfo.CurrentCulture; }
        }

        public DateTime? SelectedDate
        {
            get
            {
                DateTime value;
                if (string.IsNullOrEmpty(Text))
                    return null;
                if (!string.IsNullOrEmpty(DisplayDateFormat ?? DateFormat) && DateTime.TryParseExact(Text, DisplayDateFormat ?? DateFormat, FormatCulture, DateTimeStyles.None, out value))
                    return value;
                return DateTime.TryParse(Text, FormatCulture, DateTimeStyles.None, out value) ? value : (DateTime?)null;
            }
            set
            {
                Text = value == null ? "" : value.Value.ToString(DisplayDateFormat ?? DateFormat ?? "d", FormatCulture);
            }
        }
    }
}
