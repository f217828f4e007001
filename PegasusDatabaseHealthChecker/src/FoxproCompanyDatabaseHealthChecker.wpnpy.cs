/*
 * Checks the wpnpy table of a FoxPro company database and reports bad data through
 * HealthCheckerFeedback, inside one phase opened and closed around the whole method. If the table
 * exists, its field names decide which checks can run, and the enabled rule types decide which run
 * at all. One row-by-row scan looks for unreadable values, very old dates and empty required
 * fields. Then GROUP BY queries find duplicate composite keys and duplicate ids, and a left outer
 * join finds rows whose wpn_code has no parent in wpnsc. Each stage checks Result.ProcessCancelled
 * first, and each opened reader is closed before the next stage starts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
		/// <summary>
		/// Runs every wpnpy check in order: invalid values, then duplicates, then orphans, each
		/// with its own start and end timing entries.
		/// </summary>
		private void ValidateTable_wpnpy()
		{
			// Opens the phase; the matching LogPhaseEnd at the bottom runs even when the table
			// does not exist.
			HealthCheckerFeedback.LogPhaseStart("Table wpnpy", "wpnpy", "Pay. Pen. Sch. Paymt");

			if (Database.DoesTableExist("wpnpy"))
			{
				// Every check below first tests this list, so a column missing from this company's
				// copy of the table silently skips its check instead of failing the query.
				string[] FieldNames = Database.GetAllFieldNames("wpnpy");

				// Plain names are enough here because these fields are read by name; the other two
				// lists store reader ordinals because they are read by position.
				List<string> LogicalErrorFields = new List<string>();
				if (DoCheckRule(HealthCheckerRuleTypes.LogicalErrors))
				{
                    if (FieldNames.Contains("id"))
					    LogicalErrorFields.Add("id");
                }

				List<KeyValuePair<int, string>> MaybeLogicalErrorFields = new List<KeyValuePair<int, string>>();
				if (DoCheckRule(HealthCheckerRuleTypes.MaybeLogicalErrors))
				{
                    if (FieldNames.Contains("datecreated"))
					    MaybeLogicalErrorFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                    if (FieldNames.Contains("datemodified"))
					    MaybeLogicalErrorFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                }

				// This list is filled whatever rules are enabled; the EmptyOtherValues rule is
				// tested later, per row, inside the switch.
				List<KeyValuePair<int, string>> EmptyRequiredFields = new List<KeyValuePair<int, string>>();
                if (FieldNames.Contains("id"))
				    EmptyRequiredFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("id") + 1, "id"));
                if (FieldNames.Contains("datecreated"))
				    EmptyRequiredFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (FieldNames.Contains("datemodified"))
				    EmptyRequiredFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (FieldNames.Contains("state"))
				    EmptyRequiredFields.Add(new KeyValuePair<int, string>(FieldNames.GetArrayIndex("state") + 1, "state"));

                // The full-table scan runs only when at least one list has a field to check, so a
                // table without these columns is never read here.
                if ((LogicalErrorFields.Count > 0) || (MaybeLogicalErrorFields.Count > 0) || (EmptyRequiredFields.Count > 0))
                { 
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    HealthCheckerFeedback.LogStartTime("DHC.Table.wpnpy,Summary,Invalid values");

                    #region CheckTable

                    // A null reader skips the scan but still writes the end-time entry below.
                    OleDbDataReader dbDataReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM wpnpy", "wpnpy");
                    if (dbDataReader != null)
                    {
                            int j = 0;
                            // Passed to each row-scan error so only the first logged problem in
                            // the table is marked as first; it stays true until something is
                            // logged.
                            bool FirstErrorInTable = true;
                            int PartCount = 0;

                            string SavedValue = String.Empty;

                            // Cancellation is tested before each Read, so cancelling stops the
                            // scan after the current row finishes.
                            while (!HealthCheckerFeedback.Result.ProcessCancelled && dbDataReader.Read())
                            {
                                List<string> ErrorFields = new List<string>();

                                foreach (string item in LogicalErrorFields)
                                {
                                    try
                                    {
                                        // Converting the value makes the provider actually decode
                                        // it, which is what raises the read errors caught below.
                                        SavedValue = Convert.ToString(dbDataReader[item]);
                                    }
                                    catch (System.InvalidOperationException ex)
                                    {
                                        // The provider's decimal failure gets a plainer message
                                        // about the value being too large for the field; any other
                                        // InvalidOperationException shows its own message.
                                        if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                            HealthCheckerFeedback.LogTableError("wpnpy", dbDataReader, "Cannot read value from 'wpnpy." + item + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "wpn_code|wpn_paycde", "Pension Scheme Code|Payment Prof Code", FirstErrorInTable);
                                        else
                                            HealthCheckerFeedback.LogTableError("wpnpy", dbDataReader, "Cannot read value from 'wpnpy." + item + "'. Reason: " + ex.Message + ".", "wpn_code|wpn_paycde", "Pension Scheme Code|Payment Prof Code", FirstErrorInTable);

                                        // Recording the field makes the empty-value check skip it
                                        // for this row; the general catch below does not record
                                        // it, so there the empty check still runs.
                                        ErrorFields.Add(item);
                                        FirstErrorInTable = false;
                                    }
                                    catch (Exception ex)
                                    {
                                        HealthCheckerFeedback.LogTableError("wpnpy", dbDataReader, "Cannot read value from 'wpnpy." + item + "'. Reason: " + ex.Message + ".", "wpn_code|wpn_paycde", "Pension Scheme Code|Payment Prof Code", FirstErrorInTable);
                                        FirstErrorInTable = false;
                                    }


                                    // j counts once per entry of LogicalErrorFields, not per row;
                                    // with only "id" listed it counts rows, so "batch 1" is logged
                                    // after 100000 and the counter starts again.
                                    j++;
                                    if (j == 100000)
                                    {
                                        PartCount++;
                                        HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", PartCount));
                                        j = 0;
                                    }

                                }

                                foreach (KeyValuePair<int, string> item in MaybeLogicalErrorFields)
                                {
                                    // Null dates are skipped here and left to the empty-value
                                    // check. A year of 1899 or later passes; 1800 gives a warning
                                    // and 1700 gives an error.
                                    if (!dbDataReader.IsDBNull(item.Key))
                                        if (dbDataReader.GetDateTime(item.Key).Year < 1899)
                                        {
                                            DateTime SavedDate = dbDataReader.GetDateTime(item.Key);

                                            // These date messages key the row by id and always
                                            // pass true as the first-error flag, unlike the other
                                            // row errors.
                                            if (SavedDate.Year < 1753)
                                                HealthCheckerFeedback.LogTableError("wpnpy", dbDataReader, "Invalid date '" + SavedDate.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                            else
                                                HealthCheckerFeedback.LogTableWarning("wpnpy", dbDataReader, "Suspect date '" + SavedDate.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                        }
                                }

                                // A row whose state reads "2" has its empty-field problems logged
                                // as warnings instead of errors.
                                bool DeletedRecord = (FieldNames.Contains("state")) && (dbDataReader["state"].ToString() == "2");

                                foreach (KeyValuePair<int, string> item in EmptyRequiredFields)
                                {
                                    // A field that could not be read on this row is not also
                                    // reported as empty.
                                    if (!ErrorFields.Contains(item.Value))
                                        switch (item.Value)
                                        {
                                            case "id":
                                                if (DoCheckRule(HealthCheckerRuleTypes.EmptyOtherValues))
                                                {
                                                    // A null id always counts as empty. A non-null id of
                                                    // zero counts only outside a pre-migration check, so
                                                    // a pre-migration run flags null ids alone.
                                                    if ((!dbDataReader.IsDBNull(item.Key)) ? (dbDataReader.GetDecimalSafe(item.Key) == 0) && (!IsPreMigrationHealthCheck) : true)
                                                    {
                                                        if (DeletedRecord)
                                                            HealthCheckerFeedback.LogTableWarning("wpnpy", dbDataReader, "Field 'wpnpy.id' value is empty but should have a value", "wpn_code|wpn_paycde", "Pension Scheme Code|Payment Prof Code", FirstErrorInTable);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("wpnpy", dbDataReader, "Field 'wpnpy.id' value is empty but should have a value", "wpn_code|wpn_paycde", "Pension Scheme Code|Payment Prof Code", FirstErrorInTable);

                                                        FirstErrorInTable = false;
                                                    }
                                                }
                                                break;

                                            case "datecreated":
                                                if (DoCheckRule(HealthCheckerRuleTypes.EmptyOtherValues))
                                                {
                                                    // Null, or a date equal to VariantBlankDate, counts
                                                    // as empty.
                                                    if ((!dbDataReader.IsDBNull(item.Key)) ? dbDataReader.GetDateTime(item.Key) == VariantBlankDate : true)
                                                    {
                                                        if (DeletedRecord)
                                                            HealthCheckerFeedback.LogTableWarning("wpnpy", dbDataReader, "Field 'wpnpy.datecreated' value is empty but should have a value", "wpn_code|wpn_paycde", "Pension Scheme Code|Payment Prof Code", FirstErrorInTable);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("wpnpy", dbDataReader, "Field 'wpnpy.datecreated' value is empty but should have a value", "wpn_code|wpn_paycde", "Pension Scheme Code|Payment Prof Code", FirstErrorInTable);

                                                        FirstErrorInTable = false;
                                                    }
                                                }
                                                break;

                                            case "datemodified":
                                                if (DoCheckRule(HealthCheckerRuleTypes.EmptyOtherValues))
                                                {
                                                    if ((!dbDataReader.IsDBNull(item.Key)) ? dbDataReader.GetDateTime(item.Key) == VariantBlankDate : true)
                                                    {
                                                        if (DeletedRecord)
                                                            HealthCheckerFeedback.LogTableWarning("wpnpy", dbDataReader, "Field 'wpnpy.datemodified' value is empty but should have a value", "wpn_code|wpn_paycde", "Pension Scheme Code|Payment Prof Code", FirstErrorInTable);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("wpnpy", dbDataReader, "Field 'wpnpy.datemodified' value is empty but should have a value", "wpn_code|wpn_paycde", "Pension Scheme Code|Payment Prof Code", FirstErrorInTable);

                                                        FirstErrorInTable = false;
                                                    }
                                                }
                                                break;

                                            case "state":
                                                if (DoCheckRule(HealthCheckerRuleTypes.EmptyOtherValues))
                                                {
                                                    // Null or zero counts as an empty state.
                                                    if ((!dbDataReader.IsDBNull(item.Key)) ? dbDataReader.GetInt16Safe(item.Key) == 0 : true)
                                                    {
                                                        if (DeletedRecord)
                                                            HealthCheckerFeedback.LogTableWarning("wpnpy", dbDataReader, "Field 'wpnpy.state' value is empty but should have a value", "wpn_code|wpn_paycde", "Pension Scheme Code|Payment Prof Code", FirstErrorInTable);
                                                        else
                                                            HealthCheckerFeedback.LogTableError("wpnpy", dbDataReader, "Field 'wpnpy.state' value is empty but should have a value", "wpn_code|wpn_paycde", "Pension Scheme Code|Payment Prof Code", FirstErrorInTable);

                                                        FirstErrorInTable = false;
                                                    }
                                                }
                                                break;

                                        }
                                }


                            }

                        // The reader is closed before the duplicate queries open readers of their
                        // own.
                        dbDataReader.Close();
                        dbDataReader = null;
                    }
#endregion



						// Ends the timing entry opened before the scan, whether or not a reader
						// was returned.
						HealthCheckerFeedback.LogEndTime("DHC.Table.wpnpy,Summary,Invalid values");
				}

				if (DoCheckRule(HealthCheckerRuleTypes.DataDuplicates))
				{
					HealthCheckerFeedback.LogStartTime("DHC.Table.wpnpy,Summary,Duplicates");

					// The composite key check needs both columns; if either is missing, only the
					// id check below can run.
					if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (FieldNames.Contains("wpn_code")) && (FieldNames.Contains("wpn_paycde")))
					{
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        #region CheckTable

                        // Because of HAVING count(*) > 1, each returned row is one key pair that
                        // appears more than once, not each duplicate record.
                        OleDbDataReader dbDataReader = Database.GetDataReader("SELECT wpn_code, wpn_paycde, count(*) FROM wpnpy GROUP BY wpn_code, wpn_paycde HAVING count(*) > 1", "wpnpy");
                        if (dbDataReader != null)
                        {
                                int PartCount = 0;

                                while (dbDataReader.Read())
                                {
                                    // The first-error flag is true for the first group and again
                                    // after every 100000 groups when PartCount resets; groups 1
                                    // and 100001 get true.
                                    HealthCheckerFeedback.LogTableError("wpnpy", dbDataReader, "Duplicate values '" + dbDataReader.GetExpression("wpn_code|wpn_paycde") + "' found in 'wpn_code|wpn_paycde'. This should be unique.", "wpn_code|wpn_paycde", "Pension Scheme Code|Payment Prof Code", PartCount == 0);

                                    PartCount++;
                                    if (PartCount == 100000)
                                        PartCount = 0;
                                }

                            dbDataReader.Close();
                            dbDataReader = null;
                        }
                        #endregion

					}

					// Duplicate ids are not checked in a pre-migration run, matching the id empty
					// check above, which accepts zero ids there.
					if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (!IsPreMigrationHealthCheck) && (FieldNames.Contains("id")))
					{
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        #region CheckTable

                        OleDbDataReader dbDataReader = Database.GetDataReader("SELECT id, count(*) FROM wpnpy GROUP BY id HAVING count(*) > 1", "wpnpy");
                        if (dbDataReader != null)
                        {
                                int PartCount = 0;

                                while (dbDataReader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("wpnpy", dbDataReader, "Duplicate values '" + dbDataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", PartCount == 0);

                                    PartCount++;
                                    if (PartCount == 100000)
                                        PartCount = 0;
                                }

                            dbDataReader.Close();
                            dbDataReader = null;
                        }
                        #endregion

					}

					HealthCheckerFeedback.LogEndTime("DHC.Table.wpnpy,Summary,Duplicates");
				}

				// Orphans are rows whose wpn_code has no matching wps_code in the wpnsc table.
				if (DoCheckRule(HealthCheckerRuleTypes.OrphanedRecords))
				{

					if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (FieldNames.Contains("wpn_code")))
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.wpnpy,wpnsc,Orphans");

						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

						// If the parent table lacks wps_code, the join is not attempted and only
						// the timing entries are written.
						string[] AllParentFieldNames = Database.GetAllFieldNames("wpnsc", "wpnpy");


						if (AllParentFieldNames.Contains("wps_code"))
						{

                            #region CheckTable

                            // In the left outer join, a null parent.wps_code means no parent
                            // matched; blank wpn_code values are excluded so an empty foreign key
                            // is not reported as an orphan.
                            OleDbDataReader dbDataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM wpnpy child LEFT OUTER JOIN wpnsc parent on child.wpn_code == parent.wps_code where IsNull(parent.wps_code) and (child.wpn_code != \"\") ", "wpnpy");
                            if (dbDataReader != null)
                            {
                                        int PartCount = 0;

                                        while (dbDataReader.Read())
                                        {
                                            // Only wpn_code is shown in the message, while the row
                                            // is still identified by the full wpn_code|wpn_paycde
                                            // key.
                                            HealthCheckerFeedback.LogTableError("wpnpy", dbDataReader, "Referential integrity issue. No matching record can be found in 'wpnsc' for foreign key '" + dbDataReader["wpn_code"].ToKeyDisplayText() + "'", "wpn_code|wpn_paycde", "Pension Scheme Code|Payment Prof Code", PartCount == 0);

                                            PartCount++;

                                            if (PartCount == 100000)
                                                PartCount = 0;

                                        }

                                dbDataReader.Close();
                                dbDataReader = null;
                            }
                            #endregion

						}

						// Closes the parent-specific timing entry opened above, even when wpnsc
						// lacked wps_code.
						HealthCheckerFeedback.LogEndTime("DHC.Table.wpnpy,wpnsc,Orphans");
					}

					HealthCheckerFeedback.LogEndTime("DHC.Table.wpnpy,Orphans");
				}
			}

			// Closes the phase opened at the top on every path, including when wpnpy does not
			// exist.
			HealthCheckerFeedback.LogPhaseEnd();
		}
    }
}
