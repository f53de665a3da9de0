/*
 * Holds a file name, the file's text and nine search-and-replace pairs, and uses them in two ways.
 * Whole-file methods read, rewrite or write the text. A line reader is built from OpenShared,
 * repeated ReadNextLine calls and CloseFile. Pairs are applied in order from 1 to 9, each to the
 * result of the one before, and a pair with an empty search string is skipped. Methods return 0 on
 * success and a negative code on failure, logging any exception through ErrorTrapping.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using Constant;
using System.Data.OleDb;
using System.Data.OracleClient;

namespace AdoAction
{
	/// <summary>
	/// Summary description for TextFile.
	/// </summary>
	public class TextFile
	{
		#region declarations
		/// <summary>
		/// Text loaded by GetFullText or ReadReplaceFullText, changed by ReplaceFullText and
		/// written by WriteFullText; ReplaceWriteFullText does not use it.
		/// </summary>
		private string mstrFullText = "";
		/// <summary>
		/// Set by ReadNextLine when the reader runs out of lines and cleared by OpenShared; once it
		/// is set, further reads return -1 without touching the reader.
		/// </summary>
		private bool mblnIsEndOfFile = false;
		private string mstrLineText = "";
		private string mstrFileName = "";
		/// <summary>
		/// In each pair the ...1 string is searched for and the ...2 string replaces it; an empty
		/// replacement deletes every match.
		/// </summary>
		private string mstrString11 = "";
		private string mstrString12 = "";
		private string mstrString21 = "";
		private string mstrString22 = "";
		private string mstrString31 = "";
		private string mstrString32 = "";
		private string mstrString41 = "";
		private string mstrString42 = "";
		private string mstrString51 = "";
		private string mstrString52 = "";
		private string mstrString61 = "";
		private string mstrString62 = "";
		private string mstrString71 = "";
		private string mstrString72 = "";
		private string mstrString81 = "";
		private string mstrString82 = "";
		private string mstrString91 = "";
		private string mstrString92 = "";
		/// <summary>
		/// The line reader and the whole-file read methods share this field. The whole-file reads
		/// replace it and then set it to null, so line reading must finish with CloseFile before a
		/// whole-file read starts.
		/// </summary>
		private StreamReader sr;
		#endregion
		#region constructor
		public TextFile()
		{
		} //end constructor
		#endregion
		#region methods
		/// <summary>
		/// Resets all nine pairs so that later replace calls change nothing; it always returns 0.
		/// </summary>
		public int ClearReplaceStrings()
		{
			mstrString11 = "";
			mstrString12 = "";
			mstrString21 = "";
			mstrString22 = "";
			mstrString31 = "";
			mstrString32 = "";
			mstrString41 = "";
			mstrString42 = "";
			mstrString51 = "";
			mstrString52 = "";
			mstrString61 = "";
			mstrString62 = "";
			mstrString71 = "";
			mstrString72 = "";
			mstrString81 = "";
			mstrString82 = "";
			mstrString91 = "";
			mstrString92 = "";
			return 0;
		} //end public int ClearReplaceStrings()
		/// <summary>
		/// Reads the whole file into FullText, opening it with FileShare.ReadWrite so the file can
		/// be read while another process has it open for writing; on failure FullText stays empty
		/// and -1 is returned.
		/// </summary>
		public int GetFullText()
		{
			mstrFullText = "";
			try
			{
				FileStream newfile = new FileStream(mstrFileName,FileMode.Open,FileAccess.Read,FileShare.ReadWrite);
				sr = null;
				sr = new StreamReader(newfile);
				mstrFullText = sr.ReadToEnd();
				// Closing the reader also closes the file stream beneath it.
				sr.Close();
				sr = null;
				return 0;
			}
			catch(Exception ex)
			{
				ErrorTrapping ETObjErrorTrap = new ErrorTrapping();
				int ret = ETObjErrorTrap.LogError(ex,true);
				ETObjErrorTrap = null;
				return -1;
			} //end overall error catch
		} //end public int GetFullText()
		/// <summary>
		/// Like GetFullText, but runs the replacements before storing the text. Order matters: with
		/// pair 1 "a" to "b" and pair 2 "b" to "c", the text "ab" becomes "bb" and then "cc".
		/// </summary>
		public int ReadReplaceFullText()
		{
			mstrFullText = "";
			try
			{
				FileStream newfile = new FileStream(mstrFileName,FileMode.Open,FileAccess.Read,FileShare.ReadWrite);
				sr = null;
				sr = new StreamReader(newfile);
				StringBuilder ObjStringBuilder = new StringBuilder(sr.ReadToEnd());
				// Each replacement is guarded because StringBuilder.Replace throws on an empty
				// search string.
				if (mstrString11 != "") ObjStringBuilder.Replace(mstrString11,mstrString12);
				if (mstrString21 != "") ObjStringBuilder.Replace(mstrString21,mstrString22);
				if (mstrString31 != "") ObjStringBuilder.Replace(mstrString31,mstrString32);
				if (mstrString41 != "") ObjStringBuilder.Replace(mstrString41,mstrString42);
				if (mstrString51 != "") ObjStringBuilder.Replace(mstrString51,mstrString52);
				if (mstrString61 != "") ObjStringBuilder.Replace(mstrString61,mstrString62);
				if (mstrString71 != "") ObjStringBuilder.Replace(mstrString71,mstrString72);
				if (mstrString81 != "") ObjStringBuilder.Replace(mstrString81,mstrString82);
				if (mstrString91 != "") ObjStringBuilder.Replace(mstrString91,mstrString92);
				mstrFullText = ObjStringBuilder.ToString();
				ObjStringBuilder = null;
				sr.Close();
				sr = null;
				return 0;
			}
			catch(Exception ex)
			{
				ErrorTrapping ETObjErrorTrap = new ErrorTrapping();
				int ret = ETObjErrorTrap.LogError(ex,true);
				ETObjErrorTrap = null;
				return -1;
			} //end overall error catch
		} //end public int ReadReplaceFullText()
		/// <summary>
		/// Applies the pairs to FullText in memory; -1 means there was no text, so nothing ran, and
		/// -2 means a replacement threw.
		/// </summary>
		public int ReplaceFullText()
		{
			if (mstrFullText == "") return -1;
			try
			{
				StringBuilder ObjStringBuilder = new StringBuilder(mstrFullText);
				if (mstrString11 != "") ObjStringBuilder.Replace(mstrString11,mstrString12);
				if (mstrString21 != "") ObjStringBuilder.Replace(mstrString21,mstrString22);
				if (mstrString31 != "") ObjStringBuilder.Replace(mstrString31,mstrString32);
				if (mstrString41 != "") ObjStringBuilder.Replace(mstrString41,mstrString42);
				if (mstrString51 != "") ObjStringBuilder.Replace(mstrString51,mstrString52);
				if (mstrString61 != "") ObjStringBuilder.Replace(mstrString61,mstrString62);
				if (mstrString71 != "") ObjStringBuilder.Replace(mstrString71,mstrString72);
				if (mstrString81 != "") ObjStringBuilder.Replace(mstrString81,mstrString82);
				if (mstrString91 != "") ObjStringBuilder.Replace(mstrString91,mstrString92);
				mstrFullText = ObjStringBuilder.ToString();
				ObjStringBuilder = null;
				return 0;
			}
			catch(Exception ex)
			{
				ErrorTrapping ETObjErrorTrap = new ErrorTrapping();
				int ret = ETObjErrorTrap.LogError(ex,true);
				ETObjErrorTrap = null;
				return -2;
			} //end overall error catch
		} //end public int ReplaceFullText()
		/// <summary>
		/// Rewrites the file in place with the pairs applied, without touching FullText.
		/// </summary>
		public int ReplaceWriteFullText()
		{
			try
			{
				FileStream newfile = new FileStream(mstrFileName,FileMode.Open,FileAccess.Read,FileShare.ReadWrite);
				sr = null;
				sr = new StreamReader(newfile);
				StringBuilder ObjStringBuilder = new StringBuilder(sr.ReadToEnd());
                if (mstrString11 != "") ObjStringBuilder.Replace(mstrString11,mstrString12);
                if (mstrString21 != "") ObjStringBuilder.Replace(mstrString21,mstrString22);
                if (mstrString31 != "") ObjStringBuilder.Replace(mstrString31,mstrString32);
                if (mstrString41 != "") ObjStringBuilder.Replace(mstrString41,mstrString42);
                if (mstrString51 != "") ObjStringBuilder.Replace(mstrString51,mstrString52);
                if (mstrString61 != "") ObjStringBuilder.Replace(mstrString61,mstrString62);
                if (mstrString71 != "") ObjStringBuilder.Replace(mstrString71,mstrString72);
                if (mstrString81 != "") ObjStringBuilder.Replace(mstrString81,mstrString82);
                if (mstrString91 != "") ObjStringBuilder.Replace(mstrString91,mstrString92);
				// The reader must be closed before the file is reopened for writing, because the
				// new handle shares only Write and would conflict with a still-open read handle.
				sr.Close();
				sr = null;
				newfile.Close();
				newfile = null;
				// FileMode.Truncate empties the existing file and throws if the file does not
				// exist; the StreamWriter encodes the text as UTF-8.
				FileStream outFile = new FileStream(mstrFileName,FileMode.Truncate,FileAccess.Write,FileShare.Write);
				StreamWriter swStream = new StreamWriter(outFile);
				swStream.Write(ObjStringBuilder.ToString());
				swStream.Close();
				swStream = null;
				outFile.Close();
				outFile = null;
				return 0;
			}
			catch(Exception ex)
			{
				ErrorTrapping ETObjErrorTrap = new ErrorTrapping();
				int ret = ETObjErrorTrap.LogError(ex,true);
				ETObjErrorTrap = null;
				return -1;
			} //end overall error catch
		} //end public int ReplaceWriteFullText()
		/// <summary>
		/// Writes a replaced copy of FullText to FileName and leaves FullText itself unchanged; it
		/// returns -1 for empty text, -2 for no file name and -3 when the write throws.
		/// </summary>
		public int WriteFullText()
		{
			if (mstrFullText == "") return -1;
			if (mstrFileName == "") return -2;
			try
			{
				StringBuilder ObjStringBuilder = new StringBuilder(mstrFullText);
                if (mstrString11 != "") ObjStringBuilder.Replace(mstrString11,mstrString12);
                if (mstrString21 != "") ObjStringBuilder.Replace(mstrString21,mstrString22);
                if (mstrString31 != "") ObjStringBuilder.Replace(mstrString31,mstrString32);
                if (mstrString41 != "") ObjStringBuilder.Replace(mstrString41,mstrString42);
                if (mstrString51 != "") ObjStringBuilder.Replace(mstrString51,mstrString52);
                if (mstrString61 != "") ObjStringBuilder.Replace(mstrString61,mstrString62);
                if (mstrString71 != "") ObjStringBuilder.Replace(mstrString71,mstrString72);
                if (mstrString81 != "") ObjStringBuilder.Replace(mstrString81,mstrString82);
                if (mstrString91 != "") ObjStringBuilder.Replace(mstrString91,mstrString92);
				FileStream outFile = new FileStream(mstrFileName,FileMode.Truncate,FileAccess.Write,FileShare.Write);
				StreamWriter swStream = new StreamWriter(outFile);
				swStream.Write(ObjStringBuilder.ToString());
				swStream.Close();
				swStream = null;
				outFile.Close();
				outFile = null;
				return 0;
			}
			catch(Exception ex)
			{
				ErrorTrapping ETObjErrorTrap = new ErrorTrapping();
				int ret = ETObjErrorTrap.LogError(ex,true);
				ETObjErrorTrap = null;
				return -3;
			} //end overall error catch
		} //end public int WriteFullText()
		/// <summary>
		/// Reads one line into LineText and returns 0, or returns -1 at end of file with LineText
		/// empty. OpenShared must run first; without an open reader the read throws and -2 is
		/// returned. A two-line file gives 0, 0, then -1.
		/// </summary>
		public int ReadNextLine()
		{
			if (mblnIsEndOfFile)
			{
				mstrLineText = "";
				return -1;
			}
			try
			{
				mstrLineText = sr.ReadLine();
			}
			catch(Exception ex)
			{
				ErrorTrapping ETObjErrorTrap = new ErrorTrapping();
				int ret = ETObjErrorTrap.LogError(ex,true);
				ETObjErrorTrap = null;
				return -2;
			} //end overall error catch
			// ReadLine returns null only after the last line, so an empty line in the file still
			// returns 0 with LineText empty.
			if (mstrLineText == null)
			{
				mstrLineText = "";
				mblnIsEndOfFile = true;
				return -1;
			}
			else
				return 0;
		} //end public int ReadNextLine()
		/// <summary>
		/// Opens FileName for line reading; FileShare.Read lets other processes read the file but
		/// not write it while it is open. Resetting the end flag lets the same object read a file
		/// again.
		/// </summary>
		public int OpenShared()
		{
			try
			{
				FileStream newfile = new FileStream(mstrFileName,FileMode.Open,FileAccess.Read,FileShare.Read);
				sr = new StreamReader(newfile);
				mblnIsEndOfFile = false;
				return 0;
			}
			catch(Exception ex)
			{
				ErrorTrapping ETObjErrorTrap = new ErrorTrapping();
				int ret = ETObjErrorTrap.LogError(ex,true);
				ETObjErrorTrap = null;
				return -1;
			} //end overall error catch
		} //end public int OpenShared()
		/// <summary>
		/// Returns -1 when no reader is open, since calling Close on a null sr throws.
		/// </summary>
		public int CloseFile()
		{
			try
			{
				sr.Close();
				sr = null;
				return 0;
			}
			catch
			{
				return -1;
			} //end overall error catch
		} //end public int CloseFile()
		#endregion
		#region properties
		public string FullText
		{
			set {mstrFullText = value;}
			get {return mstrFullText;}
		} //end FullText property
		/// <summary>
		/// Setting this to true makes ReadNextLine stop at once; setting it to false does not move
		/// the reader.
		/// </summary>
		public bool IsEndOfFile
		{
			set {mblnIsEndOfFile = value;}
			get {return mblnIsEndOfFile;}
		} //end IsEndOfFile property
		public string LineText
		{
			set {mstrLineText = value;}
			get {return mstrLineText;}
		} //end LineText property
		public string FileName
		{
			set {mstrFileName = value;}
			get {return mstrFileName;}
		} //end FileName property
		/// <summary>
		/// String11 through String92 only store the pairs; nothing is applied until one of the
		/// replace methods runs.
		/// </summary>
		public string String11
		{
			set {mstrString11 = value;}
			get {return mstrString11;}
		} //end String11 property
		public string String12
		{
			set {mstrString12 = value;}
			get {return mstrString12;}
		} //end String12 property
		public string String21
		{
			set {mstrString21 = value;}
			get {return mstrString21;}
		} //end String21 property
		public string String22
		{
			set {mstrString22 = value;}
			get {return mstrString22;}
		} //end String22 property
		public string String31
		{
			set {mstrString31 = value;}
			get {return mstrString31;}
		} //end String31 property
		public string String32
		{
			set {mstrString32 = value;}
			get {return mstrString32;}
		} //end String32 property
		public string String41
		{
			set {mstrString41 = value;}
			get {return mstrString41;}
		} //end String41 property
		public string String42
		{
			set {mstrString42 = value;}
			get {return mstrString42;}
		} //end String42 property
		public string String51
		{
			set {mstrString51 = value;}
			get {return mstrString51;}
		} //end String51 property
		public string String52
		{
			set {mstrString52 = value;}
			get {return mstrString52;}
		} //end String52 property
		public string String61
		{
			set {mstrString61 = value;}
			get {return mstrString61;}
		} //end String61 property
		public string String62
		{
			set {mstrString62 = value;}
			get {return mstrString62;}
		} //end String62 property
		public string String71
		{
			set {mstrString71 = value;}
			get {return mstrString71;}
		} //end String71 property
		public string String72
		{
			set {mstrString72 = value;}
			get {return mstrString72;}
		} //end String72 property
		public string String81
		{
			set {mstrString81 = value;}
			get {return mstrString81;}
		} //end String81 property
		public string String82
		{
			set {mstrString82 = value;}
			get {return mstrString82;}
		} //end String82 property
		public string String91
		{
			set {mstrString91 = value;}
			get {return mstrString91;}
		} //end String91 property
		public string String92
		{
			set {mstrString92 = value;}
			get {return mstrString92;}
		} //end String92 property
		#endregion
	} //end class TextFile
} //end namespace AdoAction
