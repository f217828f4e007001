/*
 * Runs the health checks for the htrtrn table of a FoxPro company database and reports each
 * finding through HealthCheckerFeedback as an error or a warning tied to the row's id. The one
 * method first reads the table's field names. From the rule types that DoCheckRule enables, it
 * builds lists of fields to test. It then makes one forward pass over every row, looking for
 * unreadable values, very old dates, empty required fields and out-of-range numbers. After that
 * pass it runs a grouped query for duplicate ids, then left-join queries for child rows whose
 * foreign key has no parent in htrain, wparm or wname. Each later stage checks ProcessCancelled
 * before it starts, and the row pass also checks it before each row.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using System.Collections.Generic;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Table healthcheckers

        /// <summary>
        /// Opens and closes one feedback phase for htrtrn. Every check inside is skipped when the
        /// table is absent, but the phase start and phase end are always logged as a pair.
        /// </summary>
        void ValidateTable_htrtrn()
        {
            HealthCheckerFeedback.LogPhaseStart("Table htrtrn", "htrtrn", "Training Records");

            // When the table is missing, no check runs and no finding is logged; control goes
            // straight to LogPhaseEnd.
            if (Database.DoesTableExist("htrtrn"))
            {
                // The array keeps the table's column order, so a field's position here plus one is
                // its ordinal in readers that select RecNo() before the table's own columns.
                string[] fieldInformation = Database.GetAllFieldNames("htrtrn");

                // Is Blank check List
                List<string> fieldIsBlankList = new List<string>();
                // Fields in this list are read once per row only to find values the provider
                // cannot convert. A field that is not in the table is left out, so reading it by
                // name cannot fail for that reason.
                if (DoCheckRule(HealthCheckerRuleTypes.IsBlank) && fieldInformation.Contains("id")) fieldIsBlankList.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.IsBlank) && fieldInformation.Contains("hn_days")) fieldIsBlankList.Add("hn_days");
                if (DoCheckRule(HealthCheckerRuleTypes.IsBlank) && fieldInformation.Contains("hn_ecosts")) fieldIsBlankList.Add("hn_ecosts");
                if (DoCheckRule(HealthCheckerRuleTypes.IsBlank) && fieldInformation.Contains("hn_ccosts")) fieldIsBlankList.Add("hn_ccosts");

                // DateField check List
                List<KeyValuePair<int, string>> dateFieldCheckList = new List<KeyValuePair<int, string>>();
                // Each entry pairs a reader ordinal with a field name. The ordinal is the array
                // index plus one because column 0 of the scan is recno. Example: if datecreated is
                // at index 1 in fieldInformation, the reader reads it at ordinal 2.
                if (DoCheckRule(HealthCheckerRuleTypes.DateField) && fieldInformation.Contains("datecreated")) dateFieldCheckList.Add(new KeyValuePair<int, string>(fieldInformation.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateField) && fieldInformation.Contains("datemodified")) dateFieldCheckList.Add(new KeyValuePair<int, string>(fieldInformation.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateField) && fieldInformation.Contains("hn_fdate")) dateFieldCheckList.Add(new KeyValuePair<int, string>(fieldInformation.GetArrayIndex("hn_fdate") + 1, "hn_fdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateField) && fieldInformation.Contains("hn_tdate")) dateFieldCheckList.Add(new KeyValuePair<int, string>(fieldInformation.GetArrayIndex("hn_tdate") + 1, "hn_tdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateField) && fieldInformation.Contains("sq_crdate")) dateFieldCheckList.Add(new KeyValuePair<int, string>(fieldInformation.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateField) && fieldInformation.Contains("sq_amdate")) dateFieldCheckList.Add(new KeyValuePair<int, string>(fieldInformation.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateField) && fieldInformation.Contains("hn_review")) dateFieldCheckList.Add(new KeyValuePair<int, string>(fieldInformation.GetArrayIndex("hn_review") + 1, "hn_review"));

                // Field display text lookup
                List<KeyValuePair<int, string>> displayIndexList = new List<KeyValuePair<int, string>>();
                // Unlike the two lists above, these entries are added whenever the field exists,
                // whatever rules are enabled. The rule tests are made per row inside the switch
                // below, so the scan still runs when only Min, Max or Scrutiny is on.
                if (fieldInformation.Contains("id")) displayIndexList.Add(new KeyValuePair<int, string>(fieldInformation.GetArrayIndex("id") + 1, "id"));
                if (fieldInformation.Contains("datecreated")) displayIndexList.Add(new KeyValuePair<int, string>(fieldInformation.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fieldInformation.Contains("datemodified")) displayIndexList.Add(new KeyValuePair<int, string>(fieldInformation.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (fieldInformation.Contains("state")) displayIndexList.Add(new KeyValuePair<int, string>(fieldInformation.GetArrayIndex("state") + 1, "state"));
                if (fieldInformation.Contains("hn_ref")) displayIndexList.Add(new KeyValuePair<int, string>(fieldInformation.GetArrayIndex("hn_ref") + 1, "hn_ref"));
                if (fieldInformation.Contains("hn_days")) displayIndexList.Add(new KeyValuePair<int, string>(fieldInformation.GetArrayIndex("hn_days") + 1, "hn_days"));
                if (fieldInformation.Contains("hn_ecosts")) displayIndexList.Add(new KeyValuePair<int, string>(fieldInformation.GetArrayIndex("hn_ecosts") + 1, "hn_ecosts"));
                if (fieldInformation.Contains("hn_ccosts")) displayIndexList.Add(new KeyValuePair<int, string>(fieldInformation.GetArrayIndex("hn_ccosts") + 1, "hn_ccosts"));

                // Checks on individual fields
                if ((fieldIsBlankList.Count > 0) || (dateFieldCheckList.Count > 0) || (displayIndexList.Count > 0))
                {
                    // Reached when at least one list has an entry. That holds whenever any of the
                    // listed fields exists, because the display list does not depend on the rules.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.htrtrn,Summary,Invalid values");
                    // Selecting RecNo() first puts the FoxPro record number at ordinal 0, which is
                    // why every stored ordinal above is shifted by one.
                    OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM htrtrn", "htrtrn");
                    // When no reader comes back, the row checks are skipped, but the end time
                    // below is still logged so the start and end timings stay paired.
                    if (!(reader is null))
                    {
                        int rowCounter = 0;
                        // firstIntegrityIssue stays true only until the scan logs its first read
                        // failure or field-check issue. It is passed to each such log call so the
                        // feedback can tell the first issue apart from the rest.
                        bool firstIntegrityIssue = true;
                        var batch = 0;
                        string valueCheck = string.Empty;

                        // Cancellation is checked before each row, so a cancel stops the scan
                        // between rows, and the reader is still closed after the loop.
                        while ((!HealthCheckerFeedback.Result.ProcessCancelled) && (reader.Read()))
                        {
                            // Holds, for this row only, the fields whose read threw
                            // InvalidOperationException. The switch below skips them, so a value
                            // that cannot be read is not read again and reported a second time.
                            List<string> fieldsWithCastErrors = new List<string>();
                            
                            foreach (string fieldName in fieldIsBlankList)
                            {
                                // Check if field access causes issues
                                try
                                {
                                    // The string is not used further. The read is made so that a
                                    // value the provider cannot convert throws here, where it can
                                    // be logged against the row instead of stopping the scan.
                                    valueCheck = reader[fieldName].ToString();
                                }
                                catch (InvalidOperationException oex)
                                {
                                    // The provider's message about failing to determine a Decimal
                                    // value is replaced with plainer text that names the field.
                                    // Any other InvalidOperationException message is quoted as
                                    // given.
                                    if (oex.Message.StartsWith("The provider could not determine the Decimal value")) HealthCheckerFeedback.LogTableError("htrtrn", reader, "Cannot read value from 'htrtrn." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", firstIntegrityIssue);
                                    else HealthCheckerFeedback.LogTableError("htrtrn", reader, "Cannot read value from 'htrtrn." + fieldName + "'. Reason: " + oex.Message + ".", "id", "Unique ID", firstIntegrityIssue);
                                    // Only this branch marks the field, so a field whose read
                                    // fails with any other exception type is still tried by the
                                    // switch below.
                                    fieldsWithCastErrors.Add(fieldName);
                                    firstIntegrityIssue = false;
                                }
                                catch (Exception ex)
                                {
                                    // Any other exception is logged with its own message, and the
                                    // loop moves on to the next field in the list.
                                    HealthCheckerFeedback.LogTableError("htrtrn", reader, "Cannot read value from 'htrtrn." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Unique ID", firstIntegrityIssue);
                                    firstIntegrityIssue = false;
                                }

                                // Track number of records checked
                                rowCounter++;
                                // The counter rises once for each blank-list field read. Every
                                // 100000 increments, the batch number goes up, a progress message
                                // is logged and the counter restarts from zero. Example: with four
                                // fields in the list, 25000 rows give 100000 increments and log
                                // batch 1.
                                if (rowCounter == 100000)
                                {
                                    batch++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batch));
                                    rowCounter = 0;
                                }
                            }

                            // Year less than 1899 - date check
                            foreach (KeyValuePair<int, string> fieldPair in dateFieldCheckList)
                            {
                                // Null dates are skipped. A value is tested only when its year is
                                // below 1899, and it is read again for the message.
                                if (!reader.IsDBNull(fieldPair.Key) && (reader.GetDateTime(fieldPair.Key).Year < 1899))
                                {
                                    DateTime fieldValue = reader.GetDateTime(fieldPair.Key);
                                    // Years below 1753 are logged as errors, and years 1753 to
                                    // 1898 as warnings; 1899 onward passes. Example: 15/06/1700
                                    // gives an error and 15/06/1800 gives a warning. These calls
                                    // pass true for the first-issue argument and leave
                                    // firstIntegrityIssue unchanged.
                                    if (fieldValue.Year < 1753) HealthCheckerFeedback.LogTableError("htrtrn", reader, "Invalid date '" + fieldValue.ToString("dd/MM/yyyy") + "' in field '" + fieldPair.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else HealthCheckerFeedback.LogTableWarning("htrtrn", reader, "Suspect date '" + fieldValue.ToString("dd/MM/yyyy") + "' in field '" + fieldPair.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // Could vary the logging based on whether the record is locked
                            bool isRecordLocked = (fieldInformation.Contains("state") && (reader["state"].ToString() == "2"));

                            // Blank scrutiny display text lookup
                            foreach (KeyValuePair<int, string> fieldPair in displayIndexList)
                            {
                                // A field whose read failed earlier in this row with
                                // InvalidOperationException is skipped for the rest of this row
                                // only; later rows test it again.
                                if (!fieldsWithCastErrors.Contains(fieldPair.Value))
                                {
                                    // Scrutiny cases log an empty value as an error, lowered to a
                                    // warning when the row's state is "2". Min and Max cases
                                    // always log warnings, whatever the state.
                                    switch (fieldPair.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Scrutiny))
                                            {
                                                // Null is always flagged, while zero is flagged only
                                                // outside a pre-migration check. Example: an id of 0
                                                // is reported in a normal check and accepted in a
                                                // pre-migration one.
                                                if (reader.IsDBNull(fieldPair.Key) || (reader.GetDecimalSafe(fieldPair.Key) == 0M && !IsPreMigrationHealthCheck))
                                                {
                                                    if (isRecordLocked) HealthCheckerFeedback.LogTableWarning("htrtrn", reader, "Field 'htrtrn.id' value is empty but should have a value", "id", "Unique ID", firstIntegrityIssue);
                                                    else HealthCheckerFeedback.LogTableError("htrtrn", reader, "Field 'htrtrn.id' value is empty but should have a value", "id", "Unique ID", firstIntegrityIssue);
                                                    firstIntegrityIssue = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Scrutiny))
                                            {
                                                // A date equal to VariantBlankDate counts as empty,
                                                // just as null does.
                                                if (reader.IsDBNull(fieldPair.Key) || reader.GetDateTime(fieldPair.Key) == VariantBlankDate)
                                                {
                                                    if (isRecordLocked) HealthCheckerFeedback.LogTableWarning("htrtrn", reader, "Field 'htrtrn.datecreated' value is empty but should have a value", "id", "Unique ID", firstIntegrityIssue);
                                                    else HealthCheckerFeedback.LogTableError("htrtrn", reader, "Field 'htrtrn.datecreated' value is empty but should have a value", "id", "Unique ID", firstIntegrityIssue);
                                                    firstIntegrityIssue = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Scrutiny))
                                            {
                                                if (reader.IsDBNull(fieldPair.Key) || reader.GetDateTime(fieldPair.Key) == VariantBlankDate)
                                                {
                                                    if (isRecordLocked) HealthCheckerFeedback.LogTableWarning("htrtrn", reader, "Field 'htrtrn.datemodified' value is empty but should have a value", "id", "Unique ID", firstIntegrityIssue);
                                                    else HealthCheckerFeedback.LogTableError("htrtrn", reader, "Field 'htrtrn.datemodified' value is empty but should have a value", "id", "Unique ID", firstIntegrityIssue);
                                                    firstIntegrityIssue = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Scrutiny))
                                            {
                                                // GetInt16Safe reads state as a short, and 0 counts
                                                // as empty, just as null does.
                                                if (reader.IsDBNull(fieldPair.Key) || reader.GetInt16Safe(fieldPair.Key) == 0)
                                                {
                                                    if (isRecordLocked) HealthCheckerFeedback.LogTableWarning("htrtrn", reader, "Field 'htrtrn.state' value is empty but should have a value", "id", "Unique ID", firstIntegrityIssue);
                                                    else HealthCheckerFeedback.LogTableError("htrtrn", reader, "Field 'htrtrn.state' value is empty but should have a value", "id", "Unique ID", firstIntegrityIssue);
                                                    firstIntegrityIssue = false;
                                                }
                                            }
                                            break;
                                        case "hn_ref":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Scrutiny))
                                            {
                                                // A null, or a value that GetStringSafe returns as
                                                // an empty string, counts as empty.
                                                if (reader.IsDBNull(fieldPair.Key) || reader.GetStringSafe(fieldPair.Key) == "")
                                                {
                                                    if (isRecordLocked) HealthCheckerFeedback.LogTableWarning("htrtrn", reader, "Field 'htrtrn.hn_ref' value is empty but should have a value", "id", "Unique ID", firstIntegrityIssue);
                                                    else HealthCheckerFeedback.LogTableError("htrtrn", reader, "Field 'htrtrn.hn_ref' value is empty but should have a value", "id", "Unique ID", firstIntegrityIssue);
                                                    firstIntegrityIssue = false;
                                                }
                                            }
                                            break;
                                        case "hn_days":
                                            // Min and Max are separate rules, each tested only
                                            // when it is enabled. A null value skips both.
                                            if (DoCheckRule(HealthCheckerRuleTypes.Min))
                                            {
                                                if (!reader.IsDBNull(fieldPair.Key))
                                                {
                                                    Decimal clean_value = reader.GetDecimalSafe(fieldPair.Key);
                                                    Decimal minimum_value = new Decimal(-99999);
                                                    // Zero is never tested against the bound, and the
                                                    // comparison is made by FieldValueIsLess on the
                                                    // reader's value rather than on clean_value, which
                                                    // is used only in the message. Example: an hn_days
                                                    // of -100000 is below -99999 and gives a warning.
                                                    if (clean_value != 0M && reader.FieldValueIsLess(fieldPair.Key, minimum_value))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("htrtrn", reader, string.Format("Field 'htrtrn.hn_days' value '{0}' is less than the expected minimum value '-99999' for this field", clean_value), "id", "Unique ID", firstIntegrityIssue);
                                                        firstIntegrityIssue = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.Max))
                                            {
                                                if (!reader.IsDBNull(fieldPair.Key))
                                                {
                                                    Decimal clean_value = reader.GetDecimalSafe(fieldPair.Key);
                                                    Decimal maximum_value = new Decimal(999999);
                                                    // Example: an hn_days of 1000000, which
                                                    // FieldValueIsGreater finds above 999999, is logged
                                                    // as a warning that quotes clean_value.
                                                    if (clean_value != 0M && reader.FieldValueIsGreater(fieldPair.Key, maximum_value))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("htrtrn", reader, string.Format("Field 'htrtrn.hn_days' value '{0}' is greater than the expected maximum value '999999' for this field", clean_value), "id", "Unique ID", firstIntegrityIssue);
                                                        firstIntegrityIssue = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "hn_ecosts":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Min))
                                            {
                                                if (!reader.IsDBNull(fieldPair.Key))
                                                {
                                                    Decimal clean_value = reader.GetDecimalSafe(fieldPair.Key);
                                                    // The cost fields use the bounds -999999999 and
                                                    // 9999999999, so the allowed range reaches further
                                                    // above zero than below it. The same zero skip
                                                    // applies.
                                                    Decimal minimum_value = new Decimal(-999999999);
                                                    if (clean_value != 0M && reader.FieldValueIsLess(fieldPair.Key, minimum_value))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("htrtrn", reader, string.Format("Field 'htrtrn.hn_ecosts' value '{0}' is less than the expected minimum value '-999999999' for this field", clean_value), "id", "Unique ID", firstIntegrityIssue);
                                                        firstIntegrityIssue = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.Max))
                                            {
                                                if (!reader.IsDBNull(fieldPair.Key))
                                                {
                                                    Decimal clean_value = reader.GetDecimalSafe(fieldPair.Key);
                                                    // The maximum is built from a long because
                                                    // 9999999999 is larger than an int can hold.
                                                    Decimal maximum_value = new Decimal(9999999999L);
                                                    if (clean_value != 0M && reader.FieldValueIsGreater(fieldPair.Key, maximum_value))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("htrtrn", reader, string.Format("Field 'htrtrn.hn_ecosts' value '{0}' is greater than the expected maximum value '9999999999' for this field", clean_value), "id", "Unique ID", firstIntegrityIssue);
                                                        firstIntegrityIssue = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "hn_ccosts":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Min))
                                            {
                                                if (!reader.IsDBNull(fieldPair.Key))
                                                {
                                                    Decimal clean_value = reader.GetDecimalSafe(fieldPair.Key);
                                                    Decimal minimum_value = new Decimal(-999999999);
                                                    if (clean_value != 0M && reader.FieldValueIsLess(fieldPair.Key, minimum_value))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("htrtrn", reader, string.Format("Field 'htrtrn.hn_ccosts' value '{0}' is less than the expected minimum value '-999999999' for this field", clean_value), "id", "Unique ID", firstIntegrityIssue);
                                                        firstIntegrityIssue = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.Max))
                                            {
                                                if (!reader.IsDBNull(fieldPair.Key))
                                                {
                                                    Decimal clean_value = reader.GetDecimalSafe(fieldPair.Key);
                                                    Decimal maximum_value = new Decimal(9999999999L);
                                                    if (clean_value != 0M && reader.FieldValueIsGreater(fieldPair.Key, maximum_value))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("htrtrn", reader, string.Format("Field 'htrtrn.hn_ccosts' value '{0}' is greater than the expected maximum value '9999999999' for this field", clean_value), "id", "Unique ID", firstIntegrityIssue);
                                                        firstIntegrityIssue = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }   // end switch value
                                }   // end if column is not blank
                            }   // end foreach field being checked
                        }   // end while reader.Read
                        // The reader is closed whether the loop ended at the last row or on
                        // cancellation.
                        reader.Close();
                        reader = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.htrtrn,Summary,Invalid values");
                }

                // Duplicates
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicate))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.htrtrn,Summary,Duplicates");
                    // Duplicates are not checked in a pre-migration health check, after a cancel,
                    // or when the table has no id field. The start and end times are logged in
                    // each of these cases.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldInformation.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage($"Checking for duplicates");

                        // Grouping by id and keeping groups whose count is above one returns one
                        // row per repeated id value, not one per repeated record. Example: three
                        // rows sharing id 5 yield a single row that reports 5.
                        OleDbDataReader reader = Database.GetDataReader("SELECT id, count(*) FROM htrtrn GROUP BY id HAVING count(*) > 1", "htrtrn");
                        if (!(reader is null))
                        {
                            int rowCounter = 0;
                            while (reader.Read())
                            {
                                // The last argument is true for the first duplicate and again each
                                // time the counter wraps, so rows 1, 100001 and so on are passed
                                // as first.
                                HealthCheckerFeedback.LogTableError("htrtrn", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", rowCounter == 0);
                                rowCounter++;
                                if (rowCounter == 100000) rowCounter = 0;
                            }   // endwhile
                            reader.Close();
                            reader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.htrtrn,Summary,Duplicates");
                }

                // Orphaned records
                if (DoCheckRule(HealthCheckerRuleTypes.Orphan))
                {
                    // One reader variable is shared by the three parent checks below. Each check
                    // opens, drains and closes its own query before the next one starts.
                    OleDbDataReader reader;

                    // Each orphan check needs the child's foreign key column here and the parent's
                    // key column below, and is skipped if either is missing. When the child column
                    // exists, its start and end times are logged even if the parent column is
                    // absent.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldInformation.Contains("hn_code"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.htrtrn,htrain,Orphans");

                        HealthCheckerFeedback.LogPhaseMessage($"Checking for orphaned records");
                        // The parent's field names are read so that the join runs only when the
                        // key column exists in the parent table.
                        string[] htrainFieldInformation = Database.GetAllFieldNames("htrain", "htrtrn");
                        if (htrainFieldInformation.Contains("ht_code"))
                        {
                            // The left outer join keeps child rows with no matching parent, for
                            // which parent.ht_code is null. Rows whose hn_code is an empty string
                            // are excluded, so a blank foreign key is not reported as an orphan.
                            reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM htrtrn child LEFT OUTER JOIN htrain parent on child.hn_code == parent.ht_code where IsNull(parent.ht_code) and (child.hn_code != \"\") ", "htrtrn");
                            if (!(reader is null))
                            {
                                int rowCounter = 0;
                                while (reader.Read())
                                {
                                    // The first-row flag follows the same wrap rule as the
                                    // duplicate report. The message shows the key through
                                    // ToKeyDisplayText, and the row is identified by its id.
                                    HealthCheckerFeedback.LogTableError("htrtrn", reader, $"Referential integrity issue. No matching record can be found in 'htrain' for foreign key '" + reader["hn_code"].ToKeyDisplayText() + "'", "id", "Unique ID", rowCounter == 0);
                                    rowCounter++;
                                    if (rowCounter == 100000) rowCounter = 0;
                                }   // endwhile
                                reader.Close();
                                reader = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.htrtrn,htrain,Orphans");
                    }

                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldInformation.Contains("hn_group"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.htrtrn,wparm,Orphans");

                        HealthCheckerFeedback.LogPhaseMessage($"Checking for orphaned records");
                        string[] wparmFieldInformation = Database.GetAllFieldNames("wparm", "htrtrn");
                        if (wparmFieldInformation.Contains("wp_group"))
                        {
                            // Same pattern as the htrain check, matching hn_group against
                            // wparm.wp_group and excluding blank hn_group values.
                            reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM htrtrn child LEFT OUTER JOIN wparm parent on child.hn_group == parent.wp_group where IsNull(parent.wp_group) and (child.hn_group != \"\") ", "htrtrn");
                            if (!(reader is null))
                            {
                                int rowCounter = 0;
                                while (reader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("htrtrn", reader, $"Referential integrity issue. No matching record can be found in 'wparm' for foreign key '" + reader["hn_group"].ToKeyDisplayText() + "'", "id", "Unique ID", rowCounter == 0);
                                    rowCounter++;
                                    if (rowCounter == 100000) rowCounter = 0;
                                }   // endwhile
                                reader.Close();
                                reader = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.htrtrn,wparm,Orphans");
                    }

                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldInformation.Contains("hn_ref"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.htrtrn,wname,Orphans");

                        HealthCheckerFeedback.LogPhaseMessage($"Checking for orphaned records");
                        string[] wnameFieldInformation = Database.GetAllFieldNames("wname", "htrtrn");
                        if (wnameFieldInformation.Contains("wn_ref"))
                        {
                            // Same pattern again, matching hn_ref against wname.wn_ref. hn_ref is
                            // also tested for emptiness in the row scan, so a blank hn_ref is
                            // reported there and excluded here.
                            reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM htrtrn child LEFT OUTER JOIN wname parent on child.hn_ref == parent.wn_ref where IsNull(parent.wn_ref) and (child.hn_ref != \"\") ", "htrtrn");
                            if (!(reader is null))
                            {
                                int rowCounter = 0;
                                while (reader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("htrtrn", reader, $"Referential integrity issue. No matching record can be found in 'wname' for foreign key '" + reader["hn_ref"].ToKeyDisplayText() + "'", "id", "Unique ID", rowCounter == 0);
                                    rowCounter++;
                                    if (rowCounter == 100000) rowCounter = 0;
                                }   // endwhile
                                reader.Close();
                                reader = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.htrtrn,wname,Orphans");
                    }

                    // Logged once after the three parent checks whenever the Orphan rule is on,
                    // even when every one of them was skipped.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.htrtrn,Orphans");
                }   // end of orphans
                
            }   // endif the table exists

            // Closes the phase opened at the top of the method, whether or not the table existed.
            HealthCheckerFeedback.LogPhaseEnd();
        }

        #endregion

    }   // end class
}   // endnamespace
