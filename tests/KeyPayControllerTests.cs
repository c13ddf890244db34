/*
 * Checks the payroll list syncs and the business-name lookup against the KeyPay fixture and the
 * local database, reading back the HTTP status, the Error text and the rows written to PayLists
 * and PaySetup. Each test builds a controller for a user, a number and business 1001 (or an id the
 * fixture does not know), calls its sync method, then counts rows. xUnit makes a new instance per
 * test, so the constructor's clean-up and a new fixture come before every test. The "db"
 * collection keeps these tests from running alongside other database tests.
 */
using System;
using System.Net;
using System.Text;
using Lanvitro.Api;
using Lanvitro.Transfer.Controllers;
using LanvitroPayrollIntegration.Enums;
using Xunit;

// The payroll-service controllers and the business lookup, against the stand-in server and the
// local database (business 1001 of stubs/KeyPayServer/sample-data.json).
[Collection("db")]
public class KeyPayControllerTests : IDisposable
{
    /// <summary>
    /// The business the fixture serves; business 9999 and employee 4242 are used as ids it answers
    /// with NotFound.
    /// </summary>
    private const int ciBusiness = 1001;
    /// <summary>
    /// Created as a field initialiser, so each test gets its own fixture, released in Dispose.
    /// </summary>
    private readonly KeyPayFixture mKeyPay = new KeyPayFixture();

    /// <summary>
    /// Runs before each test, so every count below reflects only what that test's own syncs wrote.
    /// </summary>
    public KeyPayControllerTests()
    {
        // Only the sample's company setup row stays.
        TestEnv.Sql("DELETE FROM PayLists; DELETE FROM PaySetup WHERE EmpID <> 0 OR TypeID <> 1;");
    }

    public void Dispose()
    {
        mKeyPay.Dispose();
    }

    /// <summary>
    /// psWhere is pasted in as raw SQL; "1=1" counts the whole table.
    /// </summary>
    private static long Count(string psTable, string psWhere)
    {
        return Convert.ToInt64(TestEnv.Scalar("SELECT COUNT(*) FROM " + psTable + " WHERE " + psWhere));
    }

    [Fact]
    public void BusinessNameIsLookedUpAndAnUnknownBusinessIsNotFound()
    {
        // HttpStatusKeyPayApi holds the status of the last call the object made.
        var oBusiness = new BusinessApiData("ADMIN", 1);
        Assert.Equal("Sample Pty Ltd", oBusiness.GetBusinessName(ciBusiness));
        Assert.Equal(HttpStatusCode.OK, oBusiness.HttpStatusKeyPayApi);

        // An unknown business does not throw: the lookup returns the text "NotFound" and records
        // the 404 status.
        Assert.Equal("NotFound", oBusiness.GetBusinessName(9999));
        Assert.Equal(HttpStatusCode.NotFound, oBusiness.HttpStatusKeyPayApi);

        // A list sync for an unknown business must fail as a whole, fill Error and leave PayLists
        // empty.
        var oSync = new DeductionCategoryController("ADMIN", 1, 9999);
        oSync.SyncDeductionCategory();
        Assert.Equal(HttpStatusCode.NotFound, oSync.HttpStatusKeyPayApi);
        Assert.NotEqual("", oSync.Error);
        Assert.Equal(0, Count("PayLists", "1=1"));
    }

    [Fact]
    public void NoServiceGivesStatusZeroAndAnError()
    {
        // Nothing answers at this address, so no HTTP response arrives and the status stays 0,
        // which has no HttpStatusCode member and so needs the cast.
        TestEnv.SetKeyPay("http://127.0.0.1:1/api/v2/", KeyPayFixture.ApiKey);
        var oSync = new EmployeeDetailsController("ADMIN", 1, ciBusiness);
        oSync.SyncSuperSystemSettings();
        Assert.Equal((HttpStatusCode)0, oSync.HttpStatusKeyPayApi);
        Assert.NotEqual("", oSync.Error);
    }

