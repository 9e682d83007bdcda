-- The ASP.NET membership and role store in IVISDM: the tables, and the stored procedures that
-- SqlMembershipProvider and SqlRoleProvider (the web app's Membership and Roles, 097's
-- DMCustomSqlRoleProvider) call for what the code uses: create, find, list, update, validate and
-- delete users, set passwords, unlock users, and create, list and delete roles and the users in them. Written from
-- the providers' calls (parameters, result columns, return codes). Applied by Database/apply.sh.
USE IVISDM;
GO
CREATE TABLE [dbo].[aspnet_SchemaVersions] (
    [Feature] nvarchar(128) NOT NULL,
    [CompatibleSchemaVersion] nvarchar(128) NOT NULL,
    [IsCurrentVersion] bit NOT NULL,
    PRIMARY KEY ([Feature], [CompatibleSchemaVersion])
);
GO
CREATE TABLE [dbo].[aspnet_Applications] (
    [ApplicationId] uniqueidentifier NOT NULL DEFAULT NEWID() PRIMARY KEY,
    [ApplicationName] nvarchar(256) NOT NULL,
    [LoweredApplicationName] nvarchar(256) NOT NULL,
    [Description] nvarchar(256) NULL
);
GO
CREATE TABLE [dbo].[aspnet_Users] (
    [UserId] uniqueidentifier NOT NULL DEFAULT NEWID() PRIMARY KEY,
    [ApplicationId] uniqueidentifier NOT NULL,
    [UserName] nvarchar(256) NOT NULL,
    [LoweredUserName] nvarchar(256) NOT NULL,
    [MobileAlias] nvarchar(16) NULL,
    [IsAnonymous] bit NOT NULL DEFAULT 0,
    [LastActivityDate] datetime NOT NULL
);
GO
CREATE TABLE [dbo].[aspnet_Membership] (
    [UserId] uniqueidentifier NOT NULL PRIMARY KEY,
    [ApplicationId] uniqueidentifier NOT NULL,
    [Password] nvarchar(128) NOT NULL,
    [PasswordFormat] int NOT NULL DEFAULT 0,
    [PasswordSalt] nvarchar(128) NOT NULL,
    [MobilePIN] nvarchar(16) NULL,
    [Email] nvarchar(256) NULL,
    [LoweredEmail] nvarchar(256) NULL,
    [PasswordQuestion] nvarchar(256) NULL,
    [PasswordAnswer] nvarchar(128) NULL,
    [IsApproved] bit NOT NULL,
    [IsLockedOut] bit NOT NULL,
    [CreateDate] datetime NOT NULL,
    [LastLoginDate] datetime NOT NULL,
    [LastPasswordChangedDate] datetime NOT NULL,
    [LastLockoutDate] datetime NOT NULL,
    [FailedPasswordAttemptCount] int NOT NULL,
    [FailedPasswordAttemptWindowStart] datetime NOT NULL,
    [FailedPasswordAnswerAttemptCount] int NOT NULL,
    [FailedPasswordAnswerAttemptWindowStart] datetime NOT NULL,
    [Comment] nvarchar(max) NULL
);
GO
CREATE TABLE [dbo].[aspnet_Roles] (
    [RoleId] uniqueidentifier NOT NULL DEFAULT NEWID() PRIMARY KEY,
    [ApplicationId] uniqueidentifier NOT NULL,
    [RoleName] nvarchar(256) NOT NULL,
    [LoweredRoleName] nvarchar(256) NOT NULL,
    [Description] nvarchar(256) NULL
);
GO
CREATE TABLE [dbo].[aspnet_UsersInRoles] (
    [UserId] uniqueidentifier NOT NULL,
    [RoleId] uniqueidentifier NOT NULL,
    PRIMARY KEY ([UserId], [RoleId])
);
GO
INSERT INTO [dbo].[aspnet_SchemaVersions] ([Feature], [CompatibleSchemaVersion], [IsCurrentVersion])
VALUES ('common', '1', 1), ('membership', '1', 1), ('role manager', '1', 1);
GO
CREATE VIEW [dbo].[vw_aspnet_Users] AS
SELECT [ApplicationId], [UserId], [UserName], [LoweredUserName], [MobileAlias], [IsAnonymous], [LastActivityDate]
FROM [dbo].[aspnet_Users];
GO
CREATE VIEW [dbo].[vw_aspnet_MembershipUsers] AS
SELECT m.[UserId], m.[PasswordFormat], m.[MobilePIN], m.[Email], m.[LoweredEmail], m.[PasswordQuestion], m.[PasswordAnswer],
       m.[IsApproved], m.[IsLockedOut], m.[CreateDate], m.[LastLoginDate], m.[LastPasswordChangedDate], m.[LastLockoutDate],
       m.[FailedPasswordAttemptCount], m.[FailedPasswordAttemptWindowStart], m.[FailedPasswordAnswerAttemptCount],
       m.[FailedPasswordAnswerAttemptWindowStart], m.[Comment], u.[ApplicationId], u.[UserName], u.[MobileAlias], u.[IsAnonymous],
       u.[LastActivityDate]
FROM [dbo].[aspnet_Membership] m JOIN [dbo].[aspnet_Users] u ON u.[UserId] = m.[UserId];
GO
-- 0 when the store has the feature at the version the provider asks for
CREATE PROCEDURE [dbo].[aspnet_CheckSchemaVersion]
    @Feature nvarchar(128),
    @CompatibleSchemaVersion nvarchar(128)
