/*
 * Checks the znotes table of a SQL Server company database and reports problems through
 * HealthCheckerFeedback. When the table exists, it reads its column list once and builds three
 * field lists from the columns present and the rules enabled. A single forward scan of every row
 * then looks for unreadable integer values, very old dates, empty required fields and out-of-range
 * priorities. After that, separate queries find id values that occur more than once and notes
 * whose account key has no parent row in pname, sname or nacnt, the parent table being chosen by
 * zn_module. Cancellation is tested before each scanned row and before each later query.
 */
#region Using Directives

using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Data.SqlClient;

#endregion

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs every znotes check in a fixed order: invalid values, then duplicates, then orphans.
        /// A phase opened here is closed at the end even when the table is missing, so the feedback
        /// log always gets a matching start and end.
        /// </summary>
        private void ValidateTable_znotes()
        {
            HealthCheckerFeedback.LogPhaseStart("Table znotes", "znotes", "Notes");

            // If the table is absent, no checks run and only the phase start and end are logged.
            if (Database.DoesTableExist("znotes"))
            {
                // Every later check tests this column list before it touches a column, so a table
                // that lacks a column skips that check instead of failing on the reader.
                string[] allFields = Database.GetAllFieldNames("znotes");

                List<string> integerFields = new List<string>();
                // Integer fields are only read as text in the scan; a value too large for the
                // column shows up as an exception rather than as a number, and these two fields
                // are read only when the CheckValue rule is on.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckValue) && allFields.Contains("id")) integerFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckValue) && allFields.Contains("zn_priority")) integerFields.Add("zn_priority");

                List<KeyValuePair<int, string>> dateTimeFields = new List<KeyValuePair<int, string>>();
                // Each date entry keeps the column ordinal as well as the name, so the scan can
                // call IsDBNull and GetDateTime by position. That position comes from the column
                // list, so it must match the column order returned by SELECT *.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckDateValue) && allFields.Contains("datecreated")) dateTimeFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckDateValue) && allFields.Contains("datemodified")) dateTimeFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datemodified"), "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckDateValue) && allFields.Contains("sq_date")) dateTimeFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("sq_date"), "sq_date"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckDateValue) && allFields.Contains("sq_amdate")) dateTimeFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("sq_amdate"), "sq_amdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckDateValue) && allFields.Contains("zn_actdate")) dateTimeFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("zn_actdate"), "zn_actdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckDateValue) && allFields.Contains("zn_compdte")) dateTimeFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("zn_compdte"), "zn_compdte"));

                // These entries are not filtered by a rule here; each case in the scan's switch
                // tests its own rule (CheckRequired, CheckMinValue or CheckMaxValue) before it
                // reports anything.
                List<KeyValuePair<int, string>> othertFields = new List<KeyValuePair<int, string>>();
                if (allFields.Contains("id")) othertFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("id"), "id"));
                if (allFields.Contains("datecreated")) othertFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datecreated"), "datecreated"));
                if (allFields.Contains("datemodified")) othertFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datemodified"), "datemodified"));
                if (allFields.Contains("state")) othertFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("state"), "state"));
                if (allFields.Contains("zn_priority")) othertFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("zn_priority"), "zn_priority"));

                // The full-table scan runs if any of the three lists has an entry. Because the
                // last list depends only on which columns exist, the scan can run even when every
                // rule it would apply is off.
                if (integerFields.Count > 0 || dateTimeFields.Count > 0 || othertFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.znotes,Summary,Invalid values");

                    // A single SELECT * feeds all the per-row checks, so each row is fetched only
                    // once however many fields are checked.
                    SqlDataReader dataReader = Database.GetDataReader("SELECT * FROM [znotes]", "znotes");

                    if (dataReader != null)
                    {
                        int recordCounter = 0;
                        int batchCounter = 0;

                        // Starts true and is set false after the first issue that the integer,
                        // required and priority checks log. Its value is passed as the last
                        // argument of those feedback calls, so only the first such issue gets
                        // true.
                        bool willOverzealouslyLogError = true;
                        string currentValue = string.Empty;

                        // Cancellation is tested before each row is read. A cancelled scan still
                        // reaches the Close call below and the end-time entry.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dataReader.Read())
                        {
                            // Holds the integer fields whose read failed with an
                            // InvalidOperationException on this row, so the checks further down do
                            // not try to read them again.
                            List<string> itemsWithErrors = new List<string>();

                            foreach (string fieldName in integerFields)
                            {
                                try
                                {
                                    // The value itself is thrown away; the read is done only to
                                    // find out whether the provider can convert the stored value.
                                    currentValue = dataReader[fieldName].ToString();
                                } // try
                                catch (InvalidOperationException ExceptionInstance)
                                {
                                    // This provider message prefix marks the decimal overflow
                                    // case, which gets a more specific explanation; any other
                                    // InvalidOperationException is reported with its own message.
                                    if (ExceptionInstance.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("znotes", dataReader, "Cannot read value from 'znotes." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", willOverzealouslyLogError);
                                    else
                                        HealthCheckerFeedback.LogTableError("znotes", dataReader, "Cannot read value from 'znotes." + fieldName + "'. Reason: " + ExceptionInstance.Message + ".", "id", "Unique ID", willOverzealouslyLogError);

                                    // Only this branch marks the field as failed; the general
                                    // catch below logs the error but leaves the field eligible for
                                    // the later switch checks.
                                    itemsWithErrors.Add(fieldName);
                                    willOverzealouslyLogError = false;
                                } // catch
                                catch (Exception ExceptionInstance)
                                {
                                    HealthCheckerFeedback.LogTableError("znotes", dataReader, "Cannot read value from 'znotes." + fieldName + "'. Reason: " + ExceptionInstance.Message + ".", "id", "Unique ID", willOverzealouslyLogError);
                                    willOverzealouslyLogError = false;
                                } // catch

                                // The counter advances once per integer field read rather than
                                // once per row. With both id and zn_priority present, a batch
                                // progress message is logged every 50,000 rows; with neither
                                // present, no batch messages appear.
                                recordCounter++;
                                if (recordCounter == 100000)
                                {
                                    batchCounter++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCounter));

                                    recordCounter = 0;
                                }
                            }

                            foreach (KeyValuePair<int, string> item in dateTimeFields)
                            {
                                // Only non-null dates before 1899 are looked at further. Nulls,
                                // and dates from 1899 onwards, pass without comment here.
                                if (!dataReader.IsDBNull(item.Key) && dataReader.GetDateTime(item.Key).Year < 1899)
                                {
                                    DateTime invalidDate = dataReader.GetDateTime(item.Key);

                                    // 1753 is the earliest year the SQL Server datetime type
                                    // accepts. A year of 1700 is logged as an error; a year of
                                    // 1850 lies between the two limits and is logged only as a
                                    // warning.
                                    if (invalidDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("znotes", dataReader, "Invalid date '" + invalidDate.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("znotes", dataReader, "Suspect date '" + invalidDate.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                } // if
                            } // foreach

                            // A row whose state column reads as the text "2" has its
                            // empty-required-field problems downgraded from errors to warnings.
                            // The priority range checks below are not affected and always log
                            // errors.
                            bool isReadOnlyItem = allFields.Contains("state") && dataReader["state"].ToString() == "2";

                            foreach (KeyValuePair<int, string> item in othertFields)
                            {
                                // Skips fields that could not be read earlier in this row, so a
                                // value that already raised a read error is not reported a second
                                // time.
                                if (!itemsWithErrors.Contains(item.Value))
                                {
                                    switch (item.Value)
                                    {
                                        case "id":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckRequired))
                                                {
                                                    // A null id is always reported. A zero id is
                                                    // reported only when this is not a pre-migration
                                                    // check, where zero is accepted.
                                                    bool logError = dataReader.IsDBNull(item.Key) || (!IsPreMigrationHealthCheck && dataReader.GetInt32Safe(item.Key) == 0);
                                                    if (logError)
                                                    {
                                                        if (isReadOnlyItem) HealthCheckerFeedback.LogTableWarning("znotes", dataReader, "Field 'znotes.id' value is empty but should have a value", "id", "Unique ID", willOverzealouslyLogError);
                                                        else HealthCheckerFeedback.LogTableError("znotes", dataReader, "Field 'znotes.id' value is empty but should have a value", "id", "Unique ID", willOverzealouslyLogError);
                                                        willOverzealouslyLogError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckRequired))
                                                {
                                                    // An empty date is either a database null or the
                                                    // VariantBlankDate value defined on the base
                                                    // checker; both count as missing.
                                                    bool logError = dataReader.IsDBNull(item.Key) || dataReader.GetDateTime(item.Key) == VariantBlankDate;
                                                    if (logError)
                                                    {
                                                        if (isReadOnlyItem) HealthCheckerFeedback.LogTableWarning("znotes", dataReader, "Field 'znotes.datecreated' value is empty but should have a value", "id", "Unique ID", willOverzealouslyLogError);
                                                        else HealthCheckerFeedback.LogTableError("znotes", dataReader, "Field 'znotes.datecreated' value is empty but should have a value", "id", "Unique ID", willOverzealouslyLogError);
                                                        willOverzealouslyLogError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckRequired))
                                                {
                                                    // Uses the same empty test as datecreated: a null or
                                                    // a VariantBlankDate value counts as missing.
                                                    bool logError = dataReader.IsDBNull(item.Key) || dataReader.GetDateTime(item.Key) == VariantBlankDate;
                                                    if (logError)
                                                    {
                                                        if (isReadOnlyItem) HealthCheckerFeedback.LogTableWarning("znotes", dataReader, "Field 'znotes.datemodified' value is empty but should have a value", "id", "Unique ID", willOverzealouslyLogError);
                                                        else HealthCheckerFeedback.LogTableError("znotes", dataReader, "Field 'znotes.datemodified' value is empty but should have a value", "id", "Unique ID", willOverzealouslyLogError);
                                                        willOverzealouslyLogError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "state":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckRequired))
                                                {
                                                    // A null or zero state counts as missing. Read-only
                                                    // rows (state "2") can never match this test, so the
                                                    // warning branch below only applies when state
                                                    // itself is the problem on another column.
                                                    bool logError = dataReader.IsDBNull(item.Key) || dataReader.GetInt16Safe(item.Key) == 0;
                                                    if (logError)
                                                    {
                                                        if (isReadOnlyItem) HealthCheckerFeedback.LogTableWarning("znotes", dataReader, "Field 'znotes.state' value is empty but should have a value", "id", "Unique ID", willOverzealouslyLogError);
                                                        else HealthCheckerFeedback.LogTableError("znotes", dataReader, "Field 'znotes.state' value is empty but should have a value", "id", "Unique ID", willOverzealouslyLogError);
                                                        willOverzealouslyLogError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "zn_priority":
                                            {
                                                // The priority must lie between 0 and 9. A zero
                                                // value skips both the minimum and maximum
                                                // comparisons, and nulls are never checked. For
                                                // example, -1 is logged as below the minimum and 12
                                                // as above the maximum.
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinValue))
                                                {
                                                    if (!dataReader.IsDBNull(item.Key))
                                                    {
                                                        decimal fieldValue = dataReader.GetDecimalSafe(item.Key);

                                                        decimal minimumValue = new decimal(0);
                                                        // The value shown in the message comes from
                                                        // GetDecimalSafe, while the comparison itself is
                                                        // made by FieldValueIsLess on the reader column.
                                                        bool logError = fieldValue != 0 && dataReader.FieldValueIsLess(item.Key, minimumValue);
                                                        if (logError)
                                                        {
                                                            HealthCheckerFeedback.LogTableError("znotes", dataReader, string.Format("Field 'znotes.zn_priority' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fieldValue, minimumValue), "id", "Unique ID", willOverzealouslyLogError);
                                                            willOverzealouslyLogError = false;
                                                        }
                                                    }
                                                }

                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMaxValue))
                                                {
                                                    if (!dataReader.IsDBNull(item.Key))
                                                    {
                                                        decimal fieldValue = dataReader.GetDecimalSafe(item.Key);

                                                        decimal maximumValue = new decimal(9);
                                                        // The maximum check uses the same pattern as the
                                                        // minimum: the comparison runs through
                                                        // FieldValueIsGreater, and a zero value is excluded
                                                        // by the test in front of it.
                                                        bool logError = fieldValue != 0 && dataReader.FieldValueIsGreater(item.Key, maximumValue);
                                                        if (logError)
                                                        {
                                                            HealthCheckerFeedback.LogTableError("znotes", dataReader, string.Format("Field 'znotes.zn_priority' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fieldValue, maximumValue), "id", "Unique ID", willOverzealouslyLogError);
                                                            willOverzealouslyLogError = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;
                                    } // switch
                                } // if
                            } // for
                        } // while

                        // Closes the reader once the loop ends, whether it ran to the last row or
                        // stopped because of cancellation.
                        dataReader.Close();
                        dataReader = null;
                    } // if

                    HealthCheckerFeedback.LogEndTime("DHC.Table.znotes,Summary,Invalid values");
                } // if

                // The Duplicate rule's start and end times are logged even when the inner check is
                // skipped because of cancellation, a pre-migration check or a missing id column.
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicate))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.znotes,Summary,Duplicates");
                    
                    // Duplicate ids are not checked in pre-migration mode, which matches the id
                    // check above, where zero ids are accepted in that mode.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && allFields.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Returns one row for each id value stored more than once, not one row per
                        // duplicate record. GROUP BY puts NULLs into one group, so two or more
                        // null ids also come back here as a single row.
                        SqlDataReader dataReader = Database.GetDataReader("SELECT [id], count(*) FROM [znotes] GROUP BY [id] HAVING count(*) > 1", "znotes");
                        if (dataReader != null)
                        {
                            int recordCounter = 0;

                            // Unlike the full scan, this loop does not test for cancellation
                            // between rows.
                            while (dataReader.Read())
                            {
                                // The last argument is true for the first row and again each time
                                // the counter wraps after 100,000 rows. So 250,001 rows would pass
                                // true three times: at rows 1, 100,001 and 200,001.
                                HealthCheckerFeedback.LogTableError("znotes", dataReader, "Duplicate values '" + dataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", recordCounter == 0);

                                recordCounter++;
                                if (recordCounter == 100000)
                                    recordCounter = 0;
                            }

                            dataReader.Close();
                            dataReader = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.znotes,Summary,Duplicates");
                } // if

                // Each orphan lookup needs zn_account and zn_module in znotes, and it checks the
                // parent table's key columns before it runs its query. A note is only checked
                // against the parent table that its zn_module value selects.
                if (DoCheckRule(HealthCheckerRuleTypes.Orphan))
                {
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allFields.Contains("zn_account") && allFields.Contains("zn_module"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.znotes,pname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // The parent table's column list is looked up in the context of znotes. If
                        // pname lacks pn_account, the query is skipped but the start and end times
                        // are still logged.
                        string[] relatedTable_allFields = Database.GetAllFieldNames("pname", "znotes");
                        if (relatedTable_allFields.Contains("pn_account"))
                        {
                            // The left join keeps notes whose module is 'P' and whose first eight
                            // account characters match no pn_account. A null parent key in the
                            // result marks a missing parent row.
                            SqlDataReader dataReader = Database.GetDataReader("SELECT child.* FROM [znotes] child LEFT OUTER JOIN [pname] parent on SUBSTRING(child.[zn_account], 1, 8) = parent.[pn_account] and child.[zn_module] = 'P' where parent.[pn_account] is null and (SUBSTRING(child.[zn_account], 1, 8) <> '' or child.[zn_module] <> '') and (child.[zn_module] = 'P')", "znotes");
                            if (dataReader != null)
                            {
                                int recordCounter = 0;

                                while (dataReader.Read())
                                {
                                    // PadRight(255) makes sure Substring(0, 8) cannot run past the
                                    // end of a short value. For example, "AB" becomes "AB"
                                    // followed by six spaces in the key display; a null account
                                    // reads as an empty string and is padded the same way.
                                    HealthCheckerFeedback.LogTableError("znotes", dataReader, "Referential integrity issue. No matching record can be found in 'pname' for foreign key '"
                                            + dataReader["zn_account"].ToString().PadRight(255).Substring(0, 8).ToKeyDisplayText() + "|"
                                            + dataReader["zn_module"].ToKeyDisplayText() + "'", "id", "Unique ID", recordCounter == 0);

                                    recordCounter++;
                                    if (recordCounter == 100000)
                                        recordCounter = 0;
                                }

                                dataReader.Close();
                                dataReader = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.znotes,pname,Orphans");
                    }

                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allFields.Contains("zn_account") && allFields.Contains("zn_module"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.znotes,sname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        string[] relatedTable_allFields = Database.GetAllFieldNames("sname", "znotes");
                        if (relatedTable_allFields.Contains("sn_account"))
                        {
                            // Same orphan query as for pname, but for notes whose module is 'S',
                            // matched against sname.sn_account on the first eight account
                            // characters.
                            SqlDataReader dataReader = Database.GetDataReader("SELECT child.* FROM [znotes] child LEFT OUTER JOIN [sname] parent on SUBSTRING(child.[zn_account], 1, 8) = parent.[sn_account] and child.[zn_module] = 'S' where parent.[sn_account] is null and (SUBSTRING(child.[zn_account], 1, 8) <> '' or child.[zn_module] <> '') and (child.[zn_module] = 'S')", "znotes");
                            if (dataReader != null)
                            {
                                int recordCounter = 0;

                                while (dataReader.Read())
                                {
                                    // Builds the foreign key display the same way as for pname:
                                    // the first eight padded account characters, then the module.
                                    HealthCheckerFeedback.LogTableError("znotes", dataReader, "Referential integrity issue. No matching record can be found in 'sname' for foreign key '"
                                            + dataReader["zn_account"].ToString().PadRight(255).Substring(0, 8).ToKeyDisplayText() + "|"
                                            + dataReader["zn_module"].ToKeyDisplayText() + "'", "id", "Unique ID", recordCounter == 0);

                                    recordCounter++;
                                    if (recordCounter == 100000)
                                        recordCounter = 0;
                                }

                                dataReader.Close();
                                dataReader = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.znotes,sname,Orphans");
                    }

                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allFields.Contains("zn_account") && allFields.Contains("zn_module"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.znotes,nacnt,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        string[] relatedTable_allFields = Database.GetAllFieldNames("nacnt", "znotes");
                        // The nacnt key has two parts, so both parent columns must exist before
                        // the query runs.
                        if (relatedTable_allFields.Contains("na_acnt") && relatedTable_allFields.Contains("na_cntr"))
                        {
                            // The account is split into two parts. SQL SUBSTRING counts from 1, so
                            // characters 1 to 8 are compared with na_acnt and characters 9 to 12
                            // with na_cntr, and only notes with module 'N' are checked.
                            SqlDataReader dataReader = Database.GetDataReader("SELECT child.* FROM [znotes] child LEFT OUTER JOIN [nacnt] parent on SUBSTRING(child.[zn_account], 1, 8) = parent.[na_acnt] and SUBSTRING(child.[zn_account], 9, 4) = parent.[na_cntr] and child.[zn_module] = 'N' where parent.[na_acnt] is null and (SUBSTRING(child.[zn_account], 1, 8) <> '' or SUBSTRING(child.[zn_account], 9, 4) <> '' or child.[zn_module] <> '') and (child.[zn_module] = 'N')", "znotes");
                            if (dataReader != null)
                            {
                                int recordCounter = 0;

                                while (dataReader.Read())
                                {
                                    // The C# Substring calls count from 0, so Substring(0, 8) and
                                    // Substring(8, 4) pick the same characters as SUBSTRING(…, 1,
                                    // 8) and SUBSTRING(…, 9, 4) in the query. The padding keeps
                                    // both calls within range for account values shorter than 12
                                    // characters.
                                    HealthCheckerFeedback.LogTableError("znotes", dataReader, "Referential integrity issue. No matching record can be found in 'nacnt' for foreign key '"
                                            + dataReader["zn_account"].ToString().PadRight(255).Substring(0, 8).ToKeyDisplayText() + "|"
                                            + dataReader["zn_account"].ToString().PadRight(255).Substring(8, 4).ToKeyDisplayText() + "|"
                                            + dataReader["zn_module"].ToKeyDisplayText() + "'", "id", "Unique ID", recordCounter == 0);

                                    recordCounter++;
                                    if (recordCounter == 100000)
                                        recordCounter = 0;
                                }

                                dataReader.Close();
                                dataReader = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.znotes,nacnt,Orphans");
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.znotes,Orphans");
                } // if
            }

            // Always reached, including when znotes does not exist, so it matches the
            // LogPhaseStart call at the top of the method.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
