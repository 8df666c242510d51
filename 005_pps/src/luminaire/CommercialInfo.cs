/*
 * Holds the brand, catalogue, product category, template, origin country and security level of a
 * luminaire as plain read-write values. ICommercialInfo lets any implementation act as the source
 * of Copy. CCommercialInfo keeps each value in a private field behind a pass-through property.
 * Copy reads all fourteen values of its source through the interface and writes them through this
 * object's setters. The two objects stay independent afterwards, since strings are immutable and
 * the level is an int.
 */
namespace luminaire
{
  /// <summary>
  /// Brand, catalogue and category data of a luminaire.
  /// </summary>
  public interface ICommercialInfo
  {
    /// <summary>
    /// Codes and names come in pairs (brand, catalogue family, group, category, subcategory);
    /// nothing ties a code to its name, so setting one leaves the other unchanged.
    /// </summary>
    string BrandCode { get; set; }
    string BrandName { get; set; }
    string CatalogFamilyCode { get; set; }
    string CatalogFamilyName { get; set; }
    string CatalogFamilyText { get; set; }
    string CatalogGroupCode { get; set; }
    string CatalogGroupName { get; set; }
    string ProductCategoryCode { get; set; }
    string ProductCategoryName { get; set; }
    string ProductSubCategoryCode { get; set; }
    string ProductSubCategoryName { get; set; }
    string TemplateCode { get; set; }
    string OriginCountry { get; set; }
    int SecurityLevel { get; set; }
    /// <summary>
    /// Takes any ICommercialInfo as its source, so the source need not be a CCommercialInfo.
    /// </summary>
    void Copy(ICommercialInfo aCommercialInfo);
  }

  /// <summary>
  /// Brand, catalogue and category data of a luminaire. Strings start empty, the security level 0.
  /// </summary>
  public class CCommercialInfo : ICommercialInfo
  {
    /// <summary>
    /// Empty-string defaults keep every string non-null on a new object; the setters accept null,
    /// so this holds only until a null is assigned.
    /// </summary>
    private string ivBrandCode = "";
    private string ivBrandName = "";
    private string ivCatalogFamilyCode = "";
    private string ivCatalogFamilyName = "";
    private string ivCatalogFamilyText = "";
    private string ivCatalogGroupCode = "";
    private string ivCatalogGroupName = "";
    private string ivProductCategoryCode = "";
    private string ivProductCategoryName = "";
    private string ivProductSubCategoryCode = "";
    private string ivProductSubCategoryName = "";
    private string ivTemplateCode = "";
    private string ivOriginCountry = "";
    /// <summary>
    /// Starts at 0, which already meets the non-negative rule noted on SecurityLevel.
    /// </summary>
    private int ivSecurityLevel = 0;

    /// <summary>
    /// Copies every value of aCommercialInfo.
    /// </summary>
    public void Copy(ICommercialInfo aCommercialInfo)
    {
      // A null aCommercialInfo throws a NullReferenceException on this first read, before any
      // value of this object has changed.
      BrandCode = aCommercialInfo.BrandCode;
      BrandName = aCommercialInfo.BrandName;
      CatalogFamilyCode = aCommercialInfo.CatalogFamilyCode;
      CatalogFamilyName = aCommercialInfo.CatalogFamilyName;
      CatalogFamilyText = aCommercialInfo.CatalogFamilyText;
      CatalogGroupCode = aCommercialInfo.CatalogGroupCode;
      CatalogGroupName = aCommercialInfo.CatalogGroupName;
      ProductCategoryCode = aCommercialInfo.ProductCategoryCode;
      ProductCategoryName = aCommercialInfo.ProductCategoryName;
      ProductSubCategoryCode = aCommercialInfo.ProductSubCategoryCode;
      ProductSubCategoryName = aCommercialInfo.ProductSubCategoryName;
      TemplateCode = aCommercialInfo.TemplateCode;
      OriginCountry = aCommercialInfo.OriginCountry;
      // Last of the fourteen values; a property added later needs its own line here, or Copy
      // leaves it at its old value.
      SecurityLevel = aCommercialInfo.SecurityLevel;
    }

    #region Properties
    /// <summary>
    /// Each property reads and writes its backing field directly, with no trimming, length or null
    /// check.
    /// </summary>
    public string BrandCode { get { return ivBrandCode; } set { ivBrandCode = value; } }
    public string BrandName { get { return ivBrandName; } set { ivBrandName = value; } }
    public string CatalogFamilyCode { get { return ivCatalogFamilyCode; } set { ivCatalogFamilyCode = value; } }
    public string CatalogFamilyName { get { return ivCatalogFamilyName; } set { ivCatalogFamilyName = value; } }
    /// <summary>Full description text of the catalogue family.</summary>
    public string CatalogFamilyText { get { return ivCatalogFamilyText; } set { ivCatalogFamilyText = value; } }
    public string CatalogGroupCode { get { return ivCatalogGroupCode; } set { ivCatalogGroupCode = value; } }
    /// <summary>Main application area.</summary>
    public string CatalogGroupName { get { return ivCatalogGroupName; } set { ivCatalogGroupName = value; } }
    public string ProductCategoryCode { get { return ivProductCategoryCode; } set { ivProductCategoryCode = value; } }
    /// <summary>Market group.</summary>
    public string ProductCategoryName { get { return ivProductCategoryName; } set { ivProductCategoryName = value; } }
    public string ProductSubCategoryCode { get { return ivProductSubCategoryCode; } set { ivProductSubCategoryCode = value; } }
    /// <summary>Luminaire category.</summary>
    public string ProductSubCategoryName { get { return ivProductSubCategoryName; } set { ivProductSubCategoryName = value; } }
    public string TemplateCode { get { return ivTemplateCode; } set { ivTemplateCode = value; } }
    public string OriginCountry { get { return ivOriginCountry; } set { ivOriginCountry = value; } }
    /// <summary>Must not be negative (CLuminaire.IsValid).</summary>
    public int SecurityLevel { get { return ivSecurityLevel; } set { ivSecurityLevel = value; } }
    #endregion
  }
}