AS
BEGIN
    IF EXISTS (SELECT * FROM [dbo].[aspnet_SchemaVersions] WHERE [Feature] = LOWER(@Feature) AND [CompatibleSchemaVersion] = @CompatibleSchemaVersion)
        RETURN 0
    RETURN 1
END
GO
-- adds the application of that name when the store has none yet
CREATE PROCEDURE [dbo].[aspnet_Applications_Create]
    @ApplicationName nvarchar(256)
AS
BEGIN
    DECLARE @LoweredApplicationName nvarchar(256)
    SET @LoweredApplicationName = LOWER(@ApplicationName)
    IF NOT EXISTS (SELECT * FROM [dbo].[aspnet_Applications] WHERE [LoweredApplicationName] = @LoweredApplicationName)
        INSERT INTO [dbo].[aspnet_Applications] ([ApplicationName], [LoweredApplicationName]) VALUES (@ApplicationName, @LoweredApplicationName)
    RETURN 0
END
GO
-- status as MembershipCreateStatus: 0 created, 6 name taken, 7 e-mail taken, 10 key taken
CREATE PROCEDURE [dbo].[aspnet_Membership_CreateUser]
    @ApplicationName nvarchar(256),
    @UserName nvarchar(256),
    @Password nvarchar(128),
    @PasswordSalt nvarchar(128),
    @Email nvarchar(256),
    @PasswordQuestion nvarchar(256),
    @PasswordAnswer nvarchar(128),
    @IsApproved bit,
    @CurrentTimeUtc datetime,
    @CreateDate datetime = NULL,
    @UniqueEmail int = 0,
    @PasswordFormat int = 0,
    @UserId uniqueidentifier OUTPUT
AS
BEGIN
    DECLARE @ApplicationId uniqueidentifier
    DECLARE @ExistingId uniqueidentifier
    SET @ApplicationId = NULL
    SET @ExistingId = NULL
    DECLARE @LoweredUserName nvarchar(256)
    DECLARE @LoweredEmail nvarchar(256)
    SET @LoweredUserName = LOWER(@UserName)
    SET @LoweredEmail = LOWER(@Email)
    IF @CreateDate IS NULL
        SET @CreateDate = @CurrentTimeUtc
    IF NOT EXISTS (SELECT * FROM [dbo].[aspnet_Applications] WHERE [LoweredApplicationName] = LOWER(@ApplicationName))
        EXEC [dbo].[aspnet_Applications_Create] @ApplicationName
    SELECT @ApplicationId = [ApplicationId] FROM [dbo].[aspnet_Applications] WHERE [LoweredApplicationName] = LOWER(@ApplicationName)
    SELECT @ExistingId = [UserId] FROM [dbo].[aspnet_Users] WHERE [ApplicationId] = @ApplicationId AND [LoweredUserName] = LOWER(@UserName)
    IF @ExistingId IS NOT NULL
    BEGIN
        IF EXISTS (SELECT * FROM [dbo].[aspnet_Membership] WHERE [UserId] = @ExistingId)
            RETURN 6
        IF @UserId IS NOT NULL AND @UserId <> @ExistingId
            RETURN 6
        SET @UserId = @ExistingId
    END
    ELSE
    BEGIN
        IF @UserId IS NULL
            SET @UserId = NEWID()
        ELSE IF EXISTS (SELECT * FROM [dbo].[aspnet_Users] WHERE [UserId] = @UserId)
            RETURN 10
    END
    IF @UniqueEmail = 1 AND EXISTS (SELECT * FROM [dbo].[aspnet_Membership] WHERE [ApplicationId] = @ApplicationId AND [LoweredEmail] = LOWER(@Email))
        RETURN 7
    IF @ExistingId IS NULL
        INSERT INTO [dbo].[aspnet_Users] ([UserId], [ApplicationId], [UserName], [LoweredUserName], [IsAnonymous], [LastActivityDate])
        VALUES (@UserId, @ApplicationId, @UserName, @LoweredUserName, 0, @CreateDate)
    INSERT INTO [dbo].[aspnet_Membership] ([UserId], [ApplicationId], [Password], [PasswordFormat], [PasswordSalt], [Email], [LoweredEmail],
        [PasswordQuestion], [PasswordAnswer], [IsApproved], [IsLockedOut], [CreateDate], [LastLoginDate], [LastPasswordChangedDate],
        [LastLockoutDate], [FailedPasswordAttemptCount], [FailedPasswordAttemptWindowStart], [FailedPasswordAnswerAttemptCount],
        [FailedPasswordAnswerAttemptWindowStart])
    VALUES (@UserId, @ApplicationId, @Password, @PasswordFormat, @PasswordSalt, @Email, @LoweredEmail, @PasswordQuestion, @PasswordAnswer,
        @IsApproved, 0, @CreateDate, @CreateDate, @CreateDate, '1754-01-01', 0, '1754-01-01', 0, '1754-01-01')
    RETURN 0
END
GO
CREATE PROCEDURE [dbo].[aspnet_Membership_GetUserByName]
    @ApplicationName nvarchar(256),
    @UserName nvarchar(256),
    @CurrentTimeUtc datetime,
    @UpdateLastActivity bit = 0
