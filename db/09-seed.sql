-- The first rows the start needs and no code of the project writes: the host portal, its website
-- for localhost, its membership application with the seven roles, and an administrator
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
