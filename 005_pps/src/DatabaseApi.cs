/*
 * Wraps a remote JSON web service as a DatabaseAbstract implementation, so every catalogue query
 * becomes an HTTP call instead of a database query. Each method builds a fresh WebClient with a
 * JSON content type and UTF-8 encoding, serializes its arguments (a bare value or one of the
 * *Params objects) with JavaScriptSerializer, and sends it to the base URL plus a fixed endpoint
 * name. The response text is deserialized with either JavaScriptSerializer or Newtonsoft.Json and
 * returned. The only state the methods share is the base URL. The constructor's TLS settings are
 * static on ServicePointManager, so they apply to the whole process.
 */
using System;
using System.Net;
using System.Text;
using System.Web.Script.Serialization;
using System.Drawing;
using System.IO;
using System.Collections.Generic;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using Newtonsoft.Json;

namespace pps
{
  /// <summary>
  /// Most calls run through Retry.Do with a count of 3. PictureByCode, LuminairePartly,
  /// ProductSubCatCodes, FamilyCodes, PictureCode and LumenTotal call the client once and directly,
  /// so any exception from them reaches the caller unchanged.
  /// </summary>
  public class DatabaseApi : DatabaseAbstract
  {
    /// <summary>
    /// Base address that every endpoint name is appended to by plain string concatenation. It must
    /// end with a path separator: a base ending in "/" plus "version" gives ".../version", but
    /// without the slash the name fuses onto the last path segment.
    /// </summary>
    private readonly string apiUrl;

    /// <summary>
    /// Both assignments below change static ServicePointManager settings. They affect every HTTP
    /// request in the process, not only this instance's, and a later constructor call overwrites
    /// them again.
    /// </summary>
    public DatabaseApi(string aApiUrl)
    {
      // The callback accepts a server certificate only when the chain and name checks report no
      // SslPolicyErrors at all. Any mismatch, for example an untrusted root or a host name that
      // differs from the certificate, makes the request throw.
      ServicePointManager.ServerCertificateValidationCallback = (aSender, aCertificate, aChain, aSslPolicyErrors) =>
        {
          return aSslPolicyErrors == SslPolicyErrors.None;
        };
      // Assigning rather than OR-ing limits outgoing HTTPS to TLS 1.2. A server that only offers
      // another protocol version fails the handshake.
      ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
      this.apiUrl = aApiUrl;
    }

    private string ApiUrl
    {
      get
      {
        return this.apiUrl;
      }
    }

    /// <summary>
    /// The GET response is a JSON string literal, so deserializing it to string strips the
    /// surrounding quotes and unescapes the content. Description and CreationDate below follow the
    /// same pattern with their own endpoint names.
    /// </summary>
    public override string Version()
    {
      WebClient lClient = new WebClient();
      lClient.Headers["Content-type"] = "application/json";
      lClient.Encoding = Encoding.UTF8;
      // The lambda captures lClient, so every attempt made through Retry.Do reuses the same client
      // and headers.
      string lJson = Retry.Do(() => lClient.DownloadString(this.ApiUrl + "version"), 3);
      return new JavaScriptSerializer().Deserialize<string>(lJson);
    }

    public override string Description()
    {
      WebClient lClient = new WebClient();
      lClient.Headers["Content-type"] = "application/json";
      lClient.Encoding = Encoding.UTF8;
      string lJson = Retry.Do(() => lClient.DownloadString(this.ApiUrl + "description"), 3);
      return new JavaScriptSerializer().Deserialize<string>(lJson);
    }

    public override string CreationDate()
    {
      WebClient lClient = new WebClient();
      lClient.Headers["Content-type"] = "application/json";
      lClient.Encoding = Encoding.UTF8;
      string lJson = Retry.Do(() => lClient.DownloadString(this.ApiUrl + "creationdate"), 3);
      return new JavaScriptSerializer().Deserialize<string>(lJson);
    }

    /// <summary>
    /// The expected response is a JSON array of strings, for example ["en","de"], which becomes a
    /// two-element list in the same order.
    /// </summary>
    public override List<string> LanguageCodes()
    {
      WebClient lClient = new WebClient();
      lClient.Headers["Content-type"] = "application/json";
      lClient.Encoding = Encoding.UTF8;
      string lJson = Retry.Do(() => lClient.DownloadString(this.ApiUrl + "languagecodes"), 3);
      return new JavaScriptSerializer().Deserialize<List<string>>(lJson);
    }

