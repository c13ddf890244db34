/*
 * Drives the pay run sync window end to end: Ui.Run opens it through UserInterface.PayrunSync and
 * pairs a script with the main form's name and with any other form names given, such as the error
 * log. Ui.Answer decides every message box reply and Ui.Messages records their texts. Each test
 * resets the database, starts a new KeyPay fixture and adds the Setup mappings, and most also add
 * pay runs 7001 and 7002 from Runs. Helpers raise the grid and toolbar events a user would through
 * reflection, and after the window closes the tests check PayRuns flags, Transactions, the edit
 * and security logs and saved layouts.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using C1.Win.C1TrueDBGrid;
using Lanvitro.Common;
using SytaNo.Presentation;
using Xunit;

// The pay run window as the host opens it (UserInterface.PayrunSync), with its progress dialog and
// error log, against the sample company (KeyPay business 1001: pay runs 7001 weekly, 7002
// fortnightly, 7003 not finalised) and the super, deduction, liability, leave and rate settings a
// user enters in the settings window.
[Collection("db")]
public class PayRunFormTests : IDisposable
{
    /// <summary>
    /// The same mappings as the controller tests, except that deductions and liabilities all post
    /// to WAGES on GL 4.1, all super goes to SUPER1, and Chloe (5003) has a charge-out but no pay
    /// rate.
    /// </summary>
    private const string Setup = "INSERT INTO PaySetup (EmpID, TypeID, ItemID, SuperType, JobNo, CostCentre, GL, Supplier, LPRateID, LeaveExpGL, LeaveProvGL, PayRate, ChargeOut) VALUES " +
        "(0, 3, 401, 0, 'J100', 'ADM', 4.3, 'SUPER1', NULL, NULL, NULL, NULL, NULL), (0, 3, 401, 1, 'J100', 'ADM', 2.3, 'SUPER1', NULL, NULL, NULL, NULL, NULL), " +
        "(0, 3, 402, 2, 'J100', 'ADM', 2.3, 'SUPER1', NULL, NULL, NULL, NULL, NULL), (0, 4, 501, 0, 'J100', 'ADM', 2.4, 'WAGES', NULL, NULL, NULL, NULL, NULL), " +
        "(0, 5, 601, 0, 'J100', 'ADM', 4.1, 'WAGES', NULL, NULL, NULL, NULL, NULL), (0, 5, 602, 0, 'J100', 'ADM', 4.1, 'WAGES', NULL, NULL, NULL, NULL, NULL), " +
        "(5001, 10, 301, 0, 'J100', 'ADM', NULL, NULL, 201, 4.2, 2.1, NULL, NULL), (5001, 8, 201, 0, NULL, NULL, NULL, NULL, NULL, NULL, NULL, 'MzUuNQ==', 'NjA='), " +
        "(5002, 8, 201, 0, NULL, NULL, NULL, NULL, NULL, NULL, NULL, 'MjguNzU=', 'NTA='), (5003, 8, 203, 0, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, 'NzA=')";
    // 7001 and 7002 as a refresh stores them; 7005 is tagged locally but unknown to KeyPay.
    private const string Runs = "INSERT INTO PayRuns (PayRunID, Schedule, StartDate, EndDate, PaidDate) VALUES " +
        "(7001, 1, '2026-01-05', '2026-01-11', '2026-01-13'), (7002, 2, '2026-01-04', '2026-01-18', '2026-01-20')";

    /// <summary>
    /// Set in the constructor rather than as a field initialiser, so the fixture starts only after
    /// ResetDb.
    /// </summary>
    private readonly KeyPayFixture mKeyPay;

    public PayRunFormTests()
    {
        TestEnv.ResetDb();
        mKeyPay = new KeyPayFixture();
        TestEnv.Sql(Setup);
        // The default answer is Yes to every prompt; some tests replace it with their own.
        Ui.Answer = s => DialogResult.Yes;
    }

    public void Dispose() { mKeyPay.Dispose(); }

    /// <summary>
    /// The window's script always comes first, followed by pOthers.
    /// </summary>
    private static void Open(Action<Form> pScript, params (string, Action<Form>)[] pOthers)
    {
        Ui.Run(() => new UserInterface().PayrunSync("ADMIN", 1, TestEnv.IniPath),
            new[] { ("frmKeyPayPayRunSync", pScript) }.Concat(pOthers).ToArray());
    }

    private static C1TrueDBGrid Grid(Form pForm) { return Ui.Find<C1TrueDBGrid>(pForm, "TPayRun"); }

    /// <summary>
    /// Ui.Pump follows the ticks so the filter's change handlers have run before the grid is read.
    /// </summary>
    private static void Tick(Form pForm, params string[] pasBoxes)
    {
        foreach (string s in pasBoxes) Ui.Find<CheckBox>(pForm, s).Checked = true;
        Ui.Pump();
    }

    private static string Rows(Form pForm)
    {
        var oGrid = Grid(pForm);
        // The PayRunIDs in display order, comma-joined; an empty grid gives "".
        return string.Join(",", Enumerable.Range(0, oGrid.RowCount).Select(r => oGrid.Columns["PayRunID"].CellText(r)));
    }

    // A click on a check box cell of the grid.
    private static void Click(Form pForm, int piRow, string psColumn)
    {
        // Controls[1] of the C1 grid is taken as its inner DataGridView; OnCellContentClick is
        // protected, so reflection raises it with the column index looked up by name.
        var oGrid = Grid(pForm);
        typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(oGrid.Controls[1],
            new object[] { new DataGridViewCellEventArgs(oGrid.Columns.IndexOf(oGrid.Columns[psColumn]), piRow) });
    }

    // A click on a toolbar button (PerformClick raises only the item's own Click here).
    private static void Toolbar(Form pForm, string psItem)
    {
        // ItemClicked is raised on the strip itself, since the form handles the strip's event.
        var oBar = Ui.Find<ToolStrip>(pForm, "mba1");
        typeof(ToolStrip).GetMethod("OnItemClicked", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(oBar, new object[] { new ToolStripItemClickedEventArgs(oBar.Items[psItem]) });
        // The refresh runs on this worker, so the loop pumps until it is idle and btnUpdate is
        // enabled again, giving up after 500 pumps rather than hanging.
        var oWorker = (BackgroundWorker)pForm.GetType().GetField("backgroundWorkerForRefresh", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(pForm);
        for (int i = 0; i < 500 && (oWorker.IsBusy || !Ui.Find<Button>(pForm, "btnUpdate").Enabled); i++) Ui.Pump();
    }

    // The text and colours a grid cell is painted with.
    private static (string, Color, Color) Cell(Form pForm, int piRow, string psColumn)
    {
        var oGrid = Grid(pForm);
        int iCol = oGrid.Columns.IndexOf(oGrid.Columns[psColumn]);
        // A fresh style, so the returned colours are only what the form's formatting handler sets.
        var oArgs = new DataGridViewCellFormattingEventArgs(iCol, piRow, oGrid.Columns[psColumn].CellText(piRow), typeof(string), new DataGridViewCellStyle());
        typeof(DataGridView).GetMethod("OnCellFormatting", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(oGrid.Controls[1], new object[] { oArgs });
        return ((string)oArgs.Value, oArgs.CellStyle.BackColor, oArgs.CellStyle.ForeColor);
    }

    /// <summary>
    /// Returns every message recorded so far, including those from before the click, joined with
    /// "|".
    /// </summary>
    private static string Import(Form pForm)
    {
        Ui.Find<Button>(pForm, "btnUpdate").PerformClick();
        return string.Join("|", Ui.Messages);
    }

    private static string Flags()
    {
        // One entry per pay run as ID, colon, Tag then Completed: "7001:10" is tagged and not
        // completed, "7001:01" completed and no longer tagged.
        return Convert.ToString(TestEnv.Scalar("SELECT GROUP_CONCAT(CONCAT(PayRunID, ':', Tag, Completed) ORDER BY PayRunID) FROM PayRuns"));
    }

    private static long Count(string psWhere)
    {
        return Convert.ToInt64(TestEnv.Scalar("SELECT COUNT(*) FROM Transactions WHERE " + psWhere));
    }

    [Fact]
    public void Opening_lists_by_the_saved_filters_with_styles_dates_and_last_sync_date()
    {
        // 7001 completed, 7002 not, a run 7004 with only a start date, and a stored last refresh
        // time.
        TestEnv.Sql(Runs + "; UPDATE PayRuns SET Completed = 1 WHERE PayRunID = 7001; UPDATE PayRuns SET Completed = NULL WHERE PayRunID = 7002; " +
            "INSERT INTO PayRuns (PayRunID, Schedule, StartDate) VALUES (7004, 3, '2026-01-01'); " +
            "INSERT INTO LastSyncDate VALUES ('PayRuns', '2026-01-20 03:00:00')");
        string sFirst = null, sFiltered = null;
        // The first opening has no schedule ticked, so the grid is empty; weekly and fortnightly
        // then show only 7002 while completed runs are hidden, and ticking Show Completed is saved
        // for the next opening.
        Open(f =>
        {
            sFirst = Rows(f);
            Tick(f, "chkWeekly", "chkFortnightly");
            sFiltered = Rows(f);
            Tick(f, "chkShowCompleted");
        });
        Assert.Equal(("", "7002"), (sFirst, sFiltered));

        bool[] abBoxes = null;
        string sRows = null, sTitle = null;
        (string, Color, Color) oDate = default, oCompleted = default, oSchedule = default;
        // The second opening restores the four boxes and lists the completed 7001 as well.
        Open(f =>
        {
            abBoxes = new[] { "chkWeekly", "chkFortnightly", "chkMonthly", "chkShowCompleted" }.Select(s => Ui.Find<CheckBox>(f, s).Checked).ToArray();
            sRows = Rows(f);
            sTitle = f.Text;
            oDate = Cell(f, 0, "EndDate");
            oCompleted = Cell(f, 0, "PayRunID");
            oSchedule = Cell(f, 1, "Schedule");
        });
        Assert.Equal(new[] { true, true, false, true }, abBoxes);
        Assert.Equal("7001,7002", sRows);
        // The stored time is taken as UTC and shown in local time, after two spaces.
        Assert.Equal("KeyPay Pay Run Sync (Last refreshed  " + TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(2026, 1, 20, 3, 0, 0)) + ")", sTitle);
        // End dates show as day/month/year, the completed row's back colour is light grey, and the
        // schedule code shows as a dark green name.
        Assert.Equal(("11/01/2026", Color.LightGray), (oDate.Item1, oCompleted.Item2));
        Assert.Equal(("Fortnightly", Color.DarkGreen), (oSchedule.Item1, oSchedule.Item3));
    }

    [Fact]
    public void Sync_adds_new_pay_runs_then_finds_none_and_reports_a_wrong_key()
    {
        string sRows = null, sTitle = null;
        // A first sync stores 7001 and 7002, a second finds nothing new, and a third with the
        // wrong key shows the invalid key warning.
        Open(f =>
        {
            Tick(f, "chkWeekly", "chkFortnightly");
            Toolbar(f, "btnSync");
            sRows = Rows(f);
            sTitle = f.Text;
            Toolbar(f, "btnSync");
            TestEnv.SetKeyPay(mKeyPay.BaseUrl, "wrong-key");
            Toolbar(f, "btnSync");
        });
        Assert.Equal("7001,7002", sRows);
        Assert.DoesNotContain("Never", sTitle);
        // Distinct merges the confirmation asked before each of the three syncs.
        Assert.Equal(new[] { "Are you sure you want to refresh pay runs from KeyPay?", "There were no new pay runs found.", Warnings.InvalidApiKey },
            Ui.Messages.Distinct());
    }

    [Fact]
    public void Import_posts_the_tagged_pay_runs_and_lists_the_failed_one()
    {
        // Adds a weekly 7005 that KeyPay does not know, so its import must fail.
        TestEnv.Sql(Runs + "; INSERT INTO PayRuns (PayRunID, Schedule, StartDate, EndDate, PaidDate) VALUES (7005, 1, '2026-01-12', '2026-01-18', '2026-01-20')");
        string sLog = null;
        Open(f =>
        {
            // With only weekly shown, rows 0 and 1 are 7001 and 7005; 7002 is never tagged.
            Tick(f, "chkWeekly");
            Click(f, 0, "Tag");
            Click(f, 1, "Tag");
            Import(f);
        }, ("frmPayRunErrorLog", f => sLog = f.Text + ": " + f.Controls[0].Text));

        long lPosted = Count("KeyPayPayRunID = 7001 AND TType > 0");
        int iFirst = Convert.ToInt32(TestEnv.Scalar("SELECT MIN(TranNo) FROM Transactions"));
        // E.g. 40 lines starting at TranNo 100 would read "40 Transactions updated (100-139)".
        Assert.Contains(lPosted + " Transactions updated (" + iFirst + "-" + (iFirst + lPosted - 1) + ")", Ui.Messages);
        // Every ledger row belongs to the imported 7001; the failed 7005 left none.
        Assert.Equal(lPosted, Count("TranNo >= 0"));
        // Earnings, super (contributions, adjustments, employer), liabilities, PAYG, deductions, leave.
        Assert.Equal(6L, Convert.ToInt64(TestEnv.Scalar("SELECT COUNT(DISTINCT TType) FROM Transactions")));
        // A contra line links only to the first posted TranNo; other lines keep 0 or null.
        Assert.Equal(0L, Count("ClosingTran IS NOT NULL AND ClosingTran NOT IN (0, " + iFirst + ")"));
        Assert.True(Count("ClosingTran = " + iFirst + " AND TType <> 1") > 0);
        // One security entry per posted line, plus two more.
        Assert.Equal(lPosted + 2, Convert.ToInt64(TestEnv.Scalar("SELECT COUNT(*) FROM SecurityLog WHERE ActionID IN (4410, 4411) OR ActionID LIKE '120%'")));
        // 7001 is completed and untagged, 7005 stays tagged and uncompleted, and 7002 is
        // untouched.
        Assert.Equal("7001:01,7002:00,7005:10", Flags());
        // The failure message lists 7005 by its end date.
        Assert.Contains("could not be imported:\n18/01/2026", string.Join("|", Ui.Messages));
        Assert.StartsWith("Pay Run Error Log: ", sLog);
        Assert.Contains("7005", sLog);
    }

    // Validation first: level 1 problems (Ben's timesheet without a location) may be skipped, and
    // going on posts the other timesheets as job-costing lines (TType 0). Stopping posts nothing, also
    // when the last tagged pay run lies outside the posting period.
    [Theory]
    [InlineData(DialogResult.Yes, 3L, "", "7001:01,7002:00")]
    [InlineData(DialogResult.No, 0L, "", "7001:10,7002:00")]
    [InlineData(DialogResult.No, 0L, "; UPDATE PayRuns SET Tag = 1; UPDATE GLPostingPeriod SET ToDate = '2026-01-15'", "7001:10,7002:10")]
    public void Timesheets_with_level1_errors_are_logged_and_the_user_may_go_on(DialogResult peGoOn, long plTimesheetLines, string psAlso, string psFlags)
    {
        // PostTimesheets makes the import validate timesheets first; in the third case 7002 is
        // tagged too and the posting period ends 15 January, before its paid date.
        TestEnv.Sql(Runs + "; UPDATE PayOptions SET PostTimesheets = 1; UPDATE PayRuns SET Tag = 1 WHERE PayRunID = 7001" + psAlso);
        // Only the prompt asking to go on past level 1 gets the case's answer.
        Ui.Answer = s => s.Contains("Are you sure you want to continue") ? peGoOn : DialogResult.Yes;
        string sLog = null;
        Open(f => Import(f), ("frmPayRunErrorLog", f => sLog = f.Text + ": " + f.Controls[0].Text));
        Assert.StartsWith("Timesheet Validation Errors: The following errors were encountered validating timesheets and can be skipped", sLog);
        Assert.Contains("Ben Brooks", sLog);
        Assert.Contains(Ui.Messages, s => s.Contains("The following pay runs could not be imported:\n11/01/2026\n\n"));
        // Going on posts Alice's and Chloe's three timesheets; stopping posts none and 7001 stays
        // tagged.
        Assert.Equal(plTimesheetLines, Count("TType = 0"));
        Assert.Equal(psFlags, Flags());
    }

    [Fact]
    public void Timesheets_with_level2_errors_stop_the_import()
    {
        // Deleting Chloe's rows removes her charge-out, which is a level 2 problem.
        TestEnv.Sql(Runs + "; UPDATE PayOptions SET PostTimesheets = 1; UPDATE PayRuns SET Tag = 1 WHERE PayRunID = 7001; DELETE FROM PaySetup WHERE EmpID = 5003");
        string sLog = null;
        Open(f => Import(f), ("frmPayRunErrorLog", f => sLog = f.Controls[0].Text));
        Assert.StartsWith("The following errors were encountered validating timesheets and must be rectified", sLog);
        Assert.Contains("Chloe Carter", sLog);
        // The level 2 log also lists Ben's level 1 problem.
        Assert.Contains("Ben Brooks", sLog);
        // A level 2 stop posts no ledger row and leaves 7001 tagged.
        Assert.Equal((0L, "7001:10,7002:00"), (Count("TranNo > 0"), Flags()));
    }

    [Fact]
    public void A_level2_stop_after_a_failed_import_shows_only_its_own_log()
    {
        // 7005 is tagged and unknown to KeyPay, so the first import ends with the failed pay run
        // log.
        TestEnv.Sql(Runs + "; INSERT INTO PayRuns (PayRunID, Schedule, StartDate, EndDate, PaidDate, Tag) VALUES (7005, 1, '2026-01-12', '2026-01-18', '2026-01-20', 1)");
        var oLogs = new System.Collections.Generic.List<string>();
        Action<Form> fLog = f => oLogs.Add(f.Controls[0].Text);
        Open(f =>
        {
            Import(f);
            // Tag = (PayRunID = 7001) leaves only 7001 tagged, and removing Chloe's rows sets up a
            // level 2 stop for the second import.
            TestEnv.Sql("UPDATE PayOptions SET PostTimesheets = 1; UPDATE PayRuns SET Tag = (PayRunID = 7001); DELETE FROM PaySetup WHERE EmpID = 5003");
            Import(f);
        }, ("frmPayRunErrorLog", fLog), ("frmPayRunErrorLog", fLog), ("frmPayRunErrorLog", fLog));
        // Three log scripts are offered but only two logs open: the second import shows its
        // validation log alone, not the earlier failure again.
        Assert.Equal(2, oLogs.Count);
        Assert.StartsWith("The following errors were encountered validating timesheets and must be rectified", oLogs[1]);
    }

    // The posting period includes its first and last days.
    [Theory]
    [InlineData("2026-01-11", "2026-01-13", "")]
    [InlineData("2026-01-12", "2026-01-12", "You cannot import a pay run with a period end date of 11/01/2026 or payment date of 13/01/2026 as it falls outside the allowable posting range of 12/01/2026 - 12/01/2026")]
    [InlineData("2026-01-01", "2026-01-12", "You cannot import a pay run with a payment date of 13/01/2026 as it falls outside the allowable posting range of 01/01/2026 - 12/01/2026")]
    public void Import_refuses_a_pay_run_outside_the_posting_period(string psFrom, string psTo, string psMessage)
    {
        // Posting period bounds are inclusive: 11 to 13 January holds both the end date 11/01 and
        // paid date 13/01; 12 to 12 holds neither; 1 to 12 holds only the end date, so the message
        // names the payment date alone.
        TestEnv.Sql(Runs + "; UPDATE PayRuns SET Tag = 1 WHERE PayRunID = 7001; UPDATE GLPostingPeriod SET FromDate = '" + psFrom + "', ToDate = '" + psTo + "'");
        Open(f => Import(f));
        Assert.Equal(psMessage.Length > 0, Ui.Messages.Contains(psMessage));
        // A refused run stays tagged and uncompleted.
        Assert.Equal(psMessage.Length > 0 ? "7001:10,7002:00" : "7001:01,7002:00", Flags());
    }

    // Un-ticking Completed of a run with ledger rows needs flag 221 and the rows' date inside the
    // posting period (bounds included); the rows are then marked deleted (TType negated) and logged.
    [Theory]
    [InlineData("2026-01-01", true, "Are you sure you want to un-mark this pay run as imported?\nWarning: All transactions associated with this pay run will be deleted")]
    [InlineData("2026-01-11", false, "You cannot un-mark this pay run as imported as you do not have permission to remove the pay run transactions associated with it")]
    [InlineData("2025-12-31", true, "You cannot un-mark this pay run as imported as the transactions associated with it fall outside the allowable posting range - 01/01/2026-31/12/2026")]
    public void Unticking_Completed_marks_the_ledger_rows_deleted_with_permission_inside_the_period(string psDate, bool pbPermission, string psMessage)
    {
        // Two ledger rows of 7001 dated psDate; the message in the third case gives the posting
        // range as 01/01/2026-31/12/2026, so 2026-01-01 is the first day inside it and 2025-12-31
        // the day before.
        TestEnv.Sql(Runs + "; UPDATE PayRuns SET Completed = 1 WHERE PayRunID = 7001; " +
            "INSERT INTO Transactions (TType, Date, Amount, KeyPayPayRunID) VALUES (1, '" + psDate + "', 10, 7001), (4, '" + psDate + "', 5, 7001)" +
            (pbPermission ? "" : "; DELETE FROM UserPermissions WHERE FlagNo = 221"));
        Open(f =>
        {
            Tick(f, "chkWeekly", "chkShowCompleted");
            // Clicking the Completed cell of 7001 un-ticks it.
            Click(f, 0, "Completed");
        });
        // Only the confirmation, answered Yes, un-marks the run; both refusals leave it unchanged.
        bool bDone = psMessage.StartsWith("Are you sure");
        Assert.Equal(psMessage, Ui.Messages.Single());
        Assert.Equal(bDone ? "7001:00,7002:00" : "7001:01,7002:00", Flags());
        // Types 1 and 4 become -1 and -4, and each change is logged as new then old value.
        Assert.Equal(bDone ? 2L : 0L, Count("TType < 0"));
        Assert.Equal(bDone ? "-1 1,-4 4" : "", Convert.ToString(TestEnv.Scalar("SELECT GROUP_CONCAT(CONCAT(NewValue, ' ', OldValue) ORDER BY TranNo) FROM TransactionEditLog WHERE Comment = 'Transaction Deleted'")));
        // One security entry for each deleted row.
        Assert.Equal(bDone ? 2L : 0L, Convert.ToInt64(TestEnv.Scalar("SELECT COUNT(*) FROM SecurityLog WHERE ActionID = 4202 AND Details LIKE 'Tran No %'")));
    }

    // A cancel confirmed after the earnings were posted rolls back the pay run being imported:
    // its ledger rows go and it stays tagged, not completed.
    [Fact]
    public void Cancel_during_an_import_rolls_back_the_uncompleted_pay_run()
    {
        TestEnv.Sql(Runs + "; UPDATE PayRuns SET Tag = 1 WHERE PayRunID = 7001");
        // OnClick is called directly because the disabled dialog keeps PerformClick from clicking
        // its button.
        Ui.Answer = s =>
        {
            // Cancel is clicked as the employer contributions warning, shown just before posting,
            // closes (the dialog is disabled while the warning is up).
            if (s.StartsWith("No extra employer"))
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(
                    Ui.Find<Button>(Application.OpenForms.Cast<Form>().First(f => f.Name == "frmProgressDlg"), "btnCancel"), new object[] { EventArgs.Empty });
            return DialogResult.Yes;
        };
        Open(f => Import(f));
        // The cancel asks for confirmation, which the handler answers Yes.
        Assert.Contains(Ui.Messages, s => s.StartsWith("Are you sure you want to cancel the pay run import?"));
        // The rollback leaves no ledger rows and 7001 tagged but not completed.
        Assert.Equal((0L, "7001:10,7002:00"), (Count("TranNo > 0"), Flags()));
        Assert.DoesNotContain(Ui.Messages, s => s.Contains("Transactions updated"));
    }

    [Fact]
    public void Closing_saves_the_pending_edit_the_filters_and_the_grid_layout()
    {
        TestEnv.Sql(Runs);
        Open(f =>
        {
            Tick(f, "chkMonthly", "chkWeekly");
            // The tag on 7001 is left as a pending edit, not committed.
            Click(f, 0, "Tag");
            ((DataGridView)Grid(f).Controls[1]).Columns[1].Width = 123;
            Toolbar(f, "btnExit");
        });
        // Exit commits the pending tag.
        Assert.Equal("7001:10,7002:00", Flags());
        Assert.Equal("4;1;0;1;0", TestEnv.Scalar("SELECT Settings FROM FormSettings WHERE FormName = 'frmKeyPayPayRunSync'"));
        // The first column keeps width 40 and the resized second one is saved as 123.
        Assert.StartsWith("40,123,", (string)TestEnv.Scalar("SELECT ColumnWidths FROM GridLayouts WHERE GridName = 'TPayRun'"));
    }
}
