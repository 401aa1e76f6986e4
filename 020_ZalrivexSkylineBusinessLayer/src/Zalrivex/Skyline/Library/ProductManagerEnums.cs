namespace Zalrivex.Skyline.Library
{
    /// <summary>
    /// The enums of the product builder (ProductManager).
    /// </summary>
    public static class ProductManagerEnums
    {
        /// <summary>
        /// Product control kinds. ProductControl.ControlType holds the member name as text.
        /// </summary>
        public enum ControlType
        {
            Group,
            ParentControl,
            DropDown,
            RadioButtonv2,
            Checkbox,
            TextBox,
            Slider
        }

        /// <summary>
        /// The group kind of a product control, held as text in ProductControl.GroupType; the
        /// lower-cased name is the section of Configs\StaticElementXpaths.xml that gives its writes.
        /// </summary>
        public enum ControlGroupType
        {
            Media
        }

        /// <summary>
        /// Product element kinds. ProductElement.Type and ProductElementControl.ElementType hold the
        /// member name as text; the lower-cased name is the section of Configs\StaticElementXpaths.xml
        /// that gives the JDF writes.
        /// </summary>
        public enum ElementType
        {
            None,
            DoNotOutput,
            ImageFinishing,
            StringFinishing,
            DateFinishing,
            Paper,
            PrintedSides,
            PrinterType,
            Binding,
            Folding,
            Stapling,
            HolePunch,
            Laminating,
            Scaling,
            Priority,
            DeliveryMethod,
            CustomDocumentOptions1,
            CustomDocumentOptions2,
            CustomDocumentOptions3,
            CustomDocumentOptions4,
            CustomDocumentOptions5,
            CustomDocumentOptions6
        }

        /// <summary>
        /// Part kinds of a product (the type attribute of a part node).
        /// </summary>
        public enum PartType
        {
            Text,
            Cover,
            Card,
            Delivery,
            DeliveryType
        }
    }
}
