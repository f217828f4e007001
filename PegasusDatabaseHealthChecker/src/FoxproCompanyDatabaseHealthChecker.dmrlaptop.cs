using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
  /// <summary>
  /// Checks table dmrlaptop on a Visual FoxPro company database and writes errors and warnings to
  /// the health-check log.
  /// </summary>
  internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
  {


    /// <summary>
    /// Runs the invalid-value pass and then the duplicate pass. The phase is opened and closed even
    /// when the table does not exist.
    /// </summary>
    private void ValidateTable_dmrlaptop()
    {
      HealthCheckerFeedback.LogPhaseStart("Table dmrlaptop", "dmrlaptop", "Remote Rules");
      if (Database.DoesTableExist("dmrlaptop"))
      {
        string[] fieldNames = Database.GetAllFieldNames("dmrlaptop");

        List<String> HasNull = new List<String>();
        if (DoCheckRule(HealthCheckerRuleTypes.NullConstraints))
        {
          if (fieldNames.Contains("id")) HasNull.Add("id");
          if (fieldNames.Contains("updateord")) HasNull.Add("updateord");
        }

        List<KeyValuePair<int, string>> VDates = new List<KeyValuePair<int, string>>();
        if (DoCheckRule(HealthCheckerRuleTypes.VariantDateTimes))
        {
          // Ordinals are shifted by one because the query puts RecNo() as recno in column 0, ahead
          // of the table fields.
          if (fieldNames.Contains("datecreated")) VDates.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
          if (fieldNames.Contains("datemodified")) VDates.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
        }

        List<KeyValuePair<int, string>> HasInvalidValues = new List<KeyValuePair<int, string>>();
        // These fields are listed whenever they exist. The rule flags are checked per field inside
        // the loop.
        if (fieldNames.Contains("id")) HasInvalidValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));
        if (fieldNames.Contains("datecreated")) HasInvalidValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
        if (fieldNames.Contains("datemodified")) HasInvalidValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
        if (fieldNames.Contains("state")) HasInvalidValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));
        if (fieldNames.Contains("updateord")) HasInvalidValues.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("updateord") + 1, "updateord"));

        // Skips the full-table scan when no field needs checking.
        if (HasNull.Count > 0 || VDates.Count > 0 || HasInvalidValues.Count > 0)
        {
          // Status log
          HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values"));
          HealthCheckerFeedback.LogStartTime("DHC.Table.dmrlaptop,Summary,Invalid values");

          // Create SQL reader
          OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM dmrlaptop", "dmrlaptop");
          if (reader != null)
          {
            // Loop through all records
            int n = 0;
            // Header goes out with the first logged row only. Each log call below clears it.
            bool OutputHeader = true;
            int BatchNum = 0;
            string Value = string.Empty;
            // Cancellation is checked before each record, so a cancel stops after the current
            // record.
            while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
            {
              // Record fields that contain a null-value
              List<String> HasNullRecord = new List<String>();

              // Check for reading errors
              foreach (string Field in HasNull)
              {
                // Reading the value as a string shows whether the provider can read it at all.
                try
                {
                  Value = reader[Field].ToString();
                }
                catch (InvalidOperationException ex)
                {
                  // The provider reports a numeric value too large for its column by this message
                  // text.
                  if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                    HealthCheckerFeedback.LogTableError("dmrlaptop", reader, "Cannot read value from 'dmrlaptop." + Field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", OutputHeader);
                  else
                    HealthCheckerFeedback.LogTableError("dmrlaptop", reader, "Cannot read value from 'dmrlaptop." + Field + "'. Reason: " + ex.Message + ".", "id", "Id", OutputHeader);
                  // Only provider read failures mark the field, so the later checks skip it for
                  // this record.
                  HasNullRecord.Add(Field);
                  OutputHeader = false;
                }
                catch (Exception ex)
                {
                  // Other failures are logged but not marked, so the later checks still run on
                  // that field.
                  HealthCheckerFeedback.LogTableError("dmrlaptop", reader, "Cannot read value from 'dmrlaptop." + Field + "'. Reason: " + ex.Message + ".", "id", "Id", OutputHeader);
                  OutputHeader = false;
                }

                // Batch progress logging
                ++n;
                // The counter goes up once per field read, not once per record. With two fields, a
                // batch message comes about every 50000 records. With no null-rule fields there
                // are no batch messages.
                if (n == 100000)
                {
                  ++BatchNum;
                  HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", BatchNum));
                  n = 0;
                }
              }

              // Check for invalid date values
              foreach (KeyValuePair<int, string> FieldKV in VDates)
              {
                // Only years before 1899 are reported.
                if ((!reader.IsDBNull(FieldKV.Key)) && (reader.GetDateTime(FieldKV.Key).Year < 1899))
                {
                  DateTime DateToCheck = reader.GetDateTime(FieldKV.Key);
                  // Years before 1753 are errors. Years 1753 to 1898 are only warnings. These
                  // messages always ask for the header.
                  if (DateToCheck.Year < 1753)
                    HealthCheckerFeedback.LogTableError("dmrlaptop", reader, "Invalid date '" + DateToCheck.ToString("dd/MM/yyyy") + "' in field '" + FieldKV.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                  else
                    HealthCheckerFeedback.LogTableWarning("dmrlaptop", reader, "Suspect date '" + DateToCheck.ToString("dd/MM/yyyy") + "' in field '" + FieldKV.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                }
              }

              // Records with state "2" are counted as deleted, and blank-value findings on them
              // become warnings instead of errors.
              bool IsDeleted = fieldNames.Contains("state") ? reader["state"].ToString() == "2" : false;

              foreach (KeyValuePair<int, string> FieldKV in HasInvalidValues)
              {
                // A field whose read failed for this record is not checked again.
                if (!HasNullRecord.Contains(FieldKV.Value))  // Cannot have invalid values in fields that are null in this test
                {
                  // Encountered a field that could contain invalid values due to Visual FoxPro data type quirks
                  switch (FieldKV.Value)
                  {
                    case "id":
                      if (DoCheckRule(HealthCheckerRuleTypes.BlankConstraintViolations) == true)  // Cannot be blank
                      {
                        // Zero counts as a blank id only outside the pre-migration check. DBNull
                        // always counts as blank.
                        if ((reader.IsDBNull(FieldKV.Key)) || ((reader.GetDecimalSafe(FieldKV.Key) == 0) && !IsPreMigrationHealthCheck))
                        {
                          if (IsDeleted) HealthCheckerFeedback.LogTableWarning("dmrlaptop", reader, "Field 'dmrlaptop.id' value is empty but should have a value", "id", "Id", OutputHeader); else HealthCheckerFeedback.LogTableError("dmrlaptop", reader, "Field 'dmrlaptop.id' value is empty but should have a value", "id", "Id", OutputHeader);
                          OutputHeader = false;
                        }
                      }
                      break;

                    case "datecreated":
                      if (DoCheckRule(HealthCheckerRuleTypes.BlankConstraintViolations) == true)  // Cannot be blank
                      {
                        // A blank date is DBNull or equal to VariantBlankDate.
                        if ((reader.IsDBNull(FieldKV.Key)) || (reader.GetDateTime(FieldKV.Key) == VariantBlankDate))
                        {
                          if (IsDeleted) HealthCheckerFeedback.LogTableWarning("dmrlaptop", reader, "Field 'dmrlaptop.datecreated' value is empty but should have a value", "id", "Id", OutputHeader); else HealthCheckerFeedback.LogTableError("dmrlaptop", reader, "Field 'dmrlaptop.datecreated' value is empty but should have a value", "id", "Id", OutputHeader);
                          OutputHeader = false;
                        }
                      }
                      break;

                    case "datemodified":
                      if (DoCheckRule(HealthCheckerRuleTypes.BlankConstraintViolations) == true)  // Cannot be blank
                      {
                        if ((reader.IsDBNull(FieldKV.Key)) || (reader.GetDateTime(FieldKV.Key) == VariantBlankDate))
                        {
                          if (IsDeleted) HealthCheckerFeedback.LogTableWarning("dmrlaptop", reader, "Field 'dmrlaptop.datemodified' value is empty but should have a value", "id", "Id", OutputHeader); else HealthCheckerFeedback.LogTableError("dmrlaptop", reader, "Field 'dmrlaptop.datemodified' value is empty but should have a value", "id", "Id", OutputHeader);
                          OutputHeader = false;
                        }
                      }
                      break;

                    case "state":
                      if (DoCheckRule(HealthCheckerRuleTypes.BlankConstraintViolations) == true)  // Cannot be blank
                      {
                        // A state of zero counts as blank.
                        if ((reader.IsDBNull(FieldKV.Key)) || (reader.GetInt16Safe(FieldKV.Key) == 0))
                        {
                          if (IsDeleted) HealthCheckerFeedback.LogTableWarning("dmrlaptop", reader, "Field 'dmrlaptop.state' value is empty but should have a value", "id", "Id", OutputHeader); else HealthCheckerFeedback.LogTableError("dmrlaptop", reader, "Field 'dmrlaptop.state' value is empty but should have a value", "id", "Id", OutputHeader);
                          OutputHeader = false;
                        }
                      }
                      break;

                    case "updateord":
                      // Zero is exempt, so only non-zero values below -9 are reported.
                      if (DoCheckRule(HealthCheckerRuleTypes.MinNumberLengthConstraintViolations) == true)  // Cannot be less than -9
                      {
                        if (!reader.IsDBNull(FieldKV.Key))
                        {
                          decimal Value1 = reader.GetDecimalSafe(FieldKV.Key);
                          decimal MinValue1 = -9;
                          // The comparison is done on the reader field, not on Value1. Value1 is
                          // only used in the message.
                          if ((Value1 != 0) && (reader.FieldValueIsLess(FieldKV.Key, MinValue1)))
                          {
                            HealthCheckerFeedback.LogTableError("dmrlaptop", reader, string.Format("Field 'dmrlaptop.updateord' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", Value1, MinValue1), "id", "Id", OutputHeader);
                            OutputHeader = false;
                          }
                        }
                      }

                      // Zero is exempt. Non-zero values above 99 are reported.
                      if (DoCheckRule(HealthCheckerRuleTypes.MaxNumberLengthConstraintViolations) == true)  // Cannot be more than 2
                      {
                        if (!reader.IsDBNull(FieldKV.Key))
                        {
                          decimal Value2 = reader.GetDecimalSafe(FieldKV.Key);
                          decimal MaxValue2 = 99;
                          if ((Value2 != 0) && (reader.FieldValueIsGreater(FieldKV.Key, MaxValue2)))
                          {
                            HealthCheckerFeedback.LogTableError("dmrlaptop", reader, string.Format("Field 'dmrlaptop.updateord' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", Value2), "id", "Id", OutputHeader);
                            OutputHeader = false;
                          }
                        }
                      }
                      break;
                  }
                }
              }
            }
            // Closing the reader here releases the table before the duplicate query opens its own
            // reader.
            reader.Close();
            reader = null;
          }

          // Completed
          HealthCheckerFeedback.LogEndTime("DHC.Table.dmrlaptop,Summary,Invalid values");
        }

        // Table dmrlaptop Validation
        if (DoCheckRule(HealthCheckerRuleTypes.DuplicateConstraints))
        {
          // Status log
          HealthCheckerFeedback.LogStartTime("DHC.Table.dmrlaptop,Summary,Duplicates");
          // Duplicates are not checked in the pre-migration check, after a cancel, or when there
          // is no id column.
          if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (!IsPreMigrationHealthCheck) && (fieldNames.Contains("id")))
          {
            HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for duplicates"));
            // Returns one row per id that occurs more than once.
            OleDbDataReader reader = Database.GetDataReader("SELECT id, count(*) FROM dmrlaptop GROUP BY id HAVING count(*) > 1", "dmrlaptop");
            if (reader != null)
            {
              int n = 0;
              // This loop does not check for cancellation.
              while (reader.Read())
              {
                // The header is requested on the first duplicate and again after every 100000
                // duplicates, because n wraps to 0.
                HealthCheckerFeedback.LogTableError("dmrlaptop", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (n == 0));
                ++n;
                if (n == 100000) n = 0;
              }
              reader.Close();
              reader = null;
            }
          }
          HealthCheckerFeedback.LogEndTime("DHC.Table.dmrlaptop,Summary,Duplicates");
        }
      }
      HealthCheckerFeedback.LogPhaseEnd();
    }
  }
}
