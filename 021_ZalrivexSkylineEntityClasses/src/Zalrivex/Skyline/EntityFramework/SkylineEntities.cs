/*
 * Provides the Entity Framework context for the Skyline database. The class is partial, and the
 * DbSet properties across all its declarations decide which entity types enter the model. The
 * constructor binds it to a connection string by name. OnModelCreating supplies the primary keys
 * that EF's naming convention cannot find, and the sets here expose the core tables. EF runs
 * OnModelCreating once per application domain, when the model is first needed, and caches the
 * result, so every instance shares one model and key changes need a restart.
 */
namespace Zalrivex.Skyline.EntityFramework
{
    using System;
    using System.Data.Entity;

    /// <summary>
    /// The Entity Framework model of the Skyline database (connection string "Skyline").
    /// </summary>
    public partial class SkylineEntities : DbContext
    {
        /// <summary>
        /// The "name=" form makes EF read the connection string called Skyline from the
        /// application's configuration and throw if no such entry exists, instead of treating the
        /// text as a database name.
        /// </summary>
        public SkylineEntities()
            : base("name=Skyline")
        {
        }

        /// <summary>
        /// The keys that are not named Id or &lt;Type&gt;Id.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Without a HasKey call, a type whose key fits neither convention fails model
            // validation with a no-key error. For example, AdditionalFieldsOrdersId has an extra
            // s, so the convention would look for AdditionalFieldsOrderId and miss it.
            modelBuilder.Entity<AdditionalFieldsOrder>().HasKey(e => e.AdditionalFieldsOrdersId);
            modelBuilder.Entity<AdditionalFieldAssignment>().HasKey(e => e.AssignmentID);
            modelBuilder.Entity<ApproverL2Orders>().HasKey(e => e.JobId);
            modelBuilder.Entity<BasketItem>().HasKey(e => e.ItemId);
            modelBuilder.Entity<BasketItemAdditionalField>().HasKey(e => e.ID);
            modelBuilder.Entity<DocumentAdditionalField>().HasKey(e => e.ID);
            modelBuilder.Entity<DocumentBackCoverTracking>().HasKey(e => e.TrackingId);
            // The lambda must name the property exactly as declared: this type uses TrackingID,
            // while both cover tracking types use TrackingId.
            modelBuilder.Entity<DocumentBodyTracking>().HasKey(e => e.TrackingID);
            modelBuilder.Entity<DocumentFrontCoverTracking>().HasKey(e => e.TrackingId);
            modelBuilder.Entity<JobTicketTracking>().HasKey(e => e.TrackingId);
            // Licence keys on LicenseId, spelled with an s, so the type-name convention
            // (LicenceId) would not match it.
            modelBuilder.Entity<Licence>().HasKey(e => e.LicenseId);
            modelBuilder.Entity<Pharo>().HasKey(e => e.PharosLicenseId);
            // These four product types key on shortened ids such as ControlId and ElementId, which
            // drop the Product prefix that the convention expects.
            modelBuilder.Entity<ProductControl>().HasKey(e => e.ControlId);
            modelBuilder.Entity<ProductControlItem>().HasKey(e => e.ControlItemId);
            modelBuilder.Entity<ProductElement>().HasKey(e => e.ElementId);
            modelBuilder.Entity<ProductElementControl>().HasKey(e => e.ElementControlId);
            modelBuilder.Entity<UserForm>().HasKey(e => e.FormId);
            // UserGoup keys on UserGroupId; the convention would look for UserGoupId, so without
            // this line the type has no key.
            modelBuilder.Entity<UserGoup>().HasKey(e => e.UserGroupId);
            modelBuilder.Entity<UserFormsField>().HasKey(e => e.FieldId);
            modelBuilder.Entity<UserFormsOption>().HasKey(e => e.OptionId);
            // The three tracking types and ErrorDetails have their sets in other partial
            // declarations of this class. Their keys must still be set here, because a class can
            // override OnModelCreating only once.
            modelBuilder.Entity<OrderPriceTracking>().HasKey(e => e.OrderPriceId);
            modelBuilder.Entity<OrderItemPriceTracking>().HasKey(e => e.OrderItemPriceId);
            modelBuilder.Entity<CurrentTrackedOrderDetails>().HasKey(e => e.OrderDetailId);
            modelBuilder.Entity<ErrorDetails>().HasKey(e => e.ErrorId);
        }

