/*
 * Validates the rows of the wmisc table and reports bad values to HealthCheckerFeedback, all
 * inside one logging phase. It first works out which known columns exist and which rule types are
 * on, then streams every row once through an OLE DB reader. That pass checks for unreadable id
 * values, very old dates and empty required fields. Errors on rows whose state is 2 are downgraded
 * to warnings. A second query then reports id values that occur more than once, unless this is a
 * pre-migration check or the run was cancelled.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.OleDb;


namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
  internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
  {
    /// <summary>
    /// Check the values of the rows of data in Table: wmisc
    /// Issues will be logged against the row containing the 
    /// issue, identified via the column and row alias 
    /// </summary>
    private void ValidateTable_wmisc()
    {
      // The phase is opened before the table-existence test, so a missing table still produces a
      // matching start and end in the feedback.
      HealthCheckerFeedback.LogPhaseStart(@"Table wmisc", @"wmisc", @"Gen. ER Details");

      // When the table is absent, both the row pass and the duplicate check are skipped and only
      // the phase end at the bottom runs.
      if (Database.DoesTableExist(@"wmisc"))
      {
        // Get a List of all the field names for the table.
        string[] arFieldNames = Database.GetAllFieldNames(@"wmisc");

        // Empty lists used to lookup fields of particular types
        // -------------------
        //  Nullable integers
        // -------------------
        List<string> null_int_fields = new List<string>();
        // Integer columns are kept by name only, because they are read with row[name] and need no
        // ordinal.
        if (DoCheckRule(HealthCheckerRuleTypes.NullableInteger)) { if (arFieldNames.Contains(@"id")) null_int_fields.Add(@"id"); }
        // -------------------
        //  Nullable dateTime
        // -------------------
        List<KeyValuePair<int, string>> null_dateTime_fields = new List<KeyValuePair<int, string>>();
        // The +1 turns the column's position in arFieldNames into its reader ordinal, since the
        // query below puts recno first. For example, a column at index 1 in the name array is read
        // at ordinal 2.
        if (DoCheckRule(HealthCheckerRuleTypes.NullableDateTime)) { if (arFieldNames.Contains(@"datecreated")) null_dateTime_fields.Add(new KeyValuePair<int, string>(arFieldNames.GetArrayIndex(@"datecreated") + 1, @"datecreated")); }
        if (DoCheckRule(HealthCheckerRuleTypes.NullableDateTime)) { if (arFieldNames.Contains(@"datemodified")) null_dateTime_fields.Add(new KeyValuePair<int, string>(arFieldNames.GetArrayIndex(@"datemodified") + 1, @"datemodified")); }
        if (DoCheckRule(HealthCheckerRuleTypes.NullableDateTime)) { if (arFieldNames.Contains(@"wms_aestdt")) null_dateTime_fields.Add(new KeyValuePair<int, string>(arFieldNames.GetArrayIndex(@"wms_aestdt") + 1, @"wms_aestdt")); }
        if (DoCheckRule(HealthCheckerRuleTypes.NullableDateTime)) { if (arFieldNames.Contains(@"wms_aergdt")) null_dateTime_fields.Add(new KeyValuePair<int, string>(arFieldNames.GetArrayIndex(@"wms_aergdt") + 1, @"wms_aergdt")); }
        if (DoCheckRule(HealthCheckerRuleTypes.NullableDateTime)) { if (arFieldNames.Contains(@"wms_aecred")) null_dateTime_fields.Add(new KeyValuePair<int, string>(arFieldNames.GetArrayIndex(@"wms_aecred") + 1, @"wms_aecred")); }
        if (DoCheckRule(HealthCheckerRuleTypes.NullableDateTime)) { if (arFieldNames.Contains(@"wms_aeredt")) null_dateTime_fields.Add(new KeyValuePair<int, string>(arFieldNames.GetArrayIndex(@"wms_aeredt") + 1, @"wms_aeredt")); }
      
        // ---------------------
        //  Required dictionary
        // ---------------------
        List<KeyValuePair<int, string>> required_fields = new List<KeyValuePair<int, string>>();
        // These are not gated by a rule type here; each case in the switch below checks
        // RequiredDictionary itself.
        if (arFieldNames.Contains(@"id")) required_fields.Add(new KeyValuePair<int, string>(arFieldNames.GetArrayIndex(@"id") + 1, @"id"));
        if (arFieldNames.Contains(@"datecreated")) required_fields.Add(new KeyValuePair<int, string>(arFieldNames.GetArrayIndex(@"datecreated") + 1, @"datecreated"));
        if (arFieldNames.Contains(@"datemodified")) required_fields.Add(new KeyValuePair<int, string>(arFieldNames.GetArrayIndex(@"datemodified") + 1, @"datemodified"));
        if (arFieldNames.Contains(@"state")) required_fields.Add(new KeyValuePair<int, string>(arFieldNames.GetArrayIndex(@"state") + 1, @"state"));

        // The counter goes up once per integer field per row, not once per row. With only id in
        // the list, a batch message appears every 100000 rows.
        int batchCount = 0;
        // The row pass runs only if at least one list has something to check. Otherwise the table
        // is never read for values.
        if (required_fields.Count > 0 || null_int_fields.Count > 0 || null_dateTime_fields.Count > 0)
        {
          //---------------------------------------------------
          // Check for invalid or duplicate numeric field names
          //---------------------------------------------------
          HealthCheckerFeedback.LogPhaseMessage(@"Checking for invalid values");
          HealthCheckerFeedback.LogStartTime(@"DHC.Table.wmisc,Summary,Invalid values");
          // RecNo() adds the physical record number as the first column, which shifts every other
          // ordinal by one.
          OleDbDataReader row = Database.GetDataReader(@"SELECT RecNo() as recno, * FROM wmisc", @"wmisc");
          // A null reader skips the row checks, but the end time is still logged below.
          if (row != null)
          {
            // Passed as the last argument to the table error and warning calls of the id and
            // required checks. It stays true until the first of those issues is logged.
            bool first_invalidFieldValue = true;
            int batchNumber = 0;
            // Holds each read value only so that the provider is forced to convert the field; the
            // value is never used.
            string currentLookupValue = string.Empty;

            // Cancellation is tested before each row, so a cancelled run stops between rows and
            // then closes the reader.
            while ((!HealthCheckerFeedback.Result.ProcessCancelled) && (row.Read()))
            {
              // Built anew for each row. It names fields whose value could not be read, so the
              // required checks below do not try them again.
              List<string> arFailedFields = new List<string>();

              // Check field type is as it should do.
              foreach (string invalidFieldName in null_int_fields)
              {
                try
                {
                  // Converting to string makes the provider decode the stored number. A value it
                  // cannot decode throws here.
                  currentLookupValue = row[invalidFieldName].ToString();
                }
                catch (InvalidOperationException e)
                {
                  // This message prefix marks a stored value the provider could not decode as a
                  // decimal, so a plainer reason is reported.
                  if (e.Message.StartsWith(@"The provider could not determine the Decimal value"))
                    HealthCheckerFeedback.LogTableError(@"wmisc", row, @"Cannot read value from 'wmisc." + invalidFieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", @"id", @"Id", first_invalidFieldValue);
                  else
                    HealthCheckerFeedback.LogTableError(@"wmisc", row, @"Cannot read value from 'wmisc." + invalidFieldName + "'. Reason: " + e.Message + ".", @"id", @"Id", first_invalidFieldValue);
                  // Only this catch adds the field to the failed list; the general catch below
                  // reports the problem without marking the field.
                  arFailedFields.Add(invalidFieldName);
                  first_invalidFieldValue = false;
                }
                catch (Exception e)
                {
                  HealthCheckerFeedback.LogTableError(@"wmisc", row, @"Cannot read value from 'wmisc." + invalidFieldName + "'. Reason: " + e.Message + ".", @"id", @"Id", first_invalidFieldValue);
                  first_invalidFieldValue = false;
                }

                // Counted for every field tried, whether the read worked or failed.
                batchCount += 1;
                if (batchCount == 100000)
                {
                  batchNumber += 1;
                  HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchNumber));
                  batchCount = 0;
                }
              }

              foreach (KeyValuePair<int, string> invalidFieldName in null_dateTime_fields)
              {
                // Null dates are passed over. A date is flagged only when its year is before 1899.
                if ((!row.IsDBNull(invalidFieldName.Key)) && (row.GetDateTime(invalidFieldName.Key).Year < 1899))
                {
                  DateTime checkDate = row.GetDateTime(invalidFieldName.Key);
                  // A year of 1700 is logged as an error, 1850 as a warning, and 1899 or later is
                  // not flagged. These calls always pass true as the last argument.
                  if (checkDate.Year < 1753)
                    HealthCheckerFeedback.LogTableError(@"wmisc", row, @"Invalid date '" + checkDate.ToString(@"dd/MM/yyyy") + @"' in field '" + invalidFieldName.Value + @"'. Cannot have a date prior to 01/01/1753.", @"id", @"Unique ID", true);
                  else
                    HealthCheckerFeedback.LogTableWarning(@"wmisc", row, @"Suspect date '" + checkDate.ToString(@"dd/MM/yyyy") + @"' in field '" + invalidFieldName.Value + @"'. Very old date encountered.", @"id", @"Unique ID", true);
                }
              }

              // The state value is compared as text, so only a value whose string form is exactly
              // "2" marks the row as a delete record.
              bool IsDeleteRecord = ((arFieldNames.Contains("state")) && row["state"].ToString() == "2");

              // Check other numeric field rules
              foreach (KeyValuePair<int, string> requiredField in required_fields)
              {
                // Fields that already failed to read in this row are skipped, so they are not
                // reported twice.
                if (!arFailedFields.Contains(requiredField.Value))
                {
                  switch (requiredField.Value)
                  {
                    case @"id":
                      if (DoCheckRule(HealthCheckerRuleTypes.RequiredDictionary))
                      {
                        // A null id always counts as empty. A zero id counts as empty only when
                        // this is not a pre-migration check.
                        if ((row.IsDBNull(requiredField.Key)) || ((row.GetDecimalSafe(requiredField.Key) == 0) && (!IsPreMigrationHealthCheck)))
                        {
                          if (IsDeleteRecord)
                            HealthCheckerFeedback.LogTableWarning(@"wmisc", row, @"Field 'wmisc.id' value is empty but should have a value", @"id", @"Id", first_invalidFieldValue);
                          else
                            HealthCheckerFeedback.LogTableError(@"wmisc", row, @"Field 'wmisc.id' value is empty but should have a value", @"id", @"Id", first_invalidFieldValue);
                          first_invalidFieldValue = false;
                        }
                      }
                      break;

                    case @"datecreated":
                      if (DoCheckRule(HealthCheckerRuleTypes.RequiredDictionary))
                      {
                        // A blank date is either a database null or equal to VariantBlankDate.
                        if ((row.IsDBNull(requiredField.Key)) || (row.GetDateTime(requiredField.Key) == VariantBlankDate))
                        {
                          if (IsDeleteRecord)
                            HealthCheckerFeedback.LogTableWarning(@"wmisc", row, @"Field 'wmisc.datecreated' value is empty but should have a value", @"id", @"Id", first_invalidFieldValue);
                          else
                            HealthCheckerFeedback.LogTableError(@"wmisc", row, @"Field 'wmisc.datecreated' value is empty but should have a value", @"id", @"Id", first_invalidFieldValue);
                          first_invalidFieldValue = false;
                        }
                      }
                      break;

                    case @"datemodified":
                      if (DoCheckRule(HealthCheckerRuleTypes.RequiredDictionary))
                      {
                        if ((row.IsDBNull(requiredField.Key)) || (row.GetDateTime(requiredField.Key) == VariantBlankDate))
                        {
                          if(IsDeleteRecord)
                            HealthCheckerFeedback.LogTableWarning(@"wmisc", row, @"Field 'wmisc.datemodified' value is empty but should have a value", @"id", @"Id", first_invalidFieldValue);
                          else
                            HealthCheckerFeedback.LogTableError(@"wmisc", row, @"Field 'wmisc.datemodified' value is empty but should have a value", @"id", @"Id", first_invalidFieldValue);
                          first_invalidFieldValue = false;
                        }
                      }
                      break;

                    case @"state":
                      if (DoCheckRule(HealthCheckerRuleTypes.RequiredDictionary))
                      {
                        // A state of zero is treated the same as a null state.
                        if ((row.IsDBNull(requiredField.Key)) || (row.GetInt16Safe(requiredField.Key) == 0))
                        {
                          if (IsDeleteRecord)
                            HealthCheckerFeedback.LogTableWarning(@"wmisc", row, @"Field 'wmisc.state' value is empty but should have a value", @"id", @"Id", first_invalidFieldValue);
                          else
                            HealthCheckerFeedback.LogTableError(@"wmisc", row, @"Field 'wmisc.state' value is empty but should have a value", @"id", @"Id", first_invalidFieldValue);
                          first_invalidFieldValue = false;
                        }
                      }
                      break;

                    default: break;
                  }
                }
              }
            }
            // Reached both when the rows run out and when the run is cancelled, so the reader is
            // always closed once it has been opened.
            row.Close();
            row = null;

          }

          HealthCheckerFeedback.LogEndTime(@"DHC.Table.wmisc,Summary,Invalid values");
        }
        //----------------------------------------
        // Check for invalid or duplicate indexes
        //----------------------------------------
        if (DoCheckRule(HealthCheckerRuleTypes.UniqueIndex))
        {
          HealthCheckerFeedback.LogStartTime(@"DHC.Table.wmisc,Summary,Duplicates");
          // A cancelled run skips the duplicate query, but its start and end times are still
          // logged.
          if (!HealthCheckerFeedback.Result.ProcessCancelled)
          {
            // In a pre-migration check duplicate ids are not looked for at all.
            if (!IsPreMigrationHealthCheck)
            {
            if (arFieldNames.Contains(@"id"))
            {
              HealthCheckerFeedback.LogPhaseMessage(@"Checking for duplicates");
              // Grouping by id with count(*) > 1 gives one row for each id value that appears more
              // than once, not one row per duplicate record.
              OleDbDataReader duplicate = Database.GetDataReader(@"SELECT id, count(*) FROM wmisc GROUP BY id HAVING count(*) > 1", @"wmisc");
              if (duplicate != null)
              {
                int numRecordsFeedback = 0;
                while (duplicate.Read())
                {
                  // The last argument is true for the first duplicate and again after every 100000
                  // reported, because the counter is reset at that point.
                  HealthCheckerFeedback.LogTableError(@"wmisc", duplicate, @"Duplicate values '" + duplicate.GetExpression(@"id") + @"' found in 'id'. This should be unique.", @"id", @"Id", (numRecordsFeedback == 0));
                  numRecordsFeedback++;
                  if (numRecordsFeedback == 100000) numRecordsFeedback = 0;
                }
                duplicate.Close();
                duplicate = null;
              }
            }
            }  
          }
          // Logged whenever the UniqueIndex rule is on, whether or not the query ran.
          HealthCheckerFeedback.LogEndTime(@"DHC.Table.wmisc,Summary,Duplicates");
        }

      }
      // Runs on every path, including when the table does not exist.
      HealthCheckerFeedback.LogPhaseEnd();
    }
  }
}