    /// <summary>
    /// The SQL text is not run locally. It travels as the Sql property of a JSON object,
    /// {"Sql":"..."}, and the service returns a JSON object whose property names and values become
    /// the dictionary's keys and values.
    /// </summary>
    public override Dictionary<string, string> Dictionary(string aSql)
    {
      WebClient lClient = new WebClient();
      lClient.Headers["Content-type"] = "application/json";
      lClient.Encoding = Encoding.UTF8;
      DictionaryParams lParams = new DictionaryParams { Sql = aSql };
      string lJson = new JavaScriptSerializer().Serialize(lParams);
      // UploadString with "POST" sends lJson as the body, encoded with the UTF-8 Encoding set
      // above, and returns the response body decoded the same way.
      string lResult = Retry.Do(() => lClient.UploadString(this.ApiUrl + "dictionary", "POST", lJson), 3);
      return new JavaScriptSerializer().Deserialize<Dictionary<string, string>>(lResult);
    }

    /// <summary>
    /// The language code is serialized on its own, so the body is a bare JSON string literal such
    /// as "en" in quotes, not an object. The four Dictionary* methods that follow send the same
    /// kind of body to different endpoints.
    /// </summary>
    public override Dictionary<string, string> DictionaryProductCat(string aLanguageCode)
    {
      WebClient lClient = new WebClient();
      lClient.Headers["Content-type"] = "application/json";
      lClient.Encoding = Encoding.UTF8;
      string lJson = new JavaScriptSerializer().Serialize(aLanguageCode);
      string lResult = Retry.Do(() => lClient.UploadString(this.ApiUrl + "dictionaryproductcat", "POST", lJson), 3);
      return new JavaScriptSerializer().Deserialize<Dictionary<string, string>>(lResult);
    }

    public override Dictionary<string, string> DictionaryProductSubCat(string aLanguageCode)
    {
      WebClient lClient = new WebClient();
      lClient.Headers["Content-type"] = "application/json";
      lClient.Encoding = Encoding.UTF8;
      string lJson = new JavaScriptSerializer().Serialize(aLanguageCode);
      string lResult = Retry.Do(() => lClient.UploadString(this.ApiUrl + "dictionaryproductsubcat", "POST", lJson), 3);
      return new JavaScriptSerializer().Deserialize<Dictionary<string, string>>(lResult);
    }

    public override Dictionary<string, string> DictionaryCatalogGroup(string aLanguageCode)
    {
      WebClient lClient = new WebClient();
      lClient.Headers["Content-type"] = "application/json";
      lClient.Encoding = Encoding.UTF8;
      string lJson = new JavaScriptSerializer().Serialize(aLanguageCode);
      string lResult = Retry.Do(() => lClient.UploadString(this.ApiUrl + "dictionarycataloggroup", "POST", lJson), 3);
      return new JavaScriptSerializer().Deserialize<Dictionary<string, string>>(lResult);
    }

    public override Dictionary<string, string> DictionaryLampCategory(string aLanguageCode)
    {
      WebClient lClient = new WebClient();
      lClient.Headers["Content-type"] = "application/json";
      lClient.Encoding = Encoding.UTF8;
      string lJson = new JavaScriptSerializer().Serialize(aLanguageCode);
      string lResult = Retry.Do(() => lClient.UploadString(this.ApiUrl + "dictionarylampcategory", "POST", lJson), 3);
      return new JavaScriptSerializer().Deserialize<Dictionary<string, string>>(lResult);
    }

    public override Dictionary<string, string> DictionaryGear(string aLanguageCode)
    {
      WebClient lClient = new WebClient();
      lClient.Headers["Content-type"] = "application/json";
      lClient.Encoding = Encoding.UTF8;
      string lJson = new JavaScriptSerializer().Serialize(aLanguageCode);
      string lResult = Retry.Do(() => lClient.UploadString(this.ApiUrl + "dictionarygear", "POST", lJson), 3);
      return new JavaScriptSerializer().Deserialize<Dictionary<string, string>>(lResult);
    }

    /// <summary>
    /// The three codes are combined into one CatalogFamilyTextParams object, and the single text
    /// the service returns arrives as a JSON string.
    /// </summary>
    public override string CatalogFamilyText(string aBrandCode, string aFamilyCode, string aLanguageCode)
    {
      WebClient lClient = new WebClient();
      lClient.Headers["Content-type"] = "application/json";
      lClient.Encoding = Encoding.UTF8;
      CatalogFamilyTextParams lFamilyTextParams = new CatalogFamilyTextParams { BrandCode = aBrandCode, FamilyCode = aFamilyCode, LanguageCode = aLanguageCode };
      string lJson = new JavaScriptSerializer().Serialize(lFamilyTextParams);
      string lResult = Retry.Do(() => lClient.UploadString(this.ApiUrl + "catalogfamilytext", "POST", lJson), 3);
      return new JavaScriptSerializer().Deserialize<string>(lResult);
    }

