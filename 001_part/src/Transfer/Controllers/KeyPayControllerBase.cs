using System.Net;
using Lanvitro.Api;

namespace Lanvitro.Transfer.Controllers
{
    /// <summary>
    /// Base of the controllers that move data between the payroll service and the local tables.
    /// Controllers never throw to a form: they record the last HTTP status and an error text.
    /// </summary>
    public abstract class KeyPayControllerBase
    {
        protected readonly string msUserId;
        protected readonly int miCompanyNumber;
        protected readonly int miBusinessId;

        protected KeyPayControllerBase(string psUserId, int piCompanyNumber, int piBusinessId)
        {
            msUserId = psUserId;
            miCompanyNumber = piCompanyNumber;
            miBusinessId = piBusinessId;
            Api = new KeyPayApiClient();
            Error = "";
        }

        public HttpStatusCode HttpStatusKeyPayApi { get; protected set; }

        public string Error { get; set; }

        protected KeyPayApiClient Api { get; private set; }

        /// <summary>GETs a business-relative URL and records its status and error; null on failure.</summary>
        protected Newtonsoft.Json.Linq.JToken GetFromBusiness(string psRelativeUrl)
        {
            Newtonsoft.Json.Linq.JToken result = Api.Get("business/" + miBusinessId + "/" + psRelativeUrl);
            RecordStatus();
            return result;
        }

        /// <summary>Copies the client's last status and error into HttpStatusKeyPayApi and Error.</summary>
        protected void RecordStatus()
        {
            HttpStatusKeyPayApi = Api.LastStatus;
            Error = Api.LastError;
        }
    }
}
