/*
 * Scans two tables, fcfdta and fgroup, for bad data and reports each finding through
 * HealthCheckerFeedback, with both methods following the same steps. Each method opens a feedback
 * phase and, if the table exists, builds lists of columns to test from the table's actual field
 * names and the enabled rule types. It then streams the rows with SELECT * to test numeric
 * readability, very old dates and empty required values. A separate GROUP BY query then reports id
 * values that occur more than once. Cancellation is polled between rows, and each phase or timing
 * start is matched by its end call.
 */
namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers {
	using System;
	using System.Collections.Generic;
	using System.Data.SqlClient;
	using System.Linq;
	using ExtensionMethods;
	using Feedback;
	using Opera3SE.DatabaseHealthCheckerInterfaces;
	using DatabaseConnectionDetails;

	/// <summary>
	/// All the SQL Server specific Company database health checks are contained within this class.
	/// </summary>
	internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker {
		#region Table Checks
		/// <summary>
		/// Runs the invalid-value and duplicate checks for fcfdta. The phase is opened first and
		/// closed at the end whether or not the table exists, so a missing table still produces an
		/// empty phase.
		/// </summary>
		private void ValidateTable_fcfdta() {
			HealthCheckerFeedback.LogPhaseStart(@"Table fcfdta", @"fcfdta", @"Custom Field Data");
			if (Database.DoesTableExist(@"fcfdta")) {
				// Each column list below is filtered against these names, so checks for columns
				// absent from this database are dropped rather than failing at read time.
				string[] arrExistingFields = Database.GetAllFieldNames(@"fcfdta");
				List<string> numericIntegerUnsignedFields = new List<string>();
				// Only id is checked for readability, and only when the NumericOutOfRange rule is
				// enabled.
				if (DoCheckRule(HealthCheckerRuleTypes.NumericOutOfRange)) {
					if (arrExistingFields.Contains(@"id"))
						numericIntegerUnsignedFields.Add(@"id");
				}
				// Each entry pairs a column's position in arrExistingFields with its name. The
				// position is later passed as the reader ordinal, so the field-name array must be
				// in the same order as the columns returned by SELECT *.
				List<KeyValuePair<int, string>> dateTimeFields = new List<KeyValuePair<int, string>>();
				if (DoCheckRule(HealthCheckerRuleTypes.DateTimeOutOfRange)) {
					if (arrExistingFields.Contains(@"datecreated"))
						dateTimeFields.Add(new KeyValuePair<int, string>(arrExistingFields.GetArrayIndex(@"datecreated"), @"datecreated"));
				}
				if (DoCheckRule(HealthCheckerRuleTypes.DateTimeOutOfRange)) {
					if (arrExistingFields.Contains(@"datemodified"))
						dateTimeFields.Add(new KeyValuePair<int, string>(arrExistingFields.GetArrayIndex(@"datemodified"), @"datemodified"));
				}
				// Unlike the lists above, this one is filled without consulting any rule; the
				// FieldNull rule is instead checked per row inside the switch below.
				List<KeyValuePair<int, string>> requiredFields = new List<KeyValuePair<int, string>>();
				if (arrExistingFields.Contains(@"id"))
					requiredFields.Add(new KeyValuePair<int, string>(arrExistingFields.GetArrayIndex(@"id"), @"id"));
				if (arrExistingFields.Contains(@"datecreated"))
					requiredFields.Add(new KeyValuePair<int, string>(arrExistingFields.GetArrayIndex(@"datecreated"), @"datecreated"));
				if (arrExistingFields.Contains(@"datemodified"))
					requiredFields.Add(new KeyValuePair<int, string>(arrExistingFields.GetArrayIndex(@"datemodified"), @"datemodified"));
				if (arrExistingFields.Contains(@"state"))
					requiredFields.Add(new KeyValuePair<int, string>(arrExistingFields.GetArrayIndex(@"state"), @"state"));
				// Because requiredFields is filled whenever any of the four columns exists, the
				// full table scan runs in that case even if every rule is disabled.
				if (numericIntegerUnsignedFields.Count > 0 || dateTimeFields.Count > 0 || requiredFields.Count > 0) {
					HealthCheckerFeedback.LogPhaseMessage(@"Checking for invalid values");
					HealthCheckerFeedback.LogStartTime(@"DHC.Table.fcfdta,Summary,Invalid values");
					// A null reader skips the scan, but the end time below is still recorded.
					SqlDataReader oSQLDataReader = Database.GetDataReader(@"SELECT * FROM [fcfdta]", @"fcfdta");
					if (oSQLDataReader != null) {
						int iExpressionCount = 0;
						bool bFirstError = true;
						int iBatchNumber = 0;
						string strTemp = string.Empty;
						// Cancellation is tested before each Read, so a cancelled run stops
						// between rows and still reaches the Close call.
						while (!HealthCheckerFeedback.Result.ProcessCancelled && oSQLDataReader.Read()) {
							// Reset for each row. It collects the columns whose read threw
							// InvalidOperationException, so the required-value checks skip them
							// for this row only.
							List<string> exceptionFields = new List<string>();
							// Numeric Columns
							foreach (string integerField in numericIntegerUnsignedFields) {
								try {
									// The read tests whether the provider can convert the stored
									// value; a failure is caught and logged below instead of
									// ending the scan.
									strTemp = oSQLDataReader[integerField].ToString();
								} catch (InvalidOperationException ex) {
									// The message is matched by prefix to give a clearer overflow
									// explanation; any other InvalidOperationException is logged
									// with its own message.
									if (ex.Message.StartsWith(@"The provider could not determine the Decimal value"))
										HealthCheckerFeedback.LogTableError(@"fcfdta", oSQLDataReader, @"Cannot read value from '" + "fcfdta" + "." + integerField + @"'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", @"id", @"Id", bFirstError);
									else
										HealthCheckerFeedback.LogTableError(@"fcfdta", oSQLDataReader, @"Cannot read value from '" + "fcfdta" + "." + integerField + @"'. Reason: " + ex.Message + ".", @"id", @"Id", bFirstError);
									exceptionFields.Add(integerField);
									bFirstError = false;
								} catch (Exception ex) {
									HealthCheckerFeedback.LogTableError(@"fcfdta", oSQLDataReader, @"Cannot read value from '" + "fcfdta" + "." + integerField + @"'. Reason: " + ex.Message + ".", @"id", @"Id", bFirstError);
									bFirstError = false;
								}
								// Counts numeric reads, not rows. With only id in the list this is
								// one per row, so the batch message appears after rows 100000,
								// 200000 and so on; with NumericOutOfRange disabled it never
								// appears.
								iExpressionCount++;
								// Log Message with batch number every so often
								if (iExpressionCount == 100000) {
									iBatchNumber++;
									HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", iBatchNumber));
									iExpressionCount = 0;
								}
							}
							// Date Columns
							foreach (KeyValuePair<int, string> dateTimeField in dateTimeFields) {
								// Dates from year 1899 onward pass, and earlier ones are split
								// into errors and warnings. For example, year 1700 is logged as an
								// error, 1850 as a warning and 1899 not at all. Null dates are
								// left to the required-value check.
								if (!oSQLDataReader.IsDBNull(dateTimeField.Key) && oSQLDataReader.GetDateTime(dateTimeField.Key).Year < 1899) {
									DateTime dtValue = oSQLDataReader.GetDateTime(dateTimeField.Key);
									// 1753 is the lowest year the SQL Server datetime type
									// accepts, which matches the error text. These date findings
									// always pass true as the last argument and leave bFirstError
									// unchanged.
									if (dtValue.Year < 1753)
										HealthCheckerFeedback.LogTableError(@"fcfdta", oSQLDataReader, @"Invalid date '" + dtValue.ToString(@"dd/MM/yyyy") + @"' in field '" + dateTimeField.Value + @"'. Cannot have a date prior to 01/01/1753.", @"id", @"Unique ID", true);
									else
										HealthCheckerFeedback.LogTableWarning(@"fcfdta", oSQLDataReader, @"Suspect date '" + dtValue.ToString(@"dd/MM/yyyy") + @"' in field '" + dateTimeField.Value + @"'. Very old date encountered.", @"id", @"Unique ID", true);
								}
							}
							// Non-NULL Columns
							bool hideExpressionDetails = arrExistingFields.Contains(@"state") && oSQLDataReader["state"].ToString() == @"2";
							// Rows whose state column reads as 2 have their empty-value findings
							// logged as warnings instead of errors, through hideExpressionDetails
							// set just above.
							foreach (KeyValuePair<int, string> requiredField in requiredFields) {
								// Skipping avoids a second report, and a second failing read, for
								// a column that already threw while being read.
								if (exceptionFields.Contains(requiredField.Value))
									// We have already recorded an issue with the current field so do not have to test if it is null!! as an exception has occurred when we tried to read the value!!!
									continue;
								switch (requiredField.Value) {
									case @"id":
										// A null id is always reported, but an id of zero is
										// reported only when this is not a pre-migration check.
										if (DoCheckRule(HealthCheckerRuleTypes.FieldNull))
											if (oSQLDataReader.IsDBNull(requiredField.Key) || (oSQLDataReader.GetInt32Safe(requiredField.Key) == 0 && !IsPreMigrationHealthCheck)) {
												if (hideExpressionDetails)
													HealthCheckerFeedback.LogTableWarning(@"fcfdta", oSQLDataReader, @"Field 'fcfdta.id' value is empty but should have a value", @"id", @"Id", bFirstError);
												else
													HealthCheckerFeedback.LogTableError(@"fcfdta", oSQLDataReader, @"Field 'fcfdta.id' value is empty but should have a value", @"id", @"Id", bFirstError);
												bFirstError = false;
											}
										break;
									case @"datecreated":
										if (DoCheckRule(HealthCheckerRuleTypes.FieldNull))
											if (oSQLDataReader.IsDBNull(requiredField.Key) || oSQLDataReader.GetDateTime(requiredField.Key) == VariantBlankDate) {
												if (hideExpressionDetails)
													HealthCheckerFeedback.LogTableWarning(@"fcfdta", oSQLDataReader, @"Field 'fcfdta.datecreated' value is empty but should have a value", @"id", @"Id", bFirstError);
												else
													HealthCheckerFeedback.LogTableError(@"fcfdta", oSQLDataReader, @"Field 'fcfdta.datecreated' value is empty but should have a value", @"id", @"Id", bFirstError);
												bFirstError = false;
											}
										break;
									case @"datemodified":
										if (DoCheckRule(HealthCheckerRuleTypes.FieldNull))
											if (oSQLDataReader.IsDBNull(requiredField.Key) || oSQLDataReader.GetDateTime(requiredField.Key) == VariantBlankDate) {
												if (hideExpressionDetails)
													HealthCheckerFeedback.LogTableWarning(@"fcfdta", oSQLDataReader, @"Field 'fcfdta.datemodified' value is empty but should have a value", @"id", @"Id", bFirstError);
												else
													HealthCheckerFeedback.LogTableError(@"fcfdta", oSQLDataReader, @"Field 'fcfdta.datemodified' value is empty but should have a value", @"id", @"Id", bFirstError);
												bFirstError = false;
											}
										break;
									case @"state":
										if (DoCheckRule(HealthCheckerRuleTypes.FieldNull))
											if (oSQLDataReader.IsDBNull(requiredField.Key) || oSQLDataReader.GetInt16Safe(requiredField.Key) == 0) {
												if (hideExpressionDetails)
													HealthCheckerFeedback.LogTableWarning(@"fcfdta", oSQLDataReader, @"Field 'fcfdta.state' value is empty but should have a value", @"id", @"Id", bFirstError);
												else
													HealthCheckerFeedback.LogTableError(@"fcfdta", oSQLDataReader, @"Field 'fcfdta.state' value is empty but should have a value", @"id", @"Id", bFirstError);
												bFirstError = false;
											}
										break;
								}
							}
						}
						// The reader is closed once the loop ends, whether the rows ran out or the
						// run was cancelled.
						oSQLDataReader.Close();
						oSQLDataReader = null;
					}
					HealthCheckerFeedback.LogEndTime(@"DHC.Table.fcfdta,Summary,Invalid values");
				}
				// The server finds duplicates with GROUP BY, so only repeated id values come back.
				// The check is skipped in pre-migration checks, after cancellation, or when id is
				// absent, but its start and end times are still logged.
				if (DoCheckRule(HealthCheckerRuleTypes.Duplicated)) {
					HealthCheckerFeedback.LogStartTime(@"DHC.Table.fcfdta,Summary,Duplicates");
					if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && arrExistingFields.Contains(@"id")) {
						HealthCheckerFeedback.LogPhaseMessage(@"Checking for duplicates");
						SqlDataReader dr = Database.GetDataReader(@"SELECT [id], count(*) FROM [fcfdta] GROUP BY [id] HAVING count(*) > 1", @"fcfdta");
						if (dr != null) {
							int iNewDuplicateBatchCount = 0;
							// Cancellation is not polled inside this loop, so once the query has
							// started every duplicate group is reported.
							while (dr.Read()) {
								// The last argument is true for the first group and again after
								// every 100000 groups, for example groups 1, 100001 and 200001,
								// because the counter resets to zero.
								HealthCheckerFeedback.LogTableError(@"fcfdta", dr, @"Duplicate values '" + dr.GetExpression(@"id") + @"' found in 'id'. This should be unique.", @"id", @"Id", iNewDuplicateBatchCount == 0);
								iNewDuplicateBatchCount++;
								if (iNewDuplicateBatchCount == 100000)
									iNewDuplicateBatchCount = 0;
							}
							dr.Close();
							dr = null;
						}
					}
					HealthCheckerFeedback.LogEndTime(@"DHC.Table.fcfdta,Summary,Duplicates");
				}
			}
			// Closes the phase opened at the start, including when the table does not exist.
			HealthCheckerFeedback.LogPhaseEnd();
		}

		/// <summary>
		/// Applies the same checks as ValidateTable_fcfdta to fgroup. A rule change in one method
		/// usually needs the same change in the other, with the table name kept consistent in every
		/// log key and message.
		/// </summary>
		private void ValidateTable_fgroup() {
			HealthCheckerFeedback.LogPhaseStart(@"Table fgroup", @"fgroup", @"Category Groups");
			if (Database.DoesTableExist(@"fgroup")) {
				string[] arrExistingFields = Database.GetAllFieldNames(@"fgroup");
				List<string> numericIntegerUnsignedFields = new List<string>();
				if (DoCheckRule(HealthCheckerRuleTypes.NumericOutOfRange)) {
					if (arrExistingFields.Contains(@"id"))
						numericIntegerUnsignedFields.Add(@"id");
				}
				List<KeyValuePair<int, string>> dateTimeFields = new List<KeyValuePair<int, string>>();
				if (DoCheckRule(HealthCheckerRuleTypes.DateTimeOutOfRange)) {
					if (arrExistingFields.Contains(@"datecreated"))
						dateTimeFields.Add(new KeyValuePair<int, string>(arrExistingFields.GetArrayIndex(@"datecreated"), @"datecreated"));
				}
				if (DoCheckRule(HealthCheckerRuleTypes.DateTimeOutOfRange)) {
					if (arrExistingFields.Contains(@"datemodified"))
						dateTimeFields.Add(new KeyValuePair<int, string>(arrExistingFields.GetArrayIndex(@"datemodified"), @"datemodified"));
				}
				List<KeyValuePair<int, string>> requiredFields = new List<KeyValuePair<int, string>>();
				if (arrExistingFields.Contains(@"id"))
					requiredFields.Add(new KeyValuePair<int, string>(arrExistingFields.GetArrayIndex(@"id"), @"id"));
				if (arrExistingFields.Contains(@"datecreated"))
					requiredFields.Add(new KeyValuePair<int, string>(arrExistingFields.GetArrayIndex(@"datecreated"), @"datecreated"));
				if (arrExistingFields.Contains(@"datemodified"))
					requiredFields.Add(new KeyValuePair<int, string>(arrExistingFields.GetArrayIndex(@"datemodified"), @"datemodified"));
				if (arrExistingFields.Contains(@"state"))
					requiredFields.Add(new KeyValuePair<int, string>(arrExistingFields.GetArrayIndex(@"state"), @"state"));
				// As with fcfdta, the scan runs whenever id, datecreated, datemodified or state
				// exists, even if the FieldNull rule is off.
				if (numericIntegerUnsignedFields.Count > 0 || dateTimeFields.Count > 0 || requiredFields.Count > 0) {
					HealthCheckerFeedback.LogPhaseMessage(@"Checking for invalid values");
					HealthCheckerFeedback.LogStartTime(@"DHC.Table.fgroup,Summary,Invalid values");
					// SELECT * returns columns in table order, which the stored ordinals in
					// dateTimeFields and requiredFields rely on.
					SqlDataReader oSQLDataReader = Database.GetDataReader(@"SELECT * FROM [fgroup]", @"fgroup");
					if (oSQLDataReader != null) {
						int iExpressionCount = 0;
						bool bFirstError = true;
						int iBatchNumber = 0;
						string strTemp = string.Empty;
						while (!HealthCheckerFeedback.Result.ProcessCancelled && oSQLDataReader.Read()) {
							List<string> exceptionFields = new List<string>();
							// Numeric Columns
							foreach (string integerField in numericIntegerUnsignedFields) {
								try {
									// A value too large for its column throws here, and the catch
									// clauses turn the failure into a logged finding for this row.
									strTemp = oSQLDataReader[integerField].ToString();
								} catch (InvalidOperationException ex) {
									if (ex.Message.StartsWith(@"The provider could not determine the Decimal value"))
										HealthCheckerFeedback.LogTableError(@"fgroup", oSQLDataReader, @"Cannot read value from '" + "fgroup" + "." + integerField + @"'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", @"id", @"Id", bFirstError);
									else
										HealthCheckerFeedback.LogTableError(@"fgroup", oSQLDataReader, @"Cannot read value from '" + "fgroup" + "." + integerField + @"'. Reason: " + ex.Message + ".", @"id", @"Id", bFirstError);
									exceptionFields.Add(integerField);
									bFirstError = false;
								} catch (Exception ex) {
									HealthCheckerFeedback.LogTableError(@"fgroup", oSQLDataReader, @"Cannot read value from '" + "fgroup" + "." + integerField + @"'. Reason: " + ex.Message + ".", @"id", @"Id", bFirstError);
									bFirstError = false;
								}
								// One batch message per 100000 numeric reads. With id as the only
								// numeric column, a 250000-row table produces batch messages 1 and
								// 2.
								iExpressionCount++;
								// Log Message with batch number every so often
								if (iExpressionCount == 100000) {
									iBatchNumber++;
									HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", iBatchNumber));
									iExpressionCount = 0;
								}
							}
							// Date Columns
							foreach (KeyValuePair<int, string> dateTimeField in dateTimeFields) {
								// The year is read twice, once for the test and once for the
								// message. Only years before 1899 reach the error or warning
								// split.
								if (!oSQLDataReader.IsDBNull(dateTimeField.Key) && oSQLDataReader.GetDateTime(dateTimeField.Key).Year < 1899) {
									DateTime dtValue = oSQLDataReader.GetDateTime(dateTimeField.Key);
									if (dtValue.Year < 1753)
										HealthCheckerFeedback.LogTableError(@"fgroup", oSQLDataReader, @"Invalid date '" + dtValue.ToString(@"dd/MM/yyyy") + @"' in field '" + dateTimeField.Value + @"'. Cannot have a date prior to 01/01/1753.", @"id", @"Unique ID", true);
									else
										HealthCheckerFeedback.LogTableWarning(@"fgroup", oSQLDataReader, @"Suspect date '" + dtValue.ToString(@"dd/MM/yyyy") + @"' in field '" + dateTimeField.Value + @"'. Very old date encountered.", @"id", @"Unique ID", true);
								}
							}
							// Non-NULL Columns
							bool hideExpressionDetails = arrExistingFields.Contains(@"state") && oSQLDataReader["state"].ToString() == @"2";
							foreach (KeyValuePair<int, string> requiredField in requiredFields) {
								// Only InvalidOperationException failures land in exceptionFields,
								// so columns that failed with other exceptions are still checked
								// here.
								if (exceptionFields.Contains(requiredField.Value))
									// We have already recorded an issue with the current field so do not have to test if it is null!! as an exception has occurred when we tried to read the value!!!
									continue;
								switch (requiredField.Value) {
									case @"id":
										// Zero ids are tolerated in pre-migration checks; a null
										// id is reported in both modes.
										if (DoCheckRule(HealthCheckerRuleTypes.FieldNull))
											if (oSQLDataReader.IsDBNull(requiredField.Key) || (oSQLDataReader.GetInt32Safe(requiredField.Key) == 0 && !IsPreMigrationHealthCheck)) {
												if (hideExpressionDetails)
													HealthCheckerFeedback.LogTableWarning(@"fgroup", oSQLDataReader, @"Field 'fgroup.id' value is empty but should have a value", @"id", @"Id", bFirstError);
												else
													HealthCheckerFeedback.LogTableError(@"fgroup", oSQLDataReader, @"Field 'fgroup.id' value is empty but should have a value", @"id", @"Id", bFirstError);
												bFirstError = false;
											}
										break;
									case @"datecreated":
										if (DoCheckRule(HealthCheckerRuleTypes.FieldNull))
											if (oSQLDataReader.IsDBNull(requiredField.Key) || oSQLDataReader.GetDateTime(requiredField.Key) == VariantBlankDate) {
												if (hideExpressionDetails)
													HealthCheckerFeedback.LogTableWarning(@"fgroup", oSQLDataReader, @"Field 'fgroup.datecreated' value is empty but should have a value", @"id", @"Id", bFirstError);
												else
													HealthCheckerFeedback.LogTableError(@"fgroup", oSQLDataReader, @"Field 'fgroup.datecreated' value is empty but should have a value", @"id", @"Id", bFirstError);
												bFirstError = false;
											}
										break;
									case @"datemodified":
										if (DoCheckRule(HealthCheckerRuleTypes.FieldNull))
											if (oSQLDataReader.IsDBNull(requiredField.Key) || oSQLDataReader.GetDateTime(requiredField.Key) == VariantBlankDate) {
												if (hideExpressionDetails)
													HealthCheckerFeedback.LogTableWarning(@"fgroup", oSQLDataReader, @"Field 'fgroup.datemodified' value is empty but should have a value", @"id", @"Id", bFirstError);
												else
													HealthCheckerFeedback.LogTableError(@"fgroup", oSQLDataReader, @"Field 'fgroup.datemodified' value is empty but should have a value", @"id", @"Id", bFirstError);
												bFirstError = false;
											}
										break;
									case @"state":
										if (DoCheckRule(HealthCheckerRuleTypes.FieldNull))
											if (oSQLDataReader.IsDBNull(requiredField.Key) || oSQLDataReader.GetInt16Safe(requiredField.Key) == 0) {
												if (hideExpressionDetails)
													HealthCheckerFeedback.LogTableWarning(@"fgroup", oSQLDataReader, @"Field 'fgroup.state' value is empty but should have a value", @"id", @"Id", bFirstError);
												else
													HealthCheckerFeedback.LogTableError(@"fgroup", oSQLDataReader, @"Field 'fgroup.state' value is empty but should have a value", @"id", @"Id", bFirstError);
												bFirstError = false;
											}
										break;
								}
							}
						}
						oSQLDataReader.Close();
						oSQLDataReader = null;
					}
					// Written after the scan, whether it finished, was cancelled or never opened a
					// reader.
					HealthCheckerFeedback.LogEndTime(@"DHC.Table.fgroup,Summary,Invalid values");
				}
				if (DoCheckRule(HealthCheckerRuleTypes.Duplicated)) {
					HealthCheckerFeedback.LogStartTime(@"DHC.Table.fgroup,Summary,Duplicates");
					// Pre-migration checks leave out the duplicate query entirely.
					if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && arrExistingFields.Contains(@"id")) {
						HealthCheckerFeedback.LogPhaseMessage(@"Checking for duplicates");
						SqlDataReader dr = Database.GetDataReader(@"SELECT [id], count(*) FROM [fgroup] GROUP BY [id] HAVING count(*) > 1", @"fgroup");
						if (dr != null) {
							int iNewDuplicateBatchCount = 0;
							while (dr.Read()) {
								// Each row is one duplicated id value together with its count, so
								// a value stored three times gives a single finding.
								HealthCheckerFeedback.LogTableError(@"fgroup", dr, @"Duplicate values '" + dr.GetExpression(@"id") + @"' found in 'id'. This should be unique.", @"id", @"Id", iNewDuplicateBatchCount == 0);
								iNewDuplicateBatchCount++;
								if (iNewDuplicateBatchCount == 100000)
									iNewDuplicateBatchCount = 0;
							}
							dr.Close();
							dr = null;
						}
					}
					HealthCheckerFeedback.LogEndTime(@"DHC.Table.fgroup,Summary,Duplicates");
				}
			}
			// Ends the fgroup phase, matching the LogPhaseStart call at the top of this method.
			HealthCheckerFeedback.LogPhaseEnd();
		}
		#endregion
	}
}
