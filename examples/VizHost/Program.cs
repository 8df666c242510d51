using System;
using System.Drawing;
using System.IO;
using Microsoft.Win32;
using pps;

namespace VizHost
{
  /// <summary>
  /// Does what the 3D program does with the selector and no more: writes its VIZ settings, starts
  /// the selector on the sample database and prints what the user added.
  /// </summary>
  static class Program
  {
    /// <summary>
    /// Argument: the IES version of GetIESData, 0 (1991), 1 (1995) or 2 (2002, the default).
    /// </summary>
    [STAThread]
    static void Main(string[] aArgs)
    {
      int lIESType = aArgs.Length > 0 ? int.Parse(aArgs[0]) : 2;
      string lFolder = AppDomain.CurrentDomain.BaseDirectory;
      string lDatabase = Path.Combine(lFolder, "Luminaires", "zentevik.mdb");

      // The language files are beside the program; the 3D program's own settings follow.
      Registry.LocalMachine.CreateSubKey("Software\\Zentevik\\PPS").SetValue("LangStringLocation", lFolder);
      RegistryKey lKey = Registry.LocalMachine.CreateSubKey("SOFTWARE\\Zentevik Lighting\\VIZ");
      lKey.SetValue("DatabasePath", lDatabase);
      lKey.SetValue("MAXFileLocation", Path.Combine(lFolder, "Luminaires", "ModelMAX"));
      lKey.SetValue("LanguageCode", "UK");

      CZentevikProductSelector lSelector = new CZentevikProductSelector();
      lSelector.Init();
      lSelector.SetDatabaseLocation(lDatabase);
      lSelector.Show();

      int lCount = lSelector.GetNumberOfAddedLuminaires();
      Console.WriteLine("Added luminaires: " + lCount + " (MAX files in " + lSelector.GetMAXFileLocation() + ")");
      for (int i = 0; i < lCount; i++)
      {
        string lIES = lSelector.GetIESData(i, lIESType);
        Bitmap lPicture = lSelector.GetLuminairePicture(i);
        Console.WriteLine(i + ": " + lSelector.GetLuminaireName(i));
        Console.WriteLine("   IES: " + lIES.Length + " characters, " + lIES.Split('\r', '\n')[0]);
        Console.WriteLine("   MAX file: " + lSelector.GetMAXFileName(i));
        Console.WriteLine("   picture: " + (lPicture == null ? "none" : lPicture.Width + " x " + lPicture.Height));
      }
      try
      {
        lSelector.GetLuminaireName(lCount);
      }
      catch (ArgumentException e)
      {
        Console.WriteLine("GetLuminaireName(" + lCount + "): " + e.Message);
      }
    }
  }
}
