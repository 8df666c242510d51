/*
 * Configures the base CPPS selector from registry settings, starts it on a luminaire database, and
 * forwards luminaires it returns to the Relux proxy. StartPPS reads DatabasePath and LanguageCode
 * under HKLM, sets display, manufacturer and input-format options on the base class, then calls
 * StartAddLuminaires with the Relux format. The base class later calls AddListLuminaires, which
 * hands the luminaire to ReluxProxy for export. Program locates the Relux window before StartPPS,
 * because the export sends to that window's handle.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

using Microsoft.Win32;

using pps;
using luminaire;

namespace RalteNix
{
class ClientCPPS : CPPS
{
   /// <summary>
   /// Receives every luminaire passed back through AddListLuminaires.
   /// </summary>
   ReluxProxy reluxProxy;

   public ClientCPPS(ReluxProxy reluxProxy) {
      this.reluxProxy = reluxProxy;
   }

   public void StartPPS() {
      string DataBaseKeyPath = @"SOFTWARE\Zentevik Lighting\Relux";
      RegistryKey DataBaseRegKey = Registry.LocalMachine.OpenSubKey(DataBaseKeyPath);
      string DataBasePath = "---";
      string LanguageCode = "---";

      if (DataBaseRegKey != null) {
         DataBasePath = (String)Registry.GetValue(DataBaseRegKey.Name, "DatabasePath", "---");
         LanguageCode = (String)Registry.GetValue(DataBaseRegKey.Name, "LanguageCode", "---");
      } else {
         MessageBox.Show("Registry settings for Zentevik Lighting cannot be found.", "Zentevik Product Selector", MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }

      // These settings are applied even when the registry key was missing, so the language then
      // becomes "---" and the path "---" is passed to StartAddLuminaires.
      base.AllowChangeReferenceName = true;
      base.AllowEdit = true;
      base.LockBrandLogo = "P";
      base.LanguageCode = LanguageCode.ToLower();
      base.UserInterfaceLanguage = LanguageCode.ToUpper();
      base.ShowRotateCPlanes = true;
      base.ShowSendModelM3DCheckbox = true;
      base.Folder3DModels = "ModelRelux";
      string ReluxKeyPath = @"Software\Zentevik Lighting\ReluxPluginProxy";
      base.AltRegistryKey = ReluxKeyPath;
      base.Manufacturer = "Zentevik Lighting";
      base.Client = "Relux Proxy";
      base.ClientVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();

      // Restricts the base selector to these five input formats.
      ArrayList allowedInputFormats = new ArrayList();
      allowedInputFormats.Add(EInputFormat.Eulumdat);
      allowedInputFormats.Add(EInputFormat.IES);
      allowedInputFormats.Add(EInputFormat.Itable);
      allowedInputFormats.Add(EInputFormat.TM14);
      allowedInputFormats.Add(EInputFormat.Relux);
      base.AllowedInputFormats = allowedInputFormats;

      List<luminaire.ILuminaire> luminaireList = new List<luminaire.ILuminaire>();

      // Failures while loading are shown here and do not reach the handler in Program.
      try {
         base.StartAddLuminaires(EInputFormat.Relux, DataBasePath, luminaireList);
      } catch (Exception e) {
         MessageBox.Show(e.ToString());
      }
   }

   /// <summary>
   /// This is the callback where new luminaires are passed back.
   /// </summary>
   public override void AddListLuminaires(List<ILuminaire> aLuminaireList) {
      // Only the first luminaire in the list is exported; an empty list makes this index throw
      // ArgumentOutOfRangeException.
      ILuminaire lum = aLuminaireList[0];

      reluxProxy.ExportLuminaireToRelux(lum);
   }
}
}
