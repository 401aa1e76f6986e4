namespace Zalrivex.Skyline.Library.Enums
{
    /// <summary>
    /// Placeholders of a status email. A template writes them as {Name}, where Name is the
    /// member name.
    /// </summary>
    public enum StatusEmailPlaceHolders
    {
        BillingCode,
        City,
        CustomerCompanyName,
        CustomerFamilyName,
        CustomerFirstName,
        CustomerPhone,
        CustomerPrefix,
        DateRequired,
        DeliveryMethod,
        DescriptiveName,
        DocumentName,
        DocumentQuantity,
        DocumentUserNote,
        NumberOfPages,
        OrderID,
        OrderPlacedDate,
        OrderStatus,
        PostCode,
        Price,
        Region,
        ServiceLevel,
        Street
    }
}
