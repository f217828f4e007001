using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;

using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Validate table dmnotes
        /// </summary>
        private void ValidateTable_dmnotes()
        {
            // Initialise feedback
            HealthCheckerFeedback.LogPhaseStart("Table dmnotes", "dmnotes", "Notes");

            // Check table exists
            if (Database.DoesTableExist("dmnotes"))
            {
                // These names are also turned into reader ordinals below, so their order must
                // match the column order returned by SELECT * on the same table.
                string[] ActualExistingFields = Database.GetAllFieldNames("dmnotes", "");

                // Check for use of invalid characters in field data (eg, control chars used by SQL)
                List<string> FieldsToCheckForInvalidCharacters = new List<string>();

                if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidCharacters))
                {
                    if (ActualExistingFields.Contains("id")) FieldsToCheckForInvalidCharacters.Add("id");
                    if (ActualExistingFields.Contains("noteid")) FieldsToCheckForInvalidCharacters.Add("noteid");
                    if (ActualExistingFields.Contains("contid")) FieldsToCheckForInvalidCharacters.Add("contid");
                    if (ActualExistingFields.Contains("groupid")) FieldsToCheckForInvalidCharacters.Add("groupid");
                    if (ActualExistingFields.Contains("ownerid")) FieldsToCheckForInvalidCharacters.Add("ownerid");
                    if (ActualExistingFields.Contains("createdid")) FieldsToCheckForInvalidCharacters.Add("createdid");
                    if (ActualExistingFields.Contains("activid")) FieldsToCheckForInvalidCharacters.Add("activid");
                    if (ActualExistingFields.Contains("duration")) FieldsToCheckForInvalidCharacters.Add("duration");
                    if (ActualExistingFields.Contains("sprojid")) FieldsToCheckForInvalidCharacters.Add("sprojid");
                    if (ActualExistingFields.Contains("helpid")) FieldsToCheckForInvalidCharacters.Add("helpid");
                    if (ActualExistingFields.Contains("servid")) FieldsToCheckForInvalidCharacters.Add("servid");
                    if (ActualExistingFields.Contains("eregid")) FieldsToCheckForInvalidCharacters.Add("eregid");
                    if (ActualExistingFields.Contains("cost")) FieldsToCheckForInvalidCharacters.Add("cost");
                    if (ActualExistingFields.Contains("servperiod")) FieldsToCheckForInvalidCharacters.Add("servperiod");
                }

                // Check for invalid dates in database fields
                List<KeyValuePair<int, string>> FieldsToCheckForInvalidDates = new List<KeyValuePair<int, string>>();

                if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidDatesMinimum))
                {
                    // The stored index is used directly as a reader ordinal in the date loop,
                    // which avoids a name lookup for every row.
                    if (ActualExistingFields.Contains("datecreated")) FieldsToCheckForInvalidDates.Add(new KeyValuePair<int, string>(ActualExistingFields.GetArrayIndex("datecreated"), "datecreated"));
                    if (ActualExistingFields.Contains("datemodified")) FieldsToCheckForInvalidDates.Add(new KeyValuePair<int, string>(ActualExistingFields.GetArrayIndex("datemodified"), "datemodified"));
                    if (ActualExistingFields.Contains("notedate")) FieldsToCheckForInvalidDates.Add(new KeyValuePair<int, string>(ActualExistingFields.GetArrayIndex("notedate"), "notedate"));
                }

                // Check not null requirements
                List<KeyValuePair<int, string>> FieldsToCheckForNotNull = new List<KeyValuePair<int, string>>();

                // This list is filled whether or not any rule is switched on. It therefore keeps
                // the row pass below running even when every rule is off, and the rule checks
                // inside each case then decide whether anything is reported.
                if (ActualExistingFields.Contains("id")) FieldsToCheckForNotNull.Add(new KeyValuePair<int, string>(ActualExistingFields.GetArrayIndex("id"), "id"));
                if (ActualExistingFields.Contains("datecreated")) FieldsToCheckForNotNull.Add(new KeyValuePair<int, string>(ActualExistingFields.GetArrayIndex("datecreated"), "datecreated"));
                if (ActualExistingFields.Contains("datemodified")) FieldsToCheckForNotNull.Add(new KeyValuePair<int, string>(ActualExistingFields.GetArrayIndex("datemodified"), "datemodified"));
                if (ActualExistingFields.Contains("state")) FieldsToCheckForNotNull.Add(new KeyValuePair<int, string>(ActualExistingFields.GetArrayIndex("state"), "state"));
                if (ActualExistingFields.Contains("noteid")) FieldsToCheckForNotNull.Add(new KeyValuePair<int, string>(ActualExistingFields.GetArrayIndex("noteid"), "noteid"));
                if (ActualExistingFields.Contains("contid")) FieldsToCheckForNotNull.Add(new KeyValuePair<int, string>(ActualExistingFields.GetArrayIndex("contid"), "contid"));
                if (ActualExistingFields.Contains("ownerid")) FieldsToCheckForNotNull.Add(new KeyValuePair<int, string>(ActualExistingFields.GetArrayIndex("ownerid"), "ownerid"));
                if (ActualExistingFields.Contains("notedate")) FieldsToCheckForNotNull.Add(new KeyValuePair<int, string>(ActualExistingFields.GetArrayIndex("notedate"), "notedate"));
                if (ActualExistingFields.Contains("notetime")) FieldsToCheckForNotNull.Add(new KeyValuePair<int, string>(ActualExistingFields.GetArrayIndex("notetime"), "notetime"));
                if (ActualExistingFields.Contains("subject")) FieldsToCheckForNotNull.Add(new KeyValuePair<int, string>(ActualExistingFields.GetArrayIndex("subject"), "subject"));
                if (ActualExistingFields.Contains("duration")) FieldsToCheckForNotNull.Add(new KeyValuePair<int, string>(ActualExistingFields.GetArrayIndex("duration"), "duration"));
                if (ActualExistingFields.Contains("cost")) FieldsToCheckForNotNull.Add(new KeyValuePair<int, string>(ActualExistingFields.GetArrayIndex("cost"), "cost"));
                if (ActualExistingFields.Contains("servperiod")) FieldsToCheckForNotNull.Add(new KeyValuePair<int, string>(ActualExistingFields.GetArrayIndex("servperiod"), "servperiod"));

                // Check field values are in their expected range (bounds checking)
                if (FieldsToCheckForInvalidCharacters.Count > 0
                || FieldsToCheckForInvalidDates.Count > 0
                || FieldsToCheckForNotNull.Count > 0) 
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmnotes,Summary,Invalid values");

                    // Process one row at a time
                    DbDataReader SQLNativeData = Database.GetDataReader("SELECT * FROM [dmnotes]", "dmnotes", "");
                    // A null reader skips the whole row pass. The end time is still logged below,
                    // so timings stay paired.
                    if (SQLNativeData != null)
                    {
                        // This counts field reads, not rows. With all 14 fields present, a batch
                        // message appears about every 7,143 rows (100000 / 14).
                        int IntermediateProgressBar = 0;
                        // Despite its name, this is true until the first problem is logged and
                        // false afterwards. It is passed as the last argument so that only the
                        // first logged problem for the table gets that flag set.
                        bool ThisTableIsInvalid = true;
                        int BatchNumber = 0;
                        string DatabaseValue = string.Empty;

                        // Cancellation is checked once per row, so a cancelled run finishes the
                        // row it is on before stopping. The reader is then closed as normal.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && SQLNativeData.Read())
                        {
                            // This holds the fields whose value could not be read in this row. The
                            // null and range checks skip them, so an unreadable value is reported
                            // only once per row.
                            List<string> InvalidCharacterFields = new List<string>();

                            // Process fields with potentially invalid characters
                            foreach (string FieldName in FieldsToCheckForInvalidCharacters)
                            {
                                try
                                {
                                    // ToString forces the provider to convert the raw value. A
                                    // value that will not convert throws here instead of later in
                                    // the null or range checks.
                                    DatabaseValue = SQLNativeData[FieldName].ToString(); // this will detect invalid characters


                                }
                                catch (InvalidOperationException ex)
                                {
                                    // Decimal overflow is recognised only by matching the
                                    // provider's message text. Any other InvalidOperationException
                                    // falls through to the generic message that quotes the
                                    // exception.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("dmnotes", SQLNativeData, "Cannot read value from 'dmnotes." + FieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", ThisTableIsInvalid);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmnotes", SQLNativeData, "Cannot read value from 'dmnotes." + FieldName + "'. Reason: " + ex.Message + ".", "id", "Id", ThisTableIsInvalid);

                                    // The field is marked as unreadable for the later checks.
                                    InvalidCharacterFields.Add(FieldName);
                                    ThisTableIsInvalid = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("dmnotes", SQLNativeData, "Cannot read value from 'dmnotes." + FieldName + "'. Reason: " + ex.Message + ".", "id", "Id", ThisTableIsInvalid);
                                    InvalidCharacterFields.Add(FieldName);
                                    ThisTableIsInvalid = false;
                                }

                                // Update progress bar at regular intervals
                                IntermediateProgressBar++;
                                // Reset to zero so the counter never grows past 100000.
                                // BatchNumber keeps the running total for the message.
                                if (IntermediateProgressBar == 100000)
                                {
                                    BatchNumber++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", BatchNumber));
                                    IntermediateProgressBar = 0;
                                }
                            }

                            // Process fields with potentially invalid dates
                            foreach (KeyValuePair<int, string> FieldKeyValue in FieldsToCheckForInvalidDates)
                            {
                                // Null dates are ignored here, because the not-null checks deal
                                // with them. Only years before 1899 are looked at.
                                if (!SQLNativeData.IsDBNull(FieldKeyValue.Key) && SQLNativeData.GetDateTime(FieldKeyValue.Key).Year < 1899)
                                {
                                    DateTime InvalidDate = SQLNativeData.GetDateTime(FieldKeyValue.Key);

                                    // 1753 is the earliest year the SQL Server datetime type can
                                    // hold, so anything earlier is an error. For example, 1700
                                    // gives an error, while 1800 only gives a warning because it
                                    // is old but storable.
                                    if (InvalidDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("dmnotes", SQLNativeData, "Invalid date '" + InvalidDate.ToString("dd/MM/yyyy") + "' in field '" + FieldKeyValue.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmnotes", SQLNativeData, "Suspect date '" + InvalidDate.ToString("dd/MM/yyyy") + "' in field '" + FieldKeyValue.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // Process fields with null values
                            bool NoteIsDraft = ActualExistingFields.Contains("state") && SQLNativeData["state"].ToString() == "2";

                            foreach (KeyValuePair<int, string> FieldKeyValue in FieldsToCheckForNotNull)
                            {
                                // Reading a field that already failed above would throw again, so
                                // such fields are skipped for the rest of this row.
                                if (!InvalidCharacterFields.Contains(FieldKeyValue.Value))
                                {
                                    switch (FieldKeyValue.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckFieldCannotBeNull))
                                            {
                                                // && binds tighter than ||, so a null id is always
                                                // reported. An id of 0 is reported only when this is
                                                // not a pre-migration check.
                                                if (SQLNativeData.IsDBNull(FieldKeyValue.Key) || SQLNativeData.GetInt32Safe(FieldKeyValue.Key) == 0 && !IsPreMigrationHealthCheck)
                                                {
                                                    if (NoteIsDraft)
                                                        HealthCheckerFeedback.LogTableWarning("dmnotes", SQLNativeData, "Field 'dmnotes.id' value is empty but should have a value", "id", "Id", ThisTableIsInvalid);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmnotes", SQLNativeData, "Field 'dmnotes.id' value is empty but should have a value", "id", "Id", ThisTableIsInvalid);

                                                    ThisTableIsInvalid = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckFieldCannotBeNull))
                                            {
                                                // VariantBlankDate is counted as empty, the same as
                                                // a database null.
                                                if (SQLNativeData.IsDBNull(FieldKeyValue.Key) || SQLNativeData.GetDateTime(FieldKeyValue.Key) == VariantBlankDate)
                                                {
                                                    if (NoteIsDraft)
                                                        HealthCheckerFeedback.LogTableWarning("dmnotes", SQLNativeData, "Field 'dmnotes.datecreated' value is empty but should have a value", "id", "Id", ThisTableIsInvalid);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmnotes", SQLNativeData, "Field 'dmnotes.datecreated' value is empty but should have a value", "id", "Id", ThisTableIsInvalid);

                                                    ThisTableIsInvalid = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckFieldCannotBeNull))
                                            {
                                                if (SQLNativeData.IsDBNull(FieldKeyValue.Key) || SQLNativeData.GetDateTime(FieldKeyValue.Key) == VariantBlankDate)
                                                {
                                                    if (NoteIsDraft)
                                                        HealthCheckerFeedback.LogTableWarning("dmnotes", SQLNativeData, "Field 'dmnotes.datemodified' value is empty but should have a value", "id", "Id", ThisTableIsInvalid);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmnotes", SQLNativeData, "Field 'dmnotes.datemodified' value is empty but should have a value", "id", "Id", ThisTableIsInvalid);

                                                    ThisTableIsInvalid = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckFieldCannotBeNull))
                                            {
                                                // A state of 0 counts as empty here. Only a
                                                // non-null, non-zero state passes.
                                                if (SQLNativeData.IsDBNull(FieldKeyValue.Key) || SQLNativeData.GetInt16Safe(FieldKeyValue.Key) == 0)
                                                {
                                                    if (NoteIsDraft)
                                                        HealthCheckerFeedback.LogTableWarning("dmnotes", SQLNativeData, "Field 'dmnotes.state' value is empty but should have a value", "id", "Id", ThisTableIsInvalid);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmnotes", SQLNativeData, "Field 'dmnotes.state' value is empty but should have a value", "id", "Id", ThisTableIsInvalid);

                                                    ThisTableIsInvalid = false;
                                                }
                                            }
                                            break;
                                        case "noteid":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckFieldCannotBeNull))
                                            {
                                                if (SQLNativeData.IsDBNull(FieldKeyValue.Key) || SQLNativeData.GetInt32Safe(FieldKeyValue.Key) == 0)
                                                {
                                                    if (NoteIsDraft)
                                                        HealthCheckerFeedback.LogTableWarning("dmnotes", SQLNativeData, "Field 'dmnotes.noteid' value is empty but should have a value", "id", "Id", ThisTableIsInvalid);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmnotes", SQLNativeData, "Field 'dmnotes.noteid' value is empty but should have a value", "id", "Id", ThisTableIsInvalid);

                                                    ThisTableIsInvalid = false;
                                                }
                                            }
                                            break;
                                        case "contid":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckFieldCannotBeNull))
                                            {
                                                if (SQLNativeData.IsDBNull(FieldKeyValue.Key) || SQLNativeData.GetInt32Safe(FieldKeyValue.Key) == 0)
                                                {
                                                    if (NoteIsDraft)
                                                        HealthCheckerFeedback.LogTableWarning("dmnotes", SQLNativeData, "Field 'dmnotes.contid' value is empty but should have a value", "id", "Id", ThisTableIsInvalid);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmnotes", SQLNativeData, "Field 'dmnotes.contid' value is empty but should have a value", "id", "Id", ThisTableIsInvalid);

                                                    ThisTableIsInvalid = false;
                                                }
                                            }
                                            break;
                                        case "ownerid":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckFieldCannotBeNull))
                                            {
                                                if (SQLNativeData.IsDBNull(FieldKeyValue.Key) || SQLNativeData.GetInt32Safe(FieldKeyValue.Key) == 0)
                                                {
                                                    if (NoteIsDraft)
                                                        HealthCheckerFeedback.LogTableWarning("dmnotes", SQLNativeData, "Field 'dmnotes.ownerid' value is empty but should have a value", "id", "Id", ThisTableIsInvalid);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmnotes", SQLNativeData, "Field 'dmnotes.ownerid' value is empty but should have a value", "id", "Id", ThisTableIsInvalid);

                                                    ThisTableIsInvalid = false;
                                                }
                                            }
                                            break;
                                        case "notedate":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckFieldCannotBeNull))
                                            {
                                                if (SQLNativeData.IsDBNull(FieldKeyValue.Key) || SQLNativeData.GetDateTime(FieldKeyValue.Key) == VariantBlankDate)
                                                {
                                                    if (NoteIsDraft)
                                                        HealthCheckerFeedback.LogTableWarning("dmnotes", SQLNativeData, "Field 'dmnotes.notedate' value is empty but should have a value", "id", "Id", ThisTableIsInvalid);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmnotes", SQLNativeData, "Field 'dmnotes.notedate' value is empty but should have a value", "id", "Id", ThisTableIsInvalid);

                                                    ThisTableIsInvalid = false;
                                                }
                                            }
                                            break;
                                        case "notetime":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckFieldCannotBeNull))
                                            {
                                                // An empty string counts as missing. The comparison
                                                // is exact, so a value holding only spaces passes.
                                                if (SQLNativeData.IsDBNull(FieldKeyValue.Key) || SQLNativeData.GetStringSafe(FieldKeyValue.Key) == "")
                                                {
                                                    if (NoteIsDraft)
                                                        HealthCheckerFeedback.LogTableWarning("dmnotes", SQLNativeData, "Field 'dmnotes.notetime' value is empty but should have a value", "id", "Id", ThisTableIsInvalid);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmnotes", SQLNativeData, "Field 'dmnotes.notetime' value is empty but should have a value", "id", "Id", ThisTableIsInvalid);

                                                    ThisTableIsInvalid = false;
                                                }
                                            }
                                            break;
                                        case "subject":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckFieldCannotBeNull))
                                            {
                                                if (SQLNativeData.IsDBNull(FieldKeyValue.Key) || SQLNativeData.GetStringSafe(FieldKeyValue.Key) == "")
                                                {
                                                    if (NoteIsDraft)
                                                        HealthCheckerFeedback.LogTableWarning("dmnotes", SQLNativeData, "Field 'dmnotes.subject' value is empty but should have a value", "id", "Id", ThisTableIsInvalid);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmnotes", SQLNativeData, "Field 'dmnotes.subject' value is empty but should have a value", "id", "Id", ThisTableIsInvalid);

                                                    ThisTableIsInvalid = false;
                                                }
                                            }
                                            break;
                                        case "duration":
                                            // For duration, cost and servperiod, a null is not an
                                            // error, because these fields are range-checked only.
                                            // Null values are skipped.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckFieldValueCannotBeLess))
                                            {
                                                if (!SQLNativeData.IsDBNull(FieldKeyValue.Key))
                                                {
                                                    decimal FieldValue = SQLNativeData.GetDecimalSafe(FieldKeyValue.Key);
                                                    decimal Minimum = new decimal(-99999);

                                                    // Zero is always accepted and never compared to the
                                                    // bounds. The allowed range for duration is -99999
                                                    // to 999999.
                                                    if (FieldValue != 0)
                                                    {
                                                        // The comparison is done by FieldValueIsLess on the
                                                        // raw column rather than on FieldValue, so the bound
                                                        // is tested against the stored value as the reader
                                                        // holds it.
                                                        if (SQLNativeData.FieldValueIsLess(FieldKeyValue.Key, Minimum))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("dmnotes", SQLNativeData, string.Format("Field 'dmnotes.duration' value '{0}' is less than the allowed minimum value '-99999' that should be stored in the database field", FieldValue), "id", "Id", ThisTableIsInvalid);
                                                            ThisTableIsInvalid = false;
                                                        }
                                                    }
                                                }
                                            }
                                            
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckFieldValueCannotBeGreater))
                                            {
                                                if (!SQLNativeData.IsDBNull(FieldKeyValue.Key))
                                                {
                                                    decimal FieldValue = SQLNativeData.GetDecimalSafe(FieldKeyValue.Key);
                                                    decimal Maximum = new decimal(999999);

                                                    if (FieldValue != 0 && SQLNativeData.FieldValueIsGreater(FieldKeyValue.Key, Maximum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmnotes", SQLNativeData, string.Format("Field 'dmnotes.duration' value '{0}' is greater than the allowed maximum value '999999' that should be stored in the database field", FieldValue), "id", "Id", ThisTableIsInvalid);
                                                        ThisTableIsInvalid = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "cost":
                                            // Unlike duration and servperiod, cost values outside
                                            // the range are logged as warnings, not errors. The
                                            // expected range is -9999999999 to 99999999999.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckFieldValueCannotBeLess))
                                            {
                                                if (!SQLNativeData.IsDBNull(FieldKeyValue.Key))
                                                {
                                                    decimal FieldValue = SQLNativeData.GetDecimalSafe(FieldKeyValue.Key);
                                                    // Values this size do not fit in an int, so the
                                                    // decimal constructor takes the long overload.
                                                    decimal Minimum = new decimal(-9999999999);

                                                    if (FieldValue != 0 && SQLNativeData.FieldValueIsLess(FieldKeyValue.Key, Minimum))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmnotes", SQLNativeData, string.Format("Field 'dmnotes.cost' value '{0}' is less than the expected minimum value '-9999999999' for this field", FieldValue), "id", "Id", ThisTableIsInvalid);
                                                        ThisTableIsInvalid = false;
                                                    }
                                                }
                                            }
                                            
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckFieldValueCannotBeGreater))
                                            {
                                                if (!SQLNativeData.IsDBNull(FieldKeyValue.Key))
                                                {
                                                    decimal FieldValue = SQLNativeData.GetDecimalSafe(FieldKeyValue.Key);
                                                    decimal Maximum = new decimal(99999999999);

                                                    if (FieldValue != 0 && SQLNativeData.FieldValueIsGreater(FieldKeyValue.Key, Maximum))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmnotes", SQLNativeData, string.Format("Field 'dmnotes.cost' value '{0}' is greater than the expected maximum value '99999999999' for this field", FieldValue), "id", "Id", ThisTableIsInvalid);
                                                        ThisTableIsInvalid = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "servperiod":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckFieldValueCannotBeLess))
                                            {
                                                if (!SQLNativeData.IsDBNull(FieldKeyValue.Key))
                                                {
                                                    decimal FieldValue = SQLNativeData.GetDecimalSafe(FieldKeyValue.Key);
                                                    // The allowed range for servperiod is -99 to 999,
                                                    // with zero skipped.
                                                    decimal Minimum = new decimal(-99);

                                                    if (FieldValue != 0)
                                                    {
                                                        if (SQLNativeData.FieldValueIsLess(FieldKeyValue.Key, Minimum))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("dmnotes", SQLNativeData, string.Format("Field 'dmnotes.servperiod' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", FieldValue), "id", "Id", ThisTableIsInvalid);
                                                            ThisTableIsInvalid = false;
                                                        }
                                                    }
                                                }
                                            }
                                            
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckFieldValueCannotBeGreater))
                                            {
                                                if (!SQLNativeData.IsDBNull(FieldKeyValue.Key))
                                                {
                                                    decimal FieldValue = SQLNativeData.GetDecimalSafe(FieldKeyValue.Key);
                                                    decimal Maximum = new decimal(999);

                                                    if (FieldValue != 0 && SQLNativeData.FieldValueIsGreater(FieldKeyValue.Key, Maximum))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmnotes", SQLNativeData, string.Format("Field 'dmnotes.servperiod' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", FieldValue), "id", "Id", ThisTableIsInvalid);
                                                        ThisTableIsInvalid = false;
                                                    }
                                                }
                                            }
                                            break;

                                    }
                                }
                            }
                        }
                        // The reader is closed before the duplicate and orphan queries open their
                        // own readers.
                        SQLNativeData.Close();
                        SQLNativeData = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmnotes,Summary,Invalid values");
                }

                // Check for duplicate keys anywhere in the table
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForDuplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmnotes,Summary,Duplicates");

                    // The duplicate check is skipped entirely during a pre-migration check. This
                    // matches the id case above, where an id of 0 is not reported in that mode.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck)
                    {
                        if (ActualExistingFields.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                            // This query returns one row per repeated id value, not one row per
                            // copy. An id held by three notes is therefore reported once.
                            DbDataReader SQLNativeData = Database.GetDataReader("SELECT [id], count(*) FROM [dmnotes] GROUP BY [id] HAVING count(*) > 1", "dmnotes", "");
                            if (SQLNativeData != null)
                            {
                                int IntermediateProgressBar = 0;

                                // Every duplicate group is logged. The last argument is true only
                                // for the first group, because the counter is 0 only before the
                                // first increment.
                                while (SQLNativeData.Read())
                                {
                                    // Start process logging - report ALL errors rather than once
                                    HealthCheckerFeedback.LogTableError("dmnotes", SQLNativeData, "Duplicate values '" + SQLNativeData.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", IntermediateProgressBar == 0);

                                    // Update progress bar at regular intervals
                                    IntermediateProgressBar++;
                                    // Here the counter is only reset and is not shown to the user.
                                    // After a wrap it hits 0 again, so the last argument is not
                                    // true for the first group alone: at the 100001st group, the
                                    // call also passes true.
                                    if (IntermediateProgressBar == 100000)
                                        IntermediateProgressBar = 0;
                                }
                                SQLNativeData.Close();
                                SQLNativeData = null;
                            }
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmnotes,Summary,Duplicates");
                }

                // Referential integrity orphans
                if (DoCheckRule(HealthCheckerRuleTypes.CheckTableRelationships))
                {
                    // Each orphan check runs only when the child column exists, and only when the
                    // parent table has its key column. If the parent table or its key is missing,
                    // nothing is reported for that link.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && ActualExistingFields.Contains("contid"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.dmnotes,dmcont,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        // GetAllFieldNames is asked for dmcont here, and dmnotes is passed as the
                        // second argument.
                        string[] ParentTableFields = Database.GetAllFieldNames("dmcont", "dmnotes");
                        if (ParentTableFields.Contains("contid"))
                        {
                            // A contid of 0 means the note has no contact and is not an orphan. A
                            // null contid is also excluded, because comparing null with <> 0 is
                            // not true in SQL.
                            DbDataReader SQLNativeData = Database.GetDataReader("SELECT child.* FROM [dmnotes] child LEFT OUTER JOIN [dmcont] parent on child.[contid] = parent.[contid] where parent.[contid] is null and (child.[contid] <> (0)) ", "dmnotes", "");
                            if (SQLNativeData != null)
                            {
                                int IntermediateProgressBar = 0;

                                while (SQLNativeData.Read())
                                {
                                    // Start process logging - report ALL errors rather than once
                                    HealthCheckerFeedback.LogTableError("dmnotes", SQLNativeData, "Referential integrity issue. No matching record can be found in 'dmcont' for foreign key '" + SQLNativeData["contid"].ToKeyDisplayText() + "'", "id", "Id", IntermediateProgressBar == 0);
                                    

                                    // Update progress bar at regular intervals
                                    IntermediateProgressBar++;
                                    if (IntermediateProgressBar == 100000)
                                        IntermediateProgressBar = 0;
                                }
                                SQLNativeData.Close();
                                SQLNativeData = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.dmnotes,dmcont,Orphans");
                    }
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && ActualExistingFields.Contains("sprojid"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.dmnotes,dmsproj,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        string[] ParentTableFields = Database.GetAllFieldNames("dmsproj", "dmnotes");
                        if (ParentTableFields.Contains("sprojid"))
                        {
                            // As with contid, an sprojid of 0 or null is not treated as a link to
                            // dmsproj.
                            DbDataReader SQLNativeData = Database.GetDataReader("SELECT child.* FROM [dmnotes] child LEFT OUTER JOIN [dmsproj] parent on child.[sprojid] = parent.[sprojid] where parent.[sprojid] is null and (child.[sprojid] <> (0)) ", "dmnotes", "");
                            if (SQLNativeData != null)
                            {
                                int IntermediateProgressBar = 0;

                                while (SQLNativeData.Read())
                                {
                                    // Start process logging - report ALL errors rather than once
                                    HealthCheckerFeedback.LogTableError("dmnotes", SQLNativeData, "Referential integrity issue. No matching record can be found in 'dmsproj' for foreign key '" + SQLNativeData["sprojid"].ToKeyDisplayText() + "'", "id", "Id", IntermediateProgressBar == 0);
                                    

                                    // Update progress bar at regular intervals
                                    IntermediateProgressBar++;
                                    if (IntermediateProgressBar == 100000)
                                        IntermediateProgressBar = 0;
                                }
                                SQLNativeData.Close();
                                SQLNativeData = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.dmnotes,dmsproj,Orphans");
                    }
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && ActualExistingFields.Contains("mmtemplate"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.dmnotes,dmtemplate,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        string[] ParentTableFields = Database.GetAllFieldNames("dmtemplate", "dmnotes");
                        // The template link joins on dmtemplate.code rather than a column of the
                        // same name, so the parent is checked for "code".
                        if (ParentTableFields.Contains("code"))
                        {
                            // An empty mmtemplate means the note uses no template. A null
                            // mmtemplate is also excluded, because comparing null with <> '' is
                            // not true in SQL.
                            DbDataReader SQLNativeData = Database.GetDataReader("SELECT child.* FROM [dmnotes] child LEFT OUTER JOIN [dmtemplate] parent on child.[mmtemplate] = parent.[code] where parent.[code] is null and (child.[mmtemplate] <> '') ", "dmnotes", "");
                            if (SQLNativeData != null)
                            {
                                int IntermediateProgressBar = 0;

                                while (SQLNativeData.Read())
                                {
                                    // Start process logging - report ALL errors rather than once
                                    HealthCheckerFeedback.LogTableError("dmnotes", SQLNativeData, "Referential integrity issue. No matching record can be found in 'dmtemplate' for foreign key '" + SQLNativeData["mmtemplate"].ToKeyDisplayText() + "'", "id", "Id", IntermediateProgressBar == 0);
                                    

                                    // Update progress bar at regular intervals
                                    IntermediateProgressBar++;
                                    if (IntermediateProgressBar == 100000)
                                        IntermediateProgressBar = 0;
                                }
                                SQLNativeData.Close();
                                SQLNativeData = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.dmnotes,dmtemplate,Orphans");
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmnotes,Orphans");
                }
            }
            // This runs even when the table does not exist, so every phase start logged at the top
            // is matched by an end.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
