/*
 * Checks the rows of the wpayec table for unreadable, empty, out-of-range and very old values, and
 * for repeated id values, and reports each problem through HealthCheckerFeedback. The method first
 * builds three field lists from the columns that actually exist and from the rules enabled through
 * DoCheckRule. It then makes one forward-only pass over SELECT * and tests every row against those
 * lists. A GROUP BY query finds duplicate ids. Phase start and end messages bracket the whole
 * check, and start and end times bracket each stage, so timings are still recorded when the table
 * is missing or the scan is cancelled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using Pegasus.Opera3SE.DatabaseHealthChecker;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
  internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
  {
    #region Table Level
    /// <summary>
    /// Works only on columns present in the live table, so a column that is missing is skipped
    /// rather than causing a read error; every message is keyed on the id column for locating the
    /// row.
    /// </summary>
    private void ValidateTable_wpayec()
    {
      // Paired with LogPhaseEnd at the bottom of the method, which runs whether or not the table
      // exists.
      HealthCheckerFeedback.LogPhaseStart("Table wpayec", "wpayec", "Tax Tables");

      if (Database.DoesTableExist("wpayec"))
      {
        // These names decide which checks are set up, and their positions are used later as reader
        // ordinals.
        string[] FieldNames = Database.GetAllFieldNames("wpayec", "");

        // The scan loop only reads these fields as text. A field whose read throws
        // InvalidOperationException is recorded in FieldOverflow, so the value checks further down
        // skip it for that row.
        List<string> FieldsMustNotBeZero = new List<string>();  // a list of fields that must not have values of zero

        if ((DoCheckRule(HealthCheckerRuleTypes.Stub)) && (FieldNames.Contains("id"))) { FieldsMustNotBeZero.Add("id"); }
        if ((DoCheckRule(HealthCheckerRuleTypes.Stub)) && (FieldNames.Contains("we_number"))) { FieldsMustNotBeZero.Add("we_number"); }
        if ((DoCheckRule(HealthCheckerRuleTypes.Stub)) && (FieldNames.Contains("we_intx"))) { FieldsMustNotBeZero.Add("we_intx"); }
        if ((DoCheckRule(HealthCheckerRuleTypes.Stub)) && (FieldNames.Contains("we_cmbw"))) { FieldsMustNotBeZero.Add("we_cmbw"); }

        // Each entry pairs a reader ordinal with a column name. GetDateTime and IsDBNull are
        // called by ordinal, so the positions from GetAllFieldNames must match the column order
        // returned by SELECT *.
        List<KeyValuePair<int, string>> FieldsMustNotBeBlankDate = new List<KeyValuePair<int, string>>();  // a list of date fields that must have a value

        if ((DoCheckRule(HealthCheckerRuleTypes.DateFieldEmptyWhereItMustBeAnEmptyDate)) && (FieldNames.Contains("datecreated"))) { FieldsMustNotBeBlankDate.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datecreated"), "datecreated")); }
        if ((DoCheckRule(HealthCheckerRuleTypes.DateFieldEmptyWhereItMustBeAnEmptyDate)) && (FieldNames.Contains("datemodified"))) { FieldsMustNotBeBlankDate.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datemodified"), "datemodified")); }

        // Unlike the two lists above, this list is filled without any rule check, so it is
        // non-empty whenever any of these columns exist. Whether each check actually runs is
        // decided per case inside the scan.
        List<KeyValuePair<int, string>> FieldsMustNotBeNullOrZero = new List<KeyValuePair<int, string>>();  // a list of fields that must have a value and cannot be null or zero

        if (FieldNames.Contains("id")) { FieldsMustNotBeNullOrZero.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("id"), "id")); }
        if (FieldNames.Contains("datecreated")) { FieldsMustNotBeNullOrZero.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datecreated"), "datecreated")); }
        if (FieldNames.Contains("datemodified")) { FieldsMustNotBeNullOrZero.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datemodified"), "datemodified")); }
        if (FieldNames.Contains("state")) { FieldsMustNotBeNullOrZero.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("state"), "state")); }
        if (FieldNames.Contains("we_number")) { FieldsMustNotBeNullOrZero.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("we_number"), "we_number")); }
        if (FieldNames.Contains("we_intx")) { FieldsMustNotBeNullOrZero.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("we_intx"), "we_intx")); }
        if (FieldNames.Contains("we_cmbw")) { FieldsMustNotBeNullOrZero.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("we_cmbw"), "we_cmbw")); }

        // The table is scanned only when some check applies. In practice that is whenever any of
        // the columns above exist, because the third list has no rule gate.
        if ((FieldsMustNotBeZero.Count > 0) ||
            (FieldsMustNotBeBlankDate.Count > 0) ||
            (FieldsMustNotBeNullOrZero.Count > 0))
        {
          #region Check for invalid values

          HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

          HealthCheckerFeedback.LogStartTime($"DHC.Table.wpayec,Summary,Invalid values");

          // A null reader means no data could be fetched. The scan is then skipped, but the end
          // time below is still logged.
          SqlDataReader ThisData = Database.GetDataReader("SELECT * FROM [wpayec]", "wpayec", "");

          if (ThisData != null)
          {
            int counter = 0;
            // Shared across the whole scan, not reset per row. The first error or warning passes
            // true and later ones pass false, apart from the date messages, which always pass
            // true.
            bool ShowFieldNameInError = true;
            int batchCount = 0;
            string tempValue = string.Empty;

            // Cancellation is tested before each Read, so a cancelled run stops between rows and
            // leaves the rest of the table unchecked.
            while (!HealthCheckerFeedback.Result.ProcessCancelled && ThisData.Read())
            {
              // Rebuilt for each row, so a field that fails to read is excluded only from that
              // row's value checks.
              List<string> FieldOverflow = new List<string>();

              foreach (string fieldName in FieldsMustNotBeZero)
              {
                try
                {
                  // The string itself is not used. The read is done so that a value the provider
                  // cannot convert surfaces here as an exception rather than in the typed reads
                  // below.
                  tempValue = ThisData[fieldName].ToString();
                }
                catch (InvalidOperationException fex)
                {
                  // InvalidOperationException [The provider could not determine the Decimal value. For example, the row just inserted a duplicate primary key value, or the constraint was violated.]
                  if (fex.Message.StartsWith("The provider could not determine the Decimal value"))
                  {
                    HealthCheckerFeedback.LogTableError("wpayec", ThisData, $"Cannot read value from 'wpayec.{fieldName}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", ShowFieldNameInError);
                  }
                  else
                  {
                    HealthCheckerFeedback.LogTableError("wpayec", ThisData, $"Cannot read value from 'wpayec.{fieldName}'. Reason: {fex.Message}.", "id", "Id", ShowFieldNameInError);
                  }

                  // Only this exception type marks the field as unreadable. Other exceptions are
                  // logged, but the field still goes through the later checks.
                  FieldOverflow.Add(fieldName);    // flagged as a field to skip further testing
                  ShowFieldNameInError = false;
                }
                catch (Exception ex)
                {
                  HealthCheckerFeedback.LogTableError("wpayec", ThisData, $"Cannot read value from 'wpayec.{fieldName}'. Reason: {ex.Message}.", "id", "Id", ShowFieldNameInError);
                  ShowFieldNameInError = false;
                }

                // Counts field reads, not rows. With all four fields in the list, a batch message
                // appears every 25,000 rows, that is 100,000 reads divided by 4.
                counter++;

                if (counter == 100000)
                {
                  batchCount++;
                  HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {batchCount}");
                  counter = 0;
                }
              }

              foreach (KeyValuePair<int, string> fieldIndex in FieldsMustNotBeBlankDate)
              {
                // The IsDBNull test must come first, because GetDateTime on a null value throws.
                // Non-null dates from 1899 onwards pass without comment.
                if (!ThisData.IsDBNull(fieldIndex.Key) && (ThisData.GetDateTime(fieldIndex.Key).Year < 1899))
                {
                  DateTime TestValue = ThisData.GetDateTime(fieldIndex.Key);

                  // 1753 is the earliest year a SQL Server datetime can hold. For example, a date
                  // in 1700 is logged as an error, while 1800 is only a warning.
                  if (TestValue.Year < 1753)
                  {
                    HealthCheckerFeedback.LogTableError("wpayec", ThisData, $"Invalid date '{TestValue.ToString("dd/MM/yyyy")}' in field '{fieldIndex.Value}'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                  }
                  else
                  {
                    HealthCheckerFeedback.LogTableWarning("wpayec", ThisData, $"Suspect date '{TestValue.ToString("dd/MM/yyyy")}' in field '{fieldIndex.Value}'. Very old date encountered.", "id", "Unique ID", true);
                  }
                }
              }

              // Evaluated per row. When there is no state column, the short-circuit means the
              // indexer is never called and the flag stays false. When true, the empty-value
              // findings below are logged as warnings instead of errors.
              bool IsReceiptFromIMS = (FieldNames.Contains("state") && ThisData["state"].ToString() == "2");

              foreach (KeyValuePair<int, string> fieldIndex in FieldsMustNotBeNullOrZero)
              {
                // Skips a field whose earlier read failed, so the typed reads below are not tried
                // on a value that already could not be read.
                if (FieldOverflow.Contains(fieldIndex.Value) == false)
                {
                  switch (fieldIndex.Value)
                  {
                    case "id":
                      if (DoCheckRule(HealthCheckerRuleTypes.FieldEmptyWhereAValueMustBePresent))
                      {
                        #region Check 'wpayec.id' value not empty
                        
                        // A null id is always reported. A zero id is reported only outside a
                        // pre-migration check, so for example id 0 passes when
                        // IsPreMigrationHealthCheck is set.
                        if ((ThisData.IsDBNull(fieldIndex.Key)) || ((ThisData.GetInt32Safe(fieldIndex.Key) == 0) && (!IsPreMigrationHealthCheck)))
                        {
                          if (IsReceiptFromIMS)
                          {
                            HealthCheckerFeedback.LogTableWarning("wpayec", ThisData, "Field 'wpayec.id' value is empty but should have a value", "id", "Id", ShowFieldNameInError);
                          }
                          else
                          {
                            HealthCheckerFeedback.LogTableError("wpayec", ThisData, "Field 'wpayec.id' value is empty but should have a value", "id", "Id", ShowFieldNameInError);
                          }

                          ShowFieldNameInError = false;
                        }
                        #endregion
                      }

                      break;

                    case "datecreated":
                      if (DoCheckRule(HealthCheckerRuleTypes.FieldEmptyWhereAValueMustBePresent))
                      {
                        #region Check 'wpayec.datecreated' value not empty
                        
                        // An empty date is either null or equal to VariantBlankDate. Null is
                        // tested first so that GetDateTime is never called on a null value.
                        if (ThisData.IsDBNull(fieldIndex.Key) || (ThisData.GetDateTime(fieldIndex.Key) == VariantBlankDate))
                        {
                          if (IsReceiptFromIMS)
                          {
                            HealthCheckerFeedback.LogTableWarning("wpayec", ThisData, "Field 'wpayec.datecreated' value is empty but should have a value", "id", "Id", ShowFieldNameInError);
                          }
                          else
                          {
                            HealthCheckerFeedback.LogTableError("wpayec", ThisData, "Field 'wpayec.datecreated' value is empty but should have a value", "id", "Id", ShowFieldNameInError);
                          }

                          ShowFieldNameInError = false;
                        }
                        #endregion
                      }

                      break;

                    case "datemodified":
                      if (DoCheckRule(HealthCheckerRuleTypes.FieldEmptyWhereAValueMustBePresent))
                      {
                        #region Check 'wpayec.datemodified' value not empty
                        
                        if (ThisData.IsDBNull(fieldIndex.Key) || (ThisData.GetDateTime(fieldIndex.Key) == VariantBlankDate))
                        {
                          if (IsReceiptFromIMS)
                          {
                            HealthCheckerFeedback.LogTableWarning("wpayec", ThisData, "Field 'wpayec.datemodified' value is empty but should have a value", "id", "Id", ShowFieldNameInError);
                          }
                          else
                          {
                            HealthCheckerFeedback.LogTableError("wpayec", ThisData, "Field 'wpayec.datemodified' value is empty but should have a value", "id", "Id", ShowFieldNameInError);
                          }

                          ShowFieldNameInError = false;
                        }
                        #endregion
                      }

                      break;

                    case "state":
                      if (DoCheckRule(HealthCheckerRuleTypes.FieldEmptyWhereAValueMustBePresent))
                      {
                        #region Check 'wpayec.state' value not empty
                        
                        // A state of null or 0 counts as empty. The same row's state decides
                        // whether this finding is a warning, so a state of 2 can never trigger it
                        // as an error.
                        if (ThisData.IsDBNull(fieldIndex.Key) || (ThisData.GetInt16Safe(fieldIndex.Key) == 0))
                        {
                          if (IsReceiptFromIMS)
                          {
                            HealthCheckerFeedback.LogTableWarning("wpayec", ThisData, "Field 'wpayec.state' value is empty but should have a value", "id", "Id", ShowFieldNameInError);
                          }
                          else
                          {
                            HealthCheckerFeedback.LogTableError("wpayec", ThisData, "Field 'wpayec.state' value is empty but should have a value", "id", "Id", ShowFieldNameInError);
                          }

                          ShowFieldNameInError = false;
                        }
                        #endregion
                      }

                      break;

                    case "we_number":
                      // The two range checks for this field are gated by different rules, so
                      // either one can run without the other.
                      if (DoCheckRule(HealthCheckerRuleTypes.DecimalOverflowUnderflow))
                      {
                        #region Check 'wpayec.we_number' decimal underflow
                        
                        if (!ThisData.IsDBNull(fieldIndex.Key))
                        {
                          decimal TestValue = ThisData.GetDecimalSafe(fieldIndex.Key);
                          decimal MinimumValue = new Decimal(-9); // '-9'

                          // Zero is exempt from both bounds. For example, -12 is reported against
                          // the -9 minimum, while 0 and -5 are not. Findings for this field are
                          // errors, whereas the range findings for we_intx and we_cmbw are
                          // warnings.
                          if ((TestValue != 0) && ThisData.FieldValueIsLess(fieldIndex.Key, MinimumValue))
                          {
                            HealthCheckerFeedback.LogTableError("wpayec", ThisData, $"Field 'wpayec.we_number' value '{TestValue}' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Id", ShowFieldNameInError);
                            ShowFieldNameInError = false;
                          }
                        }
                        #endregion
                      }

                      if (DoCheckRule(HealthCheckerRuleTypes.DecimalOverflowUnderflowNotAllNines))
                      {
                        #region Check 'wpayec.we_number' decimal overflow
                        
                        if (!ThisData.IsDBNull(fieldIndex.Key))
                        {
                          decimal TestValue = ThisData.GetDecimalSafe(fieldIndex.Key);
                          decimal MaximumValue = new Decimal(99); // '99'

                          // With the maximum of 99, a value of 150 is reported and a value of 50
                          // is not.
                          if ((TestValue != 0) && ThisData.FieldValueIsGreater(fieldIndex.Key, MaximumValue))
                          {
                            HealthCheckerFeedback.LogTableError("wpayec", ThisData, $"Field 'wpayec.we_number' value '{TestValue}' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Id", ShowFieldNameInError);
                            ShowFieldNameInError = false;
                          }
                        }
                        #endregion
                      }

                      break;

                    case "we_intx":
                      if (DoCheckRule(HealthCheckerRuleTypes.DecimalOverflowUnderflow))
                      {
                        #region Check 'wpayec.we_intx' decimal underflow
                        
                        if (!ThisData.IsDBNull(fieldIndex.Key))
                        {
                          decimal TestValue = ThisData.GetDecimalSafe(fieldIndex.Key);
                          decimal MinimumValue = new Decimal(-9999); // '-9999'

                          // Only values below -9999 are reported, and only as warnings. For
                          // example, -10000 is flagged and -9999 is not.
                          if ((TestValue != 0) && ThisData.FieldValueIsLess(fieldIndex.Key, MinimumValue))
                          {
                            HealthCheckerFeedback.LogTableWarning("wpayec", ThisData, $"Field 'wpayec.we_intx' value '{TestValue}' is less than the expected minimum value '-9999' for this field", "id", "Id", ShowFieldNameInError);
                            ShowFieldNameInError = false;
                          }
                        }
                        #endregion
                      }

                      if (DoCheckRule(HealthCheckerRuleTypes.DecimalOverflowUnderflowNotAllNines))
                      {
                        #region Check 'wpayec.we_intx' decimal overflow
                        
                        if (!ThisData.IsDBNull(fieldIndex.Key))
                        {
                          decimal TestValue = ThisData.GetDecimalSafe(fieldIndex.Key);
                          decimal MaximumValue = new Decimal(99999); // '99999'

                          // For example, 100000 exceeds the 99999 maximum and is reported as a
                          // warning.
                          if ((TestValue != 0) && ThisData.FieldValueIsGreater(fieldIndex.Key, MaximumValue))
                          {
                            HealthCheckerFeedback.LogTableWarning("wpayec", ThisData, $"Field 'wpayec.we_intx' value '{TestValue}' is greater than the expected maximum value '99999' for this field", "id", "Id", ShowFieldNameInError);
                            ShowFieldNameInError = false;
                          }
                        }
                        #endregion
                      }

                      break;

                    case "we_cmbw":
                      if (DoCheckRule(HealthCheckerRuleTypes.DecimalOverflowUnderflow))
                      {
                        #region Check 'wpayec.we_cmbw' decimal underflow
                        
                        if (!ThisData.IsDBNull(fieldIndex.Key))
                        {
                          decimal TestValue = ThisData.GetDecimalSafe(fieldIndex.Key);
                          decimal MinimumValue = new Decimal(-999999999); // '-999999999'

                          if ((TestValue != 0) && ThisData.FieldValueIsLess(fieldIndex.Key, MinimumValue))
                          {
                            HealthCheckerFeedback.LogTableWarning("wpayec", ThisData, $"Field 'wpayec.we_cmbw' value '{TestValue}' is less than the expected minimum value '-999999999' for this field", "id", "Id", ShowFieldNameInError);
                            ShowFieldNameInError = false;
                          }
                        }
                        #endregion
                      }

                      if (DoCheckRule(HealthCheckerRuleTypes.DecimalOverflowUnderflowNotAllNines))
                      {
                        #region Check 'wpayec.we_cmbw' decimal overflow
                        
                        if (!ThisData.IsDBNull(fieldIndex.Key))
                        {
                          decimal TestValue = ThisData.GetDecimalSafe(fieldIndex.Key);
                          // This literal exceeds the int range, so the long overload of the
                          // Decimal constructor is used here.
                          decimal MaximumValue = new Decimal(9999999999); // '9999999999'

                          if ((TestValue != 0) && ThisData.FieldValueIsGreater(fieldIndex.Key, MaximumValue))
                          {
                            // For example, 10000000000 is above the 9999999999 maximum and is
                            // logged as a warning.
                            HealthCheckerFeedback.LogTableWarning("wpayec", ThisData, $"Field 'wpayec.we_cmbw' value '{TestValue}' is greater than the expected maximum value '9999999999' for this field", "id", "Id", ShowFieldNameInError);
                            ShowFieldNameInError = false;
                          }
                        }
                        #endregion
                      }

                      break;
                  }
                } // end - if not FieldOverflow.Contains(fieldIndex.Value)
              } // end - scope: foreach field
            }

            // The reader is closed only after the loop ends, whether it reached the last row or
            // was cancelled.
            ThisData.Close();
            ThisData = null;
          }

          HealthCheckerFeedback.LogEndTime($"DHC.Table.wpayec,Summary,Invalid values");

          #endregion
        }

        #region Check for duplicate records

        if (DoCheckRule(HealthCheckerRuleTypes.DuplicateValues))
        {
          HealthCheckerFeedback.LogStartTime($"DHC.Table.wpayec,Summary,Duplicates");

          // Duplicates are not looked for during a pre-migration check or after a cancellation,
          // but the start and end times around this block are still logged.
          if (!HealthCheckerFeedback.Result.ProcessCancelled && (!IsPreMigrationHealthCheck))
          {
            if (FieldNames.Contains("id"))
            {
              HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

              // Returns one row per repeated id value, not one row per duplicate record. An id
              // stored three times yields a single message.
              SqlDataReader ThisData = Database.GetDataReader("SELECT [id], count(*) FROM [wpayec] GROUP BY [id] HAVING count(*) > 1", "wpayec", "");

              if (ThisData != null)
              {
                int counter = 0;

                while (ThisData.Read())
                {
                  // Only the first message passes true. Because the counter wraps at 100,000,
                  // messages 100,001, 200,001 and so on pass true again.
                  HealthCheckerFeedback.LogTableError("wpayec", ThisData, $"Duplicate values '{ThisData.GetExpression("id")}' found in 'id'. This should be unique.", "id", "Id", (counter == 0));
                  counter++;

                  if (counter == 100000)
                  {
                    counter = 0;
                  }
                }

                ThisData.Close();
                ThisData = null;
              }
            }
          }

          HealthCheckerFeedback.LogEndTime($"DHC.Table.wpayec,Summary,Duplicates");
        }

        #endregion
      }

      // Closes the phase opened at the top of the method, and runs even when wpayec does not
      // exist.
      HealthCheckerFeedback.LogPhaseEnd();
    }
    #endregion
  }
}
