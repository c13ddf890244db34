/*
 * COM-visible entry points a host program calls to open the settings and pay-run sync forms, post
 * job codes and cost centres, and list SQL Server instances on the network. Each call sets the
 * static INI file path from its argument. The posting methods set it only when their input passes
 * the length checks. The form methods load the user's permissions and then show a modal dialog.
 * The posting methods look up a business ID for the user and company and hand it, together with
 * the arrays, to a controller.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Lanvitro.Common;
using Lanvitro.Transfer.Controllers;
using System.Data;
using System.Data.Sql;

namespace SytaNo.Presentation
{
    /// <summary>
    /// Fixed GUIDs give COM clients a stable identity for the interface and the class; changing
    /// them breaks existing registrations.
    /// </summary>
    [Guid("3181E9C6-AB8E-4F60-A89E-0A0DDF3289C6"), ComVisible(true)]
    public interface IUserInterface
    {
        void Settings(string sUserId, int iCompanyNumber, string sINIFile);

        void PayrunSync(string sUserId, int iCompanyNumber, string sINIFile);

        void PostJobCodesAsLocations(string psUserId, int piCompanyNumber, string sINIFile, ref string[] sArrJobCodes);

        void PostCostCentresAsWorkTypes(string psUserId, int piCompanyNumber, string sINIFile, ref string[] sArrCCCodes, ref string[] sArrCCNames);

        /// <summary>
        /// The caller must size sArrServerNamesOut in advance; it is filled in place and cannot
        /// grow.
        /// </summary>
        void GetListofSQLServerNames(string sINIFile, ref string[] sArrServerNamesOut);
    }

    /// <summary>
    /// ClassInterfaceType.None exposes only IUserInterface to COM, so a new public method is
    /// callable from COM only once it is added to the interface.
    /// </summary>
    [Guid("D2AFD78B-0164-41E7-ACC0-BA8B44A05922"), ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class UserInterface : IUserInterface
    {
        public void Settings(string psUserId,
                             int piCompanyNumber,
                             string psINIFile)
        {
            IniFileMethods.INIFile = psINIFile;
            // Permissions are loaded into the shared singleton before the form is created.
            UserPermissions.Instance.LoadUserPermissions(psUserId, piCompanyNumber);

            // ShowDialog blocks until the form closes, and using disposes it afterwards.
            using (frmDBKeyPaySettings oForm = new frmDBKeyPaySettings())
            {
                oForm.UserId = psUserId;
                oForm.CompanyNumber = piCompanyNumber;
                oForm.ShowDialog();
            }
        }

        public void PayrunSync(string psUserId,
                               int piCompanyNumber,
                               string psINIFile)
        {
            IniFileMethods.INIFile = psINIFile;
            UserPermissions.Instance.LoadUserPermissions(psUserId, piCompanyNumber);

            using (frmKeyPayPayRunSync oForm = new frmKeyPayPayRunSync())
            {
                oForm.UserId = psUserId;
                oForm.CompanyNumber = piCompanyNumber;
                oForm.ShowDialog();
            }
        }

        public void PostJobCodesAsLocations(string psUserId,
                                            int piCompanyNumber,
                                            string psINIFile,
                                            ref string[] sArrJobCodes)
        {
            // An empty array does nothing at all, and the INI path is not set.
            if (sArrJobCodes.Length != 0)
            {
                IniFileMethods.INIFile = psINIFile;

                KeyPayBusinessData oKeyPayBusinessData = new KeyPayBusinessData(psUserId, piCompanyNumber);
                var lngKeyPayBusinessID = oKeyPayBusinessData.GetKeyPayBusinessID();

                JobCodeController pJobCodeController = new JobCodeController(psUserId, piCompanyNumber, lngKeyPayBusinessID);
                if (pJobCodeController != null)
                {
                    pJobCodeController.PostJobCodesToKeyPayLocations(sArrJobCodes);
                }
            }
        }

        public void PostCostCentresAsWorkTypes(string psUserId,
                                               int piCompanyNumber,
                                               string psINIFile,
                                               ref string[] sArrCCCodes, 
                                               ref string[] sArrCCNames)
        {
            // Codes and names are paired by index, so both arrays must have the same non-zero
            // length; otherwise nothing is posted.
            if (sArrCCCodes.Length != 0 && sArrCCCodes.Length == sArrCCNames.Length)
            {
                IniFileMethods.INIFile = psINIFile;

                KeyPayBusinessData oKeyPayBusinessData = new KeyPayBusinessData(psUserId, piCompanyNumber);
                var lngKeyPayBusinessID = oKeyPayBusinessData.GetKeyPayBusinessID();

                CostCentreController pCostCentreController = new CostCentreController(psUserId, piCompanyNumber, lngKeyPayBusinessID);
                if (pCostCentreController != null)
                {
                    pCostCentreController.PostCostCentresToKeyPayWorkTypes(sArrCCCodes, sArrCCNames);
                }
            }
        }

        public void GetListofSQLServerNames(string psINIFile, ref string[] sArrServerNamesOut) 
        {
            IniFileMethods.INIFile = psINIFile;

            try
            {
                // A named instance is written as Server\Instance; a default instance is written as
                // the server name alone.
                using (DataTable oTableServers = SqlDataSourceEnumerator.Instance.GetDataSources())
                {
                    // index counts the rows seen. Names past the end of the array are dropped,
                    // e.g. with 3 slots and 5 servers only the first 3 are stored. Slots that are
                    // never reached keep their earlier values.
                    int index = -1;
                    if (oTableServers.Rows.Count > 0)
                    {
                        foreach (DataRow row in oTableServers.Rows)
                        {
                            string name = "";
                            string instanceName = row["InstanceName"].ToString();

                            if (!String.IsNullOrEmpty(instanceName))
                            {
                                name = row["ServerName"] + "\\" + instanceName;
                            }
                            else
                            {
                                name = row["ServerName"].ToString();
                            }

                            index++;

                            if (sArrServerNamesOut.Length != 0 && index < sArrServerNamesOut.Length)
                            {
                                sArrServerNamesOut[index] = name;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure is shown in a message box instead of being thrown to the COM caller;
                // names already written stay in the array.
                MessageBox.Show(ex.Message, "Failed to retrieve existing SQL Servers Names.", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
