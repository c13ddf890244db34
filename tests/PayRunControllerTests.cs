/*
 * Checks each pay-run posting controller by the ledger lines it builds for KeyPay pay run 7001 of
 * business 1001: earnings, PAYG, deductions, salary sacrifice, employer super, liabilities, leave
 * provisions and timesheets. The constructor rebuilds PaySetup so that each line's GL, supplier,
 * job and cost centre can be traced to one settings row. Lines are compared as text from Text and
 * checked for pay run, date and type by AssertStamped. Further tests cover the failures: a missing
 * mapping, a missing pay rate, a wrong API key, and timesheet problems sorted into two levels.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Lanvitro.Models.JobData;
using Lanvitro.Transfer.Controllers;
using Xunit;

// The pay run part controllers against the KeyPay stand-in's pay runs 7001 (weekly, complete),
// 7002 (fortnightly) and 7003 (not finalised), and the local database.
[Collection("db")]
public class PayRunControllerTests : IDisposable
{
    /// <summary>
    /// A new fixture per test, released in Dispose.
    /// </summary>
    private readonly KeyPayFixture mKeyPay = new KeyPayFixture();
    /// <summary>
    /// Handed by ref to every sync method; one Label is made per test instance.
    /// </summary>
    private Label mLabel = new Label();

    /// <summary>
    /// Rows by TypeID: 7 holds per-employee wages and tax settings (5001 set to use the defaults,
    /// so its 'X' values must not show; 5002 with its own), 3 maps super items 401 and 402 by
    /// SuperType, 4 and 5 map deduction 501 and liabilities 601 and 602, 10 links Alice's leave
    /// category 301 to pay rate item 201 through LPRateID, and 8 holds encoded PayRate and
    /// ChargeOut. Timesheets start unconsolidated.
    /// </summary>
    public PayRunControllerTests()
    {
        // The sample company setup row (EmpID 0) stays: WAGES/J100/ADM/4.1 and ATO/J100/ADM/2.2.
        TestEnv.Sql("DELETE FROM PaySetup WHERE TypeID <> 1; UPDATE PayOptions SET ConsolidateTimesheets = 0; " +
            "INSERT INTO PaySetup (EmpID, TypeID, ItemID, SuperType, UseDefaultSettings, JobNo, CostCentre, GL, Supplier, " +
            "WagesSupplier, WagesJob, WagesCostCentre, WagesGL, TaxSupplier, TaxGL, LPRateID, LeaveExpGL, LeaveProvGL, PayRate, ChargeOut) VALUES " +
            "(5001, 7, 0, 0, 1, NULL, NULL, NULL, NULL, 'X', 'X', 'X', 9.9, 'X', 9.9, NULL, NULL, NULL, NULL, NULL), " +
            "(5002, 7, 0, 0, 0, NULL, NULL, NULL, NULL, 'WAGES', 'J200', 'LAB', 8.1, 'ATO', 2.2, NULL, NULL, NULL, NULL, NULL), " +
            "(0, 3, 401, 0, 0, 'J100', 'ADM', 4.3, 'SUPER1', NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL), " +
            "(0, 3, 401, 1, 0, 'J100', 'ADM', 2.3, 'SUPER1', NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL), " +
            "(0, 3, 402, 2, 0, 'J100', 'ADM', 2.3, 'SUPER2', NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL), " +
            "(0, 4, 501, 0, 0, 'J100', 'ADM', 2.4, 'UNION', NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL), " +
            "(0, 5, 601, 0, 0, 'J100', 'ADM', 4.4, 'OSR', NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL), " +
            "(0, 5, 602, 0, 0, 'J300', 'FIT', 4.5, 'INSURER', NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL), " +
            "(5001, 10, 301, 0, 0, 'J100', 'ADM', NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, 201, 4.2, 2.1, NULL, NULL), " +
            "(5001, 8, 201, 0, 0, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, 'MzUuNQ==', 'NjA='), " +
            "(5002, 8, 201, 0, 0, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, 'MjguNzU=', 'NTA=')");
    }

    public void Dispose()
    {
        mKeyPay.Dispose();
    }

    // One text per line: GL supplier job cost-centre amount, "link" when the dialog links it to
    // the earnings journal.
    private static string[] Text(IList<Transactions> pLines)
    {
        // GL and Amount use the invariant culture, so the text is the same on any machine; null
        // fields become empty pieces, e.g. "2.2", "ATO", null, null, "210.00" joins to "2.2 ATO
        // 210.00" with three spaces.
        return pLines.Select(l => string.Join(" ", l.GL.ToString(CultureInfo.InvariantCulture), l.Supplier, l.JobNo, l.CostCentre,
            l.Amount.ToString("0.00", CultureInfo.InvariantCulture)) + (l.ClosingTran == null ? " link" : "")).ToArray();
    }

    private static void AssertStamped(IList<Transactions> pLines, int piTType, DateTime pdtDate)
    {
        // A type of 0 must match exactly (timesheet lines); any other value only requires a
        // positive TType, so the exact posting type is not checked.
        Assert.All(pLines, l => Assert.True(l.KeyPayPayRunID == 7001 && l.Date == pdtDate && (piTType == 0 ? l.TType == 0 : l.TType > 0)));
    }

    [Fact]
    public void EachPartMapsItsAmountsThroughTheSettingsRows()
    {
        // The end date of pay run 7001; all lines except timesheets are dated with it.
        var end = new DateTime(2026, 1, 11);
        // Alice is on system defaults (her own row is ignored); Ben has his own wages settings.
        var earnings = new PayRunEarningsController("ADMIN", 1, 1001).SyncPayRunEarningsByPayRunID(7001, ref mLabel);
        Assert.Equal(new[] { "4.1 WAGES J100 ADM 1349.00", "4.1 WAGES J100 ADM 106.50", "8.1 WAGES J200 LAB 1092.50" }, Text(earnings));
        AssertStamped(earnings, 1, end);

        // Tax: the withholding and Ben's adjustment to the tax supplier, each with a linked contra.
        var payg = new PayRunPAYGController("ADMIN", 1, 1001).SyncPayRunPAYGByPayRunID(7001, ref mLabel);
        // Each tax line is followed by its contra on that employee's wages mapping, negated and
        // linked; Ben's lines have no job or cost centre because his row sets only TaxSupplier and
        // TaxGL.
        Assert.Equal(new[] { "2.2 ATO J100 ADM 320.00", "4.1 WAGES J100 ADM -320.00 link", "2.2 ATO   210.00", "8.1 WAGES J200 LAB -210.00 link",
                             "2.2 ATO   15.00", "8.1 WAGES J200 LAB -15.00 link" }, Text(payg));
        AssertStamped(payg, 1, end);

        // Deduction 501 goes to its UNION mapping, with a linked contra against Alice's default
        // wages mapping.
        var deductions = new PayRunDeductionsController("ADMIN", 1, 1001).SyncPayRunDeductionsByPayRunID(7001, ref mLabel);
        Assert.Equal(new[] { "2.4 UNION J100 ADM 12.00", "4.1 WAGES J100 ADM -12.00 link" }, Text(deductions));

        var salSac = new PayRunSalarySacrificeController("ADMIN", 1, 1001);
        // Contributions go to the supplier of the item's super row (401 to SUPER1, 402 to SUPER2,
        // both GL 2.3); the adjustments take the same 100 and 25 back off Alice's 4.1 and Ben's
        // 8.1 wages.
        Assert.Equal(new[] { "2.3 SUPER1 J100 ADM 100.00", "2.3 SUPER2 J100 ADM 25.00" }, Text(salSac.SyncSalSacMemVolContributions(7001, ref mLabel)));
        Assert.Equal(new[] { "4.1 WAGES J100 ADM -100.00 link", "8.1 WAGES J200 LAB -25.00 link" }, Text(salSac.SyncSalSacMemVolAdjustments(7001, ref mLabel)));

        // No extra-employer super row: Ben's extra contribution goes on the compulsory row, with a warning.
        var employer = new PayRunEmployerContributionsController("ADMIN", 1, 1001);
        Assert.Equal(new[] { "4.3 SUPER1 J100 ADM 174.66", "4.3 SUPER1 J100 ADM 131.10", "4.3 SUPER1 J100 ADM 20.00" }, Text(employer.SyncEmployerContributions(7001, ref mLabel)));
        // Falling back to the compulsory row is only a warning: Error stays empty.
        Assert.Contains("Ben Brooks", employer.Warning);
        Assert.Equal("", employer.Error);

        // Each liability line takes its category's row: 601 to OSR, 602 to INSURER on its own job
        // and cost centre.
        Assert.Equal(new[] { "4.4 OSR J100 ADM 70.86", "4.4 OSR J100 ADM 53.19", "4.5 INSURER J300 FIT 21.85" },
                     Text(new EmployerLiabilityController("ADMIN", 1, 1001).SyncEmployerLiability(7001, ref mLabel)));

        // 2.9231 hours accrued at Alice's rate of 35.50; leave taken is not provided for.
        var leave = new PayRunLeaveProvisionsController("ADMIN", 1, 1001).SyncPayRunLeaveProvisionsByPayRunID(7001, ref mLabel);
        // The expense GL 4.2 and provision GL 2.1 come from the type 10 row, which has no
        // supplier; 2.9231 × 35.50 = 103.770, posted as 103.77 and reversed.
        Assert.Equal(new[] { "4.2  J100 ADM 103.77", "2.1  J100 ADM -103.77" }, Text(leave));
        // 6 only asks for a positive TType.
        AssertStamped(leave, 6, end);
    }

    [Fact]
    public void MissingMappingOrKeyIsReportedWithNoLines()
    {
        // Removes the mapping of liability 602 and Alice's pay-rate row, which her leave provision
        // needs through LPRateID 201.
        TestEnv.Sql("DELETE FROM PaySetup WHERE TypeID = 5 AND ItemID = 602; DELETE FROM PaySetup WHERE TypeID = 8 AND EmpID = 5001");
        var liability = new EmployerLiabilityController("ADMIN", 1, 1001);
        // One unmapped category empties the whole result instead of posting the mapped ones.
        Assert.Empty(liability.SyncEmployerLiability(7001, ref mLabel));
        Assert.Contains("Workers Compensation", liability.Error);

        var leave = new PayRunLeaveProvisionsController("ADMIN", 1, 1001);
        Assert.Empty(leave.SyncPayRunLeaveProvisionsByPayRunID(7001, ref mLabel));
        Assert.Contains("pay rate", leave.Error);

        // The fixture refuses the wrong key with 401; the sync returns nothing and fills Error.
        TestEnv.SetKeyPay(mKeyPay.BaseUrl, "wrong-key");
        var earnings = new PayRunEarningsController("ADMIN", 1, 1001);
        Assert.Empty(earnings.SyncPayRunEarningsByPayRunID(7001, ref mLabel));
        Assert.Equal(HttpStatusCode.Unauthorized, earnings.HttpStatusKeyPayApi);
        Assert.NotEqual("", earnings.Error);
    }

    [Fact]
    public void TimesheetValidationSortsProblemsIntoTwoLevelsAndPostingSkipsLevel1()
    {
        // The paid date; timesheet lines are dated with it, not with the period end.
        var paid = new DateTime(2026, 1, 13);
        var timesheets = new TimesheetsController("ADMIN", 1, 1001);
        // With the last argument true the call only validates: it returns no lines and fills
        // Level1Error and Level2Error.
        Assert.Empty(timesheets.SyncTimesheetByPayRunID(1, 7001, paid, ref mLabel, true));
        // Ben's timesheet of 07/01 has no location (level 1); Chloe has no charge-out rate (level 2).
        Assert.Matches(@"^Pay run 7001 ending 11/01/2026:\r?\n  Timesheet 07/01/2026 of employee 5002 \(Ben Brooks\): its location is not a job[^\n]*\n$", timesheets.Level1Error);
        // Each level text is one header line for the pay run followed by one indented line per
        // timesheet, each ending in a newline.
        Assert.Matches(@"^Pay run 7001[^\n]*\n  Timesheet 08/01/2026 of employee 5003 \(Chloe Carter\): no charge-out rate[^\n]*\n$", timesheets.Level2Error);

        var posting = new TimesheetsController("ADMIN", 1, 1001);
        // Posting with a level 2 problem still outstanding returns nothing and names the employee
        // in Error.
        Assert.Empty(posting.SyncTimesheetByPayRunID(1, 7001, paid, ref mLabel, false));
        Assert.Contains("Chloe Carter", posting.Error);

        // With Chloe's rate set, the lines are posted at hours × charge-out; the level 1 timesheet is skipped.
        TestEnv.Sql("INSERT INTO PaySetup (EmpID, TypeID, ItemID, ChargeOut) VALUES (5003, 8, 203, 'NzA=')");
        var lines = new TimesheetsController("ADMIN", 1, 1001).SyncTimesheetByPayRunID(1, 7001, paid, ref mLabel, false);
        // Three timesheets are posted on GL 0 with no supplier; Ben's level 1 timesheet is left
        // out, not reported as an error.
        Assert.Equal(new[] { "0  J100 ADM 480.00", "0  J100 ADM 225.00", "0  J100 ADM 280.00" }, Text(lines));
        AssertStamped(lines, 0, paid);

        TestEnv.Sql("UPDATE PayOptions SET ConsolidateTimesheets = 1");
        // Consolidation sums the same lines into one: 480 + 225 + 280 = 985.
        Assert.Equal(new[] { "0  J100 ADM 985.00" }, Text(new TimesheetsController("ADMIN", 1, 1001).SyncTimesheetByPayRunID(1, 7001, paid, ref mLabel, false)));
    }
}
