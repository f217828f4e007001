/*
 * Checks the wp32py table for values that cannot be read, dates that are too old, required fields
 * left empty and numbers outside fixed ranges, then looks for repeated id values, reporting every
 * finding through HealthCheckerFeedback. Which checks run depends on DoCheckRule for each rule
 * type and on which columns the table really has, so each column list is built from the live field
 * names before any row is read. One forward-only reader over SELECT * drives the per-row pass. A
 * decimal column that throws while being read is remembered for that row and skipped by the later
 * empty and range checks. IsPreMigrationHealthCheck relaxes the zero-id rule and turns off the
 * duplicate check, and the row loop stops early once the feedback result reports cancellation.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Validates one table in three stages: build column lists, scan every row, then run a
        /// grouped duplicate query on id. All output is bracketed by LogPhaseStart here and
        /// LogPhaseEnd at the end, so the feedback sees one phase per table even when the table is
        /// missing.
        /// </summary>
        void ValidateTable_wp32py()
        {
            // Opens the feedback phase for this table; every later log call belongs to it until
            // LogPhaseEnd closes it.
            HealthCheckerFeedback.LogPhaseStart("Table wp32py", "wp32py", "P32 Payments");

            // When the table is missing, nothing is read and control falls straight to
            // LogPhaseEnd, so the phase is logged as empty rather than as an error.
            if (Database.DoesTableExist("wp32py"))
            {

            // The real column names drive every list below, so a column absent from this database
            // is simply not checked instead of causing a failed lookup. Their positions in this
            // array are also used as reader ordinals later, which relies on SELECT * returning the
            // columns in the same order as this array.
            String[] wp32py_Fields = Database.GetAllFieldNames("wp32py" , ""); 

                // Columns that are read only to see whether the provider can convert their stored
                // value; the text produced is not checked further.
                List<string> decimalFields = new List<string>();

                // Each column is added only when the decimal rule is on and the column exists, so
                // with the rule off this list stays empty and the read-probe loop does nothing.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckingValidDecimalValues) && wp32py_Fields.Contains("id")) decimalFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckingValidDecimalValues) && wp32py_Fields.Contains("wpy_week")) decimalFields.Add("wpy_week");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckingValidDecimalValues) && wp32py_Fields.Contains("wpy_frmonth")) decimalFields.Add("wpy_frmonth");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckingValidDecimalValues) && wp32py_Fields.Contains("wpy_amntpd")) decimalFields.Add("wpy_amntpd");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckingValidDecimalValues) && wp32py_Fields.Contains("wpy_nettax")) decimalFields.Add("wpy_nettax");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckingValidDecimalValues) && wp32py_Fields.Contains("wpy_netnic")) decimalFields.Add("wpy_netnic");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckingValidDecimalValues) && wp32py_Fields.Contains("wpy_tomonth")) decimalFields.Add("wpy_tomonth");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckingValidDecimalValues) && wp32py_Fields.Contains("wpy_eaamnt")) decimalFields.Add("wpy_eaamnt");
                if (DoCheckRule(HealthCheckerRuleTypes.CheckingValidDecimalValues) && wp32py_Fields.Contains("wpy_lvdue")) decimalFields.Add("wpy_lvdue");

                // Build dates field array
                List<KeyValuePair<int, string>> datesFields = new List<KeyValuePair<int, string>>();

                // Each entry pairs the column's position in the field array with its name, because
                // the date checks read by ordinal with IsDBNull and GetDateTime rather than by
                // name.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckingValidDateValues) && wp32py_Fields.Contains("datecreated")) datesFields.Add(new KeyValuePair<int, string>(wp32py_Fields.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckingValidDateValues) && wp32py_Fields.Contains("datemodified")) datesFields.Add(new KeyValuePair<int, string>(wp32py_Fields.GetArrayIndex("datemodified"), "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckingValidDateValues) && wp32py_Fields.Contains("wpy_dtepd")) datesFields.Add(new KeyValuePair<int, string>(wp32py_Fields.GetArrayIndex("wpy_dtepd"), "wpy_dtepd"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckingValidDateValues) && wp32py_Fields.Contains("sq_crdate")) datesFields.Add(new KeyValuePair<int, string>(wp32py_Fields.GetArrayIndex("sq_crdate"), "sq_crdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.CheckingValidDateValues) && wp32py_Fields.Contains("sq_amdate")) datesFields.Add(new KeyValuePair<int, string>(wp32py_Fields.GetArrayIndex("sq_amdate"), "sq_amdate"));
                
                // Create a converted new structure to handle everything in a loop to read the data
                List<KeyValuePair<int, string>> indexFromFields = new List<KeyValuePair<int, string>>();

                // This list is not gated by any rule, because each case in the switch below checks
                // its own rule. The entries are added in this fixed order, so the per-row checks
                // run in this order and the log lines appear in it too.
                if (wp32py_Fields.Contains("id")) indexFromFields.Add(new KeyValuePair<int, string>(wp32py_Fields.GetArrayIndex("id"), "id"));
                if (wp32py_Fields.Contains("datecreated")) indexFromFields.Add(new KeyValuePair<int, string>(wp32py_Fields.GetArrayIndex("datecreated"), "datecreated"));
                if (wp32py_Fields.Contains("datemodified")) indexFromFields.Add(new KeyValuePair<int, string>(wp32py_Fields.GetArrayIndex("datemodified"), "datemodified"));
                if (wp32py_Fields.Contains("state")) indexFromFields.Add(new KeyValuePair<int, string>(wp32py_Fields.GetArrayIndex("state"), "state"));
                if (wp32py_Fields.Contains("wpy_week")) indexFromFields.Add(new KeyValuePair<int, string>(wp32py_Fields.GetArrayIndex("wpy_week"), "wpy_week"));
                if (wp32py_Fields.Contains("wpy_frmonth")) indexFromFields.Add(new KeyValuePair<int, string>(wp32py_Fields.GetArrayIndex("wpy_frmonth"), "wpy_frmonth"));
                if (wp32py_Fields.Contains("wpy_amntpd")) indexFromFields.Add(new KeyValuePair<int, string>(wp32py_Fields.GetArrayIndex("wpy_amntpd"), "wpy_amntpd"));
                if (wp32py_Fields.Contains("wpy_nettax")) indexFromFields.Add(new KeyValuePair<int, string>(wp32py_Fields.GetArrayIndex("wpy_nettax"), "wpy_nettax"));
                if (wp32py_Fields.Contains("wpy_netnic")) indexFromFields.Add(new KeyValuePair<int, string>(wp32py_Fields.GetArrayIndex("wpy_netnic"), "wpy_netnic"));
                if (wp32py_Fields.Contains("wpy_tomonth")) indexFromFields.Add(new KeyValuePair<int, string>(wp32py_Fields.GetArrayIndex("wpy_tomonth"), "wpy_tomonth"));
                if (wp32py_Fields.Contains("wpy_eaamnt")) indexFromFields.Add(new KeyValuePair<int, string>(wp32py_Fields.GetArrayIndex("wpy_eaamnt"), "wpy_eaamnt"));
                if (wp32py_Fields.Contains("wpy_lvdue")) indexFromFields.Add(new KeyValuePair<int, string>(wp32py_Fields.GetArrayIndex("wpy_lvdue"), "wpy_lvdue"));

                // Because the last list fills whenever any of its columns exists, the scan runs in
                // practice whenever the table has any of these columns, even if all rules are off
                // and each row then produces no output.
                if (decimalFields.Count > 0 || datesFields.Count > 0 || indexFromFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // This key is paired with the LogEndTime call after the scan, which runs even
                    // when the reader could not be opened.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wp32py,Summary,Invalid values");

                    // Reads the whole table in one pass; rows are visited only once, so every
                    // check for a row has to happen inside the loop below.
                    SqlDataReader wp32pyReader = Database.GetDataReader("SELECT * FROM [wp32py]", "wp32py", "");
                    // A null reader skips the scan silently; only the timing entries for this
                    // stage are still written.
                    if (wp32pyReader != null)
                    {
                        // set the progress counter
                        int index = 0;
                        // Shared across every row and every check: it starts true and becomes
                        // false after the first problem is logged, so only that first message is
                        // sent with the new-line flag. The date checks pass true directly instead
                        // of using it.
                        bool addNewLine = true;
                        // Number of 100000-read blocks completed so far, used only in the progress
                        // message.
                        int batch = 0;
                        string fieldValue = String.Empty;

                        // Cancellation is tested before each Read, so a cancel request takes
                        // effect between rows and the reader is still closed after the loop.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && wp32pyReader.Read())
                        {
                          // Rebuilt for every row, so a decimal read failure only excludes that
                          // column from the empty and range checks on the same row.
                          List<string> failedFields = new List<string>();
                          foreach (string field in decimalFields)
                          {
                              try
                              {
                                  // The value is turned into text only to force the provider to
                                  // convert it; an out-of-range stored decimal makes this throw
                                  // instead of returning.
                                  fieldValue = wp32pyReader[field].ToString();   
                              }
                              catch (System.InvalidOperationException ex)
                              {
                                  // The message text is matched to pick the wording: a provider
                                  // decimal conversion failure is reported as a value too large
                                  // for the field, while other invalid-operation errors report the
                                  // exception text.
                                  if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                      HealthCheckerFeedback.LogTableError("wp32py", wp32pyReader, "Cannot read value from 'wp32py." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", addNewLine);
                                  else
                                      HealthCheckerFeedback.LogTableError("wp32py", wp32pyReader, "Cannot read value from 'wp32py." + field + "'. Reason: " + ex.Message + ".", "id", "Unique ID", addNewLine);

                                  // Only this branch marks the column as failed; the general catch
                                  // below logs the error but leaves the column in place for the
                                  // later checks on this row.
                                  failedFields.Add(field);
                                  addNewLine = false;
                              }
                              catch (Exception ex)
                              {
                                  // Any other exception is reported with its message, and the scan
                                  // carries on with the next column.
                                  HealthCheckerFeedback.LogTableError("wp32py", wp32pyReader, "Cannot read value from 'wp32py." + field + "'. Reason: " + ex.Message + ".", "id", "Unique ID", addNewLine);
                                  addNewLine = false;
                              }
                              // Counts column reads, not rows. With all nine decimal columns
                              // present, the 100000th read happens on row 11112, since 100000 / 9
                              // is about 11111.1.
                              index++;

                              // Each time 100000 reads have been made, a numbered progress message
                              // is logged and the counter restarts, so long scans show steady
                              // progress.
                              if (index == 100000)
                              {
                                  batch++;
                                  HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", batch));
                                  index = 0;
                              }
                          }
                          
                           // Date checks only look for very old values; null dates pass here and
                           // are handled, where relevant, by the empty-value checks below.
                           foreach (var datesField in datesFields)
                           {
                           
                              // Null is tested first, so GetDateTime is never called on a null
                              // column. Only years before 1899 go further: 1850 gives a warning,
                              // 1700 an error, and 1900 is not reported.
                              if (wp32pyReader.IsDBNull(datesField.Key) == false && wp32pyReader.GetDateTime(datesField.Key).Year < 1899)
                              {
                                  DateTime fieldDateValue = wp32pyReader.GetDateTime(datesField.Key);
                                  // The split at 1753 matches the lowest year a SQL Server
                                  // datetime column accepts, so anything earlier is an error and
                                  // the rest of the old range is only suspect.
                                  if (fieldDateValue.Year < 1753)
                                      HealthCheckerFeedback.LogTableError("wp32py", wp32pyReader, "Invalid date '" + fieldDateValue.ToString("dd/MM/yyyy") + "' in field '" + datesField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                  else
                                      HealthCheckerFeedback.LogTableWarning("wp32py", wp32pyReader, "Suspect date '" + fieldDateValue.ToString("dd/MM/yyyy") + "' in field '" + datesField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                              }
                           }

                           // The severity for the empty-value checks on this row: a state of "2"
                           // lowers them to warnings, and any other state, or a table without a
                           // state column, keeps them as errors. The Contains test comes first, so
                           // the reader is never asked for a state column that does not exist.
                           string locked = (wp32py_Fields.Contains("state") && wp32pyReader["state"].ToString() == "2") ? "Warning" : "Error"; 
                           
                           // One pass over the present columns in the fixed order above, with each
                           // case running its own rule test.
                           foreach (var indexFromField in indexFromFields)
                            {
                                // Skips a column whose decimal read already failed on this row,
                                // because the typed reads below would throw on the same value.
                                if (!failedFields.Contains(indexFromField.Value))
                                {
                                    switch (indexFromField.Value)
                                    {
                                        case "id":
                                            // An id counts as empty when it is null, or when it is
                                            // zero and this is not a pre-migration check. In a
                                            // pre-migration check a zero id is accepted, but a
                                            // null id is still reported.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckingEmptyValues) && (wp32pyReader.IsDBNull(indexFromField.Key) == true || (wp32pyReader.GetInt32Safe(indexFromField.Key) == 0 && IsPreMigrationHealthCheck == false)))
                                            {
                                                // The severity comes from the state computed for
                                                // this row: a warning if the state is "2", otherwise
                                                // an error.
                                                if (locked == "Warning")
                                                    HealthCheckerFeedback.LogTableWarning("wp32py", wp32pyReader, "Field 'wp32py.id' value is empty but should have a value", "id", "Unique ID", addNewLine);
                                                else
                                                    HealthCheckerFeedback.LogTableError("wp32py", wp32pyReader, "Field 'wp32py.id' value is empty but should have a value", "id", "Unique ID", addNewLine);
                                                // After the first problem anywhere in the scan,
                                                // later messages are sent without the new-line flag.
                                                addNewLine = false;
                                            }
                                            break;
                                        case "datecreated":
                                            // A date is empty when it is null or equals
                                            // VariantBlankDate, the value this class treats as a
                                            // blank date.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckingEmptyValues) && (wp32pyReader.IsDBNull(indexFromField.Key) == true || wp32pyReader.GetDateTime(indexFromField.Key) == VariantBlankDate))
                                            {
                                                if (locked == "Warning")
                                                    HealthCheckerFeedback.LogTableWarning("wp32py", wp32pyReader, "Field 'wp32py.datecreated' value is empty but should have a value", "id", "Unique ID", addNewLine);
                                                else
                                                    HealthCheckerFeedback.LogTableError("wp32py", wp32pyReader, "Field 'wp32py.datecreated' value is empty but should have a value", "id", "Unique ID", addNewLine);
                                                addNewLine = false;
                                            }
                                            break;
                                        case "datemodified":
                                            // Same empty-date test as datecreated, using the same
                                            // severity taken from state.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckingEmptyValues) && (wp32pyReader.IsDBNull(indexFromField.Key) == true || wp32pyReader.GetDateTime(indexFromField.Key) == VariantBlankDate))
                                            {
                                                if (locked == "Warning")
                                                    HealthCheckerFeedback.LogTableWarning("wp32py", wp32pyReader, "Field 'wp32py.datemodified' value is empty but should have a value", "id", "Unique ID", addNewLine);
                                                else
                                                    HealthCheckerFeedback.LogTableError("wp32py", wp32pyReader, "Field 'wp32py.datemodified' value is empty but should have a value", "id", "Unique ID", addNewLine);
                                                addNewLine = false;
                                            }
                                            break;
                                        case "state":
                                            // A state of zero is treated as empty, like null, so a
                                            // row with state 0 is reported here using the Error
                                            // severity, because only "2" gives a warning.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckingEmptyValues) && (wp32pyReader.IsDBNull(indexFromField.Key) == true || wp32pyReader.GetInt16Safe(indexFromField.Key) == 0))
                                            {
                                                if (locked == "Warning")
                                                    HealthCheckerFeedback.LogTableWarning("wp32py", wp32pyReader, "Field 'wp32py.state' value is empty but should have a value", "id", "Unique ID", addNewLine);
                                                else
                                                    HealthCheckerFeedback.LogTableError("wp32py", wp32pyReader, "Field 'wp32py.state' value is empty but should have a value", "id", "Unique ID", addNewLine);
                                                addNewLine = false;
                                            }
                                            break;
                                        case "wpy_week":
                                            // Both range checks below run only for non-null
                                            // values, so a null week is never range-checked. This
                                            // and the other month and week columns report breaches
                                            // as errors.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckingMinimumValues) && wp32pyReader.IsDBNull(indexFromField.Key) == false)
                                            {
                                                // The decimal is read only for the zero test and the
                                                // message text; the comparison itself is done by
                                                // FieldValueIsLess on the column.
                                                decimal fieldValue1 = wp32pyReader.GetDecimalSafe(indexFromField.Key);

                                                // Lower limit of the allowed range -9 to 99 for this
                                                // column.
                                                decimal minValue = -9;

                                                // A zero value is never range-checked. For example,
                                                // -10 is logged as below the minimum and -9 passes.
                                                if (fieldValue1 != 0 && wp32pyReader.FieldValueIsLess(indexFromField.Key, minValue))
                                                {
                                                  HealthCheckerFeedback.LogTableError("wp32py", wp32pyReader, String.Format("Field 'wp32py.wpy_week' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValue1), "id", "Unique ID", addNewLine);
                                                  addNewLine = false;
                                                }
                                            }
                                            // Repeats the null test and the read so the maximum
                                            // check works whether or not the minimum rule is on.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckingMaximumValues) && wp32pyReader.IsDBNull(indexFromField.Key) == false)
                                            {
                                                decimal fieldValue1 = wp32pyReader.GetDecimalSafe(indexFromField.Key);

                                                // Upper limit of the allowed range -9 to 99; for
                                                // example, 120 is logged as above the maximum and 99
                                                // passes.
                                                decimal maxValue = 99;

                                                if (fieldValue1 != 0 && wp32pyReader.FieldValueIsGreater(indexFromField.Key, maxValue))
                                                {
                                                  HealthCheckerFeedback.LogTableError("wp32py", wp32pyReader, String.Format("Field 'wp32py.wpy_week' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValue1), "id", "Unique ID", addNewLine);
                                                  addNewLine = false;
                                                }
                                            }
                                            break;
                                        case "wpy_frmonth":
                                            // Same -9 to 99 range and same error severity as
                                            // wpy_week.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckingMinimumValues) && wp32pyReader.IsDBNull(indexFromField.Key) == false)
                                            {
                                                decimal fieldValue1 = wp32pyReader.GetDecimalSafe(indexFromField.Key);

                                                decimal minValue = -9;

                                                if (fieldValue1 != 0 && wp32pyReader.FieldValueIsLess(indexFromField.Key, minValue))
                                                {
                                                  HealthCheckerFeedback.LogTableError("wp32py", wp32pyReader, String.Format("Field 'wp32py.wpy_frmonth' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValue1), "id", "Unique ID", addNewLine);
                                                  addNewLine = false;
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckingMaximumValues) && wp32pyReader.IsDBNull(indexFromField.Key) == false)
                                            {
                                                decimal fieldValue1 = wp32pyReader.GetDecimalSafe(indexFromField.Key);

                                                decimal maxValue = 99;

                                                if (fieldValue1 != 0 && wp32pyReader.FieldValueIsGreater(indexFromField.Key, maxValue))
                                                {
                                                  HealthCheckerFeedback.LogTableError("wp32py", wp32pyReader, String.Format("Field 'wp32py.wpy_frmonth' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValue1), "id", "Unique ID", addNewLine);
                                                  addNewLine = false;
                                                }
                                            }
                                            break;
                                        case "wpy_amntpd":
                                            // Money columns use a wide range and only log
                                            // warnings, not errors, because the limits are
                                            // described as expected rather than allowed.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckingMinimumValues) && wp32pyReader.IsDBNull(indexFromField.Key) == false)
                                            {
                                                decimal fieldValue1 = wp32pyReader.GetDecimalSafe(indexFromField.Key);

                                                // The minimum has eleven nines and the maximum has
                                                // twelve, so the range for this column and the other
                                                // money columns is -99999999999 to 999999999999.
                                                decimal minValue = -99999999999;

                                                if (fieldValue1 != 0 && wp32pyReader.FieldValueIsLess(indexFromField.Key, minValue))
                                                {
                                                  HealthCheckerFeedback.LogTableWarning("wp32py", wp32pyReader, String.Format("Field 'wp32py.wpy_amntpd' value '{0}' is less than the expected minimum value '-99999999999' for this field", fieldValue1), "id", "Unique ID", addNewLine);
                                                  addNewLine = false;
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckingMaximumValues) && wp32pyReader.IsDBNull(indexFromField.Key) == false)
                                            {
                                                decimal fieldValue1 = wp32pyReader.GetDecimalSafe(indexFromField.Key);

                                                decimal maxValue = 999999999999;

                                                // For example, 1000000000000 gives a warning and
                                                // 999999999999 passes; zero is never tested.
                                                if (fieldValue1 != 0 && wp32pyReader.FieldValueIsGreater(indexFromField.Key, maxValue))
                                                {
                                                  HealthCheckerFeedback.LogTableWarning("wp32py", wp32pyReader, String.Format("Field 'wp32py.wpy_amntpd' value '{0}' is greater than the expected maximum value '999999999999' for this field", fieldValue1), "id", "Unique ID", addNewLine);
                                                  addNewLine = false;
                                                }
                                            }
                                            break;
                                        case "wpy_nettax":
                                            // Same money range and warning severity as wpy_amntpd.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckingMinimumValues) && wp32pyReader.IsDBNull(indexFromField.Key) == false)
                                            {
                                                decimal fieldValue1 = wp32pyReader.GetDecimalSafe(indexFromField.Key);

                                                decimal minValue = -99999999999;

                                                if (fieldValue1 != 0 && wp32pyReader.FieldValueIsLess(indexFromField.Key, minValue))
                                                {
                                                  HealthCheckerFeedback.LogTableWarning("wp32py", wp32pyReader, String.Format("Field 'wp32py.wpy_nettax' value '{0}' is less than the expected minimum value '-99999999999' for this field", fieldValue1), "id", "Unique ID", addNewLine);
                                                  addNewLine = false;
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckingMaximumValues) && wp32pyReader.IsDBNull(indexFromField.Key) == false)
                                            {
                                                decimal fieldValue1 = wp32pyReader.GetDecimalSafe(indexFromField.Key);

                                                decimal maxValue = 999999999999;

                                                if (fieldValue1 != 0 && wp32pyReader.FieldValueIsGreater(indexFromField.Key, maxValue))
                                                {
                                                  HealthCheckerFeedback.LogTableWarning("wp32py", wp32pyReader, String.Format("Field 'wp32py.wpy_nettax' value '{0}' is greater than the expected maximum value '999999999999' for this field", fieldValue1), "id", "Unique ID", addNewLine);
                                                  addNewLine = false;
                                                }
                                            }
                                            break;
                                        case "wpy_netnic":
                                            // Same money range and warning severity as wpy_amntpd.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckingMinimumValues) && wp32pyReader.IsDBNull(indexFromField.Key) == false)
                                            {
                                                decimal fieldValue1 = wp32pyReader.GetDecimalSafe(indexFromField.Key);

                                                decimal minValue = -99999999999;

                                                if (fieldValue1 != 0 && wp32pyReader.FieldValueIsLess(indexFromField.Key, minValue))
                                                {
                                                  HealthCheckerFeedback.LogTableWarning("wp32py", wp32pyReader, String.Format("Field 'wp32py.wpy_netnic' value '{0}' is less than the expected minimum value '-99999999999' for this field", fieldValue1), "id", "Unique ID", addNewLine);
                                                  addNewLine = false;
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckingMaximumValues) && wp32pyReader.IsDBNull(indexFromField.Key) == false)
                                            {
                                                decimal fieldValue1 = wp32pyReader.GetDecimalSafe(indexFromField.Key);

                                                decimal maxValue = 999999999999;

                                                if (fieldValue1 != 0 && wp32pyReader.FieldValueIsGreater(indexFromField.Key, maxValue))
                                                {
                                                  HealthCheckerFeedback.LogTableWarning("wp32py", wp32pyReader, String.Format("Field 'wp32py.wpy_netnic' value '{0}' is greater than the expected maximum value '999999999999' for this field", fieldValue1), "id", "Unique ID", addNewLine);
                                                  addNewLine = false;
                                                }
                                            }
                                            break;
                                        case "wpy_tomonth":
                                            // Same -9 to 99 range and error severity as wpy_week
                                            // and wpy_frmonth.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckingMinimumValues) && wp32pyReader.IsDBNull(indexFromField.Key) == false)
                                            {
                                                decimal fieldValue1 = wp32pyReader.GetDecimalSafe(indexFromField.Key);

                                                decimal minValue = -9;

                                                if (fieldValue1 != 0 && wp32pyReader.FieldValueIsLess(indexFromField.Key, minValue))
                                                {
                                                  HealthCheckerFeedback.LogTableError("wp32py", wp32pyReader, String.Format("Field 'wp32py.wpy_tomonth' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", fieldValue1), "id", "Unique ID", addNewLine);
                                                  addNewLine = false;
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckingMaximumValues) && wp32pyReader.IsDBNull(indexFromField.Key) == false)
                                            {
                                                decimal fieldValue1 = wp32pyReader.GetDecimalSafe(indexFromField.Key);

                                                decimal maxValue = 99;

                                                if (fieldValue1 != 0 && wp32pyReader.FieldValueIsGreater(indexFromField.Key, maxValue))
                                                {
                                                  HealthCheckerFeedback.LogTableError("wp32py", wp32pyReader, String.Format("Field 'wp32py.wpy_tomonth' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", fieldValue1), "id", "Unique ID", addNewLine);
                                                  addNewLine = false;
                                                }
                                            }
                                            break;
                                        case "wpy_eaamnt":
                                            // Same money range and warning severity as wpy_amntpd.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckingMinimumValues) && wp32pyReader.IsDBNull(indexFromField.Key) == false)
                                            {
                                                decimal fieldValue1 = wp32pyReader.GetDecimalSafe(indexFromField.Key);

                                                decimal minValue = -99999999999;

                                                if (fieldValue1 != 0 && wp32pyReader.FieldValueIsLess(indexFromField.Key, minValue))
                                                {
                                                  HealthCheckerFeedback.LogTableWarning("wp32py", wp32pyReader, String.Format("Field 'wp32py.wpy_eaamnt' value '{0}' is less than the expected minimum value '-99999999999' for this field", fieldValue1), "id", "Unique ID", addNewLine);
                                                  addNewLine = false;
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckingMaximumValues) && wp32pyReader.IsDBNull(indexFromField.Key) == false)
                                            {
                                                decimal fieldValue1 = wp32pyReader.GetDecimalSafe(indexFromField.Key);

                                                decimal maxValue = 999999999999;

                                                if (fieldValue1 != 0 && wp32pyReader.FieldValueIsGreater(indexFromField.Key, maxValue))
                                                {
                                                  HealthCheckerFeedback.LogTableWarning("wp32py", wp32pyReader, String.Format("Field 'wp32py.wpy_eaamnt' value '{0}' is greater than the expected maximum value '999999999999' for this field", fieldValue1), "id", "Unique ID", addNewLine);
                                                  addNewLine = false;
                                                }
                                            }
                                            break;
                                        case "wpy_lvdue":
                                            // Same money range and warning severity as wpy_amntpd;
                                            // this is the last column in the fixed order.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckingMinimumValues) && wp32pyReader.IsDBNull(indexFromField.Key) == false)
                                            {
                                                decimal fieldValue1 = wp32pyReader.GetDecimalSafe(indexFromField.Key);

                                                decimal minValue = -99999999999;

                                                if (fieldValue1 != 0 && wp32pyReader.FieldValueIsLess(indexFromField.Key, minValue))
                                                {
                                                  HealthCheckerFeedback.LogTableWarning("wp32py", wp32pyReader, String.Format("Field 'wp32py.wpy_lvdue' value '{0}' is less than the expected minimum value '-99999999999' for this field", fieldValue1), "id", "Unique ID", addNewLine);
                                                  addNewLine = false;
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckingMaximumValues) && wp32pyReader.IsDBNull(indexFromField.Key) == false)
                                            {
                                                decimal fieldValue1 = wp32pyReader.GetDecimalSafe(indexFromField.Key);

                                                decimal maxValue = 999999999999;

                                                if (fieldValue1 != 0 && wp32pyReader.FieldValueIsGreater(indexFromField.Key, maxValue))
                                                {
                                                  HealthCheckerFeedback.LogTableWarning("wp32py", wp32pyReader, String.Format("Field 'wp32py.wpy_lvdue' value '{0}' is greater than the expected maximum value '999999999999' for this field", fieldValue1), "id", "Unique ID", addNewLine);
                                                  addNewLine = false;
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // Closes the reader whether the loop ended at the last row or because of
                        // cancellation, freeing the connection for the duplicate query that
                        // follows.
                        wp32pyReader.Close();
                        wp32pyReader = null;
                    }
                    // Closes the timing entry opened before the scan, even if no reader was
                    // returned.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wp32py,Summary,Invalid values");
                }

                // Check for Duplicates in id
                if (DoCheckRule(HealthCheckerRuleTypes.CheckingForDuplicateValues))
                {
                    // The timing entries are written whenever the duplicate rule is on, even if
                    // the query itself is skipped below.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wp32py,Summary,Duplicates");
                    // The query is skipped after a cancellation, in a pre-migration check, or when
                    // the table has no id column.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && IsPreMigrationHealthCheck == false && wp32py_Fields.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        
                        // Grouping by id with a count above one returns one row per repeated id
                        // value, not one per duplicate record. For example, an id stored three
                        // times gives one row with a count of 3.
                        SqlDataReader wp32py_idDup = Database.GetDataReader(
                            "SELECT [id], count(*) FROM [wp32py] GROUP BY [id] HAVING count(*) > 1", "wp32py",  "");
                        if (wp32py_idDup != null)
                        {
                            // Controls the new-line flag: it is true only when this counter is
                            // zero.
                            int duplicateRow = 0; 
                            
                            while (wp32py_idDup.Read())
                            {
                                // The first duplicate row is sent with the new-line flag, and
                                // later rows are not, apart from the restart below.
                                HealthCheckerFeedback.LogTableError("wp32py", wp32py_idDup, 
                                    "Duplicate values '" + wp32py_idDup.GetExpression("id") + 
                                    "' found in 'id'. This should be unique.", 
                                    "id", "Unique ID", duplicateRow == 0);
                                    
                                duplicateRow++;
                                // Restarting at 100000 makes rows 0, 100000, 200000 and so on each
                                // start a new line in the output.
                                if (duplicateRow == 100000) duplicateRow = 0;
                            }

                            // Closes the duplicate reader once every grouped row has been
                            // reported; this loop does not check for cancellation.
                            wp32py_idDup.Close();
                            wp32py_idDup = null;
                        }
                    }
                    // Ends the duplicate timing entry opened above.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wp32py,Summary,Duplicates");
                }
            }
            // Reached whether or not the table exists, so each LogPhaseStart for this table is
            // matched by one phase end.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
