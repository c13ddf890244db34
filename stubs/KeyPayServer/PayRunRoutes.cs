// Stands in for the payroll service's HTTP API: the pay schedule, pay run, pay run part and
// timesheet routes of the stand-in server.
using System;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace KeyPayServer
{
    public partial class ApiServer
    {
        /// <summary>
        /// A business's "payRuns" items hold the pay run header and, under "parts", the reply of each
        /// part route (earningslines, totals, ...) keyed by the route's name; a part the pay run lacks
        /// answers an empty object. In the sample data a pay run's totals hold the calculated PAYG
        /// only (its PAYG adjustments come on top) and the complete super amounts.
        /// </summary>
        partial void AddPayRunRoutes()
        {
            AddRoute("GET", "business/{businessId}/payschedule", r => ListOf(r.Business, "paySchedules"));
            AddRoute("GET", "business/{businessId}/payrun", r => new JArray(ListOf(r.Business, "payRuns").OfType<JObject>().Select(PayRunHeader)));
            AddRoute("GET", "business/{businessId}/payrun/{payRunId}", r => PayRunHeader(FindPayRun(r)));
            foreach (string sPart in new[] { "earningslines", "totals", "superadjustments", "employerliabilities", "paygadjustments", "deductions", "leaveaccrued" })
            {
                AddRoute("GET", "business/{businessId}/payrun/{payRunId}/" + sPart, r => PayRunPart(FindPayRun(r), sPart));
            }
            AddRoute("GET", "business/{businessId}/timesheet", Timesheets);
        }

        private static JObject FindPayRun(ApiRequest pRequest)
        {
            return FindById(ListOf(pRequest.Business, "payRuns"), pRequest.Values["payRunId"]);
        }

        private static JObject PayRunHeader(JObject pPayRun)
        {
            if (pPayRun == null)
            {
                return null;
            }
            JObject header = (JObject)pPayRun.DeepClone();
            header.Remove("parts");
            return header;
        }

        private static JToken PayRunPart(JObject pPayRun, string psPart)
        {
            if (pPayRun == null)
            {
                return null;
            }
            JObject part = (JObject)(pPayRun["parts"]?[psPart]?.DeepClone() ?? new JObject());
            part["payRunId"] = pPayRun["id"];
            return part;
        }

        /// <summary>The business's timesheets starting within the query's fromDate..toDate (whole days).</summary>
        private static JToken Timesheets(ApiRequest pRequest)
        {
            DateTime dtFrom, dtTo;
            bool bFrom = DateTime.TryParse(pRequest.Query["fromDate"], out dtFrom);
            bool bTo = DateTime.TryParse(pRequest.Query["toDate"], out dtTo);
            return new JArray(ListOf(pRequest.Business, "timesheets").Where(t =>
                (!bFrom || t.Value<DateTime>("startTime").Date >= dtFrom.Date) &&
                (!bTo || t.Value<DateTime>("startTime").Date <= dtTo.Date)));
        }
    }
}
