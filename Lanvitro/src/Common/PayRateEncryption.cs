using System;
using System.Text;

namespace Lanvitro.Common
{
    // The text encoding of PaySetup.PayRate and ChargeOut.
    public class PayRateEncryption
    {
        public string Base64Encode(string psPlainText)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(psPlainText ?? string.Empty));
        }

        // An empty value is returned as it is.
        public string Base64Decode(string psEncodedText)
        {
            if (string.IsNullOrEmpty(psEncodedText))
            {
                return psEncodedText ?? string.Empty;
            }
            return Encoding.UTF8.GetString(Convert.FromBase64String(psEncodedText));
        }
    }
}
