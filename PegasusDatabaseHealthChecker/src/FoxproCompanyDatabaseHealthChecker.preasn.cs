/*
 * Checks the preasn table of a company database for bad values and duplicate keys, and reports
 * each problem through HealthCheckerFeedback. When the table exists, its field names decide which
 * checks apply. One pass over every record looks for unreadable 'id' text, very old dates and
 * empty required fields, then separate grouped queries look for repeated 'po_code' and 'id'
 * values. Rule switches from DoCheckRule and the IsPreMigrationHealthCheck flag narrow what is
 * checked. Cancellation stops work between rows and before each duplicate query, and phase start
 * and end messages bracket everything, even when the table is missing.
 */
namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    using System;
    using System.Collections.Generic;
    using System.Data.OleDb;
    using System.Linq;
    using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
    using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
    using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
    using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

    /// <summary>
    /// Health Checker for the Company Foxpro tables
    /// </summary>
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs the checks in a fixed order: the value scan, then po_code duplicates, then id
        /// duplicates. Each reader is closed before the next query opens its own, and a missing
        /// table still produces a phase start and a phase end with nothing between them.
        /// </summary>
        private void ValidateTable_preasn()
        {
            HealthCheckerFeedback.LogPhaseStart("Table preasn", "preasn", "Reasons for Holding");

            // Every later step depends on the field list, so an absent table yields only the phase
            // start and end messages.
            if (this.Database.DoesTableExist("preasn"))
            {
                // A column absent from this array is skipped by every check below, so a table
                // lacking some of these columns is checked only for the ones it has.
                string[] fields = this.Database.GetAllFieldNames("preasn");

                var textNotNull = new List<string>();
                // 'id' is read as text only when the TextNotNull rule is on; an
                // InvalidOperationException while reading it marks the field, and its empty-value
                // check is then skipped for that row.
                if (this.DoCheckRule(HealthCheckerRuleTypes.TextNotNull) && fields.Contains("id")) textNotNull.Add("id");

                var dateNotNull = new List<KeyValuePair<int, string>>();
                // Ordinals are the field's position plus one because the scan query puts recno in
                // column 0 ahead of the table's columns; for example, 'datecreated' at index 1 in
                // the field list is read from reader column 2.
                if (this.DoCheckRule(HealthCheckerRuleTypes.DateNotNull) && fields.Contains("datecreated")) dateNotNull.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (this.DoCheckRule(HealthCheckerRuleTypes.DateNotNull) && fields.Contains("datemodified")) dateNotNull.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));

                var invalidValues = new List<KeyValuePair<int, string>>();
                // These six fields are listed whenever they are present, regardless of rules;
                // whether each is actually checked is decided per row by RuleCheckNulls inside the
                // switch below.
                if (fields.Contains("id")) invalidValues.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("id") + 1, "id"));
                if (fields.Contains("datecreated")) invalidValues.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fields.Contains("datemodified")) invalidValues.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (fields.Contains("state")) invalidValues.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("state") + 1, "state"));
                if (fields.Contains("po_code")) invalidValues.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("po_code") + 1, "po_code"));
                if (fields.Contains("po_desc")) invalidValues.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("po_desc") + 1, "po_desc"));

                // Because invalidValues receives every key field that is present, a table with any
                // of these columns is scanned even when every rule is off.
                if (textNotNull.Count > 0 || dateNotNull.Count > 0 || invalidValues.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.preasn,Summary,Invalid values");

                    // RecNo() fills column 0 with each row's record number, shifting all table
                    // columns one ordinal to the right, as the +1 offsets above expect.
                    OleDbDataReader reader = this.Database.GetDataReader("SELECT RecNo() as recno, * FROM preasn", "preasn");

                    // A null reader skips the scan, but the end time below is still logged.
                    if (reader != null)
                    {
                        int recordCounter = 0;
                        bool firstRow = true;
                        int progressCounter = 0;
                        string rawValue = string.Empty;

                        // Cancellation is tested before each row, so a cancelled run stops after
                        // the current record and still closes the reader.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // Fields that could not be read on this row; the empty-value checks
                            // skip them so that one bad value is not reported twice.
                            var errorFields = new List<string>();

                            foreach (string fieldName in textNotNull)
                            {
                                try
                                {
                                    // The value is read only to see whether the provider can
                                    // convert it; the text itself is not examined.
                                    rawValue = reader[fieldName].ToString();
                                }
                                catch (InvalidOperationException opEx)
                                {
                                    // The provider's Decimal message gets a plainer explanation,
                                    // while any other InvalidOperationException has its own
                                    // message appended.
                                    if (opEx.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("preasn", reader, "Cannot read value from 'preasn." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "po_code", "Reason", firstRow);
                                    else
                                        HealthCheckerFeedback.LogTableError("preasn", reader, "Cannot read value from 'preasn." + fieldName + "'. Reason: " + opEx.Message + ".", "po_code", "Reason", firstRow);

                                    // Only this exception type marks the field as unreadable; the
                                    // general catch below logs the error but leaves the field
                                    // eligible for the empty-value check.
                                    errorFields.Add(fieldName);
                                    firstRow = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("preasn", reader, "Cannot read value from 'preasn." + fieldName + "'. Reason: " + ex.Message + ".", "po_code", "Reason", firstRow);
                                    firstRow = false;
                                }

                                // The counter advances once per text field read, so with 'id' as
                                // the only entry, a batch message appears every 100,000 rows,
                                // numbered 1, 2, 3 and so on; with TextNotNull off, no batch
                                // messages appear.
                                recordCounter++;
                                if (recordCounter == 100000)
                                {
                                    progressCounter++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", progressCounter));
                                    recordCounter = 0;
                                }
                            }

                            foreach (KeyValuePair<int, string> fieldColumn in dateNotNull)
                            {
                                // Only years before 1899 are examined: a 1700 date becomes an
                                // error and an 1800 date a warning, while a 1950 date is not
                                // reported.
                                if (!reader.IsDBNull(fieldColumn.Key) && reader.GetDateTime(fieldColumn.Key).Year < 1899)
                                {
                                    DateTime field = reader.GetDateTime(fieldColumn.Key);

                                    //If the year is < 1753 raise an error as this is not a valid date
                                    if (field.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("preasn", reader, "Invalid date '" + field.ToString("dd/MM/yyyy") + "' in field '" + fieldColumn.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("preasn", reader, "Suspect date '" + field.ToString("dd/MM/yyyy") + "' in field '" + fieldColumn.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }


                            // A state that prints as exactly "2" turns every empty-field problem
                            // on this row from an error into a warning; a null state prints as
                            // empty text, so it stays an error, as does any row when there is no
                            // 'state' column.
                            bool isPosted = fields.Contains("state") && reader["state"].ToString() == "2";

                            foreach (KeyValuePair<int, string> fieldColumn in invalidValues)
                            {
                                // Skips fields whose text read already failed on this row.
                                if (!errorFields.Contains(fieldColumn.Value))
                                {
                                    switch (fieldColumn.Value)
                                    {
                                        case "id":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.RuleCheckNulls))
                                            {
                                                // An id is empty when it is null, or when it is zero
                                                // outside a pre-migration check; during a
                                                // pre-migration check a zero id is accepted and only
                                                // null is reported.
                                                if ((!reader.IsDBNull(fieldColumn.Key) && reader.GetDecimalSafe(fieldColumn.Key) == 0 && !this.IsPreMigrationHealthCheck) || reader.IsDBNull(fieldColumn.Key))
                                                {
                                                    if (isPosted)
                                                        HealthCheckerFeedback.LogTableWarning("preasn", reader, "Field 'preasn.id' value is empty but should have a value", "po_code", "Reason", firstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("preasn", reader, "Field 'preasn.id' value is empty but should have a value", "po_code", "Reason", firstRow);


                                                    // firstRow is cleared after the first problem logged
                                                    // in this scan and is never reset, so later calls
                                                    // pass false; the date checks above pass true
                                                    // regardless.
                                                    firstRow = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.RuleCheckNulls))
                                            {
                                                // A date counts as empty when it is null or equal to
                                                // VariantBlankDate.
                                                if ((!reader.IsDBNull(fieldColumn.Key) && reader.GetDateTime(fieldColumn.Key) == this.VariantBlankDate) || reader.IsDBNull(fieldColumn.Key))
                                                {
                                                    if (isPosted)
                                                        HealthCheckerFeedback.LogTableWarning("preasn", reader, "Field 'preasn.datecreated' value is empty but should have a value", "po_code", "Reason", firstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("preasn", reader, "Field 'preasn.datecreated' value is empty but should have a value", "po_code", "Reason", firstRow);
                                                    firstRow = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.RuleCheckNulls))
                                            {
                                                if ((!reader.IsDBNull(fieldColumn.Key) && reader.GetDateTime(fieldColumn.Key) == this.VariantBlankDate) || reader.IsDBNull(fieldColumn.Key))
                                                {
                                                    if (isPosted)
                                                        HealthCheckerFeedback.LogTableWarning("preasn", reader, "Field 'preasn.datemodified' value is empty but should have a value", "po_code", "Reason", firstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("preasn", reader, "Field 'preasn.datemodified' value is empty but should have a value", "po_code", "Reason", firstRow);
                                                    firstRow = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.RuleCheckNulls))
                                            {
                                                // A state of null or 0 counts as empty; a null state
                                                // also makes isPosted false, so that case is always
                                                // logged as an error.
                                                if ((!reader.IsDBNull(fieldColumn.Key) && reader.GetInt16Safe(fieldColumn.Key) == 0) || reader.IsDBNull(fieldColumn.Key))
                                                {
                                                    if (isPosted)
                                                        HealthCheckerFeedback.LogTableWarning("preasn", reader, "Field 'preasn.state' value is empty but should have a value", "po_code", "Reason", firstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("preasn", reader, "Field 'preasn.state' value is empty but should have a value", "po_code", "Reason", firstRow);
                                                    firstRow = false;
                                                }
                                            }
                                            break;
                                        case "po_code":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.RuleCheckNulls))
                                            {
                                                // Codes and descriptions count as empty when they
                                                // are null or read back as an empty string.
                                                if ((!reader.IsDBNull(fieldColumn.Key) && reader.GetStringSafe(fieldColumn.Key) == "") || reader.IsDBNull(fieldColumn.Key))
                                                {
                                                    if (isPosted)
                                                        HealthCheckerFeedback.LogTableWarning("preasn", reader, "Field 'preasn.po_code' value is empty but should have a value", "po_code", "Reason", firstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("preasn", reader, "Field 'preasn.po_code' value is empty but should have a value", "po_code", "Reason", firstRow);
                                                    firstRow = false;
                                                }
                                            }
                                            break;
                                        case "po_desc":
                                            if (this.DoCheckRule(HealthCheckerRuleTypes.RuleCheckNulls))
                                            {
                                                if ((!reader.IsDBNull(fieldColumn.Key) && reader.GetStringSafe(fieldColumn.Key) == "") || reader.IsDBNull(fieldColumn.Key))
                                                {
                                                    if (isPosted)
                                                        HealthCheckerFeedback.LogTableWarning("preasn", reader, "Field 'preasn.po_desc' value is empty but should have a value", "po_code", "Reason", firstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("preasn", reader, "Field 'preasn.po_desc' value is empty but should have a value", "po_code", "Reason", firstRow);
                                                    firstRow = false;
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // Closing here, before the duplicate queries run, keeps only one reader
                        // open at a time.
                        reader.Close();
                        reader = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.preasn,Summary,Invalid values");
                }

                // The duplicate checks run only under RuleCheckDuplicateKeyFields and do not
                // depend on the scan above; cancellation is tested before each query but not
                // inside their read loops.
                if (this.DoCheckRule(HealthCheckerRuleTypes.RuleCheckDuplicateKeyFields))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.preasn,Summary,Duplicates");

                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        if (fields.Contains("po_code"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                            // Each result row is one repeated po_code with its count; values that
                            // occur only once are removed by HAVING.
                            OleDbDataReader reader = this.Database.GetDataReader("SELECT po_code, count(*) FROM preasn GROUP BY po_code HAVING count(*) > 1", "preasn");

                            if (reader != null)
                            {
                                int recordCounter = 0;

                                while (reader.Read())
                                {
                                    // The last argument is true for the first duplicate and again
                                    // after every 100,000, because the counter wraps to 0; entries
                                    // 1 and 100,001 pass true, and the rest pass false.
                                    HealthCheckerFeedback.LogTableError("preasn", reader, "Duplicate values '" + reader.GetExpression("po_code") + "' found in 'po_code'. This should be unique.", "po_code", "Reason", recordCounter == 0);
                                    recordCounter++;

                                    if (recordCounter == 100000)
                                        recordCounter = 0;
                                }

                                reader.Close();
                                reader = null;
                            }
                        }
                    }

                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                    {
                        // Duplicate ids are not looked for during a pre-migration check, in line
                        // with the scan, which also accepts zero ids then.
                        if (!this.IsPreMigrationHealthCheck && fields.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                            OleDbDataReader reader = this.Database.GetDataReader("SELECT id, count(*) FROM preasn GROUP BY id HAVING count(*) > 1", "preasn");

                            if (reader != null)
                            {
                                int recordCounter = 0;

                                while (reader.Read())
                                {
                                    // The same first-entry flag pattern as for po_code applies
                                    // here, with 'id' named as the key column in each report.
                                    HealthCheckerFeedback.LogTableError("preasn", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", recordCounter == 0);
                                    recordCounter++;

                                    if (recordCounter == 100000)
                                        recordCounter = 0;
                                }

                                reader.Close();
                                reader = null;
                            }
                        }
                    }

                    // The end time is logged even when the run was cancelled, pairing it with the
                    // start time above.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.preasn,Summary,Duplicates");
                }
            }

            // Reached whether or not the table exists, closing the phase opened at the start.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
