/*
 * Fills C1Combo lookup lists for pay-setup forms, styles combos and grid dropdowns, and checks
 * typed text against the listed items. A combo's Name decides three things: the query and source
 * database that C1ComboLoadPaySetupData uses, the warning that C1ComboFindStringExact gives when
 * nothing matches, and its key in the static name-to-field map. Rows are added in AddItem mode as
 * strings joined with '|'. C1ComboClear sets that mode and separator, so it is expected to run
 * before a load. The user ID and company number inherited from HelpersBase go to every database
 * call made here.
 */
using C1.Win.C1List;
using C1.Win.C1TrueDBGrid;
using Lanvitro.Payroll.DataSets;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Lanvitro.Common;
using Lanvitro.Transfer;
using Lanvitro.Taskmaster.DataSets;

namespace SytaNo.Helpers
{
    public class C1CombosHelper : HelpersBase
    {
        /// <summary>
        /// Used both as the combo's AddItemSeparator and to join titles and row values, so a field
        /// value that itself contains '|' is split across columns.
        /// </summary>
        char mCharItemSep = '|';
        /// <summary>
        /// Maps combo control names to setup field names; the keys are the same names that the load
        /// and validate methods switch on.
        /// </summary>
        public static Dictionary<string, string> mDictionaryComboNamesFieldNames;

        public C1CombosHelper(string psUserId, int piCompanyNumber)
        {
            msUserId = psUserId;
            miCompanyNumber = piCompanyNumber;
        }

        public static Dictionary<string, string> DictionaryComboNamesFieldNames 
        { 
            get 
            {
                // While the static field stays null, each read builds and returns a new dictionary
                // rather than a cached one.
                return mDictionaryComboNamesFieldNames ?? CreateSetupComboFieldNameDict();
            } 
        }
        /// <summary>
        /// The numeric suffix selects the variant within a group, e.g. cmbGL_000 is WagesGL,
        /// cmbGL_001 is TaxGL and cmbGL_002 is WagesRecovGL; cmbBank has no entry.
        /// </summary>
        public static Dictionary<string, string> CreateSetupComboFieldNameDict()
        {
            return new Dictionary<string, string>() 
            {
                { "cmbSup_000", "WagesSupplier" },
                { "cmbSup_001", "TaxSupplier" },
                { "cmbJobs_000", "WagesJob" },
                { "cmbJobs_001", "TaxJob" },
                { "cmbJobs_002", "WagesRecovJob" },
                { "cmbCC_000", "WagesCostCentre" },
                { "cmbCC_001", "TaxCostCentre" },
                { "cmbCC_002", "WagesRecovCostCentre" },
                { "cmbGL_000", "WagesGL" },
                { "cmbGL_001", "TaxGL" },
                { "cmbGL_002", "WagesRecovGL" }
            };
        }

        /// <summary>
        /// Resets the combo for manual item entry with no items and no columns, so a following load
        /// rebuilds its columns from the titles it adds.
        /// </summary>
        public void C1ComboClear(ref C1.Win.C1List.C1Combo C1_Combo)
        {
            C1_Combo.DataMode = C1.Win.C1List.DataModeEnum.AddItem;
            C1_Combo.AddItemSeparator = mCharItemSep;
            C1_Combo.ClearItems();
            C1_Combo.Columns.Clear();
        }

        /// <summary>
        /// gets the item name
        /// </summary>
        /// <param name="C1_Combo"></param>
        /// <param name="C1_Label"></param>
        public void C1ComboAlignName(C1Combo C1_Combo,
                                     ref Label C1_Label)
        {
            string sName = C1_Combo.Text;

            if (sName.Trim().Length > 0)
            {
                // FindStringExact gives a negative index when no row matches; on a match the label
                // shows column 1 of that row, e.g. typing a code shows its name. Blank or
                // whitespace text, or no match, clears the label.
                int iRow = C1_Combo.FindStringExact(sName);

                if (iRow >= 0)
                {
                    C1_Label.Text = C1_Combo.GetItemText(iRow, 1);
                    return;
                }
            }
            C1_Label.Text = string.Empty;
        }


