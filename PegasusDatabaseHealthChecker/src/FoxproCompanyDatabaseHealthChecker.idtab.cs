using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Data;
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
        #region "Variables & Properties"


        
        #endregion

        #region "Subroutine Methods"

        /// <summary>
        /// Validates the idtab table: blank identifier fields, dates that are too old, empty
        /// required fields, out-of-range numbers and duplicate ids. Each check runs only when its
        /// rule is enabled and its column exists, so a table missing some columns is still checked
        /// on the rest. If the table is absent, only the phase start and end are logged.
        /// </summary>
        private void ValidateTable_idtab()
        {
            HealthCheckerFeedback.LogPhaseStart("Table idtab", "idtab", "ID table");

            if (Database.DoesTableExist("idtab"))
            {
                var fieldNames = Database.GetAllFieldNames("idtab", "");

                var fullBlankCheckFieldNames = new List<string>();

                if (DoCheckRule(HealthCheckerRuleTypes.CheckEmptiness) && fieldNames.Contains("id"))
                    fullBlankCheckFieldNames.Add("id");

                if (DoCheckRule(HealthCheckerRuleTypes.CheckEmptiness) && fieldNames.Contains("id_uniqueid"))
                    fullBlankCheckFieldNames.Add("id_uniqueid");

                if (DoCheckRule(HealthCheckerRuleTypes.CheckEmptiness) && fieldNames.Contains("id_numericid"))
                    fullBlankCheckFieldNames.Add("id_numericid");

                if (DoCheckRule(HealthCheckerRuleTypes.CheckEmptiness) && fieldNames.Contains("id_max_number"))
                    fullBlankCheckFieldNames.Add("id_max_number");

                if (DoCheckRule(HealthCheckerRuleTypes.CheckEmptiness) && fieldNames.Contains("id_max_num_width"))
                    fullBlankCheckFieldNames.Add("id_max_num_width");

                var dateFieldsToCheck = new List<KeyValuePair<int, string>>();

                if (DoCheckRule(HealthCheckerRuleTypes.CheckDateValidity) && fieldNames.Contains("datecreated"))
                    dateFieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));

                if (DoCheckRule(HealthCheckerRuleTypes.CheckDateValidity) && fieldNames.Contains("datemodified"))
                    dateFieldsToCheck.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));

                var pickListFieldIndices = new List<KeyValuePair<int, string>>();

                if (fieldNames.Contains("id"))
                    pickListFieldIndices.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));

                if (fieldNames.Contains("datecreated"))
                    pickListFieldIndices.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));

                if (fieldNames.Contains("datemodified"))
                    pickListFieldIndices.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));

                if (fieldNames.Contains("state"))
                    pickListFieldIndices.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));

                if (fieldNames.Contains("id_uniqueid"))
                    pickListFieldIndices.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id_uniqueid") + 1, "id_uniqueid"));

                if (fieldNames.Contains("id_numericid"))
                    pickListFieldIndices.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id_numericid") + 1, "id_numericid"));

                if (fieldNames.Contains("id_max_number"))
                    pickListFieldIndices.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id_max_number") + 1, "id_max_number"));

                if (fieldNames.Contains("id_max_num_width"))
                    pickListFieldIndices.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id_max_num_width") + 1, "id_max_num_width"));

                // The full-table scan is skipped when no column qualified for any check. This
                // avoids reading every row for nothing.
                if (fullBlankCheckFieldNames.Count > 0 || dateFieldsToCheck.Count > 0
                    || pickListFieldIndices.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    HealthCheckerFeedback.LogStartTime("DHC.Table.idtab,Summary,Invalid values");

                    // RecNo() is put ahead of the table's own columns, so each table column sits
                    // one ordinal to the right of its index in fieldNames. This is why every
                    // ordinal stored in dateFieldsToCheck and pickListFieldIndices has 1 added.
                    // Changing or removing the recno column would shift all of those reads onto
                    // the wrong field.
                    var subRoutineDetailReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM idtab", "idtab", "");

                    if (subRoutineDetailReader != null)
                    {
                        var loopIndex = 0;

                        var rowIsOkay = true;

                        var batchCounter = 0;

                        var columnValue = string.Empty;

                        // Cancellation is checked before each row, so a cancelled run stops
                        // mid-table. The reader is still closed, and the end time is still logged.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && subRoutineDetailReader.Read())
                        {
                            var columnsWithErrors = new List<string>();

                            foreach (var fieldName in fullBlankCheckFieldNames)
                            {
                                try
                                {
                                    // The value read here is not tested itself. The read is done
                                    // so that a field the provider cannot convert is caught and
                                    // reported, instead of failing later in the typed checks.
                                    columnValue = subRoutineDetailReader[fieldName].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // The provider reports a decimal too large for its column
                                    // through this message text, so the prefix is matched to give
                                    // a plainer explanation. Any other InvalidOperationException
                                    // falls through to the generic wording.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("idtab", subRoutineDetailReader, $"Cannot read value from 'idtab.{fieldName}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", rowIsOkay);
                                    else
                                        HealthCheckerFeedback.LogTableError("idtab", subRoutineDetailReader, $"Cannot read value from 'idtab.{fieldName}'. Reason: {ex.Message}.", "id", "Id", rowIsOkay);

                                    // Recording the failed column makes the pick-list pass below
                                    // skip it. Otherwise GetDecimalSafe or GetDateTime would try
                                    // to read the same unreadable value again.
                                    columnsWithErrors.Add(fieldName);

                                    rowIsOkay = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("idtab", subRoutineDetailReader, $"Cannot read value from 'idtab.{fieldName}'. Reason: {ex.Message}.", "id", "Id", rowIsOkay);

                                    rowIsOkay = false;
                                }

                                // loopIndex counts field reads in the blank check, not rows. A
                                // progress batch message is therefore logged after every 100000
                                // such reads.
                                loopIndex++;

                                if (loopIndex == 100000)
                                {
                                    batchCounter++;
                                    HealthCheckerFeedback.LogPhaseMessage(
                                        $"Checking for invalid values batch {batchCounter}");
                                    loopIndex = 0;
                                }
                            }

                            foreach (var fieldIndex in dateFieldsToCheck)
                            {
                                if (subRoutineDetailReader.IsDBNull(fieldIndex.Key))
                                    continue;

                                // Null dates are skipped here; whether they are empty is checked
                                // separately in the pick-list pass. A year before 1753 is an
                                // error, because 1753 is the earliest year the SQL Server datetime
                                // type can hold. Years from 1753 to 1898 are only a warning. For
                                // example, 1600 is an error, 1850 is a warning and 1899 passes.
                                if (subRoutineDetailReader.GetDateTime(fieldIndex.Key).Year < 1899)
                                {
                                    var incorrectDate = subRoutineDetailReader.GetDateTime(fieldIndex.Key);

                                    if (incorrectDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("idtab", subRoutineDetailReader, $"Invalid date '{incorrectDate.ToString("dd/MM/yyyy")}' in field '{fieldIndex.Value}'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("idtab", subRoutineDetailReader, $"Suspect date '{incorrectDate.ToString("dd/MM/yyyy")}' in field '{fieldIndex.Value}'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // A state of "2" marks the row as search or temporary. For such rows
                            // the empty-field findings below are logged as warnings rather than
                            // errors. The check is false whenever the table has no state column.
                            bool isSearchOrTemporary = fieldNames.Contains("state") && subRoutineDetailReader["state"].ToString() == "2";

                            foreach (var pickListItem in pickListFieldIndices)
                            {
                                // Columns whose raw read already failed in the blank check are
                                // skipped here, so one bad value is reported only once.
                                if (columnsWithErrors.Contains(pickListItem.Value))
                                    continue;

                                switch (pickListItem.Value)
                                {
                                    case "id":
                                        if (DoCheckRule(HealthCheckerRuleTypes.SkipIfPreMigration))
                                        {
                                            // A null id is always flagged. A zero id is flagged
                                            // only outside a pre-migration check, so zero is
                                            // accepted before migration.
                                            if (subRoutineDetailReader.IsDBNull(pickListItem.Key) || (subRoutineDetailReader.GetDecimalSafe(pickListItem.Key) == 0 && !IsPreMigrationHealthCheck))
                                            {
                                                if (isSearchOrTemporary)
                                                    HealthCheckerFeedback.LogTableWarning("idtab", subRoutineDetailReader, "Field 'idtab.id' value is empty but should have a value", "id", "Id", rowIsOkay);
                                                else 
                                                    HealthCheckerFeedback.LogTableError("idtab", subRoutineDetailReader, "Field 'idtab.id' value is empty but should have a value", "id", "Id", rowIsOkay);

                                                rowIsOkay = false;
                                            }
                                        }

                                        break;
                                    case "datecreated":
                                        if (DoCheckRule(HealthCheckerRuleTypes.SkipIfPreMigration))
                                        {
                                            // A date counts as empty when it is null or equal to
                                            // VariantBlankDate, the value treated as the blank
                                            // date in this table.
                                            if (subRoutineDetailReader.IsDBNull(pickListItem.Key) || subRoutineDetailReader.GetDateTime(pickListItem.Key) == VariantBlankDate)
                                            {
                                                if (isSearchOrTemporary)
                                                    HealthCheckerFeedback.LogTableWarning("idtab", subRoutineDetailReader, "Field 'idtab.datecreated' value is empty but should have a value", "id", "Id", rowIsOkay);
                                                else
                                                    HealthCheckerFeedback.LogTableError("idtab", subRoutineDetailReader, "Field 'idtab.datecreated' value is empty but should have a value", "id", "Id", rowIsOkay);

                                                rowIsOkay = false;
                                            }
                                        }

                                        break;
                                    case "datemodified":
                                        if (DoCheckRule(HealthCheckerRuleTypes.SkipIfPreMigration))
                                        {
                                            if (subRoutineDetailReader.IsDBNull(pickListItem.Key) || subRoutineDetailReader.GetDateTime(pickListItem.Key) == VariantBlankDate)
                                            {
                                                if (isSearchOrTemporary)
                                                    HealthCheckerFeedback.LogTableWarning("idtab", subRoutineDetailReader, "Field 'idtab.datemodified' value is empty but should have a value", "id", "Id", rowIsOkay);
                                                else
                                                    HealthCheckerFeedback.LogTableError("idtab", subRoutineDetailReader, "Field 'idtab.datemodified' value is empty but should have a value", "id", "Id", rowIsOkay);

                                                rowIsOkay = false;
                                            }
                                        }

                                        break;
                                    case "state":
                                        if (DoCheckRule(HealthCheckerRuleTypes.SkipIfPreMigration))
                                        {
                                            // A state of 0 is treated the same as a missing state.
                                            if (subRoutineDetailReader.IsDBNull(pickListItem.Key) || subRoutineDetailReader.GetInt16Safe(pickListItem.Key) == 0)
                                            {
                                                if (isSearchOrTemporary)
                                                    HealthCheckerFeedback.LogTableWarning("idtab", subRoutineDetailReader, "Field 'idtab.state' value is empty but should have a value", "id", "Id", rowIsOkay);
                                                else
                                                    HealthCheckerFeedback.LogTableError("idtab", subRoutineDetailReader, "Field 'idtab.state' value is empty but should have a value", "id", "Id", rowIsOkay);

                                                rowIsOkay = false;
                                            }
                                        }

                                        break;
                                    case "id_uniqueid":
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNegativeOverflow))
                                        {
                                            if (!subRoutineDetailReader.IsDBNull(pickListItem.Key))
                                            {
                                                var fieldValue = subRoutineDetailReader.GetDecimalSafe(pickListItem.Key);

                                                var negativeIntegerOverflow = -999999999m;

                                                // Zero is exempt from the range test. The allowed
                                                // range for this decimal column runs from -999999999
                                                // to 9999999999. The lower bound has one digit fewer
                                                // than the upper, so -1000000000 fails while
                                                // 9999999999 passes.
                                                if (fieldValue != 0 && subRoutineDetailReader.FieldValueIsLess(pickListItem.Key, negativeIntegerOverflow))
                                                {
                                                    HealthCheckerFeedback.LogTableError("idtab", subRoutineDetailReader, $"Field 'idtab.id_uniqueid' value '{fieldValue}' is less than the allowed minimum value '{negativeIntegerOverflow}' that should be stored in the database field", "id", "Id", rowIsOkay);

                                                    rowIsOkay = false;
                                                }
                                            }
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckPositiveOverflow))
                                        {
                                            if (!subRoutineDetailReader.IsDBNull(pickListItem.Key))
                                            {
                                                var fieldValue = subRoutineDetailReader.GetDecimalSafe(pickListItem.Key);

                                                var positiveIntegerOverflow = 9999999999m;

                                                // The comparison is made by FieldValueIsGreater on
                                                // the reader rather than on fieldValue. fieldValue
                                                // is used only in the message text.
                                                if (fieldValue != 0 && subRoutineDetailReader.FieldValueIsGreater(pickListItem.Key, positiveIntegerOverflow))
                                                {
                                                    HealthCheckerFeedback.LogTableError("idtab", subRoutineDetailReader, $"Field 'idtab.id_uniqueid' value '{fieldValue}' is greater than the allowed maximum value '{positiveIntegerOverflow}' that should be stored in the database field", "id", "Id", rowIsOkay);

                                                    rowIsOkay = false;
                                                }
                                            }
                                        }

                                        break;

                                    case "id_numericid":
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNegativeOverflow))
                                        {
                                            if (!subRoutineDetailReader.IsDBNull(pickListItem.Key))
                                            {
                                                var fieldValue = subRoutineDetailReader.GetDecimalSafe(pickListItem.Key);

                                                var negativeIntegerOverflow = -999999999m;

                                                if (fieldValue != 0 && subRoutineDetailReader.FieldValueIsLess(pickListItem.Key, negativeIntegerOverflow))
                                                {
                                                    HealthCheckerFeedback.LogTableError("idtab", subRoutineDetailReader, $"Field 'idtab.id_numericid' value '{fieldValue}' is less than the allowed minimum value '{negativeIntegerOverflow}' that should be stored in the database field", "id", "Id", rowIsOkay);

                                                    rowIsOkay = false;
                                                }
                                            }
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckPositiveOverflow))
                                        {
                                            if (!subRoutineDetailReader.IsDBNull(pickListItem.Key))
                                            {
                                                var fieldValue = subRoutineDetailReader.GetDecimalSafe(pickListItem.Key);

                                                var positiveIntegerOverflow = 9999999999m;

                                                if (fieldValue != 0 && subRoutineDetailReader.FieldValueIsGreater(pickListItem.Key, positiveIntegerOverflow))
                                                {
                                                    HealthCheckerFeedback.LogTableError("idtab", subRoutineDetailReader, $"Field 'idtab.id_numericid' value '{fieldValue}' is greater than the allowed maximum value '{positiveIntegerOverflow}' that should be stored in the database field", "id", "Id", rowIsOkay);

                                                    rowIsOkay = false;
                                                }
                                            }
                                        }

                                        break;

                                    case "id_max_number":
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNegativeOverflow))
                                        {
                                            if (!subRoutineDetailReader.IsDBNull(pickListItem.Key))
                                            {
                                                var fieldValue = subRoutineDetailReader.GetDecimalSafe(pickListItem.Key);

                                                var negativeIntegerOverflow = -999999999m;

                                                if (fieldValue != 0 && subRoutineDetailReader.FieldValueIsLess(pickListItem.Key, negativeIntegerOverflow))
                                                {
                                                    HealthCheckerFeedback.LogTableError("idtab", subRoutineDetailReader, $"Field 'idtab.id_max_number' value '{fieldValue}' is less than the allowed minimum value '{negativeIntegerOverflow}' that should be stored in the database field", "id", "Id", rowIsOkay);

                                                    rowIsOkay = false;
                                                }
                                            }
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckPositiveOverflow))
                                        {
                                            if (!subRoutineDetailReader.IsDBNull(pickListItem.Key))
                                            {
                                                var fieldValue = subRoutineDetailReader.GetDecimalSafe(pickListItem.Key);

                                                var positiveIntegerOverflow = 9999999999m;

                                                if (fieldValue != 0 && subRoutineDetailReader.FieldValueIsGreater(pickListItem.Key, positiveIntegerOverflow))
                                                {
                                                    HealthCheckerFeedback.LogTableError("idtab", subRoutineDetailReader, $"Field 'idtab.id_max_number' value '{fieldValue}' is greater than the allowed maximum value '{positiveIntegerOverflow}' that should be stored in the database field", "id", "Id", rowIsOkay);

                                                    rowIsOkay = false;
                                                }
                                            }
                                        }

                                        break;

                                    case "id_max_num_width":
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckNegativeOverflow))
                                        {
                                            if (!subRoutineDetailReader.IsDBNull(pickListItem.Key))
                                            {
                                                var fieldValue = subRoutineDetailReader.GetDecimalSafe(pickListItem.Key);

                                                //Since this column is int we want to use sensible values instead of the realistic
                                                //integer overflow values that are realistic for other columns that are decimal(10,0).
                                                var negativeIntegerOverflow = -9m; 

                                                if (fieldValue != 0 && subRoutineDetailReader.FieldValueIsLess(pickListItem.Key, negativeIntegerOverflow))
                                                {
                                                    HealthCheckerFeedback.LogTableError("idtab", subRoutineDetailReader, $"Field 'idtab.id_max_num_width' value '{fieldValue}' is less than the allowed minimum value '{negativeIntegerOverflow}' that should be stored in the database field", "id", "Id", rowIsOkay);

                                                    rowIsOkay = false;
                                                }
                                            }
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckPositiveOverflow))
                                        {
                                            if (!subRoutineDetailReader.IsDBNull(pickListItem.Key))
                                            {
                                                var fieldValue = subRoutineDetailReader.GetDecimalSafe(pickListItem.Key);

                                                //Since this column is int we want to use sensible values instead of the realistic
                                                //integer overflow values that are realistic for other columns that are decimal(10,0).
                                                var positiveIntegerOverflow = 99m;

                                                if (fieldValue != 0 && subRoutineDetailReader.FieldValueIsGreater(pickListItem.Key, positiveIntegerOverflow))
                                                {
                                                    HealthCheckerFeedback.LogTableError("idtab", subRoutineDetailReader, $"Field 'idtab.id_max_num_width' value '{fieldValue}' is greater than the allowed maximum value '{positiveIntegerOverflow}' that should be stored in the database field", "id", "Id", rowIsOkay);

                                                    rowIsOkay = false;
                                                }
                                            }
                                        }

                                        break;
                                }
                            }
                        }

                        // The reader is closed before the duplicate query opens a second reader on
                        // the same table.
                        subRoutineDetailReader.Close();
                        subRoutineDetailReader = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.idtab,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.CheckDuplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.idtab,Summary,Duplicates");

                    // Duplicate ids are not looked for during a pre-migration check, or after the
                    // run has been cancelled. The start and end times are still logged either way.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Grouping by id and keeping groups with count above 1 returns one row per
                        // duplicated id. It does not return one row per duplicate record.
                        var subRoutineDetailReader = Database.GetDataReader("SELECT id, count(*) FROM idtab GROUP BY id HAVING count(*) > 1", "idtab", "");

                        if (subRoutineDetailReader != null)
                        {
                            var detailRowIndex = 0;

                            while (subRoutineDetailReader.Read())
                            {
                                // The last argument is true only for the first duplicate and then
                                // for the first of each later block of 100000 rows.
                                HealthCheckerFeedback.LogTableError("idtab", subRoutineDetailReader, $"Duplicate values '{subRoutineDetailReader.GetExpression("id")}' found in 'id'. This should be unique.", "id", "Id", detailRowIndex == 0);

                                detailRowIndex++;

                                // The counter is reset at 100000 so that this flag comes back to
                                // true after each full block.
                                if (detailRowIndex == 100000)
                                {
                                    detailRowIndex = 0;
                                }
                            }

                            subRoutineDetailReader.Close();
                            subRoutineDetailReader = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.idtab,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }

        #endregion
    }
}
