/*
 * Exercises the business layer's managers directly, with no pages involved. Each [Fact] hands a
 * static method to site.Host.Run. Each method creates its own portal Guid and Unique names, so its
 * rows cannot collide with rows already in the shared database. Small builders (ProductXml,
 * Portals, Rule, WithTwoDefaults, Assigned) produce the inputs the managers expect and clean up
 * rows that are not tied to the test's own portal. The assertions pin down rules the managers
 * keep: a template or type cannot be deleted while a portal selects it, a portal without accounts
 * falls back to the defaults, display orders are renumbered, a product named by an order is only
 * flagged deleted, and copied defaults get their own control ids.
 */
using System;
using System.Linq;
using System.Xml;
using SD.LLBLGen.Pro.ORMSupportClasses;
using Xunit;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.Library.Enums;
using Zalrivex.Skyline.SqlServerDataLayer;

namespace Skyline.Tests
{
    /// <summary>
    /// Delivery templates and types, billing accounts, the product catalogue and its rules, report
    /// queries and the licence serial check, through the business layer's own managers.
    /// </summary>
    [Collection("site")]
    public class CatalogueTests
    {
        /// <summary>
        /// The fixture shared by every class in the "site" collection; xUnit injects it through the
        /// constructor and runs the collection's tests one at a time.
        /// </summary>
        readonly SiteFixture site;
        public CatalogueTests(SiteFixture site) { this.site = site; }

        /// <summary>
        /// Appends a fresh Guid in "N" form, which is 32 hex digits with no dashes, to the prefix.
        /// For example "tpl" becomes "tpl-" plus 32 hex characters, so names never repeat between
        /// runs.
        /// </summary>
        static string Unique(string prefix) => prefix + "-" + Guid.NewGuid().ToString("N");

        /// <summary>Product XML as the admin pages store it: product, part, area, control.</summary>
        static string ProductXml(string name, string controlElement = "", Guid? controlId = null) =>
            "<product name=\"" + name + "\" description=\"d\"><part><area>"
            + (controlId.HasValue ? "<" + controlElement + " id=\"" + controlId + "\" />" : "")
            + "</area></part></product>";

        // ---- delivery templates and types ----

        [Fact]
        public void DeliveryTemplateIsAddedChosenForPortalAndDeletedOnceFree() => site.Host.Run(DeliveryTemplateIsAddedChosenForPortalAndDeletedOnceFreeInSite);

        /// <summary>
        /// Walks a template through add, list, update, select, refused delete, unselect and delete,
        /// then checks that the control named in its XML was removed with it.
        /// </summary>
        static void DeliveryTemplateIsAddedChosenForPortalAndDeletedOnceFreeInSite()
        {
            var portal = Guid.NewGuid();
            // The null argument and the "<control />" XML are enough for a control that only needs
            // to exist so the template's XML can point at its id.
            var control = ProductManager.AddControl(Unique("addr"), "Address", "TextBox", "Delivery", portal, null, "<control />");
            // ProductXml with an element name and id yields <product name="t"
            // description="d"><part><area><productcontrol id="…" /></area></part></product>, and
            // the final Delete is expected to follow this id to the control.
            var id = DeliveryTemplateManager.Add(Unique("tpl"), "first", ProductXml("t", "productcontrol", control), portal);
            // Passing false lists only the portal's own templates; the third test below shows that
            // true adds the global ones.
            Assert.Contains(DeliveryTemplateManager.GetByPortal(portal, false).Cast<DeliveryTemplateEntity>(), t => t.DeliveryTemplateId == id);

            // Update takes the id, the new name and description, and new XML, with no portal; the
            // portal link made by Add is kept.
            DeliveryTemplateManager.Update(id, "renamed", "second", ProductXml("t", "productcontrol", control));
            Assert.Equal("renamed", DeliveryTemplateManager.Get(id).Name);

            DeliveryTemplateManager.Select(id, portal);
            Assert.Equal(id, DeliveryTemplateManager.Selected(portal).DeliveryTemplateId);
            Assert.False(DeliveryTemplateManager.Delete(id)); // a portal still selects it

            // Clearing every portal selection of this portal is what turns the next Delete from
            // false into true.
            DeliveryTemplateManager.RemovePortalDeliveryTemplates(portal);
            Assert.True(DeliveryTemplateManager.Delete(id));
            // A Get for an id that no longer exists returns an unsaved entity (IsNew) rather than
            // null, and every "gone" check in this class relies on that.
            Assert.True(DeliveryTemplateManager.Get(id).IsNew);
            Assert.True(ProductManager.GetControlWithItems(control).IsNew); // the control its XML named went with it
        }

        [Fact]
        public void SelectingAPortalTemplateClearsUsersOfThePreviousOne() => site.Host.Run(SelectingAPortalTemplateClearsUsersOfThePreviousOneInSite);

