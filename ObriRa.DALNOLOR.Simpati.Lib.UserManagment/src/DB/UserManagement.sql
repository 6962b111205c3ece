-- Schema and first rows of the user management database DB\UserManagement.sdf (SQLite dialect,
-- for the SQL Server Compact stand-in in stubs/SqlServerCe). Names are those of the
-- TableColumnNames* classes. The code relies on the column order (Rows.Add by position) and on
-- AUTOINCREMENT keys, which the command builder leaves out of INSERT.

CREATE TABLE [Manipulation] (
    manipulationId integer PRIMARY KEY AUTOINCREMENT,
    serialNr nvarchar(100) NOT NULL,
    checksumValue nvarchar(100) NOT NULL
);

CREATE TABLE [Settings] (
    settingsId integer PRIMARY KEY AUTOINCREMENT,
    passwordLength int NOT NULL,
    autoLogoff int NOT NULL,
    maxLogins int NOT NULL,
    passwordValidityDays int NOT NULL,
    passwordChangeRemaining int NOT NULL
);

CREATE TABLE [Groups] (
    groupId integer PRIMARY KEY AUTOINCREMENT,
    settingsId bigint NOT NULL REFERENCES [Settings](settingsId),
    groupName nvarchar(100) COLLATE NOCASE NOT NULL UNIQUE,
    isActive bit NOT NULL,
    isDeleted bit NOT NULL,
    createdDate datetime NOT NULL,
    changedDate datetime NOT NULL
);

CREATE TABLE [Users] (
    userId integer PRIMARY KEY AUTOINCREMENT,
    settingsId bigint REFERENCES [Settings](settingsId),
    groupId bigint NOT NULL REFERENCES [Groups](groupId),
    userName nvarchar(100) COLLATE NOCASE NOT NULL UNIQUE,
    personalId nvarchar(100),
    firstName nvarchar(100),
    lastName nvarchar(100),
    eMail nvarchar(255),
    isActive bit NOT NULL,
    isActiveForDefiniteTime bit NOT NULL,
    activeDayStart datetime,
    activeDayEnd datetime,
    isInactiveForDefiniteTime bit NOT NULL,
    inactiveDayStart datetime,
    inactiveDayEnd datetime,
    isDeleted bit NOT NULL,
    createdDate datetime NOT NULL,
    changedDate datetime NOT NULL,
    isLoggedIn bit NOT NULL,
    lastLoginDate datetime,
    wrongLoginCounter int NOT NULL,
    userPassword nvarchar(255) NOT NULL,
    userPasswordVisiWin nvarchar(255) NOT NULL,
    ifMustChangePassword bit NOT NULL,
    passwordChangeDate datetime NOT NULL,
    isLocked bit NOT NULL,
    userPasswordWebSeason nvarchar(255) DEFAULT '-1' NOT NULL
);

CREATE TABLE [Rights] (
    rightId integer PRIMARY KEY AUTOINCREMENT,
    [präfix] nvarchar(10) NOT NULL,
    rightName nvarchar(100) NOT NULL,
    isActive bit NOT NULL,
    createdDate datetime NOT NULL,
    changedDate datetime NOT NULL
);

CREATE TABLE [GroupRightConnector] (
    groupId bigint NOT NULL REFERENCES [Groups](groupId),
    rightId bigint NOT NULL REFERENCES [Rights](rightId),
    rightExtension nvarchar(50) NOT NULL,
    theRight int NOT NULL,
    rightDescription nvarchar(50),
    PRIMARY KEY (groupId, rightId, rightExtension)
);

CREATE TABLE [UserRightConnector] (
    userId bigint NOT NULL REFERENCES [Users](userId),
    rightId bigint NOT NULL REFERENCES [Rights](rightId),
    rightExtension nvarchar(50) NOT NULL,
    theRight int NOT NULL,
    rightDescription nvarchar(50),
    PRIMARY KEY (userId, rightId, rightExtension)
);

CREATE TABLE [OldPasswords] (
    userId bigint NOT NULL REFERENCES [Users](userId),
    MD5Hash nvarchar(255) NOT NULL,
    createdDate datetime NOT NULL
);

CREATE TABLE [InvalidPasswords] (
    invalidPasswordId integer PRIMARY KEY AUTOINCREMENT,
    invalidPasswordClear nvarchar(255) NOT NULL UNIQUE,
    invalidPasswordMD5 nvarchar(255),
    invalidPasswordVisiWin nvarchar(255)
);

