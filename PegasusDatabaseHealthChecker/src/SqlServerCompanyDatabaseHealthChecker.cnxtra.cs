/*
 * Checks the health of the cnxtra table in a SQL Server company database and reports each problem
 * through HealthCheckerFeedback as an error or a warning. ValidateTable_cnxtra first lists the
 * table's columns and uses the enabled rule types to decide which checks apply. It then reads
 * every row once for unreadable values, out-of-range dates, empty fields and numeric limits. Next
 * it runs a grouped query for duplicate ids and two join queries for orphaned rows. Each stage is
 * wrapped in start and end timing calls, and the whole run sits between LogPhaseStart and
 * LogPhaseEnd.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
  partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
  {
    #region Table cnxtra

    /// <summary>
    /// Runs all cnxtra checks in order: value scan, duplicates, then orphans. If the table is
    /// missing, only the phase start and end are logged. The shared cancellation flag is tested
    /// before each stage and before each row of the value scan.
    /// </summary>
    private void ValidateTable_cnxtra()
    {
      HealthCheckerFeedback.LogPhaseStart("Table cnxtra", "cnxtra", "Stock Name Extra");

      if (Database.DoesTableExist("cnxtra"))
      {
        // The column list decides every later check, so a column that is absent is skipped
        // silently rather than reported.
        var fields = Database.GetAllFieldNames("cnxtra");

        // Columns listed here are read with ToString in a try block so that a value the provider
        // cannot convert is logged instead of ending the scan.
        var requiredFields = new List<string>();

        #region Non Null Fields
        // Each column is added only when the NonNull rule is enabled and the column exists.
        if (DoCheckRule(HealthCheckerRuleTypes.NonNull) && fields.Contains("id"))
          requiredFields.Add("id");

        if (DoCheckRule(HealthCheckerRuleTypes.NonNull) && fields.Contains("cnx_type"))
          requiredFields.Add("cnx_type");

        if (DoCheckRule(HealthCheckerRuleTypes.NonNull) && fields.Contains("cnx_val01"))
          requiredFields.Add("cnx_val01");
		#endregion

		#region Date Time Fields
		// Each entry pairs a column name with its position from GetArrayIndex. That position is
		// later passed to the reader as an ordinal, so it relies on GetAllFieldNames listing
		// columns in the same order as the SELECT * result.
		var dateFields = new List<KeyValuePair<int, string>>();

        if (DoCheckRule(HealthCheckerRuleTypes.DateFieldMinDate) && fields.Contains("datecreated"))
          dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));

        if (DoCheckRule(HealthCheckerRuleTypes.DateFieldMinDate) && fields.Contains("datemodified"))
          dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
		#endregion

		#region Summary
		// Summary columns are collected whatever rules are enabled; the rule for each column is
		// tested per row inside the switch below.
		var summaryFields = new List<KeyValuePair<int, string>>();

        if (fields.Contains("id"))
          summaryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("id"), "id"));

        if (fields.Contains("datecreated"))
          summaryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));

        if (fields.Contains("datemodified"))
          summaryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));

        if (fields.Contains("state"))
          summaryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("state"), "state"));

        if (fields.Contains("cnx_ref"))
          summaryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("cnx_ref"), "cnx_ref"));

        if (fields.Contains("cnx_type"))
          summaryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("cnx_type"), "cnx_type"));

        if (fields.Contains("cnx_val01"))
          summaryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("cnx_val01"), "cnx_val01"));
		#endregion

		#region Check Data Validity
		// The full-table read is skipped only when none of the listed columns exist. In practice
		// it runs whenever any of them is present.
		if ((requiredFields.Count > 0) || (dateFields.Count > 0) || (summaryFields.Count > 0))
        {
          HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
          HealthCheckerFeedback.LogStartTime("DHC.Table.cnxtra,Summary,Invalid values");
          // A null reader means no scan is done, but the end time is still logged.
          var companyReader = Database.GetDataReader("SELECT * FROM [cnxtra]", "cnxtra");
          if (companyReader != null)
          {
            // count counts required-field reads, not rows, and remainingFieldCount numbers the
            // progress batches. With three required fields, the first batch message appears on the
            // first field of row 33,334, when count reaches 100000.
            var count = 0;
            // isFirstRecord is passed to the logging calls and cleared after the first logged
            // value problem, so only that first report gets the flag.
            var isFirstRecord = true;
            var remainingFieldCount = 0;
            var fieldValue = string.Empty;
            // Cancellation is checked before each row, so a cancelled run stops after the current
            // row and still closes the reader.
            while ((!HealthCheckerFeedback.Result.ProcessCancelled) && (companyReader.Read()))
            {
              // Holds the columns that failed to read on this row, so the summary checks below
              // skip them rather than read the same bad value again.
              var problemFields = new List<string>();
              foreach (var requiredField in requiredFields)
              {
                try
                {
                  fieldValue = companyReader[requiredField].ToString();
                }
                catch (System.InvalidOperationException e)
                {
                  // This message prefix picks out a decimal the provider cannot convert and
                  // reports it as probably too large for the field; other invalid operations
                  // report the exception message.
                  if (e.Message.StartsWith("The provider could not determine the Decimal value"))
                    HealthCheckerFeedback.LogTableError("cnxtra", companyReader, "Cannot read value from 'cnxtra." + requiredField + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", isFirstRecord);
                  else
                    HealthCheckerFeedback.LogTableError("cnxtra", companyReader, "Cannot read value from 'cnxtra." + requiredField + "'. Reason: " + e.Message + ".", "id", "Unique ID", isFirstRecord);

                  // Only this branch marks the field as a problem. A field that fails with any
                  // other exception is logged but still goes through the summary checks.
                  problemFields.Add(requiredField);

                  isFirstRecord = false;
                }
                catch (Exception e)
                {
                  HealthCheckerFeedback.LogTableError("cnxtra", companyReader, "Cannot read value from 'cnxtra." + requiredField + "'. Reason: " + e.Message + ".", "id", "Unique ID", isFirstRecord);
                  isFirstRecord = false;
                }

                // Runs for every required-field read, whether it succeeded or failed.
                count++;
                if (count == 100000)
                {
                  remainingFieldCount++;
                  HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {remainingFieldCount}");
                  count = 0;
                }
              }

              foreach (var dateField in dateFields)
              {
                // Only non-null dates before 1899 are examined. For example, 1650-03-01 is below
                // 1753, the lowest year SQL Server datetime accepts, and is logged as an error;
                // 1850-06-15 is logged as a warning.
                if ((!companyReader.IsDBNull(dateField.Key)) && (companyReader.GetDateTime(dateField.Key).Year < 1899))
                {
                  var fieldDate = companyReader.GetDateTime(dateField.Key);
                  // These date reports always pass true as the first-record flag and do not clear
                  // isFirstRecord.
                  if (fieldDate.Year < 1753)
                    HealthCheckerFeedback.LogTableError("cnxtra", companyReader, "Invalid date '" + fieldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                  else
                    HealthCheckerFeedback.LogTableWarning("cnxtra", companyReader, "Suspect date '" + fieldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                }
              }

              // When state reads as "2", the empty-field findings below are downgraded from errors
              // to warnings. Without a state column, every empty field is an error.
              bool isPosted = (fields.Contains("state") &&  companyReader["state"].ToString() == "2");

              foreach (var summaryField in summaryFields)
              {
                if (problemFields.Contains(summaryField.Value))
                  continue;

                switch (summaryField.Value)
                {
                  case "id":
                    if (DoCheckRule(HealthCheckerRuleTypes.EmptyData))
                    {
                      // A null id is always empty. A zero id counts as empty only outside a
                      // pre-migration check.
                      if (companyReader.IsDBNull(summaryField.Key) || ((companyReader.GetInt32Safe(summaryField.Key) == 0) && !IsPreMigrationHealthCheck))
                      {
                        if (isPosted)
                          HealthCheckerFeedback.LogTableWarning("cnxtra", companyReader, "Field 'cnxtra.id' value is empty but should have a value", "id", "Unique ID", isFirstRecord);
                        else
                          HealthCheckerFeedback.LogTableError("cnxtra", companyReader, "Field 'cnxtra.id' value is empty but should have a value", "id", "Unique ID", isFirstRecord);

                        isFirstRecord = false;
                      }
                    }

                    break;

                  case "datecreated":
                    if (DoCheckRule(HealthCheckerRuleTypes.EmptyData))
                    {
                      // A date equal to VariantBlankDate is treated as empty, just like a null.
                      if (companyReader.IsDBNull(summaryField.Key) || (companyReader.GetDateTime(summaryField.Key) == VariantBlankDate))
                      {
                        if (isPosted)
                          HealthCheckerFeedback.LogTableWarning("cnxtra", companyReader, "Field 'cnxtra.datecreated' value is empty but should have a value", "id", "Unique ID", isFirstRecord);
                        else
                          HealthCheckerFeedback.LogTableError("cnxtra", companyReader, "Field 'cnxtra.datecreated' value is empty but should have a value", "id", "Unique ID", isFirstRecord);

                        isFirstRecord = false;
                      }
                    }

                    break;

                  case "datemodified":
                    if (DoCheckRule(HealthCheckerRuleTypes.EmptyData))
                    {
                      if (companyReader.IsDBNull(summaryField.Key) || (companyReader.GetDateTime(summaryField.Key) == VariantBlankDate))
                      {
                        if (isPosted)
                          HealthCheckerFeedback.LogTableWarning("cnxtra", companyReader, "Field 'cnxtra.datemodified' value is empty but should have a value", "id", "Unique ID", isFirstRecord);
                        else
                          HealthCheckerFeedback.LogTableError("cnxtra", companyReader, "Field 'cnxtra.datemodified' value is empty but should have a value", "id", "Unique ID", isFirstRecord);

                        isFirstRecord = false;
                      }
                    }

                    break;

                  case "state":
                    if (DoCheckRule(HealthCheckerRuleTypes.EmptyData))
                    {
                      // A state of zero counts as empty.
                      if (companyReader.IsDBNull(summaryField.Key) || (companyReader.GetInt16Safe(summaryField.Key) == 0))
                      {
                        if (isPosted)
                          HealthCheckerFeedback.LogTableWarning("cnxtra", companyReader, "Field 'cnxtra.state' value is empty but should have a value", "id", "Unique ID", isFirstRecord);
                        else
                          HealthCheckerFeedback.LogTableError("cnxtra", companyReader, "Field 'cnxtra.state' value is empty but should have a value", "id", "Unique ID", isFirstRecord);

                        isFirstRecord = false;
                      }
                    }

                    break;

                  case "cnx_ref":
                    if (DoCheckRule(HealthCheckerRuleTypes.EmptyData))
                    {
                      // Only an exact empty string counts as empty here.
                      if (companyReader.IsDBNull(summaryField.Key) || (companyReader.GetStringSafe(summaryField.Key) == ""))
                      {
                        if (isPosted)
                          HealthCheckerFeedback.LogTableWarning("cnxtra", companyReader, "Field 'cnxtra.cnx_ref' value is empty but should have a value", "id", "Unique ID", isFirstRecord);
                        else
                          HealthCheckerFeedback.LogTableError("cnxtra", companyReader, "Field 'cnxtra.cnx_ref' value is empty but should have a value", "id", "Unique ID", isFirstRecord);

                        isFirstRecord = false;
                      }
                    }

                    break;

                  case "cnx_type":
                    // The lower bound of -999 is tested under the ValidDynamicWarehouseRef rule
                    // and the upper bound of 9999 under MinMaxRange, so each limit can be switched
                    // off on its own.
                    if (DoCheckRule(HealthCheckerRuleTypes.ValidDynamicWarehouseRef))
                    {
                      if (!companyReader.IsDBNull(summaryField.Key))
                      {
                        decimal fieldValue2 = companyReader.GetDecimalSafe(summaryField.Key);
                        decimal min = -999;

                        // Zero is never reported, even though it lies inside the range anyway. For
                        // example, -1000 is reported and -999 is not.
                        if ((fieldValue2 != 0) && (companyReader.FieldValueIsLess(summaryField.Key, min)))
                        {
                          HealthCheckerFeedback.LogTableError("cnxtra", companyReader, string.Format("Field 'cnxtra.cnx_type' value '{0}' is less than the allowed minimum value '-999' that should be stored in the database field", fieldValue2), "id", "Unique ID", isFirstRecord);
                          isFirstRecord = false;
                        }
                      }
                    }

                    if (DoCheckRule(HealthCheckerRuleTypes.MinMaxRange))
                    {
                      if (!companyReader.IsDBNull(summaryField.Key))
                      {
                        decimal fieldValue2 = companyReader.GetDecimalSafe(summaryField.Key);
                        decimal max = new decimal(9999);

                        // FieldValueIsGreater receives the column ordinal and the limit, so the
                        // comparison is done on the reader's value. fieldValue2 is used only in
                        // the message text.
                        if ((fieldValue2 != 0) && (companyReader.FieldValueIsGreater(summaryField.Key, max)))
                        {
                          HealthCheckerFeedback.LogTableError("cnxtra", companyReader, string.Format("Field 'cnxtra.cnx_type' value '{0}' is greater than the allowed maximum value '9999' that should be stored in the database field", fieldValue2), "id", "Unique ID", isFirstRecord);
                          isFirstRecord = false;
                        }
                      }
                    }

                    break;

                  case "cnx_val01":
                    // cnx_val01 has wider limits than cnx_type, and breaches are logged as
                    // warnings instead of errors.
                    if (DoCheckRule(HealthCheckerRuleTypes.ValidDynamicWarehouseRef))
                    {
                      if (!companyReader.IsDBNull(summaryField.Key))
                      {
                        decimal fieldValue2 = companyReader.GetDecimalSafe(summaryField.Key);
                        decimal validMinVat = -99999999999;

                        if ((fieldValue2 != 0) && (companyReader.FieldValueIsLess(summaryField.Key, validMinVat)))
                        {
                          HealthCheckerFeedback.LogTableWarning("cnxtra", companyReader, string.Format("Field 'cnxtra.cnx_val01' value '{0}' is less than the expected minimum value '-99999999999' for this field", fieldValue2), "id", "Unique ID", isFirstRecord);
                          isFirstRecord = false;
                        }
                      }
                    }

                    if (DoCheckRule(HealthCheckerRuleTypes.MinMaxRange))
                    {
                      if (!companyReader.IsDBNull(summaryField.Key))
                      {
                        decimal fieldValue2 = companyReader.GetDecimalSafe(summaryField.Key);
                        decimal validMaxVat = new decimal(999999999999);

                        if ((fieldValue2 != 0) && (companyReader.FieldValueIsGreater(summaryField.Key, validMaxVat)))
                        {
                          HealthCheckerFeedback.LogTableWarning("cnxtra", companyReader, string.Format("Field 'cnxtra.cnx_val01' value '{0}' is greater than the expected maximum value '999999999999' for this field", fieldValue2), "id", "Unique ID", isFirstRecord);
                          isFirstRecord = false;
                        }
                      }
                    }

                    break;

                  default:
                    break;
                }
              }
            }
            // The reader is closed after the loop ends or is cancelled, before the duplicate query
            // opens another one.
            companyReader.Close();
            companyReader = null;
          }
          HealthCheckerFeedback.LogEndTime("DHC.Table.cnxtra,Summary,Invalid values");
        }
		#endregion

		#region Check for duplicate records
		// Duplicate ids are not checked in a pre-migration check, after cancellation, or when
		// there is no id column.
		if (DoCheckRule(HealthCheckerRuleTypes.Unique))
        {
          HealthCheckerFeedback.LogStartTime("DHC.Table.cnxtra,Summary,Duplicates");
          if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (!IsPreMigrationHealthCheck) && (fields.Contains("id")))
          {
            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
            // Returns one row per id that appears more than once, so each duplicated id is
            // reported once whatever its count.
            var companyReader = Database.GetDataReader("SELECT [id], count(*) FROM [cnxtra] GROUP BY [id] HAVING count(*) > 1", "cnxtra");
            if (companyReader != null)
            {
              var count = 0;
              while (companyReader.Read())
              {
                // The first-record flag is true when count is 0. That holds for the first
                // duplicate and again after each reset, so for rows 1, 100001, 200001 and so on.
                HealthCheckerFeedback.LogTableError("cnxtra", companyReader, "Duplicate values '" + companyReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", (count == 0));
                count++;
                if (count == 100000)
                  count = 0;
              }
              companyReader.Close();
              companyReader = null;
            }
          }
          HealthCheckerFeedback.LogEndTime("DHC.Table.cnxtra,Summary,Duplicates");
        }
		#endregion

		#region Check Referential Integrity
		// Each parent-table check runs only if the child columns exist and the parent table has
		// the joined column. Otherwise it is skipped without a report.
		if (DoCheckRule(HealthCheckerRuleTypes.Orphan))
        {
          #region clndct
          if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (fields.Contains("cnx_code01")) && (fields.Contains("cnx_type")))
          {
            HealthCheckerFeedback.LogStartTime("DHC.Table.cnxtra,clndct,Orphans");
            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
            var parentFields = Database.GetAllFieldNames("clndct", "cnxtra");
            if (parentFields.Contains("clc_code"))
            {
              // Only rows with cnx_type 1 are checked. The first four characters of cnx_code01 are
              // matched against clndct.clc_code, and a row is returned when no parent matches.
              var parentReader = Database.GetDataReader("SELECT child.* FROM [cnxtra] child LEFT OUTER JOIN [clndct] parent on SUBSTRING(child.[cnx_code01], 1, 4) = parent.[clc_code] and child.[cnx_type] = (1) where parent.[clc_code] is null and (SUBSTRING(child.[cnx_code01], 1, 4) <> '' or child.[cnx_type] <> (0)) and (child.[cnx_type] = (1))", "cnxtra");
              if (parentReader != null)
              {
                var count = 0;
                while (parentReader.Read())
                {
                  // Padding to 255 characters before taking four makes Substring safe for values
                  // shorter than four; "AB" is shown as "AB  ". The displayed key joins the code
                  // prefix and the type with "|".
                  HealthCheckerFeedback.LogTableError("cnxtra", parentReader, "Referential integrity issue. No matching record can be found in 'clndct' for foreign key '" + parentReader["cnx_code01"].ToString().PadRight(255).Substring(0, 4).ToKeyDisplayText() + "|" + parentReader["cnx_type"].ToKeyDisplayText() + "'", "id", "Unique ID", (count == 0));
                  count++;
                  if (count == 100000)
                    count = 0;
                }
                parentReader.Close();
                parentReader = null;
              }
            }
            HealthCheckerFeedback.LogEndTime("DHC.Table.cnxtra,clndct,Orphans");
          }
          #endregion

          #region cname
          if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (fields.Contains("cnx_ref")))
          {
            HealthCheckerFeedback.LogStartTime("DHC.Table.cnxtra,cname,Orphans");
            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
            var parentFields = Database.GetAllFieldNames("cname", "cnxtra");
            if (parentFields.Contains("cn_ref"))
            {
              // Rows with an empty cnx_ref are excluded, so only non-empty references without a
              // matching cname.cn_ref are reported.
              var parentReader = Database.GetDataReader("SELECT child.* FROM [cnxtra] child LEFT OUTER JOIN [cname] parent on child.[cnx_ref] = parent.[cn_ref] where parent.[cn_ref] is null and (child.[cnx_ref] <> '') ", "cnxtra");
              if (parentReader != null)
              {
                var count = 0;
                while (parentReader.Read())
                {
                  // These orphan loops do not test for cancellation, so a query that has started
                  // always reads to its end.
                  HealthCheckerFeedback.LogTableError("cnxtra", parentReader, "Referential integrity issue. No matching record can be found in 'cname' for foreign key '" + parentReader["cnx_ref"].ToKeyDisplayText() + "'", "id", "Unique ID", (count == 0));
                  count++;
                  if (count == 100000)
                    count = 0;
                }
                parentReader.Close();
                parentReader = null;
              }
            }
            HealthCheckerFeedback.LogEndTime("DHC.Table.cnxtra,cname,Orphans");
          }
          #endregion

          HealthCheckerFeedback.LogEndTime("DHC.Table.cnxtra,Orphans");
        }
		#endregion
		}

      // Runs whether or not the table exists, closing the phase opened at the start.
      HealthCheckerFeedback.LogPhaseEnd();
    }
    #endregion
  }
}