    /// <summary>
    /// Ballasts, Colours, Housings, Distributors and NrXLamps send almost the same filter set: the
    /// criteria array, market group, housing, distributor, lamp count, language, region and the two
    /// CLO flags. They differ only in the params type and endpoint. This method adds the colour
    /// filter, while Colours adds the ballast filter instead. Each returns the list of string
    /// values the service sends back.
    /// </summary>
    public override List<string> Ballasts(CDbCriteria[] aCriteria, string aMarketGroup, string aHousing, string aDistributor, string aNrXLamps, string aColour, string aLanguageCode, string aRegionCode, bool aCLO, bool aNonCLO)
    {
      WebClient lClient = new WebClient();
      lClient.Headers["Content-type"] = "application/json";
      lClient.Encoding = Encoding.UTF8;
      BallastParams lParams = new BallastParams
      {
        Housing = aHousing,
        Distributor = aDistributor,
        NrXLamps = aNrXLamps,
        Criteria = aCriteria,
        Colour = aColour,
        MarketGroup = aMarketGroup,
        LanguageCode = aLanguageCode,
        CLO = aCLO,
        NonCLO = aNonCLO,
        RegionCode = aRegionCode
      };
      // The CDbCriteria array is serialized together with the other fields, so the service
      // receives the full criteria state in one request body.
      string lJson = new JavaScriptSerializer().Serialize(lParams);
      string lResult = Retry.Do(() => lClient.UploadString(this.ApiUrl + "ballasts", "POST", lJson), 3);
      return new JavaScriptSerializer().Deserialize<List<string>>(lResult);
    }

    public override List<string> Colours(CDbCriteria[] aCriteria, string aMarketGroup, string aHousing, string aDistributor, string aNrXLamps, string aBallast, string aLanguageCode, string aRegionCode, bool aCLO, bool aNonCLO)
    {
      WebClient lClient = new WebClient();
      lClient.Headers["Content-type"] = "application/json";
      lClient.Encoding = Encoding.UTF8;
      ColourParams lParams = new ColourParams
      {
        Housing = aHousing,
        Distributor = aDistributor,
        NrXLamps = aNrXLamps,
        Criteria = aCriteria,
        Ballast = aBallast,
        MarketGroup = aMarketGroup,
        LanguageCode = aLanguageCode,
        CLO = aCLO,
        NonCLO = aNonCLO,
        RegionCode = aRegionCode
      };
      string lJson = new JavaScriptSerializer().Serialize(lParams);
      string lResult = Retry.Do(() => lClient.UploadString(this.ApiUrl + "colours", "POST", lJson), 3);
      return new JavaScriptSerializer().Deserialize<List<string>>(lResult);
    }

    /// <summary>
    /// The current housing is sent along with the other filters, so the returned list depends on
    /// the selection already made.
    /// </summary>
    public override List<string> Housings(CDbCriteria[] aCriteria, string aMarketGroup, string aHousing, string aDistributor, string aNrXLamps, string aLanguageCode, string aRegionCode, bool aCLO, bool aNonCLO)
    {
      WebClient lClient = new WebClient();
      lClient.Headers["Content-type"] = "application/json";
      lClient.Encoding = Encoding.UTF8;
      HousingParams lParams = new HousingParams
      {
        Housing = aHousing,
        Distributor = aDistributor,
        NrXLamps = aNrXLamps,
        Criteria = aCriteria,
        MarketGroup = aMarketGroup,
        LanguageCode = aLanguageCode,
        CLO = aCLO,
        NonCLO = aNonCLO,
        RegionCode = aRegionCode
      };
      string lJson = new JavaScriptSerializer().Serialize(lParams);
      string lResult = Retry.Do(() => lClient.UploadString(this.ApiUrl + "housings", "POST", lJson), 3);
      return new JavaScriptSerializer().Deserialize<List<string>>(lResult);
    }

    public override List<string> Distributors(CDbCriteria[] aCriteria, string aMarketGroup, string aHousing, string aDistributor, string aNrXLamps, string aLanguageCode, string aRegionCode, bool aCLO, bool aNonCLO)
    {
      WebClient lClient = new WebClient();
      lClient.Headers["Content-type"] = "application/json";
      lClient.Encoding = Encoding.UTF8;
      DistributorParams lParams = new DistributorParams
      {
        Housing = aHousing,
        Distributor = aDistributor,
        NrXLamps = aNrXLamps,
        Criteria = aCriteria,
        MarketGroup = aMarketGroup,
        LanguageCode = aLanguageCode,
        CLO = aCLO,
        NonCLO = aNonCLO,
        RegionCode = aRegionCode
      };
      string lJson = new JavaScriptSerializer().Serialize(lParams);
      string lResult = Retry.Do(() => lClient.UploadString(this.ApiUrl + "distributors", "POST", lJson), 3);
      return new JavaScriptSerializer().Deserialize<List<string>>(lResult);
    }

