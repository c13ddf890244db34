/*
 * Drives the employee details window the way a user does: Settings is opened, Edit employee is
 * clicked there, and a script runs inside the window. After the window closes, the test checks the
 * database and the messages in Ui.Messages. Each test resets the database, starts a new
 * KeyPayFixture, turns timesheets on and seeds two employees with EmpID 5001 (own settings) and
 * 5002 (defaults). The helpers stand in for user actions. They call the controls' protected On...
 * methods through reflection and edit grid cells through the inner DataGridView, in the order a
 * real click or keystroke raises them.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using C1.Win.C1List;
using C1.Win.C1TrueDBGrid;
using Lanvitro.Common;
using SytaNo.Presentation;
using Xunit;

// The employee details window as the settings window's Edit employee opens it, on the sample company
// (KeyPay business 1001 on the stand-in) with two of its employees already synced: Anders (own
// settings, a leave provision, a pay rate with charge-out) and Brooks (system defaults).
[Collection("db")]
public class EmployeeFormTests : IDisposable
{
    private readonly KeyPayFixture mKeyPay;

    public EmployeeFormTests()
    {
        // Each test gets a new instance, so every test starts from the same reset database.
        TestEnv.ResetDb();
        mKeyPay = new KeyPayFixture();
        // EmpID 5001 gets its own settings, a TypeID 10 row that links ItemID 301 to LPRateID 201,
        // and encoded pay rates. EmpID 5002 uses the defaults and has a NULL ChargeOut. PayLists
        // holds the names for those ItemIDs.
        TestEnv.Sql("UPDATE PayOptions SET PostTimesheets = 1; " +
            "INSERT INTO PaySetup (EmpID, TypeID, EmpFirstName, EmpLastName, UseDefaultSettings, WagesSupplier, WagesJob, WagesCostCentre, WagesGL, " +
            "TaxSupplier, TaxJob, TaxCostCentre, TaxGL, WagesRecovJob, WagesRecovCostCentre, WagesRecovGL) VALUES " +
            "(5002, 7, 'Ben', 'Brooks', 1, 'WAGES', 'J100', 'ADM', 4.1, 'ATO', 'J100', 'ADM', 2.2, 'J200', 'LAB', 5.1), " +
            "(5001, 7, 'Alice', 'Anders', 0, 'WAGES', 'J200', 'SUP', 4.1, 'ATO', 'J300', 'FIT', 2.2, 'J200', 'LAB', 8.1); " +
            "INSERT INTO PaySetup (EmpID, TypeID, ItemID, LPRateID, JobNo, CostCentre, LeaveExpGL, LeaveProvGL) VALUES (5001, 10, 301, 201, 'J200', 'LAB', 4.2, 2.1); " +
            "INSERT INTO PaySetup (EmpID, TypeID, ItemID, PayRate, ChargeOut) VALUES (5001, 8, 201, 'MzUuNQ==', 'NjA='), (5002, 8, 201, 'MjguNzU=', NULL); " +
            "INSERT INTO PayLists (EmpID, TypeID, ItemID, Description) VALUES (5001, 9, 301, 'Annual Leave'), (5001, 8, 201, 'Permanent Ordinary Hours'), " +
            "(5002, 8, 201, 'Permanent Ordinary Hours')");
    }

    public void Dispose()
    {
        // Puts the default Yes answer back, so a test that answers No does not affect the next
        // one.
        Ui.Answer = s => DialogResult.Yes;
        mKeyPay.Dispose();
    }

    [Fact]
    public void Opening_shows_the_first_employee_by_surname_with_names_leave_and_timesheet_rates()
    {
        string[] asSeen = null;
        Open(f =>
        {
            // Values are captured inside the script because the window is gone once Open returns.
            asSeen = new[]
            {
                Texts(Grid(f, "TEmployee"), "Last Name"), Combo(f, "cmbJobs_000").Text, Ui.Find<Label>(f, "lblNameJobs_000").Text,
                Ui.Find<Label>(f, "lblNameCC_001").Text, Combo(f, "cmbGL_002").Text, Ui.Find<Label>(f, "lblNameGL_002").Text,
                Texts(Grid(f, "TLeave"), "Leave Name") + " " + Texts(Grid(f, "TLeave"), "Job No"),
                Texts(Grid(f, "c1TrueDBGridTimesheet"), "Rate Name") + " " + Texts(Grid(f, "c1TrueDBGridTimesheet"), "Pay Rate") +
                    " " + Texts(Grid(f, "c1TrueDBGridTimesheet"), "Charge Out"),
                Combo(f, "cmbJobs_000").Enabled + " " + Ui.Find<TabControl>(f, "tabControl1").TabCount
            };
        });
        // Rows are ordered by surname. The _000, _001 and _002 combos hold the wages, tax and
        // recovery settings: J200, FIT's name and 8.1 from 5001's seeded row. "True 2" means the
        // combos are enabled and the timesheet tab shows.
        Assert.Equal(new[] { "Anders,Brooks", "J200", "Riverside Build", "Fitout Labour", "8.1", "Wages Recovered - Jobs",
            "Annual Leave J200", "Permanent Ordinary Hours 35.5 60", "True 2" }, asSeen);
    }

    [Fact]
    public void Refresh_employees_lists_the_service_employees_and_gives_new_ones_the_company_defaults()
    {
        // Clears 5001's recovery job and cost centre to check that Refresh does not fill them with
        // defaults.
        TestEnv.Sql("UPDATE PaySetup SET WagesRecovJob = NULL, WagesRecovCostCentre = NULL WHERE EmpID = 5001 AND TypeID = 7");
        string sNames = null;
        Open(f =>
        {
            Click(f, "mba1", "btnRefresh");
            sNames = Texts(Grid(f, "TEmployee"), "Last Name");
        });
        Assert.Equal("Anders,Brooks,Carter", sNames);
        // EmpID 5003 exists only in the service. Refresh adds it and copies in the company
        // defaults.
        Assert.Equal("WAGES J100 ADM 4.1 ATO 2.2 J200 LAB 5.1", Setup(5003, "WagesSupplier, WagesJob, WagesCostCentre, WagesGL, TaxSupplier, TaxGL, WagesRecovJob, WagesRecovCostCentre, WagesRecovGL"));
        // Under Mono an empty bound combo writes '' where .NET writes NULL.
        Assert.Equal("J200 8.1", Setup(5001, "WagesJob, NULLIF(WagesRecovJob, ''), WagesRecovGL"));
    }

    [Fact]
    public void Choosing_an_employee_by_mouse_or_keys_shows_its_setup_leave_and_timesheet_rows()
    {
        string sMouse = null, sKeys = null;
        Open(f =>
        {
            // The grid's second child control is the DataGridView that receives user input.
            var oView = (DataGridView)Grid(f, "TEmployee").Controls[1];
            Func<string> fnSeen = () => Combo(f, "cmbCC_001").Text + " " + Grid(f, "TLeave").RowCount + " " + Texts(Grid(f, "c1TrueDBGridTimesheet"), "Pay Rate");
            // Row 1 is 5002: its tax cost centre ADM, no leave rows, and its own pay rate.
            oView.CurrentCell = oView[1, 1];
            sMouse = fnSeen();
            // Calls the view's private key handler with Up, as a keystroke would, moving back to
            // 5001.
            oView.GetType().GetMethod("ProcessDataGridViewKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(oView, new object[] { new KeyEventArgs(Keys.Up) });
            sKeys = fnSeen();
        });
        Assert.Equal("ADM 0 28.75", sMouse);
        Assert.Equal("FIT 1 35.5", sKeys);
    }

    [Fact]
    public void A_valid_setup_choice_is_saved_at_once_and_a_job_refilters_its_cost_centres()
    {
        string sCostCentres = null, sGL = null;
        Open(f =>
        {
            // Choosing J300 cuts the wages cost-centre list to FIT alone.
            Choose(Combo(f, "cmbJobs_000"), "J300");
            C1Combo oCC = Combo(f, "cmbCC_000");
            sCostCentres = string.Join(",", Enumerable.Range(0, oCC.Items.Count).Select(i => oCC.GetItemText(i, 0)));
            Choose(oCC, "FIT");
            // 9.9 is not a valid GL, so a message appears, the combo shows 4.1 again and the
            // database keeps 4.1.
            Choose(Combo(f, "cmbGL_000"), "9.9");
            sGL = Combo(f, "cmbGL_000").Text;
            Choose(Combo(f, "cmbSup_000"), "SUPER1");
        });
        Assert.Equal("FIT", sCostCentres);
        Assert.Equal("SUPER1 J300 FIT 4.1", Setup(5001, "WagesSupplier, WagesJob, WagesCostCentre, WagesGL"));
        Assert.Equal(new[] { "GL Account 9.9 is invalid." }, Ui.Messages);
        Assert.Equal("4.1", sGL);
    }

    [Fact]
    public void Use_system_defaults_locks_the_combos_with_the_company_defaults_and_unticking_unlocks_them()
    {
        // Anders's leave and rate rows come before his employee row.
        TestEnv.Sql("UPDATE PaySetup SET Counter = Counter + 1000 WHERE EmpID = 5001 AND TypeID = 7");
        string sTicked = null, sSaved = null, sUnticked = null;
        Open(f =>
        {
            C1TrueDBGrid oGrid = Grid(f, "TEmployee");
            // Column 3 is the tick box for using defaults. Ticking it disables the combos, shows
            // the defaults (J100, recovery GL 5.1) and saves them with UseDefaultSettings 1.
            ClickCell(oGrid, 0, 3);
            sTicked = Combo(f, "cmbJobs_000").Enabled + " " + Combo(f, "cmbJobs_000").Text + " " + Combo(f, "cmbGL_002").Text;
            sSaved = Setup(5001, "UseDefaultSettings, WagesJob, WagesCostCentre, TaxJob, WagesRecovGL");
            // Unticking enables the combos and stores 0, while the copied values stay.
            ClickCell(oGrid, 0, 3);
            sUnticked = Combo(f, "cmbJobs_000").Enabled + " " + Setup(5001, "UseDefaultSettings");
        });
        Assert.Equal(new[] { "False J100 5.1", "1 J100 ADM J100 5.1", "True 0" }, new[] { sTicked, sSaved, sUnticked });
    }

    [Fact]
    public void Leave_provisions_are_added_saved_on_row_change_deleted_and_refreshed()
    {
        string sSaved = null;
        Open(f =>
        {
            // Adds a leave row. The leave and rate names are typed last, so ItemID and LPRateID
            // are set from PayLists (301 and 201).
            Click(f, "toolStripLP", "toolStripButtonAddNewLP");
            C1TrueDBGrid oGrid = Grid(f, "TLeave");
            Edit(oGrid, 1, 1, "J100");
            Edit(oGrid, 1, 2, "ADM");
            Edit(oGrid, 1, 3, "4.2");
            Edit(oGrid, 1, 4, "2.1");
            Edit(oGrid, 1, 0, "Annual Leave");
            Edit(oGrid, 1, 5, "Permanent Ordinary Hours");
            // Moving to row 0 saves the new row 1, which gives two TypeID 10 rows.
            oGrid.Row = 0;
            sSaved = Scalar("SELECT GROUP_CONCAT(CONCAT_WS(' ', ItemID, LPRateID, JobNo, CostCentre, LeaveExpGL, LeaveProvGL) ORDER BY Counter) FROM PaySetup WHERE TypeID = 10");
            // Delete removes the current row 0, the seeded J200 row, because Ui.Answer is Yes. The
            // refresh then brings ItemIDs 202 and 302 into PayLists.
            Click(f, "toolStripLP", "toolStripButtonDelete");
            Click(f, "toolStripLP", "toolStripButtonRefreshLP");
        });
        Assert.Equal("301 201 J200 LAB 4.2 2.1,301 201 J100 ADM 4.2 2.1", sSaved);
        Assert.Equal("301 201 J100 ADM 4.2 2.1", Scalar("SELECT CONCAT_WS(' ', ItemID, LPRateID, JobNo, CostCentre, LeaveExpGL, LeaveProvGL) FROM PaySetup WHERE TypeID = 10"));
        Assert.Equal("201,202,301,302", Scalar("SELECT GROUP_CONCAT(ItemID ORDER BY ItemID) FROM PayLists WHERE EmpID = 5001"));
    }

    [Fact]
    public void Timesheets_refresh_brings_the_pay_rates_and_a_charge_out_number_is_saved_encoded()
    {
        string sRates = null, sChargeOut = null;
        Open(f =>
        {
            // Selects the timesheet tab; the same toolbar's Refresh then loads pay rates.
            Ui.Find<TabControl>(f, "tabControl1").SelectedIndex = 1;
            Click(f, "toolStripLP", "toolStripButtonRefreshLP");
            C1TrueDBGrid oGrid = Grid(f, "c1TrueDBGridTimesheet");
            sRates = Texts(oGrid, "Rate Name") + " " + Texts(oGrid, "Pay Rate");
            // Row 1's charge out is saved encoded under ItemID 202. "abc" on row 0 is refused with
            // a message and keeps 60.
            Edit(oGrid, 1, 4, "75.5");
            Edit(oGrid, 0, 4, "abc");
            sChargeOut = Texts(oGrid, "Charge Out");
        });
        Assert.Equal("Permanent Ordinary Hours,Overtime 1.5x 35.5,53.25", sRates);
        Assert.Equal(new PayRateEncryption().Base64Encode("75.5"), Scalar("SELECT ChargeOut FROM PaySetup WHERE EmpID = 5001 AND TypeID = 8 AND ItemID = 202"));
        Assert.Equal("Charge Out abc is invalid.", Ui.Messages.Last());
        Assert.Equal("60,75.5", sChargeOut);
    }

    [Fact]
    public void Closing_saves_a_pending_leave_edit_and_the_window_layout()
    {
        // The edit is left uncommitted; closing the window must save it and write one FormSettings
        // row for the layout.
        Open(f => Edit(Grid(f, "TLeave"), 0, 1, "J300", false));
        Assert.Equal("J300", Scalar("SELECT JobNo FROM PaySetup WHERE TypeID = 10"));
        Assert.Equal("1", Scalar("SELECT COUNT(*) FROM FormSettings WHERE UserID = 'ADMIN' AND FormName = 'frmEmployeeDetails'"));
    }

    [Fact]
    public void Leave_cells_refuse_codes_not_in_their_lists_and_keep_the_old_value()
    {
        string sTexts = null;
        Open(f =>
        {
            C1TrueDBGrid oGrid = Grid(f, "TLeave");
            // Each refused code gives its own message in this order, and both the cell and the
            // database keep the old value.
            Edit(oGrid, 0, 2, "FIT");
            Edit(oGrid, 0, 1, "J999");
            // The two GL values are swapped, so each GL column checks against its own list.
            Edit(oGrid, 0, 3, "2.1");
            Edit(oGrid, 0, 4, "4.2");
            sTexts = string.Join(" ", Enumerable.Range(1, 4).Select(c => oGrid.Columns[c].CellText(0)));
        });
        Assert.Equal(new[] { "Cost Centre FIT is invalid.", "Job No J999 is invalid.", "Leave Expense GL Account 2.1 is invalid.",
            "Leave Provision GL Account 4.2 is invalid." }, Ui.Messages);
        Assert.Equal("J200 LAB 4.2 2.1", sTexts);
        Assert.Equal("J200 LAB 4.2 2.1", Scalar("SELECT CONCAT_WS(' ', JobNo, CostCentre, LeaveExpGL, LeaveProvGL) FROM PaySetup WHERE TypeID = 10"));
    }

    [Fact]
    public void Setup_combos_refuse_closed_or_unknown_codes_and_put_the_saved_value_back()
    {
        string sTexts = null;
        Open(f =>
        {
            // OLD, J900 and XYZ are refused. J300 is accepted as the recovery job, but SUP is then
            // refused for it.
            Choose(Combo(f, "cmbSup_001"), "OLD");
            Choose(Combo(f, "cmbJobs_001"), "J900");
            Choose(Combo(f, "cmbCC_002"), "XYZ");
            Choose(Combo(f, "cmbJobs_002"), "J300");
            Choose(Combo(f, "cmbCC_002"), "SUP");
            sTexts = Combo(f, "cmbSup_001").Text + " " + Combo(f, "cmbJobs_001").Text + " " + Combo(f, "cmbCC_002").Text;
        });
        Assert.Equal(new[] { "Supplier OLD is invalid.", "Job No J900 is invalid.", "Cost Centre XYZ is invalid.", "Cost Centre SUP is invalid." }, Ui.Messages);
        // The recovery cost centre keeps LAB after the job changed to J300.
        Assert.Equal("ATO J300 LAB", sTexts);
        Assert.Equal("ATO J300 J300 LAB", Setup(5001, "TaxSupplier, TaxJob, WagesRecovJob, WagesRecovCostCentre"));
    }

    [Fact]
    public void A_wrong_api_key_gives_its_message_on_each_refresh_and_changes_nothing()
    {
        // With a wrong key, each of the three refreshes shows InvalidApiKey. The row counts stay
        // at 2 employees and 3 list entries.
        TestEnv.SetKeyPay(mKeyPay.BaseUrl, "wrong-key");
        Open(f =>
        {
            Click(f, "mba1", "btnRefresh");
            Click(f, "toolStripLP", "toolStripButtonRefreshLP");
            Ui.Find<TabControl>(f, "tabControl1").SelectedIndex = 1;
            Click(f, "toolStripLP", "toolStripButtonRefreshLP");
        });
        Assert.Equal(3, Ui.Messages.Count(m => m == Warnings.InvalidApiKey));
        Assert.Equal("2 3", Scalar("SELECT CONCAT((SELECT COUNT(*) FROM PaySetup WHERE TypeID = 7), ' ', (SELECT COUNT(*) FROM PayLists))"));
    }

    [Fact]
    public void Without_timesheets_the_tab_and_recovery_row_are_hidden_and_no_recovery_defaults_are_copied()
    {
        // With timesheets off, the window shows one tab and hides the recovery combos.
        TestEnv.Sql("UPDATE PayOptions SET PostTimesheets = 0");
        string sSeen = null;
        Open(f =>
        {
            Click(f, "mba1", "btnRefresh");
            sSeen = Ui.Find<TabControl>(f, "tabControl1").TabCount + " " + Combo(f, "cmbJobs_002").Visible;
        });
        Assert.Equal("1 False", sSeen);
        // Only WagesJob is set for the new employee, since CONCAT_WS skips the NULL recovery
        // fields.
        Assert.Equal("J100", Setup(5003, "WagesJob, WagesRecovJob, WagesRecovGL"));
    }

    [Fact]
    public void Answering_no_keeps_the_leave_row_and_the_employee_list()
    {
        // Answering No to both questions keeps the one leave row and both employee rows.
        Ui.Answer = s => DialogResult.No;
        Open(f =>
        {
            Click(f, "toolStripLP", "toolStripButtonDelete");
            Click(f, "mba1", "btnRefresh");
        });
        Assert.Equal("1 2", Scalar("SELECT CONCAT((SELECT COUNT(*) FROM PaySetup WHERE TypeID = 10), ' ', (SELECT COUNT(*) FROM PaySetup WHERE TypeID = 7))"));
    }

    [Fact]
    public void With_no_employees_yet_the_window_opens_empty_and_add_and_leaving_a_combo_do_nothing()
    {
        // Leaves only the EmpID 0 row, so the count at the end is 1.
        TestEnv.Sql("DELETE FROM PaySetup WHERE EmpID > 0");
        string sSeen = null;
        Open(f =>
        {
            Click(f, "toolStripLP", "toolStripButtonAddNewLP");
            Raise(Combo(f, "cmbJobs_000"), "OnLeave", EventArgs.Empty);
            sSeen = Grid(f, "TEmployee").RowCount + " " + Grid(f, "TLeave").RowCount + " " + Combo(f, "cmbJobs_000").Text;
        });
        Assert.Equal("0 0 ", sSeen);
        Assert.Equal("1", Scalar("SELECT COUNT(*) FROM PaySetup"));
    }

    // Opens Settings, clicks Edit employee there and runs the script in the employee window.
    private static void Open(Action<Form> script)
    {
        // Runs Settings, clicks Edit employee when the settings form appears, then pumps messages
        // and runs the script in the employee window.
        Ui.Run(() => new UserInterface().Settings("ADMIN", 1, TestEnv.IniPath),
            ("frmDBKeyPaySettings", f => Ui.Find<ToolStrip>(f, "mba1").Items["toolStripButtonEditEmployee"].PerformClick()),
            ("frmEmployeeDetails", f => { Ui.Pump(); script(f); }));
    }

    // Clicks a toolbar button: the strip's ItemClicked, then the button's Click.
    private static void Click(Form f, string strip, string item)
    {
        ToolStrip oStrip = Ui.Find<ToolStrip>(f, strip);
        // Raises ItemClicked on the strip before Click on the button, as a real click does.
        Raise(oStrip, "OnItemClicked", new ToolStripItemClickedEventArgs(oStrip.Items[item]));
        oStrip.Items[item].PerformClick();
    }

    // Types a text into a setup combo and leaves it: Leave, then the validation that writes the
    // combo's binding.
    private static void Choose(C1Combo combo, string text)
    {
        combo.Text = text;
        Raise(combo, "OnLeave", EventArgs.Empty);
        Raise(combo, "OnValidating", new System.ComponentModel.CancelEventArgs());
    }

    // Clicks a check box cell, then releases the mouse over the grid.
    private static void ClickCell(C1TrueDBGrid grid, int row, int col)
    {
        // The cell click goes to the inner DataGridView and the mouse-up to the grid itself.
        Raise(grid.Controls[1], "OnCellContentClick", new DataGridViewCellEventArgs(col, row));
        Raise(grid, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
    }

    // Edits a cell as a user types into it; commits it unless told not to.
    private static void Edit(C1TrueDBGrid grid, int row, int col, string text, bool commit = true)
    {
        var oView = (DataGridView)grid.Controls[1];
        grid.Row = row;
        grid.Col = col;
        // Processes the row and column change before editing, so the editor opens on that cell.
        Ui.Pump();
        oView.BeginEdit(true);
        grid.Editor.Text = text;
        // Marks the cell changed, so UpdateData commits the typed text.
        oView.NotifyCurrentCellDirty(true);
        if (commit) grid.UpdateData();
    }

    private static string Scalar(string sql) { return Convert.ToString(TestEnv.Scalar(sql)); }

    private static string Setup(int empId, string fields)
    {
        // CONCAT_WS joins the fields with spaces and skips NULLs, so a NULL field makes the result
        // shorter.
        return Scalar("SELECT CONCAT_WS(' ', " + fields + ") FROM PaySetup WHERE TypeID = 7 AND EmpID = " + empId);
    }

    private static C1TrueDBGrid Grid(Form f, string name) { return Ui.Find<C1TrueDBGrid>(f, name); }

    private static C1Combo Combo(Form f, string name) { return Ui.Find<C1Combo>(f, name); }

    private static string Texts(C1TrueDBGrid grid, string column)
    {
        // Joins each row's displayed text in the named column with commas, in row order.
        return string.Join(",", Enumerable.Range(0, grid.RowCount).Select(r => grid.Columns[column].CellText(r)));
    }

    // Calls a protected On... method, as the control does on a user's action.
    private static void Raise(object control, string method, EventArgs e)
    {
        // Finds the protected method by its exact argument type, including ones inherited from
        // base classes, and calls it with e.
        control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
    }
}
