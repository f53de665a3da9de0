using System;
using System.Data;
using AdoAction;

namespace AdoActionExample
{
	/// <summary>
	/// Example: reads the parameters, copies example.txt of a folder and replaces a word in the copy,
	/// writes a log line and runs a program, printing each result.
	/// </summary>
	public class Program
	{
		public static int Main(string[] args)
		{
			if (args.Length != 1)
			{
				Console.WriteLine("usage: mono AdoActionExample.exe <folder holding example.txt>");
				return 1;
			} //end if no folder given
			AdoActions AdoObjActions = new AdoActions();
			AdoObjActions.SqlString = "PParameters_Select";
			AdoObjActions.CommandTypeIsStoredProcedure = true;
			DataView dvParameters = AdoObjActions.SelectDataView();
			if (dvParameters == null)
				Console.WriteLine("PParameters_Select failed: " + AdoObjActions.ErrorMessage);
			else
				foreach (DataRowView drvRecord in dvParameters)
					Console.WriteLine("parameter " + drvRecord[0] + " = " + drvRecord[1]);
			Console.WriteLine("INT_SHELL_COMMAND_TIMEOUT: " + ParamStatic.GetIntValueFromKey("INT_SHELL_COMMAND_TIMEOUT"));

			FileStuff FSObjFile = new FileStuff();
			FSObjFile.DirectorySource = args[0];
			FSObjFile.ShortFileSource = "example.txt";
			FSObjFile.DirectoryTarget = args[0];
			FSObjFile.ShortFileTarget = "example.copy.txt";
			Console.WriteLine("CopyFileDeleteYes to " + FSObjFile.ShortFileTarget + ": " + FSObjFile.CopyFileDeleteYes());

			TextFile TFObjText = new TextFile();
			TFObjText.FileName = FSObjFile.FileTarget;
			TFObjText.String11 = "Hello";
			TFObjText.String12 = "Goodbye";
			int intRetVal = TFObjText.ReplaceWriteFullText();
			Console.WriteLine("ReplaceWriteFullText Hello -> Goodbye: " + intRetVal);
			if (intRetVal == 0 && TFObjText.GetFullText() == 0)
				Console.WriteLine("copy now reads: " + TFObjText.FullText);

			FWriteLog FObjLog = new FWriteLog();
			Console.WriteLine("WriteLog to ErrorLog.txt in the current directory: " + FObjLog.WriteLog("AdoActionExample ran on " + args[0]));

			ShellCommand SCObjShell = new ShellCommand();
			SCObjShell.CommandLine = "/bin/date";
			Console.WriteLine("RunShellCommand " + SCObjShell.CommandLine + " exit code: " + SCObjShell.RunShellCommand());
			return 0;
		} //end Main
	} //end class Program
} //end namespace AdoActionExample