    public override List<string> NrXLamps(CDbCriteria[] aCriteria, string aMarketGroup, string aHousing, string aDistributor, string aNrXLamps, string aLanguageCode, string aRegionCode, bool aCLO, bool aNonCLO)
    {
      WebClient lClient = new WebClient();
      lClient.Headers["Content-type"] = "application/json";
      lClient.Encoding = Encoding.UTF8;
      NrXLampParams lParams = new NrXLampParams
      {
        Housing = aHousing,
        Distributor = aDistributor,
        NrXLamps = aNrXLamps,
        Criteria = aCriteria,
        MarketGroup = aMarketGroup,
        LanguageCode = aLanguageCode,
        CLO = aCLO,
        NonCLO = aNonCLO,
        RegionCode = aRegionCode
      };
      string lJson = new JavaScriptSerializer().Serialize(lParams);
      string lResult = Retry.Do(() => lClient.UploadString(this.ApiUrl + "nrxlamps", "POST", lJson), 3);
      return new JavaScriptSerializer().Deserialize<List<string>>(lResult);
    }

    /// <summary>
    /// aCriteriaIndex is sent unchanged next to the whole criteria array. The service, not this
    /// method, picks out the entry it refers to.
    /// </summary>
    public override List<string> CriteriaCodes(CDbCriteria[] aCriteria, int aCriteriaIndex, string aMarketGroup, string aLanguageCode, string aRegionCode)
    {
      WebClient lClient = new WebClient();
      lClient.Headers["Content-type"] = "application/json";
      lClient.Encoding = Encoding.UTF8;
      CriteriaCodeParams lParams = new CriteriaCodeParams
      {
        CriteriaIndex = aCriteriaIndex,
        Criteria = aCriteria,
        MarketGroup = aMarketGroup,
        LanguageCode = aLanguageCode,
        RegionCode = aRegionCode
      };
      string lJson = new JavaScriptSerializer().Serialize(lParams);
      string lResult = Retry.Do(() => lClient.UploadString(this.ApiUrl + "criteriacodes", "POST", lJson), 3);
      return new JavaScriptSerializer().Deserialize<List<string>>(lResult);
    }

    /// <summary>
    /// Makes no request and returns -2 for every input.
    /// </summary>
    public override int Count(CDbCriteria[] aCriteria, string aMarketGroup, string aLanguageCode, bool aCLO, bool aNonCLO)
    {
      return -2;
    }

    /// <summary>
    /// Unlike the list queries, PictureParams gets no region code, lamp count or ballast. Only
    /// housing, distributor, criteria, market group, language and the CLO flags reach the service.
    /// </summary>
    public override Bitmap Picture(CDbCriteria[] aCriteria, string aHousing, string aDistributor, string aMarketGroup, string aLanguageCode, int aWidth, int aHeight, bool aCLO, bool aNonCLO)
    {
      WebClient lClient = new WebClient();
      lClient.Headers["Content-type"] = "application/json";
      lClient.Encoding = Encoding.UTF8;
      PictureParams lParams = new PictureParams
      {
        Housing = aHousing,
        Distributor = aDistributor,
        Criteria = aCriteria,
        MarketGroup = aMarketGroup,
        LanguageCode = aLanguageCode,
        CLO = aCLO,
        NonCLO = aNonCLO
      };
      string lJson = new JavaScriptSerializer().Serialize(lParams);
      string lResult = Retry.Do(() => lClient.UploadString(this.ApiUrl + "picture", "POST", lJson), 3);
      // The service returns the Base64 image as a JSON string literal. Removing every double quote
      // leaves the raw Base64 text, which contains no quotes of its own, so that
      // Convert.FromBase64String can parse it. Any other non-Base64 content makes it throw
      // FormatException.
      lResult = lResult.Replace("\"", "");
      byte[] lBytes = Convert.FromBase64String(lResult);
      // The decoded image bytes are passed to ConvertBytes2Bitmap.Picture together with the
      // requested width and height, and its result is returned as is.
      Bitmap lBitmap = ConvertBytes2Bitmap.Picture(lBytes, aWidth, aHeight);
      return lBitmap;
    }

