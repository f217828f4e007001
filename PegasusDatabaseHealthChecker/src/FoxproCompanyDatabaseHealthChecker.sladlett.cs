/*
 * Validates the sladlett table, which is logged as correspondence content, in up to three passes
 * inside a phase start and end log. When the table exists, its field names decide which columns go
 * into three lists, each gated by the rule types that DoCheckRule enables: integer fields to read,
 * date fields to range-check, and key fields to test for emptiness, codes and bounds. A single row
 * scan then applies those lists to each record it reads. Every report goes through
 * HealthCheckerFeedback, and an isFirstAlert flag is shared across that scan. Separate grouped and
 * joined queries then look for repeated id values and for sb_account values with no matching sname
 * account, with cancellation polled before each row read and before the later passes start.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>
    /// Health Checker implementation for Foxpro company database tables
    /// </summary>
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {


        #region Table Report methods

        /// <summary>
        /// Executes all the check methods on the correspondence content table
        /// </summary>
        private void ValidateTable_sladlett()
        {
            // Opens the phase that the LogPhaseEnd call at the end closes; that call runs even
            // when the table is missing, so the pair stays balanced.
            HealthCheckerFeedback.LogPhaseStart(@"Table sladlett", @"sladlett", @"Corresp. Content");

            // A missing table skips every check, and only the phase start and end are logged.
            if (Database.DoesTableExist(@"sladlett"))
            {
                // The field list is read once and gates every check below, so a column absent from
                // this table is left out of its checks rather than breaking a query.
                string[] fieldNames = Database.GetAllFieldNames(@"sladlett", string.Empty);

                // Names in this list are read by name for every row so that values the provider
                // cannot convert raise exceptions, which are then reported per field.
                List<string> PrimaryIntegerFields = new() { };
                // Both id and sb_level are added only when the InvalidValuesOrNulls rule is on and
                // the column exists; with the rule off the list stays empty.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValuesOrNulls))
                    if (fieldNames.Contains(@"id"))
                        PrimaryIntegerFields.Add(@"id");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValuesOrNulls))
                    if (fieldNames.Contains(@"sb_level"))
                        PrimaryIntegerFields.Add(@"sb_level");

                // Each entry pairs a reader ordinal with a field name. The +1 shifts the field's
                // index past the recno column that the scan query puts first, so a field at index
                // 2 in the field list is read at ordinal 3.
                List<KeyValuePair<int, string>> DateFields = new() { };
                if (DoCheckRule(HealthCheckerRuleTypes.UnusualOrNulls))
                    if (fieldNames.Contains(@"datecreated"))
                        DateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"datecreated") + 1, @"datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.UnusualOrNulls))
                    if (fieldNames.Contains(@"datemodified"))
                        DateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"datemodified") + 1, @"datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.UnusualOrNulls))
                    if (fieldNames.Contains(@"sb_lastused"))
                        DateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"sb_lastused") + 1, @"sb_lastused"));
                if (DoCheckRule(HealthCheckerRuleTypes.UnusualOrNulls))
                    if (fieldNames.Contains(@"sq_crdate"))
                        DateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"sq_crdate") + 1, @"sq_crdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.UnusualOrNulls))
                    if (fieldNames.Contains(@"sq_amdate"))
                        DateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"sq_amdate") + 1, @"sq_amdate"));

                // Key fields are added whatever rules are enabled, because each case in the switch
                // below tests its own rule. The list drives emptiness, range and code checks
                // rather than any uniqueness test.
                List<KeyValuePair<int, string>> PrimaryKeyFields = new() { };
                if (fieldNames.Contains(@"id"))
                    PrimaryKeyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"id") + 1, @"id"));
                if (fieldNames.Contains(@"datecreated"))
                    PrimaryKeyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"datecreated") + 1, @"datecreated"));
                if (fieldNames.Contains(@"datemodified"))
                    PrimaryKeyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"datemodified") + 1, @"datemodified"));
                if (fieldNames.Contains(@"state"))
                    PrimaryKeyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"state") + 1, @"state"));
                if (fieldNames.Contains(@"sb_level"))
                    PrimaryKeyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"sb_level") + 1, @"sb_level"));
                if (fieldNames.Contains(@"sb_type"))
                    PrimaryKeyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex(@"sb_type") + 1, @"sb_type"));

                // The row scan runs only if at least one list has an entry; when all three are
                // empty the table is not read for invalid values at all.
                if (PrimaryIntegerFields.Count > 0 || DateFields.Count > 0 || PrimaryKeyFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    // The label passed here must match the LogEndTime call after the scan so the
                    // two timings pair up.
                    HealthCheckerFeedback.LogStartTime(@"DHC.Table.sladlett,Summary,Invalid values");

                    // RecNo() adds the record number as the first column, which is why the stored
                    // ordinals are one more than their field list indices.
                    OleDbDataReader objDataReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM sladlett", @"sladlett", string.Empty);

                    // If no reader is returned, the scan is skipped, but the end time below is
                    // still logged.
                    if (objDataReader is not null)
                    {
                        int count = 0;

                        // Shared across every row and check in the scan. It is true until the
                        // first error or warning that receives it, then false for the rest, so
                        // only the first such alert of the pass carries the flag.
                        bool isFirstAlert = true;

                        // count and batch drive progress messages only and do not affect which
                        // rows are reported.
                        int batch = 0;

                        string fieldValue = String.Empty;

                        // Cancellation is checked before each Read, so a cancelled run stops
                        // between rows and still reaches the Close below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && objDataReader.Read())
                        {
                            List<string> invalidFields = new();

                            // Check that fields that must contain integers do
                            foreach (string fieldName in PrimaryIntegerFields)
                            {
                                try
                                {
                                    // The text read here is not checked further; reading it is
                                    // what makes the provider throw when a stored value cannot be
                                    // converted.
                                    fieldValue = objDataReader[fieldName].ToString();
                                }
                                catch (InvalidOperationException ge)
                                {
                                    // This provider message is replaced by an explanation about an
                                    // overflowing value; any other InvalidOperationException keeps
                                    // its own message.
                                    if (ge.Message.StartsWith(@"The provider could not determine the Decimal value"))
                                    {
                                        HealthCheckerFeedback.LogTableError(@"sladlett", objDataReader, @"Cannot read value from 'sladlett." + fieldName + @"'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", @"id", @"Unique ID", isFirstAlert);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableError(@"sladlett", objDataReader, @"Cannot read value from 'sladlett." + fieldName + @"'. Reason: " + ge.Message + @".", @"id", @"Unique ID", isFirstAlert);
                                    }

                                    // Recording the field here makes the key checks below skip it
                                    // for this row, so the same unreadable value is not read a
                                    // second time.
                                    invalidFields.Add(fieldName);
                                    isFirstAlert = false;
                                }
                                catch (Exception ge)
                                {
                                    // Other exceptions are logged with their message, but the
                                    // field is not added to invalidFields, so the key checks below
                                    // still read it.
                                    HealthCheckerFeedback.LogTableError(@"sladlett", objDataReader, @"Cannot read value from 'sladlett." + fieldName + @"'. Reason: " + ge.Message + @".", @"id", @"Unique ID", isFirstAlert);

                                    isFirstAlert = false;
                                }

                                // The counter advances once per integer field read, not once per
                                // row; with both id and sb_level in the list, a batch message
                                // appears every 50,000 rows.
                                count += 1;

                                if (count == 100000)
                                {
                                    batch += 1;

                                    HealthCheckerFeedback.LogPhaseMessage(string.Format(@"Checking for invalid values batch {0}", batch));

                                    count = 0;
                                }
                            }

                            // Check that fields that must contain dates are not improbable dates
                            foreach (KeyValuePair<int, string> keyValuePair in DateFields)
                            {
                                // Null dates are skipped here; whether a null is acceptable is
                                // decided by the key checks further down.
                                if (!objDataReader.IsDBNull(keyValuePair.Key))
                                {
                                    // Only years before 1899 are reported: a year of 1700 is an
                                    // error because it falls before 1753, 1850 gives a warning,
                                    // and any date in 1899 or later passes.
                                    if (objDataReader.GetDateTime(keyValuePair.Key).Year < 1899)
                                    {
                                        DateTime rowDate = objDataReader.GetDateTime(keyValuePair.Key);

                                        // Dates prior to 1753 cannot be used, because the minimum acceptable date is 01/01/1753
                                        if (rowDate.Year < 1753)
                                            HealthCheckerFeedback.LogTableError(@"sladlett", objDataReader, @"Invalid date '" + rowDate.ToString("dd/MM/yyyy") + @"' in field '" + keyValuePair.Value + @"'. Cannot have a date prior to 01/01/1753.", @"id", @"Unique ID", true);
                                        else
                                        // Dates prior to 1899 may work in an SQL Server backend, but they are not processed correctly in Opera 3
                                        HealthCheckerFeedback.LogTableWarning(@"sladlett", objDataReader, @"Suspect date '" + rowDate.ToString("dd/MM/yyyy") + @"' in field '" + keyValuePair.Value + @"'. Very old date encountered.", @"id", @"Unique ID", true);
                                    }
                                }
                            }

                            // Certain records might be expected to contain blank values, if the record has been deleted
                            bool deletedRow = fieldNames.Contains(@"state") && objDataReader[@"state"].ToString() == @"2";

                            // Check that fields that must have values contain values
                            foreach (KeyValuePair<int, string> keyValuePair in PrimaryKeyFields)
                            {
                                // Fields that failed to read in this row are skipped. The
                                // emptiness checks below log a warning instead of an error when
                                // deletedRow is set, which happens when the state text is "2".
                                if (!invalidFields.Contains(keyValuePair.Value))
                                {
                                    switch (keyValuePair.Value)
                                    {
                                        case @"id":
                                            // A null id is reported whenever the rule is on, but a
                                            // zero id is reported only when
                                            // IsPreMigrationHealthCheck is false.
                                            if (DoCheckRule(HealthCheckerRuleTypes.WhitespaceOrZeros))
                                                if (objDataReader.IsDBNull(keyValuePair.Key) || (objDataReader.GetDecimalSafe(keyValuePair.Key) == (decimal)0 && !IsPreMigrationHealthCheck))
                                                {
                                                    // For example, a row whose state is 2 and whose id
                                                    // is null gives a warning, while the same null id
                                                    // with state 1 gives an error.
                                                    if (deletedRow)
                                                        HealthCheckerFeedback.LogTableWarning(@"sladlett", objDataReader, @"Field 'sladlett.id' value is empty but should have a value", @"id", @"Unique ID", isFirstAlert);
                                                    else
                                                        HealthCheckerFeedback.LogTableError(@"sladlett", objDataReader, @"Field 'sladlett.id' value is empty but should have a value", @"id", @"Unique ID", isFirstAlert);

                                                    isFirstAlert = false;
                                                }
                                            break;
                                        case @"datecreated":
                                            // A date equal to VariantBlankDate is treated as
                                            // empty, just like a null.
                                            if (DoCheckRule(HealthCheckerRuleTypes.WhitespaceOrZeros))
                                                if (objDataReader.IsDBNull(keyValuePair.Key) || (objDataReader.GetDateTime(keyValuePair.Key) == VariantBlankDate))
                                                {
                                                    if (deletedRow)
                                                        HealthCheckerFeedback.LogTableWarning(@"sladlett", objDataReader, @"Field 'sladlett.datecreated' value is empty but should have a value", @"id", @"Unique ID", isFirstAlert);
                                                    else
                                                        HealthCheckerFeedback.LogTableError(@"sladlett", objDataReader, @"Field 'sladlett.datecreated' value is empty but should have a value", @"id", @"Unique ID", isFirstAlert);

                                                    isFirstAlert = false;
                                                }
                                            break;
                                        case @"datemodified":
                                            // Same test as datecreated: a null or VariantBlankDate
                                            // counts as empty, with deleted rows downgraded to
                                            // warnings.
                                            if (DoCheckRule(HealthCheckerRuleTypes.WhitespaceOrZeros))
                                                if (objDataReader.IsDBNull(keyValuePair.Key) || (objDataReader.GetDateTime(keyValuePair.Key) == VariantBlankDate))
                                                {
                                                    if (deletedRow)
                                                        HealthCheckerFeedback.LogTableWarning(@"sladlett", objDataReader, @"Field 'sladlett.datemodified' value is empty but should have a value", @"id", @"Unique ID", isFirstAlert);
                                                    else
                                                        HealthCheckerFeedback.LogTableError(@"sladlett", objDataReader, @"Field 'sladlett.datemodified' value is empty but should have a value", @"id", @"Unique ID", isFirstAlert);

                                                    isFirstAlert = false;
                                                }
                                            break;
                                        case @"state":
                                            // A state of 0 counts as empty, the same as a null.
                                            if (DoCheckRule(HealthCheckerRuleTypes.WhitespaceOrZeros))
                                                if (objDataReader.IsDBNull(keyValuePair.Key) || (objDataReader.GetInt16Safe(keyValuePair.Key) == 0))
                                                {
                                                    if (deletedRow)
                                                        HealthCheckerFeedback.LogTableWarning(@"sladlett", objDataReader, @"Field 'sladlett.state' value is empty but should have a value", @"id", @"Unique ID", isFirstAlert);
                                                    else
                                                        HealthCheckerFeedback.LogTableError(@"sladlett", objDataReader, @"Field 'sladlett.state' value is empty but should have a value", @"id", @"Unique ID", isFirstAlert);

                                                    isFirstAlert = false;
                                                }
                                            break;
                                        case @"sb_level":
                                            // sb_level must lie from 0 to 9, and nulls are not
                                            // checked for range.
                                            if (DoCheckRule(HealthCheckerRuleTypes.BelowMinimumValues))
                                                if (!objDataReader.IsDBNull(keyValuePair.Key))
                                                {
                                                    decimal currFieldValue = objDataReader.GetDecimalSafe(keyValuePair.Key);

                                                    decimal minValue = 0;

                                                    // Zero is skipped before comparing, so -1 is
                                                    // reported as below the minimum while 0 passes.
                                                    if (currFieldValue != (decimal)0)
                                                        if (objDataReader.FieldValueIsLess(keyValuePair.Key, minValue) == true)
                                                        {
                                                            HealthCheckerFeedback.LogTableError(@"sladlett", objDataReader, $@"Field 'sladlett.sb_level' value '{currFieldValue}' is less than the allowed minimum value '{minValue}' that should be stored in the database field", @"id", @"Unique ID", isFirstAlert);

                                                            isFirstAlert = false;
                                                        }
                                                }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExceededValues))
                                                if (!objDataReader.IsDBNull(keyValuePair.Key))
                                                {
                                                    decimal currFieldValue = objDataReader.GetDecimalSafe(keyValuePair.Key);

                                                    decimal maxValue = 9;

                                                    // Zero is skipped here as well; 12 is reported as
                                                    // above the maximum, while 5 or 9 pass.
                                                    if (currFieldValue != (decimal)0)
                                                        if (objDataReader.FieldValueIsGreater(keyValuePair.Key, maxValue) == true)
                                                        {
                                                            HealthCheckerFeedback.LogTableError(@"sladlett", objDataReader, $@"Field 'sladlett.sb_level' value '{currFieldValue}' is greater than the allowed maximum value '{maxValue}' that should be stored in the database field", @"id", @"Unique ID", isFirstAlert);

                                                            isFirstAlert = false;
                                                        }
                                                }
                                            break;
                                        case @"sb_type":
                                            // A null code moves on to the next key field, because
                                            // continue applies to the enclosing foreach loop
                                            // rather than the switch.
                                            if (DoCheckRule(HealthCheckerRuleTypes.UnrecognisedValues))
                                            {
                                                if (objDataReader.IsDBNull(keyValuePair.Key))
                                                    continue;

                                                string fieldTextValue = objDataReader.GetStringSafe(keyValuePair.Key);

                                                // The comparison is exact, so any value other than
                                                // B, C or E, including a lowercase letter or one
                                                // with padding, gives a warning rather than an
                                                // error.
                                                if (fieldTextValue != @"B" && fieldTextValue != @"C" && fieldTextValue != @"E")
                                                {
                                                    HealthCheckerFeedback.LogTableWarning(@"sladlett", objDataReader, @"Unrecognized code '" + fieldTextValue.ToKeyDisplayText() + @"' in field 'sladlett." + keyValuePair.Value + @"'. Recognized codes are 'B, C, E'", @"id", @"Unique ID", isFirstAlert);

                                                    isFirstAlert = false;
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // The scan reader is closed before the duplicate and orphan passes open
                        // their own readers.
                        objDataReader.Close();
                        objDataReader = null;
                    }

                    HealthCheckerFeedback.LogEndTime(@"DHC.Table.sladlett,Summary,Invalid values");
                }

                // Used to check duplicates
                if (DoCheckRule(HealthCheckerRuleTypes.DoublesInKeyFields))
                {
                    HealthCheckerFeedback.LogStartTime(@"DHC.Table.sladlett,Summary,Duplicates");

                    // Duplicates are not checked in a pre-migration run, after cancellation, or
                    // when there is no id column, though the start and end times are still logged.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains(@"id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Each returned row is one id value that occurs more than once, so three
                        // records sharing one id give a single message.
                        OleDbDataReader objDataReader = Database.GetDataReader(@"SELECT id, count(*) FROM sladlett GROUP BY id HAVING count(*) > 1", @"sladlett", string.Empty);

                        if (objDataReader is not null)
                        {
                            int count = 0;

                            while (objDataReader.Read())
                            {
                                // count == 0 marks the first duplicate as the first alert. Because
                                // count resets after 100,000 rows, the 100,001st duplicate is
                                // flagged as first again.
                                HealthCheckerFeedback.LogTableError(@"sladlett", objDataReader, "Duplicate values '" + objDataReader.GetExpression("id") + "' found in 'id'. This should be unique.", @"id", @"Unique ID", count == 0);

                                count += 1;

                                if (count == 100000)
                                    count = 0;
                            }

                            objDataReader.Close();
                            objDataReader = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime(@"DHC.Table.sladlett,Summary,Duplicates");
                }

                // Validate the sladlett table for orphaned records
                if (DoCheckRule(HealthCheckerRuleTypes.OrphanedRecords))
                {
                    // Cancellation is checked once here; once started, the orphan query is read to
                    // the end.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                        if (fieldNames.Contains(@"sb_account"))
                        {
                            // The timing label names the sname parent, and it pairs with the
                            // LogEndTime call after the join.
                            HealthCheckerFeedback.LogStartTime(@"DHC.Table.sladlett,sname,Orphans");

                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                            // The parent table's fields are looked up so the join is only run when
                            // sname has an sn_account column; otherwise only the timing entries
                            // are logged.
                            string[] fieldNames2 = Database.GetAllFieldNames(@"sname", @"sladlett");

                            if (fieldNames2.Contains(@"sn_account"))
                            {
                                // The left join keeps child rows whose sb_account finds no sname
                                // row, which leaves parent.sn_account null. Blank accounts are
                                // excluded, so a record with no account is not treated as an
                                // orphan.
                                OleDbDataReader objDataReader2 = Database.GetDataReader(@"SELECT RecNo() as recno, child.* FROM sladlett child LEFT OUTER JOIN sname parent on child.sb_account == parent.sn_account where IsNull(parent.sn_account) and (child.sb_account != """") ", @"sladlett", string.Empty);

                                if (objDataReader2 is not null)
                                {
                                    int count = 0;

                                    while (objDataReader2.Read())
                                    {
                                        // Each orphan gets its own error. As with duplicates,
                                        // count == 0 marks the first alert, and the counter resets
                                        // every 100,000 rows.
                                        HealthCheckerFeedback.LogTableError(@"sladlett", objDataReader2, @"Referential integrity issue. No matching record can be found in 'sname' for foreign key '" + objDataReader2["sb_account"].ToKeyDisplayText() + @"'", @"id", @"Unique ID", count == 0);

                                        count += 1;

                                        if (count == 100000)
                                            count = 0;
                                    }

                                    objDataReader2.Close();
                                    objDataReader2 = null;
                                }
                            }

                            HealthCheckerFeedback.LogEndTime(@"DHC.Table.sladlett,sname,Orphans");
                        }

                    // This is logged whenever the orphan rule is on, including when cancellation
                    // or a missing sb_account column skipped the join.
                    HealthCheckerFeedback.LogEndTime(@"DHC.Table.sladlett,Orphans");
                }
            }

            // Closes the phase opened at the start, whether or not any pass ran.
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion
    }
}
