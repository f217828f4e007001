/*
 * Checks the dmuserpref table of a SQL Server company database for bad data, as one part of the
 * health checker class. If the table exists, it reads the column names once and builds lists of
 * columns to test, based on which user-selectable rules are enabled. It then streams every row
 * once to find unreadable character values, very old dates, empty required values and font sizes
 * outside -9 to 99. Separate grouped queries then find repeated id and contid values. Every
 * finding goes through HealthCheckerFeedback, and cancellation is checked between rows and before
 * each duplicate query.
 */
using System;
using System.ComponentModel.Composition;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Globalization;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
  internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
  {
    #region dmuserpref

    /// <summary>
    /// On a normal run this always ends with LogPhaseEnd, even when the table is missing, so the
    /// phase opened at the start is closed.
    /// </summary>
    private void ValidateTable_dmuserpref()
    {
      HealthCheckerFeedback.LogPhaseStart("Table dmuserpref", "dmuserpref", "CRM User Preferences");
      if (Database.DoesTableExist("dmuserpref"))
      {
        // The column list is fetched once, and every later Contains check relies on it, so columns
        // this table lacks are simply never tested.
        var TableFieldNames = Database.GetAllFieldNames("dmuserpref", "");

        // Character fields are only read as strings; the aim is to find values the data provider
        // cannot read at all.
        List<string> charFields = new List<string>();
        if (DoCheckRule(HealthCheckerRuleTypes.UserSelectableCheck_CharacterFieldOverwrite))
        {
          if (TableFieldNames.Contains("id")) charFields.Add("id");
          if (TableFieldNames.Contains("contid")) charFields.Add("contid");
          if (TableFieldNames.Contains("fontsize")) charFields.Add("fontsize");
        }


        // Each pair holds a column ordinal and its name, and the ordinal is later used to index
        // the reader directly. GetArrayIndex must therefore match the column order that SELECT *
        // returns.
        var dateFields = new List<KeyValuePair<int, string>>();
        if (DoCheckRule(HealthCheckerRuleTypes.UserSelectableCheck_InvalidDateTime))
        {
          if (TableFieldNames.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(TableFieldNames.GetArrayIndex("datecreated"), "datecreated"));
          if (TableFieldNames.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(TableFieldNames.GetArrayIndex("datemodified"), "datemodified"));
        }

        // This list is built whatever rules are on, because each switch case checks its own rule.
        // If any of these columns exists, the table is scanned even when every rule is off.
        var invalidValueFields = new List<KeyValuePair<int, string>>();
        if (TableFieldNames.Contains("id")) invalidValueFields.Add(new KeyValuePair<int, string>(TableFieldNames.GetArrayIndex("id"), "id"));
        if (TableFieldNames.Contains("datecreated")) invalidValueFields.Add(new KeyValuePair<int, string>(TableFieldNames.GetArrayIndex("datecreated"), "datecreated"));
        if (TableFieldNames.Contains("datemodified")) invalidValueFields.Add(new KeyValuePair<int, string>(TableFieldNames.GetArrayIndex("datemodified"), "datemodified"));
        if (TableFieldNames.Contains("state")) invalidValueFields.Add(new KeyValuePair<int, string>(TableFieldNames.GetArrayIndex("state"), "state"));
        if (TableFieldNames.Contains("contid")) invalidValueFields.Add(new KeyValuePair<int, string>(TableFieldNames.GetArrayIndex("contid"), "contid"));
        if (TableFieldNames.Contains("fontsize")) invalidValueFields.Add(new KeyValuePair<int, string>(TableFieldNames.GetArrayIndex("fontsize"), "fontsize"));

        // Skips the full table scan when no column qualifies for any check.
        if (charFields.Count > 0 || dateFields.Count > 0 || invalidValueFields.Count > 0)
        {
          HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

          HealthCheckerFeedback.LogStartTime("DHC.Table.dmuserpref,Summary,Invalid values");
          // A null reader skips the scan entirely, but the start and end times are still both
          // logged.
          var MyDataReader = Database.GetDataReader("SELECT * FROM [dmuserpref]", "dmuserpref", "");
          if (MyDataReader != null)
          {
            int progressCurrentRow = 0;
            // Starts true and becomes false after the first problem logged in the scan. It is
            // passed as the last argument to the log calls, except the date checks, which always
            // pass true.
            bool noTableErrors = true;
            int batches = 0;
            string expression = string.Empty;
            // Cancellation is tested before each row is read, so a cancelled run stops between
            // rows and the reader is still closed below.
            while (!HealthCheckerFeedback.Result.ProcessCancelled && MyDataReader.Read())
            {
              // Rebuilt for each row, it holds the columns that could not be read in this row so
              // the value checks below skip them.
              var invalidCharFields = new List<string>();
              foreach (var fieldName in charFields)
              {

                try
                {
                  expression = MyDataReader[fieldName].ToString();
                }
                catch (InvalidOperationException ex)
                {
                  // Message: "The provider could not determine the Decimal value" will be thrown when the value cannot be read via GetDecimal (must use GetString instead)
                  // At the moment do not know of a more efficient way of doing this. Brute force read the value (in a try...catch) using GetString
                  if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                    HealthCheckerFeedback.LogTableError("dmuserpref", MyDataReader, $"Cannot read value from 'dmuserpref.{fieldName}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", noTableErrors);
                  else
                    HealthCheckerFeedback.LogTableError("dmuserpref", MyDataReader, $"Cannot read value from 'dmuserpref.{fieldName}'. Reason: {ex.Message}.", "id", "Id", noTableErrors);
                  // Only an InvalidOperationException marks the field as unreadable. Other
                  // exceptions are logged, but the field still goes through the value checks,
                  // which read it again.
                  invalidCharFields.Add(fieldName);
                  noTableErrors = false;
                }
                catch (Exception ex)
                {
                  HealthCheckerFeedback.LogTableError("dmuserpref", MyDataReader, $"Cannot read value from 'dmuserpref.{fieldName}'. Reason: {ex.Message}.", "id", "Id", noTableErrors);
                  noTableErrors = false;
                }

                // This counter grows once per character field, not once per row. With all three
                // character fields present, it reaches 100000 part way through row 33334, which
                // triggers the first batch message. With no character fields, no batch messages
                // appear.
                progressCurrentRow++;
                if (progressCurrentRow == 100000)
                {
                  batches++;
                  HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batches));
                  progressCurrentRow = 0;
                }
              }

              // Dates are checked only when not null. A year below 1753 is an error and a year
              // from 1753 to 1898 is a warning. For example, 1700 logs an error, 1800 logs a
              // warning and 1950 passes.
              foreach (var pair in dateFields)
              {
                // Blank dates are now considered as valid, replaced by VariantBlankDate (IsNull returns true if the value was blank)
                if (!MyDataReader.IsDBNull(pair.Key))
                {
                  // GetDateTime is called again inside the branch, so only rows that fail this
                  // test pay for the second read.
                  if (MyDataReader.GetDateTime(pair.Key).Year < 1899)
                  {
                    // Check to see if value is prior to 01/01/1753 (this is invalid in SQL Server and signifies an error)
                    DateTime val = MyDataReader.GetDateTime(pair.Key);
                    if (val.Year < 1753)
                      HealthCheckerFeedback.LogTableError("dmuserpref", MyDataReader, $"Invalid date '{val.ToString("dd/MM/yyyy")}' in field '{pair.Value}'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                    else
                      HealthCheckerFeedback.LogTableWarning("dmuserpref", MyDataReader, $"Suspect date '{val.ToString("dd/MM/yyyy")}' in field '{pair.Value}'. Very old date encountered.", "id", "Unique ID", true);
                  }
                }
              }

              // Checks the record state is marked as deleted (in which case do not warn)
              var isDeleted = (TableFieldNames.Contains("state") && MyDataReader["state"].ToString() == "2");

              // A column is in this list only if it exists; whether it is checked depends on the
              // rule tested inside its case.
              foreach (var pair in invalidValueFields)
              {
                // Skips value checks for a column whose string read failed in this row, so one bad
                // value is not reported twice.
                if (!invalidCharFields.Contains(pair.Value))
                {
                  // In each case below, a row with state 2 gets a warning instead of an error.
                  switch (pair.Value)
                  {
                    case "id":

                      if (DoCheckRule(HealthCheckerRuleTypes.UserSelectableCheck_InValidValue))
                      {
                        // A null id always counts as empty, but a zero id counts only outside a
                        // pre-migration check.
                        if (MyDataReader.IsDBNull(pair.Key) || (MyDataReader.GetInt32Safe(pair.Key) == 0 && !IsPreMigrationHealthCheck))
                        {
                          if (isDeleted)
                            HealthCheckerFeedback.LogTableWarning("dmuserpref", MyDataReader, $"Field 'dmuserpref.id' value is empty but should have a value", "id", "Id", noTableErrors);
                          else
                            HealthCheckerFeedback.LogTableError("dmuserpref", MyDataReader, $"Field 'dmuserpref.id' value is empty but should have a value", "id", "Id", noTableErrors);
                          noTableErrors = false;
                        }
                      }

                      break;

                    case "datecreated":

                      if (DoCheckRule(HealthCheckerRuleTypes.UserSelectableCheck_InValidValue))
                      {
                        // VariantBlankDate is treated the same as null here, because the system
                        // can store it in place of a blank date.
                        if (MyDataReader.IsDBNull(pair.Key) || MyDataReader.GetDateTime(pair.Key) == VariantBlankDate /* System can sometimes replace a Blank Date with a VariantBlankDate (01/01/1980) */)
                        {
                          if (isDeleted)
                            HealthCheckerFeedback.LogTableWarning("dmuserpref", MyDataReader, $"Field 'dmuserpref.datecreated' value is empty but should have a value", "id", "Id", noTableErrors);
                          else
                            HealthCheckerFeedback.LogTableError("dmuserpref", MyDataReader, $"Field 'dmuserpref.datecreated' value is empty but should have a value", "id", "Id", noTableErrors);
                          noTableErrors = false;
                        }
                      }

                      break;

                    case "datemodified":

                      if (DoCheckRule(HealthCheckerRuleTypes.UserSelectableCheck_InValidValue))
                      {
                        // Same test as datecreated, applied to datemodified.
                        if (MyDataReader.IsDBNull(pair.Key) || MyDataReader.GetDateTime(pair.Key) == VariantBlankDate /* System can sometimes replace a Blank Date with a VariantBlankDate (01/01/1980) */)
                        {
                          if (isDeleted)
                            HealthCheckerFeedback.LogTableWarning("dmuserpref", MyDataReader, $"Field 'dmuserpref.datemodified' value is empty but should have a value", "id", "Id", noTableErrors);
                          else
                            HealthCheckerFeedback.LogTableError("dmuserpref", MyDataReader, $"Field 'dmuserpref.datemodified' value is empty but should have a value", "id", "Id", noTableErrors);
                          noTableErrors = false;
                        }
                      }

                      break;

                    case "state":

                      if (DoCheckRule(HealthCheckerRuleTypes.UserSelectableCheck_InValidValue))
                      {
                        // State is read as a 16-bit value, and null or 0 counts as empty. Because
                        // isDeleted needs state to be 2, this case always reaches the error call,
                        // never the warning.
                        if (MyDataReader.IsDBNull(pair.Key) || MyDataReader.GetInt16Safe(pair.Key) == 0)
                        {
                          if (isDeleted)
                            HealthCheckerFeedback.LogTableWarning("dmuserpref", MyDataReader, $"Field 'dmuserpref.state' value is empty but should have a value", "id", "Id", noTableErrors);
                          else
                            HealthCheckerFeedback.LogTableError("dmuserpref", MyDataReader, $"Field 'dmuserpref.state' value is empty but should have a value", "id", "Id", noTableErrors);
                          noTableErrors = false;
                        }
                      }

                      break;

                    case "contid":

                      if (DoCheckRule(HealthCheckerRuleTypes.UserSelectableCheck_InValidValue))
                      {
                        // Unlike id, a zero contid counts as empty even in a pre-migration check.
                        if (MyDataReader.IsDBNull(pair.Key) || MyDataReader.GetInt32Safe(pair.Key) == 0)
                        {
                          if (isDeleted)
                            HealthCheckerFeedback.LogTableWarning("dmuserpref", MyDataReader, $"Field 'dmuserpref.contid' value is empty but should have a value", "id", "Id", noTableErrors);
                          else
                            HealthCheckerFeedback.LogTableError("dmuserpref", MyDataReader, $"Field 'dmuserpref.contid' value is empty but should have a value", "id", "Id", noTableErrors);
                          noTableErrors = false;
                        }
                      }

                      break;
                    case "fontsize":
                      // Font size is checked against -9 to 99, and zero is skipped by both the
                      // minimum and the maximum test. For example, -12 and 150 each log an error,
                      // while 0 and 50 pass.
                      if (DoCheckRule(HealthCheckerRuleTypes.UserSelectableCheck_ValueNotWithinRange))
                      {
                        if (!MyDataReader.IsDBNull(pair.Key))
                        {
                          var val = MyDataReader.GetDecimalSafe(pair.Key);
                          // The bound is parsed again for every row, and the comparison is done by
                          // FieldValueIsLess on the raw field rather than on val.
                          var minVal = decimal.Parse("-9", NumberStyles.Float);
                          // If the number is zero do not log this as an error
                          if (val != 0 && MyDataReader.FieldValueIsLess(pair.Key, minVal))
                          {
                            HealthCheckerFeedback.LogTableError("dmuserpref", MyDataReader, $"Field 'dmuserpref.fontsize' value '{val}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Id", noTableErrors);
                            noTableErrors = false;
                          }
                        }
                      }

                      // The maximum test has its own rule, so either bound can be turned off
                      // without the other.
                      if (DoCheckRule(HealthCheckerRuleTypes.UserSelectableCheck_ValueGreaterThanMaximum))
                      {
                        if (!MyDataReader.IsDBNull(pair.Key))
                        {
                          var val = MyDataReader.GetDecimalSafe(pair.Key);
                          // As with the minimum, the bound is parsed each time, and
                          // FieldValueIsGreater compares it with the raw field.
                          var maxVal = decimal.Parse("99", NumberStyles.Float);
                          if (val != 0 && MyDataReader.FieldValueIsGreater(pair.Key, maxVal))
                          {
                            HealthCheckerFeedback.LogTableError("dmuserpref", MyDataReader, $"Field 'dmuserpref.fontsize' value '{val}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Id", noTableErrors);
                            noTableErrors = false;
                          }
                        }
                      }

                      break;
                  }
                }
              }

            }
            // The reader is closed whether the loop ended normally or by cancellation, which frees
            // the connection before the duplicate queries open new readers.
            MyDataReader.Close();
            MyDataReader = null;
          }
          HealthCheckerFeedback.LogEndTime("DHC.Table.dmuserpref,Summary,Invalid values");
        }

        // The duplicate checks run whether or not the invalid-value scan found anything.
        if (DoCheckRule(HealthCheckerRuleTypes.UserSelectableCheck_DuplicateValue))
        {
          HealthCheckerFeedback.LogStartTime("DHC.Table.dmuserpref,Summary,Duplicates");
          // The id duplicate check is skipped in a pre-migration check, matching the zero-id
          // exemption above.
          if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && TableFieldNames.Contains("id"))
          {
            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

            // Each result row is one id value that appears more than once. Because SQL groups all
            // NULLs together, several NULL ids also show up as one duplicate.
            var MyDataReader = Database.GetDataReader("SELECT [id], count(*) FROM [dmuserpref] GROUP BY [id] HAVING count(*) > 1", "dmuserpref", "");
            if (MyDataReader != null)
            {
              int batches = 0;
              while (MyDataReader.Read())
              {
                // The last argument is true for result rows 1, 100001, 200001 and so on, because
                // the counter returns to 0 after every 100000 rows.
                HealthCheckerFeedback.LogTableError("dmuserpref", MyDataReader, $"Duplicate values '{MyDataReader.GetExpression("id")}' found in 'id'. This should be unique.", "id", "Id", batches == 0);
                batches++;
                if (batches == 100000)
                  batches = 0;
              }
              MyDataReader.Close();
              MyDataReader = null;
            }
          }

          // Unlike id, contid duplicates are checked even in a pre-migration check.
          if (!HealthCheckerFeedback.Result.ProcessCancelled && TableFieldNames.Contains("contid"))
          {
            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

            // Same grouping query as for id, keyed on contid.
            var MyDataReader = Database.GetDataReader("SELECT [contid], count(*) FROM [dmuserpref] GROUP BY [contid] HAVING count(*) > 1", "dmuserpref", "");
            if (MyDataReader != null)
            {
              int batches = 0;
              while (MyDataReader.Read())
              {
                // The record is identified by contid here, since the grouped result has no id
                // column.
                HealthCheckerFeedback.LogTableError("dmuserpref", MyDataReader, $"Duplicate values '{MyDataReader.GetExpression("contid")}' found in 'contid'. This should be unique.", "contid", "Contact Id", batches == 0);
                batches++;
                if (batches == 100000)
                  batches = 0;
              }
              MyDataReader.Close();
              MyDataReader = null;
            }
          }
          // The end time covers both duplicate queries and is logged even if both were skipped.
          HealthCheckerFeedback.LogEndTime("DHC.Table.dmuserpref,Summary,Duplicates");
        }
      }
      // This closes the phase opened at the start of the method, including when the table does not
      // exist.
      HealthCheckerFeedback.LogPhaseEnd();
    }

    #endregion

  }
}
