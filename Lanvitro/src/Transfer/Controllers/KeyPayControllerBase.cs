using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Net;
using Lanvitro.Api;
using LanvitroPayrollIntegration.Enums;
using Newtonsoft.Json.Linq;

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

        /// <summary>GETs a URL relative to the business and records its status; null on failure.</summary>
        protected JToken GetFromBusiness(string psRelativeUrl)
        {
            JToken oResult = Api.Get("business/" + miBusinessId + "/" + psRelativeUrl);
            RecordStatus();
            return oResult;
        }

        /// <summary>POSTs to a URL relative to the business and records its status; null on failure.</summary>
        protected JToken PostToBusiness(string psRelativeUrl, object pBody)
        {
            JToken oResult = Api.Post("business/" + miBusinessId + "/" + psRelativeUrl, pBody);
            RecordStatus();
            return oResult;
        }

        /// <summary>GETs a list relative to the business; null on failure.</summary>
        protected List<JToken> GetListFromBusiness(string psRelativeUrl)
        {
            JToken oResult = GetFromBusiness(psRelativeUrl);
            return oResult == null ? null : ItemsOf(oResult);
        }

        /// <summary>Copies the client's last status and error into HttpStatusKeyPayApi and Error.</summary>
        protected void RecordStatus()
        {
            HttpStatusKeyPayApi = Api.LastStatus;
            Error = Api.LastError;
        }

        /// <summary>The items of a list reply: the array itself, or the first array inside an object.</summary>
        protected static List<JToken> ItemsOf(JToken pReply)
        {
            List<JToken> oItems = new List<JToken>();
            JArray oArray = pReply as JArray;
            if (oArray == null && pReply is JObject)
            {
                foreach (JProperty oProperty in ((JObject)pReply).Properties())
                {
                    if (oProperty.Value is JArray)
                    {
                        oArray = (JArray)oProperty.Value;
                        break;
                    }
                }
            }
            if (oArray != null)
            {
                oItems.AddRange(oArray);
            }
            return oItems;
        }

        /// <summary>A field of a reply item as text (names match in any case); "" when absent.</summary>
        protected static string TextOf(JToken pItem, string psName)
        {
            JObject oItem = pItem as JObject;
            JToken oValue = oItem == null ? null : oItem.GetValue(psName, StringComparison.OrdinalIgnoreCase);
            if (oValue == null || oValue.Type == JTokenType.Null || oValue is JContainer)
            {
                return "";
            }
            return ((string)oValue ?? "").Trim();
        }

        /// <summary>A field of a reply item as an integer (text ids too); 0 when absent.</summary>
        protected static int IdOf(JToken pItem, string psName)
        {
            int iValue;
            return int.TryParse(TextOf(pItem, psName), NumberStyles.Integer, CultureInfo.InvariantCulture, out iValue) ? iValue : 0;
        }

        /// <summary>The id/name pairs of reply items, without id 0 and without repeated ids.</summary>
        protected static Dictionary<int, string> NamesById(List<JToken> pItems, string psIdField, string psNameField)
        {
            Dictionary<int, string> oNames = new Dictionary<int, string>();
            foreach (JToken oItem in pItems)
            {
                int iId = IdOf(oItem, psIdField);
                if (iId != 0 && !oNames.ContainsKey(iId))
                {
                    oNames.Add(iId, TextOf(oItem, psNameField));
                }
            }
            return oNames;
        }

        /// <summary>
        /// Makes the PayLists rows of one type for one employee (0 = the company) match the service's list:
        /// descriptions are updated, rows the service no longer has are deleted and missing ones added.
        /// </summary>
        protected void WritePayLists(int piEmpId, PaySetupTypeIDEnum peTypeId, Dictionary<int, string> pNamesById)
        {
            Dictionary<int, string> oMissing = new Dictionary<int, string>(pNamesById);
            DataHandler oDataHandler = new DataHandler(DatabaseTypeEnum.KeyPayPayroll, msUserId, miCompanyNumber, "SELECT * FROM PayLists", true);
            try
            {
                foreach (DataRow oRow in oDataHandler.DataRows)
                {
                    if (DataMethods.GetInteger(oRow, "EmpID") != piEmpId || DataMethods.GetInteger(oRow, "TypeID") != (int)peTypeId)
                    {
                        continue;
                    }
                    string sName;
                    if (oMissing.TryGetValue(DataMethods.GetInteger(oRow, "ItemID"), out sName))
                    {
                        if (DataMethods.GetString(oRow, "Description") != sName)
                        {
                            oRow["Description"] = sName;
                        }
                        oMissing.Remove(DataMethods.GetInteger(oRow, "ItemID"));
                    }
                    else
                    {
                        oRow.Delete();
                    }
                }
                oDataHandler.UpdateDatabase();

                foreach (KeyValuePair<int, string> oItem in oMissing)
                {
                    DataRow oNewRow = oDataHandler.GetNewDataRow();
                    oNewRow["EmpID"] = piEmpId;
                    oNewRow["TypeID"] = (int)peTypeId;
                    oNewRow["ItemID"] = oItem.Key;
                    oNewRow["Description"] = oItem.Value;
                    oDataHandler.AddDataRow(oNewRow);
                }
            }
            finally
            {
                oDataHandler.CloseDataHandler();
            }
        }

        /// <summary>
        /// Makes the company-level PaySetup rows (EmpID 0) of one type match the service's items: a row is
        /// added for each missing item, rows of items the service no longer has are deleted, and the
        /// user's settings on the other rows stay as they are.
        /// </summary>
        protected void WriteCompanyPaySetupRows(PaySetupTypeIDEnum peTypeId, ICollection<int> pItemIds)
        {
            HashSet<int> oMissing = new HashSet<int>(pItemIds);
            DataHandler oDataHandler = new DataHandler(DatabaseTypeEnum.KeyPayPayroll, msUserId, miCompanyNumber, "SELECT * FROM PaySetup", true);
            try
            {
                foreach (DataRow oRow in oDataHandler.DataRows)
                {
                    if (DataMethods.GetInteger(oRow, "EmpID") != 0 || DataMethods.GetInteger(oRow, "TypeID") != (int)peTypeId)
                    {
                        continue;
                    }
                    int iItemId = DataMethods.GetInteger(oRow, "ItemID");
                    if (pItemIds.Contains(iItemId))
                    {
                        oMissing.Remove(iItemId);
                    }
                    else
                    {
                        oRow.Delete();
                    }
                }
                oDataHandler.UpdateDatabase();

                foreach (int iItemId in oMissing)
                {
                    DataRow oNewRow = oDataHandler.GetNewDataRow();
                    oNewRow["EmpID"] = 0;
                    oNewRow["TypeID"] = (int)peTypeId;
                    oNewRow["ItemID"] = iItemId;
                    oNewRow["UseDefaultSettings"] = false;
                    oDataHandler.AddDataRow(oNewRow);
                }
            }
            finally
            {
                oDataHandler.CloseDataHandler();
            }
        }
    }
}
