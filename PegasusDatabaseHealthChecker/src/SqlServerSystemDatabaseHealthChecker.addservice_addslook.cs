using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Linq.Expressions;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
  internal partial class SqlServerSystemDatabaseHealthChecker : CoreHealthChecker
  {
#region Line 1=^\s*// Table (Multiple)\s*// Table: (?<tablename>[a-zA-Z0-9_]*)$

    /// <summary>
    /// Checks the service-update table: unreadable required values, very old dates, blank values,
    /// and duplicate ids. The rules that DoCheckRule switches off are skipped.
    /// </summary>
    private void ValidateTable_addservice()
    {
      HealthCheckerFeedback.LogPhaseStart("Table addservice", "addservice", "PWX Service updates");

      if (Database.DoesTableExist("addservice"))
      {
        // The indexes taken from this name array are used as column ordinals on the SELECT *
        // reader below, so both rely on the same column order.
        string[] FirstRecordFields = Database.GetAllFieldNames("addservice");

        #region Required Field detection

        List<string> NotBlank_Fields = new List<string>();
        if (DoCheckRule(HealthCheckerRuleTypes.Error_RequiredField) && FirstRecordFields.Contains("id"))
          NotBlank_Fields.Add("id");

        List<KeyValuePair<int, string>> DateFields = new List<KeyValuePair<int, string>>();
        if (DoCheckRule(HealthCheckerRuleTypes.Warn_SuspectDate) && FirstRecordFields.Contains("datecreated"))
          DateFields.Add(new KeyValuePair<int, string>(FirstRecordFields.GetArrayIndex("datecreated"), "datecreated"));
        if (DoCheckRule(HealthCheckerRuleTypes.Warn_SuspectDate) && FirstRecordFields.Contains("datemodified"))
          DateFields.Add(new KeyValuePair<int, string>(FirstRecordFields.GetArrayIndex("datemodified"), "datemodified"));

        //Columns required for the warnings/errors info (all fields except memo/blob fields)

        List<KeyValuePair<int, string>> InfoFields = new List<KeyValuePair<int, string>>();
        if (FirstRecordFields.Contains("id"))
          InfoFields.Add(new KeyValuePair<int, string>(FirstRecordFields.GetArrayIndex("id"), "id"));
        if (FirstRecordFields.Contains("datecreated"))
          InfoFields.Add(new KeyValuePair<int, string>(FirstRecordFields.GetArrayIndex("datecreated"), "datecreated"));
        if (FirstRecordFields.Contains("datemodified"))
          InfoFields.Add(new KeyValuePair<int, string>(FirstRecordFields.GetArrayIndex("datemodified"), "datemodified"));
        if (FirstRecordFields.Contains("state"))
          InfoFields.Add(new KeyValuePair<int, string>(FirstRecordFields.GetArrayIndex("state"), "state"));

        #endregion Required Field detection

        // InfoFields is non-empty whenever any of the four columns exists, so the scan runs for
        // such a table even when every rule is off.
        if ((NotBlank_Fields.Count > 0) || (DateFields.Count > 0) || (InfoFields.Count > 0))
        {
          HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
          HealthCheckerFeedback.LogStartTime("DHC.Table.addservice" + "," + "Summary" + "," + "Invalid values");

          SqlDataReader DbReader = Database.GetDataReader("SELECT * FROM [addservice]", "addservice");

          if (DbReader != null)
          {
            int RecordCount = 0;
            bool ShowHeaderRow = true;
            Int32 BatchNo = 0;
            string ErrorValue = string.Empty;

            while (!HealthCheckerFeedback.Result.ProcessCancelled && DbReader.Read())
            {
              List<string> ErroredFields = new List<string>();
              //required fields
              foreach (string fldInRecord in NotBlank_Fields)
              {
                try
                {
                  // The value is read only to see whether the provider can convert it; the string
                  // itself is not used afterwards.
                  ErrorValue = DbReader[fldInRecord].ToString();
                }
                catch (InvalidOperationException opEx)
                {
                  // The message is matched on its prefix so that a decimal overflow gets a plainer
                  // explanation than the provider text.
                  if (opEx.Message.StartsWith("The provider could not determine the Decimal value"))
                    HealthCheckerFeedback.LogTableError("addservice", DbReader, "Cannot read value from 'addservice." + fldInRecord + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", ShowHeaderRow);
                  else
                    HealthCheckerFeedback.LogTableError("addservice", DbReader, "Cannot read value from 'addservice." + fldInRecord + "'. Reason: " + opEx.Message + ".", "id", "Id", ShowHeaderRow);
                  ErroredFields.Add(fldInRecord);
                  // The header row is printed only with the first finding of the whole table scan.
                  ShowHeaderRow = false;
                }
                catch (Exception ex)
                {
                  HealthCheckerFeedback.LogTableError("addservice", DbReader, "Cannot read value from 'addservice." + fldInRecord + "'. Reason: " + ex.Message + ".", "id", "Id", ShowHeaderRow);
                  ShowHeaderRow = false;
                }

                // This counts required-field reads. With only "id" required, that is one per row,
                // so a progress line appears every 100000 rows.
                RecordCount++;
                if (RecordCount == 100000)
                {
                  BatchNo++;
                  HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", BatchNo));
                  RecordCount = 0;
                }
              }

              //Date conversion
              foreach (KeyValuePair<Int32, string> fldInRecord in DateFields)
              {
                // Only years before 1899 are flagged. Before 1753 it is an error, and from 1753 to
                // 1898 it is a warning. For example, 1752 is an error, 1850 is a warning, and 1899
                // is not reported. Null dates are left to the blank-value check.
                if ((!DbReader.IsDBNull(fldInRecord.Key)) && (DbReader.GetDateTime(fldInRecord.Key).Year < 1899))
                {
                  DateTime InvalidDate = DbReader.GetDateTime(fldInRecord.Key);

                  //When a system-assigned date/time column is converted to the DATETIME data type, there are constraints on the supported date ranges. The DATETIME data type does not support dates before January 1, 1753. Any attempts to convert or insert a date before 1753-01-01 will cause an error.
                  //https://docs.microsoft.com/en-us/previous-versions/sql/sql-server-2008-r2/ms186724(v=sql.105)?redirectedfrom=MSDN
                  if (InvalidDate.Year < 1753)
                    HealthCheckerFeedback.LogTableError("addservice", DbReader, "Invalid date '" + InvalidDate.ToString("dd/MM/yyyy") + "' in field '" + fldInRecord.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                  else
                    HealthCheckerFeedback.LogTableWarning("addservice", DbReader, "Suspect date '" + InvalidDate.ToString("dd/MM/yyyy") + "' in field '" + fldInRecord.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                }
              }

              // The state is read by column name and compared as text, so only a value whose
              // string form is exactly "2" counts. When it does, every blank-value finding below
              // for this row is logged as a warning instead of an error. Tables without a state
              // column never downgrade.
              bool State2 = FirstRecordFields.Contains("state") && (DbReader["state"].ToString() == "2");

              foreach (KeyValuePair<Int32, string> fldInRecord in InfoFields)
              {
                // Fields whose read already raised InvalidOperationException are skipped here, so
                // one bad value is reported once and not again as blank.
                if (!ErroredFields.Contains(fldInRecord.Value))
                {
                  switch (fldInRecord.Value)
                  {
                    case "id":
                      if (DoCheckRule(HealthCheckerRuleTypes.Warn_BlankValue))
                      {
                        // A null id is always reported. A zero id is reported only outside the
                        // pre-migration check, where zero is accepted.
                        if ((DbReader.IsDBNull(fldInRecord.Key)) || ((DbReader.GetInt32Safe(fldInRecord.Key) == 0) && !IsPreMigrationHealthCheck))
                        {
                          if (State2)
                            HealthCheckerFeedback.LogTableWarning("addservice", DbReader, "Field 'addservice.id' value is empty but should have a value", "id", "Id", ShowHeaderRow);
                          else
                            HealthCheckerFeedback.LogTableError("addservice", DbReader, "Field 'addservice.id' value is empty but should have a value", "id", "Id", ShowHeaderRow);
                          ShowHeaderRow = false;
                        }
                      }
                      break;
                    case "datecreated":
                      if (DoCheckRule(HealthCheckerRuleTypes.Warn_BlankValue))
                      {
                        // A date equal to VariantBlankDate is treated the same as null.
                        if ((DbReader.IsDBNull(fldInRecord.Key)) || (DbReader.GetDateTime(fldInRecord.Key) == VariantBlankDate))
                        {
                          if (State2)
                            HealthCheckerFeedback.LogTableWarning("addservice", DbReader, "Field 'addservice.datecreated' value is empty but should have a value", "id", "Id", ShowHeaderRow);
                          else
                            HealthCheckerFeedback.LogTableError("addservice", DbReader, "Field 'addservice.datecreated' value is empty but should have a value", "id", "Id", ShowHeaderRow);
                          ShowHeaderRow = false;
                        }
                      }
                      break;
                    case "datemodified":
                      if (DoCheckRule(HealthCheckerRuleTypes.Warn_BlankValue))
                      {
                        if ((DbReader.IsDBNull(fldInRecord.Key)) || (DbReader.GetDateTime(fldInRecord.Key) == VariantBlankDate))
                        {
                          if (State2)
                            HealthCheckerFeedback.LogTableWarning("addservice", DbReader, "Field 'addservice.datemodified' value is empty but should have a value", "id", "Id", ShowHeaderRow);
                          else
                            HealthCheckerFeedback.LogTableError("addservice", DbReader, "Field 'addservice.datemodified' value is empty but should have a value", "id", "Id", ShowHeaderRow);
                          ShowHeaderRow = false;
                        }
                      }
                      break;
                    case "state":
                      if (DoCheckRule(HealthCheckerRuleTypes.Warn_BlankValue))
                      {
                        // A state of zero counts as blank, as does null.
                        if ((DbReader.IsDBNull(fldInRecord.Key)) || (DbReader.GetInt16Safe(fldInRecord.Key) == 0))
                        {
                          if (State2)
                            HealthCheckerFeedback.LogTableWarning("addservice", DbReader, "Field 'addservice.state' value is empty but should have a value", "id", "Id", ShowHeaderRow);
                          else
                            HealthCheckerFeedback.LogTableError("addservice", DbReader, "Field 'addservice.state' value is empty but should have a value", "id", "Id", ShowHeaderRow);
                          ShowHeaderRow = false;
                        }
                      }
                      break;
                  }
                }
              }
            }
            DbReader.Close();
            DbReader = null;

          }

          HealthCheckerFeedback.LogEndTime("DHC.Table.addservice" + "," + "Summary" + "," + "Invalid values");
        }

        if (DoCheckRule(HealthCheckerRuleTypes.Error_DuplicateValue))
        {
          HealthCheckerFeedback.LogStartTime("DHC.Table.addservice" + "," + "Summary" + "," + "Duplicates");
          // Duplicates are not checked in a pre-migration check, after cancellation, or without an
          // id column. The start and end times are still logged as a pair.
          if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (!IsPreMigrationHealthCheck) && FirstRecordFields.Contains("id"))
          {
            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
            // Each repeated id comes back once. NULL ids are grouped together, so several NULLs
            // also show as one duplicate row.
            SqlDataReader DbReader2 = Database.GetDataReader("SELECT [id], count(*) FROM [addservice] GROUP BY [id] HAVING count(*) > 1", "addservice");
            if (DbReader2 != null)
            {
              int RowCount = 0;
              while (DbReader2.Read())
              {
                // A header is shown with the first duplicate and again each time the counter wraps
                // at 100000.
                HealthCheckerFeedback.LogTableError("addservice", DbReader2, "Duplicate values '" + DbReader2.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", RowCount == 0);

                RowCount++;
                if (RowCount == 100000)
                  RowCount = 0;
              }
              DbReader2.Close();
              DbReader2 = null;
            }
          }
          HealthCheckerFeedback.LogEndTime("DHC.Table.addservice" + "," + "Summary" + "," + "Duplicates");
        }
      }

      // This closes the phase opened at the top even when the table does not exist.
      HealthCheckerFeedback.LogPhaseEnd();
    }
#endregion Table (Multiple)

#region Line 1=^\s*// Table (Multiple)\s*// Table: (?<tablename>[a-zA-Z0-9_]*)$

    /// <summary>
    /// Runs the same checks as for addservice against the lookup table, with the same column set
    /// and thresholds.
    /// </summary>
    private void ValidateTable_addslook()
    {
      HealthCheckerFeedback.LogPhaseStart("Table addslook", "addslook", "addslook");

      if (Database.DoesTableExist("addslook"))
      {
        // The indexes taken from this name array are used as column ordinals on the SELECT *
        // reader below, so both rely on the same column order.
        string[] FirstRecordFields = Database.GetAllFieldNames("addslook");

        #region Required Field detection

        List<string> NotBlank_Fields = new List<string>();
        if (DoCheckRule(HealthCheckerRuleTypes.Error_RequiredField) && FirstRecordFields.Contains("id"))
          NotBlank_Fields.Add("id");

        List<KeyValuePair<int, string>> DateFields = new List<KeyValuePair<int, string>>();
        if (DoCheckRule(HealthCheckerRuleTypes.Warn_SuspectDate) && FirstRecordFields.Contains("datecreated"))
          DateFields.Add(new KeyValuePair<int, string>(FirstRecordFields.GetArrayIndex("datecreated"), "datecreated"));
        if (DoCheckRule(HealthCheckerRuleTypes.Warn_SuspectDate) && FirstRecordFields.Contains("datemodified"))
          DateFields.Add(new KeyValuePair<int, string>(FirstRecordFields.GetArrayIndex("datemodified"), "datemodified"));

        //Columns required for the warnings/errors info (all fields except memo/blob fields)

        List<KeyValuePair<int, string>> InfoFields = new List<KeyValuePair<int, string>>();
        if (FirstRecordFields.Contains("id"))
          InfoFields.Add(new KeyValuePair<int, string>(FirstRecordFields.GetArrayIndex("id"), "id"));
        if (FirstRecordFields.Contains("datecreated"))
          InfoFields.Add(new KeyValuePair<int, string>(FirstRecordFields.GetArrayIndex("datecreated"), "datecreated"));
        if (FirstRecordFields.Contains("datemodified"))
          InfoFields.Add(new KeyValuePair<int, string>(FirstRecordFields.GetArrayIndex("datemodified"), "datemodified"));
        if (FirstRecordFields.Contains("state"))
          InfoFields.Add(new KeyValuePair<int, string>(FirstRecordFields.GetArrayIndex("state"), "state"));

        #endregion Required Field detection

        // InfoFields is non-empty whenever any of the four columns exists, so the scan runs for
        // such a table even when every rule is off.
        if ((NotBlank_Fields.Count > 0) || (DateFields.Count > 0) || (InfoFields.Count > 0))
        {
          HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
          HealthCheckerFeedback.LogStartTime("DHC.Table.addslook" + "," + "Summary" + "," + "Invalid values");

          SqlDataReader DbReader = Database.GetDataReader("SELECT * FROM [addslook]", "addslook");

          if (DbReader != null)
          {
            int RecordCount = 0;
            bool ShowHeaderRow = true;
            Int32 BatchNo = 0;
            string ErrorValue = string.Empty;

            while (!HealthCheckerFeedback.Result.ProcessCancelled && DbReader.Read())
            {
              List<string> ErroredFields = new List<string>();
              //required fields
              foreach (string fldInRecord in NotBlank_Fields)
              {
                try
                {
                  // The value is read only to see whether the provider can convert it; the string
                  // itself is not used afterwards.
                  ErrorValue = DbReader[fldInRecord].ToString();
                }
                catch (InvalidOperationException opEx)
                {
                  // The message is matched on its prefix so that a decimal overflow gets a plainer
                  // explanation than the provider text.
                  if (opEx.Message.StartsWith("The provider could not determine the Decimal value"))
                    HealthCheckerFeedback.LogTableError("addslook", DbReader, "Cannot read value from 'addslook." + fldInRecord + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", ShowHeaderRow);
                  else
                    HealthCheckerFeedback.LogTableError("addslook", DbReader, "Cannot read value from 'addslook." + fldInRecord + "'. Reason: " + opEx.Message + ".", "id", "Id", ShowHeaderRow);
                  ErroredFields.Add(fldInRecord);
                  // The header row is printed only with the first finding of the whole table scan.
                  ShowHeaderRow = false;
                }
                catch (Exception ex)
                {
                  HealthCheckerFeedback.LogTableError("addslook", DbReader, "Cannot read value from 'addslook." + fldInRecord + "'. Reason: " + ex.Message + ".", "id", "Id", ShowHeaderRow);
                  ShowHeaderRow = false;
                }

                // This counts required-field reads. With only "id" required, that is one per row,
                // so a progress line appears every 100000 rows.
                RecordCount++;
                if (RecordCount == 100000)
                {
                  BatchNo++;
                  HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", BatchNo));
                  RecordCount = 0;
                }
              }

              //Date conversion
              foreach (KeyValuePair<Int32, string> fldInRecord in DateFields)
              {
                // Only years before 1899 are flagged. Before 1753 it is an error, and from 1753 to
                // 1898 it is a warning. For example, 1752 is an error, 1850 is a warning, and 1899
                // is not reported. Null dates are left to the blank-value check.
                if ((!DbReader.IsDBNull(fldInRecord.Key)) && (DbReader.GetDateTime(fldInRecord.Key).Year < 1899))
                {
                  DateTime InvalidDate = DbReader.GetDateTime(fldInRecord.Key);

                  //When a system-assigned date/time column is converted to the DATETIME data type, there are constraints on the supported date ranges. The DATETIME data type does not support dates before January 1, 1753. Any attempts to convert or insert a date before 1753-01-01 will cause an error.
                  //https://docs.microsoft.com/en-us/previous-versions/sql/sql-server-2008-r2/ms186724(v=sql.105)?redirectedfrom=MSDN
                  if (InvalidDate.Year < 1753)
                    HealthCheckerFeedback.LogTableError("addslook", DbReader, "Invalid date '" + InvalidDate.ToString("dd/MM/yyyy") + "' in field '" + fldInRecord.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                  else
                    HealthCheckerFeedback.LogTableWarning("addslook", DbReader, "Suspect date '" + InvalidDate.ToString("dd/MM/yyyy") + "' in field '" + fldInRecord.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                }
              }

              // The state is read by column name and compared as text, so only a value whose
              // string form is exactly "2" counts. When it does, every blank-value finding below
              // for this row is logged as a warning instead of an error. Tables without a state
              // column never downgrade.
              bool State2 = FirstRecordFields.Contains("state") && (DbReader["state"].ToString() == "2");

              foreach (KeyValuePair<Int32, string> fldInRecord in InfoFields)
              {
                // Fields whose read already raised InvalidOperationException are skipped here, so
                // one bad value is reported once and not again as blank.
                if (!ErroredFields.Contains(fldInRecord.Value))
                {
                  switch (fldInRecord.Value)
                  {
                    case "id":
                      if (DoCheckRule(HealthCheckerRuleTypes.Warn_BlankValue))
                      {
                        // A null id is always reported. A zero id is reported only outside the
                        // pre-migration check, where zero is accepted.
                        if ((DbReader.IsDBNull(fldInRecord.Key)) || ((DbReader.GetInt32Safe(fldInRecord.Key) == 0) && !IsPreMigrationHealthCheck))
                        {
                          if (State2)
                            HealthCheckerFeedback.LogTableWarning("addslook", DbReader, "Field 'addslook.id' value is empty but should have a value", "id", "Id", ShowHeaderRow);
                          else
                            HealthCheckerFeedback.LogTableError("addslook", DbReader, "Field 'addslook.id' value is empty but should have a value", "id", "Id", ShowHeaderRow);
                          ShowHeaderRow = false;
                        }
                      }
                      break;
                    case "datecreated":
                      if (DoCheckRule(HealthCheckerRuleTypes.Warn_BlankValue))
                      {
                        // A date equal to VariantBlankDate is treated the same as null.
                        if ((DbReader.IsDBNull(fldInRecord.Key)) || (DbReader.GetDateTime(fldInRecord.Key) == VariantBlankDate))
                        {
                          if (State2)
                            HealthCheckerFeedback.LogTableWarning("addslook", DbReader, "Field 'addslook.datecreated' value is empty but should have a value", "id", "Id", ShowHeaderRow);
                          else
                            HealthCheckerFeedback.LogTableError("addslook", DbReader, "Field 'addslook.datecreated' value is empty but should have a value", "id", "Id", ShowHeaderRow);
                          ShowHeaderRow = false;
                        }
                      }
                      break;
                    case "datemodified":
                      if (DoCheckRule(HealthCheckerRuleTypes.Warn_BlankValue))
                      {
                        if ((DbReader.IsDBNull(fldInRecord.Key)) || (DbReader.GetDateTime(fldInRecord.Key) == VariantBlankDate))
                        {
                          if (State2)
                            HealthCheckerFeedback.LogTableWarning("addslook", DbReader, "Field 'addslook.datemodified' value is empty but should have a value", "id", "Id", ShowHeaderRow);
                          else
                            HealthCheckerFeedback.LogTableError("addslook", DbReader, "Field 'addslook.datemodified' value is empty but should have a value", "id", "Id", ShowHeaderRow);
                          ShowHeaderRow = false;
                        }
                      }
                      break;
                    case "state":
                      if (DoCheckRule(HealthCheckerRuleTypes.Warn_BlankValue))
                      {
                        // A state of zero counts as blank, as does null.
                        if ((DbReader.IsDBNull(fldInRecord.Key)) || (DbReader.GetInt16Safe(fldInRecord.Key) == 0))
                        {
                          if (State2)
                            HealthCheckerFeedback.LogTableWarning("addslook", DbReader, "Field 'addslook.state' value is empty but should have a value", "id", "Id", ShowHeaderRow);
                          else
                            HealthCheckerFeedback.LogTableError("addslook", DbReader, "Field 'addslook.state' value is empty but should have a value", "id", "Id", ShowHeaderRow);
                          ShowHeaderRow = false;
                        }
                      }
                      break;
                  }
                }
              }
            }
            DbReader.Close();
            DbReader = null;

          }

          HealthCheckerFeedback.LogEndTime("DHC.Table.addslook" + "," + "Summary" + "," + "Invalid values");
        }

        if (DoCheckRule(HealthCheckerRuleTypes.Error_DuplicateValue))
        {
          HealthCheckerFeedback.LogStartTime("DHC.Table.addslook" + "," + "Summary" + "," + "Duplicates");
          // Duplicates are not checked in a pre-migration check, after cancellation, or without an
          // id column. The start and end times are still logged as a pair.
          if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (!IsPreMigrationHealthCheck) && FirstRecordFields.Contains("id"))
          {
            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
            // Each repeated id comes back once. NULL ids are grouped together, so several NULLs
            // also show as one duplicate row.
            SqlDataReader DbReader2 = Database.GetDataReader("SELECT [id], count(*) FROM [addslook] GROUP BY [id] HAVING count(*) > 1", "addslook");
            if (DbReader2 != null)
            {
              int RowCount = 0;
              while (DbReader2.Read())
              {
                // A header is shown with the first duplicate and again each time the counter wraps
                // at 100000.
                HealthCheckerFeedback.LogTableError("addslook", DbReader2, "Duplicate values '" + DbReader2.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", RowCount == 0);

                RowCount++;
                if (RowCount == 100000)
                  RowCount = 0;
              }
              DbReader2.Close();
              DbReader2 = null;
            }
          }
          HealthCheckerFeedback.LogEndTime("DHC.Table.addslook" + "," + "Summary" + "," + "Duplicates");
        }
      }

      // This closes the phase opened at the top even when the table does not exist.
      HealthCheckerFeedback.LogPhaseEnd();
    }
#endregion Table (Multiple)

  }

}
