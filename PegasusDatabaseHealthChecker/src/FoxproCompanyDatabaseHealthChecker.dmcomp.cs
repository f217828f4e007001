/*
 * Validates the dmcomp table of a FoxPro company database through OLE DB and reports what it finds
 * through HealthCheckerFeedback, all inside one logged phase. When the table exists, its field
 * list decides which checks can apply. A row-by-row pass flags unreadable values, very old dates,
 * blank required fields and out-of-range amounts. Grouped queries then find repeated compid, id
 * and comp_no values, and join queries find ind_cat, oth_cat and referred keys with no matching
 * code in dmindcat, dmothcat and dmreff. Each group runs only when DoCheckRule enables its rule
 * type, and the cancellation flag in HealthCheckerFeedback.Result is checked before each step and
 * before each row of the first pass.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs the dmcomp checks in a fixed order: invalid values, then duplicates, then orphans.
        /// Each stage opens its own reader over the table and closes it before the next stage
        /// starts.
        /// </summary>
        private void ValidateTable_dmcomp()
        {
            // The phase is opened before the existence test, so it is logged and later closed by
            // LogPhaseEnd even when dmcomp is missing; in that case no check runs.
            HealthCheckerFeedback.LogPhaseStart("Table dmcomp", "dmcomp", "Company Details");

            // -- Ensure the table exists
            if (Database.DoesTableExist("dmcomp"))
            {
                // These names drive every later choice. A check is queued only for a column that
                // is present, so the queries and reads below only name columns this table has, and
                // a table with fewer columns gets fewer checks.
                string[] fieldNames = Database.GetAllFieldNames("dmcomp");

                // -- Are there fields to check for unexpected nulls in?
                List<string> uxnLvl1NotBlankAllowed = new List<string>();
                // Level-2 entries pair a reader ordinal with a field name because the date checks
                // read by position; level-1 entries need only names because those fields are read
                // by name.
                List<KeyValuePair<int, string>> uxnLvl2NotBlankAllowed = new List<KeyValuePair<int, string>>();

                // -- Do checks
                if (DoCheckRule(HealthCheckerRuleTypes.UnexpectedNullL1))
                {
                    // Level-1 fields are read in the row pass only to see whether the provider can
                    // produce a value at all. This list stays empty when the UnexpectedNullL1 rule
                    // is off.
                    if (fieldNames.Contains("id")) uxnLvl1NotBlankAllowed.Add("id");
                    if (fieldNames.Contains("compid")) uxnLvl1NotBlankAllowed.Add("compid");
                    if (fieldNames.Contains("createdid")) uxnLvl1NotBlankAllowed.Add("createdid");
                    if (fieldNames.Contains("ownerid")) uxnLvl1NotBlankAllowed.Add("ownerid");
                    if (fieldNames.Contains("resellerid")) uxnLvl1NotBlankAllowed.Add("resellerid");
                    if (fieldNames.Contains("cost")) uxnLvl1NotBlankAllowed.Add("cost");
                    if (fieldNames.Contains("charge")) uxnLvl1NotBlankAllowed.Add("charge");
                    if (fieldNames.Contains("hourcharge")) uxnLvl1NotBlankAllowed.Add("hourcharge");
                }
                // Date fields are queued only when UnexpectedNullL2 is enabled. When it is off,
                // old dates go unreported, but null or blank dates can still be caught by the
                // datecreated and datemodified cases further down.
                if (DoCheckRule(HealthCheckerRuleTypes.UnexpectedNullL2))
                {
                    // The +1 steps past the recno column that the row query puts first. For
                    // example, if datecreated is at index 3 in fieldNames, it is read at reader
                    // ordinal 4.
                    if (fieldNames.Contains("datecreated")) uxnLvl2NotBlankAllowed.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (fieldNames.Contains("datemodified")) uxnLvl2NotBlankAllowed.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                }

                // -- Are there fields to check for unexpected blank rates?
                List<KeyValuePair<int, string>> uxblank = new List<KeyValuePair<int, string>>();
                // Unlike the two lists above, this list is filled whatever the rule settings are,
                // because each case in the row loop tests its own rule (UnexpectedBlankL1,
                // ValueOutOfRange or ValueOutOfStorableRange) for every value. The same +1 ordinal
                // shift applies.
                if (fieldNames.Contains("id")) uxblank.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));
                if (fieldNames.Contains("datecreated")) uxblank.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fieldNames.Contains("datemodified")) uxblank.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (fieldNames.Contains("state")) uxblank.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));
                if (fieldNames.Contains("compid")) uxblank.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("compid") + 1, "compid"));
                if (fieldNames.Contains("comp_no")) uxblank.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("comp_no") + 1, "comp_no"));
                if (fieldNames.Contains("comp_name")) uxblank.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("comp_name") + 1, "comp_name"));
                if (fieldNames.Contains("ownerid")) uxblank.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ownerid") + 1, "ownerid"));
                if (fieldNames.Contains("cost")) uxblank.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cost") + 1, "cost"));
                if (fieldNames.Contains("charge")) uxblank.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("charge") + 1, "charge"));
                if (fieldNames.Contains("hourcharge")) uxblank.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hourcharge") + 1, "hourcharge"));

                // The full-table read is skipped only when all three lists are empty. Because
                // uxblank ignores the rule settings, that needs a table with none of the listed
                // columns.
                if (uxnLvl1NotBlankAllowed.Count > 0 || uxnLvl2NotBlankAllowed.Count > 0 || uxblank.Count > 0)
                {
                    // -- Validate invalid values
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    // Collect metrics
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmcomp,Summary,Invalid values");

                    // - now for every row ...
                    OleDbDataReader invalidReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM dmcomp", "dmcomp");
                    // When GetDataReader returns null, the row pass is skipped without a message,
                    // but the end time below is still logged.
                    if (invalidReader != null)
                    {
                        // These counters drive progress messages only. beforeBatchCount rises once
                        // per level-1 field read, not once per row; when it reaches 100000 it
                        // resets and the batch number goes up. With all eight level-1 fields
                        // present, batch 1 is reported after 12500 rows.
                        int beforeBatchCount = 0;
                        // Shared by the reports in this pass that pass it as their last logging
                        // argument, so only the first such report gets true. It is never set back
                        // to true.
                        bool isFirstError = true;
                        int currentBatchCount = 0;
                        string tmpStringVal = string.Empty;

                        // Cancellation is checked before each row, so a cancel stops the pass at
                        // the next row boundary and the reader is still closed after the loop.
                        while (! HealthCheckerFeedback.Result.ProcessCancelled && invalidReader.Read())
                        {
                            // Rebuilt for each row. A field that could not be read on this row is
                            // skipped by the blank and range checks for this row only, and is
                            // checked again on the next row.
                            List<string> suspendChecksFields = new List<string>();

                            // - check for unexpected null values
                            foreach (string fieldName in uxnLvl1NotBlankAllowed)
                            {
                                // Turning the value into text makes the provider produce it, so a
                                // numeric value that does not fit its column type throws here.
                                try
                                {
                                    // This will force an error if the value is too big for the type we are asking for
                                    tmpStringVal = invalidReader[fieldName].ToString();
                                }
                                catch (System.InvalidOperationException ioex)
                                {
                                    // Chooses the wording by matching the start of the provider's
                                    // message: a value too large for its field gets a plain
                                    // explanation, and any other InvalidOperationException has its
                                    // own message appended instead.
                                    if (ioex.Message.StartsWith("The provider could not determine the Decimal value"))
                                    {
                                        // Happens because the field holding the value isn't big enough to store it (no I don't understand either)
                                        HealthCheckerFeedback.LogTableError("dmcomp", invalidReader, "Cannot read value from 'dmcomp." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "compid", "Company ID", isFirstError);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableError("dmcomp", invalidReader, "Cannot read value from 'dmcomp." + fieldName + "'. Reason: " + ioex.Message + ".", "compid", "Company ID", isFirstError);
                                    }
                                    // Only this handler suspends the field's later checks on this
                                    // row, which keeps the typed reads further down from touching
                                    // a value the provider has already failed to produce.
                                    suspendChecksFields.Add(fieldName);
                                    isFirstError = false;
                                }
                                catch (Exception ex)
                                {
                                    // Other failures are logged with their message, but the field
                                    // is not added to suspendChecksFields, so its blank or range
                                    // case still runs on this row.
                                    HealthCheckerFeedback.LogTableError("dmcomp", invalidReader, "Cannot read value from 'dmcomp." + fieldName + "'. Reason: " + ex.Message + ".", "compid", "Company ID", isFirstError);
                                    isFirstError = false;
                                }
                                // -- for feedback
                                beforeBatchCount++;
                                // Progress feedback only; no check depends on these counters.
                                if (beforeBatchCount == 100000)
                                {
                                    currentBatchCount++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", currentBatchCount));
                                    beforeBatchCount = 0;
                                }
                            }

                            // Date checks read by ordinal and skip database nulls. A null date is
                            // handled by the datecreated and datemodified blank cases below, not
                            // here.
                            foreach (KeyValuePair<int, string> fieldName in uxnLvl2NotBlankAllowed)
                            {
                                if (!invalidReader.IsDBNull(fieldName.Key))
                                {
                                    DateTime tmpDate = invalidReader.GetDateTime(fieldName.Key);
                                    // Dates before 1753 are logged as errors, dates from 1753 to
                                    // 1898 as warnings, and dates from 1899 onward pass. For
                                    // example, 15/06/1700 gives an error, 15/06/1850 gives a
                                    // warning and 30/12/1899 gives nothing. These reports always
                                    // pass true as the last argument and name id as the key field,
                                    // unlike the rest of the pass.
                                    if (tmpDate.Year < 1899)
                                    {
                                        if (tmpDate.Year < 1753)
                                        {
                                            HealthCheckerFeedback.LogTableError("dmcomp", invalidReader, "Invalid date '" + tmpDate.ToString("dd/MM/yyyy") + "' in field '" + fieldName.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        }
                                        else
                                        {
                                            HealthCheckerFeedback.LogTableWarning("dmcomp", invalidReader, "Suspect date '" + tmpDate.ToString("dd/MM/yyyy") + "' in field '" + fieldName.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                        }
                                    }
                                }
                            }

                            // Detect record being null
                            bool isStateNull = fieldNames.Contains("state") && invalidReader["state"].ToString() == "2";

                            // - now the checks report differently when Referential Integrity is suspended on the current parent
                            foreach (KeyValuePair<int, string> fieldName in uxblank)
                            {
                                // The isStateNull flag above is true only when the table has a
                                // state column and its text on this row is "2". Every blank case
                                // below then logs a warning instead of an error.
                                if (!suspendChecksFields.Contains(fieldName.Value))
                                {
                                    // Chooses the check by field name. Each blank case uses a
                                    // typed read that suits the column: a database null counts as
                                    // blank, and so do decimal zero, Int16 zero, an empty string
                                    // from GetStringSafe, or a date equal to VariantBlankDate.
                                    switch (fieldName.Value)
                                    {
                                        case "id":
                                            // By operator precedence the test reads null OR (zero
                                            // AND not pre-migration). A null id is always flagged
                                            // when the rule is on, while a zero id is accepted
                                            // during a pre-migration check. No other field has
                                            // this exemption.
                                            if (DoCheckRule(HealthCheckerRuleTypes.UnexpectedBlankL1) && (invalidReader.IsDBNull(fieldName.Key) || invalidReader.GetDecimalSafe(fieldName.Key) == 0 && !IsPreMigrationHealthCheck))
                                            {
                                                if (isStateNull)
                                                    HealthCheckerFeedback.LogTableWarning("dmcomp", invalidReader, "Field 'dmcomp.id' value is empty but should have a value", "compid", "Company ID", isFirstError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("dmcomp", invalidReader, "Field 'dmcomp.id' value is empty but should have a value", "compid", "Company ID", isFirstError);
                                                isFirstError = false;
                                            }
                                            break;
                                        case "datecreated":
                                            // A date is blank when it is null or equals
                                            // VariantBlankDate, a member defined elsewhere in the
                                            // class. Any other date, however old, is left to the
                                            // level-2 date check.
                                            if (DoCheckRule(HealthCheckerRuleTypes.UnexpectedBlankL1) && (invalidReader.IsDBNull(fieldName.Key) || invalidReader.GetDateTime(fieldName.Key) == VariantBlankDate))
                                            {
                                                if (isStateNull)
                                                    HealthCheckerFeedback.LogTableWarning("dmcomp", invalidReader, "Field 'dmcomp.datecreated' value is empty but should have a value", "compid", "Company ID", isFirstError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("dmcomp", invalidReader, "Field 'dmcomp.datecreated' value is empty but should have a value", "compid", "Company ID", isFirstError);
                                                isFirstError = false;
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.UnexpectedBlankL1) && (invalidReader.IsDBNull(fieldName.Key) || invalidReader.GetDateTime(fieldName.Key) == VariantBlankDate))
                                            {
                                                if (isStateNull)
                                                    HealthCheckerFeedback.LogTableWarning("dmcomp", invalidReader, "Field 'dmcomp.datemodified' value is empty but should have a value", "compid", "Company ID", isFirstError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("dmcomp", invalidReader, "Field 'dmcomp.datemodified' value is empty but should have a value", "compid", "Company ID", isFirstError);
                                                isFirstError = false;
                                            }
                                            break;
                                        case "state":
                                            // state is read as Int16, so only null or 0 counts as
                                            // blank. The value that sets isStateNull is not blank
                                            // and passes this case.
                                            if (DoCheckRule(HealthCheckerRuleTypes.UnexpectedBlankL1) && (invalidReader.IsDBNull(fieldName.Key) || invalidReader.GetInt16Safe(fieldName.Key) == 0))
                                            {
                                                if (isStateNull)
                                                    HealthCheckerFeedback.LogTableWarning("dmcomp", invalidReader, "Field 'dmcomp.state' value is empty but should have a value", "compid", "Company ID", isFirstError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("dmcomp", invalidReader, "Field 'dmcomp.state' value is empty but should have a value", "compid", "Company ID", isFirstError);
                                                isFirstError = false;
                                            }
                                            break;
                                        case "compid":
                                            // compid and ownerid use the same decimal-zero test as
                                            // id, but with no pre-migration exemption.
                                            if (DoCheckRule(HealthCheckerRuleTypes.UnexpectedBlankL1) && (invalidReader.IsDBNull(fieldName.Key) || invalidReader.GetDecimalSafe(fieldName.Key) == 0))
                                            {
                                                if (isStateNull)
                                                    HealthCheckerFeedback.LogTableWarning("dmcomp", invalidReader, "Field 'dmcomp.compid' value is empty but should have a value", "compid", "Company ID", isFirstError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("dmcomp", invalidReader, "Field 'dmcomp.compid' value is empty but should have a value", "compid", "Company ID", isFirstError);
                                                isFirstError = false;
                                            }
                                            break;
                                        case "comp_no":
                                            // comp_no and comp_name count as blank when they are
                                            // null or when GetStringSafe returns an empty string.
                                            if (DoCheckRule(HealthCheckerRuleTypes.UnexpectedBlankL1) && (invalidReader.IsDBNull(fieldName.Key) || invalidReader.GetStringSafe(fieldName.Key) == ""))
                                            {
                                                if (isStateNull)
                                                    HealthCheckerFeedback.LogTableWarning("dmcomp", invalidReader, "Field 'dmcomp.comp_no' value is empty but should have a value", "compid", "Company ID", isFirstError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("dmcomp", invalidReader, "Field 'dmcomp.comp_no' value is empty but should have a value", "compid", "Company ID", isFirstError);
                                                isFirstError = false;
                                            }
                                            break;
                                        case "comp_name":
                                            if (DoCheckRule(HealthCheckerRuleTypes.UnexpectedBlankL1) && (invalidReader.IsDBNull(fieldName.Key) || invalidReader.GetStringSafe(fieldName.Key) == ""))
                                            {
                                                if (isStateNull)
                                                    HealthCheckerFeedback.LogTableWarning("dmcomp", invalidReader, "Field 'dmcomp.comp_name' value is empty but should have a value", "compid", "Company ID", isFirstError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("dmcomp", invalidReader, "Field 'dmcomp.comp_name' value is empty but should have a value", "compid", "Company ID", isFirstError);
                                                isFirstError = false;
                                            }
                                            break;
                                        case "ownerid":
                                            if (DoCheckRule(HealthCheckerRuleTypes.UnexpectedBlankL1) && (invalidReader.IsDBNull(fieldName.Key) || invalidReader.GetDecimalSafe(fieldName.Key) == 0))
                                            {
                                                if (isStateNull)
                                                    HealthCheckerFeedback.LogTableWarning("dmcomp", invalidReader, "Field 'dmcomp.ownerid' value is empty but should have a value", "compid", "Company ID", isFirstError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("dmcomp", invalidReader, "Field 'dmcomp.ownerid' value is empty but should have a value", "compid", "Company ID", isFirstError);
                                                isFirstError = false;
                                            }
                                            break;
                                        case "cost":
                                            // Amount fields get range checks instead of blank
                                            // checks. The minimum test is gated by ValueOutOfRange
                                            // and the maximum test by ValueOutOfStorableRange, so
                                            // either can run without the other. Nulls and zero
                                            // values are skipped before any comparison.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueOutOfRange))
                                            {
                                                if (!invalidReader.IsDBNull(fieldName.Key))
                                                {
                                                    decimal fieldValue = invalidReader.GetDecimalSafe(fieldName.Key);
                                                    decimal minValueAllowed = new decimal(-99999999999);
                                                    // The comparison is made by FieldValueIsLess on the
                                                    // record at this ordinal; fieldValue itself is used
                                                    // only for the zero test and the message. For
                                                    // example, a cost of -100000000000 is below
                                                    // -99999999999 and logs a warning.
                                                    if (fieldValue != 0 && ((IDataRecord) invalidReader).FieldValueIsLess<decimal>(fieldName.Key, minValueAllowed))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmcomp", invalidReader, string.Format("Field 'dmcomp.cost' value '{0}' is less than the expected minimum value '-99999999999' for this field", fieldValue), "compid", "Company ID", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueOutOfStorableRange))
                                            {
                                                if (!invalidReader.IsDBNull(fieldName.Key))
                                                {
                                                    decimal fieldValue = invalidReader.GetDecimalSafe(fieldName.Key);
                                                    decimal maxValueAllowed = new decimal(999999999999);
                                                    // For example, a cost of 1000000000000 is above
                                                    // 999999999999 and logs a warning. The bounds are
                                                    // not symmetric: eleven nines below and twelve
                                                    // above.
                                                    if (fieldValue != 0 && ((IDataRecord) invalidReader).FieldValueIsGreater<decimal>(fieldName.Key, maxValueAllowed))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmcomp", invalidReader, string.Format("Field 'dmcomp.cost' value '{0}' is greater than the expected maximum value '999999999999' for this field", fieldValue), "compid", "Company ID", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "charge":
                                            // charge repeats the cost checks with the same bounds
                                            // and the same warning severity.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueOutOfRange))
                                            {
                                                if (!invalidReader.IsDBNull(fieldName.Key))
                                                {
                                                    decimal fieldValue = invalidReader.GetDecimalSafe(fieldName.Key);
                                                    decimal minValueAllowed = new decimal(-99999999999);
                                                    if (fieldValue != 0 && ((IDataRecord) invalidReader).FieldValueIsLess<decimal>(fieldName.Key, minValueAllowed))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmcomp", invalidReader, string.Format("Field 'dmcomp.charge' value '{0}' is less than the expected minimum value '-99999999999' for this field", fieldValue), "compid", "Company ID", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueOutOfStorableRange))
                                            {
                                                if (!invalidReader.IsDBNull(fieldName.Key))
                                                {
                                                    decimal fieldValue = invalidReader.GetDecimalSafe(fieldName.Key);
                                                    decimal maxValueAllowed = new decimal(999999999999);
                                                    if (fieldValue != 0 && ((IDataRecord) invalidReader).FieldValueIsGreater<decimal>(fieldName.Key, maxValueAllowed))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmcomp", invalidReader, string.Format("Field 'dmcomp.charge' value '{0}' is greater than the expected maximum value '999999999999' for this field", fieldValue), "compid", "Company ID", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "hourcharge":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueOutOfRange))
                                            {
                                                if (!invalidReader.IsDBNull(fieldName.Key))
                                                {
                                                    decimal fieldValue = invalidReader.GetDecimalSafe(fieldName.Key);
                                                    // hourcharge has narrower bounds, from -999999999 up
                                                    // to 9999999999, and logs a breach as an error
                                                    // instead of a warning.
                                                    decimal minValueAllowed = new decimal(-999999999);
                                                    if (fieldValue != 0 && ((IDataRecord) invalidReader).FieldValueIsLess<decimal>(fieldName.Key, minValueAllowed))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcomp", invalidReader, string.Format("Field 'dmcomp.hourcharge' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", fieldValue), "compid", "Company ID", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueOutOfStorableRange))
                                            {
                                                if (!invalidReader.IsDBNull(fieldName.Key))
                                                {
                                                    decimal fieldValue = invalidReader.GetDecimalSafe(fieldName.Key);
                                                    // For example, an hourcharge of 12345678901 is above
                                                    // 9999999999 and is logged as an error; an
                                                    // hourcharge of 0 is never compared.
                                                    decimal maxValueAllowed = new decimal(9999999999);
                                                    if (fieldValue != 0 && ((IDataRecord) invalidReader).FieldValueIsGreater<decimal>(fieldName.Key, maxValueAllowed))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmcomp", invalidReader, string.Format("Field 'dmcomp.hourcharge' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", fieldValue), "compid", "Company ID", isFirstError);
                                                        isFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // - close db when we are done.
                        invalidReader.Close();
                        // Reached once the loop ends, whether through cancellation or after the
                        // last row, and before any duplicate query opens its own reader.
                        invalidReader = null;
                    }
                    // Logged even when the reader was null, so the invalid-values timing always
                    // gets an end once it has started.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmcomp,Summary,Invalid values");
                }

                // Validate duplicate keys
                if (DoCheckRule(HealthCheckerRuleTypes.UniqueKeySetViolations))
                {
                    // Each duplicate check groups the whole table by one key column and returns
                    // only the groups with more than one row. Cancellation is checked before each
                    // query but not while its results are read.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmcomp,Summary,Duplicates");
                    // - check for duplicates
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("compid"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Returns one row per repeated compid value, so three records that share
                        // one compid give one report, not three.
                        OleDbDataReader dupReader = Database.GetDataReader("SELECT compid, count(*) FROM dmcomp GROUP BY compid HAVING count(*) > 1", "dmcomp");
                        if (dupReader != null)
                        {
                            int count = 0;
                            while (dupReader.Read())
                            {
                                // Passes count == 0 as the last argument, so the first duplicate
                                // group is logged with true.
                                HealthCheckerFeedback.LogTableError("dmcomp", dupReader, "Duplicate values '" + dupReader.GetExpression("compid") + "' found in 'compid'. This should be unique.", "compid", "Company ID", (count == 0));
                                count++;
                                // count wraps to 0 at 100000, so the 100001st group, and every
                                // 100000th group after it, is logged with true again.
                                if (count == 100000) count = 0;
                            }
                            dupReader.Close();
                            dupReader = null;
                        }
                    }
                    // The id duplicate check is skipped during a pre-migration health check, in
                    // line with the id blank case above, which then accepts zero ids. Its reports
                    // name id as the key field.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        OleDbDataReader dupReader = Database.GetDataReader("SELECT id, count(*) FROM dmcomp GROUP BY id HAVING count(*) > 1", "dmcomp");
                        if (dupReader != null)
                        {
                            int count = 0;
                            while (dupReader.Read())
                            {
                                HealthCheckerFeedback.LogTableError("dmcomp", dupReader, "Duplicate values '" + dupReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (count == 0));
                                count++;
                                if (count == 100000) count = 0;
                            }
                            dupReader.Close();
                            dupReader = null;
                        }
                    }
                    // comp_no duplicates name comp_no as the key field in the log, where the
                    // compid-keyed reports elsewhere name compid.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("comp_no"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        OleDbDataReader dupReader = Database.GetDataReader("SELECT comp_no, count(*) FROM dmcomp GROUP BY comp_no HAVING count(*) > 1", "dmcomp");
                        if (dupReader != null)
                        {
                            int count = 0;
                            while (dupReader.Read())
                            {
                                HealthCheckerFeedback.LogTableError("dmcomp", dupReader, "Duplicate values '" + dupReader.GetExpression("comp_no") + "' found in 'comp_no'. This should be unique.", "comp_no", "Company Reference", (count == 0));
                                count++;
                                if (count == 100000) count = 0;
                            }
                            dupReader.Close();
                            dupReader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmcomp,Summary,Duplicates");
                }

                // Validate orphaned records
                if (DoCheckRule(HealthCheckerRuleTypes.ReferentialIntegrityViolations))
                {
                    // - check for orphans ind_cat, oth_cat, referred (with nulls, without nulls, with and without blanks)
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("ind_cat"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.dmcomp,dmindcat,Orphans");
                        // - check for orphaned records
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        // The parent table's fields are read first. If the parent has no code
                        // column, the join is not attempted and only the timing is logged.
                        string[] jCmstrAggFieldNames = Database.GetAllFieldNames("dmindcat", "dmcomp");
                        if (jCmstrAggFieldNames.Contains("code"))
                        {
                            // The LEFT OUTER JOIN keeps every dmcomp row. IsNull(parent.code)
                            // keeps only the rows whose ind_cat has no matching parent code, and
                            // the != "" test drops rows with an empty ind_cat, so a blank key is
                            // not reported as an orphan.
                            OleDbDataReader orphanReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM dmcomp child LEFT OUTER JOIN dmindcat parent on child.ind_cat == parent.code where IsNull(parent.code) and (child.ind_cat != \"\") ", "dmcomp");
                            if (orphanReader != null)
                            {
                                // -- Feedback
                                int count = 0;

                                while (orphanReader.Read())
                                {
                                    // Process Failed!
                                    HealthCheckerFeedback.LogTableError("dmcomp", orphanReader, "Referential integrity issue. No matching record can be found in 'dmindcat' for foreign key '" + orphanReader["ind_cat"].ToKeyDisplayText() + "'", "compid", "Company ID", count == 0);
                                    // Uses the same scheme as the duplicate checks: the first
                                    // orphan is logged with true, and the counter wraps at 100000.
                                    count++;
                                    if (count == 100000) count = 0;
                                }
                                orphanReader.Close();
                                orphanReader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.dmcomp,dmindcat,Orphans");
                    }
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("oth_cat"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.dmcomp,dmothcat,Orphans");
                        // - check for orphaned records
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        string[] jCmstrAggFieldNames = Database.GetAllFieldNames("dmothcat", "dmcomp");
                        if (jCmstrAggFieldNames.Contains("code"))
                        {
                            // Same orphan query as for ind_cat, with oth_cat matched against
                            // dmothcat.code; empty oth_cat values are excluded.
                            OleDbDataReader orphanReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM dmcomp child LEFT OUTER JOIN dmothcat parent on child.oth_cat == parent.code where IsNull(parent.code) and (child.oth_cat != \"\") ", "dmcomp");
                            if (orphanReader != null)
                            {
                                // -- Feedback
                                int count = 0;

                                while (orphanReader.Read())
                                {
                                    // Process Failed!
                                    HealthCheckerFeedback.LogTableError("dmcomp", orphanReader, "Referential integrity issue. No matching record can be found in 'dmothcat' for foreign key '" + orphanReader["oth_cat"].ToKeyDisplayText() + "'", "compid", "Company ID", count == 0);
                                    count++;
                                    if (count == 100000) count = 0;
                                }
                                orphanReader.Close();
                                orphanReader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.dmcomp,dmothcat,Orphans");
                    }
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("referred"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.dmcomp,dmreff,Orphans");
                        // - check for orphaned records
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        string[] jCmstrAggFieldNames = Database.GetAllFieldNames("dmreff", "dmcomp");
                        if (jCmstrAggFieldNames.Contains("code"))
                        {
                            // Same orphan query again, with referred matched against dmreff.code;
                            // empty referred values are excluded.
                            OleDbDataReader orphanReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM dmcomp child LEFT OUTER JOIN dmreff parent on child.referred == parent.code where IsNull(parent.code) and (child.referred != \"\") ", "dmcomp");
                            if (orphanReader != null)
                            {
                                // -- Feedback
                                int count = 0;

                                while (orphanReader.Read())
                                {
                                    // Process Failed!
                                    HealthCheckerFeedback.LogTableError("dmcomp", orphanReader, "Referential integrity issue. No matching record can be found in 'dmreff' for foreign key '" + orphanReader["referred"].ToKeyDisplayText() + "'", "compid", "Company ID", count == 0);
                                    count++;
                                    if (count == 100000) count = 0;
                                }
                                orphanReader.Close();
                                orphanReader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.dmcomp,dmreff,Orphans");
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmcomp,Orphans");
                }
            }
            // Runs whether or not dmcomp existed, and closes the phase opened by LogPhaseStart at
            // the top.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
