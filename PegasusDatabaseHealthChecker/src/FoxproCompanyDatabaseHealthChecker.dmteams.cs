/*
 * Validates the FoxPro company table dmteams in two stages and reports each problem to
 * HealthCheckerFeedback. The first stage builds lists of columns to check, then reads every row
 * once. For each row it tests whether the id value can be read, whether either date field is very
 * old, and whether required fields are empty. The second stage runs a grouped query to report id
 * values that appear more than once. The table-name and column-name strings are repeated
 * throughout, so a renamed column has to be changed in every list, query and message.
 */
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
        /// <summary>
        /// Brackets all of its work between LogPhaseStart and LogPhaseEnd. Each check is gated by
        /// DoCheckRule, and each query and lookup runs only when the column is present in the
        /// actual table.
        /// </summary>
        private void ValidateTable_dmteams()
        {
            // LogPhaseStart is paired with the LogPhaseEnd at the end of the method, which runs
            // even when the table is absent.
            HealthCheckerFeedback.LogPhaseStart(@"Table dmteams", "dmteams", "Teams");

            if (Database.DoesTableExist("dmteams"))
            {
                //===================================
                // Check for invalid values
                //===================================
                String[] shFields = Database.GetAllFieldNames("dmteams", "");
                // The field added here is only read by name to see whether its value can be read
                // at all. A value that is too large for its decimal field, for example, throws
                // during the read.
                List<string> lstUnique = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.DATATYPE) && shFields.Contains("id"))
                    lstUnique.Add("id");

                List<KeyValuePair<int, string>> lstDatesToCheck = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.DATECHECK) && shFields.Contains("datecreated"))
                    lstDatesToCheck.Add(new KeyValuePair<int, string>(shFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.DATECHECK) && shFields.Contains("datemodified"))
                    lstDatesToCheck.Add(new KeyValuePair<int, string>(shFields.GetArrayIndex("datemodified") + 1, "datemodified"));

                // Unlike the other lists, this one is built whatever rules are enabled. The
                // NOTNULL rule is tested per row inside each switch case instead.
                List<KeyValuePair<int, string>> lstEmptyCheck = new List<KeyValuePair<int, string>>();
                if (shFields.Contains("id"))
                    lstEmptyCheck.Add(new KeyValuePair<int, string>(shFields.GetArrayIndex("id") + 1, "id"));
                if (shFields.Contains("datecreated"))
                    lstEmptyCheck.Add(new KeyValuePair<int, string>(shFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (shFields.Contains("datemodified"))
                    lstEmptyCheck.Add(new KeyValuePair<int, string>(shFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (shFields.Contains("state"))
                    lstEmptyCheck.Add(new KeyValuePair<int, string>(shFields.GetArrayIndex("state") + 1, "state"));

                // The table scan is skipped entirely when there is nothing to check on a row.
                if (lstUnique.Count > 0 || lstDatesToCheck.Count > 0 || lstEmptyCheck.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmteams,Summary,Invalid values");
                    // The recno column is ordinal 0, so every other column's reader ordinal is its
                    // shFields index plus one.
                    OleDbDataReader objReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM dmteams", "dmteams","");
                    if (objReader != null)
                    {
                        int i = 0;
                        // This flag is passed to the logging calls and is cleared after the first
                        // error or warning logged by the read and empty checks. The date checks
                        // always pass true instead.
                        bool isFirstPassForTable = true;
                        int iBatchCount = 0;
                        string sValue = string.Empty;
                        // Cancellation is checked before each Read. A cancelled run stops between
                        // rows and still closes the reader and logs the end time.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && objReader.Read())
                        {
                            // Recreated for every row. It records fields whose read failed with
                            // InvalidOperationException, so the empty check below skips those
                            // fields rather than reading them again. The general Exception path
                            // does not add to this list.
                            List<string> lstHaveHadUnique = new List<string>();
                            foreach (string item in lstUnique)
                            {
                                try
                                {
                                    sValue = objReader[item].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // Matching on the message prefix picks a plainer explanation
                                    // for the decimal-overflow case. Any other
                                    // InvalidOperationException reports the provider's own
                                    // message.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("dmteams", objReader, "Cannot read value from 'dmteams." + item + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", isFirstPassForTable);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmteams", objReader, "Cannot read value from 'dmteams." + item + "'. Reason: " + ex.Message + ".", "id", "Id", isFirstPassForTable);

                                    lstHaveHadUnique.Add(item);
                                    isFirstPassForTable = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("dmteams", objReader, "Cannot read value from 'dmteams." + item + "'. Reason: " + ex.Message + ".", "id", "Id", isFirstPassForTable);
                                    isFirstPassForTable = false;
                                }

                                // The counter advances once per field read, not once per row. With
                                // at most one field in lstUnique this is one per row. When
                                // lstUnique is empty it never advances, so no batch messages
                                // appear.
                                if (++i == 100000)
                                {
                                    ++iBatchCount;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format(@"Checking for invalid values batch {0}", iBatchCount));
                                    i = 0;
                                }
                            }
                            foreach (KeyValuePair<int, string> keyValuePair in lstDatesToCheck)
                            {
                                // Only years before 1899 are examined, and a null value is skipped
                                // first. A year before 1753 is logged as an error; 1753 to 1898
                                // gives a warning. For example, 1700 is an error and 1850 is a
                                // warning.
                                if (!objReader.IsDBNull(keyValuePair.Key) && objReader.GetDateTime(keyValuePair.Key).Year < 1899)
                                {
                                    DateTime date = objReader.GetDateTime(keyValuePair.Key);
                                    if (date.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("dmteams", objReader, "Invalid date '" + date.ToString("dd/MM/yyyy") + "' in field '" + keyValuePair.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dmteams", objReader, "Suspect date '" + date.ToString("dd/MM/yyyy") + "' in field '" + keyValuePair.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }
                            // Rows whose state text is "2" have their empty-field findings logged
                            // as warnings instead of errors. The column is looked up by name, and
                            // only when it exists.
                            bool isDeleted = shFields.Contains("state") && objReader["state"].ToString() == "2";
                            foreach (KeyValuePair<int, string> keyValuePair in lstEmptyCheck)
                            {
                                if (!lstHaveHadUnique.Contains(keyValuePair.Value))
                                {
                                    switch (keyValuePair.Value)
                                    {
                                        case "id":
                                            // A null id is always reported. A zero id is reported
                                            // only outside a pre-migration health check.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NOTNULL) &&
                                                (objReader.IsDBNull(keyValuePair.Key) || (objReader.GetDecimalSafe(keyValuePair.Key) == 0M &&
                                                !IsPreMigrationHealthCheck)))
                                            {
                                                if (isDeleted)
                                                    HealthCheckerFeedback.LogTableWarning("dmteams", objReader, "Field 'dmteams.id' value is empty but should have a value", "id", "Id", isFirstPassForTable);
                                                else
                                                    HealthCheckerFeedback.LogTableError("dmteams", objReader, "Field 'dmteams.id' value is empty but should have a value", "id", "Id", isFirstPassForTable);

                                                isFirstPassForTable = false;
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NOTNULL) &&
                                                (objReader.IsDBNull(keyValuePair.Key) || objReader.GetDateTime(keyValuePair.Key) == VariantBlankDate))
                                            {
                                                if (isDeleted)
                                                    HealthCheckerFeedback.LogTableWarning("dmteams", objReader, "Field 'dmteams.datecreated' value is empty but should have a value", "id", "Id", isFirstPassForTable);
                                                else
                                                    HealthCheckerFeedback.LogTableError("dmteams", objReader, "Field 'dmteams.datecreated' value is empty but should have a value", "id", "Id", isFirstPassForTable);

                                                isFirstPassForTable = false;
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NOTNULL) &&
                                                (objReader.IsDBNull(keyValuePair.Key) || objReader.GetDateTime(keyValuePair.Key) == VariantBlankDate))
                                            {
                                                if (isDeleted)
                                                    HealthCheckerFeedback.LogTableWarning("dmteams", objReader, "Field 'dmteams.datemodified' value is empty but should have a value", "id", "Id", isFirstPassForTable);
                                                else
                                                    HealthCheckerFeedback.LogTableError("dmteams", objReader, "Field 'dmteams.datemodified' value is empty but should have a value", "id", "Id", isFirstPassForTable);

                                                isFirstPassForTable = false;
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NOTNULL) &&
                                                (objReader.IsDBNull(keyValuePair.Key) || objReader.GetInt16Safe(keyValuePair.Key) == (short)0))
                                            {
                                                if (isDeleted)
                                                    HealthCheckerFeedback.LogTableWarning("dmteams", objReader, "Field 'dmteams.state' value is empty but should have a value", "id", "Id", isFirstPassForTable);
                                                else
                                                    HealthCheckerFeedback.LogTableError("dmteams", objReader, "Field 'dmteams.state' value is empty but should have a value", "id", "Id", isFirstPassForTable);

                                                isFirstPassForTable = false;
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // The reader is closed before the duplicate query opens another reader on
                        // the same table.
                        objReader.Close();
                        objReader = null;
                    }   // if (objReader != null)
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmteams,Summary,Invalid values");
                }

                //===================================
                // Check for uniqueness
                //===================================
                if (DoCheckRule(HealthCheckerRuleTypes.UNIQUE))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmteams,Summary,Duplicates");
                    // The start and end times are logged whenever the UNIQUE rule is on. The query
                    // itself is skipped when the run is cancelled, in a pre-migration check, or
                    // when there is no id column.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && shFields.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Returns one row per id value that occurs more than once, not one row per
                        // duplicate record.
                        OleDbDataReader objDupeReader = Database.GetDataReader("SELECT id, count(*) FROM dmteams GROUP BY id HAVING count(*) > 1", "dmteams","");
                        if (objDupeReader != null)
                        {
                            int i = 0;
                            while (objDupeReader.Read())
                            {
                                // The flag is true for the first duplicate and again each time the
                                // counter wraps. For example, the 1st and 100001st rows pass true.
                                HealthCheckerFeedback.LogTableError("dmteams", objDupeReader, "Duplicate values '" + objDupeReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (i == 0));
                                if (++i == 100000)
                                    i = 0;
                            }
                            objDupeReader.Close();
                            objDupeReader = null;
                        }   // if (objDupeReader != null)
                    }   //  if (!IsPreMigrationHealthCheck && shFields.Contains("id"))
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmteams,Summary,Duplicates");
                }

            }   //  if (Database.DoesTableExist("dmteams"))
            // Runs whether or not the table existed, matching the LogPhaseStart at the top of the
            // method.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
