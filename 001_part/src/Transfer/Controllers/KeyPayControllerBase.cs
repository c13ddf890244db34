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
            JToken result = Api.Get("business/" + miBusinessId + "/" + psRelativeUrl);
            RecordStatus();
            return result;
        }

        /// <summary>POSTs to a URL relative to the business and records its status; null on failure.</summary>
        protected JToken PostToBusiness(string psRelativeUrl, object pBody)
        {
            JToken result = Api.Post("business/" + miBusinessId + "/" + psRelativeUrl, pBody);
            RecordStatus();
            return result;
        }

        /// <summary>GETs a list relative to the business; null on failure.</summary>
        protected List<JToken> GetListFromBusiness(string psRelativeUrl)
        {
            JToken result = GetFromBusiness(psRelativeUrl);
            return result == null ? null : ItemsOf(result);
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
            List<JToken> items = new List<JToken>();
            JArray array = pReply as JArray;
            if (array == null && pReply is JObject)
            {
                foreach (JProperty property in ((JObject)pReply).Properties())
                {
                    if (property.Value is JArray)
                    {
                        array = (JArray)property.Value;
                        break;
                    }
                }
            }
            if (array != null)
            {
                items.AddRange(array);
            }
            return items;
        }

        /// <summary>A field of a reply item as text (names match in any case); "" when absent.</summary>
        protected static string TextOf(JToken pItem, string psName)
        {
            JObject item = pItem as JObject;
            JToken value = item == null ? null : item.GetValue(psName, StringComparison.OrdinalIgnoreCase);
            if (value == null || value.Type == JTokenType.Null || value is JContainer)
            {
                return "";
            }
            return ((string)value ?? "").Trim();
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
            Dictionary<int, string> names = new Dictionary<int, string>();
            foreach (JToken item in pItems)
            {
                int iId = IdOf(item, psIdField);
                if (iId != 0 && !names.ContainsKey(iId))
                {
                    names.Add(iId, TextOf(item, psNameField));
                }
            }
            return names;
        }

        /// <summary>
        /// Makes the PayLists rows of one type for one employee (0 = the company) match the service's list:
        /// descriptions are updated, rows the service no longer has are deleted and missing ones added.
        /// </summary>
        protected void WritePayLists(int piEmpId, PaySetupTypeIDEnum peTypeId, Dictionary<int, string> pNamesById)
        {
            Dictionary<int, string> missing = new Dictionary<int, string>(pNamesById);
            DataHandler dataHandler = new DataHandler(DatabaseTypeEnum.KeyPayPayroll, msUserId, miCompanyNumber, "SELECT * FROM PayLists", true);
            try
            {
                foreach (DataRow row in dataHandler.DataRows)
                {
                    if (DataMethods.GetInteger(row, "EmpID") != piEmpId || DataMethods.GetInteger(row, "TypeID") != (int)peTypeId)
                    {
                        continue;
                    }
                    string sName;
                    if (missing.TryGetValue(DataMethods.GetInteger(row, "ItemID"), out sName))
                    {
                        if (DataMethods.GetString(row, "Description") != sName)
                        {
                            row["Description"] = sName;
                        }
                        missing.Remove(DataMethods.GetInteger(row, "ItemID"));
                    }
                    else
                    {
                        row.Delete();
                    }
                }
                dataHandler.UpdateDatabase();

                foreach (KeyValuePair<int, string> item in missing)
                {
                    DataRow newRow = dataHandler.GetNewDataRow();
                    newRow["EmpID"] = piEmpId;
                    newRow["TypeID"] = (int)peTypeId;
                    newRow["ItemID"] = item.Key;
                    newRow["Description"] = item.Value;
                    dataHandler.AddDataRow(newRow);
                }
            }
            finally
            {
                dataHandler.CloseDataHandler();
            }
        }

        /// <summary>
        /// Makes the company-level PaySetup rows (EmpID 0) of one type match the service's items: a row is
        /// added for each missing item, rows of items the service no longer has are deleted, and the
        /// user's settings on the other rows stay as they are.
        /// </summary>
        protected void WriteCompanyPaySetupRows(PaySetupTypeIDEnum peTypeId, ICollection<int> pItemIds)
        {
            HashSet<int> missing = new HashSet<int>(pItemIds);
            DataHandler dataHandler = new DataHandler(DatabaseTypeEnum.KeyPayPayroll, msUserId, miCompanyNumber, "SELECT * FROM PaySetup", true);
            try
            {
                foreach (DataRow row in dataHandler.DataRows)
                {
                    if (DataMethods.GetInteger(row, "EmpID") != 0 || DataMethods.GetInteger(row, "TypeID") != (int)peTypeId)
                    {
                        continue;
                    }
                    int iItemId = DataMethods.GetInteger(row, "ItemID");
                    if (pItemIds.Contains(iItemId))
                    {
                        missing.Remove(iItemId);
                    }
                    else
                    {
                        row.Delete();
                    }
                }
                dataHandler.UpdateDatabase();

                foreach (int iItemId in missing)
                {
                    DataRow newRow = dataHandler.GetNewDataRow();
                    newRow["EmpID"] = 0;
                    newRow["TypeID"] = (int)peTypeId;
                    newRow["ItemID"] = iItemId;
                    newRow["UseDefaultSettings"] = false;
                    dataHandler.AddDataRow(newRow);
                }
            }
            finally
            {
                dataHandler.CloseDataHandler();
            }
        }
    }
}