        /// <summary>
        /// psJobNo only matters for the cost-centre combos, where it goes to the helper that builds
        /// a filtered query; the other combos ignore it.
        /// </summary>
        public void C1ComboLoadPaySetupData(ref C1.Win.C1List.C1Combo C1_Combo, string psJobNo = "")
        {
            string sText = string.Empty;
            string sSQLQuery = string.Empty;
            string sListTitles = string.Empty;

            string[] sArrItems = { };

            DatabaseTypeEnum DatabaseTypeToUse = DatabaseTypeEnum.Taskmaster;

            bool bValidCombo = true;

            // The control's Name picks the query, the database and the two fields shown as
            // columns; combos sharing a prefix (e.g. _000 and _001) list the same rows.
            switch (C1_Combo.Name)
            {
                case "cmbBank":
                    {
                        DatabaseTypeToUse = DatabaseTypeEnum.Taskmaster;

                        // Logo is selected but does not become a column; only Number and
                        // AccountName are shown.
                        sSQLQuery = "Select Number, AccountName, Logo from Bank";
                        sArrItems = new string[] { "Number", "AccountName" };
                        break;
                    }
                case "cmbSup_000":
                case "cmbSup_001":
                    {
                        DatabaseTypeToUse = DatabaseTypeEnum.TransEnt;

                        // Suppliers with PreventPosting set are left out, ordered by code.
                        sSQLQuery = "Select Supplier_Code, SupplierName from Supplier where PreventPosting=0 order by Supplier_Code";
                        sArrItems = new string[] { "Supplier_Code", "SupplierName" };
                        break;
                    }
                case "cmbJobs_000":
                case "cmbJobs_001":
                case "cmbJobs_002":
                    {
                        DatabaseTypeToUse = DatabaseTypeEnum.Taskmaster;

                        sSQLQuery = "Select Job_No, DebtorName, CCBank from Jobs where PreventPosting=0 order by Job_No";
                        sArrItems = new string[] { "Job_No", "DebtorName" };
                        break;
                    }

                case "cmbCC_000":
                case "cmbCC_001":
                case "cmbCC_002":
                    {
                        DatabaseTypeToUse = DatabaseTypeEnum.TransEnt;

                        // The query text comes from the helper and must return Code and Name
                        // fields, because the row loop below reads those names.
                        sSQLQuery = SqlHelper.GetFilteredCostCentreSelectCommand(psJobNo, msUserId, miCompanyNumber);
                        sArrItems = new string[] { "Code", "Name" };
                        break;
                    }
                case "cmbGL_000":
                case "cmbGL_001":
                    {
                        DatabaseTypeToUse = DatabaseTypeEnum.Taskmaster;

                        if (DatabaseMethods.IsDatabaseAccess(DatabaseTypeToUse, this.UserId, this.CompanyNumber) == true)
                        {
                            sSQLQuery = "Select Code, Name From GLAccounts Where (Postable <> 0) AND(Bank = 0) Order By Code";
                        }
                        else
                        {
                            sSQLQuery = "Select Code, Name From GLAccounts Where (Postable <> 0) AND(Bank = 0) Order By Code";
                        }

                        sArrItems = new string[] { "Code", "Name" };
                        break;
                    }
                case "cmbGL_002":
                    {
                        DatabaseTypeToUse = DatabaseTypeEnum.Taskmaster;

                        if (DatabaseMethods.IsDatabaseAccess(DatabaseTypeToUse, msUserId, miCompanyNumber))
                        {
                            // Lists only accounts whose Code is strictly between 5 and 6 or
                            // between 8 and 9, e.g. 5.1 is listed but 5 or 6 is not.
                            sSQLQuery = "Select Code, Name From GLAccounts Where (Postable <> 0) AND (Bank = 0) AND (((Code > 5) AND (Code < 6)) OR ((Code > 8) AND (Code < 9))) Order By Code";
                        }
                        else
                        {
                            sSQLQuery = "Select Code, Name From GLAccounts Where (Postable <> 0) AND (Bank = 0) AND (((Code > 5) AND (Code < 6)) OR ((Code > 8) AND (Code < 9))) Order By Code";
                        }

                        sArrItems = new string[] { "Code", "Name" };
                        break;
                    }
                // An unrecognised combo name runs no query and leaves the combo unchanged.
                default:
                    bValidCombo = false;
                    break;
            }

            if (bValidCombo == true && sArrItems != null)
            {
                // The query runs against the database chosen above; its rows are then read through
                // DataRows.
                DataHandler DataHandlerForCombo = new DataHandler(DatabaseTypeToUse, this.UserId, this.CompanyNumber, sSQLQuery, false);
                if (DataHandlerForCombo != null)
                {
                    // Title and row additions sit between SuspendBinding and ResumeBinding.
                    C1_Combo.SuspendBinding();

                    // Joins the field names into one title string, e.g. "Code|Name", so
                    // AddItemTitles creates one column per field.
                    for (int i = 0; i <= sArrItems.GetUpperBound(0); i++)
                    {
                        if (sListTitles == string.Empty)
                        {
                            sListTitles = sArrItems[i];
                        }
                        else
                        {
                            sListTitles = sListTitles + mCharItemSep.ToString() + sArrItems[i];
                        }
                    }

                    C1_Combo.AddItemTitles(sListTitles);

                    // Each row becomes one separator-joined string in the same field order as the
                    // titles, e.g. a code and its name, so the values line up under their columns.
                    foreach (DataRow rowTemp in DataHandlerForCombo.DataRows)
                    {
                        sText = string.Empty;

                        for (int iIndex = 0; iIndex <= sArrItems.GetUpperBound(0); iIndex++)
                        {
                            if (sText == string.Empty)
                            {
                                sText = DataMethods.GetString(rowTemp, sArrItems[iIndex]);
                            }
                            else
                            {
                                sText = sText + mCharItemSep.ToString() + DataMethods.GetString(rowTemp, sArrItems[iIndex]);
                            }
                        }

                        C1_Combo.AddItem(sText);
                    }

                    C1_Combo.ResumeBinding();
                }

                // The handler is closed after loading, whether or not any rows came back.
                DataHandlerForCombo.CloseDataHandler();
            }
        }