        /// <summary>
        /// DbContext assigns a DbSet instance to each public settable DbSet property when the
        /// context is constructed, so these need no initialisers; because they are virtual, they
        /// can be overridden, for example by test doubles.
        /// </summary>
        public virtual DbSet<Account> Accounts { get; set; }
        public virtual DbSet<AdditionalDropdown> AdditionalDropdowns { get; set; }
        public virtual DbSet<AdditionalFieldAssignment> AdditionalFieldAssignments { get; set; }
        public virtual DbSet<AdditionalField> AdditionalFields { get; set; }
        public virtual DbSet<AdditionalFieldsOrder> AdditionalFieldsOrders { get; set; }
        public virtual DbSet<ApproverL2Orders> ApproverL2Orders { get; set; }
        public virtual DbSet<ApproverUser> ApproverUsers { get; set; }
        public virtual DbSet<BasketItemAdditionalField> BasketItemAdditionalFields { get; set; }
        public virtual DbSet<BasketItem> BasketItems { get; set; }
        public virtual DbSet<Basket> Baskets { get; set; }
        public virtual DbSet<ChiliDocumentWorkspace> ChiliDocumentWorkspaces { get; set; }
        public virtual DbSet<Configuration> Configurations { get; set; }
        public virtual DbSet<CustomEmail> CustomEmails { get; set; }
        public virtual DbSet<DeliveryTemplate> DeliveryTemplates { get; set; }
        public virtual DbSet<DeliveryType> DeliveryTypes { get; set; }
        public virtual DbSet<DocumentAdditionalField> DocumentAdditionalFields { get; set; }
        public virtual DbSet<DocumentBackCoverTracking> DocumentBackCoverTrackings { get; set; }
        public virtual DbSet<DocumentBodyTracking> DocumentBodyTrackings { get; set; }
        public virtual DbSet<DocumentFrontCoverTracking> DocumentFrontCoverTrackings { get; set; }
        public virtual DbSet<Document> Documents { get; set; }
        public virtual DbSet<DocumentType> DocumentTypes { get; set; }
        public virtual DbSet<JobTicketTracking> JobTicketTrackings { get; set; }
        public virtual DbSet<Library> Libraries { get; set; }
        public virtual DbSet<Licence> Licences { get; set; }
        public virtual DbSet<Localisation> Localisations { get; set; }
        public virtual DbSet<Log> Logs { get; set; }
        public virtual DbSet<OrderDetailStatus> OrderDetailStatus { get; set; }
        public virtual DbSet<OrderDetailStatusCClist> OrderDetailStatusCClists { get; set; }
        public virtual DbSet<OrderDetail> OrderDetails { get; set; }
        public virtual DbSet<OrderStatusTracking> OrderStatusTrackings { get; set; }
        public virtual DbSet<Order> Orders { get; set; }
        public virtual DbSet<Pharo> Pharos { get; set; }
        public virtual DbSet<PortalProduct> PortalProducts { get; set; }
        public virtual DbSet<Portal> Portals { get; set; }
        public virtual DbSet<PricingMedia> PricingMedias { get; set; }
        public virtual DbSet<Printstation> Printstations { get; set; }
        public virtual DbSet<PrintStationPreference> PrintStationPreference { get; set; }
        public virtual DbSet<PricingOption> PricingOptions { get; set; }
        public virtual DbSet<PricingProduct> PricingProducts { get; set; }
        public virtual DbSet<ProductCategory> ProductCategories { get; set; }
        public virtual DbSet<ProductCategoryProduct> ProductCategoryProducts { get; set; }
        public virtual DbSet<ProductControlControlItem> ProductControlControlItems { get; set; }
        public virtual DbSet<ProductControlItemElement> ProductControlItemElements { get; set; }
        public virtual DbSet<ProductControlItem> ProductControlItems { get; set; }
        public virtual DbSet<ProductControl> ProductControls { get; set; }
        public virtual DbSet<ProductElementControlElement> ProductElementControlElements { get; set; }
        public virtual DbSet<ProductElementControl> ProductElementControls { get; set; }
        public virtual DbSet<ProductElement> ProductElements { get; set; }
        public virtual DbSet<Product> Products { get; set; }
        public virtual DbSet<ReportQuery> ReportQueries { get; set; }
        public virtual DbSet<RoleLibrary> RoleLibraries { get; set; }
        public virtual DbSet<RoleTemplateLibrary> RoleTemplateLibraries { get; set; }
        public virtual DbSet<Rule> Rules { get; set; }
        public virtual DbSet<Tab> Tabs { get; set; }
        public virtual DbSet<UserAccount> UserAccounts { get; set; }
        public virtual DbSet<UserDefaultLibrary> UserDefaultLibraries { get; set; }
        public virtual DbSet<UserLibrary> UserLibraries { get; set; }
        public virtual DbSet<User> Users { get; set; }
        public virtual DbSet<UserGoup> UserGoups { get; set; }
        public virtual DbSet<UserGroupTracking> UserGroupTrackings { get; set; }
        public virtual DbSet<Website> Websites { get; set; }
    }
}
