using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>
    /// Checks various rules on the tables and records
    /// </summary>
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        void ValidateTable_cwcat()
        {
            const string Table = "cwcat";
            const string TableDescription = "Gateway Category";

            FoxproCompanyDatabaseHealthChecker ct = this;

            // Every phase started here is closed by LogPhaseEnd at the end of the method, whatever
            // the checks find.
            HealthCheckerFeedback.LogPhaseStart("Table " + Table, Table, TableDescription);
            // When the table is missing, nothing is read and only the phase start and end are
            // logged.
            if (Database.DoesTableExist(Table))
            {
                string[] cwcat_fields = Database.GetAllFieldNames(Table, "");

                // These fields cannot be null or empty
                List<string> MandatoryFields = new List<string>();

                if (ct.DoCheckRule(HealthCheckerRuleTypes.MandatoryFieldEmptyOrNull))
                {
                    if (cwcat_fields.Contains("id"))
                        MandatoryFields.Add("id");
                }

                List<KeyValuePair<int, string>> DateColumnsWithRange = new List<KeyValuePair<int, string>>();

                if (ct.DoCheckRule(HealthCheckerRuleTypes.ImpossibleDate))
                {
                    if (cwcat_fields.Contains("datecreated"))
                        DateColumnsWithRange.Add(new KeyValuePair<int, string>(cwcat_fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                }

                if (ct.DoCheckRule(HealthCheckerRuleTypes.ImpossibleDate))
                {
                    if (cwcat_fields.Contains("datemodified"))
                        DateColumnsWithRange.Add(new KeyValuePair<int, string>(cwcat_fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                }

                if (ct.DoCheckRule(HealthCheckerRuleTypes.ImpossibleDate))
                {
                    if (cwcat_fields.Contains("cg_lupdate"))
                        DateColumnsWithRange.Add(new KeyValuePair<int, string>(cwcat_fields.GetArrayIndex("cg_lupdate") + 1, "cg_lupdate"));
                }

                // These fields cannot be empty dates or numbers.
                List<KeyValuePair<int, string>> ZeroDetectionFields = new List<KeyValuePair<int, string>>();

                if (cwcat_fields.Contains("id"))
                    ZeroDetectionFields.Add(new KeyValuePair<int, string>(cwcat_fields.GetArrayIndex("id") + 1, "id"));

                if (cwcat_fields.Contains("datecreated"))
                    ZeroDetectionFields.Add(new KeyValuePair<int, string>(cwcat_fields.GetArrayIndex("datecreated") + 1, "datecreated"));

                if (cwcat_fields.Contains("datemodified"))
                    ZeroDetectionFields.Add(new KeyValuePair<int, string>(cwcat_fields.GetArrayIndex("datemodified") + 1, "datemodified"));

                if (cwcat_fields.Contains("state"))
                    ZeroDetectionFields.Add(new KeyValuePair<int, string>(cwcat_fields.GetArrayIndex("state") + 1, "state"));

                // The full table scan is skipped when no rule selected any field to check.
                if ((MandatoryFields.Count > 0) || (DateColumnsWithRange.Count > 0) || (ZeroDetectionFields.Count > 0))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table." + Table + ",Summary,Invalid values");
                    // RecNo() must stay the first selected column, because the ordinals stored
                    // above assume every table field is shifted by exactly one.
                    OleDbDataReader cwcat_records = Database.GetDataReader("SELECT RecNo() as recno, * FROM cwcat", Table, "");
                    if (cwcat_records != null)
                    {
                        int iImpossibleDateCheckCounter = 0;
                        // FirstEntry is passed to the logger and becomes false after the first
                        // error or warning on this scan. The old-date messages always pass true
                        // instead.
                        bool FirstEntry = true;
                        int BatchesDone = 0;
                        string strField = string.Empty;

                        // Cancellation is checked before each row, so a cancelled run stops early
                        // but still falls through to close the reader.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && cwcat_records.Read())
                        {
                            // If we got any invalid values, we want to restrict following 
                            // tests to only rows where we have good values

                            List<string> InvalidFields = new List<string>();

                            foreach (string Series in MandatoryFields)
                            {
                                // Try to get the value. If this value cannot be read, then we cannot log
                                // it as a mandatory field with an empty value, but as an invalid
                                // value. E.g. The provider could not determine the Decimal
                                try
                                {
                                    strField = cwcat_records[Series].ToString();
                                }
                                catch (InvalidOperationException Exc)
                                {
                                    // This matches the start of the provider's own message text.
                                    // If that text differs, the error goes to the generic branch
                                    // below, which includes the raw message.
                                    if (Exc.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError(Table, cwcat_records, "Cannot read value from '" + Table + "." + Series + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", FirstEntry);
                                    else
                                        HealthCheckerFeedback.LogTableError(Table, cwcat_records, "Cannot read value from '" + Table + "." + Series + "'. Reason: " + Exc.Message + ".", "id", "Id", FirstEntry);
                                    // Only fields recorded here are skipped by the empty-value
                                    // checks below. This stops an unreadable value from also being
                                    // reported as empty.
                                    InvalidFields.Add(Series);
                                    FirstEntry = false;
                                    continue;
                                }
                                catch (Exception Exc)
                                {
                                    HealthCheckerFeedback.LogTableError(Table, cwcat_records, "Cannot read value from '" + Table + "." + Series + "'. Reason: " + Exc.Message + ".", "id", "Id", FirstEntry);
                                    FirstEntry = false;
                                    continue;
                                }
                                finally
                                {
                                    // The finally block runs even when a catch ends with continue,
                                    // so every read attempt is counted. A progress message is
                                    // logged each time 100000 reads have been counted.
                                    iImpossibleDateCheckCounter += 1;
                                    if (iImpossibleDateCheckCounter == 100000)
                                    {
                                        BatchesDone += 1;
                                        HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values batch " + BatchesDone);
                                        iImpossibleDateCheckCounter = 0;
                                    }
                                }
                            }

                            // A null date is skipped here. Whether it counts as empty is decided
                            // by the empty-value checks below.
                            foreach (KeyValuePair<int, string> FieldProps in DateColumnsWithRange)
                            {
                                // Empty dates are valid values for some dates.
                                if (cwcat_records.IsDBNull(FieldProps.Key))
                                    continue;

                                // Log a warning for old dates
                                if (cwcat_records.GetDateTime(FieldProps.Key).Year < 1899)
                                {
                                    DateTime OldDate = cwcat_records.GetDateTime(FieldProps.Key);

                                    // Dates before 1753 are errors. Dates from 1753 up to 1898 are
                                    // only warnings. For example, 1700 is an error, 1800 is a
                                    // warning, and 1899 passes.
                                    if (OldDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError(Table, cwcat_records, "Invalid date '" + OldDate.ToString("dd/MM/yyyy") + "' in field '" + FieldProps.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning(Table, cwcat_records, "Suspect date '" + OldDate.ToString("dd/MM/yyyy") + "' in field '" + FieldProps.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // Post migration only. Entries marked for deletion may have blank dates
                            bool IsMarkedForDeletion = (cwcat_fields.Contains("state") && cwcat_records["state"].ToString() == "2");

                            // A record whose state reads as "2" is treated as marked for deletion.
                            // Empty values on such a record are logged as warnings instead of
                            // errors.
                            foreach (KeyValuePair<int, string> ZeroFieldProps in ZeroDetectionFields)
                            {
                                // If we already logged the field as being invalid, then we don't have to check
                                // for nulls or zeroes, it's just going to be double work.
                                if (InvalidFields.Contains(ZeroFieldProps.Value))
                                    continue;

                                // Pre-migration checker will have blank dates and 0 numbers
                                if (ct.DoCheckRule(HealthCheckerRuleTypes.MigrationIssueFieldIsZero))
                                {
                                    // Each field name here must match a name added to
                                    // ZeroDetectionFields. A field added there without a case here
                                    // is never checked.
                                    switch (ZeroFieldProps.Value)
                                    {
                                        case "id":

                                            bool EmptyField;

                                            // A null id always counts as empty. A zero id counts
                                            // as empty only in the post-migration check, because
                                            // pre-migration data may hold 0 numbers.
                                            if (cwcat_records.IsDBNull(ZeroFieldProps.Key))
                                                EmptyField = true;
                                            else
                                                // If id is 0, then this is the serious error to consider
                                                EmptyField = (cwcat_records.GetDecimalSafe(ZeroFieldProps.Key) == 0) && !base.IsPreMigrationHealthCheck;

                                            if (EmptyField)
                                            {
                                                if (IsMarkedForDeletion)
                                                    HealthCheckerFeedback.LogTableWarning(Table, cwcat_records, "Field '" + Table + ".id' value is empty but should have a value", "id", "Id", FirstEntry);
                                                else
                                                    HealthCheckerFeedback.LogTableError(Table, cwcat_records, "Field '" + Table + ".id' value is empty but should have a value", "id", "Id", FirstEntry);
                                                FirstEntry = false;
                                            }
                                            break;

                                        case "datecreated":

                                            bool EmptyDate;

                                            // A blank date can arrive either as null or as the
                                            // VariantBlankDate value, so both count as empty.
                                            if (cwcat_records.IsDBNull(ZeroFieldProps.Key))
                                                EmptyDate = true;
                                            else
                                                EmptyDate = (cwcat_records.GetDateTime(ZeroFieldProps.Key) == VariantBlankDate);

                                            if (EmptyDate)
                                            {
                                                if (IsMarkedForDeletion)
                                                    HealthCheckerFeedback.LogTableWarning(Table, cwcat_records, "Field '" + Table + ".datecreated' value is empty but should have a value", "id", "Id", FirstEntry);
                                                else
                                                    HealthCheckerFeedback.LogTableError(Table, cwcat_records, "Field '" + Table + ".datecreated' value is empty but should have a value", "id", "Id", FirstEntry);
                                                FirstEntry = false;
                                            }
                                            break;

                                        case "datemodified":

                                            // This is the same rule as datecreated, written as one
                                            // expression. The || short-circuit keeps GetDateTime
                                            // from being called on a null.
                                            EmptyDate = (cwcat_records.IsDBNull(ZeroFieldProps.Key) || (cwcat_records.GetDateTime(ZeroFieldProps.Key) == VariantBlankDate));

                                            if (EmptyDate)
                                            {
                                                if (IsMarkedForDeletion)
                                                    HealthCheckerFeedback.LogTableWarning(Table, cwcat_records, "Field '" + Table + ".datemodified' value is empty but should have a value", "id", "Id", FirstEntry);
                                                else
                                                    HealthCheckerFeedback.LogTableError(Table, cwcat_records, "Field '" + Table + ".datemodified' value is empty but should have a value", "id", "Id", FirstEntry);
                                                FirstEntry = false;
                                            }
                                            break;

                                        case "state":

                                            // Both null and zero count as an empty state. A state
                                            // of 2 marks deletion, so a deleted record is never
                                            // flagged here for state.
                                            if (cwcat_records.IsDBNull(ZeroFieldProps.Key) || (cwcat_records.GetInt16Safe(ZeroFieldProps.Key) == 0))
                                            {
                                                if (IsMarkedForDeletion)
                                                    HealthCheckerFeedback.LogTableWarning(Table, cwcat_records, "Field '" + Table + ".state' value is empty but should have a value", "id", "Id", FirstEntry);
                                                else
                                                    HealthCheckerFeedback.LogTableError(Table, cwcat_records, "Field '" + Table + ".state' value is empty but should have a value", "id", "Id", FirstEntry);
                                                FirstEntry = false;
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // The reader is closed on every path out of the loop, including
                        // cancellation. This releases the table before the duplicate query opens a
                        // new reader.
                        cwcat_records.Close();
                        cwcat_records = null;
                    }
                    // The end time is logged even when the reader could not be opened, so it stays
                    // paired with the start time above.
                    HealthCheckerFeedback.LogEndTime("DHC." + "Table." + Table + ",Summary,Invalid values");
                }

                // Post migration only. Legacy may have duplicate accounts
                if (ct.DoCheckRule(HealthCheckerRuleTypes.CheckDuplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC." + "Table." + Table + ",Summary,Duplicates");
                    // Duplicate ids are checked only after migration and only when the run is not
                    // cancelled. The start and end times are still logged either way.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !base.IsPreMigrationHealthCheck)
                    {
                        if (cwcat_fields.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            // GROUP BY with HAVING count(*) > 1 returns one row for each repeated
                            // id, not one row for each duplicate record.
                            OleDbDataReader cwcat_records = Database.GetDataReader("SELECT id, count(*) FROM " + Table + " GROUP BY id HAVING count(*) > 1", Table, "");
                            if (cwcat_records != null)
                            {
                                int ct2 = 0;
                                while (cwcat_records.Read())
                                {
                                    // The last argument is true for the first row and again each
                                    // time the counter wraps at 100000.
                                    HealthCheckerFeedback.LogTableError(Table, cwcat_records, "Duplicate values '" + cwcat_records.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (ct2 == 0));
                                    ct2 += 1;
                                    if (ct2 == 100000)
                                        ct2 = 0;
                                }
                                cwcat_records.Close();
                                cwcat_records = null;
                            }
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC." + "Table." + Table + ",Summary,Duplicates");
                }
            }
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
