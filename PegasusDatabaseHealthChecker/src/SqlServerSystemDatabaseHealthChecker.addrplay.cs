using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class SqlServerSystemDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Validates the addrplay table: unreadable decimals, out-of-range or very old dates, empty
        /// required values, do_margin bounds, then duplicate ids. Each check runs only if its rule
        /// is enabled and its column exists, so a table missing optional columns is still checked
        /// for the rest.
        /// </summary>
        private void ValidateTable_addrplay()
        {
            HealthCheckerFeedback.LogPhaseStart("Table addrplay", "addrplay", "Report layout update");
            if (Database.DoesTableExist("addrplay"))
            {
                string[] addrplayFieldNames = Database.GetAllFieldNames("addrplay");

                List<string> decimalFieldNames = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue_Decimal))
                {
                    if (addrplayFieldNames.Contains("id")) decimalFieldNames.Add("id");
                    if (addrplayFieldNames.Contains("do_margin")) decimalFieldNames.Add("do_margin");
                    if (addrplayFieldNames.Contains("do_psize")) decimalFieldNames.Add("do_psize");
                    if (addrplayFieldNames.Contains("do_pwidth")) decimalFieldNames.Add("do_pwidth");
                    if (addrplayFieldNames.Contains("do_plength")) decimalFieldNames.Add("do_plength");
                    if (addrplayFieldNames.Contains("do_yres")) decimalFieldNames.Add("do_yres");
                    if (addrplayFieldNames.Contains("do_ncopies")) decimalFieldNames.Add("do_ncopies");
                }

                List<KeyValuePair<int, string>> dateFieldNames = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValue_Date))
                {
                    if (addrplayFieldNames.Contains("datecreated")) dateFieldNames.Add(new KeyValuePair<int, string>(addrplayFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                    if (addrplayFieldNames.Contains("datemodified")) dateFieldNames.Add(new KeyValuePair<int, string>(addrplayFieldNames.GetArrayIndex("datemodified"), "datemodified"));
                    if (addrplayFieldNames.Contains("sq_date")) dateFieldNames.Add(new KeyValuePair<int, string>(addrplayFieldNames.GetArrayIndex("sq_date"), "sq_date"));
                }

                // Unlike the decimal and date lists, this list does not depend on a rule. Each
                // case in the switch below checks its own rule per record, so the list is built
                // even when no empty-value or range rule is enabled.
                List<KeyValuePair<int, string>> EmptyFields = new List<KeyValuePair<int, string>>();
                if (addrplayFieldNames.Contains("id")) EmptyFields.Add(new KeyValuePair<int, string>(addrplayFieldNames.GetArrayIndex("id"), "id"));
                if (addrplayFieldNames.Contains("datecreated")) EmptyFields.Add(new KeyValuePair<int, string>(addrplayFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (addrplayFieldNames.Contains("datemodified")) EmptyFields.Add(new KeyValuePair<int, string>(addrplayFieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (addrplayFieldNames.Contains("state")) EmptyFields.Add(new KeyValuePair<int, string>(addrplayFieldNames.GetArrayIndex("state"), "state"));
                if (addrplayFieldNames.Contains("do_margin")) EmptyFields.Add(new KeyValuePair<int, string>(addrplayFieldNames.GetArrayIndex("do_margin"), "do_margin"));

                // The full table scan runs only if at least one field needs checking. If none do,
                // the start and end timings for invalid values are never logged.
                if (decimalFieldNames.Count > 0 || dateFieldNames.Count > 0 || EmptyFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.addrplay,Summary,Invalid values");

                    SqlDataReader dataReader = Database.GetDataReader("SELECT * FROM [addrplay]", "addrplay");
                    if (dataReader != null)
                    {
                        int recordsSinceLastFeedback = 0;
                        // Shared by every error and warning for the table. It is true until the
                        // first message is logged, then false for the rest of the scan.
                        bool firstInstance = true;
                        int feedbackCounter = 0;
                        string fieldValue = String.Empty;
                        // Cancellation is checked only between records. A record already being
                        // read is finished before the loop stops.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dataReader.Read())
                        {
                            List<string> errorDecimalFields = new List<string>();
                            foreach (string fieldName in decimalFieldNames)
                            {
                                try
                                {
                                    // Converting to string forces the provider to read the value.
                                    // A stored decimal that is too large for the field throws here
                                    // instead of later.
                                    fieldValue = dataReader[fieldName].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // This matches the provider's message text so the report can
                                    // give a clearer cause. If the message wording differs, the
                                    // generic reason with the raw message is used instead.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("addrplay", dataReader, "Cannot read value from 'addrplay." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstInstance);
                                    else
                                        HealthCheckerFeedback.LogTableError("addrplay", dataReader, "Cannot read value from 'addrplay." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", firstInstance);
                                    // Only provider read failures are added, so the empty-value
                                    // switch skips these fields for this record. Other exceptions
                                    // are logged but not added, so the later checks still read
                                    // that field.
                                    errorDecimalFields.Add(fieldName);
                                    firstInstance = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("addrplay", dataReader, "Cannot read value from 'addrplay." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", firstInstance);
                                    firstInstance = false;
                                }

                                // This counts decimal field reads, not records. With seven decimal
                                // fields a batch message appears about every 14,286 records, and
                                // never if no decimal field is checked.
                                recordsSinceLastFeedback++;
                                if (recordsSinceLastFeedback == 100000)
                                {
                                    feedbackCounter++;
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {feedbackCounter}");
                                    recordsSinceLastFeedback = 0;
                                }
                            }

                            // Dates are read by ordinal stored when the lists were built. This
                            // relies on the reader's column order matching GetAllFieldNames, since
                            // the query is SELECT *.
                            foreach (var dateValue in dateFieldNames)
                            {
                                // Skip empty values as they are handled in later checks
                                if (dataReader.IsDBNull(dateValue.Key))
                                    continue;

                                // Detect invalid date or suspect dates
                                if (dataReader.GetDateTime(dateValue.Key).Year < 1899)
                                {
                                    // Years before 1753 are errors because SQL Server CHECK
                                    // constraints reject them. Years from 1753 to 1898 are only
                                    // warnings as suspect dates, and 1899 onward passes.
                                    DateTime validDate = dataReader.GetDateTime(dateValue.Key);
                                    if (validDate.Year < 1753) // The minimum year supported by CHECK constraints in Microsoft SQL Server
                                        HealthCheckerFeedback.LogTableError("addrplay", dataReader, "Invalid date '" + validDate.ToString("dd/MM/yyyy") + "' in field '" + dateValue.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("addrplay", dataReader, "Suspect date '" + validDate.ToString("dd/MM/yyyy") + "' in field '" + dateValue.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // A state of "2" downgrades empty-value errors to warnings for this
                            // record. It does not change the do_margin range errors.
                            bool isOnHoldTransaction = addrplayFieldNames.Contains("state") && dataReader["state"].ToString() == "2";
                            foreach (var emptyFieldValue in EmptyFields)
                            {
                                // A field that already failed to read as a decimal is not read
                                // again, so it is not reported twice.
                                if (errorDecimalFields.Contains(emptyFieldValue.Value)) continue;
                                switch (emptyFieldValue.Value)
                                {
                                    case "id":
                                        if (DoCheckRule(HealthCheckerRuleTypes.EmptyValue))
                                        {
                                            // A zero id counts as empty only outside the
                                            // pre-migration check. A NULL id is always reported.
                                            if (dataReader.IsDBNull(emptyFieldValue.Key) || (dataReader.GetInt32Safe(emptyFieldValue.Key) == 0 && !IsPreMigrationHealthCheck))
                                            {
                                                if (isOnHoldTransaction) HealthCheckerFeedback.LogTableWarning("addrplay", dataReader, "Field 'addrplay.id' value is empty but should have a value", "id", "Id", firstInstance); else
                                                    HealthCheckerFeedback.LogTableError("addrplay", dataReader, "Field 'addrplay.id' value is empty but should have a value", "id", "Id", firstInstance);
                                                firstInstance = false;
                                            }
                                        }
                                        break;
                                    case "datecreated":
                                        if (DoCheckRule(HealthCheckerRuleTypes.EmptyValue))
                                        {
                                            // A date equal to VariantBlankDate counts as empty,
                                            // just like NULL.
                                            if (dataReader.IsDBNull(emptyFieldValue.Key) || dataReader.GetDateTime(emptyFieldValue.Key) == VariantBlankDate)
                                            {
                                                if (isOnHoldTransaction) HealthCheckerFeedback.LogTableWarning("addrplay", dataReader, "Field 'addrplay.datecreated' value is empty but should have a value", "id", "Id", firstInstance); else
                                                    HealthCheckerFeedback.LogTableError("addrplay", dataReader, "Field 'addrplay.datecreated' value is empty but should have a value", "id", "Id", firstInstance);
                                                firstInstance = false;
                                            }
                                        }
                                        break;
                                    case "datemodified":
                                        if (DoCheckRule(HealthCheckerRuleTypes.EmptyValue))
                                        {
                                            if (dataReader.IsDBNull(emptyFieldValue.Key) || dataReader.GetDateTime(emptyFieldValue.Key) == VariantBlankDate)
                                            {
                                                if (isOnHoldTransaction) HealthCheckerFeedback.LogTableWarning("addrplay", dataReader, "Field 'addrplay.datemodified' value is empty but should have a value", "id", "Id", firstInstance); else
                                                    HealthCheckerFeedback.LogTableError("addrplay", dataReader, "Field 'addrplay.datemodified' value is empty but should have a value", "id", "Id", firstInstance);
                                                firstInstance = false;
                                            }
                                        }
                                        break;
                                    case "state":
                                        if (DoCheckRule(HealthCheckerRuleTypes.EmptyValue))
                                        {
                                            // A state of 0 counts as empty, so the field must hold
                                            // a non-zero value.
                                            if (dataReader.IsDBNull(emptyFieldValue.Key) || dataReader.GetInt16Safe(emptyFieldValue.Key) == 0)
                                            {
                                                if (isOnHoldTransaction) HealthCheckerFeedback.LogTableWarning("addrplay", dataReader, "Field 'addrplay.state' value is empty but should have a value", "id", "Id", firstInstance); else
                                                    HealthCheckerFeedback.LogTableError("addrplay", dataReader, "Field 'addrplay.state' value is empty but should have a value", "id", "Id", firstInstance);
                                                firstInstance = false;
                                            }
                                        }
                                        break;
                                    case "do_margin":
                                        if (DoCheckRule(HealthCheckerRuleTypes.ValueTooSmall))
                                        {
                                            if (!dataReader.IsDBNull(emptyFieldValue.Key))
                                            {
                                                decimal fieldValueDec = dataReader.GetDecimalSafe(emptyFieldValue.Key);
                                                decimal availableMinimum = new decimal(-999999999);
                                                // A zero margin is never reported as out of range.
                                                // NULL is skipped in both range checks, and the
                                                // minimum and maximum are checked separately, so
                                                // each can be switched off on its own.
                                                if (fieldValueDec != 0 && dataReader.FieldValueIsLess(emptyFieldValue.Key, availableMinimum))
                                                {
                                                    HealthCheckerFeedback.LogTableError("addrplay", dataReader, $"Field 'addrplay.do_margin' value '{fieldValueDec}' is less than the allowed minimum value '{availableMinimum}' that should be stored in the database field", "id", "Id", firstInstance);
                                                    firstInstance = false;
                                                }
                                            }
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.ValueTooLarge))
                                        {
                                            if (!dataReader.IsDBNull(emptyFieldValue.Key))
                                            {
                                                decimal fieldValueDec = dataReader.GetDecimalSafe(emptyFieldValue.Key);
                                                // The upper bound, 9999999999, is one digit wider
                                                // than the lower bound, -999999999.
                                                decimal availableMaximum = new decimal(9999999999);
                                                if (fieldValueDec != 0 && dataReader.FieldValueIsGreater(emptyFieldValue.Key, availableMaximum))
                                                {
                                                    HealthCheckerFeedback.LogTableError("addrplay", dataReader, $"Field 'addrplay.do_margin' value '{fieldValueDec}' is greater than the allowed maximum value '{availableMaximum}' that should be stored in the database field", "id", "Id", firstInstance);
                                                    firstInstance = false;
                                                }
                                            }
                                        }
                                        break;
                                }
                            }
                        }

                        // Closed before the duplicate query opens its own reader on the database
                        // connection.
                        dataReader.Close();
                        dataReader = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.addrplay,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateValue))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.addrplay,Summary,Duplicates");
                    // Duplicate detection is skipped for pre-migration checks and after
                    // cancellation. Its start and end times are still logged whenever the rule is
                    // enabled.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck)
                    {
                        if (addrplayFieldNames.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            // One row is returned per duplicated id, not per duplicate record, so
                            // three records sharing an id give a single error.
                            SqlDataReader dataReader = Database.GetDataReader("SELECT [id], count(*) FROM [addrplay] GROUP BY [id] HAVING count(*) > 1", "addrplay");
                            if (dataReader != null)
                            {
                                int compareCount = 0;
                                while (dataReader.Read())
                                {
                                    // The first-instance flag resets every 100,000 duplicate
                                    // groups, so that marker appears again after each 100,000
                                    // errors.
                                    HealthCheckerFeedback.LogTableError("addrplay", dataReader, "Duplicate values '" + dataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", compareCount == 0);
                                    compareCount++;
                                    if (compareCount == 100000) compareCount = 0;
                                }
                                dataReader.Close();
                                dataReader = null;
                            }
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.addrplay,Summary,Duplicates");
                }
            }
            // This is reached whether or not the table exists, so every phase start has a matching
            // end.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
