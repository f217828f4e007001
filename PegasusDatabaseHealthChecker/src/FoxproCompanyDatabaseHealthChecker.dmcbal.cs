/*
 * Checks the dmcbal table ("Contract Balances") for values that cannot be read, dates that are too
 * old, compulsory fields that are blank, numeric values outside set limits, and duplicate id
 * values. Each problem is reported through HealthCheckerFeedback as an error or a warning against
 * the row that holds it. The method first builds lists of the columns that the enabled rules apply
 * to. It then reads every row once with a single data reader and runs all the per-row checks in
 * that one pass. A separate GROUP BY query finds duplicate ids, and the whole run sits between
 * LogPhaseStart and LogPhaseEnd.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Validation Code

		/// <summary>
        /// This will validate the data that is stored in passed tables for invalid data.
        /// </summary>
        private void ValidateTable_dmcbal()
        {
            // The phase is opened before the existence check, so the LogPhaseEnd at the end of the
            // method closes it even when the table is missing and nothing else runs.
            HealthCheckerFeedback.LogPhaseStart("Table dmcbal", "dmcbal", "Contract Balances");

          	// Check if the table exists before checking for invalid data
			if (Database.DoesTableExist("dmcbal"))
			{
                // Each check below first tests this field list, so a column the table does not
                // have is skipped without error. The position of a name in this list also gives
                // that column's ordinal in the reader.
                var fields = Database.GetAllFieldNames("dmcbal");

                // These columns are only read as strings to catch provider read failures. Each is
                // added only when the default-value rule is enabled and the column exists.
                var numericFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.Validation_DefaultValue) && fields.Contains("id")) numericFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.Validation_DefaultValue) && fields.Contains("servid")) numericFields.Add("servid");
                if (DoCheckRule(HealthCheckerRuleTypes.Validation_DefaultValue) && fields.Contains("poval")) numericFields.Add("poval");
                if (DoCheckRule(HealthCheckerRuleTypes.Validation_DefaultValue) && fields.Contains("callcount")) numericFields.Add("callcount");
                if (DoCheckRule(HealthCheckerRuleTypes.Validation_DefaultValue) && fields.Contains("hourcount")) numericFields.Add("hourcount");
                if (DoCheckRule(HealthCheckerRuleTypes.Validation_DefaultValue) && fields.Contains("roundmins")) numericFields.Add("roundmins");

                var dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.Validation_DateFields) && fields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.Validation_DateFields) && fields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.Validation_DateFields) && fields.Contains("startdate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("startdate") + 1, "startdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.Validation_DateFields) && fields.Contains("enddate")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("enddate") + 1, "enddate"));

                // Unlike the two lists above, this list does not depend on any rule. Each case in
                // the switch below checks its own rule, so a column listed here may end up with no
                // check at all.
                var compulsoryFields = new List<KeyValuePair<int, string>>();
                if (fields.Contains("id")) compulsoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("id") + 1, "id"));
                if (fields.Contains("datecreated")) compulsoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fields.Contains("datemodified")) compulsoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (fields.Contains("state")) compulsoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("state") + 1, "state")); 
                if (fields.Contains("poval")) compulsoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("poval") + 1, "poval")); 
                if (fields.Contains("callcount")) compulsoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("callcount") + 1, "callcount"));
                if (fields.Contains("hourcount")) compulsoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("hourcount") + 1, "hourcount"));
                if (fields.Contains("roundmins")) compulsoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("roundmins") + 1, "roundmins")); 
                
                // The scan runs only if some list has entries. Because compulsoryFields ignores
                // the rules, a table with an id column is still read row by row even when every
                // validation rule is turned off.
                if (numericFields.Count > 0 || dateFields.Count > 0 || compulsoryFields.Count > 0)
                { 
					#region Validate Table dmcbal

                    // Not all the checks in the scan are about invalid values, since some look for
                    // blank compulsory fields.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    // Start the timing now as we are about to get a reader from the database table - which all happens as its opened even though we are reading ahead
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmcbal,Summary,Invalid values");

                    // RecNo() is selected first, which puts every table column one place to the
                    // right. That shift is the reason for the +1 added to each ordinal above.
                    var reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM dmcbal", "dmcbal");
                    if (reader != null)
                    {
                        // This count goes up once for each numeric column read, not once for each
                        // row. It is used only to space out the progress messages.
                        var count = 0;

                        // Reset the flag for displaying feedback information telling the user to change any Sage Support records
                        var repair_SageSupport = true;

                        // Keep track (only logging) how many batches we have done
                        int totalBatches = 0;
                        // This value is only assigned so that reading the column can throw; it is
                        // never used after that.
                        var LastValue = String.Empty;

                        // Cancellation is tested before each row is read, so a cancelled run stops
                        // between rows and never partway through one.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // List of fields that are not checked due to database errors.
                            List<string> ErrorFields = new List<string>();
                            // Validate the dmcbal numeric fields
                            foreach (var field in numericFields)
                            {
                                // The rows of a database error list are built again for each row,
                                // so a read failure only affects the checks on that same row.
                                try
                                {
                                    // Converting the column to a string forces the provider to
                                    // decode the stored value. A value too large for the column's
                                    // decimal type throws here instead of surfacing later in the
                                    // checks.
                                    LastValue = reader[field].ToString();
                                }
                                catch (InvalidOperationException exc)
                                {
                                    // The provider's message is matched by its opening text so the
                                    // user gets a plainer explanation. Any other
                                    // InvalidOperationException is reported with its own message.
                                    if (exc.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("dmcbal", reader, "Cannot read value from 'dmcbal." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", repair_SageSupport);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmcbal", reader, "Cannot read value from 'dmcbal." + field + "'. Reason: " + exc.Message + ".", "id", "Id", repair_SageSupport);
                                    // A column that failed to read is left out of the compulsory
                                    // and range checks for this row. Without this, GetDecimalSafe
                                    // on the same column could fail again or report a misleading
                                    // value.
                                    ErrorFields.Add(field);
                                    // The repair flag is true only for the first problem logged in
                                    // the whole scan and stays false after that. It is never set
                                    // back to true for later rows.
                                    repair_SageSupport = false;
                                }
                                catch (Exception exc)
                                {
                                    // Other exceptions are logged the same way, but the column is
                                    // not added to ErrorFields, so the compulsory checks below
                                    // still run on it.
                                    HealthCheckerFeedback.LogTableError("dmcbal", reader, "Cannot read value from 'dmcbal." + field + "'. Reason: " + exc.Message + ".", "id", "Id", repair_SageSupport);
                                    repair_SageSupport = false;
                                }

                                // With all six numeric columns present, 100,000 reads are reached
                                // about every 16,667 rows. With no numeric columns, no batch
                                // message is ever written.
                                count++;

                                // We do a batch of 100,000 to give some indication we are making some progress, but without the overhead of setting a marker for every single record
                                if (count == 100000)
                                {
                                    totalBatches++;
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {totalBatches}");
                                    count = 0;
                                }
                            }

                            // Validate the table date fields
                            foreach (var field in dateFields)
                            {
                                // Only dates before 1899 are looked at. A null date is skipped
                                // here and is handled by the blank-value checks when the column is
                                // compulsory.
                                if (!reader.IsDBNull(field.Key) && reader.GetDateTime(field.Key).Year < 1899)
                                {
                                    var value = reader.GetDateTime(field.Key);

                                    // Years before 1753 are errors and 1753 to 1898 are warnings.
                                    // For example, 1752-12-31 is an error, 1800-06-01 is a
                                    // warning, and 1899-01-01 gives no message. These date
                                    // messages always pass true as the repair flag and never clear
                                    // it.
                                    if (value.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("dmcbal", reader, "Invalid date '" + value.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmcbal", reader, "Suspect date '" + value.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // check if the state field to see if the record should be live or not.
                            var IsInvalidRecord = false;
                            // A state of 2 marks the row as one whose blank-value problems are
                            // logged as warnings instead of errors. The numeric range checks below
                            // do not use this flag.
                            if (fields.Contains("state") && (reader["state"].ToString() == "2")) IsInvalidRecord = true;


                            // check if we have any blank fields that should not be blank
                            foreach (var field in compulsoryFields)
                            {
                                if (!ErrorFields.Contains(field.Value))
                                {

                                    // Every column added to compulsoryFields has a case here. The
                                    // id, date and state cases check for blank values, while
                                    // poval, callcount, hourcount and roundmins check numeric
                                    // ranges.
                                    switch (field.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Validation_BlankValue))
                                            {
                                                // A zero id counts as blank only outside a
                                                // pre-migration check. During a pre-migration check,
                                                // only a null id is reported.
                                                if (reader.IsDBNull(field.Key) || (reader.GetDecimalSafe(field.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    if (IsInvalidRecord)
                                                        HealthCheckerFeedback.LogTableWarning("dmcbal", reader, "Field 'dmcbal.id' value is empty but should have a value", "id", "Id", repair_SageSupport);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmcbal", reader, "Field 'dmcbal.id' value is empty but should have a value", "id", "Id", repair_SageSupport);
                                                    repair_SageSupport = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Validation_BlankValue))
                                            {
                                                // Besides null, a date equal to the class's
                                                // VariantBlankDate counts as empty.
                                                if ((reader.IsDBNull(field.Key)) || (reader.GetDateTime(field.Key) == this.VariantBlankDate))
                                                {
                                                    if (IsInvalidRecord)
                                                        HealthCheckerFeedback.LogTableWarning("dmcbal", reader, "Field 'dmcbal.datecreated' value is empty but should have a value", "id", "Id", repair_SageSupport);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmcbal", reader, "Field 'dmcbal.datecreated' value is empty but should have a value", "id", "Id", repair_SageSupport);
                                                    repair_SageSupport = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Validation_BlankValue))
                                            {
                                                if ((reader.IsDBNull(field.Key)) || (reader.GetDateTime(field.Key) == this.VariantBlankDate))
                                                {
                                                    if (IsInvalidRecord)
                                                        HealthCheckerFeedback.LogTableWarning("dmcbal", reader, "Field 'dmcbal.datemodified' value is empty but should have a value", "id", "Id", repair_SageSupport);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmcbal", reader, "Field 'dmcbal.datemodified' value is empty but should have a value", "id", "Id", repair_SageSupport);
                                                    repair_SageSupport = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Validation_BlankValue))
                                            {
                                                // A state of zero counts as empty, just like null. A
                                                // row whose state is 2 passes this test and only
                                                // affects whether messages are errors or warnings.
                                                if (reader.IsDBNull(field.Key) || reader.GetInt16Safe(field.Key) == 0)
                                                {
                                                    if (IsInvalidRecord)
                                                        HealthCheckerFeedback.LogTableWarning("dmcbal", reader, "Field 'dmcbal.state' value is empty but should have a value", "id", "Id", repair_SageSupport);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmcbal", reader, "Field 'dmcbal.state' value is empty but should have a value", "id", "Id", repair_SageSupport);
                                                    repair_SageSupport = false;
                                                }
                                            }
                                            break;
                                        case "poval":
                                            // The poval range problems are logged as warnings,
                                            // while the other numeric columns log theirs as
                                            // errors.
                                            if (DoCheckRule(HealthCheckerRuleTypes.Validation_NumericMinOverflow))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    // The value is read here only to be shown in the
                                                    // message. The comparison itself is done by
                                                    // FieldValueIsLess on the reader column.
                                                    var fieldValue = reader.GetDecimalSafe(field.Key);
                                                    var minValue = (decimal)-99999999999;
                                                    // Zero is excluded before the comparison. For
                                                    // example, a poval of -100000000000 is below
                                                    // -99999999999 and logs a warning, while 0 is never
                                                    // reported.
                                                    if (fieldValue != 0 && reader.FieldValueIsLess(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmcbal", reader, $"Field 'dmcbal.poval' value '{fieldValue}' is less than the expected minimum value '{minValue}' for this field", "id", "Id", repair_SageSupport);
                                                        repair_SageSupport = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.Validation_NumericMaxOverflow))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    var fieldValue = reader.GetDecimalSafe(field.Key);
                                                    // The upper limit has one more digit than the size
                                                    // of the lower limit. A poval of 1000000000000 is
                                                    // over it, while 999999999999 is not.
                                                    var maxValue = (decimal)999999999999;
                                                    if (fieldValue != 0 && reader.FieldValueIsGreater(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmcbal", reader, $"Field 'dmcbal.poval' value '{fieldValue}' is greater than the expected maximum value '{maxValue}' for this field", "id", "Id", repair_SageSupport);
                                                        repair_SageSupport = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "callcount":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Validation_NumericMinOverflow))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    var fieldValue = reader.GetDecimalSafe(field.Key);
                                                    // callcount and hourcount share the range -99999 to
                                                    // 999999. The limits in the message text are written
                                                    // out as literals, so they must be changed together
                                                    // with these values.
                                                    var minValue = (decimal)-99999;
                                                    if (fieldValue != 0 && reader.FieldValueIsLess(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcbal", reader, $"Field 'dmcbal.callcount' value '{fieldValue}' is less than the allowed minimum value '-99999' that should be stored in the database field", "id", "Id", repair_SageSupport);
                                                        repair_SageSupport = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.Validation_NumericMaxOverflow))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    var fieldValue = reader.GetDecimalSafe(field.Key);
                                                    var maxValue = (decimal)999999;
                                                    // For example, a callcount of 1000000 is greater
                                                    // than 999999 and is logged as an error. A value of
                                                    // 999999 passes.
                                                    if (fieldValue != 0 && reader.FieldValueIsGreater(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcbal", reader, $"Field 'dmcbal.callcount' value '{fieldValue}' is greater than the allowed maximum value '999999' that should be stored in the database field", "id", "Id", repair_SageSupport);
                                                        repair_SageSupport = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "hourcount":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Validation_NumericMinOverflow))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    var fieldValue = reader.GetDecimalSafe(field.Key);
                                                    // Same range as callcount. Each of the two rules is
                                                    // checked on its own, so turning on just one of them
                                                    // gives only the low or only the high check.
                                                    var minValue = (decimal)-99999;
                                                    if (fieldValue != 0 && reader.FieldValueIsLess(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcbal", reader, $"Field 'dmcbal.hourcount' value '{fieldValue}' is less than the allowed minimum value '-99999' that should be stored in the database field", "id", "Id", repair_SageSupport);
                                                        repair_SageSupport = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.Validation_NumericMaxOverflow))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    var fieldValue = reader.GetDecimalSafe(field.Key);
                                                    var maxValue = (decimal)999999;
                                                    if (fieldValue != 0 && reader.FieldValueIsGreater(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcbal", reader, $"Field 'dmcbal.hourcount' value '{fieldValue}' is greater than the allowed maximum value '999999' that should be stored in the database field", "id", "Id", repair_SageSupport);
                                                        repair_SageSupport = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "roundmins":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Validation_NumericMinOverflow))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    var fieldValue = reader.GetDecimalSafe(field.Key);
                                                    var minValue = (decimal)-9;
                                                    if (fieldValue != 0 && reader.FieldValueIsLess(field.Key, minValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcbal", reader, $"Field 'dmcbal.roundmins' value '{fieldValue}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Id", repair_SageSupport);
                                                        repair_SageSupport = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.Validation_NumericMaxOverflow))
                                            {
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    var fieldValue = reader.GetDecimalSafe(field.Key);
                                                    // As in the other range checks, a zero value is
                                                    // skipped before the comparison.
                                                    var maxValue = (decimal)99;
                                                    if (fieldValue != 0 && reader.FieldValueIsGreater(field.Key, maxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcbal", reader, $"Field 'dmcbal.roundmins' value '{fieldValue}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Id", repair_SageSupport);
                                                        repair_SageSupport = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // The reader is closed even after a cancelled run, because the loop exits
                        // normally when the cancel flag is set.
                        reader.Close();
                        reader = null;
                    }

                    // This ends the timing begun before the reader was opened, so the time covers
                    // opening the reader and the whole row scan.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmcbal,Summary,Invalid values");

                    #endregion
                }

				// Are we checking for duplicates records
				if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
				{
                    #region Check for Duplicate Records

                    // Start the timing now as we are about to do the Group By (aggregation) on the database table
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmcbal,Summary,Duplicates");

                    // Check for duplicate records in this table
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (!IsPreMigrationHealthCheck) && fields.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Only ids that appear more than once come back, one row for each repeated
                        // id with how many times it appears. Rows with the same id are not listed
                        // one by one.
                        var reader = Database.GetDataReader("SELECT id, count(*) FROM dmcbal GROUP BY id HAVING count(*) > 1", "dmcbal");
                        if (reader != null)
                        {
                            var count = 0;
                            // This loop does not test the cancel flag. Once the query has run, all
                            // of its duplicate rows are logged.
                            while (reader.Read())
                            {
                                HealthCheckerFeedback.LogTableError("dmcbal", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (count == 0));
                                count++;

                                // Resetting at 100,000 means, for example, that the 100,001st
                                // duplicate is again logged with the repair flag set to true.
                                if (count == 100000) count = 0;
                            }
                            reader.Close();
                            reader = null;
                        }
                    }

                    // The timing is closed even when cancellation, a pre-migration check or a
                    // missing id column meant the duplicate query never ran.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmcbal,Summary,Duplicates");

                    #endregion
                }
			}
            
            HealthCheckerFeedback.LogPhaseEnd();
		}
        #endregion
    }
}
