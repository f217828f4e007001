/*
 * Checks the rows of the wclndr table in a SQL Server company database and reports bad values
 * through HealthCheckerFeedback. When the table exists, its column names decide which checks
 * apply, and the DoCheckRule switches narrow them further. Three field lists are built: required,
 * date and invalid-value. A single forward pass over every row then applies all three lists, and a
 * separate GROUP BY query looks for repeated ids. The isCorrected flag is shared by the row checks
 * and is passed to each logging call. LogPhaseStart and LogPhaseEnd bracket the whole run, and
 * LogStartTime/LogEndTime pairs bracket each sub-check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;
using System.Data;
using System.Data.SqlClient;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs the complete wclndr validation phase. It reads the schema first, then makes one
        /// streaming pass over the rows, then runs an optional duplicates query, stopping early if
        /// the run is cancelled.
        /// </summary>
        private void ValidateTable_wclndr()
        {
            // Start
            HealthCheckerFeedback.LogPhaseStart("Table wclndr", "wclndr", "Payroll Calendar");

            // If the table is missing, nothing is checked and only the phase start and end entries
            // are logged.
            if (Database.DoesTableExist("wclndr"))
            {
                // These column names decide which checks are added below. Their array positions
                // are also used later as reader ordinals.
                string[] tableFields = Database.GetAllFieldNames("wclndr", "");

                // Required fields
                List<String> requiredFields = new List<string>();

                // Required fields are only read as text in the row loop, to catch values the
                // provider cannot convert. Whether they are empty is judged later in the
                // invalid-value switch.
                if ((DoCheckRule(HealthCheckerRuleTypes.REQUIRED)) && (tableFields.Contains("id"))) requiredFields.Add("id");

                if ((DoCheckRule(HealthCheckerRuleTypes.REQUIRED)) && (tableFields.Contains("wd_period"))) requiredFields.Add("wd_period");

                // Date fields
                List<KeyValuePair<int, string>> mustHaveValueFields = new List<KeyValuePair<int, string>>();

                // The stored key is the column's index in tableFields and is passed straight to
                // reader.IsDBNull and GetDateTime. This relies on SELECT * returning columns in
                // the same order that GetAllFieldNames lists them.
                if ((DoCheckRule(HealthCheckerRuleTypes.DATE)) && (tableFields.Contains("datecreated"))) mustHaveValueFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated"), "datecreated"));

                if ((DoCheckRule(HealthCheckerRuleTypes.DATE)) && (tableFields.Contains("datemodified"))) mustHaveValueFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified"), "datemodified"));

                if ((DoCheckRule(HealthCheckerRuleTypes.DATE)) && (tableFields.Contains("wd_startdt"))) mustHaveValueFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wd_startdt"), "wd_startdt"));

                if ((DoCheckRule(HealthCheckerRuleTypes.DATE)) && (tableFields.Contains("wd_enddt"))) mustHaveValueFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wd_enddt"), "wd_enddt"));

                if ((DoCheckRule(HealthCheckerRuleTypes.DATE)) && (tableFields.Contains("wd_paydt"))) mustHaveValueFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wd_paydt"), "wd_paydt"));

                if ((DoCheckRule(HealthCheckerRuleTypes.DATE)) && (tableFields.Contains("sq_crdate"))) mustHaveValueFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("sq_crdate"), "sq_crdate"));

                if ((DoCheckRule(HealthCheckerRuleTypes.DATE)) && (tableFields.Contains("sq_amdate"))) mustHaveValueFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("sq_amdate"), "sq_amdate"));

                if ((DoCheckRule(HealthCheckerRuleTypes.DATE)) && (tableFields.Contains("wd_actpydt"))) mustHaveValueFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wd_actpydt"), "wd_actpydt"));

                // Fields to check for invalid value(s)
                List<KeyValuePair<int, string>> invalidValueFields = new List<KeyValuePair<int, string>>();

                // Unlike the two lists above, this list is filled whenever the column exists. Each
                // rule is instead tested per row inside the switch, so a field can be listed here
                // with no rule active for it.
                if (tableFields.Contains("id")) invalidValueFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("id"), "id"));

                if (tableFields.Contains("datecreated")) invalidValueFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated"), "datecreated"));

                if (tableFields.Contains("datemodified")) invalidValueFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified"), "datemodified"));

                if (tableFields.Contains("state")) invalidValueFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("state"), "state"));

                if (tableFields.Contains("wd_payfrq")) invalidValueFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wd_payfrq"), "wd_payfrq"));

                if (tableFields.Contains("wd_period")) invalidValueFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("wd_period"), "wd_period"));

                // Because invalidValueFields fills whenever any of its six columns exists, the row
                // scan runs for most table layouts even when every rule is switched off.
                if ((requiredFields.Count > 0) || (mustHaveValueFields.Count > 0) || (invalidValueFields.Count > 0))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    HealthCheckerFeedback.LogStartTime("DHC.Table.wclndr,Summary,Invalid values");

                    string sqlSelect = "SELECT * FROM [wclndr]";
                    // A null reader skips the row checks entirely, but the end time below is still
                    // logged so the timing pair stays matched.
                    SqlDataReader reader = Database.GetDataReader(sqlSelect, "wclndr", "");
                    if (reader != null)
                    {
                        int processed = 0;
                        // Starts true and becomes false after the first issue logged in the
                        // required or invalid-value checks. Every later call in this pass
                        // therefore receives false.
                        bool isCorrected = true;
                        int batch = 0;
                        string columnValue = string.Empty;
                        // The cancellation flag is tested before each row, so a cancel stops the
                        // pass between rows, and the reader is then closed normally.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // Check required fields
                            List<string> badFieldValueList = new List<string>();

                            foreach (string requiredField in requiredFields)
                            {
                                try
                                {
                                    // The value is read only to find out whether the provider can
                                    // convert it. The text itself is not examined.
                                    columnValue = reader[requiredField].ToString();
                                }
                                catch (InvalidOperationException iEx)
                                {
                                    // This exception's text is matched by its prefix to give a
                                    // clearer message when a stored decimal cannot be converted.
                                    if (iEx.Message.StartsWith("The provider could not determine the Decimal value"))
                                    {
                                        HealthCheckerFeedback.LogTableError("wclndr", reader, "Cannot read value from 'wclndr." + requiredField + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", isCorrected);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableError("wclndr", reader, "Cannot read value from 'wclndr." + requiredField + "'. Reason: " + iEx.Message + ".", "id", "Unique ID", isCorrected);
                                    }
                                    // Recording the field here makes the invalid-value loop skip
                                    // it for this row, so the same unreadable value is not read a
                                    // second time. The general catch below does not record the
                                    // field.
                                    badFieldValueList.Add(requiredField);
                                    isCorrected = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("wclndr", reader, "Cannot read value from 'wclndr." + requiredField + "'. Reason: " + ex.Message + ".", "id", "Unique ID", isCorrected);
                                    isCorrected = false;
                                }
                                // The counter rises once per required field per row, not once per
                                // row. With both id and wd_period present, the batch message
                                // appears every 50,000 rows, and with no required fields it never
                                // appears.
                                if (++processed == 100000)
                                {
                                    ++batch;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batch));
                                    processed = 0;
                                }
                            }

                            // Check for invalid (pre 1899) dates
                            foreach (KeyValuePair<int, string> mustHaveValueField in mustHaveValueFields)
                            {
                                // Dates from 1899 onwards pass. Older dates are examined again
                                // below.
                                if (!reader.IsDBNull(mustHaveValueField.Key) && reader.GetDateTime(mustHaveValueField.Key).Year < 1899)
                                {
                                    DateTime columnDate = reader.GetDateTime(mustHaveValueField.Key);
                                    // A year before 1753 is logged as an error and 1753 to 1898 as
                                    // a warning. For example, 1700 gives an error and 1800 gives a
                                    // warning. Both calls pass true and leave isCorrected
                                    // unchanged.
                                    if (columnDate.Year < 1753)
                                    {
                                        HealthCheckerFeedback.LogTableError("wclndr", reader, "Invalid date '" + columnDate.ToString("dd/MM/yyyy") + "' in field '" + mustHaveValueField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableWarning("wclndr", reader, "Suspect date '" + columnDate.ToString("dd/MM/yyyy") + "' in field '" + mustHaveValueField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // Check state field to see if record deleted
                            bool recordIsDeleted = (tableFields.Contains("state")) && (reader["state"].ToString() == "2");

                            // Check if must have value and has value
                            foreach (KeyValuePair<int, string> invalidValueField in invalidValueFields)
                            {
                                // Fields whose earlier read failed with InvalidOperationException
                                // are skipped for this row only.
                                if (!badFieldValueList.Contains(invalidValueField.Value))
                                {
                                    switch (invalidValueField.Value)
                                    {
                                        case "id":
                                            // Because && binds tighter than ||, a null id is
                                            // flagged even in a pre-migration check. A zero id is
                                            // flagged only when IsPreMigrationHealthCheck is
                                            // false.
                                            if ((DoCheckRule(HealthCheckerRuleTypes.MUST_HAVE_VALUE)) && ((reader.IsDBNull(invalidValueField.Key)) || (reader.GetInt32Safe(invalidValueField.Key) == 0) && !IsPreMigrationHealthCheck))
                                            {
                                                // A row whose state text is "2" is treated as
                                                // deleted, and its missing value is reported as a
                                                // warning instead of an error.
                                                if (recordIsDeleted) HealthCheckerFeedback.LogTableWarning("wclndr", reader, "Field 'wclndr.id' value is empty but should have a value", "id", "Unique ID", isCorrected);
                                                else HealthCheckerFeedback.LogTableError("wclndr", reader, "Field 'wclndr.id' value is empty but should have a value", "id", "Unique ID", isCorrected);
                                                isCorrected = false;
                                            }
                                            break;

                                        case "datecreated":
                                            // A null date or one equal to VariantBlankDate counts
                                            // as empty.
                                            if ((DoCheckRule(HealthCheckerRuleTypes.MUST_HAVE_VALUE)) && ((reader.IsDBNull(invalidValueField.Key)) || (reader.GetDateTime(invalidValueField.Key) == VariantBlankDate)))
                                            {
                                                if (recordIsDeleted) HealthCheckerFeedback.LogTableWarning("wclndr", reader, "Field 'wclndr.datecreated' value is empty but should have a value", "id", "Unique ID", isCorrected);
                                                else HealthCheckerFeedback.LogTableError("wclndr", reader, "Field 'wclndr.datecreated' value is empty but should have a value", "id", "Unique ID", isCorrected);
                                                isCorrected = false;
                                            }
                                            break;

                                        case "datemodified":
                                            if ((DoCheckRule(HealthCheckerRuleTypes.MUST_HAVE_VALUE)) && ((reader.IsDBNull(invalidValueField.Key)) || (reader.GetDateTime(invalidValueField.Key) == VariantBlankDate)))
                                            {
                                                if (recordIsDeleted) HealthCheckerFeedback.LogTableWarning("wclndr", reader, "Field 'wclndr.datemodified' value is empty but should have a value", "id", "Unique ID", isCorrected);
                                                else HealthCheckerFeedback.LogTableError("wclndr", reader, "Field 'wclndr.datemodified' value is empty but should have a value", "id", "Unique ID", isCorrected);
                                                isCorrected = false;
                                            }
                                            break;

                                        case "state":
                                            // A null state or a state of 0 counts as empty. The
                                            // same row may already be marked as deleted only if
                                            // its state is "2", so this downgrade cannot apply to
                                            // a zero state.
                                            if ((DoCheckRule(HealthCheckerRuleTypes.MUST_HAVE_VALUE)) && ((reader.IsDBNull(invalidValueField.Key)) || (reader.GetInt16Safe(invalidValueField.Key) == 0)))
                                            {
                                                if (recordIsDeleted) HealthCheckerFeedback.LogTableWarning("wclndr", reader, "Field 'wclndr.state' value is empty but should have a value", "id", "Unique ID", isCorrected);
                                                else HealthCheckerFeedback.LogTableError("wclndr", reader, "Field 'wclndr.state' value is empty but should have a value", "id", "Unique ID", isCorrected);
                                                isCorrected = false;
                                            }
                                            break;

                                        case "wd_payfrq":
                                            // Only the CODE rule governs this field. The
                                            // deleted-record downgrade does not apply, and
                                            // unrecognized codes are always warnings.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CODE))
                                            {
                                                // A null code is accepted without comment.
                                                if (!reader.IsDBNull(invalidValueField.Key))
                                                {
                                                    string columnValueString = reader.GetStringSafe(invalidValueField.Key);
                                                    // The accepted values are the empty string, "2",
                                                    // "4", "M" and "W", compared exactly. So "m" or " M"
                                                    // would be reported.
                                                    if ((columnValueString != "") && (columnValueString != "2") && (columnValueString != "4") && (columnValueString != "M") && (columnValueString != "W"))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wclndr", reader, "Unrecognized code '" + columnValueString.ToKeyDisplayText() + "' in field 'wclndr." + invalidValueField.Value + "'. Recognized codes are '[Empty], 2, 4, M, W'", "id", "Unique ID", isCorrected);
                                                        isCorrected = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "wd_period":
                                            // The minimum and maximum rules are tested
                                            // independently, so one wd_period value can produce up
                                            // to two messages, one from each rule.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MINUMUM_VALUE))
                                            {
                                                if (!reader.IsDBNull(invalidValueField.Key))
                                                {
                                                    decimal columnValueNumeric = reader.GetDecimalSafe(invalidValueField.Key);
                                                    decimal minimumValue = new decimal(-9);
                                                    // Zero is always accepted. For example, -10 is
                                                    // reported while -9 and 0 pass, and the comparison
                                                    // itself is left to FieldValueIsLess.
                                                    if ((columnValueNumeric != 0) && (reader.FieldValueIsLess(invalidValueField.Key, minimumValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wclndr", reader, string.Format("Field 'wclndr.wd_period' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", columnValueNumeric), "id", "Unique ID", isCorrected);
                                                        isCorrected = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MAXIMUM_VALUE))
                                            {
                                                if (!reader.IsDBNull(invalidValueField.Key))
                                                {
                                                    decimal maximumValueNumeric = reader.GetDecimalSafe(invalidValueField.Key);
                                                    decimal maximumValue = new decimal(99);
                                                    // Zero is exempt here as well. For example, 100 is
                                                    // reported while 99 passes.
                                                    if ((maximumValueNumeric != 0) && (reader.FieldValueIsGreater(invalidValueField.Key, maximumValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wclndr", reader, string.Format("Field 'wclndr.wd_period' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", maximumValueNumeric), "id", "Unique ID", isCorrected);
                                                        isCorrected = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // The row reader is closed before the duplicates query opens its own
                        // reader.
                        reader.Close();
                        reader = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.wclndr,Summary,Invalid values");
                }

                // The start and end times are logged whenever the DUPLICATES rule is active, even
                // if the inner check is skipped.
                if (DoCheckRule(HealthCheckerRuleTypes.DUPLICATES))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wclndr,Summary,Duplicates");

                    // The duplicate search is skipped when the run is cancelled, during a
                    // pre-migration check, or when the table has no id column.
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (!IsPreMigrationHealthCheck) && (tableFields.Contains("id")))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Check id
                        string sqlSelect = "SELECT [id], count(*) FROM [wclndr] GROUP BY [id] HAVING count(*) > 1";

                        // Each row returned is one id value that occurs more than once, together
                        // with its count.
                        SqlDataReader reader = Database.GetDataReader(sqlSelect, "wclndr", "");
                        if (reader != null)
                        {
                            int processed = 0;
                            while (reader.Read())
                            {
                                // The last argument is true only for the first duplicate and again
                                // after every 100,000 duplicates, because the counter resets at
                                // that point.
                                HealthCheckerFeedback.LogTableError("wclndr", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", processed == 0);
                                processed++;
                                // Resetting to zero makes the next call pass true again.
                                if (processed == 100000) processed = 0;
                            }
                            reader.Close();
                            reader = null;
                        }
                    }
                    // This closes the timing entry opened at the start of the duplicates check.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wclndr,Summary,Duplicates");
                }
            }

            // Finished
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
