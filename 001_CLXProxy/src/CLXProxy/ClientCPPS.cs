/*
 * Configures the PPS luminaire selection for the client that launched the proxy and relays the
 * chosen luminaire back to it. Lang, FileInput and DatabasePath have to be set before StartPPS
 * runs. StartPPS fills the inherited CPPS settings for the client type, checks the database path
 * and starts adding luminaires. The AddListLuminaires override receives the resulting list and
 * forwards its first luminaire to the CLXProxy export.
 */
using luminaire;
using pps;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;


namespace CLXProxy {
    class ClientCPPS : CPPS {
        CLXProxy clxProxy;
        int ivClient;
        string ivLang;
        string ivFileInput;
        string ivDatabasePath;

        public string Lang {
            set { ivLang = value; }
            get { return ivLang; }
        }
        public string FileInput {
            set { ivFileInput = value; }
            get { return ivFileInput; }
        }
        public string DatabasePath {
            set { ivDatabasePath = value; }
            get { return ivDatabasePath; }
        }

        /// <summary>
        /// The export path sends to the handle that FindClientApplicationHwnd stores, so that
        /// lookup has to succeed before luminaires arrive here.
        /// </summary>
        public ClientCPPS( CLXProxy clxProxy, int aClient ) {
            this.clxProxy = clxProxy;
            this.ivClient = aClient;
        }


        public void StartPPS() {
            //
            // allowed input formats
            //
            ArrayList formats = new ArrayList();
            formats.Add( CPPS.EInputFormat.ROLF );
            formats.Add( CPPS.EInputFormat.XPHL );
            formats.Add( CPPS.EInputFormat.LTLI );
            formats.Add( CPPS.EInputFormat.IES2002 );
            formats.Add( CPPS.EInputFormat.Phillum );


            // Only CLX may change the reference name and sets ClientRefNameWithFamily. PHM and EVP
            // instead pass FileInput as FileInputFolder. Any other client value leaves these
            // settings untouched but still starts the selection below.
            if ( ivClient == ( int ) CConsts.EClientType.CLX ) {
                AllowChangeReferenceName = true;
                AllowedInputFormats = formats;
                AllowEdit = true;
                AltRegistryKey = "Software\\Zentevik Lighting\\CalcuLuX\\PPS";
                Client = "ClX Proxy";
                ClientRefNameWithFamily = false;
                ClientVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
                // A null Lang throws here, before the try block, so the exception reaches the
                // caller instead of the message box below.
                LanguageCode = ivLang.ToLower();
                LockBrandLogo = "P";
                Manufacturer = "Zentevik Lighting";
                ShowRotateCPlanes = true;
                ShowSendModelM3DCheckbox = false;
                UserInterfaceLanguage = ivLang.ToUpper();
            } else if ( ivClient == ( int ) CConsts.EClientType.PHM ) {
                AllowChangeReferenceName = false;
                AllowedInputFormats = formats;
                AllowEdit = true;
                AltRegistryKey = "Software\\Zentevik Lighting\\Photometrics\\PPS";
                Client = "PHM Proxy";
                ClientVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
                FileInputFolder = ivFileInput;
                LanguageCode = ivLang.ToLower();
                LockBrandLogo = "P";
                Manufacturer = "Zentevik Lighting";
                ShowRotateCPlanes = true;
                ShowSendModelM3DCheckbox = false;
                UserInterfaceLanguage = ivLang.ToUpper();
            } else if ( ivClient == ( int ) CConsts.EClientType.EVP ) {
                AllowChangeReferenceName = false;
                AllowedInputFormats = formats;
                AllowEdit = true;
                AltRegistryKey = "Software\\Zentevik Lighting\\EvalPrep\\PPS";
                Client = "EVP Proxy";
                ClientVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
                FileInputFolder = ivFileInput;
                LanguageCode = ivLang.ToLower();
                LockBrandLogo = "P";
                Manufacturer = "Zentevik Lighting";
                ShowRotateCPlanes = true;
                ShowSendModelM3DCheckbox = false;
                UserInterfaceLanguage = ivLang.ToUpper();
            }


            // call Luminaire Selection
            List<ILuminaire> lumList = new List<ILuminaire>();
            try {
                // The path is passed by ref, so the check may replace it, and the possibly updated
                // path is then used. Selection starts only when the check returns true, and it
                // reads the database as Phillum.
                bool chk = ValidDatabaseFile( false, ref ivDatabasePath );
                if ( chk ) {
                    StartAddLuminaires( CPPS.EInputFormat.Phillum, ivDatabasePath, lumList );
                }
            } catch ( Exception e ) {
                MessageBox.Show( e.ToString() );
            }
        }


        //
        // Overwrite the abstract class CPPS since we reference it.
        //
        public override void AddListLuminaires( List<ILuminaire> aLuminaireList ) {
            // Only the first luminaire is exported and any others are ignored; an empty list makes
            // the indexer throw ArgumentOutOfRangeException.
            ILuminaire lum = aLuminaireList[0];
            clxProxy.ExportLuminaireToClientApplication( lum );
        }

    }
}
