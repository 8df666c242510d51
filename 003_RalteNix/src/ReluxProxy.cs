/*
 * Connects the product selector to a running Relux instance through Win32 messages. FindReluxHwnd
 * registers a named window message and asks each top-level window for Relux's handle, storing the
 * first answer above 1 in static fields; without one the process exits. ExportLuminaireToRelux has
 * WriteXML export the luminaire through the PDT COM object into a temp .relux file and, if that
 * succeeds, sends Relux a small XML description of the file in a WM_COPYDATA message to the stored
 * handle. FindReluxHwnd must therefore run before any export.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using pps;
using luminaire;
using System.IO;
using System.Diagnostics;

using Microsoft.Win32;

namespace RalteNix
{
class ReluxProxy
{
   /// <summary>
   /// Static, so the handle found during enumeration is shared by every instance.
   /// </summary>
   private static IntPtr			ReluxHwnd;
   private static bool			FoundReluxHwnd = false;
   /// <summary>
   /// RegisterWindowMessage returns the same ID in every process for the same string, which lets
   /// Relux recognise the query.
   /// </summary>
   static uint ReluxGetHwndMessageID;
   
   /// <summary>
   /// The timeout is in milliseconds per window; SMTO_ABORTIFHUNG makes hung windows fail at once
   /// instead of blocking the enumeration.
   /// </summary>
   public const int
      SMTO_NORMAL = 0,
      SMTO_ABORTIFHUNG = 0x2,
      SMTO_TIMEOUT = 500,
      WM_COPYDATA = 74;
   private IntPtr OwnHwnd;

   [System.Runtime.InteropServices.DllImport("user32.dll")]
   private static extern uint RegisterWindowMessage(string lpString);
   
   [DllImport("user32.DLL")]
   public static extern int SendMessage(IntPtr hWnd, uint Msg, int wParam, int lParam);
   
   [DllImport("user32.DLL")]
   public static extern int SendMessageTimeout(IntPtr hWnd, uint Msg, int wParam, int lParam, uint fuFlags, uint uTimeout, out IntPtr lpdwResult);

   public delegate bool CallBackPtr(int hwnd, int lParam);

   [DllImport("user32.DLL")]
   public static extern int EnumWindows(CallBackPtr callPtr, int lPar);

   [DllImport("User32.dll")]
   public static extern int SendMessage
   (
      IntPtr hWnd,				 // handle to destination window 
      int Msg,					 // message
      int wParam,				 // first message parameter
      ref CopyDataStruct lParam  // second message parameter 
   );

   public struct CopyDataStruct
   {
	  public string ID;
	  public int Length;
	  public string Data;
   }

   public void FindReluxHwnd(IntPtr handle) {
	  this.OwnHwnd = handle;
	  // A zero ID means registration failed; enumeration is then skipped and the not-found branch
	  // below runs.
	  ReluxGetHwndMessageID = RegisterWindowMessage("UWM_RELUX_GET_HWND");
	  if(ReluxGetHwndMessageID != 0) {
		 CallBackPtr callback = EnumWindowsCallBack;
		 EnumWindows(callback, 0);
	  }
	  
      if(!FoundReluxHwnd) {
		 MessageBox.Show("Couldn't connect to Relux. Please start Relux and open the Luminaire selection dialog.",
            "Zentevik Product Selector", MessageBoxButtons.OK, MessageBoxIcon.Hand);
		 // Environment.Exit ends the process here, so the catch in Main never sees this case.
		 Environment.Exit(1);	   
      }
   }
   
   /// <summary>
   /// Returning false stops EnumWindows at the first matching window; true moves on to the next.
   /// </summary>
   public bool EnumWindowsCallBack(int hwnd, int lParam) {
	  IntPtr result = new IntPtr();
      // wParam carries this process's handle, cast to int, and lParam is 1; a nonzero sendResult
      // means the window replied within 500 ms.
      int sendResult = SendMessageTimeout((System.IntPtr) hwnd, ReluxGetHwndMessageID, (int) OwnHwnd, 1, SMTO_NORMAL | SMTO_ABORTIFHUNG, SMTO_TIMEOUT, out result);
      // Replies of 0 or 1 are not taken as a handle; a reply such as 0x1A2B is stored as Relux's
      // window.
      if((sendResult != 0) && (result.ToInt32() > 1)) {
		 ReluxHwnd = result;
		 FoundReluxHwnd = true;
		 return false;
	  }
	  return true;
   }

   /// <summary>
   /// Exports a luminaire into the temp directory and sends this path to relux.
   /// </summary>
   public void ExportLuminaireToRelux(ILuminaire lum) {
      string tempName = "ZentevikProductSelector";
      // If TEMP is unset, the null concatenates as empty and the path becomes
      // "\ZentevikProductSelector.relux".
      string tempPath = Environment.GetEnvironmentVariable("TEMP");
      // The same fixed name is overwritten on every export, e.g.
      // %TEMP%\ZentevikProductSelector.relux.
      string filePath = tempPath +"\\"+tempName+".relux";

      // When the import is properly done a signal is sent to relux
      if(WriteXML(lum, filePath))
      {  
         SendMessageToRelux(filePath);
      }
      else
      {
         MessageBox.Show("Wrong luminaire data in database.", "Zentevik Product Selector", MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
   }

   private void SendMessageToRelux(String filePath)
   {
      // Name and checksum come from this key, and each falls back to "---" if the key exists but
      // the value is missing.
      String KeyPath = @"SOFTWARE\RELUX Informatik AG\PlugIns\phi";
      RegistryKey ReluxRegKey = Registry.LocalMachine.OpenSubKey(KeyPath);
      string checksum, name;

      if (ReluxRegKey != null) {
         name = (String)Microsoft.Win32.Registry.GetValue(ReluxRegKey.Name, "Name", "---"); 
         checksum = (String)Microsoft.Win32.Registry.GetValue(ReluxRegKey.Name, "checksum", "---");
      } else {
         name = "Zentevik Lighting";
         checksum = "<RELUX_PLUGIN_CHECKSUM>";
      }

      // construct the string to Relux
      string data =  "<luminaire> \r\n                                    " +
                     "<manufacturer> \r\n                                    " +
                     "<id>phi</id> \r\n                                    " +
                     "<name>" + name + "</name> \r\n                                    " +
                     "<checksum>" + checksum + "</checksum> \r\n                                    " +
                     "</manufacturer> \r\n                                    " +
                     "<file>";
      data += (filePath + "</file>");
      data += "</luminaire>";

      CopyDataStruct cds = new CopyDataStruct();
      cds.ID = "1";
      cds.Data = data;
      // Length counts characters plus one for a terminating null, e.g. 200 characters give 201.
      cds.Length = cds.Data.Length + 1;

      // SendMessage blocks until Relux has handled the message sent to the handle stored during
      // enumeration.
      SendMessage(ReluxHwnd, WM_COPYDATA, 0, ref cds);
   }




   /// <summary>
   /// Write the data to the provided luminaire path
   /// </summary>
   private bool WriteXML(ILuminaire aLum, string aFilePath) {
      // Returns true only if the luminaire registers with PDT-COM (PdtLumId >= 0 and result 0), a
      // COM instance exists, removal succeeds and the file is written.
      bool doneSucccessful = true;

      int iRes = 0;

      //send lamp to PDT-com unconditional
      iRes = aLum.SendLuminaireToPdtCom(true);

      //only proceed when the data is correct
      if((aLum.GeneralInfo.PdtLumId >= 0) && (iRes == 0)) {
         if(CPPS.PdtComInstance != null) {
            // Each "as" cast yields null if the COM object does not implement that interface.
            PDT_COMLib.IData7 IData7 = CPPS.PdtComInstance as PDT_COMLib.IData7;
            PDT_COMLib.IExport3 IExport3 = CPPS.PdtComInstance as PDT_COMLib.IExport3;

            //send the 3d model
            if(aLum.GeneralInfo.SendModel3D) {
               string KeyPath = @"SOFTWARE\Zentevik Lighting\Relux";
               RegistryKey ReluxRegKey = Registry.LocalMachine.OpenSubKey(KeyPath);
               string DataBasePath = "---";

               if (ReluxRegKey != null) {
                  DataBasePath = (String)Registry.GetValue(ReluxRegKey.Name, "DatabasePath", "---");
                  if(!DataBasePath.Equals("---")) {
                     // E.g. "C:\Data\lum.db" gives "C:\Data\" and then "C:\Data\ModelRelux\"; with
                     // no backslash, Substring(0, 0) leaves a relative "ModelRelux\".
                     int slashPos = DataBasePath.LastIndexOf("\\");
                     string DBPath = DataBasePath.Substring(0, slashPos + 1);
                     string Path3DModels = DBPath + "ModelRelux\\";
                     string Model3DCodeExt = aLum.HousingOptic.Model3DCode;
                     if(!String.IsNullOrEmpty(Model3DCodeExt)) {
                        string modelPath = Path3DModels + Model3DCodeExt.Trim() + ".r3d";
                        // A missing model file is skipped silently and the export goes on without
                        // a 3D model.
                        if(File.Exists(modelPath))
                           IData7.SetModelM3DPath(aLum.GeneralInfo.PdtLumId, modelPath);
                     }
                  }
               }
            }

            // Format 6 --> Relux
            iRes = IExport3.GetLuminaireFileData(aLum.GeneralInfo.PdtLumId, 6, out string xmlResult);

            //remove the lamp again
            iRes = aLum.RemoveLuminaireFromPdtCom();

            //export xml if all previous steps are successful
            if(iRes == 0) {
               // iRes here holds the removal result, because it was reassigned after the export
               // call.
               try {
                  // FileMode.Create truncates an existing file, so each export replaces the
                  // previous one.
                  FileStream stream = new FileStream(aFilePath, FileMode.Create, FileAccess.Write);
                  StreamWriter sw = new StreamWriter(stream);
                  sw.Write(xmlResult);
                  sw.Close();
               } catch(Exception e) {
                  // Write errors only go to Trace; the false result makes ExportLuminaireToRelux
                  // show its error box.
                  Trace.WriteLine(e.ToString());
                  doneSucccessful = false;
               }
            } //export to file
         } else {
            // Without a PDT-COM instance nothing is exported.
            doneSucccessful = false;
         }
      } else {
         doneSucccessful = false;
      }

      //set flag to false on some error
      if(iRes != 0)
         doneSucccessful = false;

      return doneSucccessful;
   }
}
}