AS
BEGIN
    DECLARE @UserId uniqueidentifier
    SET @UserId = NULL
    SELECT @UserId = u.[UserId]
    FROM [dbo].[aspnet_Applications] a JOIN [dbo].[aspnet_Users] u ON u.[ApplicationId] = a.[ApplicationId]
    JOIN [dbo].[aspnet_Membership] m ON m.[UserId] = u.[UserId]
    WHERE a.[LoweredApplicationName] = LOWER(@ApplicationName) AND u.[LoweredUserName] = LOWER(@UserName)
    IF @UserId IS NULL
        RETURN -1
    IF @UpdateLastActivity = 1
        UPDATE [dbo].[aspnet_Users] SET [LastActivityDate] = @CurrentTimeUtc WHERE [UserId] = @UserId
    SELECT m.[Email], m.[PasswordQuestion], m.[Comment], m.[IsApproved], m.[CreateDate], m.[LastLoginDate], u.[LastActivityDate],
           m.[LastPasswordChangedDate], u.[UserId], m.[IsLockedOut], m.[LastLockoutDate]
    FROM [dbo].[aspnet_Users] u JOIN [dbo].[aspnet_Membership] m ON m.[UserId] = u.[UserId]
    WHERE u.[UserId] = @UserId
    RETURN 0
END
GO
CREATE PROCEDURE [dbo].[aspnet_Membership_GetUserByUserId]
    @UserId uniqueidentifier,
    @CurrentTimeUtc datetime,
    @UpdateLastActivity bit = 0
AS
BEGIN
    IF NOT EXISTS (SELECT * FROM [dbo].[aspnet_Membership] WHERE [UserId] = @UserId)
        RETURN -1
    IF @UpdateLastActivity = 1
        UPDATE [dbo].[aspnet_Users] SET [LastActivityDate] = @CurrentTimeUtc WHERE [UserId] = @UserId
    SELECT m.[Email], m.[PasswordQuestion], m.[Comment], m.[IsApproved], m.[CreateDate], m.[LastLoginDate], u.[LastActivityDate],
           m.[LastPasswordChangedDate], u.[UserName], m.[IsLockedOut], m.[LastLockoutDate]
    FROM [dbo].[aspnet_Users] u JOIN [dbo].[aspnet_Membership] m ON m.[UserId] = u.[UserId]
    WHERE u.[UserId] = @UserId
    RETURN 0
END
GO
-- 1 no such user, 99 locked out, else the stored password and what checking it needs
CREATE PROCEDURE [dbo].[aspnet_Membership_GetPasswordWithFormat]
    @ApplicationName nvarchar(256),
    @UserName nvarchar(256),
    @UpdateLastLoginActivityDate bit,
    @CurrentTimeUtc datetime
AS
BEGIN
    DECLARE @UserId uniqueidentifier
    DECLARE @IsLockedOut bit
    DECLARE @IsApproved bit
    SET @UserId = NULL
    SELECT @UserId = u.[UserId], @IsLockedOut = m.[IsLockedOut], @IsApproved = m.[IsApproved]
    FROM [dbo].[aspnet_Applications] a JOIN [dbo].[aspnet_Users] u ON u.[ApplicationId] = a.[ApplicationId]
    JOIN [dbo].[aspnet_Membership] m ON m.[UserId] = u.[UserId]
    WHERE a.[LoweredApplicationName] = LOWER(@ApplicationName) AND u.[LoweredUserName] = LOWER(@UserName)
    IF @UserId IS NULL
        RETURN 1
    IF @IsLockedOut = 1
        RETURN 99
    SELECT m.[Password], m.[PasswordFormat], m.[PasswordSalt], m.[FailedPasswordAttemptCount], m.[FailedPasswordAnswerAttemptCount],
           m.[IsApproved], m.[LastLoginDate], u.[LastActivityDate]
    FROM [dbo].[aspnet_Users] u JOIN [dbo].[aspnet_Membership] m ON m.[UserId] = u.[UserId]
    WHERE u.[UserId] = @UserId
    IF @UpdateLastLoginActivityDate = 1 AND @IsApproved = 1
    BEGIN
        UPDATE [dbo].[aspnet_Membership] SET [LastLoginDate] = @CurrentTimeUtc WHERE [UserId] = @UserId
        UPDATE [dbo].[aspnet_Users] SET [LastActivityDate] = @CurrentTimeUtc WHERE [UserId] = @UserId
    END
    RETURN 0
END
GO
-- counts a wrong password (locking the user out after @MaxInvalidPasswordAttempts within
-- @PasswordAttemptWindow minutes) or clears the count after a right one
CREATE PROCEDURE [dbo].[aspnet_Membership_UpdateUserInfo]
    @ApplicationName nvarchar(256),
    @UserName nvarchar(256),
    @IsPasswordCorrect bit,
    @UpdateLastLoginActivityDate bit,
    @MaxInvalidPasswordAttempts int,
    @PasswordAttemptWindow int,
    @CurrentTimeUtc datetime,
    @LastLoginDate datetime,
    @LastActivityDate datetime
