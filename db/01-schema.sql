-- The tables of the Entity Framework model SkylineEntities (Zalrivex.Skyline.EntityFramework), one per
-- entity type, named as the type; the columns are its scalar properties, named as the properties.
-- The LLBLGen entity XEntity maps to the same table X (db/02-llblgen.sql adds what it needs beyond this).
-- Re-runnable: every table is created only when it does not exist yet.

CREATE TABLE IF NOT EXISTS public."Account" (
    "AccountId" uuid NOT NULL,
    "PortalId" uuid,
    "AccountCode" text,
    PRIMARY KEY ("AccountId")
);

CREATE TABLE IF NOT EXISTS public."AdditionalDropdown" (
    "AdditionalDropdownId" uuid NOT NULL,
    "PortalId" uuid NOT NULL,
    "ControlId" integer NOT NULL,
    "Item" text,
    "CostPerPage" double precision,
    "CostPerDocument" double precision,
    "CostPerOrder" double precision,
    "ItemOrder" integer,
    PRIMARY KEY ("AdditionalDropdownId")
);

CREATE TABLE IF NOT EXISTS public."AdditionalField" (
    "AdditionalFieldId" uuid NOT NULL,
    "PortalId" uuid NOT NULL,
    "ControlType" text,
    "ControlId" integer NOT NULL,
    "CheckBoxCostPerPage" double precision,
    "CheckBoxCostPerDocument" double precision,
    "CheckBoxCostPerOrder" double precision,
    PRIMARY KEY ("AdditionalFieldId")
);

CREATE TABLE IF NOT EXISTS public."AdditionalFieldAssignment" (
    "AssignmentID" uuid NOT NULL,
    "ProductId" uuid NOT NULL,
    "AdditionalFieldId" uuid NOT NULL,
    PRIMARY KEY ("AssignmentID")
);

CREATE TABLE IF NOT EXISTS public."AdditionalFieldsOrder" (
    "AdditionalFieldsOrdersId" uuid NOT NULL,
    "OrderDetailId" uuid NOT NULL,
    "AdditionalFieldId" uuid NOT NULL,
    "AdditionalFieldName" text,
    "AdditionalFieldValue" text,
    "ControlId" integer,
    "AdditionalFieldCost" double precision,
    "ProductName" text,
    "CostPerOrder" double precision,
    PRIMARY KEY ("AdditionalFieldsOrdersId")
);

CREATE TABLE IF NOT EXISTS public."ApproverL2Orders" (
    "JobId" uuid NOT NULL,
    "ApproverId" uuid NOT NULL,
    "OrderDetailId" uuid NOT NULL,
    "date" timestamp without time zone NOT NULL,
    PRIMARY KEY ("JobId")
);

CREATE TABLE IF NOT EXISTS public."ApproverUser" (
    "ApproverUserId" uuid NOT NULL,
    "PortalId" uuid NOT NULL,
    "UserId" uuid NOT NULL,
    "ApproverId" uuid NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000',
    PRIMARY KEY ("ApproverUserId")
);

CREATE TABLE IF NOT EXISTS public."Basket" (
    "BasketId" uuid NOT NULL,
    "UserId" uuid NOT NULL,
    "PortalId" uuid NOT NULL,
    PRIMARY KEY ("BasketId")
);

CREATE TABLE IF NOT EXISTS public."BasketItem" (
    "ItemId" uuid NOT NULL,
    "BasketId" uuid NOT NULL,
    "DocumentId" uuid,
    "ProductId" uuid,
    "OrderDetailId" uuid,
    "Jdf" text,
    "ProductXml" text,
    "PaperCopies" boolean NOT NULL,
    "Price" numeric NOT NULL,
    "BillingCode" text,
    "BillingCodeName" text,
    "BillingCodeDescription" text,
    "CustomDocumentOption1" text,
    "CustomDocumentOption2" text,
    "CustomDocumentOption3" text,
    "CustomDocumentOption4" text,
    "CustomDocumentOption5" text,
    "CustomDocumentOption6" text,
    PRIMARY KEY ("ItemId")
);

CREATE TABLE IF NOT EXISTS public."BasketItemAdditionalField" (
    "ID" uuid NOT NULL,
    "BasketId" uuid NOT NULL,
    "AdditionalFieldId" uuid,
    "AdditionalFieldName" text,
    "AdditionalFieldValue" text,
    "ControlId" integer,
    "AdditionalFieldCost" double precision,
    PRIMARY KEY ("ID")
);

CREATE TABLE IF NOT EXISTS public."Configuration" (
    "ConfigurationId" uuid NOT NULL,
    "PortalId" uuid,
    "Key" text,
    "Value" text,
    "PortalCanView" boolean NOT NULL,
    PRIMARY KEY ("ConfigurationId")
);

CREATE TABLE IF NOT EXISTS public."CustomEmail" (
    "CustomEmailId" uuid NOT NULL,
    "PortalId" uuid NOT NULL,
    "EmailType" integer NOT NULL,
    "EmailSubject" text,
    "EmailContent" text,
    PRIMARY KEY ("CustomEmailId")
);

