/*
 * Links company settings to an online payroll business and keeps the local mapping tables
 * consistent with that link. A business ID typed by the user is parsed, checked against the
 * payroll API, and saved to the single PayOptions row. Changing a saved ID wipes PayLists and most
 * of PaySetup, then reloads the superannuation, deduction and employer liability grids. Those
 * three grids validate job, cost centre, GL and supplier codes against their own data binders
 * before a cell edit is accepted. The timesheet checkboxes write straight to the PayOptions row
 * through mPayOptionDataHandler and show or hide the recovery frame.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Data.SqlClient;
using C1.Win.C1TrueDBGrid;
using C1.Win.C1List;
using C1.Win.C1Input;
using System.Reflection;
using Lanvitro.Common;
using SytaNo.Helpers;
using LanvitroPayrollIntegration.Enums;
using Lanvitro.Api;
using System.Net;

namespace SytaNo.Presentation
{
    public partial class frmDBKeyPaySettings : Form
    {
        #region C1TrueDBGrid methods

        /// <summary>
        /// Until the row has a superfund, editing any other column is refused and the cursor goes
        /// back to the first column, so every other value is tied to a chosen fund.
        /// </summary>
        private void TSuper_BeforeColEdit(object sender, BeforeColEditEventArgs e)
        {
            // The ItemID column itself is always editable; a value of 0 is treated as no fund
            // chosen.
            if (e.Column.DataColumn.DataField != "ItemID")
                if ((int)TSuper.Columns["ItemID"].CellValue(TSuper.Row) == 0)
                {
                    MessageBox.Show("Please select Superfund", "Superfund", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    TSuper.Col = 0;
                    e.Cancel = true;
                    return;
                }
        }


        /// <summary>
        /// Runs after a cell is committed; only a change of fund or super type triggers the
        /// duplicate check, and only a Job No change refreshes the cost centre list.
        /// </summary>
        private void TSuper_AfterColUpdate(object sender, ColEventArgs e)
        {
            if (e.Column.DataColumn.DataField == "SuperType" || e.Column.DataColumn.DataField == "ItemID")
            {
                // Both cells must have text, because the two values together form the key that is
                // checked.
                if (!string.IsNullOrEmpty(TSuper.Columns["ItemID"].CellText(TSuper.Row)) && !string.IsNullOrEmpty(TSuper.Columns["SuperType"].CellText(TSuper.Row)))
                {
                    int type = (int)TSuper.Columns["SuperType"].CellValue(TSuper.Row);
                    int itemId = (int)TSuper.Columns["ItemID"].CellValue(TSuper.Row);
                    int typeId = (int)PaySetupTypeIDEnum.EmployerEntitlement;

                    // Looks for an existing employer entitlement row in PaySetup with the same
                    // fund and super type, for example ItemID 7 with SuperType 2.
                    string sqlString = "Select Counter, ItemID, SuperType From PaySetup Where ItemID = " + itemId.ToString() + " and TypeID = " + typeId.ToString() + " And SuperType = " + type.ToString();
                    // A valid data set means a matching row already exists, so the new combination
                    // is a duplicate.
                    if (new DataHandler(DatabaseTypeEnum.SQL, msUserId, miCompanyNumber, sqlString).IsValidDataSet())
                    {
                        MessageBox.Show("Record containing " + TSuper.Columns["ItemID"].CellText(TSuper.Row) + " and " + TSuper.Columns["SuperType"].CellText(TSuper.Row) + " already exists.", "Duplicates", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // Both Value and Text are cleared so the grid holds no stale super type
                        // after the warning.
                        TSuper.Columns["SuperType"].Value = null;
                        TSuper.Columns["SuperType"].Text = string.Empty;
                    }
                }
            }
            // Matched on the column caption rather than the DataField, so renaming the caption
            // would stop the refresh.
            if (e.Column.Name == "Job No")
            {
                // The grid, drop-down and binder are passed by reference so
                // UpdatePaySettingsGridCCDropDown can work on this grid's own cost centre objects.
                UpdatePaySettingsGridCCDropDown(ref TSuper, ref tdSuperCC, ref mTdSuperCCDataBinder, PaySetupTypeIDEnum.Leave);
            }
        }

        /// <summary>
        /// Same cost centre refresh as the superannuation grid, but for the deduction grid's own
        /// drop-down and binder.
        /// </summary>
        private void TDed_AfterColUpdate(object sender, C1.Win.C1TrueDBGrid.ColEventArgs e)
        {
            if (e.Column.Name == "Job No")
            {
                UpdatePaySettingsGridCCDropDown(ref TDed, ref tdDedCC, ref mTdDedCCDataBinder, PaySetupTypeIDEnum.Leave);
            }
        }

        /// <summary>
        /// Same cost centre refresh again, using the employer liability grid's drop-down and
        /// binder.
        /// </summary>
        private void TEmpLiab_AfterColUpdate(object sender, C1.Win.C1TrueDBGrid.ColEventArgs e)
        {
            if (e.Column.Name == "Job No")
            {
                UpdatePaySettingsGridCCDropDown(ref TEmpLiab, ref tdEmpLiabCC, ref mTdEmpLiabCCDataBinder, PaySetupTypeIDEnum.Leave); 
            }
        }
        #endregion

        #region ToolStrip

      

        private void toolStripButtonNew_Click(object sender, EventArgs e)
        {
            NewSuper();
        }

        private void toolStripButtonRefresh_Click(object sender, EventArgs e)
        {
            SyncSuper();
        }

        private void toolStripButtonDelete_Click(object sender, EventArgs e)
        {
           // No is the default button, so pressing Enter at this prompt keeps the fund.
           if (MessageBox.Show("Are you sure you want to remove this Superannuation ? ", "Superannuation", 
               MessageBoxButtons.YesNo, MessageBoxIcon.Question,
               MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                DeleteSuper();
            }
           
        }

        #endregion

      

        private void toolStripButtonRefreshDeduction_Click(object sender, EventArgs e)
        {
            SyncDeductionCategory();
        }

        private void toolStripButtonRefreshEL_Click(object sender, EventArgs e)
        {
            SyncEmployerLiabilityCategory();
        }

        /// <summary>
        /// Looks up the typed business ID online and shows the result in labelBName; Save is only
        /// enabled when a real name comes back.
        /// </summary>
        private void buttonCheckBID_Click(object sender, EventArgs e)
        {
            labelBName.Text = "";
            // The wait cursor is set both for the form and globally because the lookup blocks the
            // UI thread until the API answers.
            this.UseWaitCursor = true;
            Cursor.Current = Cursors.WaitCursor;
            var name = GetBusinessName();

            // An empty result and the literal "NotFound" are both treated as an unknown business.
            if (string.IsNullOrEmpty(name) || name == "NotFound")
            {
                MessageBox.Show("KeyPay Business ID " + TDBKeyPayBusiness.Text + " cannot be found.", "Lanvitro", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                // When exactly one PayOptions row exists, the box is put back to the ID that is
                // already saved, so a failed check does not leave an unknown ID in view.
                if (mPayOptionDataHandler.IsValidDataSet() && mPayOptionDataHandler.DataRowCount == 1)
                {
                    var id = DataMethods.GetInteger(mPayOptionDataHandler.DataRows[0], "KeyPayBusID");
                    TDBKeyPayBusiness.Text = id.ToString();

                    // A saved ID of 0 means no business has been linked yet, so the label shows
                    // Not Found.
                    if (id == 0)
                    {
                        labelBName.ForeColor = Color.Red;
                        labelBName.Text = "Not Found..!";
                    }
                }
                else
                {
                    labelBName.ForeColor = Color.Red;
                    labelBName.Text = "Not Found..!";
                }
            }
            else
            {
                /* check for invalid api key */
                if (name == Warnings.InvalidApiKey)
                {
                    labelBName.ForeColor = Color.Red;
                    labelBName.Text = "Not Found..!";
                    MessageBox.Show(Warnings.InvalidApiKey, "Invalid Api Key", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                else
                {
                    labelBName.ForeColor = Color.Green;
                    labelBName.Text = name;
                    // This is the only branch here that enables Save.
                    btnSaveBID.Enabled = true;
                }
            }

            // Both cursor settings are restored on every path, since each branch above falls
            // through to here.
            this.UseWaitCursor = false;
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Returns the business name for BusinessId, or Warnings.InvalidApiKey when the API
        /// answered with 401, so callers can tell a key problem apart from an unknown business.
        /// </summary>
        private string GetBusinessName()
        {
            string businessName = String.Empty;

            BusinessApiData businessApiData = new BusinessApiData(msUserId, miCompanyNumber);

            businessName = businessApiData.GetBusinessName(BusinessId);

            // The status check runs after the call, because HttpStatusKeyPayApi is read from the
            // same BusinessApiData instance that made the request.
            if(businessApiData.HttpStatusKeyPayApi == HttpStatusCode.Unauthorized)
            {
                businessName = Warnings.InvalidApiKey;
            }

            return businessName;
        }

        /// <summary>
        /// Keeps BusinessId in step with the box; any change disables Save until the ID is checked
        /// again.
        /// </summary>
        private void TDBKeyPayBusiness_ValueChanged(object sender, EventArgs e)
        {
            int id = 0;
            btnSaveBID.Enabled = false;

            // A value that does not parse as an int, such as "12a", puts the last accepted
            // BusinessId back and leaves it unchanged.
            if (!int.TryParse(TDBKeyPayBusiness.Text, out id))
            {
                TDBKeyPayBusiness.Text = this.BusinessId.ToString() ;
                MessageBox.Show("KeyPay Business ID must be numeric", "Lanvitro", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            this.BusinessId = id;
        }

        /// <summary>
        /// Sets any property by name from any thread; a call from a worker thread is sent to the UI
        /// thread with Invoke, where the same method runs again and takes the else branch.
        /// </summary>
        public static void SetControlPropertyThreadSafe(Control control, string propertyName, object propertyValue)
        {
            if (control.InvokeRequired)
            {
                control.Invoke(new SetControlPropertyThreadSafeDelegate
                (SetControlPropertyThreadSafe), new object[] { control, propertyName, propertyValue });
            }
            else
            {
                // Reflection sets the property by name, so a misspelt propertyName fails at run
                // time, not at compile time.
                control.GetType().InvokeMember(propertyName, BindingFlags.SetProperty, null, control, new object[] { propertyValue });
            }
        }

        #region ComboHelpers
        /// <summary>
        /// Enter moves focus along a fixed chain: bank, then supplier, job, cost centre and GL for
        /// set 000, then the same for 001, then 002.
        /// </summary>
        private void All_C1_Combos_KeyPress(object sender, KeyPressEventArgs e)
        {
            C1Combo currentControl = (C1Combo)sender;
            if (e.KeyChar == '\r')
            {
                switch (currentControl.Name)
                {
                    case "cmbBank":
                        cmbSup_000.Select();
                        break;
                    case "cmbSup_000":
                        cmbJobs_000.Select();
                        break;
                    case "cmbJobs_000":
                        cmbCC_000.Select();
                        break;
                    case "cmbCC_000":
                        cmbGL_000.Select();
                        break;
                    case "cmbGL_000":
                        cmbSup_001.Select();
                        break;
                    case "cmbSup_001":
                        cmbJobs_001.Select();
                        break;
                    case "cmbJobs_001":
                        cmbCC_001.Select();
                        break;
                    case "cmbCC_001":
                        cmbGL_001.Select();
                        break;
                    case "cmbGL_001":
                        // The 002 combos are only moved to when they are visible; if not, focus
                        // stays where it is.
                        if (cmbJobs_002.Visible)
                            cmbJobs_002.Select();
                        break;
                    case "cmbJobs_002":
                        if (cmbJobs_002.Visible && cmbCC_002.Visible)
                            cmbCC_002.Select();
                        break;
                    case "cmbCC_002":
                        if (cmbGL_002.Visible && cmbCC_002.Visible)
                            cmbGL_002.Select();
                        break;
                }
                // Enter is marked handled for every combo sharing this handler, including names
                // not listed, so the key never reaches the combo itself.
                e.Handled = true;
            }
        }
        #endregion

        #region State keeper for grid columns

        /// <summary>
        /// Saves the grid layout whenever a column is resized, so widths persist between sessions.
        /// </summary>
        private void TSuper_ColResize(object sender, ColResizeEventArgs e)
        {
            C1GridMethods.TDBGSave(TSuper);
        }

        /// <summary>
        /// CheckGridSave gets the click position so it can decide from where the user clicked on
        /// the grid.
        /// </summary>
        private void TSuper_MouseDown(object sender, MouseEventArgs e)
        {
            C1GridMethods.CheckGridSave(TSuper, this, e.X, e.Y, msUserId, miCompanyNumber);
        }

        private void TDed_ColResize(object sender, ColResizeEventArgs e)
        {
            C1GridMethods.TDBGSave(TDed);
        }

        private void TDed_MouseDown(object sender, MouseEventArgs e)
        {
            C1GridMethods.CheckGridSave(TDed, this, e.X, e.Y, msUserId, miCompanyNumber);
        }

        private void TEmpLiab_ColResize(object sender, ColResizeEventArgs e)
        {
            C1GridMethods.TDBGSave(TEmpLiab);
        }

        private void TEmpLiab_MouseDown(object sender, MouseEventArgs e)
        {
            C1GridMethods.CheckGridSave(TEmpLiab, this, e.X, e.Y, msUserId, miCompanyNumber);
        }

        #endregion

        #region Cost centre, Job no, GL & Supplier validation on grids

        /* Note - the respective CostCentre, Job No, GL & Supplier 
         * combo lists keeps losing focus after the scroll bar kicks in 
         * so use the following workaround instead of combos loaded with 
         * data. This will avoid user mistakes.
         */


        private void TSuper_BeforeColUpdate(object sender, BeforeColUpdateEventArgs e)
        {
            // Only columns 2 to 5 hold codes, and the DataField then decides which binder and code
            // column the value is checked against.
            if (TSuper.Row >= 0 && (e.ColIndex >= 2 && e.ColIndex <= 5))
            {
                // The new cell value is compared as a string, for example "100" against the Code
                // column of the cost centre binder.
                string newValue = e.Column.DataColumn.Value.ToString();
                string warningMessage = string.Empty;
                string columnName = TSuper.Columns[e.ColIndex].DataField   ;

                switch (columnName)
                {
                    case "CostCentre":
                        if (!C1CombosHelper.FindStringExactInDataSet(mTdSuperCCDataBinder, "Code", newValue, false))
                        {
                            warningMessage = string.Format("Cost Centre {0} is invalid.", newValue);
                            // On a failed lookup the editor text goes back to the old value and
                            // Cancel keeps the old cell value, so an invalid code is never stored.
                            TSuper.Editor.Text = e.OldValue.ToString();
                            e.Cancel = true;
                        }
                        break;
                    case "JobNo":
                        if (!C1CombosHelper.FindStringExactInDataSet(mTdSuperJobDataBinder, "Job_No", newValue, false))
                        {
                            warningMessage = string.Format("Job No {0} is invalid.", newValue);
                            TSuper.Editor.Text = e.OldValue.ToString();
                            e.Cancel = true;
                        }
                        break;
                    case "GL":

                        if (!C1CombosHelper.FindStringExactInDataSet(mTdSuperGLDataBinder, "Code", newValue, true))
                        {
                            warningMessage = string.Format("GL Account {0} is invalid.", newValue);
                            TSuper.Editor.Text = e.OldValue.ToString();
                            e.Cancel = true;
                        }
                        break;
                    case "Supplier":
                        if (!C1CombosHelper.FindStringExactInDataSet(mTdSuperSupDataBinder, "Supplier_Code", newValue, false))
                        {
                            warningMessage = string.Format("Supplier {0} is invalid.", newValue);
                            TSuper.Editor.Text = e.OldValue.ToString();
                            e.Cancel = true;
                        }
                        break;
                }

                // The warning is shown after the switch so that each failing column gives exactly
                // one message.
                if (!string.IsNullOrWhiteSpace(warningMessage))
                {
                    MessageBox.Show(warningMessage, "Superannuation", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            
        }


        private void TDed_BeforeColUpdate(object sender, BeforeColUpdateEventArgs e)
        {
            // The deduction grid has no fund column, so its code columns start one place earlier,
            // at 1 to 4.
            if (TDed.Row >= 0 && (e.ColIndex >= 1 && e.ColIndex <= 4))
            {
                string newValue = e.Column.DataColumn.Value.ToString();
                string warningMessage = string.Empty;
                string columnName = TDed.Columns[e.ColIndex].DataField;

                switch (columnName)
                {
                    case "CostCentre":
                        // Invalid codes are handled as in the superannuation grid: restore the old
                        // text, cancel, and warn under the Deductions title.
                        if (!C1CombosHelper.FindStringExactInDataSet(mTdDedCCDataBinder, "Code", newValue, false))
                        {
                            warningMessage = string.Format("Cost Centre {0} is invalid.", newValue);
                            TDed.Editor.Text = e.OldValue.ToString();
                            e.Cancel = true;
                        }
                        break;
                    case "JobNo":
                        if (!C1CombosHelper.FindStringExactInDataSet(mTdDedJobDataBinder, "Job_No", newValue, false))
                        {
                            warningMessage = string.Format("Job No {0} is invalid.", newValue);
                            TDed.Editor.Text = e.OldValue.ToString();
                            e.Cancel = true;
                        }
                        break;
                    case "GL":

                        if (!C1CombosHelper.FindStringExactInDataSet(mTdDedGLDataBinder, "Code", newValue, true))
                        {
                            warningMessage = string.Format("GL Account {0} is invalid.", newValue);
                            TDed.Editor.Text = e.OldValue.ToString();
                            e.Cancel = true;
                        }
                        break;
                    case "Supplier":
                        if (!C1CombosHelper.FindStringExactInDataSet(mTdDedSupDataBinder, "Supplier_Code", newValue, false))
                        {
                            warningMessage = string.Format("Supplier {0} is invalid.", newValue);
                            TDed.Editor.Text = e.OldValue.ToString();
                            e.Cancel = true;
                        }
                        break;
                }

                if (!string.IsNullOrWhiteSpace(warningMessage))
                {
                    MessageBox.Show(warningMessage, "Deductions", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

        }


        private void TEmpLiab_BeforeColUpdate(object sender, BeforeColUpdateEventArgs e)
        {
            // The employer liability grid uses the same 1 to 4 column range as deductions, with
            // its own binders.
            if (TEmpLiab.Row >= 0 && (e.ColIndex >= 1 && e.ColIndex <= 4))
            {
                string newValue = e.Column.DataColumn.Value.ToString();
                string warningMessage = string.Empty;
                string columnName = TEmpLiab.Columns[e.ColIndex].DataField;

                switch (columnName)
                {
                    case "CostCentre":
                        // A failed check restores the old text and cancels the update, then warns
                        // under the Employer Liabilities title.
                        if (!C1CombosHelper.FindStringExactInDataSet(mTdEmpLiabCCDataBinder, "Code", newValue, false))
                        {
                            warningMessage = string.Format("Cost Centre {0} is invalid.", newValue);
                            TEmpLiab.Editor.Text = e.OldValue.ToString();
                            e.Cancel = true;
                        }
                        break;
                    case "JobNo":
                        if (!C1CombosHelper.FindStringExactInDataSet(mTdEmpLiabJobDataBinder, "Job_No", newValue, false))
                        {
                            warningMessage = string.Format("Job No {0} is invalid.", newValue);
                            TEmpLiab.Editor.Text = e.OldValue.ToString();
                            e.Cancel = true;
                        }
                        break;
                    case "GL":

                        if (!C1CombosHelper.FindStringExactInDataSet(mTdEmpLiabGLDataBinder, "Code", newValue, false))
                        {
                            warningMessage = string.Format("GL Account {0} is invalid.", newValue);
                            TEmpLiab.Editor.Text = e.OldValue.ToString();
                            e.Cancel = true;
                        }
                        break;
                    case "Supplier":
                        if (!C1CombosHelper.FindStringExactInDataSet(mTdEmpLiabSupDataBinder, "Supplier_Code", newValue, false))
                        {
                            warningMessage = string.Format("Supplier {0} is invalid.", newValue);
                            TEmpLiab.Editor.Text = e.OldValue.ToString();
                            e.Cancel = true;
                        }
                        break;
                }

                if (!string.IsNullOrWhiteSpace(warningMessage))
                {
                    MessageBox.Show(warningMessage, "Employer Liabilities", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

        }

        /// <summary>
        /// Turns Enter into Tab in any code column, so Enter moves to the next cell; the call back
        /// into this method exits at once because the key is no longer Enter.
        /// </summary>
        private void TDed_KeyPress(object sender, KeyPressEventArgs e)
        {
            
            if ((e.KeyChar == '\r') && (TDed.Col >= 1 && TDed.Row >= 0))
            {
                e.KeyChar = '\t';
                TDed_KeyPress(sender, e);
            }
            
        }

        /// <summary>
        /// Same Enter to Tab change for the employer liability grid; the recursion stops after one
        /// level for the same reason.
        /// </summary>
        private void TEmpLiab_KeyPress(object sender, KeyPressEventArgs e)
        {

            if ((e.KeyChar == '\r') && (TEmpLiab.Col >= 1 && TEmpLiab.Row >= 0))
            {
                e.KeyChar = '\t';
                TEmpLiab_KeyPress(sender, e);
            }

        }
        #endregion

        #region Supers Due  - for readonly superfund combo in the grid
        private void AllSuperDueCombos_KeyPress(object sender, KeyPressEventArgs e)
        {
            /* the purpose of cancelling keypress is to 
             * make the read only C1Combos not get any keyboard input 
             */
            e.KeyChar = '\0';
        }
        #endregion

        #region FrSetup - resizing FrRecovery on setup

        /// <summary>
        /// Resizes the sizer row four from the bottom that holds FrRecovery, so it needs at least
        /// four rows; with 8 rows it sizes row 4.
        /// </summary>
        private void SetFrRecoverySizes()
        {
            int iBandsCount;

            iBandsCount = FrSetup.Grid.Rows.Count;

            if (!FrRecovery.Visible)
            {
                // When the frame is hidden the row shrinks to 10 so the layout closes up around
                // it.
                FrSetup.Grid.Rows[iBandsCount - 4].Size = 10;
            }
            else
            {
                // When shown, the row goes back to iFrRecoverySize.
                FrSetup.Grid.Rows[iBandsCount - 4].Size = iFrRecoverySize;
            }
        }
        #endregion
      
        #region TabControl 
        /// <summary>
        /// Editing employee details is only offered while the Setup tab is selected.
        /// </summary>
        private void tabSettings_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabSettings.SelectedTab.Text != "Setup")
                this.toolStripButtonEditEmployee.Enabled = false;
            else
                this.toolStripButtonEditEmployee.Enabled = true;
        }
        #endregion

        #region Employee fields

        /// <summary>
        /// Because &amp;&amp; evaluates left to right, the setup is saved first and validated only
        /// if the save returns an empty string; any returned text blocks the employee screen.
        /// </summary>
        private void toolStripButtonEditEmployee_Click(object sender, EventArgs e)
        {

            /* Please Save Setup first */
            if (string.IsNullOrEmpty(SaveSetupDataToDB()) && ValidSetupData())
            {
                // The dialog gets whether the recovery frame is visible, which follows the
                // PostTimesheets setting, and is disposed when closed.
                using (frmEmployeeDetails frDetails = new frmEmployeeDetails(FrRecovery.Visible))
                {
                    frDetails.UserId = UserId;
                    frDetails.CompanyNumber = CompanyNumber;
                    frDetails.ShowDialog();
                }
            }
            else
            {
                MessageBox.Show("Please complete all payroll system settings before editing employee information.", "Payroll settings", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        #endregion

        #region Business ID

        /// <summary>
        /// Saves the checked business ID into the single PayOptions row; a changed ID, once
        /// confirmed, clears all data linked to the old business.
        /// </summary>
        private void btnSaveBID_Click(object sender, EventArgs e)
        {
            string name = String.Empty;

            if(String.IsNullOrWhiteSpace(TDBKeyPayBusiness.Text))
            {
                MessageBox.Show("KeyPay Business ID should not be empty", "Lanvitro", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            name = labelBName.Text;

            DataRow newRow = null;

            // An existing PayOptions row is reused; otherwise one is built with the current
            // timesheet checkbox states.
            if(mPayOptionDataHandler.IsValidDataSet())
            {
                newRow = mPayOptionDataHandler.DataRows[0];
            }
            else
            {
                newRow = mPayOptionDataHandler.GetNewDataRow();
                newRow["PostTimesheets"] = checkBoxPostTimesheet.Checked;
                newRow["ConsolidateTimesheets"] = checkBoxConsolidateTimesheets.Checked;
                mPayOptionDataHandler.AddDataRow(newRow);
                // The handler is rebuilt from a fresh PayOptions query and row 0 is taken from it,
                // so later updates go through the new handler.
                InitPayOptionDataHandler();
                newRow = mPayOptionDataHandler.DataRows[0];
            }

            long newID = 0;

            /* Check for valid numeric string */
            if(long.TryParse(TDBKeyPayBusiness.Text, out newID))
            {
                // The stored ID is compared with the new one; for example 0 to 12345 asks for
                // confirmation, while 12345 to 12345 only disables Save.
                long oldId = DataMethods.GetInteger(newRow, "KeyPayBusID");

                /* if id is not chnaged don't do nothing */
                if(newID != oldId)
                {
                    if (MessageBox.Show("Are you sure you want to link to a new KeyPay Business? " + System.Environment.NewLine + System.Environment.NewLine +
                        "You must refresh your employees, leave provisions, Superannuation, Deductions & Employer Liabilities once the new business ID is saved. Any items linked to the existing business will be removed."
                        , "Lanvitro",
                        MessageBoxButtons.YesNo,MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        newRow["KeyPayBusID"] = newID;

                        // The new ID is written before the tables are cleared, so the link is
                        // saved even if clearing fails later.
                        mPayOptionDataHandler.UpdateDatabase();

                        // PayLists is emptied completely, and PaySetup keeps only company-level
                        // leave rows; the grids are then reloaded to show the emptied tables.
                        ClearPayListsTable();

                        ClearPaySetupTable();

                        /* reload grid again */
                        InitSuperGrid();
                        InitDeductionGrid();
                        InitEmployerLiabGrid();
                    }
                    else
                    {
                        /* reset the old id here */
                        TDBKeyPayBusiness.Text = oldId.ToString();

                        // On cancel the old ID is restored and looked up again, so the label shows
                        // the business that is still linked.
                        this.UseWaitCursor = true;
                        Cursor.Current = Cursors.WaitCursor;
                        name = GetBusinessName();

                        // Here the invalid key result is folded into Not Found without a separate
                        // message box.
                        if (string.IsNullOrEmpty(name) || name == "NotFound" || name == Warnings.InvalidApiKey)
                        {
                            labelBName.ForeColor = Color.Red;
                            labelBName.Text = "Not Found..!";
                        }
                        else
                        {
                            labelBName.ForeColor = Color.Green;
                            labelBName.Text = name;
                        }

                        this.UseWaitCursor = false;
                        Cursor.Current = Cursors.Default;

                    }
                }

                // Save is disabled after any numeric attempt, whether the ID was saved, cancelled
                // or unchanged.
                btnSaveBID.Enabled = false;
            }
            else
            {
                MessageBox.Show("KeyPay Business ID must be numeric", "Lanvitro", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            
           
           
        }

        /// <summary>
        /// Loads every PayLists row in an updatable handler, deletes them all and commits; the
        /// handler is closed even when the table was empty.
        /// </summary>
        private void ClearPayListsTable()
        {
            string sqlString = "Select * From PayLists";
            DataHandler dataHandler = new DataHandler(DatabaseTypeEnum.SQL, msUserId, miCompanyNumber, sqlString,true);
            if(dataHandler.IsValidDataSet() && dataHandler.DataRows.Count > 0)
            {
                dataHandler.DeleteAllDataRows();
                dataHandler.UpdateDatabase();
            }
            dataHandler.CloseDataHandler();

        }

        /// <summary>
        /// Keeps only rows with EmpID 0 and a leave TypeID; for example an employee row with EmpID
        /// 5, or any deduction or super row, is deleted.
        /// </summary>
        private void ClearPaySetupTable()
        {
            int itemTypeLeave =(int) PaySetupTypeIDEnum.Leave;
            string sqlString = "SELECT * FROM PaySetup WHERE EmpID <> 0 OR " +
                               " TypeID <> " +  itemTypeLeave.ToString();
            DataHandler datahandler = new DataHandler(DatabaseTypeEnum.SQL, UserId, CompanyNumber, sqlString, true);
            if (datahandler.IsValidDataSet() && datahandler.DataRows.Count > 0)
            {
                datahandler.DeleteAllDataRows();
                datahandler.UpdateDatabase();
            }
            datahandler.CloseDataHandler();
        }
        #endregion

        #region TDBKeyPayBusiness_TextChanged

        /// <summary>
        /// Any edit of the ID blanks the shown name and disables Save, so a new ID must be checked
        /// before it can be saved.
        /// </summary>
        private void TDBKeyPayBusiness_TextChanged(object sender, EventArgs e)
        {
            btnSaveBID.Enabled = false;
            labelBName.Text = "";
        }

        #endregion

        #region Post Timesheets

        /// <summary>
        /// Writes the PostTimesheets choice to the PayOptions row and saves it at once; turning it
        /// on also turns consolidation on.
        /// </summary>
        private void checkBoxPostTimesheet_Click(object sender, EventArgs e)
        {
            DataRow prow = null;
            if (mPayOptionDataHandler.IsValidDataSet())
            {
                prow = mPayOptionDataHandler.DataRows[0];
                // The assignment expression returns the value just stored, so ischecked equals the
                // checkbox state.
                bool ischecked = (bool)(prow["PostTimesheets"] = checkBoxPostTimesheet.Checked);
                if (ischecked == true)
                {
                    MessageBox.Show("You must set a charge out rate for each employees pay rate in the timesheet tab of the employee settings screen, otherwise the actual employee pay rate will be used for job costing journals","Timesheet",MessageBoxButtons.OK,MessageBoxIcon.Information);
                    FrRecovery.Visible = true;
                    checkBoxConsolidateTimesheets.Visible = true;
                    // Enabling posting always starts with consolidation checked and stored as
                    // true.
                    checkBoxConsolidateTimesheets.Checked = true;
                    prow["ConsolidateTimesheets"] = true;
                }
                else
                {
                    FrRecovery.Visible = false;
                    checkBoxConsolidateTimesheets.Visible = false;
                    // Disabling posting hides the consolidate option and stores it as false, so it
                    // is never left on by itself.
                    prow["ConsolidateTimesheets"] = false;
                }
                // The sizer row is adjusted before saving so the layout matches the new visibility
                // of FrRecovery.
                SetFrRecoverySizes();
                mPayOptionDataHandler.UpdateDatabase();
            }
            else
            {
                // With no PayOptions row the click is undone by flipping the box back, since there
                // is nowhere to store it.
                checkBoxPostTimesheet.Checked = !checkBoxPostTimesheet.Checked;
            }
           
        }

        #endregion

        #region Combo Init After Save

        /// <summary>
        /// FrRecovery is shown only when a PayOptions row exists and its PostTimesheets is true;
        /// with no row it stays hidden.
        /// </summary>
        private void InitWagesRecoveryCombos()
        {
            FrRecovery.Visible = false;
            if(mPayOptionDataHandler.IsValidDataSet() && DataMethods.GetBoolean(mPayOptionDataHandler.DataRows[0],"PostTimesheets"))
            {
                FrRecovery.Visible = true;
            }
        }

        /// <summary>
        /// Replaces mPayOptionDataHandler with a fresh updatable query over PayOptions; code
        /// elsewhere here only ever uses DataRows[0].
        /// </summary>
        private void InitPayOptionDataHandler()
        {
            if (mPayOptionDataHandler != null)
            {
                mPayOptionDataHandler = null;
            }
            string sqlString = "Select * FROM PayOptions";
            mPayOptionDataHandler = new DataHandler(DatabaseTypeEnum.SQL, UserId, CompanyNumber, sqlString, true);
        }

        #endregion

        #region checkBoxConsolidateTimesheets_Click

        /// <summary>
        /// Stores the consolidate choice in row 0 and saves at once; with no row the click is
        /// undone, as with the post timesheet box.
        /// </summary>
        private void checkBoxConsolidateTimesheets_Click(object sender, EventArgs e)
        {
            if (mPayOptionDataHandler.IsValidDataSet())
            {
                mPayOptionDataHandler.DataRows[0]["ConsolidateTimesheets"] = checkBoxConsolidateTimesheets.Checked;
                mPayOptionDataHandler.UpdateDatabase();
            }
            else
            {
                checkBoxConsolidateTimesheets.Checked = !checkBoxConsolidateTimesheets.Checked;
            }
           
        }
	    #endregion

        /// <summary>
        /// Standard form cleanup: designer components are disposed only on an explicit Dispose, not
        /// during finalization.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
	}
}
