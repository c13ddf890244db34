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
        /// no location for, matched on external id or name. Stops at the first failed request.
        /// </summary>
        public void PostJobCodesToKeyPayLocations(string[] psJobCodes)
        {
            try
            {
                List<JToken> locations = GetListFromBusiness("location");
                if (locations == null)
                {
                    return;
                }

                HashSet<string> known = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                foreach (JToken location in locations)
                {
                    known.Add(TextOf(location, "externalId"));
                    known.Add(TextOf(location, "name"));
                }

                foreach (string sJobCode in psJobCodes ?? new string[0])
                {
                    string sCode = (sJobCode ?? "").Trim();
                    if (sCode.Length == 0 || known.Contains(sCode))
                    {
                        continue;
                    }
                    if (PostToBusiness("location", new { name = sCode, externalId = sCode }) == null)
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
