/*
 * Imports every tagged, not yet completed pay run into the ledger on a worker task that starts
 * when the dialog is shown. For each pay run inside the GL posting range, the Transfer controllers
 * first retrieve earnings, superannuation, tax, deductions, leave and, optionally, timesheet
 * transactions into the form's list fields. The lists are posted through TransBuilder only when no
 * controller reported an error; the pay run is then audited and marked completed. Controllers
 * report progress through an off-screen label whose changes reach the visible label and progress
 * bar. Cancel requests are checked between steps, and a confirmed cancel rolls back each
 * uncompleted pay run of the session.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Lanvitro.Common;
using System.Collections.Generic;
using Lanvitro.Models.JobData;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Text;
using System.Linq;
using Transfer = Lanvitro.Transfer;

namespace SytaNo
{
    public partial class frmProgressDlg : Form
    {
        /// <summary>
        /// Passed to every DataHandler, TransBuilder, controller and audit call. It, the company
        /// number and the business id must be set before the dialog is shown, because the import
        /// starts from the Shown event.
        /// </summary>
        private string msUserId;
        private int miCompanyNumber;
        /// <summary>
        /// Only the Transfer controllers receive the business id; database access here uses the
        /// user id and company number alone.
        /// </summary>
        private int miBusinessId;
        /// <summary>
        /// Holds the joined error text of every pay run that could not be posted, one block per pay
        /// run followed by a blank line. It is only assigned when at least one pay run failed.
        /// </summary>
        private string msError = "";
        /// <summary>
        /// Level 1 and level 2 errors are gathered from the timesheet controller across all pay
        /// runs of a validation pass, and are reset when a pass starts.
        /// </summary>
        private string msLevel1Error = "";
        private string msLevel2Error = "";
        /// <summary>
        /// Receives the end date of every pay run the validation pass checked, one per line,
        /// whether or not that pay run produced errors.
        /// </summary>
        private string msNotCompletedInfo = "";

        /// <summary>
        /// Ids of the pay runs touched in this session. The rollback walks this list but acts only
        /// on ids whose row is still not completed, so pay runs finished before a cancel are kept.
        /// </summary>
        private IList<int> mUpdatedPayRunIDsList;
        /// <summary>
        /// When true together with PostTimesheets, a timesheet validation pass runs before any
        /// posting. While it is true, lblStatus changes hold the progress bar instead of advancing
        /// it. A passing validation sets it back to false.
        /// </summary>
        private bool mbValidateTimesheetMode;
        /// <summary>
        /// Set when the user confirms a cancel or the payroll service answers Unauthorized; it is
        /// exposed through CancelBtnClickedOrInvalidAPIKey and is never reset in this form.
        /// </summary>
        private bool mbCancelBtnClickedOrInvalidAPIKey;


        /// <summary>
        /// Working lists for one pay run, filled during the retrieving phase by the matching
        /// controller and posted in the posting phase. The first eight are reset to null when each
        /// pay run starts; the timesheet list is assigned only when timesheets are retrieved.
        /// </summary>
        private IList<Transactions> mEarningsTransList;
        private IList<Transactions> mSalSacMemVolContributionsTransList;
        private IList<Transactions> mSalSacMemVolAdjustmentsTransList;
        private IList<Transactions> mEmployerContributionsTransList;
        private IList<Transactions> mEmployerLiabilityTransList;
        private IList<Transactions> mPAYGTransList;
        private IList<Transactions> mDeductionsTransList;
        private IList<Transactions> mLeaveProvisionsTransList;
        private IList<Transactions> mTimesheetTransList;
        /// <summary>
        /// Errors and warnings of the current pay run. Any error text blocks all posting for that
        /// pay run, while warnings are only shown before posting.
        /// </summary>
        private StringBuilder msbPayRunErrors;
        private StringBuilder msbPayRunWarnings;
        /// <summary>
        /// Status label handed by ref to the controllers during an import. It is created per
        /// session, never added to the form, and its TextChanged handler copies its text to
        /// lblStatus.
        /// </summary>
        private Label mlblStatus;
        /// <summary>
        /// Non-null only while an import session runs. Cancel and the form's close box cancel it,
        /// and the worker replaces it with a fresh source when the user declines to cancel.
        /// </summary>
        private CancellationTokenSource mImportCancellationTokenSource;
        /// <summary>
        /// Adds the timesheet step to retrieving and posting, and changes the value each pay run's
        /// progress starts from.
        /// </summary>
        private bool mbPostTimesheets;


        /// <summary>
        /// Shared permission set; the flag at index 56 decides whether audit entries are written.
        /// </summary>
        private UserPermissions uPermission = UserPermissions.Instance;

        /// <summary>
        /// Transaction numbers posted in this session, in posting order. The summary range uses its
        /// first and last items, not its smallest and largest, and the rollback removes the numbers
        /// it deletes.
        /// </summary>
        private List<int> AllTranNoList;

        /// <summary>
        /// Start value for the progress bar when timesheets are posted. The validation pass resets
        /// it to 0 and raises it by 2 per in-range pay run until it reaches at least 5.
        /// </summary>
        private int miPayRunCountProgressBarValue = 1;

        //
        // PROPERTIES
        //

        #region PROPERTIES

        public string UserId
        {
            get
            {
                return msUserId;
            }
            set
            {
                msUserId = value;
            }
        }

        /// <summary>
        /// Selects the company whose databases every DataHandler and TransBuilder call in this form
        /// reads and writes.
        /// </summary>
        public int CompanyNumber
        {
            get
            {
                return miCompanyNumber;
            }
            set
            {
                miCompanyNumber = value;
            }
        }

        public int BusinessId
        {
            get
            {
                return miBusinessId;
            }
            set
            {
                miBusinessId = value;
            }
        }

        /// <summary>
        /// Filled at the end of an import with the errors of the pay runs that were not posted; see
        /// msError for the layout.
        /// </summary>
        public string Error
        {
            get
            {
                return msError;
            }
            set
            {
                msError = value;
            }
        }

        /// <summary>
        /// Level1Error, Level2Error and NotCompletedInfo are filled only by the timesheet
        /// validation pass, so they stay empty when validation does not run.
        /// </summary>
        public string Level1Error
        {
            get
            {
                return msLevel1Error;
            }
            set
            {
                msLevel1Error = value;
            }
        }

        public string Level2Error
        {
            get
            {
                return msLevel2Error;
            }
            set
            {
                msLevel2Error = value;
            }
        }

        public string NotCompletedInfo
        {
            get
            {
                return msNotCompletedInfo;
            }
            set
            {
                msNotCompletedInfo = value;
            }
        }

        /// <summary>
        /// Read back after the import. It is false when validation passed or was never requested,
        /// and still true when validation failed, was cancelled, or never started.
        /// </summary>
        public bool ValidateTimesheetMode
        {
            get
            {
                return mbValidateTimesheetMode;
            }
            set
            {
                mbValidateTimesheetMode = value;
            }
        }

        /// <summary>
        /// True after a confirmed cancel or an Unauthorized answer, including when that happens
        /// during the validation pass.
        /// </summary>
        public bool CancelBtnClickedOrInvalidAPIKey
        {
            get
            {
                return mbCancelBtnClickedOrInvalidAPIKey;
            }
            set
            {
                mbCancelBtnClickedOrInvalidAPIKey = value;
            }
        }
        public bool PostTimesheets
        {
            get
            {
                return mbPostTimesheets;
            }
            set
            {
                mbPostTimesheets = value;
            }
        }

        #endregion PROPERTIES


        /// <summary>
        /// Only builds the controls; the identity properties are set afterwards and are first read
        /// when the import starts on Shown.
        /// </summary>
        public frmProgressDlg()
        {
            InitializeComponent();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Test handler that runs only the employer liability controller for each not completed pay
        /// run whose Tag equals -1. It posts the transactions straight through TransBuilder, with
        /// no posting range check, closing links or audit entries, and leaves the pay run flags
        /// unchanged. One message box appears per pay run.
        /// </summary>
        private void btnEmployerLiab_Click(object sender, EventArgs e)
        {
            IList<Transactions> mTransList = null;
            DataHandler dh = new DataHandler(DatabaseTypeEnum.ACTIVEJOBS, msUserId, miCompanyNumber, "Select * From PayRuns Where Tag = -1  AND (Completed = 0 OR Completed IS NULL)", true);
            if (dh.IsValidDataSet())
            {
                foreach (DataRow drPayRun in dh.DataRows)
                {
                    int iKeyPayPayRunID = DataMethods.GetInteger(drPayRun, "PayRunID");
                    Transfer.Controllers.EmployerLiabilityController cntrldEmployerLiability =
                        new Transfer.Controllers.EmployerLiabilityController(this.UserId, this.CompanyNumber, this.BusinessId);
                    cntrldEmployerLiability.Error = string.Empty;
                    // This runs on the UI thread, so the controller writes directly into lblStatus
                    // by ref, and each change advances the progress bar through
                    // lblStatus_TextChanged.
                    mTransList = cntrldEmployerLiability.SyncEmployerLiability(iKeyPayPayRunID, ref this.lblStatus);
                    // An empty list still counts as success here, so a pay run with no liability
                    // lines shows the success message.
                    if (string.IsNullOrEmpty(cntrldEmployerLiability.Error) && mTransList != null)
                    {
                        TransBuilder trBuilder = new TransBuilder(msUserId, miCompanyNumber);
                        foreach (Transactions t in mTransList)
                        {
                            trBuilder.UpdateTransaction(t);
                        }
                        MessageBox.Show("Success..!", "Employer Liability import", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(cntrldEmployerLiability.Error, "Payrun Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                }
                dh.CloseDataHandler();
            }
        }

        /// <summary>
        /// Same flow for deductions, except that an empty list is treated as a failure and shows
        /// the controller's error text, which may itself be empty.
        /// </summary>
        private void btnDeductions_Click(object sender, EventArgs e)
        {
            IList<Transactions> mTransList = null;
            DataHandler dh = new DataHandler(DatabaseTypeEnum.ACTIVEJOBS, msUserId, miCompanyNumber, "Select * From PayRuns Where Tag = -1  AND (Completed = 0 OR Completed IS NULL)", true);
            if (dh.IsValidDataSet())
            {
                foreach (DataRow drPayRun in dh.DataRows)
                {
                    int iKeyPayPayRunID = DataMethods.GetInteger(drPayRun, "PayRunID");
                    Transfer.Controllers.PayRunDeductionsController cntrldDeductions = new Transfer.Controllers.PayRunDeductionsController(this.UserId, this.CompanyNumber, this.BusinessId);
                    cntrldDeductions.Error = string.Empty;
                    mTransList = cntrldDeductions.SyncPayRunDeductionsByPayRunID(iKeyPayPayRunID, ref this.lblStatus);
                    if (string.IsNullOrEmpty(cntrldDeductions.Error) && mTransList != null && mTransList.Count > 0)
                    {
                        TransBuilder trBuilder = new TransBuilder(msUserId, miCompanyNumber);
                        foreach (Transactions t in mTransList)
                        {
                            trBuilder.UpdateTransaction(t);
                        }
                        MessageBox.Show("Success..!", "Payrun deductions import", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(cntrldDeductions.Error, "Payrun Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                dh.CloseDataHandler();
            }
        }

        /// <summary>
        /// Same flow for employer contributions. A controller warning is shown first but does not
        /// stop the posting.
        /// </summary>
        private void btnCompalsoryExtraEmpContribs_Click(object sender, EventArgs e)
        {
            IList<Transactions> mTransList = null;
            DataHandler dh = new DataHandler(DatabaseTypeEnum.ACTIVEJOBS, msUserId, miCompanyNumber, "Select * From PayRuns Where Tag = -1  AND (Completed = 0 OR Completed IS NULL)", true);
            if (dh.IsValidDataSet())
            {
                foreach (DataRow drPayRun in dh.DataRows)
                {
                    int iKeyPayPayRunID = DataMethods.GetInteger(drPayRun, "PayRunID");
                    Transfer.Controllers.PayRunEmployerContributionsController cntrldEmployerContributions =
                        new Transfer.Controllers.PayRunEmployerContributionsController(this.msUserId, this.miCompanyNumber, this.miBusinessId);
                    cntrldEmployerContributions.Error = string.Empty;
                    cntrldEmployerContributions.Warning = string.Empty;
                    mTransList = cntrldEmployerContributions.SyncEmployerContributions(iKeyPayPayRunID, ref this.lblStatus);
                    if (string.IsNullOrEmpty(cntrldEmployerContributions.Error) && mTransList != null)
                    {
                        if (!string.IsNullOrEmpty(cntrldEmployerContributions.Warning))
                        {
                            MessageBox.Show(cntrldEmployerContributions.Warning.ToString(), "Pay run warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        TransBuilder trBuilder = new TransBuilder(msUserId, miCompanyNumber);
                        foreach (Transactions t in mTransList)
                        {
                            trBuilder.UpdateTransaction(t);
                        }
                        MessageBox.Show("Success..!", "Employer Contributions import", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(cntrldEmployerContributions.Error, "Payrun Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                dh.CloseDataHandler();
            }
        }

        /// <summary>
        /// Runs two steps per pay run with one controller: contributions, then adjustments. Each
        /// step clears the controller's error first and is posted or reported on its own, so a
        /// failed contributions step does not stop the adjustments step.
        /// </summary>
        private void btnSalSacMemVolContibs_Click(object sender, EventArgs e)
        {
            IList<Transactions> mTransList = null;
            IList<Transactions> mTransList2 = null;

            DataHandler dh = new DataHandler(DatabaseTypeEnum.ACTIVEJOBS, msUserId, miCompanyNumber, "Select * From PayRuns Where Tag = -1  AND (Completed = 0 OR Completed IS NULL)", true);
            if (dh.IsValidDataSet())
            {
                foreach (DataRow drPayRun in dh.DataRows)
                {
                    int iKeyPayPayRunID = DataMethods.GetInteger(drPayRun, "PayRunID");
                    Transfer.Controllers.PayRunSalarySacrificeController cntrldSalSacMemVolContributions =
                        new Transfer.Controllers.PayRunSalarySacrificeController(this.msUserId, this.miCompanyNumber, this.miBusinessId);

                    cntrldSalSacMemVolContributions.Error = string.Empty;
                    mTransList = cntrldSalSacMemVolContributions.SyncSalSacMemVolContributions(iKeyPayPayRunID, ref this.lblStatus);
                    if (string.IsNullOrEmpty(cntrldSalSacMemVolContributions.Error) && mTransList != null)
                    {
                        TransBuilder trBuilder = new TransBuilder(msUserId, miCompanyNumber);
                        foreach (Transactions t in mTransList)
                        {
                            trBuilder.UpdateTransaction(t);
                        }
                        MessageBox.Show("Success..!", "Salary Sacrifice AND Member Voluntary Contributions", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(cntrldSalSacMemVolContributions.Error, "Pay run Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    cntrldSalSacMemVolContributions.Error = string.Empty;
                    mTransList2 = cntrldSalSacMemVolContributions.SyncSalSacMemVolAdjustments(iKeyPayPayRunID, ref this.lblStatus);
                    if (string.IsNullOrEmpty(cntrldSalSacMemVolContributions.Error) && mTransList2 != null)
                    {
                        TransBuilder trBuilder = new TransBuilder(msUserId, miCompanyNumber);
                        foreach (Transactions t in mTransList2)
                        {
                            trBuilder.UpdateTransaction(t);
                        }
                        MessageBox.Show("Success..!", "Salary Sacrifice AND Member Voluntary Adjustments", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(cntrldSalSacMemVolContributions.Error, "Payrun Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                dh.CloseDataHandler();
            }
        }

        /// <summary>
        /// Same flow for earnings; only the error text decides success, and the returned list is
        /// posted as it is.
        /// </summary>
        private void btnEarnings_Click(object sender, EventArgs e)
        {
            IList<Transactions> mTransList = null;
            DataHandler dh = new DataHandler(DatabaseTypeEnum.ACTIVEJOBS, msUserId, miCompanyNumber, "Select * From PayRuns Where Tag = -1  AND (Completed = 0 OR Completed IS NULL)", true);
            if (dh.IsValidDataSet())
            {
                foreach (DataRow drPayRun in dh.DataRows)
                {
                    int iKeyPayPayRunID = DataMethods.GetInteger(drPayRun, "PayRunID");
                    Transfer.Controllers.PayRunEarningsController cntrldEarnings = new Transfer.Controllers.PayRunEarningsController(this.UserId, this.CompanyNumber, this.BusinessId);
                    cntrldEarnings.Error = string.Empty;
                    mTransList = cntrldEarnings.SyncPayRunEarningsByPayRunID(iKeyPayPayRunID, ref this.lblStatus);
                    if (string.IsNullOrEmpty(cntrldEarnings.Error))
                    {
                        TransBuilder trBuilder = new TransBuilder(msUserId, miCompanyNumber);
                        foreach (Transactions t in mTransList)
                        {
                            trBuilder.UpdateTransaction(t);
                        }
                        MessageBox.Show("Success..!", "Payrun earnings import", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(cntrldEarnings.Error, "Payrun Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                dh.CloseDataHandler();
            }
        }

        /// <summary>
        /// Same flow for PAYG; as with deductions, an empty list is reported as an error.
        /// </summary>
        private void btnPYG_Click(object sender, EventArgs e)
        {
            IList<Transactions> mTransList = null;
            DataHandler dh = new DataHandler(DatabaseTypeEnum.ACTIVEJOBS, msUserId, miCompanyNumber, "Select * From PayRuns Where Tag = -1  AND (Completed = 0 OR Completed IS NULL)", true);
            if (dh.IsValidDataSet())
            {
                foreach (DataRow drPayRun in dh.DataRows)
                {
                    int iKeyPayPayRunID = DataMethods.GetInteger(drPayRun, "PayRunID");
                    Transfer.Controllers.PayRunPAYGController cntrldPAYG = new Transfer.Controllers.PayRunPAYGController(this.UserId, this.CompanyNumber, this.BusinessId);
                    cntrldPAYG.Error = string.Empty;
                    mTransList = cntrldPAYG.SyncPayRunPAYGByPayRunID(iKeyPayPayRunID, ref this.lblStatus);
                    if (string.IsNullOrEmpty(cntrldPAYG.Error) && mTransList != null && mTransList.Count > 0)
                    {
                        TransBuilder trBuilder = new TransBuilder(msUserId, miCompanyNumber);
                        foreach (Transactions t in mTransList)
                        {
                            trBuilder.UpdateTransaction(t);
                        }
                        MessageBox.Show("Success..!", "Payrun PAYG import", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(cntrldPAYG.Error, "Payrun Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                dh.CloseDataHandler();
            }
        }
        /// <summary>
        /// Fires when a controller changes the off-screen status label, usually on the worker
        /// thread. The text is copied to lblStatus after the current pay run caption, giving for
        /// example "Pay Run ... (2 of 5) - Retrieving Tax". BeginInvoke queues the copy on the UI
        /// thread without blocking the worker.
        /// </summary>
        private void mlblStatus_TextChanged(object sender, EventArgs e)
        {
            if (lblStatus.InvokeRequired)
            {
                lblStatus.BeginInvoke((MethodInvoker)delegate ()
                {
                    // Setting lblStatus.Text raises lblStatus_TextChanged in turn, which moves the
                    // progress bar.
                    lblStatus.Text = lblPayRun.Text + mlblStatus.Text;
                });
            }
            else
            {
                lblStatus.Text = lblPayRun.Text + mlblStatus.Text;
            }

        }

        /// <summary>
        /// Pins the designer size as both minimum and maximum, so the dialog cannot be resized.
        /// </summary>
        private void frmProgressDlg_Load(object sender, EventArgs e)
        {
            this.MaximumSize = this.Size;
            this.MinimumSize = this.Size;
        }

        /// <summary>
        /// Starts the import as soon as the dialog is first shown; awaiting keeps the UI thread
        /// free while the worker task runs.
        /// </summary>
        private async void frmProgressDlg_Shown(object sender, EventArgs e)
        {
            await PayRunImportWrapperAsync();
        }
        /// <summary>
        /// Runs one import session. It hooks the off-screen status label and starts SyncPayrunsData
        /// on a thread pool task with a new cancellation token. Back on the UI thread after the
        /// await, it unhooks the label, rolls back if the session ended cancelled, reports the
        /// posted transaction range and closes the dialog.
        /// </summary>
        private async Task PayRunImportWrapperAsync()
        {
            // A new label per session; the handler is detached after the worker finishes, so each
            // session forwards status text through exactly one subscription.
            mlblStatus = new Label();
            mlblStatus.TextChanged += mlblStatus_TextChanged;

            // A non-null source marks an import in progress for btnCancel_Click and FormClosing.
            mImportCancellationTokenSource = new CancellationTokenSource();
            var ImportCancellationToken = mImportCancellationTokenSource.Token;

            // The local token is passed by ref. When the user declines a cancel, CancelImportDlg
            // replaces it through that ref, so the remaining checkpoints see an uncancelled token.
            await Task.Factory.StartNew(() =>
            {
                ImportCancellationToken.ThrowIfCancellationRequested();
                SyncPayrunsData(mlblStatus, ref ImportCancellationToken);
            }, mImportCancellationTokenSource.Token);
            mlblStatus.TextChanged -= mlblStatus_TextChanged;
            mlblStatus = null;

            if (mImportCancellationTokenSource != null)
            {
                // This reads the source that is current now. After a declined cancel that is the
                // replacement source, which is not cancelled, so no rollback happens.
                if (mImportCancellationTokenSource.IsCancellationRequested)
                {
                    //import was canceled .. rollback
                    CancelCurrentImportSession();
                }
                //so we dont get the cancelled message next time
                mImportCancellationTokenSource.Dispose();
                // With the source gone, FormClosing no longer turns the Close call below into a
                // cancel request.
                mImportCancellationTokenSource = null;
            }

            // Numbers removed by a rollback are already gone from the list, so the message counts
            // only kept transactions. For example, numbers 101 to 110 posted in order give "10
            // Transactions updated (101-110)".
            if (AllTranNoList != null && AllTranNoList.Count > 0)
            {
                MessageBox.Show(AllTranNoList.Count.ToString() + " Transactions updated (" +
                                        AllTranNoList.First().ToString() + "-" + AllTranNoList.Last().ToString() + ")", "Pay Run(s) Transactions Updated", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            this.Close();
        }

        /// <summary>
        /// Starts another session with the same flow as on Shown; SyncPayrunsData rebuilds its
        /// lists, so the totals start from zero.
        /// </summary>
        private async void btnSyncAll_Click(object sender, EventArgs e)
        {
            await PayRunImportWrapperAsync();
        }

        /// <summary>
        /// Called on the worker thread from IsCancelImportCancelButtonClick after the token was
        /// cancelled, and No is the default button. Yes is only returned to the caller, which stops
        /// the worker. No disposes the cancelled source and installs a fresh one, updating both the
        /// field and the caller's token, so later checkpoints and the wrapper see no cancel.
        /// </summary>
        private DialogResult CancelImportDlg(ref CancellationToken pImportCancellationToken)
        {
            DialogResult response = MessageBox.Show("Are you sure you want to cancel the pay run import? \n" +
                                                    "Note: Individual transactions for any pay runs not completed will not be posted to the audit trail.", "Cancel Pay Run import",
                                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

            if (response == DialogResult.No)
            {
                mImportCancellationTokenSource.Dispose();
                mImportCancellationTokenSource = null;
                mImportCancellationTokenSource = new CancellationTokenSource();
                pImportCancellationToken = mImportCancellationTokenSource.Token;
                pImportCancellationToken.ThrowIfCancellationRequested();
            }
            return response;
        }

        /// <summary>
        /// Only requests cancellation. The worker notices it at its next checkpoint between steps
        /// and asks the user there; with no import running, the click does nothing.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (mImportCancellationTokenSource != null)
            {
                mImportCancellationTokenSource.Cancel();
            }
        }

        private void btnLeaveProv_Click(object sender, EventArgs e)
        {
            IList<Transactions> mTransList = null;
            DataHandler dh = new DataHandler(DatabaseTypeEnum.ACTIVEJOBS, msUserId, miCompanyNumber, "Select * From PayRuns Where Tag = -1  AND (Completed = 0 OR Completed IS NULL)", true);
            if (dh.IsValidDataSet())
            {
                foreach (DataRow drPayRun in dh.DataRows)
                {
                    int iKeyPayPayRunID = DataMethods.GetInteger(drPayRun, "PayRunID");
                    Transfer.Controllers.PayRunLeaveProvisionsController cntrldLeaveProvisions = new Transfer.Controllers.PayRunLeaveProvisionsController(this.UserId, this.CompanyNumber, this.BusinessId);
                    cntrldLeaveProvisions.Error = string.Empty;
                    mTransList = cntrldLeaveProvisions.SyncPayRunLeaveProvisionsByPayRunID(iKeyPayPayRunID, ref this.lblStatus);
                    if (string.IsNullOrEmpty(cntrldLeaveProvisions.Error) && mTransList != null && mTransList.Count > 0)
                    {
                        TransBuilder trBuilder = new TransBuilder(msUserId, miCompanyNumber);
                        foreach (Transactions t in mTransList)
                        {
                            trBuilder.UpdateTransaction(t);
                        }
                        MessageBox.Show("Success..!", "Payrun leave provisions import", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(cntrldLeaveProvisions.Error, "Payrun Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                dh.CloseDataHandler();
            }
        }
        /// <summary>
        /// Returns true when the period end date or the payment date falls outside the posting
        /// range dtFTDates0 to dtFTDates1, and can warn with a message naming the failing dates.
        /// Example: with a range from the 1st to the 30th of a month, an end date on the 30th and a
        /// payment date on the 31st, only the payment date part appears, followed by the range.
        /// </summary>
        private bool PayRunDatesOutsidePostingRange(DateTime dtFTDates0, DateTime dtFTDates1, DateTime pdEndDates, DateTime pdPaidDates, bool pbShowWarning = true)
        {
            bool bPayRunDatesOutsidePostingRange = false;
            string sWarning = string.Empty;
            string sDateEnd = string.Empty;
            string sDatePaid = string.Empty;

            // Both ends of the range are allowed; a date equal to either end counts as inside.
            if ((pdEndDates < dtFTDates0 || pdEndDates > dtFTDates1))
            {
                sDateEnd = pdEndDates.ToString("dd/MM/yyyy");
            }

            if ((pdPaidDates < dtFTDates0 || pdPaidDates > dtFTDates1))
            {
                sDatePaid = pdPaidDates.ToString("dd/MM/yyyy");
            }

            if (!string.IsNullOrEmpty(sDateEnd))
            {
                sWarning = "You cannot import a pay run with a period end date of " + sDateEnd;
            }

            // When both dates fail, the message joins them as "... period end date of X or payment
            // date of Y".
            if (!string.IsNullOrEmpty(sDatePaid))
            {
                if (string.IsNullOrEmpty(sWarning))
                {
                    sWarning = "You cannot import a pay run with a payment date of " + sDatePaid;
                }
                else
                {
                    sWarning = sWarning + " or payment date of " + sDatePaid;
                }
            }

            if (!string.IsNullOrEmpty(sWarning))
            {
                bPayRunDatesOutsidePostingRange = true;
                // The return value does not depend on pbShowWarning; the flag only suppresses the
                // message box.
                if (pbShowWarning)
                {
                    sWarning = sWarning + " as it falls outside the allowable posting range of " + dtFTDates0.ToString("dd/MM/yyyy") +
                                                                                                 " - " + dtFTDates1.ToString("dd/MM/yyyy");

                    MessageBox.Show(sWarning, "Pay Run Import",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                }

            }

            return bPayRunDatesOutsidePostingRange;
        }
        /// <summary>
        /// Worker-thread body of an import. It loads the posting range, selects every tagged, not
        /// completed pay run and optionally validates timesheets first. For each pay run in range
        /// it retrieves all parts and posts them only if no controller reported an error. Any
        /// checkpoint can stop the whole loop; pay runs completed before the stop stay posted, and
        /// the wrapper rolls back the rest.
        /// </summary>
        private void SyncPayrunsData(Label plblStatus, ref CancellationToken pImportCancellationToken)
        {
            // Both lists are rebuilt per session, because the summary and the rollback must
            // reflect only this session.
            this.AllTranNoList = new List<int>();
            mUpdatedPayRunIDsList = new List<int>();
            /*Getting FROM TO dates*/
            DateTime?[] dtFTDates = new GLPostDateHelper(msUserId, miCompanyNumber).GetFromToDates();

            // Without both ends of the range nothing is selected or posted, and the dialog then
            // closes with no summary.
            if (dtFTDates[0] == null || dtFTDates[1] == null)
            {
                MessageBox.Show("GL Posting Dates not found..", "Pay Run Import",
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            /*Getting FROM TO dates*/

            DataHandler dh = new DataHandler(DatabaseTypeEnum.ACTIVEJOBS, msUserId, miCompanyNumber, "Select * From PayRuns Where NOT(Tag = 0 OR Tag IS NULL)  AND (Completed = 0 OR Completed IS NULL)", true);
            // The selection takes any Tag that is neither 0 nor null, whereas the test buttons
            // match only Tag = -1; completed pay runs are never selected again.
            if (dh.IsValidDataSet())
            {
                /*when PostTimesheets is asked to be checked*/
                bool bCanUpdateTimesheets = true;
                // The validation pass runs only when timesheets are posted and validation is
                // requested. On failure the import ends before anything is posted. On success the
                // mode is cleared, and the flag below turns off the date warning in the posting
                // loop, because validation already showed it for each pay run.
                if (mbPostTimesheets && mbValidateTimesheetMode)
                {
                    if (!ValidatingTimeSheet(dh, dtFTDates[0].Value, dtFTDates[1].Value, plblStatus, ref pImportCancellationToken))
                    {
                        return; // can not update timesheets..
                    }
                    else
                    {
                        mbValidateTimesheetMode = false;
                        bCanUpdateTimesheets = false;
                    }
                }
                /*when PostTimesheets is asked to be checked*/

                int iPayRunCount = 0;
                string sActionPerform = "";
                string sErr = "";
                string sErrPay = "";
                // Drops the ids the validation pass added, so each pay run appears once for the
                // rollback.
                mUpdatedPayRunIDsList.Clear();
                foreach (DataRow drPayRun in dh.DataRows)
                {
                    mEarningsTransList = null;
                    mSalSacMemVolContributionsTransList = null;
                    mSalSacMemVolAdjustmentsTransList = null;
                    mEmployerContributionsTransList = null;
                    mEmployerLiabilityTransList = null;
                    mPAYGTransList = null;
                    mDeductionsTransList = null;
                    mLeaveProvisionsTransList = null;
                    // New builders per pay run keep one pay run's errors or warnings from blocking
                    // or showing up for the next.
                    msbPayRunErrors = new StringBuilder();
                    msbPayRunWarnings = new StringBuilder();
                    msbPayRunErrors.Clear();
                    msbPayRunWarnings.Clear();

                    int iKeyPayPayRunID = DataMethods.GetInteger(drPayRun, "PayRunID");
                    // Counter is passed only to the timesheet controller, together with the pay
                    // run id.
                    int iCounter = DataMethods.GetInteger(drPayRun, "Counter");

                    // Recorded before the date check, so every selected pay run the loop reaches
                    // becomes a rollback candidate.
                    mUpdatedPayRunIDsList.Add(iKeyPayPayRunID);

                    DateTime dPayRunEndDate = DataMethods.GetDate(drPayRun, "EndDate");
                    DateTime dPayRunPaymentDate = DataMethods.GetDate(drPayRun, "PaidDate");
                    iPayRunCount++;

                    string sDateCombo = dPayRunEndDate.ToString("dd/MM/yyyy");
                    // Caption example: the second of 5 selected pay runs reads "Pay Run <end date>
                    // (2 of 5) - ". The total counts all selected rows, including those skipped
                    // for their dates.
                    string sPayRun = "Pay Run " + dPayRunEndDate.ToString("dd/MM/yyyy") + " (" + iPayRunCount.ToString() + " of " + dh.DataRowCount.ToString() + ") - ";

                    // Pay runs outside the posting range are skipped entirely. They are not
                    // retrieved, posted or listed in the error summary, and they stay tagged for a
                    // later import.
                    if (!PayRunDatesOutsidePostingRange(dtFTDates[0].Value, dtFTDates[1].Value, dPayRunEndDate, dPayRunPaymentDate, bCanUpdateTimesheets))
                    {
                        // lblPayRun belongs to the UI thread; from the worker InvokeRequired is
                        // true, so the caption is queued with BeginInvoke.
                        if (lblPayRun.InvokeRequired)
                        {
                            lblPayRun.BeginInvoke((MethodInvoker)delegate ()
                            {
                                lblPayRun.Text = sPayRun;
                            });
                        }
                        else
                        {
                            lblPayRun.Text = sPayRun;
                        }

                        sActionPerform = "Retrieving ";


                        // Each pay run restarts the bar at a low value, and every status text
                        // change then adds 4. With timesheets the start is
                        // miPayRunCountProgressBarValue: its initial 1 becomes 3, while after a
                        // validation pass it is already 2, 4 or 6 and is kept.
                        if (!mbPostTimesheets)
                        {
                            this.SetProgressBarValue(1);
                        }
                        else
                        {
                            if (miPayRunCountProgressBarValue == 1)
                            {
                                miPayRunCountProgressBarValue += 2;
                            }
                            this.SetProgressBarValue(miPayRunCountProgressBarValue);
                        }

                        /*Earnings*/
                        plblStatus.Text = sActionPerform + "Earnings";
                        // Every controller receives plblStatus by ref and writes its own progress
                        // text into it; each change reaches the visible label through
                        // mlblStatus_TextChanged.
                        Transfer.Controllers.PayRunEarningsController cntrldEarnings = new Transfer.Controllers.PayRunEarningsController(UserId, CompanyNumber, BusinessId);
                        cntrldEarnings.Error = string.Empty;

                        mEarningsTransList = cntrldEarnings.SyncPayRunEarningsByPayRunID(iKeyPayPayRunID, ref plblStatus);
                        /*Nail the import if the key is invalid and import is triggered from toolbar icon*/
                        if (!mbPostTimesheets && cntrldEarnings.HttpStatusKeyPayApi == HttpStatusCode.Unauthorized)
                        {
                            // Checked here only when timesheets are not posted; with timesheets,
                            // the validation pass checks the timesheet controller's status
                            // instead. Returning leaves the token uncancelled, so the wrapper does
                            // no rollback and pay runs completed earlier stay posted.
                            MessageBox.Show(Warnings.InvalidApiKey, "Invalid Api Key", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            CancelBtnClickedOrInvalidAPIKey = true;
                            return;
                        }

                        if (!string.IsNullOrEmpty(cntrldEarnings.Error))
                        {
                            // Errors are collected, not acted on; retrieval goes on through all
                            // parts, so one message can list every failing part of this pay run.
                            msbPayRunErrors.AppendLine(cntrldEarnings.Error);
                        }
                        /*Earnings*/

                        //cancel import button check
                        if (IsCancelImportCancelButtonClick(ref pImportCancellationToken))
                        {
                            // Stopping here posts nothing for this pay run. The wrapper then
                            // deletes the transactions of every uncompleted pay run recorded in
                            // this session.
                            return;
                        }

                        /*SalSac/ER Member contribution*/
                        plblStatus.Text = sActionPerform + "Superannuation";
                        Transfer.Controllers.PayRunSalarySacrificeController cntrldSalSacMemVolContribCont = new Transfer.Controllers.PayRunSalarySacrificeController(msUserId, miCompanyNumber, miBusinessId);
                        cntrldSalSacMemVolContribCont.Error = string.Empty;

                        mSalSacMemVolContributionsTransList = cntrldSalSacMemVolContribCont.SyncSalSacMemVolContributions(iKeyPayPayRunID, ref plblStatus);

                        if (!string.IsNullOrEmpty(cntrldSalSacMemVolContribCont.Error))
                        {
                            msbPayRunErrors.AppendLine(cntrldSalSacMemVolContribCont.Error);
                        }
                        /*SalSac/ER Member contribution*/

                        //cancel import button check
                        if (IsCancelImportCancelButtonClick(ref pImportCancellationToken))
                        {
                            return;
                        }

                        /*SalSac/ER Member adjustment*/
                        plblStatus.Text = sActionPerform + "Superannuation";
                        // The same controller serves contributions and adjustments; clearing its
                        // error keeps the contributions error from being appended a second time.
                        cntrldSalSacMemVolContribCont.Error = string.Empty;

                        mSalSacMemVolAdjustmentsTransList = cntrldSalSacMemVolContribCont.SyncSalSacMemVolAdjustments(iKeyPayPayRunID, ref plblStatus);

                        if (!string.IsNullOrEmpty(cntrldSalSacMemVolContribCont.Error))
                        {
                            msbPayRunErrors.AppendLine(cntrldSalSacMemVolContribCont.Error);
                        }
                        /*SalSac/ER Member adjustment*/

                        //cancel import button check
                        if (IsCancelImportCancelButtonClick(ref pImportCancellationToken))
                        {
                            return;
                        }

                        /*Employer contribution*/
                        plblStatus.Text = sActionPerform + "Superannuation";
                        Transfer.Controllers.PayRunEmployerContributionsController cntrldEmployerContributions =
                            new Transfer.Controllers.PayRunEmployerContributionsController(msUserId, miCompanyNumber, miBusinessId);
                        cntrldEmployerContributions.Error = string.Empty;
                        // Only this controller reports warnings. They are shown once the pay run
                        // is free of errors and do not block posting.
                        cntrldEmployerContributions.Warning = string.Empty;

                        mEmployerContributionsTransList = cntrldEmployerContributions.SyncEmployerContributions(iKeyPayPayRunID, ref plblStatus);

                        if (!string.IsNullOrEmpty(cntrldEmployerContributions.Error))
                        {
                            msbPayRunErrors.AppendLine(cntrldEmployerContributions.Error);
                        }
                        if (!string.IsNullOrEmpty(cntrldEmployerContributions.Warning))
                        {
                            msbPayRunWarnings.AppendLine(cntrldEmployerContributions.Warning);
                        }
                        /*Employer contribution*/

                        //cancel import button check
                        if (IsCancelImportCancelButtonClick(ref pImportCancellationToken))
                        {
                            return;
                        }

                        /*employer liability*/
                        plblStatus.Text = sActionPerform + "Superannuation";
                        Transfer.Controllers.EmployerLiabilityController cntrldEmployerLiability =
                            new Transfer.Controllers.EmployerLiabilityController(this.UserId, this.CompanyNumber, this.BusinessId);
                        cntrldEmployerLiability.Error = string.Empty;

                        mEmployerLiabilityTransList = cntrldEmployerLiability.SyncEmployerLiability(iKeyPayPayRunID, ref plblStatus);
                        if (!string.IsNullOrEmpty(cntrldEmployerLiability.Error))
                        {
                            msbPayRunErrors.AppendLine(cntrldEmployerLiability.Error);
                        }
                        /*employer liability*/

                        //cancel import button check
                        if (IsCancelImportCancelButtonClick(ref pImportCancellationToken))
                        {
                            return;
                        }

                        /*pay as you go*/
                        plblStatus.Text = sActionPerform + "Tax";
                        Transfer.Controllers.PayRunPAYGController cntrldPAYG = new Transfer.Controllers.PayRunPAYGController(UserId, CompanyNumber, BusinessId);
                        cntrldPAYG.Error = string.Empty;

                        mPAYGTransList = cntrldPAYG.SyncPayRunPAYGByPayRunID(iKeyPayPayRunID, ref plblStatus);
                        if (!string.IsNullOrEmpty(cntrldPAYG.Error))
                        {
                            msbPayRunErrors.AppendLine(cntrldPAYG.Error);
                        }
                        /*pay as you go*/

                        //cancel import button check
                        if (IsCancelImportCancelButtonClick(ref pImportCancellationToken))
                        {
                            return;
                        }

                        /*Deductions*/
                        plblStatus.Text = sActionPerform + "Deductions";
                        Transfer.Controllers.PayRunDeductionsController cntrldDeductions = new Transfer.Controllers.PayRunDeductionsController(this.UserId, this.CompanyNumber, this.BusinessId);
                        cntrldDeductions.Error = string.Empty;

                        mDeductionsTransList = cntrldDeductions.SyncPayRunDeductionsByPayRunID(iKeyPayPayRunID, ref plblStatus);
                        if (!string.IsNullOrEmpty(cntrldDeductions.Error))
                        {
                            msbPayRunErrors.AppendLine(cntrldDeductions.Error);
                        }
                        /*Deductions*/

                        //cancel import button check
                        if (IsCancelImportCancelButtonClick(ref pImportCancellationToken))
                        {
                            return;
                        }

                        /*Leave Provisions*/
                        plblStatus.Text = sActionPerform + "Leave";
                        Transfer.Controllers.PayRunLeaveProvisionsController cntrldLeaveProvisions = new Transfer.Controllers.PayRunLeaveProvisionsController(this.UserId, this.CompanyNumber, this.BusinessId);
                        cntrldLeaveProvisions.Error = string.Empty;

                        mLeaveProvisionsTransList = cntrldLeaveProvisions.SyncPayRunLeaveProvisionsByPayRunID(iKeyPayPayRunID, ref plblStatus);
                        if (!string.IsNullOrEmpty(cntrldLeaveProvisions.Error))
                        {
                            msbPayRunErrors.AppendLine(cntrldLeaveProvisions.Error);
                        }
                        /*Leave Provisions*/

                        //cancel import button check
                        if (IsCancelImportCancelButtonClick(ref pImportCancellationToken))
                        {
                            return;
                        }

                        /*timesheet --- when PostTimesheets is asked to be checked*/
                        if (mbPostTimesheets)
                        {
                            plblStatus.Text = sActionPerform + "Timesheet";
                            Transfer.Controllers.TimesheetsController cntrldTimesheet = new Transfer.Controllers.TimesheetsController(this.UserId, this.CompanyNumber, this.BusinessId);
                            cntrldTimesheet.Error = string.Empty;

                            // Unlike the other controllers, this one also receives Counter and the
                            // payment date; its transactions are posted last, after leave.
                            mTimesheetTransList = cntrldTimesheet.SyncTimesheetByPayRunID(iCounter, iKeyPayPayRunID, dPayRunPaymentDate, ref plblStatus, false /*No validation*/);
                            if (!string.IsNullOrEmpty(cntrldTimesheet.Error))
                            {
                                msbPayRunErrors.AppendLine(cntrldTimesheet.Error);
                            }

                            //cancel import button check
                            if (IsCancelImportCancelButtonClick(ref pImportCancellationToken))
                            {
                                return;
                            }
                        }
                        /*timesheet*/


                        if (string.IsNullOrEmpty(msbPayRunErrors.ToString()))
                        {
                            // Reached only when every retrieving step succeeded. The warning box
                            // is modal on the worker thread, so posting waits until the user
                            // closes it.
                            if (!string.IsNullOrEmpty(msbPayRunWarnings.ToString()))
                            {
                                MessageBox.Show(msbPayRunWarnings.ToString(), "Pay run warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }

                            plblStatus.Text = sActionPerform + " done";

                            // iClosingTranNo stays 0 unless earnings were posted, and 0 tells
                            // UpdateTransactions not to link anything.
                            int iClosingTranNo = 0;
                            IList<int> transNumberList = null;

                            sActionPerform = "Posting ";

                            /* only for earning */
                            if (mEarningsTransList != null && mEarningsTransList.Count > 0)
                            {
                                plblStatus.Text = sActionPerform + "Earnings";
                                transNumberList = UpdateTransactions(mEarningsTransList);
                                if (transNumberList != null && transNumberList.Count > 0)
                                {
                                    // The first earnings transaction number becomes the closing
                                    // number. SetEarningsTransClosingTransField receives the first
                                    // and last earnings numbers and that closing number; for
                                    // example, earnings posted as 201 to 204 pass 201, 204 and
                                    // 201.
                                    iClosingTranNo = transNumberList.First();
                                    int iOpenTranNo = transNumberList.First();
                                    int iLastTranNo = transNumberList.Last();
                                    TransBuilder trb = new TransBuilder(msUserId, miCompanyNumber);
                                    trb.SetEarningsTransClosingTransField(iOpenTranNo, iLastTranNo, iClosingTranNo);
                                }
                                // UpdateTransactions always returns a list, which is empty when
                                // nothing was posted.
                                AllTranNoList.AddRange(transNumberList);
                            }
                            //cancel import button check
                            if (IsCancelImportCancelButtonClick(ref pImportCancellationToken))
                            {
                                // A stop between posting steps leaves this pay run partly posted
                                // and not completed. The rollback then deletes the transactions
                                // stored under this pay run's id.
                                return;
                            }

                            // Posting order is fixed: earnings come first because their first
                            // number is the link target, then adjustments, liability, employer
                            // contributions, member contributions, tax, deductions, leave and
                            // timesheets. AllTranNoList follows this order.
                            if (mSalSacMemVolAdjustmentsTransList != null && mSalSacMemVolAdjustmentsTransList.Count > 0)
                            {
                                plblStatus.Text = sActionPerform + "Superannuation 1/4";
                                // Adjustments, tax and deductions receive the closing number, so
                                // their last line, and any line already carrying a closing number,
                                // points at the first earnings transaction. Liability,
                                // contributions, leave and timesheets are posted unlinked.
                                transNumberList = UpdateTransactions(mSalSacMemVolAdjustmentsTransList, iClosingTranNo);
                                AllTranNoList.AddRange(transNumberList);
                            }
                            //cancel import button check
                            if (IsCancelImportCancelButtonClick(ref pImportCancellationToken))
                            {
                                return;
                            }

                            if (mEmployerLiabilityTransList != null && mEmployerLiabilityTransList.Count > 0)
                            {
                                plblStatus.Text = sActionPerform + "Superannuation 2/4";
                                transNumberList = UpdateTransactions(mEmployerLiabilityTransList);
                                AllTranNoList.AddRange(transNumberList);
                            }
                            //cancel import button check
                            if (IsCancelImportCancelButtonClick(ref pImportCancellationToken))
                            {
                                return;
                            }

                            if (mEmployerContributionsTransList != null && mEmployerContributionsTransList.Count > 0)
                            {
                                plblStatus.Text = sActionPerform + "Superannuation 3/4";
                                transNumberList = UpdateTransactions(mEmployerContributionsTransList);
                                AllTranNoList.AddRange(transNumberList);
                            }
                            //cancel import button check
                            if (IsCancelImportCancelButtonClick(ref pImportCancellationToken))
                            {
                                return;
                            }

                            if (mSalSacMemVolContributionsTransList != null && mSalSacMemVolContributionsTransList.Count > 0)
                            {
                                plblStatus.Text = sActionPerform + "Superannuation 4/4";
                                transNumberList = UpdateTransactions(mSalSacMemVolContributionsTransList);
                                AllTranNoList.AddRange(transNumberList);
                            }
                            //cancel import button check
                            if (IsCancelImportCancelButtonClick(ref pImportCancellationToken))
                            {
                                return;
                            }

                            if (mPAYGTransList != null && mPAYGTransList.Count > 0)
                            {
                                plblStatus.Text = sActionPerform + "Tax";
                                transNumberList = UpdateTransactions(mPAYGTransList, iClosingTranNo);
                                AllTranNoList.AddRange(transNumberList);
                            }
                            //cancel import button check
                            if (IsCancelImportCancelButtonClick(ref pImportCancellationToken))
                            {
                                return;
                            }

                            if (mDeductionsTransList != null && mDeductionsTransList.Count > 0)
                            {
                                plblStatus.Text = sActionPerform + "Deductions";
                                transNumberList = UpdateTransactions(mDeductionsTransList, iClosingTranNo);
                                AllTranNoList.AddRange(transNumberList);
                            }
                            //cancel import button check
                            if (IsCancelImportCancelButtonClick(ref pImportCancellationToken))
                            {
                                return;
                            }

                            if (mLeaveProvisionsTransList != null && mLeaveProvisionsTransList.Count > 0)
                            {
                                plblStatus.Text = sActionPerform + "Leave";
                                transNumberList = UpdateTransactions(mLeaveProvisionsTransList);
                                AllTranNoList.AddRange(transNumberList);
                            }
                            //cancel import button check
                            if (IsCancelImportCancelButtonClick(ref pImportCancellationToken))
                            {
                                return;
                            }

                            /*when PostTimesheets is asked to be checked*/
                            if (mTimesheetTransList != null && mTimesheetTransList.Count > 0)
                            {
                                plblStatus.Text = sActionPerform + "Timesheets";
                                transNumberList = UpdateTransactions(mTimesheetTransList);
                                AllTranNoList.AddRange(transNumberList);
                            }
                            //cancel import button check
                            if (IsCancelImportCancelButtonClick(ref pImportCancellationToken))
                            {
                                return;
                            }
                            /*when PostTimesheets is asked to be checked*/

                            drPayRun["Completed"] = true;
                            drPayRun["Tag"] = false;
                            // Completed true and Tag false are written back together, which
                            // removes the pay run from later selections and from the rollback.
                            dh.UpdateDatabase();
                            // The bar jumps to 100 after each posted pay run and restarts low at
                            // the next one.
                            this.SetProgressBarValue(100);
                            plblStatus.Text = sActionPerform + " done";
                            // One audit entry per completed pay run, using a fixed action id and
                            // the period end date as the comment.
                            WriteSecurityLog(4411, dPayRunEndDate.ToString("dd/MM/yyyy"));
                        }
                        else
                        {
                            // Nothing from this pay run is posted and it stays tagged; its errors
                            // and end date join the session summary.
                            sErr = sErr + msbPayRunErrors.ToString() + "\n";
                            sErrPay = sErrPay + sDateCombo + "\n";
                        }
                    }
                }
                // Also reached when every pay run was skipped or failed.
                this.SetProgressBarValue(100);
                if (!string.IsNullOrEmpty(sErr))
                {
                    // The error text stays in Error for the caller after the message box closes.
                    msError = sErr;
                    MessageBox.Show("Errors encountered during pay run import.\n\nThe following pay runs could not be imported:\n" + sErrPay + "\n  Click OK to view the error log",
                        "Pay run error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            dh.CloseDataHandler();
        }


        /// <summary>
        /// Posts a list through one TransBuilder and returns the transaction number read after each
        /// post, in list order, writing one audit entry per transaction. With a closing number
        /// above 0, the last item and every item whose ClosingTran is already non-zero get that
        /// number before posting. Example: closing 201 and ClosingTran values 0, 9, 0 become 0,
        /// 201, 201.
        /// </summary>
        private IList<int> UpdateTransactions(IList<Transactions> pTransList, int piClosingTranNo = 0)
        {
            IList<int> tranNoList = new List<int>();
            tranNoList.Clear();
            int iLastTransNo = 0;
            if (pTransList != null && pTransList.Count > 0)
            {
                TransBuilder trBuilder = new TransBuilder(msUserId, miCompanyNumber);
                for (int i = 0; i < pTransList.Count; i++)
                {
                    if (piClosingTranNo > 0)
                    {
                        if (i == (pTransList.Count - 1) || pTransList[i].ClosingTran != 0 /*when it was returned as null*/)
                        {
                            pTransList[i].ClosingTran = piClosingTranNo;
                        }
                    }
                    trBuilder.UpdateTransaction(pTransList[i]);
                    // The number is read after each single post and recorded for that item, both
                    // in the audit entry and in the result.
                    iLastTransNo = trBuilder.GetLastTransactionNumber();
                    string transNo = iLastTransNo.ToString();
                    // The action id is the text "120" followed by TType, parsed as a number: TType
                    // 5 gives 1205 and TType 12 gives 12012.
                    long transtype = long.Parse("120" + pTransList[i].TType.ToString());
                    WriteSecurityLog(transtype, transNo);

                    tranNoList.Add(iLastTransNo);
                }
            }
            // Returns an empty list, not null, when the input is null or empty.
            return tranNoList;
        }

        /// <summary>
        /// Writes an audit entry stamped with the current local time only when the user's
        /// permission flag at index 56 is set; otherwise the call does nothing.
        /// </summary>
        private void WriteSecurityLog(long actionId, string comment)
        {
            if (uPermission.UserPermissionsFlag[56])
            {
                UpdateSecurityLog securityLog = new UpdateSecurityLog(msUserId, miCompanyNumber);
                securityLog.AddNewSecurityLog(actionId, comment, DateTime.Now);
            }
        }

        /// <summary>
        /// Runs on the UI thread for every lblStatus text change. Outside validation mode each
        /// change adds 4, clamped to 100, so starting at 1, ten changes reach 41. In validation
        /// mode it reapplies the current value, so the bar moves only on explicit
        /// SetProgressBarValue calls.
        /// </summary>
        private void lblStatus_TextChanged(object sender, EventArgs e)
        {
            if (mbValidateTimesheetMode)
            {
                this.SetProgressBarValue(progressBar.Value);
            }
            else
            {
                this.SetProgressBarValue(progressBar.Value + 4);
            }
        }

        /// <summary>
        /// Clamps to the 0 to 100 range of the progress bar, then sets the value on the UI thread,
        /// either directly or through BeginInvoke when called from the worker.
        /// </summary>
        private void SetProgressBarValue(int ipVal)
        {
            if (ipVal < 0) { ipVal = 0; }
            if (ipVal > 100) { ipVal = 100; }
            if (progressBar.InvokeRequired)
            {
                progressBar.BeginInvoke((MethodInvoker)delegate ()
                {
                    progressBar.Value = ipVal;
                });
            }
            else
            {
                progressBar.Value = ipVal;
            }
        }
        /// <summary>
        /// Rollback for a cancelled session, run on the UI thread after the worker ends. For each
        /// recorded pay run id whose row is still not completed, it deletes the posted transactions
        /// and restores the flags, so the pay run is selected again. Completed pay runs are left as
        /// posted.
        /// </summary>
        private void CancelCurrentImportSession()
        {
            if (mUpdatedPayRunIDsList != null && mUpdatedPayRunIDsList.Count > 0)
            {
                foreach (int i in mUpdatedPayRunIDsList)
                {
                    string sql = "Select * From PayRuns Where  PayRunID = " + i + " AND (Completed = 0 OR Completed IS NULL)";
                    DataHandler dh = new DataHandler(DatabaseTypeEnum.ACTIVEJOBS, msUserId, miCompanyNumber, sql, true);
                    if (dh.IsValidDataSet())
                    {
                        DeletePayRunTransactions(i);
                        RestorePayRunStatusFlags(i);
                    }
                    dh.CloseDataHandler();
                }
            }
        }
        /// <summary>
        /// Deletes this pay run's ledger transactions with TType above zero and removes their
        /// numbers from AllTranNoList, so the summary no longer counts them. Rows are deleted in
        /// the handler's table and committed with one UpdateDatabase call; an id of 0 or less
        /// throws instead.
        /// </summary>
        private void DeletePayRunTransactions(int piKeyPayPayRunID)
        {
            if (piKeyPayPayRunID > 0)
            {
                //as timesheet has TType = 0 need to be avoided..
                string sql = "SELECT * FROM Transactions WHERE KeyPayPayRunID = " + piKeyPayPayRunID + " AND TType > 0";
                DataHandler dh = new DataHandler(DatabaseTypeEnum.TRANSACTIONS, msUserId, miCompanyNumber, sql, true);
                if (dh.IsValidDataSet())
                {
                    /*Going in reverse mode*/
                    for (var i = dh.DataRowCount - 1; i >= 0; i--)
                    {
                        DataRow dr = dh.DataRows[i];
                        int iTranNo = DataMethods.GetInteger(dr, "TranNo");
                        if (AllTranNoList != null && AllTranNoList.Count > 0)
                        {
                            // List.Remove drops the first matching number and ignores a number
                            // that is not in the list.
                            AllTranNoList.Remove(iTranNo);
                        }
                        dr.Delete();
                    }
                    dh.UpdateDatabase();
                }
                dh.CloseDataHandler();
            }
            else
            {
                throw new Exception("Error :  Transactions with 0 KeyPay Pay Run ID cannot be deleted. \n Action Canceled");
            }
        }
        /// <summary>
        /// Restores Completed to false and Tag to true on the pay run row, which puts it back into
        /// the import selection; an id of 0 or less throws.
        /// </summary>
        private void RestorePayRunStatusFlags(int piKeyPayPayRunID)
        {
            if (piKeyPayPayRunID > 0)
            {
                DataHandler dh = new DataHandler(DatabaseTypeEnum.ACTIVEJOBS, msUserId, miCompanyNumber, "Select * From PayRuns Where PayRunID = " + piKeyPayPayRunID, true);
                if (dh.IsValidDataSet())
                {
                    DataRow dr = dh.FirstDataRow;
                    dr["Completed"] = false;
                    dr["Tag"] = true;
                    dh.UpdateDatabase();
                }
                dh.CloseDataHandler();
            }
            else
            {
                throw new Exception("Restore Pay Run Status Error :  Pay Run  with 0 ID cannot be found ");
            }
        }

        /// <summary>
        /// While an import token source exists, a user close becomes a cancel request and the form
        /// stays open; the worker then asks for confirmation at its next checkpoint. After the
        /// session, the wrapper clears the source, so its own Close call goes through.
        /// </summary>
        private void frmProgressDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                if (mImportCancellationTokenSource != null)
                {
                    //avoid the user to use the red X to close this form if import in progress
                    mImportCancellationTokenSource.Cancel();
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Validation pass over the selected pay runs. For each pay run inside the posting range,
        /// it asks the timesheet controller to check timesheets without posting, and collects level
        /// 1 and level 2 errors and end dates into the public properties. It returns false on an
        /// Unauthorized answer or a confirmed cancel; otherwise it returns true only when no checked
        /// pay run gathered a level 1 or level 2 error.
        /// </summary>
        private bool ValidatingTimeSheet(DataHandler dhPayRun, DateTime dtFTDates1, DateTime dtFTDates2, Label plblStatus, ref CancellationToken pImportCancellationToken)
        {
            msLevel1Error = "";
            msLevel2Error = "";
            msNotCompletedInfo = "";

            string sDot = ".";
            int iPayRunCount = 0;
            bool bCanUpdateTimesheets = true;

            // Reset to 0, so the loop below steps the bar to 2, 4 and 6 and then holds it there.
            miPayRunCountProgressBarValue = 0;

            foreach (DataRow drPayRun in dhPayRun.DataRows)
            {
                mEarningsTransList = null;
                mSalSacMemVolContributionsTransList = null;
                mSalSacMemVolAdjustmentsTransList = null;
                mEmployerContributionsTransList = null;
                mEmployerLiabilityTransList = null;
                mPAYGTransList = null;
                mDeductionsTransList = null;
                mLeaveProvisionsTransList = null;
                msbPayRunErrors = new StringBuilder();
                msbPayRunWarnings = new StringBuilder();
                msbPayRunErrors.Clear();
                msbPayRunWarnings.Clear();

                int iKeyPayPayRunID = DataMethods.GetInteger(drPayRun, "PayRunID");
                int iCounter = DataMethods.GetInteger(drPayRun, "Counter");

                // Each validated id is added here. SyncPayrunsData clears the list afterwards, so
                // these entries matter only for a rollback after a cancel during validation.
                mUpdatedPayRunIDsList.Add(iKeyPayPayRunID);

                DateTime dPayRunEndDate = DataMethods.GetDate(drPayRun, "EndDate");
                DateTime dPayRunPaymentDate = DataMethods.GetDate(drPayRun, "PaidDate");
                iPayRunCount++;

                string sDateCombo = dPayRunEndDate.ToString("dd/MM/yyyy");
                string sPayRun = "Pay Run " + dPayRunEndDate.ToString("dd/MM/yyyy") + " (" + iPayRunCount.ToString() + " of " + dhPayRun.DataRowCount.ToString() + ") - ";

                // Pay runs outside the posting range are warned about and skipped, adding nothing
                // to the errors or to the not-completed list.
                if (!PayRunDatesOutsidePostingRange(dtFTDates1, dtFTDates2, dPayRunEndDate, dPayRunPaymentDate, true /*show warning*/))
                {
                    if (lblPayRun.InvokeRequired)
                    {
                        lblPayRun.BeginInvoke((MethodInvoker)delegate ()
                        {
                            lblPayRun.Text = sPayRun;
                        });
                    }
                    else
                    {
                        lblPayRun.Text = sPayRun;
                    }
                    

                    if (miPayRunCountProgressBarValue < 5)
                    {
                        miPayRunCountProgressBarValue += 2;
                    }
                    this.SetProgressBarValue(miPayRunCountProgressBarValue);

                    // Alternating the trailing dot makes each pay run set a text different from
                    // the one before it.
                    if (plblStatus.Text.Contains(sDot))
                    {
                        plblStatus.Text = "Validating Timesheet";
                    }
                    else
                    {
                        plblStatus.Text = "Validating Timesheet.";
                    }

                    /*timesheet*/
                    Lanvitro.Transfer.Controllers.TimesheetsController cntrldTimesheet = new Transfer.Controllers.TimesheetsController(this.UserId, this.CompanyNumber, this.BusinessId);
                    cntrldTimesheet.Level1Error = string.Empty;
                    cntrldTimesheet.Level2Error = string.Empty;
                    // Run in validation mode; the returned list is kept in mTimesheetTransList,
                    // but nothing is posted here.
                    mTimesheetTransList = cntrldTimesheet.SyncTimesheetByPayRunID(iCounter, iKeyPayPayRunID, dPayRunPaymentDate, ref plblStatus, true /*validation for timesheet -- no updates*/);

                    // An Unauthorized answer ends the pass and the import at once, whatever the
                    // other pay runs would return.
                    if (cntrldTimesheet.HttpStatusKeyPayApi == HttpStatusCode.Unauthorized)
                    {
                        MessageBox.Show(Warnings.InvalidApiKey, "Invalid Api Key", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        CancelBtnClickedOrInvalidAPIKey = true;
                        return false;
                    }

                    // mUpdatedPayRunIDsList starts empty for the session and grows by one per
                    // selected row, so its count stays below the row count until the last row.
                    // Earlier pay runs only gather errors and continue, and the last one decides
                    // the result from everything gathered. Example: with 3 rows, counts 1 and 2
                    // take this branch and count 3 takes the other.
                    if (mUpdatedPayRunIDsList.Count < dhPayRun.DataRowCount)/*If any pay run failed validation*/
                    {
                        if (!string.IsNullOrWhiteSpace(cntrldTimesheet.Level1Error))
                            msLevel1Error += cntrldTimesheet.Level1Error;
                        if (!string.IsNullOrWhiteSpace(cntrldTimesheet.Level2Error))
                            msLevel2Error += cntrldTimesheet.Level2Error;

                        msNotCompletedInfo += sDateCombo + "\n";

                        if (IsCancelImportCancelButtonClick(ref pImportCancellationToken))
                        {
                            return false;
                        }
                        continue;
                    }
                    else
                    {
                        msNotCompletedInfo += sDateCombo + "\n";
                        if (!string.IsNullOrWhiteSpace(cntrldTimesheet.Level1Error))
                            msLevel1Error += cntrldTimesheet.Level1Error;
                        if (!string.IsNullOrWhiteSpace(cntrldTimesheet.Level2Error))
                            msLevel2Error += cntrldTimesheet.Level2Error;

                        // Both strings accumulate across the pass, so this is true only when no
                        // pay run so far produced a level 1 or level 2 error.
                        if (msLevel1Error == String.Empty && msLevel2Error == string.Empty)
                        {
                            bCanUpdateTimesheets = true;
                        }
                        else
                        {
                            bCanUpdateTimesheets=false;
                        }

                        if (IsCancelImportCancelButtonClick(ref pImportCancellationToken))
                        {
                            return false;
                        }

                    }

                }
            }
            // The flag starts true, so a pass that checks no pay run returns true. Errors gathered
            // before a last pay run that lies outside the posting range also fail the pass.
            return bCanUpdateTimesheets && msLevel1Error == string.Empty && msLevel2Error == string.Empty;
        }

        /// <summary>
        /// Checkpoint used between steps. A cancelled token brings up the confirmation box: Yes
        /// marks the session as cancelled and returns true so the caller returns, while No installs
        /// a fresh token through the ref and returns false. An uncancelled token returns false
        /// without any prompt.
        /// </summary>
        private bool IsCancelImportCancelButtonClick(ref CancellationToken pImportCancellationToken)
        {
            if (pImportCancellationToken.IsCancellationRequested)
            {
                if (this.CancelImportDlg(ref pImportCancellationToken) == DialogResult.Yes)
                {
                    CancelBtnClickedOrInvalidAPIKey = true;
                    return true;
                }
            }
            return false;
        }
    }
}
