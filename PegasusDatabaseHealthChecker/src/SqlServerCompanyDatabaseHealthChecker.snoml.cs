/*
 * Checks each row of the snoml table for values that can't be read, dates before 1899, empty
 * required fields, unrecognised codes and decimals outside set limits, and, when enabled, reports
 * id values that occur more than once. ValidateTable_snoml first works out which of its known
 * columns exist and which rules are on, building three column lists. If any list is non-empty, one
 * pass over SELECT * applies them row by row. Each finding goes to HealthCheckerFeedback as a
 * table error or warning that carries the row's id, and the row scan stops early when the feedback
 * result is marked cancelled. Phase start/end and start/end time calls bracket each stage, so
 * every timing label must stay paired.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
  internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
  {
    /// <summary>
    /// Runs every snoml check in a fixed order: phase start, column discovery, the row scan, the
    /// duplicate query, then phase end. When the table is absent, only the phase start and end are
    /// logged. Nothing is returned; all results flow through HealthCheckerFeedback.
    /// </summary>
    private void ValidateTable_snoml()
    {

      // Opens the phase that LogPhaseEnd at the bottom closes, and both calls run whether or not
      // the table exists.
      HealthCheckerFeedback.LogPhaseStart("Table snoml", "snoml", "Nominal Transfer");

      // Every check below needs the column list, so a missing table goes straight to LogPhaseEnd.
      if (Database.DoesTableExist("snoml"))
      {
        // Get the table columns
        string[] data_FieldNames = Database.GetAllFieldNames("snoml");

        // Columns in this list are only read as a probe: reading a value converts it, and a value
        // that can't be converted throws. The rule check is repeated for each column, so turning
        // NonUnicodeField off leaves this list empty whichever columns exist.
        var non_unicode_fields = new List<string>(); 
        if (DoCheckRule(HealthCheckerRuleTypes.NonUnicodeField) && data_FieldNames.Contains("id")) non_unicode_fields.Add("id");
        if (DoCheckRule(HealthCheckerRuleTypes.NonUnicodeField) && data_FieldNames.Contains("sx_value")) non_unicode_fields.Add("sx_value");
        if (DoCheckRule(HealthCheckerRuleTypes.NonUnicodeField) && data_FieldNames.Contains("sx_fvalue")) non_unicode_fields.Add("sx_fvalue");
        if (DoCheckRule(HealthCheckerRuleTypes.NonUnicodeField) && data_FieldNames.Contains("sx_fcrate")) non_unicode_fields.Add("sx_fcrate");
        if (DoCheckRule(HealthCheckerRuleTypes.NonUnicodeField) && data_FieldNames.Contains("sx_fcdec")) non_unicode_fields.Add("sx_fcdec");
        if (DoCheckRule(HealthCheckerRuleTypes.NonUnicodeField) && data_FieldNames.Contains("sx_jrnl")) non_unicode_fields.Add("sx_jrnl");

        // List of date type fields with year prior to 1899
        var invalid_year_dates = new List<KeyValuePair<int, string>>();
        // Each entry pairs the column's position in data_FieldNames with its name. The position is
        // later used as the reader ordinal, which relies on SELECT * returning columns in the same
        // order that GetAllFieldNames lists them.
        if (DoCheckRule(HealthCheckerRuleTypes.OldDateField) && data_FieldNames.Contains("datecreated")) invalid_year_dates.Add(new KeyValuePair<int, string>(data_FieldNames.GetArrayIndex("datecreated"), "datecreated"));
        if (DoCheckRule(HealthCheckerRuleTypes.OldDateField) && data_FieldNames.Contains("datemodified")) invalid_year_dates.Add(new KeyValuePair<int, string>(data_FieldNames.GetArrayIndex("datemodified"), "datemodified"));
        if (DoCheckRule(HealthCheckerRuleTypes.OldDateField) && data_FieldNames.Contains("sx_date")) invalid_year_dates.Add(new KeyValuePair<int, string>(data_FieldNames.GetArrayIndex("sx_date"), "sx_date"));
        if (DoCheckRule(HealthCheckerRuleTypes.OldDateField) && data_FieldNames.Contains("sx_nlpdate")) invalid_year_dates.Add(new KeyValuePair<int, string>(data_FieldNames.GetArrayIndex("sx_nlpdate"), "sx_nlpdate"));

        // List of fields and their index that have a not null value
        var not_null_fields = new List<KeyValuePair<int, string>>();
        // Unlike the two lists above, columns are added here without a rule check. Each case in
        // the row loop asks DoCheckRule for its own rule on every row, so a column can be listed
        // yet never tested.
        if (data_FieldNames.Contains("id")) not_null_fields.Add(new KeyValuePair<int, string>(data_FieldNames.GetArrayIndex("id"), "id"));
        if (data_FieldNames.Contains("datecreated")) not_null_fields.Add(new KeyValuePair<int, string>(data_FieldNames.GetArrayIndex("datecreated"), "datecreated"));
        if (data_FieldNames.Contains("datemodified")) not_null_fields.Add(new KeyValuePair<int, string>(data_FieldNames.GetArrayIndex("datemodified"), "datemodified"));
        if (data_FieldNames.Contains("state")) not_null_fields.Add(new KeyValuePair<int, string>(data_FieldNames.GetArrayIndex("state"), "state"));
        if (data_FieldNames.Contains("sx_type")) not_null_fields.Add(new KeyValuePair<int, string>(data_FieldNames.GetArrayIndex("sx_type"), "sx_type"));
        if (data_FieldNames.Contains("sx_value")) not_null_fields.Add(new KeyValuePair<int, string>(data_FieldNames.GetArrayIndex("sx_value"), "sx_value"));
        if (data_FieldNames.Contains("sx_done")) not_null_fields.Add(new KeyValuePair<int, string>(data_FieldNames.GetArrayIndex("sx_done"), "sx_done"));
        if (data_FieldNames.Contains("sx_fvalue")) not_null_fields.Add(new KeyValuePair<int, string>(data_FieldNames.GetArrayIndex("sx_fvalue"), "sx_fvalue"));
        if (data_FieldNames.Contains("sx_fcrate")) not_null_fields.Add(new KeyValuePair<int, string>(data_FieldNames.GetArrayIndex("sx_fcrate"), "sx_fcrate"));
        if (data_FieldNames.Contains("sx_fcdec")) not_null_fields.Add(new KeyValuePair<int, string>(data_FieldNames.GetArrayIndex("sx_fcdec"), "sx_fcdec"));
        if (data_FieldNames.Contains("sx_jrnl")) not_null_fields.Add(new KeyValuePair<int, string>(data_FieldNames.GetArrayIndex("sx_jrnl"), "sx_jrnl"));

        // The table is read only when at least one list holds a column. Otherwise the scan and its
        // timing label are skipped, and the duplicate check runs on its own.
        if (non_unicode_fields.Count > 0 || invalid_year_dates.Count > 0 || not_null_fields.Count > 0)
        {
          // Check for invalid values
          //==========================

          HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
          // LogEndTime closes this label after the scan, and the same string must be used in both
          // calls.
          HealthCheckerFeedback.LogStartTime("DHC.Table.snoml,Summary,Invalid values");
          // Get the data
          SqlDataReader data_Reader = Database.GetDataReader("SELECT * FROM [snoml]", "snoml");
          // A null reader skips the scan, but LogEndTime still runs, so the timing pair stays
          // balanced.
          if (data_Reader != null)
          {
            // batchCounter and batchNumber drive the progress message. isFirstError is passed to
            // most of the log calls and cleared after each one, so later calls that use it pass
            // false.
            int batchCounter = 0;
            bool isFirstError = true;
            int batchNumber = 0;
            string fieldValue = string.Empty;
            // Cancellation is tested before each row, so a cancel takes effect between rows and
            // the rows already read stay reported.
            while (!HealthCheckerFeedback.Result.ProcessCancelled && data_Reader.Read())
            {
              // Collects, for this row only, the columns whose read threw
              // InvalidOperationException, so that the typed checks below don't read them again.
              var errorFields = new List<string>();

              foreach (var fieldName in non_unicode_fields)
              {
                try
                {
                  // The indexer read followed by ToString is the whole test; a stored value the
                  // provider can't convert throws here.
                  fieldValue = data_Reader[fieldName].ToString();
                }
                catch (System.InvalidOperationException ex)
                {
                  // This provider message is replaced with a plain explanation that the value is
                  // too large for the field. Any other InvalidOperationException has its own
                  // message appended instead.
                  if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                    HealthCheckerFeedback.LogTableError("snoml", data_Reader, "Cannot read value from 'snoml." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", isFirstError);
                  else
                    HealthCheckerFeedback.LogTableError("snoml", data_Reader, "Cannot read value from 'snoml." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Unique ID", isFirstError);
                  // Only this branch marks the column, so the checks for that column are skipped
                  // on this row.
                  errorFields.Add(fieldName);
                  isFirstError = false;
                }
                catch (Exception ex)
                {
                  // Other exceptions are logged too but don't mark the column, so its typed check
                  // below still runs for this row.
                  HealthCheckerFeedback.LogTableError("snoml", data_Reader, "Cannot read value from 'snoml." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Unique ID", isFirstError);
                  isFirstError = false;
                }

                // The counter advances once per probed column, not once per row. With six probed
                // columns, the first batch message appears during row 16,667, because 6 × 16,667
                // passes 100,000. When no column is probed, no batch message is logged.
                batchCounter += 1;
                if (batchCounter == 100000)
                {
                  batchNumber += 1;
                  HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", batchNumber));

                  // Resetting to zero keeps the test an exact equality, so the message repeats
                  // every 100,000 reads.
                  batchCounter = 0;
                }

              }


              // Date fields with invalid date
              foreach (var fieldInfo in invalid_year_dates)
              {
                // A null date is skipped. Only non-null dates before the year 1899 are reported,
                // and they are split below into an error or a warning.
                if (!data_Reader.IsDBNull(fieldInfo.Key) && data_Reader.GetDateTime(fieldInfo.Key).Year < 1899)
                {
                  DateTime dateValue = data_Reader.GetDateTime(fieldInfo.Key);
                  // 1753 is the earliest year that SQL Server's datetime type holds, so an earlier
                  // date is an error, while years 1753 to 1898 get only a warning. For example,
                  // 15/03/1700 gives an error and 15/03/1850 a warning. These calls always pass
                  // true and leave isFirstError unchanged.
                  if (dateValue.Year < 1753)
                    HealthCheckerFeedback.LogTableError("snoml", data_Reader, "Invalid date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + fieldInfo.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                  else
                    HealthCheckerFeedback.LogTableWarning("snoml", data_Reader, "Suspect date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + fieldInfo.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                }
              }

              // A row counts as posted only when the state column exists and its text is exactly
              // "2". For posted rows, the empty-field findings on id, datecreated, datemodified
              // and state are lowered to warnings. For example, a null id on a row with state 2
              // logs a warning, while the same id with state 1 logs an error.
              bool IsPosted = (data_FieldNames.Contains("state") && data_Reader["state"].ToString() == "2");

              // Checks for data
              foreach (var fieldInfo in not_null_fields)
              {
                // Ignore fields that already reported a VALUE OVERFLOW OR LENGTH EXCEEDED error
                if (!errorFields.Contains(fieldInfo.Value))
                {
                  // Dispatch is by column name, so a column added to not_null_fields above also
                  // needs a case here to be checked.
                  switch (fieldInfo.Value)
                  {
                    case "id":
                      if (DoCheckRule(HealthCheckerRuleTypes.FieldCannotBeEmpty))
                      {
                        // A null id is always reported. A zero id counts as empty only outside a
                        // pre-migration health check.
                        if (data_Reader.IsDBNull(fieldInfo.Key) || (data_Reader.GetInt32Safe(fieldInfo.Key) == 0 && !IsPreMigrationHealthCheck))
                        {
                          if (IsPosted)
                            HealthCheckerFeedback.LogTableWarning("snoml", data_Reader, "Field 'snoml.id' value is empty but should have a value", "id", "Unique ID", isFirstError);
                          else
                            HealthCheckerFeedback.LogTableError("snoml", data_Reader, "Field 'snoml.id' value is empty but should have a value", "id", "Unique ID", isFirstError);
                          isFirstError = false;
                        }
                      }
                      break;
                    case "datecreated":
                      if (DoCheckRule(HealthCheckerRuleTypes.FieldCannotBeEmpty))
                      {
                        // Besides null, a date equal to VariantBlankDate is treated as empty.
                        if (data_Reader.IsDBNull(fieldInfo.Key) || data_Reader.GetDateTime(fieldInfo.Key) == VariantBlankDate)
                        {
                          if (IsPosted)
                            HealthCheckerFeedback.LogTableWarning("snoml", data_Reader, "Field 'snoml.datecreated' value is empty but should have a value", "id", "Unique ID", isFirstError);
                          else
                            HealthCheckerFeedback.LogTableError("snoml", data_Reader, "Field 'snoml.datecreated' value is empty but should have a value", "id", "Unique ID", isFirstError);
                          isFirstError = false;
                        }
                      }
                      break;
                    case "datemodified":
                      if (DoCheckRule(HealthCheckerRuleTypes.FieldCannotBeEmpty))
                      {
                        if (data_Reader.IsDBNull(fieldInfo.Key) || data_Reader.GetDateTime(fieldInfo.Key) == VariantBlankDate)
                        {
                          if (IsPosted)
                            HealthCheckerFeedback.LogTableWarning("snoml", data_Reader, "Field 'snoml.datemodified' value is empty but should have a value", "id", "Unique ID", isFirstError);
                          else
                            HealthCheckerFeedback.LogTableError("snoml", data_Reader, "Field 'snoml.datemodified' value is empty but should have a value", "id", "Unique ID", isFirstError);
                          isFirstError = false;
                        }
                      }
                      break;
                    case "state":
                      if (DoCheckRule(HealthCheckerRuleTypes.FieldCannotBeEmpty))
                      {
                        // Both null and zero count as an empty state.
                        if (data_Reader.IsDBNull(fieldInfo.Key) || data_Reader.GetInt16Safe(fieldInfo.Key) == 0)
                        {
                          if (IsPosted)
                            HealthCheckerFeedback.LogTableWarning("snoml", data_Reader, "Field 'snoml.state' value is empty but should have a value", "id", "Unique ID", isFirstError);
                          else
                            HealthCheckerFeedback.LogTableError("snoml", data_Reader, "Field 'snoml.state' value is empty but should have a value", "id", "Unique ID", isFirstError);
                          isFirstError = false;
                        }
                      }
                      break;
                    case "sx_type":
                      // This case uses the range rule, not the empty rule, so a null sx_type is
                      // never reported. Any non-null value outside the eight single-letter codes
                      // gives a warning. The comparison is case-sensitive, so "X", "i" and an
                      // empty string all warn.
                      if (DoCheckRule(HealthCheckerRuleTypes.FieldValueOutsideRange))
                      {
                        if (!data_Reader.IsDBNull(fieldInfo.Key))
                        {
                          var currentValue = data_Reader.GetStringSafe(fieldInfo.Key);
                          if (currentValue != "I" && currentValue != "C" && currentValue != "A" && currentValue != "R" && currentValue != "D" && currentValue != "P" && currentValue != "F" && currentValue != "B")
                          {
                            HealthCheckerFeedback.LogTableWarning("snoml", data_Reader, "Unrecognized code '" + currentValue.ToKeyDisplayText() + "' in field 'snoml." + fieldInfo.Value + "'. Recognized codes are 'A, B, C, D, F, I, P, R'", "id", "Unique ID", isFirstError);
                            isFirstError = false;
                          }
                        }
                      }
                      break;
                    case "sx_value":
                      // For sx_value, both limits produce warnings. A zero value skips both tests.
                      // FieldValueIsLess and FieldValueIsGreater compare the value on the reader
                      // itself, so currentValue serves only the zero test and the message. For
                      // example, -100,000,000,000 is below -99,999,999,999 and logs a warning.
                      if (DoCheckRule(HealthCheckerRuleTypes.DecimalFieldLowerLimit))
                      {
                        if (!data_Reader.IsDBNull(fieldInfo.Key))
                        {
                          var currentValue = data_Reader.GetDecimalSafe(fieldInfo.Key);
                          var minValue = new decimal(-99_999_999_999L);
                          if (currentValue != 0 && data_Reader.FieldValueIsLess(fieldInfo.Key, minValue))
                          {
                            HealthCheckerFeedback.LogTableWarning("snoml", data_Reader, String.Format("Field 'snoml.sx_value' value '{0}' is less than the expected minimum value '-99999999999' for this field", currentValue), "id", "Unique ID", isFirstError);
                            isFirstError = false;
                          }
                        }
                      }
                      // The upper limit is tested separately, so one value is checked against both
                      // bounds; 1,000,000,000,000 exceeds 999,999,999,999 and warns.
                      if (DoCheckRule(HealthCheckerRuleTypes.DecimalFieldUpperLimit))
                      {
                        if (!data_Reader.IsDBNull(fieldInfo.Key))
                        {
                          var currentValue = data_Reader.GetDecimalSafe(fieldInfo.Key);
                          var maxValue = new decimal(999_999_999_999L);
                          if (currentValue != 0 && data_Reader.FieldValueIsGreater(fieldInfo.Key, maxValue))
                          {
                            HealthCheckerFeedback.LogTableWarning("snoml", data_Reader, String.Format("Field 'snoml.sx_value' value '{0}' is greater than the expected maximum value '999999999999' for this field", currentValue), "id", "Unique ID", isFirstError);
                            isFirstError = false;
                          }
                        }
                      }
                      break;
                    case "sx_done":
                      if (DoCheckRule(HealthCheckerRuleTypes.FieldValueOutsideRange))
                      {
                        if (!data_Reader.IsDBNull(fieldInfo.Key))
                        {
                          var currentValue = data_Reader.GetStringSafe(fieldInfo.Key);
                          // Unlike sx_type, an empty string is accepted here. A null value is
                          // skipped, and any value other than "", N, Y or A warns. The test is
                          // case-sensitive, so "y" warns.
                          if (currentValue != "" && currentValue != "N" && currentValue != "Y" && currentValue != "A")
                          {
                            HealthCheckerFeedback.LogTableWarning("snoml", data_Reader, "Unrecognized code '" + currentValue.ToKeyDisplayText() + "' in field 'snoml." + fieldInfo.Value + "'. Recognized codes are '[Empty], A, N, Y'", "id", "Unique ID", isFirstError);
                            isFirstError = false;
                          }
                        }
                      }
                      break;
                    case "sx_fvalue":
                      // sx_fvalue uses the same limits as sx_value, but breaches here are logged
                      // as errors rather than warnings.
                      if (DoCheckRule(HealthCheckerRuleTypes.DecimalFieldLowerLimit))
                      {
                        if (!data_Reader.IsDBNull(fieldInfo.Key))
                        {
                          var currentValue = data_Reader.GetDecimalSafe(fieldInfo.Key);
                          var minValue = new decimal(-99_999_999_999L);
                          if (currentValue != 0 && data_Reader.FieldValueIsLess(fieldInfo.Key, minValue))
                          {
                            HealthCheckerFeedback.LogTableError("snoml", data_Reader, String.Format("Field 'snoml.sx_fvalue' value '{0}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", currentValue), "id", "Unique ID", isFirstError);
                            isFirstError = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.DecimalFieldUpperLimit))
                      {
                        if (!data_Reader.IsDBNull(fieldInfo.Key))
                        {
                          var currentValue = data_Reader.GetDecimalSafe(fieldInfo.Key);
                          var maxValue = new decimal(999_999_999_999L);
                          if (currentValue != 0 && data_Reader.FieldValueIsGreater(fieldInfo.Key, maxValue))
                          {
                            HealthCheckerFeedback.LogTableError("snoml", data_Reader, String.Format("Field 'snoml.sx_fvalue' value '{0}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", currentValue), "id", "Unique ID", isFirstError);
                            isFirstError = false;
                          }
                        }
                      }
                      break;
                    case "sx_fcrate":
                      // The range is -9,999,999,999 to 99,999,999,999, and breaches are reported
                      // as warnings. The lower bound has one digit fewer than the upper.
                      if (DoCheckRule(HealthCheckerRuleTypes.DecimalFieldLowerLimit))
                      {
                        if (!data_Reader.IsDBNull(fieldInfo.Key))
                        {
                          var currentValue = data_Reader.GetDecimalSafe(fieldInfo.Key);
                          var minValue = new decimal(-9_999_999_999L);
                          if (currentValue != 0 && data_Reader.FieldValueIsLess(fieldInfo.Key, minValue))
                          {
                            HealthCheckerFeedback.LogTableWarning("snoml", data_Reader, String.Format("Field 'snoml.sx_fcrate' value '{0}' is less than the expected minimum value '-9999999999' for this field", currentValue), "id", "Unique ID", isFirstError);
                            isFirstError = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.DecimalFieldUpperLimit))
                      {
                        if (!data_Reader.IsDBNull(fieldInfo.Key))
                        {
                          var currentValue = data_Reader.GetDecimalSafe(fieldInfo.Key);
                          var maxValue = new decimal(99_999_999_999L);
                          if (currentValue != 0 && data_Reader.FieldValueIsGreater(fieldInfo.Key, maxValue))
                          {
                            HealthCheckerFeedback.LogTableWarning("snoml", data_Reader, String.Format("Field 'snoml.sx_fcrate' value '{0}' is greater than the expected maximum value '99999999999' for this field", currentValue), "id", "Unique ID", isFirstError);
                            isFirstError = false;
                          }
                        }
                      }
                      break;
                    case "sx_fcdec":
                      // The allowed range is 0 to 9, and breaches are logged as errors. Because
                      // zero is skipped, the lower test can fire only for negative values. For
                      // example, -1 gives the minimum error and 12 the maximum error.
                      if (DoCheckRule(HealthCheckerRuleTypes.DecimalFieldLowerLimit))
                      {
                        if (!data_Reader.IsDBNull(fieldInfo.Key))
                        {
                          var currentValue = data_Reader.GetDecimalSafe(fieldInfo.Key);
                          var minValue = new decimal(0L);
                          if (currentValue != 0 && data_Reader.FieldValueIsLess(fieldInfo.Key, minValue))
                          {
                            HealthCheckerFeedback.LogTableError("snoml", data_Reader, String.Format("Field 'snoml.sx_fcdec' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", currentValue), "id", "Unique ID", isFirstError);
                            isFirstError = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.DecimalFieldUpperLimit))
                      {
                        if (!data_Reader.IsDBNull(fieldInfo.Key))
                        {
                          var currentValue = data_Reader.GetDecimalSafe(fieldInfo.Key);
                          var maxValue = new decimal(9L);
                          if (currentValue != 0 && data_Reader.FieldValueIsGreater(fieldInfo.Key, maxValue))
                          {
                            HealthCheckerFeedback.LogTableError("snoml", data_Reader, String.Format("Field 'snoml.sx_fcdec' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", currentValue), "id", "Unique ID", isFirstError);
                            isFirstError = false;
                          }
                        }
                      }
                      break;
                    case "sx_jrnl":
                      // The range is -9,999,999 to 99,999,999, and breaches are logged as errors;
                      // 100,000,000 breaks the upper limit.
                      if (DoCheckRule(HealthCheckerRuleTypes.DecimalFieldLowerLimit))
                      {
                        if (!data_Reader.IsDBNull(fieldInfo.Key))
                        {
                          var currentValue = data_Reader.GetDecimalSafe(fieldInfo.Key);
                          var minValue = new decimal(-9_999_999L);
                          if (currentValue != 0 && data_Reader.FieldValueIsLess(fieldInfo.Key, minValue))
                          {
                            HealthCheckerFeedback.LogTableError("snoml", data_Reader, String.Format("Field 'snoml.sx_jrnl' value '{0}' is less than the allowed minimum value '-9999999' that should be stored in the database field", currentValue), "id", "Unique ID", isFirstError);
                            isFirstError = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.DecimalFieldUpperLimit))
                      {
                        if (!data_Reader.IsDBNull(fieldInfo.Key))
                        {
                          var currentValue = data_Reader.GetDecimalSafe(fieldInfo.Key);
                          var maxValue = new decimal(99_999_999L);
                          if (currentValue != 0 && data_Reader.FieldValueIsGreater(fieldInfo.Key, maxValue))
                          {
                            HealthCheckerFeedback.LogTableError("snoml", data_Reader, String.Format("Field 'snoml.sx_jrnl' value '{0}' is greater than the allowed maximum value '99999999' that should be stored in the database field", currentValue), "id", "Unique ID", isFirstError);
                            isFirstError = false;
                          }
                        }
                      }
                      break;
                  }
                }
              }
          }
          // Closing the reader here, inside the null check, releases it before the duplicate query
          // opens its own reader.
          data_Reader.Close();
          data_Reader = null;
        }
          // Runs even when no reader was returned, matching the LogStartTime above.
          HealthCheckerFeedback.LogEndTime("DHC.Table.snoml,Summary,Invalid values");
    }
    //Check for duplicates
    //==========================
      if (DoCheckRule(HealthCheckerRuleTypes.FieldValueUnique))
      {
        // This timing label is logged whenever the rule is on, even when cancellation, a
        // pre-migration run or a missing id column skips the query.
        HealthCheckerFeedback.LogStartTime("DHC.Table.snoml,Summary,Duplicates");
        // Cancellation is checked once here, and the loop below doesn't test it again.
        if (!HealthCheckerFeedback.Result.ProcessCancelled )
        {
          // Pre-migration runs skip the duplicate query altogether.
          if (!IsPreMigrationHealthCheck)
          {
            if (data_FieldNames.Contains("id"))
            {
              HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
              // The database groups by id and returns only ids seen more than once, so each result
              // row stands for one duplicated value, not one per copy. For example, id 42 on three
              // rows yields one result row with count 3 and one error.
              SqlDataReader data_Reader = Database.GetDataReader("SELECT [id], count(*) FROM [snoml] GROUP BY [id] HAVING count(*) > 1", "snoml");
              if (data_Reader != null)
              {
                int batchCounter = 0;
                while (data_Reader.Read())
                {
                  // The last argument is true for the first duplicate and again after every
                  // 100,000 reported, because batchCounter wraps to zero: rows 1, 100,001, 200,001
                  // and so on pass true.
                  HealthCheckerFeedback.LogTableError("snoml", data_Reader, "Duplicate values '" + data_Reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", batchCounter == 0);
                  batchCounter += 1;
                  if (batchCounter == 100000)
                    batchCounter = 0;
                }
                data_Reader.Close();
                data_Reader = null;
              }
            }
          }
        }
        // Closes the duplicates timing label opened above, and runs whenever the rule is on.
        HealthCheckerFeedback.LogEndTime("DHC.Table.snoml,Summary,Duplicates");
      }
      }

      // Closes the phase opened at the start, and is reached whether or not the table exists.
      HealthCheckerFeedback.LogPhaseEnd();
    }

  }
}
