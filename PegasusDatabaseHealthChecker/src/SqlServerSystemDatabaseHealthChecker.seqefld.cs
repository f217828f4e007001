/*
 * Checks the rows of the seqefld table in a SQL Server system database and reports problems
 * through HealthCheckerFeedback, as one logged phase. It first builds lists of the columns that
 * actually exist, each gated by rule switches from DoCheckRule. It then scans every row once with
 * a single reader to find unreadable values, very old dates, empty mandatory values and ef_fldno
 * values outside -99..999. A second grouped query reports duplicate id values. Whether and how
 * each entry is logged depends on the isFirstEntryForTable flag, on IsPreMigrationHealthCheck and
 * on the row's state value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Data;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using System.Data.SqlClient;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerSystemDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// LogPhaseStart here and LogPhaseEnd at the end run whether or not the table exists, so
        /// every call logs a complete phase.
        /// </summary>
        private void ValidateTable_seqefld()
        {
            HealthCheckerFeedback.LogPhaseStart("Table seqefld", "seqefld", "Report email fields");

            // When the table is absent, every check is skipped and only the phase start and end
            // are logged.
            if (Database.DoesTableExist("seqefld"))
            {
                // get all the fields in the table
                var allFieldNames = Database.GetAllFieldNames("seqefld");
                // Despite its name, this list feeds the type-mismatch read test rather than the
                // mandatory-value checks. It stays empty unless the TypeMismatch rule is on, and
                // then holds id and ef_fldno only if those columns exist.
                var mandatoryValuesFieldList = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.TypeMismatch))
                {
                    if (allFieldNames.Contains("id")) mandatoryValuesFieldList.Add("id");
                    if (allFieldNames.Contains("ef_fldno")) mandatoryValuesFieldList.Add("ef_fldno");
                }

                // Each pair is the column's position in allFieldNames, used as the reader ordinal,
                // and its name. The scan below uses SELECT *, so the positions only match the
                // reader if GetAllFieldNames lists the columns in the table's column order.
                List<KeyValuePair<int, string>> dateFieldList = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues))
                {
                    if (allFieldNames.Contains("datecreated")) dateFieldList.Add(new KeyValuePair<int, string> (allFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                    if (allFieldNames.Contains("datemodified")) dateFieldList.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datemodified"), "datemodified"));
                }

                // This list is built regardless of rules, because each case in the switch below
                // checks its own rule. Its order sets the order in which problems are logged for a
                // row.
                var fieldList = new List<KeyValuePair<int, string>>();
                if (allFieldNames.Contains("id")) fieldList.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("id"), "id"));
                if (allFieldNames.Contains("datecreated")) fieldList.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (allFieldNames.Contains("datemodified")) fieldList.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (allFieldNames.Contains("state")) fieldList.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("state"), "state"));
                if (allFieldNames.Contains("ef_fldno")) fieldList.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("ef_fldno"), "ef_fldno"));

                // fieldList is non-empty whenever any of the five known columns exists, so in
                // practice the scan runs for almost any seqefld table.
                if (mandatoryValuesFieldList.Count > 0 || dateFieldList.Count > 0 || fieldList.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.seqefld,Summary,Invalid values");

                    var reader = Database.GetDataReader("SELECT * FROM [seqefld]", "seqefld");
                    // A null reader skips the scan, but LogEndTime below still closes the timing
                    // entry that was started.
                    if (reader != null)
                    {
                        // progress counts field reads in the type-mismatch loop, not rows. With
                        // both id and ef_fldno checked there are two reads per row, so a batch
                        // message appears every 50,000 rows. With the TypeMismatch rule off,
                        // progress never moves and no batch messages appear.
                        int progress = 0;
                        bool isFirstEntryForTable = true;
                        int batchCount = 0;
                        string fieldValue = string.Empty;
                        // Cancellation is checked before each row, so a cancel stops the scan at a
                        // row boundary and the reader is still closed below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // This list is rebuilt for every row, so a field that failed to read
                            // is skipped by the later checks for that row only.
                            var typeMismatchFields = new List<string>();
                            foreach (var fieldName in mandatoryValuesFieldList)
                            {
                                try
                                {
                                    // Reading through the indexer and converting the value to text
                                    // forces the provider to convert the stored value, which
                                    // throws if it cannot.
                                    fieldValue = reader[fieldName].ToString();
                                }
                                catch(System.InvalidOperationException e)
                                {
                                    // The provider raises this specific message when a stored
                                    // decimal is too large to read, so it gets a clearer
                                    // explanation than the raw exception text.
                                    if (e.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("seqefld", reader, $"Cannot read value from 'seqefld.{fieldName}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID",  isFirstEntryForTable);
                                    else
                                        HealthCheckerFeedback.LogTableError("seqefld", reader, $"Cannot read value from 'seqefld.{fieldName}'. Reason: {e.Message}.", "id", "Unique ID",  isFirstEntryForTable);
                                    // Only this exception type marks the field as unreadable for
                                    // the rest of the row. The general catch below logs the error
                                    // but does not add the field to this list.
                                    typeMismatchFields.Add(fieldName);
                                    isFirstEntryForTable = false;
                                }
                                catch(Exception e)
                                {
                                    HealthCheckerFeedback.LogTableError("seqefld", reader, $"Cannot read value from 'seqefld.{fieldName}'. Reason: {e.Message}.", "id", "Unique ID",  isFirstEntryForTable);
                                    isFirstEntryForTable = false;
                                }
                                progress++;
                                if (progress == 100000)
                                {
                                    batchCount++;
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {batchCount}");
                                    progress = 0;
                                }
                            }

                            foreach (var dateFieldData in dateFieldList)
                            {
                                // Only dates before 1899 are examined. For example, 1600 becomes
                                // an error because it is before 1753, the lower limit of SQL
                                // Server's datetime type. A year of 1850 becomes a warning, and
                                // 1899 or later logs nothing.
                                if ((!reader.IsDBNull(dateFieldData.Key)) && (reader.GetDateTime(dateFieldData.Key).Year < 1899))
                                {
                                    DateTime dt = reader.GetDateTime(dateFieldData.Key);
                                    if (dt.Year < 1753)
                                    {
                                        // Date entries always pass true as the first-entry flag
                                        // and never clear isFirstEntryForTable.
                                        HealthCheckerFeedback.LogTableError("seqefld", reader, $"Invalid date '{dt.ToString("dd/MM/yyyy")}' in field '{dateFieldData.Value}'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID",  true);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableWarning("seqefld", reader, $"Suspect date '{dt.ToString("dd/MM/yyyy")}' in field '{dateFieldData.Value}'. Very old date encountered.", "id", "Unique ID",  true);
                                    }
                                }
                            }

                            // A row whose state column reads as "2" has its empty-value problems
                            // logged as warnings instead of errors. If there is no state column,
                            // every row is treated as not in design.
                            var isInDesign = allFieldNames.Contains("state") && reader["state"].ToString() == "2";

                            foreach (var fieldData in fieldList)
                            {
                                // Fields that threw InvalidOperationException in the read test
                                // above are not read again here, which avoids a second exception
                                // on the same value.
                                if (!typeMismatchFields.Contains(fieldData.Value))
                                {
                                    switch (fieldData.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValues))
                                            {
                                                // A null id is always reported. A zero id is
                                                // reported only outside a pre-migration check.
                                                if ((reader.IsDBNull(fieldData.Key)) || (reader.GetInt32Safe(fieldData.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    if (isInDesign)
                                                        HealthCheckerFeedback.LogTableWarning("seqefld", reader, "Field 'seqefld.id' value is empty but should have a value", "id", "Unique ID",  isFirstEntryForTable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("seqefld", reader, "Field 'seqefld.id' value is empty but should have a value", "id", "Unique ID",  isFirstEntryForTable);
                                                    // After the first logged entry the flag is cleared,
                                                    // so later entries for the table are logged as
                                                    // follow-ups.
                                                    isFirstEntryForTable = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValues))
                                            {
                                                // A date counts as empty when it is null or equals
                                                // VariantBlankDate.
                                                if ((reader.IsDBNull(fieldData.Key)) || (reader.GetDateTime(fieldData.Key) == VariantBlankDate))
                                                {
                                                    if (isInDesign)
                                                        HealthCheckerFeedback.LogTableWarning("seqefld", reader, "Field 'seqefld.datecreated' value is empty but should have a value", "id", "Unique ID",  isFirstEntryForTable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("seqefld", reader, "Field 'seqefld.datecreated' value is empty but should have a value", "id", "Unique ID",  isFirstEntryForTable);
                                                    isFirstEntryForTable = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValues))
                                            {
                                                if ((reader.IsDBNull(fieldData.Key)) || (reader.GetDateTime(fieldData.Key) == VariantBlankDate))
                                                {
                                                    if (isInDesign)
                                                        HealthCheckerFeedback.LogTableWarning("seqefld", reader, "Field 'seqefld.datemodified' value is empty but should have a value", "id", "Unique ID",  isFirstEntryForTable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("seqefld", reader, "Field 'seqefld.datemodified' value is empty but should have a value", "id", "Unique ID",  isFirstEntryForTable);
                                                    isFirstEntryForTable = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValues))
                                            {
                                                // State is treated as empty when it is null or zero,
                                                // read as a 16-bit value.
                                                if ((reader.IsDBNull(fieldData.Key)) || (reader.GetInt16Safe(fieldData.Key) == 0))
                                                {
                                                    if (isInDesign)
                                                        HealthCheckerFeedback.LogTableWarning("seqefld", reader, "Field 'seqefld.state' value is empty but should have a value", "id", "Unique ID",  isFirstEntryForTable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("seqefld", reader, "Field 'seqefld.state' value is empty but should have a value", "id", "Unique ID",  isFirstEntryForTable);
                                                    isFirstEntryForTable = false;
                                                }
                                            }
                                            break;
                                        case "ef_fldno":
                                            // ef_fldno has no mandatory-value check. It is only
                                            // tested against the range -99 to 999, with each bound
                                            // controlled by its own rule.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MissingMinimumConstraint))
                                            {
                                                if (!reader.IsDBNull(fieldData.Key))
                                                {
                                                    Decimal value = reader.GetDecimalSafe(fieldData.Key);
                                                    var checkValue = new Decimal(-99);
                                                    // A zero value is never range-checked, because the
                                                    // value != 0 test short-circuits. The comparison
                                                    // itself is made by FieldValueIsLess on the reader,
                                                    // and the decimal is used only in the message. For
                                                    // example, -150 is reported and 0 is not.
                                                    var missingMinimumValue = (value != 0) && reader.FieldValueIsLess(fieldData.Key, checkValue);
                                                    if (missingMinimumValue)
                                                    {
                                                        HealthCheckerFeedback.LogTableError("seqefld", reader, $"Field 'seqefld.ef_fldno' value '{value}' is less than the allowed minimum value '-99' that should be stored in the database field", "id", "Unique ID",  isFirstEntryForTable);
                                                        isFirstEntryForTable = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.MissingMaximumConstraint))
                                            {
                                                if (!reader.IsDBNull(fieldData.Key))
                                                {
                                                    Decimal value = reader.GetDecimalSafe(fieldData.Key);
                                                    var checkValue = new Decimal(999);
                                                    // For example, 1200 is reported as above the
                                                    // maximum, while 999 and 0 are not.
                                                    var missingMaximumValue = (value != 0) && reader.FieldValueIsGreater(fieldData.Key, checkValue);
                                                    if (missingMaximumValue)
                                                    {
                                                        HealthCheckerFeedback.LogTableError("seqefld", reader, $"Field 'seqefld.ef_fldno' value '{value}' is greater than the allowed maximum value '999' that should be stored in the database field", "id", "Unique ID",  isFirstEntryForTable);
                                                        isFirstEntryForTable = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // The scan reader is closed before the duplicates query opens another
                        // reader on the same database.
                        reader.Close();
                        reader = null;
                    }
                    // The end time is logged even when the reader was null or the scan was
                    // cancelled, so it always pairs with the start time above.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.seqefld,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    // The duplicates timing entry is logged even when the inner checks skip the
                    // query.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.seqefld,Summary,Duplicates");
                    // The query is skipped when the run is cancelled, during a pre-migration
                    // check, or when there is no id column.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && allFieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Each returned row is one id value that occurs more than once, so each
                        // duplicated id is reported once, not once per copy.
                        var reader = Database.GetDataReader("SELECT [id], count(*) FROM [seqefld] GROUP BY [id] HAVING count(*) > 1", "seqefld");
                        if (reader != null)
                        {
                            int progress = 0;
                            // Unlike the scan above, this loop does not check for cancellation.
                            while (reader.Read())
                            {
                                // The first-entry flag is true for the first duplicate and again
                                // each time progress resets. For example, it is true for the 1st
                                // and the 100,001st duplicate id.
                                HealthCheckerFeedback.LogTableError("seqefld", reader, $"Duplicate values '{reader.GetExpression("id")}' found in 'id'. This should be unique.", "id", "Unique ID",  (progress == 0));
                                progress++;
                                if (progress == 100000)
                                    progress = 0;
                            }
                            reader.Close();
                            reader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.seqefld,Summary,Duplicates");
                }
            }

            // This closes the phase opened at the start of the method on every path, including
            // when the table is missing.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
