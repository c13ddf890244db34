using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace Lanvitro.Transfer.Controllers
{
    /// <summary>Creates a location of the business for each host job code it lacks.</summary>
    public class JobCodeController : KeyPayControllerBase
    {
        public JobCodeController(string psUserId, int piCompanyNumber, int piBusinessId)
            : base(psUserId, piCompanyNumber, piBusinessId)
        {
        }

        /// <summary>
        /// Posts a location (name and external id = the job code) for every code the business has
        /// no location for, matched on external id. Stops at the first failed request.
        /// </summary>
        public void PostJobCodesToKeyPayLocations(string[] psJobCodes)
        {
            try
            {
                List<JToken> oLocations = GetListFromBusiness("location");
                if (oLocations == null)
                {
                    return;
                }

                HashSet<string> oKnown = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                foreach (JToken oLocation in oLocations)
                {
                    oKnown.Add(TextOf(oLocation, "externalId"));
                }

                foreach (string sJobCode in psJobCodes)
                {
                    string sCode = (sJobCode ?? "").Trim();
                    if (sCode.Length == 0 || oKnown.Contains(sCode))
                    {
                        continue;
                    }
                    if (PostToBusiness("location", new { name = sCode, externalId = sCode }) == null)
                    {
                        return;
                    }
                    oKnown.Add(sCode);
                }
            }
            catch (Exception ex)
            {
                Error = ex.Message;
            }
        }
    }
}
