/*
 * Checks the wgrup table of a SQL Server company database and reports bad values, duplicate keys
 * and orphaned rows through HealthCheckerFeedback. Once the table is known to exist, the method
 * reads its column names and builds one list of fields per kind of check, each list gated by
 * DoCheckRule. It then reads every row once for unreadable values, very old dates, blank variant
 * fields and out-of-range wg_refp values. After that it runs grouped queries for duplicate
 * wg_group and id values, and a left join against wctrl for orphans. The phases share fieldNames,
 * the ProcessCancelled flag and the IsPreMigrationHealthCheck setting.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class SqlServerCompanyDatabaseHealthChecker
    {
        /// <summary>
        /// Runs as a single phase: LogPhaseStart here is paired with LogPhaseEnd at the end of the
        /// method. Each sub-check in between is bracketed by LogStartTime and LogEndTime calls with
        /// keys under "DHC.Table.wgrup".
        /// </summary>
        void ValidateTable_wgrup()
        {
            HealthCheckerFeedback.LogPhaseStart("Table wgrup", "wgrup", "Groups");

            // When the table is missing, no checks run and only the phase start and end are
            // logged.
            if (Database.DoesTableExist("wgrup"))
            {
                //Load struct
                string[] fieldNames = Database.GetAllFieldNames("wgrup", "");

                #region Blank Fields - (Populate these lists with fieldnames that are allowed to have blank values)
                // Despite its name, the row loop uses this list only to test whether each field
                // can be read at all. A failed read is logged as an error, and the field is
                // recorded so the later checks skip it for that row.
                List<string> blankFieldsDisplayingAsWarning = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.CheckBlankFieldsDisplayedAsWarning))
                { 
                    if (fieldNames.Contains("id")) blankFieldsDisplayingAsWarning.Add("id");
                    if (fieldNames.Contains("wg_refp")) blankFieldsDisplayingAsWarning.Add("wg_refp");
                }
                #endregion

                #region Blank Date Fields - (Populate these lists with fieldnames that are allowed to have blank date values)
                // Each entry pairs a column's position in fieldNames with its name. The position
                // is later used as a column ordinal on the SELECT * reader, so this relies on the
                // reader returning columns in the same order as fieldNames.
                List<KeyValuePair<int, string>> blankDateFieldsDisplayingAsWarning = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.CheckBlankDateFieldsDisplayedAsWarning))
                { 
                    if (fieldNames.Contains("datecreated")) blankDateFieldsDisplayingAsWarning.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                    if (fieldNames.Contains("datemodified")) blankDateFieldsDisplayingAsWarning.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                }
                #endregion

                // Stays empty and is passed unchanged to GetDataReader as its ordering argument.
                string OrderBy = "";

                #region Blank Variant Values - (Populate these lists with fieldnames - for any of the strict DB variant fields like id, state, datecreated, datemodified)
                // The switch in the row loop handles each entry by name, so a column is only
                // checked when its name appears both here and as a case label.
                List<KeyValuePair<int, string>> variantFieldsToCheckForBlanks = new List<KeyValuePair<int, string>>();

                if (fieldNames.Contains("id")) variantFieldsToCheckForBlanks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id"), "id"));
                if (fieldNames.Contains("datecreated")) variantFieldsToCheckForBlanks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (fieldNames.Contains("datemodified")) variantFieldsToCheckForBlanks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (fieldNames.Contains("state")) variantFieldsToCheckForBlanks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state"), "state"));
                #endregion

                #region Blank Value Fields - (Populate these list with appropriate fieldnames)
                // wg_refp goes into the same list so that its range checks run in the same switch
                // and the same pass over the rows as the blank checks.
                if (fieldNames.Contains("wg_refp")) variantFieldsToCheckForBlanks.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wg_refp"), "wg_refp"));
                #endregion

                // The full-table read is skipped when no list has entries, for example when the
                // table has none of id, wg_refp, datecreated, datemodified or state, or when every
                // relevant rule is off and none of those columns exist.
                if (blankFieldsDisplayingAsWarning.Count > 0 || blankDateFieldsDisplayingAsWarning.Count > 0 || variantFieldsToCheckForBlanks.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wgrup,Summary,Invalid values");
                    // A null reader skips the scan, but the matching LogEndTime below is still
                    // written.
                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [wgrup]", "wgrup", OrderBy);
                    if (dr != null)
                    {
                        // Counts field reads, not rows, because it is incremented inside the
                        // per-field loop. With both id and wg_refp listed, a batch message appears
                        // every 50000 rows, since that is 100000 reads. CountOfRecords is the
                        // running batch number shown in that message.
                        int perfCountIndex = 0;
                        // Starts true and becomes false after the first error or warning logged
                        // with it anywhere in the scan. It is not reset per row, so only the very
                        // first finding of the whole scan is flagged as first. The date checks
                        // below pass a literal true instead.
                        bool firstErrorInGroup = true;

                        #region Read All Records
                        int CountOfRecords = 0;
                        // Holds only the most recent value read. The read itself is what matters,
                        // because it raises the exception that the catches below report.
                        string currentFieldValue = string.Empty; // Added to help debug issues like importing very large numbers into Decimal fields
                        // Cancellation is tested before each row. Stopping early still falls
                        // through to closing the reader and writing the end time.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dr.Read())
                        {
                            #region Try to read fields

                            // Rebuilt for every row, so a field that fails on one row is still
                            // checked normally on the next.
                            List<string> fieldsCausingExceptions = new List<string>();
                            foreach (string fieldName in blankFieldsDisplayingAsWarning)
                            {
                                try
                                {
                                    currentFieldValue = dr[fieldName].ToString();
                                }
                                catch (InvalidOperationException ioex)
                                {
                                    // Decimal overflow is recognised only by the start of the
                                    // exception message text, and gets a friendlier explanation.
                                    // Any other InvalidOperationException has its own message
                                    // appended instead.
                                    if (ioex.Message.StartsWith("The provider could not determine the Decimal value"))
                                    {
                                        // The row is identified to the user by its wg_group value,
                                        // whichever field actually failed.
                                        HealthCheckerFeedback.LogTableError("wgrup", dr, "Cannot read value from 'wgrup." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "wg_group", "Group Code", firstErrorInGroup);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableError("wgrup", dr, "Cannot read value from 'wgrup." + fieldName + "'. Reason: " + ioex.Message + ".", "wg_group", "Group Code", firstErrorInGroup);
                                    }
                                    // Recording the field here stops the variant and range checks
                                    // from reading the same failing column again on this row.
                                    fieldsCausingExceptions.Add(fieldName);
                                    firstErrorInGroup = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("wgrup", dr, "Cannot read value from 'wgrup." + fieldName + "'. Reason: " + ex.Message + ".", "wg_group", "Group Code", firstErrorInGroup);
                                    fieldsCausingExceptions.Add(fieldName);
                                    firstErrorInGroup = false;
                                }

                                #region Performance counter
                                // Incremented once per field read, so with an empty read list no
                                // batch messages are ever logged.
                                perfCountIndex++;

                                if (perfCountIndex == 100000)
                                {
                                    CountOfRecords++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", CountOfRecords));
                                    perfCountIndex = 0;
                                }
                                #endregion
                            }
                            #endregion

                            #region Check date fields for old dates
                            foreach (KeyValuePair<int, string> field in blankDateFieldsDisplayingAsWarning)
                            {
                                DateTime dt;
                                // Null dates are skipped, so a blank date is only caught by the
                                // variant check further down.
                                if (dr.IsDBNull(field.Key) == false)
                                {
                                    dt = dr.GetDateTime(field.Key);
                                    // Two bands: years before 1753 are errors, and 1753 to 1898
                                    // are warnings. For example, 1700 is logged as an error, 1800
                                    // as a warning, and 1899 or later passes. 1753 is the earliest
                                    // year the SQL Server datetime type can store.
                                    if (dt.Year < 1899)
                                    {
                                        if (dt.Year < 1753)
                                        {
                                            // Unlike the other checks, these use the id column to
                                            // identify the row.
                                            HealthCheckerFeedback.LogTableError("wgrup", dr, "Invalid date '" + dt.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        }
                                        else
                                        {
                                            HealthCheckerFeedback.LogTableWarning("wgrup", dr, "Suspect date '" + dt.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                        }
                                    }
                                }
                            }
                            #endregion

                            // Do some extra checks
                            bool noOtherEditsAreAllowed;

                            #region set the No Other Edits Allowed variable
                            // A row whose state reads "2" has its blank-value findings logged as
                            // warnings instead of errors. When the table has no state column,
                            // every such finding is an error.
                            if (fieldNames.Contains("state"))
                            {
                                if (dr["state"].ToString() == "2")
                                {
                                    noOtherEditsAreAllowed = true;
                                }
                                else
                                {
                                    noOtherEditsAreAllowed = false;
                                }
                            }
                            else
                            {
                                noOtherEditsAreAllowed = false;
                            }
                            #endregion

                            #region Check variant fields for blanks
                            foreach (KeyValuePair<int, string> field in variantFieldsToCheckForBlanks)
                            {
                                // Only id and wg_refp can appear in fieldsCausingExceptions, since
                                // those are the only fields the read pass tries. Other columns are
                                // always checked.
                                if (!fieldsCausingExceptions.Contains(field.Value)) //Don't bother to check if error already recorded during pass 1
                                {
                                    switch (field.Value)
                                    {
                                        case "id":
                                            // The rule is tested again for every row and every
                                            // field, and each blank-value case is gated on the
                                            // same rule.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckBlankVariantValues))
                                            {
                                                #region Check variant field
                                                // A null id is always blank. A zero id counts as
                                                // blank only when this is not a pre-migration check,
                                                // so pre-migration data may carry zero ids without
                                                // complaint.
                                                if (dr.IsDBNull(field.Key) || (dr.GetInt32Safe(field.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    if (noOtherEditsAreAllowed)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wgrup", dr, "Field 'wgrup." + field.Value + "' value is empty but should have a value", "wg_group", "Group Code", firstErrorInGroup);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wgrup", dr, "Field 'wgrup." + field.Value + "' value is empty but should have a value", "wg_group", "Group Code", firstErrorInGroup);
                                                    }
                                                    firstErrorInGroup = false;
                                                }
                                                #endregion
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckBlankVariantValues))
                                            {
                                                #region Check variant field
                                                // A date counts as blank if it is null or exactly
                                                // equal to VariantBlankDate. Very old but different
                                                // dates are handled by the date-band check above.
                                                if (dr.IsDBNull(field.Key) || dr.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (noOtherEditsAreAllowed)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wgrup", dr, "Field 'wgrup." + field.Value + "' value is empty but should have a value", "wg_group", "Group Code", firstErrorInGroup);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wgrup", dr, "Field 'wgrup." + field.Value + "' value is empty but should have a value", "wg_group", "Group Code", firstErrorInGroup);
                                                    }
                                                    firstErrorInGroup = false;
                                                }
                                                #endregion
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckBlankVariantValues))
                                            {
                                                #region Check variant field
                                                if (dr.IsDBNull(field.Key) || dr.GetDateTime(field.Key) == VariantBlankDate)
                                                {
                                                    if (noOtherEditsAreAllowed)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wgrup", dr, "Field 'wgrup." + field.Value + "' value is empty but should have a value", "wg_group", "Group Code", firstErrorInGroup);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wgrup", dr, "Field 'wgrup." + field.Value + "' value is empty but should have a value", "wg_group", "Group Code", firstErrorInGroup);
                                                    }
                                                    firstErrorInGroup = false;
                                                }
                                                #endregion
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckBlankVariantValues))
                                            {
                                                #region Check variant field
                                                // State is read as a 16-bit value, and null or 0
                                                // counts as blank. A state of 2 marks the row as
                                                // locked but is not blank.
                                                if (dr.IsDBNull(field.Key) || dr.GetInt16Safe(field.Key) == 0)
                                                {
                                                    if (noOtherEditsAreAllowed)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("wgrup", dr, "Field 'wgrup." + field.Value + "' value is empty but should have a value", "wg_group", "Group Code", firstErrorInGroup);
                                                    }
                                                    else
                                                    {
                                                        HealthCheckerFeedback.LogTableError("wgrup", dr, "Field 'wgrup." + field.Value + "' value is empty but should have a value", "wg_group", "Group Code", firstErrorInGroup);
                                                    }
                                                    firstErrorInGroup = false;
                                                }
                                                #endregion
                                            }
                                            break;
                                        case "wg_refp":
                                            // wg_refp gets two independent range checks, each
                                            // behind its own rule. Null and zero values skip both.
                                            // With bounds of -9999 and 99999, a value of -10000
                                            // fails the minimum check, 100000 fails the maximum
                                            // check, and 0 or -9999 pass.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForValuesLowerThanFieldDbMinimum))
                                            {
                                                #region Check number field for value lower than the DB field can handle
                                                if (!dr.IsDBNull(field.Key))
                                                {
                                                    Decimal fieldValue = dr.GetDecimalSafe(field.Key);
                                                    //Remember if the field value is less than the minimum a DB field can hold, code is most likely to break on 
                                                    //OperaIMS Load functions when it executes the recordset.Fields(i)
                                                    Decimal minimumValue = -9999m;
                                                    if (fieldValue != 0)
                                                    {
                                                        // The comparison is made on the reader column
                                                        // through FieldValueIsLess. fieldValue is used only
                                                        // for the zero test and for the text of the message.
                                                        if (dr.FieldValueIsLess(field.Key, minimumValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("wgrup", dr, string.Format("Field 'wgrup.wg_refp' value '{0}' is less than the allowed minimum value '-9999' that should be stored in the database field", fieldValue), "wg_group", "Group Code", firstErrorInGroup);
                                                            firstErrorInGroup = false;
                                                        }
                                                    }
                                                }
                                                #endregion
                                            }

                                            #region Check number field for value greater than the DB field can handle
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForValuesGreaterThanFieldDbMaximum))
                                            {
                                                if (!dr.IsDBNull(field.Key))
                                                {
                                                    Decimal fieldValue = dr.GetDecimalSafe(field.Key);
                                                    //Remember if the field value is greater than the maximum a DB field can hold, code is most likely to break on 
                                                    //OperaIMS Load functions when it executes the recordset.Fields(i)
                                                    Decimal maximumValue = 99999m;  
                                                    if (fieldValue != 0)
                                                    {
                                                        // Same pattern as the minimum check, using
                                                        // FieldValueIsGreater against 99999.
                                                        if (dr.FieldValueIsGreater(field.Key, maximumValue))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("wgrup", dr, string.Format("Field 'wgrup.wg_refp' value '{0}' is greater than the allowed maximum value '99999' that should be stored in the database field", fieldValue), "wg_group", "Group Code", firstErrorInGroup);
                                                            firstErrorInGroup = false;
                                                        }
                                                    }
                                                }
                                            }
                                            #endregion

                                            break;
                                    }
                                }
                            }
                            #endregion
                        }//while
                        #endregion

                        // The reader is closed before the duplicate and orphan queries open their
                        // own readers.
                        dr.Close();
                        dr = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wgrup,Summary,Invalid values");
                }

                #region Duplicates
                // Duplicates are found by grouped queries in the database rather than by scanning
                // rows in code. Each duplicated value produces one logged error, however many
                // copies exist.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForDuplicateValues))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wgrup,Summary,Duplicates");
                    #region wg_group
                    // Cancellation is checked once before each query starts, not while its rows
                    // are being read.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("wg_group"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Returns one row per wg_group value that occurs more than once. The
                        // message reads the value back from that row.
                        SqlDataReader dr2 = Database.GetDataReader("SELECT [wg_group], count(*) FROM [wgrup] GROUP BY [wg_group] HAVING count(*) > 1", "wgrup", "");
                        int perfCountIndex = 0;
                        if (dr2 != null)
                        {
                            #region Read All Records
                            while (dr2.Read())
                            {
                                // The first flag is true for the first duplicate row and again
                                // each time the counter wraps, for example at rows 1 and 100001.
                                HealthCheckerFeedback.LogTableError("wgrup", dr2, "Duplicate values '" + dr2.GetExpression("wg_group") + "' found in 'wg_group'. This should be unique.", "wg_group", "Group Code", perfCountIndex == 0);
                                perfCountIndex++;
                                if (perfCountIndex == 100000) perfCountIndex = 0;
                            }//while
                            #endregion
                            dr2.Close();
                            dr2 = null;
                        }
                    }
                    #endregion
                    #region id
                    // Duplicate ids are not checked in a pre-migration run, which matches the
                    // looser zero-id rule used in the row scan.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        SqlDataReader dr2 = Database.GetDataReader("SELECT [id], count(*) FROM [wgrup] GROUP BY [id] HAVING count(*) > 1", "wgrup", "");
                        int perfCountIndex = 0;
                        if (dr2 != null)
                        {
                            #region Read All Records
                            while (dr2.Read())
                            {
                                // The row is identified by id here, not by wg_group as in the
                                // other checks.
                                HealthCheckerFeedback.LogTableError("wgrup", dr2, "Duplicate values '" + dr2.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", perfCountIndex == 0);
                                perfCountIndex++;
                                if (perfCountIndex == 100000) perfCountIndex = 0;
                            }//while
                            #endregion
                            dr2.Close();
                            dr2 = null;
                        }
                    }
                    #endregion
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wgrup,Summary,Duplicates");
                }
                #endregion

                #region Orphans
                // The orphan check treats wctrl as the parent and looks for wgrup rows whose group
                // code has no match there.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForOrphanedRecords))
                {
                    #region wg_group
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("wg_group"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.wgrup,wctrl,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        // The check needs wctrl to have a wu_group column. If it does not, no
                        // query runs but the start and end times are still logged.
                        string[] childFieldNames = Database.GetAllFieldNames("wctrl", "wgrup");
                        if (childFieldNames.Contains("wu_group"))
                        {
                            // The left join keeps only wgrup rows with no matching wctrl.wu_group.
                            // Rows with an empty wg_group are left out, so a blank group code is
                            // never reported as an orphan.
                            SqlDataReader dr2 = Database.GetDataReader("SELECT child.* FROM [wgrup] child LEFT OUTER JOIN [wctrl] parent on child.[wg_group] = parent.[wu_group] where parent.[wu_group] is null and (child.[wg_group] <> '') ", "wgrup", "");
                            int perfCountIndex = 0;
                            if (dr2 != null)
                            {
                                #region Read All Records
                                while (dr2.Read())
                                {
                                    // The offending key is formatted for display by
                                    // ToKeyDisplayText before being put into the message.
                                    HealthCheckerFeedback.LogTableError("wgrup", dr2, "Referential integrity issue. No matching record can be found in 'wctrl' for foreign key '" + dr2["wg_group"].ToKeyDisplayText() + "'", "wg_group", "Group Code", perfCountIndex == 0);
                                    perfCountIndex++;
                                    if (perfCountIndex == 100000) perfCountIndex = 0;
                                }//while
                                #endregion
                                dr2.Close();
                                dr2 = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.wgrup,wctrl,Orphans");
                    }
                    #endregion
                    // This end time is written whenever the orphan rule is on, even if the
                    // wg_group block above was skipped.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wgrup,Orphans");
                }
                #endregion
            }

            // Runs whether or not the table exists, so every LogPhaseStart has a matching end.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
