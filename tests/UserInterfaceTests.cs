using System;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1TrueDBGrid;
using Lanvitro.Api;
using SytaNo.Presentation;
using Xunit;

// The plug-in's five COM calls, made as the host makes them (user, company, INI path), against the
// local database's sample company (KeyPay business 1001) and the KeyPay stand-in.
[Collection("db")]
public class UserInterfaceTests : IDisposable
{
    private readonly IUserInterface mPlugIn = new UserInterface();
    private readonly KeyPayFixture mKeyPay;

    public UserInterfaceTests()
    {
        TestEnv.ResetDb();
        mKeyPay = new KeyPayFixture();
    }

    public void Dispose() { mKeyPay.Dispose(); }

    [Fact]
    public void Settings_opens_with_the_company_setup_and_its_super_rows()
    {
        TestEnv.Sql("INSERT INTO PayLists (TypeID, ItemID, Description) VALUES (3, 401, 'Sample Super Fund'); " +
            "INSERT INTO PaySetup (EmpID, TypeID, ItemID, SuperType, JobNo, CostCentre, GL, Supplier) VALUES (0, 3, 401, 1, 'J100', 'ADM', 4.3, 'SUPER1')");
        string sBusinessId = null, sBank = null, sFund = null, sType = null, sJob = null;
        Ui.Run(() => mPlugIn.Settings("ADMIN", 1, TestEnv.IniPath), ("frmDBKeyPaySettings", f =>
        {
            sBusinessId = Ui.Find<Control>(f, "TDBKeyPayBusiness").Text;
            sBank = Ui.Find<Control>(f, "cmbBank").Text;
            var oSuper = Ui.Find<C1TrueDBGrid>(f, "TSuper");
            sFund = oSuper.Columns["Name"].CellText(0);
            sType = oSuper.Columns["Type"].CellText(0);
            sJob = oSuper.Columns[2].CellText(0);
        }));
        Assert.Equal(new[] { "1001", "2", "Sample Super Fund", "Salary Sacrifice", "J100" }, new[] { sBusinessId, sBank, sFund, sType, sJob });
    }

    [Fact]
    public void PayrunSync_lists_the_weekly_pay_runs_not_yet_imported()
    {
        TestEnv.Sql("INSERT INTO PayRuns (PayRunID, Schedule, StartDate, Completed) VALUES " +
            "(7001, 1, '2026-03-02', 0), (7002, 2, '2026-03-02', 0), (7003, 1, '2026-02-23', 1)");
        string sRows = null;
        Ui.Run(() => mPlugIn.PayrunSync("ADMIN", 1, TestEnv.IniPath), ("frmKeyPayPayRunSync", f =>
        {
            Ui.Find<CheckBox>(f, "chkWeekly").Checked = true;
            var oGrid = Ui.Find<C1TrueDBGrid>(f, "TPayRun");
            sRows = string.Join(",", Enumerable.Range(0, oGrid.RowCount).Select(r =>
                oGrid.Columns["PayRunID"].CellText(r) + " " + oGrid.Columns["Schedule"].CellText(r)));
        }));
        Assert.Equal("7001 Weekly", sRows);
    }

    [Fact]
    public void PostJobCodesAsLocations_adds_only_the_missing_locations()
    {
        string[] asNone = new string[0], asCodes = { "J100", "J200" };
        mPlugIn.PostJobCodesAsLocations("ADMIN", 1, TestEnv.IniPath, ref asNone);
        Assert.Equal(new[] { "J100" }, Names("location"));
        mPlugIn.PostJobCodesAsLocations("ADMIN", 1, TestEnv.IniPath, ref asCodes);
        Assert.Equal(new[] { "J100", "J200" }, Names("location"));
    }

    [Fact]
    public void PostCostCentresAsWorkTypes_adds_only_the_missing_work_types()
    {
        string[] asNone = new string[0], asCodes = { "ADM", "LAB" }, asNames = { "Administration", "Labour" };
        mPlugIn.PostCostCentresAsWorkTypes("ADMIN", 1, TestEnv.IniPath, ref asNone, ref asNone);
        Assert.Equal(new[] { "Administration" }, Names("worktype"));
        mPlugIn.PostCostCentresAsWorkTypes("ADMIN", 1, TestEnv.IniPath, ref asCodes, ref asNames);
        Assert.Equal(new[] { "Administration", "Labour" }, Names("worktype"));
    }

    [Fact]
    public void GetListofSQLServerNames_ends_in_its_own_message_on_mono()
    {
        string[] asServers = new string[20];
        Ui.Run(() => mPlugIn.GetListofSQLServerNames(TestEnv.IniPath, ref asServers));
        Assert.Contains("not implemented", Ui.Messages.Single());
        Assert.All(asServers, Assert.Null);
    }

    private static string[] Names(string psList)
    {
        return new KeyPayApiClient().Get("business/1001/" + psList).Select(t => (string)t["name"]).ToArray();
    }
}
