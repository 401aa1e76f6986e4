namespace Zalrivex.Skyline.EntityClasses
{
    using System.Xml.Serialization;
    using Zalrivex.Skyline.EntityLayer;
    using Zalrivex.Skyline.EntityLayer.Configuration;

    /// <summary>
    /// The JDF job ticket fields of a basket item. Each reads and writes its value in the Jdf
    /// text; a number that is missing or not a number reads as 0.
    /// </summary>
    public partial class BasketItemEntity
    {
        [XmlIgnore]
        public string JdfDocumentName
        {
            get { return JdfHelper.GetJdfValue(Xpath.DocumentName, this.Jdf); }
            set { this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.DocumentName); }
        }

        [XmlIgnore]
        public string JdfDescriptiveName
        {
            get { return JdfHelper.GetJdfValue(Xpath.DescriptiveName, this.Jdf); }
            set { this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.DescriptiveName); }
        }

        [XmlIgnore]
        public int JdfNumberOfPages
        {
            get { return ReadNumber(Xpath.NumberOfPages); }
            set { this.Jdf = JdfHelper.UpdateJdf(value.ToString(), this.Jdf, Xpath.NumberOfPages); }
        }

        [XmlIgnore]
        public int JdfDocumentQuantity
        {
            get { return ReadNumber(Xpath.DocumentQuantity); }
            set { this.Jdf = JdfHelper.UpdateJdf(value.ToString(), this.Jdf, Xpath.DocumentQuantity); }
        }

        private int ReadNumber(string path)
        {
            int number;
            int.TryParse(JdfHelper.GetJdfValue(path, this.Jdf), out number);
            return number;
        }
    }
}