    [Fact]
    public void CategorySyncsWriteListsAndCompanyRowsKeepingTheUsersSettings()
    {
        int iDeductions = (int)PaySetupTypeIDEnum.PaySetupNonRecoveryDeductions;
        // Two user-made company rows: 501 is a category KeyPay returns and carries the user's job
        // J200; 999 is not returned and should be dropped.
        TestEnv.Sql("INSERT INTO PaySetup (EmpID, TypeID, ItemID, JobNo) VALUES (0, " + iDeductions + ", 501, 'J200'), (0, " + iDeductions + ", 999, 'J100')");

        // The deduction sync runs twice to show a rerun adds no duplicate list or setup rows.
        new DeductionCategoryController("ADMIN", 1, ciBusiness).SyncDeductionCategory();
        new DeductionCategoryController("ADMIN", 1, ciBusiness).SyncDeductionCategory();
        new EmployerLiabilityCategoryController("ADMIN", 1, ciBusiness).SyncEmployerLiabilityCategory();
        new EmployeeDetailsController("ADMIN", 1, ciBusiness).SyncSuperSystemSettings();

        // Three categories give three setup rows: 501 keeps its J200 while 999 is deleted, so the
        // sync adds and removes rows but leaves existing ones alone.
        Assert.Equal(3, Count("PayLists", "EmpID = 0 AND TypeID = " + iDeductions));
        Assert.Equal("Union Fees", TestEnv.Scalar("SELECT Description FROM PayLists WHERE ItemID = 501"));
        Assert.Equal(3, Count("PaySetup", "EmpID = 0 AND TypeID = " + iDeductions));
        Assert.Equal(1, Count("PaySetup", "ItemID = 501 AND JobNo = 'J200'"));
        Assert.Equal(0, Count("PaySetup", "ItemID = 999"));
        // Liability categories get company setup rows, while super categories get list rows only.
        Assert.Equal(2, Count("PaySetup", "EmpID = 0 AND TypeID = " + (int)PaySetupTypeIDEnum.PaySetupEmployerLiabilities));
        Assert.Equal(2, Count("PayLists", "EmpID = 0 AND TypeID = " + (int)PaySetupTypeIDEnum.PaySetupNonRecoverySuper));
        Assert.Equal(0, Count("PaySetup", "TypeID = " + (int)PaySetupTypeIDEnum.PaySetupNonRecoverySuper));
    }

    [Fact]
    public void EmployeeLeaveAndPayRateSyncsWriteThatEmployeesRowsKeepingChargeOut()
    {
        int iRates = (int)PaySetupTypeIDEnum.PayRateCategory;
        new EmployeeLeaveAllowancesController("ADMIN", 1, ciBusiness, 5001).SyncEmployeeLeaveAllowances();
        new EmployeePayRatesController("ADMIN", 1, ciBusiness, 5001).SyncEmployeePayRatesAndCategories(EmployeeRefreshType.TimeSheets);

        Assert.Equal(2, Count("PayLists", "EmpID = 5001 AND TypeID = " + (int)PaySetupTypeIDEnum.LeaveCategory));
        Assert.Equal(2, Count("PayLists", "EmpID = 5001 AND TypeID = " + iRates));
        // PayRate is stored Base64-encoded text, so the test decodes it before comparing.
        string sRate = (string)TestEnv.Scalar("SELECT PayRate FROM PaySetup WHERE EmpID = 5001 AND ItemID = 201 AND TypeID = " + iRates);
        Assert.Equal("35.5", Encoding.UTF8.GetString(Convert.FromBase64String(sRate)));

        // Overwrites both encoded fields to see which one a later pay-rate sync restores.
        TestEnv.Sql("UPDATE PaySetup SET ChargeOut = 'NjA=', PayRate = 'MA==' WHERE EmpID = 5001 AND ItemID = 201");
        var oSync = new EmployeePayRatesController("ADMIN", 1, ciBusiness, 5001);
        oSync.SyncEmployeePayRatesAndCategories(EmployeeRefreshType.LeaveAllowances);

        Assert.Equal(HttpStatusCode.OK, oSync.HttpStatusKeyPayApi);
        Assert.Equal(2, Count("PaySetup", "EmpID = 5001 AND TypeID = " + iRates));
        // Still two rows, ChargeOut keeps the user's value and PayRate is back to the synced
        // sRate, so the sync rewrites rates but never the charge-out.
        Assert.Equal(1, Count("PaySetup", "EmpID = 5001 AND ItemID = 201 AND ChargeOut = 'NjA=' AND PayRate = '" + sRate + "'"));

        // An employee the fixture does not know gives NotFound.
        var oUnknown = new EmployeeLeaveAllowancesController("ADMIN", 1, ciBusiness, 4242);
        oUnknown.SyncEmployeeLeaveAllowances();
        Assert.Equal(HttpStatusCode.NotFound, oUnknown.HttpStatusKeyPayApi);
    }
}
