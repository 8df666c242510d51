using System;

namespace pps
{
    /// <summary>
    /// Combo box entry with a shown text and a value, e.g. "90" with the quarter turn 1 of the
    /// rotation boxes. The combo box shows ToString(), that is the text.
    /// </summary>
    public class AddItem
    {
        private string ivText;
        private Int16 ivValue;

        public AddItem(string aText, Int16 aValue)
        {
            ivText = aText;
            ivValue = aValue;
        }

        /// <summary>
        /// The value the entry stands for.
        /// </summary>
        public Int16 Value()
        {
            return ivValue;
        }

        public override string ToString()
        {
            return ivText;
        }
    }
}
