/*
 * Keeps the form's payroll setup values and three setup grids in step with the PaySetup table.
 * Combos on the FrSetup and FrRecovery frames are read from and written to PaySetup columns
 * through mDictComboFieldNames, which maps a control Name to a column name. The superannuation,
 * deduction and employer-liability grids are each bound to the PaySetup rows of one TypeID, with
 * GL, job, supplier and cost-centre lookup dropdowns attached. Grid rows are saved when the
 * current row changes, and closing the form saves and closes every handler and binder. The three
 * Sync methods pull categories from the remote payroll service through controllers and then
 * rebuild the matching grid.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Lanvitro.Common;
using Lanvitro.Transfer.Controllers;
using LanvitroPayrollIntegration;
using LanvitroPayrollIntegration.Enums;
using static Lanvitro.Common.csConstants;

namespace SytaNo.Presentation
{
    public partial class frmDBKeyPaySettings : Form
    {
        #region Methods

        /// <summary>
        /// Reads the company-level setup row with its own short-lived handler and copies each
        /// mapped column into the combos of both frames. Combos with no entry in
        /// mDictComboFieldNames are left untouched. When no row is found, the combos are reset
        /// instead.
        /// </summary>
        public void GetSetupDataFromPaySetup()
        {
            DataRow dRow;
            DataHandler FDataHandler = null;
            int TypeId = (int)PaySetupTypeIDEnum.PaySetupData;
            // Only rows with EmpID 0 are read. SaveSetupDataToPaySetup also writes EmpID 0 when it
            // creates this row.
            string sSql = "SELECT * FROM PaySetup WHERE EmpID = 0 AND  TypeID = " + TypeId.ToString();
            FDataHandler = new DataHandler(DatabaseTypeEnum.KeyPayPayroll, UserId, CompanyNumber, sSql, true);
            if (FDataHandler.IsValidDataSet())
            {
                // Only the first matching row is used, even if the query returns more than one.
                dRow = FDataHandler.FirstDataRow;
                // The match is on the exact C1Combo type, so other control types on the frame, and
                // any subclasses, are skipped.
                foreach (Control Ctrl in FrSetup.Controls)
                {
                    if (Ctrl.GetType() == typeof(C1.Win.C1List.C1Combo))
                    {
                        var val = "";
                        if (mDictComboFieldNames.TryGetValue(Ctrl.Name, out val))
                        {
                            // A DBNull column shows as an empty string, because DBNull.ToString
                            // returns "". A mapped name that is not a column of the row makes the
                            // DataRow indexer throw.
                            Ctrl.Text = dRow[val].ToString();
                        }
                    }
                }
                // The recovery combos are filled from the same first PaySetupData row as the setup
                // combos.
                foreach (Control Ctrl in FrRecovery.Controls)
                {
                    if (Ctrl.GetType() == typeof(C1.Win.C1List.C1Combo))
                    {
                        var val = "";
                        if (mDictComboFieldNames.TryGetValue(Ctrl.Name, out val))
                        {
                            Ctrl.Text = dRow[val].ToString();
                        }
                    }
                }
            }
            else
            {
                // With no saved row, every combo in both frames is blanked, except cmbBank, which
                // is set to the text "0".
                foreach (Control Ctrl in FrSetup.Controls)
                {
                    if (Ctrl.GetType() == typeof(C1.Win.C1List.C1Combo))
                    {
                        if (Ctrl.Name == "cmbBank")
                        {
                            Ctrl.Text = "0";
                        }
                        else
                        {
                            Ctrl.Text = string.Empty;
                        }
                    }

                }
                foreach (Control Ctrl in FrRecovery.Controls)
                {
                    if (Ctrl.GetType() == typeof(C1.Win.C1List.C1Combo))
                    {
                        Ctrl.Text = string.Empty;
                    }
                }
            }
            // Reached from both branches, so the handler is closed whether or not a row was found.
            FDataHandler.CloseDataHandler();
        }

        /// <summary>
        /// Writes every mapped combo of both frames into the given row, then calls UpdateDatabase
        /// on mPaySetupDataHandler. The row is therefore expected to belong to that handler's
        /// table. It is called once per qualifying row, so all such rows receive the same values.
        /// </summary>
        private void UpdateDb(ref DataRow dRow)
        {
            foreach (Control Ctrl in FrSetup.Controls)
            {
                if (Ctrl.GetType() == typeof(C1.Win.C1List.C1Combo))
                {
                    var val = "";
                    if (mDictComboFieldNames.TryGetValue(Ctrl.Name, out val))
                    {
                        // cmbGL_000 and cmbGL_001 are stored as numbers. For example, "4100" is
                        // stored as 4100.0, while empty or non-numeric text stores DBNull. Parsing
                        // follows the current culture.
                        if (Ctrl.Name == nameof(cmbGL_000) || Ctrl.Name == nameof(cmbGL_001))
                        {
                            if (double.TryParse(Ctrl.Text, out double gl))
                            {
                                dRow[val] = gl;
                            }
                            else
                            {
                                dRow[val] = DBNull.Value;
                            }

                        }
                        else
                        {
                            // Other combos are stored as trimmed text, so " AB1 " becomes "AB1".
                            // Empty text stores an empty string, not DBNull.
                            dRow[val] = Ctrl.Text.Trim();
                        }
                    }
                }
            }
            foreach (Control Ctrl in FrRecovery.Controls)
            {
                if (Ctrl.GetType() == typeof(C1.Win.C1List.C1Combo))
                {
                    var val = "";
                    if (mDictComboFieldNames.TryGetValue(Ctrl.Name, out val))
                    {
                        // In the recovery frame only cmbGL_002 is numeric. It follows the same
                        // parse-or-DBNull rule as the two GL combos above.
                        if (Ctrl.Name == nameof(cmbGL_002))
                        {
                            if (double.TryParse(Ctrl.Text, out double gl))
                            {
                                dRow[val] = gl;
                            }
                            else
                            {
                                dRow[val] = DBNull.Value;
                            }

                        }
                        else
                        {
                            dRow[val] = Ctrl.Text.Trim();
                        }
                    }
                }
            }
            // One UpdateDatabase call writes the changes from both frames together.
            mPaySetupDataHandler.UpdateDatabase();
        }

        /// <summary>
        /// Reloads mPaySetupDataHandler over every PaySetupData and PaySetupRecoveryGLOptions row,
        /// for any EmpID. If none exist, it creates the default row, then pushes the combo values
        /// into each qualifying row through UpdateDb.
        /// </summary>
        public void SaveSetupDataToPaySetup()
        {
            DataRow dRow = null;
            int TypeId = (int)PaySetupTypeIDEnum.PaySetupData;
            int RecoveryTypeId = (int)PaySetupTypeIDEnum.PaySetupRecoveryGLOptions;
            var searchString = "Select * FROM PaySetup  WHERE TypeID = " + TypeId.ToString() + " OR TypeID = " + RecoveryTypeId.ToString();
            // The current handler is closed and replaced with one over this wider query, which
            // covers both type IDs and has no EmpID filter.
            if (mPaySetupDataHandler != null)
            {
                mPaySetupDataHandler.CloseDataHandler();
                mPaySetupDataHandler = new DataHandler(DatabaseTypeEnum.KeyPayPayroll, UserId, CompanyNumber, searchString, true);
            }

            // When neither type has a row, a new row with EmpID 0, TypeID PaySetupData and
            // UseDefaultSettings true is added. The handler is then closed, and
            // InitPaySetupDataHandlerForDefaults reassigns mPaySetupDataHandler. The first row of
            // that new handler receives the combo values.
            if (mPaySetupDataHandler.DataRowCount == 0)
            {
                dRow = mPaySetupDataHandler.GetNewDataRow();
                dRow["EmpID"] = 0;
                dRow["TypeID"] = (int)PaySetupTypeIDEnum.PaySetupData;
                dRow["UseDefaultSettings"] = true;
                mPaySetupDataHandler.AddDataRow(dRow);
                mPaySetupDataHandler.CloseDataHandler();
                InitPaySetupDataHandlerForDefaults();
                dRow = mPaySetupDataHandler.FirstDataRow;
                UpdateDb(ref dRow);
            }
            // This loop can write again to the row filled just above, if that row also meets the
            // condition below.
            if (mPaySetupDataHandler.IsValidDataSet())
            {
                for (int iRow = 0; iRow < mPaySetupDataHandler.DataRowCount; iRow++)
                {
                    DataRow dr = mPaySetupDataHandler.DataRows[iRow];
                    // && binds tighter than ||, so a row qualifies either as the EmpID 0
                    // PaySetupData row or as a recovery-options row with UseDefaultSettings true.
                    // For example, a recovery row whose UseDefaultSettings is false is skipped
                    // whatever its EmpID.
                    if (DataMethods.GetInteger(dr, "EmpID") == 0 && DataMethods.GetInteger(dr, "TypeID") == (int)PaySetupTypeIDEnum.PaySetupData || DataMethods.GetBoolean(dr, "UseDefaultSettings") && DataMethods.GetInteger(dr, "TypeID") == (int)PaySetupTypeIDEnum.PaySetupRecoveryGLOptions)
                    {
                        // A local copy is passed, because a foreach-style indexer element cannot
                        // be passed by ref directly.
                        UpdateDb(ref dr);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the Name and Type value lists first, then binds TSuper to the
        /// PaySetupNonRecoverySuper rows, then attaches the GL, job, supplier and cost-centre
        /// dropdowns.
        /// </summary>
        private void InitSuperGrid()
        {
            InitTSuperColumns();
            InitPaySettingsGridDataBinder(ref TSuper, ref mTSuperDataBinder, PaySetupTypeIDEnum.PaySetupNonRecoverySuper);
            InitPaySettingsGridGLDropDown(ref TSuper, ref tdSuperGL, ref mTdSuperGLDataBinder, PaySetupTypeIDEnum.PaySetupData);
            InitPaySettingsGridJobDropDown(ref TSuper, ref tdSuperJob, ref mTdSuperJobDataBinder, PaySetupTypeIDEnum.PaySetupData);
            InitPaySettingsGridSupDropDown(ref TSuper, ref tdSuperSup, ref mTdSuperSupDataBinder, PaySetupTypeIDEnum.PaySetupData);
            UpdatePaySettingsGridCCDropDown(ref TSuper, ref tdSuperCC, ref mTdSuperCCDataBinder, PaySetupTypeIDEnum.PaySetupData);
        }

        /// <summary>
        /// Same steps as the super grid, except the Name list comes from the PayLists rows of the
        /// deduction type. The PaySetupData argument passed to the four dropdown methods is not
        /// read by any of them.
        /// </summary>
        private void InitDeductionGrid()
        {
            InitPaySettingsGridNameColumn(ref TDed, PaySetupTypeIDEnum.PaySetupNonRecoveryDeductions);
            InitPaySettingsGridDataBinder(ref TDed, ref mTDedDataBinder, PaySetupTypeIDEnum.PaySetupNonRecoveryDeductions);
            InitPaySettingsGridGLDropDown(ref TDed, ref tdDedGL, ref mTdDedGLDataBinder, PaySetupTypeIDEnum.PaySetupData);
            InitPaySettingsGridJobDropDown(ref TDed, ref tdDedJob, ref mTdDedJobDataBinder, PaySetupTypeIDEnum.PaySetupData);
            InitPaySettingsGridSupDropDown(ref TDed, ref tdDedSup, ref mTdDedSupDataBinder, PaySetupTypeIDEnum.PaySetupData);
            UpdatePaySettingsGridCCDropDown(ref TDed, ref tdDedCC, ref mTdDedCCDataBinder, PaySetupTypeIDEnum.PaySetupData);
        }
        /// <summary>
        /// Same steps for the employer-liability grid, using the PaySetupEmployerLiabilities type
        /// for both the Name list and the bound rows.
        /// </summary>
        private void InitEmployerLiabGrid()
        {
            InitPaySettingsGridNameColumn(ref TEmpLiab, PaySetupTypeIDEnum.PaySetupEmployerLiabilities);
            InitPaySettingsGridDataBinder(ref TEmpLiab, ref mTEmpLiabDataBinder, PaySetupTypeIDEnum.PaySetupEmployerLiabilities);
            InitPaySettingsGridGLDropDown(ref TEmpLiab, ref tdEmpLiabGL, ref mTdEmpLiabGLDataBinder, PaySetupTypeIDEnum.PaySetupData);
            InitPaySettingsGridJobDropDown(ref TEmpLiab, ref tdEmpLiabJob, ref mTdEmpLiabJobDataBinder, PaySetupTypeIDEnum.PaySetupData);
            InitPaySettingsGridSupDropDown(ref TEmpLiab, ref tdEmpLiabSup, ref mTdEmpLiabSupDataBinder, PaySetupTypeIDEnum.PaySetupData);
            UpdatePaySettingsGridCCDropDown(ref TEmpLiab, ref tdEmpLiabCC, ref mTdEmpLiabCCDataBinder, PaySetupTypeIDEnum.PaySetupData);
        }

        /// <summary>
        /// Turns the grid's Name column into a translated lookup: stored ItemID strings show as
        /// PayLists descriptions for the given TypeID, sorted by description. The list is cleared
        /// first, so repeated calls do not duplicate items.
        /// </summary>
        private void InitPaySettingsGridNameColumn(ref C1.Win.C1TrueDBGrid.C1TrueDBGrid pctrlGrid, PaySetupTypeIDEnum penumTypeID)
        {
            pctrlGrid.Columns["Name"].ValueItems.Translate = true;
            // With Validate off, cell values that are not in the list are not rejected by the
            // value list.
            pctrlGrid.Columns["Name"].ValueItems.Validate = false;
            pctrlGrid.Columns["Name"].ValueItems.Values.Clear();
            // Only the super grid gets a combo editor for Name. The other grids lock the column in
            // split 0, so names cannot be typed there.
            if (penumTypeID == PaySetupTypeIDEnum.PaySetupNonRecoverySuper)
            {
                pctrlGrid.Columns["Name"].ValueItems.Presentation = C1.Win.C1TrueDBGrid.PresentationEnum.ComboBox;
            }
            else
            {
                pctrlGrid.Splits[0].DisplayColumns["Name"].Locked = true;
            }
            var nType = (int)penumTypeID;
            var sSql = "Select Description, TypeID, ItemID From PayLists Where TypeID = " + nType + " Order by Description";
            var objDataHandler = new DataHandler(DatabaseTypeEnum.KeyPayPayroll, msUserId, miCompanyNumber, sSql, false);
            if (objDataHandler.IsValidDataSet())
            {
                C1.Win.C1TrueDBGrid.ValueItem objValueItem = null;
                foreach (DataRow dr in objDataHandler.DataRows)
                {
                    objValueItem = new C1.Win.C1TrueDBGrid.ValueItem();
                    // ItemID 7 becomes the string "7". A cell translates only when its text equals
                    // one of these strings.
                    objValueItem.Value = DataMethods.GetInteger(dr, "ItemID").ToString();
                    objValueItem.DisplayValue = DataMethods.GetString(dr, "Description").Trim();
                    pctrlGrid.Columns["Name"].ValueItems.Values.Add(objValueItem);
                }
            }
            objDataHandler.CloseDataHandler();
        }

        /// <summary>
        /// The Name column comes from PayLists. The Type column gets a fixed four-item list, with
        /// stored values "0" to "3" and the display texts below.
        /// </summary>
        private void InitTSuperColumns()
        {
            InitPaySettingsGridNameColumn(ref TSuper, PaySetupTypeIDEnum.PaySetupNonRecoverySuper);
            TSuper.Columns["Type"].ValueItems.Translate = true;
            TSuper.Columns["Type"].ValueItems.Validate = false;
            // The list is cleared before the four items are added, so a rebuild after a sync does
            // not repeat them.
            TSuper.Columns["Type"].ValueItems.Values.Clear();
            TSuper.Columns["Type"].ValueItems.Presentation = C1.Win.C1TrueDBGrid.PresentationEnum.ComboBox;
            C1.Win.C1TrueDBGrid.ValueItem objValueItem = null;
            objValueItem = new C1.Win.C1TrueDBGrid.ValueItem();
            objValueItem.Value = "0";
            objValueItem.DisplayValue = "Compulsory";
            TSuper.Columns["Type"].ValueItems.Values.Add(objValueItem);
            objValueItem = new C1.Win.C1TrueDBGrid.ValueItem();
            objValueItem.Value = "1";
            objValueItem.DisplayValue = "Salary Sacrifice";
            TSuper.Columns["Type"].ValueItems.Values.Add(objValueItem);
            objValueItem = new C1.Win.C1TrueDBGrid.ValueItem();
            objValueItem.Value = "2";
            objValueItem.DisplayValue = "Voluntary";
            TSuper.Columns["Type"].ValueItems.Values.Add(objValueItem);
            objValueItem = new C1.Win.C1TrueDBGrid.ValueItem();
            objValueItem.Value = "3";
            objValueItem.DisplayValue = "Extra Employer Contribution";
            TSuper.Columns["Type"].ValueItems.Values.Add(objValueItem);
        }
        /// <summary>
        /// Closes any earlier binder and binds the grid to every PaySetup row of the given TypeID,
        /// for any EmpID. Because the binder is passed by ref, the caller's field, such as
        /// mTSuperDataBinder, ends up pointing at the new binder.
        /// </summary>
        private void InitPaySettingsGridDataBinder(ref C1.Win.C1TrueDBGrid.C1TrueDBGrid pctrlGrid, ref CsDataBinder pDataBinder, PaySetupTypeIDEnum penumTypeID)
        {
            if (pDataBinder != null)
            {
                pDataBinder.CloseDataBinder();
            }
            int setupTypeId = (int)penumTypeID;
            string searchString = "Select * From PaySetup Where TypeID = " + setupTypeId.ToString();
            pDataBinder = new CsDataBinder(DatabaseTypeEnum.KeyPayPayroll, msUserId, miCompanyNumber, searchString, true);
            pDataBinder.TrueGrid = pctrlGrid;
            // Counter is the key the binder uses to match grid rows to table rows when saving or
            // deleting.
            pDataBinder.PrimaryKeyDataFieldList.Add("Counter");
            pDataBinder.BindControl(pctrlGrid, pDataBinder.DataTableName, null);
        }
        /// <summary>
        /// Links the grid's GL column to a dropdown of GL account codes and names, ordered by Code
        /// and keyed on Code. The previous binder's handler is closed first. penumTypeID is not
        /// used.
        /// </summary>
        private void InitPaySettingsGridGLDropDown(ref C1.Win.C1TrueDBGrid.C1TrueDBGrid pctrlGrid, ref C1.Win.C1TrueDBGrid.C1TrueDBDropdown pctrlDropdown, ref CsDataBinder pDataBinder, PaySetupTypeIDEnum penumTypeID = PaySetupTypeIDEnum.PaySetupData)
        {
            if (pDataBinder != null)
            {
                pDataBinder.CloseDataHandler();
            }

            var sSql = SqlHelper.GetGLAccountsSQL("Code, Name", "", "Code");
            pDataBinder = new CsDataBinder(DatabaseTypeEnum.KeyPayPayroll, msUserId, miCompanyNumber, sSql, pctrlGrid, pctrlDropdown, "GL", "Code");
            mObjComboHelper.InitC1TrueDBDropdown(ref pctrlDropdown);
        }

        private void InitPaySettingsGridJobDropDown(ref C1.Win.C1TrueDBGrid.C1TrueDBGrid pctrlGrid, ref C1.Win.C1TrueDBGrid.C1TrueDBDropdown pctrlDropdown, ref CsDataBinder pDataBinder, PaySetupTypeIDEnum penumTypeID = PaySetupTypeIDEnum.PaySetupData)
        {
            if (pDataBinder != null)
            {
                pDataBinder.CloseDataHandler();
            }
            // Lists every job with no filter, keyed on Job_No and linked to the grid's JobNo
            // column.
            var sSql = "Select Job_No, DebtorName, CCBank from Jobs";
            pDataBinder = new CsDataBinder(DatabaseTypeEnum.KeyPayPayroll, msUserId, miCompanyNumber, sSql, pctrlGrid, pctrlDropdown, "JobNo", "Job_No");
            mObjComboHelper.InitC1TrueDBDropdown(ref pctrlDropdown);
        }

        private void InitPaySettingsGridSupDropDown(ref C1.Win.C1TrueDBGrid.C1TrueDBGrid pctrlGrid, ref C1.Win.C1TrueDBGrid.C1TrueDBDropdown pctrlDropdown, ref CsDataBinder pDataBinder, PaySetupTypeIDEnum penumTypeID = PaySetupTypeIDEnum.PaySetupData)
        {
            if (pDataBinder != null)
            {
                pDataBinder.CloseDataHandler();
            }

            // Lists only suppliers with PreventPosting 0, read from the TPMSPayroll database
            // rather than the KeyPayPayroll database used by the other lookups.
            var sSql = "Select Supplier_Code,  SupplierName from Supplier where PreventPosting=0 order by Supplier_Code";
            pDataBinder = new CsDataBinder(DatabaseTypeEnum.TPMSPayroll, msUserId, miCompanyNumber, sSql, pctrlGrid, pctrlDropdown, "Supplier", "Supplier_Code");
            mObjComboHelper.InitC1TrueDBDropdown(ref pctrlDropdown);

        }
        /// <summary>
        /// Forwards unchanged to InitPaySettingsGridCCDropDown. The RowColChange handlers call this
        /// name when the cost-centre list must be rebuilt.
        /// </summary>
        private void UpdatePaySettingsGridCCDropDown(ref C1.Win.C1TrueDBGrid.C1TrueDBGrid pctrlGrid, ref C1.Win.C1TrueDBGrid.C1TrueDBDropdown pctrlDropdown, ref CsDataBinder pDataBinder, PaySetupTypeIDEnum penumTypeID = PaySetupTypeIDEnum.PaySetupData)
        {
            InitPaySettingsGridCCDropDown(ref pctrlGrid, ref pctrlDropdown, ref pDataBinder, penumTypeID);
        }

        private void InitPaySettingsGridCCDropDown(ref C1.Win.C1TrueDBGrid.C1TrueDBGrid pctrlGrid, ref C1.Win.C1TrueDBGrid.C1TrueDBDropdown pctrlDropdown, ref CsDataBinder pDataBinder, PaySetupTypeIDEnum penumTypeID = PaySetupTypeIDEnum.PaySetupData)
        {
            if (pDataBinder != null)
            {
                pDataBinder.CloseDataHandler();
            }

            // The cost-centre query is filtered by the "Job No" cell text of the current row at
            // the moment of the call. The list therefore goes stale when the row's job changes,
            // until this method runs again.
            var sSql = SqlHelper.GetFilteredCostCentreSelectCommand(pctrlGrid.Columns["Job No"].Text, msUserId, miCompanyNumber);
            pDataBinder = new CsDataBinder(DatabaseTypeEnum.TPMSPayroll, msUserId, miCompanyNumber, sSql, pctrlGrid, pctrlDropdown, "CostCentre", "Code");
            mObjComboHelper.InitC1TrueDBDropdown(ref pctrlDropdown);
        }

        /// <summary>
        /// Saves TSuper when the cursor moves to a different row. In a one-row grid it also saves
        /// on a column move within that row. It also rebuilds the cost-centre list whenever the
        /// CostCentre column is entered.
        /// </summary>
        private void TSuper_RowColChange(object sender, C1.Win.C1TrueDBGrid.RowColChangeEventArgs e)
        {
            // Examples: with Row 2 and LastRow 1 the grid saves. With Row 0 and LastRow -1 it does
            // not. With RowCount 1, Row 0 and LastRow 0 it saves.
            if (TSuper.Row >= 0 && (e.LastRow >= 0 && TSuper.Row != e.LastRow) || (TSuper.RowCount == 1 && TSuper.Row == e.LastRow))
            {
                if (TSuper.RowCount == 1 && TSuper.Row == e.LastRow)
                {
                    // In the one-row case no row change has committed the edit yet, so UpdateData
                    // pushes the pending cell value into the data source before the write.
                    TSuper.UpdateData();
                }
                mTSuperDataBinder.UpdateDatabase();
            }

            // The rebuild reads the "Job No" of the row now current, so each row's cost-centre
            // list matches that row's job.
            if (TSuper.Columns[TSuper.Col].DataField == "CostCentre")
            {
                UpdatePaySettingsGridCCDropDown(ref TSuper, ref tdSuperCC, ref mTdSuperCCDataBinder, PaySetupTypeIDEnum.PaySetupData);
            }

        }

        /// <summary>
        /// Same save and cost-centre rules as TSuper_RowColChange, applied to TDed and its binders.
        /// </summary>
        private void TDed_RowColChange(object sender, C1.Win.C1TrueDBGrid.RowColChangeEventArgs e)
        {
            if (TDed.Row >= 0 && (e.LastRow >= 0 && TDed.Row != e.LastRow) || (TDed.RowCount == 1 && TDed.Row == e.LastRow))
            {
                if (TDed.RowCount == 1 && TDed.Row == e.LastRow)
                {
                    TDed.UpdateData();
                }
                mTDedDataBinder.UpdateDatabase();
            }

            if (TDed.Columns[TDed.Col].DataField == "CostCentre")
            {
                UpdatePaySettingsGridCCDropDown(ref TDed, ref tdDedCC, ref mTdDedCCDataBinder, PaySetupTypeIDEnum.PaySetupData);
            }
        }

        /// <summary>
        /// Same save and cost-centre rules as TSuper_RowColChange, applied to TEmpLiab and its
        /// binders.
        /// </summary>
        private void TEmpLiab_RowColChange(object sender, C1.Win.C1TrueDBGrid.RowColChangeEventArgs e)
        {
            if (TEmpLiab.Row >= 0 && (e.LastRow >= 0 && TEmpLiab.Row != e.LastRow) || (TEmpLiab.RowCount == 1 && TEmpLiab.Row == e.LastRow))
            {
                if (TEmpLiab.RowCount == 1 && TEmpLiab.Row == e.LastRow)
                {
                    TEmpLiab.UpdateData();
                }
                mTEmpLiabDataBinder.UpdateDatabase();
            }

            if (TEmpLiab.Columns[TEmpLiab.Col].DataField == "CostCentre")
            {
                UpdatePaySettingsGridCCDropDown(ref TEmpLiab, ref tdEmpLiabCC, ref mTdEmpLiabCCDataBinder, PaySetupTypeIDEnum.PaySetupData);
            }
        }

        /// <summary>
        /// Saves the setup values first, then closes the option and setup handlers and every
        /// dropdown binder, skipping any that are null.
        /// </summary>
        private void frmDBKeyPaySettings_FormClosing(object sender, FormClosingEventArgs e)
        {
            SaveSetupDataToDB();
            if (mPayOptionDataHandler != null)
            {
                mPayOptionDataHandler.CloseDataHandler();
            }
            if (mPaySetupDataHandler != null)
            { mPaySetupDataHandler.CloseDataHandler(); }
            if (mTdSuperGLDataBinder != null)
            {
                mTdSuperGLDataBinder.CloseDataBinder();
            }
            if (mTdSuperJobDataBinder != null)
            {
                mTdSuperJobDataBinder.CloseDataBinder();
            }
            if (mTdSuperSupDataBinder != null)
            {
                mTdSuperSupDataBinder.CloseDataBinder();
            }
            if (mTdSuperCCDataBinder != null)
            {
                mTdSuperCCDataBinder.CloseDataBinder();
            }
            if (mTdDedGLDataBinder != null)
            {
                mTdDedGLDataBinder.CloseDataBinder();
            }
            if (mTdDedJobDataBinder != null)
            {
                mTdDedJobDataBinder.CloseDataBinder();
            }
            if (mTdDedSupDataBinder != null)
            {
                mTdDedSupDataBinder.CloseDataBinder();
            }
            if (mTdDedCCDataBinder != null)
            {
                mTdDedCCDataBinder.CloseDataBinder();
            }
            if (mTdEmpLiabGLDataBinder != null)
            {
                mTdEmpLiabGLDataBinder.CloseDataBinder();
            }
            if (mTdEmpLiabJobDataBinder != null)
            {
                mTdEmpLiabJobDataBinder.CloseDataBinder();
            }
            if (mTdEmpLiabSupDataBinder != null)
            {
                mTdEmpLiabSupDataBinder.CloseDataBinder();
            }
            if (mTdEmpLiabCCDataBinder != null)
            {
                mTdEmpLiabCCDataBinder.CloseDataBinder();
            }
            // Each main grid calls UpdateData before its binder is closed, so an edit still in a
            // cell reaches the data source. These three binders are closed without a null check.
            TSuper.UpdateData();
            mTSuperDataBinder.CloseDataBinder();
            TDed.UpdateData();
            mTDedDataBinder.CloseDataBinder();
            TEmpLiab.UpdateData();
            mTEmpLiabDataBinder.CloseDataBinder();
            double[] FormPos = new double[50];
            csFormMethods.FinaliseForm(this, FormPos, msUserId, miCompanyNumber);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // The default button is No, so pressing Enter at the prompt keeps the row.
            if (MessageBox.Show("Are you sure you want to remove this Superannuation ? ", "Superannuation", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                DeleteSuper();
            }
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            NewSuper();
        }
        /// <summary>
        /// Adds a super row with EmpID 0, the super TypeID, ItemID 0 and UseDefaultSettings 0, then
        /// rebinds so the grid reloads, and moves to the last row. Nothing happens while the binder
        /// is null.
        /// </summary>
        private void NewSuper()
        {
            if (mTSuperDataBinder != null)
            {
                var dr = mTSuperDataBinder.GetNewDataRow();
                dr["EmpID"] = 0;
                dr["TypeID"] = PaySetupTypeIDEnum.PaySetupNonRecoverySuper;
                dr["ItemID"] = 0;
                dr["UseDefaultSettings"] = 0;
                mTSuperDataBinder.AddDataRow(dr);
                InitPaySettingsGridDataBinder(ref TSuper, ref mTSuperDataBinder, PaySetupTypeIDEnum.PaySetupNonRecoverySuper);
                TSuper.MoveLast();
            }
        }
        /// <summary>
        /// Deletes only the current row, by clearing the selection and selecting that one row, then
        /// rebinds the grid. Nothing is deleted when the binder's data set is not valid.
        /// </summary>
        private void DeleteSuper()
        {
            if (mTSuperDataBinder.IsValidDataSet())
            {
                TSuper.SelectedRows.Clear();
                TSuper.SelectedRows.Add(TSuper.Row);
                mTSuperDataBinder.DeleteSelectedGridRows();
                InitPaySettingsGridDataBinder(ref TSuper, ref mTSuperDataBinder, PaySetupTypeIDEnum.PaySetupNonRecoverySuper);
            }
        }

        /// <summary>
        /// Requires every _000 and _001 supplier, job, GL and cost-centre combo to be non-blank
        /// after trimming. The three _002 combos are required only when checkBoxPostTimesheet is
        /// checked. For example, with the box unchecked, an empty cmbGL_002 still returns true.
        /// </summary>
        private bool ValidSetupData()
        {
            if (string.IsNullOrEmpty(cmbSup_000.Text.Trim()) || string.IsNullOrEmpty(cmbSup_001.Text.Trim()) ||
                string.IsNullOrEmpty(cmbJobs_000.Text.Trim()) || string.IsNullOrEmpty(cmbJobs_001.Text.Trim()) ||
                string.IsNullOrEmpty(cmbGL_000.Text.Trim()) || string.IsNullOrEmpty(cmbGL_001.Text.Trim()) ||
                string.IsNullOrEmpty(cmbCC_000.Text.Trim()) || string.IsNullOrEmpty(cmbCC_001.Text.Trim()) ||
                ((string.IsNullOrEmpty(cmbJobs_002.Text.Trim()) || string.IsNullOrEmpty(cmbCC_002.Text.Trim()) || string.IsNullOrEmpty(cmbGL_002.Text.Trim())) && checkBoxPostTimesheet.Checked))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Selecting fires before the tab changes. Moving to any tab other than the first saves the
        /// setup values, while moving back to the first tab does not.
        /// </summary>
        private void tabSettings_Selecting(object sender, TabControlCancelEventArgs e)
        {
            if (e.TabPageIndex > 0)
            {
                SaveSetupDataToDB();
            }
        }

        /// <summary>
        /// Blocks typing in the first two columns by replacing the key with '\0'. Enter in column 2
        /// or later, on a real row, is turned into Tab.
        /// </summary>
        private void TSuper_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (TSuper.Col == 0 || TSuper.Col == 1)
                e.KeyChar = '\0';
            if (e.KeyChar == '\r' && TSuper.Col >= 2 && TSuper.Row >= 0)
            {
                e.KeyChar = '\t';
                // The call is re-entered once with '\t', which does not match the Enter test, so
                // it does not recurse further.
                TSuper_KeyPress(sender, e);
            }

        }

        /// <summary>
        /// After a Yes (the default button), looks up the business id, then has the controller sync
        /// the super settings. The grid is rebuilt unless the API answered Unauthorized. The
        /// progress label and cursor are reset in both cases.
        /// </summary>
        private void SyncSuper()
        {
            if (MessageBox.Show("Are you sure you want to refresh super settings from with KeyPay?", "Super settings", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                this.UseWaitCursor = true;
                Cursor.Current = Cursors.WaitCursor;

                var keyPay = new KeyPayBusinessData(msUserId, miCompanyNumber);
                SetControlPropertyThreadSafe(labelProgress, "Text", "Getting BusinessId..");
                // The id is kept in miBusinessId, and the controller created next is given that
                // id.
                miBusinessId = keyPay.GetKeyPayBusinessID();

                SetControlPropertyThreadSafe(labelProgress, "Text", "Getting Superannuation settings from KeyPay..");
                var controller = new EmployeeDetailsController(msUserId, miCompanyNumber, miBusinessId);
                controller.SyncSuperSystemSettings();
                // Only Unauthorized is treated as a failure. Any other status goes on to rebuild
                // the grid.
                if (controller.HttpStatusKeyPayApi == System.Net.HttpStatusCode.Unauthorized)
                {
                    MessageBox.Show(Warnings.InvalidApiKey, "Invalid Api Key", MessageBoxButtons.OK, MessageBoxIcon.Error);

                }
                else
                {
                    SetControlPropertyThreadSafe(labelProgress, "Text", "Updating Superannuation settings..");
                    InitSuperGrid();
                }

                SetControlPropertyThreadSafe(labelProgress, "Text", "");
                this.UseWaitCursor = false;
                Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// Same steps as SyncSuper, using EmployerLiabilityCategoryController and rebuilding the
        /// employer-liability grid unless the API answered Unauthorized.
        /// </summary>
        private void SyncEmployerLiabilityCategory()
        {
            if (MessageBox.Show("Are you sure you want to refresh employer liability settings from KeyPay?", "Employer Liability settings", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                this.UseWaitCursor = true;
                Cursor.Current = Cursors.WaitCursor;
                var keyPay = new KeyPayBusinessData(msUserId, miCompanyNumber);
                SetControlPropertyThreadSafe(labelProgress, "Text", "Getting BusinessId..");
                miBusinessId = keyPay.GetKeyPayBusinessID();

                SetControlPropertyThreadSafe(labelProgress, "Text", "Getting Employer Liabilities settings from KeyPay..");
                var controller = new EmployerLiabilityCategoryController(msUserId, miCompanyNumber, miBusinessId);
                controller.SyncEmployerLiabilityCategory();
                if (controller.HttpStatusKeyPayApi == System.Net.HttpStatusCode.Unauthorized)
                {
                    MessageBox.Show(Warnings.InvalidApiKey, "Invalid Api Key", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    SetControlPropertyThreadSafe(labelProgress, "Text", "Updating Employer Liabilities settings..");
                    InitEmployerLiabGrid();
                }
                SetControlPropertyThreadSafe(labelProgress, "Text", "");
                this.UseWaitCursor = false;
                Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// Same steps as SyncSuper, using DeductionCategoryController and rebuilding the deduction
        /// grid unless the API answered Unauthorized.
        /// </summary>
        private void SyncDeductionCategory()
        {
            if (MessageBox.Show("Are you sure you want to refresh deductions settings from KeyPay?", "Deductions settings", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                this.UseWaitCursor = true;
                Cursor.Current = Cursors.WaitCursor;
                var keyPay = new KeyPayBusinessData(msUserId, miCompanyNumber);
                SetControlPropertyThreadSafe(labelProgress, "Text", "Getting BusinessId..");
                miBusinessId = keyPay.GetKeyPayBusinessID();

                SetControlPropertyThreadSafe(labelProgress, "Text", "Getting Deduction Category settings from KeyPay..");
                var controller = new DeductionCategoryController(msUserId, miCompanyNumber, miBusinessId);
                controller.SyncDeductionCategory();
                if (controller.HttpStatusKeyPayApi == System.Net.HttpStatusCode.Unauthorized)
                {
                    MessageBox.Show(Warnings.InvalidApiKey, "Invalid Api Key", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    SetControlPropertyThreadSafe(labelProgress, "Text", "Updating Deduction Category settings..");
                    InitDeductionGrid();
                }
                SetControlPropertyThreadSafe(labelProgress, "Text", "");
                this.UseWaitCursor = false;
                Cursor.Current = Cursors.Default;
            }
        }

        #endregion
    }
}
