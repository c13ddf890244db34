-- The plug-in's own tables: company options, pay setup rows, lists fetched from KeyPay and the
-- pay runs to import. Flags are TINYINT(1), ids INT, GL codes DOUBLE; every table has a primary
-- key its SELECT * returns, and every column the code may leave unset is nullable or defaulted.

CREATE TABLE PayOptions (
    ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    KeyPayBusID INT NOT NULL DEFAULT 0,
    CoyBranch INT NULL,
    BankNumber INT NULL,
    PostTimesheets TINYINT(1) NOT NULL DEFAULT 0,
    ConsolidateTimesheets TINYINT(1) NOT NULL DEFAULT 0,
    SuperPayPeriodW INT NOT NULL DEFAULT 0,
    SuperPayPeriodF INT NOT NULL DEFAULT 0,
    SuperPayPeriodM INT NOT NULL DEFAULT 0,
    SuperPayDaysW INT NULL,
    SuperPayDaysF INT NULL,
    SuperPayDaysM INT NULL,
    QtrEnding INT NOT NULL DEFAULT 0
);

CREATE TABLE PaySetup (
    Counter INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    EmpID INT NOT NULL DEFAULT 0,
    TypeID INT NOT NULL DEFAULT 0,
    ItemID INT NOT NULL DEFAULT 0,
    SuperType INT NULL DEFAULT 0,
    LPRateID INT NULL,
    UseDefaultSettings TINYINT(1) NOT NULL DEFAULT 0,
    EmpFirstName VARCHAR(50) NULL,
    EmpLastName VARCHAR(50) NULL,
    JobNo VARCHAR(20) NULL,
    CostCentre VARCHAR(20) NULL,
    GL DOUBLE NULL,
    Supplier VARCHAR(20) NULL,
    WagesSupplier VARCHAR(20) NULL,
    WagesJob VARCHAR(20) NULL,
    WagesCostCentre VARCHAR(20) NULL,
    WagesGL DOUBLE NULL,
    TaxSupplier VARCHAR(20) NULL,
    TaxJob VARCHAR(20) NULL,
    TaxCostCentre VARCHAR(20) NULL,
    TaxGL DOUBLE NULL,
    WagesRecovJob VARCHAR(20) NULL,
    WagesRecovCostCentre VARCHAR(20) NULL,
    WagesRecovGL DOUBLE NULL,
    LeaveExpGL DOUBLE NULL,
    LeaveProvGL DOUBLE NULL,
    PayRate VARCHAR(100) NULL,
    ChargeOut VARCHAR(100) NULL,
    KEY IX_PaySetup_Type (TypeID, EmpID)
);

CREATE TABLE PayLists (
    Counter INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    EmpID INT NOT NULL DEFAULT 0,
    TypeID INT NOT NULL DEFAULT 0,
    ItemID INT NOT NULL DEFAULT 0,
    Description VARCHAR(100) NULL,
    KEY IX_PayLists_Type (TypeID, EmpID)
);

CREATE TABLE PayRuns (
    Counter INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    PayRunID INT NOT NULL DEFAULT 0,
    Schedule INT NOT NULL DEFAULT 0,
    StartDate DATETIME NULL,
    EndDate DATETIME NULL,
    PaidDate DATETIME NULL,
    Tag TINYINT(1) NOT NULL DEFAULT 0,
    Completed TINYINT(1) NULL DEFAULT 0,
    UNIQUE KEY UX_PayRuns_PayRunID (PayRunID)
);
