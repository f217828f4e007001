/*
 * Checks the hsanal history table of a FoxPro company database and reports problems through
 * HealthCheckerFeedback as table errors and warnings. A single pass over the table's rows, read
 * with a leading RecNo() column, forces numeric values to be converted, flags very old dates, and
 * applies per-column emptiness, code-list and range rules. Separate queries then look for repeated
 * id values and for rows whose foreign keys have no parent in sname, ssale or cname. Each check
 * runs only when DoCheckRule enables its HealthCheckerRuleTypes rule and the columns it needs
 * exist. The shared Result.ProcessCancelled flag is tested so that a cancellation stops the row
 * scan between rows and keeps later sections from starting.
 */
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
        /// Builds three column lists from the table's actual field names and then runs one data
        /// reader over the table, applying all three lists to each row. After that come the
        /// duplicate and orphan queries, each in its own reader. State shared across sections is
        /// limited to FieldNames and the feedback object. The first flag and the counters are local
        /// to the section that declares them.
        /// </summary>
        private void ValidateTable_hsanal()
        {
            // The phase start is logged before the table is looked up, so the LogPhaseEnd call at
            // the end of the method always has a matching start, even when hsanal is absent.
            HealthCheckerFeedback.LogPhaseStart("Table hsanal", "hsanal", "History");
            // When the table does not exist, no check runs and only the phase start and end are
            // logged.
            if (Database.DoesTableExist("hsanal"))
            {
                // Every later decision depends on FieldNames. LINQ Contains on a string array uses
                // default string equality, so a column counts as present only when its name
                // matches exactly, including case.
                string[] FieldNames = Database.GetAllFieldNames("hsanal");
                // Lists the columns that the row scan reads through the string indexer, only to
                // make the provider convert each stored value. The list stays empty when
                // CheckInvalidValue is off.
                List<string> invalidValueCheckFields = new List<string>();

                // Each of the six numeric columns joins the list only if the rule is on and the
                // column exists. The rule is tested again for each column, so all six additions go
                // the same way.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValue) && FieldNames.Contains("id"))
                {
                    invalidValueCheckFields.Add("id");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValue) && FieldNames.Contains("sa_trvalue"))
                {
                    invalidValueCheckFields.Add("sa_trvalue");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValue) && FieldNames.Contains("sa_qty"))
                {
                    invalidValueCheckFields.Add("sa_qty");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValue) && FieldNames.Contains("sa_cost"))
                {
                    invalidValueCheckFields.Add("sa_cost");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValue) && FieldNames.Contains("sa_discost"))
                {
                    invalidValueCheckFields.Add("sa_discost");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.CheckInvalidValue) && FieldNames.Contains("sa_adjsv"))
                {
                    invalidValueCheckFields.Add("sa_adjsv");
                }

                // Lists the date columns to test for very old values, as pairs of reader ordinal
                // and name. The ordinal is the FieldNames index plus one because the scan query
                // puts recno first. For example, if datecreated is FieldNames[2], the reader reads
                // it at ordinal 3. This depends on GetAllFieldNames returning columns in the same
                // order that SELECT * does.
                List<KeyValuePair<int, string>> invalidValueCheckDateFields = new List<KeyValuePair<int, string>>();

                if (DoCheckRule(HealthCheckerRuleTypes.CheckSuspectDate) && FieldNames.Contains("datecreated"))
                {
                    // The same plus-one offset is applied to each date column, so all three keys
                    // refer to the recno-prefixed row.
                    invalidValueCheckDateFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                }
                if (DoCheckRule(HealthCheckerRuleTypes.CheckSuspectDate) && FieldNames.Contains("datemodified"))
                {
                    invalidValueCheckDateFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                }
                if (DoCheckRule(HealthCheckerRuleTypes.CheckSuspectDate) && FieldNames.Contains("sa_trdate"))
                {
                    invalidValueCheckDateFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("sa_trdate") + 1, "sa_trdate"));
                }

                // Lists the columns that have per-row rules in the switch below, keyed by reader
                // ordinal with the same plus-one offset. Unlike the two lists above, a column is
                // added whenever it exists, with no rule test here. Each switch case tests its own
                // rule on every row instead.
                List<KeyValuePair<int, string>> mandatoryCheck = new List<KeyValuePair<int, string>>();

                if (FieldNames.Contains("id"))
                {
                    mandatoryCheck.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("id") + 1, "id"));
                }
                if (FieldNames.Contains("datecreated"))
                {
                    mandatoryCheck.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                }
                if (FieldNames.Contains("datemodified"))
                {
                    mandatoryCheck.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                }
                if (FieldNames.Contains("state"))
                {
                    mandatoryCheck.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("state") + 1, "state"));
                }
                // sa_trtype, sa_advance and sa_adjsv share this list, but the switch checks them
                // against code lists or ranges, not for emptiness.
                if (FieldNames.Contains("sa_trtype"))
                {
                    mandatoryCheck.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("sa_trtype") + 1, "sa_trtype"));
                }
                if (FieldNames.Contains("sa_trvalue"))
                {
                    mandatoryCheck.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("sa_trvalue") + 1, "sa_trvalue"));
                }
                if (FieldNames.Contains("sa_qty"))
                {
                    mandatoryCheck.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("sa_qty") + 1, "sa_qty"));
                }
                if (FieldNames.Contains("sa_cost"))
                {
                    mandatoryCheck.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("sa_cost") + 1, "sa_cost"));
                }
                if (FieldNames.Contains("sa_advance"))
                {
                    mandatoryCheck.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("sa_advance") + 1, "sa_advance"));
                }
                if (FieldNames.Contains("sa_discost"))
                {
                    mandatoryCheck.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("sa_discost") + 1, "sa_discost"));
                }
                if (FieldNames.Contains("sa_adjsv"))
                {
                    mandatoryCheck.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("sa_adjsv") + 1, "sa_adjsv"));
                }

                // mandatoryCheck fills whenever any of its columns exists, so this scan runs for
                // almost any hsanal layout. If DoCheckRule turns every rule off, every row is
                // still read but no case reports anything.
                if (invalidValueCheckFields.Count > 0 || invalidValueCheckDateFields.Count > 0 || mandatoryCheck.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The same key string is passed to LogEndTime after the scan, which closes
                    // this timing entry.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.hsanal,Summary,Invalid values");

                    // The RecNo() column placed before * is the reason every ordinal in the lists
                    // above is offset by one.
                    using (OleDbDataReader reader = Database.GetDataReader(@"SELECT RecNo() as recno, * FROM hsanal", "hsanal"))
                    {
                        // If GetDataReader returns null, the scan is skipped, but the timing entry
                        // is still closed after this block.
                        if (reader != null)
                        {
                            // count counts column reads in the invalid-value loop, not rows. first
                            // starts true and becomes false after the first message that resets
                            // it. batchCount numbers the progress messages.
                            int count = 0;
                            bool first = true;
                            int batchCount = 0;

                            // val only receives the converted text, and its contents are never
                            // used afterwards.
                            string val = string.Empty;

                            // Cancellation is tested before each Read, so a cancel stops the scan
                            // between rows and the messages already logged for earlier rows
                            // remain.
                            while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                            {
                                // Created anew for each row. It holds the columns whose read threw
                                // InvalidOperationException in this row, so the switch below can
                                // leave them alone.
                                List<string> errorDecimalFields = new List<string>();

                                foreach (string fieldName in invalidValueCheckFields)
                                {
                                    // Reading by name is not affected by the recno offset. Only
                                    // the ordinal reads further down need the plus-one keys.
                                    try
                                    {
                                        val = reader[fieldName].ToString(); // This will cause the exception if there is an invalid decimal stored
                                    }
                                    catch (InvalidOperationException ioe)
                                    {
                                        // Only an exception whose message starts with exactly this
                                        // provider text gets the too-large explanation. Any other
                                        // InvalidOperationException is reported with the
                                        // provider's own message.
                                        if (ioe.Message.StartsWith("The provider could not determine the Decimal value"))
                                        {
                                            HealthCheckerFeedback.LogTableError("hsanal", reader, "Cannot read value from 'hsanal." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", first);
                                        }
                                        else
                                        {
                                            HealthCheckerFeedback.LogTableError("hsanal", reader, "Cannot read value from 'hsanal." + fieldName + "'. Reason: " + ioe.Message + ".", "id", "Unique ID", first);
                                        }
                                        // Recording the column here keeps the switch cases from
                                        // reading the same failing value again in this row.
                                        errorDecimalFields.Add(fieldName);
                                        first = false;
                                    }
                                    catch (Exception ex)
                                    {
                                        // Any other exception type during the read is reported
                                        // with its message, and the scan goes on with the next
                                        // column.
                                        HealthCheckerFeedback.LogTableError("hsanal", reader, "Cannot read value from 'hsanal." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Unique ID", first);
                                        first = false;
                                    }

                                    // count grows once per column read. With all six columns
                                    // present, the first batch message comes during row 16667:
                                    // 16666 full rows make 99996 reads, and the fourth column of
                                    // the next row makes 100000.
                                    count++;
                                    // count goes back to 0 after each batch, so batch messages 1,
                                    // 2, 3 and so on mark every further 100000 reads.
                                    if (count == 100000)
                                    {
                                        batchCount++;
                                        HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCount));
                                        count = 0;
                                    }
                                }

                                // Date checks run on every row whether or not CheckInvalidValue is
                                // on. They always pass true as the last argument to the logging
                                // calls and leave first unchanged.
                                foreach (KeyValuePair<int, string> date in invalidValueCheckDateFields)
                                {
                                    // A null date is skipped, and only years before 1899 are
                                    // looked at further. The value is then read a second time for
                                    // the test and the formatted message.
                                    if (!reader.IsDBNull(date.Key) && (reader.GetDateTime(date.Key).Year < 1899))
                                    {
                                        DateTime dateValue = reader.GetDateTime(date.Key);
                                        // For example, a year of 1700 gives an error, 1800 gives a
                                        // suspect-date warning, and 1899 or later gives nothing.
                                        if (dateValue.Year < 1753)
                                        {
                                            HealthCheckerFeedback.LogTableError("hsanal", reader, "Invalid date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + date.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        }
                                        else
                                        {
                                            HealthCheckerFeedback.LogTableWarning("hsanal", reader, "Suspect date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + date.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                        }
                                    }
                                }

                                // Evaluated for each row. When the table has a state column whose
                                // value renders as "2", failures in the id, datecreated,
                                // datemodified and state cases become warnings instead of errors.
                                // The other cases ignore this flag. When state is absent, the
                                // short-circuit avoids reading reader["state"].
                                bool softRestrictsOnly = FieldNames.Contains("state") && reader["state"].ToString() == "2";

                                foreach (KeyValuePair<int, string> field in mandatoryCheck)
                                {
                                    // Columns that already failed to convert in this row are
                                    // skipped, so a value that could not be read is not read again
                                    // here.
                                    if (!errorDecimalFields.Contains(field.Value))
                                    {
                                        // The switch uses the column name, so each case runs once
                                        // per row for its own column and tests its own rule with
                                        // DoCheckRule at that point.
                                        switch (field.Value)
                                        {
                                            case "id":
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMandatoryFields))
                                                {
                                                    // && binds tighter than ||, so a null id is always
                                                    // reported, while a zero id is reported only when
                                                    // this is not a pre-migration check. For example, id
                                                    // 0 with IsPreMigrationHealthCheck true logs
                                                    // nothing, but a null id logs a message either way.
                                                    if (reader.IsDBNull(field.Key) || reader.GetDecimalSafe(field.Key) == 0 && !IsPreMigrationHealthCheck)
                                                    {
                                                        if (softRestrictsOnly)
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("hsanal", reader, "Field 'hsanal.id' value is empty but should have a value", "id", "Unique ID", first);
                                                        }
                                                        else
                                                        {
                                                            HealthCheckerFeedback.LogTableError("hsanal", reader, "Field 'hsanal.id' value is empty but should have a value", "id", "Unique ID", first);
                                                        }
                                                        // Once any message is logged here, first stays false
                                                        // for the rest of the scan, and later messages pass
                                                        // false.
                                                        first = false;
                                                    }
                                                }
                                                break;
                                            case "datecreated":
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMandatoryFields))
                                                {
                                                    // A null value or one equal to VariantBlankDate
                                                    // counts as empty. Old but non-blank dates are left
                                                    // to the date loop above.
                                                    if (reader.IsDBNull(field.Key) || reader.GetDateTime(field.Key) == VariantBlankDate)
                                                    {
                                                        if (softRestrictsOnly)
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("hsanal", reader, "Field 'hsanal.datecreated' value is empty but should have a value", "id", "Unique ID", first);
                                                        }
                                                        else
                                                        {
                                                            HealthCheckerFeedback.LogTableError("hsanal", reader, "Field 'hsanal.datecreated' value is empty but should have a value", "id", "Unique ID", first);
                                                        }
                                                        first = false;
                                                    }
                                                }
                                                break;
                                            case "datemodified":
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMandatoryFields))
                                                {
                                                    // datemodified follows the same rule as datecreated:
                                                    // null or VariantBlankDate counts as empty, and
                                                    // softRestrictsOnly picks a warning or an error.
                                                    if (reader.IsDBNull(field.Key) || reader.GetDateTime(field.Key) == VariantBlankDate)
                                                    {
                                                        if (softRestrictsOnly)
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("hsanal", reader, "Field 'hsanal.datemodified' value is empty but should have a value", "id", "Unique ID", first);
                                                        }
                                                        else
                                                        {
                                                            HealthCheckerFeedback.LogTableError("hsanal", reader, "Field 'hsanal.datemodified' value is empty but should have a value", "id", "Unique ID", first);
                                                        }
                                                        first = false;
                                                    }
                                                }
                                                break;
                                            case "state":
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMandatoryFields))
                                                {
                                                    // The column is read as a short, and a null value or
                                                    // 0 counts as empty. A row whose state is 0 is
                                                    // therefore never softened by softRestrictsOnly,
                                                    // which needs "2".
                                                    if (reader.IsDBNull(field.Key) || reader.GetInt16Safe(field.Key) == 0)
                                                    {
                                                        if (softRestrictsOnly)
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("hsanal", reader, "Field 'hsanal.state' value is empty but should have a value", "id", "Unique ID", first);
                                                        }
                                                        else
                                                        {
                                                            HealthCheckerFeedback.LogTableError("hsanal", reader, "Field 'hsanal.state' value is empty but should have a value", "id", "Unique ID", first);
                                                        }
                                                        first = false;
                                                    }
                                                }
                                                break;
                                            case "sa_trtype":
                                                // This code-list check depends on
                                                // CheckReferentialIntegrity, not
                                                // CheckMandatoryFields, and always logs a warning,
                                                // whatever softRestrictsOnly says.
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckReferentialIntegrity))
                                                {
                                                    // A null sa_trtype passes without a message. Only a
                                                    // non-null value is compared with the code list.
                                                    if (!reader.IsDBNull(field.Key))
                                                    {
                                                        string valSaTrType = reader.GetStringSafe(field.Key);
                                                        // The comparison is exact and case-sensitive: "I"
                                                        // and "C" pass, while "i", "X" or an empty string
                                                        // each give an unrecognized-code warning.
                                                        if (valSaTrType != "I" && valSaTrType != "C")
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("hsanal", reader, "Unrecognized code '" + valSaTrType.ToKeyDisplayText() + "' in field 'hsanal." + field.Value + "'. Recognized codes are 'C, I'", "id", "Unique ID", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            case "sa_trvalue":
                                                // The range checks on sa_trvalue log warnings, not
                                                // errors. A zero value skips the comparison.
                                                // FieldValueIsLess compares the reader column
                                                // itself, and recValue only decides the zero skip
                                                // and fills in the message.
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinimumValue))
                                                {
                                                    if (!reader.IsDBNull(field.Key))
                                                    {
                                                        decimal recValue = reader.GetDecimalSafe(field.Key);
                                                        // The lower limit is -99,999,999,999 (eleven nines),
                                                        // while the upper limit below is 999,999,999,999
                                                        // (twelve nines), so the accepted range is not
                                                        // symmetric about zero.
                                                        decimal lowestValid = -99999999999;
                                                        if (recValue != 0M && reader.FieldValueIsLess(field.Key, lowestValid))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("hsanal", reader, string.Format("Field 'hsanal.sa_trvalue' value '{0}' is less than the expected minimum value '-99999999999' for this field", recValue), "id", "Unique ID", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                // The minimum and maximum rules are independent, so
                                                // either one can be turned on alone. Each reads the
                                                // value again for itself.
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMaximumValue))
                                                {
                                                    if (!reader.IsDBNull(field.Key))
                                                    {
                                                        decimal recValue = reader.GetDecimalSafe(field.Key);
                                                        decimal highestValid = 999999999999;
                                                        if (recValue != 0M && reader.FieldValueIsGreater(field.Key, highestValid))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("hsanal", reader, string.Format("Field 'hsanal.sa_trvalue' value '{0}' is greater than the expected maximum value '999999999999' for this field", recValue), "id", "Unique ID", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            // sa_qty has narrower limits than the money columns:
                                            // -999,999,999 (nine nines) to 9,999,999,999 (ten
                                            // nines), again as warnings and with zero skipped.
                                            case "sa_qty":
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinimumValue))
                                                {
                                                    if (!reader.IsDBNull(field.Key))
                                                    {
                                                        decimal recValue = reader.GetDecimalSafe(field.Key);
                                                        decimal lowestValid = -999999999;
                                                        if (recValue != 0M && reader.FieldValueIsLess(field.Key, lowestValid))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("hsanal", reader, string.Format("Field 'hsanal.sa_qty' value '{0}' is less than the expected minimum value '-999999999' for this field", recValue), "id", "Unique ID", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMaximumValue))
                                                {
                                                    if (!reader.IsDBNull(field.Key))
                                                    {
                                                        decimal recValue = reader.GetDecimalSafe(field.Key);
                                                        decimal highestValid = 9999999999;
                                                        if (recValue != 0M && reader.FieldValueIsGreater(field.Key, highestValid))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("hsanal", reader, string.Format("Field 'hsanal.sa_qty' value '{0}' is greater than the expected maximum value '9999999999' for this field", recValue), "id", "Unique ID", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            // sa_cost uses the same limits as sa_trvalue,
                                            // -99,999,999,999 to 999,999,999,999, reported as
                                            // warnings.
                                            case "sa_cost":
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinimumValue))
                                                {
                                                    if (!reader.IsDBNull(field.Key))
                                                    {
                                                        decimal recValue = reader.GetDecimalSafe(field.Key);
                                                        decimal lowestValid = -99999999999;
                                                        if (recValue != 0M && reader.FieldValueIsLess(field.Key, lowestValid))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("hsanal", reader, string.Format("Field 'hsanal.sa_cost' value '{0}' is less than the expected minimum value '-99999999999' for this field", recValue), "id", "Unique ID", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMaximumValue))
                                                {
                                                    if (!reader.IsDBNull(field.Key))
                                                    {
                                                        decimal recValue = reader.GetDecimalSafe(field.Key);
                                                        decimal highestValid = 999999999999;
                                                        if (recValue != 0M && reader.FieldValueIsGreater(field.Key, highestValid))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("hsanal", reader, string.Format("Field 'hsanal.sa_cost' value '{0}' is greater than the expected maximum value '999999999999' for this field", recValue), "id", "Unique ID", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            // sa_advance is a code-list check under
                                            // CheckReferentialIntegrity. Null is skipped, and an
                                            // empty string, "N" and "Y" pass exactly as written,
                                            // so "y" or "X" gives a warning.
                                            case "sa_advance":
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckReferentialIntegrity))
                                                {
                                                    if (!reader.IsDBNull(field.Key))
                                                    {
                                                        string valSaaAdvance = reader.GetStringSafe(field.Key);
                                                        if (valSaaAdvance != "" && valSaaAdvance != "N" && valSaaAdvance != "Y")
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("hsanal", reader, "Unrecognized code '" + valSaaAdvance.ToKeyDisplayText() + "' in field 'hsanal." + field.Value + "'. Recognized codes are '[Empty], N, Y'", "id", "Unique ID", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            // sa_discost uses the same limits and warning level as
                                            // sa_trvalue and sa_cost.
                                            case "sa_discost":
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinimumValue))
                                                {
                                                    if (!reader.IsDBNull(field.Key))
                                                    {
                                                        decimal recValue = reader.GetDecimalSafe(field.Key);
                                                        decimal lowestValid = -99999999999;
                                                        if (recValue != 0M && reader.FieldValueIsLess(field.Key, lowestValid))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("hsanal", reader, string.Format("Field 'hsanal.sa_discost' value '{0}' is less than the expected minimum value '-99999999999' for this field", recValue), "id", "Unique ID", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMaximumValue))
                                                {
                                                    if (!reader.IsDBNull(field.Key))
                                                    {
                                                        decimal recValue = reader.GetDecimalSafe(field.Key);
                                                        decimal highestValid = 999999999999;
                                                        if (recValue != 0M && reader.FieldValueIsGreater(field.Key, highestValid))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("hsanal", reader, string.Format("Field 'hsanal.sa_discost' value '{0}' is greater than the expected maximum value '999999999999' for this field", recValue), "id", "Unique ID", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                break;
                                            // sa_adjsv is checked three independent ways: a 0, 1,
                                            // 2 code list logged as a warning, then minimum 0 and
                                            // maximum 9 logged as errors. One value can raise
                                            // messages from more than one of them in the same row.
                                            case "sa_adjsv":
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckReferentialIntegrity))
                                                {
                                                    if (!reader.IsDBNull(field.Key))
                                                    {
                                                        decimal valSaaAdjsv = reader.GetDecimalSafe(field.Key);
                                                        // 0, 1 and 2 pass the code-list check. A value such
                                                        // as 3 or 1.5 gives an unrecognized-code warning.
                                                        if (valSaaAdjsv != 0M && valSaaAdjsv != 1M && valSaaAdjsv != 2M)
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("hsanal", reader, "Unrecognized code '" + valSaaAdjsv.ToKeyDisplayText() + "' in field 'hsanal." + field.Value + "'. Recognized codes are '0, 1, 2'", "id", "Unique ID", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMinimumValue))
                                                {
                                                    if (!reader.IsDBNull(field.Key))
                                                    {
                                                        decimal recValue = reader.GetDecimalSafe(field.Key);
                                                        // Because a zero value skips the comparison, only a
                                                        // non-zero sa_adjsv is ever passed to
                                                        // FieldValueIsLess against this lower limit.
                                                        decimal lowestValid = 0;
                                                        if (recValue != 0M && reader.FieldValueIsLess(field.Key, lowestValid))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("hsanal", reader, string.Format("Field 'hsanal.sa_adjsv' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", recValue), "id", "Unique ID", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                if (DoCheckRule(HealthCheckerRuleTypes.CheckMaximumValue))
                                                {
                                                    if (!reader.IsDBNull(field.Key))
                                                    {
                                                        decimal recValue = reader.GetDecimalSafe(field.Key);
                                                        decimal highestValid = 9;
                                                        if (recValue != 0M && reader.FieldValueIsGreater(field.Key, highestValid))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("hsanal", reader, string.Format("Field 'hsanal.sa_adjsv' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", recValue), "id", "Unique ID", first);
                                                            first = false;
                                                        }
                                                    }
                                                }
                                                break;
                                        }
                                    }
                                }
                            }
                            reader.Close();
                        }
                    }
                    // Logged even when the reader was null or the scan was cancelled, so the entry
                    // opened before the query is always closed.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.hsanal,Summary,Invalid values");
                }

                // The duplicates timing entry is opened and closed whenever the rule is on. Inside
                // it, the query is skipped if the run was cancelled, this is a pre-migration
                // check, or the table has no id column.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckDuplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.hsanal,Summary,Duplicates");
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && 
                        !IsPreMigrationHealthCheck &&
                        FieldNames.Contains("id")
                    )
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Grouping by id and keeping groups with more than one member returns one
                        // row per repeated id value, not per record. For example, three records
                        // with id 42 give one row and one error.
                        using (OleDbDataReader reader = Database.GetDataReader("SELECT id, count(*) FROM hsanal GROUP BY id HAVING count(*) > 1", "hsanal"))
                        {
                            if (reader != null)
                            {
                                int count = 0;
                                while (reader.Read())
                                {
                                    // count == 0 is true for the first row and again after each
                                    // reset, so rows 1, 100001, 200001 and so on pass true.
                                    HealthCheckerFeedback.LogTableError("hsanal", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", count == 0);
                                    count++;
                                    // The counter here only drives that flag. No batch message is
                                    // logged in this section.
                                    if (count == 100000) count = 0;
                                }
                                reader.Close();
                            }
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.hsanal,Summary,Duplicates");
                }

                // Three separate parent lookups follow. Each one needs its child column in hsanal,
                // and cancellation is tested before each one starts.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckOrphanChildren))
                {
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && FieldNames.Contains("sa_account"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.hsanal,sname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        // The parent's column list is fetched first, so a parent table without the
                        // key column is skipped instead of queried. The timing entry is still
                        // closed.
                        string[] FieldNamesParent = Database.GetAllFieldNames("sname", "hsanal");
                        if (FieldNamesParent.Contains("sn_account"))
                        {
                            // A left outer join kept only where the parent key is null returns the
                            // hsanal rows that have no matching sname row, with FoxPro's == used
                            // for the key comparison. The doubled quotes in the verbatim string
                            // become the FoxPro literal "", so rows with an empty sa_account are
                            // left out. For example, sa_account "ABC" with no sn_account "ABC" is
                            // reported once for each such hsanal row.
                            using (OleDbDataReader reader = Database.GetDataReader(@"SELECT RecNo() as recno, child.* FROM hsanal child LEFT OUTER JOIN sname parent on child.sa_account == parent.sn_account where IsNull(parent.sn_account) and (child.sa_account != """") ", "hsanal"))
                            {
                                if (reader != null)
                                {
                                    int count = 0;
                                    // This loop does not test for cancellation, so once the query
                                    // has run, every returned orphan row is reported.
                                    while (reader.Read())
                                    {
                                        // The first-message flag follows the same count == 0
                                        // pattern as the duplicates section.
                                        HealthCheckerFeedback.LogTableError("hsanal", reader, "Referential integrity issue. No matching record can be found in 'sname' for foreign key '" + reader["sa_account"].ToKeyDisplayText() + "'", "id", "Unique ID", count == 0);
                                        count++;
                                        if (count == 100000) count = 0;
                                    }
                                    reader.Close();
                                }
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.hsanal,sname,Orphans");
                    }
                    // The ssale check uses the same pattern, matching hsanal.sa_ancode against
                    // ssale.ss_acode and skipping empty codes.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && FieldNames.Contains("sa_ancode"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.hsanal,ssale,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        // As with sname, the check is dropped when ssale has no ss_acode column.
                        string[] FieldNamesParent = Database.GetAllFieldNames("ssale", "hsanal");
                        if (FieldNamesParent.Contains("ss_acode"))
                        {
                            // Same anti-join shape as the sname query: only hsanal rows with a
                            // non-empty sa_ancode and no ssale match are returned.
                            using (OleDbDataReader reader = Database.GetDataReader(@"SELECT RecNo() as recno, child.* FROM hsanal child LEFT OUTER JOIN ssale parent on child.sa_ancode == parent.ss_acode where IsNull(parent.ss_acode) and (child.sa_ancode != """") ", "hsanal"))
                            {
                                if (reader != null)
                                {
                                    int count = 0;
                                    while (reader.Read())
                                    {
                                        HealthCheckerFeedback.LogTableError("hsanal", reader, "Referential integrity issue. No matching record can be found in 'ssale' for foreign key '" + reader["sa_ancode"].ToKeyDisplayText() + "'", "id", "Unique ID", count == 0);
                                        count++;
                                        if (count == 100000) count = 0;
                                    }
                                    reader.Close();
                                }
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.hsanal,ssale,Orphans");
                    }
                    // The cname check matches hsanal.sa_product against cname.cn_ref, with the
                    // same skip for empty values and for a parent without the key column.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && FieldNames.Contains("sa_product"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.hsanal,cname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        string[] FieldNamesParent = Database.GetAllFieldNames("cname", "hsanal");
                        if (FieldNamesParent.Contains("cn_ref"))
                        {
                            // Same anti-join shape again: each returned row is an hsanal record
                            // whose non-empty sa_product has no cn_ref match.
                            using (OleDbDataReader reader = Database.GetDataReader(@"SELECT RecNo() as recno, child.* FROM hsanal child LEFT OUTER JOIN cname parent on child.sa_product == parent.cn_ref where IsNull(parent.cn_ref) and (child.sa_product != """") ", "hsanal"))
                            {
                                if (reader != null)
                                {
                                    int count = 0;
                                    while (reader.Read())
                                    {
                                        // The message shows the unmatched sa_product value as
                                        // formatted by ToKeyDisplayText.
                                        HealthCheckerFeedback.LogTableError("hsanal", reader, "Referential integrity issue. No matching record can be found in 'cname' for foreign key '" + reader["sa_product"].ToKeyDisplayText() + "'", "id", "Unique ID", count == 0);
                                        count++;
                                        if (count == 100000) count = 0;
                                    }
                                    reader.Close();
                                }
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.hsanal,cname,Orphans");
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.hsanal,Orphans");
                }
            }
            // Always reached, whether the table existed, the run was cancelled, or any rule was
            // on, and it pairs with the LogPhaseStart at the top of the method.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
