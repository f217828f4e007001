using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers {
  internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker {

    //clndct.dbf - Stock LcTypes
    void ValidateTable_clndct() {
      const string tableName = "clndct";
      HealthCheckerFeedback.LogPhaseStart("Table " + tableName, tableName, "Stock LC Types");
      if (Database.DoesTableExist(tableName)) {
        //Get table schema
        string[] columnNames = Database.GetAllFieldNames(tableName);
        //Column names whose values must be readable
        var validateEmptyStringColumnNames = new List<string>();
        // The readable-value list holds names only, because it reads by column name. The date and
        // content lists also carry the ordinal, for the typed getters.
        if (DoCheckRule(HealthCheckerRuleTypes.EmptyAlphaNumeric) && columnNames.Contains("id")) validateEmptyStringColumnNames.Add("id");
        if (DoCheckRule(HealthCheckerRuleTypes.EmptyAlphaNumeric) && columnNames.Contains("clc_method")) validateEmptyStringColumnNames.Add("clc_method");
        if (DoCheckRule(HealthCheckerRuleTypes.EmptyAlphaNumeric) && columnNames.Contains("clc_mthval")) validateEmptyStringColumnNames.Add("clc_mthval");
        //Column names where invalid dates may be found
        var validateInvalidDateColumnNames = new List<KeyValuePair<int, string>>();
        if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && columnNames.Contains("datecreated")) validateInvalidDateColumnNames.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("datecreated"), "datecreated"));
        if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && columnNames.Contains("datemodified")) validateInvalidDateColumnNames.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("datemodified"), "datemodified"));
        //Columns for checking not null values
        var checkNotNullValuesColumnNames = new List<KeyValuePair<int, string>>();
        if (columnNames.Contains("id")) checkNotNullValuesColumnNames.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("id"), "id"));
        if (columnNames.Contains("datecreated")) checkNotNullValuesColumnNames.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("datecreated"), "datecreated"));
        if (columnNames.Contains("datemodified")) checkNotNullValuesColumnNames.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("datemodified"), "datemodified"));
        if (columnNames.Contains("state")) checkNotNullValuesColumnNames.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("state"), "state"));
        if (columnNames.Contains("clc_code")) checkNotNullValuesColumnNames.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("clc_code"), "clc_code"));
        if (columnNames.Contains("clc_desc")) checkNotNullValuesColumnNames.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("clc_desc"), "clc_desc"));
        if (columnNames.Contains("clc_method")) checkNotNullValuesColumnNames.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("clc_method"), "clc_method"));
        if (columnNames.Contains("clc_mthval")) checkNotNullValuesColumnNames.Add(new KeyValuePair<int, string>(columnNames.GetArrayIndex("clc_mthval"), "clc_mthval"));
        //Validate contents
        if ((validateEmptyStringColumnNames.Count > 0) || (validateInvalidDateColumnNames.Count > 0) || (checkNotNullValuesColumnNames.Count > 0)) {
          HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
          HealthCheckerFeedback.LogStartTime("DHC.Table.clndct,Summary,Invalid values");
          // The read pulls every column of every row, so on large tables the time goes on this
          // single pass.
          var tbreader = Database.GetDataReader("SELECT * FROM [" + tableName + "]", tableName);
          //Check for invalid values
          if (tbreader != null) {
            var rCounter = 0;
            var firstRecord = true;
            int importNum = 0;
            string fieldContents = string.Empty;
            //Check each row
            while ((!HealthCheckerFeedback.Result.ProcessCancelled) && tbreader.Read()) {
              var ignorefield = new List<string>();
              //Validate readable values
              foreach(string validateEmptyStringColumnName in validateEmptyStringColumnNames) {
                try {
                  fieldContents = tbreader[validateEmptyStringColumnName].ToString();
                } catch (InvalidOperationException ioe) {
                  // A provider decimal overflow gets a plainer message, and the column goes into
                  // ignorefield so the later checks for this row skip it. Other exceptions are
                  // logged but not ignored, so the later checks still run against that column.
                  if (ioe.Message.StartsWith("The provider could not determine the Decimal value")) HealthCheckerFeedback.LogTableError(tableName, tbreader, "Cannot read value from '" + tableName + "." + validateEmptyStringColumnName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", firstRecord);
                  else HealthCheckerFeedback.LogTableError(tableName, tbreader, "Cannot read value from '" + tableName + "." + validateEmptyStringColumnName + "'. Reason: " + ioe.Message + ".", "id", "Unique ID", firstRecord);
                  // Only columns that failed with InvalidOperationException are skipped by the
                  // content checks below, and only for this row, because ignorefield is rebuilt
                  // per row.
                  ignorefield.Add(validateEmptyStringColumnName);
                  firstRecord = false;
                } catch(Exception ex) {
                  HealthCheckerFeedback.LogTableError(tableName, tbreader, "Cannot read value from '" + tableName + "." + validateEmptyStringColumnName + "'. Reason: " + ex.Message + ".", "id", "Unique ID", firstRecord);
                  firstRecord = false;
                }
                rCounter++;
                // The counter advances once per readable-value column checked, not once per row.
                // For example, with 2 such columns a batch message comes every 50000 rows.
                if (rCounter == 100000) {
                  importNum = importNum + 1;
                  HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", importNum));
                  rCounter = 0;
                }
              }
              //Validate invalid dates
              foreach(KeyValuePair<int, string> validateInvalidDateColumnName in validateInvalidDateColumnNames) {
                // Dates from 1899 onward pass untouched. Earlier dates are split at 1753: for
                // example 1750 is an error and 1800 is only a warning.
                if (!tbreader.IsDBNull(validateInvalidDateColumnName.Key) && tbreader.GetDateTime(validateInvalidDateColumnName.Key).Year < 1899) {
                  DateTime fieldDate = tbreader.GetDateTime(validateInvalidDateColumnName.Key);
                  // The first-record flag is passed as true here, unlike the other messages, which
                  // use firstRecord. Changing it would alter how date problems are grouped in the
                  // feedback.
                  if (fieldDate.Year < 1753) HealthCheckerFeedback.LogTableError(tableName, tbreader, "Invalid date '" + fieldDate.ToString("dd/MM/yyyy") + "' in field '" + validateInvalidDateColumnName.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                  else HealthCheckerFeedback.LogTableWarning(tableName, tbreader, "Suspect date '" + fieldDate.ToString("dd/MM/yyyy") + "' in field '" + validateInvalidDateColumnName.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                }
              }
              //Validate fields contents
              //Is in process?
              var isInProcess = (columnNames.Contains("state") && (tbreader["state"].ToString() == "2")); //Still in process of being added to the database
              //Checking fields contents
              foreach (KeyValuePair<int, string> checkNotNullValuesColumnName in checkNotNullValuesColumnNames) {
                if (!ignorefield.Contains(checkNotNullValuesColumnName.Value)) {
                  switch (checkNotNullValuesColumnName.Value) {
                    case "id":
                      //Check for null values. None allowed in this field.
                      if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFields)) {
                        // An id of 0 counts as empty only outside a pre-migration check. A null id
                        // counts as empty in both cases.
                        if (tbreader.IsDBNull(checkNotNullValuesColumnName.Key) || (tbreader.GetInt32Safe(checkNotNullValuesColumnName.Key) == 0 && !IsPreMigrationHealthCheck)) {
                          if (isInProcess) HealthCheckerFeedback.LogTableWarning(tableName, tbreader, "Field 'clndct.id' value is empty but should have a value", "id", "Unique ID", firstRecord);
                          else HealthCheckerFeedback.LogTableError(tableName, tbreader, "Field 'clndct.id' value is empty but should have a value", "id", "Unique ID", firstRecord);
                          firstRecord = false;
                        }
                      }
                      break;
                      case "datecreated":
                      //Check for null values. None allowed in this field.
                      if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFields)) {
                        // A date equal to VariantBlankDate is treated as empty, the same as a
                        // database null.
                        if (tbreader.IsDBNull(checkNotNullValuesColumnName.Key) || (tbreader.GetDateTime(checkNotNullValuesColumnName.Key) == VariantBlankDate)) {
                          if (isInProcess) HealthCheckerFeedback.LogTableWarning(tableName, tbreader, "Field 'clndct.datecreated' value is empty but should have a value", "id", "Unique ID", firstRecord);
                          else HealthCheckerFeedback.LogTableError(tableName, tbreader, "Field 'clndct.datecreated' value is empty but should have a value", "id", "Unique ID", firstRecord);
                          firstRecord = false;
                        }
                      }
                      break;
                      case "datemodified":
                      //Check for null values. None allowed in this field.
                      if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFields)) {
                        if (tbreader.IsDBNull(checkNotNullValuesColumnName.Key) || (tbreader.GetDateTime(checkNotNullValuesColumnName.Key) == VariantBlankDate)) {
                          if (isInProcess) HealthCheckerFeedback.LogTableWarning(tableName, tbreader, "Field 'clndct.datemodified' value is empty but should have a value", "id", "Unique ID", firstRecord);
                          else HealthCheckerFeedback.LogTableError(tableName, tbreader, "Field 'clndct.datemodified' value is empty but should have a value", "id", "Unique ID", firstRecord);
                          firstRecord = false;
                        }
                      }
                      break;
                    case "state":
                      //Check for null values. None allowed in this field.
                      if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFields)) {
                        // A state of 0 counts as empty, the same as null.
                        if (tbreader.IsDBNull(checkNotNullValuesColumnName.Key) || (tbreader.GetInt16Safe(checkNotNullValuesColumnName.Key) == 0)) {
                          if (isInProcess) HealthCheckerFeedback.LogTableWarning(tableName, tbreader, "Field 'clndct.state' value is empty but should have a value", "id", "Unique ID", firstRecord);
                          else HealthCheckerFeedback.LogTableError(tableName, tbreader, "Field 'clndct.state' value is empty but should have a value", "id", "Unique ID", firstRecord);
                          firstRecord = false;
                        }
                      }
                      break;
                      case "clc_code":
                      //Check for null values. None allowed in this field.
                      if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFields)) {
                        if (tbreader.IsDBNull(checkNotNullValuesColumnName.Key) || (tbreader.GetStringSafe(checkNotNullValuesColumnName.Key) == "")) {
                          if (isInProcess) HealthCheckerFeedback.LogTableWarning(tableName, tbreader, "Field 'clndct.clc_code' value is empty but should have a value", "id", "Unique ID", firstRecord);
                          else HealthCheckerFeedback.LogTableError(tableName, tbreader, "Field 'clndct.clc_code' value is empty but should have a value", "id", "Unique ID", firstRecord);
                          firstRecord = false;
                        }
                      }
                      break;
                    case "clc_desc":
                      //Check for null values. None allowed in this field.
                      if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFields)) {
                        if (tbreader.IsDBNull(checkNotNullValuesColumnName.Key) || (tbreader.GetStringSafe(checkNotNullValuesColumnName.Key) == "")) {
                          if (isInProcess) HealthCheckerFeedback.LogTableWarning(tableName, tbreader, "Field 'clndct.clc_desc' value is empty but should have a value", "id", "Unique ID", firstRecord);
                          else HealthCheckerFeedback.LogTableError(tableName, tbreader, "Field 'clndct.clc_desc' value is empty but should have a value", "id", "Unique ID", firstRecord);
                          firstRecord = false;
                        }
                      }
                      break;
                    case "clc_method":
                      //Check for invalid value.
                      if (DoCheckRule(HealthCheckerRuleTypes.NumericValue)) {
                        if (!tbreader.IsDBNull(checkNotNullValuesColumnName.Key)) {
                          decimal fieldDecimal = tbreader.GetDecimalSafe(checkNotNullValuesColumnName.Key);
                          // Only 1, 2 and 3 are recognized codes. An unrecognized code is a
                          // warning, not an error, and the range checks below still run on it.
                          if ((fieldDecimal != 1) && (fieldDecimal != 2) && (fieldDecimal != 3)) {
                            HealthCheckerFeedback.LogTableWarning(tableName, tbreader, "Unrecognized code '" + fieldDecimal.ToKeyDisplayText() + "' in field 'clndct." + checkNotNullValuesColumnName.Value + "'. Recognized codes are '1, 2, 3'", "id", "Unique ID", firstRecord);
                            firstRecord = false;
                          }
                        }
                      }
                      //Check for invalid value.
                      if (DoCheckRule(HealthCheckerRuleTypes.DecimalNumberWithValueRangeValidation)) {
                        if (!tbreader.IsDBNull(checkNotNullValuesColumnName.Key)) {
                          decimal fieldDecimal = tbreader.GetDecimalSafe(checkNotNullValuesColumnName.Key);
                          decimal minValueAllowed = (decimal)-9;
                          // Zero is exempt from the range check. The comparison is done on the
                          // reader's field through FieldValueIsLess rather than on fieldDecimal.
                          if ((fieldDecimal != 0) && tbreader.FieldValueIsLess<decimal>(checkNotNullValuesColumnName.Key, minValueAllowed)) {
                            HealthCheckerFeedback.LogTableError(tableName, tbreader, "Field 'clndct.clc_method' value '" + fieldDecimal + "' is less than the allowed minimum value '-9' that should be stored in the database field", "id", "Unique ID", firstRecord);
                            firstRecord = false;
                          }
                        }
                      }
                      //Check for invalid value.
                      if (DoCheckRule(HealthCheckerRuleTypes.DecimalNumberOverflow)) {
                        if (!tbreader.IsDBNull(checkNotNullValuesColumnName.Key)) {
                          decimal fieldDecimal = tbreader.GetDecimalSafe(checkNotNullValuesColumnName.Key);
                          decimal maxValueAllowed = (decimal)99;
                          if ((fieldDecimal != 0) && tbreader.FieldValueIsGreater<decimal>(checkNotNullValuesColumnName.Key, maxValueAllowed)) {
                            HealthCheckerFeedback.LogTableError(tableName, tbreader, "Field 'clndct.clc_method' value '" + fieldDecimal + "' is greater than the allowed maximum value '99' that should be stored in the database field", "id", "Unique ID", firstRecord);
                            firstRecord = false;
                          }
                        }
                      }
                      break;
                    case "clc_mthval":
                      //Check for invalid value.
                      if (DoCheckRule(HealthCheckerRuleTypes.DecimalNumberWithValueRangeValidation)) {
                        if (!tbreader.IsDBNull(checkNotNullValuesColumnName.Key)) {
                          decimal fieldDecimal = tbreader.GetDecimalSafe(checkNotNullValuesColumnName.Key);
                          // The clc_mthval bounds are not symmetric: the minimum is -99999999999
                          // and the maximum is 999999999999. Breaches here are warnings, whereas
                          // clc_method breaches are errors.
                          decimal minValueAllowed = (decimal)-99999999999;
                          if ((fieldDecimal != 0) && tbreader.FieldValueIsLess<decimal>(checkNotNullValuesColumnName.Key, minValueAllowed)) {
                            HealthCheckerFeedback.LogTableWarning(tableName, tbreader, "Field 'clndct.clc_mthval' value '" + fieldDecimal + "' is less than the expected minimum value '-99999999999' for this field", "id", "Unique ID", firstRecord);
                            firstRecord = false;
              	          }
                        }
                      }
                      //Check for invalid value.
                      if (DoCheckRule(HealthCheckerRuleTypes.DecimalNumberOverflow)) {
                        if (!tbreader.IsDBNull(checkNotNullValuesColumnName.Key)) {
                          decimal fieldDecimal = tbreader.GetDecimalSafe(checkNotNullValuesColumnName.Key);
                          decimal maxValueAllowed = (decimal)999999999999;
                          if ((fieldDecimal != 0) && tbreader.FieldValueIsGreater<decimal>(checkNotNullValuesColumnName.Key, maxValueAllowed)) {
                            HealthCheckerFeedback.LogTableWarning(tableName, tbreader, "Field 'clndct.clc_mthval' value '" + fieldDecimal + "' is greater than the expected maximum value '999999999999' for this field", "id", "Unique ID", firstRecord);
                            firstRecord = false;
              	          }
                        }
                      }
                      break;
                  }
                }
              }
            }
            tbreader.Close();
            tbreader = null;
          }
          HealthCheckerFeedback.LogEndTime("DHC.Table.clndct,Summary,Invalid values");
        }
        //Check duplicates
        if (DoCheckRule(HealthCheckerRuleTypes.DuplicateValues)) {
          HealthCheckerFeedback.LogStartTime("DHC.Table.clndct,Summary,Duplicates");
          // Duplicates are not checked during a pre-migration check, which matches that mode's
          // allowance of zero ids above. This check only runs if the table has an id column.
          if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && columnNames.Contains("id")) {
            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
            //Get records
            var tbreader = Database.GetDataReader("SELECT [id], count(*) FROM [clndct] GROUP BY [id] HAVING count(*) > 1", tableName);
            if (tbreader != null) {
              var rcounter = 0;
              while (tbreader.Read()) {
                // Only the first reported row passes true. The counter resets at 100000, so a
                // fresh first-record flag is sent every 100000 rows.
                HealthCheckerFeedback.LogTableError(tableName, tbreader, "Duplicate values '" + tbreader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", (rcounter == 0));
                rcounter++;
                if (rcounter == 100000) rcounter = 0;
              }
              tbreader.Close();
              tbreader = null;
            }
          }
          HealthCheckerFeedback.LogEndTime("DHC.Table.clndct,Summary,Duplicates");
        }
        //Check orphans
        if (DoCheckRule(HealthCheckerRuleTypes.OrphanedRecords)) {
          if (!HealthCheckerFeedback.Result.ProcessCancelled) {
            if (columnNames.Contains("clc_grpcde")) {
              HealthCheckerFeedback.LogStartTime("DHC.Table.clndct,clndcg,Orphans");
              HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
              // The schema of clndcg is read so the join is attempted only when the clg_code
              // column exists there.
              var childColumnNames = Database.GetAllFieldNames("clndcg", tableName);
              if (childColumnNames.Contains("clg_code")) {
                //Get records
                var tbreader = Database.GetDataReader("SELECT child.* FROM [" + tableName + "] child LEFT OUTER JOIN [clndcg] parent on child." + "[clc_grpcde]" + " = parent." + "[clg_code] where parent." + "[clg_code]" + " is null and (child." + "[clc_grpcde]" + " <> '') ", tableName);
                if (tbreader != null) {
                  var rcounter = 0;
                  while (tbreader.Read()) {
                    HealthCheckerFeedback.LogTableError(tableName, tbreader, "Referential integrity issue. No matching record can be found in 'clndcg' for foreign key '" + tbreader["clc_grpcde"].ToKeyDisplayText() + "'", "id", "Unique ID", (rcounter == 0));
                    rcounter++;
                    if (rcounter == 100000) rcounter = 0;
                  }
                  tbreader.Close();
                  tbreader = null;
                }
              }
              HealthCheckerFeedback.LogEndTime("DHC.Table.clndct,clndcg,Orphans");
            }
          }
          // This end-time label has no matching start, whereas the per-table start and end pair
          // above uses a different label. It is also reached when the run is cancelled or
          // clc_grpcde is absent.
          HealthCheckerFeedback.LogEndTime("DHC.Table.clndct,Orphans");
        }
      }
      // This closes the phase opened above and always runs, even when the table does not exist.
      HealthCheckerFeedback.LogPhaseEnd();
    }
  }
}
