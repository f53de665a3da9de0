using System;
using System.Data;
using System.Data.Common;
using Constant;

namespace AdoAction
{
	/// <summary>
	/// Runs SQL through the .NET data provider of DataBaseType.
	/// </summary>
	public class AdoActions
	{
		#region declarations
		private string mstrSqlString = "";
		private bool mblnCommandTypeIsStoredProcedure = false;
		private Constants.DataBaseTypeEnum mdbtDataBaseType = Constants.DataBaseTypeEnum.SqlClient;
		private string mstrConnectionString = "";
		private int mintMaxRows = 0;
		private bool mblnDontLogErrorToDataBase = false;
		private string mstrErrorMessage = "";
		#endregion
		#region constructor
		/// <summary>
		/// The first instance copies the connection string and provider from Constants into the
		/// shared Variables. Later instances take whatever Variables holds, so a connection set
		/// there applies to every new instance.
		/// </summary>
		public AdoActions()
		{
			if (Variables.ConnectionString.Equals(""))
			{
				Variables.ConnectionString = Constants.ConnectionString;
				Variables.DataBaseType = Constants.DataBaseType;
			} //end if no connection set yet - take the settings
			mstrConnectionString = Variables.ConnectionString;
			mdbtDataBaseType = Variables.DataBaseType;
		} //end constructor
		#endregion
		#region properties
		public string SqlString
		{
			set {mstrSqlString = value;}
			get {return mstrSqlString;}
		} //end SqlString property
		public bool CommandTypeIsStoredProcedure
		{
			set {mblnCommandTypeIsStoredProcedure = value;}
			get {return mblnCommandTypeIsStoredProcedure;}
		} //end CommandTypeIsStoredProcedure property
		public Constants.DataBaseTypeEnum DataBaseType
		{
			set {mdbtDataBaseType = value;}
			get {return mdbtDataBaseType;}
		} //end DataBaseType property
		public string ConnectionString
		{
			set {mstrConnectionString = value;}
			get {return mstrConnectionString;}
		} //end ConnectionString property
		public int MaxRows
		{
			set {mintMaxRows = value;}
			get {return mintMaxRows;}
		} //end MaxRows property
		public bool DontLogErrorToDataBase
		{
			set {mblnDontLogErrorToDataBase = value;}
			get {return mblnDontLogErrorToDataBase;}
		} //end DontLogErrorToDataBase property
		public string ErrorMessage
		{
			get {return mstrErrorMessage;}
		} //end ErrorMessage property
		#endregion
		#region methods
		public DataView SelectDataView(Constants.DataBaseTypeEnum dbtDataBaseType, string strConnectionString, string strSqlString)
		{
			// These arguments overwrite the instance settings, so later parameterless calls reuse
			// them.
			mdbtDataBaseType = dbtDataBaseType;
			mstrConnectionString = strConnectionString;
			mstrSqlString = strSqlString;
			return SelectDataView();
		} //end public DataView SelectDataView(...)
		public DataView SelectDataView()
		{
			DbConnection DbObjConnection = null;
			mstrErrorMessage = "";
			try
			{
				// The enum name completes the provider's invariant name: SqlClient gives
				// "System.Data.SqlClient" and Odbc gives "System.Data.Odbc". A member whose name
				// matches no registered provider throws here, and the call returns null.
				DbProviderFactory DbObjFactory = DbProviderFactories.GetFactory("System.Data." + mdbtDataBaseType.ToString());
				DbObjConnection = DbObjFactory.CreateConnection();
				DbObjConnection.ConnectionString = mstrConnectionString;
				DbCommand DbObjCommand = DbObjConnection.CreateCommand();
				DbObjCommand.CommandText = mstrSqlString;
				if (mblnCommandTypeIsStoredProcedure)
				{
					DbObjCommand.CommandType = CommandType.StoredProcedure;
					// ODBC runs procedures through the call escape, so "GetOrders" is sent as
					// "{call GetOrders}".
					if (mdbtDataBaseType == Constants.DataBaseTypeEnum.Odbc)
						DbObjCommand.CommandText = "{call " + mstrSqlString + "}";
				} //end if stored procedure
				DbDataAdapter DbObjAdapter = DbObjFactory.CreateDataAdapter();
				DbObjAdapter.SelectCommand = DbObjCommand;
				DataTable dtTable = new DataTable();
				// MaxRows 0 reads all rows. Fill opens and closes the connection itself.
				DbObjAdapter.Fill(0, mintMaxRows, dtTable);
				return dtTable.DefaultView;
			}
			catch(Exception ex)
			{
				// Any failure yields null with the message in ErrorMessage. Because of the reset
				// above, ErrorMessage is empty after a success.
				mstrErrorMessage = ex.Message;
				ErrorTrapping ETObjErrorTrap = new ErrorTrapping();
				int ret = ETObjErrorTrap.LogError(ex,mblnDontLogErrorToDataBase);
				ETObjErrorTrap = null;
				return null;
			} //end overall error catch
			finally
			{
				// Null when the factory or connection could not be created.
				if (DbObjConnection != null) DbObjConnection.Close();
			} //end close the connection either way
		} //end public DataView SelectDataView()
		#endregion
	} //end class AdoActions
} //end namespace AdoAction
