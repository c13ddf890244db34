// Stands in for ComponentOne's True DBGrid for WinForms (C1.Win.C1TrueDBGrid): data columns,
// display columns and their collections. A data column and its display column are one pair.
using System;
using System.Collections;
using System.Collections.Generic;
using C1.Win.C1TrueDBGrid.BaseGrid;

namespace C1.Win.C1TrueDBGrid
{
    /// <summary>A grid column's data side: caption, data field, value list, lookup dropdown, cell access.</summary>
    public class C1DataColumn
    {
        internal Frame mOwner;
        private C1TrueDBDropdown mDropDown;

        internal C1DataColumn(Frame pOwner, string psCaption, string psDataField)
        {
            mOwner = pOwner;
            Caption = psCaption ?? "";
            DataField = psDataField ?? "";
            ValueItems = new ValueItems(this);
            DisplayColumn = new C1DisplayColumn(this);
        }

        public string Caption { get; }
        public string DataField { get; }
        public ValueItems ValueItems { get; }
        public string NumberFormat { get; set; }
        internal C1DisplayColumn DisplayColumn { get; }

        /// <summary>Lookup list for editing: lists the dropdown's rows and writes its ValueMember.</summary>
        public C1TrueDBDropdown DropDown { get { return mDropDown; } set { mDropDown = value; } }

        /// <summary>The raw cell value (DBNull when empty or out of range).</summary>
        public object CellValue(int piRow) { return mOwner.GetRaw(piRow, this); }

        /// <summary>The display text of a cell (after value translation and formatting).</summary>
        public string CellText(int piRow) { return mOwner.GetText(piRow, this); }

        /// <summary>Value of the current row; during BeforeColUpdate the pending new value.</summary>
        public object Value
        {
            get { return mOwner.GetCurrentValue(this); }
            set { mOwner.SetRaw(mOwner.CurrentRow, this, value); }
        }

        /// <summary>Display text of the current row ("" without rows); setting it stores the matching value.</summary>
        public string Text
        {
            get { return mOwner.CurrentRow < 0 ? "" : CellText(mOwner.CurrentRow); }
            set { mOwner.SetRaw(mOwner.CurrentRow, this, ValueItems.FromDisplay(value ?? "")); }
        }

        internal void Changed() { mOwner?.ColumnsChanged(false); }
        public override string ToString() { return Caption; }
    }

    /// <summary>A grid column's display side: visibility, width, lock, style fetching.</summary>
    public class C1DisplayColumn
    {
        private bool mbVisible = true, mbLocked;
        private int miWidth = 100;

        internal C1DisplayColumn(C1DataColumn pDataColumn) { DataColumn = pDataColumn; ColumnDivider = new GridLines(); }

        public C1DataColumn DataColumn { get; }
        public string Name { get { return DataColumn.Caption; } }
        public bool Visible { get { return mbVisible; } set { mbVisible = value; DataColumn.Changed(); } }
        public bool Locked { get { return mbLocked; } set { mbLocked = value; DataColumn.Changed(); } }
        public int Width { get { return miWidth; } set { miWidth = value; DataColumn.Changed(); } }
        public bool FetchStyle { get; set; }
        public bool AutoComplete { get; set; }
        public bool AutoDropDown { get; set; }
        public GridLines ColumnDivider { get; }
        internal void SetWidthQuietly(int piWidth) { miWidth = piWidth; }
        public override string ToString() { return Name; }
    }

    /// <summary>Columns in display order; string keys match the caption first, then the data field.</summary>
    public class C1DataColumnCollection : IEnumerable<C1DataColumn>
    {
        internal readonly List<C1DataColumn> mlColumns = new List<C1DataColumn>();
        private readonly Frame mOwner;
        internal C1DataColumnCollection(Frame pOwner) { mOwner = pOwner; }

        public int Count { get { return mlColumns.Count; } }
        public C1DataColumn this[int i] { get { return mlColumns[i]; } }
        public C1DataColumn this[string psName]
        {
            get
            {
                C1DataColumn o = Find(psName);
                if (o == null)
                    throw new ArgumentException(string.Format("Column '{0}' not found in grid '{1}'.", psName, mOwner.Name));
                return o;
            }
        }
        public int IndexOf(C1DataColumn pColumn) { return mlColumns.IndexOf(pColumn); }

        internal C1DataColumn Find(string psName)
        {
            if (psName == null) return null;
            foreach (StringComparison eCmp in new[] { StringComparison.Ordinal, StringComparison.OrdinalIgnoreCase })
            {
                foreach (C1DataColumn o in mlColumns) if (string.Equals(o.Caption, psName, eCmp)) return o;
                foreach (C1DataColumn o in mlColumns) if (string.Equals(o.DataField, psName, eCmp)) return o;
            }
            return null;
        }

        public IEnumerator<C1DataColumn> GetEnumerator() { return mlColumns.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return mlColumns.GetEnumerator(); }
    }

    public class C1DisplayColumnCollection : IEnumerable<C1DisplayColumn>
    {
        private readonly C1DataColumnCollection mColumns;
        internal C1DisplayColumnCollection(C1DataColumnCollection pColumns) { mColumns = pColumns; }

        public int Count { get { return mColumns.Count; } }
        public C1DisplayColumn this[int i] { get { return mColumns[i].DisplayColumn; } }
        public C1DisplayColumn this[string psName] { get { return mColumns[psName].DisplayColumn; } }
        public int IndexOf(C1DisplayColumn pColumn) { return mColumns.IndexOf(pColumn.DataColumn); }

        public IEnumerator<C1DisplayColumn> GetEnumerator()
        {
            foreach (C1DataColumn o in mColumns) yield return o.DisplayColumn;
        }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}
