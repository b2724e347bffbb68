// The tool's images. Their art is missing: each is a blank (transparent) placeholder of the size the form gives it.
using System.Drawing;

namespace MG400.Properties
{
    internal static class Resources
    {
        internal static Bitmap ELVAVELInstruction { get { return new Bitmap(450, 320); } }
        internal static Bitmap NoFindIcon { get { return new Bitmap(59, 50); } }
        internal static Bitmap Process { get { return new Bitmap(37, 37); } }
        internal static Bitmap btnMacroAppyNoraml { get { return new Bitmap(89, 31); } }
        internal static Bitmap btnMacroAppyHover { get { return new Bitmap(89, 31); } }
        internal static Bitmap btnMacroAppyDown { get { return new Bitmap(89, 31); } }
        internal static Bitmap BRIVERIA_MU201G { get { return new Bitmap(100, 100); } }
    }
}
