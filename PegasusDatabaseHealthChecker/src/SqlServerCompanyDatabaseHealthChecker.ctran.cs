/*
 * Checks the ctran table of a SQL Server company database and reports problems through
 * HealthCheckerFeedback, with each check switched on or off through DoCheckRule. When the table
 * exists, it first builds three lists from the column names it finds: numeric columns to
 * test-read, date columns to range-check, and columns with per-field rules. One streamed pass over
 * SELECT * then applies these checks row by row, and turns empty-value errors into warnings for
 * rows whose state text is "2". Separate queries then look for duplicate id values and for ctran
 * rows whose ct_loc, ct_ref or the pair of both has no match in cware, cname or cstwh.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;

using System;
using System.Data.SqlClient;
using System.Linq;

using Interfaces = Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker
    {
        /// <summary>
        /// The checks run in a fixed order: the invalid-value scan, then duplicates, then the three
        /// orphan queries. Each one is skipped on its own when its rule is off or its columns are
        /// missing. Findings go to HealthCheckerFeedback as table errors or warnings, each carrying
        /// the reader's current row and the "id" column as the row identifier.
        /// </summary>
        private void ValidateTable_ctran()
        {
            // This call is paired with LogPhaseEnd at the bottom of the method. Both run whether
            // or not the table exists, so the phase is reported even when ctran is absent.
            HealthCheckerFeedback.LogPhaseStart("Table ctran", "ctran", "Transactions");
            // When ctran does not exist, nothing else runs and no error is logged here, so the
            // phase opens and closes with no findings.
            if (Database.DoesTableExist("ctran"))
            {
                // The Contains tests below use default string equality, which is case-sensitive.
                // Whether "id" or "ct_ref" matches therefore depends on the exact casing of the
                // names GetAllFieldNames returns.
                string[] database_table_fieldnames = Database.GetAllFieldNames("ctran");

                // These columns are read once per row only to see whether the read throws. No
                // bounds are tested in that loop. When the overflow rule is off this list stays
                // empty and the read loop does nothing.
                System.Collections.Generic.List<string> numeric_fields = new System.Collections.Generic.List<string>();
                // DoCheckRule is asked again for each column. The order of these lines, with id
                // first, is the order in which reads are tried, and so the order of any
                // read-failure messages within a row.
                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.NumericOverflowRule) && database_table_fieldnames.Contains("id")) { numeric_fields.Add("id"); }
                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.NumericOverflowRule) && database_table_fieldnames.Contains("ct_quan")) { numeric_fields.Add("ct_quan"); }
                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.NumericOverflowRule) && database_table_fieldnames.Contains("ct_moved")) { numeric_fields.Add("ct_moved"); }
                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.NumericOverflowRule) && database_table_fieldnames.Contains("ct_cost")) { numeric_fields.Add("ct_cost"); }
                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.NumericOverflowRule) && database_table_fieldnames.Contains("ct_sell")) { numeric_fields.Add("ct_sell"); }
                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.NumericOverflowRule) && database_table_fieldnames.Contains("ct_lineno")) { numeric_fields.Add("ct_lineno"); }
                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.NumericOverflowRule) && database_table_fieldnames.Contains("ct_crline")) { numeric_fields.Add("ct_crline"); }
                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.NumericOverflowRule) && database_table_fieldnames.Contains("ct_lc")) { numeric_fields.Add("ct_lc"); }

                // DATE fields
                System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, string>> date_fields = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, string>>();
                // Each entry pairs the column's position in database_table_fieldnames with its
                // name. That position is later used as an ordinal on the SELECT * reader, so it
                // points at the right column only while GetAllFieldNames lists columns in the
                // order the query returns them. ct_date, ct_crdate and ct_due are range-checked
                // but have no per-field case in the switch.
                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.DateRangeRule01) && database_table_fieldnames.Contains("datecreated")) { date_fields.Add(new System.Collections.Generic.KeyValuePair<int, string>(database_table_fieldnames.GetArrayIndex("datecreated"), "datecreated")); }
                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.DateRangeRule01) && database_table_fieldnames.Contains("datemodified")) { date_fields.Add(new System.Collections.Generic.KeyValuePair<int, string>(database_table_fieldnames.GetArrayIndex("datemodified"), "datemodified")); }
                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.DateRangeRule01) && database_table_fieldnames.Contains("ct_date")) { date_fields.Add(new System.Collections.Generic.KeyValuePair<int, string>(database_table_fieldnames.GetArrayIndex("ct_date"), "ct_date")); }
                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.DateRangeRule01) && database_table_fieldnames.Contains("ct_crdate")) { date_fields.Add(new System.Collections.Generic.KeyValuePair<int, string>(database_table_fieldnames.GetArrayIndex("ct_crdate"), "ct_crdate")); }
                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.DateRangeRule01) && database_table_fieldnames.Contains("ct_due")) { date_fields.Add(new System.Collections.Generic.KeyValuePair<int, string>(database_table_fieldnames.GetArrayIndex("ct_due"), "ct_due")); }

                // Unlike the two lists above, entries are added whenever the column exists,
                // without any rule test; the rules are tested inside the switch. The checks run in
                // the order entries are added here, not in column order, so a row's messages
                // follow id, datecreated, datemodified, state, ct_ref and so on.
                System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, string>> field_index_orderedmap = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, string>>();
                if (database_table_fieldnames.Contains("id")) { field_index_orderedmap.Add(new System.Collections.Generic.KeyValuePair<int, string>(database_table_fieldnames.GetArrayIndex("id"), "id")); }
                if (database_table_fieldnames.Contains("datecreated")) { field_index_orderedmap.Add(new System.Collections.Generic.KeyValuePair<int, string>(database_table_fieldnames.GetArrayIndex("datecreated"), "datecreated")); }
                if (database_table_fieldnames.Contains("datemodified")) { field_index_orderedmap.Add(new System.Collections.Generic.KeyValuePair<int, string>(database_table_fieldnames.GetArrayIndex("datemodified"), "datemodified")); }
                // state has its own empty-value check in the switch. It is also the column read to
                // set is_incomplete for every row.
                if (database_table_fieldnames.Contains("state")) { field_index_orderedmap.Add(new System.Collections.Generic.KeyValuePair<int, string>(database_table_fieldnames.GetArrayIndex("state"), "state")); }
                if (database_table_fieldnames.Contains("ct_ref")) { field_index_orderedmap.Add(new System.Collections.Generic.KeyValuePair<int, string>(database_table_fieldnames.GetArrayIndex("ct_ref"), "ct_ref")); }
                if (database_table_fieldnames.Contains("ct_loc")) { field_index_orderedmap.Add(new System.Collections.Generic.KeyValuePair<int, string>(database_table_fieldnames.GetArrayIndex("ct_loc"), "ct_loc")); }
                if (database_table_fieldnames.Contains("ct_type")) { field_index_orderedmap.Add(new System.Collections.Generic.KeyValuePair<int, string>(database_table_fieldnames.GetArrayIndex("ct_type"), "ct_type")); }
                if (database_table_fieldnames.Contains("ct_quan")) { field_index_orderedmap.Add(new System.Collections.Generic.KeyValuePair<int, string>(database_table_fieldnames.GetArrayIndex("ct_quan"), "ct_quan")); }
                if (database_table_fieldnames.Contains("ct_moved")) { field_index_orderedmap.Add(new System.Collections.Generic.KeyValuePair<int, string>(database_table_fieldnames.GetArrayIndex("ct_moved"), "ct_moved")); }
                if (database_table_fieldnames.Contains("ct_cost")) { field_index_orderedmap.Add(new System.Collections.Generic.KeyValuePair<int, string>(database_table_fieldnames.GetArrayIndex("ct_cost"), "ct_cost")); }
                if (database_table_fieldnames.Contains("ct_sell")) { field_index_orderedmap.Add(new System.Collections.Generic.KeyValuePair<int, string>(database_table_fieldnames.GetArrayIndex("ct_sell"), "ct_sell")); }
                if (database_table_fieldnames.Contains("ct_lineno")) { field_index_orderedmap.Add(new System.Collections.Generic.KeyValuePair<int, string>(database_table_fieldnames.GetArrayIndex("ct_lineno"), "ct_lineno")); }
                if (database_table_fieldnames.Contains("ct_crline")) { field_index_orderedmap.Add(new System.Collections.Generic.KeyValuePair<int, string>(database_table_fieldnames.GetArrayIndex("ct_crline"), "ct_crline")); }
                if (database_table_fieldnames.Contains("ct_lc")) { field_index_orderedmap.Add(new System.Collections.Generic.KeyValuePair<int, string>(database_table_fieldnames.GetArrayIndex("ct_lc"), "ct_lc")); }

                // field_index_orderedmap is non-empty whenever any of its fourteen columns exists,
                // and numeric_fields is a subset of those columns. The scan is therefore skipped
                // only when none of them is present and no date column passed its rule.
                if (numeric_fields.Count > 0 || date_fields.Count > 0 || field_index_orderedmap.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The same key string is passed to LogEndTime after the scan. That call runs
                    // even when GetDataReader returns null.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ctran,Summary,Invalid values");
                    // SELECT * keeps every column in the reader. This lets the stored ordinals and
                    // the name lookups such as reader["state"] and reader[fieldname] resolve
                    // against it. A null reader skips the whole scan.
                    SqlDataReader reader = Database.GetDataReader("SELECT * FROM [ctran]", "ctran");
                    if (reader != null)
                    {
                        // batch_count and batch only drive the progress messages. first_in_batch
                        // starts true and is set false after the first finding that passes it.
                        // Nothing in this method sets it back to true, so later findings in the
                        // scan receive false.
                        int batch_count = 0;
                        bool first_in_batch = true;
                        int batch = 0;
                        string current_fieldvalue = string.Empty;
                        // Cancellation is tested before each row. A cancel ends the scan after the
                        // current row has been checked, and the reader is still closed below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // A new list is made for each row, so a failed read hides that field's
                            // switch checks for this row only. The next row is checked in full.
                            System.Collections.Generic.List<string> discrepancy_in_numeric_field = new System.Collections.Generic.List<string>();

                            foreach (string fieldname in numeric_fields)
                            {
                                // A value that reads without error is thrown away. Only the
                                // exception path produces findings.
                                try
                                {
                                    // Do a read on each field so that error dialog below reports the correct last field if OverflowException re other Exception
                                    current_fieldvalue = reader[fieldname].ToString();
                                }
                                catch (System.InvalidOperationException ex)
                                {
                                    // The prefix test separates the decimal-read failure, which is
                                    // reported with a plain explanation about the value's size,
                                    // from other invalid-operation failures, which show the
                                    // exception's own message.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                    {
                                        HealthCheckerFeedback.LogTableError("ctran", reader, "Cannot read value from 'ctran." + fieldname + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", first_in_batch);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableError("ctran", reader, "Cannot read value from 'ctran." + fieldname + "'. Reason: " + ex.Message + ".", "id", "Unique ID", first_in_batch);
                                    }
                                    // Only this handler adds the field to
                                    // discrepancy_in_numeric_field. A failure caught by the
                                    // general handler below is logged, but the field's switch
                                    // checks still run for the row.
                                    discrepancy_in_numeric_field.Add(fieldname);
                                    first_in_batch = false;
                                }
                                catch (System.Exception ex)
                                {
                                    // Any other exception is reported with its message, and
                                    // first_in_batch is cleared the same way as above. Reading
                                    // carries on with the next numeric column.
                                    HealthCheckerFeedback.LogTableError("ctran", reader, "Cannot read value from 'ctran." + fieldname + "'. Reason: " + ex.Message + ".", "id", "Unique ID", first_in_batch);
                                    first_in_batch = false;
                                }

                                // batch_count counts field reads, not rows. With all eight numeric
                                // columns present and the overflow rule on, 100,000 reads are
                                // reached after 12,500 rows, so "batch 1" appears at that row.
                                batch_count++;
                                if (batch_count == 100000)
                                {
                                    batch++;
                                    // batch is never reset during the scan, so the messages count
                                    // upward: batch 1, batch 2, batch 3 and so on.
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batch));
                                    batch_count = 0;
                                }
                            }

                            // The date checks run before the switch, so a row's date findings are
                            // logged ahead of its per-field findings.
                            foreach (System.Collections.Generic.KeyValuePair<int, string> keyvalue in date_fields)
                            {
                                // NULL dates are skipped here. An empty datecreated or
                                // datemodified is reported by its NullRule case in the switch
                                // instead.
                                if (!reader.IsDBNull(keyvalue.Key))
                                {
                                    // Check for dates before 1899
                                    if (reader.GetDateTime(keyvalue.Key).Year < 1899)
                                    {
                                        // The value is read again only to be tested against 1753
                                        // and shown in the message.
                                        DateTime datevalue = reader.GetDateTime(keyvalue.Key);
                                        // 1753 is the earliest year the SQL Server datetime type
                                        // accepts. For example, 31/12/1752 gives an error,
                                        // 15/06/1850 gives a warning, and any date in 1899 or
                                        // later produces nothing.
                                        if (datevalue.Year < 1753) // Below 01/01/1753
                                        {
                                            // Date findings pass true as the batch flag instead of
                                            // first_in_batch, and they do not clear
                                            // first_in_batch.
                                            HealthCheckerFeedback.LogTableError("ctran", reader, "Invalid date '" + datevalue.ToString("dd/MM/yyyy") + "' in field '" + keyvalue.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        }
                                        else // Between 01/01/1753 and 30/12/1899
                                        {
                                            // A warning rather than an error: such a date can be
                                            // stored but is treated as suspect. For example,
                                            // 01/01/1753 and 31/12/1898 both land here.
                                            HealthCheckerFeedback.LogTableWarning("ctran", reader, "Suspect date '" + datevalue.ToString("dd/MM/yyyy") + "' in field '" + keyvalue.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                        }
                                    }
                                }
                            }

                            // Required trumps Suspect because if a record is considered incomplete then we cannot be confident that all string fields are populated
                            bool is_incomplete = database_table_fieldnames.Contains("state") && reader["state"].ToString() == "2";

                            // Each entry's Key is the reader ordinal and its Value is the column
                            // name that selects the switch case.
                            foreach (System.Collections.Generic.KeyValuePair<int, string> keyvalue in field_index_orderedmap)
                            {
                                // Only names from numeric_fields can appear in the list. This
                                // suppression therefore affects only id and the seven numeric ct_
                                // columns.
                                if (!discrepancy_in_numeric_field.Contains(keyvalue.Value)) // If GetDataReader above problem, then following will not be reported correctly, so suppress them
                                {
                                    // Each case tests its own rules again with DoCheckRule, so
                                    // turning a rule off removes that rule's findings for every
                                    // row. A case may run two rules, and both can report on the
                                    // same row.
                                    switch (keyvalue.Value)
                                    {
                                        case "id":
                                            // The NullRule checks in this switch all follow one
                                            // pattern. A NULL or the type's blank value counts as
                                            // empty, is_incomplete chooses warning or error, and
                                            // first_in_batch is then cleared.
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.NullRule))
                                            {
                                                // A zero id is treated the same as NULL.
                                                if (reader.IsDBNull(keyvalue.Key) || reader.GetInt32Safe(keyvalue.Key) == 0)
                                                {
                                                    // For example, a row whose state text is "2" and
                                                    // whose id is 0 gets a warning here. The same id in
                                                    // a row with state 1 gets an error.
                                                    if (is_incomplete)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ctran", reader, "Field 'ctran.id' value is empty but should have a value", "id", "Unique ID", first_in_batch);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ctran", reader, "Field 'ctran.id' value is empty but should have a value", "id", "Unique ID", first_in_batch);
                                                    }
                                                    first_in_batch = false;
                                                }
                                            }
                                            break;

                                        case "datecreated":
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.NullRule))
                                            {
                                                // A date equal to VariantBlankDate counts as empty,
                                                // the same as NULL.
                                                if (reader.IsDBNull(keyvalue.Key) || reader.GetDateTime(keyvalue.Key) == VariantBlankDate)
                                                {
                                                    if (is_incomplete)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ctran", reader, "Field 'ctran.datecreated' value is empty but should have a value", "id", "Unique ID", first_in_batch);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ctran", reader, "Field 'ctran.datecreated' value is empty but should have a value", "id", "Unique ID", first_in_batch);
                                                    }
                                                    first_in_batch = false;
                                                }
                                            }
                                            break;

                                        case "datemodified":
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.NullRule))
                                            {
                                                // This is the same test as for datecreated, applied
                                                // to datemodified, with the same choice between
                                                // warning and error.
                                                if (reader.IsDBNull(keyvalue.Key) || reader.GetDateTime(keyvalue.Key) == VariantBlankDate)
                                                {
                                                    if (is_incomplete)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ctran", reader, "Field 'ctran.datemodified' value is empty but should have a value", "id", "Unique ID", first_in_batch);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ctran", reader, "Field 'ctran.datemodified' value is empty but should have a value", "id", "Unique ID", first_in_batch);
                                                    }
                                                    first_in_batch = false;
                                                }
                                            }
                                            break;

                                        case "state":
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.NullRule))
                                            {
                                                // A state of 0 counts as empty. For a NULL state, or
                                                // one whose text is "0", is_incomplete compares ""
                                                // or "0" with "2" and is false, so the error branch
                                                // is taken.
                                                if (reader.IsDBNull(keyvalue.Key) || reader.GetInt16Safe(keyvalue.Key) == 0)
                                                {
                                                    if (is_incomplete)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ctran", reader, "Field 'ctran.state' value is empty but should have a value", "id", "Unique ID", first_in_batch);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ctran", reader, "Field 'ctran.state' value is empty but should have a value", "id", "Unique ID", first_in_batch);
                                                    }
                                                    first_in_batch = false;
                                                }
                                            }
                                            break;

                                        case "ct_ref":
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.NullRule))
                                            {
                                                // A NULL or zero-length string counts as empty. Any
                                                // other value from GetStringSafe passes this test.
                                                if (reader.IsDBNull(keyvalue.Key) || reader.GetStringSafe(keyvalue.Key) == "")
                                                {
                                                    if (is_incomplete)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ctran", reader, "Field 'ctran.ct_ref' value is empty but should have a value", "id", "Unique ID", first_in_batch);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ctran", reader, "Field 'ctran.ct_ref' value is empty but should have a value", "id", "Unique ID", first_in_batch);
                                                    }
                                                    first_in_batch = false;
                                                }
                                            }
                                            break;

                                        case "ct_loc":
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.NullRule))
                                            {
                                                // A ct_loc that is zero-length or NULL is reported
                                                // here. The cware orphan query below leaves those
                                                // same values out through its <> '' filter.
                                                if (reader.IsDBNull(keyvalue.Key) || reader.GetStringSafe(keyvalue.Key) == "")
                                                {
                                                    if (is_incomplete)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ctran", reader, "Field 'ctran.ct_loc' value is empty but should have a value", "id", "Unique ID", first_in_batch);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ctran", reader, "Field 'ctran.ct_loc' value is empty but should have a value", "id", "Unique ID", first_in_batch);
                                                    }
                                                    first_in_batch = false;
                                                }
                                            }
                                            break;

                                        case "ct_type":
                                            // The reference rule and the NullRule are tested one
                                            // after the other in this case, so one ct_type value
                                            // can produce two findings.
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.ValidReferenceRule))
                                            {
                                                if (!reader.IsDBNull(keyvalue.Key))
                                                {
                                                    string ct_type = reader.GetStringSafe(keyvalue.Key);
                                                    // The comparison is exact and case-sensitive against
                                                    // eleven single letters. For example, "a", "B" and
                                                    // "AB" are all flagged. A zero-length value also
                                                    // fails here and is reported again by the NullRule
                                                    // check below.
                                                    if (ct_type != "A" && ct_type != "D" && ct_type != "I" && ct_type != "J" && ct_type != "N" && ct_type != "O" && ct_type != "R" && ct_type != "T" && ct_type != "V" && ct_type != "W" && ct_type != "X")
                                                    {
                                                        // An unknown code is only a warning, and
                                                        // ToKeyDisplayText formats the value for the
                                                        // message. NULL never reaches here because of the
                                                        // IsDBNull test above.
                                                        HealthCheckerFeedback.LogTableWarning("ctran", reader, "Unrecognized code '" + ct_type.ToKeyDisplayText() + "' in field 'ctran." + keyvalue.Value + "'. Recognized codes are 'A, D, I, J, N, O, R, T, V, W, X'", "id", "Unique ID", first_in_batch);
                                                        first_in_batch = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.NullRule))
                                            {
                                                // Unlike the reference check above, a NULL ct_type
                                                // is reported here as empty.
                                                if (reader.IsDBNull(keyvalue.Key) || reader.GetStringSafe(keyvalue.Key) == "")
                                                {
                                                    if (is_incomplete)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ctran", reader, "Field 'ctran.ct_type' value is empty but should have a value", "id", "Unique ID", first_in_batch);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ctran", reader, "Field 'ctran.ct_type' value is empty but should have a value", "id", "Unique ID", first_in_batch);
                                                    }
                                                    first_in_batch = false;
                                                }
                                            }
                                            break;

                                        case "ct_quan":
                                            // The numeric bound checks all share one pattern. NULL
                                            // is skipped, zero passes, and FieldValueIsLess or
                                            // FieldValueIsGreater compares the column at this
                                            // ordinal with the limit.
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Number_LowerBoundRule))
                                            {
                                                if (!reader.IsDBNull(keyvalue.Key))
                                                {
                                                    // value is read only so it can appear in the
                                                    // message. The comparison itself is made by
                                                    // FieldValueIsLess on the reader ordinal.
                                                    decimal value = reader.GetDecimalSafe(keyvalue.Key);
                                                    // The limits for ct_quan are -99,999,999 and
                                                    // 999,999,999, so the negative side allows one digit
                                                    // fewer. For example, -100,000,000 is reported,
                                                    // while 999,999,999 passes.
                                                    decimal minvalue = new decimal(-99999999);
                                                    if (value != 0 && reader.FieldValueIsLess(keyvalue.Key, minvalue)) // 0 is valid and is the default value for this field
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ctran", reader, string.Format("Field 'ctran.ct_quan' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", value), "id", "Unique ID", first_in_batch);
                                                        first_in_batch = false;
                                                    }
                                                }
                                            }

                                            // The upper bound is a separate rule and reads the
                                            // value again. Either bound can be turned off without
                                            // affecting the other.
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Number_UpperBoundRule))
                                            {
                                                if (!reader.IsDBNull(keyvalue.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(keyvalue.Key);
                                                    decimal maxvalue = new decimal(999999999);
                                                    // For example, 1,000,000,000 is greater than
                                                    // 999,999,999 and is logged as an error.
                                                    if (value != 0 && reader.FieldValueIsGreater(keyvalue.Key, maxvalue)) // 0 is valid and is the default value for this field
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ctran", reader, string.Format("Field 'ctran.ct_quan' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", value), "id", "Unique ID", first_in_batch);
                                                        first_in_batch = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "ct_moved":
                                            // ct_moved uses the same limits as ct_quan,
                                            // -99,999,999 to 999,999,999, and also logs breaches
                                            // as errors.
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Number_LowerBoundRule))
                                            {
                                                if (!reader.IsDBNull(keyvalue.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(keyvalue.Key);
                                                    decimal minvalue = new decimal(-99999999);
                                                    if (value != 0 && reader.FieldValueIsLess(keyvalue.Key, minvalue)) // 0 is valid and is the default value for this field
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ctran", reader, string.Format("Field 'ctran.ct_moved' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", value), "id", "Unique ID", first_in_batch);
                                                        first_in_batch = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Number_UpperBoundRule))
                                            {
                                                if (!reader.IsDBNull(keyvalue.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(keyvalue.Key);
                                                    decimal maxvalue = new decimal(999999999);
                                                    if (value != 0 && reader.FieldValueIsGreater(keyvalue.Key, maxvalue)) // 0 is valid and is the default value for this field
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ctran", reader, string.Format("Field 'ctran.ct_moved' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", value), "id", "Unique ID", first_in_batch);
                                                        first_in_batch = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "ct_cost":
                                            // The limits for ct_cost are -99,999,999,999 and
                                            // 999,999,999,999. For example, -100,000,000,000 is
                                            // reported.
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Number_LowerBoundRule))
                                            {
                                                if (!reader.IsDBNull(keyvalue.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(keyvalue.Key);
                                                    decimal minvalue = new decimal(-99999999999);
                                                    if (value != 0 && reader.FieldValueIsLess(keyvalue.Key, minvalue)) // 0 is valid and is the default value for this field
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ctran", reader, string.Format("Field 'ctran.ct_cost' value '{0}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", value), "id", "Unique ID", first_in_batch);
                                                        first_in_batch = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Number_UpperBoundRule))
                                            {
                                                if (!reader.IsDBNull(keyvalue.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(keyvalue.Key);
                                                    // The limit is passed as a long and converted
                                                    // exactly to decimal, so twelve nines stay exact.
                                                    decimal maxvalue = new decimal(999999999999);
                                                    if (value != 0 && reader.FieldValueIsGreater(keyvalue.Key, maxvalue)) // 0 is valid and is the default value for this field
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ctran", reader, string.Format("Field 'ctran.ct_cost' value '{0}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", value), "id", "Unique ID", first_in_batch);
                                                        first_in_batch = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "ct_sell":
                                            // The limits for ct_sell are -999,999,999 and
                                            // 9,999,999,999.
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Number_LowerBoundRule))
                                            {
                                                if (!reader.IsDBNull(keyvalue.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(keyvalue.Key);
                                                    decimal minvalue = new decimal(-999999999);
                                                    if (value != 0 && reader.FieldValueIsLess(keyvalue.Key, minvalue)) // 0 is valid and is the default value for this field
                                                    {
                                                        // ct_sell and ct_lc report breaches with
                                                        // LogTableWarning and "expected" wording, while the
                                                        // other numeric columns log errors with "allowed"
                                                        // wording.
                                                        HealthCheckerFeedback.LogTableWarning("ctran", reader, string.Format("Field 'ctran.ct_sell' value '{0}' is less than the expected minimum value '-999999999' for this field", value), "id", "Unique ID", first_in_batch);
                                                        first_in_batch = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Number_UpperBoundRule))
                                            {
                                                if (!reader.IsDBNull(keyvalue.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(keyvalue.Key);
                                                    decimal maxvalue = new decimal(9999999999);
                                                    if (value != 0 && reader.FieldValueIsGreater(keyvalue.Key, maxvalue)) // 0 is valid and is the default value for this field
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ctran", reader, string.Format("Field 'ctran.ct_sell' value '{0}' is greater than the expected maximum value '9999999999' for this field", value), "id", "Unique ID", first_in_batch);
                                                        first_in_batch = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "ct_lineno":
                                            // The limits for ct_lineno are -999,999 and 9,999,999.
                                            // For example, 10,000,000 is reported as too large and
                                            // -1,000,000 as too small.
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Number_LowerBoundRule))
                                            {
                                                if (!reader.IsDBNull(keyvalue.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(keyvalue.Key);
                                                    decimal minvalue = new decimal(-999999);
                                                    if (value != 0 && reader.FieldValueIsLess(keyvalue.Key, minvalue)) // 0 is valid and is the default value for this field
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ctran", reader, string.Format("Field 'ctran.ct_lineno' value '{0}' is less than the allowed minimum value '-999999' that should be stored in the database field", value), "id", "Unique ID", first_in_batch);
                                                        first_in_batch = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Number_UpperBoundRule))
                                            {
                                                if (!reader.IsDBNull(keyvalue.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(keyvalue.Key);
                                                    decimal maxvalue = new decimal(9999999);
                                                    if (value != 0 && reader.FieldValueIsGreater(keyvalue.Key, maxvalue)) // 0 is valid and is the default value for this field
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ctran", reader, string.Format("Field 'ctran.ct_lineno' value '{0}' is greater than the allowed maximum value '9999999' that should be stored in the database field", value), "id", "Unique ID", first_in_batch);
                                                        first_in_batch = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "ct_crline":
                                            // ct_crline uses the same limits as ct_lineno,
                                            // -999,999 to 9,999,999, and logs errors.
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Number_LowerBoundRule))
                                            {
                                                if (!reader.IsDBNull(keyvalue.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(keyvalue.Key);
                                                    decimal minvalue = new decimal(-999999);
                                                    if (value != 0 && reader.FieldValueIsLess(keyvalue.Key, minvalue)) // 0 is valid and is the default value for this field
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ctran", reader, string.Format("Field 'ctran.ct_crline' value '{0}' is less than the allowed minimum value '-999999' that should be stored in the database field", value), "id", "Unique ID", first_in_batch);
                                                        first_in_batch = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Number_UpperBoundRule))
                                            {
                                                if (!reader.IsDBNull(keyvalue.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(keyvalue.Key);
                                                    decimal maxvalue = new decimal(9999999);
                                                    if (value != 0 && reader.FieldValueIsGreater(keyvalue.Key, maxvalue)) // 0 is valid and is the default value for this field
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ctran", reader, string.Format("Field 'ctran.ct_crline' value '{0}' is greater than the allowed maximum value '9999999' that should be stored in the database field", value), "id", "Unique ID", first_in_batch);
                                                        first_in_batch = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "ct_lc":
                                            // The limits for ct_lc are the same as for ct_cost,
                                            // -99,999,999,999 to 999,999,999,999, but breaches are
                                            // logged as warnings.
                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Number_LowerBoundRule))
                                            {
                                                if (!reader.IsDBNull(keyvalue.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(keyvalue.Key);
                                                    decimal minvalue = new decimal(-99999999999);
                                                    if (value != 0 && reader.FieldValueIsLess(keyvalue.Key, minvalue)) // 0 is valid and is the default value for this field
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ctran", reader, string.Format("Field 'ctran.ct_lc' value '{0}' is less than the expected minimum value '-99999999999' for this field", value), "id", "Unique ID", first_in_batch);
                                                        first_in_batch = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.Number_UpperBoundRule))
                                            {
                                                if (!reader.IsDBNull(keyvalue.Key))
                                                {
                                                    decimal value = reader.GetDecimalSafe(keyvalue.Key);
                                                    decimal maxvalue = new decimal(999999999999);
                                                    if (value != 0 && reader.FieldValueIsGreater(keyvalue.Key, maxvalue)) // 0 is valid and is the default value for this field
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ctran", reader, string.Format("Field 'ctran.ct_lc' value '{0}' is greater than the expected maximum value '999999999999' for this field", value), "id", "Unique ID", first_in_batch);
                                                        first_in_batch = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // The reader is closed on both the cancelled and the completed path,
                        // before the duplicate and orphan queries open their own readers.
                        reader.Close();
                        reader = null;
                    }
                    // This uses the same key as the LogStartTime call before the query, so the two
                    // calls bracket the scan.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.ctran,Summary,Invalid values");
                }

                // Check for duplicate keys
                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.DuplicatesRule))
                {
                    // The timing starts before the cancellation and id-column tests, so a start
                    // and end are logged even when no query runs.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ctran,Summary,Duplicates");
                    // table has 'id' field, check for duplicates
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && database_table_fieldnames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Each returned row is one id value that appears more than once. For
                        // example, ids 5, 5, 5 and 7 return a single row for 5 with a count of 3.
                        // SQL Server groups all NULL ids together, so several NULL ids also come
                        // back as one row.
                        SqlDataReader dup_reader = Database.GetDataReader("SELECT [id], count(*) FROM [ctran] GROUP BY [id] HAVING count(*) > 1", "ctran");
                        if (dup_reader != null)
                        {
                            int batch_count = 0;
                            while (dup_reader.Read())
                            {
                                // The batch flag is true for the first row and again after each
                                // reset. With many duplicates, it is true for rows 1, 100,001,
                                // 200,001 and so on.
                                HealthCheckerFeedback.LogTableError("ctran", dup_reader, "Duplicate values '" + dup_reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", batch_count == 0);
                                batch_count++;
                                if (batch_count == 100000)
                                {
                                    batch_count = 0;
                                }
                            }
                            // The reader is closed before the orphan queries open their own
                            // readers.
                            dup_reader.Close();
                            dup_reader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.ctran,Summary,Duplicates");
                }

                // The three orphan queries below each use a LEFT OUTER JOIN and keep the child
                // rows whose parent key came back NULL. These are ctran rows with no matching
                // parent row.
                if (DoCheckRule(Interfaces.HealthCheckerRuleTypes.OrphanedRecordsRule))
                {
                    // table has 'ct_loc' field and its corresponding parent table exists, check for orphaned records
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && database_table_fieldnames.Contains("ct_loc"))
                    {
                        // Each orphan check has its own start and end key, named after the child
                        // table, the parent table and Orphans.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.ctran,cware,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        string[] database_table_fieldnameslookup = Database.GetAllFieldNames("cware", "ctran");
                        // The query runs only when cware reports a cw_code column; otherwise
                        // nothing is queried, but the end time below is still logged. Both blank
                        // ct_loc and NULL ct_loc are excluded, because NULL <> '' is not true in
                        // SQL.
                        if (database_table_fieldnameslookup.Contains("cw_code"))
                        {
                            // Also check [ctran].[ct_loc] <> [cware].[cw_code] if field is NOT NULL and NOT '' must have a record in lookup table
                            SqlDataReader orphans_reader = Database.GetDataReader(
                                "SELECT child.* FROM [ctran] child LEFT OUTER JOIN [cware] parent on child.[ct_loc] = parent.[cw_code] where parent.[cw_code] is null and (child.[ct_loc] <> '') ", "ctran");
                            if (orphans_reader != null)
                            {
                                int batch_count = 0;
                                while (orphans_reader.Read())
                                {
                                    // The message shows the unmatched ct_loc. The batch flag is
                                    // true for the first orphan and after each 100,000 rows, the
                                    // same as in the duplicate check.
                                    HealthCheckerFeedback.LogTableError("ctran", orphans_reader, "Referential integrity issue. No matching record can be found in 'cware' for foreign key '" + orphans_reader["ct_loc"].ToKeyDisplayText() + "'", "id", "Unique ID", batch_count == 0);
                                    batch_count++;
                                    if (batch_count == 100000)
                                    {
                                        batch_count = 0;
                                    }
                                }
                                orphans_reader.Close();
                                orphans_reader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.ctran,cware,Orphans");
                    }

                    // table has 'ct_ref' field and its corresponding parent table exists, check for orphaned records
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && database_table_fieldnames.Contains("ct_ref"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.ctran,cname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        string[] database_table_fieldnameslookup = Database.GetAllFieldNames("cname", "ctran");
                        // The same pattern applies to cname, with ct_ref matched against cn_ref.
                        // Blank or NULL ct_ref values are left out.
                        if (database_table_fieldnameslookup.Contains("cn_ref"))
                        {
                            // Also check [ctran].[ct_ref] <> [cname].[cn_ref] if field is NOT NULL and NOT '' must have a record in lookup table
                            SqlDataReader orphans_reader = Database.GetDataReader(
                                "SELECT child.* FROM [ctran] child LEFT OUTER JOIN [cname] parent on child.[ct_ref] = parent.[cn_ref] where parent.[cn_ref] is null and (child.[ct_ref] <> '') ", "ctran");
                            if (orphans_reader != null)
                            {
                                int batch_count = 0;
                                while (orphans_reader.Read())
                                {
                                    // The message shows the ct_ref that has no cname row.
                                    HealthCheckerFeedback.LogTableError("ctran", orphans_reader, "Referential integrity issue. No matching record can be found in 'cname' for foreign key '" + orphans_reader["ct_ref"].ToKeyDisplayText() + "'", "id", "Unique ID", batch_count == 0);
                                    batch_count++;
                                    if (batch_count == 100000)
                                    {
                                        batch_count = 0;
                                    }
                                }
                                orphans_reader.Close();
                                orphans_reader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.ctran,cname,Orphans");
                    }

                    // table has 'ct_ref' field and 'ct_loc' field, and both corresponding parent table exists, check for orphaned records
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && database_table_fieldnames.Contains("ct_ref") && database_table_fieldnames.Contains("ct_loc"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.ctran,cstwh,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        string[] database_table_fieldnameslookup = Database.GetAllFieldNames("cstwh", "ctran");
                        // The match is on the pair, and rows where either part is blank are left
                        // out. For example, ct_ref ABC with ct_loc W1 is an orphan if cstwh holds
                        // only ABC with W2.
                        if (database_table_fieldnameslookup.Contains("cs_ref") && database_table_fieldnameslookup.Contains("cs_whar"))
                        {
                            // Also check [ctran].[ct_ref]|[ct_loc] <> [cstwh].[cs_ref]|[cs_whar] if field is NOT NULL and NOT '' must have a record in lookup table
                            SqlDataReader orphans_reader = Database.GetDataReader(
                                "SELECT child.* FROM [ctran] child LEFT OUTER JOIN [cstwh] parent on child.[ct_ref] = parent.[cs_ref] and child.[ct_loc] = parent.[cs_whar] where parent.[cs_ref] is null and (child.[ct_ref] <> '' and child.[ct_loc] <> '') ", "ctran");
                            if (orphans_reader != null)
                            {
                                int batch_count = 0;
                                while (orphans_reader.Read())
                                {
                                    // The foreign key is shown as ct_ref and ct_loc joined by a
                                    // bar, for example ABC|W1.
                                    HealthCheckerFeedback.LogTableError("ctran", orphans_reader, "Referential integrity issue. No matching record can be found in 'cstwh' for foreign key '" + orphans_reader["ct_ref"].ToKeyDisplayText() + "|" + orphans_reader["ct_loc"].ToKeyDisplayText() + "'", "id", "Unique ID", batch_count == 0);
                                    batch_count++;
                                    if (batch_count == 100000)
                                    {
                                        batch_count = 0;
                                    }
                                }
                                orphans_reader.Close();
                                orphans_reader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.ctran,cstwh,Orphans");
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.ctran,Orphans");
                }
            }
            // This closes the phase opened at the top of the method. It runs whether or not ctran
            // existed.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
