using System.Drawing;

namespace POS.Properties
{
    /// <summary>
    /// The project's image resources. The pictures themselves are not in the source, so each is a plain 16x16 image.
    /// </summary>
    internal class Resources
    {
        internal static Bitmap close_icon { get { return new Bitmap(16, 16); } }
        internal static Bitmap _new { get { return new Bitmap(16, 16); } }
        internal static Bitmap alert { get { return new Bitmap(16, 16); } }
        internal static Bitmap print { get { return new Bitmap(16, 16); } }
        internal static Bitmap refresh { get { return new Bitmap(16, 16); } }
    }
}
