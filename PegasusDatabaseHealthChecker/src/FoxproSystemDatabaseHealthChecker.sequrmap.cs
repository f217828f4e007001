using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class FoxproSystemDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Validates table sequrmap: unreadable decimals, old or impossible dates, blank required
        /// fields and duplicate ids. A missing table logs only the phase start and end.
        /// </summary>
        private void ValidateTable_sequrmap()
        {
            HealthCheckerFeedback.LogPhaseStart("Table sequrmap", "sequrmap", "System User Role Map");

            if (Database.DoesTableExist("sequrmap"))
            {
                string[] FieldNames = Database.GetAllFieldNames("sequrmap");

                List<string> PrimaryDecimalKeys = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.Missing) && FieldNames.Contains("id"))
                    PrimaryDecimalKeys.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.Missing) && FieldNames.Contains("userid"))
                    PrimaryDecimalKeys.Add("userid");

                // Ordinals are the field-name index plus one because the query puts recno ahead of
                // every column, so "id" at index 0 of FieldNames is column 1 in the reader.
                List<KeyValuePair<int, string>> PrimaryDateKeys = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.OldWarning) && FieldNames.Contains("datecreated"))
                    PrimaryDateKeys.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.OldWarning) && FieldNames.Contains("datemodified"))
                    PrimaryDateKeys.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));

                // Blank checks are queued for every present field here and gated by the Blank rule
                // per row, so this list fills even when the Missing and OldWarning lists stay
                // empty.
                List<KeyValuePair<int, string>> FullKeyValidation = new List<KeyValuePair<int, string>>();
                if (FieldNames.Contains("id"))
                    FullKeyValidation.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("id") + 1, "id"));
                if (FieldNames.Contains("datecreated"))
                    FullKeyValidation.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (FieldNames.Contains("datemodified"))
                    FullKeyValidation.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (FieldNames.Contains("state"))
                    FullKeyValidation.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("state") + 1, "state"));

                if (PrimaryDecimalKeys.Count > 0 || PrimaryDateKeys.Count > 0 || FullKeyValidation.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.sequrmap,Summary,Invalid values");

                    // recno shifts all table columns right by one; the ordinals built above depend
                    // on this column staying first.
                    var reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM sequrmap");
                    if (reader != null)
                    {
                        int count = 0;
                        bool firstRow = true;
                        int progressPromptBatch = 0;

                        string value = string.Empty;

                        // Cancellation is checked once per row, so a cancel takes effect between
                        // records, not mid-row.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // Recreated per row so a field that failed to read is skipped only for
                            // that record.
                            List<string> ignoreDecimalFields = new List<string>();

                            foreach (var key in PrimaryDecimalKeys)
                            {
                                try
                                {
                                    value = reader[key].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // Matched on message text, so this branch depends on the
                                    // provider's English wording; any other message falls through
                                    // to the generic text.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("sequrmap", reader, "Cannot read value from 'sequrmap." + key + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstRow);
                                    else
                                        HealthCheckerFeedback.LogTableError("sequrmap", reader, "Cannot read value from 'sequrmap." + key + "'. Reason: " + ex.Message + ".", "id", "Id", firstRow);

                                    // Only InvalidOperationException marks the field as
                                    // unreadable; a read that fails with any other exception still
                                    // gets the blank check below.
                                    ignoreDecimalFields.Add(key);
                                    firstRow = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("sequrmap", reader, "Cannot read value from 'sequrmap." + key + "'. Reason: " + ex.Message + ".", "id", "Id", firstRow);
                                    firstRow = false;
                                }

                                // The counter sits inside the key loop, so it counts field reads,
                                // not rows; with both id and userid present a batch message
                                // appears every 50,000 rows.
                                count++;

                                if (count == 100000)
                                {
                                    progressPromptBatch++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", progressPromptBatch));
                                    count = 0;
                                }
                            }

                            foreach (var key in PrimaryDateKeys)
                            {
                                // Dates from 1753 to 1898 are warnings; before 1753 they are
                                // errors. These entries pass firstRow as true and never reset it.
                                if (!reader.IsDBNull(key.Key) && reader.GetDateTime(key.Key).Year < 1899)
                                {
                                    var badDate = reader.GetDateTime(key.Key);
                                    if (badDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("sequrmap", reader, "Invalid date '" + badDate.ToString("dd/MM/yyyy") + "' in field '" + key.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("sequrmap", reader, "Suspect date '" + badDate.ToString("dd/MM/yyyy") + "' in field '" + key.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // A state of 2 marks the record as deleted, which downgrades the
                            // blank-field errors below to warnings.
                            bool recordDeleted = (FieldNames.Contains("state") && reader["state"].ToString() == "2");

                            foreach (var key in FullKeyValidation)
                            {
                                // Skips fields whose decimal read already failed, so the same bad
                                // value is not reported twice.
                                if (!ignoreDecimalFields.Contains(key.Value))
                                {
                                    switch (key.Value)
                                    {
                                        case "id":

                                            if (DoCheckRule(HealthCheckerRuleTypes.Blank))
                                            {
                                                // During a pre-migration check a zero id is accepted
                                                // and only a null counts as blank.
                                                if (reader.IsDBNull(key.Key) || (reader.GetDecimalSafe(key.Key) == 0m && !IsPreMigrationHealthCheck))
                                                {
                                                    if (recordDeleted)
                                                        HealthCheckerFeedback.LogTableWarning("sequrmap", reader, "Field 'sequrmap.id' value is empty but should have a value", "id", "Id", firstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("sequrmap", reader, "Field 'sequrmap.id' value is empty but should have a value", "id", "Id", firstRow);
                                                    firstRow = false;
                                                }
                                            }
                                            break;

                                        case "datecreated":

                                            if (DoCheckRule(HealthCheckerRuleTypes.Blank))
                                            {
                                                // VariantBlankDate is the stored form of an empty
                                                // date, so it is treated the same as null.
                                                if (reader.IsDBNull(key.Key) || reader.GetDateTime(key.Key) == VariantBlankDate)
                                                {
                                                    if (recordDeleted)
                                                        HealthCheckerFeedback.LogTableWarning("sequrmap", reader, "Field 'sequrmap.datecreated' value is empty but should have a value", "id", "Id", firstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("sequrmap", reader, "Field 'sequrmap.datecreated' value is empty but should have a value", "id", "Id", firstRow);
                                                    firstRow = false;
                                                }
                                            }
                                            break;

                                        case "datemodified":

                                            if (DoCheckRule(HealthCheckerRuleTypes.Blank))
                                            {
                                                if (reader.IsDBNull(key.Key) || reader.GetDateTime(key.Key) == VariantBlankDate)
                                                {
                                                    if (recordDeleted)
                                                        HealthCheckerFeedback.LogTableWarning("sequrmap", reader, "Field 'sequrmap.datemodified' value is empty but should have a value", "id", "Id", firstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("sequrmap", reader, "Field 'sequrmap.datemodified' value is empty but should have a value", "id", "Id", firstRow);
                                                    firstRow = false;
                                                }
                                            }
                                            break;

                                        case "state":

                                            if (DoCheckRule(HealthCheckerRuleTypes.Blank))
                                            {
                                                // A state of 0 counts as blank, like null.
                                                if (reader.IsDBNull(key.Key) || reader.GetInt16Safe(key.Key) == 0)
                                                {
                                                    if (recordDeleted)
                                                        HealthCheckerFeedback.LogTableWarning("sequrmap", reader, "Field 'sequrmap.state' value is empty but should have a value", "id", "Id", firstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("sequrmap", reader, "Field 'sequrmap.state' value is empty but should have a value", "id", "Id", firstRow);
                                                    firstRow = false;
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        reader.Close();
                        reader = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.sequrmap,Summary,Invalid values");
                }

                // The Duplicates time markers are logged even when the check is skipped for
                // cancellation, pre-migration or a missing id column.
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.sequrmap,Summary,Duplicates");

                    // Duplicates are not checked in a pre-migration run or after a cancel.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && FieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        var reader = Database.GetDataReader("SELECT id, count(*) FROM sequrmap GROUP BY id HAVING count(*) > 1");
                        if (reader != null)
                        {
                            int count = 0;

                            while (reader.Read())
                            {
                                // Passes true for the first duplicate and again after every
                                // 100,000 rows, because count wraps to 0 there.
                                HealthCheckerFeedback.LogTableError("sequrmap", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", count == 0);
                                count++;
                                if (count == 100000)
                                    count = 0;
                            }
                            reader.Close();
                            reader = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.sequrmap,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