    /// <summary>
    /// Same decode path as Picture, but the request body is just the picture code serialized as a
    /// JSON string, and the upload is made once rather than through Retry.Do.
    /// </summary>
    public override Bitmap PictureByCode(string aPictureCode, int aWidth, int aHeight)
    {
      WebClient lClient = new WebClient();
      lClient.Headers["Content-type"] = "application/json";
      lClient.Encoding = Encoding.UTF8;
      string lJson = new JavaScriptSerializer().Serialize(aPictureCode);
      string lResult = lClient.UploadString(this.ApiUrl + "picturebycode", "POST", lJson);
      lResult = lResult.Replace("\"", "");
      byte[] bytes = Convert.FromBase64String(lResult);
      Bitmap lBitmap = ConvertBytes2Bitmap.Picture(bytes, aWidth, aHeight);
      return lBitmap;
    }

    /// <summary>
    /// The response is mapped onto a single SingleFamilyCodeAndName object by matching its JSON
    /// property names.
    /// </summary>
    public override SingleFamilyCodeAndName SingleFamilyCodeAndName(CDbCriteria[] aCriteria, string aMarketGroup, string aLanguageCode)
    {
      WebClient lClient = new WebClient();
      lClient.Headers["Content-type"] = "application/json";
      lClient.Encoding = Encoding.UTF8;
      SingleFamilyCodeAndNameParams lParams = new SingleFamilyCodeAndNameParams
      {
        Criteria = aCriteria,
        MarketGroup = aMarketGroup,
        LanguageCode = aLanguageCode
      };
      string lJson = new JavaScriptSerializer().Serialize(lParams);
      string lResult = Retry.Do(() => lClient.UploadString(this.ApiUrl + "singlefamilycodeandname", "POST", lJson), 3);
      return new JavaScriptSerializer().Deserialize<SingleFamilyCodeAndName>(lResult);
    }

    /// <summary>
    /// The family id is sent as a number inside the params object, next to the language code. The
    /// service returns the description as a JSON string.
    /// </summary>
    public override string SelectedFamilyDescription(int aFamId, string aLanguageCode)
    {
      WebClient lClient = new WebClient();
      lClient.Headers["Content-type"] = "application/json";
      lClient.Encoding = Encoding.UTF8;
      SelectedFamilyDescriptionParams lParams = new SelectedFamilyDescriptionParams
      {
        FamilyId = aFamId,
        LanguageCode = aLanguageCode
      };
      string lJson = new JavaScriptSerializer().Serialize(lParams);
      string lResult = Retry.Do(() => lClient.UploadString(this.ApiUrl + "selectedfamilydescription", "POST", lJson), 3);
      return new JavaScriptSerializer().Deserialize<string>(lResult);
    }

    /// <summary>
    /// The response is parsed as one JSON object and wrapped in a new list, so the returned
    /// sequence always holds exactly one element: one dictionary of property name to value. A JSON
    /// null response gives a list containing a single null entry.
    /// </summary>
    public override IEnumerable<Dictionary<string, object>> LuminaireAll(CDbCriteria[] aCriteria, string aHousing, string aDistributor, string aNrXLamps, string aBallast, string aMarketGroup, string aLanguageCode, bool aCLO, bool aNonCLO)
    {
      WebClient lClient = new WebClient();
      lClient.Headers["Content-type"] = "application/json";
      lClient.Encoding = Encoding.UTF8;
      Luminaire1Params lParams = new Luminaire1Params
      {
        Housing = aHousing,
        Distributor = aDistributor,
        NrXLamps = aNrXLamps,
        Ballast = aBallast,
        Criteria = aCriteria,
        MarketGroup = aMarketGroup,
        LanguageCode = aLanguageCode,
        CLO = aCLO,
        NonCLO = aNonCLO
      };
      string lJson = new JavaScriptSerializer().Serialize(lParams);
      string lResult = Retry.Do(() => lClient.UploadString(this.ApiUrl + "luminaireall", "POST", lJson), 3);
      // Newtonsoft turns nested objects and arrays inside the values into JObject and JArray
      // instances rather than plain CLR collections, so callers must handle those types.
      var lDict = JsonConvert.DeserializeObject<Dictionary<string, object>>(lResult);
      return new List<Dictionary<string, object>> { lDict };
    }

