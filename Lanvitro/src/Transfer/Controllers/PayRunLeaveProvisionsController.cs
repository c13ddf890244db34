/*
 * Values each leave accrual of a pay run in money and posts it as a balanced pair: a debit on the
 * leave expense GL and a credit on the leave provision GL. Both come from the employee's own
 * leave-provision row for that category. Accruals without that setup or without a pay rate are
 * reported as errors, and any error makes Safely return no lines.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using Lanvitro.Common;
using Lanvitro.Models.JobData;
using LanvitroPayrollIntegration.Enums;
using Newtonsoft.Json.Linq;

namespace Lanvitro.Transfer.Controllers
{
    /// <summary>
    /// Leave accrued in a pay run, valued at the employee's pay rate: for each accrual, the
    /// employee's leave-provision row of that leave category gives the rate (LPRateID, a pay
    /// category), job, cost centre, expense GL (debit) and provision GL (credit).
    /// </summary>
    public class PayRunLeaveProvisionsController : PayRunPartControllerBase
    {
        public PayRunLeaveProvisionsController(string psUserId, int piCompanyNumber, int piBusinessId)
            : base(psUserId, piCompanyNumber, piBusinessId)
        {
        }

        public IList<Transactions> SyncPayRunLeaveProvisionsByPayRunID(int piPayRunId, ref Label plblStatus)
        {
            Label status = plblStatus;
            return Safely("Leave", () =>
            {
                var lines = new List<Transactions>();
                // Leave taken is excluded in the query and skipped again below, so only accruals
                // are valued.
                JToken part = GetPayRunPart(piPayRunId, "leaveaccrued?includeLeaveTaken=false", "Leave", status);
                if (part == null)
                {
                    return lines;
                }
                var encryption = new PayRateEncryption();
                foreach (JToken item in PerEmployee(part, "leave"))
                {
                    decimal hours = item.Value<decimal>("amount");
                    if (item.Value<string>("accrualType") == "LeaveTaken" || hours == 0)
                    {
                        continue;
                    }
                    int empId = item.Value<int>("employeeId");
                    string what = item.Value<string>("leaveCategoryName") + " of " + EmployeeText(item);
                    // Uses the employee's own row for the leave category, not the company-level
                    // row of employee 0.
                    DataRow row = SetupRow(PaySetupTypeIDEnum.LeaveProvision, empId, item.Value<int>("leaveCategoryId"));
                    DataRow rate = SetupRow(PaySetupTypeIDEnum.PayRateCategory, empId, DataMethods.GetInteger(row, "LPRateID"));
                    decimal payRate;
                    // The pay rate is stored Base64-encoded. It is decoded and parsed with the
                    // invariant culture, and a missing or unparsable value leaves payRate at 0,
                    // which is caught below.
                    decimal.TryParse(encryption.Base64Decode(DataMethods.GetString(rate, "PayRate")), NumberStyles.Any, CultureInfo.InvariantCulture, out payRate);
                    // Both GLs must be set, since the pair below needs a debit side and a credit
                    // side.
                    if (row == null || DataMethods.GetDouble(row, "LeaveExpGL") == 0 || DataMethods.GetDouble(row, "LeaveProvGL") == 0)
                    {
                        AddError("No leave provision (expense and provision GL) is set up for " + what + ".");
                        continue;
                    }
                    if (payRate == 0)
                    {
                        AddError("No pay rate is set for the leave provision rate of " + what + ".");
                        continue;
                    }
                    // For example, 7.6 hours at 32.50 gives 247.00, rounded to cents.
                    decimal amount = Math.Round(hours * payRate, 2);
                    // The hours print without trailing zeros, so 7.60 appears as 7.6h.
                    string description = "Leave " + what + " " + hours.ToString("0.####", CultureInfo.InvariantCulture) + "h";
                    string job = DataMethods.GetString(row, "JobNo");
                    string costCentre = DataMethods.GetString(row, "CostCentre");
                    // These lines have no supplier. The two lines of one accrual carry the same
                    // job, cost centre and description and net to zero.
                    lines.Add(NewLine(ciTTypeLeave, "", job, costCentre, DataMethods.GetDouble(row, "LeaveExpGL"), amount, description));
                    lines.Add(NewLine(ciTTypeLeave, "", job, costCentre, DataMethods.GetDouble(row, "LeaveProvGL"), -amount, description));
                }
                return lines;
            });
        }
    }
}
