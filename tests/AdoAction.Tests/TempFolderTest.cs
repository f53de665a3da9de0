using System;
using System.IO;
using Xunit;

//the library keeps static state (Variables, ParamStatic) and writes to the current directory
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AdoAction.Tests
{
	/// <summary>
	/// Each test runs in a fresh temporary folder, which is also the current directory (ErrorLog.txt lands there).
	/// </summary>
	public abstract class TempFolderTest : IDisposable
	{
		/// <summary>
		/// The GUID suffix gives each test its own folder, so leftovers from one test never reach
		/// another.
		/// </summary>
		protected readonly string mstrFolder = Path.Combine(Path.GetTempPath(), "AdoActionTest" + Guid.NewGuid().ToString("N"));
		/// <summary>
		/// Field initializers run before the constructor body, so this holds the directory from
		/// before the change.
		/// </summary>
		private readonly string mstrOldDirectory = Environment.CurrentDirectory;

		protected TempFolderTest()
		{
			Directory.CreateDirectory(mstrFolder);
			Environment.CurrentDirectory = mstrFolder;
		} //end constructor

		protected string InFolder(string strName)
		{
			return Path.Combine(mstrFolder, strName);
		} //end InFolder

		protected string ErrorLogText()
		{
			string strLog = InFolder("ErrorLog.txt");
			return File.Exists(strLog) ? File.ReadAllText(strLog) : "";
		} //end ErrorLogText

		public virtual void Dispose()
		{
			// The old directory is restored before the delete, since removing the current
			// directory can fail on Windows.
			Environment.CurrentDirectory = mstrOldDirectory;
			Directory.Delete(mstrFolder, true);
		} //end Dispose
	} //end class TempFolderTest
} //end namespace AdoAction.Tests
