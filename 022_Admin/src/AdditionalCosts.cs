/// <summary>
/// Holds a dropdown label and optional costs per page, document and order.
/// </summary>
public class AdditionalCosts
{
    public string DropdownName { get; set; }
    public double? CostPerPage { get; set; }
    public double? CostPerDocument { get; set; }
    public double? CostPerOrder { get; set; }
}
