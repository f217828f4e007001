using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Validates the dsprod (supplier products) table: unreadable values, very old dates, empty mandatory
        /// values, numeric range violations, duplicate ids and orphaned records.
        /// </summary>
        private void ValidateTable_dsprod()
        {
            // Every path through this method ends at LogPhaseEnd below, so this phase start is
            // always paired with it, even when the table is absent and nothing else runs.
            HealthCheckerFeedback.LogPhaseStart("Table dsprod", "dsprod", "Supplier Products");

            // When the table does not exist, no checks run and only the phase start and end are
            // logged.
            if (Database.DoesTableExist("dsprod"))
            {
                //Get the table field names
                string[] AllFieldNames = Database.GetAllFieldNames("dsprod", "");

                //----------------------------------------------------------
                //Fields whose values must be readable
                //----------------------------------------------------------
                List<string> MandatoryFields = new List<string>();
                // These fields are read as raw values before any typed access. A field that cannot
                // be read here is left out of the range and empty checks, so a bad value is
                // reported once, not again by the later typed reads. Each field is listed only if
                // the table really has it, so older table layouts skip missing columns instead of
                // failing.
                if (DoCheckRule(HealthCheckerRuleTypes.FlagUnreadableValues) && AllFieldNames.Contains("id")) MandatoryFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.FlagUnreadableValues) && AllFieldNames.Contains("ds_fcdec")) MandatoryFields.Add("ds_fcdec");
                if (DoCheckRule(HealthCheckerRuleTypes.FlagUnreadableValues) && AllFieldNames.Contains("ds_cost")) MandatoryFields.Add("ds_cost");
                if (DoCheckRule(HealthCheckerRuleTypes.FlagUnreadableValues) && AllFieldNames.Contains("ds_disc")) MandatoryFields.Add("ds_disc");
                if (DoCheckRule(HealthCheckerRuleTypes.FlagUnreadableValues) && AllFieldNames.Contains("ds_ldqty")) MandatoryFields.Add("ds_ldqty");
                if (DoCheckRule(HealthCheckerRuleTypes.FlagUnreadableValues) && AllFieldNames.Contains("ds_ldcost")) MandatoryFields.Add("ds_ldcost");
                if (DoCheckRule(HealthCheckerRuleTypes.FlagUnreadableValues) && AllFieldNames.Contains("ds_liqty")) MandatoryFields.Add("ds_liqty");
                if (DoCheckRule(HealthCheckerRuleTypes.FlagUnreadableValues) && AllFieldNames.Contains("ds_licost")) MandatoryFields.Add("ds_licost");
                if (DoCheckRule(HealthCheckerRuleTypes.FlagUnreadableValues) && AllFieldNames.Contains("ds_ecqty")) MandatoryFields.Add("ds_ecqty");
                if (DoCheckRule(HealthCheckerRuleTypes.FlagUnreadableValues) && AllFieldNames.Contains("ds_lead")) MandatoryFields.Add("ds_lead");
                if (DoCheckRule(HealthCheckerRuleTypes.FlagUnreadableValues) && AllFieldNames.Contains("ds_fundec")) MandatoryFields.Add("ds_fundec");

                //----------------------------------------------------------
                //Find out which fields we need to check for
                //----------------------------------------------------------
                //Dates
                List<KeyValuePair<int, string>> CreatedAndModifiedDateFields = new List<KeyValuePair<int, string>>();
                // The ordinal is the field's position in AllFieldNames plus one, because the query
                // below puts "recno" in column 0 ahead of the table's own columns. For example, if
                // "datecreated" is at index 1 in AllFieldNames, the reader holds it at ordinal 2.
                // Dropping the +1 would make every date check read the column to its left.
                if (DoCheckRule(HealthCheckerRuleTypes.FlagDateIsCreatedDateAndShouldNotBeEarly) && AllFieldNames.Contains("datecreated")) CreatedAndModifiedDateFields.Add(new KeyValuePair<int, string>(AllFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                // This field joins the very old date check only when the rule is on and the table
                // has the column.
                if (DoCheckRule(HealthCheckerRuleTypes.FlagDateIsCreatedDateAndShouldNotBeEarly) && AllFieldNames.Contains("datemodified")) CreatedAndModifiedDateFields.Add(new KeyValuePair<int, string>(AllFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                // ds_lddate takes part in the same early-date test as the created and modified
                // dates.
                if (DoCheckRule(HealthCheckerRuleTypes.FlagDateIsCreatedDateAndShouldNotBeEarly) && AllFieldNames.Contains("ds_lddate")) CreatedAndModifiedDateFields.Add(new KeyValuePair<int, string>(AllFieldNames.GetArrayIndex("ds_lddate") + 1, "ds_lddate"));
                // ds_lidate takes part in the same early-date test as the created and modified
                // dates.
                if (DoCheckRule(HealthCheckerRuleTypes.FlagDateIsCreatedDateAndShouldNotBeEarly) && AllFieldNames.Contains("ds_lidate")) CreatedAndModifiedDateFields.Add(new KeyValuePair<int, string>(AllFieldNames.GetArrayIndex("ds_lidate") + 1, "ds_lidate"));
                // sq_crdate is checked under the same rule even though its name has a different
                // prefix from the rest of this table.
                if (DoCheckRule(HealthCheckerRuleTypes.FlagDateIsCreatedDateAndShouldNotBeEarly) && AllFieldNames.Contains("sq_crdate")) CreatedAndModifiedDateFields.Add(new KeyValuePair<int, string>(AllFieldNames.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
                // sq_amdate takes part in the same early-date test as the other date fields.
                if (DoCheckRule(HealthCheckerRuleTypes.FlagDateIsCreatedDateAndShouldNotBeEarly) && AllFieldNames.Contains("sq_amdate")) CreatedAndModifiedDateFields.Add(new KeyValuePair<int, string>(AllFieldNames.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));

                //Let us work out all the fields we need to check for
                List<KeyValuePair<int, string>> Fields = new List<KeyValuePair<int, string>>();
                // These ordinals use the same +1 shift for the leading "recno" column. Fields are
                // added whether or not any rule is on; each case in the switch below checks its
                // own rule. The order here is the order in which problems are reported for a
                // record.
                if (AllFieldNames.Contains("id")) Fields.Add(new KeyValuePair<int, string>(AllFieldNames.GetArrayIndex("id") + 1, "id"));
                // datecreated is in both the date list and this list, so one bad value can give an
                // early-date report and an empty-value report.
                if (AllFieldNames.Contains("datecreated")) Fields.Add(new KeyValuePair<int, string>(AllFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (AllFieldNames.Contains("datemodified")) Fields.Add(new KeyValuePair<int, string>(AllFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                // "state" is checked here for being empty, and it is also read by name further
                // down to decide between a warning and an error.
                if (AllFieldNames.Contains("state")) Fields.Add(new KeyValuePair<int, string>(AllFieldNames.GetArrayIndex("state") + 1, "state"));
                // ds_account is a string key. It is checked for being empty here and for a missing
                // parent in the 'pname' orphan check further down.
                if (AllFieldNames.Contains("ds_account")) Fields.Add(new KeyValuePair<int, string>(AllFieldNames.GetArrayIndex("ds_account") + 1, "ds_account"));
                // Any field added here also needs a case in the switch, or it is never checked.
                if (AllFieldNames.Contains("ds_fcdec")) Fields.Add(new KeyValuePair<int, string>(AllFieldNames.GetArrayIndex("ds_fcdec") + 1, "ds_fcdec"));
                if (AllFieldNames.Contains("ds_cost")) Fields.Add(new KeyValuePair<int, string>(AllFieldNames.GetArrayIndex("ds_cost") + 1, "ds_cost"));
                if (AllFieldNames.Contains("ds_disc")) Fields.Add(new KeyValuePair<int, string>(AllFieldNames.GetArrayIndex("ds_disc") + 1, "ds_disc"));
                if (AllFieldNames.Contains("ds_ldqty")) Fields.Add(new KeyValuePair<int, string>(AllFieldNames.GetArrayIndex("ds_ldqty") + 1, "ds_ldqty"));
                if (AllFieldNames.Contains("ds_ldcost")) Fields.Add(new KeyValuePair<int, string>(AllFieldNames.GetArrayIndex("ds_ldcost") + 1, "ds_ldcost"));
                if (AllFieldNames.Contains("ds_liqty")) Fields.Add(new KeyValuePair<int, string>(AllFieldNames.GetArrayIndex("ds_liqty") + 1, "ds_liqty"));
                if (AllFieldNames.Contains("ds_licost")) Fields.Add(new KeyValuePair<int, string>(AllFieldNames.GetArrayIndex("ds_licost") + 1, "ds_licost"));
                if (AllFieldNames.Contains("ds_ecqty")) Fields.Add(new KeyValuePair<int, string>(AllFieldNames.GetArrayIndex("ds_ecqty") + 1, "ds_ecqty"));
                if (AllFieldNames.Contains("ds_lead")) Fields.Add(new KeyValuePair<int, string>(AllFieldNames.GetArrayIndex("ds_lead") + 1, "ds_lead"));
                if (AllFieldNames.Contains("ds_fundec")) Fields.Add(new KeyValuePair<int, string>(AllFieldNames.GetArrayIndex("ds_fundec") + 1, "ds_fundec"));

                //----------------------------------------------------------
                //Do this only when required!
                //----------------------------------------------------------
                if (MandatoryFields.Count > 0 || 
                    CreatedAndModifiedDateFields.Count > 0 ||
                    Fields.Count > 0)
                {
                    // The table is opened only if at least one of the three lists has an entry.
                    // Because Fields gets entries whenever the columns exist, this usually holds
                    // even when every rule is off.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The timing key passed here must match the LogEndTime call after the loop, or
                    // this phase is not timed as one unit.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dsprod,Summary,Invalid values");

                    //----------------------------------------------------------
                    //Open Table
                    //----------------------------------------------------------
                    var DataReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM dsprod", "dsprod", "");
                    // A null reader means the table could not be opened for reading. The whole
                    // invalid-value scan is then skipped, but the end time is still logged.
                    if (DataReader != null)
                    {
                        //----------------------------------------------------------
                        //Read all records and validate fields
                        //----------------------------------------------------------
                        int BatchedCount = 0;
                        // FirstTable is passed to each log call as its last argument and cleared
                        // after the first problem, so only the first report for this table is sent
                        // with it set. The early-date reports pass true every time, whatever this
                        // flag holds.
                        bool FirstTable = true;
                        // FeedbackCycle counts how many progress messages have been shown. It is
                        // only for display and is never reset.
                        int FeedbackCycle = 0;
                        // TestValue holds only the outcome of the forced read below. Its content
                        // is never used.
                        string TestValue = string.Empty;

                        // Cancellation is checked once per record, so a cancel stops the scan at
                        // the next record boundary. Any record already started is checked to the
                        // end.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && DataReader.Read())
                        {
                            //----------------------------------------------------------
                            //Is there an invalid field in this record?
                            //----------------------------------------------------------
                            List<string> InvalidFields = new List<string>();

                            //----------------------------------------------------------
                            //Check for hidden invalid fields first! These cause issues
                            //----------------------------------------------------------
                            foreach (var item in MandatoryFields)
                            {
                                // Converting each value to a string makes the provider decode it.
                                // This is where corrupt or oversized values throw, instead of in
                                // the typed reads further down.
                                try
                                {
                                    // The field is read by name, not by ordinal, so the recno
                                    // shift does not apply here.
                                    TestValue = DataReader[item].ToString();
                                }
                                catch (InvalidOperationException XInvalidOperationException)
                                {
                                    // The OLE DB provider's message for a decimal it cannot
                                    // convert starts with this text. It is matched to give a
                                    // plainer reason. If the provider's wording changes, the
                                    // generic message in the else branch is used instead.
                                    if (XInvalidOperationException.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("dsprod", DataReader, $"Cannot read value from 'dsprod.{item}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", FirstTable);
                                    else
                                        HealthCheckerFeedback.LogTableError("dsprod", DataReader, $"Cannot read value from 'dsprod.{item}'. Reason: {XInvalidOperationException.Message}.", "id", "Id", FirstTable);
                                    // Only provider InvalidOperationException failures mark the
                                    // field as invalid. This makes the switch below skip the field
                                    // for this record, so the same bad value is not read again.
                                    InvalidFields.Add(item);
                                    // After any report, later reports for this table no longer
                                    // carry the first-report flag.
                                    FirstTable = false;
                                }
                                catch (Exception XException)
                                {
                                    // For this kind of failure the field is reported but not added
                                    // to InvalidFields, so the switch below still checks it.
                                    HealthCheckerFeedback.LogTableError("dsprod", DataReader, $"Cannot read value from 'dsprod.{item}'. Reason: {XException.Message}.", "id", "Id", FirstTable);
                                    FirstTable = false;
                                }

                                //----------------------------------------------------------
                                //Update batch count and provide feedback to user
                                //----------------------------------------------------------
                                BatchedCount++;
                                // The counter is reset at exactly 100,000, so each message marks
                                // another 100,000 reads since the last one.
                                if (BatchedCount == 100000)
                                {
                                    FeedbackCycle++;
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {FeedbackCycle}");
                                    BatchedCount = 0;
                                }
                            }

                            //----------------------------------------------------------
                            //Date check next
                            //----------------------------------------------------------
                            foreach (var item in CreatedAndModifiedDateFields)
                            {
                                // Null dates are skipped. Any date in year 1898 or earlier is
                                // reported; 1899 and later pass. GetDateTime is called again
                                // inside, so the value is read twice for each flagged date.
                                if (!DataReader.IsDBNull(item.Key) && DataReader.GetDateTime(item.Key).Year < 1899)
                                {
                                    DateTime CheckDate = DataReader.GetDateTime(item.Key);
                                    // Dates before 1753 are errors because the value cannot be
                                    // kept as a valid date. Dates from 1753 to 1898 are only
                                    // warnings about very old data.
                                    if (CheckDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("dsprod", DataReader, $"Invalid date '{CheckDate.ToString("dd/MM/yyyy")}' in field " +
                                            $"'{item.Value}'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("dsprod", DataReader, $"Suspect date '{CheckDate.ToString("dd/MM/yyyy")}' in field " +
                                            $"'{item.Value}'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            //----------------------------------------------------------
                            //Check if this is a movement record
                            //----------------------------------------------------------
                            bool IsPostedLedgerEntry = AllFieldNames.Contains("state") && DataReader["state"].ToString() == "2";

                            //----------------------------------------------------------
                            //Field value checks
                            //----------------------------------------------------------
                            foreach (var item in Fields)
                            {
                                // A field that failed the forced read above is skipped here, so a
                                // value that cannot be read is not passed to GetDecimalSafe or the
                                // range helpers.
                                if (!InvalidFields.Contains(item.Value))
                                {
                                    // The case labels must exactly match the names added to
                                    // Fields. A listed name with no matching case is silently left
                                    // unchecked.
                                    switch (item.Value)
                                    {
                                        case "id":
                                            // The mandatory-value checks for id, datecreated,
                                            // datemodified, state and ds_account all run only
                                            // under the FlagMandatoryConstraintColumns rule.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FlagMandatoryConstraintColumns))
                                            {
                                                // A null id is always flagged. An id of zero is
                                                // flagged only when this is not a pre-migration
                                                // check, so zero ids are allowed before migration.
                                                if (DataReader.IsDBNull(item.Key) || (DataReader.GetDecimalSafe(item.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    // For the same empty id, posted records ("state" =
                                                    // 2) get a warning and all others get an error.
                                                    if (IsPostedLedgerEntry)
                                                        HealthCheckerFeedback.LogTableWarning("dsprod", DataReader, "Field 'dsprod.id' value is empty but should have a value", "id", "Id", FirstTable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dsprod", DataReader, "Field 'dsprod.id' value is empty but should have a value", "id", "Id", FirstTable);
                                                    FirstTable = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FlagMandatoryConstraintColumns))
                                            {
                                                // A date counts as empty when it is null or equal to
                                                // VariantBlankDate, the value this checker uses for
                                                // a blank date.
                                                if (DataReader.IsDBNull(item.Key) || DataReader.GetDateTime(item.Key) == this.VariantBlankDate)
                                                {
                                                    if (IsPostedLedgerEntry)
                                                        HealthCheckerFeedback.LogTableWarning("dsprod", DataReader, "Field 'dsprod.datecreated' value is empty but should have a value", "id", "Id", FirstTable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dsprod", DataReader, "Field 'dsprod.datecreated' value is empty but should have a value", "id", "Id", FirstTable);
                                                    FirstTable = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FlagMandatoryConstraintColumns))
                                            {
                                                // datemodified uses the same empty test as
                                                // datecreated, with the same warning-or-error split.
                                                if (DataReader.IsDBNull(item.Key) || DataReader.GetDateTime(item.Key) == this.VariantBlankDate)
                                                {
                                                    if (IsPostedLedgerEntry)
                                                        HealthCheckerFeedback.LogTableWarning("dsprod", DataReader, "Field 'dsprod.datemodified' value is empty but should have a value", "id", "Id", FirstTable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dsprod", DataReader, "Field 'dsprod.datemodified' value is empty but should have a value", "id", "Id", FirstTable);
                                                    FirstTable = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FlagMandatoryConstraintColumns))
                                            {
                                                // A state of zero counts as empty, the same as null.
                                                // A non-empty state other than 2 still gets an error
                                                // instead of a warning.
                                                if (DataReader.IsDBNull(item.Key) || DataReader.GetInt16Safe(item.Key) == 0)
                                                {
                                                    if (IsPostedLedgerEntry)
                                                        HealthCheckerFeedback.LogTableWarning("dsprod", DataReader, "Field 'dsprod.state' value is empty but should have a value", "id", "Id", FirstTable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dsprod", DataReader, "Field 'dsprod.state' value is empty but should have a value", "id", "Id", FirstTable);
                                                    FirstTable = false;
                                                }
                                            }
                                            break;
                                        case "ds_account":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FlagMandatoryConstraintColumns))
                                            {
                                                // Only a null or zero-length string counts as empty
                                                // here. Whether a value made of spaces passes
                                                // depends on what GetStringSafe returns.
                                                if (DataReader.IsDBNull(item.Key) || DataReader.GetStringSafe(item.Key) == "")
                                                {
                                                    if (IsPostedLedgerEntry)
                                                        HealthCheckerFeedback.LogTableWarning("dsprod", DataReader, "Field 'dsprod.ds_account' value is empty but should have a value", "id", "Id", FirstTable);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dsprod", DataReader, "Field 'dsprod.ds_account' value is empty but should have a value", "id", "Id", FirstTable);
                                                    FirstTable = false;
                                                }
                                            }
                                            break;
                                        case "ds_fcdec":
                                            // All range checks below follow one pattern. Null
                                            // values are skipped, and so is a value of exactly
                                            // zero. Each rule, minimum and maximum, is checked on
                                            // its own, so one value can fail only one side.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FlagValueBelowMinimum))
                                            {
                                                if (!DataReader.IsDBNull(item.Key))
                                                {
                                                    // Value is read only for the message text. The
                                                    // comparison itself is done by FieldValueIsLess on
                                                    // the raw field.
                                                    decimal Value = DataReader.GetDecimalSafe(item.Key);
                                                    decimal MinimumValue = 0m;
                                                    // With a minimum of 0, this reports any negative
                                                    // value; zero is let through by the Value != 0 test.
                                                    if (Value != 0 && DataReader.FieldValueIsLess<decimal>(item.Key, MinimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dsprod", DataReader, $"Field 'dsprod.ds_fcdec' value '{Value}' is less than the allowed minimum value '0' that should be stored in the database field", "id", "Id", FirstTable);
                                                        FirstTable = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FlagValueAboveMaximum))
                                            {
                                                if (!DataReader.IsDBNull(item.Key))
                                                {
                                                    decimal Value = DataReader.GetDecimalSafe(item.Key);
                                                    // The allowed range for ds_fcdec is 0 to 9
                                                    // inclusive. For example, 10 is reported and 9 is
                                                    // not.
                                                    decimal MaximumValue = 9m;
                                                    if (Value != 0 && DataReader.FieldValueIsGreater<decimal>(item.Key, MaximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dsprod", DataReader, $"Field 'dsprod.ds_fcdec' value '{Value}' is greater than the allowed maximum value '9' that should be stored in the database field", "id", "Id", FirstTable);
                                                        FirstTable = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "ds_cost":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FlagValueBelowMinimum))
                                            {
                                                if (!DataReader.IsDBNull(item.Key))
                                                {
                                                    decimal Value = DataReader.GetDecimalSafe(item.Key);
                                                    // The minimum has one digit fewer than the maximum:
                                                    // -99999999999 is eleven nines and 999999999999 is
                                                    // twelve. The message text repeats these numbers, so
                                                    // a bound and its message must be changed together.
                                                    decimal MinimumValue = -99999999999m;
                                                    if (Value != 0 && DataReader.FieldValueIsLess<decimal>(item.Key, MinimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dsprod", DataReader, $"Field 'dsprod.ds_cost' value '{Value}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", "id", "Id", FirstTable);
                                                        FirstTable = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FlagValueAboveMaximum))
                                            {
                                                if (!DataReader.IsDBNull(item.Key))
                                                {
                                                    decimal Value = DataReader.GetDecimalSafe(item.Key);
                                                    // The upper bound for ds_cost is twelve nines,
                                                    // 999999999999.
                                                    decimal MaximumValue = 999999999999m;
                                                    if (Value != 0 && DataReader.FieldValueIsGreater<decimal>(item.Key, MaximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dsprod", DataReader, $"Field 'dsprod.ds_cost' value '{Value}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", "id", "Id", FirstTable);
                                                        FirstTable = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "ds_disc":
                                            // ds_disc is the only numeric field whose range
                                            // problems are logged as warnings, not errors. The
                                            // messages say "expected" instead of "allowed" to
                                            // match.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FlagValueBelowMinimum))
                                            {
                                                if (!DataReader.IsDBNull(item.Key))
                                                {
                                                    decimal Value = DataReader.GetDecimalSafe(item.Key);
                                                    // The ds_disc range is -9999 to 99999 inclusive. For
                                                    // example, -10000 and 100000 are both reported as
                                                    // warnings.
                                                    decimal MinimumValue = -9999m;
                                                    if (Value != 0 && DataReader.FieldValueIsLess<decimal>(item.Key, MinimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dsprod", DataReader, $"Field 'dsprod.ds_disc' value '{Value}' is less than the expected minimum value '-9999' for this field", "id", "Id", FirstTable);
                                                        FirstTable = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FlagValueAboveMaximum))
                                            {
                                                if (!DataReader.IsDBNull(item.Key))
                                                {
                                                    decimal Value = DataReader.GetDecimalSafe(item.Key);
                                                    decimal MaximumValue = 99999m;
                                                    if (Value != 0 && DataReader.FieldValueIsGreater<decimal>(item.Key, MaximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dsprod", DataReader, $"Field 'dsprod.ds_disc' value '{Value}' is greater than the expected maximum value '99999' for this field", "id", "Id", FirstTable);
                                                        FirstTable = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "ds_ldqty":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FlagValueBelowMinimum))
                                            {
                                                if (!DataReader.IsDBNull(item.Key))
                                                {
                                                    decimal Value = DataReader.GetDecimalSafe(item.Key);
                                                    // The quantity fields ds_ldqty, ds_liqty and
                                                    // ds_ecqty share the range -999999999 to 9999999999.
                                                    // That is nine nines on the negative side and ten on
                                                    // the positive side.
                                                    decimal MinimumValue = -999999999m;
                                                    if (Value != 0 && DataReader.FieldValueIsLess<decimal>(item.Key, MinimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dsprod", DataReader, $"Field 'dsprod.ds_ldqty' value '{Value}' is less than the allowed minimum value '-999999999' that should be stored in the database field", "id", "Id", FirstTable);
                                                        FirstTable = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FlagValueAboveMaximum))
                                            {
                                                if (!DataReader.IsDBNull(item.Key))
                                                {
                                                    decimal Value = DataReader.GetDecimalSafe(item.Key);
                                                    // This maximum is larger than int.MaxValue, so it is
                                                    // kept as a decimal and the comparison has no
                                                    // integer overflow.
                                                    decimal MaximumValue = 9999999999m;
                                                    if (Value != 0 && DataReader.FieldValueIsGreater<decimal>(item.Key, MaximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dsprod", DataReader, $"Field 'dsprod.ds_ldqty' value '{Value}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", "id", "Id", FirstTable);
                                                        FirstTable = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "ds_ldcost":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FlagValueBelowMinimum))
                                            {
                                                if (!DataReader.IsDBNull(item.Key))
                                                {
                                                    decimal Value = DataReader.GetDecimalSafe(item.Key);
                                                    // The cost fields ds_cost, ds_ldcost and ds_licost
                                                    // share the range -99999999999 to 999999999999.
                                                    decimal MinimumValue = -99999999999m;
                                                    if (Value != 0 && DataReader.FieldValueIsLess<decimal>(item.Key, MinimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dsprod", DataReader, $"Field 'dsprod.ds_ldcost' value '{Value}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", "id", "Id", FirstTable);
                                                        FirstTable = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FlagValueAboveMaximum))
                                            {
                                                if (!DataReader.IsDBNull(item.Key))
                                                {
                                                    decimal Value = DataReader.GetDecimalSafe(item.Key);
                                                    decimal MaximumValue = 999999999999m;
                                                    if (Value != 0 && DataReader.FieldValueIsGreater<decimal>(item.Key, MaximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dsprod", DataReader, $"Field 'dsprod.ds_ldcost' value '{Value}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", "id", "Id", FirstTable);
                                                        FirstTable = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "ds_liqty":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FlagValueBelowMinimum))
                                            {
                                                if (!DataReader.IsDBNull(item.Key))
                                                {
                                                    decimal Value = DataReader.GetDecimalSafe(item.Key);
                                                    // ds_liqty uses the same quantity range as ds_ldqty.
                                                    decimal MinimumValue = -999999999m;
                                                    if (Value != 0 && DataReader.FieldValueIsLess<decimal>(item.Key, MinimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dsprod", DataReader, $"Field 'dsprod.ds_liqty' value '{Value}' is less than the allowed minimum value '-999999999' that should be stored in the database field", "id", "Id", FirstTable);
                                                        FirstTable = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FlagValueAboveMaximum))
                                            {
                                                if (!DataReader.IsDBNull(item.Key))
                                                {
                                                    decimal Value = DataReader.GetDecimalSafe(item.Key);
                                                    decimal MaximumValue = 9999999999m;
                                                    if (Value != 0 && DataReader.FieldValueIsGreater<decimal>(item.Key, MaximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dsprod", DataReader, $"Field 'dsprod.ds_liqty' value '{Value}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", "id", "Id", FirstTable);
                                                        FirstTable = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "ds_licost":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FlagValueBelowMinimum))
                                            {
                                                if (!DataReader.IsDBNull(item.Key))
                                                {
                                                    decimal Value = DataReader.GetDecimalSafe(item.Key);
                                                    // ds_licost uses the same cost range as ds_cost.
                                                    decimal MinimumValue = -99999999999m;
                                                    if (Value != 0 && DataReader.FieldValueIsLess<decimal>(item.Key, MinimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dsprod", DataReader, $"Field 'dsprod.ds_licost' value '{Value}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", "id", "Id", FirstTable);
                                                        FirstTable = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FlagValueAboveMaximum))
                                            {
                                                if (!DataReader.IsDBNull(item.Key))
                                                {
                                                    decimal Value = DataReader.GetDecimalSafe(item.Key);
                                                    decimal MaximumValue = 999999999999m;
                                                    if (Value != 0 && DataReader.FieldValueIsGreater<decimal>(item.Key, MaximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dsprod", DataReader, $"Field 'dsprod.ds_licost' value '{Value}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", "id", "Id", FirstTable);
                                                        FirstTable = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "ds_ecqty":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FlagValueBelowMinimum))
                                            {
                                                if (!DataReader.IsDBNull(item.Key))
                                                {
                                                    decimal Value = DataReader.GetDecimalSafe(item.Key);
                                                    // ds_ecqty uses the same quantity range as ds_ldqty.
                                                    decimal MinimumValue = -999999999m;
                                                    if (Value != 0 && DataReader.FieldValueIsLess<decimal>(item.Key, MinimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dsprod", DataReader, $"Field 'dsprod.ds_ecqty' value '{Value}' is less than the allowed minimum value '-999999999' that should be stored in the database field", "id", "Id", FirstTable);
                                                        FirstTable = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FlagValueAboveMaximum))
                                            {
                                                if (!DataReader.IsDBNull(item.Key))
                                                {
                                                    decimal Value = DataReader.GetDecimalSafe(item.Key);
                                                    decimal MaximumValue = 9999999999m;
                                                    if (Value != 0 && DataReader.FieldValueIsGreater<decimal>(item.Key, MaximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dsprod", DataReader, $"Field 'dsprod.ds_ecqty' value '{Value}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", "id", "Id", FirstTable);
                                                        FirstTable = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "ds_lead":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FlagValueBelowMinimum))
                                            {
                                                if (!DataReader.IsDBNull(item.Key))
                                                {
                                                    decimal Value = DataReader.GetDecimalSafe(item.Key);
                                                    // The ds_lead range is -99 to 999 inclusive. For
                                                    // example, -100 and 1000 are reported, and -99 and
                                                    // 999 pass.
                                                    decimal MinimumValue = -99m;
                                                    if (Value != 0 && DataReader.FieldValueIsLess<decimal>(item.Key, MinimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dsprod", DataReader, $"Field 'dsprod.ds_lead' value '{Value}' is less than the allowed minimum value '-99' that should be stored in the database field", "id", "Id", FirstTable);
                                                        FirstTable = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FlagValueAboveMaximum))
                                            {
                                                if (!DataReader.IsDBNull(item.Key))
                                                {
                                                    decimal Value = DataReader.GetDecimalSafe(item.Key);
                                                    decimal MaximumValue = 999m;
                                                    if (Value != 0 && DataReader.FieldValueIsGreater<decimal>(item.Key, MaximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dsprod", DataReader, $"Field 'dsprod.ds_lead' value '{Value}' is greater than the allowed maximum value '999' that should be stored in the database field", "id", "Id", FirstTable);
                                                        FirstTable = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "ds_fundec":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FlagValueBelowMinimum))
                                            {
                                                if (!DataReader.IsDBNull(item.Key))
                                                {
                                                    decimal Value = DataReader.GetDecimalSafe(item.Key);
                                                    // ds_fundec uses the same 0 to 9 range as ds_fcdec.
                                                    decimal MinimumValue = 0m;
                                                    if (Value != 0 && DataReader.FieldValueIsLess<decimal>(item.Key, MinimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dsprod", DataReader, $"Field 'dsprod.ds_fundec' value '{Value}' is less than the allowed minimum value '0' that should be stored in the database field", "id", "Id", FirstTable);
                                                        FirstTable = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FlagValueAboveMaximum))
                                            {
                                                if (!DataReader.IsDBNull(item.Key))
                                                {
                                                    decimal Value = DataReader.GetDecimalSafe(item.Key);
                                                    // For example, a ds_fundec of 12 is reported, and a
                                                    // ds_fundec of 0 is skipped before any comparison.
                                                    decimal MaximumValue = 9m;
                                                    if (Value != 0 && DataReader.FieldValueIsGreater<decimal>(item.Key, MaximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dsprod", DataReader, $"Field 'dsprod.ds_fundec' value '{Value}' is greater than the allowed maximum value '9' that should be stored in the database field", "id", "Id", FirstTable);
                                                        FirstTable = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        //----------------------------------------------------------
                        //Tidy up
                        //----------------------------------------------------------
                        DataReader.Close();
                        // The reader is closed before the duplicate and orphan queries below open
                        // their own readers on the same table.
                        DataReader = null;
                    }
                    // The end time is logged even when the reader was null, so the start and end
                    // times for this phase stay paired.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dsprod,Summary,Invalid values");
                }

                //-------------------------------------------------------
                //Check for duplicate records
                //-------------------------------------------------------
                if (DoCheckRule(HealthCheckerRuleTypes.FlagDuplicateValues))
                {
                    // The duplicates timing is paired with the LogEndTime below. It is logged even
                    // when cancellation or pre-migration mode skips the query.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dsprod,Summary,Duplicates");
                    // Duplicate ids are not checked during a pre-migration check, the same mode in
                    // which zero ids are allowed.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && AllFieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        
                        // Each row returned is one id value that appears more than once, so an id
                        // held by three records is reported once, not three times.
                        var DataReader = Database.GetDataReader("SELECT id, count(*) FROM dsprod GROUP BY id HAVING count(*) > 1", "dsprod", "");
                        if (DataReader != null)
                        {
                            // Here BatchedCount only sets the first-report flag. The first row,
                            // and then every 100,000th row after it, is sent with the flag set.
                            int BatchedCount = 0;
                            // Cancellation is not checked inside this loop. Once the query has
                            // returned, every duplicate is reported.
                            while (DataReader.Read())
                            {
                                // The id is read by name because this query has no recno column,
                                // so the ordinal shift used above does not apply.
                                HealthCheckerFeedback.LogTableError("dsprod", DataReader, $"Duplicate values '{DataReader.GetExpression("id")}' found in 'id'. This should be unique.", "id", "Id", BatchedCount == 0);
                                BatchedCount++;
                                // The reset to 0 means the next row is again sent with the
                                // first-report flag set.
                                if (BatchedCount == 100000)
                                    BatchedCount = 0;
                            }
                            DataReader.Close();
                            DataReader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dsprod,Summary,Duplicates");
                }


                //-------------------------------------------------------------------------------------------------
                //Foreign keys
                //-------------------------------------------------------------------------------------------------
                if (DoCheckRule(HealthCheckerRuleTypes.FlagDoReferentialIntegrityChecks))
                {
                    //Parent records must exist!
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && AllFieldNames.Contains("ds_account"))
                    {
                        // Each foreign key below has its own start and end timing key. The start
                        // is logged only if the child column exists.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.dsprod,pname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        // The parent table's columns are looked up first. If the parent has no key
                        // column, the join is not run and this key is not checked.
                        var FieldsArray = Database.GetAllFieldNames("pname", "dsprod");
                        // If the parent lacks pn_account, the check is skipped with no report.
                        if (FieldsArray.Contains("pn_account"))
                        {
                            // The left join keeps child records with no matching parent. Blank
                            // ds_account values are left out, so an empty key counts as "no link",
                            // not as an orphan. Empty accounts are reported by the mandatory-value
                            // check instead.
                            var DataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM dsprod child LEFT OUTER JOIN pname parent on child.ds_account == parent.pn_account where IsNull(parent.pn_account) and (child.ds_account != \"\") ", "dsprod", "");
                            if (DataReader != null)
                            {
                                // BatchCount == 0 sets the first-report flag on the first orphan
                                // and on every 100,000th after it.
                                int BatchCount = 0;
                                // Cancellation is not checked inside this loop, so it stops only
                                // after all orphans for this key have been reported.
                                while (DataReader.Read())
                                {
                                    // ToKeyDisplayText formats the key for display. The raw value
                                    // is still the one used in the join.
                                    HealthCheckerFeedback.LogTableError("dsprod", DataReader, $"Referential integrity issue. No matching record can be found in 'pname' for foreign key " +
                                        $"'{DataReader["ds_account"].ToKeyDisplayText()}'", "id", "Id", BatchCount == 0);

                                    BatchCount++;
                                    if (BatchCount == 100000)
                                        BatchCount = 0;
                                }
                                DataReader.Close();
                                DataReader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.dsprod,pname,Orphans");
                    }

                    // The costing reference check follows the same pattern: the column must exist
                    // in both tables, and blank references are not treated as orphans.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && AllFieldNames.Contains("ds_cnref"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.dsprod,cname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        // The parent columns are looked up with "dsprod" as the second argument,
                        // the same as for the other parent tables.
                        var FieldsArray = Database.GetAllFieldNames("cname", "dsprod");
                        if (FieldsArray.Contains("cn_ref"))
                        {
                            // Records with a blank ds_cnref are left out, so only non-empty
                            // references with no 'cname' match are reported.
                            var DataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM dsprod child LEFT OUTER JOIN cname parent on child.ds_cnref == parent.cn_ref where IsNull(parent.cn_ref) and (child.ds_cnref != \"\") ", "dsprod", "");
                            if (DataReader != null)
                            {
                                int BatchCount = 0;
                                while (DataReader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("dsprod", DataReader, $"Referential integrity issue. No matching record can be found in 'cname' for foreign key " +
                                        $"'{DataReader["ds_cnref"].ToKeyDisplayText()}'", "id", "Id", BatchCount == 0);

                                    BatchCount++;
                                    if (BatchCount == 100000)
                                        BatchCount = 0;
                                }
                                DataReader.Close();
                                DataReader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.dsprod,cname,Orphans");
                    }

                    // The currency check follows the same pattern against 'zxchg'.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && AllFieldNames.Contains("ds_curr"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.dsprod,zxchg,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        var FieldsArray = Database.GetAllFieldNames("zxchg", "dsprod");
                        if (FieldsArray.Contains("xc_curr"))
                        {
                            // Records with a blank ds_curr are left out, so only non-empty
                            // currencies with no 'zxchg' match are reported.
                            var DataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM dsprod child LEFT OUTER JOIN zxchg parent on child.ds_curr == parent.xc_curr where IsNull(parent.xc_curr) and (child.ds_curr != \"\") ", "dsprod", "");
                            if (DataReader != null)
                            {
                                int BatchCount = 0;
                                while (DataReader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("dsprod", DataReader, $"Referential integrity issue. No matching record can be found in 'zxchg' for foreign key " +
                                        $"'{DataReader["ds_curr"].ToKeyDisplayText()}'", "id", "Id", BatchCount == 0);

                                    BatchCount++;
                                    if (BatchCount == 100000)
                                        BatchCount = 0;
                                }
                                DataReader.Close();
                                DataReader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.dsprod,zxchg,Orphans");
                    }

                    // The factor check follows the same pattern against 'cfact'.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && AllFieldNames.Contains("ds_fact"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.dsprod,cfact,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        var FieldsArray = Database.GetAllFieldNames("cfact", "dsprod");
                        if (FieldsArray.Contains("cf_code"))
                        {
                            // Records with a blank ds_fact are left out, so only non-empty factors
                            // with no 'cfact' match are reported.
                            var DataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM dsprod child LEFT OUTER JOIN cfact parent on child.ds_fact == parent.cf_code where IsNull(parent.cf_code) and (child.ds_fact != \"\") ", "dsprod", "");
                            if (DataReader != null)
                            {
                                int BatchCount = 0;
                                while (DataReader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("dsprod", DataReader, $"Referential integrity issue. No matching record can be found in 'cfact' for foreign key " +
                                        $"'{DataReader["ds_fact"].ToKeyDisplayText()}'", "id", "Id", BatchCount == 0);

                                    BatchCount++;
                                    if (BatchCount == 100000)
                                        BatchCount = 0;
                                }
                                DataReader.Close();
                                DataReader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.dsprod,cfact,Orphans");
                    }
                    // This end time uses the "DHC.Table.dsprod,Orphans" key, which differs from
                    // each of the per-parent keys logged above.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dsprod,Orphans");
                }
            }

            // This always runs, including when the table is missing or the run was cancelled, so
            // every phase start has a matching end.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
