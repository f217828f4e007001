/*
 * Runs the health-check phase for table sequsrgrp and records its findings through the shared
 * HealthCheckerFeedback state. If the table exists, it builds lists of columns to check from the
 * columns actually present and from the enabled rule types. It then scans every row with one
 * reader: it forces reads of non-null fields to catch unreadable values, flags dates before 1899,
 * and flags empty key values, as warnings on rows whose state is 2 and as errors otherwise. A
 * second query reports duplicated id values. Cancellation stops the row scan and skips the
 * duplicate stage, and the phase is always closed so progress still advances when the table is
 * missing.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerSystemDatabaseHealthChecker: CoreHealthChecker
    {

        #region Internal Methods

        #region table  validations
        #region sequsrgrp

        private void ValidateTable_sequsrgrp()
        {
            // Registers the sequsrgrp table entry with its caption, so every error below is
            // attached to it rather than to a new uncaptioned entry.
            HealthCheckerFeedback.LogPhaseStart("Table sequsrgrp", "sequsrgrp", "Notification User");
            if (Database.DoesTableExist("sequsrgrp"))
            {
                // Ordinals taken from positions in this array are later used on the SELECT *
                // reader, so the array must list columns in the same order the reader returns
                // them.
                string[] fieldNames = Database.GetAllFieldNames("sequsrgrp");

                // non nullable fields
                var nonNullableFields = new List<string>();
                // Only id is forced through a read, and only when the non-null rule is enabled and
                // the column exists.
                if (DoCheckRule(HealthCheckerRuleTypes.NonNullFields))
                {
                    if (fieldNames.Contains("id"))
                        nonNullableFields.Add("id");
                }

                // datatime vlaues that cannot be prior to 1800 (or some other cutoff date). These are probably corruptions
                var alignmentCheckFields = new List<KeyValuePair<int, string>>();
                // Each entry pairs the column ordinal, used for typed reads, with the column name,
                // used in messages.
                if (DoCheckRule(HealthCheckerRuleTypes.AlignmentTargetData))
                {
                    if (fieldNames.Contains("datecreated"))
                        alignmentCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                    if (fieldNames.Contains("datemodified"))
                        alignmentCheckFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                }

                // values used in join or filter clauses
                // if these have 'padding' then performance suffers, especially on bigger tables
                var filterClauseKeys = new List<KeyValuePair<int, string>>();
                // These are collected whatever rules are enabled; each case below checks the
                // NonNullPaddedFieldValues rule itself before flagging anything.
                if (fieldNames.Contains("id"))
                    filterClauseKeys.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id"), "id"));
                if (fieldNames.Contains("datecreated"))
                    filterClauseKeys.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (fieldNames.Contains("datemodified"))
                    filterClauseKeys.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (fieldNames.Contains("state"))
                    filterClauseKeys.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state"), "state"));

                // The full table scan runs only when at least one list has something to check.
                if (nonNullableFields.Count > 0 || alignmentCheckFields.Count > 0 || filterClauseKeys.Count > 0)
                {
                    // 'invalid values'
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.sequsrgrp,Summary,Invalid values");
                    // A null reader skips the scan but still records the end time.
                    var reader = Database.GetDataReader("SELECT * FROM [sequsrgrp]", "sequsrgrp");
                    if (reader != null)
                    {
                        int nn = 0;
                        // Set false after the first problem and never reset for later rows, so
                        // only the first problem of the whole scan raises immediate feedback; the
                        // rest are stored silently.
                        bool firstReaderErrorForThisLine = true;
                        int batch = 0;
                        string fieldTextValue = string.Empty;
                        // Cancellation is checked before each row is read, so a cancel stops the
                        // scan after the current row.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // Fields that could not be read on this row are skipped by the
                            // empty-value checks below.
                            var unreadableFields = new List<string>();
                            foreach (var fieldName in nonNullableFields)
                            {

                                try
                                {
                                    // this is done to hit the values of the fields so the field checking below catches them out of range etc
                                    fieldTextValue = reader[fieldName].ToString();
                                }
                                catch (InvalidOperationException ioEx)
                                {
                                    // only log first one because after closing the reader everything else gets screwed up
                                    if (ioEx.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("sequsrgrp", reader, "Cannot read value from 'sequsrgrp." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstReaderErrorForThisLine);
                                    else
                                        HealthCheckerFeedback.LogTableError("sequsrgrp", reader, "Cannot read value from 'sequsrgrp." + fieldName + "'. Reason: " + ioEx.Message + ".", "id", "Id", firstReaderErrorForThisLine);
                                    // Only InvalidOperationException failures are added here; a
                                    // field that fails with another exception still goes through
                                    // the empty-value checks.
                                    unreadableFields.Add(fieldName);
                                    firstReaderErrorForThisLine = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("sequsrgrp", reader, "Cannot read value from 'sequsrgrp." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", firstReaderErrorForThisLine);
                                    firstReaderErrorForThisLine = false;
                                }
                                // Counts field reads, not rows, and posts a batch message every
                                // 100000 reads; with only id in the list this equals one message
                                // per 100000 rows.
                                nn++;
                                if (nn == 100000)
                                {
                                    batch++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batch));
                                    nn = 0;
                                }
                            }
                            // very old dates
                            foreach (var fieldKeyPair in alignmentCheckFields)
                            {
                                // The null check prevents GetDateTime on a null; a year of 1600 is
                                // logged as an error, 1850 as a warning and 1900 passes.
                                if (!reader.IsDBNull(fieldKeyPair.Key) && reader.GetDateTime(fieldKeyPair.Key).Year < 1899)
                                {
                                    var checkingDate = reader.GetDateTime(fieldKeyPair.Key);
                                    // 1753 is the earliest year the SQL Server datetime type can
                                    // hold.
                                    if (checkingDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("sequsrgrp", reader, "Invalid date '" + checkingDate.ToString("dd/MM/yyyy") + "' in field '" + fieldKeyPair.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("sequsrgrp", reader, "Suspect date '" + checkingDate.ToString("dd/MM/yyyy") + "' in field '" + fieldKeyPair.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // pre-post record stuff
                            bool isPreRecord = fieldNames.Contains("state") && reader["state"].ToString() == "2";
                            // filter clause keys
                            foreach (var fieldKeyPair in filterClauseKeys)
                            {
                                // For each readable key field, a null or default value counts as
                                // empty; rows whose state reads as "2" get warnings instead of
                                // errors.
                                if (!unreadableFields.Contains(fieldKeyPair.Value))
                                {
                                    switch (fieldKeyPair.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NonNullPaddedFieldValues))
                                            {
                                                // Null is always flagged, but 0 is flagged only
                                                // outside a pre-migration check; for example id 0 is
                                                // an error normally and is accepted pre-migration,
                                                // while a null id is flagged in both.
                                                if (reader.IsDBNull(fieldKeyPair.Key) ? true : (reader.GetInt32Safe(fieldKeyPair.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    if (isPreRecord)
                                                        HealthCheckerFeedback.LogTableWarning("sequsrgrp", reader, "Field 'sequsrgrp." + fieldKeyPair.Value + "' value is empty but should have a value", "id", "Id", firstReaderErrorForThisLine);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("sequsrgrp", reader, "Field 'sequsrgrp." + fieldKeyPair.Value + "' value is empty but should have a value", "id", "Id", firstReaderErrorForThisLine);
                                                    firstReaderErrorForThisLine = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NonNullPaddedFieldValues))
                                            {
                                                // An empty date is null or equal to
                                                // VariantBlankDate.
                                                if (reader.IsDBNull(fieldKeyPair.Key) ? true : (reader.GetDateTime(fieldKeyPair.Key) == VariantBlankDate))
                                                {
                                                    if (isPreRecord)
                                                        HealthCheckerFeedback.LogTableWarning("sequsrgrp", reader, "Field 'sequsrgrp." + fieldKeyPair.Value + "' value is empty but should have a value", "id", "Id", firstReaderErrorForThisLine);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("sequsrgrp", reader, "Field 'sequsrgrp." + fieldKeyPair.Value + "' value is empty but should have a value", "id", "Id", firstReaderErrorForThisLine);
                                                    firstReaderErrorForThisLine = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NonNullPaddedFieldValues))
                                            {
                                                if (reader.IsDBNull(fieldKeyPair.Key) ? true : (reader.GetDateTime(fieldKeyPair.Key) == VariantBlankDate))
                                                {
                                                    if (isPreRecord)
                                                        HealthCheckerFeedback.LogTableWarning("sequsrgrp", reader, "Field 'sequsrgrp." + fieldKeyPair.Value + "' value is empty but should have a value", "id", "Id", firstReaderErrorForThisLine);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("sequsrgrp", reader, "Field 'sequsrgrp." + fieldKeyPair.Value + "' value is empty but should have a value", "id", "Id", firstReaderErrorForThisLine);
                                                    firstReaderErrorForThisLine = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NonNullPaddedFieldValues))
                                            {
                                                // A null or zero state is flagged; on such a row
                                                // isPreRecord is false, so the result is always an
                                                // error.
                                                if (reader.IsDBNull(fieldKeyPair.Key) ? true : reader.GetInt16Safe(fieldKeyPair.Key) == 0)
                                                {
                                                    if (isPreRecord)
                                                        HealthCheckerFeedback.LogTableWarning("sequsrgrp", reader, "Field 'sequsrgrp." + fieldKeyPair.Value + "' value is empty but should have a value", "id", "Id", firstReaderErrorForThisLine);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("sequsrgrp", reader, "Field 'sequsrgrp." + fieldKeyPair.Value + "' value is empty but should have a value", "id", "Id", firstReaderErrorForThisLine);
                                                    firstReaderErrorForThisLine = false;
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // Closed whether the loop ended normally or because of a cancel.
                        reader.Close(); reader = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.sequsrgrp,Summary,Invalid values");
                }

                // Duplicates
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.sequsrgrp,Summary,Duplicates");
                    // Skipped when already cancelled, during a pre-migration check, or when the
                    // table has no id column; the timing start and end calls still pair up.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Returns one row per id value that occurs more than once, so a value
                        // stored three times is reported once.
                        var reader = Database.GetDataReader("SELECT [id], count(*) FROM [sequsrgrp] GROUP BY [id] HAVING count(*) > 1", "sequsrgrp");
                        if (reader != null)
                        {
                            int nn = 0;
                            while (reader.Read())
                            {
                                // Immediate feedback is given for the 1st duplicate and then for
                                // every 100000th one after it, because nn resets to 0 after
                                // reaching 100000; the rest are recorded silently.
                                HealthCheckerFeedback.LogTableError("sequsrgrp", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", nn == 0);
                                nn++;
                                if (nn == 100000) nn = 0;
                            }
                            reader.Close(); reader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.sequsrgrp,Summary,Duplicates");
                }
            }

            // Runs even if the table does not exist, so the progress bar always advances by one
            // for this phase.
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion 
        #endregion
        #endregion

    }
}
