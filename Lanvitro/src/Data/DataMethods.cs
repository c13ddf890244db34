/*
 * Reads one DataRow field as a given type. The shared GetValue lookup turns a null row, an empty
 * field name, a missing column, a deleted row or a DBNull cell into null. Each typed reader maps
 * that null to its type's default, and also falls back to the default when a conversion throws.
 * GetNumber is GetDecimal under another name.
 */
using System;
using System.Data;
using System.Globalization;

// Typed reads of a DataRow field. A null row, a missing column or DBNull gives the type's default
// (false, 0, "", DateTime.MinValue) rather than an exception.
public static class DataMethods
{
    private static object GetValue(DataRow pRow, string psFieldName)
    {
        if (pRow == null || string.IsNullOrEmpty(psFieldName))
        {
            return null;
        }
        // The current values of a deleted row can't be read (the indexer throws), so a deleted row
        // is treated like a missing column.
        if (!pRow.Table.Columns.Contains(psFieldName) || pRow.RowState == DataRowState.Deleted)
        {
            return null;
        }
        object oValue = pRow[psFieldName];
        return (oValue == null || oValue == DBNull.Value) ? null : oValue;
    }

    public static bool GetBoolean(DataRow pRow, string psFieldName)
    {
        object oValue = GetValue(pRow, psFieldName);
        if (oValue == null) return false;
        if (oValue is bool) return (bool)oValue;
        if (oValue is string)
        {
            // Text is tried as a bool word first (" false " works). If that fails, it is read as
            // an invariant number where any non-zero value is true: "1" and "2.5" give true, while
            // "0" and "yes" give false.
            string sValue = ((string)oValue).Trim();
            bool bResult;
            if (bool.TryParse(sValue, out bResult)) return bResult;
            double dResult;
            return double.TryParse(sValue, NumberStyles.Any, CultureInfo.InvariantCulture, out dResult) && dResult != 0;
        }
        // Other types, such as numeric columns, count as true when non-zero. A value Convert can't
        // turn into a double gives false.
        try { return Convert.ToDouble(oValue, CultureInfo.InvariantCulture) != 0; }
        catch (Exception) { return false; }
    }

    public static DateTime GetDate(DataRow pRow, string psFieldName)
    {
        object oValue = GetValue(pRow, psFieldName);
        if (oValue == null) return DateTime.MinValue;
        if (oValue is DateTime) return (DateTime)oValue;
        DateTime dtResult;
        // A value that isn't a DateTime is parsed from its text under the current culture.
        // Unparseable text gives DateTime.MinValue.
        return DateTime.TryParse(oValue.ToString(), out dtResult) ? dtResult : DateTime.MinValue;
    }

    public static decimal GetDecimal(DataRow pRow, string psFieldName)
    {
        object oValue = GetValue(pRow, psFieldName);
        if (oValue == null) return 0m;
        try { return Convert.ToDecimal(oValue); }
        catch (Exception) { return 0m; }
    }

    public static double GetDouble(DataRow pRow, string psFieldName)
    {
        object oValue = GetValue(pRow, psFieldName);
        if (oValue == null) return 0d;
        try { return Convert.ToDouble(oValue); }
        catch (Exception) { return 0d; }
    }

    public static int GetInteger(DataRow pRow, string psFieldName)
    {
        object oValue = GetValue(pRow, psFieldName);
        if (oValue == null) return 0;
        if (oValue is bool) return (bool)oValue ? 1 : 0;
        // Convert rounds a fractional value to the nearest integer, with ties going to the even
        // one (2.5 gives 2, 3.5 gives 4). A value outside the Int32 range throws and falls to 0.
        try { return Convert.ToInt32(oValue); }
        catch (Exception) { return 0; }
    }

    public static long GetLong(DataRow pRow, string psFieldName)
    {
        object oValue = GetValue(pRow, psFieldName);
        if (oValue == null) return 0L;
        if (oValue is bool) return (bool)oValue ? 1L : 0L;
        try { return Convert.ToInt64(oValue); }
        catch (Exception) { return 0L; }
    }

    public static decimal GetNumber(DataRow pRow, string psFieldName)
    {
        return GetDecimal(pRow, psFieldName);
    }

    public static string GetString(DataRow pRow, string psFieldName)
    {
        object oValue = GetValue(pRow, psFieldName);
        return oValue == null ? string.Empty : Convert.ToString(oValue);
    }
}