        /// <summary>
        /// Switching a portal's selected template must also detach users who still hold the
        /// previous template, both the template id and the delivery XML filled in from it.
        /// </summary>
        static void SelectingAPortalTemplateClearsUsersOfThePreviousOneInSite()
        {
            var portal = Guid.NewGuid();
            var first = DeliveryTemplateManager.Add(Unique("tpl"), "", ProductXml("a"), portal);
            var second = DeliveryTemplateManager.Add(Unique("tpl"), "", ProductXml("b"), portal);
            DeliveryTemplateManager.Select(first, portal);
            // The user row points at the first template and carries delivery XML, which is the
            // state the second Select must undo.
            var user = new UserEntity { UserId = Guid.NewGuid(), UserName = Unique("u"), ApplicationName = Unique("app"), DeliveryTemplateId = first, DeliveryXml = "<delivery />" };
            // Saved through the LLBLGen adapter directly, because the test only needs the row and
            // not any user-management rules.
            using (var adapter = new DataAccessAdapter()) adapter.SaveEntity(user);

            // Selecting the second template for the same portal is the step under test.
            DeliveryTemplateManager.Select(second, portal);

            Assert.Equal(second, DeliveryTemplateManager.Selected(portal).DeliveryTemplateId);
            var saved = UserManager.Get(user.UserId);
            Assert.Null(saved.DeliveryTemplateId);
            // IsNullOrEmpty accepts either a null or an empty column, since the test only requires
            // the XML to be cleared.
            Assert.True(string.IsNullOrEmpty(saved.DeliveryXml));
        }

        [Fact]
        public void PortalWithoutChoiceGetsAnEmptyTemplateAndGlobalsComeOnlyWhenAsked() => site.Host.Run(PortalWithoutChoiceGetsAnEmptyTemplateAndGlobalsComeOnlyWhenAskedInSite);

        /// <summary>
        /// A portal that has chosen nothing gets an unsaved template rather than null, and
        /// GetByPortal adds templates with a null portal only when its flag is true.
        /// </summary>
        static void PortalWithoutChoiceGetsAnEmptyTemplateAndGlobalsComeOnlyWhenAskedInSite()
        {
            var portal = Guid.NewGuid();
            // Checked before any template exists for this portal, so IsNew here means "no
            // selection".
            Assert.True(DeliveryTemplateManager.Selected(portal).IsNew);

            var own = DeliveryTemplateManager.Add(Unique("tpl"), "", ProductXml("own"), portal);
            // A null portal makes the template global; global rows outlive the test's portal, so
            // the finally block deletes this one explicitly.
            var global = DeliveryTemplateManager.Add(Unique("tpl"), "", ProductXml("global"), null);
            try
            {
                var withGlobal = DeliveryTemplateManager.GetByPortal(portal, true).Cast<DeliveryTemplateEntity>().Select(t => t.DeliveryTemplateId).ToList();
                var ownOnly = DeliveryTemplateManager.GetByPortal(portal, false).Cast<DeliveryTemplateEntity>().Select(t => t.DeliveryTemplateId).ToList();
                Assert.Contains(own, withGlobal);
                Assert.Contains(global, withGlobal);
                // Exact equality with a one-element array proves that no global template leaks
                // into the false listing.
                Assert.Equal(new[] { own }, ownOnly);
            }
            finally { DeliveryTemplateManager.Delete(global); }
        }

        [Fact]
        public void DeliveryTypeIsAddedChosenAndRefusedDeleteWhileInUse() => site.Host.Run(DeliveryTypeIsAddedChosenAndRefusedDeleteWhileInUseInSite);

        /// <summary>
        /// Delivery types follow the template pattern, except that removing a type from its portal
        /// is expected to delete the type itself as well.
        /// </summary>
        static void DeliveryTypeIsAddedChosenAndRefusedDeleteWhileInUseInSite()
        {
            var portal = Guid.NewGuid();
            var id = DeliveryTypeManager.Add(Unique("type"), "courier", ProductXml("c"), portal);
            DeliveryTypeManager.Update(id, "Courier", "next day", ProductXml("c"));
            Assert.Equal("next day", DeliveryTypeManager.Get(id).Description);
            // A fresh SkylineEntities context, so no entity tracked earlier in the test can stand
            // in for the updated row.
            Assert.Contains(DeliveryTypeManager.GetTypesByPortalId(portal, new SkylineEntities()), t => t.DeliveryTypeId == id && t.Name == "Courier");

            DeliveryTypeManager.Select(id, portal);
            Assert.Equal(id, DeliveryTypeManager.Selected(portal).DeliveryTypeId);
            // Exactly one portal uses the type after Select, namely the one that chose it.
            Assert.Equal(new[] { portal }, DeliveryTypeManager.GetAllPortalsUsingDeliveryType(id).Cast<PortalDeliveryTypeEntity>().Select(p => p.PortalId));
            // Delete returns false while a portal still uses the type.
            Assert.False(DeliveryTypeManager.Delete(id));

            // Both asserts below expect this call to remove the portal's link and the type row
            // together, with no separate Delete.
            DeliveryTypeManager.DeleteDeliveryTypeFromPortal(portal);
            Assert.True(DeliveryTypeManager.Get(id).IsNew);
            Assert.True(DeliveryTypeManager.Selected(portal).IsNew);
        }

