// Stands in for ComponentOne's List for WinForms (C1.Win.C1List): the C1Combo control in AddItem
// mode, built on a plain ComboBox. Items are rows of columns (AddItemTitles/AddItem); the edit
// part holds free text (the first column of a picked row), and the list draws every visible column.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1List
{
    public enum DataModeEnum { Normal, AddItem, Storage, Unbound }
    public enum LineStyleEnum { None, Single, Double, Raised, Inset }
    public enum DropdownPositionEnum { Default, BottomLeft, BottomRight, TopLeft, TopRight }

    public delegate void CloseEventHandler(object sender, EventArgs e);

    public class ListDivider
    {
        public Color Color { get; set; }
        public LineStyleEnum Style { get; set; }
    }

    public class ListColumn
    {
        internal ListColumn(string psCaption) { Caption = psCaption; }
        public string Caption { get; }
        public int Width { get; set; } = 100;
        public bool Visible { get; set; } = true;
    }

    public class ListColumnCollection : List<ListColumn> { }

    public class ListSplit
    {
        internal ListSplit(ListColumnCollection pColumns) { DisplayColumns = pColumns; }
        public ListColumnCollection DisplayColumns { get; }
    }

    public class ListSplitCollection
    {
        private readonly ListSplit mSplit;
        internal ListSplitCollection(ListColumnCollection pColumns) { mSplit = new ListSplit(pColumns); }
        /// <summary>
        /// In this stub any index returns the one split over Columns; ComponentOne's C1Combo
        /// indexes the splits held in its collection.
        /// </summary>
        public ListSplit this[int i] { get { return mSplit; } }
    }

    public class C1Combo : ComboBox, ISupportInitialize
    {
        /// <summary>One list row: its column texts; shown (and picked) as its first column.</summary>
        private class Item
        {
            internal string[] masCell;
            public override string ToString() { return masCell.Length > 0 ? masCell[0] : ""; }
        }

        public C1Combo()
        {
            Columns = new ListColumnCollection();
            Splits = new ListSplitCollection(Columns);
            Images = new List<Image>();
            RowDivider = new ListDivider();
            EvenRowStyle = new C1TrueDBGrid.Style();
            DrawMode = DrawMode.OwnerDrawFixed;
            DropDownStyle = ComboBoxStyle.DropDown;
            AddItemSeparator = ';';
        }

        /// <summary>Free text of the edit part (may be a value that is not in the list).</summary>
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; }
        }

        /// <summary>
        /// In this stub DataMode is only stored and the control always behaves as in AddItem mode.
        /// ComponentOne's C1Combo fills its list from DataSource in Normal mode.
        /// </summary>
        public DataModeEnum DataMode { get; set; }
        public char AddItemSeparator { get; set; }
        public ListColumnCollection Columns { get; }
        public ListSplitCollection Splits { get; }

        public event CloseEventHandler Close;

        public void ClearItems() { Items.Clear(); }

        /// <summary>Sets the list's columns; titles are split on AddItemSeparator.</summary>
        public void AddItemTitles(string psTitles)
        {
            Columns.Clear();
            foreach (string s in (psTitles ?? "").Split(AddItemSeparator)) Columns.Add(new ListColumn(s));
        }

        /// <summary>Adds a row; its text is split into columns on AddItemSeparator.</summary>
        public void AddItem(string psItem)
        {
            Items.Add(new Item { masCell = (psItem ?? "").Split(AddItemSeparator) });
        }

        public void SuspendBinding() { BeginUpdate(); }
        public void ResumeBinding() { EndUpdate(); }

        /// <summary>Index of the first row whose first column equals the text (ignoring case), else -1.</summary>
        public new int FindStringExact(string psText)
        {
            // Matching ignores case and checks only column 0. A row added as "A01;Main job" is
            // therefore found by "a01".
            for (int i = 0; i < Items.Count; i++)
                if (string.Equals(GetItemText(i, 0), psText, StringComparison.OrdinalIgnoreCase)) return i;
            return -1;
        }

        public string GetItemText(int piRow, int piCol)
        {
            if (piRow < 0 || piRow >= Items.Count) return "";
            var oItem = Items[piRow] as Item;
            // Entries not created by AddItem, such as strings added straight to Items, show their
            // ToString text in column 0 and blanks in the other columns.
            if (oItem == null) return piCol == 0 ? Convert.ToString(Items[piRow]) : "";
            return piCol >= 0 && piCol < oItem.masCell.Length ? oItem.masCell[piCol] : "";
        }

        protected override void OnDropDownClosed(EventArgs e)
        {
            base.OnDropDownClosed(e);
            Close?.Invoke(this, e);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < Items.Count)
            {
                Color oFore = (e.State & DrawItemState.Selected) != 0 ? SystemColors.HighlightText : ForeColor;
                // The tint applies only to unselected rows with an even index when
                // EvenRowStyle.BackColor is set, so rows 0, 2, 4 and so on are tinted.
                if (AlternatingRows && e.Index % 2 == 0 && (e.State & DrawItemState.Selected) == 0 && !EvenRowStyle.BackColor.IsEmpty)
                    using (var oBrush = new SolidBrush(EvenRowStyle.BackColor)) e.Graphics.FillRectangle(oBrush, e.Bounds);
                int x = e.Bounds.Left;
                // With no columns defined, one pass draws column 0 across the whole row width.
                // Otherwise each visible column takes its Width, which defaults to 100, and text
                // is cut with an ellipsis.
                int iCount = Math.Max(1, Columns.Count);
                for (int c = 0; c < iCount; c++)
                {
                    ListColumn oColumn = c < Columns.Count ? Columns[c] : null;
                    if (oColumn != null && !oColumn.Visible) continue;
                    int w = oColumn == null ? e.Bounds.Width : oColumn.Width;
                    var oRect = new Rectangle(x, e.Bounds.Top, w, e.Bounds.Height);
                    TextRenderer.DrawText(e.Graphics, GetItemText(e.Index, c), Font, oRect, oFore, TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
                    x += w;
                }
            }
            e.DrawFocusRectangle();
        }

        public void BeginInit() { }
        public void EndInit() { }

        // Appearance settings: stored only.
        public string PropBag { get; set; }
        public string Caption { get; set; }
        public List<Image> Images { get; }
        public ListDivider RowDivider { get; }
        public Color RowSubDividerColor { get; set; }
        public Color DeadAreaBackColor { get; set; }
        public Color EditorBackColor { get { return BackColor; } set { BackColor = value; } }
        public Color EditorForeColor { get { return ForeColor; } set { ForeColor = value; } }
        public Font EditorFont { get { return Font; } set { if (value != null) Font = value; } }
        public CharacterCasing CharacterCasing { get; set; }
        public long MatchEntryTimeout { get; set; }
        public Cursor MouseCursor { get { return Cursor; } set { if (value != null) Cursor = value; } }
        public BorderStyle BorderStyle { get; set; }
        public DropdownPositionEnum DropdownPosition { get; set; }
        public bool ExtendRightColumn { get; set; }
        public bool AlternatingRows { get; set; }
        public C1TrueDBGrid.Style EvenRowStyle { get; }
        public bool AutoCompletion { get; set; }
        public bool AutoDropDown { get; set; }
    }
}
