// Stands in for ComponentOne's True DBGrid for WinForms (C1.Win.C1TrueDBGrid): the grid control.
// Its behaviour (binding, layout from PropBag, cells, events) lives in the shared base Frame.cs.
// PropBag (column layout) format, one column per line in display order:
//     Caption|DataField|Visible|Width|Locked      e.g.  Job No|JobNo|True|80
// (details at the top of Frame.cs).
using System.Drawing;

namespace C1.Win.C1TrueDBGrid
{
    public class C1TrueDBGrid : BaseGrid.Frame
    {
        public C1TrueDBGrid()
        {
            PreviewInfo = new PreviewInfo();
            PrintInfo = new PrintInfo();
        }

        // Appearance and printing settings: stored only.
        public PreviewInfo PreviewInfo { get; }
        public PrintInfo PrintInfo { get; }
        public string GroupByCaption { get; set; }
        public VisualStyle VisualStyle { get; set; }
        public Color BorderColor { get; set; }
    }
}
