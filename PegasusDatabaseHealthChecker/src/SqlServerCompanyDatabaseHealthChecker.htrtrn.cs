/*
 * Checks the htrtrn table of a SQL Server company database and reports problems through
 * HealthCheckerFeedback as table errors or warnings keyed by the id column. The checks run in
 * three stages. First, one SELECT * scan reads every row and tests for decimal values that cannot
 * be read, dates that are too old, critical fields that are empty, and amounts outside their
 * range. Next, a GROUP BY query finds repeated id values. Last, three LEFT OUTER JOIN queries find
 * rows whose hn_code, hn_group or hn_ref has no parent row in htrain, wparm or wname. Each check
 * is added only for columns the table actually has, so a missing column silently drops its checks,
 * and the later stages are skipped once ProcessCancelled is set.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Data.SqlClient;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region htrtrn

        /// <summary>
        /// Returns nothing, so all results exist only as feedback entries. LogPhaseStart is called
        /// first and LogPhaseEnd last on every path, so the phase is always closed even when the
        /// table is absent.
        /// </summary>
        private void ValidateTable_htrtrn()
        {
            HealthCheckerFeedback.LogPhaseStart("Table htrtrn", "htrtrn", "Training Records");
            // When the table does not exist, all checks are skipped and control falls through to
            // LogPhaseEnd.
            if (Database.DoesTableExist("htrtrn"))
            {
                // These positions are later passed straight to the reader as column ordinals for
                // SELECT *. The order of this array must therefore match the table's column order,
                // or the date and critical checks would read the wrong columns.
                string[] fieldNames = Database.GetAllFieldNames("htrtrn");
                // Holds columns that are read by name as a probe for values that cannot be
                // converted. The list is filled only when the ExceptionCausing rule is on. id is
                // probed here as well even though it is an INT column.
                List<string> decimalFields = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.ExceptionCausing) && fieldNames.Contains("id")) decimalFields.Add("id"); // INT
                if (DoCheckRule(HealthCheckerRuleTypes.ExceptionCausing) && fieldNames.Contains("hn_days")) decimalFields.Add("hn_days"); // DECIMAL
                if (DoCheckRule(HealthCheckerRuleTypes.ExceptionCausing) && fieldNames.Contains("hn_ecosts")) decimalFields.Add("hn_ecosts"); // DECIMAL
                if (DoCheckRule(HealthCheckerRuleTypes.ExceptionCausing) && fieldNames.Contains("hn_ccosts")) decimalFields.Add("hn_ccosts"); // DECIMAL
                // Each entry pairs a column ordinal with its name: the ordinal is used for
                // IsDBNull/GetDateTime and the name is used in messages. Entries are added only
                // when the InvalidDates rule is on.
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && fieldNames.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated")); // DATE
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && fieldNames.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified")); // DATE
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && fieldNames.Contains("hn_fdate")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hn_fdate"), "hn_fdate")); // DATE
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && fieldNames.Contains("hn_tdate")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hn_tdate"), "hn_tdate")); // DATE
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && fieldNames.Contains("sq_crdate")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_crdate"), "sq_crdate")); // DATE
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && fieldNames.Contains("sq_amdate")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_amdate"), "sq_amdate")); // DATE
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && fieldNames.Contains("hn_review")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hn_review"), "hn_review")); // DATE
                // Unlike the two lists above, this one is built without checking any rule. The
                // Critical and Range rules are tested per row inside the switch below. hn_days,
                // hn_ecosts and hn_ccosts are listed here to get range checks, not emptiness
                // checks.
                List<KeyValuePair<int, string>> criticalFields = new List<KeyValuePair<int, string>>();
                if (fieldNames.Contains("id")) criticalFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id"), "id")); // INT
                if (fieldNames.Contains("datecreated")) criticalFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated")); // DATE
                if (fieldNames.Contains("datemodified")) criticalFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified")); // DATE
                if (fieldNames.Contains("state")) criticalFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state"), "state")); // SMALLINT
                if (fieldNames.Contains("hn_ref")) criticalFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hn_ref"), "hn_ref"));
                if (fieldNames.Contains("hn_days")) criticalFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hn_days"), "hn_days")); // DECIMAL
                if (fieldNames.Contains("hn_ecosts")) criticalFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hn_ecosts"), "hn_ecosts")); // DECIMAL
                if (fieldNames.Contains("hn_ccosts")) criticalFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hn_ccosts"), "hn_ccosts")); // DECIMAL
                // criticalFields ignores the rule settings, so the scan runs whenever any of its
                // columns exists, even if every rule that would act on a row is turned off.
                if (((decimalFields.Count > 0) || (dateFields.Count > 0) || (criticalFields.Count > 0)))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.htrtrn,Summary,Invalid values");
                    // A null reader skips the scan, but LogEndTime is still called so that the
                    // start and end times stay paired.
                    SqlDataReader dataReader = Database.GetDataReader("SELECT * FROM [htrtrn]", "htrtrn");
                    if (dataReader != null)
                    {
                        // Counts decimal field reads, not rows: it rises once per field in
                        // decimalFields on every row. With all four decimal columns present, a
                        // batch message appears every 25,000 rows (100000 / 4). With no decimal
                        // fields it never rises.
                        int batchSize = 0;
                        // Starts true and is passed as the last argument of every log call in the
                        // scan. Once any problem is logged on any row it becomes false and is
                        // never reset, so it stays false for all later rows.
                        bool primaryKeyFieldsAreValid = true;
                        int batchCount = 0;
                        // Receives the text form of each probed decimal. Its only job is to force
                        // the provider to convert the value, so that a conversion failure surfaces
                        // here.
                        string s = string.Empty;
                        // Cancellation is tested before each row is read, so the scan stops at the
                        // next row boundary, not mid-row.
                        while ((!HealthCheckerFeedback.Result.ProcessCancelled) && (dataReader.Read()))
                        {
                            // Test for decimal data type corruption first
                            List<string> erroredFields = new List<string>();
                            // erroredFields is rebuilt for each row. It records the fields whose
                            // probe failed on this row so that the critical checks below do not
                            // read the same broken value a second time.
                            foreach (string fieldName in decimalFields)
                            {
                                try
                                {
                                    // The indexer plus ToString makes SqlDataReader materialise
                                    // the value. A stored decimal too large for System.Decimal
                                    // throws InvalidOperationException at this point.
                                    s = dataReader[fieldName].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // The message prefix separates the decimal-overflow case,
                                    // which gets a plain explanation, from other
                                    // InvalidOperationExceptions, which report the exception's own
                                    // message.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("htrtrn", dataReader, "Cannot read value from 'htrtrn." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", primaryKeyFieldsAreValid);
                                    else
                                        HealthCheckerFeedback.LogTableError("htrtrn", dataReader, "Cannot read value from 'htrtrn." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Unique ID", primaryKeyFieldsAreValid);
                                    // Adding the field here makes the switch below skip that field
                                    // for this row. A hn_days overflow, for example, prevents the
                                    // hn_days range checks from reading it again.
                                    erroredFields.Add(fieldName);
                                    primaryKeyFieldsAreValid = false;
                                }
                                catch (Exception ex)
                                {
                                    // Any other exception is logged with its message. The field is
                                    // not added to erroredFields, so the switch still reaches it
                                    // for this row.
                                    HealthCheckerFeedback.LogTableError("htrtrn", dataReader, "Cannot read value from 'htrtrn." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Unique ID", primaryKeyFieldsAreValid);
                                    primaryKeyFieldsAreValid = false;
                                }
                                batchSize++;
                                // Every 100000 probes, batchCount is raised and a progress message
                                // is logged. The counter is then reset, so the message numbers go
                                // 1, 2, 3 and so on.
                                if (batchSize == 100000)
                                {
                                    batchCount++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCount));
                                    batchSize = 0;
                                }
                            }
                            // Test for Date with very old year numbers next
                            foreach (KeyValuePair<int, string> fieldName in dateFields)
                            {
                                // NULL dates are skipped here; whether a NULL date counts as empty
                                // is decided only by the critical checks.
                                if (!dataReader.IsDBNull(fieldName.Key))
                                {
                                    // Only dates before 1899 are examined. For example, 1898-12-31
                                    // goes on to be checked, while 1899-01-01 and later pass
                                    // silently.
                                    if (dataReader.GetDateTime(fieldName.Key).Year < 1899)
                                    {
                                        System.DateTime dt = dataReader.GetDateTime(fieldName.Key);
                                        // Years before 1753 are logged as errors because SQL
                                        // Server's datetime type cannot hold them. Years from 1753
                                        // to 1898 only get a warning. So 1700 gives an error, 1850
                                        // a warning, and 1950 nothing. Both calls pass true and
                                        // leave primaryKeyFieldsAreValid unchanged.
                                        if (dt.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("htrtrn", dataReader, "Invalid date '" + dt.ToString("dd/MM/yyyy") + "' in field '" + fieldName.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("htrtrn", dataReader, "Suspect date '" + dt.ToString("dd/MM/yyyy") + "' in field '" + fieldName.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }
                            // Test for critical fields (not NULL or 0)
                            bool isHistoric = false;
                            // A row whose state reads as "2" is treated as historic, which
                            // downgrades its empty-field errors to warnings. The state column is
                            // read by name. When the table has no state column, every row is
                            // treated as non-historic.
                            if (fieldNames.Contains("state")) isHistoric = dataReader["state"].ToString() == "2";
                            foreach (KeyValuePair<int, string> fieldName in criticalFields)
                            {
                                // Skips fields whose decimal probe threw InvalidOperationException
                                // on this row. Other fields are checked as usual.
                                if (!erroredFields.Contains(fieldName.Value))
                                {
                                    // Each case tests its own rule flag. Emptiness cases use the
                                    // Critical rule, and the three amount cases use
                                    // RangeLessThanMin and RangeGreaterThanMax, so turning one
                                    // rule off affects only its own cases.
                                    switch (fieldName.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Critical))
                                            {
                                                // A NULL id is always reported. A zero id is
                                                // reported only outside a pre-migration check, so in
                                                // a pre-migration run an id of 0 passes and NULL
                                                // does not.
                                                if ((dataReader.IsDBNull(fieldName.Key)) || ((dataReader.GetInt32Safe(fieldName.Key) == 0) && (!IsPreMigrationHealthCheck)))
                                                {
                                                    if (isHistoric)
                                                        HealthCheckerFeedback.LogTableWarning("htrtrn", dataReader, "Field 'htrtrn.id' value is empty but should have a value", "id", "Unique ID", primaryKeyFieldsAreValid);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("htrtrn", dataReader, "Field 'htrtrn.id' value is empty but should have a value", "id", "Unique ID", primaryKeyFieldsAreValid);
                                                    primaryKeyFieldsAreValid = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Critical))
                                            {
                                                // datecreated counts as empty when it is NULL or
                                                // equal to VariantBlankDate. Any other date passes,
                                                // even one flagged above as too old.
                                                if ((dataReader.IsDBNull(fieldName.Key)) || (dataReader.GetDateTime(fieldName.Key) == VariantBlankDate))
                                                {
                                                    if (isHistoric)
                                                        HealthCheckerFeedback.LogTableWarning("htrtrn", dataReader, "Field 'htrtrn.datecreated' value is empty but should have a value", "id", "Unique ID", primaryKeyFieldsAreValid);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("htrtrn", dataReader, "Field 'htrtrn.datecreated' value is empty but should have a value", "id", "Unique ID", primaryKeyFieldsAreValid);
                                                    primaryKeyFieldsAreValid = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Critical))
                                            {
                                                // Uses the same emptiness test as datecreated: NULL,
                                                // or equal to VariantBlankDate.
                                                if ((dataReader.IsDBNull(fieldName.Key)) || (dataReader.GetDateTime(fieldName.Key) == VariantBlankDate))
                                                {
                                                    if (isHistoric)
                                                        HealthCheckerFeedback.LogTableWarning("htrtrn", dataReader, "Field 'htrtrn.datemodified' value is empty but should have a value", "id", "Unique ID", primaryKeyFieldsAreValid);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("htrtrn", dataReader, "Field 'htrtrn.datemodified' value is empty but should have a value", "id", "Unique ID", primaryKeyFieldsAreValid);
                                                    primaryKeyFieldsAreValid = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Critical))
                                            {
                                                // state is empty when NULL or 0. On a row whose
                                                // state is 0, isHistoric is false, so this is logged
                                                // as an error, not a warning.
                                                if ((dataReader.IsDBNull(fieldName.Key)) || (dataReader.GetInt16Safe(fieldName.Key) == 0))
                                                {
                                                    if (isHistoric)
                                                        HealthCheckerFeedback.LogTableWarning("htrtrn", dataReader, "Field 'htrtrn.state' value is empty but should have a value", "id", "Unique ID", primaryKeyFieldsAreValid);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("htrtrn", dataReader, "Field 'htrtrn.state' value is empty but should have a value", "id", "Unique ID", primaryKeyFieldsAreValid);
                                                    primaryKeyFieldsAreValid = false;
                                                }
                                            }
                                            break;
                                        case "hn_ref":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Critical))
                                            {
                                                // hn_ref is empty only when NULL or exactly "". A
                                                // value made only of spaces passes this test as
                                                // written.
                                                if ((dataReader.IsDBNull(fieldName.Key)) || (dataReader.GetStringSafe(fieldName.Key) == ""))
                                                {
                                                    if (isHistoric)
                                                        HealthCheckerFeedback.LogTableWarning("htrtrn", dataReader, "Field 'htrtrn.hn_ref' value is empty but should have a value", "id", "Unique ID", primaryKeyFieldsAreValid);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("htrtrn", dataReader, "Field 'htrtrn.hn_ref' value is empty but should have a value", "id", "Unique ID", primaryKeyFieldsAreValid);
                                                    primaryKeyFieldsAreValid = false;
                                                }
                                            }
                                            break;
                                        case "hn_days":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RangeLessThanMin))
                                            {
                                                if (!dataReader.IsDBNull(fieldName.Key))
                                                {
                                                    // Range checks are logged as warnings whatever the
                                                    // isHistoric setting. A value of 0 never triggers
                                                    // them because of the currentValue != 0 test.
                                                    // FieldValueIsLess receives the ordinal and the
                                                    // bound; for example, -150000 is below -99999 and is
                                                    // reported.
                                                    Decimal currentValue = dataReader.GetDecimalSafe(fieldName.Key);
                                                    // validate the ranges to value
                                                    Decimal compareFieldValueTo = -99999;
                                                    if (currentValue != 0 && dataReader.FieldValueIsLess(fieldName.Key, compareFieldValueTo))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("htrtrn", dataReader, String.Format("Field 'htrtrn.hn_days' value '{0}' is less than the expected minimum value '-99999' for this field", currentValue), "id", "Unique ID", primaryKeyFieldsAreValid);
                                                        primaryKeyFieldsAreValid = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.RangeGreaterThanMax))
                                            {
                                                if (!dataReader.IsDBNull(fieldName.Key))
                                                {
                                                    Decimal currentValue = dataReader.GetDecimalSafe(fieldName.Key);
                                                    // validate the ranges to value
                                                    Decimal compareFieldValueTo = 999999;
                                                    // The upper bound for hn_days is 999999, ten times
                                                    // the size of its lower bound. For example, 1000000
                                                    // is reported, while 999999 is not.
                                                    if (currentValue != 0 && dataReader.FieldValueIsGreater(fieldName.Key, compareFieldValueTo))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("htrtrn", dataReader, String.Format("Field 'htrtrn.hn_days' value '{0}' is greater than the expected maximum value '999999' for this field", currentValue), "id", "Unique ID", primaryKeyFieldsAreValid);
                                                        primaryKeyFieldsAreValid = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "hn_ecosts":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RangeLessThanMin))
                                            {
                                                if (!dataReader.IsDBNull(fieldName.Key))
                                                {
                                                    Decimal currentValue = dataReader.GetDecimalSafe(fieldName.Key);
                                                    // validate the ranges to value
                                                    Decimal compareFieldValueTo = -999999999;
                                                    // hn_ecosts must be no lower than -999999999 (nine
                                                    // nines); for example, -1000000000 is reported.
                                                    if (currentValue != 0 && dataReader.FieldValueIsLess(fieldName.Key, compareFieldValueTo))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("htrtrn", dataReader, String.Format("Field 'htrtrn.hn_ecosts' value '{0}' is less than the expected minimum value '-999999999' for this field", currentValue), "id", "Unique ID", primaryKeyFieldsAreValid);
                                                        primaryKeyFieldsAreValid = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.RangeGreaterThanMax))
                                            {
                                                if (!dataReader.IsDBNull(fieldName.Key))
                                                {
                                                    Decimal currentValue = dataReader.GetDecimalSafe(fieldName.Key);
                                                    // validate the ranges to value
                                                    Decimal compareFieldValueTo = 9999999999;
                                                    // The upper bound has ten nines, so 9999999999 is a
                                                    // long literal that converts implicitly to decimal.
                                                    // It is larger than the lower bound's magnitude:
                                                    // 9999999999 passes, while 10000000000 is reported.
                                                    if (currentValue != 0 && dataReader.FieldValueIsGreater(fieldName.Key, compareFieldValueTo))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("htrtrn", dataReader, String.Format("Field 'htrtrn.hn_ecosts' value '{0}' is greater than the expected maximum value '9999999999' for this field", currentValue), "id", "Unique ID", primaryKeyFieldsAreValid);
                                                        primaryKeyFieldsAreValid = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "hn_ccosts":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RangeLessThanMin))
                                            {
                                                if (!dataReader.IsDBNull(fieldName.Key))
                                                {
                                                    Decimal currentValue = dataReader.GetDecimalSafe(fieldName.Key);
                                                    // validate the ranges to value
                                                    Decimal compareFieldValueTo = -999999999;
                                                    // hn_ccosts uses the same bounds as hn_ecosts:
                                                    // -999999999 below and 9999999999 above, and again a
                                                    // value of 0 is skipped.
                                                    if (currentValue != 0 && dataReader.FieldValueIsLess(fieldName.Key, compareFieldValueTo))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("htrtrn", dataReader, String.Format("Field 'htrtrn.hn_ccosts' value '{0}' is less than the expected minimum value '-999999999' for this field", currentValue), "id", "Unique ID", primaryKeyFieldsAreValid);
                                                        primaryKeyFieldsAreValid = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.RangeGreaterThanMax))
                                            {
                                                if (!dataReader.IsDBNull(fieldName.Key))
                                                {
                                                    Decimal currentValue = dataReader.GetDecimalSafe(fieldName.Key);
                                                    // validate the ranges to value
                                                    Decimal compareFieldValueTo = 9999999999;
                                                    if (currentValue != 0 && dataReader.FieldValueIsGreater(fieldName.Key, compareFieldValueTo))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("htrtrn", dataReader, String.Format("Field 'htrtrn.hn_ccosts' value '{0}' is greater than the expected maximum value '9999999999' for this field", currentValue), "id", "Unique ID", primaryKeyFieldsAreValid);
                                                        primaryKeyFieldsAreValid = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // The scan reader is closed before the duplicate and orphan stages open
                        // readers of their own.
                        dataReader.Close();
                        dataReader = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.htrtrn,Summary,Invalid values");
                }
                // The start and end times are logged whenever the rule is on, even when the query
                // inside is skipped because of cancellation, a pre-migration run, or a missing id
                // column.
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.htrtrn,Summary,Duplicates");
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (!IsPreMigrationHealthCheck) && (fieldNames.Contains("id")))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Returns one row for each id value that occurs more than once, whether it
                        // occurs twice or more. NULL ids form a single group here.
                        SqlDataReader dataReader = Database.GetDataReader("SELECT [id], count(*) FROM [htrtrn] GROUP BY [id] HAVING count(*) > 1", "htrtrn");
                        if (dataReader != null)
                        {
                            int batchSize = 0;
                            while (dataReader.Read())
                            {
                                // The last argument is true only for the first result and for
                                // every 100000th one after it. For example, results 1 and 100001
                                // get true, and all others get false.
                                HealthCheckerFeedback.LogTableError("htrtrn", dataReader, "Duplicate values '" + dataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", (batchSize == 0));
                                batchSize++;
                                if (batchSize == 100000) batchSize = 0;
                            }
                            dataReader.Close();
                            dataReader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.htrtrn,Summary,Duplicates");
                }
                // The three orphan checks run in sequence. Before each one, cancellation is tested
                // again and the table must have the child column.
                if (DoCheckRule(HealthCheckerRuleTypes.CrossTableValidation))
                {
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (fieldNames.Contains("hn_code")))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.htrtrn,htrain,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        // The parent table's columns are fetched so that the join runs only when
                        // the parent has the matching key column. Otherwise the query is skipped,
                        // but its times are still logged.
                        string[] crossFieldNames = Database.GetAllFieldNames("htrain", "htrtrn");
                        if (crossFieldNames.Contains("ht_code"))
                        {
                            // Parent rows missing from the LEFT OUTER JOIN leave parent.[ht_code]
                            // NULL, which selects orphaned children. Blank hn_code values are
                            // excluded, and NULL hn_code also fails the <> '' test under SQL
                            // comparison rules, so it is excluded too.
                            SqlDataReader dataReader = Database.GetDataReader("SELECT child.* FROM [htrtrn] child LEFT OUTER JOIN [htrain] parent on child.[hn_code] = parent.[ht_code] where parent.[ht_code] is null and (child.[hn_code] <> '') ", "htrtrn");
                            if (dataReader != null)
                            {
                                int batchSize = 0;
                                while (dataReader.Read())
                                {
                                    // The foreign key is formatted with ToKeyDisplayText for the
                                    // message. The first-in-batch flag follows the same 100000-row
                                    // cycle as the duplicates stage.
                                    HealthCheckerFeedback.LogTableError("htrtrn", dataReader, "Referential integrity issue. No matching record can be found in 'htrain' for foreign key '" + dataReader["hn_code"].ToKeyDisplayText() + "'", "id", "Unique ID", (batchSize == 0));
                                    batchSize++;
                                    if (batchSize == 100000) batchSize = 0;
                                }
                                dataReader.Close();
                                dataReader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.htrtrn,htrain,Orphans");
                    }
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (fieldNames.Contains("hn_group")))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.htrtrn,wparm,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        string[] crossFieldNames = Database.GetAllFieldNames("wparm", "htrtrn");
                        if (crossFieldNames.Contains("wp_group"))
                        {
                            // Finds htrtrn rows whose non-blank hn_group has no matching wp_group
                            // in wparm, using the same join-and-NULL pattern as the htrain check.
                            SqlDataReader dataReader = Database.GetDataReader("SELECT child.* FROM [htrtrn] child LEFT OUTER JOIN [wparm] parent on child.[hn_group] = parent.[wp_group] where parent.[wp_group] is null and (child.[hn_group] <> '') ", "htrtrn");
                            if (dataReader != null)
                            {
                                int batchSize = 0;
                                while (dataReader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("htrtrn", dataReader, "Referential integrity issue. No matching record can be found in 'wparm' for foreign key '" + dataReader["hn_group"].ToKeyDisplayText() + "'", "id", "Unique ID", (batchSize == 0));
                                    batchSize++;
                                    if (batchSize == 100000) batchSize = 0;
                                }
                                dataReader.Close();
                                dataReader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.htrtrn,wparm,Orphans");
                    }
                    if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (fieldNames.Contains("hn_ref")))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.htrtrn,wname,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        string[] crossFieldNames = Database.GetAllFieldNames("wname", "htrtrn");
                        if (crossFieldNames.Contains("wn_ref"))
                        {
                            // Finds htrtrn rows whose non-blank hn_ref has no matching wn_ref in
                            // wname. hn_ref is also a critical field, so an empty hn_ref is
                            // reported by the scan instead of here.
                            SqlDataReader dataReader = Database.GetDataReader("SELECT child.* FROM [htrtrn] child LEFT OUTER JOIN [wname] parent on child.[hn_ref] = parent.[wn_ref] where parent.[wn_ref] is null and (child.[hn_ref] <> '') ", "htrtrn");
                            if (dataReader != null)
                            {
                                int batchSize = 0;
                                while (dataReader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("htrtrn", dataReader, "Referential integrity issue. No matching record can be found in 'wname' for foreign key '" + dataReader["hn_ref"].ToKeyDisplayText() + "'", "id", "Unique ID", (batchSize == 0));
                                    batchSize++;
                                    if (batchSize == 100000) batchSize = 0;
                                }
                                dataReader.Close();
                                dataReader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.htrtrn,wname,Orphans");
                    }
                    // Logged once after all three orphan checks, and logged even if every check
                    // was skipped.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.htrtrn,Orphans");
                }
            }
            // Closes the phase opened at the start, on every path including the one where the
            // table is missing.
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion
    }
}
