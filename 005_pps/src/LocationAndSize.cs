/*
 * Keeps a fixed position and size pair; Point and Size are structs, so Location() and Size() hand
 * back copies.
 */
using System.Drawing;

namespace pps
{
    class LocationAndSize
    {
        private Point thisLocation;
        private Size thisSize;

        public LocationAndSize(Point aLocation, Size aSize)
        {
            thisLocation = aLocation;
            thisSize = aSize;
        }

        public Point Location()
        {
            return thisLocation;
        }

        public Size Size()
        {
            return thisSize;
        }

    }
}
