/*
 * Checks the wnoml table of a FoxPro company database and reports every problem it finds through
 * HealthCheckerFeedback. Column lists are first built from the table's actual field names. One
 * reader pass over all rows then looks for unreadable values, very old dates, empty required
 * values, unrecognized codes and out-of-range numbers. A grouped query afterwards finds duplicate
 * id values. DoCheckRule and IsPreMigrationHealthCheck decide which checks run, and the feedback
 * result's ProcessCancelled flag stops the row pass early.
 */
#region using

using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using System;
using System.Linq;
using System.ComponentModel.Composition;
using System.Collections.Generic;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

#endregion

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
  partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
  {
    /// <summary>
    /// Returns nothing: its only effect is the phase, timing, error and warning entries it writes
    /// to HealthCheckerFeedback, in the order phase start, invalid values, duplicates, phase end.
    /// </summary>
    private void ValidateTable_wnoml()
    {
      // Paired with the LogPhaseEnd call at the end of the method, which runs whether or not the
      // table exists.
      HealthCheckerFeedback.LogPhaseStart("Table wnoml", "wnoml", "Nominal Transfer");
      // When the table is missing, nothing but the phase start and end is logged.
      if (Database.DoesTableExist("wnoml"))
      {
        // Every list below is built only from names in this array, so a column missing from the
        // table is never read. Contains uses ordinary case-sensitive string equality, so a name
        // must match exactly.
        string[] allFieldNames = Database.GetAllFieldNames("wnoml", "");

        // Check common to all
        // ==================
        List<string> invalidValueFieldNames = new List<string>();
        // These fields are only read with ToString in the row pass, as a test that the provider
        // can convert the stored value at all. Each is added only when the Common rule is enabled.
        if (DoCheckRule(HealthCheckerRuleTypes.Common) && allFieldNames.Contains("id")) invalidValueFieldNames.Add("id");
        if (DoCheckRule(HealthCheckerRuleTypes.Common) && allFieldNames.Contains("wx_value")) invalidValueFieldNames.Add("wx_value");
        if (DoCheckRule(HealthCheckerRuleTypes.Common) && allFieldNames.Contains("wx_fvalue")) invalidValueFieldNames.Add("wx_fvalue");
        if (DoCheckRule(HealthCheckerRuleTypes.Common) && allFieldNames.Contains("wx_fcrate")) invalidValueFieldNames.Add("wx_fcrate");
        if (DoCheckRule(HealthCheckerRuleTypes.Common) && allFieldNames.Contains("wx_fcdec")) invalidValueFieldNames.Add("wx_fcdec");
        if (DoCheckRule(HealthCheckerRuleTypes.Common) && allFieldNames.Contains("wx_jrnl")) invalidValueFieldNames.Add("wx_jrnl");

        // Check for suspect date ranges
        // =============================
        List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();

        // The +1 skips past the recno column that the reader query puts first, so the key is an
        // ordinal into the reader row. For example, if datecreated is at index 2 of allFieldNames,
        // its key is 3.
        if (DoCheckRule(HealthCheckerRuleTypes.All) && allFieldNames.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
        if (DoCheckRule(HealthCheckerRuleTypes.All) && allFieldNames.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
        if (DoCheckRule(HealthCheckerRuleTypes.All) && allFieldNames.Contains("wx_date"     )) dateFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("wx_date") + 1, "wx_date"));
        if (DoCheckRule(HealthCheckerRuleTypes.All) && allFieldNames.Contains("wx_nlpdate"  )) dateFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("wx_nlpdate") + 1, "wx_nlpdate"));

        // Check that data is valid for required fields
        // ==================
        List<KeyValuePair<int, string>> mustHaveValueFields = new List<KeyValuePair<int, string>>();

        // Unlike the lists above, these are added with no rule check. Each case in the row switch
        // tests its own rule instead. The order of additions sets the order in which the checks
        // run for each row.
        if (allFieldNames.Contains("id")) mustHaveValueFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("id") + 1, "id"));
        if (allFieldNames.Contains("datecreated")) mustHaveValueFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
        if (allFieldNames.Contains("datemodified")) mustHaveValueFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
        if (allFieldNames.Contains("state")) mustHaveValueFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("state") + 1, "state"));
        if (allFieldNames.Contains("wx_type")) mustHaveValueFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("wx_type") + 1, "wx_type"));
        if (allFieldNames.Contains("wx_value")) mustHaveValueFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("wx_value") + 1, "wx_value"));
        if (allFieldNames.Contains("wx_done")) mustHaveValueFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("wx_done") + 1, "wx_done"));
        if (allFieldNames.Contains("wx_fvalue")) mustHaveValueFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("wx_fvalue") + 1, "wx_fvalue"));
        if (allFieldNames.Contains("wx_fcrate")) mustHaveValueFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("wx_fcrate") + 1, "wx_fcrate"));
        if (allFieldNames.Contains("wx_fcdec")) mustHaveValueFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("wx_fcdec") + 1, "wx_fcdec"));
        if (allFieldNames.Contains("wx_jrnl")) mustHaveValueFields.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("wx_jrnl") + 1, "wx_jrnl"));

        // The reader pass, and its timing entries, are skipped entirely when all three lists are
        // empty.
        if (invalidValueFieldNames.Count > 0 || dateFields.Count > 0 || mustHaveValueFields.Count > 0)
        {
          HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

          // Check for Invalid values
          // ========================
          HealthCheckerFeedback.LogStartTime("DHC.Table.wnoml,Summary,Invalid values");

          // RecNo() is selected first so that log calls given the reader can identify the row. A
          // null reader skips the pass, but the end time is still logged.
          System.Data.OleDb.OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM wnoml", "wnoml", "");
          if (dr != null)
          {
            // Counts field reads, not rows, across the whole pass. It only drives the batch
            // progress messages.
            int valueCount = 0;
            // Kept across rows, so most log calls get true only for the first issue reported in
            // the whole pass. After any error or warning it stays false.
            bool isFirstErrorOrWarning = true;
            int newBatchInfoLogged = 0;
            string value = string.Empty;

            // Cancellation is checked before each row is read, so a cancelled run stops after the
            // current row finishes.
            while (!HealthCheckerFeedback.Result.ProcessCancelled && dr.Read())
            {
              // Rebuilt for every row. It holds the fields whose read threw
              // InvalidOperationException, and the must-have-value checks below skip them for this
              // row.
              List<string> checkFieldTypeFieldNames = new List<string>();

              foreach (string invalidValueFieldName in invalidValueFieldNames)
              {
                try
                {
                  value = dr[invalidValueFieldName].ToString();
                }
                catch (InvalidOperationException ex)
                {
                  // The provider's message text is what tells a decimal too large for its field
                  // apart from other read failures. Both cases are logged as errors.
                  if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                    HealthCheckerFeedback.LogTableError("wnoml", dr, "Cannot read value from 'wnoml." + invalidValueFieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", isFirstErrorOrWarning);
                  else
                    HealthCheckerFeedback.LogTableError("wnoml", dr, "Cannot read value from 'wnoml." + invalidValueFieldName + "'. Reason: " + ex.Message + ".", "id", "Unique ID", isFirstErrorOrWarning);

                  // Recording the field here keeps the later checks from reading the same
                  // unreadable value again in this row.
                  checkFieldTypeFieldNames.Add(invalidValueFieldName);
                  isFirstErrorOrWarning = false;
                }
                catch (Exception ex)
                {
                  // Other exceptions are logged but the field is not added to
                  // checkFieldTypeFieldNames, so its later checks still run for this row.
                  HealthCheckerFeedback.LogTableError("wnoml", dr, "Cannot read value from 'wnoml." + invalidValueFieldName + "'. Reason: " + ex.Message + ".", "id", "Unique ID", isFirstErrorOrWarning);
                  isFirstErrorOrWarning = false;
                }

                valueCount++;

                // One message per 100000 reads. With six fields in invalidValueFieldNames, that is
                // about every 16667 rows, and the counter restarts at zero after each message.
                if (valueCount == 100000)
                {
                  newBatchInfoLogged++;
                  HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", newBatchInfoLogged));
                  valueCount = 0;
                }
              }

              // Suspect date ranges
              // -------------------
              foreach (KeyValuePair<int, string> dateField in dateFields)
              {
                // Only years before 1899 are examined. Null dates and dates from 1899 on are
                // passed over.
                if (!dr.IsDBNull(dateField.Key) && dr.GetDateTime(dateField.Key).Year < 1899)
                {
                  DateTime dateTime = dr.GetDateTime(dateField.Key);

                  // A year of 1700 is logged as an error; 1850 is logged as a warning. These calls
                  // always pass true rather than isFirstErrorOrWarning, and they leave that flag
                  // unchanged.
                  if (dateTime.Year < 1753)
                    HealthCheckerFeedback.LogTableError("wnoml", dr, "Invalid date '" + dateTime.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                  else
                    HealthCheckerFeedback.LogTableWarning("wnoml", dr, "Suspect date '" + dateTime.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                }
              }

              // The state column is compared by its string form. A table without a state column
              // counts every row as not archived. An archived row turns the empty-value errors
              // below into warnings.
              bool isArchived = allFieldNames.Contains("state") && dr["state"].ToString() == "2";

              // Values that must have a value
              // -----------------------------
              foreach (KeyValuePair<int, string> mustHaveValueField in mustHaveValueFields)
              {
                // Skips a field whose read already failed in this row, so its value is not read
                // again.
                if (checkFieldTypeFieldNames.Contains(mustHaveValueField.Value))
                  continue;

                switch (mustHaveValueField.Value)
                {
                  case "id":
                    if (DoCheckRule(HealthCheckerRuleTypes.ValueMustHaveValue))
                    {
                      // && binds tighter than ||, so a null id is always flagged. A zero id is
                      // flagged only outside a pre-migration check.
                      if (dr.IsDBNull(mustHaveValueField.Key) || dr.GetDecimalSafe(mustHaveValueField.Key) == Decimal.Zero && !IsPreMigrationHealthCheck)
                      {
                        if (isArchived)
                          HealthCheckerFeedback.LogTableWarning("wnoml", dr, "Field 'wnoml.id' value is empty but should have a value", "id", "Unique ID", isFirstErrorOrWarning);
                        else
                          HealthCheckerFeedback.LogTableError("wnoml", dr, "Field 'wnoml.id' value is empty but should have a value", "id", "Unique ID", isFirstErrorOrWarning);
                        isFirstErrorOrWarning = false;
                      }
                    }
                    break;

                  case "datecreated":
                    if (DoCheckRule(HealthCheckerRuleTypes.ValueMustHaveValue))
                    {
                      // A null value or one equal to VariantBlankDate counts as empty.
                      if (dr.IsDBNull(mustHaveValueField.Key) || dr.GetDateTime(mustHaveValueField.Key) == VariantBlankDate)
                      {
                        if (isArchived)
                          HealthCheckerFeedback.LogTableWarning("wnoml", dr, "Field 'wnoml.datecreated' value is empty but should have a value", "id", "Unique ID", isFirstErrorOrWarning);
                        else
                          HealthCheckerFeedback.LogTableError("wnoml", dr, "Field 'wnoml.datecreated' value is empty but should have a value", "id", "Unique ID", isFirstErrorOrWarning);
                        isFirstErrorOrWarning = false;
                      }
                    }
                    break;

                  case "datemodified":
                    if (DoCheckRule(HealthCheckerRuleTypes.ValueMustHaveValue))
                    {
                      // Same emptiness rule as datecreated: null or equal to VariantBlankDate.
                      if (dr.IsDBNull(mustHaveValueField.Key) || dr.GetDateTime(mustHaveValueField.Key) == VariantBlankDate)
                      {
                        if (isArchived)
                          HealthCheckerFeedback.LogTableWarning("wnoml", dr, "Field 'wnoml.datemodified' value is empty but should have a value", "id", "Unique ID", isFirstErrorOrWarning);
                        else
                          HealthCheckerFeedback.LogTableError("wnoml", dr, "Field 'wnoml.datemodified' value is empty but should have a value", "id", "Unique ID", isFirstErrorOrWarning);
                        isFirstErrorOrWarning = false;
                      }
                    }
                    break;

                  case "state":
                    if (DoCheckRule(HealthCheckerRuleTypes.ValueMustHaveValue))
                    {
                      // The value is read as Int16 through GetInt16Safe, and a zero counts as
                      // empty.
                      if (dr.IsDBNull(mustHaveValueField.Key) || dr.GetInt16Safe(mustHaveValueField.Key) == (Int16)0)
                      {
                        if (isArchived)
                          HealthCheckerFeedback.LogTableWarning("wnoml", dr, "Field 'wnoml.state' value is empty but should have a value", "id", "Unique ID", isFirstErrorOrWarning);
                        else
                          HealthCheckerFeedback.LogTableError("wnoml", dr, "Field 'wnoml.state' value is empty but should have a value", "id", "Unique ID", isFirstErrorOrWarning);
                        isFirstErrorOrWarning = false;
                      }
                    }
                    break;

                  case "wx_type":
                    if (DoCheckRule(HealthCheckerRuleTypes.ValueRestrictedByTable))
                    {
                      // A null wx_type is not checked here at all. Only non-null values are
                      // compared against the code list.
                      if (!dr.IsDBNull(mustHaveValueField.Key))
                      {
                        string value1 = dr.GetStringSafe(mustHaveValueField.Key);
                        // The code must exactly equal one of A, B, C, F, J, P, S or W. Any other
                        // string, including an empty one, gives a warning.
                        if (value1 != "A" &&
                            value1 != "B" &&
                            value1 != "C" &&
                            value1 != "F" &&
                            value1 != "J" &&
                            value1 != "P" &&
                            value1 != "S" &&
                            value1 != "W")
                        {
                          HealthCheckerFeedback.LogTableWarning("wnoml", dr, "Unrecognized code '" + value1.ToKeyDisplayText() + "' in field 'wnoml." + mustHaveValueField.Value + "'. Recognized codes are 'A, B, C, F, J, P, S, W'", "id", "Unique ID", isFirstErrorOrWarning);
                          isFirstErrorOrWarning = false;
                        }
                      }
                    }
                    break;

                  case "wx_value":
                    if (DoCheckRule(HealthCheckerRuleTypes.ValueMustBeGreaterThanOrEqualRelativePrecision))
                    {
                      if (!dr.IsDBNull(mustHaveValueField.Key))
                      {
                        decimal value1 = dr.GetDecimalSafe(mustHaveValueField.Key);

                        // The bound is compared with the reader field itself by FieldValueIsLess.
                        // value1 is used only to skip zero and to fill the message.
                        decimal value2 = new Decimal(-99999999999);

                        // Zero short-circuits the test, so a zero value is never compared with the
                        // bound. A value below -99999999999 gives a warning, not an error.
                        if (value1 != Decimal.Zero && dr.FieldValueIsLess(mustHaveValueField.Key, value2))
                        {
                          HealthCheckerFeedback.LogTableWarning("wnoml", dr, String.Format("Field 'wnoml.wx_value' value '{0}' is less than the expected minimum value '-99999999999' for this field", value1), "id", "Unique ID", isFirstErrorOrWarning);
                          isFirstErrorOrWarning = false;
                        }
                      }
                    }
                    if (DoCheckRule(HealthCheckerRuleTypes.ValueMustBeLessThanOrEqualRelativePrecision))
                    {
                      if (!dr.IsDBNull(mustHaveValueField.Key))
                      {
                        decimal value1 = dr.GetDecimalSafe(mustHaveValueField.Key);

                        decimal value2 = new Decimal(999999999999);

                        // Upper bound for wx_value is 999999999999. A value of 1000000000000 gives
                        // a warning.
                        if (value1 != Decimal.Zero && dr.FieldValueIsGreater(mustHaveValueField.Key, value2))
                        {
                          HealthCheckerFeedback.LogTableWarning("wnoml", dr, String.Format("Field 'wnoml.wx_value' value '{0}' is greater than the expected maximum value '999999999999' for this field", value1), "id", "Unique ID", isFirstErrorOrWarning);
                          isFirstErrorOrWarning = false;
                        }
                      }
                    }
                    break;

                  case "wx_done":
                    if (DoCheckRule(HealthCheckerRuleTypes.ValueRestrictedByTable))
                    {
                      if (!dr.IsDBNull(mustHaveValueField.Key))
                      {
                        string value1 = dr.GetStringSafe(mustHaveValueField.Key);
                        if (value1 != "" &&
                            value1 != "N" &&
                            value1 != "Y")
                        {
                          HealthCheckerFeedback.LogTableWarning("wnoml", dr, "Unrecognized code '" + value1.ToKeyDisplayText() + "' in field 'wnoml." + mustHaveValueField.Value + "'. Recognized codes are '[Empty], N, Y'", "id", "Unique ID", isFirstErrorOrWarning);
                          isFirstErrorOrWarning = false;
                        }
                      }
                    }
                    break;

                  case "wx_fvalue":
                    // Same bounds as wx_value, but wx_fvalue breaches are logged as errors rather
                    // than warnings.
                    if (DoCheckRule(HealthCheckerRuleTypes.ValueMustBeGreaterThanOrEqualRelativePrecision))
                    {
                      if (!dr.IsDBNull(mustHaveValueField.Key))
                      {
                        decimal value1 = dr.GetDecimalSafe(mustHaveValueField.Key);

                        decimal value2 = new Decimal(-99999999999);

                        if (value1 != Decimal.Zero && dr.FieldValueIsLess(mustHaveValueField.Key, value2))
                        {
                          HealthCheckerFeedback.LogTableError("wnoml", dr, String.Format("Field 'wnoml.wx_fvalue' value '{0}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", value1), "id", "Unique ID", isFirstErrorOrWarning);
                          isFirstErrorOrWarning = false;
                        }
                      }
                    }
                    if (DoCheckRule(HealthCheckerRuleTypes.ValueMustBeLessThanOrEqualRelativePrecision))
                    {
                      if (!dr.IsDBNull(mustHaveValueField.Key))
                      {
                        decimal value1 = dr.GetDecimalSafe(mustHaveValueField.Key);

                        decimal value2 = new Decimal(999999999999);

                        // Zero is excluded, then FieldValueIsGreater compares the field with
                        // 999999999999, and a breach is logged as an error.
                        if (value1 != Decimal.Zero && dr.FieldValueIsGreater(mustHaveValueField.Key, value2))
                        {
                          HealthCheckerFeedback.LogTableError("wnoml", dr, String.Format("Field 'wnoml.wx_fvalue' value '{0}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", value1), "id", "Unique ID", isFirstErrorOrWarning);
                          isFirstErrorOrWarning = false;
                        }
                      }
                    }
                    break;

                  case "wx_fcrate":
                    if (DoCheckRule(HealthCheckerRuleTypes.ValueMustBeGreaterThanOrEqualRelativePrecision))
                    {
                      if (!dr.IsDBNull(mustHaveValueField.Key))
                      {
                        decimal value1 = dr.GetDecimalSafe(mustHaveValueField.Key);

                        // wx_fcrate bounds are narrower than wx_value's: -9999999999 to
                        // 99999999999, and breaches are only warnings.
                        decimal value2 = new Decimal(-9999999999);

                        if (value1 != Decimal.Zero && dr.FieldValueIsLess(mustHaveValueField.Key, value2))
                        {
                          HealthCheckerFeedback.LogTableWarning("wnoml", dr, String.Format("Field 'wnoml.wx_fcrate' value '{0}' is less than the expected minimum value '-9999999999' for this field", value1), "id", "Unique ID", isFirstErrorOrWarning);
                          isFirstErrorOrWarning = false;
                        }
                      }
                    }
                    if (DoCheckRule(HealthCheckerRuleTypes.ValueMustBeLessThanOrEqualRelativePrecision))
                    {
                      if (!dr.IsDBNull(mustHaveValueField.Key))
                      {
                        decimal value1 = dr.GetDecimalSafe(mustHaveValueField.Key);

                        decimal value2 = new Decimal(99999999999);

                        // A wx_fcrate above 99999999999 is logged as a warning. Zero is skipped as
                        // elsewhere.
                        if (value1 != Decimal.Zero && dr.FieldValueIsGreater(mustHaveValueField.Key, value2))
                        {
                          HealthCheckerFeedback.LogTableWarning("wnoml", dr, String.Format("Field 'wnoml.wx_fcrate' value '{0}' is greater than the expected maximum value '99999999999' for this field", value1), "id", "Unique ID", isFirstErrorOrWarning);
                          isFirstErrorOrWarning = false;
                        }
                      }
                    }
                    break;

                  case "wx_fcdec":
                    if (DoCheckRule(HealthCheckerRuleTypes.ValueMustBeGreaterThanOrEqualRelativePrecision))
                    {
                      if (!dr.IsDBNull(mustHaveValueField.Key))
                      {
                        decimal value1 = dr.GetDecimalSafe(mustHaveValueField.Key);

                        // Because zero is excluded first, this lower check catches only negative
                        // values. For example, -1 is flagged and 0 is not.
                        decimal value2 = 0;

                        if (value1 != Decimal.Zero && dr.FieldValueIsLess(mustHaveValueField.Key, value2))
                        {
                          HealthCheckerFeedback.LogTableError("wnoml", dr, String.Format("Field 'wnoml.wx_fcdec' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", value1), "id", "Unique ID", isFirstErrorOrWarning);
                          isFirstErrorOrWarning = false;
                        }
                      }
                    }
                    if (DoCheckRule(HealthCheckerRuleTypes.ValueMustBeLessThanOrEqualRelativePrecision))
                    {
                      if (!dr.IsDBNull(mustHaveValueField.Key))
                      {
                        decimal value1 = dr.GetDecimalSafe(mustHaveValueField.Key);

                        decimal value2 = new Decimal(9);

                        // wx_fcdec must be from 0 to 9. A value of 10 is logged as an error.
                        if (value1 != Decimal.Zero && dr.FieldValueIsGreater(mustHaveValueField.Key, value2))
                        {
                          HealthCheckerFeedback.LogTableError("wnoml", dr, String.Format("Field 'wnoml.wx_fcdec' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", value1), "id", "Unique ID", isFirstErrorOrWarning);
                          isFirstErrorOrWarning = false;
                        }
                      }
                    }
                    break;

                  case "wx_jrnl":
                    if (DoCheckRule(HealthCheckerRuleTypes.ValueMustBeGreaterThanOrEqualRelativePrecision))
                    {
                      if (!dr.IsDBNull(mustHaveValueField.Key))
                      {
                        decimal value1 = dr.GetDecimalSafe(mustHaveValueField.Key);

                        // wx_jrnl lower bound is -9999999, and a breach is logged as an error.
                        decimal value2 = new Decimal(-9999999);

                        if (value1 != Decimal.Zero && dr.FieldValueIsLess(mustHaveValueField.Key, value2))
                        {
                          HealthCheckerFeedback.LogTableError("wnoml", dr, String.Format("Field 'wnoml.wx_jrnl' value '{0}' is less than the allowed minimum value '-9999999' that should be stored in the database field", value1), "id", "Unique ID", isFirstErrorOrWarning);
                          isFirstErrorOrWarning = false;
                        }
                      }
                    }
                    if (DoCheckRule(HealthCheckerRuleTypes.ValueMustBeLessThanOrEqualRelativePrecision))
                    {
                      if (!dr.IsDBNull(mustHaveValueField.Key))
                      {
                        decimal value1 = dr.GetDecimalSafe(mustHaveValueField.Key);

                        decimal value2 = new Decimal(99999999);

                        // Upper bound 99999999 for wx_jrnl. Note it has one more digit than the
                        // lower bound's magnitude.
                        if (value1 != Decimal.Zero && dr.FieldValueIsGreater(mustHaveValueField.Key, value2))
                        {
                          HealthCheckerFeedback.LogTableError("wnoml", dr, String.Format("Field 'wnoml.wx_jrnl' value '{0}' is greater than the allowed maximum value '99999999' that should be stored in the database field", value1), "id", "Unique ID", isFirstErrorOrWarning);
                          isFirstErrorOrWarning = false;
                        }
                      }
                    }
                    break;
                }
              }
            }

            // Closes the reader after the loop, whether it ended at the last row or by
            // cancellation.
            dr.Close();
            dr = null;
          }

          // Matches the LogStartTime above. It is reached even when the reader was null.
          HealthCheckerFeedback.LogEndTime("DHC.Table.wnoml,Summary,Invalid values");
        }

        // Check for Duplicates
        // ========================

        if (DoCheckRule(HealthCheckerRuleTypes.ValueMustBeUnique))
        {
          HealthCheckerFeedback.LogStartTime("DHC.Table.wnoml,Summary,Duplicates");

          // Skipped when the run is cancelled or this is a pre-migration check. The start and end
          // times are still logged.
          if (!HealthCheckerFeedback.Result.ProcessCancelled
            && !IsPreMigrationHealthCheck
          )
          {
            if (allFieldNames.Contains("id"))
            {
              HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

              // The query returns one row per id that occurs more than once. For example, id 5 in
              // three records gives a single row with count 3, so it is logged once.
              System.Data.OleDb.OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM wnoml GROUP BY id HAVING count(*) > 1", "wnoml", "");
              if (dr != null)
              {
                int valueCount = 0;

                // Unlike the row pass, this loop does not check for cancellation.
                while (dr.Read())
                {
                  // valueCount == 0 is true for the first duplicate and again each time the
                  // counter is reset. With many duplicates, rows 1, 100001, 200001 and so on are
                  // logged with true.
                  HealthCheckerFeedback.LogTableError("wnoml", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", valueCount == 0);

                  valueCount++;

                  // The counter exists only to reset that first-entry flag every 100000
                  // duplicates. No batch message is logged here.
                  if (valueCount == 100000)
                    valueCount = 0;
                }

                dr.Close();
                dr = null;
              }
            }
          }

          // Logged once the duplicate check finishes or is skipped.
          HealthCheckerFeedback.LogEndTime("DHC.Table.wnoml,Summary,Duplicates");
        }
      }
      // Closes the phase opened at the start for every path through the method.
      HealthCheckerFeedback.LogPhaseEnd();
    }

  }
}