    /// <summary>
    /// Only the criteria, market group, language and CLO flags are set here. Housing, distributor,
    /// lamp count and ballast stay at their defaults in the serialized params.
    /// </summary>
    public override IEnumerable<Dictionary<string, object>> LuminairePartly(CDbCriteria[] aCriteria, string aMarketGroup, string aLanguageCode, bool aCLO, bool aNonCLO)
    {
      WebClient lClient = new WebClient();
      lClient.Headers["Content-type"] = "application/json";
      lClient.Encoding = Encoding.UTF8;
      Luminaire1Params lParams = new Luminaire1Params
      {
        Criteria = aCriteria,
        MarketGroup = aMarketGroup,
        LanguageCode = aLanguageCode,
        CLO = aCLO,
        NonCLO = aNonCLO
      };
      string lJson = new JavaScriptSerializer().Serialize(lParams);
      string lResult = lClient.UploadString(this.ApiUrl + "luminairepartly", "POST", lJson);
      // The response is parsed twice. First, JavaScriptSerializer maps it onto a Luminaire object.
      // Then the text in its json member is itself parsed by Newtonsoft as an array of objects, so
      // the service embeds one JSON document as a string inside another.
      Luminaire lLuminaire = new JavaScriptSerializer().Deserialize<Luminaire>(lResult);
      var lDictionary = JsonConvert.DeserializeObject<IEnumerable<Dictionary<string, object>>>(lLuminaire.json);
      return lDictionary;
    }

    /// <summary>
    /// aFlux doubles as a request field and a local override. With -1, the flux value returned by
    /// the service is kept. With any other value, for example 1200, that value replaces the
    /// service's flux in the returned object.
    /// </summary>
    public override ColourCodeFlux ColourCodeFlux(string aLampName, string aGearCode, string aColourCode, double aFlux)
    {
      WebClient lClient = new WebClient();
      lClient.Headers["Content-type"] = "application/json";
      lClient.Encoding = Encoding.UTF8;
      ColourCodeFluxParams lParams = new ColourCodeFluxParams
      {
        LampName = aLampName,
        GearCode = aGearCode,
        ColourCode = aColourCode,
        Flux = aFlux
      };
      string lJson = new JavaScriptSerializer().Serialize(lParams);
      string lResult = Retry.Do(() => lClient.UploadString(this.ApiUrl + "colourcodeflux", "POST", lJson), 3);
      ColourCodeFlux lColourCodeFlux = new JavaScriptSerializer().Deserialize<ColourCodeFlux>(lResult);
      // This is an exact floating-point comparison, so only exactly -1 counts as "use the service
      // value". A value such as -1.0000001 still overrides the result.
      if (aFlux != -1)
      {
        lColourCodeFlux.Flux = aFlux;
      }
      return lColourCodeFlux;
    }

    /// <summary>
    /// The list elements are filled by JavaScriptSerializer, which matches JSON property names to
    /// CLampColourTemperature2 members.
    /// </summary>
    public override List<CLampColourTemperature2> LampColourTemperatures(string aLampName, string aGearCode)
    {
      WebClient lClient = new WebClient();
      lClient.Headers["Content-type"] = "application/json";
      lClient.Encoding = Encoding.UTF8;
      ColourTemperatureParams lParams = new ColourTemperatureParams
      {
        LampName = aLampName,
        GearCode = aGearCode
      };
      string lJson = new JavaScriptSerializer().Serialize(lParams);
      string lResult = Retry.Do(() => lClient.UploadString(this.ApiUrl + "colourtemperatures", "POST", lJson), 3);
      var lColourCodeFlux = new JavaScriptSerializer().Deserialize<List<CLampColourTemperature2>>(lResult);
      return lColourCodeFlux;
    }

    /// <summary>
    /// Newtonsoft reads each pair from an object with Key and Value properties, for example
    /// {"Key":2,"Value":58.0}, which becomes a pair with an int key of 2 and a double value of
    /// 58.0.
    /// </summary>
    public override List<KeyValuePair<int, double>> NrLampLuminarePowers(string aLampName, string aGearCode)
    {
      WebClient lClient = new WebClient();
      lClient.Headers["Content-type"] = "application/json";
      lClient.Encoding = Encoding.UTF8;
      NrLampLuminarePowerParams lParams = new NrLampLuminarePowerParams
      {
        LampName = aLampName,
        GearCode = aGearCode
      };
      string lJson = new JavaScriptSerializer().Serialize(lParams);
      // The endpoint name is spelled "nrlampluminairepowers", which differs from the method name;
      // the URL uses the string as written here.
      string lResult = Retry.Do(() => lClient.UploadString(this.ApiUrl + "nrlampluminairepowers", "POST", lJson), 3);
      var lKeyValuePair = JsonConvert.DeserializeObject<List<KeyValuePair<int, double>>>(lResult);
      return lKeyValuePair;
    }

