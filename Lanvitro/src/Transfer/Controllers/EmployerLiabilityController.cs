/*
 * Turns the employer-liabilities part of one pay run into ledger lines. Each employee's liability
 * item is looked up against the company PaySetup row of its category and built into a line by
 * CategoryLine. Items that produce no line are dropped. All of this runs inside Safely under the
 * "Employer liabilities" label.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Lanvitro.Models.JobData;
using LanvitroPayrollIntegration.Enums;
using Newtonsoft.Json.Linq;

namespace Lanvitro.Transfer.Controllers
{
    /// <summary>
    /// Employer liabilities (payroll tax, workers' compensation and the like): each on the job,
    /// cost centre, GL and supplier of its category's employer-liability row.
    /// </summary>
    public class EmployerLiabilityController : PayRunPartControllerBase
    {
        public EmployerLiabilityController(string psUserId, int piCompanyNumber, int piBusinessId)
            : base(psUserId, piCompanyNumber, piBusinessId)
        {
        }

        public IList<Transactions> SyncEmployerLiability(int piPayRunId, ref Label plblStatus)
        {
            // A ref parameter can't be used inside a lambda, so the label is copied to a local
            // first.
            Label status = plblStatus;
            return Safely("Employer liabilities", () =>
            {
                var lines = new List<Transactions>();
                JToken part = GetPayRunPart(piPayRunId, "employerliabilities", "Employer liabilities", status);
                if (part == null)
                {
                    // A missing pay run part gives an empty list, not null.
                    return lines;
                }
                foreach (JToken item in PerEmployee(part, "employerLiabilities"))
                {
                    string name = item.Value<string>("employerLiabilityCategoryName");
                    // EmpID 0 selects the company-level row for the category id. The line's
                    // description is the category name followed by the employee name.
                    Transactions line = CategoryLine(ciTTypeEmployerLiability,
                        SetupRow(PaySetupTypeIDEnum.PaySetupEmployerLiabilities, 0, item.Value<int>("employerLiabilityCategoryId")),
                        "employer liability category " + name, item.Value<decimal>("amount"),
                        "Employer liability " + name + " " + item.Value<string>("employeeName"));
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
