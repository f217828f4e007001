using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Checks the dmacttype table in three stages. First it probes selected fields for
        /// readability, then it checks each row's values (dates, empty required fields, codes and
        /// ranges), and last it looks for duplicate code and id values. Each field check runs only
        /// if that column exists in this table, so a missing column is passed over rather than
        /// causing a query error. If the table itself is missing, only the phase start and end are
        /// logged.
        /// </summary>
        private void ValidateTable_dmacttype()
        {
            // Global Info
            HealthCheckerFeedback.LogPhaseStart("Table dmacttype", "dmacttype", "Activity Types");

            // Check that the table exists before doing anything else to prevent OLEDBExceptions later
            if (Database.DoesTableExist("dmacttype"))
            {
                // Get all field names for table
                string[] fieldnames = Database.GetAllFieldNames("dmacttype");

                // Text fieldlist
                List<string> fieldlist_text = new List<string>();
                // Try to find field 'dmacttype.id' and add it to the feldlist
                if (DoCheckRule(HealthCheckerRuleTypes.RequiredDataMissing))
                {
                    // Check column exists
                    if (fieldnames.Contains("id"))
                    {
                        // Every entry in the text list is gated by RequiredDataMissing. With that
                        // rule off, no field is probed and no read failures are reported.
                        fieldlist_text.Add("id");
                    }
                }
                // Try to find field 'dmacttype.schdopt' and add it to the feldlist
                if (DoCheckRule(HealthCheckerRuleTypes.RequiredDataMissing))
                {
                    // Check column exists
                    if (fieldnames.Contains("schdopt"))
                    {
                        fieldlist_text.Add("schdopt");
                    }
                }
                // Try to find field 'dmacttype.activcolor' and add it to the feldlist
                if (DoCheckRule(HealthCheckerRuleTypes.RequiredDataMissing))
                {
                    // Check column exists
                    if (fieldnames.Contains("activcolor"))
                    {
                        fieldlist_text.Add("activcolor");
                    }
                }
                // Try to find field 'dmacttype.duration' and add it to the feldlist
                if (DoCheckRule(HealthCheckerRuleTypes.RequiredDataMissing))
                {
                    // Check column exists
                    if (fieldnames.Contains("duration"))
                    {
                        fieldlist_text.Add("duration");
                    }
                }
                // Try to find field 'dmacttype.cost' and add it to the feldlist
                if (DoCheckRule(HealthCheckerRuleTypes.RequiredDataMissing))
                {
                    // Check column exists
                    if (fieldnames.Contains("cost"))
                    {
                        fieldlist_text.Add("cost");
                    }
                }
                // Try to find field 'dmacttype.costopt' and add it to the feldlist
                if (DoCheckRule(HealthCheckerRuleTypes.RequiredDataMissing))
                {
                    // Check column exists
                    if (fieldnames.Contains("costopt"))
                    {
                        fieldlist_text.Add("costopt");
                    }
                }
                // Try to find field 'dmacttype.chargeopt' and add it to the feldlist
                if (DoCheckRule(HealthCheckerRuleTypes.RequiredDataMissing))
                {
                    // Check column exists
                    if (fieldnames.Contains("chargeopt"))
                    {
                        fieldlist_text.Add("chargeopt");
                    }
                }
                // Try to find field 'dmacttype.charge' and add it to the feldlist
                if (DoCheckRule(HealthCheckerRuleTypes.RequiredDataMissing))
                {
                    // Check column exists
                    if (fieldnames.Contains("charge"))
                    {
                        fieldlist_text.Add("charge");
                    }
                }
                // Try to find field 'dmacttype.uplift' and add it to the feldlist
                if (DoCheckRule(HealthCheckerRuleTypes.RequiredDataMissing))
                {
                    // Check column exists
                    if (fieldnames.Contains("uplift"))
                    {
                        fieldlist_text.Add("uplift");
                    }
                }
                // Try to find field 'dmacttype.defownerid' and add it to the feldlist
                if (DoCheckRule(HealthCheckerRuleTypes.RequiredDataMissing))
                {
                    // Check column exists
                    if (fieldnames.Contains("defownerid"))
                    {
                        fieldlist_text.Add("defownerid");
                    }
                }
                // Try to find field 'dmacttype.minmins' and add it to the feldlist
                if (DoCheckRule(HealthCheckerRuleTypes.RequiredDataMissing))
                {
                    // Check column exists
                    if (fieldnames.Contains("minmins"))
                    {
                        fieldlist_text.Add("minmins");
                    }
                }
                // Try to find field 'dmacttype.roundmins' and add it to the feldlist
                if (DoCheckRule(HealthCheckerRuleTypes.RequiredDataMissing))
                {
                    // Check column exists
                    if (fieldnames.Contains("roundmins"))
                    {
                        fieldlist_text.Add("roundmins");
                    }
                }

                // Date fieldlist
                List<KeyValuePair<int, string>> fieldlist_dates = new List<KeyValuePair<int, string>>();
                // Try to find field 'dmacttype.datecreated' and add it to the feldlist
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidData))
                {
                    // Check column exists
                    if (fieldnames.Contains("datecreated"))
                    {
                        // The query puts RecNo() in column 0, ahead of the table's own columns, so
                        // every table column sits one ordinal later in the reader than in
                        // fieldnames. If "datecreated" is at index 3 of fieldnames, the reader
                        // must be given 4. These ordinals only hold for the "SELECT RecNo() as
                        // recno, *" query below, so changing that column list means changing the
                        // +1 as well.
                        fieldlist_dates.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("datecreated") + 1, "datecreated"));
                    }
                }
                // Try to find field 'dmacttype.datemodified' and add it to the feldlist
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidData))
                {
                    // Check column exists
                    if (fieldnames.Contains("datemodified"))
                    {
                        fieldlist_dates.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("datemodified") + 1, "datemodified"));
                    }
                }

                // Fields to retrieve
                List<KeyValuePair<int, string>> fieldlist_fields = new List<KeyValuePair<int, string>>();
                // Try to find field 'dmacttype.id' and add it to the feldlist
                if (fieldnames.Contains("id"))
                {
                    // This list uses the same +1 shift for the leading RecNo() column. Unlike the
                    // text and date lists, it is built whatever the rules say, and each switch
                    // case below checks its own rule instead. The order of this list sets the
                    // order in which a row's problems are reported.
                    fieldlist_fields.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("id") + 1, "id"));
                }
                // Try to find field 'dmacttype.datecreated' and add it to the feldlist
                if (fieldnames.Contains("datecreated"))
                {
                    fieldlist_fields.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("datecreated") + 1, "datecreated"));
                }
                // Try to find field 'dmacttype.datemodified' and add it to the feldlist
                if (fieldnames.Contains("datemodified"))
                {
                    fieldlist_fields.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("datemodified") + 1, "datemodified"));
                }
                // Try to find field 'dmacttype.state' and add it to the feldlist
                if (fieldnames.Contains("state"))
                {
                    fieldlist_fields.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("state") + 1, "state"));
                }
                // Try to find field 'dmacttype.code' and add it to the feldlist
                if (fieldnames.Contains("code"))
                {
                    fieldlist_fields.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("code") + 1, "code"));
                }
                // Try to find field 'dmacttype.descript' and add it to the feldlist
                if (fieldnames.Contains("descript"))
                {
                    fieldlist_fields.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("descript") + 1, "descript"));
                }
                // Try to find field 'dmacttype.schdopt' and add it to the feldlist
                if (fieldnames.Contains("schdopt"))
                {
                    fieldlist_fields.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("schdopt") + 1, "schdopt"));
                }
                // Try to find field 'dmacttype.activcolor' and add it to the feldlist
                if (fieldnames.Contains("activcolor"))
                {
                    fieldlist_fields.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("activcolor") + 1, "activcolor"));
                }
                // Try to find field 'dmacttype.duration' and add it to the feldlist
                if (fieldnames.Contains("duration"))
                {
                    fieldlist_fields.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("duration") + 1, "duration"));
                }
                // Try to find field 'dmacttype.cost' and add it to the feldlist
                if (fieldnames.Contains("cost"))
                {
                    fieldlist_fields.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("cost") + 1, "cost"));
                }
                // Try to find field 'dmacttype.costopt' and add it to the feldlist
                if (fieldnames.Contains("costopt"))
                {
                    fieldlist_fields.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("costopt") + 1, "costopt"));
                }
                // Try to find field 'dmacttype.chargeopt' and add it to the feldlist
                if (fieldnames.Contains("chargeopt"))
                {
                    fieldlist_fields.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("chargeopt") + 1, "chargeopt"));
                }
                // Try to find field 'dmacttype.charge' and add it to the feldlist
                if (fieldnames.Contains("charge"))
                {
                    fieldlist_fields.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("charge") + 1, "charge"));
                }
                // Try to find field 'dmacttype.uplift' and add it to the feldlist
                if (fieldnames.Contains("uplift"))
                {
                    fieldlist_fields.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("uplift") + 1, "uplift"));
                }
                // Try to find field 'dmacttype.minmins' and add it to the feldlist
                if (fieldnames.Contains("minmins"))
                {
                    fieldlist_fields.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("minmins") + 1, "minmins"));
                }
                // Try to find field 'dmacttype.roundmins' and add it to the feldlist
                if (fieldnames.Contains("roundmins"))
                {
                    fieldlist_fields.Add(new KeyValuePair<int, string>(fieldnames.GetArrayIndex("roundmins") + 1, "roundmins"));
                }

                // Select required fields
                if ((fieldlist_text.Count > 0) || (fieldlist_dates.Count > 0) || (fieldlist_fields.Count > 0))
                {
                    // Message
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    // Local Info
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmacttype,Summary,Invalid values");

                    // SQL statement
                    OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM dmacttype", "dmacttype");
                    // If no reader is returned the scan is skipped, but the end time below is
                    // still logged, so start and end stay paired.
                    if (reader != null)
                    {
                        // Loop through records
                        int recordCount = 0;
                        // firstRow is shared by every row and field of the scan. Each error or
                        // warning path passes it and then clears it, so only the first issue
                        // logged in the whole pass gets true. The date checks pass true directly
                        // and leave firstRow unchanged.
                        bool firstRow = true;
                        int batch = 0;
                        string exception_value = string.Empty;
                        // Cancellation is tested before each row is read. On cancel the loop ends,
                        // and the reader is still closed below.
                        while ((!HealthCheckerFeedback.Result.ProcessCancelled) && (reader.Read()))
                        {
                            // Cycle through selected 'Text' type fields looking for data problems
                            List<string> skipped_fieldlist = new List<string>();
                            foreach (string fieldname in fieldlist_text)
                            {
                                try
                                {
                                    // The read is done only to bring out fields the provider
                                    // cannot convert; the string itself is not examined
                                    // afterwards. Only fields in fieldlist_text are probed, and
                                    // that list is empty when the RequiredDataMissing rule is off.
                                    exception_value = reader[fieldname].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // Aim: To create a non-repudiation action report of the invalid data event
                                    // Note: Converts an 'InvalidOperationException' system generated exception to an error report
                                    //       As with Sage Line50 used SQL drivers, cannot directly read a number type field (maybe as its data is corrupt in its own file system!)
                                    //       This also applies to a text type field that contains a number value that is too large
                                    //       Solution: So, after trapping the runtime exception we add details of it to the error report and skip the complete row later
                                    //       We have to skip it else the row will be highlighted as erroneous multiple times and cause a user confidence issue
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("dmacttype", reader, "Cannot read value from 'dmacttype." + fieldname + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "code", "Code", firstRow);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmacttype", reader, "Cannot read value from 'dmacttype." + fieldname + "'. Reason: " + ex.Message + ".", "code", "Code", firstRow);
                                    // Only this exception type marks the field as skipped. The
                                    // list is rebuilt for every row, so the skip covers this row
                                    // only. The field's checks in the switch below then don't run
                                    // for this row, which keeps one unreadable value from being
                                    // reported a second time.
                                    skipped_fieldlist.Add(fieldname);
                                    firstRow = false;
                                }
                                catch (Exception ex)
                                {
                                    // A general exception is logged, but the field is not added to
                                    // skipped_fieldlist, so its checks in the switch below still
                                    // run for this row.
                                    HealthCheckerFeedback.LogTableError("dmacttype", reader, "Cannot read value from 'dmacttype." + fieldname + "'. Reason: " + ex.Message + ".", "code", "Code", firstRow);
                                    firstRow = false;
                                }

                                // Provide feedback
                                recordCount++;
                                // recordCount goes up once per text field read, not once per row,
                                // so the batch message follows field reads. With all 12 text
                                // fields present, 100000 reads are reached after about 8,334 rows
                                // (100000 / 12, rounded up). With only one text field it takes
                                // 100000 rows.
                                if (recordCount == 100000)
                                {
                                    // batch counts completed blocks of 100000 field reads, so the
                                    // first message reads "batch 1".
                                    batch++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batch));
                                    recordCount = 0;
                                }
                            }

                            // Cycle through selected 'Date' type fields looking for data problems
                            foreach (var fieldnameitem in fieldlist_dates)
                            {
                                // Get date
                                if (!reader.IsDBNull(fieldnameitem.Key))
                                {
                                    // Key is the reader ordinal, already shifted by one for the
                                    // RecNo() column, and Value is the column name used in the
                                    // messages.
                                    DateTime datevalue = reader.GetDateTime(fieldnameitem.Key);
                                    // Only the year is tested. Dates from 1899 onward pass, years
                                    // 1753 to 1898 give a warning, and years below 1753 give an
                                    // error. So 31/12/1898 warns and 01/01/1899 passes.
                                    if (datevalue.Year < 1899)
                                    {
                                        // Older than Foxpro supported date 01/01/1899
                                        if (datevalue.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("dmacttype", reader, "Invalid date '" + datevalue.ToString("dd/MM/yyyy") + "' in field '" + fieldnameitem.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("dmacttype", reader, "Suspect date '" + datevalue.ToString("dd/MM/yyyy") + "' in field '" + fieldnameitem.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // Is an 'on-hold' (temporary) record?
                            // Note: On-hold records can be incomplete and are often used to tag partially filled in
                            //       records for completion at a later time. So do not flag missing data errors
                            bool isOnHoldRecord = ((fieldnames.Contains("state")) && (reader["state"].ToString() == "2"));

                            // Cycle through selected 'Required' type fields looking for data problems
                            foreach (KeyValuePair<int, string> fieldnameitem in fieldlist_fields)
                            {
                                // Skip field with invalid data
                                if (skipped_fieldlist.Contains(fieldnameitem.Value))
                                    continue;

                                // The switch stops Health check Maintainers from accidentally adding a field with the same name as one of the core predefined check names in CoreHealthChecker
                                switch (fieldnameitem.Value)
                                {
                                // A field gets value checks only if it is in fieldlist_fields and
                                // has a case here. defownerid is in fieldlist_text only, so it is
                                // probed for readability but never value-checked.
                                case "id":
                                    if (DoCheckRule(HealthCheckerRuleTypes.HiddenData))
                                    {
                                        // && binds tighter than ||, so this reads as IsDBNull ||
                                        // (zero && not pre-migration). A null id is flagged in
                                        // every mode, while an id of 0 is flagged only when
                                        // IsPreMigrationHealthCheck is false.
                                        if (reader.IsDBNull(fieldnameitem.Key) || reader.GetDecimalSafe(fieldnameitem.Key) == 0 && !this.IsPreMigrationHealthCheck)
                                        {
                                            // On-hold rows (state "2") report an empty required
                                            // value as a warning; every other row reports it as an
                                            // error.
                                            if (isOnHoldRecord)
                                                HealthCheckerFeedback.LogTableWarning("dmacttype", reader, "Field 'dmacttype." + fieldnameitem.Value + "' value is empty but should have a value", "code", "Code", firstRow);
                                            else
                                                HealthCheckerFeedback.LogTableError("dmacttype", reader, "Field 'dmacttype." + fieldnameitem.Value + "' value is empty but should have a value", "code", "Code", firstRow);
                                            firstRow = false;
                                        }
                                    }
                                    break;
                                case "datecreated":
                                    if (DoCheckRule(HealthCheckerRuleTypes.HiddenData))
                                    {
                                        // VariantBlankDate counts as empty, the same as a null.
                                        // This check runs under HiddenData, independently of the
                                        // InvalidData year check above, so the two checks report
                                        // separately.
                                        if (reader.IsDBNull(fieldnameitem.Key) || reader.GetDateTime(fieldnameitem.Key) == VariantBlankDate)
                                        {
                                            if (isOnHoldRecord)
                                                HealthCheckerFeedback.LogTableWarning("dmacttype", reader, "Field 'dmacttype." + fieldnameitem.Value + "' value is empty but should have a value", "code", "Code", firstRow);
                                            else
                                                HealthCheckerFeedback.LogTableError("dmacttype", reader, "Field 'dmacttype." + fieldnameitem.Value + "' value is empty but should have a value", "code", "Code", firstRow);
                                            firstRow = false;
                                        }
                                    }
                                    break;
                                case "datemodified":
                                    if (DoCheckRule(HealthCheckerRuleTypes.HiddenData))
                                    {
                                        if (reader.IsDBNull(fieldnameitem.Key) || reader.GetDateTime(fieldnameitem.Key) == VariantBlankDate)
                                        {
                                            if (isOnHoldRecord)
                                                HealthCheckerFeedback.LogTableWarning("dmacttype", reader, "Field 'dmacttype." + fieldnameitem.Value + "' value is empty but should have a value", "code", "Code", firstRow);
                                            else
                                                HealthCheckerFeedback.LogTableError("dmacttype", reader, "Field 'dmacttype." + fieldnameitem.Value + "' value is empty but should have a value", "code", "Code", firstRow);
                                            firstRow = false;
                                        }
                                    }
                                    break;
                                case "state":
                                    if (DoCheckRule(HealthCheckerRuleTypes.HiddenData))
                                    {
                                        // A state of 0 counts as empty. State is read as Int16
                                        // here, while isOnHoldRecord compares its string form with
                                        // "2".
                                        if (reader.IsDBNull(fieldnameitem.Key) || reader.GetInt16Safe(fieldnameitem.Key) == 0)
                                        {
                                            if (isOnHoldRecord)
                                                HealthCheckerFeedback.LogTableWarning("dmacttype", reader, "Field 'dmacttype." + fieldnameitem.Value + "' value is empty but should have a value", "code", "Code", firstRow);
                                            else
                                                HealthCheckerFeedback.LogTableError("dmacttype", reader, "Field 'dmacttype." + fieldnameitem.Value + "' value is empty but should have a value", "code", "Code", firstRow);
                                            firstRow = false;
                                        }
                                    }
                                    break;
                                case "code":
                                    if (DoCheckRule(HealthCheckerRuleTypes.HiddenData))
                                    {
                                        // For code, a null and an empty string both count as
                                        // missing. descript uses the same test.
                                        if (reader.IsDBNull(fieldnameitem.Key) || reader.GetStringSafe(fieldnameitem.Key) == "")
                                        {
                                            if (isOnHoldRecord)
                                                HealthCheckerFeedback.LogTableWarning("dmacttype", reader, "Field 'dmacttype." + fieldnameitem.Value + "' value is empty but should have a value", "code", "Code", firstRow);
                                            else
                                                HealthCheckerFeedback.LogTableError("dmacttype", reader, "Field 'dmacttype." + fieldnameitem.Value + "' value is empty but should have a value", "code", "Code", firstRow);
                                            firstRow = false;
                                        }
                                    }
                                    break;
                                case "descript":
                                    if (DoCheckRule(HealthCheckerRuleTypes.HiddenData))
                                    {
                                        if (reader.IsDBNull(fieldnameitem.Key) || reader.GetStringSafe(fieldnameitem.Key) == "")
                                        {
                                            if (isOnHoldRecord)
                                                HealthCheckerFeedback.LogTableWarning("dmacttype", reader, "Field 'dmacttype." + fieldnameitem.Value + "' value is empty but should have a value", "code", "Code", firstRow);
                                            else
                                                HealthCheckerFeedback.LogTableError("dmacttype", reader, "Field 'dmacttype." + fieldnameitem.Value + "' value is empty but should have a value", "code", "Code", firstRow);
                                            firstRow = false;
                                        }
                                    }
                                    break;
                                case "schdopt":
                                    if (DoCheckRule(HealthCheckerRuleTypes.UnobservedDataWarning))
                                    {
                                        if (!reader.IsDBNull(fieldnameitem.Key))
                                        {
                                            decimal value = reader.GetDecimalSafe(fieldnameitem.Key);
                                            // Zero is not a recognized code, so a stored 0 raises
                                            // this warning while the range checks below ignore it.
                                            // A value of 7 warns here but lies inside the 0 to 9
                                            // range, so it gives no error. A value of 12 gives
                                            // both this warning and a range error.
                                            if ((value != 1) && (value != 2) && (value != 3) && (value != 4) && (value != 5))
                                            {
                                                HealthCheckerFeedback.LogTableWarning("dmacttype", reader, "Unrecognized code '" + value.ToKeyDisplayText() + "' in field 'dmacttype." + fieldnameitem.Value + "'. Recognized codes are '1, 2, 3, 4, 5'", "code", "Code", firstRow);
                                                firstRow = false;
                                            }
                                        }
                                    }
                                    if (DoCheckRule(HealthCheckerRuleTypes.ValueBelowMinimum))
                                    {
                                        if (!reader.IsDBNull(fieldnameitem.Key))
                                        {
                                            decimal value = reader.GetDecimalSafe(fieldnameitem.Key);
                                            decimal minvalue = new decimal(0);
                                            // Zero is always exempt from the range checks. The
                                            // comparison itself is made by FieldValueIsLess on the
                                            // field ordinal, and value is used only for the zero
                                            // test and the message text. The number written in the
                                            // message must be kept equal to minvalue.
                                            if ((value != 0) && reader.FieldValueIsLess(fieldnameitem.Key, minvalue))
                                            {
                                                HealthCheckerFeedback.LogTableError("dmacttype", reader, string.Format("Field 'dmacttype.schdopt' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", value), "code", "Code", firstRow);
                                                firstRow = false;
                                            }
                                        }
                                    }
                                    if (DoCheckRule(HealthCheckerRuleTypes.ValueAboveMaximum))
                                    {
                                        if (!reader.IsDBNull(fieldnameitem.Key))
                                        {
                                            decimal value = reader.GetDecimalSafe(fieldnameitem.Key);
                                            // schdopt is checked twice: against the code list 1 to
                                            // 5 above, under UnobservedDataWarning, and against 0
                                            // to 9 here. Both checks can report the same value in
                                            // the same row.
                                            decimal maxvalue = new decimal(9);
                                            if ((value != 0) && reader.FieldValueIsGreater(fieldnameitem.Key, maxvalue))
                                            {
                                                HealthCheckerFeedback.LogTableError("dmacttype", reader, string.Format("Field 'dmacttype.schdopt' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", value), "code", "Code", firstRow);
                                                firstRow = false;
                                            }
                                        }
                                    }
                                    break;
                                case "activcolor":
                                    if (DoCheckRule(HealthCheckerRuleTypes.ValueBelowMinimum))
                                    {
                                        if (!reader.IsDBNull(fieldnameitem.Key))
                                        {
                                            decimal value = reader.GetDecimalSafe(fieldnameitem.Key);
                                            // The activcolor range is -9999999 to 99999999. As
                                            // with the other numeric fields, a stored 0 is never
                                            // range-checked.
                                            decimal minvalue = new decimal(-9999999);
                                            if ((value != 0) && reader.FieldValueIsLess(fieldnameitem.Key, minvalue))
                                            {
                                                HealthCheckerFeedback.LogTableError("dmacttype", reader, string.Format("Field 'dmacttype.activcolor' value '{0}' is less than the allowed minimum value '-9999999' that should be stored in the database field", value), "code", "Code", firstRow);
                                                firstRow = false;
                                            }
                                        }
                                    }
                                    if (DoCheckRule(HealthCheckerRuleTypes.ValueAboveMaximum))
                                    {
                                        if (!reader.IsDBNull(fieldnameitem.Key))
                                        {
                                            decimal value = reader.GetDecimalSafe(fieldnameitem.Key);
                                            decimal maxvalue = new decimal(99999999);
                                            if ((value != 0) && reader.FieldValueIsGreater(fieldnameitem.Key, maxvalue))
                                            {
                                                HealthCheckerFeedback.LogTableError("dmacttype", reader, string.Format("Field 'dmacttype.activcolor' value '{0}' is greater than the allowed maximum value '99999999' that should be stored in the database field", value), "code", "Code", firstRow);
                                                firstRow = false;
                                            }
                                        }
                                    }
                                    break;
                                case "duration":
                                    if (DoCheckRule(HealthCheckerRuleTypes.ValueBelowMinimum))
                                    {
                                        if (!reader.IsDBNull(fieldnameitem.Key))
                                        {
                                            decimal value = reader.GetDecimalSafe(fieldnameitem.Key);
                                            decimal minvalue = new decimal(-99999);
                                            if ((value != 0) && reader.FieldValueIsLess(fieldnameitem.Key, minvalue))
                                            {
                                                HealthCheckerFeedback.LogTableError("dmacttype", reader, string.Format("Field 'dmacttype.duration' value '{0}' is less than the allowed minimum value '-99999' that should be stored in the database field", value), "code", "Code", firstRow);
                                                firstRow = false;
                                            }
                                        }
                                    }
                                    if (DoCheckRule(HealthCheckerRuleTypes.ValueAboveMaximum))
                                    {
                                        if (!reader.IsDBNull(fieldnameitem.Key))
                                        {
                                            decimal value = reader.GetDecimalSafe(fieldnameitem.Key);
                                            decimal maxvalue = new decimal(999999);
                                            if ((value != 0) && reader.FieldValueIsGreater(fieldnameitem.Key, maxvalue))
                                            {
                                                HealthCheckerFeedback.LogTableError("dmacttype", reader, string.Format("Field 'dmacttype.duration' value '{0}' is greater than the allowed maximum value '999999' that should be stored in the database field", value), "code", "Code", firstRow);
                                                firstRow = false;
                                            }
                                        }
                                    }
                                    break;
                                case "cost":
                                    if (DoCheckRule(HealthCheckerRuleTypes.ValueBelowMinimum))
                                    {
                                        if (!reader.IsDBNull(fieldnameitem.Key))
                                        {
                                            decimal value = reader.GetDecimalSafe(fieldnameitem.Key);
                                            // An out-of-range cost is logged as a warning against
                                            // an "expected" range, like charge and uplift. The
                                            // option and minute fields log an error instead. The
                                            // range here is -99999999999 to 999999999999.
                                            decimal minvalue = new decimal(-99999999999);
                                            if ((value != 0) && reader.FieldValueIsLess(fieldnameitem.Key, minvalue))
                                            {
                                                HealthCheckerFeedback.LogTableWarning("dmacttype", reader, string.Format("Field 'dmacttype.cost' value '{0}' is less than the expected minimum value '-99999999999' for this field", value), "code", "Code", firstRow);
                                                firstRow = false;
                                            }
                                        }
                                    }
                                    if (DoCheckRule(HealthCheckerRuleTypes.ValueAboveMaximum))
                                    {
                                        if (!reader.IsDBNull(fieldnameitem.Key))
                                        {
                                            decimal value = reader.GetDecimalSafe(fieldnameitem.Key);
                                            decimal maxvalue = new decimal(999999999999);
                                            if ((value != 0) && reader.FieldValueIsGreater(fieldnameitem.Key, maxvalue))
                                            {
                                                HealthCheckerFeedback.LogTableWarning("dmacttype", reader, string.Format("Field 'dmacttype.cost' value '{0}' is greater than the expected maximum value '999999999999' for this field", value), "code", "Code", firstRow);
                                                firstRow = false;
                                            }
                                        }
                                    }
                                    break;
                                case "costopt":
                                    if (DoCheckRule(HealthCheckerRuleTypes.UnobservedDataWarning))
                                    {
                                        if (!reader.IsDBNull(fieldnameitem.Key))
                                        {
                                            decimal value = reader.GetDecimalSafe(fieldnameitem.Key);
                                            // Codes 1 to 7 are recognized here, while the range
                                            // checks allow -9 to 99. So a value such as 8 warns
                                            // without a range error, and 0 warns and is skipped by
                                            // both range checks.
                                            if ((value != 1) && (value != 2) && (value != 3) && (value != 4) && (value != 5) && (value != 6) && (value != 7))
                                            {
                                                HealthCheckerFeedback.LogTableWarning("dmacttype", reader, "Unrecognized code '" + value.ToKeyDisplayText() + "' in field 'dmacttype." + fieldnameitem.Value + "'. Recognized codes are '1, 2, 3, 4, 5, 6, 7'", "code", "Code", firstRow);
                                                firstRow = false;
                                            }
                                        }
                                    }
                                    if (DoCheckRule(HealthCheckerRuleTypes.ValueBelowMinimum))
                                    {
                                        if (!reader.IsDBNull(fieldnameitem.Key))
                                        {
                                            decimal value = reader.GetDecimalSafe(fieldnameitem.Key);
                                            decimal minvalue = new decimal(-9);
                                            if ((value != 0) && reader.FieldValueIsLess(fieldnameitem.Key, minvalue))
                                            {
                                                HealthCheckerFeedback.LogTableError("dmacttype", reader, string.Format("Field 'dmacttype.costopt' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", value), "code", "Code", firstRow);
                                                firstRow = false;
                                            }
                                        }
                                    }
                                    if (DoCheckRule(HealthCheckerRuleTypes.ValueAboveMaximum))
                                    {
                                        if (!reader.IsDBNull(fieldnameitem.Key))
                                        {
                                            decimal value = reader.GetDecimalSafe(fieldnameitem.Key);
                                            decimal maxvalue = new decimal(99);
                                            if ((value != 0) && reader.FieldValueIsGreater(fieldnameitem.Key, maxvalue))
                                            {
                                                HealthCheckerFeedback.LogTableError("dmacttype", reader, string.Format("Field 'dmacttype.costopt' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", value), "code", "Code", firstRow);
                                                firstRow = false;
                                            }
                                        }
                                    }
                                    break;
                                case "chargeopt":
                                    if (DoCheckRule(HealthCheckerRuleTypes.UnobservedDataWarning))
                                    {
                                        if (!reader.IsDBNull(fieldnameitem.Key))
                                        {
                                            decimal value = reader.GetDecimalSafe(fieldnameitem.Key);
                                            // The accepted set here is 1 to 12, and the message
                                            // lists the same codes in text order. The condition
                                            // and the message must be changed together.
                                            if ((value != 1) && (value != 2) && (value != 3) && (value != 4) && (value != 5) && (value != 6) && (value != 7) && (value != 8) && (value != 9) && (value != 10) && (value != 11) && (value != 12))
                                            {
                                                HealthCheckerFeedback.LogTableWarning("dmacttype", reader, "Unrecognized code '" + value.ToKeyDisplayText() + "' in field 'dmacttype." + fieldnameitem.Value + "'. Recognized codes are '1, 10, 11, 12, 2, 3, 4, 5, 6, 7, 8, 9'", "code", "Code", firstRow);
                                                firstRow = false;
                                            }
                                        }
                                    }
                                    if (DoCheckRule(HealthCheckerRuleTypes.ValueBelowMinimum))
                                    {
                                        if (!reader.IsDBNull(fieldnameitem.Key))
                                        {
                                            decimal value = reader.GetDecimalSafe(fieldnameitem.Key);
                                            decimal minvalue = new decimal(-9);
                                            if ((value != 0) && reader.FieldValueIsLess(fieldnameitem.Key, minvalue))
                                            {
                                                HealthCheckerFeedback.LogTableError("dmacttype", reader, string.Format("Field 'dmacttype.chargeopt' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", value), "code", "Code", firstRow);
                                                firstRow = false;
                                            }
                                        }
                                    }
                                    if (DoCheckRule(HealthCheckerRuleTypes.ValueAboveMaximum))
                                    {
                                        if (!reader.IsDBNull(fieldnameitem.Key))
                                        {
                                            decimal value = reader.GetDecimalSafe(fieldnameitem.Key);
                                            decimal maxvalue = new decimal(99);
                                            if ((value != 0) && reader.FieldValueIsGreater(fieldnameitem.Key, maxvalue))
                                            {
                                                HealthCheckerFeedback.LogTableError("dmacttype", reader, string.Format("Field 'dmacttype.chargeopt' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", value), "code", "Code", firstRow);
                                                firstRow = false;
                                            }
                                        }
                                    }
                                    break;
                                case "charge":
                                    if (DoCheckRule(HealthCheckerRuleTypes.ValueBelowMinimum))
                                    {
                                        if (!reader.IsDBNull(fieldnameitem.Key))
                                        {
                                            decimal value = reader.GetDecimalSafe(fieldnameitem.Key);
                                            decimal minvalue = new decimal(-99999999999);
                                            if ((value != 0) && reader.FieldValueIsLess(fieldnameitem.Key, minvalue))
                                            {
                                                HealthCheckerFeedback.LogTableWarning("dmacttype", reader, string.Format("Field 'dmacttype.charge' value '{0}' is less than the expected minimum value '-99999999999' for this field", value), "code", "Code", firstRow);
                                                firstRow = false;
                                            }
                                        }
                                    }
                                    if (DoCheckRule(HealthCheckerRuleTypes.ValueAboveMaximum))
                                    {
                                        if (!reader.IsDBNull(fieldnameitem.Key))
                                        {
                                            decimal value = reader.GetDecimalSafe(fieldnameitem.Key);
                                            decimal maxvalue = new decimal(999999999999);
                                            if ((value != 0) && reader.FieldValueIsGreater(fieldnameitem.Key, maxvalue))
                                            {
                                                HealthCheckerFeedback.LogTableWarning("dmacttype", reader, string.Format("Field 'dmacttype.charge' value '{0}' is greater than the expected maximum value '999999999999' for this field", value), "code", "Code", firstRow);
                                                firstRow = false;
                                            }
                                        }
                                    }
                                    break;
                                case "uplift":
                                    if (DoCheckRule(HealthCheckerRuleTypes.ValueBelowMinimum))
                                    {
                                        if (!reader.IsDBNull(fieldnameitem.Key))
                                        {
                                            decimal value = reader.GetDecimalSafe(fieldnameitem.Key);
                                            decimal minvalue = new decimal(-999999);
                                            if ((value != 0) && reader.FieldValueIsLess(fieldnameitem.Key, minvalue))
                                            {
                                                HealthCheckerFeedback.LogTableWarning("dmacttype", reader, string.Format("Field 'dmacttype.uplift' value '{0}' is less than the expected minimum value '-999999' for this field", value), "code", "Code", firstRow);
                                                firstRow = false;
                                            }
                                        }
                                    }
                                    if (DoCheckRule(HealthCheckerRuleTypes.ValueAboveMaximum))
                                    {
                                        if (!reader.IsDBNull(fieldnameitem.Key))
                                        {
                                            decimal value = reader.GetDecimalSafe(fieldnameitem.Key);
                                            decimal maxvalue = new decimal(9999999);
                                            if ((value != 0) && reader.FieldValueIsGreater(fieldnameitem.Key, maxvalue))
                                            {
                                                HealthCheckerFeedback.LogTableWarning("dmacttype", reader, string.Format("Field 'dmacttype.uplift' value '{0}' is greater than the expected maximum value '9999999' for this field", value), "code", "Code", firstRow);
                                                firstRow = false;
                                            }
                                        }
                                    }
                                    break;
                                case "minmins":
                                    if (DoCheckRule(HealthCheckerRuleTypes.ValueBelowMinimum))
                                    {
                                        if (!reader.IsDBNull(fieldnameitem.Key))
                                        {
                                            decimal value = reader.GetDecimalSafe(fieldnameitem.Key);
                                            // minmins and roundmins share the -99 to 999 range.
                                            // The numbers in each message must be kept matching
                                            // minvalue and maxvalue.
                                            decimal minvalue = new decimal(-99);
                                            if ((value != 0) && reader.FieldValueIsLess(fieldnameitem.Key, minvalue))
                                            {
                                                HealthCheckerFeedback.LogTableError("dmacttype", reader, string.Format("Field 'dmacttype.minmins' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", value), "code", "Code", firstRow);
                                                firstRow = false;
                                            }
                                        }
                                    }
                                    if (DoCheckRule(HealthCheckerRuleTypes.ValueAboveMaximum))
                                    {
                                        if (!reader.IsDBNull(fieldnameitem.Key))
                                        {
                                            decimal value = reader.GetDecimalSafe(fieldnameitem.Key);
                                            decimal maxvalue = new decimal(999);
                                            if ((value != 0) && reader.FieldValueIsGreater(fieldnameitem.Key, maxvalue))
                                            {
                                                HealthCheckerFeedback.LogTableError("dmacttype", reader, string.Format("Field 'dmacttype.minmins' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", value), "code", "Code", firstRow);
                                                firstRow = false;
                                            }
                                        }
                                    }
                                    break;
                                case "roundmins":
                                    if (DoCheckRule(HealthCheckerRuleTypes.ValueBelowMinimum))
                                    {
                                        if (!reader.IsDBNull(fieldnameitem.Key))
                                        {
                                            decimal value = reader.GetDecimalSafe(fieldnameitem.Key);
                                            decimal minvalue = new decimal(-99);
                                            if ((value != 0) && reader.FieldValueIsLess(fieldnameitem.Key, minvalue))
                                            {
                                                HealthCheckerFeedback.LogTableError("dmacttype", reader, string.Format("Field 'dmacttype.roundmins' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", value), "code", "Code", firstRow);
                                                firstRow = false;
                                            }
                                        }
                                    }
                                    if (DoCheckRule(HealthCheckerRuleTypes.ValueAboveMaximum))
                                    {
                                        if (!reader.IsDBNull(fieldnameitem.Key))
                                        {
                                            decimal value = reader.GetDecimalSafe(fieldnameitem.Key);
                                            decimal maxvalue = new decimal(999);
                                            if ((value != 0) && reader.FieldValueIsGreater(fieldnameitem.Key, maxvalue))
                                            {
                                                HealthCheckerFeedback.LogTableError("dmacttype", reader, string.Format("Field 'dmacttype.roundmins' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", value), "code", "Code", firstRow);
                                                firstRow = false;
                                            }
                                        }
                                    }
                                    break;
                                }
                            }
                        }

                        // Tidy up
                        reader.Close();
                        reader = null;
                    }

                    // Log event end
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmacttype,Summary,Invalid values");
                }

                // Any Errors?
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicatedData))
                {
                    // Local Info
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmacttype,Summary,Duplicates");

                    // Check for duplicate 'Code' values
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (fieldnames.Contains("code")))
                    {
                        // Message
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // SQL Expression
                        OleDbDataReader reader = Database.GetDataReader("SELECT code, count(*) FROM dmacttype GROUP BY code HAVING count(*) > 1", "dmacttype");
                        // The query returns one row per code value that appears more than once, so
                        // a table with no duplicates gives no rows and no log entries.
                        if (reader != null)
                        {
                            // Loop through rows, they will only contain rows with dulicates
                            int rowcount = 0;
                            while (reader.Read())
                            {
                                // rowcount == 0 is true for the first duplicate group and again
                                // each time the counter wraps. The groups at positions 0, 100000,
                                // 200000 and so on therefore pass true. Each row here is one code
                                // value that occurs more than once, not each duplicated record.
                                HealthCheckerFeedback.LogTableError("dmacttype", reader, "Duplicate values '" + reader.GetExpression("code") + "' found in 'code'. This should be unique.", "code", "Code", rowcount == 0);

                                // Update feedback on screen
                                rowcount++;
                                if (rowcount == 100000)
                                    rowcount = 0;
                            }

                            // Tidy up
                            reader.Close();
                            reader = null;
                        }
                    }

                    // Check for duplicate 'Id' values
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (!this.IsPreMigrationHealthCheck) && (fieldnames.Contains("id")))
                    {
                        // Message
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // SQL Expression
                        OleDbDataReader reader = Database.GetDataReader("SELECT id, count(*) FROM dmacttype GROUP BY id HAVING count(*) > 1", "dmacttype");
                        if (reader != null)
                        {
                            // Loop through rows, they will only contain rows with dulicates
                            int rowcount = 0;
                            while (reader.Read())
                            {
                                // This uses the same wrap at 100000 as the code check. The whole
                                // id duplicate query is skipped in a pre-migration check, matching
                                // the zero-id exemption in the row scan.
                                HealthCheckerFeedback.LogTableError("dmacttype", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", rowcount == 0);

                                // Update feedback on screen
                                rowcount++;
                                if (rowcount == 100000)
                                    rowcount = 0;
                            }

                            // Tidy up
                            reader.Close();
                            reader = null;
                        }
                    }

                    // Log event end
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmacttype,Summary,Duplicates");
                }
            }

            // This runs whether or not the table exists, so the LogPhaseStart above always has its
            // matching end.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