CREATE TABLE IF NOT EXISTS public."DeliveryTemplate" (
    "DeliveryTemplateId" uuid NOT NULL,
    "PortalId" uuid,
    "Name" text,
    "Description" text,
    "ProductXml" text,
    "Default" boolean NOT NULL,
    PRIMARY KEY ("DeliveryTemplateId")
);

CREATE TABLE IF NOT EXISTS public."DeliveryType" (
    "DeliveryTypeId" uuid NOT NULL,
    "PortalId" uuid,
    "Name" text,
    "Description" text,
    "ProductXml" text,
    "Default" boolean NOT NULL,
    PRIMARY KEY ("DeliveryTypeId")
);

CREATE TABLE IF NOT EXISTS public."Document" (
    "DocumentId" uuid NOT NULL,
    "LibraryId" uuid,
    "ProductId" uuid,
    "FileName" text,
    "Description" text,
    "OriginalExtension" text,
    "ProductXml" text,
    "StatusId" text,
    "ErrorMessage" text,
    "Hidden" boolean,
    "CreatedDate" timestamp NOT NULL,
    "UpdateDate" timestamp NOT NULL,
    "LastOrderedDate" timestamp,
    "FileSize" integer NOT NULL,
    "NumberOfPages" integer,
    "ColourAnalysed" boolean,
    "ColourPages" integer,
    "MonoPages" integer,
    "FinalExtension" text,
    "UploadedBy" uuid NOT NULL,
    "FileTypeId" integer NOT NULL,
    "MissingFonts" text,
    "ThumbnailsCreated" integer,
    "Previewed" boolean,
    "DeleteOnOrder" boolean,
    PRIMARY KEY ("DocumentId")
);

CREATE TABLE IF NOT EXISTS public."DocumentAdditionalField" (
    "DocumentAdditionalFieldId" uuid NOT NULL,
    "AdditionalFieldId" uuid NOT NULL,
    PRIMARY KEY ("DocumentAdditionalFieldId")
);

CREATE TABLE IF NOT EXISTS public."DocumentBackCoverTracking" (
    "TrackingId" uuid NOT NULL,
    "PrinterType" text,
    "MediaName" text,
    "FrontCoating" text,
    "BackCoating" text,
    "MediaType" text,
    "MediaColour" text,
    "MediaOpacity" text,
    "MediaWeight" text,
    "FinishedSize" text,
    "NumUp" text,
    "PrintedSides" text,
    "ProductionType" text,
    "Laminated" text,
    "PrePunchedHoles" text,
    PRIMARY KEY ("TrackingId")
);

CREATE TABLE IF NOT EXISTS public."DocumentBodyTracking" (
    "TrackingID" uuid NOT NULL,
    "PrinterType" text,
    "MediaName" text,
    "FrontCoating" text,
    "BackCoating" text,
    "MediaType" text,
    "MediaColour" text,
    "MediaOpacity" text,
    "MediaWeight" text,
    "FinishedSize" text,
    "NumUp" text,
    "PrintedSides" text,
    "ProductionType" text,
    "Laminated" text,
    "PrePunchedHoles" text,
    PRIMARY KEY ("TrackingID")
);

CREATE TABLE IF NOT EXISTS public."DocumentFrontCoverTracking" (
    "TrackingId" uuid NOT NULL,
    "PrinterType" text,
    "MediaName" text,
    "FrontCoating" text,
    "BackCoating" text,
    "MediaType" text,
    "MediaColour" text,
    "MediaOpacity" text,
    "MediaWeight" text,
    "FinishedSize" text,
    "NumUp" text,
    "PrintedSides" text,
    "ProductionType" text,
    "Laminated" text,
    "PrePunchedHoles" text,
    PRIMARY KEY ("TrackingId")
);

CREATE TABLE IF NOT EXISTS public."JobTicketTracking" (
    "TrackingId" uuid NOT NULL,
    "OrderDetailStatusId" uuid NOT NULL,
    "UserId" uuid NOT NULL,
    "PortalId" uuid NOT NULL,
    "OrderId" uuid NOT NULL,
    "PdfName" text,
    "TotalNumberOfPages" integer,
    "HoleType" text,
    "Scaling" text,
    "Folding" text,
    "Stapling" text,
    "HolePunch" text,
    "BindingType" text,
    "BindingSide" text,
    "BindingSaddleStitchStaples" text,
    "BindingSideStitchStaples" text,
    "BillingCodeName" text,
    "BillingCodeDescription" text,
    "CustomerEmail" text,
    "RoleNames" text,
    "RoleDescriptions" text,
    "EquitracFinishingType" text,
    "EquitracPaperSize" text,
    "OrderDetailId" uuid NOT NULL,
    "DateChanged" timestamp NOT NULL,
    "BillingCode" text,
    "City" text,
    "CustomerCompanyName" text,
    "CustomerFamilyName" text,
    "CustomerFirstName" text,
    "CustomerPhone" text,
    "CustomerPrefix" text,
    "DateRequired" timestamp,
    "DeliveryMethod" text,
    "DescriptiveName" text,
    "DocumentName" text,
    "DocumentQuantity" integer,
    "NumberOfPages" integer,
    "PostCode" text,
    "Price" numeric,
    "Region" text,
    "ServiceLevel" text,
    "Street" text,
    "DocumentUserNotes" text,
    "ChangeNotes" text,
    PRIMARY KEY ("TrackingId")
);

