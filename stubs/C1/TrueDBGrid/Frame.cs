// Stands in for ComponentOne's True DBGrid for WinForms (C1.Win.C1TrueDBGrid): the common base of
// its grid and dropdown, built on a plain DataGridView.
//
// Column layout (PropBag): one column per line, in display order,
//     Caption|DataField|Visible|Width|Locked
// Visible and Locked are True/False (or 1/0), Width is in pixels; trailing fields may be left out
// (defaults: visible, 100, not locked). Blank lines and lines starting with '#' are ignored.
// With a layout, binding keeps exactly these columns and reads each from its DataField; without
// one, binding makes one column per table column (caption = data field = column name).
//
// The stand-in keeps its own data model (a DataView of the bound table, or a list of unbound rows)
// and its own current row and column; the DataGridView only shows them, so every member below
// works whether or not the control is on screen; the rows shown are refreshed from the message
// loop. Cells show text (after ValueItems translation); boolean table columns show check boxes
// (Space or a click toggles them). A column with a value list or a DropDown opens a pick list
// when its cell is edited (also F4). The inner DataGridView is Controls[1] (the pick
// list, Controls[0], lies above it).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace C1.Win.C1TrueDBGrid.BaseGrid
{
    public class Frame : UserControl, ISupportInitialize
    {
        internal readonly GridView mGrid;
        private readonly C1DisplayColumnCollection mDisplayColumns;
        private readonly TextBox mDummyEditor = new TextBox();
        private string msPropBag;
        private bool mbAutoColumns = true;
        private DataView mView;
        private readonly List<object[]> mlUnbound = new List<object[]>();
        private int miRow = -1, miCol;
        private bool mbFirstSelectionDone;
        private int miSync;
        private bool mbEditing;
        private int miEditRow, miEditCol;
        private string msEditOldText;
        private C1DataColumn mPendingColumn;
        private object mPendingValue;
        private bool mbRefillPosted, mbDisplayStale;
        private int miSortCol = -1;
        private bool mbSortDesc;
        private readonly ListPopup mPopup;

        public Frame()
        {
            Columns = new C1DataColumnCollection(this);
            mDisplayColumns = new C1DisplayColumnCollection(Columns);
            Splits = new SplitCollection(mDisplayColumns);
            SelectedRows = new SelectedRowCollection();
            Images = new GridImages();
            mGrid = new GridView(this)
            {
                Dock = DockStyle.Fill,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToOrderColumns = false,
                MultiSelect = false,
                SelectionMode = DataGridViewSelectionMode.CellSelect,
                EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2,
                RowHeadersWidth = 24,
            };
            mPopup = new ListPopup(this);
            Controls.Add(mPopup);
            Controls.Add(mGrid);
            mGrid.CurrentCellChanged += Grid_CurrentCellChanged;
            mGrid.CellBeginEdit += Grid_CellBeginEdit;
            mGrid.CellEndEdit += Grid_CellEndEdit;
            mGrid.CellParsing += (s, e) => { e.Value = Convert.ToString(e.Value); e.ParsingApplied = true; };
            mGrid.DataError += (s, e) => { e.ThrowException = false; };
            mGrid.CellFormatting += Grid_CellFormatting;
            mGrid.CellContentClick += Grid_CellContentClick;
            mGrid.EditingControlShowing += Grid_EditingControlShowing;
            mGrid.KeyPress += Inner_KeyPress;
            mGrid.MouseDown += (s, e) => OnMouseDown(e);
            mGrid.MouseUp += (s, e) => OnMouseUp(e);
            mGrid.ColumnWidthChanged += Grid_ColumnWidthChanged;
            // The CancelEventArgs is raised, but its Cancel flag is never read afterwards, so a
            // handler cannot undo the row resize here. In the real grid, setting Cancel in
            // RowResize rejects the user's resize.
            mGrid.RowHeightChanged += (s, e) => { if (miSync == 0) RowResize?.Invoke(this, new CancelEventArgs()); };
            mGrid.ColumnHeaderMouseClick += Grid_ColumnHeaderMouseClick;
            mGrid.Leave += (s, e) => mPopup.Hide();
            mGrid.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0 && e.RowIndex == miRow && e.ColumnIndex == miCol && !mbEditing) mGrid.BeginEdit(true); };
        }

        #region Events

        public event BeforeColUpdateEventHandler BeforeColUpdate;
        public event ColEventHandler AfterColUpdate;
        public event BeforeColEditEventHandler BeforeColEdit;
        public event RowColChangeEventHandler RowColChange;
        public event FetchRowStyleEventHandler FetchRowStyle;
        public event FetchCellStyleEventHandler FetchCellStyle;
        public event FormatTextEventHandler FormatText;
        public event FilterEventHandler AfterSort;
        public event ColResizeEventHandler ColResize;
        public event CancelEventHandler RowResize;

        #endregion

        #region Layout and appearance

        public C1DataColumnCollection Columns { get; }
        public SplitCollection Splits { get; }
        internal C1DisplayColumnCollection DisplayColumnList { get { return mDisplayColumns; } }
        public GridImages Images { get; }
        public bool ExtendRightColumn { get; set; }
        public bool FetchRowStyles { get; set; }
        public bool UseCompatibleTextRendering { get; set; }
        public Color RowSubDividerColor { get; set; }

        /// <summary>The column layout (format at the top of this file); null or empty means none.</summary>
        public string PropBag
        {
            get { return msPropBag; }
            set
            {
                msPropBag = value;
                List<C1DataColumn> lColumns = ParseLayout(value);
                if (lColumns.Count == 0) return;
                Columns.mlColumns.Clear();
                Columns.mlColumns.AddRange(lColumns);
                mbAutoColumns = false;
                BuildGridColumns();
            }
        }

        private List<C1DataColumn> ParseLayout(string psLayout)
        {
            var lColumns = new List<C1DataColumn>();
            foreach (string sRaw in (psLayout ?? "").Split('\n'))
            {
                string sLine = sRaw.Trim();
                // Lines that start with '<' and contain no '|' are skipped. A PropBag in the XML
                // form that the real grid writes therefore parses to no columns, and the setter's
                // empty check then leaves the existing columns unchanged instead of restoring that
                // saved layout.
                if (sLine.Length == 0 || sLine.StartsWith("#") || sLine.IndexOf('|') < 0 && sLine.StartsWith("<")) continue;
                string[] asField = sLine.Split('|');
                var oColumn = new C1DataColumn(this, asField[0].Trim(), asField.Length > 1 ? asField[1].Trim() : asField[0].Trim());
                C1DisplayColumn oDisplay = oColumn.DisplayColumn;
                if (asField.Length > 2 && asField[2].Trim().Length > 0) oDisplay.Visible = ParseFlag(asField[2]);
                int iWidth;
                if (asField.Length > 3 && int.TryParse(asField[3].Trim(), out iWidth)) oDisplay.Width = iWidth;
                if (asField.Length > 4 && asField[4].Trim().Length > 0) oDisplay.Locked = ParseFlag(asField[4]);
                lColumns.Add(oColumn);
            }
            return lColumns;
        }

        private static bool ParseFlag(string psValue)
        {
            string s = psValue.Trim();
            return s == "1" || s == "-1" || s.Equals("true", StringComparison.OrdinalIgnoreCase);
        }

        #endregion

        #region Binding

        /// <summary>Binds to a table of a DataSet (or a DataTable/DataView); layout columns are kept.</summary>
        public void SetDataBinding(object pDataSource, string psDataMember, bool pbHoldFields)
        {
            DataView oView = pDataSource as DataView;
            if (oView == null)
            {
                DataTable oTable = pDataSource as DataTable;
                DataSet oSet = pDataSource as DataSet;
                if (oSet != null)
                    oTable = string.IsNullOrEmpty(psDataMember) || !oSet.Tables.Contains(psDataMember) ? (oSet.Tables.Count > 0 ? oSet.Tables[0] : null) : oSet.Tables[psDataMember];
                if (oTable != null) oView = new DataView(oTable);
            }
            EndEditQuietly();
            AttachView(oView);
            mlUnbound.Clear();
            if (mbAutoColumns || Columns.Count == 0)
            {
                Columns.mlColumns.Clear();
                if (oView != null)
                    foreach (DataColumn oColumn in oView.Table.Columns)
                        Columns.mlColumns.Add(new C1DataColumn(this, oColumn.ColumnName, oColumn.ColumnName));
                mbAutoColumns = true;
            }
            miRow = RowCount > 0 ? 0 : -1;
            if (miCol >= Columns.Count) miCol = 0;
            miSortCol = -1;
            SelectedRows.Clear();
            BuildGridColumns();
            ScheduleFirstSelection();
        }

        /// <summary>Unbinds: keeps the columns and removes every row (unbound mode, filled by AddRow).</summary>
        public void SetDataBinding()
        {
            EndEditQuietly();
            AttachView(null);
            mlUnbound.Clear();
            miRow = -1;
            SelectedRows.Clear();
            RequestRefill();
        }

        private void AttachView(DataView pView)
        {
            if (mView != null) mView.ListChanged -= View_ListChanged;
            mView = pView;
            if (mView != null) mView.ListChanged += View_ListChanged;
        }

        internal DataView View { get { return mView; } }

        private void View_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemChanged && e.NewIndex >= 0 && e.NewIndex < mGrid.Rows.Count && RowCount == mGrid.Rows.Count)
                RefreshRow(e.NewIndex);
            else if (e.ListChangedType != ListChangedType.PropertyDescriptorChanged)
                RequestRefill();
        }

        /// <summary>Appends an unbound row; the text is split into the columns in order.</summary>
        public void AddRow(string psRow, char pcSeparator)
        {
            string[] asValue = (psRow ?? "").Split(pcSeparator);
            var aoRow = new object[Columns.Count];
            for (int i = 0; i < aoRow.Length; i++) aoRow[i] = i < asValue.Length ? asValue[i] : "";
            mlUnbound.Add(aoRow);
            if (miRow < 0) miRow = 0;
            if (mView != null) return;
            if (mbDisplayStale || mbRefillPosted || mGrid.Columns.Count != Columns.Count || mGrid.Rows.Count != mlUnbound.Count - 1) { RequestRefill(); return; }
            miSync++;
            try { mGrid.Rows.Add(DisplayRow(mlUnbound.Count - 1)); }
            finally { miSync--; }
            SyncCurrentCell();
        }

        #endregion

        #region Cell access

        public int RowCount { get { return mView != null ? mView.Count : mlUnbound.Count; } }

        /// <summary>Current row (index in the grid's view), -1 without rows; setting it raises RowColChange.</summary>
        public int Row
        {
            get { return CurrentRow; }
            set { MoveTo(value, miCol); }
        }

        /// <summary>Current column, an index into Columns.</summary>
        public int Col
        {
            get { return Math.Max(0, Math.Min(miCol, Columns.Count - 1)); }
            set { MoveTo(miRow, value); }
        }

        internal int CurrentRow { get { return RowCount == 0 ? -1 : Math.Max(0, Math.Min(miRow, RowCount - 1)); } }

        public SelectedRowCollection SelectedRows { get; }

        /// <summary>The active cell editor (a spare TextBox when no cell is being edited).</summary>
        public Control Editor { get { return mGrid.EditingControl ?? (Control)mDummyEditor; } }

        /// <summary>Raw cell value by caption or data field (or any field of the bound table); DBNull when absent.</summary>
        public object this[int piRow, string psColumn]
        {
            get
            {
                C1DataColumn oColumn = Columns.Find(psColumn);
                if (oColumn != null) return GetRaw(piRow, oColumn);
                if (mView != null && piRow >= 0 && piRow < mView.Count && mView.Table.Columns.Contains(psColumn))
                    return mView[piRow][psColumn];
                return DBNull.Value;
            }
            set { SetRaw(piRow, Columns[psColumn], value); }
        }

        public object this[int piRow, int piColumn]
        {
            get { return piColumn >= 0 && piColumn < Columns.Count ? GetRaw(piRow, Columns[piColumn]) : DBNull.Value; }
            set { SetRaw(piRow, Columns[piColumn], value); }
        }

        internal object GetRaw(int piRow, C1DataColumn pColumn)
        {
            if (pColumn == null || piRow < 0 || piRow >= RowCount) return DBNull.Value;
            if (mView != null)
                return mView.Table.Columns.Contains(pColumn.DataField) ? mView[piRow][pColumn.DataField] : DBNull.Value;
            object[] aoRow = mlUnbound[piRow];
            int i = Columns.IndexOf(pColumn);
            return i >= 0 && i < aoRow.Length && aoRow[i] != null ? aoRow[i] : DBNull.Value;
        }

        internal string GetText(int piRow, C1DataColumn pColumn)
        {
            object oRaw = GetRaw(piRow, pColumn);
            C1TrueDBDropdown oDropDown = pColumn.DropDown;
            if (oDropDown != null && oDropDown.ValueTranslate && !string.IsNullOrEmpty(oDropDown.DisplayMember))
                return ValueItems.Str(oDropDown.Lookup(oRaw, oDropDown.ValueMember, oDropDown.DisplayMember) ?? oRaw);
            return pColumn.ValueItems.ToDisplay(oRaw);
        }

        internal object GetCurrentValue(C1DataColumn pColumn)
        {
            if (mPendingColumn == pColumn) return mPendingValue ?? DBNull.Value;
            return GetRaw(CurrentRow, pColumn);
        }

        internal void SetRaw(int piRow, C1DataColumn pColumn, object pValue)
        {
            if (pColumn == null || piRow < 0 || piRow >= RowCount) return;
            if (mView != null)
            {
                DataTable oTable = mView.Table;
                if (!oTable.Columns.Contains(pColumn.DataField)) return;
                DataColumn oDataColumn = oTable.Columns[pColumn.DataField];
                mView[piRow].Row[oDataColumn] = ConvertTo(pValue, oDataColumn.DataType);
            }
            else
            {
                object[] aoRow = mlUnbound[piRow];
                int i = Columns.IndexOf(pColumn);
                if (i >= aoRow.Length) { Array.Resize(ref aoRow, Columns.Count); mlUnbound[piRow] = aoRow; }
                aoRow[i] = pValue ?? DBNull.Value;
            }
            RefreshRow(piRow);
        }

        private static object ConvertTo(object pValue, Type pType)
        {
            if (pValue == null || pValue is DBNull) return DBNull.Value;
            if (pType.IsInstanceOfType(pValue)) return pValue;
            string s = pValue as string;
            if (s != null)
            {
                s = s.Trim();
                if (s.Length == 0) return DBNull.Value;
                if (pType == typeof(bool)) return s == "1" || s == "-1" || (s != "0" && bool.Parse(s));
            }
            return Convert.ChangeType(pValue, pType, CultureInfo.CurrentCulture);
        }

        #endregion

        #region Navigation and editing

        /// <summary>Commits the cell being edited (raising BeforeColUpdate/AfterColUpdate) to the row.</summary>
        public void UpdateData()
        {
            if (mGrid.IsCurrentCellInEditMode) mGrid.EndEdit();
            if (mbEditing) CommitEditedCell();
        }

        public void MoveLast() { MoveTo(RowCount - 1, miCol); }

        internal void MoveTo(int piRow, int piCol)
        {
            if (RowCount == 0 || Columns.Count == 0) { miCol = Math.Max(0, piCol); return; }
            piRow = Math.Max(0, Math.Min(piRow, RowCount - 1));
            piCol = Math.Max(0, Math.Min(piCol, Columns.Count - 1));
            if (piRow == miRow && piCol == miCol && mbFirstSelectionDone) return;
            UpdateData();
            int iLastRow = mbFirstSelectionDone ? miRow : -1;
            mbFirstSelectionDone = true;
            miRow = piRow;
            miCol = piCol;
            SyncCurrentCell();
            RowColChange?.Invoke(this, new RowColChangeEventArgs(iLastRow));
        }

        private void ScheduleFirstSelection()
        {
            if (!mbFirstSelectionDone && RowCount > 0 && IsHandleCreated && RowColChange != null)
                BeginInvoke((Action)(() => { if (!mbFirstSelectionDone && RowCount > 0) MoveTo(CurrentRow, Col); }));
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (mbDisplayStale) FillRows();
            ScheduleFirstSelection();
        }

        private void SyncCurrentCell()
        {
            int r = CurrentRow;
            if (r < 0 || r >= mGrid.Rows.Count || Columns.Count != mGrid.Columns.Count) return;
            int c = Col;
            if (!mGrid.Columns[c].Visible) c = FirstVisibleColumn();
            if (c < 0) return;
            if (mGrid.CurrentCell != null && mGrid.CurrentCell.RowIndex == r && mGrid.CurrentCell.ColumnIndex == c) return;
            miSync++;
            try { mGrid.CurrentCell = mGrid[c, r]; }
            catch (InvalidOperationException) { if (IsHandleCreated) BeginInvoke((Action)SyncCurrentCell); }
            finally { miSync--; }
        }

        private int FirstVisibleColumn()
        {
            for (int i = 0; i < mGrid.Columns.Count; i++) if (mGrid.Columns[i].Visible) return i;
            return -1;
        }

        private void Grid_CurrentCellChanged(object sender, EventArgs e)
        {
            DataGridViewCell oCell = mGrid.CurrentCell;
            if (miSync > 0 || oCell == null || oCell.RowIndex >= RowCount) return;
            if (oCell.RowIndex == miRow && oCell.ColumnIndex == miCol && mbFirstSelectionDone) return;
            int iLastRow = mbFirstSelectionDone ? miRow : -1;
            mbFirstSelectionDone = true;
            miRow = oCell.RowIndex;
            miCol = oCell.ColumnIndex;
            RowColChange?.Invoke(this, new RowColChangeEventArgs(iLastRow));
        }

        /// <summary>Moves to the next visible column, or the first column of the next row.</summary>
        private void MoveNextCell()
        {
            UpdateData();
            for (int c = Col + 1; c < Columns.Count; c++)
                if (Columns[c].DisplayColumn.Visible) { MoveTo(CurrentRow, c); return; }
            if (CurrentRow < RowCount - 1)
                for (int c = 0; c < Columns.Count; c++)
                    if (Columns[c].DisplayColumn.Visible) { MoveTo(CurrentRow + 1, c); return; }
        }

        private bool IsCheckColumn(int piCol)
        {
            return piCol >= 0 && piCol < mGrid.Columns.Count && mGrid.Columns[piCol] is DataGridViewCheckBoxColumn;
        }

        private void Grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.ColumnIndex >= Columns.Count || e.RowIndex >= RowCount) { e.Cancel = true; return; }
            if (miRow != e.RowIndex || miCol != e.ColumnIndex) { e.Cancel = true; MoveTo(e.RowIndex, e.ColumnIndex); return; }
            C1DataColumn oColumn = Columns[e.ColumnIndex];
            if (oColumn.DisplayColumn.Locked) { e.Cancel = true; return; }
            var oArgs = new BeforeColEditEventArgs(e.ColumnIndex, oColumn.DisplayColumn);
            BeforeColEdit?.Invoke(this, oArgs);
            if (oArgs.Cancel) { e.Cancel = true; return; }
            mbEditing = true;
            miEditRow = e.RowIndex;
            miEditCol = e.ColumnIndex;
            msEditOldText = GetText(e.RowIndex, oColumn);
        }

        private void Grid_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            e.Control.KeyPress -= Inner_KeyPress;
            e.Control.KeyPress += Inner_KeyPress;
            if (mbEditing && HasList(Columns[miEditCol])) mPopup.ShowFor(Columns[miEditCol], miEditRow, miEditCol);
        }

        private void Grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            mPopup.Hide();
            if (mbEditing) CommitEditedCell();
        }

        private void CommitEditedCell()
        {
            mbEditing = false;
            if (miEditRow >= mGrid.Rows.Count || miEditCol >= mGrid.Columns.Count) return;
            string sText = Convert.ToString(mGrid[miEditCol, miEditRow].Value) ?? "";
            if (sText == msEditOldText) { RefreshRow(miEditRow); return; }
            CommitCell(miEditRow, miEditCol, FromDisplay(Columns[miEditCol], sText));
        }

        private object FromDisplay(C1DataColumn pColumn, string psText)
        {
            C1TrueDBDropdown oDropDown = pColumn.DropDown;
            if (oDropDown != null && oDropDown.ValueTranslate && !string.IsNullOrEmpty(oDropDown.DisplayMember))
                return oDropDown.Lookup(psText, oDropDown.DisplayMember, oDropDown.ValueMember) ?? psText;
            return pColumn.ValueItems.FromDisplay(psText);
        }

        /// <summary>The update pipeline: BeforeColUpdate (may cancel), store in the row, AfterColUpdate.</summary>
        private void CommitCell(int piRow, int piCol, object pNewValue)
        {
            C1DataColumn oColumn = Columns[piCol];
            object oOld = GetRaw(piRow, oColumn);
            if (oOld is DBNull && IsCheckColumn(piCol)) oOld = false;
            var oArgs = new BeforeColUpdateEventArgs(piCol, oColumn.DisplayColumn, oOld);
            mPendingColumn = oColumn;
            mPendingValue = pNewValue;
            try { BeforeColUpdate?.Invoke(this, oArgs); }
            finally { mPendingColumn = null; mPendingValue = null; }
            if (oArgs.Cancel) { RefreshRow(piRow); return; }
            try { SetRaw(piRow, oColumn, pNewValue); }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException || ex is ArgumentException)
            {
                RefreshRow(piRow);
                return;
            }
            AfterColUpdate?.Invoke(this, new ColEventArgs(piCol, oColumn.DisplayColumn));
        }

        private void ToggleCheck(int piRow, int piCol)
        {
            C1DataColumn oColumn = Columns[piCol];
            if (piRow < 0 || piRow >= RowCount || oColumn.DisplayColumn.Locked) return;
            if (miRow != piRow || miCol != piCol) MoveTo(piRow, piCol);
            var oEdit = new BeforeColEditEventArgs(piCol, oColumn.DisplayColumn);
            BeforeColEdit?.Invoke(this, oEdit);
            if (oEdit.Cancel) return;
            object oOld = GetRaw(piRow, oColumn);
            CommitCell(piRow, piCol, !(oOld is bool && (bool)oOld));
        }

        private void Grid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && IsCheckColumn(e.ColumnIndex)) ToggleCheck(e.RowIndex, e.ColumnIndex);
        }

        private void EndEditQuietly()
        {
            mbEditing = false;
            mPopup.Hide();
            if (mGrid.IsCurrentCellInEditMode) { miSync++; try { mGrid.CancelEdit(); mGrid.EndEdit(); } catch (InvalidOperationException) { } finally { miSync--; } }
        }

        internal bool HasList(C1DataColumn pColumn)
        {
            return pColumn.DropDown != null && pColumn.DropDown.View != null || pColumn.ValueItems.HasList;
        }

        /// <summary>Writes a value picked from the list into the editor, then commits it.</summary>
        internal void PickFromList(string psText)
        {
            if (!mbEditing) return;
            Editor.Text = psText;
            mGrid.NotifyCurrentCellDirty(true);
            mGrid.EndEdit();
            if (mbEditing) CommitEditedCell();
        }

        #endregion

        #region Keys

        private char RaiseKeyPress(char pcKey, out bool pbHandled)
        {
            var oArgs = new KeyPressEventArgs(pcKey);
            OnKeyPress(oArgs);
            pbHandled = oArgs.Handled;
            return oArgs.KeyChar;
        }

        private void Inner_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r' || e.KeyChar == '\t' || e.KeyChar == (char)27) return;
            OnKeyPress(e);
            if (e.KeyChar == '\0') e.Handled = true;
        }

        /// <summary>Enter raises KeyPress first: a handler turning it into Tab moves on, '\0' drops it.</summary>
        internal bool HandleKey(Keys pKeys)
        {
            Keys eCode = pKeys & Keys.KeyCode;
            if (mPopup.Visible && mPopup.HandleKey(pKeys)) return true;
            if (pKeys == Keys.F4 || pKeys == (Keys.Alt | Keys.Down))
            {
                if (!mbEditing && !Columns[Col].DisplayColumn.Locked) mGrid.BeginEdit(true);
                if (mbEditing && HasList(Columns[miEditCol])) mPopup.ShowFor(Columns[miEditCol], miEditRow, miEditCol);
                return true;
            }
            if (eCode == Keys.Space && pKeys == Keys.Space && !mbEditing && IsCheckColumn(Col))
            {
                ToggleCheck(CurrentRow, Col);
                return true;
            }
            if (pKeys == Keys.Enter)
            {
                bool bHandled;
                char c = RaiseKeyPress('\r', out bHandled);
                if (bHandled || c == '\0') return true;
                if (c == '\t') { MoveNextCell(); return true; }
            }
            return false;
        }

        #endregion

        #region Display

        private void BuildGridColumns()
        {
            miSync++;
            try
            {
                mPopup.Hide();
                mGrid.Rows.Clear();
                mGrid.Columns.Clear();
                foreach (C1DataColumn oColumn in Columns)
                {
                    bool bCheck = mView != null && mView.Table.Columns.Contains(oColumn.DataField) && mView.Table.Columns[oColumn.DataField].DataType == typeof(bool);
                    DataGridViewColumn oGridColumn = bCheck ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                    oGridColumn.HeaderText = oColumn.Caption;
                    oGridColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                    mGrid.Columns.Add(oGridColumn);
                }
                ApplyColumnProperties();
            }
            finally { miSync--; }
            mbDisplayStale = true;
            RequestRefill();
        }

        private void ApplyColumnProperties()
        {
            miSync++;
            try
            {
                for (int i = 0; i < Columns.Count && i < mGrid.Columns.Count; i++)
                {
                    C1DisplayColumn oDisplay = Columns[i].DisplayColumn;
                    DataGridViewColumn oGridColumn = mGrid.Columns[i];
                    if (oGridColumn.Visible != oDisplay.Visible && !(mGrid.CurrentCell != null && mGrid.CurrentCell.ColumnIndex == i && mGrid.IsCurrentCellInEditMode))
                    {
                        if (!oDisplay.Visible && mGrid.CurrentCell != null && mGrid.CurrentCell.ColumnIndex == i) mGrid.CurrentCell = null;
                        oGridColumn.Visible = oDisplay.Visible;
                    }
                    if (oGridColumn.Width != oDisplay.Width && oDisplay.Width > 0) oGridColumn.Width = oDisplay.Width;
                    oGridColumn.ReadOnly = oDisplay.Locked || oGridColumn is DataGridViewCheckBoxColumn;
                }
                // ExtendRightColumn has no effect in this stub: the body is empty and every column
                // keeps its own Width. In the real grid, the rightmost column is stretched to fill
                // the grid's remaining width.
                if (ExtendRightColumn && mGrid.Columns.Count > 0) { }
            }
            catch (InvalidOperationException) { }
            finally { miSync--; }
        }

        /// <summary>A column property or value list changed.</summary>
        internal void ColumnsChanged(bool pbStructure)
        {
            if (pbStructure || Columns.Count != mGrid.Columns.Count) { BuildGridColumns(); return; }
            ApplyColumnProperties();
            RequestRefill();
        }

        private object[] DisplayRow(int piRow)
        {
            var aoValue = new object[Columns.Count];
            for (int i = 0; i < aoValue.Length; i++)
            {
                if (IsCheckColumn(i)) { object o = GetRaw(piRow, Columns[i]); aoValue[i] = o is bool && (bool)o; }
                else aoValue[i] = GetText(piRow, Columns[i]);
            }
            return aoValue;
        }

        private void FillRows()
        {
            mbRefillPosted = false;
            mbDisplayStale = false;
            if (mGrid.Columns.Count != Columns.Count) { BuildGridColumns(); return; }
            miSync++;
            try
            {
                mPopup.Hide();
                if (mGrid.IsCurrentCellInEditMode) mGrid.CancelEdit();
                mGrid.Rows.Clear();
                for (int r = 0; r < RowCount; r++) mGrid.Rows.Add(DisplayRow(r));
            }
            catch (InvalidOperationException)
            {
                if (IsHandleCreated) { mbRefillPosted = true; BeginInvoke((Action)FillRows); }
                return;
            }
            finally { miSync--; }
            SyncCurrentCell();
        }

        /// <summary>Refreshes the shown rows: later from the message loop, or when the control is created.</summary>
        private void RequestRefill()
        {
            if (!IsHandleCreated) { mbDisplayStale = true; return; }
            if (mbRefillPosted) return;
            mbRefillPosted = true;
            BeginInvoke((Action)FillRows);
        }

        private void RefreshRow(int piRow)
        {
            if (mbDisplayStale || mbRefillPosted) return;
            if (piRow < 0 || piRow >= mGrid.Rows.Count || mGrid.Rows.Count != RowCount || mGrid.Columns.Count != Columns.Count)
            {
                RequestRefill();
                return;
            }
            object[] aoValue = DisplayRow(piRow);
            miSync++;
            try
            {
                for (int i = 0; i < aoValue.Length; i++)
                {
                    if (mGrid.IsCurrentCellInEditMode && mGrid.CurrentCell.RowIndex == piRow && mGrid.CurrentCell.ColumnIndex == i) continue;
                    mGrid[i, piRow].Value = aoValue[i];
                }
            }
            finally { miSync--; }
        }

        private void Grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            int r = e.RowIndex, c = e.ColumnIndex;
            if (r < 0 || c < 0 || c >= Columns.Count || r >= RowCount) return;
            C1DataColumn oColumn = Columns[c];
            try
            {
                if (!IsCheckColumn(c))
                {
                    string sText = Convert.ToString(e.Value);
                    decimal dValue;
                    // "Currency" is the only NumberFormat this stub applies; any other value shows
                    // the cell text unformatted. The real grid also accepts its other named
                    // formats and .NET custom format strings. A value that does not parse as a
                    // decimal under the current culture stays as plain text here too.
                    if (oColumn.NumberFormat == "Currency" && decimal.TryParse(sText, out dValue)) sText = dValue.ToString("C");
                    if (FormatText != null)
                    {
                        var oFormat = new FormatTextEventArgs(r, oColumn, GetRaw(r, oColumn) is DBNull ? null : sText);
                        FormatText(this, oFormat);
                        sText = oFormat.Value ?? "";
                    }
                    e.Value = sText;
                    e.FormattingApplied = true;
                }
                var oStyle = new Style();
                if (FetchRowStyles) FetchRowStyle?.Invoke(this, new FetchRowStyleEventArgs(r, oStyle));
                if (oColumn.DisplayColumn.FetchStyle) FetchCellStyle?.Invoke(this, new FetchCellStyleEventArgs(r, oColumn.DisplayColumn, oStyle));
                // Only BackColor and ForeColor of the style that handlers fill in reach the cell;
                // any font, alignment or other settings they make are dropped. In the real grid,
                // the whole fetched style applies to the row or cell.
                if (!oStyle.BackColor.IsEmpty) e.CellStyle.BackColor = oStyle.BackColor;
                if (!oStyle.ForeColor.IsEmpty) e.CellStyle.ForeColor = oStyle.ForeColor;
            }
            catch (Exception ex) when (ex is InvalidCastException || ex is FormatException || ex is NullReferenceException)
            {
                // A style or format handler that cannot read a cell (e.g. a null flag) leaves the default look.
            }
        }

        private void Grid_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (miSync > 0 || e.Column.Index >= Columns.Count) return;
            Columns[e.Column.Index].DisplayColumn.SetWidthQuietly(e.Column.Width);
            ColResize?.Invoke(this, new ColResizeEventArgs(e.Column.Index));
        }

        private void Grid_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (mView == null || e.Button != MouseButtons.Left || e.ColumnIndex < 0 || e.ColumnIndex >= Columns.Count) return;
            string sField = Columns[e.ColumnIndex].DataField;
            if (!mView.Table.Columns.Contains(sField)) return;
            UpdateData();
            mbSortDesc = miSortCol == e.ColumnIndex && !mbSortDesc;
            miSortCol = e.ColumnIndex;
            string sCondition = sField + (mbSortDesc ? " DESC" : " ASC");
            mView.Sort = "[" + sField + "]" + (mbSortDesc ? " DESC" : " ASC");
            FillRows();
            for (int i = 0; i < mGrid.Columns.Count; i++)
                mGrid.Columns[i].HeaderCell.SortGlyphDirection = i != miSortCol ? SortOrder.None : (mbSortDesc ? SortOrder.Descending : SortOrder.Ascending);
            AfterSort?.Invoke(this, new FilterEventArgs(sCondition));
        }

        #endregion

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>The inner grid: routes Enter/F4/Space through the stand-in before the default handling.</summary>
        internal class GridView : DataGridView
        {
            private readonly Frame mOwner;
            private bool mbInKey;
            internal GridView(Frame pOwner) { mOwner = pOwner; }

            // One key can pass through both methods (the dialog key handling calls the grid key
            // handling), so the stand-in sees it once.
            protected override bool ProcessDialogKey(Keys keyData)
            {
                if (mbInKey) return base.ProcessDialogKey(keyData);
                mbInKey = true;
                try { return mOwner.HandleKey(keyData) || base.ProcessDialogKey(keyData); }
                finally { mbInKey = false; }
            }

            protected override bool ProcessDataGridViewKey(KeyEventArgs e)
            {
                if (mbInKey) return base.ProcessDataGridViewKey(e);
                mbInKey = true;
                try { return mOwner.HandleKey(e.KeyData) || base.ProcessDataGridViewKey(e); }
                finally { mbInKey = false; }
            }
        }
    }
}
