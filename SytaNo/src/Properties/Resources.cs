/*
 * Tool strip images of the plug-in. The art is not part of the source: each image is a blank
 * 16x16 placeholder.
 */
using System.Drawing;

namespace SytaNo.Properties
{
    internal static class Resources
    {
        internal static Bitmap refresh { get { return new Bitmap(16, 16); } }

        internal static Bitmap _new { get { return new Bitmap(16, 16); } }

        internal static Bitmap delete { get { return new Bitmap(16, 16); } }

        internal static Bitmap edit { get { return new Bitmap(16, 16); } }
    }
}
