/*
 * Builds a query for the MSIDXS OLE DB provider from the search criteria set on the properties. It
 * runs the query through AdoActions and returns either the result DataView or a delimited list of
 * names. Both public entry points call ProcessSearchPhaseOne, which composes the SCOPE clause,
 * turns each non-empty attribute into FREETEXT terms and the contents text into a CONTAINS term,
 * and joins them with AND into mstrFullCommandString. The attribute builders share the scratch
 * fields mstrHdrSearch and mstrAttributesHdrSearch, so they must run one after another. NrMatches
 * reports the row count or a negative status.
 */
using System;
using System.Data;

// Dept of BLOB searching
namespace AdoAction
{
	public class IndexingServer
	{
		/*'''''''''''''''''''''''''''''''''''''''''''''''''''''''
		'''''''''''''''''''''''''''''''''''''''''''''''''''''''
		'''''''''''''''''''''''''''''''''''''''''''''''''''''''
		'''''''''''''    GENERAL REMARKS     '''''''''''''''''''
		'''''''''''''''''''''''''''''''''''''''''''''''''''''''

		 Indexing Server WHERE clause wants:  FREE_TEXT  instead of FREETEXT()
			SELECT DocTitle 
			FROM SCOPE() 
			WHERE CONTAINS(DocTitle, 'FORMSEARCH') or FREETEXT(DocTitle, 'FORMSEARCH')''
		'''''''''''''''''''''''''''''''''''''''''''''''''''''''
		'''''''''''''''''''''''''''''''''''''''''''''''''''''''
		'''''''''''''''''''''''''''''''''''''''''''''''''''''''
		*/


	// *********************************************************
	// *********************************************************
		private	string mstrISCatalog="System";			//	strISCatalog 			System, Default , Web, File System,
		/// <summary>
		/// Zero leaves the AdoActions row limit untouched; any other value is passed on as its
		/// MaxRows.
		/// </summary>
		private	int intMaxRows=0;						//	intISmaxRows
		/// <summary>
		/// Holds the row count after a search, or a status: -1 for a query error, -2 if the count
		/// could not be read, and -3 when no criterion produced a term. It is also set to 0 when
		/// the search text holds only reserved words.
		/// </summary>
		private	int mintNrMatches=0;					//	intNrMatches			0 if no match
		/// <summary>
		/// Separator between names in SelectDelimitedString; an empty value is replaced by "$" when
		/// the query runs.
		/// </summary>
		private string strDelimiter="$";

	// *********************************************************
	// *********************************************************



	// **********************************************
	// PROPERTIES   
	// **********************************************
		public string ISCatalog
		{
			get { return mstrISCatalog; }
			set { mstrISCatalog = value; }
		}
		public int MaxRows
		{
			get { return intMaxRows; }
			set { intMaxRows = value; }
		}
		public int NrMatches
		{
			get { return mintNrMatches; }
			set { mintNrMatches = value; }
		}
		public string Delimiter
		{
			get { return strDelimiter; }
			set { 
				strDelimiter = value; 
				}
		} // Delimiter


	// **********************************************
	// END PROPERTIES   
	// **********************************************







		private string mstrScope="";
		/// <summary>
		/// The finished query text that SelectFiles and SelectDelimitedString send; it is empty
		/// after a search that had no usable criterion.
		/// </summary>
		private string mstrFullCommandString = "";

		private string mstrDocTitle = "";
		/// <summary>
		/// Each mstrSearchDoc* field holds the generated FREETEXT terms for its attribute and is
		/// rebuilt on every search.
		/// </summary>
		private string mstrSearchDocTitle = "";

		private string mstrScopeWhereString = "";

		private string mstrDocSubject = "";
		private string mstrSearchDocSubject = "";
		private string mstrDocCategory= "";
		private string mstrSearchDocCategory = "";
		private string mstrDocKeywords = "";
		private string mstrSearchDocKeywords = "";
		private string mstrDocComments = "";
		private string mstrSearchDocComments = "";
		private string mstrDocAuthor = "";
		private string mstrSearchDocAuthor = "";
		private string mstrDocRevNumber = "";
		private string mstrSearchDocRevNumber = "";

		private int mintMinSize=0;
		private int mintMaxSize=0;

		/// <summary>
		/// Output of MakeSearchSSHdr for the attribute being built, still using the placeholder
		/// column name docAttribute.
		/// </summary>
		private string mstrAttributesHdrSearch="";
		private string mstrContentsSearch = "";
		private string mstrSearchContents = "";
		private string mstrHdrSearch = "";
		private string mstrFreeFormSearch = "";

		/// <summary>
		/// Column list placed after SELECT. Path comes first here and in every list this class
		/// sets, so column 0 of each row holds it, which SelectDelimitedString relies on.
		/// </summary>
		private string mstrSelectFieldList = "Path,DocTitle, filename, docauthor, docsubject, doccomments, doccategory, dockeywords, Characterization,docRevNumber ";


