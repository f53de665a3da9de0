/*
 * Wraps common file and directory tasks (existence checks, delete, create, move, copy, size lookup
 * and a recursive size comparison) around a set of path fields that the caller fills through
 * properties before calling a method. Each method reads those fields and returns 0 on success or a
 * negative code on failure. It writes a message through FWriteLog when required names are missing
 * or a step is refused. A file path is taken from FileTarget or FileSource when set; otherwise the
 * method builds it with Path.Combine from the matching directory and short name and stores it
 * back, so later calls on the same instance reuse that full path. Exceptions from file system
 * calls are mostly caught, and success is judged by refreshing the FileInfo or DirectoryInfo and
 * checking Exists again.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;

namespace AdoAction
{
	/// <summary>
	/// File and Directory stuff.
	/// </summary>
	public class FileStuff
	{
		/// <summary>
		/// Path inputs shared by all methods; an empty string means not set. DirectoryTarget serves
		/// both as the folder for a target short name and as the target of the directory methods.
		/// </summary>
		private string mstrDirectorySource = "";
		private string mstrDirectoryTarget = "";
		private string mstrFileSource = "";
		private string mstrShortFileSource = "";
		private string mstrFileTarget = "";
		private string mstrShortFileTarget = "";
		/// <summary>
		/// Results written by the query methods; they keep the value from the last call until one
		/// of those methods runs again.
		/// </summary>
		private bool mblnFileExists = false;
		private bool mblnDirectoryExists = false;
		private long mlngFileSize = 0;
		public FileStuff()
		{
		}

		/// <summary>
		/// Read-only; written only by GetFileSize, which resets it to 0 before looking at the file.
		/// </summary>
		public long FileSize
		{
			get
			{
				return mlngFileSize;
			}
		}

		public bool DirectoryExists
		{
			get
			{
				return mblnDirectoryExists;
			}
			set
			{
				mblnDirectoryExists = value;
			}
		}

		/// <summary>
		/// Written by FileExist and GetFileSize; no method here reads this flag, it is only
		/// reported back to the caller.
		/// </summary>
		public bool FileExists
		{
			get
			{
				return mblnFileExists;
			}
			set
			{
				mblnFileExists = value;
			}
		}

		public string DirectorySource
		{
			get
			{
				return mstrDirectorySource;
			}
			set
			{
				mstrDirectorySource = value;
			}
		}

		public string DirectoryTarget
		{
			get
			{
				return mstrDirectoryTarget;
			}
			set
			{
				mstrDirectoryTarget = value;
			}
		}

		/// <summary>
		/// Same rule as FileTarget on the source side, used by the move and copy methods: a
		/// non-empty value wins over DirectorySource plus ShortFileSource, and is filled from them
		/// when empty.
		/// </summary>
		public string FileSource
		{
			get
			{
				return mstrFileSource;
			}
			set
			{
				mstrFileSource = value;
			}
		}

		/// <summary>
		/// When not empty, this full path wins over DirectoryTarget plus ShortFileTarget. The file
		/// methods fill it from those two when empty, so on a reused instance clear it or call
		/// PathCombine before changing the directory or short name, or the old path is used.
		/// </summary>
		public string FileTarget
		{
			get
			{
				return mstrFileTarget;
			}
			set
			{
				mstrFileTarget = value;
			}
		}

		public string ShortFileTarget
		{
			get
			{
				return mstrShortFileTarget;
			}
			set
			{
				mstrShortFileTarget = value;
			}
		}

		public string ShortFileSource
		{
			get
			{
				return mstrShortFileSource;
			}
			set
			{
				mstrShortFileSource = value;
			}
		}

		/// <summary>
		/// Prepares the target path for writing: an existing file is deleted, otherwise its parent
		/// folder is created when missing. Returns 0 on success, -1 when no target can be named, -2
		/// when deletion or folder creation fails or throws.
		/// </summary>
		public int PreDelFileCreateDirectory() // deletes Target File Name if it exists; if not, ensures the Target Directory exists
		{
			if (mstrFileTarget == "")
			{
				if (mstrShortFileTarget == "" || mstrDirectoryTarget == "")
				{
					//-1: specify either Full FileName + Path or Short FileName + Directory!
					FWriteLog my_Write_Log = new FWriteLog();
					my_Write_Log.WriteLog("FileExists used with no target FileName specified!");
					my_Write_Log = null;
					return -1;
				}
			}
			if (mstrFileTarget == "")
			{
				try
				{
					mstrFileTarget = System.IO.Path.Combine(mstrDirectoryTarget, mstrShortFileTarget);
				}
				catch {}
			}
			if (mstrFileTarget == "")
			{
				//-1: specify either Full FileName + Path or Short FileName + Directory!
				FWriteLog my_Write_Log = new FWriteLog();
				my_Write_Log.WriteLog("PreDelFileCreateDirectory used with no target file specified!");
				my_Write_Log = null;
				return -1;
			}
			else
			{
				string my_Directory_Name = "";
				try
				{
					FileInfo my_File_Info = new FileInfo(mstrFileTarget);
					my_Directory_Name = my_File_Info.DirectoryName;
					// An existing file is deleted and the method returns at once; its folder must
					// already exist, so the folder step is skipped.
					if (my_File_Info.Exists)
					{
						my_File_Info.Delete();
						// FileInfo caches Exists, so without Refresh the check below would still
						// see the deleted file.
						my_File_Info.Refresh();
						if (! my_File_Info.Exists)
						{
							//0: no error
							return 0;
						}
						return -2; // could not delete file
					}
				}
				catch { return -2; }
				// Reached only when the file was absent; DirectoryInfo.Create also makes any
				// missing parent folders.
				if (my_Directory_Name != "")
				{
					try
					{
						DirectoryInfo my_Directory_Info = new DirectoryInfo(my_Directory_Name);
						if (! my_Directory_Info.Exists)
						{
							my_Directory_Info.Create();
							my_Directory_Info.Refresh();
						}
						if (my_Directory_Info.Exists)
						{
							//0: no error
							return 0;
						}
					}
					catch {}
				}//if (my_Directory_Name != "")
				return -2; // could not delete file/create folder	
			}
		}

		/// <summary>
		/// Ensures DirectoryTarget exists, creating it with missing parents. Returns 0 if it
		/// existed or was created, -1 if no name is set, -2 if creation failed or threw.
		/// </summary>
		public int CheckCreateDirectory()
		{
			if (mstrDirectoryTarget == "")
			{
				{
					//-1: specify Directory Name!
					FWriteLog my_Write_Log = new FWriteLog();
					my_Write_Log.WriteLog("CheckCreateDirectory used with no target directory specified!");
					my_Write_Log = null;
					return -1;
				}
			}
			try
			{
				DirectoryInfo my_Directory_Info = new DirectoryInfo(mstrDirectoryTarget);
				if (! my_Directory_Info.Exists)
				{
					my_Directory_Info.Create();
					my_Directory_Info.Refresh();
					if (my_Directory_Info.Exists)
					{
						//0: no error
						return 0;
					}
				}
				else
				{
					//0: no error
					return 0;
				}
			}
			catch {}
			return -2; // could not create directory
		}

		/// <summary>
		/// Returns 0 whether the file is there or not, so the answer is in the FileExists property;
		/// -1 means no target name, -2 means the check threw.
		/// </summary>
		public int FileExist() // see if Target File Name exists
		{
			// Cleared first so a failing call never leaves a true from an earlier call.
			mblnFileExists = false;
			if (mstrFileTarget == "")
			{
				if (mstrShortFileTarget == "" || mstrDirectoryTarget == "")
				{
					//-1: specify either Full FileName + Path or Short FileName + Directory!
					FWriteLog my_Write_Log = new FWriteLog();
					my_Write_Log.WriteLog("FileExists used with no target FileName specified!");
					my_Write_Log = null;
					return -1;
				}
			}
			if (mstrFileTarget == "")
			{
				try
				{
					mstrFileTarget = System.IO.Path.Combine(mstrDirectoryTarget, mstrShortFileTarget);
				}
				catch {}
			}
			// If Combine threw above, the path is still empty, the FileInfo constructor throws on
			// it, and the call ends at -2.
			try
			{
				FileInfo my_File_Info = new FileInfo(mstrFileTarget);
				if (my_File_Info.Exists)
				{
					mblnFileExists = true;
					//0: no error
					return 0;
				}
				else
				{
					//0: no error
					return 0;
				}
			}
			catch {}
			return -2; // could not check the target file
		}

		/// <summary>
		/// Rebuilds FileTarget from DirectoryTarget and ShortFileTarget, always discarding an
		/// earlier full path. Returns 0 on success, -1 if either part is empty (FileTarget is then
		/// left empty), -2 if Combine throws. A rooted short name such as D:\x.txt makes Combine
		/// return it alone, ignoring the directory.
		/// </summary>
		public int PathCombine()
		{
			mstrFileTarget = "";
			if (mstrShortFileTarget == "" || mstrDirectoryTarget == "")
			{
				//-1: specify Short FileName + Directory!
				FWriteLog my_Write_Log = new FWriteLog();
				my_Write_Log.WriteLog("PathCombine used with either target directory or target filename unspecified!");
				my_Write_Log = null;
				return -1;
			}
			try
			{
				mstrFileTarget = System.IO.Path.Combine(mstrDirectoryTarget, mstrShortFileTarget);
				//0: no error
				return 0;
			}
			catch {}
			return -2; // could not combine path with short filename
		}

		/// <summary>
		/// Deletes the target file. Returns 0 only when a file existed and is gone afterwards; a
		/// file absent from the start also ends at -3, the same code as a failed or throwing
		/// delete.
		/// </summary>
		public int CheckDeleteFile()
		{
			if (mstrFileTarget == "")
			{
				if (mstrShortFileTarget == "" || mstrDirectoryTarget == "")
				{
					//-1: specify either Full FileName + Path or Short FileName + Directory!
					FWriteLog my_Write_Log = new FWriteLog();
					my_Write_Log.WriteLog("CheckDeleteFile used with no target FileName specified!");
					my_Write_Log = null;
					return -1;
				}
			}
			if (mstrFileTarget == "")
			{
				try
				{
					mstrFileTarget = System.IO.Path.Combine(mstrDirectoryTarget, mstrShortFileTarget);
				}
				catch {}
			}
			if (mstrFileTarget == "")
			{
				//-2: could not create target FileName from target Path + target Short FileName
				FWriteLog my_Write_Log = new FWriteLog();
				my_Write_Log.WriteLog("CheckDeleteFile - could not create target FileName from Path + Short FileName!");
				my_Write_Log = null;
				return -2;
			}
			try
			{
				FileInfo my_File_Info = new FileInfo(mstrFileTarget);
				if (my_File_Info.Exists)
				{
					my_File_Info.Delete();
					my_File_Info.Refresh();
					if (! my_File_Info.Exists)
					{
						//0: no error
						return 0;
					}
				}
			}
			catch {}
			return -3; // could not delete the file
		}

		/// <summary>
		/// Deletes DirectoryTarget with all its contents, since Delete(true) is recursive. -1
		/// covers both an empty name and a folder that does not exist; -2 means the folder is still
		/// there or an exception was thrown.
		/// </summary>
		public int CheckDeleteDirectory()
		{
			if (mstrDirectoryTarget == "")
			{
				//-1: specify Directory Name!
				FWriteLog my_Write_Log = new FWriteLog();
				my_Write_Log.WriteLog("CheckDeleteDirectory used with no target directory specified!");
				my_Write_Log = null;
				return -1;
			}
			try
			{
				DirectoryInfo my_Directory_Info = new DirectoryInfo(mstrDirectoryTarget);
				if (! my_Directory_Info.Exists)
				{
					//-1: Directory does not exist!
					return -1;
				}
				else
				{
					my_Directory_Info.Delete(true);
					my_Directory_Info.Refresh();
					if (! my_Directory_Info.Exists)
					{
						//0: no error
						return 0;
					}
				}
			}
			catch {}
			return -2; // could not delete the Directory
		}

		/// <summary>
		/// Moves or renames the source file to the target path without replacing an existing
		/// target. Codes: 0 moved, -1 a name is missing, -2 a path could not be built, -3 source
		/// missing, -8 target already exists, -7 target folder could not be created, -9 the move
		/// did not produce the target file. Target names are checked before source names.
		/// </summary>
		public int MoveRenameFileDeleteNo()
		{
			if (mstrFileTarget == "")
			{
				if (mstrShortFileTarget == "" || mstrDirectoryTarget == "")
				{
					//-1: specify either Target Full FileName + Path or Target Short FileName + Directory!
					FWriteLog my_Write_Log = new FWriteLog();
					my_Write_Log.WriteLog("MoveRenameFileDeleteNo used with no target FileName specified!");
					my_Write_Log = null;
					return -1;
				}
			}
			if (mstrFileTarget == "")
			{
				try
				{
					mstrFileTarget = System.IO.Path.Combine(mstrDirectoryTarget, mstrShortFileTarget);
				}
				catch {}
			}
			if (mstrFileTarget == "")
			{
				//-2: could not create Target FileName from Target Path + Target Short FileName
				FWriteLog my_Write_Log = new FWriteLog();
				my_Write_Log.WriteLog("MoveRenameFileDeleteNo - could not create target FileName from Path + Short FileName!");
				my_Write_Log = null;
				return -2;
			}
			if (mstrFileSource == "")
			{
				if (mstrShortFileSource == "" || mstrDirectorySource == "")
				{
					//-1: specify either Source Full FileName + Path or Source Short FileName + Directory!
					FWriteLog my_Write_Log = new FWriteLog();
					my_Write_Log.WriteLog("MoveRenameFileDeleteNo used with no Source FileName specified!");
					my_Write_Log = null;
					return -1;
				}
			}
			if (mstrFileSource == "")
			{
				try
				{
					mstrFileSource = System.IO.Path.Combine(mstrDirectorySource, mstrShortFileSource);
				}
				catch {}
			}
			if (mstrFileSource == "")
			{
				//-2: could not create Source FileName from Source Path + Source Short FileName
				FWriteLog my_Write_Log = new FWriteLog();
				my_Write_Log.WriteLog("MoveRenameFileDeleteNo - could not create Source FileName from Path + Short FileName!");
				my_Write_Log = null;
				return -2;
			}
			// From here the FileInfo and DirectoryInfo constructors are outside any try, so an
			// exception from them, such as for a malformed path, reaches the caller instead of
			// becoming a code.
			FileInfo my_Source_File_Info = new FileInfo(mstrFileSource);
			if (! my_Source_File_Info.Exists)
			{
				//Source File does not exist!
				FWriteLog my_Write_Log = new FWriteLog();
				my_Write_Log.WriteLog("MoveRenameFileDeleteNo - Source File does not exist!");
				my_Write_Log = null;
				return -3;
			}
			FileInfo my_Target_File_Info = new FileInfo(mstrFileTarget);
			System.String my_Target_File_Directory_Name = my_Target_File_Info.DirectoryName;
			if (my_Target_File_Info.Exists)
			{
				FWriteLog my_Write_Log = new FWriteLog();
				my_Write_Log.WriteLog("MoveRenameFileDeleteNo - Target File Exists Already - Process Aborted!");
				my_Write_Log = null;
				return -8;
			}
			// MoveTo does not create folders, so a missing target folder is created first,
			// together with missing parents.
			DirectoryInfo my_Target_File_Directory_Info = new DirectoryInfo(my_Target_File_Directory_Name);
			if (! my_Target_File_Directory_Info.Exists)
			{
				try
				{
					my_Target_File_Directory_Info.Create();
					my_Target_File_Directory_Info.Refresh();
				}
				catch {}
                if (! my_Target_File_Directory_Info.Exists)
				{
					FWriteLog my_Write_Log = new FWriteLog();
					my_Write_Log.WriteLog("MoveRenameFileDeleteNo - Could not create Target File Directory - Process Aborted!");
					my_Write_Log = null;
					return -7;
				}

			}
			my_Target_File_Directory_Info = null;
			try
			{
				// MoveTo throws if the move fails; the exception is swallowed and the outcome is
				// judged only by the check below.
				my_Source_File_Info.MoveTo(mstrFileTarget);
			}
			catch {}
			// This FileInfo was made before the move, so Refresh is needed for Exists to see the
			// new file.
			my_Target_File_Info.Refresh();
			if (my_Target_File_Info.Exists)
			{
				//0: no error
				return 0;
			}
			else
			{
				return -9;
			}
		}

		/// <summary>
		/// Like MoveRenameFileDeleteNo but deletes an existing target first, and here -8 means that
		/// deletion left the file in place. The target folder is not created, so with a missing
		/// folder MoveTo fails and the call returns -9.
		/// </summary>
		public int MoveRenameFileDeleteYes()
		{
			if (mstrFileTarget == "")
			{
				if (mstrShortFileTarget == "" || mstrDirectoryTarget == "")
				{
					//-1: specify either Target Full FileName + Path or Target Short FileName + Directory!
					FWriteLog my_Write_Log = new FWriteLog();
					my_Write_Log.WriteLog("MoveRenameFileDeleteYes used with no target FileName specified!");
					my_Write_Log = null;
					return -1;
				}
			}
			if (mstrFileTarget == "")
			{
				try
				{
					mstrFileTarget = System.IO.Path.Combine(mstrDirectoryTarget, mstrShortFileTarget);
				}
				catch {}
			}
			if (mstrFileTarget == "")
			{
				//-2: could not create Target FileName from Target Path + Target Short FileName
				FWriteLog my_Write_Log = new FWriteLog();
				my_Write_Log.WriteLog("MoveRenameFileDeleteYes - could not create target FileName from Path + Short FileName!");
				my_Write_Log = null;
				return -2;
			}
			if (mstrFileSource == "")
			{
				if (mstrShortFileSource == "" || mstrDirectorySource == "")
				{
					//-1: specify either Source Full FileName + Path or Source Short FileName + Directory!
					FWriteLog my_Write_Log = new FWriteLog();
					my_Write_Log.WriteLog("MoveRenameFileDeleteYes used with no Source FileName specified!");
					my_Write_Log = null;
					return -1;
				}
			}
			if (mstrFileSource == "")
			{
				try
				{
					mstrFileSource = System.IO.Path.Combine(mstrDirectorySource, mstrShortFileSource);
				}
				catch {}
			}
			if (mstrFileSource == "")
			{
				//-2: could not create Source FileName from Source Path + Source Short FileName
				FWriteLog my_Write_Log = new FWriteLog();
				my_Write_Log.WriteLog("MoveRenameFileDeleteYes - could not create Source FileName from Path + Short FileName!");
				my_Write_Log = null;
				return -2;
			}
			FileInfo my_Source_File_Info = new FileInfo(mstrFileSource);
			if (! my_Source_File_Info.Exists)
			{
				//Source File does not exist!
				FWriteLog my_Write_Log = new FWriteLog();
				my_Write_Log.WriteLog("MoveRenameFileDeleteYes - Source File does not exist!");
				my_Write_Log = null;
				return -3;
			}
			FileInfo my_Target_File_Info = new FileInfo(mstrFileTarget);
			if (my_Target_File_Info.Exists)
			{
				// This Delete is outside any try, so an exception from it, for example on a
				// read-only or locked file, reaches the caller rather than giving -8.
				my_Target_File_Info.Delete();
				my_Target_File_Info.Refresh();
				if (my_Target_File_Info.Exists)
				{
					FWriteLog my_Write_Log = new FWriteLog();
					my_Write_Log.WriteLog("MoveRenameFileDeleteYes - could not delete Target File - Process Aborted!");
					my_Write_Log = null;
					return -8;
				}
			}
			try
			{
				my_Source_File_Info.MoveTo(mstrFileTarget);
			}
			catch {}
			my_Target_File_Info.Refresh();
			if (my_Target_File_Info.Exists)
			{
				//0: no error
				return 0;
			}
			else
			{
				return -9;
			}
		}

		/// <summary>
		/// Copies the source file to the target path, leaving the source in place and refusing to
		/// overwrite; same checks, folder creation and codes as MoveRenameFileDeleteNo.
		/// </summary>
		public int CopyFileDeleteNo()
		{
			if (mstrFileTarget == "")
			{
				if (mstrShortFileTarget == "" || mstrDirectoryTarget == "")
				{
					//-1: specify either Target Full FileName + Path or Target Short FileName + Directory!
					FWriteLog my_Write_Log = new FWriteLog();
					my_Write_Log.WriteLog("CopyFileDeleteNo used with no target FileName specified!");
					my_Write_Log = null;
					return -1;
				}
			}
			if (mstrFileTarget == "")
			{
				try
				{
					mstrFileTarget = System.IO.Path.Combine(mstrDirectoryTarget, mstrShortFileTarget);
				}
				catch {}
			}
			if (mstrFileTarget == "")
			{
				//-2: could not create Target FileName from Target Path + Target Short FileName
				FWriteLog my_Write_Log = new FWriteLog();
				my_Write_Log.WriteLog("CopyFileDeleteNo - could not create target FileName from Path + Short FileName!");
				my_Write_Log = null;
				return -2;
			}
			if (mstrFileSource == "")
			{
				if (mstrShortFileSource == "" || mstrDirectorySource == "")
				{
					//-1: specify either Source Full FileName + Path or Source Short FileName + Directory!
					FWriteLog my_Write_Log = new FWriteLog();
					my_Write_Log.WriteLog("CopyFileDeleteNo used with no Source FileName specified!");
					my_Write_Log = null;
					return -1;
				}
			}
			if (mstrFileSource == "")
			{
				try
				{
					mstrFileSource = System.IO.Path.Combine(mstrDirectorySource, mstrShortFileSource);
				}
				catch {}
			}
			if (mstrFileSource == "")
			{
				//-2: could not create Source FileName from Source Path + Source Short FileName
				FWriteLog my_Write_Log = new FWriteLog();
				my_Write_Log.WriteLog("CopyFileDeleteNo - could not create Source FileName from Path + Short FileName!");
				my_Write_Log = null;
				return -2;
			}
			FileInfo my_Source_File_Info = new FileInfo(mstrFileSource);
			if (! my_Source_File_Info.Exists)
			{
				//Source File does not exist!
				FWriteLog my_Write_Log = new FWriteLog();
				my_Write_Log.WriteLog("CopyFileDeleteNo - Source File does not exist!");
				my_Write_Log = null;
				return -3;
			}
			FileInfo my_Target_File_Info = new FileInfo(mstrFileTarget);
			System.String my_Target_File_Directory_Name = my_Target_File_Info.DirectoryName;
			if (my_Target_File_Info.Exists)
			{
				FWriteLog my_Write_Log = new FWriteLog();
				my_Write_Log.WriteLog("CopyFileDeleteNo - Target File Exists Already - Process Aborted!");
				my_Write_Log = null;
				return -8;
			}
			DirectoryInfo my_Target_File_Directory_Info = new DirectoryInfo(my_Target_File_Directory_Name);
			if (! my_Target_File_Directory_Info.Exists)
			{
				try
				{
					my_Target_File_Directory_Info.Create();
					my_Target_File_Directory_Info.Refresh();
				}
				catch {}
				if (! my_Target_File_Directory_Info.Exists)
				{
					FWriteLog my_Write_Log = new FWriteLog();
					my_Write_Log.WriteLog("CopyFileDeleteNo - Could not create Target File Directory - Process Aborted!");
					my_Write_Log = null;
					return -7;
				}

			}
			my_Target_File_Directory_Info = null;
			try
			{
				// false makes CopyTo throw if the target exists; it was checked absent above, so
				// this only matters if a file appears in between.
				my_Source_File_Info.CopyTo(mstrFileTarget, false);
			}
			catch {}
			
			my_Target_File_Info.Refresh();
			if (my_Target_File_Info.Exists)
			{
				//0: no error
				return 0;
			}
			else
			{
				return -9;
			}
		}

		/// <summary>
		/// Copies the source over the target after deleting an existing target. As in
		/// MoveRenameFileDeleteYes the target folder is not created, so a missing folder ends at
		/// -9.
		/// </summary>
		public int CopyFileDeleteYes()
		{
			if (mstrFileTarget == "")
			{
				if (mstrShortFileTarget == "" || mstrDirectoryTarget == "")
				{
					//-1: specify either Target Full FileName + Path or Target Short FileName + Directory!
					FWriteLog my_Write_Log = new FWriteLog();
					my_Write_Log.WriteLog("CopyFileDeleteYes used with no target FileName specified!");
					my_Write_Log = null;
					return -1;
				}
			}
			if (mstrFileTarget == "")
			{
				try
				{
					mstrFileTarget = System.IO.Path.Combine(mstrDirectoryTarget, mstrShortFileTarget);
				}
				catch {}
			}
			if (mstrFileTarget == "")
			{
				//-2: could not create Target FileName from Target Path + Target Short FileName
				FWriteLog my_Write_Log = new FWriteLog();
				my_Write_Log.WriteLog("CopyFileDeleteYes - could not create target FileName from Path + Short FileName!");
				my_Write_Log = null;
				return -2;
			}
			if (mstrFileSource == "")
			{
				if (mstrShortFileSource == "" || mstrDirectorySource == "")
				{
					//-1: specify either Source Full FileName + Path or Source Short FileName + Directory!
					FWriteLog my_Write_Log = new FWriteLog();
					my_Write_Log.WriteLog("CopyFileDeleteYes used with no Source FileName specified!");
					my_Write_Log = null;
					return -1;
				}
			}
			if (mstrFileSource == "")
			{
				try
				{
					mstrFileSource = System.IO.Path.Combine(mstrDirectorySource, mstrShortFileSource);
				}
				catch {}
			}
			if (mstrFileSource == "")
			{
				//-2: could not create Source FileName from Source Path + Source Short FileName
				FWriteLog my_Write_Log = new FWriteLog();
				my_Write_Log.WriteLog("CopyFileDeleteYes - could not create Source FileName from Path + Short FileName!");
				my_Write_Log = null;
				return -2;
			}
			FileInfo my_Source_File_Info = new FileInfo(mstrFileSource);
			if (! my_Source_File_Info.Exists)
			{
				//Source File does not exist!
				FWriteLog my_Write_Log = new FWriteLog();
				my_Write_Log.WriteLog("CopyFileDeleteYes - Source File does not exist!");
				my_Write_Log = null;
				return -3;
			}
			FileInfo my_Target_File_Info = new FileInfo(mstrFileTarget);
			if (my_Target_File_Info.Exists)
			{
				my_Target_File_Info.Delete();
				my_Target_File_Info.Refresh();
				if (my_Target_File_Info.Exists)
				{
					FWriteLog my_Write_Log = new FWriteLog();
					my_Write_Log.WriteLog("CopyFileDeleteYes - could not delete Target File - Process Aborted!");
					my_Write_Log = null;
					return -8;
				}
			}
			try
			{
				// With the target already deleted, the overwrite flag only matters if a file
				// reappears between the delete and the copy.
				my_Source_File_Info.CopyTo(mstrFileTarget, true);
			}
			catch {}
			my_Target_File_Info.Refresh();
			if (my_Target_File_Info.Exists)
			{
				//0: no error
				return 0;
			}
			else
			{
				return -9;
			}
		}
		/// <summary>
		/// Moves or renames the source folder to DirectoryTarget when that name is free. Here -9
		/// means the target exists and -8 means the move failed, the reverse of the file methods'
		/// use of those two codes; -1 covers a missing name and -3 a missing source folder.
		/// </summary>
		public int MoveRenameDirectoryDeleteNo()
		{
			if (mstrDirectoryTarget == "")
			{
				//-1: specify Target Directory Name!
				FWriteLog my_Write_Log = new FWriteLog();
				my_Write_Log.WriteLog("MoveRenameDirectoryDeleteNo used with no target DirectoryName specified!");
				my_Write_Log = null;
				return -1;
			}
			else if (mstrDirectorySource == "")
			{
				//-1: specify Source Directory Name!
				FWriteLog my_Write_Log = new FWriteLog();
				my_Write_Log.WriteLog("MoveRenameDirectoryDeleteNo used with no source DirectoryName specified!");
				my_Write_Log = null;
				return -1;
			}
			DirectoryInfo my_Source_Directory_Info = new DirectoryInfo(mstrDirectorySource);
			if (! my_Source_Directory_Info.Exists)
			{
				//Source Directory does not exist!
				FWriteLog my_Write_Log = new FWriteLog();
				my_Write_Log.WriteLog("MoveRenameDirectoryDeleteNo - Source Directory does not exist!");
				my_Write_Log = null;
				return -3;
			}
			DirectoryInfo my_Target_Directory_Info = new DirectoryInfo(mstrDirectoryTarget);
			if (my_Target_Directory_Info.Exists)
			{
				FWriteLog my_Write_Log = new FWriteLog();
				my_Write_Log.WriteLog("MoveRenameDirectoryDeleteNo - Target Directory exists already - Process Aborted!");
				my_Write_Log = null;
				return -9;
			}
			else
			{
				try
				{
					// DirectoryInfo.MoveTo needs the target's parent folder to exist and cannot
					// move across volumes; either case throws, is swallowed, and leads to -8.
					my_Source_Directory_Info.MoveTo(mstrDirectoryTarget);
				}
				catch {}
				my_Target_Directory_Info.Refresh();
				if (! my_Target_Directory_Info.Exists)
				{
					FWriteLog my_Write_Log = new FWriteLog();
					my_Write_Log.WriteLog("MoveRenameDirectoryDeleteNo - Could not move/rename!");
					my_Write_Log = null;
					return -8;
				}
				else
				{
					//0:no error
					return 0;
				}
			}
		}

		/// <summary>
		/// Same as MoveRenameDirectoryDeleteNo except that an existing target folder is first
		/// deleted with all its contents; -9 here means that deletion left the folder in place.
		/// </summary>
		public int MoveRenameDirectoryDeleteYes()
		{
			if (mstrDirectoryTarget == "")
			{
				//-1: specify Target Directory Name!
				FWriteLog my_Write_Log = new FWriteLog();
				my_Write_Log.WriteLog("MoveRenameDirectoryDeleteYes used with no target DirectoryName specified!");
				my_Write_Log = null;
				return -1;
			}
			else if (mstrDirectorySource == "")
			{
				//-1: specify Source Directory Name!
				FWriteLog my_Write_Log = new FWriteLog();
				my_Write_Log.WriteLog("MoveRenameDirectoryDeleteYes used with no source DirectoryName specified!");
				my_Write_Log = null;
				return -1;
			}
			DirectoryInfo my_Source_Directory_Info = new DirectoryInfo(mstrDirectorySource);
			if (! my_Source_Directory_Info.Exists)
			{
				//Source Directory does not exist!
				FWriteLog my_Write_Log = new FWriteLog();
				my_Write_Log.WriteLog("MoveRenameDirectoryDeleteYes - Source Directory does not exist!");
				my_Write_Log = null;
				return -3;
			}
			DirectoryInfo my_Target_Directory_Info = new DirectoryInfo(mstrDirectoryTarget);
			if (my_Target_Directory_Info.Exists)
			{
				// Recursive delete outside any try: an exception, for example from a file in use,
				// reaches the caller.
				my_Target_Directory_Info.Delete(true);
				my_Target_Directory_Info.Refresh();
				if (my_Target_Directory_Info.Exists)
				{
					FWriteLog my_Write_Log = new FWriteLog();
					my_Write_Log.WriteLog("MoveRenameDirectoryDeleteYes - Could not delete Target Directory - Process Aborted!");
					my_Write_Log = null;
					return -9;
				}
			}
			try
			{
				my_Source_Directory_Info.MoveTo(mstrDirectoryTarget);
			}
			catch {}
			my_Target_Directory_Info.Refresh();
			if (! my_Target_Directory_Info.Exists)
			{
				FWriteLog my_Write_Log = new FWriteLog();
				my_Write_Log.WriteLog("MoveRenameDirectoryDeleteYes - Could not move/rename!");
				my_Write_Log = null;
				return -8;
			}
			else
			{
				//0:no error
				return 0;
			}
		}

		/// <summary>
		/// Sets DirectoryExists for DirectoryTarget and returns 0 in both cases; -1 when no name is
		/// set, -2 if the check throws.
		/// </summary>
		public int DirectoryExist() // see if Target Directory Name exists
		{
			// Cleared first so an error return leaves false, not an earlier result.
			mblnDirectoryExists = false;
			if (mstrDirectoryTarget == "")
			{
				{
					//-1: specify Directory Name!
					FWriteLog my_Write_Log = new FWriteLog();
					my_Write_Log.WriteLog("CheckCreateDirectory used with no target directory specified!");
					my_Write_Log = null;
					return -1;
				}
			}
			try
			{
				DirectoryInfo my_Directory_Info = new DirectoryInfo(mstrDirectoryTarget);
				if (my_Directory_Info.Exists)
				{
					mblnDirectoryExists = true;
					//0: no error
					return 0;
				}
				else
				{
					mblnDirectoryExists = false;
					//0: no error
					return 0;
				}
			}
			catch {}
			return -2; // could not check the target directory
		}


		/// <summary>
		/// Reads the target file's length in bytes into FileSize and sets FileExists. Returns 0
		/// when the file exists; -2 is used both when the path cannot be built and when the file is
		/// absent, with FileSize then 0; -3 means the read threw.
		/// </summary>
		public int GetFileSize() // get Target Size
		{
			// Reset first so any failing call leaves 0 rather than an earlier size.
			mlngFileSize = 0;
			if (mstrFileTarget == "")
			{
				if (mstrShortFileTarget == "" || mstrDirectoryTarget == "")
				{
					//-1: specify either Full FileName + Path or Short FileName + Directory!
					FWriteLog my_Write_Log = new FWriteLog();
					my_Write_Log.WriteLog("FileExists used with no target FileName specified!");
					my_Write_Log = null;
					return -1;
				}
			}
			if (mstrFileTarget == "")
			{
				try
				{
					mstrFileTarget = System.IO.Path.Combine(mstrDirectoryTarget, mstrShortFileTarget);
				}
				catch {}
			}
			if (mstrFileTarget == "")
			{
				//-2: could not combine path with short filename
				FWriteLog my_Write_Log = new FWriteLog();
				my_Write_Log.WriteLog("PreDelFileCreateDirectory - could not combine path with short filename!");
				my_Write_Log = null;
				return -2;
			}
			try
			{
				FileInfo my_File_Info = new FileInfo(mstrFileTarget);
				if (my_File_Info.Exists)
				{
					mlngFileSize = my_File_Info.Length;
					mblnFileExists = true;
					//0: file exists
					return 0;
				}
				else
				{
					mlngFileSize = 0;
					mblnFileExists = false;
					return -2;
				}
			}
			catch {}
			return -3; // could not read the target file
		}

		/// <summary>
		/// Checks that both folders hold the same files by relative path, subfolders included, with
		/// equal byte lengths. Contents and dates are not compared, and empty subfolders are
		/// ignored because only files are listed. Returns 0 on a match, -2 on any difference, -1
		/// when a name is missing, -3 when a folder does not exist.
		/// </summary>
		public int CompareDirectories() // same files (relative paths, subfolders included) with the same sizes?
		{
			if (mstrDirectorySource == "" || mstrDirectoryTarget == "")
			{
				//-1: specify Source and Target Directory Names!
				FWriteLog my_Write_Log = new FWriteLog();
				my_Write_Log.WriteLog("CompareDirectories used with no source or target DirectoryName specified!");
				my_Write_Log = null;
				return -1;
			}
			DirectoryInfo my_Source_Directory_Info = new DirectoryInfo(mstrDirectorySource);
			DirectoryInfo my_Target_Directory_Info = new DirectoryInfo(mstrDirectoryTarget);
			if (! my_Source_Directory_Info.Exists || ! my_Target_Directory_Info.Exists)
			{
				FWriteLog my_Write_Log = new FWriteLog();
				my_Write_Log.WriteLog("CompareDirectories - Source or Target Directory does not exist!");
				my_Write_Log = null;
				return -3;
			}
			// AllDirectories lists every file below each folder; these calls are outside any try,
			// so an access error in any subfolder reaches the caller.
			FileInfo[] my_Source_Files = my_Source_Directory_Info.GetFiles("*", SearchOption.AllDirectories);
			FileInfo[] my_Target_Files = my_Target_Directory_Info.GetFiles("*", SearchOption.AllDirectories);
			// Equal counts plus a match for every source file below mean the target cannot hold
			// extra files, so no reverse pass is needed. Two folders with no files at all pass
			// through to 0.
			if (my_Source_Files.Length != my_Target_Files.Length)
			{
				//-2: directories differ
				return -2;
			}
			foreach (FileInfo my_Source_File_Info in my_Source_Files)
			{
				// Example: source C:\a and file C:\a\sub\x.txt give \sub\x.txt after Substring and
				// sub\x.txt after TrimStart, which maps to D:\b\sub\x.txt for target D:\b.
				// TrimStart matters because Path.Combine returns a rooted second part alone.
				string my_Relative_Name = my_Source_File_Info.FullName.Substring(my_Source_Directory_Info.FullName.Length).TrimStart(Path.DirectorySeparatorChar);
				FileInfo my_Target_File_Info = new FileInfo(Path.Combine(my_Target_Directory_Info.FullName, my_Relative_Name));
				// The first missing file or length difference ends the loop with -2.
				if (! my_Target_File_Info.Exists || my_Target_File_Info.Length != my_Source_File_Info.Length)
				{
					//-2: directories differ
					return -2;
				}
			}
			//0: no error - same files with the same sizes
			return 0;
		}
	} // public class FileStuff
} // namespace AdoAction
