/*
 * Checks the whtran table of a FoxPro company database and reports each problem through
 * HealthCheckerFeedback as an error or a warning, tied to the row's id. One pass over every row
 * looks for numeric columns the provider cannot read and for dates that are too old. The same pass
 * checks named fields for missing values, minimum and maximum bounds, and recognised codes.
 * Separate queries then look for duplicate ids and for rows whose keys have no match in wname or
 * wpayd. Which checks run depends on DoCheckRule for each rule type and on which columns the table
 * actually has. A cancel flag on the feedback result stops further work between stages and between
 * rows of the main scan.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs the whtran checks in a fixed order: invalid values, then duplicates, then orphans.
        /// The column list fetched at the start decides which parts of each stage can run. Each
        /// stage opens its own reader and closes it before the next stage starts. Nothing is
        /// returned; every result goes to HealthCheckerFeedback.
        /// </summary>
        private void ValidateTable_whtran()
        {
            // Opens the feedback phase for this table. The LogPhaseEnd call at the end of the
            // method closes it, and that call runs whether or not the table exists.
            HealthCheckerFeedback.LogPhaseStart("Table whtran", "whtran", "Transaction History");

            // When the table is absent no check runs at all, and only the empty phase is logged.
            if (Database.DoesTableExist("whtran"))
            {
                // validFields holds the table's actual column names. It is used to skip checks on
                // columns that do not exist. Through GetArrayIndex it also gives the reader
                // ordinals used in the scan below.
                string[] validFields = Database.GetAllFieldNames("whtran", "");
                // These columns are read once per row only to see whether the provider can return
                // their value. A column that fails with an InvalidOperationException is kept out
                // of the per-field checks for that row.
                List<string> doubleFields = new List<string>();

                // The list is filled only when the data-type rule is on. With the rule off it
                // stays empty, and the try/catch loop in the scan does nothing.
                if (DoCheckRule(HealthCheckerRuleTypes.ValidateDataTypes))
                {
                    // Each name is added only if the column exists, so the list holds anywhere
                    // from none to all eight of these names.
                    if (validFields.Contains("id")) doubleFields.Add("id");
                    if (validFields.Contains("w4_permval")) doubleFields.Add("w4_permval");
                    if (validFields.Contains("w4_tempval")) doubleFields.Add("w4_tempval");
                    if (validFields.Contains("w4_units")) doubleFields.Add("w4_units");
                    if (validFields.Contains("w4_rate")) doubleFields.Add("w4_rate");
                    if (validFields.Contains("w4_payval")) doubleFields.Add("w4_payval");
                    if (validFields.Contains("w4_baltd")) doubleFields.Add("w4_baltd");
                    if (validFields.Contains("w4_baltdtp")) doubleFields.Add("w4_baltdtp");
                }
                // Pairs of reader ordinal and column name for the date range check. Ordinals are
                // used here because the checks call IsDBNull and GetDateTime, which take a
                // position rather than a name.
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();

                // With the date-range rule off the list stays empty, and no date in the table is
                // checked for age.
                if (DoCheckRule(HealthCheckerRuleTypes.ValidateDateRange))
                {
                    // The ordinal is the column's position in validFields plus one. The scan query
                    // puts the computed recno column first, at ordinal 0, ahead of the table's own
                    // columns. For example, if datecreated is at index 3 of validFields, it is
                    // read at ordinal 4. This relies on validFields listing columns in the same
                    // order that SELECT * returns them.
                    if (validFields.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(validFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (validFields.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(validFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                    // w4_paydte and sq_crdate get only this age check. They are not in
                    // mandatoryFields, so a blank value in either is never reported.
                    if (validFields.Contains("w4_paydte")) dateFields.Add(new KeyValuePair<int, string>(validFields.GetArrayIndex("w4_paydte") + 1, "w4_paydte"));
                    if (validFields.Contains("sq_crdate")) dateFields.Add(new KeyValuePair<int, string>(validFields.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
                }
                // Fields that each get their own check in the switch below: missing values, bounds
                // or codes. Unlike the other two lists, this one is built whatever the rules say.
                // Each case asks DoCheckRule itself, so a field can be in this list and still get
                // no check.
                List<KeyValuePair<int, string>> mandatoryFields = new List<KeyValuePair<int, string>>();

                // Uses the same ordinal scheme as the date list: the index in validFields plus
                // one, to step over recno.
                if (validFields.Contains("id")) mandatoryFields.Add(new KeyValuePair<int, string>(validFields.GetArrayIndex("id") + 1, "id"));
                if (validFields.Contains("datecreated")) mandatoryFields.Add(new KeyValuePair<int, string>(validFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (validFields.Contains("datemodified")) mandatoryFields.Add(new KeyValuePair<int, string>(validFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (validFields.Contains("state")) mandatoryFields.Add(new KeyValuePair<int, string>(validFields.GetArrayIndex("state") + 1, "state"));
                if (validFields.Contains("w4_ref")) mandatoryFields.Add(new KeyValuePair<int, string>(validFields.GetArrayIndex("w4_ref") + 1, "w4_ref"));
                if (validFields.Contains("w4_permval")) mandatoryFields.Add(new KeyValuePair<int, string>(validFields.GetArrayIndex("w4_permval") + 1, "w4_permval"));
                if (validFields.Contains("w4_tempval")) mandatoryFields.Add(new KeyValuePair<int, string>(validFields.GetArrayIndex("w4_tempval") + 1, "w4_tempval"));
                if (validFields.Contains("w4_units")) mandatoryFields.Add(new KeyValuePair<int, string>(validFields.GetArrayIndex("w4_units") + 1, "w4_units"));
                if (validFields.Contains("w4_rate")) mandatoryFields.Add(new KeyValuePair<int, string>(validFields.GetArrayIndex("w4_rate") + 1, "w4_rate"));
                if (validFields.Contains("w4_payval")) mandatoryFields.Add(new KeyValuePair<int, string>(validFields.GetArrayIndex("w4_payval") + 1, "w4_payval"));
                if (validFields.Contains("w4_baltd")) mandatoryFields.Add(new KeyValuePair<int, string>(validFields.GetArrayIndex("w4_baltd") + 1, "w4_baltd"));
                if (validFields.Contains("w4_baltdtp")) mandatoryFields.Add(new KeyValuePair<int, string>(validFields.GetArrayIndex("w4_baltdtp") + 1, "w4_baltdtp"));
                // w4_payfrq is checked only against its list of codes, not for missing values, so
                // a null pay frequency is never reported.
                if (validFields.Contains("w4_payfrq")) mandatoryFields.Add(new KeyValuePair<int, string>(validFields.GetArrayIndex("w4_payfrq") + 1, "w4_payfrq"));

                // mandatoryFields does not depend on any rule, so the scan runs whenever the table
                // has any of its thirteen columns. That holds even if every rule is switched off.
                // The scan is skipped only when all three lists are empty.
                if ((doubleFields.Count>0) || (dateFields.Count>0) || (mandatoryFields.Count>0))
                {
                    // Extract invalid values
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // Timing key matched by the LogEndTime after the scan. The end time is logged
                    // even when the reader could not be opened.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.whtran,Summary,Invalid values");

                    // RecNo() adds the FoxPro record number as ordinal 0, which the ordinals
                    // computed above depend on. The reader is passed to every log call so the
                    // feedback can take the row's details from it.
                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM whtran", "whtran", "");
                    // A null reader skips the scan without any message; only the timing is logged.
                    if (dr != null)
                    {
                        // recCount and recNoBatch drive the progress messages. isprimary starts
                        // true and is cleared after the first logged issue that uses it, so only
                        // that first finding in the scan passes true. Date findings pass true
                        // directly and leave isprimary unchanged.
                        int recCount = 0;
                        bool isprimary = true;
                        int recNoBatch = 0;
                        // Holds the last value read as text. It only forces the read; its content
                        // is never examined.
                        string tfv = string.Empty;
                        // The cancel flag is tested before each row, so a cancel stops the scan
                        // between rows. The reader is still closed after the loop.
                        while ((HealthCheckerFeedback.Result.ProcessCancelled == false) && dr.Read())
                        {
                            // Reset for every row, so a column that failed on one row is checked
                            // normally on the next.
                            List <string> corruptedFields = new List<string>();

                            foreach (string fieldValue in doubleFields)
                            {
                                try
                                {
                                    // Converting to string makes the provider fetch and convert
                                    // the value. A value it cannot represent surfaces here as an
                                    // exception that is caught.
                                    tfv = dr[fieldValue].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // A message starting with this text is reported as a value too
                                    // large for its field. Any other InvalidOperationException is
                                    // reported with its own message.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("whtran", dr, $"Cannot read value from 'whtran.{fieldValue}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", isprimary);
                                    else
                                        HealthCheckerFeedback.LogTableError("whtran", dr, $"Cannot read value from 'whtran.{fieldValue}'. Reason: {ex.Message}.", "id", "Unique ID", isprimary);

                                    // Listing the field stops the mandatory checks below from
                                    // reading it again on this row. Those checks test
                                    // corruptedFields before each field.
                                    corruptedFields.Add(fieldValue);
                                    isprimary = false;

                                }
                                catch (Exception ex)
                                {
                                    // Any other exception is logged as well, but the field is not
                                    // added to corruptedFields. The checks below still read it for
                                    // this row.
                                    HealthCheckerFeedback.LogTableError("whtran", dr, $"Cannot read value from 'whtran.{fieldValue}'. Reason: {ex.Message}.", "id", "Unique ID", isprimary);
                                    isprimary = false;
                                }

                                // The counter moves once per field read, not once per row. With
                                // all eight double fields present, a batch message appears every
                                // 12,500 rows. With none present, no batch message appears at all.
                                recCount++;
                                if (recCount == 100000)
                                {
                                    // recNoBatch counts completed batches of 100000 reads. The
                                    // first message says batch 1, and recCount restarts from zero
                                    // for the next batch.
                                    recNoBatch++;
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {recNoBatch}");
                                    recCount = 0;
                                }
                            }
                            
                            // Only dates with a year below 1899 are looked at. Years below 1753
                            // are errors, and years 1753 to 1898 are warnings. For example, 1752
                            // gives an error, 1850 a warning and 1899 nothing. Null dates are
                            // skipped here and left to the missing-value checks.
                            foreach (KeyValuePair<int, string> fieldValue in dateFields)
                            {
                                // IsDBNull is tested first, and && stops there on a null, so
                                // GetDateTime is never called on a null value.
                                if ((!dr.IsDBNull(fieldValue.Key)) && 
                                    (dr.GetDateTime(fieldValue.Key).Year < 1899))
                                {
                                    // The value is read again for the message and the finer test.
                                    // The date is shown as day, month and year.
                                    DateTime fieldValueAsDate = dr.GetDateTime(fieldValue.Key);
                                    if (fieldValueAsDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("whtran", dr, $"Invalid date '{fieldValueAsDate.ToString("dd/MM/yyyy")}' in field '{fieldValue.Value}'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("whtran", dr, $"Suspect date '{fieldValueAsDate.ToString("dd/MM/yyyy")}' in field '{fieldValue.Value}'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // Worked out once per row. When state reads as the text "2", every
                            // missing-value finding on that row is logged as a warning instead of
                            // an error. Bound and code findings are warnings either way. If the
                            // table has no state column, the flag is false.
                            bool stateInProgress = (validFields.Contains("state") && (dr["state"].ToString() == "2"));
                            // Ordinals come from the pairs built above, and the name chooses the
                            // switch case. Each field runs at most one case per row.
                            foreach (KeyValuePair<int, string> fieldValue in mandatoryFields)
                            {
                                // Fields that failed to read in the data-type loop are skipped for
                                // this row.
                                if (!corruptedFields.Contains(fieldValue.Value))
                                {
                                    // Each case checks its own rule with DoCheckRule, so the rule
                                    // switches are read again for every field on every row.
                                    switch (fieldValue.Value)
                                    {
                                        case "id":
                                            // check rule exists for table
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForMissingValues))
                                            {
                                                // A null id is always reported. A zero id is
                                                // reported only outside a pre-migration check, so in
                                                // that mode a zero id passes.
                                                if ((dr.IsDBNull(fieldValue.Key)) || ((dr.GetDecimalSafe(fieldValue.Key) == 0) && (IsPreMigrationHealthCheck == false)))
                                                {
                                                    if (stateInProgress)
                                                        HealthCheckerFeedback.LogTableWarning("whtran", dr, $"Field 'whtran.{fieldValue.Value}' value is empty but should have a value", "id", "Unique ID", isprimary);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("whtran", dr, $"Field 'whtran.{fieldValue.Value}' value is empty but should have a value", "id", "Unique ID", isprimary);
                                                    
                                                    // Cleared after logging, so later findings in the
                                                    // scan pass false as the primary flag.
                                                    isprimary = false;
                                                }
                                            }
                                            break;

                                        case "datecreated":
                                            // check rule exists for table
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForMissingValues))
                                            {
                                                // datecreated counts as empty when it is null or
                                                // equal to VariantBlankDate. IsDBNull is tested
                                                // first so GetDateTime is not called on a null.
                                                if ((dr.IsDBNull(fieldValue.Key)) || (dr.GetDateTime(fieldValue.Key) == VariantBlankDate))
                                                {
                                                    if (stateInProgress)
                                                        HealthCheckerFeedback.LogTableWarning("whtran", dr, $"Field 'whtran.{fieldValue.Value}' value is empty but should have a value", "id", "Unique ID", isprimary);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("whtran", dr, $"Field 'whtran.{fieldValue.Value}' value is empty but should have a value", "id", "Unique ID", isprimary);
                                                    
                                                    isprimary = false;
                                                }
                                            }
                                            break;

                                        case "datemodified":
                                            // check rule exists for table
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForMissingValues))
                                            {
                                                // Same empty test as datecreated: null or equal to
                                                // VariantBlankDate.
                                                if ((dr.IsDBNull(fieldValue.Key)) || (dr.GetDateTime(fieldValue.Key) == VariantBlankDate))
                                                {
                                                    if (stateInProgress)
                                                        HealthCheckerFeedback.LogTableWarning("whtran", dr, $"Field 'whtran.{fieldValue.Value}' value is empty but should have a value", "id", "Unique ID", isprimary);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("whtran", dr, $"Field 'whtran.{fieldValue.Value}' value is empty but should have a value", "id", "Unique ID", isprimary);
                                                    
                                                    isprimary = false;
                                                }
                                            }
                                            break;

                                        case "state":
                                            // check rule exists for table
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForMissingValues))
                                            {
                                                // state counts as empty when it is null or reads as
                                                // zero through GetInt16Safe. The same column was
                                                // read as text for stateInProgress above, so a row
                                                // with an empty state also has stateInProgress false
                                                // and is logged as an error.
                                                if ((dr.IsDBNull(fieldValue.Key)) || (dr.GetInt16Safe(fieldValue.Key) == 0))
                                                {
                                                    if (stateInProgress)
                                                        HealthCheckerFeedback.LogTableWarning("whtran", dr, $"Field 'whtran.{fieldValue.Value}' value is empty but should have a value", "id", "Unique ID", isprimary);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("whtran", dr, $"Field 'whtran.{fieldValue.Value}' value is empty but should have a value", "id", "Unique ID", isprimary);
                                                    
                                                    isprimary = false;
                                                }
                                            }
                                            break;

                                        case "w4_ref":
                                            // check rule exists for table
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForMissingValues))
                                            {
                                                // w4_ref counts as empty when it is null or
                                                // GetStringSafe returns an empty string.
                                                if ((dr.IsDBNull(fieldValue.Key)) || (dr.GetStringSafe(fieldValue.Key) == ""))
                                                {
                                                    if (stateInProgress)
                                                        HealthCheckerFeedback.LogTableWarning("whtran", dr, $"Field 'whtran.{fieldValue.Value}' value is empty but should have a value", "id", "Unique ID", isprimary);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("whtran", dr, $"Field 'whtran.{fieldValue.Value}' value is empty but should have a value", "id", "Unique ID", isprimary);
                                                    
                                                    isprimary = false;
                                                }
                                            }
                                            break;

                                        // The six numeric fields from here to w4_baltdtp share one
                                        // pattern. There are two separate rule checks, one for the
                                        // minimum and one for the maximum, and each skips null and
                                        // zero values.
                                        case "w4_permval":
                                            // check rule exists for table
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForMinimumValues))
                                            {
                                                // Null values are left alone here; a null in this
                                                // field is not reported by any check in this case.
                                                if (!dr.IsDBNull(fieldValue.Key))
                                                {
                                                    // tfvvalue is used only for the zero test and the
                                                    // message. The bound comparison is made by
                                                    // FieldValueIsLess on the reader column itself.
                                                    decimal tfvvalue = (dr.GetDecimalSafe(fieldValue.Key));
                                                    decimal corresponds = new decimal(-999999999);
                                                    // Zero never produces a bound finding. A value of
                                                    // -1000000000 is below -999999999 and gives a
                                                    // warning, while -999999999 itself does not.
                                                    if (tfvvalue != 0 && dr.FieldValueIsLess(fieldValue.Key,corresponds))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("whtran", dr, $"Field 'whtran.{fieldValue.Value}' value '{tfvvalue}' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", isprimary);
                                                        isprimary = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForMaximumValues))
                                            {
                                                if (!dr.IsDBNull(fieldValue.Key))
                                                {
                                                    decimal tfvvalue = (dr.GetDecimalSafe(fieldValue.Key));
                                                    // A value of 10000000000 is above 9999999999 and
                                                    // gives a warning, while 9999999999 itself does not.
                                                    // Zero is again exempt.
                                                    decimal corresponds = new decimal(9999999999);
                                                    if (tfvvalue != 0 && dr.FieldValueIsGreater(fieldValue.Key, corresponds))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("whtran", dr, $"Field 'whtran.{fieldValue.Value}' value '{tfvvalue}' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", isprimary);
                                                        isprimary = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Same minimum and maximum checks as w4_permval, with the
                                        // same bounds and the same zero and null exemptions.
                                        case "w4_tempval":
                                            // check rule exists for table
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForMinimumValues))
                                            {
                                                if (!dr.IsDBNull(fieldValue.Key))
                                                {
                                                    decimal tfvvalue = (dr.GetDecimalSafe(fieldValue.Key));
                                                    decimal corresponds = new decimal(-999999999);
                                                    if (tfvvalue != 0 && dr.FieldValueIsLess(fieldValue.Key,corresponds))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("whtran", dr, $"Field 'whtran.{fieldValue.Value}' value '{tfvvalue}' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", isprimary);
                                                        isprimary = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForMaximumValues))
                                            {
                                                if (!dr.IsDBNull(fieldValue.Key))
                                                {
                                                    decimal tfvvalue = (dr.GetDecimalSafe(fieldValue.Key));
                                                    decimal corresponds = new decimal(9999999999);
                                                    if (tfvvalue != 0 && dr.FieldValueIsGreater(fieldValue.Key, corresponds))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("whtran", dr, $"Field 'whtran.{fieldValue.Value}' value '{tfvvalue}' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", isprimary);
                                                        isprimary = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Same minimum and maximum checks as w4_permval. Bound
                                        // findings are always warnings, whatever the row's state.
                                        case "w4_units":
                                            // check rule exists for table
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForMinimumValues))
                                            {
                                                if (!dr.IsDBNull(fieldValue.Key))
                                                {
                                                    decimal tfvvalue = (dr.GetDecimalSafe(fieldValue.Key));
                                                    decimal corresponds = new decimal(-999999999);
                                                    if (tfvvalue != 0 && dr.FieldValueIsLess(fieldValue.Key,corresponds))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("whtran", dr, $"Field 'whtran.{fieldValue.Value}' value '{tfvvalue}' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", isprimary);
                                                        isprimary = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForMaximumValues))
                                            {
                                                if (!dr.IsDBNull(fieldValue.Key))
                                                {
                                                    decimal tfvvalue = (dr.GetDecimalSafe(fieldValue.Key));
                                                    decimal corresponds = new decimal(9999999999);
                                                    if (tfvvalue != 0 && dr.FieldValueIsGreater(fieldValue.Key, corresponds))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("whtran", dr, $"Field 'whtran.{fieldValue.Value}' value '{tfvvalue}' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", isprimary);
                                                        isprimary = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Same minimum and maximum checks as w4_permval, with
                                        // bounds -999999999 and 9999999999.
                                        case "w4_rate":
                                            // check rule exists for table
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForMinimumValues))
                                            {
                                                if (!dr.IsDBNull(fieldValue.Key))
                                                {
                                                    decimal tfvvalue = (dr.GetDecimalSafe(fieldValue.Key));
                                                    decimal corresponds = new decimal(-999999999);
                                                    if (tfvvalue != 0 && dr.FieldValueIsLess(fieldValue.Key,corresponds))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("whtran", dr, $"Field 'whtran.{fieldValue.Value}' value '{tfvvalue}' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", isprimary);
                                                        isprimary = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForMaximumValues))
                                            {
                                                if (!dr.IsDBNull(fieldValue.Key))
                                                {
                                                    decimal tfvvalue = (dr.GetDecimalSafe(fieldValue.Key));
                                                    decimal corresponds = new decimal(9999999999);
                                                    if (tfvvalue != 0 && dr.FieldValueIsGreater(fieldValue.Key, corresponds))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("whtran", dr, $"Field 'whtran.{fieldValue.Value}' value '{tfvvalue}' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", isprimary);
                                                        isprimary = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Same minimum and maximum checks as w4_permval. Each
                                        // bound logs its own warning, so a single value can
                                        // produce at most one of the two.
                                        case "w4_payval":
                                            // check rule exists for table
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForMinimumValues))
                                            {
                                                if (!dr.IsDBNull(fieldValue.Key))
                                                {
                                                    decimal tfvvalue = (dr.GetDecimalSafe(fieldValue.Key));
                                                    decimal corresponds = new decimal(-999999999);
                                                    if (tfvvalue != 0 && dr.FieldValueIsLess(fieldValue.Key,corresponds))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("whtran", dr, $"Field 'whtran.{fieldValue.Value}' value '{tfvvalue}' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", isprimary);
                                                        isprimary = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForMaximumValues))
                                            {
                                                if (!dr.IsDBNull(fieldValue.Key))
                                                {
                                                    decimal tfvvalue = (dr.GetDecimalSafe(fieldValue.Key));
                                                    decimal corresponds = new decimal(9999999999);
                                                    if (tfvvalue != 0 && dr.FieldValueIsGreater(fieldValue.Key, corresponds))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("whtran", dr, $"Field 'whtran.{fieldValue.Value}' value '{tfvvalue}' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", isprimary);
                                                        isprimary = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Same minimum and maximum checks as w4_permval, with null
                                        // and zero skipped.
                                        case "w4_baltd":
                                            // check rule exists for table
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForMinimumValues))
                                            {
                                                if (!dr.IsDBNull(fieldValue.Key))
                                                {
                                                    decimal tfvvalue = (dr.GetDecimalSafe(fieldValue.Key));
                                                    decimal corresponds = new decimal(-999999999);
                                                    if (tfvvalue != 0 && dr.FieldValueIsLess(fieldValue.Key,corresponds))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("whtran", dr, $"Field 'whtran.{fieldValue.Value}' value '{tfvvalue}' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", isprimary);
                                                        isprimary = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForMaximumValues))
                                            {
                                                if (!dr.IsDBNull(fieldValue.Key))
                                                {
                                                    decimal tfvvalue = (dr.GetDecimalSafe(fieldValue.Key));
                                                    decimal corresponds = new decimal(9999999999);
                                                    if (tfvvalue != 0 && dr.FieldValueIsGreater(fieldValue.Key, corresponds))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("whtran", dr, $"Field 'whtran.{fieldValue.Value}' value '{tfvvalue}' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", isprimary);
                                                        isprimary = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Same minimum and maximum checks as w4_permval, and the
                                        // last of the six numeric fields.
                                        case "w4_baltdtp":
                                            // check rule exists for table
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForMinimumValues))
                                            {
                                                if (!dr.IsDBNull(fieldValue.Key))
                                                {
                                                    decimal tfvvalue = (dr.GetDecimalSafe(fieldValue.Key));
                                                    decimal corresponds = new decimal(-999999999);
                                                    if (tfvvalue != 0 && dr.FieldValueIsLess(fieldValue.Key,corresponds))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("whtran", dr, $"Field 'whtran.{fieldValue.Value}' value '{tfvvalue}' is less than the expected minimum value '-999999999' for this field", "id", "Unique ID", isprimary);
                                                        isprimary = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForMaximumValues))
                                            {
                                                if (!dr.IsDBNull(fieldValue.Key))
                                                {
                                                    decimal tfvvalue = (dr.GetDecimalSafe(fieldValue.Key));
                                                    decimal corresponds = new decimal(9999999999);
                                                    if (tfvvalue != 0 && dr.FieldValueIsGreater(fieldValue.Key, corresponds))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("whtran", dr, $"Field 'whtran.{fieldValue.Value}' value '{tfvvalue}' is greater than the expected maximum value '9999999999' for this field", "id", "Unique ID", isprimary);
                                                        isprimary = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Runs only under the valid-codes rule, and only on
                                        // non-null values.
                                        case "w4_payfrq":
                                            // check rule exists for table
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForValidCodes))
                                            {
                                                if (!dr.IsDBNull(fieldValue.Key))
                                                {
                                                    string tfvvalue = (dr.GetStringSafe(fieldValue.Key));
                                                    // Exact string comparison against '2', '4', 'M' and
                                                    // 'W'. Any other value, including an empty string,
                                                    // gives a warning; for example 'm' is reported
                                                    // because the comparison is case-sensitive.
                                                    // ToKeyDisplayText formats the value shown in the
                                                    // message.
                                                    if (tfvvalue != "2" && tfvvalue != "4" && tfvvalue != "M" && tfvvalue != "W")
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("whtran", dr, "Unrecognized code '" + tfvvalue.ToKeyDisplayText() + "' in field 'whtran." + fieldValue.Value + "'. Recognized codes are '2, 4, M, W'", "id", "Unique ID", isprimary);
                                                        isprimary = false;
                                                    }
                                                }
                                            }
                                            break;

                                        // Every name that can be added to mandatoryFields has a
                                        // case above. A name added to the list without a case
                                        // would be ignored here without any message.
                                        default:
                                            break;
                                    }
                                }
                            }
                        }

                        // Closed once the last row is read or a cancel ends the loop, before the
                        // duplicate query opens another reader.
                        dr.Close();
                        dr = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.whtran,Summary,Invalid values");
                }

                // Duplicate ids are found with a separate grouped query instead of during the row
                // scan.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForDuplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.whtran,Summary,Duplicates");

                    // Skipped when the run was cancelled, in a pre-migration check, or when the
                    // table has no id column. The timings around it are logged in every case.
                    if ((HealthCheckerFeedback.Result.ProcessCancelled == false) && (IsPreMigrationHealthCheck == false) && validFields.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // GROUP BY with HAVING count(*) > 1 gives one row for each id value that
                        // appears more than once. For example, three rows sharing id 7 produce a
                        // single finding, not three.
                        OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM whtran GROUP BY id HAVING count(*) > 1", "whtran", "");
                        if (dr != null)
                        {
                            int recCount = 0;

                            // The cancel flag is not tested inside this loop. Once started, it
                            // reports every duplicate group.
                            while (dr.Read())
                            {
                                // The primary flag is true only while recCount is zero. That is
                                // the first duplicate, and again the 100001st, 200001st and so on,
                                // because the counter wraps at 100000.
                                HealthCheckerFeedback.LogTableError("whtran", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", recCount==0);

                                recCount++;

                                if (recCount == 100000)
                                {
                                    recCount = 0;
                                }

                            }

                            dr.Close();
                            dr = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.whtran,Summary,Duplicates");
                }

                // Two orphan checks follow, one for each parent table. Each checks cancellation
                // and its own column before running, and neither depends on the other's result.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForOrphanedTransactions))
                {
                    // Checks w4_ref against wname.wn_ref. It is skipped if the run was cancelled
                    // or whtran has no w4_ref column.
                    if ((HealthCheckerFeedback.Result.ProcessCancelled == false) && validFields.Contains("w4_ref")) 
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.whtran,wname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // The parent's column names are fetched so that the join runs only if
                        // wname has wn_ref. Otherwise only the timings are logged.
                        string[] parentValidFields = Database.GetAllFieldNames("wname", "whtran");
                        if (parentValidFields.Contains("wn_ref"))
                        {
                            // The LEFT OUTER JOIN keeps every whtran row, and rows with a null
                            // parent.wn_ref are the ones with no matching wname row. Rows with an
                            // empty w4_ref are left out, so blank keys are not reported as
                            // orphans. RecNo() again supplies the record number for the log.
                            OleDbDataReader dr = Database.GetDataReader(
                                $"SELECT RecNo() as recno, child.* " +
                                $"FROM whtran child " +
                                $"LEFT OUTER JOIN wname parent on child.w4_ref == parent.wn_ref " +
                                $"where IsNull(parent.wn_ref) and (child.w4_ref != \"\") ", "whtran", "");
                            if (dr != null)
                            {
                                int recCount = 0;
                                while (dr.Read())
                                {
                                    // One error per orphaned child row. Two whtran rows carrying
                                    // the same missing key give two findings. The primary flag
                                    // follows the same wrap at 100000 as the duplicate check.
                                    HealthCheckerFeedback.LogTableError("whtran",dr, "Referential integrity issue. No matching record can be found in 'wname' for foreign key '" + dr["w4_ref"].ToKeyDisplayText() + "'", "id", "Unique ID", recCount==0);

                                    recCount++;
                                    if (recCount == 100000)
                                    {
                                        recCount = 0;
                                    }

                                }

                                dr.Close();
                                dr = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.whtran,wname,Orphans");
                    }

                    // Checks w4_trncde against wpayd.wy_cde in the same way. It runs whether or
                    // not the wname check found orphans, and is skipped on cancel or when whtran
                    // has no w4_trncde column.
                    if ((HealthCheckerFeedback.Result.ProcessCancelled == false) && validFields.Contains("w4_trncde"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.whtran,wpayd,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // As with wname, the join runs only if wpayd has a wy_cde column.
                        string[] parentValidFields = Database.GetAllFieldNames("wpayd", "whtran");
                        if (parentValidFields.Contains("wy_cde"))
                        {
                            // Again only rows with a non-empty w4_trncde and no matching wpayd row
                            // are returned.
                            OleDbDataReader dr = Database.GetDataReader(
                                $"SELECT RecNo() as recno, child.* " +
                                $"FROM whtran child " +
                                $"LEFT OUTER JOIN wpayd parent on child.w4_trncde == parent.wy_cde " +
                                $"where IsNull(parent.wy_cde) and (child.w4_trncde != \"\") ", "whtran", "");
                            if (dr != null)
                            {
                                int recCount = 0;
                                while (dr.Read())
                                {
                                    // Each unmatched row is logged as an error with its w4_trncde
                                    // value, formatted by ToKeyDisplayText.
                                    HealthCheckerFeedback.LogTableError("whtran",dr, "Referential integrity issue. No matching record can be found in 'wpayd' for foreign key '" + dr["w4_trncde"].ToKeyDisplayText() + "'", "id", "Unique ID", recCount==0);

                                    recCount++;
                                    if (recCount == 100000)
                                    {
                                        recCount = 0;
                                    }

                                }

                                // Closed after the last unmatched row; this is the last reader the
                                // method opens.
                                dr.Close();
                                dr = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.whtran,wpayd,Orphans");
                    }
                    // Logs an end time under a summary key for the orphan stage. It runs whenever
                    // the orphan rule is on, even if both checks were skipped.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.whtran,Orphans");
                }
            }
            // Closes the phase opened at the start. It is reached on every path, including a
            // missing table and a cancelled run.
            HealthCheckerFeedback.LogPhaseEnd();
        }

    }
}
