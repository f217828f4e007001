using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using System.Data;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class FoxproSystemDatabaseHealthChecker : CoreHealthChecker
    {
		private void ValidateTable_seqnavgrps()
        {
            //Setup error message text to use, sets up 'DHC.Table.seqnavgrps' as well
            HealthCheckerFeedback.LogPhaseStart("Table seqnavgrps", "seqnavgrps", "Nav Groups");

            //check if the table exists
            if (Database.DoesTableExist("seqnavgrps"))
            {
                // Every check below first tests this array for the column. A table missing some
                // fields is then checked only on the ones it has, instead of failing.
                string[] colNamesSeqnavgrps = Database.GetAllFieldNames("seqnavgrps", "");

                #region Prep work

                //prepare empty string array which will contain a list of the 'STATIC' field names we will be working with - fields that do not change names from live data
                List<string> fieldNames = new List<string>();

                //NOT NULL
                if (DoCheckRule(HealthCheckerRuleTypes.NotNull))
                {
                    // id and order go through the read-and-catch check only when the NotNull rule
                    // is on. Without it, unreadable values are not caught in that loop.
                    if (colNamesSeqnavgrps.Contains("id"))
                    {
                        fieldNames.Add("id");
                    }
                }
                //NOT NULL
                if (DoCheckRule(HealthCheckerRuleTypes.NotNull))
                {
                    if (colNamesSeqnavgrps.Contains("order"))
                    {
                        fieldNames.Add("order");
                    }
                }

                //prepare empty string array which will contain a list of the 'STATIC' field names for Date fields that need date range validation
                List<KeyValuePair<int, string>> fieldDateNames = new List<KeyValuePair<int, string>>();

                //DATE RANGE
                if (DoCheckRule(HealthCheckerRuleTypes.DateRange))
                {
                    if (colNamesSeqnavgrps.Contains("datecreated"))
                    {
                        // The query prepends a recno column, so reader ordinals are the field-name
                        // array index plus one. For example, if datecreated sits at array index 2,
                        // it is read at ordinal 3.
                        fieldDateNames.Add(new KeyValuePair<int, string>(colNamesSeqnavgrps.GetArrayIndex("datecreated") + 1, "datecreated"));
                    }

                    if (colNamesSeqnavgrps.Contains("datemodified"))
                    {
                        fieldDateNames.Add(new KeyValuePair<int, string>(colNamesSeqnavgrps.GetArrayIndex("datemodified") + 1, "datemodified"));
                    }
                }



                //prepare list of field names
                List<KeyValuePair<int, string>> fieldNamesAndIndex = new List<KeyValuePair<int, string>>();

                //Set up the column number for use in IDataReader.Item[] with a join on the columns names - starts at 1
                if (colNamesSeqnavgrps.Contains("id"))
                {
                    // Same plus-one shift for the recno column. This list drives the per-row blank
                    // and range checks, and only columns that actually exist are added.
                    fieldNamesAndIndex.Add(new KeyValuePair<int, string>(colNamesSeqnavgrps.GetArrayIndex("id") + 1, "id"));
                }

                if (colNamesSeqnavgrps.Contains("datecreated"))
                {
                    fieldNamesAndIndex.Add(new KeyValuePair<int, string>(colNamesSeqnavgrps.GetArrayIndex("datecreated") + 1, "datecreated"));
                }

                if (colNamesSeqnavgrps.Contains("datemodified"))
                {
                    fieldNamesAndIndex.Add(new KeyValuePair<int, string>(colNamesSeqnavgrps.GetArrayIndex("datemodified") + 1, "datemodified"));
                }

                if (colNamesSeqnavgrps.Contains("state"))
                {
                    fieldNamesAndIndex.Add(new KeyValuePair<int, string>(colNamesSeqnavgrps.GetArrayIndex("state") + 1, "state"));
                }

                if (colNamesSeqnavgrps.Contains("order"))
                {
                    fieldNamesAndIndex.Add(new KeyValuePair<int, string>(colNamesSeqnavgrps.GetArrayIndex("order") + 1, "order"));
                }

                #endregion

                #region Get Records with data problems

                //don't perform these checks if the rules are empty
                if (fieldNames.Count > 0
                    || fieldDateNames.Count > 0
                    || fieldNamesAndIndex.Count > 0)
                {

                    // This block runs whenever any known column exists. fieldNamesAndIndex does
                    // not depend on the rule settings, so the row scan happens even when every
                    // rule is off.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    //do detail analysis of each record and flag warnings/critical messages where necessary

                    //log the start of this table specifically
                    HealthCheckerFeedback.LogStartTime("DHC.Table.seqnavgrps,Summary,Invalid values");

                    // RecNo() is selected first so each logged problem can be tied back to its
                    // physical record. This is why every ordinal in the lists above is shifted by
                    // one.
                    OleDbDataReader readerPt2 = Database.GetDataReader("SELECT RecNo() as recno, * FROM seqnavgrps", "seqnavgrps", "");

                    // If no reader comes back, the row checks are skipped but the end time for the
                    // invalid-values phase is still logged.
                    if (readerPt2 != null)
                    {
                        int countCheckBatching = 0;
                        bool preventKeyFromDisplaying = true;
                        int batchNumber = 0;
                        string readerValue = string.Empty;
                        // Cancellation is checked before each row, so a cancelled run stops part
                        // way. The reader is still closed and the end time logged.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && readerPt2.Read())
                        {
                            //prepare list of field names for Not Null check
                            List<string> fieldNamesNotNull = new List<string>();

                            //check Not Null fields
                            foreach (string fieldName in fieldNames)
                            {
                                //perform 'null' check
                                try
                                {
                                    readerValue = readerPt2[fieldName].ToString();
                                }
                                catch (InvalidOperationException invalidOperation)
                                {
                                    // A decimal too large for its field surfaces as an
                                    // InvalidOperationException with this message prefix. It gets
                                    // a friendlier explanation, and any other
                                    // InvalidOperationException reports its own message.
                                    if (invalidOperation.Message.StartsWith("The provider could not determine the Decimal value"))
                                    {
                                        HealthCheckerFeedback.LogTableError("seqnavgrps", readerPt2, "Cannot read value from 'seqnavgrps." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", preventKeyFromDisplaying);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableError("seqnavgrps", readerPt2, "Cannot read value from 'seqnavgrps." + fieldName + "'. Reason: " + invalidOperation.Message + ".", "id", "Unique ID", preventKeyFromDisplaying);
                                    }
                                    // Recording the field here makes the blank and range checks
                                    // below skip it for this row. Only this catch adds to the
                                    // list; the general catch below does not.
                                    fieldNamesNotNull.Add(fieldName);
                                    // The first problem logged passes true for
                                    // preventKeyFromDisplaying and later ones pass false. The flag
                                    // stays false for the rest of the table, across all rows.
                                    preventKeyFromDisplaying = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("seqnavgrps", readerPt2, "Cannot read value from 'seqnavgrps." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Unique ID", preventKeyFromDisplaying);
                                    preventKeyFromDisplaying = false;
                                }

                                //batching

                                countCheckBatching++;
                                // The counter advances once per NotNull field read, not once per
                                // row. With both id and order checked, a batch message appears
                                // every 50,000 rows.
                                if (countCheckBatching == 100000)
                                {
                                    batchNumber++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchNumber));
                                    countCheckBatching = 0;
                                }

                            }

                            //check date fields
                            foreach (KeyValuePair<int, string> fieldName in fieldDateNames)
                            {
                                // Only dates before 1899 are examined further, and null dates are
                                // skipped before GetDateTime is called so it never reads a null.
                                if (!readerPt2.IsDBNull(fieldName.Key) && readerPt2.GetDateTime(fieldName.Key).Year < 1899)
                                {
                                    DateTime fieldDate = readerPt2.GetDateTime(fieldName.Key);

                                    // Years before 1753 are logged as errors. Years from 1753 to
                                    // 1898 are logged only as warnings for suspect old dates.
                                    if (fieldDate.Year < 1753)
                                    {
                                        HealthCheckerFeedback.LogTableError("seqnavgrps", readerPt2, "Invalid date '" + fieldDate.ToString("dd/MM/yyyy") + "' in field '" + fieldName.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    }
                                    else
                                    {
                                        //SUSPECT date
                                        HealthCheckerFeedback.LogTableWarning("seqnavgrps", readerPt2, "Suspect date '" + fieldDate.ToString("dd/MM/yyyy") + "' in field '" + fieldName.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            //NOT NULL PLUS NOT BLANK
                            //The total field list will have more indexes than the fieldDateNames list. Create a new list so that we can identify which fields to check for blanks
                            bool batch = (colNamesSeqnavgrps.Contains("state") && readerPt2["state"].ToString() == "2");

                            // A row whose state is "2" has its blank-field problems logged as
                            // warnings rather than errors. All other rows, including those with no
                            // state column, log errors.
                            foreach (KeyValuePair<int, string> fieldName in fieldNamesAndIndex)
                            {
                                ////we may already have picked this up if a field throws an exception, don't re-check
                                if (!fieldNamesNotNull.Contains(fieldName.Value))
                                {

                                    //specifically check 'CHAR' fields to ensure they are not empty strings
                                    switch (fieldName.Value)
                                    {
                                        // Only these four fields get a blank check. order appears
                                        // in the list only for the range checks further down.
                                        case "id":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.NotNullPlusNotBlank))
                                                {
                                                    // A null id is always blank. A zero id counts as
                                                    // blank only outside a pre-migration health check.
                                                    if (readerPt2.IsDBNull(fieldName.Key) || ((readerPt2.GetDecimalSafe(fieldName.Key)) == 0 && !IsPreMigrationHealthCheck))
                                                    {
                                                        if (batch)
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("seqnavgrps", readerPt2, "Field 'seqnavgrps.id' value is empty but should have a value", "id", "Unique ID", preventKeyFromDisplaying);
                                                        }
                                                        else
                                                        {
                                                            HealthCheckerFeedback.LogTableError("seqnavgrps", readerPt2, "Field 'seqnavgrps.id' value is empty but should have a value", "id", "Unique ID", preventKeyFromDisplaying);
                                                        }

                                                        preventKeyFromDisplaying = false;
                                                    }
                                                }
                                                break;
                                            }
                                        case "datecreated":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.NotNullPlusNotBlank))
                                                {
                                                    // A date equal to VariantBlankDate is treated as
                                                    // empty, the same as a null.
                                                    if (readerPt2.IsDBNull(fieldName.Key) || (readerPt2.GetDateTime(fieldName.Key)) == VariantBlankDate)
                                                    {
                                                        if (batch)
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("seqnavgrps", readerPt2, "Field 'seqnavgrps.datecreated' value is empty but should have a value", "id", "Unique ID", preventKeyFromDisplaying);
                                                        }
                                                        else
                                                        {
                                                            HealthCheckerFeedback.LogTableError("seqnavgrps", readerPt2, "Field 'seqnavgrps.datecreated' value is empty but should have a value", "id", "Unique ID", preventKeyFromDisplaying);
                                                        }

                                                        preventKeyFromDisplaying = false;
                                                    }
                                                }
                                                break;
                                            }
                                        case "datemodified":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.NotNullPlusNotBlank))
                                                {
                                                    if (readerPt2.IsDBNull(fieldName.Key) || (readerPt2.GetDateTime(fieldName.Key)) == VariantBlankDate)
                                                    {
                                                        if (batch)
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("seqnavgrps", readerPt2, "Field 'seqnavgrps.datemodified' value is empty but should have a value", "id", "Unique ID", preventKeyFromDisplaying);
                                                        }
                                                        else
                                                        {
                                                            HealthCheckerFeedback.LogTableError("seqnavgrps", readerPt2, "Field 'seqnavgrps.datemodified' value is empty but should have a value", "id", "Unique ID", preventKeyFromDisplaying);
                                                        }

                                                        preventKeyFromDisplaying = false;
                                                    }
                                                }
                                                break;
                                            }
                                        case "state":
                                            {
                                                if (DoCheckRule(HealthCheckerRuleTypes.NotNullPlusNotBlank))
                                                {
                                                    // A state of zero counts as empty.
                                                    if (readerPt2.IsDBNull(fieldName.Key) || (readerPt2.GetInt16Safe(fieldName.Key)) == 0)
                                                    {
                                                        if (batch)
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("seqnavgrps", readerPt2, "Field 'seqnavgrps.state' value is empty but should have a value", "id", "Unique ID", preventKeyFromDisplaying);
                                                        }
                                                        else
                                                        {
                                                            HealthCheckerFeedback.LogTableError("seqnavgrps", readerPt2, "Field 'seqnavgrps.state' value is empty but should have a value", "id", "Unique ID", preventKeyFromDisplaying);
                                                        }

                                                        preventKeyFromDisplaying = false;
                                                    }
                                                }
                                                break;
                                            }
                                    }



                                    //NOT NULL PLUS NOT BLANK PLUS MINIMUM VALUE
                                    if (DoCheckRule(HealthCheckerRuleTypes.MinimumRangeValueCheck))
                                    {
                                        //check Numeric integer lengths
                                        switch (fieldName.Value)
                                        {
                                            case "order":
                                                {
                                                    if (!readerPt2.IsDBNull(fieldName.Key))
                                                    {
                                                        decimal readerValue2 = readerPt2.GetDecimalSafe(fieldName.Key);

                                                        //vfp doesn't really have null values, it stores empty as zero, zero is only relevant if the field doesn't allow empty (over-ridden in checks.dbf)
                                                        decimal allowableMinimum = -999999999;

                                                        // Zero is skipped because an empty numeric is stored
                                                        // as zero, so only non-zero values below -999999999
                                                        // are reported.
                                                        if (readerValue2 != 0 && readerPt2.FieldValueIsLess(fieldName.Key, allowableMinimum))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("seqnavgrps", readerPt2, string.Format("Field 'seqnavgrps.order' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", readerValue2), "id", "Unique ID", preventKeyFromDisplaying);
                                                            preventKeyFromDisplaying = false;
                                                        }
                                                    }


                                                    break;
                                                }
                                        }
                                    }

                                    //NOT NULL PLUS NOT BLANK PLUS MAXIMUM VALUE
                                    if (DoCheckRule(HealthCheckerRuleTypes.MinimumMaximumCheck))
                                    {
                                        //check Numeric integer lengths
                                        switch (fieldName.Value)
                                        {
                                            case "order":
                                                {
                                                    if (!readerPt2.IsDBNull(fieldName.Key))
                                                    {
                                                        decimal readerValue2 = readerPt2.GetDecimalSafe(fieldName.Key);

                                                        //vfp doesn't really have null values, it stores empty as zero, zero is only relevant if the field doesn't allow empty (over-ridden in checks.dbf)
                                                        decimal allowableMaximum = 9999999999;

                                                        // As with the minimum, zero is excluded, and only
                                                        // non-zero values above 9999999999 are reported. The
                                                        // maximum check runs under the MinimumMaximumCheck
                                                        // rule, while the minimum check above runs under
                                                        // MinimumRangeValueCheck.
                                                        if (readerValue2 != 0 && readerPt2.FieldValueIsGreater(fieldName.Key, allowableMaximum))
                                                        {
                                                            HealthCheckerFeedback.LogTableError("seqnavgrps", readerPt2, string.Format("Field 'seqnavgrps.order' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", readerValue2), "id", "Unique ID", preventKeyFromDisplaying);
                                                            preventKeyFromDisplaying = false;
                                                        }
                                                    }


                                                    break;
                                                }
                                        }
                                    }

                                }
                            }

                        }
                        // The reader is closed before the duplicate query opens a second reader on
                        // the same table.
                        readerPt2.Close();
                        readerPt2 = null;
                    }
                    //log the end of this table specifically
                    HealthCheckerFeedback.LogEndTime("DHC.Table.seqnavgrps,Summary,Invalid values");

                }

                #endregion

                #region Duplicates

                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateKeyCheck))
                {
                    //log the start of this table specifically
                    HealthCheckerFeedback.LogStartTime("DHC.Table.seqnavgrps,Summary,Duplicates");

                    // Duplicate detection is skipped for a pre-migration health check, after
                    // cancellation, or when the table has no id column. The start and end times
                    // are logged in every case.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && colNamesSeqnavgrps.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Each returned row is one id value that occurs more than once, so one
                        // error is logged per duplicated value, not per extra record.
                        OleDbDataReader readerPt2a = Database.GetDataReader("SELECT id, count(*) FROM seqnavgrps GROUP BY id HAVING count(*) > 1", "seqnavgrps", "");

                        if (readerPt2a != null)
                        {
                            int count = 0;
                            while (readerPt2a.Read())
                            {
                                // preventKeyFromDisplaying is true for the first duplicate and
                                // again each time the counter wraps back to zero after 100000
                                // rows.
                                HealthCheckerFeedback.LogTableError("seqnavgrps", readerPt2a, "Duplicate values '" + readerPt2a.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", (count == 0));
                                count++;
                                if (count == 100000)
                                {
                                    count = 0;
                                }
                            }
                            readerPt2a.Close();
                            readerPt2a = null;
                        }
                    }

                    //log the end of this table specifically
                    HealthCheckerFeedback.LogEndTime("DHC.Table.seqnavgrps,Summary,Duplicates");
                }

                #endregion
            }


            // The phase end is logged even when the table does not exist, so every LogPhaseStart
            // is matched by a LogPhaseEnd.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
