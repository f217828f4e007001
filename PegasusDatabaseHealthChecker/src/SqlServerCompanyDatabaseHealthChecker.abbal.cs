using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System.Data.SqlClient;
using System.Data.Odbc;
using System.Data;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Checks every row of abbal for unreadable decimals, out-of-range amounts, old dates and
        /// empty required fields. It then checks for duplicate ids, and logs each finding against
        /// the row's id column.
        /// </summary>
        private void ValidateTable_abbal()
        {
            // The phase is opened even when the table is missing, so the closing LogPhaseEnd at
            // the bottom always has a matching start.
            HealthCheckerFeedback.LogPhaseStart("Table abbal", "abbal", "ECB Bank Balances");
            // If the table is absent, nothing is checked and only the phase start and end are
            // logged.
            if (Database.DoesTableExist("abbal"))
            {
                // Get the fieldnames
                string[] fieldNames = Database.GetAllFieldNames("abbal");

                // Build an array of decimal fields that we need to check
                List<string> decimalFields = new List<string>();
                // This list only decides which columns get a raw read attempt below. It is filled
                // only when the FieldNotNull rule is enabled, so with that rule off no read
                // failures are detected or reported.
                if (DoCheckRule(HealthCheckerRuleTypes.FieldNotNull))
                {
                    // A column is only checked if it exists in this database, so older schemas
                    // without some columns are handled without errors.
                    if (fieldNames.Contains("id")) decimalFields.Add("id");
                    if (fieldNames.Contains("ab_statbal")) decimalFields.Add("ab_statbal");
                    if (fieldNames.Contains("ab_clrbal")) decimalFields.Add("ab_clrbal");
                    if (fieldNames.Contains("ab_1dcbal")) decimalFields.Add("ab_1dcbal");
                    if (fieldNames.Contains("ab_2dcbal")) decimalFields.Add("ab_2dcbal");
                    if (fieldNames.Contains("ab_credits")) decimalFields.Add("ab_credits");
                    if (fieldNames.Contains("ab_debits")) decimalFields.Add("ab_debits");
                    if (fieldNames.Contains("ab_creval")) decimalFields.Add("ab_creval");
                    if (fieldNames.Contains("ab_debval")) decimalFields.Add("ab_debval");
                    if (fieldNames.Contains("ab_ccval")) decimalFields.Add("ab_ccval");
                    if (fieldNames.Contains("ab_ucval")) decimalFields.Add("ab_ucval");
                    if (fieldNames.Contains("ab_curbal")) decimalFields.Add("ab_curbal");
                    if (fieldNames.Contains("ab_recbal")) decimalFields.Add("ab_recbal");
                }

                // Build an array of date fields that we need to check
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
                // The stored key is the column ordinal, so the loop below can call the typed
                // IsDBNull and GetDateTime accessors by index.
                if (DoCheckRule(HealthCheckerRuleTypes.DateRange))
                {
                    // GetArrayIndex gives the position in fieldNames. That matches the reader
                    // ordinal only because the reader below selects every column with SELECT *, in
                    // the same order.
                    if (fieldNames.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                    if (fieldNames.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                    if (fieldNames.Contains("ab_dldate")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ab_dldate"), "ab_dldate"));
                }


                // Build an array of fields that we need to check for zero values
                List<KeyValuePair<int, string>> nonNullableFields = new List<KeyValuePair<int, string>>();
                // This list is built whatever rules are enabled. Each case in the switch below
                // checks its own rule before it looks at the value.
                if (fieldNames.Contains("id")) nonNullableFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id"), "id"));
                if (fieldNames.Contains("datecreated")) nonNullableFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (fieldNames.Contains("datemodified")) nonNullableFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (fieldNames.Contains("state")) nonNullableFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state"), "state"));
                if (fieldNames.Contains("ab_statbal")) nonNullableFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ab_statbal"), "ab_statbal"));
                if (fieldNames.Contains("ab_clrbal")) nonNullableFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ab_clrbal"), "ab_clrbal"));
                if (fieldNames.Contains("ab_1dcbal")) nonNullableFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ab_1dcbal"), "ab_1dcbal"));
                if (fieldNames.Contains("ab_2dcbal")) nonNullableFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ab_2dcbal"), "ab_2dcbal"));
                if (fieldNames.Contains("ab_credits")) nonNullableFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ab_credits"), "ab_credits"));
                if (fieldNames.Contains("ab_debits")) nonNullableFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ab_debits"), "ab_debits"));
                if (fieldNames.Contains("ab_creval")) nonNullableFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ab_creval"), "ab_creval"));
                if (fieldNames.Contains("ab_debval")) nonNullableFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ab_debval"), "ab_debval"));
                if (fieldNames.Contains("ab_ccval")) nonNullableFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ab_ccval"), "ab_ccval"));
                if (fieldNames.Contains("ab_ucval")) nonNullableFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ab_ucval"), "ab_ucval"));
                if (fieldNames.Contains("ab_curbal")) nonNullableFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ab_curbal"), "ab_curbal"));
                if (fieldNames.Contains("ab_recbal")) nonNullableFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ab_recbal"), "ab_recbal"));


                // The full table scan only runs when at least one column has something to check.
                if (decimalFields.Count > 0 || dateFields.Count > 0 || nonNullableFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The start and end times are logged under the same key, so the two strings
                    // must stay identical.
                    HealthCheckerFeedback.LogStartTime($"DHC.Table.abbal,Summary,Invalid values");
                    // This reads every column of every row in one pass. The ordinals held in
                    // dateFields and nonNullableFields depend on this column order.
                    SqlDataReader reader = (SqlDataReader)Database.GetDataReader("SELECT * FROM [abbal]", "abbal");
                    // A null reader skips the scan entirely, but the end time is still logged.
                    if (reader != null)
                    {
                        long rowIndex = 0;
                        // deletable is set once for the whole scan and is never reset per row.
                        // After the first problem is logged in any row, every later message in
                        // this scan is logged with deletable false.
                        bool deletable = true;
                        int batch = 0;
                        string data = String.Empty;
                        // Cancellation is checked before each row, so a cancelled run stops
                        // between rows. The reader is still closed after the loop.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // Decimal fields
                            List<string> invalidFields = new List<string>();
                            // Reading through the indexer forces the provider to convert the
                            // stored value. A value too large for .NET decimal fails here, before
                            // any range check below.
                            foreach (string fieldName in decimalFields)
                            {
                                // The value read is not used. Only whether the read throws
                                // matters.
                                try
                                {
                                    data = reader[fieldName].ToString();
                                }
                                catch (InvalidOperationException ioex)
                                {
                                    // This matches the provider's message text, so a provider that
                                    // words the error differently falls through to the general
                                    // message.
                                    if (ioex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("abbal", reader, $"Cannot read value from 'abbal.{fieldName}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", deletable);
                                    else
                                        HealthCheckerFeedback.LogTableError("abbal", reader, $"Cannot read value from 'abbal.{fieldName}'. Reason: {ioex.Message}.", "id", "Id", deletable);
                                    // Fields recorded here are skipped by the non-nullable and
                                    // range checks below, which would otherwise fail again reading
                                    // the same value.
                                    invalidFields.Add(fieldName);
                                    // Clears deletable for this and every later message in the
                                    // scan.
                                    deletable = false;
                                }
                                catch (Exception ex)
                                {
                                    // Failures other than InvalidOperationException are logged but
                                    // not added to invalidFields, so that column is still checked
                                    // by the switch below.
                                    HealthCheckerFeedback.LogTableError("abbal", reader, $"Cannot read value from 'abbal.{fieldName}'. Reason: {ex.Message}.", "id", "Id", deletable);
                                    // Clears deletable for this and every later message in the
                                    // scan.
                                    deletable = false;
                                }

                                // The counter goes up once per decimal column read, not once per
                                // row. With 13 decimal columns, a progress message appears about
                                // every 7,693 rows (100000 / 13).
                                rowIndex++;
                                // Every 100000 reads a numbered progress message is logged and the
                                // counter starts again. For example, batch 1 is announced at the
                                // 100000th read and batch 2 at the 200000th.
                                if (rowIndex == 100000)
                                {
                                    // The batch number keeps rising for the whole scan and is
                                    // never reset.
                                    batch++;
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {batch}");
                                    // Only the counter within the batch is reset.
                                    rowIndex = 0;
                                }
                            }

                            // Date fields
                            foreach (KeyValuePair<int, string> kvp in dateFields)
                            {
                                // Null dates are skipped here and left to the empty-field checks.
                                // Only years before 1899 are reported at all.
                                if (!reader.IsDBNull(kvp.Key) && reader.GetDateTime(kvp.Key).Year < 1899)
                                {
                                    // The value is read again rather than reused from the
                                    // condition above, which gives the same DateTime.
                                    DateTime temp = reader.GetDateTime(kvp.Key);
                                    // 1753 is the lowest year the SQL Server datetime type
                                    // accepts, so an earlier year is an error. Years 1753 to 1898
                                    // are only warned about as suspect.
                                    if (temp.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("abbal", reader, $"Invalid date '{temp.ToString("dd/MM/yyyy")}' in field '{kvp.Value}'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("abbal", reader, $"Suspect date '{temp.ToString("dd/MM/yyyy")}' in field '{kvp.Value}'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }


                            // NonNullable fields
                            bool isPosted = fieldNames.Contains("state") && reader["state"].ToString() == "2";
                            foreach (KeyValuePair<int, string> kvp in nonNullableFields)
                            {
                                // Columns whose raw read already failed are not read again by the
                                // typed accessors.
                                if (!invalidFields.Contains(kvp.Value))
                                {
                                    // Each case name must match a name added to nonNullableFields
                                    // above, otherwise that column is silently skipped.
                                    switch (kvp.Value)
                                    {
                                        // A posted row (state 2) gets a warning instead of an
                                        // error for each empty field in the cases below.
                                        case "id":
                                            // Every empty-field case is gated separately by the
                                            // NonNullable rule, so turning it off leaves the range
                                            // checks working.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NonNullable))
                                            {
                                                // && binds tighter than ||, so a null id is always
                                                // flagged. A zero id is flagged only outside a
                                                // pre-migration health check.
                                                if (reader.IsDBNull(kvp.Key) || reader.GetInt32Safe(kvp.Key) == 0 && !this.IsPreMigrationHealthCheck)
                                                {
                                                    // Posted rows are reported as warnings. All other
                                                    // rows, including rows where the state column is
                                                    // absent, are reported as errors.
                                                    if (isPosted)
                                                        HealthCheckerFeedback.LogTableWarning("abbal", reader, $"Field 'abbal.id' value is empty but should have a value", "id", "Id", deletable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("abbal", reader, $"Field 'abbal.id' value is empty but should have a value", "id", "Id", deletable);
                                                    // Clears deletable for this and every later message
                                                    // in the scan.
                                                    deletable = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NonNullable))
                                            {
                                                // VariantBlankDate counts as empty in the same way
                                                // as a null.
                                                if (reader.IsDBNull(kvp.Key) || reader.GetDateTime(kvp.Key) == VariantBlankDate)
                                                {
                                                    if (isPosted)
                                                        HealthCheckerFeedback.LogTableWarning("abbal", reader, $"Field 'abbal.datecreated' value is empty but should have a value", "id", "Id", deletable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("abbal", reader, $"Field 'abbal.datecreated' value is empty but should have a value", "id", "Id", deletable);
                                                    // Clears deletable for this and every later message
                                                    // in the scan.
                                                    deletable = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NonNullable))
                                            {
                                                // VariantBlankDate counts as empty in the same way
                                                // as a null.
                                                if (reader.IsDBNull(kvp.Key) || reader.GetDateTime(kvp.Key) == VariantBlankDate)
                                                {
                                                    if (isPosted)
                                                        HealthCheckerFeedback.LogTableWarning("abbal", reader, $"Field 'abbal.datemodified' value is empty but should have a value", "id", "Id", deletable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("abbal", reader, $"Field 'abbal.datemodified' value is empty but should have a value", "id", "Id", deletable);
                                                    // Clears deletable for this and every later message
                                                    // in the scan.
                                                    deletable = false;
                                                }
                                            }
                                            break;
                                        // A state of 0 counts as empty. This is the same column
                                        // that decides isPosted, so an empty state is always
                                        // reported as an error, never as a warning.
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NonNullable))
                                            {
                                                // GetInt16Safe assumes state is stored as a 16-bit
                                                // value, unlike id, which is read with GetInt32Safe.
                                                if (reader.IsDBNull(kvp.Key) || reader.GetInt16Safe(kvp.Key) == 0)
                                                {
                                                    if (isPosted)
                                                        HealthCheckerFeedback.LogTableWarning("abbal", reader, $"Field 'abbal.state' value is empty but should have a value", "id", "Id", deletable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("abbal", reader, $"Field 'abbal.state' value is empty but should have a value", "id", "Id", deletable);
                                                    // Clears deletable for this and every later message
                                                    // in the scan.
                                                    deletable = false;
                                                }
                                            }
                                            break;
                                        // Every balance case below follows the same pattern. The
                                        // lower bound is checked under DataTruncation and the
                                        // upper bound under ArithmeticOverflow, and each is
                                        // reported on its own.
                                        case "ab_statbal":
                                            // The minimum is the negative of an 11-digit limit
                                            // while the maximum is 12 digits. For example,
                                            // -99999999999 passes but -100000000000 fails, and
                                            // 999999999999 passes but 1000000000000 fails.
                                            if (DoCheckRule(HealthCheckerRuleTypes.DataTruncation))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    // A zero value skips the comparison, so zero never
                                                    // triggers either bound.
                                                    decimal temp = reader.GetDecimalSafe(kvp.Key);
                                                    decimal valueMax = (decimal)99999999999;
                                                    // The comparison is made on the field through
                                                    // FieldValueIsLess rather than on the decimal read
                                                    // above. The bound here is -valueMax, so the limit
                                                    // in the message must be kept equal to it.
                                                    if (temp != 0 && reader.FieldValueIsLess(kvp.Key, -valueMax))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("abbal", reader, $"Field 'abbal.ab_statbal' value '{temp}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", "id", "Id", deletable);
                                                        // Clears deletable for this and every later message
                                                        // in the scan.
                                                        deletable = false;
                                                    }
                                                }
                                            }
                                            // The value is read again because this block can run
                                            // without the one above when only this rule is
                                            // enabled.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ArithmeticOverflow))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal temp = reader.GetDecimalSafe(kvp.Key);
                                                    decimal valueMax = (decimal)999999999999;
                                                    // The limit in the message text is written out by
                                                    // hand and must be kept equal to valueMax.
                                                    if (temp != 0 && reader.FieldValueIsGreater(kvp.Key, valueMax))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("abbal", reader, $"Field 'abbal.ab_statbal' value '{temp}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", "id", "Id", deletable);
                                                        // Clears deletable for this and every later message
                                                        // in the scan.
                                                        deletable = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "ab_clrbal":
                                            // Same bounds as ab_statbal: down to -99999999999 and
                                            // up to 999999999999.
                                            if (DoCheckRule(HealthCheckerRuleTypes.DataTruncation))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal temp = reader.GetDecimalSafe(kvp.Key);
                                                    decimal valueMax = (decimal)99999999999;
                                                    if (temp != 0 && reader.FieldValueIsLess(kvp.Key, -valueMax))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("abbal", reader, $"Field 'abbal.ab_clrbal' value '{temp}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", "id", "Id", deletable);
                                                        deletable = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ArithmeticOverflow))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal temp = reader.GetDecimalSafe(kvp.Key);
                                                    decimal valueMax = (decimal)999999999999;
                                                    if (temp != 0 && reader.FieldValueIsGreater(kvp.Key, valueMax))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("abbal", reader, $"Field 'abbal.ab_clrbal' value '{temp}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", "id", "Id", deletable);
                                                        deletable = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "ab_1dcbal":
                                            // Same bounds as ab_statbal: down to -99999999999 and
                                            // up to 999999999999.
                                            if (DoCheckRule(HealthCheckerRuleTypes.DataTruncation))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal temp = reader.GetDecimalSafe(kvp.Key);
                                                    decimal valueMax = (decimal)99999999999;
                                                    if (temp != 0 && reader.FieldValueIsLess(kvp.Key, -valueMax))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("abbal", reader, $"Field 'abbal.ab_1dcbal' value '{temp}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", "id", "Id", deletable);
                                                        deletable = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ArithmeticOverflow))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal temp = reader.GetDecimalSafe(kvp.Key);
                                                    decimal valueMax = (decimal)999999999999;
                                                    if (temp != 0 && reader.FieldValueIsGreater(kvp.Key, valueMax))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("abbal", reader, $"Field 'abbal.ab_1dcbal' value '{temp}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", "id", "Id", deletable);
                                                        deletable = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "ab_2dcbal":
                                            // Same bounds as ab_statbal: down to -99999999999 and
                                            // up to 999999999999.
                                            if (DoCheckRule(HealthCheckerRuleTypes.DataTruncation))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal temp = reader.GetDecimalSafe(kvp.Key);
                                                    decimal valueMax = (decimal)99999999999;
                                                    if (temp != 0 && reader.FieldValueIsLess(kvp.Key, -valueMax))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("abbal", reader, $"Field 'abbal.ab_2dcbal' value '{temp}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", "id", "Id", deletable);
                                                        deletable = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ArithmeticOverflow))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal temp = reader.GetDecimalSafe(kvp.Key);
                                                    decimal valueMax = (decimal)999999999999;
                                                    if (temp != 0 && reader.FieldValueIsGreater(kvp.Key, valueMax))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("abbal", reader, $"Field 'abbal.ab_2dcbal' value '{temp}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", "id", "Id", deletable);
                                                        deletable = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "ab_credits":
                                            // The count columns have narrower bounds. For example,
                                            // -9999 passes but -10000 fails, and 99999 passes but
                                            // 100000 fails.
                                            if (DoCheckRule(HealthCheckerRuleTypes.DataTruncation))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal temp = reader.GetDecimalSafe(kvp.Key);
                                                    decimal valueMax = (decimal)9999;
                                                    if (temp != 0 && reader.FieldValueIsLess(kvp.Key, -valueMax))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("abbal", reader, $"Field 'abbal.ab_credits' value '{temp}' is less than the allowed minimum value '-9999' that should be stored in the database field", "id", "Id", deletable);
                                                        deletable = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ArithmeticOverflow))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal temp = reader.GetDecimalSafe(kvp.Key);
                                                    decimal valueMax = (decimal)99999;
                                                    if (temp != 0 && reader.FieldValueIsGreater(kvp.Key, valueMax))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("abbal", reader, $"Field 'abbal.ab_credits' value '{temp}' is greater than the allowed maximum value '99999' that should be stored in the database field", "id", "Id", deletable);
                                                        deletable = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "ab_debits":
                                            // Same bounds as ab_credits: down to -9999 and up to
                                            // 99999.
                                            if (DoCheckRule(HealthCheckerRuleTypes.DataTruncation))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal temp = reader.GetDecimalSafe(kvp.Key);
                                                    decimal valueMax = (decimal)9999;
                                                    if (temp != 0 && reader.FieldValueIsLess(kvp.Key, -valueMax))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("abbal", reader, $"Field 'abbal.ab_debits' value '{temp}' is less than the allowed minimum value '-9999' that should be stored in the database field", "id", "Id", deletable);
                                                        deletable = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ArithmeticOverflow))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal temp = reader.GetDecimalSafe(kvp.Key);
                                                    decimal valueMax = (decimal)99999;
                                                    if (temp != 0 && reader.FieldValueIsGreater(kvp.Key, valueMax))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("abbal", reader, $"Field 'abbal.ab_debits' value '{temp}' is greater than the allowed maximum value '99999' that should be stored in the database field", "id", "Id", deletable);
                                                        deletable = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "ab_creval":
                                            // Same bounds as ab_statbal: down to -99999999999 and
                                            // up to 999999999999.
                                            if (DoCheckRule(HealthCheckerRuleTypes.DataTruncation))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal temp = reader.GetDecimalSafe(kvp.Key);
                                                    decimal valueMax = (decimal)99999999999;
                                                    if (temp != 0 && reader.FieldValueIsLess(kvp.Key, -valueMax))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("abbal", reader, $"Field 'abbal.ab_creval' value '{temp}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", "id", "Id", deletable);
                                                        deletable = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ArithmeticOverflow))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal temp = reader.GetDecimalSafe(kvp.Key);
                                                    decimal valueMax = (decimal)999999999999;
                                                    if (temp != 0 && reader.FieldValueIsGreater(kvp.Key, valueMax))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("abbal", reader, $"Field 'abbal.ab_creval' value '{temp}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", "id", "Id", deletable);
                                                        deletable = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "ab_debval":
                                            // Same bounds as ab_statbal: down to -99999999999 and
                                            // up to 999999999999.
                                            if (DoCheckRule(HealthCheckerRuleTypes.DataTruncation))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal temp = reader.GetDecimalSafe(kvp.Key);
                                                    decimal valueMax = (decimal)99999999999;
                                                    if (temp != 0 && reader.FieldValueIsLess(kvp.Key, -valueMax))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("abbal", reader, $"Field 'abbal.ab_debval' value '{temp}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", "id", "Id", deletable);
                                                        deletable = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ArithmeticOverflow))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal temp = reader.GetDecimalSafe(kvp.Key);
                                                    decimal valueMax = (decimal)999999999999;
                                                    if (temp != 0 && reader.FieldValueIsGreater(kvp.Key, valueMax))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("abbal", reader, $"Field 'abbal.ab_debval' value '{temp}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", "id", "Id", deletable);
                                                        deletable = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "ab_ccval":
                                            // Same bounds as ab_statbal: down to -99999999999 and
                                            // up to 999999999999.
                                            if (DoCheckRule(HealthCheckerRuleTypes.DataTruncation))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal temp = reader.GetDecimalSafe(kvp.Key);
                                                    decimal valueMax = (decimal)99999999999;
                                                    if (temp != 0 && reader.FieldValueIsLess(kvp.Key, -valueMax))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("abbal", reader, $"Field 'abbal.ab_ccval' value '{temp}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", "id", "Id", deletable);
                                                        deletable = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ArithmeticOverflow))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal temp = reader.GetDecimalSafe(kvp.Key);
                                                    decimal valueMax = (decimal)999999999999;
                                                    if (temp != 0 && reader.FieldValueIsGreater(kvp.Key, valueMax))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("abbal", reader, $"Field 'abbal.ab_ccval' value '{temp}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", "id", "Id", deletable);
                                                        deletable = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "ab_ucval":
                                            // Same bounds as ab_statbal: down to -99999999999 and
                                            // up to 999999999999.
                                            if (DoCheckRule(HealthCheckerRuleTypes.DataTruncation))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal temp = reader.GetDecimalSafe(kvp.Key);
                                                    decimal valueMax = (decimal)99999999999;
                                                    if (temp != 0 && reader.FieldValueIsLess(kvp.Key, -valueMax))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("abbal", reader, $"Field 'abbal.ab_ucval' value '{temp}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", "id", "Id", deletable);
                                                        deletable = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ArithmeticOverflow))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal temp = reader.GetDecimalSafe(kvp.Key);
                                                    decimal valueMax = (decimal)999999999999;
                                                    if (temp != 0 && reader.FieldValueIsGreater(kvp.Key, valueMax))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("abbal", reader, $"Field 'abbal.ab_ucval' value '{temp}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", "id", "Id", deletable);
                                                        deletable = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "ab_curbal":
                                            // Same bounds as ab_statbal: down to -99999999999 and
                                            // up to 999999999999.
                                            if (DoCheckRule(HealthCheckerRuleTypes.DataTruncation))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal temp = reader.GetDecimalSafe(kvp.Key);
                                                    decimal valueMax = (decimal)99999999999;
                                                    if (temp != 0 && reader.FieldValueIsLess(kvp.Key, -valueMax))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("abbal", reader, $"Field 'abbal.ab_curbal' value '{temp}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", "id", "Id", deletable);
                                                        deletable = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ArithmeticOverflow))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal temp = reader.GetDecimalSafe(kvp.Key);
                                                    decimal valueMax = (decimal)999999999999;
                                                    if (temp != 0 && reader.FieldValueIsGreater(kvp.Key, valueMax))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("abbal", reader, $"Field 'abbal.ab_curbal' value '{temp}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", "id", "Id", deletable);
                                                        deletable = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "ab_recbal":
                                            // Same bounds as ab_statbal: down to -99999999999 and
                                            // up to 999999999999.
                                            if (DoCheckRule(HealthCheckerRuleTypes.DataTruncation))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal temp = reader.GetDecimalSafe(kvp.Key);
                                                    decimal valueMax = (decimal)99999999999;
                                                    if (temp != 0 && reader.FieldValueIsLess(kvp.Key, -valueMax))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("abbal", reader, $"Field 'abbal.ab_recbal' value '{temp}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", "id", "Id", deletable);
                                                        deletable = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ArithmeticOverflow))
                                            {
                                                if (!reader.IsDBNull(kvp.Key))
                                                {
                                                    decimal temp = reader.GetDecimalSafe(kvp.Key);
                                                    decimal valueMax = (decimal)999999999999;
                                                    if (temp != 0 && reader.FieldValueIsGreater(kvp.Key, valueMax))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("abbal", reader, $"Field 'abbal.ab_recbal' value '{temp}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", "id", "Id", deletable);
                                                        deletable = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // The reader is closed here, after the row loop ends, whether it finished
                        // or was cancelled.
                        reader.Close();
                        reader = null;
                    }
                    HealthCheckerFeedback.LogEndTime($"DHC.Table.abbal,Summary,Invalid values");
                }
                // The duplicate check runs whether or not the invalid-values scan ran, but a
                // cancelled run skips the query.
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateEntries))
                {
                    HealthCheckerFeedback.LogStartTime($"DHC.Table.abbal,Summary,Duplicates");
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        // Pre-migration health checks skip the duplicate check, in the same way
                        // they tolerate a zero id above.
                        if (!this.IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            // Each result row is one id value that occurs more than once. A table
                            // with no duplicates returns no rows.
                            SqlDataReader reader = (SqlDataReader)Database.GetDataReader("SELECT [id], count(*) FROM [abbal] GROUP BY [id] HAVING count(*) > 1", "abbal");
                            if (reader != null)
                            {
                                int batch = 0;
                                while (reader.Read())
                                {
                                    // The last argument is true for the first duplicate and then
                                    // for every 100000th after it. For example, results 0, 100000
                                    // and 200000 pass true and all others pass false.
                                    HealthCheckerFeedback.LogTableError("abbal", reader, $"Duplicate values '{reader.GetExpression("id")}' found in 'id'. This should be unique.", "id", "Id", batch == 0);
                                    batch++;
                                    // The counter wraps to 0 so the next result passes true again.
                                    if (batch == 100000)
                                        batch = 0;
                                }
                                reader.Close();
                                reader = null;
                            }
                        }
                    }
                    // The end time is logged even when the run was cancelled or pre-migration
                    // skipped the query.
                    HealthCheckerFeedback.LogEndTime($"DHC.Table.abbal,Summary,Duplicates");
                }
            }
            // Closes the phase opened at the top, on every path through this method.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
