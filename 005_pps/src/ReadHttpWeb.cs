/*
 * Checks in the background whether a web page lists a newer release date than the date the caller
 * holds. CheckDateFromLightingWebPage stores the caller's date in a static field and starts a
 * thread that runs DoWork. DoWork downloads the page through ReadHttpWebPage, finds a date in the
 * parenthesized text after a marker string, and compares the two dates. If the page date is later,
 * it sets the flag that OutOfDate returns and also sets FormPPSMainTabs.ivTimerStarted. OutOfDate
 * stays false until that thread has finished.
 */
using System;
using System.IO;
using System.Net;
using System.Globalization;
using System.Text;
using System.Threading;
using System.Windows.Forms;


namespace pps
{
    class ReadHttpWeb
    {

        /// <summary>
        /// Reads the whole response body into the out builder in 8192-byte chunks and decodes each
        /// chunk as ASCII, so bytes above 127 become '?'. It returns false only on a WebException;
        /// other exceptions pass to the caller. The builder is assigned before the try, so it is
        /// set on every return.
        /// </summary>
        public static bool ReadHttpWebPage(string aUrl, out StringBuilder aStringBuilder)
        {
            aStringBuilder = new StringBuilder();
            bool resultaat = true;
            byte[] buf = new byte[8192];

            try
            {

                aStringBuilder = new StringBuilder();
                // then you may need to set the security protocol to high:
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(aUrl as string); // <= create request as HttpWebRequest

                HttpWebResponse response = (HttpWebResponse)request.GetResponse(); // <= get header info only
                Stream resStream = response.GetResponseStream(); // <= get the actual source
                int count = 0;
                do
                {
                    for (int i = 0; i < 8192; i++)
                    {
                        buf[i] = 0;
                    }
                    // Read returns 0 at the end of the stream, which ends the loop. A short read
                    // is fine because only count bytes are decoded.
                    count = resStream.Read(buf, 0, buf.Length);
                    if (count != 0)
                    {
                        String tempString = null;
                        tempString = System.Text.Encoding.ASCII.GetString(buf, 0, count);
                        aStringBuilder.Append(tempString);
                    }
                }
                while (count > 0); // <= any more bytes to read?
                resStream.Close();
                response.Close();
            }

            catch (WebException)
            { 
                resultaat = false;
            }
             
            return resultaat;
        }

        private static bool ivOutOfDate = false;
        private static DateTime ivDateTimeDb;
        private static string ivPPSURLLink;

        private static void DoWork()
        {
            DateTime dt2 = new DateTime();
            StringBuilder sblWebPageData = new StringBuilder();

            //if (already set in CPPS:ReadTekstFrTxt) read from text file to allow it to be overwritten) 
            ivPPSURLLink = "http://www.lighting.example/main/support/support/dialux-and-other-downloads.html";
            // A non-null entry in the dialog strings replaces the default link.
            if (CPPS.DlgStrings[CLiterals.STR_10_ST_PPSURL_LINK] != null)
                ivPPSURLLink = CPPS.DlgStrings[CLiterals.STR_10_ST_PPSURL_LINK];


            string sUrlToReadFrom = ivPPSURLLink;
            string resultaat = "";
            bool status;
            try
            {
                status = ReadHttpWebPage(sUrlToReadFrom, out sblWebPageData);
            }
            catch (Exception)
            {
                status = false;
            }

            if (status == true)
            {
                resultaat = sblWebPageData.ToString();
                int iStartUpdateString = resultaat.IndexOf("Zentevik Product Selector");
                if (iStartUpdateString != -1)
                {
                    int iStart = resultaat.IndexOf("(", iStartUpdateString);
                    int iEnd = resultaat.IndexOf(")", iStartUpdateString);

                    //since 21-12-2011 the date starts with "Version").
                    int iLengthTillStartDate = 9;

                    // Skips the 9 characters after the opening parenthesis, so '(Version:
                    // 14/10/2009)' yields '14/10/2009', which then becomes '14-10-2009'. The
                    // length check rejects a missing ')' (iEnd of -1) or a ')' that comes before
                    // the date.
                    if (iStart != -1 && iEnd - iStart - 1 - iLengthTillStartDate >= 0)
                    {
                        string sTmpDate = resultaat.Substring(iStart + 1 + iLengthTillStartDate, iEnd - iStart - 1 - iLengthTillStartDate); // should be like: '14-10-2009'
                        sTmpDate = sTmpDate.Replace("/", "-");

                        // If parsing fails, dt2 is DateTime.MinValue, which never compares later
                        // than the stored date, so the flag is not set.
                        DateTime.TryParseExact(sTmpDate, "dd-MM-yyyy", null, DateTimeStyles.None, out dt2);
                    }
                }
            }

            if (status && dt2.CompareTo(ivDateTimeDb) > 0)
            {
                FormPPSMainTabs.ivTimerStarted = true;
                ivOutOfDate = true;                   
            }
        }

        public static void CheckDateFromLightingWebPage(DateTime aDateTimeDB)
        {
            ivDateTimeDb = aDateTimeDB;
            // ivDateTimeDb must be set before the thread starts because DoWork reads it. Each call
            // starts a new thread and returns at once.
            Thread t = new Thread(new ThreadStart(ReadHttpWeb.DoWork));
            t.Start();
        }

        public static bool OutOfDate
        {
            get { return ivOutOfDate; }
        }
    }
}
