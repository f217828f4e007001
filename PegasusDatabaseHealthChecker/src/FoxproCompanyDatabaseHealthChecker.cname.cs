/*
 * Runs the health checks for the cname table, the stock names table, and reports each problem
 * through HealthCheckerFeedback. It makes one pass over every row to check numeric fields that
 * cannot be read, very old dates, mandatory fields left empty, out-of-range numbers and unknown
 * codes. It then runs grouped SQL queries to find duplicate cn_ref and id values. Last, it uses
 * left outer joins to find cname rows whose foreign keys have no match in six parent tables. Each
 * check runs only when its column exists and DoCheckRule allows its rule, and the row loop stops
 * early if the run is cancelled.
 */
using System;
using System.Collections.Generic;

using System.Linq;

using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
  internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
  {
    /// <summary>
    /// Checks the cname table in three stages that run one after another: the per-row value scan,
    /// the duplicate queries and the orphan queries. Each stage opens its own reader and closes it
    /// before the next stage begins. If the table does not exist, only the phase start and phase
    /// end messages are logged.
    /// </summary>
    private void ValidateTable_cname()
    {
      // Opens the phase. The matching LogPhaseEnd at the end of the method runs whether or not the
      // table exists, so every start gets an end.
      HealthCheckerFeedback.LogPhaseStart("Table cname", "cname", "Names (Stk)");

      // A missing table is not reported as a problem here. Every check is skipped and the method
      // goes straight to LogPhaseEnd.
      if (Database.DoesTableExist("cname"))
      {
        // The field names found here drive everything that follows. A check runs only for a column
        // this array contains, so older table layouts that lack a column are checked without
        // failing.
        string[]      tableFields          = Database.GetAllFieldNames("cname", "");
        // Holds the fields whose raw value is read with a try/catch on each row. A read that fails
        // here is reported, and the later range checks then skip that field for that row.
        List<string>  numericFieldsToCheck = new List<string>();

        // Each numeric field is added only when the CheckInvalidValues rule is on and the column
        // exists. With the rule off, this list stays empty and no unreadable value is caught
        // before the range checks.
        if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues) && tableFields.Contains("id")) numericFieldsToCheck.Add("id");
        if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues) && tableFields.Contains("cn_sell")) numericFieldsToCheck.Add("cn_sell");
        if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues) && tableFields.Contains("cn_cost")) numericFieldsToCheck.Add("cn_cost");
        if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues) && tableFields.Contains("cn_lcost")) numericFieldsToCheck.Add("cn_lcost");
        if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues) && tableFields.Contains("cn_ssell")) numericFieldsToCheck.Add("cn_ssell");
        if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues) && tableFields.Contains("cn_nsell")) numericFieldsToCheck.Add("cn_nsell");
        if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues) && tableFields.Contains("cn_unitw")) numericFieldsToCheck.Add("cn_unitw");
        if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues) && tableFields.Contains("cn_unitv")) numericFieldsToCheck.Add("cn_unitv");
        if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues) && tableFields.Contains("cn_ntmass")) numericFieldsToCheck.Add("cn_ntmass");
        if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues) && tableFields.Contains("cn_instock")) numericFieldsToCheck.Add("cn_instock");
        if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues) && tableFields.Contains("cn_freest")) numericFieldsToCheck.Add("cn_freest");
        if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues) && tableFields.Contains("cn_alloc")) numericFieldsToCheck.Add("cn_alloc");
        if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues) && tableFields.Contains("cn_onorder")) numericFieldsToCheck.Add("cn_onorder");
        if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues) && tableFields.Contains("cn_saleord")) numericFieldsToCheck.Add("cn_saleord");
        if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues) && tableFields.Contains("cn_supunit")) numericFieldsToCheck.Add("cn_supunit");
        if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues) && tableFields.Contains("cn_pacsize")) numericFieldsToCheck.Add("cn_pacsize");
        if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues) && tableFields.Contains("cn_matcost")) numericFieldsToCheck.Add("cn_matcost");
        if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues) && tableFields.Contains("cn_labcost")) numericFieldsToCheck.Add("cn_labcost");
        if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues) && tableFields.Contains("cn_woalloc")) numericFieldsToCheck.Add("cn_woalloc");
        if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues) && tableFields.Contains("cn_workord")) numericFieldsToCheck.Add("cn_workord");
        if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues) && tableFields.Contains("cn_compwip")) numericFieldsToCheck.Add("cn_compwip");
        if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues) && tableFields.Contains("cn_mantime")) numericFieldsToCheck.Add("cn_mantime");
        if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues) && tableFields.Contains("cn_assmmin")) numericFieldsToCheck.Add("cn_assmmin");
        if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues) && tableFields.Contains("cn_lc")) numericFieldsToCheck.Add("cn_lc");
        if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues) && tableFields.Contains("cn_llc")) numericFieldsToCheck.Add("cn_llc");
        if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValues) && tableFields.Contains("cn_grossw")) numericFieldsToCheck.Add("cn_grossw");

        // Each entry pairs a reader ordinal with a column name. The ordinal is the field's
        // position in tableFields plus one, because the scan query puts the recno column first.
        // For example, a datecreated at index 3 in tableFields is read at ordinal 4.
        List<KeyValuePair<int, string>> dateTimeFieldsToCheck = new List<KeyValuePair<int, string>>();

        // Date fields are added only under the CheckInvalidDate rule. Nine date columns are
        // listed, and each is tested on every row for years before 1899.
        if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidDate) && tableFields.Contains("datecreated")) dateTimeFieldsToCheck.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated") + 1, "datecreated"));
        if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidDate) && tableFields.Contains("datemodified")) dateTimeFieldsToCheck.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified") + 1, "datemodified"));
        if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidDate) && tableFields.Contains("cn_sdate1")) dateTimeFieldsToCheck.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("cn_sdate1") + 1, "cn_sdate1"));
        if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidDate) && tableFields.Contains("cn_sdate2")) dateTimeFieldsToCheck.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("cn_sdate2") + 1, "cn_sdate2"));
        if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidDate) && tableFields.Contains("cn_ndate")) dateTimeFieldsToCheck.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("cn_ndate") + 1, "cn_ndate"));
        if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidDate) && tableFields.Contains("cn_supdate")) dateTimeFieldsToCheck.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("cn_supdate") + 1, "cn_supdate"));
        if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidDate) && tableFields.Contains("cn_lastiss")) dateTimeFieldsToCheck.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("cn_lastiss") + 1, "cn_lastiss"));
        if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidDate) && tableFields.Contains("cn_lastrct")) dateTimeFieldsToCheck.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("cn_lastrct") + 1, "cn_lastrct"));
        if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidDate) && tableFields.Contains("cn_lupdate")) dateTimeFieldsToCheck.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("cn_lupdate") + 1, "cn_lupdate"));

        // Despite its name, this list routes each present column to its own case in the switch
        // below. That case may be a mandatory-empty test, a min/max range test or a code-list
        // test. Columns are added whether or not any rule is on, because each case checks its own
        // rule.
        List<KeyValuePair<int, string>> nonEmptyFields = new List<KeyValuePair<int, string>>();

        // Every column added here has a matching case in the switch, so no entry falls through
        // without a check. The same +1 ordinal offset for the recno column applies.
        if (tableFields.Contains("id")) nonEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("id") + 1, "id"));
        if (tableFields.Contains("datecreated")) nonEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datecreated") + 1, "datecreated"));
        if (tableFields.Contains("datemodified")) nonEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("datemodified") + 1, "datemodified"));
        if (tableFields.Contains("state")) nonEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("state") + 1, "state"));
        if (tableFields.Contains("cn_ref")) nonEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("cn_ref") + 1, "cn_ref"));
        if (tableFields.Contains("cn_desc")) nonEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("cn_desc") + 1, "cn_desc"));
        if (tableFields.Contains("cn_sell")) nonEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("cn_sell") + 1, "cn_sell"));
        if (tableFields.Contains("cn_cost")) nonEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("cn_cost") + 1, "cn_cost"));
        if (tableFields.Contains("cn_lcost")) nonEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("cn_lcost") + 1, "cn_lcost"));
        if (tableFields.Contains("cn_ssell")) nonEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("cn_ssell") + 1, "cn_ssell"));
        if (tableFields.Contains("cn_nsell")) nonEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("cn_nsell") + 1, "cn_nsell"));
        if (tableFields.Contains("cn_unitw")) nonEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("cn_unitw") + 1, "cn_unitw"));
        if (tableFields.Contains("cn_unitv")) nonEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("cn_unitv") + 1, "cn_unitv"));
        if (tableFields.Contains("cn_ntmass")) nonEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("cn_ntmass") + 1, "cn_ntmass"));
        if (tableFields.Contains("cn_instock")) nonEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("cn_instock") + 1, "cn_instock"));
        if (tableFields.Contains("cn_freest")) nonEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("cn_freest") + 1, "cn_freest"));
        if (tableFields.Contains("cn_alloc")) nonEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("cn_alloc") + 1, "cn_alloc"));
        if (tableFields.Contains("cn_onorder")) nonEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("cn_onorder") + 1, "cn_onorder"));
        if (tableFields.Contains("cn_saleord")) nonEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("cn_saleord") + 1, "cn_saleord"));
        if (tableFields.Contains("cn_supunit")) nonEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("cn_supunit") + 1, "cn_supunit"));
        if (tableFields.Contains("cn_pacsize")) nonEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("cn_pacsize") + 1, "cn_pacsize"));
        if (tableFields.Contains("cn_matcost")) nonEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("cn_matcost") + 1, "cn_matcost"));
        if (tableFields.Contains("cn_labcost")) nonEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("cn_labcost") + 1, "cn_labcost"));
        if (tableFields.Contains("cn_woalloc")) nonEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("cn_woalloc") + 1, "cn_woalloc"));
        if (tableFields.Contains("cn_workord")) nonEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("cn_workord") + 1, "cn_workord"));
        if (tableFields.Contains("cn_compwip")) nonEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("cn_compwip") + 1, "cn_compwip"));
        if (tableFields.Contains("cn_mantime")) nonEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("cn_mantime") + 1, "cn_mantime"));
        if (tableFields.Contains("cn_assmmin")) nonEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("cn_assmmin") + 1, "cn_assmmin"));
        if (tableFields.Contains("cn_estore")) nonEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("cn_estore") + 1, "cn_estore"));
        if (tableFields.Contains("cn_lc")) nonEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("cn_lc") + 1, "cn_lc"));
        if (tableFields.Contains("cn_llc")) nonEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("cn_llc") + 1, "cn_llc"));
        if (tableFields.Contains("cn_grossw")) nonEmptyFields.Add(new KeyValuePair<int, string>(tableFields.GetArrayIndex("cn_grossw") + 1, "cn_grossw"));

        // The row scan runs only if at least one list has entries. Because nonEmptyFields holds a
        // column whenever it exists, this is false only when none of the listed columns are in the
        // table.
        if (numericFieldsToCheck.Count > 0 || dateTimeFieldsToCheck.Count > 0 || nonEmptyFields.Count > 0)
        {
          HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
          // Starts a timing entry under this key. LogEndTime below uses the same key once the scan
          // finishes, including when the reader could not be opened.
          HealthCheckerFeedback.LogStartTime(@"DHC.Table.cname,Summary,Invalid values");

          // RecNo() is the FoxPro record number, selected as recno ahead of all columns. It is the
          // reason every stored ordinal is one more than its tableFields index.
          System.Data.OleDb.OleDbDataReader dataReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM cname", "cname", "");
          // A null reader skips the whole row scan silently. Only the end time is still logged.
          if (dataReader != null)
          {
            // recordCount drives the progress messages and batchCount numbers them. Both live
            // across the whole scan, not just one row.
            int recordCount = 0, batchCount = 0;
            // This flag starts true and becomes false after the first issue logged anywhere in the
            // scan. It is never set back to true, so only the first logged issue of the scan is
            // passed true. The date checks pass a literal true instead.
            bool firstColumnIssueLogged = true;
            // Declared outside the loop and overwritten by each read. Its value is not used after
            // the read; the read exists only to make a bad value throw.
            string fieldValueText = string.Empty;

            // Cancellation is checked before each row, so a cancelled run stops between rows.
            // Issues already logged for earlier rows remain.
            while (HealthCheckerFeedback.Result.ProcessCancelled == false && dataReader.Read())
            {
              // Collected fresh for each row. A field that failed to read on this row is left out
              // of the range checks in the switch, but it is still checked on the next row.
              List<string> invalidNumericFields = new List<string>(1);

              #region Check Numeric fields
              // Reads each numeric field as text only to trigger a read failure. A value the
              // provider cannot turn into a decimal throws here instead of inside the typed reads
              // later.
              foreach (string fieldName in numericFieldsToCheck)
              {
                try
                {
                  fieldValueText = dataReader[fieldName].ToString();
                }
                catch (System.InvalidOperationException exception)
                {
                  // The provider's decimal-overflow message is given a plainer explanation, that
                  // the stored value is too large for the field. Any other
                  // InvalidOperationException is logged with its own message.
                  if (exception.Message.StartsWith("The provider could not determine the Decimal value"))
                    HealthCheckerFeedback.LogTableError("cname", dataReader, "Cannot read value from 'cname." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "cn_ref", "Stock Reference", firstColumnIssueLogged);
                  else
                    HealthCheckerFeedback.LogTableError("cname", dataReader, "Cannot read value from 'cname." + fieldName + "'. " + "Reason: " + exception.Message + ".", "cn_ref", "Stock Reference", firstColumnIssueLogged);
                  // Only this catch marks the field as invalid for the row. That keeps the switch
                  // from reading the same unreadable value again with GetDecimalSafe.
                  invalidNumericFields.Add(fieldName);
                  firstColumnIssueLogged = false;
                }
                catch (Exception exception)
                {
                  // Other exceptions are logged but not added to invalidNumericFields. The field
                  // therefore still goes through its switch case on this row.
                  HealthCheckerFeedback.LogTableError("cname", dataReader, "Cannot read value from 'cname." + fieldName + "'. " + "Reason: " + exception.Message + ".", "cn_ref", "Stock Reference", firstColumnIssueLogged);
                  firstColumnIssueLogged = false;
                }

                #region Count by 100000 and log that the check is still in process.
                // The counter advances once per numeric field read, not once per row. With 20
                // fields being checked, a batch message appears about every 5000 rows.
                recordCount ++;
                // At 100000 the batch number increases, a progress message is logged and the count
                // goes back to zero. Batch 1 is reported after the 100000th read, batch 2 after
                // the 200000th, and so on.
                if (recordCount == 100000)
                {
                  batchCount ++;
                  HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCount));
                  recordCount = 0;
                }
                #endregion  
              }
              #endregion

              #region Check DateTime fields and log warning as required
              // This date check is separate from the mandatory-empty date check below. It runs
              // only for fields added under CheckInvalidDate, and a NULL date is never tested.
              foreach (KeyValuePair<int, string> field in dateTimeFieldsToCheck)
              {
                // GetDateTime is called only after IsDBNull returns false, so NULL dates are
                // skipped. The year limit of 1899 selects the very old dates that are logged.
                if (dataReader.IsDBNull(field.Key) == false && dataReader.GetDateTime(field.Key).Year < 1899)
                {
                  DateTime datevalue = dataReader.GetDateTime(field.Key);

                  // Years before 1753 are errors and years from 1753 to 1898 are warnings. For
                  // example, 1700 is an error, 1850 is a warning, and 1900 is not reported. These
                  // issues use id as the identifying column, not cn_ref.
                  if (datevalue.Year < 1753)
                    HealthCheckerFeedback.LogTableError("cname", dataReader, "Invalid date '" + datevalue.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. "
                      + "Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                  else
                    HealthCheckerFeedback.LogTableWarning("cname", dataReader, "Suspect date '" + datevalue.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. "
                      + "Very old date encountered.", "id", "Unique ID", true);
                }
              }
              #endregion

              #region Log message for required fields with non empty values as required
              // A state value of "2" turns the mandatory-empty errors for this row into warnings.
              // The range and code checks are not affected by it. When there is no state column,
              // the column is never read and the flag is false.
              bool convertToWarning = tableFields.Contains("state") && dataReader["state"].ToString() == "2";
              // Each entry is checked against its own rule inside its case. Fields that failed to
              // read earlier on this row are filtered out first.
              foreach(KeyValuePair<int, string> field in nonEmptyFields)
              {
                // Only numeric fields can appear in invalidNumericFields, so string, date and code
                // fields always pass this test.
                if (invalidNumericFields.Contains(field.Value) == false)
                {
                  switch (field.Value)
                  {
                    #region Integer Fields
                    // Two values count as an empty id: NULL, and zero when this is not a
                    // pre-migration check. In a pre-migration check only NULL is flagged.
                    case "id":
                    {
                      if (DoCheckRule(HealthCheckerRuleTypes.CheckMandatoryEmptyField))
                      {
                        // IsDBNull is tested first, so GetDecimalSafe is reached only for non-NULL
                        // values. For example, id 0 is reported in a normal check and ignored in a
                        // pre-migration check.
                        if (dataReader.IsDBNull(field.Key) || (dataReader.GetDecimalSafe(field.Key) == decimal.Zero && IsPreMigrationHealthCheck == false))
                        {
                          if (convertToWarning)
                            HealthCheckerFeedback.LogTableWarning("cname", dataReader, "Field 'cname.id' value is empty but should have a value", "cn_ref", "Stock Reference", firstColumnIssueLogged);
                          else
                            HealthCheckerFeedback.LogTableError("cname", dataReader, "Field 'cname.id' value is empty but should have a value", "cn_ref", "Stock Reference", firstColumnIssueLogged);
                          
                          // Clearing the flag here means every later issue in this scan is passed
                          // false.
                          firstColumnIssueLogged = false;
                        }
                      }
                      break;
                    }
                    #endregion

                    #region DateTime Fields
                    // A creation date counts as empty when it is NULL or equals VariantBlankDate.
                    // Other dates, including very old ones, are left to the CheckInvalidDate loop
                    // above.
                    case "datecreated":
                    {
                      if (DoCheckRule(HealthCheckerRuleTypes.CheckMandatoryEmptyField))
                      {
                        // The || stops at a NULL value, so GetDateTime is never called on one.
                        if (dataReader.IsDBNull(field.Key) || dataReader.GetDateTime(field.Key) == VariantBlankDate)
                        {
                          if (convertToWarning)
                            HealthCheckerFeedback.LogTableWarning("cname", dataReader, "Field 'cname.datecreated' value is empty but should have a value", "cn_ref", "Stock Reference", firstColumnIssueLogged);
                          else
                            HealthCheckerFeedback.LogTableError("cname", dataReader, "Field 'cname.datecreated' value is empty but should have a value", "cn_ref", "Stock Reference", firstColumnIssueLogged);
                          
                          firstColumnIssueLogged = false;
                        }
                      }
                      break;
                    }

                    // Uses the same empty test as datecreated: NULL or equal to VariantBlankDate.
                    // The result is a warning when the row's state is "2" and an error otherwise.
                    case "datemodified":
                    {
                      if (DoCheckRule(HealthCheckerRuleTypes.CheckMandatoryEmptyField))
                      {
                        if (dataReader.IsDBNull(field.Key) || dataReader.GetDateTime(field.Key) == VariantBlankDate)
                        {
                          if (convertToWarning)
                            HealthCheckerFeedback.LogTableWarning("cname", dataReader, "Field 'cname.datemodified' value is empty but should have a value", "cn_ref", "Stock Reference", firstColumnIssueLogged);
                          else
                            HealthCheckerFeedback.LogTableError("cname", dataReader, "Field 'cname.datemodified' value is empty but should have a value", "cn_ref", "Stock Reference", firstColumnIssueLogged);
                          
                          firstColumnIssueLogged = false;
                        }
                      }
                      break;
                    }
                    #endregion

                    #region Object State
                    // A state of NULL or zero counts as empty. A value of 2 is not empty and is
                    // what turns the other empty-field reports into warnings.
                    case "state":
                    {
                      if (DoCheckRule(HealthCheckerRuleTypes.CheckMandatoryEmptyField))
                      {
                        // Reads state with GetInt16Safe here, while convertToWarning above
                        // compares its string form to "2".
                        if (dataReader.IsDBNull(field.Key) || dataReader.GetInt16Safe(field.Key) == 0)
                        {
                          if (convertToWarning)
                            HealthCheckerFeedback.LogTableWarning("cname", dataReader, "Field 'cname.state' value is empty but should have a value", "cn_ref", "Stock Reference", firstColumnIssueLogged);
                          else
                            HealthCheckerFeedback.LogTableError("cname", dataReader, "Field 'cname.state' value is empty but should have a value", "cn_ref", "Stock Reference", firstColumnIssueLogged);
                          
                          firstColumnIssueLogged = false;
                        }
                      }
                      break;
                    }
                    #endregion

                    #region String Fields
                    // The stock reference counts as empty when it is NULL or an empty string.
                    // Whether blank-padded values become "" depends on GetStringSafe.
                    case "cn_ref":
                    {
                      if (DoCheckRule(HealthCheckerRuleTypes.CheckMandatoryEmptyField))
                      {
                        // The || stops at a NULL value, so GetStringSafe is called only on
                        // non-NULL values.
                        if (dataReader.IsDBNull(field.Key) || dataReader.GetStringSafe(field.Key) == "")
                        {
                          if (convertToWarning)
                            HealthCheckerFeedback.LogTableWarning("cname", dataReader, "Field 'cname.cn_ref' value is empty but should have a value", "cn_ref", "Stock Reference", firstColumnIssueLogged);
                          else
                            HealthCheckerFeedback.LogTableError("cname", dataReader, "Field 'cname.cn_ref' value is empty but should have a value", "cn_ref", "Stock Reference", firstColumnIssueLogged);
                          
                          firstColumnIssueLogged = false;
                        }
                      }
                      break;
                    }

                    // The description uses the same empty test as cn_ref, and the result is
                    // downgraded to a warning when state is "2".
                    case "cn_desc":
                    {
                      if (DoCheckRule(HealthCheckerRuleTypes.CheckMandatoryEmptyField))
                      {
                        if (dataReader.IsDBNull(field.Key) || dataReader.GetStringSafe(field.Key) == "")
                        {
                          if (convertToWarning)
                            HealthCheckerFeedback.LogTableWarning("cname", dataReader, "Field 'cname.cn_desc' value is empty but should have a value", "cn_ref", "Stock Reference", firstColumnIssueLogged);
                          else
                            HealthCheckerFeedback.LogTableError("cname", dataReader, "Field 'cname.cn_desc' value is empty but should have a value", "cn_ref", "Stock Reference", firstColumnIssueLogged);
                          
                          firstColumnIssueLogged = false;
                        }
                      }
                      break;
                    }
                    #endregion

                    #region Money fields
                    // Money fields are range-checked under two rules, CheckMinimumValue and
                    // CheckMaximumDoubleValue, and out-of-range values are logged as errors. A
                    // NULL value is never compared.
                    case "cn_sell":
                    {
                      // Zero is excluded from both bound tests, so a zero value is never reported
                      // for any range field.
                      if (DoCheckRule(HealthCheckerRuleTypes.CheckMinimumValue))
                      {
                        if (!dataReader.IsDBNull(field.Key))
                        {
                          // This value is used only for the zero test and the message text. The
                          // actual comparison is made by FieldValueIsLess on the field's ordinal.
                          decimal value      = dataReader.GetDecimalSafe(field.Key);
                          decimal minimumValue = new decimal(-99999999);

                          // The minimum allowed is -99999999. For example, -100000000 is reported
                          // as an error, while -99999999 and 0 are not.
                          if (value != decimal.Zero && dataReader.FieldValueIsLess(field.Key, minimumValue))
                          {
                            HealthCheckerFeedback.LogTableError("cname", dataReader, string.Format(@"Field 'cname.cn_sell' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", value, "-99999999"), "cn_ref", "Stock Reference", firstColumnIssueLogged);
                            firstColumnIssueLogged = false;
                          }
                        }
                      }

                      // The maximum check reads the value again on its own, so it works whether or
                      // not the minimum rule ran.
                      if (DoCheckRule(HealthCheckerRuleTypes.CheckMaximumDoubleValue))
                      {
                        if (!dataReader.IsDBNull(field.Key))
                        {
                          decimal value      = dataReader.GetDecimalSafe(field.Key);
                          decimal maximumValue = new decimal(999999999);

                          // The maximum allowed is 999999999. A value of 1000000000 is reported,
                          // while 999999999 is not.
                          if (value != decimal.Zero && dataReader.FieldValueIsGreater(field.Key, maximumValue))
                          {
                            HealthCheckerFeedback.LogTableError("cname", dataReader, string.Format(@"Field 'cname.cn_sell' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", value, "999999999"), "cn_ref", "Stock Reference", firstColumnIssueLogged);
                            firstColumnIssueLogged = false;
                          }
                        }
                      }
                      break;
                    }
                    // Same range and error level as cn_sell: from -99999999 to 999999999, with
                    // zero and NULL skipped.
                    case "cn_cost":
                    {
                      if (DoCheckRule(HealthCheckerRuleTypes.CheckMinimumValue))
                      {
                        if (!dataReader.IsDBNull(field.Key))
                        {
                          decimal value      = dataReader.GetDecimalSafe(field.Key);
                          decimal minimumValue = new decimal(-99999999);

                          if (value != decimal.Zero && dataReader.FieldValueIsLess(field.Key, minimumValue))
                          {
                            HealthCheckerFeedback.LogTableError("cname", dataReader, string.Format(@"Field 'cname.cn_cost' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", value, "-99999999"), "cn_ref", "Stock Reference", firstColumnIssueLogged);
                            firstColumnIssueLogged = false;
                          }
                        }
                      }

                      if (DoCheckRule(HealthCheckerRuleTypes.CheckMaximumDoubleValue))
                      {
                        if (!dataReader.IsDBNull(field.Key))
                        {
                          decimal value      = dataReader.GetDecimalSafe(field.Key);
                          decimal maximumValue = new decimal(999999999);

                          if (value != decimal.Zero && dataReader.FieldValueIsGreater(field.Key, maximumValue))
                          {
                            HealthCheckerFeedback.LogTableError("cname", dataReader, string.Format(@"Field 'cname.cn_cost' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", value, "999999999"), "cn_ref", "Stock Reference", firstColumnIssueLogged);
                            firstColumnIssueLogged = false;
                          }
                        }
                      }
                      break;
                    }
                    // Checked against the same -99999999 to 999999999 range, and reported as
                    // errors.
                    case "cn_lcost":
                    {
                      if (DoCheckRule(HealthCheckerRuleTypes.CheckMinimumValue))
                      {
                        if (!dataReader.IsDBNull(field.Key))
                        {
                          decimal value      = dataReader.GetDecimalSafe(field.Key);
                          decimal minimumValue = new decimal(-99999999);

                          if (value != decimal.Zero && dataReader.FieldValueIsLess(field.Key, minimumValue))
                          {
                            HealthCheckerFeedback.LogTableError("cname", dataReader, string.Format(@"Field 'cname.cn_lcost' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", value, "-99999999"), "cn_ref", "Stock Reference", firstColumnIssueLogged);
                            firstColumnIssueLogged = false;
                          }
                        }
                      }

                      if (DoCheckRule(HealthCheckerRuleTypes.CheckMaximumDoubleValue))
                      {
                        if (!dataReader.IsDBNull(field.Key))
                        {
                          decimal value      = dataReader.GetDecimalSafe(field.Key);
                          decimal maximumValue = new decimal(999999999);

                          if (value != decimal.Zero && dataReader.FieldValueIsGreater(field.Key, maximumValue))
                          {
                            HealthCheckerFeedback.LogTableError("cname", dataReader, string.Format(@"Field 'cname.cn_lcost' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", value, "999999999"), "cn_ref", "Stock Reference", firstColumnIssueLogged);
                            firstColumnIssueLogged = false;
                          }
                        }
                      }
                      break;
                    }
                    // Uses the same money range and error level as the other sell and cost fields.
                    case "cn_ssell":
                    {
                      if (DoCheckRule(HealthCheckerRuleTypes.CheckMinimumValue))
                      {
                        if (!dataReader.IsDBNull(field.Key))
                        {
                          decimal value      = dataReader.GetDecimalSafe(field.Key);
                          decimal minimumValue = new decimal(-99999999);

                          if (value != decimal.Zero && dataReader.FieldValueIsLess(field.Key, minimumValue))
                          {
                            HealthCheckerFeedback.LogTableError("cname", dataReader, string.Format(@"Field 'cname.cn_ssell' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", value, "-99999999"), "cn_ref", "Stock Reference", firstColumnIssueLogged);
                            firstColumnIssueLogged = false;
                          }
                        }
                      }

                      if (DoCheckRule(HealthCheckerRuleTypes.CheckMaximumDoubleValue))
                      {
                        if (!dataReader.IsDBNull(field.Key))
                        {
                          decimal value      = dataReader.GetDecimalSafe(field.Key);
                          decimal maximumValue = new decimal(999999999);

                          if (value != decimal.Zero && dataReader.FieldValueIsGreater(field.Key, maximumValue))
                          {
                            HealthCheckerFeedback.LogTableError("cname", dataReader, string.Format(@"Field 'cname.cn_ssell' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", value, "999999999"), "cn_ref", "Stock Reference", firstColumnIssueLogged);
                            firstColumnIssueLogged = false;
                          }
                        }
                      }
                      break;
                    }
                    // The last of the money fields, with the same -99999999 to 999999999 range and
                    // errors on both bounds.
                    case "cn_nsell":
                    {
                      if (DoCheckRule(HealthCheckerRuleTypes.CheckMinimumValue))
                      {
                        if (!dataReader.IsDBNull(field.Key))
                        {
                          decimal value      = dataReader.GetDecimalSafe(field.Key);
                          decimal minimumValue = new decimal(-99999999);

                          if (value != decimal.Zero && dataReader.FieldValueIsLess(field.Key, minimumValue))
                          {
                            HealthCheckerFeedback.LogTableError("cname", dataReader, string.Format(@"Field 'cname.cn_nsell' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", value, "-99999999"), "cn_ref", "Stock Reference", firstColumnIssueLogged);
                            firstColumnIssueLogged = false;
                          }
                        }
                      }

                      if (DoCheckRule(HealthCheckerRuleTypes.CheckMaximumDoubleValue))
                      {
                        if (!dataReader.IsDBNull(field.Key))
                        {
                          decimal value      = dataReader.GetDecimalSafe(field.Key);
                          decimal maximumValue = new decimal(999999999);

                          if (value != decimal.Zero && dataReader.FieldValueIsGreater(field.Key, maximumValue))
                          {
                            HealthCheckerFeedback.LogTableError("cname", dataReader, string.Format(@"Field 'cname.cn_nsell' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", value, "999999999"), "cn_ref", "Stock Reference", firstColumnIssueLogged);
                            firstColumnIssueLogged = false;
                          }
                        }
                      }
                      break;
                    }
                    #endregion

                    #region Weights and Measaures
                    // Weights and measures use the same -99999999 to 999999999 range as money, but
                    // they are logged as warnings against an "expected" range rather than as
                    // errors against an "allowed" one.
                    case "cn_unitw":
                    {
                      if (DoCheckRule(HealthCheckerRuleTypes.CheckMinimumValue))
                      {
                        if (!dataReader.IsDBNull(field.Key))
                        {
                          decimal value      = dataReader.GetDecimalSafe(field.Key);
                          decimal minimumValue = new decimal(-99999999);

                          // For example, a unit weight of -100000000 gives a warning, not an
                          // error, so it does not count the same way as an error in the results.
                          if (value != decimal.Zero && dataReader.FieldValueIsLess(field.Key, minimumValue))
                          {
                            HealthCheckerFeedback.LogTableWarning("cname", dataReader, string.Format(@"Field 'cname.cn_unitw' value '{0}' is less than the expected minimum value '{1}' for this field", value, "-99999999"), "cn_ref", "Stock Reference", firstColumnIssueLogged);
                            firstColumnIssueLogged = false;
                          }
                        }
                      }

                      if (DoCheckRule(HealthCheckerRuleTypes.CheckMaximumDoubleValue))
                      {
                        if (!dataReader.IsDBNull(field.Key))
                        {
                          decimal value      = dataReader.GetDecimalSafe(field.Key);
                          decimal maximumValue = new decimal(999999999);

                          if (value != decimal.Zero && dataReader.FieldValueIsGreater(field.Key, maximumValue))
                          {
                            HealthCheckerFeedback.LogTableWarning("cname", dataReader, string.Format(@"Field 'cname.cn_unitw' value '{0}' is greater than the expected maximum value '{1}' for this field", value, "999999999"), "cn_ref", "Stock Reference", firstColumnIssueLogged);
                            firstColumnIssueLogged = false;
                          }
                        }
                      }
                      break;
                    }
                    // Same warning-level range as cn_unitw: from -99999999 to 999999999.
                    case "cn_unitv":
                    {
                      if (DoCheckRule(HealthCheckerRuleTypes.CheckMinimumValue))
                      {
                        if (!dataReader.IsDBNull(field.Key))
                        {
                          decimal value      = dataReader.GetDecimalSafe(field.Key);
                          decimal minimumValue = new decimal(-99999999);

                          if (value != decimal.Zero && dataReader.FieldValueIsLess(field.Key, minimumValue))
                          {
                            HealthCheckerFeedback.LogTableWarning("cname", dataReader, string.Format(@"Field 'cname.cn_unitv' value '{0}' is less than the expected minimum value '{1}' for this field", value, "-99999999"), "cn_ref", "Stock Reference", firstColumnIssueLogged);
                            firstColumnIssueLogged = false;
                          }
                        }
                      }

                      if (DoCheckRule(HealthCheckerRuleTypes.CheckMaximumDoubleValue))
                      {
                        if (!dataReader.IsDBNull(field.Key))
                        {
                          decimal value      = dataReader.GetDecimalSafe(field.Key);
                          decimal maximumValue = new decimal(999999999);

                          if (value != decimal.Zero && dataReader.FieldValueIsGreater(field.Key, maximumValue))
                          {
                            HealthCheckerFeedback.LogTableWarning("cname", dataReader, string.Format(@"Field 'cname.cn_unitv' value '{0}' is greater than the expected maximum value '{1}' for this field", value, "999999999"), "cn_ref", "Stock Reference", firstColumnIssueLogged);
                            firstColumnIssueLogged = false;
                          }
                        }
                      }
                      break;
                    }
                    // Net mass has a narrower warning range than the other weights.
                    case "cn_ntmass":
                    {
                      if (DoCheckRule(HealthCheckerRuleTypes.CheckMinimumValue))
                      {
                        if (!dataReader.IsDBNull(field.Key))
                        {
                          decimal value      = dataReader.GetDecimalSafe(field.Key);
                          // The minimum is -9999999, with one fewer digit than the other weights.
                          // A value of -10000000 is warned about.
                          decimal minimumValue = new decimal(-9999999);

                          if (value != decimal.Zero && dataReader.FieldValueIsLess(field.Key, minimumValue))
                          {
                            HealthCheckerFeedback.LogTableWarning("cname", dataReader, string.Format(@"Field 'cname.cn_ntmass' value '{0}' is less than the expected minimum value '{1}' for this field", value, "-9999999"), "cn_ref", "Stock Reference", firstColumnIssueLogged);
                            firstColumnIssueLogged = false;
                          }
                        }
                      }

                      if (DoCheckRule(HealthCheckerRuleTypes.CheckMaximumDoubleValue))
                      {
                        if (!dataReader.IsDBNull(field.Key))
                        {
                          decimal value      = dataReader.GetDecimalSafe(field.Key);
                          // The maximum is 99999999, so a value of 100000000 is warned about while
                          // 99999999 is not.
                          decimal maximumValue = new decimal(99999999);

                          if (value != decimal.Zero && dataReader.FieldValueIsGreater(field.Key, maximumValue))
                          {
                            HealthCheckerFeedback.LogTableWarning("cname", dataReader, string.Format(@"Field 'cname.cn_ntmass' value '{0}' is greater than the expected maximum value '{1}' for this field", value, "99999999"), "cn_ref", "Stock Reference", firstColumnIssueLogged);
                            firstColumnIssueLogged = false;
                          }
                        }
                      }
                      break;
                    }
                    #endregion

                    #region Inventory Quantities
                    // Inventory quantities are checked as errors against the money range, from
                    // -99999999 to 999999999.
                    case "cn_instock":
                    {
                      if (DoCheckRule(HealthCheckerRuleTypes.CheckMinimumValue))
                      {
                        if (!dataReader.IsDBNull(field.Key))
                        {
                          decimal value      = dataReader.GetDecimalSafe(field.Key);
                          decimal minimumValue = new decimal(-99999999);

                          if (value != decimal.Zero && dataReader.FieldValueIsLess(field.Key, minimumValue))
                          {
                            HealthCheckerFeedback.LogTableError("cname", dataReader, string.Format(@"Field 'cname.cn_instock' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", value, "-99999999"), "cn_ref", "Stock Reference", firstColumnIssueLogged);
                            firstColumnIssueLogged = false;
                          }
                        }
                      }

                      if (DoCheckRule(HealthCheckerRuleTypes.CheckMaximumDoubleValue))
                      {
                        if (!dataReader.IsDBNull(field.Key))
                        {
                          decimal value      = dataReader.GetDecimalSafe(field.Key);
                          decimal maximumValue = new decimal(999999999);

                          if (value != decimal.Zero && dataReader.FieldValueIsGreater(field.Key, maximumValue))
                          {
                            HealthCheckerFeedback.LogTableError("cname", dataReader, string.Format(@"Field 'cname.cn_instock' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", value, "999999999"), "cn_ref", "Stock Reference", firstColumnIssueLogged);
                            firstColumnIssueLogged = false;
                          }
                        }
                      }
                      break;
                    }
                    // Free stock has the widest error range of the quantity fields.
                    case "cn_freest":
                    {
                      if (DoCheckRule(HealthCheckerRuleTypes.CheckMinimumValue))
                      {
                        if (!dataReader.IsDBNull(field.Key))
                        {
                          decimal value      = dataReader.GetDecimalSafe(field.Key);
                          // The minimum is -99999999999. For example, -100000000000 is reported,
                          // while -99999999999 is not.
                          decimal minimumValue = new decimal(-99999999999);

                          if (value != decimal.Zero && dataReader.FieldValueIsLess(field.Key, minimumValue))
                          {
                            HealthCheckerFeedback.LogTableError("cname", dataReader, string.Format(@"Field 'cname.cn_freest' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", value, "-99999999999"), "cn_ref", "Stock Reference", firstColumnIssueLogged);
                            firstColumnIssueLogged = false;
                          }
                        }
                      }

                      if (DoCheckRule(HealthCheckerRuleTypes.CheckMaximumDoubleValue))
                      {
                        if (!dataReader.IsDBNull(field.Key))
                        {
                          decimal value      = dataReader.GetDecimalSafe(field.Key);
                          // The maximum is 999999999999, three digits more than the other quantity
                          // fields.
                          decimal maximumValue = new decimal(999999999999);

                          if (value != decimal.Zero && dataReader.FieldValueIsGreater(field.Key, maximumValue))
                          {
                            HealthCheckerFeedback.LogTableError("cname", dataReader, string.Format(@"Field 'cname.cn_freest' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", value, "999999999999"), "cn_ref", "Stock Reference", firstColumnIssueLogged);
                            firstColumnIssueLogged = false;
                          }
                        }
                      }
                      break;
                    }
                    // Allocated quantity uses the standard -99999999 to 999999999 error range.
                    case "cn_alloc":
                    {
                      if (DoCheckRule(HealthCheckerRuleTypes.CheckMinimumValue))
                      {
                        if (!dataReader.IsDBNull(field.Key))
                        {
                          decimal value      = dataReader.GetDecimalSafe(field.Key);
                          decimal minimumValue = new decimal(-99999999);

                          if (value != decimal.Zero && dataReader.FieldValueIsLess(field.Key, minimumValue))
                          {
                            HealthCheckerFeedback.LogTableError("cname", dataReader, string.Format(@"Field 'cname.cn_alloc' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", value, "-99999999"), "cn_ref", "Stock Reference", firstColumnIssueLogged);
                            firstColumnIssueLogged = false;
                          }
                        }
                      }

                      if (DoCheckRule(HealthCheckerRuleTypes.CheckMaximumDoubleValue))
                      {
                        if (!dataReader.IsDBNull(field.Key))
                        {
                          decimal value      = dataReader.GetDecimalSafe(field.Key);
                          decimal maximumValue = new decimal(999999999);

                          if (value != decimal.Zero && dataReader.FieldValueIsGreater(field.Key, maximumValue))
                          {
                            HealthCheckerFeedback.LogTableError("cname", dataReader, string.Format(@"Field 'cname.cn_alloc' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", value, "999999999"), "cn_ref", "Stock Reference", firstColumnIssueLogged);
                            firstColumnIssueLogged = false;
                          }
                        }
                      }
                      break;
                    }
                    // On-order quantity uses the standard -99999999 to 999999999 error range.
                    case "cn_onorder":
                    {
                      if (DoCheckRule(HealthCheckerRuleTypes.CheckMinimumValue))
                      {
                        if (!dataReader.IsDBNull(field.Key))
                        {
                          decimal value      = dataReader.GetDecimalSafe(field.Key);
                          decimal minimumValue = new decimal(-99999999);

                          if (value != decimal.Zero && dataReader.FieldValueIsLess(field.Key, minimumValue))
                          {
                            HealthCheckerFeedback.LogTableError("cname", dataReader, string.Format(@"Field 'cname.cn_onorder' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", value, "-99999999"), "cn_ref", "Stock Reference", firstColumnIssueLogged);
                            firstColumnIssueLogged = false;
                          }
                        }
                      }

                      if (DoCheckRule(HealthCheckerRuleTypes.CheckMaximumDoubleValue))
                      {
                        if (!dataReader.IsDBNull(field.Key))
                        {
                          decimal value      = dataReader.GetDecimalSafe(field.Key);
                          decimal maximumValue = new decimal(999999999);

                          if (value != decimal.Zero && dataReader.FieldValueIsGreater(field.Key, maximumValue))
                          {
                            HealthCheckerFeedback.LogTableError("cname", dataReader, string.Format(@"Field 'cname.cn_onorder' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", value, "999999999"), "cn_ref", "Stock Reference", firstColumnIssueLogged);
                            firstColumnIssueLogged = false;
                          }
                        }
                      }
                      break;
                    }
                    // Sales-order quantity uses the standard -99999999 to 999999999 error range.
                    case "cn_saleord":
                    {
                      if (DoCheckRule(HealthCheckerRuleTypes.CheckMinimumValue))
                      {
                        if (!dataReader.IsDBNull(field.Key))
                        {
                          decimal value      = dataReader.GetDecimalSafe(field.Key);
                          decimal minimumValue = new decimal(-99999999);

                          if (value != decimal.Zero && dataReader.FieldValueIsLess(field.Key, minimumValue))
                          {
                            HealthCheckerFeedback.LogTableError("cname", dataReader, string.Format(@"Field 'cname.cn_saleord' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", value, "-99999999"), "cn_ref", "Stock Reference", firstColumnIssueLogged);
                            firstColumnIssueLogged = false;
                          }
                        }
                      }

                      if (DoCheckRule(HealthCheckerRuleTypes.CheckMaximumDoubleValue))
                      {
                        if (!dataReader.IsDBNull(field.Key))
                        {
                          decimal value      = dataReader.GetDecimalSafe(field.Key);
                          decimal maximumValue = new decimal(999999999);

                          if (value != decimal.Zero && dataReader.FieldValueIsGreater(field.Key, maximumValue))
                          {
                            HealthCheckerFeedback.LogTableError("cname", dataReader, string.Format(@"Field 'cname.cn_saleord' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", value, "999999999"), "cn_ref", "Stock Reference", firstColumnIssueLogged);
                            firstColumnIssueLogged = false;
                          }
                        }
                      }
                      break;
                    }
                    #endregion

                    #region Pack Counts
                    // cn_supunit has the same narrow range as cn_ntmass, from -9999999 to
                    // 99999999, and is logged as a warning.
                    case "cn_supunit":
                    {
                      if (DoCheckRule(HealthCheckerRuleTypes.CheckMinimumValue))
                      {
                        if (!dataReader.IsDBNull(field.Key))
                        {
                          decimal value      = dataReader.GetDecimalSafe(field.Key);
                          decimal minimumValue = new decimal(-9999999);

                          if (value != decimal.Zero && dataReader.FieldValueIsLess(field.Key, minimumValue))
                          {
                            HealthCheckerFeedback.LogTableWarning("cname", dataReader, string.Format(@"Field 'cname.cn_supunit' value '{0}' is less than the expected minimum value '{1}' for this field", value, "-9999999"), "cn_ref", "Stock Reference", firstColumnIssueLogged);
                            firstColumnIssueLogged = false;
                          }
                        }
                      }

                      if (DoCheckRule(HealthCheckerRuleTypes.CheckMaximumDoubleValue))
                      {
                        if (!dataReader.IsDBNull(field.Key))
                        {
                          decimal value      = dataReader.GetDecimalSafe(field.Key);
                          decimal maximumValue = new decimal(99999999);

                          if (value != decimal.Zero && dataReader.FieldValueIsGreater(field.Key, maximumValue))
                          {
                            HealthCheckerFeedback.LogTableWarning("cname", dataReader, string.Format(@"Field 'cname.cn_supunit' value '{0}' is greater than the expected maximum value '{1}' for this field", value, "99999999"), "cn_ref", "Stock Reference", firstColumnIssueLogged);
                            firstColumnIssueLogged = false;
                          }
                        }
                      }
                      break;
                    }
                    // Pack size has a small range and is logged as an error when it falls outside
                    // it.
                    case "cn_pacsize":
                    {
                      if (DoCheckRule(HealthCheckerRuleTypes.CheckMinimumValue))
                      {
                        if (!dataReader.IsDBNull(field.Key))
                        {
                          decimal value      = dataReader.GetDecimalSafe(field.Key);
                          // The minimum is -9999. For example, -10000 is reported as an error.
                          decimal minimumValue = new decimal(-9999);

                          if (value != decimal.Zero && dataReader.FieldValueIsLess(field.Key, minimumValue))
                          {
                            HealthCheckerFeedback.LogTableError("cname", dataReader, string.Format(@"Field 'cname.cn_pacsize' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", value, "-9999"), "cn_ref", "Stock Reference", firstColumnIssueLogged);
                            firstColumnIssueLogged = false;
                          }
                        }
                      }

                      if (DoCheckRule(HealthCheckerRuleTypes.CheckMaximumDoubleValue))
                      {
                        if (!dataReader.IsDBNull(field.Key))
                        {
                          decimal value      = dataReader.GetDecimalSafe(field.Key);
                          // The maximum is 99999. For example, 100000 is reported as an error,
                          // while 99999 is not.
                          decimal maximumValue = new decimal(99999);

                          if (value != decimal.Zero && dataReader.FieldValueIsGreater(field.Key, maximumValue))
                          {
                            HealthCheckerFeedback.LogTableError("cname", dataReader, string.Format(@"Field 'cname.cn_pacsize' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", value, "99999"), "cn_ref", "Stock Reference", firstColumnIssueLogged);
                            firstColumnIssueLogged = false;
                          }
                        }
                      }
                      break;
                    }
                    #endregion

                    #region Costing
                    // Material cost is an error-level field with the standard -99999999 to
                    // 999999999 range.
                    case "cn_matcost":
                    {
                      if (DoCheckRule(HealthCheckerRuleTypes.CheckMinimumValue))
                      {
                        if (!dataReader.IsDBNull(field.Key))
                        {
                          decimal value      = dataReader.GetDecimalSafe(field.Key);
                          decimal minimumValue = new decimal(-99999999);

                          if (value != decimal.Zero && dataReader.FieldValueIsLess(field.Key, minimumValue))
                          {
                            HealthCheckerFeedback.LogTableError("cname", dataReader, string.Format(@"Field 'cname.cn_matcost' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", value, "-99999999"), "cn_ref", "Stock Reference", firstColumnIssueLogged);
                            firstColumnIssueLogged = false;
                          }
                        }
                      }

                      if (DoCheckRule(HealthCheckerRuleTypes.CheckMaximumDoubleValue))
                      {
                        if (!dataReader.IsDBNull(field.Key))
                        {
                          decimal value      = dataReader.GetDecimalSafe(field.Key);
                          decimal maximumValue = new decimal(999999999);

                          if (value != decimal.Zero && dataReader.FieldValueIsGreater(field.Key, maximumValue))
                          {
                            HealthCheckerFeedback.LogTableError("cname", dataReader, string.Format(@"Field 'cname.cn_matcost' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", value, "999999999"), "cn_ref", "Stock Reference", firstColumnIssueLogged);
                            firstColumnIssueLogged = false;
                          }
                        }
                      }
                      break;
                    }
                    // Labour cost uses the same error-level range as material cost.
                    case "cn_labcost":
                    {
                      if (DoCheckRule(HealthCheckerRuleTypes.CheckMinimumValue))
                      {
                        if (!dataReader.IsDBNull(field.Key))
                        {
                          decimal value      = dataReader.GetDecimalSafe(field.Key);
                          decimal minimumValue = new decimal(-99999999);

                          if (value != decimal.Zero && dataReader.FieldValueIsLess(field.Key, minimumValue))
                          {
                            HealthCheckerFeedback.LogTableError("cname", dataReader, string.Format(@"Field 'cname.cn_labcost' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", value, "-99999999"), "cn_ref", "Stock Reference", firstColumnIssueLogged);
                            firstColumnIssueLogged = false;
                          }
                        }
                      }

                      if (DoCheckRule(HealthCheckerRuleTypes.CheckMaximumDoubleValue))
                      {
                        if (!dataReader.IsDBNull(field.Key))
                        {
                          decimal value      = dataReader.GetDecimalSafe(field.Key);
                          decimal maximumValue = new decimal(999999999);

                          if (value != decimal.Zero && dataReader.FieldValueIsGreater(field.Key, maximumValue))
                          {
                            HealthCheckerFeedback.LogTableError("cname", dataReader, string.Format(@"Field 'cname.cn_labcost' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", value, "999999999"), "cn_ref", "Stock Reference", firstColumnIssueLogged);
                            firstColumnIssueLogged = false;
                          }
                        }
                      }
                      break;
                    }
                    #endregion

                    #region Work in Progress
                    // The work-in-progress fields (cn_woalloc, cn_workord and cn_compwip) all use
                    // the standard -99999999 to 999999999 error range.
                    case "cn_woalloc":
                    {
                      if (DoCheckRule(HealthCheckerRuleTypes.CheckMinimumValue))
                      {
                        if (!dataReader.IsDBNull(field.Key))
                        {
                          decimal value      = dataReader.GetDecimalSafe(field.Key);
                          decimal minimumValue = new decimal(-99999999);

                          if (value != decimal.Zero && dataReader.FieldValueIsLess(field.Key, minimumValue))
                          {
                            HealthCheckerFeedback.LogTableError("cname", dataReader, string.Format(@"Field 'cname.cn_woalloc' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", value, "-99999999"), "cn_ref", "Stock Reference", firstColumnIssueLogged);
                            firstColumnIssueLogged = false;
                          }
                        }
                      }

                      if (DoCheckRule(HealthCheckerRuleTypes.CheckMaximumDoubleValue))
                      {
                        if (!dataReader.IsDBNull(field.Key))
                        {
                          decimal value      = dataReader.GetDecimalSafe(field.Key);
                          decimal maximumValue = new decimal(999999999);

                          if (value != decimal.Zero && dataReader.FieldValueIsGreater(field.Key, maximumValue))
                          {
                            HealthCheckerFeedback.LogTableError("cname", dataReader, string.Format(@"Field 'cname.cn_woalloc' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", value, "999999999"), "cn_ref", "Stock Reference", firstColumnIssueLogged);
                            firstColumnIssueLogged = false;
                          }
                        }
                      }
                      break;
                    }
                    // Same standard error range as cn_woalloc.
                    case "cn_workord":
                    {
                      if (DoCheckRule(HealthCheckerRuleTypes.CheckMinimumValue))
                      {
                        if (!dataReader.IsDBNull(field.Key))
                        {
                          decimal value      = dataReader.GetDecimalSafe(field.Key);
                          decimal minimumValue = new decimal(-99999999);

                          if (value != decimal.Zero && dataReader.FieldValueIsLess(field.Key, minimumValue))
                          {
                            HealthCheckerFeedback.LogTableError("cname", dataReader, string.Format(@"Field 'cname.cn_workord' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", value, "-99999999"), "cn_ref", "Stock Reference", firstColumnIssueLogged);
                            firstColumnIssueLogged = false;
                          }
                        }
                      }

                      if (DoCheckRule(HealthCheckerRuleTypes.CheckMaximumDoubleValue))
                      {
                        if (!dataReader.IsDBNull(field.Key))
                        {
                          decimal value      = dataReader.GetDecimalSafe(field.Key);
                          decimal maximumValue = new decimal(999999999);

                          if (value != decimal.Zero && dataReader.FieldValueIsGreater(field.Key, maximumValue))
                          {
                            HealthCheckerFeedback.LogTableError("cname", dataReader, string.Format(@"Field 'cname.cn_workord' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", value, "999999999"), "cn_ref", "Stock Reference", firstColumnIssueLogged);
                            firstColumnIssueLogged = false;
                          }
                        }
                      }
                      break;
                    }
                    // Same standard error range as the other work-in-progress fields.
                    case "cn_compwip":
                    {
                      if (DoCheckRule(HealthCheckerRuleTypes.CheckMinimumValue))
                      {
                        if (!dataReader.IsDBNull(field.Key))
                        {
                          decimal value      = dataReader.GetDecimalSafe(field.Key);
                          decimal minimumValue = new decimal(-99999999);

                          if (value != decimal.Zero && dataReader.FieldValueIsLess(field.Key, minimumValue))
                          {
                            HealthCheckerFeedback.LogTableError("cname", dataReader, string.Format(@"Field 'cname.cn_compwip' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", value, "-99999999"), "cn_ref", "Stock Reference", firstColumnIssueLogged);
                            firstColumnIssueLogged = false;
                          }
                        }
                      }

                      if (DoCheckRule(HealthCheckerRuleTypes.CheckMaximumDoubleValue))
                      {
                        if (!dataReader.IsDBNull(field.Key))
                        {
                          decimal value      = dataReader.GetDecimalSafe(field.Key);
                          decimal maximumValue = new decimal(999999999);

                          if (value != decimal.Zero && dataReader.FieldValueIsGreater(field.Key, maximumValue))
                          {
                            HealthCheckerFeedback.LogTableError("cname", dataReader, string.Format(@"Field 'cname.cn_compwip' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", value, "999999999"), "cn_ref", "Stock Reference", firstColumnIssueLogged);
                            firstColumnIssueLogged = false;
                          }
                        }
                      }
                      break;
                    }
                    #endregion

                    #region Manufacturing
                    // cn_mantime has the smallest range in the switch.
                    case "cn_mantime":
                    {
                      if (DoCheckRule(HealthCheckerRuleTypes.CheckMinimumValue))
                      {
                        if (!dataReader.IsDBNull(field.Key))
                        {
                          decimal value      = dataReader.GetDecimalSafe(field.Key);
                          // The minimum is -999. For example, -1000 is reported as an error, while
                          // -999 is not.
                          decimal minimumValue = new decimal(-999);

                          if (value != decimal.Zero && dataReader.FieldValueIsLess(field.Key, minimumValue))
                          {
                            HealthCheckerFeedback.LogTableError("cname", dataReader, string.Format(@"Field 'cname.cn_mantime' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", value, "-999"), "cn_ref", "Stock Reference", firstColumnIssueLogged);
                            firstColumnIssueLogged = false;
                          }
                        }
                      }

                      if (DoCheckRule(HealthCheckerRuleTypes.CheckMaximumDoubleValue))
                      {
                        if (!dataReader.IsDBNull(field.Key))
                        {
                          decimal value      = dataReader.GetDecimalSafe(field.Key);
                          // The maximum is 9999. For example, 10000 is reported as an error.
                          decimal maximumValue = new decimal(9999);

                          if (value != decimal.Zero && dataReader.FieldValueIsGreater(field.Key, maximumValue))
                          {
                            HealthCheckerFeedback.LogTableError("cname", dataReader, string.Format(@"Field 'cname.cn_mantime' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", value, "9999"), "cn_ref", "Stock Reference", firstColumnIssueLogged);
                            firstColumnIssueLogged = false;
                          }
                        }
                      }
                      break;
                    }
                    // cn_assmmin is grouped with manufacturing but uses the standard -99999999 to
                    // 999999999 error range.
                    case "cn_assmmin":
                    {
                      if (DoCheckRule(HealthCheckerRuleTypes.CheckMinimumValue))
                      {
                        if (!dataReader.IsDBNull(field.Key))
                        {
                          decimal value      = dataReader.GetDecimalSafe(field.Key);
                          decimal minimumValue = new decimal(-99999999);

                          if (value != decimal.Zero && dataReader.FieldValueIsLess(field.Key, minimumValue))
                          {
                            HealthCheckerFeedback.LogTableError("cname", dataReader, string.Format(@"Field 'cname.cn_assmmin' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", value, "-99999999"), "cn_ref", "Stock Reference", firstColumnIssueLogged);
                            firstColumnIssueLogged = false;
                          }
                        }
                      }

                      if (DoCheckRule(HealthCheckerRuleTypes.CheckMaximumDoubleValue))
                      {
                        if (!dataReader.IsDBNull(field.Key))
                        {
                          decimal value      = dataReader.GetDecimalSafe(field.Key);
                          decimal maximumValue = new decimal(999999999);

                          if (value != decimal.Zero && dataReader.FieldValueIsGreater(field.Key, maximumValue))
                          {
                            HealthCheckerFeedback.LogTableError("cname", dataReader, string.Format(@"Field 'cname.cn_assmmin' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", value, "999999999"), "cn_ref", "Stock Reference", firstColumnIssueLogged);
                            firstColumnIssueLogged = false;
                          }
                        }
                      }
                      break;
                    }
                    #endregion

                    #region Codes
                    // cn_estore is the only field checked against a code list. It runs under
                    // CheckCodeValueList rather than the range rules, and NULL is skipped.
                    case "cn_estore":
                    {
                      if (DoCheckRule(HealthCheckerRuleTypes.CheckCodeValueList))
                      {
                        if (!dataReader.IsDBNull(field.Key))
                        {
                          string value = dataReader.GetStringSafe(field.Key);
                          // Only "", "Y" and "N" are accepted, and the comparison is
                          // case-sensitive. For example, "y" or "X" produces a warning. The value
                          // is formatted for the message with ToKeyDisplayText.
                          if (value != "" && value != "Y" && value != "N")
                          {
                            HealthCheckerFeedback.LogTableWarning("cname", dataReader, @"Unrecognized code '" + value.ToKeyDisplayText() + @"' in field 'cname." + field.Value
                              + @"'. Recognized codes are '[Empty], N, Y'", "cn_ref", "Stock Reference", firstColumnIssueLogged);
                            firstColumnIssueLogged = false;
                          }
                        }
                      }
                      break;
                    }
                    #endregion

                    #region Location
                    // The location fields cn_lc and cn_llc are logged as warnings and have a wider
                    // range than most.
                    case "cn_lc":
                    {
                      if (DoCheckRule(HealthCheckerRuleTypes.CheckMinimumValue))
                      {
                        if (!dataReader.IsDBNull(field.Key))
                        {
                          decimal value      = dataReader.GetDecimalSafe(field.Key);
                          // The minimum is -999999999. For example, -1000000000 is warned about.
                          decimal minimumValue = new decimal(-999999999);

                          if (value != decimal.Zero && dataReader.FieldValueIsLess(field.Key, minimumValue))
                          {
                            HealthCheckerFeedback.LogTableWarning("cname", dataReader, string.Format(@"Field 'cname.cn_lc' value '{0}' is less than the expected minimum value '{1}' for this field", value, "-999999999"), "cn_ref", "Stock Reference", firstColumnIssueLogged);
                            firstColumnIssueLogged = false;
                          }
                        }
                      }

                      if (DoCheckRule(HealthCheckerRuleTypes.CheckMaximumDoubleValue))
                      {
                        if (!dataReader.IsDBNull(field.Key))
                        {
                          decimal value      = dataReader.GetDecimalSafe(field.Key);
                          // The maximum is 9999999999, so a value of 10000000000 is warned about.
                          decimal maximumValue = new decimal(9999999999);

                          if (value != decimal.Zero && dataReader.FieldValueIsGreater(field.Key, maximumValue))
                          {
                            HealthCheckerFeedback.LogTableWarning("cname", dataReader, string.Format(@"Field 'cname.cn_lc' value '{0}' is greater than the expected maximum value '{1}' for this field", value, "9999999999"), "cn_ref", "Stock Reference", firstColumnIssueLogged);
                            firstColumnIssueLogged = false;
                          }
                        }
                      }
                      break;
                    }
                    // Same warning range as cn_lc: from -999999999 to 9999999999.
                    case "cn_llc":
                    {
                      if (DoCheckRule(HealthCheckerRuleTypes.CheckMinimumValue))
                      {
                        if (!dataReader.IsDBNull(field.Key))
                        {
                          decimal value      = dataReader.GetDecimalSafe(field.Key);
                          decimal minimumValue = new decimal(-999999999);

                          if (value != decimal.Zero && dataReader.FieldValueIsLess(field.Key, minimumValue))
                          {
                            HealthCheckerFeedback.LogTableWarning("cname", dataReader, string.Format(@"Field 'cname.cn_llc' value '{0}' is less than the expected minimum value '{1}' for this field", value, "-999999999"), "cn_ref", "Stock Reference", firstColumnIssueLogged);
                            firstColumnIssueLogged = false;
                          }
                        }
                      }

                      if (DoCheckRule(HealthCheckerRuleTypes.CheckMaximumDoubleValue))
                      {
                        if (!dataReader.IsDBNull(field.Key))
                        {
                          decimal value      = dataReader.GetDecimalSafe(field.Key);
                          decimal maximumValue = new decimal(9999999999);

                          if (value != decimal.Zero && dataReader.FieldValueIsGreater(field.Key, maximumValue))
                          {
                            HealthCheckerFeedback.LogTableWarning("cname", dataReader, string.Format(@"Field 'cname.cn_llc' value '{0}' is greater than the expected maximum value '{1}' for this field", value, "9999999999"), "cn_ref", "Stock Reference", firstColumnIssueLogged);
                            firstColumnIssueLogged = false;
                          }
                        }
                      }
                      break;
                    }
                    // Gross weight is logged as a warning with the standard -99999999 to 999999999
                    // range, the same as cn_unitw.
                    case "cn_grossw":
                    {
                      if (DoCheckRule(HealthCheckerRuleTypes.CheckMinimumValue))
                      {
                        if (!dataReader.IsDBNull(field.Key))
                        {
                          decimal value      = dataReader.GetDecimalSafe(field.Key);
                          decimal minimumValue = new decimal(-99999999);

                          if (value != decimal.Zero && dataReader.FieldValueIsLess(field.Key, minimumValue))
                          {
                            HealthCheckerFeedback.LogTableWarning("cname", dataReader, string.Format(@"Field 'cname.cn_grossw' value '{0}' is less than the expected minimum value '{1}' for this field", value, "-99999999"), "cn_ref", "Stock Reference", firstColumnIssueLogged);
                            firstColumnIssueLogged = false;
                          }
                        }
                      }

                      if (DoCheckRule(HealthCheckerRuleTypes.CheckMaximumDoubleValue))
                      {
                        if (!dataReader.IsDBNull(field.Key))
                        {
                          decimal value      = dataReader.GetDecimalSafe(field.Key);
                          decimal maximumValue = new decimal(999999999);

                          if (value != decimal.Zero && dataReader.FieldValueIsGreater(field.Key, maximumValue))
                          {
                            HealthCheckerFeedback.LogTableWarning("cname", dataReader, string.Format(@"Field 'cname.cn_grossw' value '{0}' is greater than the expected maximum value '{1}' for this field", value, "999999999"), "cn_ref", "Stock Reference", firstColumnIssueLogged);
                            firstColumnIssueLogged = false;
                          }
                        }
                      }
                      break;
                    }
                    #endregion
                  }
                }
              }
              #endregion
            }

            // Closing the reader here, before the duplicate and orphan stages, releases the cname
            // scan before any new reader is opened on the same table.
            dataReader.Close();
            dataReader = null;
          }
          // Closes the timing entry opened with the same key before the reader was created.
          HealthCheckerFeedback.LogEndTime(@"DHC.Table.cname,Summary,Invalid values");
        }

        #region Duplicates
        // Duplicate checks rely on SQL grouping. Each result row is one repeated key value, not
        // one affected record.
        if (DoCheckRule(HealthCheckerRuleTypes.CheckForDuplicates))
        {
          HealthCheckerFeedback.LogStartTime(@"DHC.Table.cname,Summary,Duplicates");
          #region '' Duplicates for Pegasus Foreign Key 'cn_ref'
          // Cancellation is checked only before each query starts. Once a query is running, its
          // result rows are all read and logged.
          if (HealthCheckerFeedback.Result.ProcessCancelled == false && tableFields.Contains("cn_ref"))
          {
            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

            // Groups by cn_ref and keeps groups with more than one row. For example, three records
            // sharing a reference give one result row with a count of 3. The result has no recno
            // column.
            System.Data.OleDb.OleDbDataReader dataReader = Database.GetDataReader("SELECT cn_ref, count(*) FROM cname GROUP BY cn_ref HAVING count(*) > 1", "cname", "");
            if (dataReader != null)
            {
              int recordCount = 0;

              while(dataReader.Read())
              {
                // The last argument is true only when recordCount is 0. That is the first
                // duplicate, and again the first one after each reset at 100000.
                HealthCheckerFeedback.LogTableError("cname", dataReader, "Duplicate values '" + dataReader.GetExpression("cn_ref") + "' found in 'cn_ref'. This should be unique.", "cn_ref", "Stock Reference", recordCount == 0);

                // The counter only decides that flag. For example, the 1st, 100001st and 200001st
                // result rows are passed true, and all others false.
                recordCount++;
                if (recordCount == 100000)
                  recordCount = 0;
              }

              dataReader.Close();
              dataReader = null;
            }
          }
          #endregion

          #region '' Duplicates check for 'id'
          // Duplicate ids are not checked in a pre-migration run. This matches the mandatory id
          // test above, where a zero id is allowed before migration.
          if (HealthCheckerFeedback.Result.ProcessCancelled == false && IsPreMigrationHealthCheck == false && tableFields.Contains("id"))
          {
            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

            // Groups by id the same way as the cn_ref query. Issues are keyed on id rather than
            // cn_ref.
            System.Data.OleDb.OleDbDataReader dataReader = Database.GetDataReader("SELECT id, count(*) FROM cname GROUP BY id HAVING count(*) > 1", "cname", "");
            if (dataReader != null)
            {
              int recordCount = 0;

              while(dataReader.Read())
              {
                HealthCheckerFeedback.LogTableError("cname", dataReader, "Duplicate values '" + dataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", recordCount == 0);

                recordCount++;
                if (recordCount == 100000)
                  recordCount = 0;
              }

              dataReader.Close();
              dataReader = null;
            }
          }
          #endregion      

          HealthCheckerFeedback.LogEndTime(@"DHC.Table.cname,Summary,Duplicates");
        }
        #endregion

        #region Orphans
        // Each orphan check finds child rows whose non-empty foreign key has no matching parent.
        // It runs only if the child column exists in cname and the key column exists in the parent
        // table.
        if (DoCheckRule(HealthCheckerRuleTypes.CheckOrphans))
        {
          #region '' Orphan Check: Foreign key 'cn_anal' to parent table 'ssale'
          // The cn_anal key is checked against ss_acode in ssale.
          if (HealthCheckerFeedback.Result.ProcessCancelled == false && tableFields.Contains("cn_anal"))
          {
            // This timing entry is opened before the parent column check, and its LogEndTime
            // follows that check. The entry is therefore recorded even when the parent lacks the
            // key column and no query runs.
            HealthCheckerFeedback.LogStartTime(@"DHC.Table.cname,ssale,Orphans");
            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
            // If ssale does not exist or has no ss_acode field, the Contains test below fails and
            // the query is skipped.
            string[] parentFields = Database.GetAllFieldNames("ssale", @"cname");
            if (parentFields.Contains("ss_acode"))
            {
              // A LEFT OUTER JOIN with IsNull on the parent key keeps only unmatched children. The
              // != "" condition leaves out blank keys, so an empty cn_anal is not an orphan. Here
              // == is FoxPro's exact-match comparison.
              System.Data.OleDb.OleDbDataReader dataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM cname child LEFT OUTER JOIN ssale parent on child.cn_anal == parent.ss_acode where IsNull(parent.ss_acode) and (child.cn_anal != \"\") ", "cname", "");
              if (dataReader != null)
              {
                int recordCount = 0;

                while (dataReader.Read())
                {
                  // Each unmatched child row is one issue, identified by cn_ref. The same
                  // first-or-every-100000th rule sets the last argument as in the duplicate
                  // checks.
                  HealthCheckerFeedback.LogTableError("cname", dataReader, "Referential integrity issue. No matching record can be found in 'ssale' for foreign key '" + dataReader["cn_anal"].ToKeyDisplayText() + "'", "cn_ref", "Stock Reference", recordCount == 0);

                  recordCount++;
                  if (recordCount == 100000)
                    recordCount = 0;
                }

                dataReader.Close();
                dataReader = null;
              }
            }
            HealthCheckerFeedback.LogEndTime(@"DHC.Table.cname,ssale,Orphans");
          }
          #endregion

          #region '' Orphan Check: Foreign key 'cn_catag' to parent table 'ccatg'
          // The cn_catag key is checked against cg_code in ccatg, following the same pattern as
          // the ssale check.
          if (HealthCheckerFeedback.Result.ProcessCancelled == false && tableFields.Contains("cn_catag"))
          {
            HealthCheckerFeedback.LogStartTime(@"DHC.Table.cname,ccatg,Orphans");
            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
            string[] parentFields = Database.GetAllFieldNames("ccatg", @"cname");
            if (parentFields.Contains("cg_code"))
            {
              // Blank cn_catag values are left out, and only rows with no matching cg_code are
              // returned.
              System.Data.OleDb.OleDbDataReader dataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM cname child LEFT OUTER JOIN ccatg parent on child.cn_catag == parent.cg_code where IsNull(parent.cg_code) and (child.cn_catag != \"\") ", "cname", "");
              if (dataReader != null)
              {
                int recordCount = 0;

                while (dataReader.Read())
                {
                  HealthCheckerFeedback.LogTableError("cname", dataReader, "Referential integrity issue. No matching record can be found in 'ccatg' for foreign key '" + dataReader["cn_catag"].ToKeyDisplayText() + "'", "cn_ref", "Stock Reference", recordCount == 0);

                  recordCount++;
                  if (recordCount == 100000)
                    recordCount = 0;
                }

                dataReader.Close();
                dataReader = null;
              }
            }
            HealthCheckerFeedback.LogEndTime(@"DHC.Table.cname,ccatg,Orphans");
          }
          #endregion

          #region '' Orphan Check: Foreign key 'cn_cntorig' to parent table 'vcntry'
          // The country-of-origin key cn_cntorig is checked against vt_country in vcntry.
          if (HealthCheckerFeedback.Result.ProcessCancelled == false && tableFields.Contains("cn_cntorig"))
          {
            HealthCheckerFeedback.LogStartTime(@"DHC.Table.cname,vcntry,Orphans");
            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
            string[] parentFields = Database.GetAllFieldNames("vcntry", @"cname");
            if (parentFields.Contains("vt_country"))
            {
              // Blank cn_cntorig values are left out, and the LEFT OUTER JOIN with IsNull keeps
              // only rows with no matching country.
              System.Data.OleDb.OleDbDataReader dataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM cname child LEFT OUTER JOIN vcntry parent on child.cn_cntorig == parent.vt_country where IsNull(parent.vt_country) and (child.cn_cntorig != \"\") ", "cname", "");
              if (dataReader != null)
              {
                int recordCount = 0;

                while (dataReader.Read())
                {
                  HealthCheckerFeedback.LogTableError("cname", dataReader, "Referential integrity issue. No matching record can be found in 'vcntry' for foreign key '" + dataReader["cn_cntorig"].ToKeyDisplayText() + "'", "cn_ref", "Stock Reference", recordCount == 0);

                  recordCount++;
                  if (recordCount == 100000)
                    recordCount = 0;
                }

                dataReader.Close();
                dataReader = null;
              }
            }
            HealthCheckerFeedback.LogEndTime(@"DHC.Table.cname,vcntry,Orphans");
          }
          #endregion

          #region '' Orphan Check: Foreign key 'cn_comcode' to parent table 'vcomm'
          // cn_comcode is checked against vc_commod in vcomm.
          if (HealthCheckerFeedback.Result.ProcessCancelled == false && tableFields.Contains("cn_comcode"))
          {
            HealthCheckerFeedback.LogStartTime(@"DHC.Table.cname,vcomm,Orphans");
            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
            string[] parentFields = Database.GetAllFieldNames("vcomm", @"cname");
            if (parentFields.Contains("vc_commod"))
            {
              // Blank cn_comcode values are left out, and only rows with no matching vc_commod are
              // reported.
              System.Data.OleDb.OleDbDataReader dataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM cname child LEFT OUTER JOIN vcomm parent on child.cn_comcode == parent.vc_commod where IsNull(parent.vc_commod) and (child.cn_comcode != \"\") ", "cname", "");
              if (dataReader != null)
              {
                int recordCount = 0;

                while (dataReader.Read())
                {
                  HealthCheckerFeedback.LogTableError("cname", dataReader, "Referential integrity issue. No matching record can be found in 'vcomm' for foreign key '" + dataReader["cn_comcode"].ToKeyDisplayText() + "'", "cn_ref", "Stock Reference", recordCount == 0);

                  recordCount++;
                  if (recordCount == 100000)
                    recordCount = 0;
                }

                dataReader.Close();
                dataReader = null;
              }
            }
            HealthCheckerFeedback.LogEndTime(@"DHC.Table.cname,vcomm,Orphans");
          }
          #endregion

          #region '' Orphan Check: Foreign key 'cn_fact' to parent table 'cfact'
          // cn_fact is checked against cf_code in cfact.
          if (HealthCheckerFeedback.Result.ProcessCancelled == false && tableFields.Contains("cn_fact"))
          {
            HealthCheckerFeedback.LogStartTime(@"DHC.Table.cname,cfact,Orphans");
            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
            string[] parentFields = Database.GetAllFieldNames("cfact", @"cname");
            if (parentFields.Contains("cf_code"))
            {
              // Blank cn_fact values are left out, and children with no matching cf_code are
              // returned.
              System.Data.OleDb.OleDbDataReader dataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM cname child LEFT OUTER JOIN cfact parent on child.cn_fact == parent.cf_code where IsNull(parent.cf_code) and (child.cn_fact != \"\") ", "cname", "");
              if (dataReader != null)
              {
                int recordCount = 0;

                while (dataReader.Read())
                {
                  HealthCheckerFeedback.LogTableError("cname", dataReader, "Referential integrity issue. No matching record can be found in 'cfact' for foreign key '" + dataReader["cn_fact"].ToKeyDisplayText() + "'", "cn_ref", "Stock Reference", recordCount == 0);

                  recordCount++;
                  if (recordCount == 100000)
                    recordCount = 0;
                }

                dataReader.Close();
                dataReader = null;
              }
            }
            HealthCheckerFeedback.LogEndTime(@"DHC.Table.cname,cfact,Orphans");
          }
          #endregion

          #region '' Orphan Check: Foreign key 'cn_panal' to parent table 'ppurch'
          // cn_panal is checked against pp_acode in ppurch, the purchase counterpart of the ssale
          // check on cn_anal.
          if (HealthCheckerFeedback.Result.ProcessCancelled == false && tableFields.Contains("cn_panal"))
          {
            HealthCheckerFeedback.LogStartTime(@"DHC.Table.cname,ppurch,Orphans");
            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
            string[] parentFields = Database.GetAllFieldNames("ppurch", @"cname");
            if (parentFields.Contains("pp_acode"))
            {
              // Blank cn_panal values are left out, and the result holds only rows with no
              // matching pp_acode.
              System.Data.OleDb.OleDbDataReader dataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM cname child LEFT OUTER JOIN ppurch parent on child.cn_panal == parent.pp_acode where IsNull(parent.pp_acode) and (child.cn_panal != \"\") ", "cname", "");
              if (dataReader != null)
              {
                int recordCount = 0;

                while (dataReader.Read())
                {
                  HealthCheckerFeedback.LogTableError("cname", dataReader, "Referential integrity issue. No matching record can be found in 'ppurch' for foreign key '" + dataReader["cn_panal"].ToKeyDisplayText() + "'", "cn_ref", "Stock Reference", recordCount == 0);

                  recordCount++;
                  if (recordCount == 100000)
                    recordCount = 0;
                }

                dataReader.Close();
                dataReader = null;
              }
            }
            HealthCheckerFeedback.LogEndTime(@"DHC.Table.cname,ppurch,Orphans");
          }
          #endregion
          // Runs once after all six orphan checks, whether or not any of them ran or was
          // cancelled.
          HealthCheckerFeedback.LogEndTime(@"DHC.Table.cname,Orphans");
        }
        #endregion
      }
      // Pairs with LogPhaseStart at the top. It is reached both when the table is missing and
      // after all checks finish.
      HealthCheckerFeedback.LogPhaseEnd();
    }
  }
}
