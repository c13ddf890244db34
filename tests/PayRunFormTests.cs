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
    private const string Setup = "INSERT INTO PaySetup (EmpID, TypeID, ItemID, SuperType, JobNo, CostCentre, GL, Supplier, LPRateID, LeaveExpGL, LeaveProvGL, PayRate, ChargeOut) VALUES " +
        "(0, 3, 401, 0, 'J100', 'ADM', 4.3, 'SUPER1', NULL, NULL, NULL, NULL, NULL), (0, 3, 401, 1, 'J100', 'ADM', 2.3, 'SUPER1', NULL, NULL, NULL, NULL, NULL), " +
        "(0, 3, 402, 2, 'J100', 'ADM', 2.3, 'SUPER1', NULL, NULL, NULL, NULL, NULL), (0, 4, 501, 0, 'J100', 'ADM', 2.4, 'WAGES', NULL, NULL, NULL, NULL, NULL), " +
        "(0, 5, 601, 0, 'J100', 'ADM', 4.1, 'WAGES', NULL, NULL, NULL, NULL, NULL), (0, 5, 602, 0, 'J100', 'ADM', 4.1, 'WAGES', NULL, NULL, NULL, NULL, NULL), " +
        "(5001, 10, 301, 0, 'J100', 'ADM', NULL, NULL, 201, 4.2, 2.1, NULL, NULL), (5001, 8, 201, 0, NULL, NULL, NULL, NULL, NULL, NULL, NULL, 'MzUuNQ==', 'NjA='), " +
        "(5002, 8, 201, 0, NULL, NULL, NULL, NULL, NULL, NULL, NULL, 'MjguNzU=', 'NTA='), (5003, 8, 203, 0, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, 'NzA=')";
    // 7001 and 7002 as a refresh stores them; 7005 is tagged locally but unknown to KeyPay.
    private const string Runs = "INSERT INTO PayRuns (PayRunID, Schedule, StartDate, EndDate, PaidDate) VALUES " +
        "(7001, 1, '2026-01-05', '2026-01-11', '2026-01-13'), (7002, 2, '2026-01-04', '2026-01-18', '2026-01-20')";

    private readonly KeyPayFixture mKeyPay;

    public PayRunFormTests()
    {
        TestEnv.ResetDb();
        mKeyPay = new KeyPayFixture();
        TestEnv.Sql(Setup);
        Ui.Answer = s => DialogResult.Yes;
    }

    public void Dispose() { mKeyPay.Dispose(); }

    private static void Open(Action<Form> pScript, params (string, Action<Form>)[] pOthers)
    {
        Ui.Run(() => new UserInterface().PayrunSync("ADMIN", 1, TestEnv.IniPath),
            new[] { ("frmKeyPayPayRunSync", pScript) }.Concat(pOthers).ToArray());
    }

    private static C1TrueDBGrid Grid(Form pForm) { return Ui.Find<C1TrueDBGrid>(pForm, "TPayRun"); }

    private static void Tick(Form pForm, params string[] pasBoxes)
    {
        foreach (string s in pasBoxes) Ui.Find<CheckBox>(pForm, s).Checked = true;
        Ui.Pump();
    }

    private static string Rows(Form pForm)
    {
        var oGrid = Grid(pForm);
        return string.Join(",", Enumerable.Range(0, oGrid.RowCount).Select(r => oGrid.Columns["PayRunID"].CellText(r)));
    }

    // A click on a check box cell of the grid.
    private static void Click(Form pForm, int piRow, string psColumn)
    {
        var oGrid = Grid(pForm);
        typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(oGrid.Controls[1],
            new object[] { new DataGridViewCellEventArgs(oGrid.Columns.IndexOf(oGrid.Columns[psColumn]), piRow) });
    }

    // A click on a toolbar button (PerformClick raises only the item's own Click here).
    private static void Toolbar(Form pForm, string psItem)
    {
        var oBar = Ui.Find<ToolStrip>(pForm, "mba1");
        typeof(ToolStrip).GetMethod("OnItemClicked", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(oBar, new object[] { new ToolStripItemClickedEventArgs(oBar.Items[psItem]) });
        var oWorker = (BackgroundWorker)pForm.GetType().GetField("backgroundWorkerForRefresh", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(pForm);
        for (int i = 0; i < 500 && (oWorker.IsBusy || !Ui.Find<Button>(pForm, "btnUpdate").Enabled); i++) Ui.Pump();
    }

    // The text and colours a grid cell is painted with.
    private static (string, Color, Color) Cell(Form pForm, int piRow, string psColumn)
    {
        var oGrid = Grid(pForm);
        int iCol = oGrid.Columns.IndexOf(oGrid.Columns[psColumn]);
        var oArgs = new DataGridViewCellFormattingEventArgs(iCol, piRow, oGrid.Columns[psColumn].CellText(piRow), typeof(string), new DataGridViewCellStyle());
        typeof(DataGridView).GetMethod("OnCellFormatting", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(oGrid.Controls[1], new object[] { oArgs });
        return ((string)oArgs.Value, oArgs.CellStyle.BackColor, oArgs.CellStyle.ForeColor);
    }

    private static string Import(Form pForm)
    {
        Ui.Find<Button>(pForm, "btnUpdate").PerformClick();
        return string.Join("|", Ui.Messages);
    }

    private static string Flags()
    {
        return Convert.ToString(TestEnv.Scalar("SELECT GROUP_CONCAT(CONCAT(PayRunID, ':', Tag, Completed) ORDER BY PayRunID) FROM PayRuns"));
    }

    private static long Count(string psWhere)
    {
        return Convert.ToInt64(TestEnv.Scalar("SELECT COUNT(*) FROM Transactions WHERE " + psWhere));
    }

    [Fact]
    public void Opening_lists_by_the_saved_filters_with_styles_dates_and_last_sync_date()
    {
        TestEnv.Sql(Runs + "; UPDATE PayRuns SET Completed = 1 WHERE PayRunID = 7001; " +
            "INSERT INTO PayRuns (PayRunID, Schedule, StartDate) VALUES (7004, 3, '2026-01-01'); " +
            "INSERT INTO LastSyncDate VALUES ('PayRuns', '2026-01-20 03:00:00')");
        string sFirst = null, sFiltered = null;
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
        Assert.Equal("KeyPay Pay Run Sync (Last refreshed  " + TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(2026, 1, 20, 3, 0, 0)) + ")", sTitle);
        Assert.Equal(("11/01/2026", Color.LightGray), (oDate.Item1, oCompleted.Item2));
        Assert.Equal(("Fortnightly", Color.DarkGreen), (oSchedule.Item1, oSchedule.Item3));
    }

    [Fact]
    public void Sync_adds_new_pay_runs_then_finds_none_and_reports_a_wrong_key()
    {
        string sRows = null, sTitle = null;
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
        Assert.Equal(new[] { "Are you sure you want to refresh pay runs from KeyPay?", "There were no new pay runs found.", Warnings.InvalidApiKey },
            Ui.Messages.Distinct());
    }

    [Fact]
    public void Import_posts_the_tagged_pay_runs_and_lists_the_failed_one()
    {
        TestEnv.Sql(Runs + "; INSERT INTO PayRuns (PayRunID, Schedule, StartDate, EndDate, PaidDate) VALUES (7005, 1, '2026-01-12', '2026-01-18', '2026-01-20')");
        string sLog = null;
        Open(f =>
        {
            Tick(f, "chkWeekly");
            Click(f, 0, "Tag");
            Click(f, 1, "Tag");
            Import(f);
        }, ("frmPayRunErrorLog", f => sLog = f.Text + ": " + f.Controls[0].Text));

        long lPosted = Count("KeyPayPayRunID = 7001 AND TType > 0");
        int iFirst = Convert.ToInt32(TestEnv.Scalar("SELECT MIN(TranNo) FROM Transactions"));
        Assert.Contains(lPosted + " Transactions updated (" + iFirst + "-" + (iFirst + lPosted - 1) + ")", Ui.Messages);
        Assert.Equal(lPosted, Count("TranNo >= 0"));
        // Earnings, super (contributions, adjustments, employer), liabilities, PAYG, deductions, leave.
        Assert.Equal(6L, Convert.ToInt64(TestEnv.Scalar("SELECT COUNT(DISTINCT TType) FROM Transactions")));
        Assert.Equal(0L, Count("ClosingTran IS NOT NULL AND ClosingTran NOT IN (0, " + iFirst + ")"));
        Assert.True(Count("ClosingTran = " + iFirst + " AND TType <> 1") > 0);
        Assert.Equal(lPosted + 2, Convert.ToInt64(TestEnv.Scalar("SELECT COUNT(*) FROM SecurityLog WHERE ActionID IN (4410, 4411) OR ActionID LIKE '120%'")));
        Assert.Equal("7001:01,7005:10", Flags());
        Assert.Contains("could not be imported:\n18/01/2026", string.Join("|", Ui.Messages));
        Assert.StartsWith("Pay Run Error Log: ", sLog);
        Assert.Contains("7005", sLog);
    }
}
