/*
 * Turns the deductions of a finalised pay run into ledger pairs. Each deduction is charged on the
 * company-level deduction row of its category and offset by a negative line on the employee's
 * wages columns. Any missing setup records an error, and Safely then returns no lines for the pay
 * run.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Lanvitro.Models.JobData;
using LanvitroPayrollIntegration.Enums;
using Newtonsoft.Json.Linq;

namespace Lanvitro.Transfer.Controllers
{
    /// <summary>
    /// Deductions: each is owed to the supplier of its category's deduction row (job, cost centre,
    /// GL), with its contra on the employee's wages supplier linked to the earnings journal.
    /// </summary>
    public class PayRunDeductionsController : PayRunPartControllerBase
    {
        public PayRunDeductionsController(string psUserId, int piCompanyNumber, int piBusinessId)
            : base(psUserId, piCompanyNumber, piBusinessId)
        {
        }

        public IList<Transactions> SyncPayRunDeductionsByPayRunID(int piPayRunId, ref Label plblStatus)
        {
            // A ref parameter cannot be captured by the lambda, so the label is copied to a local
            // first.
            Label status = plblStatus;
            return Safely("Deductions", () =>
            {
                var lines = new List<Transactions>();
                JToken part = GetPayRunPart(piPayRunId, "deductions", "Deductions", status);
                if (part == null)
                {
                    return lines;
                }
                foreach (JToken item in PerEmployee(part, "deductions"))
                {
                    string name = item.Value<string>("deductionCategoryName");
                    string description = "Deduction " + name + " " + item.Value<string>("employeeName");
                    // Employee id 0 selects the company-level row for the category. A missing row,
                    // or one without a GL, yields null and an error.
                    Transactions payee = CategoryLine(ciTTypeDeductions,
                        SetupRow(PaySetupTypeIDEnum.PaySetupNonRecoveryDeductions, 0, item.Value<int>("deductionCategoryId")),
                        "deduction category " + name, item.Value<decimal>("amount"), description);
                    if (payee != null)
                    {
                        // For an amount of 50 this adds +50 to the category's supplier and -50 on
                        // the wages columns. When the wages GL is missing, it adds neither line.
                        AddWithheldPair(lines, payee, item, description);
                    }
                }
                return lines;
            });
        }
    }
}
