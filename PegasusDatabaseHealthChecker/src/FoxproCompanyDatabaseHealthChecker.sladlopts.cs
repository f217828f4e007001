using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;

using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    #region FoxproCompanyDatabaseHealthChecker
    partial class FoxproCompanyDatabaseHealthChecker
    { 
        #region ValidateTable_sladlopts
        /// <summary>
        /// Checks table sladlopts for values that cannot be read, very old dates, empty mandatory
        /// fields, out-of-range numbers, unknown so_frequency codes, and duplicate ids. Each check
        /// runs only if its rule is enabled and its column exists. Problems are reported through
        /// HealthCheckerFeedback and nothing is returned.
        /// </summary>
        void ValidateTable_sladlopts()
        {
            // Every path through this method reaches the matching LogPhaseEnd call at the end.
            HealthCheckerFeedback.LogPhaseStart("Table sladlopts", "sladlopts", "Debt Mgmt. Options");

            // If the table is missing, no checks run, but the phase is still closed by LogPhaseEnd
            // at the end.
            if (Database.DoesTableExist("sladlopts"))
            {
                #region Table fields
                // The lists below test membership with Contains on a string array, which is an
                // ordinal, case-sensitive match. A column whose returned name differs in case from
                // the names written here gets no checks at all.
                string[] fieldNames = Database.GetAllFieldNames("sladlopts", "");

                List<string> doubleFields = new List<string>();
                // Double fields are read by name, not by ordinal, so they do not depend on the +1
                // shift used for dateFields and mandatorys. Every condition here repeats the same
                // rule test, so the list is either empty or holds every listed column that exists.
                if (DoCheckRule(HealthCheckerRuleTypes.DoubleFields) && fieldNames.Contains("id")) doubleFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.DoubleFields) && fieldNames.Contains("so_levels")) doubleFields.Add("so_levels");
                if (DoCheckRule(HealthCheckerRuleTypes.DoubleFields) && fieldNames.Contains("so_dldays1")) doubleFields.Add("so_dldays1");
                if (DoCheckRule(HealthCheckerRuleTypes.DoubleFields) && fieldNames.Contains("so_dldays2")) doubleFields.Add("so_dldays2");
                if (DoCheckRule(HealthCheckerRuleTypes.DoubleFields) && fieldNames.Contains("so_dldays3")) doubleFields.Add("so_dldays3");
                if (DoCheckRule(HealthCheckerRuleTypes.DoubleFields) && fieldNames.Contains("so_dldays4")) doubleFields.Add("so_dldays4");
                if (DoCheckRule(HealthCheckerRuleTypes.DoubleFields) && fieldNames.Contains("so_dldays5")) doubleFields.Add("so_dldays5");
                if (DoCheckRule(HealthCheckerRuleTypes.DoubleFields) && fieldNames.Contains("so_dldays6")) doubleFields.Add("so_dldays6");
                if (DoCheckRule(HealthCheckerRuleTypes.DoubleFields) && fieldNames.Contains("so_dldays7")) doubleFields.Add("so_dldays7");
                if (DoCheckRule(HealthCheckerRuleTypes.DoubleFields) && fieldNames.Contains("so_dldays8")) doubleFields.Add("so_dldays8");
                if (DoCheckRule(HealthCheckerRuleTypes.DoubleFields) && fieldNames.Contains("so_dldays9")) doubleFields.Add("so_dldays9");
                // state, so_frequency and the two dates are not in this list. processedFields
                // never holds them, so their cases in the switch always run.
                if (DoCheckRule(HealthCheckerRuleTypes.DoubleFields) && fieldNames.Contains("so_mindebt")) doubleFields.Add("so_mindebt");

                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
                // The stored key is a reader ordinal, not an index into fieldNames. It is shifted
                // by one because the reader built below puts RecNo() in column 0. For example, if
                // "datecreated" is at index 2 of fieldNames, it is read at ordinal 3.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForOldDatesField) && fieldNames.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForOldDatesField) && fieldNames.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));

                List<KeyValuePair<int, string>> mandatorys = new List<KeyValuePair<int, string>>();
                // Unlike the double and date lists, this list is filled whether or not any rule is
                // enabled. Each case in the switch below checks its own rule before reporting, so
                // a field in this list may produce no checks at all.
                if (fieldNames.Contains("id")) mandatorys.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));
                if (fieldNames.Contains("datecreated")) mandatorys.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fieldNames.Contains("datemodified")) mandatorys.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (fieldNames.Contains("state")) mandatorys.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));
                if (fieldNames.Contains("so_levels")) mandatorys.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("so_levels") + 1, "so_levels"));
                if (fieldNames.Contains("so_frequency")) mandatorys.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("so_frequency") + 1, "so_frequency"));
                if (fieldNames.Contains("so_dldays1")) mandatorys.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("so_dldays1") + 1, "so_dldays1"));
                if (fieldNames.Contains("so_dldays2")) mandatorys.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("so_dldays2") + 1, "so_dldays2"));
                if (fieldNames.Contains("so_dldays3")) mandatorys.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("so_dldays3") + 1, "so_dldays3"));
                if (fieldNames.Contains("so_dldays4")) mandatorys.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("so_dldays4") + 1, "so_dldays4"));
                if (fieldNames.Contains("so_dldays5")) mandatorys.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("so_dldays5") + 1, "so_dldays5"));
                if (fieldNames.Contains("so_dldays6")) mandatorys.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("so_dldays6") + 1, "so_dldays6"));
                if (fieldNames.Contains("so_dldays7")) mandatorys.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("so_dldays7") + 1, "so_dldays7"));
                if (fieldNames.Contains("so_dldays8")) mandatorys.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("so_dldays8") + 1, "so_dldays8"));
                if (fieldNames.Contains("so_dldays9")) mandatorys.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("so_dldays9") + 1, "so_dldays9"));
                // The order of this list sets the order of the checks on each record, and so
                // decides which problem gets the first-error mark. A name added here needs a
                // matching case in the switch, or it is skipped without any report.
                if (fieldNames.Contains("so_mindebt")) mandatorys.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("so_mindebt") + 1, "so_mindebt"));
                #endregion

                // The reader is opened only when at least one list has work. Because mandatorys
                // does not depend on any rule, this is true whenever the table has any listed
                // column.
                if (doubleFields.Count > 0 || dateFields.Count > 0 || mandatorys.Count > 0)
                {
                    // This message is logged once for the table. The batch messages logged during
                    // the scan add progress for large tables.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The key given to LogStartTime must match the one given to LogEndTime below
                    // so that the timing pairs up.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.sladlopts" + ",Summary,Invalid values");
                    // Column 0 of this reader is always the RecNo() alias and the table's own
                    // columns follow it, so every ordinal stored in dateFields and mandatorys is
                    // the field's index in fieldNames plus one.
                    OleDbDataReader dataReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM sladlopts", "sladlopts", "");
                    // A null reader skips every per-record check in this table, and this method
                    // logs no message for it.
                    if (dataReader != null)
                    {
                        // bFirstError is passed to the feedback calls and cleared after the first
                        // report, so only the first reported problem in this table is marked as
                        // first.
                        int iRecordCounter = 0; bool bFirstError = true;
                        // iBatchCounter is never reset, so the batch messages count up 1, 2, 3
                        // across the whole table, while iRecordCounter restarts at zero after each
                        // message.
                        int iBatchCounter = 0;
                        string displayText = string.Empty;
                        // Cancelling stops the scan between records. The reader is still closed
                        // below because the loop only ends, it does not throw.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dataReader.Read())
                        {
                            // A new list is made for each record, so a field that failed on one
                            // record is checked normally on the next.
                            List<string> processedFields = new List<string>();
                            #region Double Values
                            // This section must run before the mandatory section, because
                            // processedFields is filled only here and is read there.
                            foreach (string fieldName in doubleFields)
                            {
                                try
                                {
                                    // The value is read only to force the provider to convert it.
                                    // A number too large for its column throws here instead of
                                    // later in the range checks.
                                    displayText = dataReader[fieldName].ToString();
                                }
                                catch (System.InvalidOperationException invalidOperationException)
                                {
                                    // The cause is found by matching the start of the provider's
                                    // message text. If that text differs, for example in another
                                    // language, the error falls through to the general "Reason:"
                                    // wording below.
                                    if (invalidOperationException.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("sladlopts", dataReader,
                                                                            "Cannot read value from 'sladlopts." + fieldName +
                                                                            "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", bFirstError);
                                    else
                                        HealthCheckerFeedback.LogTableError("sladlopts", dataReader,
                                                                            "Cannot read value from 'sladlopts." + fieldName +
                                                                            "'. Reason: " + invalidOperationException.Message + ".", "id", "Id", bFirstError);
                                    // Only this branch records the field as processed. The general
                                    // catch below leaves the field open to the mandatory and range
                                    // checks.
                                    processedFields.Add(fieldName); bFirstError = false;
                                }
                                catch (System.Exception exception)
                                {
                                    // Any other exception is reported with its own message and
                                    // clears bFirstError. The loop then goes on to the next double
                                    // field, and later to this field's own checks in the switch.
                                    HealthCheckerFeedback.LogTableError("sladlopts", dataReader,
                                                                        "Cannot read value from 'sladlopts." + fieldName +
                                                                        "'. Reason: " + exception.Message + ".", "id", "Id", bFirstError); bFirstError = false;
                                }
                                // This counter is increased once for each double field on every
                                // record, so a batch message follows every 100000 field reads. The
                                // counter then starts again from zero.
                                iRecordCounter += 1;
                                // With all twelve double fields present, the counter reaches
                                // 100000 during record 8334: 8333 records give 99996 reads, and
                                // the fourth field of the next record makes 100000. With the
                                // DoubleFields rule off the list is empty, the counter never
                                // moves, and no batch message is logged however large the table
                                // is.
                                if (iRecordCounter == 100000)
                                {
                                    iBatchCounter += 1;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", iBatchCounter));
                                    iRecordCounter = 0;
                                }
                            }
                            #endregion
                            #region Old Dates
                            // Date reports always pass true as the first-error flag and never
                            // clear bFirstError. An old date therefore does not stop a later
                            // report on the same record from also being marked first. These
                            // reports use "Unique ID" as the key caption, where the other checks
                            // use "Id".
                            foreach (KeyValuePair<int, string> fieldName in dateFields)
                            {
                                // Dates from 1899 onward are ignored. Earlier dates are split
                                // further below into errors and warnings. A null date is skipped
                                // here and is handled by the mandatory checks.
                                if (!dataReader.IsDBNull(fieldName.Key) && dataReader.GetDateTime(fieldName.Key).Year < 1899)
                                {
                                    // In a custom format string "/" stands for the culture's date
                                    // separator, not a literal slash, so under a culture whose
                                    // separator is a dot this prints as 31.12.1700. The error text
                                    // below writes 01/01/1753 literally and does not follow the
                                    // culture.
                                    DateTime fieldValueText = dataReader.GetDateTime(fieldName.Key);
                                    // Years 1753 to 1898 only raise a warning. Years before 1753
                                    // are errors. For example, 1800 gives a warning and 1700 gives
                                    // an error.
                                    if (fieldValueText.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("sladlopts", dataReader,
                                                                            "Invalid date '" + fieldValueText.ToString("dd/MM/yyyy") + "' in field '" + fieldName.Value +
                                                                            "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("sladlopts", dataReader,
                                                                            "Suspect date '" + fieldValueText.ToString("dd/MM/yyyy") + "' in field '" + fieldName.Value +
                                                                            "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }
                            #endregion
                            #region Mandatory Fields
                            // A state of "2" is compared as text and downgrades every
                            // empty-mandatory error on this record to a warning. If the table has
                            // no "state" column, no record is downgraded.
                            bool keyFieldIsNodataAllowedValue = fieldNames.Contains("state") && (dataReader["state"].ToString() == "2");
                            // This loop runs for every record even when the Mandatory and
                            // ValidValues rules are off, because each rule is tested inside its
                            // case, once per field per record.
                            foreach (KeyValuePair<int, string> fieldName in mandatorys)
                            {
                                // A field whose numeric value already failed with
                                // InvalidOperationException is skipped here, so the same broken
                                // cell is not read again and reported twice. Fields that failed
                                // with any other exception are not added to processedFields and
                                // are still checked here.
                                if (!processedFields.Contains(fieldName.Value)) // not already processed as double value
                                {
                                    #region switch(fieldName.Value)
                                    // The match is an exact, case-sensitive string comparison, so
                                    // each case label must equal the name added to mandatorys
                                    // character for character.
                                    switch (fieldName.Value)
                                    {
                                        #region id
                                        case "id":
                                            // Only the Mandatory rule applies to id in this
                                            // switch. The DoubleFields rule pre-reads id in the
                                            // section above, and the Duplicates rule checks it
                                            // after the scan.
                                            if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
                                            {
                                                // && binds tighter than ||, so a null id is always
                                                // reported, while an id of zero is reported only
                                                // outside a pre-migration check.
                                                if (dataReader.IsDBNull(fieldName.Key) || dataReader.GetDecimalSafe(fieldName.Key) == 0 && !IsPreMigrationHealthCheck)
                                                {
                                                    // The downgrade applies only to the empty-value
                                                    // checks. Range failures and unknown codes further
                                                    // down keep their fixed severity whatever the state
                                                    // is.
                                                    if (keyFieldIsNodataAllowedValue)
                                                        HealthCheckerFeedback.LogTableWarning("sladlopts", dataReader,
                                                                                              "Field 'sladlopts.id' value is empty but should have a value", "id", "Id", bFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("sladlopts", dataReader,
                                                                                              "Field 'sladlopts.id' value is empty but should have a value", "id", "Id", bFirstError);
                                                    // The flag is cleared after a warning as well as
                                                    // after an error, so a downgraded report still uses
                                                    // up the first-error mark.
                                                    bFirstError = false;
                                                }
                                            }
                                            break;
                                        #endregion
                                        #region datecreated
                                        case "datecreated":
                                            // DateTime equality compares ticks only and ignores
                                            // Kind, so a value equal in ticks to VariantBlankDate
                                            // counts as empty whatever its Kind is.
                                            if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
                                            {
                                                // A date equal to VariantBlankDate counts as empty,
                                                // the same as a null, so a blank date that the
                                                // driver returns as a real DateTime is still
                                                // reported.
                                                if (dataReader.IsDBNull(fieldName.Key) || dataReader.GetDateTime(fieldName.Key) == VariantBlankDate)
                                                {
                                                    if (keyFieldIsNodataAllowedValue)
                                                        HealthCheckerFeedback.LogTableWarning("sladlopts", dataReader,
                                                                                              "Field 'sladlopts.datecreated' value is empty but should have a value", "id", "Id", bFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("sladlopts", dataReader,
                                                                                              "Field 'sladlopts.datecreated' value is empty but should have a value", "id", "Id", bFirstError);
                                                    bFirstError = false;
                                                }
                                            }
                                            break;
                                        #endregion
                                        #region datemodified
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
                                            {
                                                // This uses the same test as datecreated: a null, or
                                                // a value equal to VariantBlankDate, counts as
                                                // empty.
                                                if (dataReader.IsDBNull(fieldName.Key) || dataReader.GetDateTime(fieldName.Key) == VariantBlankDate)
                                                {
                                                    if (keyFieldIsNodataAllowedValue)
                                                        HealthCheckerFeedback.LogTableWarning("sladlopts", dataReader,
                                                                                              "Field 'sladlopts.datemodified' value is empty but should have a value", "id", "Id", bFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("sladlopts", dataReader,
                                                                                              "Field 'sladlopts.datemodified' value is empty but should have a value", "id", "Id", bFirstError);
                                                    bFirstError = false;
                                                }
                                            }
                                            break;
                                        #endregion
                                        #region state
                                        case "state":
                                            // The downgrade to a warning needs a state of "2". A
                                            // null or zero state never matches that, so this case
                                            // only ever reports an error and never a warning.
                                            if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
                                            {
                                                // A state of zero is treated as empty, the same as
                                                // null.
                                                if (dataReader.IsDBNull(fieldName.Key) || dataReader.GetInt16Safe(fieldName.Key) == 0)
                                                {
                                                    if (keyFieldIsNodataAllowedValue)
                                                        HealthCheckerFeedback.LogTableWarning("sladlopts", dataReader,
                                                                                              "Field 'sladlopts.state' value is empty but should have a value", "id", "Id", bFirstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("sladlopts", dataReader,
                                                                                              "Field 'sladlopts.state' value is empty but should have a value", "id", "Id", bFirstError);
                                                    bFirstError = false;
                                                }
                                            }
                                            break;
                                        #endregion
                                        #region so_levels
                                        // so_levels is also in doubleFields. If its read above
                                        // failed with InvalidOperationException, neither the
                                        // minimum nor the maximum check runs for this record.
                                        case "so_levels":
                                            // The minimum and maximum checks each depend on their
                                            // own rule, so either bound can be checked without the
                                            // other. The allowed range for so_levels is 0 to 9.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidValuesMinimum))
                                            {
                                                if (!dataReader.IsDBNull(fieldName.Key))
                                                {
                                                    // With a minimum of 0 and zero skipped, only
                                                    // negative values reach the error, for example -1 or
                                                    // -0.5.
                                                    Decimal fieldValue = dataReader.GetDecimalSafe(fieldName.Key); decimal min; min = 0;
                                                    // A value of zero is never reported as out of range.
                                                    // A zero therefore passes even where the minimum is
                                                    // above zero. The comparison is done by
                                                    // FieldValueIsLess on the reader rather than on
                                                    // fieldValue.
                                                    if (fieldValue != 0 && dataReader.FieldValueIsLess(fieldName.Key, min))
                                                    {
                                                        // The bound in this message is a literal, not taken
                                                        // from min, so a change to min must also be made in
                                                        // the text. fieldValue is formatted with the current
                                                        // culture, so its decimal separator can differ from
                                                        // the one the database uses.
                                                        HealthCheckerFeedback.LogTableError("sladlopts", dataReader,
                                                                                            String.Format("Field 'sladlopts.so_levels' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", fieldValue)
                                                                                            , "id", "Id", bFirstError);
                                                        bFirstError = false;
                                                    }
                                                }
                                            }
                                            // The fieldValue from the minimum block is out of
                                            // scope here, so the value is read a second time.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidValuesMaximum))
                                            {
                                                if (!dataReader.IsDBNull(fieldName.Key))
                                                {
                                                    Decimal fieldValue = dataReader.GetDecimalSafe(fieldName.Key); decimal max; max = 9;
                                                    // As with the minimum, zero is skipped. Any nonzero
                                                    // value above 9 is an error.
                                                    if (fieldValue != 0 && dataReader.FieldValueIsGreater(fieldName.Key, max))
                                                    {
                                                        // As with the minimum, the 9 in this text is a
                                                        // literal and must be kept in step with max.
                                                        HealthCheckerFeedback.LogTableError("sladlopts", dataReader,
                                                                                            String.Format("Field 'sladlopts.so_levels' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", fieldValue)
                                                                                            , "id", "Id", bFirstError);
                                                        bFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        #endregion
                                        #region so_frequency
                                        // Only the ValidValues rule applies to so_frequency. It
                                        // has no range check and is not pre-read as a double
                                        // field.
                                        case "so_frequency":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidValues))
                                            {
                                                if (!dataReader.IsDBNull(fieldName.Key))
                                                {
                                                    string fieldValue = dataReader.GetStringSafe(fieldName.Key);
                                                    // The comparison is exact and case-sensitive, so
                                                    // "d", or "D" padded with a trailing space, counts
                                                    // as an unrecognized code. A null is skipped by the
                                                    // check above, so only non-null values are compared.
                                                    if ((fieldValue != "D") &&
                                                        (fieldValue != "P"))
                                                    {
                                                        // An unknown code is only a warning, while range
                                                        // failures are errors.
                                                        HealthCheckerFeedback.LogTableWarning("sladlopts", dataReader,
                                                                                              "Unrecognized code '" + fieldValue.ToKeyDisplayText() + "' in field 'sladlopts." + fieldName.Value + "'. Recognized codes are 'D, P'", "id", "Id", bFirstError);
                                                        // An unknown code clears bFirstError even though it
                                                        // is only reported as a warning.
                                                        bFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        #endregion
                                        #region so_dldays1
                                        case "so_dldays1":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidValuesMinimum))
                                            {
                                                if (!dataReader.IsDBNull(fieldName.Key))
                                                {
                                                    // Each so_dldays field allows -99 to 999. Zero is
                                                    // excluded by the test below, so for example -100
                                                    // and 1000 are reported but 0 is not.
                                                    Decimal fieldValue = dataReader.GetDecimalSafe(fieldName.Key); decimal min; min = -99;
                                                    // For this range the zero test changes no result,
                                                    // because 0 already lies between -99 and 999. The
                                                    // same holds for so_levels, whose range 0 to 9 also
                                                    // contains zero.
                                                    if (fieldValue != 0 && dataReader.FieldValueIsLess(fieldName.Key, min))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sladlopts", dataReader,
                                                                                            String.Format("Field 'sladlopts.so_dldays1' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", fieldValue)
                                                                                            , "id", "Id", bFirstError);
                                                        bFirstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidValuesMaximum))
                                            {
                                                if (!dataReader.IsDBNull(fieldName.Key))
                                                {
                                                    Decimal fieldValue = dataReader.GetDecimalSafe(fieldName.Key); decimal max; max = 999;
                                                    if (fieldValue != 0 && dataReader.FieldValueIsGreater(fieldName.Key, max))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sladlopts", dataReader,
                                                                                            String.Format("Field 'sladlopts.so_dldays1' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", fieldValue)
                                                                                            , "id", "Id", bFirstError);
                                                        bFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        #endregion
                                        #region so_dldays2
                                        // This case and those for so_dldays3 to so_dldays9 repeat
                                        // so_dldays1 with only the field name changed. The bounds
                                        // -99 and 999 appear both in min or max and in the message
                                        // text of every case, so a change to the range must be
                                        // made in all of them.
                                        case "so_dldays2":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidValuesMinimum))
                                            {
                                                if (!dataReader.IsDBNull(fieldName.Key))
                                                {
                                                    Decimal fieldValue = dataReader.GetDecimalSafe(fieldName.Key); decimal min; min = -99;
                                                    if (fieldValue != 0 && dataReader.FieldValueIsLess(fieldName.Key, min))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sladlopts", dataReader,
                                                                                            String.Format("Field 'sladlopts.so_dldays2' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", fieldValue)
                                                                                            , "id", "Id", bFirstError);
                                                        bFirstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidValuesMaximum))
                                            {
                                                if (!dataReader.IsDBNull(fieldName.Key))
                                                {
                                                    Decimal fieldValue = dataReader.GetDecimalSafe(fieldName.Key); decimal max; max = 999;
                                                    if (fieldValue != 0 && dataReader.FieldValueIsGreater(fieldName.Key, max))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sladlopts", dataReader,
                                                                                            String.Format("Field 'sladlopts.so_dldays2' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", fieldValue)
                                                                                            , "id", "Id", bFirstError);
                                                        bFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        #endregion
                                        #region so_dldays3
                                        case "so_dldays3":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidValuesMinimum))
                                            {
                                                if (!dataReader.IsDBNull(fieldName.Key))
                                                {
                                                    Decimal fieldValue = dataReader.GetDecimalSafe(fieldName.Key); decimal min; min = -99;
                                                    if (fieldValue != 0 && dataReader.FieldValueIsLess(fieldName.Key, min))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sladlopts", dataReader,
                                                                                            String.Format("Field 'sladlopts.so_dldays3' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", fieldValue)
                                                                                            , "id", "Id", bFirstError);
                                                        bFirstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidValuesMaximum))
                                            {
                                                if (!dataReader.IsDBNull(fieldName.Key))
                                                {
                                                    Decimal fieldValue = dataReader.GetDecimalSafe(fieldName.Key); decimal max; max = 999;
                                                    if (fieldValue != 0 && dataReader.FieldValueIsGreater(fieldName.Key, max))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sladlopts", dataReader,
                                                                                            String.Format("Field 'sladlopts.so_dldays3' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", fieldValue)
                                                                                            , "id", "Id", bFirstError);
                                                        bFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        #endregion
                                        #region so_dldays4
                                        case "so_dldays4":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidValuesMinimum))
                                            {
                                                if (!dataReader.IsDBNull(fieldName.Key))
                                                {
                                                    Decimal fieldValue = dataReader.GetDecimalSafe(fieldName.Key); decimal min; min = -99;
                                                    if (fieldValue != 0 && dataReader.FieldValueIsLess(fieldName.Key, min))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sladlopts", dataReader,
                                                                                            String.Format("Field 'sladlopts.so_dldays4' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", fieldValue)
                                                                                            , "id", "Id", bFirstError);
                                                        bFirstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidValuesMaximum))
                                            {
                                                if (!dataReader.IsDBNull(fieldName.Key))
                                                {
                                                    Decimal fieldValue = dataReader.GetDecimalSafe(fieldName.Key); decimal max; max = 999;
                                                    if (fieldValue != 0 && dataReader.FieldValueIsGreater(fieldName.Key, max))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sladlopts", dataReader,
                                                                                            String.Format("Field 'sladlopts.so_dldays4' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", fieldValue)
                                                                                            , "id", "Id", bFirstError);
                                                        bFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        #endregion
                                        #region so_dldays5
                                        case "so_dldays5":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidValuesMinimum))
                                            {
                                                if (!dataReader.IsDBNull(fieldName.Key))
                                                {
                                                    Decimal fieldValue = dataReader.GetDecimalSafe(fieldName.Key); decimal min; min = -99;
                                                    if (fieldValue != 0 && dataReader.FieldValueIsLess(fieldName.Key, min))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sladlopts", dataReader,
                                                                                            String.Format("Field 'sladlopts.so_dldays5' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", fieldValue)
                                                                                            , "id", "Id", bFirstError);
                                                        bFirstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidValuesMaximum))
                                            {
                                                if (!dataReader.IsDBNull(fieldName.Key))
                                                {
                                                    Decimal fieldValue = dataReader.GetDecimalSafe(fieldName.Key); decimal max; max = 999;
                                                    if (fieldValue != 0 && dataReader.FieldValueIsGreater(fieldName.Key, max))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sladlopts", dataReader,
                                                                                            String.Format("Field 'sladlopts.so_dldays5' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", fieldValue)
                                                                                            , "id", "Id", bFirstError);
                                                        bFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        #endregion
                                        #region so_dldays6
                                        case "so_dldays6":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidValuesMinimum))
                                            {
                                                if (!dataReader.IsDBNull(fieldName.Key))
                                                {
                                                    Decimal fieldValue = dataReader.GetDecimalSafe(fieldName.Key); decimal min; min = -99;
                                                    if (fieldValue != 0 && dataReader.FieldValueIsLess(fieldName.Key, min))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sladlopts", dataReader,
                                                                                            String.Format("Field 'sladlopts.so_dldays6' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", fieldValue)
                                                                                            , "id", "Id", bFirstError);
                                                        bFirstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidValuesMaximum))
                                            {
                                                if (!dataReader.IsDBNull(fieldName.Key))
                                                {
                                                    Decimal fieldValue = dataReader.GetDecimalSafe(fieldName.Key); decimal max; max = 999;
                                                    if (fieldValue != 0 && dataReader.FieldValueIsGreater(fieldName.Key, max))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sladlopts", dataReader,
                                                                                            String.Format("Field 'sladlopts.so_dldays6' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", fieldValue)
                                                                                            , "id", "Id", bFirstError);
                                                        bFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        #endregion
                                        #region so_dldays7
                                        case "so_dldays7":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidValuesMinimum))
                                            {
                                                if (!dataReader.IsDBNull(fieldName.Key))
                                                {
                                                    Decimal fieldValue = dataReader.GetDecimalSafe(fieldName.Key); decimal min; min = -99;
                                                    if (fieldValue != 0 && dataReader.FieldValueIsLess(fieldName.Key, min))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sladlopts", dataReader,
                                                                                            String.Format("Field 'sladlopts.so_dldays7' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", fieldValue)
                                                                                            , "id", "Id", bFirstError);
                                                        bFirstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidValuesMaximum))
                                            {
                                                if (!dataReader.IsDBNull(fieldName.Key))
                                                {
                                                    Decimal fieldValue = dataReader.GetDecimalSafe(fieldName.Key); decimal max; max = 999;
                                                    if (fieldValue != 0 && dataReader.FieldValueIsGreater(fieldName.Key, max))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sladlopts", dataReader,
                                                                                            String.Format("Field 'sladlopts.so_dldays7' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", fieldValue)
                                                                                            , "id", "Id", bFirstError);
                                                        bFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        #endregion
                                        #region so_dldays8
                                        case "so_dldays8":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidValuesMinimum))
                                            {
                                                if (!dataReader.IsDBNull(fieldName.Key))
                                                {
                                                    Decimal fieldValue = dataReader.GetDecimalSafe(fieldName.Key); decimal min; min = -99;
                                                    if (fieldValue != 0 && dataReader.FieldValueIsLess(fieldName.Key, min))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sladlopts", dataReader,
                                                                                            String.Format("Field 'sladlopts.so_dldays8' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", fieldValue)
                                                                                            , "id", "Id", bFirstError);
                                                        bFirstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidValuesMaximum))
                                            {
                                                if (!dataReader.IsDBNull(fieldName.Key))
                                                {
                                                    Decimal fieldValue = dataReader.GetDecimalSafe(fieldName.Key); decimal max; max = 999;
                                                    if (fieldValue != 0 && dataReader.FieldValueIsGreater(fieldName.Key, max))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sladlopts", dataReader,
                                                                                            String.Format("Field 'sladlopts.so_dldays8' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", fieldValue)
                                                                                            , "id", "Id", bFirstError);
                                                        bFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        #endregion
                                        #region so_dldays9
                                        case "so_dldays9":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidValuesMinimum))
                                            {
                                                if (!dataReader.IsDBNull(fieldName.Key))
                                                {
                                                    Decimal fieldValue = dataReader.GetDecimalSafe(fieldName.Key); decimal min; min = -99;
                                                    if (fieldValue != 0 && dataReader.FieldValueIsLess(fieldName.Key, min))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sladlopts", dataReader,
                                                                                            String.Format("Field 'sladlopts.so_dldays9' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", fieldValue)
                                                                                            , "id", "Id", bFirstError);
                                                        bFirstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidValuesMaximum))
                                            {
                                                if (!dataReader.IsDBNull(fieldName.Key))
                                                {
                                                    Decimal fieldValue = dataReader.GetDecimalSafe(fieldName.Key); decimal max; max = 999;
                                                    if (fieldValue != 0 && dataReader.FieldValueIsGreater(fieldName.Key, max))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sladlopts", dataReader,
                                                                                            String.Format("Field 'sladlopts.so_dldays9' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", fieldValue)
                                                                                            , "id", "Id", bFirstError);
                                                        bFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        #endregion
                                        #region so_mindebt
                                        // so_mindebt has the same zero skip as the other numeric
                                        // fields, and zero again lies inside its range.
                                        case "so_mindebt":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidValuesMinimum))
                                            {
                                                if (!dataReader.IsDBNull(fieldName.Key))
                                                {
                                                    // so_mindebt uses the same -99 to 999 bounds as the
                                                    // so_dldays fields.
                                                    Decimal fieldValue = dataReader.GetDecimalSafe(fieldName.Key); decimal min; min = -99;
                                                    if (fieldValue != 0 && dataReader.FieldValueIsLess(fieldName.Key, min))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sladlopts", dataReader,
                                                                                            String.Format("Field 'sladlopts.so_mindebt' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", fieldValue)
                                                                                            , "id", "Id", bFirstError);
                                                        bFirstError = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValidValuesMaximum))
                                            {
                                                if (!dataReader.IsDBNull(fieldName.Key))
                                                {
                                                    Decimal fieldValue = dataReader.GetDecimalSafe(fieldName.Key); decimal max; max = 999;
                                                    if (fieldValue != 0 && dataReader.FieldValueIsGreater(fieldName.Key, max))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sladlopts", dataReader,
                                                                                            String.Format("Field 'sladlopts.so_mindebt' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", fieldValue)
                                                                                            , "id", "Id", bFirstError);
                                                        bFirstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        #endregion
                                    }
                                    #endregion
                                }
                            }
                            #endregion
                        }
                        // The reader is closed explicitly because it is not wrapped in a using
                        // block.
                        dataReader.Close(); dataReader = null;
                    }
                    // This runs even if the reader could not be opened, which keeps the start and
                    // end timing calls paired.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.sladlopts" + ",Summary,Invalid values");
                }
                #region Duplicates
                // This block depends only on the Duplicates rule, not on whether the scan above
                // ran or found anything.
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.sladlopts" + ",Summary,Duplicates");
                    // Duplicates are not checked in a pre-migration check, after a cancel, or when
                    // the table has no id column. The timing entries around this block are still
                    // written in those cases.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Each returned row is one id value that occurs more than once, not one
                        // row for each duplicate record.
                        OleDbDataReader dataReader = Database.GetDataReader("SELECT id, count(*) FROM sladlopts GROUP BY id HAVING count(*) > 1", "sladlopts", "");
                        // A null reader here skips the duplicate report, and this method logs no
                        // message for it.
                        if (dataReader != null)
                        {
                            // This counter only decides the first-error flag passed below. Because
                            // it returns to zero at 100000, the 1st, 100001st and 200001st
                            // duplicate ids are all passed as first. It is separate from
                            // bFirstError in the scan above, so the first duplicate is marked
                            // first even when the scan already reported problems.
                            int iRecordCounter = 0;
                            // ProcessCancelled is tested only before the query runs. Once rows are
                            // returned, this loop reports every one of them.
                            while (dataReader.Read())
                            {
                                HealthCheckerFeedback.LogTableError("sladlopts", dataReader,
                                                                    string.Format("Duplicate values '{0}' found in 'id'. This should be unique.", dataReader.GetExpression("id")), "id", "Id", iRecordCounter == 0);
                                iRecordCounter += 1;
                                if (iRecordCounter == 100000) iRecordCounter = 0;
                            }
                            dataReader.Close(); dataReader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.sladlopts" + ",Summary,Duplicates");
                }
                #endregion
            }
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion
    }
    #endregion
}
