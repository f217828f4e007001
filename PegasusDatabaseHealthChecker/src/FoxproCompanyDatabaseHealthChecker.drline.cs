/*
 * Scans the drline table of a FoxPro company database and reports data problems through
 * HealthCheckerFeedback. After confirming the table exists, it reads the column list once and
 * builds three lists of columns to check: decimal readability, date age, and empty or out-of-range
 * values. Which columns go in the lists depends on the enabled check rules. It then walks every
 * row in a single reader pass. Separate queries then find duplicate id values and rows whose
 * dl_account or dl_cnref has no parent in pname or cname. Each section is bracketed by matching
 * LogStartTime/LogEndTime keys, the whole run by LogPhaseStart/LogPhaseEnd, and the cancellation
 * flag is tested between sections and before each row of the main scan.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Validate Table Functions

        /// <summary>
        /// Runs the drline checks in a fixed order: row-level value scan, then duplicates, then
        /// orphans. It returns nothing; every finding goes to HealthCheckerFeedback. When the table
        /// is absent, only the phase start and end entries are logged.
        /// </summary>
        private void ValidateTable_drline()
        {
            // Opened before the existence test so that LogPhaseEnd at the bottom always has a
            // matching start, whether or not the table exists.
            HealthCheckerFeedback.LogPhaseStart("Table drline", "drline", "Requisition Lines");

            // All later work depends on the table; when it is missing nothing is read and the
            // method falls straight through to LogPhaseEnd.
            if (Database.DoesTableExist("drline"))
            {
                // Read once and reused for every Contains test and ordinal lookup below. Columns
                // this particular database lacks are left out of each check, so the queries never
                // name a column that does not exist.
                string[] allFields = Database.GetAllFieldNames("drline");

                // Enumerate fields to check
                List<string> decimalFields = new List<string>();
                // Decimal columns are read only to prove the provider can convert them, and they
                // are kept as plain names because the scan reads them by name. The rule is
                // re-tested for each column, so turning off DecimalChecksEnabled leaves this list
                // empty.
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalChecksEnabled) && allFields.Contains("id")) decimalFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalChecksEnabled) && allFields.Contains("dl_lineno")) decimalFields.Add("dl_lineno");
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalChecksEnabled) && allFields.Contains("dl_onorder")) decimalFields.Add("dl_onorder");
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalChecksEnabled) && allFields.Contains("dl_reqqty")) decimalFields.Add("dl_reqqty");
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalChecksEnabled) && allFields.Contains("dl_price")) decimalFields.Add("dl_price");
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalChecksEnabled) && allFields.Contains("dl_value")) decimalFields.Add("dl_value");
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalChecksEnabled) && allFields.Contains("dl_discp")) decimalFields.Add("dl_discp");
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalChecksEnabled) && allFields.Contains("dl_discv")) decimalFields.Add("dl_discv");
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalChecksEnabled) && allFields.Contains("dl_minqty")) decimalFields.Add("dl_minqty");
                
                // Date columns are stored as (reader ordinal, name) pairs. The ordinal is the
                // array index plus one because the scan query puts the computed recno column
                // first: a column at index 3 in allFields is reader column 4.
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.DateChecksEnabled) && allFields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateChecksEnabled) && allFields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateChecksEnabled) && allFields.Contains("dl_reqdate")) dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("dl_reqdate") + 1, "dl_reqdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateChecksEnabled) && allFields.Contains("dl_quodate")) dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("dl_quodate") + 1, "dl_quodate"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateChecksEnabled) && allFields.Contains("sq_crdate")) dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateChecksEnabled) && allFields.Contains("sq_amdate")) dateFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));

                // Unlike the two lists above, this list is filled without testing any rule. Each
                // switch case below tests its own rule per row, so a column can be listed yet
                // never checked when its rule is off. The same +1 ordinal offset applies here.
                List<KeyValuePair<int, string>> emptyValueFields = new List<KeyValuePair<int, string>>();
                if (allFields.Contains("id")) emptyValueFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("id") + 1, "id"));
				if (allFields.Contains("datecreated")) emptyValueFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datecreated") + 1, "datecreated"));
				if (allFields.Contains("datemodified")) emptyValueFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("datemodified") + 1, "datemodified"));
				if (allFields.Contains("state")) emptyValueFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("state") + 1, "state"));
				if (allFields.Contains("dl_lineno")) emptyValueFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("dl_lineno") + 1, "dl_lineno"));
				if (allFields.Contains("dl_onorder")) emptyValueFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("dl_onorder") + 1, "dl_onorder"));
				if (allFields.Contains("dl_reqqty")) emptyValueFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("dl_reqqty") + 1, "dl_reqqty"));
				if (allFields.Contains("dl_price")) emptyValueFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("dl_price") + 1, "dl_price"));
				if (allFields.Contains("dl_value")) emptyValueFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("dl_value") + 1, "dl_value"));
				if (allFields.Contains("dl_discp")) emptyValueFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("dl_discp") + 1, "dl_discp"));
				if (allFields.Contains("dl_discv")) emptyValueFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("dl_discv") + 1, "dl_discv"));
				if (allFields.Contains("dl_minqty")) emptyValueFields.Add(new KeyValuePair<int, string>(allFields.GetArrayIndex("dl_minqty") + 1, "dl_minqty"));
				
				// Validate data

                if (decimalFields.Count > 0 || dateFields.Count > 0 || emptyValueFields.Count > 0)
                {
                    // The scan runs whenever any list has a column. Because the empty-value list
                    // ignores rules, in practice it runs whenever the table has any of those
                    // columns.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The start and end calls share the same key string, which pairs them. The
                    // LogEndTime at the end of this block runs even if the reader could not be
                    // opened.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.drline,Summary,Invalid values");

                    // RecNo() adds the FoxPro record number as the first result column, which
                    // shifts every table column one ordinal to the right; this is the reason for
                    // the +1 offsets above.
                    OleDbDataReader objReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM drline", "drline");

                    // A null reader means the query gave nothing back; the whole row scan is then
                    // skipped without any message, and only the end time is logged.
                    if (objReader != null)
                    {
                        // intRecCount and batchCounter drive the progress message. intRecCount
                        // rises once per decimal-column read, not once per row; at 100000 it wraps
                        // to zero and batchCounter advances.
                        int intRecCount = 0;
                        // Passed as the last argument to most log calls in the scan: true for the
                        // first problem logged, false for every later one. The date checks pass
                        // true on every call instead of using it.
                        bool intFirstError = true;
                        int batchCounter = 0;
                        string objValue = string.Empty;

                        // Cancel the process when the Cancellation Pending property is true
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && objReader.Read())
                        {
                            // Recreated for each row. It records this row's decimal columns that
                            // threw InvalidOperationException, so the empty-value switch skips
                            // them rather than reading them again and reporting the same value
                            // twice.
                            List<string> hasInvalidDecimalValues = new List<string>();

                            foreach (var field in decimalFields)
                            {
                                try
                                {
                                    // Reading by name forces the provider to convert the stored
                                    // value, so a value it cannot convert throws here, inside the
                                    // try, instead of later in the unguarded range checks.
                                    objValue = objReader[field].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // The provider's wording for an unconvertible decimal is
                                    // matched by prefix to give a plainer explanation; any other
                                    // InvalidOperationException gets its own message text appended
                                    // instead.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("drline", objReader, "Cannot read value from 'drline." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", intFirstError);
                                    else
                                        HealthCheckerFeedback.LogTableError("drline", objReader, "Cannot read value from 'drline." + field + "'. Reason: " + ex.Message + ".", "id", "Id", intFirstError);

                                    // Only this catch marks the column as unreadable. Exceptions
                                    // of other types are logged below, but that column is still
                                    // visited by the empty-value switch for the same row.
                                    hasInvalidDecimalValues.Add(field);
                                    intFirstError = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("drline", objReader, "Cannot read value from 'drline." + field + "'. Reason: " + ex.Message + ".", "id", "Id", intFirstError);
                                    intFirstError = false;
                                }

                                // Example: with all nine decimal columns present, 100000 reads are
                                // reached after 11112 rows (100000 / 9 rounded up), so a batch
                                // message appears roughly every 11112 rows rather than every
                                // 100000.
                                intRecCount++;
                                if (intRecCount == 100000)
                                {
                                    batchCounter++;
                                    // Progress message only; it reports no problem and does not
                                    // change intFirstError.
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCounter));
                                    intRecCount = 0;
                                }
                            }

                            foreach (var field in dateFields)
                            {
                                // The null test short-circuits, so GetDateTime is never called on
                                // a null. Only years before 1899 go further. Examples: 1700 is
                                // below 1753 and is logged as an error, 1850 falls between 1753
                                // and 1898 and is logged as a warning, and 1950 is ignored.
                                if (!objReader.IsDBNull(field.Key) && objReader.GetDateTime(field.Key).Year < 1899)
                                {
                                    // Read a second time only to build the message, which shows
                                    // the date as day/month/year.
                                    DateTime dt = objReader.GetDateTime(field.Key);
                                    if (dt.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("drline", objReader, "Invalid date '" + dt.ToString("dd/MM/yyyy") +"' in field '" + field.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("drline", objReader, "Suspect date '" + dt.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // Looked up by name and compared as text. A state of 2 turns the four
                            // empty-key problems below into warnings instead of errors. When the
                            // table has no state column, the flag stays false and those problems
                            // are errors.
                            bool isOrder = allFields.Contains("state") && objReader["state"].ToString() == "2";
													  
                            foreach (var field in emptyValueFields)
                            {
                                // Skips a column that already failed to convert in this row, since
                                // its message has been logged and reading it again would fail the
                                // same way.
                                if (hasInvalidDecimalValues.Contains(field.Value)) continue; // Already logged a message 

                                // Each case reads its value by ordinal through field.Key and tests
                                // its own rule, so switching one rule off affects only the cases
                                // that test it.
                                switch (field.Value)
                                {
                                    case "id":
                                        if (DoCheckRule(HealthCheckerRuleTypes.RecordKeyValueEmpty))
                                        {
                                            // By operator precedence this reads as null OR (zero
                                            // AND not pre-migration). A null id is reported in
                                            // every mode, while an id of 0 is reported only
                                            // outside a pre-migration check.
                                            if (objReader.IsDBNull(field.Key) || objReader.GetDecimalSafe(field.Key) == 0 && !IsPreMigrationHealthCheck)
                                            {
                                                // isOrder only changes the severity; the message
                                                // text is the same either way.
                                                if (isOrder)
                                                    HealthCheckerFeedback.LogTableWarning("drline", objReader, "Field 'drline.id' value is empty but should have a value", "id", "Id", intFirstError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("drline", objReader, "Field 'drline.id' value is empty but should have a value", "id", "Id", intFirstError);
                                                intFirstError = false;
                                            }
                                        }
                                        break;
				
                                    case "datecreated":
                                        if (DoCheckRule(HealthCheckerRuleTypes.RecordKeyValueEmpty))
                                        {
                                            // A date counts as empty when it is null or equals the
                                            // inherited VariantBlankDate value. Any other date
                                            // passes here, however old, and is left to the
                                            // date-age checks above.
                                            if (objReader.IsDBNull(field.Key) || objReader.GetDateTime(field.Key) == VariantBlankDate)
                                            {
                                                if (isOrder)
                                                    HealthCheckerFeedback.LogTableWarning("drline", objReader, "Field 'drline.datecreated' value is empty but should have a value", "id", "Id", intFirstError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("drline", objReader, "Field 'drline.datecreated' value is empty but should have a value", "id", "Id", intFirstError);
                                                intFirstError = false;
                                            }
                                        }
                                        break;
				
                                    case "datemodified":
                                        if (DoCheckRule(HealthCheckerRuleTypes.RecordKeyValueEmpty))
                                        {
                                            // Same emptiness test as datecreated, applied to the
                                            // modification date.
                                            if (objReader.IsDBNull(field.Key) || objReader.GetDateTime(field.Key) == VariantBlankDate)
                                            {
                                                if (isOrder)
                                                    HealthCheckerFeedback.LogTableWarning("drline", objReader, "Field 'drline.datemodified' value is empty but should have a value", "id", "Id", intFirstError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("drline", objReader, "Field 'drline.datemodified' value is empty but should have a value", "id", "Id", intFirstError);
                                                intFirstError = false;
                                            }
                                        }
                                        break;
				
                                    case "state":
                                        if (DoCheckRule(HealthCheckerRuleTypes.RecordKeyValueEmpty))
                                        {
                                            // Read as a 16-bit integer, and null or 0 counts as
                                            // empty. isOrder came from this same column, so a row
                                            // flagged here can never have state 2 and is always
                                            // logged as an error, never a warning.
                                            if (objReader.IsDBNull(field.Key) || objReader.GetInt16Safe(field.Key) == 0)
                                            {
                                                if (isOrder)
                                                    HealthCheckerFeedback.LogTableWarning("drline", objReader, "Field 'drline.state' value is empty but should have a value", "id", "Id", intFirstError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("drline", objReader, "Field 'drline.state' value is empty but should have a value", "id", "Id", intFirstError);
                                                intFirstError = false;
                                            }
                                        }
                                        break;
				
                                    // Every range check follows one pattern: skip nulls, skip a
                                    // value of exactly 0, then compare against the limit with
                                    // FieldValueIsLess or FieldValueIsGreater. For dl_lineno,
                                    // -1000000 is below -999999 and 10000000 is above 9999999;
                                    // each is logged as an error.
                                    case "dl_lineno":
                                        if (DoCheckRule(HealthCheckerRuleTypes.DecimalZeroCheck))
                                        {
                                            if (!objReader.IsDBNull(field.Key))
                                            {
                                                // val is used for the zero test and the message
                                                // text; the comparison itself goes through the
                                                // reader extension by ordinal.
                                                decimal val = objReader.GetDecimalSafe(field.Key);
                                                decimal minVal = new decimal(-999999);
                                                if (( val != 0 ) && objReader.FieldValueIsLess(field.Key, minVal))
                                                {
                                                    HealthCheckerFeedback.LogTableError("drline", objReader, string.Format("Field 'drline.dl_lineno' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", val, minVal), "id", "Id", intFirstError);
                                                    intFirstError = false;
                                                }
                                            }
                                        }
                                        // The overflow check is a separate rule from the minimum
                                        // check and reads the value again, so either rule can run
                                        // alone.
                                        if (DoCheckRule(HealthCheckerRuleTypes.DecimalOverflowCheck))
                                        {
                                            if (!objReader.IsDBNull(field.Key))
                                            {
                                                decimal val = objReader.GetDecimalSafe(field.Key);
                                                decimal maxVal = new decimal(9999999);
                                                if (( val != 0 ) && objReader.FieldValueIsGreater(field.Key, maxVal))
                                                {
													HealthCheckerFeedback.LogTableError("drline", objReader, string.Format("Field 'drline.dl_lineno' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", val, maxVal), "id", "Id", intFirstError);
													intFirstError = false;
                                                }
                                            }
                                        }
                                        break;
				
                                    case "dl_onorder":
                                        // Codes 1 to 4 are accepted. This check has no zero guard,
                                        // so a value of 0 is reported as an unrecognized code even
                                        // though the range checks below ignore 0. Example: 5 gives
                                        // only this warning, because it lies within 0..9; 12 gives
                                        // this warning and the greater-than-9 error.
                                        if (DoCheckRule(HealthCheckerRuleTypes.UnrecognizedCodeCheck))
                                        {
                                            if (!objReader.IsDBNull(field.Key))
                                            {
                                                decimal val = objReader.GetDecimalSafe(field.Key);
                                                if (val != 1 && val != 2 && val != 3 && val != 4)
                                                {
                                                    // ToKeyDisplayText formats the decimal for the
                                                    // message; the list of recognized codes is
                                                    // hard-coded in the text and must change along with
                                                    // the test above.
                                                    HealthCheckerFeedback.LogTableWarning("drline", objReader, "Unrecognized code '" + val.ToKeyDisplayText() + "' in field 'drline." + field.Value + "'. Recognized codes are '1, 2, 3, 4'", "id", "Id", intFirstError);
                                                    intFirstError = false;
                                                }
                                            }
                                        }
										if (DoCheckRule(HealthCheckerRuleTypes.DecimalZeroCheck))
                                        {
                                            if (!objReader.IsDBNull(field.Key))
                                            {
                                                decimal val = objReader.GetDecimalSafe(field.Key);
                                                decimal minVal = 0;
                                                // With a minimum of 0 and the zero guard, only
                                                // negative values can be reported here; -1 therefore
                                                // yields both the unrecognized-code warning and this
                                                // below-minimum error.
                                                if (( val != 0 ) && objReader.FieldValueIsLess(field.Key, minVal))
                                                {
                                                    HealthCheckerFeedback.LogTableError("drline", objReader, string.Format("Field 'drline.dl_onorder' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", val, minVal), "id", "Id", intFirstError);
                                                    intFirstError = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.DecimalOverflowCheck))
                                        {
                                            if (!objReader.IsDBNull(field.Key))
                                            {
                                                decimal val = objReader.GetDecimalSafe(field.Key);
                                                // A maximum of 9 sits above the recognized codes, so
                                                // values 5 to 9 are flagged only as unrecognized
                                                // codes and never as overflow.
                                                decimal maxVal = new decimal(9);
                                                if (( val != 0 ) && objReader.FieldValueIsGreater(field.Key, maxVal))
                                                {
													HealthCheckerFeedback.LogTableError("drline", objReader, string.Format("Field 'drline.dl_onorder' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", val, maxVal), "id", "Id", intFirstError);
													intFirstError = false;
                                                }
                                            }
                                        }
                                        break;
				
                                    // The limits -99999999 and 999999999 differ in digit count, so
                                    // the range is not symmetric: -100000000 is reported, but
                                    // 100000000 passes.
                                    case "dl_reqqty":
                                        if (DoCheckRule(HealthCheckerRuleTypes.DecimalZeroCheck))
                                        {
                                            if (!objReader.IsDBNull(field.Key))
                                            {
                                                decimal val = objReader.GetDecimalSafe(field.Key);
                                                decimal minVal = new decimal(-99999999);
                                                if (( val != 0 ) && objReader.FieldValueIsLess(field.Key, minVal))
                                                {
                                                    HealthCheckerFeedback.LogTableError("drline", objReader, string.Format("Field 'drline.dl_reqqty' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", val, minVal), "id", "Id", intFirstError);
                                                    intFirstError = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.DecimalOverflowCheck))
                                        {
                                            if (!objReader.IsDBNull(field.Key))
                                            {
                                                decimal val = objReader.GetDecimalSafe(field.Key);
                                                decimal maxVal = new decimal(999999999);
                                                if (( val != 0 ) && objReader.FieldValueIsGreater(field.Key, maxVal))
                                                {
													HealthCheckerFeedback.LogTableError("drline", objReader, string.Format("Field 'drline.dl_reqqty' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", val, maxVal), "id", "Id", intFirstError);
													intFirstError = false;
                                                }
                                            }
                                        }
                                        break;
				
                                    // The limits -99999999999 and 999999999999 are outside the int
                                    // range, so these literals are longs and the long overload of
                                    // the decimal constructor is used.
                                    case "dl_price":
                                        if (DoCheckRule(HealthCheckerRuleTypes.DecimalZeroCheck))
                                        {
                                            if (!objReader.IsDBNull(field.Key))
                                            {
                                                decimal val = objReader.GetDecimalSafe(field.Key);
                                                decimal minVal = new decimal(-99999999999);
                                                if (( val != 0 ) && objReader.FieldValueIsLess(field.Key, minVal))
                                                {
                                                    HealthCheckerFeedback.LogTableError("drline", objReader, string.Format("Field 'drline.dl_price' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", val, minVal), "id", "Id", intFirstError);
                                                    intFirstError = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.DecimalOverflowCheck))
                                        {
                                            if (!objReader.IsDBNull(field.Key))
                                            {
                                                decimal val = objReader.GetDecimalSafe(field.Key);
                                                decimal maxVal = new decimal(999999999999);
                                                if (( val != 0 ) && objReader.FieldValueIsGreater(field.Key, maxVal))
                                                {
													HealthCheckerFeedback.LogTableError("drline", objReader, string.Format("Field 'drline.dl_price' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", val, maxVal), "id", "Id", intFirstError);
													intFirstError = false;
                                                }
                                            }
                                        }
                                        break;
				
                                    // Unlike the columns above, an out-of-range dl_value is logged
                                    // as a warning with "expected" wording rather than as an
                                    // error; the limits match dl_price.
                                    case "dl_value":
                                        if (DoCheckRule(HealthCheckerRuleTypes.DecimalZeroCheck))
                                        {
                                            if (!objReader.IsDBNull(field.Key))
                                            {
                                                decimal val = objReader.GetDecimalSafe(field.Key);
                                                decimal minVal = new decimal(-99999999999);
                                                if (( val != 0 ) && objReader.FieldValueIsLess(field.Key, minVal))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("drline", objReader, string.Format("Field 'drline.dl_value' value '{0}' is less than the expected minimum value '{1}' for this field", val, minVal), "id", "Id", intFirstError);
                                                    intFirstError = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.DecimalOverflowCheck))
                                        {
                                            if (!objReader.IsDBNull(field.Key))
                                            {
                                                decimal val = objReader.GetDecimalSafe(field.Key);
                                                decimal maxVal = new decimal(999999999999);
                                                if (( val != 0 ) && objReader.FieldValueIsGreater(field.Key, maxVal))
                                                {
													HealthCheckerFeedback.LogTableWarning("drline", objReader, string.Format("Field 'drline.dl_value' value '{0}' is greater than the expected maximum value '{1}' for this field", val, maxVal), "id", "Id", intFirstError);
													intFirstError = false;
                                                }
                                            }
                                        }
                                        break;
				
                                    // Warnings with limits -9999 and 99999: 100000 and -10000 are
                                    // reported, while 99999 and -9999 are not.
                                    case "dl_discp":
                                        if (DoCheckRule(HealthCheckerRuleTypes.DecimalZeroCheck))
                                        {
                                            if (!objReader.IsDBNull(field.Key))
                                            {
                                                decimal val = objReader.GetDecimalSafe(field.Key);
                                                decimal minVal = new decimal(-9999);
                                                if (( val != 0 ) && objReader.FieldValueIsLess(field.Key, minVal))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("drline", objReader, string.Format("Field 'drline.dl_discp' value '{0}' is less than the expected minimum value '{1}' for this field", val, minVal), "id", "Id", intFirstError);
                                                    intFirstError = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.DecimalOverflowCheck))
                                        {
                                            if (!objReader.IsDBNull(field.Key))
                                            {
                                                decimal val = objReader.GetDecimalSafe(field.Key);
                                                decimal maxVal = new decimal(99999);
                                                if (( val != 0 ) && objReader.FieldValueIsGreater(field.Key, maxVal))
                                                {
													HealthCheckerFeedback.LogTableWarning("drline", objReader, string.Format("Field 'drline.dl_discp' value '{0}' is greater than the expected maximum value '{1}' for this field", val, maxVal), "id", "Id", intFirstError);
													intFirstError = false;
                                                }
                                            }
                                        }
                                        break;
				
                                    // Same warning severity and the same limits as dl_value.
                                    case "dl_discv":
                                        if (DoCheckRule(HealthCheckerRuleTypes.DecimalZeroCheck))
                                        {
                                            if (!objReader.IsDBNull(field.Key))
                                            {
                                                decimal val = objReader.GetDecimalSafe(field.Key);
                                                decimal minVal = new decimal(-99999999999);
                                                if (( val != 0 ) && objReader.FieldValueIsLess(field.Key, minVal))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("drline", objReader, string.Format("Field 'drline.dl_discv' value '{0}' is less than the expected minimum value '{1}' for this field", val, minVal), "id", "Id", intFirstError);
                                                    intFirstError = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.DecimalOverflowCheck))
                                        {
                                            if (!objReader.IsDBNull(field.Key))
                                            {
                                                decimal val = objReader.GetDecimalSafe(field.Key);
                                                decimal maxVal = new decimal(999999999999);
                                                if (( val != 0 ) && objReader.FieldValueIsGreater(field.Key, maxVal))
                                                {
                                                    HealthCheckerFeedback.LogTableWarning("drline", objReader, string.Format("Field 'drline.dl_discv' value '{0}' is greater than the expected maximum value '{1}' for this field", val, maxVal), "id", "Id", intFirstError);
                                                    intFirstError = false;
                                                }
                                            }
                                        }
                                        break;
				
                                    // Errors, with the same limits as dl_reqqty: -99999999 and
                                    // 999999999.
                                    case "dl_minqty":
                                        if (DoCheckRule(HealthCheckerRuleTypes.DecimalZeroCheck))
                                        {
                                            if (!objReader.IsDBNull(field.Key))
                                            {
                                                decimal val = objReader.GetDecimalSafe(field.Key);
                                                decimal minVal = new decimal(-99999999);
                                                if (( val != 0 ) && objReader.FieldValueIsLess(field.Key, minVal))
                                                {
                                                    HealthCheckerFeedback.LogTableError("drline", objReader, string.Format("Field 'drline.dl_minqty' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", val, minVal), "id", "Id", intFirstError);
                                                    intFirstError = false;
                                                }
                                            }
                                        }
                                        if (DoCheckRule(HealthCheckerRuleTypes.DecimalOverflowCheck))
                                        {
                                            if (!objReader.IsDBNull(field.Key))
                                            {
                                                decimal val = objReader.GetDecimalSafe(field.Key);
                                                decimal maxVal = new decimal(999999999);
                                                if (( val != 0 ) && objReader.FieldValueIsGreater(field.Key, maxVal))
                                                {
													HealthCheckerFeedback.LogTableError("drline", objReader, string.Format("Field 'drline.dl_minqty' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", val, maxVal), "id", "Id", intFirstError);
													intFirstError = false;
                                                }
                                            }
                                        }
                                        break;
                                }
                            }
                        }

                        // Closing here releases the scan reader before the duplicate and orphan
                        // sections open their own readers through the same Database object.
                        objReader.Close();
                        objReader = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.drline,Summary,Invalid values");
                }

                // Check duplicates
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicatesCheck))
                {
                    // The timer key is logged even when the check inside is skipped because of
                    // cancellation, pre-migration mode or a missing id column, so start and end
                    // stay paired.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.drline,Summary,Duplicates");

                    // Duplicates are never searched for during a pre-migration check, and a
                    // cancelled run skips them too.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck)
                    {
                        if (allFields.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                            // Grouping by id gives one row per id value that occurs more than
                            // once: three records sharing id 7 produce one message, not three.
                            OleDbDataReader objReader = Database.GetDataReader("SELECT id, count(*) FROM drline GROUP BY id HAVING count(*) > 1", "drline");
                            if (objReader != null)
                            {
                                int intCounter = 0;
                                while (objReader.Read())
                                {
                                    // The first-error flag is true for the first duplicate and
                                    // again after every 100000 messages, because intCounter wraps
                                    // to zero at 100000.
                                    HealthCheckerFeedback.LogTableError("drline", objReader, "Duplicate values '" + objReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", intCounter == 0);
                                    intCounter++;
                                    if (intCounter == 100000) intCounter = 0;
                                }
                                objReader.Close();
                                objReader = null;
                            }
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.drline,Summary,Duplicates");
                }

                // Check orphans
                if (DoCheckRule(HealthCheckerRuleTypes.OrphansCheck))
                {
                    // Each foreign key is checked only when its column exists in drline; a table
                    // lacking both columns runs no orphan query.
                    if (allFields.Contains("dl_account"))
                    {
                        if (!HealthCheckerFeedback.Result.ProcessCancelled)
                        {
                            HealthCheckerFeedback.LogStartTime("DHC.Table.drline,pname,Orphans");
                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                            if (Database.GetAllFieldNames("pname", "drline").Contains("pn_account")) // The query will throw an exception if the field does not exist in the parent table
                            {
                                // The left join keeps every child row, and
                                // IsNull(parent.pn_account) leaves only those with no match in
                                // pname. Blank dl_account values are excluded, so an unset account
                                // is not reported as an orphan.
                                OleDbDataReader objReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM drline child LEFT OUTER JOIN pname parent on child.dl_account == parent.pn_account where IsNull(parent.pn_account) and (child.dl_account != \"\") ", "drline");
                                if (objReader != null)
                                {
                                    int intCounter = 0;
                                    // This loop does not test for cancellation between rows;
                                    // cancellation is tested only before each orphan query starts.
                                    while (objReader.Read())
                                    {
                                        // The unmatched key is shown through ToKeyDisplayText. The
                                        // first-error flag follows the same wrap-at-100000 pattern
                                        // as the duplicates loop.
                                        HealthCheckerFeedback.LogTableError("drline", objReader, "Referential integrity issue. No matching record can be found in 'pname' for foreign key '" + objReader["dl_account"].ToKeyDisplayText() + "'", "id", "Id", intCounter == 0);
                                        intCounter++;
                                        if (intCounter == 100000) intCounter = 0;
                                    }
                                    objReader.Close();
                                    objReader = null;
                                }
                            }

                            HealthCheckerFeedback.LogEndTime("DHC.Table.drline,pname,Orphans");
                        }
                    }
                    // Runs independently of the pname section, so a table with both key columns
                    // runs two orphan queries, each with its own timer key.
                    if (allFields.Contains("dl_cnref"))
                    {
                        if (!HealthCheckerFeedback.Result.ProcessCancelled)
                        {
                            HealthCheckerFeedback.LogStartTime("DHC.Table.drline,cname,Orphans");
                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                            if (Database.GetAllFieldNames("cname", "drline").Contains("cn_ref")) // The query will throw an exception if the field does not exist in the parent table
                            {
                                // Same shape as the pname query: child rows whose non-blank
                                // dl_cnref has no matching cn_ref in cname.
                                OleDbDataReader objReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM drline child LEFT OUTER JOIN cname parent on child.dl_cnref == parent.cn_ref where IsNull(parent.cn_ref) and (child.dl_cnref != \"\") ", "drline");
                                if (objReader != null)
                                {
                                    int intCounter = 0;
                                    while (objReader.Read())
                                    {
                                        HealthCheckerFeedback.LogTableError("drline", objReader, "Referential integrity issue. No matching record can be found in 'cname' for foreign key '" + objReader["dl_cnref"].ToKeyDisplayText() + "'", "id", "Id", intCounter == 0);
                                        intCounter++;
                                        if (intCounter == 100000) intCounter = 0;
                                    }
                                    objReader.Close();
                                    objReader = null;
                                }
                            }

                            HealthCheckerFeedback.LogEndTime("DHC.Table.drline,cname,Orphans");
                        }
                    }

                    // Logged whenever the orphans rule is on, including when neither foreign key
                    // column exists in drline.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.drline,Orphans");
                }
            }

            // Closes the phase opened at the top. It is reached on every path, including a missing
            // table and a cancelled run.
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion
    }
}
