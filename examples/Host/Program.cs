/*
 * The host ledger program's part and no more: creates the plug-in's COM class and calls the
 * method named on the command line.
 *   Host.exe <Settings|PayrunSync> <userId> <companyNumber> <iniFile>
 *   Host.exe PostJobCodesAsLocations <userId> <companyNumber> <iniFile> [jobCode ...]
 *   Host.exe PostCostCentresAsWorkTypes <userId> <companyNumber> <iniFile> [code=name ...]
 *   Host.exe GetListofSQLServerNames <iniFile>
 */
using System;
using System.Linq;
using SytaNo.Presentation;

class Program
{
    [STAThread]
    static int Main(string[] args)
    {
        if (args.Length < 2)
        {
            Console.Error.WriteLine("usage: Host.exe <method> <userId> <companyNumber> <iniFile> [items...] | GetListofSQLServerNames <iniFile>");
            return 2;
        }
        IUserInterface oPlugIn = new UserInterface();
        if (args[0] == "GetListofSQLServerNames")
        {
            string[] sServers = new string[20];
            oPlugIn.GetListofSQLServerNames(args[1], ref sServers);
            Console.WriteLine(string.Join(Environment.NewLine, sServers.Where(s => s != null)));
            return 0;
        }
        string sUserId = args[1];
        int iCompanyNumber = int.Parse(args[2]);
        string sIniFile = args[3];
        string[] sItems = args.Skip(4).ToArray();
        switch (args[0])
        {
            case "Settings":
                oPlugIn.Settings(sUserId, iCompanyNumber, sIniFile);
                break;
            case "PayrunSync":
                oPlugIn.PayrunSync(sUserId, iCompanyNumber, sIniFile);
                break;
            case "PostJobCodesAsLocations":
                oPlugIn.PostJobCodesAsLocations(sUserId, iCompanyNumber, sIniFile, ref sItems);
                break;
            case "PostCostCentresAsWorkTypes":
                string[] sCodes = sItems.Select(s => s.Split('=')[0]).ToArray();
                string[] sNames = sItems.Select(s => s.Contains('=') ? s.Substring(s.IndexOf('=') + 1) : s).ToArray();
                oPlugIn.PostCostCentresAsWorkTypes(sUserId, iCompanyNumber, sIniFile, ref sCodes, ref sNames);
                break;
            default:
                Console.Error.WriteLine("unknown method " + args[0]);
                return 2;
        }
        return 0;
    }
}
