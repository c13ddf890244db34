/*
 * Fetches the business's deduction categories and writes them twice under the same ids. First they
 * become company PayLists entries (EmpID 0) with names, then company PaySetup rows. A failed fetch
 * leaves both tables untouched, and the client's error is already in Error. An empty list removes
 * every row of that type from both tables.
 */
using System;
using System.Collections.Generic;
using LanvitroPayrollIntegration.Enums;
using Newtonsoft.Json.Linq;

namespace Lanvitro.Transfer.Controllers
{
    /// <summary>Brings the business's deduction categories into PayLists and the company's PaySetup rows.</summary>
    public class DeductionCategoryController : KeyPayControllerBase
    {
        public DeductionCategoryController(string psUserId, int piCompanyNumber, int piBusinessId)
            : base(psUserId, piCompanyNumber, piBusinessId)
        {
        }

        public void SyncDeductionCategory()
        {
            try
            {
                List<JToken> categories = GetListFromBusiness("deductioncategory");
                if (categories == null)
                {
                    return;
                }
                Dictionary<int, string> names = NamesById(categories, "id", "name");
                WritePayLists(0, PaySetupTypeIDEnum.PaySetupNonRecoveryDeductions, names);
                WriteCompanyPaySetupRows(PaySetupTypeIDEnum.PaySetupNonRecoveryDeductions, names.Keys);
            }
            catch (Exception ex)
            {
                Error = ex.Message;
            }
        }
    }
}
