/*
 * Covers ShellCommand, which runs a program and returns its exit code or a negative failure code,
 * and IndexingServer, which builds a search query from its criteria. Shell tests run small scripts
 * written into the temporary folder. Search tests catch the query text through a listener that is
 * added to the process-wide Debug listeners and removed on dispose.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace AdoAction.Tests
{
	public class ShellCommandTests : TempFolderTest
	{
		public ShellCommandTests()
		{
			TestParameters.Insert();
		} //end constructor

		private string Script(string strBody)
		{
			string strScript = InFolder("script.sh");
			File.WriteAllText(strScript, "#!/bin/sh\n" + strBody + "\n");
			// The script gets execute permission before it is started, and the wait makes sure
			// chmod has finished.
			Process.Start("chmod", "+x " + strScript).WaitForExit();
			return strScript;
		} //end Script

		[Fact]
		public void ExitCodeIsReturned()
		{
			ShellCommand SCObjShell = new ShellCommand();
			SCObjShell.CommandLine = Script("exit 3");
			SCObjShell.CommandTimeOut = 5000;
			Assert.Equal(3, SCObjShell.RunShellCommand());
		}

		[Fact]
		public void RunningPastTheTimeOutGivesMinusThree()
		{
			ShellCommand SCObjShell = new ShellCommand();
			// The script ignores TERM. The absent finished file after the 1.5-second wait
			// therefore shows that the timed-out process was stopped by other means, not left to
			// finish its one-second sleep.
			SCObjShell.CommandLine = Script("trap '' TERM; sleep 1; touch " + InFolder("finished"));
			SCObjShell.CommandTimeOut = 200;
			Assert.Equal(-3, SCObjShell.RunShellCommand());
			Assert.Contains("process exceeded command timeout", ErrorLogText());
			System.Threading.Thread.Sleep(1500);
			Assert.False(File.Exists(InFolder("finished")));
		}

		[Fact]
		public void TimeOutComesFromTheParameterTable()
		{
			// Zeroing the static timeout makes RunShellCommand load INT_SHELL_COMMAND_TIMEOUT,
			// 6000 in the table, into both the command and Variables.
			Variables.ShellCommandTimeOut = 0;
			ShellCommand SCObjShell = new ShellCommand();
			SCObjShell.CommandLine = Script("exit 0");
			Assert.Equal(0, SCObjShell.RunShellCommand());
			Assert.Equal(6000, SCObjShell.CommandTimeOut);
			Assert.Equal(6000, Variables.ShellCommandTimeOut);
		}

		[Fact]
		public void NoCommandAndRobocopyChecks()
		{
			ShellCommand SCObjShell = new ShellCommand();
			// -1 marks no command or no directory, and -2 a source that does not exist. The
			// missing destination is checked after the source and is logged.
			Assert.Equal(-1, SCObjShell.RunShellCommand());
			Assert.Equal(-1, SCObjShell.RunRobocopy());
			SCObjShell.SourceDirectory = InFolder("missing");
			Assert.Equal(-2, SCObjShell.RunRobocopy());
			SCObjShell.SourceDirectory = mstrFolder;
			Assert.Equal(-1, SCObjShell.RunRobocopy());
			Assert.Contains("no Robocopy Destination directory was issued!", ErrorLogText());
		}
	} //end class ShellCommandTests

	public class IndexingServerTests : TempFolderTest
	{
		private const string mstrFieldList = "SELECT Path,DocTitle, filename, docauthor, docsubject, doccomments, doccategory, dockeywords, Characterization,docRevNumber ";
		private readonly ListListener mlstListener = new ListListener();

		private class ListListener : TraceListener
		{
			public readonly List<string> Written = new List<string>();
			public override void Write(string strMessage) { Written.Add(strMessage); }
			public override void WriteLine(string strMessage) { Written.Add(strMessage); }
		} //end class ListListener

		public IndexingServerTests()
		{
			// Debug calls compile only with the DEBUG symbol defined, so these assertions need
			// such a build.
			Debug.Listeners.Add(mlstListener);
		} //end constructor

		public override void Dispose()
		{
			Debug.Listeners.Remove(mlstListener);
			base.Dispose();
		} //end Dispose

		[Fact]
		public void SearchWritesItsQueryAndDropsReservedWords()
		{
			IndexingServer ISObjSearch = new IndexingServer();
			ISObjSearch.Scope = @"C:\Docs";
			ISObjSearch.DocTitle = "Annual Report";
			ISObjSearch.ContentsSearch = "the history of Rome";
			Assert.Null(ISObjSearch.ProcessSearchDataView());
			Assert.Null(ISObjSearch.ProcessSearchDataView());
			Assert.Equal(-1, ISObjSearch.NrMatches);
			// Both calls return null with NrMatches -1, yet each writes its query once. Title
			// words become lowercase FREETEXT terms joined by AND, the and of are dropped from the
			// contents, and the scope gets double quotes and doubled backslashes.
			Assert.Equal(2, mlstListener.Written.FindAll(strWritten => strWritten == mstrFieldList + @" FROM SCOPE('""C:\\Docs""') WHERE  (  FREETEXT(docTitle,'annual') AND FREETEXT(docTitle,'report')  )  AND (  CONTAINS(' ""history"" AND ""rome"" ') ) ").Count);
		}

		[Fact]
		public void NoCriteriaGivesMinusThree()
		{
			IndexingServer ISObjSearch = new IndexingServer();
			ISObjSearch.Scope = @"C:\Docs";
			Assert.Null(ISObjSearch.ProcessSearchDataView());
			Assert.Equal(-3, ISObjSearch.NrMatches);
			// A contents search made only of reserved words, even one in single quotes, still
			// counts as no criterion.
			ISObjSearch.ContentsSearch = "the 'of'";
			Assert.Null(ISObjSearch.ProcessSearchDataView());
			Assert.Equal(-3, ISObjSearch.NrMatches);
		}

		[Fact]
		public void DelimitedStringIsEmptyWithoutOleDb()
		{
			IndexingServer ISObjSearch = new IndexingServer();
			ISObjSearch.FreeFormSearch = "CONTAINS('rome')";
			// FreeFormSearch follows WHERE as given, and an unset Scope gives an empty SCOPE().
			Assert.Equal("", ISObjSearch.ProcessSearchDelimitedString());
			Assert.Equal(-1, ISObjSearch.NrMatches);
			Assert.Contains(mstrFieldList + " FROM SCOPE() WHERE CONTAINS('rome')", mlstListener.Written);
		}
	} //end class IndexingServerTests
} //end namespace AdoAction.Tests