CREATE TABLE IF NOT EXISTS public."DocumentType" (
    "DocumentTypeId" uuid NOT NULL,
    "DocumentType1" text,
    "Extension" text,
    "PortalId" uuid,
    PRIMARY KEY ("DocumentTypeId")
);

CREATE TABLE IF NOT EXISTS public."Library" (
    "LibraryId" uuid NOT NULL,
    "Name" text,
    "OwnerId" uuid NOT NULL,
    "AllUsersHaveFullControl" boolean NOT NULL,
    "orderColumn" integer NOT NULL,
    "ParentId" uuid,
    "OrderBy" text,
    PRIMARY KEY ("LibraryId")
);
ALTER TABLE public."Library" ADD COLUMN IF NOT EXISTS "OrderBy" text;

CREATE TABLE IF NOT EXISTS public."Licence" (
    "LicenseId" uuid NOT NULL,
    "PortalId" uuid,
    "MachineName" text,
    "License" text,
    PRIMARY KEY ("LicenseId")
);

CREATE TABLE IF NOT EXISTS public."Log" (
    "LogId" uuid NOT NULL,
    "PortalId" uuid,
    "Source" text,
    "computer" text,
    "MessageLevel" integer NOT NULL,
    "EventId" integer NOT NULL,
    "Message" text,
    "DateTime" timestamp without time zone NOT NULL,
    PRIMARY KEY ("LogId")
);

CREATE TABLE IF NOT EXISTS public."Order" (
    "OrderId" uuid NOT NULL,
    "PortalId" uuid NOT NULL,
    "ShortOrderId" text,
    "OrderDate" timestamp NOT NULL,
    "Price" numeric NOT NULL,
    "DeliveryPrice" numeric NOT NULL,
    "PriorityPrice" numeric NOT NULL,
    "AwaitingPayment" boolean NOT NULL,
    "AwaitingQuote" boolean NOT NULL,
    "PendingConfirmation" boolean NOT NULL,
    "OrderComplete" boolean NOT NULL,
    "CompletedDate" timestamp,
    "PaymentReceived" boolean NOT NULL,
    "PaymentStatus" text,
    "PayPalTxnID" text,
    "UserId" uuid NOT NULL,
    PRIMARY KEY ("OrderId")
);

CREATE TABLE IF NOT EXISTS public."OrderDetail" (
    "OrderDetailId" uuid NOT NULL,
    "OrderId" uuid NOT NULL,
    "DocumentId" uuid,
    "OrderDetailStatusId" uuid NOT NULL,
    "ProductID" uuid,
    "JobticketId" uuid,
    "ShortOrderDetailId" integer,
    "Jdf" text,
    "ProductXml" text,
    "Price" numeric,
    "PaperCopies" boolean NOT NULL,
    "BillingCode" text,
    "BillingCodeName" text,
    "BillingCodeDescription" text,
    "ApprovalRequired" boolean NOT NULL,
    "Approved" boolean,
    "Approver1" uuid,
    "Approver2" uuid,
    "ApprovalDateTime1" timestamp,
    "ApprovalDateTime2" timestamp,
    "ApprovalNotes" text,
    "LockUserId" uuid,
    "LockDateTime" timestamp,
    "FrontCoverSheets" integer,
    "BackCoverSheets" integer,
    "BodySheets" integer,
    "PrintedSides" text,
    "ProductNotes" text,
    "AddressNotes" text,
    "DeliveryNotes" text,
    "CustomDocumentOption1Name" text,
    "CustomDocumentOption1Value" text,
    "CustomDocumentOption2Name" text,
    "CustomDocumentOption2Value" text,
    "CustomDocumentOption3Name" text,
    "CustomDocumentOption3Value" text,
    "CustomDocumentOption4Name" text,
    "CustomDocumentOption4Value" text,
    "CustomDocumentOption5Name" text,
    "CustomDocumentOption5Value" text,
    "CustomDocumentOption6Name" text,
    "CustomDocumentOption6Value" text,
    PRIMARY KEY ("OrderDetailId")
);

CREATE TABLE IF NOT EXISTS public."OrderDetailStatus" (
    "OrderDetailStatusId" uuid NOT NULL,
    "PortalId" uuid NOT NULL,
    "StatusName" text,
    "EndUserDisplay" text,
    "Deleted" boolean NOT NULL,
    "EmailUser" boolean NOT NULL,
    "EmailSubject" text,
    "EmailContent" text,
    "DisplayOrder" integer,
    "InitialStatus" boolean NOT NULL,
    "Downloaded" boolean NOT NULL,
    "InProduction" boolean NOT NULL,
    "QueryOutstanding" boolean NOT NULL,
    "Printed" boolean NOT NULL,
    "Complete" boolean NOT NULL,
    "Archived" boolean NOT NULL,
    "AwaitingPaperOriginals" boolean NOT NULL,
    "PaperOriginalsRecieved" boolean NOT NULL,
    "AllowDelete" boolean NOT NULL,
    "ShowPrintStation" boolean NOT NULL,
    "ShowUser" boolean NOT NULL,
    PRIMARY KEY ("OrderDetailStatusId")
);

