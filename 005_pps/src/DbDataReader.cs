/*
 * Gives typed reads by position over a sequence of column-name/value dictionaries, of which only
 * the first is ever read. Values must be set before any getter is called. Each getter calls First
 * and then ElementAt, so columns follow the dictionary's enumeration order. An empty sequence
 * throws InvalidOperationException, and a bad index throws ArgumentOutOfRangeException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Windows.Forms;

namespace pps
{
	public class DbDataReader
	{
        private IEnumerable<Dictionary<string, object>> ivDict;

        #region Properties

        public IEnumerable<Dictionary<string, object>> DictList()
        {
            return (ivDict);
        }

        #endregion

        #region public Methods

        public void Values(IEnumerable<Dictionary<string, object>> aLuminaire)
        {
            ivDict = aLuminaire;
        }

        public bool IsDBNull(int aIndex)
        {
            Boolean result = false;
            result = ivDict.First().ElementAt(aIndex).Value == null;
            if (result)
                return true;

            Object value = ivDict.First().ElementAt(aIndex).Value;
            if (value == null)
                return true;
            
            Type type =  value.GetType();
            // Both null and a boxed DBNull count as a missing value.
            result = type.Name.Equals("DBNull");
            return result;
        }

        
        public String GetString(int aIndex)
        {
            String result = "";
            result = (String) ivDict.First().ElementAt(aIndex).Value;
            return result;
        }

        public Int32 GetInt32(int aIndex)
        {
            Int32 result = 0;
            Object value = ivDict.First().ElementAt(aIndex).Value;
            // A boxed Int64 is unboxed as Int64 and then narrowed; any other type throws
            // InvalidCastException.
            Type type = value.GetType();
            if (type.Name.Equals("Int32"))
                result = (Int32)value;
            else
                result = (Int32)((Int64)value);
            return result;
        }

        public Double GetDouble(int aIndex)
        {
            Double result = 0;
            Object value = ivDict.First().ElementAt(aIndex).Value;
            // Unboxing needs an exact Double, so a boxed Int32 or Single throws
            // InvalidCastException.
            result = (Double)value;
            return result;
        }

        #endregion
	}
}
