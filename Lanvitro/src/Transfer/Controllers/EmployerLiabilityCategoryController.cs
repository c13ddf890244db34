/*
 * Fetches the business's employer liability categories and writes their ids twice. First they
 * become company PayLists entries with names, then company PaySetup rows of type
 * PaySetupEmployerLiabilities with EmpID 0, which is what EmployerLiabilityController asks
 * SetupRow for. A failed fetch changes neither table, and an empty list removes every row of that
 * type.
 */
using System;
using System.Collections.Generic;
using LanvitroPayrollIntegration.Enums;
using Newtonsoft.Json.Linq;

namespace Lanvitro.Transfer.Controllers
{
    /// <summary>Brings the business's employer liability categories into PayLists and the company's PaySetup rows.</summary>
    public class EmployerLiabilityCategoryController : KeyPayControllerBase
    {
        public EmployerLiabilityCategoryController(string psUserId, int piCompanyNumber, int piBusinessId)
            : base(psUserId, piCompanyNumber, piBusinessId)
        {
        }

        public void SyncEmployerLiabilityCategory()
        {
            try
            {
                List<JToken> categories = GetListFromBusiness("employerliabilitycategory");
                if (categories == null)
                {
                    return;
                }
                Dictionary<int, string> names = NamesById(categories, "id", "name");
                WritePayLists(0, PaySetupTypeIDEnum.PaySetupEmployerLiabilities, names);
                WriteCompanyPaySetupRows(PaySetupTypeIDEnum.PaySetupEmployerLiabilities, names.Keys);
            }
            catch (Exception ex)
            {
                Error = ex.Message;
            }
        }
    }
}
