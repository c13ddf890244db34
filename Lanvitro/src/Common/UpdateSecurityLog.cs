/*
 * Appends one audit row per call, either a security-log entry or a record of an edit to a ledger
 * transaction. Each row is stamped with the user id given at construction and with the time the
 * caller passes in.
 */
using System;

namespace Lanvitro.Common
{
    // Writes the host's security (audit) log.
    public class UpdateSecurityLog
    {
        private readonly string msUserId;
        private readonly int miCompanyNumber;

        public UpdateSecurityLog(string psUserId, int piCompanyNumber)
        {
            msUserId = psUserId;
            miCompanyNumber = piCompanyNumber;
        }

        /// <summary>
        /// The action id is stored as given; nothing here checks it against any list of actions.
        /// </summary>
        public bool AddNewSecurityLog(long plActionId, string psDetails, DateTime pdtWhen)
        {
            try
            {
                // True only when exactly one row was inserted. Null details are stored as an empty
                // string, and a database failure is reported and gives false.
                return ServiceDb.Execute(DatabaseTypeEnum.Taskmaster,
                    "INSERT INTO SecurityLog (UserID, ActionID, Details, LogDate) VALUES (@UserID, @ActionID, @Details, @LogDate)",
                    "@UserID", msUserId, "@ActionID", plActionId, "@Details", psDetails ?? "", "@LogDate", pdtWhen) == 1;
            }
            catch (Exception ex)
            {
                DataHandler.ReportError("UpdateSecurityLog.AddNewSecurityLog", ex);
                return false;
            }
        }
    }

    // Writes the host's edit history of ledger transactions.
    public class UpdateTransactionEditLog
    {
        private readonly string msUserId;
        private readonly int miCompanyNumber;

        public UpdateTransactionEditLog(string psUserId, int piCompanyNumber)
        {
            msUserId = psUserId;
            miCompanyNumber = piCompanyNumber;
        }

        public bool AddNewTransactionEditLog(DateTime pdtWhen, string psComment, string psNewValue, string psOldValue, int piTranNo)
        {
            try
            {
                // piTranNo ties the entry to a Transactions row. A null comment, new value or old
                // value is stored as an empty string, and success again means exactly one row
                // inserted.
                return ServiceDb.Execute(DatabaseTypeEnum.TRANSACTIONS,
                    "INSERT INTO TransactionEditLog (TranNo, UserID, EditDate, Comment, NewValue, OldValue) " +
                    "VALUES (@TranNo, @UserID, @EditDate, @Comment, @NewValue, @OldValue)",
                    "@TranNo", piTranNo, "@UserID", msUserId, "@EditDate", pdtWhen, "@Comment", psComment ?? "",
                    "@NewValue", psNewValue ?? "", "@OldValue", psOldValue ?? "") == 1;
            }
            catch (Exception ex)
            {
                DataHandler.ReportError("UpdateTransactionEditLog.AddNewTransactionEditLog", ex);
                return false;
            }
        }
    }
}
