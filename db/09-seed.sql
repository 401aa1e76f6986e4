-- The first rows the start needs and no code of the project writes: the host portal, its website
-- for localhost and languages, its membership application with the seven roles, and an administrator
-- (user "admin", password "skyline-admin": change it after the first sign-in).
DO $$
DECLARE
    portal uuid := '00000000-0000-0000-0000-000000000001';
    app text := 'skyline:host';
    salt text := 'c2t5bGluZS1zZWVkLXNhbHQ=';
    admin uuid;
    r text;
BEGIN
    IF EXISTS (SELECT 1 FROM public."Portal" WHERE "PortalId" = portal) THEN
        RETURN;
    END IF;

    INSERT INTO public."Portal" ("PortalId", "PortalName", "Culture", "Default", "MembershipProviderName", "AwaitingUpdate", "HTTPS")
    VALUES (portal, 'Host', 'en-GB', true, 'Database', false, false);
    INSERT INTO public."Website" ("WebsiteId", "PortalId", "Url")
    VALUES ('00000000-0000-0000-0000-000000000002', portal, 'localhost');
    -- the languages of its default tabs, as Admin -> Portals gives a new portal
    INSERT INTO public."Language" ("PortalId", "Language") VALUES (portal, 'en-GB'), (portal, 'en-us');

    -- Stored as the membership provider stores a hashed password (SHA256 of salt + UTF-16LE password).
    SELECT "UserId" INTO admin FROM dbo.aspnet_Membership_CreateUser(app, 'admin',
        encode(sha256(decode(salt, 'base64') || decode(regexp_replace(encode(convert_to('skyline-admin', 'UTF8'), 'hex'), '(..)', '\100', 'g'), 'hex')), 'base64'),
        salt, 'admin@localhost', NULL, NULL, true, now() at time zone 'utc', now() at time zone 'utc', false, 1, NULL);

    FOREACH r IN ARRAY ARRAY['Administrator', 'Host', 'Approver', 'Editor', 'Manager', 'Staff', 'User'] LOOP
        PERFORM dbo.aspnet_Roles_CreateRole(app, r);
    END LOOP;
    PERFORM dbo.aspnet_UsersInRoles_AddUsersToRoles('Administrator,Host,Approver,Editor,Manager,Staff', 'admin', app, now() at time zone 'utc');

    INSERT INTO public."User" ("UserId", "UserName", "ApplicationName") VALUES (admin, 'admin', app);
END $$;

