/*
 * Appends one line of text to a log file and reports the outcome as a number. With no file name
 * the text gets a sortable timestamp and goes to ErrorLog.txt, whose location CheckFileNameWeb may
 * redirect. The mblnUseCurrDir field carries that choice from CheckFileNameWeb into WriteLog,
 * where it decides whether the target directory is created first.
 */
using System;
using System.IO;

namespace AdoAction
{
	/// <summary>
	/// Summary description for FWriteLog.
	/// </summary>
	public class FWriteLog
	{
		//  1 ::: System.DateTime.Now.ToString("s") --- date and time in Esortable format = 2002-01-23T14:14:39
		//  2 ::: System.Environment.CurrentDirectory --- current directory
		//  3 ::: System.IO.FileInfo
		//  4 ::: System.IO.FileInfo.DirectoryName
		//  5 ::: System.Environment.CurrentDirectory --- current binary directory


		// defaults to ErrorLog.txt
		public long WriteLog(string strWriteMe)
			{ return WriteLog(strWriteMe,"");}


		/// <summary>
		/// Returns 0 once a write was attempted, even if WriteLine threw. The fallback path returns
		/// -2 when it cannot create the directory, -3 when it cannot open the file, and -1 for any
		/// other failure.
		/// </summary>
		public long WriteLog(string strWriteMe,string strFileName)
		{
			string  strTemp="";
			if (strFileName.Equals(""))
			{
				// Only this branch writes the field, and the field lives on the instance, so its
				// value carries over to later calls that pass a file name.
				mblnUseCurrDir=true;
				strTemp="";
				strWriteMe=strTemp+System.DateTime.Now.ToString("s") +"-"+ strWriteMe;
				strTemp =System.Environment.CurrentDirectory;
				strFileName =strTemp+"\\ErrorLog.txt";
				strFileName=CheckFileNameWeb(strFileName);
			}			
			try 
			{
				var info = new FileInfo(strFileName);
				if(mblnUseCurrDir==false)
				{
					strTemp = info.DirectoryName;
					var dir = new DirectoryInfo(strTemp);
					if (!dir.Exists)
						Directory.CreateDirectory(strTemp);
				}
				StreamWriter sw = info.AppendText();
				try 
				{
					sw.WriteLine(strWriteMe);
					sw.Close();
				} 
				catch 
				{
					sw.Close();
				}
			} 
			catch 								// drive might be readonly
			{
				// The retry puts "@" in front of the same path text, then repeats the directory
				// and append steps with their own failure codes.
				strFileName="@"+strFileName;
				try 
				{

					var info = new FileInfo(strFileName);
					if(mblnUseCurrDir==false)
					{
						strTemp = info.DirectoryName;
						var dir = new DirectoryInfo(strTemp);
						if (!dir.Exists) 
						{
							try
							{
								Directory.CreateDirectory(strTemp);
							}
							catch
							{
								return -2;
							}
						}
					}

					try 
					{
						StreamWriter sw = info.AppendText();
						try 
						{
							sw.WriteLine(strWriteMe);
							sw.Close();
						} 
						catch 
						{
							sw.Close();
						}
					} 
					catch 
					{
						return -3;
					}
				}
				catch 
				{
					return -1;
				}
			} // write to log error log file
			return 0;
		}

		private string CheckFileNameWeb(string strFileName)
		{
			string strTemp="";
			// Checks run in order: first the configured constant (also cached in Variables), then
			// the cached Variables value, then the given name, unless the current directory
			// contains "winnt" or "system32" in any case.
			strTemp=Constant.Constants.WebErrorTrapFileName;
			if (!strTemp.Equals(""))
			{
				mblnUseCurrDir=false;
				Variables.WebErrorTrapFileName=strTemp;
				return strTemp;
			}
			strTemp=Variables.WebErrorTrapFileName;
			if (!strTemp.Equals(""))
			{
				mblnUseCurrDir=false;
				return strTemp;
			}
			strTemp=System.Environment.CurrentDirectory;
			if (strTemp.ToLower().IndexOf("winnt")<0)
			{
				if (strTemp.ToLower().IndexOf("system32")<0)
				{
					return strFileName;
				}
			}
			// Example: a current directory of C:\WINNT\system32 and a base directory of
			// D:\sites\shop\ give strTemp1 "shop" and the path C:\WebErrorLogs\shop\ErrorLog.txt.
			// That path is cached for later calls.
			string strWebPath=AppDomain.CurrentDomain.BaseDirectory;
			string strTemp1=strWebPath.Substring(0,strWebPath.Length-1);

			//strWebPath is the website path
			//strTemp1 is the website path without tailing "\"
			string strTemp2="\\";
			int intIndx=strTemp1.LastIndexOf(strTemp2);
			strTemp1=strTemp1.Substring(intIndx+1,strTemp1.Length-(intIndx+1));

			strTemp=strTemp.Substring(0,1)+":\\WebErrorLogs\\"+strTemp1+"\\ErrorLog.txt"; 
			Variables.WebErrorTrapFileName=strTemp;
			return strTemp;
		}

		private bool mblnUseCurrDir=false;


	} // CLASS
} // NAMESPACE