        // ---- billing accounts ----

        [Fact]
        public void PortalAccountIsAddedFoundEditedAndDeleted() => site.Host.Run(PortalAccountIsAddedFoundEditedAndDeletedInSite);

        /// <summary>
        /// Account lifecycle for a single portal-owned account: add, find by portal and by code,
        /// edit the code, delete.
        /// </summary>
        static void PortalAccountIsAddedFoundEditedAndDeletedInSite()
        {
            var portal = Guid.NewGuid();
            var code = Unique("ACC");
            AccountManager.AddPortalAccount(code, portal, "Sales", "cost centre 12");
            // Once the portal has an account of its own, the listing holds that account, so index
            // 0 is the row just added, as the next assert checks.
            var account = (AccountEntity)AccountManager.GetAccountsByPortal(portal)[0];
            Assert.Equal(code, account.AccountCode);
            Assert.Equal(portal, ((AccountEntity)AccountManager.GetAccount(code, portal)[0]).PortalId);

            // The update replaces the code; GetPortAccounts then reads through Entity Framework
            // and must return only the new code.
            AccountManager.UpdatePortalAccount(account.AccountId, code + "-2", "Sales", "cost centre 13", portal);
            Assert.Equal(new[] { code + "-2" }, AccountManager.GetPortAccounts(new SkylineEntities(), portal).Select(a => a.AccountCode));

            AccountManager.DeletePortalAccount(account.AccountId, portal);
            // Looking the account up by its new code after deletion finds nothing.
            Assert.Empty(AccountManager.GetAccount(code + "-2", portal));
        }

        /// <summary>Runs the check with a new portal and two new default accounts (codes a and b), then deletes them and the portal's accounts.</summary>
        static void WithTwoDefaults(Action<Guid, string, string, System.Collections.Generic.List<AccountEntity>> check)
        {
            // Each call gets its own portal and two distinct default codes, so concurrent defaults
            // from other runs are never touched.
            var portal = Guid.NewGuid();
            string a = Unique("DEF"), b = Unique("DEF");
            // Defaults take no portal; the empty string is the third field, which the tests never
            // read.
            AccountManager.AddDefaultAccount(a, "A", "");
            AccountManager.AddDefaultAccount(b, "B", "");
            // The filter keeps only the two defaults made here, because other defaults may already
            // exist in the database.
            var defaults = AccountManager.GetDefaultAccounts().Cast<AccountEntity>().Where(x => x.AccountCode == a || x.AccountCode == b).ToList();
            try
            {
                check(portal, a, b, defaults);
            }
            finally
            {
                // Defaults are deleted by id, then the portal's own rows, which the checks may
                // have created by copying defaults.
                foreach (var d in defaults) AccountManager.DeleteAccount(d.AccountId);
                AccountManager.DeleteAllPortalAccounts(portal);
            }
        }

        [Fact]
        public void PortalWithoutAccountsFallsBackToDefaultsAndDeletingADefaultCopiesTheRest() => site.Host.Run(PortalWithoutAccountsFallsBackToDefaultsAndDeletingADefaultCopiesTheRestInSite);

        /// <summary>
        /// A portal with no accounts of its own sees the defaults, and deleting one default "for
        /// the portal" gives the portal copies of the remaining defaults while the default rows
        /// stay.
        /// </summary>
        static void PortalWithoutAccountsFallsBackToDefaultsAndDeletingADefaultCopiesTheRestInSite()
        {
            WithTwoDefaults((portal, a, b, defaults) =>
            {
                // No portal account exists yet, so the listing falls back to the defaults, code a
                // among them.
                Assert.Contains(AccountManager.GetAccountsByPortal(portal).Cast<AccountEntity>(), x => x.AccountCode == a);
                // Looking up a default by code returns the default row itself, whose PortalId is
                // null.
                Assert.Null(((AccountEntity)AccountManager.GetAccount(b, portal)[0]).PortalId);

                // The default's id is passed together with the portal, which triggers the copy
                // rather than a real delete of the default.
                AccountManager.DeletePortalAccount(defaults.Single(x => x.AccountCode == a).AccountId, portal);

                var own = AccountManager.GetAccountsByPortal(portal).Cast<AccountEntity>().ToList();
                // After the copy every listed row belongs to the portal, b is there, and a is not.
                Assert.All(own, x => Assert.Equal(portal, x.PortalId));
                Assert.Contains(own, x => x.AccountCode == b);
                Assert.DoesNotContain(own, x => x.AccountCode == a);
                Assert.Contains(AccountManager.GetDefaultAccounts().Cast<AccountEntity>(), x => x.AccountCode == a); // the default stays
            });
        }

