/*
 * Checks the seqefld table of a FoxPro system database for bad data and reports each problem
 * through HealthCheckerFeedback. After confirming the table exists, it builds per-rule lists of
 * the columns to check, based on the enabled rules and the columns present. It then makes one pass
 * over every record for unreadable numbers, out-of-range dates, empty values and out-of-range
 * field numbers, and a second grouped query for duplicate ids. A shared writeHeader flag makes
 * most entries print the table header only with the first logged problem, and the cancellation
 * flag is checked before each record of the main pass.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Data.OleDb;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproSystemDatabaseHealthChecker : CoreHealthChecker
    {
        #region Validate seqefld

        private void ValidateTable_seqefld()
        {
            // LogPhaseStart here and LogPhaseEnd at the end of the method bracket every outcome,
            // including a missing table, so feedback phases stay paired.
            HealthCheckerFeedback.LogPhaseStart("Table seqefld", "seqefld", "Report email fields");
            // When the table is absent, no checks run and control falls through to LogPhaseEnd.
            if (Database.DoesTableExist("seqefld"))
            {
                // The name list is used both to test whether a column exists and, through
                // GetArrayIndex, to find its position for ordinal reads later.
                var fields = Database.GetAllFieldNames("seqefld");

                // Fields whose values must be readable
                var emptyValueFields = new List<string>();
                // These columns are read only to see whether the provider can convert their stored
                // value at all. They are added only when the invalid-numeric rule is on and the
                // column exists.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidNumericValue) && fields.Contains("id")) emptyValueFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidNumericValue) && fields.Contains("ef_fldno")) emptyValueFields.Add("ef_fldno");

                // Date fields
                var dateFields = new List<KeyValuePair<int, string>>();
                // The +1 maps a position in the field-name list to a reader ordinal, because the
                // scan query puts recno at ordinal 0 ahead of the table's columns. For example, if
                // datecreated is third in the list (index 2), it is read at ordinal 3.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidDateRange) && fields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidDateRange) && fields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));

                // Fields with value rules
                var intFields = new List<KeyValuePair<int, string>>();
                // Unlike the two lists above, these entries are added whenever the column exists.
                // Each rule is instead tested per record inside the switch, so this list is
                // non-empty, and the scan runs, whenever any of these columns is present.
                if (fields.Contains("id")) intFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("id") + 1, "id"));
                if (fields.Contains("datecreated")) intFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fields.Contains("datemodified")) intFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (fields.Contains("state")) intFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("state") + 1, "state"));
                if (fields.Contains("ef_fldno")) intFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("ef_fldno") + 1, "ef_fldno"));

                // The full-table scan is skipped only when all three lists are empty.
                if (emptyValueFields.Count > 0 || dateFields.Count > 0 || intFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    // The key string must match the LogEndTime call after the scan so the timing
                    // pairs up.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.seqefld,Summary,Invalid values");

                    // RecNo() returns the FoxPro record number and puts it first in the row, which
                    // is what the +1 ordinal offsets rely on.
                    var SQLCommand = "SELECT RecNo() as recno, * FROM seqefld";
                    var aDataReader = Database.GetDataReader(SQLCommand, "seqefld");
                    // If no reader comes back, the scan is skipped but the end time is still
                    // logged.
                    if (aDataReader != null)
                    {
                        // cnt counts field reads in the unreadable-value loop, not records. With
                        // both id and ef_fldno checked, the batch message therefore appears every
                        // 50,000 records rather than every 100,000.
                        var cnt = 0;
                        // Stays true until the first logged problem that passes it, then is
                        // cleared so later entries omit the header.
                        var writeHeader = true;
                        var batchNumber = 0;
                        string aFieldValue = string.Empty;

                        // Cancellation is checked before each record. A cancelled run leaves the
                        // loop and still closes the reader.
                        while ((!HealthCheckerFeedback.Result.ProcessCancelled) && (aDataReader.Read()))
                        {
                            // Rebuilt for each record. It holds the columns that raised
                            // InvalidOperationException, so the value checks below skip them
                            // instead of reading them again.
                            var failedFields = new List<string>();

                            // First perform an explicit check for a numeric error ( We lose the actual value when attempting to use the potentially corrupt value)
                            foreach (var aField in emptyValueFields)
                            {
                                try
                                {
                                    // The string result matters only in that the indexer and
                                    // conversion run. A value the provider cannot convert throws
                                    // here.
                                    aFieldValue = aDataReader[aField].ToString();
                                }
                                catch (System.InvalidOperationException ex)
                                {
                                    // The provider's message prefix for a decimal it cannot
                                    // convert is matched to give a clearer explanation. Any other
                                    // InvalidOperationException reports the raw message.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                    {
                                        HealthCheckerFeedback.LogTableError("seqefld", aDataReader, $"Cannot read value from 'seqefld.{aField}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", writeHeader);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableError("seqefld", aDataReader, $"Cannot read value from 'seqefld.{aField}'. Reason: {ex.Message}.", "id", "Unique ID", writeHeader);
                                    }
                                    // Only this catch marks the column as failed. The general
                                    // catch below logs the problem but does not add it to
                                    // failedFields.
                                    failedFields.Add(aField);
                                    writeHeader = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("seqefld", aDataReader, $"Cannot read value from 'seqefld.{aField}'. Reason: {ex.Message}.", "id", "Unique ID", writeHeader);
                                    writeHeader = false;
                                }

                                // Counted once per field read, whether or not the read failed.
                                cnt++;
                                if (cnt == 100000)
                                {
                                    batchNumber++;
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {batchNumber}");
                                    cnt = 0;
                                }
                            }

                            // Check date fields for incorrect dates
                            foreach (var aDateField in dateFields)
                            {
                                // The null test must come first, because GetDateTime on a null
                                // column throws. Dates before 1899 are reported as errors below
                                // 1753 and as warnings from 1753 to 1898. For example, 1600 is an
                                // error, 1850 is a warning, and 1899 passes. These entries always
                                // pass true for the header and do not clear writeHeader.
                                if (!(aDataReader.IsDBNull(aDateField.Key)) && (aDataReader.GetDateTime(aDateField.Key).Year < 1899))
                                {
                                    var dateValue = aDataReader.GetDateTime(aDateField.Key);

                                    if (dateValue.Year < 1753)
                                    {
                                        HealthCheckerFeedback.LogTableError("seqefld", aDataReader, $"Invalid date '{dateValue.ToString("dd/MM/yyyy")}' in field '{aDateField.Value}'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableWarning("seqefld", aDataReader, $"Suspect date '{dateValue.ToString("dd/MM/yyyy")}' in field '{aDateField.Value}'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // Rules to allow field to be blank
                            var recordCompleted = fields.Contains("state") && (aDataReader["state"].ToString() == "2");

                            // Check other default/0 value conditions
                            foreach (var aField in intFields)
                            {
                                // The recordCompleted flag above is true only when a state column
                                // exists and its text is "2". The empty-value cases below then log
                                // warnings instead of errors.
                                if (!failedFields.Contains(aField.Value))
                                {
                                    // Each case re-tests its own rule for every record, so a
                                    // disabled rule costs one DoCheckRule call per row.
                                    switch (aField.Value)
                                    {
                                        // ---------------------------------------------------------------------------------------------
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForDataValueIsEmpty))
                                            {
                                                // A null id is always flagged. A zero id is flagged
                                                // only outside a pre-migration check. For example,
                                                // an id of 0 in a pre-migration run passes.
                                                if ((aDataReader.IsDBNull(aField.Key)) || ((aDataReader.GetDecimalSafe(aField.Key) == 0) && (!IsPreMigrationHealthCheck)))
                                                {
                                                    // A completed record downgrades the finding to a
                                                    // warning, while any other state is logged as an
                                                    // error.
                                                    if (recordCompleted)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("seqefld", aDataReader, $"Field 'seqefld.{aField.Value}' value is empty but should have a value", "id", "Unique ID", writeHeader);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("seqefld", aDataReader, $"Field 'seqefld.{aField.Value}' value is empty but should have a value", "id", "Unique ID", writeHeader);
                                                    }
                                                    writeHeader = false;
                                                }
                                            }
                                            break;
                                        // ---------------------------------------------------------------------------------------------
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForDataValueIsEmpty))
                                            {
                                                // A date is treated as empty when it is null or
                                                // equals VariantBlankDate. The null test comes first
                                                // so GetDateTime is never called on a null column.
                                                if ((aDataReader.IsDBNull(aField.Key)) || (aDataReader.GetDateTime(aField.Key) == VariantBlankDate))
                                                {
                                                    if (recordCompleted)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("seqefld", aDataReader, $"Field 'seqefld.{aField.Value}' value is empty but should have a value", "id", "Unique ID", writeHeader);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("seqefld", aDataReader, $"Field 'seqefld.{aField.Value}' value is empty but should have a value", "id", "Unique ID", writeHeader);
                                                    }
                                                    writeHeader = false;
                                                }
                                            }
                                            break;
                                        // ---------------------------------------------------------------------------------------------
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForDataValueIsEmpty))
                                            {
                                                if ((aDataReader.IsDBNull(aField.Key)) || (aDataReader.GetDateTime(aField.Key) == VariantBlankDate))
                                                {
                                                    if (recordCompleted)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("seqefld", aDataReader, $"Field 'seqefld.{aField.Value}' value is empty but should have a value", "id", "Unique ID", writeHeader);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("seqefld", aDataReader, $"Field 'seqefld.{aField.Value}' value is empty but should have a value", "id", "Unique ID", writeHeader);
                                                    }
                                                    writeHeader = false;
                                                }
                                            }
                                            break;
                                        // ---------------------------------------------------------------------------------------------
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForDataValueIsEmpty))
                                            {
                                                // State counts as empty when it is null or 0.
                                                if ((aDataReader.IsDBNull(aField.Key)) || (aDataReader.GetInt16Safe(aField.Key) == 0))
                                                {
                                                    if (recordCompleted)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("seqefld", aDataReader, $"Field 'seqefld.{aField.Value}' value is empty but should have a value", "id", "Unique ID", writeHeader);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("seqefld", aDataReader, $"Field 'seqefld.{aField.Value}' value is empty but should have a value", "id", "Unique ID", writeHeader);
                                                    }
                                                    writeHeader = false;
                                                }
                                            }
                                            break;
                                        // ---------------------------------------------------------------------------------------------
                                        case "ef_fldno":
                                            // Check minimum value
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForDataValueIsAnUnacceptableValue))
                                            {
                                                // ef_fldno must lie between -99 and 999. Zero skips
                                                // both tests. For example, -150 fails the minimum,
                                                // 1000 fails the maximum, and 0 or 500 pass.
                                                if (!(aDataReader.IsDBNull(aField.Key)))
                                                {
                                                    var aValue = aDataReader.GetDecimalSafe(aField.Key);
                                                    var aMinValue = (decimal)-99;

                                                    // The comparison uses FieldValueIsLess on the reader
                                                    // column, while aValue is used for the zero test and
                                                    // the message text.
                                                    if ((aValue != 0) && (aDataReader.FieldValueIsLess(aField.Key, aMinValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("seqefld", aDataReader, $"Field 'seqefld.{aField.Value}' value '{aValue}' is less than the allowed minimum value '{aMinValue}' that should be stored in the database field", "id", "Unique ID", writeHeader);
                                                        writeHeader = false;
                                                    }
                                                }
                                            }

                                            // Check max value
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForDataValueExceedsMaximum))
                                            {
                                                if (!(aDataReader.IsDBNull(aField.Key)))
                                                {
                                                    var aValue = aDataReader.GetDecimalSafe(aField.Key);
                                                    var aMaxValue = (decimal)999;

                                                    // Same pattern as the minimum test, using
                                                    // FieldValueIsGreater against 999.
                                                    if ((aValue != 0) && (aDataReader.FieldValueIsGreater(aField.Key, aMaxValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("seqefld", aDataReader, $"Field 'seqefld.{aField.Value}' value '{aValue}' is greater than the allowed maximum value '{aMaxValue}' that should be stored in the database field", "id", "Unique ID", writeHeader);
                                                        writeHeader = false;
                                                    }
                                                }
                                            }

                                            break;
                                        // ---------------------------------------------------------------------------------------------
                                    }
                                }
                            }
                        }

                        // The scan reader is closed before the duplicate query opens its own
                        // reader.
                        aDataReader.Close();
                        aDataReader = null;
                    }

                    // Logged even when the reader was null or the scan was cancelled.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.seqefld,Summary,Invalid values");
                }

                // Check for duplicates
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForDataValueIsDuplicated))
                {
                    // Start and end times are logged whenever the duplicate rule is on, even when
                    // cancellation, a pre-migration run or a missing id column skips the query
                    // itself.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.seqefld,Summary,Duplicates");
                    if ((!(HealthCheckerFeedback.Result.ProcessCancelled)) && (!IsPreMigrationHealthCheck) && (fields.Contains("id")))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Returns one row per id value that occurs more than once. For example, an
                        // id stored on three records yields a single row and a single error.
                        var SQLCommand = "SELECT id, count(*) FROM seqefld GROUP BY id HAVING count(*) > 1";
                        var aDataReader = Database.GetDataReader(SQLCommand, "seqefld");
                        if (aDataReader != null)
                        {
                            var cnt = 0;
                            // This loop does not check the cancellation flag, so it reads every
                            // duplicate group once the query has started.
                            while (aDataReader.Read())
                            {
                                // The header is requested whenever cnt is 0. Because cnt resets at
                                // 100,000, the header is written again at the 100,001st duplicate
                                // group.
                                HealthCheckerFeedback.LogTableError("seqefld", aDataReader, "Duplicate values '" + aDataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", (cnt == 0));
                                cnt++;
                                if (cnt == 100000) cnt = 0;
                            }
                            // Closed here, within the branch that obtained it.
                            aDataReader.Close();
                            aDataReader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.seqefld,Summary,Duplicates");
                }
            }
            // Reached on every path, including a missing table, closing the phase opened at the
            // top.
            HealthCheckerFeedback.LogPhaseEnd();
        }

        #endregion
    }
}
