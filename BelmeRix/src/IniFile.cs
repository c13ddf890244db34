/*
 * Reads values from a settings (ini) file
 * */

using System;
using System.IO;

namespace IniFunctions
{
    /// <summary>
    /// a settings file made of [Section] headers and Key=Value lines
    /// </summary>
    public class IniFile
    {
        string path;

        public IniFile(string INIPath)
        {
            path = INIPath;
        }

        /// <summary>
        /// returns the value of Key in Section, or an empty string when the file, section or key is missing
        /// </summary>
        public string IniReadValue(string Section, string Key)
        {
            if (!File.Exists(path))
                return String.Empty;
            string currentSection = String.Empty;
            foreach (string fileLine in File.ReadAllLines(path))
            {
                string line = fileLine.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    currentSection = line.Substring(1, line.Length - 2).Trim();
                    continue;
                }
                int equalsAt = line.IndexOf('=');
                if (equalsAt > 0 && !line.StartsWith(";")
                    && string.Equals(currentSection, Section, StringComparison.OrdinalIgnoreCase)
                    && string.Equals(line.Substring(0, equalsAt).Trim(), Key, StringComparison.OrdinalIgnoreCase))
                    return line.Substring(equalsAt + 1).Trim();
            }
            return String.Empty;
        }
    }
}
