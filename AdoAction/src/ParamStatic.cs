/*
 * Keeps a process-wide cache of named parameters read through the PParameters_Select stored
 * procedure, and turns one value into a typed result on request. The first lookup that finds the
 * cache empty fills it. Each lookup first resets every typed field to its fallback value. It then
 * fetches the text for the key and parses it into the one field chosen by the key's first three
 * characters. The typed getters run that lookup and then read the field it set, so every result
 * passes through the shared static fields below.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.OracleClient;
using System.Diagnostics;
using System.Collections;

namespace AdoAction
{
	public class ParamStatic
	{
		#region declarations
		/// <summary>
		/// Maps the first column of each returned row to the second column, both stored as strings;
		/// all callers share it.
		/// </summary>
		static Hashtable hashTable = new Hashtable();
        private static string mstrKey = "";
        /// <summary>
        /// Results of the latest lookup; GetValueFromKey overwrites all of them on every call, so a
        /// value must be read before the next lookup.
        /// </summary>
        private static string mstrValue = "";
        private static long mlngValue = 0;
        private static int mintValue = 0;
        private static short mshtValue = 0;
        private static float mfltValue = 0;
        private static double mdblValue = 0;
        private static decimal mdecValue = 0;
        private static bool mblnValue = false;
        private static DateTime mdtmValue = DateTime.Now;
		#endregion
		#region constructor
		public ParamStatic()
		{
		} //end constructor
		#endregion
		#region properties
        public static string Key
        {
            set { mstrKey = value; }
            get { return mstrKey; }
		}
        public static string ValueString
        {
            set { mstrValue = value; }
            get { return mstrValue; }
		}
        public static long ValueLong
        {
            set { mlngValue = value; }
            get { return mlngValue; }
        }
        public static int ValueInt
        {
            set { mintValue = value; }
            get { return mintValue; }
        }
        public static short ValueShort
        {
            set { mshtValue = value; }
            get { return mshtValue; }
        }
        public static float ValueFloat
        {
            set { mfltValue = value; }
            get { return mfltValue; }
        }
        public static double ValueDouble
        {
            set { mdblValue = value; }
            get { return mdblValue; }
        }
        public static decimal ValueDecimal
        {
            set { mdecValue = value; }
            get { return mdecValue; }
        }
        public static bool ValueBoolean
        {
            set { mblnValue = value; }
            get { return mblnValue; }
        }
        public static DateTime ValueDateTime
        {
            set { mdtmValue = value; }
            get { return mdtmValue; }
        }
		#endregion
		/// <summary>
		/// Returns 0 after every row is loaded, or -1 if the query or any row fails; the exception
		/// goes to ErrorTrapping first.
		/// </summary>
		public static int LoadHashTable()
		{
			int returnValue = -1;
			DataView DVView = new System.Data.DataView();
			AdoActions AdoObjActions = new AdoActions();
			AdoObjActions.SqlString = "PParameters_Select";
			AdoObjActions.CommandTypeIsStoredProcedure = true;
			try
			{
				// Cleared first so that Add does not throw on keys already present from an earlier
				// load.
				hashTable.Clear();
				DVView = AdoObjActions.SelectDataView();
                // A repeated first-column value makes Add throw, which ends the load in the catch
                // with only the earlier rows cached.
                foreach (DataRowView drvRecord in DVView)
					hashTable.Add(drvRecord[0].ToString(),drvRecord[1].ToString());
                returnValue = 0;
			}
			catch(Exception ex)
			{
                ErrorTrapping ETObjError = new ErrorTrapping();
				returnValue = ETObjError.LogError(ex);
				returnValue = -1;
			} //end of trys and catches!
			AdoObjActions = null;
			return returnValue;
		} //end LoadHashTable
		/// <summary>
		/// Each typed getter returns the field of its own type whatever the key's prefix; for
		/// example GetIntValueFromKey on an LNG key returns -999999, because only the long field
		/// was parsed.
		/// </summary>
		public static long GetLongValueFromKey(string strKey)
		{
			GetValueFromKey(strKey);
			return mlngValue;
		} //end GetLongValueFromKey
		public static short GetShortValueFromKey(string strKey)
		{
			GetValueFromKey(strKey);
			return mshtValue;
		} //end GetShortValueFromKey
		public static int GetIntValueFromKey(string strKey)
		{
			GetValueFromKey(strKey);
			return mintValue;
		} //end GetIntValueFromKey
		public static float GetFloatValueFromKey(string strKey)
		{
			GetValueFromKey(strKey);
			return mfltValue;
		} //end GetFloatValueFromKey
		public static double GetDoubleValueFromKey(string strKey)
		{
			GetValueFromKey(strKey);
			return mdblValue;
		} //end GetDoubleValueFromKey
		public static decimal GetDecimalValueFromKey(string strKey)
		{
			GetValueFromKey(strKey);
			return mdecValue;
		} //end GetDecimalValueFromKey
		public static bool GetBooleanValueFromKey(string strKey)
		{
			GetValueFromKey(strKey);
			return mblnValue;
		} //end GetBooleanValueFromKey
		public static DateTime GetDateTimeValueFromKey(string strKey)
		{
			GetValueFromKey(strKey);
			return mdtmValue;
		} //end GetDateTimeValueFromKey
		public static string GetValueFromKey(string strKey)
		{
			mstrKey = strKey;
			return GetValueFromKey();
		} //end GetValueFromKey(string strKey)
		/// <summary>
		/// Works on the key stored in mstrKey and returns the raw text, or an empty string when the
		/// key is empty or missing or the cache cannot be loaded.
		/// </summary>
		public static string GetValueFromKey()
		{
			mstrValue = "";
			mlngValue = -999999;
			mintValue = -999999;
			mshtValue = -9999;
			mfltValue = -1000000;
			mdblValue = -999999.99;
            // Builds -999999.99: low part 99999999, sign negative, scale 2.
            mdecValue = new decimal(99999999, 0, 0, true, 2);
			mblnValue = false;
			mdtmValue = DateTime.Now;
			// An empty key returns before the cache is touched, so it never triggers a load.
			if (mstrKey.Equals(""))
			{
				Debug.Write("\n\n!!zero length key input!!\n\n");
				mstrValue = "";
				return mstrValue;
			} //end if no key is passed
			string strTestValue = "";
			int returnValue = 0;
			// A query that returns no rows leaves Count at zero, so every later lookup queries the
			// database again.
			if (hashTable.Count == 0)
			{
				returnValue = LoadHashTable();
				if (returnValue != 0) return mstrValue;
			} //end if called first time and need to get all params - do it!
			//Get whole value according to key
			try
			{
				// A missing key gives null, whose ToString throws; the catch turns that into an
				// empty value, which the numeric cases then fail to parse.
				strTestValue = hashTable[mstrKey].ToString();
			}
			catch
			{
				Debug.Write("\n\n!!error in hashTable search for key: " + mstrKey + "!!\n\n");
				strTestValue = "";
			} //end try loading value from hashTable
			mstrValue = strTestValue;
			// The key must be at least three characters long, because Substring throws otherwise
			// and nothing here catches it.
			string strTestParamType = mstrKey.Substring(0, 3);
			switch (strTestParamType)
			{
				case "STR":
					break;
				// For an INT key with value "42", mintValue becomes 42; a value such as "4.2" or
				// "" fails to parse and keeps -999999.
				case "INT":
					try
					{
						mintValue = Convert.ToInt32(mstrValue);
					}
					catch
					{
						Debug.Write("");
						mintValue = -999999;
					} //end catch for converting to integer
					break;
				case "LNG":
					try
					{
						mlngValue = Convert.ToInt64(mstrValue);
					}
					catch
					{
						Debug.Write("");
						mlngValue = -999999;
					} //end catch for converting to long
					break;
				case "SHT":
					try
					{
						mshtValue = Convert.ToInt16(mstrValue);
					}
					catch
					{
						Debug.Write("");
						mshtValue = -9999;
					} //end catch for converting to short
					break;
				case "FLT":
					try
					{
						mfltValue = Convert.ToSingle(mstrValue);
					}
					catch
					{
						Debug.Write("");
						mfltValue = -1000000;
					}
					break;
				case "DBL":
					try
					{
						mdblValue = Convert.ToDouble(mstrValue);
					}
					catch
					{
						Debug.Write("");
						mdblValue = -999999.99;
					} //end catching error converting to double!
					break;
				case "DEC":
					try
					{
						mdecValue = Convert.ToDecimal(mstrValue);
					}
					catch
					{
						Debug.Write("");
						mdecValue = new decimal(99999999, 0, 0, true, 2);
					} //end catching error converting to decimal!
					break;
				// Convert.ToBoolean accepts only True or False, in any letter case; anything else,
				// such as 1, falls back to false.
				case "BLN":
					try
					{
						mblnValue = Convert.ToBoolean(mstrValue);
					}
					catch
					{
						Debug.Write("");
						mblnValue = false;
					} //end catching error converting to boolean!
					break;
				// An empty or unparsable date gives the current time rather than a fixed fallback.
				case "DTM":
					if (mstrValue.Equals(""))
						mdtmValue = DateTime.Now;
					else
					{
						try
						{
							mdtmValue = Convert.ToDateTime(mstrValue);
						}
						catch
						{
							mdtmValue = DateTime.Now;
							Debug.Write("\n\n!!error converting to datetime from: " + mstrKey + "!!\n\n");
						} //end if converting to chart date type
					} //end if converting from value returned
					break;
				// An unknown prefix still returns the raw text, but every typed field keeps its
				// fallback value.
				default:
					Debug.Write("\n\n!!undefined parameter type: " + mstrKey + "!!\n\n");
					break;
			} //end switch on parameter type
			return mstrValue;
		} //end GetValueFromKey()
	} //end class ParamStatic
} //end namespace AdoAction
