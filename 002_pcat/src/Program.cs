/*
 * Starts the client. It reads the product database path and language code from the registry,
 * falling back to defaults when they are missing, then sets up a ClientCPPS instance and starts
 * one luminaire-adding session with an empty start list. Problems with the registry or with
 * starting are reported in message boxes instead of stopping the program.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.Collections;
using pps;
using luminaire;
using Microsoft.Win32;


namespace pcat
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            ClientCPPS lCPPS = new ClientCPPS();

            //Get the datbase path and language code from registry to pass them to the PPS.
            string lRegistryKeyStr = "SOFTWARE\\Zentevik Lighting\\PCat";
            RegistryKey lRegistryKey = Registry.LocalMachine.OpenSubKey(lRegistryKeyStr);
            // "---" marks a value that was not found, so the default checks below can replace it.
            string lProductDatabasePath = "---";
            string lLanguageCode = "---";
            if (lRegistryKey != null)
            {
                // GetValue takes the full key name, including the hive, and returns "---" when the
                // value name is absent.
                lProductDatabasePath = (string)Registry.GetValue(lRegistryKey.Name, "DatabasePath", "---");
                lLanguageCode = (string)Registry.GetValue(lRegistryKey.Name, "LanguageCode", "---");
            }
            else
            {
                // Execution continues after this message, so both values stay "---" and fall back
                // to the defaults.
                MessageBox.Show("Registry settings cannot be found.", "PCat", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Defaults for database path and language code.

            if (lProductDatabasePath == "---")
            {
                // With no configured database, an empty path is passed on to the start call.
                lProductDatabasePath = "";
            }

            if (lLanguageCode == "---")
            {
                lLanguageCode = "UK";
            }


            string lAltRegistryKey = "Software\\Zentevik Lighting\\PCatProxy";
            lCPPS.Manufacturer = "Zentevik Lighting";
            lCPPS.Client = "PCat";
            lCPPS.ClientVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            lCPPS.ShowAddButton = false;
            lCPPS.ShowSendModelM3DCheckbox = false;
            lCPPS.AllowChangeReferenceName = true;
            lCPPS.AllowEdit = true;
            lCPPS.LockBrandLogo = "P";
            lCPPS.LanguageCode = lLanguageCode;
            lCPPS.UserInterfaceLanguage = lLanguageCode;
            lCPPS.AltRegistryKey = lAltRegistryKey;
            ArrayList lFormatsList = new ArrayList();
            lFormatsList.Add(CPPS.EInputFormat.Oz65);
            lFormatsList.Add(CPPS.EInputFormat.XLT7);
            lFormatsList.Add(CPPS.EInputFormat.XLT6);
            lFormatsList.Add(CPPS.EInputFormat.Xml);
            lFormatsList.Add(CPPS.EInputFormat.Xlt666);
            // The session starts in Xlt666 below, which is one of these five formats.
            lCPPS.AllowedInputFormats = lFormatsList;

            List<ILuminaire> lStartList = new List<ILuminaire>();
            try
            {
                lCPPS.StartAddLuminaires(CPPS.EInputFormat.Xlt666, lProductDatabasePath, lStartList);
            }
            catch (Exception ex)
            {
                // Only exceptions from the start call are caught here; Main then returns.
                MessageBox.Show(ex.Message, "PCat",MessageBoxButtons.OK,MessageBoxIcon.Error);
            }
        }
    }
}