AS
BEGIN
    DECLARE @UserId uniqueidentifier
    DECLARE @IsLockedOut bit
    DECLARE @FailedCount int
    DECLARE @WindowStart datetime
    SET @UserId = NULL
    SELECT @UserId = u.[UserId], @IsLockedOut = m.[IsLockedOut], @FailedCount = m.[FailedPasswordAttemptCount],
           @WindowStart = m.[FailedPasswordAttemptWindowStart]
    FROM [dbo].[aspnet_Applications] a JOIN [dbo].[aspnet_Users] u ON u.[ApplicationId] = a.[ApplicationId]
    JOIN [dbo].[aspnet_Membership] m ON m.[UserId] = u.[UserId]
    WHERE a.[LoweredApplicationName] = LOWER(@ApplicationName) AND u.[LoweredUserName] = LOWER(@UserName)
    IF @UserId IS NULL
        RETURN 1
    IF @IsLockedOut = 1
        RETURN 99
    IF @IsPasswordCorrect = 0
    BEGIN
        IF @CurrentTimeUtc > DATEADD(minute, @PasswordAttemptWindow, @WindowStart)
        BEGIN
            SET @FailedCount = 1
            SET @WindowStart = @CurrentTimeUtc
        END
        ELSE
            SET @FailedCount = @FailedCount + 1
        IF @FailedCount >= @MaxInvalidPasswordAttempts
            UPDATE [dbo].[aspnet_Membership] SET [IsLockedOut] = 1, [LastLockoutDate] = @CurrentTimeUtc,
                [FailedPasswordAttemptCount] = @FailedCount, [FailedPasswordAttemptWindowStart] = @WindowStart WHERE [UserId] = @UserId
        ELSE
            UPDATE [dbo].[aspnet_Membership] SET [FailedPasswordAttemptCount] = @FailedCount,
                [FailedPasswordAttemptWindowStart] = @WindowStart WHERE [UserId] = @UserId
    END
    ELSE
        UPDATE [dbo].[aspnet_Membership] SET [FailedPasswordAttemptCount] = 0, [FailedPasswordAttemptWindowStart] = '1754-01-01',
            [FailedPasswordAnswerAttemptCount] = 0, [FailedPasswordAnswerAttemptWindowStart] = '1754-01-01',
            [LastLockoutDate] = '1754-01-01' WHERE [UserId] = @UserId
    IF @UpdateLastLoginActivityDate = 1
    BEGIN
        UPDATE [dbo].[aspnet_Users] SET [LastActivityDate] = @LastActivityDate WHERE [UserId] = @UserId
        UPDATE [dbo].[aspnet_Membership] SET [LastLoginDate] = @LastLoginDate WHERE [UserId] = @UserId
    END
    RETURN 0
END
GO
CREATE PROCEDURE [dbo].[aspnet_Membership_SetPassword]
    @ApplicationName nvarchar(256),
    @UserName nvarchar(256),
    @NewPassword nvarchar(128),
    @PasswordSalt nvarchar(128),
    @CurrentTimeUtc datetime,
    @PasswordFormat int = 0
AS
BEGIN
    DECLARE @UserId uniqueidentifier
    SET @UserId = NULL
    SELECT @UserId = u.[UserId]
    FROM [dbo].[aspnet_Applications] a JOIN [dbo].[aspnet_Users] u ON u.[ApplicationId] = a.[ApplicationId]
    WHERE a.[LoweredApplicationName] = LOWER(@ApplicationName) AND u.[LoweredUserName] = LOWER(@UserName)
    IF @UserId IS NULL
        RETURN 1
    UPDATE [dbo].[aspnet_Membership] SET [Password] = @NewPassword, [PasswordFormat] = @PasswordFormat, [PasswordSalt] = @PasswordSalt,
        [LastPasswordChangedDate] = @CurrentTimeUtc WHERE [UserId] = @UserId
    RETURN 0
END
GO
-- a new password for the user (MembershipUser.ResetPassword): 1 no such user, 99 locked out. The answer is not
-- compared: the web app asks for none (requiresQuestionAndAnswer false), yet Mono's provider sends one
CREATE PROCEDURE [dbo].[aspnet_Membership_ResetPassword]
    @ApplicationName nvarchar(256),
    @UserName nvarchar(256),
    @NewPassword nvarchar(128),
    @MaxInvalidPasswordAttempts int,
    @PasswordAttemptWindow int,
    @PasswordSalt nvarchar(128),
    @CurrentTimeUtc datetime,
    @PasswordFormat int = 0,
    @PasswordAnswer nvarchar(128) = NULL
AS
BEGIN
    DECLARE @UserId uniqueidentifier
    DECLARE @IsLockedOut bit
    SET @UserId = NULL
    SELECT @UserId = u.[UserId], @IsLockedOut = m.[IsLockedOut]
    FROM [dbo].[aspnet_Applications] a JOIN [dbo].[aspnet_Users] u ON u.[ApplicationId] = a.[ApplicationId]
    JOIN [dbo].[aspnet_Membership] m ON m.[UserId] = u.[UserId]
    WHERE a.[LoweredApplicationName] = LOWER(@ApplicationName) AND u.[LoweredUserName] = LOWER(@UserName)
    IF @UserId IS NULL
        RETURN 1
    IF @IsLockedOut = 1
        RETURN 99
    UPDATE [dbo].[aspnet_Membership] SET [Password] = @NewPassword, [PasswordFormat] = @PasswordFormat, [PasswordSalt] = @PasswordSalt,
        [LastPasswordChangedDate] = @CurrentTimeUtc WHERE [UserId] = @UserId
    RETURN 0
END
GO
-- lets a locked-out user in again with the failed attempts cleared (MembershipUser.UnlockUser): 1 no such user
CREATE PROCEDURE [dbo].[aspnet_Membership_UnlockUser]
    @ApplicationName nvarchar(256),
    @UserName nvarchar(256)