        [Fact]
        public void EditingADefaultForAPortalCopiesItWithTheOtherDefaults() => site.Host.Run(EditingADefaultForAPortalCopiesItWithTheOtherDefaultsInSite);

        /// <summary>
        /// Editing a default for a portal follows the same copy rule: the edited default becomes a
        /// portal row with the new code, and the untouched default is copied as it is.
        /// </summary>
        static void EditingADefaultForAPortalCopiesItWithTheOtherDefaultsInSite()
        {
            WithTwoDefaults((portal, a, b, defaults) =>
            {
                // The update targets the default's id; the default row keeps code a, as the last
                // assert checks.
                AccountManager.UpdatePortalAccount(defaults.Single(x => x.AccountCode == a).AccountId, a + "-edited", "A", "", portal);

                var own = AccountManager.GetAccountsByPortal(portal).Cast<AccountEntity>().ToList();
                Assert.All(own, x => Assert.Equal(portal, x.PortalId));
                Assert.Contains(own, x => x.AccountCode == a + "-edited");
                Assert.Contains(own, x => x.AccountCode == b);
                Assert.DoesNotContain(own, x => x.AccountCode == a);
                Assert.Contains(AccountManager.GetDefaultAccounts().Cast<AccountEntity>(), x => x.AccountCode == a); // the default stays
            });
        }

        [Fact]
        public void ExternalAccountSourceIsLinkedToOnePortalAndInUseUntilUnlinked() => site.Host.Run(ExternalAccountSourceIsLinkedToOnePortalAndInUseUntilUnlinkedInSite);

        /// <summary>
        /// One external account source at a time is linked to a portal: it counts as in use while
        /// linked, and stops counting once the portal switches to another source.
        /// </summary>
        static void ExternalAccountSourceIsLinkedToOnePortalAndInUseUntilUnlinkedInSite()
        {
            var portal = Guid.NewGuid();
            // The connection string and the two statements are stored as given; SelectOneStatement
            // holds a {0} placeholder.
            var source = new ExternalAccountEntity { ExternalAccountId = Guid.NewGuid(), Name = Unique("ext"), PortalId = portal, ConnectionString = "Host=127.0.0.1", SelectStatement = "SELECT code FROM accounts", SelectOneStatement = "SELECT code FROM accounts WHERE code = {0}" };
            AccountManager.Add(source);
            // The second source carries only a name and a portal, which is enough to be selected
            // in place of the first.
            var other = new ExternalAccountEntity { ExternalAccountId = Guid.NewGuid(), Name = Unique("ext"), PortalId = portal };
            AccountManager.Add(other);

            // The portal's link is cleared before each Select, so exactly one source is linked
            // when the asserts run.
            AccountManager.DeletePortalExternalAccount(portal);
            AccountManager.Select(portal, source.ExternalAccountId);
            Assert.Equal(source.Name, AccountManager.GetForPortal(portal).Name);
            // IsInUse is true while any portal links the source.
            Assert.True(AccountManager.IsInUse(source.ExternalAccountId));

            AccountManager.DeletePortalExternalAccount(portal);
            AccountManager.Select(portal, other.ExternalAccountId);
            // After switching, Selected reports that the portal no longer links the first source,
            // and IsInUse agrees.
            Assert.False(AccountManager.Selected(portal, source.ExternalAccountId));
            Assert.False(AccountManager.IsInUse(source.ExternalAccountId));

            AccountManager.Delete(source.ExternalAccountId);
            // Once unlinked, the source can be deleted, and Get then returns an unsaved entity.
            Assert.True(AccountManager.Get(source.ExternalAccountId).IsNew);
            AccountManager.DeleteAllPortalAccounts(portal);
            // After DeleteAllPortalAccounts, GetForPortal returns null, unlike Get, which returns
            // an unsaved entity.
            Assert.Null(AccountManager.GetForPortal(portal));
        }

        // ---- product catalogue and rules ----

        static Guid[] Assigned(Guid portal) =>
            ProductManager.GetAssignedPortalProducts(portal, new SkylineEntities()).Select(p => p.ProductId).ToArray();

        [Fact]
        public void ProductIsAddedAssignedReorderedEditedAndDeleted() => site.Host.Run(ProductIsAddedAssignedReorderedEditedAndDeletedInSite);

