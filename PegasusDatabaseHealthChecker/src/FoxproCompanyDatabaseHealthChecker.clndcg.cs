using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Private Validation Methods
        /// <summary>
        /// Validation of the Stock LC Groups table.
        /// </summary>
        ///
        private void ValidateTable_clndcg()
        {
            HealthCheckerFeedback.LogPhaseStart(@"Table clndcg", @"clndcg", @"Stock LC Groups");
            if (Database.DoesTableExist(@"clndcg"))
            {
                #region Get Structure List

                string[] ArrStructure = Database.GetAllFieldNames(@"clndcg", @"");
                List<string> NNFields = new List<string>();
                // Only 'id' is read as a not-null field, and only when the NotNull rule is enabled
                // and the column exists.
                if (this.DoCheckRule(HealthCheckerRuleTypes.NotNull) && ArrStructure.Contains(@"id"))
                    NNFields.Add("id");
                List<KeyValuePair<int, string>> DateFields = new List<KeyValuePair<int, string>>();
                if (this.DoCheckRule(HealthCheckerRuleTypes.Date))
                {
                    if (ArrStructure.Contains(@"datecreated"))
                        DateFields.Add(new KeyValuePair<int, string>(ArrStructure.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (ArrStructure.Contains(@"datemodified"))
                        DateFields.Add(new KeyValuePair<int, string>(ArrStructure.GetArrayIndex("datemodified") + 1, "datemodified"));
                }
                List<KeyValuePair<int, string>> DisplayFields = new List<KeyValuePair<int, string>>();
                if (ArrStructure.Contains(@"id"))
                    DisplayFields.Add(new KeyValuePair<int, string>(ArrStructure.GetArrayIndex(@"id") + 1, @"id"));
                if (ArrStructure.Contains(@"datecreated"))
                    DisplayFields.Add(new KeyValuePair<int, string>(ArrStructure.GetArrayIndex(@"datecreated") + 1, @"datecreated"));
                if (ArrStructure.Contains(@"datemodified"))
                    DisplayFields.Add(new KeyValuePair<int, string>(ArrStructure.GetArrayIndex(@"datemodified") + 1, @"datemodified"));
                if (ArrStructure.Contains(@"state"))
                    DisplayFields.Add(new KeyValuePair<int, string>(ArrStructure.GetArrayIndex(@"state") + 1, @"state"));
                if (ArrStructure.Contains(@"clg_code"))
                    DisplayFields.Add(new KeyValuePair<int, string>(ArrStructure.GetArrayIndex(@"clg_code") + 1, @"clg_code"));
                if (ArrStructure.Contains(@"clg_desc"))
                    DisplayFields.Add(new KeyValuePair<int, string>(ArrStructure.GetArrayIndex(@"clg_desc") + 1, @"clg_desc"));

                #endregion
                // The row scan runs if any tracked column exists. DisplayFields alone is enough,
                // even when the NotNull and Date rules are both off.
                if (NNFields.Count > 0 || DateFields.Count > 0 || DisplayFields.Count > 0)
                {
                    #region Invalid Values Summary

                    HealthCheckerFeedback.LogPhaseMessage(@"Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime(@"DHC.Table.clndcg,Summary,Invalid values");
                    OleDbDataReader DataReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM clndcg", @"clndcg", @"");
                    // If no reader is returned, the scan is skipped, but the end time below is
                    // still logged so the start/end pair stays matched.
                    if (DataReader != null)
                    {
                        int ProgressCount = 0; // Going to use this to update the UI every 100,000 records
                        // Stays true until the first problem in this table is logged through it.
                        // The date checks pass true directly and do not clear it.
                        bool IsFirstEntry = true;
                        int Batch = 0;
                        string StringValue = string.Empty;
                        // Cancellation is checked before each Read, so a cancel takes effect after
                        // the current row is finished.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && DataReader.Read())
                        {
                            #region Check For NULL Values in NN Fields

                            List<string> InvalidFields = new List<string>();
                            foreach (string Fld in NNFields)
                            {
                                try
                                {
                                    StringValue = DataReader[Fld].ToString();
                                }
                                catch (InvalidOperationException InvalidOpEx)
                                {
                                    // The decimal overflow case is recognised only by this message
                                    // prefix. If the provider's wording changes, it falls through
                                    // to the generic message below.
                                    if (InvalidOpEx.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError(@"clndcg", DataReader, @"Cannot read value from 'clndcg." + Fld + @"'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", @"clg_code", @"Code", IsFirstEntry);
                                    else
                                        HealthCheckerFeedback.LogTableError(@"clndcg", DataReader, @"Cannot read value from 'clndcg." + Fld + @"'. Reason: " + InvalidOpEx.Message + @".", @"clg_code", @"Code", IsFirstEntry);
                                    // Only this failure marks the field as unreadable, so the
                                    // empty-content checks below skip it instead of reading it a
                                    // second time.
                                    InvalidFields.Add(Fld);
                                    IsFirstEntry = false;
                                }
                                catch (Exception Ex)
                                {
                                    // A general failure is logged but the field is not added to
                                    // InvalidFields, so the empty-content check still reads it
                                    // later in this row.
                                    HealthCheckerFeedback.LogTableError(@"clndcg", DataReader, @"Cannot read value from 'clndcg." + Fld + @"'. Reason: " + Ex.Message + @".", @"clg_code", @"Code", IsFirstEntry);
                                    IsFirstEntry = false;
                                }
                                // The counter moves once per not-null field checked, and a batch
                                // message is sent each time it reaches 100,000.
                                ProgressCount++;
                                if (ProgressCount == 100000)
                                {
                                    Batch++;
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {Batch}");
                                    ProgressCount = 0;
                                }
                            }

                            #endregion
                            #region Check For Invalid Dates

                            foreach (KeyValuePair<int, string> Fld in DateFields)
                            {
                                if (DataReader.IsDBNull(Fld.Key))
                                    continue;
                                // Years 1753 to 1898 are logged as warnings and years before 1753
                                // as errors. Dates in 1899 or later pass without a message.
                                if (DataReader.GetDateTime(Fld.Key).Year < 1899) // Not enough to just check for < 1753 because it can fail at midnight - this is to do with rounding
                                {
                                    DateTime DateVal = DataReader.GetDateTime(Fld.Key);
                                    if (DateVal.Year < 1753)
                                        HealthCheckerFeedback.LogTableError(@"clndcg", DataReader, @"Invalid date '" + DateVal.ToString("dd/MM/yyyy") + "' in field '" + Fld.Value + "'. Cannot have a date prior to 01/01/1753.", @"id", @"Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning(@"clndcg", DataReader, @"Suspect date '" + DateVal.ToString("dd/MM/yyyy") + "' in field '" + Fld.Value + "'. Very old date encountered.", @"id", @"Unique ID", true);
                                }
                            }

                            #endregion

                            // The column check comes first because reading a missing column by
                            // name from an OleDbDataReader throws. A row whose state is "2" is
                            // treated as deleted, and its empty-field problems are logged as
                            // warnings, not errors.
                            bool IsDeleted = ArrStructure.Contains(@"state") && DataReader[@"state"].ToString() == "2";
                            foreach (KeyValuePair<int, string> Fld in DisplayFields)
                            {
                                if (InvalidFields.Contains(Fld.Value))
                                    continue;
                                switch (Fld.Value)
                                {
                                    case @"id":
                                        if (this.DoCheckRule(HealthCheckerRuleTypes.EmptyFieldContent))
                                        { // "IIF is ZERO"
                                            // A null id is always reported. A zero id is reported
                                            // only outside the pre-migration check.
                                            if (DataReader.IsDBNull(Fld.Key) || (DataReader.GetDecimalSafe(Fld.Key) == 0 && !IsPreMigrationHealthCheck))
                                            {
                                                if (IsDeleted)
                                                    HealthCheckerFeedback.LogTableWarning(@"clndcg", DataReader, @"Field 'clndcg.id' value is empty but should have a value", @"clg_code", @"Code", IsFirstEntry);
                                                else
                                                    HealthCheckerFeedback.LogTableError(@"clndcg", DataReader, @"Field 'clndcg.id' value is empty but should have a value", @"clg_code", @"Code", IsFirstEntry);
                                                IsFirstEntry = false;
                                            }
                                        }
                                        break;
                                    case @"datecreated":
                                        if (this.DoCheckRule(HealthCheckerRuleTypes.EmptyFieldContent))
                                        { // "IIF is NULL"
                                            // A date equal to VariantBlankDate counts as empty,
                                            // the same as a null.
                                            if (DataReader.IsDBNull(Fld.Key) || DataReader.GetDateTime(Fld.Key) == VariantBlankDate)
                                            {
                                                if (IsDeleted)
                                                    HealthCheckerFeedback.LogTableWarning(@"clndcg", DataReader, @"Field 'clndcg.datecreated' value is empty but should have a value", @"clg_code", @"Code", IsFirstEntry);
                                                else
                                                    HealthCheckerFeedback.LogTableError(@"clndcg", DataReader, @"Field 'clndcg.datecreated' value is empty but should have a value", @"clg_code", @"Code", IsFirstEntry);
                                                IsFirstEntry = false;
                                            }
                                        }
                                        break;
                                    case @"datemodified":
                                        if (this.DoCheckRule(HealthCheckerRuleTypes.EmptyFieldContent))
                                        { // "IIF is NULL"
                                            if (DataReader.IsDBNull(Fld.Key) || DataReader.GetDateTime(Fld.Key) == VariantBlankDate)
                                            {
                                                if (IsDeleted)
                                                    HealthCheckerFeedback.LogTableWarning(@"clndcg", DataReader, @"Field 'clndcg.datemodified' value is empty but should have a value", @"clg_code", @"Code", IsFirstEntry);
                                                else
                                                    HealthCheckerFeedback.LogTableError(@"clndcg", DataReader, @"Field 'clndcg.datemodified' value is empty but should have a value", @"clg_code", @"Code", IsFirstEntry);
                                                IsFirstEntry = false;
                                            }
                                        }
                                        break;
                                    case @"state":
                                        if (this.DoCheckRule(HealthCheckerRuleTypes.EmptyFieldContent))
                                        { // "IIF is NULL"
                                            // A state of 0 counts as empty, so a zero state always
                                            // gets this message, even on a deleted row.
                                            if (DataReader.IsDBNull(Fld.Key) || DataReader.GetInt16Safe(Fld.Key) == 0)
                                            {
                                                if (IsDeleted)
                                                    HealthCheckerFeedback.LogTableWarning(@"clndcg", DataReader, @"Field 'clndcg.state' value is empty but should have a value", @"clg_code", @"Code", IsFirstEntry);
                                                else
                                                    HealthCheckerFeedback.LogTableError(@"clndcg", DataReader, @"Field 'clndcg.state' value is empty but should have a value", @"clg_code", @"Code", IsFirstEntry);
                                                IsFirstEntry = false;
                                            }
                                        }
                                        break;
                                    case @"clg_code":
                                        if (this.DoCheckRule(HealthCheckerRuleTypes.EmptyFieldContent))
                                        { // "IIF is ZERO"
                                            // Only an exact empty string or a null counts as empty
                                            // here.
                                            if (DataReader.IsDBNull(Fld.Key) || DataReader.GetStringSafe(Fld.Key) == "")
                                            {
                                                if (IsDeleted)
                                                    HealthCheckerFeedback.LogTableWarning(@"clndcg", DataReader, @"Field 'clndcg.clg_code' value is empty but should have a value", @"clg_code", @"Code", IsFirstEntry);
                                                else
                                                    HealthCheckerFeedback.LogTableError(@"clndcg", DataReader, @"Field 'clndcg.clg_code' value is empty but should have a value", @"clg_code", @"Code", IsFirstEntry);
                                                IsFirstEntry = false;
                                            }
                                        }
                                        break;
                                    case @"clg_desc":
                                        if (this.DoCheckRule(HealthCheckerRuleTypes.EmptyFieldContent))
                                        { // "IIF is ZERO"
                                            if (DataReader.IsDBNull(Fld.Key) || DataReader.GetStringSafe(Fld.Key) == "")
                                            {
                                                if (IsDeleted)
                                                    HealthCheckerFeedback.LogTableWarning(@"clndcg", DataReader, @"Field 'clndcg.clg_desc' value is empty but should have a value", @"clg_code", @"Code", IsFirstEntry);
                                                else
                                                    HealthCheckerFeedback.LogTableError(@"clndcg", DataReader, @"Field 'clndcg.clg_desc' value is empty but should have a value", @"clg_code", @"Code", IsFirstEntry);
                                                IsFirstEntry = false;
                                            }
                                        }
                                        break;
                                }
                            }
                        }
                        // The reader is closed before the duplicate queries open their own readers
                        // on the same table.
                        DataReader.Close();
                        DataReader = null;
                    }
                    HealthCheckerFeedback.LogEndTime(@"DHC.Table.clndcg,Summary,Invalid values");

                    #endregion
                }
                if (this.DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    #region Almost Duplicates

                    HealthCheckerFeedback.LogStartTime(@"DHC.Table.clndcg,Summary,Duplicates");
                    // Cancellation is checked only before the query. The read loop below runs to
                    // the end once started.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && ArrStructure.Contains(@"clg_code"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage(@"Checking for duplicates");
                        // Each duplicated code comes back as one grouped row, so it is logged once
                        // however many copies there are.
                        OleDbDataReader DataReader = Database.GetDataReader("SELECT clg_code, count(*) FROM clndcg GROUP BY clg_code HAVING count(*) > 1", @"clndcg", @"");
                        if (DataReader != null)
                        {
                            int ProgressCount = 0; // Resetting the progress count so that 'Very Long' processes can let the user know progress
                            while (DataReader.Read())
                            {
                                // The first-entry flag is true for the first duplicate and again
                                // after every 100,000 rows, when the counter wraps back to 0.
                                HealthCheckerFeedback.LogTableError(@"clndcg", DataReader, @"Duplicate values '" + DataReader.GetExpression(@"clg_code") + "' found in 'clg_code'. This should be unique.", @"clg_code", @"Code", ProgressCount == 0);
                                ProgressCount++;
                                if (ProgressCount == 100000)
                                    ProgressCount = 0;
                            }
                            DataReader.Close();
                            DataReader = null;
                        }
                    }
                    // Duplicate ids are not checked during a pre-migration health check. This
                    // matches the zero-id rule in the scan above.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && ArrStructure.Contains(@"id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage(@"Checking for duplicates");
                        OleDbDataReader DataReader = Database.GetDataReader("SELECT id, count(*) FROM clndcg GROUP BY id HAVING count(*) > 1", @"clndcg", @"");
                        if (DataReader != null)
                        {
                            int ProgressCount = 0; // Resetting the progress count so that 'Very Long' processes can let the user know progress
                            while (DataReader.Read())
                            {
                                HealthCheckerFeedback.LogTableError(@"clndcg", DataReader, @"Duplicate values '" + DataReader.GetExpression(@"id") + "' found in 'id'. This should be unique.", @"id", @"Unique ID", ProgressCount == 0);
                                ProgressCount++;
                                if (ProgressCount == 100000)
                                    ProgressCount = 0;
                            }
                            DataReader.Close();
                            DataReader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime(@"DHC.Table.clndcg,Summary,Duplicates");

                    #endregion
                }
            }
            // Runs whether or not the table exists, so it always pairs with the LogPhaseStart
            // above.
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion
    }
}
