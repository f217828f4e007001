/*
 * Checks every row of the bacsstyle table, read through OLE DB, for decimal values that cannot be
 * read, very old dates, empty required fields, style and form ids outside -99 to 999, and ids that
 * occur more than once. It reports each finding to HealthCheckerFeedback. First it reads the
 * table's field names and builds three lists of columns to test, keeping only columns that exist.
 * One reader pass then runs the per-row tests, and a separate grouped query finds duplicate ids.
 * Findings are logged as errors or warnings, and each stage is bracketed by phase and timing calls
 * on the feedback object.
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
    internal partial class FoxproSystemDatabaseHealthChecker : CoreHealthChecker
    {
        #region Private Properties


        #endregion

        #region Private fields


        #endregion

        #region Table HealthChecks

        /// <summary>
        /// Runs every bacsstyle check in one call and returns nothing, so all results leave through
        /// HealthCheckerFeedback. It depends on Database, DoCheckRule, IsPreMigrationHealthCheck
        /// and VariantBlankDate from the rest of the class.
        /// </summary>
        private void ValidateTable_bacsstyle()
        {

            // Opens the phase that LogPhaseEnd closes at the bottom of the method; that end call
            // runs even when the table is missing, so the two calls stay paired.
            HealthCheckerFeedback.LogPhaseStart("Table bacsstyle", "bacsstyle", "BACS Styles");

            // When the table does not exist, no check runs and only the phase start and end are
            // logged.
            if (Database.DoesTableExist("bacsstyle"))
            {
                // FieldNames drives every later step: a check is queued only for a column found
                // here, so a column absent from this table is skipped instead of failing when the
                // reader is indexed by name or ordinal.
                string[] FieldNames = Database.GetAllFieldNames("bacsstyle", "");

                #region Check for valid null values

                // Columns listed here are read by name on every row inside a try block, and a read
                // that throws marks the column as unreadable for that row.
                List<string> CheckForDecimalNull = new List<string>();
                // A column is queued only when it exists and the NullDecimal rule is enabled; with
                // the rule off the list stays empty and no read is attempted.
                if (DoCheckRule(HealthCheckerRuleTypes.NullDecimal) && FieldNames.Contains("id"))
                    CheckForDecimalNull.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.NullDecimal) && FieldNames.Contains("styleid"))
                    CheckForDecimalNull.Add("styleid");
                if (DoCheckRule(HealthCheckerRuleTypes.NullDecimal) && FieldNames.Contains("hdrformid"))
                    CheckForDecimalNull.Add("hdrformid");
                if (DoCheckRule(HealthCheckerRuleTypes.NullDecimal) && FieldNames.Contains("bodyformid"))
                    CheckForDecimalNull.Add("bodyformid");
                if (DoCheckRule(HealthCheckerRuleTypes.NullDecimal) && FieldNames.Contains("footformid"))
                    CheckForDecimalNull.Add("footformid");

                #endregion

                #region Check for invalid date values

                // Keys are reader ordinals, not FieldNames positions: the query below puts recno
                // first, so a column at FieldNames index 3 is read at ordinal 4, which is why each
                // key is the array index plus one.
                List<KeyValuePair<int, string>> CheckForInvalidDates = new List<KeyValuePair<int, string>>();
                // Date columns are queued only when the InvalidDate rule is enabled and the column
                // exists.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && FieldNames.Contains("datecreated"))
                    CheckForInvalidDates.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && FieldNames.Contains("datemodified"))
                    CheckForInvalidDates.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));

                #endregion

                #region Check for invalid blank values

                // Unlike the two lists above, columns are added here with no rule test, because
                // each case in the row switch tests its own rule. The list also carries the range
                // checks for styleid and the three form ids, not only blank-value checks.
                List<KeyValuePair<int, string>> CheckForBlankValues = new List<KeyValuePair<int, string>>();
                if (FieldNames.Contains("id"))
                    CheckForBlankValues.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("id") + 1, "id"));
                if (FieldNames.Contains("datecreated"))
                    CheckForBlankValues.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (FieldNames.Contains("datemodified"))
                    CheckForBlankValues.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (FieldNames.Contains("state"))
                    CheckForBlankValues.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("state") + 1, "state"));
                if (FieldNames.Contains("styleid"))
                    CheckForBlankValues.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("styleid") + 1, "styleid"));
                if (FieldNames.Contains("hdrformid"))
                    CheckForBlankValues.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("hdrformid") + 1, "hdrformid"));
                if (FieldNames.Contains("bodyformid"))
                    CheckForBlankValues.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("bodyformid") + 1, "bodyformid"));
                if (FieldNames.Contains("footformid"))
                    CheckForBlankValues.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("footformid") + 1, "footformid"));

                #endregion

                #region Checking for invalid values in records

                // The reader is opened only when at least one list has a column, so a table with
                // none of these fields is never scanned.
                if (CheckForDecimalNull.Count > 0 || CheckForInvalidDates.Count > 0 || CheckForBlankValues.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The same key string is passed to LogEndTime after the scan, and that call
                    // also runs when the reader could not be opened.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.bacsstyle,Summary,Invalid values");

                    // RecNo() adds the record number as the first column, shifting every real
                    // column one ordinal to the right; the plus-one offsets in the lists above
                    // depend on this order.
                    OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM bacsstyle", "bacsstyle", "");
                    // A null reader skips the scan, but the end time below is still logged.
                    if (reader != null)
                    {
                        // Count and BatchProcessed drive the progress message. PassedChecks is set
                        // once for the whole scan and never reset to true, so it is true only
                        // until the first failure on any row and false for every report after
                        // that.
                        int Count = 0;
                        bool PassedChecks = true;
                        int BatchProcessed = 0;
                        string FieldValue = string.Empty;

                        // Cancellation is tested before each Read, so a cancel takes effect once
                        // the current row has finished all its checks.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // Rebuilt for each row, so a column that was unreadable on one row is
                            // still checked on the next.
                            List<string> NullDecimeFieldsWithExceptions = new List<string>();

                            // Check numeric fields to see which ones are null
                            foreach (string NumericField in CheckForDecimalNull)
                            {
                                try
                                {
                                    // The string is not otherwise used here; the read only shows
                                    // whether the provider can convert the stored value.
                                    FieldValue = reader[NumericField].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // This message prefix marks a decimal the provider could not
                                    // convert, and it is reported with wording about the value
                                    // being too large for the field; any other
                                    // InvalidOperationException is reported with its own message.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("bacsstyle", (IDataReader)reader, "Cannot read value from 'bacsstyle." + NumericField + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", PassedChecks);
                                    else
                                        HealthCheckerFeedback.LogTableError("bacsstyle", (IDataReader)reader, "Cannot read value from 'bacsstyle." + NumericField + "'. Reason: " + ex.Message + ".", "id", "Unique ID", PassedChecks);

                                    // Only this catch records the column, and the blank-value loop
                                    // then skips that column for this row.
                                    NullDecimeFieldsWithExceptions.Add(NumericField);
                                    PassedChecks = false;
                                }
                                catch (Exception ex)
                                {
                                    // Other exceptions are reported but the column is not added to
                                    // the skip list, so the blank-value loop may still read it on
                                    // this row.
                                    HealthCheckerFeedback.LogTableError("bacsstyle", (IDataReader)reader, "Cannot read value from 'bacsstyle." + NumericField + "'. Reason: " + ex.Message + ".", "id", "Unique ID", PassedChecks);
                                    PassedChecks = false;
                                    // continue still runs the finally block, so the counter
                                    // advances for this read as well.
                                    continue;
                                }
                                finally
                                {
                                    // Count grows once per decimal column read, not once per row:
                                    // with five columns queued, 20000 rows give 100000 reads and
                                    // the first batch message.
                                    Count++;

                                    if (Count == 100000)
                                    {
                                        BatchProcessed++;
                                        HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", BatchProcessed));
                                        Count = 0;
                                    }
                                }
                            }

                            foreach (KeyValuePair<int, string> DateField in CheckForInvalidDates)
                            {
                                // Null dates are skipped, so GetDateTime is only called on values
                                // that are present.
                                if (!reader.IsDBNull(DateField.Key))
                                {
                                    // A year of 1899 or later passes without any report.
                                    if (reader.GetDateTime(DateField.Key).Year < 1899) // Year less than 1899
                                    {
                                        DateTime FieldDate = reader.GetDateTime(DateField.Key);
                                        // Worked cases: year 1700 is below 1753 and logged as an
                                        // error, 1850 falls between the two limits and is logged
                                        // as a warning, and 1899 passes. These reports pass true
                                        // rather than PassedChecks and leave PassedChecks
                                        // unchanged.
                                        if (FieldDate.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("bacsstyle", (IDataReader)reader, "Invalid date '" + FieldDate.ToString("dd/MM/yyyy") + "' in field '" + DateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("bacsstyle", (IDataReader)reader, "Suspect date '" + FieldDate.ToString("dd/MM/yyyy") + "' in field '" + DateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // Contains is evaluated first, so the state column is read only when
                            // it exists. When state reads as "2", each empty-value finding on this
                            // row is logged as a warning instead of an error; the range checks are
                            // unaffected.
                            bool PrinterPostings = FieldNames.Contains("state") && reader["state"].ToString() == "2";

                            foreach (KeyValuePair<int, string> BlankValue in CheckForBlankValues)
                            {
                                // Columns that threw InvalidOperationException earlier in this row
                                // are not read again.
                                if (!NullDecimeFieldsWithExceptions.Contains(BlankValue.Value))
                                {
                                    switch (BlankValue.Value)
                                    {
                                        case "id":
                                            // RequiredValues is tested inside each case on every
                                            // row, so turning the rule off leaves the column in
                                            // the list but logs nothing for it.
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredValues))
                                            {
                                                // && binds tighter than ||, so a null id is always
                                                // flagged while a zero id is flagged only outside a
                                                // pre-migration check; for example, id 0 with
                                                // IsPreMigrationHealthCheck true passes.
                                                if (reader.IsDBNull(BlankValue.Key) || reader.GetDecimalSafe(BlankValue.Key) == decimal.Zero && IsPreMigrationHealthCheck == false)
                                                {
                                                    // PrinterPostings only picks the severity;
                                                    // PassedChecks is cleared on both paths.
                                                    if (PrinterPostings)
                                                        HealthCheckerFeedback.LogTableWarning("bacsstyle", (IDataReader)reader, "Field 'bacsstyle.id' value is empty but should have a value", "id", "Unique ID", PassedChecks);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("bacsstyle", (IDataReader)reader, "Field 'bacsstyle.id' value is empty but should have a value", "id", "Unique ID", PassedChecks);

                                                    PassedChecks = false;
                                                }
                                            }

                                            break;

                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredValues))
                                            {
                                                // A null value or one equal to VariantBlankDate
                                                // counts as empty; this case reads the column as a
                                                // DateTime, unlike the numeric cases.
                                                if (reader.IsDBNull(BlankValue.Key) || reader.GetDateTime(BlankValue.Key) == VariantBlankDate)
                                                {
                                                    if (PrinterPostings)
                                                        HealthCheckerFeedback.LogTableWarning("bacsstyle", (IDataReader)reader, "Field 'bacsstyle.datecreated' value is empty but should have a value", "id", "Unique ID", PassedChecks);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("bacsstyle", (IDataReader)reader, "Field 'bacsstyle.datecreated' value is empty but should have a value", "id", "Unique ID", PassedChecks);

                                                    PassedChecks = false;
                                                }
                                            }

                                            break;

                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredValues))
                                            {
                                                // Same empty test as datecreated, applied to the
                                                // modification date column.
                                                if (reader.IsDBNull(BlankValue.Key) || reader.GetDateTime(BlankValue.Key) == VariantBlankDate)
                                                {
                                                    if (PrinterPostings)
                                                        HealthCheckerFeedback.LogTableWarning("bacsstyle", (IDataReader)reader, "Field 'bacsstyle.datemodified' value is empty but should have a value", "id", "Unique ID", PassedChecks);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("bacsstyle", (IDataReader)reader, "Field 'bacsstyle.datemodified' value is empty but should have a value", "id", "Unique ID", PassedChecks);

                                                    PassedChecks = false;
                                                }
                                            }

                                            break;

                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RequiredValues))
                                            {
                                                // State is read here as a 16-bit integer and zero
                                                // counts as empty, while PrinterPostings compares
                                                // the string form of the same column with "2".
                                                if (reader.IsDBNull(BlankValue.Key) || reader.GetInt16Safe(BlankValue.Key) == 0)
                                                {
                                                    if (PrinterPostings)
                                                        HealthCheckerFeedback.LogTableWarning("bacsstyle", (IDataReader)reader, "Field 'bacsstyle.state' value is empty but should have a value", "id", "Unique ID", PassedChecks);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("bacsstyle", (IDataReader)reader, "Field 'bacsstyle.state' value is empty but should have a value", "id", "Unique ID", PassedChecks);

                                                    PassedChecks = false;
                                                }
                                            }

                                            break;

                                        case "styleid":
                                            // The styleid range is -99 to 999, and zero is exempt
                                            // from both limits. Each limit has its own rule type,
                                            // so either one can be turned off alone.
                                            if (DoCheckRule(HealthCheckerRuleTypes.LessThanDecimalMinValue))
                                            {
                                                // Check minimum value
                                                if (!reader.IsDBNull(BlankValue.Key))
                                                {
                                                    // This decimal is used for the zero test and the
                                                    // message text; the comparison with the limit goes
                                                    // through FieldValueIsLess on the ordinal.
                                                    decimal StyleIDValue = reader.GetDecimalSafe(BlankValue.Key);
                                                    decimal StyleIDMinValue = new decimal(-99);

                                                    // Worked cases: -150 is reported as below -99, 0 is
                                                    // skipped by the zero test, and both -99 and 500
                                                    // pass.
                                                    if (StyleIDValue != decimal.Zero && reader.FieldValueIsLess(BlankValue.Key, StyleIDMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("bacsstyle", (IDataReader)reader, string.Format("Field 'bacsstyle.styleid' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", StyleIDValue), "id", "Unique ID", PassedChecks);
                                                        PassedChecks = false;
                                                    }
                                                }
                                            }
                                            // A null styleid passes both limits, because each
                                            // block tests IsDBNull before reading the value.
                                            if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanDecimalMaxValue))
                                            {
                                                // Check maximum value
                                                if (!reader.IsDBNull(BlankValue.Key))
                                                {
                                                    decimal StyleIDValue = reader.GetDecimalSafe(BlankValue.Key);
                                                    decimal StyleIDMaxValue = new decimal(999);

                                                    // Worked cases: 1000 is reported as above 999, 999
                                                    // passes, and 0 is skipped.
                                                    if (StyleIDValue != decimal.Zero && reader.FieldValueIsGreater(BlankValue.Key, StyleIDMaxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("bacsstyle", (IDataReader)reader, string.Format("Field 'bacsstyle.styleid' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", StyleIDValue), "id", "Unique ID", PassedChecks);
                                                        PassedChecks = false;
                                                    }
                                                }
                                            }

                                            break;

                                        // hdrformid uses the same -99 to 999 range, zero exemption
                                        // and separate rule types as styleid.
                                        case "hdrformid":
                                            if (DoCheckRule(HealthCheckerRuleTypes.LessThanDecimalMinValue))
                                            {
                                                // Check minimum value
                                                if (!reader.IsDBNull(BlankValue.Key))
                                                {
                                                    decimal HdrFormIDValue = reader.GetDecimalSafe(BlankValue.Key);
                                                    decimal HdrFormIDMinValue = new decimal(-99);

                                                    if (HdrFormIDValue != decimal.Zero && reader.FieldValueIsLess(BlankValue.Key, HdrFormIDMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("bacsstyle", (IDataReader)reader, string.Format("Field 'bacsstyle.hdrformid' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", HdrFormIDValue), "id", "Unique ID", PassedChecks);
                                                        PassedChecks = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanDecimalMaxValue))
                                            {
                                                // Check maximum value
                                                if (!reader.IsDBNull(BlankValue.Key))
                                                {
                                                    decimal HdrFormIDValue = reader.GetDecimalSafe(BlankValue.Key);
                                                    decimal HdrFormIDMaxValue = new decimal(999);

                                                    if (HdrFormIDValue != decimal.Zero && reader.FieldValueIsGreater(BlankValue.Key, HdrFormIDMaxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("bacsstyle", (IDataReader)reader, string.Format("Field 'bacsstyle.hdrformid' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", HdrFormIDValue), "id", "Unique ID", PassedChecks);
                                                        PassedChecks = false;
                                                    }
                                                }
                                            }

                                            break;

                                        // bodyformid follows the same range checks as styleid and
                                        // hdrformid.
                                        case "bodyformid":
                                            if (DoCheckRule(HealthCheckerRuleTypes.LessThanDecimalMinValue))
                                            {
                                                // Check minimum value
                                                if (!reader.IsDBNull(BlankValue.Key))
                                                {
                                                    decimal BodyFormIDValue = reader.GetDecimalSafe(BlankValue.Key);
                                                    decimal BodyFormIDMinValue = new decimal(-99);

                                                    if (BodyFormIDValue != decimal.Zero && reader.FieldValueIsLess(BlankValue.Key, BodyFormIDMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("bacsstyle", (IDataReader)reader, string.Format("Field 'bacsstyle.bodyformid' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", BodyFormIDValue), "id", "Unique ID", PassedChecks);
                                                        PassedChecks = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanDecimalMaxValue))
                                            {
                                                // Check maximum value
                                                if (!reader.IsDBNull(BlankValue.Key))
                                                {
                                                    decimal BodyFormIDValue = reader.GetDecimalSafe(BlankValue.Key);
                                                    decimal BodyFormIDMaxValue = new decimal(999);

                                                    if (BodyFormIDValue != decimal.Zero && reader.FieldValueIsGreater(BlankValue.Key, BodyFormIDMaxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("bacsstyle", (IDataReader)reader, string.Format("Field 'bacsstyle.bodyformid' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", BodyFormIDValue), "id", "Unique ID", PassedChecks);
                                                        PassedChecks = false;
                                                    }
                                                }
                                            }

                                            break;

                                        // footformid follows the same range checks as the other
                                        // form ids.
                                        case "footformid":
                                            if (DoCheckRule(HealthCheckerRuleTypes.LessThanDecimalMinValue))
                                            {
                                                // Check minimum value
                                                if (!reader.IsDBNull(BlankValue.Key))
                                                {
                                                    decimal FootFormIDValue = reader.GetDecimalSafe(BlankValue.Key);
                                                    decimal FootFormIDMinValue = new decimal(-99);

                                                    if (FootFormIDValue != decimal.Zero && reader.FieldValueIsLess(BlankValue.Key, FootFormIDMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("bacsstyle", (IDataReader)reader, string.Format("Field 'bacsstyle.footformid' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", FootFormIDValue), "id", "Unique ID", PassedChecks);
                                                        PassedChecks = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.GreaterThanDecimalMaxValue))
                                            {
                                                // Check maximum value
                                                if (!reader.IsDBNull(BlankValue.Key))
                                                {
                                                    decimal FootFormIDValue = reader.GetDecimalSafe(BlankValue.Key);
                                                    decimal FootFormIDMaxValue = new decimal(999);

                                                    if (FootFormIDValue != decimal.Zero && reader.FieldValueIsGreater(BlankValue.Key, FootFormIDMaxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("bacsstyle", (IDataReader)reader, string.Format("Field 'bacsstyle.footformid' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", FootFormIDValue), "id", "Unique ID", PassedChecks);
                                                        PassedChecks = false;
                                                    }
                                                }
                                            }

                                            break;
                                    }
                                }
                            }
                        }

                        // The row reader is closed before the duplicate query below opens a reader
                        // of its own.
                        reader.Close();
                        reader = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.bacsstyle,Summary,Invalid values");
                }

                #endregion

                #region Check for duplicates


                // Duplicate detection is a separate query and runs whether or not the row scan
                // above ran.
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicatedRecords))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.bacsstyle,Summary,Duplicates");

                    // Skipped after a cancel, during a pre-migration check, or when the table has
                    // no id column; the timing pair around this block is still logged.
                    if (HealthCheckerFeedback.Result.ProcessCancelled == false && IsPreMigrationHealthCheck == false && FieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Returns one row per id value that occurs more than once, so each
                        // duplicated id is reported once however many copies exist.
                        OleDbDataReader reader = Database.GetDataReader("SELECT id, count(*) FROM bacsstyle GROUP BY id HAVING count(*) > 1", "bacsstyle", "");
                        if (reader != null)
                        {
                            int BatchProcessed = 0;

                            // This loop does not test for cancellation, so it reads every returned
                            // row.
                            while (reader.Read())
                            {
                                // The last argument is true for the first duplicate and false
                                // after it, until the counter wraps.
                                HealthCheckerFeedback.LogTableError("bacsstyle", (IDataReader)reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", BatchProcessed == 0);

                                BatchProcessed++;
                                // Resetting at 100000 makes the flag true again for the 100001st,
                                // 200001st and later duplicate rows.
                                if (BatchProcessed == 100000)
                                    BatchProcessed = 0;
                            }

                            reader.Close();
                            reader = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.bacsstyle,Summary,Duplicates");
                }

                #endregion
            }

            // Closes the phase opened at the top, on every path through the method.
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion
    }
}