        /// <summary>
        /// Takes a product through the catalogue: add, assign twice, reorder, edit, attach a rule,
        /// unassign another product, then delete.
        /// </summary>
        static void ProductIsAddedAssignedReorderedEditedAndDeletedInSite()
        {
            var portal = Guid.NewGuid();
            var context = new SkylineEntities();
            // The final false marks an ordinary product; the station test below passes true for a
            // template product.
            var a = ProductManager.Add(Unique("prod"), "A4 flyer", "flyer.png", ProductXml("a"), portal, false);
            var b = ProductManager.Add(Unique("prod"), "A5 leaflet", "leaflet.png", ProductXml("b"), portal, false);
            // A product that has just been added but not yet assigned appears in the not-allocated
            // list for its portal.
            Assert.Contains(ProductManager.GetProductsNotAllocated(portal, false, context), p => p.ProductId == a);

            ProductManager.AddToPortal(a, portal, context);
            ProductManager.AddToPortal(b, portal, context);
            ProductManager.AddToPortal(a, portal, context); // already there: no second row
            // Assigned lists products in display order, which follows the order they were
            // assigned: a, then b.
            Assert.Equal(new[] { a, b }, Assigned(portal));
            Assert.DoesNotContain(ProductManager.GetProductsNotAllocated(portal, false, new SkylineEntities()), p => p.ProductId == a);

            // The 2 is b's current display order (a got 1, b got 2); moving it up swaps them,
            // giving b then a.
            ProductManager.MoveProductOrderUp(b, 2, portal);
            Assert.Equal(new[] { b, a }, Assigned(portal));

            // The empty string and false are passed through Update unchanged; only the description
            // is checked.
            ProductManager.Update(a, "Flyer", "A4 flyer, folded", "flyer.png", ProductXml("a2"), string.Empty, false);
            Assert.Equal("A4 flyer, folded", ProductManager.Get(a, new SkylineEntities()).Description);
            // A rule is attached now so the final delete can be shown to remove rules too.
            RulesManager.Add(a, "<rules><minPages>2</minPages></rules>", RuleType.PartsControl);

            // After the move b is 1 and a is 2; removing b must renumber a down to 1, as the next
            // assert shows.
            ProductManager.DeleteFromPortal(b, portal, false, new SkylineEntities());
            Assert.Equal(1, ProductManager.GetAssignedPortalProducts(portal, new SkylineEntities()).Single().DisplayOrder);

            // No order names a, so the delete is expected to be real: the row, its portal link and
            // its rules all go.
            ProductManager.DeleteProduct(a, false, new SkylineEntities());
            Assert.True(ProductManager.Get(a).IsNew);
            Assert.Empty(Assigned(portal));
            Assert.Empty(RulesManager.GetProductRule(a, RuleType.PartsControl));
        }

        [Fact]
        public void ProductNamedByAnOrderIsOnlyFlaggedDeleted() => site.Host.Run(ProductNamedByAnOrderIsOnlyFlaggedDeletedInSite);

        /// <summary>
        /// A product named by an order detail cannot be removed outright, so it is flagged Deleted:
        /// it leaves the portal but keeps its rules.
        /// </summary>
        static void ProductNamedByAnOrderIsOnlyFlaggedDeletedInSite()
        {
            var portal = Guid.NewGuid();
            var product = ProductManager.Add(Unique("prod"), "", "", ProductXml("p"), portal, false);
            ProductManager.AddToPortal(product, portal, new SkylineEntities());
            RulesManager.Add(product, "<rules />", RuleType.OrderProduct);
            // The order's portal and user are fresh Guids; only the detail that names the product
            // matters.
            var order = new OrderEntity { OrderId = Guid.NewGuid(), PortalId = portal, UserId = Guid.NewGuid(), OrderDate = DateTime.Now };
            order.OrderDetail.Add(new OrderDetailEntity { OrderDetailId = Guid.NewGuid(), ProductId = product });
            // The order, with its single detail, is saved through the LLBLGen adapter.
            using (var adapter = new DataAccessAdapter()) adapter.SaveEntity(order);

            ProductManager.DeleteProduct(product, false, new SkylineEntities());

            // Get still finds the row, with Deleted set, instead of returning an unsaved entity.
            Assert.True(ProductManager.Get(product).Deleted);
            Assert.Empty(Assigned(portal));
            // The OrderProduct rule survives the flagged delete.
            Assert.Single(RulesManager.GetProductRule(product, RuleType.OrderProduct, new SkylineEntities()));
        }

        [Fact]
        public void ControlItemsComeInTheirOrderAndOutliveTheirControl() => site.Host.Run(ControlItemsComeInTheirOrderAndOutliveTheirControlInSite);

