/*
 * Holds the one shared database backend for the program, a local DatabaseMdb from the start.
 * ConnectApi and ConnectMdb replace that instance and set the remote flag together, so IsRemote
 * matches whatever DbConnection returns afterwards.
 */
using pps.Exceptions;

namespace pps
{
    public class DatabaseData
    {
        #region Constants

        #endregion

        #region Fields

        #endregion

        #region Member methodes

        public static void ConnectApi(string aApiUrl)
        {
            db = new DatabaseApi(aApiUrl);
            ivIsRemote = true;
        }

        public static void ConnectMdb()
        {
            db = new DatabaseMdb();
            ivIsRemote = false;
        }

        public static bool IsRemote()
        {
            return ivIsRemote;
        }

        public static DatabaseAbstract DbConnection()
        {
            return db;
        }
        #endregion Member methodes
        #region Member properties

        /// <summary>
        /// Static state shared by every caller; reconnecting swaps it for all code that fetches
        /// DbConnection later.
        /// </summary>
        private static DatabaseAbstract db = new DatabaseMdb();
        private static bool ivIsRemote = false;

        #endregion Member properties
    }
}
