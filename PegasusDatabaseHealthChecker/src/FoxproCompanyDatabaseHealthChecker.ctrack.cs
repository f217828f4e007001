/*
 * Scans the ctrack table of a FoxPro company database and reports bad data through
 * HealthCheckerFeedback. After confirming the table exists and reading its column names, it builds
 * three column lists: columns to read-test, date columns, and columns with per-field null, range
 * or code rules. It then streams the rows through one data reader, applying those lists to each
 * row. Next come a grouped query for duplicate id values and a series of LEFT OUTER JOIN queries
 * that find ctrack rows with no parent in cname, cware, ihead, cbatch, cserno, cstwh, ctran,
 * cgline or crline. Rules are gated by DoCheckRule, columns by their presence in the schema, and
 * later stages by the shared cancellation flag, with timing bracketed by matching
 * LogStartTime/LogEndTime keys.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;


namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
	    /// <summary>
	    /// Performs quality assurance check on the underlying data in the ctrack table.
	    /// </summary>
	    private void ValidateTable_ctrack()
	    {
		    // Opens the feedback phase for this table. The method has no return statement, so the
		    // LogPhaseEnd call at its end always closes this phase, including when the table does
		    // not exist.
		    HealthCheckerFeedback.LogPhaseStart("Table ctrack", "ctrack", "Tracking of Items");
            
		    // When the table is missing, no check runs and only the phase start and end are
		    // logged.
		    if (Database.DoesTableExist("ctrack"))
		    {
		        // These column names drive every later step. A check runs only for a column
		        // present in this table's schema, so a database whose ctrack lacks a column skips
		        // that column's checks instead of failing on a missing field.
		        var allFieldNames = Database.GetAllFieldNames("ctrack");

                // Range checks decimal/int
                var numericFieldNames = new List<string>();
                // Columns collected here are not compared with any bounds. The scan only reads
                // each one and converts it to text, so a stored value the provider cannot decode
                // is reported as unreadable. The minimum and maximum limits are applied later, in
                // the per-field switch, under CheckMinRange and CheckMaxRange.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForRange))
                    if (allFieldNames.Contains("id"))
                        numericFieldNames.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForRange))
                    if (allFieldNames.Contains("ck_czsplit"))
                        numericFieldNames.Add("ck_czsplit");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForRange))
                    if (allFieldNames.Contains("ck_qty"))
                        numericFieldNames.Add("ck_qty");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForRange))
                    if (allFieldNames.Contains("ck_lineno"))
                        numericFieldNames.Add("ck_lineno");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForRange))
                    if (allFieldNames.Contains("ck_crline"))
                        numericFieldNames.Add("ck_crline");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForRange))
                    if (allFieldNames.Contains("ck_czpsplit"))
                        numericFieldNames.Add("ck_czpsplit");
                // ck_ctranid is only read-tested here. It has no bound check in the switch below;
                // its non-zero values are instead joined to ctran in the orphan stage.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForRange))
                    if (allFieldNames.Contains("ck_ctranid"))
                        numericFieldNames.Add("ck_ctranid");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForRange))
                    if (allFieldNames.Contains("ck_dcline"))
                        numericFieldNames.Add("ck_dcline");

                // Date range checks
                var dateFieldNames = new List<KeyValuePair<int, string>>();
                // Each entry pairs a reader ordinal with the column name. The ordinal is the
                // column's position in allFieldNames plus one, because the scan query puts RecNo()
                // first and shifts every table column right by one. For example, with a zero-based
                // position of 3 in the name list, the column is read at ordinal 4.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidDateRange))
                    if (allFieldNames.Contains("datecreated"))
                        dateFieldNames.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidDateRange))
                    if (allFieldNames.Contains("datemodified"))
                        dateFieldNames.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidDateRange))
                    if (allFieldNames.Contains("ck_ctdate"))
                        dateFieldNames.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("ck_ctdate") + 1, "ck_ctdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidDateRange))
                    if (allFieldNames.Contains("ck_sldate"))
                        dateFieldNames.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("ck_sldate") + 1, "ck_sldate"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidDateRange))
                    if (allFieldNames.Contains("ck_useby"))
                        dateFieldNames.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("ck_useby") + 1, "ck_useby"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidDateRange))
                    if (allFieldNames.Contains("sq_crdate"))
                        dateFieldNames.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
                
                // These columns must be read as check for nulls
                var mandatoryFields = new List<KeyValuePair<int, string>>();
                // mandatoryFields is built without any DoCheckRule test; each rule is tested per
                // field inside the switch. Because of that, the presence of any of these columns
                // is enough to start the row scan, even when every rule type is off. Entries use
                // the same plus-one ordinal offset as the date list.
                if (allFieldNames.Contains("id")) mandatoryFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("id") + 1, "id"));
                if (allFieldNames.Contains("datecreated")) mandatoryFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (allFieldNames.Contains("datemodified")) mandatoryFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (allFieldNames.Contains("state")) mandatoryFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("state") + 1, "state"));
                if (allFieldNames.Contains("ck_czsplit")) mandatoryFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("ck_czsplit") + 1, "ck_czsplit"));
                if (allFieldNames.Contains("ck_cttype")) mandatoryFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("ck_cttype") + 1, "ck_cttype"));
                if (allFieldNames.Contains("ck_qty")) mandatoryFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("ck_qty") + 1, "ck_qty"));
                if (allFieldNames.Contains("ck_lineno")) mandatoryFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("ck_lineno") + 1, "ck_lineno"));
                if (allFieldNames.Contains("ck_crline")) mandatoryFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("ck_crline") + 1, "ck_crline"));
                if (allFieldNames.Contains("ck_czpsplit")) mandatoryFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("ck_czpsplit") + 1, "ck_czpsplit"));
                if (allFieldNames.Contains("ck_dcline")) mandatoryFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("ck_dcline") + 1, "ck_dcline"));

                // If there are no columns to check then skip out straight away
                if (numericFieldNames.Count > 0 || dateFieldNames.Count > 0 || mandatoryFields.Count > 0)
                {
                    // The row scan runs only when at least one of the three lists has entries.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    // This key is closed by the LogEndTime call with the same text after the
                    // reader is closed. That call also runs when GetDataReader returns null.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ctrack,Summary,Invalid values");
                    // RecNo() is FoxPro's physical record number, selected first as recno ahead of
                    // all table columns; this is the source of the plus-one offset on every
                    // ordinal above. A null reader skips the scan, but the timing is still closed.
                    var dataReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM ctrack", "ctrack");
                    if (dataReader != null)
                    {
                        // count and batchCount only feed progress messages. rowIsValid is passed
                        // as the last argument of most log calls in the scan and is set to false
                        // once a problem is logged. fieldValue receives each converted numeric
                        // value.
                        var count = 0;
                        var rowIsValid = true;
                        var batchCount = 0;
                        var fieldValue = string.Empty;
                        // Cancellation is tested before each Read, so a cancel stops the scan
                        // between rows. The reader is still closed and the end time still logged
                        // afterwards.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dataReader.Read())
                        {
                            // Holds, for the current row only, the numeric columns whose read
                            // threw InvalidOperationException. The mandatory checks skip those
                            // names, so an unreadable value is not read a second time by
                            // GetDecimalSafe or the range helpers.
                            var columnNoFound = new List<string>();
                            
                            // Check for integers or decimal columns that are not numbers
                            foreach (var fieldName in numericFieldNames)
                            {
                                // Reading the column by name and converting it to string forces
                                // the provider to decode the stored value. A decimal that does not
                                // fit throws at this point instead of producing a value.
                                try
                                {
                                    fieldValue = dataReader[fieldName].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // The exception text is matched by its prefix to select a
                                    // plainer explanation for the provider's decimal decoding
                                    // failure. Any other InvalidOperationException is reported
                                    // with its own message appended.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("ctrack", dataReader, "Cannot read value from 'ctrack." + fieldName + "'. " +
                                            "The most likely reason for this is that the value assigned to the field is too large for the field to hold.",
                                            "id", "Id", rowIsValid);
                                    else
                                        HealthCheckerFeedback.LogTableError("ctrack", dataReader, "Cannot read value from 'ctrack." + fieldName + "'. Reason: " + ex.Message + ".",
                                            "id", "Id", rowIsValid);
                                
                                    // Recording the column here makes the switch below skip its
                                    // null and range checks for this row.
                                    columnNoFound.Add(fieldName);
                                    rowIsValid = false;
                                }
                                catch (Exception ex)
                                {
                                    // Other exception types are logged in the same way, but the
                                    // column is not added to columnNoFound. As a result, the
                                    // switch below still runs its checks on it for this row.
                                    HealthCheckerFeedback.LogTableError("ctrack", dataReader, "Cannot read value from 'ctrack." + fieldName + "'. Reason: " + ex.Message + ".", 
                                        "id", "Id", rowIsValid);
                                    rowIsValid = false;
                                }

                                // count advances once per numeric column read, not once per row.
                                // With all eight numeric columns present, the first batch message
                                // appears after 12,500 rows (8 × 12,500 = 100,000). If
                                // numericFieldNames is empty, no batch messages are produced.
                                count++;
                                if (count == 100000)
                                {
                                    batchCount++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCount));
                                    count = 0;
                                }
                            }

                            // Check invalid dates
                            foreach (var fieldProperties in dateFieldNames)
                            {
                                // Null dates are ignored, and only a year before 1899 is examined
                                // further. A year before 1753 gives an error; any other year in
                                // that range gives a warning. For example, 1752 is an error, 1800
                                // is a warning and 1899 is not reported. Date findings pass true
                                // as the last argument and leave rowIsValid unchanged.
                                if (!dataReader.IsDBNull(fieldProperties.Key) && dataReader.GetDateTime(fieldProperties.Key).Year < 1899)
                                {
                                    var dateValue = dataReader.GetDateTime(fieldProperties.Key);
                                    // The value is read a second time here and formatted as
                                    // dd/MM/yyyy for the message, whether the finding is an error
                                    // or a warning.
                                    if (dateValue.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("ctrack", dataReader, $"Invalid date '{dateValue.ToString("dd/MM/yyyy")}' in field '{fieldProperties.Value}'. Cannot have a date prior to 01/01/1753.", 
                                            "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("ctrack", dataReader, $"Suspect date '{dateValue.ToString("dd/MM/yyyy")}' in field '{fieldProperties.Value}'. Very old date encountered.", 
                                            "id", "Unique ID", true);
                                }
                            }

		            		// Suspended records can have null values as they are work in progress so will need to downgrade error messages to warnings
		            		var isSuspended = allFieldNames.Contains("state") && dataReader["state"].ToString() == "2";

                            // Check for empty strings on all mandatory columns
                            foreach (var fieldProperties in mandatoryFields)
                            {
	                            // Mandatory fields whose value could not be read in the numeric
	                            // pass are skipped for this row. Every other listed field goes
	                            // through the switch.
	                            if (!columnNoFound.Contains(fieldProperties.Value))
	                            {
		                            // Each case tests its own rule type before reading the value.
		                            // Turning a rule off therefore skips both the read and the log
		                            // for that field.
		                            switch (fieldProperties.Value)
		                            {
			                            case "id":
                                            // && binds tighter than ||, so a null id is always
                                            // reported, while an id of zero is reported only
                                            // outside a pre-migration check. For example, id 0 in
                                            // a pre-migration run passes, and the same row in a
                                            // normal run is flagged.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForNulls))
                                                if (dataReader.IsDBNull(fieldProperties.Key) || dataReader.GetDecimalSafe(fieldProperties.Key) == 0 && !IsPreMigrationHealthCheck)
                                                {
                                                    // isSuspended is true only when the table has a
                                                    // state column whose text is exactly "2". A null
                                                    // state converts to an empty string, so it counts as
                                                    // not suspended. Suspended rows get a warning
                                                    // instead of an error, but rowIsValid becomes false
                                                    // either way.
                                                    if (isSuspended)
                                                        HealthCheckerFeedback.LogTableWarning("ctrack", dataReader, "Field 'ctrack.id' value is empty but should have a value", 
                                                            "id", "Id", rowIsValid);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ctrack", dataReader, "Field 'ctrack.id' value is empty but should have a value", 
                                                            "id", "Id", rowIsValid);
                                                    rowIsValid = false;
                                                }
				                            break;

			                            case "datecreated":
                                            // A datecreated that is null, or equal to
                                            // VariantBlankDate, counts as empty. The same
                                            // suspended-row downgrade from error to warning
                                            // applies.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForNulls))
                                                if (dataReader.IsDBNull(fieldProperties.Key) || dataReader.GetDateTime(fieldProperties.Key) == VariantBlankDate)
                                                {
                                                    if (isSuspended)
                                                        HealthCheckerFeedback.LogTableWarning("ctrack", dataReader, "Field 'ctrack.datecreated' value is empty but should have a value", 
                                                            "id", "Id", rowIsValid);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ctrack", dataReader, "Field 'ctrack.datecreated' value is empty but should have a value", 
                                                            "id", "Id", rowIsValid);
                                                    rowIsValid = false;
                                                }
				                            break;

			                            case "datemodified":
                                            // Same emptiness test as datecreated: null, or equal
                                            // to VariantBlankDate.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForNulls))
                                                if (dataReader.IsDBNull(fieldProperties.Key) || dataReader.GetDateTime(fieldProperties.Key) == VariantBlankDate)
                                                {
                                                    if (isSuspended)
                                                        HealthCheckerFeedback.LogTableWarning("ctrack", dataReader, "Field 'ctrack.datemodified' value is empty but should have a value", 
                                                            "id", "Id", rowIsValid);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ctrack", dataReader, "Field 'ctrack.datemodified' value is empty but should have a value", 
                                                            "id", "Id", rowIsValid);
                                                    rowIsValid = false;
                                                }
				                            break;

			                            case "state":
                                            // A null state, or a state reading as zero through
                                            // GetInt16Safe, is treated as empty.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForNulls))
                                                if (dataReader.IsDBNull(fieldProperties.Key) || dataReader.GetInt16Safe(fieldProperties.Key) == 0)
                                                {
                                                    if (isSuspended)
                                                        HealthCheckerFeedback.LogTableWarning("ctrack", dataReader, "Field 'ctrack.state' value is empty but should have a value",
                                                            "id", "Id", rowIsValid);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ctrack", dataReader, "Field 'ctrack.state' value is empty but should have a value", 
                                                            "id", "Id", rowIsValid);
                                                    rowIsValid = false;
                                                }
				                            break;

			                            case "ck_czsplit":
                                            // Minimum and maximum are checked independently, under
                                            // CheckMinRange and CheckMaxRange, and a null value
                                            // skips both. A value of zero passes whatever the
                                            // bounds, because the != 0 test short-circuits before
                                            // the comparison. The comparison is done by
                                            // FieldValueIsLess on the ordinal; the decoded decimal
                                            // feeds only the zero test and the message. With a
                                            // minimum of -999, a value of -1000 is an error and
                                            // -999 passes.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckMinRange))
                                                if (!dataReader.IsDBNull(fieldProperties.Key))
                                                {
                                                    var fieldValueDecimal = dataReader.GetDecimalSafe(fieldProperties.Key);
                                                    var minSplitValue = new decimal(-999);
                                                    if (fieldValueDecimal != 0 && dataReader.FieldValueIsLess(fieldProperties.Key, minSplitValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ctrack", dataReader, $"Field 'ctrack.ck_czsplit' value '{fieldValueDecimal}' is less than the allowed minimum value '-999' that should be stored in the database field", 
                                                            "id", "Id",	rowIsValid);
                                                        rowIsValid = false;
                                                    }
                                                }
                                            // With a maximum of 9999, a value of 10000 is an error
                                            // and 9999 passes. The value is decoded again,
                                            // separately from the minimum check.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckMaxRange))
                                                if (!dataReader.IsDBNull(fieldProperties.Key))
                                                {
                                                    var fieldValueDecimal = dataReader.GetDecimalSafe(fieldProperties.Key);
                                                    var maximumValue = new decimal(9999);
                                                    if (fieldValueDecimal != 0 && dataReader.FieldValueIsGreater(fieldProperties.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ctrack", dataReader, $"Field 'ctrack.ck_czsplit' value '{fieldValueDecimal}' is greater than the allowed maximum value '9999' that should be stored in the database field", 
                                                            "id", "Id", rowIsValid);
                                                        rowIsValid = false;
                                                    }
                                                }
				                            break;

			                            case "ck_cttype":
                                            // ck_cttype must equal one of eleven single-letter
                                            // codes. The comparison is ordinal string inequality,
                                            // so case matters. An unrecognised code is logged only
                                            // as a warning, yet still sets rowIsValid to false. A
                                            // null value is not checked.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForListItems))
                                                if (!dataReader.IsDBNull(fieldProperties.Key))
                                                {
                                                    var fieldValueString = dataReader.GetStringSafe(fieldProperties.Key);
                                                    if (fieldValueString != "A" && fieldValueString != "D" && fieldValueString != "I" && fieldValueString != "J" && fieldValueString != "N" && fieldValueString != "O" && 
                                                        fieldValueString != "R" && fieldValueString != "T" && fieldValueString != "V" && fieldValueString != "W" && fieldValueString != "X")
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ctrack", dataReader, $"Unrecognized code '{fieldValueString.ToKeyDisplayText()}' in field 'ctrack.{fieldProperties.Value}'. " +
                                                            "Recognized codes are 'A, D, I, J, N, O, R, T, V, W, X'", 
                                                            "id", "Id", rowIsValid);
                                                        rowIsValid = false;
                                                    }
                                                }
				                            break;

			                            case "ck_qty":
                                            // ck_qty bounds are not symmetric: -99999999 below
                                            // (eight nines) and 999999999 above (nine nines). For
                                            // example, -100000000 is reported as too small,
                                            // 1000000000 as too large, and -99999999 passes.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckMinRange))
                                                if (!dataReader.IsDBNull(fieldProperties.Key))
                                                {
                                                    var fieldValueDecimal = dataReader.GetDecimalSafe(fieldProperties.Key);
                                                    var minimumValue = new decimal(-99999999);
                                                    if (fieldValueDecimal != 0 && dataReader.FieldValueIsLess(fieldProperties.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ctrack", dataReader, $"Field 'ctrack.ck_qty' value '{fieldValueDecimal}' is less than the allowed minimum value '-99999999' that should be stored in the database field", 
                                                            "id", "Id", rowIsValid);
                                                        rowIsValid = false;
                                                    }
                                                }
                                            // Upper bound for ck_qty. As in every range case, zero
                                            // is never reported.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckMaxRange))
                                                if (!dataReader.IsDBNull(fieldProperties.Key))
                                                {
                                                    var fieldValueDecimal = dataReader.GetDecimalSafe(fieldProperties.Key);
                                                    var maximumValue = new decimal(999999999);
                                                    if (fieldValueDecimal != 0 && dataReader.FieldValueIsGreater(fieldProperties.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ctrack", dataReader, $"Field 'ctrack.ck_qty' value '{fieldValueDecimal}' is greater than the allowed maximum value '999999999' that should be stored in the database field", 
                                                            "id", "Id", rowIsValid);
                                                        rowIsValid = false;
                                                    }
                                                }
				                            break;

			                            case "ck_lineno":
                                            // ck_lineno allows -999999 to 9999999. For example,
                                            // -1000000 is too small, 10000000 is too large, and
                                            // 9999999 passes.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckMinRange))
                                                if (!dataReader.IsDBNull(fieldProperties.Key))
                                                {
                                                    var fieldValueDecimal = dataReader.GetDecimalSafe(fieldProperties.Key);
                                                    var minimumValue = new decimal(-999999);
                                                    if (fieldValueDecimal != 0 && dataReader.FieldValueIsLess(fieldProperties.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ctrack", dataReader, $"Field 'ctrack.ck_lineno' value '{fieldValueDecimal}' is less than the allowed minimum value '-999999' that should be stored in the database field", 
                                                            "id", "Id",	rowIsValid);
                                                        rowIsValid = false;
                                                    }
                                                }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckMaxRange))
                                                if (!dataReader.IsDBNull(fieldProperties.Key))
                                                {
                                                    var fieldValueDecimal = dataReader.GetDecimalSafe(fieldProperties.Key);
                                                    var maximumValue = new decimal(9999999);
                                                    if (fieldValueDecimal != 0 && dataReader.FieldValueIsGreater(fieldProperties.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ctrack", dataReader, $"Field 'ctrack.ck_lineno' value '{fieldValueDecimal}' is greater than the allowed maximum value '9999999' that should be stored in the database field", 
                                                            "id", "Id", rowIsValid);
                                                        rowIsValid = false;
                                                    }
                                                }
				                            break;

			                            case "ck_crline":
                                            // ck_crline uses the same bounds as ck_lineno: -999999
                                            // to 9999999.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckMinRange))
                                                if (!dataReader.IsDBNull(fieldProperties.Key))
                                                {
                                                    var fieldValueDecimal = dataReader.GetDecimalSafe(fieldProperties.Key);
                                                    var minimumValue = new decimal(-999999);
                                                    if (fieldValueDecimal != 0 && dataReader.FieldValueIsLess(fieldProperties.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ctrack", dataReader, $"Field 'ctrack.ck_crline' value '{fieldValueDecimal}' is less than the allowed minimum value '-999999' that should be stored in the database field", 
                                                            "id", "Id", rowIsValid);
                                                        rowIsValid = false;
                                                    }
                                                }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckMaxRange))
                                                if (!dataReader.IsDBNull(fieldProperties.Key))
                                                {
                                                    var fieldValueDecimal = dataReader.GetDecimalSafe(fieldProperties.Key);
                                                    var maximumValue = new decimal(9999999);
                                                    if (fieldValueDecimal != 0 && dataReader.FieldValueIsGreater(fieldProperties.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ctrack", dataReader, $"Field 'ctrack.ck_crline' value '{fieldValueDecimal}' is greater than the allowed maximum value '9999999' that should be stored in the database field", 
                                                            "id", "Id", rowIsValid);
                                                        rowIsValid = false;
                                                    }
                                                }
				                            break;

			                            case "ck_czpsplit":
                                            // ck_czpsplit uses the same bounds as ck_czsplit: -999
                                            // to 9999.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckMinRange))
                                                if (!dataReader.IsDBNull(fieldProperties.Key))
                                                {
                                                    var fieldValueDecimal = dataReader.GetDecimalSafe(fieldProperties.Key);
                                                    var minimumValue = new decimal(-999);
                                                    if (fieldValueDecimal != 0 && dataReader.FieldValueIsLess(fieldProperties.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ctrack", dataReader, $"Field 'ctrack.ck_czpsplit' value '{fieldValueDecimal}' is less than the allowed minimum value '-999' that should be stored in the database field", 
                                                            "id", "Id", rowIsValid);
                                                        rowIsValid = false;
                                                    }
                                                }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckMaxRange))
                                                if (!dataReader.IsDBNull(fieldProperties.Key))
                                                {
                                                    var fieldValueDecimal = dataReader.GetDecimalSafe(fieldProperties.Key);
                                                    var maximumValue = new decimal(9999);
                                                    if (fieldValueDecimal != 0 && dataReader.FieldValueIsGreater(fieldProperties.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ctrack", dataReader, $"Field 'ctrack.ck_czpsplit' value '{fieldValueDecimal}' is greater than the allowed maximum value '9999' that should be stored in the database field", 
                                                            "id", "Id", rowIsValid);
                                                        rowIsValid = false;
                                                    }
                                                }
				                            break;

			                            case "ck_dcline":
                                            // ck_dcline uses the same bounds as ck_lineno: -999999
                                            // to 9999999, with zero and null skipped.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckMinRange))
                                                if (!dataReader.IsDBNull(fieldProperties.Key))
                                                {
                                                    var fieldValueDecimal = dataReader.GetDecimalSafe(fieldProperties.Key);
                                                    var minimumValue = new decimal(-999999);
                                                    if (fieldValueDecimal != 0 && dataReader.FieldValueIsLess(fieldProperties.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ctrack", dataReader, $"Field 'ctrack.ck_dcline' value '{fieldValueDecimal}' is less than the allowed minimum value '-999999' that should be stored in the database field", 
                                                            "id", "Id", rowIsValid);
                                                        rowIsValid = false;
                                                    }
                                                }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckMaxRange))
                                                if (!dataReader.IsDBNull(fieldProperties.Key))
                                                {
                                                    var fieldValueDecimal = dataReader.GetDecimalSafe(fieldProperties.Key);
                                                    var maximumValue = new decimal(9999999);
                                                    if (fieldValueDecimal != 0 && dataReader.FieldValueIsGreater(fieldProperties.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ctrack", dataReader, $"Field 'ctrack.ck_dcline' value '{fieldValueDecimal}' is greater than the allowed maximum value '9999999' that should be stored in the database field", 
                                                            "id", "Id", rowIsValid);
                                                        rowIsValid = false;
                                                    }
                                                }
				                            break;
		                            }
	                            }
                            }
                        }
                        // The reader is closed before any later query opens its own. Clearing the
                        // local drops the reference.
                        dataReader.Close();
                        dataReader = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.ctrack,Summary,Invalid values");
                }

                // Check for duplicates in primary keys
                if (DoCheckRule(HealthCheckerRuleTypes.CheckDuplicates))
                {
                    // This timing pair wraps the cancellation and pre-migration tests, so start
                    // and end are logged whenever the duplicate rule is on, even if no query runs.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ctrack,Summary,Duplicates");
                    // Duplicate detection is skipped for pre-migration checks and after a cancel.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck)
                    {
                        if (allFieldNames.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            // The query returns one row per id value that appears more than once.
                            // For example, three rows sharing one id produce a single error, not
                            // three.
                            var dataReader = Database.GetDataReader("SELECT id, count(*) FROM ctrack GROUP BY id HAVING count(*) > 1", "ctrack");
                            if (dataReader != null)
                            {
                                var count = 0;
                                while (dataReader.Read())
                                {
                                    // GetExpression("id") supplies the grouped id value for the
                                    // message. count == 0 makes the last argument true only for
                                    // the first row and again after each wrap of count.
                                    HealthCheckerFeedback.LogTableError("ctrack", dataReader, 
                                        "Duplicate values '" + dataReader.GetExpression("id")  + "' found in '" + "id" + "'. This should be unique.", 
                                        "id", "Id", count == 0);
                                    // count wraps to zero at 100,000, so the last argument is true
                                    // for result rows 1, 100,001, 200,001 and so on. The same
                                    // counter pattern is used in every orphan check below.
                                    count++;
                                    if (count == 100000) 
                                        count = 0;
                                }
                                dataReader.Close();
                                dataReader = null;
                            }
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.ctrack,Summary,Duplicates");
                }

                // Check for orphaned references
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForOrphanedReferences))
                {
                    // Each orphan check has its own cancellation test, so a cancel between checks
                    // skips the remaining ones. The read loops themselves do not test
                    // cancellation, so a check already running reads all its rows.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        // Links ck_cnref to cname.cn_ref. The parent's column names are fetched
                        // first, so the join runs only when the parent key column exists. The
                        // start and end timing is logged whenever ck_cnref exists.
                        if (allFieldNames.Contains("ck_cnref"))
                        {
                            HealthCheckerFeedback.LogStartTime("DHC.Table.ctrack,cname,Orphans");
                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                            var foreingKeySearchFieldNames = Database.GetAllFieldNames("cname", "ctrack");
                            if (foreingKeySearchFieldNames.Contains("cn_ref"))
                            {
                                // The LEFT OUTER JOIN keeps every ctrack row, and where no parent
                                // matches, parent.cn_ref is null. IsNull therefore selects exactly
                                // the unmatched rows. Rows whose ck_cnref equals an empty string
                                // are excluded. == is FoxPro's exact string comparison.
                                var dataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM ctrack child LEFT OUTER JOIN cname parent on child.ck_cnref == parent.cn_ref where IsNull(parent.cn_ref) and (child.ck_cnref != \"\") ", "ctrack");
                                if (dataReader != null)
                                {
                                    var count = 0;
                                    while (dataReader.Read())
                                    {
                                        HealthCheckerFeedback.LogTableError("ctrack", dataReader, "Referential integrity issue. No matching record can be found in 'cname' for foreign key '" +
                                            dataReader["ck_cnref"].ToKeyDisplayText() + "'", "id", "Id", count == 0);
                                        count++;
                                        if (count == 100000) 
                                            count = 0;
                                    }
                                    dataReader.Close();
                                    dataReader = null;
                                }
                            }
                            HealthCheckerFeedback.LogEndTime("DHC.Table.ctrack,cname,Orphans");
                        }
                    }
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        if (allFieldNames.Contains("ck_cwref"))
                        {
                            HealthCheckerFeedback.LogStartTime("DHC.Table.ctrack,cware,Orphans");
                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                            var foreingKeySearchFieldNames = Database.GetAllFieldNames("cware", "ctrack");
                            if (foreingKeySearchFieldNames.Contains("cw_code"))
                            {
                                // Same pattern as the cname check, matching ck_cwref against
                                // cware.cw_code and excluding empty references.
                                var dataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM ctrack child LEFT OUTER JOIN cware parent on child.ck_cwref == parent.cw_code where IsNull(parent.cw_code) and (child.ck_cwref != \"\") ", "ctrack");
                                if (dataReader != null)
                                {
                                    var count = 0;
                                    while (dataReader.Read())
                                    {
                                        HealthCheckerFeedback.LogTableError("ctrack", dataReader, "Referential integrity issue. No matching record can be found in 'cware' for foreign key '" +
                                            dataReader["ck_cwref"].ToKeyDisplayText() + "'", "id", "Id", count == 0);
                                        count++;
                                        if (count == 100000) 
                                            count = 0;
                                    }
                                    dataReader.Close();
                                    dataReader = null;
                                }
                            }
                            HealthCheckerFeedback.LogEndTime("DHC.Table.ctrack,cware,Orphans");
                        }
                    }
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        // Links the document reference ck_documnt to ihead.ih_doc. Rows with an
                        // empty ck_documnt are not reported.
                        if (allFieldNames.Contains("ck_documnt"))
                        {
                            HealthCheckerFeedback.LogStartTime("DHC.Table.ctrack,ihead,Orphans");
                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                            var foreingKeySearchFieldNames = Database.GetAllFieldNames("ihead", "ctrack");
                            if (foreingKeySearchFieldNames.Contains("ih_doc"))
                            {
                                var dataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM ctrack child LEFT OUTER JOIN ihead parent on child.ck_documnt == parent.ih_doc where IsNull(parent.ih_doc) and (child.ck_documnt != \"\") ", "ctrack");
                                if (dataReader != null)
                                {
                                    var count = 0;
                                    while (dataReader.Read())
                                    {
                                        HealthCheckerFeedback.LogTableError("ctrack", dataReader, "Referential integrity issue. No matching record can be found in 'ihead' for foreign key '" +
                                            dataReader["ck_documnt"].ToKeyDisplayText() + "'", "id", "Id", count == 0);
                                        count++;
                                        if (count == 100000) 
                                            count = 0;
                                    }
                                    dataReader.Close();
                                    dataReader = null;
                                }
                            }
                            HealthCheckerFeedback.LogEndTime("DHC.Table.ctrack,ihead,Orphans");
                        }
                    }
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        // The join itself includes child.ck_cusref == "", so only rows with an
                        // empty ck_cusref can match a batch, and the WHERE clause keeps only such
                        // rows. It also requires at least one of the three keys to be non-empty.
                        // For example, ck_cnref "X", ck_cubref "B1" and an empty ck_cusref are
                        // reported when cbatch has no row with cb_cnref "X" and cb_cubref "B1".
                        // Rows with ck_cusref set are handled by the cserno check below.
                        if (allFieldNames.Contains("ck_cnref") && allFieldNames.Contains("ck_cubref") && allFieldNames.Contains("ck_cusref"))
                        {
                            HealthCheckerFeedback.LogStartTime("DHC.Table.ctrack,cbatch,Orphans");
                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                            var foreingKeySearchFieldNames = Database.GetAllFieldNames("cbatch", "ctrack");
                            if (foreingKeySearchFieldNames.Contains("cb_cnref") && foreingKeySearchFieldNames.Contains("cb_cubref"))
                            {
                                var dataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM ctrack child LEFT OUTER JOIN cbatch parent on child.ck_cnref == parent.cb_cnref and child.ck_cubref == parent.cb_cubref and child.ck_cusref == \"\" where IsNull(parent.cb_cnref) and (child.ck_cnref != \"\" or child.ck_cubref != \"\" or child.ck_cusref != \"\") and (child.ck_cusref == \"\")", "ctrack");
                                if (dataReader != null)
                                {
                                    var count = 0;
                                    while (dataReader.Read())
                                    {
                                        // The message joins the three key values with '|' in the
                                        // order ck_cnref, ck_cubref, ck_cusref, including the
                                        // empty one.
                                        HealthCheckerFeedback.LogTableError("ctrack", dataReader, "Referential integrity issue. No matching record can be found in 'cbatch' for foreign key '" +
                                            dataReader["ck_cnref"].ToKeyDisplayText() + "|" + dataReader["ck_cubref"].ToKeyDisplayText() + "|" + dataReader["ck_cusref"].ToKeyDisplayText() + "'", 
                                            "id", "Id", count == 0);
                                        count++;
                                        if (count == 100000) 
                                            count = 0;
                                    }
                                    dataReader.Close();
                                    dataReader = null;
                                }
                            }
                            HealthCheckerFeedback.LogEndTime("DHC.Table.ctrack,cbatch,Orphans");
                        }
                    }
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        // Mirrors the cbatch check. Only rows with an empty ck_cubref are
                        // considered, and they are matched on ck_cnref and ck_cusref against
                        // cserno.ce_cnref and ce_cusref. A row where both ck_cubref and ck_cusref
                        // are empty but ck_cnref is set passes both filters, so it is checked
                        // against cbatch and against cserno.
                        if (allFieldNames.Contains("ck_cnref") && allFieldNames.Contains("ck_cusref") && allFieldNames.Contains("ck_cubref"))
                        {
                            HealthCheckerFeedback.LogStartTime("DHC.Table.ctrack,cserno,Orphans");
                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                            var foreingKeySearchFieldNames = Database.GetAllFieldNames("cserno", "ctrack");
                            if (foreingKeySearchFieldNames.Contains("ce_cnref") && foreingKeySearchFieldNames.Contains("ce_cusref"))
                            {
                                var dataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM ctrack child LEFT OUTER JOIN cserno parent on child.ck_cnref == parent.ce_cnref and child.ck_cusref == parent.ce_cusref and child.ck_cubref == \"\" where IsNull(parent.ce_cnref) and (child.ck_cnref != \"\" or child.ck_cusref != \"\" or child.ck_cubref != \"\") and (child.ck_cubref == \"\")", "ctrack");
                                if (dataReader != null)
                                {
                                    var count = 0;
                                    while (dataReader.Read())
                                    {
                                        HealthCheckerFeedback.LogTableError("ctrack", dataReader, "Referential integrity issue. No matching record can be found in 'cserno' for foreign key '" +
                                            dataReader["ck_cnref"].ToKeyDisplayText() + "|" + dataReader["ck_cusref"].ToKeyDisplayText() + "|" + dataReader["ck_cubref"].ToKeyDisplayText() + "'", 
                                            "id", "Id", count == 0);
                                        count++;
                                        if (count == 100000) 
                                            count = 0;
                                    }
                                    dataReader.Close();
                                    dataReader = null;
                                }
                            }
                            HealthCheckerFeedback.LogEndTime("DHC.Table.ctrack,cserno,Orphans");
                        }
                    }
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        if (allFieldNames.Contains("ck_cnref") && allFieldNames.Contains("ck_cwref"))
                        {
                            HealthCheckerFeedback.LogStartTime("DHC.Table.ctrack,cstwh,Orphans");
                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                            var foreingKeySearchFieldNames = Database.GetAllFieldNames("cstwh", "ctrack");
                            if (foreingKeySearchFieldNames.Contains("cs_ref") && foreingKeySearchFieldNames.Contains("cs_whar"))
                            {
                                // Only the first four characters of ck_cwref are compared with
                                // cs_whar; FoxPro's Substr is 1-based. Both ck_cnref and that
                                // prefix must be non-empty for a row to be checked, because the
                                // WHERE clause uses and.
                                var dataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM ctrack child LEFT OUTER JOIN cstwh parent on child.ck_cnref == parent.cs_ref and Substr(child.ck_cwref, 1, 4) == parent.cs_whar where IsNull(parent.cs_ref) and (child.ck_cnref != \"\" and Substr(child.ck_cwref, 1, 4) != \"\") ", "ctrack");
                                if (dataReader != null)
                                {
                                    var count = 0;
                                    while (dataReader.Read())
                                    {
                                        // PadRight(255).Substring(0, 4) gives the same four
                                        // characters as the query's Substr. It also cannot throw
                                        // when ck_cwref is shorter than four characters; for
                                        // example, "W1" becomes "W1" followed by two spaces.
                                        HealthCheckerFeedback.LogTableError("ctrack", dataReader, "Referential integrity issue. No matching record can be found in 'cstwh' for foreign key '" +
                                            dataReader["ck_cnref"].ToKeyDisplayText() + "|" + dataReader["ck_cwref"].ToString().PadRight(255).Substring(0, 4).ToKeyDisplayText() + "'", 
                                            "id", "Id", count == 0);
                                        count++;
                                        if (count == 100000) 
                                            count = 0;
                                    }
                                    dataReader.Close();
                                    dataReader = null;
                                }
                            }
                            HealthCheckerFeedback.LogEndTime("DHC.Table.ctrack,cstwh,Orphans");
                        }
                    }
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        // ck_ctranid is numeric, so an unset reference is zero rather than an
                        // empty string, and zero is excluded from the orphan query.
                        if (allFieldNames.Contains("ck_ctranid"))
                        {
                            HealthCheckerFeedback.LogStartTime("DHC.Table.ctrack,ctran,Orphans");
                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                            var foreingKeySearchFieldNames = Database.GetAllFieldNames("ctran", "ctrack");
                            if (foreingKeySearchFieldNames.Contains("id"))
                            {
                                var dataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM ctrack child LEFT OUTER JOIN ctran parent on child.ck_ctranid == parent.id where IsNull(parent.id) and (child.ck_ctranid != 0) ", "ctrack");
                                if (dataReader != null)
                                {
                                    var count = 0;
                                    while (dataReader.Read())
                                    {
                                        HealthCheckerFeedback.LogTableError("ctrack", dataReader, "Referential integrity issue. No matching record can be found in 'ctran' for foreign key '" +
                                            dataReader["ck_ctranid"].ToKeyDisplayText() + "'", "id", "Id", count == 0);
                                        count++;
                                        if (count == 100000) 
                                            count = 0;
                                    }
                                    dataReader.Close();
                                    dataReader = null;
                                }
                            }
                            HealthCheckerFeedback.LogEndTime("DHC.Table.ctrack,ctran,Orphans");
                        }
                    }
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        // The cgline link needs both parts: ck_grnref must be non-empty and
                        // ck_lineno non-zero. A row with only one of them set is not checked.
                        if (allFieldNames.Contains("ck_grnref") && allFieldNames.Contains("ck_lineno"))
                        {
                            HealthCheckerFeedback.LogStartTime("DHC.Table.ctrack,cgline,Orphans");
                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                            var foreingKeySearchFieldNames = Database.GetAllFieldNames("cgline", "ctrack");
                            if (foreingKeySearchFieldNames.Contains("ci_chref") && foreingKeySearchFieldNames.Contains("ci_line"))
                            {
                                var dataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM ctrack child LEFT OUTER JOIN cgline parent on child.ck_grnref == parent.ci_chref and child.ck_lineno == parent.ci_line where IsNull(parent.ci_chref) and (child.ck_grnref != \"\" and child.ck_lineno != 0) ", "ctrack");
                                if (dataReader != null)
                                {
                                    var count = 0;
                                    while (dataReader.Read())
                                    {
                                        HealthCheckerFeedback.LogTableError("ctrack", dataReader, "Referential integrity issue. No matching record can be found in 'cgline' for foreign key '" +
                                            dataReader["ck_grnref"].ToKeyDisplayText() + "|" + dataReader["ck_lineno"].ToKeyDisplayText() + "'", "id", "Id", count == 0);
                                        count++;
                                        if (count == 100000) 
                                            count = 0;
                                    }
                                    dataReader.Close();
                                    dataReader = null;
                                }
                            }
                            HealthCheckerFeedback.LogEndTime("DHC.Table.ctrack,cgline,Orphans");
                        }
                    }
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        // Unlike cgline, this check uses or. A row with either ck_crref non-empty
                        // or ck_crline non-zero is checked. For example, an empty ck_crref with
                        // ck_crline 3 is reported unless crline has a row with an empty ri_rhref
                        // and ri_line 3.
                        if (allFieldNames.Contains("ck_crref") && allFieldNames.Contains("ck_crline"))
                        {
                            HealthCheckerFeedback.LogStartTime("DHC.Table.ctrack,crline,Orphans");
                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                            var foreingKeySearchFieldNames = Database.GetAllFieldNames("crline", "ctrack");
                            if (foreingKeySearchFieldNames.Contains("ri_rhref") && foreingKeySearchFieldNames.Contains("ri_line"))
                            {
                                var dataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM ctrack child LEFT OUTER JOIN crline parent on child.ck_crref == parent.ri_rhref and child.ck_crline == parent.ri_line where IsNull(parent.ri_rhref) and (child.ck_crref != \"\" or child.ck_crline != 0) ", "ctrack");
                                if (dataReader != null)
                                {
                                    var count = 0;
                                    while (dataReader.Read())
                                    {
                                        HealthCheckerFeedback.LogTableError("ctrack", dataReader, "Referential integrity issue. No matching record can be found in 'crline' for foreign key '" +
                                            dataReader["ck_crref"].ToKeyDisplayText() + "|" + dataReader["ck_crline"].ToKeyDisplayText() + "'", "id", "Id", count == 0);
                                        count++;
                                        if (count == 100000) 
                                            count = 0;
                                    }
                                    dataReader.Close();
                                    dataReader = null;
                                }
                            }
                            HealthCheckerFeedback.LogEndTime("DHC.Table.ctrack,crline,Orphans");
                        }
                    }
                    // Logged whenever the orphan rule is on, including when cancellation or
                    // missing columns skipped every individual orphan check.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.ctrack,Orphans");
                }
            }
            // Closes the phase opened at the start of the method; this call is reached whether or
            // not ctrack exists.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
