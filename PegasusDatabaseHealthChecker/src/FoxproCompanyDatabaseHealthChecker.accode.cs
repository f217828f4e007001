using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        private void ValidateTable_accode()
        {
            HealthCheckerFeedback.LogPhaseStart("Table accode", "accode", "ECB Code Conversions");

            if (Database.DoesTableExist("accode"))
            {
                var availableFields = Database.GetAllFieldNames("accode", string.Empty);
                var decimalFields = new List<string>();
                var dateFields = new List<KeyValuePair<int, string>>();
                var dateFieldAllowedBlank = new List<KeyValuePair<int, string>>();

                // A decimal field is listed for reading only when the overflow rule is enabled and
                // the column exists. If no list has entries, the full table scan is skipped.
                if (DoCheckRule(HealthCheckerRuleTypes.DataLossDueToDecimalOverflow) && availableFields.Contains("id")) decimalFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.DataLossDueToDecimalOverflow) && availableFields.Contains("av_parm")) decimalFields.Add("av_parm");
                if (DoCheckRule(HealthCheckerRuleTypes.DataLossDueToDecimalOverflow) && availableFields.Contains("av_part")) decimalFields.Add("av_part");

                // The key is the reader ordinal, not the field-list index. Example: if datecreated
                // is at index 3 in availableFields, it is read at ordinal 4 because recno takes
                // ordinal 0.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && availableFields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(availableFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && availableFields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(availableFields.GetArrayIndex("datemodified") + 1, "datemodified"));

                // Despite the list name, this list drives the empty and range checks for every
                // field below, not only dates. The switch further down dispatches on field.Value,
                // so any name added here needs a matching case or it is silently ignored.
                if (availableFields.Contains("id")) dateFieldAllowedBlank.Add(new KeyValuePair<int, string>(availableFields.GetArrayIndex("id") + 1, "id"));
                if (availableFields.Contains("datecreated")) dateFieldAllowedBlank.Add(new KeyValuePair<int, string>(availableFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (availableFields.Contains("datemodified")) dateFieldAllowedBlank.Add(new KeyValuePair<int, string>(availableFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (availableFields.Contains("state")) dateFieldAllowedBlank.Add(new KeyValuePair<int, string>(availableFields.GetArrayIndex("state") + 1, "state"));
                if (availableFields.Contains("av_parm")) dateFieldAllowedBlank.Add(new KeyValuePair<int, string>(availableFields.GetArrayIndex("av_parm") + 1, "av_parm"));
                if (availableFields.Contains("av_part")) dateFieldAllowedBlank.Add(new KeyValuePair<int, string>(availableFields.GetArrayIndex("av_part") + 1, "av_part"));

                // dateFieldAllowedBlank is filled regardless of rules, so the scan runs whenever
                // any of those columns exist, even if every rule is off.
                if (decimalFields.Count > 0 || dateFields.Count > 0 || dateFieldAllowedBlank.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.accode,Summary,Invalid values");

                    // RecNo() is selected as the first column, so every ordinal from
                    // GetAllFieldNames is shifted by one; this is why the date and blank-check
                    // lists store GetArrayIndex + 1 and not the raw index.
                    var reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM accode", "accode", string.Empty);
                    // A null reader skips the scan without any message, but the start and end
                    // times are still logged as a pair.
                    if (reader != null)
                    {
                        int counterBatches = 0;
                        var firstTime = true;
                        var counterWholeTable = 0;
                        var currentValue = string.Empty;

                        // Cancellation is checked before each Read, so a cancelled run stops after
                        // the current row has been fully checked.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // Data reader related checks
                            var unreadableFields = new List<string>();
                            foreach (var decimalField in decimalFields)
                            {
                                try
                                {
                                    currentValue = reader[decimalField].ToString();
                                }
                                catch (InvalidOperationException ex1)
                                {
                                    if (ex1.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("accode", reader, $"Cannot read value from 'accode.{decimalField}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstTime);
                                    else
                                        HealthCheckerFeedback.LogTableError("accode", reader, $"Cannot read value from 'accode.{decimalField}'. Reason: {ex1.Message}.", "id", "Id", firstTime);

                                    unreadableFields.Add(decimalField);
                                    // Only this provider overflow path marks the field unreadable
                                    // for the later checks.
                                    firstTime = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("accode", reader, $"Cannot read value from 'accode.{decimalField}'. Reason: {ex.Message}.", "id", "Id", firstTime);
                                    firstTime = false;
                                }

                                // Counter feedback
                                counterWholeTable++;
                                // The counter advances once per decimal field, not once per row,
                                // so a batch message appears every 100000 field reads. Example:
                                // with all three decimal fields present, a batch is roughly 33334
                                // rows. With no decimal fields, no batch message is ever logged.
                                if (counterWholeTable == 100000)
                                {
                                    counterBatches++;
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {counterBatches}");
                                    counterWholeTable = 0;
                                }

                            }

                            // Data conversion checks (dates)
                            foreach (var dateField in dateFields)
                            {
                                // Dates before 1753 are errors and dates from 1753 to 1898 are
                                // warnings. 1899 and later pass. Example: 15/06/1800 gives a
                                // warning, 01/01/1700 gives an error.
                                if (!reader.IsDBNull(dateField.Key) && reader.GetDateTime(dateField.Key).Year < 1899)
                                {
                                    var valueInUse = reader.GetDateTime(dateField.Key);
                                    if (valueInUse.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("accode", reader, $"Invalid date '{valueInUse.ToString("dd/MM/yyyy")}' in field '{dateField.Value}'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("accode", reader, $"Suspect date '{valueInUse.ToString("dd/MM/yyyy")}' in field '{dateField.Value}'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // Business rules checks (not null)
                            var viabilityFailAllowWarning = availableFields.Contains("state") && reader["state"].ToString() == "2";

                            foreach (var field in dateFieldAllowedBlank)
                            {
                                // A field whose decimal value failed with the "could not
                                // determine" InvalidOperationException is skipped here, because
                                // GetDecimalSafe or the range helpers would hit the same
                                // unreadable value again. Failures caught by the general Exception
                                // branch are not added to unreadableFields, so those fields are
                                // still checked.
                                if (!unreadableFields.Contains(field.Value))
                                {
                                    switch (field.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.OutOfRangeValue))
                                            {
                                                // Shouldn't ever be 0
                                                if (reader.IsDBNull(field.Key) || (reader.GetDecimalSafe(field.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    if (viabilityFailAllowWarning)
                                                        HealthCheckerFeedback.LogTableWarning("accode", reader, "Field 'accode.id' value is empty but should have a value", "id", "Id", firstTime);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("accode", reader, "Field 'accode.id' value is empty but should have a value", "id", "Id", firstTime);

                                                    firstTime = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.OutOfRangeValue))
                                            {
                                                // Should be a date
                                                if (reader.IsDBNull(field.Key) || reader.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (viabilityFailAllowWarning)
                                                        HealthCheckerFeedback.LogTableWarning("accode", reader, "Field 'accode.datecreated' value is empty but should have a value", "id", "Id", firstTime);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("accode", reader, "Field 'accode.datecreated' value is empty but should have a value", "id", "Id", firstTime);
                                                    firstTime = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.OutOfRangeValue))
                                            {
                                                // Should be a date
                                                if (reader.IsDBNull(field.Key) || reader.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (viabilityFailAllowWarning)
                                                        HealthCheckerFeedback.LogTableWarning("accode", reader, "Field 'accode.datemodified' value is empty but should have a value", "id", "Id", firstTime);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("accode", reader, "Field 'accode.datemodified' value is empty but should have a value", "id", "Id", firstTime);
                                                    firstTime = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.OutOfRangeValue))
                                            {
                                                // Shouldn't ever be 0
                                                if (reader.IsDBNull(field.Key) || reader.GetInt16Safe(field.Key) == 0)
                                                {
                                                    if (viabilityFailAllowWarning)
                                                        HealthCheckerFeedback.LogTableWarning("accode", reader, "Field 'accode.state' value is empty but should have a value", "id", "Id", firstTime);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("accode", reader, "Field 'accode.state' value is empty but should have a value", "id", "Id", firstTime);
                                                    firstTime = false;
                                                }
                                            }
                                            break;
                                        case "av_parm":
                                            // The minimum and maximum checks depend on separate
                                            // rule types, so either one can be enabled on its own.
                                            // Both log errors even though the rule names say
                                            // warning.
                                            if (DoCheckRule(HealthCheckerRuleTypes.OutOfRangeValueWarning))
                                            {
                                                // Lower than allowed minimum?
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    var currentValue_av_parm = reader.GetDecimalSafe(field.Key);
                                                    var wouldBeMinimum_av_parm = new decimal(-99);
                                                    // Zero is exempt from both range checks, so an unset
                                                    // value never counts as out of range. The comparison
                                                    // goes through FieldValueIsLess on the reader rather
                                                    // than currentValue_av_parm, which is used only in
                                                    // the message. Example: -150 is reported as below
                                                    // -99, and 0 is never reported.
                                                    if (currentValue_av_parm != 0 && reader.FieldValueIsLess(field.Key, wouldBeMinimum_av_parm))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("accode", reader, $"Field 'accode.av_parm' value '{currentValue_av_parm}' is less than the allowed minimum value '-99' that should be stored in the database field", "id", "Id", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.OutOfRangeValueMaximumWarning))
                                            {
                                                // Higher than allowed maximum?
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    var currentValue_av_parm = reader.GetDecimalSafe(field.Key);
                                                    var wouldBeMax_av_parm = new decimal(999);
                                                    if (currentValue_av_parm != 0 && reader.FieldValueIsGreater(field.Key, wouldBeMax_av_parm))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("accode", reader, $"Field 'accode.av_parm' value '{currentValue_av_parm}' is greater than the allowed maximum value '999' that should be stored in the database field", "id", "Id", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "av_part":
                                            if (DoCheckRule(HealthCheckerRuleTypes.OutOfRangeValueWarning))
                                            {
                                                // Lower than allowed minimum?
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    var currentValue_av_part = reader.GetDecimalSafe(field.Key);
                                                    var wouldBeMinimum_av_part = new decimal(-99);
                                                    // This uses the same range and zero exemption as
                                                    // av_parm: below -99 or above 999 is reported, and 0
                                                    // is skipped.
                                                    if (currentValue_av_part != 0 && reader.FieldValueIsLess(field.Key, wouldBeMinimum_av_part))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("accode", reader, $"Field 'accode.av_part' value '{currentValue_av_part}' is less than the allowed minimum value '-99' that should be stored in the database field", "id", "Id", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.OutOfRangeValueMaximumWarning))
                                            {
                                                // Higher than allowed maximum?
                                                if (!reader.IsDBNull(field.Key))
                                                {
                                                    var currentValue_av_part = reader.GetDecimalSafe(field.Key);
                                                    var wouldBeMax_av_part = new decimal(999);
                                                    if (currentValue_av_part != 0 && reader.FieldValueIsGreater(field.Key, wouldBeMax_av_part))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("accode", reader, $"Field 'accode.av_part' value '{currentValue_av_part}' is greater than the allowed maximum value '999' that should be stored in the database field", "id", "Id", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // Closing the reader before the duplicate query means only one reader on
                        // this table is open at a time.
                        reader.Close(); reader = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.accode,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateCheck))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.accode,Summary,Duplicates");

                    // The duplicate query is skipped on a pre-migration check, after a cancel, or
                    // when there is no id column. Start and end times are logged either way.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && availableFields.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Each returned row is one id value that appears more than once, so each
                        // duplicated id produces a single error whatever its count.
                        var reader = Database.GetDataReader("SELECT id, count(*) FROM accode GROUP BY id HAVING count(*) > 1", "accode", string.Empty);
                        if (reader != null)
                        {
                            int counterWholeTable = 0;
                            while (reader.Read())
                            {
                                // The first-time flag is true for the first duplicate and again
                                // after every 100000 rows, because the counter wraps back to zero.
                                HealthCheckerFeedback.LogTableError("accode", reader, $"Duplicate values '{reader.GetExpression("id")}' found in 'id'. This should be unique.", "id", "Id", counterWholeTable == 0);
                                counterWholeTable++;
                                if (counterWholeTable == 100000) counterWholeTable = 0;
                            }
                            reader.Close(); reader = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.accode,Summary,Duplicates");
                }
            }

            // The phase is ended even when the table does not exist, so every LogPhaseStart is
            // paired.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
