/*
 * Carries a product category code and subcategory code as two public string fields.
 */
using System.Web;
using System.Web.Script.Serialization;


namespace pps {
    public class FamilyCodeParams {
        public string ProductCatCode;
        public string ProductSubCatCode; 
    }
}