		public string Scope
		{
			get { return mstrScope; }
			set { mstrScope = value; }
		}
		public string DocTitle
		{
			get { return mstrDocTitle; }
			set { mstrDocTitle = value; }
		}
		public string DocSubject
		{
			get { return mstrDocSubject; }
			set { mstrDocSubject = value; }
		}
		public string DocCategory
		{
			get { return mstrDocCategory; }
			set { mstrDocCategory = value; }
		}
		public string DocKeywords
		{
			get { return mstrDocKeywords; }
			set { mstrDocKeywords = value; }
		}
		public string DocComments
		{
			get { return mstrDocComments; }
			set { mstrDocComments = value; }
		}
		public string DocAuthor
		{
			get { return mstrDocAuthor; }
			set { mstrDocAuthor = value; }
		}
		public string DocRevNumber
		{
			get { return mstrDocRevNumber; }
			set { mstrDocRevNumber = value; }
		}
		public int MinSize
		{
			get { return mintMinSize; }
			set { mintMinSize = value; }
		}
		public int MaxSize
		{
			get { return mintMaxSize; }
			set { mintMaxSize = value; }
		}	
		public string ContentsSearch
		{
			get { return mstrContentsSearch; }
			set { mstrContentsSearch = value; }
		}
		public string FreeFormSearch
		{
			get { return mstrFreeFormSearch; }
			set { mstrFreeFormSearch = value; }
		}	








	// ------------------- FUNCTIONS ------------------------

		public int ClearAll()
		{
			// Resets the criteria, generated terms, size limits, field list and match count.
			// ISCatalog, MaxRows, Delimiter and the last command text are kept.
			mintNrMatches=0;
			mstrContentsSearch="";
			mstrFreeFormSearch="";
			mstrHdrSearch="";
			mstrScope="";
			mstrScopeWhereString="";
			mstrDocTitle = "";
			mstrDocSubject = "";
			mstrDocCategory= "";
			mstrDocKeywords = "";
			mstrDocComments = "";
			mstrDocAuthor = "";
			mstrDocRevNumber = "";
			mstrSearchDocTitle = "";
			mstrSearchDocSubject = "";
			mstrSearchDocCategory = "";
			mstrSearchDocKeywords = "";
			mstrSearchDocComments = "";
			mstrSearchDocAuthor = "";
			mstrSearchDocRevNumber = "";
			mintMinSize=0;
			mintMaxSize=0;
			mstrAttributesHdrSearch="";
			mstrSelectFieldList = "Path,DocTitle, dockeywords, docauthor, docsubject, filename,doccomments, doccategory, Characterization, docRevNumber ";
			return 0;
		} // ClearAll


