using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Lanvitro.Common;
using LanvitroPayrollIntegration.Enums;
using Newtonsoft.Json.Linq;

namespace Lanvitro.Transfer.Controllers
{
    /// <summary>
    /// Refreshes the PayRuns table from the business's finalised pay runs. Runs on the pay run
    /// window's background worker: it touches no control and reports through ProgressReporter and
    /// ReportProgress. The window reads nothing back, so a failure is shown here in a message box.
    /// </summary>
    public class PayRunController : KeyPayControllerBase
    {
        public PayRunController(string psUserId, int piCompanyNumber, int piBusinessId)
            : base(psUserId, piCompanyNumber, piBusinessId)
        {
        }

        /// <summary>
        /// Adds the pay runs PayRuns lacks (by PayRunID), untagged and not completed, with Schedule
        /// from the frequency of their pay schedule. For item i of n it sets the reporter (1-based)
        /// and reports a percentage below 100; with nothing new it reports 100 once. The last sync
        /// date (UTC) is kept only when the refresh worked.
        /// </summary>
        public void SyncPayRuns(BackgroundWorker pWorker)
        {
            try
            {
                JToken payRuns = GetFromBusiness("payrun");
                JToken schedules = payRuns == null ? null : GetFromBusiness("payschedule");
                if (schedules == null)
                {
                    ReportFailure();
                    return;
                }
                Dictionary<int, int> frequencies = schedules.ToDictionary(s => s.Value<int>("id"), s => Frequency(s.Value<string>("frequency")));

                var dh = new DataHandler(DatabaseTypeEnum.Live, msUserId, miCompanyNumber, "SELECT * FROM PayRuns", true);
                var known = new HashSet<int>(dh.DataRows.Cast<DataRow>().Select(r => DataMethods.GetInteger(r, "PayRunID")));
                List<JToken> newRuns = payRuns.Where(p => p.Value<bool>("isFinalised") && !known.Contains(p.Value<int>("id")))
                                              .OrderBy(p => p.Value<DateTime>("payPeriodStarting")).ToList();
                if (newRuns.Count == 0)
                {
                    pWorker.ReportProgress(100);
                }
                ProgressReporter reporter = ProgressReporter.Instance;
                for (int i = 0; i < newRuns.Count; i++)
                {
                    JToken run = newRuns[i];
                    DataRow row = dh.GetNewDataRow();
                    row["PayRunID"] = run.Value<int>("id");
                    int schedule;
                    frequencies.TryGetValue(run.Value<int>("payScheduleId"), out schedule);
                    row["Schedule"] = schedule;
                    row["StartDate"] = run.Value<DateTime>("payPeriodStarting");
                    row["EndDate"] = run.Value<DateTime>("payPeriodEnding");
                    row["PaidDate"] = run.Value<DateTime>("datePaid");
                    row["Tag"] = false;
                    row["Completed"] = false;
                    dh.AddDataRow(row);

                    reporter.TotalItems = newRuns.Count;
                    reporter.currentItemIndex = i + 1;
                    reporter.CurrentItem = run.Value<int>("id");
                    pWorker.ReportProgress((i + 1) * 99 / newRuns.Count);
                }
                dh.CloseDataHandler();
                new LastSyncDateHelper(msUserId, miCompanyNumber).SetLastSyncDate(DateTime.UtcNow);
            }
            catch (Exception ex)
            {
                Error = ex.Message;
                ReportFailure();
            }
        }

        /// <summary>KeyPay's frequency name as a PayCycleFrequencyEnum value; 0 for one the window does not list.</summary>
        private static int Frequency(string psFrequency)
        {
            PayCycleFrequencyEnum frequency;
            return Enum.TryParse(psFrequency, out frequency) ? (int)frequency : 0;
        }

        private void ReportFailure()
        {
            if (HttpStatusKeyPayApi == HttpStatusCode.Unauthorized)
            {
                MessageBox.Show(Warnings.InvalidApiKey, "Invalid Api Key", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                MessageBox.Show("Pay runs could not be refreshed from KeyPay.\n\n" + Error, "Pay Run Sync", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
