/*
 * Checks every row of the ldocs table and reports problems through HealthCheckerFeedback, between
 * a LogPhaseStart and a LogPhaseEnd call. It first reads the table's field names and builds three
 * lists: fields to probe for unreadable values, date fields with their reader ordinals, and fields
 * to check for blanks and numeric range. One forward pass over "SELECT RecNo() as recno, * FROM
 * ldocs" then runs these tests on each row, stopping early if the run is cancelled. A second query
 * groups rows by id to report repeated key values, and it is skipped for pre-migration checks.
 * Which tests run depends on DoCheckRule for each rule type and on IsPreMigrationHealthCheck.
 */
using System;
using System.Collections.Generic;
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


        /// <summary>
        ///     'EDI Document Default' validation 
        /// </summary>
        private void ValidateTable_ldocs()
        {
            // Every path through the method ends at LogPhaseEnd, so this start is matched even
            // when the table is missing and nothing else is checked.
            HealthCheckerFeedback.LogPhaseStart("Table ldocs", "ldocs", "EDI Document Default");

            // Check that the table exists (or cannot be located if it is a linked table)
            if (Database.DoesTableExist("ldocs"))
            {
                // Check that the table is accessible
                var migratedTableFields = Database.GetAllFieldNames("ldocs", "");
                // Names of fields whose raw value is read once per row only to see whether the
                // provider can return it. Only the InvalidValue rule fills this list, and it holds
                // names rather than ordinals because the probe reads by column name.
                var allPossibleFields = new List<string>();
                // Pairs of reader ordinal and field name for the date checks. The ordinal is the
                // field's index in migratedTableFields plus one, because the data query puts recno
                // ahead of the table's own columns. For example, a field at index 3 of the name
                // list is read at ordinal 4.
                var dateFields = new List<KeyValuePair<int, string>>();
                // The same ordinal-and-name pairs for the blank and range checks. Unlike the other
                // two lists, entries are added whenever the column exists. The rule that governs
                // each check is tested later, per row, inside the switch.
                var mandatoryFields = new List<KeyValuePair<int, string>>();

                #region Check 'Possible' fields

                // Character & Memo datatype checks - the number of field values to recover will be captured here, then a reader loop is created to go through the rows
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && migratedTableFields.Contains("id")) allPossibleFields.Add("id");
                // Only these seven fields are probed. state, datecreated and datemodified are
                // never added here, so they can never appear in a row's errorFieldList.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && migratedTableFields.Contains("ld_genno")) allPossibleFields.Add("ld_genno");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && migratedTableFields.Contains("ld_soost")) allPossibleFields.Add("ld_soost");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && migratedTableFields.Contains("ld_sooln")) allPossibleFields.Add("ld_sooln");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && migratedTableFields.Contains("ld_option")) allPossibleFields.Add("ld_option");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && migratedTableFields.Contains("ld_option2")) allPossibleFields.Add("ld_option2");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && migratedTableFields.Contains("ld_option3")) allPossibleFields.Add("ld_option3");

                // Date & DateTime datatype checks - the number of date field values to recover will be captured here, then a reader loop is created to go through the rows
                if (DoCheckRule(HealthCheckerRuleTypes.ExtremeDate) && migratedTableFields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(migratedTableFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                // Each date column that exists adds one pair, and a missing column is left out.
                // The date loop therefore touches only columns the table really has, and it runs
                // them in this order.
                if (DoCheckRule(HealthCheckerRuleTypes.ExtremeDate) && migratedTableFields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(migratedTableFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.ExtremeDate) && migratedTableFields.Contains("ld_rdate")) dateFields.Add(new KeyValuePair<int, string>(migratedTableFields.GetArrayIndex("ld_rdate") + 1, "ld_rdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.ExtremeDate) && migratedTableFields.Contains("sq_crdate")) dateFields.Add(new KeyValuePair<int, string>(migratedTableFields.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.ExtremeDate) && migratedTableFields.Contains("sq_amdate")) dateFields.Add(new KeyValuePair<int, string>(migratedTableFields.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));
                #endregion

                #region Check 'Mandatory' fields
                // id goes into the list whenever the column exists. Its blank check still depends
                // on IgnoreBlanksLeadsToDataLoss, which is tested inside the switch for each row.
                if (migratedTableFields.Contains("id")) mandatoryFields.Add(new KeyValuePair<int, string>(migratedTableFields.GetArrayIndex("id") + 1, "id"));

                // Date & DateTime 'Creation' checks - the number of date field values to recover will be captured here, then a reader loop is created to go through the rows
                if (migratedTableFields.Contains("datecreated")) mandatoryFields.Add(new KeyValuePair<int, string>(migratedTableFields.GetArrayIndex("datecreated") + 1, "datecreated"));

                // Date & DateTime 'Modification' checks - the number of date field values to recover will be captured here, then a reader loop is created to go through the rows
                if (migratedTableFields.Contains("datemodified")) mandatoryFields.Add(new KeyValuePair<int, string>(migratedTableFields.GetArrayIndex("datemodified") + 1, "datemodified"));

                // Boolean datatype checks - the number of field values to recover will be captured here, then a reader loop is created to go through the rows
                if (migratedTableFields.Contains("state")) mandatoryFields.Add(new KeyValuePair<int, string>(migratedTableFields.GetArrayIndex("state") + 1, "state"));
                // These numeric fields are range-checked in the switch. A row's messages come out
                // in the order the fields were added here.
                if (migratedTableFields.Contains("ld_genno")) mandatoryFields.Add(new KeyValuePair<int, string>(migratedTableFields.GetArrayIndex("ld_genno") + 1, "ld_genno"));
                if (migratedTableFields.Contains("ld_soost")) mandatoryFields.Add(new KeyValuePair<int, string>(migratedTableFields.GetArrayIndex("ld_soost") + 1, "ld_soost"));
                if (migratedTableFields.Contains("ld_sooln")) mandatoryFields.Add(new KeyValuePair<int, string>(migratedTableFields.GetArrayIndex("ld_sooln") + 1, "ld_sooln"));
                if (migratedTableFields.Contains("ld_option")) mandatoryFields.Add(new KeyValuePair<int, string>(migratedTableFields.GetArrayIndex("ld_option") + 1, "ld_option"));
                if (migratedTableFields.Contains("ld_option2")) mandatoryFields.Add(new KeyValuePair<int, string>(migratedTableFields.GetArrayIndex("ld_option2") + 1, "ld_option2"));
                if (migratedTableFields.Contains("ld_option3")) mandatoryFields.Add(new KeyValuePair<int, string>(migratedTableFields.GetArrayIndex("ld_option3") + 1, "ld_option3"));
                #endregion

                #region Invalid values

                // Check for data integrity issues
                if ((allPossibleFields.Count > 0) || (dateFields.Count > 0) || (mandatoryFields.Count > 0))
                {
                    // mandatoryFields gains an entry for any listed column that exists, so this
                    // pass runs for almost any ldocs layout. If every rule is switched off, rows
                    // are still read, but nothing is logged.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The same key string is passed to LogEndTime once the pass finishes, whether
                    // or not a reader was obtained.
                    HealthCheckerFeedback.LogStartTime(string.Concat("DHC.Table.", "ldocs", ",Summary,Invalid values"));

                    // recno is selected first, so every table column sits one ordinal after its
                    // index in migratedTableFields. The +1 used when building dateFields and
                    // mandatoryFields relies on this.
                    var dataReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM ldocs", "ldocs", "");
                    // When no reader comes back, the row pass is skipped, but the end time below
                    // is still logged.
                    if (dataReader != null)
                    {
                        // This counts probe reads, not rows. It rises once for each field in
                        // allPossibleFields on every row. With all seven fields probed, it reaches
                        // 100000 during row 14286, since 7 × 14285 is 99995.
                        var recordsProcessed = 0;
                        // Stays true until the first invalid-value, blank or range message of this
                        // pass has been logged. It is passed as the last argument of those
                        // LogTableError and LogTableWarning calls. The date checks pass true
                        // instead and never clear it.
                        var isFirstInvalidValue = true;
                        // Numbers the progress messages. It is never reset, so it keeps climbing
                        // across the whole pass.
                        var batchId = 0;
                        string fieldValueString = string.Empty;
                        // Cancellation is tested before each Read. A cancelled run therefore stops
                        // at the next row boundary, and the reader is still closed after the loop.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dataReader.Read())
                        {
                            // Rebuilt for each row. It holds the names of probed fields that threw
                            // InvalidOperationException on this row, so that their blank and range
                            // checks are skipped for this row only.
                            var errorFieldList = new List<string>();

                            foreach (var field in allPossibleFields)
                            {
                                // The probe reads by column name, so unlike the later checks it
                                // does not depend on the ordinal offset.
                                try
                                {
                                    // Test to catch the problems with reading numeric(M,D) values, don't bother with the value
                                    fieldValueString = dataReader[field].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // The provider's decimal-conversion failure gets an
                                    // explanation that the stored value is too large for the
                                    // field. Any other InvalidOperationException is reported with
                                    // its own message as the reason.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("ldocs", dataReader,
                                            string.Concat("Cannot read value from '", "ldocs.", field,
                                                "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold."),
                                            "id", "Id", isFirstInvalidValue);
                                    else
                                        HealthCheckerFeedback.LogTableError("ldocs", dataReader,
                                            string.Concat("Cannot read value from '", "ldocs.", field, "'. Reason: ", ex.Message, "."),
                                            "id", "Id", isFirstInvalidValue);

                                    // Only this catch marks the field as failed for the row. A
                                    // field that fails with any other exception still goes through
                                    // its blank and range checks below.
                                    errorFieldList.Add(field);
                                    isFirstInvalidValue = false;
                                }
                                catch (Exception e)
                                {
                                    // The exception message is logged as the reason, and the probe
                                    // loop moves on to the next field of the same row.
                                    HealthCheckerFeedback.LogTableError("ldocs", dataReader,
                                        string.Concat("Cannot read value from '", "ldocs.", field, "'. Reason: ", e.Message, "."),
                                        "id", "Id", isFirstInvalidValue);
                                    isFirstInvalidValue = false;
                                }

                                // The counter rises once per field read, inside the field loop
                                // rather than once per row.
                                recordsProcessed++;
                                // When the count reaches 100000, batchId rises and the count
                                // starts again from 0. The messages therefore read "batch 1",
                                // "batch 2" and so on, one every 100000 probe reads.
                                if (recordsProcessed == 100000)
                                {
                                    batchId++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchId));
                                    recordsProcessed = 0;
                                }
                            }

                            // Invalid datetime
                            foreach (var date in dateFields)
                            {
                                // Null dates are skipped outright. Only stored values with a year
                                // before 1899 are looked at further.
                                if (!dataReader.IsDBNull(date.Key))
                                {
                                    // Years fall into three bands: before 1753 is an error, 1753
                                    // to 1898 is a warning, and 1899 or later is accepted. For
                                    // example, 1700 logs an error, 1850 logs a warning and 1950
                                    // logs nothing.
                                    if (dataReader.GetDateTime(date.Key).Year < 1899)
                                    {
                                        // The value is read again here, for the inner year test
                                        // and for the message text.
                                        DateTime theDate = dataReader.GetDateTime(date.Key);
                                        // This is an error condition as the minimum VALID date is 01/01/1753
                                        if (theDate.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("ldocs", dataReader, string.Concat("Invalid date '", theDate.ToString("dd/MM/yyyy"), "' in field '", date.Value, "'. Cannot have a date prior to 01/01/1753."), "id", "Unique ID", true);
                                        else // here we have a suspicious date but still valid...
                                            HealthCheckerFeedback.LogTableWarning("ldocs", dataReader, string.Concat("Suspect date '", theDate.ToString("dd/MM/yyyy"), "' in field '", date.Value, "'. Very old date encountered."), "id", "Unique ID", true);
                                    }
                                }
                            }

                            // Pre-migration (Company) Check on Draft Versus Posted records
                            var isDraftRecord = (migratedTableFields.Contains("state") && (dataReader["state"].ToString() == "2"));

                            // Empty field
                            foreach (var field in mandatoryFields)
                            {
                                // Make sure we haven't already found that the value cannot be converted, otherwise don't bother and we might raise an exception...
                                if (!errorFieldList.Contains(field.Value))
                                {
                                    // Each case matches one name that can be added to
                                    // mandatoryFields, and a field is only reached here if its
                                    // probe did not mark it as failed. For the blank checks,
                                    // isDraftRecord decides between a warning and an error. A row
                                    // counts as draft when its state column reads as the text "2".
                                    switch (field.Value)
                                    {
                                        // The id blank check runs only under
                                        // IgnoreBlanksLeadsToDataLoss. The numeric cases further
                                        // down use the Underflow and Overflow rules instead.
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.IgnoreBlanksLeadsToDataLoss))
                                            {
                                                // NULL is always flagged, but a zero id is flagged
                                                // only outside a pre-migration check. With
                                                // IsPreMigrationHealthCheck set, an id of 0 passes
                                                // and only NULL is reported.
                                                if (dataReader.IsDBNull(field.Key) || (dataReader.GetDecimalSafe(field.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    // Draft rows get a warning and all others get an
                                                    // error, with the same message text.
                                                    if (isDraftRecord)
                                                        HealthCheckerFeedback.LogTableWarning("ldocs", dataReader,
                                                            string.Concat("Field 'ldocs.id' value is empty but should have a value"
                                                            ), "id", "Id", isFirstInvalidValue);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ldocs", dataReader,
                                                            string.Concat("Field 'ldocs.id' value is empty but should have a value"
                                                            ), "id", "Id", isFirstInvalidValue);

                                                    // Cleared after either a warning or an error, so
                                                    // later messages in the pass are not flagged as the
                                                    // first.
                                                    isFirstInvalidValue = false;
                                                }
                                            }
                                            break;
                                        // The creation and modification dates use the same blank
                                        // rule and differ only in the field named in the message.
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.IgnoreBlanksLeadsToDataLoss))
                                            {
                                                // Blank here means NULL or exactly equal to
                                                // VariantBlankDate. Any other date, however old,
                                                // passes this check and is left to the year bands
                                                // above.
                                                if (dataReader.IsDBNull(field.Key) || dataReader.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (isDraftRecord)
                                                        HealthCheckerFeedback.LogTableWarning("ldocs", dataReader,
                                                            string.Concat("Field 'ldocs.datecreated' value is empty but should have a value"
                                                            ), "id", "Id", isFirstInvalidValue);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ldocs", dataReader,
                                                            string.Concat("Field 'ldocs.datecreated' value is empty but should have a value"
                                                            ), "id", "Id", isFirstInvalidValue);

                                                    isFirstInvalidValue = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.IgnoreBlanksLeadsToDataLoss))
                                            {
                                                // Same test as datecreated: NULL or an exact match
                                                // with VariantBlankDate counts as empty.
                                                if (dataReader.IsDBNull(field.Key) || dataReader.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (isDraftRecord)
                                                        HealthCheckerFeedback.LogTableWarning("ldocs", dataReader,
                                                            string.Concat("Field 'ldocs.datemodified' value is empty but should have a value"
                                                            ), "id", "Id", isFirstInvalidValue);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ldocs", dataReader,
                                                            string.Concat("Field 'ldocs.datemodified' value is empty but should have a value"
                                                            ), "id", "Id", isFirstInvalidValue);

                                                    isFirstInvalidValue = false;
                                                }
                                            }
                                            break;
                                        // state is read as an Int16, and a value of 0 counts as
                                        // empty.
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.IgnoreBlanksLeadsToDataLoss))
                                            {
                                                // A NULL state converts to empty text, not "2", so a
                                                // row with a NULL state is never treated as draft
                                                // and gets an error here.
                                                if (dataReader.IsDBNull(field.Key) || dataReader.GetInt16Safe(field.Key) == 0)
                                                {
                                                    if (isDraftRecord)
                                                        HealthCheckerFeedback.LogTableWarning("ldocs", dataReader,
                                                            string.Concat("Field 'ldocs.state' value is empty but should have a value"
                                                            ), "id", "Id", isFirstInvalidValue);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ldocs", dataReader,
                                                            string.Concat("Field 'ldocs.state' value is empty but should have a value"
                                                            ), "id", "Id", isFirstInvalidValue);

                                                    isFirstInvalidValue = false;
                                                }
                                            }
                                            break;
                                        // ld_genno has the widest range of the numeric fields:
                                        // -999999999 to 9999999999.
                                        case "ld_genno":
                                            // Every range check below skips NULL and zero, so a
                                            // zero value is never reported as out of range,
                                            // whatever the bounds.
                                            if (DoCheckRule(HealthCheckerRuleTypes.Underflow))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    // fieldValue is used only for the zero test and the
                                                    // message text. The comparison against the bound is
                                                    // done by FieldValueIsLess on the reader column
                                                    // itself.
                                                    var fieldValue = dataReader.GetDecimalSafe(field.Key);
                                                    // For example, -1000000000 is reported here as below
                                                    // the minimum, while -999999999 itself is allowed.
                                                    var minimumValue = (decimal)-999999999;
                                                    if ((fieldValue != 0) && (dataReader.FieldValueIsLess(field.Key, minimumValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ldocs", dataReader, string.Format("Field 'ldocs.ld_genno' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", fieldValue), "id", "Id", isFirstInvalidValue);
                                                        isFirstInvalidValue = false;
                                                    }
                                                }
                                            }

                                            // Underflow and Overflow are tested separately, and
                                            // each reads the value again. Either rule can be
                                            // switched off without affecting the other.
                                            if (DoCheckRule(HealthCheckerRuleTypes.Overflow))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    var fieldValue = dataReader.GetDecimalSafe(field.Key);
                                                    // 10000000000 would be reported as above this
                                                    // maximum, while 9999999999 itself is allowed.
                                                    var maximumValue = (decimal)9999999999;
                                                    if ((fieldValue != 0) && (dataReader.FieldValueIsGreater(field.Key, maximumValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ldocs", dataReader, string.Format("Field 'ldocs.ld_genno' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", fieldValue), "id", "Id", isFirstInvalidValue);
                                                        isFirstInvalidValue = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ld_soost accepts values from -9 to 99.
                                        case "ld_soost":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Underflow))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    var fieldValue = dataReader.GetDecimalSafe(field.Key);
                                                    // For example, -12 is reported by this check and 150
                                                    // by the Overflow check below, while 0 is never
                                                    // reported.
                                                    var minimumValue = (decimal)-9;
                                                    if ((fieldValue != 0) && (dataReader.FieldValueIsLess(field.Key, minimumValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ldocs", dataReader, string.Format("Field 'ldocs.ld_soost' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValue), "id", "Id", isFirstInvalidValue);
                                                        isFirstInvalidValue = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.Overflow))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    var fieldValue = dataReader.GetDecimalSafe(field.Key);
                                                    var maximumValue = (decimal)99;
                                                    if ((fieldValue != 0) && (dataReader.FieldValueIsGreater(field.Key, maximumValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ldocs", dataReader, string.Format("Field 'ldocs.ld_soost' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValue), "id", "Id", isFirstInvalidValue);
                                                        isFirstInvalidValue = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ld_sooln shares the -9 to 99 range of ld_soost and
                                        // follows the same two-step check.
                                        case "ld_sooln":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Underflow))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    var fieldValue = dataReader.GetDecimalSafe(field.Key);
                                                    var minimumValue = (decimal)-9;
                                                    if ((fieldValue != 0) && (dataReader.FieldValueIsLess(field.Key, minimumValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ldocs", dataReader, string.Format("Field 'ldocs.ld_sooln' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValue), "id", "Id", isFirstInvalidValue);
                                                        isFirstInvalidValue = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.Overflow))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    var fieldValue = dataReader.GetDecimalSafe(field.Key);
                                                    var maximumValue = (decimal)99;
                                                    if ((fieldValue != 0) && (dataReader.FieldValueIsGreater(field.Key, maximumValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ldocs", dataReader, string.Format("Field 'ldocs.ld_sooln' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValue), "id", "Id", isFirstInvalidValue);
                                                        isFirstInvalidValue = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ld_option, ld_option2 and ld_option3 all accept values
                                        // from 0 to 9.
                                        case "ld_option":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Underflow))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    var fieldValue = dataReader.GetDecimalSafe(field.Key);
                                                    // With a minimum of 0, any negative value such as -1
                                                    // is reported. The zero test before the comparison
                                                    // does not prevent that, because a negative value is
                                                    // non-zero.
                                                    var minimumValue = (decimal)0;
                                                    if ((fieldValue != 0) && (dataReader.FieldValueIsLess(field.Key, minimumValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ldocs", dataReader, string.Format("Field 'ldocs.ld_option' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", fieldValue), "id", "Id", isFirstInvalidValue);
                                                        isFirstInvalidValue = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.Overflow))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    var fieldValue = dataReader.GetDecimalSafe(field.Key);
                                                    // A value of 10 or more is reported. Together with
                                                    // the minimum of 0, only whole values from 1 to 9,
                                                    // or 0, pass both checks.
                                                    var maximumValue = (decimal)9;
                                                    if ((fieldValue != 0) && (dataReader.FieldValueIsGreater(field.Key, maximumValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ldocs", dataReader, string.Format("Field 'ldocs.ld_option' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", fieldValue), "id", "Id", isFirstInvalidValue);
                                                        isFirstInvalidValue = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Same 0 to 9 bounds and the same two-step check as
                                        // ld_option.
                                        case "ld_option2":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Underflow))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    var fieldValue = dataReader.GetDecimalSafe(field.Key);
                                                    var minimumValue = (decimal)0;
                                                    if ((fieldValue != 0) && (dataReader.FieldValueIsLess(field.Key, minimumValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ldocs", dataReader, string.Format("Field 'ldocs.ld_option2' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", fieldValue), "id", "Id", isFirstInvalidValue);
                                                        isFirstInvalidValue = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.Overflow))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    var fieldValue = dataReader.GetDecimalSafe(field.Key);
                                                    var maximumValue = (decimal)9;
                                                    if ((fieldValue != 0) && (dataReader.FieldValueIsGreater(field.Key, maximumValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ldocs", dataReader, string.Format("Field 'ldocs.ld_option2' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", fieldValue), "id", "Id", isFirstInvalidValue);
                                                        isFirstInvalidValue = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Same 0 to 9 bounds again. This is the last case, so any
                                        // other name in mandatoryFields would pass through the
                                        // switch unchecked.
                                        case "ld_option3":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Underflow))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    var fieldValue = dataReader.GetDecimalSafe(field.Key);
                                                    var minimumValue = (decimal)0;
                                                    if ((fieldValue != 0) && (dataReader.FieldValueIsLess(field.Key, minimumValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ldocs", dataReader, string.Format("Field 'ldocs.ld_option3' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", fieldValue), "id", "Id", isFirstInvalidValue);
                                                        isFirstInvalidValue = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.Overflow))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    var fieldValue = dataReader.GetDecimalSafe(field.Key);
                                                    var maximumValue = (decimal)9;
                                                    if ((fieldValue != 0) && (dataReader.FieldValueIsGreater(field.Key, maximumValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ldocs", dataReader, string.Format("Field 'ldocs.ld_option3' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", fieldValue), "id", "Id", isFirstInvalidValue);
                                                        isFirstInvalidValue = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // Closing here releases the reader, whether the loop ended after the last
                        // row or because the run was cancelled.
                        dataReader.Close();
                        dataReader = null;
                    }

                    // Logged even when no reader could be opened, so the start time logged above
                    // is always followed by an end time.
                    HealthCheckerFeedback.LogEndTime(string.Concat("DHC.Table.", "ldocs", ",Summary,Invalid values"));
                }


                // Another pretty resource intensive operation
                if (DoCheckRule(HealthCheckerRuleTypes.TableHasDuplicatevalues))
                {
                    // Start and end times are logged whenever this rule is on, even if the
                    // duplicate query is then skipped because of cancellation, a pre-migration run
                    // or a missing id column.
                    HealthCheckerFeedback.LogStartTime(string.Concat("DHC.Table.", "ldocs", ",Summary,Duplicates"));

                    // If we have a primary key, check it is unique
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && migratedTableFields.Contains("id"))
                    {
                        // Only bother checking if there is a primary key now
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Grouping by id with HAVING count(*) > 1 returns one row per repeated id
                        // value, not one per duplicate record. For example, three records sharing
                        // id 7 produce a single row and a single message.
                        var dataReader = Database.GetDataReader("SELECT id, count(*) FROM ldocs GROUP BY id HAVING count(*) > 1", "ldocs", "");
                        if (dataReader != null)
                        {
                            var batchCounter = 0;
                            // Cancellation is tested only before this query runs, not between its
                            // rows.
                            while (dataReader.Read())
                            {
                                // The id text in the message comes from GetExpression on the
                                // grouped row's id column.
                                HealthCheckerFeedback.LogTableError("ldocs", dataReader,
                                    "Duplicate values '" + dataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id",
                                    (batchCounter == 0));
                                batchCounter++;

                                // batchCounter goes back to 0 after 100000 rows, so the last
                                // argument is true for the first reported id and again for the
                                // 100001st, 200001st and so on.
                                if (batchCounter == 100000) batchCounter = 0;
                            }

                            // The reader is closed straight after the loop, before the end time is
                            // logged.
                            dataReader.Close();
                            dataReader = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime(string.Concat("DHC.Table.", "ldocs", ",Summary,Duplicates"));
                }
                #endregion
            }

            // Reached whether or not the table exists, closing the phase opened at the start of
            // the method.
            HealthCheckerFeedback.LogPhaseEnd();
        }

    }
}
