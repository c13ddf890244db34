/*
 * Fetches one employee's leave allowances and writes their category ids and names as that
 * employee's LeaveCategory PayLists entries, keyed by the employee id given to the constructor.
 * Allowances with no category id, or with a repeated one, are skipped. An empty reply deletes all
 * of the employee's entries, and a failed fetch changes nothing.
 */
using System;
using System.Collections.Generic;
using LanvitroPayrollIntegration.Enums;
using Newtonsoft.Json.Linq;

namespace Lanvitro.Transfer.Controllers
{
    /// <summary>Brings one employee's leave categories into PayLists.</summary>
    public class EmployeeLeaveAllowancesController : KeyPayControllerBase
    {
        private readonly int miEmployeeId;

        public EmployeeLeaveAllowancesController(string psUserId, int piCompanyNumber, int piBusinessId, int piEmployeeId)
            : base(psUserId, piCompanyNumber, piBusinessId)
        {
            miEmployeeId = piEmployeeId;
        }

        /// <summary>Writes the employee's leave categories into PayLists (type LeaveCategory, ItemID = category id).</summary>
        public void SyncEmployeeLeaveAllowances()
        {
            try
            {
                List<JToken> allowances = GetListFromBusiness("employee/" + miEmployeeId + "/leaveallowances");
                if (allowances != null)
                {
                    WritePayLists(miEmployeeId, PaySetupTypeIDEnum.LeaveCategory, NamesById(allowances, "leaveCategoryId", "leaveCategoryName"));
                }
            }
            catch (Exception ex)
            {
                Error = ex.Message;
            }
        }
    }
}
