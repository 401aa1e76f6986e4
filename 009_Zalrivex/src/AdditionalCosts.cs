/*
 * Plain data holder pairing a dropdown name with optional per-page, per-document and per-order
 * costs.
 */
using System.Web;

public class AdditionalCosts 
{
    public string DropdownName
    {
        get;
        set;
    }
    /// <summary>
    /// Null means no value was set, which is distinct from a cost of zero.
    /// </summary>
    public double? CostPerPage
    {
        get;
        set;
    }
    public double? CostPerDocument
    {
        get;
        set;
    }
    public double? CostPerOrder
    {
        get;
        set;
    }
    
    public AdditionalCosts()
    {
    }
}
