using System;
using System.Text;

namespace Lanvitro.Common
{
    // The text encoding of PaySetup.PayRate and ChargeOut.
    public class PayRateEncryption
    {
        private static readonly UTF8Encoding mStrictUtf8 = new UTF8Encoding(false, true);

        public string Base64Encode(string psPlainText)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(psPlainText ?? string.Empty));
        }

        // A value that is not the encoding of a printable text (an empty value, a plain legacy
        // number such as "0" or "1234") is returned as it is.
        public string Base64Decode(string psEncodedText)
        {
            if (string.IsNullOrEmpty(psEncodedText))
            {
                return psEncodedText ?? string.Empty;
            }
            try
            {
                string sDecoded = mStrictUtf8.GetString(Convert.FromBase64String(psEncodedText));
                foreach (char c in sDecoded)
                {
                    if (char.IsControl(c))
                    {
                        return psEncodedText;
                    }
                }
                return sDecoded;
            }
            catch (FormatException)
            {
                return psEncodedText;
            }
            catch (ArgumentException)
            {
                return psEncodedText;
            }
        }
    }
}
