// Stands in for the payroll service's HTTP API: the business, employee, category, location and
// work-type routes of the stand-in server.
using System.Linq;
using Newtonsoft.Json.Linq;

namespace KeyPayServer
{
    public partial class ApiServer
    {
        private void AddCoreRoutes()
        {
            AddRoute("GET", "business/{businessId}", r => WithoutLists(r.Business));
            AddRoute("GET", "business/{businessId}/employee/unstructured",
                r => new JArray(ListOf(r.Business, "employees").OfType<JObject>().Select(WithoutLists)));
            AddRoute("GET", "business/{businessId}/employee/{employeeId}/leaveallowances", r => EmployeeList(r, "leaveAllowances"));
            AddRoute("GET", "business/{businessId}/employee/{employeeId}/payrate", r => EmployeeList(r, "payRates"));
            AddRoute("GET", "business/{businessId}/superfund", r => ListOf(r.Business, "superFunds"));
            AddRoute("GET", "business/{businessId}/deductioncategory", r => ListOf(r.Business, "deductionCategories"));
            AddRoute("GET", "business/{businessId}/employerliabilitycategory", r => ListOf(r.Business, "employerLiabilityCategories"));
            AddListRoutes("business/{businessId}/location", "locations");
            AddListRoutes("business/{businessId}/worktype", "workTypes");
        }

        /// <summary>A list of the employee named by {employeeId}; null (404) for an unknown employee.</summary>
        private static JToken EmployeeList(ApiRequest pRequest, string psList)
        {
            JObject employee = FindById(ListOf(pRequest.Business, "employees"), pRequest.Values["employeeId"]);
            return employee == null ? null : ListOf(employee, psList);
        }

        /// <summary>GET lists the business's items; POST adds the posted item with a new id and returns it.</summary>
        private void AddListRoutes(string psPattern, string psList)
        {
            AddRoute("GET", psPattern, r => ListOf(r.Business, psList));
            AddRoute("POST", psPattern, r => r.Body is JObject ? AddItem(ListOf(r.Business, psList), (JObject)r.Body.DeepClone()) : null);
        }
    }
}
