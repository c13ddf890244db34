/*
 * Drives the payroll settings window as a user would, through its controls, and checks what it
 * shows, the messages it raises and what it writes to the database. Each test resets the database
 * and starts a KeyPayFixture, which is disposed after the test. Open starts the window through
 * IUserInterface.Settings under Ui.Run and hands the form to a script. The helpers Click, Choose
 * and Edit imitate button clicks, combo choices and grid cell edits, in part by calling protected
 * event methods through reflection, and pump messages so that handlers finish before the next
 * step. Tests that answer a prompt with No put Ui.Answer back to Yes in a finally block so later
 * tests are not affected.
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

// The KeyPay settings window as the host opens it (UserInterface.Settings), driven through its
// controls against the sample company (KeyPay business 1001) and the KeyPay stand-in.
[Collection("db")]
public class SettingsFormTests : IDisposable
{
    /// <summary>
    /// xUnit creates a new instance for every test, so each test gets its own UserInterface, whose
    /// Settings method every Open call uses.
    /// </summary>
    private readonly IUserInterface mPlugIn = new UserInterface();
    private readonly KeyPayFixture mKeyPay;

    public SettingsFormTests()
    {
        // The database is reset before the fixture is created, and Dispose releases the fixture
        // after each test.
        TestEnv.ResetDb();
        mKeyPay = new KeyPayFixture();
    }

    public void Dispose() { mKeyPay.Dispose(); }

    // ---- one test per job ----

    [Fact]
    public void Opening_shows_the_saved_setup_due_settings_grids_and_layout()
    {
        // Seeds one row each for super, deductions and employer liabilities, plus a saved window
        // position and TSuper column widths for ADMIN. The test then reads back every value the
        // window restores on opening.
        TestEnv.Sql("UPDATE PayOptions SET PostTimesheets = 1, SuperPayPeriodF = 1, SuperPayDaysM = 14, QtrEnding = 2; " +
            "INSERT INTO PayLists (TypeID, ItemID, Description) VALUES (3, 401, 'Australian Super'), (4, 501, 'Union Fees'), (5, 601, 'Payroll Tax'); " +
            "INSERT INTO PaySetup (EmpID, TypeID, ItemID, SuperType, JobNo) VALUES (0, 3, 401, 2, 'J100'), (0, 4, 501, 0, 'J200'), (0, 5, 601, 0, 'J300'); " +
            "INSERT INTO FormSettings (UserID, FormName, PosLeft, PosTop, Width, Height) VALUES ('ADMIN', 'frmDBKeyPaySettings', 40, 30, 900, 640); " +
            "INSERT INTO GridLayouts (UserID, FormName, GridName, ColumnWidths) VALUES ('ADMIN', 'frmDBKeyPaySettings', 'TSuper', '180,90')");
        string[] asSeen = null;
        Open(f =>
        {
            var oSuper = Grid(f, "TSuper");
            asSeen = new[]
            {
                Text(f, "TDBKeyPayBusiness"), Text(f, "TDBCoyBranch"), Text(f, "cmbBank") + " " + Text(f, "lblNameBank"),
                Text(f, "cmbSup_000") + " " + Text(f, "lblNameSup_000"), Text(f, "cmbJobs_000") + " " + Text(f, "lblNameJobs_000"),
                Text(f, "cmbCC_000") + " " + Text(f, "lblNameCC_000"), Text(f, "cmbGL_001") + " " + Text(f, "lblNameGL_001"),
                Text(f, "cmbJobs_002") + " " + Text(f, "lblNameCC_002") + " " + Text(f, "lblNameGL_002"),
                Text(f, "cmbSuperPrd_001") + "/" + Text(f, "tdbDays_002") + "/" + Text(f, "cmbQtrEnding"),
                oSuper.Columns["Name"].CellText(0) + " " + oSuper.Columns["Type"].CellText(0) + " " + oSuper.Columns["Job No"].CellText(0),
                Grid(f, "TDed").Columns["Name"].CellText(0) + " " + Grid(f, "TEmpLiab").Columns["Name"].CellText(0),
                f.Location + " " + oSuper.Splits[0].DisplayColumns[0].Width + "," + oSuper.Splits[0].DisplayColumns[1].Width,
            };
        });
        // Worked mapping from the seeded data: SuperPayPeriodF 1 shows as "End of month",
        // SuperPayDaysM 14 appears in tdbDays_002, QtrEnding 2 shows as "Feb, May, Aug, Nov",
        // SuperType 2 shows as "Voluntary", PosLeft/PosTop 40,30 give the location, and
        // ColumnWidths '180,90' give the first two column widths.
        Assert.Equal(new[]
        {
            "1001", "0", "2 Payroll Account", "WAGES Wages Payable", "J100 Head Office", "ADM Administration",
            "2.2 PAYG Withholding Payable", "J200 Labour Wages Recovered", "End of month/14/Feb, May, Aug, Nov",
            "Australian Super Voluntary J100", "Union Fees Payroll Tax", "{X=40,Y=30} 180,90"
        }, asSeen);
        // Opening the window as ADMIN writes exactly one matching SecurityLog row.
        Assert.Equal(1L, Convert.ToInt64(TestEnv.Scalar("SELECT COUNT(*) FROM SecurityLog WHERE UserID = 'ADMIN' AND ActionID = 4409")));
    }

    [Fact]
    public void Check_of_a_known_business_shows_its_name_and_enables_save()
    {
        string sName = null;
        bool bSave = false;
        Open(f =>
        {
            // The saved id 1001 is checked as it stands. The business name fills labelBName, Save
            // becomes enabled, and no message is raised.
            Click(f, "buttonCheckBID");
            sName = Text(f, "labelBName");
            bSave = Ui.Find<Button>(f, "btnSaveBID").Enabled;
        });
        Assert.Equal("Sample Pty Ltd", sName);
        Assert.True(bSave);
        Assert.Empty(Ui.Messages);
    }

    [Fact]
    public void Save_of_a_new_business_id_clears_the_old_links_but_keeps_company_leave()
    {
        // KeyPayBusID is set to 0 so that the typed 1001 counts as a new business. The PaySetup
        // rows cover a company super row, an employee's TypeID 6 row and a company TypeID 6 row.
        TestEnv.Sql("UPDATE PayOptions SET KeyPayBusID = 0; " +
            "INSERT INTO PayLists (TypeID, ItemID, Description) VALUES (3, 401, 'Old Fund'); " +
            "INSERT INTO PaySetup (EmpID, TypeID, ItemID) VALUES (0, 3, 401), (5001, 6, 301), (0, 6, 301)");
        int iSuperRows = -1;
        Open(f =>
        {
            Ui.Find<Control>(f, "TDBKeyPayBusiness").Text = "1001";
            Click(f, "buttonCheckBID");
            Click(f, "btnSaveBID");
            iSuperRows = Grid(f, "TSuper").RowCount;
        });
        // Exactly one prompt is raised, and the save still goes through. PayLists is emptied, and
        // among the rows other than TypeID 1 only the company TypeID 6 row ("0/6") survives, so
        // the super grid is left empty.
        Assert.Contains("link to a new KeyPay Business", Ui.Messages.Single());
        Assert.Equal(1001, Convert.ToInt32(TestEnv.Scalar("SELECT KeyPayBusID FROM PayOptions")));
        Assert.Equal(0L, Convert.ToInt64(TestEnv.Scalar("SELECT COUNT(*) FROM PayLists")));
        Assert.Equal("0/6", TestEnv.Scalar("SELECT GROUP_CONCAT(CONCAT(EmpID, '/', TypeID)) FROM PaySetup WHERE TypeID <> 1"));
        Assert.Equal(0, iSuperRows);
    }

    [Fact]
    public void Setup_combo_choices_are_kept_refilter_cost_centres_and_are_saved()
    {
        string sCostCentres = null;
        Open(f =>
        {
            // Choosing job J200 refilters the cost-centre combo to two columns listing LAB and
            // SUP.
            Choose(f, "cmbJobs_000", "J200");
            var oCC = Ui.Find<C1Combo>(f, "cmbCC_000");
            sCostCentres = oCC.Columns.Count + ":" + string.Join(",", Enumerable.Range(0, oCC.Items.Count).Select(i => oCC.GetItemText(i, 0)));
            Choose(f, "cmbCC_000", "LAB");
            Choose(f, "cmbGL_000", "4.2");
            Ui.Find<TabControl>(f, "tabSettings").SelectedIndex = 1;
            Ui.Pump();
            // This check runs while the window is still open, after the tab switch has been
            // pumped, and shows that the job, cost centre and GL choices are already stored in the
            // TypeID 1 setup row.
            Assert.Equal("J200 LAB 4.2", TestEnv.Scalar("SELECT CONCAT_WS(' ', WagesJob, WagesCostCentre, WagesGL) FROM PaySetup WHERE TypeID = 1"));
            Ui.Find<TabControl>(f, "tabSettings").SelectedIndex = 0;
            // The supplier chosen in cmbSup_001 is stored as TaxSupplier on the same setup row.
            Choose(f, "cmbSup_001", "SUPER1");
        });
        Assert.Equal("2:LAB,SUP", sCostCentres);
        Assert.Empty(Ui.Messages);
        Assert.Equal("SUPER1", TestEnv.Scalar("SELECT TaxSupplier FROM PaySetup WHERE TypeID = 1"));
    }

    [Fact]
    public void Super_grid_refreshes_funds_adds_edits_saves_and_deletes_rows()
    {
        string sFunds = null, sSaved = null;
        Open(f =>
        {
            var oSuper = Grid(f, "TSuper");
            // The refresh fills the Name column's value list with the two fund names. Two new rows
            // are then added, and only row 0 is filled in.
            Click(f, "toolStripButtonRefresh");
            sFunds = string.Join(",", oSuper.Columns["Name"].ValueItems.Values.Cast<ValueItem>().Select(v => v.DisplayValue));
            Click(f, "toolStripButtonNew");
            Click(f, "toolStripButtonNew");
            Edit(oSuper, 0, "Name", "Australian Super");
            Edit(oSuper, 0, "Type", "Voluntary");
            Edit(oSuper, 0, "Job No", "J100");
            Edit(oSuper, 0, "Cost Centre", "ADM");
            Edit(oSuper, 0, "GL Account", "4.3");
            Edit(oSuper, 0, "Supplier", "SUPER1");
            oSuper.Row = 1;
            // The fund name is stored as ItemID 401 and "Voluntary" as SuperType 2. The query runs
            // while the window is open, after the current row has moved to row 1.
            sSaved = (string)TestEnv.Scalar("SELECT CONCAT_WS(' ', ItemID, SuperType, JobNo, CostCentre, GL, Supplier) FROM PaySetup WHERE TypeID = 3 AND ItemID <> 0");
            // The delete acts on the current row 1, the unfilled new row, so only the 401 row is
            // left.
            Click(f, "toolStripButtonDelete");
        });
        Assert.Equal("Australian Super,Hostplus", sFunds);
        Assert.Equal("401 2 J100 ADM 4.3 SUPER1", sSaved);
        Assert.Equal(1L, Convert.ToInt64(TestEnv.Scalar("SELECT COUNT(*) FROM PaySetup WHERE TypeID = 3")));
        Assert.Equal(401, Convert.ToInt32(TestEnv.Scalar("SELECT ItemID FROM PaySetup WHERE TypeID = 3")));
    }

    /// <summary>
    /// Runs the same flow for the deductions grid (TypeID 4) and the employer liabilities grid
    /// (TypeID 5). Names are sorted before comparison, so the order in which the refresh returns
    /// them does not matter.
    /// </summary>
    [Theory]
    [InlineData("TDed", "toolStripButtonRefreshDeduction", 4, "Salary Sacrifice Car,Union Fees,Workplace Giving")]
    [InlineData("TEmpLiab", "toolStripButtonRefreshEL", 5, "Payroll Tax,Workers Compensation")]
    public void Category_grid_refreshes_from_KeyPay_and_saves_validated_codes(string psGrid, string psRefresh, int piTypeId, string psNames)
    {
        string sNames = null;
        Open(f =>
        {
            var oGrid = Grid(f, psGrid);
            Click(f, psRefresh);
            Ui.Pump();
            sNames = string.Join(",", Enumerable.Range(0, oGrid.RowCount).Select(r => oGrid.Columns["Name"].CellText(r)).OrderBy(s => s));
            // Only row 0 is edited; the saved row is then found by the one TypeID row whose JobNo
            // is set.
            Edit(oGrid, 0, "Job No", "J300");
            Edit(oGrid, 0, "Cost Centre", "FIT");
            Edit(oGrid, 0, "GL Account", "2.3");
            Edit(oGrid, 0, "Supplier", "ATO");
        });
        Assert.Equal(psNames, sNames);
        Assert.Equal("J300 FIT 2.3 ATO", TestEnv.Scalar("SELECT CONCAT_WS(' ', JobNo, CostCentre, GL, Supplier) FROM PaySetup WHERE TypeID = " + piTypeId + " AND JobNo IS NOT NULL"));
    }

    [Fact]
    public void Timesheet_boxes_are_saved_at_once_and_show_the_recovery_frame()
    {
        bool bShown = false, bHidden = true;
        Open(f =>
        {
            // One click stores PostTimesheets 1 together with ConsolidateTimesheets 1 straight
            // away and shows the recovery frame and the consolidate box. Unticking each box
            // afterwards stores "1 0" and then "0 0".
            Click(f, "checkBoxPostTimesheet");
            bShown = Ui.Find<Control>(f, "FrRecovery").Visible && Ui.Find<Control>(f, "checkBoxConsolidateTimesheets").Visible;
            Assert.Equal("1 1", TestEnv.Scalar("SELECT CONCAT_WS(' ', PostTimesheets, ConsolidateTimesheets) FROM PayOptions"));
            Click(f, "checkBoxConsolidateTimesheets");
            Assert.Equal("1 0", TestEnv.Scalar("SELECT CONCAT_WS(' ', PostTimesheets, ConsolidateTimesheets) FROM PayOptions"));
            Click(f, "checkBoxPostTimesheet");
            bHidden = Ui.Find<Control>(f, "FrRecovery").Visible;
        });
        Assert.True(bShown);
        Assert.False(bHidden);
        // Exactly one message, about the charge out rate, is raised across these clicks.
        Assert.Contains("charge out rate", Ui.Messages.Single());
        Assert.Equal("0 0", TestEnv.Scalar("SELECT CONCAT_WS(' ', PostTimesheets, ConsolidateTimesheets) FROM PayOptions"));
    }

    [Fact]
    public void Super_due_settings_are_saved_on_close_and_shown_again()
    {
        // The window is opened twice: the changes made in the first session are saved when it
        // closes and are read back in the second.
        Open(f =>
        {
            Ui.Find<ComboBox>(f, "cmbSuperPrd_000").SelectedIndex = 2;
            Ui.Find<ComboBox>(f, "cmbSuperPrd_002").SelectedIndex = 1;
            Ui.Find<Control>(f, "tdbDays_001").Text = "14";
            Ui.Find<ComboBox>(f, "cmbQtrEnding").SelectedIndex = 1;
        });
        string sSeen = null;
        Open(f => sSeen = string.Join("/", new[] { "cmbSuperPrd_000", "cmbSuperPrd_001", "cmbSuperPrd_002", "tdbDays_000", "tdbDays_001", "cmbQtrEnding" }.Select(s => Text(f, s))));
        // Worked mapping: combo index 0 is "End of quarter", 1 is "End of month" and 2 is "Pay
        // date", so W=2, F=0 (untouched) and M=1. tdbDays_001 is stored as SuperPayDaysF 14, and
        // QtrEnding 1 shows as "Jan, Apr, Jul, Oct". tdbDays_000 shows 21 without being set in
        // this test.
        Assert.Equal("Pay date/End of quarter/End of month/21/14/Jan, Apr, Jul, Oct", sSeen);
        Assert.Equal("2 0 1 14 1", TestEnv.Scalar("SELECT CONCAT_WS(' ', SuperPayPeriodW, SuperPayPeriodF, SuperPayPeriodM, SuperPayDaysF, QtrEnding) FROM PayOptions"));
    }

    [Fact]
    public void Edit_employee_is_refused_until_the_setup_is_complete_then_opens_the_employee_window()
    {
        bool bOpened = false;
        // Ui.Run is called directly because a second window is expected; its handler for
        // frmEmployeeDetails only records that the window opened.
        Ui.Run(() => mPlugIn.Settings("ADMIN", 1, TestEnv.IniPath),
            ("frmDBKeyPaySettings", f =>
            {
                // A blank cost-centre code makes the setup incomplete, so the first click is
                // refused with a message; choosing ADM afterwards lets the second click go
                // through.
                Ui.Find<Control>(f, "cmbCC_001").Text = "";
                Click(f, "toolStripButtonEditEmployee");
                Assert.Contains("Please complete all payroll system settings", Ui.Messages.Single());
                Choose(f, "cmbCC_001", "ADM");
                Click(f, "toolStripButtonEditEmployee");
            }),
            ("frmEmployeeDetails", f => bOpened = true));
        Assert.True(bOpened);
    }

    // ---- the checks the jobs rest on ----

    [Fact]
    public void Check_reports_an_unknown_id_a_wrong_key_and_a_non_numeric_id()
    {
        // The messages must arrive in this order: unknown id, wrong API key, non-numeric id.
        string sAfterUnknown = null, sAfterText = null;
        Open(f =>
        {
            var oBox = Ui.Find<Control>(f, "TDBKeyPayBusiness");
            oBox.Text = "9999";
            Click(f, "buttonCheckBID");
            // After the unknown id, the box reverts to the saved 1001.
            sAfterUnknown = oBox.Text;
            TestEnv.SetKeyPay(mKeyPay.BaseUrl, "wrong-key");
            Click(f, "buttonCheckBID");
            // The non-numeric check fires on setting the text alone, without a click, and the box
            // again reverts to 1001.
            oBox.Text = "12a";
            sAfterText = oBox.Text;
        });
        Assert.Equal(new[] { "KeyPay Business ID 9999 cannot be found.", Warnings.InvalidApiKey, "KeyPay Business ID must be numeric" }, Ui.Messages);
        Assert.Equal("1001", sAfterUnknown);
        Assert.Equal("1001", sAfterText);
    }

    [Fact]
    public void Save_refused_at_the_prompt_puts_back_the_saved_id_and_keeps_the_links()
    {
        // The prompt is answered No. Afterwards the PayLists row remains, and the box and the name
        // label still show the saved business.
        TestEnv.Sql("INSERT INTO PayLists (TypeID, ItemID, Description) VALUES (3, 401, 'Australian Super')");
        string sBox = null, sName = null;
        Ui.Answer = s => DialogResult.No;
        try
        {
            Open(f =>
            {
                // The stand-in has one business: the saved link is moved away so that it differs.
                TestEnv.Sql("UPDATE PayOptions SET KeyPayBusID = 0");
                Click(f, "buttonCheckBID");
                Click(f, "btnSaveBID");
                sBox = Text(f, "TDBKeyPayBusiness");
                sName = Text(f, "labelBName");
            });
        }
        finally { Ui.Answer = s => DialogResult.Yes; }
        Assert.Equal(1L, Convert.ToInt64(TestEnv.Scalar("SELECT COUNT(*) FROM PayLists")));
        Assert.Equal(new[] { "1001", "Sample Pty Ltd" }, new[] { sBox, sName });
    }

    [Fact]
    public void Setup_combos_put_back_an_invalid_code_from_the_saved_setup_and_ignore_an_empty_one()
    {
        string[] asAfter = null;
        Open(f =>
        {
            // Each invalid code raises its own message and puts the code from the saved setup back
            // into the combo. The GL label is restored with it.
            Choose(f, "cmbSup_000", "NOPE");
            Choose(f, "cmbBank", "7");
            Choose(f, "cmbGL_001", "9.0");
            // An empty code raises no message, which is why only three messages are expected.
            Choose(f, "cmbJobs_001", "");
            asAfter = new[] { Text(f, "cmbSup_000"), Text(f, "cmbBank"), Text(f, "cmbGL_001") + " " + Text(f, "lblNameGL_001") };
        });
        Assert.Equal(new[] { "Supplier NOPE is invalid.", "Bank Number 7 is invalid.", "GL Account 9.0 is invalid." }, Ui.Messages.Select(s => s.Trim()));
        Assert.Equal(new[] { "WAGES", "2", "2.2 PAYG Withholding Payable" }, asAfter);
    }

    [Fact]
    public void Super_grid_refuses_edits_before_a_fund_a_repeated_fund_and_type_and_unknown_codes()
    {
        // Seeds one complete super row (401, Voluntary) and one row with no fund (ItemID 0), which
        // the grid shows as rows 0 and 1.
        TestEnv.Sql("INSERT INTO PayLists (TypeID, ItemID, Description) VALUES (3, 401, 'Australian Super'); " +
            "INSERT INTO PaySetup (EmpID, TypeID, ItemID, SuperType) VALUES (0, 3, 401, 2), (0, 3, 0, 0)");
        object oType = null;
        Open(f =>
        {
            var oSuper = Grid(f, "TSuper");
            // Editing row 1 before a fund is chosen is refused. Giving it the same fund and type
            // as row 0 is refused as a duplicate, so its SuperType cell stays DBNull.
            Edit(oSuper, 1, "Job No", "J100");
            Edit(oSuper, 1, "Name", "Australian Super");
            Edit(oSuper, 1, "Type", "Voluntary");
            oType = oSuper.Columns["SuperType"].CellValue(1);
            // Each of the four code columns rejects the code X1 with its own message, so no JobNo
            // or Supplier is ever written.
            foreach (var c in new[] { "Job No", "Cost Centre", "GL Account", "Supplier" }) Edit(oSuper, 0, c, "X1");
        });
        Assert.Equal(new[] { "Please select Superfund", "Record containing Australian Super and Voluntary already exists.",
            "Job No X1 is invalid.", "Cost Centre X1 is invalid.", "GL Account X1 is invalid.", "Supplier X1 is invalid." }, Ui.Messages);
        Assert.Equal(DBNull.Value, oType);
        Assert.Equal(0L, Convert.ToInt64(TestEnv.Scalar("SELECT COUNT(*) FROM PaySetup WHERE JobNo IS NOT NULL OR Supplier IS NOT NULL")));
    }

    [Fact]
    public void Delete_refused_at_the_prompt_and_timesheet_boxes_without_options_row_change_nothing()
    {
        // Gives the test one super row to delete and removes the PayOptions row.
        TestEnv.Sql("INSERT INTO PaySetup (EmpID, TypeID, ItemID) VALUES (0, 3, 401); DELETE FROM PayOptions");
        bool bPost = true;
        Ui.Answer = s => DialogResult.No;
        try
        {
            Open(f =>
            {
                // The delete is answered No, so the super row stays. With no PayOptions row, the
                // timesheet box remains unticked after the click.
                Click(f, "toolStripButtonDelete");
                Click(f, "checkBoxPostTimesheet");
                bPost = Ui.Find<CheckBox>(f, "checkBoxPostTimesheet").Checked;
            });
        }
        finally { Ui.Answer = s => DialogResult.Yes; }
        Assert.False(bPost);
        Assert.Equal(1L, Convert.ToInt64(TestEnv.Scalar("SELECT COUNT(*) FROM PaySetup WHERE TypeID = 3")));
    }

    [Fact]
    public void Opening_by_a_user_without_flag_56_writes_no_security_log()
    {
        // Opening the window as CLERK writes no SecurityLog row at all.
        Open(f => { }, "CLERK");
        Assert.Equal(0L, Convert.ToInt64(TestEnv.Scalar("SELECT COUNT(*) FROM SecurityLog")));
    }

    [Fact]
    public void Edit_employee_also_needs_the_recovery_codes_when_timesheets_are_posted()
    {
        // With timesheets posted, a missing WagesRecovGL alone is enough to refuse Edit employee.
        TestEnv.Sql("UPDATE PayOptions SET PostTimesheets = 1; UPDATE PaySetup SET WagesRecovGL = NULL");
        Open(f => Click(f, "toolStripButtonEditEmployee"));
        Assert.Contains("Please complete all payroll system settings", Ui.Messages.Single());
    }

    // ---- driving the window ----

    private void Open(Action<Form> script, string user = "ADMIN")
    {
        // The first pump lets the window finish its pending messages before the script reads any
        // control. The company is always 1, and the user defaults to ADMIN.
        Ui.Run(() => mPlugIn.Settings(user, 1, TestEnv.IniPath), ("frmDBKeyPaySettings", f => { Ui.Pump(); script(f); }));
    }

    private static string Text(Form f, string name) { return Ui.Find<Control>(f, name).Text; }
    private static C1TrueDBGrid Grid(Form f, string name) { return Ui.Find<C1TrueDBGrid>(f, name); }

    // A click on a button, tool strip button or check box.
    private static void Click(Form f, string name)
    {
        // Tool strip items are not in Controls, so Controls.Find returns nothing for them and
        // FindItem searches the tool strips instead.
        ToolStripItem oItem = f.Controls.Find(name, true).Length == 0 ? FindItem(f, name) : null;
        if (oItem != null) oItem.PerformClick();
        else
        {
            Control oControl = Ui.Find<Control>(f, name);
            if (oControl is Button) ((Button)oControl).PerformClick();
            else typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(oControl, new object[] { EventArgs.Empty });
        }
        // Pumping lets the click handlers and any messages they post finish before the test goes
        // on.
        Ui.Pump();
    }

    private static ToolStripItem FindItem(Control c, string name)
    {
        foreach (Control o in c.Controls)
        {
            // The search is depth first: a ToolStrip's Items indexer returns null for a missing
            // key, and ?? then recurses into that control's own children. The first match found is
            // returned, or null if none is found.
            ToolStripItem oItem = (o as ToolStrip)?.Items[name] ?? FindItem(o, name);
            if (oItem != null) return oItem;
        }
        return null;
    }

    // Types a code into a setup combo and closes its list.
    private static void Choose(Form f, string name, string text)
    {
        var oCombo = Ui.Find<C1Combo>(f, name);
        oCombo.Text = text;
        // The window checks the typed code when the list closes. Because the reflected method
        // belongs to ComboBox, the combo must be a ComboBox instance for Invoke to work.
        typeof(ComboBox).GetMethod("OnDropDownClosed", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(oCombo, new object[] { EventArgs.Empty });
    }

    // Edits one cell as a user does: go to the cell, start editing, type, commit.
    private static void Edit(C1TrueDBGrid g, int row, string column, string text)
    {
        // The grid's second child control is taken to be its DataGridView, which drives BeginEdit
        // and the dirty flag.
        var oView = (DataGridView)g.Controls[1];
        // The loop walks up the parents to the enclosing TabPage and selects it, so the grid is
        // shown before its cell is edited. The grid must sit inside a TabPage, or the walk runs
        // past the form to null.
        Control oPage = g.Parent;
        while (!(oPage is TabPage)) oPage = oPage.Parent;
        ((TabControl)oPage.Parent).SelectedTab = (TabPage)oPage;
        Ui.Pump();
        g.Row = row;
        g.Col = g.Columns.IndexOf(g.Columns[column]);
        Ui.Pump();
        // BeginEdit opens the cell editor, and the text is typed into it. Marking the cell dirty
        // and calling UpdateData then commits the value, so the window's validation and save run
        // on it.
        oView.BeginEdit(true);
        g.Editor.Text = text;
        oView.NotifyCurrentCellDirty(true);
        g.UpdateData();
        Ui.Pump();
    }
}
