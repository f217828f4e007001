/*
 * Checks the stock parameters table cparm for bad data as one table step of the SQL Server company
 * database health check, and reports each issue through HealthCheckerFeedback. The single method
 * first works out which of its known columns exist and which rules are enabled. It then reads
 * every row once to test for unreadable decimals, very old dates, empty required values,
 * out-of-range numbers and unrecognized codes. After that it runs a grouped query for duplicate
 * ids and a left outer join for cp_takepr values that have no ctakepr row. Cancellation is checked
 * between rows of the main pass and before the duplicate and orphan queries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
  internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
  {
    #region Check table methods

    /// <summary>
    /// Runs the cparm checks in three stages: a per-row pass over the whole table, a duplicate-id
    /// query and an orphan query. Each stage is gated by DoCheckRule, so a disabled rule skips its
    /// work entirely.
    /// </summary>
    private void ValidateTable_cparm()
    {
      // Pairs with LogPhaseEnd at the bottom, which runs whether or not the table exists, so every
      // phase that is opened is also closed.
      HealthCheckerFeedback.LogPhaseStart("Table cparm", "cparm", "Stock Parameters");
      // A missing table is not reported here. Only the phase start and end are logged.
      if (Database.DoesTableExist("cparm"))
      {
        // Every check below first confirms its column is in this list, so a column absent from the
        // schema is skipped rather than causing a read error.
        var aFields = Database.GetAllFieldNames("cparm", "");
        var aDecimalFields = new List<string>();
        // These columns are read as text before any typed read, so a value the provider cannot
        // turn into a Decimal is caught for that field alone and the pass does not abort.
        if (DoCheckRule(HealthCheckerRuleTypes.RuleDecimalFieldHasANon2DecimalPlaceNumericValue) && aFields.Contains("id")) aDecimalFields.Add("id");
        if (DoCheckRule(HealthCheckerRuleTypes.RuleDecimalFieldHasANon2DecimalPlaceNumericValue) && aFields.Contains("cp_keeptrc")) aDecimalFields.Add("cp_keeptrc");
        if (DoCheckRule(HealthCheckerRuleTypes.RuleDecimalFieldHasANon2DecimalPlaceNumericValue) && aFields.Contains("cp_bmjccst")) aDecimalFields.Add("cp_bmjccst");
        if (DoCheckRule(HealthCheckerRuleTypes.RuleDecimalFieldHasANon2DecimalPlaceNumericValue) && aFields.Contains("cp_asgnrct")) aDecimalFields.Add("cp_asgnrct");
        // Each entry pairs the column's position in aFields with its name. The position is later
        // used directly as a reader ordinal.
        var aDateFields = new List<KeyValuePair<Int32, String>>();
        if (DoCheckRule(HealthCheckerRuleTypes.RuleDateFieldsShouldNotHaveADateBefore1900) && aFields.Contains("datecreated")) aDateFields.Add(new KeyValuePair<Int32, String>(aFields.GetArrayIndex("datecreated"), "datecreated"));
        if (DoCheckRule(HealthCheckerRuleTypes.RuleDateFieldsShouldNotHaveADateBefore1900) && aFields.Contains("datemodified")) aDateFields.Add(new KeyValuePair<Int32, String>(aFields.GetArrayIndex("datemodified"), "datemodified"));

        // Although named for empty values, this list also drives the range and code checks in the
        // switch below. A column only gets those checks if it is added here.
        var aEmptyFields = new List<KeyValuePair<Int32, String>>();
        if (aFields.Contains("id")) aEmptyFields.Add(new KeyValuePair<Int32, String>(aFields.GetArrayIndex("id"), "id"));
        if (aFields.Contains("datecreated")) aEmptyFields.Add(new KeyValuePair<Int32, String>(aFields.GetArrayIndex("datecreated"), "datecreated"));
        if (aFields.Contains("datemodified")) aEmptyFields.Add(new KeyValuePair<Int32, String>(aFields.GetArrayIndex("datemodified"), "datemodified"));
        if (aFields.Contains("state")) aEmptyFields.Add(new KeyValuePair<Int32, String>(aFields.GetArrayIndex("state"), "state"));
        if (aFields.Contains("cp_grnref")) aEmptyFields.Add(new KeyValuePair<Int32, String>(aFields.GetArrayIndex("cp_grnref"), "cp_grnref"));
        if (aFields.Contains("cp_rtvref")) aEmptyFields.Add(new KeyValuePair<Int32, String>(aFields.GetArrayIndex("cp_rtvref"), "cp_rtvref"));
        if (aFields.Contains("cp_keeptrc")) aEmptyFields.Add(new KeyValuePair<Int32, String>(aFields.GetArrayIndex("cp_keeptrc"), "cp_keeptrc"));
        if (aFields.Contains("cp_bomlev")) aEmptyFields.Add(new KeyValuePair<Int32, String>(aFields.GetArrayIndex("cp_bomlev"), "cp_bomlev"));
        if (aFields.Contains("cp_bmisal")) aEmptyFields.Add(new KeyValuePair<Int32, String>(aFields.GetArrayIndex("cp_bmisal"), "cp_bmisal"));
        if (aFields.Contains("cp_bmjccst")) aEmptyFields.Add(new KeyValuePair<Int32, String>(aFields.GetArrayIndex("cp_bmjccst"), "cp_bmjccst"));
        if (aFields.Contains("cp_asgnrct")) aEmptyFields.Add(new KeyValuePair<Int32, String>(aFields.GetArrayIndex("cp_asgnrct"), "cp_asgnrct"));

        // If no column qualifies for any per-row check, the full-table read is skipped.
        if (aDecimalFields.Count > 0 || aDateFields.Count > 0 || aEmptyFields.Count > 0)
        {
          HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
          HealthCheckerFeedback.LogStartTime("DHC.Table.cparm,Summary,Invalid values");
          // SELECT * is what makes the aFields positions stored above valid reader ordinals. The
          // reader's column order must match the order GetAllFieldNames returns.
          var aDataReader = Database.GetDataReader("SELECT * FROM [cparm]", "cparm", "");
          // A null reader skips all row checks, but the end time below is still logged.
          if (aDataReader != null)
          {
            var aRecordCount = 0;
            // Passed as the last argument of most log calls. It stays true only until the first
            // issue of this pass is logged, then remains false for every later row. The date
            // checks pass a literal true instead.
            var aFinalFeedback = true;
            var aBatch = 0;
            var aFieldValueAsString = String.Empty;
            // A cancellation is noticed only before the next row is read. The reader is still
            // closed afterwards.
            while (!HealthCheckerFeedback.Result.ProcessCancelled && aDataReader.Read())
            {
              // Collects the fields that failed to convert in this row, so the switch below can
              // skip typed reads on them.
              var aInvalidFields = new List<string>();
              foreach (var aFieldName in aDecimalFields)
              {
                try
                {
                  // The string itself is not used. The indexer read is what triggers any
                  // conversion failure.
                  aFieldValueAsString = aDataReader[aFieldName].ToString();
                }
                catch (InvalidOperationException ex)
                {
                  // The provider's message prefix is the only thing that separates a value too
                  // large for a Decimal from other invalid-operation failures.
                  if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                    HealthCheckerFeedback.LogTableError("cparm", aDataReader, "Cannot read value from 'cparm." + aFieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", aFinalFeedback);
                  else
                    HealthCheckerFeedback.LogTableError("cparm", aDataReader, "Cannot read value from 'cparm." + aFieldName + "'. Reason: " + ex.Message + ".", "id", "Id", aFinalFeedback);
                  // Only this exception type marks the field as unreadable. The rule checks for it
                  // are then skipped for this row.
                  aInvalidFields.Add(aFieldName);
                  aFinalFeedback = false;
                }
                catch (Exception ex)
                {
                  // Other exceptions are logged but the field is not added to aInvalidFields, so
                  // the later typed checks on it still run.
                  HealthCheckerFeedback.LogTableError("cparm", aDataReader, "Cannot read value from 'cparm." + aFieldName + "'. Reason: " + ex.Message + ".", "id", "Id", aFinalFeedback);
                  aFinalFeedback = false;
                }
                // The counter advances once per decimal field read, not once per row. With all
                // four decimal columns present, a batch message appears every 25000 rows.
                aRecordCount++;
                if (aRecordCount == 100000)
                {
                  aBatch++;
                  HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", aBatch));
                  aRecordCount = 0;
                }
              }
              foreach (var aKeyValuePair in aDateFields)
              {
                // Null dates are not reported here. Emptiness is judged separately in the switch
                // below.
                if (!aDataReader.IsDBNull(aKeyValuePair.Key))
                {
                  var aDate = aDataReader.GetDateTime(aKeyValuePair.Key);
                  // Years below 1753 are errors, and years 1753 to 1898 are warnings. For example,
                  // 1600 gives an error, 1850 a warning, and 1899 or later nothing.
                  if (aDate.Year < 1899)
                  {
                    if (aDate.Year < 1753)
                      HealthCheckerFeedback.LogTableError("cparm", aDataReader, "Invalid date '" + aDate.ToString("dd/MM/yyyy") + "' in field '" + aKeyValuePair.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                    else
                      HealthCheckerFeedback.LogTableWarning("cparm", aDataReader, "Suspect date '" + aDate.ToString("dd/MM/yyyy") + "' in field '" + aKeyValuePair.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                  }
                }
              }
              // The state column's text must equal "2" exactly. If the column is absent, every row
              // counts as inactive, so empty-field issues are logged as errors.
              var isActiveRecord = aFields.Contains("state") && aDataReader["state"].ToString() == "2";
              foreach (var aKeyValuePair in aEmptyFields)
              {
                // Skips fields whose value could not be converted in this row, so a typed read
                // does not throw again.
                if (aInvalidFields.Contains(aKeyValuePair.Value)) continue;
                switch (aKeyValuePair.Value)
                {
                  case "id":
                    if (DoCheckRule(HealthCheckerRuleTypes.ColumnCannotBeEmpty))
                    {
                      // In a pre-migration check an id of 0 is accepted and only a null id is
                      // flagged. Otherwise both null and 0 count as empty.
                      if (aDataReader.IsDBNull(aKeyValuePair.Key) || (aDataReader.GetInt32Safe(aKeyValuePair.Key) == 0 && !IsPreMigrationHealthCheck))
                      {
                        // The same empty value is a warning on a row whose state is 2 and an error
                        // on any other row. This holds for each empty-field case below.
                        if (isActiveRecord)
                          HealthCheckerFeedback.LogTableWarning("cparm", aDataReader, "Field 'cparm.id' value is empty but should have a value", "id", "Id", aFinalFeedback);
                        else
                          HealthCheckerFeedback.LogTableError("cparm", aDataReader, "Field 'cparm.id' value is empty but should have a value", "id", "Id", aFinalFeedback);
                        aFinalFeedback = false;
                      }
                    }
                    break;
                  case "datecreated":
                    if (DoCheckRule(HealthCheckerRuleTypes.ColumnCannotBeEmpty))
                    {
                      // A date equal to VariantBlankDate counts as empty, in the same way as a
                      // null.
                      if (aDataReader.IsDBNull(aKeyValuePair.Key) || aDataReader.GetDateTime(aKeyValuePair.Key) == VariantBlankDate)
                      {
                        if (isActiveRecord)
                          HealthCheckerFeedback.LogTableWarning("cparm", aDataReader, "Field 'cparm.datecreated' value is empty but should have a value", "id", "Id", aFinalFeedback);
                        else
                          HealthCheckerFeedback.LogTableError("cparm", aDataReader, "Field 'cparm.datecreated' value is empty but should have a value", "id", "Id", aFinalFeedback);
                        aFinalFeedback = false;
                      }
                    }
                    break;
                  case "datemodified":
                    if (DoCheckRule(HealthCheckerRuleTypes.ColumnCannotBeEmpty))
                    {
                      if (aDataReader.IsDBNull(aKeyValuePair.Key) || aDataReader.GetDateTime(aKeyValuePair.Key) == VariantBlankDate)
                      {
                        if (isActiveRecord)
                          HealthCheckerFeedback.LogTableWarning("cparm", aDataReader, "Field 'cparm.datemodified' value is empty but should have a value", "id", "Id", aFinalFeedback);
                        else
                          HealthCheckerFeedback.LogTableError("cparm", aDataReader, "Field 'cparm.datemodified' value is empty but should have a value", "id", "Id", aFinalFeedback);
                        aFinalFeedback = false;
                      }
                    }
                    break;
                  case "state":
                    if (DoCheckRule(HealthCheckerRuleTypes.ColumnCannotBeEmpty))
                    {
                      // A state of 0 counts as empty, in the same way as a null.
                      if (aDataReader.IsDBNull(aKeyValuePair.Key) || aDataReader.GetInt16Safe(aKeyValuePair.Key) == 0)
                      {
                        if (isActiveRecord)
                          HealthCheckerFeedback.LogTableWarning("cparm", aDataReader, "Field 'cparm.state' value is empty but should have a value", "id", "Id", aFinalFeedback);
                        else
                          HealthCheckerFeedback.LogTableError("cparm", aDataReader, "Field 'cparm.state' value is empty but should have a value", "id", "Id", aFinalFeedback);
                        aFinalFeedback = false;
                      }
                    }
                    break;
                  case "cp_grnref":
                    if (DoCheckRule(HealthCheckerRuleTypes.ColumnCannotBeEmpty))
                    {
                      // An empty string from GetStringSafe counts as empty, in the same way as a
                      // null.
                      if (aDataReader.IsDBNull(aKeyValuePair.Key) || aDataReader.GetStringSafe(aKeyValuePair.Key) == "")
                      {
                        if (isActiveRecord)
                          HealthCheckerFeedback.LogTableWarning("cparm", aDataReader, "Field 'cparm.cp_grnref' value is empty but should have a value", "id", "Id", aFinalFeedback);
                        else
                          HealthCheckerFeedback.LogTableError("cparm", aDataReader, "Field 'cparm.cp_grnref' value is empty but should have a value", "id", "Id", aFinalFeedback);
                        aFinalFeedback = false;
                      }
                    }
                    break;
                  case "cp_rtvref":
                    if (DoCheckRule(HealthCheckerRuleTypes.ColumnCannotBeEmpty))
                    {
                      if (aDataReader.IsDBNull(aKeyValuePair.Key) || aDataReader.GetStringSafe(aKeyValuePair.Key) == "")
                      {
                        if (isActiveRecord)
                          HealthCheckerFeedback.LogTableWarning("cparm", aDataReader, "Field 'cparm.cp_rtvref' value is empty but should have a value", "id", "Id", aFinalFeedback);
                        else
                          HealthCheckerFeedback.LogTableError("cparm", aDataReader, "Field 'cparm.cp_rtvref' value is empty but should have a value", "id", "Id", aFinalFeedback);
                        aFinalFeedback = false;
                      }
                    }
                    break;
                  case "cp_keeptrc":
                    // Allowed range is -99 to 999, and 0 and null are exempt from both bounds. For
                    // example, -100 and 1000 are errors, while -99, 0 and 999 pass.
                    if (DoCheckRule(HealthCheckerRuleTypes.FieldValueMinValue))
                    {
                      if (!aDataReader.IsDBNull(aKeyValuePair.Key))
                      {
                        var aValue = aDataReader.GetDecimalSafe(aKeyValuePair.Key);
                        var aMinValue = new Decimal(-99);
                        // The value shown in the message comes from GetDecimalSafe, but the
                        // comparison itself is made by FieldValueIsLess against the reader column.
                        if (aValue != Decimal.Zero && aDataReader.FieldValueIsLess(aKeyValuePair.Key, aMinValue))
                        {
                          HealthCheckerFeedback.LogTableError("cparm", aDataReader, String.Format("Field 'cparm.cp_keeptrc' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", aValue), "id", "Id", aFinalFeedback);
                          aFinalFeedback = false;
                        }
                      }
                    }
                    if (DoCheckRule(HealthCheckerRuleTypes.FieldValueMaxValue))
                    {
                      if (!aDataReader.IsDBNull(aKeyValuePair.Key))
                      {
                        var aValue = aDataReader.GetDecimalSafe(aKeyValuePair.Key);
                        var aMaxValue = new Decimal(999);
                        if (aValue != Decimal.Zero && aDataReader.FieldValueIsGreater(aKeyValuePair.Key, aMaxValue))
                        {
                          HealthCheckerFeedback.LogTableError("cparm", aDataReader, String.Format("Field 'cparm.cp_keeptrc' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", aValue), "id", "Id", aFinalFeedback);
                          aFinalFeedback = false;
                        }
                      }
                    }
                    break;
                  case "cp_bomlev":
                    // Non-null values must be exactly "B", "H" or "T", compared case-sensitively.
                    // Anything else, including an empty string, is a warning rather than an error.
                    if (DoCheckRule(HealthCheckerRuleTypes.FieldShouldUseOnlyRecognizedCodes))
                    {
                      if (!aDataReader.IsDBNull(aKeyValuePair.Key))
                      {
                        var aValue = aDataReader.GetStringSafe(aKeyValuePair.Key);
                        if (aValue != "B" && aValue != "H" && aValue != "T")
                        {
                          HealthCheckerFeedback.LogTableWarning("cparm", aDataReader, "Unrecognized code '" + aValue.ToKeyDisplayText() + "' in field 'cparm." + aKeyValuePair.Value + "'. Recognized codes are 'B, H, T'", "id", "Id", aFinalFeedback);
                          aFinalFeedback = false;
                        }
                      }
                    }
                    break;
                  case "cp_bmisal":
                    // Non-null values must be exactly "A", "I" or "O", compared case-sensitively.
                    // Anything else, including an empty string, gives a warning.
                    if (DoCheckRule(HealthCheckerRuleTypes.FieldShouldUseOnlyRecognizedCodes))
                    {
                      if (!aDataReader.IsDBNull(aKeyValuePair.Key))
                      {
                        var aValue = aDataReader.GetStringSafe(aKeyValuePair.Key);
                        if (aValue != "A" && aValue != "I" && aValue != "O")
                        {
                          HealthCheckerFeedback.LogTableWarning("cparm", aDataReader, "Unrecognized code '" + aValue.ToKeyDisplayText() + "' in field 'cparm." + aKeyValuePair.Value + "'. Recognized codes are 'A, I, O'", "id", "Id", aFinalFeedback);
                          aFinalFeedback = false;
                        }
                      }
                    }
                    break;
                  case "cp_bmjccst":
                    if (DoCheckRule(HealthCheckerRuleTypes.FieldShouldUseOnlyRecognizedCodes))
                    {
                      if (!aDataReader.IsDBNull(aKeyValuePair.Key))
                      {
                        var aValue = aDataReader.GetDecimalSafe(aKeyValuePair.Key);
                        // The code check and the range checks below are independent. For example,
                        // 5 gives only an unrecognized-code warning, 12 gives the warning plus a
                        // maximum error, and 0 gives only the warning because 0 is exempt from the
                        // range checks.
                        if (aValue != 1m && aValue != 2m && aValue != 3m)
                        {
                          // The cast to Object makes the decimal use the Object-typed
                          // ToKeyDisplayText extension for display.
                          HealthCheckerFeedback.LogTableWarning("cparm", aDataReader, "Unrecognized code '" + ((Object)aValue).ToKeyDisplayText() + "' in field 'cparm." + aKeyValuePair.Value + "'. Recognized codes are '1, 2, 3'", "id", "Id", aFinalFeedback);
                          aFinalFeedback = false;
                        }
                      }
                    }
                    // With a minimum of 0 and zero exempt, this check reports only negative
                    // values.
                    if (DoCheckRule(HealthCheckerRuleTypes.FieldValueMinValue))
                    {
                      if (!aDataReader.IsDBNull(aKeyValuePair.Key))
                      {
                        var aValue = aDataReader.GetDecimalSafe(aKeyValuePair.Key);
                        var aMinValue = 0m;
                        if (aValue != Decimal.Zero && aDataReader.FieldValueIsLess(aKeyValuePair.Key, aMinValue))
                        {
                          HealthCheckerFeedback.LogTableError("cparm", aDataReader, String.Format("Field 'cparm.cp_bmjccst' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", aValue), "id", "Id", aFinalFeedback);
                          aFinalFeedback = false;
                        }
                      }
                    }
                    if (DoCheckRule(HealthCheckerRuleTypes.FieldValueMaxValue))
                    {
                      if (!aDataReader.IsDBNull(aKeyValuePair.Key))
                      {
                        var aValue = aDataReader.GetDecimalSafe(aKeyValuePair.Key);
                        var aMaxValue = new Decimal(9);
                        if (aValue != Decimal.Zero && aDataReader.FieldValueIsGreater(aKeyValuePair.Key, aMaxValue))
                        {
                          HealthCheckerFeedback.LogTableError("cparm", aDataReader, String.Format("Field 'cparm.cp_bmjccst' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", aValue), "id", "Id", aFinalFeedback);
                          aFinalFeedback = false;
                        }
                      }
                    }
                    break;
                  case "cp_asgnrct":
                    if (DoCheckRule(HealthCheckerRuleTypes.FieldShouldUseOnlyRecognizedCodes))
                    {
                      if (!aDataReader.IsDBNull(aKeyValuePair.Key))
                      {
                        var aValue = aDataReader.GetDecimalSafe(aKeyValuePair.Key);
                        // Same rules as cp_bmjccst: codes 1, 2 and 3 are recognized, and the range
                        // checks below allow 0 to 9, with zero exempt.
                        if (aValue != 1m && aValue != 2m && aValue != 3m)
                        {
                          HealthCheckerFeedback.LogTableWarning("cparm", aDataReader, "Unrecognized code '" + ((Object)aValue).ToKeyDisplayText() + "' in field 'cparm." + aKeyValuePair.Value + "'. Recognized codes are '1, 2, 3'", "id", "Id", aFinalFeedback);
                          aFinalFeedback = false;
                        }
                      }
                    }
                    if (DoCheckRule(HealthCheckerRuleTypes.FieldValueMinValue))
                    {
                      if (!aDataReader.IsDBNull(aKeyValuePair.Key))
                      {
                        var aValue = aDataReader.GetDecimalSafe(aKeyValuePair.Key);
                        var aMinValue = 0m;
                        if (aValue != Decimal.Zero && aDataReader.FieldValueIsLess(aKeyValuePair.Key, aMinValue))
                        {
                          HealthCheckerFeedback.LogTableError("cparm", aDataReader, String.Format("Field 'cparm.cp_asgnrct' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", aValue), "id", "Id", aFinalFeedback);
                          aFinalFeedback = false;
                        }
                      }
                    }
                    if (DoCheckRule(HealthCheckerRuleTypes.FieldValueMaxValue))
                    {
                      if (!aDataReader.IsDBNull(aKeyValuePair.Key))
                      {
                        var aValue = aDataReader.GetDecimalSafe(aKeyValuePair.Key);
                        var aMaxValue = new Decimal(9);
                        if (aValue != Decimal.Zero && aDataReader.FieldValueIsGreater(aKeyValuePair.Key, aMaxValue))
                        {
                          HealthCheckerFeedback.LogTableError("cparm", aDataReader, String.Format("Field 'cparm.cp_asgnrct' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", aValue), "id", "Id", aFinalFeedback);
                          aFinalFeedback = false;
                        }
                      }
                    }
                    break;
                }
              }
            }
            // The main reader is closed before the duplicate and orphan queries open their own
            // readers.
            aDataReader.Close();
            aDataReader = null;
          }
          HealthCheckerFeedback.LogEndTime("DHC.Table.cparm,Summary,Invalid values");
        }

        // The end time is logged whenever this rule is enabled, even when the inner conditions
        // skip the query.
        if (DoCheckRule(HealthCheckerRuleTypes.CheckForDuplicates))
        {
          HealthCheckerFeedback.LogStartTime("DHC.Table.cparm,Summary,Duplicates");
          // Duplicate ids are not checked in a pre-migration check, consistent with zero ids being
          // tolerated there.
          if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && aFields.Contains("id"))
          {
            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
            // The grouped query returns one row for each id that occurs more than once, not one
            // row per duplicate record.
            var aDataReader2 = Database.GetDataReader("SELECT [id], count(*) FROM [cparm] GROUP BY [id] HAVING count(*) > 1", "cparm", "");
            if (aDataReader2 != null)
            {
              var recNo = 0;
              while (aDataReader2.Read())
              {
                // The flag passed is true for the first row and again each time recNo wraps after
                // 100000 rows.
                HealthCheckerFeedback.LogTableError("cparm", aDataReader2, "Duplicate values '" + aDataReader2.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", recNo == 0);
                recNo++;
                if (recNo == 100000) recNo = 0;
              }
              aDataReader2.Close();
              aDataReader2 = null;
            }
          }
          HealthCheckerFeedback.LogEndTime("DHC.Table.cparm,Summary,Duplicates");
        }

        //Referential integrity checks
        if (DoCheckRule(HealthCheckerRuleTypes.CheckForOrphanRecords))
        {
          // Only runs when cparm has cp_takepr, and then also requires ctakepr to have ctk_code.
          if (!HealthCheckerFeedback.Result.ProcessCancelled && aFields.Contains("cp_takepr"))
          {
            HealthCheckerFeedback.LogStartTime("DHC.Table.cparm,ctakepr,Orphans");
            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
            var aRelatedTable = "ctakepr";
            var aRelatedTableFields = Database.GetAllFieldNames(aRelatedTable, "cparm");
            if (aRelatedTableFields.Contains("ctk_code"))
            {
              // In SQL a NULL cp_takepr makes the <> '' test unknown, so rows with a null or empty
              // key are never reported. Only non-empty keys with no matching ctk_code are
              // returned.
              var aDataReader3 = Database.GetDataReader("SELECT child.* FROM [cparm] child LEFT OUTER JOIN [ctakepr] parent on child.[cp_takepr] = parent.[ctk_code] where parent.[ctk_code] is null and (child.[cp_takepr] <> '') ", "cparm", "");
              if (aDataReader3 != null)
              {
                var recNo = 0;
                while (aDataReader3.Read())
                {
                  // The key is read by column name from the child row, which SELECT child.* makes
                  // available.
                  HealthCheckerFeedback.LogTableError("cparm", aDataReader3, "Referential integrity issue. No matching record can be found in '" + aRelatedTable + "' for foreign key '" + aDataReader3["cp_takepr"].ToKeyDisplayText() + "'", "id", "Id", recNo == 0);
                  recNo++;
                  if (recNo == 100000) recNo = 0;
                }
                aDataReader3.Close();
                aDataReader3 = null;
              }
            }
            HealthCheckerFeedback.LogEndTime("DHC.Table.cparm,ctakepr,Orphans");
          }
          HealthCheckerFeedback.LogEndTime("DHC.Table.cparm,Orphans");
        }
      }
      // Closes the phase opened at the start, including when the table is missing or the run was
      // cancelled.
      HealthCheckerFeedback.LogPhaseEnd();
    }
    #endregion

  }
}
