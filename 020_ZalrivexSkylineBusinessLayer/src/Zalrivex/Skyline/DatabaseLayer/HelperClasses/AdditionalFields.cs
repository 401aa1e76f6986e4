namespace Zalrivex.Skyline.DatabaseLayer.HelperClasses
{
    /// <summary>
    /// One additional (custom) order field as the pages show it: the field's kind of control and
    /// caption with the value the user entered (job ticket, Printstation_Jobticket).
    /// </summary>
    public class AdditionalFields
    {
        public int ControlId { get; set; }
        public string ControlType { get; set; }
        public string Label { get; set; }
        public string Value { get; set; }
        public string DefaultText { get; set; }
        public string EmptyMessage { get; set; }
        public int? Height { get; set; }
        public bool? Required { get; set; }
        public bool? Checked { get; set; }
    }
}
