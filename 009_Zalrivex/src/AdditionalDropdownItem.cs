/// <summary>
/// One option of an additional drop-down field as the additional fields page lists it: its text and
/// the costs it adds per page, document and order.
/// </summary>
public class AdditionalDropdownItem
{
    public string DropDownItem { get; set; }
    public double? CostPerPage { get; set; }
    public double? CostPerDocument { get; set; }
    public double? CostPerOrder { get; set; }
}
