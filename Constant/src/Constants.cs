/*
 * Holds the program's database and runtime settings as private compile-time constants and exposes
 * each through a read-only static property, so callers read settings without ever creating an
 * instance. Nested enums name the data access paths, the OLE DB back ends, the authentication
 * modes and a few private choices, and the constants typed by those enums pick the active option.
 * No getter checks, combines or converts anything: each returns its constant unchanged.
 */
namespace Constant
{
    /// <summary>
    /// The const fields are private and callers reach them only through properties. Because of
    /// that, editing a value means rebuilding this assembly only, since no other assembly gets the
    /// literal copied into it.
    /// </summary>
    public class Constants
    {
        //--Application Wide Settings-------------------------
        private const int intDebugging = 5;
        //----------------------------------------------------
        //--Server Settings-----------------------------------
        private const int intConnectionLifeTime = 0; //minutes
        private const int intConnectTimeOut = 5;     //seconds
        private const bool blnDataEncrypted = false;
        private const int intShellCommandTimeOut = 6000; //milliseconds
        //----------------------------------------------------

        //--Credentials--------------------------------------
        private const string strPassWord = "";
        /// <summary>
        /// ServerName, UserName, DataBaseName and PassWord are exposed separately from
        /// ConnectionString. Nothing here builds the connection string from them, so editing these
        /// leaves ConnectionString unchanged.
        /// </summary>
        private const string strServerName = @"dbhost.example";
        private const string strUserName = "sample user"; 
        private const string strDataBaseName = "NorthWind";
        //---------------------------------------------------

        //Full Connection String
        private const string strConnectionString = @"dsn=CS_ACCESS;UID=admin;pwd=<password>";


        //--Connection Method Settings-------------------------
        private const DataBaseTypeEnum dbtDataBaseType = DataBaseTypeEnum.Odbc;

        //-------------------------
        //ODBC settings
        private const string strOdbcDsnName = "";
        private const string strOdbcFileDsnName = @"";
        private const string strOdbcDriverName = "";
        private const string strOdbcNetworkAddress = "";

        //-------------------------
        //OLE DB Settings
        //We use Jet Engine for Access, and DBProvider for Oracle / SQL Server

        private const string strOleDbProviderName = "";
          
        private const string strOleDbUdlFileName = "";

        //NOTE: the DBMS MUST be "Access", "SqlServer", or "Oracle", or this code will not compile!
        private const OleDbTypeEnum odtOleDbType = OleDbTypeEnum.Access;

        //Connection Mode------------
        //For SQLClient AND Oledb
        private const ConnectionModeEnum cmConnectionMode = ConnectionModeEnum.TrustedConnection;   //Trusted 

        //For .NET Framework Data ProviderS only (SqlClient and Oledb, not Odbc)
        public enum ConnectionModeEnum
        {
            /// <summary>
            /// TrustedConnection is the first member and so has the value 0. That makes it what
            /// default(ConnectionModeEnum) and any unassigned field of this type hold.
            /// </summary>
            TrustedConnection,       //Windows Authenticaion Trusted Connection=Yes
            MixedAuthentication      //Usernmame Password in the Connection String
        }
        //------------------------------

        //----------------------------------------------------

        //Web setting
        private const string strWebErrorTrapFileName = "";

        //=======================================================
        private Constants()
        {
            //Cannot be instantiated
        }


        public static string WebErrorTrapFileName
        {
            get
            {
                return strWebErrorTrapFileName;
            }
        }

        /// <summary>
        /// The value is in milliseconds, so 6000 means six seconds. ConnectTimeOut, by contrast, is
        /// counted in whole seconds, so mixing the two needs a factor of 1000.
        /// </summary>
        public static int ShellCommandTimeOut
        {
            get
            {
                return intShellCommandTimeOut;
            }
        }
        //==============================================================
        public static string OleDbProviderName
        {
            get
            {
                return strOleDbProviderName;
            }
        }

        //==========================================
        public static string OleDbUdlFileName
        {
            get
            {
                return strOleDbUdlFileName;
            }
        }

