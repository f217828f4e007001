/*
 * Checks the hdiscp table of a company database for unreadable values, out-of-range dates, empty
 * required fields and duplicate hd_code or id values, and reports each finding through
 * HealthCheckerFeedback as an error or a warning. It first reads the table's column names, then
 * builds per-check lists that hold only columns that exist and, for two of them, whose rule
 * DoCheckRule enables. One forward pass over SELECT * applies the read, date and emptiness checks
 * to each row, and two GROUP BY queries then look for duplicates. Cancellation is polled between
 * rows and before each duplicate query, and the phase is closed with LogPhaseEnd whether or not
 * the table exists.
 */
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs the hdiscp checks in sequence; when the table does not exist, only the phase start
        /// and end are logged.
        /// </summary>
        private void ValidateTable_hdiscp()
        {
            HealthCheckerFeedback.LogPhaseStart("Table hdiscp", "hdiscp", "Discipline");

            if (Database.DoesTableExist("hdiscp"))
            {
                // Every later step tests membership in this array, so a column that this table
                // lacks is skipped instead of being read.
                String[] fieldsInTable = Database.GetAllFieldNames("hdiscp", "");

                // list of singular table fields/column names to validate
                List<string> singularFields = new List<string>();

                // Only id is read as a singular field, and only when the mandatory-field rule is
                // on.
                if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFieldCheck))
                {
                    if (fieldsInTable.Contains("id")) singularFields.Add("id");
                }

                // list of date fields/column names to validate
                List<KeyValuePair<int, string>> dateOnlyFields = new List<KeyValuePair<int, string>>();

                // Each entry pairs the column's position in fieldsInTable with its name. The
                // position is later passed to ordinal accessors such as IsDBNull and GetDateTime
                // on the SELECT * reader, so it relies on GetAllFieldNames returning the columns
                // in that same order.
                if (DoCheckRule(HealthCheckerRuleTypes.DateTimeValidationCheck))
                {
                    if (fieldsInTable.Contains("datecreated")) dateOnlyFields.Add(new KeyValuePair<int, string>(fieldsInTable.GetArrayIndex("datecreated"), "datecreated"));
                    if (fieldsInTable.Contains("datemodified")) dateOnlyFields.Add(new KeyValuePair<int, string>(fieldsInTable.GetArrayIndex("datemodified"), "datemodified"));
                    if (fieldsInTable.Contains("sq_crdate")) dateOnlyFields.Add(new KeyValuePair<int, string>(fieldsInTable.GetArrayIndex("sq_crdate"), "sq_crdate"));
                    if (fieldsInTable.Contains("sq_amdate")) dateOnlyFields.Add(new KeyValuePair<int, string>(fieldsInTable.GetArrayIndex("sq_amdate"), "sq_amdate"));
                }

                // list of fields to check for emptyness
                List<KeyValuePair<int, string>> tableFieldsToCheckEmptyness = new List<KeyValuePair<int, string>>();

                // Unlike the two lists above, this one is filled without consulting a rule; each
                // switch case below checks TableFieldEmptyCheck itself. As a result the condition
                // below is true whenever any of these columns exists, so the row scan runs even
                // when every rule is off.
                if (fieldsInTable.Contains("id")) tableFieldsToCheckEmptyness.Add(new KeyValuePair<int, string>(fieldsInTable.GetArrayIndex("id"), "id"));
                if (fieldsInTable.Contains("datecreated")) tableFieldsToCheckEmptyness.Add(new KeyValuePair<int, string>(fieldsInTable.GetArrayIndex("datecreated"), "datecreated"));
                if (fieldsInTable.Contains("datemodified")) tableFieldsToCheckEmptyness.Add(new KeyValuePair<int, string>(fieldsInTable.GetArrayIndex("datemodified"), "datemodified"));
                if (fieldsInTable.Contains("state")) tableFieldsToCheckEmptyness.Add(new KeyValuePair<int, string>(fieldsInTable.GetArrayIndex("state"), "state"));
                if (fieldsInTable.Contains("hd_code")) tableFieldsToCheckEmptyness.Add(new KeyValuePair<int, string>(fieldsInTable.GetArrayIndex("hd_code"), "hd_code"));
                if (fieldsInTable.Contains("hd_desc")) tableFieldsToCheckEmptyness.Add(new KeyValuePair<int, string>(fieldsInTable.GetArrayIndex("hd_desc"), "hd_desc"));

                // The scan is skipped only when all three lists are empty.
                if ((singularFields.Count > 0) || (dateOnlyFields.Count > 0) || (tableFieldsToCheckEmptyness.Count > 0))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    // LogStartTime and LogEndTime below use the same key string; keep the two
                    // identical if either is changed.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.hdiscp,Summary,Invalid values");
                    // Reads the whole table in one forward-only pass. A null reader skips the
                    // scan, but LogEndTime below is still called.
                    SqlDataReader rdr = Database.GetDataReader("SELECT * FROM [hdiscp]", "hdiscp", "");
                    if (rdr != null)
                    {
                        // batchReportCounter drives a progress message every 100000 reads.
                        // isFirstReport stays true until the first read or emptiness error is
                        // logged and is passed to each of those log calls.
                        Int32 batchReportCounter = 0;
                        Boolean isFirstReport = true;
                        Int32 batchNumber = 0;
                        String fieldValue = String.Empty;

                        // Cancellation is checked before each Read, so a cancel stops at a row
                        // boundary and falls through to closing the reader.
                        while ((!HealthCheckerFeedback.Result.ProcessCancelled) && (rdr.Read()))
                        {
                            // This is an in-memory list of fields [that should not be processed] for the CURRENT record.
                            // These fields may be skipped for the LENGTH of processing this ONE record ONLY.
                            // Purpose for this is to avoid duplicate error reporting on the same field for
                            // circumstances where data validation cannot be bullet-proof due to design issues
                            // within migration application code.
                            List<String> problemFields = new List<String>();

                            // singular fields
                            foreach (String singularField in singularFields)
                            {
                                try
                                {
                                    // The read itself is the check: a value the provider cannot
                                    // convert throws here, and the resulting string is not
                                    // inspected further.
                                    fieldValue = rdr[singularField].ToString();
                                }
                                catch (InvalidOperationException inOPex)
                                {
                                    // Recognises the provider's Decimal conversion failure by the
                                    // start of its message text and logs a plainer explanation;
                                    // any other InvalidOperationException has its own message
                                    // appended.
                                    if (inOPex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("hdiscp", rdr, "Cannot read value from 'hdiscp." + singularField + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "hd_code", "Discipline Code", isFirstReport);
                                    else
                                        HealthCheckerFeedback.LogTableError("hdiscp", rdr, "Cannot read value from 'hdiscp." + singularField + "'. Reason: " + inOPex.Message + ".", "hd_code", "Discipline Code", isFirstReport);
                                    // Marks the field so the emptiness switch below does not
                                    // report the same field again for this row.
                                    problemFields.Add(singularField);
                                    isFirstReport = false;
                                }
                                catch (Exception exc)
                                {
                                    // Other exceptions are logged, but the field is not added to
                                    // problemFields, so its emptiness check still runs for this
                                    // row.
                                    HealthCheckerFeedback.LogTableError("hdiscp", rdr, "Cannot read value from 'hdiscp." + singularField + "'. Reason: " + exc.Message + ".", "hd_code", "Discipline Code", isFirstReport);
                                    isFirstReport = false;
                                }

                                // The counter advances once per singular field read, which is once
                                // per row while id is the only singular field. At 100000 it logs
                                // "batch 1" and resets; the next 100000 reads give "batch 2".
                                batchReportCounter++;
                                if (batchReportCounter == 100000)
                                {
                                    batchNumber++;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", batchNumber));
                                    batchReportCounter = 0;
                                }
                            }

                            // DATE-ONLY fields
                            foreach (KeyValuePair<int, string> dateOnlyField in dateOnlyFields)
                            {
                                // Only non-null dates before the year 1899 are reported. For
                                // example, 1700-05-01 is an error because it falls before 1753,
                                // the earliest date the message allows, 1850-05-01 is a warning,
                                // and 1899-01-01 passes. These calls pass true as the first-report
                                // flag on every row and leave isFirstReport unchanged.
                                if (!rdr.IsDBNull(dateOnlyField.Key) && (rdr.GetDateTime(dateOnlyField.Key).Year < 1899))
                                {
                                    DateTime faultyDate = rdr.GetDateTime(dateOnlyField.Key);
                                    if (faultyDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("hdiscp", rdr, "Invalid date '" + faultyDate.ToString("dd/MM/yyyy") + "' in field '" + dateOnlyField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("hdiscp", rdr, "Suspect date '" + faultyDate.ToString("dd/MM/yyyy") + "' in field '" + dateOnlyField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // The Contains test runs first, so rdr["state"] is never evaluated
                            // when the column is absent, which would make SqlDataReader throw. A
                            // state whose text is "2" marks the row as a stub, and every emptiness
                            // finding for that row is logged as a warning instead of an error.
                            Boolean state_is_stub = ((fieldsInTable.Contains("state")) && (rdr["state"].ToString() == "2"));

                            // TableFieldEmptyCheck fields
                            foreach (KeyValuePair<int, string> tableField in tableFieldsToCheckEmptyness)
                            {
                                // Fields whose read already failed for this row are skipped so
                                // they are not reported twice.
                                if (!problemFields.Contains(tableField.Value))
                                {
                                    switch (tableField.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.TableFieldEmptyCheck))
                                            {
                                                // A null id is always reported, but an id of 0 is
                                                // reported only outside a pre-migration check, so 0
                                                // is accepted before migration.
                                                if ((rdr.IsDBNull(tableField.Key)) || ((rdr.GetInt32Safe(tableField.Key) == 0) && (!IsPreMigrationHealthCheck)))
                                                {
                                                    if (state_is_stub)
                                                        HealthCheckerFeedback.LogTableWarning("hdiscp", rdr, "Field 'hdiscp.id' value is empty but should have a value", "hd_code", "Discipline Code", isFirstReport);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("hdiscp", rdr, "Field 'hdiscp.id' value is empty but should have a value", "hd_code", "Discipline Code", isFirstReport);
                                                    // Once any error is logged, isFirstReport stays
                                                    // false for the rest of the scan, including later
                                                    // rows.
                                                    isFirstReport = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.TableFieldEmptyCheck))
                                            {
                                                // A date counts as empty when it is null or equal to
                                                // VariantBlankDate, which is cast to DateTime for
                                                // the comparison.
                                                if ((rdr.IsDBNull(tableField.Key)) || (rdr.GetDateTime(tableField.Key) == (DateTime)VariantBlankDate))
                                                {
                                                    if (state_is_stub)
                                                        HealthCheckerFeedback.LogTableWarning("hdiscp", rdr, "Field 'hdiscp.datecreated' value is empty but should have a value", "hd_code", "Discipline Code", isFirstReport);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("hdiscp", rdr, "Field 'hdiscp.datecreated' value is empty but should have a value", "hd_code", "Discipline Code", isFirstReport);
                                                    isFirstReport = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.TableFieldEmptyCheck))
                                            {
                                                if ((rdr.IsDBNull(tableField.Key)) || (rdr.GetDateTime(tableField.Key) == (DateTime)VariantBlankDate))
                                                {
                                                    if (state_is_stub)
                                                        HealthCheckerFeedback.LogTableWarning("hdiscp", rdr, "Field 'hdiscp.datemodified' value is empty but should have a value", "hd_code", "Discipline Code", isFirstReport);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("hdiscp", rdr, "Field 'hdiscp.datemodified' value is empty but should have a value", "hd_code", "Discipline Code", isFirstReport);
                                                    isFirstReport = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.TableFieldEmptyCheck))
                                            {
                                                // State counts as empty when it is null or when
                                                // GetInt16Safe returns 0.
                                                if ((rdr.IsDBNull(tableField.Key)) || (rdr.GetInt16Safe(tableField.Key) == 0))
                                                {
                                                    if (state_is_stub)
                                                        HealthCheckerFeedback.LogTableWarning("hdiscp", rdr, "Field 'hdiscp.state' value is empty but should have a value", "hd_code", "Discipline Code", isFirstReport);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("hdiscp", rdr, "Field 'hdiscp.state' value is empty but should have a value", "hd_code", "Discipline Code", isFirstReport);
                                                    isFirstReport = false;
                                                }
                                            }
                                            break;
                                        case "hd_code":
                                            if (DoCheckRule(HealthCheckerRuleTypes.TableFieldEmptyCheck))
                                            {
                                                // The code counts as empty when it is null or when
                                                // GetStringSafe returns an empty string.
                                                if ((rdr.IsDBNull(tableField.Key)) || (rdr.GetStringSafe(tableField.Key) == ""))
                                                {
                                                    if (state_is_stub)
                                                        HealthCheckerFeedback.LogTableWarning("hdiscp", rdr, "Field 'hdiscp.hd_code' value is empty but should have a value", "hd_code", "Discipline Code", isFirstReport);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("hdiscp", rdr, "Field 'hdiscp.hd_code' value is empty but should have a value", "hd_code", "Discipline Code", isFirstReport);
                                                    isFirstReport = false;
                                                }
                                            }
                                            break;
                                        case "hd_desc":
                                            if (DoCheckRule(HealthCheckerRuleTypes.TableFieldEmptyCheck))
                                            {
                                                // The description uses the same emptiness test as
                                                // hd_code.
                                                if ((rdr.IsDBNull(tableField.Key)) || (rdr.GetStringSafe(tableField.Key) == ""))
                                                {
                                                    if (state_is_stub)
                                                        HealthCheckerFeedback.LogTableWarning("hdiscp", rdr, "Field 'hdiscp.hd_desc' value is empty but should have a value", "hd_code", "Discipline Code", isFirstReport);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("hdiscp", rdr, "Field 'hdiscp.hd_desc' value is empty but should have a value", "hd_code", "Discipline Code", isFirstReport);
                                                    isFirstReport = false;
                                                }
                                            }
                                            break;
                                    }
                                }
                            }

                        }

                        // The reader is closed before the duplicate queries below open their own
                        // readers.
                        rdr.Close();
                        rdr = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.hdiscp,Summary,Invalid values");
                }

                // The duplicate checks run as separate GROUP BY queries, so they do not depend on
                // how many rows the scan above reached.
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateValueCheck))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.hdiscp,Summary,Duplicates");

                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (fieldsInTable.Contains("hd_code")))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Returns one row per hd_code value that occurs more than once, together
                        // with its count, so each duplicated value is reported once however many
                        // copies exist.
                        SqlDataReader rdrHCode = Database.GetDataReader("SELECT [hd_code], count(*) FROM [hdiscp] GROUP BY [hd_code] HAVING count(*) > 1", "hdiscp", "");
                        if (rdrHCode != null)
                        {
                            Int32 batchReportCounter = 0;
                            // This loop does not poll cancellation between rows; only the check
                            // before the query can stop it.
                            while (rdrHCode.Read())
                            {
                                // Passing batchReportCounter == 0 marks the first report and then
                                // every 100000th one, so rows 0, 100000 and 200000 get true. This
                                // flag is separate from the scan's isFirstReport.
                                HealthCheckerFeedback.LogTableError("hdiscp", rdrHCode, "Duplicate values '" + rdrHCode.GetExpression("hd_code") + "' found in 'hd_code'. This should be unique.", "hd_code", "Discipline Code", batchReportCounter == 0);
                                batchReportCounter++;
                                if (batchReportCounter == 100000) batchReportCounter = 0;
                            }
                            rdrHCode.Close();
                            rdrHCode = null;
                        }
                    }

                    // The id duplicate check is skipped during a pre-migration check, which is
                    // consistent with the emptiness rule above that tolerates an id of 0 at that
                    // stage.
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (! IsPreMigrationHealthCheck) && (fieldsInTable.Contains("id")))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        SqlDataReader rdrId = Database.GetDataReader("SELECT [id], count(*) FROM [hdiscp] GROUP BY [id] HAVING count(*) > 1", "hdiscp", "");
                        if (rdrId != null)
                        {
                            Int32 batchReportCounter = 0;
                            while (rdrId.Read())
                            {
                                // Reports each duplicated id once, keyed by id rather than
                                // hd_code, with the same every-100000th first-report flag as the
                                // hd_code loop.
                                HealthCheckerFeedback.LogTableError("hdiscp", rdrId, "Duplicate values '" + rdrId.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", batchReportCounter == 0);
                                batchReportCounter++;
                                if (batchReportCounter == 100000) batchReportCounter = 0;
                            }
                            rdrId.Close();
                            rdrId = null;
                        }
                    }

                    // Ends the duplicates timer even when cancellation or missing columns skipped
                    // both queries.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.hdiscp,Summary,Duplicates");
                }
            }

            // Closes the phase opened by LogPhaseStart, including when the table was not found.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
