using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Checks the hjobs table in three passes: unreadable values, dates and empty or
        /// out-of-range values in one scan of every row, then duplicate hz_code and id values.
        /// Every pass is skipped if the table is absent, and each pass stops early once the check
        /// is cancelled.
        /// </summary>
        private void ValidateTable_hjobs()
        {
            HealthCheckerFeedback.LogPhaseStart("Table hjobs", "hjobs", "Jobs File");

            // ensure the table actually exists
            if (Database.DoesTableExist("hjobs"))
            {
                // arrange database fieldnames in array
                string[] fieldNames = Database.GetAllFieldNames("hjobs", "");

                // field checks
                var nullFields = new List<string>();
                // Only id and hz_hours are read on their own to look for unreadable values. Each
                // field is added only if the table actually has it.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForNULLs))
                {
                    if (fieldNames.Contains("id"))
                        nullFields.Add("id");
                    if (fieldNames.Contains("hz_hours"))
                        nullFields.Add("hz_hours");
                }

                // Each entry pairs a column ordinal with its name, so reads by ordinal stay
                // correct whatever the column order.
                var dateFields = new List<KeyValuePair<int, string>>();
                // sq_crdate and sq_amdate are checked only when the table has them.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidDates))
                {
                    if (fieldNames.Contains("datecreated"))
                        dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                    if (fieldNames.Contains("datemodified"))
                        dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                    if (fieldNames.Contains("sq_crdate"))
                        dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_crdate"), "sq_crdate")); // Opera SQL SE
                    if (fieldNames.Contains("sq_amdate"))
                        dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_amdate"), "sq_amdate")); // Opera SQL SE
                }

                // These fields are always collected. Whether each one is checked is decided per
                // rule inside the row loop, so this list does not depend on any rule being
                // enabled.
                var validateFields = new List<KeyValuePair<int, string>>();
                if (fieldNames.Contains("id"))
                    validateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id"), "id"));
                if (fieldNames.Contains("datecreated"))
                    validateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (fieldNames.Contains("datemodified"))
                    validateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (fieldNames.Contains("state"))
                    validateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state"), "state"));
                // key fields / main identifiers
                if (fieldNames.Contains("hz_code"))
                    validateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hz_code"), "hz_code"));
                if (fieldNames.Contains("hz_desc"))
                    validateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hz_desc"), "hz_desc"));
                if (fieldNames.Contains("hz_hours"))
                    validateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("hz_hours"), "hz_hours"));



                // The row scan runs only if at least one list has fields. Otherwise the whole
                // table read is skipped.
                if (nullFields.Count > 0 || dateFields.Count > 0 || validateFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.hjobs,Summary,Invalid values");

                    SqlDataReader reader;
                    // Every column is selected because the value checks and the error rows read
                    // fields both by name and by ordinal.
                    reader = Database.GetDataReader("SELECT * FROM [hjobs]", "hjobs");
                    // A null reader means the table could not be read. The scan is then skipped,
                    // but its end time is still logged.
                    if (reader != null)
                    {
                        int batchSize = 0;
                        // firstRow is true only until the first message is logged. After that it
                        // is false for the rest of the scan.
                        bool firstRow = true;
                        int batchNumber = 0;

                        string thisField = string.Empty;

                        // Cancellation is tested before each row, so the current row always
                        // finishes before the scan stops.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // check for null values
                            var badNullFields = new List<string>();
                            foreach (string nullField in nullFields)
                            {
                                try
                                {
                                    // The value is read only to see whether reading throws. The
                                    // string itself is never used.
                                    thisField = reader[nullField].ToString();
                                }
                                catch (System.InvalidOperationException ex)
                                {
                                    // A decimal too large for the field only shows up as an
                                    // InvalidOperationException with this message when the value
                                    // is read, so it gets its own explanation.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("hjobs", reader, "Cannot read value from 'hjobs." + nullField + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "hz_code", "Job Code", firstRow);
                                    else
                                        HealthCheckerFeedback.LogTableError("hjobs", reader, "Cannot read value from 'hjobs." + nullField + "'. Reason: " + ex.Message + ".", "hz_code", "Job Code", firstRow);
                                    // Only fields that failed with InvalidOperationException are
                                    // recorded here. The value checks below then skip these
                                    // fields, so one unreadable value is not also reported as
                                    // empty.
                                    badNullFields.Add(nullField);
                                    firstRow = false; // ensure row is always displayed from now after the first warning / error is recorded
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("hjobs", reader, "Cannot read value from 'hjobs." + nullField + "'. Reason: " + ex.Message + ".", "hz_code", "Job Code", firstRow);
                                    firstRow = false; // ensure row is always displayed from now after the first warning / error is recorded
                                }

                                // update the progress message every 100000 null field reads
                                batchSize++;
                                // This counts field reads, not rows. With two fields in
                                // nullFields, batch 1 is reported after 50000 rows.
                                if (batchSize == 100000)
                                {
                                    batchNumber++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchNumber));
                                    batchSize = 0;
                                }
                            }

                            // check for invalid dates
                            foreach (var dateField in dateFields)
                            {
                                // Dates from 1899 onward are accepted without comment. Only years
                                // before 1899 go on to the two finer checks below.
                                if (!reader.IsDBNull(dateField.Key) && (reader.GetDateTime(dateField.Key).Year < 1899))
                                {
                                    DateTime fieldDate = reader.GetDateTime(dateField.Key);
                                    // SQL Server datetime cannot hold dates before 1753, so these
                                    // are errors. Years 1753 to 1898 are only warnings.
                                    if (fieldDate.Year < 1753) // not supported by SqlServer
                                        HealthCheckerFeedback.LogTableError("hjobs", reader, "Invalid date '" + fieldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else // A mini 'Error' not an out and out 'Error' as very old dates
                                        // are common as a default or uninitialised date value
                                        HealthCheckerFeedback.LogTableWarning("hjobs", reader, "Suspect date '" + fieldDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // check field values
                            bool quoteDeleted = fieldNames.Contains("state") && (reader["state"].ToString() == "2");
                            foreach (KeyValuePair<int, string> thisPair in validateFields)
                            {
                                // check the bad null fields aren't being checked as empty
                                if (!badNullFields.Contains(thisPair.Value))
                                {
                                    // check the value
                                    switch (thisPair.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForEmpty))
                                            {
                                                // A null id is always reported. A zero id is
                                                // reported only outside a pre-migration check.
                                                if (reader.IsDBNull(thisPair.Key) || (reader.GetInt32Safe(thisPair.Key) == 0 && !IsPreMigrationHealthCheck)) // don't check this if its a pre migration check
                                                {
                                                    // Rows whose state is "2" get warnings instead of
                                                    // errors for empty fields. This applies to every
                                                    // empty-field case in this switch.
                                                    if (quoteDeleted)
                                                        HealthCheckerFeedback.LogTableWarning("hjobs", reader, "Field 'hjobs.id' value is empty but should have a value", "hz_code", "Job Code", firstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("hjobs", reader, "Field 'hjobs.id' value is empty but should have a value", "hz_code", "Job Code", firstRow);
                                                    firstRow = false; // ensure row is always displayed from now after the first warning / error is recorded
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForEmpty))
                                            {
                                                // VariantBlankDate counts as empty in the same way
                                                // as a database null.
                                                if (reader.IsDBNull(thisPair.Key) || reader.GetDateTime(thisPair.Key) == VariantBlankDate)
                                                {
                                                    if (quoteDeleted)
                                                        HealthCheckerFeedback.LogTableWarning("hjobs", reader, "Field 'hjobs.datecreated' value is empty but should have a value", "hz_code", "Job Code", firstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("hjobs", reader, "Field 'hjobs.datecreated' value is empty but should have a value", "hz_code", "Job Code", firstRow);
                                                    firstRow = false; // ensure row is always displayed from now after the first warning / error is recorded
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForEmpty))
                                            {
                                                if (reader.IsDBNull(thisPair.Key) || reader.GetDateTime(thisPair.Key) == VariantBlankDate)
                                                {
                                                    if (quoteDeleted)
                                                        HealthCheckerFeedback.LogTableWarning("hjobs", reader, "Field 'hjobs.datemodified' value is empty but should have a value", "hz_code", "Job Code", firstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("hjobs", reader, "Field 'hjobs.datemodified' value is empty but should have a value", "hz_code", "Job Code", firstRow);
                                                    firstRow = false; // ensure row is always displayed from now after the first warning / error is recorded
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForEmpty))
                                            {
                                                // A state of 0 counts as empty, the same as null.
                                                if (reader.IsDBNull(thisPair.Key) || (reader.GetInt16Safe(thisPair.Key) == 0))
                                                {
                                                    if (quoteDeleted)
                                                        HealthCheckerFeedback.LogTableWarning("hjobs", reader, "Field 'hjobs.state' value is empty but should have a value", "hz_code", "Job Code", firstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("hjobs", reader, "Field 'hjobs.state' value is empty but should have a value", "hz_code", "Job Code", firstRow);
                                                    firstRow = false; // ensure row is always displayed from now after the first warning / error is recorded
                                                }
                                            }
                                            break;
                                        case "hz_code":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForEmpty))
                                            {
                                                // Only an exact empty string counts as empty here.
                                                // Whether whitespace counts depends on
                                                // GetStringSafe.
                                                if (reader.IsDBNull(thisPair.Key) || (reader.GetStringSafe(thisPair.Key) == ""))
                                                {
                                                    if (quoteDeleted)
                                                        HealthCheckerFeedback.LogTableWarning("hjobs", reader, "Field 'hjobs.hz_code' value is empty but should have a value", "hz_code", "Job Code", firstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("hjobs", reader, "Field 'hjobs.hz_code' value is empty but should have a value", "hz_code", "Job Code", firstRow);
                                                    firstRow = false; // ensure row is always displayed from now after the first warning / error is recorded
                                                }
                                            }
                                            break;
                                        case "hz_desc":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CheckForEmpty))
                                            {
                                                if (reader.IsDBNull(thisPair.Key) || (reader.GetStringSafe(thisPair.Key) == ""))
                                                {
                                                    if (quoteDeleted)
                                                        HealthCheckerFeedback.LogTableWarning("hjobs", reader, "Field 'hjobs.hz_desc' value is empty but should have a value", "hz_code", "Job Code", firstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("hjobs", reader, "Field 'hjobs.hz_desc' value is empty but should have a value", "hz_code", "Job Code", firstRow);
                                                    firstRow = false; // ensure row is always displayed from now after the first warning / error is recorded
                                                }
                                            }
                                            break;
                                        case "hz_hours":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldValueRangeLessThanCheck))
                                            {
                                                // A null hz_hours is never range-checked here. The
                                                // null check above covers it through the
                                                // CheckForNULLs rule.
                                                if (!reader.IsDBNull(thisPair.Key)) 
                                                {
                                                    // get the value in the field
                                                    Decimal fieldValue = reader.GetDecimalSafe(thisPair.Key);
                                                    // A zero value is skipped by the test below, so only
                                                    // non-zero values under -99999 raise a warning. For
                                                    // example, -100000 warns and -99999 does not.
                                                    Decimal minFieldValue = -99999;
                                                    // check the range
                                                    if ((fieldValue != 0) && (reader.FieldValueIsLess<Decimal>(thisPair.Key, minFieldValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("hjobs", reader, String.Format("Field 'hjobs.hz_hours' value '{0}' is less than the expected minimum value '-99999' for this field", fieldValue.ToString()), "hz_code", "Job Code", firstRow);
                                                        firstRow = false; // ensure row is always displayed from now after the first warning / error is recorded
                                                    }
                                                }
                                            }
                                            // The upper bound is checked under its own rule, so
                                            // either bound can be enabled without the other.
                                            if (DoCheckRule(HealthCheckerRuleTypes.NumericFieldValueRangeGreaterThanCheck))
                                            {
                                                if (!reader.IsDBNull(thisPair.Key)) 
                                                {
                                                    // get the value in the field
                                                    Decimal fieldValue = reader.GetDecimalSafe(thisPair.Key);
                                                    // Only values over 999999 raise a warning. For
                                                    // example, 1000000 warns and 999999 does not.
                                                    Decimal maxFieldValue = 999999;
                                                    // check the range
                                                    if ((fieldValue != 0) && (reader.FieldValueIsGreater<Decimal>(thisPair.Key, maxFieldValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("hjobs", reader, String.Format("Field 'hjobs.hz_hours' value '{0}' is greater than the expected maximum value '999999' for this field", fieldValue.ToString()), "hz_code", "Job Code", firstRow);
                                                        firstRow = false; // ensure row is always displayed from now after the first warning / error is recorded
                                                    }
                                                }
                                            }                                            
                                            break;
                                    }
                                }
                            }
                        }

                        // The reader is closed before the duplicate queries open their own readers
                        // on the database.
                        reader.Close();
                        reader = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.hjobs,Summary,Invalid values");
                }

                // check for duplicates
                if (DoCheckRule(HealthCheckerRuleTypes.CheckForDuplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.hjobs,Summary,Duplicates");

                    // Job number 'Error'
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("hz_code"))
                    {
                        // update the progress bar
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        SqlDataReader reader03;
                        // Each result row is one hz_code value that appears more than once,
                        // together with its count.
                        reader03 = Database.GetDataReader("SELECT [hz_code], count(*) FROM [hjobs] GROUP BY [hz_code] HAVING count(*) > 1", "hjobs");
                        if (reader03 != null)
                        {
                            int recordIndex = 0;
                            // The duplicate loops do not test for cancellation, so a started
                            // duplicate query always reads to the end.
                            while (reader03.Read())
                            {
                                // The fourth argument is true for the first duplicate and then
                                // once every 100000 rows, matching how recordIndex wraps back to 0
                                // below.
                                HealthCheckerFeedback.LogTableError("hjobs", reader03, "Duplicate values '" + reader03.GetExpression("hz_code") + "' found in 'hz_code'. This should be unique.", "hz_code", "Job Code", recordIndex == 0);

                                recordIndex++;
                                if (recordIndex == 100000)
                                    recordIndex = 0;
                            }
                            reader03.Close();
                            reader03 = null;
                        }
                    }

                    // Unique ID 'Error'
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id")) // don't check this if its a pre migration check
                    {
                        // update the progress bar
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        SqlDataReader reader04;
                        reader04 = Database.GetDataReader("SELECT [id], count(*) FROM [hjobs] GROUP BY [id] HAVING count(*) > 1", "hjobs");
                        if (reader04 != null)
                        {
                            int recordIndex = 0;
                            while (reader04.Read())
                            {
                                HealthCheckerFeedback.LogTableError("hjobs", reader04, "Duplicate values '" + reader04.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", recordIndex == 0);

                                recordIndex++;
                                if (recordIndex == 100000)
                                    recordIndex = 0;
                            }
                            reader04.Close();
                            reader04 = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.hjobs,Summary,Duplicates");
                }
            }

            // The phase always ends, whether or not the table exists.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
