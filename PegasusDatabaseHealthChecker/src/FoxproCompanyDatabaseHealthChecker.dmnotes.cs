using System;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region dmnotes

        void ValidateTable_dmnotes()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dmnotes", "dmnotes", "Notes");

            // A missing dmnotes table is not reported. The phase is simply opened and closed with
            // no checks run.
            if (Database.DoesTableExist("dmnotes"))
            {
                var fieldNames = Database.GetAllFieldNames("dmnotes");

                // Quickly check for the existence of empty fields
                var blankFields = new System.Collections.Generic.List<string>();

                if (DoCheckRule(HealthCheckerRuleTypes.EmptyStrings) && fieldNames.Contains("id")) blankFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyStrings) && fieldNames.Contains("noteid")) blankFields.Add("noteid");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyStrings) && fieldNames.Contains("contid")) blankFields.Add("contid");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyStrings) && fieldNames.Contains("groupid")) blankFields.Add("groupid");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyStrings) && fieldNames.Contains("ownerid")) blankFields.Add("ownerid");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyStrings) && fieldNames.Contains("createdid")) blankFields.Add("createdid");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyStrings) && fieldNames.Contains("activid")) blankFields.Add("activid");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyStrings) && fieldNames.Contains("duration")) blankFields.Add("duration");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyStrings) && fieldNames.Contains("sprojid")) blankFields.Add("sprojid");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyStrings) && fieldNames.Contains("helpid")) blankFields.Add("helpid");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyStrings) && fieldNames.Contains("servid")) blankFields.Add("servid");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyStrings) && fieldNames.Contains("eregid")) blankFields.Add("eregid");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyStrings) && fieldNames.Contains("cost")) blankFields.Add("cost");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyStrings) && fieldNames.Contains("servperiod")) blankFields.Add("servperiod");

                // Quickly check for the existence of invalid dates
                var invalidDates = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, string>>();

                // Ordinals are shifted by one because every row read here comes from "SELECT
                // RecNo() as recno, *", which puts recno at ordinal 0. A field at index 0 in
                // fieldNames is therefore read at ordinal 1, and one at index 5 at ordinal 6.
                if (DoCheckRule(HealthCheckerRuleTypes.BlankDates) && fieldNames.Contains("datecreated")) invalidDates.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.BlankDates) && fieldNames.Contains("datemodified")) invalidDates.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.BlankDates) && fieldNames.Contains("notedate")) invalidDates.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("notedate") + 1, "notedate"));

                var mandatoryFields =
                    new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, string>>();

                // These ordinals carry the same +1 shift for the leading recno column. Only fields
                // that exist in the table are added, so an older table without, say, servperiod
                // just skips that check.
                if (fieldNames.Contains("id")) mandatoryFields.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));
                if (fieldNames.Contains("datecreated")) mandatoryFields.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fieldNames.Contains("datemodified")) mandatoryFields.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (fieldNames.Contains("state")) mandatoryFields.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));
                if (fieldNames.Contains("noteid")) mandatoryFields.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("noteid") + 1, "noteid"));
                if (fieldNames.Contains("contid")) mandatoryFields.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("contid") + 1, "contid"));
                if (fieldNames.Contains("ownerid")) mandatoryFields.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("ownerid") + 1, "ownerid"));
                if (fieldNames.Contains("notedate")) mandatoryFields.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("notedate") + 1, "notedate"));
                if (fieldNames.Contains("notetime")) mandatoryFields.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("notetime") + 1, "notetime"));
                if (fieldNames.Contains("subject")) mandatoryFields.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("subject") + 1, "subject"));
                if (fieldNames.Contains("duration")) mandatoryFields.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("duration") + 1, "duration"));
                if (fieldNames.Contains("cost")) mandatoryFields.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("cost") + 1, "cost"));
                if (fieldNames.Contains("servperiod")) mandatoryFields.Add(new System.Collections.Generic.KeyValuePair<int, string>(fieldNames.GetArrayIndex("servperiod") + 1, "servperiod"));

                // mandatoryFields is filled whenever any listed column exists, with no rule test,
                // so the full row scan runs for almost every table shape.
                if (blankFields.Count > 0 || invalidDates.Count > 0 || mandatoryFields.Count > 0)
                {
                    // Check for specifically invalid values
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmnotes,Summary,Invalid values");

                    // A null reader means the query could not run. In that case the invalid-value
                    // scan is skipped, but its timing is still logged.
                    OleDbDataReader dataReaderInvalidValueSet = Database.GetDataReader("SELECT RecNo() as recno, * FROM dmnotes", "dmnotes");

                    if (dataReaderInvalidValueSet != null)
                    {
                        var loopCounter     = 0;
                        var showTableHeader = true;
                        var batchCount      = 0;
                        var columnValue     = string.Empty;

                        // The scan stops at the next row once the shared result reports
                        // cancellation, so a cancelled run can leave the table part-checked with
                        // only the rows read so far reported.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dataReaderInvalidValueSet.Read())
                        {

                            // Blank Strings
                            var invalidStringFields = new System.Collections.Generic.List<string>();

                            // This loop only tests whether each value can be read at all. A
                            // readable value is never compared to an empty string here, so only
                            // read failures are reported.
                            foreach (var fieldName in blankFields)
                            {
                                try
                                {
                                    // Check for valid string values
                                    columnValue = dataReaderInvalidValueSet[fieldName].ToString();
                                }
                                catch (InvalidOperationException operationEx)
                                {
                                    // The provider raises this message when a stored number is
                                    // wider than the column's declared size, so it gets a plainer
                                    // explanation. The match relies on the message text staying
                                    // the same.
                                    if (operationEx.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("dmnotes", dataReaderInvalidValueSet,
                                            "Cannot read value from 'dmnotes." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.",
                                            "id", "Id", showTableHeader);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmnotes", dataReaderInvalidValueSet,
                                            "Cannot read value from 'dmnotes." + fieldName + "'. Reason: " + operationEx.Message + ".",
                                            "id", "Id", showTableHeader);

                                    // Only InvalidOperationException marks the field as unreadable
                                    // for this row. The mandatory checks below then skip it rather
                                    // than reading the same bad value again. Any other exception
                                    // is logged but the field is still checked below.
                                    invalidStringFields.Add(fieldName);
                                    // The table header is printed with the first reported issue
                                    // only, and later issues from this scan share that header.
                                    showTableHeader = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("dmnotes", dataReaderInvalidValueSet,
                                        "Cannot read value from 'dmnotes." + fieldName + "'. Reason: " + ex.Message + ".",
                                        "id", "Id", showTableHeader);
                                    showTableHeader = false;
                                }

                                // This counts field reads, not rows. With all 14 blank-check
                                // fields present, the batch message appears about every 7,143 rows
                                // (100,000 / 14). With no blank fields it never appears.
                                loopCounter++;
                                if (loopCounter == 100000)
                                {
                                    batchCount++;
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {batchCount}");
                                    loopCounter = 0;
                                }
                            }

                            // Blank Dates
                            foreach (var field in invalidDates)
                            {
                                // Only non-null dates before 1899 are reported. Years 1753 to 1898
                                // give a warning, and anything earlier gives an error.
                                if (!dataReaderInvalidValueSet.IsDBNull(field.Key) && dataReaderInvalidValueSet.GetDateTime(field.Key).Year < 1899)
                                {
                                    var invalidDate = dataReaderInvalidValueSet.GetDateTime(field.Key);

                                    // Dates before 1753 cannot be formatted or handled reliably
                                    // further on, so they are errors rather than warnings.
                                    if (invalidDate.Year < 1753)
                                        // The year '1583' is beyond the range of dates supported by the calendar used by the current culture.'
                                        // Must be < 1753
                                        HealthCheckerFeedback.LogTableError("dmnotes", dataReaderInvalidValueSet,
                                            "Invalid date '" + invalidDate.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Cannot have a date prior to 01/01/1753.",
                                            "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmnotes", dataReaderInvalidValueSet,
                                            "Suspect date '" + invalidDate.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Very old date encountered.",
                                            "id", "Unique ID", true);
                                }
                            }

                            // A state of "2" marks a program-created note. For such rows, missing
                            // mandatory values are downgraded from errors to warnings.
                            var progCreated = fieldNames.Contains("state") && dataReaderInvalidValueSet["state"].ToString().Equals("2");

                            // Mandatory fields
                            foreach (var field in mandatoryFields)
                            {
                                // Skipped when the field failed to read in the blank-string pass
                                // above, so the same row and field do not raise an exception a
                                // second time.
                                if (!invalidStringFields.Contains(field.Value))
                                {
                                    switch (field.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFields))
                                            {
                                                // A null id is always reported. A zero id is
                                                // reported only outside a pre-migration check,
                                                // because && binds tighter than ||.
                                                if (dataReaderInvalidValueSet.IsDBNull(field.Key) || dataReaderInvalidValueSet.GetDecimalSafe(field.Key) == 0 && !IsPreMigrationHealthCheck)
                                                {
                                                    if (progCreated)
                                                        HealthCheckerFeedback.LogTableWarning("dmnotes", dataReaderInvalidValueSet,
                                                        "Field 'dmnotes.id' value is empty but should have a value",
                                                        "id", "Id", showTableHeader);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmnotes", dataReaderInvalidValueSet,
                                                        "Field 'dmnotes.id' value is empty but should have a value",
                                                        "id", "Id", showTableHeader);

                                                    showTableHeader = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFields))
                                            {
                                                // VariantBlankDate is the value an empty date reads
                                                // as, so it counts as empty in the same way as a
                                                // null.
                                                if (dataReaderInvalidValueSet.IsDBNull(field.Key) || dataReaderInvalidValueSet.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (progCreated)
                                                        HealthCheckerFeedback.LogTableWarning("dmnotes", dataReaderInvalidValueSet,
                                                        "Field 'dmnotes.datecreated' value is empty but should have a value",
                                                        "id", "Id", showTableHeader);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmnotes", dataReaderInvalidValueSet,
                                                        "Field 'dmnotes.datecreated' value is empty but should have a value",
                                                        "id", "Id", showTableHeader);

                                                    showTableHeader = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFields))
                                            {
                                                if (dataReaderInvalidValueSet.IsDBNull(field.Key) || dataReaderInvalidValueSet.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (progCreated)
                                                        HealthCheckerFeedback.LogTableWarning("dmnotes", dataReaderInvalidValueSet,
                                                        "Field 'dmnotes.datemodified' value is empty but should have a value",
                                                        "id", "Id", showTableHeader);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmnotes", dataReaderInvalidValueSet,
                                                        "Field 'dmnotes.datemodified' value is empty but should have a value",
                                                        "id", "Id", showTableHeader);

                                                    showTableHeader = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFields))
                                            {
                                                // A state of 0 counts as empty. Such a row is also
                                                // never program-created, because progCreated
                                                // requires "2".
                                                if (dataReaderInvalidValueSet.IsDBNull(field.Key) || dataReaderInvalidValueSet.GetInt16Safe(field.Key) == 0)
                                                {
                                                    if (progCreated)
                                                        HealthCheckerFeedback.LogTableWarning("dmnotes", dataReaderInvalidValueSet,
                                                        "Field 'dmnotes.state' value is empty but should have a value",
                                                        "id", "Id", showTableHeader);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmnotes", dataReaderInvalidValueSet,
                                                    "Field 'dmnotes.state' value is empty but should have a value",
                                                    "id", "Id", showTableHeader);

                                                    showTableHeader = false;
                                                }
                                            }
                                            break;
                                        case "noteid":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFields))
                                            {
                                                if (dataReaderInvalidValueSet.IsDBNull(field.Key) || dataReaderInvalidValueSet.GetDecimalSafe(field.Key) == 0)
                                                {
                                                    if (progCreated)
                                                        HealthCheckerFeedback.LogTableWarning("dmnotes", dataReaderInvalidValueSet,
                                                        "Field 'dmnotes.noteid' value is empty but should have a value",
                                                        "id", "Id", showTableHeader);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmnotes", dataReaderInvalidValueSet,
                                                        "Field 'dmnotes.noteid' value is empty but should have a value",
                                                        "id", "Id", showTableHeader);

                                                    showTableHeader = false;
                                                }
                                            }
                                            break;
                                        case "contid":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFields))
                                            {
                                                if (dataReaderInvalidValueSet.IsDBNull(field.Key) || dataReaderInvalidValueSet.GetDecimalSafe(field.Key) == 0)
                                                {
                                                    if (progCreated)
                                                        HealthCheckerFeedback.LogTableWarning("dmnotes", dataReaderInvalidValueSet,
                                                        "Field 'dmnotes.contid' value is empty but should have a value",
                                                        "id", "Id", showTableHeader);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmnotes", dataReaderInvalidValueSet,
                                                        "Field 'dmnotes.contid' value is empty but should have a value",
                                                        "id", "Id", showTableHeader);

                                                    showTableHeader = false;
                                                }
                                            }
                                            break;
                                        case "ownerid":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFields))
                                            {
                                                if (dataReaderInvalidValueSet.IsDBNull(field.Key) || dataReaderInvalidValueSet.GetDecimalSafe(field.Key) == 0)
                                                {
                                                    if (progCreated)
                                                        HealthCheckerFeedback.LogTableWarning("dmnotes", dataReaderInvalidValueSet,
                                                        "Field 'dmnotes.ownerid' value is empty but should have a value",
                                                        "id", "Id", showTableHeader);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmnotes", dataReaderInvalidValueSet,
                                                        "Field 'dmnotes.ownerid' value is empty but should have a value",
                                                        "id", "Id", showTableHeader);

                                                    showTableHeader = false;
                                                }
                                            }
                                            break;
                                        case "notedate":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFields))
                                            {
                                                if (dataReaderInvalidValueSet.IsDBNull(field.Key) || dataReaderInvalidValueSet.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (progCreated)
                                                        HealthCheckerFeedback.LogTableWarning("dmnotes", dataReaderInvalidValueSet,
                                                        "Field 'dmnotes.notedate' value is empty but should have a value",
                                                        "id", "Id", showTableHeader);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmnotes", dataReaderInvalidValueSet,
                                                        "Field 'dmnotes.notedate' value is empty but should have a value",
                                                        "id", "Id", showTableHeader);

                                                    showTableHeader = false;
                                                }
                                            }
                                            break;
                                        case "notetime":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFields))
                                            {
                                                // An empty string counts as missing. Whether padded
                                                // blanks count as well depends on GetStringSafe.
                                                if (dataReaderInvalidValueSet.IsDBNull(field.Key) || dataReaderInvalidValueSet.GetStringSafe(field.Key) == "")
                                                {
                                                    if (progCreated)
                                                        HealthCheckerFeedback.LogTableWarning("dmnotes", dataReaderInvalidValueSet,
                                                        "Field 'dmnotes.notetime' value is empty but should have a value",
                                                        "id", "Id", showTableHeader);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmnotes", dataReaderInvalidValueSet,
                                                        "Field 'dmnotes.notetime' value is empty but should have a value",
                                                        "id", "Id", showTableHeader);

                                                    showTableHeader = false;
                                                }
                                            }
                                            break;
                                        case "subject":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFields))
                                            {
                                                if (dataReaderInvalidValueSet.IsDBNull(field.Key) || dataReaderInvalidValueSet.GetStringSafe(field.Key) == "")
                                                {
                                                    if (progCreated)
                                                        HealthCheckerFeedback.LogTableWarning("dmnotes", dataReaderInvalidValueSet,
                                                        "Field 'dmnotes.subject' value is empty but should have a value",
                                                        "id", "Id", showTableHeader);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmnotes", dataReaderInvalidValueSet,
                                                        "Field 'dmnotes.subject' value is empty but should have a value",
                                                        "id", "Id", showTableHeader);

                                                    showTableHeader = false;
                                                }
                                            }
                                            break;
                                        case "duration":
                                            // Null and zero durations are never range-checked.
                                            // Only non-zero values outside -99999 to 999999 are
                                            // reported, and those are reported as errors.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueInvalidLow))
                                            {
                                                if (!dataReaderInvalidValueSet.IsDBNull(field.Key))
                                                {
                                                    var value            = dataReaderInvalidValueSet.GetDecimalSafe(field.Key);
                                                    // The comparison goes through FieldValueIsLess on
                                                    // the reader rather than on the decimal already
                                                    // read, so the bound check works from the stored
                                                    // field value.
                                                    var consideredInvalid = -99999m;

                                                    if (value != 0)
                                                    {
                                                        if (dataReaderInvalidValueSet.FieldValueIsLess(field.Key, consideredInvalid))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("dmnotes", dataReaderInvalidValueSet,
                                                                $"Field 'dmnotes.duration' value '{value}' is less than the allowed minimum value '-99999' that should be stored in the database field",
                                                                "id", "Id", showTableHeader);

                                                            showTableHeader = false;
                                                        }
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueInvalidHigh))
                                            {
                                                if (!dataReaderInvalidValueSet.IsDBNull(field.Key))
                                                {
                                                    var value            = dataReaderInvalidValueSet.GetDecimalSafe(field.Key);
                                                    var consideredInvalid = 999999m;

                                                    if (value != 0)
                                                    {
                                                        if (dataReaderInvalidValueSet.FieldValueIsGreater(field.Key, consideredInvalid))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("dmnotes", dataReaderInvalidValueSet,
                                                                $"Field 'dmnotes.duration' value '{value}' is greater than the allowed maximum value '999999' that should be stored in the database field",
                                                                "id", "Id", showTableHeader);

                                                            showTableHeader = false;
                                                        }
                                                    }

                                                }
                                            }
                                            break;
                                        case "cost":
                                            // Cost limits are reported as warnings rather than
                                            // errors. They describe expected rather than allowed
                                            // values, from -9999999999 to 99999999999. Zero and
                                            // null are skipped.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueInvalidLow))
                                            {
                                                if (!dataReaderInvalidValueSet.IsDBNull(field.Key))
                                                {
                                                    var value            = dataReaderInvalidValueSet.GetDecimalSafe(field.Key);
                                                    var consideredInvalid = -9999999999m;

                                                    if (value != 0)
                                                    {
                                                        if (dataReaderInvalidValueSet.FieldValueIsLess(field.Key, consideredInvalid))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("dmnotes", dataReaderInvalidValueSet,
                                                                $"Field 'dmnotes.cost' value '{value}' is less than the expected minimum value '-9999999999' for this field",
                                                                "id", "Id", showTableHeader);

                                                            showTableHeader = false;
                                                        }
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueInvalidHigh))
                                            {
                                                if (!dataReaderInvalidValueSet.IsDBNull(field.Key))
                                                {
                                                    var value            = dataReaderInvalidValueSet.GetDecimalSafe(field.Key);
                                                    var consideredInvalid = 99999999999m;

                                                    if (value != 0)
                                                    {
                                                        if (dataReaderInvalidValueSet.FieldValueIsGreater(field.Key, consideredInvalid))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("dmnotes", dataReaderInvalidValueSet,
                                                                $"Field 'dmnotes.cost' value '{value}' is greater than the expected maximum value '99999999999' for this field",
                                                                "id", "Id", showTableHeader);

                                                            showTableHeader = false;
                                                        }
                                                    }

                                                }
                                            }
                                            break;
                                        case "servperiod":
                                            // servperiod must lie between -99 and 999. A value of
                                            // 1000 is an error, while 0 and null are not checked.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueInvalidLow))
                                            {
                                                if (!dataReaderInvalidValueSet.IsDBNull(field.Key))
                                                {
                                                    var value            = dataReaderInvalidValueSet.GetDecimalSafe(field.Key);
                                                    var consideredInvalid = -99m;

                                                    if (value != 0)
                                                    {
                                                        if (dataReaderInvalidValueSet.FieldValueIsLess(field.Key, consideredInvalid))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("dmnotes", dataReaderInvalidValueSet,
                                                                $"Field 'dmnotes.servperiod' value '{value}' is less than the allowed minimum value '-99' that should be stored in the database field",
                                                                "id", "Id", showTableHeader);

                                                            showTableHeader = false;
                                                        }
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueInvalidHigh))
                                            {
                                                if (!dataReaderInvalidValueSet.IsDBNull(field.Key))
                                                {
                                                    var value            = dataReaderInvalidValueSet.GetDecimalSafe(field.Key);
                                                    var consideredInvalid = 999m;

                                                    if (value != 0)
                                                    {
                                                        if (dataReaderInvalidValueSet.FieldValueIsGreater(field.Key, consideredInvalid))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("dmnotes", dataReaderInvalidValueSet,
                                                                $"Field 'dmnotes.servperiod' value '{value}' is greater than the allowed maximum value '999' that should be stored in the database field",
                                                                "id", "Id", showTableHeader);

                                                            showTableHeader = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // The reader is closed before the next query is opened on the same
                        // database.
                        dataReaderInvalidValueSet.Close();
                        dataReaderInvalidValueSet = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmnotes,Summary,Invalid values");
                }

                // The LogStartTime and LogEndTime timing entries are written whenever the rule is
                // enabled, even when the query itself is skipped.
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmnotes,Summary,Duplicates");

                    // The duplicate scan is skipped in a pre-migration check, on cancellation, or
                    // when the table has no id column.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        OleDbDataReader invalidValueSet = Database.GetDataReader(
                            "SELECT id, count(*) FROM dmnotes GROUP BY id HAVING count(*) > 1",
                            "dmnotes");

                        if (invalidValueSet != null)
                        {
                            var counter = 0;
                            while (invalidValueSet.Read())
                            {
                                // Each row here is one duplicated id. The count column is read but
                                // not shown in the message.
                                HealthCheckerFeedback.LogTableError("dmnotes", invalidValueSet,
                                    "Duplicate values '" + invalidValueSet.GetExpression("id") + "' found in 'id'. This should be unique.",
                                    "id", "Id", counter == 0);
                                counter++;
                                if (counter == 100000) counter = 0;
                            }

                            invalidValueSet.Close();
                            invalidValueSet = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmnotes,Summary,Duplicates");
                }

                // Referential integrity check
                if (DoCheckRule(HealthCheckerRuleTypes.ReferentialIntegrityForeignKeyIssues))
                {
                    // This check needs contid in both tables. If the parent table lacks the
                    // column, only the timing entries are written.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("contid"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.dmnotes,dmcont,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        var fieldNames2 = Database.GetAllFieldNames("dmcont", "dmnotes");

                        if (fieldNames2.Contains("contid"))
                        {
                            // Check for values that do not exist in the lookup table
                            OleDbDataReader invalidValueSet = Database.GetDataReader(
                                "SELECT RecNo() as recno, child.* FROM dmnotes child LEFT OUTER JOIN dmcont parent on child.contid == parent.contid where IsNull(parent.contid) and (child.contid != 0) ",
                                "dmnotes");

                            if (invalidValueSet != null)
                            {
                                var counter = 0;
                                while (invalidValueSet.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("dmnotes", invalidValueSet,
                                            "Referential integrity issue. No matching record can be found in 'dmcont' for foreign key '" + invalidValueSet["contid"].ToKeyDisplayText() + "'",
                                            "id", "Id", counter == 0);
                                    counter++;
                                    if (counter == 100000) counter = 0;
                                }

                                invalidValueSet.Close();
                                invalidValueSet = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.dmnotes,dmcont,Orphans");
                    }

                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("sprojid"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.dmnotes,dmsproj,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        var fieldNames2 = Database.GetAllFieldNames("dmsproj", "dmnotes");

                        if (fieldNames2.Contains("sprojid"))
                        {
                            // Check for values that do not exist in the lookup table
                            OleDbDataReader invalidValueSet = Database.GetDataReader(
                                "SELECT RecNo() as recno, child.* FROM dmnotes child LEFT OUTER JOIN dmsproj parent on child.sprojid == parent.sprojid where IsNull(parent.sprojid) and (child.sprojid != 0) ",
                                "dmnotes");

                            if (invalidValueSet != null)
                            {
                                var counter = 0;
                                while (invalidValueSet.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("dmnotes", invalidValueSet,
                                            "Referential integrity issue. No matching record can be found in 'dmsproj' for foreign key '" + invalidValueSet["sprojid"].ToKeyDisplayText() + "'",
                                            "id", "Id", counter == 0);
                                    counter++;
                                    if (counter == 100000) counter = 0;
                                }

                                invalidValueSet.Close();
                                invalidValueSet = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.dmnotes,dmsproj,Orphans");
                    }

                    // Templates are matched by the parent's code column rather than by a column of
                    // the same name. An empty mmtemplate is excluded.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("mmtemplate"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.dmnotes,dmtemplate,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        var fieldNames2 = Database.GetAllFieldNames("dmtemplate", "dmnotes");

                        if (fieldNames2.Contains("code"))
                        {
                            // Check for values that do not exist in the lookup table
                            OleDbDataReader invalidValueSet = Database.GetDataReader(
                                "SELECT RecNo() as recno, child.* FROM dmnotes child LEFT OUTER JOIN dmtemplate parent on child.mmtemplate == parent.code where IsNull(parent.code) and (child.mmtemplate != \"\") ",
                                "dmnotes");

                            if (invalidValueSet != null)
                            {
                                var counter = 0;
                                while (invalidValueSet.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("dmnotes", invalidValueSet,
                                            "Referential integrity issue. No matching record can be found in 'dmtemplate' for foreign key '" + invalidValueSet["mmtemplate"].ToKeyDisplayText() + "'",
                                            "id", "Id", counter == 0);
                                    counter++;
                                    if (counter == 100000) counter = 0;
                                }

                                invalidValueSet.Close();
                                invalidValueSet = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.dmnotes,dmtemplate,Orphans");
                    }

                    // This closing timing entry is written once for the whole
                    // referential-integrity block, after all three orphan checks.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmnotes,Orphans");
                }
            }

            // The phase is ended even when the table does not exist, so every LogPhaseStart has a
            // matching end.
            HealthCheckerFeedback.LogPhaseEnd();
        }

        #endregion
    }
}
