-- Stands in for the host program's tables behind its in-house services: user permissions,
-- security log, transaction edit log, form and grid layouts, the open posting period and the
-- last pay run refresh. One database serves one company, so no table carries a company number.

CREATE TABLE UserPermissions (
    UserID VARCHAR(50) NOT NULL,
    FlagNo INT NOT NULL,                       -- one row per granted flag
    PRIMARY KEY (UserID, FlagNo)
);

CREATE TABLE SecurityLog (
    LogID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    UserID VARCHAR(50) NULL,
    ActionID BIGINT NOT NULL DEFAULT 0,
    Details VARCHAR(255) NULL,
    LogDate DATETIME NULL
);

CREATE TABLE TransactionEditLog (
    LogID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    TranNo INT NOT NULL DEFAULT 0,
    UserID VARCHAR(50) NULL,
    EditDate DATETIME NULL,
    Comment VARCHAR(255) NULL,
    NewValue VARCHAR(255) NULL,
    OldValue VARCHAR(255) NULL
);

CREATE TABLE FormSettings (
    UserID VARCHAR(50) NOT NULL,
    FormName VARCHAR(100) NOT NULL,
    PosLeft INT NOT NULL DEFAULT 0,
    PosTop INT NOT NULL DEFAULT 0,
    Width INT NOT NULL DEFAULT 0,
    Height INT NOT NULL DEFAULT 0,
    Settings VARCHAR(2000) NULL,               -- "count;value1;value2..."
    PRIMARY KEY (UserID, FormName)
);

CREATE TABLE GridLayouts (
    UserID VARCHAR(50) NOT NULL,
    FormName VARCHAR(100) NOT NULL,
    GridName VARCHAR(100) NOT NULL,
    ColumnWidths VARCHAR(2000) NULL,           -- "w0,w1,..."
    SortOrder VARCHAR(255) NULL,               -- e.g. "StartDate DESC"
    PRIMARY KEY (UserID, FormName, GridName)
);

CREATE TABLE GLPostingPeriod (
    ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    FromDate DATE NULL,
    ToDate DATE NULL
);

CREATE TABLE LastSyncDate (
    SyncName VARCHAR(50) NOT NULL PRIMARY KEY,
    LastSyncUtc DATETIME NULL
);
