/*
 * Scans the wepen table of a SQL Server company database and reports data problems through
 * HealthCheckerFeedback. Each check runs only if DoCheckRule allows it and the column it needs
 * exists. The method first reads the table's column names and builds three lists: columns to read
 * as text, date columns by position, and columns for empty, code and range checks. It streams
 * every row once through SELECT * to apply those lists. Then it runs a grouped query for repeated
 * id values, followed by four anti-join queries for orphaned keys against wpnsc, wpngp, wpnps and
 * wname.
 */
#pragma warning disable CS8632
#pragma warning disable CS8714
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
	internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
	{
		/// <summary>
		/// Runs every wepen check in a fixed order: invalid values, then duplicates, then
		/// referential integrity. Each later stage tests
		/// HealthCheckerFeedback.Result.ProcessCancelled before it starts, so a cancel during the
		/// row scan also skips the grouped and join queries that follow. Nothing is returned. Every
		/// finding is reported as a table error or warning that names the row by its id column
		/// under the label 'Unique ID'.
		/// </summary>
		private void ValidateTable_wepen()
		{
			// Opens the feedback phase for this table. Both normal exits of the method, the early
			// return just below and the last line, call LogPhaseEnd, so the phase is closed on
			// either path.
			HealthCheckerFeedback.LogPhaseStart("Table " + "wepen", "wepen", "Emp Pension Details");
			// A missing table is not reported as a problem. The phase is ended and the method
			// returns before any column lookup or query runs.
			if (!Database.DoesTableExist("wepen"))
			{
				HealthCheckerFeedback.LogPhaseEnd();
				return;
			}

			// The column list drives everything below. Each check is added only when its column is
			// present, so a schema lacking some columns yields fewer checks instead of failing on
			// an unknown name. Lookups use LINQ Contains on the array, so matching is exact and
			// case-sensitive under the default string comparer.
			string[] allTableFieldNames = Database.GetAllFieldNames("wepen", "");

			// Columns in this list are read once per row as text, and what matters is whether that
			// read throws. A failure is reported. For InvalidOperationException the column is also
			// recorded so the typed checks skip it for that row. The list can hold at most 44
			// names.
			var stringFields = new List<string>();
			// DoCheckRule is evaluated on every line rather than once. With RecommendedField off,
			// this list stays empty, which also means the per-row text reads and the batch
			// progress messages below do not happen.
			if (DoCheckRule(HealthCheckerRuleTypes.RecommendedField) && allTableFieldNames.Contains("id")) stringFields.Add("id");
			if (DoCheckRule(HealthCheckerRuleTypes.RecommendedField) && allTableFieldNames.Contains("wep_erct")) stringFields.Add("wep_erct");
			if (DoCheckRule(HealthCheckerRuleTypes.RecommendedField) && allTableFieldNames.Contains("wep_erper")) stringFields.Add("wep_erper");
			if (DoCheckRule(HealthCheckerRuleTypes.RecommendedField) && allTableFieldNames.Contains("wep_eect")) stringFields.Add("wep_eect");
			if (DoCheckRule(HealthCheckerRuleTypes.RecommendedField) && allTableFieldNames.Contains("wep_eeper")) stringFields.Add("wep_eeper");
			if (DoCheckRule(HealthCheckerRuleTypes.RecommendedField) && allTableFieldNames.Contains("wep_eeavc")) stringFields.Add("wep_eeavc");
			if (DoCheckRule(HealthCheckerRuleTypes.RecommendedField) && allTableFieldNames.Contains("wep_avcper")) stringFields.Add("wep_avcper");
			if (DoCheckRule(HealthCheckerRuleTypes.RecommendedField) && allTableFieldNames.Contains("wep_ter")) stringFields.Add("wep_ter");
			if (DoCheckRule(HealthCheckerRuleTypes.RecommendedField) && allTableFieldNames.Contains("wep_tee")) stringFields.Add("wep_tee");
			if (DoCheckRule(HealthCheckerRuleTypes.RecommendedField) && allTableFieldNames.Contains("wep_teemc")) stringFields.Add("wep_teemc");
			if (DoCheckRule(HealthCheckerRuleTypes.RecommendedField) && allTableFieldNames.Contains("wep_termc")) stringFields.Add("wep_termc");
			if (DoCheckRule(HealthCheckerRuleTypes.RecommendedField) && allTableFieldNames.Contains("wep_tavc")) stringFields.Add("wep_tavc");
			if (DoCheckRule(HealthCheckerRuleTypes.RecommendedField) && allTableFieldNames.Contains("wep_ler")) stringFields.Add("wep_ler");
			if (DoCheckRule(HealthCheckerRuleTypes.RecommendedField) && allTableFieldNames.Contains("wep_lee")) stringFields.Add("wep_lee");
			if (DoCheckRule(HealthCheckerRuleTypes.RecommendedField) && allTableFieldNames.Contains("wep_leemc")) stringFields.Add("wep_leemc");
			if (DoCheckRule(HealthCheckerRuleTypes.RecommendedField) && allTableFieldNames.Contains("wep_lermc")) stringFields.Add("wep_lermc");
			if (DoCheckRule(HealthCheckerRuleTypes.RecommendedField) && allTableFieldNames.Contains("wep_lavc")) stringFields.Add("wep_lavc");
			if (DoCheckRule(HealthCheckerRuleTypes.RecommendedField) && allTableFieldNames.Contains("wep_tser")) stringFields.Add("wep_tser");
			if (DoCheckRule(HealthCheckerRuleTypes.RecommendedField) && allTableFieldNames.Contains("wep_tsee")) stringFields.Add("wep_tsee");
			if (DoCheckRule(HealthCheckerRuleTypes.RecommendedField) && allTableFieldNames.Contains("wep_tseemc")) stringFields.Add("wep_tseemc");
			if (DoCheckRule(HealthCheckerRuleTypes.RecommendedField) && allTableFieldNames.Contains("wep_tsermc")) stringFields.Add("wep_tsermc");
			if (DoCheckRule(HealthCheckerRuleTypes.RecommendedField) && allTableFieldNames.Contains("wep_tsavc")) stringFields.Add("wep_tsavc");
			if (DoCheckRule(HealthCheckerRuleTypes.RecommendedField) && allTableFieldNames.Contains("wep_lser")) stringFields.Add("wep_lser");
			if (DoCheckRule(HealthCheckerRuleTypes.RecommendedField) && allTableFieldNames.Contains("wep_lsee")) stringFields.Add("wep_lsee");
			if (DoCheckRule(HealthCheckerRuleTypes.RecommendedField) && allTableFieldNames.Contains("wep_lseemc")) stringFields.Add("wep_lseemc");
			if (DoCheckRule(HealthCheckerRuleTypes.RecommendedField) && allTableFieldNames.Contains("wep_lsermc")) stringFields.Add("wep_lsermc");
			if (DoCheckRule(HealthCheckerRuleTypes.RecommendedField) && allTableFieldNames.Contains("wep_lsavc")) stringFields.Add("wep_lsavc");
			if (DoCheckRule(HealthCheckerRuleTypes.RecommendedField) && allTableFieldNames.Contains("wep_tpenb")) stringFields.Add("wep_tpenb");
			if (DoCheckRule(HealthCheckerRuleTypes.RecommendedField) && allTableFieldNames.Contains("wep_lpenb")) stringFields.Add("wep_lpenb");
			if (DoCheckRule(HealthCheckerRuleTypes.RecommendedField) && allTableFieldNames.Contains("wep_tspenb")) stringFields.Add("wep_tspenb");
			if (DoCheckRule(HealthCheckerRuleTypes.RecommendedField) && allTableFieldNames.Contains("wep_lspenb")) stringFields.Add("wep_lspenb");
			if (DoCheckRule(HealthCheckerRuleTypes.RecommendedField) && allTableFieldNames.Contains("wep_rsn")) stringFields.Add("wep_rsn");
			if (DoCheckRule(HealthCheckerRuleTypes.RecommendedField) && allTableFieldNames.Contains("wep_prer")) stringFields.Add("wep_prer");
			if (DoCheckRule(HealthCheckerRuleTypes.RecommendedField) && allTableFieldNames.Contains("wep_pree")) stringFields.Add("wep_pree");
			if (DoCheckRule(HealthCheckerRuleTypes.RecommendedField) && allTableFieldNames.Contains("wep_prpenb")) stringFields.Add("wep_prpenb");
			if (DoCheckRule(HealthCheckerRuleTypes.RecommendedField) && allTableFieldNames.Contains("wep_lphold")) stringFields.Add("wep_lphold");
			if (DoCheckRule(HealthCheckerRuleTypes.RecommendedField) && allTableFieldNames.Contains("wep_tphold")) stringFields.Add("wep_tphold");
			if (DoCheckRule(HealthCheckerRuleTypes.RecommendedField) && allTableFieldNames.Contains("wep_tearn")) stringFields.Add("wep_tearn");
			if (DoCheckRule(HealthCheckerRuleTypes.RecommendedField) && allTableFieldNames.Contains("wep_learn")) stringFields.Add("wep_learn");
			if (DoCheckRule(HealthCheckerRuleTypes.RecommendedField) && allTableFieldNames.Contains("wep_tsearn")) stringFields.Add("wep_tsearn");
			if (DoCheckRule(HealthCheckerRuleTypes.RecommendedField) && allTableFieldNames.Contains("wep_lsearn")) stringFields.Add("wep_lsearn");
			if (DoCheckRule(HealthCheckerRuleTypes.RecommendedField) && allTableFieldNames.Contains("wep_erpp")) stringFields.Add("wep_erpp");
			if (DoCheckRule(HealthCheckerRuleTypes.RecommendedField) && allTableFieldNames.Contains("wep_tserpp")) stringFields.Add("wep_tserpp");
			if (DoCheckRule(HealthCheckerRuleTypes.RecommendedField) && allTableFieldNames.Contains("wep_lserpp")) stringFields.Add("wep_lserpp");

			// Each entry pairs the column's position in allTableFieldNames with its name. That
			// position is passed straight to reader.IsDBNull and reader.GetDateTime. The checks
			// therefore rely on SELECT * returning columns in the same order in which
			// GetAllFieldNames lists them.
			var dateFields = new List<KeyValuePair<int, string>>();
			// Only the eight date columns named in this block are range-checked, and only while
			// the InvalidDates rule is on. datecreated and datemodified also appear in the
			// empty-value list below, so each of those two columns is examined by both loops.
			if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && allTableFieldNames.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("datecreated"), "datecreated"));
			if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && allTableFieldNames.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("datemodified"), "datemodified"));
			if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && allTableFieldNames.Contains("wep_jndt")) dateFields.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("wep_jndt"), "wep_jndt"));
			if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && allTableFieldNames.Contains("wep_lfdt")) dateFields.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("wep_lfdt"), "wep_lfdt"));
			if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && allTableFieldNames.Contains("sq_crdate")) dateFields.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("sq_crdate"), "sq_crdate"));
			if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && allTableFieldNames.Contains("sq_amdate")) dateFields.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("sq_amdate"), "sq_amdate"));
			if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && allTableFieldNames.Contains("wep_rsndt")) dateFields.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("wep_rsndt"), "wep_rsndt"));
			if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && allTableFieldNames.Contains("wep_nchgdt")) dateFields.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("wep_nchgdt"), "wep_nchgdt"));

			// Ensure base fields are not empty
			var basicFieldKeys = new List<KeyValuePair<int, string>>();
			// Unlike the two lists above, this one is built without consulting DoCheckRule. The
			// rule for each test (EmptyValues, CodedCharacters, ValueTooLow, ValueTooBig) is
			// checked per row inside the switch. Every name added here has a matching case label,
			// and the label text must match the added name exactly for its checks to run.
			if (allTableFieldNames.Contains("id")) basicFieldKeys.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("id"), "id"));
			if (allTableFieldNames.Contains("datecreated")) basicFieldKeys.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("datecreated"), "datecreated"));
			if (allTableFieldNames.Contains("datemodified")) basicFieldKeys.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("datemodified"), "datemodified"));
			// state is tested for emptiness like the other base columns. It is also read by name
			// for every row further down to decide whether empty-value findings are softened to
			// warnings.
			if (allTableFieldNames.Contains("state")) basicFieldKeys.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("state"), "state"));
			// wep_ref is in this list but not in stringFields. It is never read as text and never
			// lands in errorFields, so its empty test runs on every row while the EmptyValues rule
			// is on.
			if (allTableFieldNames.Contains("wep_ref")) basicFieldKeys.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("wep_ref"), "wep_ref"));
			// From wep_erct onward the names follow the same order as stringFields, so the switch
			// visits these columns in the order the text reads did.
			if (allTableFieldNames.Contains("wep_erct")) basicFieldKeys.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("wep_erct"), "wep_erct"));
			if (allTableFieldNames.Contains("wep_erper")) basicFieldKeys.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("wep_erper"), "wep_erper"));
			if (allTableFieldNames.Contains("wep_eect")) basicFieldKeys.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("wep_eect"), "wep_eect"));
			if (allTableFieldNames.Contains("wep_eeper")) basicFieldKeys.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("wep_eeper"), "wep_eeper"));
			if (allTableFieldNames.Contains("wep_eeavc")) basicFieldKeys.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("wep_eeavc"), "wep_eeavc"));
			if (allTableFieldNames.Contains("wep_avcper")) basicFieldKeys.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("wep_avcper"), "wep_avcper"));
			if (allTableFieldNames.Contains("wep_ter")) basicFieldKeys.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("wep_ter"), "wep_ter"));
			if (allTableFieldNames.Contains("wep_tee")) basicFieldKeys.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("wep_tee"), "wep_tee"));
			if (allTableFieldNames.Contains("wep_teemc")) basicFieldKeys.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("wep_teemc"), "wep_teemc"));
			if (allTableFieldNames.Contains("wep_termc")) basicFieldKeys.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("wep_termc"), "wep_termc"));
			if (allTableFieldNames.Contains("wep_tavc")) basicFieldKeys.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("wep_tavc"), "wep_tavc"));
			if (allTableFieldNames.Contains("wep_ler")) basicFieldKeys.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("wep_ler"), "wep_ler"));
			if (allTableFieldNames.Contains("wep_lee")) basicFieldKeys.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("wep_lee"), "wep_lee"));
			if (allTableFieldNames.Contains("wep_leemc")) basicFieldKeys.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("wep_leemc"), "wep_leemc"));
			if (allTableFieldNames.Contains("wep_lermc")) basicFieldKeys.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("wep_lermc"), "wep_lermc"));
			if (allTableFieldNames.Contains("wep_lavc")) basicFieldKeys.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("wep_lavc"), "wep_lavc"));
			if (allTableFieldNames.Contains("wep_tser")) basicFieldKeys.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("wep_tser"), "wep_tser"));
			if (allTableFieldNames.Contains("wep_tsee")) basicFieldKeys.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("wep_tsee"), "wep_tsee"));
			if (allTableFieldNames.Contains("wep_tseemc")) basicFieldKeys.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("wep_tseemc"), "wep_tseemc"));
			if (allTableFieldNames.Contains("wep_tsermc")) basicFieldKeys.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("wep_tsermc"), "wep_tsermc"));
			if (allTableFieldNames.Contains("wep_tsavc")) basicFieldKeys.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("wep_tsavc"), "wep_tsavc"));
			if (allTableFieldNames.Contains("wep_lser")) basicFieldKeys.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("wep_lser"), "wep_lser"));
			if (allTableFieldNames.Contains("wep_lsee")) basicFieldKeys.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("wep_lsee"), "wep_lsee"));
			if (allTableFieldNames.Contains("wep_lseemc")) basicFieldKeys.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("wep_lseemc"), "wep_lseemc"));
			if (allTableFieldNames.Contains("wep_lsermc")) basicFieldKeys.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("wep_lsermc"), "wep_lsermc"));
			if (allTableFieldNames.Contains("wep_lsavc")) basicFieldKeys.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("wep_lsavc"), "wep_lsavc"));
			if (allTableFieldNames.Contains("wep_tpenb")) basicFieldKeys.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("wep_tpenb"), "wep_tpenb"));
			if (allTableFieldNames.Contains("wep_lpenb")) basicFieldKeys.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("wep_lpenb"), "wep_lpenb"));
			if (allTableFieldNames.Contains("wep_tspenb")) basicFieldKeys.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("wep_tspenb"), "wep_tspenb"));
			if (allTableFieldNames.Contains("wep_lspenb")) basicFieldKeys.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("wep_lspenb"), "wep_lspenb"));
			if (allTableFieldNames.Contains("wep_rsn")) basicFieldKeys.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("wep_rsn"), "wep_rsn"));
			if (allTableFieldNames.Contains("wep_prer")) basicFieldKeys.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("wep_prer"), "wep_prer"));
			if (allTableFieldNames.Contains("wep_pree")) basicFieldKeys.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("wep_pree"), "wep_pree"));
			if (allTableFieldNames.Contains("wep_prpenb")) basicFieldKeys.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("wep_prpenb"), "wep_prpenb"));
			if (allTableFieldNames.Contains("wep_lphold")) basicFieldKeys.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("wep_lphold"), "wep_lphold"));
			if (allTableFieldNames.Contains("wep_tphold")) basicFieldKeys.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("wep_tphold"), "wep_tphold"));
			if (allTableFieldNames.Contains("wep_tearn")) basicFieldKeys.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("wep_tearn"), "wep_tearn"));
			if (allTableFieldNames.Contains("wep_learn")) basicFieldKeys.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("wep_learn"), "wep_learn"));
			if (allTableFieldNames.Contains("wep_tsearn")) basicFieldKeys.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("wep_tsearn"), "wep_tsearn"));
			if (allTableFieldNames.Contains("wep_lsearn")) basicFieldKeys.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("wep_lsearn"), "wep_lsearn"));
			if (allTableFieldNames.Contains("wep_erpp")) basicFieldKeys.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("wep_erpp"), "wep_erpp"));
			if (allTableFieldNames.Contains("wep_tserpp")) basicFieldKeys.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("wep_tserpp"), "wep_tserpp"));
			if (allTableFieldNames.Contains("wep_lserpp")) basicFieldKeys.Add(new KeyValuePair<int, string>(allTableFieldNames.GetArrayIndex("wep_lserpp"), "wep_lserpp"));

			// The full-table scan is skipped only when all three lists are empty, for example when
			// the table has none of the listed columns. Because basicFieldKeys ignores the rules,
			// the scan still runs whenever any listed column exists, even with every per-value
			// rule turned off.
			if (stringFields.Count > 0 || dateFields.Count > 0 || basicFieldKeys.Count > 0)
			{
				// Written once per table before the scan starts; progress during the scan comes
				// from the batch messages inside the loop.
				HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
				// The key given here must match the LogEndTime key after the scan for the timing
				// to pair up. The same text is typed out again there rather than shared through a
				// variable.
				HealthCheckerFeedback.LogStartTime("DHC.Table.wepen,Summary,Invalid values");

				// Streams every row and column of wepen. Reads by name, by position and through
				// the extension helpers all go through this one reader. A null reader skips the
				// whole scan, but the timing below is still ended.
				System.Data.SqlClient.SqlDataReader reader = Database.GetDataReader("SELECT * FROM [wepen]", "wepen", "");
				if (reader != null)
				{
					// Counts text reads, not rows: it rises once per entry of stringFields per
					// row. With all 44 text columns present, 2272 rows give 99968 reads, so 100000
					// is reached at the 32nd column of row 2273, and batch messages follow roughly
					// every 2273 rows.
					int rowProcessingCounter = 0;
					// Starts true and is set false after the first finding the scan logs. It is
					// never set back to true, so across the whole table only the first logged
					// finding receives true for the last argument of LogTableError or
					// LogTableWarning. The date checks pass a literal true and are unaffected.
					bool canLogData = true;
					// Numbers the progress messages. It is pre-incremented inside string.Format,
					// so the first message reads batch 1, and it is never reset during the scan.
					int batchNumber = 0;
					string fieldData = string.Empty;
					// Cancellation is tested before each row is fetched, so a cancel takes effect
					// between rows. The row already in progress finishes all its checks first.
					while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
					{
						// Recreated for every row, so a column that failed to read in one row is
						// checked normally again in the next.
						var errorFields = new List<string>();
						foreach (string fieldName in stringFields)
						{
							try
							{
								// Indexing by name and calling ToString makes the provider convert
								// the stored value; whether this throws is the point of the check.
								// A NULL comes back as DBNull, whose ToString returns an empty
								// string without throwing, so NULL values raise nothing here.
								fieldData = reader[fieldName].ToString();
							}
							catch (System.InvalidOperationException invalidOperationException)
							{
								// The provider's message is matched by its starting text to pick a
								// clearer explanation for over-precise values. Any other
								// InvalidOperationException, including one whose wording differs,
								// goes to the else branch with the provider's own message
								// appended. Both branches log an error, not a warning.
								if (invalidOperationException.Message.StartsWith("The provider could not determine the Decimal value"))
								{
									// Values needing more decimal precision than the provider can handle fail with this error.

									HealthCheckerFeedback.LogTableError("wepen", reader, "Cannot read value from '" + "wepen" + "." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", canLogData);
								}
								else
								{
									HealthCheckerFeedback.LogTableError("wepen", reader, "Cannot read value from '" + "wepen" + "." + fieldName + "'. Reason: " + invalidOperationException.Message + ".", "id", "Unique ID", canLogData);
								}
								errorFields.Add(fieldName); // Subsequent checks skip this field.
								canLogData = false;
							}
							catch (System.Exception exception)
							{
								// Any other exception type is logged with its message, but the
								// column is not added to errorFields. Unlike the
								// InvalidOperationException case, the code and range checks
								// further down still run on this column for the current row.
								HealthCheckerFeedback.LogTableError("wepen", reader, "Cannot read value from '" + "wepen" + "." + fieldName + "'. Reason: " + exception.Message + ".", "id", "Unique ID", canLogData);
								canLogData = false;
							}

							// Log a processing message every 100,000 reads
							if (++rowProcessingCounter == 100000)
							{
								// The counter goes back to zero, so the next message fires after
								// another 100000 text reads. batchNumber keeps rising, giving
								// batch 1, 2, 3 and so on across the whole table.
								HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", ++batchNumber));
								rowProcessingCounter = 0;
							}
						}
						// Date checks run for every listed date column whether or not a text read
						// in this row failed; errorFields is not consulted in this loop.
						foreach (KeyValuePair<int, string> dateField in dateFields)
						{
							// NULL dates are skipped outright, so this loop never reports an
							// absent date. The emptiness of datecreated and datemodified is judged
							// separately in the switch below.
							if (!reader.IsDBNull(dateField.Key))
							{
								// There are many valid reasons for a date field to be 01/01/1900, but
								// any date less than this should be detected and flagged as suspect

								if (reader.GetDateTime(dateField.Key).Year < 1899)
								{
									// Only years up to 1898 reach this point; a date in 1899 or
									// later passes silently. Worked examples: 15/03/1850 gives a
									// suspect-date warning, 15/03/1600 gives an invalid-date
									// error, and 01/01/1899 gives nothing. The value is read a
									// second time here to build the message.
									System.DateTime invalidDate = reader.GetDateTime(dateField.Key);

									// 1753 is the earliest year SQL Server's datetime type can
									// hold, so dates below it are errors. Years 1753 through 1898
									// draw only a warning.
									if (invalidDate.Year < 1753)
									{
										// Invalid dates normally result from corrupt data or invalid
										// entries being made on the earlier accounting systems.  They
										// case causes issue when attempting to enter records in the
										// current system or will cause seemingly random exceptions.

										HealthCheckerFeedback.LogTableError("wepen", reader, "Invalid date '" + invalidDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
									}
									else
									{
										// Suspect dates indicate data that should be checked or reviewed
										// in more details as the values are unlikely to have been recorded
										// within the year 1900.

										HealthCheckerFeedback.LogTableWarning("wepen", reader, "Suspect date '" + invalidDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
									}
								}
							}
						}

						// The && short-circuit keeps reader["state"] from being evaluated when the
						// column is absent, since reading an unknown name from the reader throws.
						// The test compares text, so the value must render exactly as "2". This
						// flag only softens the five empty-value checks below; code and range
						// findings are unaffected.
						bool isOnlyAWarning = allTableFieldNames.Contains("state") && reader["state"].ToString() == "2"; // state flag of 2 means that the data is part of a posted CFWD, so has likely been removed from the system


						// Each entry is dispatched by its name. Each case tests its own rule, so
						// the rules that are switched on decide, case by case, which findings can
						// appear.
						foreach (KeyValuePair<int, string> basicField in basicFieldKeys)
						{
							// A column whose text read raised InvalidOperationException earlier in
							// this row is skipped entirely, so no typed read is attempted on a
							// value already reported as unreadable.
							if (!errorFields.Contains(basicField.Value)) // field is ok
							{
								switch (basicField.Value)
								{
									// id counts as empty when it is NULL or when GetInt32Safe
									// returns 0. A row whose state is 2 gets a warning instead of
									// an error. This is separate from the duplicate check further
									// down, which also groups NULL ids together.
									case "id":
										if (DoCheckRule(HealthCheckerRuleTypes.EmptyValues))
										{
											if (reader.IsDBNull(basicField.Key) || reader.GetInt32Safe(basicField.Key) == 0)
											{
												if (isOnlyAWarning)
													HealthCheckerFeedback.LogTableWarning("wepen", reader, "Field 'wepen.id' value is empty but should have a value", "id", "Unique ID", canLogData);
												else
													HealthCheckerFeedback.LogTableError("wepen", reader, "Field 'wepen.id' value is empty but should have a value", "id", "Unique ID", canLogData);
												// Cleared in every empty-value branch, whether a
												// warning or an error was logged, so later findings
												// carry false.
												canLogData = false;
											}
										}
										break;
									// Empty here means NULL or equal to VariantBlankDate, a value
									// defined outside this method. The date loop above skips NULLs
									// instead, so a NULL datecreated is reported only by this
									// case.
									case "datecreated":
										if (DoCheckRule(HealthCheckerRuleTypes.EmptyValues))
										{
											if (reader.IsDBNull(basicField.Key) || reader.GetDateTime(basicField.Key) == VariantBlankDate)
											{
												if (isOnlyAWarning)
													HealthCheckerFeedback.LogTableWarning("wepen", reader, "Field 'wepen.datecreated' value is empty but should have a value", "id", "Unique ID", canLogData);
												else
													HealthCheckerFeedback.LogTableError("wepen", reader, "Field 'wepen.datecreated' value is empty but should have a value", "id", "Unique ID", canLogData);
												canLogData = false;
											}
										}
										break;
									// Uses the same test as datecreated, applied to the
									// modification date column, with the same warning-or-error
									// choice by state.
									case "datemodified":
										if (DoCheckRule(HealthCheckerRuleTypes.EmptyValues))
										{
											if (reader.IsDBNull(basicField.Key) || reader.GetDateTime(basicField.Key) == VariantBlankDate)
											{
												if (isOnlyAWarning)
													HealthCheckerFeedback.LogTableWarning("wepen", reader, "Field 'wepen.datemodified' value is empty but should have a value", "id", "Unique ID", canLogData);
												else
													HealthCheckerFeedback.LogTableError("wepen", reader, "Field 'wepen.datemodified' value is empty but should have a value", "id", "Unique ID", canLogData);
												canLogData = false;
											}
										}
										break;
									// A state of 0 counts as empty, just like NULL; the value is
									// read through GetInt16Safe. Any non-zero state passes this
									// test.
									case "state":
										if (DoCheckRule(HealthCheckerRuleTypes.EmptyValues))
										{
											if (reader.IsDBNull(basicField.Key) || reader.GetInt16Safe(basicField.Key) == 0)
											{
												if (isOnlyAWarning)
													HealthCheckerFeedback.LogTableWarning("wepen", reader, "Field 'wepen.state' value is empty but should have a value", "id", "Unique ID", canLogData);
												else
													HealthCheckerFeedback.LogTableError("wepen", reader, "Field 'wepen.state' value is empty but should have a value", "id", "Unique ID", canLogData);
												canLogData = false;
											}
										}
										break;
									// wep_ref is empty when it is NULL or when GetStringSafe gives
									// blank text. The same column is the key checked against wname
									// at the end, and that query leaves out blank keys. A blank
									// wep_ref is therefore reported only by this case, and only
									// while EmptyValues is on.
									case "wep_ref":
										if (DoCheckRule(HealthCheckerRuleTypes.EmptyValues))
										{
											if (reader.IsDBNull(basicField.Key) || reader.GetStringSafe(basicField.Key) == "")
											{
												if (isOnlyAWarning)
													HealthCheckerFeedback.LogTableWarning("wepen", reader, "Field 'wepen.wep_ref' value is empty but should have a value", "id", "Unique ID", canLogData);
												else
													HealthCheckerFeedback.LogTableError("wepen", reader, "Field 'wepen.wep_ref' value is empty but should have a value", "id", "Unique ID", canLogData);
												canLogData = false;
											}
										}
										break;
									// This is the first of the wide-range columns. When the
									// matching rule is on and the value is neither NULL nor zero,
									// the column is compared against -999999999 and 9999999999. A
									// finding is logged as a warning, not an error. A value of 0
									// is never compared, so it passes both tests.
									case "wep_erct":

										// fieldValue comes from GetDecimalSafe and is used only to
										// skip zero and to fill the message. The bound test itself
										// is done by FieldValueIsLess on the reader column. Going
										// by the message, a stored -1000000000 would be reported
										// against the minimum -999999999.
										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooLow))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												// new decimal(int) gives exactly -999999999. The
												// message below repeats this bound as a literal
												// string rather than printing valueTooLow, so a
												// change to one must be copied to the other.
												decimal valueTooLow = new decimal(-999999999);
												if (fieldValue != 0 && reader.FieldValueIsLess(basicField.Key, valueTooLow))
												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, string.Format("Field 'wepen.wep_erct' value '{0}' is less than the expected {1} value '{2}' for this field", fieldValue, "minimum", "-999999999"), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										// Runs independently of the low check and reads the value
										// again through GetDecimalSafe, because each rule block
										// declares its own locals.
										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooBig))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												// 9999999999 is larger than int.MaxValue
												// (2147483647), so the literal is a long and the
												// decimal(long) constructor is used. The bounds are
												// therefore lopsided: ten nines above zero, nine
												// below.
												decimal valueTooBig = new decimal(9999999999);

												if (fieldValue != 0 && reader.FieldValueIsGreater(basicField.Key, valueTooBig))
												{
													// canLogData is cleared again, so any later finding
													// in this row or the rows that follow goes out with
													// false.
													HealthCheckerFeedback.LogTableWarning("wepen", reader, string.Format("Field 'wepen.wep_erct' value '{0}' is greater than the expected {1} value '{2}' for this field", fieldValue, "maximum", "9999999999"), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										break;
									// A coded column with three rules applied in order. The code
									// check accepts 0, 1 and 2 and warns otherwise; the range
									// checks then log errors outside 0 to 9. Worked through: 1
									// passes everything, 5 draws only the code warning, 12 draws
									// the code warning and the maximum error, and -1 draws the
									// code warning and the minimum error.
									case "wep_erper":
										if (DoCheckRule(HealthCheckerRuleTypes.CodedCharacters))
										{
											// alternateValues is only the text shown in the
											// message. The accepted codes are the comparisons
											// below, so both must be edited together.
											string alternateValues = "0, 1, 2";
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												// The comparisons use exact decimal equality, so a
												// fractional value such as 1.5 matches no code and
												// is reported as unrecognized.
												if (fieldValue != 0 && fieldValue != 1 && fieldValue != 2)
												{
													// ToKeyDisplayText formats the value for the message
													// only; the decision above uses the raw decimal.
													HealthCheckerFeedback.LogTableWarning("wepen", reader, "Unrecognized code '" + fieldValue.ToKeyDisplayText() + "' in field '" + "wepen" + "." + basicField.Value + "'. Recognized codes are '" + alternateValues + "'", "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooLow))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												// Any negative value, such as -1, passes the
												// non-zero guard and is compared against 0. Here the
												// message prints valueTooLow through string.Format,
												// so its text follows the bound automatically,
												// unlike the wide-range cases.
												decimal valueTooLow = 0;
												if (fieldValue != 0 && reader.FieldValueIsLess(basicField.Key, valueTooLow))
												{
													HealthCheckerFeedback.LogTableError("wepen", reader, string.Format("Field 'wepen.wep_erper' value '{0}' is less than the allowed {1} value '{2}' that should be stored in the database field", fieldValue, "minimum", valueTooLow), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooBig))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												// The maximum of 9 is wider than the set of accepted
												// codes. Values 3 to 9 therefore get only the code
												// warning, while 10 and above also become errors.
												decimal valueTooBig = 9;
												if (fieldValue != 0 && reader.FieldValueIsGreater(basicField.Key, valueTooBig))
												{
													HealthCheckerFeedback.LogTableError("wepen", reader, string.Format("Field 'wepen.wep_erper' value '{0}' is greater than the allowed {1} value '{2}' that should be stored in the database field", fieldValue, "maximum", valueTooBig), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										break;
									// A wide-range column with no code list: only the ValueTooLow
									// and ValueTooBig rules apply, and both log warnings. Going by
									// the message, a value such as 12345678901 would be reported
									// as greater than the expected maximum 9999999999.
									case "wep_eect":

										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooLow))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooLow = new decimal(-999999999);
												if (fieldValue != 0 && reader.FieldValueIsLess(basicField.Key, valueTooLow))
												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, string.Format("Field 'wepen.wep_eect' value '{0}' is less than the expected {1} value '{2}' for this field", fieldValue, "minimum", "-999999999"), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooBig))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooBig = new decimal(9999999999);

												if (fieldValue != 0 && reader.FieldValueIsGreater(basicField.Key, valueTooBig))
												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, string.Format("Field 'wepen.wep_eect' value '{0}' is greater than the expected {1} value '{2}' for this field", fieldValue, "maximum", "9999999999"), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										break;
									// Follows the same three-rule pattern as wep_erper: codes 0, 1
									// and 2 are accepted, and errors are logged outside 0 to 9. A
									// value of 2 passes everything, 9 draws only the code warning,
									// and 10 draws the warning plus the maximum error.
									case "wep_eeper":
										if (DoCheckRule(HealthCheckerRuleTypes.CodedCharacters))
										{
											string alternateValues = "0, 1, 2";
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												// Every comparison must hold for the warning to
												// fire. A value of 2 fails the third term, which
												// makes the whole condition false.
												if (fieldValue != 0 && fieldValue != 1 && fieldValue != 2)

												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, "Unrecognized code '" + fieldValue.ToKeyDisplayText() + "' in field '" + "wepen" + "." + basicField.Value + "'. Recognized codes are '" + alternateValues + "'", "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooLow))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooLow = 0;
												if (fieldValue != 0 && reader.FieldValueIsLess(basicField.Key, valueTooLow))
												{
													HealthCheckerFeedback.LogTableError("wepen", reader, string.Format("Field 'wepen.wep_eeper' value '{0}' is less than the allowed {1} value '{2}' that should be stored in the database field", fieldValue, "minimum", valueTooLow), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooBig))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooBig = 9;
												if (fieldValue != 0 && reader.FieldValueIsGreater(basicField.Key, valueTooBig))
												{
													HealthCheckerFeedback.LogTableError("wepen", reader, string.Format("Field 'wepen.wep_eeper' value '{0}' is greater than the allowed {1} value '{2}' that should be stored in the database field", fieldValue, "maximum", valueTooBig), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										break;
									// Follows the wide-range pattern again. A NULL value skips
									// both rule blocks, because each block tests IsDBNull before
									// reading.
									case "wep_eeavc":

										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooLow))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooLow = new decimal(-999999999);
												if (fieldValue != 0 && reader.FieldValueIsLess(basicField.Key, valueTooLow))
												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, string.Format("Field 'wepen.wep_eeavc' value '{0}' is less than the expected {1} value '{2}' for this field", fieldValue, "minimum", "-999999999"), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooBig))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooBig = new decimal(9999999999);

												if (fieldValue != 0 && reader.FieldValueIsGreater(basicField.Key, valueTooBig))
												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, string.Format("Field 'wepen.wep_eeavc' value '{0}' is greater than the expected {1} value '{2}' for this field", fieldValue, "maximum", "9999999999"), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										break;
									// A coded column with codes 0, 1 and 2 and an error range of 0
									// to 9. For example, -0.5 is non-zero, matches no code and
									// lies below 0. It draws a code warning and a minimum error in
									// the same row, both carrying false unless one is the scan's
									// first finding.
									case "wep_avcper":
										if (DoCheckRule(HealthCheckerRuleTypes.CodedCharacters))
										{
											string alternateValues = "0, 1, 2";
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												if (fieldValue != 0 && fieldValue != 1 && fieldValue != 2)

												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, "Unrecognized code '" + fieldValue.ToKeyDisplayText() + "' in field '" + "wepen" + "." + basicField.Value + "'. Recognized codes are '" + alternateValues + "'", "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooLow))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooLow = 0;
												if (fieldValue != 0 && reader.FieldValueIsLess(basicField.Key, valueTooLow))
												{
													HealthCheckerFeedback.LogTableError("wepen", reader, string.Format("Field 'wepen.wep_avcper' value '{0}' is less than the allowed {1} value '{2}' that should be stored in the database field", fieldValue, "minimum", valueTooLow), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooBig))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooBig = 9;
												if (fieldValue != 0 && reader.FieldValueIsGreater(basicField.Key, valueTooBig))
												{
													HealthCheckerFeedback.LogTableError("wepen", reader, string.Format("Field 'wepen.wep_avcper' value '{0}' is greater than the allowed {1} value '{2}' that should be stored in the database field", fieldValue, "maximum", valueTooBig), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										break;
									// From here through wep_lsavc each case repeats the wide-range
									// pattern; only the column name in the messages differs.
									// Changing a bound means editing both the decimal and the
									// literal message text in every case.
									case "wep_ter":

										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooLow))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooLow = new decimal(-999999999);
												if (fieldValue != 0 && reader.FieldValueIsLess(basicField.Key, valueTooLow))
												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, string.Format("Field 'wepen.wep_ter' value '{0}' is less than the expected {1} value '{2}' for this field", fieldValue, "minimum", "-999999999"), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooBig))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooBig = new decimal(9999999999);

												if (fieldValue != 0 && reader.FieldValueIsGreater(basicField.Key, valueTooBig))
												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, string.Format("Field 'wepen.wep_ter' value '{0}' is greater than the expected {1} value '{2}' for this field", fieldValue, "maximum", "9999999999"), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										break;
									// For example, -5000 lies between -999999999 and 9999999999
									// and draws nothing; only values beyond those bounds are
									// reported.
									case "wep_tee":

										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooLow))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooLow = new decimal(-999999999);
												if (fieldValue != 0 && reader.FieldValueIsLess(basicField.Key, valueTooLow))
												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, string.Format("Field 'wepen.wep_tee' value '{0}' is less than the expected {1} value '{2}' for this field", fieldValue, "minimum", "-999999999"), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooBig))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooBig = new decimal(9999999999);

												if (fieldValue != 0 && reader.FieldValueIsGreater(basicField.Key, valueTooBig))
												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, string.Format("Field 'wepen.wep_tee' value '{0}' is greater than the expected {1} value '{2}' for this field", fieldValue, "maximum", "9999999999"), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										break;
									// Each rule block tests IsDBNull on its own. With only
									// ValueTooBig switched on, a NULL is still skipped before
									// GetDecimalSafe is called.
									case "wep_teemc":

										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooLow))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooLow = new decimal(-999999999);
												if (fieldValue != 0 && reader.FieldValueIsLess(basicField.Key, valueTooLow))
												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, string.Format("Field 'wepen.wep_teemc' value '{0}' is less than the expected {1} value '{2}' for this field", fieldValue, "minimum", "-999999999"), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooBig))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooBig = new decimal(9999999999);

												if (fieldValue != 0 && reader.FieldValueIsGreater(basicField.Key, valueTooBig))
												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, string.Format("Field 'wepen.wep_teemc' value '{0}' is greater than the expected {1} value '{2}' for this field", fieldValue, "maximum", "9999999999"), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										break;
									// A value of exactly 9999999999 sits on the maximum. Whether
									// it is reported depends on whether FieldValueIsGreater is
									// strict, which is decided outside this method; the same holds
									// for the minimum.
									case "wep_termc":

										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooLow))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooLow = new decimal(-999999999);
												if (fieldValue != 0 && reader.FieldValueIsLess(basicField.Key, valueTooLow))
												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, string.Format("Field 'wepen.wep_termc' value '{0}' is less than the expected {1} value '{2}' for this field", fieldValue, "minimum", "-999999999"), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooBig))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooBig = new decimal(9999999999);

												if (fieldValue != 0 && reader.FieldValueIsGreater(basicField.Key, valueTooBig))
												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, string.Format("Field 'wepen.wep_termc' value '{0}' is greater than the expected {1} value '{2}' for this field", fieldValue, "maximum", "9999999999"), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										break;
									// The range checks for this column produce warnings only. A
									// wide-range column can yield an error only through the text
									// read at the top of the row loop.
									case "wep_tavc":

										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooLow))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooLow = new decimal(-999999999);
												if (fieldValue != 0 && reader.FieldValueIsLess(basicField.Key, valueTooLow))
												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, string.Format("Field 'wepen.wep_tavc' value '{0}' is less than the expected {1} value '{2}' for this field", fieldValue, "minimum", "-999999999"), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooBig))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooBig = new decimal(9999999999);

												if (fieldValue != 0 && reader.FieldValueIsGreater(basicField.Key, valueTooBig))
												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, string.Format("Field 'wepen.wep_tavc' value '{0}' is greater than the expected {1} value '{2}' for this field", fieldValue, "maximum", "9999999999"), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										break;
									// If this column's text read threw InvalidOperationException
									// earlier in the row, errorFields makes the switch skip this
									// case for that row.
									case "wep_ler":

										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooLow))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooLow = new decimal(-999999999);
												if (fieldValue != 0 && reader.FieldValueIsLess(basicField.Key, valueTooLow))
												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, string.Format("Field 'wepen.wep_ler' value '{0}' is less than the expected {1} value '{2}' for this field", fieldValue, "minimum", "-999999999"), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooBig))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooBig = new decimal(9999999999);

												if (fieldValue != 0 && reader.FieldValueIsGreater(basicField.Key, valueTooBig))
												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, string.Format("Field 'wepen.wep_ler' value '{0}' is greater than the expected {1} value '{2}' for this field", fieldValue, "maximum", "9999999999"), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										break;
									// The message shows fieldValue formatted by string.Format
									// under the current culture, so the decimal separator in the
									// logged text follows the machine's locale.
									case "wep_lee":

										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooLow))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooLow = new decimal(-999999999);
												if (fieldValue != 0 && reader.FieldValueIsLess(basicField.Key, valueTooLow))
												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, string.Format("Field 'wepen.wep_lee' value '{0}' is less than the expected {1} value '{2}' for this field", fieldValue, "minimum", "-999999999"), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooBig))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooBig = new decimal(9999999999);

												if (fieldValue != 0 && reader.FieldValueIsGreater(basicField.Key, valueTooBig))
												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, string.Format("Field 'wepen.wep_lee' value '{0}' is greater than the expected {1} value '{2}' for this field", fieldValue, "maximum", "9999999999"), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										break;
									// isOnlyAWarning is not consulted here. A row whose state is 2
									// still gets these range warnings exactly as any other row
									// does.
									case "wep_leemc":

										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooLow))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooLow = new decimal(-999999999);
												if (fieldValue != 0 && reader.FieldValueIsLess(basicField.Key, valueTooLow))
												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, string.Format("Field 'wepen.wep_leemc' value '{0}' is less than the expected {1} value '{2}' for this field", fieldValue, "minimum", "-999999999"), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooBig))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooBig = new decimal(9999999999);

												if (fieldValue != 0 && reader.FieldValueIsGreater(basicField.Key, valueTooBig))
												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, string.Format("Field 'wepen.wep_leemc' value '{0}' is greater than the expected {1} value '{2}' for this field", fieldValue, "maximum", "9999999999"), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										break;
									// The low check runs before the high check, so when both rules
									// are on, any finding for this column is logged in that order
									// within the row.
									case "wep_lermc":

										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooLow))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooLow = new decimal(-999999999);
												if (fieldValue != 0 && reader.FieldValueIsLess(basicField.Key, valueTooLow))
												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, string.Format("Field 'wepen.wep_lermc' value '{0}' is less than the expected {1} value '{2}' for this field", fieldValue, "minimum", "-999999999"), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooBig))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooBig = new decimal(9999999999);

												if (fieldValue != 0 && reader.FieldValueIsGreater(basicField.Key, valueTooBig))
												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, string.Format("Field 'wepen.wep_lermc' value '{0}' is greater than the expected {1} value '{2}' for this field", fieldValue, "maximum", "9999999999"), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										break;
									// GetDecimalSafe is called once per rule block. With both
									// rules on, the value is read twice per row, and the bound
									// tests read the column again through the extension helpers.
									case "wep_lavc":

										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooLow))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooLow = new decimal(-999999999);
												if (fieldValue != 0 && reader.FieldValueIsLess(basicField.Key, valueTooLow))
												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, string.Format("Field 'wepen.wep_lavc' value '{0}' is less than the expected {1} value '{2}' for this field", fieldValue, "minimum", "-999999999"), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooBig))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooBig = new decimal(9999999999);

												if (fieldValue != 0 && reader.FieldValueIsGreater(basicField.Key, valueTooBig))
												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, string.Format("Field 'wepen.wep_lavc' value '{0}' is greater than the expected {1} value '{2}' for this field", fieldValue, "maximum", "9999999999"), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										break;
									// The zero guard means a stored 0 never reaches
									// FieldValueIsLess or FieldValueIsGreater, so an all-zero
									// column costs only the two GetDecimalSafe reads per row.
									case "wep_tser":

										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooLow))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooLow = new decimal(-999999999);
												if (fieldValue != 0 && reader.FieldValueIsLess(basicField.Key, valueTooLow))
												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, string.Format("Field 'wepen.wep_tser' value '{0}' is less than the expected {1} value '{2}' for this field", fieldValue, "minimum", "-999999999"), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooBig))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooBig = new decimal(9999999999);

												if (fieldValue != 0 && reader.FieldValueIsGreater(basicField.Key, valueTooBig))
												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, string.Format("Field 'wepen.wep_tser' value '{0}' is greater than the expected {1} value '{2}' for this field", fieldValue, "maximum", "9999999999"), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										break;
									// The case label must match the string added to basicFieldKeys
									// exactly. If it differed, the column would still be iterated,
									// but no case would run and nothing would be checked.
									case "wep_tsee":

										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooLow))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooLow = new decimal(-999999999);
												if (fieldValue != 0 && reader.FieldValueIsLess(basicField.Key, valueTooLow))
												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, string.Format("Field 'wepen.wep_tsee' value '{0}' is less than the expected {1} value '{2}' for this field", fieldValue, "minimum", "-999999999"), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooBig))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooBig = new decimal(9999999999);

												if (fieldValue != 0 && reader.FieldValueIsGreater(basicField.Key, valueTooBig))
												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, string.Format("Field 'wepen.wep_tsee' value '{0}' is greater than the expected {1} value '{2}' for this field", fieldValue, "maximum", "9999999999"), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										break;
									// A decimal can hold values far beyond these bounds, up to
									// about 7.9e28. A stored 1e20 therefore reaches the comparison
									// and, going by the message, draws the maximum warning.
									case "wep_tseemc":

										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooLow))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooLow = new decimal(-999999999);
												if (fieldValue != 0 && reader.FieldValueIsLess(basicField.Key, valueTooLow))
												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, string.Format("Field 'wepen.wep_tseemc' value '{0}' is less than the expected {1} value '{2}' for this field", fieldValue, "minimum", "-999999999"), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooBig))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooBig = new decimal(9999999999);

												if (fieldValue != 0 && reader.FieldValueIsGreater(basicField.Key, valueTooBig))
												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, string.Format("Field 'wepen.wep_tseemc' value '{0}' is greater than the expected {1} value '{2}' for this field", fieldValue, "maximum", "9999999999"), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										break;
									// Values that the provider cannot convert fail earlier, in the
									// text read. They are recorded in errorFields and never reach
									// this case for that row.
									case "wep_tsermc":

										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooLow))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooLow = new decimal(-999999999);
												if (fieldValue != 0 && reader.FieldValueIsLess(basicField.Key, valueTooLow))
												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, string.Format("Field 'wepen.wep_tsermc' value '{0}' is less than the expected {1} value '{2}' for this field", fieldValue, "minimum", "-999999999"), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooBig))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooBig = new decimal(9999999999);

												if (fieldValue != 0 && reader.FieldValueIsGreater(basicField.Key, valueTooBig))
												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, string.Format("Field 'wepen.wep_tsermc' value '{0}' is greater than the expected {1} value '{2}' for this field", fieldValue, "maximum", "9999999999"), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										break;
									// A value of exactly -999999999 sits on the minimum. As with
									// the maximum, whether it is flagged depends on how strictly
									// FieldValueIsLess compares.
									case "wep_tsavc":

										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooLow))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooLow = new decimal(-999999999);
												if (fieldValue != 0 && reader.FieldValueIsLess(basicField.Key, valueTooLow))
												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, string.Format("Field 'wepen.wep_tsavc' value '{0}' is less than the expected {1} value '{2}' for this field", fieldValue, "minimum", "-999999999"), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooBig))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooBig = new decimal(9999999999);

												if (fieldValue != 0 && reader.FieldValueIsGreater(basicField.Key, valueTooBig))
												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, string.Format("Field 'wepen.wep_tsavc' value '{0}' is greater than the expected {1} value '{2}' for this field", fieldValue, "maximum", "9999999999"), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										break;
									// Because the bounds are lopsided, -2000000000 falls below the
									// minimum and is warned about, while +2000000000 stays under
									// the maximum of 9999999999 and passes.
									case "wep_lser":

										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooLow))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooLow = new decimal(-999999999);
												if (fieldValue != 0 && reader.FieldValueIsLess(basicField.Key, valueTooLow))
												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, string.Format("Field 'wepen.wep_lser' value '{0}' is less than the expected {1} value '{2}' for this field", fieldValue, "minimum", "-999999999"), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooBig))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooBig = new decimal(9999999999);

												if (fieldValue != 0 && reader.FieldValueIsGreater(basicField.Key, valueTooBig))
												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, string.Format("Field 'wepen.wep_lser' value '{0}' is greater than the expected {1} value '{2}' for this field", fieldValue, "maximum", "9999999999"), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										break;
									// Every finding passes "id" and "Unique ID", so the feedback
									// identifies the offending row by its id column value.
									case "wep_lsee":

										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooLow))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooLow = new decimal(-999999999);
												if (fieldValue != 0 && reader.FieldValueIsLess(basicField.Key, valueTooLow))
												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, string.Format("Field 'wepen.wep_lsee' value '{0}' is less than the expected {1} value '{2}' for this field", fieldValue, "minimum", "-999999999"), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooBig))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooBig = new decimal(9999999999);

												if (fieldValue != 0 && reader.FieldValueIsGreater(basicField.Key, valueTooBig))
												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, string.Format("Field 'wepen.wep_lsee' value '{0}' is greater than the expected {1} value '{2}' for this field", fieldValue, "maximum", "9999999999"), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										break;
									// A single value cannot lie both below -999999999 and above
									// 9999999999, so at most one of the two range warnings can
									// appear for this column in a row.
									case "wep_lseemc":

										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooLow))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooLow = new decimal(-999999999);
												if (fieldValue != 0 && reader.FieldValueIsLess(basicField.Key, valueTooLow))
												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, string.Format("Field 'wepen.wep_lseemc' value '{0}' is less than the expected {1} value '{2}' for this field", fieldValue, "minimum", "-999999999"), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooBig))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooBig = new decimal(9999999999);

												if (fieldValue != 0 && reader.FieldValueIsGreater(basicField.Key, valueTooBig))
												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, string.Format("Field 'wepen.wep_lseemc' value '{0}' is greater than the expected {1} value '{2}' for this field", fieldValue, "maximum", "9999999999"), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										break;
									// With both ValueTooLow and ValueTooBig off, this case does
									// nothing but break. The column stays in basicFieldKeys,
									// though, and is still dispatched for every row.
									case "wep_lsermc":

										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooLow))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooLow = new decimal(-999999999);
												if (fieldValue != 0 && reader.FieldValueIsLess(basicField.Key, valueTooLow))
												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, string.Format("Field 'wepen.wep_lsermc' value '{0}' is less than the expected {1} value '{2}' for this field", fieldValue, "minimum", "-999999999"), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooBig))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooBig = new decimal(9999999999);

												if (fieldValue != 0 && reader.FieldValueIsGreater(basicField.Key, valueTooBig))
												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, string.Format("Field 'wepen.wep_lsermc' value '{0}' is greater than the expected {1} value '{2}' for this field", fieldValue, "maximum", "9999999999"), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										break;
									// This is the last column of the run that started at wep_ter.
									// The four pension balance cases that follow use the same
									// bounds.
									case "wep_lsavc":

										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooLow))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooLow = new decimal(-999999999);
												if (fieldValue != 0 && reader.FieldValueIsLess(basicField.Key, valueTooLow))
												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, string.Format("Field 'wepen.wep_lsavc' value '{0}' is less than the expected {1} value '{2}' for this field", fieldValue, "minimum", "-999999999"), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooBig))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooBig = new decimal(9999999999);

												if (fieldValue != 0 && reader.FieldValueIsGreater(basicField.Key, valueTooBig))
												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, string.Format("Field 'wepen.wep_lsavc' value '{0}' is greater than the expected {1} value '{2}' for this field", fieldValue, "maximum", "9999999999"), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										break;
									// For example, 10000000000 is above 9999999999 and, going by
									// the message, draws a greater-than-maximum warning.
									case "wep_tpenb":

										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooLow))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooLow = new decimal(-999999999);
												if (fieldValue != 0 && reader.FieldValueIsLess(basicField.Key, valueTooLow))
												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, string.Format("Field 'wepen.wep_tpenb' value '{0}' is less than the expected {1} value '{2}' for this field", fieldValue, "minimum", "-999999999"), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooBig))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooBig = new decimal(9999999999);

												if (fieldValue != 0 && reader.FieldValueIsGreater(basicField.Key, valueTooBig))
												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, string.Format("Field 'wepen.wep_tpenb' value '{0}' is greater than the expected {1} value '{2}' for this field", fieldValue, "maximum", "9999999999"), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										break;
									// Going by the message, a fractional value such as
									// -999999999.5 lies below the minimum and would draw a
									// warning, since the bound test compares decimals rather than
									// whole numbers.
									case "wep_lpenb":

										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooLow))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooLow = new decimal(-999999999);
												if (fieldValue != 0 && reader.FieldValueIsLess(basicField.Key, valueTooLow))
												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, string.Format("Field 'wepen.wep_lpenb' value '{0}' is less than the expected {1} value '{2}' for this field", fieldValue, "minimum", "-999999999"), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooBig))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooBig = new decimal(9999999999);

												if (fieldValue != 0 && reader.FieldValueIsGreater(basicField.Key, valueTooBig))
												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, string.Format("Field 'wepen.wep_lpenb' value '{0}' is greater than the expected {1} value '{2}' for this field", fieldValue, "maximum", "9999999999"), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										break;
									// Small fractions such as 0.01 are non-zero, so they are
									// compared. They lie inside both bounds and draw nothing.
									case "wep_tspenb":

										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooLow))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooLow = new decimal(-999999999);
												if (fieldValue != 0 && reader.FieldValueIsLess(basicField.Key, valueTooLow))
												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, string.Format("Field 'wepen.wep_tspenb' value '{0}' is less than the expected {1} value '{2}' for this field", fieldValue, "minimum", "-999999999"), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooBig))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooBig = new decimal(9999999999);

												if (fieldValue != 0 && reader.FieldValueIsGreater(basicField.Key, valueTooBig))
												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, string.Format("Field 'wepen.wep_tspenb' value '{0}' is greater than the expected {1} value '{2}' for this field", fieldValue, "maximum", "9999999999"), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										break;
									// Ends the group of balance columns; the coded wep_rsn case
									// that follows uses its own code list and much narrower
									// bounds.
									case "wep_lspenb":

										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooLow))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooLow = new decimal(-999999999);
												if (fieldValue != 0 && reader.FieldValueIsLess(basicField.Key, valueTooLow))
												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, string.Format("Field 'wepen.wep_lspenb' value '{0}' is less than the expected {1} value '{2}' for this field", fieldValue, "minimum", "-999999999"), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooBig))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooBig = new decimal(9999999999);

												if (fieldValue != 0 && reader.FieldValueIsGreater(basicField.Key, valueTooBig))
												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, string.Format("Field 'wepen.wep_lspenb' value '{0}' is greater than the expected {1} value '{2}' for this field", fieldValue, "maximum", "9999999999"), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										break;
									// A coded column with twelve accepted codes, 0 through 11, and
									// error bounds of -9 and 99. Examples: 7 passes, 50 draws a
									// code warning only, 150 draws the warning and a maximum
									// error, -5 draws the warning only, and -20 draws the warning
									// and a minimum error.
									case "wep_rsn":
										if (DoCheckRule(HealthCheckerRuleTypes.CodedCharacters))
										{
											// The display list is in text order (0, 1, 10, 11, 2
											// …), not numeric order. It only feeds the message and
											// must be kept in line with the comparisons by hand.
											string alternateValues = "0, 1, 10, 11, 2, 3, 4, 5, 6, 7, 8, 9";
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												// These are twelve exact decimal comparisons. 3.0
												// equals 3 as a decimal and is accepted, while 3.5
												// matches nothing and is reported.
												if (fieldValue != 0 && fieldValue != 1 && fieldValue != 2 && fieldValue != 3 && fieldValue != 4 && fieldValue != 5 && fieldValue != 6 && fieldValue != 7 && fieldValue != 8 && fieldValue != 9 && fieldValue != 10 && fieldValue != 11)

												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, "Unrecognized code '" + fieldValue.ToKeyDisplayText() + "' in field '" + "wepen" + "." + basicField.Value + "'. Recognized codes are '" + alternateValues + "'", "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooLow))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												// The minimum of -9 is below every accepted code, so
												// values from -1 to -9 get the code warning but no
												// range error.
												decimal valueTooLow = -9;
												if (fieldValue != 0 && reader.FieldValueIsLess(basicField.Key, valueTooLow))
												{
													HealthCheckerFeedback.LogTableError("wepen", reader, string.Format("Field 'wepen.wep_rsn' value '{0}' is less than the allowed {1} value '{2}' that should be stored in the database field", fieldValue, "minimum", valueTooLow), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooBig))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												// 99 is far above the highest code, 11, so values
												// from 12 to 99 produce only the code warning.
												decimal valueTooBig = 99;
												if (fieldValue != 0 && reader.FieldValueIsGreater(basicField.Key, valueTooBig))
												{
													HealthCheckerFeedback.LogTableError("wepen", reader, string.Format("Field 'wepen.wep_rsn' value '{0}' is greater than the allowed {1} value '{2}' that should be stored in the database field", fieldValue, "maximum", valueTooBig), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										break;
									// After wep_rsn the wide-range pattern resumes, with the same
									// -999999999 and 9999999999 bounds and warnings only.
									case "wep_prer":

										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooLow))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooLow = new decimal(-999999999);
												if (fieldValue != 0 && reader.FieldValueIsLess(basicField.Key, valueTooLow))
												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, string.Format("Field 'wepen.wep_prer' value '{0}' is less than the expected {1} value '{2}' for this field", fieldValue, "minimum", "-999999999"), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooBig))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooBig = new decimal(9999999999);

												if (fieldValue != 0 && reader.FieldValueIsGreater(basicField.Key, valueTooBig))
												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, string.Format("Field 'wepen.wep_prer' value '{0}' is greater than the expected {1} value '{2}' for this field", fieldValue, "maximum", "9999999999"), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										break;
									// Follows the wide-range pattern. A zero value skips both
									// comparisons, and a NULL skips both rule blocks.
									case "wep_pree":

										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooLow))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooLow = new decimal(-999999999);
												if (fieldValue != 0 && reader.FieldValueIsLess(basicField.Key, valueTooLow))
												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, string.Format("Field 'wepen.wep_pree' value '{0}' is less than the expected {1} value '{2}' for this field", fieldValue, "minimum", "-999999999"), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooBig))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooBig = new decimal(9999999999);

												if (fieldValue != 0 && reader.FieldValueIsGreater(basicField.Key, valueTooBig))
												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, string.Format("Field 'wepen.wep_pree' value '{0}' is greater than the expected {1} value '{2}' for this field", fieldValue, "maximum", "9999999999"), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										break;
									// Follows the wide-range pattern. As in every case, each
									// finding clears canLogData before the next check runs.
									case "wep_prpenb":

										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooLow))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooLow = new decimal(-999999999);
												if (fieldValue != 0 && reader.FieldValueIsLess(basicField.Key, valueTooLow))
												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, string.Format("Field 'wepen.wep_prpenb' value '{0}' is less than the expected {1} value '{2}' for this field", fieldValue, "minimum", "-999999999"), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooBig))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooBig = new decimal(9999999999);

												if (fieldValue != 0 && reader.FieldValueIsGreater(basicField.Key, valueTooBig))
												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, string.Format("Field 'wepen.wep_prpenb' value '{0}' is greater than the expected {1} value '{2}' for this field", fieldValue, "maximum", "9999999999"), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										break;
									// A two-code flag: 0 and 1 are accepted, and errors are logged
									// outside 0 to 9. So 1 passes, 2 to 9 give only the code
									// warning, and 10 or -1 give the warning plus a range error.
									case "wep_lphold":
										if (DoCheckRule(HealthCheckerRuleTypes.CodedCharacters))
										{
											// As in the other coded cases, this text and the
											// comparisons below are separate and must agree.
											string alternateValues = "0, 1";
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												// Exact comparisons: 0.5 matches neither code and
												// draws the warning, but it stays within 0 to 9, so
												// no error follows.
												if (fieldValue != 0 && fieldValue != 1)

												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, "Unrecognized code '" + fieldValue.ToKeyDisplayText() + "' in field '" + "wepen" + "." + basicField.Value + "'. Recognized codes are '" + alternateValues + "'", "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooLow))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooLow = 0;
												if (fieldValue != 0 && reader.FieldValueIsLess(basicField.Key, valueTooLow))
												{
													HealthCheckerFeedback.LogTableError("wepen", reader, string.Format("Field 'wepen.wep_lphold' value '{0}' is less than the allowed {1} value '{2}' that should be stored in the database field", fieldValue, "minimum", valueTooLow), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooBig))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooBig = 9;
												if (fieldValue != 0 && reader.FieldValueIsGreater(basicField.Key, valueTooBig))
												{
													HealthCheckerFeedback.LogTableError("wepen", reader, string.Format("Field 'wepen.wep_lphold' value '{0}' is greater than the allowed {1} value '{2}' that should be stored in the database field", fieldValue, "maximum", valueTooBig), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										break;
									// Uses the same rules as wep_lphold: codes 0 and 1, with
									// errors below 0 or above 9.
									case "wep_tphold":
										if (DoCheckRule(HealthCheckerRuleTypes.CodedCharacters))
										{
											string alternateValues = "0, 1";
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												if (fieldValue != 0 && fieldValue != 1)

												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, "Unrecognized code '" + fieldValue.ToKeyDisplayText() + "' in field '" + "wepen" + "." + basicField.Value + "'. Recognized codes are '" + alternateValues + "'", "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooLow))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooLow = 0;
												if (fieldValue != 0 && reader.FieldValueIsLess(basicField.Key, valueTooLow))
												{
													HealthCheckerFeedback.LogTableError("wepen", reader, string.Format("Field 'wepen.wep_tphold' value '{0}' is less than the allowed {1} value '{2}' that should be stored in the database field", fieldValue, "minimum", valueTooLow), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooBig))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooBig = 9;
												if (fieldValue != 0 && reader.FieldValueIsGreater(basicField.Key, valueTooBig))
												{
													HealthCheckerFeedback.LogTableError("wepen", reader, string.Format("Field 'wepen.wep_tphold' value '{0}' is greater than the allowed {1} value '{2}' that should be stored in the database field", fieldValue, "maximum", valueTooBig), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										break;
									// From here to the end of the switch, every case is again a
									// wide-range column reporting warnings only.
									case "wep_tearn":

										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooLow))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooLow = new decimal(-999999999);
												if (fieldValue != 0 && reader.FieldValueIsLess(basicField.Key, valueTooLow))
												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, string.Format("Field 'wepen.wep_tearn' value '{0}' is less than the expected {1} value '{2}' for this field", fieldValue, "minimum", "-999999999"), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooBig))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooBig = new decimal(9999999999);

												if (fieldValue != 0 && reader.FieldValueIsGreater(basicField.Key, valueTooBig))
												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, string.Format("Field 'wepen.wep_tearn' value '{0}' is greater than the expected {1} value '{2}' for this field", fieldValue, "maximum", "9999999999"), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										break;
									// Follows the wide-range pattern. Values the provider cannot
									// read were already reported by the text read and are skipped
									// here through errorFields.
									case "wep_learn":

										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooLow))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooLow = new decimal(-999999999);
												if (fieldValue != 0 && reader.FieldValueIsLess(basicField.Key, valueTooLow))
												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, string.Format("Field 'wepen.wep_learn' value '{0}' is less than the expected {1} value '{2}' for this field", fieldValue, "minimum", "-999999999"), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooBig))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooBig = new decimal(9999999999);

												if (fieldValue != 0 && reader.FieldValueIsGreater(basicField.Key, valueTooBig))
												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, string.Format("Field 'wepen.wep_learn' value '{0}' is greater than the expected {1} value '{2}' for this field", fieldValue, "maximum", "9999999999"), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										break;
									// Follows the wide-range pattern; both comparisons are
									// delegated to the reader extensions, and fieldValue only
									// fills the message.
									case "wep_tsearn":

										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooLow))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooLow = new decimal(-999999999);
												if (fieldValue != 0 && reader.FieldValueIsLess(basicField.Key, valueTooLow))
												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, string.Format("Field 'wepen.wep_tsearn' value '{0}' is less than the expected {1} value '{2}' for this field", fieldValue, "minimum", "-999999999"), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooBig))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooBig = new decimal(9999999999);

												if (fieldValue != 0 && reader.FieldValueIsGreater(basicField.Key, valueTooBig))
												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, string.Format("Field 'wepen.wep_tsearn' value '{0}' is greater than the expected {1} value '{2}' for this field", fieldValue, "maximum", "9999999999"), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										break;
									// Follows the wide-range pattern. The low warning prints the
									// literal text "-999999999", not valueTooLow.
									case "wep_lsearn":

										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooLow))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooLow = new decimal(-999999999);
												if (fieldValue != 0 && reader.FieldValueIsLess(basicField.Key, valueTooLow))
												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, string.Format("Field 'wepen.wep_lsearn' value '{0}' is less than the expected {1} value '{2}' for this field", fieldValue, "minimum", "-999999999"), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooBig))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooBig = new decimal(9999999999);

												if (fieldValue != 0 && reader.FieldValueIsGreater(basicField.Key, valueTooBig))
												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, string.Format("Field 'wepen.wep_lsearn' value '{0}' is greater than the expected {1} value '{2}' for this field", fieldValue, "maximum", "9999999999"), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										break;
									// Follows the wide-range pattern. A NULL value produces no
									// finding at all, because the empty-value test is applied only
									// to the five base columns.
									case "wep_erpp":

										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooLow))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooLow = new decimal(-999999999);
												if (fieldValue != 0 && reader.FieldValueIsLess(basicField.Key, valueTooLow))
												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, string.Format("Field 'wepen.wep_erpp' value '{0}' is less than the expected {1} value '{2}' for this field", fieldValue, "minimum", "-999999999"), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooBig))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooBig = new decimal(9999999999);

												if (fieldValue != 0 && reader.FieldValueIsGreater(basicField.Key, valueTooBig))
												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, string.Format("Field 'wepen.wep_erpp' value '{0}' is greater than the expected {1} value '{2}' for this field", fieldValue, "maximum", "9999999999"), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										break;
									// Follows the wide-range pattern, with the same bounds as the
									// columns above it.
									case "wep_tserpp":

										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooLow))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooLow = new decimal(-999999999);
												if (fieldValue != 0 && reader.FieldValueIsLess(basicField.Key, valueTooLow))
												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, string.Format("Field 'wepen.wep_tserpp' value '{0}' is less than the expected {1} value '{2}' for this field", fieldValue, "minimum", "-999999999"), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooBig))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooBig = new decimal(9999999999);

												if (fieldValue != 0 && reader.FieldValueIsGreater(basicField.Key, valueTooBig))
												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, string.Format("Field 'wepen.wep_tserpp' value '{0}' is greater than the expected {1} value '{2}' for this field", fieldValue, "maximum", "9999999999"), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										break;
									// The last case. The switch has no default, so a name with no
									// matching label would pass through without effect.
									case "wep_lserpp":

										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooLow))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooLow = new decimal(-999999999);
												if (fieldValue != 0 && reader.FieldValueIsLess(basicField.Key, valueTooLow))
												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, string.Format("Field 'wepen.wep_lserpp' value '{0}' is less than the expected {1} value '{2}' for this field", fieldValue, "minimum", "-999999999"), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.ValueTooBig))
										{
											if (!reader.IsDBNull(basicField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(basicField.Key);
												decimal valueTooBig = new decimal(9999999999);

												if (fieldValue != 0 && reader.FieldValueIsGreater(basicField.Key, valueTooBig))
												{
													HealthCheckerFeedback.LogTableWarning("wepen", reader, string.Format("Field 'wepen.wep_lserpp' value '{0}' is greater than the expected {1} value '{2}' for this field", fieldValue, "maximum", "9999999999"), "id", "Unique ID", canLogData);
													canLogData = false;
												}

											}
										}
										break;
								}
							}
						}
					}
					// Closed as soon as the loop ends, whether it stopped because the rows ran out
					// or because of a cancel. This happens before the duplicate and orphan stages
					// open readers of their own.
					reader.Close();
					reader = null;
				}
				// Ends the timing even when the reader came back null, so the start logged before
				// the scan is matched.
				HealthCheckerFeedback.LogEndTime("DHC.Table.wepen,Summary,Invalid values");
			}

			// The duplicate stage has its own rule. It runs even when the scan above was skipped
			// for lack of listed columns, as long as id exists.
			if (DoCheckRule(HealthCheckerRuleTypes.DuplicateValues))
			{
				// The timing is started before the cancel and column tests. Start and end are both
				// logged even when the query below is skipped.
				HealthCheckerFeedback.LogStartTime("DHC.Table.wepen,Summary,Duplicates");

				if (!HealthCheckerFeedback.Result.ProcessCancelled && allTableFieldNames.Contains("id"))
				{
					// Written only when the query is actually about to run.
					HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

					// Returns one row per id value that occurs more than once, with its count as
					// an unnamed second column. For example, ids 5, 5, 5 and 7 give one row for 5
					// with count 3. GROUP BY treats all NULLs as one group, so several NULL ids
					// also appear here.
					System.Data.SqlClient.SqlDataReader reader = Database.GetDataReader("SELECT [id], count(*) FROM [wepen] GROUP BY [id] HAVING count(*) > 1", "wepen", "");
					if (reader != null)
					{
						int rowProcessingCounter = 0;

						// This loop does not test ProcessCancelled, so once started it runs
						// through every duplicate group.
						while (reader.Read())
						{
							// One error is logged per repeated value, not per repeated row, so an
							// id shared by three rows gives one finding. The last argument is true
							// for group 1 and then only when the counter has wrapped, i.e. for
							// groups 1, 100001, 200001 and so on.
							HealthCheckerFeedback.LogTableError("wepen", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", (rowProcessingCounter == 0));

							// Wraps the counter at 100000 so that the true flag recurs. No
							// progress message is written in this loop.
							if (++rowProcessingCounter == 100000) rowProcessingCounter = 0;
						}
						// Closed before the orphan lookups start, so only one of this method's
						// readers is open at a time.
						reader.Close();
						reader = null;
					}
				}
				HealthCheckerFeedback.LogEndTime("DHC.Table.wepen,Summary,Duplicates");
			}

			// Four parent lookups follow. Each is guarded by the cancel flag and by its child
			// column existing, and each is quietly skipped if the parent table lacks its key
			// column.
			if (DoCheckRule(HealthCheckerRuleTypes.ReferentialIntegrity))
			{

				// Check wep_code [virtual foreign key] wpnsc [primary key]

				if (!HealthCheckerFeedback.Result.ProcessCancelled && allTableFieldNames.Contains("wep_code"))
				{
					// Each lookup has its own timing key naming the parent table. The start is
					// logged before the parent's columns are fetched, so the key is logged even
					// when the query is skipped.
					HealthCheckerFeedback.LogStartTime("DHC.Table.wepen,wpnsc,Orphans");
					HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

					// The parent table's columns are fetched with wepen as the second argument,
					// unlike the empty string used for wepen's own columns. The result decides
					// whether the join can run.
					string[] wpnscFieldList = Database.GetAllFieldNames("wpnsc", "wepen");

					if (wpnscFieldList.Contains("wps_code"))
					{
						// An anti-join: the LEFT OUTER JOIN leaves the parent columns NULL where
						// no wpnsc row matches, and the WHERE keeps only those rows. Blank keys
						// are left out, and so are NULL keys, because NULL <> '' is not true in
						// SQL. For example, a wep_code of 'X1' with no matching wps_code is
						// returned; a blank wep_code is not.
						var reader = Database.GetDataReader("SELECT child.* FROM [wepen] child LEFT OUTER JOIN [wpnsc] parent on child.[wep_code] = parent.[wps_code] where parent.[wps_code] is null and (child.[wep_code] <> '') ", "wepen", "");
						if (reader != null)
						{
							int rowProcessingCounter = 0;

							while (reader.Read())
							{
								// Each orphaned child row is reported separately, so five rows
								// pointing at the same missing code give five errors. The last
								// argument is true for the first row and again after every 100000
								// rows.
								HealthCheckerFeedback.LogTableError("wepen", reader, "Referential integrity issue. No matching record can be found in 'wpnsc' for foreign key '" + reader["wep_code"].ToKeyDisplayText() + "'", "id", "Unique ID", (rowProcessingCounter == 0));
								if (++rowProcessingCounter == 100000) rowProcessingCounter = 0;
							}
							// Closed before the next lookup opens its own reader.
							reader.Close();
							reader = null;
						}


					}
					// Ends this lookup's timing even when wpnsc lacks wps_code and no query ran.
					HealthCheckerFeedback.LogEndTime("DHC.Table.wepen,wpnsc,Orphans");
				}

				// Check wep_cpgp [virtual foreign key] wpngp [primary key]

				if (!HealthCheckerFeedback.Result.ProcessCancelled && allTableFieldNames.Contains("wep_cpgp"))
				{
					// Uses the same anti-join pattern for wep_cpgp against wpngp.wpg_code, timed
					// under its own key.
					HealthCheckerFeedback.LogStartTime("DHC.Table.wepen,wpngp,Orphans");
					HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

					string[] wpngpFieldList = Database.GetAllFieldNames("wpngp", "wepen");

					// If wpngp has no wpg_code column, no query is issued and nothing is reported
					// for this relation.
					if (wpngpFieldList.Contains("wpg_code"))
					{
						// Returns only child rows whose wep_cpgp is non-blank, not NULL, and has
						// no matching wpg_code.
						var reader = Database.GetDataReader("SELECT child.* FROM [wepen] child LEFT OUTER JOIN [wpngp] parent on child.[wep_cpgp] = parent.[wpg_code] where parent.[wpg_code] is null and (child.[wep_cpgp] <> '') ", "wepen", "");
						if (reader != null)
						{
							int rowProcessingCounter = 0;

							while (reader.Read())
							{
								// The missing key is read by name from the child row and shown
								// through ToKeyDisplayText.
								HealthCheckerFeedback.LogTableError("wepen", reader, "Referential integrity issue. No matching record can be found in 'wpngp' for foreign key '" + reader["wep_cpgp"].ToKeyDisplayText() + "'", "id", "Unique ID", (rowProcessingCounter == 0));
								if (++rowProcessingCounter == 100000) rowProcessingCounter = 0;
							}
							reader.Close();
							reader = null;
						}


					}
					// Ends the wpngp timing whether or not the query ran.
					HealthCheckerFeedback.LogEndTime("DHC.Table.wepen,wpngp,Orphans");
				}

				// Check wep_cpps [virtual foreign key] wpnps [primary key]

				if (!HealthCheckerFeedback.Result.ProcessCancelled && allTableFieldNames.Contains("wep_cpps"))
				{
					// Uses the same anti-join pattern for wep_cpps against wpnps.wpo_code.
					HealthCheckerFeedback.LogStartTime("DHC.Table.wepen,wpnps,Orphans");
					HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

					string[] wpnpsFieldList = Database.GetAllFieldNames("wpnps", "wepen");

					// The lookup runs only when wpnps has a wpo_code column.
					if (wpnpsFieldList.Contains("wpo_code"))
					{
						// Returns only child rows whose wep_cpps is non-blank, not NULL, and has
						// no matching wpo_code.
						var reader = Database.GetDataReader("SELECT child.* FROM [wepen] child LEFT OUTER JOIN [wpnps] parent on child.[wep_cpps] = parent.[wpo_code] where parent.[wpo_code] is null and (child.[wep_cpps] <> '') ", "wepen", "");
						if (reader != null)
						{
							int rowProcessingCounter = 0;

							while (reader.Read())
							{
								// One error per orphaned row, and the first-row flag follows the
								// same 100000 wrap as the other lookups.
								HealthCheckerFeedback.LogTableError("wepen", reader, "Referential integrity issue. No matching record can be found in 'wpnps' for foreign key '" + reader["wep_cpps"].ToKeyDisplayText() + "'", "id", "Unique ID", (rowProcessingCounter == 0));
								if (++rowProcessingCounter == 100000) rowProcessingCounter = 0;
							}
							reader.Close();
							reader = null;
						}


					}
					// Ends the wpnps timing whether or not the query ran.
					HealthCheckerFeedback.LogEndTime("DHC.Table.wepen,wpnps,Orphans");
				}

				// Check wep_ref [virtual foreign key] wname [primary key]

				if (!HealthCheckerFeedback.Result.ProcessCancelled && allTableFieldNames.Contains("wep_ref"))
				{
					// This lookup covers wep_ref, the same column the empty-value test checks.
					// Together they report a blank reference and a reference with no wname row.
					HealthCheckerFeedback.LogStartTime("DHC.Table.wepen,wname,Orphans");
					HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

					string[] wnameFieldList = Database.GetAllFieldNames("wname", "wepen");

					// The lookup runs only when wname has a wn_ref column.
					if (wnameFieldList.Contains("wn_ref"))
					{
						// Returns only child rows whose wep_ref is non-blank, not NULL, and has no
						// matching wn_ref.
						var reader = Database.GetDataReader("SELECT child.* FROM [wepen] child LEFT OUTER JOIN [wname] parent on child.[wep_ref] = parent.[wn_ref] where parent.[wn_ref] is null and (child.[wep_ref] <> '') ", "wepen", "");
						if (reader != null)
						{
							int rowProcessingCounter = 0;

							while (reader.Read())
							{
								// Each wepen row whose wep_ref has no wname match gets its own
								// error.
								HealthCheckerFeedback.LogTableError("wepen", reader, "Referential integrity issue. No matching record can be found in 'wname' for foreign key '" + reader["wep_ref"].ToKeyDisplayText() + "'", "id", "Unique ID", (rowProcessingCounter == 0));
								if (++rowProcessingCounter == 100000) rowProcessingCounter = 0;
							}
							reader.Close();
							reader = null;
						}


					}
					// Ends the wname timing whether or not the query ran.
					HealthCheckerFeedback.LogEndTime("DHC.Table.wepen,wname,Orphans");
				}

				// Logged once, after all four lookups, whether or not any of them ran, provided
				// the ReferentialIntegrity rule is on.
				HealthCheckerFeedback.LogEndTime("DHC.Table.wepen,Orphans");
			}

			// Closes the phase opened at the top on the normal path through all three stages.
			HealthCheckerFeedback.LogPhaseEnd();
		}
	}
}
