using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Tables

        /// <summary>
        /// Checks table astat in stages: field readability, old dates, empty identifiers and
        /// numeric ranges in one pass over all records, then a separate duplicate id query.
        /// LogPhaseStart here and LogPhaseEnd at the end bracket every path, including when the
        /// table does not exist.
        /// </summary>
        private void ValidateTable_astat()
        {
            HealthCheckerFeedback.LogPhaseStart("Table astat", "astat", "ECB Statements");

            if (Database.DoesTableExist("astat"))
            {
                // The position of each name in this list fixes the reader ordinals used below.
                // Contains is matched against these names, so a column missing from this table
                // drops out of every check.
                var sAllFields = Database.GetAllFieldNames("astat", "");
                List<string> NotEmptyFields = new List<string>();
                // This rule only tests whether the value can be read and turned into a string.
                // Emptiness itself is tested later under the EmptyValue rule.
                if (DoCheckRule(HealthCheckerRuleTypes.NotEmpty) && sAllFields.Contains("id"))
                    NotEmptyFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.NotEmpty) && sAllFields.Contains("as_value"))
                    NotEmptyFields.Add("as_value");
                if (DoCheckRule(HealthCheckerRuleTypes.NotEmpty) && sAllFields.Contains("as_reclnum"))
                    NotEmptyFields.Add("as_reclnum");
                if (DoCheckRule(HealthCheckerRuleTypes.NotEmpty) && sAllFields.Contains("as_statno"))
                    NotEmptyFields.Add("as_statno");
                if (DoCheckRule(HealthCheckerRuleTypes.NotEmpty) && sAllFields.Contains("as_lineno"))
                    NotEmptyFields.Add("as_lineno");
                if (DoCheckRule(HealthCheckerRuleTypes.NotEmpty) && sAllFields.Contains("as_payid"))
                    NotEmptyFields.Add("as_payid");

                // Each entry pairs a reader ordinal with a field name. The ordinal is the list
                // index plus one because the query puts recno in column 0. For example, if
                // datecreated is at index 4 of sAllFields, it is read from ordinal 5.
                var sDateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && sAllFields.Contains("datecreated"))
                    sDateFields.Add(new KeyValuePair<int, string>(sAllFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && sAllFields.Contains("datemodified"))
                    sDateFields.Add(new KeyValuePair<int, string>(sAllFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && sAllFields.Contains("as_date"))
                    sDateFields.Add(new KeyValuePair<int, string>(sAllFields.GetArrayIndex("as_date") + 1, "as_date"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue) && sAllFields.Contains("as_dldate"))
                    sDateFields.Add(new KeyValuePair<int, string>(sAllFields.GetArrayIndex("as_dldate") + 1, "as_dldate"));

                // Unlike the two lists above, this one is filled whatever rules are chosen. Each
                // case in the switch below checks its own rule before reporting.
                var sUniqueIdentifierFields = new List<KeyValuePair<int, string>>();
                if (sAllFields.Contains("id"))
                    sUniqueIdentifierFields.Add(new KeyValuePair<int, string>(sAllFields.GetArrayIndex("id") + 1, "id"));
                if (sAllFields.Contains("datecreated"))
                    sUniqueIdentifierFields.Add(new KeyValuePair<int, string>(sAllFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (sAllFields.Contains("datemodified"))
                    sUniqueIdentifierFields.Add(new KeyValuePair<int, string>(sAllFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (sAllFields.Contains("state"))
                    sUniqueIdentifierFields.Add(new KeyValuePair<int, string>(sAllFields.GetArrayIndex("state") + 1, "state"));
                if (sAllFields.Contains("as_value"))
                    sUniqueIdentifierFields.Add(new KeyValuePair<int, string>(sAllFields.GetArrayIndex("as_value") + 1, "as_value"));
                if (sAllFields.Contains("as_reclnum"))
                    sUniqueIdentifierFields.Add(new KeyValuePair<int, string>(sAllFields.GetArrayIndex("as_reclnum") + 1, "as_reclnum"));
                if (sAllFields.Contains("as_statno"))
                    sUniqueIdentifierFields.Add(new KeyValuePair<int, string>(sAllFields.GetArrayIndex("as_statno") + 1, "as_statno"));
                if (sAllFields.Contains("as_lineno"))
                    sUniqueIdentifierFields.Add(new KeyValuePair<int, string>(sAllFields.GetArrayIndex("as_lineno") + 1, "as_lineno"));
                if (sAllFields.Contains("as_payid"))
                    sUniqueIdentifierFields.Add(new KeyValuePair<int, string>(sAllFields.GetArrayIndex("as_payid") + 1, "as_payid"));

                // Because the identifier list fills whenever these columns exist, the record pass
                // runs in almost every case, even with no rules chosen.
                if (NotEmptyFields.Count > 0 || sDateFields.Count > 0 || sUniqueIdentifierFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.astat,Summary,Invalid values");

                    // RecNo() is selected first so every ordinal shifts by one. The record number
                    // also goes along with the reader to the logging calls.
                    var reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM astat", "astat", "");
                    if (reader != null)
                    {
                        int rowIndex = 0;
                        // Tells the logger whether this is the first issue it has been given from
                        // this pass. It is set false after any logged issue in the record pass and
                        // is never set back.
                        bool firstIssue = true;
                        int batchNo = 0;
                        var readValue = String.Empty;

                        // Cancellation is checked before each record is read, so a cancelled run
                        // stops partway through the table. The reader is still closed and the end
                        // time still logged.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // These are fields whose value could not be read on this record. The
                            // identifier checks skip them so that an unreadable value is not read
                            // a second time.
                            var invalidFields = new List<string>();

                            foreach (var fieldName in NotEmptyFields)
                            {
                                try
                                {
                                    // Only the success of the read matters here. The string is not
                                    // checked any further.
                                    readValue = reader[fieldName].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // This test matches the start of the provider's message text.
                                    // It is how a stored decimal too large for the column is told
                                    // apart from other read failures. If the wording of that
                                    // message differs, the general message below is logged
                                    // instead.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("astat", reader, "Cannot read value from 'astat." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstIssue);
                                    else
                                        HealthCheckerFeedback.LogTableError("astat", reader, "Cannot read value from 'astat." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", firstIssue);
                                    // Only failures caught as InvalidOperationException are added
                                    // to the list that makes the identifier checks skip the field.
                                    invalidFields.Add(fieldName);
                                    firstIssue = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("astat", reader, "Cannot read value from 'astat." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", firstIssue);
                                    firstIssue = false;
                                }
                                // This counter goes up once for each NotEmpty field read, not once
                                // per record. With all six fields checked, a batch message appears
                                // about every 16667 records.
                                ++rowIndex;
                                if (rowIndex == 100000)
                                {
                                    ++batchNo;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchNo));
                                    rowIndex = 0;
                                }
                            }

                            foreach (var field in sDateFields)
                            {
                                // Only dates before 1899 are looked at. Years before 1753 are
                                // errors, and years from 1753 to 1898 are warnings. For example,
                                // 1700 logs an error and 1850 logs a warning. These date messages
                                // always pass true as the first-issue flag.
                                if (!reader.IsDBNull(field.Key) && reader.GetDateTime(field.Key).Year < 1899)
                                {
                                    var fieldValue = reader.GetDateTime(field.Key);
                                    if (fieldValue.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("astat", reader, "Invalid date '" + fieldValue.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("astat", reader, "Suspect date '" + fieldValue.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // A record whose state reads as "2" still has its empty identifier
                            // fields reported, but as warnings rather than errors. The
                            // out-of-range checks below are errors whatever the state.
                            bool isOldEcs = false;
                            if (sAllFields.Contains("state") && reader["state"].ToString() == "2")
                                isOldEcs = true;

                            foreach (var field in sUniqueIdentifierFields)
                            {
                                if (invalidFields.Contains(field.Value))
                                    continue;

                                switch (field.Value)
                                {
                                    case "id":
                                        // && binds tighter than ||, so a null id is always
                                        // reported. A zero id is reported only when this is not a
                                        // pre-migration check.
                                        if (DoCheckRule(HealthCheckerRuleTypes.EmptyValue) && (reader.IsDBNull(field.Key) || reader.GetDecimalSafe(field.Key) == 0 && !IsPreMigrationHealthCheck))
                                        {
                                            if (isOldEcs)
                                                HealthCheckerFeedback.LogTableWarning("astat", reader, "Field 'astat.id' value is empty but should have a value", "id", "Id", firstIssue);
                                            else
                                                HealthCheckerFeedback.LogTableError("astat", reader, "Field 'astat.id' value is empty but should have a value", "id", "Id", firstIssue);
                                            firstIssue = false;
                                        }
                                        break;
                                    case "datecreated":
                                        // Null dates and dates equal to VariantBlankDate both
                                        // count as empty.
                                        if (DoCheckRule(HealthCheckerRuleTypes.EmptyValue) && (reader.IsDBNull(field.Key) || reader.GetDateTime(field.Key) == VariantBlankDate))
                                        {
                                            if (isOldEcs)
                                                HealthCheckerFeedback.LogTableWarning("astat", reader, "Field 'astat.datecreated' value is empty but should have a value", "id", "Id", firstIssue);
                                            else
                                                HealthCheckerFeedback.LogTableError("astat", reader, "Field 'astat.datecreated' value is empty but should have a value", "id", "Id", firstIssue);
                                            firstIssue = false;
                                        }
                                        break;
                                    case "datemodified":
                                        if (DoCheckRule(HealthCheckerRuleTypes.EmptyValue) && (reader.IsDBNull(field.Key) || reader.GetDateTime(field.Key) == VariantBlankDate))
                                        {
                                            if (isOldEcs)
                                                HealthCheckerFeedback.LogTableWarning("astat", reader, "Field 'astat.datemodified' value is empty but should have a value", "id", "Id", firstIssue);
                                            else
                                                HealthCheckerFeedback.LogTableError("astat", reader, "Field 'astat.datemodified' value is empty but should have a value", "id", "Id", firstIssue);
                                            firstIssue = false;
                                        }
                                        break;
                                    case "state":
                                        // Zero counts as empty for state, so a state of 0 is
                                        // reported as well as a null.
                                        if (DoCheckRule(HealthCheckerRuleTypes.EmptyValue) && (reader.IsDBNull(field.Key) || reader.GetInt16Safe(field.Key) == 0))
                                        {
                                            if (isOldEcs)
                                                HealthCheckerFeedback.LogTableWarning("astat", reader, "Field 'astat.state' value is empty but should have a value", "id", "Id", firstIssue);
                                            else
                                                HealthCheckerFeedback.LogTableError("astat", reader, "Field 'astat.state' value is empty but should have a value", "id", "Id", firstIssue);
                                            firstIssue = false;
                                        }
                                        break;
                                    case "as_value":
                                        if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                        {
                                            if (!reader.IsDBNull(field.Key))
                                            {
                                                var fieldValue = reader.GetDecimalSafe(field.Key);
                                                // Zero values are never range-tested, so 0 always
                                                // passes. The minimum here has one digit fewer than
                                                // the maximum: eleven nines negative against twelve
                                                // nines positive.
                                                const decimal minimumValue = -99999999999;
                                                // GetDecimalSafe supplies the value for the message
                                                // text. The comparison itself is made by
                                                // FieldValueIsLess on the column.
                                                if (fieldValue != 0 && reader.FieldValueIsLess(field.Key, minimumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("astat", reader, string.Format("Field 'astat.as_value' value '{0}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", fieldValue), "id", "Id", firstIssue);
                                                    firstIssue = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                        {
                                            if (!reader.IsDBNull(field.Key))
                                            {
                                                var fieldValue = reader.GetDecimalSafe(field.Key);
                                                const decimal maximumValue = 999999999999;
                                                if (fieldValue != 0 && reader.FieldValueIsGreater(field.Key, maximumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("astat", reader, string.Format("Field 'astat.as_value' value '{0}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", fieldValue), "id", "Id", firstIssue);
                                                    firstIssue = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "as_reclnum":
                                        if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                        {
                                            if (!reader.IsDBNull(field.Key))
                                            {
                                                var fieldValue = reader.GetDecimalSafe(field.Key);
                                                // The range here is -99999 to 999999. The same
                                                // bounds are used for as_lineno.
                                                const decimal minimumValue = -99999;
                                                if (fieldValue != 0 && reader.FieldValueIsLess(field.Key, minimumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("astat", reader, string.Format("Field 'astat.as_reclnum' value '{0}' is less than the allowed minimum value '-99999' that should be stored in the database field", fieldValue), "id", "Id", firstIssue);
                                                    firstIssue = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                        {
                                            if (!reader.IsDBNull(field.Key))
                                            {
                                                var fieldValue = reader.GetDecimalSafe(field.Key);
                                                const decimal maximumValue = 999999;
                                                if (fieldValue != 0 && reader.FieldValueIsGreater(field.Key, maximumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("astat", reader, string.Format("Field 'astat.as_reclnum' value '{0}' is greater than the allowed maximum value '999999' that should be stored in the database field", fieldValue), "id", "Id", firstIssue);
                                                    firstIssue = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "as_statno":
                                        if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                        {
                                            if (!reader.IsDBNull(field.Key))
                                            {
                                                var fieldValue = reader.GetDecimalSafe(field.Key);
                                                // The range here is -999999 to 9999999, one digit
                                                // wider on each side than as_reclnum.
                                                const decimal minimumValue = -999999;
                                                if (fieldValue != 0 && reader.FieldValueIsLess(field.Key, minimumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("astat", reader, string.Format("Field 'astat.as_statno' value '{0}' is less than the allowed minimum value '-999999' that should be stored in the database field", fieldValue), "id", "Id", firstIssue);
                                                    firstIssue = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                        {
                                            if (!reader.IsDBNull(field.Key))
                                            {
                                                var fieldValue = reader.GetDecimalSafe(field.Key);
                                                const decimal maximumValue = 9999999;
                                                if (fieldValue != 0 && reader.FieldValueIsGreater(field.Key, maximumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("astat", reader, string.Format("Field 'astat.as_statno' value '{0}' is greater than the allowed maximum value '9999999' that should be stored in the database field", fieldValue), "id", "Id", firstIssue);
                                                    firstIssue = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "as_lineno":
                                        if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                        {
                                            if (!reader.IsDBNull(field.Key))
                                            {
                                                var fieldValue = reader.GetDecimalSafe(field.Key);
                                                const decimal minimumValue = -99999;
                                                if (fieldValue != 0 && reader.FieldValueIsLess(field.Key, minimumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("astat", reader, string.Format("Field 'astat.as_lineno' value '{0}' is less than the allowed minimum value '-99999' that should be stored in the database field", fieldValue), "id", "Id", firstIssue);
                                                    firstIssue = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                        {
                                            if (!reader.IsDBNull(field.Key))
                                            {
                                                var fieldValue = reader.GetDecimalSafe(field.Key);
                                                const decimal maximumValue = 999999;
                                                if (fieldValue != 0 && reader.FieldValueIsGreater(field.Key, maximumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("astat", reader, string.Format("Field 'astat.as_lineno' value '{0}' is greater than the allowed maximum value '999999' that should be stored in the database field", fieldValue), "id", "Id", firstIssue);
                                                    firstIssue = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "as_payid":
                                        if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                        {
                                            if (!reader.IsDBNull(field.Key))
                                            {
                                                var fieldValue = reader.GetDecimalSafe(field.Key);
                                                // The M suffix is required. Nineteen nines exceeds
                                                // the range of long, so without it the literal would
                                                // not compile.
                                                const decimal minimumValue = -9999999999999999999M;
                                                if (fieldValue != 0 && reader.FieldValueIsLess(field.Key, minimumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("astat", reader, string.Format("Field 'astat.as_payid' value '{0}' is less than the allowed minimum value '-9999999999999999999' that should be stored in the database field", fieldValue), "id", "Id", firstIssue);
                                                    firstIssue = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                        {
                                            if (!reader.IsDBNull(field.Key))
                                            {
                                                var fieldValue = reader.GetDecimalSafe(field.Key);
                                                // Twenty nines exceeds even ulong (about 1.8 ×
                                                // 10^19), so this value can only be written as a
                                                // decimal literal.
                                                const decimal maximumValue = 99999999999999999999M;
                                                if (fieldValue != 0 && reader.FieldValueIsGreater(field.Key, maximumValue))
                                                {
                                                    HealthCheckerFeedback.LogTableError("astat", reader, string.Format("Field 'astat.as_payid' value '{0}' is greater than the allowed maximum value '99999999999999999999' that should be stored in the database field", fieldValue), "id", "Id", firstIssue);
                                                    firstIssue = false;
                                                }
                                            }
                                        }
                                        break;
                                }
                            }
                        }
                        // The record reader is closed before the duplicate query opens a second
                        // reader on the same table.
                        reader.Close();
                        reader = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.astat,Summary,Invalid values");
                }

                // The duplicate stage has its own timing. Its start and end are logged whenever
                // the rule is chosen, even if the query itself is skipped below.
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.astat,Summary,Duplicates");

                    // Duplicates are not searched for when the run is cancelled, when this is a
                    // pre-migration check, or when the table has no id column.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && sAllFields.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // This returns one row for each id value that appears more than once. An
                        // id that appears three times is reported once.
                        var reader = Database.GetDataReader("SELECT id, count(*) FROM astat GROUP BY id HAVING count(*) > 1", "astat", "");
                        if (reader != null)
                        {
                            // Unlike the boolean flag in the record pass, this counter resets
                            // every 100000 rows. The logger therefore sees a first issue again at
                            // rows 0, 100000, 200000 and so on.
                            var firstIssue = 0;
                            while (reader.Read())
                            {
                                // GetExpression supplies the repeated id for the message. The
                                // reader also passes the current row to the logger.
                                HealthCheckerFeedback.LogTableError("astat", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", firstIssue == 0);
                                ++firstIssue;
                                if (firstIssue == 100000)
                                    firstIssue = 0;
                            }

                            reader.Close();
                            reader = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.astat,Summary,Duplicates");
                }
            }

            // This is reached on every path, including when astat does not exist, so every phase
            // start has a matching end.
            HealthCheckerFeedback.LogPhaseEnd();
        }

        #endregion
    }
}
