namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    using DatabaseConnectionDetails;
    using DatabaseHealthCheckerInterfaces;
    using ExtensionMethods;
    using Feedback;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Data;
    using System.Data.OleDb;
    using System.Linq;

    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// This checks the htrain table for unreadable ids, out-of-range or blank dates, blank
        /// required fields and duplicate ht_code or id values. Each check is applied only when its
        /// rule is enabled and its field exists.
        /// </summary>
        private void ValidateTable_htrain()
        {
            // LogPhaseEnd at the end of the method closes this phase even when the table does not
            // exist.
            HealthCheckerFeedback.LogPhaseStart("Table htrain", "htrain", "Training");

            // Check table exists
            if (Database.DoesTableExist("htrain"))
            {
                // Get field list
                var FieldNames = Database.GetAllFieldNames("htrain", "");

                // Build field lists

                List<string> NullCheck = new List<string>();
                // "id" is null-checked by reading it as text, so that values the provider cannot
                // convert are caught per row.
                if (DoCheckRule(HealthCheckerRuleTypes.NullCheck) && FieldNames.Contains("id")) NullCheck.Add("id");

                List<KeyValuePair<int, string>> BadDates = new List<KeyValuePair<int, string>>();
                // Reader ordinals are shifted by one because the query puts RecNo() in column 0
                // ahead of the table's own fields. For example, if "datecreated" is at index 2 in
                // FieldNames, it is read at ordinal 3. The BadStrings entries below rely on the
                // same offset, so removing the recno column would misalign every check.
                if (DoCheckRule(HealthCheckerRuleTypes.DateRangeCheckNullableFields) && FieldNames.Contains("datecreated")) BadDates.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateRangeCheckNullableFields) && FieldNames.Contains("datemodified")) BadDates.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateRangeCheckNullableFields) && FieldNames.Contains("sq_crdate")) BadDates.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateRangeCheckNullableFields) && FieldNames.Contains("sq_amdate")) BadDates.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));

                List<KeyValuePair<int, string>> BadStrings = new List<KeyValuePair<int, string>>();
                if (FieldNames.Contains("id")) BadStrings.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("id") + 1, "id"));
                if (FieldNames.Contains("datecreated")) BadStrings.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (FieldNames.Contains("datemodified")) BadStrings.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (FieldNames.Contains("state")) BadStrings.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("state") + 1, "state"));
                if (FieldNames.Contains("ht_code")) BadStrings.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("ht_code") + 1, "ht_code"));
                if (FieldNames.Contains("ht_desc")) BadStrings.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("ht_desc") + 1, "ht_desc"));

                // BadStrings is filled whenever the fields exist, regardless of rules, so this
                // full table scan runs whenever any listed field is present. The blank checks
                // inside are still gated by BlankFieldsAreInvalid.
                if (NullCheck.Count > 0 || BadDates.Count > 0 || BadStrings.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    HealthCheckerFeedback.LogStartTime("DHC.Table.htrain,Summary,Invalid values");

                    // Read result set
                    OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM htrain", "htrain", "");
                    // A null reader skips the value checks, but the start and end times are still
                    // logged as a pair.
                    if (reader != null)
                    {
                        int BatchCount = 0;
                        // FirstPass stays true until the first null-check or blank-field entry is
                        // logged. The date checks always pass true and leave it unchanged.
                        bool FirstPass = true;
                        int BatchNo = 0;
                        string problemValue = String.Empty;
                        // Cancellation is tested before each row, so a cancelled run stops part
                        // way through the scan.
                        while (HealthCheckerFeedback.Result.ProcessCancelled == false && reader.Read())
                        {
                            List<string> NullCheckFail = new List<string>();

                            foreach (string fieldname in NullCheck)
                            {
                                try
                                {
                                    problemValue = reader[fieldname].ToString();
                                }
                                catch (InvalidOperationException e)
                                {
                                    // The decimal-overflow case is recognised by matching the
                                    // start of the provider's message text. Any other
                                    // InvalidOperationException is logged with its own message.
                                    if (e.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("htrain", reader, "Cannot read value from 'htrain." + fieldname + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "ht_code", "Training Code", FirstPass);
                                    else
                                        HealthCheckerFeedback.LogTableError("htrain", reader, "Cannot read value from 'htrain." + fieldname + "'. Reason: " + e.Message + ".", "ht_code", "Training Code", FirstPass);
                                    // Only an InvalidOperationException adds the field to
                                    // NullCheckFail. That makes the blank-field checks skip the
                                    // field for this row instead of reading the unreadable value
                                    // again.
                                    NullCheckFail.Add(fieldname);
                                    FirstPass = false;
                                }
                                catch (Exception e)
                                {
                                    HealthCheckerFeedback.LogTableError("htrain", reader, "Cannot read value from 'htrain." + fieldname + "'. Reason: " + e.Message + ".", "ht_code", "Training Code", FirstPass);
                                    FirstPass = false;
                                }

                                // The counter advances once per null-checked field read, not once
                                // per row. With only "id" in NullCheck that is one step per row,
                                // and an empty NullCheck never produces batch messages.
                                BatchCount++;

                                // A progress message is written every 100,000 reads, and the
                                // counter then starts again from zero.
                                if (BatchCount == 100000)
                                {
                                    BatchNo++;
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {BatchNo}");
                                    BatchCount = 0;
                                }
                            }

                            foreach (KeyValuePair<int, string> fieldname in BadDates)
                            {
                                // Null dates are skipped. Years from 1753 to 1898 only get a
                                // warning, so 1800 is "suspect". Years before 1753, such as 1700,
                                // are logged as an error.
                                if (!reader.IsDBNull(fieldname.Key) && reader.GetDateTime(fieldname.Key).Year < 1899)
                                {
                                    DateTime dt = reader.GetDateTime(fieldname.Key);

                                    if (dt.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("htrain", reader, "Invalid date '" + dt.ToString("dd/MM/yyyy") + "' in field '" + fieldname.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("htrain", reader, "Suspect date '" + dt.ToString("dd/MM/yyyy") + "' in field '" + fieldname.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }
                            // This is worked out again for every row. An obsoleted record (state
                            // 2) with empty required fields gets warnings instead of errors.
                            bool AllowFieldToBeBlank = (FieldNames.Contains("state") && reader["state"].ToString() == "2"); // 2 = Obsoleted

                            foreach (KeyValuePair<int, string> fieldname in BadStrings)
                            {
                                if (NullCheckFail.Contains(fieldname.Value) == false)
                                {
                                    // A null id is always blank. A zero id counts as blank only
                                    // outside a pre-migration health check.
                                    if (fieldname.Value == "id" && DoCheckRule(HealthCheckerRuleTypes.BlankFieldsAreInvalid) && (reader.IsDBNull(fieldname.Key) || (reader.GetDecimalSafe(fieldname.Key) == 0 && IsPreMigrationHealthCheck == false)))
                                    {
                                        if (AllowFieldToBeBlank) HealthCheckerFeedback.LogTableWarning("htrain", reader, "Field 'htrain.id' value is empty but should have a value", "ht_code", "Training Code", FirstPass);
                                        else HealthCheckerFeedback.LogTableError("htrain", reader, "Field 'htrain.id' value is empty but should have a value", "ht_code", "Training Code", FirstPass);
                                        FirstPass = false;
                                    }

                                    // VariantBlankDate is treated as empty in the same way as a
                                    // database null.
                                    if (fieldname.Value == "datecreated" && DoCheckRule(HealthCheckerRuleTypes.BlankFieldsAreInvalid) && (reader.IsDBNull(fieldname.Key) || reader.GetDateTime(fieldname.Key) == VariantBlankDate))
                                    {
                                        if (AllowFieldToBeBlank) HealthCheckerFeedback.LogTableWarning("htrain", reader, "Field 'htrain.datecreated' value is empty but should have a value", "ht_code", "Training Code", FirstPass);
                                        else HealthCheckerFeedback.LogTableError("htrain", reader, "Field 'htrain.datecreated' value is empty but should have a value", "ht_code", "Training Code", FirstPass);
                                        FirstPass = false;
                                    }

                                    if (fieldname.Value == "datemodified" && DoCheckRule(HealthCheckerRuleTypes.BlankFieldsAreInvalid) && (reader.IsDBNull(fieldname.Key) || reader.GetDateTime(fieldname.Key) == VariantBlankDate))
                                    {
                                        if (AllowFieldToBeBlank) HealthCheckerFeedback.LogTableWarning("htrain", reader, "Field 'htrain.datemodified' value is empty but should have a value", "ht_code", "Training Code", FirstPass);
                                        else HealthCheckerFeedback.LogTableError("htrain", reader, "Field 'htrain.datemodified' value is empty but should have a value", "ht_code", "Training Code", FirstPass);
                                        FirstPass = false;
                                    }

                                    if (fieldname.Value == "state" && DoCheckRule(HealthCheckerRuleTypes.BlankFieldsAreInvalid) && (reader.IsDBNull(fieldname.Key) || reader.GetInt16Safe(fieldname.Key) == 0))
                                    {
                                        if (AllowFieldToBeBlank) HealthCheckerFeedback.LogTableWarning("htrain", reader, "Field 'htrain.state' value is empty but should have a value", "ht_code", "Training Code", FirstPass);
                                        else HealthCheckerFeedback.LogTableError("htrain", reader, "Field 'htrain.state' value is empty but should have a value", "ht_code", "Training Code", FirstPass);
                                        FirstPass = false;
                                    }

                                    if (fieldname.Value == "ht_code" && DoCheckRule(HealthCheckerRuleTypes.BlankFieldsAreInvalid) && (reader.IsDBNull(fieldname.Key) || reader.GetStringSafe(fieldname.Key) == ""))
                                    {
                                        if (AllowFieldToBeBlank) HealthCheckerFeedback.LogTableWarning("htrain", reader, "Field 'htrain.ht_code' value is empty but should have a value", "ht_code", "Training Code", FirstPass);
                                        else HealthCheckerFeedback.LogTableError("htrain", reader, "Field 'htrain.ht_code' value is empty but should have a value", "ht_code", "Training Code", FirstPass);
                                        FirstPass = false;
                                    }

                                    if (fieldname.Value == "ht_desc" && DoCheckRule(HealthCheckerRuleTypes.BlankFieldsAreInvalid) && (reader.IsDBNull(fieldname.Key) || reader.GetStringSafe(fieldname.Key) == ""))
                                    {
                                        if (AllowFieldToBeBlank) HealthCheckerFeedback.LogTableWarning("htrain", reader, "Field 'htrain.ht_desc' value is empty but should have a value", "ht_code", "Training Code", FirstPass);
                                        else HealthCheckerFeedback.LogTableError("htrain", reader, "Field 'htrain.ht_desc' value is empty but should have a value", "ht_code", "Training Code", FirstPass);
                                        FirstPass = false;
                                    }
                                }
                            }
                        }

                        // The scan reader is closed here, before the duplicate queries open
                        // readers of their own.
                        reader.Close();
                        reader = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.htrain,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.FindDuplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.htrain,Summary,Duplicates");

                    // Cancellation is tested only before each duplicate query, not between the
                    // rows it returns.
                    if (HealthCheckerFeedback.Result.ProcessCancelled == false && FieldNames.Contains("ht_code"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        OleDbDataReader reader = Database.GetDataReader("SELECT ht_code, count(*) FROM htrain GROUP BY ht_code HAVING count(*) > 1", "htrain", "");
                        if (reader != null)
                        {
                            int BatchCount = 0;
                            while (reader.Read())
                            {
                                // BatchCount == 0 is passed as the first-entry flag. Because the
                                // counter resets at 100,000, it is true for the 1st, 100,001st,
                                // 200,001st group and so on.
                                HealthCheckerFeedback.LogTableError("htrain", reader, "Duplicate values '" + reader.GetExpression("ht_code") + "' found in 'ht_code'. This should be unique.", "ht_code", "Training Code", BatchCount == 0);

                                BatchCount++;

                                if (BatchCount == 100000)
                                    BatchCount = 0;
                            }

                            reader.Close();
                            reader = null;
                        }
                    }

                    // Duplicate ids are not searched for during a pre-migration health check, just
                    // as a zero id is not treated as blank then.
                    if (HealthCheckerFeedback.Result.ProcessCancelled == false && IsPreMigrationHealthCheck == false && FieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        OleDbDataReader reader = Database.GetDataReader("SELECT id, count(*) FROM htrain GROUP BY id HAVING count(*) > 1", "htrain", "");
                        if (reader != null)
                        {
                            int BatchCount = 0;
                            while (reader.Read())
                            {
                                HealthCheckerFeedback.LogTableError("htrain", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", BatchCount == 0);

                                BatchCount++;

                                if (BatchCount == 100000)
                                    BatchCount = 0;
                            }

                            reader.Close();
                            reader = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.htrain,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
