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
        TestEnv.ResetDb();
        mKeyPay = new KeyPayFixture();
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
        Ui.Answer = s => DialogResult.Yes;
        mKeyPay.Dispose();
    }

    [Fact]
    public void Opening_shows_the_first_employee_by_surname_with_names_leave_and_timesheet_rates()
    {
        string[] asSeen = null;
        Open(f =>
        {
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
        Assert.Equal(new[] { "Anders,Brooks", "J200", "Riverside Build", "Fitout Labour", "8.1", "Wages Recovered - Jobs",
            "Annual Leave J200", "Permanent Ordinary Hours 35.5 60", "True 2" }, asSeen);
    }

    // Opens Settings, clicks Edit employee there and runs the script in the employee window.
    private static void Open(Action<Form> script)
    {
        Ui.Run(() => new UserInterface().Settings("ADMIN", 1, TestEnv.IniPath),
            ("frmDBKeyPaySettings", f => Ui.Find<ToolStrip>(f, "mba1").Items["toolStripButtonEditEmployee"].PerformClick()),
            ("frmEmployeeDetails", f => { Ui.Pump(); script(f); }));
    }

    private static C1TrueDBGrid Grid(Form f, string name) { return Ui.Find<C1TrueDBGrid>(f, name); }

    private static C1Combo Combo(Form f, string name) { return Ui.Find<C1Combo>(f, name); }

    private static string Texts(C1TrueDBGrid grid, string column)
    {
        return string.Join(",", Enumerable.Range(0, grid.RowCount).Select(r => grid.Columns[column].CellText(r)));
    }

    // Calls a protected On... method, as the control does on a user's action.
    private static void Raise(object control, string method, EventArgs e)
    {
        control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
    }
}
