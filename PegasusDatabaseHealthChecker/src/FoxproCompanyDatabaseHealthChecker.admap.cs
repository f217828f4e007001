/*
 * Checks the admap table of a Foxpro company database and reports bad rows through
 * HealthCheckerFeedback. First it looks at which columns exist and which rules are switched on,
 * and builds three lists of fields to test. It then reads every row once through an OLE DB reader
 * and tests each row for integers it cannot read, dates that are too old, empty key values and
 * out-of-range numbers. A second query then looks for repeated id values. The whole run sits
 * between LogPhaseStart and LogPhaseEnd, and each of the two scans sits between a LogStartTime and
 * LogEndTime pair that share one key string.
 */
using System;
using System.ComponentModel.Composition;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using System.Data;
using System.Data.OleDb;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs every admap check in sequence: it builds the field lists, scans the rows for
        /// invalid values, then runs the duplicate query. The ProcessCancelled flag stops the row
        /// loop and skips the duplicate query, but the phase end is still logged.
        /// </summary>
        private void ValidateTable_admap()
        {
            // Opens the phase that LogPhaseEnd closes at the end of the method. That call sits
            // outside the table-exists test, so a missing table still logs a start and an end with
            // nothing between them.
            HealthCheckerFeedback.LogPhaseStart("Table admap", "admap", "ECB Data Mapping");

            // When the table is absent, every check below is skipped and no reader is opened.
            if (Database.DoesTableExist("admap"))
            {
                // Fields
                string[] TableFields = Database.GetAllFieldNames("admap");

                // Declare some lists.
                List<string> IntegerFields = new List<string>();
                // Each key is the column's ordinal in the reader, not its position in TableFields.
                // The scan query puts recno first, at ordinal 0, so every table column sits one
                // place further on. For example, a field at array position 2 is read at ordinal 3.
                // This depends on GetAllFieldNames giving fields in the same order that "*"
                // expands them.
                List<KeyValuePair<Int32, string>> DateFields = new List<KeyValuePair<Int32, string>>();
                // Despite its name, this list drives both the empty-value checks (id, dates,
                // state) and the min/max range checks (the ad_ fields). The switch in the row loop
                // picks the test by field name and checks each rule there.
                List<KeyValuePair<Int32, string>> NotNullFields = new List<KeyValuePair<Int32, string>>();

                // What integer fields do we have?
                if (DoCheckRule(HealthCheckerRuleTypes.FieldValidIntegerValue))
                    if (TableFields.Contains("id")) IntegerFields.Add("id");
                // The integer fields are read by name, not by ordinal, so unlike the other two
                // lists they need no recno offset.
                if (DoCheckRule(HealthCheckerRuleTypes.FieldValidIntegerValue))
                    if (TableFields.Contains("ad_parm")) IntegerFields.Add("ad_parm");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldValidIntegerValue))
                    if (TableFields.Contains("ad_part")) IntegerFields.Add("ad_part");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldValidIntegerValue))
                    if (TableFields.Contains("ad_size")) IntegerFields.Add("ad_size");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldValidIntegerValue))
                    if (TableFields.Contains("ad_dps")) IntegerFields.Add("ad_dps");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldValidIntegerValue))
                    if (TableFields.Contains("ad_padding")) IntegerFields.Add("ad_padding");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldValidIntegerValue))
                    if (TableFields.Contains("ad_version")) IntegerFields.Add("ad_version");

                // What date fields do we have and what index do they have in the data reader?
                if (DoCheckRule(HealthCheckerRuleTypes.FieldValidDate))
                    if (TableFields.Contains("datecreated")) DateFields.Add(new KeyValuePair<Int32, string>(TableFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                // Date-range checks are added only when FieldValidDate is on. The empty-date check
                // for the same columns is listed separately below and is governed by FieldNotNull.
                if (DoCheckRule(HealthCheckerRuleTypes.FieldValidDate))
                    if (TableFields.Contains("datemodified")) DateFields.Add(new KeyValuePair<Int32, string>(TableFields.GetArrayIndex("datemodified") + 1, "datemodified"));

                // What not-null fields do we have and what index do they have in the data reader?
                if (TableFields.Contains("id")) NotNullFields.Add(new KeyValuePair<Int32, string>(TableFields.GetArrayIndex("id") + 1, "id"));
                // These entries are added whatever the rule settings, and the rules are tested per
                // row inside the switch. So the list is non-empty whenever any of these columns
                // exists, and the full scan still runs even if every rule here is switched off.
                if (TableFields.Contains("datecreated")) NotNullFields.Add(new KeyValuePair<Int32, string>(TableFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (TableFields.Contains("datemodified")) NotNullFields.Add(new KeyValuePair<Int32, string>(TableFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (TableFields.Contains("state")) NotNullFields.Add(new KeyValuePair<Int32, string>(TableFields.GetArrayIndex("state") + 1, "state"));
                if (TableFields.Contains("ad_parm")) NotNullFields.Add(new KeyValuePair<Int32, string>(TableFields.GetArrayIndex("ad_parm") + 1, "ad_parm"));
                if (TableFields.Contains("ad_part")) NotNullFields.Add(new KeyValuePair<Int32, string>(TableFields.GetArrayIndex("ad_part") + 1, "ad_part"));
                if (TableFields.Contains("ad_size")) NotNullFields.Add(new KeyValuePair<Int32, string>(TableFields.GetArrayIndex("ad_size") + 1, "ad_size"));
                if (TableFields.Contains("ad_dps")) NotNullFields.Add(new KeyValuePair<Int32, string>(TableFields.GetArrayIndex("ad_dps") + 1, "ad_dps"));
                if (TableFields.Contains("ad_padding")) NotNullFields.Add(new KeyValuePair<Int32, string>(TableFields.GetArrayIndex("ad_padding") + 1, "ad_padding"));
                if (TableFields.Contains("ad_version")) NotNullFields.Add(new KeyValuePair<Int32, string>(TableFields.GetArrayIndex("ad_version") + 1, "ad_version"));
               
                // Only do this if we have to
                if ((IntegerFields.Count > 0) || (DateFields.Count > 0) || (NotNullFields.Count > 0))
                {
                    // Given how NotNullFields is built, the guard above passes whenever the table
                    // has any of the listed columns. In practice the reader opens unless the table
                    // has none of them.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // This key must match the one passed to LogEndTime after the scan, so that the
                    // two calls bracket the same work.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.admap,Summary,Invalid values");

                    // Get the data reader
                    OleDbDataReader ValidateIntegerDataReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM admap", "admap");

                    // Check that we got a reader
                    if (ValidateIntegerDataReader != null)
                    {
                        // Stop us flooding the GUI (which can happen with huge datasets)
                        Int32 LogCounter = 0;
                        // Passed to the logging calls as the first-row flag and cleared after the
                        // first integer, empty-value or range finding. The date checks below
                        // always pass true instead.
                        bool FirstRow = true;
                        // Counts how many times LogCounter has reached 100000. LogCounter goes up
                        // once per integer field per row, not once per row. With all seven integer
                        // fields present, a batch message appears about every 14,286 rows (100000
                        // / 7).
                        int batchCount = 0;
                        //we need it here so it doesn't get decalred in the while loop
                        string exprValue = string.Empty;
                       

                        // Loop through the reader
                        while ((!HealthCheckerFeedback.Result.ProcessCancelled) && (ValidateIntegerDataReader.Read()))
                        {
                            // Collection of fields already processed. Stop us logging a field twice
                            List<string> processedFields = new List<string>();

                            // Check integers
                            foreach (string Field in IntegerFields)
                            {
                                // ToString makes the provider convert the stored value, so a value
                                // the provider cannot read throws here instead of later.
                                try
                                { exprValue = ValidateIntegerDataReader[Field].ToString(); }
                                catch (InvalidOperationException ex)
                                {
                                    // The provider gives this message text when a numeric value
                                    // does not fit its column. Only this catch adds the field to
                                    // processedFields, so the empty and range checks for that
                                    // field are skipped on this row and do not hit the same read
                                    // failure again.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("admap", ValidateIntegerDataReader, "Cannot read value from 'admap." + Field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", FirstRow);
                                    else
                                        HealthCheckerFeedback.LogTableError("admap", ValidateIntegerDataReader, "Cannot read value from 'admap." + Field + "'. Reason: " + ex.Message + ".", "id", "Id", FirstRow);
                                    // This field has been logged so remember it
                                    processedFields.Add(Field);
                                    FirstRow = false;
                                }
                                catch (Exception ex)
                                {
                                    // Other read failures are logged but not added to
                                    // processedFields, so the later checks for this field still
                                    // run on this row.
                                    HealthCheckerFeedback.LogTableError("admap", ValidateIntegerDataReader, "Cannot read value from 'admap." + Field + "'. Reason: " + ex.Message + ".", "id", "Id", FirstRow);
                                    FirstRow = false;
                                }

                                // Increment counter and see if we have logged to many entries
                                LogCounter++;
                                // The counter goes back to zero after each batch message, so the
                                // message repeats every 100000 field reads for as long as the scan
                                // runs.
                                if (LogCounter == 100000)
                                {
                                    batchCount++;
                                    // The message shows the running batch number. For example, the
                                    // second reset gives "Checking for invalid values batch 2".
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}",batchCount));
                                    LogCounter = 0;
                                }
                            }

                            // Check dates
                            foreach (KeyValuePair<int, string> pair in DateFields)
							{
                                // Null dates are skipped here. Whether a null or blank date counts
                                // as empty is decided in the switch below, under the FieldNotNull
                                // rule.
                                if (!ValidateIntegerDataReader.IsDBNull(pair.Key))
								{
                                    // Only years before 1899 are looked at further. Years before
                                    // 1753 are logged as errors and years 1753 to 1898 as
                                    // warnings. For example, 1700 gives an error, 1850 gives a
                                    // warning, and 1899 or later gives nothing.
                                    if (ValidateIntegerDataReader.GetDateTime(pair.Key).Year < 1899)
									{
                                        DateTime d = ValidateIntegerDataReader.GetDateTime(pair.Key);
										// The value is read a second time for the threshold test
										// and the message. Both reads use the reader ordinal
										// stored as the pair's key.
										if (d.Year < 1753) // foxpro dates
                                            HealthCheckerFeedback.LogTableError("admap", ValidateIntegerDataReader, "Invalid date '" + d.ToString("dd/MM/yyyy") + "' in field '" + pair.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
										else
                                            HealthCheckerFeedback.LogTableWarning("admap", ValidateIntegerDataReader, "Suspect date '" + d.ToString("dd/MM/yyyy") + "' in field '" + pair.Value + "'. Very old date encountered.", "id", "Unique ID", true);
									}
								}
							}

                            // Is data flagged as confirmed? No empties allowed
                            bool confirmedState = (TableFields.Contains("state") && ValidateIntegerDataReader["state"].ToString() == "2");

                            // Check not null
                            foreach (KeyValuePair<int, string> pair in NotNullFields)
                                if (!processedFields.Contains(pair.Value)) // This field not processed in integer check above?
                                    switch (pair.Value)
                                    {
                                        // Each case checks its own rule on every row, and the
                                        // cases run in the order the fields were added to
                                        // NotNullFields. Fields in processedFields, which failed
                                        // to read earlier, skip the switch for this row.
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldNotNull))
                                            { 
                                                // A null id always counts as empty. A zero id counts
                                                // as empty only outside a pre-migration check, so id
                                                // 0 in a pre-migration run is not logged.
                                                if (ValidateIntegerDataReader.IsDBNull(pair.Key) || ((ValidateIntegerDataReader.GetDecimalSafe(pair.Key) == 0) && !IsPreMigrationHealthCheck))
                                                {
                                                    // When the row's state column reads "2", an empty
                                                    // value is logged as a warning; in every other case
                                                    // it is logged as an error. A table without a state
                                                    // column always gets errors.
                                                    if (confirmedState) HealthCheckerFeedback.LogTableWarning("admap", ValidateIntegerDataReader, "Field 'admap.id' value is empty but should have a value", "id", "Id", FirstRow);
                                                    else HealthCheckerFeedback.LogTableError("admap", ValidateIntegerDataReader, "Field 'admap.id' value is empty but should have a value", "id", "Id", FirstRow);
                                                    FirstRow = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldNotNull))
                                            { 
                                                // A date counts as empty when it is null or equals
                                                // VariantBlankDate, the value a blank date reads
                                                // back as.
                                                if (ValidateIntegerDataReader.IsDBNull(pair.Key) || (ValidateIntegerDataReader.GetDateTime(pair.Key) == VariantBlankDate))
                                                {
                                                    if (confirmedState) HealthCheckerFeedback.LogTableWarning("admap", ValidateIntegerDataReader, "Field 'admap.datecreated' value is empty but should have a value", "id", "Id", FirstRow);
                                                    else HealthCheckerFeedback.LogTableError("admap", ValidateIntegerDataReader, "Field 'admap.datecreated' value is empty but should have a value", "id", "Id", FirstRow);
                                                    FirstRow = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldNotNull))
                                            { 
                                                // Same empty-date rule as datecreated, applied to
                                                // the modified date.
                                                if (ValidateIntegerDataReader.IsDBNull(pair.Key) || (ValidateIntegerDataReader.GetDateTime(pair.Key) == VariantBlankDate))
                                                {
                                                    if (confirmedState) HealthCheckerFeedback.LogTableWarning("admap", ValidateIntegerDataReader, "Field 'admap.datemodified' value is empty but should have a value", "id", "Id", FirstRow);
                                                    else HealthCheckerFeedback.LogTableError("admap", ValidateIntegerDataReader, "Field 'admap.datemodified' value is empty but should have a value", "id", "Id", FirstRow);
                                                    FirstRow = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldNotNull))
                                            { 
                                                // State is read as a 16-bit integer through the Safe
                                                // helper. Null or zero counts as empty.
                                                if (ValidateIntegerDataReader.IsDBNull(pair.Key) || (ValidateIntegerDataReader.GetInt16Safe(pair.Key) == 0))
                                                {
                                                    if (confirmedState) HealthCheckerFeedback.LogTableWarning("admap", ValidateIntegerDataReader, "Field 'admap.state' value is empty but should have a value", "id", "Id", FirstRow);
                                                    else HealthCheckerFeedback.LogTableError("admap", ValidateIntegerDataReader, "Field 'admap.state' value is empty but should have a value", "id", "Id", FirstRow);
                                                    FirstRow = false;
                                                }
                                            }
                                            break;
                                        case "ad_parm":
                                            // Every range checked here includes zero, so the a !=
                                            // 0 test only skips the comparison; it never hides a
                                            // real breach. A null value skips both the minimum and
                                            // the maximum test.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMinimumValue))
                                            { 
                                                if (!ValidateIntegerDataReader.IsDBNull(pair.Key))
                                                {
                                                    // The value is read once here for the message text.
                                                    // FieldValueIsLess reads the same ordinal again and
                                                    // compares it with b. For example, -150 is reported
                                                    // as below -99.
                                                    decimal a = ValidateIntegerDataReader.GetDecimalSafe(pair.Key);
                                                    decimal b = -99;
                                                    if ((a != 0) && (ValidateIntegerDataReader.FieldValueIsLess<decimal>(pair.Key, b)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("admap", ValidateIntegerDataReader, String.Format("Field 'admap.ad_parm' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", a), "id", "Id", FirstRow);
                                                        FirstRow = false;
                                                    }
                                                }
                                            }
                                            // The maximum test is separate from the minimum test
                                            // and runs even if the minimum test has already logged
                                            // this row. For example, 1200 is reported as above
                                            // 999.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMaximumValue))
                                            { 
                                                if (!ValidateIntegerDataReader.IsDBNull(pair.Key))
                                                {
                                                    decimal a = ValidateIntegerDataReader.GetDecimalSafe(pair.Key);
                                                    decimal b = 999;
                                                    if ((a != 0) && (ValidateIntegerDataReader.FieldValueIsGreater<decimal>(pair.Key, b)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("admap", ValidateIntegerDataReader, String.Format("Field 'admap.ad_parm' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", a), "id", "Id", FirstRow);
                                                        FirstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Same bounds, -99 to 999, as ad_parm.
                                        case "ad_part":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMinimumValue))
                                            { 
                                                if (!ValidateIntegerDataReader.IsDBNull(pair.Key))
                                                {
                                                    decimal a = ValidateIntegerDataReader.GetDecimalSafe(pair.Key);
                                                    decimal b = -99;
                                                    if ((a != 0) && (ValidateIntegerDataReader.FieldValueIsLess<decimal>(pair.Key, b)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("admap", ValidateIntegerDataReader, String.Format("Field 'admap.ad_part' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", a), "id", "Id", FirstRow);
                                                        FirstRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMaximumValue))
                                            { 
                                                if (!ValidateIntegerDataReader.IsDBNull(pair.Key))
                                                {
                                                    decimal a = ValidateIntegerDataReader.GetDecimalSafe(pair.Key);
                                                    decimal b = 999;
                                                    if ((a != 0) && (ValidateIntegerDataReader.FieldValueIsGreater<decimal>(pair.Key, b)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("admap", ValidateIntegerDataReader, String.Format("Field 'admap.ad_part' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", a), "id", "Id", FirstRow);
                                                        FirstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ad_size allows a wider range, -999 to 9999. For example,
                                        // 10000 is reported as too large.
                                        case "ad_size":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMinimumValue))
                                            { 
                                                if (!ValidateIntegerDataReader.IsDBNull(pair.Key))
                                                {
                                                    decimal a = ValidateIntegerDataReader.GetDecimalSafe(pair.Key);
                                                    decimal b = -999;
                                                    if ((a != 0) && (ValidateIntegerDataReader.FieldValueIsLess<decimal>(pair.Key, b)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("admap", ValidateIntegerDataReader, String.Format("Field 'admap.ad_size' value '{0}' is less than the allowed minimum value '-999' that should be stored in the database field", a), "id", "Id", FirstRow);
                                                        FirstRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMaximumValue))
                                            { 
                                                if (!ValidateIntegerDataReader.IsDBNull(pair.Key))
                                                {
                                                    decimal a = ValidateIntegerDataReader.GetDecimalSafe(pair.Key);
                                                    decimal b = 9999;
                                                    if ((a != 0) && (ValidateIntegerDataReader.FieldValueIsGreater<decimal>(pair.Key, b)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("admap", ValidateIntegerDataReader, String.Format("Field 'admap.ad_size' value '{0}' is greater than the allowed maximum value '9999' that should be stored in the database field", a), "id", "Id", FirstRow);
                                                        FirstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // With a lower bound of 0 and the a != 0 test, only
                                        // negative values reach the minimum comparison. For
                                        // example, -1 is reported.
                                        case "ad_dps":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMinimumValue))
                                            { 
                                                if (!ValidateIntegerDataReader.IsDBNull(pair.Key))
                                                {
                                                    decimal a = ValidateIntegerDataReader.GetDecimalSafe(pair.Key);
                                                    decimal b = 0;
                                                    if ((a != 0) && (ValidateIntegerDataReader.FieldValueIsLess<decimal>(pair.Key, b)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("admap", ValidateIntegerDataReader, String.Format("Field 'admap.ad_dps' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", a), "id", "Id", FirstRow);
                                                        FirstRow = false;
                                                    }
                                                }
                                            }
                                            // For example, 10 is reported as above the maximum of
                                            // 9.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMaximumValue))
                                            { 
                                                if (!ValidateIntegerDataReader.IsDBNull(pair.Key))
                                                {
                                                    decimal a = ValidateIntegerDataReader.GetDecimalSafe(pair.Key);
                                                    decimal b = 9;
                                                    if ((a != 0) && (ValidateIntegerDataReader.FieldValueIsGreater<decimal>(pair.Key, b)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("admap", ValidateIntegerDataReader, String.Format("Field 'admap.ad_dps' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", a), "id", "Id", FirstRow);
                                                        FirstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ad_padding uses the same 0 to 9 range as ad_dps.
                                        case "ad_padding":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMinimumValue))
                                            { 
                                                if (!ValidateIntegerDataReader.IsDBNull(pair.Key))
                                                {
                                                    decimal a = ValidateIntegerDataReader.GetDecimalSafe(pair.Key);
                                                    decimal b = 0;
                                                    if ((a != 0) && (ValidateIntegerDataReader.FieldValueIsLess<decimal>(pair.Key, b)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("admap", ValidateIntegerDataReader, String.Format("Field 'admap.ad_padding' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", a), "id", "Id", FirstRow);
                                                        FirstRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMaximumValue))
                                            { 
                                                if (!ValidateIntegerDataReader.IsDBNull(pair.Key))
                                                {
                                                    decimal a = ValidateIntegerDataReader.GetDecimalSafe(pair.Key);
                                                    decimal b = 9;
                                                    if ((a != 0) && (ValidateIntegerDataReader.FieldValueIsGreater<decimal>(pair.Key, b)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("admap", ValidateIntegerDataReader, String.Format("Field 'admap.ad_padding' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", a), "id", "Id", FirstRow);
                                                        FirstRow = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ad_version uses the same 0 to 9 range as ad_dps.
                                        case "ad_version":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMinimumValue))
                                            { 
                                                if (!ValidateIntegerDataReader.IsDBNull(pair.Key))
                                                {
                                                    decimal a = ValidateIntegerDataReader.GetDecimalSafe(pair.Key);
                                                    decimal b = 0;
                                                    if ((a != 0) && (ValidateIntegerDataReader.FieldValueIsLess<decimal>(pair.Key, b)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("admap", ValidateIntegerDataReader, String.Format("Field 'admap.ad_version' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", a), "id", "Id", FirstRow);
                                                        FirstRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldMaximumValue))
                                            { 
                                                if (!ValidateIntegerDataReader.IsDBNull(pair.Key))
                                                {
                                                    decimal a = ValidateIntegerDataReader.GetDecimalSafe(pair.Key);
                                                    decimal b = 9;
                                                    if ((a != 0) && (ValidateIntegerDataReader.FieldValueIsGreater<decimal>(pair.Key, b)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("admap", ValidateIntegerDataReader, String.Format("Field 'admap.ad_version' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", a), "id", "Id", FirstRow);
                                                        FirstRow = false;
                                                    }
                                                }
                                            }
                                            // No default case exists, so a field name without a
                                            // case here is added to the list but never tested.
                                            break;
                                    } // switch
                        } // while

                        // Lose the reader
                        ValidateIntegerDataReader.Close();
                        // The scan reader is closed before the duplicate query below opens its own
                        // reader on the same database.
                        ValidateIntegerDataReader = null;
                    }

                    // Closes the timing opened before the scan. It runs even when GetDataReader
                    // returned null and no rows were read.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.admap,Summary,Invalid values");
                }

                // Duplicate Lines
                if (DoCheckRule(HealthCheckerRuleTypes.PrimaryKeyUnique))
                {
                    // The timing pair is logged whenever the PrimaryKeyUnique rule is on, even
                    // when the guard below skips the query.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.admap,Summary,Duplicates");

                    // The query is skipped after a cancel, during a pre-migration check, or when
                    // the table has no id column.
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (!IsPreMigrationHealthCheck) && TableFields.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // GROUP BY with HAVING returns one row for each id that occurs more than
                        // once, not one row for each duplicate record. For example, three records
                        // sharing id 5 give one row.
                        OleDbDataReader DuplicateDataReader = Database.GetDataReader("SELECT id, count(*) FROM admap GROUP BY id HAVING count(*) > 1", "admap");
                        if (DuplicateDataReader != null)
                        {
                            Int32 LogCounter = 0;
                            while (DuplicateDataReader.Read())
                            {
                                // The first-row flag is true for the first result and again after
                                // every 100000 results, because the counter resets. For example,
                                // it is true for results 1 and 100001.
                                HealthCheckerFeedback.LogTableError("admap", DuplicateDataReader, "Duplicate values '" + DuplicateDataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", LogCounter == 0);
                                LogCounter++;
                                // This counter only sets the first-row flag. Unlike the scan loop,
                                // it logs no batch messages and does not check for cancellation.
                                if (LogCounter == 100000) LogCounter = 0;
                            }
                            // The reader is closed once every duplicate id has been logged.
                            DuplicateDataReader.Close();
                            DuplicateDataReader = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.admap,Summary,Duplicates");
                }
            }

            // Closes the phase opened at the top. It runs whether or not the table exists and
            // whether or not the run was cancelled.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