CREATE TABLE IF NOT EXISTS public."OrderDetailStatusCClist" (
    "OrderDetailStatusCClistId" uuid NOT NULL,
    "OrderDetailStatusId" uuid NOT NULL,
    "CClist" text,
    PRIMARY KEY ("OrderDetailStatusCClistId")
);

CREATE TABLE IF NOT EXISTS public."OrderStatusTracking" (
    "OrderStatusTrackingId" integer NOT NULL GENERATED BY DEFAULT AS IDENTITY,
    "OrderDetailId" uuid NOT NULL,
    "OrderDetailStatusId" uuid NOT NULL,
    "PrinstationId" uuid,
    "UserId" uuid,
    "Date" timestamp NOT NULL,
    PRIMARY KEY ("OrderStatusTrackingId")
);

CREATE TABLE IF NOT EXISTS public."Pharo" (
    "PharosLicenseId" uuid NOT NULL,
    "PortalId" uuid NOT NULL,
    "PortalName" text,
    "Url" text,
    "SiteCode" text,
    "AuthBank" text,
    "BillBank" text,
    "ChargingModel" text,
    "ServerName" text,
    "ShowPersonalAccount" boolean NOT NULL,
    "ShowCostCode" boolean NOT NULL,
    "CaptionConfirmationTitle" text,
    "CaptionBalance" text,
    "CaptionFunds" text,
    "CaptionPersonal" text,
    "CaptionDropDown" text,
    "CaptionSpare1" text,
    "CaptionSpare2" text,
    "CaptionSpare3" text,
    PRIMARY KEY ("PharosLicenseId")
);

CREATE TABLE IF NOT EXISTS public."Portal" (
    "PortalId" uuid NOT NULL,
    "PortalName" text,
    "Culture" text,
    "Default" boolean NOT NULL,
    "MembershipProviderName" text,
    "ExpiryDate" timestamp,
    "AutoDeleteDate" timestamp,
    "AwaitingUpdate" boolean NOT NULL,
    "HTTPS" boolean,
    PRIMARY KEY ("PortalId"),
    UNIQUE ("PortalName")
);

CREATE TABLE IF NOT EXISTS public."PortalProduct" (
    "PortalProductId" uuid NOT NULL,
    "PortalId" uuid NOT NULL,
    "ProductId" uuid NOT NULL,
    "Order" integer NOT NULL,
    PRIMARY KEY ("PortalProductId")
);

CREATE TABLE IF NOT EXISTS public."PriceQuote" (
    "PriceQuoteId" uuid NOT NULL,
    "OrderDetailId" uuid NOT NULL,
    PRIMARY KEY ("PriceQuoteId")
);

CREATE TABLE IF NOT EXISTS public."PricingMedia" (
    "PricingMediaId" uuid NOT NULL,
    "ControlItemId" uuid NOT NULL,
    "MediaCost" numeric NOT NULL,
    "ColourSingleSided" numeric NOT NULL,
    "ColourDoubleSided" numeric NOT NULL,
    "MonoSingleSided" numeric NOT NULL,
    "MonoDoubleSided" numeric NOT NULL,
    "LaminatingCost" numeric NOT NULL,
    "PortalId" uuid NOT NULL,
    "PrinterType" integer NOT NULL,
    "QtyFrom" integer NOT NULL,
    "QtyTo" integer NOT NULL,
    PRIMARY KEY ("PricingMediaId")
);

CREATE TABLE IF NOT EXISTS public."PricingOption" (
    "PricingOptionId" uuid NOT NULL,
    "ElementId" uuid NOT NULL,
    "Value" text,
    "Name" text,
    "Price" numeric NOT NULL,
    "Type" text,
    "PortalId" uuid NOT NULL,
    "QtyFrom" integer,
    "QtyTo" integer,
    "Order" integer,
    PRIMARY KEY ("PricingOptionId")
);

CREATE TABLE IF NOT EXISTS public."PricingProduct" (
    "PricingProductId" uuid NOT NULL,
    "ProductId" uuid NOT NULL,
    "FixedPrice" boolean NOT NULL,
    "CalculatedPrice" boolean NOT NULL,
    "Quote" boolean NOT NULL,
    "PriceEach" numeric NOT NULL,
    "Markup" double precision NOT NULL,
    "TaxRate" double precision NOT NULL,
    PRIMARY KEY ("PricingProductId")
);

CREATE TABLE IF NOT EXISTS public."Product" (
    "ProductId" uuid NOT NULL,
    "PortalId" uuid,
    "Name" text,
    "Description" text,
    "Image" text,
    "ProductXml" text,
    "Deleted" boolean NOT NULL,
    "TemplateProduct" boolean NOT NULL,
    "EquitracProduct" boolean NOT NULL,
    "PresetQty" text,
    PRIMARY KEY ("ProductId")
);

