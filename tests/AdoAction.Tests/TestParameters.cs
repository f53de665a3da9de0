using System.Data.Odbc;
using Constant;

namespace AdoAction.Tests
{
	/// <summary>
	/// Puts the tests' rows into Parameters before the first ParamStatic call: ParamStatic loads once for the process.
	/// </summary>
	internal static class TestParameters
	{
		private static bool mblnInserted = false;

		public static void Insert()
		{
			// The static flag makes the insert happen once per process, and later test classes
			// reuse the rows.
			if (mblnInserted) return;
			using (OdbcConnection ocConnection = new OdbcConnection(Constants.ConnectionString))
			{
				ocConnection.Open();
				OdbcCommand ocCommand = ocConnection.CreateCommand();
				// ON CONFLICT lets a rerun against the same database overwrite the rows instead of
				// failing on duplicate keys.
				ocCommand.CommandText = "INSERT INTO Parameters (ParamKey, ParamValue) VALUES "
					+ "('INT_TEST_ANSWER', '42'), ('INT_TEST_BAD', 'forty'), ('DBL_TEST_RATE', '2.5'), "
					+ "('BLN_TEST_ON', 'true'), ('DTM_TEST_START', '2020-01-02'), ('STR_TEST_NAME', 'northwind') "
					+ "ON CONFLICT (ParamKey) DO UPDATE SET ParamValue = EXCLUDED.ParamValue";
				ocCommand.ExecuteNonQuery();
			}
			// Set only after a successful insert, so a failed one is tried again by the next test.
			mblnInserted = true;
		} //end Insert
	} //end class TestParameters
} //end namespace AdoAction.Tests
