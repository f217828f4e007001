/*
 * Checks the rows of the pdealloct table in a SQL Server company database and reports problems
 * through HealthCheckerFeedback. ValidateTable_pdealloct reads the table's column names and builds
 * three check lists, each limited to columns that exist and, for two of them, to rules that
 * DoCheckRule enables. It then streams every row once with SELECT * to catch unreadable values,
 * very old dates, blank values, unknown codes and out-of-range numbers. After that it runs a
 * grouped query for duplicate id values and three join queries for child rows whose pg_pfid,
 * pg_trid or pg_aeid has no matching id in pdealloch, ptran or aentry. Each reader is closed
 * before the next query opens, and the cancellation flag in HealthCheckerFeedback.Result is tested
 * before each later stage and before each row of the main scan.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs the enabled checks for pdealloct in a fixed order: per-row value checks, then
        /// duplicate ids, then orphaned foreign keys. Each later stage tests ProcessCancelled
        /// before it opens its own reader, so a cancel during the row scan skips the queries that
        /// have not yet started.
        /// </summary>
        private void ValidateTable_pdealloct()
        {
            // Opens the feedback phase for this table. The matching LogPhaseEnd at the bottom of
            // the method runs whether or not the table exists, so the two calls pair on every
            // path.
            HealthCheckerFeedback.LogPhaseStart("Table pdealloct", "pdealloct", "Rectfd Alloc. Trans.");
            // When the table is absent, nothing is read and nothing is logged apart from the phase
            // start and end.
            if (Database.DoesTableExist("pdealloct"))
            {
                // fieldData holds the table's column names, and every later check depends on a
                // name being present here, so a column this schema lacks is skipped instead of
                // causing a reader error. The positions from GetArrayIndex are later used as
                // reader ordinals against SELECT *, which is only correct if these names come back
                // in the table's column order.
                var fieldData = Database.GetAllFieldNames("pdealloct", string.Empty);

                // Check for fields that we never allow to be blank
                List<string> emptyNotAllowedChecks = new List<string>();
                // Every line here tests the same rule, so with EmptyNotAllowed turned off this
                // list stays empty and the read-probe loop in the row scan does nothing, including
                // its progress messages.
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyNotAllowed) && fieldData.Contains(("id"))) emptyNotAllowedChecks.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyNotAllowed) && fieldData.Contains(("pg_source"))) emptyNotAllowedChecks.Add("pg_source");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyNotAllowed) && fieldData.Contains(("pg_aeval1"))) emptyNotAllowedChecks.Add("pg_aeval1");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyNotAllowed) && fieldData.Contains(("pg_aeval2"))) emptyNotAllowedChecks.Add("pg_aeval2");
                // pg_aeid, pg_trid and pg_pfid are probed for readability here but have no entry
                // in fieldsToRead, so the row scan never range-checks them. Their links to parent
                // tables are tested by the orphan queries at the end of the method.
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyNotAllowed) && fieldData.Contains(("pg_aeid"))) emptyNotAllowedChecks.Add("pg_aeid");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyNotAllowed) && fieldData.Contains(("pg_trvalue"))) emptyNotAllowedChecks.Add("pg_trvalue");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyNotAllowed) && fieldData.Contains(("pg_vatval"))) emptyNotAllowedChecks.Add("pg_vatval");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyNotAllowed) && fieldData.Contains(("pg_trbal1"))) emptyNotAllowedChecks.Add("pg_trbal1");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyNotAllowed) && fieldData.Contains(("pg_trbal2"))) emptyNotAllowedChecks.Add("pg_trbal2");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyNotAllowed) && fieldData.Contains(("pg_fcrate"))) emptyNotAllowedChecks.Add("pg_fcrate");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyNotAllowed) && fieldData.Contains(("pg_fcdec"))) emptyNotAllowedChecks.Add("pg_fcdec");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyNotAllowed) && fieldData.Contains(("pg_fcval"))) emptyNotAllowedChecks.Add("pg_fcval");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyNotAllowed) && fieldData.Contains(("pg_fcbal1"))) emptyNotAllowedChecks.Add("pg_fcbal1");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyNotAllowed) && fieldData.Contains(("pg_fcbal2"))) emptyNotAllowedChecks.Add("pg_fcbal2");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyNotAllowed) && fieldData.Contains(("pg_nkbal1"))) emptyNotAllowedChecks.Add("pg_nkbal1");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyNotAllowed) && fieldData.Contains(("pg_nkbal2"))) emptyNotAllowedChecks.Add("pg_nkbal2");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyNotAllowed) && fieldData.Contains(("pg_trid"))) emptyNotAllowedChecks.Add("pg_trid");
                if (DoCheckRule(HealthCheckerRuleTypes.EmptyNotAllowed) && fieldData.Contains(("pg_pfid"))) emptyNotAllowedChecks.Add("pg_pfid");

                // Check date type fields
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
                // Each entry pairs the column's position in fieldData with its name. The position
                // is the reader ordinal that IsDBNull and GetDateTime use in the date loop, so
                // these columns must hold date/time values, or GetDateTime throws.
                if (DoCheckRule(HealthCheckerRuleTypes.DateNotValid) && fieldData.Contains(("datecreated"))) dateFields.Add(new KeyValuePair<int, string>(fieldData.GetArrayIndex(("datecreated")), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateNotValid) && fieldData.Contains(("datemodified"))) dateFields.Add(new KeyValuePair<int, string>(fieldData.GetArrayIndex(("datemodified")), "datemodified"));
                // pg_trdate is only checked for very old dates. Unlike datecreated and
                // datemodified, it has no blank-value case in the switch.
                if (DoCheckRule(HealthCheckerRuleTypes.DateNotValid) && fieldData.Contains(("pg_trdate"))) dateFields.Add(new KeyValuePair<int, string>(fieldData.GetArrayIndex(("pg_trdate")), "pg_trdate"));

                // Now create the list of fields to read
                List<KeyValuePair<int, string>> fieldsToRead = new List<KeyValuePair<int, string>>();
                // Only if fields exist
                if (fieldData.Contains(("id"))) fieldsToRead.Add(new KeyValuePair<int, string>(fieldData.GetArrayIndex(("id")),"id"));
                // fieldsToRead drives the switch in the row loop, and its order is the order in
                // which checks run and messages appear for a row. Unlike the two lists above,
                // entries are added without any rule test, and the rules are applied inside each
                // case.
                if (fieldData.Contains(("datecreated"))) fieldsToRead.Add(new KeyValuePair<int, string>(fieldData.GetArrayIndex(("datecreated")),"datecreated"));
                if (fieldData.Contains(("datemodified"))) fieldsToRead.Add(new KeyValuePair<int, string>(fieldData.GetArrayIndex(("datemodified")),"datemodified"));
                // state gets its own blank check through this entry. The isComplete test reads
                // state by name from the reader, separately from this list.
                if (fieldData.Contains(("state"))) fieldsToRead.Add(new KeyValuePair<int, string>(fieldData.GetArrayIndex(("state")),"state"));
                // Every column in emptyNotAllowedChecks except pg_aeid, pg_trid and pg_pfid also
                // has an entry here. A failed probe read on a row therefore removes that column
                // from the switch for that row.
                if (fieldData.Contains(("pg_source"))) fieldsToRead.Add(new KeyValuePair<int, string>(fieldData.GetArrayIndex(("pg_source")), "pg_source"));
                if (fieldData.Contains(("pg_trtype"))) fieldsToRead.Add(new KeyValuePair<int, string>(fieldData.GetArrayIndex(("pg_trtype")), "pg_trtype"));
                if (fieldData.Contains(("pg_aeval1"))) fieldsToRead.Add(new KeyValuePair<int, string>(fieldData.GetArrayIndex(("pg_aeval1")), "pg_aeval1"));
                if (fieldData.Contains(("pg_aeval2"))) fieldsToRead.Add(new KeyValuePair<int, string>(fieldData.GetArrayIndex(("pg_aeval2")), "pg_aeval2"));
                if (fieldData.Contains(("pg_trvalue"))) fieldsToRead.Add(new KeyValuePair<int, string>(fieldData.GetArrayIndex(("pg_trvalue")), "pg_trvalue"));
                if (fieldData.Contains(("pg_vatval"))) fieldsToRead.Add(new KeyValuePair<int, string>(fieldData.GetArrayIndex(("pg_vatval")), "pg_vatval"));
                if (fieldData.Contains(("pg_trbal1"))) fieldsToRead.Add(new KeyValuePair<int, string>(fieldData.GetArrayIndex(("pg_trbal1")), "pg_trbal1"));
                if (fieldData.Contains(("pg_trbal2"))) fieldsToRead.Add(new KeyValuePair<int, string>(fieldData.GetArrayIndex(("pg_trbal2")), "pg_trbal2"));
                if (fieldData.Contains(("pg_fcrate"))) fieldsToRead.Add(new KeyValuePair<int, string>(fieldData.GetArrayIndex(("pg_fcrate")), "pg_fcrate"));
                if (fieldData.Contains(("pg_fcdec"))) fieldsToRead.Add(new KeyValuePair<int, string>(fieldData.GetArrayIndex(("pg_fcdec")), "pg_fcdec"));
                if (fieldData.Contains(("pg_fcval"))) fieldsToRead.Add(new KeyValuePair<int, string>(fieldData.GetArrayIndex(("pg_fcval")), "pg_fcval"));
                if (fieldData.Contains(("pg_fcbal1"))) fieldsToRead.Add(new KeyValuePair<int, string>(fieldData.GetArrayIndex(("pg_fcbal1")), "pg_fcbal1"));
                if (fieldData.Contains(("pg_fcbal2"))) fieldsToRead.Add(new KeyValuePair<int, string>(fieldData.GetArrayIndex(("pg_fcbal2")), "pg_fcbal2"));
                // pg_advance, like pg_trtype, gets only a discrete-code check, and both are read
                // as strings rather than decimals.
                if (fieldData.Contains(("pg_advance"))) fieldsToRead.Add(new KeyValuePair<int, string>(fieldData.GetArrayIndex(("pg_advance")), "pg_advance"));
                if (fieldData.Contains(("pg_nkbal1"))) fieldsToRead.Add(new KeyValuePair<int, string>(fieldData.GetArrayIndex(("pg_nkbal1")), "pg_nkbal1"));
                if (fieldData.Contains(("pg_nkbal2"))) fieldsToRead.Add(new KeyValuePair<int, string>(fieldData.GetArrayIndex(("pg_nkbal2")), "pg_nkbal2"));

                // fieldsToRead fills whenever one of its columns exists, so in practice the scan
                // runs even with every value rule turned off. In that case each row is still read
                // and passed through DoCheckRule tests that all fail.
                if (emptyNotAllowedChecks.Count > 0 || dateFields.Count > 0 || fieldsToRead.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // This start label pairs with LogEndTime after the reader block. Both sit
                    // inside this if, so no timing is logged when all three lists are empty.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.pdealloct,Summary,Invalid values");

                    // SELECT * returns every column, so the ordinals stored from fieldData can
                    // address reader positions. The probe loop and the isComplete test read
                    // columns by name instead.
                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [pdealloct]", "pdealloct", "");
                    // A null reader skips the scan, but the end time for this stage is still
                    // logged below.
                    if (dr != null)
                    {
                        // batchCounter counts field reads in the probe loop, not rows, and batch
                        // numbers the resulting progress messages.
                        int batchCounter = 0;
                        // firstTime is shared across the whole scan and passed to most logging
                        // calls. It stays true only until the first issue is logged by the probe,
                        // blank, code or range checks, and every later call passes false.
                        bool firstTime = true;
                        int batch = 0;
                        string value = string.Empty;

                        // Cancellation is tested before each Read, so a cancel request ends the
                        // scan after the current row's checks finish. The reader is still closed
                        // afterwards.
                        while (HealthCheckerFeedback.Result.ProcessCancelled == false && dr.Read())
                        {
                            // invalidFields collects the columns whose probe read threw
                            // InvalidOperationException on this row. The switch skips those
                            // columns, so a value that could not be converted is not read again
                            // with the typed getters.
                            List<string> invalidFields = new List<string>();
                            // Reads each listed column by name and converts it to text, so that
                            // read failures such as an oversized decimal surface here, inside a
                            // try, rather than in the typed checks.
                            foreach (string field in emptyNotAllowedChecks)
                            {
                                try
                                {
                                    // Either the indexer or ToString may throw, and both calls are
                                    // inside the try.
                                    value = dr[field].ToString();
                                }
                                catch (InvalidOperationException preEx)
                                {
                                    // Matching the start of the exception message picks out the
                                    // provider's decimal conversion failure and reports it as a
                                    // value too large for its field. Any other
                                    // InvalidOperationException is logged with its own message.
                                    // The match relies on the exact English wording of that
                                    // message.
                                    if (preEx.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("pdealloct", dr, "Cannot read value from 'pdealloct." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Deallocation Line ID", firstTime);
                                    else
                                        HealthCheckerFeedback.LogTableError("pdealloct", dr, "Cannot read value from 'pdealloct." + field + "'. Reason: " + preEx.Message + ".", "id", "Deallocation Line ID", firstTime);
                                    // Only this branch marks the field invalid. Failures caught by
                                    // the general handler below are logged but not marked, so for
                                    // a column that is in both lists the switch still reads it
                                    // with the typed getter.
                                    invalidFields.Add(field);
                                    // Clearing firstTime after any logged issue means only the
                                    // first message of the whole scan is sent with true.
                                    firstTime = false;
                                }
                                catch (Exception ex)
                                {
                                    // Any other exception is logged with its message, and the loop
                                    // moves on to the next column.
                                    HealthCheckerFeedback.LogTableError("pdealloct", dr, "Cannot read value from 'pdealloct." + field + "'. Reason: " + ex.Message + ".", "id", "Deallocation Line ID", firstTime);
                                    firstTime = false;
                                }

                                // Incremented once for each probed field on each row, including
                                // failed reads. With all 18 listed columns present, a progress
                                // message appears about every 5556 rows (100000 / 18).
                                batchCounter++;
                                // After each 100000th read the counter restarts at zero and batch
                                // advances, so the third message reports batch 3 after 300000
                                // reads.
                                if (batchCounter == 100000)
                                {
                                    batch++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batch));
                                    batchCounter = 0;
                                }
                            }

                            // Runs on every row and ignores invalidFields, so a date column is
                            // read here even when other reads on the row failed.
                            foreach (KeyValuePair<int, string> field in dateFields)
                            {
                                // Null dates are skipped, and only years before 1899 go further.
                                // For example, 1898-12-31 is reported and 1899-01-01 is not.
                                if (!dr.IsDBNull(field.Key) && dr.GetDateTime(field.Key).Year < 1899)
                                {
                                    // Reads the value a second time, for the message and for the
                                    // finer year test.
                                    DateTime date = dr.GetDateTime(field.Key);
                                    // Years before 1753, the lower limit of SQL Server's datetime
                                    // type, are errors, and years 1753 to 1898 are warnings. For
                                    // example, 1700-05-01 is an error and 1850-05-01 a warning.
                                    // These calls always pass true as the first-time flag and
                                    // leave firstTime unchanged.
                                    if (date.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("pdealloct", dr, "Invalid date '" + date.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("pdealloct", dr, "Suspect date '" + date.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // state is read by name only when the column exists. A null state
                            // converts to an empty string, so it counts as not complete, and the
                            // value must be the text "2" exactly. isComplete downgrades the
                            // blank-value errors below to warnings.
                            bool isComplete = fieldData.Contains("state") && dr["state"].ToString() == "2"; // Status = Complete
                            // Walks the columns in fieldsToRead order, and each case reads its
                            // value by the stored ordinal.
                            foreach (KeyValuePair<int,string>fieldToRead in fieldsToRead)
                            {
                                // Skips only the columns whose probe read failed with
                                // InvalidOperationException on this row.
                                if (!invalidFields.Contains(fieldToRead.Value))
                                {
                                    // Within a case, each enabled rule runs on its own, so one
                                    // value can produce several messages, such as an
                                    // unrecognised-code warning together with a range error.
                                    switch (fieldToRead.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankDataCheck))
                                            {
                                                // && binds tighter than ||, so a null id is always
                                                // reported, while an id of 0 is reported only
                                                // outside a pre-migration health check.
                                                if (dr.IsDBNull(fieldToRead.Key) || dr.GetInt32Safe(fieldToRead.Key) == 0 && !IsPreMigrationHealthCheck)
                                                {
                                                    // When the row's state is 2, the blank value is
                                                    // logged as a warning, and otherwise as an error.
                                                    // The datecreated, datemodified and state cases use
                                                    // the same split.
                                                    if (isComplete)
                                                        HealthCheckerFeedback.LogTableWarning("pdealloct", dr, "Field 'pdealloct.id' value is empty but should have a value", "id", "Deallocation Line ID", firstTime);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("pdealloct", dr, "Field 'pdealloct.id' value is empty but should have a value", "id", "Deallocation Line ID", firstTime);
                                                    // The flag is cleared after any blank report,
                                                    // whether it was logged as a warning or an error.
                                                    firstTime = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankDataCheck))
                                            {
                                                // A date equal to VariantBlankDate counts as blank,
                                                // just like null. The comparison is exact DateTime
                                                // equality.
                                                if (dr.IsDBNull(fieldToRead.Key) || dr.GetDateTime(fieldToRead.Key) == VariantBlankDate)
                                                {
                                                    if (isComplete)
                                                        HealthCheckerFeedback.LogTableWarning("pdealloct", dr, "Field 'pdealloct.datecreated' value is empty but should have a value", "id", "Deallocation Line ID", firstTime);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("pdealloct", dr, "Field 'pdealloct.datecreated' value is empty but should have a value", "id", "Deallocation Line ID", firstTime);
                                                    firstTime = false;
                                                }
                                            }
                                            break;
                                        // Same blank test as datecreated, applied to datemodified.
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankDataCheck))
                                            {
                                                if (dr.IsDBNull(fieldToRead.Key) || dr.GetDateTime(fieldToRead.Key) == VariantBlankDate)
                                                {
                                                    if (isComplete)
                                                        HealthCheckerFeedback.LogTableWarning("pdealloct", dr, "Field 'pdealloct.datemodified' value is empty but should have a value", "id", "Deallocation Line ID", firstTime);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("pdealloct", dr, "Field 'pdealloct.datemodified' value is empty but should have a value", "id", "Deallocation Line ID", firstTime);
                                                    firstTime = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankDataCheck))
                                            {
                                                // A state of null or 0 counts as blank. isComplete
                                                // needs state to equal "2", so a blank state is
                                                // never complete and this case always takes the
                                                // error branch.
                                                if (dr.IsDBNull(fieldToRead.Key) || dr.GetInt16Safe(fieldToRead.Key) == 0)
                                                {
                                                    if (isComplete)
                                                        HealthCheckerFeedback.LogTableWarning("pdealloct", dr, "Field 'pdealloct.state' value is empty but should have a value", "id", "Deallocation Line ID", firstTime);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("pdealloct", dr, "Field 'pdealloct.state' value is empty but should have a value", "id", "Deallocation Line ID", firstTime);
                                                    firstTime = false;
                                                }
                                            }
                                            break;
                                        case "pg_source":
                                            // pg_source is accepted only when it equals 1, 2, 3 or
                                            // 4. Any other non-null value, including 0, gets a
                                            // warning, because this check has no zero exemption.
                                            if (DoCheckRule(HealthCheckerRuleTypes.DiscreteCode))
                                            {
                                                if (!dr.IsDBNull(fieldToRead.Key))
                                                {
                                                    // Read as a decimal, so codes compare numerically,
                                                    // and a stored 1.0 matches 1.
                                                    decimal val = dr.GetDecimalSafe(fieldToRead.Key);
                                                    if (val != 1 &&
                                                        val != 2 &&
                                                        val != 3 &&
                                                        val != 4) 
                                                    {
                                                        // The value is shown through ToKeyDisplayText, and
                                                        // the message lists the four accepted codes. This is
                                                        // only a warning, while the range checks below log
                                                        // errors.
                                                        HealthCheckerFeedback.LogTableWarning("pdealloct", dr, "Unrecognized code '" + val.ToKeyDisplayText() + "' in field 'pdealloct." + fieldToRead.Value + "'. Recognized codes are '1, 2, 3, 4'", "id", "Deallocation Line ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidMoney))
                                            {
                                                if (!dr.IsDBNull(fieldToRead.Key))
                                                {
                                                    decimal val = dr.GetDecimalSafe(fieldToRead.Key);
                                                    decimal minVal;
                                                    minVal = 0;
                                                    // The range checks skip zero through the val != 0
                                                    // test and compare via FieldValueIsLess with the
                                                    // column ordinal. val itself is used only for that
                                                    // zero test and the message. For example, -1 is an
                                                    // error here and also draws the code warning above.
                                                    if (val != 0 && dr.FieldValueIsLess(fieldToRead.Key, minVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pdealloct", dr, string.Format("Field 'pdealloct.pg_source' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", val), "id", "Deallocation Line ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldSizeCheck))
                                            {
                                                if (!dr.IsDBNull(fieldToRead.Key))
                                                {
                                                    decimal val = dr.GetDecimalSafe(fieldToRead.Key);
                                                    decimal maxVal = 9;
                                                    // Values above 9 are errors. Values 5 to 9 pass this
                                                    // test but still draw the code warning above, and 10
                                                    // draws both.
                                                    if (val != 0 && dr.FieldValueIsGreater(fieldToRead.Key, maxVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pdealloct", dr, string.Format("Field 'pdealloct.pg_source' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", val), "id", "Deallocation Line ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "pg_trtype":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DiscreteCode))
                                            {
                                                if (!dr.IsDBNull(fieldToRead.Key))
                                                {
                                                    string val = dr.GetStringSafe(fieldToRead.Key);
                                                    // pg_trtype is compared with exact, case-sensitive
                                                    // string equality against seven single letters,
                                                    // using the text GetStringSafe returns. A lower-case
                                                    // 'a' or an empty string is reported, and null is
                                                    // skipped.
                                                    if (val != "A" &&
                                                        val != "B" &&
                                                        val != "C" &&
                                                        val != "D" &&
                                                        val != "F" &&
                                                        val != "I" &&
                                                        val != "P") 
                                                    {
                                                        // An unrecognised type code is logged as a warning,
                                                        // not an error.
                                                        HealthCheckerFeedback.LogTableWarning("pdealloct", dr, "Unrecognized code '" + val.ToKeyDisplayText() + "' in field 'pdealloct." + fieldToRead.Value + "'. Recognized codes are 'A, B, C, D, F, I, P'", "id", "Deallocation Line ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "pg_aeval1":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidMoney))
                                            {
                                                if (!dr.IsDBNull(fieldToRead.Key))
                                                {
                                                    decimal val = dr.GetDecimalSafe(fieldToRead.Key);
                                                    // pg_aeval1 and pg_aeval2 accept -99999999999 to
                                                    // 999999999999, an eleven-nine lower bound and a
                                                    // twelve-nine upper bound, and log values outside
                                                    // that range as errors. For example, -100000000000
                                                    // is below the minimum, while 0 skips both tests.
                                                    decimal minVal = -99999999999L;
                                                    // The long literal converts to decimal without loss,
                                                    // so the bound is exact.
                                                    if (val != 0 && dr.FieldValueIsLess(fieldToRead.Key, minVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pdealloct", dr, string.Format("Field 'pdealloct.pg_aeval1' value '{0}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", val), "id", "Deallocation Line ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldSizeCheck))
                                            {
                                                if (!dr.IsDBNull(fieldToRead.Key))
                                                {
                                                    decimal val = dr.GetDecimalSafe(fieldToRead.Key);
                                                    decimal maxVal = 999999999999L;
                                                    if (val != 0 && dr.FieldValueIsGreater(fieldToRead.Key, maxVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pdealloct", dr, string.Format("Field 'pdealloct.pg_aeval1' value '{0}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", val), "id", "Deallocation Line ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Same bounds and error severity as pg_aeval1.
                                        case "pg_aeval2":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidMoney))
                                            {
                                                if (!dr.IsDBNull(fieldToRead.Key))
                                                {
                                                    decimal val = dr.GetDecimalSafe(fieldToRead.Key);
                                                    decimal minVal = -99999999999L;
                                                    if (val != 0 && dr.FieldValueIsLess(fieldToRead.Key, minVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pdealloct", dr, string.Format("Field 'pdealloct.pg_aeval2' value '{0}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", val), "id", "Deallocation Line ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldSizeCheck))
                                            {
                                                if (!dr.IsDBNull(fieldToRead.Key))
                                                {
                                                    decimal val = dr.GetDecimalSafe(fieldToRead.Key);
                                                    decimal maxVal = 999999999999L;
                                                    if (val != 0 && dr.FieldValueIsGreater(fieldToRead.Key, maxVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pdealloct", dr, string.Format("Field 'pdealloct.pg_aeval2' value '{0}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", val), "id", "Deallocation Line ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "pg_trvalue":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidMoney))
                                            {
                                                if (!dr.IsDBNull(fieldToRead.Key))
                                                {
                                                    decimal val = dr.GetDecimalSafe(fieldToRead.Key);
                                                    // pg_trvalue, pg_vatval, pg_trbal1 and pg_trbal2
                                                    // share the range -999999999999 to 9999999999999
                                                    // (twelve and thirteen nines). Out-of-range values
                                                    // are logged as warnings.
                                                    decimal minVal = -999999999999L;
                                                    if (val != 0 && dr.FieldValueIsLess(fieldToRead.Key, minVal))
                                                    {
                                                        // These messages speak of an expected limit and use
                                                        // warning severity, unlike the allowed-limit wording
                                                        // of the error-level columns.
                                                        HealthCheckerFeedback.LogTableWarning("pdealloct", dr, string.Format("Field 'pdealloct.pg_trvalue' value '{0}' is less than the expected minimum value '-999999999999' for this field", val), "id", "Deallocation Line ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldSizeCheck))
                                            {
                                                if (!dr.IsDBNull(fieldToRead.Key))
                                                {
                                                    decimal val = dr.GetDecimalSafe(fieldToRead.Key);
                                                    // The upper bound has thirteen nines, so
                                                    // 10000000000000 is the smallest positive value
                                                    // reported.
                                                    decimal maxVal = 9999999999999L;
                                                    if (val != 0 && dr.FieldValueIsGreater(fieldToRead.Key, maxVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pdealloct", dr, string.Format("Field 'pdealloct.pg_trvalue' value '{0}' is greater than the expected maximum value '9999999999999' for this field", val), "id", "Deallocation Line ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Same bounds and warning severity as pg_trvalue.
                                        case "pg_vatval":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidMoney))
                                            {
                                                if (!dr.IsDBNull(fieldToRead.Key))
                                                {
                                                    decimal val = dr.GetDecimalSafe(fieldToRead.Key);
                                                    decimal minVal = -999999999999L;
                                                    if (val != 0 && dr.FieldValueIsLess(fieldToRead.Key, minVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pdealloct", dr, string.Format("Field 'pdealloct.pg_vatval' value '{0}' is less than the expected minimum value '-999999999999' for this field", val), "id", "Deallocation Line ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldSizeCheck))
                                            {
                                                if (!dr.IsDBNull(fieldToRead.Key))
                                                {
                                                    decimal val = dr.GetDecimalSafe(fieldToRead.Key);
                                                    decimal maxVal = 9999999999999L;
                                                    if (val != 0 && dr.FieldValueIsGreater(fieldToRead.Key, maxVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pdealloct", dr, string.Format("Field 'pdealloct.pg_vatval' value '{0}' is greater than the expected maximum value '9999999999999' for this field", val), "id", "Deallocation Line ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Same bounds and warning severity as pg_trvalue.
                                        case "pg_trbal1":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidMoney))
                                            {
                                                if (!dr.IsDBNull(fieldToRead.Key))
                                                {
                                                    decimal val = dr.GetDecimalSafe(fieldToRead.Key);
                                                    decimal minVal = -999999999999L;
                                                    if (val != 0 && dr.FieldValueIsLess(fieldToRead.Key, minVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pdealloct", dr, string.Format("Field 'pdealloct.pg_trbal1' value '{0}' is less than the expected minimum value '-999999999999' for this field", val), "id", "Deallocation Line ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldSizeCheck))
                                            {
                                                if (!dr.IsDBNull(fieldToRead.Key))
                                                {
                                                    decimal val = dr.GetDecimalSafe(fieldToRead.Key);
                                                    decimal maxVal = 9999999999999L;
                                                    if (val != 0 && dr.FieldValueIsGreater(fieldToRead.Key, maxVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pdealloct", dr, string.Format("Field 'pdealloct.pg_trbal1' value '{0}' is greater than the expected maximum value '9999999999999' for this field", val), "id", "Deallocation Line ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Same bounds and warning severity as pg_trvalue.
                                        case "pg_trbal2":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidMoney))
                                            {
                                                if (!dr.IsDBNull(fieldToRead.Key))
                                                {
                                                    decimal val = dr.GetDecimalSafe(fieldToRead.Key);
                                                    decimal minVal = -999999999999L;
                                                    if (val != 0 && dr.FieldValueIsLess(fieldToRead.Key, minVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pdealloct", dr, string.Format("Field 'pdealloct.pg_trbal2' value '{0}' is less than the expected minimum value '-999999999999' for this field", val), "id", "Deallocation Line ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldSizeCheck))
                                            {
                                                if (!dr.IsDBNull(fieldToRead.Key))
                                                {
                                                    decimal val = dr.GetDecimalSafe(fieldToRead.Key);
                                                    decimal maxVal = 9999999999999L;
                                                    if (val != 0 && dr.FieldValueIsGreater(fieldToRead.Key, maxVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pdealloct", dr, string.Format("Field 'pdealloct.pg_trbal2' value '{0}' is greater than the expected maximum value '9999999999999' for this field", val), "id", "Deallocation Line ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "pg_fcrate":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidMoney))
                                            {
                                                if (!dr.IsDBNull(fieldToRead.Key))
                                                {
                                                    decimal val = dr.GetDecimalSafe(fieldToRead.Key);
                                                    // pg_fcrate allows -9999999999 to 99999999999 (ten
                                                    // and eleven nines) and logs values outside as
                                                    // warnings. It is range-checked under the
                                                    // InvalidMoney and FieldSizeCheck rules like the
                                                    // money columns.
                                                    decimal minVal = -9999999999L;
                                                    if (val != 0 && dr.FieldValueIsLess(fieldToRead.Key, minVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pdealloct", dr, string.Format("Field 'pdealloct.pg_fcrate' value '{0}' is less than the expected minimum value '-9999999999' for this field", val), "id", "Deallocation Line ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldSizeCheck))
                                            {
                                                if (!dr.IsDBNull(fieldToRead.Key))
                                                {
                                                    decimal val = dr.GetDecimalSafe(fieldToRead.Key);
                                                    // For example, 100000000000 (a one followed by
                                                    // eleven zeros) exceeds the maximum and gets a
                                                    // warning.
                                                    decimal maxVal = 99999999999L;
                                                    if (val != 0 && dr.FieldValueIsGreater(fieldToRead.Key, maxVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pdealloct", dr, string.Format("Field 'pdealloct.pg_fcrate' value '{0}' is greater than the expected maximum value '99999999999' for this field", val), "id", "Deallocation Line ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "pg_fcdec":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidMoney))
                                            {
                                                if (!dr.IsDBNull(fieldToRead.Key))
                                                {
                                                    decimal val = dr.GetDecimalSafe(fieldToRead.Key);
                                                    decimal minVal;
                                                    // pg_fcdec uses the same 0 to 9 error range as
                                                    // pg_source but has no discrete-code check, so any
                                                    // value from 1 to 9 passes, and 0 skips the range
                                                    // tests.
                                                    minVal = 0;
                                                    if (val != 0 && dr.FieldValueIsLess(fieldToRead.Key, minVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pdealloct", dr, string.Format("Field 'pdealloct.pg_fcdec' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", val), "id", "Deallocation Line ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldSizeCheck))
                                            {
                                                if (!dr.IsDBNull(fieldToRead.Key))
                                                {
                                                    decimal val = dr.GetDecimalSafe(fieldToRead.Key);
                                                    // For example, 12 fails here and is logged as an
                                                    // error, and 9 is the largest value that passes.
                                                    decimal maxVal = 9;
                                                    if (val != 0 && dr.FieldValueIsGreater(fieldToRead.Key, maxVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pdealloct", dr, string.Format("Field 'pdealloct.pg_fcdec' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", val), "id", "Deallocation Line ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "pg_fcval":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidMoney))
                                            {
                                                if (!dr.IsDBNull(fieldToRead.Key))
                                                {
                                                    decimal val = dr.GetDecimalSafe(fieldToRead.Key);
                                                    // pg_fcval, pg_fcbal1 and pg_fcbal2 use the
                                                    // pg_aeval1 range, -99999999999 to 999999999999, and
                                                    // log values outside it as errors.
                                                    decimal minVal = -99999999999L;
                                                    if (val != 0 && dr.FieldValueIsLess(fieldToRead.Key, minVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pdealloct", dr, string.Format("Field 'pdealloct.pg_fcval' value '{0}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", val), "id", "Deallocation Line ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldSizeCheck))
                                            {
                                                if (!dr.IsDBNull(fieldToRead.Key))
                                                {
                                                    decimal val = dr.GetDecimalSafe(fieldToRead.Key);
                                                    decimal maxVal = 999999999999L;
                                                    if (val != 0 && dr.FieldValueIsGreater(fieldToRead.Key, maxVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pdealloct", dr, string.Format("Field 'pdealloct.pg_fcval' value '{0}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", val), "id", "Deallocation Line ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Same bounds and error severity as pg_fcval.
                                        case "pg_fcbal1":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidMoney))
                                            {
                                                if (!dr.IsDBNull(fieldToRead.Key))
                                                {
                                                    decimal val = dr.GetDecimalSafe(fieldToRead.Key);
                                                    decimal minVal = -99999999999L;
                                                    if (val != 0 && dr.FieldValueIsLess(fieldToRead.Key, minVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pdealloct", dr, string.Format("Field 'pdealloct.pg_fcbal1' value '{0}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", val), "id", "Deallocation Line ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldSizeCheck))
                                            {
                                                if (!dr.IsDBNull(fieldToRead.Key))
                                                {
                                                    decimal val = dr.GetDecimalSafe(fieldToRead.Key);
                                                    decimal maxVal = 999999999999L;
                                                    if (val != 0 && dr.FieldValueIsGreater(fieldToRead.Key, maxVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pdealloct", dr, string.Format("Field 'pdealloct.pg_fcbal1' value '{0}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", val), "id", "Deallocation Line ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Same bounds and error severity as pg_fcval.
                                        case "pg_fcbal2":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidMoney))
                                            {
                                                if (!dr.IsDBNull(fieldToRead.Key))
                                                {
                                                    decimal val = dr.GetDecimalSafe(fieldToRead.Key);
                                                    decimal minVal = -99999999999L;
                                                    if (val != 0 && dr.FieldValueIsLess(fieldToRead.Key, minVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pdealloct", dr, string.Format("Field 'pdealloct.pg_fcbal2' value '{0}' is less than the allowed minimum value '-99999999999' that should be stored in the database field", val), "id", "Deallocation Line ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldSizeCheck))
                                            {
                                                if (!dr.IsDBNull(fieldToRead.Key))
                                                {
                                                    decimal val = dr.GetDecimalSafe(fieldToRead.Key);
                                                    decimal maxVal = 999999999999L;
                                                    if (val != 0 && dr.FieldValueIsGreater(fieldToRead.Key, maxVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pdealloct", dr, string.Format("Field 'pdealloct.pg_fcbal2' value '{0}' is greater than the allowed maximum value '999999999999' that should be stored in the database field", val), "id", "Deallocation Line ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "pg_advance":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DiscreteCode))
                                            {
                                                if (!dr.IsDBNull(fieldToRead.Key))
                                                {
                                                    string val = dr.GetStringSafe(fieldToRead.Key);
                                                    // pg_advance accepts an empty string, N or Y. Null
                                                    // is skipped before this test, so only non-null text
                                                    // outside those three values gets a warning, and
                                                    // that includes a lower-case n or y.
                                                    if (val != "" &&
                                                        val != "N" &&
                                                        val != "Y") 
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pdealloct", dr, "Unrecognized code '" + val.ToKeyDisplayText() + "' in field 'pdealloct." + fieldToRead.Value + "'. Recognized codes are '[Empty], N, Y'", "id", "Deallocation Line ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "pg_nkbal1":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidMoney))
                                            {
                                                if (!dr.IsDBNull(fieldToRead.Key))
                                                {
                                                    decimal val = dr.GetDecimalSafe(fieldToRead.Key);
                                                    // pg_nkbal1 and pg_nkbal2 have the pg_trvalue
                                                    // bounds, -999999999999 to 9999999999999, but log
                                                    // errors instead of warnings.
                                                    decimal minVal = -999999999999L;
                                                    if (val != 0 && dr.FieldValueIsLess(fieldToRead.Key, minVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pdealloct", dr, string.Format("Field 'pdealloct.pg_nkbal1' value '{0}' is less than the allowed minimum value '-999999999999' that should be stored in the database field", val), "id", "Deallocation Line ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldSizeCheck))
                                            {
                                                if (!dr.IsDBNull(fieldToRead.Key))
                                                {
                                                    decimal val = dr.GetDecimalSafe(fieldToRead.Key);
                                                    // For example, -1000000000000 is below the minimum
                                                    // and 10000000000000 is above the maximum, and both
                                                    // are logged as errors.
                                                    decimal maxVal = 9999999999999L;
                                                    if (val != 0 && dr.FieldValueIsGreater(fieldToRead.Key, maxVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pdealloct", dr, string.Format("Field 'pdealloct.pg_nkbal1' value '{0}' is greater than the allowed maximum value '9999999999999' that should be stored in the database field", val), "id", "Deallocation Line ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // Same bounds and error severity as pg_nkbal1.
                                        case "pg_nkbal2":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidMoney))
                                            {
                                                if (!dr.IsDBNull(fieldToRead.Key))
                                                {
                                                    decimal val = dr.GetDecimalSafe(fieldToRead.Key);
                                                    decimal minVal = -999999999999L;
                                                    if (val != 0 && dr.FieldValueIsLess(fieldToRead.Key, minVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pdealloct", dr, string.Format("Field 'pdealloct.pg_nkbal2' value '{0}' is less than the allowed minimum value '-999999999999' that should be stored in the database field", val), "id", "Deallocation Line ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldSizeCheck))
                                            {
                                                if (!dr.IsDBNull(fieldToRead.Key))
                                                {
                                                    decimal val = dr.GetDecimalSafe(fieldToRead.Key);
                                                    decimal maxVal = 9999999999999L;
                                                    if (val != 0 && dr.FieldValueIsGreater(fieldToRead.Key, maxVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("pdealloct", dr, string.Format("Field 'pdealloct.pg_nkbal2' value '{0}' is greater than the allowed maximum value '9999999999999' that should be stored in the database field", val), "id", "Deallocation Line ID", firstTime);
                                                        firstTime = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }

                        }
                        // Closes the reader whether the loop ended at the last row or on
                        // cancellation. Closing before the duplicate and orphan queries matters if
                        // the readers share one connection, because SqlClient allows only one open
                        // reader per connection unless multiple active result sets are enabled.
                        dr.Close();
                        dr = null;
                    }

                    // Ends the timing label started before the reader was opened, and it is
                    // reached even when the reader was null.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.pdealloct,Summary,Invalid values");
                }

                // The start and end times for the duplicate stage are logged whenever the rule is
                // enabled, even when the conditions below skip the query.
                if (DoCheckRule(HealthCheckerRuleTypes.PrimaryKeyErrorCheck))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.pdealloct,Summary,Duplicates");
                    // Skipped when cancelled, during a pre-migration health check, or when there
                    // is no id column.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled &&
                        !IsPreMigrationHealthCheck && 
                        fieldData.Contains("id")) 
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Returns one row per id value that occurs more than once, so three rows
                        // sharing id 42 produce one message, not three. GROUP BY puts all null ids
                        // in one group, so several null ids are also reported as one duplicate.
                        SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [pdealloct] GROUP BY [id] HAVING count(*) > 1", "pdealloct", "");
                        if (dr != null)
                        {
                            // In this loop the counter only drives the first-row flag passed to
                            // the logger, and no progress message is written.
                            int batchCounter = 0;
                            // ProcessCancelled is not tested inside this loop, so once the query
                            // starts, every duplicate group is read.
                            while (dr.Read())
                            {
                                // The flag is true for the first row and for each row right after
                                // the counter wraps, so rows 1, 100001, 200001 and so on get true.
                                HealthCheckerFeedback.LogTableError("pdealloct", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Deallocation Line ID", batchCounter == 0);
                                batchCounter++;
                                if (batchCounter == 100000)
                                    batchCounter = 0;
                            }
                            dr.Close();
                            dr = null;
                        }
                    }

                    // Ends the duplicate-stage timing, whether or not the query ran.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.pdealloct,Summary,Duplicates");
                }

                // Three independent orphan checks follow, one per foreign-key column. Each is
                // skipped when the run is cancelled or its column is missing, and each has its own
                // timing label.
                if (DoCheckRule(HealthCheckerRuleTypes.ForeignKeyErrorCheck))
                {
                    // pg_pfid is checked against pdealloch.id.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && 
                        fieldData.Contains("pg_pfid")) 
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.pdealloct,pdealloch,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // The parent's column names are fetched first. If they do not include id,
                        // the join query is not run, but this check's start and end times are
                        // still logged.
                        string[] parentFields = Database.GetAllFieldNames("pdealloch", "pdealloct");
                        if (parentFields.Contains("id")) 
                        {
                            // The LEFT OUTER JOIN keeps child rows with no parent match, and
                            // parent.[id] is null selects exactly those. A key of 0 is excluded,
                            // and a null key also drops out because NULL <> 0 is not true in SQL.
                            // For example, pg_pfid 7 with no pdealloch row whose id is 7 is
                            // reported, while pg_pfid 0 is not.
                            SqlDataReader dr = Database.GetDataReader("SELECT child.* FROM [pdealloct] child LEFT OUTER JOIN [pdealloch] parent on child.[pg_pfid] = parent.[id] where parent.[id] is null and (child.[pg_pfid] <> (0)) ", "pdealloct", "");
                            if (dr != null)
                            {
                                int batchCounter = 0;
                                while (dr.Read())
                                {
                                    // child.* keeps the child's own columns, including id, which
                                    // is passed as the key field for the message. The first-row
                                    // flag follows the same 1, 100001, … pattern as the duplicate
                                    // loop, and cancellation is not tested inside the loop.
                                    HealthCheckerFeedback.LogTableError("pdealloct", dr, "Referential integrity issue. No matching record can be found in 'pdealloch' for foreign key '" + dr["pg_pfid"].ToKeyDisplayText() + "'", "id", "Deallocation Line ID", batchCounter == 0);
                                    batchCounter++;
                                    if (batchCounter == 100000)
                                        batchCounter = 0;
                                }
                                dr.Close();
                                dr = null;
                            }
                        }
                       
                        // Ends the pdealloch orphan timing, whether or not the query ran.
                        HealthCheckerFeedback.LogEndTime("DHC.Table.pdealloct,pdealloch,Orphans");
                    }
                    
                    // pg_trid is checked against ptran.id with the same join pattern and the same
                    // exclusion of 0 and null keys.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && 
                        fieldData.Contains("pg_trid")) 
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.pdealloct,ptran,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        string[] parentFields = Database.GetAllFieldNames("ptran", "pdealloct");
                        // Same guard as for pdealloch: if ptran has no id column, no query is run.
                        if (parentFields.Contains("id"))
                        {
                            SqlDataReader dr = Database.GetDataReader("SELECT child.* FROM [pdealloct] child LEFT OUTER JOIN [ptran] parent on child.[pg_trid] = parent.[id] where parent.[id] is null and (child.[pg_trid] <> (0)) ", "pdealloct", "");
                            if (dr != null)
                            {
                                int batchCounter = 0;
                                while (dr.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("pdealloct", dr, "Referential integrity issue. No matching record can be found in 'ptran' for foreign key '" + dr["pg_trid"].ToKeyDisplayText() + "'", "id", "Deallocation Line ID", batchCounter == 0);
                                    batchCounter++;
                                    if (batchCounter == 100000)
                                        batchCounter = 0;
                                }
                                dr.Close();
                                dr = null;
                            }
                        }
                      
                        HealthCheckerFeedback.LogEndTime("DHC.Table.pdealloct,ptran,Orphans");
                    }
                    
                    // pg_aeid is checked against aentry.id in the same way.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && 
                        fieldData.Contains("pg_aeid")) 
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.pdealloct,aentry,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        string[] parentFields = Database.GetAllFieldNames("aentry", "pdealloct");
                        if (parentFields.Contains("id"))
                        {
                            // As above, only non-zero, non-null pg_aeid values that have no aentry
                            // row are returned.
                            SqlDataReader dr = Database.GetDataReader("SELECT child.* FROM [pdealloct] child LEFT OUTER JOIN [aentry] parent on child.[pg_aeid] = parent.[id] where parent.[id] is null and (child.[pg_aeid] <> (0)) ", "pdealloct", "");
                            if (dr != null)
                            {
                                int batchCounter = 0;
                                while (dr.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("pdealloct", dr, "Referential integrity issue. No matching record can be found in 'aentry' for foreign key '" + dr["pg_aeid"].ToKeyDisplayText() + "'", "id", "Deallocation Line ID", batchCounter == 0);
                                    batchCounter++;
                                    if (batchCounter == 100000)
                                        batchCounter = 0;
                                }
                                dr.Close();
                                dr = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.pdealloct,aentry,Orphans");
                    }

                    // Logged whenever the foreign-key rule is enabled, after all three orphan
                    // stages, even when each of them was skipped.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.pdealloct,Orphans");
                }
            }
            // Closes the table's feedback phase, and it is reached on every path, including when
            // the table does not exist.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
