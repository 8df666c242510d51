/*
 * Connects the proxy to a running client application and hands it a selected luminaire.
 * FindClientApplicationHwnd registers a window message built from the client type and process id.
 * It then lets EnumWindowsCallBack probe each top-level window until one replies with a handle,
 * which it keeps with a found flag in static fields. ExportLuminaireToClientApplication later
 * pushes the luminaire into PdtComInstance, fetches its XPHL text through IExport3, adds a SOURCE
 * element via ExtendXPHL and sends the result to that stored handle with WM_COPYDATA. The handle
 * lookup therefore has to finish before any export.
 */
using PDT_COMLib;

using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;


namespace CLXProxy {
    class CLXProxy {
        public const int SMTO_NORMAL = 0x0;
        public const int SMTO_ABORTIFHUNG = 0x2;
        /// <summary>
        /// Timeout in milliseconds for each window probed, so one unresponsive window delays the
        /// enumeration by at most this much.
        /// </summary>
        public const int SMTO_TIMEOUT = 500;
        public const int WM_COPYDATA = 0x004A;

        /// <summary>
        /// Signature EnumWindows calls once per top-level window; returning true continues the
        /// enumeration and false stops it.
        /// </summary>
        public delegate bool CallBackPtr( int hwnd, int lParam );
        public struct CopyDataStruct {
            public string ID;
            public int Length;
            public string Data;
        }

        [DllImport( "user32.dll" )]
        static extern uint RegisterWindowMessage( string lpString );

        [DllImport( "user32.dll" )]
        public static extern int SendMessage( IntPtr hWnd, uint Msg, int wParam, int lParam );

        [DllImport( "user32.dll" )]
        public static extern int SendMessageTimeout( IntPtr hWnd, uint Msg, int wParam, int lParam, uint fuFlags, uint uTimeout, out IntPtr lpdwResult );

        [DllImport( "user32.dll" )]
        public static extern int EnumWindows( CallBackPtr callPtr, int lPar );

        [DllImport( "user32.dll" )]
        public static extern int SendMessage( IntPtr hWnd, int Msg, int wParam, ref CopyDataStruct lParam );

        /// <summary>
        /// Set by the enumeration callback and read by the export method; a failed lookup leaves
        /// the handle at zero.
        /// </summary>
        static bool FoundCLXHwnd = false;
        static IntPtr CLXHwnd = IntPtr.Zero;
        static uint CLXGetHwndMessageID = 0x0;


        public void FindClientApplicationHwnd( int aClient, string aProcId ) {
            if ( aClient == ( int ) CConsts.EClientType.CLX ) {
                // Registering the same string yields the same ID in every process, so appending
                // the process id ties the probe to whoever registered this exact name.
                CLXGetHwndMessageID = RegisterWindowMessage( "CLX_PROXY" + aProcId ); // fill CLXGetHwndMessageID with specific window message
            } else if ( aClient == ( int ) CConsts.EClientType.EVP ) {
                CLXGetHwndMessageID = RegisterWindowMessage( "EVP_PROXY" + aProcId ); // fill CLXGetHwndMessageID with specific window message
            } else if ( aClient == ( int ) CConsts.EClientType.PHM ) {
                CLXGetHwndMessageID = RegisterWindowMessage( "PHM_PROXY" + aProcId ); // fill CLXGetHwndMessageID with specific window message
            }

            // An unknown client value leaves the ID at zero, as does a failed registration, so no
            // window is probed and the check below ends the process.
            if ( CLXGetHwndMessageID != 0 ) {
                CallBackPtr callBackPtr = new CallBackPtr( EnumWindowsCallBack ); // method to call
                EnumWindows( callBackPtr, 0 );
            }
            // Exits the whole process with code 1 after the message box, so execution never
            // continues past this call without a handle.
            if ( !FoundCLXHwnd ) {
                MessageBox.Show( "Couldn't connect to Client Application. Please start Client Application and open the Luminaire selection dialog.", "Zentevik Product Selector", MessageBoxButtons.OK, MessageBoxIcon.Error );
                System.Environment.Exit( 1 );
            }
        }


        public bool EnumWindowsCallBack( int hwnd, int lParam ) {
            IntPtr result;

            int rc = SendMessageTimeout( ( IntPtr ) hwnd,         // Handle of destination window
                                         CLXGetHwndMessageID,		 // Message to send
                                         0,                       // „Normal“ send
                                         1,
                                         SMTO_ABORTIFHUNG,        // Wait in case of deadlocks
                                         SMTO_TIMEOUT,	       // wait max 500 ms
                                         out result	       // Here we get the result that we can compare
                                         );

            // rc of zero means the send failed or timed out. A reply of 0 or 1 is not accepted as
            // a handle; any larger value is stored as the client window, and returning false stops
            // EnumWindows at the first match.
            if ( ( rc != 0 ) && ( result.ToInt32() > 1 ) ) {
                CLXHwnd = result; // save HWND from Client Application
                FoundCLXHwnd = true;
                return false;
            }

            return true;
        }