		/// <summary>
		/// Sets mstrScopeWhereString to the FROM ... WHERE prefix. A scope has its quotes removed
		/// and its backslashes normalised to doubled ones, with any pair that is already doubled
		/// collapsed first so it is not doubled twice. Example: C:\docs\reports becomes FROM
		/// SCOPE('"C:\\docs\\reports"') WHERE.
		/// </summary>
		private int MakeScopeString()
		{
			mstrScopeWhereString="";
			if (!mstrScope.Equals(""))
			{
				string strReplaceMeScope = "";
				strReplaceMeScope = mstrScope.Replace("\"","");
				strReplaceMeScope = strReplaceMeScope.Replace("'","");  // '
				strReplaceMeScope = strReplaceMeScope.Replace(@"\\",@"\");
				strReplaceMeScope = strReplaceMeScope.Replace(@"\",@"\\");
				strReplaceMeScope="'\""+strReplaceMeScope+"\"'";
				mstrScopeWhereString = " FROM SCOPE("+strReplaceMeScope+") WHERE ";
				
			} // if mstrScope.Equals("")
            else	// must search whole catalog
			    mstrScopeWhereString = " FROM SCOPE() WHERE ";

			return 0;
		} // MakeScopeString


		/// <summary>
		/// Both field-list helpers set the same list; ProcessSearchPhaseOne calls this one only
		/// when the list is empty.
		/// </summary>
		public int MakeFListFileName()
		{
			mstrSelectFieldList = "Path,DocTitle, dockeywords, docauthor, docsubject, filename,doccomments, doccategory, Characterization, docRevNumber ";
			return 0;
		} // MakeFListFileName


		public int MakeFListMany()
		{
			mstrSelectFieldList = "Path,DocTitle, dockeywords, docauthor, docsubject, filename,doccomments, doccategory, Characterization, docRevNumber ";
			return 0;
		} // MakeFListMany




		// *************************************************************
		// BEGIN SEARCH ROUTINES
		// *************************************************************


		private int MakeSearchString()
		{
			// Builds mstrSearchContents from ContentsSearch. The text is padded with spaces and
			// lowercased so RemoveReservedWords can match whole words, then each word is quoted
			// and the result is wrapped in CONTAINS('...'). Returns -1 with NrMatches 0 when only
			// reserved words remain, leaving the contents term empty so nothing is joined for it.
			string strFullSs;
			string strTempSearch;
			mstrSearchContents="";

			if (!mstrFreeFormSearch.Equals(""))
                mstrFullCommandString = " select Characterization,DocTitle,Path, docauthor, docsubject, doccomments, doccategory, dockeywords, docRevNumber "  + mstrScopeWhereString+mstrFreeFormSearch;

			// In ProcessSearchPhaseOne this runs after the attribute builders, and each of them
			// clears mstrHdrSearch, so control goes on to the contents branch.
			if (!mstrHdrSearch.Equals(""))
				return MakeSearchSSHdr();

			if (mstrFreeFormSearch.Equals(""))
			if (!mstrContentsSearch.Equals(""))
			{
				strTempSearch=" "+mstrContentsSearch.Trim().ToLower()+" ";
				strTempSearch=RemoveReservedWords(strTempSearch);
				if (strTempSearch.Equals(""))
				{
					mintNrMatches=0;
					return -1;
				}

				// Example: " red car " becomes " CONTAINS(' "red" AND "car" ')".
				strFullSs=MakeQuotesString(strTempSearch);
				strFullSs=" CONTAINS('"+strFullSs+"')";
				mstrSearchContents=strFullSs;
			}
			return 0;
		} // MakeSearchString

		/// <summary>
		/// Splits the text on spaces and wraps each token in double quotes, unless it is a
		/// parenthesis or one of NEAR, AND, OR, NOT in any case. An AND is put between two quoted
		/// words that stand side by side. The output keeps a leading and trailing space, which
		/// MakeSearchSSHdr needs to find the quote marks. Example: " red car or bike " becomes "
		/// "red" AND "car" or "bike" ".
		/// </summary>
		private string MakeQuotesString(string strInputString)
		{
			string strRop;
			string strFinalOp="";
			int intSpotIndx = -1;
			int intNewLen;
			string strTempSearchCopy="";

			strTempSearchCopy=strInputString;

			// Each pass removes one token, so the loop handles at most 1000 tokens and any tokens
			// past that are not appended.
			int intMax=1000;	// if this gets larger than 1000, something is wrong
			for(int intW=0;intW<intMax; intW++)
			{
				strTempSearchCopy=strTempSearchCopy.Trim();
				intSpotIndx=0;
				intSpotIndx=strTempSearchCopy.IndexOf(" ",intSpotIndx);
				// After Trim the text cannot start with a space, so a negative index means no
				// space is left and the rest is the last token.
				if (intSpotIndx<=0)
				{
					strRop=strTempSearchCopy;
					strTempSearchCopy="";
				}
				else
				{
					try
					{
						strRop=strTempSearchCopy.Substring(0,intSpotIndx);
					}
					catch
					{
						break;		// big error
					}
					intNewLen=strTempSearchCopy.Length;
					try
					{
						strTempSearchCopy=strTempSearchCopy.Substring(intSpotIndx+1,intNewLen-intSpotIndx-1);
					}
					catch
					{
						break; // big error
					}
					strTempSearchCopy=strTempSearchCopy.Trim();
				}

				switch(strRop.ToUpper())
				{
					case("("):
						break;
					case(")"):
						break;
					case("NEAR"):
						break;
					case("AND"):
						break;
					case("OR"):
						break;
					case("NOT"):
						break;
					default:
						strRop="\""+strRop+"\"";
						break;
				}
				strFinalOp=strFinalOp+" "+strRop+" " ;
				if (strTempSearchCopy.Equals("")) break;
			} // INFIN loop
			// Joining leaves runs of at most two spaces, which these passes collapse. A quote,
			// space, quote sequence then marks two adjacent words and gets an explicit AND.
			strFinalOp=strFinalOp.Replace("  "," ");
			strFinalOp=strFinalOp.Replace("  "," ");
			strFinalOp=strFinalOp.Replace("  "," ");
			strFinalOp=strFinalOp.Replace("\" \"","\" AND \"");
			return strFinalOp;

		} // MakeQuotesString

		/// <summary>
		/// Feeds DocTitle through MakeSearchSSHdr via mstrHdrSearch and renames the placeholder
		/// docAttribute to docTitle. It then clears both scratch fields so the next builder starts
		/// empty. Example: "annual budget" gives FREETEXT(docTitle,'annual') AND
		/// FREETEXT(docTitle,'budget'). The other MakeSearchDoc* methods repeat these steps for
		/// their own property and column.
		/// </summary>
		private int MakeSearchDocTitle()
		{
			mstrSearchDocTitle="";
			if (!mstrDocTitle.Equals(""))
			{
				mstrHdrSearch=mstrDocTitle;
				MakeSearchSSHdr();
				mstrSearchDocTitle=mstrAttributesHdrSearch.Replace("docAttribute","docTitle");
				mstrAttributesHdrSearch = "";
				mstrHdrSearch = "";
			}
			return 0;
		} // MakeSearchDocTitle

		private int MakeSearchDocSubject()
		{
			mstrSearchDocSubject="";
			if (!mstrDocSubject.Equals(""))
			{
				mstrHdrSearch=mstrDocSubject;
				MakeSearchSSHdr();
				// Replace is case-sensitive, and MakeSearchSSHdr emits exactly "docAttribute", so
				// the placeholder is always found.
				mstrSearchDocSubject=mstrAttributesHdrSearch.Replace("docAttribute","docSubject");
				mstrAttributesHdrSearch = "";
				mstrHdrSearch = "";
			}
			return 0;
		} // MakeSearchDocSubject

		private int MakeSearchDocCategory()
		{
			mstrSearchDocCategory="";
			if (!mstrDocCategory.Equals(""))
			{
				mstrHdrSearch=mstrDocCategory;
				MakeSearchSSHdr();
				mstrSearchDocCategory=mstrAttributesHdrSearch.Replace("docAttribute","docCategory");
				mstrAttributesHdrSearch = "";
				mstrHdrSearch = "";
			}
			return 0;
		} // MakeSearchDocCategory

		private int MakeSearchDocKeywords()
		{
			mstrSearchDocKeywords="";
			if (!mstrDocKeywords.Equals(""))
			{
				mstrHdrSearch=mstrDocKeywords;
				MakeSearchSSHdr();
				mstrSearchDocKeywords=mstrAttributesHdrSearch.Replace("docAttribute","docKeywords");
				mstrAttributesHdrSearch = "";
				mstrHdrSearch = "";
			}
			return 0;
		} // MakeSearchDocKeywords

		private int MakeSearchDocComments()
		{
			mstrSearchDocComments="";
			if (!mstrDocComments.Equals(""))
			{
				mstrHdrSearch=mstrDocComments;
				MakeSearchSSHdr();
				mstrSearchDocComments=mstrAttributesHdrSearch.Replace("docAttribute","docComments");
				mstrAttributesHdrSearch = "";
				mstrHdrSearch = "";
			}
			return 0;
		} // MakeSearchDocComments

		private int MakeSearchDocAuthor()
		{
			mstrSearchDocAuthor="";
			if (!mstrDocAuthor.Equals(""))
			{
				mstrHdrSearch=mstrDocAuthor;
				MakeSearchSSHdr();
				mstrSearchDocAuthor=mstrAttributesHdrSearch.Replace("docAttribute","docAuthor");
				mstrAttributesHdrSearch = "";
				mstrHdrSearch = "";
			}
			return 0;
		} // MakeSearchDocAuthor
		private int MakeSearchDocRevNumber()
		{
			mstrSearchDocRevNumber="";
			if (!mstrDocRevNumber.Equals(""))
			{
				mstrHdrSearch=mstrDocRevNumber;
				MakeSearchSSHdr();
				mstrSearchDocRevNumber=mstrAttributesHdrSearch.Replace("docAttribute","docRevNumber");
				mstrAttributesHdrSearch = "";
				mstrHdrSearch = "";
			}
			return 0;
		} // MakeSearchDocRevNumber
		/// <summary>
		/// Turns mstrHdrSearch into FREETEXT terms over the placeholder column and stores them in
		/// mstrAttributesHdrSearch. Nothing is stored when a free-form query is set or the input is
		/// empty. Returns -1 and sets NrMatches to 0 when only reserved words remain, so the
		/// calling builder copies an empty string and its attribute adds nothing.
		/// </summary>
		private int MakeSearchSSHdr()
		{
			string strFullSs = "";
			string strTempSearch="";
			mstrAttributesHdrSearch="";
			if (mstrFreeFormSearch.Equals(""))
			if (!mstrHdrSearch.Equals(""))
			{
				if (mstrAttributesHdrSearch.Equals(""))
				{
					strTempSearch=" "+mstrHdrSearch.Trim().ToLower()+" ";
					strTempSearch=RemoveReservedWords(strTempSearch);
					// Unlike the contents path, attribute text also loses asterisks and NEAR
					// operators before quoting.
					strTempSearch=RemoveNearHdr(strTempSearch);

					if (strTempSearch.Equals(""))
					{
						mintNrMatches=0;
						return -1;
					}


					strFullSs=MakeQuotesString(strTempSearch);
					// Each opening quote, preceded by a space, becomes the head of a FREETEXT
					// call, and each closing quote, followed by a space, closes it. Operators and
					// parentheses pass through unchanged. Example: " "red" AND "car" " becomes "
					// FREETEXT(docAttribute,'red') AND FREETEXT(docAttribute,'car') ".
					strFullSs=strFullSs.Replace(" \"", " FREETEXT(docAttribute,'"); 
					strFullSs=strFullSs.Replace("\" ", "') "); 
					mstrAttributesHdrSearch = strFullSs ;
				} // if first execution 
			} // if doc attribute search string is not empty
			return 0;
		} // MakeSearchSSHdr
		
		/// <summary>
		/// Returns null when phase one found no usable criterion. Otherwise it returns the view
		/// from SelectFiles, with NrMatches holding the count or an error status.
		/// </summary>
		public DataView ProcessSearchDataView()
		{
			int intRetVal=0;
			intRetVal=ProcessSearchPhaseOne();
			if (intRetVal==0)
				return SelectFiles();
			else
				return null;
		} // DataView ProcessSearchDataView
		/// <summary>
		/// Works like the DataView entry point, but an empty string signals a query or count error
		/// (or zero rows) and null signals that no criterion was usable.
		/// </summary>
		public string ProcessSearchDelimitedString()
		{
			int intRetVal=0;
			intRetVal=ProcessSearchPhaseOne();
			if (intRetVal==0)
				return SelectDelimitedString();
			else
				return null;

		} // ProcessSearchDelimitedString



		/// <summary>
		/// Assembles the full query. A free-form search is appended raw after WHERE and skips all
		/// builders. Otherwise each attribute term and the contents term is wrapped in parentheses
		/// and joined with AND in a fixed order: title, subject, category, keywords, comments,
		/// author, revision number, contents. Example: title "budget" and category "finance" give
		/// SELECT &lt;fields&gt; FROM SCOPE() WHERE ( FREETEXT(docTitle,'budget') ) AND (
		/// FREETEXT(docCategory,'finance') ).
		/// </summary>
		private int ProcessSearchPhaseOne()
		{
			int intRetVal=0;
			// Counts the terms added so far. The first term gets no AND, and a count of zero at
			// the end means no criterion survived.
			int intNotFirst = 0;
			intRetVal=MakeScopeString();

			if (mstrSelectFieldList.Equals(""))
				intRetVal=MakeFListFileName();
			string strSearchCmd="";
			strSearchCmd="SELECT "+mstrSelectFieldList+mstrScopeWhereString;
			if (!mstrFreeFormSearch.Equals(""))
			{
				strSearchCmd=strSearchCmd+mstrFreeFormSearch;
				mstrFullCommandString = strSearchCmd;
				return 0;
			}
				// Return values are overwritten; each builder signals an empty result through its
				// own output field instead.
				intRetVal=MakeSearchDocTitle();
				intRetVal=MakeSearchDocSubject();
				intRetVal=MakeSearchDocCategory();
				intRetVal=MakeSearchDocKeywords();
				intRetVal=MakeSearchDocComments();
				intRetVal=MakeSearchDocAuthor();
				intRetVal=MakeSearchDocRevNumber();
				intRetVal=MakeSearchString();


				if (!mstrSearchDocTitle.Equals(""))
				{
					if (intNotFirst>0)
						strSearchCmd=strSearchCmd+" AND ( "+mstrSearchDocTitle+" ) ";
					else
						strSearchCmd=strSearchCmd+" ( "+mstrSearchDocTitle+" ) ";
					intNotFirst++;
				}

				if (!mstrSearchDocSubject.Equals(""))
				{
					if (intNotFirst>0)
						strSearchCmd=strSearchCmd+" AND ( "+mstrSearchDocSubject+" ) ";
					else
						strSearchCmd=strSearchCmd+" ( "+mstrSearchDocSubject+" ) ";
					intNotFirst++;
				}

				if (!mstrSearchDocCategory.Equals(""))
				{
					if (intNotFirst>0)
						strSearchCmd=strSearchCmd+" AND ( "+mstrSearchDocCategory+" ) ";
					else
						strSearchCmd=strSearchCmd+" ( "+mstrSearchDocCategory+" ) ";
					intNotFirst++;
				}

				if (!mstrSearchDocKeywords.Equals(""))
				{
					if (intNotFirst>0)
						strSearchCmd=strSearchCmd+" AND ( "+mstrSearchDocKeywords+" ) ";
					else
						strSearchCmd=strSearchCmd+" ( "+mstrSearchDocKeywords+" ) ";
					intNotFirst++;
				}

				if (!mstrSearchDocComments.Equals(""))
				{
					if (intNotFirst>0)
						strSearchCmd=strSearchCmd+" AND ( "+mstrSearchDocComments+" ) ";
					else
						strSearchCmd=strSearchCmd+" ( "+mstrSearchDocComments+" ) ";
					intNotFirst++;
				}

				if (!mstrSearchDocAuthor.Equals(""))
				{
					if (intNotFirst>0)
						strSearchCmd=strSearchCmd+" AND ( "+mstrSearchDocAuthor+" ) ";
					else
						strSearchCmd=strSearchCmd+" ( "+mstrSearchDocAuthor+" ) ";
					intNotFirst++;
				}
				if (!mstrSearchDocRevNumber.Equals(""))
				{
					if (intNotFirst>0)
						strSearchCmd=strSearchCmd+" AND ( "+mstrSearchDocRevNumber+" ) ";
					else
						strSearchCmd=strSearchCmd+" ( "+mstrSearchDocRevNumber+" ) ";
					intNotFirst++;
				}
				if (!mstrSearchContents.Equals(""))
				{
					if (intNotFirst>0)
						strSearchCmd=strSearchCmd+" AND ( "+mstrSearchContents+" ) ";
					else
						strSearchCmd=strSearchCmd+" ( "+mstrSearchContents+" ) ";
					intNotFirst++;
				}

				if (intNotFirst>0)
				{
					mstrFullCommandString = strSearchCmd  ;
				}
				else
				{
					// NrMatches -3 and an empty command tell callers that no criterion was usable.
					mintNrMatches=-3;
					mstrFullCommandString="";
					return -1;
				}
				return 0;
				
		} // ProcessSearchPhaseOne



		/// <summary>
		/// Runs mstrFullCommandString against the catalog named by ISCatalog (System when empty)
		/// through the MSIDXS provider, with DontLogErrorToDataBase set. NrMatches becomes -1 when
		/// AdoActions reports an error message and -2 when reading Count throws. The view is
		/// returned in both cases.
		/// </summary>
		private DataView SelectFiles()
		{
			if (mstrISCatalog=="") mstrISCatalog="System";
			AdoActions clsAd = new AdoActions();
			string _connectString = "Provider=MSIDXS;Data Source="+mstrISCatalog+";";     // "Provider=MSIDXS;Data Source=System;"
			clsAd.DontLogErrorToDataBase=true;
			if (intMaxRows!=0)
				clsAd.MaxRows = intMaxRows;
			clsAd.DataBaseType=Constant.Constants.DataBaseTypeEnum.OleDb;
			clsAd.ConnectionString= _connectString;
			clsAd.SqlString = mstrFullCommandString;
			DataView dvFiles=clsAd.SelectDataView();
			mintNrMatches=0;
			
			if (!clsAd.ErrorMessage.Equals(""))
			{
				System.Diagnostics.Debug.Write(mstrFullCommandString);
				System.Diagnostics.Debug.Write(clsAd.ErrorMessage);
				mintNrMatches=-1;
			} // if ADO had error
			else	// count the returned record set size
			{
				try 
				{
					mintNrMatches=dvFiles.Count;
				} 
				catch 
				{
					mintNrMatches=-2;
				}
			} // count...
			clsAd=null;
			return dvFiles;
		} // SelectFiles

		// Delimits the members of the results list delimited w/ 
		// strDelimiter default is "$"
		private string SelectDelimitedString()
		{
			// Runs the same query through the three-argument SelectDataView overload and joins
			// column 0 of each row with Delimiter, cutting each value at its first period.
			// Example: rows C:\a\report.doc and C:\b\notes give C:\a\report$C:\b\notes.
			string strTemp="";
			string strRetVal="";
			int intIndx=0;
			if (strDelimiter.Equals(""))
				strDelimiter="$";
			AdoActions clsAd = new AdoActions();
			if (mstrISCatalog=="") mstrISCatalog="System";
			string _connectString = "Provider=MSIDXS;Data Source="+mstrISCatalog+";";
			clsAd.DontLogErrorToDataBase=true;
			if (intMaxRows!=0)
				clsAd.MaxRows = intMaxRows;
			DataView dvFiles=clsAd.SelectDataView(Constant.Constants.DataBaseTypeEnum.OleDb,_connectString,mstrFullCommandString);
			mintNrMatches=0;
			
			if (!clsAd.ErrorMessage.Equals(""))
			{
				System.Diagnostics.Debug.Write(mstrFullCommandString);
				System.Diagnostics.Debug.Write(clsAd.ErrorMessage);
				mintNrMatches=-1;
				return "";
			} // if ADO had error
			else	// count the returned record set size
			{
				try 
				{
					mintNrMatches=dvFiles.Count;
				} 
				catch 
				{
					mintNrMatches=-2;
					return "";
				}
			} // count...
			foreach (DataRowView drv in dvFiles) 
			{
				strTemp=drv[0].ToString();
				intIndx=-1;
				intIndx=strTemp.IndexOf(".");
				if (intIndx==-1)
					if (strRetVal.Equals(""))
						strRetVal+=strTemp;
					else
						strRetVal=strRetVal+strDelimiter+strTemp;
				else
					if (strRetVal.Equals(""))
						strRetVal+=strTemp.Substring(0,intIndx);
					else
						strRetVal=strRetVal+strDelimiter+strTemp.Substring(0,intIndx);
			}


			clsAd=null;
			return strRetVal;
		} // SelectDelimitedString

		/// <summary>
		/// Rewrites NEAR combined with AND, AND NOT or OR to the plain operator and removes
		/// asterisks. Only lowercase forms bounded by spaces are matched, so callers pass
		/// lowercased, space-padded text. Example: " budget and near plan " becomes " budget and
		/// plan ".
		/// </summary>
		private string RemoveNearHdr(string strInput)
		{
			string strTemp2;
			string strTemp3;
			// do not allow "near", "and not near" clauses in attribute search
			strTemp2=strInput;
			strTemp2=strTemp2.Replace("*","");
			strTemp2=strTemp2.Replace(" and near "," and ");
			strTemp2=strTemp2.Replace(" and not near "," and ");
			strTemp2=strTemp2.Replace(" or near "," or ");
			// strTemp3 is only a test copy with every operator stripped; it decides whether to
			// return an empty string and is never returned itself.
			strTemp3=" "+strTemp2+" ";
			strTemp3=strTemp3.Replace(" and ", " ");
			strTemp3=strTemp3.Replace(" not ", " ");
			strTemp3=strTemp3.Replace(" or ", " ");
			strTemp3=strTemp3.Replace(" near ", " ");
			strTemp3=strTemp3.Replace("   "," ");
			strTemp3=strTemp3.Replace("  "," ");
			strTemp3=strTemp3.Replace("  "," ");
			strTemp3=strTemp3.Trim();
			if (strTemp3.Equals("")) strTemp2="";
			return strTemp2;
		} // RemoveNearHdr

	// returns an empty string when all that is left is reserved words
		private string RemoveReservedWords(string strInput)
		{
			// Callers pass lowercased text padded with a space on each side, so every stop word,
			// including the first and last, matches as a whole word between spaces.
			string strTemp2;
			string strTemp3;
			strTemp2=strInput;
			// Quotes are removed so none reach the quoted literals built later; commas, semicolons
			// and colons become word breaks.
			strTemp2=strTemp2.Replace("\"","");
			strTemp2=strTemp2.Replace("'","");
			strTemp2=strTemp2.Replace(","," ");
			strTemp2=strTemp2.Replace(";"," ");
			strTemp2=strTemp2.Replace(":"," ");
			// Each stop word becomes two spaces, not one, so the following word keeps a leading
			// space and can still match. Example: " of the " becomes "  the " here and "   " after
			// the " the " call.
			strTemp2=strTemp2.Replace(" about ","  ") ;
			strTemp2=strTemp2.Replace(" what ","  ") ;
			strTemp2=strTemp2.Replace(" their ","  ") ;
			strTemp2=strTemp2.Replace(" on ","  ") ;
			strTemp2=strTemp2.Replace(" if ","  ") ;
			strTemp2=strTemp2.Replace(" come ","  ") ;
			strTemp2=strTemp2.Replace(" after ","  ") ;
			strTemp2=strTemp2.Replace(" were ","  ") ;
			strTemp2=strTemp2.Replace(" the ","  ") ;
			strTemp2=strTemp2.Replace(" of ","  ") ;
			strTemp2=strTemp2.Replace(" how ","  ") ;
			strTemp2=strTemp2.Replace(" can ","  ") ;
			strTemp2=strTemp2.Replace(" into ","  ") ;
			strTemp2=strTemp2.Replace(" did ","  ") ;
			strTemp2=strTemp2.Replace(" also ","  ") ;
			strTemp2=strTemp2.Replace(" when ","  ") ;
			strTemp2=strTemp2.Replace(" them ","  ") ;
			strTemp2=strTemp2.Replace(" only ","  ") ;
			strTemp2=strTemp2.Replace(" in ","  ") ;
			strTemp2=strTemp2.Replace(" could ","  ") ;
			strTemp2=strTemp2.Replace(" all ","  ") ;
			strTemp2=strTemp2.Replace(" another ","  ") ;
			strTemp2=strTemp2.Replace(" while ","  ") ;
			strTemp2=strTemp2.Replace(" these ","  ") ;
			strTemp2=strTemp2.Replace(" our ","  ") ;
			strTemp2=strTemp2.Replace(" it ","  ") ;
			strTemp2=strTemp2.Replace(" does ","  ") ;
			strTemp2=strTemp2.Replace(" which ","  ") ;
			strTemp2=strTemp2.Replace(" there ","  ") ;
			strTemp2=strTemp2.Replace(" other ","  ") ;
			strTemp2=strTemp2.Replace(" is ","  ") ;
			strTemp2=strTemp2.Replace(" do ","  ") ;
			strTemp2=strTemp2.Replace(" an ","  ") ;
			strTemp2=strTemp2.Replace(" where ","  ") ;
			strTemp2=strTemp2.Replace(" then ","  ") ;
			strTemp2=strTemp2.Replace(" will ","  ") ;
			strTemp2=strTemp2.Replace(" this ","  ") ;
			strTemp2=strTemp2.Replace(" over ","  ") ;
			strTemp2=strTemp2.Replace(" just ","  ") ;
			strTemp2=strTemp2.Replace(" else ","  ") ;
			strTemp2=strTemp2.Replace(" any ","  ") ;
			strTemp2=strTemp2.Replace(" who ","  ") ;
			strTemp2=strTemp2.Replace(" they ","  ") ;
			strTemp2=strTemp2.Replace(" out ","  ") ;
			strTemp2=strTemp2.Replace(" its ","  ") ;
			strTemp2=strTemp2.Replace(" each ","  ") ;
			strTemp2=strTemp2.Replace(" to ","  ") ;
			strTemp2=strTemp2.Replace(" same ","  ") ;
			strTemp2=strTemp2.Replace(" many ","  ") ;
			strTemp2=strTemp2.Replace(" get ","  ") ;
			strTemp2=strTemp2.Replace(" at ","  ") ;
			strTemp2=strTemp2.Replace(" would ","  ") ;
			strTemp2=strTemp2.Replace(" through ","  ") ;
			strTemp2=strTemp2.Replace(" said ","  ") ;
			strTemp2=strTemp2.Replace(" make ","  ") ;
			strTemp2=strTemp2.Replace(" from ","  ") ;
			strTemp2=strTemp2.Replace(" as ","  ") ;
			strTemp2=strTemp2.Replace(" with ","  ") ;
			strTemp2=strTemp2.Replace(" those ","  ") ;
			strTemp2=strTemp2.Replace(" re ","  ") ;
			strTemp2=strTemp2.Replace(" like ","  ") ;
			strTemp2=strTemp2.Replace(" for ","  ") ;
			strTemp2=strTemp2.Replace(" are ","  ") ;
			strTemp2=strTemp2.Replace(" your ","  ") ;
			strTemp2=strTemp2.Replace(" too ","  ") ;
			strTemp2=strTemp2.Replace(" see ","  ") ;
			strTemp2=strTemp2.Replace(" me ","  ") ;
			strTemp2=strTemp2.Replace(" got ","  ") ;
			strTemp2=strTemp2.Replace(" be ","  ") ;
			strTemp2=strTemp2.Replace(" you ","  ") ;
			strTemp2=strTemp2.Replace(" more ","  ") ;
			strTemp2=strTemp2.Replace(" had ","  ") ;
			strTemp2=strTemp2.Replace(" been ","  ") ;
			strTemp2=strTemp2.Replace(" under ","  ") ;
			strTemp2=strTemp2.Replace(" since ","  ") ;
			strTemp2=strTemp2.Replace(" might ","  ") ;
			strTemp2=strTemp2.Replace(" has ","  ") ;
			strTemp2=strTemp2.Replace(" because ","  ") ;
			strTemp2=strTemp2.Replace(" have ","  ") ;
			strTemp2=strTemp2.Replace(" being ","  ") ;
			strTemp2=strTemp2.Replace(" use ","  ") ;
			strTemp2=strTemp2.Replace(" so ","  ") ;
			strTemp2=strTemp2.Replace(" most ","  ") ;
			strTemp2=strTemp2.Replace(" he ","  ") ;
			strTemp2=strTemp2.Replace(" before ","  ") ;
			strTemp2=strTemp2.Replace(" up ","  ") ;
			strTemp2=strTemp2.Replace(" should ","  ") ;
			strTemp2=strTemp2.Replace(" him ","  ") ;
			strTemp2=strTemp2.Replace(" but ","  ") ;
			strTemp2=strTemp2.Replace(" was ","  ") ;
			strTemp2=strTemp2.Replace(" such ","  ") ;
			strTemp2=strTemp2.Replace(" my ","  ") ;
			strTemp2=strTemp2.Replace(" here ","  ") ;
			strTemp2=strTemp2.Replace(" both ","  ") ;
			strTemp2=strTemp2.Replace(" want ","  ") ;
			strTemp2=strTemp2.Replace(" still ","  ") ;
			strTemp2=strTemp2.Replace(" must ","  ") ;
			strTemp2=strTemp2.Replace(" her ","  ") ;
			strTemp2=strTemp2.Replace(" between ","  ") ;
			strTemp2=strTemp2.Replace(" very ","  ") ;
			strTemp2=strTemp2.Replace(" some ","  ") ;
			strTemp2=strTemp2.Replace(" much ","  ") ;
			strTemp2=strTemp2.Replace(" well ","  ") ;
			strTemp2=strTemp2.Replace(" that ","  ") ;
			strTemp2=strTemp2.Replace(" now ","  ") ;
			strTemp2=strTemp2.Replace(" his ","  ") ;
			strTemp2=strTemp2.Replace(" came ","  ") ;
			strTemp2=strTemp2.Replace(" we ","  ") ;
			strTemp2=strTemp2.Replace(" than ","  ") ;
			strTemp2=strTemp2.Replace(" no ","  ") ;
			strTemp2=strTemp2.Replace(" himself ","  ") ;
			strTemp2=strTemp2.Replace(" by ","  ") ;
			strTemp2=strTemp2.Replace(" way ","  ") ;
			// Unlike the word entries, "$" is removed wherever it appears, not only as a whole
			// word.
			strTemp2=strTemp2.Replace("$","  ") ; 
			strTemp2=strTemp2.Replace(" take ","  ") ;
			strTemp2=strTemp2.Replace(" never ","  ") ;

			// Parentheses are padded so they become separate tokens, which MakeQuotesString leaves
			// unquoted.
			strTemp2=strTemp2.Replace(")"," ) ");
			strTemp2=strTemp2.Replace("(", " ( ");
			strTemp2=strTemp2.Replace("  ", " ");	// if 2 blank
			strTemp2=strTemp2.Replace("  ", " ");	// if 3 blank
			strTemp2=strTemp2.Replace("  ", " ");	// if 4 blank
			strTemp2=strTemp2.Replace("  ", " ");	// if 5 blank
			strTemp2=strTemp2.Replace("  ", " ");	// if 6 blank
			strTemp2=strTemp2.Replace("  ", " ");	// if 7 blank
			strTemp2=strTemp2.Replace("  ", " ");	// if 8 blank
			strTemp2=strTemp2.Replace("  ", " ");	// if 9 blank
			strTemp2=strTemp2.Replace("  ", " ");	// if 10 blank
			strTemp2=strTemp2.Trim();

			// Merges pairs of adjacent operators left behind by stop-word removal into one; only
			// the listed pairs are handled.
			strTemp2=strTemp2.Replace(" and and "," and ");
			strTemp2=strTemp2.Replace(" near and "," near ");
			strTemp2=strTemp2.Replace(" or or "," or ");
			strTemp2=strTemp2.Replace(" and or "," and ");
			strTemp2=strTemp2.Replace(" near or "," near ");
			strTemp2=strTemp2.Replace(" near near "," near ");
			strTemp2=strTemp2.Replace(" or and "," and ");
			strTemp2=strTemp2.Trim();

			// Example: " the and of " reduces to "and". This copy then holds nothing once the
			// operator is stripped, so the method returns an empty string.
			strTemp3=" "+strTemp2+" "; 
			strTemp3=strTemp3.Replace(" and ", " ");
			strTemp3=strTemp3.Replace(" not ", " ");
			strTemp3=strTemp3.Replace(" or ", " ");
			strTemp3=strTemp3.Replace(" near ", " ");
			strTemp3=strTemp3.Trim();
			if (strTemp3.Equals("")) strTemp2="";

			return strTemp2;
		} // RemoveReservedWords



	} // CLASS
} // NAMESPACE