AS
BEGIN
    DECLARE @UserId uniqueidentifier
    SET @UserId = NULL
    SELECT @UserId = u.[UserId]
    FROM [dbo].[aspnet_Applications] a JOIN [dbo].[aspnet_Users] u ON u.[ApplicationId] = a.[ApplicationId]
    JOIN [dbo].[aspnet_Membership] m ON m.[UserId] = u.[UserId]
    WHERE a.[LoweredApplicationName] = LOWER(@ApplicationName) AND u.[LoweredUserName] = LOWER(@UserName)
    IF @UserId IS NULL
        RETURN 1
    UPDATE [dbo].[aspnet_Membership] SET [IsLockedOut] = 0, [FailedPasswordAttemptCount] = 0, [FailedPasswordAttemptWindowStart] = '1754-01-01',
        [FailedPasswordAnswerAttemptCount] = 0, [FailedPasswordAnswerAttemptWindowStart] = '1754-01-01',
        [LastLockoutDate] = '1754-01-01' WHERE [UserId] = @UserId
    RETURN 0
END
GO
CREATE PROCEDURE [dbo].[aspnet_Membership_UpdateUser]
    @ApplicationName nvarchar(256),
    @UserName nvarchar(256),
    @Email nvarchar(256),
    @Comment nvarchar(max),
    @IsApproved bit,
    @LastLoginDate datetime,
    @LastActivityDate datetime,
    @UniqueEmail int,
    @CurrentTimeUtc datetime
AS
BEGIN
    DECLARE @UserId uniqueidentifier
    DECLARE @ApplicationId uniqueidentifier
    DECLARE @LoweredEmail nvarchar(256)
    SET @UserId = NULL
    SELECT @UserId = u.[UserId], @ApplicationId = a.[ApplicationId]
    FROM [dbo].[aspnet_Applications] a JOIN [dbo].[aspnet_Users] u ON u.[ApplicationId] = a.[ApplicationId]
    JOIN [dbo].[aspnet_Membership] m ON m.[UserId] = u.[UserId]
    WHERE a.[LoweredApplicationName] = LOWER(@ApplicationName) AND u.[LoweredUserName] = LOWER(@UserName)
    IF @UserId IS NULL
        RETURN 1
    IF @UniqueEmail = 1 AND EXISTS (SELECT * FROM [dbo].[aspnet_Membership]
        WHERE [ApplicationId] = @ApplicationId AND [UserId] <> @UserId AND [LoweredEmail] = LOWER(@Email))
        RETURN 7
    UPDATE [dbo].[aspnet_Users] SET [LastActivityDate] = @LastActivityDate WHERE [UserId] = @UserId
    SET @LoweredEmail = LOWER(@Email)
    UPDATE [dbo].[aspnet_Membership] SET [Email] = @Email, [LoweredEmail] = @LoweredEmail, [Comment] = @Comment,
        [IsApproved] = @IsApproved, [LastLoginDate] = @LastLoginDate WHERE [UserId] = @UserId
    RETURN 0
END
GO
-- one page of the users by name; returns how many there are in all
CREATE PROCEDURE [dbo].[aspnet_Membership_GetAllUsers]
    @ApplicationName nvarchar(256),
    @PageIndex int,
    @PageSize int
AS
BEGIN
    DECLARE @TotalRecords int
    DECLARE @Skip int
    SET @Skip = @PageIndex * @PageSize
    SELECT @TotalRecords = COUNT(*)
    FROM [dbo].[aspnet_Applications] a JOIN [dbo].[aspnet_Users] u ON u.[ApplicationId] = a.[ApplicationId]
    JOIN [dbo].[aspnet_Membership] m ON m.[UserId] = u.[UserId]
    WHERE a.[LoweredApplicationName] = LOWER(@ApplicationName)
    SELECT u.[UserName], m.[Email], m.[PasswordQuestion], m.[Comment], m.[IsApproved], m.[CreateDate], m.[LastLoginDate],
           u.[LastActivityDate], m.[LastPasswordChangedDate], u.[UserId], m.[IsLockedOut], m.[LastLockoutDate]
    FROM [dbo].[aspnet_Applications] a JOIN [dbo].[aspnet_Users] u ON u.[ApplicationId] = a.[ApplicationId]
    JOIN [dbo].[aspnet_Membership] m ON m.[UserId] = u.[UserId]
    WHERE a.[LoweredApplicationName] = LOWER(@ApplicationName)
    ORDER BY u.[UserName]
    OFFSET @Skip ROWS FETCH NEXT @PageSize ROWS ONLY
    RETURN @TotalRecords
END
GO
-- @TablesToDeleteFrom: 1 membership, 2 roles; the user goes once nothing of it is left
CREATE PROCEDURE [dbo].[aspnet_Users_DeleteUser]
    @ApplicationName nvarchar(256),
    @UserName nvarchar(256),
    @TablesToDeleteFrom int,
    @NumTablesDeletedFrom int OUTPUT
