/*
 * Checks AdoActions against the ODBC test database and the typed getters of ParamStatic. Both
 * fixtures call TestParameters.Insert first, because ParamStatic reads the Parameters table once
 * per process and the test rows must already be there.
 */
using System;
using System.Data;
using System.Linq;
using Constant;
using Xunit;

namespace AdoAction.Tests
{
	public class AdoActionsTests : TempFolderTest
	{
		public AdoActionsTests()
		{
			TestParameters.Insert();
		} //end constructor

		[Fact]
		public void DefaultConnectionRunsStoredProcedure()
		{
			AdoActions AdoObjActions = new AdoActions();
			AdoObjActions.SqlString = "PParameters_Select";
			AdoObjActions.CommandTypeIsStoredProcedure = true;
			DataView dvView = AdoObjActions.SelectDataView();
			Assert.Equal("", AdoObjActions.ErrorMessage);
			// When no connection is set yet, the constructor copies the Constants defaults into
			// the static Variables. With the Odbc type, the stored procedure then runs as {call
			// PParameters_Select}.
			Assert.Equal(Constants.ConnectionString, Variables.ConnectionString);
			Assert.Equal(Constants.DataBaseTypeEnum.Odbc, Variables.DataBaseType);
			dvView.RowFilter = "paramkey = 'INT_SHELL_COMMAND_TIMEOUT'";
			Assert.Equal("6000", dvView[0][1].ToString());
		}

		[Fact]
		public void MaxRowsLimitsTheRows()
		{
			AdoActions AdoObjActions = new AdoActions();
			// MaxRows goes to Fill as its row limit; the default 0 lets Fill return every row.
			AdoObjActions.MaxRows = 1;
			DataView dvView = AdoObjActions.SelectDataView(Constants.DataBaseTypeEnum.Odbc, Constants.ConnectionString, "SELECT ParamKey FROM Parameters");
			Assert.Single(dvView.Cast<DataRowView>());
		}

		[Fact]
		public void FailingSqlReturnsNullAndLogs()
		{
			AdoActions AdoObjActions = new AdoActions();
			AdoObjActions.SqlString = "SELECT * FROM NoSuchTable";
			// The catch stores ex.Message, logs it through ErrorTrapping to ErrorLog.txt in the
			// temporary current directory, and returns null.
			Assert.Null(AdoObjActions.SelectDataView());
			Assert.NotEqual("", AdoObjActions.ErrorMessage);
			Assert.Contains(AdoObjActions.ErrorMessage, ErrorLogText());
		}
	} //end class AdoActionsTests

	public class ParamStaticTests
	{
		public ParamStaticTests()
		{
			TestParameters.Insert();
		} //end constructor

		[Fact]
		public void TypedValuesFromKeys()
		{
			Assert.Equal(42, ParamStatic.GetIntValueFromKey("INT_TEST_ANSWER"));
			Assert.Equal(2.5, ParamStatic.GetDoubleValueFromKey("DBL_TEST_RATE"));
			Assert.True(ParamStatic.GetBooleanValueFromKey("BLN_TEST_ON"));
			Assert.Equal(new DateTime(2020, 1, 2), ParamStatic.GetDateTimeValueFromKey("DTM_TEST_START"));
			Assert.Equal("northwind", ParamStatic.GetValueFromKey("STR_TEST_NAME"));
		}

		[Fact]
		public void MissingKeyAndBadNumber()
		{
			Assert.Equal("", ParamStatic.GetValueFromKey("STR_TEST_MISSING"));
			// The stored value forty cannot be parsed, so the integer getter returns its fallback
			// instead of throwing.
			Assert.Equal(-999999, ParamStatic.GetIntValueFromKey("INT_TEST_BAD"));
			Assert.False(ParamStatic.GetBooleanValueFromKey("BLN_TEST_MISSING"));
		}
	} //end class ParamStaticTests
} //end namespace AdoAction.Tests
