/*
 * Lists the joins between database tables as shared static CTableRelation values, each built from
 * a table and column on one side and a table and column on the other. Read together they chain
 * from Brand through CatalogFamily, Housing, HousingOptics and PhotometricProduct down to the
 * lamp, gear and measurement tables, with side branches to ProductSubCategory, Picture and the
 * lamp family and category tables.
 */
namespace pps
{
    /// <summary>
    /// Constains information about database design
    /// </summary>
    public static class CDbDesign
    {
        /// <summary>
        /// The fields are public, static and not readonly, so any code can replace a relation; they
        /// are set in the order written, before the class is first used.
        /// </summary>
        public static CTableRelation TRBrandCatalogFamily = new CTableRelation("Brand", "BrandCode", "CatalogFamily", "BrandCode");
        public static CTableRelation TRCatalogFamilyProductSubCategory = new CTableRelation("CatalogFamily", "ProductSubCatCode", "ProductSubCategory", "ProductSubCatCode");
        public static CTableRelation TRCatalogFamilyHousing = new CTableRelation("CatalogFamily", "CatalogFamilyID", "Housing", "CatalogFamilyID");
        public static CTableRelation TRHousingHousingOptics = new CTableRelation("Housing", "HousingID", "HousingOptics", "HousingID");
        public static CTableRelation TRHousingOpticsPhotometricProduct = new CTableRelation("HousingOptics", "HousingOpticsID", "PhotometricProduct", "HousingOpticsID");
        public static CTableRelation TRPhotometricProductPhotometricProductDetail = new CTableRelation("PhotometricProduct", "PhmProductID", "PhotometricProductDetail", "PhmProductID");
        public static CTableRelation TRPhotometricProductLamp = new CTableRelation("PhotometricProduct", "LampName", "Lamp", "LampName");
        public static CTableRelation TRLampLampGear = new CTableRelation("Lamp", "LampName", "LampGear", "LampName");
        /// <summary>
        /// LampGear is reached both from Lamp on LampName and from PhotometricProductDetail on
        /// GearCode.
        /// </summary>
        public static CTableRelation TRPhotometricProductDetailLampGear = new CTableRelation("PhotometricProductDetail", "GearCode", "LampGear", "GearCode");
        public static CTableRelation TRLampGearGear = new CTableRelation("LampGear", "GearCode", "Gear", "GearCode");
        public static CTableRelation TRLampLampFamily = new CTableRelation("Lamp", "LampFamilyCode", "LampFamily", "LampFamilyCode");
        public static CTableRelation TRLampFamilyLampCategory = new CTableRelation("LampFamily", "LampCatCode", "LampCategory", "LampCatCode");
        /// <summary>
        /// LampGear and LampFlux share two relations, one on LampName here and one on GearCode on
        /// the next line.
        /// </summary>
        public static CTableRelation TRLampGearLampFluxLampName = new CTableRelation("LampGear", "LampName", "LampFlux", "LampName");
        public static CTableRelation TRLampGearLampFluxGearCode = new CTableRelation("LampGear", "GearCode", "LampFlux", "GearCode");
        public static CTableRelation TRHousingOpticsPicture = new CTableRelation("HousingOptics", "PictureCode", "Picture", "PictureCode");
        public static CTableRelation TRPhotometricProductMeasurement = new CTableRelation("PhotometricProduct", "MeasurementCode", "Measurement", "MeasurementCode");
        /// <summary>
        /// Measurement feeds both IntensityTable and PhotometricPerformance over the same
        /// MeasurementCode column.
        /// </summary>
        public static CTableRelation TRMeasurementIntensityTable = new CTableRelation("Measurement", "MeasurementCode", "IntensityTable", "MeasurementCode");
        public static CTableRelation TRMeasurementPhotometricPerformance = new CTableRelation("Measurement", "MeasurementCode", "PhotometricPerformance", "MeasurementCode");

    }
}
