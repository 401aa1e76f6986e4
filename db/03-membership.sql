-- ASP.NET membership, roles and profiles on PostgreSQL: the dbo.aspnet_* tables and the procedures that
-- Mono's SqlMembershipProvider, SqlRoleProvider and SqlProfileProvider call, as functions in schema dbo.
-- Parameters are named as the providers name them (without '@'); a procedure's return value is the out
-- column "ReturnValue" (stubs/SqlServer hands it to the provider's ReturnValue parameter). Times are the
-- UTC times the providers pass. Re-runnable: tables are created when missing, functions are replaced.

SET client_min_messages = warning;

CREATE SCHEMA IF NOT EXISTS dbo;

CREATE TABLE IF NOT EXISTS dbo."aspnet_Applications" (
    "ApplicationName" text NOT NULL,
    "LoweredApplicationName" text NOT NULL UNIQUE,
    "ApplicationId" uuid PRIMARY KEY,
    "Description" text
);

CREATE TABLE IF NOT EXISTS dbo."aspnet_Users" (
    "ApplicationId" uuid NOT NULL REFERENCES dbo."aspnet_Applications",
    "UserId" uuid PRIMARY KEY,
    "UserName" text NOT NULL,
    "LoweredUserName" text NOT NULL,
    "MobileAlias" text,
    "IsAnonymous" boolean NOT NULL DEFAULT false,
    "LastActivityDate" timestamp NOT NULL,
    UNIQUE ("ApplicationId", "LoweredUserName")
);

CREATE TABLE IF NOT EXISTS dbo."aspnet_Membership" (
    "ApplicationId" uuid NOT NULL REFERENCES dbo."aspnet_Applications",
    "UserId" uuid PRIMARY KEY REFERENCES dbo."aspnet_Users",
    "Password" text NOT NULL,
    "PasswordFormat" integer NOT NULL DEFAULT 0,
    "PasswordSalt" text NOT NULL,
    "MobilePIN" text,
    "Email" text,
    "LoweredEmail" text,
    "PasswordQuestion" text,
    "PasswordAnswer" text,
    "IsApproved" boolean NOT NULL,
    "IsLockedOut" boolean NOT NULL,
    "CreateDate" timestamp NOT NULL,
    "LastLoginDate" timestamp NOT NULL,
    "LastPasswordChangedDate" timestamp NOT NULL,
    "LastLockoutDate" timestamp NOT NULL,
    "FailedPasswordAttemptCount" integer NOT NULL,
    "FailedPasswordAttemptWindowStart" timestamp NOT NULL,
    "FailedPasswordAnswerAttemptCount" integer NOT NULL,
    "FailedPasswordAnswerAttemptWindowStart" timestamp NOT NULL,
    "Comment" text
);

CREATE TABLE IF NOT EXISTS dbo."aspnet_Roles" (
    "ApplicationId" uuid NOT NULL REFERENCES dbo."aspnet_Applications",
    "RoleId" uuid PRIMARY KEY,
    "RoleName" text NOT NULL,
    "LoweredRoleName" text NOT NULL,
    "Description" text,
    UNIQUE ("ApplicationId", "LoweredRoleName")
);

CREATE TABLE IF NOT EXISTS dbo."aspnet_UsersInRoles" (
    "UserId" uuid NOT NULL REFERENCES dbo."aspnet_Users",
    "RoleId" uuid NOT NULL REFERENCES dbo."aspnet_Roles",
    PRIMARY KEY ("UserId", "RoleId")
);
-- the row id that the maintenance page's integrity check (Entity Framework) reads
ALTER TABLE dbo."aspnet_UsersInRoles" ADD COLUMN IF NOT EXISTS "UsersInRolesId" uuid NOT NULL DEFAULT gen_random_uuid();

CREATE TABLE IF NOT EXISTS dbo."aspnet_Profile" (
    "UserId" uuid PRIMARY KEY REFERENCES dbo."aspnet_Users",
    "PropertyNames" text NOT NULL,
    "PropertyValuesString" text NOT NULL,
    "PropertyValuesBinary" bytea NOT NULL,
    "LastUpdatedDate" timestamp NOT NULL
);

CREATE TABLE IF NOT EXISTS dbo."aspnet_SchemaVersions" (
    "Feature" text NOT NULL,
    "CompatibleSchemaVersion" text NOT NULL,
    "IsCurrentVersion" boolean NOT NULL,
    PRIMARY KEY ("Feature", "CompatibleSchemaVersion")
);

INSERT INTO dbo."aspnet_SchemaVersions" VALUES
    ('common', '1', true), ('membership', '1', true), ('role manager', '1', true), ('profile', '1', true)
ON CONFLICT DO NOTHING;

-- Replace every function of the schema, so that a changed signature is re-created too.
DO $$
DECLARE f regprocedure;
BEGIN
    FOR f IN SELECT p.oid FROM pg_proc p JOIN pg_namespace n ON n.oid = p.pronamespace WHERE n.nspname = 'dbo' LOOP
        EXECUTE 'DROP FUNCTION ' || f::text;
    END LOOP;
END $$;

-- Helpers. The parameters carry the same names as columns: inside the procedures a plain name is the
-- parameter (use_variable) and every column is written with its table's alias.

DROP TYPE IF EXISTS dbo."aspnet_MembershipUser";
CREATE TYPE dbo."aspnet_MembershipUser" AS ("UserName" text, "Email" text, "PasswordQuestion" text, "Comment" text, "IsApproved" boolean,
    "CreateDate" timestamp, "LastLoginDate" timestamp, "LastActivityDate" timestamp, "LastPasswordChangedDate" timestamp, "UserId" uuid,
    "IsLockedOut" boolean, "LastLockoutDate" timestamp, "ReturnValue" integer);

CREATE FUNCTION dbo.aspnet_AppId(text) RETURNS uuid LANGUAGE sql STABLE AS $$
    SELECT a."ApplicationId" FROM dbo."aspnet_Applications" a WHERE a."LoweredApplicationName" = lower($1)
$$;

CREATE FUNCTION dbo.aspnet_Applications_CreateApplication("ApplicationName" text, OUT "ApplicationId" uuid) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    "ApplicationId" := dbo.aspnet_AppId("ApplicationName");
    IF "ApplicationId" IS NULL THEN
        INSERT INTO dbo."aspnet_Applications" VALUES ("ApplicationName", lower("ApplicationName"), gen_random_uuid(), NULL)
            ON CONFLICT DO NOTHING;
        "ApplicationId" := dbo.aspnet_AppId("ApplicationName");
    END IF;
END $$;

CREATE FUNCTION dbo.aspnet_UserId(text, text) RETURNS uuid LANGUAGE sql STABLE AS $$
    SELECT u."UserId" FROM dbo."aspnet_Users" u
    WHERE u."ApplicationId" = dbo.aspnet_AppId($1) AND u."LoweredUserName" = lower($2)
$$;

-- The membership user (a user with a membership row) of the application, or NULL.
CREATE FUNCTION dbo.aspnet_MemberId(text, text) RETURNS uuid LANGUAGE sql STABLE AS $$
    SELECT m."UserId" FROM dbo."aspnet_Membership" m WHERE m."UserId" = dbo.aspnet_UserId($1, $2)
$$;

CREATE FUNCTION dbo.aspnet_Users_CreateUser(app uuid, name text, anonymous boolean, activity timestamp) RETURNS uuid LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE id uuid := gen_random_uuid();
BEGIN
    INSERT INTO dbo."aspnet_Users" VALUES (app, id, name, lower(name), NULL, anonymous, activity);
    RETURN id;
END $$;

-- Split a comma list as the providers send it (names never contain commas).
CREATE FUNCTION dbo.aspnet_Names(text) RETURNS SETOF text LANGUAGE sql IMMUTABLE AS $$
    SELECT DISTINCT lower(trim(n)) FROM unnest(string_to_array($1, ',')) n WHERE trim(n) <> ''
$$;

-- Schema version check (all three providers).
CREATE FUNCTION dbo.aspnet_CheckSchemaVersion("Feature" text, "CompatibleSchemaVersion" text, OUT "ReturnValue" integer) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    "ReturnValue" := CASE WHEN EXISTS (SELECT 1 FROM dbo."aspnet_SchemaVersions" v
        WHERE lower(v."Feature") = lower("Feature") AND v."CompatibleSchemaVersion" = "CompatibleSchemaVersion") THEN 0 ELSE 1 END;
END $$;

-- ---------------------------------------------------------------- membership

CREATE FUNCTION dbo.aspnet_Membership_CreateUser("ApplicationName" text, "UserName" text, "Password" text, "PasswordSalt" text,
    "Email" text, "PasswordQuestion" text, "PasswordAnswer" text, "IsApproved" boolean, "CurrentTimeUtc" timestamp,
    "CreateDate" timestamp, "UniqueEmail" boolean, "PasswordFormat" integer, INOUT "UserId" uuid, OUT "ReturnValue" integer)
LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE app uuid := dbo.aspnet_Applications_CreateApplication("ApplicationName");
        existing uuid := dbo.aspnet_UserId("ApplicationName", "UserName");
        never CONSTANT timestamp := '1754-01-01';
BEGIN
    IF existing IS NULL THEN
        IF "UserId" IS NULL THEN
            "UserId" := gen_random_uuid();
        ELSIF EXISTS (SELECT 1 FROM dbo."aspnet_Users" u WHERE u."UserId" = "UserId") THEN
            "ReturnValue" := 10;  -- duplicate provider user key
            RETURN;
        END IF;
        INSERT INTO dbo."aspnet_Users" VALUES (app, "UserId", "UserName", lower("UserName"), NULL, false, "CreateDate");
    ELSE
        IF EXISTS (SELECT 1 FROM dbo."aspnet_Membership" m WHERE m."UserId" = existing) THEN
            "ReturnValue" := 6;  -- duplicate user name
            RETURN;
        END IF;
        "UserId" := existing;
    END IF;
    IF "UniqueEmail" AND EXISTS (SELECT 1 FROM dbo."aspnet_Membership" m
            WHERE m."ApplicationId" = app AND m."LoweredEmail" = lower("Email")) THEN
        "ReturnValue" := 7;  -- duplicate email
        RETURN;
    END IF;
    INSERT INTO dbo."aspnet_Membership" ("ApplicationId", "UserId", "Password", "PasswordFormat", "PasswordSalt", "Email", "LoweredEmail",
        "PasswordQuestion", "PasswordAnswer", "IsApproved", "IsLockedOut", "CreateDate", "LastLoginDate", "LastPasswordChangedDate",
        "LastLockoutDate", "FailedPasswordAttemptCount", "FailedPasswordAttemptWindowStart", "FailedPasswordAnswerAttemptCount",
        "FailedPasswordAnswerAttemptWindowStart")
    VALUES (app, "UserId", "Password", "PasswordFormat", "PasswordSalt", "Email", lower("Email"), "PasswordQuestion", "PasswordAnswer",
        "IsApproved", false, "CreateDate", "CreateDate", "CreateDate", never, 0, never, 0, never);
    "ReturnValue" := 0;
END $$;

CREATE FUNCTION dbo.aspnet_Users_DeleteUser("ApplicationName" text, "UserName" text, "TablesToDeleteFrom" integer,
    OUT "NumTablesDeletedFrom" integer, OUT "ReturnValue" integer) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE id uuid := dbo.aspnet_UserId("ApplicationName", "UserName");
        n integer;
BEGIN
    "NumTablesDeletedFrom" := 0;
    "ReturnValue" := 0;
    IF id IS NULL THEN
        RETURN;
    END IF;
    IF "TablesToDeleteFrom" & 1 <> 0 THEN
        DELETE FROM dbo."aspnet_Membership" m WHERE m."UserId" = id;
        GET DIAGNOSTICS n = ROW_COUNT;
        IF n > 0 THEN "NumTablesDeletedFrom" := "NumTablesDeletedFrom" + 1; END IF;
    END IF;
    IF "TablesToDeleteFrom" & 2 <> 0 THEN
        DELETE FROM dbo."aspnet_UsersInRoles" r WHERE r."UserId" = id;
        GET DIAGNOSTICS n = ROW_COUNT;
        IF n > 0 THEN "NumTablesDeletedFrom" := "NumTablesDeletedFrom" + 1; END IF;
    END IF;
    IF "TablesToDeleteFrom" & 4 <> 0 THEN
        DELETE FROM dbo."aspnet_Profile" p WHERE p."UserId" = id;
        GET DIAGNOSTICS n = ROW_COUNT;
        IF n > 0 THEN "NumTablesDeletedFrom" := "NumTablesDeletedFrom" + 1; END IF;
    END IF;
    -- The user row goes once nothing refers to it any more.
    IF "TablesToDeleteFrom" & 7 = 7
        AND NOT EXISTS (SELECT 1 FROM dbo."aspnet_Membership" m WHERE m."UserId" = id)
        AND NOT EXISTS (SELECT 1 FROM dbo."aspnet_UsersInRoles" r WHERE r."UserId" = id)
        AND NOT EXISTS (SELECT 1 FROM dbo."aspnet_Profile" p WHERE p."UserId" = id) THEN
        DELETE FROM dbo."aspnet_Users" u WHERE u."UserId" = id;
        "NumTablesDeletedFrom" := "NumTablesDeletedFrom" + 1;
    END IF;
END $$;

-- The user columns that GetUser reads, after the user name (lists) or before it (by id).
CREATE FUNCTION dbo.aspnet_Membership_GetUserByName("UserName" text, "ApplicationName" text, "CurrentTimeUtc" timestamp, "UpdateLastActivity" boolean)
RETURNS TABLE ("Email" text, "PasswordQuestion" text, "Comment" text, "IsApproved" boolean, "CreateDate" timestamp, "LastLoginDate" timestamp,
    "LastActivityDate" timestamp, "LastPasswordChangedDate" timestamp, "UserId" uuid, "IsLockedOut" boolean, "LastLockoutDate" timestamp)
LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE id uuid := dbo.aspnet_MemberId("ApplicationName", "UserName");
BEGIN
    IF id IS NOT NULL AND "UpdateLastActivity" THEN
        UPDATE dbo."aspnet_Users" u SET "LastActivityDate" = "CurrentTimeUtc" WHERE u."UserId" = id;
    END IF;
    RETURN QUERY SELECT m."Email", m."PasswordQuestion", m."Comment", m."IsApproved", m."CreateDate", m."LastLoginDate", u."LastActivityDate",
        m."LastPasswordChangedDate", u."UserId", m."IsLockedOut", m."LastLockoutDate"
    FROM dbo."aspnet_Membership" m JOIN dbo."aspnet_Users" u ON u."UserId" = m."UserId" WHERE m."UserId" = id;
END $$;

CREATE FUNCTION dbo.aspnet_Membership_GetUserByUserId("UserId" uuid, "CurrentTimeUtc" timestamp, "UpdateLastActivity" boolean)
RETURNS TABLE ("Email" text, "PasswordQuestion" text, "Comment" text, "IsApproved" boolean, "CreateDate" timestamp, "LastLoginDate" timestamp,
    "LastActivityDate" timestamp, "LastPasswordChangedDate" timestamp, "UserName" text, "IsLockedOut" boolean, "LastLockoutDate" timestamp)
LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    IF "UpdateLastActivity" THEN
        UPDATE dbo."aspnet_Users" u SET "LastActivityDate" = "CurrentTimeUtc" WHERE u."UserId" = "UserId";
    END IF;
    RETURN QUERY SELECT m."Email", m."PasswordQuestion", m."Comment", m."IsApproved", m."CreateDate", m."LastLoginDate", u."LastActivityDate",
        m."LastPasswordChangedDate", u."UserName", m."IsLockedOut", m."LastLockoutDate"
    FROM dbo."aspnet_Membership" m JOIN dbo."aspnet_Users" u ON u."UserId" = m."UserId" WHERE m."UserId" = "UserId";
END $$;

CREATE FUNCTION dbo.aspnet_Membership_GetUserByEmail("ApplicationName" text, "Email" text) RETURNS TABLE ("UserName" text) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    RETURN QUERY SELECT u."UserName" FROM dbo."aspnet_Membership" m JOIN dbo."aspnet_Users" u ON u."UserId" = m."UserId"
    WHERE m."ApplicationId" = dbo.aspnet_AppId("ApplicationName")
      AND (m."LoweredEmail" = lower("Email") OR ("Email" IS NULL AND m."Email" IS NULL))
    ORDER BY u."LoweredUserName" LIMIT 1;
END $$;

-- One page of users whose lowered name / email is LIKE the pattern (NULL: all users); "ReturnValue" is the
-- number of all matching users.
CREATE FUNCTION dbo.aspnet_Membership_Page(app text, name_like text, email_like text, page_index integer, page_size integer)
RETURNS SETOF dbo."aspnet_MembershipUser" LANGUAGE sql STABLE AS $$
    SELECT u."UserName", m."Email", m."PasswordQuestion", m."Comment", m."IsApproved", m."CreateDate", m."LastLoginDate", u."LastActivityDate",
        m."LastPasswordChangedDate", u."UserId", m."IsLockedOut", m."LastLockoutDate", (count(*) OVER ())::integer
    FROM dbo."aspnet_Membership" m JOIN dbo."aspnet_Users" u ON u."UserId" = m."UserId"
    WHERE m."ApplicationId" = dbo.aspnet_AppId($1)
      AND ($2 IS NULL OR u."LoweredUserName" LIKE lower($2))
      AND ($3 IS NULL OR m."LoweredEmail" LIKE lower($3))
    ORDER BY u."LoweredUserName"
    OFFSET $4::bigint * $5 LIMIT $5
$$;

CREATE FUNCTION dbo.aspnet_Membership_GetAllUsers("ApplicationName" text, "PageIndex" integer, "PageSize" integer)
RETURNS SETOF dbo."aspnet_MembershipUser" LANGUAGE sql STABLE AS $$
    SELECT * FROM dbo.aspnet_Membership_Page($1, NULL, NULL, $2, $3)
$$;

CREATE FUNCTION dbo.aspnet_Membership_FindUsersByName("PageIndex" integer, "PageSize" integer, "UserNameToMatch" text, "ApplicationName" text)
RETURNS SETOF dbo."aspnet_MembershipUser" LANGUAGE sql STABLE AS $$
    SELECT * FROM dbo.aspnet_Membership_Page($4, $3, NULL, $1, $2)
$$;

CREATE FUNCTION dbo.aspnet_Membership_FindUsersByEmail("PageIndex" integer, "PageSize" integer, "EmailToMatch" text, "ApplicationName" text)
RETURNS SETOF dbo."aspnet_MembershipUser" LANGUAGE sql STABLE AS $$
    SELECT * FROM dbo.aspnet_Membership_Page($4, NULL, $3, $1, $2)
$$;

-- The provider sends the time as text here.
CREATE FUNCTION dbo.aspnet_Membership_GetNumberOfUsersOnline("CurrentTimeUtc" text, "ApplicationName" text, "MinutesSinceLastInActive" integer,
    OUT "ReturnValue" integer) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE now_utc timestamp;
BEGIN
    BEGIN
        now_utc := "CurrentTimeUtc"::timestamp;
    EXCEPTION WHEN others THEN
        now_utc := now() AT TIME ZONE 'utc';
    END;
    SELECT count(*) INTO "ReturnValue" FROM dbo."aspnet_Membership" m JOIN dbo."aspnet_Users" u ON u."UserId" = m."UserId"
    WHERE m."ApplicationId" = dbo.aspnet_AppId("ApplicationName")
      AND u."LastActivityDate" > now_utc - make_interval(mins => "MinutesSinceLastInActive");
END $$;

CREATE FUNCTION dbo.aspnet_Membership_GetPasswordWithFormat("ApplicationName" text, "UserName" text, "UpdateLastLoginActivityDate" boolean,
    "CurrentTimeUtc" timestamp)
RETURNS TABLE ("Password" text, "PasswordFormat" integer, "PasswordSalt" text, "FailedPasswordAttemptCount" integer,
    "FailedPasswordAnswerAttemptCount" integer, "IsApproved" boolean, "LastLoginDate" timestamp, "LastActivityDate" timestamp, "ReturnValue" integer)
LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE id uuid := dbo.aspnet_MemberId("ApplicationName", "UserName");
BEGIN
    IF id IS NULL OR (SELECT m."IsLockedOut" FROM dbo."aspnet_Membership" m WHERE m."UserId" = id) THEN
        RETURN;  -- not found / locked out: no row
    END IF;
    IF "UpdateLastLoginActivityDate" AND (SELECT m."IsApproved" FROM dbo."aspnet_Membership" m WHERE m."UserId" = id) THEN
        UPDATE dbo."aspnet_Membership" m SET "LastLoginDate" = "CurrentTimeUtc" WHERE m."UserId" = id;
        UPDATE dbo."aspnet_Users" u SET "LastActivityDate" = "CurrentTimeUtc" WHERE u."UserId" = id;
    END IF;
    RETURN QUERY SELECT m."Password", m."PasswordFormat", m."PasswordSalt", m."FailedPasswordAttemptCount", m."FailedPasswordAnswerAttemptCount",
        m."IsApproved", m."LastLoginDate", u."LastActivityDate", 0
    FROM dbo."aspnet_Membership" m JOIN dbo."aspnet_Users" u ON u."UserId" = m."UserId" WHERE m."UserId" = id;
END $$;

-- A password answer is checked when the caller gives one and the user has one.
-- Counts a wrong password answer within the attempt window and locks the user at the maximum.
CREATE FUNCTION dbo.aspnet_Membership_WrongAnswer(id uuid, now_utc timestamp, max_attempts integer, window_minutes integer) RETURNS void LANGUAGE sql AS $$
    UPDATE dbo."aspnet_Membership" m SET
        "FailedPasswordAnswerAttemptCount" = c.n,
        "FailedPasswordAnswerAttemptWindowStart" = now_utc,
        "IsLockedOut" = c.n >= max_attempts,
        "LastLockoutDate" = CASE WHEN c.n >= max_attempts THEN now_utc ELSE m."LastLockoutDate" END
    FROM (SELECT CASE WHEN now_utc > x."FailedPasswordAnswerAttemptWindowStart" + make_interval(mins => window_minutes) THEN 1
                      ELSE x."FailedPasswordAnswerAttemptCount" + 1 END AS n
          FROM dbo."aspnet_Membership" x WHERE x."UserId" = id) c
    WHERE m."UserId" = id
$$;

CREATE FUNCTION dbo.aspnet_Membership_GetPassword("ApplicationName" text, "UserName" text, "MaxInvalidPasswordAttempts" integer,
    "PasswordAttemptWindow" integer, "CurrentTimeUtc" timestamp, "PasswordAnswer" text)
RETURNS TABLE ("Password" text, "PasswordFormat" integer, "ReturnValue" integer) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE id uuid := dbo.aspnet_MemberId("ApplicationName", "UserName");
        member dbo."aspnet_Membership";
BEGIN
    SELECT * INTO member FROM dbo."aspnet_Membership" m WHERE m."UserId" = id;
    IF id IS NULL THEN
        RETURN QUERY SELECT NULL::text, NULL::integer, 1;
    ELSIF member."IsLockedOut" THEN
        RETURN QUERY SELECT NULL::text, NULL::integer, 99;
    ELSIF "PasswordAnswer" IS NOT NULL AND member."PasswordAnswer" <> '' AND member."PasswordAnswer" <> "PasswordAnswer" THEN
        PERFORM dbo.aspnet_Membership_WrongAnswer(id, "CurrentTimeUtc", "MaxInvalidPasswordAttempts", "PasswordAttemptWindow");
        RETURN QUERY SELECT NULL::text, NULL::integer, 3;
    ELSE
        UPDATE dbo."aspnet_Membership" m SET "FailedPasswordAnswerAttemptCount" = 0, "FailedPasswordAnswerAttemptWindowStart" = '1754-01-01'
            WHERE m."UserId" = id AND m."FailedPasswordAnswerAttemptCount" > 0;
        RETURN QUERY SELECT member."Password", member."PasswordFormat", 0;
    END IF;
END $$;

CREATE FUNCTION dbo.aspnet_Membership_SetPassword("ApplicationName" text, "UserName" text, "NewPassword" text, "PasswordFormat" integer,
    "PasswordSalt" text, "CurrentTimeUtc" timestamp, OUT "ReturnValue" integer) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE id uuid := dbo.aspnet_MemberId("ApplicationName", "UserName");
BEGIN
    IF id IS NULL THEN
        "ReturnValue" := 1;
        RETURN;
    END IF;
    UPDATE dbo."aspnet_Membership" m SET "Password" = "NewPassword", "PasswordFormat" = "PasswordFormat", "PasswordSalt" = "PasswordSalt",
        "LastPasswordChangedDate" = "CurrentTimeUtc" WHERE m."UserId" = id;
    "ReturnValue" := 0;
END $$;

CREATE FUNCTION dbo.aspnet_Membership_ResetPassword("ApplicationName" text, "UserName" text, "NewPassword" text, "MaxInvalidPasswordAttempts" integer,
    "PasswordAttemptWindow" integer, "PasswordSalt" text, "CurrentTimeUtc" timestamp, "PasswordFormat" integer, "PasswordAnswer" text,
    OUT "ReturnValue" integer) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE id uuid := dbo.aspnet_MemberId("ApplicationName", "UserName");
        member dbo."aspnet_Membership";
BEGIN
    SELECT * INTO member FROM dbo."aspnet_Membership" m WHERE m."UserId" = id;
    IF id IS NULL THEN
        "ReturnValue" := 1;
    ELSIF member."IsLockedOut" THEN
        "ReturnValue" := 99;
    ELSIF "PasswordAnswer" IS NOT NULL AND member."PasswordAnswer" <> '' AND member."PasswordAnswer" <> "PasswordAnswer" THEN
        PERFORM dbo.aspnet_Membership_WrongAnswer(id, "CurrentTimeUtc", "MaxInvalidPasswordAttempts", "PasswordAttemptWindow");
        "ReturnValue" := 3;
    ELSE
        UPDATE dbo."aspnet_Membership" m SET "Password" = "NewPassword", "PasswordFormat" = "PasswordFormat", "PasswordSalt" = "PasswordSalt",
            "LastPasswordChangedDate" = "CurrentTimeUtc", "FailedPasswordAnswerAttemptCount" = 0,
            "FailedPasswordAnswerAttemptWindowStart" = '1754-01-01'
        WHERE m."UserId" = id;
        "ReturnValue" := 0;
    END IF;
END $$;

CREATE FUNCTION dbo.aspnet_Membership_ChangePasswordQuestionAndAnswer("ApplicationName" text, "UserName" text, "NewPasswordQuestion" text,
    "NewPasswordAnswer" text, OUT "ReturnValue" integer) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE id uuid := dbo.aspnet_MemberId("ApplicationName", "UserName");
BEGIN
    IF id IS NULL THEN
        "ReturnValue" := 1;
        RETURN;
    END IF;
    UPDATE dbo."aspnet_Membership" m SET "PasswordQuestion" = "NewPasswordQuestion", "PasswordAnswer" = "NewPasswordAnswer" WHERE m."UserId" = id;
    "ReturnValue" := 0;
END $$;

CREATE FUNCTION dbo.aspnet_Membership_UpdateUser("ApplicationName" text, "UserName" text, "Email" text, "Comment" text, "IsApproved" boolean,
    "LastLoginDate" timestamp, "LastActivityDate" timestamp, "UniqueEmail" boolean, "CurrentTimeUtc" timestamp, OUT "ReturnValue" integer)
LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE id uuid := dbo.aspnet_MemberId("ApplicationName", "UserName");
BEGIN
    IF id IS NULL THEN
        "ReturnValue" := 1;
        RETURN;
    END IF;
    IF "UniqueEmail" AND EXISTS (SELECT 1 FROM dbo."aspnet_Membership" m
            WHERE m."ApplicationId" = dbo.aspnet_AppId("ApplicationName") AND m."UserId" <> id AND m."LoweredEmail" = lower("Email")) THEN
        "ReturnValue" := 7;
        RETURN;
    END IF;
    UPDATE dbo."aspnet_Users" u SET "LastActivityDate" = "LastActivityDate" WHERE u."UserId" = id;
    UPDATE dbo."aspnet_Membership" m SET "Email" = "Email", "LoweredEmail" = lower("Email"), "Comment" = "Comment", "IsApproved" = "IsApproved",
        "LastLoginDate" = "LastLoginDate" WHERE m."UserId" = id;
    "ReturnValue" := 0;
END $$;

CREATE FUNCTION dbo.aspnet_Membership_UnlockUser("ApplicationName" text, "UserName" text, OUT "ReturnValue" integer) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE id uuid := dbo.aspnet_MemberId("ApplicationName", "UserName");
BEGIN
    IF id IS NULL THEN
        "ReturnValue" := 1;
        RETURN;
    END IF;
    UPDATE dbo."aspnet_Membership" m SET "IsLockedOut" = false, "FailedPasswordAttemptCount" = 0, "FailedPasswordAttemptWindowStart" = '1754-01-01',
        "FailedPasswordAnswerAttemptCount" = 0, "FailedPasswordAnswerAttemptWindowStart" = '1754-01-01', "LastLockoutDate" = '1754-01-01'
    WHERE m."UserId" = id;
    "ReturnValue" := 0;
END $$;

-- After a password check: a wrong one counts within the attempt window and locks the user at the maximum;
-- a right one clears the counters and, when asked, records the login.
CREATE FUNCTION dbo.aspnet_Membership_UpdateUserInfo("ApplicationName" text, "UserName" text, "IsPasswordCorrect" boolean,
    "UpdateLastLoginActivityDate" boolean, "MaxInvalidPasswordAttempts" integer, "PasswordAttemptWindow" integer, "CurrentTimeUtc" timestamp,
    "LastLoginDate" timestamp, "LastActivityDate" timestamp, OUT "ReturnValue" integer) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE id uuid := dbo.aspnet_MemberId("ApplicationName", "UserName");
        member dbo."aspnet_Membership";
        failed integer;
BEGIN
    SELECT * INTO member FROM dbo."aspnet_Membership" m WHERE m."UserId" = id FOR UPDATE;
    IF id IS NULL THEN
        "ReturnValue" := 1;
        RETURN;
    END IF;
    IF member."IsLockedOut" THEN
        "ReturnValue" := 2;
        RETURN;
    END IF;
    IF NOT "IsPasswordCorrect" THEN
        failed := CASE WHEN "CurrentTimeUtc" > member."FailedPasswordAttemptWindowStart" + make_interval(mins => "PasswordAttemptWindow")
                       THEN 1 ELSE member."FailedPasswordAttemptCount" + 1 END;
        UPDATE dbo."aspnet_Membership" m SET "FailedPasswordAttemptCount" = failed, "FailedPasswordAttemptWindowStart" = "CurrentTimeUtc",
            "IsLockedOut" = failed >= "MaxInvalidPasswordAttempts",
            "LastLockoutDate" = CASE WHEN failed >= "MaxInvalidPasswordAttempts" THEN "CurrentTimeUtc" ELSE m."LastLockoutDate" END
        WHERE m."UserId" = id;
    ELSE
        UPDATE dbo."aspnet_Membership" m SET "FailedPasswordAttemptCount" = 0, "FailedPasswordAttemptWindowStart" = '1754-01-01',
            "FailedPasswordAnswerAttemptCount" = 0, "FailedPasswordAnswerAttemptWindowStart" = '1754-01-01'
        WHERE m."UserId" = id AND (m."FailedPasswordAttemptCount" > 0 OR m."FailedPasswordAnswerAttemptCount" > 0);
        IF "UpdateLastLoginActivityDate" THEN
            UPDATE dbo."aspnet_Membership" m SET "LastLoginDate" = "LastLoginDate" WHERE m."UserId" = id;
            UPDATE dbo."aspnet_Users" u SET "LastActivityDate" = "LastActivityDate" WHERE u."UserId" = id;
        END IF;
    END IF;
    "ReturnValue" := 0;
END $$;

-- ---------------------------------------------------------------- roles

CREATE FUNCTION dbo.aspnet_RoleId(text, text) RETURNS uuid LANGUAGE sql STABLE AS $$
    SELECT r."RoleId" FROM dbo."aspnet_Roles" r WHERE r."ApplicationId" = dbo.aspnet_AppId($1) AND r."LoweredRoleName" = lower($2)
$$;

CREATE FUNCTION dbo.aspnet_Roles_CreateRole("ApplicationName" text, "RoleName" text, OUT "ReturnValue" integer) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE app uuid := dbo.aspnet_Applications_CreateApplication("ApplicationName");
BEGIN
    IF dbo.aspnet_RoleId("ApplicationName", "RoleName") IS NOT NULL THEN
        "ReturnValue" := 1;
        RETURN;
    END IF;
    INSERT INTO dbo."aspnet_Roles" VALUES (app, gen_random_uuid(), "RoleName", lower("RoleName"), NULL);
    "ReturnValue" := 0;
END $$;

CREATE FUNCTION dbo.aspnet_Roles_DeleteRole("ApplicationName" text, "RoleName" text, "DeleteOnlyIfRoleIsEmpty" boolean, OUT "ReturnValue" integer)
LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE id uuid := dbo.aspnet_RoleId("ApplicationName", "RoleName");
BEGIN
    IF id IS NULL THEN
        "ReturnValue" := 1;
        RETURN;
    END IF;
    IF "DeleteOnlyIfRoleIsEmpty" AND EXISTS (SELECT 1 FROM dbo."aspnet_UsersInRoles" ur WHERE ur."RoleId" = id) THEN
        "ReturnValue" := 2;
        RETURN;
    END IF;
    DELETE FROM dbo."aspnet_UsersInRoles" ur WHERE ur."RoleId" = id;
    DELETE FROM dbo."aspnet_Roles" r WHERE r."RoleId" = id;
    "ReturnValue" := 0;
END $$;

CREATE FUNCTION dbo.aspnet_Roles_RoleExists("ApplicationName" text, "RoleName" text, OUT "ReturnValue" integer) LANGUAGE sql STABLE AS $$
    SELECT CASE WHEN dbo.aspnet_RoleId($1, $2) IS NULL THEN 0 ELSE 1 END
$$;

CREATE FUNCTION dbo.aspnet_Roles_GetAllRoles("ApplicationName" text) RETURNS TABLE ("RoleName" text) LANGUAGE sql STABLE AS $$
    SELECT r."RoleName" FROM dbo."aspnet_Roles" r WHERE r."ApplicationId" = dbo.aspnet_AppId($1) ORDER BY r."RoleName"
$$;

CREATE FUNCTION dbo.aspnet_UsersInRoles_IsUserInRole("RoleName" text, "UserName" text, "ApplicationName" text, OUT "ReturnValue" integer)
LANGUAGE sql STABLE AS $$
    SELECT CASE WHEN dbo.aspnet_UserId($3, $2) IS NULL THEN 2
                WHEN dbo.aspnet_RoleId($3, $1) IS NULL THEN 3
                WHEN EXISTS (SELECT 1 FROM dbo."aspnet_UsersInRoles" ur
                             WHERE ur."UserId" = dbo.aspnet_UserId($3, $2) AND ur."RoleId" = dbo.aspnet_RoleId($3, $1)) THEN 1
                ELSE 0 END
$$;

CREATE FUNCTION dbo.aspnet_UsersInRoles_GetRolesForUser("UserName" text, "ApplicationName" text) RETURNS TABLE ("RoleName" text)
LANGUAGE sql STABLE AS $$
    SELECT r."RoleName" FROM dbo."aspnet_UsersInRoles" ur JOIN dbo."aspnet_Roles" r ON r."RoleId" = ur."RoleId"
    WHERE ur."UserId" = dbo.aspnet_UserId($2, $1) ORDER BY r."RoleName"
$$;

CREATE FUNCTION dbo.aspnet_UsersInRoles_GetUsersInRoles("RoleName" text, "ApplicationName" text) RETURNS TABLE ("UserName" text)
LANGUAGE sql STABLE AS $$
    SELECT u."UserName" FROM dbo."aspnet_UsersInRoles" ur JOIN dbo."aspnet_Users" u ON u."UserId" = ur."UserId"
    WHERE ur."RoleId" = dbo.aspnet_RoleId($2, $1) ORDER BY u."UserName"
$$;

CREATE FUNCTION dbo.aspnet_UsersInRoles_FindUsersInRole("ApplicationName" text, "RoleName" text, "UsernameToMatch" text)
RETURNS TABLE ("UserName" text) LANGUAGE sql STABLE AS $$
    SELECT u."UserName" FROM dbo."aspnet_UsersInRoles" ur JOIN dbo."aspnet_Users" u ON u."UserId" = ur."UserId"
    WHERE ur."RoleId" = dbo.aspnet_RoleId($1, $2) AND u."LoweredUserName" LIKE lower($3) ORDER BY u."UserName"
$$;

-- Every user with every role; users not yet known are created, as SQL Server's procedure does.
CREATE FUNCTION dbo.aspnet_UsersInRoles_AddUsersToRoles("RoleNames" text, "UserNames" text, "ApplicationName" text, "CurrentTimeUtc" timestamp,
    OUT "ReturnValue" integer) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE app uuid := dbo.aspnet_Applications_CreateApplication("ApplicationName");
        name text;
BEGIN
    IF EXISTS (SELECT 1 FROM dbo.aspnet_Names("RoleNames") n WHERE dbo.aspnet_RoleId("ApplicationName", n) IS NULL) THEN
        "ReturnValue" := 2;
        RETURN;
    END IF;
    FOR name IN SELECT trim(n) FROM unnest(string_to_array("UserNames", ',')) n WHERE trim(n) <> '' LOOP
        IF dbo.aspnet_UserId("ApplicationName", name) IS NULL THEN
            PERFORM dbo.aspnet_Users_CreateUser(app, name, false, "CurrentTimeUtc");
        END IF;
    END LOOP;
    IF EXISTS (SELECT 1 FROM dbo.aspnet_Names("UserNames") un, dbo.aspnet_Names("RoleNames") rn, dbo."aspnet_UsersInRoles" ur
               WHERE ur."UserId" = dbo.aspnet_UserId("ApplicationName", un) AND ur."RoleId" = dbo.aspnet_RoleId("ApplicationName", rn)) THEN
        "ReturnValue" := 3;
        RETURN;
    END IF;
    INSERT INTO dbo."aspnet_UsersInRoles"
    SELECT dbo.aspnet_UserId("ApplicationName", un), dbo.aspnet_RoleId("ApplicationName", rn)
    FROM dbo.aspnet_Names("UserNames") un, dbo.aspnet_Names("RoleNames") rn;
    "ReturnValue" := 0;
END $$;

CREATE FUNCTION dbo.aspnet_UsersInRoles_RemoveUsersFromRoles("UserNames" text, "RoleNames" text, "ApplicationName" text, OUT "ReturnValue" integer)
LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    IF EXISTS (SELECT 1 FROM dbo.aspnet_Names("UserNames") n WHERE dbo.aspnet_UserId("ApplicationName", n) IS NULL) THEN
        "ReturnValue" := 1;
    ELSIF EXISTS (SELECT 1 FROM dbo.aspnet_Names("RoleNames") n WHERE dbo.aspnet_RoleId("ApplicationName", n) IS NULL) THEN
        "ReturnValue" := 2;
    ELSIF EXISTS (SELECT 1 FROM dbo.aspnet_Names("UserNames") un, dbo.aspnet_Names("RoleNames") rn
                  WHERE NOT EXISTS (SELECT 1 FROM dbo."aspnet_UsersInRoles" ur
                      WHERE ur."UserId" = dbo.aspnet_UserId("ApplicationName", un) AND ur."RoleId" = dbo.aspnet_RoleId("ApplicationName", rn))) THEN
        "ReturnValue" := 3;
    ELSE
        DELETE FROM dbo."aspnet_UsersInRoles" ur USING dbo.aspnet_Names("UserNames") un, dbo.aspnet_Names("RoleNames") rn
        WHERE ur."UserId" = dbo.aspnet_UserId("ApplicationName", un) AND ur."RoleId" = dbo.aspnet_RoleId("ApplicationName", rn);
        "ReturnValue" := 0;
    END IF;
END $$;

-- ---------------------------------------------------------------- profiles

-- Profile authentication option: 0 anonymous users, 1 authenticated users, 2 all.
CREATE FUNCTION dbo.aspnet_Profile_Matches(anonymous boolean, option integer) RETURNS boolean LANGUAGE sql IMMUTABLE AS $$
    SELECT $2 = 2 OR ($2 = 0 AND $1) OR ($2 = 1 AND NOT $1)
$$;

CREATE FUNCTION dbo.aspnet_Profile_GetProperties("ApplicationName" text, "UserName" text, "CurrentTimeUtc" timestamp)
RETURNS TABLE ("PropertyNames" text, "PropertyValuesString" text, "PropertyValuesBinary" bytea) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE id uuid := dbo.aspnet_UserId("ApplicationName", "UserName");
BEGIN
    IF id IS NULL THEN
        RETURN;
    END IF;
    UPDATE dbo."aspnet_Users" u SET "LastActivityDate" = "CurrentTimeUtc" WHERE u."UserId" = id;
    RETURN QUERY SELECT p."PropertyNames", p."PropertyValuesString", p."PropertyValuesBinary" FROM dbo."aspnet_Profile" p WHERE p."UserId" = id;
END $$;

CREATE FUNCTION dbo.aspnet_Profile_SetProperties("ApplicationName" text, "PropertyNames" text, "PropertyValuesString" text,
    "PropertyValuesBinary" bytea, "UserName" text, "IsUserAnonymous" boolean, "CurrentTimeUtc" timestamp, OUT "ReturnValue" integer)
LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE app uuid := dbo.aspnet_Applications_CreateApplication("ApplicationName");
        id uuid := dbo.aspnet_UserId("ApplicationName", "UserName");
BEGIN
    IF id IS NULL THEN
        id := dbo.aspnet_Users_CreateUser(app, "UserName", "IsUserAnonymous", "CurrentTimeUtc");
    ELSE
        UPDATE dbo."aspnet_Users" u SET "LastActivityDate" = "CurrentTimeUtc" WHERE u."UserId" = id;
    END IF;
    UPDATE dbo."aspnet_Profile" p SET "PropertyNames" = "PropertyNames", "PropertyValuesString" = "PropertyValuesString",
        "PropertyValuesBinary" = coalesce("PropertyValuesBinary", ''::bytea), "LastUpdatedDate" = "CurrentTimeUtc"
    WHERE p."UserId" = id;
    IF NOT FOUND THEN
        INSERT INTO dbo."aspnet_Profile" VALUES (id, "PropertyNames", "PropertyValuesString", coalesce("PropertyValuesBinary", ''::bytea), "CurrentTimeUtc");
    END IF;
    "ReturnValue" := 0;
END $$;

-- The profiles of the application for an option, optionally inactive since a date / with a name LIKE a pattern.
CREATE FUNCTION dbo.aspnet_Profile_Select(app text, option integer, inactive_since timestamp, name_like text)
RETURNS TABLE (id uuid, "UserName" text, "IsAnonymous" boolean, "LastActivityDate" timestamp, "LastUpdatedDate" timestamp, "Size" integer)
LANGUAGE sql STABLE AS $$
    SELECT u."UserId", u."UserName", u."IsAnonymous", u."LastActivityDate", p."LastUpdatedDate",
        (length(p."PropertyNames") + length(p."PropertyValuesString") + length(p."PropertyValuesBinary"))::integer
    FROM dbo."aspnet_Profile" p JOIN dbo."aspnet_Users" u ON u."UserId" = p."UserId"
    WHERE u."ApplicationId" = dbo.aspnet_AppId($1) AND dbo.aspnet_Profile_Matches(u."IsAnonymous", $2)
      AND ($3 IS NULL OR u."LastActivityDate" <= $3) AND ($4 IS NULL OR u."LoweredUserName" LIKE lower($4))
$$;

CREATE FUNCTION dbo.aspnet_Profile_GetProfiles("ApplicationName" text, "ProfileAuthOptions" integer, "PageIndex" integer, "PageSize" integer,
    "UserNameToMatch" text, "InactiveSinceDate" timestamp)
RETURNS TABLE ("UserName" text, "IsAnonymous" boolean, "LastActivityDate" timestamp, "LastUpdatedDate" timestamp, "Size" integer)
LANGUAGE sql STABLE AS $$
    SELECT s."UserName", s."IsAnonymous", s."LastActivityDate", s."LastUpdatedDate", s."Size"
    FROM dbo.aspnet_Profile_Select($1, $2, $6, $5) s ORDER BY s."UserName" OFFSET $3::bigint * $4 LIMIT $4
$$;

CREATE FUNCTION dbo.aspnet_Profile_GetNumberOfInactiveProfiles("ApplicationName" text, "ProfileAuthOptions" integer, "InactiveSinceDate" timestamp)
RETURNS TABLE ("Count" integer) LANGUAGE sql STABLE AS $$
    SELECT count(*)::integer FROM dbo.aspnet_Profile_Select($1, $2, $3, NULL)
$$;

CREATE FUNCTION dbo.aspnet_Profile_DeleteInactiveProfiles("ApplicationName" text, "ProfileAuthOptions" integer, "InactiveSinceDate" timestamp,
    OUT "ReturnValue" integer) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    DELETE FROM dbo."aspnet_Profile" p USING dbo.aspnet_Profile_Select("ApplicationName", "ProfileAuthOptions", "InactiveSinceDate", NULL) s
    WHERE p."UserId" = s.id;
    GET DIAGNOSTICS "ReturnValue" = ROW_COUNT;
END $$;

CREATE FUNCTION dbo.aspnet_Profile_DeleteProfiles("ApplicationName" text, "UserNames" text, OUT "ReturnValue" integer) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
    DELETE FROM dbo."aspnet_Profile" p USING dbo.aspnet_Names("UserNames") n WHERE p."UserId" = dbo.aspnet_UserId("ApplicationName", n);
    GET DIAGNOSTICS "ReturnValue" = ROW_COUNT;
END $$;
