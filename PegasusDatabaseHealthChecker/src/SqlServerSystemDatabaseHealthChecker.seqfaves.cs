/*
 * Checks the seqfaves table, when it exists, in two passes against the rules enabled through
 * DoCheckRule. The method first reads the table's column names and builds three lists: columns
 * that must be readable, date columns, and columns checked by type. A full SELECT * scan then
 * walks every row once, logging unreadable values, old dates, empty values and out-of-range
 * numbers. A separate grouped query then reports duplicate ids. Each pass is wrapped in paired
 * LogStartTime/LogEndTime calls, and the cancel flag in HealthCheckerFeedback.Result can cut the
 * scan short or skip the duplicate query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;
using System.Data;
using System.Data.SqlClient;

using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerSystemDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Validate seqfaves
        /// </summary> 
        private void ValidateTable_seqfaves()
        {
            // The phase is opened here and closed by LogPhaseEnd at the end of the method, so the
            // pair is logged even when the table is missing.
            HealthCheckerFeedback.LogPhaseStart("Table seqfaves", @"seqfaves", @"User favourites");

            // When the table is absent, nothing is checked and only the phase start and end are
            // logged.
            if (Database.DoesTableExist("seqfaves"))
            { 
                // Every list built below includes only names found in this array, so a column
                // missing from the schema has its checks skipped without any message.
                string[] aFieldNames = Database.GetAllFieldNames("seqfaves", "");

                #pragma warning disable CS0219 // Variable is assigned but its value is never used

                // Each column listed here is read once per row inside a try block, so a value the
                // provider cannot convert is caught and reported instead of ending the scan.
                List<string> mandatoryColumns = new List<string>();
                // An entry is added only when the MandatoryValue rule is enabled and the column
                // exists, so with the rule off the list stays empty and no per-row read happens.
                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValue) && aFieldNames.Contains("id")) mandatoryColumns.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValue) && aFieldNames.Contains("fav_gord")) mandatoryColumns.Add("fav_gord");
                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryValue) && aFieldNames.Contains("fav_iord")) mandatoryColumns.Add("fav_iord");

                #pragma warning restore CS0219 // Variable is assigned but its value is never used

                // Array of associated integer and date fields
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
                // The key is the name's position in aFieldNames and is later passed to the
                // reader's ordinal-based getters, so this relies on that array listing columns in
                // the same order as SELECT * returns them.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && aFieldNames.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(aFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDate) && aFieldNames.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(aFieldNames.GetArrayIndex("datemodified"), "datemodified"));

                // Array of associated integer and value type fields
                List<KeyValuePair<int, string>> valueTypesFields = new List<KeyValuePair<int, string>>();
                // Unlike the lists above, this one is filled whatever rules are enabled; the rules
                // are tested per row inside the switch, so with every rule off rows are still read
                // but nothing is logged.
                if (aFieldNames.Contains("id"))  valueTypesFields.Add(new KeyValuePair<int, string>(aFieldNames.GetArrayIndex("id"), "id"));
                if (aFieldNames.Contains("datecreated"))  valueTypesFields.Add(new KeyValuePair<int, string>(aFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (aFieldNames.Contains("datemodified"))  valueTypesFields.Add(new KeyValuePair<int, string>(aFieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (aFieldNames.Contains("state"))  valueTypesFields.Add(new KeyValuePair<int, string>(aFieldNames.GetArrayIndex("state"), "state"));
                if (aFieldNames.Contains("fav_gord"))  valueTypesFields.Add(new KeyValuePair<int, string>(aFieldNames.GetArrayIndex("fav_gord"), "fav_gord"));
                if (aFieldNames.Contains("fav_iord"))  valueTypesFields.Add(new KeyValuePair<int, string>(aFieldNames.GetArrayIndex("fav_iord"), "fav_iord"));

                // Because valueTypesFields is non-empty whenever any of these six columns exists,
                // the row scan runs for nearly any shape of the table.
                if (mandatoryColumns.Count > 0 || dateFields.Count > 0 || valueTypesFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage(@"Checking for invalid values");
                    // This key string must match the one given to LogEndTime after the scan so
                    // that the timing is paired.
                    HealthCheckerFeedback.LogStartTime(@"DHC.Table.seqfaves,Summary,Invalid values");

                    // A null reader skips the scan, but the end time below is still logged.
                    SqlDataReader aDataReader = Database.GetDataReader(@"SELECT * FROM [seqfaves]", @"seqfaves", "");

                    if (aDataReader != null)
                    {
                        // batchCount counts mandatory-column reads rather than rows, and batchNo
                        // numbers the progress messages; with three mandatory columns the first
                        // message appears on row 33,334, at the 100,000th read.
                        int batchCount = 0;
                        // isFirst stays true until the first issue is logged through it and is
                        // shared by all rows and checks, so only that first issue is logged with
                        // true; the date checks pass true themselves.
                        bool isFirst = true;
                        int batchNo = 0;
                        string expression = string.Empty;
                        // Cancellation is tested before each Read, so a cancel request stops the
                        // scan after the row in progress.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled &&  aDataReader.Read())
                        {
                            // Rebuilt for every row: a column whose read threw
                            // InvalidOperationException is listed here and skipped by the type
                            // checks for that row only.
                            List<string> columnsWithBadData = new List<string>();

                            foreach (string fieldName in mandatoryColumns)
                            {
                                try
                                { 
                                    // Indexing by name and calling ToString forces the provider to
                                    // convert the stored value, so a conversion failure surfaces
                                    // here.
                                    expression = aDataReader[fieldName].ToString();
                                }
                                catch (InvalidOperationException ex)
                                { 
                                    // The message prefix tells a decimal overflow apart from other
                                    // provider errors, so that case gets a more specific
                                    // explanation.
                                    if (ex.Message.StartsWith(@"The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError(@"seqfaves", aDataReader, @"Cannot read value from 'seqfaves." + fieldName + @"'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", @"id", @"Unique ID", isFirst);
                                    else
                                        HealthCheckerFeedback.LogTableError(@"seqfaves", aDataReader, @"Cannot read value from 'seqfaves." + fieldName + @"'. Reason: " + ex.Message + ".", @"id", @"Unique ID", isFirst);
                                    // Only this branch marks the column as bad; the general
                                    // Exception branch below logs the failure but still lets the
                                    // switch read the column again.
                                    columnsWithBadData.Add(fieldName);
                                    isFirst = false;
                                }
                                catch (Exception e)
                                { 
                                    HealthCheckerFeedback.LogTableError(@"seqfaves", aDataReader, @"Cannot read value from 'seqfaves." + fieldName + @"'. Reason: " + e.Message + ".", @"id", @"Unique ID", isFirst);
                                    isFirst = false;
                                }

                                // The counter increases once per mandatory column whether or not
                                // the read succeeded.
                                batchCount++;
                                if (batchCount == 100000)
                                { 
                                    batchNo++;
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {batchNo}");
                                    batchCount = 0;
                                }
                            }
                          
                            foreach (KeyValuePair<int, string> pair in dateFields)
                            { 
                                 // Null dates are skipped, and only years before 1899 go further:
                                 // 1700 is logged as an error because it is before 1753, the
                                 // earliest value SQL Server's datetime type accepts; 1850 is
                                 // logged as a warning; 1899 is not logged.
                                 if (!aDataReader.IsDBNull(pair.Key) && aDataReader.GetDateTime(pair.Key).Year < 1899)
                                {
                                    DateTime aDate = aDataReader.GetDateTime(pair.Key);
                                    if (aDate.Year < 1753) 
                                        HealthCheckerFeedback.LogTableError(@"seqfaves", aDataReader, @"Invalid date '" + aDate.ToString("dd/MM/yyyy") + "' in field '" + pair.Value + "'. Cannot have a date prior to 01/01/1753.", @"id", @"Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning(@"seqfaves", aDataReader, @"Suspect date '" + aDate.ToString("dd/MM/yyyy") + "' in field '" + pair.Value + "'. Very old date encountered.", @"id", @"Unique ID", true);
                                }
                            }

                            // When the state column exists and a row's state reads as "2",
                            // empty-value findings for that row are logged as warnings instead of
                            // errors; the range checks ignore this flag.
                            bool hideWarnings = aFieldNames.Contains("state") && aDataReader["state"].ToString() == "2";

                            foreach (KeyValuePair<int, string> pair in valueTypesFields)
                            {
                                // Skips any column whose mandatory read threw
                                // InvalidOperationException, so the same bad value is not read and
                                // reported again.
                                if (!columnsWithBadData.Contains(pair.Value))
                                {
                                    switch (pair.Value)
                                    {
                                        // By operator precedence the condition is IsDBNull ||
                                        // (value == 0 && !IsPreMigrationHealthCheck): a null id is
                                        // always reported, while an id of 0 is reported only
                                        // outside a pre-migration check.
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValue))
                                                if (aDataReader.IsDBNull(pair.Key) || (aDataReader.GetInt32Safe(pair.Key)) == 0 && !IsPreMigrationHealthCheck)
                                                {
                                                    if (hideWarnings)
                                                        HealthCheckerFeedback.LogTableWarning(@"seqfaves", aDataReader, @"Field 'seqfaves.id' value is empty but should have a value", @"id", @"Unique ID", isFirst);
                                                    else
                                                        HealthCheckerFeedback.LogTableError(@"seqfaves", aDataReader, @"Field 'seqfaves.id' value is empty but should have a value", @"id", @"Unique ID", isFirst);
                                                    isFirst = false;
                                                }
                                            break;

                                        case "datecreated":
                                            // A date counts as empty when it is null or equal to
                                            // VariantBlankDate from the base class.
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValue))
                                                if (aDataReader.IsDBNull(pair.Key) || aDataReader.GetDateTime(pair.Key) == VariantBlankDate)
                                                {
                                                    if (hideWarnings)
                                                        HealthCheckerFeedback.LogTableWarning(@"seqfaves", aDataReader, @"Field 'seqfaves.datecreated' value is empty but should have a value", @"id", @"Unique ID", isFirst);
                                                    else
                                                        HealthCheckerFeedback.LogTableError(@"seqfaves", aDataReader, @"Field 'seqfaves.datecreated' value is empty but should have a value", @"id", @"Unique ID", isFirst);
                                                    isFirst = false;
                                                }
                                            break;

                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValue))
                                                if (aDataReader.IsDBNull(pair.Key) || aDataReader.GetDateTime(pair.Key) == VariantBlankDate)
                                                {
                                                    if (hideWarnings)
                                                        HealthCheckerFeedback.LogTableWarning(@"seqfaves", aDataReader, @"Field 'seqfaves.datemodified' value is empty but should have a value", @"id", @"Unique ID", isFirst);
                                                    else
                                                        HealthCheckerFeedback.LogTableError(@"seqfaves", aDataReader, @"Field 'seqfaves.datemodified' value is empty but should have a value", @"id", @"Unique ID", isFirst);
                                                    isFirst = false;
                                                }
                                            break;

                                       // A null or zero state is reported; such a row never has
                                       // state "2", so hideWarnings is false and the finding is
                                       // logged as an error.
                                       case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptyValue))
                                                if (aDataReader.IsDBNull(pair.Key) || (aDataReader.GetInt16Safe(pair.Key)) == 0)
                                                {
                                                    if (hideWarnings)
                                                        HealthCheckerFeedback.LogTableWarning(@"seqfaves", aDataReader, @"Field 'seqfaves.state' value is empty but should have a value", @"id", @"Unique ID", isFirst);
                                                    else
                                                        HealthCheckerFeedback.LogTableError(@"seqfaves", aDataReader, @"Field 'seqfaves.state' value is empty but should have a value", @"id", @"Unique ID", isFirst);
                                                    isFirst = false;
                                                }
                                            break;

                                       case "fav_gord":
                                            // The minimum and maximum checks each run under their
                                            // own rule, so enabling only one of them checks only
                                            // that bound.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                               if (!aDataReader.IsDBNull(pair.Key))
                                                {
                                                    // The value is read here only to build the message;
                                                    // the comparison itself is done by FieldValueIsLess
                                                    // on the same ordinal.
                                                    decimal value = aDataReader.GetDecimalSafe(pair.Key);
                                                    decimal tmpValue = -99;
                                                    // Zero is exempt and null was skipped above, so for
                                                    // example -150 gives an error while 0 and -99 pass.
                                                    if (value != 0 && aDataReader.FieldValueIsLess<decimal>(pair.Key, tmpValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableError(@"seqfaves", aDataReader, $"Field 'seqfaves.fav_gord' value '{value}' is less than the allowed minimum value '{"-99"}' that should be stored in the database field", @"id", @"Unique ID", isFirst);
                                                        isFirst = false;
                                                    }
                                                }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                               if (!aDataReader.IsDBNull(pair.Key))
                                                {
                                                    decimal value = aDataReader.GetDecimalSafe(pair.Key);
                                                    decimal tmpValue = 999;
                                                    // With the upper bound of 999, a value of 1000 is
                                                    // reported and 999 passes, and zero is again exempt.
                                                    if (value != 0 && aDataReader.FieldValueIsGreater<decimal>(pair.Key, tmpValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableError(@"seqfaves", aDataReader, $"Field 'seqfaves.fav_gord' value '{value}' is greater than the allowed maximum value '{"999"}' that should be stored in the database field", @"id", @"Unique ID", isFirst);
                                                        isFirst = false;
                                                    }
                                                }
                                            break;

                                       case "fav_iord":
                                            // Uses the same bounds and zero exemption as fav_gord:
                                            // below -99 or above 999 is an error, while null and 0
                                            // are not checked.
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValue))
                                               if (!aDataReader.IsDBNull(pair.Key))
                                                {
                                                    decimal value = aDataReader.GetDecimalSafe(pair.Key);
                                                    decimal tmpValue = -99;
                                                    if (value != 0 && aDataReader.FieldValueIsLess<decimal>(pair.Key, tmpValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableError(@"seqfaves", aDataReader, $"Field 'seqfaves.fav_iord' value '{value}' is less than the allowed minimum value '{"-99"}' that should be stored in the database field", @"id", @"Unique ID", isFirst);
                                                        isFirst = false;
                                                    }
                                                }
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValue))
                                               if (!aDataReader.IsDBNull(pair.Key))
                                                {
                                                    decimal value = aDataReader.GetDecimalSafe(pair.Key);
                                                    decimal tmpValue = 999;
                                                    if (value != 0 && aDataReader.FieldValueIsGreater<decimal>(pair.Key, tmpValue)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableError(@"seqfaves", aDataReader, $"Field 'seqfaves.fav_iord' value '{value}' is greater than the allowed maximum value '{"999"}' that should be stored in the database field", @"id", @"Unique ID", isFirst);
                                                        isFirst = false;
                                                    }
                                                }
                                            break;

                                       }
                                }
                            }
                        }
                        // The reader is closed after the loop, whether it ended because rows ran
                        // out or because the process was cancelled.
                        aDataReader.Close();
                        aDataReader = null;
                    }
                    
                    HealthCheckerFeedback.LogEndTime(@"DHC.Table.seqfaves,Summary,Invalid values");
                }

                // This pass does not depend on the row scan; its start and end times are logged
                // whenever the Duplicates rule is on, even if the process was cancelled or the
                // query is skipped.
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates)) 
                {
                    HealthCheckerFeedback.LogStartTime(@"DHC.Table.seqfaves,Summary,Duplicates");

                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                       if (!IsPreMigrationHealthCheck && aFieldNames.Contains("id")) 
                       {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            // Each returned row is one id value that occurs more than once, so an
                            // id present three times produces a single row and a single error.
                            SqlDataReader aDataReader = Database.GetDataReader(@"SELECT [id], count(*) FROM [seqfaves] GROUP BY [id] HAVING count(*) > 1", @"seqfaves", "");
                            if (aDataReader != null)
                            {
                                int batchCount = 0;
                                // Unlike the row scan, this loop does not test the cancel flag
                                // between rows.
                                while (aDataReader.Read())
                                { 
                                    // The last argument is true for the first duplicate and again
                                    // each time batchCount wraps, so the 1st, 100,001st, 200,001st
                                    // and later duplicates are logged with true.
                                    HealthCheckerFeedback.LogTableError(@"seqfaves", aDataReader, @"Duplicate values '" + aDataReader.GetExpression(@"id") + @"' found in 'id'. This should be unique.", @"id", @"Unique ID", batchCount == 0);

                                    batchCount++;
                                    if (batchCount == 100000)
                                        batchCount = 0;
                                }
                                aDataReader.Close();
                                aDataReader = null;
                            }
                        }

                    HealthCheckerFeedback.LogEndTime(@"DHC.Table.seqfaves,Summary,Duplicates");
                }
            }
            // Closes the phase opened at the top, on every path through the method.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
