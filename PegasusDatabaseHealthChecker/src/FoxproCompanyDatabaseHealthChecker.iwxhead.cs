#region Using Directives
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using System;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using System.Data;
#endregion


namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
  internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
  {

    #region Methods
    /// <summary>
    /// Checks the iwxhead table in one pass over the rows, then with one grouped query for
    /// duplicate ids. Each check runs only when its rule is enabled and its column exists, so a
    /// table without some columns is still checked on the rest. The loop ends early when the user
    /// cancels.
    /// </summary>
    private void ValidateTable_iwxhead()
    {
      // Every exit from here has to reach LogPhaseEnd below. A missing table only logs this start
      // and that end.
      HealthCheckerFeedback.LogPhaseStart("Table iwxhead", "iwxhead", "Mobile Order Header");
      if (Database.DoesTableExist("iwxhead"))
      {
        // Column order in this array fixes the reader ordinals used below. Any column added to the
        // lists must come from this array, and so must exist in the table.
        string[] arrFields = Database.GetAllFieldNames("iwxhead", "");
        // Mandatory fields are read by name through the reader indexer. A read that throws is
        // reported as unreadable, and that field then skips the blank and range checks for that
        // row.
        List<string> mandatoryFields = new List<string>();
        if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFields) && arrFields.Contains("id"))
          mandatoryFields.Add("id");
        if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFields) && arrFields.Contains("ii_sdis1"))
          mandatoryFields.Add("ii_sdis1");
        if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFields) && arrFields.Contains("ii_sdays1"))
          mandatoryFields.Add("ii_sdays1");
        if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFields) && arrFields.Contains("ii_sdis2"))
          mandatoryFields.Add("ii_sdis2");
        if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFields) && arrFields.Contains("ii_sdays2"))
          mandatoryFields.Add("ii_sdays2");
        if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFields) && arrFields.Contains("ii_odisc"))
          mandatoryFields.Add("ii_odisc");
        if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFields) && arrFields.Contains("ii_exvat"))
          mandatoryFields.Add("ii_exvat");
        if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFields) && arrFields.Contains("ii_status"))
          mandatoryFields.Add("ii_status");
        if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFields) && arrFields.Contains("ii_said"))
          mandatoryFields.Add("ii_said");
        if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFields) && arrFields.Contains("ii_overval"))
          mandatoryFields.Add("ii_overval");
        if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFields) && arrFields.Contains("ii_osdis1"))
          mandatoryFields.Add("ii_osdis1");
        if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFields) && arrFields.Contains("ii_osdays1"))
          mandatoryFields.Add("ii_osdays1");
        if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFields) && arrFields.Contains("ii_osdis2"))
          mandatoryFields.Add("ii_osdis2");
        if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFields) && arrFields.Contains("ii_osdays2"))
          mandatoryFields.Add("ii_osdays2");
        if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFields) && arrFields.Contains("ii_oodisc"))
          mandatoryFields.Add("ii_oodisc");
        // The key is the reader ordinal, not the schema index. The query below puts recno first,
        // so every table column sits one place to the right. For example, a column at index 0 in
        // arrFields is read at ordinal 1.
        List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
        if (DoCheckRule(HealthCheckerRuleTypes.OldDates) && arrFields.Contains("datecreated"))
          dateFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("datecreated") + 1, "datecreated"));
        if (DoCheckRule(HealthCheckerRuleTypes.OldDates) && arrFields.Contains("datemodified"))
          dateFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("datemodified") + 1, "datemodified"));
        if (DoCheckRule(HealthCheckerRuleTypes.OldDates) && arrFields.Contains("ii_date"))
          dateFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("ii_date") + 1, "ii_date"));
        if (DoCheckRule(HealthCheckerRuleTypes.OldDates) && arrFields.Contains("ii_due"))
          dateFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("ii_due") + 1, "ii_due"));
        if (DoCheckRule(HealthCheckerRuleTypes.OldDates) && arrFields.Contains("sq_crdate"))
          dateFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
        if (DoCheckRule(HealthCheckerRuleTypes.OldDates) && arrFields.Contains("sq_amdate"))
          dateFields.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));
        // This list is built whatever rules are enabled, because it feeds the blank, code, minimum
        // and maximum checks. Each case in the switch tests its own rule.
        List<KeyValuePair<int, string>> fieldsToReadForBlankFieldCheck = new List<KeyValuePair<int, string>>();
        if (arrFields.Contains("id"))
          fieldsToReadForBlankFieldCheck.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("id") + 1, "id"));
        // The two audit dates are checked for blanks here and for age in dateFields, so one row
        // can log both.
        if (arrFields.Contains("datecreated"))
          fieldsToReadForBlankFieldCheck.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("datecreated") + 1, "datecreated"));
        if (arrFields.Contains("datemodified"))
          fieldsToReadForBlankFieldCheck.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("datemodified") + 1, "datemodified"));
        // state is checked for blanks here, and it also decides below whether a blank field is
        // logged as a warning or as an error.
        if (arrFields.Contains("state"))
          fieldsToReadForBlankFieldCheck.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("state") + 1, "state"));
        if (arrFields.Contains("ii_sdis1"))
          fieldsToReadForBlankFieldCheck.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("ii_sdis1") + 1, "ii_sdis1"));
        if (arrFields.Contains("ii_sdays1"))
          fieldsToReadForBlankFieldCheck.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("ii_sdays1") + 1, "ii_sdays1"));
        if (arrFields.Contains("ii_sdis2"))
          fieldsToReadForBlankFieldCheck.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("ii_sdis2") + 1, "ii_sdis2"));
        if (arrFields.Contains("ii_sdays2"))
          fieldsToReadForBlankFieldCheck.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("ii_sdays2") + 1, "ii_sdays2"));
        if (arrFields.Contains("ii_odisc"))
          fieldsToReadForBlankFieldCheck.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("ii_odisc") + 1, "ii_odisc"));
        if (arrFields.Contains("ii_exvat"))
          fieldsToReadForBlankFieldCheck.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("ii_exvat") + 1, "ii_exvat"));
        if (arrFields.Contains("ii_status"))
          fieldsToReadForBlankFieldCheck.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("ii_status") + 1, "ii_status"));
        if (arrFields.Contains("ii_said"))
          fieldsToReadForBlankFieldCheck.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("ii_said") + 1, "ii_said"));
        if (arrFields.Contains("ii_overval"))
          fieldsToReadForBlankFieldCheck.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("ii_overval") + 1, "ii_overval"));
        if (arrFields.Contains("ii_osdis1"))
          fieldsToReadForBlankFieldCheck.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("ii_osdis1") + 1, "ii_osdis1"));
        if (arrFields.Contains("ii_osdays1"))
          fieldsToReadForBlankFieldCheck.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("ii_osdays1") + 1, "ii_osdays1"));
        if (arrFields.Contains("ii_osdis2"))
          fieldsToReadForBlankFieldCheck.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("ii_osdis2") + 1, "ii_osdis2"));
        if (arrFields.Contains("ii_osdays2"))
          fieldsToReadForBlankFieldCheck.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("ii_osdays2") + 1, "ii_osdays2"));
        if (arrFields.Contains("ii_oodisc"))
          fieldsToReadForBlankFieldCheck.Add(new KeyValuePair<int, string>(arrFields.GetArrayIndex("ii_oodisc") + 1, "ii_oodisc"));
        // The row scan runs when at least one list has entries. With every rule off, the
        // blank-field list alone can still start the scan, and the switch then logs nothing.
        if ((mandatoryFields.Count > 0) || (dateFields.Count > 0) || fieldsToReadForBlankFieldCheck.Count > 0)
        {
          HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
          // This key must match the LogEndTime call after the scan so the timing is paired.
          HealthCheckerFeedback.LogStartTime("DHC.Table.iwxhead,Summary,Invalid values");
          // RecNo() is put before * so the row number comes first in every row. This is why each
          // ordinal in the lists is the schema index plus one.
          OleDbDataReader readerTable = Database.GetDataReader("SELECT RecNo() as recno, * FROM iwxhead", "iwxhead", "");
          // A null reader skips the scan but still logs the end time.
          if (readerTable != null)
          {
            int batchRecordCount = 0;
            // firstError is passed to each table error or warning call and turns false after the
            // first one is logged. It is never reset for the rest of the scan, so it marks only
            // the first issue in the table.
            bool firstError = true;
            int iteration = 0;
            string decValue = string.Empty;

            // Cancellation is tested before each row is read, so the current row is finished
            // before the loop stops.
            while ((!HealthCheckerFeedback.Result.ProcessCancelled) && readerTable.Read())
            {
              try
              {
              // Only fields whose read threw InvalidOperationException are listed here. The blank
              // and range checks then skip them, since a second read of the same value would fail
              // again.
              List<string> arrFieldsToFurtherChecks = new List<string>();

              #region Mandatory Field Check
              foreach (var strField in mandatoryFields)
              {
                try
                {
                  // The value is kept only to force the read. A value too large for decimal makes
                  // the provider throw here, before any typed getter runs.
                  decValue = readerTable[strField].ToString();
                }
                catch (InvalidOperationException iex)
                {
                  // The provider message text is matched to give a plainer reason for decimal
                  // overflow. If the provider wording differs, the general message with the raw
                  // reason is used.
                  if (iex.Message.StartsWith("The provider could not determine the Decimal value"))
                    HealthCheckerFeedback.LogTableError("iwxhead", readerTable, "Cannot read value from 'iwxhead." + strField + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", firstError);
                  else
                    HealthCheckerFeedback.LogTableError("iwxhead", readerTable, "Cannot read value from 'iwxhead." + strField + "'. Reason: " + iex.Message + ".", "id", "Unique ID", firstError);

                  // Only this branch marks the field as unreadable. Other exceptions are reported,
                  // but the field still goes through the later checks.
                  arrFieldsToFurtherChecks.Add(strField);
                  firstError = false;
                }
                catch (Exception ex)
                {
                  // Any other failure is logged with its own message, and the scan goes on to the
                  // next field.
                  HealthCheckerFeedback.LogTableError("iwxhead", readerTable, "Cannot read value from 'iwxhead." + strField + "'. Reason: " + ex.Message + ".", "id", "Unique ID", firstError);
                  firstError = false;
                }

                batchRecordCount++;
                // Progress is logged every 100000 counts, and the counter then starts again from
                // zero.
                if (batchRecordCount == 100000)
                {
                  iteration++;
                  HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", iteration));
                  batchRecordCount = 0;
                }
              }
              #endregion

              #region Old Date Check
              foreach (var strField in dateFields)
              {
                // A null date is not old. Blank dates are found by the blank-field check instead.
                if (!readerTable.IsDBNull(strField.Key))
                {
                  DateTime datValue = readerTable.GetDateTime(strField.Key);
                  // Years 1753 to 1898 log a warning, and years before 1753 log an error. For
                  // example, 1750 is an error, 1800 is a warning, and 1899 is not reported.
                  if (datValue.Year < 1899)
                  {
                    // This message always passes true, not firstError, so every old date is logged
                    // as the first issue and firstError is left as it is.
                    if (datValue.Year < 1753)
                      HealthCheckerFeedback.LogTableError("iwxhead", readerTable, "Invalid date '" + datValue.ToString("dd/MM/yyyy") + "' in field '" + strField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                    else
                      HealthCheckerFeedback.LogTableWarning("iwxhead", readerTable, "Suspect date '" + datValue.ToString("dd/MM/yyyy") + "' in field '" + strField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                  }
                }
              }
              #endregion

              #region Blank Field Check
              // A row whose state reads "2" is treated as finalised, so blank fields there are
              // logged as warnings, not errors. A table without a state column never counts as
              // finalised.
              bool bIsFinalisedRecord = arrFields.Contains("state") && (readerTable["state"].ToString() == "2"); // Finalised
              foreach (var sfield in fieldsToReadForBlankFieldCheck)
              {
                // The name is matched against fields that failed to read. A field that failed only
                // in the general exception branch is not on this list.
                if (!arrFieldsToFurtherChecks.Contains(sfield.Value)) // Don't check fields that could not be read
                {
                  switch (sfield.Value)
                  {
                    case "id":
                      if (DoCheckRule(HealthCheckerRuleTypes.BlankFields))
                      {
                        // A null id and an id of 0 both count as blank.
                        if (readerTable.IsDBNull(sfield.Key) || readerTable.GetDecimalSafe(sfield.Key) == 0)
                        {
                          if (bIsFinalisedRecord)
                            HealthCheckerFeedback.LogTableWarning("iwxhead", readerTable, "Field 'iwxhead.id' value is empty but should have a value", "id", "Unique ID", firstError);
                          else
                            HealthCheckerFeedback.LogTableError("iwxhead", readerTable, "Field 'iwxhead.id' value is empty but should have a value", "id", "Unique ID", firstError);
                          firstError = false;
                        }
                      }
                      break;
                    case "datecreated":
                      if (DoCheckRule(HealthCheckerRuleTypes.BlankFields))
                      {
                        // VariantBlankDate is compared as well as null, so a stored blank date
                        // also counts as empty.
                        if (readerTable.IsDBNull(sfield.Key) || readerTable.GetDateTime(sfield.Key) == VariantBlankDate)
                        {
                          if (bIsFinalisedRecord)
                            HealthCheckerFeedback.LogTableWarning("iwxhead", readerTable, "Field 'iwxhead.datecreated' value is empty but should have a value", "id", "Unique ID", firstError);
                          else
                            HealthCheckerFeedback.LogTableError("iwxhead", readerTable, "Field 'iwxhead.datecreated' value is empty but should have a value", "id", "Unique ID", firstError);
                          firstError = false;
                        }
                      }
                      break;
                    case "datemodified":
                      if (DoCheckRule(HealthCheckerRuleTypes.BlankFields))
                      {
                        if (readerTable.IsDBNull(sfield.Key) || readerTable.GetDateTime(sfield.Key) == VariantBlankDate)
                        {
                          if (bIsFinalisedRecord)
                            HealthCheckerFeedback.LogTableWarning("iwxhead", readerTable, "Field 'iwxhead.datemodified' value is empty but should have a value", "id", "Unique ID", firstError);
                          else
                            HealthCheckerFeedback.LogTableError("iwxhead", readerTable, "Field 'iwxhead.datemodified' value is empty but should have a value", "id", "Unique ID", firstError);
                          firstError = false;
                        }
                      }
                      break;
                    case "state":
                      if (DoCheckRule(HealthCheckerRuleTypes.BlankFields))
                      {
                        // A state of 0 counts as blank, the same as null.
                        if (readerTable.IsDBNull(sfield.Key) || readerTable.GetInt16Safe(sfield.Key) == 0)
                        {
                          if (bIsFinalisedRecord)
                            HealthCheckerFeedback.LogTableWarning("iwxhead", readerTable, "Field 'iwxhead.state' value is empty but should have a value", "id", "Unique ID", firstError);
                          else
                            HealthCheckerFeedback.LogTableError("iwxhead", readerTable, "Field 'iwxhead.state' value is empty but should have a value", "id", "Unique ID", firstError);
                          firstError = false;
                        }
                      }
                      break;
                    case "ii_sdis1":
                      // Each bound below is tested only when its own rule is on, so the minimum
                      // and maximum checks can run apart.
                      if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueCheck))
                      {
                        if (!readerTable.IsDBNull(sfield.Key))
                        {
                          decimal fieldValue = readerTable.GetDecimalSafe(sfield.Key);
                          decimal minValue = (decimal)-9999;
                          // A value of 0 is never reported as out of range. Here, 0 lies inside
                          // the bounds anyway.
                          if ((fieldValue != 0) && readerTable.FieldValueIsLess<decimal>(sfield.Key, minValue))
                          {
                            // Out-of-range discount values are warnings, not errors. The bound is
                            // shown as text so it appears in the message exactly as written.
                            HealthCheckerFeedback.LogTableWarning("iwxhead", readerTable, string.Format("Field 'iwxhead.ii_sdis1' value '{0}' is less than the expected minimum value '{1}' for this field", fieldValue, "-9999"), "id", "Unique ID", firstError);
                            firstError = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueCheck))
                      {
                        if (!readerTable.IsDBNull(sfield.Key))
                        {
                          decimal fieldValue = readerTable.GetDecimalSafe(sfield.Key);
                          decimal maxValue = (decimal)99999;
                          // The bounds for this field are -9999 to 99999. For example, 100000 logs
                          // a warning and -10000 logs a warning.
                          if ((fieldValue != 0) && readerTable.FieldValueIsGreater<decimal>(sfield.Key, maxValue))
                          {
                            HealthCheckerFeedback.LogTableWarning("iwxhead", readerTable, string.Format("Field 'iwxhead.ii_sdis1' value '{0}' is greater than the expected maximum value '{1}' for this field", fieldValue, "99999"), "id", "Unique ID", firstError);
                            firstError = false;
                          }
                        }
                      }
                      break;
                    // Day fields are limited to -9 to 99. Going past either limit logs an error,
                    // not a warning. For example, 100 and -10 both log an error.
                    case "ii_sdays1":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueCheck))
                      {
                        if (!readerTable.IsDBNull(sfield.Key))
                        {
                          decimal fieldValue = readerTable.GetDecimalSafe(sfield.Key);
                          // This lower bound must stay in step with the "-9" text in the message
                          // below.
                          decimal minValue = (decimal)-9;
                          if ((fieldValue != 0) && readerTable.FieldValueIsLess<decimal>(sfield.Key, minValue))
                          {
                            HealthCheckerFeedback.LogTableError("iwxhead", readerTable, string.Format("Field 'iwxhead.ii_sdays1' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fieldValue, "-9"), "id", "Unique ID", firstError);
                            firstError = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueCheck))
                      {
                        if (!readerTable.IsDBNull(sfield.Key))
                        {
                          decimal fieldValue = readerTable.GetDecimalSafe(sfield.Key);
                          // This upper bound must stay in step with the "99" text in the message
                          // below.
                          decimal maxValue = (decimal)99;
                          if ((fieldValue != 0) && readerTable.FieldValueIsGreater<decimal>(sfield.Key, maxValue))
                          {
                            HealthCheckerFeedback.LogTableError("iwxhead", readerTable, string.Format("Field 'iwxhead.ii_sdays1' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fieldValue, "99"), "id", "Unique ID", firstError);
                            firstError = false;
                          }
                        }
                      }
                      break;
                    case "ii_sdis2":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueCheck))
                      {
                        if (!readerTable.IsDBNull(sfield.Key))
                        {
                          decimal fieldValue = readerTable.GetDecimalSafe(sfield.Key);
                          // These bounds match ii_sdis1, and going past them is also only a
                          // warning.
                          decimal minValue = (decimal)-9999;
                          if ((fieldValue != 0) && readerTable.FieldValueIsLess<decimal>(sfield.Key, minValue))
                          {
                            HealthCheckerFeedback.LogTableWarning("iwxhead", readerTable, string.Format("Field 'iwxhead.ii_sdis2' value '{0}' is less than the expected minimum value '{1}' for this field", fieldValue, "-9999"), "id", "Unique ID", firstError);
                            firstError = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueCheck))
                      {
                        if (!readerTable.IsDBNull(sfield.Key))
                        {
                          decimal fieldValue = readerTable.GetDecimalSafe(sfield.Key);
                          decimal maxValue = (decimal)99999;
                          if ((fieldValue != 0) && readerTable.FieldValueIsGreater<decimal>(sfield.Key, maxValue))
                          {
                            HealthCheckerFeedback.LogTableWarning("iwxhead", readerTable, string.Format("Field 'iwxhead.ii_sdis2' value '{0}' is greater than the expected maximum value '{1}' for this field", fieldValue, "99999"), "id", "Unique ID", firstError);
                            firstError = false;
                          }
                        }
                      }
                      break;
                    case "ii_sdays2":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueCheck))
                      {
                        if (!readerTable.IsDBNull(sfield.Key))
                        {
                          decimal fieldValue = readerTable.GetDecimalSafe(sfield.Key);
                          // These bounds match ii_sdays1, and going past them logs an error as
                          // there.
                          decimal minValue = (decimal)-9;
                          if ((fieldValue != 0) && readerTable.FieldValueIsLess<decimal>(sfield.Key, minValue))
                          {
                            HealthCheckerFeedback.LogTableError("iwxhead", readerTable, string.Format("Field 'iwxhead.ii_sdays2' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fieldValue, "-9"), "id", "Unique ID", firstError);
                            firstError = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueCheck))
                      {
                        if (!readerTable.IsDBNull(sfield.Key))
                        {
                          decimal fieldValue = readerTable.GetDecimalSafe(sfield.Key);
                          decimal maxValue = (decimal)99;
                          if ((fieldValue != 0) && readerTable.FieldValueIsGreater<decimal>(sfield.Key, maxValue))
                          {
                            HealthCheckerFeedback.LogTableError("iwxhead", readerTable, string.Format("Field 'iwxhead.ii_sdays2' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fieldValue, "99"), "id", "Unique ID", firstError);
                            firstError = false;
                          }
                        }
                      }
                      break;
                    case "ii_odisc":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueCheck))
                      {
                        if (!readerTable.IsDBNull(sfield.Key))
                        {
                          decimal fieldValue = readerTable.GetDecimalSafe(sfield.Key);
                          // Same bounds as the other discount fields, -9999 to 99999, and going
                          // past them logs a warning.
                          decimal minValue = (decimal)-9999;
                          if ((fieldValue != 0) && readerTable.FieldValueIsLess<decimal>(sfield.Key, minValue))
                          {
                            HealthCheckerFeedback.LogTableWarning("iwxhead", readerTable, string.Format("Field 'iwxhead.ii_odisc' value '{0}' is less than the expected minimum value '{1}' for this field", fieldValue, "-9999"), "id", "Unique ID", firstError);
                            firstError = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueCheck))
                      {
                        if (!readerTable.IsDBNull(sfield.Key))
                        {
                          decimal fieldValue = readerTable.GetDecimalSafe(sfield.Key);
                          decimal maxValue = (decimal)99999;
                          if ((fieldValue != 0) && readerTable.FieldValueIsGreater<decimal>(sfield.Key, maxValue))
                          {
                            HealthCheckerFeedback.LogTableWarning("iwxhead", readerTable, string.Format("Field 'iwxhead.ii_odisc' value '{0}' is greater than the expected maximum value '{1}' for this field", fieldValue, "99999"), "id", "Unique ID", firstError);
                            firstError = false;
                          }
                        }
                      }
                      break;
                    case "ii_exvat":
                      // Value fields have wide bounds, -99999999999 to 999999999999, and going
                      // past them logs a warning.
                      if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueCheck))
                      {
                        if (!readerTable.IsDBNull(sfield.Key))
                        {
                          decimal fieldValue = readerTable.GetDecimalSafe(sfield.Key);
                          // The double literal is cast to decimal. These magnitudes fit in decimal
                          // with nothing lost.
                          decimal minValue = (decimal)-99999999999;
                          if ((fieldValue != 0) && readerTable.FieldValueIsLess<decimal>(sfield.Key, minValue))
                          {
                            HealthCheckerFeedback.LogTableWarning("iwxhead", readerTable, string.Format("Field 'iwxhead.ii_exvat' value '{0}' is less than the expected minimum value '{1}' for this field", fieldValue, "-99999999999"), "id", "Unique ID", firstError);
                            firstError = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueCheck))
                      {
                        if (!readerTable.IsDBNull(sfield.Key))
                        {
                          decimal fieldValue = readerTable.GetDecimalSafe(sfield.Key);
                          decimal maxValue = (decimal)999999999999;
                          if ((fieldValue != 0) && readerTable.FieldValueIsGreater<decimal>(sfield.Key, maxValue))
                          {
                            HealthCheckerFeedback.LogTableWarning("iwxhead", readerTable, string.Format("Field 'iwxhead.ii_exvat' value '{0}' is greater than the expected maximum value '{1}' for this field", fieldValue, "999999999999"), "id", "Unique ID", firstError);
                            firstError = false;
                          }
                        }
                      }
                      break;
                    case "ii_status":
                      // Only 2, 3 and 4 are known codes. The code check has no zero exemption, so
                      // 0 is reported as unrecognised here even though the range checks below skip
                      // it.
                      if (DoCheckRule(HealthCheckerRuleTypes.CodesCheck))
                      {
                        if (!readerTable.IsDBNull(sfield.Key))
                        {
                          decimal fieldValue = readerTable.GetDecimalSafe(sfield.Key);

                          // The value is compared as a decimal, so a stored 3.0 counts as the
                          // known code 3.
                          if ((fieldValue != 2) && (fieldValue != 3) && (fieldValue != 4) )
                          {
                            // An unknown code is a warning. The range checks below can add errors
                            // for the same value. For example, 12 logs this warning and also the
                            // maximum error, while 5 logs only this warning.
                            HealthCheckerFeedback.LogTableWarning("iwxhead", readerTable, "Unrecognized code '" + fieldValue.ToKeyDisplayText() +
                                        "' in field 'iwxhead." + sfield.Value + "'. Recognized codes are '" + "2" + " , " + "3" + " , " + "4" +
                                        " '", "id", "Unique ID", firstError);
                            firstError = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueCheck))
                      {
                        if (!readerTable.IsDBNull(sfield.Key))
                        {
                          decimal fieldValue = readerTable.GetDecimalSafe(sfield.Key);
                          // The range 0 to 9 is wider than the known codes, so these checks catch
                          // only values that cannot be a code at all.
                          decimal minValue = (decimal)0;
                          if ((fieldValue != 0) && readerTable.FieldValueIsLess<decimal>(sfield.Key, minValue))
                          {
                            HealthCheckerFeedback.LogTableError("iwxhead", readerTable, string.Format("Field 'iwxhead.ii_status' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fieldValue, "0"), "id", "Unique ID", firstError);
                            firstError = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueCheck))
                      {
                        if (!readerTable.IsDBNull(sfield.Key))
                        {
                          decimal fieldValue = readerTable.GetDecimalSafe(sfield.Key);
                          decimal maxValue = (decimal)9;
                          if ((fieldValue != 0) && readerTable.FieldValueIsGreater<decimal>(sfield.Key, maxValue))
                          {
                            HealthCheckerFeedback.LogTableError("iwxhead", readerTable, string.Format("Field 'iwxhead.ii_status' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fieldValue, "9"), "id", "Unique ID", firstError);
                            firstError = false;
                          }
                        }
                      }
                      break;
                    case "ii_said":
                      // Going past these bounds logs an error. The range is -999999999 to
                      // 9999999999, and the negative limit has one fewer 9 than the positive one.
                      if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueCheck))
                      {
                        if (!readerTable.IsDBNull(sfield.Key))
                        {
                          decimal fieldValue = readerTable.GetDecimalSafe(sfield.Key);
                          decimal minValue = (decimal)-999999999;
                          if ((fieldValue != 0) && readerTable.FieldValueIsLess<decimal>(sfield.Key, minValue))
                          {
                            HealthCheckerFeedback.LogTableError("iwxhead", readerTable, string.Format("Field 'iwxhead.ii_said' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fieldValue, "-999999999"), "id", "Unique ID", firstError);
                            firstError = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueCheck))
                      {
                        if (!readerTable.IsDBNull(sfield.Key))
                        {
                          decimal fieldValue = readerTable.GetDecimalSafe(sfield.Key);
                          // The bound is over int.MaxValue, so it is kept as a decimal and not
                          // compared as int.
                          decimal maxValue = (decimal)9999999999;
                          if ((fieldValue != 0) && readerTable.FieldValueIsGreater<decimal>(sfield.Key, maxValue))
                          {
                            HealthCheckerFeedback.LogTableError("iwxhead", readerTable, string.Format("Field 'iwxhead.ii_said' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fieldValue, "9999999999"), "id", "Unique ID", firstError);
                            firstError = false;
                          }
                        }
                      }
                      break;
                    case "ii_overval":
                      // Uses the same wide bounds as ii_exvat, and going past them logs a warning.
                      if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueCheck))
                      {
                        if (!readerTable.IsDBNull(sfield.Key))
                        {
                          decimal fieldValue = readerTable.GetDecimalSafe(sfield.Key);
                          decimal minValue = (decimal)-99999999999;
                          if ((fieldValue != 0) && readerTable.FieldValueIsLess<decimal>(sfield.Key, minValue))
                          {
                            HealthCheckerFeedback.LogTableWarning("iwxhead", readerTable, string.Format("Field 'iwxhead.ii_overval' value '{0}' is less than the expected minimum value '{1}' for this field", fieldValue, "-99999999999"), "id", "Unique ID", firstError);
                            firstError = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueCheck))
                      {
                        if (!readerTable.IsDBNull(sfield.Key))
                        {
                          decimal fieldValue = readerTable.GetDecimalSafe(sfield.Key);
                          decimal maxValue = (decimal)999999999999;
                          if ((fieldValue != 0) && readerTable.FieldValueIsGreater<decimal>(sfield.Key, maxValue))
                          {
                            HealthCheckerFeedback.LogTableWarning("iwxhead", readerTable, string.Format("Field 'iwxhead.ii_overval' value '{0}' is greater than the expected maximum value '{1}' for this field", fieldValue, "999999999999"), "id", "Unique ID", firstError);
                            firstError = false;
                          }
                        }
                      }
                      break;
                    // Uses the same bounds and severity as ii_sdis1.
                    case "ii_osdis1":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueCheck))
                      {
                        if (!readerTable.IsDBNull(sfield.Key))
                        {
                          decimal fieldValue = readerTable.GetDecimalSafe(sfield.Key);
                          decimal minValue = (decimal)-9999;
                          if ((fieldValue != 0) && readerTable.FieldValueIsLess<decimal>(sfield.Key, minValue))
                          {
                            HealthCheckerFeedback.LogTableWarning("iwxhead", readerTable, string.Format("Field 'iwxhead.ii_osdis1' value '{0}' is less than the expected minimum value '{1}' for this field", fieldValue, "-9999"), "id", "Unique ID", firstError);
                            firstError = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueCheck))
                      {
                        if (!readerTable.IsDBNull(sfield.Key))
                        {
                          decimal fieldValue = readerTable.GetDecimalSafe(sfield.Key);
                          decimal maxValue = (decimal)99999;
                          if ((fieldValue != 0) && readerTable.FieldValueIsGreater<decimal>(sfield.Key, maxValue))
                          {
                            HealthCheckerFeedback.LogTableWarning("iwxhead", readerTable, string.Format("Field 'iwxhead.ii_osdis1' value '{0}' is greater than the expected maximum value '{1}' for this field", fieldValue, "99999"), "id", "Unique ID", firstError);
                            firstError = false;
                          }
                        }
                      }
                      break;
                    // Uses the same bounds and severity as ii_sdays1, so going past them logs an
                    // error.
                    case "ii_osdays1":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueCheck))
                      {
                        if (!readerTable.IsDBNull(sfield.Key))
                        {
                          decimal fieldValue = readerTable.GetDecimalSafe(sfield.Key);
                          decimal minValue = (decimal)-9;
                          if ((fieldValue != 0) && readerTable.FieldValueIsLess<decimal>(sfield.Key, minValue))
                          {
                            HealthCheckerFeedback.LogTableError("iwxhead", readerTable, string.Format("Field 'iwxhead.ii_osdays1' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fieldValue, "-9"), "id", "Unique ID", firstError);
                            firstError = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueCheck))
                      {
                        if (!readerTable.IsDBNull(sfield.Key))
                        {
                          decimal fieldValue = readerTable.GetDecimalSafe(sfield.Key);
                          decimal maxValue = (decimal)99;
                          if ((fieldValue != 0) && readerTable.FieldValueIsGreater<decimal>(sfield.Key, maxValue))
                          {
                            HealthCheckerFeedback.LogTableError("iwxhead", readerTable, string.Format("Field 'iwxhead.ii_osdays1' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fieldValue, "99"), "id", "Unique ID", firstError);
                            firstError = false;
                          }
                        }
                      }
                      break;
                    // Uses the same bounds and severity as ii_sdis2.
                    case "ii_osdis2":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueCheck))
                      {
                        if (!readerTable.IsDBNull(sfield.Key))
                        {
                          decimal fieldValue = readerTable.GetDecimalSafe(sfield.Key);
                          decimal minValue = (decimal)-9999;
                          if ((fieldValue != 0) && readerTable.FieldValueIsLess<decimal>(sfield.Key, minValue))
                          {
                            HealthCheckerFeedback.LogTableWarning("iwxhead", readerTable, string.Format("Field 'iwxhead.ii_osdis2' value '{0}' is less than the expected minimum value '{1}' for this field", fieldValue, "-9999"), "id", "Unique ID", firstError);
                            firstError = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueCheck))
                      {
                        if (!readerTable.IsDBNull(sfield.Key))
                        {
                          decimal fieldValue = readerTable.GetDecimalSafe(sfield.Key);
                          decimal maxValue = (decimal)99999;
                          if ((fieldValue != 0) && readerTable.FieldValueIsGreater<decimal>(sfield.Key, maxValue))
                          {
                            HealthCheckerFeedback.LogTableWarning("iwxhead", readerTable, string.Format("Field 'iwxhead.ii_osdis2' value '{0}' is greater than the expected maximum value '{1}' for this field", fieldValue, "99999"), "id", "Unique ID", firstError);
                            firstError = false;
                          }
                        }
                      }
                      break;
                    // Uses the same bounds and severity as ii_sdays2.
                    case "ii_osdays2":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueCheck))
                      {
                        if (!readerTable.IsDBNull(sfield.Key))
                        {
                          decimal fieldValue = readerTable.GetDecimalSafe(sfield.Key);
                          decimal minValue = (decimal)-9;
                          if ((fieldValue != 0) && readerTable.FieldValueIsLess<decimal>(sfield.Key, minValue))
                          {
                            HealthCheckerFeedback.LogTableError("iwxhead", readerTable, string.Format("Field 'iwxhead.ii_osdays2' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fieldValue, "-9"), "id", "Unique ID", firstError);
                            firstError = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueCheck))
                      {
                        if (!readerTable.IsDBNull(sfield.Key))
                        {
                          decimal fieldValue = readerTable.GetDecimalSafe(sfield.Key);
                          decimal maxValue = (decimal)99;
                          if ((fieldValue != 0) && readerTable.FieldValueIsGreater<decimal>(sfield.Key, maxValue))
                          {
                            HealthCheckerFeedback.LogTableError("iwxhead", readerTable, string.Format("Field 'iwxhead.ii_osdays2' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fieldValue, "99"), "id", "Unique ID", firstError);
                            firstError = false;
                          }
                        }
                      }
                      break;
                    // Uses the same bounds and severity as ii_odisc.
                    case "ii_oodisc":
                      if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueCheck))
                      {
                        if (!readerTable.IsDBNull(sfield.Key))
                        {
                          decimal fieldValue = readerTable.GetDecimalSafe(sfield.Key);
                          decimal minValue = (decimal)-9999;
                          if ((fieldValue != 0) && readerTable.FieldValueIsLess<decimal>(sfield.Key, minValue))
                          {
                            HealthCheckerFeedback.LogTableWarning("iwxhead", readerTable, string.Format("Field 'iwxhead.ii_oodisc' value '{0}' is less than the expected minimum value '{1}' for this field", fieldValue, "-9999"), "id", "Unique ID", firstError);
                            firstError = false;
                          }
                        }
                      }
                      if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueCheck))
                      {
                        if (!readerTable.IsDBNull(sfield.Key))
                        {
                          decimal fieldValue = readerTable.GetDecimalSafe(sfield.Key);
                          decimal maxValue = (decimal)99999;
                          if ((fieldValue != 0) && readerTable.FieldValueIsGreater<decimal>(sfield.Key, maxValue))
                          {
                            HealthCheckerFeedback.LogTableWarning("iwxhead", readerTable, string.Format("Field 'iwxhead.ii_oodisc' value '{0}' is greater than the expected maximum value '{1}' for this field", fieldValue, "99999"), "id", "Unique ID", firstError);
                            firstError = false;
                          }
                        }
                      }
                      break;
                  }
                }
              }
              #endregion
              }
              catch (Exception ex)
              {
                HealthCheckerFeedback.LogTableError("iwxhead", readerTable, "Cannot read value from 'iwxhead'. Reason: " + ex.Message + ".", "id", "Unique ID", firstError);
                firstError = false;
              }
            }
            // The reader is closed before the duplicate query opens a second one on the same
            // database.
            readerTable.Close();
            readerTable = null;
          }
          // This runs even when no reader was returned, so the timing pair is always closed.
          HealthCheckerFeedback.LogEndTime("DHC.Table.iwxhead,Summary,Invalid values");
        }

        #region Duplicate Check
        // ******* Check for duplicates ******** //
        if (DoCheckRule(HealthCheckerRuleTypes.DuplicateCheck))
        {
          HealthCheckerFeedback.LogStartTime("DHC.Table.iwxhead,Summary,Duplicates");
          // The duplicate query is skipped after a cancel and when the table has no id column. Its
          // start and end times are logged either way.
          if (!HealthCheckerFeedback.Result.ProcessCancelled && arrFields.Contains("id"))
          {
            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
            // Each row here is one id value that appears more than once, so a value stored three
            // times is reported once, not twice.
            OleDbDataReader readerTableDups = Database.GetDataReader("SELECT id, count(*) FROM iwxhead GROUP BY id HAVING count(*) > 1", "iwxhead", "");
            if (readerTableDups != null)
            {
              int totalCount = 0;
              // This loop does not test for cancellation. It always reads every duplicate group.
              while (readerTableDups.Read())
              {
                // The last argument marks the first message in each run of 100000, so the grouping
                // header is repeated for each run.
                HealthCheckerFeedback.LogTableError("iwxhead", readerTableDups, "Duplicate values '" + readerTableDups.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", (totalCount == 0));
                totalCount++;
                // Resetting to zero makes the next message count as first again.
                if (totalCount == 100000)
                  totalCount = 0;
              }
              // The reader is closed here because nothing else owns it.
              readerTableDups.Close();
              readerTableDups = null;
            }
          }
          HealthCheckerFeedback.LogEndTime("DHC.Table.iwxhead,Summary,Duplicates");
        }
        #endregion

      }
      // This ends the phase opened at the top whether or not the table exists.
      HealthCheckerFeedback.LogPhaseEnd();
    }
    #endregion
  }
}
