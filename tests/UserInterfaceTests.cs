using System;
using System.Linq;
using Lanvitro.Api;
using SytaNo.Presentation;
using Xunit;

// The plug-in's two posting COM calls and its server list, made as the host makes them (user, company,
// INI path), against the local database's sample company (KeyPay business 1001) and the KeyPay stand-in.
[Collection("db")]
public class UserInterfaceTests : IDisposable
{
    private readonly IUserInterface mPlugIn = new UserInterface();
    private readonly KeyPayFixture mKeyPay;

    public UserInterfaceTests()
    {
        // Reset here on every test, because TestEnv.Init inside the fixture resets only once per
        // run.
        TestEnv.ResetDb();
        mKeyPay = new KeyPayFixture();
    }

    public void Dispose() { mKeyPay.Dispose(); }

    [Fact]
    public void PostJobCodesAsLocations_adds_only_the_missing_locations()
    {
        string[] asNone = new string[0], asCodes = { "J100", "J200" };
        mPlugIn.PostJobCodesAsLocations("ADMIN", 1, TestEnv.IniPath, ref asNone);
        // An empty call leaves just the sample location, and the second call must not duplicate
        // J100.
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
        // No window scripts are given, so the watcher only answers and records message boxes.
        Ui.Run(() => mPlugIn.GetListofSQLServerNames(TestEnv.IniPath, ref asServers));
        Assert.Contains("not implemented", Ui.Messages.Single());
        // None of the 20 slots is filled.
        Assert.All(asServers, Assert.Null);
    }

    private static string[] Names(string psList)
    {
        return new KeyPayApiClient().Get("business/1001/" + psList).Select(t => (string)t["name"]).ToArray();
    }
}
