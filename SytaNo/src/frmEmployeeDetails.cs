/*
 * Lists employee PaySetup rows in TEmployee and, for the current employee row, binds the eleven
 * setup combos, the leave-provision grid TLeave and the unbound timesheet grid to that employee's
 * records. The field miSelectedEmployeeID is the state every loader reads, so it must hold the
 * right EmpID before PopulateEmpPaySetupCombos, InitLeaveGrid or UpdateTimesheetGrid runs. Load
 * builds mObjComboHelper first, then the grids, the combos and the lookup binders behind TLeave's
 * dropdowns, and FormClosing closes every binder. Edits are written at once: combos when they
 * close or lose focus, leave rows on row change, and charge-out cells after each column update.
 * Refresh buttons call controller classes that sync from the remote payroll API, then re-read the
 * local tables.
 */
using C1.Win.C1TrueDBGrid;
using Lanvitro.Common;
using Lanvitro.Transfer.Models;
using LanvitroDataBinder;
using SytaNo.Helpers;
using LanvitroPayrollIntegration.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Net;
using System.Reflection;
using System.Windows.Forms;

namespace SytaNo
{
    /// <summary>
    ///     Class contains the code to allow users to view employee settings.
    /// </summary>
    public class frmEmployeeDetails : Form
    {
        #region Private Member Variables

        /// <summary>
        /// msUserId and miCompanyNumber go into every CsDataBinder and DataHandler built here. Set
        /// them through UserId and CompanyNumber before the form loads, because Load passes them
        /// straight to csFormMethods.InitialiseForm and C1CombosHelper.
        /// </summary>
        private string msUserId;
        private int miCompanyNumber;
        /// <summary>
        /// Load replaces this value, and each per-employee sync replaces it again, using
        /// KeyPayBusinessData.GetKeyPayBusinessID. A value set through BusinessId before Load
        /// therefore does not last, and SyncEmployeeDetails uses whatever value is held at that
        /// moment.
        /// </summary>
        private int miBusinessId;
        /// <summary>
        /// Binder behind TEmployee. Its DataRows are read by the grid's Row index, and
        /// InitEmployeeGrid closes and replaces it every time it runs.
        /// </summary>
        private CsDataBinder mPayEmployeesDataBinder;
        /// <summary>
        /// EmpID of the employee whose setup, leave and timesheet data are shown. It stays 0 until
        /// a row is read, and PopulateEmpPaySetupCombos, NewLeave and InitLeaveGrid bind nothing
        /// while it is 0 or less.
        /// </summary>
        private int miSelectedEmployeeID;
        /// <summary>
        /// Binder over the one Employee-type PaySetup row of the selected employee. The combos are
        /// bound to its fields, and All_C1_Combos_Close writes into its DataRows[0] and saves.
        /// </summary>
        private CsDataBinder mEmpPaySetupDataBinder;
        /// <summary>
        /// Created in Load before any combo or dropdown is set up. AlignComboJobs and the
        /// InitTd...DataBinder methods call it without a null check, so they must run only after
        /// Load has created it.
        /// </summary>
        private C1CombosHelper mObjComboHelper = null;

        /// <summary>
        /// Binder behind TLeave. InitLeaveGrid rebuilds it whenever the employee changes or a leave
        /// row is added or deleted.
        /// </summary>
        private CsDataBinder mTLeaveDataBinder;
        /// <summary>
        /// These four binders load the lookup lists shown in TLeave's dropdowns.
        /// TLeave_BeforeColUpdate searches the same binders to reject typed values that are not in
        /// the list.
        /// </summary>
        private CsDataBinder mTdLeaveExpGLDataBinder;
        private CsDataBinder mTdLeaveProvGLDataBinder;
        private CsDataBinder mTdLeaveCCDataBinder;
        private CsDataBinder mTdLeaveJobDataBinder;
        /// <summary>
        /// Set once in the constructor. It decides whether the Timesheets tab stays, whether the
        /// wages recovery labels and combos are shown, and whether VerifyEmployeePaySetupDefaults
        /// takes its recovery-defaults branch.
        /// </summary>
        private Boolean bShowTimesheet;

        /// <summary>
        /// SQL text each binder was last built from. UpdateCCLeaveRecordSource must set
        /// msTdLeaveCCRecordSource before InitTdLeaveCCDataBinder reads it; the other strings are
        /// only used where they are assigned.
        /// </summary>
        string msPayEmployeesRecordSource = string.Empty;
        string msEmpPaySetupRecordSource = string.Empty;
        string msTLeaveRecordSource = string.Empty;
        string msTdLeaveExpGLRecordSource = string.Empty;
        string msTdLeaveProvGLRecordSource = string.Empty;
        string msTdLeaveCCRecordSource = string.Empty;
        string msTdLeaveJobRecordSource = string.Empty;

        /// <summary>
        /// Stored PayRate and ChargeOut text passes through Base64Decode before display. A typed
        /// charge-out passes through Base64Encode before it is saved.
        /// </summary>
        Lanvitro.Common.PayRateEncryption objPREncry = new PayRateEncryption();
        /// <summary>
        /// Charge Out text captured in c1TrueDBGridTimesheet_BeforeColUpdate. AfterColUpdate writes
        /// it back into the cell when the new value does not parse as a number.
        /// </summary>
        string strPrvCellvalue = "";
        #endregion

        #region Designer Member Variables

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStrip mba1;
        private System.Windows.Forms.ToolStripButton btnRefresh;
        private System.Windows.Forms.ToolStripButton btnExit;
        private C1.Win.C1Sizer.C1Sizer FrSetup;
        private System.Windows.Forms.Label lblNameGL_002;
        private System.Windows.Forms.Label lblNameCC_002;
        private System.Windows.Forms.Label lblNameJobs_002;
        private System.Windows.Forms.Label lblNameGL_001;
        private System.Windows.Forms.Label lblNameCC_001;
        private System.Windows.Forms.Label lblNameJobs_001;
        private System.Windows.Forms.Label lblNameSup_001;
        private System.Windows.Forms.Label lblNameGL_000;
        private System.Windows.Forms.Label lblNameCC_000;
        private System.Windows.Forms.Label lblNameJobs_000;
        private System.Windows.Forms.Label lblNameSup_000;
        private System.Windows.Forms.Label lblWagesRecoveryGL;
        private System.Windows.Forms.Label lblWagesRecoveryCostCentre;
        private System.Windows.Forms.Label lblWagesRecoveryJob;
        private System.Windows.Forms.Label lblTaxGL;
        private System.Windows.Forms.Label lblTaxCostCentre;
        private System.Windows.Forms.Label lblTaxationOfficeJob;
        private System.Windows.Forms.Label lblTaxSupplier;
        private System.Windows.Forms.Label lblWagesGL;
        private System.Windows.Forms.Label lblWagesCostCentre;
        private System.Windows.Forms.Label lblWagesJob;
        private System.Windows.Forms.Label lblWagesSupplier;
        private C1.Win.C1List.C1Combo cmbCC_002;
        private C1.Win.C1List.C1Combo cmbJobs_002;
        private C1.Win.C1List.C1Combo cmbGL_002;
        private C1.Win.C1List.C1Combo cmbGL_001;
        private C1.Win.C1List.C1Combo cmbCC_001;
        private C1.Win.C1List.C1Combo cmbJobs_001;
        private C1.Win.C1List.C1Combo cmbSup_001;
        private C1.Win.C1List.C1Combo cmbGL_000;
        private C1.Win.C1List.C1Combo cmbCC_000;
        private C1.Win.C1List.C1Combo cmbJobs_000;
        private C1.Win.C1List.C1Combo cmbSup_000;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid TLeave;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid TEmployee;
        private C1.Win.C1TrueDBGrid.C1TrueDBDropdown tdLeaveCC;
        private C1.Win.C1TrueDBGrid.C1TrueDBDropdown tdLeaveJob;
        private C1.Win.C1TrueDBGrid.C1TrueDBDropdown tdLeaveProvGL;
        private C1.Win.C1TrueDBGrid.C1TrueDBDropdown tdLeaveExpGL;
        private C1.Win.C1Sizer.C1Sizer frmLeaveButtons;
        private System.Windows.Forms.ToolStrip toolStripLP;
        private System.Windows.Forms.ToolStripButton toolStripButtonAddNewLP;
        private System.Windows.Forms.ToolStripButton toolStripButtonRefreshLP;
        private System.Windows.Forms.ToolStripButton toolStripButtonDelete;
        private C1.Win.C1Sizer.C1Sizer c1SizerProgressBar;
        private System.Windows.Forms.Label labelProgressBar;
        private C1.Win.C1Sizer.C1Sizer c1Sizer1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageLeaveProvisions;
        private System.Windows.Forms.TabPage tabPageTimesheets;
        private C1.Win.C1Sizer.C1Sizer c1Sizer2;
        private C1.Win.C1Sizer.C1Sizer c1Sizer3;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGridTimesheet;

        #endregion

        #region Constructor
        /// <summary>
        ///     Constructor
        /// </summary>
        public frmEmployeeDetails(Boolean bShowTimesheet)
        {
            InitializeComponent();
            toolStripLP.Renderer = new Presentation.OverrideControls.ToolStripOverride();

            mba1.Renderer = new Presentation.OverrideControls.ToolStripOverride();
            // Clears the designer text "label1" so nothing shows until a sync writes a status
            // message; the status messages then show in red.
            labelProgressBar.Text = "";
            labelProgressBar.ForeColor = System.Drawing.Color.Red;

            // The assignment stores the flag and tests it in one step. Without timesheets the tab
            // page is removed and tabControl1 keeps only Leave Provisions, so SelectedIndex stays
            // 0 and toolStripButtonRefreshLP_Click always takes the leave provisions path.
            if (!(this.bShowTimesheet = bShowTimesheet))
            {
                tabControl1.Controls.Remove(tabControl1.TabPages["tabPageTimesheets"]);
            }
        }

        #endregion

        #region Public member variables

        /// <summary>
        /// Set this before Load, which hands it to csFormMethods.InitialiseForm, KeyPayBusinessData
        /// and C1CombosHelper.
        /// </summary>
        public string UserId
        {
            set { msUserId = value; }
            get { return msUserId; }
        }

        public int CompanyNumber
        {
            set { miCompanyNumber = value; }
            get { return miCompanyNumber; }
        }

        /// <summary>
        /// Load overwrites this with the id from KeyPayBusinessData, so any value set here before
        /// Load is replaced.
        /// </summary>
        public int BusinessId
        {
            set { miBusinessId = value; }
            get { return miBusinessId; }
        }
        #endregion

        #region Form Events
        /// <summary>
        ///     Call the help page for Pay Employees.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // F1 opens the help file in the application's Help folder at the given topic id.
            // Returning true marks the key as handled, so the focused control never sees F1.
            if (keyData == Keys.F1)
            {
                var vHelpString = "90170"; // Pay Employees
                Help.ShowHelp(this, Application.StartupPath + "\\Help\\DBW32.chm", HelpNavigator.TopicId, vHelpString);
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void mba1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Buttons are told apart by their Name. Renaming btnExit or btnRefresh in the designer
            // would stop these cases from matching.
            var sItemName = e.ClickedItem.Name;
            switch (sItemName)
            {
                case "btnExit":
                    {
                        Close();
                    }
                    break;
                case "btnRefresh":
                    {
                        SyncEmployeeDetails();
                    }
                    break;
            }
        }

