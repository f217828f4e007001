/*
 * Scans the hname table of a FoxPro company database and reports bad data through
 * HealthCheckerFeedback. A single pass over the rows first reads the integer fields to catch
 * values that cannot be read, then flags dates before 1899, then applies per-field empty-value and
 * range rules. Each group covers only fields the table actually has, and only when DoCheckRule
 * enables the matching rule. Fields that fail to read in a row are remembered, so the rule pass
 * skips them for that row. Grouped queries then report duplicate hr_ref and id values, and
 * hr_ethnico or hr_marital codes with no matching row in hethnc or hmarrd.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
	/// <summary>
	/// Company Database Tables Health Checker.
	/// </summary>
	internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
	{
		#region Constants

		#endregion

		#region Privates

		#endregion

		#region Privates (DBF Validating)

		#region Table : hname

		/// <summary>
		/// Runs all hname checks in a fixed order: the row scan, then duplicates, then orphans. It
		/// takes no arguments and returns nothing, and every finding goes to HealthCheckerFeedback.
		/// DoCheckRule and IsPreMigrationHealthCheck decide which checks run. The row scan tests
		/// Result.ProcessCancelled before each row, and each duplicate and orphan query tests it
		/// before it starts.
		/// </summary>
		private void ValidateTable_hname()
		{
			// Opens the feedback phase for this table. The matching LogPhaseEnd at the end of the
			// method runs whether or not the table exists, so the two calls always stay paired.
			HealthCheckerFeedback.LogPhaseStart("Table hname", "hname", "Personnel Employees");

			// When the table is absent, every check below is skipped and nothing is reported
			// beyond the phase start and end entries.
			if (Database.DoesTableExist("hname"))
			{
				//Get fieldNames in the table
				string[] fieldNames = Database.GetAllFieldNames("hname");
				// Names of the integer fields that step 1 of the row scan reads one by one. A
				// field is added only if the table has it, and the order of this list is the order
				// of the reads for each row.
				List<string> cheknullFieldNames = new List<string>();

				// With this rule off the list stays empty. Step 1 then reads nothing, so no field
				// is ever marked as unreadable and step 3 tests every field it knows.
				if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckNullIntegerValue))
				{
					//generic field names - integers
					if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckNullIntegerValue) && fieldNames.Contains("id"))
						cheknullFieldNames.Add("id");
					// Each entry is added only when GetAllFieldNames reported the field, so a
					// table missing some columns gets a shorter list rather than a read on a
					// column that is not there. hr_ref is not in this list and is handled only by
					// the empty-value test in step 3.
					if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckNullIntegerValue) && fieldNames.Contains("hr_depend"))
						cheknullFieldNames.Add("hr_depend");
					if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckNullIntegerValue) && fieldNames.Contains("hr_points"))
						cheknullFieldNames.Add("hr_points");
					if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckNullIntegerValue) && fieldNames.Contains("hr_ccv"))
						cheknullFieldNames.Add("hr_ccv");
					if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckNullIntegerValue) && fieldNames.Contains("hr_cfbv"))
						cheknullFieldNames.Add("hr_cfbv");
					if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckNullIntegerValue) && fieldNames.Contains("hr_tasv"))
						cheknullFieldNames.Add("hr_tasv");
					if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckNullIntegerValue) && fieldNames.Contains("hr_pmv"))
						cheknullFieldNames.Add("hr_pmv");
					if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckNullIntegerValue) && fieldNames.Contains("hr_subsv"))
						cheknullFieldNames.Add("hr_subsv");
					if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckNullIntegerValue) && fieldNames.Contains("hr_edsubv"))
						cheknullFieldNames.Add("hr_edsubv");
					if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckNullIntegerValue) && fieldNames.Contains("hr_telv"))
						cheknullFieldNames.Add("hr_telv");
					if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckNullIntegerValue) && fieldNames.Contains("hr_nursev"))
						cheknullFieldNames.Add("hr_nursev");
					if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckNullIntegerValue) && fieldNames.Contains("hr_vouchv"))
						cheknullFieldNames.Add("hr_vouchv");
					if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckNullIntegerValue) && fieldNames.Contains("hr_bloanv"))
						cheknullFieldNames.Add("hr_bloanv");
					if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckNullIntegerValue) && fieldNames.Contains("hr_relocv"))
						cheknullFieldNames.Add("hr_relocv");
					if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckNullIntegerValue) && fieldNames.Contains("hr_miscv"))
						cheknullFieldNames.Add("hr_miscv");
					// hr_gcse through hr_oeduc are the fields that step 3 later holds to the
					// narrow -9 to 99 range.
					if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckNullIntegerValue) && fieldNames.Contains("hr_gcse"))
						cheknullFieldNames.Add("hr_gcse");
					if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckNullIntegerValue) && fieldNames.Contains("hr_olevels"))
						cheknullFieldNames.Add("hr_olevels");
					if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckNullIntegerValue) && fieldNames.Contains("hr_nvqs"))
						cheknullFieldNames.Add("hr_nvqs");
					if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckNullIntegerValue) && fieldNames.Contains("hr_alevels"))
						cheknullFieldNames.Add("hr_alevels");
					if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckNullIntegerValue) && fieldNames.Contains("hr_slevels"))
						cheknullFieldNames.Add("hr_slevels");
					if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckNullIntegerValue) && fieldNames.Contains("hr_oeduc"))
						cheknullFieldNames.Add("hr_oeduc");
					// With every field present the list holds 22 names, so step 1 makes 22 reads
					// per row. That count sets how often the batch progress message appears.
					if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckNullIntegerValue) && fieldNames.Contains("hr_holcarr"))
						cheknullFieldNames.Add("hr_holcarr");
				}

				//generic field names - dates
                var checkDateFieldNamesInvalidValues = new List<KeyValuePair<int, string>>();

				// Date fields to test for very old values. Each is stored as a pair of column
				// ordinal and field name, because IsDBNull and GetDateTime below take an ordinal,
				// not a name.
				if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckInvalidDateValue))
				{
					// The added 1 accounts for the recno column that the scan query puts ahead of
					// all table columns, so the key is the field's ordinal in that reader. For
					// example, if GetArrayIndex gives 3 for datecreated, the stored key is 4.
					if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckInvalidDateValue) && fieldNames.Contains("datecreated"))
                        checkDateFieldNamesInvalidValues.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(fieldNames, "datecreated") + 1, "datecreated"));
					if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckInvalidDateValue) && fieldNames.Contains("datemodified"))
                        checkDateFieldNamesInvalidValues.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(fieldNames, "datemodified") + 1, "datemodified"));
					if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckInvalidDateValue) && fieldNames.Contains("hr_chkdte"))
                        checkDateFieldNamesInvalidValues.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(fieldNames, "hr_chkdte") + 1, "hr_chkdte"));
					// Each date field is tested only if present, and the order here is the order
					// in which one row's date findings are logged.
					if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckInvalidDateValue) && fieldNames.Contains("hr_eyetest"))
                        checkDateFieldNamesInvalidValues.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(fieldNames, "hr_eyetest") + 1, "hr_eyetest"));
					if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckInvalidDateValue) && fieldNames.Contains("hr_meddate"))
                        checkDateFieldNamesInvalidValues.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(fieldNames, "hr_meddate") + 1, "hr_meddate"));
					if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckInvalidDateValue) && fieldNames.Contains("hr_sdatef"))
                        checkDateFieldNamesInvalidValues.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(fieldNames, "hr_sdatef") + 1, "hr_sdatef"));
					if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckInvalidDateValue) && fieldNames.Contains("hr_sdatet"))
                        checkDateFieldNamesInvalidValues.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(fieldNames, "hr_sdatet") + 1, "hr_sdatet"));
					if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckInvalidDateValue) && fieldNames.Contains("hr_furthdf"))
                        checkDateFieldNamesInvalidValues.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(fieldNames, "hr_furthdf") + 1, "hr_furthdf"));
					if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckInvalidDateValue) && fieldNames.Contains("hr_furthdt"))
                        checkDateFieldNamesInvalidValues.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(fieldNames, "hr_furthdt") + 1, "hr_furthdt"));
					// sq_crdate and sq_amdate follow the same pattern as the hr_ dates. Any new
					// date field needs both the Contains test and the +1 so that its ordinal lines
					// up with the scan reader.
					if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckInvalidDateValue) && fieldNames.Contains("sq_crdate"))
                        checkDateFieldNamesInvalidValues.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(fieldNames, "sq_crdate") + 1, "sq_crdate"));
					if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckInvalidDateValue) && fieldNames.Contains("sq_amdate"))
                        checkDateFieldNamesInvalidValues.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(fieldNames, "sq_amdate") + 1, "sq_amdate"));
				}

				//specific field names
                var checkExpression = new List<KeyValuePair<int, string>>();

                // Unlike the two lists above, this one is filled without any rule test. The rule
                // for each field is checked inside its switch case on every row, so a field stays
                // in this list even when its rule is off, but its case then does nothing.
                if (fieldNames.Contains("id")) checkExpression.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));
                if (fieldNames.Contains("datecreated")) checkExpression.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fieldNames.Contains("datemodified")) checkExpression.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                // state is tested for empty values here, and the row scan also reads it to decide
                // whether a row counts as deleted.
                if (fieldNames.Contains("state")) checkExpression.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));
                // hr_ref appears only in this list. It gets the empty-value test but is never read
                // in step 1, and it is also the key column named in most log entries for this
                // table.
                if (fieldNames.Contains("hr_ref")) checkExpression.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hr_ref") + 1, "hr_ref"));
                if (fieldNames.Contains("hr_depend")) checkExpression.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hr_depend") + 1, "hr_depend"));
                if (fieldNames.Contains("hr_points")) checkExpression.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hr_points") + 1, "hr_points"));
                if (fieldNames.Contains("hr_ccv")) checkExpression.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hr_ccv") + 1, "hr_ccv"));
                if (fieldNames.Contains("hr_cfbv")) checkExpression.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hr_cfbv") + 1, "hr_cfbv"));
                if (fieldNames.Contains("hr_tasv")) checkExpression.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hr_tasv") + 1, "hr_tasv"));
                if (fieldNames.Contains("hr_pmv")) checkExpression.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hr_pmv") + 1, "hr_pmv"));
                if (fieldNames.Contains("hr_subsv")) checkExpression.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hr_subsv") + 1, "hr_subsv"));
                if (fieldNames.Contains("hr_edsubv")) checkExpression.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hr_edsubv") + 1, "hr_edsubv"));
                if (fieldNames.Contains("hr_telv")) checkExpression.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hr_telv") + 1, "hr_telv"));
                if (fieldNames.Contains("hr_nursev")) checkExpression.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hr_nursev") + 1, "hr_nursev"));
                if (fieldNames.Contains("hr_vouchv")) checkExpression.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hr_vouchv") + 1, "hr_vouchv"));
                if (fieldNames.Contains("hr_bloanv")) checkExpression.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hr_bloanv") + 1, "hr_bloanv"));
                if (fieldNames.Contains("hr_relocv")) checkExpression.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hr_relocv") + 1, "hr_relocv"));
                if (fieldNames.Contains("hr_miscv")) checkExpression.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hr_miscv") + 1, "hr_miscv"));
                if (fieldNames.Contains("hr_gcse")) checkExpression.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hr_gcse") + 1, "hr_gcse"));
                if (fieldNames.Contains("hr_olevels")) checkExpression.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hr_olevels") + 1, "hr_olevels"));
                if (fieldNames.Contains("hr_nvqs")) checkExpression.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hr_nvqs") + 1, "hr_nvqs"));
                if (fieldNames.Contains("hr_alevels")) checkExpression.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hr_alevels") + 1, "hr_alevels"));
                if (fieldNames.Contains("hr_slevels")) checkExpression.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hr_slevels") + 1, "hr_slevels"));
                if (fieldNames.Contains("hr_oeduc")) checkExpression.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hr_oeduc") + 1, "hr_oeduc"));
                // The order of this list is the order in which one row's rule findings are logged.
                // Every name here needs a matching case in the switch below, because the switch
                // has no default and a name without a case is passed over with no entry.
                if (fieldNames.Contains("hr_holcarr")) checkExpression.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hr_holcarr") + 1, "hr_holcarr"));

				//Only run when there fields to check only
				if ((cheknullFieldNames.Count > 0) || (checkDateFieldNamesInvalidValues.Count > 0) || (checkExpression.Count > 0))
				{
					//Start Summary
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
					// Starts timing the row scan under the key "DHC.Table.hname,Summary,Invalid
					// values". The end call after the scan builds the identical key, and it runs
					// even when no reader is returned.
					HealthCheckerFeedback.LogStartTime(string.Format("DHC.Table.{0},Summary,Invalid values", "hname"));

					//start a data reader
					OleDbDataReader reader = Database.GetDataReader(string.Format("SELECT RecNo() as recno, * FROM {0}", "hname"), "hname");

					// A null reader skips the whole scan, and no entry is logged here for that
					// case.
					if (reader != null)
					{
						// Counts field reads in step 1, not rows, and drives the periodic batch
						// progress message.
						int batchCount = 0;
						// Shared by the whole scan rather than reset for each row. It is true only
						// until the first entry that passes it is logged, and each such entry sets
						// it to false. Date findings pass true directly and leave it unchanged.
						bool isFirst = true;
						// Number of progress batches logged so far. It is used only in the message
						// text.
						int batch = 0;

						//Value Check logical field holders
						string exceptionMessage = string.Empty;

						// Cancellation is tested before each Read, so a cancel stops the scan
						// between rows. The reader is still closed and the end time still logged
						// below.
						while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
						{
							// Created fresh for each row. It holds this row's fields whose read
							// failed with InvalidOperationException, and step 3 skips those fields
							// so an unreadable value is not read again by the typed getters.
							List<string> nullNumericFields = new List<string>();
	
							//1. Numeric Column Null Check
							foreach (var fieldName in cheknullFieldNames)
							{
								// Errors are caught per field, so one unreadable field does not
								// stop the remaining fields of the row or the rows that follow.
								try
								{
									// Reading by name and calling ToString makes the provider
									// produce the stored value. A null gives an empty string from
									// DBNull.ToString and raises nothing, so nulls pass step 1
									// with no entry.
									exceptionMessage = reader[fieldName].ToString();
								}
								catch (InvalidOperationException opEx)
								{
									// The provider's text is matched by its opening words. A match
									// gets a message naming field overflow as the likely cause,
									// and any other InvalidOperationException gets the raw
									// exception message.
									if (opEx.Message.StartsWith("The provider could not determine the Decimal value"))
									{
										// Logged against the current row with hr_ref as the key
										// column, the same key used by most rule findings in step
										// 3.
										HealthCheckerFeedback.LogTableError("hname", reader, "Cannot read value from 'hname." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "hr_ref", "Employee Reference", isFirst); //isFirst will add the blob column
									}
									else
									{
										HealthCheckerFeedback.LogTableError("hname", reader, "Cannot read value from 'hname." + fieldName + "'. Reason: " + opEx.Message + ".", "hr_ref", "Employee Reference", isFirst); //isFirst will add the blob column
									}
									// Both InvalidOperationException branches mark the field, so
									// step 3 will not call GetDecimalSafe or the range tests on it
									// for this row.
									nullNumericFields.Add(fieldName);
									// Later entries in the scan pass false once this first failure
									// has been logged.
									isFirst = false;
								}
								catch (Exception ex)
								{
									// Exceptions of any other type are logged, but the field is
									// not marked, so step 3 still applies its rules to that field
									// for this row.
									HealthCheckerFeedback.LogTableError("hname", reader, "Cannot read value from 'hname." + fieldName + "'. Reason: " + ex.Message + ".", "hr_ref", "Employee Reference", isFirst); //isFirst will add the blob column
									isFirst = false;
								}

								// Counted after the try, so failed reads count as well.
								++batchCount;
								// Example with all 22 integer fields present: 4545 rows make 99990
								// reads, so the count reaches 100000 on the tenth field of row
								// 4546 and batch 1 is logged.
								if (batchCount == 100000)
								{
									++batch;
									HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batch));
									// Reset so that the next message comes after another 100000
									// reads.
									batchCount = 0;
								}
							}//foreach (string fieldName in cheknullFieldNames)

							//2. Date Column Check
							foreach (var checkText in checkDateFieldNamesInvalidValues)
							{
								// Null dates are not tested; only stored values go on to the year
								// test.
								if (reader.IsDBNull(checkText.Key) == false)
								{
									// Years 1899 and later pass with no entry. Older years are
									// split below into an error or a warning.
									if (reader.GetDateTime(checkText.Key).Year < 1899)
									{
                                        // The value is read into a local so the same date is used
                                        // both for the year test and for the message text.
                                        var date = reader.GetDateTime(checkText.Key);

                                        // Example: a date in 1700 gives an error, a date in 1850
                                        // gives only a warning, and a date in 1900 gives nothing.
                                        if (date.Year < 1753)
                                        {
                                            // Date findings are keyed by id rather than hr_ref,
                                            // and they pass true on every entry instead of using
                                            // isFirst.
                                            HealthCheckerFeedback.LogTableError("hname", reader, string.Format("Invalid date '{0}' in field '{1}'. Cannot have a date prior to 01/01/1753.", date.ToString("dd/MM/yyyy"), checkText.Value), "id", "Unique ID", true); //true will add the blob column
                                        }
                                        else
                                        {
                                            // Dates from 1753 through 1898 are logged as warnings
                                            // rather than errors.
                                            HealthCheckerFeedback.LogTableWarning("hname", reader, string.Format("Suspect date '{0}' in field '{1}'. Very old date encountered.", date.ToString("dd/MM/yyyy"), checkText.Value), "id", "Unique ID", true); //true will add the blob column
                                        }
									}
								}
							}

							//3. Expression Check
							bool isRowDeleted = fieldNames.Contains("state") && reader["state"].ToString() == "2";

							// The deleted flag computed above is true only when the table has a
							// state field whose text is "2". When it is true, the empty-value
							// findings below are logged as warnings instead of errors, while range
							// findings are unchanged.
							foreach (var checkKeyText in checkExpression)
							{
								// Skips fields marked in step 1 for this row, so a field that
								// threw on read is reported once rather than being read again
								// here.
								if (!nullNumericFields.Contains(checkKeyText.Value))
								{
									// Each case asks DoCheckRule for its own rule on every row, so
									// the work done per field depends on the rule settings while
									// the scan runs, not when the list was built.
									switch (checkKeyText.Value)
									{
                                        // id counts as empty when it is null, or when it is zero
                                        // outside a pre-migration check.
                                        case "id":
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckNullExpressionValue))
                                            {
                                                // && binds tighter than ||, so this reads as null OR
                                                // (zero AND not pre-migration). A null id is
                                                // therefore reported in every mode, but a zero id
                                                // only when IsPreMigrationHealthCheck is false.
                                                if (reader.IsDBNull(checkKeyText.Key) || reader.GetDecimalSafe(checkKeyText.Key) == 0 && IsPreMigrationHealthCheck == false)
                                                {
                                                    // Empty values in deleted rows are downgraded to
                                                    // warnings. The message text is the same in both
                                                    // branches.
                                                    if (isRowDeleted)
                                                        HealthCheckerFeedback.LogTableWarning("hname", reader, "Field 'hname.id' value is empty but should have a value", "hr_ref", "Employee Reference", isFirst); //isFirst will add the blob column
                                                    else
                                                        HealthCheckerFeedback.LogTableError("hname", reader, "Field 'hname.id' value is empty but should have a value", "hr_ref", "Employee Reference", isFirst); //isFirst will add the blob column
                                                    // Once any finding has been logged, later entries in
                                                    // this scan pass false.
                                                    isFirst = false;
                                                }
                                            }
                                            break;
                                        // The creation date counts as empty when null or equal to
                                        // VariantBlankDate. Unlike id, there is no pre-migration
                                        // exception here.
                                        case "datecreated":
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckNullExpressionValue))
                                            {
                                                // The key is the recno-shifted ordinal from
                                                // checkExpression, so GetDateTime reads the
                                                // datecreated column itself rather than its
                                                // neighbour.
                                                if (reader.IsDBNull(checkKeyText.Key) || reader.GetDateTime(checkKeyText.Key) == VariantBlankDate)
                                                {
                                                    if (isRowDeleted)
                                                        HealthCheckerFeedback.LogTableWarning("hname", reader, "Field 'hname.datecreated' value is empty but should have a value", "hr_ref", "Employee Reference", isFirst); //isFirst will add the blob column
                                                    else
                                                        HealthCheckerFeedback.LogTableError("hname", reader, "Field 'hname.datecreated' value is empty but should have a value", "hr_ref", "Employee Reference", isFirst); //isFirst will add the blob column
                                                    isFirst = false;
                                                }
                                            }
                                            break;
                                        // Uses the same empty test as datecreated, applied to the
                                        // modification date.
                                        case "datemodified":
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckNullExpressionValue))
                                            {
                                                if (reader.IsDBNull(checkKeyText.Key) || reader.GetDateTime(checkKeyText.Key) == VariantBlankDate)
                                                {
                                                    if (isRowDeleted)
                                                        HealthCheckerFeedback.LogTableWarning("hname", reader, "Field 'hname.datemodified' value is empty but should have a value", "hr_ref", "Employee Reference", isFirst); //isFirst will add the blob column
                                                    else
                                                        HealthCheckerFeedback.LogTableError("hname", reader, "Field 'hname.datemodified' value is empty but should have a value", "hr_ref", "Employee Reference", isFirst); //isFirst will add the blob column
                                                    isFirst = false;
                                                }
                                            }
                                            break;
                                        // state counts as empty when it is null or when
                                        // GetInt16Safe reads it as zero.
                                        case "state":
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckNullExpressionValue))
                                            {
                                                if (reader.IsDBNull(checkKeyText.Key) || reader.GetInt16Safe(checkKeyText.Key) == 0)
                                                {
                                                    if (isRowDeleted)
                                                        HealthCheckerFeedback.LogTableWarning("hname", reader, "Field 'hname.state' value is empty but should have a value", "hr_ref", "Employee Reference", isFirst); //isFirst will add the blob column
                                                    else
                                                        HealthCheckerFeedback.LogTableError("hname", reader, "Field 'hname.state' value is empty but should have a value", "hr_ref", "Employee Reference", isFirst); //isFirst will add the blob column
                                                    isFirst = false;
                                                }
                                            }
                                            break;
                                        // hr_ref counts as empty when it is null or when
                                        // GetStringSafe returns exactly an empty string; any other
                                        // text passes.
                                        case "hr_ref":
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckNullExpressionValue))
                                            {
                                                if (reader.IsDBNull(checkKeyText.Key) || reader.GetStringSafe(checkKeyText.Key) == "")
                                                {
                                                    if (isRowDeleted)
                                                        HealthCheckerFeedback.LogTableWarning("hname", reader, "Field 'hname.hr_ref' value is empty but should have a value", "hr_ref", "Employee Reference", isFirst); //isFirst will add the blob column
                                                    else
                                                        HealthCheckerFeedback.LogTableError("hname", reader, "Field 'hname.hr_ref' value is empty but should have a value", "hr_ref", "Employee Reference", isFirst); //isFirst will add the blob column
                                                    isFirst = false;
                                                }
                                            }
                                            break;
                                        // hr_depend shares the error-level range -9 to 99 with
                                        // hr_points and the education fields. The lower and upper
                                        // tests are separate rules, and each reads the value on
                                        // its own.
                                        case "hr_depend":
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckSmallerThanMinimum))
                                            {
                                                if (!reader.IsDBNull(checkKeyText.Key))
                                                {
                                                    // Despite its name, this holds the field's own
                                                    // value. It is used only for the zero test and the
                                                    // message text.
                                                    decimal minLimit = reader.GetDecimalSafe(checkKeyText.Key);
                                                    decimal minimumExpression = -9;
                                                    // A stored 0 never reaches FieldValueIsLess; any
                                                    // other value does. For example, a stored -12 is
                                                    // compared with -9, and if it is reported below that
                                                    // bound the error quotes '-12'.
                                                    if (minLimit != 0 && reader.FieldValueIsLess(checkKeyText.Key, minimumExpression))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("hname", reader, $"Field 'hname.hr_depend' value '{minLimit}' is less than the allowed minimum value '-9' that should be stored in the database field", "hr_ref", "Employee Reference", isFirst); //isFirst will add the blob column
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            // Runs even when the minimum test logged, so one row
                                            // can give at most one entry per bound for this field.
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(checkKeyText.Key))
                                                {
                                                    decimal maxLimit = reader.GetDecimalSafe(checkKeyText.Key);
                                                    decimal maximumExpression = 99;
                                                    // Example: a stored 120 is nonzero, so
                                                    // FieldValueIsGreater compares it with 99, and if it
                                                    // is reported as greater the error quotes '120'.
                                                    if (maxLimit != 0 && reader.FieldValueIsGreater(checkKeyText.Key, maximumExpression))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("hname", reader, $"Field 'hname.hr_depend' value '{maxLimit}' is greater than the allowed maximum value '99' that should be stored in the database field", "hr_ref", "Employee Reference", isFirst); //isFirst will add the blob column
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Uses the same -9 to 99 error-level bounds and message
                                        // pattern as hr_depend.
                                        case "hr_points":
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckSmallerThanMinimum))
                                            {
                                                if (!reader.IsDBNull(checkKeyText.Key))
                                                {
                                                    decimal minLimit = reader.GetDecimalSafe(checkKeyText.Key);
                                                    decimal minimumExpression = -9;
                                                    if (minLimit != 0  && reader.FieldValueIsLess(checkKeyText.Key, minimumExpression))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("hname", reader, $"Field 'hname.hr_points' value '{minLimit}' is less than the allowed minimum value '-9' that should be stored in the database field", "hr_ref", "Employee Reference", isFirst); //isFirst will add the blob column
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(checkKeyText.Key))
                                                {
                                                    decimal maxLimit = reader.GetDecimalSafe(checkKeyText.Key);
                                                    decimal maximumExpression = 99;
                                                    if (maxLimit != 0  && reader.FieldValueIsGreater(checkKeyText.Key, maximumExpression))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("hname", reader, $"Field 'hname.hr_points' value '{maxLimit}' is greater than the allowed maximum value '99' that should be stored in the database field", "hr_ref", "Employee Reference", isFirst); //isFirst will add the blob column
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // From here through hr_miscv the fields use wide bounds
                                        // and log warnings, not errors. Their messages say
                                        // "expected" where the narrow fields say "allowed".
                                        case "hr_ccv":
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckSmallerThanMinimum))
                                            {
                                                if (!reader.IsDBNull(checkKeyText.Key))
                                                {
                                                    decimal minLimit = reader.GetDecimalSafe(checkKeyText.Key);
                                                    // The lower bound has nine nines while the upper
                                                    // bound below has ten, so the accepted range is not
                                                    // symmetric.
                                                    decimal minimumExpression = -999999999;
                                                    if (minLimit != 0 && reader.FieldValueIsLess(checkKeyText.Key, minimumExpression))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("hname", reader, $"Field 'hname.hr_ccv' value '{minLimit}' is less than the expected minimum value '-999999999' for this field", "hr_ref", "Employee Reference", isFirst); //isFirst will add the blob column
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(checkKeyText.Key))
                                                {
                                                    decimal maxLimit = reader.GetDecimalSafe(checkKeyText.Key);
                                                    // Ten nines. The message text repeats the same
                                                    // number, so the literal and the string must be
                                                    // changed together.
                                                    decimal maximumExpression = 9999999999m;
                                                    // Example: a stored 12345678901 is nonzero, and if
                                                    // FieldValueIsGreater reports it above 9999999999 it
                                                    // gives a warning quoting that value.
                                                    if (maxLimit != 0 && reader.FieldValueIsGreater(checkKeyText.Key, maximumExpression))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("hname", reader, $"Field 'hname.hr_ccv' value '{maxLimit}' is greater than the expected maximum value '9999999999' for this field", "hr_ref", "Employee Reference", isFirst); //isFirst will add the blob column
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // hr_cfbv uses the same warning-level bounds, -999999999
                                        // and 9999999999, as hr_ccv.
                                        case "hr_cfbv":
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckSmallerThanMinimum))
                                            {
                                                if (!reader.IsDBNull(checkKeyText.Key))
                                                {
                                                    decimal minLimit = reader.GetDecimalSafe(checkKeyText.Key);
                                                    decimal minimumExpression = -999999999;
                                                    if (minLimit != 0 && reader.FieldValueIsLess(checkKeyText.Key, minimumExpression))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("hname", reader, $"Field 'hname.hr_cfbv' value '{minLimit}' is less than the expected minimum value '-999999999' for this field", "hr_ref", "Employee Reference", isFirst); //isFirst will add the blob column
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(checkKeyText.Key))
                                                {
                                                    decimal maxLimit = reader.GetDecimalSafe(checkKeyText.Key);
                                                    decimal maximumExpression = 9999999999m;
                                                    if (maxLimit != 0 && reader.FieldValueIsGreater(checkKeyText.Key, maximumExpression))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("hname", reader, $"Field 'hname.hr_cfbv' value '{maxLimit}' is greater than the expected maximum value '9999999999' for this field", "hr_ref", "Employee Reference", isFirst); //isFirst will add the blob column
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // hr_tasv uses the same wide warning-level bounds. Each
                                        // case repeats its code in full, so changing a bound means
                                        // editing both the literal and the message.
                                        case "hr_tasv":
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckSmallerThanMinimum))
                                            {
                                                if (!reader.IsDBNull(checkKeyText.Key))
                                                {
                                                    decimal minLimit = reader.GetDecimalSafe(checkKeyText.Key);
                                                    decimal minimumExpression = -999999999;
                                                    if (minLimit != 0 && reader.FieldValueIsLess(checkKeyText.Key, minimumExpression))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("hname", reader, $"Field 'hname.hr_tasv' value '{minLimit}' is less than the expected minimum value '-999999999' for this field", "hr_ref", "Employee Reference", isFirst); //isFirst will add the blob column
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(checkKeyText.Key))
                                                {
                                                    decimal maxLimit = reader.GetDecimalSafe(checkKeyText.Key);
                                                    decimal maximumExpression = 9999999999m;
                                                    if (maxLimit != 0 && reader.FieldValueIsGreater(checkKeyText.Key, maximumExpression))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("hname", reader, $"Field 'hname.hr_tasv' value '{maxLimit}' is greater than the expected maximum value '9999999999' for this field", "hr_ref", "Employee Reference", isFirst); //isFirst will add the blob column
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // hr_pmv is warning-level, with bounds -999999999 to
                                        // 9999999999.
                                        case "hr_pmv":
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckSmallerThanMinimum))
                                            {
                                                if (!reader.IsDBNull(checkKeyText.Key))
                                                {
                                                    decimal minLimit = reader.GetDecimalSafe(checkKeyText.Key);
                                                    decimal minimumExpression = -999999999;
                                                    if (minLimit != 0 && reader.FieldValueIsLess(checkKeyText.Key, minimumExpression))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("hname", reader, $"Field 'hname.hr_pmv' value '{minLimit}' is less than the expected minimum value '-999999999' for this field", "hr_ref", "Employee Reference", isFirst); //isFirst will add the blob column
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(checkKeyText.Key))
                                                {
                                                    decimal maxLimit = reader.GetDecimalSafe(checkKeyText.Key);
                                                    decimal maximumExpression = 9999999999m;
                                                    if (maxLimit != 0 && reader.FieldValueIsGreater(checkKeyText.Key, maximumExpression))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("hname", reader, $"Field 'hname.hr_pmv' value '{maxLimit}' is greater than the expected maximum value '9999999999' for this field", "hr_ref", "Employee Reference", isFirst); //isFirst will add the blob column
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // hr_subsv uses the same bounds. A null value skips both
                                        // tests, because IsDBNull is checked inside each rule
                                        // block.
                                        case "hr_subsv":
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckSmallerThanMinimum))
                                            {
                                                if (!reader.IsDBNull(checkKeyText.Key))
                                                {
                                                    decimal minLimit = reader.GetDecimalSafe(checkKeyText.Key);
                                                    decimal minimumExpression = -999999999;
                                                    if (minLimit != 0 && reader.FieldValueIsLess(checkKeyText.Key, minimumExpression))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("hname", reader, $"Field 'hname.hr_subsv' value '{minLimit}' is less than the expected minimum value '-999999999' for this field", "hr_ref", "Employee Reference", isFirst); //isFirst will add the blob column
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(checkKeyText.Key))
                                                {
                                                    decimal maxLimit = reader.GetDecimalSafe(checkKeyText.Key);
                                                    decimal maximumExpression = 9999999999m;
                                                    if (maxLimit != 0 && reader.FieldValueIsGreater(checkKeyText.Key, maximumExpression))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("hname", reader, $"Field 'hname.hr_subsv' value '{maxLimit}' is greater than the expected maximum value '9999999999' for this field", "hr_ref", "Employee Reference", isFirst); //isFirst will add the blob column
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // hr_edsubv uses the same wide bounds. It is also in
                                        // cheknullFieldNames, so a failed read in step 1 means
                                        // this case is skipped for that row.
                                        case "hr_edsubv":
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckSmallerThanMinimum))
                                            {
                                                if (!reader.IsDBNull(checkKeyText.Key))
                                                {
                                                    decimal minLimit = reader.GetDecimalSafe(checkKeyText.Key);
                                                    decimal minimumExpression = -999999999;
                                                    if (minLimit != 0 && reader.FieldValueIsLess(checkKeyText.Key, minimumExpression))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("hname", reader, $"Field 'hname.hr_edsubv' value '{minLimit}' is less than the expected minimum value '-999999999' for this field", "hr_ref", "Employee Reference", isFirst); //isFirst will add the blob column
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(checkKeyText.Key))
                                                {
                                                    decimal maxLimit = reader.GetDecimalSafe(checkKeyText.Key);
                                                    decimal maximumExpression = 9999999999m;
                                                    if (maxLimit != 0 && reader.FieldValueIsGreater(checkKeyText.Key, maximumExpression))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("hname", reader, $"Field 'hname.hr_edsubv' value '{maxLimit}' is greater than the expected maximum value '9999999999' for this field", "hr_ref", "Employee Reference", isFirst); //isFirst will add the blob column
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // hr_telv uses the wide warning-level bounds.
                                        case "hr_telv":
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckSmallerThanMinimum))
                                            {
                                                if (!reader.IsDBNull(checkKeyText.Key))
                                                {
                                                    decimal minLimit = reader.GetDecimalSafe(checkKeyText.Key);
                                                    decimal minimumExpression = -999999999;
                                                    if (minLimit != 0 && reader.FieldValueIsLess(checkKeyText.Key, minimumExpression))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("hname", reader, $"Field 'hname.hr_telv' value '{minLimit}' is less than the expected minimum value '-999999999' for this field", "hr_ref", "Employee Reference", isFirst); //isFirst will add the blob column
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(checkKeyText.Key))
                                                {
                                                    decimal maxLimit = reader.GetDecimalSafe(checkKeyText.Key);
                                                    decimal maximumExpression = 9999999999m;
                                                    if (maxLimit != 0 && reader.FieldValueIsGreater(checkKeyText.Key, maximumExpression))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("hname", reader, $"Field 'hname.hr_telv' value '{maxLimit}' is greater than the expected maximum value '9999999999' for this field", "hr_ref", "Employee Reference", isFirst); //isFirst will add the blob column
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // hr_nursev uses the same wide bounds and logs warnings
                                        // only.
                                        case "hr_nursev":
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckSmallerThanMinimum))
                                            {
                                                if (!reader.IsDBNull(checkKeyText.Key))
                                                {
                                                    decimal minLimit = reader.GetDecimalSafe(checkKeyText.Key);
                                                    decimal minimumExpression = -999999999;
                                                    if (minLimit != 0 && reader.FieldValueIsLess(checkKeyText.Key, minimumExpression))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("hname", reader, $"Field 'hname.hr_nursev' value '{minLimit}' is less than the expected minimum value '-999999999' for this field", "hr_ref", "Employee Reference", isFirst); //isFirst will add the blob column
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(checkKeyText.Key))
                                                {
                                                    decimal maxLimit = reader.GetDecimalSafe(checkKeyText.Key);
                                                    decimal maximumExpression = 9999999999m;
                                                    if (maxLimit != 0 && reader.FieldValueIsGreater(checkKeyText.Key, maximumExpression))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("hname", reader, $"Field 'hname.hr_nursev' value '{maxLimit}' is greater than the expected maximum value '9999999999' for this field", "hr_ref", "Employee Reference", isFirst); //isFirst will add the blob column
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // hr_vouchv uses the same bounds, and the row is
                                        // identified in the log by hr_ref like the other range
                                        // findings.
                                        case "hr_vouchv":
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckSmallerThanMinimum))
                                            {
                                                if (!reader.IsDBNull(checkKeyText.Key))
                                                {
                                                    decimal minLimit = reader.GetDecimalSafe(checkKeyText.Key);
                                                    decimal minimumExpression = -999999999;
                                                    if (minLimit != 0 && reader.FieldValueIsLess(checkKeyText.Key, minimumExpression))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("hname", reader, $"Field 'hname.hr_vouchv' value '{minLimit}' is less than the expected minimum value '-999999999' for this field", "hr_ref", "Employee Reference", isFirst); //isFirst will add the blob column
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(checkKeyText.Key))
                                                {
                                                    decimal maxLimit = reader.GetDecimalSafe(checkKeyText.Key);
                                                    decimal maximumExpression = 9999999999m;
                                                    if (maxLimit != 0 && reader.FieldValueIsGreater(checkKeyText.Key, maximumExpression))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("hname", reader, $"Field 'hname.hr_vouchv' value '{maxLimit}' is greater than the expected maximum value '9999999999' for this field", "hr_ref", "Employee Reference", isFirst); //isFirst will add the blob column
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // hr_bloanv is warning-level with the same bounds.
                                        case "hr_bloanv":
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckSmallerThanMinimum))
                                            {
                                                if (!reader.IsDBNull(checkKeyText.Key))
                                                {
                                                    decimal minLimit = reader.GetDecimalSafe(checkKeyText.Key);
                                                    decimal minimumExpression = -999999999;
                                                    if (minLimit != 0 && reader.FieldValueIsLess(checkKeyText.Key, minimumExpression))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("hname", reader, $"Field 'hname.hr_bloanv' value '{minLimit}' is less than the expected minimum value '-999999999' for this field", "hr_ref", "Employee Reference", isFirst); //isFirst will add the blob column
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(checkKeyText.Key))
                                                {
                                                    decimal maxLimit = reader.GetDecimalSafe(checkKeyText.Key);
                                                    decimal maximumExpression = 9999999999m;
                                                    if (maxLimit != 0 && reader.FieldValueIsGreater(checkKeyText.Key, maximumExpression))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("hname", reader, $"Field 'hname.hr_bloanv' value '{maxLimit}' is greater than the expected maximum value '9999999999' for this field", "hr_ref", "Employee Reference", isFirst); //isFirst will add the blob column
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // hr_relocv uses the same wide bounds.
                                        case "hr_relocv":
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckSmallerThanMinimum))
                                            {
                                                if (!reader.IsDBNull(checkKeyText.Key))
                                                {
                                                    decimal minLimit = reader.GetDecimalSafe(checkKeyText.Key);
                                                    decimal minimumExpression = -999999999;
                                                    if (minLimit != 0 && reader.FieldValueIsLess(checkKeyText.Key, minimumExpression))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("hname", reader, $"Field 'hname.hr_relocv' value '{minLimit}' is less than the expected minimum value '-999999999' for this field", "hr_ref", "Employee Reference", isFirst); //isFirst will add the blob column
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(checkKeyText.Key))
                                                {
                                                    decimal maxLimit = reader.GetDecimalSafe(checkKeyText.Key);
                                                    decimal maximumExpression = 9999999999m;
                                                    if (maxLimit != 0 && reader.FieldValueIsGreater(checkKeyText.Key, maximumExpression))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("hname", reader, $"Field 'hname.hr_relocv' value '{maxLimit}' is greater than the expected maximum value '9999999999' for this field", "hr_ref", "Employee Reference", isFirst); //isFirst will add the blob column
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // hr_miscv is the last of the wide-bound warning fields.
                                        case "hr_miscv":
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckSmallerThanMinimum))
                                            {
                                                if (!reader.IsDBNull(checkKeyText.Key))
                                                {
                                                    decimal minLimit = reader.GetDecimalSafe(checkKeyText.Key);
                                                    decimal minimumExpression = -999999999;
                                                    if (minLimit != 0 && reader.FieldValueIsLess(checkKeyText.Key, minimumExpression))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("hname", reader, $"Field 'hname.hr_miscv' value '{minLimit}' is less than the expected minimum value '-999999999' for this field", "hr_ref", "Employee Reference", isFirst); //isFirst will add the blob column
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(checkKeyText.Key))
                                                {
                                                    decimal maxLimit = reader.GetDecimalSafe(checkKeyText.Key);
                                                    decimal maximumExpression = 9999999999m;
                                                    if (maxLimit != 0 && reader.FieldValueIsGreater(checkKeyText.Key, maximumExpression))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("hname", reader, $"Field 'hname.hr_miscv' value '{maxLimit}' is greater than the expected maximum value '9999999999' for this field", "hr_ref", "Employee Reference", isFirst); //isFirst will add the blob column
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // From hr_gcse through hr_oeduc the bounds return to -9
                                        // and 99, and findings are logged as errors, matching
                                        // hr_depend and hr_points.
                                        case "hr_gcse":
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckSmallerThanMinimum))
                                            {
                                                if (!reader.IsDBNull(checkKeyText.Key))
                                                {
                                                    decimal minLimit = reader.GetDecimalSafe(checkKeyText.Key);
                                                    decimal minimumExpression = -9;
                                                    if (minLimit != 0 && reader.FieldValueIsLess(checkKeyText.Key, minimumExpression))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("hname", reader, $"Field 'hname.hr_gcse' value '{minLimit}' is less than the allowed minimum value '-9' that should be stored in the database field", "hr_ref", "Employee Reference", isFirst); //isFirst will add the blob column
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(checkKeyText.Key))
                                                {
                                                    decimal maxLimit = reader.GetDecimalSafe(checkKeyText.Key);
                                                    decimal maximumExpression = 99;
                                                    if (maxLimit != 0 && reader.FieldValueIsGreater(checkKeyText.Key, maximumExpression))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("hname", reader, $"Field 'hname.hr_gcse' value '{maxLimit}' is greater than the allowed maximum value '99' that should be stored in the database field", "hr_ref", "Employee Reference", isFirst); //isFirst will add the blob column
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // hr_olevels is error-level, with bounds -9 to 99.
                                        case "hr_olevels":
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckSmallerThanMinimum))
                                            {
                                                if (!reader.IsDBNull(checkKeyText.Key))
                                                {
                                                    decimal minLimit = reader.GetDecimalSafe(checkKeyText.Key);
                                                    decimal minimumExpression = -9;
                                                    if (minLimit != 0 && reader.FieldValueIsLess(checkKeyText.Key, minimumExpression))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("hname", reader, $"Field 'hname.hr_olevels' value '{minLimit}' is less than the allowed minimum value '-9' that should be stored in the database field", "hr_ref", "Employee Reference", isFirst); //isFirst will add the blob column
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(checkKeyText.Key))
                                                {
                                                    decimal maxLimit = reader.GetDecimalSafe(checkKeyText.Key);
                                                    decimal maximumExpression = 99;
                                                    if (maxLimit != 0 && reader.FieldValueIsGreater(checkKeyText.Key, maximumExpression))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("hname", reader, $"Field 'hname.hr_olevels' value '{maxLimit}' is greater than the allowed maximum value '99' that should be stored in the database field", "hr_ref", "Employee Reference", isFirst); //isFirst will add the blob column
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // hr_nvqs uses the same narrow error-level bounds.
                                        case "hr_nvqs":
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckSmallerThanMinimum))
                                            {
                                                if (!reader.IsDBNull(checkKeyText.Key))
                                                {
                                                    decimal minLimit = reader.GetDecimalSafe(checkKeyText.Key);
                                                    decimal minimumExpression = -9;
                                                    if (minLimit != 0 && reader.FieldValueIsLess(checkKeyText.Key, minimumExpression))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("hname", reader, $"Field 'hname.hr_nvqs' value '{minLimit}' is less than the allowed minimum value '-9' that should be stored in the database field", "hr_ref", "Employee Reference", isFirst); //isFirst will add the blob column
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(checkKeyText.Key))
                                                {
                                                    decimal maxLimit = reader.GetDecimalSafe(checkKeyText.Key);
                                                    decimal maximumExpression = 99;
                                                    if (maxLimit != 0 && reader.FieldValueIsGreater(checkKeyText.Key, maximumExpression))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("hname", reader, $"Field 'hname.hr_nvqs' value '{maxLimit}' is greater than the allowed maximum value '99' that should be stored in the database field", "hr_ref", "Employee Reference", isFirst); //isFirst will add the blob column
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // hr_alevels uses the same narrow bounds.
                                        case "hr_alevels":
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckSmallerThanMinimum))
                                            {
                                                if (!reader.IsDBNull(checkKeyText.Key))
                                                {
                                                    decimal minLimit = reader.GetDecimalSafe(checkKeyText.Key);
                                                    decimal minimumExpression = -9;
                                                    if (minLimit != 0 && reader.FieldValueIsLess(checkKeyText.Key, minimumExpression))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("hname", reader, $"Field 'hname.hr_alevels' value '{minLimit}' is less than the allowed minimum value '-9' that should be stored in the database field", "hr_ref", "Employee Reference", isFirst); //isFirst will add the blob column
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(checkKeyText.Key))
                                                {
                                                    decimal maxLimit = reader.GetDecimalSafe(checkKeyText.Key);
                                                    decimal maximumExpression = 99;
                                                    if (maxLimit != 0 && reader.FieldValueIsGreater(checkKeyText.Key, maximumExpression))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("hname", reader, $"Field 'hname.hr_alevels' value '{maxLimit}' is greater than the allowed maximum value '99' that should be stored in the database field", "hr_ref", "Employee Reference", isFirst); //isFirst will add the blob column
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // hr_slevels uses the same narrow bounds.
                                        case "hr_slevels":
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckSmallerThanMinimum))
                                            {
                                                if (!reader.IsDBNull(checkKeyText.Key))
                                                {
                                                    decimal minLimit = reader.GetDecimalSafe(checkKeyText.Key);
                                                    decimal minimumExpression = -9;
                                                    if (minLimit != 0 && reader.FieldValueIsLess(checkKeyText.Key, minimumExpression))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("hname", reader, $"Field 'hname.hr_slevels' value '{minLimit}' is less than the allowed minimum value '-9' that should be stored in the database field", "hr_ref", "Employee Reference", isFirst); //isFirst will add the blob column
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(checkKeyText.Key))
                                                {
                                                    decimal maxLimit = reader.GetDecimalSafe(checkKeyText.Key);
                                                    decimal maximumExpression = 99;
                                                    if (maxLimit != 0 && reader.FieldValueIsGreater(checkKeyText.Key, maximumExpression))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("hname", reader, $"Field 'hname.hr_slevels' value '{maxLimit}' is greater than the allowed maximum value '99' that should be stored in the database field", "hr_ref", "Employee Reference", isFirst); //isFirst will add the blob column
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // hr_oeduc is the last field with the narrow -9 to 99
                                        // error bounds.
                                        case "hr_oeduc":
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckSmallerThanMinimum))
                                            {
                                                if (!reader.IsDBNull(checkKeyText.Key))
                                                {
                                                    decimal minLimit = reader.GetDecimalSafe(checkKeyText.Key);
                                                    decimal minimumExpression = -9;
                                                    if (minLimit != 0 && reader.FieldValueIsLess(checkKeyText.Key, minimumExpression))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("hname", reader, $"Field 'hname.hr_oeduc' value '{minLimit}' is less than the allowed minimum value '-9' that should be stored in the database field", "hr_ref", "Employee Reference", isFirst); //isFirst will add the blob column
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(checkKeyText.Key))
                                                {
                                                    decimal maxLimit = reader.GetDecimalSafe(checkKeyText.Key);
                                                    decimal maximumExpression = 99;
                                                    if (maxLimit != 0 && reader.FieldValueIsGreater(checkKeyText.Key, maximumExpression))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("hname", reader, $"Field 'hname.hr_oeduc' value '{maxLimit}' is greater than the allowed maximum value '99' that should be stored in the database field", "hr_ref", "Employee Reference", isFirst); //isFirst will add the blob column
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // hr_holcarr has its own warning-level bounds, -9999 to
                                        // 99999, which lie between the narrow and wide groups.
                                        case "hr_holcarr":
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckSmallerThanMinimum))
                                            {
                                                if (!reader.IsDBNull(checkKeyText.Key))
                                                {
                                                    decimal minLimit = reader.GetDecimalSafe(checkKeyText.Key);
                                                    // Example: a stored -10000 is nonzero, so it reaches
                                                    // FieldValueIsLess against -9999.
                                                    decimal minimumExpression = -9999;
                                                    if (minLimit != 0 && reader.FieldValueIsLess(checkKeyText.Key, minimumExpression))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("hname", reader, $"Field 'hname.hr_holcarr' value '{minLimit}' is less than the expected minimum value '-9999' for this field", "hr_ref", "Employee Reference", isFirst); //isFirst will add the blob column
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckGreaterThanMaximum))
                                            {
                                                if (!reader.IsDBNull(checkKeyText.Key))
                                                {
                                                    decimal maxLimit = reader.GetDecimalSafe(checkKeyText.Key);
                                                    // Five nines; the message text quotes the same
                                                    // number.
                                                    decimal maximumExpression = 99999;
                                                    if (maxLimit != 0 && reader.FieldValueIsGreater(checkKeyText.Key, maximumExpression))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("hname", reader, $"Field 'hname.hr_holcarr' value '{maxLimit}' is greater than the expected maximum value '99999' for this field", "hr_ref", "Employee Reference", isFirst); //isFirst will add the blob column
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            break;
									}
								}
							}//foreach (string checkKeyText in checkExpression)
						}//while (reader.Read())

						//Close reader
						reader.Close();
						// The Close above runs whether the loop ended at the last row or after a
						// cancel, and the end time below is logged in both cases.
						reader = null;
					}//reader

					//End Summary
					HealthCheckerFeedback.LogEndTime(string.Format("DHC.Table.{0},Summary,Invalid values", "hname"));
				}
	
				//'Check for duplicate values found in a named field' : rule ID 7 duplicate field values
				if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckDuplicates))
				{
					// Duplicate checks are timed under "DHC.Table.hname,Summary,Duplicates". The
					// start and end are logged whenever the rule is on, even if both queries are
					// skipped.
					HealthCheckerFeedback.LogStartTime(string.Format("DHC.Table.{0},Summary,{1}", "hname", "Duplicates"));

                    //select grouped by, where count > 1
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("hr_ref"))
                    {
                        // Both duplicate checks log the same phase message.
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Groups the whole table by hr_ref and returns one row for each value that
                        // occurs more than once, together with its count. Unlike the scan query,
                        // it has no recno column.
                        OleDbDataReader readerDupFK = Database.GetDataReader("SELECT hr_ref, count(*) FROM hname GROUP BY hr_ref HAVING count(*) > 1", "hname");

                        // A null reader skips this check without any entry.
                        if (readerDupFK != null)
                        {
                            int batchCount = 0;

                            while (readerDupFK.Read())
                            {
                                // Logs one error per duplicated value, not per duplicate row. For
                                // example, three rows that share one hr_ref give a single entry.
                                HealthCheckerFeedback.LogTableError("hname", readerDupFK, "Duplicate values '" + readerDupFK.GetExpression("hr_ref") + "' found in 'hr_ref'. This should be unique.", "hr_ref", "Employee Reference", batchCount == 0);
                                ++batchCount;
                                // The last argument is true for the first result and again after
                                // every 100000 results, so results 1, 100001 and 200001 pass true.
                                if (batchCount == 100000)
                                    batchCount = 0;
                            }

                            // Closed before the id query opens its own reader.
                            readerDupFK.Close();
                            readerDupFK = null;
                        }
                    }

                    // The id check also needs a run that is not pre-migration. Cancellation is
                    // tested again before this second query, but not between the rows of either
                    // loop.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Uses the same grouping as the hr_ref query, applied to the id column.
                        OleDbDataReader readerDupPK = Database.GetDataReader("SELECT id, count(*) FROM hname GROUP BY id HAVING count(*) > 1", "hname");

                        if (readerDupPK != null)
                        {
                            int batchCount = 0;

                            while (readerDupPK.Read())
                            {
                                // Logged with id as the key column, where the hr_ref check uses
                                // hr_ref.
                                HealthCheckerFeedback.LogTableError("hname", readerDupPK, "Duplicate values '" + readerDupPK.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", batchCount == 0);
                                ++batchCount;
                                if (batchCount == 100000)
                                    batchCount = 0;
                            }

                            readerDupPK.Close();
                            readerDupPK = null;
                        }
                    }

					HealthCheckerFeedback.LogEndTime(string.Format("DHC.Table.{0},Summary,{1}", "hname", "Duplicates"));
				}
	
				//'Check for Orphans' : rule ID 8 orphans foreign keys
				if (DoCheckRule(DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes.CheckOrphans))
				{
                    // Orphan checks run once per foreign key. Each needs the child field to exist
                    // and the run not to be cancelled, and each has its own timing key naming the
                    // parent table.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("hr_ethnico"))
                    {
                        // Uses the key "DHC.Table.hname,hethnc,Orphans". Its end time is logged
                        // even when the parent lacks its key field and no query runs.
                        HealthCheckerFeedback.LogStartTime(string.Format("DHC.Table.{0},{1},{2}", "hname", "hethnc", "Orphans"));
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // Reads the parent table's field names so that the join is attempted only
                        // when the parent has the column it joins on.
                        string[] parent_fieldname = Database.GetAllFieldNames("hethnc", "hname");
					
                        // If hethnc has no he_code column, no query runs and nothing is reported
                        // for this key.
                        if (parent_fieldname.Contains("he_code"))
                        {
                            // The left outer join keeps every hname row. Rows whose hr_ethnico
                            // found no parent have a null he_code and pass the where clause, while
                            // blank codes are excluded. Example: an hr_ethnico of "X" with no
                            // hethnc row whose he_code matches is reported, but an empty
                            // hr_ethnico is not.
                            OleDbDataReader orphanReader1 = Database.GetDataReader(
                                string.Format(
                                    "SELECT RecNo() as recno, child.* FROM {0} child LEFT OUTER JOIN {1} parent on child.hr_ethnico == parent.he_code where IsNull(parent.he_code) and (child.hr_ethnico != \"\") ",
                                    "hname", "hethnc"), "hname");

                            if (orphanReader1 != null)
                            {
                                int batchCount = 0;

                                while (orphanReader1.Read())
                                {
                                    // The message quotes the unmatched code. Rows are keyed by
                                    // hr_ref, and the reader passed in carries the recno column
                                    // from the query.
                                    HealthCheckerFeedback.LogTableError("hname", orphanReader1, "Referential integrity issue. No matching record can be found in 'hethnc' for foreign key '" + orphanReader1["hr_ethnico"].ToKeyDisplayText() + "'", "hr_ref", "Employee Reference", batchCount == 0);
                                    ++batchCount;
                                    if (batchCount == 100000)
                                        batchCount = 0;
                                }

                                // Closed before the marital-status check opens its own reader.
                                orphanReader1.Close();
                                orphanReader1 = null;
                            }
                        }

                        // Closes the hethnc timing only inside this block, so it is skipped
                        // together with the start when the child field is missing or the run is
                        // cancelled.
                        HealthCheckerFeedback.LogEndTime(string.Format("DHC.Table.{0},{1},{2}", "hname", "hethnc", "Orphans"));
                    }

                    // Applies the same orphan pattern to marital status codes, checked against
                    // hmarrd.hy_code.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("hr_marital"))
                    {
                        HealthCheckerFeedback.LogStartTime(string.Format("DHC.Table.{0},{1},{2}", "hname", "hmarrd", "Orphans"));
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        string[] parent_fieldname = Database.GetAllFieldNames("hmarrd", "hname");
					
                        // If hmarrd has no hy_code column, this check is skipped without any
                        // entry.
                        if (parent_fieldname.Contains("hy_code"))
                        {
                            // Uses the same join shape as the hethnc query, on hr_marital and
                            // hy_code, and blank hr_marital values are not reported.
                            OleDbDataReader orphanReader1 = Database.GetDataReader(
                                string.Format(
                                    "SELECT RecNo() as recno, child.* FROM {0} child LEFT OUTER JOIN {1} parent on child.hr_marital == parent.hy_code where IsNull(parent.hy_code) and (child.hr_marital != \"\") ",
                                    "hname", "hmarrd"), "hname");

                            if (orphanReader1 != null)
                            {
                                int batchCount = 0;

                                while (orphanReader1.Read())
                                {
                                    // Follows the same batch pattern: true for the first result
                                    // and again after every 100000 results.
                                    HealthCheckerFeedback.LogTableError("hname", orphanReader1, "Referential integrity issue. No matching record can be found in 'hmarrd' for foreign key '" + orphanReader1["hr_marital"].ToKeyDisplayText() + "'", "hr_ref", "Employee Reference", batchCount == 0);
                                    ++batchCount;
                                    if (batchCount == 100000)
                                        batchCount = 0;
                                }

                                orphanReader1.Close();
                                orphanReader1 = null;
                            }
                        }

                        // Pairs with the hmarrd start time above and uses the same three-part key.
                        HealthCheckerFeedback.LogEndTime(string.Format("DHC.Table.{0},{1},{2}", "hname", "hmarrd", "Orphans"));
                    }
				    
                    // Logged whenever the orphan rule is on, after both foreign-key checks, under
                    // the table-level key "DHC.Table.hname,Orphans".
                    HealthCheckerFeedback.LogEndTime(string.Format("DHC.Table.{0},{1}", "hname", "Orphans"));
				}
			}

			// Closes the phase opened at the start. It is reached on every path, including a
			// missing table.
			HealthCheckerFeedback.LogPhaseEnd();
		}//ValidateTable_hname

		#endregion //Table : hname

		#endregion //Privates (DBF Validating)

		#region Privates (Sql Scripting)

		#endregion //Privates (Sql Scripting)

	}//class

}//namespace
