/*
 * Runs health checks over the Foxpro table cmatch, which the phase label calls G.R.N. lines
 * matched, and reports each problem through HealthCheckerFeedback. The method first reads the
 * table's column names. It uses them, together with DoCheckRule, to decide which checks to run, so
 * rules for columns that are not present are skipped. It then reads every record once to check
 * unreadable values, out-of-range dates, missing values and integer bounds. After that it runs
 * grouped queries for duplicate keys, and left outer joins against cgline and doline for orphaned
 * records. Each stage checks the shared cancellation flag before it starts, and each stage is
 * bracketed by matching start and end timing calls.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data.OleDb;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {


        /// <summary>
        /// Checks one table in four stages, each gated by its rule type: invalid values,
        /// duplicates, orphans against cgline, and orphans against doline. It returns nothing;
        /// every finding is logged as an error or warning against the offending record, with
        /// cm_chref and cm_ciline usually shown as the identifying key.
        /// </summary>
        private void ValidateTable_cmatch()
        {
            // Opens the phase for this table. LogPhaseEnd at the bottom closes it on every path,
            // including when the table does not exist.
            HealthCheckerFeedback.LogPhaseStart("Table cmatch", "cmatch", "G.R.N. Lines Matched");
            // When the table is missing, no checks run and only the phase start and end are
            // logged.
            if ((this.Database.DoesTableExist("cmatch")))
            {
                // Every rule below first tests this name list, so a column that is missing from
                // this copy of the table is never read by name or by ordinal.
                string[] fieldNames = this.Database.GetAllFieldNames("cmatch", "");
                // Define the lists of rules to check
                List<string> notNullFieldList = new List<string>();
                // The not-null checks store bare names rather than ordinals, because those values
                // are later read through the reader's name indexer.
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckNotEmpty) && fieldNames.Contains("id"))
                    notNullFieldList.Add("id");
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckNotEmpty) && fieldNames.Contains("cm_ciline"))
                    notNullFieldList.Add("cm_ciline");
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckNotEmpty) && fieldNames.Contains("cm_dcline"))
                    notNullFieldList.Add("cm_dcline");
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckNotEmpty) && fieldNames.Contains("cm_qty"))
                    notNullFieldList.Add("cm_qty");

                // Check date format
                List<KeyValuePair<int, string>> dateFieldList = new List<KeyValuePair<int, string>>();
                // The reader's query puts RecNo() ahead of all table columns, so a column at index
                // i in fieldNames is read at ordinal i + 1. For example, datecreated at index 3 is
                // read at ordinal 4. This relies on GetAllFieldNames returning columns in the same
                // order as SELECT *.
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckDate) && fieldNames.Contains("datecreated"))
                    dateFieldList.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckDate) && fieldNames.Contains("datemodified"))
                    dateFieldList.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckDate) && fieldNames.Contains("sq_crdate"))
                    dateFieldList.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));

                // Check for empty values
                List<KeyValuePair<int, string>> notEmptyFieldList = new List<KeyValuePair<int, string>>();
                // This list is built without testing any rule, because the switch below tests a
                // different rule type for each column. So the list is not empty whenever any of
                // these columns exists.
                if (fieldNames.Contains("id"))
                    notEmptyFieldList.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));
                if (fieldNames.Contains("datecreated"))
                    notEmptyFieldList.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fieldNames.Contains("datemodified"))
                    notEmptyFieldList.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (fieldNames.Contains("state"))
                    notEmptyFieldList.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));
                if (fieldNames.Contains("cm_ciline"))
                    notEmptyFieldList.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cm_ciline") + 1, "cm_ciline"));
                if (fieldNames.Contains("cm_dcline"))
                    notEmptyFieldList.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cm_dcline") + 1, "cm_dcline"));
                if (fieldNames.Contains("cm_qty"))
                    notEmptyFieldList.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("cm_qty") + 1, "cm_qty"));

                // The full scan runs only if some check has a column to work on. Because the
                // not-empty list ignores rules, the scan still runs when every matching rule is
                // switched off.
                if (notNullFieldList.Count > 0 || dateFieldList.Count > 0 || notEmptyFieldList.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // This timing key must match the LogEndTime call after the scan so that the
                    // invalid-values stage is measured as one span.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.cmatch,Summary,Invalid values");

                    // RecNo() is selected so that logged errors can name the physical record. It
                    // also shifts every table column one ordinal to the right, as the lists above
                    // assume.
                    OleDbDataReader cmatchReader = this.Database.GetDataReader("SELECT RecNo() as recno, * FROM cmatch", "cmatch", "");
                    // If no reader is returned, the scan is skipped, but the end time below is
                    // still logged.
                    if (cmatchReader != null)
                    {
                        int batchCount = 0;
                        // blankKey starts true and is set to false by the first error or warning
                        // logged inside the scan that passes it. So only the first such report for
                        // the whole table gets true. The date checks always pass true instead.
                        Boolean blankKey = true;
                        int batchNumber = 0;
                        string stringToCheck = string.Empty;
                        // Cancellation is checked before each Read, so a cancel stops the scan
                        // between records and control falls through to closing the reader.
                        while (HealthCheckerFeedback.Result.ProcessCancelled == false && cmatchReader.Read())
                        {
                            // Collects columns whose value could not be read in this row, so the
                            // empty and range checks further down can skip them.
                            List<string> invalidFieldList = new List<string>();
                            // Check for null value in primary critical field
                            foreach (string field in notNullFieldList)
                            {
                                try
                                {
                                    // The text is discarded. Converting the value to a string
                                    // forces the provider to decode it, which throws if the stored
                                    // value cannot be read.
                                    stringToCheck = cmatchReader[field].ToString();
                                }
                                catch (System.InvalidOperationException ioEx)
                                {
                                    // This provider message is matched by its start so that the
                                    // report can give the likely cause, a value too large for the
                                    // field, rather than repeating the provider's text.
                                    if (ioEx.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("cmatch", cmatchReader, "Cannot read value from 'cmatch." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "cm_chref|cm_ciline", "GRN Reference|Delivery Line No.", blankKey);
                                    else
                                        HealthCheckerFeedback.LogTableError("cmatch", cmatchReader, "Cannot read value from 'cmatch." + field + "'. Reason: " + ioEx.Message + ".", "cm_chref|cm_ciline", "GRN Reference|Delivery Line No.", blankKey);

                                    // Marking the column here makes the not-empty and range checks
                                    // later in this row skip it, so they do not read the same
                                    // unreadable value again.
                                    invalidFieldList.Add(field);
                                    blankKey = false;
                                }
                                catch (Exception ex)
                                {
                                    // Any other read failure is logged with the exception text.
                                    HealthCheckerFeedback.LogTableError("cmatch", cmatchReader, "Cannot read value from 'cmatch." + field + "'. Reason: " + ex.Message + ".", "cm_chref|cm_ciline", "GRN Reference|Delivery Line No.", blankKey);
                                    blankKey = false;
                                }

                                // batchCount goes up once per column read in this loop, not once
                                // per row. With four not-null columns, for example, a progress
                                // message appears about every 25,000 rows.
                                batchCount++;
                                // At 100,000 the counter resets and the batch number goes up,
                                // giving the messages batch 1, batch 2, and so on.
                                if (batchCount == 100000)
                                {
                                    batchNumber++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchNumber));
                                    batchCount = 0;
                                }
                            }
                            // Check for invalid dates
                            foreach (KeyValuePair<int, string> field in dateFieldList)
                            {
                                // Only non-null dates before 1899 are looked at. A date in 1899 or
                                // later passes without comment.
                                if (!(cmatchReader.IsDBNull(field.Key)) && cmatchReader.GetDateTime(field.Key).Year < 1899)
                                {
                                    DateTime dateVal = cmatchReader.GetDateTime(field.Key);
                                    // The year decides how bad the date is. For example, 1700 is
                                    // logged as an error because it is earlier than 01/01/1753,
                                    // 1800 is logged only as a suspect-date warning, and 1900 is
                                    // not reported at all.
                                    if (dateVal.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("cmatch", cmatchReader, "Invalid date '" + dateVal.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("cmatch", cmatchReader, "Suspect date '" + dateVal.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }
                            // Check for invalid empty fields
                            bool stateIsPosted = fieldNames.Contains("state") && cmatchReader["state"].ToString() == "2";
                            // The stateIsPosted flag computed just above is true when the state
                            // column's text is exactly "2". Each missing-value finding is then
                            // logged as a warning instead of an error. Columns already marked
                            // unreadable in this row are left out of this loop.
                            foreach (KeyValuePair<int, string> field in notEmptyFieldList)
                            {
                                if (!invalidFieldList.Contains(field.Value))
                                {
                                    // Each column gets its own rule: the populated check for id,
                                    // the date columns and state, and integer minimum and maximum
                                    // checks for the line numbers and quantity.
                                    switch (field.Value)
                                    {
                                        case "id":
                                            // All four populated checks run only when the
                                            // CheckPopulated rule is enabled, even though the
                                            // columns were added to the list without testing it.
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.CheckPopulated))
                                            {
                                                // A null id always counts as empty. A zero id counts
                                                // as empty only outside a pre-migration check, so
                                                // zero ids are accepted before migration.
                                                if (cmatchReader.IsDBNull(field.Key) || (cmatchReader.GetDecimalSafe(field.Key) == 0 && this.IsPreMigrationHealthCheck == false))
                                                {
                                                    // The same message is used for both levels; only the
                                                    // severity changes with the state value.
                                                    if (stateIsPosted)
                                                        HealthCheckerFeedback.LogTableWarning("cmatch", cmatchReader, "Field 'cmatch.id' value is empty but should have a value", "cm_chref|cm_ciline", "GRN Reference|Delivery Line No.", blankKey);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("cmatch", cmatchReader, "Field 'cmatch.id' value is empty but should have a value", "cm_chref|cm_ciline", "GRN Reference|Delivery Line No.", blankKey);
                                                    blankKey = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.CheckPopulated))
                                            {
                                                // A date counts as empty when it is null or equals
                                                // VariantBlankDate, the value compared against for a
                                                // blank date.
                                                if (cmatchReader.IsDBNull(field.Key) || cmatchReader.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (stateIsPosted)
                                                        HealthCheckerFeedback.LogTableWarning("cmatch", cmatchReader, "Field 'cmatch.datecreated' value is empty but should have a value", "cm_chref|cm_ciline", "GRN Reference|Delivery Line No.", blankKey);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("cmatch", cmatchReader, "Field 'cmatch.datecreated' value is empty but should have a value", "cm_chref|cm_ciline", "GRN Reference|Delivery Line No.", blankKey);
                                                    blankKey = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.CheckPopulated))
                                            {
                                                // Same test as datecreated, applied to the
                                                // modification date.
                                                if (cmatchReader.IsDBNull(field.Key) || cmatchReader.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (stateIsPosted)
                                                        HealthCheckerFeedback.LogTableWarning("cmatch", cmatchReader, "Field 'cmatch.datemodified' value is empty but should have a value", "cm_chref|cm_ciline", "GRN Reference|Delivery Line No.", blankKey);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("cmatch", cmatchReader, "Field 'cmatch.datemodified' value is empty but should have a value", "cm_chref|cm_ciline", "GRN Reference|Delivery Line No.", blankKey);
                                                    blankKey = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.CheckPopulated))
                                            {
                                                // A state of null or 0 counts as missing; any other
                                                // number passes.
                                                if (cmatchReader.IsDBNull(field.Key) || cmatchReader.GetInt16Safe(field.Key) == 0)
                                                {
                                                    if (stateIsPosted)
                                                        HealthCheckerFeedback.LogTableWarning("cmatch", cmatchReader, "Field 'cmatch.state' value is empty but should have a value", "cm_chref|cm_ciline", "GRN Reference|Delivery Line No.", blankKey);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("cmatch", cmatchReader, "Field 'cmatch.state' value is empty but should have a value", "cm_chref|cm_ciline", "GRN Reference|Delivery Line No.", blankKey);
                                                    blankKey = false;
                                                }
                                            }
                                            break;
                                        case "cm_ciline":
                                            // The minimum and maximum tests are separate rules, so
                                            // either one can be enabled without the other.
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.CheckIntegerMin))
                                            {
                                                if (!(cmatchReader.IsDBNull(field.Key)))
                                                {
                                                    decimal fieldValue = cmatchReader.GetDecimalSafe(field.Key);
                                                    decimal checkRule = -999999;
                                                    // Zero is skipped before the comparison, and nulls
                                                    // are skipped just above, so only a real non-zero
                                                    // value can fail. For example, -1000000 is below
                                                    // -999999 and is logged, while -999999 itself
                                                    // passes.
                                                    if (fieldValue != decimal.Zero && cmatchReader.FieldValueIsLess<decimal>(field.Key, checkRule))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cmatch", cmatchReader, string.Format("Field 'cmatch.cm_ciline' value '{0}' is less than the allowed minimum value '-999999' that should be stored in the database field", fieldValue), "cm_chref|cm_ciline", "GRN Reference|Delivery Line No.", blankKey);
                                                        blankKey = false;
                                                    }
                                                }
                                            }
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.CheckIntegerMax))
                                            {
                                                if (!(cmatchReader.IsDBNull(field.Key)))
                                                {
                                                    decimal fieldValue = cmatchReader.GetDecimalSafe(field.Key);
                                                    decimal checkRule = 9999999;
                                                    // For example, 10000000 is greater than 9999999 and
                                                    // is logged, while 9999999 passes. The comparison is
                                                    // left to FieldValueIsGreater on the reader ordinal,
                                                    // and fieldValue is used only for the message.
                                                    if (fieldValue != decimal.Zero && cmatchReader.FieldValueIsGreater<decimal>(field.Key, checkRule))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cmatch", cmatchReader, string.Format("Field 'cmatch.cm_ciline' value '{0}' is greater than the allowed maximum value '9999999' that should be stored in the database field", fieldValue), "cm_chref|cm_ciline", "GRN Reference|Delivery Line No.", blankKey);
                                                        blankKey = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "cm_dcline":
                                            // cm_dcline uses the same bounds as cm_ciline, -999999
                                            // to 9999999, and the same skipping of null and zero.
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.CheckIntegerMin))
                                            {
                                                if (!(cmatchReader.IsDBNull(field.Key)))
                                                {
                                                    decimal fieldValue = cmatchReader.GetDecimalSafe(field.Key);
                                                    decimal checkRule = -999999;
                                                    if (fieldValue != decimal.Zero && cmatchReader.FieldValueIsLess<decimal>(field.Key, checkRule))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cmatch", cmatchReader, string.Format("Field 'cmatch.cm_dcline' value '{0}' is less than the allowed minimum value '-999999' that should be stored in the database field", fieldValue), "cm_chref|cm_ciline", "GRN Reference|Delivery Line No.", blankKey);
                                                        blankKey = false;
                                                    }
                                                }
                                            }
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.CheckIntegerMax))
                                            {
                                                if (!(cmatchReader.IsDBNull(field.Key)))
                                                {
                                                    decimal fieldValue = cmatchReader.GetDecimalSafe(field.Key);
                                                    decimal checkRule = 9999999;
                                                    if (fieldValue != decimal.Zero && cmatchReader.FieldValueIsGreater<decimal>(field.Key, checkRule))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cmatch", cmatchReader, string.Format("Field 'cmatch.cm_dcline' value '{0}' is greater than the allowed maximum value '9999999' that should be stored in the database field", fieldValue), "cm_chref|cm_ciline", "GRN Reference|Delivery Line No.", blankKey);
                                                        blankKey = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "cm_qty":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.CheckIntegerMin))
                                            {
                                                if (!(cmatchReader.IsDBNull(field.Key)))
                                                {
                                                    decimal fieldValue = cmatchReader.GetDecimalSafe(field.Key);
                                                    // The quantity allows a wider range, -99999999 to
                                                    // 999999999. For example, -100000000 fails the
                                                    // minimum test and 1000000000 fails the maximum
                                                    // test.
                                                    decimal checkRule = -99999999;
                                                    if (fieldValue != decimal.Zero && cmatchReader.FieldValueIsLess<decimal>(field.Key, checkRule))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cmatch", cmatchReader, string.Format("Field 'cmatch.cm_qty' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", fieldValue), "cm_chref|cm_ciline", "GRN Reference|Delivery Line No.", blankKey);
                                                        blankKey = false;
                                                    }
                                                }
                                            }
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.CheckIntegerMax))
                                            {
                                                if (!(cmatchReader.IsDBNull(field.Key)))
                                                {
                                                    decimal fieldValue = cmatchReader.GetDecimalSafe(field.Key);
                                                    decimal checkRule = 999999999;
                                                    if (fieldValue != decimal.Zero && cmatchReader.FieldValueIsGreater<decimal>(field.Key, checkRule))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cmatch", cmatchReader, string.Format("Field 'cmatch.cm_qty' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", fieldValue), "cm_chref|cm_ciline", "GRN Reference|Delivery Line No.", blankKey);
                                                        blankKey = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // The reader is closed only after the loop ends, whether it ran to the end
                        // or stopped on cancellation, which releases the table before the
                        // duplicate and orphan queries open it again.
                        cmatchReader.Close();
                        cmatchReader = null;
                    }
                    // Closes the timing span opened before the scan. This call is reached even
                    // when no reader was returned.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.cmatch,Summary,Invalid values");
                }

                // Check for duplicates
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckDuplicateRecords))
                {
                    // One timing span covers both duplicate queries below.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.cmatch,Summary,Duplicates");
                    // The composite-key check needs both key columns; if either is missing, this
                    // query is skipped.
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (fieldNames.Contains("cm_chref")) && (fieldNames.Contains("cm_ciline")))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Each returned row is one cm_chref and cm_ciline pair that appears more
                        // than once, so a pair stored three times is reported once, not three
                        // times.
                        OleDbDataReader cmatchReader = this.Database.GetDataReader("SELECT cm_chref, cm_ciline, count(*) FROM cmatch GROUP BY cm_chref, cm_ciline HAVING count(*) > 1", "cmatch", "");
                        if (cmatchReader != null)
                        {
                            int batchCount = 0;
                            while (cmatchReader.Read())
                            {
                                // The last argument is true for the first row and again after
                                // every 100,000 rows, when the counter goes back to zero. That
                                // means rows 1, 100001, and so on.
                                HealthCheckerFeedback.LogTableError("cmatch", cmatchReader, string.Format("Duplicate values '{0}' found in 'cm_chref|cm_ciline'. This should be unique.", cmatchReader.GetExpression("cm_chref|cm_ciline")), "cm_chref|cm_ciline", "GRN Reference|Delivery Line No.", batchCount == 0);
                                batchCount++;
                                if (batchCount == 100000)
                                    batchCount = 0;
                            }
                            cmatchReader.Close();
                            cmatchReader = null;
                        }
                    }
                    // The id check is skipped in a pre-migration run, matching the scan above,
                    // where zero ids are accepted before migration.
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (!IsPreMigrationHealthCheck) && (fieldNames.Contains("id")))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Groups on id alone, so many rows sharing the same id, zero for example,
                        // would be reported as one duplicate value.
                        OleDbDataReader cmatchReader = this.Database.GetDataReader("SELECT id, count(*) FROM cmatch GROUP BY id HAVING count(*) > 1", "cmatch", "");
                        if (cmatchReader != null)
                        {
                            int batchCount = 0;
                            while (cmatchReader.Read())
                            {
                                HealthCheckerFeedback.LogTableError("cmatch", cmatchReader, string.Format("Duplicate values '{0}' found in 'id'. This should be unique.", cmatchReader.GetExpression("id")), "id", "Id", batchCount == 0);
                                batchCount++;
                                if (batchCount == 100000)
                                    batchCount = 0;
                            }
                            cmatchReader.Close();
                            cmatchReader = null;
                        }
                    }
                    // Closes the duplicates timing span. It is logged even when cancellation
                    // skipped both queries.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.cmatch,Summary,Duplicates");
                }

                // Check for orphaned records
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckOrphanedRecords))
                {
                    // The cgline check needs both child key columns; the parent's columns are
                    // tested separately below.
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (fieldNames.Contains("cm_chref")) && (fieldNames.Contains("cm_ciline")))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.cmatch,cgline,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        // The parent's columns are read before the join is built, so the query
                        // never refers to a cgline column that is not there.
                        string[] ParentFieldNames = this.Database.GetAllFieldNames("cgline", "cmatch");
                        if (ParentFieldNames.Contains("ci_chref") && ParentFieldNames.Contains("ci_line"))
                        {
                            // The left outer join keeps child rows that have no matching parent,
                            // and IsNull on the parent key selects exactly those rows. Rows whose
                            // reference is empty and whose line is 0 are left out, so a blank link
                            // is not reported as an orphan.
                            OleDbDataReader BatchCountReader = this.Database.GetDataReader("SELECT RecNo() as recno, child.* FROM cmatch child LEFT OUTER JOIN cgline parent on child.cm_chref == parent.ci_chref and child.cm_ciline == parent.ci_line where IsNull(parent.ci_chref) and (child.cm_chref != \"\" or child.cm_ciline != 0) ", "cmatch", "");
                            if (BatchCountReader != null)
                            {
                                int batchCount = 0;
                                while (BatchCountReader.Read())
                                {
                                    // Both parts of the missing foreign key are formatted with
                                    // ToKeyDisplayText and joined with a bar, for example as
                                    // reference|line.
                                    HealthCheckerFeedback.LogTableError("cmatch", BatchCountReader, "Referential integrity issue. No matching record can be found in 'cgline' for foreign key '" + BatchCountReader["cm_chref"].ToKeyDisplayText() + "|" + BatchCountReader["cm_ciline"].ToKeyDisplayText() + "'", "cm_chref|cm_ciline", "GRN Reference|Delivery Line No.", batchCount == 0);
                                    batchCount++;
                                    if (batchCount == 100000)
                                        batchCount = 0;
                                }
                                BatchCountReader.Close();
                                BatchCountReader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.cmatch,cgline,Orphans");
                    }
                    // The second orphan check follows the delivery reference and line to doline,
                    // with its own timing span and its own test of the columns it needs.
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (fieldNames.Contains("cm_dcref")) && (fieldNames.Contains("cm_dcline")))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.cmatch,doline,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        string[] ParentFieldNames = this.Database.GetAllFieldNames("doline", "cmatch");
                        if (ParentFieldNames.Contains("do_dcref") && ParentFieldNames.Contains("do_dcline"))
                        {
                            // This uses the same join pattern as the cgline check. A row is
                            // reported only when no doline row matches both do_dcref and
                            // do_dcline, and rows whose cm_dcref is empty and whose cm_dcline is 0
                            // are left out.
                            OleDbDataReader BatchCountReader = this.Database.GetDataReader("SELECT RecNo() as recno, child.* FROM cmatch child LEFT OUTER JOIN doline parent on child.cm_dcref == parent.do_dcref and child.cm_dcline == parent.do_dcline where IsNull(parent.do_dcref) and (child.cm_dcref != \"\" or child.cm_dcline != 0) ", "cmatch", "");
                            if (BatchCountReader != null)
                            {
                                int batchCount = 0;
                                while (BatchCountReader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("cmatch", BatchCountReader, "Referential integrity issue. No matching record can be found in 'doline' for foreign key '" + BatchCountReader["cm_dcref"].ToKeyDisplayText() + "|" + BatchCountReader["cm_dcline"].ToKeyDisplayText() + "'", "cm_chref|cm_ciline", "GRN Reference|Delivery Line No.", batchCount == 0);
                                    batchCount++;
                                    if (batchCount == 100000)
                                        batchCount = 0;
                                }
                                BatchCountReader.Close();
                                BatchCountReader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.cmatch,doline,Orphans");
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.cmatch,Orphans");
                }
            }
            // Ends the phase opened at the start of the method, and runs whether or not the table
            // existed.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
