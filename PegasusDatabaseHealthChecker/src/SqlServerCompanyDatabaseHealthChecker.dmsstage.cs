using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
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

    #region Validate Data
    /// <summary>
    /// Logs phase start and end even when the table is missing, so the UI tree always gets a node
    /// for it. Each check below runs only if its field exists and its rule is enabled.
    /// </summary>
    private void ValidateTable_dmsstage()
    {
      // Start Phase by outputting table caption, PhaseName (Table Name) , PhaseSubject (SubProcess Name) (To be used in the UI to create a tree structure)
      HealthCheckerFeedback.LogPhaseStart("Table dmsstage", "dmsstage", "Sales Stages");
      if (Database.DoesTableExist("dmsstage"))
      {
        // The positions from GetArrayIndex are used as reader ordinals for "SELECT *", so this
        // field list must be in the same column order as the table.
        var fieldsinfo = Database.GetAllFieldNames("dmsstage", "");
        #region Define Fields to Process in Data Reader

        // These are all the fields that should not allow blanks -  based on the table structure
        // This is the data types to check for fields that should not have blank dates '1899' dates or invalid char values

        // Add all IDENTITY Fields (INT or BIGINT) as they cannot not contain empty/NULL values
        // A blank identity field needs fixing first and shouldn't be included in reading a table as it may cause unexpected crashes in the Health Checker
        var nonblankfields = new List<string>();
        // The id field is read raw through the indexer before anything else, so that a record that
        // cannot be read is logged here instead of crashing a later typed read.
        if (DoCheckRule(HealthCheckerRuleTypes.DataCorrectnessIdentificationNull) && fieldsinfo.Contains("id")) nonblankfields.Add("id");

        // Add all date fields - these are checked to make sure they are not defaulted to '1899 dates
        var datefields = new List<KeyValuePair<int, string>>();
        if (DoCheckRule(HealthCheckerRuleTypes.DataCorrectnessDateZero) && fieldsinfo.Contains("datecreated")) datefields.Add(new KeyValuePair<int, string>(fieldsinfo.GetArrayIndex("datecreated"), "datecreated"));
        if (DoCheckRule(HealthCheckerRuleTypes.DataCorrectnessDateZero) && fieldsinfo.Contains("datemodified")) datefields.Add(new KeyValuePair<int, string>(fieldsinfo.GetArrayIndex("datemodified"), "datemodified"));

        var fieldstoprocess = new List<KeyValuePair<int, string>>();
        if (fieldsinfo.Contains("id")) fieldstoprocess.Add(new KeyValuePair<int, string>(fieldsinfo.GetArrayIndex("id"), "id"));
        if (fieldsinfo.Contains("datecreated")) fieldstoprocess.Add(new KeyValuePair<int, string>(fieldsinfo.GetArrayIndex("datecreated"), "datecreated"));
        if (fieldsinfo.Contains("datemodified")) fieldstoprocess.Add(new KeyValuePair<int, string>(fieldsinfo.GetArrayIndex("datemodified"), "datemodified"));
        if (fieldsinfo.Contains("state")) fieldstoprocess.Add(new KeyValuePair<int, string>(fieldsinfo.GetArrayIndex("state"), "state"));
        if (fieldsinfo.Contains("code")) fieldstoprocess.Add(new KeyValuePair<int, string>(fieldsinfo.GetArrayIndex("code"), "code"));
        if (fieldsinfo.Contains("descript")) fieldstoprocess.Add(new KeyValuePair<int, string>(fieldsinfo.GetArrayIndex("descript"), "descript"));
        if (fieldsinfo.Contains("percentage")) fieldstoprocess.Add(new KeyValuePair<int, string>(fieldsinfo.GetArrayIndex("percentage"), "percentage"));

        #endregion Define Fields to Process in Data Reader

        #region Check Value Fields in Data Reader
        // The fieldstoprocess list is non-empty whenever any listed column exists, so this scan
        // runs even when every rule is switched off.
        if (nonblankfields.Count > 0 || datefields.Count > 0 || fieldstoprocess.Count > 0) // Stage Check
        {
          HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
          HealthCheckerFeedback.LogStartTime("DHC.Table.dmsstage,Summary,Invalid values");

          SqlDataReader dr = Database.GetDataReader("SELECT * FROM [dmsstage]", "dmsstage", "");
          if (dr != null)
          {
            var recordcount = 0;
            bool firsterroroccurrance = true;
            var hundredthousandsrecordcounter = 0;
            string fielddata = string.Empty;

            // Cancellation is tested before each Read, so a cancel stops the scan at the next row,
            // not mid-row.
            while (!HealthCheckerFeedback.Result.ProcessCancelled && dr.Read())
            {
              // Check every field to make sure it can be read as an object and brute force read the values from each field (this will trigger a exception reading the record if it is corrupt and the offending records will be written to the UI log]

              var fielderrors = new List<string>();
              foreach (var value in nonblankfields)
              {
                try
                {
                  // ToString forces the provider to convert the value, which is what surfaces an
                  // unreadable or overflowing value as an exception.
                  fielddata = dr[value].ToString();
                }
                catch (System.InvalidOperationException invalidoperationexception)
                {
                  // The overflow case is recognised only by the provider's message prefix; a
                  // reworded or localised message falls to the generic text.
                  if (invalidoperationexception.Message.StartsWith("The provider could not determine the Decimal value"))
                    HealthCheckerFeedback.LogTableError("dmsstage", dr,
                                                               string.Concat("Cannot read value from 'dmsstage.", value, "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold."),
                                                               "code", "Sale Stage Code",
                                                               firsterroroccurrance);
                  else
                    HealthCheckerFeedback.LogTableError("dmsstage", dr,
                                                               string.Concat("Cannot read value from 'dmsstage.", value, "'. Reason: ", invalidoperationexception.Message, "."),
                                                               "code", "Sale Stage Code",
                                                               firsterroroccurrance);
                  // Only fields that hit InvalidOperationException are recorded here. The checks
                  // below skip them instead of reading the bad value again.
                  fielderrors.Add(value);
                  // Only the first logged problem in the table passes true as the first-occurrence
                  // flag. The date checks always pass true.
                  firsterroroccurrance = false;
                }
                catch (Exception generalexception)
                {
                  HealthCheckerFeedback.LogTableError("dmsstage", dr,
                                                             string.Concat("Cannot read value from 'dmsstage.", value, "'. Reason: ", generalexception.Message, "."),
                                                             "code", "Sale Stage Code",
                                                             firsterroroccurrance);
                  firsterroroccurrance = false;
                }

                // The counter moves once per entry in nonblankfields per row, and a batch message
                // is logged every 100000 increments. With only "id" listed, that means every
                // 100000 rows. With the list empty, no batch messages appear.
                recordcount++;
                if (recordcount == 100000)
                {
                  hundredthousandsrecordcounter++;
                  HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", hundredthousandsrecordcounter));
                  recordcount = 0;
                }
              }

              foreach (var value in datefields)
              {
                // IsDBNull must come first because GetDateTime throws on a NULL value.
                if (!dr.IsDBNull(value.Key) && dr.GetDateTime(value.Key).Year < 1899)
                {
                  // We have a records with a year less than 1899 hence invalid field value

                  DateTime dateread = dr.GetDateTime(value.Key);
                  // SQL Server datetime cannot hold dates before 1753, so those are errors. Years
                  // from 1753 to 1898 are only flagged as suspect.
                  if (dateread.Year < 1753) HealthCheckerFeedback.LogTableError("dmsstage", dr, string.Concat("Invalid date '", dateread.ToString("dd/MM/yyyy"), "' in field '", value.Value, "'. Cannot have a date prior to 01/01/1753."), "id", "Unique ID", true);
                  else HealthCheckerFeedback.LogTableWarning("dmsstage", dr, string.Concat("Suspect date '", dateread.ToString("dd/MM/yyyy"), "' in field '", value.Value, "'. Very old date encountered."), "id", "Unique ID", true);
                }
              }

              // Archive Check - [state] must be = 2
              var archivestaterecord = (fieldsinfo.Contains("state") && dr["state"].ToString() == "2");

              foreach (var value in fieldstoprocess)
              {
                // Skips fields whose raw read already failed this row, so the same fault is not
                // reported twice or thrown again.
                if (!fielderrors.Contains(value.Value))
                {
                  switch (value.Value)
                  {
                    case "id":
                      if (DoCheckRule(HealthCheckerRuleTypes.DataCorrectnessMandatoryFields))
                      {
                        // A zero id is accepted in a pre-migration check. Only NULL counts as
                        // empty there.
                        if (dr.IsDBNull(value.Key) || (dr.GetInt32Safe(value.Key) == 0 && !IsPreMigrationHealthCheck))
                        {
                          // Should have a value and doesn't
                          if (archivestaterecord) HealthCheckerFeedback.LogTableWarning("dmsstage", dr, "Field 'dmsstage.id' value is empty but should have a value", "code", "Sale Stage Code", firsterroroccurrance);
                          else HealthCheckerFeedback.LogTableError("dmsstage", dr, "Field 'dmsstage.id' value is empty but should have a value", "code", "Sale Stage Code", firsterroroccurrance);
                          firsterroroccurrance = false;
                        }
                      }
                      break;
                    case "datecreated":
                      if (DoCheckRule(HealthCheckerRuleTypes.DataCorrectnessMandatoryFields))
                      {
                        // A date equal to VariantBlankDate counts as empty, the same as NULL.
                        if (dr.IsDBNull(value.Key) || dr.GetDateTime(value.Key) == VariantBlankDate)
                        {
                          // Should have a value and doesn't
                          if (archivestaterecord) HealthCheckerFeedback.LogTableWarning("dmsstage", dr, "Field 'dmsstage.datecreated' value is empty but should have a value", "code", "Sale Stage Code", firsterroroccurrance);
                          else HealthCheckerFeedback.LogTableError("dmsstage", dr, "Field 'dmsstage.datecreated' value is empty but should have a value", "code", "Sale Stage Code", firsterroroccurrance);
                          firsterroroccurrance = false;
                        }
                      }
                      break;
                    case "datemodified":
                      if (DoCheckRule(HealthCheckerRuleTypes.DataCorrectnessMandatoryFields))
                      {
                        if (dr.IsDBNull(value.Key) || dr.GetDateTime(value.Key) == VariantBlankDate)
                        {
                          // Should have a value and doesn't
                          if (archivestaterecord) HealthCheckerFeedback.LogTableWarning("dmsstage", dr, "Field 'dmsstage.datemodified' value is empty but should have a value", "code", "Sale Stage Code", firsterroroccurrance);
                          else HealthCheckerFeedback.LogTableError("dmsstage", dr, "Field 'dmsstage.datemodified' value is empty but should have a value", "code", "Sale Stage Code", firsterroroccurrance);
                          firsterroroccurrance = false;
                        }
                      }
                      break;
                    case "state":
                      if (DoCheckRule(HealthCheckerRuleTypes.DataCorrectnessMandatoryFields))
                      {
                        // A state of 0 is treated as unset.
                        if (dr.IsDBNull(value.Key) || dr.GetInt16Safe(value.Key) == 0)
                        {
                          // Should have a value and doesn't
                          if (archivestaterecord) HealthCheckerFeedback.LogTableWarning("dmsstage", dr, "Field 'dmsstage.state' value is empty but should have a value", "code", "Sale Stage Code", firsterroroccurrance);
                          else HealthCheckerFeedback.LogTableError("dmsstage", dr, "Field 'dmsstage.state' value is empty but should have a value", "code", "Sale Stage Code", firsterroroccurrance);
                          firsterroroccurrance = false;
                        }
                      }
                      break;
                    case "code":
                      if (DoCheckRule(HealthCheckerRuleTypes.DataCorrectnessMandatoryFields))
                      {
                        if (dr.IsDBNull(value.Key) || dr.GetStringSafe(value.Key) == "")
                        {
                          // Should have a value and doesn't
                          if (archivestaterecord) HealthCheckerFeedback.LogTableWarning("dmsstage", dr, "Field 'dmsstage.code' value is empty but should have a value", "code", "Sale Stage Code", firsterroroccurrance);
                          else HealthCheckerFeedback.LogTableError("dmsstage", dr, "Field 'dmsstage.code' value is empty but should have a value", "code", "Sale Stage Code", firsterroroccurrance);
                          firsterroroccurrance = false;
                        }
                      }
                      break;
                    case "descript":
                      if (DoCheckRule(HealthCheckerRuleTypes.DataCorrectnessMandatoryFields))
                      {
                        if (dr.IsDBNull(value.Key) || dr.GetStringSafe(value.Key) == "")
                        {
                          // Should have a value and doesn't
                          if (archivestaterecord) HealthCheckerFeedback.LogTableWarning("dmsstage", dr, "Field 'dmsstage.descript' value is empty but should have a value", "code", "Sale Stage Code", firsterroroccurrance);
                          else HealthCheckerFeedback.LogTableError("dmsstage", dr, "Field 'dmsstage.descript' value is empty but should have a value", "code", "Sale Stage Code", firsterroroccurrance);
                          firsterroroccurrance = false;
                        }
                      }
                      break;
                    case "percentage":
                      if (DoCheckRule(HealthCheckerRuleTypes.DataCorrectnessMandatoryFields))
                      {
                        // The percentage field is read through GetStringSafe and counts as empty
                        // when that returns "".
                        if (dr.IsDBNull(value.Key) || dr.GetStringSafe(value.Key) == "")
                        {
                          // Should have a value and doesn't
                          if (archivestaterecord) HealthCheckerFeedback.LogTableWarning("dmsstage", dr, "Field 'dmsstage.percentage' value is empty but should have a value", "code", "Sale Stage Code", firsterroroccurrance);
                          else HealthCheckerFeedback.LogTableError("dmsstage", dr, "Field 'dmsstage.percentage' value is empty but should have a value", "code", "Sale Stage Code", firsterroroccurrance);
                          firsterroroccurrance = false;
                        }
                      }
                      break;
                  }
                }
              }
            }
            // Closes the reader before the duplicate queries open new ones on the same database.
            dr.Close();
            dr = null;
          }

          // Clean checking fields within data reader
          HealthCheckerFeedback.LogEndTime("DHC.Table.dmsstage,Summary,Invalid values");
        }
        #endregion Check Value Fields in Data Reader

        #region Check Duplicates
        if (DoCheckRule(HealthCheckerRuleTypes.MainDuplicates))
        {
          HealthCheckerFeedback.LogStartTime("DHC.Table.dmsstage,Summary,Duplicates");
          // -------------------------------------------------------------------------------------------------------
          // checking duplicates on [code] - there cannot be more than 1 record with the same [code]
          if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldsinfo.Contains("code"))
          {
            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
            // GROUP BY puts all NULL codes into one group, so several NULL codes are reported as
            // one duplicate value.
            SqlDataReader dr = Database.GetDataReader("SELECT [code], count(*) FROM [dmsstage] GROUP BY [code] HAVING count(*) > 1", "dmsstage", "");
            if (dr != null)
            {
              var recordcount = 0;
              while (dr.Read())
              {
                // Each row here is one duplicated code, not one record. The first-occurrence flag
                // is true on the first row and again after every 100000 rows, when the counter
                // wraps.
                HealthCheckerFeedback.LogTableError("dmsstage", dr, string.Concat("Duplicate values '", dr.GetExpression("code"), "' found in 'code'. This should be unique."), "code", "Sale Stage Code", recordcount == 0);
                recordcount++;
                if (recordcount == 100000) recordcount = 0;
              }
              dr.Close();
              dr = null;
            }
          }

          // -------------------------------------------------------------------------------------------------------
          // checking duplicates on [id] - there cannot be more than 1 record with the same [id]
          if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldsinfo.Contains("id"))
          {
            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
            // The id duplicate check is skipped in a pre-migration check, matching the zero-id
            // allowance above, where many rows can share id 0.
            SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [dmsstage] GROUP BY [id] HAVING count(*) > 1", "dmsstage", "");
            if (dr != null)
            {
              var recordcount = 0;
              while (dr.Read())
              {
                HealthCheckerFeedback.LogTableError("dmsstage", dr, string.Concat("Duplicate values '", dr.GetExpression("id"), "' found in 'id'. This should be unique."), "id", "Id", recordcount == 0);
                recordcount++;
                if (recordcount == 100000) recordcount = 0;
              }
              dr.Close();
              dr = null;
            }
          }

          HealthCheckerFeedback.LogEndTime("DHC.Table.dmsstage,Summary,Duplicates");
        }
        #endregion Check Duplicates
      }

      // Finish Phase (To be used in the UI to create a tree structure)
      HealthCheckerFeedback.LogPhaseEnd();
    }
    #endregion Validate Data
  }
}
