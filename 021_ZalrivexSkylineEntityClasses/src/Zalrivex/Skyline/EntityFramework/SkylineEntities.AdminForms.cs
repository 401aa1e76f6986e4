namespace Zalrivex.Skyline.EntityFramework
{
    using System.Data.Entity;

    /// <summary>
    /// The sets of the error log page (Admin/ErrorDetails.aspx).
    /// </summary>
    public partial class SkylineEntities
    {
        public virtual DbSet<ErrorDetails> ErrorDetails { get; set; }
    }
}
