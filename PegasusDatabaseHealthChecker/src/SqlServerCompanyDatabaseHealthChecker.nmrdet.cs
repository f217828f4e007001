using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
  /// <summary>
  /// Validates the nmrdet table. It runs one pass over all rows to find invalid values, then runs a
  /// grouped query to find duplicate ids.
  /// </summary>
  internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
  {

    ///
    ///
    /// PRIVATE VALIDATION METHODS
    ///
    ///

    private void ValidateTable_nmrdet()
    {
      // Every path ends at LogPhaseEnd below, including the one where the table does not exist, so
      // the phase start and end always pair up.
      HealthCheckerFeedback.LogPhaseStart("Table nmrdet", "nmrdet", "Matrix Report Detail");

      // does the table exist?
      if (Database.DoesTableExist("nmrdet"))
      {
        // get a list of all field names
        string[] aFields = Database.GetAllFieldNames("nmrdet");

        // different phases check different rule types
        // merge all the rule types together into single phases where rows are processed all in one pass

        // string fields where the value can be NULL
        var stringFields = new List<string>();
        // id is read as a string only when OperaFixed rules are enabled. Otherwise the per-row
        // string loop does nothing.
        if (DoCheckRule(HealthCheckerRuleTypes.OperaFixed))
        {
          if (aFields.Contains("id")) stringFields.Add("id");
        }

        // date fields where the value can be NULL
        var dateFields = new List<KeyValuePair<int, string>>();
        // Each date field is kept with its column ordinal, so the reader can be accessed by index
        // in the row loop.
        if (DoCheckRule(HealthCheckerRuleTypes.OperaDate)) {
          if (aFields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(aFields.GetArrayIndex("datecreated"), "datecreated"));
        }
        if (DoCheckRule(HealthCheckerRuleTypes.OperaDate)) {
          if (aFields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(aFields.GetArrayIndex("datemodified"), "datemodified"));
        }

        // any other fields where the value can be NULL
        // multiple loops will add fields to this list
        var variantValueFields = new List<KeyValuePair<int, string>>();
        // Fields are added here whatever rules are enabled. Each case below checks
        // OperaVariantByRecord itself before it logs anything.
        if (aFields.Contains("id")) variantValueFields.Add(new KeyValuePair<int, string>(aFields.GetArrayIndex("id"), "id"));
        if (aFields.Contains("datecreated")) variantValueFields.Add(new KeyValuePair<int, string>(aFields.GetArrayIndex("datecreated"), "datecreated"));
        if (aFields.Contains("datemodified")) variantValueFields.Add(new KeyValuePair<int, string>(aFields.GetArrayIndex("datemodified"), "datemodified"));
        if (aFields.Contains("state")) variantValueFields.Add(new KeyValuePair<int, string>(aFields.GetArrayIndex("state"), "state"));

        // if any of the lists contain entries, then open a SQL reader and process the records
        if (stringFields.Count > 0 ||
          dateFields.Count > 0 ||
          variantValueFields.Count > 0)
        {
          HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
          // The timing key passed to LogStartTime has to match the one passed to LogEndTime after
          // the scan.
          HealthCheckerFeedback.LogStartTime("DHC.Table.nmrdet,Summary,Invalid values");

          // get all the records
          SqlDataReader oReader = (SqlDataReader)Database.GetDataReader("SELECT * FROM [nmrdet]", "nmrdet");
          // When no reader is returned, the rows are not scanned, but the end time is still
          // logged.
          if (oReader != null)
          {
            int iRows = 0;
            bool bFirstError = true;
            int iBatch = 0;

            // processing a record
            string sCell = string.Empty;
            // Cancellation is checked before each Read, so a cancel stops the scan between rows
            // and the reader is still closed below.
            while (!HealthCheckerFeedback.Result.ProcessCancelled && oReader.Read())
            {
              // is it a blank string field maintained by Sage?
              // hard to test in the where clause, as white space gets trimmed when saved in a database field
              var aBlankStringNonNullFields = new List<string>();
              foreach (string sColumnName in stringFields)
              {
                try
                {
                  // An exception while reading is logged against the row instead of ending the
                  // whole scan.
                  sCell = oReader[sColumnName].ToString();
                }
                catch (InvalidOperationException oOperationException)
                {
                  // MySql provider cannot read the value from the table, it's too large for the field type
                  // exception message: The provider could not determine the Decimal value.For example, the row just read had the currency type and the value of that cell is not convertible to a Decimal.
                  if (oOperationException.Message.StartsWith("The provider could not determine the Decimal value"))
                  {
                    HealthCheckerFeedback.LogTableError("nmrdet", oReader, "Cannot read value from 'nmrdet." + sColumnName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", bFirstError);
                  }
                  else
                  {
                    HealthCheckerFeedback.LogTableError("nmrdet", oReader, "Cannot read value from 'nmrdet." + sColumnName + "'. Reason: " + oOperationException.Message + ".", "id", "Id", bFirstError);
                  }

                  // The column is recorded as unreadable so the variant checks below skip it and
                  // do not report the same row twice.
                  aBlankStringNonNullFields.Add(sColumnName);
                  bFirstError = false;
                }
                catch (Exception oException)
                {
                  HealthCheckerFeedback.LogTableError("nmrdet", oReader, "Cannot read value from 'nmrdet." + sColumnName + "'. Reason: " + oException.Message + ".", "id", "Id", bFirstError);
                  bFirstError = false;
                }

                ++iRows;
                // After every 100000 increments a numbered batch message is logged as progress,
                // and the counter restarts.
                if (iRows == 100000)
                {
                  ++iBatch;
                  HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", iBatch));
                  iRows = 0;
                }
              }

              // is it a date?
              foreach (KeyValuePair<int, string> oContent in dateFields)
              {
                // Dates before 1753 are logged as errors because 1753 is the earliest year the SQL
                // Server datetime type can hold. Years 1753 to 1898 only get a warning. For
                // example, 1752 is an error and 1850 is a warning.
                if (!oReader.IsDBNull(oContent.Key) && oReader.GetDateTime(oContent.Key).Year < 1899)
                {
                  DateTime dDate = oReader.GetDateTime(oContent.Key);
                  if (dDate.Year < 1753)
                    HealthCheckerFeedback.LogTableError("nmrdet", oReader, "Invalid date '" + dDate.ToString("dd/MM/yyyy") + "' in field '" + oContent.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                  else
                    HealthCheckerFeedback.LogTableWarning("nmrdet", oReader, "Suspect date '" + dDate.ToString("dd/MM/yyyy") + "' in field '" + oContent.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                }
              }

              // is the pre-run state?
              bool bState = aFields.Contains("state") && oReader["state"].ToString() == "2";

              // Standard DLLs should only ever check RuleType.OperaFixed and RuleType.OperaVariantByRecord
              // RuleType.OperaVariant has been replaced with RuleType.OperaVariantByRecord
              foreach (KeyValuePair<int, string> oContent in variantValueFields)
              {
                // ignore fields that aren't NULL, but have blank values. They will have been covered by the checking before
                if (!aBlankStringNonNullFields.Contains(oContent.Value))
                {
                  switch (oContent.Value)
                  {
                    case "id":
                      if (DoCheckRule(HealthCheckerRuleTypes.OperaVariantByRecord))
                      {
                        // && binds tighter than ||, so a NULL id is always flagged, but an id of
                        // zero is flagged only when this is not a pre-migration check.
                        if (oReader.IsDBNull(oContent.Key) || oReader.GetInt32Safe(oContent.Key) == 0 && !IsPreMigrationHealthCheck)
                        {
                          // A row whose state reads "2" is treated as pre-run, so its empty values
                          // are logged as warnings rather than errors. The same rule applies in
                          // every case below.
                          if (bState)
                            HealthCheckerFeedback.LogTableWarning("nmrdet", oReader, "Field 'nmrdet.id' value is empty but should have a value", "id", "Id", bFirstError);
                          else
                            HealthCheckerFeedback.LogTableError("nmrdet", oReader, "Field 'nmrdet.id' value is empty but should have a value", "id", "Id", bFirstError);
                          // After the first logged problem the flag is cleared, so only that one
                          // is passed as the first error.
                          bFirstError = false;
                        }
                      }
                      break;

                    case "datecreated":
                      // Standard DLLs should only ever check RuleType.OperaFixed and RuleType.OperaVariantByRecord
                      // RuleType.OperaVariant has been replaced with RuleType.OperaVariantByRecord
                      if (DoCheckRule(HealthCheckerRuleTypes.OperaVariantByRecord))
                      {
                        // A date equal to VariantBlankDate counts as empty, the same as a NULL.
                        if (oReader.IsDBNull(oContent.Key) || oReader.GetDateTime(oContent.Key) == VariantBlankDate)
                        {
                          if (bState)
                            HealthCheckerFeedback.LogTableWarning("nmrdet", oReader, "Field 'nmrdet.datecreated' value is empty but should have a value", "id", "Id", bFirstError);
                          else
                            HealthCheckerFeedback.LogTableError("nmrdet", oReader, "Field 'nmrdet.datecreated' value is empty but should have a value", "id", "Id", bFirstError);
                          bFirstError = false;
                        }
                      }
                      break;

                    case "datemodified":
                      // Standard DLLs should only ever check RuleType.OperaFixed and RuleType.OperaVariantByRecord
                      // RuleType.OperaVariant has been replaced with RuleType.OperaVariantByRecord
                      if (DoCheckRule(HealthCheckerRuleTypes.OperaVariantByRecord))
                      {
                        if (oReader.IsDBNull(oContent.Key) || oReader.GetDateTime(oContent.Key) == VariantBlankDate)
                        {
                          if (bState)
                            HealthCheckerFeedback.LogTableWarning("nmrdet", oReader, "Field 'nmrdet.datemodified' value is empty but should have a value", "id", "Id", bFirstError);
                          else
                            HealthCheckerFeedback.LogTableError("nmrdet", oReader, "Field 'nmrdet.datemodified' value is empty but should have a value", "id", "Id", bFirstError);
                          bFirstError = false;
                        }
                      }
                      break;

                    case "state":
                      // Standard DLLs should only ever check RuleType.OperaFixed and RuleType.OperaVariantByRecord
                      // RuleType.OperaVariant has been replaced with RuleType.OperaVariantByRecord
                      if (DoCheckRule(HealthCheckerRuleTypes.OperaVariantByRecord))
                      {
                        // A state of zero is treated as empty, the same as a NULL.
                        if (oReader.IsDBNull(oContent.Key) || oReader.GetInt16Safe(oContent.Key) == 0)
                        {
                          if (bState)
                            HealthCheckerFeedback.LogTableWarning("nmrdet", oReader, "Field 'nmrdet.state' value is empty but should have a value", "id", "Id", bFirstError);
                          else
                            HealthCheckerFeedback.LogTableError("nmrdet", oReader, "Field 'nmrdet.state' value is empty but should have a value", "id", "Id", bFirstError);
                          bFirstError = false;
                        }
                      }
                      break;
                  }
                }
              }
            }

            // This reader is closed before the duplicates query below opens a second reader on the
            // same table.
            oReader.Close();
            oReader = null;
          }

          HealthCheckerFeedback.LogEndTime("DHC.Table.nmrdet,Summary,Invalid values");
        }

        // duplicates
        if (DoCheckRule(HealthCheckerRuleTypes.OperaDuplicate))
        {
          HealthCheckerFeedback.LogStartTime("DHC.Table.nmrdet,Summary,Duplicates");

          // detect duplicates on the Id field - should be unique
          if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && aFields.Contains("id"))
          {
            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

            // Only ids that occur more than once are returned, so each row read here is one
            // duplicated value.
            SqlDataReader oReader = (SqlDataReader)Database.GetDataReader("SELECT [id], count(*) FROM [nmrdet] GROUP BY [id] HAVING count(*) > 1", "nmrdet");
            if (oReader != null)
            {
              int iRows = 0;
              while (oReader.Read())
              {
                // iRows == 0 marks the first error of each block of 100000 rows.
                HealthCheckerFeedback.LogTableError("nmrdet", oReader, "Duplicate values '" + oReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", iRows == 0);
                ++iRows;
                if (iRows == 100000)
                  iRows = 0;
              }

              oReader.Close();
              oReader = null;
            }
          }

          HealthCheckerFeedback.LogEndTime("DHC.Table.nmrdet,Summary,Duplicates");
        }
      }

      HealthCheckerFeedback.LogPhaseEnd();
    }
  }
}