AS
BEGIN
    DECLARE @UserId uniqueidentifier
    SET @UserId = NULL
    SET @NumTablesDeletedFrom = 0
    SELECT @UserId = u.[UserId]
    FROM [dbo].[aspnet_Applications] a JOIN [dbo].[aspnet_Users] u ON u.[ApplicationId] = a.[ApplicationId]
    WHERE a.[LoweredApplicationName] = LOWER(@ApplicationName) AND u.[LoweredUserName] = LOWER(@UserName)
    IF @UserId IS NULL
        RETURN 0
    IF (@TablesToDeleteFrom & 1) <> 0 AND EXISTS (SELECT * FROM [dbo].[aspnet_Membership] WHERE [UserId] = @UserId)
    BEGIN
        DELETE FROM [dbo].[aspnet_Membership] WHERE [UserId] = @UserId
        SET @NumTablesDeletedFrom = @NumTablesDeletedFrom + 1
    END
    IF (@TablesToDeleteFrom & 2) <> 0 AND EXISTS (SELECT * FROM [dbo].[aspnet_UsersInRoles] WHERE [UserId] = @UserId)
    BEGIN
        DELETE FROM [dbo].[aspnet_UsersInRoles] WHERE [UserId] = @UserId
        SET @NumTablesDeletedFrom = @NumTablesDeletedFrom + 1
    END
    IF NOT EXISTS (SELECT * FROM [dbo].[aspnet_Membership] WHERE [UserId] = @UserId)
       AND NOT EXISTS (SELECT * FROM [dbo].[aspnet_UsersInRoles] WHERE [UserId] = @UserId)
    BEGIN
        DELETE FROM [dbo].[aspnet_Users] WHERE [UserId] = @UserId
        SET @NumTablesDeletedFrom = @NumTablesDeletedFrom + 1
    END
    RETURN 0
END
GO
CREATE PROCEDURE [dbo].[aspnet_Roles_CreateRole]
    @ApplicationName nvarchar(256),
    @RoleName nvarchar(256)
AS
BEGIN
    DECLARE @ApplicationId uniqueidentifier
    DECLARE @LoweredRoleName nvarchar(256)
    SET @LoweredRoleName = LOWER(@RoleName)
    IF NOT EXISTS (SELECT * FROM [dbo].[aspnet_Applications] WHERE [LoweredApplicationName] = LOWER(@ApplicationName))
        EXEC [dbo].[aspnet_Applications_Create] @ApplicationName
    SELECT @ApplicationId = [ApplicationId] FROM [dbo].[aspnet_Applications] WHERE [LoweredApplicationName] = LOWER(@ApplicationName)
    IF EXISTS (SELECT * FROM [dbo].[aspnet_Roles] WHERE [ApplicationId] = @ApplicationId AND [LoweredRoleName] = LOWER(@RoleName))
        RETURN 1
    INSERT INTO [dbo].[aspnet_Roles] ([ApplicationId], [RoleName], [LoweredRoleName]) VALUES (@ApplicationId, @RoleName, @LoweredRoleName)
    RETURN 0
END
GO
-- 1 no such role, 2 the role still has users and may only go empty
CREATE PROCEDURE [dbo].[aspnet_Roles_DeleteRole]
    @ApplicationName nvarchar(256),
    @RoleName nvarchar(256),
    @DeleteOnlyIfRoleIsEmpty bit
AS
BEGIN
    DECLARE @RoleId uniqueidentifier
    SET @RoleId = NULL
    SELECT @RoleId = r.[RoleId]
    FROM [dbo].[aspnet_Applications] a JOIN [dbo].[aspnet_Roles] r ON r.[ApplicationId] = a.[ApplicationId]
    WHERE a.[LoweredApplicationName] = LOWER(@ApplicationName) AND r.[LoweredRoleName] = LOWER(@RoleName)
    IF @RoleId IS NULL
        RETURN 1
    IF @DeleteOnlyIfRoleIsEmpty = 1 AND EXISTS (SELECT * FROM [dbo].[aspnet_UsersInRoles] WHERE [RoleId] = @RoleId)
        RETURN 2
    DELETE FROM [dbo].[aspnet_UsersInRoles] WHERE [RoleId] = @RoleId
    DELETE FROM [dbo].[aspnet_Roles] WHERE [RoleId] = @RoleId
    RETURN 0
END
GO
CREATE PROCEDURE [dbo].[aspnet_Roles_RoleExists]
    @ApplicationName nvarchar(256),
    @RoleName nvarchar(256)
AS
BEGIN
    IF EXISTS (SELECT * FROM [dbo].[aspnet_Applications] a JOIN [dbo].[aspnet_Roles] r ON r.[ApplicationId] = a.[ApplicationId]
               WHERE a.[LoweredApplicationName] = LOWER(@ApplicationName) AND r.[LoweredRoleName] = LOWER(@RoleName))
        RETURN 1
    RETURN 0
END
GO
CREATE PROCEDURE [dbo].[aspnet_Roles_GetAllRoles]
    @ApplicationName nvarchar(256)
AS
BEGIN
    SELECT r.[RoleName]
    FROM [dbo].[aspnet_Applications] a JOIN [dbo].[aspnet_Roles] r ON r.[ApplicationId] = a.[ApplicationId]
    WHERE a.[LoweredApplicationName] = LOWER(@ApplicationName)
    ORDER BY r.[RoleName]
    RETURN 0
END
GO
-- 1 no such user
CREATE PROCEDURE [dbo].[aspnet_UsersInRoles_GetRolesForUser]
    @ApplicationName nvarchar(256),
    @UserName nvarchar(256)
