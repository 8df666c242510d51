// Stand-in for the product selector's web API, the remote product database that pps' DatabaseApi
// reads (its address is dialog string 301, by default https://www.productselector.example/api/).
// It listens with HttpListener on http://127.0.0.1:<port>/api/ and answers every request
// DatabaseApi makes by handing it on to the project's own local database code (DatabaseMdb over
// the OleDb stand-in) on the sample database, so the local and the remote mode answer from one set
// of data. Replies are JSON written with Newtonsoft (doubles keep their fraction, NULL is null), in
// the shapes DatabaseApi parses. DatabaseMdb hands out pictures decoded, so they travel as Base64
// of the picture encoded again as PNG ("" when there is none); the 3D model files are those beside
// the sample database. It is not the product's service: only the requests DatabaseApi makes.
using System;
using System.Configuration;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web.Script.Serialization;
using Newtonsoft.Json;
using pps;

namespace productapi
{
  /// <summary>
  /// The stand-in server: Start listens on a loopback port, Stop ends it.
  /// </summary>
  public class ProductApiServer
  {
    #region Data
    private readonly DatabaseMdb ivDatabase = new DatabaseMdb();
    private readonly string ivRootFolder;
    private HttpListener ivListener;
    #endregion

    /// <summary>
    /// Serves the database file aDatabaseFile; the 3D model folders (ModelM3D, ModelMAX...) lie beside it.
    /// </summary>
    public ProductApiServer(string aDatabaseFile)
    {
      ivDatabase.DataSource = aDatabaseFile;
      ivRootFolder = Path.GetDirectoryName(Path.GetFullPath(aDatabaseFile)) + Path.DirectorySeparatorChar;
    }

    /// <summary>
    /// The address to give DatabaseApi (dialog string 301) while the server runs.
    /// </summary>
    public string Url { get; private set; }

    /// <summary>
    /// Starts answering on http://127.0.0.1:aPort/api/ on a background thread.
    /// </summary>
    public void Start(int aPort)
    {
      Url = "http://127.0.0.1:" + aPort + "/api/";
      ivListener = new HttpListener();
      ivListener.Prefixes.Add(Url);
      ivListener.Start();
      new Thread(Listen) { IsBackground = true }.Start(ivListener);
    }

    /// <summary>
    /// Stops answering: later requests find no server.
    /// </summary>
    public void Stop()
    {
      ivListener.Close();
    }

    /// <summary>
    /// Answers the requests one after the other until the listener is closed.
    /// </summary>
    private void Listen(object aListener)
    {
      HttpListener lListener = (HttpListener)aListener;
      while (lListener.IsListening)
      {
        HttpListenerContext lContext;
        try
        {
          lContext = lListener.GetContext();
        }
        catch (Exception)
        {
          return; // closed by Stop
        }
        Answer(lContext);
      }
    }

    /// <summary>
    /// Replies 200 with the answer as JSON (a file download as its bytes), 404 to an unknown
    /// request and 500 with the message when the database code fails.
    /// </summary>
    private void Answer(HttpListenerContext aContext)
    {
      int lStatus = 200;
      byte[] lReply;
      try
      {
        string lBody;
        using (StreamReader lReader = new StreamReader(aContext.Request.InputStream, Encoding.UTF8))
        {
          lBody = lReader.ReadToEnd();
        }
        string lRequest = aContext.Request.Url.Segments.Last().ToLowerInvariant();
        object lResult = Dispatch(lRequest, lBody, aContext.Request.QueryString["Model3DFileWithFolder"], out lStatus);
        lReply = lResult as byte[] ?? Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(lResult));
      }
      catch (Exception e)
      {
        lStatus = 500;
        lReply = Encoding.UTF8.GetBytes(e.Message);
      }
      aContext.Response.StatusCode = lStatus;
      aContext.Response.ContentType = "application/json; charset=utf-8";
      aContext.Response.ContentLength64 = lReply.Length;
      aContext.Response.OutputStream.Write(lReply, 0, lReply.Length);
      aContext.Response.Close();
    }

