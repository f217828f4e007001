/*
 * Checks the hjhtrn table for bad data and logs what it finds through HealthCheckerFeedback. When
 * the table exists, it reads the table's field list and works out which penny, date, mandatory and
 * bounds checks apply, then reads every row once through one data reader, logging errors and
 * warnings per row. After that scan it runs a grouped query for repeated id values and four
 * left-outer-join queries that find child rows whose foreign key has no parent in wdept, wparm,
 * hjobs or wname. Each stage runs only if DoCheckRule allows it and the field is present, and each
 * checks the cancellation flag before it starts. The whole run sits between LogPhaseStart and
 * LogPhaseEnd.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class FoxproCompanyDatabaseHealthChecker
    {
        /// <summary>
        /// Runs every check for hjhtrn in a fixed order: a row-by-row scan for invalid values, then
        /// the duplicate id query, then the orphan queries. Nothing is returned, and all findings
        /// go to HealthCheckerFeedback.
        /// </summary>
        private void ValidateTable_hjhtrn()
        {
            // Opens the feedback phase for this table, which LogPhaseEnd at the bottom closes
            // whether or not the table exists.
            HealthCheckerFeedback.LogPhaseStart("Table hjhtrn", "hjhtrn", "Job Details");

            // If the table is absent, every check is skipped and only the phase start and end are
            // logged.
            if (Database.DoesTableExist("hjhtrn"))
            {
                // Every later check tests this list first, so a field the table lacks is left out
                // of the checks rather than causing a read failure.
                var fieldNames = this.Database.GetAllFieldNames("hjhtrn");

                // Penny fields are read by name and converted to text, to catch numeric values the
                // provider cannot turn into a decimal. A field joins the list only if the Penny
                // rule is on and the table has the field.
                var pennyFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.Penny) && fieldNames.Contains("id")) pennyFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.Penny) && fieldNames.Contains("hj_hours")) pennyFields.Add("hj_hours");
                if (DoCheckRule(HealthCheckerRuleTypes.Penny) && fieldNames.Contains("hj_holent")) pennyFields.Add("hj_holent");
                if (DoCheckRule(HealthCheckerRuleTypes.Penny) && fieldNames.Contains("hj_drate")) pennyFields.Add("hj_drate");

                // find the index of each date field
                var dateFields = new List<KeyValuePair<int, string>>();
                // Each entry pairs a reader column ordinal with a field name. The +1 allows for
                // the recno column that the scan query puts before all table fields, so a field at
                // list position 3 is read from reader column 4.
                if (DoCheckRule(HealthCheckerRuleTypes.DateValidation) && fieldNames.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateValidation) && fieldNames.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateValidation) && fieldNames.Contains("hj_fdate")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hj_fdate") + 1, "hj_fdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateValidation) && fieldNames.Contains("hj_tdate")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hj_tdate") + 1, "hj_tdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateValidation) && fieldNames.Contains("hj_lstrev")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hj_lstrev") + 1, "hj_lstrev"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateValidation) && fieldNames.Contains("hj_nextrev")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hj_nextrev") + 1, "hj_nextrev"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateValidation) && fieldNames.Contains("sq_crdate")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateValidation) && fieldNames.Contains("sq_amdate")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));

                // Mandatory and bounds candidates are collected without any rule test. Each case
                // in the switch below tests its own rule (MandatoryFields, BoundsChecks or
                // OpportunityChecks), so one field can be checked under one rule and not another.
                var compulsoryFields = new List<KeyValuePair<int, string>>();
                if (fieldNames.Contains("id")) compulsoryFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));
                if (fieldNames.Contains("datecreated")) compulsoryFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fieldNames.Contains("datemodified")) compulsoryFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (fieldNames.Contains("state")) compulsoryFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));
                if (fieldNames.Contains("hj_ref")) compulsoryFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hj_ref") + 1, "hj_ref"));
                if (fieldNames.Contains("hj_hours")) compulsoryFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hj_hours") + 1, "hj_hours"));
                if (fieldNames.Contains("hj_holent")) compulsoryFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hj_holent") + 1, "hj_holent"));
                if (fieldNames.Contains("hj_drate")) compulsoryFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hj_drate") + 1, "hj_drate"));

                // If no field needs a row-level check, the full-table scan is skipped and no
                // timing is logged for it.
                if (pennyFields.Count > 0 || dateFields.Count > 0 || compulsoryFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values");

                    // The same key string is passed to LogEndTime after the scan, so both calls
                    // must use identical text for the timing to pair up.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.hjhtrn,Summary,Invalid values");

                    // RecNo() is selected first so each logged row can be traced to its record
                    // position. This is also why every stored ordinal is one higher than the
                    // field's position in fieldNames.
                    var reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM hjhtrn", "hjhtrn");
                    // A null reader means the query could not be opened. The scan is then skipped,
                    // but the end time is still logged below.
                    if (reader != null)
                    {
                        // recordCount drives the batch progress messages, batch numbers them, and
                        // writeHeader stays true until the first error or warning that uses it has
                        // been logged.
                        int recordCount = 0;
                        bool writeHeader = true;
                        int batch = 0;
                        string lastValue = string.Empty;

                        // Cancellation is checked before each row, so a cancelled run stops
                        // between rows and the reader is still closed below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // This list is built fresh for each row and holds the penny fields
                            // whose value threw an InvalidOperationException on this row. The
                            // mandatory and bounds checks below skip those fields, so an
                            // unreadable decimal is reported once and not read again.
                            var badPennyFields = new List<string>();

                            foreach (var fieldName in pennyFields)
                            {
                                try
                                {
                                    // Reading the value and converting it to text is what raises
                                    // the provider error when a stored number cannot be read. The
                                    // text itself is not used afterwards.
                                    lastValue = reader[fieldName].ToString();
                                }
                                catch (InvalidOperationException e)
                                {
                                    // This message prefix is the provider's wording for a decimal
                                    // it cannot read, so it gets a plainer explanation that the
                                    // value is probably too large for the field. Any other
                                    // InvalidOperationException is reported with its own message.
                                    if (e.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("hjhtrn", reader, $"Cannot read value from 'hjhtrn.{fieldName}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", writeHeader);
                                    else
                                        HealthCheckerFeedback.LogTableError("hjhtrn", reader, $"Cannot read value from 'hjhtrn.{fieldName}'. Reason: {e.Message}.", "id", "Unique ID", writeHeader);
                                    // Only this catch marks the field as bad. A field that fails
                                    // with any other exception type is still passed to the
                                    // mandatory and bounds checks for this row.
                                    badPennyFields.Add(fieldName);
                                    writeHeader = false;
                                }
                                catch (Exception e)
                                {
                                    // Other read failures are logged with their message, but the
                                    // field is not added to badPennyFields.
                                    HealthCheckerFeedback.LogTableError("hjhtrn", reader, $"Cannot read value from 'hjhtrn.{fieldName}'. Reason: {e.Message}.", "id", "Unique ID", writeHeader);
                                    writeHeader = false;
                                }

                                // The counter goes up once for each penny field read, not once per
                                // row. With two penny fields, for example, the first batch message
                                // appears after 50000 rows, when the counter reaches 100000 and is
                                // reset to zero.
                                recordCount++;
                                if (recordCount == 100000)
                                {
                                    batch++;
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {batch}");
                                    recordCount = 0;
                                }
                            }

                            // Each date field that holds a value before 1899 is reported. Null
                            // dates are not checked here; the mandatory checks below deal with
                            // empty dates.
                            foreach (var keyPair in dateFields)
                            {
                                // IsDBNull is tested first, so GetDateTime is never called on a
                                // null column.
                                if (!(reader.IsDBNull(keyPair.Key)) && reader.GetDateTime(keyPair.Key).Year < 1899)
                                {
                                    var d = reader.GetDateTime(keyPair.Key);
                                    // Years before 1753 are logged as errors, and years from 1753
                                    // to 1898 as warnings. For example, 1700 gives an error, 1850
                                    // a warning, and 1950 nothing.
                                    if (d.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("hjhtrn", reader, "Invalid date '" + d.ToString("dd/MM/yyyy") +
                                                                                "' in field '" + keyPair.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("hjhtrn", reader, "Suspect date '" + d.ToString("dd/MM/yyyy") +
                                                                                  "' in field '" + keyPair.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // A row whose state reads as "2" is treated more leniently: its empty
                            // mandatory fields are logged as warnings instead of errors. If the
                            // table has no state field, this is always false.
                            bool isCashBookTransaction = fieldNames.Contains("state") && reader["state"].ToString() == "2";
                            // Each compulsory field is looked up by its reader ordinal and
                            // dispatched on its name, so only the field names listed in the switch
                            // are ever checked.
                            foreach (var keyPair in compulsoryFields)
                            {
                                if (!badPennyFields.Contains(keyPair.Value))
                                {
                                    switch (keyPair.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFields))
                                            {
                                                // Because && binds tighter than ||, a null id is
                                                // always flagged, but an id of zero is flagged only
                                                // when this is not a pre-migration check. For
                                                // example, id 0 in a pre-migration run passes, while
                                                // a null id fails either way.
                                                if (reader.IsDBNull(keyPair.Key) || reader.GetDecimalSafe(keyPair.Key) == 0 && !IsPreMigrationHealthCheck)
                                                {
                                                    if (isCashBookTransaction)
                                                        HealthCheckerFeedback.LogTableWarning("hjhtrn", reader, "Field 'hjhtrn.id' value is empty but should have a value", "id", "Unique ID", writeHeader);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("hjhtrn", reader, "Field 'hjhtrn.id' value is empty but should have a value", "id", "Unique ID", writeHeader);
                                                    writeHeader = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFields))
                                            {
                                                // A date counts as empty if it is null or equals
                                                // VariantBlankDate, so both forms of a blank date
                                                // are caught.
                                                if (reader.IsDBNull(keyPair.Key) || reader.GetDateTime(keyPair.Key) == VariantBlankDate)
                                                {
                                                    if (isCashBookTransaction)
                                                        HealthCheckerFeedback.LogTableWarning("hjhtrn", reader, "Field 'hjhtrn.datecreated' value is empty but should have a value", "id", "Unique ID", writeHeader);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("hjhtrn", reader, "Field 'hjhtrn.datecreated' value is empty but should have a value", "id", "Unique ID", writeHeader);
                                                    writeHeader = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFields))
                                            {
                                                // Same test as datecreated: a null datemodified or
                                                // one equal to VariantBlankDate is logged.
                                                if (reader.IsDBNull(keyPair.Key) || reader.GetDateTime(keyPair.Key) == VariantBlankDate)
                                                {
                                                    if (isCashBookTransaction)
                                                        HealthCheckerFeedback.LogTableWarning("hjhtrn", reader, "Field 'hjhtrn.datemodified' value is empty but should have a value", "id", "Unique ID", writeHeader);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("hjhtrn", reader, "Field 'hjhtrn.datemodified' value is empty but should have a value", "id", "Unique ID", writeHeader);
                                                    writeHeader = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFields))
                                            {
                                                // The state field is read as a 16-bit integer, and a
                                                // value of zero counts as empty just as null does.
                                                if (reader.IsDBNull(keyPair.Key) || reader.GetInt16Safe(keyPair.Key) == 0)
                                                {
                                                    if (isCashBookTransaction)
                                                        HealthCheckerFeedback.LogTableWarning("hjhtrn", reader, "Field 'hjhtrn.state' value is empty but should have a value", "id", "Unique ID", writeHeader);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("hjhtrn", reader, "Field 'hjhtrn.state' value is empty but should have a value", "id", "Unique ID", writeHeader);
                                                    writeHeader = false;
                                                }
                                            }
                                            break;
                                        case "hj_ref":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFields))
                                            {
                                                // hj_ref is empty when it is null or reads back as a
                                                // zero-length string from GetStringSafe.
                                                if (reader.IsDBNull(keyPair.Key) || reader.GetStringSafe(keyPair.Key) == "")
                                                {
                                                    if (isCashBookTransaction)
                                                        HealthCheckerFeedback.LogTableWarning("hjhtrn", reader, "Field 'hjhtrn.hj_ref' value is empty but should have a value", "id", "Unique ID", writeHeader);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("hjhtrn", reader, "Field 'hjhtrn.hj_ref' value is empty but should have a value", "id", "Unique ID", writeHeader);
                                                    writeHeader = false;
                                                }
                                            }
                                            break;
                                        case "hj_hours":
                                            #region Bounds Checking min
                                            // The minimum-bound half runs under BoundsChecks,
                                            // while the maximum half below runs under
                                            // OpportunityChecks. Each half can be on or off
                                            // independently, and both only produce warnings.
                                            if (DoCheckRule(HealthCheckerRuleTypes.BoundsChecks))
                                            {
                                                if (!(reader.IsDBNull(keyPair.Key)))
                                                {
                                                    decimal value = reader.GetDecimalSafe(keyPair.Key);
                                                    decimal minimumValue = -9999;
                                                    // A zero value is never checked against either
                                                    // bound. The comparison itself is done by
                                                    // FieldValueIsLess on the reader column, and the
                                                    // message shows the decimal read just above.
                                                    if (value != 0 && reader.FieldValueIsLess(keyPair.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("hjhtrn", reader, $"Field 'hjhtrn.hj_hours' value '{value}' is less than the expected minimum value '{minimumValue}' for this field", "id", "Unique ID", writeHeader);
                                                        writeHeader = false;
                                                    }
                                                }
                                            }
                                            #endregion
                                            #region Bounds Checking max
                                            // The maximum for hj_hours is 99999. A value of 100000
                                            // logs a warning when OpportunityChecks is on, while
                                            // 99999 does not.
                                            if (DoCheckRule(HealthCheckerRuleTypes.OpportunityChecks))
                                            {
                                                if (!(reader.IsDBNull(keyPair.Key)))
                                                {
                                                    decimal value = reader.GetDecimalSafe(keyPair.Key);
                                                    decimal maximumValue = 99999;
                                                    // As with the minimum, a zero value is skipped
                                                    // before FieldValueIsGreater is called.
                                                    if (value != 0 && reader.FieldValueIsGreater(keyPair.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("hjhtrn", reader, $"Field 'hjhtrn.hj_hours' value '{value}' is greater than the expected maximum value '{maximumValue}' for this field", "id", "Unique ID", writeHeader);
                                                        writeHeader = false;
                                                    }
                                                }
                                            }
                                            #endregion
                                            break;
                                        case "hj_holent":
                                            #region Bounds Checking min
                                            // hj_holent uses the same limits and rule split as
                                            // hj_hours: warn below -9999 under BoundsChecks, and
                                            // above 99999 under OpportunityChecks.
                                            if (DoCheckRule(HealthCheckerRuleTypes.BoundsChecks))
                                            {
                                                if (!(reader.IsDBNull(keyPair.Key)))
                                                {
                                                    decimal value = reader.GetDecimalSafe(keyPair.Key);
                                                    decimal minimumValue = -9999;
                                                    if (value != 0 && reader.FieldValueIsLess(keyPair.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("hjhtrn", reader, $"Field 'hjhtrn.hj_holent' value '{value}' is less than the expected minimum value '{minimumValue}' for this field", "id", "Unique ID", writeHeader);
                                                        writeHeader = false;
                                                    }
                                                }
                                            }
                                            #endregion
                                            #region Bounds Checking max
                                            if (DoCheckRule(HealthCheckerRuleTypes.OpportunityChecks))
                                            {
                                                if (!(reader.IsDBNull(keyPair.Key)))
                                                {
                                                    decimal value = reader.GetDecimalSafe(keyPair.Key);
                                                    decimal maximumValue = 99999;
                                                    if (value != 0 && reader.FieldValueIsGreater(keyPair.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("hjhtrn", reader, $"Field 'hjhtrn.hj_holent' value '{value}' is greater than the expected maximum value '{maximumValue}' for this field", "id", "Unique ID", writeHeader);
                                                        writeHeader = false;
                                                    }
                                                }
                                            }
                                            #endregion
                                            break;
                                        case "hj_drate":
                                            #region Bounds Checking min
                                            // hj_drate allows a wider range than the hour fields:
                                            // warnings are logged only below -999999 or above
                                            // 9999999.
                                            if (DoCheckRule(HealthCheckerRuleTypes.BoundsChecks))
                                            {
                                                if (!(reader.IsDBNull(keyPair.Key)))
                                                {
                                                    decimal value = reader.GetDecimalSafe(keyPair.Key);
                                                    decimal minimumValue = -999999;
                                                    if (value != 0 && reader.FieldValueIsLess(keyPair.Key, minimumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("hjhtrn", reader, $"Field 'hjhtrn.hj_drate' value '{value}' is less than the expected minimum value '{minimumValue}' for this field", "id", "Unique ID", writeHeader);
                                                        writeHeader = false;
                                                    }
                                                }
                                            }
                                            #endregion
                                            #region Bounds Checking max
                                            if (DoCheckRule(HealthCheckerRuleTypes.OpportunityChecks))
                                            {
                                                if (!(reader.IsDBNull(keyPair.Key)))
                                                {
                                                    decimal value = reader.GetDecimalSafe(keyPair.Key);
                                                    // For example, a rate of 10000000 exceeds this
                                                    // maximum and is logged, while 9999999 is accepted.
                                                    decimal maximumValue = 9999999;
                                                    if (value != 0 && reader.FieldValueIsGreater(keyPair.Key, maximumValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("hjhtrn", reader, $"Field 'hjhtrn.hj_drate' value '{value}' is greater than the expected maximum value '{maximumValue}' for this field", "id", "Unique ID", writeHeader);
                                                        writeHeader = false;
                                                    }
                                                }
                                            }
                                            #endregion
                                            break;
                                    }
                                }
                            }
                        }

                        // The reader is closed after the loop, whether the loop ended at the last
                        // row or on cancellation.
                        reader.Close();
                        reader = null;
                    }
                    // This end time is logged even when the reader could not be opened, so the
                    // start and end keys always pair up once the scan stage has begun.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.hjhtrn,Summary,Invalid values");
                }

                // Duplicate timing is logged whenever UniquenessChecks is on, even if the query
                // itself is then skipped for cancellation, a pre-migration check or a missing id
                // field.
                if (DoCheckRule(HealthCheckerRuleTypes.UniquenessChecks))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.hjhtrn,Summary,Duplicates");

                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Each row returned is one id value that appears more than once. Because
                        // the query groups by id, an id stored three times still gives a single
                        // row.
                        var reader = Database.GetDataReader("SELECT id, count(*) FROM hjhtrn GROUP BY id HAVING count(*) > 1", "hjhtrn");
                        if (reader != null)
                        {
                            int recordCount = 0;
                            // This loop does not check for cancellation, so once the duplicate
                            // query has started, all of its rows are logged.
                            while (reader.Read())
                            {
                                // The header flag is true for the first row returned, and again
                                // each time the counter wraps to zero. With 100001 duplicate ids,
                                // rows 1 and 100001 are both logged with a header.
                                HealthCheckerFeedback.LogTableError("hjhtrn", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", recordCount == 0);

                                recordCount++;
                                if (recordCount == 100000)
                                    recordCount = 0;
                            }
                            reader.Close();
                            reader = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.hjhtrn,Summary,Duplicates");
                }

                // Four orphan checks follow, all built the same way. Each runs only if the child
                // field exists in hjhtrn and the parent field exists in the parent table, and each
                // is timed under its own key.
                if (DoCheckRule(HealthCheckerRuleTypes.OrphanCleanLeftOuterJoinChecks))
                {
                    // hjhtrn
                    #region Orphan Check hjhtrn.hj_dept -> wdept.wa_dept

                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("hj_dept"))
                    {
                        // Timing for this check starts before the parent field is confirmed, so
                        // the end time is logged even if the query is skipped.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.hjhtrn,wdept,Orphans");

                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // The parent table's fields are fetched so the join is attempted only when
                        // wdept really has wa_dept. Otherwise the check logs its timing and does
                        // nothing else.
                        var parentFieldNames = this.Database.GetAllFieldNames("wdept", "hjhtrn");
                        if (parentFieldNames.Contains("wa_dept"))
                        {
                            // The left outer join keeps every hjhtrn row. A row whose hj_dept
                            // matches no wa_dept has a null parent column and is selected. Rows
                            // with an empty hj_dept are excluded, so a blank department is not
                            // reported as an orphan.
                            var reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM hjhtrn child LEFT OUTER JOIN wdept parent on child.hj_dept == parent.wa_dept where IsNull(parent.wa_dept) and (child.hj_dept != \"\") ", "hjhtrn");
                            if (reader != null)
                            {
                                int recordCount = 0;
                                while (reader.Read())
                                {
                                    // The foreign key is shown through ToKeyDisplayText so the
                                    // message displays it as a key. The header is requested for
                                    // the first orphan and again after each wrap of the counter at
                                    // 100000.
                                    HealthCheckerFeedback.LogTableError("hjhtrn", reader, "Referential integrity issue. No matching record can be found in 'wdept' for foreign key '" + reader["hj_dept"].ToKeyDisplayText() + "'", "id", "Unique ID", recordCount == 0);

                                    recordCount++;
                                    if (recordCount == 100000)
                                        recordCount = 0;
                                }
                                reader.Close();
                                reader = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.hjhtrn,wdept,Orphans");
                    }
                    #endregion
                    #region Orphan Check hjhtrn.hj_group -> wparm.wp_group

                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("hj_group"))
                    {
                        // This check follows the same steps as the department check, with hj_group
                        // looked up against wparm.wp_group.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.hjhtrn,wparm,Orphans");

                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        var parentFieldNames = this.Database.GetAllFieldNames("wparm", "hjhtrn");
                        if (parentFieldNames.Contains("wp_group"))
                        {
                            // A row is an orphan here when its hj_group is not empty and no wparm
                            // row has that value in wp_group.
                            var reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM hjhtrn child LEFT OUTER JOIN wparm parent on child.hj_group == parent.wp_group where IsNull(parent.wp_group) and (child.hj_group != \"\") ", "hjhtrn");
                            if (reader != null)
                            {
                                int recordCount = 0;
                                while (reader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("hjhtrn", reader, "Referential integrity issue. No matching record can be found in 'wparm' for foreign key '" + reader["hj_group"].ToKeyDisplayText() + "'", "id", "Unique ID", recordCount == 0);

                                    recordCount++;
                                    if (recordCount == 100000)
                                        recordCount = 0;
                                }
                                reader.Close();
                                reader = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.hjhtrn,wparm,Orphans");
                    }
                    #endregion
                    #region Orphan Check hjhtrn.hj_jcode -> hjobs.hz_code

                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("hj_jcode"))
                    {
                        // This check follows the same steps, with the job code hj_jcode looked up
                        // against hjobs.hz_code.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.hjhtrn,hjobs,Orphans");

                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        var parentFieldNames = this.Database.GetAllFieldNames("hjobs", "hjhtrn");
                        if (parentFieldNames.Contains("hz_code"))
                        {
                            // A row is an orphan here when its hj_jcode is not empty and no hjobs
                            // row matches it on hz_code.
                            var reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM hjhtrn child LEFT OUTER JOIN hjobs parent on child.hj_jcode == parent.hz_code where IsNull(parent.hz_code) and (child.hj_jcode != \"\") ", "hjhtrn");
                            if (reader != null)
                            {
                                int recordCount = 0;
                                while (reader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("hjhtrn", reader, "Referential integrity issue. No matching record can be found in 'hjobs' for foreign key '" + reader["hj_jcode"].ToKeyDisplayText() + "'", "id", "Unique ID", recordCount == 0);

                                    recordCount++;
                                    if (recordCount == 100000)
                                        recordCount = 0;
                                }
                                reader.Close();
                                reader = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.hjhtrn,hjobs,Orphans");
                    }
                    #endregion
                    #region Orphan Check hjhtrn.hj_ref -> wname.wn_ref

                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("hj_ref"))
                    {
                        // hj_ref is also one of the mandatory fields checked in the row scan, so
                        // an empty hj_ref is reported there and not by this orphan check.
                        HealthCheckerFeedback.LogStartTime("DHC.Table.hjhtrn,wname,Orphans");

                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        var parentFieldNames = this.Database.GetAllFieldNames("wname", "hjhtrn");
                        if (parentFieldNames.Contains("wn_ref"))
                        {
                            // A row is an orphan here when its hj_ref is not empty and no wname
                            // row has that value in wn_ref.
                            var reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM hjhtrn child LEFT OUTER JOIN wname parent on child.hj_ref == parent.wn_ref where IsNull(parent.wn_ref) and (child.hj_ref != \"\") ", "hjhtrn");
                            if (reader != null)
                            {
                                int recordCount = 0;
                                while (reader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("hjhtrn", reader, "Referential integrity issue. No matching record can be found in 'wname' for foreign key '" + reader["hj_ref"].ToKeyDisplayText() + "'", "id", "Unique ID", recordCount == 0);

                                    recordCount++;
                                    if (recordCount == 100000)
                                        recordCount = 0;
                                }
                                reader.Close();
                                reader = null;
                            }
                        }

                        HealthCheckerFeedback.LogEndTime("DHC.Table.hjhtrn,wname,Orphans");
                    }
                    #endregion
                    HealthCheckerFeedback.LogEndTime("DHC.Table.hjhtrn,Orphans");
                }
            }

            // The phase is closed on every path, including when the table does not exist.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