    /// <summary>
    /// SelectedLuminaires and its two colour variants below send identical SelectedLuminaireParams
    /// and differ only in endpoint name. Each response is a JSON array mapped onto
    /// SelectedLuminaire objects by Newtonsoft.
    /// </summary>
    public override List<SelectedLuminaire> SelectedLuminaires(CDbCriteria[] aCriteria, string aMarketGroup, string aLanguageCode, string aRegionCode, bool aCLO, bool aNonCLO)
    {
      WebClient lClient = new WebClient();
      lClient.Headers["Content-type"] = "application/json";
      lClient.Encoding = Encoding.UTF8;
      SelectedLuminaireParams lParams = new SelectedLuminaireParams
      {
        Criteria = aCriteria,
        MarketGroup = aMarketGroup,
        LanguageCode = aLanguageCode,
        CLO = aCLO,
        NonCLO = aNonCLO,
        RegionCode = aRegionCode
      };
      string lJson = new JavaScriptSerializer().Serialize(lParams);
      // The endpoint name keeps its mixed case exactly as written, since it is concatenated into
      // the URL unchanged.
      string lResult = Retry.Do(() => lClient.UploadString(this.ApiUrl + "SelectedLuminaires", "POST", lJson), 3);
      var lSelectedLuminaires = JsonConvert.DeserializeObject<List<SelectedLuminaire>>(lResult);
      return lSelectedLuminaires;
    }

    public override List<SelectedLuminaire> SelectedLuminairesWithFirstColour(CDbCriteria[] aCriteria, string aMarketGroup, string aLanguageCode, string aRegionCode, bool aCLO, bool aNonCLO)
    {
      WebClient lClient = new WebClient();
      lClient.Headers["Content-type"] = "application/json";
      lClient.Encoding = Encoding.UTF8;
      SelectedLuminaireParams lParams = new SelectedLuminaireParams
      {
        Criteria = aCriteria,
        MarketGroup = aMarketGroup,
        LanguageCode = aLanguageCode,
        CLO = aCLO,
        NonCLO = aNonCLO,
        RegionCode = aRegionCode
      };
      string lJson = new JavaScriptSerializer().Serialize(lParams);
      string lResult = Retry.Do(() => lClient.UploadString(this.ApiUrl + "SelectedLuminaireswithfirstcolour", "POST", lJson), 3);
      var lSelectedLuminaires = JsonConvert.DeserializeObject<List<SelectedLuminaire>>(lResult);
      return lSelectedLuminaires;
    }

    public override List<SelectedLuminaire> SelectedLuminairesWithPreferredColour(CDbCriteria[] aCriteria, string aMarketGroup, string aLanguageCode, string aRegionCode, bool aCLO, bool aNonCLO)
    {
      WebClient lClient = new WebClient();
      lClient.Headers["Content-type"] = "application/json";
      lClient.Encoding = Encoding.UTF8;
      SelectedLuminaireParams lParams = new SelectedLuminaireParams
      {
        Criteria = aCriteria,
        MarketGroup = aMarketGroup,
        LanguageCode = aLanguageCode,
        CLO = aCLO,
        NonCLO = aNonCLO,
        RegionCode = aRegionCode
      };
      string lJson = new JavaScriptSerializer().Serialize(lParams);
      string lResult = Retry.Do(() => lClient.UploadString(this.ApiUrl + "SelectedLuminaireswithpreferredcolour", "POST", lJson), 3);
      var lSelectedLuminaires = JsonConvert.DeserializeObject<List<SelectedLuminaire>>(lResult);
      return lSelectedLuminaires;
    }

    /// <summary>
    /// The category code is sent as a bare JSON string. The service's string array is returned as a
    /// list in response order.
    /// </summary>
    public override List<string> ProductSubCatCodes(string aProductCatCode)
    {
      WebClient lClient = new WebClient();
      lClient.Headers["Content-type"] = "application/json";
      lClient.Encoding = Encoding.UTF8;
      string lJson = new JavaScriptSerializer().Serialize(aProductCatCode);
      string lResult = lClient.UploadString(this.ApiUrl + "productsubcatcodes", "POST", lJson);
      var lList = JsonConvert.DeserializeObject<List<string>>(lResult);
      return lList;
    }

