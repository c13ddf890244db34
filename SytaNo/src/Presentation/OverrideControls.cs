using System.Windows.Forms;

/// <summary>
/// We were forced to implement this task without the use of a LanviTroWorkBenchForm.
/// It is in this class that the bottom border line on tlsBottom is dealt with.
/// A custom toolstrip renderer (ToolStripOverride) overrides the OnRenderToolStripBorder method such that no
/// border is drawn at all.
/// </summary>
namespace SytaNo.Presentation
{
    class OverrideControls
    {
        public OverrideControls()
        {
        }
        /// <summary>
        /// This is the custom toolstrip renderer class.
        /// </summary>
        public class ToolStripOverride : ToolStripProfessionalRenderer
        {
            public ToolStripOverride() : base()
            {

            }
            /// <summary>
            /// We return a blank toolstrip border.
            /// </summary>
            /// <param name="e"></param>
            protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
            {
                //Do not call the base method; this is the override
            }
        }
    }
}