CREATE TABLE IF NOT EXISTS public."PrintStationPreference" (
    "PrintStationPreferenceId" uuid NOT NULL,
    "PrintStationId" uuid NOT NULL,
    "LockJobs" boolean NOT NULL,
    "ShowPs" boolean NOT NULL,
    "ShowAllJobs" boolean NOT NULL,
    "OnlyShowAllocatedJobs" boolean NOT NULL,
    "HideAllocatedToOtherPs" boolean NOT NULL,
    PRIMARY KEY ("PrintStationPreferenceId")
);

CREATE TABLE IF NOT EXISTS public."ProductCategory" (
    "ProductCategoryId" uuid NOT NULL,
    "PortalId" uuid NOT NULL,
    "CategoryName" text,
    "Order" integer NOT NULL,
    PRIMARY KEY ("ProductCategoryId")
);

CREATE TABLE IF NOT EXISTS public."ProductCategoryProduct" (
    "ProductCategoryProductId" uuid NOT NULL,
    "PortalId" uuid,
    "ProductId" uuid NOT NULL,
    "Global" boolean NOT NULL,
    PRIMARY KEY ("ProductCategoryProductId")
);

CREATE TABLE IF NOT EXISTS public."ProductControl" (
    "ControlId" uuid NOT NULL,
    "PortalId" uuid,
    "ParentControlId" uuid,
    "Name" text,
    "Caption" text,
    "ControlType" text,
    "GroupType" text,
    "ControlXML" text,
    PRIMARY KEY ("ControlId")
);

CREATE TABLE IF NOT EXISTS public."ProductControlControlItem" (
    "ProductControlControlItemId" uuid NOT NULL,
    "ControlId" uuid NOT NULL,
    "ControlItemId" uuid NOT NULL,
    "order" integer NOT NULL,
    PRIMARY KEY ("ProductControlControlItemId")
);

CREATE TABLE IF NOT EXISTS public."ProductControlItem" (
    "ControlItemId" uuid NOT NULL,
    "PortalId" uuid,
    "Name" text,
    "ItemLocXML" text,
    PRIMARY KEY ("ControlItemId")
);

CREATE TABLE IF NOT EXISTS public."ProductControlItemElement" (
    "ProductControlItemElementId" uuid NOT NULL,
    "ControlItemId" uuid NOT NULL,
    "ElementId" uuid NOT NULL,
    PRIMARY KEY ("ProductControlItemElementId")
);

CREATE TABLE IF NOT EXISTS public."ProductElement" (
    "ElementId" uuid NOT NULL,
    "PortalId" uuid,
    "Type" text,
    "order" integer NOT NULL,
    "Name" text,
    "Value" text,
    "CustomXpath" text,
    "ElementLocXml" text,
    PRIMARY KEY ("ElementId")
);

CREATE TABLE IF NOT EXISTS public."ProductElementControl" (
    "ElementControlId" uuid NOT NULL,
    "PortalId" uuid,
    "Name" text,
    "Caption" text,
    "ControlType" text,
    "ElementType" text,
    "ControlXML" text,
    PRIMARY KEY ("ElementControlId")
);

CREATE TABLE IF NOT EXISTS public."ProductElementControlElement" (
    "ProductElementControlElementId" uuid NOT NULL,
    "ElementControlId" uuid NOT NULL,
    "ElementId" uuid NOT NULL,
    "order" integer NOT NULL,
    PRIMARY KEY ("ProductElementControlElementId")
);

CREATE TABLE IF NOT EXISTS public."ReportQuery" (
    "ReportQueryId" uuid NOT NULL,
    "PortalID" uuid NOT NULL,
    "Query" text,
    PRIMARY KEY ("ReportQueryId")
);

CREATE TABLE IF NOT EXISTS public."RoleTemplateLibrary" (
    "RoleTemplateLibraryId" uuid NOT NULL,
    "ApplicationName" text,
    "Role" text,
    "TemplateLibraryId" integer NOT NULL,
    PRIMARY KEY ("RoleTemplateLibraryId")
);

CREATE TABLE IF NOT EXISTS public."RoleLibrary" (
    "RoleLibraryId" uuid NOT NULL,
    "ApplicationName" text,
    "RoleId" text,
    "LibraryId" uuid NOT NULL,
    PRIMARY KEY ("RoleLibraryId")
);

CREATE TABLE IF NOT EXISTS public."Rule" (
    "RuleId" uuid NOT NULL,
    "ProductId" uuid NOT NULL,
    "RuleType" integer NOT NULL,
    "PortalId" uuid,
    "RuleExpression" text,
    PRIMARY KEY ("RuleId")
);

CREATE TABLE IF NOT EXISTS public."User" (
    "UserId" uuid NOT NULL,
    "UserName" text,
    "ApplicationName" text,
    "ApprovalLevel" integer,
    "DeliveryTemplateId" uuid,
    "Inactive" boolean NOT NULL DEFAULT false,
    PRIMARY KEY ("UserId")
);