        public void ExportLuminaireToClientApplication( luminaire.ILuminaire aLum ) {
            int res = 0;

            // A result of 0 counts as success, and the luminaire must also have a non-negative
            // PdtLumId before its file data can be requested.
            res = aLum.SendLuminaireToPdtCom( true );
            if ( aLum.GeneralInfo.PdtLumId >= 0 && res == 0 ) {
                if ( pps.CPPS.PdtComInstance != null ) {
                    IExport3 iExport = pps.CPPS.PdtComInstance as IExport3; // need IExport3 here since GetLuminaireFileData is not in IExport2
                    string data;

                    // XPHL is the eighth member of EFileDataType, so the type code passed is 7.
                    res = iExport.GetLuminaireFileData( aLum.GeneralInfo.PdtLumId, ( int ) CConsts.EFileDataType.XPHL, out data );  // 7: XPHL
                    if ( res == 0 ) {
                        int hres;
                        CLXProxy.CopyDataStruct cds;

                        cds = new CLXProxy.CopyDataStruct();
                        cds.ID = "1";
                        cds.Data = ExtendXPHL( data, aLum );
                        cds.Length = cds.Data.Length + 1;

                        hres = CLXProxy.SendMessage( CLXProxy.CLXHwnd, CLXProxy.WM_COPYDATA, 0, ref cds );
                    } else {
                        MessageBox.Show( "Not able to retrieve xphl content. PDT-COM error!", "CLX Proxy", MessageBoxButtons.OK, MessageBoxIcon.Error );
                    }
                    // Runs whether or not the file data was retrieved, so every luminaire that
                    // reached PdtComInstance is removed again.
                    aLum.RemoveLuminaireFromPdtCom();
                } else {
                    MessageBox.Show( "Not able to connect to PDT-COM", "CLX Proxy", MessageBoxButtons.OK, MessageBoxIcon.Error );
                }
            } else {
                // A non-zero result means the transfer failed; otherwise the transfer succeeded
                // but the returned id was negative.
                if ( res != 0 ) {
                    MessageBox.Show( "Not able to send data to PDT-COM via PPS!", "CLX Proxy", MessageBoxButtons.OK, MessageBoxIcon.Error );
                } else {
                    MessageBox.Show( "Luminaire Id. received from PPS corrupted!", "CLX Proxy", MessageBoxButtons.OK, MessageBoxIcon.Error );
                }
            }
        }


        /// <summary>
        /// Parses the XPHL text and appends a SOURCE element holding TYPE (the numeric source type)
        /// and PATH (the trimmed source path) as the root's last child, then reserializes it.
        /// Example: &lt;ROOT&gt;&lt;A/&gt;&lt;/ROOT&gt; with type 2 and path x gains
        /// &lt;SOURCE&gt;&lt;TYPE&gt;2&lt;/TYPE&gt;&lt;PATH&gt;x&lt;/PATH&gt;&lt;/SOURCE&gt; after
        /// &lt;A/&gt;. Any exception inside the try, such as malformed input or a missing root
        /// element, returns aXPHL unchanged.
        /// </summary>
        private string ExtendXPHL( string aXPHL, luminaire.ILuminaire aLum ) {
            string sourcePath = aLum.GeneralInfo.SourcePath.Trim();
            int sourceType = ( int ) aLum.GeneralInfo.SourceType;

            XmlDocument xdoc = new XmlDocument();
            // A null resolver stops parsing from fetching external resources such as a DTD.
            xdoc.XmlResolver = null;

            // Load the XML file in the XmlDocument
            try {
                xdoc.LoadXml( aXPHL );

                // create element
                XmlElement e_source = xdoc.CreateElement( "SOURCE" );
                XmlElement e_type = xdoc.CreateElement( "TYPE" );
                e_type.InnerText = sourceType.ToString();
                e_source.AppendChild( e_type );
                XmlElement e_path = xdoc.CreateElement( "PATH" );
                e_path.InnerText = sourcePath;
                e_source.AppendChild( e_path );

                // insert element in xml doc
                xdoc.DocumentElement.InsertAfter( e_source, xdoc.DocumentElement.LastChild );

                // get xml data from xdoc in correct xml indentation
                System.IO.StringWriter stringWriter = new StringWriter();
                XmlTextWriter xmlTextWriter = new XmlTextWriter( stringWriter );
                xmlTextWriter.Formatting = Formatting.Indented;
                xdoc.WriteTo( xmlTextWriter );
                return stringWriter.ToString();
            } catch ( Exception ) {
                return aXPHL;
            }
        }
    }
}
