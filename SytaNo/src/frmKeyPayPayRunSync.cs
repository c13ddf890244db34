/*
 * Lists pay runs from the PayRuns table in a grid filtered by schedule checkboxes, refreshes that
 * table from the payroll service on a background worker, and imports tagged runs through a modal
 * progress dialog. InitPayRunGrid builds the SELECT from the checkbox states and binds the grid
 * through a fresh data binder. The checkbox handlers, sync completion and import all call it
 * again, so the grid always reflects the latest filter and data. Edits to the Tag and Completed
 * columns are written back when the current row changes, before an import and on close. Un-ticking
 * Completed goes through BeforeColUpdate and DeleteTransactions, which check permission and the
 * posting period before marking the run's ledger transactions deleted and logging each one. The
 * filter checkbox states persist between sessions through the settings array exchanged with
 * csFormMethods on load and close.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.ComponentModel;
using Lanvitro.Common;
using LanvitroPayrollIntegration.Enums;
using Lanvitro.Transfer.Controllers;

namespace SytaNo
{
    public partial class frmKeyPayPayRunSync : Form
    {
        #region Private Member Variables

        /// <summary>
        /// Owns the grid's binding; InitPayRunGrid closes it and replaces it on every rebind, so it
        /// is null only until the first bind.
        /// </summary>
        private CsDataBinder mPayRunDataBinder;
        /// <summary>
        /// Singleton whose current index, total and current item are read by the progress handler
        /// to build the label text.
        /// </summary>
        private ProgressReporter mReporter = ProgressReporter.Instance;
        private string msUserId;
        private int miCompanyNumber;
        /// <summary>
        /// Filled during Load and passed to the sync controller and to both uses of the progress
        /// dialog.
        /// </summary>
        private int miBusinessId;
        /// <summary>
        /// The SELECT the grid is bound to; the sort helpers receive it by reference and may
        /// rewrite it.
        /// </summary>
        private string msPayRunRecordSource = string.Empty;
        /// <summary>
        /// Permission flags are checked by index, both before writing security logs and before
        /// deleting pay run transactions.
        /// </summary>
        private UserPermissions uPermission = UserPermissions.Instance;
        /// <summary>
        /// Error text from the last import dialog; a non-empty value makes the import show the pay
        /// run error log.
        /// </summary>
        private string msError = string.Empty;
        #endregion

        #region Constructor

        public frmKeyPayPayRunSync()
        {
            this.InitializeComponent();
            // The designer leaves placeholder text in the progress label, so it is blanked until a
            // sync reports progress.
            this.labelProgress.Text = "";
            this.mba1.Renderer = new SytaNo.Presentation.OverrideControls.ToolStripOverride();
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// UserId and CompanyNumber must be set before the form is shown, because Load uses them to
        /// restore settings, find the business ID and open every data handler.
        /// </summary>
        public string UserId
        {
            get { return this.msUserId;}
            set { this.msUserId = value; }
        }

        public int CompanyNumber
        {
            get { return this.miCompanyNumber; }
            set { this.miCompanyNumber = value; }
        }
        /// <summary>
        /// Overwritten during Load, so a value set before the form is shown does not last.
        /// </summary>
        public int BusinessId
        {
            get { return this.miBusinessId; }
            set { this.miBusinessId = value; }
        }
        public string Error
        {
            get { return this.msError; }
            set { this.msError = value; }
        }
        #endregion

        #region Overrides

        // F1 (Help) capture
        /// <summary>
        /// Override of the windows ProcessCmdKey allowing for catching of F1 presses and spawning help file
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // F1 opens the help file at a fixed topic and returns true so the key counts as
            // handled; every other key goes to the base class.
            if (keyData == Keys.F1)
            {
                string sHelpCode = "90170";
                Help.ShowHelp(this, Application.StartupPath + @"\Help\DBW32.chm", HelpNavigator.TopicId, sHelpCode);
                return true;
            }
            else
            {
                return base.ProcessCmdKey(ref msg, keyData);
            }
        }
       #endregion

        #region Event Handlers

        // Menu Events
        private void mba1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Dispatches on the item's Name, so these strings must match the toolbar button names
            // set in the designer; other items do nothing.
            switch (e.ClickedItem.Name)
            {
                case "btnExit":
                    this.Close();
                    break;
                case "btnSync":                    
                    SyncPayRuns(); 
                    break;                
            }
        }
        #endregion
               
        // System Events
        #region Event Handlers
        private void frmKeyPayPayRunSync_Load(object sender, EventArgs e)
        {
            // InitialiseForm fills the array with the settings saved at close: indexes 1 to 3 hold
            // the Weekly, Fortnightly and Monthly states, and index 4 holds Show completed.
            double[] dSettings = new double[50];
            csFormMethods.InitialiseForm(this, dSettings, this.msUserId, this.miCompanyNumber);
            // Any non-zero value maps to Checked, e.g. a stored 2 (Indeterminate) comes back as 1
            // (Checked). A change from the designer default raises CheckedChanged, which rebinds
            // the grid early.
            chkWeekly.CheckState = (dSettings[1] == 0) ? CheckState.Unchecked : CheckState.Checked;
            chkFortnightly.CheckState = (dSettings[2] == 0) ? CheckState.Unchecked : CheckState.Checked;
            chkMonthly.CheckState = (dSettings[3] == 0) ? CheckState.Unchecked : CheckState.Checked;
            chkShowCompleted.CheckState = (dSettings[4] == 0) ? CheckState.Unchecked : CheckState.Checked;

            // The business ID must be known before a sync or import starts, since the controller
            // and progress dialogs take it.
            KeyPayBusinessData keyPayBusinessData = new KeyPayBusinessData(msUserId, miCompanyNumber);
            miBusinessId = keyPayBusinessData.GetKeyPayBusinessID();

            // Configures the grid columns and window title, then binds the grid to the query built
            // from the restored checkboxes.
            InitFormControls();
            InitPayRunGrid();

            // Required before the worker can report progress; without it ReportProgress throws
            // InvalidOperationException.
            this.backgroundWorkerForRefresh.WorkerReportsProgress = true;

            // log opening this screen
            this.WriteSecurityLog(4410, "", DateTime.Now);
        }

        //Write to transaction log
        private bool WriteSecurityLog(int actionId, string comment, DateTime dT)
        {
            bool bSuccess = true;
            // Logging happens only when permission flag 56 is set; otherwise the method reports
            // success without writing anything.
            if (uPermission.UserPermissionsFlag[56] == true)
            {                
                UpdateSecurityLog securityLog = new UpdateSecurityLog(msUserId, miCompanyNumber);
                bSuccess = securityLog.AddNewSecurityLog(actionId, comment, dT);
                if (!bSuccess)
                {
                    return false;
                }                
            }

            return true;
        }
        //Write to transaction edit log
        private bool WriteTransactionEditLog(DateTime dT, string strComment, string strNewValue, string strOldValue, int iTranNo)
        {
            bool bSuccess = true;

            // Unlike WriteSecurityLog, this writes regardless of permission flags and returns the
            // handler's success result.
            UpdateTransactionEditLog transEditLog = new UpdateTransactionEditLog(msUserId, miCompanyNumber);
            bSuccess = transEditLog.AddNewTransactionEditLog(dT, strComment, strNewValue, strOldValue, iTranNo);
            if (!bSuccess)
            {
                return false;
            }

            return true;
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            // Commits pending grid edits, including Tag ticks, to the database before the user is
            // asked to import.
            PayRunUpdate();

            DialogResult answer;
            answer = MessageBox.Show("Are you sure you want to import all tagged pay runs into Lanvitro?", "Pay run sync",
                                 MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (answer == DialogResult.Yes)
            {
                this.msError = string.Empty;
                bool bPostTimesheets = false;
                // PostTimesheets is read from the Live database; unless exactly one PayOptions row
                // comes back, it stays false and timesheets are not posted.
                string strSQL = "Select PostTimesheets FROM PayOptions";
                DataHandler dataHandler = new DataHandler(DatabaseTypeEnum.Live, this.UserId, this.CompanyNumber, strSQL, false);                
                if (dataHandler.IsValidDataSet() && dataHandler.DataRowCount == 1)
                {
                    bPostTimesheets = DataMethods.GetBoolean(dataHandler.DataRows[0], "PostTimesheets");                                       
                }
                dataHandler.CloseDataHandler();

                bool bTimesheetsValidated = false;
                // Validation runs only when timesheets are posted; its result is true when the
                // import may proceed.
                if (bPostTimesheets)
                {
                    bTimesheetsValidated = ValidatePayRunsTimesheet(bPostTimesheets);
                }
                // The import runs when timesheets are not posted, or when validation allowed it.
                // For example, with posting on and the user answering No to continuing, the import
                // dialog is skipped entirely.
                if (!bPostTimesheets || (bPostTimesheets && bTimesheetsValidated))
                {
                    using (frmProgressDlg progressDlg = new frmProgressDlg())
                    {
                        progressDlg.UserId = msUserId;
                        progressDlg.CompanyNumber = miCompanyNumber;
                        progressDlg.BusinessId = miBusinessId;
                        // The same dialog runs here in import mode, after any validation pass in
                        // ValidatePayRunsTimesheet has run it in validation mode.
                        progressDlg.ValidateTimesheetMode = false;
                        progressDlg.PostTimesheets = bPostTimesheets;
                        progressDlg.ShowDialog();
                        this.msError = progressDlg.Error;                        
                    }
                }
                
                // Rebinds the grid whether or not the import dialog ran.
                InitPayRunGrid();
                // Shows the error log when the import dialog left error text.
                if (!string.IsNullOrEmpty(msError))
                {
                    ShowPayRunErrorLog();
                }
            }            
        }

        private void SyncPayRuns()
        {
            DialogResult answer;
            answer = MessageBox.Show("Are you sure you want to refresh pay runs from KeyPay?", "Pay run sync", 
                                 MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (answer == DialogResult.Yes)
            {
                // Everything that could change the grid or start another action is disabled until
                // RunWorkerCompleted re-enables it, so no filter change can rebind the grid while
                // the worker runs.
                this.UseWaitCursor = true;
                // Lets the wait cursor appear before the controls are disabled and the worker
                // starts.
                Application.DoEvents();
                this.mba1.Enabled = false;                
                btnUpdate.Enabled = btnCancel.Enabled = false;
                chkShowCompleted.Enabled = chkWeekly.Enabled = chkFortnightly.Enabled = chkMonthly.Enabled = false;
                this.TPayRun.Enabled = false;

                // Returns at once; DoWork runs on a pool thread, and RunWorkerCompleted restores
                // the form.
                this.backgroundWorkerForRefresh.RunWorkerAsync();
            }
        }
        #endregion

        private void backgroundWorkerForRefresh_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a worker thread; the controller is given the worker so it can report
            // progress back to the UI thread.
            var payRunController = new PayRunController(this.msUserId, this.miCompanyNumber, this.miBusinessId);
            SetControlPropertyThreadSafe(this.labelProgress, "ForeColor", Color.Red); //reset color to red each time the refresh is ran
            payRunController.SyncPayRuns(this.backgroundWorkerForRefresh);
        }

        private void backgroundWorkerForRefresh_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // A progress value of 100 signals that no new pay runs were found; the label is left
            // unchanged in that case.
            if (e.ProgressPercentage == 100)
            {
                System.Windows.Forms.MessageBox.Show(
                    "There were no new pay runs found.",
                    "Pay Run Sync",
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Asterisk,
                    System.Windows.Forms.MessageBoxDefaultButton.Button1);
                return;  //return early in this instance
            }

            // Example: item index 3 of 10 with current item 12345 gives "Retrieving Pay Run 3/10
            // (ID: 12345)".
            string text = "Retrieving Pay Run " + this.mReporter.currentItemIndex.ToString() + "/" +
                          this.mReporter.TotalItems.ToString() + " (ID: " + this.mReporter.CurrentItem.ToString() +
                          ")";
            // On the last item the label turns green and reads, e.g., "Retrieving Pay Run 10/10
            // Completed".
            if (this.mReporter.currentItemIndex == this.mReporter.TotalItems)
            {
                SetControlPropertyThreadSafe(this.labelProgress, "ForeColor", Color.Green);

                text = "Retrieving Pay Run " + this.mReporter.currentItemIndex.ToString() + "/" +
                       this.mReporter.TotalItems.ToString() + " Completed";
            }
            // ProgressChanged is raised on the thread that started the worker, so this call sets
            // the label directly rather than through Invoke.
            SetControlPropertyThreadSafe(this.labelProgress, "Text", text);

            //clear the label in 2s if the all items have finished processing
            if (this.mReporter.currentItemIndex == this.mReporter.TotalItems)
            {
                Task.Delay(2000).ContinueWith(t => SetControlPropertyThreadSafe(this.labelProgress, "Text", ""));
            }
        }

        /// <summary>
        /// Closes the previous binder, builds the PayRuns query from the checkboxes and binds the
        /// grid through a new CsDataBinder; every filter change, sync and import ends here.
        /// </summary>
        private void InitPayRunGrid()
        {
            if (this.mPayRunDataBinder != null)
            {
                this.mPayRunDataBinder.CloseDataBinder();
            }

            // Each checked frequency adds one Schedule test, joined by OR. For example, Weekly and
            // Monthly checked gives "Schedule = W OR  Schedule = M", with the enums' integer
            // values in place of W and M.
            string strPayRunCondition = string.Empty;
            if (this.chkWeekly.Checked == true)
            {
                strPayRunCondition += " Schedule = " + Convert.ToInt32(PayCycleFrequencyEnum.Weekly).ToString();
            }

            if (this.chkFortnightly.Checked == true)
            {
                if (strPayRunCondition.Length > 0) strPayRunCondition += " OR ";
                strPayRunCondition += " Schedule = " + Convert.ToInt32(PayCycleFrequencyEnum.Fortnightly).ToString();
            }

            if (this.chkMonthly.Checked == true)
            {
                if (strPayRunCondition.Length > 0) strPayRunCondition += " OR ";
                strPayRunCondition += " Schedule = " + Convert.ToInt32(PayCycleFrequencyEnum.Monthly).ToString();
            }

            if (strPayRunCondition.Length > 0)
            {
                // The OR list is wrapped in brackets so the Completed test below applies to all of
                // it, not only to the last frequency.
                strPayRunCondition = " (" + strPayRunCondition + ") ";

                if (chkShowCompleted.Checked == false)
                {
                    // Unless Show completed is ticked, only runs whose Completed is 0 or null are
                    // kept.
                    strPayRunCondition += "AND  (Completed = 0 OR Completed IS NULL) ";
                    
                }

                // Newest start date first.
                strPayRunCondition += " ORDER BY StartDate DESC ";

                this.msPayRunRecordSource = "SELECT * FROM PayRuns WHERE " + strPayRunCondition;
            }
            else
            {
                // With no frequency ticked, the schedule filter is replaced by a Counter = 0 test,
                // and the Show completed option is not applied.
                this.msPayRunRecordSource = "SELECT * FROM PayRuns WHERE Counter = 0";
            }

            // Passes the query by reference along with the form's name, so the grid sort order
            // saved for this form can rewrite it before binding.
            C1GridMethods.GetGridSortOrder(TPayRun, ref this.msPayRunRecordSource, this.Name);

            // bind the users Form Tray
            this.mPayRunDataBinder = new CsDataBinder(DatabaseTypeEnum.Live, this.msUserId, this.miCompanyNumber, this.msPayRunRecordSource, true);
            this.mPayRunDataBinder.TrueGrid = TPayRun;
            // Counter is the binder's key field for the rows it writes back through
            // UpdateDatabase.
            this.mPayRunDataBinder.PrimaryKeyDataFieldList.Add("Counter");
            this.mPayRunDataBinder.BindControl(this.TPayRun, this.mPayRunDataBinder.DataTableName);
        }

        private void InitFormControls()
        {
            // FetchRowStyles and the Schedule column's FetchStyle must be on. Otherwise the
            // FetchRowStyle and FetchCellStyle handlers, which grey completed rows and colour
            // schedules, are never raised.
            this.TPayRun.FetchRowStyles = true;
            this.TPayRun.Splits[0].DisplayColumns["Schedule"].FetchStyle = true;

            // Only Tag and Completed stay editable; edits to Completed are then gated by
            // BeforeColUpdate.
            for (int colNumber = 0; colNumber < this.TPayRun.Splits[0].DisplayColumns.Count; colNumber++)
            {
                // set all fields as not editable except Tag and Completed
                if (this.TPayRun.Splits[0].DisplayColumns[colNumber].DataColumn.DataField != "Tag" &&
                    this.TPayRun.Splits[0].DisplayColumns[colNumber].DataColumn.DataField != "Completed")
                    this.TPayRun.Splits[0].DisplayColumns[colNumber].Locked = true;
            }

            // setup Pay Run Schedule select combo
            this.TPayRun.Columns["Schedule"].ValueItems.Translate = true;
            // With Validate off, the column does not limit values to the list; edits are blocked
            // anyway by the lock above.
            this.TPayRun.Columns["Schedule"].ValueItems.Validate = false;

            C1.Win.C1TrueDBGrid.ValueItem valueItem;

            // Each item maps the enum's integer, stored as a string, to its name, e.g. the
            // Fortnightly value shows as "Fortnightly". The three items match the three checkbox
            // filters.
            valueItem = null;
            valueItem = new C1.Win.C1TrueDBGrid.ValueItem();
            valueItem.Value = Convert.ToInt32(PayCycleFrequencyEnum.Weekly).ToString();  // store the integer value
            valueItem.DisplayValue = PayCycleFrequencyEnum.Weekly.ToString();            // display the Enum Name
            this.TPayRun.Columns["Schedule"].ValueItems.Values.Add(valueItem);

            valueItem = null;
            valueItem = new C1.Win.C1TrueDBGrid.ValueItem();
            valueItem.Value = Convert.ToInt32(PayCycleFrequencyEnum.Fortnightly).ToString(); // Store the integer value
            valueItem.DisplayValue = PayCycleFrequencyEnum.Fortnightly.ToString();           // Display the Enum Name
            this.TPayRun.Columns["Schedule"].ValueItems.Values.Add(valueItem);

            valueItem = null;
            valueItem = new C1.Win.C1TrueDBGrid.ValueItem();
            valueItem.Value = Convert.ToInt32(PayCycleFrequencyEnum.Monthly).ToString();  // Store the integer value
            valueItem.DisplayValue = PayCycleFrequencyEnum.Monthly.ToString();            // Display the Enum Name
            this.TPayRun.Columns["Schedule"].ValueItems.Values.Add(valueItem);

            ToolTip showCompletedToolTip = new ToolTip();
            showCompletedToolTip.SetToolTip(this.chkShowCompleted, "Show pay runs that has been imported to Lanvitro");

            ToolTip importToolTip = new ToolTip();
            importToolTip.SetToolTip(this.btnUpdate, "Import tagged pay runs into Lanvitro");

            // Display last sync date
            InitLastSyncDateDisplay();
        }

        /// <summary>
        /// The title shows "Last refreshed   Never" until a sync date exists.
        /// </summary>
        private void InitLastSyncDateDisplay()
        {
            var lastSyncDateHelper = new LastSyncDateHelper(msUserId, miCompanyNumber);    
            DateTime? lastSyncDate;            
            string lastSyncDateStr = "Last refreshed   Never";
            
            lastSyncDate = lastSyncDateHelper.GetLastSyncDate();
            if (lastSyncDate.HasValue)
            {
                DateTime dateTime = lastSyncDate.Value;
                // TimeZone.ToLocalTime treats a value of unspecified kind as UTC and leaves a
                // local-kind value unchanged.
                var localDateTime = TimeZone.CurrentTimeZone.ToLocalTime(dateTime);
                lastSyncDateStr = "Last refreshed  " + localDateTime.ToString();
            }
            
            // Example: with no stored date the title becomes "KeyPay Pay Run Sync (Last refreshed
            // Never)". RunWorkerCompleted calls this method again, so the title updates after each
            // refresh.
            this.Text = "KeyPay Pay Run Sync" + " (" + lastSyncDateStr + ")";
        }

        /// <summary>
        /// Raised for each row because FetchRowStyles is set; an empty Completed counts as not
        /// completed.
        /// </summary>
        private void TPayRun_FetchRowStyle(object sender, C1.Win.C1TrueDBGrid.FetchRowStyleEventArgs e)
        {
            // draw completed pay runs in gray
            if (true.Equals(this.TPayRun.Columns["Completed"].CellValue(e.Row)))
            {
                e.CellStyle.BackColor = Color.LightGray;
            }
        }
        private void TPayRun_FetchCellStyle(object sender, C1.Win.C1TrueDBGrid.FetchCellStyleEventArgs e)
        {
            // Negative rows are skipped. Only the Schedule column is coloured, matching the
            // Fortnightly and Monthly checkbox colours, while Weekly keeps the default.
            if (e.Row >= 0)
            {
                if (e.Column.DataColumn.DataField == "Schedule")
                {
                    // The raw cell value is cast to int and compared with the enum's integer
                    // values.
                    int number = (int)this.TPayRun.Columns["Schedule"].CellValue(e.Row);
                    if (number == Convert.ToInt32(PayCycleFrequencyEnum.Fortnightly))
                    {
                        e.CellStyle.ForeColor = Color.DarkGreen;
                    }
                    else if (number == Convert.ToInt32(PayCycleFrequencyEnum.Monthly))
                    {
                        e.CellStyle.ForeColor = Color.DarkBlue;
                    }                           
                }
            }
        }

        /// <summary>
        /// Shared by all four checkboxes, including Show completed, so any tick rebuilds the query
        /// and rebinds the grid.
        /// </summary>
        private void chkPayCycleFrequencyCheckedChanged(object sender, EventArgs e)
        {
            InitPayRunGrid();
        }

        /// <summary>
        /// Guards edits to Completed; cancelling leaves the cell at its old value.
        /// </summary>
        private void TPayRun_BeforeColUpdate(object sender, C1.Win.C1TrueDBGrid.BeforeColUpdateEventArgs e)
        {
            if (e.Column.DataColumn.DataField == "Completed")
            {               
                string strSQL = string.Empty;
                
                bool oldValue = false;
                oldValue = true.Equals(e.OldValue);

                // Marking a run as imported needs only a confirmation whose default button is No;
                // nothing in the ledger is touched.
                if (oldValue == false)
                {
                    // going from unmarked -> marked must obtain permission
                    if (MessageBox.Show("Are you sure you want to mark this pay run as imported?", "Pay run import", MessageBoxButtons.YesNo,
                              MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                    {
                        e.Cancel = true;
                    }
                }
                else 
                {
                    // Checks for transactions associated with this pay run and deletes the transactions or does not perform the action                    
                    if (oldValue == true)
                    {                        
                        // PayRunID comes from the current row; if it does not parse as a number,
                        // TryParse leaves 0.
                        String sPayRunId =
                            this.TPayRun[this.TPayRun.Row, this.TPayRun.Columns.IndexOf(this.TPayRun.Columns["PayRunID"])]
                                .ToString();
                        long lPayRunId;
                        long.TryParse(sPayRunId, out lPayRunId);
                        // Counts this run's ledger transactions with TType above zero in the GL
                        // database; when there are none, the un-mark goes through without any
                        // prompt.
                        String sql = "SELECT TranNo, Date FROM Transactions WHERE KeyPayPayRunID = " + lPayRunId.ToString() + " AND TType > 0" ;

                        int count = 0;
                        DataHandler dataHandler = new DataHandler(DatabaseTypeEnum.GL, msUserId, miCompanyNumber, sql, true);
                        if (dataHandler.IsValidDataSet())
                        {
                            count = dataHandler.DataRowCount;
                        }
                        dataHandler.CloseDataHandler();

                        if (count > 0)
                        {
                            // Permission flag 221 is needed to remove the transactions; without it
                            // the un-mark is refused.
                            if (uPermission.UserPermissionsFlag[221] == true)
                            {
                                DeleteTransactions(this.TPayRun.Row, ref e);
                            }
                            else
                            {
                                MessageBox.Show(
                                    "You cannot un-mark this pay run as imported as you do not have permission to remove the pay run transactions associated with it",
                                    "Pay run delete", MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                                e.Cancel = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Called only when the run has transactions. Decides whether the un-mark may proceed and,
        /// if so, marks those transactions deleted and logs each one; setting Cancel on e keeps
        /// Completed ticked.
        /// </summary>
        private void DeleteTransactions(int selectedRow, ref C1.Win.C1TrueDBGrid.BeforeColUpdateEventArgs e)
        {
            bool bDeleteTransactions = false;

            String msg = "Are you sure you want to un-mark this pay run as imported?";
            // Elements 0 and 1 are the start and end of the allowed posting period; both must
            // exist, or the method throws before any prompt is shown.
            DateTime?[] fromToDates = new GLPostDateHelper(this.UserId, this.CompanyNumber).GetFromToDates();
            if (!fromToDates[0].HasValue || !fromToDates[1].HasValue)
            {
                throw new Exception("GL Post Date not found..");
            }

            var transBuilder = new Lanvitro.Common.TransBuilder(this.UserId, this.CompanyNumber);
            String sPayRunID = this.TPayRun[selectedRow, this.TPayRun.Columns.IndexOf(this.TPayRun.Columns["PayRunID"])].ToString();
            // When no transaction date is found, the user only confirms the un-mark, and no
            // transactions are touched.
            DateTime? transDate = transBuilder.GetTransactionDate(sPayRunID);
            
            if (!transDate.HasValue)
            {
                if (MessageBox.Show(msg, "Pay run import", MessageBoxButtons.YesNo,
                          MessageBoxIcon.Information, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                {
                    e.Cancel = true;
                }
                return;
            }

            // Both bounds are inclusive, as in the import, so a transaction dated on the first or
            // last day of the period counts as inside.
            if (fromToDates[0] <= transDate && transDate <= fromToDates[1])
            {
                bDeleteTransactions = true;
            }

            if (bDeleteTransactions)
            {
                msg += "\nWarning: All transactions associated with this pay run will be deleted";
                if (MessageBox.Show(msg, "Pay run import", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {                    
                    // Returns one entry per affected transaction, keyed by TranNo; an empty result
                    // writes no logs.
                    Dictionary<int, int> dict = transBuilder.MarkPayRunTransactionsAsDeleted(sPayRunID);
                    if (dict.Count > 0)
                    {
                        foreach (var pair in dict)
                        {
                            // Example: an entry of 1234 to 50 writes the security log comment
                            // "Tran No 1234" (subject to flag 56). The edit log gets the comment
                            // "Transaction Deleted", new value -50 and old value 50.
                            string strComment = string.Format("Tran No {0}", pair.Key);
                            // One timestamp is shared by both log entries for the transaction.
                            DateTime dT = DateTime.Now;                            
                            this.WriteSecurityLog(4202, strComment, dT);
                            string strNewValue = "Transaction Deleted";
                            this.WriteTransactionEditLog(dT, strNewValue,(-pair.Value).ToString(), pair.Value.ToString(), pair.Key);                            
                        }
                    }                                        
                }
                else
                {
                    // Declining keeps Completed ticked and leaves the transactions alone.
                    e.Cancel = true;
                    return;
                }
            }
            else
            {
                // The period bounds are shown day first, as dd/MM/yyyy.
                msg = "You cannot un-mark this pay run as imported as the transactions associated with it fall outside the allowable posting range - "
                    + fromToDates[0].Value.ToString("dd/MM/yyyy") + "-" + fromToDates[1].Value.ToString("dd/MM/yyyy");
                MessageBox.Show(msg, "Pay run delete", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Writes the binder to the database only when the current row moves to a different row.
        /// The first selection (LastRow below zero) and moves within the same row write nothing.
        /// </summary>
        private void TPayRun_RowColChange(object sender, C1.Win.C1TrueDBGrid.RowColChangeEventArgs e)
        {
            if (this.TPayRun.Row >= 0)
            {
                // update the datasource
                if (e.LastRow >= 0 && this.TPayRun.Row != e.LastRow)
                {
                    // changing rows
                    this.mPayRunDataBinder.UpdateDatabase();
                }
            }
        }

        private void TPayRun_FormatText(object sender, C1.Win.C1TrueDBGrid.FormatTextEventArgs e)
        {
            // Only the three date columns are reformatted, day first as dd/MM/yyyy; null values
            // keep the grid's own text.
            if (e.Column.DataField == "StartDate" || e.Column.DataField == "EndDate" || e.Column.DataField == "PaidDate")
            {
                if (e.Value != null)
                {
                    DateTime date = Convert.ToDateTime(e.Value);
                    e.Value = date.ToString("dd/MM/yyyy");
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Commits any pending edit before saving, then stores the four checkbox states that Load
        /// reads back.
        /// </summary>
        private void frmKeyPayPayRunSync_FormClosing(object sender, FormClosingEventArgs e)
        {
            PayRunUpdate();
            double[] dSettings = new double[50];
            dSettings[0] = 4;                           // no. of settings saved
            // Casting CheckState stores 0 for unchecked, 1 for checked and 2 for indeterminate.
            dSettings[1] = (int)chkWeekly.CheckState;
            dSettings[2] = (int)chkFortnightly.CheckState;
            dSettings[3] = (int)chkMonthly.CheckState;
            dSettings[4] = (int)chkShowCompleted.CheckState;

            csFormMethods.FinaliseForm(this, dSettings, this.msUserId, this.miCompanyNumber);
        }

        #region PayRun Methods

        private void PayRunUpdate()
        {
            // UpdateData pushes the cell being edited into the bound data first; without it, the
            // binder's UpdateDatabase would miss the last edit.
            this.TPayRun.UpdateData();
            // The binder exists only after the first InitPayRunGrid.
            if (this.mPayRunDataBinder != null)
            {
                this.mPayRunDataBinder.UpdateDatabase();
            }
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Helper for setting control properly thread safe
        /// </summary>
        /// <param name="control"></param>
        /// <param name="propertyName"></param>
        /// <param name="propertyValue"></param>
        public static void SetControlPropertyThreadSafe(Control control, string propertyName, object propertyValue)
        {
            // When called off the control's thread, the method marshals itself synchronously
            // through Invoke and sets the property on the second pass.
            if (control.InvokeRequired)
            {
                control.Invoke(new SetControlPropertyThreadSafeDelegate(SetControlPropertyThreadSafe), new object[] { control, propertyName, propertyValue });
            }
            else
            {
                // Sets the property by name through reflection, so the name must match a public
                // settable property of the control, or the call fails at run time.
                control.GetType().InvokeMember(propertyName, BindingFlags.SetProperty, null, control, new object[] { propertyValue });
            }
        }

        /// <summary>
        /// BackgroundWorker raises this on the UI thread after DoWork ends, whether or not it
        /// threw, so the form is always re-enabled and the grid and title are refreshed; an error
        /// thrown in DoWork is then shown.
        /// </summary>
        private void backgroundWorkerForRefresh_RunWorkerCompleted(
            object sender, RunWorkerCompletedEventArgs e)
        {
            InitPayRunGrid();
            InitLastSyncDateDisplay();

            this.mba1.Enabled = true;
            btnUpdate.Enabled = btnCancel.Enabled = true;
            chkShowCompleted.Enabled = chkWeekly.Enabled = chkFortnightly.Enabled = chkMonthly.Enabled = true;
            this.TPayRun.Enabled = true;

            this.UseWaitCursor = false;
            // Resets the cursor straight away and lets the UI repaint before returning.
            Cursor.Current = Cursors.Default;
            Application.DoEvents();

            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message, "Pay Run Sync", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The signature matches SetControlPropertyThreadSafe, so Invoke can call it back with the
        /// same three arguments.
        /// </summary>
        private delegate void SetControlPropertyThreadSafeDelegate(Control control, string propertyName, object propertyValue);

        /// <summary>
        /// Shows msError in a modal log window; the log form receives a file name as well as the
        /// text.
        /// </summary>
        private void ShowPayRunErrorLog()
        {
            using (frmPayRunErrorLog frmLog = new frmPayRunErrorLog())
            {
                frmLog.LogText = this.msError;
                frmLog.FileName = "PayRunErrorLog";
                frmLog.ShowDialog();
            }
        }

        #endregion

        /// <summary>
        /// Row and column resizes save the grid layout through C1GridMethods.
        /// </summary>
        private void TPayRun_RowResize(object sender, C1.Win.C1TrueDBGrid.CancelEventArgs e)
        {
            C1GridMethods.TDBGSave(TPayRun);
        }

        private void TPayRun_ColResize(object sender, C1.Win.C1TrueDBGrid.ColResizeEventArgs e)
        {
            C1GridMethods.TDBGSave(TPayRun);
        }

        /// <summary>
        /// Passes the click coordinates, user and company to the shared grid-save check.
        /// </summary>
        private void TPayRun_MouseDown(object sender, MouseEventArgs e)
        {
            C1GridMethods.CheckGridSave(TPayRun, this, e.X, e.Y, this.msUserId, this.miCompanyNumber);
        }

        /// <summary>
        /// Hands the new sort condition to the shared helper, with the record source by reference
        /// so the helper may update the stored query.
        /// </summary>
        private void TPayRun_AfterSort(object sender, C1.Win.C1TrueDBGrid.FilterEventArgs e)
        {
            C1GridMethods.SetGridSortOrder(TPayRun, ref this.msPayRunRecordSource, e.Condition, this.Name);
        }

        /// <summary>
        /// Runs the progress dialog in validation mode and returns true only when the import may go
        /// ahead: either there are no errors, or there are only level 1 errors and the user agrees
        /// to continue.
        /// </summary>
        private bool ValidatePayRunsTimesheet(bool bPostTimesheets)
        {
            bool bValidateTimesheets = true;            
    
            using (frmProgressDlg progressDlg = new frmProgressDlg())
            {
                progressDlg.UserId = msUserId;
                progressDlg.CompanyNumber = miCompanyNumber;
                progressDlg.BusinessId = miBusinessId;
                progressDlg.PostTimesheets = bPostTimesheets;
                progressDlg.ValidateTimesheetMode = true;
                // When the dialog sets this flag, validation returns false and the import is
                // skipped.
                progressDlg.CancelBtnClickedOrInvalidAPIKey = false;
                progressDlg.ShowDialog();

                if (progressDlg.CancelBtnClickedOrInvalidAPIKey)
                {
                    return false;
                }

                string level1Error = progressDlg.Level1Error;
                string level2Error = progressDlg.Level2Error;
                string strHeading = "Timesheet Validation Errors";                
                string strMsgHeading = "Timesheet Validation Error";
                string strLogFileName = "TimesheetValidationErrorLog";
                // The summary lists the runs reported as not completed; after OK, the full errors
                // open in the log window.
                string msg = "Errors encountered validating timesheets.\n\nThe following pay runs could not be imported:\n"
                                    + progressDlg.NotCompletedInfo + "\n  Click OK to view the error log";

                string msg1 = "The following errors were encountered validating timesheets "
                                + "and must be rectified before the pay run import can proceed:" + Environment.NewLine + Environment.NewLine;

                string msg2 = "The following errors were encountered validating timesheets "
                               +"and can be skipped, however job costing journals will not be imported and must be entered manually:" + Environment.NewLine + Environment.NewLine;
            
                // There are three outcomes: with level 1 errors only, the user may choose to
                // continue; any level 2 errors stop the import once the log has been shown.
                if (!string.IsNullOrWhiteSpace(level1Error) || !string.IsNullOrWhiteSpace(level2Error))
                {
                    if (!string.IsNullOrEmpty(level1Error) && string.IsNullOrEmpty(level2Error))
                    {
                        MessageBox.Show(msg, strMsgHeading, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        using (frmPayRunErrorLog frmLog = new frmPayRunErrorLog())
                        {
                            frmLog.Text = strHeading;
                            frmLog.FileName = strLogFileName;
                            frmLog.LogText = msg2 + level1Error;
                            frmLog.ShowDialog();
                        }
                        // The default button is No; answering No returns false.
                        msg = "If you proceed with the pay run import, timesheets with validation errors will not be imported and must be entered manually once the pay run import is complete.\n\nAre you sure you want to continue ? \n";                        
                        if (MessageBox.Show(msg, strHeading, MessageBoxButtons.YesNo,
                            MessageBoxIcon.Error, MessageBoxDefaultButton.Button2) == DialogResult.No)
                        {
                            bValidateTimesheets = false;                                                        
                        }
                    }
                    else if (!string.IsNullOrWhiteSpace(level1Error) && !string.IsNullOrWhiteSpace(level2Error))
                    {
                        MessageBox.Show(msg, strMsgHeading, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        using (frmPayRunErrorLog frmLog = new frmPayRunErrorLog())
                        {
                            frmLog.Text = strHeading;
                            frmLog.FileName = strLogFileName;
                            // With both levels present, level 2 errors are listed first under
                            // msg1, then level 1 errors under msg2.
                            frmLog.LogText = msg1 + level2Error + Environment.NewLine + Environment.NewLine + msg2 + level1Error;
                            frmLog.ShowDialog();
                        }
                        bValidateTimesheets = false;
                    }
                    else if (string.IsNullOrWhiteSpace(level1Error) && !string.IsNullOrWhiteSpace(level2Error))
                    {
                        MessageBox.Show(msg, strMsgHeading, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        using (frmPayRunErrorLog frmLog = new frmPayRunErrorLog())
                        {
                            frmLog.Text = strHeading;
                            frmLog.FileName = strLogFileName;
                            frmLog.LogText = msg1 + level2Error;
                            frmLog.ShowDialog();
                        }
                        bValidateTimesheets = false;
                    }                    
                }
                else
                {
                    // With no errors, the result stays true unless the dialog has turned
                    // ValidateTimesheetMode off. In that case its error text is copied to msError
                    // and false is returned.
                    if (!progressDlg.ValidateTimesheetMode)
                    {
                        bValidateTimesheets = false;
                        this.msError = progressDlg.Error;
                    }
                }
            }
            return bValidateTimesheets;            
        }
    } // end of frmKeyPayPayRunSync clas

} // end of SytaNo
