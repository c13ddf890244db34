/*
 * Fetches one employee's pay rates once and uses the reply twice. The category names go to the
 * employee's PayRateCategory PayLists entries. The rates, encoded, go to PaySetup rows of the same
 * type keyed by category id. On existing PaySetup rows only PayRate is rewritten, so their other
 * columns stay as they are, and new rows start with UseDefaultSettings off. The refresh type makes
 * no difference to what is written.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using Lanvitro.Common;
using LanvitroPayrollIntegration.Enums;
using Newtonsoft.Json.Linq;

namespace Lanvitro.Transfer.Controllers
{
    /// <summary>Brings one employee's pay categories and pay rates into PayLists and PaySetup.</summary>
    public class EmployeePayRatesController : KeyPayControllerBase
    {
        private readonly int miEmployeeId;

        public EmployeePayRatesController(string psUserId, int piCompanyNumber, int piBusinessId, int piEmployeeId)
            : base(psUserId, piCompanyNumber, piBusinessId)
        {
            miEmployeeId = piEmployeeId;
        }

        /// <summary>
        /// Writes the employee's pay categories into PayLists (type PayRateCategory) and their rates into
        /// PaySetup rows of that type (PayRate encoded), keeping the user's ChargeOut. Both refresh types
        /// need the categories and the rates, so both are written either way.
        /// </summary>
        public void SyncEmployeePayRatesAndCategories(EmployeeRefreshType peRefreshType)
        {
            try
            {
                List<JToken> payRates = GetListFromBusiness("employee/" + miEmployeeId + "/payrate");
                if (payRates == null)
                {
                    return;
                }
                WritePayLists(miEmployeeId, PaySetupTypeIDEnum.PayRateCategory, NamesById(payRates, "payCategoryId", "payCategoryName"));

                PayRateEncryption payRateEncryption = new PayRateEncryption();
                Dictionary<int, string> rates = new Dictionary<int, string>();
                foreach (JToken payRate in payRates)
                {
                    int iCategoryId = IdOf(payRate, "payCategoryId");
                    decimal dRate;
                    // A rate that isn't plain invariant text becomes 0. For example, "42.5" and
                    // "1e2" parse, while "1,234.50" fails and is encoded from "0".
                    decimal.TryParse(TextOf(payRate, "rate"), NumberStyles.Float, CultureInfo.InvariantCulture, out dRate);
                    // The first rate of a category wins, and category id 0 is skipped, as it is in
                    // NamesById.
                    if (iCategoryId != 0 && !rates.ContainsKey(iCategoryId))
                    {
                        // The decimal keeps its scale when turned back into text, so "25.50" stays
                        // "25.50". Since stored rates are later compared as exact encoded strings,
                        // a row encoded from "25.5" would be rewritten.
                        rates.Add(iCategoryId, payRateEncryption.Base64Encode(dRate.ToString(CultureInfo.InvariantCulture)));
                    }
                }

                DataHandler dataHandler = new DataHandler(DatabaseTypeEnum.KeyPayPayroll, msUserId, miCompanyNumber, "SELECT * FROM PaySetup", true);
                try
                {
                    foreach (DataRow row in dataHandler.DataRows)
                    {
                        string sRate;
                        int iItemId = DataMethods.GetInteger(row, "ItemID");
                        // Only this employee's PayRateCategory rows are matched. A row whose
                        // category the service no longer returns keeps its old PayRate.
                        if (DataMethods.GetInteger(row, "EmpID") == miEmployeeId
                            && DataMethods.GetInteger(row, "TypeID") == (int)PaySetupTypeIDEnum.PayRateCategory
                            && rates.TryGetValue(iItemId, out sRate))
                        {
                            // Writing only on change keeps unchanged rows unmodified for
                            // UpdateDatabase.
                            if (DataMethods.GetString(row, "PayRate") != sRate)
                            {
                                row["PayRate"] = sRate;
                            }
                            rates.Remove(iItemId);
                        }
                    }
                    dataHandler.UpdateDatabase();

                    foreach (KeyValuePair<int, string> rate in rates)
                    {
                        DataRow newRow = dataHandler.GetNewDataRow();
                        newRow["EmpID"] = miEmployeeId;
                        newRow["TypeID"] = (int)PaySetupTypeIDEnum.PayRateCategory;
                        newRow["ItemID"] = rate.Key;
                        newRow["PayRate"] = rate.Value;
                        newRow["UseDefaultSettings"] = false;
                        dataHandler.AddDataRow(newRow);
                    }
                }
                finally
                {
                    dataHandler.CloseDataHandler();
                }
            }
            catch (Exception ex)
            {
                Error = ex.Message;
            }
        }
    }
}
