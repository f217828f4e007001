using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        private void ValidateTable_nrpkey()
        {
            // Paired with LogPhaseEnd at the end of the method, which runs even when the table
            // does not exist, so the phase is always closed.
            HealthCheckerFeedback.LogPhaseStart("Table nrpkey", "nrpkey", "Report Key");

            // Does this table exist?
            if (Database.DoesTableExist("nrpkey"))
            {
                // Every ordinal taken from this list gets +1 because the query below puts RecNo()
                // as column 0 ahead of the table's own columns. For example, if "id" is at index 0
                // of aFieldList, it is read from reader column 1. Changing the SELECT list means
                // changing every one of these offsets.
                string[] aFieldList = Database.GetAllFieldNames("nrpkey");
                List <string> aFieldListNotNull = new List<string>();
                // The id column is read as a not-null value only when both the rule is enabled and
                // the column exists. Otherwise this list stays empty and the not-null loop does
                // nothing.
                if (DoCheckRule(HealthCheckerRuleTypes.NotNullIntegerBlank) && aFieldList.Contains("id"))
                    aFieldListNotNull.Add("id");

                List <KeyValuePair <int, string> > aDate = new List<KeyValuePair <int, string>>();
                // The date range checks depend on the NotNullDateBlank rule, while the empty-date
                // checks below depend on CustomCheckSQL, so either can run without the other.
                if (DoCheckRule(HealthCheckerRuleTypes.NotNullDateBlank) && aFieldList.Contains("datecreated"))
                    aDate.Add(new KeyValuePair <int, string>(aFieldList.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.NotNullDateBlank) && aFieldList.Contains("datemodified"))
                    aDate.Add(new KeyValuePair <int, string>(aFieldList.GetArrayIndex("datemodified") + 1, "datemodified"));

                // The field names listed here must match the case labels in the switch below. A
                // name with no matching case is read but never checked.
                List <KeyValuePair <int, string> > aChkSQL = new List<KeyValuePair <int, string>>();

                if (aFieldList.Contains("id"))
                    aChkSQL.Add(new KeyValuePair <int, string>(aFieldList.GetArrayIndex("id") + 1, "id"));

                if (aFieldList.Contains("datecreated"))
                    aChkSQL.Add(new KeyValuePair <int, string>(aFieldList.GetArrayIndex("datecreated") + 1, "datecreated"));

                if (aFieldList.Contains("datemodified"))
                    aChkSQL.Add(new KeyValuePair <int, string>(aFieldList.GetArrayIndex("datemodified") + 1, "datemodified"));

                if (aFieldList.Contains("state"))
                    aChkSQL.Add(new KeyValuePair <int, string>(aFieldList.GetArrayIndex("state") + 1, "state"));

                if (aFieldList.Contains("nr_key"))
                    aChkSQL.Add(new KeyValuePair <int, string>(aFieldList.GetArrayIndex("nr_key") + 1, "nr_key"));

                if (aFieldList.Contains("nr_code"))
                    aChkSQL.Add(new KeyValuePair <int, string>(aFieldList.GetArrayIndex("nr_code") + 1, "nr_code"));

                if (aFieldList.Contains("nr_desc"))
                    aChkSQL.Add(new KeyValuePair <int, string>(aFieldList.GetArrayIndex("nr_desc") + 1, "nr_desc"));

                // Every field added to aFieldListNotNull or aDate is also added to aChkSQL,
                // because each uses the same aFieldList.Contains test. In practice this pass runs
                // whenever at least one of the seven known columns exists.
                if (!(aFieldListNotNull.Count <= 0 && aDate.Count <= 0) || aChkSQL.Count > 0)
                {
                    // Fetch only the required fields
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    HealthCheckerFeedback.LogStartTime("DHC.Table.nrpkey,Summary,Invalid values");

                    // Read the data
                    OleDbDataReader oDataReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM nrpkey", "nrpkey");

                    // If no reader could be opened, no rows are checked, but the end time below is
                    // still logged so the start and end timings stay paired.
                    if (oDataReader != null)
                    {
                        int aCounter = 0;
                        // Stays true until the first error from the not-null or custom checks is
                        // logged, then false for the rest of the table. The date checks always
                        // pass true and do not change it.
                        bool aLogFirstDataError = true;
                        int aBatchNo = 0;
                        string aTempVariant = string.Empty;

                        // Cancellation is tested before each row, so a cancel stops the scan after
                        // the current row's checks finish.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && oDataReader.Read())
                        {
                            List<string> aProcessedFields = new List<string>();

                            // Check not nulls first
                            foreach (string aFieldName in aFieldListNotNull)
                            {
                                try
                                {
                                    // The value is fetched only to see whether the provider can
                                    // convert it. The result is not used afterwards.
                                    aTempVariant = oDataReader[aFieldName].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // If we get a validation error then it is probably user because migration team have to trap all these at source
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("nrpkey", oDataReader, "Cannot read value from 'nrpkey." + aFieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "nr_key|nr_code", "Key|Code", aLogFirstDataError);
                                    else
                                        HealthCheckerFeedback.LogTableError("nrpkey", oDataReader, "Cannot read value from 'nrpkey." + aFieldName + "'. Reason: " + ex.Message + ".", "nr_key|nr_code", "Key|Code", aLogFirstDataError);

                                    // Recording the field here stops the custom checks below from
                                    // logging a second "empty" message for a value that could not
                                    // be read.
                                    aProcessedFields.Add(aFieldName);
                                    aLogFirstDataError = false;
                                }
                                catch (Exception ex)
                                {
                                    // Unlike the InvalidOperationException path, this does not
                                    // mark the field as processed.
                                    HealthCheckerFeedback.LogTableError("nrpkey", oDataReader, "Cannot read value from 'nrpkey." + aFieldName + "'. Reason: " + ex.Message + ".", "nr_key|nr_code", "Key|Code", aLogFirstDataError);
                                    aLogFirstDataError = false;
                                }

                                // This counts not-null field reads, not rows. With only "id" in
                                // the list it equals rows, so a batch message appears every 100000
                                // rows. Adding more not-null fields makes the batches come
                                // proportionally sooner.
                                aCounter++;
                                if(aCounter == 100000)
                                {
                                    aBatchNo++;
                                    HealthCheckerFeedback.LogPhaseMessage($"Checking for invalid values batch {aBatchNo}");
                                    aCounter = 0;
                                }
                            }

                            // Next check dates
                            foreach (KeyValuePair <int, string> aFieldCheck in aDate)
                            {
                                // Only dates before 1899 are looked at. A year below 1753 is an
                                // error, and 1753 to 1898 is a warning. For example, 1752 gives an
                                // error, 1800 a warning, and 1899 nothing. Null dates are skipped
                                // here and left to the empty-value checks.
                                if (!oDataReader.IsDBNull(aFieldCheck.Key) && oDataReader.GetDateTime(aFieldCheck.Key).Year < 1899)
                                {
                                    DateTime aDateValue = oDataReader.GetDateTime(aFieldCheck.Key);
                                    // 1753 is the earliest year a SQL Server datetime can hold, so
                                    // earlier dates are errors rather than warnings.
                                    if (aDateValue.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("nrpkey", oDataReader, "Invalid date '" + aDateValue.ToString("dd/MM/yyyy") + "' in field '" + aFieldCheck.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("nrpkey", oDataReader, "Suspect date '" + aDateValue.ToString("dd/MM/yyyy") + "' in field '" + aFieldCheck.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // Next custom check rules
                            bool aIsLiveRecord = (aFieldList.Contains("state") && oDataReader["state"].ToString() == "2");

                            // The checks follow the column order in aChkSQL, so messages for a
                            // single record always come out in this order.
                            foreach (KeyValuePair <int, string> aFieldCheck in aChkSQL)
                            {
                                // Only a field whose value could not be read with an
                                // InvalidOperationException is in aProcessedFields, so a value
                                // that already produced a read error is not reported again as
                                // empty. A field that failed with any other exception is not added
                                // and still goes through the checks below.
                                if (!aProcessedFields.Contains(aFieldCheck.Value)) // It he field has already been processed ignore
                                {
                                    switch (aFieldCheck.Value)
                                    {
                                        case "id":
                                            // Every case is gated on the same CustomCheckSQL rule.
                                            // If that rule is off, the loop only skips fields.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CustomCheckSQL))
                                            {
                                                // && binds tighter than ||. A null id is always
                                                // flagged, but an id of 0 is flagged only outside a
                                                // pre-migration check.
                                                if (oDataReader.IsDBNull(aFieldCheck.Key) || oDataReader.GetDecimalSafe(aFieldCheck.Key) == 0M && !IsPreMigrationHealthCheck)
                                                {
                                                    if (aIsLiveRecord)
                                                        HealthCheckerFeedback.LogTableWarning("nrpkey", oDataReader, "Field 'nrpkey.id' value is empty but should have a value", "nr_key|nr_code", "Key|Code", aLogFirstDataError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nrpkey", oDataReader, "Field 'nrpkey.id' value is empty but should have a value", "nr_key|nr_code", "Key|Code", aLogFirstDataError);

                                                    aLogFirstDataError = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CustomCheckSQL))
                                            {
                                                // A date equal to VariantBlankDate counts as empty,
                                                // the same as a null.
                                                if (oDataReader.IsDBNull(aFieldCheck.Key) || oDataReader.GetDateTime(aFieldCheck.Key) == VariantBlankDate)
                                                {
                                                    if (aIsLiveRecord)
                                                        HealthCheckerFeedback.LogTableWarning("nrpkey", oDataReader, "Field 'nrpkey.datecreated' value is empty but should have a value", "nr_key|nr_code", "Key|Code", aLogFirstDataError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nrpkey", oDataReader, "Field 'nrpkey.datecreated' value is empty but should have a value", "nr_key|nr_code", "Key|Code", aLogFirstDataError);

                                                    aLogFirstDataError = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CustomCheckSQL))
                                            {
                                                if (oDataReader.IsDBNull(aFieldCheck.Key) || oDataReader.GetDateTime(aFieldCheck.Key) == VariantBlankDate)
                                                {
                                                    if (aIsLiveRecord)
                                                        HealthCheckerFeedback.LogTableWarning("nrpkey", oDataReader, "Field 'nrpkey.datemodified' value is empty but should have a value", "nr_key|nr_code", "Key|Code", aLogFirstDataError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nrpkey", oDataReader, "Field 'nrpkey.datemodified' value is empty but should have a value", "nr_key|nr_code", "Key|Code", aLogFirstDataError);

                                                    aLogFirstDataError = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CustomCheckSQL))
                                            {
                                                // A state of 0 counts as empty, the same as a null.
                                                if (oDataReader.IsDBNull(aFieldCheck.Key) || oDataReader.GetInt16Safe(aFieldCheck.Key) == 0)
                                                {
                                                    if (aIsLiveRecord)
                                                        HealthCheckerFeedback.LogTableWarning("nrpkey", oDataReader, "Field 'nrpkey.state' value is empty but should have a value", "nr_key|nr_code", "Key|Code", aLogFirstDataError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nrpkey", oDataReader, "Field 'nrpkey.state' value is empty but should have a value", "nr_key|nr_code", "Key|Code", aLogFirstDataError);

                                                    aLogFirstDataError = false;
                                                }
                                            }
                                            break;
                                        case "nr_key":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CustomCheckSQL))
                                            {
                                                // Only an exact "" counts as empty here. Whether
                                                // padded text reaches this test depends on
                                                // GetStringSafe.
                                                if (oDataReader.IsDBNull(aFieldCheck.Key) || oDataReader.GetStringSafe(aFieldCheck.Key) == "")
                                                {
                                                    if (aIsLiveRecord)
                                                        HealthCheckerFeedback.LogTableWarning("nrpkey", oDataReader, "Field 'nrpkey.nr_key' value is empty but should have a value", "nr_key|nr_code", "Key|Code", aLogFirstDataError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nrpkey", oDataReader, "Field 'nrpkey.nr_key' value is empty but should have a value", "nr_key|nr_code", "Key|Code", aLogFirstDataError);

                                                    aLogFirstDataError = false;
                                                }
                                            }
                                            break;
                                        case "nr_code":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CustomCheckSQL))
                                            {
                                                if (oDataReader.IsDBNull(aFieldCheck.Key) || oDataReader.GetStringSafe(aFieldCheck.Key) == "")
                                                {
                                                    if (aIsLiveRecord)
                                                        HealthCheckerFeedback.LogTableWarning("nrpkey", oDataReader, "Field 'nrpkey.nr_code' value is empty but should have a value", "nr_key|nr_code", "Key|Code", aLogFirstDataError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nrpkey", oDataReader, "Field 'nrpkey.nr_code' value is empty but should have a value", "nr_key|nr_code", "Key|Code", aLogFirstDataError);

                                                    aLogFirstDataError = false;
                                                }
                                            }
                                            break;
                                        case "nr_desc":
                                            if (DoCheckRule(HealthCheckerRuleTypes.CustomCheckSQL))
                                            {
                                                if (oDataReader.IsDBNull(aFieldCheck.Key) || oDataReader.GetStringSafe(aFieldCheck.Key) == "")
                                                {
                                                    if (aIsLiveRecord)
                                                        HealthCheckerFeedback.LogTableWarning("nrpkey", oDataReader, "Field 'nrpkey.nr_desc' value is empty but should have a value", "nr_key|nr_code", "Key|Code", aLogFirstDataError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("nrpkey", oDataReader, "Field 'nrpkey.nr_desc' value is empty but should have a value", "nr_key|nr_code", "Key|Code", aLogFirstDataError);

                                                    aLogFirstDataError = false;
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // The reader is closed before the duplicate queries open their own readers
                        // on the same table.
                        oDataReader.Close();
                        oDataReader = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.nrpkey,Summary,Invalid values");
                }

                // The duplicate checks run even if the invalid-value pass found errors. They are
                // skipped once the run has been cancelled.
                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateKey_CustomCodeUnique))
                {
                    // Paired with the LogEndTime below, and both are logged even when cancellation
                    // skips both queries.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.nrpkey,Summary,Duplicates");

                    // Both columns must exist, because the GROUP BY names them directly.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && aFieldList.Contains("nr_key") && aFieldList.Contains("nr_code"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        
                        // Check Key and Code are unique
                        OleDbDataReader oDataReader = Database.GetDataReader("SELECT nr_key, nr_code, count(*) FROM nrpkey GROUP BY nr_key, nr_code HAVING count(*) > 1", "nrpkey");

                        if (oDataReader != null)
                        {
                            int aCounter = 0;
                            // This loop does not test for cancellation, so every duplicate group
                            // returned is logged.
                            while (oDataReader.Read())
                            {
                                // The last argument is true for the first group and again after
                                // every 100000 groups, since the counter is reset below.
                                HealthCheckerFeedback.LogTableError("nrpkey", oDataReader, "Duplicate values '" + oDataReader.GetExpression("nr_key|nr_code") + "' found in 'nr_key|nr_code'. This should be unique.", "nr_key|nr_code", "Key|Code", (aCounter == 0));

                                aCounter++;
                                // Resetting to 0 makes the next group log with the first-error
                                // flag set again.
                                if (aCounter == 100000)
                                    aCounter = 0;
                            }

                            oDataReader.Close();
                            oDataReader = null;
                        }
                    }

                    // ID uniqueness is skipped during a pre-migration check, as the comment below
                    // notes, and skipped when there is no id column.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && aFieldList.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Check ID is unique - only legacy owned tables - do not run this during pre-migration
                        OleDbDataReader oDataReader = Database.GetDataReader("SELECT id, count(*) FROM nrpkey GROUP BY id HAVING count(*) > 1", "nrpkey");

                        if (oDataReader != null)
                        {
                            int aCounter = 0;
                            // Like the key/code loop, this loop does not stop on cancellation.
                            while (oDataReader.Read())
                            {
                                // Duplicate ids are reported under "Id" rather than the Key|Code
                                // pair used for the other errors, because records that share an id
                                // need not share a key.
                                HealthCheckerFeedback.LogTableError("nrpkey", oDataReader, "Duplicate values '" + oDataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (aCounter == 0));

                                aCounter++;
                                if (aCounter == 100000)
                                    aCounter = 0;
                            }

                            oDataReader.Close();
                            oDataReader = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.nrpkey,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
