using System;
using System.Net;
using Newtonsoft.Json.Linq;

namespace Lanvitro.Api
{
    /// <summary>Looks up a business of the payroll service.</summary>
    public class BusinessApiData
    {
        private readonly string msUserId;
        private readonly int miCompanyNumber;

        public BusinessApiData(string psUserId, int piCompanyNumber)
        {
            msUserId = psUserId;
            miCompanyNumber = piCompanyNumber;
        }

        /// <summary>Status of the last request made through this instance (401 for a wrong API key).</summary>
        public HttpStatusCode HttpStatusKeyPayApi { get; private set; }

        /// <summary>The business's name, or "NotFound" when the service has no such business or cannot be reached.</summary>
        public string GetBusinessName(int piBusinessId)
        {
            string sName = "";
            try
            {
                KeyPayApiClient api = new KeyPayApiClient();
                JObject business = api.Get("business/" + piBusinessId) as JObject;
                HttpStatusKeyPayApi = api.LastStatus;
                if (business != null)
                {
                    JToken name = business.GetValue("name", StringComparison.OrdinalIgnoreCase);
                    sName = name == null || name.Type == JTokenType.Null ? "" : ((string)name).Trim();
                }
            }
            catch (Exception)
            {
                sName = "";
            }
            return sName.Length == 0 ? "NotFound" : sName;
        }
    }
}