        /// <summary>
        /// Expects at least one display column, since column 0 is set to 100 px without a check.
        /// Two columns: column 1 gets 140. Three columns: column 1 gets 140, and if the third
        /// column is visible it also gets 140 and the dropdown widens from 350 to 450. Any other
        /// count changes only column 0.
        /// </summary>
        public void C1ComboSetDropdownStyles(ref C1.Win.C1List.C1Combo C1_Combo)
        {
            C1_Combo.DropDownWidth = 350;
            C1_Combo.DropdownPosition = C1.Win.C1List.DropdownPositionEnum.BottomLeft;
            C1_Combo.ExtendRightColumn = true;
            C1_Combo.AlternatingRows = true;
            C1_Combo.EvenRowStyle.BackColor = Color.LightGray;
            C1_Combo.AutoCompletion = true;
            C1_Combo.AutoDropDown = true;

            C1_Combo.Splits[0].DisplayColumns[0].Width = 100;
            if (C1_Combo.Splits[0].DisplayColumns.Count == 2)
            {
                C1_Combo.Splits[0].DisplayColumns[1].Width = 140;
                return;
            }
            else if (C1_Combo.Splits[0].DisplayColumns.Count == 3)
            {
                if (C1_Combo.Splits[0].DisplayColumns[2].Visible == true)
                {
                    C1_Combo.DropDownWidth = 450;
                    C1_Combo.Splits[0].DisplayColumns[2].Width = 140;
                }
                C1_Combo.Splits[0].DisplayColumns[1].Width = 140;
            }
        }

        /// <summary>
        /// Shows only the first two columns, 140 px each, with no headers; column 1 is read without
        /// a check, so the dropdown needs at least two columns.
        /// </summary>
        public void InitC1TrueDBDropdown(ref C1TrueDBDropdown pDropdown)
        {
            pDropdown.DropdownWidth = DropdownWidthEnum.Default;
            pDropdown.Width = 350;
            pDropdown.ExtendRightColumn = true;
            pDropdown.ColumnHeaders = false;
            pDropdown.AlternatingRows = true;
            ((C1.Win.C1TrueDBGrid.BaseGrid.Frame)pDropdown).BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            pDropdown.EvenRowStyle.BackColor = Color.LightGray;
            pDropdown.DisplayColumns[0].ColumnDivider.Style = C1.Win.C1TrueDBGrid.LineStyleEnum.Raised;
            pDropdown.DisplayColumns[0].AutoComplete = true;
            pDropdown.DisplayColumns[0].AutoDropDown = true;

            pDropdown.DisplayColumns[0].Width = 140;
            pDropdown.DisplayColumns[1].Width = 140;
            // Sizes the list for twelve rows of RowHeight plus one pixel each, e.g. a RowHeight of
            // 16 gives (16 + 1) * 12 = 204.
            pDropdown.Height = (pDropdown.RowHeight + 1) * 12;

            //hide all columns except the first two
            if (pDropdown.DisplayColumns.Count >= 2)
            {
                // Hides columns from index 2 upward; with exactly two columns the loop does
                // nothing.
                for (int i = 2; i < pDropdown.DisplayColumns.Count; i++)
                {
                    pDropdown.DisplayColumns[i].Visible = false;
                }
            }
        }


