using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Lanvitro.Models.JobData;
using LanvitroPayrollIntegration.Enums;
using Newtonsoft.Json.Linq;

namespace Lanvitro.Transfer.Controllers
{
    /// <summary>
    /// Base of the controllers that turn one part of a finalised pay run into ledger lines. Each
    /// fetches the pay run header (for the line date, the period end) and its part, and maps the
    /// amounts through the PaySetup rows the user made. Failures are collected in Error, one line
    /// each; nothing is thrown and progress goes only to the label's Text.
    /// </summary>
    public abstract class PayRunPartControllerBase : KeyPayControllerBase
    {
        protected const int ciTTypeEarnings = 1;
        protected const int ciTTypeSuper = 2;
        protected const int ciTTypeEmployerLiability = 3;
        protected const int ciTTypeTax = 4;
        protected const int ciTTypeDeductions = 5;
        protected const int ciTTypeLeave = 6;

        protected int miPayRunId;
        protected DateTime mdtLineDate;
        private List<DataRow> mPaySetupRows;
        private readonly List<string> mErrors = new List<string>();

        protected PayRunPartControllerBase(string psUserId, int piCompanyNumber, int piBusinessId)
            : base(psUserId, piCompanyNumber, piBusinessId)
        {
        }

        /// <summary>
        /// Fetches the pay run header and then payrun/{id}/{part}; null (with Error set) when either
        /// fails.
        /// </summary>
        protected JToken GetPayRunPart(int piPayRunId, string psPart, string psCaption, Label plblStatus)
        {
            plblStatus.Text = "Retrieving " + psCaption;
            return GetPayRun(piPayRunId, psCaption) == null ? null : GetPart(psPart, psCaption);
        }

        /// <summary>
        /// Starts a pay run: fetches its header, whose period end becomes the line date; null with
        /// Error set when it cannot be read.
        /// </summary>
        protected JToken GetPayRun(int piPayRunId, string psCaption)
        {
            miPayRunId = piPayRunId;
            mErrors.Clear();
            mPaySetupRows = null;
            JToken payRun = GetFromBusiness("payrun/" + piPayRunId);
            if (payRun == null)
            {
                Error = psCaption + ": pay run " + piPayRunId + " could not be read from KeyPay. " + Error;
                return null;
            }
            mdtLineDate = payRun.Value<DateTime>("payPeriodEnding").Date;
            return payRun;
        }

        /// <summary>Fetches a further part of the pay run GetPayRunPart read; null with Error set.</summary>
        protected JToken GetPart(string psPart, string psCaption)
        {
            JToken part = GetFromBusiness("payrun/" + miPayRunId + "/" + psPart);
            if (part == null)
            {
                Error = psCaption + ": the " + psPart + " of pay run " + miPayRunId + " could not be read from KeyPay. " + Error;
            }
            return part;
        }

        /// <summary>The items of a per-employee dictionary (employee id → list or object).</summary>
        protected static IEnumerable<JToken> PerEmployee(JToken pContainer, string psProperty)
        {
            JObject dict = pContainer[psProperty] as JObject;
            if (dict == null)
            {
                return Enumerable.Empty<JToken>();
            }
            return dict.Properties().SelectMany(p => p.Value is JArray ? p.Value.Children() : (IEnumerable<JToken>)new[] { p.Value });
        }

        protected static string EmployeeText(JToken pItem)
        {
            return "employee " + pItem.Value<int>("employeeId") + " (" + pItem.Value<string>("employeeName") + ")";
        }

        protected void AddError(string psText)
        {
            mErrors.Add(psText);
            Error = string.Join(Environment.NewLine, mErrors);
        }

        /// <summary>
        /// The PaySetup row of a kind, for an employee (0 = company level) and item; null when the
        /// user has made none.
        /// </summary>
        protected DataRow SetupRow(PaySetupTypeIDEnum peType, int piEmpId, int piItemId)
        {
            return SetupRows(peType).FirstOrDefault(r => DataMethods.GetInteger(r, "EmpID") == piEmpId &&
                                                         DataMethods.GetInteger(r, "ItemID") == piItemId);
        }

        protected IEnumerable<DataRow> SetupRows(PaySetupTypeIDEnum peType)
        {
            if (mPaySetupRows == null)
            {
                var dh = new DataHandler(DatabaseTypeEnum.KeyPayPayroll, msUserId, miCompanyNumber, "SELECT * FROM PaySetup ORDER BY Counter", false);
                mPaySetupRows = dh.IsValidDataSet() ? dh.DataRows.Cast<DataRow>().ToList() : new List<DataRow>();
                dh.CloseDataHandler();
            }
            return mPaySetupRows.Where(r => DataMethods.GetInteger(r, "TypeID") == (int)peType);
        }

