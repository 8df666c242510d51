/*
 * Pairs a product sub-category code with a picture name; both are set by the constructor.
 */
namespace pps
{
    class IconInformation
    {
        private string ivProductSubCatCode;
        private string ivPictureName;

        public IconInformation(string aProductSubCatCode, string aPictureName)
        {
            ivProductSubCatCode = aProductSubCatCode;
            ivPictureName = aPictureName;
        }
        public string ProductSubCatCode
        {
            get { return ivProductSubCatCode; }
            set { ivProductSubCatCode = value; }
        }
        public string PictureName
        {
            // Read-only: the picture name keeps the value passed to the constructor.
            get { return ivPictureName; }
        }
    }
}
