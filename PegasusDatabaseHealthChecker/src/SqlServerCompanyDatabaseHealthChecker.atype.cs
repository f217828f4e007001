/*
 * Checks the "atype" cashbook-types table in a SQL Server company database and reports problems
 * through HealthCheckerFeedback as errors and warnings. ValidateTable_atype first reads the
 * table's column names and builds three lists from the columns that exist and the rules that are
 * switched on. It then streams every row once with a single reader, checking readability, very old
 * dates, and empty or unrecognised values. After that it runs grouped SQL queries for duplicate
 * keys. Each part is wrapped in LogStartTime/LogEndTime calls with matching keys, and LogPhaseEnd
 * closes the phase started at the top.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Validation

        #region Table atype

        /// <summary>
        /// Runs every atype check in one pass; the outcome is only what is written to
        /// HealthCheckerFeedback, and nothing is returned.
        /// </summary>
        private void ValidateTable_atype()
        {
            // Opens the phase that the LogPhaseEnd call at the end of the method closes, so every
            // path through the method must reach that call.
            HealthCheckerFeedback.LogPhaseStart("Table atype", "atype", "Cashbook Types");

            #region Does Table Exist
            // A missing table skips every check and goes straight to LogPhaseEnd, so it is not
            // reported as an error here.
            if (Database.DoesTableExist("atype"))
            {
                #region Get Field Names
                // Column names are looked up once and reused, so each check below runs only when
                // its column exists; a missing column is skipped silently.
                string[] fields = Database.GetAllFieldNames("atype", "");
                // BlankFields holds columns whose raw value is read as a string just to prove it
                // can be read; at most "id" is added, and only under the readable-fields rule.
                List<string> BlankFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.RuleReadableFields))
                {
                    if (fields.Contains("id"))
                    {
                        BlankFields.Add("id");
                    }
                }
                // Each DateFields entry pairs a column's ordinal with its name, so the row loop
                // can call IsDBNull and GetDateTime by position instead of by name.
                List<KeyValuePair<int, string>> DateFields = new List<KeyValuePair<int, string>>();
                    
                if (DoCheckRule(HealthCheckerRuleTypes.RuleDateInCorrectMs))
                {
                    if (fields.Contains("datecreated"))
                    {
                        DateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
                    }
                }
                // Tests the same rule as the block above, once per date column; when the rule is
                // off, DateFields stays empty and no date checks run.
                if (DoCheckRule(HealthCheckerRuleTypes.RuleDateInCorrectMs))
                {
                    if (fields.Contains("datemodified"))
                    {
                        DateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
                    }
                }
                #endregion
                #region Which fields are available for us to process
                // IdentifiedFields lists up to eight known columns that are present, in a fixed
                // order, and drives the per-row switch below. A column found in the table but not
                // named here is never checked.
                List<KeyValuePair<int, string>> IdentifiedFields = new List<KeyValuePair<int, string>>();
                if (fields.Contains("id"))
                {
                    IdentifiedFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("id"), "id"));
                }
                if (fields.Contains("datecreated"))
                {
                    IdentifiedFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
                }
                if (fields.Contains("datemodified"))
                {
                    IdentifiedFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
                }
                if (fields.Contains("state"))
                {
                    IdentifiedFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("state"), "state"));
                }
                if (fields.Contains("ay_cbtype"))
                {
                    IdentifiedFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("ay_cbtype"), "ay_cbtype"));
                }
                if (fields.Contains("ay_desc"))
                {
                    IdentifiedFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("ay_desc"), "ay_desc"));
                }
                if (fields.Contains("ay_type"))
                {
                    IdentifiedFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("ay_type"), "ay_type"));
                }
                if (fields.Contains("ay_entry"))
                {
                    IdentifiedFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("ay_entry"), "ay_entry"));
                }
                #endregion
                #region Invalid Values, Duplicates Etc Result Summary
                // The row scan runs only if one of the lists has entries; with no known columns
                // present, the whole SELECT is skipped.
                if (BlankFields.Count > 0 || DateFields.Count > 0 || IdentifiedFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.atype,Summary,Invalid values");
                    // A null reader skips the row checks but still logs the end time, so the
                    // timing pair stays balanced.
                    SqlDataReader TableReader = Database.GetDataReader("SELECT * FROM [atype]", "atype", "");
                    if (TableReader != null)
                    {
                        // Rows and Batch are used only for progress messages, not for limits.
                        int Rows = 0, Batch = 0 ;
                        // PhaseSet starts true and becomes false after the first issue logged by
                        // the readability or field checks. It is passed to those log calls, so
                        // only that first issue gets true.
                        bool PhaseSet = true ;
                        string FieldValue = string.Empty;

                        // Cancellation is checked before each row is read, so a cancel stops the
                        // scan between rows and leaves the current row's checks complete.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && TableReader.Read())
                        {
                            #region Invalid Values
                            // Built again for each row, so a column that fails to read is skipped
                            // only for that row's field checks.
                            List<string> FieldsNotProcessed = new List<string>();
                            foreach (string FieldName in BlankFields)
                            {
                                try
                                {
                                    // The value is fetched by name and turned into a string only
                                    // to prove it can be read; the string itself is not checked.
                                    FieldValue = TableReader[FieldName].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // Only this provider message (a decimal too large for the
                                    // column) gets the friendlier explanation; any other
                                    // InvalidOperationException text is shown as it is.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                    {
                                        HealthCheckerFeedback.LogTableError("atype", TableReader, "Cannot read value from 'atype." + FieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "ay_cbtype", "Cashbook Code", PhaseSet);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableError("atype", TableReader, "Cannot read value from 'atype." + FieldName + "'. Reason: " + ex.Message + ".", "ay_cbtype", "Cashbook Code", PhaseSet);
                                    }
                                    // Only failures of type InvalidOperationException mark the
                                    // column as unreadable for the switch below; the general catch
                                    // logs but does not add it, so that column is still checked
                                    // later.
                                    FieldsNotProcessed.Add(FieldName);
                                    PhaseSet = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("atype", TableReader, "Cannot read value from 'atype." + FieldName + "'. Reason: " + ex.Message + ".", "ay_cbtype", "Cashbook Code", PhaseSet);
                                    PhaseSet = false;
                                }
                                // Rows advances inside the BlankFields loop, so progress only
                                // counts rows when "id" is in BlankFields. After 100000 increments
                                // the batch number goes up by one, a message is logged and the
                                // counter restarts at 0.
                                Rows++;
                                if (Rows == 100000)
                                {
                                    Batch++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", Batch));
                                    Rows = 0;
                                }
                            }
                            #endregion
                            #region Dates
                            // The dates are judged by year alone: a year from 1753 to 1898 (for
                            // example 1800) gives a warning, and a year before 1753 (for example
                            // 1700) gives an error. The message states the lower limit as
                            // 01/01/1753.
                            foreach (KeyValuePair<int, string> DateField in DateFields)
                            {
                                // IsDBNull is tested first because GetDateTime throws on a NULL
                                // value. NULL dates are left to the not-null checks in the switch.
                                if (!TableReader.IsDBNull(DateField.Key) && TableReader.GetDateTime(DateField.Key).Year < 1899)
                                {
                                    DateTime Val = TableReader.GetDateTime(DateField.Key);
                                    if (Val.Year < 1753)
                                    {
                                        // Date issues always pass true as the last argument and do
                                        // not clear PhaseSet, unlike the field checks below.
                                        HealthCheckerFeedback.LogTableError("atype", TableReader, "Invalid date '" + Val.ToString("dd/MM/yyyy") + "' in field '" + DateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableWarning("atype", TableReader, "Suspect date '" + Val.ToString("dd/MM/yyyy") + "' in field '" + DateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }
                            #endregion
                            #region Which fields are available for us to process
                            // If the row's state column reads as "2", each empty-field problem in
                            // that row is logged as a warning instead of an error. If the table
                            // has no state column, IsClosedState is false and all such problems
                            // are errors.
                            bool IsClosedState = fields.Contains("state") && TableReader["state"].ToString() == "2";
                            foreach (KeyValuePair<int, string> Field in IdentifiedFields)
                            {
                                // Skips columns that threw InvalidOperationException in the
                                // readability step for this row, so they are not read a second
                                // time.
                                if (!FieldsNotProcessed.Contains(Field.Value))
                                {
                                    switch (Field.Value)
                                    {
                                        case "id":
                                            // A NULL id is always reported. A zero id is reported
                                            // only when IsPreMigrationHealthCheck is false, so
                                            // before migration 0 is accepted as a value.
                                            if (DoCheckRule(HealthCheckerRuleTypes.RuleNotNull))
                                            { if (TableReader.IsDBNull(Field.Key) || (TableReader.GetInt32Safe(Field.Key) == 0 && !IsPreMigrationHealthCheck)) { if (IsClosedState) HealthCheckerFeedback.LogTableWarning("atype", TableReader, "Field 'atype.id' value is empty but should have a value", "ay_cbtype", "Cashbook Code", PhaseSet); else HealthCheckerFeedback.LogTableError("atype", TableReader, "Field 'atype.id' value is empty but should have a value", "ay_cbtype", "Cashbook Code", PhaseSet); PhaseSet = false; } }
                                            break;
                                        case "datecreated":
                                            // A date counts as empty when it is NULL or equals
                                            // VariantBlankDate; the same test is used for
                                            // datemodified.
                                            if (DoCheckRule(HealthCheckerRuleTypes.RuleNotNull))
                                            { if (TableReader.IsDBNull(Field.Key) || TableReader.GetDateTime(Field.Key) == VariantBlankDate) { if (IsClosedState) HealthCheckerFeedback.LogTableWarning("atype", TableReader, "Field 'atype.datecreated' value is empty but should have a value", "ay_cbtype", "Cashbook Code", PhaseSet); else HealthCheckerFeedback.LogTableError("atype", TableReader, "Field 'atype.datecreated' value is empty but should have a value", "ay_cbtype", "Cashbook Code", PhaseSet); PhaseSet = false; } }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RuleNotNull))
                                            { if (TableReader.IsDBNull(Field.Key) || TableReader.GetDateTime(Field.Key) == VariantBlankDate) { if (IsClosedState) HealthCheckerFeedback.LogTableWarning("atype", TableReader, "Field 'atype.datemodified' value is empty but should have a value", "ay_cbtype", "Cashbook Code", PhaseSet); else HealthCheckerFeedback.LogTableError("atype", TableReader, "Field 'atype.datemodified' value is empty but should have a value", "ay_cbtype", "Cashbook Code", PhaseSet); PhaseSet = false; } }
                                            break;
                                        case "state":
                                            // For state, 0 counts as empty just like NULL.
                                            if (DoCheckRule(HealthCheckerRuleTypes.RuleNotNull))
                                            { if (TableReader.IsDBNull(Field.Key) || TableReader.GetInt16Safe(Field.Key) == 0) { if (IsClosedState) HealthCheckerFeedback.LogTableWarning("atype", TableReader, "Field 'atype.state' value is empty but should have a value", "ay_cbtype", "Cashbook Code", PhaseSet); else HealthCheckerFeedback.LogTableError("atype", TableReader, "Field 'atype.state' value is empty but should have a value", "ay_cbtype", "Cashbook Code", PhaseSet); PhaseSet = false; } }
                                            break;
                                        case "ay_cbtype":
                                            // An empty string counts as empty, but a string of
                                            // spaces does not unless GetStringSafe trims it.
                                            if (DoCheckRule(HealthCheckerRuleTypes.RuleNotNull))
                                            { if (TableReader.IsDBNull(Field.Key) || TableReader.GetStringSafe(Field.Key) == "") { if (IsClosedState) HealthCheckerFeedback.LogTableWarning("atype", TableReader, "Field 'atype.ay_cbtype' value is empty but should have a value", "ay_cbtype", "Cashbook Code", PhaseSet); else HealthCheckerFeedback.LogTableError("atype", TableReader, "Field 'atype.ay_cbtype' value is empty but should have a value", "ay_cbtype", "Cashbook Code", PhaseSet); PhaseSet = false; } }
                                            break;
                                        case "ay_desc":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RuleNotNull))
                                            { if (TableReader.IsDBNull(Field.Key) || TableReader.GetStringSafe(Field.Key) == "") { if (IsClosedState) HealthCheckerFeedback.LogTableWarning("atype", TableReader, "Field 'atype.ay_desc' value is empty but should have a value", "ay_cbtype", "Cashbook Code", PhaseSet); else HealthCheckerFeedback.LogTableError("atype", TableReader, "Field 'atype.ay_desc' value is empty but should have a value", "ay_cbtype", "Cashbook Code", PhaseSet); PhaseSet = false; } }
                                            break;
                                        case "ay_type":
                                            // The valid-values check runs before the not-null
                                            // check and skips NULL. An empty string is neither
                                            // "P", "R" nor "T", so it gets an unrecognised-code
                                            // warning and then an empty-field report from the next
                                            // block.
                                            if (DoCheckRule(HealthCheckerRuleTypes.RuleValidValues))
                                            { if (!TableReader.IsDBNull(Field.Key)) { string Val = TableReader.GetStringSafe(Field.Key); if (Val != "P" && Val != "R" && Val != "T") { HealthCheckerFeedback.LogTableWarning("atype", TableReader, "Unrecognized code '" + Val.ToKeyDisplayText() + "' in field 'atype." + Field.Value + "'. Recognized codes are 'P, R, T'", "ay_cbtype", "Cashbook Code", PhaseSet); PhaseSet = false; } } }
                                            if (DoCheckRule(HealthCheckerRuleTypes.RuleNotNull))
                                            { if (TableReader.IsDBNull(Field.Key) || TableReader.GetStringSafe(Field.Key) == "") { if (IsClosedState) HealthCheckerFeedback.LogTableWarning("atype", TableReader, "Field 'atype.ay_type' value is empty but should have a value", "ay_cbtype", "Cashbook Code", PhaseSet); else HealthCheckerFeedback.LogTableError("atype", TableReader, "Field 'atype.ay_type' value is empty but should have a value", "ay_cbtype", "Cashbook Code", PhaseSet); PhaseSet = false; } }
                                            break;
                                        case "ay_entry":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RuleNotNull))
                                            { if (TableReader.IsDBNull(Field.Key) || TableReader.GetStringSafe(Field.Key) == "") { if (IsClosedState) HealthCheckerFeedback.LogTableWarning("atype", TableReader, "Field 'atype.ay_entry' value is empty but should have a value", "ay_cbtype", "Cashbook Code", PhaseSet); else HealthCheckerFeedback.LogTableError("atype", TableReader, "Field 'atype.ay_entry' value is empty but should have a value", "ay_cbtype", "Cashbook Code", PhaseSet); PhaseSet = false; } }
                                            break;

                                    }
                                }
                            }
                            #endregion
                        }
                        // The reader is closed once the loop ends, whether every row was read or
                        // the process was cancelled.
                        TableReader.Close();
                        TableReader = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.atype,Summary,Invalid values");
                }
                #endregion
                #region Duplicates Result Summary
                // Duplicate checks use their own rule and their own queries, so they run even when
                // the row scan was skipped.
                if (DoCheckRule(HealthCheckerRuleTypes.RuleDuplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.atype,Summary,Duplicates");
                    // Checked once before both duplicate queries, so a cancel during the row scan
                    // skips them.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        if (fields.Contains("ay_cbtype"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            // The query returns one row per ay_cbtype value that appears more than
                            // once. A unique table returns no rows and logs nothing.
                            SqlDataReader ReferencesReader = Database.GetDataReader("SELECT [ay_cbtype], count(*) FROM [atype] GROUP BY [ay_cbtype] HAVING count(*) > 1",
                            "atype",
                                                                                     "");
                            if (ReferencesReader != null)
                            {

                                int Rows = 0;
                                while (ReferencesReader.Read())
                                {
                                    // The last argument is true only for the first duplicate and
                                    // again just after each 100000-row reset.
                                    HealthCheckerFeedback.LogTableError("atype", ReferencesReader, "Duplicate values '" + ReferencesReader.GetExpression("ay_cbtype") + "' found in 'ay_cbtype'. This should be unique.", "ay_cbtype", "Cashbook Code", (Rows == 0));
                                    Rows++;
                                    if (Rows == 100000)
                                        Rows = 0;
                                }
                                ReferencesReader.Close();
                                ReferencesReader = null;
                            }
                        }
                        // Duplicate ids are not looked for in a pre-migration check, just as a
                        // zero id is accepted there; cancellation is tested again after the
                        // ay_cbtype query.
                        if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck)
                        {
                            if (fields.Contains("id"))
                            {
                                HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                                SqlDataReader ReferencesReader = Database.GetDataReader("SELECT [id], count(*) FROM [atype] GROUP BY [id] HAVING count(*) > 1",
                                "atype",
                                                                                         "");
                                if (ReferencesReader != null)
                                {

                                    int Rows = 0;
                                    while (ReferencesReader.Read())
                                    {
                                        // Uses "id" as the key column and label, unlike the row
                                        // checks, which identify rows by ay_cbtype.
                                        HealthCheckerFeedback.LogTableError("atype", ReferencesReader, "Duplicate values '" + ReferencesReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (Rows == 0));
                                        Rows++;
                                        if (Rows == 100000)
                                            Rows = 0;
                                    }
                                    ReferencesReader.Close();
                                    ReferencesReader = null;
                                }
                            }
                        }
                    }
                    // Logged even if cancellation skipped the queries, so the Duplicates start and
                    // end times stay paired.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.atype,Summary,Duplicates");
                }
                #endregion
            }
            #endregion
            // Reached on every path, including when the table does not exist, so the phase opened
            // at the top is always closed.
            HealthCheckerFeedback.LogPhaseEnd();
        }

        #endregion

        #endregion
    }
}
