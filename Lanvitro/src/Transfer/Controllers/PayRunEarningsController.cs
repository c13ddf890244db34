using System.Collections.Generic;
using System.Windows.Forms;
using Lanvitro.Models.JobData;
using Newtonsoft.Json.Linq;

namespace Lanvitro.Transfer.Controllers
{
    /// <summary>
    /// The earnings journal of a pay run: one line per earnings line, owed to the wages supplier and
    /// charged to the employee's wages job, cost centre and GL. The dialog posts it first and links
    /// the withheld amounts (tax, deductions, salary sacrifice) to its first transaction.
    /// </summary>
    public class PayRunEarningsController : PayRunPartControllerBase
    {
        public PayRunEarningsController(string psUserId, int piCompanyNumber, int piBusinessId)
            : base(psUserId, piCompanyNumber, piBusinessId)
        {
        }

        public IList<Transactions> SyncPayRunEarningsByPayRunID(int piPayRunId, ref Label plblStatus)
        {
            Label status = plblStatus;
            return Safely("Earnings", () =>
            {
                var lines = new List<Transactions>();
                JToken part = GetPayRunPart(piPayRunId, "earningslines", "Earnings", status);
                if (part == null)
                {
                    return lines;
                }
                foreach (JToken item in PerEmployee(part, "earningsLines"))
                {
                    status.Text = "Earnings - " + item.Value<string>("employeeName");
                    Transactions line = SettingsLine(ciTTypeEarnings, item, "Wages", item.Value<decimal>("earnings"),
                                                     "Earnings " + item.Value<string>("employeeName") + " - " + item.Value<string>("payCategoryName"));
                    if (line != null)
                    {
                        lines.Add(line);
                    }
                }
                return lines;
            });
        }
    }
}
