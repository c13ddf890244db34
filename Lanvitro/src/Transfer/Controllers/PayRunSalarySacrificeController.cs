/*
 * Posts an employee's salary-sacrifice and member-voluntary super in two separate calls.
 * Contributions from the pay run totals go to the company-level super rows of SuperType 1 and 2.
 * The super adjustments of those two types become negative lines on the employee's wages columns.
 * Each call starts by re-reading the pay run header, which clears earlier errors and the cached
 * PaySetup rows, and any error makes Safely return no lines for that call.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Lanvitro.Models.JobData;
using Newtonsoft.Json.Linq;

namespace Lanvitro.Transfer.Controllers
{
    /// <summary>
    /// Salary-sacrifice and member-voluntary super. The contributions (from the pay run totals) are
    /// owed to the fund on its super row; the adjustments (from the super adjustments) are their
    /// contra on the employee's wages supplier, linked to the earnings journal. One instance serves
    /// both calls.
    /// </summary>
    public class PayRunSalarySacrificeController : PayRunPartControllerBase
    {
        /// <summary>
        /// Values of PaySetup.SuperType used by SuperRow.
        /// </summary>
        private const int ciSalarySacrifice = 1;
        private const int ciVoluntary = 2;

        public PayRunSalarySacrificeController(string psUserId, int piCompanyNumber, int piBusinessId)
            : base(psUserId, piCompanyNumber, piBusinessId)
        {
        }

        public IList<Transactions> SyncSalSacMemVolContributions(int piPayRunId, ref Label plblStatus)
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
                    // Each employee can give up to two lines; zero amounts are dropped in
                    // AddContribution.
                    AddContribution(lines, item, ciSalarySacrifice, item.Value<decimal>("salarySacrificeSuperAmount"), "Salary sacrifice super ");
                    AddContribution(lines, item, ciVoluntary, item.Value<decimal>("memberVoluntarySuperAmount"), "Member voluntary super ");
                }
                return lines;
            });
        }

        public IList<Transactions> SyncSalSacMemVolAdjustments(int piPayRunId, ref Label plblStatus)
        {
            Label status = plblStatus;
            return Safely("Superannuation", () =>
            {
                var lines = new List<Transactions>();
                JToken part = GetPayRunPart(piPayRunId, "superadjustments", "Superannuation", status);
                if (part == null)
                {
                    return lines;
                }
                foreach (JToken item in PerEmployee(part, "superAdjustments"))
                {
                    string type = item.Value<string>("contributionType");
                    // Other contribution types in the adjustments are left out here.
                    if (type != "SalarySacrifice" && type != "MemberVoluntary")
                    {
                        continue;
                    }
                    // An adjustment of 100 gives -100 on the wages supplier, job, cost centre and
                    // GL of the employee's settings, under the super transaction type.
                    Transactions contra = SettingsLine(ciTTypeSuper, item, "Wages", -item.Value<decimal>("amount"),
                                                       "Super " + type + " " + item.Value<string>("employeeName"));
                    if (contra != null)
                    {
                        contra.ClosingTran = null;   // linked by the dialog to the earnings journal
                        lines.Add(contra);
                    }
                }
                return lines;
            });
        }

        private void AddContribution(List<Transactions> pLines, JToken pItem, int piSuperType, decimal pdAmount, string psDescription)
        {
            if (pdAmount == 0)
            {
                return;
            }
            // The lower-cased, trimmed prefix names the row in any error, for example "salary
            // sacrifice super (super fund setting)". The line description keeps the prefix as
            // given and adds the employee name.
            Transactions line = CategoryLine(ciTTypeSuper, SuperRow(piSuperType, 0), psDescription.ToLower().Trim() + " (super fund setting)",
                                             pdAmount, psDescription + pItem.Value<string>("employeeName"));
            if (line != null)
            {
                pLines.Add(line);
            }
        }
    }
}
