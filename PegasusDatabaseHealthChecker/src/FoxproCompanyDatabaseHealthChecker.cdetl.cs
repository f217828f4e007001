/*
 * Validates the cdetl table of a FoxPro company database and reports each problem through
 * HealthCheckerFeedback as a table error or warning. Once the table is found, its column names are
 * read once and drive everything after that. They decide which numeric, date and other columns
 * join the three check lists, and which duplicate and parent-table checks can run. One forward
 * pass over every record tests readability, very old dates, empty required values, numeric ranges
 * and a status code. Separate SQL queries then find repeated id values and rows whose keys match
 * no record in clist or cname. DoCheckRule gates each kind of check, LogPhaseStart and LogPhaseEnd
 * bracket the whole run, and LogStartTime and LogEndTime bracket timed sections by label.
 */
using System;
using System.ComponentModel.Composition;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
	internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
	{
		#region Table
		#region Validates the "cdetl" table...
		/// <summary>
		/// Runs the checks for cdetl in a fixed order: invalid values, then duplicates, then
		/// orphans. A missing table produces only the phase start and end entries.
		/// HealthCheckerFeedback.Result.ProcessCancelled is tested before each record of the value
		/// pass and before each later query starts. It is not tested inside the duplicate and
		/// orphan read loops, so a query that has started is read to its end.
		/// </summary>
		private void ValidateTable_cdetl()
		{
			// LogPhaseEnd at the end of the method closes this phase, and it runs whether or not
			// the table exists. An early return added between the two calls would skip
			// LogPhaseEnd.
			HealthCheckerFeedback.LogPhaseStart($"Table cdetl", "cdetl", "Price Details");
			// Check if table exists
			if (Database.DoesTableExist("cdetl"))
			{
				// The column list is read once and reused for every Contains test and ordinal
				// lookup below. Each check therefore adapts to whichever expected columns this
				// table actually has, and a missing column is left out rather than reported.
				var fieldNames = Database.GetAllFieldNames("cdetl");
				
				// Numeric Fields...
				var numericFields = new System.Collections.Generic.List<string>();
									// Columns collected here are only read as text inside a try
									// block during the value pass, to catch values the provider
									// cannot convert. The list stays empty whenever the
									// BasicNumeric rule is off, because each entry repeats that
									// test. Range checks for these columns come from the switch
									// further down, not from this list.
									if (DoCheckRule(HealthCheckerRuleTypes.BasicNumeric) && fieldNames.Contains("id"))
									numericFields.Add("id");
									if (DoCheckRule(HealthCheckerRuleTypes.BasicNumeric) && fieldNames.Contains("cd_sell"))
									numericFields.Add("cd_sell");
									if (DoCheckRule(HealthCheckerRuleTypes.BasicNumeric) && fieldNames.Contains("cd_ssell"))
									numericFields.Add("cd_ssell");
									if (DoCheckRule(HealthCheckerRuleTypes.BasicNumeric) && fieldNames.Contains("cd_nsell"))
									numericFields.Add("cd_nsell");
									if (DoCheckRule(HealthCheckerRuleTypes.BasicNumeric) && fieldNames.Contains("cd_quan1"))
									numericFields.Add("cd_quan1");
									if (DoCheckRule(HealthCheckerRuleTypes.BasicNumeric) && fieldNames.Contains("cd_quan2"))
									numericFields.Add("cd_quan2");
									if (DoCheckRule(HealthCheckerRuleTypes.BasicNumeric) && fieldNames.Contains("cd_quan3"))
									numericFields.Add("cd_quan3");
									if (DoCheckRule(HealthCheckerRuleTypes.BasicNumeric) && fieldNames.Contains("cd_quan4"))
									numericFields.Add("cd_quan4");
									if (DoCheckRule(HealthCheckerRuleTypes.BasicNumeric) && fieldNames.Contains("cd_quan5"))
									numericFields.Add("cd_quan5");
									if (DoCheckRule(HealthCheckerRuleTypes.BasicNumeric) && fieldNames.Contains("cd_quan6"))
									numericFields.Add("cd_quan6");
									if (DoCheckRule(HealthCheckerRuleTypes.BasicNumeric) && fieldNames.Contains("cd_quan7"))
									numericFields.Add("cd_quan7");
									if (DoCheckRule(HealthCheckerRuleTypes.BasicNumeric) && fieldNames.Contains("cd_quan8"))
									numericFields.Add("cd_quan8");
									if (DoCheckRule(HealthCheckerRuleTypes.BasicNumeric) && fieldNames.Contains("cd_quan9"))
									numericFields.Add("cd_quan9");
									if (DoCheckRule(HealthCheckerRuleTypes.BasicNumeric) && fieldNames.Contains("cd_quan10"))
									numericFields.Add("cd_quan10");
									if (DoCheckRule(HealthCheckerRuleTypes.BasicNumeric) && fieldNames.Contains("cd_sell1"))
									numericFields.Add("cd_sell1");
									if (DoCheckRule(HealthCheckerRuleTypes.BasicNumeric) && fieldNames.Contains("cd_sell2"))
									numericFields.Add("cd_sell2");
									if (DoCheckRule(HealthCheckerRuleTypes.BasicNumeric) && fieldNames.Contains("cd_sell3"))
									numericFields.Add("cd_sell3");
									if (DoCheckRule(HealthCheckerRuleTypes.BasicNumeric) && fieldNames.Contains("cd_sell4"))
									numericFields.Add("cd_sell4");
									if (DoCheckRule(HealthCheckerRuleTypes.BasicNumeric) && fieldNames.Contains("cd_sell5"))
									numericFields.Add("cd_sell5");
									if (DoCheckRule(HealthCheckerRuleTypes.BasicNumeric) && fieldNames.Contains("cd_sell6"))
									numericFields.Add("cd_sell6");
									if (DoCheckRule(HealthCheckerRuleTypes.BasicNumeric) && fieldNames.Contains("cd_sell7"))
									numericFields.Add("cd_sell7");
									if (DoCheckRule(HealthCheckerRuleTypes.BasicNumeric) && fieldNames.Contains("cd_sell8"))
									numericFields.Add("cd_sell8");
									if (DoCheckRule(HealthCheckerRuleTypes.BasicNumeric) && fieldNames.Contains("cd_sell9"))
									numericFields.Add("cd_sell9");
									if (DoCheckRule(HealthCheckerRuleTypes.BasicNumeric) && fieldNames.Contains("cd_sell10"))
									numericFields.Add("cd_sell10");
									if (DoCheckRule(HealthCheckerRuleTypes.BasicNumeric) && fieldNames.Contains("cd_ssell1"))
									numericFields.Add("cd_ssell1");
									if (DoCheckRule(HealthCheckerRuleTypes.BasicNumeric) && fieldNames.Contains("cd_ssell2"))
									numericFields.Add("cd_ssell2");
									if (DoCheckRule(HealthCheckerRuleTypes.BasicNumeric) && fieldNames.Contains("cd_ssell3"))
									numericFields.Add("cd_ssell3");
									if (DoCheckRule(HealthCheckerRuleTypes.BasicNumeric) && fieldNames.Contains("cd_ssell4"))
									numericFields.Add("cd_ssell4");
									if (DoCheckRule(HealthCheckerRuleTypes.BasicNumeric) && fieldNames.Contains("cd_ssell5"))
									numericFields.Add("cd_ssell5");
									if (DoCheckRule(HealthCheckerRuleTypes.BasicNumeric) && fieldNames.Contains("cd_ssell6"))
									numericFields.Add("cd_ssell6");
									if (DoCheckRule(HealthCheckerRuleTypes.BasicNumeric) && fieldNames.Contains("cd_ssell7"))
									numericFields.Add("cd_ssell7");
									if (DoCheckRule(HealthCheckerRuleTypes.BasicNumeric) && fieldNames.Contains("cd_ssell8"))
									numericFields.Add("cd_ssell8");
									if (DoCheckRule(HealthCheckerRuleTypes.BasicNumeric) && fieldNames.Contains("cd_ssell9"))
									numericFields.Add("cd_ssell9");
									if (DoCheckRule(HealthCheckerRuleTypes.BasicNumeric) && fieldNames.Contains("cd_ssell10"))
									numericFields.Add("cd_ssell10");
									if (DoCheckRule(HealthCheckerRuleTypes.BasicNumeric) && fieldNames.Contains("cd_nsell1"))
									numericFields.Add("cd_nsell1");
									if (DoCheckRule(HealthCheckerRuleTypes.BasicNumeric) && fieldNames.Contains("cd_nsell2"))
									numericFields.Add("cd_nsell2");
									if (DoCheckRule(HealthCheckerRuleTypes.BasicNumeric) && fieldNames.Contains("cd_nsell3"))
									numericFields.Add("cd_nsell3");
									if (DoCheckRule(HealthCheckerRuleTypes.BasicNumeric) && fieldNames.Contains("cd_nsell4"))
									numericFields.Add("cd_nsell4");
									if (DoCheckRule(HealthCheckerRuleTypes.BasicNumeric) && fieldNames.Contains("cd_nsell5"))
									numericFields.Add("cd_nsell5");
									if (DoCheckRule(HealthCheckerRuleTypes.BasicNumeric) && fieldNames.Contains("cd_nsell6"))
									numericFields.Add("cd_nsell6");
									if (DoCheckRule(HealthCheckerRuleTypes.BasicNumeric) && fieldNames.Contains("cd_nsell7"))
									numericFields.Add("cd_nsell7");
									if (DoCheckRule(HealthCheckerRuleTypes.BasicNumeric) && fieldNames.Contains("cd_nsell8"))
									numericFields.Add("cd_nsell8");
									if (DoCheckRule(HealthCheckerRuleTypes.BasicNumeric) && fieldNames.Contains("cd_nsell9"))
									numericFields.Add("cd_nsell9");
									if (DoCheckRule(HealthCheckerRuleTypes.BasicNumeric) && fieldNames.Contains("cd_nsell10"))
									numericFields.Add("cd_nsell10");
									// Adding a column to this list gives it the readability test
									// only. A range check also needs an entry in fieldsToCheck and
									// a matching case in the switch.
									if (DoCheckRule(HealthCheckerRuleTypes.BasicNumeric) && fieldNames.Contains("cd_fundec"))
									numericFields.Add("cd_fundec");
												
				// Date Fields...
				var dateFields = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, string>>();
					// Date entries store the reader ordinal rather than the name: the position
					// from GetArrayIndex plus one, because the value query puts its recno column
					// first. For example, if datecreated is the third name (index 2), its value is
					// read at ordinal 3. This relies on the reader returning the table's columns
					// in the same order as GetAllFieldNames, and fieldsToCheck uses the same
					// offset.
					if (DoCheckRule(HealthCheckerRuleTypes.BasicDate) && fieldNames.Contains("datecreated"))
						dateFields.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated")+1, "datecreated"));
					if (DoCheckRule(HealthCheckerRuleTypes.BasicDate) && fieldNames.Contains("datemodified"))
						dateFields.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified")+1, "datemodified"));
					if (DoCheckRule(HealthCheckerRuleTypes.BasicDate) && fieldNames.Contains("cd_sdate1"))
						dateFields.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("cd_sdate1")+1, "cd_sdate1"));
					if (DoCheckRule(HealthCheckerRuleTypes.BasicDate) && fieldNames.Contains("cd_sdate2"))
						dateFields.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("cd_sdate2")+1, "cd_sdate2"));
					if (DoCheckRule(HealthCheckerRuleTypes.BasicDate) && fieldNames.Contains("cd_ndate"))
						dateFields.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("cd_ndate")+1, "cd_ndate"));
					// These six columns are the only ones given the pre-1899 age test. A date
					// column left out of this list is never checked for age, though datecreated
					// and datemodified still get the empty test through fieldsToCheck.
					if (DoCheckRule(HealthCheckerRuleTypes.BasicDate) && fieldNames.Contains("cd_date"))
						dateFields.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("cd_date")+1, "cd_date"));
								
				// Other fields to check...
				var fieldsToCheck = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, string>>();
					// Unlike the two lists above, these entries are added whenever the column
					// exists, with no rule test here. The rule for each check (NotEmpty,
					// NumericFieldUnderflow, NumericFieldOverflow or StandardLookup) is tested per
					// record inside the switch. A column added here without a matching case would
					// be read past with no check.
					if (fieldNames.Contains("id"))
						fieldsToCheck.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("id")+1, "id"));
					if (fieldNames.Contains("datecreated"))
						fieldsToCheck.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated")+1, "datecreated"));
					if (fieldNames.Contains("datemodified"))
						fieldsToCheck.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified")+1, "datemodified"));
					// state is also read directly by name for the inProgress test, so that test
					// does not depend on this entry.
					if (fieldNames.Contains("state"))
						fieldsToCheck.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("state")+1, "state"));
					if (fieldNames.Contains("cd_code"))
						fieldsToCheck.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("cd_code")+1, "cd_code"));
					if (fieldNames.Contains("cd_ref"))
						fieldsToCheck.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("cd_ref")+1, "cd_ref"));
					if (fieldNames.Contains("cd_desc"))
						fieldsToCheck.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("cd_desc")+1, "cd_desc"));
					if (fieldNames.Contains("cd_sell"))
						fieldsToCheck.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("cd_sell")+1, "cd_sell"));
					if (fieldNames.Contains("cd_ssell"))
						fieldsToCheck.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("cd_ssell")+1, "cd_ssell"));
					if (fieldNames.Contains("cd_nsell"))
						fieldsToCheck.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("cd_nsell")+1, "cd_nsell"));
					if (fieldNames.Contains("cd_quan1"))
						fieldsToCheck.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("cd_quan1")+1, "cd_quan1"));
					if (fieldNames.Contains("cd_quan2"))
						fieldsToCheck.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("cd_quan2")+1, "cd_quan2"));
					if (fieldNames.Contains("cd_quan3"))
						fieldsToCheck.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("cd_quan3")+1, "cd_quan3"));
					if (fieldNames.Contains("cd_quan4"))
						fieldsToCheck.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("cd_quan4")+1, "cd_quan4"));
					if (fieldNames.Contains("cd_quan5"))
						fieldsToCheck.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("cd_quan5")+1, "cd_quan5"));
					if (fieldNames.Contains("cd_quan6"))
						fieldsToCheck.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("cd_quan6")+1, "cd_quan6"));
					if (fieldNames.Contains("cd_quan7"))
						fieldsToCheck.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("cd_quan7")+1, "cd_quan7"));
					if (fieldNames.Contains("cd_quan8"))
						fieldsToCheck.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("cd_quan8")+1, "cd_quan8"));
					if (fieldNames.Contains("cd_quan9"))
						fieldsToCheck.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("cd_quan9")+1, "cd_quan9"));
					if (fieldNames.Contains("cd_quan10"))
						fieldsToCheck.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("cd_quan10")+1, "cd_quan10"));
					if (fieldNames.Contains("cd_sell1"))
						fieldsToCheck.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("cd_sell1")+1, "cd_sell1"));
					if (fieldNames.Contains("cd_sell2"))
						fieldsToCheck.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("cd_sell2")+1, "cd_sell2"));
					if (fieldNames.Contains("cd_sell3"))
						fieldsToCheck.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("cd_sell3")+1, "cd_sell3"));
					if (fieldNames.Contains("cd_sell4"))
						fieldsToCheck.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("cd_sell4")+1, "cd_sell4"));
					if (fieldNames.Contains("cd_sell5"))
						fieldsToCheck.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("cd_sell5")+1, "cd_sell5"));
					if (fieldNames.Contains("cd_sell6"))
						fieldsToCheck.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("cd_sell6")+1, "cd_sell6"));
					if (fieldNames.Contains("cd_sell7"))
						fieldsToCheck.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("cd_sell7")+1, "cd_sell7"));
					if (fieldNames.Contains("cd_sell8"))
						fieldsToCheck.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("cd_sell8")+1, "cd_sell8"));
					if (fieldNames.Contains("cd_sell9"))
						fieldsToCheck.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("cd_sell9")+1, "cd_sell9"));
					if (fieldNames.Contains("cd_sell10"))
						fieldsToCheck.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("cd_sell10")+1, "cd_sell10"));
					if (fieldNames.Contains("cd_ssell1"))
						fieldsToCheck.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("cd_ssell1")+1, "cd_ssell1"));
					if (fieldNames.Contains("cd_ssell2"))
						fieldsToCheck.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("cd_ssell2")+1, "cd_ssell2"));
					if (fieldNames.Contains("cd_ssell3"))
						fieldsToCheck.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("cd_ssell3")+1, "cd_ssell3"));
					if (fieldNames.Contains("cd_ssell4"))
						fieldsToCheck.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("cd_ssell4")+1, "cd_ssell4"));
					if (fieldNames.Contains("cd_ssell5"))
						fieldsToCheck.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("cd_ssell5")+1, "cd_ssell5"));
					if (fieldNames.Contains("cd_ssell6"))
						fieldsToCheck.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("cd_ssell6")+1, "cd_ssell6"));
					if (fieldNames.Contains("cd_ssell7"))
						fieldsToCheck.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("cd_ssell7")+1, "cd_ssell7"));
					if (fieldNames.Contains("cd_ssell8"))
						fieldsToCheck.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("cd_ssell8")+1, "cd_ssell8"));
					if (fieldNames.Contains("cd_ssell9"))
						fieldsToCheck.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("cd_ssell9")+1, "cd_ssell9"));
					if (fieldNames.Contains("cd_ssell10"))
						fieldsToCheck.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("cd_ssell10")+1, "cd_ssell10"));
					if (fieldNames.Contains("cd_nsell1"))
						fieldsToCheck.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("cd_nsell1")+1, "cd_nsell1"));
					if (fieldNames.Contains("cd_nsell2"))
						fieldsToCheck.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("cd_nsell2")+1, "cd_nsell2"));
					if (fieldNames.Contains("cd_nsell3"))
						fieldsToCheck.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("cd_nsell3")+1, "cd_nsell3"));
					if (fieldNames.Contains("cd_nsell4"))
						fieldsToCheck.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("cd_nsell4")+1, "cd_nsell4"));
					if (fieldNames.Contains("cd_nsell5"))
						fieldsToCheck.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("cd_nsell5")+1, "cd_nsell5"));
					if (fieldNames.Contains("cd_nsell6"))
						fieldsToCheck.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("cd_nsell6")+1, "cd_nsell6"));
					if (fieldNames.Contains("cd_nsell7"))
						fieldsToCheck.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("cd_nsell7")+1, "cd_nsell7"));
					if (fieldNames.Contains("cd_nsell8"))
						fieldsToCheck.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("cd_nsell8")+1, "cd_nsell8"));
					if (fieldNames.Contains("cd_nsell9"))
						fieldsToCheck.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("cd_nsell9")+1, "cd_nsell9"));
					if (fieldNames.Contains("cd_nsell10"))
						fieldsToCheck.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("cd_nsell10")+1, "cd_nsell10"));
					// cd_status is the only lookup column. Its allowed codes are written in its
					// switch case, not here.
					if (fieldNames.Contains("cd_status"))
						fieldsToCheck.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("cd_status")+1, "cd_status"));
					if (fieldNames.Contains("cd_fundec"))
						fieldsToCheck.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("cd_fundec")+1, "cd_fundec"));
								
				// The whole value pass, including its timing label, is skipped when none of the
				// three lists has an entry, for example when the table has none of the expected
				// columns.
				if ((numericFields.Count > 0)||(dateFields.Count > 0)||(fieldsToCheck.Count > 0))
				{
					// Checking numeric types
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
					// The same label string is passed to LogEndTime after the reader block, and
					// the two calls bracket this pass. Both strings must change together.
					HealthCheckerFeedback.LogStartTime("DHC.Table.cdetl,Summary,Invalid values");
					// RecNo() adds the FoxPro record number as column recno ahead of every table
					// column, which the +1 on every stored ordinal accounts for. The using block
					// ends the reader's lifetime even if a check throws part way through.
					using (OleDbDataReader oleReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM cdetl", "cdetl"))
					{
						// A null reader skips the record loop without logging anything, but the
						// end time after the block is still recorded.
						if (oleReader != null)
						{
						// Counts numeric field reads, not records, across the whole pass. It
						// drives only the progress message below.
						var recordNumber = 0;
						// Passed as the last argument of most LogTableError and LogTableWarning
						// calls in the pass. It starts true and is set false after the first
						// problem reported with it, and nothing in the loop sets it back, so it is
						// true only for the first such report of the whole pass. The date checks
						// pass true directly instead.
						bool identifierAvailable = true;
						// Incremented before its message is built, so the first progress message
						// reads batch 1.
						int batchNumber = 0;
						// Holds the last numeric value read as text. Converting through the
						// indexer and ToString is what makes the provider surface values it cannot
						// read.
						string currentValue = string.Empty;
						// Cancellation is tested before each Read. A cancelled run stops between
						// records and still closes the reader and records the end time.
						while (!HealthCheckerFeedback.Result.ProcessCancelled && oleReader.Read())
						{
							// Validate the data...
							var badFields = new System.Collections.Generic.List<string>();
							// badFields is rebuilt for every record, so a read failure in one
							// record does not suppress checks on the same column in later records.
							foreach (var fieldName in numericFields)
							{
								/* Wrap unreadable database values that are missed by the OLE reader */
								/* We need to remember the list of wrong fields for the outer check loop for it to pick up the error */
								try { currentValue = oleReader[fieldName].ToString(); }
								catch (System.InvalidOperationException getEx)
								{
									// Matches the provider's error text by its opening words. This
									// message gets the too-large explanation; any other
									// InvalidOperationException is reported with its own message.
									// Both branches add the column to badFields.
									if (getEx.Message.StartsWith("The provider could not determine the Decimal value"))
										HealthCheckerFeedback.LogTableError("cdetl", oleReader, $"Cannot read value from 'cdetl.{fieldName}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", identifierAvailable);
									else
										HealthCheckerFeedback.LogTableError("cdetl", oleReader, $"Cannot read value from 'cdetl.{fieldName}'. Reason: {getEx.Message}.", "id", "Id", identifierAvailable);

									// Only this catch records the column in badFields, which makes
									// the switch below skip that column for the current record
									// instead of reading the same unreadable value again.
									badFields.Add(fieldName);
									identifierAvailable = false;
								}
								catch (Exception ex)
								{
									// Any other read failure is logged with the exception's own
									// message. The column is not added to badFields, so its switch
									// case still runs for this record.
									HealthCheckerFeedback.LogTableError("cdetl", oleReader, $"Cannot read value from 'cdetl.{fieldName}'. Reason: {ex.Message}.", "id", "Id", identifierAvailable);
									identifierAvailable = false;
								}
								// With four numeric columns this fires every 25,000 records (4 ×
								// 25,000 = 100,000 reads), and the counter then restarts at zero.
								// With no numeric columns it never fires.
								if (++recordNumber == 100000)
								{
									HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {++batchNumber}");
									recordNumber = 0;
								}
							}
							// Lets check for really old dates: Anything before 1899 is very suspect as PP3 really only started around 1998...
							foreach (var n in dateFields)
							{
								// The null test comes first because GetDateTime throws on a null
								// value. Dates before 1 January 1899 are flagged: 14/03/1700 gets
								// an error, 14/03/1850 gets a warning, and 01/01/1899 itself
								// passes. badFields does not affect this loop.
								if (!oleReader.IsDBNull(n.Key) && oleReader.GetDateTime(n.Key) < new DateTime(1899, 1, 1))
								{
									// If year is before 1753 then this field will explode Pegasus...
									var date = oleReader.GetDateTime(n.Key);
									// Years 1753 to 1898 only raise a warning. Earlier years are
									// errors whose message names 01/01/1753 as the earliest
									// allowed date.
									if (date.Year < 1753)
									    HealthCheckerFeedback.LogTableError("cdetl", oleReader, $"Invalid date '{date:dd/MM/yyyy}' in field '{n.Value}'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
									else
									    HealthCheckerFeedback.LogTableWarning("cdetl", oleReader, $"Suspect date '{date:dd/MM/yyyy}' in field '{n.Value}'. Very old date encountered.", "id", "Unique ID", true);
								}
							}
								
							// Validate other fields for empty when they should have data
							bool inProgress = fieldNames.Contains("state") && oleReader["state"].ToString() == "2";
							// inProgress, set just above, is true only when the table has a state
							// column whose value converts to the text "2". It turns NotEmpty
							// failures from errors into warnings but has no effect on range or
							// lookup findings.
							foreach (var n in fieldsToCheck)
							{
								// If the field has failed critical criteria then do not run the rest of the checks...
								if (badFields.Contains(n.Value)) continue;
								// Each case re-tests its own rule with DoCheckRule, so turning a
								// rule off disables those checks per record without changing the
								// lists.
								switch(n.Value)
								{
									case "id":
										// In this condition && binds tighter than ||. A null id is
										// therefore always reported, while an id of zero is
										// reported only when IsPreMigrationHealthCheck is false.
										if (DoCheckRule(HealthCheckerRuleTypes.NotEmpty))
											if (oleReader.IsDBNull(n.Key) || oleReader.GetDecimalSafe(n.Key) == 0 && !IsPreMigrationHealthCheck)
											{
												if (inProgress)
													HealthCheckerFeedback.LogTableWarning("cdetl", oleReader, $"Field 'cdetl.{n.Value}' value is empty but should have a value", "id", "Id", identifierAvailable);
												else
													HealthCheckerFeedback.LogTableError("cdetl", oleReader, $"Field 'cdetl.{n.Value}' value is empty but should have a value", "id", "Id", identifierAvailable);
												identifierAvailable = false;
											}
										break;
									case "datecreated":
										// A date equal to VariantBlankDate counts as empty, just
										// like a null. Any other date passes this test and is left
										// to the age check above.
										if (DoCheckRule(HealthCheckerRuleTypes.NotEmpty))
											if (oleReader.IsDBNull(n.Key) || oleReader.GetDateTime(n.Key) == VariantBlankDate)
											{
												if (inProgress)
													HealthCheckerFeedback.LogTableWarning("cdetl", oleReader, $"Field 'cdetl.{n.Value}' value is empty but should have a value", "id", "Id", identifierAvailable);
												else
													HealthCheckerFeedback.LogTableError("cdetl", oleReader, $"Field 'cdetl.{n.Value}' value is empty but should have a value", "id", "Id", identifierAvailable);
												identifierAvailable = false;
											}
										break;
									case "datemodified":
										if (DoCheckRule(HealthCheckerRuleTypes.NotEmpty))
											if (oleReader.IsDBNull(n.Key) || oleReader.GetDateTime(n.Key) == VariantBlankDate)
											{
												if (inProgress)
													HealthCheckerFeedback.LogTableWarning("cdetl", oleReader, $"Field 'cdetl.{n.Value}' value is empty but should have a value", "id", "Id", identifierAvailable);
												else
													HealthCheckerFeedback.LogTableError("cdetl", oleReader, $"Field 'cdetl.{n.Value}' value is empty but should have a value", "id", "Id", identifierAvailable);
												identifierAvailable = false;
											}
										break;
									case "state":
										// state is read as a 16-bit number, and null or zero
										// counts as empty. A state of 0 is always logged as an
										// error, never a warning, because inProgress needs the
										// value 2.
										if (DoCheckRule(HealthCheckerRuleTypes.NotEmpty))
											if (oleReader.IsDBNull(n.Key) || oleReader.GetInt16Safe(n.Key) == 0)
											{
												if (inProgress)
													HealthCheckerFeedback.LogTableWarning("cdetl", oleReader, $"Field 'cdetl.{n.Value}' value is empty but should have a value", "id", "Id", identifierAvailable);
												else
													HealthCheckerFeedback.LogTableError("cdetl", oleReader, $"Field 'cdetl.{n.Value}' value is empty but should have a value", "id", "Id", identifierAvailable);
												identifierAvailable = false;
											}
										break;
									case "cd_code":
										// The three text columns count as empty when null or when
										// GetStringSafe returns an empty string. Whether padding
										// spaces count as content is decided inside that helper.
										if (DoCheckRule(HealthCheckerRuleTypes.NotEmpty))
											if (oleReader.IsDBNull(n.Key) || oleReader.GetStringSafe(n.Key) == "")
											{
												if (inProgress)
													HealthCheckerFeedback.LogTableWarning("cdetl", oleReader, $"Field 'cdetl.{n.Value}' value is empty but should have a value", "id", "Id", identifierAvailable);
												else
													HealthCheckerFeedback.LogTableError("cdetl", oleReader, $"Field 'cdetl.{n.Value}' value is empty but should have a value", "id", "Id", identifierAvailable);
												identifierAvailable = false;
											}
										break;
									case "cd_ref":
										if (DoCheckRule(HealthCheckerRuleTypes.NotEmpty))
											if (oleReader.IsDBNull(n.Key) || oleReader.GetStringSafe(n.Key) == "")
											{
												if (inProgress)
													HealthCheckerFeedback.LogTableWarning("cdetl", oleReader, $"Field 'cdetl.{n.Value}' value is empty but should have a value", "id", "Id", identifierAvailable);
												else
													HealthCheckerFeedback.LogTableError("cdetl", oleReader, $"Field 'cdetl.{n.Value}' value is empty but should have a value", "id", "Id", identifierAvailable);
												identifierAvailable = false;
											}
										break;
									case "cd_desc":
										if (DoCheckRule(HealthCheckerRuleTypes.NotEmpty))
											if (oleReader.IsDBNull(n.Key) || oleReader.GetStringSafe(n.Key) == "")
											{
												if (inProgress)
													HealthCheckerFeedback.LogTableWarning("cdetl", oleReader, $"Field 'cdetl.{n.Value}' value is empty but should have a value", "id", "Id", identifierAvailable);
												else
													HealthCheckerFeedback.LogTableError("cdetl", oleReader, $"Field 'cdetl.{n.Value}' value is empty but should have a value", "id", "Id", identifierAvailable);
												identifierAvailable = false;
											}
										break;
									// Each bound check skips nulls and reads its own copy of the
									// value, and zero values are never reported whatever the
									// bounds. For cd_sell the allowed range is -99999999 to
									// 999999999, so -100000000 and 1000000000 are both errors. The
									// lower bound has one digit fewer than the upper.
									case "cd_sell":
										if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldUnderflow))
										{
											if (!oleReader.IsDBNull(n.Key))
											{
												var actualValue = oleReader.GetDecimalSafe(n.Key);
												var minValue = new Decimal(-99999999);
												// withhold error reporting where value is zero it's a bug in FoxPro where we write out zeros...
												if ((actualValue != 0) && (oleReader.FieldValueIsLess(n.Key, minValue)))
												{
													// The bound in the message is typed as literal text,
													// separate from minValue, so the two must be kept in
													// step when a limit changes.
													HealthCheckerFeedback.LogTableError("cdetl", oleReader, $"Field 'cdetl.{n.Value}' value '{actualValue}' is less than the allowed minimum value '-99999999' that should be stored in the database field", "id", "Id", identifierAvailable);
													identifierAvailable = false;
												}
											}
										}
										// Underflow and overflow are separate rule tests, so with
										// both rules on the value is read twice. At most one of
										// them can fire, since no value is both below the minimum
										// and above the maximum.
										if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldOverflow))
										{
											if (!oleReader.IsDBNull(n.Key))
											{
												var actualValue = oleReader.GetDecimalSafe(n.Key);
												var maxValue = new Decimal(999999999);
												// withhold error reporting where value is zero it's a bug in FoxPro where we write out zeros...
												if ((actualValue != 0) && (oleReader.FieldValueIsGreater(n.Key, maxValue)))
												{
													HealthCheckerFeedback.LogTableError("cdetl", oleReader, $"Field 'cdetl.{n.Value}' value '{actualValue}' is greater than the allowed maximum value '999999999' that should be stored in the database field", "id", "Id", identifierAvailable);
													identifierAvailable = false;
												}
											}
										}
										break;
									// cd_ssell uses exactly the same bounds, zero exemption and
									// messages as cd_sell.
									case "cd_ssell":
										if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldUnderflow))
										{
											if (!oleReader.IsDBNull(n.Key))
											{
												var actualValue = oleReader.GetDecimalSafe(n.Key);
												var minValue = new Decimal(-99999999);
												// withhold error reporting where value is zero it's a bug in FoxPro where we write out zeros...
												if ((actualValue != 0) && (oleReader.FieldValueIsLess(n.Key, minValue)))
												{
													HealthCheckerFeedback.LogTableError("cdetl", oleReader, $"Field 'cdetl.{n.Value}' value '{actualValue}' is less than the allowed minimum value '-99999999' that should be stored in the database field", "id", "Id", identifierAvailable);
													identifierAvailable = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldOverflow))
										{
											if (!oleReader.IsDBNull(n.Key))
											{
												var actualValue = oleReader.GetDecimalSafe(n.Key);
												var maxValue = new Decimal(999999999);
												// withhold error reporting where value is zero it's a bug in FoxPro where we write out zeros...
												if ((actualValue != 0) && (oleReader.FieldValueIsGreater(n.Key, maxValue)))
												{
													HealthCheckerFeedback.LogTableError("cdetl", oleReader, $"Field 'cdetl.{n.Value}' value '{actualValue}' is greater than the allowed maximum value '999999999' that should be stored in the database field", "id", "Id", identifierAvailable);
													identifierAvailable = false;
												}
											}
										}
										break;
									// cd_nsell repeats the cd_sell bounds as well. A change to one
									// of these three cases would normally be made to all three.
									case "cd_nsell":
										if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldUnderflow))
										{
											if (!oleReader.IsDBNull(n.Key))
											{
												var actualValue = oleReader.GetDecimalSafe(n.Key);
												var minValue = new Decimal(-99999999);
												// withhold error reporting where value is zero it's a bug in FoxPro where we write out zeros...
												if ((actualValue != 0) && (oleReader.FieldValueIsLess(n.Key, minValue)))
												{
													HealthCheckerFeedback.LogTableError("cdetl", oleReader, $"Field 'cdetl.{n.Value}' value '{actualValue}' is less than the allowed minimum value '-99999999' that should be stored in the database field", "id", "Id", identifierAvailable);
													identifierAvailable = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldOverflow))
										{
											if (!oleReader.IsDBNull(n.Key))
											{
												var actualValue = oleReader.GetDecimalSafe(n.Key);
												var maxValue = new Decimal(999999999);
												// withhold error reporting where value is zero it's a bug in FoxPro where we write out zeros...
												if ((actualValue != 0) && (oleReader.FieldValueIsGreater(n.Key, maxValue)))
												{
													HealthCheckerFeedback.LogTableError("cdetl", oleReader, $"Field 'cdetl.{n.Value}' value '{actualValue}' is greater than the allowed maximum value '999999999' that should be stored in the database field", "id", "Id", identifierAvailable);
													identifierAvailable = false;
												}
											}
										}
										break;
									// All ten quantity columns share one range, -99999 to 999999.
									// For example, 1000000 is reported as over the maximum while
									// 999999 passes, and -100000 is reported as under the minimum.
									case "cd_quan1":
									case "cd_quan2":
									case "cd_quan3":
									case "cd_quan4":
									case "cd_quan5":
									case "cd_quan6":
									case "cd_quan7":
									case "cd_quan8":
									case "cd_quan9":
									case "cd_quan10":
										if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldUnderflow))
										{
											if (!oleReader.IsDBNull(n.Key))
											{
												// GetDecimalSafe supplies the value used for the
												// zero test and the message. FieldValueIsLess does
												// the bound comparison from the ordinal itself.
												var actualValue = oleReader.GetDecimalSafe(n.Key);
												var minValue = new Decimal(-99999);
												// withhold error reporting where value is zero it's a bug in FoxPro where we write out zeros...
												if ((actualValue != 0) && (oleReader.FieldValueIsLess(n.Key, minValue)))
												{
													HealthCheckerFeedback.LogTableError("cdetl", oleReader, $"Field 'cdetl.{n.Value}' value '{actualValue}' is less than the allowed minimum value '-99999' that should be stored in the database field", "id", "Id", identifierAvailable);
													identifierAvailable = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldOverflow))
										{
											if (!oleReader.IsDBNull(n.Key))
											{
												var actualValue = oleReader.GetDecimalSafe(n.Key);
												var maxValue = new Decimal(999999);
												// withhold error reporting where value is zero it's a bug in FoxPro where we write out zeros...
												if ((actualValue != 0) && (oleReader.FieldValueIsGreater(n.Key, maxValue)))
												{
													HealthCheckerFeedback.LogTableError("cdetl", oleReader, $"Field 'cdetl.{n.Value}' value '{actualValue}' is greater than the allowed maximum value '999999' that should be stored in the database field", "id", "Id", identifierAvailable);
													identifierAvailable = false;
												}
											}
										}
										break;
									// The thirty tiered price columns share the widest range,
									// -999999999 to 9999999999.
									case "cd_sell1":
									case "cd_sell2":
									case "cd_sell3":
									case "cd_sell4":
									case "cd_sell5":
									case "cd_sell6":
									case "cd_sell7":
									case "cd_sell8":
									case "cd_sell9":
									case "cd_sell10":
									case "cd_ssell1":
									case "cd_ssell2":
									case "cd_ssell3":
									case "cd_ssell4":
									case "cd_ssell5":
									case "cd_ssell6":
									case "cd_ssell7":
									case "cd_ssell8":
									case "cd_ssell9":
									case "cd_ssell10":
									case "cd_nsell1":
									case "cd_nsell2":
									case "cd_nsell3":
									case "cd_nsell4":
									case "cd_nsell5":
									case "cd_nsell6":
									case "cd_nsell7":
									case "cd_nsell8":
									case "cd_nsell9":
									case "cd_nsell10":
										if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldUnderflow))
										{
											if (!oleReader.IsDBNull(n.Key))
											{
												var actualValue = oleReader.GetDecimalSafe(n.Key);
												var minValue = new Decimal(-999999999);
												// withhold error reporting where value is zero it's a bug in FoxPro where we write out zeros...
												if ((actualValue != 0) && (oleReader.FieldValueIsLess(n.Key, minValue)))
												{
													HealthCheckerFeedback.LogTableError("cdetl", oleReader, $"Field 'cdetl.{n.Value}' value '{actualValue}' is less than the allowed minimum value '-999999999' that should be stored in the database field", "id", "Id", identifierAvailable);
													identifierAvailable = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldOverflow))
										{
											if (!oleReader.IsDBNull(n.Key))
											{
												var actualValue = oleReader.GetDecimalSafe(n.Key);
												// 9999999999 is beyond the int range, so the literal
												// is typed as long and the decimal is built from
												// that long.
												var maxValue = new Decimal(9999999999);
												// withhold error reporting where value is zero it's a bug in FoxPro where we write out zeros...
												if ((actualValue != 0) && (oleReader.FieldValueIsGreater(n.Key, maxValue)))
												{
													HealthCheckerFeedback.LogTableError("cdetl", oleReader, $"Field 'cdetl.{n.Value}' value '{actualValue}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", "id", "Id", identifierAvailable);
													identifierAvailable = false;
												}
											}
										}
										break;
									// Codes are compared exactly and case-sensitively. Anything
									// other than empty, A, E or I, such as a lowercase a, raises
									// only a warning, not an error.
									case "cd_status":
										if (DoCheckRule(HealthCheckerRuleTypes.StandardLookup))
											if (!oleReader.IsDBNull(n.Key))
											{
												var currentKey = oleReader.GetStringSafe(n.Key);
												if ((currentKey != "")&&(currentKey != "A")&&(currentKey != "E")&&(currentKey != "I"))
												{
													// The recognized list in this message repeats the
													// comparisons above and must be updated with them.
													// ToKeyDisplayText formats the stored code for
													// display.
													HealthCheckerFeedback.LogTableWarning("cdetl", oleReader, $"Unrecognized code '{currentKey.ToKeyDisplayText()}' in field 'cdetl.{n.Value}'. Recognized codes are '[Empty], A, E, I'", "id", "Id", identifierAvailable);
													identifierAvailable = false;
												}
											}
										break;
									// With a lower bound of 0 the zero exemption changes nothing
									// for underflow, since zero is not below zero, so any negative
									// value is an error. Above, values over 9, such as 10, are
									// errors.
									case "cd_fundec":
										if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldUnderflow))
										{
											if (!oleReader.IsDBNull(n.Key))
											{
												var actualValue = oleReader.GetDecimalSafe(n.Key);
												var minValue = new Decimal(0);
												// withhold error reporting where value is zero it's a bug in FoxPro where we write out zeros...
												if ((actualValue != 0) && (oleReader.FieldValueIsLess(n.Key, minValue)))
												{
													HealthCheckerFeedback.LogTableError("cdetl", oleReader, $"Field 'cdetl.{n.Value}' value '{actualValue}' is less than the allowed minimum value '0' that should be stored in the database field", "id", "Id", identifierAvailable);
													identifierAvailable = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldOverflow))
										{
											if (!oleReader.IsDBNull(n.Key))
											{
												var actualValue = oleReader.GetDecimalSafe(n.Key);
												var maxValue = new Decimal(9);
												// withhold error reporting where value is zero it's a bug in FoxPro where we write out zeros...
												if ((actualValue != 0) && (oleReader.FieldValueIsGreater(n.Key, maxValue)))
												{
													HealthCheckerFeedback.LogTableError("cdetl", oleReader, $"Field 'cdetl.{n.Value}' value '{actualValue}' is greater than the allowed maximum value '9' that should be stored in the database field", "id", "Id", identifierAvailable);
													identifierAvailable = false;
												}
											}
										}
										break;
								}
							}
						}
						// Runs once the loop ends, whether it reached the last record or stopped
						// for cancellation. The using block then disposes the reader on exit.
						oleReader.Close();
						oleReader.Dispose();
						}
					}
					// Recorded even when the reader was null or the pass was cancelled.
					HealthCheckerFeedback.LogEndTime("DHC.Table.cdetl,Summary,Invalid values");
				}
				
				// The duplicate timing label is logged whenever this rule is on, even when the
				// query is then skipped for cancellation, a pre-migration run or a missing id
				// column.
				if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
				{
					// Checking for duplicates
					HealthCheckerFeedback.LogStartTime("DHC.Table.cdetl,Summary,Duplicates");
					if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
					{
						HealthCheckerFeedback.LogPhaseMessage($"Checking for duplicates");
						// Returns one row per id value that occurs more than once, not one per
						// record. An id found in three records yields a single error.
						using (OleDbDataReader dupReader = Database.GetDataReader("SELECT id, count(*) FROM cdetl GROUP BY id HAVING count(*) > 1", "cdetl"))
						{
							if (dupReader != null)
							{
								var recordNumber = 0;
								while (dupReader.Read())
								{
									// The last argument is true for the first row and again after
									// every 100,000 rows, for example rows 1 and 100,001, because
									// recordNumber wraps back to zero.
									HealthCheckerFeedback.LogTableError("cdetl", dupReader, $"Duplicate values '{dupReader.GetExpression("id")}' found in 'id'. This should be unique.", "id", "Id", recordNumber == 0);
									if (++recordNumber == 100000)
										recordNumber = 0;
								}
								dupReader.Close();
								dupReader.Dispose();
							}
						}
					}
					
					HealthCheckerFeedback.LogEndTime("DHC.Table.cdetl,Summary,Duplicates");
				}
				
				// The two parent checks below are independent. Each needs its own key columns in
				// cdetl and in the parent table, and each is skipped once processing has been
				// cancelled.
				if (DoCheckRule(HealthCheckerRuleTypes.OrphanedRecord))
				{
					// Checking for orphaned records
					// Check for matching table clist
					if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("cd_code") && fieldNames.Contains("cd_curr"))
					{
						// This timing label is logged only when cdetl has both cd_code and
						// cd_curr.
						HealthCheckerFeedback.LogStartTime("DHC.Table.cdetl,clist,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
						string[] foreignTableToCheckFields = Database.GetAllFieldNames("clist", "cdetl");
						// If clist lacks either key column no query runs, but the start and end
						// times for this check are still logged.
						if (foreignTableToCheckFields.Contains("cl_code") && foreignTableToCheckFields.Contains("cl_curr"))
						{
							// The join compares cd_code+cd_curr with cl_code+cl_curr as single
							// concatenated strings using FoxPro's exact == comparison. A row is
							// returned when no parent matched, subject to the extra test of its
							// key parts against an empty string.
							using (OleDbDataReader oleReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM cdetl child LEFT OUTER JOIN clist parent on child.cd_code+child.cd_curr == parent.cl_code+parent.cl_curr where IsNull(parent.cl_code) and (child.cd_code != \"\" or child.cd_curr != \"\") ", "cdetl"))
							{
								if (oleReader != null)
								{
									// Counts rows of this query only, starting again from zero,
									// separate from the counters of the earlier passes.
									var recordNumber = 0;
									while (oleReader.Read())
									{
										// The two key parts are shown joined by a pipe. For
										// example, code AB with currency GBP appears as AB|GBP,
										// after each part is passed through ToKeyDisplayText.
										HealthCheckerFeedback.LogTableError("cdetl", oleReader, "Referential integrity issue. No matching record can be found in 'clist' for foreign key '" + oleReader["cd_code"].ToKeyDisplayText() + "|" + oleReader["cd_curr"].ToKeyDisplayText() + "'", "id", "Id", recordNumber == 0);
										if (++recordNumber == 100000)
											recordNumber = 0;
									}
									oleReader.Close();
									oleReader.Dispose();
								}
							}
						}
						HealthCheckerFeedback.LogEndTime("DHC.Table.cdetl,clist,Orphans");
					}
					// Check for matching table cname
					if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("cd_ref"))
					{
						// This timing label is logged only when cdetl has cd_ref.
						HealthCheckerFeedback.LogStartTime("DHC.Table.cdetl,cname,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
						string[] foreignTableToCheckFields = Database.GetAllFieldNames("cname", "cdetl");
						// If cname lacks cn_ref no query runs, but the timing for this check is
						// still logged.
						if (foreignTableToCheckFields.Contains("cn_ref"))
						{
							// A single-column join, cd_ref == cn_ref with exact comparison. Any
							// cdetl row with no matching cname row is returned with its recno,
							// subject to the empty-string test on cd_ref.
							using (OleDbDataReader oleReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM cdetl child LEFT OUTER JOIN cname parent on child.cd_ref == parent.cn_ref where IsNull(parent.cn_ref) and (child.cd_ref != \"\") ", "cdetl"))
							{
								if (oleReader != null)
								{
									var recordNumber = 0;
									while (oleReader.Read())
									{
										// As in the other orphan loop, the last argument is true
										// for the first row and after each wrap of recordNumber.
										HealthCheckerFeedback.LogTableError("cdetl", oleReader, "Referential integrity issue. No matching record can be found in 'cname' for foreign key '" + oleReader["cd_ref"].ToKeyDisplayText() + "'", "id", "Id", recordNumber == 0);
										if (++recordNumber == 100000)
											recordNumber = 0;
									}
									oleReader.Close();
									oleReader.Dispose();
								}
							}
						}
						HealthCheckerFeedback.LogEndTime("DHC.Table.cdetl,cname,Orphans");
					}
					// Recorded whenever the orphan rule is on, after both parent checks, even when
					// both were skipped.
					HealthCheckerFeedback.LogEndTime("DHC.Table.cdetl,Orphans");
				}
			}
			// Closes the phase opened at the start of the method, on every path, including when
			// cdetl does not exist.
			HealthCheckerFeedback.LogPhaseEnd();
		}
		#endregion Validates the "cdetl" table
		#endregion Table
	}
}
