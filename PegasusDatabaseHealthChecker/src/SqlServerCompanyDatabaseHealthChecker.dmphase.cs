using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using static Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods.HealthCheckerExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using System;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers {

    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker {

        private void ValidateTable_dmphase() {
            HealthCheckerFeedback.LogPhaseStart("Table dmphase", "dmphase", "Project Phase");

            // If the table is missing, no checks run, but the phase start and end are still
            // logged.
            if (Database.DoesTableExist(tableName: "dmphase")) {
                // Every check below is added only when its column appears in this list. So a table
                // that lacks a column just skips the checks for it, and nothing fails.
                string[] fName = Database.GetAllFieldNames(table: "dmphase", tableName: "");


                // These columns get only a read test on every row. The name CheckForNull does not
                // mean NULL values are reported here.
                System.Collections.Generic.List<string> CheckForNull = new System.Collections.Generic.List<string>();
                // Each column is added only when the null-value rule is enabled for this run.
                if (DoCheckRule(HealthCheckerRuleTypes.invalid_null_field_value)) {
                    if (fName.Contains("id"))
                        CheckForNull.Add("id");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.invalid_null_field_value)) {
                    if (fName.Contains("phaseid"))
                        CheckForNull.Add("phaseid");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.invalid_null_field_value)) {
                    if (fName.Contains("budget"))
                        CheckForNull.Add("budget");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.invalid_null_field_value)) {
                    if (fName.Contains("percentage"))
                        CheckForNull.Add("percentage");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.invalid_null_field_value)) {
                    if (fName.Contains("sprojid"))
                        CheckForNull.Add("sprojid");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.invalid_null_field_value)) {
                    if (fName.Contains("ownerid"))
                        CheckForNull.Add("ownerid");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.invalid_null_field_value)) {
                    if (fName.Contains("createdid"))
                        CheckForNull.Add("createdid");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.invalid_null_field_value)) {
                    if (fName.Contains("jid"))
                        CheckForNull.Add("jid");
                }
                // date columns
                System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, string>> invalidDateColumns = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, string>>();
                // Each date column is stored with its position in the field list, so values can be
                // read by index instead of by name.
                if (DoCheckRule(HealthCheckerRuleTypes.invalid_date_field_values)) {
                    if (fName.Contains("datecreated"))
                        invalidDateColumns.Add(new System.Collections.Generic.KeyValuePair<int, string>(fName.GetArrayIndex("datecreated"), "datecreated"));
                }
                if (DoCheckRule(HealthCheckerRuleTypes.invalid_date_field_values)) {
                    if (fName.Contains("datemodified"))
                        invalidDateColumns.Add(new System.Collections.Generic.KeyValuePair<int, string>(fName.GetArrayIndex("datemodified"), "datemodified"));
                }
                if (DoCheckRule(HealthCheckerRuleTypes.invalid_date_field_values)) {
                    if (fName.Contains("startdate"))
                        invalidDateColumns.Add(new System.Collections.Generic.KeyValuePair<int, string>(fName.GetArrayIndex("startdate"), "startdate"));
                }
                if (DoCheckRule(HealthCheckerRuleTypes.invalid_date_field_values)) {
                    if (fName.Contains("plancomp"))
                        invalidDateColumns.Add(new System.Collections.Generic.KeyValuePair<int, string>(fName.GetArrayIndex("plancomp"), "plancomp"));
                }
                if (DoCheckRule(HealthCheckerRuleTypes.invalid_date_field_values)) {
                    if (fName.Contains("actcomp"))
                        invalidDateColumns.Add(new System.Collections.Generic.KeyValuePair<int, string>(fName.GetArrayIndex("actcomp"), "actcomp"));
                }
                // other colums
                System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, string>> otherColumns = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, string>>();

                if (fName.Contains("id"))
                    otherColumns.Add(new System.Collections.Generic.KeyValuePair<int, string>(fName.GetArrayIndex("id"), "id"));
                if (fName.Contains("datecreated"))
                    otherColumns.Add(new System.Collections.Generic.KeyValuePair<int, string>(fName.GetArrayIndex("datecreated"), "datecreated"));
                if (fName.Contains("datemodified"))
                    otherColumns.Add(new System.Collections.Generic.KeyValuePair<int, string>(fName.GetArrayIndex("datemodified"), "datemodified"));
                if (fName.Contains("state"))
                    otherColumns.Add(new System.Collections.Generic.KeyValuePair<int, string>(fName.GetArrayIndex("state"), "state"));
                if (fName.Contains("budget"))
                    otherColumns.Add(new System.Collections.Generic.KeyValuePair<int, string>(fName.GetArrayIndex("budget"), "budget"));
                if (fName.Contains("percentage"))
                    otherColumns.Add(new System.Collections.Generic.KeyValuePair<int, string>(fName.GetArrayIndex("percentage"), "percentage"));
                if (fName.Contains("jid"))
                    otherColumns.Add(new System.Collections.Generic.KeyValuePair<int, string>(fName.GetArrayIndex("jid"), "jid"));

                // The table is read only when at least one column needs a check. Since
                // otherColumns does not depend on any rule, one shared column such as id is enough
                // to start a full scan.
                if (CheckForNull.Count > 0 || invalidDateColumns.Count > 0 || otherColumns.Count > 0) {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmphase,Summary,Invalid values");
                    // A null reader is skipped, but the phase end time below is still logged.
                    SqlDataReader rd = Database.GetDataReader(sql: "SELECT * FROM [dmphase]", tableName: "dmphase", pointerFieldName: "");
                    if (rd != null) {
                        int recordsRead = 0;
                        bool firstRecord = true;
                        int batchNumber = 0;
                        string fieldValue = string.Empty;
                        // The loop stops between rows once the user cancels, so a cancelled run
                        // ends with the rows read so far already reported. The reader is still
                        // closed below, and the end time is still logged.
                        while ((!HealthCheckerFeedback.Result.ProcessCancelled) && (rd.Read())) {
                            // This list is rebuilt for every row, so a read failure affects only
                            // the row it happened on.
                            System.Collections.Generic.List<string> ProcessedFields = new System.Collections.Generic.List<string>();
                            foreach (string s in CheckForNull) {
                                try {
                                    // This read only proves the value can be fetched. Its text is
                                    // not checked, so an empty value raises nothing here. An
                                    // unreadable value is caught and reported instead of ending
                                    // the whole table scan.
                                    fieldValue = rd[s].ToString();
                                }
                                catch(InvalidOperationException ioex) {
                                    // A decimal stored with more digits than .NET can hold makes
                                    // the read fail with this provider message. Matching its start
                                    // lets the report give a plain cause instead of the raw text.
                                    if (ioex.Message.StartsWith("The provider could not determine the Decimal value")) {
                                        HealthCheckerFeedback.LogTableError(
                                            tableName: "dmphase",
                                            reader: rd,
                                            exceptionMessage: $"Cannot read value from 'dmphase.{s}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.",
                                            keyFields: "id",
                                            keyFieldCaptions: "Id",
                                            doGiveImmediateFeedback: firstRecord
                                        );
                                    } else {
                                        HealthCheckerFeedback.LogTableError(
                                            tableName: "dmphase",
                                            reader: rd,
                                            exceptionMessage: $"Cannot read value from 'dmphase.{s}'. Reason: {ioex.Message}.",
                                            keyFields: "id",
                                            keyFieldCaptions: "Id",
                                            doGiveImmediateFeedback: firstRecord
                                        );
                                    }
                                    
                                    // A column is recorded here only when its read failed in this
                                    // way. The checks further down skip any column in this list,
                                    // so one bad value is not reported twice or read again.
                                    ProcessedFields.Add(s);
                                    firstRecord = false;
                                }
                                catch (Exception ex) {
                                    HealthCheckerFeedback.LogTableError(
                                        tableName: "dmphase",
                                        reader: rd,
                                        exceptionMessage: $"Cannot read value from 'dmphase.{s}'. Reason: {ex.Message}.",
                                        keyFields: "id",
                                        keyFieldCaptions: "Id",
                                        doGiveImmediateFeedback: firstRecord
                                    );
                                    firstRecord = false;
                                }
                                
                                // This counter goes up once per column checked for null, not once
                                // per row. A "batch" message therefore marks every 100000 column
                                // reads. With 8 such columns, that is about every 12500 rows.
                                ++recordsRead;
                                if (recordsRead == 100000) {
                                    ++batchNumber;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchNumber));
                                    recordsRead = 0;
                                }
                            }
                            foreach (System.Collections.Generic.KeyValuePair<int, string> kvp in invalidDateColumns) {
                                // Dates from 1899 onward pass without a message, and so do NULL
                                // dates. The year is tested before the second read, so most rows
                                // need only one GetDateTime call.
                                if (!rd.IsDBNull(kvp.Key) && rd.GetDateTime(kvp.Key).Year < 1899) {
                                    DateTime dtX = rd.GetDateTime(kvp.Key);
                                    // Years before 1753 are reported as errors. SQL Server's
                                    // datetime type cannot hold dates before 1753. Years from 1753
                                    // to 1898 are only warnings, as suspect old dates.
                                    if (dtX.Year < 1753)
                                        HealthCheckerFeedback.LogTableError(
                                            tableName: "dmphase",
                                            reader: rd,
                                            exceptionMessage: "Invalid date '" + dtX.ToString("dd/MM/yyyy") + "' in field '" + kvp.Value + "'. Cannot have a date prior to 01/01/1753.",
                                            keyFields: "id",
                                            keyFieldCaptions: "Unique ID",
                                            doGiveImmediateFeedback: true
                                        );
                                    else
                                        HealthCheckerFeedback.LogTableWarning(
                                            tableName: "dmphase",
                                            reader: rd,
                                            exceptionMessage: "Suspect date '" + dtX.ToString("dd/MM/yyyy") + "' in field '" + kvp.Value + "'. Very old date encountered.",
                                            keyFields: "id",
                                            keyFieldCaptions: "Unique ID",
                                            doGiveImmediateFeedback: true
                                        );
                                }
                            }
                            bool IsVoided;
                            // A state of "2" marks the record as voided. For a voided record, the
                            // "empty but should have a value" checks below log warnings instead of
                            // errors. The range checks below do not look at this flag. If the
                            // table has no state column, no record counts as voided.
                            IsVoided = fName.Contains("state") && rd["state"].ToString() == "2";
                            foreach (System.Collections.Generic.KeyValuePair<int, string> kvp in otherColumns) {
                                if (!ProcessedFields.Contains(kvp.Value))
                                    switch (kvp.Value) {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.columns_requiring_a_value)) {
                                                // The && binds tighter than the ||. So a NULL id is
                                                // always flagged, but an id of 0 is flagged only
                                                // outside a pre-migration check.
                                                if (rd.IsDBNull(kvp.Key) || rd.GetInt32Safe(kvp.Key) == 0 && !IsPreMigrationHealthCheck) {
                                                    if(IsVoided)
                                                        HealthCheckerFeedback.LogTableWarning(
                                                            tableName: "dmphase",
                                                            reader: rd,
                                                            exceptionMessage: "Field 'dmphase.id' value is empty but should have a value",
                                                            keyFields: "id",
                                                            keyFieldCaptions: "Id",
                                                            doGiveImmediateFeedback: firstRecord
                                                        );
                                                    else
                                                        HealthCheckerFeedback.LogTableError(
                                                            tableName: "dmphase",
                                                            reader: rd,
                                                            exceptionMessage: "Field 'dmphase.id' value is empty but should have a value",
                                                            keyFields: "id",
                                                            keyFieldCaptions: "Id",
                                                            doGiveImmediateFeedback: firstRecord
                                                        );
                                                    firstRecord = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.columns_requiring_a_value)) {
                                                // A date equal to VariantBlankDate counts as empty
                                                // in the same way as NULL.
                                                if (rd.IsDBNull(kvp.Key) || rd.GetDateTime(kvp.Key) == VariantBlankDate) {
                                                    if(IsVoided)
                                                        HealthCheckerFeedback.LogTableWarning(
                                                            tableName: "dmphase",
                                                            reader: rd,
                                                            exceptionMessage: "Field 'dmphase.datecreated' value is empty but should have a value",
                                                            keyFields: "id",
                                                            keyFieldCaptions: "Id",
                                                            doGiveImmediateFeedback: firstRecord
                                                        );
                                                    else
                                                        HealthCheckerFeedback.LogTableError(
                                                            tableName: "dmphase",
                                                            reader: rd,
                                                            exceptionMessage: "Field 'dmphase.datecreated' value is empty but should have a value",
                                                            keyFields: "id",
                                                            keyFieldCaptions: "Id",
                                                            doGiveImmediateFeedback: firstRecord
                                                        );
                                                    firstRecord = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.columns_requiring_a_value)) {
                                                if (rd.IsDBNull(kvp.Key) || rd.GetDateTime(kvp.Key) == VariantBlankDate) {
                                                    if(IsVoided)
                                                        HealthCheckerFeedback.LogTableWarning(
                                                            tableName: "dmphase",
                                                            reader: rd,
                                                            exceptionMessage: "Field 'dmphase.datemodified' value is empty but should have a value",
                                                            keyFields: "id",
                                                            keyFieldCaptions: "Id",
                                                            doGiveImmediateFeedback: firstRecord
                                                        );
                                                    else
                                                        HealthCheckerFeedback.LogTableError(
                                                            tableName: "dmphase",
                                                            reader: rd,
                                                            exceptionMessage: "Field 'dmphase.datemodified' value is empty but should have a value",
                                                            keyFields: "id",
                                                            keyFieldCaptions: "Id",
                                                            doGiveImmediateFeedback: firstRecord
                                                        );
                                                    firstRecord = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.columns_requiring_a_value)) {
                                                // A state of 0 counts as empty, the same as NULL.
                                                if (rd.IsDBNull(kvp.Key) || rd.GetInt16Safe(kvp.Key) == 0) {
                                                    if(IsVoided)
                                                        HealthCheckerFeedback.LogTableWarning(
                                                            tableName: "dmphase",
                                                            reader: rd,
                                                            exceptionMessage: "Field 'dmphase.state' value is empty but should have a value",
                                                            keyFields: "id",
                                                            keyFieldCaptions: "Id",
                                                            doGiveImmediateFeedback: firstRecord
                                                        );
                                                    else
                                                        HealthCheckerFeedback.LogTableError(
                                                            tableName: "dmphase",
                                                            reader: rd,
                                                            exceptionMessage: "Field 'dmphase.state' value is empty but should have a value",
                                                            keyFields: "id",
                                                            keyFieldCaptions: "Id",
                                                            doGiveImmediateFeedback: firstRecord
                                                        );
                                                    firstRecord = false;
                                                }
                                            }
                                            break;
                                        case "budget":
                                            if (DoCheckRule(HealthCheckerRuleTypes.invalid_range_field_value_attempt1)) {
                                                if (!rd.IsDBNull(kvp.Key)) {
                                                    decimal decimalSafe = rd.GetDecimalSafe(kvp.Key);
                                                    decimal fVal = -99999999999.00M;
                                                    // A budget of exactly 0 is never range-checked. The
                                                    // comparison is made through FieldValueIsLess on the
                                                    // stored field, not on decimalSafe. Budget range problems
                                                    // are logged as warnings, while the percentage and
                                                    // jid range problems below are errors.
                                                    if (decimalSafe != 0 && rd.FieldValueIsLess(kvp.Key, fVal)) {
                                                        HealthCheckerFeedback.LogTableWarning(
                                                            tableName: "dmphase",
                                                            reader: rd,
                                                            exceptionMessage: $"Field 'dmphase.budget' value '{decimalSafe}' is less than the expected minimum value '-99999999999' for this field",
                                                            keyFields: "id",
                                                            keyFieldCaptions: "Id",
                                                            doGiveImmediateFeedback: firstRecord
                                                        );
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.invalid_range_field_value_attempt2)) {
                                                if (!rd.IsDBNull(kvp.Key)) {
                                                    decimal decimalSafe = rd.GetDecimalSafe(kvp.Key);
                                                    decimal fVal = 999999999999.00M;
                                                    // The upper bound is 999999999999 and the lower
                                                    // bound is -99999999999, so the range is not
                                                    // symmetric. For example, -100000000000 is reported
                                                    // as below the minimum, while 100000000000 passes.
                                                    if (decimalSafe != 0 && rd.FieldValueIsGreater(kvp.Key, fVal)) {
                                                        HealthCheckerFeedback.LogTableWarning(
                                                            tableName: "dmphase",
                                                            reader: rd,
                                                            exceptionMessage: $"Field 'dmphase.budget' value '{decimalSafe}' is greater than the expected maximum value '999999999999' for this field",
                                                            keyFields: "id",
                                                            keyFieldCaptions: "Id",
                                                            doGiveImmediateFeedback: firstRecord
                                                        );
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "percentage":
                                            if (DoCheckRule(HealthCheckerRuleTypes.invalid_range_field_value_attempt1)) {
                                                if (!rd.IsDBNull(kvp.Key)) {
                                                    decimal decimalSafe = rd.GetDecimalSafe(kvp.Key);
                                                    decimal fVal = -99.00M;
                                                    // The range -99 to 999 applies only to non-zero
                                                    // values. For example, 1000 is reported as too large
                                                    // and -100 as too small, but 0 is not checked.
                                                    if (decimalSafe != 0 && rd.FieldValueIsLess(kvp.Key, fVal)) {
                                                        HealthCheckerFeedback.LogTableError(
                                                            tableName: "dmphase",
                                                            reader: rd,
                                                            exceptionMessage: $"Field 'dmphase.percentage' value '{decimalSafe}' is less than the allowed minimum value '-99' that should be stored in the database field",
                                                            keyFields: "id",
                                                            keyFieldCaptions: "Id",
                                                            doGiveImmediateFeedback: firstRecord
                                                        );
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.invalid_range_field_value_attempt2)) {
                                                if (!rd.IsDBNull(kvp.Key)) {
                                                    decimal decimalSafe = rd.GetDecimalSafe(kvp.Key);
                                                    decimal fVal = 999.00M;
                                                    if (decimalSafe != 0 && rd.FieldValueIsGreater(kvp.Key, fVal)) {
                                                        HealthCheckerFeedback.LogTableError(
                                                            tableName: "dmphase",
                                                            reader: rd,
                                                            exceptionMessage: $"Field 'dmphase.percentage' value '{decimalSafe}' is greater than the allowed maximum value '999' that should be stored in the database field",
                                                            keyFields: "id",
                                                            keyFieldCaptions: "Id",
                                                            doGiveImmediateFeedback: firstRecord
                                                        );
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "jid":
                                            if (DoCheckRule(HealthCheckerRuleTypes.invalid_range_field_value_attempt1)) {
                                                if (!rd.IsDBNull(kvp.Key)) {
                                                    decimal decimalSafe = rd.GetDecimalSafe(kvp.Key);
                                                    decimal fVal = -999999999.00M;
                                                    // jid values from -999999999 to 9999999999 pass.
                                                    // Zero and NULL are never range-checked.
                                                    if (decimalSafe != 0 && rd.FieldValueIsLess(kvp.Key, fVal)) {
                                                        HealthCheckerFeedback.LogTableError(
                                                            tableName: "dmphase",
                                                            reader: rd,
                                                            exceptionMessage: $"Field 'dmphase.jid' value '{decimalSafe}' is less than the allowed minimum value '-999999999' that should be stored in the database field",
                                                            keyFields: "id",
                                                            keyFieldCaptions: "Id",
                                                            doGiveImmediateFeedback: firstRecord
                                                        );
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.invalid_range_field_value_attempt2)) {
                                                if (!rd.IsDBNull(kvp.Key)) {
                                                    decimal decimalSafe = rd.GetDecimalSafe(kvp.Key);
                                                    decimal fVal = 9999999999.00M;
                                                    if (decimalSafe != 0 && rd.FieldValueIsGreater(kvp.Key, fVal)) {
                                                        HealthCheckerFeedback.LogTableError(
                                                            tableName: "dmphase",
                                                            reader: rd,
                                                            exceptionMessage: $"Field 'dmphase.jid' value '{decimalSafe}' is greater than the allowed maximum value '9999999999' that should be stored in the database field",
                                                            keyFields: "id",
                                                            keyFieldCaptions: "Id",
                                                            doGiveImmediateFeedback: firstRecord
                                                        );
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                            }
                        }
                        // The reader is closed before the duplicates query opens its own reader on
                        // the same database.
                        rd.Close();
                        rd = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmphase,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.duplicates_query)) {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmphase,Summary,Duplicates");
                    // The duplicates query is skipped in a pre-migration check and after a cancel.
                    // Its start and end times are still logged, so the timing summary always has
                    // both entries.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck) {
                        if (fName.Contains("id")) {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            // Each row returned is one id value that appears more than once, not
                            // one row for each copy. Rows with a NULL id form a single group, so
                            // several NULL ids are also reported as one duplicate.
                            SqlDataReader rd = Database.GetDataReader(sql: $"SELECT [id], count(*) FROM [dmphase] GROUP BY [id] HAVING count(*) > 1", tableName: "dmphase", pointerFieldName: "");
                            if (rd != null) {
                                int i = 0;
                                while (rd.Read()) {
                                    HealthCheckerFeedback.LogTableError(
                                        tableName: "dmphase",
                                        reader: rd,
                                        exceptionMessage: $"Duplicate values '{rd.GetExpression("id")}' found in 'id'. This should be unique.",
                                        keyFields: "id",
                                        keyFieldCaptions: "Id",
                                        doGiveImmediateFeedback: (i == 0)
                                    );
                                    ++i;
                                    if (i == 100000)
                                        i = 0;
                                }
                                rd.Close();
                                rd = null;
                            }
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmphase,Summary,Duplicates");
                }
            }
            // This always runs, even when the table does not exist, so every LogPhaseStart has a
            // matching end.
            HealthCheckerFeedback.LogPhaseEnd();
        }

    }
}