    /// <summary>
    /// Hands request aRequest (the last part of the path, lower case) with its JSON body aBody on
    /// to DatabaseMdb and returns what to send back.
    /// </summary>
    private object Dispatch(string aRequest, string aBody, string aModelFile, out int aStatus)
    {
      aStatus = 200;
      JavaScriptSerializer lJson = new JavaScriptSerializer();
      string lModelFile = (aModelFile ?? "").Replace('\\', Path.DirectorySeparatorChar);
      switch (aRequest)
      {
        case "version":
          return ivDatabase.Version();
        case "description":
          // As the product's service does (CUtils.APITest accepts both descriptions).
          return ivDatabase.Description() + " - remote";
        case "creationdate":
          return ivDatabase.CreationDate();
        case "languagecodes":
          return ivDatabase.LanguageCodes();
        case "dictionary":
          return ivDatabase.Dictionary(lJson.Deserialize<DictionaryParams>(aBody).Sql);
        case "dictionaryproductcat":
          return ivDatabase.DictionaryProductCat(lJson.Deserialize<string>(aBody));
        case "dictionaryproductsubcat":
          return ivDatabase.DictionaryProductSubCat(lJson.Deserialize<string>(aBody));
        case "dictionarycataloggroup":
          return ivDatabase.DictionaryCatalogGroup(lJson.Deserialize<string>(aBody));
        case "dictionarylampcategory":
          return ivDatabase.DictionaryLampCategory(lJson.Deserialize<string>(aBody));
        case "dictionarygear":
          return ivDatabase.DictionaryGear(lJson.Deserialize<string>(aBody));
        case "catalogfamilytext":
          CatalogFamilyTextParams lText = lJson.Deserialize<CatalogFamilyTextParams>(aBody);
          return ivDatabase.CatalogFamilyText(lText.BrandCode, lText.FamilyCode, lText.LanguageCode);
        case "ballasts":
          BallastParams lB = lJson.Deserialize<BallastParams>(aBody);
          return ivDatabase.Ballasts(lB.Criteria, lB.MarketGroup, lB.Housing, lB.Distributor, lB.NrXLamps, lB.Colour, lB.LanguageCode, lB.RegionCode, lB.CLO, lB.NonCLO);
        case "colours":
          ColourParams lC = lJson.Deserialize<ColourParams>(aBody);
          return ivDatabase.Colours(lC.Criteria, lC.MarketGroup, lC.Housing, lC.Distributor, lC.NrXLamps, lC.Ballast, lC.LanguageCode, lC.RegionCode, lC.CLO, lC.NonCLO);
        case "housings":
          HousingParams lH = lJson.Deserialize<HousingParams>(aBody);
          return ivDatabase.Housings(lH.Criteria, lH.MarketGroup, lH.Housing, lH.Distributor, lH.NrXLamps, lH.LanguageCode, lH.RegionCode, lH.CLO, lH.NonCLO);
        case "distributors":
          DistributorParams lD = lJson.Deserialize<DistributorParams>(aBody);
          return ivDatabase.Distributors(lD.Criteria, lD.MarketGroup, lD.Housing, lD.Distributor, lD.NrXLamps, lD.LanguageCode, lD.RegionCode, lD.CLO, lD.NonCLO);
        case "nrxlamps":
          NrXLampParams lN = lJson.Deserialize<NrXLampParams>(aBody);
          return ivDatabase.NrXLamps(lN.Criteria, lN.MarketGroup, lN.Housing, lN.Distributor, lN.NrXLamps, lN.LanguageCode, lN.RegionCode, lN.CLO, lN.NonCLO);
        case "criteriacodes":
          CriteriaCodeParams lCc = lJson.Deserialize<CriteriaCodeParams>(aBody);
          return ivDatabase.CriteriaCodes(lCc.Criteria, lCc.CriteriaIndex, lCc.MarketGroup, lCc.LanguageCode, lCc.RegionCode);
        case "picture":
          PictureParams lP = lJson.Deserialize<PictureParams>(aBody);
          return Base64(ivDatabase.Picture(lP.Criteria, lP.Housing, lP.Distributor, lP.MarketGroup, lP.LanguageCode, int.MaxValue, int.MaxValue, lP.CLO, lP.NonCLO));
        case "picturebycode":
          return Base64(ivDatabase.PictureByCode(lJson.Deserialize<string>(aBody), int.MaxValue, int.MaxValue));
        case "singlefamilycodeandname":
          SingleFamilyCodeAndNameParams lS = lJson.Deserialize<SingleFamilyCodeAndNameParams>(aBody);
          return ivDatabase.SingleFamilyCodeAndName(lS.Criteria, lS.MarketGroup, lS.LanguageCode);
        case "selectedfamilydescription":
          SelectedFamilyDescriptionParams lF = lJson.Deserialize<SelectedFamilyDescriptionParams>(aBody);
          return ivDatabase.SelectedFamilyDescription(lF.FamilyId, lF.LanguageCode);
        case "luminaireall":
          // One row object, its keys in column order (DbDataReader reads by position).
          Luminaire1Params lL = lJson.Deserialize<Luminaire1Params>(aBody);
          return ivDatabase.LuminaireAll(lL.Criteria, lL.Housing, lL.Distributor, lL.NrXLamps, lL.Ballast, lL.MarketGroup, lL.LanguageCode, lL.CLO, lL.NonCLO).FirstOrDefault();
        case "luminairepartly":
          Luminaire1Params lLp = lJson.Deserialize<Luminaire1Params>(aBody);
          return new Luminaire { json = JsonConvert.SerializeObject(ivDatabase.LuminairePartly(lLp.Criteria, lLp.MarketGroup, lLp.LanguageCode, lLp.CLO, lLp.NonCLO)) };
        case "colourcodeflux":
          ColourCodeFluxParams lCf = lJson.Deserialize<ColourCodeFluxParams>(aBody);
          return ivDatabase.ColourCodeFlux(lCf.LampName, lCf.GearCode, lCf.ColourCode, lCf.Flux);
        case "colourtemperatures":
          ColourTemperatureParams lCt = lJson.Deserialize<ColourTemperatureParams>(aBody);
          return ivDatabase.LampColourTemperatures(lCt.LampName, lCt.GearCode);
        case "nrlampluminairepowers":
          NrLampLuminarePowerParams lNp = lJson.Deserialize<NrLampLuminarePowerParams>(aBody);
          return ivDatabase.NrLampLuminarePowers(lNp.LampName, lNp.GearCode);
        case "selectedluminaires":
          SelectedLuminaireParams lSl = lJson.Deserialize<SelectedLuminaireParams>(aBody);
          return ivDatabase.SelectedLuminaires(lSl.Criteria, lSl.MarketGroup, lSl.LanguageCode, lSl.RegionCode, lSl.CLO, lSl.NonCLO);
        case "selectedluminaireswithfirstcolour":
          SelectedLuminaireParams lSf = lJson.Deserialize<SelectedLuminaireParams>(aBody);
          return ivDatabase.SelectedLuminairesWithFirstColour(lSf.Criteria, lSf.MarketGroup, lSf.LanguageCode, lSf.RegionCode, lSf.CLO, lSf.NonCLO);
        case "selectedluminaireswithpreferredcolour":
          SelectedLuminaireParams lSp = lJson.Deserialize<SelectedLuminaireParams>(aBody);
          return ivDatabase.SelectedLuminairesWithPreferredColour(lSp.Criteria, lSp.MarketGroup, lSp.LanguageCode, lSp.RegionCode, lSp.CLO, lSp.NonCLO);
        case "productsubcatcodes":
          return ivDatabase.ProductSubCatCodes(lJson.Deserialize<string>(aBody));
        case "familycodes":
          FamilyCodeParams lFc = lJson.Deserialize<FamilyCodeParams>(aBody);
          return ivDatabase.FamilyCodes(lFc.ProductCatCode, lFc.ProductSubCatCode);
        case "picturecode":
          return ivDatabase.PictureCode(lJson.Deserialize<string>(aBody));
        case "lumenbasis":
          return ivDatabase.LumenBasis(lJson.Deserialize<string>(aBody));
        case "lumentotal":
          return ivDatabase.LumenTotal(lJson.Deserialize<string>(aBody));
        case "fileexists":
          return ivDatabase.FileExists(ivRootFolder, lModelFile);
        case "filesize":
          return ivDatabase.FileSize(ivRootFolder, lModelFile);
        case "filedownload":
          string lCopy = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
          ivDatabase.FileDownload(ivRootFolder, lModelFile, lCopy);
          byte[] lBytes = File.ReadAllBytes(lCopy);
          File.Delete(lCopy);
          return lBytes;
        default:
          aStatus = 404;
          return aRequest;
      }
    }

    /// <summary>
    /// The picture as Base64 of a PNG file, or "" without a picture.
    /// </summary>
    private static string Base64(Bitmap aPicture)
    {
      if (aPicture == null)
      {
        return "";
      }
      using (MemoryStream lStream = new MemoryStream())
      {
        aPicture.Save(lStream, ImageFormat.Png);
        return Convert.ToBase64String(lStream.ToArray());
      }
    }

    /// <summary>
    /// productapi [port [database file]]: the port defaults to the Port setting (App.config), the
    /// database to Luminaires/zentevik.mdb beside the program. Runs until the process is stopped.
    /// </summary>
    public static void Main(string[] aArgs)
    {
      int lPort = int.Parse(aArgs.Length > 0 ? aArgs[0] : ConfigurationManager.AppSettings["Port"]);
      string lDatabaseFile = aArgs.Length > 1 ? aArgs[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Luminaires", "zentevik.mdb");
      ProductApiServer lServer = new ProductApiServer(lDatabaseFile);
      lServer.Start(lPort);
      Console.WriteLine("Product database stand-in for " + lDatabaseFile + " on " + lServer.Url + " (Ctrl+C stops it)");
      Thread.Sleep(Timeout.Infinite);
    }
  }
}
