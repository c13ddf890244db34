using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Lanvitro.Common;
using Lanvitro.Models.JobData;
using LanvitroPayrollIntegration.Enums;
using Newtonsoft.Json.Linq;

namespace Lanvitro.Transfer.Controllers
{
    /// <summary>
    /// Job-costing journals (TType 0) from the timesheets of a pay run's period: the location names
    /// the job and the work type the cost centre (job codes and cost centres were pushed to KeyPay
    /// as such), valued at hours × the employee's charge-out rate for the timesheet's pay category.
    /// A timesheet whose job or cost centre cannot be found is a level 1 problem (it is skipped and
    /// entered by hand); a missing charge-out rate is a level 2 problem (the import must wait).
    /// </summary>
    public class TimesheetsController : PayRunPartControllerBase
    {
        public TimesheetsController(string psUserId, int piCompanyNumber, int piBusinessId)
            : base(psUserId, piCompanyNumber, piBusinessId)
        {
            Level1Error = "";
            Level2Error = "";
        }

        public string Level1Error { get; set; }

        public string Level2Error { get; set; }

        /// <summary>
        /// With pbValidateOnly the problems go to Level1Error and Level2Error (each a block ending
        /// with a newline) and no lines are returned; otherwise the lines of the timesheets without
        /// problems are returned, and level 2 problems go to Error. The lines are dated on the
        /// payment date. piCounter (the PayRuns row) is not needed: the period comes from KeyPay.
        /// </summary>
        public IList<Transactions> SyncTimesheetByPayRunID(int piCounter, int piPayRunId, DateTime pdtPaymentDate, ref Label plblStatus, bool pbValidateOnly)
        {
            Label status = plblStatus;
            return Safely("Timesheets", () =>
            {
                var lines = new List<Transactions>();
                JToken payRun = GetPayRun(piPayRunId, "Timesheets");
                string period = payRun == null ? "" : "timesheet?fromDate=" + payRun.Value<DateTime>("payPeriodStarting").ToString("yyyy-MM-dd") +
                                                      "&toDate=" + payRun.Value<DateTime>("payPeriodEnding").ToString("yyyy-MM-dd");
                JToken timesheets = payRun == null ? null : GetFromBusiness(period);
                Dictionary<int, string> jobs = timesheets == null ? null : KeyPayCodes("location");
                Dictionary<int, string> costCentres = jobs == null ? null : KeyPayCodes("worktype");
                if (costCentres == null)
                {
                    if (payRun != null)
                    {
                        Error = "Timesheets: the timesheets of pay run " + piPayRunId + " could not be read from KeyPay. " + Error;
                    }
                    // Unread timesheets stop the import like any level 2 problem.
                    Level2Error = pbValidateOnly ? Error + Environment.NewLine : "";
                    return lines;
                }
                mdtLineDate = pdtPaymentDate.Date;

                var level1 = new List<string>();
                var level2 = new List<string>();
                var encryption = new PayRateEncryption();
                HashSet<string> knownJobs = Codes(DatabaseTypeEnum.Taskmaster, "SELECT Job_No FROM Jobs WHERE PreventPosting = 0", "Job_No");
                var jobCostCentres = new Dictionary<string, HashSet<string>>();
                List<JToken> sheets = timesheets.Where(t => t.Value<string>("status") != "Rejected").ToList();
                for (int i = 0; i < sheets.Count; i++)
                {
                    JToken sheet = sheets[i];
                    status.Text = "Timesheet " + (i + 1) + "/" + sheets.Count;
                    int empId = sheet.Value<int>("employeeId");
                    DateTime start = sheet.Value<DateTime>("startTime");
                    decimal hours = sheet.Value<decimal?>("units") ?? (decimal)(sheet.Value<DateTime>("endTime") - start).TotalHours;
                    string what = "Timesheet " + start.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture) + " of " + EmployeeText(sheet) + ": ";

                    decimal chargeOut;
                    DataRow rate = SetupRow(PaySetupTypeIDEnum.PayRateCategory, empId, sheet.Value<int>("payCategoryId"));
                    decimal.TryParse(encryption.Base64Decode(DataMethods.GetString(rate, "ChargeOut")), NumberStyles.Any, CultureInfo.InvariantCulture, out chargeOut);
                    string job, costCentre;
                    jobs.TryGetValue(sheet.Value<int?>("locationId") ?? 0, out job);
                    costCentres.TryGetValue(sheet.Value<int?>("workTypeId") ?? 0, out costCentre);
                    if (job != null && !jobCostCentres.ContainsKey(job))
                    {
                        jobCostCentres[job] = Codes(DatabaseTypeEnum.TransEnt, SqlHelper.GetFilteredCostCentreSelectCommand(job, msUserId, miCompanyNumber), "Code");
                    }

                    if (chargeOut == 0)
                    {
                        level2.Add(what + "no charge-out rate is set for pay category " + sheet.Value<int>("payCategoryId") + ".");
                    }
                    else if (job == null || !knownJobs.Contains(job))
                    {
                        level1.Add(what + "its location is not a job open for posting.");
                    }
                    else if (costCentre == null || !jobCostCentres[job].Contains(costCentre))
                    {
                        level1.Add(what + "its work type is not a cost centre of job " + job + ".");
                    }
                    else
                    {
                        lines.Add(NewLine(0, "", job, costCentre, 0, Math.Round(hours * chargeOut, 2),
                                          what.TrimEnd(' ', ':') + " " + hours.ToString("0.##", CultureInfo.InvariantCulture) + "h"));
                    }
                }

                string header = "Pay run " + piPayRunId + " ending " + payRun.Value<DateTime>("payPeriodEnding").ToString("dd/MM/yyyy", CultureInfo.InvariantCulture) + ":" + Environment.NewLine;
                if (pbValidateOnly)
                {
                    Level1Error = Block(header, level1);
                    Level2Error = Block(header, level2);
                    return new List<Transactions>();
                }
                if (level2.Count > 0)
                {
                    Error = Block(header, level2).TrimEnd();
                    return new List<Transactions>();
                }
                return Consolidated(lines);
            });
        }

