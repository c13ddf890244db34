/*
 * Builds employer super lines from the per-employee pay run totals, each charged to a
 * company-level super row chosen by SuperType. AddContribution drops zero amounts and turns a row
 * without a GL into an error. Any such error makes Safely return an empty list.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Lanvitro.Models.JobData;
using Newtonsoft.Json.Linq;

namespace Lanvitro.Transfer.Controllers
{
    /// <summary>
    /// Employer super from the pay run totals: the compulsory contribution on the compulsory super
    /// row, extra employer contributions on the extra-employer row. Without an extra-employer row
    /// the extra amount goes on the compulsory row and Warning says so; it does not stop posting.
    /// </summary>
    public class PayRunEmployerContributionsController : PayRunPartControllerBase
    {
        /// <summary>
        /// These match the SuperType values SuperRow filters on: 0 is compulsory and 3 is extra
        /// employer.
        /// </summary>
        private const int ciCompulsory = 0;
        private const int ciExtraEmployer = 3;

        public PayRunEmployerContributionsController(string psUserId, int piCompanyNumber, int piBusinessId)
            : base(psUserId, piCompanyNumber, piBusinessId)
        {
            // Starts empty so the appends and TrimEnd below work. Only the constructor clears it,
            // so a second call on one instance adds to the earlier text.
            Warning = "";
        }

        public string Warning { get; set; }

        public IList<Transactions> SyncEmployerContributions(int piPayRunId, ref Label plblStatus)
        {
            Label status = plblStatus;
            return Safely("Superannuation", () =>
            {
                var lines = new List<Transactions>();
                JToken part = GetPayRunPart(piPayRunId, "totals", "Superannuation", status);
                if (part == null)
                {
                    return lines;
                }
                foreach (JToken item in PerEmployee(part, "payRunTotals"))
                {
                    string name = item.Value<string>("employeeName");
                    AddContribution(lines, SuperRow(ciCompulsory, 0), item.Value<decimal>("superContribution"), "Employer super " + name, "compulsory super");
                    decimal extra = item.Value<decimal>("employerContribution");
                    // Fund id 0 prefers a row whose ItemID is 0; otherwise it takes the first
                    // extra-employer row in Counter order.
                    var extraRow = SuperRow(ciExtraEmployer, 0);
                    // Warns only for a nonzero amount. An extra of 25.5 with no row gives a
                    // warning ending in 25.50, and the amount goes to the compulsory row.
                    if (extra != 0 && extraRow == null)
                    {
                        Warning += "No extra employer contribution super setting: " + name + "'s " + extra.ToString("0.00") +
                                   " is posted on the compulsory super setting." + System.Environment.NewLine;
                    }
                    AddContribution(lines, extraRow ?? SuperRow(ciCompulsory, 0), extra, "Extra employer super " + name,
                                    extraRow == null ? "compulsory super" : "extra employer contribution super");
                }
                // Drops the trailing newline of the last warning.
                Warning = Warning.TrimEnd();
                return lines;
            });
        }

        private void AddContribution(List<Transactions> pLines, System.Data.DataRow pRow, decimal pdAmount, string psDescription, string psWhat)
        {
            // Zero amounts are skipped so that a contribution nobody has does not demand a GL.
            if (pdAmount == 0)
            {
                return;
            }
            Transactions line = CategoryLine(ciTTypeSuper, pRow, psWhat + " (super fund setting)", pdAmount, psDescription);
            if (line != null)
            {
                pLines.Add(line);
            }
        }
    }
}
