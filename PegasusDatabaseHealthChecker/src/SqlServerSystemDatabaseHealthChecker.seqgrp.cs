/*
 * Validates the contents of the seqgrp table in a SQL Server system database and reports each
 * problem through HealthCheckerFeedback as an error or warning tied to the row's id. The method
 * first works out which known columns exist and which rule types are enabled. It then streams
 * every row once, checking numeric fields for unreadable values, date fields for very old values,
 * and seven fields for empty or out-of-range content. A second query reports any id shared by more
 * than one row. Each pass is wrapped in start and end timing calls, and the whole check sits
 * between LogPhaseStart and LogPhaseEnd.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.SqlClient;
using System.Linq;

using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerSystemDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs the seqgrp checks in a fixed order: column discovery, one full read of the table
        /// for value checks, then the duplicate-id query. A column that is absent is left out of
        /// every list, so the method does not fail on a table lacking any of the named columns.
        /// </summary>
        private void ValidateTable_seqgrp()
        {
            // The phase opened here is closed by LogPhaseEnd at the end of the method, which runs
            // whether or not the table exists.
            HealthCheckerFeedback.LogPhaseStart("Table seqgrp", "seqgrp", "Notification Group");

            // When the table is missing, nothing is read or reported between the phase start and
            // end.
            if (Database.DoesTableExist("seqgrp"))
            {
                // Contains and GetArrayIndex search this array below. The indexes it yields are
                // later used as column ordinals on the SELECT * reader, so the order of this array
                // must match the table's column order.
                string[] fieldArray = Database.GetAllFieldNames("seqgrp", "");

                // Numeric fields are only read as strings, so any value the provider cannot
                // convert shows up as an exception on that row.
                List<string> numericFieldList = new List<string>();
                // Each line checks both the InvalidNumericValues rule and the column's presence.
                // With the rule off, the list stays empty and the read-failure checks are skipped
                // entirely.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidNumericValues) && fieldArray.Contains("id")) numericFieldList.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidNumericValues) && fieldArray.Contains("spmaccess")) numericFieldList.Add("spmaccess");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidNumericValues) && fieldArray.Contains("count1")) numericFieldList.Add("count1");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidNumericValues) && fieldArray.Contains("count2")) numericFieldList.Add("count2");

                // Date fields carry their ordinal so the row loop can call IsDBNull and
                // GetDateTime directly.
                List<KeyValuePair<int, string>> dateFieldList = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && fieldArray.Contains("datecreated")) dateFieldList.Add(new KeyValuePair<int, string>(fieldArray.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && fieldArray.Contains("datemodified")) dateFieldList.Add(new KeyValuePair<int, string>(fieldArray.GetArrayIndex("datemodified"), "datemodified"));

                // Unlike the other two lists, this one is not gated by a rule, so every present
                // column lands here. Each field's rule (EmptyFields, MarginallyOutOfRange or
                // ClearlyOutOfRange) is checked per row inside the switch below.
                List<KeyValuePair<int, string>> emptyFieldList = new List<KeyValuePair<int, string>>();
                if (fieldArray.Contains("id")) emptyFieldList.Add(new KeyValuePair<int, string>(fieldArray.GetArrayIndex("id"), "id"));
                if (fieldArray.Contains("datecreated")) emptyFieldList.Add(new KeyValuePair<int, string>(fieldArray.GetArrayIndex("datecreated"), "datecreated"));
                if (fieldArray.Contains("datemodified")) emptyFieldList.Add(new KeyValuePair<int, string>(fieldArray.GetArrayIndex("datemodified"), "datemodified"));
                if (fieldArray.Contains("state")) emptyFieldList.Add(new KeyValuePair<int, string>(fieldArray.GetArrayIndex("state"), "state"));
                if (fieldArray.Contains("spmaccess")) emptyFieldList.Add(new KeyValuePair<int, string>(fieldArray.GetArrayIndex("spmaccess"), "spmaccess"));
                if (fieldArray.Contains("count1")) emptyFieldList.Add(new KeyValuePair<int, string>(fieldArray.GetArrayIndex("count1"), "count1"));
                if (fieldArray.Contains("count2")) emptyFieldList.Add(new KeyValuePair<int, string>(fieldArray.GetArrayIndex("count2"), "count2"));

                // Because emptyFieldList is filled whenever a named column exists, this test is
                // true as soon as one of those seven columns is present. In that case the table is
                // read in full even with every value rule disabled.
                if (numericFieldList.Count > 0 || dateFieldList.Count > 0 || emptyFieldList.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    // Start the stopwatch
                    HealthCheckerFeedback.LogStartTime("DHC.Table.seqgrp,Summary,Invalid values");

                    // The whole table is streamed once, and all per-row checks share this reader.
                    // They must only read the current row and never advance it.
                    SqlDataReader Reader = Database.GetDataReader("SELECT * FROM [seqgrp]", "seqgrp", "");
                    // A null reader skips the row checks, but the end-time call below still runs,
                    // keeping the timing pair balanced.
                    if (Reader != null)
                    {
                        // BatchCounter counts numeric field reads, not rows. With all four numeric
                        // columns present, a batch message appears every 25,000 rows (4 × 25,000 =
                        // 100,000).
                        int BatchCounter = 0;
                        // FirstTime starts true and is set to false after the first finding logged
                        // by the numeric, empty-field or range checks. The date checks pass true
                        // directly and leave it unchanged.
                        bool FirstTime = true;
                        int batch = 0;
                        // value is assigned only to force a read of each numeric column; its
                        // content is not used afterwards.
                        string value = String.Empty;

                        // Cancellation is tested before each row. A cancelled run stops at a row
                        // boundary and still falls through to close the reader and log the end
                        // time.
                        while (HealthCheckerFeedback.Result.ProcessCancelled == false && Reader.Read())
                        {
                            // Holds the fields whose read failed with InvalidOperationException on
                            // this row, so the empty and range checks below skip them rather than
                            // hit the same failure again.
                            List<string> conversionErrorList = new List<string>();

                            foreach (string fieldName in numericFieldList)
                            {
                                try
                                {
                                    // Calling ToString on the indexer makes the provider convert
                                    // the stored value, which is where an oversized decimal fails.
                                    value = Reader[fieldName].ToString();
                                }
                                catch (InvalidOperationException ie)
                                {
                                    // The provider's message text is matched to give a clearer
                                    // explanation for a decimal that does not fit. Any other
                                    // InvalidOperationException is reported with its own message.
                                    if (ie.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("seqgrp", Reader, "Cannot read value from 'seqgrp." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", FirstTime);
                                    else
                                        HealthCheckerFeedback.LogTableError("seqgrp", Reader, "Cannot read value from 'seqgrp." + fieldName + "'. Reason: " + ie.Message + ".", "id", "Id", FirstTime);
                                    // Only this catch records the field. A field that failed with
                                    // another exception type is still visited by the empty and
                                    // range checks later in the row.
                                    conversionErrorList.Add(fieldName);
                                    FirstTime = false;
                                }
                                catch (Exception e)
                                {
                                    // Other read failures are logged but not added to
                                    // conversionErrorList.
                                    HealthCheckerFeedback.LogTableError("seqgrp", Reader, "Cannot read value from 'seqgrp." + fieldName + "'. Reason: " + e.Message + ".", "id", "Id", FirstTime);
                                    FirstTime = false;
                                }

                                // The counter sits inside the field loop, so it advances once per
                                // numeric column per row.
                                BatchCounter++;
                                // The counter resets after each message, so batch numbers run 1,
                                // 2, 3 through the table.
                                if (BatchCounter == 100000)
                                {
                                    batch++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batch));
                                    BatchCounter = 0;
                                }
                            }

                            // Check for invalid dates
                            foreach (KeyValuePair<int, string> fieldName in dateFieldList)
                            {
                                // NULL dates are skipped here; a NULL or blank date is reported
                                // instead by the datecreated and datemodified cases below.
                                if (Reader.IsDBNull(fieldName.Key) == false)
                                {
                                    // Dates before 1899 are flagged, and the result is then split
                                    // at 1753, the earliest year SQL Server's datetime type holds.
                                    // For example, a year of 1800 gives a warning, 1700 gives an
                                    // error, and 1900 gives nothing.
                                    if (Reader.GetDateTime(fieldName.Key).Year < 1899)
                                    {
                                        DateTime dateValue = Reader.GetDateTime(fieldName.Key);
                                        // Both messages pass true as the first-time flag and do
                                        // not change FirstTime.
                                        if (dateValue.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("seqgrp", Reader, "Invalid date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + fieldName.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("seqgrp", Reader, "Suspect date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + fieldName.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // Evaluated once per row. When the row's state reads as "2",
                            // empty-field findings below are logged as warnings instead of errors.
                            // Without a state column the flag is false, so every empty-field
                            // finding is an error.
                            bool stateIsOnHold = fieldArray.Contains("state") && Reader["state"].ToString() == "2";
                            // Walks every present field and tests only the rule that belongs to
                            // that field.
                            foreach (KeyValuePair<int, string> fieldName in emptyFieldList)
                            {
                                // Skips fields whose read already failed on this row, so an
                                // unconvertible value is not read a second time.
                                if (conversionErrorList.Contains(fieldName.Value) == false)
                                {
                                    switch (fieldName.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyFields))
                                            {
                                                // && binds tighter than ||, so NULL is always
                                                // flagged while a zero id is flagged only outside a
                                                // pre-migration check. For example, id 0 passes in a
                                                // pre-migration run, but NULL fails either way.
                                                if (Reader.IsDBNull(fieldName.Key) || Reader.GetInt32Safe(fieldName.Key) == 0 && IsPreMigrationHealthCheck == false)
                                                {
                                                    if (stateIsOnHold)
                                                        HealthCheckerFeedback.LogTableWarning("seqgrp", Reader, "Field 'seqgrp.id' value is empty but should have a value", "id", "Id", FirstTime);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("seqgrp", Reader, "Field 'seqgrp.id' value is empty but should have a value", "id", "Id", FirstTime);
                                                    FirstTime = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyFields))
                                            {
                                                // A creation date counts as empty when it is NULL or
                                                // equals VariantBlankDate.
                                                if (Reader.IsDBNull(fieldName.Key) || Reader.GetDateTime(fieldName.Key) == VariantBlankDate)
                                                {
                                                    if (stateIsOnHold)
                                                        HealthCheckerFeedback.LogTableWarning("seqgrp", Reader, "Field 'seqgrp.datecreated' value is empty but should have a value", "id", "Id", FirstTime);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("seqgrp", Reader, "Field 'seqgrp.datecreated' value is empty but should have a value", "id", "Id", FirstTime);
                                                    FirstTime = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyFields))
                                            {
                                                // Uses the same emptiness test as datecreated.
                                                if (Reader.IsDBNull(fieldName.Key) || Reader.GetDateTime(fieldName.Key) == VariantBlankDate)
                                                {
                                                    if (stateIsOnHold)
                                                        HealthCheckerFeedback.LogTableWarning("seqgrp", Reader, "Field 'seqgrp.datemodified' value is empty but should have a value", "id", "Id", FirstTime);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("seqgrp", Reader, "Field 'seqgrp.datemodified' value is empty but should have a value", "id", "Id", FirstTime);
                                                    FirstTime = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyFields))
                                            {
                                                // A state of 0 counts as empty, as does NULL.
                                                if (Reader.IsDBNull(fieldName.Key) || Reader.GetInt16Safe(fieldName.Key) == 0)
                                                {
                                                    if (stateIsOnHold)
                                                        HealthCheckerFeedback.LogTableWarning("seqgrp", Reader, "Field 'seqgrp.state' value is empty but should have a value", "id", "Id", FirstTime);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("seqgrp", Reader, "Field 'seqgrp.state' value is empty but should have a value", "id", "Id", FirstTime);
                                                    FirstTime = false;
                                                }
                                            }
                                            break;
                                        case "spmaccess":
                                            // Whichever rule fires, range findings are logged as
                                            // errors. Zero is exempt from both bounds, and the
                                            // comparison is made by FieldValueIsLess and
                                            // FieldValueIsGreater rather than on dataValue.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MarginallyOutOfRange))
                                            {
                                                if (!Reader.IsDBNull(fieldName.Key))
                                                {
                                                    decimal dataValue = Reader.GetDecimalSafe(fieldName.Key);
                                                    decimal lowerLimit = (decimal)-9;
                                                    // For example, -10 is reported as below -9, while -9
                                                    // and 0 pass.
                                                    if (dataValue != 0 && Reader.FieldValueIsLess(fieldName.Key, lowerLimit))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("seqgrp", Reader, string.Format("Field 'seqgrp.spmaccess' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", dataValue), "id", "Id", FirstTime);
                                                        FirstTime = false;
                                                    }
                                                }
                                            }
                                            // The lower bound belongs to MarginallyOutOfRange and
                                            // the upper bound to ClearlyOutOfRange. Enabling only
                                            // one of the rules checks only one side.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ClearlyOutOfRange))
                                            {
                                                if (!Reader.IsDBNull(fieldName.Key))
                                                {
                                                    decimal dataValue = Reader.GetDecimalSafe(fieldName.Key);
                                                    decimal upperLimit = (decimal)99;
                                                    // For example, 100 is reported, while 99 passes.
                                                    if (dataValue != 0 && Reader.FieldValueIsGreater(fieldName.Key, upperLimit))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("seqgrp", Reader, string.Format("Field 'seqgrp.spmaccess' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", dataValue), "id", "Id", FirstTime);
                                                        FirstTime = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "count1":
                                            // count1 allows -9999 to 99999 inclusive and is
                                            // checked the same way as spmaccess.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MarginallyOutOfRange))
                                            {
                                                if (!Reader.IsDBNull(fieldName.Key))
                                                {
                                                    decimal dataValue = Reader.GetDecimalSafe(fieldName.Key);
                                                    decimal lowerLimit = (decimal)-9999;
                                                    // For example, -10000 is reported, while -9999
                                                    // passes.
                                                    if (dataValue != 0 && Reader.FieldValueIsLess(fieldName.Key, lowerLimit))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("seqgrp", Reader, string.Format("Field 'seqgrp.count1' value '{0}' is less than the allowed minimum value '-9999' that should be stored in the database field", dataValue), "id", "Id", FirstTime);
                                                        FirstTime = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ClearlyOutOfRange))
                                            {
                                                if (!Reader.IsDBNull(fieldName.Key))
                                                {
                                                    decimal dataValue = Reader.GetDecimalSafe(fieldName.Key);
                                                    decimal upperLimit = (decimal)99999;
                                                    // For example, 100000 is reported, while 99999
                                                    // passes.
                                                    if (dataValue != 0 && Reader.FieldValueIsGreater(fieldName.Key, upperLimit))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("seqgrp", Reader, string.Format("Field 'seqgrp.count1' value '{0}' is greater than the allowed maximum value '99999' that should be stored in the database field", dataValue), "id", "Id", FirstTime);
                                                        FirstTime = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // count2 uses the same bounds and rules as count1.
                                        case "count2":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MarginallyOutOfRange))
                                            {
                                                if (!Reader.IsDBNull(fieldName.Key))
                                                {
                                                    decimal dataValue = Reader.GetDecimalSafe(fieldName.Key);
                                                    decimal lowerLimit = (decimal)-9999;
                                                    if (dataValue != 0 && Reader.FieldValueIsLess(fieldName.Key, lowerLimit))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("seqgrp", Reader, string.Format("Field 'seqgrp.count2' value '{0}' is less than the allowed minimum value '-9999' that should be stored in the database field", dataValue), "id", "Id", FirstTime);
                                                        FirstTime = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ClearlyOutOfRange))
                                            {
                                                if (!Reader.IsDBNull(fieldName.Key))
                                                {
                                                    decimal dataValue = Reader.GetDecimalSafe(fieldName.Key);
                                                    decimal upperLimit = (decimal)99999;
                                                    if (dataValue != 0 && Reader.FieldValueIsGreater(fieldName.Key, upperLimit))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("seqgrp", Reader, string.Format("Field 'seqgrp.count2' value '{0}' is greater than the allowed maximum value '99999' that should be stored in the database field", dataValue), "id", "Id", FirstTime);
                                                        FirstTime = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // Close and clean up the reader object
                        Reader.Close();
                        // Clearing the local after Close leaves no reference to the closed reader
                        // for the rest of the method.
                        Reader = null;
                    }

                    // Stop the stopwatch
                    HealthCheckerFeedback.LogEndTime("DHC.Table.seqgrp,Summary,Invalid values");
                }

                // When this rule is on, the duplicate timing pair runs even if the query below is
                // skipped.
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    // Start the stopwatch
                    HealthCheckerFeedback.LogStartTime("DHC.Table.seqgrp,Summary,Duplicates");

                    // The query is skipped after cancellation, during a pre-migration check, or
                    // when the table has no id column.
                    if (HealthCheckerFeedback.Result.ProcessCancelled == false && IsPreMigrationHealthCheck == false && fieldArray.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // GROUP BY puts all NULL ids into one group, so several NULL ids also come
                        // back as one duplicate row.
                        SqlDataReader Reader4 = Database.GetDataReader("SELECT [id], count(*) FROM [seqgrp] GROUP BY [id] HAVING count(*) > 1", "seqgrp", "");
                        if (Reader4 != null)
                        {
                            // rowNo drives the first-time flag. The flag is true for the first
                            // duplicate and again each time the counter wraps to zero after
                            // 100,000 rows.
                            int rowNo = 0;
                            while (Reader4.Read())
                            {
                                // Each returned row is one id value shared by two or more rows;
                                // the message takes that id through GetExpression.
                                HealthCheckerFeedback.LogTableError("seqgrp", Reader4, "Duplicate values '" + Reader4.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowNo == 0);
                                rowNo++;
                                if (rowNo == 100000) rowNo = 0;
                            }
                            // The close sits inside the null check, so only a reader that was
                            // actually opened is closed.
                            Reader4.Close();
                            Reader4 = null;
                        }
                    }

                    // Stop the stopwatch
                    HealthCheckerFeedback.LogEndTime("DHC.Table.seqgrp,Summary,Duplicates");
                }
            }

            // Runs on both paths, whether the table was missing or checked.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