CREATE TABLE IF NOT EXISTS public."UserAccount" (
    "UserAccountId" uuid NOT NULL,
    "UserId" uuid NOT NULL,
    "AccountId" uuid NOT NULL,
    PRIMARY KEY ("UserAccountId")
);

CREATE TABLE IF NOT EXISTS public."UserDefaultLibrary" (
    "UserDefaultLibraryId" uuid NOT NULL,
    "UserId" uuid NOT NULL,
    "LibraryId" uuid NOT NULL,
    PRIMARY KEY ("UserDefaultLibraryId")
);

CREATE TABLE IF NOT EXISTS public."UserLibrary" (
    "UserLibraryId" uuid NOT NULL,
    "UserId" uuid NOT NULL,
    "LibraryId" uuid NOT NULL,
    PRIMARY KEY ("UserLibraryId")
);

CREATE TABLE IF NOT EXISTS public."Tab" (
    "TabId" uuid NOT NULL,
    "PortalId" uuid NOT NULL,
    "Language" text,
    "Name" text,
    "Title" text,
    "Url" text,
    "Order" integer,
    PRIMARY KEY ("TabId")
);

CREATE TABLE IF NOT EXISTS public."ChiliDocumentWorkspace" (
    "ChiliDocumentWorkspaceId" uuid NOT NULL,
    "PortalId" uuid NOT NULL,
    PRIMARY KEY ("ChiliDocumentWorkspaceId")
);

CREATE TABLE IF NOT EXISTS public."UserGoup" (
    "UserGroupId" uuid NOT NULL,
    "UserGroupParentId" uuid,
    "PortalId" uuid NOT NULL,
    "Name" text,
    "Visible" boolean NOT NULL DEFAULT true,
    "Position" integer,
    PRIMARY KEY ("UserGroupId")
);

CREATE TABLE IF NOT EXISTS public."UserGroupTracking" (
    "UserGroupTrackingId" uuid NOT NULL,
    "UserGroupId" uuid NOT NULL,
    "UserId" uuid NOT NULL,
    PRIMARY KEY ("UserGroupTrackingId")
);

CREATE TABLE IF NOT EXISTS public."Website" (
    "WebsiteId" uuid NOT NULL,
    "PortalId" uuid NOT NULL,
    "Url" text,
    PRIMARY KEY ("WebsiteId"),
    UNIQUE ("Url")
);

-- the Chili publisher pages (server details, portal environments, storefront folders, document
-- assignments, editor working copies) and the user forms
CREATE TABLE IF NOT EXISTS public."ChiliConfig" (
    "ChiliConfigId" uuid NOT NULL,
    "WsUrl" text,
    "WsEnvironment" text,
    "WsUser" text,
    "WsPassword" text,
    "UseProxy" boolean,
    "ProxyUrl" text,
    "ProxyPort" integer,
    "ProxyBypass" boolean,
    "ProxyUsername" text,
    "ProxyPassword" text,
    PRIMARY KEY ("ChiliConfigId")
);

CREATE TABLE IF NOT EXISTS public."ChiliPortal" (
    "ChiliPortalId" uuid NOT NULL,
    "PortalId" uuid NOT NULL,
    "Environment" text,
    PRIMARY KEY ("ChiliPortalId")
);

CREATE TABLE IF NOT EXISTS public."ChiliFolder" (
    "ChiliFolderId" uuid NOT NULL,
    "Environment" text,
    "FolderName" text,
    "Path" text,
    "ParentFolderName" text,
    "Title" text,
    "SubTitle" text,
    "Description" text,
    "SpecialOffer" boolean,
    "SpecialOfferText" text,
    "TitleColour" text,
    "BackgroundColour" text,
    "ImageUrl" text,
    "Selected" boolean,
    PRIMARY KEY ("ChiliFolderId")
);

CREATE TABLE IF NOT EXISTS public."ChiliTemp" (
    "ChiliTempId" uuid NOT NULL,
    "Created" timestamp NOT NULL,
    PRIMARY KEY ("ChiliTempId")
);

CREATE TABLE IF NOT EXISTS public."ChiliPdfSetting" (
    "ChiliPdfSettingId" uuid NOT NULL,
    "PortalId" uuid NOT NULL,
    "DocumentId" uuid NOT NULL,
    "PdfSettingId" uuid NOT NULL,
    "PdfSettingName" text,
    PRIMARY KEY ("ChiliPdfSettingId")
);

CREATE TABLE IF NOT EXISTS public."ChiliViewPreference" (
    "ChiliViewPreferenceId" uuid NOT NULL,
    "PortalId" uuid NOT NULL,
    "DocumentId" uuid NOT NULL,
    "ViewPreferenceId" uuid NOT NULL,
    "ViewPreferenceName" text,
    PRIMARY KEY ("ChiliViewPreferenceId")
);

CREATE TABLE IF NOT EXISTS public."ChiliProduct" (
    "ChiliProductId" uuid NOT NULL,
    "PortalId" uuid NOT NULL,
    "DocumentId" uuid NOT NULL,
    "ProductId" uuid NOT NULL,
    PRIMARY KEY ("ChiliProductId")
);

