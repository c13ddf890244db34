using System;

namespace Lanvitro.Common
{
    // The ledger's open posting period (host table GLPostingPeriod).
    public class GLPostDateHelper
    {
        private readonly string msUserId;
        private readonly int miCompanyNumber;

        public GLPostDateHelper(string psUserId, int piCompanyNumber)
        {
            msUserId = psUserId;
            miCompanyNumber = piCompanyNumber;
        }

        // [0] the first day (midnight), [1] the end of the last day; an element is null when no
        // period is set. Never null itself.
        public DateTime?[] GetFromToDates()
        {
            DateTime?[] adtDates = new DateTime?[2];
            try
            {
                using (var oConnection = ServiceDb.Open(DatabaseTypeEnum.GL))
                using (var oCommand = ServiceDb.Command(oConnection, "SELECT FromDate, ToDate FROM GLPostingPeriod ORDER BY ID LIMIT 1"))
                using (var oReader = oCommand.ExecuteReader())
                {
                    if (oReader.Read())
                    {
                        if (!oReader.IsDBNull(0)) adtDates[0] = oReader.GetDateTime(0).Date;
                        if (!oReader.IsDBNull(1)) adtDates[1] = oReader.GetDateTime(1).Date.AddDays(1).AddSeconds(-1);
                    }
                }
            }
            catch (Exception ex)
            {
                DataHandler.ReportError("GLPostDateHelper.GetFromToDates", ex);
            }
            return adtDates;
        }
    }
}
