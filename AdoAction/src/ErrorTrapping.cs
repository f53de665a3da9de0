using System;

namespace AdoAction
{
	/// <summary>
	/// Writes trapped exceptions to the error log.
	/// </summary>
	public class ErrorTrapping
	{
		#region constructor
		public ErrorTrapping()
		{
		} //end constructor
		#endregion
		#region methods
		public int LogError(Exception ex)
		{
			return LogError(ex,false);
		} //end public int LogError(Exception ex)
		/// <summary>
		/// Writes type, message and stack trace as one entry to the default log. Returns the
		/// WriteLog code: 0 when written, -1, -2 or -3 on failure.
		/// </summary>
		public int LogError(Exception ex, bool blnDontLogToDataBase)
		{
			//the project has no error table: blnDontLogToDataBase is the callers' and changes nothing here
			FWriteLog FObjLog = new FWriteLog();
			long lngRetVal = FObjLog.WriteLog(ex.GetType().ToString() + ": " + ex.Message + " " + ex.StackTrace);
			FObjLog = null;
			return (int)lngRetVal;
		} //end public int LogError(Exception ex, bool blnDontLogToDataBase)
		#endregion
	} //end class ErrorTrapping
} //end namespace AdoAction
