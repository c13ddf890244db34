// Stands in for ComponentOne's True DBGrid for WinForms (C1.Win.C1TrueDBGrid): the pick list a
// grid cell opens for a column with a value list (ValueItems) or a lookup dropdown (DropDown).
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1TrueDBGrid.BaseGrid;

namespace C1.Win.C1TrueDBGrid
{
    internal class ListPopup : DataGridView
    {
        private readonly Frame mOwner;
        private readonly List<string> mlPickText = new List<string>();

        internal ListPopup(Frame pOwner)
        {
            mOwner = pOwner;
            Visible = false;
            ReadOnly = true;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            RowHeadersVisible = false;
            MultiSelect = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            TabStop = false;
            // A click picks at once, without taking the focus from the cell being edited.
            SetStyle(ControlStyles.Selectable, false);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            int iRow = HitTest(e.X, e.Y).RowIndex;
            if (iRow >= 0) Pick(iRow);
            else base.OnMouseDown(e);
        }

        /// <summary>Lists the column's items under the edited cell.</summary>
        internal void ShowFor(C1DataColumn pColumn, int piRow, int piCol)
        {
            Rows.Clear();
            Columns.Clear();
            mlPickText.Clear();
            C1TrueDBDropdown oDropDown = pColumn.DropDown;
            if (oDropDown != null && oDropDown.View != null)
            {
                var lShown = new List<C1DataColumn>();
                foreach (C1DataColumn o in oDropDown.Columns)
                    if (o.DisplayColumn.Visible) { lShown.Add(o); Columns[Columns.Add("c" + Columns.Count, o.Caption)].Width = Math.Max(40, o.DisplayColumn.Width); }
                ColumnHeadersVisible = oDropDown.ColumnHeaders;
                string sPickField = oDropDown.ValueTranslate && !string.IsNullOrEmpty(oDropDown.DisplayMember) ? oDropDown.DisplayMember : oDropDown.ValueMember;
                DataView oView = oDropDown.View;
                for (int r = 0; r < oView.Count; r++)
                {
                    var aoCell = new object[lShown.Count];
                    for (int i = 0; i < lShown.Count; i++) aoCell[i] = oDropDown.GetText(r, lShown[i]);
                    Rows.Add(aoCell);
                    mlPickText.Add(oView.Table.Columns.Contains(sPickField ?? "") ? ValueItems.Str(oView[r][sPickField]) : ValueItems.Str(aoCell.Length > 0 ? aoCell[0] : ""));
                }
            }
            else
            {
                ColumnHeadersVisible = false;
                Columns.Add("c0", pColumn.Caption);
                Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                foreach (ValueItem o in pColumn.ValueItems.Values)
                {
                    string s = ValueItems.Str(pColumn.ValueItems.Translate ? o.DisplayValue : o.Value);
                    Rows.Add(s);
                    mlPickText.Add(s);
                }
            }
            if (Rows.Count == 0) { Hide(); return; }
            Rectangle oCell = mOwner.mGrid.GetCellDisplayRectangle(piCol, piRow, false);
            int iWidth = 0;
            foreach (DataGridViewColumn o in Columns) iWidth += o.Width;
            Width = Math.Max(oCell.Width, Math.Min(iWidth + SystemInformation.VerticalScrollBarWidth + 4, mOwner.Width));
            // The list is always capped at 8 visible rows here and never reads the column's
            // ValueItems.MaxComboItems, whereas True DBGrid uses MaxComboItems to set how many
            // combo items its list shows.
            Height = Math.Min(Rows.Count, 8) * RowTemplate.Height + (ColumnHeadersVisible ? ColumnHeadersHeight : 0) + 4;
            int iTop = oCell.Bottom + Height <= mOwner.Height ? oCell.Bottom : Math.Max(0, oCell.Top - Height);
            Location = new Point(Math.Max(0, Math.Min(oCell.Left, mOwner.Width - Width)), iTop);
            Visible = true;
            ClearSelection();
        }

        private void Pick(int piRow)
        {
            if (piRow < 0 || piRow >= mlPickText.Count) return;
            string s = mlPickText[piRow];
            Hide();
            mOwner.PickFromList(s);
        }

        /// <summary>Up/Down move in the list, Enter picks, Escape closes.</summary>
        internal bool HandleKey(Keys pKeys)
        {
            int iCurrent = CurrentCell != null && SelectedRows.Count > 0 ? CurrentCell.RowIndex : -1;
            switch (pKeys)
            {
                case Keys.Down:
                case Keys.Up:
                    int iNew = Math.Max(0, Math.Min(Rows.Count - 1, iCurrent + (pKeys == Keys.Down ? 1 : -1)));
                    if (iNew >= 0 && iNew < Rows.Count) { CurrentCell = this[FirstShownColumn(), iNew]; Rows[iNew].Selected = true; }
                    return true;
                case Keys.Enter:
                    if (iCurrent < 0) return false;
                    Pick(iCurrent);
                    return true;
                case Keys.Escape:
                    Hide();
                    return true;
            }
            return false;
        }

        private int FirstShownColumn()
        {
            for (int i = 0; i < Columns.Count; i++) if (Columns[i].Visible) return i;
            return 0;
        }
    }
}
