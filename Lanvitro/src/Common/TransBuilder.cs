/*
 * Inserts pay run rows into Transactions one at a time and remembers each generated TranNo, so a
 * caller can later link a range of earnings rows to a closing row of the same run. It also reads a
 * run's posting date and retires a run's rows. A row counts as live while its TType is positive:
 * retiring negates TType, and the date and retiring queries filter on TType > 0. Each call opens
 * and disposes its own connection. Database failures are reported through DataHandler.ReportError
 * and end the call with false, null, an empty map or no effect.
 */
using System;
using System.Collections.Generic;
using Lanvitro.Models.JobData;

namespace Lanvitro.Common
{
    // Posts pay run rows to the ledger's Transactions table.
    public class TransBuilder
    {
        private readonly string msUserId;
        private readonly int miCompanyNumber;
        /// <summary>
        /// Set by UpdateTransaction and read by GetLastTransactionNumber, so it always belongs to
        /// this instance's latest insert attempt.
        /// </summary>
        private int miLastTranNo;

        public TransBuilder(string psUserId, int piCompanyNumber)
        {
            msUserId = psUserId;
            miCompanyNumber = piCompanyNumber;
        }

        // Posts one row under the next transaction number and records that number in the row.
        // False (and a last number of 0) when the row could not be posted.
        public bool UpdateTransaction(Transactions pTransaction)
        {
            // Cleared first, so a null row or a failed insert reads back as 0 rather than as the
            // previous row's number.
            miLastTranNo = 0;
            if (pTransaction == null)
            {
                return false;
            }
            try
            {
                // UserID and PostedDate come from this instance and the clock, not from the row;
                // null fields of the row are stored as NULL.
                using (var oConnection = ServiceDb.Open(DatabaseTypeEnum.TRANSACTIONS))
                using (var oCommand = ServiceDb.Command(oConnection,
                    "INSERT INTO Transactions (TType, Date, GL, JobNo, CostCentre, Supplier, Amount, Description, " +
                    "KeyPayPayRunID, ClosingTran, UserID, PostedDate) VALUES (@TType, @Date, @GL, @JobNo, @CostCentre, " +
                    "@Supplier, @Amount, @Description, @KeyPayPayRunID, @ClosingTran, @UserID, @PostedDate)",
                    "@TType", pTransaction.TType, "@Date", pTransaction.Date, "@GL", pTransaction.GL,
                    "@JobNo", pTransaction.JobNo, "@CostCentre", pTransaction.CostCentre, "@Supplier", pTransaction.Supplier,
                    "@Amount", pTransaction.Amount, "@Description", pTransaction.Description,
                    "@KeyPayPayRunID", pTransaction.KeyPayPayRunID, "@ClosingTran", pTransaction.ClosingTran,
                    "@UserID", msUserId, "@PostedDate", DateTime.Now))
                {
                    oCommand.ExecuteNonQuery();
                    // LastInsertedId is the key generated by this INSERT on this connection,
                    // narrowed to int.
                    miLastTranNo = (int)oCommand.LastInsertedId;
                }
                // The caller's row is stamped only after the insert has succeeded.
                pTransaction.TranNo = miLastTranNo;
                return true;
            }
            catch (Exception ex)
            {
                DataHandler.ReportError("TransBuilder.UpdateTransaction", ex);
                return false;
            }
        }

        // The number the last UpdateTransaction of this instance gave.
        public int GetLastTransactionNumber()
        {
            return miLastTranNo;
        }

