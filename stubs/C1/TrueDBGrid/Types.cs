// Stands in for ComponentOne's True DBGrid for WinForms (C1.Win.C1TrueDBGrid): the column,
// value-item, style, event-argument and enum types its grid and dropdown expose.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace C1.Win.C1TrueDBGrid
{
    public enum PresentationEnum { Normal, ComboBox, SortedComboBox, CheckBox, RadioButton }
    public enum LineStyleEnum { None, Single, Double, Raised, Inset }
    public enum RowSizingEnum { None, AllRows, IndividualRows }
    public enum VisualStyle { Custom, System, Office2007Blue, Office2007Silver, Office2007Black, Office2010Blue }
    public enum DropdownWidthEnum { Default, Column, Grid }

    /// <summary>Cell appearance; only the colours have an effect.</summary>
    public class Style
    {
        public Color BackColor { get; set; } = Color.Empty;
        public Color ForeColor { get; set; } = Color.Empty;
    }

    /// <summary>A divider line (appearance only).</summary>
    public class GridLines
    {
        public Color Color { get; set; }
        public LineStyleEnum Style { get; set; }
    }

    /// <summary>Images of the grid; null entries (missing resources) are accepted.</summary>
    public class GridImages : List<Image> { }

    public class PreviewInfo
    {
        public Point Location { get; set; }
        public Size Size { get; set; }
        public double ZoomFactor { get; set; }
    }

    public class PrintInfo
    {
        public System.Drawing.Printing.PageSettings PageSettings { get; set; }
    }

    public class ScrollBarInfo
    {
        internal Func<bool> mfVisible;
        public bool Visible { get { return mfVisible != null && mfVisible(); } }
        public int Width { get { return System.Windows.Forms.SystemInformation.VerticalScrollBarWidth; } }
    }

    /// <summary>One entry of a column's value list: a stored value and the text shown for it.</summary>
    public class ValueItem
    {
        public object Value { get; set; }
        public object DisplayValue { get; set; }
    }

    public class ValueItemCollection : IEnumerable<ValueItem>
    {
        private readonly List<ValueItem> mlItems = new List<ValueItem>();
        private readonly C1DataColumn mColumn;
        internal ValueItemCollection(C1DataColumn pColumn) { mColumn = pColumn; }
        public int Count { get { return mlItems.Count; } }
        public ValueItem this[int i] { get { return mlItems[i]; } }
        public int Add(ValueItem pItem) { mlItems.Add(pItem); mColumn.Changed(); return mlItems.Count - 1; }
        public void Clear() { mlItems.Clear(); mColumn.Changed(); }
        public IEnumerator<ValueItem> GetEnumerator() { return mlItems.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return mlItems.GetEnumerator(); }
    }

    /// <summary>Value list of a column: translation of stored values to display text, and a pick list.</summary>
    public class ValueItems
    {
        private readonly C1DataColumn mColumn;
        private bool mbTranslate;
        internal ValueItems(C1DataColumn pColumn) { mColumn = pColumn; Values = new ValueItemCollection(pColumn); }
        public ValueItemCollection Values { get; }
        public bool Translate { get { return mbTranslate; } set { mbTranslate = value; mColumn.Changed(); } }
        public bool Validate { get; set; }
        public PresentationEnum Presentation { get; set; }
        public int MaxComboItems { get; set; }

        internal static string Str(object o) { return o == null || o is DBNull ? "" : Convert.ToString(o); }

        /// <summary>Display text of a stored value (values compare by their string form).</summary>
        internal string ToDisplay(object pRaw)
        {
            string s = Str(pRaw);
            if (mbTranslate)
                foreach (ValueItem o in Values)
                    if (Str(o.Value) == s) return Str(o.DisplayValue);
            return s;
        }

        /// <summary>Stored value of an entered text: the item whose display text matches, else the text itself.</summary>
        internal object FromDisplay(string psText)
        {
            if (mbTranslate)
            {
                foreach (ValueItem o in Values)
                    if (string.Equals(Str(o.DisplayValue), psText, StringComparison.OrdinalIgnoreCase)) return o.Value;
            }
            return psText;
        }

        internal bool HasList { get { return Values.Count > 0 && (Presentation != PresentationEnum.Normal || mbTranslate); } }
    }

    public class SplitCollection
    {
        private readonly Split mSplit;
        internal SplitCollection(C1DisplayColumnCollection pColumns) { mSplit = new Split(pColumns); }
        /// <summary>
        /// Every index returns the same single split and Count is fixed at 1, whereas True DBGrid
        /// lets a grid hold several splits, each with its own display columns.
        /// </summary>
        public Split this[int i] { get { return mSplit; } }
        public int Count { get { return 1; } }
    }

    public class Split
    {
        internal Split(C1DisplayColumnCollection pColumns) { DisplayColumns = pColumns; }
        public C1DisplayColumnCollection DisplayColumns { get; }
    }

    /// <summary>Rows the code marked as selected (row indexes).</summary>
    public class SelectedRowCollection : IEnumerable<int>
    {
        private readonly List<int> mlRows = new List<int>();
        public int Count { get { return mlRows.Count; } }
        public int this[int i] { get { return mlRows[i]; } }
        public int Add(int piRow) { if (!mlRows.Contains(piRow)) mlRows.Add(piRow); return mlRows.IndexOf(piRow); }
        public void Clear() { mlRows.Clear(); }
        public IEnumerator<int> GetEnumerator() { return mlRows.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return mlRows.GetEnumerator(); }
    }

    // Event arguments and handlers.
    public class BeforeColUpdateEventArgs : EventArgs
    {
        public BeforeColUpdateEventArgs(int piColIndex, C1DisplayColumn pColumn, object pOldValue)
        { ColIndex = piColIndex; Column = pColumn; OldValue = pOldValue; }
        public int ColIndex { get; }
        public C1DisplayColumn Column { get; }
        public object OldValue { get; }
        public bool Cancel { get; set; }
    }

    public class ColEventArgs : EventArgs
    {
        public ColEventArgs(int piColIndex, C1DisplayColumn pColumn) { ColIndex = piColIndex; Column = pColumn; }
        public int ColIndex { get; }
        public C1DisplayColumn Column { get; }
    }

    public class BeforeColEditEventArgs : EventArgs
    {
        public BeforeColEditEventArgs(int piColIndex, C1DisplayColumn pColumn) { ColIndex = piColIndex; Column = pColumn; }
        public int ColIndex { get; }
        public C1DisplayColumn Column { get; }
        public bool Cancel { get; set; }
    }

    public class RowColChangeEventArgs : EventArgs
    {
        public RowColChangeEventArgs(int piLastRow) { LastRow = piLastRow; }
        public int LastRow { get; }
    }

    public class FetchRowStyleEventArgs : EventArgs
    {
        public FetchRowStyleEventArgs(int piRow, Style pStyle) { Row = piRow; CellStyle = pStyle; }
        public int Row { get; }
        public Style CellStyle { get; }
    }

    public class FetchCellStyleEventArgs : EventArgs
    {
        public FetchCellStyleEventArgs(int piRow, C1DisplayColumn pColumn, Style pStyle) { Row = piRow; Column = pColumn; CellStyle = pStyle; }
        public int Row { get; }
        public C1DisplayColumn Column { get; }
        public Style CellStyle { get; }
    }

    public class FormatTextEventArgs : EventArgs
    {
        public FormatTextEventArgs(int piRow, C1DataColumn pColumn, string psValue) { Row = piRow; Column = pColumn; Value = psValue; }
        public int Row { get; }
        public C1DataColumn Column { get; }
        /// <summary>The cell text; null for a database null.</summary>
        public string Value { get; set; }
    }

    public class FilterEventArgs : EventArgs
    {
        public FilterEventArgs(string psCondition) { Condition = psCondition; }
        /// <summary>The sort condition, e.g. "StartDate DESC".</summary>
        public string Condition { get; }
    }

    public class ColResizeEventArgs : EventArgs
    {
        public ColResizeEventArgs(int piColIndex) { ColIndex = piColIndex; }
        public int ColIndex { get; }
        public bool Cancel { get; set; }
    }

    public class CancelEventArgs : System.ComponentModel.CancelEventArgs { }

    public delegate void BeforeColUpdateEventHandler(object sender, BeforeColUpdateEventArgs e);
    public delegate void ColEventHandler(object sender, ColEventArgs e);
    public delegate void BeforeColEditEventHandler(object sender, BeforeColEditEventArgs e);
    public delegate void RowColChangeEventHandler(object sender, RowColChangeEventArgs e);
    public delegate void FetchRowStyleEventHandler(object sender, FetchRowStyleEventArgs e);
    public delegate void FetchCellStyleEventHandler(object sender, FetchCellStyleEventArgs e);
    public delegate void FormatTextEventHandler(object sender, FormatTextEventArgs e);
    public delegate void FilterEventHandler(object sender, FilterEventArgs e);
    public delegate void ColResizeEventHandler(object sender, ColResizeEventArgs e);
    public delegate void CancelEventHandler(object sender, CancelEventArgs e);
}
