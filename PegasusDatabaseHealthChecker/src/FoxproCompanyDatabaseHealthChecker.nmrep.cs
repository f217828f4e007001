/*
 * Checks the Foxpro nmrep table for unreadable, empty, very old and unrecognized values, and for
 * ids stored more than once, reporting every finding through HealthCheckerFeedback.
 * ValidateTable_nmrep reads the table's field names once and builds three lists of fields to
 * check, some gated by DoCheckRule switches. It then streams every row through one data reader and
 * applies the checks per row. A second grouped query reports repeated ids. LogPhaseStart is
 * matched by LogPhaseEnd on both return paths, and each LogStartTime key is matched by a
 * LogEndTime with the same key.
 */
namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.OleDb;
    using System.Linq;
    using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
    using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
    using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
    using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

    /// <summary>
    /// Handles the quality checking of a Foxpro company database
    /// </summary>
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {


        /// <summary>
        /// Validates the nmrep table
        /// </summary>
        private void ValidateTable_nmrep()
        {
            // Log start of checking
            HealthCheckerFeedback.LogPhaseStart("Table nmrep", "nmrep", "Management Reports");

            // A missing table is not treated as a finding. The phase is still closed before
            // returning, so the start logged above always has a matching end.
            if (Database.DoesTableExist("nmrep") == false)
            {
                HealthCheckerFeedback.LogPhaseEnd();
                return;
            }

            // Field names come back as an array in table order. Every check below first tests that
            // its column exists, so a table without a given column skips that column's checks
            // instead of failing. The LINQ Contains used here compares strings case-sensitively,
            // so names must match exactly as returned.
            string[] tableFields = Database.GetAllFieldNames("nmrep", string.Empty);

            #region Checking definitions

            // Fields in this list are read as whole values to surface conversion failures before
            // any typed read. Only id is ever placed here, and only when the unique-identifier
            // rule is switched on.
            List<string> guidTypeFieldToCheck = new List<string>();

            if (DoCheckRule(HealthCheckerRuleTypes.UniqueIdentifierCheck) && tableFields.Contains("id"))
            {
                guidTypeFieldToCheck.Add("id");
            }

            // Each entry pairs a reader ordinal with a field name. The ordinal is the array index
            // plus one because the row query puts a recno column at ordinal 0. For example, a
            // field at index 3 of tableFields is read at ordinal 4.
            List<KeyValuePair<int, string>> dateFieldToCheck = new List<KeyValuePair<int, string>>();

            // Both date columns are gated by the same DateCheck rule, so either both existing date
            // columns are checked or neither is.
            if (DoCheckRule(HealthCheckerRuleTypes.DateCheck) && tableFields.Contains("datecreated"))
            {
                dateFieldToCheck.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated") + 1, "datecreated"));
            }

            if (DoCheckRule(HealthCheckerRuleTypes.DateCheck) && tableFields.Contains("datemodified"))
            {
                dateFieldToCheck.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified") + 1, "datemodified"));
            }

            // Unlike the two lists above, entries are added here regardless of any rule. Each case
            // in the per-row switch tests its own rule, so this list only limits the checks to
            // columns that exist.
            List<KeyValuePair<int, string>> mainFieldToCheck = new List<KeyValuePair<int, string>>();

            #region Primary/Mandatory Fields

            // The six fields in this region (id, datecreated, datemodified, state, nm_code and
            // nm_desc) are checked for empty values under the empty-value rule.
            if (tableFields.Contains("id"))
            {
                mainFieldToCheck.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("id") + 1, "id"));
            }

            if (tableFields.Contains("datecreated"))
            {
                mainFieldToCheck.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated") + 1, "datecreated"));
            }

            if (tableFields.Contains("datemodified"))
            {
                mainFieldToCheck.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified") + 1, "datemodified"));
            }

            if (tableFields.Contains("state"))
            {
                mainFieldToCheck.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("state") + 1, "state"));
            }

            if (tableFields.Contains("nm_code"))
            {
                mainFieldToCheck.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("nm_code") + 1, "nm_code"));
            }

            if (tableFields.Contains("nm_desc"))
            {
                mainFieldToCheck.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("nm_desc") + 1, "nm_desc"));
            }

            #endregion

            #region Optional Fields

            // The six fields in this region are checked as Y/N/blank codes under the
            // YNBlankValueType rule rather than for emptiness.
            if (tableFields.Contains("nm_prev"))
            {
                mainFieldToCheck.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("nm_prev") + 1, "nm_prev"));
            }

            if (tableFields.Contains("nm_budget"))
            {
                mainFieldToCheck.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("nm_budget") + 1, "nm_budget"));
            }

            if (tableFields.Contains("nm_var"))
            {
                mainFieldToCheck.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("nm_var") + 1, "nm_var"));
            }

            if (tableFields.Contains("nm_varpct"))
            {
                mainFieldToCheck.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("nm_varpct") + 1, "nm_varpct"));
            }

            if (tableFields.Contains("nm_per_yr"))
            {
                mainFieldToCheck.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("nm_per_yr") + 1, "nm_per_yr"));
            }

            if (tableFields.Contains("nm_calvar"))
            {
                mainFieldToCheck.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("nm_calvar") + 1, "nm_calvar"));
            }

            #endregion

            #endregion

            // The full row scan runs only when at least one list holds a field. Otherwise no row
            // query is issued, no invalid-values timing is logged, and only the duplicate check
            // may run.
            if (guidTypeFieldToCheck.Count > 0 || dateFieldToCheck.Count > 0 || mainFieldToCheck.Count > 0)
            {
                HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                HealthCheckerFeedback.LogStartTime("DHC.Table.nmrep,Summary,Invalid values");

                // RecNo() adds the Foxpro record number as the first column, which is why every
                // stored ordinal is shifted by one. If the reader comes back null, the scan is
                // skipped but the timing section is still ended below.
                OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM nmrep", "nmrep", string.Empty);

                if (dr != null)
                {
                    int recordCounter = 0;
                    // logtableStart stays true until the first invalid-value finding for this
                    // table has been logged, and it is passed as the last argument of those log
                    // calls.
                    bool logtableStart = true;
                    int batchNumber = 0;
                    string dataText = string.Empty;

                    // Cancellation is tested before each read, so a cancelled run stops between
                    // rows and falls through to close the reader.
                    while (HealthCheckerFeedback.Result.ProcessCancelled == false && dr.Read())
                    {
                        // This list is rebuilt for every row. Fields whose value could not be read
                        // on this row are added here so the switch below does not read them again.
                        List<string> ignoreFieldList = new List<string>();

                        foreach (string fieldName in guidTypeFieldToCheck)
                        {
                            try
                            {
                                dataText = dr[fieldName].ToString();    // Trigger the invalid value error if present
                            }
                            catch (System.InvalidOperationException ioex)
                            {
                                // The provider's decimal conversion message gets a plain
                                // explanation. Any other InvalidOperationException is reported
                                // with its own message.
                                if (ioex.Message.StartsWith("The provider could not determine the Decimal value"))
                                {
                                    HealthCheckerFeedback.LogTableError("nmrep", dr, "Cannot read value from 'nmrep." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", logtableStart);
                                }
                                else
                                {
                                    HealthCheckerFeedback.LogTableError("nmrep", dr, "Cannot read value from 'nmrep." + fieldName + "'. Reason: " + ioex.Message + ".", "id", "Id", logtableStart);
                                }

                                // Only this exception type adds the field to the ignore list. An
                                // exception caught by the general handler below is logged, but the
                                // field is still checked in the switch.
                                ignoreFieldList.Add(fieldName);
                                logtableStart = false;
                            }
                            catch (Exception ex)
                            {
                                HealthCheckerFeedback.LogTableError("nmrep", dr, "Cannot read value from 'nmrep." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", logtableStart);
                                logtableStart = false;
                            }

                            // The counter advances once per field read in this loop, not once per
                            // row. Every 100000 increments it logs a numbered batch message and
                            // restarts from zero, so batch 2 is reported after 200000 reads.
                            recordCounter++;
                            if (recordCounter == 100000)
                            {
                                batchNumber++;
                                HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {batchNumber}");
                                recordCounter = 0;
                            }
                        }

                        // Non-null dates earlier than 1899 are flagged. Years below 1753 are
                        // logged as errors and years 1753 to 1898 as warnings; for example, 1700
                        // gives an error, 1850 a warning, and 1899 or later passes. These calls
                        // always pass true and leave logtableStart unchanged.
                        foreach (KeyValuePair<int, string> dateFieldInfo in dateFieldToCheck)
                        {
                            if (dr.IsDBNull(dateFieldInfo.Key) == false && dr.GetDateTime(dateFieldInfo.Key).Year < 1899)
                            {
                                DateTime currentDate = dr.GetDateTime(dateFieldInfo.Key);

                                if (currentDate.Year < 1753)
                                {
                                    HealthCheckerFeedback.LogTableError("nmrep", dr, "Invalid date '" + currentDate.ToString("dd/MM/yyyy") + "' in field '" + dateFieldInfo.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                }
                                else
                                {
                                    HealthCheckerFeedback.LogTableWarning("nmrep", dr, "Suspect date '" + currentDate.ToString("dd/MM/yyyy") + "' in field '" + dateFieldInfo.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }
                        }

                        // A row whose state reads as the text "2" has its empty-value findings
                        // logged as warnings instead of errors. A table without a state column
                        // never downgrades them.
                        bool canSuppressErrors = tableFields.Contains("state") && dr["state"].ToString() == "2";

                        foreach (KeyValuePair<int, string> mainFieldInfo in mainFieldToCheck)
                        {
                            // Fields that failed to read on this row are skipped, so one bad value
                            // produces a single finding rather than a second exception from a
                            // typed read.
                            if (ignoreFieldList.Contains(mainFieldInfo.Value) == false)
                            {
                                switch (mainFieldInfo.Value)
                                {
                                    case "id":
                                        if (DoCheckRule(HealthCheckerRuleTypes.EmptyValueCheck))
                                        {
                                            // Because && binds tighter than ||, a null id is
                                            // always reported, while a zero id is reported only
                                            // outside a pre-migration check. For example, id 0 in
                                            // a pre-migration run passes this test.
                                            if (dr.IsDBNull(mainFieldInfo.Key) || dr.GetDecimalSafe(mainFieldInfo.Key) == decimal.Zero && IsPreMigrationHealthCheck == false)
                                            {
                                                if (canSuppressErrors)
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("nmrep", dr, "Field 'nmrep.id' value is empty but should have a value", "id", "Id", logtableStart);
                                                }
                                                else
                                                {
                                                    HealthCheckerFeedback.LogTableError("nmrep", dr, "Field 'nmrep.id' value is empty but should have a value", "id", "Id", logtableStart);
                                                }

                                                logtableStart = false;
                                            }
                                        }

                                        break;
                                    case "datecreated":
                                        if (DoCheckRule(HealthCheckerRuleTypes.EmptyValueCheck))
                                        {
                                            // A creation date counts as empty when it is null or
                                            // equal to VariantBlankDate.
                                            if (dr.IsDBNull(mainFieldInfo.Key) || dr.GetDateTime(mainFieldInfo.Key) == VariantBlankDate)
                                            {
                                                if (canSuppressErrors)
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("nmrep", dr, "Field 'nmrep.datecreated' value is empty but should have a value", "id", "Id", logtableStart);
                                                }
                                                else
                                                {
                                                    HealthCheckerFeedback.LogTableError("nmrep", dr, "Field 'nmrep.datecreated' value is empty but should have a value", "id", "Id", logtableStart);
                                                }

                                                logtableStart = false;
                                            }
                                        }

                                        break;
                                    case "datemodified":
                                        if (DoCheckRule(HealthCheckerRuleTypes.EmptyValueCheck))
                                        {
                                            // This applies the same emptiness test as datecreated,
                                            // with null or VariantBlankDate counting as empty.
                                            if (dr.IsDBNull(mainFieldInfo.Key) || dr.GetDateTime(mainFieldInfo.Key) == VariantBlankDate)
                                            {
                                                if (canSuppressErrors)
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("nmrep", dr, "Field 'nmrep.datemodified' value is empty but should have a value", "id", "Id", logtableStart);
                                                }
                                                else
                                                {
                                                    HealthCheckerFeedback.LogTableError("nmrep", dr, "Field 'nmrep.datemodified' value is empty but should have a value", "id", "Id", logtableStart);
                                                }

                                                logtableStart = false;
                                            }
                                        }

                                        break;
                                    case "state":
                                        if (DoCheckRule(HealthCheckerRuleTypes.EmptyValueCheck))
                                        {
                                            // state counts as empty when it is null or its Int16
                                            // reading is zero.
                                            if (dr.IsDBNull(mainFieldInfo.Key) || dr.GetInt16Safe(mainFieldInfo.Key) == 0)
                                            {
                                                if (canSuppressErrors)
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("nmrep", dr, "Field 'nmrep.state' value is empty but should have a value", "id", "Id", logtableStart);
                                                }
                                                else
                                                {
                                                    HealthCheckerFeedback.LogTableError("nmrep", dr, "Field 'nmrep.state' value is empty but should have a value", "id", "Id", logtableStart);
                                                }

                                                logtableStart = false;
                                            }
                                        }

                                        break;
                                    case "nm_code":
                                        if (DoCheckRule(HealthCheckerRuleTypes.EmptyValueCheck))
                                        {
                                            // The code counts as empty when it is null or
                                            // GetStringSafe returns an empty string.
                                            if (dr.IsDBNull(mainFieldInfo.Key) || dr.GetStringSafe(mainFieldInfo.Key) == string.Empty)
                                            {
                                                if (canSuppressErrors)
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("nmrep", dr, "Field 'nmrep.nm_code' value is empty but should have a value", "id", "Id", logtableStart);
                                                }
                                                else
                                                {
                                                    HealthCheckerFeedback.LogTableError("nmrep", dr, "Field 'nmrep.nm_code' value is empty but should have a value", "id", "Id", logtableStart);
                                                }

                                                logtableStart = false;
                                            }
                                        }

                                        break;
                                    case "nm_desc":
                                        if (DoCheckRule(HealthCheckerRuleTypes.EmptyValueCheck))
                                        {
                                            // The description uses the same string emptiness test
                                            // as nm_code.
                                            if (dr.IsDBNull(mainFieldInfo.Key) || dr.GetStringSafe(mainFieldInfo.Key) == string.Empty)
                                            {
                                                if (canSuppressErrors)
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("nmrep", dr, "Field 'nmrep.nm_desc' value is empty but should have a value", "id", "Id", logtableStart);
                                                }
                                                else
                                                {
                                                    HealthCheckerFeedback.LogTableError("nmrep", dr, "Field 'nmrep.nm_desc' value is empty but should have a value", "id", "Id", logtableStart);
                                                }

                                                logtableStart = false;
                                            }
                                        }

                                        break;
                                    case "nm_prev":
                                        // Null is accepted. Any other value must be exactly empty,
                                        // N or Y, compared case-sensitively, so 'y' or 'X'
                                        // produces a warning but never an error. The value is
                                        // passed through ToKeyDisplayText before it goes into the
                                        // message.
                                        if (DoCheckRule(HealthCheckerRuleTypes.YNBlankValueType))
                                        {
                                            if (dr.IsDBNull(mainFieldInfo.Key) == false)
                                            {
                                                string displayValue = dr.GetStringSafe(mainFieldInfo.Key);
                                                if (displayValue != string.Empty && displayValue != "N" && displayValue != "Y")
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("nmrep", dr, "Unrecognized code '" + displayValue.ToKeyDisplayText() + "' in field 'nmrep." + mainFieldInfo.Value + "'. Recognized codes are '[Empty], N, Y'", "id", "Id", logtableStart);
                                                    logtableStart = false;
                                                }
                                            }
                                        }

                                        break;
                                    case "nm_budget":
                                        // This uses the same Y/N/blank rule as nm_prev; only
                                        // warnings are produced.
                                        if (DoCheckRule(HealthCheckerRuleTypes.YNBlankValueType))
                                        {
                                            if (dr.IsDBNull(mainFieldInfo.Key) == false)
                                            {
                                                string displayValue = dr.GetStringSafe(mainFieldInfo.Key);
                                                if (displayValue != string.Empty && displayValue != "N" && displayValue != "Y")
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("nmrep", dr, "Unrecognized code '" + displayValue.ToKeyDisplayText() + "' in field 'nmrep." + mainFieldInfo.Value + "'. Recognized codes are '[Empty], N, Y'", "id", "Id", logtableStart);
                                                    logtableStart = false;
                                                }
                                            }
                                        }

                                        break;
                                    case "nm_var":
                                        // This uses the same Y/N/blank rule as nm_prev.
                                        if (DoCheckRule(HealthCheckerRuleTypes.YNBlankValueType))
                                        {
                                            if (dr.IsDBNull(mainFieldInfo.Key) == false)
                                            {
                                                string displayValue = dr.GetStringSafe(mainFieldInfo.Key);
                                                if (displayValue != string.Empty && displayValue != "N" && displayValue != "Y")
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("nmrep", dr, "Unrecognized code '" + displayValue.ToKeyDisplayText() + "' in field 'nmrep." + mainFieldInfo.Value + "'. Recognized codes are '[Empty], N, Y'", "id", "Id", logtableStart);
                                                    logtableStart = false;
                                                }
                                            }
                                        }

                                        break;
                                    case "nm_varpct":
                                        // This uses the same Y/N/blank rule as nm_prev, applied to
                                        // this flag column.
                                        if (DoCheckRule(HealthCheckerRuleTypes.YNBlankValueType))
                                        {
                                            if (dr.IsDBNull(mainFieldInfo.Key) == false)
                                            {
                                                string displayValue = dr.GetStringSafe(mainFieldInfo.Key);
                                                if (displayValue != string.Empty && displayValue != "N" && displayValue != "Y")
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("nmrep", dr, "Unrecognized code '" + displayValue.ToKeyDisplayText() + "' in field 'nmrep." + mainFieldInfo.Value + "'. Recognized codes are '[Empty], N, Y'", "id", "Id", logtableStart);
                                                    logtableStart = false;
                                                }
                                            }
                                        }

                                        break;
                                    case "nm_per_yr":
                                        // This uses the same Y/N/blank rule as nm_prev.
                                        if (DoCheckRule(HealthCheckerRuleTypes.YNBlankValueType))
                                        {
                                            if (dr.IsDBNull(mainFieldInfo.Key) == false)
                                            {
                                                string displayValue = dr.GetStringSafe(mainFieldInfo.Key);
                                                if (displayValue != string.Empty && displayValue != "N" && displayValue != "Y")
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("nmrep", dr, "Unrecognized code '" + displayValue.ToKeyDisplayText() + "' in field 'nmrep." + mainFieldInfo.Value + "'. Recognized codes are '[Empty], N, Y'", "id", "Id", logtableStart);
                                                    logtableStart = false;
                                                }
                                            }
                                        }

                                        break;
                                    case "nm_calvar":
                                        // This uses the same Y/N/blank rule as nm_prev, the last
                                        // of the six code fields.
                                        if (DoCheckRule(HealthCheckerRuleTypes.YNBlankValueType))
                                        {
                                            if (dr.IsDBNull(mainFieldInfo.Key) == false)
                                            {
                                                string displayValue = dr.GetStringSafe(mainFieldInfo.Key);
                                                if (displayValue != string.Empty && displayValue != "N" && displayValue != "Y")
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("nmrep", dr, "Unrecognized code '" + displayValue.ToKeyDisplayText() + "' in field 'nmrep." + mainFieldInfo.Value + "'. Recognized codes are '[Empty], N, Y'", "id", "Id", logtableStart);
                                                    logtableStart = false;
                                                }
                                            }
                                        }

                                        break;
                                    // Every name this method adds to mainFieldToCheck has a case
                                    // above, so entries built here never reach this branch.
                                    default:
                                        break;
                                }
                            }
                        }
                    }

                    // The reader is closed after the loop, whether it ended at the last row or on
                    // cancellation.
                    dr.Close();
                    dr = null;
                }

                // This ends the timing started before the scan. It runs even when the reader was
                // null.
                HealthCheckerFeedback.LogEndTime("DHC.Table.nmrep,Summary,Invalid values");
            }

            #region Checking for duplicates

            // Start and end times are logged whenever the rule is on, even when cancellation, a
            // pre-migration run or a missing id column skips the query.
            if (DoCheckRule(HealthCheckerRuleTypes.DuplicateRowsCheck))
            {
                HealthCheckerFeedback.LogStartTime("DHC.Table.nmrep,Summary,Duplicates");

                // Duplicate ids are not checked in a pre-migration run, matching the zero-id
                // exemption in the scan above.
                if (HealthCheckerFeedback.Result.ProcessCancelled == false && IsPreMigrationHealthCheck == false && tableFields.Contains("id"))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                    // Each result row is one id value stored more than once, together with its
                    // count. An id held three times still yields a single row and a single
                    // finding.
                    OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM nmrep GROUP BY id HAVING count(*) > 1", "nmrep", string.Empty);

                    if (dr != null)
                    {
                        int recordNumber = 0;

                        // Every grouped row is read; this loop does not test for cancellation
                        // between rows.
                        while (dr.Read())
                        {
                            // The last argument is true only when recordNumber is zero, so the
                            // first duplicate is logged with the flag set and later ones are not.
                            HealthCheckerFeedback.LogTableError("nmrep", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", recordNumber == 0);
                            recordNumber++;

                            // With the reset, findings 1, 100001, 200001 and so on are logged with
                            // the flag true.
                            if (recordNumber == 100000)
                            {
                                // Prevent this from hitting the error limit by resetting it at the limit count threshold
                                recordNumber = 0;
                            }
                        }

                        dr.Close();
                        dr = null;
                    }
                }

                HealthCheckerFeedback.LogEndTime("DHC.Table.nmrep,Summary,Duplicates");
            }

            #endregion

            // This closes the phase opened at the top. It is reached after both sections, whether
            // or not either of them ran.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
