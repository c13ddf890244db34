/*
 * Pulls every employee of the business page by page, then reconciles the PaySetup Employee rows
 * against them. Matching rows get their surname and first name refreshed, and each employee with
 * no row gets a new one. SyncSuperSystemSettings separately copies the business's super funds into
 * the company PayLists entries. Failures end up in Error rather than being thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using LanvitroPayrollIntegration.Enums;
using Newtonsoft.Json.Linq;

namespace Lanvitro.Transfer.Controllers
{
    /// <summary>Brings the business's employees and superannuation funds into the local tables.</summary>
    public class EmployeeDetailsController : KeyPayControllerBase
    {
        private const int ciPageSize = 100;

        public EmployeeDetailsController(string psUserId, int piCompanyNumber, int piBusinessId)
            : base(psUserId, piCompanyNumber, piBusinessId)
        {
        }

        /// <summary>
        /// Writes one PaySetup row of type Employee per employee of the business (EmpID = the service's id).
        /// Existing rows get the current names and keep the user's wages, tax and recovery settings; new
        /// rows start with "use system defaults" set.
        /// </summary>
        public void SyncEmployeeDetails()
        {
            try
            {
                Dictionary<int, JToken> employees = new Dictionary<int, JToken>();
                // The skip advances 0, 100, 200 and so on. With 230 employees, the third page
                // holds 30 and ends the loop; with exactly 200, a fourth, empty request is needed
                // to stop.
                for (int iSkip = 0; ; iSkip += ciPageSize)
                {
                    List<JToken> page = GetListFromBusiness("employee/unstructured?$top=" + ciPageSize + "&$skip=" + iSkip);
                    if (page == null)
                    {
                        // One failed page abandons the whole sync before any table is opened, so
                        // no partial employee list is written.
                        return;
                    }
                    foreach (JToken employee in page)
                    {
                        int iId = IdOf(employee, "id");
                        // Id 0 (absent or non-numeric) and ids repeated across pages are dropped;
                        // the first copy wins.
                        if (iId > 0 && !employees.ContainsKey(iId))
                        {
                            employees.Add(iId, employee);
                        }
                    }
                    if (page.Count != ciPageSize)
                    {
                        break;
                    }
                }

                DataHandler dataHandler = new DataHandler(DatabaseTypeEnum.KeyPayPayroll, msUserId, miCompanyNumber, "SELECT * FROM PaySetup", true);
                try
                {
                    foreach (DataRow row in dataHandler.DataRows)
                    {
                        JToken employee;
                        int iEmpId = DataMethods.GetInteger(row, "EmpID");
                        // Only Employee rows are matched. Removing the id afterwards leaves the
                        // dictionary holding just the employees that still need a row, and it also
                        // means only the first row with a given EmpID is renamed.
                        if (DataMethods.GetInteger(row, "TypeID") == (int)PaySetupTypeIDEnum.Employee && employees.TryGetValue(iEmpId, out employee))
                        {
                            SetName(row, "EmpLastName", TextOf(employee, "surname"));
                            SetName(row, "EmpFirstName", TextOf(employee, "firstName"));
                            employees.Remove(iEmpId);
                        }
                    }
                    // Renamed rows are saved before new rows are created. Rows for employees the
                    // service no longer lists are left in place.
                    dataHandler.UpdateDatabase();

                    foreach (KeyValuePair<int, JToken> employee in employees)
                    {
                        DataRow newRow = dataHandler.GetNewDataRow();
                        newRow["EmpID"] = employee.Key;
                        newRow["TypeID"] = (int)PaySetupTypeIDEnum.Employee;
                        newRow["ItemID"] = 0;
                        newRow["EmpLastName"] = TextOf(employee.Value, "surname");
                        newRow["EmpFirstName"] = TextOf(employee.Value, "firstName");
                        newRow["UseDefaultSettings"] = true;
                        dataHandler.AddDataRow(newRow);
                    }
                }
                finally
                {
                    dataHandler.CloseDataHandler();
                }
            }
            catch (Exception ex)
            {
                Error = ex.Message;
            }
        }

        /// <summary>Writes the business's superannuation funds into PayLists (type PaySetupNonRecoverySuper).</summary>
        public void SyncSuperSystemSettings()
        {
            try
            {
                List<JToken> funds = GetListFromBusiness("superfund");
                if (funds != null)
                {
                    WritePayLists(0, PaySetupTypeIDEnum.PaySetupNonRecoverySuper, NamesById(funds, "id", "name"));
                }
            }
            catch (Exception ex)
            {
                Error = ex.Message;
            }
        }

        private static void SetName(DataRow pRow, string psField, string psValue)
        {
            // GetString turns DBNull into "", so a null column and an empty service name count as
            // equal. In that case the row is left unmodified.
            if (DataMethods.GetString(pRow, psField) != psValue)
            {
                pRow[psField] = psValue;
            }
        }
    }
}
