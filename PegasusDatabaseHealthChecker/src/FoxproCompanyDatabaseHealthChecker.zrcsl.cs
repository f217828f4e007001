/*
 * Checks the zrcsl table of a FoxPro company database, logged as the "VAT Periods" phase, and
 * reports bad rows through HealthCheckerFeedback. If the table exists, its field names decide
 * which columns go into three lists: values to read, dates to range-check and values that must not
 * be blank. The rule types enabled for this run also shape those lists. A single forward pass over
 * every row then applies all three lists. A separate grouped query looks for repeated ids. The
 * phase is opened first and closed at the end even when the table is missing, so every start has a
 * matching end.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {

        /// <summary>
        /// Runs the zrcsl phase. Each part is skipped when its rule is off, when its fields are
        /// absent or when the run is cancelled.
        /// </summary>
        private void ValidateTable_zrcsl()
        {
            HealthCheckerFeedback.LogPhaseStart("Table zrcsl", "zrcsl", "VAT Periods");
            if (Database.DoesTableExist("zrcsl") == true)
            {
                // The field list is used both to test which columns exist and to find their
                // positions.
                var fieldNames = Database.GetAllFieldNames("zrcsl", "");

                List<string> fieldsCheckInvalid = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.CheckFieldValuesValid))
                {
                    // Only id is read in the readability check, so it is the only field that can
                    // land in columnExcluded later.
                    if (fieldNames.Contains("id"))
                        fieldsCheckInvalid.Add("id");
                }

                List<KeyValuePair<int, string>> fieldsCheckDateInvalid = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.CheckFieldDatesValid))
                {
                    // The +1 allows for the recno column, which the scan query puts at ordinal 0
                    // ahead of the table's own fields. A field at index 3 in this list is
                    // therefore read at ordinal 4.
                    if (fieldNames.Contains("datecreated")) fieldsCheckDateInvalid.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (fieldNames.Contains("datemodified")) fieldsCheckDateInvalid.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                    if (fieldNames.Contains("zr_vatpend")) fieldsCheckDateInvalid.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("zr_vatpend") + 1, "zr_vatpend"));
                    if (fieldNames.Contains("sq_crdate")) fieldsCheckDateInvalid.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
                    if (fieldNames.Contains("zr_vatpfr")) fieldsCheckDateInvalid.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("zr_vatpfr") + 1, "zr_vatpfr"));
                    if (fieldNames.Contains("zr_vatpdue")) fieldsCheckDateInvalid.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("zr_vatpdue") + 1, "zr_vatpdue"));
                    if (fieldNames.Contains("zr_vatpsub")) fieldsCheckDateInvalid.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("zr_vatpsub") + 1, "zr_vatpsub"));
                }

                // This list is built whatever rules are on. Each blank test checks
                // CheckFieldValuesComplete per row instead, so the scan can still run when that
                // rule is off.
                List<KeyValuePair<int, string>> fieldsCheckForBlanks = new List<KeyValuePair<int, string>>();
                if (fieldNames.Contains("id"))
                    fieldsCheckForBlanks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));
                if (fieldNames.Contains("datecreated"))
                    fieldsCheckForBlanks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fieldNames.Contains("datemodified"))
                    fieldsCheckForBlanks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (fieldNames.Contains("state"))
                    fieldsCheckForBlanks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));

                // The table is only scanned when at least one list has work for it.
                if (fieldsCheckInvalid.Count > 0 || fieldsCheckDateInvalid.Count > 0 || fieldsCheckForBlanks.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.zrcsl,Summary,Invalid values");

                    // If no reader comes back, the scan is skipped but the end time is still
                    // logged.
                    OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM zrcsl", "zrcsl", "");
                    if (reader != null)
                    {
                        int rowCount = 0;
                        // logStart begins true and is cleared after the first read or blank-value
                        // problem is logged. Date problems always pass true and leave it
                        // unchanged.
                        bool logStart = true;
                        int sectionCount = 0;
                        string tempErrorValue = string.Empty;
                        // Cancellation is checked before each row, so a cancelled run stops
                        // mid-table and still closes the reader below.
                        while (HealthCheckerFeedback.Result.ProcessCancelled == false && reader.Read())
                        {
                            // Fields that could not be read on this row are kept here so the blank
                            // checks below skip them for this row only.
                            List<string> columnExcluded = new List<string>();
                            foreach (string fieldName in fieldsCheckInvalid)
                            {
                                try
                                {
                                    tempErrorValue = reader[fieldName].ToString();
                                }
                                catch (System.InvalidOperationException ex)
                                {
                                    // The provider's Decimal error gets a clearer message about an
                                    // oversized value. Other InvalidOperationException messages
                                    // are passed through as they are.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("zrcsl", reader, "Cannot read value from 'zrcsl." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", logStart);
                                    else
                                        HealthCheckerFeedback.LogTableError("zrcsl", reader, "Cannot read value from 'zrcsl." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Unique ID", logStart);

                                    // Only this branch excludes the field, so after any other
                                    // exception the blank check still reads the same column.
                                    columnExcluded.Add(fieldName);
                                    logStart = false;
                                }
                                catch (System.Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("zrcsl", reader, "Cannot read value from 'zrcsl." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Unique ID", logStart);
                                    logStart = false;
                                }
                                // The counter rises once for each field read in this loop and
                                // resets after 100000 such reads. Each reset posts a numbered
                                // batch message.
                                rowCount++;
                                if (rowCount == 100000)
                                {
                                    sectionCount++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", sectionCount));
                                    rowCount = 0;
                                }
                            }

                            foreach (KeyValuePair<int, string> fieldName in fieldsCheckDateInvalid)
                            {
                                // Null dates are ignored. Only years before 1899 are looked at.
                                if (!reader.IsDBNull(fieldName.Key) && reader.GetDateTime(fieldName.Key).Year < 1899)
                                {
                                    DateTime value = reader.GetDateTime(fieldName.Key);
                                    // Years before 1753 are errors, and years 1753 to 1898 are
                                    // warnings. For example, 1750 gives an error, 1850 a warning
                                    // and 1900 nothing.
                                    if (value.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("zrcsl", reader, "Invalid date '" + value.ToString("dd/MM/yyyy") + "' in field '" + fieldName.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("zrcsl", reader, "Suspect date '" + value.ToString("dd/MM/yyyy") + "' in field '" + fieldName.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // A row whose state reads "2" is treated as read-only, and its
                            // blank-value problems are logged as warnings instead of errors. A
                            // null state gives an empty string here, so that row is not read-only.
                            bool readOnly = (fieldNames.Contains("state") && reader["state"].ToString() == "2");
                            foreach (KeyValuePair<int, string> fieldName in fieldsCheckForBlanks)
                            {
                                if (columnExcluded.Contains(fieldName.Value)) continue;

                                switch (fieldName.Value)
                                {
                                    case "id":
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckFieldValuesComplete))
                                        {
                                            // A null id is always empty. A zero id only counts as
                                            // empty outside a pre-migration check.
                                            if (reader.IsDBNull(fieldName.Key) || (reader.GetDecimalSafe(fieldName.Key) == 0M && !IsPreMigrationHealthCheck))
                                            {
                                                if (readOnly) HealthCheckerFeedback.LogTableWarning("zrcsl", reader, "Field 'zrcsl.id' value is empty but should have a value", "id", "Unique ID", logStart);
                                                else HealthCheckerFeedback.LogTableError("zrcsl", reader, "Field 'zrcsl.id' value is empty but should have a value", "id", "Unique ID", logStart);
                                                logStart = false;
                                            }
                                        }
                                        break;
                                    case "datecreated":
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckFieldValuesComplete))
                                        {
                                            // A date equal to VariantBlankDate is treated the same
                                            // as a null date.
                                            if (reader.IsDBNull(fieldName.Key) || reader.GetDateTime(fieldName.Key) == VariantBlankDate)
                                            {
                                                if (readOnly) HealthCheckerFeedback.LogTableWarning("zrcsl", reader, "Field 'zrcsl.datecreated' value is empty but should have a value", "id", "Unique ID", logStart);
                                                else HealthCheckerFeedback.LogTableError("zrcsl", reader, "Field 'zrcsl.datecreated' value is empty but should have a value", "id", "Unique ID", logStart);
                                                logStart = false;
                                            }
                                        }
                                        break;
                                    case "datemodified":
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckFieldValuesComplete))
                                        {
                                            if (reader.IsDBNull(fieldName.Key) || reader.GetDateTime(fieldName.Key) == VariantBlankDate)
                                            {
                                                if (readOnly) HealthCheckerFeedback.LogTableWarning("zrcsl", reader, "Field 'zrcsl.datemodified' value is empty but should have a value", "id", "Unique ID", logStart);
                                                else HealthCheckerFeedback.LogTableError("zrcsl", reader, "Field 'zrcsl.datemodified' value is empty but should have a value", "id", "Unique ID", logStart);
                                                logStart = false;
                                            }
                                        }
                                        break;
                                    case "state":
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckFieldValuesComplete))
                                        {
                                            // A state of 0 counts as empty, as does null.
                                            if (reader.IsDBNull(fieldName.Key) || reader.GetInt16Safe(fieldName.Key) == 0)
                                            {
                                                if (readOnly) HealthCheckerFeedback.LogTableWarning("zrcsl", reader, "Field 'zrcsl.state' value is empty but should have a value", "id", "Unique ID", logStart);
                                                else HealthCheckerFeedback.LogTableError("zrcsl", reader, "Field 'zrcsl.state' value is empty but should have a value", "id", "Unique ID", logStart);
                                                logStart = false;
                                            }
                                        }
                                        break;
                                }
                            }
                        }
                        // The reader is closed once the loop ends, whether it finished or was
                        // cancelled.
                        reader.Close();
                        reader = null;
                    }
                    // The end time is logged for the invalid-values block even if no reader was
                    // returned.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.zrcsl,Summary,Invalid values");
                }

                // Start and end times are logged whenever this rule is on, even when the check
                // itself is skipped.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckDataDuplications))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.zrcsl,Summary,Duplicates");
                    // Duplicates are not checked in a pre-migration check or when the table has no
                    // id column.
                    if (HealthCheckerFeedback.Result.ProcessCancelled == false && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // The query returns one row for each id value that occurs more than once,
                        // so a value found three times is reported once.
                        OleDbDataReader reader = Database.GetDataReader("SELECT id, count(*) FROM zrcsl GROUP BY id HAVING count(*) > 1", "zrcsl", "");
                        if (reader != null)
                        {
                            int rowCount = 0;
                            while (reader.Read())
                            {
                                // Only the first duplicate row passes true as the last argument.
                                // For three repeated ids the calls pass true, false, false.
                                HealthCheckerFeedback.LogTableError("zrcsl", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", (rowCount == 0));
                                rowCount++;
                                // After 100000 rows the counter resets, so the next row passes
                                // true again.
                                if (rowCount == 100000) rowCount = 0;
                            }
                            reader.Close();
                            reader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.zrcsl,Summary,Duplicates");
                }
            }
            // The phase is closed whether or not the table existed.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