        public static string OdbcDsnName
        {
            get
            {
                return strOdbcDsnName;
            }
        }

        public static string OdbcFileDsnName
        {
            get
            {
                return strOdbcFileDsnName;
            }
        }

        public static string OdbcDriverName
        {
            get
            {
                return strOdbcDriverName;
            }
        }

        public static string OdbcNetworkAddress
        {
            get
            {
                return strOdbcNetworkAddress;
            }
        }

        //===============================
        public enum OleDbTypeEnum
        {
            /// <summary>
            /// The explicit numbers keep each member's integer value fixed even if members are
            /// reordered. NotApplicable = 0 is also the default value of this enum type.
            /// </summary>
            NotApplicable = 0,
            Access = 1,
            SqlServer = 2,
            Oracle = 3
        }

        //===============================
        public static OleDbTypeEnum OleDbType
        {
            // OleDbType is reported whatever DataBaseType says. With DataBaseType set to Odbc,
            // this still returns Access.
            get
            {
                return odtOleDbType;
            }
        }

        //============================================================
        public enum DataBaseTypeEnum
        {
            /// <summary>
            /// These members take implicit values: SqlClient = 0, OleDb = 1, Odbc = 2 and
            /// OracleClient = 3. Inserting a new member before the end shifts every later number.
            /// </summary>
            SqlClient,
        	OleDb,
        	Odbc,
        	OracleClient
            
        }

        //============================================================
        //----Public Properties to retrieve user settings-------------
        //=========================================
        public static DataBaseTypeEnum DataBaseType
        {
            get
            {
                return dbtDataBaseType;
            }
        }
        //==========================================
        public static ConnectionModeEnum ConnectionMode
        {
            // Like OleDbType, this is returned regardless of DataBaseType. With Odbc selected, it
            // still reports TrustedConnection.
            get
            {
                return cmConnectionMode;
            }
        }

        //==================================
        public static string ConnectionString
        {
            // The string is returned verbatim. Neither the separate credential properties nor the
            // timeout values are merged into it.
            get
            {
                return strConnectionString;
            }
        }

        //====================================
        private enum OdbcConnectionTypeEnum
        {
            /// <summary>
            /// This enum is private, so only code inside this class can use it. Its implicit values
            /// run from NotApplicable = 0 to ConnectionString = 3.
            /// </summary>
            NotApplicable,
            Dsn,
            FileDsn,
            ConnectionString
        }

        //=======================================        
        private enum OleDbConnectionMethodEnum
        {
            /// <summary>
            /// This enum is also private, with implicit values NotApplicable = 0, UdlFile = 1 and
            /// ConnectionString = 2.
            /// </summary>
            NotApplicable,
            UdlFile,
            ConnectionString
        }

        //=======================================
        public static string DataBaseName
        {
            get
            {
                return strDataBaseName;
            }
        }

        public static string UserName
        {
            get
            {
                return strUserName;
            }
        }

        public static string ServerName
        {
            get
            {
                return strServerName;
            }
        }

        public static string PassWord
        {
            get
            {
                return strPassWord;
            }
        }


        public static bool DataEncrypted
        {
            get
            {
                return blnDataEncrypted;
            }
        }

        /// <summary>
        /// ConnectTimeOut is in seconds while ConnectionLifeTime is in minutes. A caller comparing
        /// them must convert first: here that is 5 seconds against 0 minutes.
        /// </summary>
        public static int ConnectTimeOut
        {
            get
            {
                return intConnectTimeOut;
            }
        }

        public static int ConnectionLifeTime
        {
            get
            {
                return intConnectionLifeTime;
            }
        }
        //=================================

        public static int Debugging
        {
            get
            {
                return intDebugging;
            }
        }

        //================
        //scalar output
        private enum ScalarOutputEnum
        {
            /// <summary>
            /// This enum is private, with implicit values String = 0, Long = 1 and Double = 2, so
            /// String is its default value.
            /// </summary>
            String,
            Long,
            Double
        }
        //======================================


    }//class
}//namespace
