/*
 * Holds process-wide settings in static fields that any code can read or change; ShellCommand
 * reads its timeout here.
 */
namespace AdoAction
{
    /// <summary>
	/// Summary description for Variables.
	/// </summary>
	public class Variables
	{
		/// <summary>
		/// Private so that the class is used only through its static properties.
		/// </summary>
		private Variables()
		{
		} //end constructor
		private static string strConnectionString = "";
		/// <summary>
		/// Zero means no timeout is stored; RunShellCommand then tries the
		/// INT_SHELL_COMMAND_TIMEOUT parameter, then Constants, then 5000, and stores the parameter
		/// value or the 5000 default here.
		/// </summary>
		private static int intShellCommandTimeOut = 0;
		private static int intErrTrapStackCount = 0;
		private static Constant.Constants.DataBaseTypeEnum dbtDataBaseType = Constant.Constants.DataBaseTypeEnum.SqlClient;
		private static string strWebErrorTrapFileName = "";
		#region properties
		public static string ConnectionString
		{
			set{strConnectionString = value;}
			get{return strConnectionString;}
		} //end ConnectionString
		public static int ShellCommandTimeOut
		{
			set{intShellCommandTimeOut = value;}
			get{return intShellCommandTimeOut;}
		} //end ShellCommandTimeOut
		public static int ErrTrapStackCount
		{
			set{intErrTrapStackCount = value;}
			get{return intErrTrapStackCount;}
		} //end ErrTrapStackCount
		public static Constant.Constants.DataBaseTypeEnum DataBaseType
		{
			set{dbtDataBaseType = value;}
			get{return dbtDataBaseType;}
		} //end DataBaseType
		public static string WebErrorTrapFileName
		{
			set{strWebErrorTrapFileName = value;}
			get{return strWebErrorTrapFileName;}
		} //end WebErrorTrapFileName
		#endregion
	} //end class Variables
} //end namespace AdoAction
