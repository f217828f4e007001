/*
 * Checks the chval table of a SQL Server company database, which the phase log labels Historical
 * Stock, and reports problem rows through HealthCheckerFeedback. ValidateTable_chval reads the
 * table's column names once and builds three lists of columns to test, depending on which rules
 * DoCheckRule enables. It then streams every row with SELECT * and tests readability, very old
 * dates, empty required values and numeric ranges. After that pass it can run a duplicate-id query
 * and up to three left-join queries that find rows with no parent in cstwh, cware or cname. Each
 * stage is bracketed by LogStartTime and LogEndTime, and the whole method by LogPhaseStart and
 * LogPhaseEnd.
 */
namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
  using System;
  using System.Collections.Generic;
  using System.Data;
  using System.Data.SqlClient;
  using System.Linq;
  using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
  using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
  using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

  internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
  {
    /// <summary>
    /// Runs the enabled checks in a fixed order: invalid values, then duplicates, then orphans.
    /// Result.ProcessCancelled is polled before every row in the value pass. The later stages poll
    /// it only before their query starts, so a query that is already running reads all of its rows.
    /// </summary>
    private void ValidateTable_chval()
    {
      // The phase is opened before the existence test, so every run records a phase for chval even
      // when the table is absent.
      HealthCheckerFeedback.LogPhaseStart("Table chval", "chval", "Historical Stock");
      // When the table is absent no check runs and control goes straight to LogPhaseEnd, and
      // nothing is logged about the missing table.
      if (Database.DoesTableExist("chval"))
      {
        // Column names are fetched once and reused for every Contains test below. A column the
        // table lacks therefore drops out of every list, rather than causing a read error during
        // the scan.
        var tableFields = Database.GetAllFieldNames("chval", "");
        // Columns read as text only to prove that their stored value can be fetched at all. The
        // list is filled only when the UnsignedValueCheck rule is on.
        List<string> unsignedFields = new List<string>();
        if (DoCheckRule(HealthCheckerRuleTypes.UnsignedValueCheck) && tableFields.Contains("id")) unsignedFields.Add("id");
        if (DoCheckRule(HealthCheckerRuleTypes.UnsignedValueCheck) && tableFields.Contains("cj_quan")) unsignedFields.Add("cj_quan");
        if (DoCheckRule(HealthCheckerRuleTypes.UnsignedValueCheck) && tableFields.Contains("cj_costval")) unsignedFields.Add("cj_costval");
        if (DoCheckRule(HealthCheckerRuleTypes.UnsignedValueCheck) && tableFields.Contains("cj_lc")) unsignedFields.Add("cj_lc");
        if (DoCheckRule(HealthCheckerRuleTypes.UnsignedValueCheck) && tableFields.Contains("cj_sellval")) unsignedFields.Add("cj_sellval");
        if (DoCheckRule(HealthCheckerRuleTypes.UnsignedValueCheck) && tableFields.Contains("cj_wipval")) unsignedFields.Add("cj_wipval");
        if (DoCheckRule(HealthCheckerRuleTypes.UnsignedValueCheck) && tableFields.Contains("cj_wipqty")) unsignedFields.Add("cj_wipqty");
        if (DoCheckRule(HealthCheckerRuleTypes.UnsignedValueCheck) && tableFields.Contains("cj_cost")) unsignedFields.Add("cj_cost");
        if (DoCheckRule(HealthCheckerRuleTypes.UnsignedValueCheck) && tableFields.Contains("cj_sell")) unsignedFields.Add("cj_sell");
        // Pairs of reader ordinal and column name. The ordinal is the column's position in
        // tableFields and is used directly on the SELECT * reader, so it is correct only while
        // GetAllFieldNames returns columns in table order.
        List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
        if (DoCheckRule(HealthCheckerRuleTypes.DateTimeValueCheck) && tableFields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated"), "datecreated"));
        if (DoCheckRule(HealthCheckerRuleTypes.DateTimeValueCheck) && tableFields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified"), "datemodified"));
        if (DoCheckRule(HealthCheckerRuleTypes.DateTimeValueCheck) && tableFields.Contains("cj_date")) dateFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("cj_date"), "cj_date"));
        // Columns for the empty-value and numeric range checks. Unlike the two lists above,
        // membership here does not depend on any rule. Each switch case below calls DoCheckRule
        // for its own rule on every row.
        List<KeyValuePair<int, string>> signedFields = new List<KeyValuePair<int, string>>();
        if (tableFields.Contains("id")) signedFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("id"), "id"));
        if (tableFields.Contains("datecreated")) signedFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated"), "datecreated"));
        if (tableFields.Contains("datemodified")) signedFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified"), "datemodified"));
        if (tableFields.Contains("state")) signedFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("state"), "state"));
        if (tableFields.Contains("cj_quan")) signedFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("cj_quan"), "cj_quan"));
        if (tableFields.Contains("cj_costval")) signedFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("cj_costval"), "cj_costval"));
        if (tableFields.Contains("cj_lc")) signedFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("cj_lc"), "cj_lc"));
        if (tableFields.Contains("cj_sellval")) signedFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("cj_sellval"), "cj_sellval"));
        if (tableFields.Contains("cj_wipval")) signedFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("cj_wipval"), "cj_wipval"));
        if (tableFields.Contains("cj_wipqty")) signedFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("cj_wipqty"), "cj_wipqty"));
        if (tableFields.Contains("cj_cost")) signedFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("cj_cost"), "cj_cost"));
        if (tableFields.Contains("cj_sell")) signedFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("cj_sell"), "cj_sell"));

        // The full table scan runs only when at least one list holds a column; with all three
        // lists empty it is skipped.
        if ((unsignedFields.Count > 0 || dateFields.Count > 0 || signedFields.Count > 0))
        {
          HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

          // The timing key names the table, section and check. LogEndTime below must receive the
          // same key to close this timing.
          HealthCheckerFeedback.LogStartTime("DHC.Table.chval,Summary,Invalid values");
          // A null reader is tolerated: the pass then logs nothing, but the end time is still
          // recorded.
          SqlDataReader recordSet = (SqlDataReader)Database.GetDataReader("SELECT * FROM [chval]", "chval", "");
          if (recordSet != null)
          {
            // promptCounter counts field reads in the readability loop, not rows, and
            // deferredPrompts numbers the batch messages. deferred starts true, so the first issue
            // from the readability or signed checks is passed true and every later one false.
            int promptCounter = 0;
            bool deferred = true;
            int deferredPrompts = 0;
            string fieldString = string.Empty;
            // Cancellation is tested before each Read, so a cancelled run stops at a row boundary
            // and still reaches the Close below.
            while (!HealthCheckerFeedback.Result.ProcessCancelled && recordSet.Read())
            {
              // Recreated for every row, so a column that failed to read in one row is still
              // checked normally in the next.
              List<string> getValueFailed = new List<string>();
              foreach (string checkRecord in unsignedFields)
              {
                try
                {
                  // Reading and converting the value is the test itself: any exception here means
                  // the stored value could not be fetched from the reader.
                  fieldString = recordSet[checkRecord].ToString();
                }
                catch (InvalidOperationException exInvalidOperation)
                {
                  // A message starting with this text gets a plainer explanation that points to a
                  // value too large for the field. Any other InvalidOperationException message is
                  // reported word for word.
                  if (exInvalidOperation.Message.StartsWith("The provider could not determine the Decimal value"))
                  {
                    HealthCheckerFeedback.LogTableError("chval", recordSet, "Cannot read value from 'chval." + checkRecord + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "ID", deferred);
                  }
                  else
                  {
                    HealthCheckerFeedback.LogTableError("chval", recordSet, "Cannot read value from 'chval." + checkRecord + "'. Reason: " + exInvalidOperation.Message + ".", "id", "ID", deferred);
                  }
                  // Recording the column makes the signed checks below skip it for this row,
                  // instead of reading the same value again with a typed getter.
                  getValueFailed.Add(checkRecord);
                  deferred = false;
                }
                catch (Exception ex)
                {
                  // Other exceptions are logged with their message, but the column is not added to
                  // getValueFailed, so the signed checks still read it for this row.
                  HealthCheckerFeedback.LogTableError("chval", recordSet, "Cannot read value from 'chval." + checkRecord + "'. Reason: " + ex.Message + ".", "id", "ID", deferred);
                  deferred = false;
                }

                // Reset the counters if the limit has been reached to stop the memory filling up
                promptCounter += 1;
                // The limit counts field reads. Example: with all 9 readability columns present,
                // rows 1 to 11111 make 99999 reads, so batch 1 is announced on the first read of
                // row 11112.
                if (promptCounter == 100000)
                {
                  deferredPrompts += 1;
                  // Batch numbers grow through the whole scan and are never reset.
                  HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", deferredPrompts));
                  promptCounter = 0;
                }
              }

              // Stop Pegasus showing erroneous dates 
              foreach (var checkRecord in dateFields)
              {
                // NULL dates are skipped, because GetDateTime cannot return a value for them.
                if (!recordSet.IsDBNull(checkRecord.Key))
                {
                  // Stop Pegasus showing erroneous dates
                  if (recordSet.GetDateTime(checkRecord.Key).Year < 1899)
                  {
                    // A date before 1899 is reported, and its severity depends on the year. Before
                    // 1753, the earliest value the SQL Server datetime type accepts, it is an
                    // error; otherwise it is a warning. Example: 15/06/1800 gives a warning,
                    // 01/01/1700 an error and 01/01/1900 nothing. These calls always pass true and
                    // never clear deferred.
                    DateTime dateValue = recordSet.GetDateTime(checkRecord.Key);
                    if (dateValue.Year < 1753)
                      HealthCheckerFeedback.LogTableError("chval", recordSet, "Invalid date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + checkRecord.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                    else
                      HealthCheckerFeedback.LogTableWarning("chval", recordSet, "Suspect date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + checkRecord.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                  }
                }
              }
              // A row whose state column reads as the text 2 has its empty-value problems logged
              // as warnings instead of errors. Without a state column the flag is false and errors
              // are used.
              bool allowEmptyRequiredFieldValues = tableFields.Contains("state") && recordSet["state"].ToString() == "2";
              foreach (KeyValuePair<int, string> checkRecord in signedFields)
              {
                // Skips a column that already failed to read in this row, so the typed getters
                // below do not hit the same bad value.
                if (!getValueFailed.Contains(checkRecord.Value))
                {
                  // The switch is keyed on the column name, so a column added to signedFields
                  // without a matching case here gets no check.
                  switch (checkRecord.Value)
                  {
                    case "id":
                      if (DoCheckRule(HealthCheckerRuleTypes.EmptyValueAllowedOnlySemiDashedValuesCheck))
                      {
                        // Operator precedence makes this NULL or (zero and not pre-migration). A
                        // NULL id is flagged in every run, while an id of 0 is flagged only
                        // outside a pre-migration check.
                        if (recordSet.IsDBNull(checkRecord.Key) || recordSet.GetInt32Safe(checkRecord.Key) == 0 && !IsPreMigrationHealthCheck)
                        {
                          if (allowEmptyRequiredFieldValues)
                            HealthCheckerFeedback.LogTableWarning("chval", recordSet, "Field 'chval.id' value is empty but should have a value", "id", "ID", deferred);
                          else
                            HealthCheckerFeedback.LogTableError("chval", recordSet, "Field 'chval.id' value is empty but should have a value", "id", "ID", deferred);
                          // Once cleared, deferred stays false for every later issue in this scan,
                          // in any row.
                          deferred = false;
                        }
                      }
                      break;
                    case "datecreated":
                      if (DoCheckRule(HealthCheckerRuleTypes.EmptyValueAllowedOnlySemiDashedValuesCheck))
                      {
                        // A date counts as empty when it is NULL or equal to VariantBlankDate,
                        // which is defined elsewhere in the class. Any other date, however old,
                        // passes here and is left to the date loop above.
                        if (recordSet.IsDBNull(checkRecord.Key) || recordSet.GetDateTime(checkRecord.Key) == VariantBlankDate)
                        {
                          if (allowEmptyRequiredFieldValues)
                            HealthCheckerFeedback.LogTableWarning("chval", recordSet, "Field 'chval.datecreated' value is empty but should have a value", "id", "ID", deferred);
                          else
                            HealthCheckerFeedback.LogTableError("chval", recordSet, "Field 'chval.datecreated' value is empty but should have a value", "id", "ID", deferred);
                          deferred = false;
                        }
                      }
                      break;
                    case "datemodified":
                      if (DoCheckRule(HealthCheckerRuleTypes.EmptyValueAllowedOnlySemiDashedValuesCheck))
                      {
                        if (recordSet.IsDBNull(checkRecord.Key) || recordSet.GetDateTime(checkRecord.Key) == VariantBlankDate)
                        {
                          if (allowEmptyRequiredFieldValues)
                            HealthCheckerFeedback.LogTableWarning("chval", recordSet, "Field 'chval.datemodified' value is empty but should have a value", "id", "ID", deferred);
                          else
                            HealthCheckerFeedback.LogTableError("chval", recordSet, "Field 'chval.datemodified' value is empty but should have a value", "id", "ID", deferred);
                          deferred = false;
                        }
                      }
                      break;
                    case "state":
                      if (DoCheckRule(HealthCheckerRuleTypes.EmptyValueAllowedOnlySemiDashedValuesCheck))
                      {
                        // state is read as a 16-bit integer, and 0 or NULL counts as empty. This
                        // test is separate from allowEmptyRequiredFieldValues, which compares the
                        // text form of state with 2.
                        if (recordSet.IsDBNull(checkRecord.Key) || recordSet.GetInt16Safe(checkRecord.Key) == 0)
                        {
                          if (allowEmptyRequiredFieldValues)
                            HealthCheckerFeedback.LogTableWarning("chval", recordSet, "Field 'chval.state' value is empty but should have a value", "id", "ID", deferred);
                          else
                            HealthCheckerFeedback.LogTableError("chval", recordSet, "Field 'chval.state' value is empty but should have a value", "id", "ID", deferred);
                          deferred = false;
                        }
                      }
                      break;
                    case "cj_quan":
                      if (DoCheckRule(HealthCheckerRuleTypes.NumericMinimumValuesAllowedCheck))
                      {
                        if (!recordSet.IsDBNull(checkRecord.Key))
                        {
                          // A zero value is exempt from both bounds. The comparison goes through
                          // FieldValueIsLess on the reader ordinal, and fieldValue only feeds the
                          // message. Example: -100000000000 is below -99999999999 and is logged as
                          // an error.
                          decimal fieldValue = recordSet.GetDecimalSafe(checkRecord.Key);
                          decimal minimumValue = -99999999999;
                          if (fieldValue != 0 && recordSet.FieldValueIsLess(checkRecord.Key, minimumValue))
                          {
                            HealthCheckerFeedback.LogTableError("chval", recordSet, string.Format("Field 'chval.cj_quan' value '{0}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", fieldValue), "id", "ID", deferred);
                            deferred = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.NumericMaximumValuesAllowedCheck))
                      {
                        if (!recordSet.IsDBNull(checkRecord.Key))
                        {
                          decimal fieldValue = recordSet.GetDecimalSafe(checkRecord.Key);
                          // The bounds are not symmetric: positives up to 999999999999 pass, while
                          // negatives stop at -99999999999. Example: 500000000000 passes the
                          // maximum check, and -500000000000 fails the minimum check.
                          decimal maximumValue = 999999999999;
                          if (fieldValue != 0 && recordSet.FieldValueIsGreater(checkRecord.Key, maximumValue))
                          {
                            HealthCheckerFeedback.LogTableError("chval", recordSet, string.Format("Field 'chval.cj_quan' value '{0}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", fieldValue), "id", "ID", deferred);
                            deferred = false;
                          }
                        }
                      }
                      break;
                    case "cj_costval":
                      if (DoCheckRule(HealthCheckerRuleTypes.NumericMinimumValuesAllowedCheck))
                      {
                        if (!recordSet.IsDBNull(checkRecord.Key))
                        {
                          decimal fieldValue = recordSet.GetDecimalSafe(checkRecord.Key);
                          // These literals are too large for int, so they are typed as long and
                          // then converted implicitly to decimal. Both fit in long, because
                          // 999999999999999999 is below long.MaxValue.
                          decimal minimumValue = -99999999999999999;
                          if (fieldValue != 0 && recordSet.FieldValueIsLess(checkRecord.Key, minimumValue))
                          {
                            HealthCheckerFeedback.LogTableError("chval", recordSet, string.Format("Field 'chval.cj_costval' value '{0}' is less than the allowed minimum value '-99999999999999999' that should be stored in the database field", fieldValue), "id", "ID", deferred);
                            deferred = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.NumericMaximumValuesAllowedCheck))
                      {
                        if (!recordSet.IsDBNull(checkRecord.Key))
                        {
                          decimal fieldValue = recordSet.GetDecimalSafe(checkRecord.Key);
                          decimal maximumValue = 999999999999999999;
                          if (fieldValue != 0 && recordSet.FieldValueIsGreater(checkRecord.Key, maximumValue))
                          {
                            HealthCheckerFeedback.LogTableError("chval", recordSet, string.Format("Field 'chval.cj_costval' value '{0}' is greater than the allowed maximum value '999999999999999999' that should be stored in the database field", fieldValue), "id", "ID", deferred);
                            deferred = false;
                          }
                        }
                      }
                      break;
                    case "cj_lc":
                      if (DoCheckRule(HealthCheckerRuleTypes.NumericMinimumValuesAllowedCheck))
                      {
                        if (!recordSet.IsDBNull(checkRecord.Key))
                        {
                          decimal fieldValue = recordSet.GetDecimalSafe(checkRecord.Key);
                          decimal minimumValue = -99999999999;
                          if (fieldValue != 0 && recordSet.FieldValueIsLess(checkRecord.Key, minimumValue))
                          {
                            // An out-of-range cj_lc is logged as a warning with 'expected'
                            // wording. cj_wipval does the same, while the other numeric columns
                            // log errors.
                            HealthCheckerFeedback.LogTableWarning("chval", recordSet, string.Format("Field 'chval.cj_lc' value '{0}' is less than the expected minimum value '-99999999999' for this field", fieldValue), "id", "ID", deferred);
                            deferred = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.NumericMaximumValuesAllowedCheck))
                      {
                        if (!recordSet.IsDBNull(checkRecord.Key))
                        {
                          decimal fieldValue = recordSet.GetDecimalSafe(checkRecord.Key);
                          decimal maximumValue = 999999999999;
                          if (fieldValue != 0 && recordSet.FieldValueIsGreater(checkRecord.Key, maximumValue))
                          {
                            HealthCheckerFeedback.LogTableWarning("chval", recordSet, string.Format("Field 'chval.cj_lc' value '{0}' is greater than the expected maximum value '999999999999' for this field", fieldValue), "id", "ID", deferred);
                            deferred = false;
                          }
                        }
                      }
                      break;
                    case "cj_sellval":
                      if (DoCheckRule(HealthCheckerRuleTypes.NumericMinimumValuesAllowedCheck))
                      {
                        if (!recordSet.IsDBNull(checkRecord.Key))
                        {
                          decimal fieldValue = recordSet.GetDecimalSafe(checkRecord.Key);
                          decimal minimumValue = -99999999999999999;
                          if (fieldValue != 0 && recordSet.FieldValueIsLess(checkRecord.Key, minimumValue))
                          {
                            HealthCheckerFeedback.LogTableError("chval", recordSet, string.Format("Field 'chval.cj_sellval' value '{0}' is less than the allowed minimum value '-99999999999999999' that should be stored in the database field", fieldValue), "id", "ID", deferred);
                            deferred = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.NumericMaximumValuesAllowedCheck))
                      {
                        if (!recordSet.IsDBNull(checkRecord.Key))
                        {
                          decimal fieldValue = recordSet.GetDecimalSafe(checkRecord.Key);
                          decimal maximumValue = 999999999999999999;
                          if (fieldValue != 0 && recordSet.FieldValueIsGreater(checkRecord.Key, maximumValue))
                          {
                            HealthCheckerFeedback.LogTableError("chval", recordSet, string.Format("Field 'chval.cj_sellval' value '{0}' is greater than the allowed maximum value '999999999999999999' that should be stored in the database field", fieldValue), "id", "ID", deferred);
                            deferred = false;
                          }
                        }
                      }
                      break;
                    case "cj_wipval":
                      if (DoCheckRule(HealthCheckerRuleTypes.NumericMinimumValuesAllowedCheck))
                      {
                        if (!recordSet.IsDBNull(checkRecord.Key))
                        {
                          decimal fieldValue = recordSet.GetDecimalSafe(checkRecord.Key);
                          decimal minimumValue = -99999999999;
                          if (fieldValue != 0 && recordSet.FieldValueIsLess(checkRecord.Key, minimumValue))
                          {
                            HealthCheckerFeedback.LogTableWarning("chval", recordSet, string.Format("Field 'chval.cj_wipval' value '{0}' is less than the expected minimum value '-99999999999' for this field", fieldValue), "id", "ID", deferred);
                            deferred = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.NumericMaximumValuesAllowedCheck))
                      {
                        if (!recordSet.IsDBNull(checkRecord.Key))
                        {
                          decimal fieldValue = recordSet.GetDecimalSafe(checkRecord.Key);
                          decimal maximumValue = 999999999999;
                          if (fieldValue != 0 && recordSet.FieldValueIsGreater(checkRecord.Key, maximumValue))
                          {
                            HealthCheckerFeedback.LogTableWarning("chval", recordSet, string.Format("Field 'chval.cj_wipval' value '{0}' is greater than the expected maximum value '999999999999' for this field", fieldValue), "id", "ID", deferred);
                            deferred = false;
                          }
                        }
                      }
                      break;
                    case "cj_wipqty":
                      if (DoCheckRule(HealthCheckerRuleTypes.NumericMinimumValuesAllowedCheck))
                      {
                        if (!recordSet.IsDBNull(checkRecord.Key))
                        {
                          decimal fieldValue = recordSet.GetDecimalSafe(checkRecord.Key);
                          decimal minimumValue = -99999999999;
                          if (fieldValue != 0 && recordSet.FieldValueIsLess(checkRecord.Key, minimumValue))
                          {
                            HealthCheckerFeedback.LogTableError("chval", recordSet, string.Format("Field 'chval.cj_wipqty' value '{0}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", fieldValue), "id", "ID", deferred);
                            deferred = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.NumericMaximumValuesAllowedCheck))
                      {
                        if (!recordSet.IsDBNull(checkRecord.Key))
                        {
                          decimal fieldValue = recordSet.GetDecimalSafe(checkRecord.Key);
                          decimal maximumValue = 999999999999;
                          if (fieldValue != 0 && recordSet.FieldValueIsGreater(checkRecord.Key, maximumValue))
                          {
                            HealthCheckerFeedback.LogTableError("chval", recordSet, string.Format("Field 'chval.cj_wipqty' value '{0}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", fieldValue), "id", "ID", deferred);
                            deferred = false;
                          }
                        }
                      }
                      break;
                    case "cj_cost":
                      if (DoCheckRule(HealthCheckerRuleTypes.NumericMinimumValuesAllowedCheck))
                      {
                        if (!recordSet.IsDBNull(checkRecord.Key))
                        {
                          decimal fieldValue = recordSet.GetDecimalSafe(checkRecord.Key);
                          // cj_cost and cj_sell have the narrowest range in this table, from
                          // -99999999 to 999999999; for example, 1000000000 fails the maximum
                          // check.
                          decimal minimumValue = -99999999;
                          if (fieldValue != 0 && recordSet.FieldValueIsLess(checkRecord.Key, minimumValue))
                          {
                            HealthCheckerFeedback.LogTableError("chval", recordSet, string.Format("Field 'chval.cj_cost' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", fieldValue), "id", "ID", deferred);
                            deferred = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.NumericMaximumValuesAllowedCheck))
                      {
                        if (!recordSet.IsDBNull(checkRecord.Key))
                        {
                          decimal fieldValue = recordSet.GetDecimalSafe(checkRecord.Key);
                          decimal maximumValue = 999999999;
                          if (fieldValue != 0 && recordSet.FieldValueIsGreater(checkRecord.Key, maximumValue))
                          {
                            HealthCheckerFeedback.LogTableError("chval", recordSet, string.Format("Field 'chval.cj_cost' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", fieldValue), "id", "ID", deferred);
                            deferred = false;
                          }
                        }
                      }
                      break;
                    case "cj_sell":
                      if (DoCheckRule(HealthCheckerRuleTypes.NumericMinimumValuesAllowedCheck))
                      {
                        if (!recordSet.IsDBNull(checkRecord.Key))
                        {
                          decimal fieldValue = recordSet.GetDecimalSafe(checkRecord.Key);
                          decimal minimumValue = -99999999;
                          if (fieldValue != 0 && recordSet.FieldValueIsLess(checkRecord.Key, minimumValue))
                          {
                            HealthCheckerFeedback.LogTableError("chval", recordSet, string.Format("Field 'chval.cj_sell' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", fieldValue), "id", "ID", deferred);
                            deferred = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.NumericMaximumValuesAllowedCheck))
                      {
                        if (!recordSet.IsDBNull(checkRecord.Key))
                        {
                          decimal fieldValue = recordSet.GetDecimalSafe(checkRecord.Key);
                          decimal maximumValue = 999999999;
                          if (fieldValue != 0 && recordSet.FieldValueIsGreater(checkRecord.Key, maximumValue))
                          {
                            HealthCheckerFeedback.LogTableError("chval", recordSet, string.Format("Field 'chval.cj_sell' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", fieldValue), "id", "ID", deferred);
                            deferred = false;
                          }
                        }
                      }
                      break;
                  }
                }
              }
            }

            // Closing releases this reader before any later stage opens its own reader with a new
            // query.
            recordSet.Close();
            recordSet = null;
          }

          HealthCheckerFeedback.LogEndTime("DHC.Table.chval,Summary,Invalid values");
        }

        // Duplicates are found in SQL by grouping on id, so each repeated id yields one row and
        // one error, however many copies it has.
        if (DoCheckRule(HealthCheckerRuleTypes.RecordDuplicationCheck))
        {
          HealthCheckerFeedback.LogStartTime("DHC.Table.chval,Summary,Duplicates");
          // Skipped in a pre-migration run and when the table has no id column. The start and end
          // times are logged either way.
          if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && tableFields.Contains("id"))
          {
            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
            // Each row of this reader holds only id and an unnamed count, and that reader is what
            // the logging call receives.
            SqlDataReader recordSet = (SqlDataReader)Database.GetDataReader("SELECT [id], count(*) FROM [chval] GROUP BY [id] HAVING count(*) > 1", "chval", "");
            if (recordSet != null)
            {
              int promptCounter = 0;
              while (recordSet.Read())
              {
                // The last argument is true for the first row and again each time the counter
                // wraps to 0. Example: rows 1, 100001 and 200001 pass true, and all others pass
                // false.
                HealthCheckerFeedback.LogTableError("chval", recordSet, "Duplicate values '" + recordSet.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "ID", promptCounter == 0);
                promptCounter += 1;
                if (promptCounter == 100000) promptCounter = 0;
              }

              recordSet.Close();
              recordSet = null;
            }
          }
          HealthCheckerFeedback.LogEndTime("DHC.Table.chval,Summary,Duplicates");
        }

        if (DoCheckRule(HealthCheckerRuleTypes.ReferentialIntegrityCheck))
        {
          // Runs only when the child has both key columns. The parent columns are checked below,
          // and if either is missing no query runs and nothing is logged.
          if (!HealthCheckerFeedback.Result.ProcessCancelled && tableFields.Contains("cj_loc") && tableFields.Contains("cj_ref"))
          {
            HealthCheckerFeedback.LogStartTime("DHC.Table.chval,cstwh,Orphans");
            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
            // The parent's column list is read before querying, so the join is attempted only when
            // both join columns exist on cstwh.
            string[] parentFields = Database.GetAllFieldNames("cstwh", "chval");
            if (parentFields.Contains("cs_whar") && parentFields.Contains("cs_ref"))
            {
              // The left join keeps every child row and leaves parent columns NULL where no parent
              // matched, and the where clause keeps those rows. Rows with either key blank are
              // left out, so they are not reported as orphans.
              SqlDataReader recordSet = (SqlDataReader)Database.GetDataReader("SELECT child.* FROM [chval] child LEFT OUTER JOIN [cstwh] parent on child.[cj_loc] = parent.[cs_whar] and child.[cj_ref] = parent.[cs_ref] where parent.[cs_whar] is null and (child.[cj_loc] <> '' and child.[cj_ref] <> '') ", "chval", "");
              if (recordSet != null)
              {
                int promptCounter = 0;
                while (recordSet.Read())
                {
                  // The composite key is shown as location|reference, each part formatted by
                  // ToKeyDisplayText.
                  HealthCheckerFeedback.LogTableError("chval", recordSet, "Referential integrity issue. No matching record can be found in 'cstwh' for foreign key '" + recordSet["cj_loc"].ToKeyDisplayText() + "|" + recordSet["cj_ref"].ToKeyDisplayText() + "'", "id", "ID", promptCounter == 0);

                  promptCounter += 1;
                  if (promptCounter == 100000) promptCounter = 0;
                }

                recordSet.Close();
                recordSet = null;
              }
            }

            HealthCheckerFeedback.LogEndTime("DHC.Table.chval,cstwh,Orphans");
          }

          // Runs independently of the cstwh check above, so a row lacking both parents is reported
          // once for each parent that has no match.
          if (!HealthCheckerFeedback.Result.ProcessCancelled && tableFields.Contains("cj_loc"))
          {
            HealthCheckerFeedback.LogStartTime("DHC.Table.chval,cware,Orphans");
            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
            // Only cw_code is needed on the parent, because this join uses the single location
            // column.
            string[] parentFields = Database.GetAllFieldNames("cware", "chval");
            if (parentFields.Contains("cw_code"))
            {
              // Same left-join pattern, keyed on cj_loc alone; rows with a blank location are left
              // out.
              SqlDataReader recordSet = (SqlDataReader)Database.GetDataReader("SELECT child.* FROM [chval] child LEFT OUTER JOIN [cware] parent on child.[cj_loc] = parent.[cw_code] where parent.[cw_code] is null and (child.[cj_loc] <> '') ", "chval", "");
              if (recordSet != null)
              {
                int promptCounter = 0;
                while (recordSet.Read())
                {
                  HealthCheckerFeedback.LogTableError("chval", recordSet, "Referential integrity issue. No matching record can be found in 'cware' for foreign key '" + recordSet["cj_loc"].ToKeyDisplayText() + "'", "id", "ID", promptCounter == 0);

                  promptCounter += 1;
                  if (promptCounter == 100000) promptCounter = 0;
                }

                recordSet.Close();
                recordSet = null;
              }
            }

            HealthCheckerFeedback.LogEndTime("DHC.Table.chval,cware,Orphans");
          }

          // Checks the reference alone against cname, independently of the two location-based
          // checks.
          if (!HealthCheckerFeedback.Result.ProcessCancelled && tableFields.Contains("cj_ref"))
          {
            HealthCheckerFeedback.LogStartTime("DHC.Table.chval,cname,Orphans");
            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
            string[] parentFields = Database.GetAllFieldNames("cname", "chval");
            if (parentFields.Contains("cn_ref"))
            {
              // Same left-join pattern, keyed on cj_ref against cn_ref; rows with a blank
              // reference are left out.
              SqlDataReader recordSet = (SqlDataReader)Database.GetDataReader("SELECT child.* FROM [chval] child LEFT OUTER JOIN [cname] parent on child.[cj_ref] = parent.[cn_ref] where parent.[cn_ref] is null and (child.[cj_ref] <> '') ", "chval", "");
              if (recordSet != null)
              {
                int promptCounter = 0;
                while (recordSet.Read())
                {
                  HealthCheckerFeedback.LogTableError("chval", recordSet, "Referential integrity issue. No matching record can be found in 'cname' for foreign key '" + recordSet["cj_ref"].ToKeyDisplayText() + "'", "id", "ID", promptCounter == 0);

                  promptCounter += 1;
                  if (promptCounter == 100000) promptCounter = 0;
                }

                recordSet.Close();
                recordSet = null;
              }
            }

            HealthCheckerFeedback.LogEndTime("DHC.Table.chval,cname,Orphans");
          }
          // Recorded whenever the referential integrity rule is enabled, even when cancellation or
          // missing columns skipped all three checks.
          HealthCheckerFeedback.LogEndTime("DHC.Table.chval,Orphans");
        }
      }

      // Reached on every path, whether or not the table exists, closing the phase opened at the
      // top.
      HealthCheckerFeedback.LogPhaseEnd();
    }
  }
}
