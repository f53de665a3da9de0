/*
 * Exercises FWriteLog, FileStuff and TextFile on files inside each test's temporary folder. Every
 * test checks the integer codes they return, 0 on success and negative on failure, and what they
 * leave on disk or write to ErrorLog.txt. FileStuff takes paths either whole or as a directory
 * plus a short name that it joins into FileTarget. TextFile keeps its text in FullText and applies
 * each numbered String pair as a search and its replacement.
 */
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace AdoAction.Tests
{
	public class FWriteLogTests : TempFolderTest
	{
		[Fact]
		public void DefaultLogHasDateInFront()
		{
			FWriteLog FObjLog = new FWriteLog();
			Assert.Equal(0, FObjLog.WriteLog("default log line"));
			// The default log line is a timestamp to the second, a hyphen, then the message; \r?
			// lets the pattern match CRLF line ends too.
			Assert.Matches(new Regex(@"^\d{4}-\d\d-\d\dT\d\d:\d\d:\d\d-default log line\r?$", RegexOptions.Multiline), ErrorLogText());
		}

		[Fact]
		public void NamedLogIsWrittenAsItIsInANewFolder()
		{
			// The logs folder does not exist yet, so the call must create it. A named log gets the
			// message alone, without a timestamp, and the second call appends a line.
			string strLog = InFolder(Path.Combine("logs", "named.txt"));
			FWriteLog FObjLog = new FWriteLog();
			Assert.Equal(0, FObjLog.WriteLog("named log line", strLog));
			Assert.Equal(0, FObjLog.WriteLog("second line", strLog));
			Assert.Equal(new[] { "named log line", "second line" }, File.ReadAllLines(strLog));
		}
	} //end class FWriteLogTests

	public class FileStuffTests : TempFolderTest
	{
		private FileStuff NewFileStuff(string strSource, string strTarget)
		{
			FileStuff FSObjFile = new FileStuff();
			FSObjFile.FileSource = InFolder(strSource);
			FSObjFile.FileTarget = InFolder(strTarget);
			return FSObjFile;
		} //end NewFileStuff

		[Fact]
		public void CopyWithAndWithoutOverwrite()
		{
			File.WriteAllText(InFolder("a.txt"), "first");
			// The new folder is created for the target. Once the target exists, CopyFileDeleteNo
			// refuses with -8 and keeps the old text, while CopyFileDeleteYes overwrites it; the
			// source stays in place.
			Assert.Equal(0, NewFileStuff("a.txt", Path.Combine("new", "b.txt")).CopyFileDeleteNo());
			Assert.Equal("first", File.ReadAllText(InFolder(Path.Combine("new", "b.txt"))));
			File.WriteAllText(InFolder("a.txt"), "second");
			Assert.Equal(-8, NewFileStuff("a.txt", Path.Combine("new", "b.txt")).CopyFileDeleteNo());
			Assert.Equal(0, NewFileStuff("a.txt", Path.Combine("new", "b.txt")).CopyFileDeleteYes());
			Assert.Equal("second", File.ReadAllText(InFolder(Path.Combine("new", "b.txt"))));
			Assert.True(File.Exists(InFolder("a.txt")));
		}

		[Fact]
		public void MoveWithAndWithoutOverwrite()
		{
			File.WriteAllText(InFolder("a.txt"), "first");
			// Moving removes the source, and the same -8 guards an existing target unless the
			// DeleteYes variant is used.
			Assert.Equal(0, NewFileStuff("a.txt", Path.Combine("new", "b.txt")).MoveRenameFileDeleteNo());
			Assert.False(File.Exists(InFolder("a.txt")));
			File.WriteAllText(InFolder("a.txt"), "second");
			Assert.Equal(-8, NewFileStuff("a.txt", Path.Combine("new", "b.txt")).MoveRenameFileDeleteNo());
			Assert.Equal(0, NewFileStuff("a.txt", Path.Combine("new", "b.txt")).MoveRenameFileDeleteYes());
			Assert.False(File.Exists(InFolder("a.txt")));
			Assert.Equal("second", File.ReadAllText(InFolder(Path.Combine("new", "b.txt"))));
		}

		[Fact]
		public void MissingSourceOrNoTarget()
		{
			// A missing source gives -3. With no target at all the result is -1, even though the
			// source is missing too, so the target check comes first and is logged with the
			// method's name.
			Assert.Equal(-3, NewFileStuff("missing.txt", "b.txt").CopyFileDeleteYes());
			Assert.Equal(-3, NewFileStuff("missing.txt", "b.txt").MoveRenameFileDeleteNo());
			FileStuff FSObjFile = new FileStuff();
			FSObjFile.FileSource = InFolder("missing.txt");
			Assert.Equal(-1, FSObjFile.CopyFileDeleteNo());
			Assert.Contains("CopyFileDeleteNo used with no target FileName specified!", ErrorLogText());
		}

		[Fact]
		public void DirectoriesMadeMovedFoundAndDeleted()
		{
			FileStuff FSObjFile = new FileStuff();
			// CheckCreateDirectory builds both nested levels in one call.
			FSObjFile.DirectoryTarget = InFolder(Path.Combine("one", "two"));
			Assert.Equal(0, FSObjFile.CheckCreateDirectory());
			Assert.True(Directory.Exists(InFolder(Path.Combine("one", "two"))));

			FSObjFile = new FileStuff();
			FSObjFile.DirectoryTarget = InFolder("pre");
			FSObjFile.ShortFileTarget = "p.txt";
			// PreDelFileCreateDirectory makes the target folder, and on a later call deletes a
			// file already at FileTarget, the join of DirectoryTarget and ShortFileTarget.
			Assert.Equal(0, FSObjFile.PreDelFileCreateDirectory());
			Assert.True(Directory.Exists(InFolder("pre")));
			File.WriteAllText(FSObjFile.FileTarget, "x");
			Assert.Equal(0, FSObjFile.PreDelFileCreateDirectory());
			Assert.False(File.Exists(FSObjFile.FileTarget));
			File.WriteAllText(FSObjFile.FileTarget, "x");
			// The immutable attribute makes the file undeletable so the -2 path runs. The finally
			// clears it again, or the recursive delete in Dispose would fail.
			System.Diagnostics.Process.Start("chattr", "+i " + FSObjFile.FileTarget).WaitForExit();
			try
			{
				Assert.Equal(-2, FSObjFile.PreDelFileCreateDirectory());
			}
			finally
			{
				System.Diagnostics.Process.Start("chattr", "-i " + FSObjFile.FileTarget).WaitForExit();
			} //end undeletable target file

			Directory.CreateDirectory(InFolder("three"));
			FSObjFile = new FileStuff();
			FSObjFile.DirectorySource = InFolder("one");
			FSObjFile.DirectoryTarget = InFolder("three");
			// Moving onto an existing folder gives -9 unless DeleteYes replaces it. DirectoryExist
			// then reports on the target, since the source one is already gone.
			Assert.Equal(-9, FSObjFile.MoveRenameDirectoryDeleteNo());
			Assert.Equal(0, FSObjFile.MoveRenameDirectoryDeleteYes());
			Assert.Equal(0, FSObjFile.DirectoryExist());
			Assert.True(FSObjFile.DirectoryExists);
			Assert.True(Directory.Exists(InFolder(Path.Combine("three", "two"))));

			FSObjFile.DirectorySource = InFolder("three");
			FSObjFile.DirectoryTarget = InFolder("four");
			Assert.Equal(0, FSObjFile.MoveRenameDirectoryDeleteNo());
			Assert.False(Directory.Exists(InFolder("three")));
			// The first delete removes four; the second finds nothing and returns -1.
			Assert.Equal(0, FSObjFile.CheckDeleteDirectory());
			Assert.Equal(-1, FSObjFile.CheckDeleteDirectory());
			Assert.Equal(0, FSObjFile.DirectoryExist());
			Assert.False(FSObjFile.DirectoryExists);
		}

		[Fact]
		public void FileFoundSizedAndDeleted()
		{
			File.WriteAllText(InFolder("s.txt"), "12345");
			FileStuff FSObjFile = new FileStuff();
			FSObjFile.DirectoryTarget = mstrFolder;
			FSObjFile.ShortFileTarget = "s.txt";
			// The five ASCII characters make a five-byte file.
			Assert.Equal(0, FSObjFile.PathCombine());
			Assert.Equal(InFolder("s.txt"), FSObjFile.FileTarget);
			Assert.Equal(0, FSObjFile.GetFileSize());
			Assert.Equal(5, FSObjFile.FileSize);
			Assert.Equal(0, FSObjFile.CheckDeleteFile());
			Assert.Equal(0, FSObjFile.FileExist());
			Assert.False(FSObjFile.FileExists);
			// Once the file is deleted, GetFileSize fails with -2 rather than returning zero.
			Assert.Equal(-2, FSObjFile.GetFileSize());
		}

		[Fact]
		public void CompareDirectoriesEqualAndDiffering()
		{
			foreach (string strRoot in new[] { "left", "right" })
			{
				Directory.CreateDirectory(InFolder(Path.Combine(strRoot, "sub")));
				File.WriteAllText(InFolder(Path.Combine(strRoot, "a.txt")), "aaa");
				File.WriteAllText(InFolder(Path.Combine(strRoot, "sub", "b.txt")), "bb");
			}
			FileStuff FSObjFile = new FileStuff();
			FSObjFile.DirectorySource = InFolder("left");
			FSObjFile.DirectoryTarget = InFolder("right");
			// Both trees hold the same names, places and contents, so the comparison returns 0.
			Assert.Equal(0, FSObjFile.CompareDirectories());

			File.WriteAllText(InFolder(Path.Combine("right", "sub", "b.txt")), "b");
			// Shrinking b.txt from two bytes to one is a difference. So is c.txt, which has
			// b.txt's old size and content but another name and folder.
			Assert.Equal(-2, FSObjFile.CompareDirectories());
			File.Move(InFolder(Path.Combine("right", "sub", "b.txt")), InFolder(Path.Combine("right", "c.txt")));
			File.WriteAllText(InFolder(Path.Combine("right", "c.txt")), "bb");
			Assert.Equal(-2, FSObjFile.CompareDirectories());

			FSObjFile.DirectoryTarget = InFolder("missing");
			// A target that does not exist gives -3; an empty one gives -1 and is logged.
			Assert.Equal(-3, FSObjFile.CompareDirectories());
			FSObjFile.DirectoryTarget = "";
			Assert.Equal(-1, FSObjFile.CompareDirectories());
			Assert.Contains("CompareDirectories used with no source or target DirectoryName specified!", ErrorLogText());
		}
	} //end class FileStuffTests

	public class TextFileTests : TempFolderTest
	{
		[Fact]
		public void ReplaceInMemory()
		{
			TextFile TFObjText = new TextFile();
			// With no FullText there is nothing to replace, so the call returns -1.
			Assert.Equal(-1, TFObjText.ReplaceFullText());
			TFObjText.FullText = "the cat sat";
			TFObjText.String11 = "cat";
			TFObjText.String12 = "dog";
			TFObjText.String91 = "sat";
			TFObjText.String92 = "ran";
			// Each given pair is applied to FullText in memory, turning the cat sat into the dog
			// ran.
			Assert.Equal(0, TFObjText.ReplaceFullText());
			Assert.Equal("the dog ran", TFObjText.FullText);
		}

		[Fact]
		public void ReplaceOnDisk()
		{
			File.WriteAllText(InFolder("t.txt"), "red green red");
			TextFile TFObjText = new TextFile();
			TFObjText.FileName = InFolder("t.txt");
			TFObjText.String51 = "red";
			TFObjText.String52 = "blue";
			// ReadReplaceFullText replaces every occurrence in FullText but leaves the file alone.
			// ReplaceWriteFullText writes the result back, and GetFullText rereads it.
			Assert.Equal(0, TFObjText.ReadReplaceFullText());
			Assert.Equal("blue green blue", TFObjText.FullText);
			Assert.Equal("red green red", File.ReadAllText(InFolder("t.txt")));
			Assert.Equal(0, TFObjText.ReplaceWriteFullText());
			Assert.Equal("blue green blue", File.ReadAllText(InFolder("t.txt")));
			Assert.Equal(0, TFObjText.GetFullText());
			Assert.Equal("blue green blue", TFObjText.FullText);
		}

		[Fact]
		public void WriteFullText()
		{
			File.WriteAllText(InFolder("w.txt"), "old text that is longer");
			TextFile TFObjText = new TextFile();
			// Empty text gives -1 and a missing FileName gives -2. On success the pair is applied
			// and the whole file replaced, so no tail of the longer old text remains.
			Assert.Equal(-1, TFObjText.WriteFullText());
			TFObjText.FullText = "new x";
			Assert.Equal(-2, TFObjText.WriteFullText());
			TFObjText.FileName = InFolder("w.txt");
			TFObjText.String21 = "x";
			TFObjText.String22 = "text";
			Assert.Equal(0, TFObjText.WriteFullText());
			Assert.Equal("new text", File.ReadAllText(InFolder("w.txt")));
		}

		[Fact]
		public void ReadLineByLineToTheEnd()
		{
			File.WriteAllText(InFolder("l.txt"), "one\ntwo\n");
			TextFile TFObjText = new TextFile();
			TFObjText.FileName = InFolder("l.txt");
			Assert.Equal(0, TFObjText.OpenShared());
			// Lines come back without their newline, and the trailing newline adds no empty third
			// line. Every read past the end returns -1 with IsEndOfFile set.
			Assert.Equal(0, TFObjText.ReadNextLine());
			Assert.Equal("one", TFObjText.LineText);
			Assert.Equal(0, TFObjText.ReadNextLine());
			Assert.Equal("two", TFObjText.LineText);
			Assert.Equal(-1, TFObjText.ReadNextLine());
			Assert.True(TFObjText.IsEndOfFile);
			Assert.Equal(-1, TFObjText.ReadNextLine());
			Assert.Equal(0, TFObjText.CloseFile());
		}

		[Fact]
		public void MissingFileIsLogged()
		{
			TextFile TFObjText = new TextFile();
			TFObjText.FileName = InFolder("missing.txt");
			// A missing file gives -1 and a log entry carrying the exception's type name.
			Assert.Equal(-1, TFObjText.GetFullText());
			Assert.Contains("FileNotFoundException", ErrorLogText());
		}
	} //end class TextFileTests
} //end namespace AdoAction.Tests
