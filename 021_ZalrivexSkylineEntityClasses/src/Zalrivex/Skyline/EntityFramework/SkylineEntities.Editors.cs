/*
 * Extends SkylineEntities with thirteen more DbSet properties. Because the class is partial, EF
 * sees them exactly like the sets in SkylineEntities.cs and puts all their types into one shared
 * model.
 */
namespace Zalrivex.Skyline.EntityFramework
{
    using System.Data.Entity;

    /// <summary>
    /// The sets of the Chili publisher pages and the user forms.
    /// </summary>
    public partial class SkylineEntities
    {
        public virtual DbSet<ChiliConfig> ChiliConfigs { get; set; }
        public virtual DbSet<ChiliPortal> ChiliPortals { get; set; }
        public virtual DbSet<ChiliFolder> ChiliFolders { get; set; }
        public virtual DbSet<ChiliTemp> ChiliTemps { get; set; }
        public virtual DbSet<ChiliPdfSetting> ChiliPdfSettings { get; set; }
        public virtual DbSet<ChiliViewPreference> ChiliViewPreferences { get; set; }
        public virtual DbSet<ChiliProduct> ChiliProducts { get; set; }
        /// <summary>
        /// UserForm, UserFormsField and UserFormsOption get their keys from
        /// SkylineEntities.OnModelCreating, since FormId, FieldId and OptionId fit no naming
        /// convention.
        /// </summary>
        public virtual DbSet<UserForm> UserForms { get; set; }
        public virtual DbSet<UserFormsField> UserFormsFields { get; set; }
        public virtual DbSet<UserFormsOption> UserFormsOptions { get; set; }
        public virtual DbSet<UserFormsUserAllocation> UserFormsUserAllocation { get; set; }
        public virtual DbSet<UserFormsGroupAllocation> UserFormsGroupAllocation { get; set; }
        public virtual DbSet<Language> Languages { get; set; }
    }
}