AS
BEGIN
    DECLARE @UserId uniqueidentifier
    SET @UserId = NULL
    SELECT @UserId = u.[UserId]
    FROM [dbo].[aspnet_Applications] a JOIN [dbo].[aspnet_Users] u ON u.[ApplicationId] = a.[ApplicationId]
    WHERE a.[LoweredApplicationName] = LOWER(@ApplicationName) AND u.[LoweredUserName] = LOWER(@UserName)
    IF @UserId IS NULL
        RETURN 1
    SELECT r.[RoleName]
    FROM [dbo].[aspnet_UsersInRoles] ur JOIN [dbo].[aspnet_Roles] r ON r.[RoleId] = ur.[RoleId]
    WHERE ur.[UserId] = @UserId
    ORDER BY r.[RoleName]
    RETURN 0
END
GO
-- 1 no such role
CREATE PROCEDURE [dbo].[aspnet_UsersInRoles_GetUsersInRoles]
    @ApplicationName nvarchar(256),
    @RoleName nvarchar(256)
AS
BEGIN
    DECLARE @RoleId uniqueidentifier
    SET @RoleId = NULL
    SELECT @RoleId = r.[RoleId]
    FROM [dbo].[aspnet_Applications] a JOIN [dbo].[aspnet_Roles] r ON r.[ApplicationId] = a.[ApplicationId]
    WHERE a.[LoweredApplicationName] = LOWER(@ApplicationName) AND r.[LoweredRoleName] = LOWER(@RoleName)
    IF @RoleId IS NULL
        RETURN 1
    SELECT u.[UserName]
    FROM [dbo].[aspnet_UsersInRoles] ur JOIN [dbo].[aspnet_Users] u ON u.[UserId] = ur.[UserId]
    WHERE ur.[RoleId] = @RoleId
    ORDER BY u.[UserName]
    RETURN 0
END
GO
-- 1 in the role, 0 not, 2 no such user, 3 no such role
CREATE PROCEDURE [dbo].[aspnet_UsersInRoles_IsUserInRole]
    @ApplicationName nvarchar(256),
    @UserName nvarchar(256),
    @RoleName nvarchar(256)
AS
BEGIN
    DECLARE @UserId uniqueidentifier
    DECLARE @RoleId uniqueidentifier
    SET @UserId = NULL
    SET @RoleId = NULL
    SELECT @UserId = u.[UserId]
    FROM [dbo].[aspnet_Applications] a JOIN [dbo].[aspnet_Users] u ON u.[ApplicationId] = a.[ApplicationId]
    WHERE a.[LoweredApplicationName] = LOWER(@ApplicationName) AND u.[LoweredUserName] = LOWER(@UserName)
    IF @UserId IS NULL
        RETURN 2
    SELECT @RoleId = r.[RoleId]
    FROM [dbo].[aspnet_Applications] a JOIN [dbo].[aspnet_Roles] r ON r.[ApplicationId] = a.[ApplicationId]
    WHERE a.[LoweredApplicationName] = LOWER(@ApplicationName) AND r.[LoweredRoleName] = LOWER(@RoleName)
    IF @RoleId IS NULL
        RETURN 3
    IF EXISTS (SELECT * FROM [dbo].[aspnet_UsersInRoles] WHERE [UserId] = @UserId AND [RoleId] = @RoleId)
        RETURN 1
    RETURN 0
END
GO
-- @UserNames and @RoleNames are comma-separated; users not in the store yet are added to it.
-- 2 no such role, 3 a user is in a role already (the names are selected for the message)
CREATE PROCEDURE [dbo].[aspnet_UsersInRoles_AddUsersToRoles]
    @ApplicationName nvarchar(256),
    @UserNames nvarchar(4000),
    @RoleNames nvarchar(4000),
    @CurrentTimeUtc datetime
