namespace Zalrivex.Skyline.Web.Controls
{
    /// <summary>
    /// The controls of a page or control that can be translated, as AddToBasketHeader's
    /// GetControlDetails is handed them.
    /// </summary>
    public class TranslatableControlsCollection
    {
    }
}
