/*
 * Saves and restores each grid's layout in the GridLayouts table, one row per user, form name and
 * grid name. Column widths are stored as a comma-separated list of the widths of split 0's display
 * columns. The sort is stored as an ORDER BY clause and spliced into the caller's SQL record
 * source. TDBGSave and the two sort methods use the shared msCurrentUserId, so they act for
 * whichever user was set last. Most errors are passed to DataHandler.ReportError, but
 * RestoreGridLayouts has no catch and lets database errors reach its caller.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using C1.Win.C1TrueDBGrid;

namespace Lanvitro.Common
{
    // Keeps a grid's column widths and sort order per user, form and grid (host table
    // GridLayouts). The calls that pass no user use the one given to the form's InitialiseForm
    // or the grid's last CheckGridSave.
    public static class C1GridMethods
    {
        /// <summary>
        /// One value is shared by the whole process. It stays empty until SetCurrentUser or
        /// CheckGridSave runs, so earlier saves land under UserID "".
        /// </summary>
        private static string msCurrentUserId = string.Empty;

        internal static void SetCurrentUser(string psUserId, int piCompanyNumber)
        {
            // A null user is stored as "" so the query parameters never bind null.
            msCurrentUserId = psUserId ?? string.Empty;
        }

        // Saves the grid's column widths after a resize.
        public static void TDBGSave(C1TrueDBGrid poGrid)
        {
            SaveWidths(poGrid, msCurrentUserId);
        }

        // On a mouse-down in the grid: saves its column widths for the user.
        public static void CheckGridSave(C1TrueDBGrid poGrid, Form poForm, int piX, int piY, string psUserId, int piCompanyNumber)
        {
            // The user is set first so this save, and every later call that passes no user, is
            // keyed to it.
            SetCurrentUser(psUserId, piCompanyNumber);
            SaveWidths(poGrid, msCurrentUserId);
        }

        // Replaces the ORDER BY of the record source with the sort saved for this form and grid.
        public static void GetGridSortOrder(C1TrueDBGrid poGrid, ref string psRecordSource, string psFormName)
        {
            // When there is no grid or no source, nothing is read and psRecordSource is left as it
            // is.
            if (poGrid == null || string.IsNullOrEmpty(psRecordSource))
            {
                return;
            }
            try
            {
                object oValue = ServiceDb.Scalar(DatabaseTypeEnum.Taskmaster,
                    "SELECT SortOrder FROM GridLayouts WHERE UserID = @UserID AND FormName = @FormName AND GridName = @GridName",
                    "@UserID", msCurrentUserId, "@FormName", psFormName ?? "", "@GridName", poGrid.Name);
                // A missing row, or a non-string value, gives "" and leaves the record source
                // unchanged.
                string sSort = SafeSort(oValue as string);
                if (sSort.Length > 0)
                {
                    psRecordSource = ReplaceOrderBy(psRecordSource, sSort);
                }
            }
            catch (Exception ex)
            {
                DataHandler.ReportError("C1GridMethods.GetGridSortOrder", ex);
            }
        }

        // Stores the grid's new sort (e.g. "StartDate DESC") and puts it into the record source.
        public static void SetGridSortOrder(C1TrueDBGrid poGrid, ref string psRecordSource, string psCondition, string psFormName)
        {
            // For example, "[StartDate] DESC" becomes "`StartDate` DESC"; blank input returns
            // before anything is stored.
            string sSort = SafeSort(psCondition);
            if (poGrid == null || sSort.Length == 0)
            {
                return;
            }
            try
            {
                // The upsert updates an existing row when its key matches and inserts one
                // otherwise. Only SortOrder is updated, so saved ColumnWidths are kept.
                ServiceDb.Execute(DatabaseTypeEnum.Taskmaster,
                    "INSERT INTO GridLayouts (UserID, FormName, GridName, SortOrder) VALUES (@UserID, @FormName, @GridName, @Sort) " +
                    "ON DUPLICATE KEY UPDATE SortOrder = @Sort",
                    "@UserID", msCurrentUserId, "@FormName", psFormName ?? "", "@GridName", poGrid.Name, "@Sort", sSort);
                // The sort is stored even when there is no record source; only the splice is
                // skipped.
                if (!string.IsNullOrEmpty(psRecordSource))
                {
                    psRecordSource = ReplaceOrderBy(psRecordSource, sSort);
                }
            }
            catch (Exception ex)
            {
                DataHandler.ReportError("C1GridMethods.SetGridSortOrder", ex);
            }
        }

        // Applies the saved column widths to every grid on the form.
        internal static void RestoreGridLayouts(Control poParent, string psUserId)
        {
            // The form is found once for the whole subtree. Without one, no grid is restored, but
            // the recursion still continues.
            Form oForm = poParent as Form ?? poParent.FindForm();
            foreach (Control oControl in poParent.Controls)
            {
                C1TrueDBGrid oGrid = oControl as C1TrueDBGrid;
                if (oGrid != null && oForm != null)
                {
                    object oValue = ServiceDb.Scalar(DatabaseTypeEnum.Taskmaster,
                        "SELECT ColumnWidths FROM GridLayouts WHERE UserID = @UserID AND FormName = @FormName AND GridName = @GridName",
                        "@UserID", psUserId ?? "", "@FormName", oForm.Name, "@GridName", oGrid.Name);
                    string sWidths = oValue as string;
                    if (!string.IsNullOrEmpty(sWidths))
                    {
                        // Widths are applied by position, and extra entries or columns are
                        // ignored. Non-numeric or non-positive entries are skipped: "120,x,0,80"
                        // on three columns sets only the first column to 120.
                        string[] asWidths = sWidths.Split(',');
                        var oColumns = oGrid.Splits[0].DisplayColumns;
                        for (int i = 0; i < asWidths.Length && i < oColumns.Count; i++)
                        {
                            int iWidth;
                            if (int.TryParse(asWidths[i], out iWidth) && iWidth > 0)
                            {
                                oColumns[i].Width = iWidth;
                            }
                        }
                    }
                }
                // The method recurses into containers such as panels and tab pages, so grids
                // nested at any depth are restored.
                if (oControl.HasChildren)
                {
                    RestoreGridLayouts(oControl, psUserId);
                }
            }
        }

        private static void SaveWidths(C1TrueDBGrid poGrid, string psUserId)
        {
            if (poGrid == null)
            {
                return;
            }
            try
            {
                // A grid not yet on a form is saved under FormName "", which RestoreGridLayouts
                // never queries because it needs a form.
                Form oForm = poGrid.FindForm();
                string sFormName = oForm == null ? string.Empty : oForm.Name;
                var oColumns = poGrid.Splits[0].DisplayColumns;
                string[] asWidths = new string[oColumns.Count];
                for (int i = 0; i < oColumns.Count; i++)
                {
                    asWidths[i] = oColumns[i].Width.ToString();
                }
                string sWidths = string.Join(",", asWidths);
                // Only ColumnWidths is updated on a duplicate row, so a saved SortOrder is kept.
                ServiceDb.Execute(DatabaseTypeEnum.Taskmaster,
                    "INSERT INTO GridLayouts (UserID, FormName, GridName, ColumnWidths) VALUES (@UserID, @FormName, @GridName, @Widths) " +
                    "ON DUPLICATE KEY UPDATE ColumnWidths = @Widths",
                    "@UserID", psUserId ?? "", "@FormName", sFormName, "@GridName", poGrid.Name, "@Widths", sWidths);
            }
            catch (Exception ex)
            {
                DataHandler.ReportError("C1GridMethods.SaveWidths", ex);
            }
        }

        // The sort with its square brackets as backticks.
        private static string SafeSort(string psSort)
        {
            // Square-bracket identifier quotes are turned into MySQL backticks, and surrounding
            // whitespace is trimmed.
            return (psSort ?? string.Empty).Replace("[", "`").Replace("]", "`").Trim();
        }

        private static string ReplaceOrderBy(string psRecordSource, string psSort)
        {
            // The match starts at the leftmost whitespace-ORDER-BY and runs to the end; Singleline
            // lets it span newlines. For example, "SELECT * FROM Jobs ORDER BY Name" with
            // "`StartDate` DESC" becomes "SELECT * FROM Jobs ORDER BY `StartDate` DESC ", ending
            // in a trailing space.
            string sWithout = Regex.Replace(psRecordSource, @"\s+ORDER\s+BY\s+.*$", string.Empty,
                                            RegexOptions.IgnoreCase | RegexOptions.Singleline);
            return sWithout.TrimEnd() + " ORDER BY " + psSort + " ";
        }
    }
}
