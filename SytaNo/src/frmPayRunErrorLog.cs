/*
 * Modal log window of the pay run import: shows the errors or timesheet validation messages that
 * the pay run window hands it in LogText, read-only and scrollable. FileName keeps the log name
 * the caller gives; the title stays "Pay Run Error Log" unless the caller sets Text.
 */
using System;
using System.Windows.Forms;

namespace SytaNo
{
    public class frmPayRunErrorLog : Form
    {
        private RichTextBox txtLog;
        private Button btnClose;

        public frmPayRunErrorLog()
        {
            this.txtLog = new RichTextBox();
            this.btnClose = new Button();
            this.SuspendLayout();

            this.txtLog.Dock = DockStyle.Fill;
            this.txtLog.ReadOnly = true;
            this.txtLog.ScrollBars = RichTextBoxScrollBars.Both;
            this.txtLog.WordWrap = false;

            this.btnClose.Text = "Close";
            this.btnClose.Dock = DockStyle.Bottom;
            this.btnClose.DialogResult = DialogResult.OK;

            this.Controls.Add(this.txtLog);
            this.Controls.Add(this.btnClose);
            this.AcceptButton = this.btnClose;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(600, 400);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Pay Run Error Log";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The text shown in the window.
        /// </summary>
        public string LogText
        {
            get { return this.txtLog.Text; }
            set { this.txtLog.Text = value; }
        }

        /// <summary>
        /// Name of the log the caller reports (PayRunErrorLog, TimesheetValidationErrorLog).
        /// </summary>
        public string FileName { get; set; }
    }
}
