/*
 * Scans the fasset table of a SQL Server company database and reports bad data through
 * HealthCheckerFeedback as table errors and warnings. A single method runs up to three passes in a
 * fixed order. The first reads every row and checks the listed columns for unreadable decimals,
 * very old dates, empty mandatory values, unrecognized codes, numeric bounds and text patterns.
 * The second groups rows by id to find repeated values, and the third left-joins to pname to find
 * fa_supplr keys with no parent. DoCheckRule gates each check, and LogPhaseEnd closes the phase
 * whether or not the table exists.
 */
using System;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System.Data.SqlClient;
using System.Data;
using System.Text.RegularExpressions;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
	internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
	{
		/// <summary>
		/// Part of the partial SqlServerCompanyDatabaseHealthChecker. It takes no arguments,
		/// returns nothing and reports only through HealthCheckerFeedback calls. It reads rows
		/// through Database and asks DoCheckRule which rule families are switched on.
		/// IsPreMigrationHealthCheck changes two things: it lets a zero id pass the mandatory
		/// check, and it skips the duplicate pass completely.
		/// </summary>
		private void ValidateTable_fasset()
		{
			// The phase opened here is closed by the LogPhaseEnd call at the end of the method.
			// That call sits outside the table-exists test, so the phase is balanced on both
			// paths, including when the table is missing.
			HealthCheckerFeedback.LogPhaseStart("Table fasset", "fasset", "Assets");
			// A missing table is not reported as a problem here. The method simply opens and then
			// closes an empty phase for it.
			if (Database.DoesTableExist("fasset"))
			{
				// This column list drives every later step. A check is only set up for a column
				// that appears in it, so a table without a given column silently skips that
				// column's checks instead of failing on a name the reader does not have.
				string[] fields = Database.GetAllFieldNames("fasset", "");
				// These columns have their raw value read once per row inside a try block, so that
				// values the provider cannot convert are caught and reported. Each column is added
				// only when the NumericRange rule is on and the column exists.
				List<string> suspectDecimalFields = new List<string>();
				// The rule test is repeated on every line. With NumericRange off this list stays
				// empty, and no conversion probing happens at all. The list overlaps with the
				// mandatory list below. A column that fails to convert here is skipped by the
				// later switch for that row.
				if (DoCheckRule(HealthCheckerRuleTypes.NumericRange) && fields.Contains("id")) suspectDecimalFields.Add("id");
				if (DoCheckRule(HealthCheckerRuleTypes.NumericRange) && fields.Contains("fa_depmeth")) suspectDecimalFields.Add("fa_depmeth");
				if (DoCheckRule(HealthCheckerRuleTypes.NumericRange) && fields.Contains("fa_orgcost")) suspectDecimalFields.Add("fa_orgcost");
				if (DoCheckRule(HealthCheckerRuleTypes.NumericRange) && fields.Contains("fa_resdval")) suspectDecimalFields.Add("fa_resdval");
				if (DoCheckRule(HealthCheckerRuleTypes.NumericRange) && fields.Contains("fa_orgqty")) suspectDecimalFields.Add("fa_orgqty");
				if (DoCheckRule(HealthCheckerRuleTypes.NumericRange) && fields.Contains("fa_curqty")) suspectDecimalFields.Add("fa_curqty");
				if (DoCheckRule(HealthCheckerRuleTypes.NumericRange) && fields.Contains("fa_explife")) suspectDecimalFields.Add("fa_explife");
				if (DoCheckRule(HealthCheckerRuleTypes.NumericRange) && fields.Contains("fa_remlife")) suspectDecimalFields.Add("fa_remlife");
				if (DoCheckRule(HealthCheckerRuleTypes.NumericRange) && fields.Contains("fa_deprate")) suspectDecimalFields.Add("fa_deprate");
				if (DoCheckRule(HealthCheckerRuleTypes.NumericRange) && fields.Contains("fa_deprtd")) suspectDecimalFields.Add("fa_deprtd");
				if (DoCheckRule(HealthCheckerRuleTypes.NumericRange) && fields.Contains("fa_curnbv")) suspectDecimalFields.Add("fa_curnbv");
				if (DoCheckRule(HealthCheckerRuleTypes.NumericRange) && fields.Contains("fa_curcost")) suspectDecimalFields.Add("fa_curcost");
				if (DoCheckRule(HealthCheckerRuleTypes.NumericRange) && fields.Contains("fa_insrval")) suspectDecimalFields.Add("fa_insrval");
				if (DoCheckRule(HealthCheckerRuleTypes.NumericRange) && fields.Contains("fa_fgross")) suspectDecimalFields.Add("fa_fgross");
				if (DoCheckRule(HealthCheckerRuleTypes.NumericRange) && fields.Contains("fa_ffreqam")) suspectDecimalFields.Add("fa_ffreqam");
				if (DoCheckRule(HealthCheckerRuleTypes.NumericRange) && fields.Contains("fa_fnumpay")) suspectDecimalFields.Add("fa_fnumpay");
				if (DoCheckRule(HealthCheckerRuleTypes.NumericRange) && fields.Contains("fa_fpaymnt")) suspectDecimalFields.Add("fa_fpaymnt");
				if (DoCheckRule(HealthCheckerRuleTypes.NumericRange) && fields.Contains("fa_f1stpay")) suspectDecimalFields.Add("fa_f1stpay");
				if (DoCheckRule(HealthCheckerRuleTypes.NumericRange) && fields.Contains("fa_flstpay")) suspectDecimalFields.Add("fa_flstpay");
				if (DoCheckRule(HealthCheckerRuleTypes.NumericRange) && fields.Contains("fa_fpaymde")) suspectDecimalFields.Add("fa_fpaymde");
				if (DoCheckRule(HealthCheckerRuleTypes.NumericRange) && fields.Contains("fa_fchrgt")) suspectDecimalFields.Add("fa_fchrgt");
				if (DoCheckRule(HealthCheckerRuleTypes.NumericRange) && fields.Contains("fa_fothrt")) suspectDecimalFields.Add("fa_fothrt");
				if (DoCheckRule(HealthCheckerRuleTypes.NumericRange) && fields.Contains("fa_foblig")) suspectDecimalFields.Add("fa_foblig");
				if (DoCheckRule(HealthCheckerRuleTypes.NumericRange) && fields.Contains("fa_fchrgr")) suspectDecimalFields.Add("fa_fchrgr");
				if (DoCheckRule(HealthCheckerRuleTypes.NumericRange) && fields.Contains("fa_fothrr")) suspectDecimalFields.Add("fa_fothrr");
				if (DoCheckRule(HealthCheckerRuleTypes.NumericRange) && fields.Contains("fa_ctype")) suspectDecimalFields.Add("fa_ctype");
				if (DoCheckRule(HealthCheckerRuleTypes.NumericRange) && fields.Contains("fa_deprun")) suspectDecimalFields.Add("fa_deprun");
				if (DoCheckRule(HealthCheckerRuleTypes.NumericRange) && fields.Contains("fa_addper")) suspectDecimalFields.Add("fa_addper");
				if (DoCheckRule(HealthCheckerRuleTypes.NumericRange) && fields.Contains("fa_addyear")) suspectDecimalFields.Add("fa_addyear");
				if (DoCheckRule(HealthCheckerRuleTypes.NumericRange) && fields.Contains("fa_depper")) suspectDecimalFields.Add("fa_depper");
				if (DoCheckRule(HealthCheckerRuleTypes.NumericRange) && fields.Contains("fa_depyear")) suspectDecimalFields.Add("fa_depyear");
				if (DoCheckRule(HealthCheckerRuleTypes.NumericRange) && fields.Contains("fa_yrcost")) suspectDecimalFields.Add("fa_yrcost");
				if (DoCheckRule(HealthCheckerRuleTypes.NumericRange) && fields.Contains("fa_yrqty")) suspectDecimalFields.Add("fa_yrqty");
				if (DoCheckRule(HealthCheckerRuleTypes.NumericRange) && fields.Contains("fa_yrnbv")) suspectDecimalFields.Add("fa_yrnbv");
				if (DoCheckRule(HealthCheckerRuleTypes.NumericRange) && fields.Contains("fa_deprtp")) suspectDecimalFields.Add("fa_deprtp");
				if (DoCheckRule(HealthCheckerRuleTypes.NumericRange) && fields.Contains("fa_deprty")) suspectDecimalFields.Add("fa_deprty");
				if (DoCheckRule(HealthCheckerRuleTypes.NumericRange) && fields.Contains("fa_dpdstp")) suspectDecimalFields.Add("fa_dpdstp");
				if (DoCheckRule(HealthCheckerRuleTypes.NumericRange) && fields.Contains("fa_dpdsty")) suspectDecimalFields.Add("fa_dpdsty");
				if (DoCheckRule(HealthCheckerRuleTypes.NumericRange) && fields.Contains("fa_dpdstd")) suspectDecimalFields.Add("fa_dpdstd");
				if (DoCheckRule(HealthCheckerRuleTypes.NumericRange) && fields.Contains("fa_dspvtp")) suspectDecimalFields.Add("fa_dspvtp");
				if (DoCheckRule(HealthCheckerRuleTypes.NumericRange) && fields.Contains("fa_dspvty")) suspectDecimalFields.Add("fa_dspvty");
				if (DoCheckRule(HealthCheckerRuleTypes.NumericRange) && fields.Contains("fa_dspvtd")) suspectDecimalFields.Add("fa_dspvtd");
				if (DoCheckRule(HealthCheckerRuleTypes.NumericRange) && fields.Contains("fa_dispno")) suspectDecimalFields.Add("fa_dispno");
				if (DoCheckRule(HealthCheckerRuleTypes.NumericRange) && fields.Contains("fa_plinvln")) suspectDecimalFields.Add("fa_plinvln");

				// Each entry pairs the column's position in fields with its name. The position is
				// later passed to IsDBNull and GetDateTime as the reader ordinal. The scan
				// therefore depends on SELECT * returning columns in the same order that
				// GetAllFieldNames lists them.
				List<KeyValuePair<int, string>> suspectDateFields = new List<KeyValuePair<int, string>>();
				// Date columns are collected only while the MinimumDateValue rule is on. With the
				// rule off this list stays empty, and the per-row date loop below does nothing.
				if (DoCheckRule(HealthCheckerRuleTypes.MinimumDateValue) && fields.Contains("datecreated"))
					suspectDateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
				if (DoCheckRule(HealthCheckerRuleTypes.MinimumDateValue) && fields.Contains("datemodified"))
					suspectDateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
				if (DoCheckRule(HealthCheckerRuleTypes.MinimumDateValue) && fields.Contains("fa_orgdate"))
					suspectDateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("fa_orgdate"), "fa_orgdate"));
				if (DoCheckRule(HealthCheckerRuleTypes.MinimumDateValue) && fields.Contains("fa_deprst"))
					suspectDateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("fa_deprst"), "fa_deprst"));
				if (DoCheckRule(HealthCheckerRuleTypes.MinimumDateValue) && fields.Contains("fa_podate"))
					suspectDateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("fa_podate"), "fa_podate"));
				if (DoCheckRule(HealthCheckerRuleTypes.MinimumDateValue) && fields.Contains("fa_insrdat"))
					suspectDateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("fa_insrdat"), "fa_insrdat"));
				if (DoCheckRule(HealthCheckerRuleTypes.MinimumDateValue) && fields.Contains("fa_fstdt"))
					suspectDateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("fa_fstdt"), "fa_fstdt"));
				if (DoCheckRule(HealthCheckerRuleTypes.MinimumDateValue) && fields.Contains("fa_fendt"))
					suspectDateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("fa_fendt"), "fa_fendt"));
				if (DoCheckRule(HealthCheckerRuleTypes.MinimumDateValue) && fields.Contains("fa_fnxtdue"))
					suspectDateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("fa_fnxtdue"), "fa_fnxtdue"));
				if (DoCheckRule(HealthCheckerRuleTypes.MinimumDateValue) && fields.Contains("sq_crdate"))
					suspectDateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sq_crdate"), "sq_crdate"));
				if (DoCheckRule(HealthCheckerRuleTypes.MinimumDateValue) && fields.Contains("sq_amdate"))
					suspectDateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sq_amdate"), "sq_amdate"));

				// Unlike the two lists above, entries here are added without any rule test.
				// Instead, each switch case below checks its own rule on every row:
				// MandatoryDBField, RecognizedValuesList, MinValueCheck, MaxValueCheck or
				// PatternTest. Because this list fills whenever any named column exists, the
				// full-table scan runs even when all of those rules are off.
				List<KeyValuePair<int, string>> suspectMandatoryFields = new List<KeyValuePair<int, string>>();
				// Position and name are paired for the same reason as in the date list. The key is
				// the ordinal for the typed reader calls, and the name selects the switch case.
				if (fields.Contains("id"))
					suspectMandatoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("id"), "id"));
				if (fields.Contains("datecreated"))
					suspectMandatoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
				if (fields.Contains("datemodified"))
					suspectMandatoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
				if (fields.Contains("state"))
					suspectMandatoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("state"), "state"));
				if (fields.Contains("fa_status"))
					suspectMandatoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("fa_status"), "fa_status"));
				if (fields.Contains("fa_depmeth"))
					suspectMandatoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("fa_depmeth"), "fa_depmeth"));
				if (fields.Contains("fa_orgcost"))
					suspectMandatoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("fa_orgcost"), "fa_orgcost"));
				if (fields.Contains("fa_resdval"))
					suspectMandatoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("fa_resdval"), "fa_resdval"));
				if (fields.Contains("fa_orgqty"))
					suspectMandatoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("fa_orgqty"), "fa_orgqty"));
				if (fields.Contains("fa_curqty"))
					suspectMandatoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("fa_curqty"), "fa_curqty"));
				if (fields.Contains("fa_explife"))
					suspectMandatoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("fa_explife"), "fa_explife"));
				if (fields.Contains("fa_remlife"))
					suspectMandatoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("fa_remlife"), "fa_remlife"));
				if (fields.Contains("fa_deprate"))
					suspectMandatoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("fa_deprate"), "fa_deprate"));
				if (fields.Contains("fa_deprtd"))
					suspectMandatoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("fa_deprtd"), "fa_deprtd"));
				if (fields.Contains("fa_curnbv"))
					suspectMandatoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("fa_curnbv"), "fa_curnbv"));
				if (fields.Contains("fa_curcost"))
					suspectMandatoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("fa_curcost"), "fa_curcost"));
				if (fields.Contains("fa_purtype"))
					suspectMandatoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("fa_purtype"), "fa_purtype"));
				if (fields.Contains("fa_insrval"))
					suspectMandatoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("fa_insrval"), "fa_insrval"));
				if (fields.Contains("fa_fbnkacc"))
					suspectMandatoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("fa_fbnkacc"), "fa_fbnkacc"));
				if (fields.Contains("fa_fbnksrt"))
					suspectMandatoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("fa_fbnksrt"), "fa_fbnksrt"));
				if (fields.Contains("fa_fgross"))
					suspectMandatoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("fa_fgross"), "fa_fgross"));
				if (fields.Contains("fa_ffreqam"))
					suspectMandatoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("fa_ffreqam"), "fa_ffreqam"));
				if (fields.Contains("fa_fnumpay"))
					suspectMandatoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("fa_fnumpay"), "fa_fnumpay"));
				if (fields.Contains("fa_fpaymnt"))
					suspectMandatoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("fa_fpaymnt"), "fa_fpaymnt"));
				if (fields.Contains("fa_f1stpay"))
					suspectMandatoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("fa_f1stpay"), "fa_f1stpay"));
				if (fields.Contains("fa_flstpay"))
					suspectMandatoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("fa_flstpay"), "fa_flstpay"));
				if (fields.Contains("fa_fpaymde"))
					suspectMandatoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("fa_fpaymde"), "fa_fpaymde"));
				if (fields.Contains("fa_fchrgt"))
					suspectMandatoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("fa_fchrgt"), "fa_fchrgt"));
				if (fields.Contains("fa_fothrt"))
					suspectMandatoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("fa_fothrt"), "fa_fothrt"));
				if (fields.Contains("fa_foblig"))
					suspectMandatoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("fa_foblig"), "fa_foblig"));
				if (fields.Contains("fa_fchrgr"))
					suspectMandatoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("fa_fchrgr"), "fa_fchrgr"));
				if (fields.Contains("fa_fothrr"))
					suspectMandatoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("fa_fothrr"), "fa_fothrr"));
				if (fields.Contains("fa_ctype"))
					suspectMandatoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("fa_ctype"), "fa_ctype"));
				if (fields.Contains("fa_deprun"))
					suspectMandatoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("fa_deprun"), "fa_deprun"));
				if (fields.Contains("fa_addper"))
					suspectMandatoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("fa_addper"), "fa_addper"));
				if (fields.Contains("fa_addyear"))
					suspectMandatoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("fa_addyear"), "fa_addyear"));
				if (fields.Contains("fa_depper"))
					suspectMandatoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("fa_depper"), "fa_depper"));
				if (fields.Contains("fa_depyear"))
					suspectMandatoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("fa_depyear"), "fa_depyear"));
				if (fields.Contains("fa_yrcost"))
					suspectMandatoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("fa_yrcost"), "fa_yrcost"));
				if (fields.Contains("fa_yrqty"))
					suspectMandatoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("fa_yrqty"), "fa_yrqty"));
				if (fields.Contains("fa_yrnbv"))
					suspectMandatoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("fa_yrnbv"), "fa_yrnbv"));
				if (fields.Contains("fa_deprtp"))
					suspectMandatoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("fa_deprtp"), "fa_deprtp"));
				if (fields.Contains("fa_deprty"))
					suspectMandatoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("fa_deprty"), "fa_deprty"));
				if (fields.Contains("fa_dpdstp"))
					suspectMandatoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("fa_dpdstp"), "fa_dpdstp"));
				if (fields.Contains("fa_dpdsty"))
					suspectMandatoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("fa_dpdsty"), "fa_dpdsty"));
				if (fields.Contains("fa_dpdstd"))
					suspectMandatoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("fa_dpdstd"), "fa_dpdstd"));
				if (fields.Contains("fa_dspvtp"))
					suspectMandatoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("fa_dspvtp"), "fa_dspvtp"));
				if (fields.Contains("fa_dspvty"))
					suspectMandatoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("fa_dspvty"), "fa_dspvty"));
				if (fields.Contains("fa_dspvtd"))
					suspectMandatoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("fa_dspvtd"), "fa_dspvtd"));
				if (fields.Contains("fa_dispno"))
					suspectMandatoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("fa_dispno"), "fa_dispno"));
				if (fields.Contains("fa_plinvln"))
					suspectMandatoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("fa_plinvln"), "fa_plinvln"));
				if (fields.Contains("fa_bic"))
					suspectMandatoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("fa_bic"), "fa_bic"));
				if (fields.Contains("fa_iban"))
					suspectMandatoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("fa_iban"), "fa_iban"));

				// The table is read only if at least one of the three lists has work. A table with
				// none of these columns skips the scan, its phase message and its timing entries.
				if ((suspectDecimalFields.Count > 0) || (suspectDateFields.Count > 0) || (suspectMandatoryFields.Count > 0))
				{
					// This message comes before the timing start, so it is shown even if the
					// reader cannot be opened.
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
					// This key must match the LogEndTime key after the scan, because the two calls
					// bracket the same timed step. The end call runs even when the reader is null.
					HealthCheckerFeedback.LogStartTime("DHC.Table.fasset,Summary,Invalid values");        
					// One forward-only reader covers every row and column. All three lists are
					// checked against the current row before the next Read, so the table is
					// scanned only once for these checks.
					SqlDataReader row = Database.GetDataReader("SELECT * FROM " + "[fasset] ", "fasset", "");
					// A null reader means no rows are examined. The end time below is still
					// logged, so the timing pair stays matched.
					if (row != null)
					{
						// count and batch drive the progress messages. count climbs toward 100000
						// and then resets to zero, and batch numbers each message as it is shown.
						int count = 0;
						// This flag is shared by all rows of the scan. It starts true and is
						// cleared after the first report from the decimal-read, mandatory, code,
						// range or pattern checks, each of which passes it to the feedback call.
						// Later reports from those checks pass false.
						bool isFirstError = true;
						// batch is pre-incremented when a message is built, so the first progress
						// message reads batch 1.
						int batch = 0;
						// This holds the text of the last decimal read. It is assigned but never
						// read again, because the read exists only to trigger conversion failures.
						string value = string.Empty;
						// Cancellation is tested before each Read, so a cancel stops the scan
						// between rows rather than partway through one. The reader is still closed
						// after the loop.
						while (!HealthCheckerFeedback.Result.ProcessCancelled && row.Read())
						{
							// This holds the names of columns that failed to read in the current
							// row. It is rebuilt for every row, so one bad value only suppresses
							// checks on the row where it occurs.
							List<string> invalidDataErrorFieldNames = new List<string>();
							
							// Each listed column is read by name, which makes the provider convert
							// the stored value. A value it cannot represent therefore throws here,
							// inside the try block, rather than later inside the typed reads in
							// the switch.
							foreach (string fieldName in suspectDecimalFields)
							{
								try
								{
									// The resulting text is discarded. Only whether the read
									// throws matters.
									value = row[fieldName].ToString();
								}
								catch (InvalidOperationException ex)
								{
									// A failure whose message starts with this provider text is
									// reported with an explanation that the stored number is too
									// large for the field. Any other InvalidOperationException is
									// reported with its own message appended.
									if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
										HealthCheckerFeedback.LogTableError("fasset", row, "Cannot read value from 'fasset." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", isFirstError);
									else
										HealthCheckerFeedback.LogTableError("fasset", row, "Cannot read value from 'fasset." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", isFirstError);
									// Recording the name makes the mandatory switch skip this
									// column for the current row. This means the same unreadable
									// value is not read a second time through GetDecimalSafe.
									invalidDataErrorFieldNames.Add(fieldName);
									isFirstError = false;
								}
								catch (Exception ex)
								{
									// Any other exception is reported with its message. The column
									// is not added to invalidDataErrorFieldNames, so the switch
									// below still processes it for this row.
									HealthCheckerFeedback.LogTableError("fasset", row, "Cannot read value from 'fasset." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", isFirstError);
									isFirstError = false;
								}
								// count advances once per decimal column read, not once per row,
								// so a message appears every 100000 reads. For example, with 20
								// listed columns that is every 5000 rows. Resetting count to zero
								// restarts the interval.
								if (++count == 100000)
								{
									HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", ++batch));
									count = 0;

								}

							}

							// Only columns that were added while MinimumDateValue was on reach
							// this loop. The loop runs once per row for each of them.
							foreach (KeyValuePair<int, string> item in suspectDateFields)
							{
								// A null value is skipped before GetDateTime is called, so the
								// typed read never sees a null. Only years below 1899 go on to the
								// two-level test below.
								if ((row.IsDBNull(item.Key) == false) && (row.GetDateTime(item.Key).Year < 1899))
								{
									DateTime value2 = row.GetDateTime(item.Key);
									// Years before 1753 fall below the lower limit of the SQL
									// Server datetime type and are logged as errors. Years from
									// 1753 to 1898 are logged only as warnings. For example,
									// 15/06/1700 gives an error, 15/06/1850 a warning, and
									// 01/01/1899 passes.
									if (value2.Year < 1753)
										HealthCheckerFeedback.LogTableError("fasset", row, "Invalid date '" + value2.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
									else
										HealthCheckerFeedback.LogTableWarning("fasset", row, "Suspect date '" + value2.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Very old date encountered.", "id", "Unique ID", true);
								}
							}

							// A row counts as unposted when the table has a state column whose
							// text is "2". For such rows, the empty-value checks on id,
							// datecreated, datemodified and state log warnings instead of errors.
							// When there is no state column, every row is treated as posted.
							bool isUnposted = fields.Contains("state") && row["state"].ToString() == "2";

							// Entries are visited in the order they were added above. Each case
							// does its own null test before any typed read, so that
							// GetDecimalSafe, GetStringSafe and GetDateTime are only reached for
							// non-null values or inside the null checks.
							foreach (KeyValuePair<int, string> field in suspectMandatoryFields)
							{
								// Columns that failed to convert in this row are skipped
								// completely, since their typed read would fail again.
								if (!invalidDataErrorFieldNames.Contains(field.Value))
								{
									// Every name added to suspectMandatoryFields has a matching
									// case. A new name added above without a case here would pass
									// through the switch without any check.
									switch (field.Value)
									{
										// The id check runs only under MandatoryDBField. A column
										// missing from the table never reaches this case, because
										// it was never added to the list.
										case "id":
											if (DoCheckRule(HealthCheckerRuleTypes.MandatoryDBField))
											{
												// A null id is always empty. A zero id is empty only
												// outside a pre-migration check, so during
												// pre-migration only null is reported.
												if (row.IsDBNull(field.Key) || (row.GetInt32Safe(field.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
													// The same message is logged as a warning for
													// unposted rows and as an error for all other rows.
													if (isUnposted)
														HealthCheckerFeedback.LogTableWarning("fasset", row, "Field 'fasset.id' value is empty but should have a value", "id", "Id", isFirstError);
													else
														HealthCheckerFeedback.LogTableError("fasset", row, "Field 'fasset.id' value is empty but should have a value", "id", "Id", isFirstError);
													isFirstError = false;
												}
											}
											break;
										// datecreated is checked only under MandatoryDBField. Its
										// age is handled separately by the date loop above.
										case "datecreated":
											if (DoCheckRule(HealthCheckerRuleTypes.MandatoryDBField))
											{
												// The value counts as empty when it is null or equal
												// to VariantBlankDate. Any other date passes this
												// test, however old it is.
												if (row.IsDBNull(field.Key) || row.GetDateTime(field.Key) == VariantBlankDate)
                                                {
													if (isUnposted)
														HealthCheckerFeedback.LogTableWarning("fasset", row, "Field 'fasset.datecreated' value is empty but should have a value", "id", "Id", isFirstError);
													else
														HealthCheckerFeedback.LogTableError("fasset", row, "Field 'fasset.datecreated' value is empty but should have a value", "id", "Id", isFirstError);
													isFirstError = false;
												}
											}
											break;
										// datemodified follows exactly the same rules as
										// datecreated, with the same warning-or-error choice based
										// on isUnposted.
										case "datemodified":
											if (DoCheckRule(HealthCheckerRuleTypes.MandatoryDBField))
											{
												if (row.IsDBNull(field.Key) || row.GetDateTime(field.Key) == VariantBlankDate)
                                                {
													if (isUnposted)
														HealthCheckerFeedback.LogTableWarning("fasset", row, "Field 'fasset.datemodified' value is empty but should have a value", "id", "Id", isFirstError);
													else
														HealthCheckerFeedback.LogTableError("fasset", row, "Field 'fasset.datemodified' value is empty but should have a value", "id", "Id", isFirstError);
													isFirstError = false;
												}
											}
											break;
										// The state check also runs under MandatoryDBField. Its
										// value also drives isUnposted, which is worked out before
										// this loop.
										case "state":
											if (DoCheckRule(HealthCheckerRuleTypes.MandatoryDBField))
											{
												// Here state is read as a 16-bit integer, and null
												// or zero counts as empty. Any other number passes,
												// since no list of known states is checked.
												if (row.IsDBNull(field.Key) || row.GetInt16Safe(field.Key) == 0)
                                                {
													if (isUnposted)
														HealthCheckerFeedback.LogTableWarning("fasset", row, "Field 'fasset.state' value is empty but should have a value", "id", "Id", isFirstError);
													else
														HealthCheckerFeedback.LogTableError("fasset", row, "Field 'fasset.state' value is empty but should have a value", "id", "Id", isFirstError);
													isFirstError = false;
												}
											}
											break;
										// fa_status is checked only under RecognizedValuesList. A
										// null value passes without any report.
										case "fa_status":
											if (DoCheckRule(HealthCheckerRuleTypes.RecognizedValuesList))
											{
												// The value from GetStringSafe is compared with the
												// != operator against the upper-case letters D, F,
												// L, N, R and U. Anything else, such as a lower-case
												// d, gets a warning rather than an error.
												if (row.IsDBNull(field.Key) == false && row.GetStringSafe(field.Key) != "D" && row.GetStringSafe(field.Key) != "F" && row.GetStringSafe(field.Key) != "L" && row.GetStringSafe(field.Key) != "N" && row.GetStringSafe(field.Key) != "R" && row.GetStringSafe(field.Key) != "U")
												{
													HealthCheckerFeedback.LogTableWarning("fasset", row, "Unrecognized code '" + row.GetStringSafe(field.Key).ToKeyDisplayText() + "' in field 'fasset." + field.Value + "'. Recognized codes are 'D, F, L, N, R, U'", "id", "Id", isFirstError);
													isFirstError = false;
												}
											}
											break;
										// fa_depmeth gets two independent tests: a code check that
										// warns for values outside 1 to 5, and bound checks that
										// log errors outside 0 to 9. For example, 7 raises only
										// the warning, and 12 raises both the warning and the
										// maximum error. A value of 0 raises just the warning,
										// because the bound tests skip zero.
										case "fa_depmeth":
											if (DoCheckRule(HealthCheckerRuleTypes.RecognizedValuesList))
											{
												// GetDecimalSafe is called once per comparison, so
												// the column is read up to five times before a
												// verdict. Values such as 2.5 are not among the
												// codes and are warned about.
												if (row.IsDBNull(field.Key) == false && row.GetDecimalSafe(field.Key) != 1 && row.GetDecimalSafe(field.Key) != 2 && row.GetDecimalSafe(field.Key) != 3 && row.GetDecimalSafe(field.Key) != 4 && row.GetDecimalSafe(field.Key) != 5)
												{
													HealthCheckerFeedback.LogTableWarning("fasset", row, "Unrecognized code '" + row.GetDecimalSafe(field.Key).ToKeyDisplayText() + "' in field 'fasset." + field.Value + "'. Recognized codes are '1, 2, 3, 4, 5'", "id", "Id", isFirstError);
													isFirstError = false;
												}
											}
											// The minimum bound here is zero, and zero itself is
											// exempt, so in practice only negative values such as
											// -3 produce this error.
											if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal permittedMinValue = 0;
													// The actualValue != 0 guard exempts zero from every
													// bound test in this switch. The comparison itself
													// is made by FieldValueIsLess on the reader column,
													// and actualValue is used only for the guard and the
													// message.
													if (actualValue != 0 && row.FieldValueIsLess(field.Key, permittedMinValue))
													{
														// Bounds held in variables named permitted are
														// reported as errors. The wide monetary bounds named
														// expected, used from fa_orgcost onward, are
														// reported as warnings instead.
														HealthCheckerFeedback.LogTableError("fasset", row, string.Format("Field 'fasset.fa_depmeth' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											// The maximum test is independent of the minimum test
											// and reads the column again through GetDecimalSafe. A
											// single value can fail at most one of the two.
											if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal permittedMaxValue = 9;
													// With a maximum of 9, a value of 10 or more gives
													// an error. The same guard exempts zero here as
													// well.
													if (actualValue != 0 && row.FieldValueIsGreater(field.Key, permittedMaxValue))
													{
														HealthCheckerFeedback.LogTableError("fasset", row, string.Format("Field 'fasset.fa_depmeth' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											break;
										// Value range check
										case "fa_orgcost":
											// fa_orgcost has expected bounds of -999999999999
											// (twelve nines) and 9999999999999 (thirteen nines).
											// Each negative bound in this switch has one digit
											// fewer than its positive bound. For example, 12345.67
											// passes and 10000000000000 logs a warning.
											if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal expectedMinimumValue = -999999999999L;
													if (actualValue != 0 && row.FieldValueIsLess(field.Key, expectedMinimumValue))
													{
														HealthCheckerFeedback.LogTableWarning("fasset", row, string.Format("Field 'fasset.fa_orgcost' value '{0}' is less than the expected minimum value '-999999999999' for this field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											// Failing the maximum only adds a warning. The row
											// still goes on to the checks for the remaining
											// columns.
											if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal expectedMaximumValue = 9999999999999L;
													if (actualValue != 0 && row.FieldValueIsGreater(field.Key, expectedMaximumValue))
													{
														HealthCheckerFeedback.LogTableWarning("fasset", row, string.Format("Field 'fasset.fa_orgcost' value '{0}' is greater than the expected maximum value '9999999999999' for this field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											break;
										// Value range check
										case "fa_resdval":
											// fa_resdval uses the same pair of expected bounds as
											// fa_orgcost, and out-of-range values are logged as
											// warnings. Zero and null pass.
											if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal expectedMinimumValue = -999999999999L;
													if (actualValue != 0 && row.FieldValueIsLess(field.Key, expectedMinimumValue))
													{
														HealthCheckerFeedback.LogTableWarning("fasset", row, string.Format("Field 'fasset.fa_resdval' value '{0}' is less than the expected minimum value '-999999999999' for this field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											// The upper bound is 9999999999999, so a value of
											// 20000000000000 would log a warning here.
											if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal expectedMaximumValue = 9999999999999L;
													if (actualValue != 0 && row.FieldValueIsGreater(field.Key, expectedMaximumValue))
													{
														HealthCheckerFeedback.LogTableWarning("fasset", row, string.Format("Field 'fasset.fa_resdval' value '{0}' is greater than the expected maximum value '9999999999999' for this field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											break;
										case "fa_orgqty":
											// fa_orgqty uses permitted bounds of -9999999 and
											// 99999999, and values outside them are logged as
											// errors. For example, -12000000 fails the minimum and
											// 150000000 fails the maximum.
											if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal permittedMinValue = -9999999;
													if (actualValue != 0 && row.FieldValueIsLess(field.Key, permittedMinValue))
													{
														HealthCheckerFeedback.LogTableError("fasset", row, string.Format("Field 'fasset.fa_orgqty' value '{0}' is less than the allowed minimum value '-9999999' that should be stored in the database field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											// As with every bound test here, the column is re-read
											// and zero is exempt. Only values past the bound are
											// logged.
											if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal permittedMaxValue = 99999999;
													if (actualValue != 0 && row.FieldValueIsGreater(field.Key, permittedMaxValue))
													{
														HealthCheckerFeedback.LogTableError("fasset", row, string.Format("Field 'fasset.fa_orgqty' value '{0}' is greater than the allowed maximum value '99999999' that should be stored in the database field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											break;
										case "fa_curqty":
											// fa_curqty shares the permitted bounds of fa_orgqty,
											// -9999999 to 99999999, and values outside them are
											// logged as errors.
											if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal permittedMinValue = -9999999;
													if (actualValue != 0 && row.FieldValueIsLess(field.Key, permittedMinValue))
													{
														HealthCheckerFeedback.LogTableError("fasset", row, string.Format("Field 'fasset.fa_curqty' value '{0}' is less than the allowed minimum value '-9999999' that should be stored in the database field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											// A quantity of 100000000 is greater than 99999999 and
											// is logged here as an error.
											if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal permittedMaxValue = 99999999;
													if (actualValue != 0 && row.FieldValueIsGreater(field.Key, permittedMaxValue))
													{
														HealthCheckerFeedback.LogTableError("fasset", row, string.Format("Field 'fasset.fa_curqty' value '{0}' is greater than the allowed maximum value '99999999' that should be stored in the database field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											break;
										case "fa_explife":
											// fa_explife has bounds of -999 and 9999, and values
											// outside them are logged as errors with the allowed
											// wording even though the minimum variable is named
											// expected. For example, 12000 fails the maximum and
											// -1500 fails the minimum.
											if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal expectedMinimumValue = -999;
													if (actualValue != 0 && row.FieldValueIsLess(field.Key, expectedMinimumValue))
													{
														HealthCheckerFeedback.LogTableError("fasset", row, string.Format("Field 'fasset.fa_explife' value '{0}' is less than the allowed minimum value '-999' that should be stored in the database field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											// The maximum of 9999 means 10000 is the first whole
											// number past the bound, and it gives an error.
											if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal permittedMaxValue = 9999;
													if (actualValue != 0 && row.FieldValueIsGreater(field.Key, permittedMaxValue))
													{
														HealthCheckerFeedback.LogTableError("fasset", row, string.Format("Field 'fasset.fa_explife' value '{0}' is greater than the allowed maximum value '9999' that should be stored in the database field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											break;
										case "fa_remlife":
											// fa_remlife uses the same -999 to 9999 permitted
											// range as fa_explife, and values outside it are
											// logged as errors.
											if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal permittedMinValue = -999;
													if (actualValue != 0 && row.FieldValueIsLess(field.Key, permittedMinValue))
													{
														HealthCheckerFeedback.LogTableError("fasset", row, string.Format("Field 'fasset.fa_remlife' value '{0}' is less than the allowed minimum value '-999' that should be stored in the database field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											// The same maximum of 9999 applies here, and the same
											// zero exemption.
											if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal permittedMaxValue = 9999;
													if (actualValue != 0 && row.FieldValueIsGreater(field.Key, permittedMaxValue))
													{
														HealthCheckerFeedback.LogTableError("fasset", row, string.Format("Field 'fasset.fa_remlife' value '{0}' is greater than the allowed maximum value '9999' that should be stored in the database field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											break;
										// Value range check
										case "fa_deprate":
											// fa_deprate uses the wide expected bounds of
											// -999999999999 and 9999999999999. Values outside them
											// are warnings, not errors.
											if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal expectedMinimumValue = -999999999999L;
													if (actualValue != 0 && row.FieldValueIsLess(field.Key, expectedMinimumValue))
													{
														HealthCheckerFeedback.LogTableWarning("fasset", row, string.Format("Field 'fasset.fa_deprate' value '{0}' is less than the expected minimum value '-999999999999' for this field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											// A value of 10000000000000 exceeds the thirteen-nine
											// maximum and logs a warning.
											if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal expectedMaximumValue = 9999999999999L;
													if (actualValue != 0 && row.FieldValueIsGreater(field.Key, expectedMaximumValue))
													{
														HealthCheckerFeedback.LogTableWarning("fasset", row, string.Format("Field 'fasset.fa_deprate' value '{0}' is greater than the expected maximum value '9999999999999' for this field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											break;
										// Value range check
										case "fa_deprtd":
											// fa_deprtd also uses the wide expected bounds, with
											// warnings for values outside them. A null or zero
											// value never reaches the comparison.
											if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal expectedMinimumValue = -999999999999L;
													if (actualValue != 0 && row.FieldValueIsLess(field.Key, expectedMinimumValue))
													{
														HealthCheckerFeedback.LogTableWarning("fasset", row, string.Format("Field 'fasset.fa_deprtd' value '{0}' is less than the expected minimum value '-999999999999' for this field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											// The maximum check repeats the pattern: re-read, skip
											// zero, compare through FieldValueIsGreater, then warn
											// and clear isFirstError.
											if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal expectedMaximumValue = 9999999999999L;
													if (actualValue != 0 && row.FieldValueIsGreater(field.Key, expectedMaximumValue))
													{
														HealthCheckerFeedback.LogTableWarning("fasset", row, string.Format("Field 'fasset.fa_deprtd' value '{0}' is greater than the expected maximum value '9999999999999' for this field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											break;
										// Value range check
										case "fa_curnbv":
											// fa_curnbv uses the wide expected bounds, and
											// out-of-range values are logged as warnings. For
											// example, -1000000000000 fails the minimum.
											if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal expectedMinimumValue = -999999999999L;
													if (actualValue != 0 && row.FieldValueIsLess(field.Key, expectedMinimumValue))
													{
														HealthCheckerFeedback.LogTableWarning("fasset", row, string.Format("Field 'fasset.fa_curnbv' value '{0}' is less than the expected minimum value '-999999999999' for this field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											// The maximum is 9999999999999, and only a value
											// greater than it produces the warning.
											if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal expectedMaximumValue = 9999999999999L;
													if (actualValue != 0 && row.FieldValueIsGreater(field.Key, expectedMaximumValue))
													{
														HealthCheckerFeedback.LogTableWarning("fasset", row, string.Format("Field 'fasset.fa_curnbv' value '{0}' is greater than the expected maximum value '9999999999999' for this field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											break;
										// Value range check
										case "fa_curcost":
											// fa_curcost uses the same expected bounds and warning
											// level as the other monetary columns above.
											if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal expectedMinimumValue = -999999999999L;
													if (actualValue != 0 && row.FieldValueIsLess(field.Key, expectedMinimumValue))
													{
														HealthCheckerFeedback.LogTableWarning("fasset", row, string.Format("Field 'fasset.fa_curcost' value '{0}' is less than the expected minimum value '-999999999999' for this field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											// A failure here sets isFirstError to false, so later
											// reports in the scan pass false to the feedback call.
											if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal expectedMaximumValue = 9999999999999L;
													if (actualValue != 0 && row.FieldValueIsGreater(field.Key, expectedMaximumValue))
													{
														HealthCheckerFeedback.LogTableWarning("fasset", row, string.Format("Field 'fasset.fa_curcost' value '{0}' is greater than the expected maximum value '9999999999999' for this field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											break;
										case "fa_purtype":
											// fa_purtype accepts C, F, H, L and O under
											// RecognizedValuesList. A null value passes, and any
											// other text, including an empty string, gets a
											// warning.
											if (DoCheckRule(HealthCheckerRuleTypes.RecognizedValuesList))
											{
												// Each comparison re-reads the column through
												// GetStringSafe. The warning text passes the value
												// through ToKeyDisplayText before adding it to the
												// message.
												if ((row.IsDBNull(field.Key) == false) && (row.GetStringSafe(field.Key) != "C" && row.GetStringSafe(field.Key) != "F" && row.GetStringSafe(field.Key) != "H" && row.GetStringSafe(field.Key) != "L" && row.GetStringSafe(field.Key) != "O"))
												{
													HealthCheckerFeedback.LogTableWarning("fasset", row, "Unrecognized code '" + row.GetStringSafe(field.Key).ToKeyDisplayText() + "' in field 'fasset." + field.Value + "'. Recognized codes are 'C, F, H, L, O'", "id", "Id", isFirstError);
													isFirstError = false;
												}
											}
											break;
										// Value range check
										case "fa_insrval":
											// fa_insrval uses the wide expected bounds of
											// -999999999999 and 9999999999999, and reports values
											// outside them as warnings.
											if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal expectedMinimumValue = -999999999999L;
													if (actualValue != 0 && row.FieldValueIsLess(field.Key, expectedMinimumValue))
													{
														HealthCheckerFeedback.LogTableWarning("fasset", row, string.Format("Field 'fasset.fa_insrval' value '{0}' is less than the expected minimum value '-999999999999' for this field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											// The upper bound matches the other monetary columns,
											// so 10000000000000 logs a warning here.
											if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal expectedMaximumValue = 9999999999999L;
													if (actualValue != 0 && row.FieldValueIsGreater(field.Key, expectedMaximumValue))
													{
														HealthCheckerFeedback.LogTableWarning("fasset", row, string.Format("Field 'fasset.fa_insrval' value '{0}' is greater than the expected maximum value '9999999999999' for this field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											break;
										case "fa_fbnkacc":
											// fa_fbnkacc is tested under PatternTest. Null and
											// empty values are skipped, and any other value must
											// be eight or nine digits and nothing else.
											if (DoCheckRule(HealthCheckerRuleTypes.PatternTest))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													string actualValue = row.GetStringSafe(field.Key);
													// For example, 12345678 and 123456789 pass, while
													// 1234567, 1234-5678 and 1234567890 all fail and log
													// a warning that includes the raw value.
													if (!string.IsNullOrEmpty(actualValue) && !Regex.IsMatch(actualValue, @"^(\d){8,9}$"))
													{
														HealthCheckerFeedback.LogTableWarning("fasset", row, "Field 'fasset.fa_fbnkacc' value '" + actualValue + "' does not match the expected pattern for this field", "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											break;
										case "fa_fbnksrt":
											// fa_fbnksrt is tested under PatternTest. Null and
											// empty values are skipped, and any other value is
											// checked for two digits, a dash, two digits, a dash
											// and two digits.
											if (DoCheckRule(HealthCheckerRuleTypes.PatternTest))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													string actualValue = row.GetStringSafe(field.Key);
													// Regex.IsMatch looks for the pattern anywhere in
													// the value. For example, 12-34-56 passes and 123456
													// fails with a warning.
													if (!string.IsNullOrEmpty(actualValue) && !Regex.IsMatch(actualValue, @"[0-9]{2}-[0-9]{2}-[0-9]{2}"))
													{
														HealthCheckerFeedback.LogTableWarning("fasset", row, "Field 'fasset.fa_fbnksrt' value '" + actualValue + "' does not match the expected pattern for this field", "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											break;
										// Value range check
										case "fa_fgross":
											// fa_fgross uses the wide expected bounds, and
											// out-of-range values are logged as warnings. Zero and
											// null pass.
											if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal expectedMinimumValue = -999999999999L;
													if (actualValue != 0 && row.FieldValueIsLess(field.Key, expectedMinimumValue))
													{
														HealthCheckerFeedback.LogTableWarning("fasset", row, string.Format("Field 'fasset.fa_fgross' value '{0}' is less than the expected minimum value '-999999999999' for this field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											// A value above 9999999999999 logs a warning here, and
											// the next column's case is then handled.
											if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal expectedMaximumValue = 9999999999999L;
													if (actualValue != 0 && row.FieldValueIsGreater(field.Key, expectedMaximumValue))
													{
														HealthCheckerFeedback.LogTableWarning("fasset", row, string.Format("Field 'fasset.fa_fgross' value '{0}' is greater than the expected maximum value '9999999999999' for this field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											break;
										case "fa_ffreqam":
											// fa_ffreqam uses permitted bounds of -99 and 999, and
											// values outside them are logged as errors. For
											// example, 1200 fails the maximum and -150 fails the
											// minimum.
											if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal permittedMinValue = -99;
													if (actualValue != 0 && row.FieldValueIsLess(field.Key, permittedMinValue))
													{
														HealthCheckerFeedback.LogTableError("fasset", row, string.Format("Field 'fasset.fa_ffreqam' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											// The maximum of 999 means 1000 is the first whole
											// number that gives an error.
											if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal permittedMaxValue = 999;
													if (actualValue != 0 && row.FieldValueIsGreater(field.Key, permittedMaxValue))
													{
														HealthCheckerFeedback.LogTableError("fasset", row, string.Format("Field 'fasset.fa_ffreqam' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											break;
										case "fa_fnumpay":
											// fa_fnumpay shares the -99 to 999 permitted range of
											// fa_ffreqam, and reports values outside it as errors.
											if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal permittedMinValue = -99;
													if (actualValue != 0 && row.FieldValueIsLess(field.Key, permittedMinValue))
													{
														HealthCheckerFeedback.LogTableError("fasset", row, string.Format("Field 'fasset.fa_fnumpay' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											// A value of 1000 or more fails here. Zero is exempt,
											// as in every bound test in this switch.
											if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal permittedMaxValue = 999;
													if (actualValue != 0 && row.FieldValueIsGreater(field.Key, permittedMaxValue))
													{
														HealthCheckerFeedback.LogTableError("fasset", row, string.Format("Field 'fasset.fa_fnumpay' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											break;
										// Value range check
										case "fa_fpaymnt":
											// fa_fpaymnt uses the wide expected bounds of
											// -999999999999 and 9999999999999, and reports values
											// outside them as warnings.
											if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal expectedMinimumValue = -999999999999L;
													if (actualValue != 0 && row.FieldValueIsLess(field.Key, expectedMinimumValue))
													{
														HealthCheckerFeedback.LogTableWarning("fasset", row, string.Format("Field 'fasset.fa_fpaymnt' value '{0}' is less than the expected minimum value '-999999999999' for this field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											// As elsewhere, the maximum test is independent of the
											// minimum test and re-reads the column.
											if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal expectedMaximumValue = 9999999999999L;
													if (actualValue != 0 && row.FieldValueIsGreater(field.Key, expectedMaximumValue))
													{
														HealthCheckerFeedback.LogTableWarning("fasset", row, string.Format("Field 'fasset.fa_fpaymnt' value '{0}' is greater than the expected maximum value '9999999999999' for this field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											break;
										// Value range check
										case "fa_f1stpay":
											// fa_f1stpay uses the same wide expected bounds, with
											// warnings for values outside them.
											if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal expectedMinimumValue = -999999999999L;
													if (actualValue != 0 && row.FieldValueIsLess(field.Key, expectedMinimumValue))
													{
														HealthCheckerFeedback.LogTableWarning("fasset", row, string.Format("Field 'fasset.fa_f1stpay' value '{0}' is less than the expected minimum value '-999999999999' for this field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											// A value of 10000000000000 exceeds the maximum and
											// logs a warning.
											if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal expectedMaximumValue = 9999999999999L;
													if (actualValue != 0 && row.FieldValueIsGreater(field.Key, expectedMaximumValue))
													{
														HealthCheckerFeedback.LogTableWarning("fasset", row, string.Format("Field 'fasset.fa_f1stpay' value '{0}' is greater than the expected maximum value '9999999999999' for this field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											break;
										// Value range check
										case "fa_flstpay":
											// fa_flstpay uses the same wide expected bounds and
											// warning level as fa_f1stpay.
											if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal expectedMinimumValue = -999999999999L;
													if (actualValue != 0 && row.FieldValueIsLess(field.Key, expectedMinimumValue))
													{
														HealthCheckerFeedback.LogTableWarning("fasset", row, string.Format("Field 'fasset.fa_flstpay' value '{0}' is less than the expected minimum value '-999999999999' for this field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											// The thirteen-nine maximum applies here too.
											if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal expectedMaximumValue = 9999999999999L;
													if (actualValue != 0 && row.FieldValueIsGreater(field.Key, expectedMaximumValue))
													{
														HealthCheckerFeedback.LogTableWarning("fasset", row, string.Format("Field 'fasset.fa_flstpay' value '{0}' is greater than the expected maximum value '9999999999999' for this field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											break;
										case "fa_fpaymde":
											// fa_fpaymde uses permitted bounds of -99 and 999, and
											// reports values outside them as errors. For example,
											// -100 fails the minimum.
											if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal permittedMinValue = -99;
													if (actualValue != 0 && row.FieldValueIsLess(field.Key, permittedMinValue))
													{
														HealthCheckerFeedback.LogTableError("fasset", row, string.Format("Field 'fasset.fa_fpaymde' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											// A value of 1000 or more gives an error here.
											if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal permittedMaxValue = 999;
													if (actualValue != 0 && row.FieldValueIsGreater(field.Key, permittedMaxValue))
													{
														HealthCheckerFeedback.LogTableError("fasset", row, string.Format("Field 'fasset.fa_fpaymde' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											break;
										// Value range check
										case "fa_fchrgt":
											// fa_fchrgt uses the wide expected bounds, and
											// out-of-range values are logged as warnings.
											if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal expectedMinimumValue = -999999999999L;
													if (actualValue != 0 && row.FieldValueIsLess(field.Key, expectedMinimumValue))
													{
														HealthCheckerFeedback.LogTableWarning("fasset", row, string.Format("Field 'fasset.fa_fchrgt' value '{0}' is less than the expected minimum value '-999999999999' for this field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											// The maximum is 9999999999999, and a warning is
											// logged only above it.
											if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal expectedMaximumValue = 9999999999999L;
													if (actualValue != 0 && row.FieldValueIsGreater(field.Key, expectedMaximumValue))
													{
														HealthCheckerFeedback.LogTableWarning("fasset", row, string.Format("Field 'fasset.fa_fchrgt' value '{0}' is greater than the expected maximum value '9999999999999' for this field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											break;
										// Value range check
										case "fa_fothrt":
											// fa_fothrt uses the same wide expected bounds and
											// warning level.
											if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal expectedMinimumValue = -999999999999L;
													if (actualValue != 0 && row.FieldValueIsLess(field.Key, expectedMinimumValue))
													{
														HealthCheckerFeedback.LogTableWarning("fasset", row, string.Format("Field 'fasset.fa_fothrt' value '{0}' is less than the expected minimum value '-999999999999' for this field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											// The maximum test follows the same re-read and
											// zero-exempt pattern as the minimum test above it.
											if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal expectedMaximumValue = 9999999999999L;
													if (actualValue != 0 && row.FieldValueIsGreater(field.Key, expectedMaximumValue))
													{
														HealthCheckerFeedback.LogTableWarning("fasset", row, string.Format("Field 'fasset.fa_fothrt' value '{0}' is greater than the expected maximum value '9999999999999' for this field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											break;
										// Value range check
										case "fa_foblig":
											// fa_foblig uses the wide expected bounds of
											// -999999999999 and 9999999999999, and reports values
											// outside them as warnings.
											if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal expectedMinimumValue = -999999999999L;
													if (actualValue != 0 && row.FieldValueIsLess(field.Key, expectedMinimumValue))
													{
														HealthCheckerFeedback.LogTableWarning("fasset", row, string.Format("Field 'fasset.fa_foblig' value '{0}' is less than the expected minimum value '-999999999999' for this field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											// A value above the thirteen-nine bound logs a warning
											// here.
											if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal expectedMaximumValue = 9999999999999L;
													if (actualValue != 0 && row.FieldValueIsGreater(field.Key, expectedMaximumValue))
													{
														HealthCheckerFeedback.LogTableWarning("fasset", row, string.Format("Field 'fasset.fa_foblig' value '{0}' is greater than the expected maximum value '9999999999999' for this field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											break;
										// Value range check
										case "fa_fchrgr":
											// fa_fchrgr uses the same wide expected bounds with
											// warnings.
											if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal expectedMinimumValue = -999999999999L;
													if (actualValue != 0 && row.FieldValueIsLess(field.Key, expectedMinimumValue))
													{
														HealthCheckerFeedback.LogTableWarning("fasset", row, string.Format("Field 'fasset.fa_fchrgr' value '{0}' is less than the expected minimum value '-999999999999' for this field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											// Only values greater than 9999999999999 reach this
											// warning.
											if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal expectedMaximumValue = 9999999999999L;
													if (actualValue != 0 && row.FieldValueIsGreater(field.Key, expectedMaximumValue))
													{
														HealthCheckerFeedback.LogTableWarning("fasset", row, string.Format("Field 'fasset.fa_fchrgr' value '{0}' is greater than the expected maximum value '9999999999999' for this field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											break;
										// Value range check
										case "fa_fothrr":
											// fa_fothrr uses the same wide expected bounds and
											// warning level as fa_fchrgr.
											if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal expectedMinimumValue = -999999999999L;
													if (actualValue != 0 && row.FieldValueIsLess(field.Key, expectedMinimumValue))
													{
														HealthCheckerFeedback.LogTableWarning("fasset", row, string.Format("Field 'fasset.fa_fothrr' value '{0}' is less than the expected minimum value '-999999999999' for this field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											// The maximum test re-reads the column and skips zero,
											// like every other bound test here.
											if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal expectedMaximumValue = 9999999999999L;
													if (actualValue != 0 && row.FieldValueIsGreater(field.Key, expectedMaximumValue))
													{
														HealthCheckerFeedback.LogTableWarning("fasset", row, string.Format("Field 'fasset.fa_fothrr' value '{0}' is greater than the expected maximum value '9999999999999' for this field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											break;
										case "fa_ctype":
											// fa_ctype uses permitted bounds of 0 and 9, and
											// reports values outside them as errors. Since zero is
											// exempt, only negative values such as -1 fail the
											// minimum.
											if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal permittedMinValue = 0;
													if (actualValue != 0 && row.FieldValueIsLess(field.Key, permittedMinValue))
													{
														HealthCheckerFeedback.LogTableError("fasset", row, string.Format("Field 'fasset.fa_ctype' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											// For the maximum, any value from 10 upward gives an
											// error.
											if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal permittedMaxValue = 9;
													if (actualValue != 0 && row.FieldValueIsGreater(field.Key, permittedMaxValue))
													{
														HealthCheckerFeedback.LogTableError("fasset", row, string.Format("Field 'fasset.fa_ctype' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											break;
										case "fa_deprun":
											// fa_deprun uses permitted bounds of -99 and 999, and
											// reports values outside them as errors. For example,
											// 1500 fails the maximum.
											if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal permittedMinValue = -99;
													if (actualValue != 0 && row.FieldValueIsLess(field.Key, permittedMinValue))
													{
														HealthCheckerFeedback.LogTableError("fasset", row, string.Format("Field 'fasset.fa_deprun' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											// The first whole number past the maximum is 1000.
											if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal permittedMaxValue = 999;
													if (actualValue != 0 && row.FieldValueIsGreater(field.Key, permittedMaxValue))
													{
														HealthCheckerFeedback.LogTableError("fasset", row, string.Format("Field 'fasset.fa_deprun' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											break;
										case "fa_addper":
											// fa_addper uses permitted bounds of -9 and 99, and
											// reports values outside them as errors. For example,
											// 120 fails the maximum and -10 fails the minimum.
											if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal permittedMinValue = -9;
													if (actualValue != 0 && row.FieldValueIsLess(field.Key, permittedMinValue))
													{
														HealthCheckerFeedback.LogTableError("fasset", row, string.Format("Field 'fasset.fa_addper' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											// A value of 100 or more fails here.
											if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal permittedMaxValue = 99;
													if (actualValue != 0 && row.FieldValueIsGreater(field.Key, permittedMaxValue))
													{
														HealthCheckerFeedback.LogTableError("fasset", row, string.Format("Field 'fasset.fa_addper' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											break;
										case "fa_addyear":
											// fa_addyear uses permitted bounds of -999 and 9999,
											// and reports values outside them as errors. For
											// example, 12000 fails the maximum.
											if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal permittedMinValue = -999;
													if (actualValue != 0 && row.FieldValueIsLess(field.Key, permittedMinValue))
													{
														HealthCheckerFeedback.LogTableError("fasset", row, string.Format("Field 'fasset.fa_addyear' value '{0}' is less than the allowed minimum value '-999' that should be stored in the database field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											// Any value above 9999 gives an error here.
											if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal permittedMaxValue = 9999;
													if (actualValue != 0 && row.FieldValueIsGreater(field.Key, permittedMaxValue))
													{
														HealthCheckerFeedback.LogTableError("fasset", row, string.Format("Field 'fasset.fa_addyear' value '{0}' is greater than the allowed maximum value '9999' that should be stored in the database field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											break;
										case "fa_depper":
											// fa_depper uses the same -9 to 99 permitted range as
											// fa_addper, with errors for values outside it.
											if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal permittedMinValue = -9;
													if (actualValue != 0 && row.FieldValueIsLess(field.Key, permittedMinValue))
													{
														HealthCheckerFeedback.LogTableError("fasset", row, string.Format("Field 'fasset.fa_depper' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											// A value of 100 fails the maximum.
											if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal permittedMaxValue = 99;
													if (actualValue != 0 && row.FieldValueIsGreater(field.Key, permittedMaxValue))
													{
														HealthCheckerFeedback.LogTableError("fasset", row, string.Format("Field 'fasset.fa_depper' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											break;
										case "fa_depyear":
											// fa_depyear uses the same -999 to 9999 permitted
											// range as fa_addyear, with errors for values outside
											// it.
											if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal permittedMinValue = -999;
													if (actualValue != 0 && row.FieldValueIsLess(field.Key, permittedMinValue))
													{
														HealthCheckerFeedback.LogTableError("fasset", row, string.Format("Field 'fasset.fa_depyear' value '{0}' is less than the allowed minimum value '-999' that should be stored in the database field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											// A value of 10000 is the first whole number past the
											// maximum.
											if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal permittedMaxValue = 9999;
													if (actualValue != 0 && row.FieldValueIsGreater(field.Key, permittedMaxValue))
													{
														HealthCheckerFeedback.LogTableError("fasset", row, string.Format("Field 'fasset.fa_depyear' value '{0}' is greater than the allowed maximum value '9999' that should be stored in the database field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											break;
										// Value range check
										case "fa_yrcost":
											// fa_yrcost uses the wide expected bounds, and
											// out-of-range values are logged as warnings.
											if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal expectedMinimumValue = -999999999999L;
													if (actualValue != 0 && row.FieldValueIsLess(field.Key, expectedMinimumValue))
													{
														HealthCheckerFeedback.LogTableWarning("fasset", row, string.Format("Field 'fasset.fa_yrcost' value '{0}' is less than the expected minimum value '-999999999999' for this field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											// A value above 9999999999999 logs a warning here.
											if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal expectedMaximumValue = 9999999999999L;
													if (actualValue != 0 && row.FieldValueIsGreater(field.Key, expectedMaximumValue))
													{
														HealthCheckerFeedback.LogTableWarning("fasset", row, string.Format("Field 'fasset.fa_yrcost' value '{0}' is greater than the expected maximum value '9999999999999' for this field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											break;
										case "fa_yrqty":
											// fa_yrqty shares the permitted bounds of the other
											// quantity columns, -9999999 to 99999999, and reports
											// values outside them as errors.
											if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal permittedMinValue = -9999999;
													if (actualValue != 0 && row.FieldValueIsLess(field.Key, permittedMinValue))
													{
														HealthCheckerFeedback.LogTableError("fasset", row, string.Format("Field 'fasset.fa_yrqty' value '{0}' is less than the allowed minimum value '-9999999' that should be stored in the database field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											// A value of 100000000 fails the maximum.
											if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal permittedMaxValue = 99999999;
													if (actualValue != 0 && row.FieldValueIsGreater(field.Key, permittedMaxValue))
													{
														HealthCheckerFeedback.LogTableError("fasset", row, string.Format("Field 'fasset.fa_yrqty' value '{0}' is greater than the allowed maximum value '99999999' that should be stored in the database field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											break;
										// Value range check
										case "fa_yrnbv":
											// fa_yrnbv uses the wide expected bounds, with
											// warnings for values outside them.
											if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal expectedMinimumValue = -999999999999L;
													if (actualValue != 0 && row.FieldValueIsLess(field.Key, expectedMinimumValue))
													{
														HealthCheckerFeedback.LogTableWarning("fasset", row, string.Format("Field 'fasset.fa_yrnbv' value '{0}' is less than the expected minimum value '-999999999999' for this field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											// The maximum is 9999999999999.
											if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal expectedMaximumValue = 9999999999999L;
													if (actualValue != 0 && row.FieldValueIsGreater(field.Key, expectedMaximumValue))
													{
														HealthCheckerFeedback.LogTableWarning("fasset", row, string.Format("Field 'fasset.fa_yrnbv' value '{0}' is greater than the expected maximum value '9999999999999' for this field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											break;
										// Value range check
										case "fa_deprtp":
											// fa_deprtp uses the wide expected bounds and logs
											// warnings for values outside them.
											if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal expectedMinimumValue = -999999999999L;
													if (actualValue != 0 && row.FieldValueIsLess(field.Key, expectedMinimumValue))
													{
														HealthCheckerFeedback.LogTableWarning("fasset", row, string.Format("Field 'fasset.fa_deprtp' value '{0}' is less than the expected minimum value '-999999999999' for this field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											// The same re-read and zero-exempt maximum test
											// applies here.
											if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal expectedMaximumValue = 9999999999999L;
													if (actualValue != 0 && row.FieldValueIsGreater(field.Key, expectedMaximumValue))
													{
														HealthCheckerFeedback.LogTableWarning("fasset", row, string.Format("Field 'fasset.fa_deprtp' value '{0}' is greater than the expected maximum value '9999999999999' for this field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											break;
										// Value range check
										case "fa_deprty":
											// fa_deprty uses the same wide expected bounds as
											// fa_deprtp, with warnings.
											if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal expectedMinimumValue = -999999999999L;
													if (actualValue != 0 && row.FieldValueIsLess(field.Key, expectedMinimumValue))
													{
														HealthCheckerFeedback.LogTableWarning("fasset", row, string.Format("Field 'fasset.fa_deprty' value '{0}' is less than the expected minimum value '-999999999999' for this field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											// A value above the thirteen-nine bound logs a warning
											// here.
											if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal expectedMaximumValue = 9999999999999L;
													if (actualValue != 0 && row.FieldValueIsGreater(field.Key, expectedMaximumValue))
													{
														HealthCheckerFeedback.LogTableWarning("fasset", row, string.Format("Field 'fasset.fa_deprty' value '{0}' is greater than the expected maximum value '9999999999999' for this field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											break;
										// Value range check
										case "fa_dpdstp":
											// fa_dpdstp uses the wide expected bounds, and
											// out-of-range values are logged as warnings.
											if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal expectedMinimumValue = -999999999999L;
													if (actualValue != 0 && row.FieldValueIsLess(field.Key, expectedMinimumValue))
													{
														HealthCheckerFeedback.LogTableWarning("fasset", row, string.Format("Field 'fasset.fa_dpdstp' value '{0}' is less than the expected minimum value '-999999999999' for this field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											// Only values above 9999999999999 reach this warning.
											if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal expectedMaximumValue = 9999999999999L;
													if (actualValue != 0 && row.FieldValueIsGreater(field.Key, expectedMaximumValue))
													{
														HealthCheckerFeedback.LogTableWarning("fasset", row, string.Format("Field 'fasset.fa_dpdstp' value '{0}' is greater than the expected maximum value '9999999999999' for this field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											break;
										// Value range check
										case "fa_dpdsty":
											// fa_dpdsty uses the same wide expected bounds with
											// warnings.
											if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal expectedMinimumValue = -999999999999L;
													if (actualValue != 0 && row.FieldValueIsLess(field.Key, expectedMinimumValue))
													{
														HealthCheckerFeedback.LogTableWarning("fasset", row, string.Format("Field 'fasset.fa_dpdsty' value '{0}' is less than the expected minimum value '-999999999999' for this field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											// The maximum test follows the same pattern as the
											// columns above.
											if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal expectedMaximumValue = 9999999999999L;
													if (actualValue != 0 && row.FieldValueIsGreater(field.Key, expectedMaximumValue))
													{
														HealthCheckerFeedback.LogTableWarning("fasset", row, string.Format("Field 'fasset.fa_dpdsty' value '{0}' is greater than the expected maximum value '9999999999999' for this field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											break;
										// Value range check
										case "fa_dpdstd":
											// fa_dpdstd uses the wide expected bounds of
											// -999999999999 and 9999999999999, and reports values
											// outside them as warnings.
											if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal expectedMinimumValue = -999999999999L;
													if (actualValue != 0 && row.FieldValueIsLess(field.Key, expectedMinimumValue))
													{
														HealthCheckerFeedback.LogTableWarning("fasset", row, string.Format("Field 'fasset.fa_dpdstd' value '{0}' is less than the expected minimum value '-999999999999' for this field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											// A value above the maximum logs a warning here.
											if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal expectedMaximumValue = 9999999999999L;
													if (actualValue != 0 && row.FieldValueIsGreater(field.Key, expectedMaximumValue))
													{
														HealthCheckerFeedback.LogTableWarning("fasset", row, string.Format("Field 'fasset.fa_dpdstd' value '{0}' is greater than the expected maximum value '9999999999999' for this field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											break;
										// Value range check
										case "fa_dspvtp":
											// fa_dspvtp uses the wide expected bounds, with
											// warnings for values outside them.
											if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal expectedMinimumValue = -999999999999L;
													if (actualValue != 0 && row.FieldValueIsLess(field.Key, expectedMinimumValue))
													{
														HealthCheckerFeedback.LogTableWarning("fasset", row, string.Format("Field 'fasset.fa_dspvtp' value '{0}' is less than the expected minimum value '-999999999999' for this field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											// The same thirteen-nine maximum applies here.
											if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal expectedMaximumValue = 9999999999999L;
													if (actualValue != 0 && row.FieldValueIsGreater(field.Key, expectedMaximumValue))
													{
														HealthCheckerFeedback.LogTableWarning("fasset", row, string.Format("Field 'fasset.fa_dspvtp' value '{0}' is greater than the expected maximum value '9999999999999' for this field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											break;
										// Value range check
										case "fa_dspvty":
											// fa_dspvty uses the same wide expected bounds and
											// warning level.
											if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal expectedMinimumValue = -999999999999L;
													if (actualValue != 0 && row.FieldValueIsLess(field.Key, expectedMinimumValue))
													{
														HealthCheckerFeedback.LogTableWarning("fasset", row, string.Format("Field 'fasset.fa_dspvty' value '{0}' is less than the expected minimum value '-999999999999' for this field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											// Only values above the maximum are reported here.
											if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal expectedMaximumValue = 9999999999999L;
													if (actualValue != 0 && row.FieldValueIsGreater(field.Key, expectedMaximumValue))
													{
														HealthCheckerFeedback.LogTableWarning("fasset", row, string.Format("Field 'fasset.fa_dspvty' value '{0}' is greater than the expected maximum value '9999999999999' for this field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											break;
										// Value range check
										case "fa_dspvtd":
											// fa_dspvtd uses the wide expected bounds, with
											// warnings for values outside them.
											if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal expectedMinimumValue = -999999999999L;
													if (actualValue != 0 && row.FieldValueIsLess(field.Key, expectedMinimumValue))
													{
														HealthCheckerFeedback.LogTableWarning("fasset", row, string.Format("Field 'fasset.fa_dspvtd' value '{0}' is less than the expected minimum value '-999999999999' for this field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											// This is the last monetary maximum in the switch,
											// with the same re-read and zero exemption.
											if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal expectedMaximumValue = 9999999999999L;
													if (actualValue != 0 && row.FieldValueIsGreater(field.Key, expectedMaximumValue))
													{
														HealthCheckerFeedback.LogTableWarning("fasset", row, string.Format("Field 'fasset.fa_dspvtd' value '{0}' is greater than the expected maximum value '9999999999999' for this field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											break;
										case "fa_dispno":
											// fa_dispno uses permitted bounds of -9999999 and
											// 99999999, and reports values outside them as errors.
											// For example, -10000000 fails the minimum.
											if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal permittedMinValue = -9999999;
													if (actualValue != 0 && row.FieldValueIsLess(field.Key, permittedMinValue))
													{
														HealthCheckerFeedback.LogTableError("fasset", row, string.Format("Field 'fasset.fa_dispno' value '{0}' is less than the allowed minimum value '-9999999' that should be stored in the database field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											// A value of 100000000 fails the maximum.
											if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal permittedMaxValue = 99999999;
													if (actualValue != 0 && row.FieldValueIsGreater(field.Key, permittedMaxValue))
													{
														HealthCheckerFeedback.LogTableError("fasset", row, string.Format("Field 'fasset.fa_dispno' value '{0}' is greater than the allowed maximum value '99999999' that should be stored in the database field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											break;
										case "fa_plinvln":
											// fa_plinvln uses permitted bounds of -999999 and
											// 9999999, and reports values outside them as errors.
											// For example, 10000000 fails the maximum and -1000000
											// fails the minimum.
											if (DoCheckRule(HealthCheckerRuleTypes.MinValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal permittedMinValue = -999999;
													if (actualValue != 0 && row.FieldValueIsLess(field.Key, permittedMinValue))
													{
														HealthCheckerFeedback.LogTableError("fasset", row, string.Format("Field 'fasset.fa_plinvln' value '{0}' is less than the allowed minimum value '-999999' that should be stored in the database field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											// Any value above 9999999 gives an error here.
											if (DoCheckRule(HealthCheckerRuleTypes.MaxValueCheck))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													decimal actualValue = row.GetDecimalSafe(field.Key);
													decimal permittedMaxValue = 9999999;
													if (actualValue != 0 && row.FieldValueIsGreater(field.Key, permittedMaxValue))
													{
														HealthCheckerFeedback.LogTableError("fasset", row, string.Format("Field 'fasset.fa_plinvln' value '{0}' is greater than the allowed maximum value '9999999' that should be stored in the database field", actualValue), "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											break;
										case "fa_bic":
											// fa_bic is tested under PatternTest, and null or
											// empty values are skipped.
											if (DoCheckRule(HealthCheckerRuleTypes.PatternTest))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													string actualValue = row.GetStringSafe(field.Key);
													// The pattern requires six upper-case letters, then
													// a letter or a digit from 2 to 9, then a letter
													// other than O or a digit. An optional block of
													// three upper-case letters or digits may follow,
													// then trailing spaces. For example, ABCDGB2L passes
													// and ABCD12 fails.
													if (!string.IsNullOrEmpty(actualValue) && !Regex.IsMatch(actualValue, @"^[A-Z]{6,6}[A-Z2-9][A-NP-Z0-9]([A-Z0-9]{3,3}){0,1} *$"))
													{
														HealthCheckerFeedback.LogTableWarning("fasset", row, "Field 'fasset.fa_bic' value '" + actualValue + "' does not match the expected pattern for this field", "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											break;
										case "fa_iban":
											// fa_iban is tested under PatternTest, and null or
											// empty values are skipped.
											if (DoCheckRule(HealthCheckerRuleTypes.PatternTest))
											{
												if (row.IsDBNull(field.Key) == false)
												{
													string actualValue = row.GetStringSafe(field.Key);
													// The pattern requires two upper-case letters, two
													// digits, and then 1 to 30 letters or digits,
													// optionally followed by spaces. For example,
													// GB00ABC123 passes, while gb00ABC123 and GB0AABC
													// fail.
													if (!string.IsNullOrEmpty(actualValue) && !Regex.IsMatch(actualValue, @"^[A-Z]{2,2}[0-9]{2,2}[a-zA-Z0-9]{1,30} *$"))
													{
														HealthCheckerFeedback.LogTableWarning("fasset", row, "Field 'fasset.fa_iban' value '" + actualValue + "' does not match the expected pattern for this field", "id", "Id", isFirstError);
														isFirstError = false;
													}
												}
											}
											break;
									}
								}
							}
						}
						// Closing the reader here releases it before the duplicate and orphan
						// passes open readers of their own.
						row.Close();
						row = null;
					}
					// This end time is logged whether or not the reader opened, which matches the
					// start time logged before the query.
					HealthCheckerFeedback.LogEndTime("DHC.Table.fasset,Summary,Invalid values");
				}


				// The timing pair here brackets the duplicate pass even when cancellation, a
				// pre-migration run or a missing id column skips the query inside.
				if (DoCheckRule(HealthCheckerRuleTypes.NoDuplicates))
				{
					HealthCheckerFeedback.LogStartTime("DHC.Table.fasset,Summary,Duplicates");
					// Pre-migration runs skip the duplicate search completely, and a cancelled run
					// skips it as well.
					if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
					{
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
						// The query returns one row per repeated id. For example, ids 5, 5, 5 and
						// 7 produce a single row for 5.
						SqlDataReader row = Database.GetDataReader("select [id], count(*) from [fasset] group by [id] having count(*) > 1", "fasset", "");
						if (row != null)
						{
							int count = 0;
							// There is no cancellation test inside this loop, so once the query
							// starts every duplicate group is reported.
							while (row.Read())
							{
								// The last argument is true for the first row and then for every
								// 100001st row. count starts at 0, so row 1 passes true, and after
								// 100000 rows count resets to 0, so row 100001 passes true again.
								HealthCheckerFeedback.LogTableError("fasset", row, "Duplicate values '" + row.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", count == 0);
								if (++count == 100000)
									count = 0;
							}
							// The reader is closed before the orphan pass opens its own query.
							row.Close();
							row = null;
						}
					}
					HealthCheckerFeedback.LogEndTime("DHC.Table.fasset,Summary,Duplicates");
				}

				// Only one relationship is checked here: fa_supplr against pn_account in pname.
				if (DoCheckRule(HealthCheckerRuleTypes.NoOrphans))
				{
					// The pass is skipped when the run has been cancelled or when the child table
					// has no fa_supplr column.
					if (!HealthCheckerFeedback.Result.ProcessCancelled && fields.Contains("fa_supplr"))
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.fasset,pname,Orphans");
						HealthCheckerFeedback.LogPhaseMessage ("Checking for orphaned records");
						// The parent's column list is fetched so the join runs only when pname
						// actually has pn_account.
						string[] parentFields = Database.GetAllFieldNames("pname", "fasset");
						if (parentFields.Contains("pn_account"))
						{
							// The left outer join keeps child rows with no matching parent. The
							// condition <> '' excludes empty keys, and it also drops NULL keys,
							// because the comparison is not true for NULL in SQL. A fa_supplr of
							// ABC with no ABC in pname is reported.
							SqlDataReader row = Database.GetDataReader("select child.* from [fasset] child left outer join [pname] parent on child.[fa_supplr] = parent.[pn_account] where parent.[pn_account] is null and (child.[fa_supplr] <> '') ", "fasset", "");
							if (row != null)
							{
								int count = 0;
								while (row.Read())
								{
									// The key in the message goes through ToKeyDisplayText. The
									// first-report flag follows the same count pattern as the
									// duplicate pass, so it is true for rows 1, 100001 and so on.
									HealthCheckerFeedback.LogTableError("fasset", row, "Referential integrity issue. No matching record can be found in 'pname' for foreign key '" + row["fa_supplr"].ToKeyDisplayText() + "'", "id", "Id", count == 0);
									if (++count == 100000)
										count = 0;
								}
								// The reader is closed once every orphan has been reported.
								row.Close();
								row = null;
							}
						}
						// This closes the pname orphan timing entry that was opened at the start
						// of this block.
						HealthCheckerFeedback.LogEndTime("DHC.Table.fasset,pname,Orphans");
					}
					HealthCheckerFeedback.LogEndTime("DHC.Table.fasset,Orphans");
				}
			}
			// This closes the phase opened at the start of the method, on both the table-present
			// and table-missing paths.
			HealthCheckerFeedback.LogPhaseEnd();
		}
	}
}
