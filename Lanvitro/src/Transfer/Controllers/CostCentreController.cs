using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace Lanvitro.Transfer.Controllers
{
    /// <summary>Creates a work type of the business for each host cost centre it lacks.</summary>
    public class CostCentreController : KeyPayControllerBase
    {
        public CostCentreController(string psUserId, int piCompanyNumber, int piBusinessId)
            : base(psUserId, piCompanyNumber, piBusinessId)
        {
        }

        /// <summary>
        /// Posts a work type (name from psNames, external id and short code from psCodes) for every cost
        /// centre the business has no work type for, matched on external id. Stops at the first failed request.
        /// </summary>
        public void PostCostCentresToKeyPayWorkTypes(string[] psCodes, string[] psNames)
        {
            try
            {
                List<JToken> workTypes = GetListFromBusiness("worktype");
                if (workTypes == null)
                {
                    return;
                }

                HashSet<string> known = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                foreach (JToken workType in workTypes)
                {
                    known.Add(TextOf(workType, "externalId"));
                }

                for (int i = 0; i < psCodes.Length; i++)
                {
                    string sCode = (psCodes[i] ?? "").Trim();
                    if (sCode.Length == 0 || known.Contains(sCode))
                    {
                        continue;
                    }
                    string sName = !string.IsNullOrWhiteSpace(psNames[i]) ? psNames[i].Trim() : sCode;
                    if (PostToBusiness("worktype", new { name = sName, externalId = sCode, shortCode = sCode, mappingType = "PrimaryPayCategory" }) == null)
                    {
                        return;
                    }
                    known.Add(sCode);
                }
            }
            catch (Exception ex)
            {
                Error = ex.Message;
            }
        }
    }
}
