/*
 * Reads and upserts a single row, keyed "PayRuns", in the Live database's LastSyncDate table, and
 * keeps the time in UTC in both directions. Errors are reported and never thrown.
 */
using System;

namespace Lanvitro.Common
{
    // When the company's pay runs were last refreshed from KeyPay, in UTC (host table LastSyncDate).
    public class LastSyncDateHelper
    {
        /// <summary>
        /// This is the key of the only row this class reads or writes.
        /// </summary>
        private const string csPayRuns = "PayRuns";
        private readonly string msUserId;
        private readonly int miCompanyNumber;

        public LastSyncDateHelper(string psUserId, int piCompanyNumber)
        {
            msUserId = psUserId;
            miCompanyNumber = piCompanyNumber;
        }

        // Null when never refreshed.
        public DateTime? GetLastSyncDate()
        {
            try
            {
                object oValue = ServiceDb.Scalar(DatabaseTypeEnum.Live,
                    "SELECT LastSyncUtc FROM LastSyncDate WHERE SyncName = @SyncName", "@SyncName", csPayRuns);
                // SpecifyKind only marks the stored value as UTC without shifting it, so callers
                // can call ToLocalTime on it.
                return oValue == null ? (DateTime?)null : DateTime.SpecifyKind((DateTime)oValue, DateTimeKind.Utc);
            }
            catch (Exception ex)
            {
                DataHandler.ReportError("LastSyncDateHelper.GetLastSyncDate", ex);
                // A failed read looks the same as never having refreshed.
                return null;
            }
        }

        // Records a refresh; called by the pay run sync when it succeeds.
        public void SetLastSyncDate(DateTime pdtUtc)
        {
            try
            {
                // A Local time is converted to UTC. Utc and Unspecified values are stored
                // unchanged, so an Unspecified value must already be UTC.
                ServiceDb.Execute(DatabaseTypeEnum.Live,
                    "INSERT INTO LastSyncDate (SyncName, LastSyncUtc) VALUES (@SyncName, @When) " +
                    "ON DUPLICATE KEY UPDATE LastSyncUtc = @When",
                    "@SyncName", csPayRuns, "@When", pdtUtc.Kind == DateTimeKind.Local ? pdtUtc.ToUniversalTime() : pdtUtc);
            }
            catch (Exception ex)
            {
                DataHandler.ReportError("LastSyncDateHelper.SetLastSyncDate", ex);
            }
        }
    }
}