        private static string Block(string psHeader, List<string> pTexts)
        {
            return pTexts.Count == 0 ? "" : psHeader + string.Concat(pTexts.Select(t => "  " + t + Environment.NewLine));
        }

        /// <summary>With PayOptions.ConsolidateTimesheets, one line per job and cost centre.</summary>
        private List<Transactions> Consolidated(List<Transactions> pLines)
        {
            var dh = new DataHandler(DatabaseTypeEnum.Live, msUserId, miCompanyNumber, "SELECT ConsolidateTimesheets FROM PayOptions", false);
            bool consolidate = dh.IsValidDataSet() && DataMethods.GetBoolean(dh.FirstDataRow, "ConsolidateTimesheets");
            dh.CloseDataHandler();
            if (!consolidate)
            {
                return pLines;
            }
            return pLines.GroupBy(l => new { l.JobNo, l.CostCentre })
                         .Select(g => NewLine(0, "", g.Key.JobNo, g.Key.CostCentre, 0, g.Sum(l => l.Amount),
                                              "Timesheets job " + g.Key.JobNo + " cost centre " + g.Key.CostCentre))
                         .ToList();
        }

        /// <summary>
        /// Id → code (external id, else name) of the business's locations or work types; null on
        /// failure.
        /// </summary>
        private Dictionary<int, string> KeyPayCodes(string psRoute)
        {
            JToken list = GetFromBusiness(psRoute);
            return list?.ToDictionary(t => t.Value<int>("id"), t => ((string)t["externalId"] ?? (string)t["name"] ?? "").Trim());
        }

        private HashSet<string> Codes(DatabaseTypeEnum peDatabase, string psSql, string psField)
        {
            var dh = new DataHandler(peDatabase, msUserId, miCompanyNumber, psSql, false);
            var codes = new HashSet<string>(dh.IsValidDataSet() ? dh.DataRows.Cast<DataRow>().Select(r => DataMethods.GetString(r, psField).Trim()) : new string[0]);
            dh.CloseDataHandler();
            return codes;
        }
    }
}