ALTER TABLE public."ChiliDocumentWorkspace" ADD COLUMN IF NOT EXISTS "DocumentId" uuid NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000';
ALTER TABLE public."ChiliDocumentWorkspace" ADD COLUMN IF NOT EXISTS "WorkspaceId" uuid NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000';
ALTER TABLE public."ChiliDocumentWorkspace" ADD COLUMN IF NOT EXISTS "WorkspaceName" text;

CREATE TABLE IF NOT EXISTS public."UserForm" (
    "FormId" uuid NOT NULL,
    "PortalId" uuid NOT NULL,
    "FormName" text,
    "FormDescription" text,
    "AssignedTo" text,
    "SubmitButtonText" text,
    "ConfirmationMessage" text,
    "EmailAddress" text,
    "Protected" boolean DEFAULT false,
    "CreatedDate" timestamp,
    PRIMARY KEY ("FormId")
);

CREATE TABLE IF NOT EXISTS public."UserFormsField" (
    "FieldId" uuid NOT NULL,
    "FormId" uuid NOT NULL,
    "FieldName" text,
    "FieldCaption" text,
    "FieldType" text,
    "DisplayOrder" integer DEFAULT 0,
    "Width" integer,
    "Height" integer,
    "Mandatory" boolean DEFAULT false,
    "MandatoryMessage" text,
    "Hidden" boolean DEFAULT false,
    "Mask" text,
    "HelpMessage" text,
    "DefaultText" text,
    "EmptyText" text,
    "ValidationExpression" text,
    "DataSource" text,
    "DefaultOptionId" uuid,
    "StartWithBlank" boolean DEFAULT false,
    "WorksheatNumber" integer,
    "WorksheatColumnNumber" integer,
    "WorkseatRowHearer" boolean DEFAULT false,
    "AllowCustomText" boolean DEFAULT false,
    "DecimalDigits" integer,
    "ShowSpinButtons" boolean DEFAULT false,
    "DataFieldType" text,
    "Protected" boolean NOT NULL DEFAULT false,
    "ContainsText" boolean,
    PRIMARY KEY ("FieldId")
);

CREATE TABLE IF NOT EXISTS public."ErrorDetails" (
    "ErrorId" uuid NOT NULL,
    "PortalId" uuid,
    "Username" text,
    "DateTime" timestamp NOT NULL,
    "ErrorMessage" text,
    "InnerMessage" text,
    "StackTrace" text,
    "ErrorPath" text,
    PRIMARY KEY ("ErrorId")
);

CREATE TABLE IF NOT EXISTS public."UserFormsOption" (
    "OptionId" uuid NOT NULL,
    "FieldId" uuid NOT NULL,
    "OptionText" text,
    "DisplayOrder" integer NOT NULL DEFAULT 0,
    PRIMARY KEY ("OptionId")
);

CREATE TABLE IF NOT EXISTS public."UserFormsUserAllocation" (
    "UserFormsUserAllocationId" uuid NOT NULL,
    "ID" uuid,
    "PortalId" uuid,
    "FormId" uuid NOT NULL,
    "UserId" uuid NOT NULL,
    "Username" text,
    PRIMARY KEY ("UserFormsUserAllocationId")
);

CREATE TABLE IF NOT EXISTS public."UserFormsGroupAllocation" (
    "UserFormsGroupAllocationId" uuid NOT NULL,
    "ID" uuid,
    "PortalId" uuid,
    "FormId" uuid NOT NULL,
    "UserGroupId" uuid NOT NULL,
    "GroupName" text,
    PRIMARY KEY ("UserFormsGroupAllocationId")
);

CREATE TABLE IF NOT EXISTS public."ProductElementTitle" (
    "ProductElementTitleId" uuid NOT NULL,
    "PortalId" uuid,
    "ElementType" text,
    "Title" text,
    PRIMARY KEY ("ProductElementTitleId")
);

-- columns the order confirmation page (007 Confirmation) reads and writes
ALTER TABLE public."JobTicketTracking" ADD COLUMN IF NOT EXISTS "TotalPages" integer;
ALTER TABLE public."Order" ADD COLUMN IF NOT EXISTS "PharosReferID" text;
ALTER TABLE public."OrderDetail" ADD COLUMN IF NOT EXISTS "Pharos" boolean;
ALTER TABLE public."ApproverUser" ADD COLUMN IF NOT EXISTS "ApprovalGroupId" uuid NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000';

-- the additional fields pages (009 AdditionalFields, AssignAddtionalFields)
DO $$ BEGIN
    IF EXISTS (SELECT 1 FROM information_schema.columns WHERE table_schema = 'public' AND table_name = 'AdditionalFieldAssignment' AND column_name = 'AdditionalFieldAssignmentId') THEN
        ALTER TABLE public."AdditionalFieldAssignment" RENAME COLUMN "AdditionalFieldAssignmentId" TO "AssignmentID";
    END IF;