        // Links the earnings rows piOpenTranNo..piLastTranNo of one pay run to piClosingTranNo.
        public void SetEarningsTransClosingTransField(int piOpenTranNo, int piLastTranNo, int piClosingTranNo)
        {
            try
            {
                // The opening row decides which pay run the range belongs to; if that row is
                // missing or its pay run id is NULL, nothing is updated.
                object oPayRunId = ServiceDb.Scalar(DatabaseTypeEnum.TRANSACTIONS,
                    "SELECT KeyPayPayRunID FROM Transactions WHERE TranNo = @TranNo", "@TranNo", piOpenTranNo);
                if (oPayRunId == null)
                {
                    return;
                }
                // BETWEEN is inclusive, and the pay run filter skips rows of other runs inside the
                // range. With open 100, last 104 and closing 105, only the rows 100 to 104 of the
                // opening row's run get ClosingTran 105.
                ServiceDb.Execute(DatabaseTypeEnum.TRANSACTIONS,
                    "UPDATE Transactions SET ClosingTran = @Closing WHERE TranNo BETWEEN @Open AND @Last " +
                    "AND KeyPayPayRunID = @PayRunID",
                    "@Closing", piClosingTranNo, "@Open", piOpenTranNo, "@Last", piLastTranNo, "@PayRunID", oPayRunId);
            }
            catch (Exception ex)
            {
                // Failures are only reported; the caller gets no sign that the link was not made.
                DataHandler.ReportError("TransBuilder.SetEarningsTransClosingTransField", ex);
            }
        }

        // The date of the live rows posted for the pay run, or null when there are none.
        public DateTime? GetTransactionDate(string psKeyPayPayRunID)
        {
            int iPayRunId;
            // An id that is null, blank or not an integer after trimming gives null without a
            // query.
            if (!int.TryParse((psKeyPayPayRunID ?? "").Trim(), out iPayRunId))
            {
                return null;
            }
            try
            {
                // TType > 0 leaves out rows already negated, and the lowest TranNo picks the first
                // row posted for the run.
                object oValue = ServiceDb.Scalar(DatabaseTypeEnum.TRANSACTIONS,
                    "SELECT Date FROM Transactions WHERE KeyPayPayRunID = @PayRunID AND TType > 0 ORDER BY TranNo LIMIT 1",
                    "@PayRunID", iPayRunId);
                return oValue == null ? (DateTime?)null : (DateTime)oValue;
            }
            catch (Exception ex)
            {
                DataHandler.ReportError("TransBuilder.GetTransactionDate", ex);
                return null;
            }
        }

        // Marks the pay run's live rows deleted by negating their TType. Returns TranNo -> the
        // TType before marking; empty when there were none.
        public Dictionary<int, int> MarkPayRunTransactionsAsDeleted(string psKeyPayPayRunID)
        {
            Dictionary<int, int> oMarked = new Dictionary<int, int>();
            int iPayRunId;
            if (!int.TryParse((psKeyPayPayRunID ?? "").Trim(), out iPayRunId))
            {
                return oMarked;
            }
            try
            {
                using (var oConnection = ServiceDb.Open(DatabaseTypeEnum.TRANSACTIONS))
                {
                    // The select runs before the update, on the same connection, so the map keeps
                    // each TType as it was before negation.
                    using (var oSelect = ServiceDb.Command(oConnection,
                        "SELECT TranNo, TType FROM Transactions WHERE KeyPayPayRunID = @PayRunID AND TType > 0",
                        "@PayRunID", iPayRunId))
                    {
                        using (var oReader = oSelect.ExecuteReader())
                        {
                            while (oReader.Read())
                            {
                                oMarked[oReader.GetInt32(0)] = oReader.GetInt32(1);
                            }
                        }
                    }
                    // A TType of 3 becomes -3. Because the same TType > 0 filter applies, a second
                    // call finds nothing and returns an empty map instead of flipping the rows
                    // back.
                    using (var oUpdate = ServiceDb.Command(oConnection,
                        "UPDATE Transactions SET TType = -TType WHERE KeyPayPayRunID = @PayRunID AND TType > 0",
                        "@PayRunID", iPayRunId))
                    {
                        oUpdate.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                DataHandler.ReportError("TransBuilder.MarkPayRunTransactionsAsDeleted", ex);
                // The map is emptied on any failure, so the caller receives no entries even if the
                // select had already read some.
                oMarked.Clear();
            }
            return oMarked;
        }
    }
}
