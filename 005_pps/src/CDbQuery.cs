/*
 * Builds Access-style SQL text for the luminaire product catalogue and turns result rows into
 * luminaire objects. SelectLuminaireQuery supplies a fixed 60-column SELECT list and passes it to
 * SelectProductsQuery. That method gathers the FROM tables and WHERE conditions from fixed join
 * relations, extra relations and each criterion, then assembles them through CreateSqlFromPart and
 * CreateSqlWherePart. ReadLuminaireFromDatabase fetches rows through DatabaseData, has
 * LuminaireFromDatabase copy them by column position, and then completes the luminaire with
 * translated names, colour, flux, power and a reference name. The positions read in
 * LuminaireFromDatabase follow the order of that SELECT list, so the two must change together. All
 * members are static and share no state.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.OleDb;
using luminaire;
using System.Drawing;
using Newtonsoft.Json;
using pps.Exceptions;
using System.Globalization;
using System.Data;

namespace pps
{
    public class CDbQuery
    {
        /// <summary>
        /// Selects which query layout to build; SelectLuminaireQuery produces SQL only for
        /// DBVersion_5_0 and returns an empty string for DBVersion_None.
        /// </summary>
        public enum EDBVersions
        {
            DBVersion_None = 0,
            DBVersion_5_0 = 1,
        }

        #region Luminaire Database Reading

        /// <summary>
        /// Produces one fully populated luminaire. The raw row values are copied first. Every later
        /// step reads fields set by that copy (lamp name, gear code, flux, number of lamps, brand
        /// and family codes), so the copy must stay ahead of all of them. Communication, PdtCom and
        /// database-read exceptions leave with their own types; any other exception, including
        /// parse failures in LuminaireFromDatabase, is wrapped in a CLuminaireDatabaseReadException
        /// that keeps the original as its inner exception.
        /// </summary>
        public static luminaire.ILuminaire ReadLuminaireFromDatabase(OleDbConnection aDatabase, EDBVersions aDBVersion, string aMarketGroup, string aLanguageCode, bool aSendModelM3D, CDbCriteria[] aCriteria, string aHousing, string aDistributor, string aNrXLamps, string aGear, string aColour, bool aRefNameWithFamily, Bitmap aBitmap, Dictionary<EDbTranslation, CDbTranslation> aDbTranslations, bool aCLO, bool aNonCLO)
        {
            luminaire.ILuminaire lum = null;

            try
            {
                lum = new luminaire.CLuminaire(CPPS.PdtComInstance);
                DbDataReader reader = new DbDataReader();

                // Row data for the given criteria and filters is fetched as name/value
                // dictionaries and loaded into the reader. LuminaireFromDatabase then reads that
                // reader by column index.
                IEnumerable<Dictionary<String, Object>> tables = DatabaseData.DbConnection().LuminaireAll(aCriteria, aHousing, aDistributor, aNrXLamps, aGear, aMarketGroup, aLanguageCode, aCLO, aNonCLO);

                reader.Values(tables);

                LuminaireFromDatabase(reader, aDBVersion, lum);

                if (lum == null)
                {
                    throw new CLuminaireDatabaseReadException(CPPS.ErrStrings[CErrors.ERR_1_DATABASE_READ_LUMINAIRE_ERROR]);
                }

                // These settings come from the caller rather than the database, so they are
                // applied after the row copy.
                lum.GeneralInfo.SourceType = luminaire.ESourceType.GEN_SRC_EXTERNAL_DATABASE;

                lum.GeneralInfo.SendModel3D = aSendModelM3D;

                lum.HousingOptic.Picture = (Bitmap)aBitmap;

                // Category, subcategory, catalog group, lamp category and gear codes from the row
                // are turned into display names. A dictionary that lacks one of the five keys
                // throws KeyNotFoundException, which the general catch below wraps as a read
                // error.
                if (aDbTranslations != null)
                {
                    lum.CommercialInfo.ProductCategoryName = aDbTranslations[EDbTranslation.PRODUCTCATEGORY].GetName(lum.CommercialInfo.ProductCategoryCode);
                    lum.CommercialInfo.ProductSubCategoryName = aDbTranslations[EDbTranslation.PRODUCTSUBCATEGORY].GetName(lum.CommercialInfo.ProductSubCategoryCode);
                    lum.CommercialInfo.CatalogGroupName = aDbTranslations[EDbTranslation.CATALOGGROUP].GetName(lum.CommercialInfo.CatalogGroupCode);
                    lum.Lamp.CategoryName = aDbTranslations[EDbTranslation.LAMPCATEGORY].GetName(lum.Lamp.CategoryCode);
                    lum.PhotometricProduct.GearName = aDbTranslations[EDbTranslation.GEAR].GetName(lum.PhotometricProduct.GearCode);
                }

                // The colour code and flux read from the row are replaced here. The lookup is
                // given the lamp, the gear, the requested colour and the current flux, which is
                // already per lamp.
                ColourCodeFlux ccf = DatabaseData.DbConnection().ColourCodeFlux(lum.Lamp.Name, lum.PhotometricProduct.GearCode, aColour, lum.PhotometricProduct.Flux);
                lum.Lamp.ColourCode = ccf.ColourCode;
                lum.PhotometricProduct.Flux = ccf.Flux;

                // Each colour-temperature correction row for this lamp and gear becomes a table
                // entry. The table is sorted once, after all entries have been added.
                var dbctlist = DatabaseData.DbConnection().LampColourTemperatures(lum.Lamp.Name, lum.PhotometricProduct.GearCode);
                foreach (var dbct in dbctlist)
                {
                    luminaire.ILampColourTemperature lamct = new luminaire.CLampColourTemperature();
                    lamct.ColourTemperature = dbct.ColourTemperature;
                    lamct.CorrectionPhi = dbct.CorrectionPhi;
                    lamct.CorrectionPower = dbct.CorrectionPower;
                    lum.Lamp.ColourTemperatureTable.Add(lamct);
                }
                lum.Lamp.ColourTemperatureTable.Sort();

                // Power lookup runs only when the row left power undefined and there is at least
                // one lamp. An entry whose lamp count equals NrOfLamps is used directly; if
                // several match, the last one wins.
                if ((lum.PhotometricProduct.PowerConsumptionDefined() == false) && (lum.PhotometricProduct.NrOfLamps > 0))
                {
                    var wattlist = DatabaseData.DbConnection().NrLampLuminarePowers(lum.Lamp.Name, lum.PhotometricProduct.GearCode);
                    foreach (KeyValuePair<int, double> p in wattlist)
                    {
                        if (p.Key == lum.PhotometricProduct.NrOfLamps)
                        {
                            lum.PhotometricProduct.PowerConsumption = p.Value;
                        }
                    }
                    // With no exact match, power is scaled from the first entry. Example: first
                    // entry 2 lamps at 72 W and NrOfLamps 3 gives 72 / 2 * 3 = 108 W. The division
                    // is in double, so a key of 0 gives an infinite or NaN value rather than an
                    // exception.
                    if ((lum.PhotometricProduct.PowerConsumptionDefined() == false) && (wattlist.Count > 0))
                    {
                        lum.PhotometricProduct.PowerConsumption = (wattlist[0].Value / wattlist[0].Key) * lum.PhotometricProduct.NrOfLamps;
                    }
                }

                lum.CommercialInfo.CatalogFamilyText = DatabaseData.DbConnection().CatalogFamilyText(lum.CommercialInfo.BrandCode, lum.CommercialInfo.CatalogFamilyCode, aLanguageCode);

                // LuminaireFromDatabase stores "" when the product name column is null. In that
                // case the reference name is composed from family, housing, lamp count, lamp,
                // colour, gear and optic; aRefNameWithFamily decides whether the family is
                // included.
                if (lum.PhotometricProduct.Name != "")
                {
                    lum.GeneralInfo.ReferenceName = lum.PhotometricProduct.Name;
                }
                else
                {
                    ILuminaireFactory luf = new CLuminaireFactory();
                    lum.GeneralInfo.ReferenceName = luf.CreateLuminaireReferenceName(
                    lum.CommercialInfo.CatalogFamilyName, lum.Housing.Name, lum.PhotometricProduct.NrOfLamps,
                    lum.Lamp.Name, lum.Lamp.ColourCode, lum.PhotometricProduct.GearCode, lum.HousingOptic.Name, aRefNameWithFamily);
                }

                // A nonzero result from the light output ratio calculation is reported as
                // CPdtComException, with the EPdtErrors name as its single parameter.
                int errorCode = lum.FillLORsPdtCom();
                if (errorCode != (int)EPdtErrors.ERR_PDT_OK)
                    throw new CPdtComException(CPPS.ErrStrings[CErrors.ERR_3_PDTCOM_ERROR])
                    {
                        Parameters = new string[1] { ((EPdtErrors)errorCode).ToString() }
                    };


            }
            catch (CCommunicationException ccex)
            {
                throw ccex;
            }
            catch (CPdtComException)
            {
                throw;
            }
            catch (CLuminaireDatabaseReadException)
            {
                throw;
            }
            catch (Exception e)
            {
                // many problems can cause this, misspelled field name, missing field in the table etc  
                throw new CLuminaireDatabaseReadException(CPPS.ErrStrings[CErrors.ERR_1_DATABASE_READ_LUMINAIRE_ERROR], e);
            }

            return lum;
        }
        #endregion


        #region Luminaire Family Database Reading

        /// <summary>
        /// Returns the SQL that fetches a family's text in one language by joining CatalogFamily to
        /// CatalogFamilyText on CatalogFamilyID. Values are placed inside double quotes, so each is
        /// escaped by doubling any double quote. Note the argument order: {0} is the family code,
        /// {1} the brand code and {2} the language code. A null argument is formatted as empty
        /// text.
        /// </summary>
        public static string SelectCatalogFamilyText(string aBrandCode, string aFamilyCode, string aLanguageCode, bool aCLO, bool aNonCLO)
        {
            // returns query that selects catalog family text based of brand, family and language codes
            String query = "SELECT CatalogFamilyText.CatalogFamilyText FROM CatalogFamilyText, CatalogFamily WHERE " +
                "CatalogFamily.CatalogFamilyCode = \"{0}\" AND CatalogFamily.BrandCode = \"{1}\" AND " +
                "CatalogFamily.CatalogFamilyID = CatalogFamilyText.CatalogFamilyID " +
                "AND CatalogFamilyText.LanguageCode = \"{2}\"";
            query = String.Format(query, EscapeSqlText(aFamilyCode, '"'), EscapeSqlText(aBrandCode, '"'), EscapeSqlText(aLanguageCode, '"'));

            return query;
        }

        #endregion

        #region Version-specific Queries

        /// <summary>
        /// Builds the full luminaire SELECT for DBVersion_5_0; any other version yields "". The
        /// optional housing, optic, lamp-count and gear filters are added only when non-null. They
        /// become extra WHERE conditions, and results are ordered by brand sequence.
        /// </summary>
        public static string SelectLuminaireQuery(EDBVersions aDBVersion, CDbCriteria[] aCriteria, string aProductCategory, string aLanguageCode, string aHousing, string aDistributor, string aNrXLamps, string aGear, bool aCLO, bool aNonCLO)
        {
            string query = "";

            if (aDBVersion == EDBVersions.DBVersion_5_0)
            {
                String sl = "SELECT ";
                sl += "Brand.BrandCode, Brand.BrandName, CatalogFamily.CatalogFamilyCode, CatalogFamily.CatalogFamilyName, CatalogFamily.ProductCatCode, CatalogFamily.ProductSubCatCode, CatalogFamily.CatGroupCode, CatalogFamily.TemplateCode, CatalogFamily.SecurityLevel, ";
                sl += "Housing.HousingName, Housing.GeometricType, Housing.GeometricLength1, Housing.GeometricLength2, Housing.GeometricLength3, Housing.RecessedDepth, Housing.PFC, ";
                sl += "HousingOptics.OpticName, HousingOptics.OpticalType, HousingOptics.OpticalLength1, HousingOptics.OpticalLength2, HousingOptics.OpticalLength3, HousingOptics.Surface76, HousingOptics.Surface85, HousingOptics.PictureCode, HousingOptics.Model3DCode, ";
                sl += "PhotometricProduct.LampName, PhotometricProduct.NrOfLamps, PhotometricProduct.CorrectionFactor, PhotometricProduct.ReleaseStatus, ";
                sl += "PhotometricProductDetail.GearCode, PhotometricProductDetail.PhmProductName, PhotometricProductDetail.PhmProductFlux, PhotometricProductDetail.PhmProductPowerConsumption, PhotometricProductDetail.PhmProductVoltage, ";
                sl += "Measurement.MeasurementCode, Measurement.MeasurementStatus, Measurement.MeasurementSystem, Measurement.MeasurementDate, Measurement.TiltAtMeasurement, Measurement.B_Angle, Measurement.LumenBasis, Measurement.SymmetryCodeCones, Measurement.SymmetryCodePlanes, Measurement.TextualInfo, ";
                sl += "IntensityTable.NrConeAngles, IntensityTable.NrPlaneAngles, IntensityTable.ListConeAngles, IntensityTable.ListPlaneAngles, IntensityTable.ListIntensityValues, ";
                sl += "PhotometricPerformance.SpaceHeightRatioL, PhotometricPerformance.SpaceHeightRatioC, PhotometricPerformance.VBA0, PhotometricPerformance.VBA180, PhotometricPerformance.K_Factor, PhotometricPerformance.UTE_Classification, PhotometricPerformance.LumenDown, PhotometricPerformance.LumenTotal, ";
                // The 60 columns, indexed 0 to 59 in this order, are exactly the positions
                // LuminaireFromDatabase reads, so any insertion or reordering here must be
                // mirrored there.
                sl += "Lamp.LampFamilyCode, LampFamily.LampInputVoltage, LampFamily.LampCatCode ";

                List<String> ml = new List<string>();
                if (aHousing != null) ml.Add("Housing.HousingName = '" + EscapeSqlText(aHousing, '\'') + "'");
                if (aDistributor != null) ml.Add("HousingOptics.OpticName = '" + EscapeSqlText(aDistributor, '\'') + "'");
                // Expects the form "<count> X <lamp>", with one character on each side of the
                // first uppercase X. Example: "2 X TL5" gives x = 2, count "2" and lamp "TL5".
                // Text without an X makes x - 1 negative, and the Substring call throws.
                if (aNrXLamps != null)
                {
                    int x = aNrXLamps.IndexOf("X");
                    int lfn = int.Parse(aNrXLamps.Substring(0, x - 1));
                    string nl = aNrXLamps.Substring(x + 2);
                    ml.Add("PhotometricProduct.LampName = '" + EscapeSqlText(nl, '\'') + "'");
                    ml.Add("PhotometricProduct.NrOfLamps = " + lfn.ToString());
                }
                // Gear filtering uses LampGear.GearCode. The LampGear table is always present
                // through the fixed relations in SelectProductsQuery.
                if (aGear != null) ml.Add("LampGear.GearCode = '" + EscapeSqlText(aGear, '\'') + "'");

                // These relations bring in Measurement, IntensityTable and PhotometricPerformance,
                // whose columns appear in the SELECT list above.
                List<CTableRelation> els = new List<CTableRelation>();
                els.Add(CDbDesign.TRPhotometricProductMeasurement);
                els.Add(CDbDesign.TRMeasurementIntensityTable);
                els.Add(CDbDesign.TRMeasurementPhotometricPerformance);

                query = SelectProductsQuery(aCriteria, sl, els, ml, aProductCategory, aLanguageCode, aCLO, aNonCLO);

                query += " ORDER BY Brand.BrandSequence";
            }

            return query;
        }

        /// <summary>
        /// Joins the caller's SELECT text with a FROM list and a WHERE list. Tables come from the
        /// nine fixed relations, then aExtraRelations, then each non-null criterion's
        /// RequiredTables, with duplicates dropped and first-seen order kept. aCriteria must be a
        /// non-null array, but null elements are skipped. Conditions are likewise de-duplicated by
        /// exact string match.
        /// </summary>
        public static string SelectProductsQuery(CDbCriteria[] aCriteria, string aSelect, List<CTableRelation> aExtraRelations, List<string> aExtraCriteriaList,
            string aProductCategory, string aLanguageCode, bool aCLO, bool aNonCLO)
        {
            // Only the exact text "Outdoor" selects "OUT"; every other value, including null,
            // selects "IND". Because the result is always one of these two constants, it needs no
            // escaping.
            aProductCategory = (aProductCategory == "Outdoor") ? "OUT" : "IND";
                
            // tablets that are always in the query
            List<CTableRelation> trs = new List<CTableRelation>();
            trs.Add(CDbDesign.TRBrandCatalogFamily);
            trs.Add(CDbDesign.TRCatalogFamilyHousing);
            trs.Add(CDbDesign.TRHousingHousingOptics);
            trs.Add(CDbDesign.TRHousingOpticsPhotometricProduct);
            trs.Add(CDbDesign.TRPhotometricProductPhotometricProductDetail);
            trs.Add(CDbDesign.TRPhotometricProductLamp); 
            trs.Add(CDbDesign.TRLampLampGear);
            trs.Add(CDbDesign.TRPhotometricProductDetailLampGear);
            trs.Add(CDbDesign.TRLampLampFamily);

            List<string> asl = new List<string>();
            foreach (CTableRelation r in trs)
            {
                if (!asl.Contains(r.Table1)) asl.Add(r.Table1);
                if (!asl.Contains(r.Table2)) asl.Add(r.Table2);
            }
            // extra relations for criteria items
            if (aExtraRelations != null)
                foreach (CTableRelation r in aExtraRelations)
                {
                    if (!asl.Contains(r.Table1)) asl.Add(r.Table1);
                    if (!asl.Contains(r.Table2)) asl.Add(r.Table2);
                }

            for (int i = 0; i < aCriteria.Length; i++)
            {
                if (aCriteria[i] != null)
                {
                    List<string> tl = aCriteria[i].RequiredTables();
                    foreach (string s in tl)
                    {
                        if (!asl.Contains(s)) asl.Add(s);
                    }
                }
            }

            // The language filters are added only when the matching table name is in the FROM
            // list; otherwise the condition would reference a table that is not part of the query.
            string languageCode = EscapeSqlText(aLanguageCode, '\'');
            List<string> qscrolist = new List<string>();
            // This category condition is always added first, so the WHERE list is never empty. The
            // CLO clause below depends on that, since it starts with AND.
            qscrolist.Add("CatalogFamily.ProductCatCode = '" + aProductCategory + "'");
            if (asl.Contains("ProductSubCategory")) qscrolist.Add("ProductSubCategory.LanguageCode = '" + languageCode + "'");
            if (asl.Contains("Gear")) qscrolist.Add("Gear.LanguageCode = '" + languageCode + "'");
            if (asl.Contains("LampCategory")) qscrolist.Add("LampCategory.LanguageCode = '" + languageCode + "'");

            // join conditions (WHERE part)
            foreach (CTableRelation r in trs)
            {
                string s = r.ToString();
                if (!qscrolist.Contains(s)) qscrolist.Add(s);
            }
            // extra relations for criteria items
            if (aExtraRelations != null)
                foreach (CTableRelation r in aExtraRelations)
                {
                    string s = r.ToString();
                    if (!qscrolist.Contains(s)) qscrolist.Add(s);
                }
            // the criteria
            for (int i = 0; i < aCriteria.Length; i++)
            {
                if (aCriteria[i] != null)
                {
                    List<string> wsl = aCriteria[i].SqlWhereStatements();
                    foreach (string s in wsl)
                    {
                        if (!qscrolist.Contains(s)) qscrolist.Add(s);
                    }
                }
            }
            // extra criteria
            if (aExtraCriteriaList != null)
            {
                foreach (string s in aExtraCriteriaList)
                {
                    if (!qscrolist.Contains(s)) qscrolist.Add(s);
                }
            }

            string qfrstr = CreateSqlFromPart(asl);
            string qscrostr = CreateSqlWherePart(qscrolist);
            
            string query2 = aSelect + " " + qfrstr + " " + qscrostr;
            // The CLO filter applies only when exactly one flag is set. If both flags are true or
            // both are false, lamp names are not filtered.
            if (aCLO != aNonCLO) query2 += aCLO ? " AND PhotometricProduct.LampName LIKE '%CLO%'" : " AND NOT PhotometricProduct.LampName LIKE '%CLO%'";

            return query2;

        }

        /// <summary>
        /// Builds a query whose FROM list contains only the tables required by the non-null
        /// criteria, with no fixed join relations added. The category condition still refers to
        /// CatalogFamily, so at least one criterion must require that table for the SQL to be
        /// valid.
        /// </summary>
        public static string CriteriaQuery(CDbCriteria[] aCriteria, string aSelect, string aProductCategory, string aLanguageCode)
        {
            aProductCategory = (aProductCategory == "Outdoor") ? "OUT" : "IND";

            List<string> asl = new List<string>();

            for (int i = 0; i < aCriteria.Length; i++)
            {
                if (aCriteria[i] != null)
                {
                    List<string> tl = aCriteria[i].RequiredTables();
                    foreach (string s in tl)
                    {
                        if (!asl.Contains(s)) asl.Add(s);
                    }
                }
            }


            string languageCode = EscapeSqlText(aLanguageCode, '\'');
            List<string> qscrolist = new List<string>();
            qscrolist.Add("CatalogFamily.ProductCatCode = '" + aProductCategory + "'");
            if (asl.Contains("ProductSubCategory")) qscrolist.Add("ProductSubCategory.LanguageCode = '" + languageCode + "'");
            if (asl.Contains("Gear")) qscrolist.Add("Gear.LanguageCode = '" + languageCode + "'");
            if (asl.Contains("LampCategory")) qscrolist.Add("LampCategory.LanguageCode = '" + languageCode + "'");
            // the criteria
            for (int i = 0; i < aCriteria.Length; i++)
            {
                if (aCriteria[i] != null)
                {
                    List<string> wsl = aCriteria[i].SqlWhereStatements();
                    foreach (string s in wsl)
                    {
                        if (!qscrolist.Contains(s)) qscrolist.Add(s);
                    }
                }
            }

            string qfrstr = CreateSqlFromPart(asl);
            string qscrostr = CreateSqlWherePart(qscrolist);

            String query2 = aSelect + " " + qfrstr + " " + qscrostr;

            return query2;
        }
        #endregion

        #region Tools
        /// <summary>
        /// Puts the tables into a comma-separated FROM clause, moving PhotometricProductDetail to
        /// the end if present. Example: [Brand, PhotometricProductDetail, Lamp] gives "FROM Brand,
        /// Lamp, PhotometricProductDetail". Removing the last two characters takes off the trailing
        /// ", ". With an empty list this would cut into "FROM" itself, so callers pass at least one
        /// table.
        /// </summary>
        private static string CreateSqlFromPart(List<string> aTables)
        {
            bool pph_pfound = false;
            string qfrstr = "FROM ";
            for (int i = 0; i < aTables.Count; i++)
            {
                if (aTables[i] != "PhotometricProductDetail")
                    qfrstr += aTables[i] + ", ";
                else
                    pph_pfound = true;
            }
            // new Access database has a problem with the table alias, PhotometricProductDetail
            if (pph_pfound)
                qfrstr += "PhotometricProductDetail, ";
            qfrstr = qfrstr.Substring(0, qfrstr.Length - 2);

            return qfrstr;
        }


        /// <summary>
        /// Joins the conditions with " AND ". Example: [a, b, c] gives "WHERE a AND b AND c". An
        /// empty list gives the bare "WHERE ".
        /// </summary>
        private static string CreateSqlWherePart(List<string> aWhereList)
        {
            string qscro = "WHERE ";
            for (int i = 0; i < aWhereList.Count; i++)
            {
                if (i == aWhereList.Count - 1) qscro += aWhereList[i];
                else qscro += aWhereList[i] + " AND ";
            }
            return qscro;
        }

        /// <summary>
        /// Doubles every occurrence of the chosen quote character so the value stays inside its SQL
        /// literal; for example, O'Neil with a single quote becomes O''Neil. Null is returned
        /// unchanged, and string concatenation then inserts it as empty text.
        /// </summary>
        private static string EscapeSqlText(string aValue, char aQuote)
        {
            if (aValue == null)
                return null;
            return aValue.Replace(aQuote.ToString(), new string(aQuote, 2));
        }

        #endregion

        #region Reading from database

        /// <summary>
        /// Copies one row into the luminaire by fixed column index, following the SELECT list of
        /// SelectLuminaireQuery. Nullable numeric columns mostly default to -1, which marks
        /// "undefined". Nullable dimensions default to 0 and nullable texts to "". Degree values
        /// are stored in radians.
        /// </summary>
        public static void LuminaireFromDatabase(DbDataReader aReader, EDBVersions aDbVersion, luminaire.ILuminaire aLum)
        {
            string txt;
            aLum.CommercialInfo.BrandCode = aReader.GetString(0);
            aLum.CommercialInfo.BrandName = aReader.GetString(1);
            aLum.CommercialInfo.CatalogFamilyCode = aReader.GetString(2);
            aLum.CommercialInfo.CatalogFamilyName = aReader.GetString(3);
            aLum.CommercialInfo.ProductCategoryCode = aReader.GetString(4);
            aLum.CommercialInfo.ProductSubCategoryCode = aReader.GetString(5);
            aLum.CommercialInfo.CatalogGroupCode = aReader.GetString(6);
            aLum.CommercialInfo.TemplateCode = !aReader.IsDBNull(7) ? aReader.GetString(7) : "";
            aLum.CommercialInfo.SecurityLevel = !aReader.IsDBNull(8) ? aReader.GetInt32(8) : 0;
            aLum.Housing.Name = aReader.GetString(9);
            aLum.Housing.GeometricalShape.LumShape = (luminaire.ELumShape)aReader.GetInt32(10);
            // The meaning of the three length columns depends on the shape. Round uses only the
            // first column as the diameter. Oval uses height and diameter. Rectangular uses
            // height, width and length. For a shape value not listed here, no dimension is set.
            switch (aLum.Housing.GeometricalShape.LumShape)
            {
                case luminaire.ELumShape.LS_ROUND:
                    aLum.Housing.GeometricalShape.Diameter = !aReader.IsDBNull(11) ? aReader.GetDouble(11) : 0;
                    break;
                case luminaire.ELumShape.LS_OVAL:
                    aLum.Housing.GeometricalShape.Height = !aReader.IsDBNull(11) ? aReader.GetDouble(11) : 0;
                    aLum.Housing.GeometricalShape.Diameter = !aReader.IsDBNull(12) ? aReader.GetDouble(12) : 0;
                    break;
                case luminaire.ELumShape.LS_RECTANGULAR:
                    aLum.Housing.GeometricalShape.Height = !aReader.IsDBNull(11) ? aReader.GetDouble(11) : 0;
                    aLum.Housing.GeometricalShape.Width = !aReader.IsDBNull(12) ? aReader.GetDouble(12) : 0;
                    aLum.Housing.GeometricalShape.Length = !aReader.IsDBNull(13) ? aReader.GetDouble(13) : 0;
                    break;
                case luminaire.ELumShape.LS_NOTDEFINED:
                    break;
            }

            // A null recessed depth is stored as -1, not 0, so "unknown" stays distinct from a
            // surface-mounted depth of zero.
            aLum.Housing.RecessedDepth = !aReader.IsDBNull(14) ? aReader.GetDouble(14) : -1;
            aLum.Housing.PFC = aReader.GetString(15);
            aLum.HousingOptic.Name = aReader.GetString(16);
            aLum.HousingOptic.OpticalShape.LumShape = (luminaire.ELumShape)aReader.GetInt32(17);
            switch (aLum.HousingOptic.OpticalShape.LumShape)
            {
                case luminaire.ELumShape.LS_ROUND:
                    aLum.HousingOptic.OpticalShape.Diameter = !aReader.IsDBNull(18) ? aReader.GetDouble(18) : 0;
                    break;
                case luminaire.ELumShape.LS_OVAL:
                    aLum.HousingOptic.OpticalShape.Height = !aReader.IsDBNull(18) ? aReader.GetDouble(18) : 0;
                    aLum.HousingOptic.OpticalShape.Diameter = !aReader.IsDBNull(19) ? aReader.GetDouble(19) : 0;
                    break;
                case luminaire.ELumShape.LS_RECTANGULAR:
                    aLum.HousingOptic.OpticalShape.Height = !aReader.IsDBNull(18) ? aReader.GetDouble(18) : 0;
                    aLum.HousingOptic.OpticalShape.Width = !aReader.IsDBNull(19) ? aReader.GetDouble(19) : 0;
                    aLum.HousingOptic.OpticalShape.Length = !aReader.IsDBNull(20) ? aReader.GetDouble(20) : 0;
                    break;
                case luminaire.ELumShape.LS_NOTDEFINED:
                    break;
            }

            aLum.HousingOptic.Surface76 = !aReader.IsDBNull(21) ? aReader.GetDouble(21) : -1;
            aLum.HousingOptic.Surface85 = !aReader.IsDBNull(22) ? aReader.GetDouble(22) : -1;
            aLum.HousingOptic.PictureCode = !aReader.IsDBNull(23) ? aReader.GetString(23) : "";
            aLum.HousingOptic.Model3DCode = !aReader.IsDBNull(24) ? aReader.GetString(24) : "";
            aLum.Lamp.Name = aReader.GetString(25);
            // A null lamp count becomes 1. This keeps the flux division below defined for missing
            // data.
            aLum.PhotometricProduct.NrOfLamps = !aReader.IsDBNull(26) ? aReader.GetInt32(26) : 1;
            aLum.PhotometricProduct.CorrectionFactor = !aReader.IsDBNull(27) ? aReader.GetDouble(27) : -1;
            txt = aReader.GetString(28);
            aLum.PhotometricProduct.ReleaseStatus = CLuminaire.CreateLumStatus(txt);
            aLum.PhotometricProduct.GearCode = aReader.GetString(29);
            aLum.PhotometricProduct.Name = !aReader.IsDBNull(30) ? aReader.GetString(30) : "";
            // Example: a stored flux of 5000 with NrOfLamps 2 becomes 2500 per lamp. The -1
            // "undefined" marker is left untouched.
            aLum.PhotometricProduct.Flux = !aReader.IsDBNull(31) ? aReader.GetDouble(31) : -1;
            // phantasma internal use works with values that are related to one lamp, luminaire photometric data uses following as flux values and divides by number of lamps
            if (aLum.PhotometricProduct.Flux != -1)
                aLum.PhotometricProduct.Flux = aLum.PhotometricProduct.Flux / aLum.PhotometricProduct.NrOfLamps;
            aLum.PhotometricProduct.PowerConsumption = !aReader.IsDBNull(32) ? aReader.GetDouble(32) : -1;
            aLum.PhotometricProduct.Voltage = !aReader.IsDBNull(33) ? aReader.GetDouble(33) : -1;
            aLum.Measurement.Code = aReader.GetString(34);
            txt = aReader.GetString(35);
            aLum.Measurement.Status = CLuminaire.CreateLumStatus(txt);

            // Only the exact texts "B-BETA" and "C-GAMMA" set the system; any other value leaves
            // System as it was.
            txt = aReader.GetString(36);
            if (txt == "B-BETA") aLum.Measurement.System = luminaire.EMeasurementSystem.MS_BBETA;
            if (txt == "C-GAMMA") aLum.Measurement.System = luminaire.EMeasurementSystem.MS_CGAMMA;
            aLum.Measurement.Date = aReader.GetString(37);
            // Degrees to radians; for example, 90 becomes π/2. Tilt and B angle default to 0,
            // while the visual beam angles further down default to -1.
            aLum.Measurement.TiltAtMeasurement = !aReader.IsDBNull(38) ? aReader.GetDouble(38) / 180 * Math.PI : 0;          // Add Tilt At Measurement
            aLum.Measurement.BAngle = !aReader.IsDBNull(39) ? aReader.GetDouble(39) / 180 * Math.PI : 0;
            aLum.Measurement.LumenBasis = !aReader.IsDBNull(40) ? aReader.GetDouble(40) : -1;
            aLum.Measurement.SymmetryCodeCones = !aReader.IsDBNull(41) ? aReader.GetInt32(41) : -1;
            aLum.Measurement.SymmetryCodePlanes = !aReader.IsDBNull(42) ? aReader.GetInt32(42) : -1;
            aLum.GeneralInfo.ShortDescription = !aReader.IsDBNull(43) ? aReader.GetString(43) : "";
            int NrConeAngles = aReader.GetInt32(44);
            int NrPlaneAngles = aReader.GetInt32(45);
            string ListConeAngles = aReader.GetString(46);
            string ListPlaneAngles = aReader.GetString(47);
            string ListIntValues = aReader.GetString(48);
            aLum.PhotometricPerformance.SpacingHeightRatioLength = !aReader.IsDBNull(49) ? aReader.GetDouble(49) : -1;
            aLum.PhotometricPerformance.SpacingHeightRatioCross = !aReader.IsDBNull(50) ? aReader.GetDouble(50) : -1;
            aLum.PhotometricPerformance.VisualBeamAngle0 = !aReader.IsDBNull(51) ? aReader.GetDouble(51) / 180 * Math.PI : -1;
            aLum.PhotometricPerformance.VisualBeamAngle180 = !aReader.IsDBNull(52) ? aReader.GetDouble(52) / 180 * Math.PI : -1;
            aLum.PhotometricPerformance.KFactor = !aReader.IsDBNull(53) ? aReader.GetInt32(53) : -1;
            aLum.PhotometricPerformance.UTEClassification = !aReader.IsDBNull(54) ? aReader.GetString(54) : "";
            // The downward and total lumen values are kept only locally, to derive the CIE code
            // entries below.
            Double lum_down = !aReader.IsDBNull(55) ? aReader.GetDouble(55) : -1;
            Double lum_total = !aReader.IsDBNull(56) ? aReader.GetDouble(56) : -1;

            aLum.Lamp.LampFamilyCode = aReader.GetString(57);
            // The lamp family's input voltage is used only when the product's own voltage column
            // was null.
            if (aLum.PhotometricProduct.Voltage == -1)
                aLum.PhotometricProduct.Voltage = !aReader.IsDBNull(58) ? aReader.GetDouble(58) : -1;
            aLum.Lamp.CategoryCode = aReader.GetString(59);

            // These will be calculated on product selection

            aLum.PhotometricPerformance.CIECode[0] = -1;
            aLum.PhotometricPerformance.CIECode[1] = -1;
            aLum.PhotometricPerformance.CIECode[2] = -1;
            // Example: down 600 and total 800 give CIECode[3] = 0.75. A lumen basis of 1000 with
            // correction factor 1 gives CIECode[4] = 0.8. Each entry is left unchanged when its
            // divisor is not positive.
            if (lum_total > 0)
                aLum.PhotometricPerformance.CIECode[3] = lum_down / lum_total;
            if (aLum.Measurement.LumenBasis > 0)
                aLum.PhotometricPerformance.CIECode[4] = (lum_total / aLum.Measurement.LumenBasis) * aLum.PhotometricProduct.CorrectionFactor;

            // The table is sized from the two counts before parsing. The loops below fill exactly
            // that many values and ignore any extra tokens.
            aLum.IntensityTable.NewIntensityTable(NrConeAngles, NrPlaneAngles);

            // intensity table
            int x = -1;
            string cad = ListConeAngles;
            // Parsing uses a fixed en-US culture with "." as the decimal separator, so the result
            // does not depend on the machine's regional settings.
            CultureInfo provider = new CultureInfo("en-US");
            provider.NumberFormat.NumberDecimalSeparator = ".";
            // Reads space-separated tokens one at a time. A token starting with "." gets a leading
            // zero, so ".5" becomes "0.5". Only the last expected value may end the string without
            // a following space. If the string runs out early, a plain Exception is thrown, which
            // ReadLuminaireFromDatabase reports as a read error. Example: "0 .5 90" with 3 cone
            // angles gives 0, 0.5 and 90 degrees, stored in radians.
            for (int i = 0; i < aLum.IntensityTable.NrOfConeAngles; i++)
            {
                cad = cad.TrimStart();
                x = cad.IndexOf(" ");
                if (x > 0)
                {
                    string s = cad.Substring(0, x);
                    if (s.Substring(0, 1) == ".")
                        s = "0" + s;
                    aLum.IntensityTable.ListConeAngles[i] = double.Parse(s, provider) / 180 * Math.PI;
                    cad = cad.Substring(x);
                }
                else if (x == -1 && i == aLum.IntensityTable.NrOfConeAngles - 1)
                {
                    if (cad.Substring(0, 1) == ".")
                        cad = "0" + cad;
                    aLum.IntensityTable.ListConeAngles[i] = double.Parse(cad, provider) / 180 * Math.PI;
                }
                else
                {
                    throw new System.Exception();
                }
            }
            x = -1;

            cad = ListPlaneAngles;
            // Same token parsing as the cone angles, applied to the plane angle list.
            for (int i = 0; i < aLum.IntensityTable.NrOfPlaneAngles; i++)
            {
                cad = cad.TrimStart();
                x = cad.IndexOf(" ");
                if (x > 0)
                {
                    string s = cad.Substring(0, x);
                    if (s.Substring(0, 1) == ".")
                        s = "0" + s;
                    aLum.IntensityTable.ListPlaneAngles[i] = double.Parse(s, provider) / 180 * Math.PI;
                    cad = cad.Substring(x);
                }
                else if (x == -1 && i == aLum.IntensityTable.NrOfPlaneAngles - 1)
                {
                    if (cad.Substring(0, 1) == ".")
                        cad = "0" + cad;
                    aLum.IntensityTable.ListPlaneAngles[i] = double.Parse(cad, provider) / 180 * Math.PI;
                }
                else
                {
                    throw new System.Exception();
                }
            }
            x = -1;
            cad = ListIntValues;

            // Values are listed plane by plane: all cone values for plane 0, then all for plane 1,
            // and so on. They are stored as [cone, plane]. With 3 cones, the fourth token lands in
            // [0, 1]. Each value is parsed as float and then widened, so precision is limited to
            // float.
            for (int j = 0; j < aLum.IntensityTable.NrOfPlaneAngles; j++)
            {
                for (int i = 0; i < aLum.IntensityTable.NrOfConeAngles; i++)
                {
                    //In some DB's there is a leading whitespace 
                    cad = cad.TrimStart();
                    x = cad.IndexOf(" ");
                    if (x > 0)
                    {
                        string s = cad.Substring(0, x);
                        if (s.Substring(0, 1) == ".")
                            s = "0" + s;
                                
                        aLum.IntensityTable.ListIntensityValues[i, j] = (double)float.Parse(s, provider);
                        cad = cad.Substring(x);
                    }
                    else if (x == -1 && i == aLum.IntensityTable.NrOfConeAngles - 1 && j == aLum.IntensityTable.NrOfPlaneAngles - 1)
                    {
                        if (cad.Substring(0, 1) == ".")
                            cad = "0" + cad;
                                
                        aLum.IntensityTable.ListIntensityValues[i, j] = (double)float.Parse(cad, provider);
                    }
                    else
                    {
                        throw new System.Exception();
                    }
                }
            }

            // This cast requires the concrete CLuminaire type and throws InvalidCastException for
            // any other ILuminaire. Both calls come last, after every value has been read.
            CLuminaire lum = (CLuminaire)aLum;

            lum.EqualizeGammaIs0Or180Values();
            lum.SetGeoShapeToOptShapeIfUndef();
        }


        /// <summary>
        /// Reads a shorter row layout from the one used by LuminaireFromDatabase: family name
        /// first, measurement code at 13, shape at 14 and dimensions at 15 to 17. The shape
        /// dimensions follow the same per-shape rules as the full reader.
        /// </summary>
        public static void LuminairePartlyFromDatabase(DbDataReader aReader, LuminairePartly aLum)
        {
            // gets the values from database, assigns the values to components
            aLum.FamilyName = aReader.GetString(0);
            aLum.SecurityLevel = !aReader.IsDBNull(1) ? aReader.GetInt32(1) : 0;
            aLum.HousingName = aReader.GetString(2);
            aLum.OpticName = aReader.GetString(3);
            aLum.NrOfLamps = aReader.GetInt32(4);
            aLum.LampName = aReader.GetString(5);
            aLum.GearCode = aReader.GetString(6);
            aLum.PhmProductName = !aReader.IsDBNull(7) ? aReader.GetString(7) : "";
            aLum.Colour = aReader.GetString(8);
            aLum.LampFlux = !aReader.IsDBNull(9) ? aReader.GetDouble(9) : -1;
            // phantasma internal use works with values that are related to one lamp, luminaire photometric data uses following as flux values and divides by number of lamps
            if (aLum.LampFlux != -1)
                aLum.LampFlux = aLum.LampFlux / aLum.NrOfLamps;
            aLum.SystemPower = !aReader.IsDBNull(10) ? aReader.GetDouble(10) : -1;
            // When the luminaire flux column is null, column 11 is used as is, without dividing by
            // the lamp count. Example: column 9 null and column 11 equal to 3300 give LampFlux
            // 3300.
            if (aLum.LampFlux == -1)
                aLum.LampFlux = !aReader.IsDBNull(11) ? aReader.GetDouble(11) : -1;
            aLum.CorrectionFactor = !aReader.IsDBNull(12) ? aReader.GetDouble(12) : -1;
            aLum.MeasurementCode = aReader.GetString(13);
            aLum.LumShape = (luminaire.ELumShape)aReader.GetInt32(14);

            switch (aLum.LumShape)
            {
                case luminaire.ELumShape.LS_ROUND:
                    aLum.Diameter = !aReader.IsDBNull(15) ? aReader.GetDouble(15) : 0;
                    break;
                case luminaire.ELumShape.LS_OVAL:
                    aLum.Height = !aReader.IsDBNull(15) ? aReader.GetDouble(15) : 0;
                    aLum.Diameter = !aReader.IsDBNull(16) ? aReader.GetDouble(16) : 0;
                    break;
                case luminaire.ELumShape.LS_RECTANGULAR:
                    aLum.Height = !aReader.IsDBNull(15) ? aReader.GetDouble(15) : 0;
                    aLum.Width = !aReader.IsDBNull(16) ? aReader.GetDouble(16) : 0;
                    aLum.Length = !aReader.IsDBNull(17) ? aReader.GetDouble(17) : 0;
                    break;
                case luminaire.ELumShape.LS_NOTDEFINED:
                    break;
            }
        }

        #endregion

        #region Picture

        /// <summary>
        /// Gets a picture sized to the requested width and height for the matching product.
        /// Communication errors propagate unchanged, and OleDb errors become a picture read error.
        /// Any other exception yields null instead of throwing, so callers must handle a null
        /// bitmap.
        /// </summary>
        public static Bitmap GetPictureFromDatabase(CDbCriteria[] aCriteria, string aHousing, string aDistributor, int aWidth, int aHeight, string aMarketGroup, string aLanguageCode, OleDbConnection aDatabase, bool aCLO, bool aNonCLO)
        {
            Bitmap btp = null;

            try
            {
                btp = DatabaseData.DbConnection().Picture(aCriteria, aHousing, aDistributor, aMarketGroup, aLanguageCode, aWidth, aHeight, aCLO, aNonCLO);
            }
            catch(CCommunicationException ccex)
            {
                throw ccex;
            }
            catch (OleDbException odbe)
            {
                btp = null;
                throw new CLuminaireDatabaseReadException(CPPS.ErrStrings[CErrors.ERR_1_DATABASE_PICTURE_ERROR], odbe);
            }
            catch (Exception)
            {
                btp = null;
            }

            return btp;
        }
      
        #endregion

    }

}
