/*
 * Validates the ztax table of a FoxPro company database, labelled "VAT Rates" in its phase start,
 * as one phase of the health check. Each finding goes to HealthCheckerFeedback as an error or a
 * warning, keyed either by tx_code, tx_ctrytyp and tx_trantyp or by id. The method first reads the
 * column list to decide which checks apply, and most checks are gated by DoCheckRule for their
 * rule type. It then streams every row through one reader, testing decimal readability, very old
 * dates, blank required values, unrecognized code letters and rate ranges. A second stage runs
 * GROUP BY queries to find duplicate composite keys and duplicate ids, with timing entries around
 * each stage.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
  internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
  {
    /// <summary>
    /// Columns that ztax lacks are skipped without any message. If the table itself is absent, only
    /// the phase start and end are logged.
    /// </summary>
    private void ValidateTable_ztax()
    {
      HealthCheckerFeedback.LogPhaseStart("Table ztax", "ztax", "VAT Rates");
      if (this.Database.DoesTableExist("ztax"))
      {
        string[] allFieldNames = this.Database.GetAllFieldNames("ztax", "");
        List<string> decimalFields = new List<string>();
        // Columns listed in decimalFields get a raw read attempt on every row, to catch stored
        // values the provider cannot convert. They are collected only when the SuspectDataNull
        // rule is enabled.
        if (this.DoCheckRule(HealthCheckerRuleTypes.SuspectDataNull) && allFieldNames.Contains("id"))
          decimalFields.Add("id");
        if (this.DoCheckRule(HealthCheckerRuleTypes.SuspectDataNull) && allFieldNames.Contains("tx_rate1"))
          decimalFields.Add("tx_rate1");
        if (this.DoCheckRule(HealthCheckerRuleTypes.SuspectDataNull) && allFieldNames.Contains("tx_rate2"))
          decimalFields.Add("tx_rate2");
        // Each entry pairs a reader ordinal with a column name. The scan query places recno at
        // ordinal 0, ahead of the table's own columns, so a column's ordinal is its index in
        // allFieldNames plus one. For example, a column at index 2 is read at ordinal 3.
        List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
        // The old-date check applies only to these four date columns, and only under the
        // AggressiveAuditing rule.
        if (this.DoCheckRule(HealthCheckerRuleTypes.AggressiveAuditing) && allFieldNames.Contains("datecreated"))
          dateFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
        if (this.DoCheckRule(HealthCheckerRuleTypes.AggressiveAuditing) && allFieldNames.Contains("datemodified"))
          dateFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
        if (this.DoCheckRule(HealthCheckerRuleTypes.AggressiveAuditing) && allFieldNames.Contains("tx_rate1dy"))
          dateFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("tx_rate1dy") + 1, "tx_rate1dy"));
        if (this.DoCheckRule(HealthCheckerRuleTypes.AggressiveAuditing) && allFieldNames.Contains("tx_rate2dy"))
          dateFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("tx_rate2dy") + 1, "tx_rate2dy"));
        // Every recognized column that exists is queued here, whatever rules are enabled. Each
        // case in the switch below applies its own DoCheckRule gate.
        List<KeyValuePair<int, string>> fieldsToCheck = new List<KeyValuePair<int, string>>();
        if (allFieldNames.Contains("id"))
          fieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("id") + 1, "id"));
        if (allFieldNames.Contains("datecreated"))
          fieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
        if (allFieldNames.Contains("datemodified"))
          fieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
        if (allFieldNames.Contains("state"))
          fieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("state") + 1, "state"));
        if (allFieldNames.Contains("tx_ctrytyp"))
          fieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("tx_ctrytyp") + 1, "tx_ctrytyp"));
        if (allFieldNames.Contains("tx_trantyp"))
          fieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("tx_trantyp") + 1, "tx_trantyp"));
        if (allFieldNames.Contains("tx_code"))
          fieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("tx_code") + 1, "tx_code"));
        if (allFieldNames.Contains("tx_desc"))
          fieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("tx_desc") + 1, "tx_desc"));
        if (allFieldNames.Contains("tx_rate1"))
          fieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("tx_rate1") + 1, "tx_rate1"));
        if (allFieldNames.Contains("tx_rate2"))
          fieldsToCheck.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("tx_rate2") + 1, "tx_rate2"));
        // fieldsToCheck is non-empty whenever any of the listed columns exists, so the row scan is
        // skipped only when none of them do.
        if (decimalFields.Count > 0 || dateFields.Count > 0 || fieldsToCheck.Count > 0)
        {
          HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
          HealthCheckerFeedback.LogStartTime("DHC.Table.ztax,Summary,Invalid values");
          // Selecting RecNo() first is what shifts all stored ordinals by one. If the reader comes
          // back null, the scan is skipped, but the end time is still logged.
          OleDbDataReader dataReader = this.Database.GetDataReader("SELECT RecNo() as recno, * FROM ztax", "ztax", "");
          if (dataReader != null)
          {
            // count tallies decimal-field reads, not rows. With all three decimal columns queued,
            // the 100,000th read falls on row 33,334, so that row produces the first batch
            // message.
            int count = 0;
                        // Ok starts true and turns false at the first problem anywhere in the
                        // scan. It is never reset per row, so only the earliest finding logged
                        // with it receives true. It is passed as the last argument of the logging
                        // calls.
                        bool Ok = true;
            int batchCount = 0;
            string fieldValue = string.Empty;
            // Cancellation is tested before each row read, so a cancel takes effect once the
            // current row's checks finish.
            while (!HealthCheckerFeedback.Result.ProcessCancelled && dataReader.Read())
            {
              // Fields whose read raised an InvalidOperationException are recorded here for this
              // row. The switch below then skips them instead of reading them again.
              List<string> invalidFields = new List<string>();
              foreach (string fieldName in decimalFields)
              {
                try
                {
                  // Reading through the indexer makes the provider convert the stored value. That
                  // conversion is where an oversized decimal throws.
                  fieldValue = dataReader[fieldName].ToString();
                }
                catch (InvalidOperationException ex)
                {
                  // This message prefix is matched to give a more specific explanation. Any other
                  // InvalidOperationException text is reported as it stands.
                  if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                    HealthCheckerFeedback.LogTableError("ztax", dataReader, "Cannot read value from 'ztax." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", Ok);
                  else
                    HealthCheckerFeedback.LogTableError("ztax", dataReader, "Cannot read value from 'ztax." + fieldName + "'. Reason: " + ex.Message + ".", "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", Ok);
                  invalidFields.Add(fieldName);
                  Ok = false;
                }
                catch (Exception ex)
                {
                  // Exceptions of other types are logged here, but the field is not added to
                  // invalidFields, so the switch still visits it for this row.
                  HealthCheckerFeedback.LogTableError("ztax", dataReader, "Cannot read value from 'ztax." + fieldName + "'. Reason: " + ex.Message + ".", "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", Ok);
                  Ok = false;
                }
                ++count;
                // The counter resets to 0 after each message, so messages follow at every further
                // 100,000 reads.
                if (count == 100000)
                {
                  ++batchCount;
                  HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCount));
                  count = 0;
                }
              }
              foreach (KeyValuePair<int, string> keyValuePair in dateFields)
              {
                // Null dates are skipped here, because emptiness is judged separately in the
                // switch. For example, 15/06/1700 is below 1753 and logs an error, 15/06/1850 logs
                // a warning, and any year from 1899 onward passes.
                if (!dataReader.IsDBNull(keyValuePair.Key) && dataReader.GetDateTime(keyValuePair.Key).Year < 1899)
                {
                  DateTime dateTime = dataReader.GetDateTime(keyValuePair.Key);
                  if (dateTime.Year < 1753)
                    HealthCheckerFeedback.LogTableError("ztax", dataReader, "Invalid date '" + dateTime.ToString("dd/MM/yyyy") + "' in field '" + keyValuePair.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                  else
                    HealthCheckerFeedback.LogTableWarning("ztax", dataReader, "Suspect date '" + dateTime.ToString("dd/MM/yyyy") + "' in field '" + keyValuePair.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                }
              }
              // For a row whose state text is "2", emptiness findings are logged as warnings
              // rather than errors. Code and range findings are warnings either way. The Contains
              // test stops the indexer from being used when there is no state column.
              bool isDeleted = allFieldNames.Contains("state") && dataReader["state"].ToString() == "2";
              foreach (KeyValuePair<int, string> keyValuePair in fieldsToCheck)
              {
                if (!invalidFields.Contains(keyValuePair.Value))
                {
                  // A continue inside this switch moves on to the next field of the foreach, so
                  // each case ends the work for the current field.
                  switch (keyValuePair.Value)
                  {
                    case "id":
                      // Operator precedence groups this as null OR (zero AND not a pre-migration
                      // check). A null id is always flagged, while an id of 0 is flagged only
                      // outside a pre-migration check.
                      if (this.DoCheckRule(HealthCheckerRuleTypes.Emptiness) && (dataReader.IsDBNull(keyValuePair.Key) || dataReader.GetDecimalSafe(keyValuePair.Key) == new Decimal(0) && !this.IsPreMigrationHealthCheck))
                      {
                        if (isDeleted)
                          HealthCheckerFeedback.LogTableWarning("ztax", dataReader, "Field 'ztax.id' value is empty but should have a value", "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", Ok);
                        else
                          HealthCheckerFeedback.LogTableError("ztax", dataReader, "Field 'ztax.id' value is empty but should have a value", "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", Ok);
                        Ok = false;
                        continue;
                      }
                      continue;
                    case "datecreated":
                      // A date equal to VariantBlankDate counts as empty, the same as a null.
                      if (this.DoCheckRule(HealthCheckerRuleTypes.Emptiness) && (dataReader.IsDBNull(keyValuePair.Key) || dataReader.GetDateTime(keyValuePair.Key) == this.VariantBlankDate))
                      {
                        if (isDeleted)
                          HealthCheckerFeedback.LogTableWarning("ztax", dataReader, "Field 'ztax.datecreated' value is empty but should have a value", "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", Ok);
                        else
                          HealthCheckerFeedback.LogTableError("ztax", dataReader, "Field 'ztax.datecreated' value is empty but should have a value", "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", Ok);
                        Ok = false;
                        continue;
                      }
                      continue;
                    case "datemodified":
                      // Same emptiness rule as datecreated, with VariantBlankDate treated as
                      // blank.
                      if (this.DoCheckRule(HealthCheckerRuleTypes.Emptiness) && (dataReader.IsDBNull(keyValuePair.Key) || dataReader.GetDateTime(keyValuePair.Key) == this.VariantBlankDate))
                      {
                        if (isDeleted)
                          HealthCheckerFeedback.LogTableWarning("ztax", dataReader, "Field 'ztax.datemodified' value is empty but should have a value", "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", Ok);
                        else
                          HealthCheckerFeedback.LogTableError("ztax", dataReader, "Field 'ztax.datemodified' value is empty but should have a value", "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", Ok);
                        Ok = false;
                        continue;
                      }
                      continue;
                    case "state":
                      // A state read as 0 counts as empty, as does a null.
                      if (this.DoCheckRule(HealthCheckerRuleTypes.Emptiness) && (dataReader.IsDBNull(keyValuePair.Key) || dataReader.GetInt16Safe(keyValuePair.Key) == 0))
                      {
                        if (isDeleted)
                          HealthCheckerFeedback.LogTableWarning("ztax", dataReader, "Field 'ztax.state' value is empty but should have a value", "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", Ok);
                        else
                          HealthCheckerFeedback.LogTableError("ztax", dataReader, "Field 'ztax.state' value is empty but should have a value", "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", Ok);
                        Ok = false;
                        continue;
                      }
                      continue;
                    case "tx_ctrytyp":
                      // A null skips the code test but is still caught by the emptiness test
                      // below. A value that GetStringSafe returns as "" fails both tests. With
                      // both rules enabled, such a value yields a warning and then an error, or a
                      // second warning when the row's state is "2".
                      if (this.DoCheckRule(HealthCheckerRuleTypes.UnrecognizedCodes) && !dataReader.IsDBNull(keyValuePair.Key))
                      {
                        string stringSafe = dataReader.GetStringSafe(keyValuePair.Key);
                        // Four letters are accepted. Anything else, including lower-case forms, is
                        // reported through ToKeyDisplayText.
                        if (stringSafe != "H" && stringSafe != "N" && stringSafe != "R" && stringSafe != "U")
                        {
                          HealthCheckerFeedback.LogTableWarning("ztax", dataReader, "Unrecognized code '" + stringSafe.ToKeyDisplayText() + "' in field 'ztax." + keyValuePair.Value + "'. Recognized codes are 'H, N, R, U'", "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", Ok);
                          Ok = false;
                        }
                      }
                      if (this.DoCheckRule(HealthCheckerRuleTypes.Emptiness) && (dataReader.IsDBNull(keyValuePair.Key) || dataReader.GetStringSafe(keyValuePair.Key) == ""))
                      {
                        if (isDeleted)
                          HealthCheckerFeedback.LogTableWarning("ztax", dataReader, "Field 'ztax.tx_ctrytyp' value is empty but should have a value", "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", Ok);
                        else
                          HealthCheckerFeedback.LogTableError("ztax", dataReader, "Field 'ztax.tx_ctrytyp' value is empty but should have a value", "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", Ok);
                        Ok = false;
                        continue;
                      }
                      continue;
                    case "tx_trantyp":
                      if (this.DoCheckRule(HealthCheckerRuleTypes.UnrecognizedCodes) && !dataReader.IsDBNull(keyValuePair.Key))
                      {
                        string stringSafe = dataReader.GetStringSafe(keyValuePair.Key);
                        // Eight letters are accepted. The message lists them alphabetically,
                        // although the test checks J last.
                        if (stringSafe != "F" && stringSafe != "N" && stringSafe != "P" && stringSafe != "R" && stringSafe != "S" && stringSafe != "U" && stringSafe != "V" && stringSafe != "J")
                        {
                          HealthCheckerFeedback.LogTableWarning("ztax", dataReader, "Unrecognized code '" + stringSafe.ToKeyDisplayText() + "' in field 'ztax." + keyValuePair.Value + "'. Recognized codes are 'F, J, N, P, R, S, U, V'", "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", Ok);
                          Ok = false;
                        }
                      }
                      if (this.DoCheckRule(HealthCheckerRuleTypes.Emptiness) && (dataReader.IsDBNull(keyValuePair.Key) || dataReader.GetStringSafe(keyValuePair.Key) == ""))
                      {
                        if (isDeleted)
                          HealthCheckerFeedback.LogTableWarning("ztax", dataReader, "Field 'ztax.tx_trantyp' value is empty but should have a value", "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", Ok);
                        else
                          HealthCheckerFeedback.LogTableError("ztax", dataReader, "Field 'ztax.tx_trantyp' value is empty but should have a value", "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", Ok);
                        Ok = false;
                        continue;
                      }
                      continue;
                    case "tx_code":
                      // tx_code and tx_desc have no list of allowed values; only emptiness is
                      // tested.
                      if (this.DoCheckRule(HealthCheckerRuleTypes.Emptiness) && (dataReader.IsDBNull(keyValuePair.Key) || dataReader.GetStringSafe(keyValuePair.Key) == ""))
                      {
                        if (isDeleted)
                          HealthCheckerFeedback.LogTableWarning("ztax", dataReader, "Field 'ztax.tx_code' value is empty but should have a value", "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", Ok);
                        else
                          HealthCheckerFeedback.LogTableError("ztax", dataReader, "Field 'ztax.tx_code' value is empty but should have a value", "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", Ok);
                        Ok = false;
                        continue;
                      }
                      continue;
                    case "tx_desc":
                      if (this.DoCheckRule(HealthCheckerRuleTypes.Emptiness) && (dataReader.IsDBNull(keyValuePair.Key) || dataReader.GetStringSafe(keyValuePair.Key) == ""))
                      {
                        if (isDeleted)
                          HealthCheckerFeedback.LogTableWarning("ztax", dataReader, "Field 'ztax.tx_desc' value is empty but should have a value", "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", Ok);
                        else
                          HealthCheckerFeedback.LogTableError("ztax", dataReader, "Field 'ztax.tx_desc' value is empty but should have a value", "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", Ok);
                        Ok = false;
                        continue;
                      }
                      continue;
                    case "tx_rate1":
                      // Zero is exempt from both range checks, and the comparisons are delegated
                      // to FieldValueIsLess and FieldValueIsGreater. For example, -10000 would be
                      // reported with the minimum message, 0 and 500 pass, and 100000 would be
                      // reported with the maximum message.
                      if (this.DoCheckRule(HealthCheckerRuleTypes.ArithmeticMinimumLessEqualsThan) && !dataReader.IsDBNull(keyValuePair.Key))
                      {
                        Decimal decimalSafe = dataReader.GetDecimalSafe(keyValuePair.Key);
                        Decimal minValue = new Decimal(-9999);
                        if (decimalSafe != new Decimal(0) && dataReader.FieldValueIsLess(keyValuePair.Key, minValue))
                        {
                          HealthCheckerFeedback.LogTableWarning("ztax", dataReader, string.Format("Field 'ztax.tx_rate1' value '{0}' is less than the expected minimum value '-9999' for this field", decimalSafe), "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", Ok);
                          Ok = false;
                        }
                      }
                      // The maximum check runs separately from the minimum check, so each rule can
                      // be enabled on its own.
                      if (this.DoCheckRule(HealthCheckerRuleTypes.ArithmeticMaximumGreaterEqualsThan) && !dataReader.IsDBNull(keyValuePair.Key))
                      {
                        Decimal decimalSafe = dataReader.GetDecimalSafe(keyValuePair.Key);
                        Decimal maxValue = new Decimal(99999);
                        if (decimalSafe != new Decimal(0) && dataReader.FieldValueIsGreater(keyValuePair.Key, maxValue))
                        {
                          HealthCheckerFeedback.LogTableWarning("ztax", dataReader, string.Format("Field 'ztax.tx_rate1' value '{0}' is greater than the expected maximum value '99999' for this field", decimalSafe), "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", Ok);
                          Ok = false;
                          continue;
                        }
                        continue;
                      }
                      continue;
                    case "tx_rate2":
                      // tx_rate2 uses the same bounds and the same zero exemption as tx_rate1.
                      if (this.DoCheckRule(HealthCheckerRuleTypes.ArithmeticMinimumLessEqualsThan) && !dataReader.IsDBNull(keyValuePair.Key))
                      {
                        Decimal decimalSafe = dataReader.GetDecimalSafe(keyValuePair.Key);
                        Decimal minValue = new Decimal(-9999);
                        if (decimalSafe != new Decimal(0) && dataReader.FieldValueIsLess(keyValuePair.Key, minValue))
                        {
                          HealthCheckerFeedback.LogTableWarning("ztax", dataReader, string.Format("Field 'ztax.tx_rate2' value '{0}' is less than the expected minimum value '-9999' for this field", decimalSafe), "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", Ok);
                          Ok = false;
                        }
                      }
                      if (this.DoCheckRule(HealthCheckerRuleTypes.ArithmeticMaximumGreaterEqualsThan) && !dataReader.IsDBNull(keyValuePair.Key))
                      {
                        Decimal decimalSafe = dataReader.GetDecimalSafe(keyValuePair.Key);
                        Decimal maxValue = new Decimal(99999);
                        if (decimalSafe != new Decimal(0) && dataReader.FieldValueIsGreater(keyValuePair.Key, maxValue))
                        {
                          HealthCheckerFeedback.LogTableWarning("ztax", dataReader, string.Format("Field 'ztax.tx_rate2' value '{0}' is greater than the expected maximum value '99999' for this field", decimalSafe), "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", Ok);
                          Ok = false;
                          continue;
                        }
                        continue;
                      }
                      continue;
                    // Names without a case are ignored. Each name queued above has its own case.
                    default:
                      continue;
                  }
                }
              }
            }
            // The reader is closed whether the loop ended at the last row or through cancellation.
            dataReader.Close();
            dataReader = null;
          }
          HealthCheckerFeedback.LogEndTime("DHC.Table.ztax,Summary,Invalid values");
        }
        // Duplicate detection runs whenever the rule is enabled, even if the row scan had nothing
        // to check.
        if (this.DoCheckRule(HealthCheckerRuleTypes.DuplicateDetection))
        {
          HealthCheckerFeedback.LogStartTime("DHC.Table.ztax,Summary,Duplicates");
          // The composite-key query needs all three columns. If any one is missing, the query is
          // skipped without a message.
          if (!HealthCheckerFeedback.Result.ProcessCancelled && allFieldNames.Contains("tx_code") && allFieldNames.Contains("tx_ctrytyp") && allFieldNames.Contains("tx_trantyp"))
          {
            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
            // Each result row is one key combination that occurs more than once. Three records
            // sharing a key therefore produce one error, not three.
            OleDbDataReader dataReader = this.Database.GetDataReader("SELECT tx_code, tx_ctrytyp, tx_trantyp, count(*) FROM ztax GROUP BY tx_code, tx_ctrytyp, tx_trantyp HAVING count(*) > 1", "ztax", "");
            if (dataReader != null)
            {
              int num = 0;
              // Cancellation is not checked inside this loop; it is tested only before each query.
              while (dataReader.Read())
              {
                // The last argument is true for the first result row and again after every 100,000
                // rows, because num wraps back to 0. For example, rows 1 and 100,001 get true.
                HealthCheckerFeedback.LogTableError("ztax", dataReader, "Duplicate values '" + dataReader.GetExpression("tx_code|tx_ctrytyp|tx_trantyp") + "' found in 'tx_code|tx_ctrytyp|tx_trantyp'. This should be unique.", "tx_code|tx_ctrytyp|tx_trantyp", "Code|Country Type|Transaction Type", num == 0);
                ++num;
                if (num == 100000)
                  num = 0;
              }
              dataReader.Close();
              dataReader = null;
            }
          }
          // Duplicate ids are not checked in a pre-migration health check. This matches the scan,
          // where a zero id is also exempt in that mode.
          if (!HealthCheckerFeedback.Result.ProcessCancelled && !this.IsPreMigrationHealthCheck && allFieldNames.Contains("id"))
          {
            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
            // The grouping is on id alone, so records that share an id but differ in their codes
            // are still reported.
            OleDbDataReader dataReader = this.Database.GetDataReader("SELECT id, count(*) FROM ztax GROUP BY id HAVING count(*) > 1", "ztax", "");
            if (dataReader != null)
            {
              int num = 0;
              while (dataReader.Read())
              {
                // The key is displayed through GetExpression over id, with "Id" as its label.
                HealthCheckerFeedback.LogTableError("ztax", dataReader, "Duplicate values '" + dataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", num == 0);
                ++num;
                if (num == 100000)
                  num = 0;
              }
              dataReader.Close();
              dataReader = null;
            }
          }
          // The end time is logged whether or not either duplicate query ran.
          HealthCheckerFeedback.LogEndTime("DHC.Table.ztax,Summary,Duplicates");
        }
      }
      // The phase end is logged even when ztax does not exist, pairing with the phase start logged
      // at the top.
      HealthCheckerFeedback.LogPhaseEnd();
    }
  }
}
