/*
 * Validates every row of the wenrol table and reports bad data through HealthCheckerFeedback,
 * skipping the whole table when it does not exist. It first builds three column lists from the
 * table's real field names: string columns read only to catch read failures, date columns checked
 * for very old years, and columns checked for blank values, recognised codes and min/max ranges.
 * One reader then streams all rows through those lists, using a shared bIsFirstRow flag and a
 * per-row set of failed fields. After that, separate GROUP BY queries report duplicate keys and
 * LEFT OUTER JOIN queries report child rows with no parent in wparm or wname. Everything runs
 * between LogPhaseStart and LogPhaseEnd, and the cancel flag is tested before the row loop and
 * each later query.
 */
#region using
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;
using System.Linq;

using Pegasus.Opera3SE;
using Pegasus.Opera3SE.DatabaseHealthChecker;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
#endregion

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
  internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
  {
    /// <summary>
    /// Runs every enabled check on the wenrol table in a fixed order: the invalid-value row scan,
    /// then duplicates, then orphans. Each check only looks at columns that really exist in the
    /// table, so an older or partial table yields fewer checks rather than query errors. Results go
    /// only to HealthCheckerFeedback, and the method returns nothing.
    /// </summary>
    private void ValidateTable_wenrol()
    {
      // Phase Start: Table wenrol
      HealthCheckerFeedback.LogPhaseStart("Table wenrol", "wenrol", "Emp. Auto Enrol");

      // If table does not exist then do not process it
      if (!Database.DoesTableExist("wenrol"))
      {
        // Closing the phase before the early return keeps each LogPhaseStart paired with exactly
        // one LogPhaseEnd, even when the table is absent.
        HealthCheckerFeedback.LogPhaseEnd();
        // No reader is opened on this path, so there is nothing to close before returning.
        return;
      }

      // Get all field names from the table
      var oAllTableFieldNames = Database.GetAllFieldNames("wenrol", "");

      // Select fields
      //==============
      var oSelectFields_String = new List<string>();

      // Columns in this list are not validated against any rule. Each one is read with ToString so
      // that values the provider cannot convert, such as an oversized decimal, are reported as
      // read errors. The same ProcessString rule gates every entry, so either all of the present
      // columns below are added or none are.
      if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Integrity_ProcessString))
      {
        // The Contains test keeps the list limited to columns this table version actually has.
        // Indexing a missing column by name in the row loop would throw.
        if (oAllTableFieldNames.Contains("id"))
          oSelectFields_String.Add("id");
      }
      // Same pattern as above. The rule check and the existence check must both pass before the
      // column is added to the read-test list.
      if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Integrity_ProcessString))
      {
        if (oAllTableFieldNames.Contains("wae_lcat"))
          oSelectFields_String.Add("wae_lcat");
      }
      if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Integrity_ProcessString))
      {
        if (oAllTableFieldNames.Contains("wae_ccat"))
          oSelectFields_String.Add("wae_ccat");
      }
      if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Integrity_ProcessString))
      {
        if (oAllTableFieldNames.Contains("wae_lstat"))
          oSelectFields_String.Add("wae_lstat");
      }
      if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Integrity_ProcessString))
      {
        if (oAllTableFieldNames.Contains("wae_cstat"))
          oSelectFields_String.Add("wae_cstat");
      }
      if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Integrity_ProcessString))
      {
        if (oAllTableFieldNames.Contains("wae_pptyp"))
          oSelectFields_String.Add("wae_pptyp");
      }
      if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Integrity_ProcessString))
      {
        if (oAllTableFieldNames.Contains("wae_pnotyp"))
          oSelectFields_String.Add("wae_pnotyp");
      }
      if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Integrity_ProcessString))
      {
        if (oAllTableFieldNames.Contains("wae_opmthd"))
          oSelectFields_String.Add("wae_opmthd");
      }
      // The string list ends with wae_ppstat. Its order only affects the order in which read
      // errors are logged for one row.
      if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Integrity_ProcessString))
      {
        if (oAllTableFieldNames.Contains("wae_cpstat"))
          oSelectFields_String.Add("wae_cpstat");
      }
      if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Integrity_ProcessString))
      {
        if (oAllTableFieldNames.Contains("wae_ppstat"))
          oSelectFields_String.Add("wae_ppstat");
      }

      // Each entry holds the reader ordinal as Key and the column name as Value. The +1 skips the
      // recno column that the scan query puts before the table's own columns. For example, if
      // datecreated is at index 2 in oAllTableFieldNames, it is read from ordinal 3.
      var oSelectFields_Date = new List<KeyValuePair<int, string>>();

      // Each date column is gated by the ProcessDate rule and by whether it exists. The rule is
      // checked per column in the same way as in the string list.
      if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Integrity_ProcessDate))
      {
        // GetArrayIndex is only called after Contains has succeeded, so the ordinal is always
        // built from a column that is present.
        if (oAllTableFieldNames.Contains("datecreated"))
          oSelectFields_Date.Add(new KeyValuePair<int, string>(oAllTableFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
      }
      if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Integrity_ProcessDate))
      {
        if (oAllTableFieldNames.Contains("datemodified"))
          oSelectFields_Date.Add(new KeyValuePair<int, string>(oAllTableFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
      }
      if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Integrity_ProcessDate))
      {
        if (oAllTableFieldNames.Contains("wae_ppedt"))
          oSelectFields_Date.Add(new KeyValuePair<int, string>(oAllTableFieldNames.GetArrayIndex("wae_ppedt") + 1, "wae_ppedt"));
      }
      if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Integrity_ProcessDate))
      {
        if (oAllTableFieldNames.Contains("wae_jndt"))
          oSelectFields_Date.Add(new KeyValuePair<int, string>(oAllTableFieldNames.GetArrayIndex("wae_jndt") + 1, "wae_jndt"));
      }
      if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Integrity_ProcessDate))
      {
        if (oAllTableFieldNames.Contains("wae_cesdt"))
          oSelectFields_Date.Add(new KeyValuePair<int, string>(oAllTableFieldNames.GetArrayIndex("wae_cesdt") + 1, "wae_cesdt"));
      }
      if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Integrity_ProcessDate))
      {
        if (oAllTableFieldNames.Contains("wae_prpsdt"))
          oSelectFields_Date.Add(new KeyValuePair<int, string>(oAllTableFieldNames.GetArrayIndex("wae_prpsdt") + 1, "wae_prpsdt"));
      }
      if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Integrity_ProcessDate))
      {
        if (oAllTableFieldNames.Contains("wae_prpedt"))
          oSelectFields_Date.Add(new KeyValuePair<int, string>(oAllTableFieldNames.GetArrayIndex("wae_prpedt") + 1, "wae_prpedt"));
      }
      if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Integrity_ProcessDate))
      {
        if (oAllTableFieldNames.Contains("wae_lejfdt"))
          oSelectFields_Date.Add(new KeyValuePair<int, string>(oAllTableFieldNames.GetArrayIndex("wae_lejfdt") + 1, "wae_lejfdt"));
      }
      if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Integrity_ProcessDate))
      {
        if (oAllTableFieldNames.Contains("wae_cejfdt"))
          oSelectFields_Date.Add(new KeyValuePair<int, string>(oAllTableFieldNames.GetArrayIndex("wae_cejfdt") + 1, "wae_cejfdt"));
      }
      if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Integrity_ProcessDate))
      {
        if (oAllTableFieldNames.Contains("wae_lejrdt"))
          oSelectFields_Date.Add(new KeyValuePair<int, string>(oAllTableFieldNames.GetArrayIndex("wae_lejrdt") + 1, "wae_lejrdt"));
      }
      if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Integrity_ProcessDate))
      {
        if (oAllTableFieldNames.Contains("wae_cejrdt"))
          oSelectFields_Date.Add(new KeyValuePair<int, string>(oAllTableFieldNames.GetArrayIndex("wae_cejrdt") + 1, "wae_cejrdt"));
      }
      if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Integrity_ProcessDate))
      {
        if (oAllTableFieldNames.Contains("wae_lnefdt"))
          oSelectFields_Date.Add(new KeyValuePair<int, string>(oAllTableFieldNames.GetArrayIndex("wae_lnefdt") + 1, "wae_lnefdt"));
      }
      if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Integrity_ProcessDate))
      {
        if (oAllTableFieldNames.Contains("wae_cnefdt"))
          oSelectFields_Date.Add(new KeyValuePair<int, string>(oAllTableFieldNames.GetArrayIndex("wae_cnefdt") + 1, "wae_cnefdt"));
      }
      if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Integrity_ProcessDate))
      {
        if (oAllTableFieldNames.Contains("wae_lewfdt"))
          oSelectFields_Date.Add(new KeyValuePair<int, string>(oAllTableFieldNames.GetArrayIndex("wae_lewfdt") + 1, "wae_lewfdt"));
      }
      if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Integrity_ProcessDate))
      {
        if (oAllTableFieldNames.Contains("wae_cewfdt"))
          oSelectFields_Date.Add(new KeyValuePair<int, string>(oAllTableFieldNames.GetArrayIndex("wae_cewfdt") + 1, "wae_cewfdt"));
      }
      if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Integrity_ProcessDate))
      {
        if (oAllTableFieldNames.Contains("wae_opidt"))
          oSelectFields_Date.Add(new KeyValuePair<int, string>(oAllTableFieldNames.GetArrayIndex("wae_opidt") + 1, "wae_opidt"));
      }
      if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Integrity_ProcessDate))
      {
        if (oAllTableFieldNames.Contains("wae_oedt"))
          oSelectFields_Date.Add(new KeyValuePair<int, string>(oAllTableFieldNames.GetArrayIndex("wae_oedt") + 1, "wae_oedt"));
      }
      if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Integrity_ProcessDate))
      {
        if (oAllTableFieldNames.Contains("wae_aedt"))
          oSelectFields_Date.Add(new KeyValuePair<int, string>(oAllTableFieldNames.GetArrayIndex("wae_aedt") + 1, "wae_aedt"));
      }
      if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Integrity_ProcessDate))
      {
        if (oAllTableFieldNames.Contains("wae_ccdt"))
          oSelectFields_Date.Add(new KeyValuePair<int, string>(oAllTableFieldNames.GetArrayIndex("wae_ccdt") + 1, "wae_ccdt"));
      }
      if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Integrity_ProcessDate))
      {
        if (oAllTableFieldNames.Contains("wae_aeidt"))
          oSelectFields_Date.Add(new KeyValuePair<int, string>(oAllTableFieldNames.GetArrayIndex("wae_aeidt") + 1, "wae_aeidt"));
      }
      if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Integrity_ProcessDate))
      {
        if (oAllTableFieldNames.Contains("wae_coidt"))
          oSelectFields_Date.Add(new KeyValuePair<int, string>(oAllTableFieldNames.GetArrayIndex("wae_coidt") + 1, "wae_coidt"));
      }
      if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Integrity_ProcessDate))
      {
        if (oAllTableFieldNames.Contains("wae_oidt"))
          oSelectFields_Date.Add(new KeyValuePair<int, string>(oAllTableFieldNames.GetArrayIndex("wae_oidt") + 1, "wae_oidt"));
      }
      if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Integrity_ProcessDate))
      {
        if (oAllTableFieldNames.Contains("wae_jnidt"))
          oSelectFields_Date.Add(new KeyValuePair<int, string>(oAllTableFieldNames.GetArrayIndex("wae_jnidt") + 1, "wae_jnidt"));
      }
      if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Integrity_ProcessDate))
      {
        if (oAllTableFieldNames.Contains("wae_qsidt"))
          oSelectFields_Date.Add(new KeyValuePair<int, string>(oAllTableFieldNames.GetArrayIndex("wae_qsidt") + 1, "wae_qsidt"));
      }
      if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Integrity_ProcessDate))
      {
        if (oAllTableFieldNames.Contains("wae_ambdt"))
          oSelectFields_Date.Add(new KeyValuePair<int, string>(oAllTableFieldNames.GetArrayIndex("wae_ambdt") + 1, "wae_ambdt"));
      }
      if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Integrity_ProcessDate))
      {
        if (oAllTableFieldNames.Contains("wae_pnodt"))
          oSelectFields_Date.Add(new KeyValuePair<int, string>(oAllTableFieldNames.GetArrayIndex("wae_pnodt") + 1, "wae_pnodt"));
      }
      if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Integrity_ProcessDate))
      {
        if (oAllTableFieldNames.Contains("wae_oposdt"))
          oSelectFields_Date.Add(new KeyValuePair<int, string>(oAllTableFieldNames.GetArrayIndex("wae_oposdt") + 1, "wae_oposdt"));
      }
      if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Integrity_ProcessDate))
      {
        if (oAllTableFieldNames.Contains("wae_opoedt"))
          oSelectFields_Date.Add(new KeyValuePair<int, string>(oAllTableFieldNames.GetArrayIndex("wae_opoedt") + 1, "wae_opoedt"));
      }
      if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Integrity_ProcessDate))
      {
        if (oAllTableFieldNames.Contains("wae_opodt"))
          oSelectFields_Date.Add(new KeyValuePair<int, string>(oAllTableFieldNames.GetArrayIndex("wae_opodt") + 1, "wae_opodt"));
      }
      // The sq_ columns are handled exactly like the wae_ date columns. Only their presence in the
      // table decides whether they are checked.
      if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Integrity_ProcessDate))
      {
        if (oAllTableFieldNames.Contains("sq_crdate"))
          oSelectFields_Date.Add(new KeyValuePair<int, string>(oAllTableFieldNames.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
      }
      if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Integrity_ProcessDate))
      {
        if (oAllTableFieldNames.Contains("sq_amdate"))
          oSelectFields_Date.Add(new KeyValuePair<int, string>(oAllTableFieldNames.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));
      }
      if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Integrity_ProcessDate))
      {
        if (oAllTableFieldNames.Contains("wae_raedt"))
          oSelectFields_Date.Add(new KeyValuePair<int, string>(oAllTableFieldNames.GetArrayIndex("wae_raedt") + 1, "wae_raedt"));
      }
      if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Integrity_ProcessDate))
      {
        if (oAllTableFieldNames.Contains("wae_reidt"))
          oSelectFields_Date.Add(new KeyValuePair<int, string>(oAllTableFieldNames.GetArrayIndex("wae_reidt") + 1, "wae_reidt"));
      }
      if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Integrity_ProcessDate))
      {
        if (oAllTableFieldNames.Contains("wae_cycdt"))
          oSelectFields_Date.Add(new KeyValuePair<int, string>(oAllTableFieldNames.GetArrayIndex("wae_cycdt") + 1, "wae_cycdt"));
      }
      if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Integrity_ProcessDate))
      {
        // wae_nwddt is the last date column checked. A column added to the table needs an entry
        // here before its dates are validated.
        if (oAllTableFieldNames.Contains("wae_nwddt"))
          oSelectFields_Date.Add(new KeyValuePair<int, string>(oAllTableFieldNames.GetArrayIndex("wae_nwddt") + 1, "wae_nwddt"));
      }

      // Unlike the two lists above, this list is built without any rule check. The blank, code and
      // range rules are tested per column inside the switch in the row loop, so a column whose
      // rules are all disabled is still visited but logs nothing.
      var oSelectFields_Blank = new List<KeyValuePair<int, string>>();

      // id, datecreated, datemodified, state and wae_ref are checked for missing values. The
      // remaining columns are checked for codes and ranges in the switch below.
      if (oAllTableFieldNames.Contains("id"))
        oSelectFields_Blank.Add(new KeyValuePair<int, string>(oAllTableFieldNames.GetArrayIndex("id") + 1, "id"));
      if (oAllTableFieldNames.Contains("datecreated"))
        oSelectFields_Blank.Add(new KeyValuePair<int, string>(oAllTableFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
      if (oAllTableFieldNames.Contains("datemodified"))
        oSelectFields_Blank.Add(new KeyValuePair<int, string>(oAllTableFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
      if (oAllTableFieldNames.Contains("state"))
        oSelectFields_Blank.Add(new KeyValuePair<int, string>(oAllTableFieldNames.GetArrayIndex("state") + 1, "state"));
      if (oAllTableFieldNames.Contains("wae_ref"))
        oSelectFields_Blank.Add(new KeyValuePair<int, string>(oAllTableFieldNames.GetArrayIndex("wae_ref") + 1, "wae_ref"));
      if (oAllTableFieldNames.Contains("wae_lcat"))
        oSelectFields_Blank.Add(new KeyValuePair<int, string>(oAllTableFieldNames.GetArrayIndex("wae_lcat") + 1, "wae_lcat"));
      if (oAllTableFieldNames.Contains("wae_ccat"))
        oSelectFields_Blank.Add(new KeyValuePair<int, string>(oAllTableFieldNames.GetArrayIndex("wae_ccat") + 1, "wae_ccat"));
      if (oAllTableFieldNames.Contains("wae_lstat"))
        oSelectFields_Blank.Add(new KeyValuePair<int, string>(oAllTableFieldNames.GetArrayIndex("wae_lstat") + 1, "wae_lstat"));
      if (oAllTableFieldNames.Contains("wae_cstat"))
        oSelectFields_Blank.Add(new KeyValuePair<int, string>(oAllTableFieldNames.GetArrayIndex("wae_cstat") + 1, "wae_cstat"));
      if (oAllTableFieldNames.Contains("wae_pptyp"))
        oSelectFields_Blank.Add(new KeyValuePair<int, string>(oAllTableFieldNames.GetArrayIndex("wae_pptyp") + 1, "wae_pptyp"));
      if (oAllTableFieldNames.Contains("wae_pnotyp"))
        oSelectFields_Blank.Add(new KeyValuePair<int, string>(oAllTableFieldNames.GetArrayIndex("wae_pnotyp") + 1, "wae_pnotyp"));
      if (oAllTableFieldNames.Contains("wae_opmthd"))
        oSelectFields_Blank.Add(new KeyValuePair<int, string>(oAllTableFieldNames.GetArrayIndex("wae_opmthd") + 1, "wae_opmthd"));
      if (oAllTableFieldNames.Contains("wae_cpstat"))
        oSelectFields_Blank.Add(new KeyValuePair<int, string>(oAllTableFieldNames.GetArrayIndex("wae_cpstat") + 1, "wae_cpstat"));
      // Any column added here also needs a matching case in the switch. Without one, the column is
      // visited but no check runs on it.
      if (oAllTableFieldNames.Contains("wae_ppstat"))
        oSelectFields_Blank.Add(new KeyValuePair<int, string>(oAllTableFieldNames.GetArrayIndex("wae_ppstat") + 1, "wae_ppstat"));

      // Process data
      if (oSelectFields_String.Count > 0 || oSelectFields_Date.Count > 0 || oSelectFields_Blank.Count > 0)
      {
        // The scan below only runs if at least one of the three lists is non-empty. A table with
        // none of these columns skips both the query and the timing entry.
        HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
        // This timing key must match the LogEndTime call after the scan so that the invalid-value
        // duration is recorded against the same label.
        HealthCheckerFeedback.LogStartTime("DHC.Table.wenrol,Summary,Invalid values");

        // RecNo() is selected first, before all table columns. That is why every ordinal stored in
        // the date and blank lists is the field index plus one.
        var oWenrol_OleDbDataReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM wenrol", "wenrol", "");
        // If no reader comes back, the row checks are skipped, but the end time is still logged
        // below.
        if (oWenrol_OleDbDataReader != null)
        {
          // These four values live across all rows. The field-read counter drives batch messages,
          // bIsFirstRow is passed to every log call and turned off after the first logged issue,
          // and sField_String only holds the last value read.
          var oSelectFieldCounter = 0;
          var bIsFirstRow = true;
          var iBatchNumber = 0;
          var sField_String = string.Empty;

          // Cancellation is checked before each row is read, so a cancel stops the scan after the
          // current row finishes. The reader is then still closed below.
          while (!HealthCheckerFeedback.Result.ProcessCancelled && oWenrol_OleDbDataReader.Read())
          {
            // Fields whose values could not be read
            var oFailedFields = new List<string>();

            foreach (var oItem in oSelectFields_String)
            {
              // Read field value
              try
              {
                // The value is read only to find out whether it can be read. The string itself is
                // never checked, and a failure here is the only thing reported for string columns.
                sField_String = oWenrol_OleDbDataReader[oItem].ToString();
              }
              catch (InvalidOperationException ex)
              {
                // The message prefix separates the provider's decimal-conversion failure, which is
                // reported as a likely oversized value, from other invalid-operation errors. Those
                // others are reported with their raw message.
                if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                  HealthCheckerFeedback.LogTableError("wenrol", oWenrol_OleDbDataReader, string.Format("Cannot read value from 'wenrol.{0}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", oItem), "wae_ref", "Employee Ref.", bIsFirstRow);
                else
                  HealthCheckerFeedback.LogTableError("wenrol", oWenrol_OleDbDataReader, string.Format("Cannot read value from 'wenrol.{0}'. Reason: {1}.", oItem, ex.Message), "wae_ref", "Employee Ref.", bIsFirstRow);
                // Recording the column here makes the blank, code and range checks further down
                // skip it for this row. Those checks would read the same unreadable value again.
                oFailedFields.Add(oItem);
                bIsFirstRow = false;
              }
              catch (Exception ex)
              {
                // Other exceptions are logged with their message, but the column is not added to
                // oFailedFields. Its later checks for this row still run.
                HealthCheckerFeedback.LogTableError("wenrol", oWenrol_OleDbDataReader, string.Format("Cannot read value from 'wenrol.{0}'. Reason: {1}.", oItem, ex.Message), "wae_ref", "Employee Ref.", bIsFirstRow);
                bIsFirstRow = false;
              }

              // Process every 100000 select fields
              oSelectFieldCounter++;
              // The counter counts individual field reads, not rows, and runs across rows. For
              // example, with 10 string columns a batch message appears every 10000 rows, and
              // iBatchNumber keeps rising for the whole scan.
              if (oSelectFieldCounter == 100000)
              {
                iBatchNumber++;
                HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", iBatchNumber));
                oSelectFieldCounter = 0;
              }
            }

            // Process Date Fields
            foreach (var oItem in oSelectFields_Date)
            {
              // IsDBNull is tested before GetDateTime because reading a null date would throw.
              // Only years before 1899 go on to be reported.
              if (!oWenrol_OleDbDataReader.IsDBNull(oItem.Key) && oWenrol_OleDbDataReader.GetDateTime(oItem.Key).Year < 1899)
              {
                var dDate = oWenrol_OleDbDataReader.GetDateTime(oItem.Key);
                // Dates before 1753 are errors, and dates from 1753 to 1898 are warnings. For
                // example, 15/06/1700 logs an error and 15/06/1850 logs a warning. These calls
                // identify the row by id and always pass true rather than bIsFirstRow.
                if (dDate.Year < 1753)
                  HealthCheckerFeedback.LogTableError("wenrol", oWenrol_OleDbDataReader, "Invalid date '" + dDate.ToString("dd/MM/yyyy") + "' in field '" + oItem.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                else
                  HealthCheckerFeedback.LogTableWarning("wenrol", oWenrol_OleDbDataReader, "Suspect date '" + dDate.ToString("dd/MM/yyyy") + "' in field '" + oItem.Value + "'. Very old date encountered.", "id", "Unique ID", true);
              }
            }

            // Determine whether the row was newly created
            var bWasRowCreated = oAllTableFieldNames.Contains("state") && oWenrol_OleDbDataReader["state"].ToString() == "2";

            // Process Blank Check Fields
            foreach (var oItem in oSelectFields_Blank)
            {
              // This skips columns whose read already failed in the string pass for this row, so
              // one bad value is not reported twice.
              if (oFailedFields.Contains(oItem.Value))
                continue;

              // The switch selects the rules for each column name. A name with no case falls
              // through with no check, and the string values must match the names added to the
              // blank list exactly.
              switch (oItem.Value)
              {
                case "id":
                  // 20.1: wenrol.id
                  if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Standards_GlobalMustHaveValue))
                  {
                    // A null id is always reported. A zero id is reported only when
                    // IsPreMigrationHealthCheck is false. The message is a warning when the row's
                    // state is 2 and an error otherwise.
                    if (oWenrol_OleDbDataReader.IsDBNull(oItem.Key) || (oWenrol_OleDbDataReader.GetDecimalSafe(oItem.Key) == 0 && !IsPreMigrationHealthCheck))
                    {
                      if (bWasRowCreated)
                        HealthCheckerFeedback.LogTableWarning("wenrol", oWenrol_OleDbDataReader, "Field 'wenrol.id' value is empty but should have a value", "wae_ref", "Employee Ref.", bIsFirstRow);
                      else
                        HealthCheckerFeedback.LogTableError("wenrol", oWenrol_OleDbDataReader, "Field 'wenrol.id' value is empty but should have a value", "wae_ref", "Employee Ref.", bIsFirstRow);
                      bIsFirstRow = false;
                    }
                  }
                  break;
                case "datecreated":
                  // 20.1: wenrol.datecreated
                  if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Standards_GlobalMustHaveValue))
                  {
                    // A datecreated value counts as empty when it is null or equal to
                    // VariantBlankDate. Any other date, however old, passes this check and is left
                    // to the date pass above.
                    if (oWenrol_OleDbDataReader.IsDBNull(oItem.Key) || oWenrol_OleDbDataReader.GetDateTime(oItem.Key) == VariantBlankDate)
                    {
                      if (bWasRowCreated)
                        HealthCheckerFeedback.LogTableWarning("wenrol", oWenrol_OleDbDataReader, "Field 'wenrol.datecreated' value is empty but should have a value", "wae_ref", "Employee Ref.", bIsFirstRow);
                      else
                        HealthCheckerFeedback.LogTableError("wenrol", oWenrol_OleDbDataReader, "Field 'wenrol.datecreated' value is empty but should have a value", "wae_ref", "Employee Ref.", bIsFirstRow);
                      bIsFirstRow = false;
                    }
                  }
                  break;
                case "datemodified":
                  // 20.1: wenrol.datemodified
                  if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Standards_GlobalMustHaveValue))
                  {
                    // datemodified follows the same null or VariantBlankDate test as datecreated,
                    // and the same choice between warning and error based on state 2.
                    if (oWenrol_OleDbDataReader.IsDBNull(oItem.Key) || oWenrol_OleDbDataReader.GetDateTime(oItem.Key) == VariantBlankDate)
                    {
                      if (bWasRowCreated)
                        HealthCheckerFeedback.LogTableWarning("wenrol", oWenrol_OleDbDataReader, "Field 'wenrol.datemodified' value is empty but should have a value", "wae_ref", "Employee Ref.", bIsFirstRow);
                      else
                        HealthCheckerFeedback.LogTableError("wenrol", oWenrol_OleDbDataReader, "Field 'wenrol.datemodified' value is empty but should have a value", "wae_ref", "Employee Ref.", bIsFirstRow);
                      bIsFirstRow = false;
                    }
                  }
                  break;
                case "state":
                  // 20.1: wenrol.state
                  if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Standards_GlobalMustHaveValue))
                  {
                    // state is read as a 16-bit integer, and zero counts as empty. Because
                    // bWasRowCreated compares the text of the same column with "2", a row whose
                    // state is empty never has its empty-value issues downgraded to warnings.
                    if (oWenrol_OleDbDataReader.IsDBNull(oItem.Key) || oWenrol_OleDbDataReader.GetInt16Safe(oItem.Key) == 0)
                    {
                      if (bWasRowCreated)
                        HealthCheckerFeedback.LogTableWarning("wenrol", oWenrol_OleDbDataReader, "Field 'wenrol.state' value is empty but should have a value", "wae_ref", "Employee Ref.", bIsFirstRow);
                      else
                        HealthCheckerFeedback.LogTableError("wenrol", oWenrol_OleDbDataReader, "Field 'wenrol.state' value is empty but should have a value", "wae_ref", "Employee Ref.", bIsFirstRow);
                      bIsFirstRow = false;
                    }
                  }
                  break;
                case "wae_ref":
                  // 20.1: wenrol.wae_ref
                  if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Standards_GlobalMustHaveValue))
                  {
                    // An empty wae_ref is reported with wae_ref itself as the identifying column,
                    // so such a row is labelled by a blank reference.
                    if (oWenrol_OleDbDataReader.IsDBNull(oItem.Key) || oWenrol_OleDbDataReader.GetStringSafe(oItem.Key) == "")
                    {
                      if (bWasRowCreated)
                        HealthCheckerFeedback.LogTableWarning("wenrol", oWenrol_OleDbDataReader, "Field 'wenrol.wae_ref' value is empty but should have a value", "wae_ref", "Employee Ref.", bIsFirstRow);
                      else
                        HealthCheckerFeedback.LogTableError("wenrol", oWenrol_OleDbDataReader, "Field 'wenrol.wae_ref' value is empty but should have a value", "wae_ref", "Employee Ref.", bIsFirstRow);
                      bIsFirstRow = false;
                    }
                  }
                  break;
                case "wae_lcat":
                  // 20.1: wenrol.wae_lcat
                  if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Values_CodeValue))
                  {
                    // Code checks skip null values, and a null wae_lcat is never reported here.
                    // Any non-null value outside the listed codes is a warning, not an error.
                    if (!oWenrol_OleDbDataReader.IsDBNull(oItem.Key))
                    {
                      var decField = oWenrol_OleDbDataReader.GetDecimalSafe(oItem.Key);
                      // Only 1 to 5 are accepted. A zero wae_lcat is reported as an unrecognised
                      // code, even though the range checks below ignore zero.
                      if (decField != 1 && decField != 2 && decField != 3 && decField != 4 && decField != 5)
                      {
                        HealthCheckerFeedback.LogTableWarning("wenrol", oWenrol_OleDbDataReader, "Unrecognized code '" + decField.ToKeyDisplayText() + "' in field 'wenrol." + oItem.Value + "'. Recognized codes are '1, 2, 3, 4, 5'", "wae_ref", "Employee Ref.", bIsFirstRow);
                        bIsFirstRow = false;
                      }
                    }
                  }
                  if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Integrity_FieldMin))
                  {
                    if (!oWenrol_OleDbDataReader.IsDBNull(oItem.Key))
                    {
                      var decField = oWenrol_OleDbDataReader.GetDecimalSafe(oItem.Key);
                      // The range checks skip zero entirely. With a minimum of -9, a value of -12
                      // is logged as an error, while 0 and -5 pass. FieldValueIsLess is given the
                      // column ordinal and the limit, and decField is only used for the test
                      // against zero and for the message.
                      decimal decAllowedMinimum = -9;
                      if (decField != 0 && oWenrol_OleDbDataReader.FieldValueIsLess(oItem.Key, decAllowedMinimum))
                      {
                        HealthCheckerFeedback.LogTableError("wenrol", oWenrol_OleDbDataReader, String.Format("Field 'wenrol.wae_lcat' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", decField, decAllowedMinimum), "wae_ref", "Employee Ref.", bIsFirstRow);
                        bIsFirstRow = false;
                      }
                    }
                  }
                  if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Integrity_FieldMax))
                  {
                    if (!oWenrol_OleDbDataReader.IsDBNull(oItem.Key))
                    {
                      var decField = oWenrol_OleDbDataReader.GetDecimalSafe(oItem.Key);
                      decimal decAllowedMaximum = 99;
                      // With a maximum of 99, a value of 150 is logged as an error, while 99
                      // passes. A value such as 50 passes the range check but still gets the
                      // unrecognised-code warning above.
                      if (decField != 0 && oWenrol_OleDbDataReader.FieldValueIsGreater(oItem.Key, decAllowedMaximum))
                      {
                        HealthCheckerFeedback.LogTableError("wenrol", oWenrol_OleDbDataReader, String.Format("Field 'wenrol.wae_lcat' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", decField, decAllowedMaximum), "wae_ref", "Employee Ref.", bIsFirstRow);
                        bIsFirstRow = false;
                      }
                    }
                  }
                  break;
                case "wae_ccat":
                  // 20.1: wenrol.wae_ccat
                  if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Values_CodeValue))
                  {
                    if (!oWenrol_OleDbDataReader.IsDBNull(oItem.Key))
                    {
                      var decField = oWenrol_OleDbDataReader.GetDecimalSafe(oItem.Key);
                      // wae_ccat uses the same code set, 1 to 5, and the same -9 to 99 range as
                      // wae_lcat.
                      if (decField != 1 && decField != 2 && decField != 3 && decField != 4 && decField != 5)
                      {
                        HealthCheckerFeedback.LogTableWarning("wenrol", oWenrol_OleDbDataReader, "Unrecognized code '" + decField.ToKeyDisplayText() + "' in field 'wenrol." + oItem.Value + "'. Recognized codes are '1, 2, 3, 4, 5'", "wae_ref", "Employee Ref.", bIsFirstRow);
                        bIsFirstRow = false;
                      }
                    }
                  }
                  if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Integrity_FieldMin))
                  {
                    if (!oWenrol_OleDbDataReader.IsDBNull(oItem.Key))
                    {
                      var decField = oWenrol_OleDbDataReader.GetDecimalSafe(oItem.Key);
                      decimal decAllowedMinimum = -9;
                      if (decField != 0 && oWenrol_OleDbDataReader.FieldValueIsLess(oItem.Key, decAllowedMinimum))
                      {
                        HealthCheckerFeedback.LogTableError("wenrol", oWenrol_OleDbDataReader, String.Format("Field 'wenrol.wae_ccat' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", decField, decAllowedMinimum), "wae_ref", "Employee Ref.", bIsFirstRow);
                        bIsFirstRow = false;
                      }
                    }
                  }
                  if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Integrity_FieldMax))
                  {
                    if (!oWenrol_OleDbDataReader.IsDBNull(oItem.Key))
                    {
                      var decField = oWenrol_OleDbDataReader.GetDecimalSafe(oItem.Key);
                      decimal decAllowedMaximum = 99;
                      if (decField != 0 && oWenrol_OleDbDataReader.FieldValueIsGreater(oItem.Key, decAllowedMaximum))
                      {
                        HealthCheckerFeedback.LogTableError("wenrol", oWenrol_OleDbDataReader, String.Format("Field 'wenrol.wae_ccat' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", decField, decAllowedMaximum), "wae_ref", "Employee Ref.", bIsFirstRow);
                        bIsFirstRow = false;
                      }
                    }
                  }
                  break;
                case "wae_lstat":
                  // 20.1: wenrol.wae_lstat
                  if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Values_CodeValue))
                  {
                    if (!oWenrol_OleDbDataReader.IsDBNull(oItem.Key))
                    {
                      var decField = oWenrol_OleDbDataReader.GetDecimalSafe(oItem.Key);
                      // wae_lstat accepts every whole code from 0 to 13, so zero is valid here,
                      // unlike for wae_lcat. The message lists the codes in text order, which is
                      // why 10 to 13 appear before 2.
                      if (decField != 0 && decField != 1 && decField != 2 && decField != 3 && decField != 4 && decField != 5 && decField != 6 && decField != 7 && decField != 8 && decField != 9 && decField != 10 && decField != 11 && decField != 12 && decField != 13)
                      {
                        HealthCheckerFeedback.LogTableWarning("wenrol", oWenrol_OleDbDataReader, "Unrecognized code '" + decField.ToKeyDisplayText() + "' in field 'wenrol." + oItem.Value + "'. Recognized codes are '0, 1, 10, 11, 12, 13, 2, 3, 4, 5, 6, 7, 8, 9'", "wae_ref", "Employee Ref.", bIsFirstRow);
                        bIsFirstRow = false;
                      }
                    }
                  }
                  if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Integrity_FieldMin))
                  {
                    if (!oWenrol_OleDbDataReader.IsDBNull(oItem.Key))
                    {
                      var decField = oWenrol_OleDbDataReader.GetDecimalSafe(oItem.Key);
                      decimal decAllowedMinimum = -9;
                      if (decField != 0 && oWenrol_OleDbDataReader.FieldValueIsLess(oItem.Key, decAllowedMinimum))
                      {
                        HealthCheckerFeedback.LogTableError("wenrol", oWenrol_OleDbDataReader, String.Format("Field 'wenrol.wae_lstat' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", decField, decAllowedMinimum), "wae_ref", "Employee Ref.", bIsFirstRow);
                        bIsFirstRow = false;
                      }
                    }
                  }
                  if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Integrity_FieldMax))
                  {
                    if (!oWenrol_OleDbDataReader.IsDBNull(oItem.Key))
                    {
                      var decField = oWenrol_OleDbDataReader.GetDecimalSafe(oItem.Key);
                      decimal decAllowedMaximum = 99;
                      // wae_lstat shares the -9 to 99 range of the other code columns. A value of
                      // 14 therefore gets a code warning but no range error.
                      if (decField != 0 && oWenrol_OleDbDataReader.FieldValueIsGreater(oItem.Key, decAllowedMaximum))
                      {
                        HealthCheckerFeedback.LogTableError("wenrol", oWenrol_OleDbDataReader, String.Format("Field 'wenrol.wae_lstat' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", decField, decAllowedMaximum), "wae_ref", "Employee Ref.", bIsFirstRow);
                        bIsFirstRow = false;
                      }
                    }
                  }
                  break;
                case "wae_cstat":
                  // 20.1: wenrol.wae_cstat
                  if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Values_CodeValue))
                  {
                    if (!oWenrol_OleDbDataReader.IsDBNull(oItem.Key))
                    {
                      var decField = oWenrol_OleDbDataReader.GetDecimalSafe(oItem.Key);
                      // wae_cstat has the same 0 to 13 code set and the same message order as
                      // wae_lstat.
                      if (decField != 0 && decField != 1 && decField != 2 && decField != 3 && decField != 4 && decField != 5 && decField != 6 && decField != 7 && decField != 8 && decField != 9 && decField != 10 && decField != 11 && decField != 12 && decField != 13)
                      {
                        HealthCheckerFeedback.LogTableWarning("wenrol", oWenrol_OleDbDataReader, "Unrecognized code '" + decField.ToKeyDisplayText() + "' in field 'wenrol." + oItem.Value + "'. Recognized codes are '0, 1, 10, 11, 12, 13, 2, 3, 4, 5, 6, 7, 8, 9'", "wae_ref", "Employee Ref.", bIsFirstRow);
                        bIsFirstRow = false;
                      }
                    }
                  }
                  if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Integrity_FieldMin))
                  {
                    if (!oWenrol_OleDbDataReader.IsDBNull(oItem.Key))
                    {
                      var decField = oWenrol_OleDbDataReader.GetDecimalSafe(oItem.Key);
                      decimal decAllowedMinimum = -9;
                      if (decField != 0 && oWenrol_OleDbDataReader.FieldValueIsLess(oItem.Key, decAllowedMinimum))
                      {
                        HealthCheckerFeedback.LogTableError("wenrol", oWenrol_OleDbDataReader, String.Format("Field 'wenrol.wae_cstat' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", decField, decAllowedMinimum), "wae_ref", "Employee Ref.", bIsFirstRow);
                        bIsFirstRow = false;
                      }
                    }
                  }
                  if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Integrity_FieldMax))
                  {
                    if (!oWenrol_OleDbDataReader.IsDBNull(oItem.Key))
                    {
                      var decField = oWenrol_OleDbDataReader.GetDecimalSafe(oItem.Key);
                      decimal decAllowedMaximum = 99;
                      if (decField != 0 && oWenrol_OleDbDataReader.FieldValueIsGreater(oItem.Key, decAllowedMaximum))
                      {
                        HealthCheckerFeedback.LogTableError("wenrol", oWenrol_OleDbDataReader, String.Format("Field 'wenrol.wae_cstat' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", decField, decAllowedMaximum), "wae_ref", "Employee Ref.", bIsFirstRow);
                        bIsFirstRow = false;
                      }
                    }
                  }
                  break;
                case "wae_pptyp":
                  // 20.1: wenrol.wae_pptyp
                  if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Values_CodeValue))
                  {
                    if (!oWenrol_OleDbDataReader.IsDBNull(oItem.Key))
                    {
                      var decField = oWenrol_OleDbDataReader.GetDecimalSafe(oItem.Key);
                      // wae_pptyp accepts only 1 to 4. A zero or a 5 gets a code warning, and only
                      // values outside -9 to 99 also get a range error.
                      if (decField != 1 && decField != 2 && decField != 3 && decField != 4)
                      {
                        HealthCheckerFeedback.LogTableWarning("wenrol", oWenrol_OleDbDataReader, "Unrecognized code '" + decField.ToKeyDisplayText() + "' in field 'wenrol." + oItem.Value + "'. Recognized codes are '1, 2, 3, 4'", "wae_ref", "Employee Ref.", bIsFirstRow);
                        bIsFirstRow = false;
                      }
                    }
                  }
                  if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Integrity_FieldMin))
                  {
                    if (!oWenrol_OleDbDataReader.IsDBNull(oItem.Key))
                    {
                      var decField = oWenrol_OleDbDataReader.GetDecimalSafe(oItem.Key);
                      decimal decAllowedMinimum = -9;
                      if (decField != 0 && oWenrol_OleDbDataReader.FieldValueIsLess(oItem.Key, decAllowedMinimum))
                      {
                        HealthCheckerFeedback.LogTableError("wenrol", oWenrol_OleDbDataReader, String.Format("Field 'wenrol.wae_pptyp' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", decField, decAllowedMinimum), "wae_ref", "Employee Ref.", bIsFirstRow);
                        bIsFirstRow = false;
                      }
                    }
                  }
                  if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Integrity_FieldMax))
                  {
                    if (!oWenrol_OleDbDataReader.IsDBNull(oItem.Key))
                    {
                      var decField = oWenrol_OleDbDataReader.GetDecimalSafe(oItem.Key);
                      decimal decAllowedMaximum = 99;
                      if (decField != 0 && oWenrol_OleDbDataReader.FieldValueIsGreater(oItem.Key, decAllowedMaximum))
                      {
                        HealthCheckerFeedback.LogTableError("wenrol", oWenrol_OleDbDataReader, String.Format("Field 'wenrol.wae_pptyp' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", decField, decAllowedMaximum), "wae_ref", "Employee Ref.", bIsFirstRow);
                        bIsFirstRow = false;
                      }
                    }
                  }
                  break;
                case "wae_pnotyp":
                  // 20.1: wenrol.wae_pnotyp
                  if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Values_CodeValue))
                  {
                    if (!oWenrol_OleDbDataReader.IsDBNull(oItem.Key))
                    {
                      var decField = oWenrol_OleDbDataReader.GetDecimalSafe(oItem.Key);
                      // wae_pnotyp accepts 1 to 6 and is checked against the shared -9 to 99
                      // range.
                      if (decField != 1 && decField != 2 && decField != 3 && decField != 4 && decField != 5 && decField != 6)
                      {
                        HealthCheckerFeedback.LogTableWarning("wenrol", oWenrol_OleDbDataReader, "Unrecognized code '" + decField.ToKeyDisplayText() + "' in field 'wenrol." + oItem.Value + "'. Recognized codes are '1, 2, 3, 4, 5, 6'", "wae_ref", "Employee Ref.", bIsFirstRow);
                        bIsFirstRow = false;
                      }
                    }
                  }
                  if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Integrity_FieldMin))
                  {
                    if (!oWenrol_OleDbDataReader.IsDBNull(oItem.Key))
                    {
                      var decField = oWenrol_OleDbDataReader.GetDecimalSafe(oItem.Key);
                      decimal decAllowedMinimum = -9;
                      if (decField != 0 && oWenrol_OleDbDataReader.FieldValueIsLess(oItem.Key, decAllowedMinimum))
                      {
                        HealthCheckerFeedback.LogTableError("wenrol", oWenrol_OleDbDataReader, String.Format("Field 'wenrol.wae_pnotyp' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", decField, decAllowedMinimum), "wae_ref", "Employee Ref.", bIsFirstRow);
                        bIsFirstRow = false;
                      }
                    }
                  }
                  if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Integrity_FieldMax))
                  {
                    if (!oWenrol_OleDbDataReader.IsDBNull(oItem.Key))
                    {
                      var decField = oWenrol_OleDbDataReader.GetDecimalSafe(oItem.Key);
                      decimal decAllowedMaximum = 99;
                      if (decField != 0 && oWenrol_OleDbDataReader.FieldValueIsGreater(oItem.Key, decAllowedMaximum))
                      {
                        HealthCheckerFeedback.LogTableError("wenrol", oWenrol_OleDbDataReader, String.Format("Field 'wenrol.wae_pnotyp' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", decField, decAllowedMaximum), "wae_ref", "Employee Ref.", bIsFirstRow);
                        bIsFirstRow = false;
                      }
                    }
                  }
                  break;
                case "wae_opmthd":
                  // 20.1: wenrol.wae_opmthd
                  if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Values_CodeValue))
                  {
                    if (!oWenrol_OleDbDataReader.IsDBNull(oItem.Key))
                    {
                      var decField = oWenrol_OleDbDataReader.GetDecimalSafe(oItem.Key);
                      // wae_opmthd accepts 0, 1 and 2, and it has tighter range limits than the
                      // other code columns below.
                      if (decField != 0 && decField != 1 && decField != 2)
                      {
                        HealthCheckerFeedback.LogTableWarning("wenrol", oWenrol_OleDbDataReader, "Unrecognized code '" + decField.ToKeyDisplayText() + "' in field 'wenrol." + oItem.Value + "'. Recognized codes are '0, 1, 2'", "wae_ref", "Employee Ref.", bIsFirstRow);
                        bIsFirstRow = false;
                      }
                    }
                  }
                  if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Integrity_FieldMin))
                  {
                    if (!oWenrol_OleDbDataReader.IsDBNull(oItem.Key))
                    {
                      var decField = oWenrol_OleDbDataReader.GetDecimalSafe(oItem.Key);
                      decimal decAllowedMinimum;
                      // The minimum for wae_opmthd is 0, so any negative value is logged as an
                      // error. For example, -1 logs an error and also a code warning.
                      decAllowedMinimum = 0;
                      if (decField != 0 && oWenrol_OleDbDataReader.FieldValueIsLess(oItem.Key, decAllowedMinimum))
                      {
                        HealthCheckerFeedback.LogTableError("wenrol", oWenrol_OleDbDataReader, String.Format("Field 'wenrol.wae_opmthd' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", decField, decAllowedMinimum), "wae_ref", "Employee Ref.", bIsFirstRow);
                        bIsFirstRow = false;
                      }
                    }
                  }
                  if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Integrity_FieldMax))
                  {
                    if (!oWenrol_OleDbDataReader.IsDBNull(oItem.Key))
                    {
                      var decField = oWenrol_OleDbDataReader.GetDecimalSafe(oItem.Key);
                      // The maximum for wae_opmthd is 9. A value of 5 gets only a code warning,
                      // while 12 gets both a code warning and a range error.
                      decimal decAllowedMaximum = 9;
                      if (decField != 0 && oWenrol_OleDbDataReader.FieldValueIsGreater(oItem.Key, decAllowedMaximum))
                      {
                        HealthCheckerFeedback.LogTableError("wenrol", oWenrol_OleDbDataReader, String.Format("Field 'wenrol.wae_opmthd' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", decField, decAllowedMaximum), "wae_ref", "Employee Ref.", bIsFirstRow);
                        bIsFirstRow = false;
                      }
                    }
                  }
                  break;
                case "wae_cpstat":
                  // 20.1: wenrol.wae_cpstat
                  if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Integrity_FieldMin))
                  {
                    if (!oWenrol_OleDbDataReader.IsDBNull(oItem.Key))
                    {
                      var decField = oWenrol_OleDbDataReader.GetDecimalSafe(oItem.Key);
                      decimal decAllowedMinimum = -9;
                      if (decField != 0 && oWenrol_OleDbDataReader.FieldValueIsLess(oItem.Key, decAllowedMinimum))
                      {
                        HealthCheckerFeedback.LogTableError("wenrol", oWenrol_OleDbDataReader, String.Format("Field 'wenrol.wae_cpstat' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", decField, decAllowedMinimum), "wae_ref", "Employee Ref.", bIsFirstRow);
                        bIsFirstRow = false;
                      }
                    }
                  }
                  if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Integrity_FieldMax))
                  {
                    if (!oWenrol_OleDbDataReader.IsDBNull(oItem.Key))
                    {
                      var decField = oWenrol_OleDbDataReader.GetDecimalSafe(oItem.Key);
                      decimal decAllowedMaximum = 99;
                      if (decField != 0 && oWenrol_OleDbDataReader.FieldValueIsGreater(oItem.Key, decAllowedMaximum))
                      {
                        HealthCheckerFeedback.LogTableError("wenrol", oWenrol_OleDbDataReader, String.Format("Field 'wenrol.wae_cpstat' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", decField, decAllowedMaximum), "wae_ref", "Employee Ref.", bIsFirstRow);
                        bIsFirstRow = false;
                      }
                    }
                  }
                  break;
                case "wae_ppstat":
                  // 20.1: wenrol.wae_ppstat
                  if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Integrity_FieldMin))
                  {
                    if (!oWenrol_OleDbDataReader.IsDBNull(oItem.Key))
                    {
                      var decField = oWenrol_OleDbDataReader.GetDecimalSafe(oItem.Key);
                      decimal decAllowedMinimum = -9;
                      if (decField != 0 && oWenrol_OleDbDataReader.FieldValueIsLess(oItem.Key, decAllowedMinimum))
                      {
                        HealthCheckerFeedback.LogTableError("wenrol", oWenrol_OleDbDataReader, String.Format("Field 'wenrol.wae_ppstat' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", decField, decAllowedMinimum), "wae_ref", "Employee Ref.", bIsFirstRow);
                        bIsFirstRow = false;
                      }
                    }
                  }
                  if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Integrity_FieldMax))
                  {
                    if (!oWenrol_OleDbDataReader.IsDBNull(oItem.Key))
                    {
                      var decField = oWenrol_OleDbDataReader.GetDecimalSafe(oItem.Key);
                      decimal decAllowedMaximum = 99;
                      if (decField != 0 && oWenrol_OleDbDataReader.FieldValueIsGreater(oItem.Key, decAllowedMaximum))
                      {
                        HealthCheckerFeedback.LogTableError("wenrol", oWenrol_OleDbDataReader, String.Format("Field 'wenrol.wae_ppstat' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", decField, decAllowedMaximum), "wae_ref", "Employee Ref.", bIsFirstRow);
                        bIsFirstRow = false;
                      }
                    }
                  }
                  break;
              }
            }
          }

          // The reader is closed after the loop, whether the loop ended at the last row or on
          // cancellation.
          oWenrol_OleDbDataReader.Close();
          oWenrol_OleDbDataReader = null;
        }

        // This ends the timing started before the scan. It runs even when the reader could not be
        // opened.
        HealthCheckerFeedback.LogEndTime("DHC.Table.wenrol,Summary,Invalid values");
      }


      // The duplicate checks run as separate queries after the row scan, each gated by the
      // Duplicates rule, the cancel flag and the column's presence.
      if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Integrity_Duplicates))
      {
        // Duplicates
        //===========
        HealthCheckerFeedback.LogStartTime("DHC.Table.wenrol,Summary,Duplicates");

        // 20.1: Check for duplicates in wae_ref
        if (!HealthCheckerFeedback.Result.ProcessCancelled && oAllTableFieldNames.Contains("wae_ref"))
        {
          // Duplicate checks are driven by GROUP BY queries, not by rows already read, so they
          // work even when the row scan was skipped.
          HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
          // Each result row is one duplicated wae_ref value, not one affected record. For example,
          // three rows sharing one reference produce a single error.
          var oDataReader_DuplicateCheck = Database.GetDataReader("SELECT wae_ref, count(*) FROM wenrol GROUP BY wae_ref HAVING count(*) > 1", "wenrol", "");
          if (oDataReader_DuplicateCheck != null)
          {
            var iBatchNumber = 0;
            while (oDataReader_DuplicateCheck.Read())
            {
              // GetExpression reads the grouped value from the result row. The last argument is
              // true for the first duplicate and again after every 100000.
              HealthCheckerFeedback.LogTableError("wenrol", oDataReader_DuplicateCheck, "Duplicate values '" + oDataReader_DuplicateCheck.GetExpression("wae_ref") + "' found in 'wae_ref'. This should be unique.", "wae_ref", "Employee Ref.", (iBatchNumber == 0));
              iBatchNumber++;
              // Resetting to zero at 100000 makes the next call pass true again, which repeats the
              // first-row flag once per 100000 results.
              if (iBatchNumber == 100000)
                iBatchNumber = 0;
            }
            oDataReader_DuplicateCheck.Close();
            oDataReader_DuplicateCheck = null;
          }
        }

        // 20.1: Check for duplicates in id
        if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && oAllTableFieldNames.Contains("id"))
        {
          // The id duplicate check is skipped entirely for a pre-migration check, in line with the
          // id blank check above, which accepts a zero id in that mode.
          HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
          // The query groups on id and keeps only groups with more than one row. Each distinct
          // repeated id is logged once and labelled with the id column rather than wae_ref.
          var oDataReader_DuplicateCheck = Database.GetDataReader("SELECT id, count(*) FROM wenrol GROUP BY id HAVING count(*) > 1", "wenrol", "");
          if (oDataReader_DuplicateCheck != null)
          {
            var iBatchNumber = 0;
            while (oDataReader_DuplicateCheck.Read())
            {
              HealthCheckerFeedback.LogTableError("wenrol", oDataReader_DuplicateCheck, "Duplicate values '" + oDataReader_DuplicateCheck.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "ID", (iBatchNumber == 0));
              iBatchNumber++;
              if (iBatchNumber == 100000)
                iBatchNumber = 0;
            }
            oDataReader_DuplicateCheck.Close();
            oDataReader_DuplicateCheck = null;
          }
        }

        // This end-time key matches the LogStartTime call at the start of the duplicate block.
        HealthCheckerFeedback.LogEndTime("DHC.Table.wenrol,Summary,Duplicates");
      }

      // The orphan checks look for wenrol rows whose key has no match in a parent table. They run
      // only when the Orphans rule is enabled.
      if (DoCheckRule(HealthCheckerRuleTypes.RuleType_Integrity_Orphans))
      {
        // Orphans
        //========
        // 20.1: wenrol -> wparm
        if (!HealthCheckerFeedback.Result.ProcessCancelled && oAllTableFieldNames.Contains("wae_group"))
        {
          // The wparm check is timed under its own key, closed by the LogEndTime at the end of
          // this block.
          HealthCheckerFeedback.LogStartTime("DHC.Table.wenrol,wparm,Orphans");
          HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
          // The parent table's field names are fetched so that the join is only attempted when the
          // parent key column wp_group exists.
          var oWparm_AllTableFieldNames = Database.GetAllFieldNames("wparm", "wenrol");
          if (oWparm_AllTableFieldNames.Contains("wp_group"))
          {
            // Check for orphans
            var oDataReader_OrphanCheck = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM wenrol child LEFT OUTER JOIN wparm parent on child.wae_group == parent.wp_group " + "where IsNull(parent.wp_group) and (child.wae_group != \"\") ", "wenrol", "");
            if (oDataReader_OrphanCheck != null)
            {
              var iBatchNumber = 0;
              while (oDataReader_OrphanCheck.Read())
              {
                // Each orphaned child row is logged once with its wae_group value, and the
                // first-row flag follows the same every-100000 pattern as the duplicate checks.
                HealthCheckerFeedback.LogTableError("wenrol", oDataReader_OrphanCheck, "Referential integrity issue. No matching record can be found in 'wparm' for foreign key '" + oDataReader_OrphanCheck["wae_group"].ToKeyDisplayText() + "'", "wae_ref", "Employee Ref.", (iBatchNumber == 0));
                iBatchNumber++;
                if (iBatchNumber == 100000)
                  iBatchNumber = 0;
              }
              oDataReader_OrphanCheck.Close();
              oDataReader_OrphanCheck = null;
            }
          }
          // The end time is logged even when wparm has no wp_group column and no query ran.
          HealthCheckerFeedback.LogEndTime("DHC.Table.wenrol,wparm,Orphans");
        }

        // 20.1: wenrol -> wname
        if (!HealthCheckerFeedback.Result.ProcessCancelled && oAllTableFieldNames.Contains("wae_ref"))
        {
          // The wname check only needs wae_ref to exist in wenrol, and it is timed under its own
          // key.
          HealthCheckerFeedback.LogStartTime("DHC.Table.wenrol,wname,Orphans");
          HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
          // The check continues only when the wname table has a wn_ref column, just as the wparm
          // check requires wp_group.
          var oWname_AllTableFieldNames = Database.GetAllFieldNames("wname", "wenrol");
          if (oWname_AllTableFieldNames.Contains("wn_ref"))
          {
            // Check for orphans
            var oDataReader_OrphanCheck = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM wenrol child LEFT OUTER JOIN wname parent on child.wae_ref == parent.wn_ref " + "where IsNull(parent.wn_ref) and (child.wae_ref != \"\") ", "wenrol", "");
            if (oDataReader_OrphanCheck != null)
            {
              var iBatchNumber = 0;
              while (oDataReader_OrphanCheck.Read())
              {
                // The message shows the unmatched wae_ref, and the same column is passed as the
                // record label.
                HealthCheckerFeedback.LogTableError("wenrol", oDataReader_OrphanCheck, "Referential integrity issue. No matching record can be found in 'wname' for foreign key '" + oDataReader_OrphanCheck["wae_ref"].ToKeyDisplayText() + "'", "wae_ref", "Employee Ref.", (iBatchNumber == 0));
                iBatchNumber++;
                if (iBatchNumber == 100000)
                  iBatchNumber = 0;
              }
              oDataReader_OrphanCheck.Close();
              oDataReader_OrphanCheck = null;
            }
          }
          HealthCheckerFeedback.LogEndTime("DHC.Table.wenrol,wname,Orphans");
        }

        // This end-time call runs when the Orphans rule is on, whether or not either orphan check
        // ran.
        HealthCheckerFeedback.LogEndTime("DHC.Table.wenrol,Orphans");
      }

      // This closes the phase opened at the start of the method, on the path where the table
      // exists.
      HealthCheckerFeedback.LogPhaseEnd();
    }
  }
}
