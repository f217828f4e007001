/*
 * Scans the rows of the ndetail table and reports data problems through HealthCheckerFeedback;
 * when the table is absent only the phase start and end entries are logged. The column names read
 * once from the database decide which checks apply. Three lists built from them drive a single
 * forward pass over SELECT *: each row's columns are read defensively, its date columns are
 * checked for very old values, and each known column goes through rule-gated missing-value, range
 * and code checks. A second query then reports id values that occur more than once. The fixable
 * flag and the progress counters are shared by all rows of the first pass.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using System.Linq;

using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Validation methods

        /// <summary>
        /// Validates the ndetail [Nominal Tran. Detail] table
        /// </summary>
        private void ValidateTable_ndetail()
        {
            // Opens the phase that LogPhaseEnd closes at the end of the method. Both calls run
            // whether or not the table exists, so a missing table still produces an empty phase
            // entry.
            HealthCheckerFeedback.LogPhaseStart("Table ndetail", "ndetail", "Nominal Tran. Detail");

            // Perform validation only if the table exists
            if (Database.DoesTableExist("ndetail"))
            {
                // Do we have these fields?
                string[] fieldNames = Database.GetAllFieldNames("ndetail", "");

                #region Empty field names list generation
                
                // Generate the field lists from the given field names
                // First: Generate list of field with empty (DBNull) values
                List<string> emptyFieldNames = new List<string>();
                // Each column is added only if it exists in this table, so a schema without a
                // column silently skips its checks. The EmptyFields rule is tested on every line;
                // with it off this list stays empty and the per-row read loop below does nothing.
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyFields) && fieldNames.Contains("id")) emptyFieldNames.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyFields) && fieldNames.Contains("nt_jrnl")) emptyFieldNames.Add("nt_jrnl");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyFields) && fieldNames.Contains("nt_value")) emptyFieldNames.Add("nt_value");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyFields) && fieldNames.Contains("nt_year")) emptyFieldNames.Add("nt_year");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyFields) && fieldNames.Contains("nt_period")) emptyFieldNames.Add("nt_period");
                // fieldNames.Contains is an exact string match on the names returned by
                // GetAllFieldNames, so a column reported under a different spelling or case is not
                // checked.
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyFields) && fieldNames.Contains("nt_fvalue")) emptyFieldNames.Add("nt_fvalue");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyFields) && fieldNames.Contains("nt_fcrate")) emptyFieldNames.Add("nt_fcrate");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyFields) && fieldNames.Contains("nt_fcdec")) emptyFieldNames.Add("nt_fcdec");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyFields) && fieldNames.Contains("nt_pstgrp")) emptyFieldNames.Add("nt_pstgrp");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyFields) && fieldNames.Contains("nt_perpost")) emptyFieldNames.Add("nt_perpost");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyFields) && fieldNames.Contains("nt_rectify")) emptyFieldNames.Add("nt_rectify");
                // These twelve columns are read by name in the first per-row loop. A column whose
                // read throws InvalidOperationException there is also skipped by the switch later
                // for that same row.
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyFields) && fieldNames.Contains("nt_recjrnl")) emptyFieldNames.Add("nt_recjrnl");

                // Second: Generate list of data/time fields, so we can check for invalid dates
                // This then means we do not have to check for DBNull dates
                // Add Field index, so we can use resulting list for .Read() values too
                List<KeyValuePair<int,string>> dateFieldNames = new List<KeyValuePair<int, string>>();
                // Each entry pairs the column's position in fieldNames with its name. That
                // position is later passed straight to IsDBNull and GetDateTime on the SELECT *
                // reader, so fieldNames must list columns in the same order as the reader returns
                // them.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && fieldNames.Contains("datecreated")) dateFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && fieldNames.Contains("datemodified")) dateFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                // nt_entr is checked here as a date but is not in requiredFieldNames, so it gets
                // only the old-date check and no missing-value check.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && fieldNames.Contains("nt_entr")) dateFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nt_entr"), "nt_entr"));

                // Third: Generate list of all required fields
                // Required fields can either be field having empty values or invalid values or DBNull values or all the above
                List<KeyValuePair<int, string>> requiredFieldNames = new List<KeyValuePair<int, string>>();
                // Unlike the two lists above, this one is filled without consulting any rule. It
                // is non-empty whenever any of these columns exists, and the rules are tested
                // inside the switch instead.
                if (fieldNames.Contains("id")) requiredFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id"), "id"));
                if (fieldNames.Contains("datecreated")) requiredFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (fieldNames.Contains("datemodified")) requiredFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                // state is listed so that its own missing-value check runs; the zombie test in the
                // loop reads state again separately, by name.
                if (fieldNames.Contains("state")) requiredFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state"), "state"));
                if (fieldNames.Contains("nt_jrnl")) requiredFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nt_jrnl"), "nt_jrnl"));
                // nt_trtype appears only in this list, so its value is not read ahead of the
                // switch the way the empty-field columns are.
                if (fieldNames.Contains("nt_trtype")) requiredFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nt_trtype"), "nt_trtype"));
                if (fieldNames.Contains("nt_value")) requiredFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nt_value"), "nt_value"));
                if (fieldNames.Contains("nt_year")) requiredFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nt_year"), "nt_year"));
                if (fieldNames.Contains("nt_period")) requiredFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nt_period"), "nt_period"));
                if (fieldNames.Contains("nt_fvalue")) requiredFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nt_fvalue"), "nt_fvalue"));
                if (fieldNames.Contains("nt_fcrate")) requiredFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nt_fcrate"), "nt_fcrate"));
                if (fieldNames.Contains("nt_fcdec")) requiredFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nt_fcdec"), "nt_fcdec"));
                if (fieldNames.Contains("nt_pstgrp")) requiredFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nt_pstgrp"), "nt_pstgrp"));
                if (fieldNames.Contains("nt_perpost")) requiredFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nt_perpost"), "nt_perpost"));
                if (fieldNames.Contains("nt_rectify")) requiredFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nt_rectify"), "nt_rectify"));
                // The order of this list sets the order in which findings for a single row are
                // logged.
                if (fieldNames.Contains("nt_recjrnl")) requiredFieldNames.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("nt_recjrnl"), "nt_recjrnl"));
                #endregion
            
                // Because requiredFieldNames ignores the rule settings, the full table scan runs
                // whenever any listed column exists, even if every rule is switched off; in that
                // case the checks inside simply log nothing.
                if (emptyFieldNames.Count > 0 || dateFieldNames.Count > 0 || requiredFieldNames.Count > 0)
                {
                    // Empty field names or invalid values list has at least one field to validate, so we have a lot of work to do
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // Paired with LogEndTime under the same key after the scan. That end call is
                    // also reached when the reader could not be opened.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ndetail,Summary,Invalid values");

                    // Validate table for invalid dates and/or empty fields and/or value checking - note: we're not interested in primary keys
                    SqlDataReader dataReader = Database.GetDataReader("SELECT * FROM [ndetail]", "ndetail", "");
                    // A null reader skips the whole scan, but the timing entry opened above is
                    // still closed.
                    if (dataReader != null)
                    {
                        // Counts completed progress batches rather than records; it is the batch
                        // number shown in each progress message.
                        int processedRecordCount = 0;
                        // Shared across the whole scan and never reset. The first finding logged
                        // with it passes true, and after any finding it stays false for every
                        // later row. The date checks pass true on their own and do not clear it.
                        bool fixable = true;
                        // Counts column reads in the first per-row loop; at 100000 it returns to
                        // zero and a progress message is sent.
                        int batchCount = 0;
                        // Only receives the text of each read so the conversion actually happens;
                        // the value is not used afterwards.
                        string value = string.Empty;

                        // Cancellation is checked before each row is fetched, so a cancel stops
                        // the scan after the current row and falls through to closing the reader.
                        while ((!HealthCheckerFeedback.Result.ProcessCancelled) && dataReader.Read())
                        {
                            // Holds, for this row only, the columns whose read threw
                            // InvalidOperationException. The switch below skips them so the same
                            // failing column is not read a second time.
                            List<string> invalidFieldNames = new List<string>();

                            #region Invalid data checking routines
                            // This loop does not test for empty values itself. It forces each
                            // listed column to be read and converted to text, and turns a read
                            // failure into a logged error for the current row.
                            foreach(string fieldName in emptyFieldNames)
                            {
                                try
                                {
                                    // Reads by column name, so this pass does not depend on the
                                    // positions stored in the other two lists.
                                    value = dataReader[fieldName].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // A message starting with this text selects a more specific
                                    // explanation: the stored number is too large to be read. Any
                                    // other InvalidOperationException is reported with its own
                                    // message.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("ndetail", dataReader, "Cannot read value from 'ndetail." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", fixable);
                                    else
                                        HealthCheckerFeedback.LogTableError("ndetail", dataReader, "Cannot read value from 'ndetail." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Unique ID", fixable);
                                    // Only this catch marks the column as unreadable. A failure
                                    // caught by the general handler below is logged, but the
                                    // switch will still read that column for this row.
                                    invalidFieldNames.Add(fieldName);
                                    fixable = false;
                                }
                                catch (Exception ex)
                                {
                                    // Any other exception is reported with its message. The column
                                    // stays eligible for the later checks, and fixable is cleared
                                    // just as in the branch above.
                                    HealthCheckerFeedback.LogTableError("ndetail", dataReader, "Cannot read value from 'ndetail." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Unique ID", fixable);
                                    fixable = false;
                                }
                                // Counted once per column read, not once per row. With all twelve
                                // columns present, 100000 reads are reached partway through row
                                // 8334 (12 × 8333 = 99996), so a message appears roughly every
                                // 8333 rows. With the EmptyFields rule off nothing is counted and
                                // no progress messages are sent.
                                batchCount++;
                                // Send progress update at 100'000 batch records
                                if (batchCount == 100000)
                                {
                                    // Reset before the message so the next batch counts from zero.
                                    // The message then shows the batch number, for example 1 after
                                    // the first 100000 reads.
                                    batchCount = 0;
                                    processedRecordCount++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", processedRecordCount));
                                }
                            }


                            #region Check for invalid dates
                            // Check for unusually old dates ...
                            // NB: Dates prior to 01/01/1753 raise an error, dates prior to 01/01/1899 raise a warning
                            foreach (KeyValuePair<int, string> fieldName in dateFieldNames)
                                if (!dataReader.IsDBNull(fieldName.Key) && dataReader.GetDateTime(fieldName.Key).Year < 1899)
                                {
                                    // Reached only for a non-null date whose year is before 1899,
                                    // and the value is read again for the message. A year of 1600
                                    // falls below 1753, the lower bound of SQL Server's datetime
                                    // type, and is logged as an error. A year of 1850 is logged as
                                    // a warning, and 1899 or later is not reported. Both paths
                                    // pass fixable as true and leave the shared flag unchanged.
                                    DateTime invalidDate = dataReader.GetDateTime(fieldName.Key);

                                    // Prior to 01/01/1753?
                                    if (invalidDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("ndetail", dataReader, "Invalid date '" + invalidDate.ToString("dd/MM/yyyy") + "' in field '" + fieldName.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("ndetail", dataReader, "Suspect date '" + invalidDate.ToString("dd/MM/yyyy") + "' in field '" + fieldName.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            #endregion


                            #region Check record current state
                            // Check whether this is a zombie record
                            bool recordIsZombie = fieldNames.Contains("state") && ((dataReader["state"].ToString() == "2"));
                            #endregion

                            #region Check for empty fields
                            // Check for empty fields
                            foreach (KeyValuePair<int, string> fieldName in requiredFieldNames)
                            {
                                // Columns whose read failed earlier in this row are skipped
                                // entirely, so no range or missing-value finding is stacked on top
                                // of the read error.
                                if (!invalidFieldNames.Contains(fieldName.Value))
                                {
                                    // Each case re-tests its own rule with DoCheckRule and reads
                                    // by the stored position. Range and code checks skip null
                                    // values, and the range checks also skip zero. The
                                    // missing-value checks treat null, zero, or VariantBlankDate
                                    // for dates as empty.
                                    switch (fieldName.Value)
                                    {
                                        #region id
                                        case "id":
                                            // With MissingValues off, neither a null id nor a zero
                                            // id is reported by this case.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MissingValues))
                                            {
                                                // By C# precedence this reads as IsDBNull || (value
                                                // == 0 && !IsPreMigrationHealthCheck). A null id is
                                                // reported in every run, while a zero id is reported
                                                // only outside a pre-migration check.
                                                if (dataReader.IsDBNull(fieldName.Key) || dataReader.GetInt32Safe(fieldName.Key) == 0 && !IsPreMigrationHealthCheck)
                                                {
                                                    // recordIsZombie is true when the table has a state
                                                    // column and its text for this row is "2". Such rows
                                                    // get a warning instead of an error for missing
                                                    // values; range and code findings keep their normal
                                                    // level.
                                                    if (recordIsZombie)
                                                        HealthCheckerFeedback.LogTableWarning("ndetail", dataReader, "Field 'ndetail.id' value is empty but should have a value", "id", "Unique ID", fixable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ndetail", dataReader, "Field 'ndetail.id' value is empty but should have a value", "id", "Unique ID", fixable);
                                                    // Cleared whether a warning or an error was logged,
                                                    // so later findings in this and all following rows
                                                    // are passed as not fixable.
                                                    fixable = false;
                                                }
                                            }
                                            break;
                                        #endregion
                                        #region datecreated
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MissingValues))
                                            {
                                                // A null date, or one equal to VariantBlankDate,
                                                // counts as empty. Other old dates are left to the
                                                // date check earlier in the row.
                                                if (dataReader.IsDBNull(fieldName.Key) || dataReader.GetDateTime(fieldName.Key) == VariantBlankDate)
                                                {
                                                    if (recordIsZombie)
                                                        HealthCheckerFeedback.LogTableWarning("ndetail", dataReader, "Field 'ndetail.datecreated' value is empty but should have a value", "id", "Unique ID", fixable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ndetail", dataReader, "Field 'ndetail.datecreated' value is empty but should have a value", "id", "Unique ID", fixable);
                                                    fixable = false;
                                                }
                                            }
                                            break;
                                        #endregion
                                        #region datemodified
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MissingValues))
                                            {
                                                // Same test as datecreated: null or VariantBlankDate
                                                // is treated as missing.
                                                if (dataReader.IsDBNull(fieldName.Key) || dataReader.GetDateTime(fieldName.Key) == VariantBlankDate)
                                                {
                                                    if (recordIsZombie)
                                                        HealthCheckerFeedback.LogTableWarning("ndetail", dataReader, "Field 'ndetail.datemodified' value is empty but should have a value", "id", "Unique ID", fixable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ndetail", dataReader, "Field 'ndetail.datemodified' value is empty but should have a value", "id", "Unique ID", fixable);
                                                    fixable = false;
                                                }
                                            }
                                            break;
                                        #endregion
                                        #region state
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MissingValues))
                                            {
                                                // state is read as a 16-bit value, and either null
                                                // or zero counts as missing.
                                                if (dataReader.IsDBNull(fieldName.Key) || dataReader.GetInt16Safe(fieldName.Key) == 0)
                                                {
                                                    if (recordIsZombie)
                                                        HealthCheckerFeedback.LogTableWarning("ndetail", dataReader, "Field 'ndetail.state' value is empty but should have a value", "id", "Unique ID", fixable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ndetail", dataReader, "Field 'ndetail.state' value is empty but should have a value", "id", "Unique ID", fixable);
                                                    fixable = false;
                                                }
                                            }
                                            break;
                                        #endregion
                                        #region nt_jrnl
                                        case "nt_jrnl":
                                            // nt_jrnl findings are errors: a non-zero value below
                                            // -9999999 or above 99999999 is reported. fieldValue
                                            // only feeds the message; the comparison itself is
                                            // made by FieldValueIsLess or FieldValueIsGreater on
                                            // the reader at the same position.
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_Less))
                                            {
                                                if (!dataReader.IsDBNull(fieldName.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(fieldName.Key);
                                                    decimal minAllowed = -9999999;

                                                    // The zero test means a stored 0 never reaches the
                                                    // bound comparison. For example, a bound of 1 or
                                                    // higher still cannot flag a value of zero.
                                                    if (fieldValue != 0 && dataReader.FieldValueIsLess(fieldName.Key, minAllowed))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ndetail", dataReader, String.Format("Field 'ndetail.nt_jrnl' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fieldValue, minAllowed), "id", "Unique ID", fixable);
                                                        fixable = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_Greater))
                                            {
                                                if (!dataReader.IsDBNull(fieldName.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(fieldName.Key);
                                                    decimal maxAllowed = 99999999;

                                                    // Example: 100000000 exceeds 99999999 and is logged
                                                    // as an error; 99999999 itself passes.
                                                    if (fieldValue != 0 && dataReader.FieldValueIsGreater(fieldName.Key, maxAllowed))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ndetail", dataReader, String.Format("Field 'ndetail.nt_jrnl' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fieldValue, maxAllowed), "id", "Unique ID", fixable);
                                                        fixable = false;
                                                    }
                                                }
                                            }
                                            break;
                                        #endregion
                                        #region nt_trtype
                                        case "nt_trtype":
                                            // Only a non-null value is tested, and it must be one
                                            // of eight single-letter codes. The comparison is
                                            // ordinal string equality, so case matters: "a" or "X"
                                            // is reported as a warning.
                                            if (DoCheckRule(HealthCheckerRuleTypes.IncorrectIdentifierValues))
                                            {
                                                if (!dataReader.IsDBNull(fieldName.Key))
                                                {
                                                    string fieldValue = dataReader.GetStringSafe(fieldName.Key);
                                                    if (fieldValue != "A" && fieldValue != "B" && fieldValue != "C" && fieldValue != "F" && fieldValue != "J" && fieldValue != "P" && fieldValue != "S" && fieldValue != "W")
                                                    {
                                                        // ToKeyDisplayText formats the stored value for the
                                                        // message. The finding is a warning, not an error,
                                                        // but it still clears fixable.
                                                        HealthCheckerFeedback.LogTableWarning("ndetail", dataReader, "Unrecognized code '" + fieldValue.ToKeyDisplayText() + "' in field 'ndetail." + fieldName.Value + "'. Recognized codes are 'A, B, C, F, J, P, S, W'", "id", "Unique ID", fixable);
                                                        fixable = false;
                                                    }
                                                }
                                            }
                                            break;
                                        #endregion
                                        #region nt_value
                                        case "nt_value":
                                            // nt_value findings are warnings rather than errors: a
                                            // non-zero value below -9999999999999 or above
                                            // 99999999999999 is reported.
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_Less))
                                            {
                                                if (!dataReader.IsDBNull(fieldName.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(fieldName.Key);
                                                    decimal minAllowed = -9999999999999;

                                                    // nt_value has no missing-value check, so null and
                                                    // zero values pass this case without any finding.
                                                    if (fieldValue != 0 && dataReader.FieldValueIsLess(fieldName.Key, minAllowed))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ndetail", dataReader, String.Format("Field 'ndetail.nt_value' value '{0}' is less than the expected minimum value '{1}' for this field", fieldValue, minAllowed), "id", "Unique ID", fixable);
                                                        fixable = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_Greater))
                                            {
                                                if (!dataReader.IsDBNull(fieldName.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(fieldName.Key);
                                                    decimal maxAllowed = 99999999999999;

                                                    if (fieldValue != 0 && dataReader.FieldValueIsGreater(fieldName.Key, maxAllowed))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ndetail", dataReader, String.Format("Field 'ndetail.nt_value' value '{0}' is greater than the expected maximum value '{1}' for this field", fieldValue, maxAllowed), "id", "Unique ID", fixable);
                                                        fixable = false;
                                                    }
                                                }
                                            }
                                            break;
                                        #endregion
                                        #region nt_year
                                        case "nt_year":
                                            // nt_year findings are errors: a non-zero value below
                                            // -999 or above 9999 is reported. For example, 10000
                                            // and -1000 are reported, and 0 passes because this
                                            // column has no missing-value check.
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_Less))
                                            {
                                                if (!dataReader.IsDBNull(fieldName.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(fieldName.Key);
                                                    decimal minAllowed = -999;

                                                    if (fieldValue != 0 && dataReader.FieldValueIsLess(fieldName.Key, minAllowed))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ndetail", dataReader, String.Format("Field 'ndetail.nt_year' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fieldValue, minAllowed), "id", "Unique ID", fixable);
                                                        fixable = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_Greater))
                                            {
                                                if (!dataReader.IsDBNull(fieldName.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(fieldName.Key);
                                                    decimal maxAllowed = 9999;

                                                    if (fieldValue != 0 && dataReader.FieldValueIsGreater(fieldName.Key, maxAllowed))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ndetail", dataReader, String.Format("Field 'ndetail.nt_year' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fieldValue, maxAllowed), "id", "Unique ID", fixable);
                                                        fixable = false;
                                                    }
                                                }
                                            }
                                            break;
                                        #endregion
                                        #region nt_period
                                        case "nt_period":
                                            // nt_period has four layered range checks. Below 1 is
                                            // a warning, and below -9 is also an error; both are
                                            // gated by InvalidValues_Less. Above 24 is a warning,
                                            // and above 99 is also an error. Examples: -5 gives
                                            // one warning, -12 gives a warning and an error, 30
                                            // gives a warning, and 150 gives a warning and an
                                            // error.
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_Less))
                                            {
                                                if (!dataReader.IsDBNull(fieldName.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(fieldName.Key);
                                                    decimal minAllowed = 1;

                                                    if (fieldValue != 0 && dataReader.FieldValueIsLess(fieldName.Key, minAllowed))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ndetail", dataReader, String.Format("Field 'ndetail.nt_period' value '{0}' is less than the expected minimum value '{1}' for this field", fieldValue, minAllowed), "id", "Unique ID", fixable);
                                                        fixable = false;
                                                    }
                                                }
                                            }
                                            // This second lower-bound check is gated by the same
                                            // rule as the one above, so enabling
                                            // InvalidValues_Less runs both checks.
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_Less))
                                            {
                                                if (!dataReader.IsDBNull(fieldName.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(fieldName.Key);
                                                    decimal minAllowed = -9;

                                                    if (fieldValue != 0 && dataReader.FieldValueIsLess(fieldName.Key, minAllowed))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ndetail", dataReader, String.Format("Field 'ndetail.nt_period' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fieldValue, minAllowed), "id", "Unique ID", fixable);
                                                        fixable = false;
                                                    }
                                                }
                                            }
                                            // The two upper-bound checks are both gated by
                                            // InvalidValues_Greater and use different levels: a
                                            // warning above 24 and an error above 99.
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_Greater))
                                            {
                                                if (!dataReader.IsDBNull(fieldName.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(fieldName.Key);
                                                    decimal maxAllowed = 24;

                                                    if (fieldValue != 0 && dataReader.FieldValueIsGreater(fieldName.Key, maxAllowed))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ndetail", dataReader, String.Format("Field 'ndetail.nt_period' value '{0}' is greater than the expected maximum value '{1}' for this field", fieldValue, maxAllowed), "id", "Unique ID", fixable);
                                                        fixable = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_Greater))
                                            {
                                                if (!dataReader.IsDBNull(fieldName.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(fieldName.Key);
                                                    decimal maxAllowed = 99;

                                                    if (fieldValue != 0 && dataReader.FieldValueIsGreater(fieldName.Key, maxAllowed))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ndetail", dataReader, String.Format("Field 'ndetail.nt_period' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fieldValue, maxAllowed), "id", "Unique ID", fixable);
                                                        fixable = false;
                                                    }
                                                }
                                            }
                                            // Unlike the range checks, this one treats zero as
                                            // missing. A zero period, skipped by the bounds above,
                                            // is reported here, as a warning on zombie rows and an
                                            // error otherwise.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MissingValues))
                                            {
                                                if (dataReader.IsDBNull(fieldName.Key) || dataReader.GetDecimalSafe(fieldName.Key) == 0)
                                                {
                                                    if (recordIsZombie)
                                                        HealthCheckerFeedback.LogTableWarning("ndetail", dataReader, "Field 'ndetail.nt_period' value is empty but should have a value", "id", "Unique ID", fixable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ndetail", dataReader, "Field 'ndetail.nt_period' value is empty but should have a value", "id", "Unique ID", fixable);
                                                    fixable = false;
                                                }
                                            }
                                            break;
                                        #endregion
                                        #region nt_fvalue
                                        case "nt_fvalue":
                                            // nt_fvalue findings are errors: a non-zero value
                                            // below -999999999999 or above 9999999999999 is
                                            // reported. The lower bound is one digit shorter than
                                            // the upper bound.
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_Less))
                                            {
                                                if (!dataReader.IsDBNull(fieldName.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(fieldName.Key);
                                                    decimal minAllowed = -999999999999;

                                                    if (fieldValue != 0 && dataReader.FieldValueIsLess(fieldName.Key, minAllowed))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ndetail", dataReader, String.Format("Field 'ndetail.nt_fvalue' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fieldValue, minAllowed), "id", "Unique ID", fixable);
                                                        fixable = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_Greater))
                                            {
                                                if (!dataReader.IsDBNull(fieldName.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(fieldName.Key);
                                                    decimal maxAllowed = 9999999999999;

                                                    if (fieldValue != 0 && dataReader.FieldValueIsGreater(fieldName.Key, maxAllowed))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ndetail", dataReader, String.Format("Field 'ndetail.nt_fvalue' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fieldValue, maxAllowed), "id", "Unique ID", fixable);
                                                        fixable = false;
                                                    }
                                                }
                                            }
                                            break;
                                        #endregion
                                        #region nt_fcrate
                                        case "nt_fcrate":
                                            // nt_fcrate findings are warnings: a non-zero value
                                            // below -9999999999 or above 99999999999 is reported.
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_Less))
                                            {
                                                if (!dataReader.IsDBNull(fieldName.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(fieldName.Key);
                                                    decimal minAllowed = -9999999999;

                                                    if (fieldValue != 0 && dataReader.FieldValueIsLess(fieldName.Key, minAllowed))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ndetail", dataReader, String.Format("Field 'ndetail.nt_fcrate' value '{0}' is less than the expected minimum value '{1}' for this field", fieldValue, minAllowed), "id", "Unique ID", fixable);
                                                        fixable = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_Greater))
                                            {
                                                if (!dataReader.IsDBNull(fieldName.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(fieldName.Key);
                                                    decimal maxAllowed = 99999999999;

                                                    if (fieldValue != 0 && dataReader.FieldValueIsGreater(fieldName.Key, maxAllowed))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ndetail", dataReader, String.Format("Field 'ndetail.nt_fcrate' value '{0}' is greater than the expected maximum value '{1}' for this field", fieldValue, maxAllowed), "id", "Unique ID", fixable);
                                                        fixable = false;
                                                    }
                                                }
                                            }
                                            break;
                                        #endregion
                                        #region nt_fcdec
                                        case "nt_fcdec":
                                            // nt_fcdec must lie between 0 and 9, and breaches are
                                            // errors. Because zero is skipped, the lower check
                                            // fires only for negative values such as -1, and the
                                            // upper check for 10 or more.
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_Less))
                                            {
                                                if (!dataReader.IsDBNull(fieldName.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(fieldName.Key);
                                                    decimal minAllowed = 0;

                                                    if (fieldValue != 0 && dataReader.FieldValueIsLess(fieldName.Key, minAllowed))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ndetail", dataReader, String.Format("Field 'ndetail.nt_fcdec' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fieldValue, minAllowed), "id", "Unique ID", fixable);
                                                        fixable = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_Greater))
                                            {
                                                if (!dataReader.IsDBNull(fieldName.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(fieldName.Key);
                                                    decimal maxAllowed = 9;

                                                    if (fieldValue != 0 && dataReader.FieldValueIsGreater(fieldName.Key, maxAllowed))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ndetail", dataReader, String.Format("Field 'ndetail.nt_fcdec' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fieldValue, maxAllowed), "id", "Unique ID", fixable);
                                                        fixable = false;
                                                    }
                                                }
                                            }
                                            break;
                                        #endregion
                                        #region nt_pstgrp
                                        case "nt_pstgrp":
                                            // nt_pstgrp findings are errors: a non-zero value
                                            // below -999999 or above 9999999 is reported.
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_Less))
                                            {
                                                if (!dataReader.IsDBNull(fieldName.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(fieldName.Key);
                                                    decimal minAllowed = -999999;

                                                    if (fieldValue != 0 && dataReader.FieldValueIsLess(fieldName.Key, minAllowed))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ndetail", dataReader, String.Format("Field 'ndetail.nt_pstgrp' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fieldValue, minAllowed), "id", "Unique ID", fixable);
                                                        fixable = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_Greater))
                                            {
                                                if (!dataReader.IsDBNull(fieldName.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(fieldName.Key);
                                                    decimal maxAllowed = 9999999;

                                                    if (fieldValue != 0 && dataReader.FieldValueIsGreater(fieldName.Key, maxAllowed))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ndetail", dataReader, String.Format("Field 'ndetail.nt_pstgrp' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fieldValue, maxAllowed), "id", "Unique ID", fixable);
                                                        fixable = false;
                                                    }
                                                }
                                            }
                                            break;
                                        #endregion
                                        #region nt_perpost
                                        case "nt_perpost":
                                            // A value outside the codes 0 to 3 is a warning under
                                            // IncorrectIdentifierValues, and a value outside 0 to
                                            // 9 is also an error under the range rules. Examples:
                                            // 5 gives a warning only, 12 gives the warning and an
                                            // error, and -1 gives the warning and a lower-bound
                                            // error.
                                            if (DoCheckRule(HealthCheckerRuleTypes.IncorrectIdentifierValues))
                                            {
                                                if (!dataReader.IsDBNull(fieldName.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(fieldName.Key);
                                                    // The comparison is made on decimals, so a stored
                                                    // 1.5 is also reported as an unrecognized code.
                                                    if (fieldValue != 0 && fieldValue != 1 && fieldValue != 2 && fieldValue != 3)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ndetail", dataReader, "Unrecognized code '" + fieldValue.ToKeyDisplayText() + "' in field 'ndetail." + fieldName.Value + "'. Recognized codes are '0, 1, 2, 3'", "id", "Unique ID", fixable);
                                                        fixable = false;
                                                    }
                                                }
                                            }
                                            // The range rules run independently of the code check,
                                            // so a single value can produce both a warning and an
                                            // error, each clearing fixable.
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_Less))
                                            {
                                                if (!dataReader.IsDBNull(fieldName.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(fieldName.Key);
                                                    decimal minAllowed = 0;

                                                    if (fieldValue != 0 && dataReader.FieldValueIsLess(fieldName.Key, minAllowed))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ndetail", dataReader, String.Format("Field 'ndetail.nt_perpost' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fieldValue, minAllowed), "id", "Unique ID", fixable);
                                                        fixable = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_Greater))
                                            {
                                                if (!dataReader.IsDBNull(fieldName.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(fieldName.Key);
                                                    decimal maxAllowed = 9;

                                                    if (fieldValue != 0 && dataReader.FieldValueIsGreater(fieldName.Key, maxAllowed))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ndetail", dataReader, String.Format("Field 'ndetail.nt_perpost' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fieldValue, maxAllowed), "id", "Unique ID", fixable);
                                                        fixable = false;
                                                    }
                                                }
                                            }
                                            break;
                                        #endregion
                                        #region nt_rectify
                                        case "nt_rectify":
                                            // nt_rectify follows the same pattern as nt_perpost,
                                            // but with codes 0 to 4. For example, 5 gives a code
                                            // warning only, and 10 gives the warning and an
                                            // upper-bound error.
                                            if (DoCheckRule(HealthCheckerRuleTypes.IncorrectIdentifierValues))
                                            {
                                                if (!dataReader.IsDBNull(fieldName.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(fieldName.Key);
                                                    // Zero is an accepted code here, and the range
                                                    // checks below skip it as well, so a stored 0
                                                    // produces no finding in this case.
                                                    if (fieldValue != 0 && fieldValue != 1 && fieldValue != 2 && fieldValue != 3 && fieldValue != 4)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ndetail", dataReader, "Unrecognized code '" + fieldValue.ToKeyDisplayText() + "' in field 'ndetail." + fieldName.Value + "'. Recognized codes are '0, 1, 2, 3, 4'", "id", "Unique ID", fixable);
                                                        fixable = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_Less))
                                            {
                                                if (!dataReader.IsDBNull(fieldName.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(fieldName.Key);
                                                    decimal minAllowed = 0;

                                                    if (fieldValue != 0 && dataReader.FieldValueIsLess(fieldName.Key, minAllowed))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ndetail", dataReader, String.Format("Field 'ndetail.nt_rectify' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fieldValue, minAllowed), "id", "Unique ID", fixable);
                                                        fixable = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_Greater))
                                            {
                                                if (!dataReader.IsDBNull(fieldName.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(fieldName.Key);
                                                    decimal maxAllowed = 9;

                                                    if (fieldValue != 0 && dataReader.FieldValueIsGreater(fieldName.Key, maxAllowed))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ndetail", dataReader, String.Format("Field 'ndetail.nt_rectify' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fieldValue, maxAllowed), "id", "Unique ID", fixable);
                                                        fixable = false;
                                                    }
                                                }
                                            }
                                            break;
                                        #endregion
                                        #region nt_recjrnl
                                        case "nt_recjrnl":
                                            // nt_recjrnl uses the same error bounds as nt_jrnl: a
                                            // non-zero value below -9999999 or above 99999999 is
                                            // reported. It has no missing-value check.
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_Less))
                                            {
                                                if (!dataReader.IsDBNull(fieldName.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(fieldName.Key);
                                                    decimal minAllowed = -9999999;

                                                    if (fieldValue != 0 && dataReader.FieldValueIsLess(fieldName.Key, minAllowed))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ndetail", dataReader, String.Format("Field 'ndetail.nt_recjrnl' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fieldValue, minAllowed), "id", "Unique ID", fixable);
                                                        fixable = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues_Greater))
                                            {
                                                if (!dataReader.IsDBNull(fieldName.Key))
                                                {
                                                    decimal fieldValue = dataReader.GetDecimalSafe(fieldName.Key);
                                                    decimal maxAllowed = 99999999;

                                                    if (fieldValue != 0 && dataReader.FieldValueIsGreater(fieldName.Key, maxAllowed))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ndetail", dataReader, String.Format("Field 'ndetail.nt_recjrnl' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fieldValue, maxAllowed), "id", "Unique ID", fixable);
                                                        fixable = false;
                                                    }
                                                }
                                            }
                                            break;
                                        #endregion
                                    }
                                }
                            }
                            #endregion
                            #endregion
                        }

                        // Close the reader
                        dataReader.Close();
                        // The reader was closed once the row loop ended, whether it ran out of
                        // rows or stopped on cancellation. The reference is dropped before the
                        // duplicate query opens its own reader.
                        dataReader = null;
                    }
                    // Closes the timing entry opened before the scan; this line is also reached
                    // when the reader was null.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.ndetail,Summary,Invalid values");
                }

                // The duplicate check has its own timing entry, logged whenever the rule is on
                // even if the condition below skips the query.
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateValues))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ndetail,Summary,Duplicates");
                    // The query is skipped when the scan was cancelled, during a pre-migration
                    // check, or when the table has no id column.
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {
                        // Only perform this check when we have a table with a primary key or a unique identifier
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Each result row is one id value that occurs more than once, with its
                        // count in the second column. The count is not used in the message.
                        SqlDataReader dataReader = Database.GetDataReader("SELECT [id], count(*) FROM [ndetail] GROUP BY [id] HAVING count(*) > 1", "ndetail", "");
                        if (dataReader != null)
                        {
                            int processedRecordCount = 0;
                            // This loop does not check cancellation, so once started it reports
                            // every duplicate id the query returns.
                            while (dataReader.Read())
                            {
                                // fixable is true for the first duplicate and again each time the
                                // counter wraps, that is for the 1st, 100001st and 200001st rows
                                // and so on; all others pass false.
                                HealthCheckerFeedback.LogTableError("ndetail", dataReader, "Duplicate values '" + dataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", (processedRecordCount == 0));
                                processedRecordCount++;
                                // Wrapping at 100000 is what periodically brings the fixable
                                // argument above back to true.
                                if (processedRecordCount == 100000)
                                    processedRecordCount = 0;
                            }

                            // Close the reader
                            dataReader.Close();
                            // Released after closing, so no reader from this method stays
                            // reachable once the phase ends.
                            dataReader = null;
                        }
                    }
                    // Closes the duplicate timing entry, whether or not the query ran.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.ndetail,Summary,Duplicates");
                }
            }

            // Closes the phase opened at the start; every path through the method reaches this
            // call, including a missing table.
            HealthCheckerFeedback.LogPhaseEnd();
        }

        #endregion
    }
}
