using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Lanvitro.Common;
using MySqlConnector;
using Xunit;

// Tests that use the database share this collection, so they never run in parallel.
[CollectionDefinition("db", DisableParallelization = true)]
public class DbCollection
{
}

// The local MariaDB (stubs/db/start.sh) and a temporary INI pointing at it.
public static class TestEnv
{
    public static readonly string ConnectionString = "Server=127.0.0.1;Port=3307;Database=" + (Environment.GetEnvironmentVariable("PAYROLL_DB") ?? "payroll") + ";User ID=root;Password=;";

    private static readonly object mLock = new object();
    private static bool mbStarted;
    private static string msKeyPayBaseUrl = "http://127.0.0.1:5080/api/v2/";
    private static string msKeyPayApiKey = "sample-api-key";

    public static string RepoRoot
    {
        get
        {
            string sDir = AppDomain.CurrentDomain.BaseDirectory;
            while (sDir != null && !File.Exists(Path.Combine(sDir, "Payroll.sln")))
            {
                sDir = Path.GetDirectoryName(sDir);
            }
            return sDir ?? throw new Exception("Payroll.sln not found above " + AppDomain.CurrentDomain.BaseDirectory);
        }
    }

    public static string IniPath { get; } = Path.Combine(Path.GetTempPath(), "payroll-tests-" + Process.GetCurrentProcess().Id + ".ini");

    // Starts the database and loads the schema and samples once per test run; points
    // IniFileMethods.INIFile at the test INI on every call.
    public static void Init()
    {
        lock (mLock)
        {
            if (!mbStarted)
            {
                // Under Mono the first thread to make a control gets the await continuations of
                // every later window, so the shared UI thread makes one before any test does.
                Ui.Invoke(() => new Control().Dispose());
                ResetDb();
                WriteIni();
                mbStarted = true;
            }
            IniFileMethods.INIFile = IniPath;
        }
    }

    // Recreates the database from the schema and sample files (starting the server if needed).
    public static void ResetDb()
    {
        ProcessStartInfo oInfo = new ProcessStartInfo("bash", "\"" + Path.Combine(RepoRoot, "stubs", "db", "start.sh") + "\"")
        {
            UseShellExecute = false,
            RedirectStandardOutput = true,
            RedirectStandardError = true
        };
        using (Process oProcess = Process.Start(oInfo))
        {
            string sErr = oProcess.StandardError.ReadToEnd();
            oProcess.StandardOutput.ReadToEnd();
            oProcess.WaitForExit();
            if (oProcess.ExitCode != 0)
            {
                throw new Exception("stubs/db/start.sh failed: " + sErr);
            }
        }
    }

    // Rewrites the INI's [KeyPay] section.
    public static void SetKeyPay(string psBaseUrl, string psApiKey)
    {
        lock (mLock)
        {
            msKeyPayBaseUrl = psBaseUrl;
            msKeyPayApiKey = psApiKey;
            WriteIni();
            IniFileMethods.INIFile = IniPath;
        }
    }

    public static int Sql(string psSql)
    {
        using (MySqlConnection oConnection = new MySqlConnection(ConnectionString))
        using (MySqlCommand oCommand = new MySqlCommand(psSql, oConnection))
        {
            oConnection.Open();
            return oCommand.ExecuteNonQuery();
        }
    }

    // The first column of the first row; null when no row or NULL.
    public static object Scalar(string psSql)
    {
        using (MySqlConnection oConnection = new MySqlConnection(ConnectionString))
        using (MySqlCommand oCommand = new MySqlCommand(psSql, oConnection))
        {
            oConnection.Open();
            object oValue = oCommand.ExecuteScalar();
            return oValue == DBNull.Value ? null : oValue;
        }
    }

    private static void WriteIni()
    {
        File.WriteAllText(IniPath,
            "[Databases]\nDefault=" + ConnectionString + "\n" +
            "[KeyPay]\nBaseUrl=" + msKeyPayBaseUrl + "\nApiKey=" + msKeyPayApiKey + "\n");
    }
}