        /// <summary>
        ///     Method contains code to Sync Employee Details.
        /// </summary>
        private void SyncEmployeeDetails()
        {
            // The whole sync runs on the UI thread inside this click, so the wait cursor and label
            // text are the only feedback while the controller talks to the remote API. Answering
            // No leaves everything unchanged.
            if (MessageBox.Show("Are you sure you want to refresh employee settings from KeyPay?", "Employee settings",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) ==
                DialogResult.Yes)
            {
                UseWaitCursor = true;
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                SetControlPropertyThreadSafe(labelProgressBar, "Text", "Syncing Employee Details..");
                // The controller gets the miBusinessId that Load fetched. This method does not
                // fetch it again, unlike SyncSelectedEmployeeLeaveAllowancesAndPayRates.
                var vEmployeeDetailsController = new Lanvitro.Transfer.Controllers.EmployeeDetailsController(msUserId,
                                                                                                    miCompanyNumber,
                                                                                                    miBusinessId);
                vEmployeeDetailsController.SyncEmployeeDetails();

                // Only a 401 response is singled out: it shows the API key warning and skips the
                // re-read. Every other status takes the else branch and reloads from the local
                // tables.
                if (vEmployeeDetailsController.HttpStatusKeyPayApi == HttpStatusCode.Unauthorized)
                {
                    MessageBox.Show(Warnings.InvalidApiKey,
                                    "Invalid Api Key", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    SetControlPropertyThreadSafe(labelProgressBar, "Text", "Verifying Employee Pay Setup Defaults..");
                    // Defaults are filled in before InitEmployeeGrid rebinds TEmployee. That way
                    // the reloaded grid and combos already show the copied values for employees
                    // that had none.
                    VerifyEmployeePaySetupDefaults();
                    InitEmployeeGrid();
                    if (mPayEmployeesDataBinder != null)
                    {
                        DataRow vDataRow;
                        // After the rebind, the binder row at the grid's current Row gives the
                        // EmpID. Combos, labels and the defaults flag are then reapplied for that
                        // employee; TLeave is not rebuilt here.
                        vDataRow = mPayEmployeesDataBinder.DataRows[TEmployee.Row];
                        miSelectedEmployeeID = DataMethods.GetInteger(vDataRow, "EmpID");
                        PopulateEmpPaySetupCombos();
                        AlignSetupCombos();
                        DefaultSettingsFlagUpdate();
                    }
                }
                // Reached on both branches, so the label and cursor are always reset once the user
                // has answered Yes.
                SetControlPropertyThreadSafe(labelProgressBar, "Text", "");
                UseWaitCursor = false;
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        private void frmEmployeeDetails_Load(object sender, EventArgs e)
        {
            // Fifty-element buffer handed to InitialiseForm; FormClosing hands a new one to
            // FinaliseForm. This class never reads its contents.
            var adSettings = new double[50];
            csFormMethods.InitialiseForm(this, adSettings, msUserId, miCompanyNumber);
            var keyPayBusinessData = new KeyPayBusinessData(msUserId, miCompanyNumber);
            // The business id used by the API controllers comes from stored company data, not from
            // the BusinessId property.
            miBusinessId = keyPayBusinessData.GetKeyPayBusinessID();

            if (mObjComboHelper != null)
            {
                mObjComboHelper = null;
            }

            // A fresh helper for the current user and company. Every combo and dropdown set-up
            // below depends on it.
            mObjComboHelper = new C1CombosHelper(UserId, CompanyNumber);

            if (mObjComboHelper != null)
            {
                mObjComboHelper.InitC1TrueDBGridStyles(ref TLeave);
                mObjComboHelper.InitC1TrueDBGridStyles(ref TEmployee);
                // Order matters here. InitEmployeeGrid sets miSelectedEmployeeID to the first
                // employee and fills the timesheet grid, then InitFormControls loads every combo's
                // list. Only after that can PopulateEmpPaySetupCombos bind those combos to that
                // employee's row. TLeave is not bound here; InitLeaveGrid runs from
                // TEmployee_RowColChange.
                InitEmployeeGrid();
                InitFormControls();
                PopulateEmpPaySetupCombos();

                // The lookup binders attach their dropdowns to TLeave. UpdateCCLeaveRecordSource
                // then filters cost centres by the Job No text of TLeave's current row.
                InitTdLeaveJobDataBinder();
                InitTdLeaveExpGLDataBinder();
                InitTdLeaveProvGLDataBinder();
                UpdateCCLeaveRecordSource();

                // The first grid row's Use System Defaults value sets the starting state: true,
                // empty text or an empty grid disables the combos, and false enables them.
                // DefaultSettingsFlagUpdate below then applies the flag of the current row.
                if (TEmployee.RowCount > 0 && string.IsNullOrEmpty(TEmployee[0, "Use System Defaults"].ToString()) == false)
                {
                    if ((Boolean)TEmployee[0, "Use System Defaults"])
                    {
                        DisableAllCombos(true);
                    }
                    else
                    {
                        DisableAllCombos(false);
                    }
                }
                else
                {
                    DisableAllCombos(true);
                }

                // Besides locking or unlocking the combos, this copies the system defaults into
                // the current employee's row when its flag is set.
                DefaultSettingsFlagUpdate();
            }
        }

        /// <summary>
        /// Passes the name label beside each combo to C1ComboAlignName. A combo whose Name has no
        /// case here is skipped, so a new combo on FrSetup needs its own case.
        /// </summary>
        private void GetC1ComboAlignName(C1.Win.C1List.C1Combo C1_Combo)
        {
            if (mObjComboHelper != null)
            {
                string strName = C1_Combo.Name;

                switch (strName)
                {
                    case "cmbSup_000":

                        mObjComboHelper.C1ComboAlignName(C1_Combo, ref lblNameSup_000);
                        break;

                    case "cmbJobs_000":

                        mObjComboHelper.C1ComboAlignName(C1_Combo, ref lblNameJobs_000);
                        break;

                    case "cmbCC_000":

                        mObjComboHelper.C1ComboAlignName(C1_Combo, ref lblNameCC_000);
                        break;

                    case "cmbSup_001":

                        mObjComboHelper.C1ComboAlignName(C1_Combo, ref lblNameSup_001);
                        break;

                    case "cmbJobs_001":

                        mObjComboHelper.C1ComboAlignName(C1_Combo, ref lblNameJobs_001);
                        break;

                    case "cmbCC_001":

                        mObjComboHelper.C1ComboAlignName(C1_Combo, ref lblNameCC_001);
                        break;

                    case "cmbJobs_002":

                        mObjComboHelper.C1ComboAlignName(C1_Combo, ref lblNameJobs_002);
                        break;

                    case "cmbCC_002":

                        mObjComboHelper.C1ComboAlignName(C1_Combo, ref lblNameCC_002);
                        break;

                    case "cmbGL_000":

                        mObjComboHelper.C1ComboAlignName(C1_Combo, ref lblNameGL_000);
                        break;

                    case "cmbGL_001":

                        mObjComboHelper.C1ComboAlignName(C1_Combo, ref lblNameGL_001);
                        break;

                    case "cmbGL_002":

                        mObjComboHelper.C1ComboAlignName(C1_Combo, ref lblNameGL_002);
                        break;
                }
            }
        }

        /// <summary>
        /// Wired to both Close and Leave of every setup combo, so one edit can pass through here
        /// twice. C1ComboFindStringExact checks the text: a match is trimmed, written to the bound
        /// field and saved at once. A miss restores the value stored in the setup row and shows the
        /// helper's message if it gave one.
        /// </summary>
        private void All_C1_Combos_Close(object sender, EventArgs e)
        {
            var vC1_Combo = (C1.Win.C1List.C1Combo)sender;
            GetC1ComboAlignName(vC1_Combo);
            if (vC1_Combo.DataBindings.Count > 0)
            {
                // The field name comes from the binding that PopulateEmpPaySetupCombos added, so
                // that method must have run for the current employee.
                string strFieldName = vC1_Combo.DataBindings[0].BindingMemberInfo.BindingField;
                string vErrorMsg = String.Empty;

                if (mObjComboHelper != null)
                {
                    if (mObjComboHelper.C1ComboFindStringExact(vC1_Combo, ref vErrorMsg))
                    {
                        // The binder's query selects one employee's Employee-type row, so row 0 is
                        // the row being edited.
                        mEmpPaySetupDataBinder.DataRows[0][strFieldName] = vC1_Combo.Text.Trim();
                        mEmpPaySetupDataBinder.UpdateDatabase();
                    }
                    else
                    {
                        vC1_Combo.Text = DataMethods.GetString(mEmpPaySetupDataBinder.FirstDataRow, strFieldName);

                        if (!string.IsNullOrWhiteSpace(vErrorMsg))
                        {
                            MessageBox.Show(vErrorMsg, "PaySetup",
                                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                }

                // After a job value is accepted or reverted, the matching cost centre list is
                // reloaded for that job.
                if (vC1_Combo.Name == "cmbJobs_000" || vC1_Combo.Name == "cmbJobs_001" || vC1_Combo.Name == "cmbJobs_002")
                {
                    AlignComboJobs(vC1_Combo);
                }
            }
        }

        /// <summary>
        /// Reloads the cost centre combo beside a job combo with the list that
        /// C1ComboLoadPaySetupData returns for the job's text. For the wages and tax rows, the cost
        /// centre text is saved first and put back after the reload, so changing the job leaves the
        /// shown cost centre unchanged. The recovery row is reloaded without that step.
        /// </summary>
        private void AlignComboJobs(C1.Win.C1List.C1Combo pObjComboJob)
        {
            string sJobNo = pObjComboJob.Text;
            string vCC_value = String.Empty;
            if(pObjComboJob.Name == "cmbJobs_000")
            {
                vCC_value = cmbCC_000.Text;
                mObjComboHelper.C1ComboClear(ref cmbCC_000);
                mObjComboHelper.C1ComboLoadPaySetupData(ref cmbCC_000, sJobNo);
                cmbCC_000.Text = vCC_value;
            }

            if (pObjComboJob.Name == "cmbJobs_001")
            {
                vCC_value = cmbCC_001.Text;
                mObjComboHelper.C1ComboClear(ref cmbCC_001);
                mObjComboHelper.C1ComboLoadPaySetupData(ref cmbCC_001, sJobNo);
                cmbCC_001.Text = vCC_value;
            }

            if (pObjComboJob.Name == "cmbJobs_002")
            {
                mObjComboHelper.C1ComboClear(ref cmbCC_002);
                mObjComboHelper.C1ComboLoadPaySetupData(ref cmbCC_002, sJobNo);
            }
        }

        /// <summary>
        /// Fires for column moves too; the test on e.LastRow limits the reload to real row changes.
        /// The 'No' column value replaces the binder's EmpID whenever it parses as an integer.
        /// Combos, labels, the leave grid and the timesheet grid are then rebuilt in that order.
        /// The defaults flag is not reapplied here; TEmployee_MouseUp does that.
        /// </summary>
        private void TEmployee_RowColChange(object sender, RowColChangeEventArgs e)
        {
            if (TEmployee.Row >= 0)
            {
                if (TEmployee.Row != e.LastRow)
                {
                    if (mPayEmployeesDataBinder != null)
                    {
                        DataRow vDataRow;
                        vDataRow = mPayEmployeesDataBinder.DataRows[TEmployee.Row];
                        miSelectedEmployeeID = DataMethods.GetInteger(vDataRow, "EmpID");
                        //Sorting changes the grid's row to loose  employeeid's value. so this piece of code is added to get the value of selected employeeid.
                        int iSelectedEmployeeID = 0;
                        if (int.TryParse(TEmployee.Columns["No"].CellValue(TEmployee.Row).ToString(), out iSelectedEmployeeID))
                        {
                            miSelectedEmployeeID = iSelectedEmployeeID;
                        }

                        PopulateEmpPaySetupCombos();
                        AlignSetupCombos();
                        InitLeaveGrid();
                        UpdateTimesheetGrid();
                    }
                }
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Handles only direct children of FrSetup whose type is exactly C1Combo; GetType() ==
        /// typeof excludes subclasses. Each combo is cleared, loaded with an empty job text and
        /// styled.
        /// </summary>
        private void InitFormControls()
        {
            foreach (Control item in FrSetup.Controls)  // Initialise C1Combos
            {
                //Check the control type. 
                if (item.GetType() == (typeof(C1.Win.C1List.C1Combo)))
                {
                    var vC1_Combo = (C1.Win.C1List.C1Combo)item;
                    if (mObjComboHelper != null)
                    {
                        mObjComboHelper.C1ComboClear(ref vC1_Combo);
                        mObjComboHelper.C1ComboLoadPaySetupData(ref vC1_Combo, "");
                        mObjComboHelper.C1ComboSetDropdownStyles(ref vC1_Combo);
                    }
                }
            }

            //Visible/In-Visible controls for Timesheet tab
            if(bShowTimesheet)
            {
                // The recovery labels and combos start hidden in the designer and are shown only
                // with timesheets on. All_C1_Combos_KeyPress checks their Visible flag before
                // moving focus to them.
                lblNameJobs_002.Visible = lblNameCC_002.Visible = lblNameGL_002.Visible = true;
                lblWagesRecoveryJob.Visible = lblWagesRecoveryCostCentre.Visible = lblWagesRecoveryGL.Visible = true;
                cmbJobs_002.Visible = cmbCC_002.Visible = cmbGL_002.Visible = true;
            }
        }

        /// <summary>
        /// Closes the previous binder before opening a new one, so two binders never drive
        /// TEmployee. Rows are Employee-type PaySetup records with EmpID above 0, in last-name
        /// order. With no rows, miSelectedEmployeeID keeps its previous value, and the timesheet
        /// refill below uses it.
        /// </summary>
        private void InitEmployeeGrid()
        {
            if (mPayEmployeesDataBinder != null)
            {
                mPayEmployeesDataBinder.CloseDataBinder();
            }

            int PSTypeID_Emp = (int)PaySetupTypeIDEnum.Employee;

            msPayEmployeesRecordSource = "SELECT * FROM PaySetup WHERE EmpID > 0  and TypeID = " + PSTypeID_Emp + " ORDER BY EmpLastName";
      
            mPayEmployeesDataBinder = new CsDataBinder(DatabaseTypeEnum.SqlDataBase, msUserId, miCompanyNumber, msPayEmployeesRecordSource, false);
            mPayEmployeesDataBinder.TrueGrid = TEmployee;
            mPayEmployeesDataBinder.PrimaryKeyDataFieldList.Add("Counter");
            mPayEmployeesDataBinder.BindControl(TEmployee, mPayEmployeesDataBinder.DataTableName, null, null);

            if (mPayEmployeesDataBinder.DataRows.Count > 0)
            {
                DataRow vDataRow;
                vDataRow = mPayEmployeesDataBinder.DataRows[0];
                miSelectedEmployeeID = DataMethods.GetInteger(vDataRow, "EmpID");
            }

            // Update TimeSheet grid
            UpdateTimesheetGrid();
        }

        /// <summary>
        ///  Initialize grid
        /// </summary>
        private void InitTimesheetGrid()
        {
            // Runs at the start of every UpdateTimesheetGrid, before any AddRow. It hides the two
            // id columns, locks the rate name and pay rate, and formats both money columns as
            // currency, leaving Charge Out as the editable one of these columns.
            // c1TrueDBGridTimesheet_AfterColUpdate still reads the hidden Emp ID and Item ID.
            c1TrueDBGridTimesheet.SetDataBinding();

            // hide Emp ID column
            c1TrueDBGridTimesheet.Splits[0].DisplayColumns["Emp ID"].Visible = false;

            // Hide Item ID column
            c1TrueDBGridTimesheet.Splits[0].DisplayColumns["Item ID"].Visible = false;

            //Disable columns
            c1TrueDBGridTimesheet.Splits[0].DisplayColumns["Rate Name"].Locked = true;
            c1TrueDBGridTimesheet.Splits[0].DisplayColumns["Pay Rate"].Locked = true;

            //Set number format for Currency
            c1TrueDBGridTimesheet.Columns["Pay Rate"].NumberFormat = "Currency";
            c1TrueDBGridTimesheet.Columns["Charge Out"].NumberFormat = "Currency";
        }

        /// <summary>
        /// To Update the Timesheet grid
        /// </summary>
        private void UpdateTimesheetGrid()
        {
            // Builds one unbound row for each pay-rate category in PayLists for the selected
            // employee, in ItemID order. It then fills Pay Rate and Charge Out from the PaySetup
            // row with the same ItemID. For example, PayLists items 3 and 7 with a PaySetup row
            // only for 7 give two rows, and the first has blank rate cells.
            InitTimesheetGrid();

            var iTypeIDTimeSheet = (int)PaySetupTypeIDEnum.PayRateCategory;

            //Prepare query and get Pay Lists data for selected employee ID 
            string strSelectPayList = "SELECT * FROM PayLists WHERE EmpID = " + miSelectedEmployeeID + " and TypeID = " + iTypeIDTimeSheet + " ORDER BY ItemID ";
            //Prepare query and get Pay Setup data for selected employee ID 
            string strSelectPaySetup = "SELECT * FROM PaySetup WHERE EmpID = " + miSelectedEmployeeID + " and TypeID = " + iTypeIDTimeSheet;
 
            // Both handlers are opened before the loop and closed after it, including when
            // PayLists is empty.
            var objDataHandlerPayList = new DataHandler(DatabaseTypeEnum.SqlDataBase, msUserId, miCompanyNumber,strSelectPayList, true);
            var objDataHandlerPaySetup = new DataHandler(DatabaseTypeEnum.SqlDataBase, msUserId, miCompanyNumber, strSelectPaySetup, true);

            //If Pay List is Valid
            if (objDataHandlerPayList.IsValidDataSet())
            {
                for (int i=0 ; i< objDataHandlerPayList.DataRowCount; i++)
			    {
                    DataRow currPayListDataRow = objDataHandlerPayList.DataRows[i];

                    //Store data in string, so that it can be add to grid
                    string row = string.Format("{0};{1};{2};{3};{4}",
                        DataMethods.GetInteger(currPayListDataRow, "EmpID"),
                        DataMethods.GetInteger(currPayListDataRow, "ItemID"),          
                        DataMethods.GetString(currPayListDataRow, "Description"),
                        "", "");

                    //Add it in Timesheet grid
                    c1TrueDBGridTimesheet.AddRow(row, ';');

                    //If Pay Setup is Valid
                    if (objDataHandlerPaySetup.IsValidDataSet())
                    {
                        // For each pay list row, all PaySetup rows are scanned, and the first one
                        // with a matching ItemID wins; the break stops the scan there.
                        for (int j = 0; j < objDataHandlerPaySetup.DataRowCount; j++)
                        {
                            DataRow currPaySetupDataRow = objDataHandlerPaySetup.DataRows[j];
                            //if ItemID of Pay List and Pay Setup are equal
                            if (DataMethods.GetInteger(currPaySetupDataRow, "ItemID") == DataMethods.GetInteger(currPayListDataRow, "ItemID"))
                            {
                                //Assign Pay rate and charge out into respective cells
                                string strPayRate = DataMethods.GetString(currPaySetupDataRow, "PayRate");
                                // Rates stay encoded in the table and are decoded only for
                                // display.
                                strPayRate = objPREncry.Base64Decode(strPayRate);
                                // RowCount - 1 is the row that AddRow has just appended.
                                c1TrueDBGridTimesheet[(c1TrueDBGridTimesheet.RowCount - 1), "Pay Rate"] = strPayRate;
                                string strChargeOut = DataMethods.GetString(currPaySetupDataRow, "ChargeOut");
                                strChargeOut = objPREncry.Base64Decode(strChargeOut);
                                c1TrueDBGridTimesheet[(c1TrueDBGridTimesheet.RowCount - 1), "Charge Out"] = strChargeOut;
                                break;
                            }
                        }
                    }
			    }
            }
            objDataHandlerPayList.CloseDataHandler();
            objDataHandlerPaySetup.CloseDataHandler();
        }

        /// <summary>
        /// Returns when no employee is selected, leaving the combos bound as before. Otherwise it
        /// closes the old binder and opens a new one over this employee's Employee-type row. It
        /// then binds each combo listed in DictionaryComboNamesFieldNames to its field and
        /// refreshes every combo's name label.
        /// </summary>
        private void PopulateEmpPaySetupCombos()
        {
            if (miSelectedEmployeeID <= 0)
            {
                return;
            }

            if (mEmpPaySetupDataBinder != null)
            {
                mEmpPaySetupDataBinder.CloseDataBinder();
                mEmpPaySetupDataBinder = null;
            }

            int PSTypeID_Emp = (int)PaySetupTypeIDEnum.Employee;

            msEmpPaySetupRecordSource = "SELECT * FROM PaySetup WHERE TypeID = " + PSTypeID_Emp + " and EmpID = " + miSelectedEmployeeID + " ORDER BY EmpLastName";
            mEmpPaySetupDataBinder = new CsDataBinder(DatabaseTypeEnum.SqlDataBase, msUserId, miCompanyNumber, msEmpPaySetupRecordSource, true);

            Dictionary<string, string> dicComboFieldName = C1CombosHelper.DictionaryComboNamesFieldNames;

            foreach (Control item in FrSetup.Controls) // Align C1 Combos
            {
                //Check the control type. 
                if (item.GetType() == (typeof(C1.Win.C1List.C1Combo)))
                {
                    var vC1_Combo = (C1.Win.C1List.C1Combo)item;
                    string strDataFieldName = "";
                    // A combo without an entry in the map stays unbound but still gets its label
                    // refreshed. All_C1_Combos_Close relies on this binding existing.
                    if (dicComboFieldName.TryGetValue(item.Name, out strDataFieldName))
                    {
                        mEmpPaySetupDataBinder.BindControl(vC1_Combo, strDataFieldName, null, null);
                    }
                    GetC1ComboAlignName(vC1_Combo);
                }
            }
        }

        /// <summary>
        /// Refreshes only the name labels beside the combos, without rebinding, after their values
        /// have changed.
        /// </summary>
        private void AlignSetupCombos()
        {
            foreach (Control item in FrSetup.Controls) // Align C1 Combos
            {
                //Check the control type. 
                if (item.GetType() == (typeof(C1.Win.C1List.C1Combo)))
                {
                    var vC1_Combo = (C1.Win.C1List.C1Combo)item;
                    GetC1ComboAlignName(vC1_Combo);
                }
            }
        }

        /// <summary>
        /// Saves leave rows when the cursor moves from one valid row to another. It also saves when
        /// the grid has a single row and only the column changed; UpdateData first pushes the
        /// pending cell edit, since there is no other row to move to. Entering the CostCentre
        /// column rebuilds the cost centre dropdown for this row's job.
        /// </summary>
        private void TLeave_RowColChange(object sender, RowColChangeEventArgs e)
        {
            if ((TLeave.Row >= 0 && e.LastRow >= 0 && TLeave.Row != e.LastRow) || (TLeave.RowCount == 1 && TLeave.Row == e.LastRow))
            {
                if (TLeave.RowCount == 1 && TLeave.Row == e.LastRow)
                {
                    TLeave.UpdateData();
                }

                mTLeaveDataBinder.UpdateDatabase();
            }

            if (TLeave.Columns[TLeave.Col].DataField == "CostCentre")
            {
                UpdateCCLeaveRecordSource();
            }
        }

        /// <summary>
        /// Job lookup for TLeave. The constructor links tdLeaveJob to TLeave's JobNo field with
        /// Job_No as the lookup value, and TLeave_BeforeColUpdate checks typed job numbers against
        /// Job_No in this binder. The old binder is closed first, so only one drives the dropdown.
        /// </summary>
        private void InitTdLeaveJobDataBinder()
        {
            if (mTdLeaveJobDataBinder != null)
            {
                mTdLeaveJobDataBinder.CloseDataBinder();
            }

            msTdLeaveJobRecordSource = "Select Job_No, DebtorName, CCBank from Jobs";

            mTdLeaveJobDataBinder = new CsDataBinder(DatabaseTypeEnum.SqlDataBase, msUserId, miCompanyNumber, msTdLeaveJobRecordSource,
                                                     TLeave, tdLeaveJob, "JobNo", "Job_No", null);

            mObjComboHelper.InitC1TrueDBDropdown(ref tdLeaveJob);
        }

        /// <summary>
        /// Expense GL lookup: postable, non-bank accounts whose Code is at least 4 and below 5,
        /// sorted by code. Either branch of the database check builds this same text.
        /// </summary>
        private void InitTdLeaveExpGLDataBinder()
        {
            if (mTdLeaveExpGLDataBinder != null)
            {
                mTdLeaveExpGLDataBinder.CloseDataBinder();
            }

            if (DatabaseMethods.IsDatabaseAccess(DatabaseTypeEnum.SqlDataBase, UserId, CompanyNumber))
            {
                msTdLeaveExpGLRecordSource = SqlHelper.GetGLAccountsSQL(
                                                "Code, Name",
                                                 "(Postable <> 0) And (Bank = 0) And ((Code >= 4) And (Code < 5))",
                                                 "Code");
            }
            else
            {
                msTdLeaveExpGLRecordSource = SqlHelper.GetGLAccountsSQL(
                                                "Code, Name",
                                                "(Postable <> 0) And (Bank = 0) And ((Code >= 4) And (Code < 5))",
                                                "Code");
            }

            mTdLeaveExpGLDataBinder = new CsDataBinder(DatabaseTypeEnum.SqlDataBase, msUserId, miCompanyNumber,
                                                     msTdLeaveExpGLRecordSource, TLeave, tdLeaveExpGL, "Leave Expense GL", "Code", null);
            mObjComboHelper.InitC1TrueDBDropdown(ref tdLeaveExpGL);
        }

        /// <summary>
        /// Provision GL lookup built the same way, limited to codes of at least 2 and below 3.
        /// </summary>
        private void InitTdLeaveProvGLDataBinder()
        {
            if (mTdLeaveProvGLDataBinder != null)
            {
                mTdLeaveProvGLDataBinder.CloseDataBinder();
            }

            if (DatabaseMethods.IsDatabaseAccess(DatabaseTypeEnum.SqlDataBase, UserId, CompanyNumber))
            {
                msTdLeaveProvGLRecordSource = SqlHelper.GetGLAccountsSQL(
                                    "Code, Name",
                                    "(Postable <> 0) And (Bank = 0) And ((Code >= 2) And (Code < 3))",
                                    "Code");                
            }
            else
            {
                msTdLeaveProvGLRecordSource = SqlHelper.GetGLAccountsSQL(
                                    "Code, Name",
                                    "(Postable <> 0) And (Bank = 0) And ((Code >= 2) And (Code < 3))",
                                    "Code");
            }

            mTdLeaveProvGLDataBinder = new CsDataBinder(DatabaseTypeEnum.SqlDataBase, msUserId, miCompanyNumber,
                                                     msTdLeaveProvGLRecordSource, TLeave, tdLeaveProvGL, "Leave Provision GL", "Code", null);
            mObjComboHelper.InitC1TrueDBDropdown(ref tdLeaveProvGL);
        }

        /// <summary>
        /// After a Job No edit is committed, the cost centre dropdown is rebuilt so its list
        /// follows the new job. This test uses the column Name, while TLeave_BeforeColUpdate uses
        /// the DataField.
        /// </summary>
        private void TLeave_AfterColUpdate(object sender, ColEventArgs e)
        {
            if (e.Column.Name == "Job No")
            {
                UpdateCCLeaveRecordSource();
            }
        }

        /// <summary>
        /// The Job No text of TLeave's current row becomes the filter, and the binder is rebuilt
        /// with the new SQL at once.
        /// </summary>
        private void UpdateCCLeaveRecordSource()
        {
            msTdLeaveCCRecordSource = SqlHelper.GetFilteredCostCentreSelectCommand(TLeave.Columns["Job No"].Text, msUserId, miCompanyNumber);
            InitTdLeaveCCDataBinder();
        }

        /// <summary>
        /// Runs after every job change and each entry into the cost centre column. The previous
        /// binder is closed each time before the new one takes over tdLeaveCC.
        /// </summary>
        private void InitTdLeaveCCDataBinder()
        {
            if (mTdLeaveCCDataBinder != null)
            {
                mTdLeaveCCDataBinder.CloseDataBinder();
            }

            mTdLeaveCCDataBinder = new CsDataBinder(DatabaseTypeEnum.AccessDataBase, msUserId, miCompanyNumber,
                                                     msTdLeaveCCRecordSource, TLeave, tdLeaveCC, "Cost Centre", "Code", null);
            mObjComboHelper.InitC1TrueDBDropdown(ref tdLeaveCC);
        }

        /// <summary>
        /// Does nothing without a leave binder and a selected employee. The new row is tagged as a
        /// leave provision, with item, rate and UseDefaultSettings set to 0. It is handed to
        /// AddDataRow, then the grid is rebound and moved to its last row.
        /// </summary>
        private void NewLeave()
        {
            if (mTLeaveDataBinder != null && miSelectedEmployeeID > 0)
            {
                var vDataRow = mTLeaveDataBinder.GetNewDataRow();

                vDataRow["EmpID"] = miSelectedEmployeeID;
                vDataRow["TypeID"] = PaySetupTypeIDEnum.LeaveProvision;
                vDataRow["ItemID"] = 0;
                vDataRow["LPRateID"] = 0;
                vDataRow["UseDefaultSettings"] = 0;
                mTLeaveDataBinder.AddDataRow(vDataRow);
                InitLeaveGrid();
                TLeave.MoveLast();
            }
        }

        /// <summary>
        /// Leave allowances mode syncs leave allowances and then pay rates; timesheet mode swaps
        /// the prompt texts and skips the leave step. The business id is fetched again first. A 401
        /// from either controller shows the key warning, resets the cursor and label, and returns
        /// early. TLeave is not rebound here; for timesheets, the caller re-reads its grid
        /// afterwards.
        /// </summary>
        private void SyncSelectedEmployeeLeaveAllowancesAndPayRates(EmployeeRefreshType enmEmployeeRefreshType)
        {
            string strMsgBoxIntialMsg = "Are you sure you want to refresh the selected employee's leave allowances and pay rates from KeyPay?";
            string strMsgBoxTitle = "Leave Allowances";
            string strRefreshMsg = "Syncing Employee Pay categories..";

            if (enmEmployeeRefreshType == EmployeeRefreshType.TimeSheets)
            {
                strMsgBoxIntialMsg = "Are you sure you want to refresh the selected employee's pay rates from KeyPay?";
                strMsgBoxTitle = "Timesheets";
                strRefreshMsg = "Syncing Employee Pay rates..";
            }

            if (MessageBox.Show(strMsgBoxIntialMsg, strMsgBoxTitle,
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) ==
                DialogResult.Yes)
            {
                UseWaitCursor = true;
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                SetControlPropertyThreadSafe(labelProgressBar, "Text", "Getting Business ID..");
                var vKeyPayBusinessData = new KeyPayBusinessData(msUserId, miCompanyNumber);
                miBusinessId = vKeyPayBusinessData.GetKeyPayBusinessID();

                if (enmEmployeeRefreshType == EmployeeRefreshType.LeaveAllowances)
                {
                    SetControlPropertyThreadSafe(labelProgressBar, "Text", "Syncing Employee Leave Allowances..");
                    var vEmployeeLeaveAllowancesController = new Lanvitro.Transfer.Controllers.EmployeeLeaveAllowancesController(
                                                                                                msUserId,
                                                                                                miCompanyNumber,
                                                                                                miBusinessId,
                                                                                                miSelectedEmployeeID);
                    vEmployeeLeaveAllowancesController.SyncEmployeeLeaveAllowances();
                    if (vEmployeeLeaveAllowancesController.HttpStatusKeyPayApi == HttpStatusCode.Unauthorized)
                    {
                        MessageBox.Show(Warnings.InvalidApiKey,
                                        "Invalid Api Key", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        SetControlPropertyThreadSafe(labelProgressBar, "Text", "");
                        UseWaitCursor = false;
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                        return;
                    }
                }

                SetControlPropertyThreadSafe(labelProgressBar, "Text", strRefreshMsg);

                var vEmployeePayRatesController = new Lanvitro.Transfer.Controllers.EmployeePayRatesController(msUserId,
                                                                                                        miCompanyNumber, miBusinessId, miSelectedEmployeeID);
                // The mode is passed on so the pay rates controller knows which refresh asked for
                // it.
                vEmployeePayRatesController.SyncEmployeePayRatesAndCategories(enmEmployeeRefreshType);
                if (vEmployeePayRatesController.HttpStatusKeyPayApi == HttpStatusCode.Unauthorized)
                {
                    MessageBox.Show(Warnings.InvalidApiKey,
                                    "Invalid Api Key", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    SetControlPropertyThreadSafe(labelProgressBar, "Text", "");
                    UseWaitCursor = false;
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                    return;
                }
                SetControlPropertyThreadSafe(labelProgressBar, "Text", "");
                UseWaitCursor = false;
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        private void InitLeaveGrid()
        {
            if (mTLeaveDataBinder != null)
            {
                mTLeaveDataBinder.CloseDataBinder();
            }

            // With no employee, the old binder is closed and nothing new is bound.
            if (miSelectedEmployeeID > 0)
            {
                // The value lists are rebuilt before binding, so the Leave Name and Rate cells
                // translate their stored ItemIDs as soon as data arrives.
                InitLeaveGridColumn();

                int PSTypeID_LvPro = (int)PaySetupTypeIDEnum.LeaveProvision;

                var vListSQL = "Select * From PaySetup Where EmpID = " + miSelectedEmployeeID.ToString() + " and TypeID = " + PSTypeID_LvPro;
                mTLeaveDataBinder = new CsDataBinder(DatabaseTypeEnum.SqlDataBase, msUserId, miCompanyNumber, vListSQL, true);
                mTLeaveDataBinder.TrueGrid = TLeave;
                mTLeaveDataBinder.PrimaryKeyDataFieldList.Add("Counter");
                mTLeaveDataBinder.BindControl(TLeave, mTLeaveDataBinder.DataTableName, null, null);
            }
        }

        /// <summary>
        /// Sets Leave Name and Rate to translate stored values into display text from their value
        /// lists. Validate is off, so values missing from the lists are still accepted. The lists
        /// are cleared first so one employee's items never carry over to the next. Each entry maps
        /// an ItemID, as text, to its trimmed description: a cell holding 12 shows the description
        /// of PayLists item 12.
        /// </summary>
        private void InitLeaveGridColumn()
        {
            TLeave.Columns["Leave Name"].ValueItems.Translate = true;
            TLeave.Columns["Leave Name"].ValueItems.Validate = false;
            TLeave.Columns["Leave Name"].ValueItems.Values.Clear();
            TLeave.Columns["Leave Name"].ValueItems.Presentation = PresentationEnum.ComboBox;

            TLeave.Columns["Rate"].ValueItems.Translate = true;
            TLeave.Columns["Rate"].ValueItems.Validate = false;
            TLeave.Columns["Rate"].ValueItems.Values.Clear();
            TLeave.Columns["Rate"].ValueItems.Presentation = PresentationEnum.ComboBox;

            if (miSelectedEmployeeID <= 0)
            {
                return;
            }

            int tPayCategory = (int)PaySetupTypeIDEnum.LeaveCategory;
            var sqlCommand = "Select Description, TypeID, ItemID From PayLists Where EmpID = " +
                             miSelectedEmployeeID + " and TypeID = " + tPayCategory + " Order by Description";
            var objDataHandler = new DataHandler(DatabaseTypeEnum.SqlDataBase, msUserId, miCompanyNumber, sqlCommand, false);

            if (objDataHandler.IsValidDataSet())
            {
                ValueItem vValueItem = null;
                foreach (DataRow currRow in objDataHandler.DataRows)
                {
                    vValueItem = new ValueItem();
                    vValueItem.Value = DataMethods.GetInteger(currRow, "ItemID").ToString();
                    vValueItem.DisplayValue = DataMethods.GetString(currRow, "Description").Trim();
                    TLeave.Columns["Leave Name"].ValueItems.Values.Add(vValueItem);
                }

                // The dropdown shows at most 16 rows: 20 categories give 16 visible rows, and 5
                // categories give 5.
                if (objDataHandler.DataRowCount > 16)
                {
                    TLeave.Columns["Leave Name"].ValueItems.MaxComboItems = 16;
                }
                else
                {
                    TLeave.Columns["Leave Name"].ValueItems.MaxComboItems = objDataHandler.DataRowCount;
                }
            }

            objDataHandler.CloseDataHandler();

            // Same steps for pay-rate categories, which feed the Rate column.
            tPayCategory = (int)PaySetupTypeIDEnum.PayRateCategory;
            sqlCommand = "Select Description, TypeID, ItemID From PayLists Where EmpID = " +
                         miSelectedEmployeeID + " and TypeID = " + tPayCategory + " Order by Description";
            objDataHandler = new DataHandler(DatabaseTypeEnum.SqlDataBase, msUserId, miCompanyNumber, sqlCommand, false);

            if (objDataHandler.IsValidDataSet())
            {
                ValueItem vValueItem = null;

                foreach (DataRow currRow in objDataHandler.DataRows)
                {
                    vValueItem = new ValueItem();
                    vValueItem.Value = DataMethods.GetInteger(currRow, "ItemID").ToString();
                    vValueItem.DisplayValue = DataMethods.GetString(currRow, "Description").Trim();
                    TLeave.Columns["Rate"].ValueItems.Values.Add(vValueItem);
                }

                if (objDataHandler.DataRowCount > 16)
                {
                    TLeave.Columns["Rate"].ValueItems.MaxComboItems = 16;
                }
                else
                {
                    TLeave.Columns["Rate"].ValueItems.MaxComboItems = objDataHandler.DataRowCount;
                }
            }

            objDataHandler.CloseDataHandler();
        }

        /// <summary>
        /// Clears any multi-row selection and selects only the current row, so
        /// DeleteSelectedGridRows removes exactly that row. The grid is then rebound for the same
        /// employee.
        /// </summary>
        private void DeleteLeave()
        {
            if (mTLeaveDataBinder.IsValidDataSet())
            {
                TLeave.SelectedRows.Clear();
                TLeave.SelectedRows.Add(TLeave.Row);
                mTLeaveDataBinder.DeleteSelectedGridRows();
                InitLeaveGrid();
            }
        }

        /// <summary>
        /// UpdateData first commits any half-finished leave cell edit to the data source, then
        /// every binder is closed. This handler never sets e.Cancel.
        /// </summary>
        private void frmEmployeeDetails_FormClosing(object sender, FormClosingEventArgs e)
        {
            TLeave.UpdateData();

            if (mPayEmployeesDataBinder != null)
            {
                mPayEmployeesDataBinder.CloseDataBinder();
            }

            if (mEmpPaySetupDataBinder != null)
            {
                mEmpPaySetupDataBinder.CloseDataBinder();
            }

            if (mTLeaveDataBinder != null)
            {
                mTLeaveDataBinder.CloseDataBinder();
            }

            if (mTdLeaveJobDataBinder != null)
            {
                mTdLeaveJobDataBinder.CloseDataBinder();
            }

            if (mTdLeaveExpGLDataBinder != null)
            {
                mTdLeaveExpGLDataBinder.CloseDataBinder();
            }

            if (mTdLeaveProvGLDataBinder != null)
            {
                mTdLeaveProvGLDataBinder.CloseDataBinder();
            }

            if (mTdLeaveCCDataBinder != null)
            {
                mTdLeaveCCDataBinder.CloseDataBinder();
            }

            if (mTdLeaveJobDataBinder != null)
            {
                mTdLeaveJobDataBinder.CloseDataBinder();
            }

            // FinaliseForm gets a new fifty-element buffer, as InitialiseForm did on Load.
            var adSettings = new double[50];
            csFormMethods.FinaliseForm(this, adSettings, msUserId, miCompanyNumber);
        }

        /// <summary>
        /// Reads the system Setup row (EmpID 0) and copies its wages and tax values into certain
        /// employee rows. A row qualifies only if its six text fields are all empty and its two GL
        /// values are both 0. For example, an employee with only WagesJob filled is skipped
        /// entirely. Recovery values are copied under a separate test that applies only with
        /// bShowTimesheet. With no Setup row, nothing is changed.
        /// </summary>
        private void VerifyEmployeePaySetupDefaults()
        {
            string strSelectPaySetup = "SELECT * FROM PaySetup WHERE EmpID = 0  and TypeID = " + (int)PaySetupTypeIDEnum.Setup + " ORDER BY EmpLastName";
            string strSelectEmployees = "SELECT * FROM PaySetup WHERE EmpID > 0  and TypeID = " + (int)PaySetupTypeIDEnum.Employee + " ORDER BY EmpLastName";
            var objDataHandlerPaySetup = new DataHandler(DatabaseTypeEnum.SqlDataBase, msUserId, miCompanyNumber, strSelectPaySetup, false);

            if (objDataHandlerPaySetup.IsValidDataSet())
            {
                DataRow currRow = objDataHandlerPaySetup.FirstDataRow;
                var objDataHandlerEmp = new DataHandler(DatabaseTypeEnum.SqlDataBase, msUserId, miCompanyNumber, strSelectEmployees, true);

                if (objDataHandlerEmp.IsValidDataSet())
                {
                    foreach (DataRow currRowEmployee in objDataHandlerEmp.DataRows)
                    {
                        SetControlPropertyThreadSafe(labelProgressBar, "Text", "Updating Database..");
                        if (string.IsNullOrEmpty(DataMethods.GetString(currRowEmployee, "TaxCostCentre")) &&
                            string.IsNullOrEmpty(DataMethods.GetString(currRowEmployee, "TaxJob")) &&
                            string.IsNullOrEmpty(DataMethods.GetString(currRowEmployee, "TaxSupplier")) &&
                            string.IsNullOrEmpty(DataMethods.GetString(currRowEmployee, "WagesSupplier")) &&
                            string.IsNullOrEmpty(DataMethods.GetString(currRowEmployee, "WagesCostCentre")) &&
                            string.IsNullOrEmpty(DataMethods.GetString(currRowEmployee, "WagesJob")) &&
                            DataMethods.GetDouble(currRowEmployee, "TaxGL") == 0 &&
                            DataMethods.GetDouble(currRowEmployee, "WagesGL") == 0)
                        {
                            currRowEmployee["TaxCostCentre"] = DataMethods.GetString(currRow, "TaxCostCentre");
                            currRowEmployee["TaxJob"] = DataMethods.GetString(currRow, "TaxJob");
                            currRowEmployee["TaxSupplier"] = DataMethods.GetString(currRow, "TaxSupplier");
                            currRowEmployee["WagesSupplier"] = DataMethods.GetString(currRow, "WagesSupplier");
                            currRowEmployee["WagesCostCentre"] = DataMethods.GetString(currRow, "WagesCostCentre");
                            currRowEmployee["WagesJob"] = DataMethods.GetString(currRow, "WagesJob");
                            currRowEmployee["TaxGL"] = DataMethods.GetDouble(currRow, "TaxGL");
                            currRowEmployee["WagesGL"] = DataMethods.GetDouble(currRow, "WagesGL");
                            // Each changed row is saved at once inside the loop, not once at the
                            // end.
                            objDataHandlerEmp.UpdateDatabase();
                        }

                        if (bShowTimesheet==true && string.IsNullOrEmpty(DataMethods.GetString(currRowEmployee, "WagesRecovCostCentre")) &&
                            string.IsNullOrEmpty(DataMethods.GetString(currRowEmployee, "WagesRecovJob")) &&
                            DataMethods.GetDouble(currRowEmployee, "WagesRecovGL") == 0)
                        {
                            currRowEmployee["WagesRecovJob"] = DataMethods.GetString(currRow, "WagesRecovJob");
                            currRowEmployee["WagesRecovCostCentre"] = DataMethods.GetString(currRow, "WagesRecovCostCentre");
                            currRowEmployee["WagesRecovGL"] = DataMethods.GetDouble(currRow, "WagesRecovGL");
                            objDataHandlerEmp.UpdateDatabase();
                        }
                    }
                    SetControlPropertyThreadSafe(labelProgressBar, "Text", "Database Updated..");
                }
                // Closed inside the Setup check because it is only opened there.
                objDataHandlerEmp.CloseDataHandler();
            }
            objDataHandlerPaySetup.CloseDataHandler();
        }

        private void toolStripButtonAddNewLP_Click(object sender, EventArgs e)
        {
            NewLeave();
        }

        /// <summary>
        /// Tab index 0 is Leave Provisions. The other index syncs pay rates and then refills the
        /// timesheet grid from the local tables.
        /// </summary>
        private void toolStripButtonRefreshLP_Click(object sender, EventArgs e)
        {
            //Refresh Leave provisions, if Tab index is 0
            if(tabControl1.SelectedIndex == 0)
            { 
                RefreshLeaveProvisions();
            }
            else //Else refresh Timesheets
            {
                RefreshTimesheet();
                UpdateTimesheetGrid();
            }
        }

        private void toolStripButtonDelete_Click(object sender, EventArgs e)
        {
            DeleteLeaveProvisions();
        }

        #endregion

        #region Private Methods

        private void RefreshLeaveProvisions()
        {
            SyncSelectedEmployeeLeaveAllowancesAndPayRates(EmployeeRefreshType.LeaveAllowances);
        }

        private void RefreshTimesheet()
        {
            SyncSelectedEmployeeLeaveAllowancesAndPayRates(EmployeeRefreshType.TimeSheets);
        }

        /// <summary>
        /// The default button is No, so pressing Enter at the prompt keeps the row.
        /// </summary>
        private void DeleteLeaveProvisions()
        {
            if (MessageBox.Show("Are you sure you want to remove this Leave?", "Leave",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) ==
                DialogResult.Yes)
            {
                DeleteLeave();
            }
        }

        /// <summary>
        /// Enter moves focus down the wages, tax and recovery rows in the order supplier, job, cost
        /// centre, GL. Recovery combos are chosen only while visible. e.Handled is set for Enter on
        /// every combo, including the last, so Enter never reaches the combo itself.
        /// </summary>
        private void All_C1_Combos_KeyPress(object sender, KeyPressEventArgs e)
        {
            var vC1_Combo = (C1.Win.C1List.C1Combo)sender;

            if (e.KeyChar == (char)Keys.Enter) //if pressed 'ENTER'
            {
                switch (vC1_Combo.Name)
                {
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
                        if (cmbJobs_002.Visible)
                        {
                            cmbJobs_002.Select();
                        }
                        break;
                    case "cmbJobs_002":
                        if (cmbJobs_002.Visible && cmbCC_002.Visible)
                        {
                            cmbCC_002.Select();
                        }
                        break;
                    case "cmbCC_002":
                        if (cmbGL_002.Visible && cmbCC_002.Visible)
                        {
                            cmbGL_002.Select();
                        }
                        break;
                }
                e.Handled = true;
            }
        }

        /// <summary>
        /// When a column is resized, each grid is handed to C1GridMethods.TDBGSave. MouseDown
        /// passes the click point, user and company to C1GridMethods.CheckGridSave.
        /// </summary>
        private void TEmployee_ColResize(object sender, ColResizeEventArgs e)
        {
            C1GridMethods.TDBGSave(TEmployee);
        }

        private void TEmployee_MouseDown(object sender, MouseEventArgs e)
        {
            C1GridMethods.CheckGridSave(TEmployee, this, e.X, e.Y, msUserId, miCompanyNumber);
        }

        private void TLeave_ColResize(object sender, ColResizeEventArgs e)
        {
            C1GridMethods.TDBGSave(TLeave);
        }

        private void TLeave_MouseDown(object sender, MouseEventArgs e)
        {
            C1GridMethods.CheckGridSave(TLeave, this, e.X, e.Y, msUserId, miCompanyNumber);
        }

        private void c1TrueDBGridTimesheet_ColResize(object sender, ColResizeEventArgs e)
        {
            C1GridMethods.TDBGSave(c1TrueDBGridTimesheet);
        }

        private void c1TrueDBGridTimesheet_MouseDown(object sender, MouseEventArgs e)
        {
            C1GridMethods.CheckGridSave(c1TrueDBGridTimesheet, this, e.X, e.Y, msUserId, miCompanyNumber);
        }

        #endregion

        /// <summary>
        /// When called from a thread other than the control's, the call is marshalled with Invoke
        /// and re-enters this method on the UI thread. There the property is set by name through
        /// reflection. Example: (labelProgressBar, "Text", "") sets labelProgressBar.Text to an
        /// empty string. A name that is not a settable public property makes InvokeMember throw.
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
                control.GetType().InvokeMember(propertyName, BindingFlags.SetProperty, null, control, new object[] { propertyValue });
            }
        }

        /// <summary>
        /// Its signature matches SetControlPropertyThreadSafe, so Invoke can call that method with
        /// the same three arguments.
        /// </summary>
        private delegate void SetControlPropertyThreadSafeDelegate(Control control, string propertyName, object propertyValue);

        
        /// <summary>
        /// Validates edits in TLeave columns 1 to 4 by their DataField: a typed cost centre, job or
        /// GL code must be found exactly in the matching lookup binder. On a miss, the editor text
        /// goes back to the old value, the update is cancelled and a warning is shown. Other fields
        /// in those columns pass unchecked. The GL checks pass true as the last argument to
        /// FindStringExactInDataSet; the others pass false.
        /// </summary>
        private void TLeave_BeforeColUpdate(object sender, BeforeColUpdateEventArgs e)
        {
            if (TLeave.Row >= 0) 
            { 
                if (e.ColIndex >= 1 && e.ColIndex <= 4)
	            {
                    // The value about to be committed, as text.
                    string strCurrValue = e.Column.DataColumn.Value.ToString();
                    string vErrorMsg = String.Empty;
                    string strFieldName = TLeave.Columns[e.ColIndex].DataField;

                    if (strFieldName == "CostCentre")
                    {
                        if (C1CombosHelper.FindStringExactInDataSet(mTdLeaveCCDataBinder, "Code", strCurrValue, false)==false)
                        {
                            vErrorMsg = String.Format("Cost Centre {0} is invalid.", strCurrValue);
                            TLeave.Editor.Text = e.OldValue.ToString();
                            e.Cancel = true;
                        }
                    }
                    else if (strFieldName == "JobNo")
                    {
                        if (C1CombosHelper.FindStringExactInDataSet(mTdLeaveJobDataBinder, "Job_No", strCurrValue, false)== false)
                        {
                            vErrorMsg = String.Format("Job No {0} is invalid.", strCurrValue);
                            TLeave.Editor.Text = e.OldValue.ToString();
                            e.Cancel = true;
                        }
                    }
                    else if (strFieldName == "LeaveExpGL")
                    {
                        if (C1CombosHelper.FindStringExactInDataSet(mTdLeaveExpGLDataBinder, "Code", strCurrValue, true) == false)
                        {
                            vErrorMsg = String.Format("Leave Expense GL Account {0} is invalid.", strCurrValue);
                            TLeave.Editor.Text = e.OldValue.ToString();
                            e.Cancel = true;
                        }
                    }
                    else if (strFieldName == "LeaveProvGL")
                    {
                        if (C1CombosHelper.FindStringExactInDataSet(mTdLeaveProvGLDataBinder, "Code", strCurrValue, true) == false)
                        {
                            vErrorMsg = String.Format("Leave Provision GL Account {0} is invalid.", strCurrValue);
                            TLeave.Editor.Text = e.OldValue.ToString();
                            e.Cancel = true;
                        }
                    }

                    // One message for whichever check failed; vErrorMsg stays empty when the value
                    // was found.
                    if (!string.IsNullOrWhiteSpace(vErrorMsg))
                    {
                        MessageBox.Show(vErrorMsg, "Leave Provisions",
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
	            }
            }
        }

        /// <summary>
        /// In columns 1 to 4, Enter is rewritten to a Tab character before the grid handles the key
        /// press. The recursive call sees Tab instead of Enter and returns at once.
        /// </summary>
        private void TLeave_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar == (char)Keys.Enter) && (TLeave.Col >= 1) && (TLeave.Col <= 4) && (TLeave.Row >= 0)) //if pressed 'ENTER'
            {
                e.KeyChar = (char)Keys.Tab;
                TLeave_KeyPress(sender, e);                
            }
        }

        /// <summary>
        /// Only edits in the column at index 3 are pushed to the data source and saved straight
        /// away.
        /// </summary>
        private void TEmployee_AfterColUpdate(object sender, ColEventArgs e)
        {
            if (TEmployee.Col == 3)
            {
                TEmployee.UpdateData();
                mPayEmployeesDataBinder.UpdateDatabase();
            }
        }

        /// <summary>
        /// Disabled combos get a flat single border and enabled ones a 3D border, so the locked
        /// state is visible. Only direct children of FrSetup of exact type C1Combo are affected.
        /// </summary>
        private void DisableAllCombos(bool bDisable)
        {
            foreach (Control item in FrSetup.Controls)
            {
                //Check the control type. 
                if (item.GetType() == (typeof(C1.Win.C1List.C1Combo)))
                {
                    item.Enabled = !bDisable;
                    if (bDisable)
                    {
                        ((C1.Win.C1List.C1Combo)item).BorderStyle = BorderStyle.FixedSingle;
                    }
                    else
                    {
                        ((C1.Win.C1List.C1Combo)item).BorderStyle = BorderStyle.Fixed3D;
                    }
                }
            }
        }

        /// <summary>
        /// Reapplies the defaults flag after every mouse release on the grid, such as a click that
        /// ticks or clears Use System Defaults.
        /// </summary>
        private void TEmployee_MouseUp(object sender, MouseEventArgs e)
        {
            DefaultSettingsFlagUpdate();
        }

        /// <summary>
        /// When the current row has Use System Defaults set, the combos are locked. The eleven
        /// values of the system Setup row are then copied over the selected employee's PaySetup row
        /// and saved, and the combos are rebound to show them. If there is no Setup row, the locals
        /// keep their starting values, so empty text and 0 GL values are written. With the flag
        /// clear, the combos are enabled.
        /// </summary>
        private void DefaultSettingsFlagUpdate()
        {
            // An empty cell counts as set, as in Load.
            if (TEmployee.RowCount > 0 && !false.Equals(TEmployee[TEmployee.Row, "Use System Defaults"]))
            {
                DisableAllCombos(true);

                string strWagesSupplier = "";
                string strWagesJob = "";
                string strWagesCostCentre = "";
                string strTaxSupplier = "";
                string strTaxJob = "";
                string strTaxCostCentre = "";
                string strWagesRecovJob = "";
                string strWagesRecovCostCentre = "";
                double dWagesGL = 0;
                double dTaxGL = 0;
                double dWagesRecovGL = 0;
                DataHandler dataHandlerSystem = null;

                string strSelect = "Select * FROM PaySetup Where EmpID = 0 AND TypeID = " + (int)PaySetupTypeIDEnum.Setup;
                dataHandlerSystem = new DataHandler(DatabaseTypeEnum.SqlDataBase, UserId, CompanyNumber, strSelect, true);

                if (dataHandlerSystem.IsValidDataSet())
                {
                    DataRow currRowSystem = dataHandlerSystem.FirstDataRow;

                    strWagesSupplier = DataMethods.GetString(currRowSystem, "WagesSupplier");
                    strWagesJob = DataMethods.GetString(currRowSystem, "WagesJob");
                    strWagesCostCentre = DataMethods.GetString(currRowSystem, "WagesCostCentre");
                    dWagesGL = DataMethods.GetDouble(currRowSystem, "WagesGL");
                    strTaxSupplier = DataMethods.GetString(currRowSystem, "TaxSupplier");
                    strTaxJob = DataMethods.GetString(currRowSystem, "TaxJob");
                    strTaxCostCentre = DataMethods.GetString(currRowSystem, "TaxCostCentre");
                    dTaxGL = DataMethods.GetDouble(currRowSystem, "TaxGL");
                    strWagesRecovJob = DataMethods.GetString(currRowSystem, "WagesRecovJob");
                    strWagesRecovCostCentre = DataMethods.GetString(currRowSystem, "WagesRecovCostCentre");
                    dWagesRecovGL = DataMethods.GetDouble(currRowSystem, "WagesRecovGL");
                }

                dataHandlerSystem.CloseDataHandler();

                // The EmpID comes from the current row's grid cell, not from miSelectedEmployeeID.
                int iEmployeeID = (int)(TEmployee[TEmployee.Row, "EmpID"]);
                strSelect = "Select * FROM PaySetup Where EmpID = " + iEmployeeID + " AND TypeID = " + (int)PaySetupTypeIDEnum.Employee;
                dataHandlerSystem = new DataHandler(DatabaseTypeEnum.SqlDataBase, UserId, CompanyNumber, strSelect, true);

                if (dataHandlerSystem.IsValidDataSet())
                {
                    DataRow currRowSystem = dataHandlerSystem.FirstDataRow;

                    currRowSystem["WagesSupplier"] = strWagesSupplier;
                    currRowSystem["WagesJob"] = strWagesJob;
                    currRowSystem["WagesCostCentre"] = strWagesCostCentre;
                    currRowSystem["WagesGL"] = dWagesGL;
                    currRowSystem["TaxSupplier"] = strTaxSupplier;
                    currRowSystem["TaxJob"] = strTaxJob;
                    currRowSystem["TaxCostCentre"] = strTaxCostCentre;
                    currRowSystem["TaxGL"] = dTaxGL;
                    currRowSystem["WagesRecovJob"] = strWagesRecovJob;
                    currRowSystem["WagesRecovCostCentre"] = strWagesRecovCostCentre;
                    currRowSystem["WagesRecovGL"] = dWagesRecovGL;
                    dataHandlerSystem.UpdateDatabase();
                }
                dataHandlerSystem.CloseDataHandler();
                // Rebinds the combos so they show the values just saved.
                PopulateEmpPaySetupCombos();
            }
            else
            {
                DisableAllCombos(false);
            }
        }

        /// <summary>
        /// Add and Delete act only on leave provisions, so they are disabled on the Timesheets tab
        /// (index 1). The refresh tooltip names what the button will refresh.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool bSetAddAndDelete;
            toolStripButtonAddNewLP.Enabled = toolStripButtonDelete.Enabled = bSetAddAndDelete = (tabControl1.SelectedIndex == 1) ? false : true;
            toolStripButtonRefreshLP.ToolTipText = (bSetAddAndDelete) ? "Refresh Leave Provisions from KeyPay" : "Refresh Timesheets from KeyPay";
        }

        /// <summary>
        /// Acts only on Charge Out edits. A value that parses as a number is encoded and written to
        /// the PayRateCategory PaySetup row for the hidden Emp ID and Item ID, and the row is
        /// created when none exists. Any other text brings a warning, and the value saved by
        /// BeforeColUpdate is put back. Example: '45.50' is saved and 'abc' is refused.
        /// </summary>
        private void c1TrueDBGridTimesheet_AfterColUpdate(object sender, ColEventArgs e)
        {
            //Column index of edited cell
            int iColIndex = e.ColIndex;

            //If edited cell is "Charge Out"
            if (c1TrueDBGridTimesheet.Columns[iColIndex] == c1TrueDBGridTimesheet.Columns["Charge Out"])
            {
                string strNewValue = c1TrueDBGridTimesheet[c1TrueDBGridTimesheet.Row, "Charge Out"].ToString();
                if (IsValidData(strNewValue))
                {
                    int iEmpID = 0;
                    int iItemID = 0;
                    // TryParse leaves 0 on failure, so an unreadable hidden id queries EmpID 0 or
                    // ItemID 0.
                    int.TryParse(Convert.ToString(c1TrueDBGridTimesheet[c1TrueDBGridTimesheet.Row, "Emp ID"]), out iEmpID);
                    int.TryParse(Convert.ToString(c1TrueDBGridTimesheet[c1TrueDBGridTimesheet.Row, "Item ID"]), out iItemID);

                    //Prepare query to get Pay Setup data
                    string strSelectPaySetup = "SELECT * FROM PaySetup WHERE EmpID = " + 
                                                iEmpID + " and TypeID = " + (int)PaySetupTypeIDEnum.PayRateCategory + 
                                                " and ItemID = " + iItemID;
                    //Get data
                    var objDataHandlerPaySetup = new DataHandler(DatabaseTypeEnum.SqlDataBase, msUserId, miCompanyNumber, strSelectPaySetup, false);
                    //Encode
                    strNewValue = objPREncry.Base64Encode(strNewValue);
                    // An empty encoded result is stored as the plain text '0'.
                    if (string.IsNullOrEmpty(strNewValue))
			        {
			            strNewValue = "0";
			        }

                    DataRow vDataRow = null;
                    //If no records
                    if (objDataHandlerPaySetup.DataRowCount == 0)
                    {
                        // A new row gets only its key fields and ChargeOut; PayRate is left unset.
                        vDataRow = objDataHandlerPaySetup.GetNewDataRow();
                        vDataRow["EmpID"] = c1TrueDBGridTimesheet[c1TrueDBGridTimesheet.Row, "Emp ID"];
                        vDataRow["TypeID"] = (int)PaySetupTypeIDEnum.PayRateCategory;
                        vDataRow["ItemID"] = c1TrueDBGridTimesheet[c1TrueDBGridTimesheet.Row, "Item ID"];
                        vDataRow["ChargeOut"] = strNewValue;
                        objDataHandlerPaySetup.AddDataRow(vDataRow);
                    }
                    else if (objDataHandlerPaySetup.IsValidDataSet()) // Else if records are available
                    {
                        // When one or more rows exist, only the first is updated.
                        vDataRow = objDataHandlerPaySetup.FirstDataRow;
                        
                        vDataRow["ChargeOut"] = strNewValue;
                        objDataHandlerPaySetup.UpdateDatabase();
                    }
                    objDataHandlerPaySetup.CloseDataHandler();
                }
            else
            {
                //Invalid value message to user
                MessageBox.Show(String.Format("Charge Out {0} is invalid.", strNewValue), 
                    "Charge out", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                //Revert value to previous one
                c1TrueDBGridTimesheet[c1TrueDBGridTimesheet.Row, "Charge Out"] = strPrvCellvalue;
	            }
            }
        }

        /// <summary>
        /// Checks the validity of decimal value
        /// </summary>
        /// <param name="strIn">string to be checked</param>
        /// <returns>Is valid or not</returns>
        private Boolean IsValidData(String strIn)
        {
            // Uses double.TryParse with the current culture: '12.50' passes, while '' and 'abc'
            // fail.
            double dataOut = 0.00;
            if (!double.TryParse(strIn,out dataOut))
	        {
                return false;
	        }
            return true;
        }

        /// <summary>
        /// To store previous cell value
        /// </summary>
        private void c1TrueDBGridTimesheet_BeforeColUpdate(object sender, BeforeColUpdateEventArgs e)
        {
            //Column index of edited cell
            int iColIndex = e.ColIndex;

            //If edited cell is "Charge Out"
            if (c1TrueDBGridTimesheet.Columns[iColIndex] == c1TrueDBGridTimesheet.Columns["Charge Out"])
            {
                // BeforeColUpdate fires before the change is committed, so the cell still holds
                // the old value here.
                strPrvCellvalue = c1TrueDBGridTimesheet[c1TrueDBGridTimesheet.Row, iColIndex].ToString();
            }
        }

        /// <summary>
        /// After a sort with more than one row, the cursor goes to row 0. If it is already at row
        /// 0, it first jumps to the last row and back, so TEmployee_RowColChange sees a real row
        /// change and rereads the employee from the 'No' column. With 2 rows, that is row 0 to 1 to
        /// 0. A single row is left alone.
        /// </summary>
        private void TEmployee_AfterSort(object sender, FilterEventArgs e)
        {
            if ((TEmployee.RowCount) > 1)
            {
                if (TEmployee.Row > 0)
                {
                    TEmployee.Row = 0;
                }
                else
                {
                    TEmployee.Row = (TEmployee.RowCount) - 1;
                    TEmployee.Row = 0; //to sync the employeeid selection for further sorting process
                }
            }
        }

        #region Designer Code

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when called from Dispose, not from the
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout and event wiring. Every setup combo sends both Close and Leave to
        /// All_C1_Combos_Close and its key presses to All_C1_Combos_KeyPress. The four lookup
        /// dropdowns stay hidden, and the recovery row starts invisible until InitFormControls
        /// shows it.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEmployeeDetails));
            C1.Win.C1TrueDBGrid.Style style1 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style2 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style3 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style4 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style5 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style6 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style7 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style8 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style9 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style10 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style11 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style12 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style13 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style14 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style15 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style16 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style17 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style18 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style19 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style20 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style21 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style22 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style23 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style24 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style25 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style26 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style27 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style28 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style29 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style30 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style31 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style32 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style33 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style34 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style35 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style36 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style37 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style38 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style39 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style40 = new C1.Win.C1TrueDBGrid.Style();
            this.mba1 = new System.Windows.Forms.ToolStrip();
            this.btnRefresh = new System.Windows.Forms.ToolStripButton();
            this.btnExit = new System.Windows.Forms.ToolStripButton();
            this.FrSetup = new C1.Win.C1Sizer.C1Sizer();
            this.c1Sizer1 = new C1.Win.C1Sizer.C1Sizer();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageLeaveProvisions = new System.Windows.Forms.TabPage();
            this.c1Sizer2 = new C1.Win.C1Sizer.C1Sizer();
            this.TLeave = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            this.tabPageTimesheets = new System.Windows.Forms.TabPage();
            this.c1Sizer3 = new C1.Win.C1Sizer.C1Sizer();
            this.c1TrueDBGridTimesheet = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            this.frmLeaveButtons = new C1.Win.C1Sizer.C1Sizer();
            this.toolStripLP = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonAddNewLP = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonRefreshLP = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonDelete = new System.Windows.Forms.ToolStripButton();
            this.TEmployee = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            this.lblNameGL_002 = new System.Windows.Forms.Label();
            this.lblNameCC_002 = new System.Windows.Forms.Label();
            this.lblNameJobs_002 = new System.Windows.Forms.Label();
            this.lblNameGL_001 = new System.Windows.Forms.Label();
            this.lblNameCC_001 = new System.Windows.Forms.Label();
            this.lblNameJobs_001 = new System.Windows.Forms.Label();
            this.lblNameSup_001 = new System.Windows.Forms.Label();
            this.lblNameGL_000 = new System.Windows.Forms.Label();
            this.lblNameCC_000 = new System.Windows.Forms.Label();
            this.lblNameJobs_000 = new System.Windows.Forms.Label();
            this.lblNameSup_000 = new System.Windows.Forms.Label();
            this.lblWagesRecoveryGL = new System.Windows.Forms.Label();
            this.lblWagesRecoveryCostCentre = new System.Windows.Forms.Label();
            this.lblWagesRecoveryJob = new System.Windows.Forms.Label();
            this.lblTaxGL = new System.Windows.Forms.Label();
            this.lblTaxCostCentre = new System.Windows.Forms.Label();
            this.lblTaxationOfficeJob = new System.Windows.Forms.Label();
            this.lblTaxSupplier = new System.Windows.Forms.Label();
            this.lblWagesGL = new System.Windows.Forms.Label();
            this.lblWagesCostCentre = new System.Windows.Forms.Label();
            this.lblWagesJob = new System.Windows.Forms.Label();
            this.lblWagesSupplier = new System.Windows.Forms.Label();
            this.cmbCC_002 = new C1.Win.C1List.C1Combo();
            this.cmbJobs_002 = new C1.Win.C1List.C1Combo();
            this.cmbGL_002 = new C1.Win.C1List.C1Combo();
            this.cmbGL_001 = new C1.Win.C1List.C1Combo();
            this.cmbCC_001 = new C1.Win.C1List.C1Combo();
            this.cmbJobs_001 = new C1.Win.C1List.C1Combo();
            this.cmbSup_001 = new C1.Win.C1List.C1Combo();
            this.cmbGL_000 = new C1.Win.C1List.C1Combo();
            this.cmbCC_000 = new C1.Win.C1List.C1Combo();
            this.cmbJobs_000 = new C1.Win.C1List.C1Combo();
            this.cmbSup_000 = new C1.Win.C1List.C1Combo();
            this.tdLeaveCC = new C1.Win.C1TrueDBGrid.C1TrueDBDropdown();
            this.tdLeaveJob = new C1.Win.C1TrueDBGrid.C1TrueDBDropdown();
            this.tdLeaveProvGL = new C1.Win.C1TrueDBGrid.C1TrueDBDropdown();
            this.tdLeaveExpGL = new C1.Win.C1TrueDBGrid.C1TrueDBDropdown();
            this.c1SizerProgressBar = new C1.Win.C1Sizer.C1Sizer();
            this.labelProgressBar = new System.Windows.Forms.Label();
            this.mba1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FrSetup)).BeginInit();
            this.FrSetup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1Sizer1)).BeginInit();
            this.c1Sizer1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPageLeaveProvisions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1Sizer2)).BeginInit();
            this.c1Sizer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TLeave)).BeginInit();
            this.tabPageTimesheets.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1Sizer3)).BeginInit();
            this.c1Sizer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGridTimesheet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.frmLeaveButtons)).BeginInit();
            this.frmLeaveButtons.SuspendLayout();
            this.toolStripLP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TEmployee)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCC_002)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbJobs_002)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbGL_002)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbGL_001)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCC_001)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbJobs_001)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSup_001)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbGL_000)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCC_000)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbJobs_000)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSup_000)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tdLeaveCC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tdLeaveJob)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tdLeaveProvGL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tdLeaveExpGL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1SizerProgressBar)).BeginInit();
            this.c1SizerProgressBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // mba1
            // 
            this.mba1.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.mba1.Dock = System.Windows.Forms.DockStyle.None;
            this.mba1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.mba1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnRefresh,
            this.btnExit});
            this.mba1.Location = new System.Drawing.Point(5, -1);
            this.mba1.Margin = new System.Windows.Forms.Padding(3);
            this.mba1.Name = "mba1";
            this.mba1.Padding = new System.Windows.Forms.Padding(4);
            this.mba1.Size = new System.Drawing.Size(56, 31);
            this.mba1.TabIndex = 2;
            this.mba1.Text = "toolStrip1";
            this.mba1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mba1_ItemClicked);
            // 
            // btnRefresh
            // 
            this.btnRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnRefresh.Image = ((System.Drawing.Image)(resources.GetObject("btnRefresh.Image")));
            this.btnRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(23, 20);
            this.btnRefresh.Text = "toolStripButton1";
            this.btnRefresh.ToolTipText = "Refresh employees from KeyPay";
            // 
            // btnExit
            // 
            this.btnExit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnExit.Image = ((System.Drawing.Image)(resources.GetObject("btnExit.Image")));
            this.btnExit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(23, 20);
            this.btnExit.Text = "toolStripButton1";
            this.btnExit.ToolTipText = "Exit";
            // 
            // FrSetup
            // 
            this.FrSetup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.FrSetup.BackColor = System.Drawing.SystemColors.Control;
            this.FrSetup.Controls.Add(this.c1Sizer1);
            this.FrSetup.Controls.Add(this.frmLeaveButtons);
            this.FrSetup.Controls.Add(this.TEmployee);
            this.FrSetup.Controls.Add(this.lblNameGL_002);
            this.FrSetup.Controls.Add(this.lblNameCC_002);
            this.FrSetup.Controls.Add(this.lblNameJobs_002);
            this.FrSetup.Controls.Add(this.lblNameGL_001);
            this.FrSetup.Controls.Add(this.lblNameCC_001);
            this.FrSetup.Controls.Add(this.lblNameJobs_001);
            this.FrSetup.Controls.Add(this.lblNameSup_001);
            this.FrSetup.Controls.Add(this.lblNameGL_000);
            this.FrSetup.Controls.Add(this.lblNameCC_000);
            this.FrSetup.Controls.Add(this.lblNameJobs_000);
            this.FrSetup.Controls.Add(this.lblNameSup_000);
            this.FrSetup.Controls.Add(this.lblWagesRecoveryGL);
            this.FrSetup.Controls.Add(this.lblWagesRecoveryCostCentre);
            this.FrSetup.Controls.Add(this.lblWagesRecoveryJob);
            this.FrSetup.Controls.Add(this.lblTaxGL);
            this.FrSetup.Controls.Add(this.lblTaxCostCentre);
            this.FrSetup.Controls.Add(this.lblTaxationOfficeJob);
            this.FrSetup.Controls.Add(this.lblTaxSupplier);
            this.FrSetup.Controls.Add(this.lblWagesGL);
            this.FrSetup.Controls.Add(this.lblWagesCostCentre);
            this.FrSetup.Controls.Add(this.lblWagesJob);
            this.FrSetup.Controls.Add(this.lblWagesSupplier);
            this.FrSetup.Controls.Add(this.cmbCC_002);
            this.FrSetup.Controls.Add(this.cmbJobs_002);
            this.FrSetup.Controls.Add(this.cmbGL_002);
            this.FrSetup.Controls.Add(this.cmbGL_001);
            this.FrSetup.Controls.Add(this.cmbCC_001);
            this.FrSetup.Controls.Add(this.cmbJobs_001);
            this.FrSetup.Controls.Add(this.cmbSup_001);
            this.FrSetup.Controls.Add(this.cmbGL_000);
            this.FrSetup.Controls.Add(this.cmbCC_000);
            this.FrSetup.Controls.Add(this.cmbJobs_000);
            this.FrSetup.Controls.Add(this.cmbSup_000);
            this.FrSetup.GridDefinition = resources.GetString("FrSetup.GridDefinition");
            this.FrSetup.Location = new System.Drawing.Point(5, 36);
            this.FrSetup.Name = "FrSetup";
            this.FrSetup.Size = new System.Drawing.Size(1144, 656);
            this.FrSetup.TabIndex = 3;
            this.FrSetup.Text = "c1Sizer1";
            // 
            // c1Sizer1
            // 
            this.c1Sizer1.Controls.Add(this.tabControl1);
            this.c1Sizer1.GridDefinition = "98.3402489626556:False:False;\t99.4542974079127:False:False;";
            this.c1Sizer1.Location = new System.Drawing.Point(407, 411);
            this.c1Sizer1.Margin = new System.Windows.Forms.Padding(1);
            this.c1Sizer1.Name = "c1Sizer1";
            this.c1Sizer1.Padding = new System.Windows.Forms.Padding(2);
            this.c1Sizer1.Size = new System.Drawing.Size(733, 241);
            this.c1Sizer1.TabIndex = 49;
            this.c1Sizer1.Text = "c1Sizer1";
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPageLeaveProvisions);
            this.tabControl1.Controls.Add(this.tabPageTimesheets);
            this.tabControl1.Location = new System.Drawing.Point(4, 4);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(725, 234);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPageLeaveProvisions
            // 
            this.tabPageLeaveProvisions.Controls.Add(this.c1Sizer2);
            this.tabPageLeaveProvisions.Location = new System.Drawing.Point(4, 22);
            this.tabPageLeaveProvisions.Name = "tabPageLeaveProvisions";
            this.tabPageLeaveProvisions.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageLeaveProvisions.Size = new System.Drawing.Size(717, 208);
            this.tabPageLeaveProvisions.TabIndex = 0;
            this.tabPageLeaveProvisions.Text = "Leave Provisions";
            this.tabPageLeaveProvisions.UseVisualStyleBackColor = true;
            // 
            // c1Sizer2
            // 
            this.c1Sizer2.Controls.Add(this.TLeave);
            this.c1Sizer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c1Sizer2.GridDefinition = "9.9009900990099:False:False;68.8118811881188:False:False;13.3663366336634:False:False;\t3.23488045007032:False:False;46.6947960618847:False:False;47.8199718706048:False:False;";
            this.c1Sizer2.Location = new System.Drawing.Point(3, 3);
            this.c1Sizer2.Name = "c1Sizer2";
            this.c1Sizer2.Size = new System.Drawing.Size(711, 202);
            this.c1Sizer2.TabIndex = 0;
            this.c1Sizer2.Text = "c1Sizer2";
            // 
            // TLeave
            // 
            this.TLeave.BackColor = System.Drawing.SystemColors.Control;
            this.TLeave.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.TLeave.ExtendRightColumn = true;
            this.TLeave.GroupByCaption = "Drag a column header here to group by that column";
            this.TLeave.Images.Add(((System.Drawing.Image)(resources.GetObject("TLeave.Images"))));
            this.TLeave.Location = new System.Drawing.Point(4, 4);
            this.TLeave.Name = "TLeave";
            this.TLeave.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.TLeave.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.TLeave.PreviewInfo.ZoomFactor = 75D;
            this.TLeave.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("TLeave.PrintInfo.PageSettings")));
            this.TLeave.Size = new System.Drawing.Size(703, 194);
            this.TLeave.TabIndex = 11;
            this.TLeave.UseCompatibleTextRendering = false;
            this.TLeave.VisualStyle = C1.Win.C1TrueDBGrid.VisualStyle.System;
            this.TLeave.AfterColUpdate += new C1.Win.C1TrueDBGrid.ColEventHandler(this.TLeave_AfterColUpdate);
            this.TLeave.BeforeColUpdate += new C1.Win.C1TrueDBGrid.BeforeColUpdateEventHandler(this.TLeave_BeforeColUpdate);
            this.TLeave.ColResize += new C1.Win.C1TrueDBGrid.ColResizeEventHandler(this.TLeave_ColResize);
            this.TLeave.RowColChange += new C1.Win.C1TrueDBGrid.RowColChangeEventHandler(this.TLeave_RowColChange);
            this.TLeave.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TLeave_KeyPress);
            this.TLeave.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TLeave_MouseDown);
            this.TLeave.PropBag = resources.GetString("TLeave.PropBag");
            // 
            // tabPageTimesheets
            // 
            this.tabPageTimesheets.Controls.Add(this.c1Sizer3);
            this.tabPageTimesheets.Location = new System.Drawing.Point(4, 22);
            this.tabPageTimesheets.Name = "tabPageTimesheets";
            this.tabPageTimesheets.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageTimesheets.Size = new System.Drawing.Size(717, 208);
            this.tabPageTimesheets.TabIndex = 1;
            this.tabPageTimesheets.Text = "Timesheets";
            this.tabPageTimesheets.UseVisualStyleBackColor = true;
            // 
            // c1Sizer3
            // 
            this.c1Sizer3.Controls.Add(this.c1TrueDBGridTimesheet);
            this.c1Sizer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c1Sizer3.GridDefinition = "79.2079207920792:False:False;14.8514851485149:False:False;\t91.7018284106892:False:False;6.61040787623066:False:False;";
            this.c1Sizer3.Location = new System.Drawing.Point(3, 3);
            this.c1Sizer3.Name = "c1Sizer3";
            this.c1Sizer3.Size = new System.Drawing.Size(711, 202);
            this.c1Sizer3.TabIndex = 0;
            this.c1Sizer3.Text = "c1Sizer3";
            // 
            // c1TrueDBGridTimesheet
            // 
            this.c1TrueDBGridTimesheet.BackColor = System.Drawing.SystemColors.Control;
            this.c1TrueDBGridTimesheet.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.c1TrueDBGridTimesheet.ExtendRightColumn = true;
            this.c1TrueDBGridTimesheet.GroupByCaption = "Drag a column header here to group by that column";
            this.c1TrueDBGridTimesheet.Images.Add(((System.Drawing.Image)(resources.GetObject("c1TrueDBGridTimesheet.Images"))));
            this.c1TrueDBGridTimesheet.Location = new System.Drawing.Point(4, 4);
            this.c1TrueDBGridTimesheet.Name = "c1TrueDBGridTimesheet";
            this.c1TrueDBGridTimesheet.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.c1TrueDBGridTimesheet.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.c1TrueDBGridTimesheet.PreviewInfo.ZoomFactor = 75D;
            this.c1TrueDBGridTimesheet.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1TrueDBGridTimesheet.PrintInfo.PageSettings")));
            this.c1TrueDBGridTimesheet.Size = new System.Drawing.Size(703, 194);
            this.c1TrueDBGridTimesheet.TabIndex = 0;
            this.c1TrueDBGridTimesheet.UseCompatibleTextRendering = false;
            this.c1TrueDBGridTimesheet.VisualStyle = C1.Win.C1TrueDBGrid.VisualStyle.System;
            this.c1TrueDBGridTimesheet.AfterColUpdate += new C1.Win.C1TrueDBGrid.ColEventHandler(this.c1TrueDBGridTimesheet_AfterColUpdate);
            this.c1TrueDBGridTimesheet.BeforeColUpdate += new C1.Win.C1TrueDBGrid.BeforeColUpdateEventHandler(this.c1TrueDBGridTimesheet_BeforeColUpdate);
            this.c1TrueDBGridTimesheet.ColResize += new C1.Win.C1TrueDBGrid.ColResizeEventHandler(this.c1TrueDBGridTimesheet_ColResize);
            this.c1TrueDBGridTimesheet.MouseDown += new System.Windows.Forms.MouseEventHandler(this.c1TrueDBGridTimesheet_MouseDown);
            this.c1TrueDBGridTimesheet.PropBag = resources.GetString("c1TrueDBGridTimesheet.PropBag");
            // 
            // frmLeaveButtons
            // 
            this.frmLeaveButtons.Controls.Add(this.toolStripLP);
            this.frmLeaveButtons.GridDefinition = "17.5:False:False;60:False:True;2.5:False:False;\t58.75:False:True;2.5:False:True;0.625:False:True;30.625:False:False;";
            this.frmLeaveButtons.Location = new System.Drawing.Point(407, 367);
            this.frmLeaveButtons.Margin = new System.Windows.Forms.Padding(0);
            this.frmLeaveButtons.Name = "frmLeaveButtons";
            this.frmLeaveButtons.Padding = new System.Windows.Forms.Padding(0);
            this.frmLeaveButtons.Size = new System.Drawing.Size(160, 40);
            this.frmLeaveButtons.TabIndex = 48;
            this.frmLeaveButtons.Text = "c1Sizer1";
            // 
            // toolStripLP
            // 
            this.toolStripLP.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.toolStripLP.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripLP.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripLP.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonAddNewLP,
            this.toolStripButtonRefreshLP,
            this.toolStripButtonDelete});
            this.toolStripLP.Location = new System.Drawing.Point(0, 11);
            this.toolStripLP.Name = "toolStripLP";
            this.toolStripLP.Size = new System.Drawing.Size(72, 25);
            this.toolStripLP.TabIndex = 47;
            this.toolStripLP.Text = "toolStrip1";
            // 
            // toolStripButtonAddNewLP
            // 
            this.toolStripButtonAddNewLP.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonAddNewLP.Image = global::SytaNo.Properties.Resources._new;
            this.toolStripButtonAddNewLP.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonAddNewLP.Name = "toolStripButtonAddNewLP";
            this.toolStripButtonAddNewLP.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonAddNewLP.Text = "toolStripButton1";
            this.toolStripButtonAddNewLP.ToolTipText = "Add New";
            this.toolStripButtonAddNewLP.Click += new System.EventHandler(this.toolStripButtonAddNewLP_Click);
            // 
            // toolStripButtonRefreshLP
            // 
            this.toolStripButtonRefreshLP.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonRefreshLP.Image = global::SytaNo.Properties.Resources.refresh;
            this.toolStripButtonRefreshLP.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonRefreshLP.Name = "toolStripButtonRefreshLP";
            this.toolStripButtonRefreshLP.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonRefreshLP.Text = "toolStripButton2";
            this.toolStripButtonRefreshLP.ToolTipText = "Refresh Leave Provisions from KeyPay";
            this.toolStripButtonRefreshLP.Click += new System.EventHandler(this.toolStripButtonRefreshLP_Click);
            // 
            // toolStripButtonDelete
            // 
            this.toolStripButtonDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonDelete.Image = global::SytaNo.Properties.Resources.delete;
            this.toolStripButtonDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonDelete.Name = "toolStripButtonDelete";
            this.toolStripButtonDelete.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonDelete.Text = "toolStripButton3";
            this.toolStripButtonDelete.ToolTipText = "Delete Selected or Current";
            this.toolStripButtonDelete.Click += new System.EventHandler(this.toolStripButtonDelete_Click);
            // 
            // TEmployee
            // 
            this.TEmployee.BackColor = System.Drawing.SystemColors.Control;
            this.TEmployee.BorderColor = System.Drawing.SystemColors.Window;
            this.TEmployee.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.TEmployee.ExtendRightColumn = true;
            this.TEmployee.GroupByCaption = "Drag a column header here to group by that column";
            this.TEmployee.Images.Add(((System.Drawing.Image)(resources.GetObject("TEmployee.Images"))));
            this.TEmployee.Location = new System.Drawing.Point(4, 4);
            this.TEmployee.Name = "TEmployee";
            this.TEmployee.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.TEmployee.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.TEmployee.PreviewInfo.ZoomFactor = 75D;
            this.TEmployee.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("TEmployee.PrintInfo.PageSettings")));
            this.TEmployee.Size = new System.Drawing.Size(399, 648);
            this.TEmployee.TabIndex = 38;
            this.TEmployee.UseCompatibleTextRendering = false;
            this.TEmployee.VisualStyle = C1.Win.C1TrueDBGrid.VisualStyle.System;
            this.TEmployee.AfterColUpdate += new C1.Win.C1TrueDBGrid.ColEventHandler(this.TEmployee_AfterColUpdate);
            this.TEmployee.ColResize += new C1.Win.C1TrueDBGrid.ColResizeEventHandler(this.TEmployee_ColResize);
            this.TEmployee.RowColChange += new C1.Win.C1TrueDBGrid.RowColChangeEventHandler(this.TEmployee_RowColChange);
            this.TEmployee.AfterSort += new C1.Win.C1TrueDBGrid.FilterEventHandler(this.TEmployee_AfterSort);
            this.TEmployee.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TEmployee_MouseDown);
            this.TEmployee.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TEmployee_MouseUp);
            this.TEmployee.PropBag = resources.GetString("TEmployee.PropBag");
            // 
            // lblNameGL_002
            // 
            this.lblNameGL_002.Location = new System.Drawing.Point(695, 330);
            this.lblNameGL_002.Name = "lblNameGL_002";
            this.lblNameGL_002.Size = new System.Drawing.Size(445, 24);
            this.lblNameGL_002.TabIndex = 37;
            this.lblNameGL_002.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblNameGL_002.Visible = false;
            // 
            // lblNameCC_002
            // 
            this.lblNameCC_002.Location = new System.Drawing.Point(695, 302);
            this.lblNameCC_002.Name = "lblNameCC_002";
            this.lblNameCC_002.Size = new System.Drawing.Size(445, 24);
            this.lblNameCC_002.TabIndex = 36;
            this.lblNameCC_002.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblNameCC_002.Visible = false;
            // 
            // lblNameJobs_002
            // 
            this.lblNameJobs_002.Location = new System.Drawing.Point(695, 274);
            this.lblNameJobs_002.Name = "lblNameJobs_002";
            this.lblNameJobs_002.Size = new System.Drawing.Size(445, 24);
            this.lblNameJobs_002.TabIndex = 35;
            this.lblNameJobs_002.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblNameJobs_002.Visible = false;
            // 
            // lblNameGL_001
            // 
            this.lblNameGL_001.Location = new System.Drawing.Point(695, 232);
            this.lblNameGL_001.Name = "lblNameGL_001";
            this.lblNameGL_001.Size = new System.Drawing.Size(445, 24);
            this.lblNameGL_001.TabIndex = 34;
            this.lblNameGL_001.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblNameCC_001
            // 
            this.lblNameCC_001.Location = new System.Drawing.Point(695, 204);
            this.lblNameCC_001.Name = "lblNameCC_001";
            this.lblNameCC_001.Size = new System.Drawing.Size(445, 24);
            this.lblNameCC_001.TabIndex = 33;
            this.lblNameCC_001.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblNameJobs_001
            // 
            this.lblNameJobs_001.Location = new System.Drawing.Point(695, 176);
            this.lblNameJobs_001.Name = "lblNameJobs_001";
            this.lblNameJobs_001.Size = new System.Drawing.Size(445, 24);
            this.lblNameJobs_001.TabIndex = 32;
            this.lblNameJobs_001.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblNameSup_001
            // 
            this.lblNameSup_001.Location = new System.Drawing.Point(695, 148);
            this.lblNameSup_001.Name = "lblNameSup_001";
            this.lblNameSup_001.Size = new System.Drawing.Size(445, 24);
            this.lblNameSup_001.TabIndex = 31;
            this.lblNameSup_001.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblNameGL_000
            // 
            this.lblNameGL_000.Location = new System.Drawing.Point(695, 107);
            this.lblNameGL_000.Name = "lblNameGL_000";
            this.lblNameGL_000.Size = new System.Drawing.Size(445, 24);
            this.lblNameGL_000.TabIndex = 30;
            this.lblNameGL_000.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblNameCC_000
            // 
            this.lblNameCC_000.Location = new System.Drawing.Point(695, 79);
            this.lblNameCC_000.Name = "lblNameCC_000";
            this.lblNameCC_000.Size = new System.Drawing.Size(445, 24);
            this.lblNameCC_000.TabIndex = 29;
            this.lblNameCC_000.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblNameJobs_000
            // 
            this.lblNameJobs_000.Location = new System.Drawing.Point(695, 51);
            this.lblNameJobs_000.Name = "lblNameJobs_000";
            this.lblNameJobs_000.Size = new System.Drawing.Size(445, 24);
            this.lblNameJobs_000.TabIndex = 28;
            this.lblNameJobs_000.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblNameSup_000
            // 
            this.lblNameSup_000.Location = new System.Drawing.Point(695, 23);
            this.lblNameSup_000.Name = "lblNameSup_000";
            this.lblNameSup_000.Size = new System.Drawing.Size(445, 24);
            this.lblNameSup_000.TabIndex = 27;
            this.lblNameSup_000.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblWagesRecoveryGL
            // 
            this.lblWagesRecoveryGL.Location = new System.Drawing.Point(407, 330);
            this.lblWagesRecoveryGL.Name = "lblWagesRecoveryGL";
            this.lblWagesRecoveryGL.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.lblWagesRecoveryGL.Size = new System.Drawing.Size(160, 24);
            this.lblWagesRecoveryGL.TabIndex = 25;
            this.lblWagesRecoveryGL.Text = "Wages Recovery GL";
            this.lblWagesRecoveryGL.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblWagesRecoveryGL.Visible = false;
            // 
            // lblWagesRecoveryCostCentre
            // 
            this.lblWagesRecoveryCostCentre.Location = new System.Drawing.Point(407, 302);
            this.lblWagesRecoveryCostCentre.Name = "lblWagesRecoveryCostCentre";
            this.lblWagesRecoveryCostCentre.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.lblWagesRecoveryCostCentre.Size = new System.Drawing.Size(160, 24);
            this.lblWagesRecoveryCostCentre.TabIndex = 24;
            this.lblWagesRecoveryCostCentre.Text = "Wages Recovery Cost Centre";
            this.lblWagesRecoveryCostCentre.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblWagesRecoveryCostCentre.Visible = false;
            // 
            // lblWagesRecoveryJob
            // 
            this.lblWagesRecoveryJob.Location = new System.Drawing.Point(407, 274);
            this.lblWagesRecoveryJob.Name = "lblWagesRecoveryJob";
            this.lblWagesRecoveryJob.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.lblWagesRecoveryJob.Size = new System.Drawing.Size(160, 24);
            this.lblWagesRecoveryJob.TabIndex = 23;
            this.lblWagesRecoveryJob.Text = "Wages Recovery Job";
            this.lblWagesRecoveryJob.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblWagesRecoveryJob.Visible = false;
            // 
            // lblTaxGL
            // 
            this.lblTaxGL.Location = new System.Drawing.Point(407, 232);
            this.lblTaxGL.Name = "lblTaxGL";
            this.lblTaxGL.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.lblTaxGL.Size = new System.Drawing.Size(160, 24);
            this.lblTaxGL.TabIndex = 22;
            this.lblTaxGL.Text = "Tax GL";
            this.lblTaxGL.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTaxCostCentre
            // 
            this.lblTaxCostCentre.Location = new System.Drawing.Point(407, 204);
            this.lblTaxCostCentre.Name = "lblTaxCostCentre";
            this.lblTaxCostCentre.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.lblTaxCostCentre.Size = new System.Drawing.Size(160, 24);
            this.lblTaxCostCentre.TabIndex = 21;
            this.lblTaxCostCentre.Text = "Tax Cost Centre";
            this.lblTaxCostCentre.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTaxationOfficeJob
            // 
            this.lblTaxationOfficeJob.Location = new System.Drawing.Point(407, 176);
            this.lblTaxationOfficeJob.Name = "lblTaxationOfficeJob";
            this.lblTaxationOfficeJob.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.lblTaxationOfficeJob.Size = new System.Drawing.Size(160, 24);
            this.lblTaxationOfficeJob.TabIndex = 20;
            this.lblTaxationOfficeJob.Text = "Taxation Office Job";
            this.lblTaxationOfficeJob.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTaxSupplier
            // 
            this.lblTaxSupplier.Location = new System.Drawing.Point(407, 148);
            this.lblTaxSupplier.Name = "lblTaxSupplier";
            this.lblTaxSupplier.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.lblTaxSupplier.Size = new System.Drawing.Size(160, 24);
            this.lblTaxSupplier.TabIndex = 19;
            this.lblTaxSupplier.Text = "Tax Supplier";
            this.lblTaxSupplier.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblWagesGL
            // 
            this.lblWagesGL.Location = new System.Drawing.Point(407, 107);
            this.lblWagesGL.Name = "lblWagesGL";
            this.lblWagesGL.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.lblWagesGL.Size = new System.Drawing.Size(160, 24);
            this.lblWagesGL.TabIndex = 18;
            this.lblWagesGL.Text = "Wages GL";
            this.lblWagesGL.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblWagesCostCentre
            // 
            this.lblWagesCostCentre.Location = new System.Drawing.Point(407, 79);
            this.lblWagesCostCentre.Name = "lblWagesCostCentre";
            this.lblWagesCostCentre.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.lblWagesCostCentre.Size = new System.Drawing.Size(160, 24);
            this.lblWagesCostCentre.TabIndex = 17;
            this.lblWagesCostCentre.Text = "Wages Cost Centre";
            this.lblWagesCostCentre.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblWagesJob
            // 
            this.lblWagesJob.Location = new System.Drawing.Point(407, 51);
            this.lblWagesJob.Name = "lblWagesJob";
            this.lblWagesJob.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.lblWagesJob.Size = new System.Drawing.Size(160, 24);
            this.lblWagesJob.TabIndex = 16;
            this.lblWagesJob.Text = "Wages Job";
            this.lblWagesJob.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblWagesSupplier
            // 
            this.lblWagesSupplier.Location = new System.Drawing.Point(407, 23);
            this.lblWagesSupplier.Name = "lblWagesSupplier";
            this.lblWagesSupplier.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.lblWagesSupplier.Size = new System.Drawing.Size(160, 24);
            this.lblWagesSupplier.TabIndex = 15;
            this.lblWagesSupplier.Text = "Wages Supplier";
            this.lblWagesSupplier.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbCC_002
            // 
            this.cmbCC_002.AddItemSeparator = ';';
            this.cmbCC_002.Caption = "";
            this.cmbCC_002.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbCC_002.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbCC_002.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbCC_002.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbCC_002.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbCC_002.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbCC_002.Images"))));
            this.cmbCC_002.Location = new System.Drawing.Point(571, 302);
            this.cmbCC_002.MatchEntryTimeout = ((long)(2000));
            this.cmbCC_002.MaxDropDownItems = ((short)(5));
            this.cmbCC_002.MaxLength = 32767;
            this.cmbCC_002.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbCC_002.Name = "cmbCC_002";
            this.cmbCC_002.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbCC_002.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbCC_002.Size = new System.Drawing.Size(120, 21);
            this.cmbCC_002.TabIndex = 9;
            this.cmbCC_002.Visible = false;
            this.cmbCC_002.Close += new C1.Win.C1List.CloseEventHandler(this.All_C1_Combos_Close);
            this.cmbCC_002.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.All_C1_Combos_KeyPress);
            this.cmbCC_002.Leave += new System.EventHandler(this.All_C1_Combos_Close);
            this.cmbCC_002.PropBag = resources.GetString("cmbCC_002.PropBag");
            // 
            // cmbJobs_002
            // 
            this.cmbJobs_002.AddItemSeparator = ';';
            this.cmbJobs_002.Caption = "";
            this.cmbJobs_002.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbJobs_002.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbJobs_002.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbJobs_002.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbJobs_002.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbJobs_002.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbJobs_002.Images"))));
            this.cmbJobs_002.Location = new System.Drawing.Point(571, 274);
            this.cmbJobs_002.MatchEntryTimeout = ((long)(2000));
            this.cmbJobs_002.MaxDropDownItems = ((short)(5));
            this.cmbJobs_002.MaxLength = 32767;
            this.cmbJobs_002.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbJobs_002.Name = "cmbJobs_002";
            this.cmbJobs_002.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbJobs_002.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbJobs_002.Size = new System.Drawing.Size(120, 21);
            this.cmbJobs_002.TabIndex = 8;
            this.cmbJobs_002.Visible = false;
            this.cmbJobs_002.Close += new C1.Win.C1List.CloseEventHandler(this.All_C1_Combos_Close);
            this.cmbJobs_002.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.All_C1_Combos_KeyPress);
            this.cmbJobs_002.Leave += new System.EventHandler(this.All_C1_Combos_Close);
            this.cmbJobs_002.PropBag = resources.GetString("cmbJobs_002.PropBag");
            // 
            // cmbGL_002
            // 
            this.cmbGL_002.AddItemSeparator = ';';
            this.cmbGL_002.Caption = "";
            this.cmbGL_002.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbGL_002.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbGL_002.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbGL_002.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbGL_002.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbGL_002.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbGL_002.Images"))));
            this.cmbGL_002.Location = new System.Drawing.Point(571, 330);
            this.cmbGL_002.MatchEntryTimeout = ((long)(2000));
            this.cmbGL_002.MaxDropDownItems = ((short)(5));
            this.cmbGL_002.MaxLength = 32767;
            this.cmbGL_002.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbGL_002.Name = "cmbGL_002";
            this.cmbGL_002.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbGL_002.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbGL_002.Size = new System.Drawing.Size(120, 21);
            this.cmbGL_002.TabIndex = 10;
            this.cmbGL_002.Visible = false;
            this.cmbGL_002.Close += new C1.Win.C1List.CloseEventHandler(this.All_C1_Combos_Close);
            this.cmbGL_002.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.All_C1_Combos_KeyPress);
            this.cmbGL_002.Leave += new System.EventHandler(this.All_C1_Combos_Close);
            this.cmbGL_002.PropBag = resources.GetString("cmbGL_002.PropBag");
            // 
            // cmbGL_001
            // 
            this.cmbGL_001.AddItemSeparator = ';';
            this.cmbGL_001.Caption = "";
            this.cmbGL_001.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbGL_001.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbGL_001.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbGL_001.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbGL_001.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbGL_001.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbGL_001.Images"))));
            this.cmbGL_001.Location = new System.Drawing.Point(571, 232);
            this.cmbGL_001.MatchEntryTimeout = ((long)(2000));
            this.cmbGL_001.MaxDropDownItems = ((short)(5));
            this.cmbGL_001.MaxLength = 32767;
            this.cmbGL_001.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbGL_001.Name = "cmbGL_001";
            this.cmbGL_001.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbGL_001.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbGL_001.Size = new System.Drawing.Size(120, 21);
            this.cmbGL_001.TabIndex = 7;
            this.cmbGL_001.Close += new C1.Win.C1List.CloseEventHandler(this.All_C1_Combos_Close);
            this.cmbGL_001.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.All_C1_Combos_KeyPress);
            this.cmbGL_001.Leave += new System.EventHandler(this.All_C1_Combos_Close);
            this.cmbGL_001.PropBag = resources.GetString("cmbGL_001.PropBag");
            // 
            // cmbCC_001
            // 
            this.cmbCC_001.AddItemSeparator = ';';
            this.cmbCC_001.Caption = "";
            this.cmbCC_001.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbCC_001.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbCC_001.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbCC_001.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbCC_001.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbCC_001.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbCC_001.Images"))));
            this.cmbCC_001.Location = new System.Drawing.Point(571, 204);
            this.cmbCC_001.MatchEntryTimeout = ((long)(2000));
            this.cmbCC_001.MaxDropDownItems = ((short)(5));
            this.cmbCC_001.MaxLength = 32767;
            this.cmbCC_001.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbCC_001.Name = "cmbCC_001";
            this.cmbCC_001.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbCC_001.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbCC_001.Size = new System.Drawing.Size(120, 21);
            this.cmbCC_001.TabIndex = 6;
            this.cmbCC_001.Close += new C1.Win.C1List.CloseEventHandler(this.All_C1_Combos_Close);
            this.cmbCC_001.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.All_C1_Combos_KeyPress);
            this.cmbCC_001.Leave += new System.EventHandler(this.All_C1_Combos_Close);
            this.cmbCC_001.PropBag = resources.GetString("cmbCC_001.PropBag");
            // 
            // cmbJobs_001
            // 
            this.cmbJobs_001.AddItemSeparator = ';';
            this.cmbJobs_001.Caption = "";
            this.cmbJobs_001.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbJobs_001.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbJobs_001.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbJobs_001.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbJobs_001.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbJobs_001.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbJobs_001.Images"))));
            this.cmbJobs_001.Location = new System.Drawing.Point(571, 176);
            this.cmbJobs_001.MatchEntryTimeout = ((long)(2000));
            this.cmbJobs_001.MaxDropDownItems = ((short)(5));
            this.cmbJobs_001.MaxLength = 32767;
            this.cmbJobs_001.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbJobs_001.Name = "cmbJobs_001";
            this.cmbJobs_001.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbJobs_001.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbJobs_001.Size = new System.Drawing.Size(120, 21);
            this.cmbJobs_001.TabIndex = 5;
            this.cmbJobs_001.Close += new C1.Win.C1List.CloseEventHandler(this.All_C1_Combos_Close);
            this.cmbJobs_001.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.All_C1_Combos_KeyPress);
            this.cmbJobs_001.Leave += new System.EventHandler(this.All_C1_Combos_Close);
            this.cmbJobs_001.PropBag = resources.GetString("cmbJobs_001.PropBag");
            // 
            // cmbSup_001
            // 
            this.cmbSup_001.AddItemSeparator = ';';
            this.cmbSup_001.Caption = "";
            this.cmbSup_001.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbSup_001.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbSup_001.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbSup_001.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbSup_001.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbSup_001.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbSup_001.Images"))));
            this.cmbSup_001.Location = new System.Drawing.Point(571, 148);
            this.cmbSup_001.MatchEntryTimeout = ((long)(2000));
            this.cmbSup_001.MaxDropDownItems = ((short)(5));
            this.cmbSup_001.MaxLength = 32767;
            this.cmbSup_001.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbSup_001.Name = "cmbSup_001";
            this.cmbSup_001.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbSup_001.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbSup_001.Size = new System.Drawing.Size(120, 21);
            this.cmbSup_001.TabIndex = 4;
            this.cmbSup_001.Close += new C1.Win.C1List.CloseEventHandler(this.All_C1_Combos_Close);
            this.cmbSup_001.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.All_C1_Combos_KeyPress);
            this.cmbSup_001.Leave += new System.EventHandler(this.All_C1_Combos_Close);
            this.cmbSup_001.PropBag = resources.GetString("cmbSup_001.PropBag");
            // 
            // cmbGL_000
            // 
            this.cmbGL_000.AddItemSeparator = ';';
            this.cmbGL_000.Caption = "";
            this.cmbGL_000.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbGL_000.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbGL_000.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbGL_000.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbGL_000.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbGL_000.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbGL_000.Images"))));
            this.cmbGL_000.Location = new System.Drawing.Point(571, 107);
            this.cmbGL_000.MatchEntryTimeout = ((long)(2000));
            this.cmbGL_000.MaxDropDownItems = ((short)(5));
            this.cmbGL_000.MaxLength = 32767;
            this.cmbGL_000.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbGL_000.Name = "cmbGL_000";
            this.cmbGL_000.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbGL_000.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbGL_000.Size = new System.Drawing.Size(120, 21);
            this.cmbGL_000.TabIndex = 3;
            this.cmbGL_000.Close += new C1.Win.C1List.CloseEventHandler(this.All_C1_Combos_Close);
            this.cmbGL_000.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.All_C1_Combos_KeyPress);
            this.cmbGL_000.Leave += new System.EventHandler(this.All_C1_Combos_Close);
            this.cmbGL_000.PropBag = resources.GetString("cmbGL_000.PropBag");
            // 
            // cmbCC_000
            // 
            this.cmbCC_000.AddItemSeparator = ';';
            this.cmbCC_000.Caption = "";
            this.cmbCC_000.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbCC_000.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbCC_000.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbCC_000.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbCC_000.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbCC_000.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbCC_000.Images"))));
            this.cmbCC_000.Location = new System.Drawing.Point(571, 79);
            this.cmbCC_000.MatchEntryTimeout = ((long)(2000));
            this.cmbCC_000.MaxDropDownItems = ((short)(5));
            this.cmbCC_000.MaxLength = 32767;
            this.cmbCC_000.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbCC_000.Name = "cmbCC_000";
            this.cmbCC_000.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbCC_000.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbCC_000.Size = new System.Drawing.Size(120, 21);
            this.cmbCC_000.TabIndex = 2;
            this.cmbCC_000.Close += new C1.Win.C1List.CloseEventHandler(this.All_C1_Combos_Close);
            this.cmbCC_000.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.All_C1_Combos_KeyPress);
            this.cmbCC_000.Leave += new System.EventHandler(this.All_C1_Combos_Close);
            this.cmbCC_000.PropBag = resources.GetString("cmbCC_000.PropBag");
            // 
            // cmbJobs_000
            // 
            this.cmbJobs_000.AddItemSeparator = ';';
            this.cmbJobs_000.Caption = "";
            this.cmbJobs_000.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbJobs_000.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbJobs_000.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbJobs_000.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbJobs_000.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbJobs_000.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbJobs_000.Images"))));
            this.cmbJobs_000.Location = new System.Drawing.Point(571, 51);
            this.cmbJobs_000.MatchEntryTimeout = ((long)(2000));
            this.cmbJobs_000.MaxDropDownItems = ((short)(5));
            this.cmbJobs_000.MaxLength = 32767;
            this.cmbJobs_000.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbJobs_000.Name = "cmbJobs_000";
            this.cmbJobs_000.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbJobs_000.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbJobs_000.Size = new System.Drawing.Size(120, 21);
            this.cmbJobs_000.TabIndex = 1;
            this.cmbJobs_000.Close += new C1.Win.C1List.CloseEventHandler(this.All_C1_Combos_Close);
            this.cmbJobs_000.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.All_C1_Combos_KeyPress);
            this.cmbJobs_000.Leave += new System.EventHandler(this.All_C1_Combos_Close);
            this.cmbJobs_000.PropBag = resources.GetString("cmbJobs_000.PropBag");
            // 
            // cmbSup_000
            // 
            this.cmbSup_000.AddItemSeparator = ';';
            this.cmbSup_000.Caption = "";
            this.cmbSup_000.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbSup_000.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbSup_000.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbSup_000.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbSup_000.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbSup_000.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbSup_000.Images"))));
            this.cmbSup_000.Location = new System.Drawing.Point(571, 23);
            this.cmbSup_000.MatchEntryTimeout = ((long)(2000));
            this.cmbSup_000.MaxDropDownItems = ((short)(5));
            this.cmbSup_000.MaxLength = 32767;
            this.cmbSup_000.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbSup_000.Name = "cmbSup_000";
            this.cmbSup_000.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbSup_000.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbSup_000.Size = new System.Drawing.Size(120, 21);
            this.cmbSup_000.TabIndex = 0;
            this.cmbSup_000.Close += new C1.Win.C1List.CloseEventHandler(this.All_C1_Combos_Close);
            this.cmbSup_000.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.All_C1_Combos_KeyPress);
            this.cmbSup_000.Leave += new System.EventHandler(this.All_C1_Combos_Close);
            this.cmbSup_000.PropBag = resources.GetString("cmbSup_000.PropBag");
            // 
            // tdLeaveCC
            // 
            this.tdLeaveCC.AllowColMove = true;
            this.tdLeaveCC.AllowColSelect = true;
            this.tdLeaveCC.AllowRowSizing = C1.Win.C1TrueDBGrid.RowSizingEnum.AllRows;
            this.tdLeaveCC.AlternatingRows = false;
            this.tdLeaveCC.CaptionStyle = style1;
            this.tdLeaveCC.ColumnCaptionHeight = 17;
            this.tdLeaveCC.ColumnFooterHeight = 17;
            this.tdLeaveCC.ColumnSelectorStyle = style2;
            this.tdLeaveCC.EvenRowStyle = style3;
            this.tdLeaveCC.FetchRowStyles = false;
            this.tdLeaveCC.FooterStyle = style4;
            this.tdLeaveCC.HeadingStyle = style5;
            this.tdLeaveCC.HighLightRowStyle = style6;
            this.tdLeaveCC.Images.Add(((System.Drawing.Image)(resources.GetObject("tdLeaveCC.Images"))));
            this.tdLeaveCC.Location = new System.Drawing.Point(13, 397);
            this.tdLeaveCC.Name = "tdLeaveCC";
            this.tdLeaveCC.OddRowStyle = style7;
            this.tdLeaveCC.RecordSelectorStyle = style8;
            this.tdLeaveCC.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.tdLeaveCC.RowDivider.Style = C1.Win.C1TrueDBGrid.LineStyleEnum.Single;
            this.tdLeaveCC.RowSelectorStyle = style9;
            this.tdLeaveCC.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.tdLeaveCC.ScrollTips = false;
            this.tdLeaveCC.Size = new System.Drawing.Size(74, 87);
            this.tdLeaveCC.Style = style10;
            this.tdLeaveCC.TabIndex = 46;
            this.tdLeaveCC.UseCompatibleTextRendering = false;
            this.tdLeaveCC.Visible = false;
            this.tdLeaveCC.PropBag = resources.GetString("tdLeaveCC.PropBag");
            // 
            // tdLeaveJob
            // 
            this.tdLeaveJob.AllowColMove = true;
            this.tdLeaveJob.AllowColSelect = true;
            this.tdLeaveJob.AllowRowSizing = C1.Win.C1TrueDBGrid.RowSizingEnum.AllRows;
            this.tdLeaveJob.AlternatingRows = false;
            this.tdLeaveJob.CaptionStyle = style11;
            this.tdLeaveJob.ColumnCaptionHeight = 17;
            this.tdLeaveJob.ColumnFooterHeight = 17;
            this.tdLeaveJob.ColumnSelectorStyle = style12;
            this.tdLeaveJob.EvenRowStyle = style13;
            this.tdLeaveJob.FetchRowStyles = false;
            this.tdLeaveJob.FooterStyle = style14;
            this.tdLeaveJob.HeadingStyle = style15;
            this.tdLeaveJob.HighLightRowStyle = style16;
            this.tdLeaveJob.Images.Add(((System.Drawing.Image)(resources.GetObject("tdLeaveJob.Images"))));
            this.tdLeaveJob.Location = new System.Drawing.Point(13, 105);
            this.tdLeaveJob.Name = "tdLeaveJob";
            this.tdLeaveJob.OddRowStyle = style17;
            this.tdLeaveJob.RecordSelectorStyle = style18;
            this.tdLeaveJob.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.tdLeaveJob.RowDivider.Style = C1.Win.C1TrueDBGrid.LineStyleEnum.Single;
            this.tdLeaveJob.RowSelectorStyle = style19;
            this.tdLeaveJob.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.tdLeaveJob.ScrollTips = false;
            this.tdLeaveJob.Size = new System.Drawing.Size(75, 101);
            this.tdLeaveJob.Style = style20;
            this.tdLeaveJob.TabIndex = 45;
            this.tdLeaveJob.UseCompatibleTextRendering = false;
            this.tdLeaveJob.Visible = false;
            this.tdLeaveJob.PropBag = resources.GetString("tdLeaveJob.PropBag");
            // 
            // tdLeaveProvGL
            // 
            this.tdLeaveProvGL.AllowColMove = true;
            this.tdLeaveProvGL.AllowColSelect = true;
            this.tdLeaveProvGL.AllowRowSizing = C1.Win.C1TrueDBGrid.RowSizingEnum.AllRows;
            this.tdLeaveProvGL.AlternatingRows = false;
            this.tdLeaveProvGL.CaptionStyle = style21;
            this.tdLeaveProvGL.ColumnCaptionHeight = 17;
            this.tdLeaveProvGL.ColumnFooterHeight = 17;
            this.tdLeaveProvGL.ColumnSelectorStyle = style22;
            this.tdLeaveProvGL.EvenRowStyle = style23;
            this.tdLeaveProvGL.FetchRowStyles = false;
            this.tdLeaveProvGL.FooterStyle = style24;
            this.tdLeaveProvGL.HeadingStyle = style25;
            this.tdLeaveProvGL.HighLightRowStyle = style26;
            this.tdLeaveProvGL.Images.Add(((System.Drawing.Image)(resources.GetObject("tdLeaveProvGL.Images"))));
            this.tdLeaveProvGL.Location = new System.Drawing.Point(13, 304);
            this.tdLeaveProvGL.Name = "tdLeaveProvGL";
            this.tdLeaveProvGL.OddRowStyle = style27;
            this.tdLeaveProvGL.RecordSelectorStyle = style28;
            this.tdLeaveProvGL.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.tdLeaveProvGL.RowDivider.Style = C1.Win.C1TrueDBGrid.LineStyleEnum.Single;
            this.tdLeaveProvGL.RowSelectorStyle = style29;
            this.tdLeaveProvGL.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.tdLeaveProvGL.ScrollTips = false;
            this.tdLeaveProvGL.Size = new System.Drawing.Size(74, 87);
            this.tdLeaveProvGL.Style = style30;
            this.tdLeaveProvGL.TabIndex = 44;
            this.tdLeaveProvGL.UseCompatibleTextRendering = false;
            this.tdLeaveProvGL.Visible = false;
            this.tdLeaveProvGL.PropBag = resources.GetString("tdLeaveProvGL.PropBag");
            // 
            // tdLeaveExpGL
            // 
            this.tdLeaveExpGL.AllowColMove = true;
            this.tdLeaveExpGL.AllowColSelect = true;
            this.tdLeaveExpGL.AllowRowSizing = C1.Win.C1TrueDBGrid.RowSizingEnum.AllRows;
            this.tdLeaveExpGL.AlternatingRows = false;
            this.tdLeaveExpGL.CaptionStyle = style31;
            this.tdLeaveExpGL.ColumnCaptionHeight = 17;
            this.tdLeaveExpGL.ColumnFooterHeight = 17;
            this.tdLeaveExpGL.ColumnSelectorStyle = style32;
            this.tdLeaveExpGL.EvenRowStyle = style33;
            this.tdLeaveExpGL.FetchRowStyles = false;
            this.tdLeaveExpGL.FooterStyle = style34;
            this.tdLeaveExpGL.HeadingStyle = style35;
            this.tdLeaveExpGL.HighLightRowStyle = style36;
            this.tdLeaveExpGL.Images.Add(((System.Drawing.Image)(resources.GetObject("tdLeaveExpGL.Images"))));
            this.tdLeaveExpGL.Location = new System.Drawing.Point(12, 213);
            this.tdLeaveExpGL.Name = "tdLeaveExpGL";
            this.tdLeaveExpGL.OddRowStyle = style37;
            this.tdLeaveExpGL.RecordSelectorStyle = style38;
            this.tdLeaveExpGL.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.tdLeaveExpGL.RowDivider.Style = C1.Win.C1TrueDBGrid.LineStyleEnum.Single;
            this.tdLeaveExpGL.RowSelectorStyle = style39;
            this.tdLeaveExpGL.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.tdLeaveExpGL.ScrollTips = false;
            this.tdLeaveExpGL.Size = new System.Drawing.Size(75, 87);
            this.tdLeaveExpGL.Style = style40;
            this.tdLeaveExpGL.TabIndex = 43;
            this.tdLeaveExpGL.UseCompatibleTextRendering = false;
            this.tdLeaveExpGL.Visible = false;
            this.tdLeaveExpGL.PropBag = resources.GetString("tdLeaveExpGL.PropBag");
            // 
            // c1SizerProgressBar
            // 
            this.c1SizerProgressBar.Controls.Add(this.labelProgressBar);
            this.c1SizerProgressBar.GridDefinition = "65.2173913043478:False:False;\t98.8439306358381:False:False;";
            this.c1SizerProgressBar.Location = new System.Drawing.Point(57, 5);
            this.c1SizerProgressBar.Name = "c1SizerProgressBar";
            this.c1SizerProgressBar.Size = new System.Drawing.Size(692, 23);
            this.c1SizerProgressBar.TabIndex = 47;
            this.c1SizerProgressBar.Text = "c1SizerProgressBar";
            // 
            // labelProgressBar
            // 
            this.labelProgressBar.AutoSize = true;
            this.labelProgressBar.Location = new System.Drawing.Point(3, 2);
            this.labelProgressBar.Name = "labelProgressBar";
            this.labelProgressBar.Size = new System.Drawing.Size(35, 13);
            this.labelProgressBar.TabIndex = 0;
            this.labelProgressBar.Text = "label1";
            // 
            // frmEmployeeDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1152, 694);
            this.Controls.Add(this.c1SizerProgressBar);
            this.Controls.Add(this.FrSetup);
            this.Controls.Add(this.tdLeaveJob);
            this.Controls.Add(this.mba1);
            this.Controls.Add(this.tdLeaveCC);
            this.Controls.Add(this.tdLeaveExpGL);
            this.Controls.Add(this.tdLeaveProvGL);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmEmployeeDetails";
            this.Text = "Employee Settings ";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmEmployeeDetails_FormClosing);
            this.Load += new System.EventHandler(this.frmEmployeeDetails_Load);
            this.mba1.ResumeLayout(false);
            this.mba1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FrSetup)).EndInit();
            this.FrSetup.ResumeLayout(false);
            this.FrSetup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1Sizer1)).EndInit();
            this.c1Sizer1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPageLeaveProvisions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1Sizer2)).EndInit();
            this.c1Sizer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TLeave)).EndInit();
            this.tabPageTimesheets.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1Sizer3)).EndInit();
            this.c1Sizer3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGridTimesheet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.frmLeaveButtons)).EndInit();
            this.frmLeaveButtons.ResumeLayout(false);
            this.frmLeaveButtons.PerformLayout();
            this.toolStripLP.ResumeLayout(false);
            this.toolStripLP.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TEmployee)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCC_002)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbJobs_002)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbGL_002)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbGL_001)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCC_001)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbJobs_001)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSup_001)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbGL_000)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCC_000)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbJobs_000)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSup_000)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tdLeaveCC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tdLeaveJob)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tdLeaveProvGL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tdLeaveExpGL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1SizerProgressBar)).EndInit();
            this.c1SizerProgressBar.ResumeLayout(false);
            this.c1SizerProgressBar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
