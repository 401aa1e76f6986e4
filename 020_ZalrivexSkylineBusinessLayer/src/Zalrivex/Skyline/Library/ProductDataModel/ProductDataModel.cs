// The product data model: a product is parts holding controls, a control holds items or a
// group of controls, an item carries elements, and a part may take a file. ProductManager.AddControls.cs
// names these types in its DataModel* using aliases only; no code here uses a member of them yet.
namespace Zalrivex.Skyline.Library.ProductDataModel
{
    /// <summary>A part of a product (text, cover, card, delivery...).</summary>
    public class Part
    {
    }

    /// <summary>A control of a part.</summary>
    public class Control
    {
    }

    /// <summary>A group control: controls shown together under one caption.</summary>
    public class Group
    {
    }

    /// <summary>The items a control offers.</summary>
    public class Items
    {
    }

    /// <summary>An element of an item (a value with its JDF writes).</summary>
    public class Element
    {
    }

    /// <summary>The file a part takes.</summary>
    public class File
    {
    }

    /// <summary>The rule that allows every item of a control.</summary>
    public class AllowAll
    {
    }
}
