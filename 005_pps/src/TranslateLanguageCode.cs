/*
 * Pairs a code with its translation as two read-write strings; the constructor stores both exactly
 * as given, and either can be replaced later without any check.
 */
namespace pps
{
    public class TranslateLanguageCode
    {
        public TranslateLanguageCode(string aCode, string aTranslation)
        {
            ivCode =   aCode;
            ivTranslation =  aTranslation;
        }
        private string ivCode;
        public string Code
        {
            get { return ivCode; }
            set { ivCode = value; }
        }
        private string ivTranslation;
        public string Translation
        {
            get { return ivTranslation; }
            set { ivTranslation = value; }
        }
        
    }
}
