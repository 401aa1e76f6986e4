namespace Zalrivex.Skyline.EntityFramework
{
    using System.Data.Entity;

    /// <summary>
    /// The sets of the storefront's approval pages.
    /// </summary>
    public partial class SkylineEntities
    {
        public virtual DbSet<ProductElementTitle> ProductElementTitles { get; set; }
    }
}
