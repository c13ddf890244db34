// Stands in for ComponentOne's Sizer for WinForms (C1.Win.C1Sizer): a container built on a plain
// Panel. Children keep the positions the designer gives them; GridDefinition is parsed into row
// and column bands whose Size can be read and set (layout only).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace C1.Win.C1Sizer
{
    public class Band
    {
        private readonly Func<int> mfTotal;
        private int? miSize;
        internal Band(double pdPercent, Func<int> pfTotal) { Percent = pdPercent; mfTotal = pfTotal; }
        internal double Percent { get; }
        /// <summary>Band size in pixels (from its share of the sizer unless set).</summary>
        public int Size
        {
            get { return miSize ?? (int)Math.Round(Percent * mfTotal() / 100.0); }
            set { miSize = value; }
        }
    }

    /// <summary>Bands of one direction; an index out of range gives a spare band instead of failing.</summary>
    public class BandCollection
    {
        internal readonly List<Band> mlBands = new List<Band>();
        internal readonly Func<int> mfTotal;
        internal BandCollection(Func<int> pfTotal) { mfTotal = pfTotal; }
        public int Count { get { return mlBands.Count; } }
        public Band this[int i] { get { return i >= 0 && i < mlBands.Count ? mlBands[i] : new Band(0, mfTotal); } }
    }

    public class GridInfo
    {
        internal GridInfo(C1Sizer pOwner)
        {
            Rows = new BandCollection(() => pOwner.ClientSize.Height);
            Columns = new BandCollection(() => pOwner.ClientSize.Width);
        }
        public BandCollection Rows { get; }
        public BandCollection Columns { get; }
    }

    public class C1Sizer : Panel, ISupportInitialize
    {
        private string msGridDefinition;

        public C1Sizer() { Grid = new GridInfo(this); }

        public GridInfo Grid { get; }

        /// <summary>"pct:flag:flag;..." row bands, a tab, then column bands; null allowed.</summary>
        public string GridDefinition
        {
            get { return msGridDefinition; }
            set
            {
                msGridDefinition = value;
                string[] asPart = (value ?? "").Split('\t');
                Fill(Grid.Rows, asPart[0]);
                Fill(Grid.Columns, asPart.Length > 1 ? asPart[1] : "");
            }
        }

        private static void Fill(BandCollection pBands, string psBands)
        {
            pBands.mlBands.Clear();
            foreach (string sBand in psBands.Split(';'))
            {
                string sPercent = sBand.Split(':')[0].Trim();
                double d;
                if (sPercent.Length > 0 && double.TryParse(sPercent, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                    pBands.mlBands.Add(new Band(d, pBands.mfTotal));
            }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
