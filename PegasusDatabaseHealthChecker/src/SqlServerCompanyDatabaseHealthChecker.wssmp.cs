/*
 * Validates every row of the wssmp table and reports problems through HealthCheckerFeedback.
 * ValidateTable_wssmp first reads the table's column names and builds three lists from them,
 * keeping only columns that actually exist: columns whose read must succeed, date columns to test
 * for very old years, and columns with per-field value rules. It then streams SELECT * through one
 * SqlDataReader and applies the read test, the date test and a name-keyed set of empty-value and
 * min/max checks to each row, stopping early if the run is cancelled. A separate grouped query
 * reports id values that occur more than once. Each check is gated by DoCheckRule for its rule
 * type, and the whole pass sits between LogPhaseStart and LogPhaseEnd.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Data;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
		/// <summary>
		/// Partial method of the SQL Server checker that covers one table. It takes no arguments
		/// and returns nothing, and it reports only through HealthCheckerFeedback calls. It relies
		/// on the inherited Database, DoCheckRule, IsPreMigrationHealthCheck and VariantBlankDate
		/// members. When the table is absent, only the phase start and end are logged, so a caller
		/// can run it against a database that has no wssmp table without special handling.
		/// </summary>
		private void ValidateTable_wssmp()
		{
			// Opens the phase that the LogPhaseEnd call at the bottom closes. Every path through
			// the method reaches that closing call, including the one where the table is missing,
			// so the two stay paired.
			HealthCheckerFeedback.LogPhaseStart("Table wssmp", "wssmp", "SSP/SMP Parameters");

			// Every later step depends on this test, including both queries. When it fails, no
			// column list is built and no reader is opened.
			if (Database.DoesTableExist("wssmp"))
			{
				// This list drives everything that follows. A rule is applied to a column only if
				// the column appears here, so an older or trimmed wssmp is checked on the columns
				// it has instead of failing on a name the query cannot return.
				String[] fieldNames = Database.GetAllFieldNames("wssmp");

				// text fields must always have a value
				List<String> mandatoryTextFields = new List<String>();
				// DoCheckRule is asked again for each column even though the rule type never
				// changes. If Mandatory is off, every one of these tests fails, the list stays
				// empty and the read loop inside the row loop does no work at all.
				if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
					if (fieldNames.Contains("id")) mandatoryTextFields.Add("id");
				if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
					if (fieldNames.Contains("wm_number")) mandatoryTextFields.Add("wm_number");
				if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
					if (fieldNames.Contains("wm_waitdys")) mandatoryTextFields.Add("wm_waitdys");
				if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
					if (fieldNames.Contains("wm_piwdys")) mandatoryTextFields.Add("wm_piwdys");
				if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
					if (fieldNames.Contains("wm_piwlink")) mandatoryTextFields.Add("wm_piwlink");
				if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
					if (fieldNames.Contains("wm_maxspwk")) mandatoryTextFields.Add("wm_maxspwk");
				if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
					if (fieldNames.Contains("wm_warnssp")) mandatoryTextFields.Add("wm_warnssp");
				if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
					if (fieldNames.Contains("wm_maxpiw")) mandatoryTextFields.Add("wm_maxpiw");
				if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
					if (fieldNames.Contains("wm_ssprecp")) mandatoryTextFields.Add("wm_ssprecp");
				// The seven qdNfr columns are listed one by one, so any subset of them can be
				// present. Each one that exists gets the read test on its own.
				if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
					if (fieldNames.Contains("wm_qd1fr")) mandatoryTextFields.Add("wm_qd1fr");
				if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
					if (fieldNames.Contains("wm_qd2fr")) mandatoryTextFields.Add("wm_qd2fr");
				if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
					if (fieldNames.Contains("wm_qd3fr")) mandatoryTextFields.Add("wm_qd3fr");
				if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
					if (fieldNames.Contains("wm_qd4fr")) mandatoryTextFields.Add("wm_qd4fr");
				if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
					if (fieldNames.Contains("wm_qd5fr")) mandatoryTextFields.Add("wm_qd5fr");
				if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
					if (fieldNames.Contains("wm_qd6fr")) mandatoryTextFields.Add("wm_qd6fr");
				if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
					if (fieldNames.Contains("wm_qd7fr")) mandatoryTextFields.Add("wm_qd7fr");
				if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
					if (fieldNames.Contains("wm_highper")) mandatoryTextFields.Add("wm_highper");
				if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
					if (fieldNames.Contains("wm_lowamt")) mandatoryTextFields.Add("wm_lowamt");
				if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
					if (fieldNames.Contains("wm_highwks")) mandatoryTextFields.Add("wm_highwks");
				if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
					if (fieldNames.Contains("wm_lowwks")) mandatoryTextFields.Add("wm_lowwks");
				if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
					if (fieldNames.Contains("wm_regrper")) mandatoryTextFields.Add("wm_regrper");
				if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
					if (fieldNames.Contains("wm_regcper")) mandatoryTextFields.Add("wm_regcper");
				if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
					if (fieldNames.Contains("wm_serrper")) mandatoryTextFields.Add("wm_serrper");
				if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
					if (fieldNames.Contains("wm_sercper")) mandatoryTextFields.Add("wm_sercper");
				if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
					if (fieldNames.Contains("wm_mppwks")) mandatoryTextFields.Add("wm_mppwks");
				if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
					if (fieldNames.Contains("wm_mpstwks")) mandatoryTextFields.Add("wm_mpstwks");
				if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
					if (fieldNames.Contains("wm_medwks")) mandatoryTextFields.Add("wm_medwks");
				if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
					if (fieldNames.Contains("wm_qualwks")) mandatoryTextFields.Add("wm_qualwks");
				if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
					if (fieldNames.Contains("wm_contwks")) mandatoryTextFields.Add("wm_contwks");
				if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
					if (fieldNames.Contains("wm_pendwks")) mandatoryTextFields.Add("wm_pendwks");
				if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
					if (fieldNames.Contains("wm_pillwks")) mandatoryTextFields.Add("wm_pillwks");
				if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
					if (fieldNames.Contains("wm_ntfydys")) mandatoryTextFields.Add("wm_ntfydys");
				if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
					if (fieldNames.Contains("wm_rpsmp")) mandatoryTextFields.Add("wm_rpsmp");
				if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
					if (fieldNames.Contains("wm_rpssp")) mandatoryTextFields.Add("wm_rpssp");
				if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
					if (fieldNames.Contains("wm_spphigh")) mandatoryTextFields.Add("wm_spphigh");
				if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
					if (fieldNames.Contains("wm_spplow")) mandatoryTextFields.Add("wm_spplow");
				if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
					if (fieldNames.Contains("wm_sppwks")) mandatoryTextFields.Add("wm_sppwks");
				if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
					if (fieldNames.Contains("wm_sppldys")) mandatoryTextFields.Add("wm_sppldys");
				if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
					if (fieldNames.Contains("wm_sppndys")) mandatoryTextFields.Add("wm_sppndys");
				if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
					if (fieldNames.Contains("wm_saphigh")) mandatoryTextFields.Add("wm_saphigh");
				if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
					if (fieldNames.Contains("wm_saplow")) mandatoryTextFields.Add("wm_saplow");
				if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
					if (fieldNames.Contains("wm_sapwks")) mandatoryTextFields.Add("wm_sapwks");
				if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
					if (fieldNames.Contains("wm_apstwks")) mandatoryTextFields.Add("wm_apstwks");
				if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
					if (fieldNames.Contains("wm_asphigh")) mandatoryTextFields.Add("wm_asphigh");
				if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
					if (fieldNames.Contains("wm_asplow")) mandatoryTextFields.Add("wm_asplow");
				if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
					if (fieldNames.Contains("wm_aspwks")) mandatoryTextFields.Add("wm_aspwks");
				if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
					if (fieldNames.Contains("wm_aspswks")) mandatoryTextFields.Add("wm_aspswks");
				if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
					if (fieldNames.Contains("wm_aspmwks")) mandatoryTextFields.Add("wm_aspmwks");
				if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
					if (fieldNames.Contains("wm_aspndys")) mandatoryTextFields.Add("wm_aspndys");
				if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
					if (fieldNames.Contains("wm_spbhigh")) mandatoryTextFields.Add("wm_spbhigh");
				if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
					if (fieldNames.Contains("wm_spblow")) mandatoryTextFields.Add("wm_spblow");
				if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
					if (fieldNames.Contains("wm_ppldyni")) mandatoryTextFields.Add("wm_ppldyni");
				if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
					if (fieldNames.Contains("wm_ppndwks")) mandatoryTextFields.Add("wm_ppndwks");
				if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
					if (fieldNames.Contains("wm_closswk")) mandatoryTextFields.Add("wm_closswk");
				if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
					if (fieldNames.Contains("wm_snlphi")) mandatoryTextFields.Add("wm_snlphi");
				if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
					if (fieldNames.Contains("wm_snlplo")) mandatoryTextFields.Add("wm_snlplo");
				if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
					if (fieldNames.Contains("wm_spbpnih")) mandatoryTextFields.Add("wm_spbpnih");
				// This is the last of the 58 candidates for the read test. The order of this list
				// is the order in which read failures for a single row are logged.
				if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
					if (fieldNames.Contains("wm_spbpnil")) mandatoryTextFields.Add("wm_spbpnil");

				// date fields must always have a value
				List<KeyValuePair<int, String>> mandatoryDateFields = new List<KeyValuePair<int, String>>();
				// Date columns are stored with an index rather than only a name because the date
				// loop reads them through IsDBNull and GetDateTime, which take an ordinal. Only
				// the two audit columns are tested here, each only when MandatoryDate is on and
				// the column exists.
				if (DoCheckRule(HealthCheckerRuleTypes.MandatoryDate))
					if (fieldNames.Contains("datecreated")) mandatoryDateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
				if (DoCheckRule(HealthCheckerRuleTypes.MandatoryDate))
					if (fieldNames.Contains("datemodified")) mandatoryDateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));

				// This list, unlike the two above, is built without any DoCheckRule gate: every
				// known column that exists is added. The rule types are tested later, per column,
				// inside the switches. It is also the only list that includes state.
				List<KeyValuePair<int, String>> activeFields = new List<KeyValuePair<int, String>>();
				// Each entry pairs the ordinal used for typed reads (IsDBNull, GetInt32Safe,
				// GetDecimalSafe) with the name the switches match on. A column added here that
				// has no matching case would be visited but not checked.
				if (fieldNames.Contains("id")) activeFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id"), "id"));
				if (fieldNames.Contains("datecreated")) activeFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
				if (fieldNames.Contains("datemodified")) activeFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
				// The state column is listed here for its own empty-value check. Separately,
				// newRecord reads state by name for every row, so that lookup works even when
				// MandatoryValue is off.
				if (fieldNames.Contains("state")) activeFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state"), "state"));
				// From here on, every wm_ column that gets the read test is also listed for the
				// range checks. A column that failed its read on a given row is later skipped
				// through recordErrors.
				if (fieldNames.Contains("wm_number")) activeFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wm_number"), "wm_number"));
				if (fieldNames.Contains("wm_waitdys")) activeFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wm_waitdys"), "wm_waitdys"));
				if (fieldNames.Contains("wm_piwdys")) activeFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wm_piwdys"), "wm_piwdys"));
				if (fieldNames.Contains("wm_piwlink")) activeFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wm_piwlink"), "wm_piwlink"));
				if (fieldNames.Contains("wm_maxspwk")) activeFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wm_maxspwk"), "wm_maxspwk"));
				if (fieldNames.Contains("wm_warnssp")) activeFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wm_warnssp"), "wm_warnssp"));
				if (fieldNames.Contains("wm_maxpiw")) activeFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wm_maxpiw"), "wm_maxpiw"));
				if (fieldNames.Contains("wm_ssprecp")) activeFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wm_ssprecp"), "wm_ssprecp"));
				if (fieldNames.Contains("wm_qd1fr")) activeFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wm_qd1fr"), "wm_qd1fr"));
				if (fieldNames.Contains("wm_qd2fr")) activeFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wm_qd2fr"), "wm_qd2fr"));
				if (fieldNames.Contains("wm_qd3fr")) activeFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wm_qd3fr"), "wm_qd3fr"));
				if (fieldNames.Contains("wm_qd4fr")) activeFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wm_qd4fr"), "wm_qd4fr"));
				if (fieldNames.Contains("wm_qd5fr")) activeFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wm_qd5fr"), "wm_qd5fr"));
				if (fieldNames.Contains("wm_qd6fr")) activeFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wm_qd6fr"), "wm_qd6fr"));
				if (fieldNames.Contains("wm_qd7fr")) activeFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wm_qd7fr"), "wm_qd7fr"));
				if (fieldNames.Contains("wm_highper")) activeFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wm_highper"), "wm_highper"));
				if (fieldNames.Contains("wm_lowamt")) activeFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wm_lowamt"), "wm_lowamt"));
				if (fieldNames.Contains("wm_highwks")) activeFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wm_highwks"), "wm_highwks"));
				if (fieldNames.Contains("wm_lowwks")) activeFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wm_lowwks"), "wm_lowwks"));
				if (fieldNames.Contains("wm_regrper")) activeFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wm_regrper"), "wm_regrper"));
				if (fieldNames.Contains("wm_regcper")) activeFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wm_regcper"), "wm_regcper"));
				if (fieldNames.Contains("wm_serrper")) activeFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wm_serrper"), "wm_serrper"));
				if (fieldNames.Contains("wm_sercper")) activeFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wm_sercper"), "wm_sercper"));
				if (fieldNames.Contains("wm_mppwks")) activeFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wm_mppwks"), "wm_mppwks"));
				if (fieldNames.Contains("wm_mpstwks")) activeFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wm_mpstwks"), "wm_mpstwks"));
				if (fieldNames.Contains("wm_medwks")) activeFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wm_medwks"), "wm_medwks"));
				if (fieldNames.Contains("wm_qualwks")) activeFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wm_qualwks"), "wm_qualwks"));
				if (fieldNames.Contains("wm_contwks")) activeFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wm_contwks"), "wm_contwks"));
				if (fieldNames.Contains("wm_pendwks")) activeFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wm_pendwks"), "wm_pendwks"));
				if (fieldNames.Contains("wm_pillwks")) activeFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wm_pillwks"), "wm_pillwks"));
				if (fieldNames.Contains("wm_ntfydys")) activeFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wm_ntfydys"), "wm_ntfydys"));
				if (fieldNames.Contains("wm_rpsmp")) activeFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wm_rpsmp"), "wm_rpsmp"));
				if (fieldNames.Contains("wm_rpssp")) activeFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wm_rpssp"), "wm_rpssp"));
				if (fieldNames.Contains("wm_spphigh")) activeFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wm_spphigh"), "wm_spphigh"));
				if (fieldNames.Contains("wm_spplow")) activeFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wm_spplow"), "wm_spplow"));
				if (fieldNames.Contains("wm_sppwks")) activeFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wm_sppwks"), "wm_sppwks"));
				if (fieldNames.Contains("wm_sppldys")) activeFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wm_sppldys"), "wm_sppldys"));
				if (fieldNames.Contains("wm_sppndys")) activeFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wm_sppndys"), "wm_sppndys"));
				if (fieldNames.Contains("wm_saphigh")) activeFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wm_saphigh"), "wm_saphigh"));
				if (fieldNames.Contains("wm_saplow")) activeFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wm_saplow"), "wm_saplow"));
				if (fieldNames.Contains("wm_sapwks")) activeFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wm_sapwks"), "wm_sapwks"));
				if (fieldNames.Contains("wm_apstwks")) activeFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wm_apstwks"), "wm_apstwks"));
				if (fieldNames.Contains("wm_asphigh")) activeFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wm_asphigh"), "wm_asphigh"));
				if (fieldNames.Contains("wm_asplow")) activeFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wm_asplow"), "wm_asplow"));
				if (fieldNames.Contains("wm_aspwks")) activeFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wm_aspwks"), "wm_aspwks"));
				if (fieldNames.Contains("wm_aspswks")) activeFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wm_aspswks"), "wm_aspswks"));
				if (fieldNames.Contains("wm_aspmwks")) activeFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wm_aspmwks"), "wm_aspmwks"));
				if (fieldNames.Contains("wm_aspndys")) activeFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wm_aspndys"), "wm_aspndys"));
				if (fieldNames.Contains("wm_spbhigh")) activeFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wm_spbhigh"), "wm_spbhigh"));
				if (fieldNames.Contains("wm_spblow")) activeFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wm_spblow"), "wm_spblow"));
				if (fieldNames.Contains("wm_ppldyni")) activeFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wm_ppldyni"), "wm_ppldyni"));
				if (fieldNames.Contains("wm_ppndwks")) activeFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wm_ppndwks"), "wm_ppndwks"));
				if (fieldNames.Contains("wm_closswk")) activeFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wm_closswk"), "wm_closswk"));
				if (fieldNames.Contains("wm_snlphi")) activeFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wm_snlphi"), "wm_snlphi"));
				if (fieldNames.Contains("wm_snlplo")) activeFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wm_snlplo"), "wm_snlplo"));
				if (fieldNames.Contains("wm_spbpnih")) activeFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wm_spbpnih"), "wm_spbpnih"));
				// This is the last entry. The order of activeFields sets the order in which one
				// row's messages are logged; it does not change which checks run.
				if (fieldNames.Contains("wm_spbpnil")) activeFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wm_spbpnil"), "wm_spbpnil"));

				// Opening the reader only when some list has work avoids a full table scan for
				// nothing. Because activeFields takes any listed column that exists, this is false
				// only when the table has none of the listed columns.
				if (activeFields.Count > 0 || mandatoryDateFields.Count > 0 || mandatoryTextFields.Count > 0)
				{
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
					// The same key string is passed to LogEndTime after the reader is closed, so
					// the timing covers the whole row scan, including a scan cut short by
					// cancellation.
					HealthCheckerFeedback.LogStartTime("DHC.Table.wssmp,Summary,Invalid values");

					// Reads every column of every row in one forward pass. A null result skips all
					// the row checks, but the end time below is still logged.
					SqlDataReader tableReader = Database.GetDataReader("SELECT * FROM [wssmp]", "wssmp");
					if (tableReader != null)
					{
						// recordCounter and recordsBatchCounter only drive progress messages. They
						// have no effect on which problems are found or how they are logged.
						int recordCounter = 0;
						// acceptThisRow starts true and is passed as the last argument of most log
						// calls. Every problem found sets it to false, so any later log call in
						// the scan receives false.
						bool acceptThisRow = true;
						int recordsBatchCounter = 0;
						// fieldValue holds the text of the last mandatory column read, and nothing
						// else in the method reads it. Only whether the read throws affects the
						// outcome.
						String fieldValue = string.Empty;
						// Cancellation is checked before each Read, so a cancel takes effect
						// between rows. The row being processed still runs all of its checks.
						while (!HealthCheckerFeedback.Result.ProcessCancelled && tableReader.Read())
						{
							// Starts empty for each row and collects the names of columns whose
							// read threw InvalidOperationException. The active-field loop skips
							// those names, so a value that could not be read is not read again
							// through a typed getter.
							List<String> recordErrors = new List<string>();


							// Each mandatory column is read by name and converted to text. DBNull
							// converts to an empty string, so a null value passes this loop
							// without error; nulls are judged by the MandatoryValue and range
							// checks further down, not here.
							foreach (string fieldName in mandatoryTextFields)
							{
								try
								{
									// The by-name read works whatever the column's position. The
									// conversion is where a stored value the provider cannot turn
									// into a .NET value shows up as an exception.
									fieldValue = tableReader[fieldName].ToString();
								}
								catch (InvalidOperationException exc)
								{
									// When the message begins with this provider text, the log
									// gives the plainer reason that the value is too large for the
									// field. Any other InvalidOperationException message is passed
									// through as the reason.
									if (exc.Message.StartsWith("The provider could not determine the Decimal value"))
										HealthCheckerFeedback.LogTableError("wssmp", tableReader, "Cannot read value from '" + "wssmp" + "." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", acceptThisRow);
									else
										HealthCheckerFeedback.LogTableError("wssmp", tableReader, "Cannot read value from '" + "wssmp" + "." + fieldName + "'. Reason: " + exc.Message + ".", "id", "Id", acceptThisRow);

									// Adding the name here makes the active-field loop skip this
									// column for the current row. No second, typed read is then
									// tried on a value that has already failed once.
									recordErrors.Add(fieldName);
									acceptThisRow = false;
								}
								catch (Exception exc)
								{
									// Any other exception type is logged with its own message and
									// marks the row as not accepted. The loop then moves on to the
									// next mandatory column instead of abandoning the row.
									HealthCheckerFeedback.LogTableError("wssmp", tableReader, "Cannot read value from '" + "wssmp" + "." + fieldName + "'. Reason: " + exc.Message + ".", "id", "Id", acceptThisRow);
									acceptThisRow = false;
								}

								// The counter rises once per mandatory column read, not once per
								// row. With all 58 columns present, it reaches 100000 during row
								// 1,725 (58 × 1,725 = 100,050), and then restarts at zero. If the
								// Mandatory rule is off, this line never runs and no batch
								// messages appear.
								if (++recordCounter == 100000)
								{
									// The batch number is incremented before it is formatted, so
									// the first message reads "batch 1".
									HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", ++recordsBatchCounter));
									recordCounter = 0;
								}
							}

							// Only non-null dates are tested here. A null date is left to the
							// MandatoryValue check on datecreated and datemodified in the switch
							// below.
							foreach (KeyValuePair<int, String> mandatoryDateField in mandatoryDateFields)
							{
								// The first GetDateTime call only decides whether the year is
								// earlier than 1899. The date is read again inside only when it
								// needs to be classified and printed.
								if (!tableReader.IsDBNull(mandatoryDateField.Key) && tableReader.GetDateTime(mandatoryDateField.Key).Year < 1899)
								{
									DateTime tempDate = tableReader.GetDateTime(mandatoryDateField.Key);
									// There are two bands. Years before 1753 are logged as errors,
									// years 1753 to 1898 as warnings, and 1899 or later pass:
									// 15/06/1700 is an error, 01/01/1850 a warning and 31/12/1899
									// passes. 1753 is the earliest year SQL Server's datetime type
									// holds. Both calls pass true as the last argument and leave
									// acceptThisRow unchanged, unlike the checks below.
									if (tempDate.Year < 1753)
										HealthCheckerFeedback.LogTableError("wssmp", tableReader, "Invalid date '" + tempDate.ToString("dd/MM/yyyy") + "' in field '" + mandatoryDateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
									else
										HealthCheckerFeedback.LogTableWarning("wssmp", tableReader, "Suspect date '" + tempDate.ToString("dd/MM/yyyy") + "' in field '" + mandatoryDateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
								}
							}

							// newRecord is true only when the table has a state column and that
							// column's text is exactly "2". For such rows the empty-value checks
							// below log warnings instead of errors; the range checks ignore it. A
							// null state converts to an empty string and so does not count as new.
							Boolean newRecord = (fieldNames.Contains("state") && tableReader["state"].ToString() == "2");


							// step through all active fields
							foreach (KeyValuePair<int, String> tableField in activeFields)
							{
								// skip fields whose value could not be read
								if (recordErrors.Contains(tableField.Value))
									continue;

								// primary key field
								switch (tableField.Value)
								{
									// id is flagged when it is null, or when it is zero and this
									// is not a pre-migration check. So id = 0 is accepted during
									// pre-migration and flagged otherwise, while id = 5 always
									// passes.
									case "id":
										// This uses MandatoryValue, a different rule type from the
										// Mandatory gate on the read loop, so an empty id can be
										// reported even when the read test is switched off, and
										// the reverse.
										if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValue))
											if (tableReader.IsDBNull(tableField.Key) || (tableReader.GetInt32Safe(tableField.Key) == 0 && !this.IsPreMigrationHealthCheck))
											{
												// A new row (state "2") gets a warning and any other
												// row gets an error. Either way, acceptThisRow is
												// cleared on the next step.
												if (newRecord)
													HealthCheckerFeedback.LogTableWarning("wssmp", tableReader, "Field 'wssmp.id' value is empty but should have a value", "id", "Id", acceptThisRow);
												else
													HealthCheckerFeedback.LogTableError("wssmp", tableReader, "Field 'wssmp.id' value is empty but should have a value", "id", "Id", acceptThisRow);
												acceptThisRow = false;
											}
										break;
								}

								// mandatory date fields
								switch (tableField.Value)
								{
									// The cases are split across three switch statements, and each
									// name matches at most one case in all of them, so every
									// column still gets just one set of checks. datecreated is
									// flagged when null or when it equals the inherited
									// VariantBlankDate value.
									case "datecreated":
										// A non-null date is tested for very old years by the date
										// loop and again here against VariantBlankDate. Both
										// checks can report on the same value.
										if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValue))
											if (tableReader.IsDBNull(tableField.Key) || tableReader.GetDateTime(tableField.Key) == VariantBlankDate)
											{
												if (newRecord)
													HealthCheckerFeedback.LogTableWarning("wssmp", tableReader, "Field 'wssmp.datecreated' value is empty but should have a value", "id", "Id", acceptThisRow);
												else
													HealthCheckerFeedback.LogTableError("wssmp", tableReader, "Field 'wssmp.datecreated' value is empty but should have a value", "id", "Id", acceptThisRow);
												acceptThisRow = false;
											}
										break;

									// Same test as datecreated, run on its own. A row with both
									// dates empty produces two separate messages.
									case "datemodified":
										if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValue))
											if (tableReader.IsDBNull(tableField.Key) || tableReader.GetDateTime(tableField.Key) == VariantBlankDate)
											{
												if (newRecord)
													HealthCheckerFeedback.LogTableWarning("wssmp", tableReader, "Field 'wssmp.datemodified' value is empty but should have a value", "id", "Id", acceptThisRow);
												else
													HealthCheckerFeedback.LogTableError("wssmp", tableReader, "Field 'wssmp.datemodified' value is empty but should have a value", "id", "Id", acceptThisRow);
												acceptThisRow = false;
											}
										break;
								}

								// value must exist, cannot be empty
								switch (tableField.Value)
								{
									// state is read as a 16-bit integer through GetInt16Safe. A
									// null or zero state is flagged; any nonzero value passes.
									case "state":
										if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValue))
											if (tableReader.IsDBNull(tableField.Key) || tableReader.GetInt16Safe(tableField.Key) == 0)
											{
												if (newRecord)
													HealthCheckerFeedback.LogTableWarning("wssmp", tableReader, "Field 'wssmp.state' value is empty but should have a value", "id", "Id", acceptThisRow);
												else
													HealthCheckerFeedback.LogTableError("wssmp", tableReader, "Field 'wssmp.state' value is empty but should have a value", "id", "Id", acceptThisRow);
												acceptThisRow = false;
											}
										break;

									// This is the first range-checked column, and the pattern
									// repeats in every case below. The min and max checks are
									// gated separately by FieldMinValue and FieldMaxValue, nulls
									// are skipped, and a value of exactly zero is never compared.
									// Out-of-range values here are errors that use the "allowed"
									// wording. For example, 150 is reported as above 99, -10 as
									// below -9, and 0 as neither.
									case "wm_number":
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMinValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												// The decimal read here feeds only the zero test and
												// the message text. The comparison itself is made by
												// FieldValueIsLess on the column ordinal.
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal minValue = new Decimal(-9);
												// Because && short-circuits, a zero value never
												// reaches FieldValueIsLess. Zero therefore passes
												// even when the bounds would exclude it.
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsLess<Decimal>(tableField.Key, minValue))
												{
													HealthCheckerFeedback.LogTableError("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_number' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													// Clearing the flag affects the last argument of
													// every later log call. The row's remaining columns
													// are still checked.
													acceptThisRow = false;
												}
											}
										// The max check reads the value again on its own. When
										// both rules are on, each non-null column is read twice,
										// and either check can fire without the other.
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal maxValue = new Decimal(99);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsGreater<Decimal>(tableField.Key, maxValue))
												{
													HealthCheckerFeedback.LogTableError("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_number' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										break;

									// Same -9 to 99 band with error severity as wm_number. Decimal
									// values are compared as they are, so -9.5 falls below the
									// minimum of -9 and 99.5 above the maximum of 99.
									case "wm_waitdys":
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMinValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal minValue = new Decimal(-9);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsLess<Decimal>(tableField.Key, minValue))
												{
													HealthCheckerFeedback.LogTableError("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_waitdys' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal maxValue = new Decimal(99);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsGreater<Decimal>(tableField.Key, maxValue))
												{
													HealthCheckerFeedback.LogTableError("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_waitdys' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										break;

									// -9 to 99 band, error severity. A value of 42 passes both
									// checks, and 120 produces a single above-maximum error.
									case "wm_piwdys":
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMinValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal minValue = new Decimal(-9);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsLess<Decimal>(tableField.Key, minValue))
												{
													HealthCheckerFeedback.LogTableError("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_piwdys' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal maxValue = new Decimal(99);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsGreater<Decimal>(tableField.Key, maxValue))
												{
													HealthCheckerFeedback.LogTableError("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_piwdys' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										break;

									// This column is one of the wider error bands, -99 to 999. For
									// example, 1000 is reported as above maximum, -150 as below
									// minimum, and 500 passes.
									case "wm_piwlink":
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMinValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal minValue = new Decimal(-99);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsLess<Decimal>(tableField.Key, minValue))
												{
													HealthCheckerFeedback.LogTableError("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_piwlink' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal maxValue = new Decimal(999);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsGreater<Decimal>(tableField.Key, maxValue))
												{
													HealthCheckerFeedback.LogTableError("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_piwlink' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										break;

									// -99 to 999 band, error severity, the same as wm_piwlink. A
									// value of 1200 produces one above-maximum error with the
									// "allowed" wording.
									case "wm_maxspwk":
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMinValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal minValue = new Decimal(-99);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsLess<Decimal>(tableField.Key, minValue))
												{
													HealthCheckerFeedback.LogTableError("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_maxspwk' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal maxValue = new Decimal(999);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsGreater<Decimal>(tableField.Key, maxValue))
												{
													HealthCheckerFeedback.LogTableError("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_maxspwk' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										break;

									// -99 to 999 band, error severity. A value of -100 is reported
									// as below the minimum of -99.
									case "wm_warnssp":
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMinValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal minValue = new Decimal(-99);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsLess<Decimal>(tableField.Key, minValue))
												{
													HealthCheckerFeedback.LogTableError("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_warnssp' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal maxValue = new Decimal(999);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsGreater<Decimal>(tableField.Key, maxValue))
												{
													HealthCheckerFeedback.LogTableError("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_warnssp' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										break;

									// Back to the narrow -9 to 99 error band. A value of 100 is
									// reported, and 99 is not.
									case "wm_maxpiw":
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMinValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal minValue = new Decimal(-9);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsLess<Decimal>(tableField.Key, minValue))
												{
													HealthCheckerFeedback.LogTableError("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_maxpiw' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal maxValue = new Decimal(99);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsGreater<Decimal>(tableField.Key, maxValue))
												{
													HealthCheckerFeedback.LogTableError("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_maxpiw' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										break;

									// This is the first column whose limits are logged as
									// warnings, with the "expected" wording rather than "allowed".
									// The band is -9999 to 99999. A warning still clears
									// acceptThisRow, just as an error does. For example, 123456
									// gives an above-maximum warning.
									case "wm_ssprecp":
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMinValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal minValue = new Decimal(-9999);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsLess<Decimal>(tableField.Key, minValue))
												{
													HealthCheckerFeedback.LogTableWarning("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_ssprecp' value '{0}' is less than the expected minimum value '-9999' for this field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal maxValue = new Decimal(99999);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsGreater<Decimal>(tableField.Key, maxValue))
												{
													HealthCheckerFeedback.LogTableWarning("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_ssprecp' value '{0}' is greater than the expected maximum value '99999' for this field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										break;

									// This is the first of the seven qdNfr columns, which all
									// share the -9999 to 99999 warning band. A value of -10000
									// gives a below-minimum warning.
									case "wm_qd1fr":
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMinValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal minValue = new Decimal(-9999);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsLess<Decimal>(tableField.Key, minValue))
												{
													HealthCheckerFeedback.LogTableWarning("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_qd1fr' value '{0}' is less than the expected minimum value '-9999' for this field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal maxValue = new Decimal(99999);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsGreater<Decimal>(tableField.Key, maxValue))
												{
													HealthCheckerFeedback.LogTableWarning("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_qd1fr' value '{0}' is greater than the expected maximum value '99999' for this field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										break;

									// -9999 to 99999 warning band, the same as wm_qd1fr. A value
									// of 250 passes both checks.
									case "wm_qd2fr":
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMinValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal minValue = new Decimal(-9999);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsLess<Decimal>(tableField.Key, minValue))
												{
													HealthCheckerFeedback.LogTableWarning("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_qd2fr' value '{0}' is less than the expected minimum value '-9999' for this field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal maxValue = new Decimal(99999);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsGreater<Decimal>(tableField.Key, maxValue))
												{
													HealthCheckerFeedback.LogTableWarning("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_qd2fr' value '{0}' is greater than the expected maximum value '99999' for this field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										break;

									// -9999 to 99999 warning band. A value of 100000 gives one
									// above-maximum warning.
									case "wm_qd3fr":
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMinValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal minValue = new Decimal(-9999);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsLess<Decimal>(tableField.Key, minValue))
												{
													HealthCheckerFeedback.LogTableWarning("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_qd3fr' value '{0}' is less than the expected minimum value '-9999' for this field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal maxValue = new Decimal(99999);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsGreater<Decimal>(tableField.Key, maxValue))
												{
													HealthCheckerFeedback.LogTableWarning("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_qd3fr' value '{0}' is greater than the expected maximum value '99999' for this field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										break;

									// -9999 to 99999 warning band. A null value is skipped by both
									// checks before any decimal read.
									case "wm_qd4fr":
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMinValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal minValue = new Decimal(-9999);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsLess<Decimal>(tableField.Key, minValue))
												{
													HealthCheckerFeedback.LogTableWarning("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_qd4fr' value '{0}' is less than the expected minimum value '-9999' for this field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal maxValue = new Decimal(99999);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsGreater<Decimal>(tableField.Key, maxValue))
												{
													HealthCheckerFeedback.LogTableWarning("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_qd4fr' value '{0}' is greater than the expected maximum value '99999' for this field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										break;

									// -9999 to 99999 warning band. Each of the seven qdNfr columns
									// is checked on its own, so a row can produce up to seven
									// warnings from this group.
									case "wm_qd5fr":
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMinValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal minValue = new Decimal(-9999);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsLess<Decimal>(tableField.Key, minValue))
												{
													HealthCheckerFeedback.LogTableWarning("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_qd5fr' value '{0}' is less than the expected minimum value '-9999' for this field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal maxValue = new Decimal(99999);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsGreater<Decimal>(tableField.Key, maxValue))
												{
													HealthCheckerFeedback.LogTableWarning("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_qd5fr' value '{0}' is greater than the expected maximum value '99999' for this field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										break;

									// -9999 to 99999 warning band. A value of -20000 gives a
									// below-minimum warning.
									case "wm_qd6fr":
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMinValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal minValue = new Decimal(-9999);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsLess<Decimal>(tableField.Key, minValue))
												{
													HealthCheckerFeedback.LogTableWarning("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_qd6fr' value '{0}' is less than the expected minimum value '-9999' for this field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal maxValue = new Decimal(99999);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsGreater<Decimal>(tableField.Key, maxValue))
												{
													HealthCheckerFeedback.LogTableWarning("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_qd6fr' value '{0}' is greater than the expected maximum value '99999' for this field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										break;

									// This is the last qdNfr column, with the same -9999 to 99999
									// warning band. A value of 0 is never compared.
									case "wm_qd7fr":
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMinValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal minValue = new Decimal(-9999);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsLess<Decimal>(tableField.Key, minValue))
												{
													HealthCheckerFeedback.LogTableWarning("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_qd7fr' value '{0}' is less than the expected minimum value '-9999' for this field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal maxValue = new Decimal(99999);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsGreater<Decimal>(tableField.Key, maxValue))
												{
													HealthCheckerFeedback.LogTableWarning("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_qd7fr' value '{0}' is greater than the expected maximum value '99999' for this field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										break;

									// -9999 to 99999 warning band, the same limits as the qdNfr
									// columns. A value of 150000 gives an above-maximum warning.
									case "wm_highper":
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMinValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal minValue = new Decimal(-9999);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsLess<Decimal>(tableField.Key, minValue))
												{
													HealthCheckerFeedback.LogTableWarning("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_highper' value '{0}' is less than the expected minimum value '-9999' for this field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal maxValue = new Decimal(99999);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsGreater<Decimal>(tableField.Key, maxValue))
												{
													HealthCheckerFeedback.LogTableWarning("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_highper' value '{0}' is greater than the expected maximum value '99999' for this field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										break;

									// This is the widest band, -99999 to 999999, logged as
									// warnings. For example, -100000 gives a below-minimum warning
									// and 999998 passes.
									case "wm_lowamt":
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMinValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal minValue = new Decimal(-99999);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsLess<Decimal>(tableField.Key, minValue))
												{
													HealthCheckerFeedback.LogTableWarning("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_lowamt' value '{0}' is less than the expected minimum value '-99999' for this field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal maxValue = new Decimal(999999);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsGreater<Decimal>(tableField.Key, maxValue))
												{
													HealthCheckerFeedback.LogTableWarning("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_lowamt' value '{0}' is greater than the expected maximum value '999999' for this field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										break;

									// -9 to 99 band, error severity. A value of 100 gives one
									// above-maximum error.
									case "wm_highwks":
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMinValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal minValue = new Decimal(-9);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsLess<Decimal>(tableField.Key, minValue))
												{
													HealthCheckerFeedback.LogTableError("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_highwks' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal maxValue = new Decimal(99);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsGreater<Decimal>(tableField.Key, maxValue))
												{
													HealthCheckerFeedback.LogTableError("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_highwks' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										break;

									// -9 to 99 band, error severity, the same as wm_highwks. The
									// two columns are checked independently, with no test that
									// compares them to each other.
									case "wm_lowwks":
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMinValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal minValue = new Decimal(-9);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsLess<Decimal>(tableField.Key, minValue))
												{
													HealthCheckerFeedback.LogTableError("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_lowwks' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal maxValue = new Decimal(99);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsGreater<Decimal>(tableField.Key, maxValue))
												{
													HealthCheckerFeedback.LogTableError("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_lowwks' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										break;

									// -99999 to 999999 warning band. A value of 1000000 gives an
									// above-maximum warning.
									case "wm_regrper":
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMinValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal minValue = new Decimal(-99999);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsLess<Decimal>(tableField.Key, minValue))
												{
													HealthCheckerFeedback.LogTableWarning("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_regrper' value '{0}' is less than the expected minimum value '-99999' for this field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal maxValue = new Decimal(999999);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsGreater<Decimal>(tableField.Key, maxValue))
												{
													HealthCheckerFeedback.LogTableWarning("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_regrper' value '{0}' is greater than the expected maximum value '999999' for this field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										break;

									// Narrower -9999 to 99999 warning band. A value of 99999.5 is
									// above the maximum and is reported.
									case "wm_regcper":
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMinValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal minValue = new Decimal(-9999);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsLess<Decimal>(tableField.Key, minValue))
												{
													HealthCheckerFeedback.LogTableWarning("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_regcper' value '{0}' is less than the expected minimum value '-9999' for this field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal maxValue = new Decimal(99999);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsGreater<Decimal>(tableField.Key, maxValue))
												{
													HealthCheckerFeedback.LogTableWarning("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_regcper' value '{0}' is greater than the expected maximum value '99999' for this field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										break;

									// -99999 to 999999 warning band, the same limits as
									// wm_regrper. A value of -100001 gives a below-minimum
									// warning.
									case "wm_serrper":
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMinValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal minValue = new Decimal(-99999);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsLess<Decimal>(tableField.Key, minValue))
												{
													HealthCheckerFeedback.LogTableWarning("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_serrper' value '{0}' is less than the expected minimum value '-99999' for this field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal maxValue = new Decimal(999999);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsGreater<Decimal>(tableField.Key, maxValue))
												{
													HealthCheckerFeedback.LogTableWarning("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_serrper' value '{0}' is greater than the expected maximum value '999999' for this field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										break;

									// -9999 to 99999 warning band, the same limits as wm_regcper.
									// A value of 12345 passes both checks.
									case "wm_sercper":
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMinValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal minValue = new Decimal(-9999);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsLess<Decimal>(tableField.Key, minValue))
												{
													HealthCheckerFeedback.LogTableWarning("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_sercper' value '{0}' is less than the expected minimum value '-9999' for this field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal maxValue = new Decimal(99999);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsGreater<Decimal>(tableField.Key, maxValue))
												{
													HealthCheckerFeedback.LogTableWarning("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_sercper' value '{0}' is greater than the expected maximum value '99999' for this field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										break;

									// -9 to 99 band, error severity. A value of -12 gives a
									// below-minimum error.
									case "wm_mppwks":
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMinValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal minValue = new Decimal(-9);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsLess<Decimal>(tableField.Key, minValue))
												{
													HealthCheckerFeedback.LogTableError("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_mppwks' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal maxValue = new Decimal(99);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsGreater<Decimal>(tableField.Key, maxValue))
												{
													HealthCheckerFeedback.LogTableError("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_mppwks' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										break;

									// -9 to 99 band, error severity. A value of 100 is reported
									// and 99 is not.
									case "wm_mpstwks":
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMinValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal minValue = new Decimal(-9);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsLess<Decimal>(tableField.Key, minValue))
												{
													HealthCheckerFeedback.LogTableError("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_mpstwks' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal maxValue = new Decimal(99);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsGreater<Decimal>(tableField.Key, maxValue))
												{
													HealthCheckerFeedback.LogTableError("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_mpstwks' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										break;

									// -9 to 99 band, error severity. The min and max rules can be
									// turned off separately, so only one of the two checks may
									// run.
									case "wm_medwks":
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMinValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal minValue = new Decimal(-9);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsLess<Decimal>(tableField.Key, minValue))
												{
													HealthCheckerFeedback.LogTableError("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_medwks' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal maxValue = new Decimal(99);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsGreater<Decimal>(tableField.Key, maxValue))
												{
													HealthCheckerFeedback.LogTableError("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_medwks' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										break;

									// -9 to 99 band, error severity. A value of 150 gives one
									// above-maximum error.
									case "wm_qualwks":
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMinValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal minValue = new Decimal(-9);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsLess<Decimal>(tableField.Key, minValue))
												{
													HealthCheckerFeedback.LogTableError("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_qualwks' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal maxValue = new Decimal(99);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsGreater<Decimal>(tableField.Key, maxValue))
												{
													HealthCheckerFeedback.LogTableError("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_qualwks' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										break;

									// -9 to 99 band, error severity. A value of -10 gives one
									// below-minimum error.
									case "wm_contwks":
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMinValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal minValue = new Decimal(-9);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsLess<Decimal>(tableField.Key, minValue))
												{
													HealthCheckerFeedback.LogTableError("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_contwks' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal maxValue = new Decimal(99);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsGreater<Decimal>(tableField.Key, maxValue))
												{
													HealthCheckerFeedback.LogTableError("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_contwks' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										break;

									// -9 to 99 band, error severity. A null value is skipped by
									// both checks.
									case "wm_pendwks":
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMinValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal minValue = new Decimal(-9);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsLess<Decimal>(tableField.Key, minValue))
												{
													HealthCheckerFeedback.LogTableError("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_pendwks' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal maxValue = new Decimal(99);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsGreater<Decimal>(tableField.Key, maxValue))
												{
													HealthCheckerFeedback.LogTableError("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_pendwks' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										break;

									// -9 to 99 band, error severity. A value of 0 passes without
									// being compared.
									case "wm_pillwks":
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMinValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal minValue = new Decimal(-9);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsLess<Decimal>(tableField.Key, minValue))
												{
													HealthCheckerFeedback.LogTableError("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_pillwks' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal maxValue = new Decimal(99);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsGreater<Decimal>(tableField.Key, maxValue))
												{
													HealthCheckerFeedback.LogTableError("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_pillwks' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										break;

									// -99 to 999 band, error severity. A value of 1000 gives an
									// above-maximum error and 365 passes.
									case "wm_ntfydys":
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMinValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal minValue = new Decimal(-99);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsLess<Decimal>(tableField.Key, minValue))
												{
													HealthCheckerFeedback.LogTableError("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_ntfydys' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal maxValue = new Decimal(999);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsGreater<Decimal>(tableField.Key, maxValue))
												{
													HealthCheckerFeedback.LogTableError("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_ntfydys' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										break;

									// -9 to 99 band, error severity. A value of 100 gives an
									// above-maximum error.
									case "wm_rpsmp":
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMinValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal minValue = new Decimal(-9);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsLess<Decimal>(tableField.Key, minValue))
												{
													HealthCheckerFeedback.LogTableError("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_rpsmp' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal maxValue = new Decimal(99);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsGreater<Decimal>(tableField.Key, maxValue))
												{
													HealthCheckerFeedback.LogTableError("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_rpsmp' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										break;

									// -9 to 99 band, error severity, the same limits as wm_rpsmp.
									// A value of -10 gives a below-minimum error.
									case "wm_rpssp":
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMinValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal minValue = new Decimal(-9);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsLess<Decimal>(tableField.Key, minValue))
												{
													HealthCheckerFeedback.LogTableError("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_rpssp' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal maxValue = new Decimal(99);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsGreater<Decimal>(tableField.Key, maxValue))
												{
													HealthCheckerFeedback.LogTableError("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_rpssp' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										break;

									// -9999 to 99999 warning band. A value of 100000 gives an
									// above-maximum warning.
									case "wm_spphigh":
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMinValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal minValue = new Decimal(-9999);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsLess<Decimal>(tableField.Key, minValue))
												{
													HealthCheckerFeedback.LogTableWarning("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_spphigh' value '{0}' is less than the expected minimum value '-9999' for this field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal maxValue = new Decimal(99999);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsGreater<Decimal>(tableField.Key, maxValue))
												{
													HealthCheckerFeedback.LogTableWarning("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_spphigh' value '{0}' is greater than the expected maximum value '99999' for this field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										break;

									// This column has the wider -99999 to 999999 warning band,
									// wider than wm_spphigh above. A value of 500000 passes here
									// but would be reported under wm_spphigh's limits.
									case "wm_spplow":
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMinValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal minValue = new Decimal(-99999);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsLess<Decimal>(tableField.Key, minValue))
												{
													HealthCheckerFeedback.LogTableWarning("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_spplow' value '{0}' is less than the expected minimum value '-99999' for this field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal maxValue = new Decimal(999999);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsGreater<Decimal>(tableField.Key, maxValue))
												{
													HealthCheckerFeedback.LogTableWarning("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_spplow' value '{0}' is greater than the expected maximum value '999999' for this field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										break;

									// -9 to 99 band, error severity. A value of 100 gives an
									// above-maximum error.
									case "wm_sppwks":
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMinValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal minValue = new Decimal(-9);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsLess<Decimal>(tableField.Key, minValue))
												{
													HealthCheckerFeedback.LogTableError("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_sppwks' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal maxValue = new Decimal(99);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsGreater<Decimal>(tableField.Key, maxValue))
												{
													HealthCheckerFeedback.LogTableError("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_sppwks' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										break;

									// -99 to 999 band, error severity. A value of -100 gives a
									// below-minimum error.
									case "wm_sppldys":
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMinValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal minValue = new Decimal(-99);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsLess<Decimal>(tableField.Key, minValue))
												{
													HealthCheckerFeedback.LogTableError("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_sppldys' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal maxValue = new Decimal(999);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsGreater<Decimal>(tableField.Key, maxValue))
												{
													HealthCheckerFeedback.LogTableError("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_sppldys' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										break;

									// -99 to 999 band, error severity, the same limits as
									// wm_sppldys. A value of 1000 gives an above-maximum error.
									case "wm_sppndys":
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMinValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal minValue = new Decimal(-99);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsLess<Decimal>(tableField.Key, minValue))
												{
													HealthCheckerFeedback.LogTableError("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_sppndys' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal maxValue = new Decimal(999);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsGreater<Decimal>(tableField.Key, maxValue))
												{
													HealthCheckerFeedback.LogTableError("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_sppndys' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										break;

									// -9999 to 99999 warning band. A value of -9999.5 is below the
									// minimum and gives a warning.
									case "wm_saphigh":
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMinValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal minValue = new Decimal(-9999);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsLess<Decimal>(tableField.Key, minValue))
												{
													HealthCheckerFeedback.LogTableWarning("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_saphigh' value '{0}' is less than the expected minimum value '-9999' for this field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal maxValue = new Decimal(99999);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsGreater<Decimal>(tableField.Key, maxValue))
												{
													HealthCheckerFeedback.LogTableWarning("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_saphigh' value '{0}' is greater than the expected maximum value '99999' for this field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										break;

									// -99999 to 999999 warning band, wider than wm_saphigh's. A
									// value of 150000 passes here.
									case "wm_saplow":
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMinValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal minValue = new Decimal(-99999);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsLess<Decimal>(tableField.Key, minValue))
												{
													HealthCheckerFeedback.LogTableWarning("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_saplow' value '{0}' is less than the expected minimum value '-99999' for this field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal maxValue = new Decimal(999999);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsGreater<Decimal>(tableField.Key, maxValue))
												{
													HealthCheckerFeedback.LogTableWarning("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_saplow' value '{0}' is greater than the expected maximum value '999999' for this field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										break;

									// -9 to 99 band, error severity. A value of 105 gives an
									// above-maximum error.
									case "wm_sapwks":
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMinValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal minValue = new Decimal(-9);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsLess<Decimal>(tableField.Key, minValue))
												{
													HealthCheckerFeedback.LogTableError("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_sapwks' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal maxValue = new Decimal(99);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsGreater<Decimal>(tableField.Key, maxValue))
												{
													HealthCheckerFeedback.LogTableError("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_sapwks' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										break;

									// -9 to 99 band, error severity. A value of -11 gives a
									// below-minimum error.
									case "wm_apstwks":
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMinValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal minValue = new Decimal(-9);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsLess<Decimal>(tableField.Key, minValue))
												{
													HealthCheckerFeedback.LogTableError("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_apstwks' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal maxValue = new Decimal(99);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsGreater<Decimal>(tableField.Key, maxValue))
												{
													HealthCheckerFeedback.LogTableError("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_apstwks' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										break;

									// -9999 to 99999 warning band. A value of 100000 gives an
									// above-maximum warning.
									case "wm_asphigh":
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMinValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal minValue = new Decimal(-9999);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsLess<Decimal>(tableField.Key, minValue))
												{
													HealthCheckerFeedback.LogTableWarning("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_asphigh' value '{0}' is less than the expected minimum value '-9999' for this field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal maxValue = new Decimal(99999);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsGreater<Decimal>(tableField.Key, maxValue))
												{
													HealthCheckerFeedback.LogTableWarning("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_asphigh' value '{0}' is greater than the expected maximum value '99999' for this field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										break;

									// -99999 to 999999 warning band, wider than wm_asphigh's. A
									// value of 1000000 gives an above-maximum warning.
									case "wm_asplow":
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMinValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal minValue = new Decimal(-99999);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsLess<Decimal>(tableField.Key, minValue))
												{
													HealthCheckerFeedback.LogTableWarning("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_asplow' value '{0}' is less than the expected minimum value '-99999' for this field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal maxValue = new Decimal(999999);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsGreater<Decimal>(tableField.Key, maxValue))
												{
													HealthCheckerFeedback.LogTableWarning("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_asplow' value '{0}' is greater than the expected maximum value '999999' for this field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										break;

									// -9 to 99 band, error severity. A value of 100 gives an
									// above-maximum error.
									case "wm_aspwks":
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMinValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal minValue = new Decimal(-9);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsLess<Decimal>(tableField.Key, minValue))
												{
													HealthCheckerFeedback.LogTableError("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_aspwks' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal maxValue = new Decimal(99);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsGreater<Decimal>(tableField.Key, maxValue))
												{
													HealthCheckerFeedback.LogTableError("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_aspwks' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										break;

									// -9 to 99 band, error severity. A value of -10 gives a
									// below-minimum error.
									case "wm_aspswks":
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMinValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal minValue = new Decimal(-9);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsLess<Decimal>(tableField.Key, minValue))
												{
													HealthCheckerFeedback.LogTableError("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_aspswks' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal maxValue = new Decimal(99);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsGreater<Decimal>(tableField.Key, maxValue))
												{
													HealthCheckerFeedback.LogTableError("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_aspswks' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										break;

									// -9 to 99 band, error severity. A value of 99 passes and
									// 99.01 is reported.
									case "wm_aspmwks":
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMinValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal minValue = new Decimal(-9);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsLess<Decimal>(tableField.Key, minValue))
												{
													HealthCheckerFeedback.LogTableError("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_aspmwks' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal maxValue = new Decimal(99);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsGreater<Decimal>(tableField.Key, maxValue))
												{
													HealthCheckerFeedback.LogTableError("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_aspmwks' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										break;

									// -99 to 999 band, error severity. A value of 1000 gives an
									// above-maximum error.
									case "wm_aspndys":
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMinValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal minValue = new Decimal(-99);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsLess<Decimal>(tableField.Key, minValue))
												{
													HealthCheckerFeedback.LogTableError("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_aspndys' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal maxValue = new Decimal(999);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsGreater<Decimal>(tableField.Key, maxValue))
												{
													HealthCheckerFeedback.LogTableError("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_aspndys' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										break;

									// -9999 to 99999 warning band. A value of 100000 gives an
									// above-maximum warning.
									case "wm_spbhigh":
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMinValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal minValue = new Decimal(-9999);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsLess<Decimal>(tableField.Key, minValue))
												{
													HealthCheckerFeedback.LogTableWarning("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_spbhigh' value '{0}' is less than the expected minimum value '-9999' for this field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal maxValue = new Decimal(99999);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsGreater<Decimal>(tableField.Key, maxValue))
												{
													HealthCheckerFeedback.LogTableWarning("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_spbhigh' value '{0}' is greater than the expected maximum value '99999' for this field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										break;

									// -99999 to 999999 warning band, wider than wm_spbhigh's. A
									// value of -100000 gives a below-minimum warning.
									case "wm_spblow":
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMinValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal minValue = new Decimal(-99999);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsLess<Decimal>(tableField.Key, minValue))
												{
													HealthCheckerFeedback.LogTableWarning("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_spblow' value '{0}' is less than the expected minimum value '-99999' for this field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal maxValue = new Decimal(999999);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsGreater<Decimal>(tableField.Key, maxValue))
												{
													HealthCheckerFeedback.LogTableWarning("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_spblow' value '{0}' is greater than the expected maximum value '999999' for this field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										break;

									// -99 to 999 band, error severity. A value of 1000 gives an
									// above-maximum error.
									case "wm_ppldyni":
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMinValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal minValue = new Decimal(-99);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsLess<Decimal>(tableField.Key, minValue))
												{
													HealthCheckerFeedback.LogTableError("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_ppldyni' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal maxValue = new Decimal(999);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsGreater<Decimal>(tableField.Key, maxValue))
												{
													HealthCheckerFeedback.LogTableError("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_ppldyni' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										break;

									// -9 to 99 band, error severity. A value of -10 gives a
									// below-minimum error.
									case "wm_ppndwks":
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMinValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal minValue = new Decimal(-9);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsLess<Decimal>(tableField.Key, minValue))
												{
													HealthCheckerFeedback.LogTableError("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_ppndwks' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal maxValue = new Decimal(99);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsGreater<Decimal>(tableField.Key, maxValue))
												{
													HealthCheckerFeedback.LogTableError("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_ppndwks' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										break;

									// -9 to 99 band, error severity. A value of 100 gives an
									// above-maximum error.
									case "wm_closswk":
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMinValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal minValue = new Decimal(-9);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsLess<Decimal>(tableField.Key, minValue))
												{
													HealthCheckerFeedback.LogTableError("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_closswk' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal maxValue = new Decimal(99);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsGreater<Decimal>(tableField.Key, maxValue))
												{
													HealthCheckerFeedback.LogTableError("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_closswk' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										break;

									// -99999 to 999999 warning band. A value of 1000000 gives an
									// above-maximum warning.
									case "wm_snlphi":
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMinValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal minValue = new Decimal(-99999);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsLess<Decimal>(tableField.Key, minValue))
												{
													HealthCheckerFeedback.LogTableWarning("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_snlphi' value '{0}' is less than the expected minimum value '-99999' for this field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal maxValue = new Decimal(999999);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsGreater<Decimal>(tableField.Key, maxValue))
												{
													HealthCheckerFeedback.LogTableWarning("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_snlphi' value '{0}' is greater than the expected maximum value '999999' for this field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										break;

									// -99999 to 999999 warning band, the same limits as wm_snlphi.
									// The two columns are checked independently.
									case "wm_snlplo":
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMinValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal minValue = new Decimal(-99999);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsLess<Decimal>(tableField.Key, minValue))
												{
													HealthCheckerFeedback.LogTableWarning("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_snlplo' value '{0}' is less than the expected minimum value '-99999' for this field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal maxValue = new Decimal(999999);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsGreater<Decimal>(tableField.Key, maxValue))
												{
													HealthCheckerFeedback.LogTableWarning("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_snlplo' value '{0}' is greater than the expected maximum value '999999' for this field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										break;

									// -9999 to 99999 warning band. A value of -10000 gives a
									// below-minimum warning.
									case "wm_spbpnih":
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMinValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal minValue = new Decimal(-9999);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsLess<Decimal>(tableField.Key, minValue))
												{
													HealthCheckerFeedback.LogTableWarning("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_spbpnih' value '{0}' is less than the expected minimum value '-9999' for this field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal maxValue = new Decimal(99999);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsGreater<Decimal>(tableField.Key, maxValue))
												{
													HealthCheckerFeedback.LogTableWarning("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_spbpnih' value '{0}' is greater than the expected maximum value '99999' for this field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										break;

									// The last range-checked column, with the -99999 to 999999
									// warning band. After this case, the loop moves to the next
									// active field, or to the next row when none remain.
									case "wm_spbpnil":
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMinValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal minValue = new Decimal(-99999);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsLess<Decimal>(tableField.Key, minValue))
												{
													HealthCheckerFeedback.LogTableWarning("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_spbpnil' value '{0}' is less than the expected minimum value '-99999' for this field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										if (DoCheckRule(HealthCheckerRuleTypes.FieldMaxValue))
											if (!tableReader.IsDBNull(tableField.Key))
											{
												Decimal fieldDecimalValue = tableReader.GetDecimalSafe(tableField.Key);
												Decimal maxValue = new Decimal(999999);
												if (fieldDecimalValue != 0 && tableReader.FieldValueIsGreater<Decimal>(tableField.Key, maxValue))
												{
													HealthCheckerFeedback.LogTableWarning("wssmp", tableReader,
														String.Format("Field 'wssmp.wm_spbpnil' value '{0}' is greater than the expected maximum value '999999' for this field", fieldDecimalValue),
														"id", "Id", acceptThisRow);
													acceptThisRow = false;
												}
											}
										break;
								}
							}
						}

						// The reader is closed once the loop ends, whether every row was read or
						// the run was cancelled. The duplicate query below then opens a reader of
						// its own.
						tableReader.Close();
						tableReader = null;
					}

					// The end time is logged even when GetDataReader returned null, so the timing
					// pair opened above is always closed.
					HealthCheckerFeedback.LogEndTime("DHC.Table.wssmp,Summary,Invalid values");
				}

				// The duplicate check does not depend on the row scan above. It runs whenever
				// DuplicateKey is on, even if no row checks were made.
				if (DoCheckRule(HealthCheckerRuleTypes.DuplicateKey))
				{
					HealthCheckerFeedback.LogStartTime("DHC.Table.wssmp,Summary,Duplicates");

					// duplicate key fields must not have the same value appearing more than once
					if (!HealthCheckerFeedback.Result.ProcessCancelled && !this.IsPreMigrationHealthCheck && fieldNames.Contains("id"))
					{
						// This point is reached only when the run has not been cancelled, this is
						// not a pre-migration check, and an id column exists. A run cancelled
						// during the row scan logs the timing but skips the query.
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

						// The database groups the rows by id and returns only groups that occur
						// more than once, so each row read here is one repeated id value, not one
						// repeated record. SQL GROUP BY puts NULLs into a single group, so several
						// null ids come back as one row.
						SqlDataReader duplicateReader = Database.GetDataReader("SELECT [id], count(*) FROM [wssmp] GROUP BY [id] HAVING count(*) > 1", "wssmp");
						if (duplicateReader != null)
						{
							// Used only to set the last argument of each log call. That argument
							// is true for the first duplicate row and again each time the counter
							// wraps at 100000; for example, rows 1, 100001 and 200001 pass true.
							int duplicateBatchCounter = 0;
							while (duplicateReader.Read())
							{
								// The message carries the repeated id value as GetExpression
								// returns it for the id column. One row is logged per repeated
								// value, however many times that value occurs.
								HealthCheckerFeedback.LogTableError("wssmp", duplicateReader, "Duplicate values '" + duplicateReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (duplicateBatchCounter == 0));
								if (++duplicateBatchCounter == 100000)
									duplicateBatchCounter = 0;
							}
							// The duplicate reader is closed after its last row. The end time is
							// logged next, whether or not a reader was opened.
							duplicateReader.Close();
							duplicateReader = null;
						}
					}

					// Closes the Duplicates timing even when the query was skipped because of
					// cancellation, a pre-migration check or a missing id column.
					HealthCheckerFeedback.LogEndTime("DHC.Table.wssmp,Summary,Duplicates");
				}
			}

			// Runs on every path, including when the table does not exist, closing the phase
			// opened at the top of the method.
			HealthCheckerFeedback.LogPhaseEnd();
		}
    }
}
