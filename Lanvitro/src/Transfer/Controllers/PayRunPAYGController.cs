/*
 * Posts PAYG withholding per employee from the pay run totals and from the PAYG adjustments. Each
 * becomes a tax line on the employee's settings (their own row or the company default) with a
 * matching negative line on the wages columns.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Lanvitro.Models.JobData;
using Newtonsoft.Json.Linq;

namespace Lanvitro.Transfer.Controllers
{
    /// <summary>
    /// PAYG withheld: per employee, the withholding of the pay run totals plus each PAYG
    /// adjustment, owed to the tax supplier on the tax columns, with its contra on the wages
    /// supplier linked to the earnings journal.
    /// </summary>
    public class PayRunPAYGController : PayRunPartControllerBase
    {
        public PayRunPAYGController(string psUserId, int piCompanyNumber, int piBusinessId)
            : base(psUserId, piCompanyNumber, piBusinessId)
        {
        }

        public IList<Transactions> SyncPayRunPAYGByPayRunID(int piPayRunId, ref Label plblStatus)
        {
            Label status = plblStatus;
            return Safely("Tax", () =>
            {
                var lines = new List<Transactions>();
                // The totals call reads the header and sets the pay run id and line date that
                // GetPart and the lines then use, so it must come first. The adjustments are
                // fetched only when it worked.
                JToken totals = GetPayRunPart(piPayRunId, "totals", "Tax", status);
                JToken adjustments = totals == null ? null : GetPart("paygadjustments", "Tax");
                if (adjustments == null)
                {
                    return lines;
                }
                foreach (JToken item in PerEmployee(totals, "payRunTotals"))
                {
                    AddTax(lines, item, item.Value<decimal>("paygWithholdingAmount"), "PAYG ");
                }
                foreach (JToken item in PerEmployee(adjustments, "paygAdjustments"))
                {
                    AddTax(lines, item, item.Value<decimal>("amount"), "PAYG adjustment " + item.Value<string>("notes") + " ");
                }
                return lines;
            });
        }

        private void AddTax(List<Transactions> pLines, JToken pItem, decimal pdAmount, string psDescription)
        {
            // A zero amount adds nothing, so employees with no tax need no tax GL.
            if (pdAmount == 0)
            {
                return;
            }
            string description = psDescription + pItem.Value<string>("employeeName");
            Transactions tax = SettingsLine(ciTTypeTax, pItem, "Tax", pdAmount, description);
            if (tax != null)
            {
                // The tax line and its contra are added together or not at all. A missing wages GL
                // records an error and adds neither line.
                AddWithheldPair(pLines, tax, pItem, description);
            }
        }
    }
}
