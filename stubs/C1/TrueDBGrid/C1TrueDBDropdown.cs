// Stands in for ComponentOne's True DBGrid for WinForms (C1.Win.C1TrueDBGrid): the dropdown grid a
// grid column uses as its lookup list. It stays hidden on the form; the grid shows its rows in
// its own pick list (see ListPopup.cs) and writes the ValueMember field of the picked row.
using System.Data;
using System.Drawing;

namespace C1.Win.C1TrueDBGrid
{
    public class C1TrueDBDropdown : BaseGrid.Frame
    {
        private object mDataSource;

        public C1TrueDBDropdown()
        {
            VScrollBar = new ScrollBarInfo { mfVisible = () => RowCount * RowHeight > Height - ColumnCaptionHeight };
            RowDivider = new GridLines();
            CaptionStyle = new Style(); ColumnSelectorStyle = new Style(); EvenRowStyle = new Style(); FooterStyle = new Style();
            HeadingStyle = new Style(); HighLightRowStyle = new Style(); OddRowStyle = new Style();
            RecordSelectorStyle = new Style(); RowSelectorStyle = new Style(); Style = new Style();
            ColumnHeaders = true;
        }

        /// <summary>The list's rows: a DataTable (or DataView/DataSet); columns come from the layout or the table.</summary>
        public object DataSource
        {
            get { return mDataSource; }
            set { mDataSource = value; SetDataBinding(value, null, true); }
        }

        public string ValueMember { get; set; }
        public string DisplayMember { get; set; }
        public bool ValueTranslate { get; set; }
        public C1DisplayColumnCollection DisplayColumns { get { return DisplayColumnList; } }
        public ScrollBarInfo VScrollBar { get; }
        public int RowHeight { get { return mGrid.RowTemplate.Height; } }
        public bool ColumnHeaders { get; set; }

        /// <summary>The psResultField of the first row whose psKeyField equals pKey (by string form); null if none.</summary>
        internal object Lookup(object pKey, string psKeyField, string psResultField)
        {
            DataView oView = View;
            if (oView == null || !oView.Table.Columns.Contains(psKeyField ?? "") || !oView.Table.Columns.Contains(psResultField ?? "")) return null;
            string sKey = ValueItems.Str(pKey);
            foreach (DataRowView o in oView)
                if (ValueItems.Str(o[psKeyField]) == sKey) return o[psResultField];
            return null;
        }

        // Appearance settings: stored only.
        public bool AllowColMove { get; set; }
        public bool AllowColSelect { get; set; }
        public RowSizingEnum AllowRowSizing { get; set; }
        public bool AlternatingRows { get; set; }
        public int ColumnCaptionHeight { get; set; } = 17;
        public int ColumnFooterHeight { get; set; }
        public GridLines RowDivider { get; }
        public bool ScrollTips { get; set; }
        public DropdownWidthEnum DropdownWidth { get; set; }
        public Style CaptionStyle { get; set; }
        public Style ColumnSelectorStyle { get; set; }
        public Style EvenRowStyle { get; set; }
        public Style FooterStyle { get; set; }
        public Style HeadingStyle { get; set; }
        public Style HighLightRowStyle { get; set; }
        public Style OddRowStyle { get; set; }
        public Style RecordSelectorStyle { get; set; }
        public Style RowSelectorStyle { get; set; }
        public Style Style { get; set; }
    }
}
