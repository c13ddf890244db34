using System;
using System.IO;

namespace Lanvitro.Common
{
    // Reads the INI file whose path the host passes in.
    public static class IniFileMethods
    {
        public static string INIFile { get; set; }

        // The value of key in [section], or "" when the file, section or key is missing.
        // Section and key names are compared without regard to case.
        public static string ReadValue(string psSection, string psKey)
        {
            if (string.IsNullOrWhiteSpace(INIFile) || !File.Exists(INIFile))
            {
                return string.Empty;
            }
            bool bInSection = false;
            foreach (string sRawLine in File.ReadAllLines(INIFile))
            {
                string sLine = sRawLine.Trim();
                if (sLine.Length == 0 || sLine.StartsWith(";") || sLine.StartsWith("#"))
                {
                    continue;
                }
                if (sLine.StartsWith("[") && sLine.EndsWith("]"))
                {
                    bInSection = string.Equals(sLine.Substring(1, sLine.Length - 2).Trim(), psSection,
                                               StringComparison.OrdinalIgnoreCase);
                    continue;
                }
                int iEquals = sLine.IndexOf('=');
                if (bInSection && iEquals > 0 &&
                    string.Equals(sLine.Substring(0, iEquals).Trim(), psKey, StringComparison.OrdinalIgnoreCase))
                {
                    return sLine.Substring(iEquals + 1).Trim();
                }
            }
            return string.Empty;
        }
    }
}
