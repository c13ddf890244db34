/*
 * Restores and saves a form's bounds and a numeric settings array in FormSettings, one row per
 * user and form name. InitialiseForm reads back exactly what FinaliseForm writes, so both use one
 * format: values joined by ';' in invariant culture, with element 0 holding the count. Database
 * failures are reported through DataHandler.ReportError and leave the form as it was.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Lanvitro.Common
{
    // Keeps a form's position, size and settings array per user (host table FormSettings).
    // The settings array holds its count in element 0 and the values in 1..count.
    public static class csFormMethods
    {
        // Restores the saved position and size, fills padSettings in place and restores the
        // widths of the form's grids. Nothing changes when nothing is saved.
        public static void InitialiseForm(Form poForm, double[] padSettings, string psUserId, int piCompanyNumber)
        {
            if (poForm == null)
            {
                return;
            }
            // This runs before the try, so it happens even when the query below fails.
            C1GridMethods.SetCurrentUser(psUserId, piCompanyNumber);
            try
            {
                using (var oConnection = ServiceDb.Open(DatabaseTypeEnum.Taskmaster))
                using (var oCommand = ServiceDb.Command(oConnection,
                    "SELECT PosLeft, PosTop, Width, Height, Settings FROM FormSettings WHERE UserID = @UserID AND FormName = @FormName",
                    "@UserID", psUserId ?? "", "@FormName", poForm.Name))
                using (var oReader = oCommand.ExecuteReader())
                {
                    if (oReader.Read())
                    {
                        Rectangle oBounds = new Rectangle(oReader.GetInt32(0), oReader.GetInt32(1), oReader.GetInt32(2), oReader.GetInt32(3));
                        // If the saved width or height is 0 or less, the form keeps both its start
                        // position and its size.
                        if (oBounds.Width > 0 && oBounds.Height > 0)
                        {
                            poForm.StartPosition = FormStartPosition.Manual;
                            poForm.Location = oBounds.Location;
                            // Only a resizable border takes the saved size; a fixed form still
                            // moves but keeps its designed size.
                            if (poForm.FormBorderStyle == FormBorderStyle.Sizable || poForm.FormBorderStyle == FormBorderStyle.SizableToolWindow)
                            {
                                poForm.Size = oBounds.Size;
                            }
                        }
                        if (padSettings != null && !oReader.IsDBNull(4))
                        {
                            // Empty pieces are dropped, so an empty Settings column leaves the
                            // array unchanged.
                            string[] asValues = oReader.GetString(4).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                            for (int i = 0; i < asValues.Length && i < padSettings.Length; i++)
                            {
                                double dValue;
                                // A value that does not parse leaves that element as it was;
                                // element 0, the count, is overwritten like the rest.
                                if (double.TryParse(asValues[i], NumberStyles.Float, CultureInfo.InvariantCulture, out dValue))
                                {
                                    padSettings[i] = dValue;
                                }
                            }
                        }
                    }
                }
                // This sits inside the try, so a failed read also skips the grids; it runs whether
                // or not a row was found.
                C1GridMethods.RestoreGridLayouts(poForm, psUserId);
            }
            catch (Exception ex)
            {
                DataHandler.ReportError("csFormMethods.InitialiseForm", ex);
            }
        }

        // Saves the form's normal position and size, and elements 0..padSettings[0] of the array.
        public static void FinaliseForm(Form poForm, double[] padSettings, string psUserId, int piCompanyNumber)
        {
            if (poForm == null)
            {
                return;
            }
            try
            {
                // RestoreBounds gives the normal bounds while the form is minimized or maximized,
                // so those states are not saved as its size.
                Rectangle oBounds = poForm.WindowState == FormWindowState.Normal ? poForm.Bounds : poForm.RestoreBounds;
                string sSettings = string.Empty;
                if (padSettings != null && padSettings.Length > 0 && padSettings[0] > 0)
                {
                    // The count is truncated and then capped by the array. With [0] = 3 in a
                    // five-element array, iCount is 3 and elements 0 to 3 are saved; with [0] =
                    // 10, iCount is capped at 4.
                    int iCount = Math.Min((int)padSettings[0], padSettings.Length - 1);
                    string[] asValues = new string[iCount + 1];
                    for (int i = 0; i <= iCount; i++)
                    {
                        // "R" in invariant culture keeps each double exact and matches the
                        // invariant parse in InitialiseForm.
                        asValues[i] = padSettings[i].ToString("R", CultureInfo.InvariantCulture);
                    }
                    sSettings = string.Join(";", asValues);
                }
                // A row with the same unique key is updated in place. A null array or a count of 0
                // or less saves an empty Settings string.
                ServiceDb.Execute(DatabaseTypeEnum.Taskmaster,
                    "INSERT INTO FormSettings (UserID, FormName, PosLeft, PosTop, Width, Height, Settings) " +
                    "VALUES (@UserID, @FormName, @PosLeft, @PosTop, @Width, @Height, @Settings) " +
                    "ON DUPLICATE KEY UPDATE PosLeft = @PosLeft, PosTop = @PosTop, Width = @Width, Height = @Height, Settings = @Settings",
                    "@UserID", psUserId ?? "", "@FormName", poForm.Name, "@PosLeft", oBounds.Left, "@PosTop", oBounds.Top,
                    "@Width", oBounds.Width, "@Height", oBounds.Height, "@Settings", sSettings);
            }
            catch (Exception ex)
            {
                DataHandler.ReportError("csFormMethods.FinaliseForm", ex);
            }
        }
    }
}
