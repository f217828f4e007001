/*
 * Checks the plook table of a FoxPro company database and reports bad data through
 * HealthCheckerFeedback. One forward pass over the table, with the record number prepended, tests
 * a decimal field for values the provider cannot read, two date fields for very old dates, and a
 * fixed set of fields for empty values. A second grouped query reports repeated id values. Each
 * check depends on rule switches queried through DoCheckRule and on IsPreMigrationHealthCheck.
 * Both passes are bracketed by LogStartTime/LogEndTime labels, and the whole method is bracketed
 * by LogPhaseStart/LogPhaseEnd, even when the table does not exist.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using System.Data.Odbc;

using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;

using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System.Data.Common;


namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Returns nothing and sends every finding to HealthCheckerFeedback. The firstProblem flag
        /// starts true and is cleared after the first logged decimal read failure or empty-field
        /// finding in the scan.
        /// </summary>
        private void ValidateTable_plook()
        {
            HealthCheckerFeedback.LogPhaseStart("Table plook", "plook", "Lookups");

            // When plook is missing, no checks run, but the phase is still closed by LogPhaseEnd
            // at the end.
            if (Database.DoesTableExist("plook"))
            {
                // Later lookups use string[].Contains, which is an exact, case-sensitive match. A
                // column only takes part in a check if its name comes back spelled exactly as
                // written below.
                string[] fieldNames = Database.GetAllFieldNames("plook", "");
                List<string> decimalFields = new List<string>();
                // Only id is treated as an amount field. It is read through the string indexer so
                // that the provider must convert the stored decimal, and that conversion is what
                // fails on bad values.
                if (DoCheckRule(HealthCheckerRuleTypes.ProcessAmountFields))
                {
                    if (fieldNames.Contains("id"))
                        decimalFields.Add("id");
                }

                // Keys are reader ordinals. The scan query puts recno in column 0, so each ordinal
                // is the field's position in fieldNames plus one; for example, a column at index 2
                // is read at ordinal 3. This relies on GetAllFieldNames returning columns in the
                // same order as SELECT *.
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.ProcessSQLDateFields))
                {
                    if (fieldNames.Contains("datecreated"))
                        dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (fieldNames.Contains("datemodified"))
                        dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                }

                // This list is filled whatever the rules say. Each case in the switch below checks
                // ProcessMandatoryFields on its own, so the scan can still run when that rule is
                // off.
                List<KeyValuePair<int, string>> nullableEmptyFields = new List<KeyValuePair<int, string>>();
                if (fieldNames.Contains("id"))
                    nullableEmptyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));
                if (fieldNames.Contains("datecreated"))
                    nullableEmptyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fieldNames.Contains("datemodified"))
                    nullableEmptyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (fieldNames.Contains("state"))
                    nullableEmptyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));
                if (fieldNames.Contains("lk_type"))
                    nullableEmptyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("lk_type") + 1, "lk_type"));
                if (fieldNames.Contains("lk_code"))
                    nullableEmptyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("lk_code") + 1, "lk_code"));
                if (fieldNames.Contains("lk_desc"))
                    nullableEmptyFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("lk_desc") + 1, "lk_desc"));

                // Because nullableEmptyFields does not depend on a rule, the scan runs whenever
                // any of the listed columns exists, even if every related rule is off.
                if ((decimalFields.Count > 0) || (dateFields.Count > 0) || nullableEmptyFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.plook,Summary,Invalid values");

                    // RecNo() adds the physical record number as the first column, which is why
                    // every ordinal above is shifted by one.
                    OleDbDataReader tableReader = (OleDbDataReader)Database.GetDataReader("SELECT RecNo() as recno, * FROM plook", "plook", "");
                    // If no reader comes back, the scan is skipped but its end time is still
                    // logged below.
                    if (tableReader != null)
                    {
                        int recordTotal = 0;
                        bool firstProblem = true;
                        int phaseLoop = 0;
                        string sOut = string.Empty;

                        // Cancellation is checked before each row. A cancel lets the current row
                        // finish, and then the reader is still closed.
                        while ((!HealthCheckerFeedback.Result.ProcessCancelled) && tableReader.Read())
                        {

                            // Holds the fields whose read threw an InvalidOperationException in
                            // this row, so that the empty-value check below does not touch them
                            // again. Other exception types are logged but not added here.
                            List<string> errorFields = new List<string>();

                            foreach (string field in decimalFields)
                            {
                                try
                                {
                                    // The string value is thrown away; the read happens only to
                                    // see whether the conversion throws.
                                    sOut = tableReader[field].ToString();
                                }
                                catch (System.InvalidOperationException ex)
                                {
                                    // A provider message starting with this text is replaced by a
                                    // plainer explanation. Any other InvalidOperationException is
                                    // logged with its own message.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("plook", tableReader, "Cannot read value from 'plook." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstProblem);
                                    else
                                        HealthCheckerFeedback.LogTableError("plook", tableReader, "Cannot read value from 'plook." + field + "'. Reason: " + ex.Message + ".", "id", "Id", firstProblem);
                                    errorFields.Add(field);
                                    firstProblem = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("plook", tableReader, "Cannot read value from 'plook." + field + "'. Reason: " + ex.Message + ".", "id", "Id", firstProblem);
                                    firstProblem = false;
                                }

                                // This counter goes up once per decimal field read, not once per
                                // row. With only id in the list it counts rows. If there are no
                                // decimal fields, no batch messages appear at all.
                                ++recordTotal;
                                // For example, the 100,000th read logs "batch 1" and resets the
                                // counter, and the 200,000th read logs "batch 2".
                                if (recordTotal == 100000)
                                {
                                    ++phaseLoop;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", phaseLoop));
                                    recordTotal = 0;
                                }
                            }

                            foreach (KeyValuePair<int, string> field in dateFields)
                            {
                                // Only non-null dates before 1899 are looked at. 1752 is logged as
                                // an error, 1850 as a warning, and 1899 or later passes. These
                                // calls always pass true and do not clear firstProblem.
                                if ((!tableReader.IsDBNull(field.Key)) && (tableReader.GetDateTime(field.Key).Year < 1899))
                                {
                                    DateTime outDate = tableReader.GetDateTime(field.Key);
                                    if (outDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("plook", tableReader, "Invalid date '" + outDate.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("plook", tableReader, "Suspect date '" + outDate.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // A row whose state reads as "2" has its empty-field findings logged
                            // as warnings rather than errors. The flag is worked out once per row,
                            // before the field loop.
                            bool suppressBlankFieldWarning = (fieldNames.Contains("state") && (tableReader["state"].ToString() == "2"));
                            foreach (KeyValuePair<int, string> field in nullableEmptyFields)
                            {
                                // Skips a field that already failed its decimal read in this row.
                                if (!errorFields.Contains(field.Value))
                                {
                                    switch (field.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ProcessMandatoryFields))
                                            {
                                                // A null id is always flagged. A zero id is flagged
                                                // only outside a pre-migration check, so zero passes
                                                // during pre-migration.
                                                if ((tableReader.IsDBNull(field.Key)) || ((tableReader.GetDecimalSafe(field.Key) == 0) && (!IsPreMigrationHealthCheck)))
                                                {
                                                    if (suppressBlankFieldWarning)
                                                        HealthCheckerFeedback.LogTableWarning("plook", tableReader, "Field 'plook.id' value is empty but should have a value", "id", "Id", firstProblem);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("plook", tableReader, "Field 'plook.id' value is empty but should have a value", "id", "Id", firstProblem);
                                                    firstProblem = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ProcessMandatoryFields))
                                            {
                                                // A date counts as empty when it is null or equals
                                                // VariantBlankDate. Other very old dates are handled
                                                // only by the date check above.
                                                if ((tableReader.IsDBNull(field.Key)) || ((DateTime)tableReader.GetDateTime(field.Key) == VariantBlankDate))
                                                {
                                                    if (suppressBlankFieldWarning)
                                                        HealthCheckerFeedback.LogTableWarning("plook", tableReader, "Field 'plook.datecreated' value is empty but should have a value", "id", "Id", firstProblem);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("plook", tableReader, "Field 'plook.datecreated' value is empty but should have a value", "id", "Id", firstProblem);
                                                    firstProblem = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ProcessMandatoryFields))
                                            {
                                                if ((tableReader.IsDBNull(field.Key)) || ((DateTime)tableReader.GetDateTime(field.Key) == VariantBlankDate))
                                                {
                                                    if (suppressBlankFieldWarning)
                                                        HealthCheckerFeedback.LogTableWarning("plook", tableReader, "Field 'plook.datemodified' value is empty but should have a value", "id", "Id", firstProblem);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("plook", tableReader, "Field 'plook.datemodified' value is empty but should have a value", "id", "Id", firstProblem);
                                                    firstProblem = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ProcessMandatoryFields))
                                            {
                                                // A state counts as empty when it is null or reads
                                                // as 0 through GetInt16Safe.
                                                if ((tableReader.IsDBNull(field.Key)) || (tableReader.GetInt16Safe(field.Key) == 0))
                                                {
                                                    if (suppressBlankFieldWarning)
                                                        HealthCheckerFeedback.LogTableWarning("plook", tableReader, "Field 'plook.state' value is empty but should have a value", "id", "Id", firstProblem);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("plook", tableReader, "Field 'plook.state' value is empty but should have a value", "id", "Id", firstProblem);
                                                    firstProblem = false;
                                                }
                                            }
                                            break;
                                        case "lk_type":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ProcessMandatoryFields))
                                            {
                                                // The three lk_ string fields count as empty when
                                                // they are null or when GetStringSafe returns
                                                // exactly "".
                                                if ((tableReader.IsDBNull(field.Key)) || (tableReader.GetStringSafe(field.Key) == ""))
                                                {
                                                    if (suppressBlankFieldWarning)
                                                        HealthCheckerFeedback.LogTableWarning("plook", tableReader, "Field 'plook.lk_type' value is empty but should have a value", "id", "Id", firstProblem);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("plook", tableReader, "Field 'plook.lk_type' value is empty but should have a value", "id", "Id", firstProblem);
                                                    firstProblem = false;
                                                }
                                            }
                                            break;
                                        case "lk_code":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ProcessMandatoryFields))
                                            {
                                                if ((tableReader.IsDBNull(field.Key)) || (tableReader.GetStringSafe(field.Key) == ""))
                                                {
                                                    if (suppressBlankFieldWarning)
                                                        HealthCheckerFeedback.LogTableWarning("plook", tableReader, "Field 'plook.lk_code' value is empty but should have a value", "id", "Id", firstProblem);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("plook", tableReader, "Field 'plook.lk_code' value is empty but should have a value", "id", "Id", firstProblem);
                                                    firstProblem = false;
                                                }
                                            }
                                            break;
                                        case "lk_desc":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ProcessMandatoryFields))
                                            {
                                                if ((tableReader.IsDBNull(field.Key)) || (tableReader.GetStringSafe(field.Key) == ""))
                                                {
                                                    if (suppressBlankFieldWarning)
                                                        HealthCheckerFeedback.LogTableWarning("plook", tableReader, "Field 'plook.lk_desc' value is empty but should have a value", "id", "Id", firstProblem);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("plook", tableReader, "Field 'plook.lk_desc' value is empty but should have a value", "id", "Id", firstProblem);
                                                    firstProblem = false;
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // Closing here frees the reader before the duplicates query opens its own
                        // reader.
                        tableReader.Close();
                        tableReader = null;
                    }

                    // Logged whenever the scan block was entered, even if the reader was null or
                    // the run was cancelled.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.plook,Summary,Invalid values");
                }

                // Looks for repeated id values with a separate grouped query, not during the row
                // scan.
                if (DoCheckRule(HealthCheckerRuleTypes.ProcessDuplicateRecords))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.plook,Summary,Duplicates");

                    // Skipped when the run was cancelled, during a pre-migration check, or when id
                    // is missing; the start and end times are still logged.
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (!IsPreMigrationHealthCheck) && (fieldNames.Contains("id")))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Each result row stands for one id value that appears more than once, not
                        // for each duplicated record.
                        OleDbDataReader tableReader = (OleDbDataReader)Database.GetDataReader("SELECT id, count(*) FROM plook GROUP BY id HAVING count(*) > 1", "plook", "");
                        if (tableReader != null)
                        {
                            int recordTotal = 0;
                            // Unlike the scan, this loop does not stop when the run is cancelled.
                            while (tableReader.Read())
                            {
                                // The last argument is true for the first result row and again
                                // after every 100,000 rows when the counter wraps. For example,
                                // rows 1 and 100,001 pass true.
                                HealthCheckerFeedback.LogTableError("plook", tableReader, "Duplicate values '" + tableReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (recordTotal == 0));
                                ++recordTotal;
                                if (recordTotal == 100000)
                                    recordTotal = 0;
                            }
                            tableReader.Close();
                            tableReader = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.plook,Summary,Duplicates");
                }
            }

            // Closes the phase opened at the start, whether or not the table existed.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
