/*
 * Scans the astat table of a SQL Server company database and reports bad data through
 * HealthCheckerFeedback. Inside one logged phase it reads the table's column names and builds
 * three lists of columns to test, based on which columns exist and which rule types are enabled.
 * It then streams every row once with SELECT *. For each row it forces the range-check columns to
 * be read so that unreadable values are caught, flags very old dates, and applies the
 * required-field and min/max checks, with required-field problems downgraded to warnings on rows
 * whose state is 2. A second grouped query then reports id values that occur more than once; it is
 * skipped on pre-migration checks or when the run was cancelled before it starts.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
  internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
  {
    /// <summary>
    /// Runs every astat check in order. It uses shared members of the partial class: Database,
    /// DoCheckRule, IsPreMigrationHealthCheck and VariantBlankDate. If the table is missing, only
    /// the phase start and end are logged.
    /// </summary>
    private void ValidateTable_astat()
    {
      // Opens the feedback phase. LogPhaseEnd at the bottom closes it on every path, including
      // when the table does not exist.
      HealthCheckerFeedback.LogPhaseStart("Table astat", "astat", "ECB Statements");

      if (Database.DoesTableExist("astat"))
      {
        // Every later list is built from these names. A column that is absent from the table is
        // skipped by all checks rather than causing a read failure.
        string[] fieldList = Database.GetAllFieldNames("astat", "");     // Get all fields in the table

        // Columns in this list are only touched so that a read is forced inside a try block. A
        // value the provider cannot convert is logged there instead of stopping the scan. The list
        // is filled only when RangeCheck is enabled.
        List<string> doubleFieldsToBeChecked = new List<string>();
        if (DoCheckRule(HealthCheckerRuleTypes.RangeCheck) && fieldList.Contains("id")) doubleFieldsToBeChecked.Add("id");
        if (DoCheckRule(HealthCheckerRuleTypes.RangeCheck) && fieldList.Contains("as_value")) doubleFieldsToBeChecked.Add("as_value");
        if (DoCheckRule(HealthCheckerRuleTypes.RangeCheck) && fieldList.Contains("as_reclnum")) doubleFieldsToBeChecked.Add("as_reclnum");
        if (DoCheckRule(HealthCheckerRuleTypes.RangeCheck) && fieldList.Contains("as_statno")) doubleFieldsToBeChecked.Add("as_statno");
        if (DoCheckRule(HealthCheckerRuleTypes.RangeCheck) && fieldList.Contains("as_lineno")) doubleFieldsToBeChecked.Add("as_lineno");
        if (DoCheckRule(HealthCheckerRuleTypes.RangeCheck) && fieldList.Contains("as_payid")) doubleFieldsToBeChecked.Add("as_payid");

        // Each pair holds the column's position in fieldList and its name. That position is used
        // directly as the reader ordinal, so this relies on SELECT * returning columns in the same
        // order as GetAllFieldNames.
        List<KeyValuePair<int, string>> dateFieldsToBeChecked = new List<KeyValuePair<int, string>>();
        if (DoCheckRule(HealthCheckerRuleTypes.ValidDate) && fieldList.Contains("datecreated")) dateFieldsToBeChecked.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("datecreated"), "datecreated"));
        if (DoCheckRule(HealthCheckerRuleTypes.ValidDate) && fieldList.Contains("datemodified")) dateFieldsToBeChecked.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("datemodified"), "datemodified"));
        if (DoCheckRule(HealthCheckerRuleTypes.ValidDate) && fieldList.Contains("as_date")) dateFieldsToBeChecked.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("as_date"), "as_date"));
        if (DoCheckRule(HealthCheckerRuleTypes.ValidDate) && fieldList.Contains("as_dldate")) dateFieldsToBeChecked.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("as_dldate"), "as_dldate"));

        // Unlike the two lists above, this one has no rule gate. Each switch case below tests its
        // own rules per row, so a column can be listed and still produce no check.
        List<KeyValuePair<int, string>> fieldsToBeChecked = new List<KeyValuePair<int, string>>();
        if (fieldList.Contains("id")) fieldsToBeChecked.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("id"), "id"));
        if (fieldList.Contains("datecreated")) fieldsToBeChecked.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("datecreated"), "datecreated"));
        if (fieldList.Contains("datemodified")) fieldsToBeChecked.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("datemodified"), "datemodified"));
        if (fieldList.Contains("state")) fieldsToBeChecked.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("state"), "state"));
        if (fieldList.Contains("as_value")) fieldsToBeChecked.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("as_value"), "as_value"));
        if (fieldList.Contains("as_reclnum")) fieldsToBeChecked.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("as_reclnum"), "as_reclnum"));
        if (fieldList.Contains("as_statno")) fieldsToBeChecked.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("as_statno"), "as_statno"));
        if (fieldList.Contains("as_lineno")) fieldsToBeChecked.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("as_lineno"), "as_lineno"));
        if (fieldList.Contains("as_payid")) fieldsToBeChecked.Add(new KeyValuePair<int, string>(fieldList.GetArrayIndex("as_payid"), "as_payid"));

        // Because fieldsToBeChecked is not rule-gated, the table is scanned whenever any of its
        // columns exist, even with every rule off.
        if (doubleFieldsToBeChecked.Count > 0 || dateFieldsToBeChecked.Count > 0 || fieldsToBeChecked.Count > 0)
        {
          HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
          HealthCheckerFeedback.LogStartTime("DHC.Table.astat,Summary,Invalid values");

          // If the reader is null, no rows are scanned, but the start and end times are still both
          // logged.
          SqlDataReader astat_reader = Database.GetDataReader("SELECT * FROM [astat]", "astat", "");
          if (astat_reader != null)
          {
            // fred counts forced reads for progress messages. showHeader stays true until the
            // first error or warning that uses it, so the header appears once for the whole scan.
            // fieldText only receives the forced read.
            int fred = 0;
            bool showHeader = true;
            int numBatches = 0;
            string fieldText = string.Empty;

            // Cancellation is tested before each row, so a cancelled run finishes the current row
            // and still reaches the reader's Close.
            while ((!HealthCheckerFeedback.Result.ProcessCancelled) && (astat_reader.Read()))
            {
              // This list is built fresh for every row, so an unreadable value suppresses that
              // column's later checks on that row only.
              List<string> fieldsWithInvalidValue = new List<string>();
              foreach (var doubleField in doubleFieldsToBeChecked)
              {
                try
                {
                  fieldText = astat_reader[doubleField].ToString();    // This forces the runtime to read the value now, inside the try block, so overflows can be caught
                }
                catch (System.InvalidOperationException exc)
                {
                  // This matches the provider's message for a decimal it cannot convert and
                  // replaces it with a plainer explanation. Any other InvalidOperationException is
                  // logged with its own message.
                  if (exc.Message.StartsWith("The provider could not determine the Decimal value"))
                    HealthCheckerFeedback.LogTableError("astat", astat_reader, "Cannot read value from 'astat." + doubleField + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", showHeader);
                  else
                    HealthCheckerFeedback.LogTableError("astat", astat_reader, "Cannot read value from 'astat." + doubleField + "'. Reason: " + exc.Message + ".", "id", "Id", showHeader);
                  // Only this catch marks the column, so the switch below skips it for this row.
                  // The general catch below logs the failure without marking the column.
                  fieldsWithInvalidValue.Add(doubleField);
                  showHeader = false;
                }
                catch (Exception exc)
                {
                  HealthCheckerFeedback.LogTableError("astat", astat_reader, "Cannot read value from 'astat." + doubleField + "'. Reason: " + exc.Message + ".", "id", "Id", showHeader);
                  showHeader = false;
                }
                // The counter advances once per column read, not once per row. With all six
                // columns present, 100,000 is reached after about 16,667 rows, and each batch
                // message then marks another 100,000 reads.
                fred++;    // Counter to display every 100,000 messages
                if (fred == 100000)
                {
                  numBatches++;
                  HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", numBatches));
                  fred = 0;
                }
              }

              foreach (var dateField in dateFieldsToBeChecked)
              {
                // Null dates are ignored, and only years before 1899 go further. The value is read
                // a second time inside the block once this test passes.
                if ((!astat_reader.IsDBNull(dateField.Key)) && (astat_reader.GetDateTime(dateField.Key).Year < 1899))
                {
                  DateTime fieldContents = astat_reader.GetDateTime(dateField.Key);
                  // Years before 1753, the lower limit of SQL Server's datetime type, are errors;
                  // 1753 to 1898 are warnings. For example, 1800 gives a warning and 1700 an
                  // error. These calls pass true for the header flag rather than showHeader.
                  if (fieldContents.Year < 1753) HealthCheckerFeedback.LogTableError("astat", astat_reader, "Invalid date '" + fieldContents.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                  else HealthCheckerFeedback.LogTableWarning("astat", astat_reader, "Suspect date '" + fieldContents.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                }
              }

              // A row whose state reads as the text "2" counts as unposted, and the required-field
              // checks below log warnings instead of errors for it. Without a state column this is
              // always false.
              bool unpostedRecord = (fieldList.Contains("state")) && (astat_reader["state"].ToString() == "2");

              foreach (var field in fieldsToBeChecked)
              {
                // Only columns from doubleFieldsToBeChecked can be in fieldsWithInvalidValue, so
                // date and state columns are never skipped here.
                if (!fieldsWithInvalidValue.Contains(field.Value))    // Skip any field that was logged earlier as having an invalid value
                {
                  // Each case follows one shape: test the rule, test for null, compare, log, then
                  // clear showHeader so later entries omit the header.
                  switch (field.Value)
                  {
                    case "id":
                      if (DoCheckRule(HealthCheckerRuleTypes.FieldIsRequired))
                      {
                        // A null id is always reported. A zero id is reported only when this is
                        // not a pre-migration check.
                        if (astat_reader.IsDBNull(field.Key) || ((astat_reader.GetInt32Safe(field.Key) == 0) && (!IsPreMigrationHealthCheck)))
                        {
                          if (unpostedRecord)
                            HealthCheckerFeedback.LogTableWarning("astat", astat_reader, "Field 'astat.id' value is empty but should have a value", "id", "Id", showHeader);
                          else
                            HealthCheckerFeedback.LogTableError("astat", astat_reader, "Field 'astat.id' value is empty but should have a value", "id", "Id", showHeader);
                          showHeader = false;
                        }
                      }
                      break;
                    case "datecreated":
                      if (DoCheckRule(HealthCheckerRuleTypes.FieldIsRequired))
                      {
                        // A null value or one equal to VariantBlankDate counts as empty; any other
                        // date passes.
                        if ((astat_reader.IsDBNull(field.Key)) || (astat_reader.GetDateTime(field.Key) == VariantBlankDate))
                        {
                          if (unpostedRecord)
                            HealthCheckerFeedback.LogTableWarning("astat", astat_reader, "Field 'astat.datecreated' value is empty but should have a value", "id", "Id", showHeader);
                          else
                            HealthCheckerFeedback.LogTableError("astat", astat_reader, "Field 'astat.datecreated' value is empty but should have a value", "id", "Id", showHeader);
                          showHeader = false;
                        }
                      }
                      break;
                    case "datemodified":
                      if (DoCheckRule(HealthCheckerRuleTypes.FieldIsRequired))
                      {
                        if ((astat_reader.IsDBNull(field.Key)) || (astat_reader.GetDateTime(field.Key) == VariantBlankDate))
                        {
                          if (unpostedRecord)
                            HealthCheckerFeedback.LogTableWarning("astat", astat_reader, "Field 'astat.datemodified' value is empty but should have a value", "id", "Id", showHeader);
                          else
                            HealthCheckerFeedback.LogTableError("astat", astat_reader, "Field 'astat.datemodified' value is empty but should have a value", "id", "Id", showHeader);
                          showHeader = false;
                        }
                      }
                      break;
                    case "state":
                      if (DoCheckRule(HealthCheckerRuleTypes.FieldIsRequired))
                      {
                        // A null or zero state, read as a 16-bit integer, counts as empty.
                        if ((astat_reader.IsDBNull(field.Key)) || (astat_reader.GetInt16Safe(field.Key) == 0))
                        {
                          if (unpostedRecord)
                            HealthCheckerFeedback.LogTableWarning("astat", astat_reader, "Field 'astat.state' value is empty but should have a value", "id", "Id", showHeader);
                          else
                            HealthCheckerFeedback.LogTableError("astat", astat_reader, "Field 'astat.state' value is empty but should have a value", "id", "Id", showHeader);
                          showHeader = false;
                        }
                      }
                      break;
                    case "as_value":
                      // The minimum test runs under ValidateMinMaxValues and the maximum test
                      // under ValidateMaxValues. With only the second rule enabled, just the upper
                      // bound is checked.
                      if (DoCheckRule(HealthCheckerRuleTypes.ValidateMinMaxValues))
                      {
                        if (!astat_reader.IsDBNull(field.Key))
                        {
                          decimal fieldValue = astat_reader.GetDecimalSafe(field.Key);
                          decimal minimumValue = -99999999999m;
                          // Zero skips the comparison entirely. The comparison goes through
                          // FieldValueIsLess on the column rather than on fieldValue. For example,
                          // -100000000000 is below -99999999999 and is logged as an error.
                          if ((fieldValue != 0) && (astat_reader.FieldValueIsLess(field.Key, minimumValue)))
                          {
                            HealthCheckerFeedback.LogTableError("astat", astat_reader, string.Format("Field 'astat.as_value' value '{0}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", fieldValue), "id", "Id", showHeader);
                            showHeader = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.ValidateMaxValues))
                      {
                        if (!astat_reader.IsDBNull(field.Key))
                        {
                          decimal fieldValue = astat_reader.GetDecimalSafe(field.Key);
                          decimal maximumValue = 999999999999m;
                          // For example, 1000000000000 exceeds 999999999999 and is logged, while
                          // 999999999999 itself passes.
                          if ((fieldValue != 0) && (astat_reader.FieldValueIsGreater(field.Key, maximumValue)))
                          {
                            HealthCheckerFeedback.LogTableError("astat", astat_reader, string.Format("Field 'astat.as_value' value '{0}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", fieldValue), "id", "Id", showHeader);
                            showHeader = false;
                          }
                        }
                      }
                      break;
                    case "as_reclnum":
                      if (DoCheckRule(HealthCheckerRuleTypes.ValidateMinMaxValues))
                      {
                        if (!astat_reader.IsDBNull(field.Key))
                        {
                          decimal fieldValue = astat_reader.GetDecimalSafe(field.Key);
                          // as_reclnum accepts -99999 to 999999. For example, -100000 fails the
                          // minimum test and 1000000 fails the maximum test, while 0 is never
                          // compared.
                          decimal minimumValue = -99999m;
                          if ((fieldValue != 0) && (astat_reader.FieldValueIsLess(field.Key, minimumValue)))
                          {
                            HealthCheckerFeedback.LogTableError("astat", astat_reader, string.Format("Field 'astat.as_reclnum' value '{0}' is less than the allowed minimum value '-99999' that should be stored in the database field", fieldValue), "id", "Id", showHeader);
                            showHeader = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.ValidateMaxValues))
                      {
                        if (!astat_reader.IsDBNull(field.Key))
                        {
                          decimal fieldValue = astat_reader.GetDecimalSafe(field.Key);
                          decimal maximumValue = 999999m;
                          if ((fieldValue != 0) && (astat_reader.FieldValueIsGreater(field.Key, maximumValue)))
                          {
                            HealthCheckerFeedback.LogTableError("astat", astat_reader, string.Format("Field 'astat.as_reclnum' value '{0}' is greater than the allowed maximum value '999999' that should be stored in the database field", fieldValue), "id", "Id", showHeader);
                            showHeader = false;
                          }
                        }
                      }
                      break;
                    case "as_statno":
                      if (DoCheckRule(HealthCheckerRuleTypes.ValidateMinMaxValues))
                      {
                        if (!astat_reader.IsDBNull(field.Key))
                        {
                          decimal fieldValue = astat_reader.GetDecimalSafe(field.Key);
                          // as_statno accepts -999999 to 9999999. For example, 10000000 is logged
                          // by the maximum test.
                          decimal minimumValue = -999999m;
                          if ((fieldValue != 0) && (astat_reader.FieldValueIsLess(field.Key, minimumValue)))
                          {
                            HealthCheckerFeedback.LogTableError("astat", astat_reader, string.Format("Field 'astat.as_statno' value '{0}' is less than the allowed minimum value '-999999' that should be stored in the database field", fieldValue), "id", "Id", showHeader);
                            showHeader = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.ValidateMaxValues))
                      {
                        if (!astat_reader.IsDBNull(field.Key))
                        {
                          decimal fieldValue = astat_reader.GetDecimalSafe(field.Key);
                          decimal maximumValue = 9999999m;
                          if ((fieldValue != 0) && (astat_reader.FieldValueIsGreater(field.Key, maximumValue)))
                          {
                            HealthCheckerFeedback.LogTableError("astat", astat_reader, string.Format("Field 'astat.as_statno' value '{0}' is greater than the allowed maximum value '9999999' that should be stored in the database field", fieldValue), "id", "Id", showHeader);
                            showHeader = false;
                          }
                        }
                      }
                      break;
                    case "as_lineno":
                      if (DoCheckRule(HealthCheckerRuleTypes.ValidateMinMaxValues))
                      {
                        if (!astat_reader.IsDBNull(field.Key))
                        {
                          decimal fieldValue = astat_reader.GetDecimalSafe(field.Key);
                          // as_lineno uses the same bounds as as_reclnum, -99999 to 999999.
                          decimal minimumValue = -99999m;
                          if ((fieldValue != 0) && (astat_reader.FieldValueIsLess(field.Key, minimumValue)))
                          {
                            HealthCheckerFeedback.LogTableError("astat", astat_reader, string.Format("Field 'astat.as_lineno' value '{0}' is less than the allowed minimum value '-99999' that should be stored in the database field", fieldValue), "id", "Id", showHeader);
                            showHeader = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.ValidateMaxValues))
                      {
                        if (!astat_reader.IsDBNull(field.Key))
                        {
                          decimal fieldValue = astat_reader.GetDecimalSafe(field.Key);
                          decimal maximumValue = 999999m;
                          if ((fieldValue != 0) && (astat_reader.FieldValueIsGreater(field.Key, maximumValue)))
                          {
                            HealthCheckerFeedback.LogTableError("astat", astat_reader, string.Format("Field 'astat.as_lineno' value '{0}' is greater than the allowed maximum value '999999' that should be stored in the database field", fieldValue), "id", "Id", showHeader);
                            showHeader = false;
                          }
                        }
                      }
                      break;
                    case "as_payid":
                      if (DoCheckRule(HealthCheckerRuleTypes.ValidateMinMaxValues))
                      {
                        if (!astat_reader.IsDBNull(field.Key))
                        {
                          decimal fieldValue = astat_reader.GetDecimalSafe(field.Key);
                          // Both as_payid bounds fit within .NET decimal. When RangeCheck is
                          // enabled, a value too large to read has already been caught by the
                          // forced read and is skipped here.
                          decimal minimumValue = -9999999999999999999m;
                          if ((fieldValue != 0) && (astat_reader.FieldValueIsLess(field.Key, minimumValue)))
                          {
                            HealthCheckerFeedback.LogTableError("astat", astat_reader, string.Format("Field 'astat.as_payid' value '{0}' is less than the allowed minimum value '-9999999999999999999' that should be stored in the database field", fieldValue), "id", "Id", showHeader);
                            showHeader = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.ValidateMaxValues))
                      {
                        if (!astat_reader.IsDBNull(field.Key))
                        {
                          decimal fieldValue = astat_reader.GetDecimalSafe(field.Key);
                          decimal maximumValue = 99999999999999999999m;
                          if ((fieldValue != 0) && (astat_reader.FieldValueIsGreater(field.Key, maximumValue)))
                          {
                            HealthCheckerFeedback.LogTableError("astat", astat_reader, string.Format("Field 'astat.as_payid' value '{0}' is greater than the allowed maximum value '99999999999999999999' that should be stored in the database field", fieldValue), "id", "Id", showHeader);
                            showHeader = false;
                          }
                        }
                      }
                      break;
                  }
                }
              }
            }
            // Closes the scan reader before the duplicate query opens another one through
            // Database.
            astat_reader.Close();
            astat_reader = null;
          }
          // Uses the same key as LogStartTime, so the two form a timed pair for the invalid-values
          // step.
          HealthCheckerFeedback.LogEndTime("DHC.Table.astat,Summary,Invalid values");
        }

        // Runs whether or not the scan above took place, including when all three lists were
        // empty.
        if (DoCheckRule(HealthCheckerRuleTypes.CheckForDuplicates))
        {
          HealthCheckerFeedback.LogStartTime("DHC.Table.astat,Summary,Duplicates");
          // Skipped when the run is cancelled, during a pre-migration check, or when the table has
          // no id column. The start and end times are logged in every case.
          if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (!IsPreMigrationHealthCheck) && (fieldList.Contains("id")))
          {
            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
            // Returns one row per id value that occurs more than once, with its count. GROUP BY
            // also collects NULL ids into one group, so repeated NULLs are reported as well.
            SqlDataReader astat_reader = Database.GetDataReader("SELECT [id], count(*) FROM [astat] GROUP BY [id] HAVING count(*) > 1", "astat", "");
            if (astat_reader != null)
            {
              // jack equals 0 for the first duplicate and again after every 100,000, so rows 1 and
              // 100,001 show the header. Cancellation is not tested inside this loop.
              int jack = 0;
              while (astat_reader.Read())
              {
                // Reads the id column from the grouped row to name the repeated value in the
                // message.
                HealthCheckerFeedback.LogTableError("astat", astat_reader, "Duplicate values '" + astat_reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", jack == 0);
                jack++;
                if (jack == 100000) jack = 0;
              }
              astat_reader.Close();
              astat_reader = null;
            }
          }
          HealthCheckerFeedback.LogEndTime("DHC.Table.astat,Summary,Duplicates");
        }
      }
      // Closes the phase opened at the start on every path through the method.
      HealthCheckerFeedback.LogPhaseEnd();
    }
  }
}
