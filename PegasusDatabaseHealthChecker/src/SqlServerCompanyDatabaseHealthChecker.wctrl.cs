/*
 * Checks the wctrl table of a SQL Server company database and reports problems through
 * HealthCheckerFeedback. It first finds which columns exist and which rule types are enabled. It
 * then makes one forward pass over every row, checking that values can be read, that dates are not
 * very old, that required fields are not empty, and that three numeric columns stay between -9 and
 * 99. Next, grouped queries find duplicate wu_group and id values, and outer-join queries find
 * wu_group values with no match in wgrup or wparm. Each stage is wrapped in start and end timing
 * calls, and the cancellation flag is checked before each duplicate and orphan query and before
 * each row read in the first pass.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Constants;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
  /// <summary>
  /// Database health checker for Opera 3
  /// </summary>
  internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
  {
    /// <summary>
    /// Validates wctrl in three stages: a row-by-row scan for invalid values, duplicate detection,
    /// then orphan detection. Every stage only touches columns that GetAllFieldNames reports, so a
    /// schema missing a column skips that check instead of failing the query.
    /// </summary>
    private void ValidateTable_wctrl()
    {
      // Opens the phase, and the LogPhaseEnd call at the end of the method closes it. That closing
      // call runs even when the table does not exist, so the start and end always pair up.
      HealthCheckerFeedback.LogPhaseStart("Table wctrl", HealthCheckerTableNames.wctrl, "Controls");

      // If the table is absent, nothing is checked and only the phase start and end are logged.
      if (Database.DoesTableExist(HealthCheckerTableNames.wctrl))
      {
        // This field list decides every later check. A column name missing here drops its check,
        // and that includes the SQL queries that name wu_group or id.
        var allFieldsInTable = Database.GetAllFieldNames(HealthCheckerTableNames.wctrl);

        // These are the columns whose values are read as strings purely to prove they can be read.
        // Read failures are caught per field, so one bad cell does not stop the scan.
        List<string> fieldsToCheckFkRefsOn = new List<string>();
        if (DoCheckRule(HealthCheckerRuleTypes.CheckReferences))
        {
          if (allFieldsInTable.Contains("id"))
            fieldsToCheckFkRefsOn.Add("id");
          if (allFieldsInTable.Contains("wu_bacs"))
            fieldsToCheckFkRefsOn.Add("wu_bacs");
          if (allFieldsInTable.Contains("wu_bobs"))
            fieldsToCheckFkRefsOn.Add("wu_bobs");
          if (allFieldsInTable.Contains("wu_nominal"))
            fieldsToCheckFkRefsOn.Add("wu_nominal");
        }

        // Each entry pairs a column ordinal with its name. The ordinal is what the typed reader
        // calls (IsDBNull, GetDateTime) need, and the name is only used in messages.
        List<KeyValuePair<int, string>> datesFieldsToCheck = new List<KeyValuePair<int, string>>();
        if (DoCheckRule(HealthCheckerRuleTypes.CheckRanges))
        {
          if (allFieldsInTable.Contains("datecreated"))
            datesFieldsToCheck.Add(new KeyValuePair<int, string>(allFieldsInTable.GetArrayIndex("datecreated"), "datecreated"));
          if (allFieldsInTable.Contains("datemodified"))
            datesFieldsToCheck.Add(new KeyValuePair<int, string>(allFieldsInTable.GetArrayIndex("datemodified"), "datemodified"));
        }

        // Unlike the two lists above, this one does not depend on a rule type. The EmptyFields and
        // range rules are tested per row inside the switch, so the scan still runs whenever any of
        // these columns exist, even with those rules off.
        List<KeyValuePair<int, string>> columnsToCheckNotEmpty = new List<KeyValuePair<int, string>>();
        if (allFieldsInTable.Contains("id"))
          columnsToCheckNotEmpty.Add(new KeyValuePair<int, string>(allFieldsInTable.GetArrayIndex("id"), "id"));
        if (allFieldsInTable.Contains("datecreated"))
          columnsToCheckNotEmpty.Add(new KeyValuePair<int, string>(allFieldsInTable.GetArrayIndex("datecreated"), "datecreated"));
        if (allFieldsInTable.Contains("datemodified"))
          columnsToCheckNotEmpty.Add(new KeyValuePair<int, string>(allFieldsInTable.GetArrayIndex("datemodified"), "datemodified"));
        if (allFieldsInTable.Contains("state"))
          columnsToCheckNotEmpty.Add(new KeyValuePair<int, string>(allFieldsInTable.GetArrayIndex("state"), "state"));
        if (allFieldsInTable.Contains("wu_bacs"))
          columnsToCheckNotEmpty.Add(new KeyValuePair<int, string>(allFieldsInTable.GetArrayIndex("wu_bacs"), "wu_bacs"));
        if (allFieldsInTable.Contains("wu_bobs"))
          columnsToCheckNotEmpty.Add(new KeyValuePair<int, string>(allFieldsInTable.GetArrayIndex("wu_bobs"), "wu_bobs"));
        if (allFieldsInTable.Contains("wu_nominal"))
          columnsToCheckNotEmpty.Add(new KeyValuePair<int, string>(allFieldsInTable.GetArrayIndex("wu_nominal"), "wu_nominal"));

        // The full-table scan runs only when at least one column needs a per-row check. Because
        // columnsToCheckNotEmpty ignores rule settings, this is true whenever any listed column is
        // present.
        if (fieldsToCheckFkRefsOn.Count > 0 || datesFieldsToCheck.Count > 0 || columnsToCheckNotEmpty.Count > 0)
        {
          HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

          HealthCheckerFeedback.LogStartTime("DHC.Table.wctrl,Summary,Invalid values");

          // A null reader skips the scan, but the end-time call below still runs so the timing
          // label is closed.
          SqlDataReader reader = Database.GetDataReader("SELECT * FROM [wctrl]", HealthCheckerTableNames.wctrl);
          if (reader != null)
          {
            // The counter i drives the batch progress message. firstIteration starts true and is
            // set to false after the first issue this scan logs, and the same flag is passed to
            // every error and warning call in the scan except the date checks.
            int i = 0;
            bool firstIteration = true;
            int batchRecordCount = 0;
            string value = String.Empty;
            // Cancellation is checked before each Read, so a cancel request stops the scan after
            // the current row is finished rather than partway through it.
            while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
            {
#pragma warning disable CC0057

              // This list holds the fields on this row whose read threw InvalidOperationException.
              // The checks further down skip those fields so they do not try to read the same
              // unreadable value again.
              List<string> invalidFields = new List<string>();
              foreach (string fieldToCheckFkRefsOn in fieldsToCheckFkRefsOn)
              {
                try
                {
                  // The string value is not used beyond this point. The read exists only to raise
                  // an exception when the stored value cannot be turned into a .NET value.
                  value = reader[fieldToCheckFkRefsOn].ToString();
                }
                catch (InvalidOperationException exception)
                {
                  // This exception text appears when a SQL decimal holds more digits than
                  // System.Decimal can represent. For that case a specific overflow explanation is
                  // logged, and any other InvalidOperationException reports its own message.
                  if (exception.Message.StartsWith("The provider could not determine the Decimal value"))
                    HealthCheckerFeedback.LogTableError(HealthCheckerTableNames.wctrl, reader, "Cannot read value from '" + HealthCheckerTableNames.wctrl + "." + fieldToCheckFkRefsOn + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "wu_group", "Group Code", firstIteration);
                  else
                    HealthCheckerFeedback.LogTableError(HealthCheckerTableNames.wctrl, reader, "Cannot read value from '" + HealthCheckerTableNames.wctrl + "." + fieldToCheckFkRefsOn + "'. Reason: " + exception.Message + ".", "wu_group", "Group Code", firstIteration);

                  invalidFields.Add(fieldToCheckFkRefsOn);
                  firstIteration = false;
                }
                catch (Exception exception)
                {
                  HealthCheckerFeedback.LogTableError(HealthCheckerTableNames.wctrl, reader, "Cannot read value from '" + HealthCheckerTableNames.wctrl + "." + fieldToCheckFkRefsOn + "'. Reason: " + exception.Message + ".", "wu_group", "Group Code", firstIteration);
                  firstIteration = false;
                }

                // The counter advances once per foreign-key field read, not once per row. With all
                // four fields present, the batch message appears every 25,000 rows, which is 4 ×
                // 25,000 = 100,000 reads, and then the counter resets.
                i++;
                if (i == 100000)
                {
                  batchRecordCount++;
                  HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchRecordCount));
                  i = 0;
                }
              }

              foreach (KeyValuePair<int, string> datesFieldToCheck in datesFieldsToCheck)
              {
                // The date is only looked at when the column holds a value and its year is before
                // 1899. Nulls are left to the empty-field check below.
                if (!reader.IsDBNull(datesFieldToCheck.Key) && reader.GetDateTime(datesFieldToCheck.Key).Year < 1899)
                {
                  DateTime date = reader.GetDateTime(datesFieldToCheck.Key);
                  // Years before 1753 are errors, because 01/01/1753 is the earliest value the SQL
                  // Server datetime type holds. Years from 1753 to 1898 are only warnings. For
                  // example, 15/06/1850 is a warning and 01/01/1700 is an error.
                  if (date.Year < 1753)
                    HealthCheckerFeedback.LogTableError(HealthCheckerTableNames.wctrl, reader, "Invalid date '" + date.ToString("dd/MM/yyyy") + "' in field '" + datesFieldToCheck.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                  else
                    HealthCheckerFeedback.LogTableWarning(HealthCheckerTableNames.wctrl, reader, "Suspect date '" + date.ToString("dd/MM/yyyy") + "' in field '" + datesFieldToCheck.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                }
              }

              // A row whose state column reads as the string "2" has its empty-field problems
              // logged as warnings instead of errors. If the table has no state column, every row
              // is treated as not new.
              bool isNew = allFieldsInTable.Contains("state") && reader["state"].ToString() == "2";
              foreach (KeyValuePair<int, string> colunmToCheckNotEmpty in columnsToCheckNotEmpty)
              {
                // Fields that already failed to read are skipped, so each unreadable cell is
                // reported only once.
                if (!invalidFields.Contains(colunmToCheckNotEmpty.Value))
                {
                  switch (colunmToCheckNotEmpty.Value)
                  {
                    case "id":
                      if (DoCheckRule(HealthCheckerRuleTypes.EmptyFields))
                      {
                        // A null id is always reported. A zero id counts as empty only outside a
                        // pre-migration check, so during pre-migration only NULL is flagged.
                        if (reader.IsDBNull(colunmToCheckNotEmpty.Key) || (reader.GetInt32Safe(colunmToCheckNotEmpty.Key) == 0 && !IsPreMigrationHealthCheck))
                        {
                          if (isNew)
                            HealthCheckerFeedback.LogTableWarning(HealthCheckerTableNames.wctrl, reader, "Field 'wctrl.id' value is empty but should have a value", "wu_group", "Group Code", firstIteration);
                          else
                            HealthCheckerFeedback.LogTableError(HealthCheckerTableNames.wctrl, reader, "Field 'wctrl.id' value is empty but should have a value", "wu_group", "Group Code", firstIteration);

                          firstIteration = false;
                        }
                      }
                      break;

                    case "datecreated":
                      if (DoCheckRule(HealthCheckerRuleTypes.EmptyFields))
                      {
                        // A date counts as empty when it is NULL or equals VariantBlankDate, the
                        // value treated as a blank date here.
                        if (reader.IsDBNull(colunmToCheckNotEmpty.Key) || reader.GetDateTime(colunmToCheckNotEmpty.Key) == VariantBlankDate)
                        {                                              
                          if (isNew)
                            HealthCheckerFeedback.LogTableWarning(HealthCheckerTableNames.wctrl, reader, "Field 'wctrl.datecreated' value is empty but should have a value", "wu_group", "Group Code", firstIteration);
                          else
                            HealthCheckerFeedback.LogTableError(HealthCheckerTableNames.wctrl, reader, "Field 'wctrl.datecreated' value is empty but should have a value", "wu_group", "Group Code", firstIteration);

                          firstIteration = false;
                        }
                      }
                      break;

                    case "datemodified":
                      if (DoCheckRule(HealthCheckerRuleTypes.EmptyFields))
                      {
                        if (reader.IsDBNull(colunmToCheckNotEmpty.Key) || reader.GetDateTime(colunmToCheckNotEmpty.Key) == VariantBlankDate)
                        {                                              
                          if (isNew)
                            HealthCheckerFeedback.LogTableWarning(HealthCheckerTableNames.wctrl, reader, "Field 'wctrl.datemodified' value is empty but should have a value", "wu_group", "Group Code", firstIteration);
                          else
                            HealthCheckerFeedback.LogTableError(HealthCheckerTableNames.wctrl, reader, "Field 'wctrl.datemodified' value is empty but should have a value", "wu_group", "Group Code", firstIteration);

                          firstIteration = false;
                        }
                      }
                      break;

                    case "state":
                      if (DoCheckRule(HealthCheckerRuleTypes.EmptyFields))
                      {
                        // A NULL state or a state of 0 is reported. The state read here uses the
                        // same ordinal that isNew read by name.
                        if (reader.IsDBNull(colunmToCheckNotEmpty.Key) || reader.GetInt16Safe(colunmToCheckNotEmpty.Key) == 0)
                        {
                          if (isNew)
                            HealthCheckerFeedback.LogTableWarning(HealthCheckerTableNames.wctrl, reader, "Field 'wctrl.state' value is empty but should have a value", "wu_group", "Group Code", firstIteration);
                          else
                            HealthCheckerFeedback.LogTableError(HealthCheckerTableNames.wctrl, reader, "Field 'wctrl.state' value is empty but should have a value", "wu_group", "Group Code", firstIteration);

                          firstIteration = false;
                        }
                      }
                      break;

                    case "wu_bacs":
                      // The three numeric columns wu_bacs, wu_bobs and wu_nominal share the same
                      // rule. NULL and 0 are never range-checked, and any other value must lie
                      // between -9 and 99 inclusive. For example, -10 fails the minimum check, 150
                      // fails the maximum check, and 0 passes both.
                      if (DoCheckRule(HealthCheckerRuleTypes.RangeCheckMinimum))
                      {
                        if (!reader.IsDBNull(colunmToCheckNotEmpty.Key))
                        {
                          decimal fieldDecimalValue = reader.GetDecimalSafe(colunmToCheckNotEmpty.Key);
                          decimal minimumAllowedValue = -9;
                          // The comparison itself is done by FieldValueIsLess on the column
                          // ordinal. The decimal read above is only used for the zero test and the
                          // message.
                          if (fieldDecimalValue != 0 && reader.FieldValueIsLess(colunmToCheckNotEmpty.Key, minimumAllowedValue))
                          {
                            HealthCheckerFeedback.LogTableError(HealthCheckerTableNames.wctrl, reader, String.Format("Field 'wctrl.wu_bacs' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldDecimalValue), "wu_group", "Group Code", firstIteration);
                            firstIteration = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.RangeCheckMaximum))
                      {
                        if (!reader.IsDBNull(colunmToCheckNotEmpty.Key))
                        {
                          decimal fieldDecimalValue = reader.GetDecimalSafe(colunmToCheckNotEmpty.Key);
                          decimal maximumAllowedValue = 99;
                          // The maximum check mirrors the minimum one. It is controlled by its own
                          // rule type, so either bound can be turned off on its own.
                          if (fieldDecimalValue != 0 && reader.FieldValueIsGreater(colunmToCheckNotEmpty.Key, maximumAllowedValue))
                          {
                            HealthCheckerFeedback.LogTableError(HealthCheckerTableNames.wctrl, reader, String.Format("Field 'wctrl.wu_bacs' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldDecimalValue), "wu_group", "Group Code", firstIteration);
                            firstIteration = false;
                          }
                        }
                      }
                      break;

                    case "wu_bobs":
                      if (DoCheckRule(HealthCheckerRuleTypes.RangeCheckMinimum))
                      {
                        if (!reader.IsDBNull(colunmToCheckNotEmpty.Key))
                        {
                          decimal fieldDecimalValue = reader.GetDecimalSafe(colunmToCheckNotEmpty.Key);
                          decimal minimumAllowedValue = -9;
                          if (fieldDecimalValue != 0 && reader.FieldValueIsLess(colunmToCheckNotEmpty.Key, minimumAllowedValue))
                          {
                            HealthCheckerFeedback.LogTableError(HealthCheckerTableNames.wctrl, reader, String.Format("Field 'wctrl.wu_bobs' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldDecimalValue), "wu_group", "Group Code", firstIteration);
                            firstIteration = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.RangeCheckMaximum))
                      {
                        if (!reader.IsDBNull(colunmToCheckNotEmpty.Key))
                        {
                          decimal fieldDecimalValue = reader.GetDecimalSafe(colunmToCheckNotEmpty.Key);
                          decimal maximumAllowedValue = 99;
                          if (fieldDecimalValue != 0 && reader.FieldValueIsGreater(colunmToCheckNotEmpty.Key, maximumAllowedValue))
                          {
                            HealthCheckerFeedback.LogTableError(HealthCheckerTableNames.wctrl, reader, String.Format("Field 'wctrl.wu_bobs' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldDecimalValue), "wu_group", "Group Code", firstIteration);
                            firstIteration = false;
                          }
                        }
                      }
                      break;

                    case "wu_nominal":
                      if (DoCheckRule(HealthCheckerRuleTypes.RangeCheckMinimum))
                      {
                        if (!reader.IsDBNull(colunmToCheckNotEmpty.Key))
                        {
                          decimal fieldDecimalValue = reader.GetDecimalSafe(colunmToCheckNotEmpty.Key);
                          decimal minimumAllowedValue = -9;
                          if (fieldDecimalValue != 0 && reader.FieldValueIsLess(colunmToCheckNotEmpty.Key, minimumAllowedValue))
                          {
                            HealthCheckerFeedback.LogTableError(HealthCheckerTableNames.wctrl, reader, String.Format("Field 'wctrl.wu_nominal' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldDecimalValue), "wu_group", "Group Code", firstIteration);
                            firstIteration = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.RangeCheckMaximum))
                      {
                        if (!reader.IsDBNull(colunmToCheckNotEmpty.Key))
                        {
                          decimal fieldDecimalValue = reader.GetDecimalSafe(colunmToCheckNotEmpty.Key);
                          decimal maximumAllowedValue = 99;
                          if (fieldDecimalValue != 0 && reader.FieldValueIsGreater(colunmToCheckNotEmpty.Key, maximumAllowedValue))
                          {
                            HealthCheckerFeedback.LogTableError(HealthCheckerTableNames.wctrl, reader, String.Format("Field 'wctrl.wu_nominal' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldDecimalValue), "wu_group", "Group Code", firstIteration);
                            firstIteration = false;
                          }
                        }
                      }
                      break;
                  }
                }
              }
#pragma warning restore CC0057
            }

            // The reader is closed before any duplicate or orphan query opens a new reader.
            reader.Close();
            reader = null;
          }

          HealthCheckerFeedback.LogEndTime("DHC.Table.wctrl,Summary,Invalid values");
        }

        //check for duplicate values  ======================================================= 		
        if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
        {
          // Both duplicate queries sit inside this one timing label. Each query checks for
          // cancellation before it starts, but once a query's rows are being read, cancellation is
          // not checked again until that query ends.
          HealthCheckerFeedback.LogStartTime("DHC.Table.wctrl,Summary,Duplicates");

          if (!HealthCheckerFeedback.Result.ProcessCancelled)
          {
            if (allFieldsInTable.Contains("wu_group"))
            {

              HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

              // GROUP BY with HAVING count(*) > 1 returns one row for each repeated wu_group
              // value, not one row for each duplicate record.
              SqlDataReader reader = Database.GetDataReader("SELECT [wu_group], count(*) FROM [wctrl] GROUP BY [wu_group] HAVING count(*) > 1", HealthCheckerTableNames.wctrl);
              if (reader != null)
              {
                int i = 0;
                while (reader.Read())
                {
                  // i == 0 is true for the first group found and again every time i wraps at
                  // 100,000, so that flag is passed as true once in each block of 100,000 groups.
                  HealthCheckerFeedback.LogTableError(HealthCheckerTableNames.wctrl, reader, "Duplicate values '" + reader.GetExpression("wu_group") + "' found in 'wu_group'. This should be unique.", "wu_group", "Group Code", i == 0);

                  i++;
                  if (i == 100000)
                    i = 0;
                }

                reader.Close();
                reader = null;
              }
            }
          }
          
          if (!HealthCheckerFeedback.Result.ProcessCancelled)
          {
            // Duplicate ids are not checked during a pre-migration check. This matches the
            // empty-id rule above, which also ignores zero ids at that stage.
            if (!IsPreMigrationHealthCheck)
            {
              if (allFieldsInTable.Contains("id"))
              {

                HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                // Each row returned is one repeated id value, and the message shows that value
                // through GetExpression.
                SqlDataReader reader = Database.GetDataReader("SELECT [id], count(*) FROM [wctrl] GROUP BY [id] HAVING count(*) > 1", HealthCheckerTableNames.wctrl);
                if (reader != null)
                {
                  int i = 0;
                  while (reader.Read())
                  {
                    HealthCheckerFeedback.LogTableError(HealthCheckerTableNames.wctrl, reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", i == 0);

                    i++;
                    if (i == 100000)
                      i = 0;
                  }

                  reader.Close();
                  reader = null;
                }
              }
            }
          }

          HealthCheckerFeedback.LogEndTime("DHC.Table.wctrl,Summary,Duplicates");
        }


        //check for orphans ======================================================= 		
        if (DoCheckRule(HealthCheckerRuleTypes.OrpanChildren))
        {
          if (!HealthCheckerFeedback.Result.ProcessCancelled)
          {
            // Both orphan checks join on wu_group, so without that column neither query can run.
            if (allFieldsInTable.Contains("wu_group"))
            {
              HealthCheckerFeedback.LogStartTime("DHC.Table.wctrl,wgrup,Orphans");

              HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

              // The parent table's columns are fetched so the join is only built when the parent
              // key column exists. If it does not exist, only the start and end timings are
              // logged.
              string[] allFieldsInOtherTable = Database.GetAllFieldNames(HealthCheckerTableNames.wgrup, HealthCheckerTableNames.wctrl);
              if (allFieldsInOtherTable.Contains("wg_group"))
              {
                #pragma warning disable CC0057

                // The LEFT OUTER JOIN keeps every wctrl row, and filtering on a NULL parent key
                // leaves only rows with no matching wgrup group. A NULL wu_group matches nothing,
                // so such rows are reported as well.
                SqlDataReader reader = Database.GetDataReader(@"SELECT child.* FROM [wctrl] child LEFT OUTER JOIN [wgrup] parent on child.[wu_group] = parent.[wg_group] " + 
                                                            "where parent.[wg_group] is null  ", HealthCheckerTableNames.wctrl);
                if (reader != null)
                {
                  int i = 0;
                  while (reader.Read())
                  {
                    // The child row's wu_group is shown through ToKeyDisplayText, and the error is
                    // tied to the child row through the reader.
                    HealthCheckerFeedback.LogTableError(HealthCheckerTableNames.wctrl, reader, "Referential integrity issue. No matching record can be found in 'wgrup' for foreign key '" + reader["wu_group"].ToKeyDisplayText() + "'", "wu_group", "Group Code", i == 0);

                    i++;
                    if (i == 100000)
                      i = 0;
                  }

                  reader.Close();
                  reader = null;
                }
                #pragma warning restore CC0057
              }

              HealthCheckerFeedback.LogEndTime("DHC.Table.wctrl,wgrup,Orphans");
            }
          }

          // The second orphan check follows the same pattern against wparm. It has its own
          // cancellation check and timing label, so it still runs if the wgrup parent column was
          // missing.
          if (!HealthCheckerFeedback.Result.ProcessCancelled)
          {
            if (allFieldsInTable.Contains("wu_group"))
            {

              HealthCheckerFeedback.LogStartTime("DHC.Table.wctrl,wparm,Orphans");

              HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

              string[] allFieldsInOtherTable = Database.GetAllFieldNames(HealthCheckerTableNames.wparm, HealthCheckerTableNames.wctrl);
              if (allFieldsInOtherTable.Contains("wp_group"))
              {
                #pragma warning disable CC0057

                // Every wctrl row whose wu_group has no equal wp_group in wparm is returned as an
                // orphan. A row can be reported by both this check and the wgrup check.
                SqlDataReader reader = Database.GetDataReader(@"SELECT child.* FROM [wctrl] child LEFT OUTER JOIN [wparm] parent on child.[wu_group] = parent.[wp_group] " + 
                                                            "where parent.[wp_group] is null  ", HealthCheckerTableNames.wctrl);
                if (reader != null)
                {
                  int i = 0;
                  while (reader.Read())
                  {
                    HealthCheckerFeedback.LogTableError(HealthCheckerTableNames.wctrl, reader, "Referential integrity issue. No matching record can be found in 'wparm' for foreign key '" + reader["wu_group"].ToKeyDisplayText() + "'", "wu_group", "Group Code", i == 0);

                    i++;
                    if (i == 100000)
                      i = 0;
                  }

                  reader.Close();
                  reader = null;
                }
                #pragma warning restore CC0057
              }

              HealthCheckerFeedback.LogEndTime("DHC.Table.wctrl,wparm,Orphans");
            }
          }


          HealthCheckerFeedback.LogEndTime("DHC.Table.wctrl,Orphans");
        }
      }

      // Closes the phase opened at the start of the method, on every path, including when the
      // table does not exist.
      HealthCheckerFeedback.LogPhaseEnd();
    }
  }
}