        /// <summary>
        /// The super-fund row of a contribution type (PaySetup.SuperType: 0 compulsory, 1 salary
        /// sacrifice, 2 voluntary, 3 extra employer), the given fund's row first; null when none.
        /// </summary>
        protected DataRow SuperRow(int piSuperType, int piFundId)
        {
            return SetupRows(PaySetupTypeIDEnum.PaySetupNonRecoverySuper)
                .Where(r => DataMethods.GetInteger(r, "SuperType") == piSuperType)
                .OrderBy(r => DataMethods.GetInteger(r, "ItemID") == piFundId ? 0 : 1)
                .FirstOrDefault();
        }

        /// <summary>
        /// The wages and tax settings of an employee: their own Employee row unless it is on system
        /// defaults (or missing), else the company setup row.
        /// </summary>
        protected DataRow EmployeeSettingsRow(int piEmpId)
        {
            DataRow own = SetupRows(PaySetupTypeIDEnum.Employee).FirstOrDefault(r => DataMethods.GetInteger(r, "EmpID") == piEmpId);
            if (own != null && !DataMethods.GetBoolean(own, "UseDefaultSettings"))
            {
                return own;
            }
            return SetupRows(PaySetupTypeIDEnum.Setup).FirstOrDefault(r => DataMethods.GetInteger(r, "EmpID") == 0);
        }

        /// <summary>
        /// A line on the wages or tax columns (psPrefix "Wages" or "Tax") of the employee's
        /// settings; null with an error when no GL is set there.
        /// </summary>
        protected Transactions SettingsLine(int piTType, JToken pItem, string psPrefix, decimal pdAmount, string psDescription)
        {
            DataRow row = EmployeeSettingsRow(pItem.Value<int>("employeeId"));
            if (DataMethods.GetDouble(row, psPrefix + "GL") == 0)
            {
                AddError("No " + psPrefix.ToLower() + " GL is set up for " + EmployeeText(pItem) + ".");
                return null;
            }
            return NewLine(piTType, DataMethods.GetString(row, psPrefix + "Supplier"), DataMethods.GetString(row, psPrefix + "Job"),
                           DataMethods.GetString(row, psPrefix + "CostCentre"), DataMethods.GetDouble(row, psPrefix + "GL"),
                           pdAmount, psDescription);
        }

        /// <summary>
        /// A line on the columns of a super, deduction or liability row (JobNo, CostCentre, GL,
        /// Supplier); null with an error when the row is missing or has no GL.
        /// </summary>
        protected Transactions CategoryLine(int piTType, DataRow pRow, string psWhat, decimal pdAmount, string psDescription)
        {
            if (DataMethods.GetDouble(pRow, "GL") == 0)
            {
                AddError("No GL is set up for " + psWhat + ".");
                return null;
            }
            return NewLine(piTType, DataMethods.GetString(pRow, "Supplier"), DataMethods.GetString(pRow, "JobNo"),
                           DataMethods.GetString(pRow, "CostCentre"), DataMethods.GetDouble(pRow, "GL"), pdAmount, psDescription);
        }

        protected Transactions NewLine(int piTType, string psSupplier, string psJobNo, string psCostCentre, double pdGL,
                                       decimal pdAmount, string psDescription)
        {
            return new Transactions
            {
                TType = piTType,
                KeyPayPayRunID = miPayRunId,
                Date = mdtLineDate,
                Supplier = psSupplier.Trim(),
                JobNo = psJobNo.Trim(),
                CostCentre = psCostCentre.Trim(),
                GL = pdGL,
                Amount = pdAmount,
                Description = psDescription,
                ClosingTran = 0
            };
        }

        /// <summary>
        /// Adds a payee line and its contra on the employee's wages columns, linked to the earnings
        /// journal: what is withheld from the pay is owed to the payee, not the employee.
        /// </summary>
        protected void AddWithheldPair(IList<Transactions> pLines, Transactions pPayeeLine, JToken pItem, string psDescription)
        {
            Transactions contra = SettingsLine(pPayeeLine.TType, pItem, "Wages", -pPayeeLine.Amount, psDescription);
            if (contra != null)
            {
                contra.ClosingTran = null;   // linked by the dialog to the earnings journal
                pLines.Add(pPayeeLine);
                pLines.Add(contra);
            }
        }

        /// <summary>
        /// Builds the lines, catching anything thrown (a malformed reply) into Error: the lines
        /// when nothing failed, else an empty list.
        /// </summary>
        protected IList<Transactions> Safely(string psCaption, Func<List<Transactions>> pBuild)
        {
            try
            {
                List<Transactions> lines = pBuild();
                return mErrors.Count == 0 && string.IsNullOrEmpty(Error) ? lines : new List<Transactions>();
            }
            catch (Exception ex)
            {
                Error = psCaption + ": pay run " + miPayRunId + " could not be read. " + ex.Message;
                return new List<Transactions>();
            }
        }
    }
}
