-- Stands in for a host company's data: a few sample rows of the host's tables and of the
-- plug-in's tables (PayOptions linking KeyPay business 1001 with a complete setup row).

INSERT INTO Jobs (Job_No, DebtorName, CCBank, PreventPosting) VALUES
    ('J100', 'Head Office', 0, 0),
    ('J200', 'Riverside Build', 1, 0),
    ('J300', 'Harbour Fitout', 2, 0),
    ('J900', 'Closed Job', 1, 1);

INSERT INTO GLAccounts (Code, Name, Postable, Bank) VALUES
    (1.1, 'Cheque Account', 1, 1),
    (2.1, 'Annual Leave Provision', 1, 0),
    (2.2, 'PAYG Withholding Payable', 1, 0),
    (2.3, 'Superannuation Payable', 1, 0),
    (2.4, 'Wages Clearing', 1, 0),
    (4.1, 'Wages', 1, 0),
    (4.2, 'Annual Leave Expense', 1, 0),
    (4.3, 'Superannuation Expense', 1, 0),
    (5.1, 'Wages Recovered', 1, 0),
    (8.1, 'Wages Recovered - Jobs', 1, 0),
    (9.0, 'Retained Earnings', 0, 0);

INSERT INTO Supplier (Supplier_Code, SupplierName, PreventPosting) VALUES
    ('ATO', 'Australian Taxation Office', 0),
    ('SUPER1', 'Sample Super Fund', 0),
    ('WAGES', 'Wages Payable', 0),
    ('OLD', 'Closed Supplier', 1);

INSERT INTO CostCentres (Code, Name, CCBank) VALUES
    ('LAB', 'Labour', 1),
    ('SUP', 'Supervision', 1),
    ('FIT', 'Fitout Labour', 2),
    ('ADM', 'Administration', 0);

INSERT INTO Bank (Number, AccountName) VALUES
    (1, 'Operating Account'),
    (2, 'Payroll Account');

INSERT INTO UserPermissions (UserID, FlagNo) VALUES
    ('ADMIN', 56),
    ('ADMIN', 221);

INSERT INTO GLPostingPeriod (FromDate, ToDate) VALUES ('2026-01-01', '2026-12-31');

INSERT INTO PayOptions (KeyPayBusID, CoyBranch, BankNumber, PostTimesheets, ConsolidateTimesheets)
VALUES (1001, 0, 2, 0, 0);

INSERT INTO PaySetup (EmpID, TypeID, ItemID, UseDefaultSettings,
    WagesSupplier, WagesJob, WagesCostCentre, WagesGL,
    TaxSupplier, TaxJob, TaxCostCentre, TaxGL,
    WagesRecovJob, WagesRecovCostCentre, WagesRecovGL)
VALUES (0, 1, 0, 1,
    'WAGES', 'J100', 'ADM', 4.1,
    'ATO', 'J100', 'ADM', 2.2,
    'J200', 'LAB', 5.1);
