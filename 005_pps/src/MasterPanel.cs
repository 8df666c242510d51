/*
 * Picks one of two fixed layouts for a panel, its picture box and its text box, and publishes them
 * through static fields.
 */
using System.Drawing;

namespace pps
{
    class MasterPanel
    {
        public static LocationAndSize thePanel;
        public static LocationAndSize thePictureBox;
        public static LocationAndSize theTextBox;
        public static bool iv125;

        public MasterPanel()
        {
            // Set iv125 before constructing, because each instance overwrites all three shared
            // layouts; a later change to the flag takes effect only at the next construction.
            if (!(iv125))
            {
                thePanel = new LocationAndSize(new Point(3, 3), new Size(125, 96));
                thePictureBox = new LocationAndSize(new Point(5, 1), new Size(107, 62));
                theTextBox = new LocationAndSize(new Point(10, 70), new Size(115, 26));
            }
            else
            {
                thePanel = new LocationAndSize(new Point(3, 3), new Size(166, 120));
                thePictureBox = new LocationAndSize(new Point(15, 1), new Size(133, 77));
                theTextBox = new LocationAndSize(new Point(12, 87), new Size(143, 32));
            }
        }
    }
}
