namespace pps
{
    // Class to store the selections returned one level up (tabs will send this class one level up) 
    // Allow transfer between form and his child (tab)
    // whis class is used when leaving a tab to retrive what was the last selction (but left behind)
    public class Selection
    {
        /// <summary>
        /// All fields start as empty strings rather than null, and Level starts at 1; the setters
        /// accept any value unchecked.
        /// </summary>
        private string ivProductCatCode = "";
        private string ivProductSubCatCode = "";
        private string ivFamilyGroupName = "";
        private string ivFamilyName = "";
        private int ivLevel = 1;

        /// <summary>
        /// Restates the field initialisers, so a new Selection always equals the empty starting
        /// state.
        /// </summary>
        public Selection()
        {
            ivProductCatCode = "";
            ivProductSubCatCode = "";
            ivFamilyGroupName = "";
            ivFamilyName = "";
            ivLevel = 1;
        }

        public string ProductCatCode
        {
            get { return ivProductCatCode; }
            set { ivProductCatCode = value; }
        }

        public string ProductSubCatCode
        {
            get { return ivProductSubCatCode; }
            set { ivProductSubCatCode = value; }
        }
        
        public string FamilyGroupName
        {
            get { return ivFamilyGroupName; }
            set { ivFamilyGroupName = value; }
        }

        public string FamilyName
        {
            get { return ivFamilyName; }
            set { ivFamilyName = value; }
        }
       
        public int Level
        {
            get { return ivLevel; }
            set { ivLevel = value; }
        }
    }
}