CREATE TABLE [Chambers] (
    chamberId integer PRIMARY KEY AUTOINCREMENT,
    externalId int NOT NULL UNIQUE,
    chamberName nvarchar(100) NOT NULL,
    enableURC bit NOT NULL,
    syncURC bit NOT NULL
);

-- Serial '0' and checksum '0' mark a database not yet bound to a serial number
-- (AdditionalFunctions.IsDatabaseOk binds it on first use).
INSERT INTO [Manipulation] VALUES (1, '0', '0');

-- Settings 1 are the system user's settings, which the library never changes; settings 2 belong
-- to the Administrators group.
INSERT INTO [Settings] VALUES (1, 4, 900, 5, 365, 14);
INSERT INTO [Settings] VALUES (2, 8, 300, 3, 60, 7);

INSERT INTO [Groups] VALUES (1, 2, 'Administrators', 1, 0, '2024-01-01 00:00:00', '2024-01-01 00:00:00');

INSERT INTO [Rights] VALUES (1, 'SYS', 'lockSimpati', 1, '2024-01-01 00:00:00', '2024-01-01 00:00:00');
INSERT INTO [Rights] VALUES (2, 'SYS', 'closeSimpati', 1, '2024-01-01 00:00:00', '2024-01-01 00:00:00');
INSERT INTO [Rights] VALUES (3, 'SYS', 'changeSystemConfiguration', 1, '2024-01-01 00:00:00', '2024-01-01 00:00:00');
INSERT INTO [Rights] VALUES (4, 'SYS', 'affordElectronicalSignatures', 1, '2024-01-01 00:00:00', '2024-01-01 00:00:00');
INSERT INTO [Rights] VALUES (5, 'SYS', 'viewReports', 1, '2024-01-01 00:00:00', '2024-01-01 00:00:00');
INSERT INTO [Rights] VALUES (6, 'SYS', 'useUserManagement', 1, '2024-01-01 00:00:00', '2024-01-01 00:00:00');
INSERT INTO [Rights] VALUES (7, 'CHM', 'changeChamberConfiguration', 1, '2024-01-01 00:00:00', '2024-01-01 00:00:00');
INSERT INTO [Rights] VALUES (8, 'CHM', 'changeValues', 1, '2024-01-01 00:00:00', '2024-01-01 00:00:00');
INSERT INTO [Rights] VALUES (9, 'CHM', 'startPrograms', 1, '2024-01-01 00:00:00', '2024-01-01 00:00:00');
INSERT INTO [Rights] VALUES (10, 'CHM', 'editPrograms', 1, '2024-01-01 00:00:00', '2024-01-01 00:00:00');
INSERT INTO [Rights] VALUES (11, 'CHM', 'quitErrors', 1, '2024-01-01 00:00:00', '2024-01-01 00:00:00');
INSERT INTO [Rights] VALUES (12, 'CHM', 'changeAlarmsWarnings', 1, '2024-01-01 00:00:00', '2024-01-01 00:00:00');
INSERT INTO [Rights] VALUES (13, 'CHM', 'downloadPrograms', 1, '2024-01-01 00:00:00', '2024-01-01 00:00:00');
INSERT INTO [Rights] VALUES (14, 'CHM', 'archivingData', 1, '2024-01-01 00:00:00', '2024-01-01 00:00:00');
INSERT INTO [Rights] VALUES (15, 'CHM', 'useScheduler', 1, '2024-01-01 00:00:00', '2024-01-01 00:00:00');
INSERT INTO [Rights] VALUES (16, 'CHM', 'readProcessData', 1, '2024-01-01 00:00:00', '2024-01-01 00:00:00');

-- Administrators have every system right ('-2') and every right on all chambers ('CHM').
INSERT INTO [GroupRightConnector] SELECT 1, rightId, '-2', 1, 'BOOL' FROM [Rights] WHERE [präfix] = 'SYS';
INSERT INTO [GroupRightConnector] SELECT 1, rightId, 'CHM', 1, 'BOOL' FROM [Rights] WHERE [präfix] = 'CHM';

-- The system user Admin (user 1). Its first password is "admin" (MD5 below) and must be changed
-- at the first log-in. Panel hash '0' and web hash '-1' keep it out of the rights exports until
-- a password is set.
INSERT INTO [Users] VALUES (1, 1, 1, 'Admin', NULL, 'System', 'Administrator', NULL, 1, 0, NULL, NULL, 0, NULL, NULL, 0,
    '2024-01-01 00:00:00', '2024-01-01 00:00:00', 0, NULL, 0, '21232f297a57a5a743894a0e4a801fc3', '0', 1,
    '2024-01-01 00:00:00', 0, '-1');