-- The global settings (PortalId NULL: every portal reads them unless it has its own row of the
-- key). One row per key the code reads, with the value the callers treat as the feature off or
-- their own default. Keys are spelt as the readers that compare them case-sensitively spell them.
-- A key some reader falls back from only when it is missing (a translated caption behind "??",
-- today's date for LastUpgradeDate) gets no row. Licence-related settings stay off or empty.
INSERT INTO public."Configuration" ("ConfigurationId", "PortalId", "Key", "Value", "DataType", "AvailableValues", "PortalCanView", "HostCanView")
SELECT md5('configuration:' || lower(v.key))::uuid, NULL, v.key, v.value, v.datatype, v.available, v.portalcanview, true
FROM (VALUES
    -- folders: the raw path is used as it is (documents, upload queue, error copies)
    ('Document.Directory', '/tmp/skyline-documents', 'Directory', NULL, false),
    ('Document.ErrorFolder', '/tmp/skyline-errors', 'Directory', NULL, false),
    ('Upload.Directory', '/tmp/skyline-upload', 'Directory', NULL, false),
    -- look and feel, sign-in
    ('lookandfeel.language', 'en-GB', 'text', NULL, false),
    ('lookandfeel.availablelanguages', 'en-GB', 'text', NULL, false),
    ('LookAndFeel.UseMenuTabs', 'True', 'boolean', NULL, true),
    ('theme.showaccessibility', 'False', 'boolean', NULL, true),
    ('Hide.BasketLink', 'False', 'boolean', NULL, true),
    ('Hide.PreferencesLink', 'False', 'boolean', NULL, true),
    ('session.timeout', '20', 'text', NULL, true),
    ('Portal.Timezone', 'Europe/London', 'text', NULL, false),
    ('Portal.RedirectNewUsers', 'False', 'boolean', NULL, true),
    ('Portal.RedirectionUrl', '', 'text', NULL, true),
    ('Authentication.CookieExpiry', '168', 'text', NULL, true),
    ('Authentication.RememberMeVisible', 'False', 'boolean', NULL, true),
    ('Authentication.RememberMeChecked', 'False', 'boolean', NULL, true),
    ('Authentication.RequireEmail', 'False', 'boolean', NULL, true),
    ('Forgottenpassword.Showlink', 'False', 'boolean', NULL, true),
    ('Registration.ShowRegisterNewUserlink', 'False', 'boolean', NULL, true),
    ('Registration.MustAcceptTerms', 'False', 'boolean', NULL, true),
    ('Registration.NewUsersMustBeApproved', 'False', 'boolean', NULL, true),
    ('Registration.NewUserInformation', '', 'text', NULL, true),
    ('Email.Regex', '', 'text', NULL, true),
    ('password_expiry_days', '0', 'text', NULL, true),
    ('password_minimum_charcters', '0', 'text', NULL, true),
    ('password_numbers', '0', 'text', NULL, true),
    ('password_special_characters', '0', 'text', NULL, true),
    ('password_uppercase_characters', '0', 'text', NULL, true),
    ('password_regular_expression', 'not set', 'text', NULL, true),
    ('Password.ResetTokenTimeout', '30', 'text', NULL, true),
    ('Login.ShowTerms', 'False', 'boolean', NULL, true),
    ('Login.TermsText', '', 'text', NULL, true),
    ('Login.TermsCookieExpiry', 'A year', 'text', 'A day,A week,A month,A year,Forever', true),
    ('Login.ShowMessage', 'False', 'boolean', NULL, true),
    ('Login.MessageText', '', 'text', NULL, true),
    ('Login.Prompt', '', 'text', NULL, true),
    ('Login.ShowHostMessage', 'False', 'boolean', NULL, false),
    ('Login.HostMessageText', '', 'text', NULL, false),
    ('Login.HostMesssageExpiry', '', 'text', NULL, false),
    ('help.login', '', 'text', NULL, true),
    ('help.library', '', 'text', NULL, true),
    ('Globalconf.PortalExpiryDateCompulsary', 'False', 'boolean', NULL, false),
    -- tabs
    ('Tabs.ShowShop', 'False', 'boolean', NULL, true),
    ('Tabs.ShowVariableData', 'False', 'boolean', NULL, true),
    ('businessstationery.showtab', 'False', 'boolean', NULL, true),
    ('businessstationery.alltemplatesavailabletoall', 'False', 'boolean', NULL, false),
    ('UserForms.ShowTab', 'False', 'boolean', NULL, true),
    ('Products.HideTab', 'False', 'boolean', NULL, true),
    ('upload.allowupload', 'True', 'boolean', NULL, true),
    ('upload.showpaperoriginalstab', 'False', 'boolean', NULL, true),
    ('Upload.ShowOrdersTab', 'False', 'boolean', NULL, true),
    ('library.allowlibraries', 'True', 'boolean', NULL, true),
    ('Library.AllowCustomLibraries', 'False', 'boolean', NULL, true),
    -- library and upload
    ('Library.DefaultView', 'ThumbsView', 'text', 'ThumbsView,DetailsView,ListView,CatalogView', true),
    ('Library.DefaultCatalogView', 'CatalogView', 'text', 'ThumbsView,DetailsView,ListView,CatalogView', true),
    ('library.click_thumbnail', 'preview', 'text', NULL, true),
    ('library.initial_thumbnails', 'all', 'text', NULL, true),
    ('Library.CacheThumbnails', 'False', 'boolean', NULL, false),
    ('Library.ColourAnalysis', 'False', 'boolean', NULL, true),
    ('Library.ColourAnalysisModel', 'Cyan Magenta Yellow and Black equal is monochrome', 'text', NULL, true),
    ('Library.ProcessBlackThreshold', '15', 'text', NULL, true),
    ('3D_Document_View', 'False', 'boolean', NULL, true),
    ('PullPrint', 'False', 'boolean', NULL, false),
    ('security.watermarkingenabled', 'False', 'boolean', NULL, true),
    ('Upload.AllowPaperOriginals', 'False', 'boolean', NULL, true),
    ('Upload.CheckPdfConverter', 'False', 'boolean', NULL, true),
    ('Upload.ConversionTimeoutMins', '30', 'text', NULL, true),
    ('Upload.CreatePdfThumbnails', 'False', 'boolean', NULL, true),
    ('Upload.CustomConversionMessage', '', 'text', NULL, true),
    ('Upload.DisplayGrid', 'False', 'boolean', NULL, true),
    ('Upload.Supported_formats_link', 'False', 'boolean', NULL, true),
    ('PaperOriginals.DocumentNameLabel', '', 'text', NULL, true),
    ('PaperOriginals.DocumentNameErrorLabel', '', 'text', NULL, true),
    ('thumbnails.all', '', 'text', NULL, false),
    ('Download.ShowDriver', 'False', 'boolean', NULL, false),
    -- products, pricing, ordering
    ('formscreator.usedefault', 'False', 'boolean', NULL, false),
    ('pricing.mode', 'Off', 'text', 'Off,CostManager,PriceManager,Manual', false),
    ('Ordering.ShowPrice', 'False', 'boolean', NULL, true),
    ('Ordering.OneDocumentOnly', 'False', 'boolean', NULL, true),
    ('Ordering.OrderNumberMask', '', 'text', NULL, true),
    ('ProductGrouping.TabAlign', '', 'text', NULL, false),
    ('ProductEditor.FullScreen', 'False', 'boolean', NULL, true),
    ('ProductEditor.FrameHeight', '', 'text', NULL, true),
    ('ProductEditor.ReturnURL', '', 'text', NULL, true),
    -- the job ticket an order starts from: a node for every value the order, basket and pricing code writes
    -- (the paths of Admin -> xPaths), empty until written; the body, front cover and back cover are the
    -- product nodes id_100001, id_200000 and id_300000
    ('Jdf.Template', '<JDF ID=''id_0'' Type=''Product'' DescriptiveName=''''><Comment/><AuditPool><Created TimeStamp=''''/></AuditPool><ResourcePool>' ||
        '<Component ID=''OutputComponent'' DescriptiveName='''' ReaderPageCount=''''/><RunList ID=''RunList'' NPage=''''><LayoutElement><FileSpec URL=''''/></LayoutElement></RunList><Media ID=''Paper'' Colour=''none''/>' ||
        '<CustomerInfo EquitracFinishingType='''' EquitracPaperSize=''''><Contact><Company OrganizationName=''''/><Person NamePrefix='''' FirstName='''' FamilyName=''''/>' ||
        '<ComChannel ChannelType=''Phone'' Locator=''''/><Address Street='''' City='''' Region='''' PostalCode=''''/></Contact></CustomerInfo>' ||
        '<DeliveryIntent ID=''id_2''><Required Preferred=''''/><Method Preferred=''''/><DropIntent><ServiceLevel Preferred=''''/></DropIntent></DeliveryIntent>' ||
        '<BindingIntent ID=''id_1''><BindingType Preferred=''''/><BindingSide Preferred=''''/><HoleType Preferred=''''/><HolePunchType Preferred=''''/><FoldingType Preferred=''''/><StaplingType Preferred=''''/>' ||
        '<SaddleStitching><StitchNumber Preferred=''''/></SaddleStitching><SideStitching><StitchNumber Preferred=''''/></SideStitching></BindingIntent></ResourcePool>' ||
        '<ResourceLinkPool><ComponentLink rRef=''OutputComponent'' Amount=''1''/></ResourceLinkPool>' ||
        '<JDF ID=''id_100001'' Type=''Product''><ResourcePool><LayoutIntent ID=''id_113001'' Sides='''' NumberUp='''' Scaling=''''><FinishedDimensions Preferred=''''/></LayoutIntent>' ||
        '<MediaIntent ID=''id_115001'' DescriptiveName=''''><MediaType Preferred=''''/><MediaColor Preferred=''''/><Opacity Preferred=''''/><Weight Preferred=''''/><FrontCoatings Preferred=''''/><BackCoatings Preferred=''''/><HoleType Preferred=''''/></MediaIntent>' ||
        '<ProductionIntent ID=''id_117001''><PrintPreference Preferred=''''/><PrintProcess Preferred=''''/></ProductionIntent><ColorIntent><ColorStandard Preferred=''''/></ColorIntent><LaminatingIntent><Laminated Preferred=''''/></LaminatingIntent></ResourcePool></JDF>' ||
        '<JDF ID=''id_200000'' Type=''Product''><ResourcePool><LayoutIntent ID=''id_213000'' Sides='''' NumberUp='''' Scaling=''''><FinishedDimensions Preferred=''''/></LayoutIntent>' ||
        '<MediaIntent ID=''id_215000'' DescriptiveName=''''><MediaType Preferred=''''/><MediaColor Preferred=''''/><Opacity Preferred=''''/><Weight Preferred=''''/><FrontCoatings Preferred=''''/><BackCoatings Preferred=''''/><HoleType Preferred=''''/></MediaIntent>' ||
        '<ProductionIntent ID=''id_217000''><PrintPreference Preferred=''''/><PrintProcess Preferred=''''/></ProductionIntent><ColorIntent><ColorStandard Preferred=''''/></ColorIntent><LaminatingIntent><Laminated Preferred=''''/></LaminatingIntent></ResourcePool></JDF>' ||
        '<JDF ID=''id_300000'' Type=''Product''><ResourcePool><LayoutIntent ID=''id_313000'' Sides='''' NumberUp='''' Scaling=''''><FinishedDimensions Preferred=''''/></LayoutIntent>' ||
        '<MediaIntent ID=''id_315000'' DescriptiveName=''''><MediaType Preferred=''''/><MediaColor Preferred=''''/><Opacity Preferred=''''/><Weight Preferred=''''/><FrontCoatings Preferred=''''/><BackCoatings Preferred=''''/><HoleType Preferred=''''/></MediaIntent>' ||
        '<ProductionIntent ID=''id_317000''><PrintPreference Preferred=''''/><PrintProcess Preferred=''''/></ProductionIntent><ColorIntent><ColorStandard Preferred=''''/></ColorIntent><LaminatingIntent><Laminated Preferred=''''/></LaminatingIntent></ResourcePool></JDF>' || '</JDF>', 'text', NULL, false),
    ('Jdf.ValidationSchema', '~/xml/product.xsd', 'text', NULL, false),
    ('AdditionalFields.Visible', 'False', 'boolean', NULL, false),
    ('AdditionalFields.Pricing', 'False', 'boolean', NULL, false),
    ('Quotes.SetToWaitingForQuote', 'False', 'boolean', NULL, false),
    -- checkout and accounts
    ('Checkout_Mode', 'separate pages', 'text', 'separate pages,combine address and delivery,combine address delivery and accounts', true),
    ('CheckOut.SaveDeliveryAddress', 'False', 'boolean', NULL, true),
    ('CheckOut.ShowDeliveryTypePage', 'False', 'boolean', NULL, true),
    ('checkout.paymentrequired', 'False', 'boolean', NULL, false),
    ('checkout.payment', 'account', 'text', 'account,stripe,wpm', false),
    ('accounts.showaccountsscreen', 'False', 'boolean', NULL, false),
    ('accounts.accountpagemode', 'textbox', 'text', 'textbox,grid', false),
    ('accounts.textboxmodevalidate', 'False', 'boolean', NULL, false),
    ('accounts.accountcodemandatory', 'False', 'boolean', NULL, false),
    ('accounts.UseAccountName', 'False', 'boolean', NULL, false),
    ('accounts.UserSpecific', 'False', 'boolean', NULL, false),
    ('Accounts.showFilter', 'False', 'boolean', NULL, false),
    ('SearchType', 'partial', 'text', 'exact,partial', false),
    ('accounts.HideAccountName', 'True', 'boolean', NULL, false),
    ('accounts.HideAccountDescription', 'True', 'boolean', NULL, false),
    ('accounts.AccountCodeMask', '', 'text', NULL, false),
    ('accounts.AccountNameMask', '', 'text', NULL, false),
    ('accounts.AccountDescMask', '', 'text', NULL, false),
    ('accounts.PriorityLabel', '', 'text', NULL, false),
    ('accounts.DeliveryLabel', '', 'text', NULL, false),
    ('accounts.AdditionalCosts', '', 'text', NULL, false),
    ('accounts.CurrencySymbol', '', 'text', NULL, false),
    -- approval
    ('approval.required', 'off', 'text', 'on,off', false),
    ('Approvers.ApprovalLevel', '1', 'text', NULL, false),
    ('Approvers.SelectOwnUsers', 'False', 'boolean', NULL, false),
    ('Approvers.EditPrintingDetails', 'False', 'boolean', NULL, false),
    ('Approvers.EditAccount', 'False', 'boolean', NULL, false),
    ('Approvers.RecalculatePrice', 'False', 'boolean', NULL, false),
    ('Approvers.EditCustomerDetails', 'False', 'boolean', NULL, false),
    ('Approvers.DownloadPdf', 'True', 'boolean', NULL, false),
    ('Approvers.ApprovalNotesMadatory', 'False', 'boolean', NULL, false),
    ('Approvers.DefaultApproversMessageSubject', '', 'text', NULL, false),
    ('Approvers.DefaultApproversMessageBody', '', 'text', NULL, false),
    ('Approval.SLA1', '', 'text', NULL, false),
    ('Approval.SLA2', '', 'text', NULL, false),
    ('Approval.SLA3', '', 'text', NULL, false),
    -- smart calendar (off; a missing weekday counts as a workday)
    ('SmartCalendar.UseCalendar', 'False', 'boolean', NULL, false),
    ('SmartCalendar.MondayWorkday', 'True', 'boolean', NULL, false),
    ('SmartCalendar.TuesdayWorkday', 'True', 'boolean', NULL, false),
    ('SmartCalendar.WednesdayWorkday', 'True', 'boolean', NULL, false),
    ('SmartCalendar.ThursdayWorkday', 'True', 'boolean', NULL, false),
    ('SmartCalendar.FridayWorkday', 'True', 'boolean', NULL, false),
    ('SmartCalendar.SaturdayWorkday', 'True', 'boolean', NULL, false),
    ('SmartCalendar.SundayWorkday', 'True', 'boolean', NULL, false),
    ('SmartCalendar.AllowJobsToday', 'True', 'boolean', NULL, false),
    ('SmartCalendar.Mandatory', 'False', 'boolean', NULL, false),
    ('SmartCalendar.PrintCapacity', '', 'text', NULL, false),
    ('SmartCalendar.LeadDays', '0', 'text', NULL, false),
    ('SmartCalendar.ThresholdAmber', '0', 'text', NULL, false),
    ('SmartCalendar.ThresholdRed', '0', 'text', NULL, false),
    ('SmartCalendar.CheckoutHeading', '', 'text', NULL, false),
    ('SmartCalendar.UserPrompt', '', 'text', NULL, false),
    ('SmartCalendar.LowCapacityMessage', '', 'text', NULL, false),
    ('SmartCalendar.DateAvailableText', '', 'text', NULL, false),
    ('SmartCalendar.ReducedPrintingCapacityText', '', 'text', NULL, false),
    ('SmartCalendar.LowPrintingCapacityText', '', 'text', NULL, false),
    ('SmartCalendar.DateNotAvailableText', '', 'text', NULL, false),
    ('SmartCalendar.Closed', '', 'text', NULL, false),
    -- mail (delivered to the pickup directory of Web.config; no credentials)
    ('Email.SMTPServer', '127.0.0.1', 'text', NULL, false),
    ('email.smtpport', '25', 'text', NULL, false),
    ('email.usessl', 'False', 'boolean', NULL, false),
    ('Email.SMTPUserName', '', 'text', NULL, false),
    ('Email.SMTPPassword', '', 'text', NULL, false),
    ('Email.FromAddress', 'noreply@localhost', 'text', NULL, false),
    ('email.errorlog', '', 'text', NULL, false),
    ('email.copyerrorlogfilestoePrintSupport', 'False', 'boolean', NULL, false),
    ('email.OneOrderPlacedEmailPerOrder', 'False', 'boolean', NULL, false),
    -- maintenance
    ('Maintenance.Enabled', 'False', 'boolean', NULL, false),
    ('Maintenance.Documents.Retention.Value', '11', 'text', NULL, false),
    ('Maintenance.Lastrun', '', 'datetime', NULL, false),
    ('Maintenance.Schedule.Day', '', 'text', NULL, false),
    ('Maintenance.Schedule.Time', '', 'text', NULL, false),
    -- printer driver (licence name and code stay empty)
    ('driver.printername', '', 'text', NULL, false),
    ('driver.portal-url', '', 'text', NULL, false),
    ('driver.message', '', 'text', NULL, false),
    ('driver.usessl', '0', 'text', NULL, false),
    ('driver.proxyserverused', 'False', 'boolean', NULL, false),
    ('driver.proxyserver', '', 'text', NULL, false),
    ('driver.proxyserverport', '', 'text', NULL, false),
    ('driver.username-required', 'False', 'boolean', NULL, false),
    ('driver.neevialicensename', '', 'text', NULL, false),
    ('driver.neeviaactivationcode', '', 'text', NULL, false),
    -- payment providers (no keys)
    ('stripe.publicKey', '', 'text', NULL, false),
    ('stripe.secretKey', '', 'text', NULL, false),
    ('Stripe.AllowPromotionCodes', 'False', 'boolean', NULL, false),
    ('Stripe.HideConfirmationPrices', 'False', 'boolean', NULL, false),
    ('wpm.clientId', '', 'text', NULL, false),
    ('wpm.sharedSecret', '', 'text', NULL, false),
    ('wpm.pathwayId', '', 'text', NULL, false),
    ('wpm.deptId', '', 'text', NULL, false),
    ('wpm.paymentOption', '', 'text', NULL, false),
    ('wpm.fromEmail', '', 'text', NULL, false),
    ('wpm.callbackUrl', '', 'text', NULL, false),
    ('wpm.redirectUrl', '', 'text', NULL, false),
    ('wpm.pathwayUrl', '', 'text', NULL, false),
    ('wpm.CustomWPMModule', '', 'text', NULL, false),
    ('wpm.BudgetCategory', '', 'text', NULL, false),
    ('wpm.AccountCode', '', 'text', NULL, false),
    ('wpm.ProjectCode', '', 'text', NULL, false),
    ('wpm.vatcode', '', 'text', NULL, false),
    ('wpm.taxsystem', '', 'text', NULL, false),
    ('WPM.AddMediaName', 'False', 'boolean', NULL, false),
    ('WPM.WaitForCallback', 'False', 'boolean', NULL, false)
) AS v(key, value, datatype, available, portalcanview)
WHERE NOT EXISTS (SELECT 1 FROM public."Configuration" c WHERE c."PortalId" IS NULL AND lower(c."Key") = lower(v.key));

-- The host portal's own time zone, by a name Mono knows.
INSERT INTO public."Configuration" ("ConfigurationId", "PortalId", "Key", "Value", "DataType", "AvailableValues", "PortalCanView", "HostCanView")
SELECT md5('configuration:portal.timezone:' || p."PortalId")::uuid, p."PortalId", 'Portal.Timezone', 'Europe/London', 'text', NULL, false, true
FROM public."Portal" p
WHERE p."PortalId" = '00000000-0000-0000-0000-000000000001'
  AND NOT EXISTS (SELECT 1 FROM public."Configuration" c WHERE c."PortalId" = p."PortalId" AND lower(c."Key") = 'portal.timezone');

-- The Chili server details (Admin / Chili Server): the one row the Chili pages read, at the address of
-- the stand-in that start.sh serves as /chili (setting IxveNix.main); environment and user stay empty.
INSERT INTO public."ChiliConfig" ("ChiliConfigId", "WsUrl", "WsEnvironment", "WsUser", "WsPassword", "UseProxy")
SELECT md5('chiliconfig')::uuid, 'http://127.0.0.1:8080/chili/main.asmx', '', '', '', false
WHERE NOT EXISTS (SELECT 1 FROM public."ChiliConfig");