        /// <summary>
        /// Items of a control come back sorted by the order number given when they were linked, not
        /// by insertion, and deleting the control keeps the items.
        /// </summary>
        static void ControlItemsComeInTheirOrderAndOutliveTheirControlInSite()
        {
            var portal = Guid.NewGuid();
            var control = ProductManager.AddControl(Unique("paper"), "Paper", "DropDown", "Media", portal, null, "<control />");
            var matt = ProductManager.AddControlItem(Unique("matt"), portal, "<item />");
            var gloss = ProductManager.AddControlItem(Unique("gloss"), portal, "<item />");
            // matt is linked with order 2 and gloss with order 1, so the listing below must return
            // gloss first.
            ProductManager.AddItemToControl(matt, control, 2);
            ProductManager.AddItemToControl(gloss, control, 1);
            var element = ProductManager.AddElement(Unique("weight"), "Media", "120gsm", "", portal, "<loc />", 1);
            // Links gloss to the element so GetControlItemElements has something to return.
            ProductManager.AddElementControlItem(gloss, element);

            var items = ProductManager.GetControlWithItems(control).ProductControlItemCollectionViaProductControlControlItem.Cast<ProductControlItemEntity>();
            Assert.Equal(new[] { gloss, matt }, items.Select(i => i.ControlItemId));
            Assert.Equal(new[] { element }, ProductManager.GetControlItemElements(gloss).Cast<ProductElementEntity>().Select(e => e.ElementId));

            // The control row and its item links go; the item rows stay, as the last two asserts
            // check.
            ProductManager.DeleteControl(control);
            Assert.True(ProductManager.GetControlWithItems(control).IsNew);
            Assert.Empty(ProductManager.GetControlsUsingItem(matt));
            Assert.False(ProductManager.GetProductControlItem(matt).IsNew);
        }

        /// <summary>The portals of a print station, as the station's service hands them to the managers.</summary>
        static System.Data.DataSet Portals(Guid portal)
        {
            // Builds one table with a single Guid column named PortalId.
            var portals = new System.Data.DataSet();
            portals.Tables.Add().Columns.Add("PortalId", typeof(Guid));
            // One row per portal; the managers read the portal ids from this table.
            portals.Tables[0].Rows.Add(portal);
            return portals;
        }

        [Fact]
        public void PrintStationCatalogueListsItsPortalsProductsWithoutTemplates() => site.Host.Run(PrintStationCatalogueListsItsPortalsProductsWithoutTemplatesInSite);

        /// <summary>
        /// A station's catalogue includes its portals' products in assignment order, leaves out
        /// template products, and loads each product's portal link.
        /// </summary>
        static void PrintStationCatalogueListsItsPortalsProductsWithoutTemplatesInSite()
        {
            var portal = Guid.NewGuid();
            var context = new SkylineEntities();
            var a = ProductManager.Add(Unique("prod"), "", "", ProductXml("a"), portal, false);
            // The final true marks this product as a template, which the station listing must
            // skip.
            var template = ProductManager.Add(Unique("prod"), "", "", ProductXml("t"), portal, true);
            var b = ProductManager.Add(Unique("prod"), "", "", ProductXml("b"), portal, false);
            foreach (var p in new[] { a, template, b }) ProductManager.AddToPortal(p, portal, context);

            // The false argument is passed through to the manager; the expected result is a then
            // b, without the template assigned between them.
            var products = ProductManager.GetAllProductsByPortalCollection(Portals(portal), false).Cast<ProductEntity>();

            Assert.Equal(new[] { a, b }, products.Select(p => p.ProductId));
            Assert.All(products, p => Assert.Equal(portal, p.PortalProduct.Single().PortalId)); // each with its portal link
        }

        [Fact]
        public void PrintStationGetsTheElementsOfItsPortalsAndNoneWithoutPortals() => site.Host.Run(PrintStationGetsTheElementsOfItsPortalsAndNoneWithoutPortalsInSite);

        /// <summary>
        /// Elements are listed for the portals in the table, and an empty table gives an empty
        /// result.
        /// </summary>
        static void PrintStationGetsTheElementsOfItsPortalsAndNoneWithoutPortalsInSite()
        {
            var portal = Guid.NewGuid();
            var element = ProductManager.AddElement(Unique("weight"), "Media", "120gsm", "", portal, "<loc />", 1);
            var none = Portals(portal);
            // The same single-column table with its rows removed, so the manager sees no portal at
            // all.
            none.Tables[0].Rows.Clear();

            Assert.Equal(new[] { element }, ProductManager.GetAllElementsByPortalCollection(Portals(portal), false).Cast<ProductElementEntity>().Select(e => e.ElementId));
            Assert.Empty(ProductManager.GetAllElementsByPortalCollection(none, false));
        }

        [Fact]
        public void PrintStationGetsOnlyTheMediaControlsOfItsPortals() => site.Host.Run(PrintStationGetsOnlyTheMediaControlsOfItsPortalsInSite);

