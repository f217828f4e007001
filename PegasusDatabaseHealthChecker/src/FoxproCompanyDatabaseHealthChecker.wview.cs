/*
 * Validates every record of the wview table (labelled "Payroll Views") and reports problems
 * through the shared health-checker feedback. When the table exists, it first works out which
 * columns to test from the field names present and the enabled rule types. It then makes one pass
 * over the records to report unreadable values, out-of-range dates and empty required fields.
 * After that it runs grouped queries to report repeated id and wv_code values. The feedback's
 * ProcessCancelled flag is checked between records and between queries, so a cancel stops the work
 * early, and each section is bracketed by a matching start and end timing key.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers {
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker {
        /// <summary>
        /// Produces no return value; all results leave through Feedback. The phase opened on the
        /// next line is closed by LogPhaseEnd at the bottom, which runs whether or not the table
        /// exists.
        /// </summary>
        void ValidateTable_wview() {
            Feedback.HealthCheckerFeedback.LogPhaseStart("Table wview", "wview", "Payroll Views");

            // When the table is missing, no checks run and only the phase start and end are
            // logged.
            if (Database.DoesTableExist("wview")) {
                var fieldNames = Database.GetAllFieldNames("wview", "");
                
                // BEGIN: Check for blanks
                List<string> blankFields = new List<string>();
                // Only "id" can enter this list, and the list stays empty when the CheckBlanks
                // rule is off.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckBlanks)) {
                    if (fieldNames.Contains("id")) { blankFields.Add("id"); };
                }
                // END: Check for blanks

                // BEGIN: Check for dates
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.IsValidDate)) {
                    // Each key is a column ordinal in the scan reader below, which puts recno
                    // first, so the +1 skips that column: a field at array index 3 in fieldNames
                    // is read at ordinal 4.
                    if (fieldNames.Contains("datecreated")) { dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated")); };
                    if (fieldNames.Contains("datemodified")) { dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified")); };
                }
                // END: Check for dates

                // BEGIN: Checking for blank-based warnings
                List<KeyValuePair<int, string>> warningBlanksFields = new List<KeyValuePair<int, string>>();
                // These six fields are collected whatever rules are enabled; each switch case
                // further down checks the IsBlank rule itself for every record.
                if (fieldNames.Contains("id")) { warningBlanksFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id")); };
                if (fieldNames.Contains("datecreated")) { warningBlanksFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated")); };
                if (fieldNames.Contains("datemodified")) { warningBlanksFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified")); };
                if (fieldNames.Contains("state")) { warningBlanksFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state")); };
                if (fieldNames.Contains("wv_code")) { warningBlanksFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wv_code") + 1, "wv_code")); };
                if (fieldNames.Contains("wv_name")) { warningBlanksFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("wv_name") + 1, "wv_name")); };                

                // END: Checking for blank-based warnings

                if (blankFields.Count > 0 || dateFields.Count > 0 || warningBlanksFields.Count > 0) {
                    // The scan is reached only when at least one list holds a field, so a table
                    // with none of the named columns skips it and its timing entirely.
                    Feedback.HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    // Timer start
                    Feedback.HealthCheckerFeedback.LogStartTime("DHC.Table.wview,Summary,Invalid values");

                    // Because recno is selected before *, the ordinals stored in dateFields and
                    // warningBlanksFields line up with this reader. If the reader is null, the
                    // scan is skipped but the end time is still logged.
                    OleDbDataReader dataReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM wview", "wview", "");
                    if (dataReader != null) {
                        int rowCounter = 0;
                        // Set to false after the first problem reported with it, so help
                        // accompanies only the first such message in the scan; the date checks
                        // pass true on every message instead.
                        bool showHelpOnThisError = true;
                        int blockCounter = 0;

                        string readValue = String.Empty;

                        // Cancellation is tested before each record is read, so a cancel ends the
                        // scan after the current record and the reader is still closed below.
                        while (Feedback.HealthCheckerFeedback.Result.ProcessCancelled == false && dataReader.Read()) {
                            // BEGIN: Blanks check
                            List<string> portionOfBlanksDone = new List<string>();
                            // Reading the value is itself the test: a value the provider cannot
                            // convert raises an exception, which is what gets reported.
                            foreach (var blankField in blankFields) {
                                try {
                                    readValue = dataReader[blankField].ToString();
                                } catch (InvalidOperationException ioex) {
                                    // An over-large decimal gets its own wording; any other
                                    // InvalidOperationException reports the provider's message.
                                    if (ioex.Message.StartsWith("The provider could not determine the Decimal value")) {
                                        Feedback.HealthCheckerFeedback.LogTableError("wview", dataReader, "Cannot read value from 'wview." + blankField + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", showHelpOnThisError);
                                    } else {
                                        Feedback.HealthCheckerFeedback.LogTableError("wview", dataReader, "Cannot read value from 'wview." + blankField + "'. Reason: " + ioex.Message + ".", "id", "Id", showHelpOnThisError);
                                    }
                                    // Marking the field here makes the blank-based checks below
                                    // skip it for this record, so one unreadable value is not
                                    // reported twice.
                                    portionOfBlanksDone.Add(blankField);
                                    showHelpOnThisError = false;
                                } catch (Exception ex) {
                                    // Exceptions of other types are logged but do not mark the
                                    // field, so the blank-based checks still test it for this
                                    // record.
                                    Feedback.HealthCheckerFeedback.LogTableError("wview", dataReader, "Cannot read value from 'wview." + blankField + "'. Reason: " + ex.Message + ".", "id", "Id", showHelpOnThisError);
                                    showHelpOnThisError = false;
                                }

                                // The counter advances once per field read here, and with "id" the
                                // only possible entry that is once per record. A batch message is
                                // logged at each 100,000: batch 1 after 100,000 records, batch 2
                                // after 200,000. Nothing is counted when CheckBlanks is off.
                                rowCounter++;
                                if (rowCounter == 100_000) {
                                    blockCounter++;
                                    Feedback.HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", blockCounter));
                                    rowCounter = 0;
                                }
                            }
                            // END: Blanks check

                            // BEGIN: Dates check
                            foreach(var inField in dateFields) {
                                // Null dates are skipped here; whether they are empty is left to
                                // the blank-based checks.
                                if (!dataReader.IsDBNull(inField.Key)) {
                                    if (dataReader.GetDateTime(inField.Key).Year < 1899) {
                                        var readDate = dataReader.GetDateTime(inField.Key);
                                        // Worked example: a year of 1750 logs an error, 1800 logs
                                        // a warning, and 1899 or later logs nothing.
                                        if (readDate.Year < 1753) {
                                            Feedback.HealthCheckerFeedback.LogTableError("wview", dataReader, "Invalid date '" + readDate.ToString("dd/MM/yyyy") + "' in field '" + inField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);

                                        } else {
                                            Feedback.HealthCheckerFeedback.LogTableWarning("wview", dataReader, "Suspect date '" + readDate.ToString("dd/MM/yyyy") + "' in field '" + inField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                        }
                                    }
                                }
                            }
                            // END: Dates check

                            // BEGIN: Blanks based warnings
                            bool tableIsInDeletedState = fieldNames.Contains("state") && dataReader["state"].ToString() == "2";
                            // A record whose state reads as the text "2" has each empty-field
                            // error below downgraded to a warning. A null state converts to an
                            // empty string, so such records keep errors.
                            foreach(var blankOrNull in warningBlanksFields) {
                                // Fields that already failed to read during the blanks check for
                                // this record are not tested again.
                                if (!portionOfBlanksDone.Contains(blankOrNull.Value)) {
                                    switch (blankOrNull.Value) {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.IsBlank)) { 
                                                // A null id always counts as empty; a zero id counts
                                                // only outside a pre-migration check.
                                                if (dataReader.IsDBNull(blankOrNull.Key) || ((dataReader.GetDecimalSafe(blankOrNull.Key) == decimal.Zero) && !IsPreMigrationHealthCheck)) {
                                                    if (tableIsInDeletedState)
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("wview", dataReader, "Field 'wview.id' value is empty but should have a value", "id", "Id", showHelpOnThisError);
                                                    else
                                                        Feedback.HealthCheckerFeedback.LogTableError("wview", dataReader, "Field 'wview.id' value is empty but should have a value", "id", "Id", showHelpOnThisError);
                                                    showHelpOnThisError = false;
                                                }
                                            }
                                            break;

                                        case "datecreated":
                                            // A date equal to VariantBlankDate counts as empty, as
                                            // does null.
                                            if (DoCheckRule(HealthCheckerRuleTypes.IsBlank))
                                                if (dataReader.IsDBNull(blankOrNull.Key) || (dataReader.GetDateTime(blankOrNull.Key) == VariantBlankDate)) {
                                                    if (tableIsInDeletedState)
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("wview", dataReader, "Field 'wview.datecreated' value is empty but should have a value", "id", "Id", showHelpOnThisError);
                                                    else
                                                        Feedback.HealthCheckerFeedback.LogTableError("wview", dataReader, "Field 'wview.datecreated' value is empty but should have a value", "id", "Id", showHelpOnThisError);
                                                    showHelpOnThisError = false;
                                                }
                                            break;

                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.IsBlank))
                                                if (dataReader.IsDBNull(blankOrNull.Key) || (dataReader.GetDateTime(blankOrNull.Key) == VariantBlankDate)) {
                                                    if (tableIsInDeletedState)
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("wview", dataReader, "Field 'wview.datemodified' value is empty but should have a value", "id", "Id", showHelpOnThisError);
                                                    else
                                                        Feedback.HealthCheckerFeedback.LogTableError("wview", dataReader, "Field 'wview.datemodified' value is empty but should have a value", "id", "Id", showHelpOnThisError);
                                                    showHelpOnThisError = false;
                                                }
                                            break;

                                        case "state":
                                            // A state of zero counts as empty, as does null.
                                            if (DoCheckRule(HealthCheckerRuleTypes.IsBlank)) 
                                                if (dataReader.IsDBNull(blankOrNull.Key) || dataReader.GetInt16Safe(blankOrNull.Key) == 0) {
                                                    if (tableIsInDeletedState)
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("wview", dataReader, "Field 'wview.state' value is empty but should have a value", "id", "Id", showHelpOnThisError);
                                                    else
                                                        Feedback.HealthCheckerFeedback.LogTableError("wview", dataReader, "Field 'wview.state' value is empty but should have a value", "id", "Id", showHelpOnThisError);
                                                    showHelpOnThisError = false;
                                                }
                                            break;

                                        case "wv_code":
                                            // An empty string from GetStringSafe counts as empty,
                                            // as does null; wv_name below uses the same test.
                                            if (DoCheckRule(HealthCheckerRuleTypes.IsBlank))
                                                if (dataReader.IsDBNull(blankOrNull.Key) || dataReader.GetStringSafe(blankOrNull.Key) == "") {
                                                    if (tableIsInDeletedState)
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("wview", dataReader, "Field 'wview.wv_code' value is empty but should have a value", "id", "Id", showHelpOnThisError);
                                                    else
                                                        Feedback.HealthCheckerFeedback.LogTableError("wview", dataReader, "Field 'wview.wv_code' value is empty but should have a value", "id", "Id", showHelpOnThisError);
                                                    showHelpOnThisError = false;
                                                }
                                            break;

                                        case "wv_name":
                                            if (DoCheckRule(HealthCheckerRuleTypes.IsBlank))
                                                if (dataReader.IsDBNull(blankOrNull.Key) || dataReader.GetStringSafe(blankOrNull.Key) == "") {
                                                    if (tableIsInDeletedState)
                                                        Feedback.HealthCheckerFeedback.LogTableWarning("wview", dataReader, "Field 'wview.wv_name' value is empty but should have a value", "id", "Id", showHelpOnThisError);
                                                    else

                                                        Feedback.HealthCheckerFeedback.LogTableError("wview", dataReader, "Field 'wview.wv_name' value is empty but should have a value", "id", "Id", showHelpOnThisError);
                                                    showHelpOnThisError = false;
                                                }
                                            break;
                                    }
                                }
                            }
                            // END: Blanks based warnings
                        }

                        // Reached whether the loop ended by cancellation or by running out of
                        // records.
                        dataReader.Close();
                        dataReader = null;
                    }

                    // Timer end
                    Feedback.HealthCheckerFeedback.LogEndTime("DHC.Table.wview,Summary,Invalid values");
                }
                
                // The duplicate checks run whenever this rule is enabled, including when the scan
                // above was skipped.
                if (DoCheckRule(HealthCheckerRuleTypes.IsDuplicatedColumn)) {
                    // Timer start
                    Feedback.HealthCheckerFeedback.LogStartTime("DHC.Table.wview,Summary,Duplicates");

                    // The id check is skipped during a pre-migration check, but the wv_code check
                    // below tests only for cancellation, so it runs in both modes.
                    if (Feedback.HealthCheckerFeedback.Result.ProcessCancelled == false && !IsPreMigrationHealthCheck) {
                        // BEGIN: Checking for duplicates on 'id'
                        if (fieldNames.Contains("id")) {
                            Feedback.HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            // The query returns one row per id value that occurs more than once,
                            // together with its count.
                            OleDbDataReader dataReader = Database.GetDataReader("SELECT id, count(*) FROM wview GROUP BY id HAVING count(*) > 1", "wview", "");
                            if (dataReader != null) {
                                int rowCounter = 0;
                                while (dataReader.Read()) {
                                    // Help is attached to the first reported row and again after
                                    // each reset. Rows 0 and 100,000 pass true; rows 1 to 99,999
                                    // pass false.
                                    Feedback.HealthCheckerFeedback.LogTableError("wview", dataReader, "Duplicate values '" + dataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowCounter == 0);
                                    rowCounter++;
                                    if (rowCounter == 100_000) { rowCounter = 0; };
                                }

                                dataReader.Close();
                                dataReader = null;
                            }
                        }
                        // END: Checking for duplicates on 'id' 
                    }

                    // BEGIN: Checking for duplicates on 'wv_code'
                    if (!Feedback.HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("wv_code")) {
                        Feedback.HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Runs even if the id check was skipped, with the same
                        // one-row-per-repeated-value query applied to wv_code.
                        OleDbDataReader dataReader = Database.GetDataReader("SELECT wv_code, count(*) FROM wview GROUP BY wv_code HAVING count(*) > 1", "wview", "");
                        if (dataReader != null) {
                            int rowCounter = 0;
                            while (dataReader.Read()) {
                                // Reported against the wv_code column with the "View Code" caption
                                // rather than id. Help appears on row 0 and again at every 100,000
                                // rows, as in the id check.
                                Feedback.HealthCheckerFeedback.LogTableError("wview", dataReader, "Duplicate values '" + dataReader.GetExpression("wv_code") + "' found in 'wv_code'. This should be unique.", "wv_code", "View Code", rowCounter == 0);
                                rowCounter++;
                                if (rowCounter == 100_000) { rowCounter = 0; };
                            }

                            dataReader.Close();
                            dataReader = null;
                        }
                    }
                    // END: Checking for duplicates on 'wv_code'

                    // Timer end
                    Feedback.HealthCheckerFeedback.LogEndTime("DHC.Table.wview,Summary,Duplicates");
                }
            }
            // Runs for present and missing tables alike, closing the phase opened at the top of
            // the method.
            Feedback.HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
