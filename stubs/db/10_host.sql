-- Stands in for the host program's own ledger tables (jobs, GL accounts, suppliers, cost
-- centres, banks, ledger transactions) in their plainest form.

CREATE TABLE Jobs (
    Job_No VARCHAR(20) NOT NULL PRIMARY KEY,
    DebtorName VARCHAR(100) NULL,
    CCBank INT NOT NULL DEFAULT 0,            -- cost-centre group the job posts to; 0 = any
    PreventPosting TINYINT(1) NOT NULL DEFAULT 0
);

CREATE TABLE GLAccounts (
    Code DOUBLE NOT NULL PRIMARY KEY,
    Name VARCHAR(100) NULL,
    Postable TINYINT(1) NOT NULL DEFAULT 1,
    Bank TINYINT(1) NOT NULL DEFAULT 0
);

CREATE TABLE Supplier (
    Supplier_Code VARCHAR(20) NOT NULL PRIMARY KEY,
    SupplierName VARCHAR(100) NULL,
    PreventPosting TINYINT(1) NOT NULL DEFAULT 0
);

CREATE TABLE CostCentres (
    Code VARCHAR(20) NOT NULL PRIMARY KEY,
    Name VARCHAR(100) NULL,
    CCBank INT NOT NULL DEFAULT 0              -- the group (Jobs.CCBank) it belongs to
);

CREATE TABLE Bank (
    Number INT NOT NULL PRIMARY KEY,
    AccountName VARCHAR(100) NULL,
    Logo BLOB NULL
);

-- The ledger. TType > 0: a pay run part; 0: a timesheet job-costing journal; negated when the
-- row has been marked deleted.
CREATE TABLE Transactions (
    TranNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    TType INT NOT NULL DEFAULT 0,
    Date DATETIME NULL,
    GL DOUBLE NULL,
    JobNo VARCHAR(20) NULL,
    CostCentre VARCHAR(20) NULL,
    Supplier VARCHAR(20) NULL,
    Amount DECIMAL(15,2) NOT NULL DEFAULT 0,
    Description VARCHAR(255) NULL,
    KeyPayPayRunID INT NOT NULL DEFAULT 0,
    ClosingTran INT NULL,
    UserID VARCHAR(50) NULL,
    PostedDate DATETIME NULL,
    KEY IX_Transactions_PayRun (KeyPayPayRunID, TType)
);
