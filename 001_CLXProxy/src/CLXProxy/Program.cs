using System;
using System.Linq;
using System.Windows.Forms;


namespace CLXProxy {
    static class Program {
        //
        // Args[0]       Client application name (CalcuLuX, Photometrics, EvalPrep)
        // Args[1]       Client application language
        // Args[2]       Client application input folder
        // Args[3]       Database path
        // Args[4]       Client application process-id
        //
        [STAThread]
        static void Main( string[] Args ) {
            try {
                int client = 0;

                // Exactly five arguments are required; any other count is reported as an error and
                // nothing is started.
                if ( Args.Length == 5 ) {
                    string sClient = Args[0].Trim();
                    string sLang = Args[1].Trim();
                    string sFileInput = Args[2].Trim();
                    string sDatabasePath = Args[3].Trim();
                    string sProcId = Args[4].Trim();

                    // Remove '[' and ']'
                    sClient = sClient.Trim( '[', ']' );
                    sLang = sLang.Trim( '[', ']' );
                    sFileInput = sFileInput.Trim( '[', ']' );
                    sDatabasePath = sDatabasePath.Trim( '[', ']' );
                    sProcId = sProcId.Trim( '[', ']' );
                    // The caller encodes spaces in paths as '*', so "C:\My*Data\db" becomes "C:\My
                    // Data\db"; a literal '*' in a path cannot be passed.
                    sFileInput = sFileInput.Replace( '*', ' ' );         // Pragmatic approach to support space characters in full path
                    sDatabasePath = sDatabasePath.Replace( '*', ' ' );

                    // convert to enum
                    if ( sClient.ToUpper().CompareTo( "CLX" ) == 0 ) {           // CalcuLuX
                        client = ( int ) CConsts.EClientType.CLX;
                    } else if ( sClient.ToUpper().CompareTo( "PHM" ) == 0 ) {    // Photometrics
                        client = ( int ) CConsts.EClientType.PHM;
                    } else if ( sClient.ToUpper().CompareTo( "EVP" ) == 0 ) {    // EvalPrep
                        client = ( int ) CConsts.EClientType.EVP;
                    } else {
                        throw new System.ArgumentException( "Unknown client application!" );
                    }

                    // activate clxProxy class
                    CLXProxy clxProxy = new CLXProxy();

                    // activate clientCPPS class
                    ClientCPPS cPPS = new ClientCPPS( clxProxy, client );
                    cPPS.Lang = sLang;
                    cPPS.FileInput = sFileInput;
                    cPPS.DatabasePath = sDatabasePath;

                    // determine window-handle of host application:  CalcuLuX or Photometrics or EvalPrep
                    clxProxy.FindClientApplicationHwnd( client, sProcId );

                    // start PPS
                    cPPS.StartPPS();
                } else {
                    throw new System.ArgumentException( "No. of arguments send from client application wrong!" );
                }
            } catch ( Exception e ) {
                MessageBox.Show( "Error in CLX Proxy:\n" + e.Message, "CLX Proxy", MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
        }
    }
}