        /// <summary>
        /// Only controls of the "Media" group that belong to the listed portals are returned; the
        /// "Finishing" control and the Media control of another portal are not.
        /// </summary>
        static void PrintStationGetsOnlyTheMediaControlsOfItsPortalsInSite()
        {
            var portal = Guid.NewGuid();
            var media = ProductManager.AddControl(Unique("paper"), "Paper", "DropDown", "Media", portal, null, "<control />");
            ProductManager.AddControl(Unique("finish"), "Finish", "DropDown", "Finishing", portal, null, "<control />");
            ProductManager.AddControl(Unique("paper"), "Paper", "DropDown", "Media", Guid.NewGuid(), null, "<control />");

            var controls = ProductManager.GetAllMediaControlsByPortalCollection(Portals(portal), false).Cast<ProductControlEntity>();

            Assert.Equal(new[] { media }, controls.Select(c => c.ControlId));
        }

        [Fact]
        public void CopyingDefaultsGivesThePortalItsOwnCatalogue() => site.Host.Run(CopyingDefaultsGivesThePortalItsOwnCatalogueInSite);

        /// <summary>
        /// Copying the default catalogue gives the portal its own element, element control, item,
        /// control and product, with the product XML rewritten to the new control ids and the links
        /// rebuilt among the copies.
        /// </summary>
        static void CopyingDefaultsGivesThePortalItsOwnCatalogueInSite()
        {
            var context = new SkylineEntities();
            string elementName = Unique("gsm"), elementControlName = Unique("weights"), controlName = Unique("paper");
            // A null portal makes each of these a default, which CopyAllDefaultsToPortal picks up.
            var element = ProductManager.AddElement(elementName, "Media", "120", "", null, "<loc />", 1);
            var elementControl = ProductManager.AddElementControl(elementControlName, "Weight", "DropDown", "Media", null, "<control />");
            // The links form a chain: the element sits in the element control, the item is tied to
            // the element, and the item sits in the control.
            ProductManager.AddElementToControl(element, elementControl, 0);
            var item = ProductManager.AddControlItem(Unique("silk"), null, "<item />");
            ProductManager.AddElementControlItem(item, element);
            var control = ProductManager.AddControl(controlName, "Paper", "DropDown", "Media", null, null, "<control />");
            ProductManager.AddItemToControl(item, control, 0);
            var name = Unique("prod");
            // The product XML names both default controls by id; the copy must name the portal's
            // new ids instead.
            var xml = "<product><part><control><elementControl id=\"" + elementControl + "\" /><productControl id=\"" + control + "\" /></control></part></product>";
            var product = ProductManager.Add(name, "", "", xml, null, false);
            var portal = Guid.NewGuid();
            try
            {
                // Copies every default row at once; the names made by Unique let the asserts find
                // this test's copies among the others.
                ProductManager.CopyAllDefaultsToPortal(portal, context);

                var copy = ProductManager.GetProductsNotAllocated(portal, false, new SkylineEntities()).Single(p => p.Name == name);
                var newElementControl = ProductManager.GetElementControls(portal).Cast<ProductElementControlEntity>().Single(c => c.Name == elementControlName);
                var newControl = ProductManager.GetControls(portal).Cast<ProductControlEntity>().Single(c => c.Name == controlName);
                // The copy's XML is parsed and written back without formatting, so it compares as
                // compact text against the default XML with the two old ids replaced by the new
                // ones.
                Assert.Equal(xml.Replace(elementControl.ToString(), newElementControl.ElementControlId.ToString()).Replace(control.ToString(), newControl.ControlId.ToString()),
                    System.Xml.Linq.XElement.Parse(ProductManager.Get(copy.ProductId).ProductXml).ToString(System.Xml.Linq.SaveOptions.DisableFormatting));
                Assert.Equal(xml, ProductManager.Get(product).ProductXml); // the default keeps its own controls
                var newElement = ProductManager.GetElements(portal).Cast<ProductElementEntity>().Single(e => e.Name == elementName).ElementId;
                // The copied element control holds the copied element, not the default one.
                Assert.Equal(new[] { newElement }, newElementControl.ProductElementCollectionViaProductElementControlElement.Cast<ProductElementEntity>().Select(e => e.ElementId));
                var newItem = newControl.ProductControlItemCollectionViaProductControlControlItem.Cast<ProductControlItemEntity>().Single();
                // The copied control's single item is tied to the copied element, so the
                // item-to-element link was rebuilt as well.
                Assert.Equal(new[] { newElement }, ProductManager.GetControlItemElements(newItem.ControlItemId).Cast<ProductElementEntity>().Select(e => e.ElementId));
            }
            finally
            {
                ProductManager.DeleteProduct(product, true, new SkylineEntities()); // deletes the default controls its XML names
                ProductManager.DeleteControlItem(item, new SkylineEntities());
                ProductManager.DeleteElement(element);
                // Removes the portal's products, including the copied one.
                ProductManager.RemovePortalProducts(portal);
            }
        }