END $$;
ALTER TABLE public."AdditionalFieldAssignment" ADD COLUMN IF NOT EXISTS "PortalId" uuid;
ALTER TABLE public."AdditionalFieldAssignment" ADD COLUMN IF NOT EXISTS "Label" text;
ALTER TABLE public."AdditionalFieldAssignment" ADD COLUMN IF NOT EXISTS "DisplayOrder" integer;
ALTER TABLE public."AdditionalField" ADD COLUMN IF NOT EXISTS "Label" text;
ALTER TABLE public."AdditionalField" ADD COLUMN IF NOT EXISTS "DefaultText" text;
ALTER TABLE public."AdditionalField" ADD COLUMN IF NOT EXISTS "EmptyMessage" text;
ALTER TABLE public."AdditionalField" ADD COLUMN IF NOT EXISTS "Required" boolean;
ALTER TABLE public."AdditionalField" ADD COLUMN IF NOT EXISTS "ErrorMessage" text;
ALTER TABLE public."AdditionalField" ADD COLUMN IF NOT EXISTS "MinValue" double precision;
ALTER TABLE public."AdditionalField" ADD COLUMN IF NOT EXISTS "MaxValue" double precision;
ALTER TABLE public."AdditionalField" ADD COLUMN IF NOT EXISTS "Checked" boolean;
ALTER TABLE public."AdditionalField" ADD COLUMN IF NOT EXISTS "StartWithBlankEntry" boolean;
ALTER TABLE public."AdditionalField" ADD COLUMN IF NOT EXISTS "DefaultOption" text;
ALTER TABLE public."AdditionalField" ADD COLUMN IF NOT EXISTS "AllowDatesInThePast" boolean;
ALTER TABLE public."AdditionalField" ADD COLUMN IF NOT EXISTS "AllowWeekends" boolean;

-- the document's additional-field answers that LibraryItemProduct copies into the basket
ALTER TABLE public."DocumentAdditionalField" ADD COLUMN IF NOT EXISTS "DocumentId" uuid NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000';
ALTER TABLE public."DocumentAdditionalField" ADD COLUMN IF NOT EXISTS "AdditionalFieldName" text;
ALTER TABLE public."DocumentAdditionalField" ADD COLUMN IF NOT EXISTS "AdditionalFieldValue" text;
ALTER TABLE public."DocumentAdditionalField" ADD COLUMN IF NOT EXISTS "ControlId" integer;

-- the print station tables that the maintenance page's integrity check counts and clears
CREATE TABLE IF NOT EXISTS public."PrintStationFieldsToDisplay" (
    "PrintStationFieldsToDisplayId" uuid NOT NULL,
    "PrintStationId" uuid NOT NULL,
    PRIMARY KEY ("PrintStationFieldsToDisplayId")
);

CREATE TABLE IF NOT EXISTS public."PrintStationPrinter" (
    "PrintStationPrinterId" uuid NOT NULL,
    "PrinterId" uuid NOT NULL,
    PRIMARY KEY ("PrintStationPrinterId")
);

CREATE TABLE IF NOT EXISTS public."PrintStationFolder" (
    "PrintStationFolderId" uuid NOT NULL,
    PRIMARY KEY ("PrintStationFolderId")
);

-- the options page (007 ChooseOptions) builds its additional-field controls from these, and keys a document's answers as ID
ALTER TABLE public."AdditionalField" ADD COLUMN IF NOT EXISTS "NumberValue" double precision;
ALTER TABLE public."AdditionalField" ADD COLUMN IF NOT EXISTS "ShowSpinButtons" boolean;
ALTER TABLE public."AdditionalField" ADD COLUMN IF NOT EXISTS "DecimalDigits" integer;
ALTER TABLE public."AdditionalField" ADD COLUMN IF NOT EXISTS "NumericType" text;
ALTER TABLE public."AdditionalField" ADD COLUMN IF NOT EXISTS "Mask" text;
ALTER TABLE public."AdditionalField" ADD COLUMN IF NOT EXISTS "IncludeMask" boolean;
ALTER TABLE public."AdditionalField" ADD COLUMN IF NOT EXISTS "HideMask" boolean;
ALTER TABLE public."AdditionalField" ADD COLUMN IF NOT EXISTS "ValidationExpression" text;
ALTER TABLE public."AdditionalField" ADD COLUMN IF NOT EXISTS "Height" integer;
ALTER TABLE public."AdditionalField" ADD COLUMN IF NOT EXISTS "Style" text;
ALTER TABLE public."AdditionalField" ADD COLUMN IF NOT EXISTS "Enabled" boolean;
ALTER TABLE public."AdditionalField" ADD COLUMN IF NOT EXISTS "Visible" boolean;
DO $$ BEGIN
    IF EXISTS (SELECT 1 FROM information_schema.columns WHERE table_schema = 'public' AND table_name = 'DocumentAdditionalField' AND column_name = 'DocumentAdditionalFieldId') THEN
        ALTER TABLE public."DocumentAdditionalField" RENAME COLUMN "DocumentAdditionalFieldId" TO "ID";
    END IF;
END $$;
