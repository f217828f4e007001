/*
 * Scans the ndetail table of a FoxPro company database and reports invalid values and duplicate
 * ids. The column list is read first and decides which checks can run, because each check is only
 * set up for a column that exists. Three lists are then built: columns to test as decimals, date
 * columns, and columns to check against mandatory, range or code-list rules. One reader walks
 * every record, applying the lists in that order and logging errors and warnings through
 * HealthCheckerFeedback. A second grouped query then finds repeated ids. A single flag decides
 * when a log entry asks for the table header to be shown.
 */
using System;
using System.Linq;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>
    /// Health Checker for the Foxpro Company Database
    /// </summary>
    partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
/// <summary>
/// Runs every ndetail check and logs each problem against the record's id. Each rule family
/// (numbers, dates, mandatory data, minimum, maximum, key list, duplicates) runs only when
/// DoCheckRule allows it. A column that is missing from the table skips its checks without any
/// message.
/// </summary>
void ValidateTable_ndetail()
{
  // Opens the ndetail phase; LogPhaseEnd at the end of the method closes it, whether or not the
  // table exists.
  HealthCheckerFeedback.LogPhaseStart("Table ndetail", "ndetail", "Nominal Tran. Detail");

  // If the table is absent, the method goes straight to LogPhaseEnd and nothing else is logged.
  if (Database.DoesTableExist("ndetail"))
  {
    // The later Contains and GetArrayIndex calls use this array, so a column missing from it gets
    // no check at all.
    string[] fields = Database.GetAllFieldNames("ndetail", "");

    // These columns are only read as text. The read fails when a stored number cannot be
    // converted, which is how over-large values are found before any range check touches them.
    List<string> decimalFields = new List<string>();
    if (DoCheckRule(HealthCheckerRuleTypes.ValidateNumbers) && fields.Contains("id")) decimalFields.Add("id");
    if (DoCheckRule(HealthCheckerRuleTypes.ValidateNumbers) && fields.Contains("nt_jrnl")) decimalFields.Add("nt_jrnl");
    if (DoCheckRule(HealthCheckerRuleTypes.ValidateNumbers) && fields.Contains("nt_value")) decimalFields.Add("nt_value");
    if (DoCheckRule(HealthCheckerRuleTypes.ValidateNumbers) && fields.Contains("nt_year")) decimalFields.Add("nt_year");
    if (DoCheckRule(HealthCheckerRuleTypes.ValidateNumbers) && fields.Contains("nt_period")) decimalFields.Add("nt_period");
    if (DoCheckRule(HealthCheckerRuleTypes.ValidateNumbers) && fields.Contains("nt_fvalue")) decimalFields.Add("nt_fvalue");
    if (DoCheckRule(HealthCheckerRuleTypes.ValidateNumbers) && fields.Contains("nt_fcrate")) decimalFields.Add("nt_fcrate");
    if (DoCheckRule(HealthCheckerRuleTypes.ValidateNumbers) && fields.Contains("nt_fcdec")) decimalFields.Add("nt_fcdec");
    if (DoCheckRule(HealthCheckerRuleTypes.ValidateNumbers) && fields.Contains("nt_pstgrp")) decimalFields.Add("nt_pstgrp");
    if (DoCheckRule(HealthCheckerRuleTypes.ValidateNumbers) && fields.Contains("nt_perpost")) decimalFields.Add("nt_perpost");
    if (DoCheckRule(HealthCheckerRuleTypes.ValidateNumbers) && fields.Contains("nt_rectify")) decimalFields.Add("nt_rectify");
    if (DoCheckRule(HealthCheckerRuleTypes.ValidateNumbers) && fields.Contains("nt_recjrnl")) decimalFields.Add("nt_recjrnl");

    // Each entry pairs a reader ordinal with its column name. The +1 allows for the recno column
    // that the scan query puts first. For example, a column at index 3 in fields is read at
    // ordinal 4.
    List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
    if (DoCheckRule(HealthCheckerRuleTypes.ValidateDates) && fields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
    if (DoCheckRule(HealthCheckerRuleTypes.ValidateDates) && fields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
    if (DoCheckRule(HealthCheckerRuleTypes.ValidateDates) && fields.Contains("nt_entr")) dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("nt_entr") + 1, "nt_entr"));

    // Unlike the two lists above, this one is built whatever the rules say. Each case in the
    // switch below checks its own rule, so one column can take part in mandatory, range and
    // key-list checks.
    List<KeyValuePair<int, string>> requiredFields = new List<KeyValuePair<int, string>>();
    if (fields.Contains("id")) requiredFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("id") + 1, "id"));
    if (fields.Contains("datecreated")) requiredFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
    if (fields.Contains("datemodified")) requiredFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
    if (fields.Contains("state")) requiredFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("state") + 1, "state"));
    if (fields.Contains("nt_jrnl")) requiredFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("nt_jrnl") + 1, "nt_jrnl"));
    if (fields.Contains("nt_trtype")) requiredFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("nt_trtype") + 1, "nt_trtype"));
    if (fields.Contains("nt_value")) requiredFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("nt_value") + 1, "nt_value"));
    if (fields.Contains("nt_year")) requiredFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("nt_year") + 1, "nt_year"));
    if (fields.Contains("nt_period")) requiredFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("nt_period") + 1, "nt_period"));
    if (fields.Contains("nt_fvalue")) requiredFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("nt_fvalue") + 1, "nt_fvalue"));
    if (fields.Contains("nt_fcrate")) requiredFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("nt_fcrate") + 1, "nt_fcrate"));
    if (fields.Contains("nt_fcdec")) requiredFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("nt_fcdec") + 1, "nt_fcdec"));
    if (fields.Contains("nt_pstgrp")) requiredFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("nt_pstgrp") + 1, "nt_pstgrp"));
    if (fields.Contains("nt_perpost")) requiredFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("nt_perpost") + 1, "nt_perpost"));
    if (fields.Contains("nt_rectify")) requiredFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("nt_rectify") + 1, "nt_rectify"));
    if (fields.Contains("nt_recjrnl")) requiredFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("nt_recjrnl") + 1, "nt_recjrnl"));

    // The scan runs only if at least one list has entries. With all three empty, no reader is
    // opened and no timing is logged for invalid values.
    if (decimalFields.Count > 0 || dateFields.Count > 0 || requiredFields.Count > 0)
    {
      HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
      HealthCheckerFeedback.LogStartTime("DHC.Table.ndetail,Summary,Invalid values");

      // RecNo() adds the record number as the first column, which shifts every table column's
      // ordinal up by one. The lists above rely on this shift.
      OleDbDataReader tableData = Database.GetDataReader("SELECT RecNo() as recno, * FROM ndetail", "ndetail", "");
      // A null reader skips the scan, but LogEndTime below still records the timing entry.
      if (tableData != null)
      {
        // recordCounter and batchCounter only drive the progress message. showHdrWarning starts
        // true, so the first logged problem asks for the table header.
        int recordCounter = 0;
        bool showHdrWarning = true;
        int batchCounter = 0;
        string fieldValue = string.Empty;

        // Cancellation is tested before each Read, so a cancel stops the scan after the current
        // record. The reader is still closed below.
        while (!HealthCheckerFeedback.Result.ProcessCancelled && tableData.Read())
        {
          // Recreated for each record. It holds the decimal columns that could not be read on this
          // record, so the switch below skips them and does not read the same bad value again.
          List<string> temporaryDecimalFieldErrors = new List<string>();

          foreach (string fieldName in decimalFields)
          {
            try
            {
              // Reading the value as a string forces the provider to convert the stored number,
              // and a bad number throws here. The text itself is not used.
              fieldValue = tableData[fieldName].ToString();
            }
            catch (InvalidOperationException exJet)
            {
              // This message from the provider is mapped to a plainer explanation that the value
              // is too large for the column. Any other InvalidOperationException text is passed
              // through as the reason.
              if (exJet.Message.StartsWith("The provider could not determine the Decimal value"))
                HealthCheckerFeedback.LogTableError("ndetail", (IDataReader)tableData, "Cannot read value from 'ndetail." + fieldName +
                  "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id",
                  "Unique ID", showHdrWarning);
              else
                HealthCheckerFeedback.LogTableError("ndetail", (IDataReader)tableData, "Cannot read value from 'ndetail." + fieldName +
                  "'. Reason: " + exJet.Message + ".", "id", "Unique ID", showHdrWarning);
              // Only this catch adds the column to the skip list. A failure caught by the general
              // handler below leaves the column in the later checks.
              temporaryDecimalFieldErrors.Add(fieldName);
              showHdrWarning = false;
            }
            catch (Exception ex)
            {
              // Reports any other read failure with its own message. The column is not added to
              // the skip list, so its later checks still run on this record.
              HealthCheckerFeedback.LogTableError("ndetail", (IDataReader)tableData, "Cannot read value from 'ndetail." + fieldName +
                "'. Reason: " + ex.Message + ".", "id", "Unique ID", showHdrWarning);
              showHdrWarning = false;
            }
            // The counter goes up once for each decimal column read, not once per record. With
            // twelve decimal columns, the batch message shows after about 8,334 records.
            recordCounter++;
            // Resetting at 100000 keeps the counter small, and batchCounter numbers the progress
            // messages 1, 2, 3 and so on.
            if (recordCounter == 100000)
            {
              batchCounter = batchCounter + 1;
              HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCounter));
              recordCounter = 0;
            }
          }

          // Date checks look only at years before 1899. Nulls are skipped, so an empty date is
          // left to the mandatory check.
          foreach (KeyValuePair<int, string> dateFieldName in dateFields)
          {
            // GetDateTime is called again on the next line, so a date that passes this test is
            // read twice.
            if (!tableData.IsDBNull(dateFieldName.Key) && tableData.GetDateTime(dateFieldName.Key).Year < 1899)
            {
              DateTime dtmValue = tableData.GetDateTime(dateFieldName.Key);

              // Years before 1753 are errors and 1753 to 1898 are warnings. For example, 1700 logs
              // an error and 1850 logs a warning. Both pass true for the header, and neither
              // clears showHdrWarning.
              if (dtmValue.Year < 1753)
                HealthCheckerFeedback.LogTableError("ndetail", (IDataReader)tableData, "Invalid date '" + dtmValue.ToString("dd/MM/yyyy") + "' in field '" +
                  dateFieldName.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
              else
                HealthCheckerFeedback.LogTableWarning("ndetail", tableData, "Suspect date '" + dtmValue.ToString("dd/MM/yyyy") + "' in field '" +
                  dateFieldName.Value + "'. Very old date encountered.", "id", "Unique ID", true);
            }
          }

          // A state of "2" marks the record for posting, which turns its empty-value errors below
          // into warnings. If there is no state column, this is always false.
          bool forPosting = fields.Contains("state") ? tableData["state"].ToString() == "2" : false;

          // Walks the columns in the order they were added, so the problems for one record are
          // logged in column order.
          foreach (KeyValuePair<int, string> requiredFieldName in requiredFields)
          {
            // A column whose decimal read failed above is skipped here, because GetDecimalSafe or
            // a range test would only meet the same unreadable value.
            if (!temporaryDecimalFieldErrors.Contains(requiredFieldName.Value))
            {
              switch (requiredFieldName.Value)
              {
                case "id":
                  if (DoCheckRule(HealthCheckerRuleTypes.ValidateMandatoryData))
                  {
                    // A null id is always empty. A zero id counts as empty only when this is not a
                    // pre-migration check, so a pre-migration run accepts an id of 0.
                    if (tableData.IsDBNull(requiredFieldName.Key) || (tableData.GetDecimalSafe(requiredFieldName.Key) == 0 && IsPreMigrationHealthCheck == false))
                    {
                      // Posting records get a warning and all other records get an error for the
                      // same empty value. The same split is used for each mandatory check below.
                      if (forPosting)
                        HealthCheckerFeedback.LogTableWarning("ndetail", tableData, "Field 'ndetail.id' value is empty but should have a value", "id",
                          "Unique ID", showHdrWarning);
                      else
                        HealthCheckerFeedback.LogTableError("ndetail", (IDataReader)tableData, "Field 'ndetail.id' value is empty but should have a value", "id",
                          "Unique ID", showHdrWarning);
                      showHdrWarning = false;
                    }
                  }
                  break;
                case "datecreated":
                  if (DoCheckRule(HealthCheckerRuleTypes.ValidateMandatoryData))
                  {
                    // An empty date is either null or equal to VariantBlankDate, which is compared
                    // with exact DateTime equality.
                    if (tableData.IsDBNull(requiredFieldName.Key) || tableData.GetDateTime(requiredFieldName.Key) == VariantBlankDate)
                    {
                      if (forPosting)
                        HealthCheckerFeedback.LogTableWarning("ndetail", tableData, "Field 'ndetail.datecreated' value is empty but should have a value", "id",
                          "Unique ID", showHdrWarning);
                      else
                        HealthCheckerFeedback.LogTableError("ndetail", (IDataReader)tableData, "Field 'ndetail.datecreated' value is empty but should have a value", "id",
                          "Unique ID", showHdrWarning);
                      showHdrWarning = false;
                    }
                  }
                  break;
                case "datemodified":
                  if (DoCheckRule(HealthCheckerRuleTypes.ValidateMandatoryData))
                  {
                    // The same empty-date test as datecreated, applied to datemodified.
                    if (tableData.IsDBNull(requiredFieldName.Key) || tableData.GetDateTime(requiredFieldName.Key) == VariantBlankDate)
                    {
                      if (forPosting)
                        HealthCheckerFeedback.LogTableWarning("ndetail", tableData, "Field 'ndetail.datemodified' value is empty but should have a value", "id",
                          "Unique ID", showHdrWarning);
                      else
                        HealthCheckerFeedback.LogTableError("ndetail", (IDataReader)tableData, "Field 'ndetail.datemodified' value is empty but should have a value", "id",
                          "Unique ID", showHdrWarning);
                      showHdrWarning = false;
                    }
                  }
                  break;
                case "state":
                  if (DoCheckRule(HealthCheckerRuleTypes.ValidateMandatoryData))
                  {
                    // A state of zero counts as empty, like a null. Such a record also has
                    // forPosting false, because its state is not "2", so the problem is logged as
                    // an error.
                    if (tableData.IsDBNull(requiredFieldName.Key) || tableData.GetInt16Safe(requiredFieldName.Key) == 0)
                    {
                      if (forPosting)
                        HealthCheckerFeedback.LogTableWarning("ndetail", tableData, "Field 'ndetail.state' value is empty but should have a value", "id",
                          "Unique ID", showHdrWarning);
                      else
                        HealthCheckerFeedback.LogTableError("ndetail", (IDataReader)tableData, "Field 'ndetail.state' value is empty but should have a value", "id",
                          "Unique ID", showHdrWarning);
                      showHdrWarning = false;
                    }
                  }
                  break;
                case "nt_jrnl":
                  // Every range check below skips zero. A zero value never fails a minimum or
                  // maximum, even when the limit would exclude it, and emptiness is left to the
                  // mandatory rules.
                  if (DoCheckRule(HealthCheckerRuleTypes.ValidateNumberMinimum))
                  {
                    if (!tableData.IsDBNull(requiredFieldName.Key))
                    {
                      const decimal numberMinimum = -9999999;
                      decimal fieldValueDecimal = tableData.GetDecimalSafe(requiredFieldName.Key);
                      // FieldValueIsLess compares the reader value at this ordinal with the limit.
                      // The decimal read just above is used only to skip zero and to show the
                      // value in the message.
                      if (fieldValueDecimal != 0 && tableData.FieldValueIsLess(requiredFieldName.Key, numberMinimum))
                      {
                        HealthCheckerFeedback.LogTableError("ndetail", (IDataReader)tableData, $"Field 'ndetail.nt_jrnl' value '{fieldValueDecimal}' is less than the allowed minimum value '-9999999' that should be stored in the database field", "id",
                          "Unique ID", showHdrWarning);
                        showHdrWarning = false;
                      }
                    }
                  }
                  // nt_jrnl must lie from -9999999 to 99999999, and values outside that range are
                  // errors. For example, 100000000 fails the maximum test.
                  if (DoCheckRule(HealthCheckerRuleTypes.ValidateNumberMaximum))
                  {
                    if (!tableData.IsDBNull(requiredFieldName.Key))
                    {
                      const decimal numberMinimum = 99999999;
                      decimal fieldValueDecimal = tableData.GetDecimalSafe(requiredFieldName.Key);
                      if (fieldValueDecimal != 0 && tableData.FieldValueIsGreater(requiredFieldName.Key, numberMinimum))
                      {
                        HealthCheckerFeedback.LogTableError("ndetail", (IDataReader)tableData, $"Field 'ndetail.nt_jrnl' value '{fieldValueDecimal}' is greater than the allowed maximum value '99999999' that should be stored in the database field", "id",
                          "Unique ID", showHdrWarning);
                        showHdrWarning = false;
                      }
                    }
                  }
                  break;
                case "nt_trtype":
                  // The code list test uses exact string equality, so a lowercase "a" or a value
                  // with extra characters is reported as unrecognized. This is a warning, not an
                  // error.
                  if (DoCheckRule(HealthCheckerRuleTypes.ValidateKeyList))
                  {
                    if (!tableData.IsDBNull(requiredFieldName.Key))
                    {
                      string fieldValueString = tableData.GetStringSafe(requiredFieldName.Key);
                      if (fieldValueString != "A" && fieldValueString != "B" && fieldValueString != "C" && fieldValueString != "F" && fieldValueString != "J" && fieldValueString != "P" && fieldValueString != "S" && fieldValueString != "W")
                      {
                        // ToKeyDisplayText formats the bad code for the message, which may contain
                        // blanks or control characters.
                        HealthCheckerFeedback.LogTableWarning("ndetail", tableData, "Unrecognized code '" + fieldValueString.ToKeyDisplayText() + "' in field 'ndetail." + requiredFieldName.Value +
                          "'. Recognized codes are 'A, B, C, F, J, P, S, W'", "id", "Unique ID", showHdrWarning);
                        showHdrWarning = false;
                      }
                    }
                  }
                  break;
                case "nt_value":
                  // nt_value limits are reported as warnings ("expected") rather than errors
                  // ("allowed"), so values far outside the range still only warn.
                  if (DoCheckRule(HealthCheckerRuleTypes.ValidateNumberMinimum))
                  {
                    if (!tableData.IsDBNull(requiredFieldName.Key))
                    {
                      const decimal numberMinimum = -9999999999999;
                      decimal fieldValueDecimal = tableData.GetDecimalSafe(requiredFieldName.Key);
                      if (fieldValueDecimal != 0 && tableData.FieldValueIsLess(requiredFieldName.Key, numberMinimum))
                      {
                        HealthCheckerFeedback.LogTableWarning("ndetail", tableData, $"Field 'ndetail.nt_value' value '{fieldValueDecimal}' is less than the expected minimum value '-9999999999999' for this field", "id",
                          "Unique ID", showHdrWarning);
                        showHdrWarning = false;
                      }
                    }
                  }
                  if (DoCheckRule(HealthCheckerRuleTypes.ValidateNumberMaximum))
                  {
                    if (!tableData.IsDBNull(requiredFieldName.Key))
                    {
                      const decimal numberMinimum = 99999999999999;
                      decimal fieldValueDecimal = tableData.GetDecimalSafe(requiredFieldName.Key);
                      if (fieldValueDecimal != 0 && tableData.FieldValueIsGreater(requiredFieldName.Key, numberMinimum))
                      {
                        HealthCheckerFeedback.LogTableWarning("ndetail", tableData, $"Field 'ndetail.nt_value' value '{fieldValueDecimal}' is greater than the expected maximum value '99999999999999' for this field", "id",
                          "Unique ID", showHdrWarning);
                        showHdrWarning = false;
                      }
                    }
                  }
                  break;
                case "nt_year":
                  // nt_year limits run from -999 to 9999 and are reported as errors. Zero is
                  // skipped, as it is for every range test.
                  if (DoCheckRule(HealthCheckerRuleTypes.ValidateNumberMinimum))
                  {
                    if (!tableData.IsDBNull(requiredFieldName.Key))
                    {
                      const decimal numberMinimum = -999;
                      decimal fieldValueDecimal = tableData.GetDecimalSafe(requiredFieldName.Key);
                      if (fieldValueDecimal != 0 && tableData.FieldValueIsLess(requiredFieldName.Key, numberMinimum))
                      {
                        HealthCheckerFeedback.LogTableError("ndetail", (IDataReader)tableData, $"Field 'ndetail.nt_year' value '{fieldValueDecimal}' is less than the allowed minimum value '-999' that should be stored in the database field", "id",
                          "Unique ID", showHdrWarning);
                        showHdrWarning = false;
                      }
                    }
                  }
                  if (DoCheckRule(HealthCheckerRuleTypes.ValidateNumberMaximum))
                  {
                    if (!tableData.IsDBNull(requiredFieldName.Key))
                    {
                      const decimal numberMinimum = 9999;
                      decimal fieldValueDecimal = tableData.GetDecimalSafe(requiredFieldName.Key);
                      if (fieldValueDecimal != 0 && tableData.FieldValueIsGreater(requiredFieldName.Key, numberMinimum))
                      {
                        HealthCheckerFeedback.LogTableError("ndetail", (IDataReader)tableData, $"Field 'ndetail.nt_year' value '{fieldValueDecimal}' is greater than the allowed maximum value '9999' that should be stored in the database field", "id",
                          "Unique ID", showHdrWarning);
                        showHdrWarning = false;
                      }
                    }
                  }
                  break;
                // nt_period has two tiers of checks. Values outside 1 to 24 give warnings, and
                // values outside -9 to 99 also give errors. For example, 30 logs only the over-24
                // warning, and 120 logs both the warning and the over-99 error.
                case "nt_period":
                  if (DoCheckRule(HealthCheckerRuleTypes.ValidateNumberMinimum))
                  {
                    if (!tableData.IsDBNull(requiredFieldName.Key))
                    {
                      const decimal numberMinimum = 1;
                      decimal fieldValueDecimal = tableData.GetDecimalSafe(requiredFieldName.Key);
                      if (fieldValueDecimal != 0 && tableData.FieldValueIsLess(requiredFieldName.Key, numberMinimum))
                      {
                        HealthCheckerFeedback.LogTableWarning("ndetail", tableData, $"Field 'ndetail.nt_period' value '{fieldValueDecimal}' is less than the expected minimum value '1' for this field", "id",
                          "Unique ID", showHdrWarning);
                        showHdrWarning = false;
                      }
                    }
                  }
                  // The wider minimum of -9 comes under the same rule as the warning above. A
                  // value of -10 therefore logs both the under-1 warning and this error.
                  if (DoCheckRule(HealthCheckerRuleTypes.ValidateNumberMinimum))
                  {
                    if (!tableData.IsDBNull(requiredFieldName.Key))
                    {
                      const decimal numberMinimum = -9;
                      decimal fieldValueDecimal = tableData.GetDecimalSafe(requiredFieldName.Key);
                      if (fieldValueDecimal != 0 && tableData.FieldValueIsLess(requiredFieldName.Key, numberMinimum))
                      {
                        HealthCheckerFeedback.LogTableError("ndetail", (IDataReader)tableData, $"Field 'ndetail.nt_period' value '{fieldValueDecimal}' is less than the allowed minimum value '-9' that should be stored in the database field", "id",
                          "Unique ID", showHdrWarning);
                        showHdrWarning = false;
                      }
                    }
                  }
                  // The maximum checks mirror the minimum checks: 24 is the warning limit and 99
                  // is the error limit.
                  if (DoCheckRule(HealthCheckerRuleTypes.ValidateNumberMaximum))
                  {
                    if (!tableData.IsDBNull(requiredFieldName.Key))
                    {
                      const decimal numberMaximum = 24;
                      decimal fieldValueDecimal = tableData.GetDecimalSafe(requiredFieldName.Key);
                      if (fieldValueDecimal != 0 && tableData.FieldValueIsGreater(requiredFieldName.Key, numberMaximum))
                      {
                        HealthCheckerFeedback.LogTableWarning("ndetail", tableData, $"Field 'ndetail.nt_period' value '{fieldValueDecimal}' is greater than the expected maximum value '24' for this field", "id",
                          "Unique ID", showHdrWarning);
                        showHdrWarning = false;
                      }
                    }
                  }
                  if (DoCheckRule(HealthCheckerRuleTypes.ValidateNumberMaximum))
                  {
                    if (!tableData.IsDBNull(requiredFieldName.Key))
                    {
                      const decimal numberMaximum = 99;
                      decimal fieldValueDecimal = tableData.GetDecimalSafe(requiredFieldName.Key);
                      if (fieldValueDecimal != 0 && tableData.FieldValueIsGreater(requiredFieldName.Key, numberMaximum))
                      {
                        HealthCheckerFeedback.LogTableError("ndetail", (IDataReader)tableData, $"Field 'ndetail.nt_period' value '{fieldValueDecimal}' is greater than the allowed maximum value '99' that should be stored in the database field", "id",
                          "Unique ID", showHdrWarning);
                        showHdrWarning = false;
                      }
                    }
                  }
                  // nt_period is the only numeric column here with a mandatory check. A zero or
                  // null period is reported as empty, as a warning for posting records and an
                  // error otherwise.
                  if (DoCheckRule(HealthCheckerRuleTypes.ValidateMandatoryData))
                  {
                    if (tableData.IsDBNull(requiredFieldName.Key) || tableData.GetDecimalSafe(requiredFieldName.Key) == 0)
                    {
                      if (forPosting)
                        HealthCheckerFeedback.LogTableWarning("ndetail", tableData, "Field 'ndetail.nt_period' value is empty but should have a value", "id",
                          "Unique ID", showHdrWarning);
                      else
                        HealthCheckerFeedback.LogTableError("ndetail", (IDataReader)tableData, "Field 'ndetail.nt_period' value is empty but should have a value", "id",
                          "Unique ID", showHdrWarning);
                      showHdrWarning = false;
                    }
                  }
                  break;
                case "nt_fvalue":
                  // nt_fvalue is reported as an error outside -999999999999 to 9999999999999.
                  // Unlike nt_value, these are errors, not warnings.
                  if (DoCheckRule(HealthCheckerRuleTypes.ValidateNumberMinimum))
                  {
                    if (!tableData.IsDBNull(requiredFieldName.Key))
                    {
                      const decimal numberMinimum = -999999999999;
                      decimal fieldValueDecimal = tableData.GetDecimalSafe(requiredFieldName.Key);
                      if (fieldValueDecimal != 0 && tableData.FieldValueIsLess(requiredFieldName.Key, numberMinimum))
                      {
                        HealthCheckerFeedback.LogTableError("ndetail", (IDataReader)tableData, $"Field 'ndetail.nt_fvalue' value '{fieldValueDecimal}' is less than the allowed minimum value '-999999999999' that should be stored in the database field", "id",
                          "Unique ID", showHdrWarning);
                        showHdrWarning = false;
                      }
                    }
                  }
                  if (DoCheckRule(HealthCheckerRuleTypes.ValidateNumberMaximum))
                  {
                    if (!tableData.IsDBNull(requiredFieldName.Key))
                    {
                      const decimal numberMinimum = 9999999999999;
                      decimal fieldValueDecimal = tableData.GetDecimalSafe(requiredFieldName.Key);
                      if (fieldValueDecimal != 0 && tableData.FieldValueIsGreater(requiredFieldName.Key, numberMinimum))
                      {
                        HealthCheckerFeedback.LogTableError("ndetail", (IDataReader)tableData, $"Field 'ndetail.nt_fvalue' value '{fieldValueDecimal}' is greater than the allowed maximum value '9999999999999' that should be stored in the database field", "id",
                          "Unique ID", showHdrWarning);
                        showHdrWarning = false;
                      }
                    }
                  }
                  break;
                case "nt_fcrate":
                  // nt_fcrate is reported as a warning outside -9999999999 to 99999999999.
                  if (DoCheckRule(HealthCheckerRuleTypes.ValidateNumberMinimum))
                  {
                    if (!tableData.IsDBNull(requiredFieldName.Key))
                    {
                      const decimal numberMinimum = -9999999999;
                      decimal fieldValueDecimal = tableData.GetDecimalSafe(requiredFieldName.Key);
                      if (fieldValueDecimal != 0 && tableData.FieldValueIsLess(requiredFieldName.Key, numberMinimum))
                      {
                        HealthCheckerFeedback.LogTableWarning("ndetail", tableData, $"Field 'ndetail.nt_fcrate' value '{fieldValueDecimal}' is less than the expected minimum value '-9999999999' for this field", "id",
                          "Unique ID", showHdrWarning);
                        showHdrWarning = false;
                      }
                    }
                  }
                  if (DoCheckRule(HealthCheckerRuleTypes.ValidateNumberMaximum))
                  {
                    if (!tableData.IsDBNull(requiredFieldName.Key))
                    {
                      const decimal numberMinimum = 99999999999;
                      decimal fieldValueDecimal = tableData.GetDecimalSafe(requiredFieldName.Key);
                      if (fieldValueDecimal != 0 && tableData.FieldValueIsGreater(requiredFieldName.Key, numberMinimum))
                      {
                        HealthCheckerFeedback.LogTableWarning("ndetail", tableData, $"Field 'ndetail.nt_fcrate' value '{fieldValueDecimal}' is greater than the expected maximum value '99999999999' for this field", "id",
                          "Unique ID", showHdrWarning);
                        showHdrWarning = false;
                      }
                    }
                  }
                  break;
                case "nt_fcdec":
                  // Since zero is skipped and only values below 0 can fail, this check catches
                  // only negative nt_fcdec values.
                  if (DoCheckRule(HealthCheckerRuleTypes.ValidateNumberMinimum))
                  {
                    if (!tableData.IsDBNull(requiredFieldName.Key))
                    {
                      decimal numberMinimum = 0;
                      decimal fieldValueDecimal = tableData.GetDecimalSafe(requiredFieldName.Key);
                      if (fieldValueDecimal != 0 && tableData.FieldValueIsLess(requiredFieldName.Key, numberMinimum))
                      {
                        HealthCheckerFeedback.LogTableError("ndetail", (IDataReader)tableData, $"Field 'ndetail.nt_fcdec' value '{fieldValueDecimal}' is less than the allowed minimum value '0' that should be stored in the database field", "id",
                          "Unique ID", showHdrWarning);
                        showHdrWarning = false;
                      }
                    }
                  }
                  // nt_fcdec above 9 is an error. For example, 10 fails this check.
                  if (DoCheckRule(HealthCheckerRuleTypes.ValidateNumberMaximum))
                  {
                    if (!tableData.IsDBNull(requiredFieldName.Key))
                    {
                      const decimal numberMinimum = 9;
                      decimal fieldValueDecimal = tableData.GetDecimalSafe(requiredFieldName.Key);
                      if (fieldValueDecimal != 0 && tableData.FieldValueIsGreater(requiredFieldName.Key, numberMinimum))
                      {
                        HealthCheckerFeedback.LogTableError("ndetail", (IDataReader)tableData, $"Field 'ndetail.nt_fcdec' value '{fieldValueDecimal}' is greater than the allowed maximum value '9' that should be stored in the database field", "id",
                          "Unique ID", showHdrWarning);
                        showHdrWarning = false;
                      }
                    }
                  }
                  break;
                case "nt_pstgrp":
                  // nt_pstgrp is reported as an error outside -999999 to 9999999.
                  if (DoCheckRule(HealthCheckerRuleTypes.ValidateNumberMinimum))
                  {
                    if (!tableData.IsDBNull(requiredFieldName.Key))
                    {
                      const decimal numberMinimum = -999999;
                      decimal fieldValueDecimal = tableData.GetDecimalSafe(requiredFieldName.Key);
                      if (fieldValueDecimal != 0 && tableData.FieldValueIsLess(requiredFieldName.Key, numberMinimum))
                      {
                        HealthCheckerFeedback.LogTableError("ndetail", (IDataReader)tableData, $"Field 'ndetail.nt_pstgrp' value '{fieldValueDecimal}' is less than the allowed minimum value '-999999' that should be stored in the database field", "id",
                          "Unique ID", showHdrWarning);
                        showHdrWarning = false;
                      }
                    }
                  }
                  if (DoCheckRule(HealthCheckerRuleTypes.ValidateNumberMaximum))
                  {
                    if (!tableData.IsDBNull(requiredFieldName.Key))
                    {
                      const decimal numberMinimum = 9999999;
                      decimal fieldValueDecimal = tableData.GetDecimalSafe(requiredFieldName.Key);
                      if (fieldValueDecimal != 0 && tableData.FieldValueIsGreater(requiredFieldName.Key, numberMinimum))
                      {
                        HealthCheckerFeedback.LogTableError("ndetail", (IDataReader)tableData, $"Field 'ndetail.nt_pstgrp' value '{fieldValueDecimal}' is greater than the allowed maximum value '9999999' that should be stored in the database field", "id",
                          "Unique ID", showHdrWarning);
                        showHdrWarning = false;
                      }
                    }
                  }
                  break;
                case "nt_perpost":
                  // The code list accepts 0 to 3 and logs a warning otherwise. The range checks
                  // below add an error outside 0 to 9. For example, 5 logs only the warning and 12
                  // logs both the warning and the error.
                  if (DoCheckRule(HealthCheckerRuleTypes.ValidateKeyList))
                  {
                    if (!tableData.IsDBNull(requiredFieldName.Key))
                    {
                      decimal fieldValueDecimal = tableData.GetDecimalSafe(requiredFieldName.Key);
                      // Unlike the range checks, this test includes zero in the accepted codes, so
                      // a zero value is accepted either way.
                      if (fieldValueDecimal != 0 && fieldValueDecimal != 1 && fieldValueDecimal != 2 && fieldValueDecimal != 3)
                      {
                        HealthCheckerFeedback.LogTableWarning("ndetail", tableData, "Unrecognized code '" + fieldValueDecimal.ToKeyDisplayText() +
                          "' in field 'ndetail." + requiredFieldName.Value + "'. Recognized codes are '0, 1, 2, 3'", "id", "Unique ID", showHdrWarning);
                        showHdrWarning = false;
                      }
                    }
                  }
                  if (DoCheckRule(HealthCheckerRuleTypes.ValidateNumberMinimum))
                  {
                    if (!tableData.IsDBNull(requiredFieldName.Key))
                    {
                      decimal numberMinimum = 0;
                      decimal fieldValueDecimal = tableData.GetDecimalSafe(requiredFieldName.Key);
                      if (fieldValueDecimal != 0 && tableData.FieldValueIsLess(requiredFieldName.Key, numberMinimum))
                      {
                        HealthCheckerFeedback.LogTableError("ndetail", (IDataReader)tableData, $"Field 'ndetail.nt_perpost' value '{fieldValueDecimal}' is less than the allowed minimum value '0' that should be stored in the database field", "id",
                          "Unique ID", showHdrWarning);
                        showHdrWarning = false;
                      }
                    }
                  }
                  if (DoCheckRule(HealthCheckerRuleTypes.ValidateNumberMaximum))
                  {
                    if (!tableData.IsDBNull(requiredFieldName.Key))
                    {
                      const decimal numberMinimum = 9;
                      decimal fieldValueDecimal = tableData.GetDecimalSafe(requiredFieldName.Key);
                      if (fieldValueDecimal != 0 && tableData.FieldValueIsGreater(requiredFieldName.Key, numberMinimum))
                      {
                        HealthCheckerFeedback.LogTableError("ndetail", (IDataReader)tableData, $"Field 'ndetail.nt_perpost' value '{fieldValueDecimal}' is greater than the allowed maximum value '9' that should be stored in the database field", "id",
                          "Unique ID", showHdrWarning);
                        showHdrWarning = false;
                      }
                    }
                  }
                  break;
                case "nt_rectify":
                  // nt_rectify accepts 0 to 4 as codes and warns otherwise. The checks below add
                  // an error outside 0 to 9, so 7 warns only and -1 warns and errors.
                  if (DoCheckRule(HealthCheckerRuleTypes.ValidateKeyList))
                  {
                    if (!tableData.IsDBNull(requiredFieldName.Key))
                    {
                      decimal fieldValueDecimal = tableData.GetDecimalSafe(requiredFieldName.Key);
                      if (fieldValueDecimal != 0 && fieldValueDecimal != 1 && fieldValueDecimal != 2 && fieldValueDecimal != 3 && fieldValueDecimal != 4)
                      {
                        HealthCheckerFeedback.LogTableWarning("ndetail", tableData, "Unrecognized code '" + fieldValueDecimal.ToKeyDisplayText() +
                          "' in field 'ndetail." + requiredFieldName.Value + "'. Recognized codes are '0, 1, 2, 3, 4'", "id", "Unique ID", showHdrWarning);
                        showHdrWarning = false;
                      }
                    }
                  }
                  if (DoCheckRule(HealthCheckerRuleTypes.ValidateNumberMinimum))
                  {
                    if (!tableData.IsDBNull(requiredFieldName.Key))
                    {
                      decimal numberMinimum = 0;
                      decimal fieldValueDecimal = tableData.GetDecimalSafe(requiredFieldName.Key);
                      if (fieldValueDecimal != 0 && tableData.FieldValueIsLess(requiredFieldName.Key, numberMinimum))
                      {
                        HealthCheckerFeedback.LogTableError("ndetail", (IDataReader)tableData, $"Field 'ndetail.nt_rectify' value '{fieldValueDecimal}' is less than the allowed minimum value '0' that should be stored in the database field", "id",
                          "Unique ID", showHdrWarning);
                        showHdrWarning = false;
                      }
                    }
                  }
                  if (DoCheckRule(HealthCheckerRuleTypes.ValidateNumberMaximum))
                  {
                    if (!tableData.IsDBNull(requiredFieldName.Key))
                    {
                      const decimal numberMinimum = 9;
                      decimal fieldValueDecimal = tableData.GetDecimalSafe(requiredFieldName.Key);
                      if (fieldValueDecimal != 0 && tableData.FieldValueIsGreater(requiredFieldName.Key, numberMinimum))
                      {
                        HealthCheckerFeedback.LogTableError("ndetail", (IDataReader)tableData, $"Field 'ndetail.nt_rectify' value '{fieldValueDecimal}' is greater than the allowed maximum value '9' that should be stored in the database field", "id",
                          "Unique ID", showHdrWarning);
                        showHdrWarning = false;
                      }
                    }
                  }
                  break;
                case "nt_recjrnl":
                  // nt_recjrnl uses the same error limits as nt_jrnl: -9999999 to 99999999.
                  if (DoCheckRule(HealthCheckerRuleTypes.ValidateNumberMinimum))
                  {
                    if (!tableData.IsDBNull(requiredFieldName.Key))
                    {
                      decimal numberMinimum = -9999999;
                      decimal fieldValueDecimal = tableData.GetDecimalSafe(requiredFieldName.Key);
                      if (fieldValueDecimal != 0 && tableData.FieldValueIsLess(requiredFieldName.Key, numberMinimum))
                      {
                        HealthCheckerFeedback.LogTableError("ndetail", (IDataReader)tableData, $"Field 'ndetail.nt_recjrnl' value '{fieldValueDecimal}' is less than the allowed minimum value '-9999999' that should be stored in the database field", "id",
                          "Unique ID", showHdrWarning);
                        showHdrWarning = false;
                      }
                    }
                  }
                  if (DoCheckRule(HealthCheckerRuleTypes.ValidateNumberMaximum))
                  {
                    if (!tableData.IsDBNull(requiredFieldName.Key))
                    {
                      const decimal numberMinimum = 99999999;
                      decimal fieldValueDecimal = tableData.GetDecimalSafe(requiredFieldName.Key);
                      if (fieldValueDecimal != 0 && tableData.FieldValueIsGreater(requiredFieldName.Key, numberMinimum))
                      {
                        HealthCheckerFeedback.LogTableError("ndetail", (IDataReader)tableData, $"Field 'ndetail.nt_recjrnl' value '{fieldValueDecimal}' is greater than the allowed maximum value '99999999' that should be stored in the database field", "id",
                          "Unique ID", showHdrWarning);
                        showHdrWarning = false;
                      }
                    }
                  }
                  break;
              }
            }
          }
        }

        // Closes the reader after the loop ends normally or on cancel. Clearing the variable also
        // drops the reference. An exception thrown during the scan would leave this line
        // unreached.
        tableData.Close();
        tableData = null;
      }

      // Pairs with LogStartTime above under the same key, and runs even when the reader was null.
      HealthCheckerFeedback.LogEndTime("DHC.Table.ndetail,Summary,Invalid values");
    }

    // The duplicates timing is logged whenever the rule is on, even when the inner check is
    // skipped because of a cancel, a pre-migration run or a missing id column.
    if (DoCheckRule(HealthCheckerRuleTypes.ValidateDuplicates))
    {
      HealthCheckerFeedback.LogStartTime("DHC.Table.ndetail,Summary,Duplicates");

      // Pre-migration runs never check duplicates, which matches their acceptance of zero ids in
      // the mandatory check.
      if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
      {
        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

        // Each returned row is one id value that appears more than once, so an id stored three
        // times gives one error, not two.
        OleDbDataReader idData = Database.GetDataReader("SELECT id, count(*) FROM ndetail GROUP BY id HAVING count(*) > 1", "ndetail", "");
        if (idData != null)
        {
          int duplicateCount = 0;
          // This loop does not test ProcessCancelled, so once the query returns, every duplicate
          // row is logged.
          while (idData.Read())
          {
            // GetExpression("id") supplies the repeated value for the message. The header flag is
            // true only when the counter is zero.
            HealthCheckerFeedback.LogTableError("ndetail", (IDataReader)idData, "Duplicate values '" + idData.GetExpression("id") +
                  "' found in 'id'. This should be unique.", "id", "Unique ID", duplicateCount == 0);

            duplicateCount++;
            // Resetting at 100000 asks for the header again on the first row and then on every
            // 100000th row after it, for example on rows 1, 100001 and 200001.
            if (duplicateCount == 100000) duplicateCount = 0;
          }
          idData.Close();
          idData = null;
        }
      }

      HealthCheckerFeedback.LogEndTime("DHC.Table.ndetail,Summary,Duplicates");
    }
  }

    // Closes the phase opened by LogPhaseStart. It is reached whether the table existed or not.
    HealthCheckerFeedback.LogPhaseEnd();
    }
    }
}
