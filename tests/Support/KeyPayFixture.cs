using System;
using System.IO;
using KeyPayServer;

// Starts the payroll service stand-in (stubs/KeyPayServer) in-process on a free port, over a
// fresh copy of its sample data, and points the test INI's [KeyPay] section at it.
public sealed class KeyPayFixture : IDisposable
{
    public const string ApiKey = ApiServer.DefaultApiKey;

    private readonly ApiServer mServer = new ApiServer();
    private readonly string msDataFile = Path.Combine(Path.GetTempPath(), "keypay-data-" + Guid.NewGuid().ToString("N") + ".json");

    public KeyPayFixture(string psApiKey = ApiKey)
    {
        TestEnv.Init();
        File.Copy(Path.Combine(TestEnv.RepoRoot, "stubs", "KeyPayServer", "sample-data.json"), msDataFile);
        mServer.Start(0, msDataFile, ApiKey);
        TestEnv.SetKeyPay(BaseUrl, psApiKey);
    }

    public string BaseUrl
    {
        get { return mServer.BaseUrl; }
    }

    public void Dispose()
    {
        mServer.Stop();
        File.Delete(msDataFile);
    }
}
