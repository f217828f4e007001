/*
 * Checks the ldefa table of a company database for bad data and reports what it finds through
 * HealthCheckerFeedback. If the table exists, it reads its column names and builds three lists:
 * decimal columns to test for readability, date columns to test for very old values, and columns
 * that get empty-value or range checks. It then streams every row once through a reader whose
 * first column is RecNo(), so a column's reader ordinal is its index in the name list plus one.
 * After that scan, a grouped query reports repeated id values, unless the run was cancelled or is
 * a pre-migration check.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;

using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;

using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.Constants;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {


         private void ValidateTable_ldefa()
        {
            // Opens the phase that the LogPhaseEnd call at the end closes; both calls run even
            // when the table is missing.
            HealthCheckerFeedback.LogPhaseStart("Table ldefa", "ldefa", "EDI Field Defaults");

            // When the table is absent, nothing is checked and only the phase start and end are
            // logged.
            if (Database.DoesTableExist("ldefa"))
            {
                // The order of these names is taken to match the column order of "SELECT *", and
                // every ordinal computed below depends on that.
                string[] fieldNames = Database.GetAllFieldNames("ldefa");
                // Holds the columns read through the reader indexer inside a try block, so a value
                // the provider cannot convert is logged for that row and field instead of stopping
                // the whole scan. Columns are added only when the DataValue rule is on.
                List<string> decimalFields = new List<string>();
                 
                if (DoCheckRule(HealthCheckerRuleTypes.DataValue) && fieldNames.Contains("id"))
                    decimalFields.Add("id");
 
                if (DoCheckRule(HealthCheckerRuleTypes.DataValue) && fieldNames.Contains("lf_level"))
                    decimalFields.Add("lf_level");
 
                if (DoCheckRule(HealthCheckerRuleTypes.DataValue) && fieldNames.Contains("lf_falias"))
                    decimalFields.Add("lf_falias");
 
                // Each entry pairs a reader ordinal with a column name. The +1 skips the recno
                // column that the query puts at ordinal 0; for example, a datecreated column at
                // index 3 of fieldNames is read at ordinal 4.
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();

                if (DoCheckRule(HealthCheckerRuleTypes.InvalidData) && fieldNames.Contains("datecreated"))
                    dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));

                if (DoCheckRule(HealthCheckerRuleTypes.InvalidData) && fieldNames.Contains("datemodified"))
                    dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));

                if (DoCheckRule(HealthCheckerRuleTypes.InvalidData) && fieldNames.Contains("sq_crdate"))
                    dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));

                if (DoCheckRule(HealthCheckerRuleTypes.InvalidData) && fieldNames.Contains("sq_amdate"))
                    dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));
 
                // Columns are added here whenever they exist, whatever rules are enabled, because
                // each case in the per-row switch checks its own rule.
                List<KeyValuePair<int, string>> fieldsToCount = new List<KeyValuePair<int, string>>();

                if (fieldNames.Contains("id"))
                    fieldsToCount.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));

                if (fieldNames.Contains("datecreated"))
                    fieldsToCount.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));

                if (fieldNames.Contains("datemodified"))
                    fieldsToCount.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));

                if (fieldNames.Contains("state"))
                    fieldsToCount.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));

                if (fieldNames.Contains("lf_level"))
                    fieldsToCount.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("lf_level") + 1, "lf_level"));

                if (fieldNames.Contains("lf_falias"))
                    fieldsToCount.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("lf_falias") + 1, "lf_falias"));

                // Because fieldsToCount takes every listed column that exists, the row scan runs
                // whenever any of these six columns is present, even if every rule is off.
                if (decimalFields.Count > 0 || dateFields.Count > 0 || fieldsToCount.Count > 0)
                {
                    /* INVALID DATA */
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // LogStartTime is paired with LogEndTime under the same key after the scan,
                    // and the end time is logged even when the reader is null.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ldefa,Summary,Invalid values");

                    // The RecNo() column comes first in the select list, which shifts every table
                    // column's ordinal up by one; the ordinals in dateFields and fieldsToCount
                    // rely on this shift.
                    OleDbDataReader dataReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM ldefa", "ldefa");
                    if (dataReader != null)
                    {
                        // batchId counts decimal-field reads, not rows. A progress message is
                        // logged every 100000 reads, so with three decimal fields it appears about
                        // every 33,334 rows.
                        int batchId = 0, batchCount = 0;
                        // isFirst is shared by every row and field in this scan; it starts true
                        // and becomes false after the first problem logged with it.
                        bool isFirst = true;
                        string expression = string.Empty;

                        // Cancellation is checked before each row, so a cancelled run stops
                        // partway through the table and then goes on to close the reader.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dataReader.Read())
                        {
                            // This list is rebuilt for each row. It names the fields whose read
                            // threw InvalidOperationException, so the checks below skip them
                            // rather than read the same bad value again.
                            List<string> listOfInvalidFieldNames = new List<string>();

                            foreach (string decimalFieldName in decimalFields)
                            {
                                try
                                {
                                    // Reading through the indexer forces the provider to convert
                                    // the stored value; the string itself is only needed for that
                                    // read to happen.
                                    expression = dataReader[decimalFieldName].ToString();
                                }
                                catch (System.InvalidOperationException ioEx)
                                {
                                    // This message prefix selects the explanation that the stored
                                    // value is too large for the field; any other
                                    // InvalidOperationException is logged with its own message.
                                    if (ioEx.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("ldefa", dataReader, "Cannot read value from 'ldefa." + decimalFieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", isFirst);
                                    else
                                        HealthCheckerFeedback.LogTableError("ldefa", dataReader, "Cannot read value from 'ldefa." + decimalFieldName + "'. Reason: " + ioEx.Message + ".", "id", "Id", isFirst);

                                    // Only this exception type marks the field as unreadable for
                                    // the rest of the row.
                                    listOfInvalidFieldNames.Add(decimalFieldName);
                                    isFirst = false;
                                }
                                catch (System.Exception ex)
                                {
                                    // Other exceptions are logged, but the field is not added to
                                    // the invalid list, so the later checks still run on it.
                                    HealthCheckerFeedback.LogTableError("ldefa", dataReader, "Cannot read value from 'ldefa." + decimalFieldName + "'. Reason: " + ex.Message + ".", "id", "Id", isFirst);
                                    isFirst = false;
                                }

                                // The counter advances once per decimal field per row, whether the
                                // read succeeded or not.
                                batchId++;
                                if (batchId == 100000)
                                {
                                    batchCount++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCount));
                                    batchId = 0;
                                }
                            }

                            foreach (KeyValuePair<int, string> dateFieldName in dateFields)
                            {
                                // Only non-null dates before 1899 go on to classification. For
                                // example, a year of 1700 is an error, 1850 is a warning, and 1899
                                // or later is not reported.
                                if (!dataReader.IsDBNull(dateFieldName.Key) && dataReader.GetDateTime(dateFieldName.Key).Year < 1899)
                                {
                                    DateTime date = dataReader.GetDateTime(dateFieldName.Key);
                                    // These date messages always pass true as their last argument
                                    // and leave isFirst unchanged.
                                    if (date.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("ldefa", dataReader, "Invalid date '" + date.ToString("dd/MM/yyyy") + "' in field '" + dateFieldName.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("ldefa", dataReader, "Suspect date '" + date.ToString("dd/MM/yyyy") + "' in field '" + dateFieldName.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }
                            
                            // A state value whose text is "2" marks the row as deleted;
                            // empty-value findings on such rows are logged as warnings instead of
                            // errors.
                            bool isDeletedRow = fieldNames.Contains("state") && dataReader["state"].ToString() == "2";

                            foreach (var fieldToCount in fieldsToCount)
                            {
                                // Fields whose earlier read failed are left out, because reading
                                // them again would throw the same exception.
                                if (!listOfInvalidFieldNames.Contains(fieldToCount.Value))
                                {
                                    switch (fieldToCount.Value)
                                    {
                                        // The id counts as empty when it is null, or when it is
                                        // zero and this is not a pre-migration check; during a
                                        // pre-migration check a zero id passes.
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyData))
                                            {
                                                bool fieldIsEmpty = false;
                                                if (!dataReader.IsDBNull(fieldToCount.Key))
                                                    fieldIsEmpty = dataReader.GetDecimalSafe(fieldToCount.Key) == 0 && !IsPreMigrationHealthCheck;
                                                else
                                                    fieldIsEmpty = true;

                                                if (fieldIsEmpty)
                                                {
                                                    if (isDeletedRow)
                                                        HealthCheckerFeedback.LogTableWarning("ldefa", dataReader, "Field 'ldefa.id' value is empty but should have a value", "id", "Id", isFirst);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ldefa", dataReader, "Field 'ldefa.id' value is empty but should have a value", "id", "Id", isFirst);

                                                    isFirst = false;
                                                }
                                            }
                                            break;

                                        // A non-null datecreated counts as empty only when it
                                        // equals VariantBlankDate; a null value is always empty.
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyData))
                                            {
                                                bool fieldIsEmpty = false;
                                                if (!dataReader.IsDBNull(fieldToCount.Key))
                                                    fieldIsEmpty = dataReader.GetDateTime(fieldToCount.Key) == VariantBlankDate;
                                                else
                                                    fieldIsEmpty = true;

                                                if (fieldIsEmpty)
                                                {
                                                    if (isDeletedRow)
                                                        HealthCheckerFeedback.LogTableWarning("ldefa", dataReader, "Field 'ldefa.datecreated' value is empty but should have a value", "id", "Id", isFirst);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ldefa", dataReader, "Field 'ldefa.datecreated' value is empty but should have a value", "id", "Id", isFirst);

                                                    isFirst = false;
                                                }
                                            }
                                            break;

                                        // Uses the same emptiness test as datecreated: null, or
                                        // equal to VariantBlankDate.
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyData))
                                            {
                                                bool fieldIsEmpty = false;
                                                if (!dataReader.IsDBNull(fieldToCount.Key))
                                                    fieldIsEmpty = dataReader.GetDateTime(fieldToCount.Key) == VariantBlankDate;
                                                else
                                                    fieldIsEmpty = true;

                                                if (fieldIsEmpty)
                                                {
                                                    if (isDeletedRow)
                                                        HealthCheckerFeedback.LogTableWarning("ldefa", dataReader, "Field 'ldefa.datemodified' value is empty but should have a value", "id", "Id", isFirst);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ldefa", dataReader, "Field 'ldefa.datemodified' value is empty but should have a value", "id", "Id", isFirst);

                                                    isFirst = false;
                                                }
                                            }
                                            break;

                                        // The state counts as empty when it is null or when
                                        // GetInt16Safe returns zero.
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyData))
                                            {
                                                bool fieldIsEmpty = false;
                                                if (!dataReader.IsDBNull(fieldToCount.Key))
                                                    fieldIsEmpty = dataReader.GetInt16Safe(fieldToCount.Key) == 0;
                                                else
                                                    fieldIsEmpty = true;

                                                if (fieldIsEmpty)
                                                {
                                                    if (isDeletedRow)
                                                        HealthCheckerFeedback.LogTableWarning("ldefa", dataReader, "Field 'ldefa.state' value is empty but should have a value", "id", "Id", isFirst);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ldefa", dataReader, "Field 'ldefa.state' value is empty but should have a value", "id", "Id", isFirst);

                                                    isFirst = false;
                                                }
                                            }
                                            break;

                                        // lf_level must lie between 0 and 9, and each bound is
                                        // controlled by its own rule. The expressionValue != 0
                                        // guard means zero is never reported; for example, -1
                                        // breaks the minimum, 12 breaks the maximum, and 5 passes.
                                        case "lf_level":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueLessoperaInt32Max))
                                            {
                                                if (!dataReader.IsDBNull(fieldToCount.Key))
                                                {
                                                    decimal expressionValue = dataReader.GetDecimalSafe(fieldToCount.Key);
                                                    decimal minimumValue = Decimal.Zero;
                                                    // FieldValueIsLess compares the value at this
                                                    // ordinal with zero, while expressionValue is used
                                                    // only in the message and the non-zero guard.
                                                    if (expressionValue != 0 && dataReader.FieldValueIsLess<decimal>(fieldToCount.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ldefa", dataReader, string.Format("Field 'ldefa.lf_level' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", expressionValue), "id", "Id", isFirst);
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            // Null values skip the maximum test, just as they skip
                                            // the minimum test above.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueGreateroperaInt16Max))
                                            {
                                                //Check if field value is greater per schema
                                                if (!dataReader.IsDBNull(fieldToCount.Key))
                                                {
                                                    decimal expressionValue = dataReader.GetDecimalSafe(fieldToCount.Key);
                                                    decimal maximumValue = 9;
                                                    if (expressionValue != 0 && dataReader.FieldValueIsGreater<decimal>(fieldToCount.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ldefa", dataReader, string.Format("Field 'ldefa.lf_level' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", expressionValue), "id", "Id", isFirst);
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // lf_falias gets the same 0 to 9 range checks as lf_level,
                                        // with the same rule gates and the same zero exemption.
                                        case "lf_falias":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueLessoperaInt32Max))
                                            {
                                                if (!dataReader.IsDBNull(fieldToCount.Key))
                                                {
                                                    decimal expressionValue = dataReader.GetDecimalSafe(fieldToCount.Key);
                                                    decimal minimumValue = Decimal.Zero;
                                                    if (expressionValue != 0 && dataReader.FieldValueIsLess<decimal>(fieldToCount.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ldefa", dataReader, string.Format("Field 'ldefa.lf_falias' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", expressionValue), "id", "Id", isFirst);
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            // The upper bound of 9 is checked separately so that
                                            // either bound can be switched off on its own.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldValueGreateroperaInt16Max))
                                            {
                                                if (!dataReader.IsDBNull(fieldToCount.Key))
                                                {
                                                    decimal expressionValue = dataReader.GetDecimalSafe(fieldToCount.Key);
                                                    decimal maximumValue = 9;
                                                    if (expressionValue != 0 && dataReader.FieldValueIsGreater<decimal>(fieldToCount.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ldefa", dataReader, string.Format("Field 'ldefa.lf_falias' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", expressionValue), "id", "Id", isFirst);
                                                        isFirst = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                  
                        // The reader is closed after the loop ends, whether the rows ran out or
                        // the run was cancelled.
                        dataReader.Close();
                        dataReader = null;
                    }

                    // Logging the end time here closes the timing opened before the scan, even if
                    // no reader was returned.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.ldefa,Summary,Invalid values");
                }

                // The duplicates section is controlled only by the Duplicates rule; its start and
                // end times are logged even when the inner check is skipped.
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    /* DUPLICATES */
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ldefa,Summary,Duplicates");

                    // Duplicates are skipped after a cancellation, during a pre-migration check,
                    // or when the table has no id column.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // The grouped query returns one row for each id value that occurs more
                        // than once, so each repeated id is reported once, however many copies it
                        // has.
                        OleDbDataReader dataReader = Database.GetDataReader("SELECT id, count(*) FROM ldefa GROUP BY id HAVING count(*) > 1", "ldefa");
                        if (dataReader != null)
                        {
                            int batchCount = 0;
                            // Cancellation is not checked inside this loop; it reads every
                            // duplicate row the query returns.
                            while (dataReader.Read())
                            {
                                // The last argument is true for the first duplicate row and again
                                // each time the counter wraps.
                                HealthCheckerFeedback.LogTableError("ldefa", dataReader, "Duplicate values '" + dataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", batchCount == 0);
                                batchCount++;
                                // The counter resets to zero after every 100000 rows, so the
                                // following row is passed true again.
                                if (batchCount == 100000) batchCount = 0;
                            }

                            dataReader.Close();
                            dataReader = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.ldefa,Summary,Duplicates");
                }
            }

            // The phase is closed for both outcomes, whether or not the table exists.
            HealthCheckerFeedback.LogPhaseEnd();
        }
   }
}
