using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        private void ValidateTable_jparm()
        {
            HealthCheckerFeedback.LogPhaseStart("Table jparm", "jparm", "Parameters");
            // If the table is missing, the whole phase is skipped, but the phase start and end are
            // still logged.
            if (Database.DoesTableExist("jparm"))
            {
                var DataSchema = Database.GetAllFieldNames("jparm", "");

                List<string> NotNullableFields = new List<string>();
                // Each field is added only if the column exists, so older schemas without a column
                // are checked without failing. The NotNullableFields rule controls whether these
                // fields are test-read at all.
                if (DoCheckRule(HealthCheckerRuleTypes.NotNullableFields) && DataSchema.Contains("id")) NotNullableFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.NotNullableFields) && DataSchema.Contains("jp_tperiod")) NotNullableFields.Add("jp_tperiod");
                if (DoCheckRule(HealthCheckerRuleTypes.NotNullableFields) && DataSchema.Contains("jp_periods")) NotNullableFields.Add("jp_periods");
                if (DoCheckRule(HealthCheckerRuleTypes.NotNullableFields) && DataSchema.Contains("jp_year")) NotNullableFields.Add("jp_year");
                if (DoCheckRule(HealthCheckerRuleTypes.NotNullableFields) && DataSchema.Contains("jp_maxhrs")) NotNullableFields.Add("jp_maxhrs");
                if (DoCheckRule(HealthCheckerRuleTypes.NotNullableFields) && DataSchema.Contains("jp_invmeth")) NotNullableFields.Add("jp_invmeth");

                List<KeyValuePair<int, string>> DateFieldIndexes = new List<KeyValuePair<int, string>>();
                // The column ordinal is captured once here, so each row reads dates by index
                // instead of looking up the name. This relies on GetAllFieldNames listing columns
                // in the same order as SELECT * returns them.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateValues) && DataSchema.Contains("datecreated")) DateFieldIndexes.Add(new KeyValuePair<int, string>(DataSchema.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateValues) && DataSchema.Contains("datemodified")) DateFieldIndexes.Add(new KeyValuePair<int, string>(DataSchema.GetArrayIndex("datemodified"), "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateValues) && DataSchema.Contains("sq_crdate")) DateFieldIndexes.Add(new KeyValuePair<int, string>(DataSchema.GetArrayIndex("sq_crdate"), "sq_crdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateValues) && DataSchema.Contains("sq_amdate")) DateFieldIndexes.Add(new KeyValuePair<int, string>(DataSchema.GetArrayIndex("sq_amdate"), "sq_amdate"));

                List<KeyValuePair<int, string>> EmptyCodeFieldIndexes = new List<KeyValuePair<int, string>>();
                // These entries are added whatever rules are switched on. Each case below checks
                // its own rule, so a field can stay in this list and still produce no output.
                if (DataSchema.Contains("id")) EmptyCodeFieldIndexes.Add(new KeyValuePair<int, string>(DataSchema.GetArrayIndex("id"), "id"));
                if (DataSchema.Contains("datecreated")) EmptyCodeFieldIndexes.Add(new KeyValuePair<int, string>(DataSchema.GetArrayIndex("datecreated"), "datecreated"));
                if (DataSchema.Contains("datemodified")) EmptyCodeFieldIndexes.Add(new KeyValuePair<int, string>(DataSchema.GetArrayIndex("datemodified"), "datemodified"));
                if (DataSchema.Contains("state")) EmptyCodeFieldIndexes.Add(new KeyValuePair<int, string>(DataSchema.GetArrayIndex("state"), "state"));
                if (DataSchema.Contains("jp_tperiod")) EmptyCodeFieldIndexes.Add(new KeyValuePair<int, string>(DataSchema.GetArrayIndex("jp_tperiod"), "jp_tperiod"));
                if (DataSchema.Contains("jp_periods")) EmptyCodeFieldIndexes.Add(new KeyValuePair<int, string>(DataSchema.GetArrayIndex("jp_periods"), "jp_periods"));
                if (DataSchema.Contains("jp_year")) EmptyCodeFieldIndexes.Add(new KeyValuePair<int, string>(DataSchema.GetArrayIndex("jp_year"), "jp_year"));
                if (DataSchema.Contains("jp_maxhrs")) EmptyCodeFieldIndexes.Add(new KeyValuePair<int, string>(DataSchema.GetArrayIndex("jp_maxhrs"), "jp_maxhrs"));
                if (DataSchema.Contains("jp_invmeth")) EmptyCodeFieldIndexes.Add(new KeyValuePair<int, string>(DataSchema.GetArrayIndex("jp_invmeth"), "jp_invmeth"));

                // The full table scan runs only when there is at least one field to inspect. A
                // table without any of these columns is not read for this phase.
                if (NotNullableFields.Count > 0 || DateFieldIndexes.Count > 0 || EmptyCodeFieldIndexes.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.jparm,Summary,Invalid values");
                    int BatchCounter = 0;
                    bool FirstEntry = true;
                    int Batch = 0;
                    string ColName = string.Empty;
                    // A null reader means the query could not be run. In that case the row checks
                    // are skipped, but the timing entry is still closed.
                    SqlDataReader oRdr1 = Database.GetDataReader("SELECT * FROM [jparm]", "jparm", "");
                    if (oRdr1 != null)
                    {
                        // Cancellation is checked before each row, so a cancelled run stops part
                        // way through the table and still logs the end time below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && oRdr1.Read())
                        {
                            // This list only ever gets fields whose read threw
                            // InvalidOperationException. The empty-value and range checks below
                            // skip those fields for this row, so an unreadable value is reported
                            // once and is not read again. A field that failed with any other
                            // exception is not added, so it is still checked below.
                            List<string> FieldsConvertedSuccessfully = new List<string>();
                            foreach (string Field in NotNullableFields)
                            {
                                try
                                {
                                    // The value is read only to see whether the provider can
                                    // convert it. The string itself is not used afterwards.
                                    ColName = oRdr1[Field].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("jparm", oRdr1, "Cannot read value from 'jparm." + Field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", FirstEntry);
                                    else
                                        HealthCheckerFeedback.LogTableError("jparm", oRdr1, "Cannot read value from 'jparm." + Field + "'. Reason: " + ex.Message + ".", "id", "Id", FirstEntry);
                                    FieldsConvertedSuccessfully.Add(Field);
                                    // After the first logged problem, FirstEntry is cleared, which
                                    // tells the feedback log that later entries belong to the same
                                    // table group.
                                    FirstEntry = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("jparm", oRdr1, "Cannot read value from 'jparm." + Field + "'. Reason: " + ex.Message + ".", "id", "Id", FirstEntry);
                                    FirstEntry = false;
                                }

                                // The batch counter counts field reads, not rows. With all six
                                // not-nullable fields present, a progress message appears about
                                // every 16,667 rows (100,000 / 6). When the NotNullableFields rule
                                // is off, no batch messages appear at all.
                                BatchCounter++;
                                if (BatchCounter == 100000)
                                {
                                    Batch++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", Batch));
                                    BatchCounter = 0;
                                }
                            }

                            foreach (KeyValuePair<int, string> Field in DateFieldIndexes)
                            {
                                // Dates from 1753 to 1898 are only warned about as suspect, and
                                // dates before 1753 are logged as errors. For example, a year of
                                // 1800 gives a warning and a year of 1700 gives an error. The
                                // year-1899 test runs first, so recent dates never reach the
                                // year-1753 test.
                                if (!oRdr1.IsDBNull(Field.Key) && oRdr1.GetDateTime(Field.Key).Year < 1899)
                                {
                                    DateTime DateValue = oRdr1.GetDateTime(Field.Key);
                                    // The date messages always pass true as the first-entry flag
                                    // and leave FirstEntry unchanged. This means they never affect
                                    // how later errors in the same table are grouped.
                                    if (DateValue.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("jparm", oRdr1, "Invalid date '" + DateValue.ToString("dd/MM/yyyy") + "' in field '" + Field.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("jparm", oRdr1, "Suspect date '" + DateValue.ToString("dd/MM/yyyy") + "' in field '" + Field.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // A row whose state reads as "2" is treated as a hold record. Its
                            // empty-value problems are logged as warnings instead of errors. The
                            // test only runs when the table has a state column, so oRdr1["state"]
                            // is not read for a column that does not exist.
                            bool IsHoldType = DataSchema.Contains("state") && oRdr1["state"].ToString() == "2";
                            foreach (KeyValuePair<int, string> Field in EmptyCodeFieldIndexes)
                            {
                                if (!FieldsConvertedSuccessfully.Contains(Field.Value))
                                {
                                    switch (Field.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValues))
                                            {
                                                // An id of zero counts as empty only outside a
                                                // pre-migration check. A null id is always reported.
                                                if (oRdr1.IsDBNull(Field.Key) || (oRdr1.GetInt32Safe(Field.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    if (IsHoldType)
                                                        HealthCheckerFeedback.LogTableWarning("jparm", oRdr1, "Field 'jparm.id' value is empty but should have a value", "id", "Id", FirstEntry);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("jparm", oRdr1, "Field 'jparm.id' value is empty but should have a value", "id", "Id", FirstEntry);
                                                    FirstEntry = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValues))
                                            {
                                                // A date equal to VariantBlankDate is treated the
                                                // same as a null date.
                                                if (oRdr1.IsDBNull(Field.Key) || oRdr1.GetDateTime(Field.Key) == VariantBlankDate)
                                                {
                                                    if (IsHoldType)
                                                        HealthCheckerFeedback.LogTableWarning("jparm", oRdr1, "Field 'jparm.datecreated' value is empty but should have a value", "id", "Id", FirstEntry);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("jparm", oRdr1, "Field 'jparm.datecreated' value is empty but should have a value", "id", "Id", FirstEntry);
                                                    FirstEntry = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValues))
                                            {
                                                if (oRdr1.IsDBNull(Field.Key) || oRdr1.GetDateTime(Field.Key) == VariantBlankDate)
                                                {
                                                    if (IsHoldType)
                                                        HealthCheckerFeedback.LogTableWarning("jparm", oRdr1, "Field 'jparm.datemodified' value is empty but should have a value", "id", "Id", FirstEntry);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("jparm", oRdr1, "Field 'jparm.datemodified' value is empty but should have a value", "id", "Id", FirstEntry);
                                                    FirstEntry = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValues))
                                            {
                                                // A state of zero counts as empty, as does a null
                                                // state.
                                                if (oRdr1.IsDBNull(Field.Key) || oRdr1.GetInt16Safe(Field.Key) == 0)
                                                {
                                                    if (IsHoldType)
                                                        HealthCheckerFeedback.LogTableWarning("jparm", oRdr1, "Field 'jparm.state' value is empty but should have a value", "id", "Id", FirstEntry);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("jparm", oRdr1, "Field 'jparm.state' value is empty but should have a value", "id", "Id", FirstEntry);
                                                    FirstEntry = false;
                                                }
                                            }
                                            break;
                                        case "jp_tperiod":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValuesMustBeValid))
                                            {
                                                if (!oRdr1.IsDBNull(Field.Key))
                                                {
                                                    decimal FieldValue = oRdr1.GetDecimalSafe(Field.Key);
                                                    decimal LimitMin = -9;
                                                    
                                                    // A zero value is exempt from both the minimum and
                                                    // maximum checks, so an unset numeric field is never
                                                    // reported as out of range. FieldValue is read only
                                                    // for the message text, and the comparison itself is
                                                    // done by FieldValueIsLess on the reader column.
                                                    if (FieldValue != 0.0M && oRdr1.FieldValueIsLess<decimal>(Field.Key, LimitMin))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jparm", oRdr1, string.Format("Field 'jparm.jp_tperiod' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", FieldValue, LimitMin), "id", "Id", FirstEntry);
                                                        FirstEntry = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.LongerThanMaxSize))
                                            {
                                                if (!oRdr1.IsDBNull(Field.Key))
                                                {
                                                    decimal FieldValue = oRdr1.GetDecimalSafe(Field.Key);
                                                    // The allowed range for jp_tperiod and jp_periods is
                                                    // -9 to 99. For example, 100 is reported as too
                                                    // large, and -10 is reported as too small.
                                                    decimal LimitMax = 99;

                                                    if (FieldValue != 0.0M && oRdr1.FieldValueIsGreater<decimal>(Field.Key, LimitMax))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jparm", oRdr1, string.Format("Field 'jparm.jp_tperiod' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", FieldValue, LimitMax), "id", "Id", FirstEntry);
                                                        FirstEntry = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "jp_periods":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValuesMustBeValid))
                                            {
                                                if (!oRdr1.IsDBNull(Field.Key))
                                                {
                                                    decimal FieldValue = oRdr1.GetDecimalSafe(Field.Key);
                                                    decimal LimitMin = -9;

                                                    if (FieldValue != 0.0M && oRdr1.FieldValueIsLess<decimal>(Field.Key, LimitMin))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jparm", oRdr1, string.Format("Field 'jparm.jp_periods' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", FieldValue, LimitMin), "id", "Id", FirstEntry);
                                                        FirstEntry = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.LongerThanMaxSize))
                                            {
                                                if (!oRdr1.IsDBNull(Field.Key))
                                                {
                                                    decimal FieldValue = oRdr1.GetDecimalSafe(Field.Key);
                                                    decimal LimitMax = 99;

                                                    if (FieldValue != 0.0M && oRdr1.FieldValueIsGreater<decimal>(Field.Key, LimitMax))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jparm", oRdr1, string.Format("Field 'jparm.jp_periods' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", FieldValue, LimitMax), "id", "Id", FirstEntry);
                                                        FirstEntry = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "jp_year":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValuesMustBeValid))
                                            {
                                                if (!oRdr1.IsDBNull(Field.Key))
                                                {
                                                    decimal FieldValue = oRdr1.GetDecimalSafe(Field.Key);
                                                    // The allowed range for jp_year is -999 to 9999.
                                                    decimal LimitMin = -999;

                                                    if (FieldValue != 0.0M && oRdr1.FieldValueIsLess<decimal>(Field.Key, LimitMin))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jparm", oRdr1, string.Format("Field 'jparm.jp_year' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", FieldValue, LimitMin), "id", "Id", FirstEntry);
                                                        FirstEntry = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.LongerThanMaxSize))
                                            {
                                                if (!oRdr1.IsDBNull(Field.Key))
                                                {
                                                    decimal FieldValue = oRdr1.GetDecimalSafe(Field.Key);
                                                    decimal LimitMax = 9999;

                                                    if (FieldValue != 0.0M && oRdr1.FieldValueIsGreater<decimal>(Field.Key, LimitMax))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jparm", oRdr1, string.Format("Field 'jparm.jp_year' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", FieldValue, LimitMax), "id", "Id", FirstEntry);
                                                        FirstEntry = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "jp_maxhrs":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValuesMustBeValid))
                                            {
                                                if (!oRdr1.IsDBNull(Field.Key))
                                                {
                                                    decimal FieldValue = oRdr1.GetDecimalSafe(Field.Key);
                                                    // The allowed range for jp_maxhrs is -99 to 999.
                                                    decimal LimitMin = -99;

                                                    if (FieldValue != 0.0M && oRdr1.FieldValueIsLess<decimal>(Field.Key, LimitMin))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jparm", oRdr1, string.Format("Field 'jparm.jp_maxhrs' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", FieldValue, LimitMin), "id", "Id", FirstEntry);
                                                        FirstEntry = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.LongerThanMaxSize))
                                            {
                                                if (!oRdr1.IsDBNull(Field.Key))
                                                {
                                                    decimal FieldValue = oRdr1.GetDecimalSafe(Field.Key);
                                                    decimal LimitMax = 999;

                                                    if (FieldValue != 0.0M && oRdr1.FieldValueIsGreater<decimal>(Field.Key, LimitMax))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jparm", oRdr1, string.Format("Field 'jparm.jp_maxhrs' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", FieldValue, LimitMax), "id", "Id", FirstEntry);
                                                        FirstEntry = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "jp_invmeth":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MissingDescriptions))
                                            {
                                                if (!oRdr1.IsDBNull(Field.Key))
                                                {
                                                    decimal KeyValue = oRdr1.GetDecimalSafe(Field.Key);

                                                    // The recognised-code check and the range checks
                                                    // below are independent, so one value can produce
                                                    // both a warning and an error. For example, 7 gives
                                                    // only the unrecognised-code warning, 10 gives that
                                                    // warning plus the over-maximum error, and 0 gives
                                                    // the warning but is exempt from the range checks.
                                                    if (KeyValue != 1 &&
                                                        KeyValue != 2 &&
                                                        KeyValue != 3 &&
                                                        KeyValue != 4 &&
                                                        KeyValue != 5 &&
                                                        KeyValue != 6)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jparm", oRdr1, "Unrecognized code '" + KeyValue.ToKeyDisplayText() + "' in field 'jparm." + Field.Value + "'. Recognized codes are '1, 2, 3, 4, 5, 6'", "id", "Id", FirstEntry);
                                                        FirstEntry = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValuesMustBeValid))
                                            {
                                                if (!oRdr1.IsDBNull(Field.Key))
                                                {
                                                    decimal FieldValue = oRdr1.GetDecimalSafe(Field.Key);
                                                    decimal LimitMin = 0;

                                                    // With a minimum of 0 and zero values exempt, only a
                                                    // negative value is reported here.
                                                    if (FieldValue != 0.0M && oRdr1.FieldValueIsLess<decimal>(Field.Key, LimitMin))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jparm", oRdr1, string.Format("Field 'jparm.jp_invmeth' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", FieldValue, LimitMin), "id", "Id", FirstEntry);
                                                        FirstEntry = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.LongerThanMaxSize))
                                            {
                                                if (!oRdr1.IsDBNull(Field.Key))
                                                {
                                                    decimal FieldValue = oRdr1.GetDecimalSafe(Field.Key);
                                                    // The allowed range for jp_invmeth is 0 to 9, which
                                                    // is wider than the recognised codes 1 to 6.
                                                    decimal LimitMax = 9;

                                                    if (FieldValue != 0.0M && oRdr1.FieldValueIsGreater<decimal>(Field.Key, LimitMax))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("jparm", oRdr1, string.Format("Field 'jparm.jp_invmeth' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", FieldValue, LimitMax), "id", "Id", FirstEntry);
                                                        FirstEntry = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // The reader is closed here so that the connection can serve the duplicate
                        // query that follows.
                        oRdr1.Close();
                        oRdr1 = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.jparm,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateValues))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.jparm,Summary,Duplicates");
                    // Duplicate ids are checked only in a full (not pre-migration) health check,
                    // and not after cancellation. The start and end times are still logged, so the
                    // timing summary always has this entry when the rule is on.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck)
                    {
                        if (DataSchema.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            // The GROUP BY query returns one row per repeated id, not one row per
                            // duplicate record. Three rows sharing an id therefore produce a
                            // single error.
                            SqlDataReader oRdr1 = Database.GetDataReader("SELECT [id], count(*) FROM [jparm] GROUP BY [id] HAVING count(*) > 1", "jparm", "");
                            if (oRdr1 != null)
                            {
                                int FirstDuplicateRecord = 0;
                                while (oRdr1.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("jparm", oRdr1, "Duplicate values '" + oRdr1.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", FirstDuplicateRecord == 0);

                                    FirstDuplicateRecord++;
                                    // Resetting the counter makes every 100,000th duplicate be
                                    // logged as a first entry again, so output is grouped in
                                    // blocks of that size.
                                    if (FirstDuplicateRecord == 100000) FirstDuplicateRecord = 0;
                                }
                                oRdr1.Close();
                                oRdr1 = null;
                            }
                        }

                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.jparm,Summary,Duplicates");
                }
            }
            HealthCheckerFeedback.LogPhaseEnd();
        }

    }
}
