/*
 * Checks the dmhead table of a company database and reports bad data through
 * HealthCheckerFeedback. If the table is absent it only opens and closes the phase. Otherwise it
 * turns the enabled rules and the table's real column list into work lists. It then makes one pass
 * over every row to catch unreadable decimals, very old dates, empty mandatory fields and
 * out-of-range numbers. After that, grouped queries report repeated dc_ref and id values, and
 * left-join queries report dc_account and dc_currcy keys with no parent row in pname or zxchg.
 * Each stage sits between a LogStartTime and LogEndTime pair that share one key string, and the
 * whole method sits between LogPhaseStart and LogPhaseEnd.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class FoxproCompanyDatabaseHealthChecker
    {
        #region Tables
        /// <summary>
        /// The stages run in a fixed order: the row scan, then duplicates, then orphans. Each later
        /// query first checks ProcessCancelled, so a cancel during the row scan skips the remaining
        /// queries but still lets the closing timing and phase-end calls run.
        /// </summary>
        private void ValidateTable_dmhead()
        {
            // The phase opened here is closed by LogPhaseEnd at the end of the method. That call
            // runs whether or not the table exists, so the two calls pair up.
            HealthCheckerFeedback.LogPhaseStart("Table dmhead", "dmhead", "Model Order Header");
            // When dmhead is missing, no list is built and no query runs; control falls straight
            // through to LogPhaseEnd.
            if (Database.DoesTableExist("dmhead"))
            {
                // Every check below is added only for columns this array contains, so a table
                // missing a column skips that column's checks instead of failing a query.
                // Positions in this array also give the reader ordinals used later.
                string[] allFieldNames = Database.GetAllFieldNames("dmhead");

                // Setup primary lists
                List<string> decimalData = new List<string>();
                // Setup for other tests
                List<KeyValuePair<int, string>> minDateData = new List<KeyValuePair<int, string>>();
                

                // Check Decimal Data
                if (DoCheckRule(HealthCheckerRuleTypes.CheckDataTypesDecimal))
                {
                    // id is also read as a decimal, so a value the provider cannot convert is
                    // reported in the scan and then kept out of the id empty-value check.
                    if (allFieldNames.Contains("id")) decimalData.Add("id");
                }
                // This block is gated by the same rule as the one above. These four fields join id
                // in the decimal read test.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckDataTypesDecimal))
                {
                    if (allFieldNames.Contains("dc_odisc")) decimalData.Add("dc_odisc");
                    if (allFieldNames.Contains("dc_exrate")) decimalData.Add("dc_exrate");
                    if (allFieldNames.Contains("dc_dplace")) decimalData.Add("dc_dplace");
                    if (allFieldNames.Contains("dc_totval")) decimalData.Add("dc_totval");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.CheckDateOlderThan1900))
                {
                    // The +1 skips the recno column that the scan query puts first, so a column at
                    // index 0 in allFieldNames is read at reader ordinal 1. The pair keeps that
                    // ordinal together with the name used in messages.
                    if (allFieldNames.Contains("datecreated")) minDateData.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (allFieldNames.Contains("datemodified")) minDateData.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                }
                if (DoCheckRule(HealthCheckerRuleTypes.CheckDateOlderThan1900))
                {
                    if (allFieldNames.Contains("sq_crdate")) minDateData.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
                    if (allFieldNames.Contains("sq_amdate")) minDateData.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));
                }
                if (DoCheckRule(HealthCheckerRuleTypes.CheckDateOlderThan1900))
                {
                    // dc_reqdat gets only the old-date check. It is not in nullData, so an empty
                    // dc_reqdat is never reported.
                    if (allFieldNames.Contains("dc_reqdat")) minDateData.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("dc_reqdat") + 1, "dc_reqdat"));
                }

                // Setup for null tests
                List<KeyValuePair<int, string>> nullData = new List<KeyValuePair<int, string>>();
                
				// Mandatory fields
                if (allFieldNames.Contains("id")) nullData.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("id") + 1, "id"));
                // Mandatory entries are tested for null or empty values in the switch below.
                // Unlike the lists above, nullData is built whatever rules are enabled, and each
                // switch case tests its own rule instead.
                if (allFieldNames.Contains("datecreated")) nullData.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (allFieldNames.Contains("datemodified")) nullData.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (allFieldNames.Contains("state")) nullData.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("state") + 1, "state"));

                // Optional fields
                if (allFieldNames.Contains("dc_odisc")) nullData.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("dc_odisc") + 1, "dc_odisc"));
                // The optional entries share nullData only to reach their case in the switch,
                // where they get minimum and maximum range checks rather than a null check, so a
                // null optional value is never reported.
                if (allFieldNames.Contains("dc_exrate")) nullData.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("dc_exrate") + 1, "dc_exrate"));
                if (allFieldNames.Contains("dc_dplace")) nullData.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("dc_dplace") + 1, "dc_dplace"));
                if (allFieldNames.Contains("dc_totval")) nullData.Add(new KeyValuePair<int, string>(allFieldNames.GetArrayIndex("dc_totval") + 1, "dc_totval"));

                // The row scan runs only if some list has work; otherwise the table is not read
                // here. Because nullData is filled whenever id, datecreated, datemodified or state
                // exists, the scan usually runs.
                if (decimalData.Count > 0 || minDateData.Count > 0 || nullData.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmhead,Summary,Invalid values");

                    // recno is placed ahead of all table columns, which is what the +1 on every
                    // stored ordinal accounts for.
                    OleDbDataReader dbReaderNulls = Database.GetDataReader("SELECT RecNo() as recno, * FROM dmhead", "dmhead");

                    // With a null reader the scan is skipped, but LogEndTime below still closes
                    // the timing for this stage.
                    if (dbReaderNulls != null)
                    {
                        // For status updates
                        int health_check_progress_count = 0;
                        // valid spans the whole scan, not one row. It starts true, turns false at
                        // the first problem found in any row and never returns to true, so only
                        // the first issue logged in the table passes true as the final argument.
                        // The old-date messages pass true regardless.
                        bool valid = true;
                        // Despite its name, this counts batches of 100000 decimal reads rather
                        // than a percentage, and it is the number shown in the progress message.
                        int health_check_progress_last_reported_percentage = 0;
                        // The string read into this variable exists only so the indexer's
                        // conversion runs and can throw; the value is not used afterwards.
                        string lastValueAssigned = string.Empty;
                        // Cancellation is checked before each row, so a cancel stops the scan once
                        // the current row has finished.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dbReaderNulls.Read())
                        {
                            // Keep track of the bad data so it will not be processed again.
                            List<string> exceptions = new List<string>();

                            // CHECK DECIMALS

                            // Loop and test the decimal fields
                            foreach (string fieldname in decimalData)
                            {
                                // Check the values and report all the decimal fields with dodgy data
                                try
                                {
                                    // Use the [] to read the value as a string.
                                    lastValueAssigned = dbReaderNulls[fieldname].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // This field has a numeric problem, skip it in the later checks
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("dmhead", dbReaderNulls, "Cannot read value from 'dmhead." + fieldname + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "dc_ref", "Model Reference", valid);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmhead", dbReaderNulls, "Cannot read value from 'dmhead." + fieldname + "'. Reason: " + ex.Message + ".", "dc_ref", "Model Reference", valid);
                                    // Recording the field here keeps its failed value out of the
                                    // switch below, where GetDecimalSafe and the range checks
                                    // would read it again.
                                    exceptions.Add(fieldname);
                                    valid = false;
                                }
                                catch (Exception ex)
                                {
                                    // Any other read failure is logged with its message, but the
                                    // field is not added to exceptions, so its later checks still
                                    // run on this row.
                                    HealthCheckerFeedback.LogTableError("dmhead", dbReaderNulls, "Cannot read value from 'dmhead." + fieldname + "'. Reason: " + ex.Message + ".", "dc_ref", "Model Reference", valid);
                                    valid = false;
                                }
                                // Show status update every so often.
                                health_check_progress_count++;

                                // The counter rises once per decimal field read, not once per row.
                                // With all five listed fields, 100000 reads are reached after
                                // 20000 rows and the first message says batch 1. With no decimal
                                // fields, no progress message appears.
                                if (health_check_progress_count == 100000)
                                {
                                    health_check_progress_last_reported_percentage++;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", health_check_progress_last_reported_percentage));
                                    // Reset count
                                    health_check_progress_count = 0;
                                }
                            }

                            // Minimum Dates - check for dates older than 1900
                            // Do this before the null test. Otherwise if the date is out of date range it will
                            // give false positive results for isnull. Consequential error
                            foreach (KeyValuePair<int, string> field in minDateData)
                            {
                                // Null dates are skipped here; whether a null is a problem is
                                // decided by the mandatory checks below.
                                if (!dbReaderNulls.IsDBNull(field.Key))
                                {
                                    // Only years 1898 and earlier get through. For example, 1850
                                    // gives a suspect-date warning, while 1700 falls before 1753
                                    // and gives an invalid-date error. Neither message changes
                                    // valid, and the exceptions list is not consulted for dates.
                                    if (dbReaderNulls.GetDateTime(field.Key).Year < 1899)
                                    {
                                        DateTime thisDateObject = dbReaderNulls.GetDateTime(field.Key);
                                        // Too old even for SQL - NOT VALID
                                        if (thisDateObject.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("dmhead", dbReaderNulls, "Invalid date '" + thisDateObject.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            // Very old date - SUSPECT
                                            HealthCheckerFeedback.LogTableWarning("dmhead", dbReaderNulls, "Suspect date '" + thisDateObject.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // If a row's state is 2, its empty mandatory fields are logged as
                            // warnings rather than errors. The Contains test comes first, so a
                            // table without a state column never reaches the indexer with a
                            // missing name.
                            bool addedInState = allFieldNames.Contains("state") && dbReaderNulls["state"].ToString() == "2";
                            // Entries were added in a fixed order, so one row's messages appear as
                            // id, datecreated, datemodified, state, then the optional fields.
                            foreach (KeyValuePair<int, string> nullItem in nullData)
                            {
                                // A field whose decimal read failed above is skipped here, so one
                                // bad value produces one message rather than a second one from
                                // this switch.
                                if (!exceptions.Contains(nullItem.Value))
                                {
                                    switch (nullItem.Value)
                                    {
                                        // Required fields
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckFieldNotNull))
                                            {
                                                // && binds tighter than ||, so a null id is always
                                                // reported, while an id of zero is reported only
                                                // when this is not a pre-migration check.
                                                if (dbReaderNulls.IsDBNull(nullItem.Key) || dbReaderNulls.GetDecimalSafe(nullItem.Key) == 0 && !IsPreMigrationHealthCheck)
                                                {
                                                    if (addedInState) HealthCheckerFeedback.LogTableWarning("dmhead", dbReaderNulls, "Field 'dmhead.id' value is empty but should have a value", "dc_ref", "Model Reference", valid);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmhead", dbReaderNulls, "Field 'dmhead.id' value is empty but should have a value", "dc_ref", "Model Reference", valid);
                                                    valid = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckFieldNotNull))
                                            {
                                                // A date equal to VariantBlankDate counts as empty,
                                                // just like a database null; datemodified below
                                                // follows the same rule.
                                                if (dbReaderNulls.IsDBNull(nullItem.Key) || dbReaderNulls.GetDateTime(nullItem.Key) == this.VariantBlankDate)
                                                {
                                                    if (addedInState) HealthCheckerFeedback.LogTableWarning("dmhead", dbReaderNulls, "Field 'dmhead.datecreated' value is empty but should have a value", "dc_ref", "Model Reference", valid);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmhead", dbReaderNulls, "Field 'dmhead.datecreated' value is empty but should have a value", "dc_ref", "Model Reference", valid);
                                                    valid = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckFieldNotNull))
                                            {
                                                if (dbReaderNulls.IsDBNull(nullItem.Key) || dbReaderNulls.GetDateTime(nullItem.Key) == this.VariantBlankDate)
                                                {
                                                    if (addedInState) HealthCheckerFeedback.LogTableWarning("dmhead", dbReaderNulls, "Field 'dmhead.datemodified' value is empty but should have a value", "dc_ref", "Model Reference", valid);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmhead", dbReaderNulls, "Field 'dmhead.datemodified' value is empty but should have a value", "dc_ref", "Model Reference", valid);
                                                    valid = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckFieldNotNull))
                                            {
                                                // A state of 0 counts as empty. An empty or zero
                                                // state can never equal 2, so addedInState is false
                                                // for such a row and the empty state itself is
                                                // logged as an error, not a warning.
                                                if (dbReaderNulls.IsDBNull(nullItem.Key) || dbReaderNulls.GetInt16Safe(nullItem.Key) == 0)
                                                {
                                                    if (addedInState) HealthCheckerFeedback.LogTableWarning("dmhead", dbReaderNulls, "Field 'dmhead.state' value is empty but should have a value", "dc_ref", "Model Reference", valid);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmhead", dbReaderNulls, "Field 'dmhead.state' value is empty but should have a value", "dc_ref", "Model Reference", valid);
                                                    valid = false;
                                                }
                                            }
                                            break;
											
                                        // Optional fields
                                        case "dc_odisc":
                                            // Range checks skip nulls and, through the value != 0
                                            // test, accept zero whatever the limits. dc_odisc
                                            // breaches are warnings; for example, -12000 is below
                                            // the -9999 minimum.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueIsNotTooSmall))
                                            {
                                                if (!dbReaderNulls.IsDBNull(nullItem.Key))
                                                {
                                                    decimal value = dbReaderNulls.GetDecimalSafe(nullItem.Key);
                                                    // The same limit is also written into the message
                                                    // text, so changing the bound means changing both
                                                    // places.
                                                    decimal fixedMinLength = -9999;
                                                    // The comparison is made by FieldValueIsLess on the
                                                    // reader field against the bound; value serves only
                                                    // for the zero test and the message.
                                                    if (value != 0 && dbReaderNulls.FieldValueIsLess(nullItem.Key, fixedMinLength))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmhead", dbReaderNulls, String.Format("Field 'dmhead.dc_odisc' value '{0}' is less than the expected minimum value '-9999' for this field", value), "dc_ref", "Model Reference", valid);
                                                        valid = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueIsNotTooBig))
                                            {
                                                if (!dbReaderNulls.IsDBNull(nullItem.Key))
                                                {
                                                    decimal value = dbReaderNulls.GetDecimalSafe(nullItem.Key);
                                                    // For example, a dc_odisc of 150000 is above 99999
                                                    // and gives a warning rather than an error.
                                                    decimal fixedMaxLength = 99999;
                                                    if (value != 0 && dbReaderNulls.FieldValueIsGreater(nullItem.Key, fixedMaxLength))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmhead", dbReaderNulls, String.Format("Field 'dmhead.dc_odisc' value '{0}' is greater than the expected maximum value '99999' for this field", value), "dc_ref", "Model Reference", valid);
                                                        valid = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "dc_exrate":
                                            // dc_exrate breaches are also warnings. Its minimum
                                            // has ten nines and its maximum eleven, so the range
                                            // is not symmetric around zero.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueIsNotTooSmall))
                                            {
                                                if (!dbReaderNulls.IsDBNull(nullItem.Key))
                                                {
                                                    decimal value = dbReaderNulls.GetDecimalSafe(nullItem.Key);
                                                    decimal fixedMinLength = -9999999999;
                                                    if (value != 0 && dbReaderNulls.FieldValueIsLess(nullItem.Key, fixedMinLength))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmhead", dbReaderNulls, String.Format("Field 'dmhead.dc_exrate' value '{0}' is less than the expected minimum value '-9999999999' for this field", value), "dc_ref", "Model Reference", valid);
                                                        valid = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueIsNotTooBig))
                                            {
                                                if (!dbReaderNulls.IsDBNull(nullItem.Key))
                                                {
                                                    decimal value = dbReaderNulls.GetDecimalSafe(nullItem.Key);
                                                    decimal fixedMaxLength = 99999999999;
                                                    if (value != 0 && dbReaderNulls.FieldValueIsGreater(nullItem.Key, fixedMaxLength))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmhead", dbReaderNulls, String.Format("Field 'dmhead.dc_exrate' value '{0}' is greater than the expected maximum value '99999999999' for this field", value), "dc_ref", "Model Reference", valid);
                                                        valid = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "dc_dplace":
                                            // dc_dplace breaches are errors, and the allowed range
                                            // is 0 to 9. Because zero skips the test, the minimum
                                            // check can only fire for a negative value such as -1,
                                            // while a value of 12 fails the maximum check.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueIsNotTooSmall))
                                            {
                                                if (!dbReaderNulls.IsDBNull(nullItem.Key))
                                                {
                                                    decimal value = dbReaderNulls.GetDecimalSafe(nullItem.Key);
                                                    decimal fixedMinLength = 0;
                                                    if (value != 0 && dbReaderNulls.FieldValueIsLess(nullItem.Key, fixedMinLength))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmhead", dbReaderNulls, String.Format("Field 'dmhead.dc_dplace' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", value), "dc_ref", "Model Reference", valid);
                                                        valid = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueIsNotTooBig))
                                            {
                                                if (!dbReaderNulls.IsDBNull(nullItem.Key))
                                                {
                                                    decimal value = dbReaderNulls.GetDecimalSafe(nullItem.Key);
                                                    decimal fixedMaxLength = 9;
                                                    if (value != 0 && dbReaderNulls.FieldValueIsGreater(nullItem.Key, fixedMaxLength))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmhead", dbReaderNulls, String.Format("Field 'dmhead.dc_dplace' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", value), "dc_ref", "Model Reference", valid);
                                                        valid = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "dc_totval":
                                            // dc_totval breaches are errors. The minimum has
                                            // eleven nines and the maximum twelve, so
                                            // -100000000000 fails while 999999999999 is the top of
                                            // the range.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueIsNotTooSmall))
                                            {
                                                if (!dbReaderNulls.IsDBNull(nullItem.Key))
                                                {
                                                    decimal value = dbReaderNulls.GetDecimalSafe(nullItem.Key);
                                                    decimal fixedMinLength = -99999999999;
                                                    if (value != 0 && dbReaderNulls.FieldValueIsLess(nullItem.Key, fixedMinLength))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmhead", dbReaderNulls, String.Format("Field 'dmhead.dc_totval' value '{0}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", value), "dc_ref", "Model Reference", valid);
                                                        valid = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckValueIsNotTooBig))
                                            {
                                                if (!dbReaderNulls.IsDBNull(nullItem.Key))
                                                {
                                                    decimal value = dbReaderNulls.GetDecimalSafe(nullItem.Key);
                                                    decimal fixedMaxLength = 999999999999;
                                                    if (value != 0 && dbReaderNulls.FieldValueIsGreater(nullItem.Key, fixedMaxLength))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmhead", dbReaderNulls, String.Format("Field 'dmhead.dc_totval' value '{0}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", value), "dc_ref", "Model Reference", valid);
                                                        valid = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // The reader is closed once the loop ends, whether all rows were read or
                        // the scan was cancelled, before the duplicate queries open readers of
                        // their own.
                        dbReaderNulls.Close();
                        dbReaderNulls = null;
                    }
                    // This is logged even when the reader was null, so the timing key opened for
                    // this stage is closed either way.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmhead,Summary,Invalid values");
                }

                // Check for Duplicates
                if (DoCheckRule(HealthCheckerRuleTypes.CheckDuplicates))
                {
                    // This one timing key covers both duplicate queries below.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmhead,Summary,Duplicates");

                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        if (allFieldNames.Contains("dc_ref"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            // The grouped query returns one row per dc_ref value that occurs more
                            // than once and no row for unique values, so each duplicated value is
                            // reported once however many records share it.
                            OleDbDataReader dbReaderDuplicates = Database.GetDataReader("SELECT dc_ref, count(*) FROM dmhead GROUP BY dc_ref HAVING count(*) > 1", "dmhead");
                            if (dbReaderDuplicates != null)
                            {
                                int count = 0;
                                while (dbReaderDuplicates.Read())
                                {
                                    // count == 0 passes true for the first duplicate and again
                                    // each time count wraps at 100000, that is on the 1st and the
                                    // 100001st rows.
                                    HealthCheckerFeedback.LogTableError("dmhead", dbReaderDuplicates, "Duplicate values '" + dbReaderDuplicates.GetExpression("dc_ref") + "' found in 'dc_ref'. This should be unique.", "dc_ref", "Model Reference", count == 0);
                                    count++;
                                    if (count == 100000) count = 0;
                                }
                                dbReaderDuplicates.Close();
                                dbReaderDuplicates = null;
                            }
                        }
                        // Duplicate ids are not looked for in a pre-migration check, just as the
                        // id check above lets zero ids through in that mode.
                        if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && allFieldNames.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            OleDbDataReader dbReaderDuplicates = Database.GetDataReader("SELECT id, count(*) FROM dmhead GROUP BY id HAVING count(*) > 1", "dmhead");
                            if (dbReaderDuplicates != null)
                            {
                                int count = 0;
                                while (dbReaderDuplicates.Read())
                                {
                                    // Here the messages are keyed by id rather than dc_ref, since
                                    // each grouped row holds only the id and its count.
                                    HealthCheckerFeedback.LogTableError("dmhead", dbReaderDuplicates, "Duplicate values '" + dbReaderDuplicates.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", count == 0);
                                    count++;
                                    if (count == 100000) count = 0;
                                }
                                dbReaderDuplicates.Close();
                                dbReaderDuplicates = null;
                            }
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmhead,Summary,Duplicates");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.CheckOrphans))
                {
                    // Check for child records whose foreign key has no matching parent record.

                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allFieldNames.Contains("dc_account"))
                    {
                        // Each parent table has its own timing key, and it is opened only when
                        // that check actually runs.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.dmhead,pname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        // The parent's columns are fetched separately so the join is tried only
                        // when pname has pn_account; otherwise the stage is timed but no query
                        // runs.
                        string[] parentfileFields = Database.GetAllFieldNames("pname", "dmhead");
                        if (parentfileFields.Contains("pn_account"))
                        {
                            // The left join, filtered on a null parent key, keeps only child rows
                            // that match no parent. Rows with an empty dc_account are excluded, so
                            // blank keys are never reported as orphans.
                            OleDbDataReader dbReaderOrphans = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM dmhead child LEFT OUTER JOIN pname parent on child.dc_account == parent.pn_account where IsNull(parent.pn_account) and (child.dc_account != \"\") ", "dmhead");
                            if (dbReaderOrphans != null)
                            {
                                int count = 0;
                                while (dbReaderOrphans.Read())
                                {
                                    // As with duplicates, count == 0 marks the first orphan and
                                    // each row after a wrap at 100000.
                                    HealthCheckerFeedback.LogTableError("dmhead", dbReaderOrphans, "Referential integrity issue. No matching record can be found in 'pname' for foreign key '" + dbReaderOrphans["dc_account"].ToKeyDisplayText() + "'", "dc_ref", "Model Reference", count == 0);
                                    count++;
                                    if (count == 100000) count = 0;
                                }
                                dbReaderOrphans.Close();
                                dbReaderOrphans = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.dmhead,pname,Orphans");
                    }

                    if (!HealthCheckerFeedback.Result.ProcessCancelled && allFieldNames.Contains("dc_currcy"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.dmhead,zxchg,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        string[] parentfileFields = Database.GetAllFieldNames("zxchg", "dmhead");
                        if (parentfileFields.Contains("xc_curr"))
                        {
                            // This follows the same pattern against zxchg, matching dc_currcy to
                            // xc_curr; a blank currency code is skipped just as a blank dc_account
                            // is.
                            OleDbDataReader dbReaderOrphans = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM dmhead child LEFT OUTER JOIN zxchg parent on child.dc_currcy == parent.xc_curr where IsNull(parent.xc_curr) and (child.dc_currcy != \"\") ", "dmhead");
                            if (dbReaderOrphans != null)
                            {
                                int count = 0;
                                while (dbReaderOrphans.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("dmhead", dbReaderOrphans, "Referential integrity issue. No matching record can be found in 'zxchg' for foreign key '" + dbReaderOrphans["dc_currcy"].ToKeyDisplayText() + "'", "dc_ref", "Model Reference", count == 0);
                                    count++;
                                    if (count == 100000) count = 0;
                                }
                                dbReaderOrphans.Close();
                                dbReaderOrphans = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.dmhead,zxchg,Orphans");
                    }

                    // The results have been collected so log the time here for this phase
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmhead,Orphans");
                }
            }
            // Done. The phase of testing is complete.
            HealthCheckerFeedback.LogPhaseEnd();
        }
#endregion
    }
}