AS
BEGIN
    DECLARE @ApplicationId uniqueidentifier
    DECLARE @Users nvarchar(4000)
    DECLARE @Roles nvarchar(4000)
    DECLARE @User nvarchar(256)
    DECLARE @Role nvarchar(256)
    DECLARE @UserId uniqueidentifier
    DECLARE @RoleId uniqueidentifier
    DECLARE @Comma int
    DECLARE @LoweredUser nvarchar(256)
    IF NOT EXISTS (SELECT * FROM [dbo].[aspnet_Applications] WHERE [LoweredApplicationName] = LOWER(@ApplicationName))
        EXEC [dbo].[aspnet_Applications_Create] @ApplicationName
    SELECT @ApplicationId = [ApplicationId] FROM [dbo].[aspnet_Applications] WHERE [LoweredApplicationName] = LOWER(@ApplicationName)
    SET @Roles = @RoleNames + ','
    WHILE LEN(@Roles) > 0
    BEGIN
        SET @Comma = CHARINDEX(',', @Roles)
        SET @Role = LTRIM(RTRIM(SUBSTRING(@Roles, 1, @Comma - 1)))
        SET @Roles = SUBSTRING(@Roles, @Comma + 1, 4000)
        IF NOT EXISTS (SELECT * FROM [dbo].[aspnet_Roles] WHERE [ApplicationId] = @ApplicationId AND [LoweredRoleName] = LOWER(@Role))
        BEGIN
            SELECT @Role
            RETURN 2
        END
    END
    -- nothing is added when a user is in one of the roles already
    SET @Users = @UserNames + ','
    WHILE LEN(@Users) > 0
    BEGIN
        SET @Comma = CHARINDEX(',', @Users)
        SET @User = LTRIM(RTRIM(SUBSTRING(@Users, 1, @Comma - 1)))
        SET @Users = SUBSTRING(@Users, @Comma + 1, 4000)
        SET @Roles = @RoleNames + ','
        WHILE LEN(@Roles) > 0
        BEGIN
            SET @Comma = CHARINDEX(',', @Roles)
            SET @Role = LTRIM(RTRIM(SUBSTRING(@Roles, 1, @Comma - 1)))
            SET @Roles = SUBSTRING(@Roles, @Comma + 1, 4000)
            IF EXISTS (SELECT * FROM [dbo].[aspnet_UsersInRoles] ur JOIN [dbo].[aspnet_Users] u ON u.[UserId] = ur.[UserId]
                       JOIN [dbo].[aspnet_Roles] r ON r.[RoleId] = ur.[RoleId]
                       WHERE u.[ApplicationId] = @ApplicationId AND u.[LoweredUserName] = LOWER(@User) AND r.[LoweredRoleName] = LOWER(@Role))
            BEGIN
                SELECT @User, @Role
                RETURN 3
            END
        END
    END
    SET @Users = @UserNames + ','
    WHILE LEN(@Users) > 0
    BEGIN
        SET @Comma = CHARINDEX(',', @Users)
        SET @User = LTRIM(RTRIM(SUBSTRING(@Users, 1, @Comma - 1)))
        SET @Users = SUBSTRING(@Users, @Comma + 1, 4000)
        SET @LoweredUser = LOWER(@User)
        IF NOT EXISTS (SELECT * FROM [dbo].[aspnet_Users] WHERE [ApplicationId] = @ApplicationId AND [LoweredUserName] = @LoweredUser)
            INSERT INTO [dbo].[aspnet_Users] ([ApplicationId], [UserName], [LoweredUserName], [IsAnonymous], [LastActivityDate])
            VALUES (@ApplicationId, @User, @LoweredUser, 0, @CurrentTimeUtc)
        SELECT @UserId = [UserId] FROM [dbo].[aspnet_Users] WHERE [ApplicationId] = @ApplicationId AND [LoweredUserName] = LOWER(@User)
        SET @Roles = @RoleNames + ','
        WHILE LEN(@Roles) > 0
        BEGIN
            SET @Comma = CHARINDEX(',', @Roles)
            SET @Role = LTRIM(RTRIM(SUBSTRING(@Roles, 1, @Comma - 1)))
            SET @Roles = SUBSTRING(@Roles, @Comma + 1, 4000)
            SELECT @RoleId = [RoleId] FROM [dbo].[aspnet_Roles] WHERE [ApplicationId] = @ApplicationId AND [LoweredRoleName] = LOWER(@Role)
            INSERT INTO [dbo].[aspnet_UsersInRoles] ([UserId], [RoleId]) VALUES (@UserId, @RoleId)
        END
    END
    RETURN 0
END
GO
-- 1 no such user, 2 no such role, 3 a user is not in a role (the names are selected for the message)
CREATE PROCEDURE [dbo].[aspnet_UsersInRoles_RemoveUsersFromRoles]
    @ApplicationName nvarchar(256),
    @UserNames nvarchar(4000),
    @RoleNames nvarchar(4000)
AS
BEGIN
    DECLARE @ApplicationId uniqueidentifier
    DECLARE @Users nvarchar(4000)
    DECLARE @Roles nvarchar(4000)
    DECLARE @User nvarchar(256)
    DECLARE @Role nvarchar(256)
    DECLARE @UserId uniqueidentifier
    DECLARE @RoleId uniqueidentifier
    DECLARE @Comma int
    SELECT @ApplicationId = [ApplicationId] FROM [dbo].[aspnet_Applications] WHERE [LoweredApplicationName] = LOWER(@ApplicationName)
    SET @Users = @UserNames + ','
    WHILE LEN(@Users) > 0
    BEGIN
        SET @Comma = CHARINDEX(',', @Users)
        SET @User = LTRIM(RTRIM(SUBSTRING(@Users, 1, @Comma - 1)))
        SET @Users = SUBSTRING(@Users, @Comma + 1, 4000)
        SET @UserId = NULL
        SELECT @UserId = [UserId] FROM [dbo].[aspnet_Users] WHERE [ApplicationId] = @ApplicationId AND [LoweredUserName] = LOWER(@User)
        IF @UserId IS NULL
        BEGIN
            SELECT @User, ''
            RETURN 1
        END
        SET @Roles = @RoleNames + ','
        WHILE LEN(@Roles) > 0
        BEGIN
            SET @Comma = CHARINDEX(',', @Roles)
            SET @Role = LTRIM(RTRIM(SUBSTRING(@Roles, 1, @Comma - 1)))
            SET @Roles = SUBSTRING(@Roles, @Comma + 1, 4000)
            SET @RoleId = NULL
            SELECT @RoleId = [RoleId] FROM [dbo].[aspnet_Roles] WHERE [ApplicationId] = @ApplicationId AND [LoweredRoleName] = LOWER(@Role)
            IF @RoleId IS NULL
            BEGIN
                SELECT '', @Role
                RETURN 2
            END
            IF NOT EXISTS (SELECT * FROM [dbo].[aspnet_UsersInRoles] WHERE [UserId] = @UserId AND [RoleId] = @RoleId)
            BEGIN
                SELECT @User, @Role
                RETURN 3
            END
            DELETE FROM [dbo].[aspnet_UsersInRoles] WHERE [UserId] = @UserId AND [RoleId] = @RoleId
        END
    END
    RETURN 0
END
GO
