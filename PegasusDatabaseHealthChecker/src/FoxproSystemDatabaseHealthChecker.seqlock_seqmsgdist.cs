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
    /// <summary>
    /// Validates the FoxPro system tables seqlock and seqmsgdist. Each table gets its own phase and
    /// reports unreadable, blank, very old, unrecognised and duplicate values as errors or
    /// warnings.
    /// </summary>
    internal partial class FoxproSystemDatabaseHealthChecker : CoreHealthChecker
    {

        private void ValidateTable_seqlock()
        {
            // Table object to validate
            HealthCheckerFeedback.LogPhaseStart("Table seqlock", "seqlock", "User locks");

            // Read table (if it exits)
            var tableExists = Database.DoesTableExist("seqlock");
            // If the table is missing, no checks run and the phase is just opened and closed.
            if (tableExists)
            {
                var fieldNames = Database.GetAllFieldNames("seqlock");

                #region 0 - Empty values

                var checkForEmptyFields = new List<string>();
                // The empty-field rule only checks whether id can be read at all. Blank ids are
                // judged in the invalid-value switch.
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyField) && fieldNames.Contains("id"))
                    checkForEmptyFields.Add("id");

                #endregion 0 - Empty values

                #region 1 - Date values

                // Each key is a reader ordinal, not a fieldNames index. If "datecreated" is at
                // index 2 in fieldNames, it is read at ordinal 3 because of the leading recno
                // column.
                var checkForInvalidDateValues = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.DateRange) && fieldNames.Contains("datecreated"))
                    checkForInvalidDateValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));

                if (DoCheckRule(HealthCheckerRuleTypes.DateRange) && fieldNames.Contains("datemodified"))
                    checkForInvalidDateValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));

                #endregion 1 - Date values

                #region 6 - Invalid values

                // This list is filled whenever a field exists, whatever rules are enabled. The
                // InvalidValues and InvalidKey rules are checked per field inside the row loop
                // instead. So the row scan runs whenever any of these fields is present.
                var checkForInvalidValues = new List<KeyValuePair<int, string>>();
                if (fieldNames.Contains("id"))
                    checkForInvalidValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));

                if (fieldNames.Contains("datecreated"))
                    checkForInvalidValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));

                if (fieldNames.Contains("datemodified"))
                    checkForInvalidValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));

                if (fieldNames.Contains("state"))
                    checkForInvalidValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));

                #endregion 6 - Invalid values

                // The full table scan is skipped when there is nothing to check on any row.
                if (checkForEmptyFields.Count > 0 || checkForInvalidDateValues.Count > 0 || checkForInvalidValues.Count > 0)
                {
                    //Start check timed log block
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.seqlock,Summary,Invalid values");

                    // RecNo() is selected ahead of "*", so every table field sits one ordinal to
                    // the right of its index in fieldNames. The "+ 1" on each stored key depends
                    // on this column staying first.
                    var reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM seqlock", "seqlock");
                    if (reader != null)
                    {
                        var counter = 0;
                        // Only the first logged finding asks for row detail. After that,
                        // includeRowDetail stays false for the rest of the scan. The date checks
                        // pass true on every call.
                        var includeRowDetail = true;
                        var counterBlock = 0;
                        var cellValue = string.Empty;
                        // Cancellation is checked before each row is fetched, so a cancelled run
                        // stops between rows and still closes the reader and logs the end time.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            var badValueCheckFields = new List<string>();
                            foreach (var fieldName in checkForEmptyFields)
                            {
                                try
                                {
                                    #region Try 0
                                    cellValue = reader[fieldName].ToString();
                                    #endregion
                                }
                                catch (InvalidOperationException ioEx)
                                {
                                    #region Catch 0
                                    // This provider message is taken to mean that the stored
                                    // number is too big for the field's declared size. Any other
                                    // InvalidOperationException reports the provider's own
                                    // message.
                                    if (ioEx.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("seqlock", reader, "Cannot read value from 'seqlock." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", includeRowDetail);
                                    else
                                        HealthCheckerFeedback.LogTableError("seqlock", reader, "Cannot read value from 'seqlock." + fieldName + "'. Reason: " + ioEx.Message + ".", "id", "Id", includeRowDetail);

                                    // A field whose read fails this way is added to the skip list.
                                    // The invalid-value switch below then does not read it again
                                    // for this row.
                                    badValueCheckFields.Add(fieldName);
                                    includeRowDetail = false;
                                    #endregion
                                }
                                catch(Exception ex)
                                {
                                    #region Catch 1
                                    HealthCheckerFeedback.LogTableError("seqlock", reader, "Cannot read value from 'seqlock." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", includeRowDetail);
                                    includeRowDetail = false;
                                    #endregion
                                }

                                counter++;
                                // The counter advances once per empty-field check, not once per
                                // row. Every 100000 increments produces a batch progress message.
                                if (counter == 100000)
                                {
                                    counterBlock++;

                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", counterBlock));
                                    counter = 0;
                                }
                            }
                            foreach (var fieldInfo in checkForInvalidDateValues)
                            {
                                // Dates from 1753 up to 1898 are logged as warnings. Earlier dates
                                // are logged as errors. A year of 1800 gives a warning, and a year
                                // of 1700 gives an error. Null dates are skipped here and left to
                                // the empty-value checks.
                                if (!reader.IsDBNull(fieldInfo.Key) && reader.GetDateTime(fieldInfo.Key).Year < 1899)
                                {
                                    var dateTimeValue = reader.GetDateTime(fieldInfo.Key);
                                    if (dateTimeValue.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("seqlock", reader, "Invalid date '" + dateTimeValue.ToString("dd/MM/yyyy") + "' in field '" + fieldInfo.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("seqlock", reader, "Suspect date '" + dateTimeValue.ToString("dd/MM/yyyy") + "' in field '" + fieldInfo.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // A row whose state reads as "2" has its blank-value findings reported
                            // as warnings instead of errors. The state check below only fires on
                            // null or zero, so it can never be affected by this.
                            var todoFixable = fieldNames.Contains("state") && reader["state"].ToString() == "2";
                            foreach (var fieldInfo in checkForInvalidValues)
                            {
                                // Fields that could not be read on this row are skipped, so the
                                // invalid-value checks do not try to read them again.
                                if (badValueCheckFields.Contains(fieldInfo.Value))
                                    continue;

                                switch (fieldInfo.Value)
                                {
                                    case "id":
                                        if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues))
                                            if (reader.IsDBNull(fieldInfo.Key) || (reader.GetDecimalSafe(fieldInfo.Key) == decimal.Zero && !IsPreMigrationHealthCheck))
                                            {
                                                if (todoFixable)
                                                    HealthCheckerFeedback.LogTableWarning("seqlock", reader, "Field 'seqlock.id' value is empty but should have a value", "id", "Id", includeRowDetail);
                                                else
                                                    HealthCheckerFeedback.LogTableError("seqlock", reader, "Field 'seqlock.id' value is empty but should have a value", "id", "Id", includeRowDetail);

                                                includeRowDetail = false;
                                            }
                                        break;

                                    case "datecreated":
                                        if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues))
                                            if (reader.IsDBNull(fieldInfo.Key) || (reader.GetDateTime(fieldInfo.Key) == VariantBlankDate))
                                            {
                                                if (todoFixable)
                                                    HealthCheckerFeedback.LogTableWarning("seqlock", reader, "Field 'seqlock.datecreated' value is empty but should have a value", "id", "Id", includeRowDetail);
                                                else
                                                    HealthCheckerFeedback.LogTableError("seqlock", reader, "Field 'seqlock.datecreated' value is empty but should have a value", "id", "Id", includeRowDetail);

                                                includeRowDetail = false;
                                            }
                                        break;

                                    case "datemodified":
                                        if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues))
                                            if (reader.IsDBNull(fieldInfo.Key) || (reader.GetDateTime(fieldInfo.Key) == VariantBlankDate))
                                            {
                                                if (todoFixable)
                                                    HealthCheckerFeedback.LogTableWarning("seqlock", reader, "Field 'seqlock.datemodified' value is empty but should have a value", "id", "Id", includeRowDetail);
                                                else
                                                    HealthCheckerFeedback.LogTableError("seqlock", reader, "Field 'seqlock.datemodified' value is empty but should have a value", "id", "Id", includeRowDetail);

                                                includeRowDetail = false;
                                            }
                                        break;

                                    case "state":
                                        if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues))
                                            if (reader.IsDBNull(fieldInfo.Key) || (reader.GetInt16Safe(fieldInfo.Key) == 0))
                                            {
                                                if (todoFixable)
                                                    HealthCheckerFeedback.LogTableWarning("seqlock", reader, "Field 'seqlock.state' value is empty but should have a value", "id", "Id", includeRowDetail);
                                                else
                                                    HealthCheckerFeedback.LogTableError("seqlock", reader, "Field 'seqlock.state' value is empty but should have a value", "id", "Id", includeRowDetail);

                                                includeRowDetail = false;
                                            }
                                        break;
                                }
                            }
                        }

                        // The reader is closed before the duplicate query opens a new one on the
                        // same table.
                        reader.Close();
                        reader = null;
                    }

                    //End check timed log block
                    HealthCheckerFeedback.LogEndTime("DHC.Table.seqlock,Summary,Invalid values");
                }

                #region 7 - Check Duplicate values

                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    //Start check timed log block
                    HealthCheckerFeedback.LogStartTime("DHC.Table.seqlock,Summary,Duplicates");

                    // Duplicates are not checked during a pre-migration health check, or when the
                    // table has no id column.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && (!IsPreMigrationHealthCheck) && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // The query returns one row per id value that occurs more than once. A
                        // table with unique ids returns no rows and logs nothing.
                        var reader = Database.GetDataReader("SELECT id, count(*) FROM seqlock GROUP BY id HAVING count(*) > 1", "seqlock");
                        if (reader != null)
                        {
                            var counter = 0;
                            while (reader.Read())
                            {
                                // counter == 0 is true only for the first duplicate group, so only
                                // that finding carries row detail.
                                HealthCheckerFeedback.LogTableError("seqlock", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", counter == 0);

                                counter++;
                                if (counter == 100000) counter = 0;
                            }
                            reader.Close();
                            reader = null;
                        }
                    }

                    //End check timed log block
                    HealthCheckerFeedback.LogEndTime("DHC.Table.seqlock,Summary,Duplicates");
                }

                #endregion 7 - Check Duplicate values
            }

            // Runs whether or not the table exists, so every LogPhaseStart above has a matching
            // end.
            HealthCheckerFeedback.LogPhaseEnd();
        }

        private void ValidateTable_seqmsgdist()
        {
            // Table object to validate
            HealthCheckerFeedback.LogPhaseStart("Table seqmsgdist", "seqmsgdist", "Notification Details");

            // Read table (if it exits)
            var tableExists = Database.DoesTableExist("seqmsgdist");
            // A missing seqmsgdist table produces no findings.
            if (tableExists)
            {
                var fieldNames = Database.GetAllFieldNames("seqmsgdist");

                #region 0 - Empty values

                var checkForEmptyFields = new List<string>();
                // As in seqlock, this only tests whether id can be read.
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyField) && fieldNames.Contains("id"))
                    checkForEmptyFields.Add("id");

                #endregion 0 - Empty values

                #region 1 - Date values

                var checkForInvalidDateValues = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.DateRange) && fieldNames.Contains("datecreated"))
                    checkForInvalidDateValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));

                if (DoCheckRule(HealthCheckerRuleTypes.DateRange) && fieldNames.Contains("datemodified"))
                    checkForInvalidDateValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));

                #endregion 1 - Date values

                #region 6 - Invalid values

                // Filled only by field presence, as in seqlock. Each case in the row loop checks
                // its own rule (InvalidValues, or InvalidKey for md_rectype).
                var checkForInvalidValues = new List<KeyValuePair<int, string>>();
                if (fieldNames.Contains("id"))
                    checkForInvalidValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));

                if (fieldNames.Contains("datecreated"))
                    checkForInvalidValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));

                if (fieldNames.Contains("datemodified"))
                    checkForInvalidValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));

                if (fieldNames.Contains("state"))
                    checkForInvalidValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));

                if (fieldNames.Contains("md_rectype"))
                    checkForInvalidValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("md_rectype") + 1, "md_rectype"));

                #endregion 6 - Invalid values

                if (checkForEmptyFields.Count > 0 || checkForInvalidDateValues.Count > 0 || checkForInvalidValues.Count > 0)
                {
                    //Start check timed log block
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.seqmsgdist,Summary,Invalid values");

                    // The recno column must stay first in the select list, because the ordinals
                    // built above are offset by one to allow for it.
                    var reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM seqmsgdist", "seqmsgdist");
                    if (reader != null)
                    {
                        var counter = 0;
                        var includeRowDetail = true;
                        var counterBlock = 0;
                        var cellValue = string.Empty;
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            var badValueCheckFields = new List<string>();
                            foreach (var fieldName in checkForEmptyFields)
                            {
                                try
                                {
                                    #region Try 0
                                    cellValue = reader[fieldName].ToString();
                                    #endregion
                                }
                                catch (InvalidOperationException ioEx)
                                {
                                    #region Catch 0
                                    if (ioEx.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("seqmsgdist", reader, "Cannot read value from 'seqmsgdist." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", includeRowDetail);
                                    else
                                        HealthCheckerFeedback.LogTableError("seqmsgdist", reader, "Cannot read value from 'seqmsgdist." + fieldName + "'. Reason: " + ioEx.Message + ".", "id", "Id", includeRowDetail);

                                    badValueCheckFields.Add(fieldName);
                                    includeRowDetail = false;
                                    #endregion
                                }
                                catch(Exception ex)
                                {
                                    #region Catch 1
                                    HealthCheckerFeedback.LogTableError("seqmsgdist", reader, "Cannot read value from 'seqmsgdist." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", includeRowDetail);
                                    includeRowDetail = false;
                                    #endregion
                                }

                                counter++;
                                if (counter == 100000)
                                {
                                    counterBlock++;

                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", counterBlock));
                                    counter = 0;
                                }
                            }
                            foreach (var fieldInfo in checkForInvalidDateValues)
                            {
                                // Same bands as seqlock: below 1753 is an error, 1753 to 1898 is a
                                // warning, and 1899 onwards is not reported.
                                if (!reader.IsDBNull(fieldInfo.Key) && reader.GetDateTime(fieldInfo.Key).Year < 1899)
                                {
                                    var dateTimeValue = reader.GetDateTime(fieldInfo.Key);
                                    if (dateTimeValue.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("seqmsgdist", reader, "Invalid date '" + dateTimeValue.ToString("dd/MM/yyyy") + "' in field '" + fieldInfo.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("seqmsgdist", reader, "Suspect date '" + dateTimeValue.ToString("dd/MM/yyyy") + "' in field '" + fieldInfo.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // State "2" downgrades the blank-value findings on this row from
                            // errors to warnings. The md_rectype code warning is not affected.
                            var todoFixable = fieldNames.Contains("state") && reader["state"].ToString() == "2";
                            foreach (var fieldInfo in checkForInvalidValues)
                            {
                                if (badValueCheckFields.Contains(fieldInfo.Value))
                                    continue;

                                switch (fieldInfo.Value)
                                {
                                    case "id":
                                        if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues))
                                            if (reader.IsDBNull(fieldInfo.Key) || (reader.GetDecimalSafe(fieldInfo.Key) == decimal.Zero && !IsPreMigrationHealthCheck))
                                            {
                                                if (todoFixable)
                                                    HealthCheckerFeedback.LogTableWarning("seqmsgdist", reader, "Field 'seqmsgdist.id' value is empty but should have a value", "id", "Id", includeRowDetail);
                                                else
                                                    HealthCheckerFeedback.LogTableError("seqmsgdist", reader, "Field 'seqmsgdist.id' value is empty but should have a value", "id", "Id", includeRowDetail);

                                                includeRowDetail = false;
                                            }
                                        break;

                                    case "datecreated":
                                        if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues))
                                            if (reader.IsDBNull(fieldInfo.Key) || (reader.GetDateTime(fieldInfo.Key) == VariantBlankDate))
                                            {
                                                if (todoFixable)
                                                    HealthCheckerFeedback.LogTableWarning("seqmsgdist", reader, "Field 'seqmsgdist.datecreated' value is empty but should have a value", "id", "Id", includeRowDetail);
                                                else
                                                    HealthCheckerFeedback.LogTableError("seqmsgdist", reader, "Field 'seqmsgdist.datecreated' value is empty but should have a value", "id", "Id", includeRowDetail);

                                                includeRowDetail = false;
                                            }
                                        break;

                                    case "datemodified":
                                        if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues))
                                            if (reader.IsDBNull(fieldInfo.Key) || (reader.GetDateTime(fieldInfo.Key) == VariantBlankDate))
                                            {
                                                if (todoFixable)
                                                    HealthCheckerFeedback.LogTableWarning("seqmsgdist", reader, "Field 'seqmsgdist.datemodified' value is empty but should have a value", "id", "Id", includeRowDetail);
                                                else
                                                    HealthCheckerFeedback.LogTableError("seqmsgdist", reader, "Field 'seqmsgdist.datemodified' value is empty but should have a value", "id", "Id", includeRowDetail);

                                                includeRowDetail = false;
                                            }
                                        break;

                                    case "state":
                                        if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues))
                                            if (reader.IsDBNull(fieldInfo.Key) || (reader.GetInt16Safe(fieldInfo.Key) == 0))
                                            {
                                                if (todoFixable)
                                                    HealthCheckerFeedback.LogTableWarning("seqmsgdist", reader, "Field 'seqmsgdist.state' value is empty but should have a value", "id", "Id", includeRowDetail);
                                                else
                                                    HealthCheckerFeedback.LogTableError("seqmsgdist", reader, "Field 'seqmsgdist.state' value is empty but should have a value", "id", "Id", includeRowDetail);

                                                includeRowDetail = false;
                                            }
                                        break;

                                    case "md_rectype":
                                        // Null codes are not reported. Any non-null value other
                                        // than exactly "G" or "U" gives a warning, not an error.
                                        // The comparison is case- and space-sensitive as written.
                                        if (DoCheckRule(HealthCheckerRuleTypes.InvalidKey))
                                            if (!reader.IsDBNull(fieldInfo.Key))
                                            {
                                                var keyValue = reader.GetStringSafe(fieldInfo.Key);
                                                if ((keyValue != "G") && (keyValue != "U"))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("seqmsgdist", reader, "Unrecognized code '" + keyValue.ToKeyDisplayText() + "' in field 'seqmsgdist." + fieldInfo.Value + "'. Recognized codes are 'G, U'", "id", "Id", includeRowDetail);
                                                    includeRowDetail = false;
                                                }
                                            }
                                        break;
                                }
                            }
                        }

                        // The reader is closed before the duplicate query runs.
                        reader.Close();
                        reader = null;
                    }

                    //End check timed log block
                    HealthCheckerFeedback.LogEndTime("DHC.Table.seqmsgdist,Summary,Invalid values");
                }

                #region 7 - Check Duplicate values

                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    //Start check timed log block
                    HealthCheckerFeedback.LogStartTime("DHC.Table.seqmsgdist,Summary,Duplicates");

                    // Same as seqlock: no duplicate check before migration or without an id
                    // column.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && (!IsPreMigrationHealthCheck) && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // One result row per id value that appears more than once.
                        var reader = Database.GetDataReader("SELECT id, count(*) FROM seqmsgdist GROUP BY id HAVING count(*) > 1", "seqmsgdist");
                        if (reader != null)
                        {
                            var counter = 0;
                            while (reader.Read())
                            {
                                // Only the first duplicate group logs row detail.
                                HealthCheckerFeedback.LogTableError("seqmsgdist", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", counter == 0);

                                counter++;
                                if (counter == 100000) counter = 0;
                            }
                            reader.Close();
                            reader = null;
                        }
                    }

                    //End check timed log block
                    HealthCheckerFeedback.LogEndTime("DHC.Table.seqmsgdist,Summary,Duplicates");
                }

                #endregion 7 - Check Duplicate values
            }

            // Closes the phase even when seqmsgdist is missing.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
