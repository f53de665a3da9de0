using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Constant;


namespace AdoAction
{
	/// <summary>
	/// Summary description for ShellCommand.
	/// </summary>
	public class ShellCommand
	{
		/// <summary>
		/// Run settings. CommandTimeOut is in milliseconds, and 0 means "not set yet";
		/// RunShellCommand resolves it and keeps the resolved value on this instance for later
		/// calls.
		/// </summary>
		private string strCommandLine = "";
		private string strSourceDirectory = "";
		private string strDestinationDirectory = "";
		private WindowStyleEnum wsWindowStyle = WindowStyleEnum.Hidden;
		private bool blnIsCmdExeCommand = false;
		private int intCommandTimeOut = 0;
		private int intRobocopyWaitSeconds = 0;
		private int intRobocopyRetries = 0;
		#region enums
		public enum WindowStyleEnum
		{
			Hidden,
			Maximized,
			Minimized,
			Normal
		} //end enum Window Style
		#endregion
		#region contructor
		public ShellCommand()
		{
		} //end constructor
		#endregion
		#region properties
		public string CommandLine
		{
			set {strCommandLine = value;}
			get{return strCommandLine;}
		} //end CommandLine property
		public string SourceDirectory
		{
			set {strSourceDirectory = value;}
			get{return strSourceDirectory;}
		} //end SourceDirectory property
		public string DestinationDirectory
		{
			set {strDestinationDirectory = value;}
			get{return strDestinationDirectory;}
		} //end DestinationDirectory property
		public WindowStyleEnum WindowStyle
		{
			set {wsWindowStyle = value;}
			get{return wsWindowStyle;}
		} //end WindowStyle property
		public bool IsCmdExeCommand
		{
			set {blnIsCmdExeCommand = value;}
			get{return blnIsCmdExeCommand;}
		} //end IsCmdExeCommand property
		public int CommandTimeOut
		{
			set {intCommandTimeOut = value;}
			get{return intCommandTimeOut;}
		} //end CommandTimeOut property
		public int RobocopyWaitSeconds
		{
			set {intRobocopyWaitSeconds = value;}
			get{return intRobocopyWaitSeconds;}
		} //end RobocopyWaitSeconds property
		public int RobocopyRetries
		{
			set {intRobocopyRetries = value;}
			get{return intRobocopyRetries;}
		} //end RobocopyRetries property
		#endregion
		/// <summary>
		/// Wraps the argument in double quotes. A trailing backslash is doubled so it is not read
		/// as escaping the closing quote, e.g. C:\data\ becomes "C:\data\\". Null is treated as
		/// empty and gives "".
		/// </summary>
		private static string QuoteArgument(string strArgument)
		{
			if (strArgument == null) strArgument = "";
			if (strArgument.EndsWith("\\")) strArgument += "\\";
			return "\"" + strArgument + "\"";
		} //end private static string QuoteArgument(string strArgument)
		/// <summary>
		/// Returns -1 when the source or destination is empty and -2 when the source directory is
		/// not on disk. Otherwise it returns RunShellCommand's result. /E copies subfolders
		/// including empty ones; with the default 0 values the switches are /W:0 /R:0.
		/// </summary>
		public int RunRobocopy()
		{
			long lngRetVal = 0;
			int returnValue = 0;
			if (strSourceDirectory == "")
			{
				FWriteLog FObjLog = new FWriteLog();
				lngRetVal = FObjLog.WriteLog("Problem in ShellCommand - no Robocopy source directory was issued! - process aborted - programming error!","");
				FObjLog = null;
				returnValue = -1;
				return returnValue;
			} //end if zero length command issued
			DirectoryInfo directoryInfo = new DirectoryInfo(strSourceDirectory);
			if(!directoryInfo.Exists)
			{
				FWriteLog FObjLog = new FWriteLog();
				lngRetVal = FObjLog.WriteLog("Problem in ShellCommand - Robocopy source directory does not exist! - process aborted - programming error!","");
				FObjLog = null;
				returnValue = -2;
				directoryInfo = null;
				return returnValue;
			} //end if directory dies not exist
			directoryInfo = null;
			if (strDestinationDirectory == "")
			{
				FWriteLog FObjLog = new FWriteLog();
				lngRetVal = FObjLog.WriteLog("Problem in ShellCommand - no Robocopy Destination directory was issued! - process aborted - programming error!","");
				FObjLog = null;
				returnValue = -1;
				return returnValue;
			} //end if zero length command issued
			// Forces the batch file path, because the built command line is not the path of a file
			// to run.
			blnIsCmdExeCommand = true;
			strCommandLine = "robocopy.exe " + QuoteArgument(SourceDirectory) + " " + QuoteArgument(DestinationDirectory) + " /E /W:" + RobocopyWaitSeconds.ToString() + " /R:" + RobocopyRetries.ToString();
			returnValue = RunShellCommand();
			return returnValue;
		} //end public int RunRobocopy()
		/// <summary>
		/// Returns -1 for an empty command line, -3 when the timeout is exceeded, and otherwise the
		/// process exit code, which may itself be any value including 0.
		/// </summary>
		public int RunShellCommand()
		{
			long lngRetVal = 0;
			int returnValue = 0;
			string strUseCommandFileName = "";
			if (strCommandLine.Equals(""))
			{
				FWriteLog FObjLog = new FWriteLog();
				lngRetVal = FObjLog.WriteLog("Problem in ShellCommand - no command was issued! - process aborted - programming error!","");
				FObjLog = null;
				returnValue = -1;
				return returnValue;
			} //end if zero length command issued
			// A command not flagged for cmd must be the path of an existing file. If it is not
			// found, the text is logged and then run through a temporary batch file instead of
			// stopping.
			if (!blnIsCmdExeCommand)
			{
				bool blnFileExists = false;
				try
				{
					blnFileExists = File.Exists(strCommandLine);
				}
				catch
				{
					FWriteLog FObjLog = new FWriteLog();
					lngRetVal = FObjLog.WriteLog("Problem in ShellCommand - trying to determine if command line file exists!: " + strCommandLine,"");
					blnFileExists = false;
				} //end catching error determining if file exists or not!
				if ( ! blnFileExists)
				{
					FWriteLog FObjLog = new FWriteLog();
					lngRetVal = FObjLog.WriteLog("Problem in ShellCommand - command referred to file which does not exist! - process aborted!: " + strCommandLine,"");
					FObjLog = null;
					blnIsCmdExeCommand = true;
				} //end if command line is trying to run a file that cannot be found
			} //end if not a command line exe command
			if (blnIsCmdExeCommand)
			{
				//will create a temp file to execute
				Random RandomGenerator = new Random();
				for (int i = 0; i < 100; i++)
				{
					//get a random number
					int intRandomVal = RandomGenerator.Next(8999) + 1000;
					strUseCommandFileName = "c:\\tmp" + intRandomVal.ToString() + ".bat";
					Debug.Write(strUseCommandFileName);
					if (! File.Exists(strUseCommandFileName))
					{
						break;
					} //end no file with this name was found - use this name!
				} //end looping through 100 search for file with not such file name
				//Now we have a unique file name to create a temporary comand file
				//create the file - add the Filecreated - now run the process - then
				//close the file
				if ( ! File.Exists(strUseCommandFileName))
				{
					FWriteLog FObjLog = new FWriteLog();
					// With a file name given, WriteLog writes the text as it is into that file, so
					// the batch file holds the command line as its only line. A name that is
					// already taken is not written.
					lngRetVal = FObjLog.WriteLog(strCommandLine,strUseCommandFileName);
					FObjLog = null;
				} //end if unused temp file name was found - write the command into it
			} //end if the exe is using the cmd.exe command
			// Timeout precedence: this instance, then Variables.ShellCommandTimeOut, then the
			// INT_SHELL_COMMAND_TIMEOUT parameter, then Constants.ShellCommandTimeOut, then 5000
			// ms. Only values above zero are taken from each source.
			if (intCommandTimeOut == 0)
			{
				int intTestVal = Variables.ShellCommandTimeOut;
				if (intTestVal > 0) intCommandTimeOut = intTestVal;
			} //end if try override time out in command line by windows variable class value
			if (intCommandTimeOut == 0)
			{
				int intTestVal = ParamStatic.GetIntValueFromKey("INT_SHELL_COMMAND_TIMEOUT");
				if (intTestVal > 0)
				{
					intCommandTimeOut = intTestVal;
					// The parameter value is cached in Variables, so later instances skip the
					// parameter lookup; the Constants value is not cached.
					Variables.ShellCommandTimeOut = intTestVal;
				} //end if positive parameter value found
			} //end if try override time out in command line by parameters class value
			if (intCommandTimeOut == 0)
			{
				int intTestVal = Constants.ShellCommandTimeOut;
				if (intTestVal > 0) intCommandTimeOut = intTestVal;
			} //end if try override time out in command line by constants class value
			if (intCommandTimeOut == 0)
			{
				intCommandTimeOut = 5000;
				Variables.ShellCommandTimeOut = intCommandTimeOut;
			} //end if zero timeout value passed - set to five seconds

			Process pProcess = new Process();
			if (! blnIsCmdExeCommand)
				pProcess.StartInfo.FileName = strCommandLine;
			else
				pProcess.StartInfo.FileName = strUseCommandFileName;
			switch (wsWindowStyle)
			{
				case WindowStyleEnum.Hidden:
					pProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
					break;
				case WindowStyleEnum.Maximized:
					pProcess.StartInfo.WindowStyle = ProcessWindowStyle.Maximized;
					break;
				case WindowStyleEnum.Minimized:
					pProcess.StartInfo.WindowStyle = ProcessWindowStyle.Minimized;
					break;
				case WindowStyleEnum.Normal:
					pProcess.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
					break;
				default:
					pProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
					break;
			} //end window style switch
			//Start the process, and wait for the comand timeout interval in 50ms steps
			pProcess.Start();
			// Integer division plus one, e.g. 5000 ms gives 101 waits of 50 ms (about 5050 ms),
			// and 120 ms gives 3 waits.
			int intloopterminator = intCommandTimeOut / 50 + 1;
			for(int i = 0; i < intloopterminator; i++)
			{
				pProcess.WaitForExit(50);
				if (pProcess.HasExited)
				{
					Thread.Sleep(5);
					break;
				} //end if the process has finished with 50 MS to spare
			} //end looping through in 50 ms increments until the timeout is exceeded
			//If the return is true, the process closed within the timeout window - if the return
			//is false then the process has exceeded the timeout window.  Unless I am using the CMD.exe
			//it is probably better to kill the process that errors out due to improper coding, etc.  If I am using
			//the Cmd.exe then this is riskier...
			if (! pProcess.HasExited)
			{
				// On timeout it first asks the main window to close, then kills the process if it
				// is still running. It returns -3 either way and never reads ExitCode, which is
				// only valid after exit.
				FWriteLog FObjLog = new FWriteLog();
				lngRetVal = FObjLog.WriteLog("Problem in ShellCommand - process exceeded command timeout-about to try to close process!: " + strCommandLine + " -timeout: " + intCommandTimeOut.ToString(),"");
				try
				{
					pProcess.CloseMainWindow();
				}
				catch
				{
					lngRetVal = FObjLog.WriteLog("Problem in ShellCommand - problem closing Main Window","");
				} //end catching closing main window
				try
				{
					if (! pProcess.HasExited) pProcess.Kill();
					pProcess.Close();
				}
				catch
				{
					lngRetVal = FObjLog.WriteLog("Problem in ShellCommand-problem closing Process-will now kill process","");
					try
					{
						pProcess.Kill();
					}
					catch
					{
						lngRetVal = FObjLog.WriteLog("Problem in ShellCommand-problem killing Process","");
					} //add ability to kill the the offending process
				} //end catching error while closing process
				FObjLog = null;
				returnValue = -3;
			} //end if the program has not exited and it had 50 ms per loop to wait - this means that the timeout has been exceeded on the process
			else
			{
				//The process ended correctly, I will now get the exit code set up the return
				//value and return it to the calling process
				int intExitCode = 0;
				// Reached only when HasExited is true, so reading ExitCode cannot fail for a still
				// running process.
				intExitCode = pProcess.ExitCode;
				if (intExitCode != 0)
				{
					FWriteLog FObjLog = new FWriteLog();
					lngRetVal = FObjLog.WriteLog("Problem in ShellCommand - exit code not zero!: " + intExitCode.ToString(),"");
					FObjLog = null;
				} //end if the exit code is not zero - problem!
				returnValue = intExitCode;
			} //end if process exits normally and need to get exit code
			// The batch file is removed only after the process has ended or been killed, so it
			// exists for the whole run.
			if (blnIsCmdExeCommand && File.Exists(strUseCommandFileName))
			{
				//delete the temporary batch file
				try
				{
					File.Delete(strUseCommandFileName);
				}
				catch
				{
					FWriteLog FObjLog = new FWriteLog();
					lngRetVal = FObjLog.WriteLog("Problem in ShellCommand - could not delete temporary batch file: " + strUseCommandFileName,"");
					FObjLog = null;
				} //end catching error trying to delete batch file
			} //end if this is a command exe process which wrote a temporary command file
			//try and force garbage collection!!!
			try
			{
				pProcess = null;
			}
			catch
			{
				FWriteLog FObjLog = new FWriteLog();
				lngRetVal = FObjLog.WriteLog("Problem in ShellCommand setting process to null","");
				FObjLog = null;
			}
			return returnValue;
		} //end public int RunShellCommand()
	} //end class ShellCommand
} //end namespace AdoAction