    /// <summary>
    /// Both category codes go into a FamilyCodeParams object. The response array is mapped onto
    /// SingleFamilyCodeAndName items, one per family.
    /// </summary>
    public override List<SingleFamilyCodeAndName> FamilyCodes(string aProductCatCode, string aProductSubCatCode)
    {
      WebClient lClient = new WebClient();
      lClient.Headers["Content-type"] = "application/json";
      lClient.Encoding = Encoding.UTF8;
      FamilyCodeParams lParams = new FamilyCodeParams
      {
        ProductCatCode = aProductCatCode,
        ProductSubCatCode = aProductSubCatCode
      };
      string lJson = new JavaScriptSerializer().Serialize(lParams);
      string lResult = lClient.UploadString(this.ApiUrl + "familycodes", "POST", lJson);
      var lList = JsonConvert.DeserializeObject<List<SingleFamilyCodeAndName>>(lResult);
      return lList;
    }

    /// <summary>
    /// The response is a JSON string literal, which Newtonsoft unquotes into the plain picture
    /// code.
    /// </summary>
    public override string PictureCode(string aFamilyCode)
    {
      WebClient lClient = new WebClient();
      lClient.Headers["Content-type"] = "application/json";
      lClient.Encoding = Encoding.UTF8;
      string lJson = new JavaScriptSerializer().Serialize(aFamilyCode);
      string lResult = lClient.UploadString(this.ApiUrl + "picturecode", "POST", lJson);
      var lList = JsonConvert.DeserializeObject<string>(lResult);
      return lList;
    }

    /// <summary>
    /// LumenBasis and LumenTotal post the measurement code as a bare JSON string and read back a
    /// single JSON number as a double. LumenBasis retries through Retry.Do; LumenTotal calls the
    /// client once.
    /// </summary>
    public override double LumenBasis(string aMeasurementCode)
    {
      WebClient lClient = new WebClient();
      lClient.Headers["Content-type"] = "application/json";
      lClient.Encoding = Encoding.UTF8;
      string lJson = new JavaScriptSerializer().Serialize(aMeasurementCode);
      string lResult = Retry.Do(() => lClient.UploadString(this.ApiUrl + "lumenbasis", "POST", lJson), 3);
      var lLumenBasis = JsonConvert.DeserializeObject<double>(lResult);
      return lLumenBasis;
    }

    public override double LumenTotal(string aMeasurementCode)
    {
      WebClient lClient = new WebClient();
      lClient.Headers["Content-type"] = "application/json";
      lClient.Encoding = Encoding.UTF8;
      string lJson = new JavaScriptSerializer().Serialize(aMeasurementCode);
      string lResult = lClient.UploadString(this.ApiUrl + "lumentotal", "POST", lJson);
      var lLumenBasis = JsonConvert.DeserializeObject<double>(lResult);
      return lLumenBasis;
    }

    /// <summary>
    /// These file methods use GET with a query string instead of a JSON body, and they set no
    /// content type or encoding on the client.
    /// </summary>
    public override bool FileExists(string aRootFolder, string aModel3DFileWithFolder)
    {
      WebClient lClient = new WebClient();
      // A null path becomes an empty parameter value. EscapeDataString also encodes slashes and
      // spaces, so "lamps/a b.3ds" is sent as "lamps%2Fa%20b.3ds" and arrives as a single value.
      string lParams = $"?Model3DFileWithFolder={Uri.EscapeDataString(aModel3DFileWithFolder ?? string.Empty)}";
      string lResult = Retry.Do(() => lClient.DownloadString(this.ApiUrl + "fileexists" + lParams), 3);
      // The service's JSON true or false becomes the returned bool.
      return new JavaScriptSerializer().Deserialize<bool>(lResult);
    }

    public override long FileSize(string aRootFolder, string aModel3DFileWithFolder)
    {
      WebClient lClient = new WebClient();
      string lParams = $"?Model3DFileWithFolder={Uri.EscapeDataString(aModel3DFileWithFolder ?? string.Empty)}";
      string lResult = Retry.Do(() => lClient.DownloadString(this.ApiUrl + "filesize" + lParams), 3);
      // The size is read as a JSON number into a long, so files larger than int.MaxValue bytes
      // still fit.
      return new JavaScriptSerializer().Deserialize<long>(lResult);
    }

    public override void FileDownload(string aRootFolder, string aModel3DFileWithFolder, string aDestination)
    {
      WebClient lClient = new WebClient();
      string lParams = $"?Model3DFileWithFolder={Uri.EscapeDataString(aModel3DFileWithFolder ?? string.Empty)}";
      // DownloadData returns the whole response as a byte array, so the full file is held in
      // memory before anything is written.
      byte[] bytes = Retry.Do(() => lClient.DownloadData(this.ApiUrl + "filedownload" + lParams), 3);
      // WriteAllBytes creates the destination or overwrites an existing file there. A missing
      // destination folder or a denied path throws after the download has already finished.
      File.WriteAllBytes(aDestination, bytes);
    }
  }
}