        [Fact]
        public void AddingARuleReplacesOnlyTheRuleOfThatType() => site.Host.Run(AddingARuleReplacesOnlyTheRuleOfThatTypeInSite);

        /// <summary>
        /// Each product holds at most one rule per rule type, and adding a rule replaces only the
        /// rule of its own type.
        /// </summary>
        static void AddingARuleReplacesOnlyTheRuleOfThatTypeInSite()
        {
            // No product row is created; the rules here are keyed by the Guid alone.
            var product = Guid.NewGuid();
            RulesManager.Add(product, "<rules>old</rules>", RuleType.PartsControl);
            RulesManager.Add(product, "<rules>order</rules>", RuleType.OrderProduct);
            // Replaces the first PartsControl rule and leaves the OrderProduct rule alone.
            RulesManager.Add(product, "<rules>new</rules>", RuleType.PartsControl);

            var parts = RulesManager.GetProductRule(product, RuleType.PartsControl).Cast<RuleEntity>().ToList();
            Assert.Equal("<rules>new</rules>", parts.Single().RuleExpression);
            // The context overload returns typed rules, so RuleExpression can be read without a
            // cast.
            Assert.Equal("<rules>order</rules>", RulesManager.GetProductRule(product, RuleType.OrderProduct, new SkylineEntities()).Single().RuleExpression);
        }

        /// <summary>
        /// Loads rule XML into an XmlDocument, which is the form CheckRule takes.
        /// </summary>
        static XmlDocument Rule(string xml) { var doc = new XmlDocument(); doc.LoadXml(xml); return doc; }

        [Fact]
        public void PageRangeRuleTakesZeroAsUnset() => site.Host.Run(PageRangeRuleTakesZeroAsUnsetInSite);

        /// <summary>
        /// A zero page bound means no bound. With min 0 and max 0, 500 pages pass. With min 5 and
        /// max 0, 900 passes and 4 fails. With min 0 and max 20, 0 passes and 21 fails.
        /// </summary>
        static void PageRangeRuleTakesZeroAsUnsetInSite()
        {
            Assert.True(RulesManager.CheckRule(500, Rule("<r><minPages>0</minPages><maxPages>0</maxPages></r>"), "", RuleType.PAGERANGE));
            var minOnly = Rule("<r><minPages>5</minPages><maxPages>0</maxPages></r>");
            Assert.True(RulesManager.CheckRule(900, minOnly, "", RuleType.PAGERANGE));
            Assert.False(RulesManager.CheckRule(4, minOnly, "", RuleType.PAGERANGE));
            var maxOnly = Rule("<r><minPages>0</minPages><maxPages>20</maxPages></r>");
            Assert.True(RulesManager.CheckRule(0, maxOnly, "", RuleType.PAGERANGE));
            Assert.False(RulesManager.CheckRule(21, maxOnly, "", RuleType.PAGERANGE));
        }

        // ---- report queries ----

        const string StoredQuery = "SELECT{PrintedTracking.OrderDetailId}FILTERS{}SORT{PrintedTracking.OrderDetailId}";

        [Fact]
        public void ReportQueryIsSavedListedEditedAndDeleted() => site.Host.Run(ReportQueryIsSavedListedEditedAndDeletedInSite);

        /// <summary>
        /// A report query is saved, listed, edited and deleted; a stored text that is not a SELECT
        /// is kept out of the listing.
        /// </summary>
        static void ReportQueryIsSavedListedEditedAndDeletedInSite()
        {
            var portal = Guid.NewGuid();
            var name = Unique("report");
            // The stored query uses the SELECT{…}FILTERS{…}SORT{…} form of the StoredQuery
            // constant.
            ReportQueryManager.SaveReportQuery(StoredQuery, name, "printed this month", portal);
            ReportQueryManager.SaveReportQuery("DELETE FROM \"Order\"", Unique("report"), "", portal); // not a SELECT: never listed

            // Single proves that only the SELECT-form query is listed, even though two were saved.
            var saved = ReportQueryManager.GetPortalQueries(portal, new SkylineEntities()).Single();
            Assert.Equal(name, ReportQueryManager.GetReportQueryEntity(saved.ReportQueryId).QueryName);

            // The update rewrites the query, name and description, keyed by the id.
            ReportQueryManager.UpdateReportQuery(saved.ReportQueryId, StoredQuery, name + "-2", "printed last month", portal);
            Assert.Equal("printed last month", ReportQueryManager.GetReportQueryEntity(saved.ReportQueryId).QueryDescription);

            ReportQueryManager.DeleteReportQuery(saved.ReportQueryId);
            Assert.Empty(ReportQueryManager.GetPortalQueries(portal, new SkylineEntities()));
            // Deletes the portal's remaining queries, including the listed-out one saved above.
            ReportQueryManager.DeletePortalReportQuery(portal);
        }
    }
}