        /// <summary>
        /// Turns on auto-complete and auto-dropdown for every column in the grid's first split; a
        /// grid with no columns is left unchanged.
        /// </summary>
        public void InitC1TrueDBGridStyles(ref C1TrueDBGrid pGrid)
        {
            int iCount = pGrid.Splits[0].DisplayColumns.Count;
            if (iCount > 0)
            {
                for (int i = 0; i < iCount; i++)
                {
                    pGrid.Splits[0].DisplayColumns[i].AutoComplete = true;
                    pGrid.Splits[0].DisplayColumns[i].AutoDropDown = true;
                }
            }
        }

        /// <summary>
        /// call upon lost focus;
        /// returns true when the text matches an item of the dropdown exactly;
        /// an empty or unmatched text returns false and sets a warning message
        /// </summary>
        /// <returns></returns>
        public bool C1ComboFindStringExact(C1Combo C1_Combo,
                                           ref string sWarningMsg)
        {
            string sName = C1_Combo.Text;

            sWarningMsg = string.Empty;

            if (sName.Trim().Length > 0)
            {
                int iRow = C1_Combo.FindStringExact(sName);

                if (iRow >= 0)
                {
                    return true;
                }
            }

            // The warning is chosen by combo name and includes the trimmed text, e.g. "Supplier
            // ABC is invalid."; a name not listed returns false with an empty warning.
            switch (C1_Combo.Name)
            {
                case "cmbBank":
                    {
                        sWarningMsg = string.Format("Bank Number {0} is invalid.", C1_Combo.Text.Trim());
                        break;
                    }

                case "cmbSup_000":
                case "cmbSup_001":
                    {
                        sWarningMsg = string.Format("Supplier {0} is invalid.", C1_Combo.Text.Trim());
                        break;
                    }

                case "cmbJobs_000":
                case "cmbJobs_001":
                case "cmbJobs_002":
                    {
                        sWarningMsg = string.Format("Job No {0} is invalid.", C1_Combo.Text.Trim());
                        break;
                    }

                case "cmbCC_000":
                case "cmbCC_001":
                case "cmbCC_002":
                    {
                        sWarningMsg = string.Format("Cost Centre {0} is invalid.", C1_Combo.Text.Trim());
                        break;
                    }

                case "cmbGL_000":
                case "cmbGL_001":
                case "cmbGL_002":
                    {
                        sWarningMsg = string.Format("GL Account {0} is invalid.", C1_Combo.Text.Trim());
                        break;
                    }
            }

            return false;
        }

        /// <summary>
        /// Scans the binder's rows for the first one whose field equals sToBeChecked by
        /// case-sensitive ordinal comparison; a null binder or a binder with no rows returns false.
        /// </summary>
        public static bool FindStringExactInDataSet(CsDataBinder pTdDataBinder,
                                                    string sFieldName,
                                                    string sToBeChecked,
                                                    bool bIsDoubleField = false)
        {
            bool bFound = false;

            if (pTdDataBinder != null)
            {
                if (pTdDataBinder.DataRows.Count > 0)
                {
                    string sValue = string.Empty;

                    foreach (DataRow rowTemp in pTdDataBinder.DataRows)
                    {
                        if (bIsDoubleField == true)
                        {
                            // Doubles are compared through ToString in the current culture, so
                            // sToBeChecked must be formatted the same way, e.g. 12.5 becomes
                            // "12.5", and "12.50" would not match.
                            sValue = DataMethods.GetDouble(rowTemp, sFieldName).ToString();
                        }
                        else
                        {
                            sValue = DataMethods.GetString(rowTemp, sFieldName);
                        }

                        if (sValue == sToBeChecked)
                        {
                            bFound = true;
                            break;
                        }
                    }
                }
            }

            return bFound;
        }
    }
}
