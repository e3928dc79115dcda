/*
 * Plain holder of a string, font, pen, point and visibility flag. It has no behavior.
 */
namespace quabeVan
{
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Windows.Forms;

    internal class quabeVanGraphLabel
    {
        // Public Fields
        public string S;
        public Font F;
        public Pen P;
        public Point Coordinates;
        public bool Visible;
    }
}
