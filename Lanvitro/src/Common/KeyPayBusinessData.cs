using System;

namespace Lanvitro.Common
{
    // The KeyPay business linked to the company (PayOptions.KeyPayBusID).
    public class KeyPayBusinessData
    {
        private readonly string msUserId;
        private readonly int miCompanyNumber;

        public KeyPayBusinessData(string psUserId, int piCompanyNumber)
        {
            msUserId = psUserId;
            miCompanyNumber = piCompanyNumber;
        }

        // 0 when there is no options row or no business is linked.
        public int GetKeyPayBusinessID()
        {
            try
            {
                object oValue = ServiceDb.Scalar(DatabaseTypeEnum.SQL, "SELECT KeyPayBusID FROM PayOptions ORDER BY ID LIMIT 1");
                return oValue == null ? 0 : Convert.ToInt32(oValue);
            }
            catch (Exception ex)
            {
                DataHandler.ReportError("KeyPayBusinessData.GetKeyPayBusinessID", ex);
                return 0;
            }
        }
    }
}
