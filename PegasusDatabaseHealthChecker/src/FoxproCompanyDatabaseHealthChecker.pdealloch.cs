/*
 * Checks the pdealloch table of a FoxPro company database and reports each problem through
 * HealthCheckerFeedback. ValidateTable_pdealloch runs up to three passes in order. The first reads
 * every row once to check numeric readability, date ranges, required values and numeric limits.
 * The second is a grouped query for repeated id values, and the third joins against pname for
 * pf_account values with no parent. Which checks run depends on DoCheckRule and on the columns in
 * the field list read at the start. The later passes are skipped once Result.ProcessCancelled is
 * set.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;


namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
  using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;


  internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
  {
    #region Validate pdealloch

    
    /// <summary>
    /// Nothing is returned; every finding is logged. The LogPhaseStart call and the LogPhaseEnd
    /// call at the end bracket the phase whether or not the table exists.
    /// </summary>
    private void ValidateTable_pdealloch()
    {
      HealthCheckerFeedback.LogPhaseStart("Table pdealloch", "pdealloch", "Rectfd Allocations");

      // When the table is absent, no pass runs and only the phase start and end are logged.
      if (Database.DoesTableExist("pdealloch"))
      {
        // This column list decides which checks apply, so a column missing from the table drops
        // its checks instead of making a query fail.
        string[] allFieldNames = Database.GetAllFieldNames("pdealloch", "");
        // These fields are read by name in the scan only to see whether the provider can convert
        // the stored value; a failed read marks that field as unreadable for the row.
        List<string> foxProNumericFilds = new List<string>();

        // All four numeric fields hang on the same rule, so with InvalidValuesNumeric off none of
        // them is read in the scan.
        if (DoCheckRule(HealthCheckerRuleTypes.InvalidValuesNumeric))
        {
          if (allFieldNames.Contains("id")) foxProNumericFilds.Add("id");
        }
        if (DoCheckRule(HealthCheckerRuleTypes.InvalidValuesNumeric))
        {
          if (allFieldNames.Contains("pf_payflag")) foxProNumericFilds.Add("pf_payflag");
        }
        if (DoCheckRule(HealthCheckerRuleTypes.InvalidValuesNumeric))
        {
          if (allFieldNames.Contains("pf_pnbal1")) foxProNumericFilds.Add("pf_pnbal1");
        }
        if (DoCheckRule(HealthCheckerRuleTypes.InvalidValuesNumeric))
        {
          if (allFieldNames.Contains("pf_pnbal2")) foxProNumericFilds.Add("pf_pnbal2");
        }

        // Date fields are stored as reader ordinal plus name. The +1 steps past the recno column
        // that the scan query puts first, so a field at array index 1 is read at ordinal 2.
        List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();

        if (DoCheckRule(HealthCheckerRuleTypes.InvalidValuesDates))
        {
          if (allFieldNames.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
        }
        if (DoCheckRule(HealthCheckerRuleTypes.InvalidValuesDates))
        {
          if (allFieldNames.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
        }
        if (DoCheckRule(HealthCheckerRuleTypes.InvalidValuesDates))
        {
          if (allFieldNames.Contains("pf_aldate")) dateFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("pf_aldate") + 1, "pf_aldate"));
        }
        if (DoCheckRule(HealthCheckerRuleTypes.InvalidValuesDates))
        {
          if (allFieldNames.Contains("sq_crdate")) dateFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
        }

        // Unlike the two lists above, this list is not filtered by DoCheckRule. It only records
        // which columns exist and where; each case in the switch below checks its own rule.
        List<KeyValuePair<int, string>> finalFieldsForValidatingEmpty = new List<KeyValuePair<int, string>>();
        if (allFieldNames.Contains("id"))
        {
          finalFieldsForValidatingEmpty.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("id") + 1, "id"));
        }
        if (allFieldNames.Contains("datecreated"))
        {
          finalFieldsForValidatingEmpty.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
        }
        if (allFieldNames.Contains("datemodified"))
        {
          finalFieldsForValidatingEmpty.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
        }
        if (allFieldNames.Contains("state"))
        {
          finalFieldsForValidatingEmpty.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("state") + 1, "state"));
        }
        if (allFieldNames.Contains("pf_payflag"))
        {
          finalFieldsForValidatingEmpty.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("pf_payflag") + 1, "pf_payflag"));
        }
        if (allFieldNames.Contains("pf_pnbal1"))
        {
          finalFieldsForValidatingEmpty.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("pf_pnbal1") + 1, "pf_pnbal1"));
        }
        if (allFieldNames.Contains("pf_pnbal2"))
        {
          finalFieldsForValidatingEmpty.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("pf_pnbal2") + 1, "pf_pnbal2"));
        }
        
        // Because the last list depends only on column existence, the scan runs whenever any of
        // those columns exist, even if every value rule is off.
        if (foxProNumericFilds.Count > 0 || dateFields.Count > 0 || finalFieldsForValidatingEmpty.Count > 0)
        {       
          HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
          HealthCheckerFeedback.LogStartTime("DHC.Table.pdealloch,Summary,Invalid values");

          // RecNo() adds the FoxPro record number as the first column, which is why the stored
          // ordinals are shifted by one. A null reader skips the scan, but the end time is still
          // logged.
          OleDbDataReader dbReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM pdealloch", "pdealloch", "");
          if (dbReader != null)
          {
            int numberOfRecords = 0;
            // firstRecord is passed to the table-level log calls and stays true until the first
            // issue in this scan is logged; from then on it is false. The date messages always
            // pass true instead.
            bool firstRecord = true;
            int batchCount = 0;
            string recordValue = string.Empty;

            // Cancellation is checked before every Read, so a cancel takes effect between rows and
            // the reader is still closed afterwards.
            while (!HealthCheckerFeedback.Result.ProcessCancelled && dbReader.Read())
            {
              // Collects, for this row only, the fields whose read threw
              // InvalidOperationException, so the required and range checks below do not read that
              // unconvertible value again.
              List<string> foxProInvalidFieldNames = new List<string>();

              foreach (string fieldName in foxProNumericFilds)
              {
                try
                {
                  // Only whether the read succeeds matters here; the resulting string is not used
                  // by the later checks.
                  recordValue = dbReader[fieldName].ToString();
                }
                catch (InvalidOperationException exInvalidOp)
                {
                  // Special case for when FoxPro finds a character (but says it is numeric) which then won't convert into the decimal or other numeric format (usually due to too big a value in the number)
                  if (exInvalidOp.Message.StartsWith("The provider could not determine the Decimal value"))
                    HealthCheckerFeedback.LogTableError("pdealloch", dbReader, "Cannot read value from 'pdealloch." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "ID", firstRecord);
                  else
                    HealthCheckerFeedback.LogTableError("pdealloch", dbReader, "Cannot read value from 'pdealloch." + fieldName + "'. Reason: " + exInvalidOp.Message + ".", "id", "ID", firstRecord);

                  foxProInvalidFieldNames.Add(fieldName);
                  firstRecord = false;
                }
                catch (Exception ex)
                {
                  // Other failures are logged but not added to the skip list, so the later checks
                  // for this row still read the field.
                  HealthCheckerFeedback.LogTableError("pdealloch", dbReader, "Cannot read value from 'pdealloch." + fieldName + "'. Reason: " + ex.Message + ".", "id", "ID", firstRecord);
                  firstRecord = false;
                }


                // The counter rises once per numeric field read, not once per row. With all four
                // numeric fields listed, a batch message therefore appears every 25,000 rows.
                ++numberOfRecords;
                if (numberOfRecords == 100000)
                { 
                  ++batchCount; 
                  HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCount)); 
                  numberOfRecords = 0; 
                }
              }


              foreach (KeyValuePair<int, string> field in dateFields)
              {
                // Null dates are not reported here; for datecreated and datemodified they are
                // caught by the required-value check below.
                if (!(dbReader.IsDBNull(field.Key)))
                {
                  // Dates from 1899 on pass. A date from 1753 to 1898, say 1800, is logged as a
                  // suspect warning; one before 1753, say 1700, is an error. Both show the row's
                  // id under the label Unique ID.
                  if (dbReader.GetDateTime(field.Key).Year < 1899)
                  {
                    DateTime thisDate = dbReader.GetDateTime(field.Key);
                    if (thisDate.Year < 1753)
                      HealthCheckerFeedback.LogTableError("pdealloch", dbReader, "Invalid date '" + thisDate.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                    else
                      HealthCheckerFeedback.LogTableWarning("pdealloch", dbReader, "Suspect date '" + thisDate.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                  }
                }
              }



              // Computed per row. A row whose state reads as "2" counts as archived, which turns
              // the empty-value findings below from errors into warnings. The Contains test keeps
              // the code from reading a state column that does not exist.
              bool IsArchived = allFieldNames.Contains("state") && dbReader["state"].ToString() == "2";

              foreach (KeyValuePair<int, string> field in finalFieldsForValidatingEmpty)
              {
                // The switch keys on the field name, so a name added to the list without a
                // matching case gets no check.
                if (!foxProInvalidFieldNames.Contains(field.Value))
                {
                  switch (field.Value)
                  {
                    case "id":
                      if (DoCheckRule(HealthCheckerRuleTypes.InvalidValuesToBeSpecified))
                      {
                        // An id counts as empty when it is null or reads as zero through
                        // GetDecimalSafe.
                        if (dbReader.IsDBNull(field.Key) || dbReader.GetDecimalSafe(field.Key) == 0)
                        {
                          if (IsArchived)
                          {
                            HealthCheckerFeedback.LogTableWarning("pdealloch", dbReader, "Field 'pdealloch.id' value is empty but should have a value", "id", "ID", firstRecord);
                          }
                          else
                          {
                            HealthCheckerFeedback.LogTableError("pdealloch", dbReader, "Field 'pdealloch.id' value is empty but should have a value", "id", "ID", firstRecord);
                          }
                          firstRecord = false;
                        }
                      }
                      break;
                    case "datecreated":
                      if (DoCheckRule(HealthCheckerRuleTypes.InvalidValuesToBeSpecified))
                      {
                        // A date counts as empty when it is null or equal to VariantBlankDate;
                        // datemodified below uses the same test.
                        if (dbReader.IsDBNull(field.Key) || dbReader.GetDateTime(field.Key) == VariantBlankDate)
                        {
                          if (IsArchived)
                          {
                            HealthCheckerFeedback.LogTableWarning("pdealloch", dbReader, "Field 'pdealloch.datecreated' value is empty but should have a value", "id", "ID", firstRecord);
                          }
                          else
                          {
                            HealthCheckerFeedback.LogTableError("pdealloch", dbReader, "Field 'pdealloch.datecreated' value is empty but should have a value", "id", "ID", firstRecord);
                          }
                          firstRecord = false;
                        }
                      }
                      break;
                    case "datemodified":
                      if (DoCheckRule(HealthCheckerRuleTypes.InvalidValuesToBeSpecified))
                      {
                        if (dbReader.IsDBNull(field.Key) || dbReader.GetDateTime(field.Key) == VariantBlankDate)
                        {
                          if (IsArchived)
                          {
                            HealthCheckerFeedback.LogTableWarning("pdealloch", dbReader, "Field 'pdealloch.datemodified' value is empty but should have a value", "id", "ID", firstRecord);
                          }
                          else
                          {
                            HealthCheckerFeedback.LogTableError("pdealloch", dbReader, "Field 'pdealloch.datemodified' value is empty but should have a value", "id", "ID", firstRecord);
                          }
                          firstRecord = false;
                        }
                      }
                      break;
                    case "state":
                      if (DoCheckRule(HealthCheckerRuleTypes.InvalidValuesToBeSpecified))
                      {
                        // state counts as empty when it is null or reads as zero through
                        // GetInt16Safe.
                        if (dbReader.IsDBNull(field.Key) || dbReader.GetInt16Safe(field.Key) == 0)
                        {
                          if (IsArchived)
                          {
                            HealthCheckerFeedback.LogTableWarning("pdealloch", dbReader, "Field 'pdealloch.state' value is empty but should have a value", "id", "ID", firstRecord);
                          }
                          else
                          {
                            HealthCheckerFeedback.LogTableError("pdealloch", dbReader, "Field 'pdealloch.state' value is empty but should have a value", "id", "ID", firstRecord);
                          }
                          firstRecord = false;
                        }
                      }
                      break;

                    case "pf_payflag":

                      if (DoCheckRule(HealthCheckerRuleTypes.InvalidValuesToBeMin))
                      {
                        if (!dbReader.IsDBNull(field.Key))
                        {
                          // pf_payflag limits are errors, not warnings. A value below -9999, such
                          // as -10000, is logged. Zero is never reported, because the val != 0
                          // test skips it before the comparison.
                          decimal val = dbReader.GetDecimalSafe(field.Key); decimal minVal = -9999;
                          if (val != 0 && dbReader.FieldValueIsLess(field.Key, minVal))
                          {
                            HealthCheckerFeedback.LogTableError("pdealloch", dbReader, string.Format("Field 'pdealloch.{0}' value '{1}' is less than the allowed minimum value '{2}' that should be stored in the database field", "pf_payflag", val, minVal), "id", "ID", firstRecord);
                            firstRecord = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.InvalidValuesToBeMax))
                      {
                        if (!dbReader.IsDBNull(field.Key))
                        {
                          // A value above 99999, for example 100000, is also an error. The
                          // comparison goes through FieldValueIsGreater on the column itself; val
                          // is used only for the zero test and the message.
                          decimal val = dbReader.GetDecimalSafe(field.Key); decimal maxVal = 99999;
                          if (val != 0 && dbReader.FieldValueIsGreater(field.Key, maxVal))
                          {
                            HealthCheckerFeedback.LogTableError("pdealloch", dbReader, string.Format("Field 'pdealloch.{0}' value '{1}' is greater than the allowed maximum value '{2}' that should be stored in the database field", "pf_payflag", val, maxVal), "id", "ID", firstRecord);
                            firstRecord = false;
                          }
                        }
                      }
                      break;

                    case "pf_pnbal1":

                      if (DoCheckRule(HealthCheckerRuleTypes.InvalidValuesToBeMin))
                      {
                        if (!dbReader.IsDBNull(field.Key))
                        {
                          // The balance fields follow the same min/max pattern but log warnings,
                          // with an expected range of -999999999999 to 9999999999999. Zero again
                          // skips both checks.
                          decimal val = dbReader.GetDecimalSafe(field.Key); decimal minVal = (decimal)-999999999999;
                          if (val != 0 && dbReader.FieldValueIsLess(field.Key, minVal))
                          {
                            HealthCheckerFeedback.LogTableWarning("pdealloch", dbReader, string.Format("Field 'pdealloch.{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "pf_pnbal1", val, minVal), "id", "ID", firstRecord);
                            firstRecord = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.InvalidValuesToBeMax))
                      {
                        if (!dbReader.IsDBNull(field.Key))
                        {
                          decimal val = dbReader.GetDecimalSafe(field.Key); decimal maxVal = 9999999999999;
                          if (val != 0 && dbReader.FieldValueIsGreater(field.Key, maxVal))
                          {
                            HealthCheckerFeedback.LogTableWarning("pdealloch", dbReader, string.Format("Field 'pdealloch.{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "pf_pnbal1", val, maxVal), "id", "ID", firstRecord);
                            firstRecord = false;
                          }
                        }
                      }
                      break;
                      
                    case "pf_pnbal2":

                      if (DoCheckRule(HealthCheckerRuleTypes.InvalidValuesToBeMin))
                      {
                        if (!dbReader.IsDBNull(field.Key))
                        {
                          // pf_pnbal2 has the same limits and warning severity as pf_pnbal1.
                          decimal val = dbReader.GetDecimalSafe(field.Key); decimal minVal = (decimal)-999999999999;
                          if (val != 0 && dbReader.FieldValueIsLess(field.Key, minVal))
                          {
                            HealthCheckerFeedback.LogTableWarning("pdealloch", dbReader, string.Format("Field 'pdealloch.{0}' value '{1}' is less than the expected minimum value '{2}' for this field", "pf_pnbal2", val, minVal), "id", "ID", firstRecord);
                            firstRecord = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.InvalidValuesToBeMax))
                      {
                        if (!dbReader.IsDBNull(field.Key))
                        {
                          decimal val = dbReader.GetDecimalSafe(field.Key); decimal maxVal = 9999999999999;
                          if (val != 0 && dbReader.FieldValueIsGreater(field.Key, maxVal))
                          {
                            HealthCheckerFeedback.LogTableWarning("pdealloch", dbReader, string.Format("Field 'pdealloch.{0}' value '{1}' is greater than the expected maximum value '{2}' for this field", "pf_pnbal2", val, maxVal), "id", "ID", firstRecord);
                            firstRecord = false;
                          }
                        }
                      }
                      break;
                  }
                }

              }
            }
            // The scan reader is closed before the duplicate and orphan passes open their own
            // readers.
            dbReader.Close();
            dbReader = null;
          }
          HealthCheckerFeedback.LogEndTime("DHC.Table.pdealloch,Summary,Invalid values");
        }


        if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
        {
          // Start and end times are logged even when the pass is cancelled or id is missing, so
          // the duplicates timing entry is always paired.
          HealthCheckerFeedback.LogStartTime("DHC.Table.pdealloch,Summary,Duplicates");

          // If we cancelled the user, dont check anythign else
          if (!HealthCheckerFeedback.Result.ProcessCancelled)
          {
            if (allFieldNames.Contains("id"))
            {
              HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

              // Returns one row per id value that occurs more than once, so an id held by three
              // rows is reported once, not three times.
              OleDbDataReader dbReader = Database.GetDataReader("SELECT id, count(*) FROM pdealloch GROUP BY id HAVING count(*) > 1", "pdealloch", "");
              if (dbReader != null)
              {
                int numberOfRecords = 0;

                while (dbReader.Read())
                {

                  // numberOfRecords == 0 passes true to the log call for the first duplicate only.
                  // The counter wraps at 100000, so every 100000th row after that passes true
                  // again.
                  HealthCheckerFeedback.LogTableError("pdealloch", dbReader, "Duplicate values '" + dbReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "ID", numberOfRecords == 0);

                  ++numberOfRecords;
                  if (numberOfRecords == 100000) numberOfRecords = 0;

                }
                dbReader.Close();
                dbReader = null;
              }
            }
          }

          HealthCheckerFeedback.LogEndTime("DHC.Table.pdealloch,Summary,Duplicates");
        }

        if (DoCheckRule(HealthCheckerRuleTypes.OrphanChecking))
        {
          // If we cancelled the user, dont check anythign else
          if (!HealthCheckerFeedback.Result.ProcessCancelled)
          {
            //pdealloch v pname.pf_account => pn_account

            if (allFieldNames.Contains("pf_account"))
            {
              // This timing pair is logged only when pf_account exists, whether or not pname has
              // the key column.
              HealthCheckerFeedback.LogStartTime("DHC.Table.pdealloch,pname,Orphans");

              HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

              // pname's columns are read first, so the join is attempted only when the parent key
              // column pn_account exists.
              string[] otherFieldNames = Database.GetAllFieldNames("pname", "pdealloch");

              if (otherFieldNames.Contains("pn_account"))
              {
                // The left join keeps every child row, and a null parent.pn_account means no pname
                // record matched. Blank pf_account values are excluded, so an unset account is not
                // reported as an orphan. FoxPro's == compares the strings exactly rather than as a
                // prefix.
                OleDbDataReader dbReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM pdealloch child LEFT OUTER JOIN pname parent on child.pf_account == parent.pn_account where IsNull(parent.pn_account) and (child.pf_account != \"\") ", "pdealloch", "");
                if (dbReader != null)
                {
                  int numberOfRecords = 0;
                  
                  while (dbReader.Read())
                  {
                    // Each orphaned row is logged as its own error, using the same first-flag and
                    // wrap rule as the duplicate pass.
                    HealthCheckerFeedback.LogTableError("pdealloch", dbReader, "Referential integrity issue. No matching record can be found in 'pname' for foreign key '" + HealthCheckerExtensionMethods.ToKeyDisplayText(dbReader["pf_account"]) + "'", "id", "ID", numberOfRecords == 0);

                    ++numberOfRecords;
                    if (numberOfRecords == 100000) numberOfRecords = 0;
                  }
                  dbReader.Close();
                  dbReader = null;
                }
              }

              HealthCheckerFeedback.LogEndTime("DHC.Table.pdealloch,pname,Orphans");
            }
          }
          HealthCheckerFeedback.LogEndTime("DHC.Table.pdealloch,Orphans");
        }
      }

      HealthCheckerFeedback.LogPhaseEnd();
    }

    #endregion
  }
}
