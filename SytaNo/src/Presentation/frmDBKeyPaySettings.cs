/*
 * Reads and edits the payroll setup held in a single pay options row and in PaySetup rows, and
 * lays it out on setup and superannuation tabs. The Load handler fixes the order of work: it
 * builds the combo helper and the data handlers, fills the setup combos, then the super controls,
 * then styles and builds the three grids. Get methods copy stored values into controls, and save
 * methods copy them back and push the changes to the database. Closing any C1 combo checks its
 * text against its list and may put back the stored default. Choosing a job reloads the matching
 * cost-centre list, filtered by that job.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using C1.Win.C1Sizer;
using C1.Win.C1TrueDBGrid;
using C1.Win.C1Input;
using SytaNo.Helpers;

#region Datawindow Support

using Lanvitro.Common;
using C1.Win.C1List;



#endregion

namespace SytaNo.Presentation
{
    public partial class frmDBKeyPaySettings : System.Windows.Forms.Form
    {
        #region Properties

        private string msUserId;
        public string UserId
        {
            get { return msUserId; }
            set { msUserId = value; }
        }

        private int miCompanyNumber;
        public int CompanyNumber
        {
            get { return miCompanyNumber; }
            set { miCompanyNumber = value; }
        }

        /// <summary>
        /// Set from the KeyPayBusID column when exactly one pay options row exists, otherwise 0.
        /// SaveSetupDataToDB does not write it back.
        /// </summary>
        private int miBusinessId;
        public int BusinessId
        {
            get { return miBusinessId; }
            set { miBusinessId = value; }
        }

        #endregion

        /// <summary>
        /// Shared permission flags; WriteSecurityLog reads one entry of UserPermissionsFlag to
        /// decide whether to log.
        /// </summary>
        UserPermissions uPermission = UserPermissions.Instance;

        #region Data Binders

        CsDataBinder mTDedDataBinder;
        CsDataBinder mTEmpLiabDataBinder;
        CsDataBinder mTSuperDataBinder;
        CsDataBinder mTdSuperGLDataBinder;
        CsDataBinder mTdSuperJobDataBinder;
        CsDataBinder mTdSuperSupDataBinder;
        CsDataBinder mTdSuperCCDataBinder;
        CsDataBinder mTdDedGLDataBinder;
        CsDataBinder mTdDedJobDataBinder;
        CsDataBinder mTdDedSupDataBinder;
        CsDataBinder mTdDedCCDataBinder;
        CsDataBinder mTdEmpLiabGLDataBinder;
        CsDataBinder mTdEmpLiabJobDataBinder;
        CsDataBinder mTdEmpLiabSupDataBinder;
        CsDataBinder mTdEmpLiabCCDataBinder;

        /// <summary>
        /// Captured in Load as the size of a FrSetup grid row, before SetFrRecoverySizes runs.
        /// </summary>
        int iFrRecoverySize;

        #endregion Data Binders

        #region Controls

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage1;
        private C1.Win.C1Sizer.C1Sizer FrSetup;
        private System.Windows.Forms.TabControl tabSettings;
        private C1.Win.C1Sizer.C1Sizer frDeductions;
        private C1.Win.C1Sizer.C1Sizer FrSuperanuation;
        private System.Windows.Forms.Label lblNameGL_001;
        private System.Windows.Forms.Label lblNameCC_001;
        private System.Windows.Forms.Label lblNameJobs_001;
        private System.Windows.Forms.Label lblNameSup_001;
        private System.Windows.Forms.Label lblNameGL_000;
        private System.Windows.Forms.Label lblNameCC_000;
        private System.Windows.Forms.Label lblNameJobs_000;
        private System.Windows.Forms.Label lblNameSup_000;
        private System.Windows.Forms.Label lblNameBank;
        private System.Windows.Forms.Label lblTaxGL;
        private System.Windows.Forms.Label lblTaxCostCentre;
        private System.Windows.Forms.Label lblTaxationOfficeJob;
        private System.Windows.Forms.Label lblTaxSupplier;
        private System.Windows.Forms.Label lblWagesGL;
        private System.Windows.Forms.Label lblWagesCostCentre;
        private System.Windows.Forms.Label lblWagesJob;
        private System.Windows.Forms.Label lblWagesSupplier;
        private System.Windows.Forms.Label lblBank;
        private System.Windows.Forms.Label lblCompanyBranch;
        private System.Windows.Forms.Label lblKeyPayBusinessID;
        private C1.Win.C1List.C1Combo cmbGL_001;
        private C1.Win.C1List.C1Combo cmbCC_001;
        private C1.Win.C1List.C1Combo cmbJobs_001;
        private C1.Win.C1List.C1Combo cmbSup_001;
        private C1.Win.C1List.C1Combo cmbGL_000;
        private C1.Win.C1List.C1Combo cmbCC_000;
        private C1.Win.C1List.C1Combo cmbSup_000;
        private C1.Win.C1List.C1Combo cmbBank;
        private System.Windows.Forms.ToolStrip mainToolStrip;
        private System.Windows.Forms.ToolStripButton btnExit;
        private C1.Win.C1Input.C1NumericEdit TDBKeyPayBusiness;
        private C1.Win.C1Input.C1NumericEdit TDBCoyBranch;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid TEmpLiab;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid TDed;
        private System.Windows.Forms.Label lblEmployerLiab;
        private System.Windows.Forms.Label lblPlusDays;
        private System.Windows.Forms.Label lblQuaterEnding;
        private System.Windows.Forms.Label lblMonthly;
        private System.Windows.Forms.Label lblFortnightly;
        private System.Windows.Forms.Label lblWeekly;
        private System.Windows.Forms.Label lblDue;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid TSuper;
        private C1.Win.C1Input.C1NumericEdit tdbDays_002;
        private C1.Win.C1Input.C1NumericEdit tdbDays_001;
        private C1.Win.C1Input.C1NumericEdit tdbDays_000;
        private System.Windows.Forms.ComboBox cmbQtrEnding;
        private System.Windows.Forms.ComboBox cmbSuperPrd_002;
        private C1.Win.C1List.C1Combo cmbJobs_000;
        private System.Windows.Forms.ComboBox cmbSuperPrd_001;
        private System.Windows.Forms.ComboBox cmbSuperPrd_000;
        private C1.Win.C1Sizer.C1Sizer frmSuperButtons;
        private C1.Win.C1Sizer.C1Sizer FrEmpLiabs;
        private C1.Win.C1Sizer.C1Sizer frBtnDeductions;
        private System.Windows.Forms.Label label1;
        private C1.Win.C1TrueDBGrid.C1TrueDBDropdown tdSuperGL;
        private C1.Win.C1TrueDBGrid.C1TrueDBDropdown tdSuperCC;
        private C1.Win.C1TrueDBGrid.C1TrueDBDropdown tdSuperJob;
        private C1.Win.C1TrueDBGrid.C1TrueDBDropdown tdSuperSup;
        private C1.Win.C1TrueDBGrid.C1TrueDBDropdown tdDedCC;
        private C1.Win.C1TrueDBGrid.C1TrueDBDropdown tdDedSup;
        private C1.Win.C1TrueDBGrid.C1TrueDBDropdown tdDedJob;
        private C1.Win.C1TrueDBGrid.C1TrueDBDropdown tdDedGL;
        private C1.Win.C1TrueDBGrid.C1TrueDBDropdown tdEmpLiabCC;
        private C1.Win.C1TrueDBGrid.C1TrueDBDropdown tdEmpLiabSup;
        private C1.Win.C1TrueDBGrid.C1TrueDBDropdown tdEmpLiabJob;
        private C1.Win.C1TrueDBGrid.C1TrueDBDropdown tdEmpLiabGL;
        private System.Windows.Forms.ToolStrip toolStripDeductions;
        private System.Windows.Forms.ToolStripButton toolStripButtonRefreshDeduction;
        private System.Windows.Forms.ToolStrip toolStripEl;
        private System.Windows.Forms.ToolStripButton toolStripButtonRefreshEL;
        private System.Windows.Forms.ToolStrip toolStripUpdateSuperannuation;
        private System.Windows.Forms.ToolStripButton toolStripButtonNew;
        private System.Windows.Forms.ToolStripButton toolStripButtonRefresh;
        private System.Windows.Forms.ToolStripButton toolStripButtonDelete;
        private C1.Win.C1Sizer.C1Sizer c1Sizer1;
        private System.Windows.Forms.Button buttonCheckBID;
        private System.Windows.Forms.Label labelBName;
        private C1.Win.C1Sizer.C1Sizer c1Sizer2;
        private System.Windows.Forms.Label labelProgress;
        private C1.Win.C1Sizer.C1Sizer FrRecovery;
        private System.Windows.Forms.Label lblWagesRecoveryJob;
        private C1.Win.C1List.C1Combo cmbJobs_002;
        private C1.Win.C1List.C1Combo cmbCC_002;
        private System.Windows.Forms.Label lblWagesRecoveryCostCentre;
        private System.Windows.Forms.Label lblNameGL_002;
        private System.Windows.Forms.Label lblWagesRecoveryGL;
        private System.Windows.Forms.Label lblNameCC_002;
        private System.Windows.Forms.Label lblNameJobs_002;
        private C1.Win.C1List.C1Combo cmbGL_002;
        private System.Windows.Forms.ToolStripButton toolStripButtonEditEmployee;
        private System.Windows.Forms.Button btnSaveBID;
        private System.Windows.Forms.CheckBox checkBoxPostTimesheet;
        private System.Windows.Forms.CheckBox checkBoxConsolidateTimesheets;

        #endregion Controls

        #region Default Instance
        public frmDBKeyPaySettings()
        {
            InitializeComponent();
            // Each of the four tool strips gets its own renderer instance from the same override
            // class.
            toolStripDeductions.Renderer = new OverrideControls.ToolStripOverride();
            toolStripEl.Renderer = new OverrideControls.ToolStripOverride();
            toolStripUpdateSuperannuation.Renderer = new OverrideControls.ToolStripOverride();
            mainToolStrip.Renderer = new OverrideControls.ToolStripOverride();
            // Clears the business-name label, so nothing shows until a value is put there.
            labelBName.Text = "";
            labelProgress.ForeColor = System.Drawing.Color.Red;
        }
        #endregion Default Instance

        #region Function Keys

        /// <summary>
        /// Handles F1 before any child control can see it, so help opens whichever control has
        /// focus.
        /// </summary>
        protected override Boolean ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.F1)
            {
                String vsHelpId = "90170";
                // The help file is looked up in a Help folder under the application's startup path
                // and opened at the given topic id. Returning true marks the key as handled, so it
                // never reaches the form's controls.
                Help.ShowHelp(this, Application.StartupPath + "\\Help\\DBW32.chm", HelpNavigator.TopicId, vsHelpId);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        #endregion Function Keys

        #region WriteSecurityLog
        /// <summary>
        /// Adds a security log entry only when the permission flag is set. It returns true on both
        /// paths, and Load ignores the result.
        /// </summary>
        Boolean WriteSecurityLog()
        {
            if (uPermission.UserPermissionsFlag[56])
            {
                UpdateSecurityLog clsSecurLog = new UpdateSecurityLog(msUserId, miCompanyNumber);
                clsSecurLog.AddNewSecurityLog(4409, "", DateTime.Now);
            }
            return true;
        }
        #endregion WriteSecurityLog

        #region ToolStrip
        /// <summary>
        /// Only the btnExit item is acted on; a click on any other item name falls through the
        /// switch and does nothing.
        /// </summary>
        private void mba1_ItemClicked(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
        {
            string sItemName;
            sItemName = e.ClickedItem.Name;
            switch (sItemName)
            {
                case "btnExit":
                    {
                        this.Close();
                        break;
                    }
            }
        }
        #endregion ToolStrip

        #region Load Form

        private void frmDBKeyPaySettings_Load(object sender, System.EventArgs e)
        {
            // Holds 50 entries, all zero because the array is newly allocated, and is passed
            // straight to InitialiseForm together with the user and company.
            double[] dSplitRatio = new double[50];

            csFormMethods.InitialiseForm(this, dSplitRatio, msUserId, miCompanyNumber);

            // The save-ID button starts disabled, while both the business ID and the branch number
            // inputs stay editable.
            btnSaveBID.Enabled = false;
            TDBKeyPayBusiness.Enabled = true;
            TDBCoyBranch.Enabled = true;
            
            // The helper is rebuilt on every load for the current UserId and CompanyNumber, so
            // these properties must be set before the form is shown.
            if (mObjComboHelper != null)
            {
                mObjComboHelper = null;
            }
            mObjComboHelper = new C1CombosHelper(UserId, CompanyNumber);

            if (mPayOptionDataHandler != null)
            {
                mPayOptionDataHandler = null;
            }
           
            // The map from combo names to PaySetup column names must be in place before any combo
            // closes, because All_C1_Combos_Close looks combos up in it to restore defaults.
            mDictComboFieldNames = C1CombosHelper.DictionaryComboNamesFieldNames;
            // Must run before InitSetupPageControls and InitSuperPageControls, since both read
            // mPayOptionDataHandler through GetSetupDataFromDB and GetSuperDueFields.
            InitPayOptionDataHandler();

            InitPaySetupDataHandlerForDefaults();

            // Runs before InitSuperPageControls. GetSuperDueFields later overwrites TDBCoyBranch
            // with its own reading of CoyBranch, so the super-page value is the one left on
            // screen.
            InitSetupPageControls();

            InitSuperPageControls();

            // Grid styles are applied before the grids are built, and each grid is passed by ref
            // so the helper works on the form's own field.
            mObjComboHelper.InitC1TrueDBGridStyles(ref TDed);
            mObjComboHelper.InitC1TrueDBGridStyles(ref TSuper);
            mObjComboHelper.InitC1TrueDBGridStyles(ref TEmpLiab);

            InitSuperGrid();
            InitDeductionGrid();
            InitEmployerLiabGrid();

            //collapse Wage recovery to min
            iFrRecoverySize = FrSetup.Grid.Rows[FrSetup.Grid.Rows.Count - 4].Size;
            // The size is read from the fourth row counted from the end of FrSetup's grid. For
            // example, with 10 rows the index is 6. It is taken before SetFrRecoverySizes is
            // called.
            SetFrRecoverySizes();

            // The log entry is written last, after every control has been filled.
            WriteSecurityLog();
        }

        /// <summary>
        /// Holds the pay options data. Every get and save method on this form reads or writes only
        /// its first row.
        /// </summary>
        DataHandler mPayOptionDataHandler;
        DataHandler mPaySetupDataHandler;
        /// <summary>
        /// Combo name to PaySetup column name, copied from C1CombosHelper during Load.
        /// </summary>
        Dictionary<string, string> mDictComboFieldNames;
        C1CombosHelper mObjComboHelper;

        #region Pay Options and PaySetup Data

        /// <summary>
        /// Loads every PaySetup row whose TypeID is the Setup or the Super value, for all EmpIDs,
        /// into mPaySetupDataHandler. Setup-page fields not held in pay options are read from and
        /// saved to this data.
        /// </summary>
        void InitPaySetupDataHandlerForDefaults()
        {
            int iTypeId_Setup = (int)PayOptions.Setup; // 1
            int iTypeId_Super = (int)PayOptions.Super; // 2
            string sSql = "Select * FROM PaySetup " +
                            " WHERE TypeID = " + iTypeId_Setup.ToString() +
                            " OR TypeID = " + iTypeId_Super.ToString();
            mPaySetupDataHandler = new DataHandler(DatabaseTypeEnum.DATA_ACCESS, UserId, CompanyNumber, sSql, true);
        }

        #endregion Pay Options and PaySetup Data

        #region SetupPageFunctions

        /// <summary>
        /// Does nothing at all if the combo helper has not been created yet. Only direct children
        /// of FrSetup and FrRecovery are visited, and only controls whose exact type is C1Combo, so
        /// subclasses are skipped.
        /// </summary>
        void InitSetupPageControls()
        {
            if (mObjComboHelper != null)
            {
                foreach (Control ctr in FrSetup.Controls)
                {
                    if (ctr.GetType() == typeof(C1Combo))
                    {
                        C1Combo cbo = (C1Combo)ctr;
                        mObjComboHelper.C1ComboClear(ref cbo);

                        // The cost-centre combos are cleared but not loaded here. AlignComboJobs
                        // loads them further down, filtered by the text of the matching job combo,
                        // so loading them unfiltered would be wasted work.
                        if (cbo.Name == "cmbCC_000" || cbo.Name == "cmbCC_001")
                        {
                            continue;
                        }

                        mObjComboHelper.C1ComboLoadPaySetupData(ref cbo, "");
                        mObjComboHelper.C1ComboSetDropdownStyles(ref cbo);
                    }
                }

                // FrRecovery is handled the same way, but it has only one cost-centre combo,
                // cmbCC_002, to skip.
                foreach (Control ctr in FrRecovery.Controls)
                {
                    if (ctr.GetType() == typeof(C1Combo))
                    {
                        C1Combo cbo = (C1Combo)ctr;
                        mObjComboHelper.C1ComboClear(ref cbo);

                        if (cbo.Name == "cmbCC_002")
                        {
                            continue;
                        }                       

                        mObjComboHelper.C1ComboLoadPaySetupData(ref cbo, "");
                        mObjComboHelper.C1ComboSetDropdownStyles(ref cbo);
                    }
                }

                // Stored values must be in place before the job alignment, because AlignComboJobs
                // uses each job combo's current text as the cost-centre filter.
                GetSetupDataFromDB();
                // The suffixes pair each job combo with the cost-centre combo of the same number:
                // 000 with 000, 001 with 001, 002 with 002.
                AlignComboJobs(cmbJobs_000);
                AlignComboJobs(cmbJobs_001);
                AlignComboJobs(cmbJobs_002);

                //We'll do the align manually for the first time loaded
                foreach (Control ctr in FrSetup.Controls)
                {
                    if (ctr.GetType() == typeof(C1Combo))
                    {
                        C1Combo cbo = (C1Combo)ctr;
                        GetC1ComboAlignName(cbo);
                    }
                }

                foreach (Control ctr in FrRecovery.Controls)
                {
                    if (ctr.GetType() == typeof(C1Combo))
                    {
                        C1Combo cbo = (C1Combo)ctr;
                        GetC1ComboAlignName(cbo);
                    }
                }
                // Called last, once every combo has been loaded and its name label filled.
                InitWagesRecoveryCombos();
            }
        }

        /// <summary>
        /// Seeds each period combo with its three choices and each days field with the default of
        /// 21, then lets GetSuperDueFields replace them with stored values. The items must exist
        /// before that call, because it sets SelectedIndex on them.
        /// </summary>
        void InitSuperPageControls()
        {
            tdbDays_000.Value = PAYDAYS_OF_WEEKEQUIV;
            InitSuperPeriodCombo(cmbSuperPrd_000);

            tdbDays_001.Value = PAYDAYS_OF_WEEKEQUIV;
            InitSuperPeriodCombo(cmbSuperPrd_001);

            tdbDays_002.Value = PAYDAYS_OF_WEEKEQUIV;
            InitSuperPeriodCombo(cmbSuperPrd_002);

            // The stored QtrEnding value is the index into this list, so index 0 means the first
            // entry. Reordering these items would change what existing stored values mean.
            cmbQtrEnding.Items.Add("Mar, Jun, Sep, Dec");
            cmbQtrEnding.Items.Add("Jan, Apr, Jul, Oct");
            cmbQtrEnding.Items.Add("Feb, May, Aug, Nov");
            cmbQtrEnding.SelectedIndex = 0;

            GetSuperDueFields();


        }

        /// <summary>
        /// Fills one period combo with three choices and selects the first. SuperPayPeriodW, F and
        /// M are stored as these indexes: 0 for the first item, 1 for the second, 2 for the third.
        /// </summary>
        void InitSuperPeriodCombo(ComboBox pCombo)
        {
            pCombo.Items.Add("End of quarter");
            pCombo.Items.Add("End of month");
            pCombo.Items.Add("Pay date");
            pCombo.SelectedIndex = 0;
        }

        /// <summary>
        /// KPay Business ID, Branch Number, Bank Number and timesheet options get queried from the pay options data
        /// </summary>
        void GetSetupDataFromDB()
        {
            // Stored values are used only when the data set holds exactly one row. Zero rows, or
            // two and more, take the else branch, which shows zeros.
            if (mPayOptionDataHandler.IsValidDataSet() && mPayOptionDataHandler.DataRowCount == 1)
            {
                DataRow dr = mPayOptionDataHandler.DataRows[0];

                BusinessId = DataMethods.GetInteger(dr, "KeyPayBusID");
                TDBKeyPayBusiness.Text = BusinessId.ToString();
                TDBCoyBranch.Text = DataMethods.GetInteger(dr, "CoyBranch").ToString();
                cmbBank.Text = DataMethods.GetInteger(dr, "BankNumber").ToString();
                // The assignment sets the checkbox and also serves as the test. FrRecovery and the
                // consolidate checkbox are shown only when PostTimesheets is true.
                if (checkBoxPostTimesheet.Checked = DataMethods.GetBoolean(dr, "PostTimesheets"))
                {
                    FrRecovery.Visible = true;
                    checkBoxConsolidateTimesheets.Visible = true;
                }
                else
                {
                    FrRecovery.Visible = false;
                    checkBoxConsolidateTimesheets.Visible = false;
                }
                checkBoxConsolidateTimesheets.Checked = DataMethods.GetBoolean(dr, "ConsolidateTimesheets");
               
            }
            else
            {
                // This branch hides only the consolidate checkbox. FrRecovery's visibility and the
                // post-timesheet checkbox are left as they were.
                BusinessId = 0;
                TDBKeyPayBusiness.Text = "0";
                TDBCoyBranch.Text = "0";
                cmbBank.Text = "0";
                checkBoxConsolidateTimesheets.Visible = false;
                
            }

            //Get the rest from PaySetup
            GetSetupDataFromPaySetup();
        }

        /// <summary>
        /// Function saves only the Branch Number and Bank Number fields to the pay options data.
        /// Other functions save the other fields
        /// </summary>
        /// <returns>string of Error Message if Save Fails</returns>
        string SaveSetupDataToDB()
        {
            // Collects one line per problem, each ending in a newline; an empty result means no
            // field failed. A blank business ID skips the pay options update completely, but
            // PaySetup and the super due fields are still saved afterwards.
            string sErrMsg = string.Empty;

            if (!string.IsNullOrWhiteSpace(TDBKeyPayBusiness.Text))
            {
                DataRow dr;
                // When no row exists yet, a new row is added with the two timesheet flags, the
                // handler is re-initialised, and the first row is read again. The fields below are
                // therefore written to the row that is reloaded.
                if (mPayOptionDataHandler.IsValidDataSet())
                {
                    dr = mPayOptionDataHandler.DataRows[0];
                }
                else
                {
                    dr = mPayOptionDataHandler.GetNewDataRow();
                    dr["PostTimesheets"] = checkBoxPostTimesheet.Checked;
                    dr["ConsolidateTimesheets"] = checkBoxConsolidateTimesheets.Checked;
                    mPayOptionDataHandler.AddDataRow(dr);
                    InitPayOptionDataHandler();

                    dr = mPayOptionDataHandler.DataRows[0];
                }

                long lBranchNumber;
                // A branch that does not parse adds an error and leaves the column unchanged.
                // UpdateDatabase still runs afterwards with whatever did parse.
                if (Int64.TryParse(TDBCoyBranch.Text, out lBranchNumber))
                {
                    dr["CoyBranch"] = lBranchNumber;
                }
                else
                {
                    sErrMsg += "Branch Number must be numeric\n";
                }

                long lBankNumber;
                if (Int64.TryParse(cmbBank.Text, out lBankNumber))
                {
                    dr["BankNumber"] = lBankNumber;
                }
                else
                {
                    sErrMsg += "Bank Number must be numeric\n";
                }

                // This runs even when branch or bank parsing failed, so a valid bank number can be
                // saved while the branch number is rejected.
                mPayOptionDataHandler.UpdateDatabase();
            }
            else
            {
                sErrMsg += "KeyPay Business ID should not be empty\n";
            }

            SaveSetupDataToPaySetup();
            // SaveSuperDueFields writes CoyBranch again, this time from TDBCoyBranch.Value, and it
            // runs last, so its value is the one finally sent.
            SaveSuperDueFields();

            return sErrMsg;
        }

        /// <summary>
        /// Maps a combo to the label that shows its name and asks the helper to fill that label. A
        /// combo whose name is not listed is left unchanged.
        /// </summary>
        void GetC1ComboAlignName(C1Combo C1_Combo)
        {
            if (mObjComboHelper != null)
            {
                string sName = C1_Combo.Name;

                switch (sName)
                {
                    case "cmbBank":
                        {
                            mObjComboHelper.C1ComboAlignName(C1_Combo, ref lblNameBank);
                            break;
                        }
                    case "cmbSup_000":
                        {
                            mObjComboHelper.C1ComboAlignName(C1_Combo, ref lblNameSup_000);
                            break;
                        }
                    case "cmbJobs_000":
                        {
                            mObjComboHelper.C1ComboAlignName(C1_Combo, ref lblNameJobs_000);
                            break;
                        }
                    
                    case "cmbCC_000":
                        {
                            mObjComboHelper.C1ComboAlignName(C1_Combo, ref lblNameCC_000);
                            break;
                        }
                   
                    case "cmbSup_001":
                        {
                            mObjComboHelper.C1ComboAlignName(C1_Combo, ref lblNameSup_001);
                            break;
                        }
                    case "cmbJobs_001":
                        {
                            mObjComboHelper.C1ComboAlignName(C1_Combo, ref lblNameJobs_001);
                            break;
                        }
                    case "cmbCC_001":
                        {
                            mObjComboHelper.C1ComboAlignName(C1_Combo, ref lblNameCC_001);
                            break;
                        }


                    case "cmbJobs_002":
                        {
                            mObjComboHelper.C1ComboAlignName(C1_Combo, ref lblNameJobs_002);
                            break;
                        }
                    case "cmbCC_002":
                        {
                            mObjComboHelper.C1ComboAlignName(C1_Combo, ref lblNameCC_002);
                            break;
                        }
                    case "cmbGL_000":
                        {
                            mObjComboHelper.C1ComboAlignName(C1_Combo, ref lblNameGL_000);
                            break;
                        }
                    case "cmbGL_001":
                        {
                            mObjComboHelper.C1ComboAlignName(C1_Combo, ref lblNameGL_001);
                            break;
                        }
                    case "cmbGL_002":
                        {
                            mObjComboHelper.C1ComboAlignName(C1_Combo, ref lblNameGL_002);
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Runs when a C1 combo closes and skips hidden ones. Text that does not match a list entry
        /// exactly is replaced with the stored default; empty text is accepted and clears the
        /// helper's message. After that, the name labels are realigned.
        /// </summary>
        void All_C1_Combos_Close(object sender, EventArgs e)
        {
            C1Combo cbo = (C1Combo)sender;
            if (!cbo.Visible)
            {
                return;
            }

            if (mObjComboHelper != null)
            {
                string sErrMsg = string.Empty;

                // The helper reports whether the text exactly matches a list entry and can fill
                // sErrMsg. That message is shown below unless the text was empty.
                if (!mObjComboHelper.C1ComboFindStringExact(cbo, ref sErrMsg))
                {
                    if (!string.IsNullOrWhiteSpace(cbo.Text))
                    {
                        //we need to get the default value for this combo
                        //Query the database and get out the default value from the PaySetup Table
                        DataRow dr = null;
                        // The bank default comes from the pay options row, and only when exactly
                        // one row exists. Otherwise the mismatched text stays in place.
                        if (cbo.Name.Contains("cmbBank"))
                        {
                            if (mPayOptionDataHandler.IsValidDataSet() && mPayOptionDataHandler.DataRowCount == 1)
                            {
                                dr = mPayOptionDataHandler.DataRows[0];
                                cbo.Text = dr["BankNumber"].ToString();
                            }
                        }
                        else
                        {
                            DataHandler paysetupDH = null;
                            int iTypeId_Setup = (int)PayOptions.Setup;
                            // Re-reads the EmpID 0 Setup row each time, so the default reflects
                            // what is stored, not what is on screen. The dictionary gives the
                            // column to read; a combo without an entry keeps its text.
                            string sSql = "SELECT * FROM PaySetup WHERE EmpID = 0 AND  TYpeID = " + iTypeId_Setup.ToString();
                            paysetupDH = new DataHandler(DatabaseTypeEnum.DATA_ACCESS, UserId, CompanyNumber, sSql, true);
                            if (paysetupDH.IsValidDataSet())
                            {
                                dr = paysetupDH.FirstDataRow;
                                string sFieldName = "";
                                if (mDictComboFieldNames.TryGetValue(cbo.Name, out sFieldName))
                                {
                                    cbo.Text = dr[sFieldName].ToString();
                                }
                            }
                            // The temporary handler is closed whether or not it held data.
                            paysetupDH.CloseDataHandler();
                        }
                    }
                    else
                    {
                        // Blank text counts as a valid choice, so the helper's mismatch message is
                        // discarded and no warning is shown.
                        sErrMsg = string.Empty;
                    }

                    //display the errormessage if there is one
                    if (!string.IsNullOrWhiteSpace(sErrMsg))
                    {
                        MessageBox.Show(sErrMsg, "PaySetup", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }

            //align the names
            //only combos for jobs affect other combos
            if (cbo.Name.Contains("Jobs"))
            {
                // A job change must reload its cost-centre list before the labels are realigned,
                // so that the cost-centre name matches the new filter.
                AlignComboJobs(cbo);
            }
            GetC1ComboAlignName(cbo);
        }

        #region FilterList

        /// <summary>
        /// Reloads the cost-centre combo that pairs with the given job combo, filtered by the job's
        /// text. For example, if cmbJobs_001 holds "12", cmbCC_001 is reloaded for job "12". Any
        /// other combo name changes nothing.
        /// </summary>
        void AlignComboJobs(C1Combo pObjComboJob)
        {
            string sJobNo = pObjComboJob.Text;
            string sCCText = string.Empty;

            if (pObjComboJob.Name == "cmbJobs_000")
            {
                // Clearing wipes the text, so it is saved first and put back afterwards, even when
                // that code is not in the newly filtered list.
                sCCText = cmbCC_000.Text;

                mObjComboHelper.C1ComboClear(ref cmbCC_000);
                mObjComboHelper.C1ComboLoadPaySetupData(ref cmbCC_000, sJobNo);
                mObjComboHelper.C1ComboSetDropdownStyles(ref cmbCC_000);

                cmbCC_000.Text = sCCText;
            }
            else if (pObjComboJob.Name == "cmbJobs_001")
            {
                sCCText = cmbCC_001.Text;

                mObjComboHelper.C1ComboClear(ref cmbCC_001);
                mObjComboHelper.C1ComboLoadPaySetupData(ref cmbCC_001, sJobNo);
                mObjComboHelper.C1ComboSetDropdownStyles(ref cmbCC_001);

                cmbCC_001.Text = sCCText;
            }
            else if (pObjComboJob.Name == "cmbJobs_002")
            {
                sCCText = cmbCC_002.Text;

                mObjComboHelper.C1ComboClear(ref cmbCC_002);
                mObjComboHelper.C1ComboLoadPaySetupData(ref cmbCC_002, sJobNo);
                mObjComboHelper.C1ComboSetDropdownStyles(ref cmbCC_002);

                cmbCC_002.Text = sCCText;
            }

        }

        #endregion FilterList



        #region Tab2-SuperPage
        /// <summary>
        /// Default days value for all three super due fields, used when nothing is stored or a
        /// stored value does not parse.
        /// </summary>
        const int PAYDAYS_OF_WEEKEQUIV = 21;

        /// <summary>
        /// Requires exactly one pay options row, the same as GetSetupDataFromDB. Each column is
        /// read through ToString and int.TryParse, so a null or non-numeric value falls back to
        /// index 0, or to 21 for days.
        /// </summary>
        void GetSuperDueFields()
        {
            if (mPayOptionDataHandler.IsValidDataSet() && mPayOptionDataHandler.DataRowCount == 1)
            {
                DataRow dr = mPayOptionDataHandler.DataRows[0];

                int iIndex;
                // A parsed index must be within the combo's item range, 0 to 2 here, since
                // ComboBox throws when SelectedIndex is out of range.
                if (int.TryParse(dr["SuperPayPeriodW"].ToString(), out iIndex))
                {
                    cmbSuperPrd_000.SelectedIndex = iIndex;
                }
                else
                {
                    cmbSuperPrd_000.SelectedIndex = 0;
                }

                if (int.TryParse(dr["SuperPayPeriodF"].ToString(), out iIndex))
                {
                    cmbSuperPrd_001.SelectedIndex = iIndex;
                }
                else
                {
                    cmbSuperPrd_001.SelectedIndex = 0;
                }

                if (int.TryParse(dr["SuperPayPeriodM"].ToString(), out iIndex))
                {
                    cmbSuperPrd_002.SelectedIndex = iIndex;
                }
                else
                {
                    cmbSuperPrd_002.SelectedIndex = 0;
                }

                if (int.TryParse(dr["SuperPayDaysW"].ToString(), out iIndex))
                {
                    tdbDays_000.Value = iIndex;
                }
                else
                {
                    tdbDays_000.Value = PAYDAYS_OF_WEEKEQUIV;
                }

                if (int.TryParse(dr["SuperPayDaysF"].ToString(), out iIndex))
                {
                    tdbDays_001.Value = iIndex;
                }
                else
                {
                    tdbDays_001.Value = PAYDAYS_OF_WEEKEQUIV;
                }

                if (int.TryParse(dr["SuperPayDaysM"].ToString(), out iIndex))
                {
                    tdbDays_002.Value = iIndex;
                }
                else
                {
                    tdbDays_002.Value = PAYDAYS_OF_WEEKEQUIV;
                }

                if (int.TryParse(dr["QtrEnding"].ToString(), out iIndex))
                {
                    cmbQtrEnding.SelectedIndex = iIndex;
                }
                else
                {
                    cmbQtrEnding.SelectedIndex = 0;
                }
                // Overrides the branch text set earlier by GetSetupDataFromDB, because Load calls
                // this method afterwards.
                if(int.TryParse(dr["CoyBranch"].ToString(), out iIndex))
                {
                    TDBCoyBranch.Value = iIndex;
                }else
                {
                    TDBCoyBranch.Value = 0;
                }
            }
            else
            {
                // With no single row, every control goes back to its first choice or the default
                // of 21, and the branch is set to zero.
                cmbSuperPrd_000.SelectedIndex = 0;
                cmbSuperPrd_001.SelectedIndex = 0;
                cmbSuperPrd_002.SelectedIndex = 0;

                tdbDays_000.Value = PAYDAYS_OF_WEEKEQUIV;
                tdbDays_001.Value = PAYDAYS_OF_WEEKEQUIV;
                tdbDays_002.Value = PAYDAYS_OF_WEEKEQUIV;

                cmbQtrEnding.SelectedIndex = 0;

                TDBCoyBranch.Value = 0;
            }
        }

        /// <summary>
        /// Saves the period, days, quarter and branch controls to the first pay options row,
        /// creating that row first if none exists, as SaveSetupDataToDB does. The index and value
        /// columns must stay in step with the item order in InitSuperPeriodCombo and cmbQtrEnding.
        /// </summary>
        void SaveSuperDueFields()
        {
            DataRow dr;
            if (mPayOptionDataHandler.IsValidDataSet())
            {
                dr = mPayOptionDataHandler.DataRows[0];
            }
            else
            {
                dr = mPayOptionDataHandler.GetNewDataRow();
                dr["PostTimesheets"] = checkBoxPostTimesheet.Checked;
                dr["ConsolidateTimesheets"] = checkBoxConsolidateTimesheets.Checked;
                mPayOptionDataHandler.AddDataRow(dr);
                InitPayOptionDataHandler();

                dr = mPayOptionDataHandler.DataRows[0];
            }

            // Stores positions, not text: suffix 000 goes to the W columns, 001 to F and 002 to M.
            dr["SuperPayPeriodW"] = cmbSuperPrd_000.SelectedIndex;
            dr["SuperPayPeriodF"] = cmbSuperPrd_001.SelectedIndex;
            dr["SuperPayPeriodM"] = cmbSuperPrd_002.SelectedIndex;

            // The numeric edits' Value objects are written directly, with no parsing step.
            dr["SuperPayDaysW"] = tdbDays_000.Value;
            dr["SuperPayDaysF"] = tdbDays_001.Value;
            dr["SuperPayDaysM"] = tdbDays_002.Value;

            dr["QtrEnding"] = cmbQtrEnding.SelectedIndex;

            // Written from Value, whereas SaveSetupDataToDB parses Text. Since this method is
            // called last, this write is the one that counts.
            dr["CoyBranch"] = TDBCoyBranch.Value;

            // Commits every change made to the row, including any branch and bank edits still
            // pending from SaveSetupDataToDB.
            mPayOptionDataHandler.UpdateDatabase();
        }

        #endregion Tab2-SuperPage

        #endregion SetupPageFunctions



        #endregion Load Form
    }
}
