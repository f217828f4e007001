/*
 * Checks the webp60 table in a SQL Server company database as one logged phase, in up to three
 * passes that run in order. The first pass scans every row for unreadable values, pre-1899 dates,
 * empty required fields and out-of-range amounts. The second finds repeated id values, and the
 * third finds rows whose w6_ref has no matching wn_ref in wname. Which checks run depends on the
 * DoCheckRule rule types and on which columns exist. Findings go to HealthCheckerFeedback as table
 * errors or warnings that identify the row by its id column.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker: CoreHealthChecker
    {
		/// <summary>
		/// Runs every webp60 check between LogPhaseStart and LogPhaseEnd; when the table does not
		/// exist, only the phase start and end are logged.
		/// </summary>
		void ValidateTable_webp60()
{
    HealthCheckerFeedback.LogPhaseStart("Table webp60", "webp60", "P60 History");

    if (Database.DoesTableExist("webp60"))
    {
        // Column names are read once and decide which checks apply, so a column missing from this
        // database drops out of every check that names it.
        string[] fieldNames = Database.GetAllFieldNames("webp60");

        // Columns whose raw value is read on each row so that read failures, such as decimals too
        // large for the provider, are reported; no test for null is made on these columns.
        List<string> nullableFieldsToCheck = new List<string>();
        // Each line adds a column only when the Nulls rule is on and the column exists, so a
        // disabled rule leaves this list empty.
        if (DoCheckRule(HealthCheckerRuleTypes.Nulls) && fieldNames.Contains("id"            	)) nullableFieldsToCheck.Add("id");
        if (DoCheckRule(HealthCheckerRuleTypes.Nulls) && fieldNames.Contains("w6_grspay"       	)) nullableFieldsToCheck.Add("w6_grspay");
        if (DoCheckRule(HealthCheckerRuleTypes.Nulls) && fieldNames.Contains("w6_taxpay"       	)) nullableFieldsToCheck.Add("w6_taxpay");
        if (DoCheckRule(HealthCheckerRuleTypes.Nulls) && fieldNames.Contains("w6_nipay"        	)) nullableFieldsToCheck.Add("w6_nipay");
        if (DoCheckRule(HealthCheckerRuleTypes.Nulls) && fieldNames.Contains("w6_ep_pubid"     	)) nullableFieldsToCheck.Add("w6_ep_pubid");

        // Pairs of column ordinal and name for date columns checked for years before 1899; the
        // ordinal lets the reader be indexed by position, which relies on SELECT * returning
        // columns in the order GetAllFieldNames gives them.
        List<KeyValuePair<int, string>> datesToCheckFor1899 = new List<KeyValuePair<int, string>>();
	    // Only the four date columns listed here are checked for very old years.
	    if (DoCheckRule(HealthCheckerRuleTypes.SuspectYear1899) && fieldNames.Contains("datecreated")) datesToCheckFor1899.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
	    if (DoCheckRule(HealthCheckerRuleTypes.SuspectYear1899) && fieldNames.Contains("datemodified")) datesToCheckFor1899.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
	    if (DoCheckRule(HealthCheckerRuleTypes.SuspectYear1899) && fieldNames.Contains("w6_p60date")) datesToCheckFor1899.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("w6_p60date"), "w6_p60date"));
	    if (DoCheckRule(HealthCheckerRuleTypes.SuspectYear1899) && fieldNames.Contains("w6_ep_date")) datesToCheckFor1899.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("w6_ep_date"), "w6_ep_date"));

        // Columns checked for empty or out-of-range values; unlike the lists above, a column is
        // added whenever it exists, and each rule type is tested per column inside the switch
        // during the scan.
        List<KeyValuePair<int, string>> nonBlankCharFields = new List<KeyValuePair<int, string>>();

        
        // The stored ordinal is used by the switch for positional reads, and the name selects the
        // case.
        if (fieldNames.Contains("id")) nonBlankCharFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id"), "id"));
		        if (fieldNames.Contains("datecreated")) nonBlankCharFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
		        if (fieldNames.Contains("datemodified")) nonBlankCharFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
		        if (fieldNames.Contains("state")) nonBlankCharFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state"), "state"));
		        if (fieldNames.Contains("w6_ref")) nonBlankCharFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("w6_ref"), "w6_ref"));
		        if (fieldNames.Contains("w6_grspay")) nonBlankCharFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("w6_grspay"), "w6_grspay"));
		        if (fieldNames.Contains("w6_taxpay")) nonBlankCharFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("w6_taxpay"), "w6_taxpay"));
		        if (fieldNames.Contains("w6_nipay")) nonBlankCharFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("w6_nipay"), "w6_nipay"));
		        
        // The scan reads the whole table, so it is skipped when none of the three lists holds a
        // column.
        if (nullableFieldsToCheck.Count > 0 || datesToCheckFor1899.Count > 0 || nonBlankCharFields.Count > 0)
        {
	        HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
		    HealthCheckerFeedback.LogStartTime("DHC.Table.webp60,Summary,Invalid values");

            // A null reader means no rows can be scanned; the scan is skipped but its end time is
            // still logged.
            SqlDataReader reader = Database.GetDataReader("SELECT * FROM [webp60]", "webp60");
            if (reader != null)
            {
                // batchCount and recordsRead drive the batch progress messages, and firstRecord is
                // passed to every logging call and stays true until the first finding on the scan
                // is logged.
                int batchCount = 0;
                bool firstRecord = true;
                int recordsRead = 0;
                string cellValue = string.Empty;

                // Cancellation is tested before each row, so a cancelled run stops after the row
                // in progress and still reaches the reader close below.
                while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                {
                    // Columns that failed to read on this row; the empty-value and range checks
                    // below skip them so the failing value is not read a second time.
                    List<string> skipNullChecks = new List<string>() ;

	                foreach (string fieldName in nullableFieldsToCheck)
	                {
		                try
		                {
			                // Calling ToString makes the provider convert the stored value, which
			                // is where an oversized decimal throws InvalidOperationException.
			                cellValue = reader[fieldName].ToString();
		                }
		                catch (System.InvalidOperationException invalidOp)
		                {
			                // This provider message is replaced by a plainer explanation that the
			                // stored value is too large for the field; any other
			                // InvalidOperationException message is passed through as the reason.
			                if (invalidOp.Message.StartsWith("The provider could not determine the Decimal value"))
			                {
                                HealthCheckerFeedback.LogTableError("webp60", reader, "Cannot read value from 'webp60." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", (firstRecord));
			                }
			                else
			                {
                                HealthCheckerFeedback.LogTableError("webp60", reader, "Cannot read value from 'webp60." + fieldName + "'. Reason: " + invalidOp.Message + ".", "id", "Id", (firstRecord));
			                }

			                // Only this path adds the column to skipNullChecks; a failure caught
			                // by the general handler below is logged, but the later checks still
			                // read that column.
			                skipNullChecks.Add(fieldName);
		                    firstRecord = false;
		                }
		                catch (Exception ex)
		                {
                            HealthCheckerFeedback.LogTableError("webp60", reader, "Cannot read value from 'webp60." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", (firstRecord));

		                    firstRecord = false;
		                }

                        recordsRead += 1;
                        // Every 100,000 increments a numbered batch message is logged and the
                        // counter starts again from zero.
                        if (recordsRead == 100000)
                        {
                            batchCount += 1;
                            HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCount));
                            recordsRead = 0;
                        }
	                }


	                // Runs on every row, including columns that are in skipNullChecks.
	                foreach (KeyValuePair<int, string> dateFieldToCheckFor1899 in datesToCheckFor1899)
	                {
		                // A null date is skipped; GetDateTime is called before the year test, so
		                // each listed column must hold a date type.
		                if ((!reader.IsDBNull(dateFieldToCheckFor1899.Key)) && reader.GetDateTime(dateFieldToCheckFor1899.Key).Year < 1899)
		                {
			                DateTime recordedDate = reader.GetDateTime(dateFieldToCheckFor1899.Key);

			                // A year of 1850 gives a suspect-date warning, while a year of 1700
			                // gives an error because it falls before 01/01/1753, the earliest
			                // value the SQL Server datetime type accepts.
			                if (recordedDate.Year < 1753)
			                {
                                HealthCheckerFeedback.LogTableError("webp60", reader, "Invalid date '" + recordedDate.Date.ToString("dd/MM/yyyy") + "' in field '" + dateFieldToCheckFor1899.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
			                }
			                else
                                HealthCheckerFeedback.LogTableWarning("webp60", reader, "Suspect date '" + recordedDate.Date.ToString("dd/MM/yyyy") + "' in field '" + dateFieldToCheckFor1899.Value + "'. Very old date encountered.", "id", "Unique ID", true);

		                }
	                }

	                // When the row's state reads as "2", empty required values on that row are
	                // logged as warnings instead of errors; without a state column every such
	                // finding is an error.
	                bool errorsAllowed = false;
	                if (fieldNames.Contains("state"     	)) errorsAllowed = (reader["state"].ToString() == "2");

	                foreach (KeyValuePair<int, string> nonBlankCharField in nonBlankCharFields)
	                {
		                if (!skipNullChecks.Contains(nonBlankCharField.Value))
		                {
			                // Each case tests its own rule type, so the switch is entered for
			                // every listed column even when all value rules are off, and only the
			                // named cases do anything.
			                switch (nonBlankCharField.Value)
			                {
				                case "id":
						                if (DoCheckRule(HealthCheckerRuleTypes.ValueIsEmpty))
						                {
							                // A null id always counts as empty, while an id that
							                // reads as 0 counts as empty only when this is not a
							                // pre-migration check.
							                if ((reader.IsDBNull(nonBlankCharField.Key) || reader.GetInt32Safe(nonBlankCharField.Key) == 0 && this.IsPreMigrationHealthCheck == false))
							                {
                                                if (errorsAllowed)
                                                    HealthCheckerFeedback.LogTableWarning("webp60", reader, "Field 'webp60.id' value is empty but should have a value", "id", "Id", (firstRecord));
							                else
                                                    HealthCheckerFeedback.LogTableError("webp60", reader, "Field 'webp60.id' value is empty but should have a value", "id", "Id", (firstRecord));

							                firstRecord = false;
							                }
						                }
						                break;
				                case "datecreated":
						                if (DoCheckRule(HealthCheckerRuleTypes.ValueIsEmpty))
						                {
							                // A null date or one equal to VariantBlankDate counts
							                // as empty.
							                if ((reader.IsDBNull(nonBlankCharField.Key) || reader.GetDateTime(nonBlankCharField.Key)==VariantBlankDate))
							                {
                                                if (errorsAllowed)
                                                    HealthCheckerFeedback.LogTableWarning("webp60", reader, "Field 'webp60.datecreated' value is empty but should have a value", "id", "Id", (firstRecord));
							                else
                                                    HealthCheckerFeedback.LogTableError("webp60", reader, "Field 'webp60.datecreated' value is empty but should have a value", "id", "Id", (firstRecord));

							                firstRecord = false;
							                }
						                }
						                break;
				                case "datemodified":
						                if (DoCheckRule(HealthCheckerRuleTypes.ValueIsEmpty))
						                {
							                if ((reader.IsDBNull(nonBlankCharField.Key) || reader.GetDateTime(nonBlankCharField.Key)==VariantBlankDate))
							                {
                                                if (errorsAllowed)
                                                    HealthCheckerFeedback.LogTableWarning("webp60", reader, "Field 'webp60.datemodified' value is empty but should have a value", "id", "Id", (firstRecord));
							                else
                                                    HealthCheckerFeedback.LogTableError("webp60", reader, "Field 'webp60.datemodified' value is empty but should have a value", "id", "Id", (firstRecord));

							                firstRecord = false;
							                }
						                }
						                break;
				                case "state":
						                if (DoCheckRule(HealthCheckerRuleTypes.ValueIsEmpty))
						                {
							                // state is read with GetInt16Safe, and a value of 0
							                // counts as empty alongside null.
							                if ((reader.IsDBNull(nonBlankCharField.Key) || reader.GetInt16Safe(nonBlankCharField.Key) == 0))
							                {
                                                if (errorsAllowed)
                                                    HealthCheckerFeedback.LogTableWarning("webp60", reader, "Field 'webp60.state' value is empty but should have a value", "id", "Id", (firstRecord));
							                else
                                                    HealthCheckerFeedback.LogTableError("webp60", reader, "Field 'webp60.state' value is empty but should have a value", "id", "Id", (firstRecord));

							                firstRecord = false;
							                }
						                }
						                break;
				                case "w6_ref":
						                if (DoCheckRule(HealthCheckerRuleTypes.ValueIsEmpty))
						                {
							                // A null, or a value for which GetStringSafe returns
							                // "", counts as empty.
							                if ((reader.IsDBNull(nonBlankCharField.Key) || reader.GetStringSafe(nonBlankCharField.Key) == ""))
							                {
                                                if (errorsAllowed)
                                                    HealthCheckerFeedback.LogTableWarning("webp60", reader, "Field 'webp60.w6_ref' value is empty but should have a value", "id", "Id", (firstRecord));
							                else
                                                    HealthCheckerFeedback.LogTableError("webp60", reader, "Field 'webp60.w6_ref' value is empty but should have a value", "id", "Id", (firstRecord));

							                firstRecord = false;
							                }
						                }
						                break;
				                case "w6_grspay":
						                // Range findings for amounts are always warnings, whatever
						                // the state value, and a zero amount is never reported.
						                if (DoCheckRule(HealthCheckerRuleTypes.ValueIsBelowMinimum))
						                {
							                if (!reader.IsDBNull(nonBlankCharField.Key))
							                {
								                decimal valueCheck = reader.GetDecimalSafe(nonBlankCharField.Key);
								                decimal minimumPermittedValue = -999999999; // Size 9

								                // The limit is tested through FieldValueIsLess on
								                // the reader column; for example -1000000000 is
								                // below -999999999 and is reported, while -999999999
								                // itself is not.
								                if (valueCheck != 0.0M && reader.FieldValueIsLess(nonBlankCharField.Key, minimumPermittedValue))
								                {
                                                    HealthCheckerFeedback.LogTableWarning("webp60", reader, "Field 'webp60.w6_grspay' value '" + valueCheck + "' is less than the expected minimum value '" + minimumPermittedValue + "' for this field", "id", "Id", (firstRecord));
								                    firstRecord = false;
								                }
							                }
						                }

						                if (DoCheckRule(HealthCheckerRuleTypes.ValueIsAboveMaximum))
						                {
							                if (!reader.IsDBNull(nonBlankCharField.Key))
							                {
								                decimal valueCheck = reader.GetDecimalSafe(nonBlankCharField.Key);
								                decimal maximumPermittedValue = 9999999999; // Size 10

								                // A stored value of 12000000000 exceeds 9999999999
								                // and is logged as a warning, while 0 skips this
								                // test entirely.
								                if (valueCheck != 0.0M && reader.FieldValueIsGreater(nonBlankCharField.Key, maximumPermittedValue))
								                {
                                                    HealthCheckerFeedback.LogTableWarning("webp60", reader, "Field 'webp60.w6_grspay' value '" + valueCheck + "' is greater than the expected maximum value '" + maximumPermittedValue + "' for this field", "id", "Id", (firstRecord));
								                    firstRecord = false;
								                }
							                }
						                }

						                break;
				                case "w6_taxpay":
						                if (DoCheckRule(HealthCheckerRuleTypes.ValueIsBelowMinimum))
						                {
							                if (!reader.IsDBNull(nonBlankCharField.Key))
							                {
								                // Same lower limit and zero exemption as w6_grspay.
								                decimal valueCheck = reader.GetDecimalSafe(nonBlankCharField.Key);
								                decimal minimumPermittedValue = -999999999; // Size 9

								                if (valueCheck != 0.0M && reader.FieldValueIsLess(nonBlankCharField.Key, minimumPermittedValue))
								                {
                                                    HealthCheckerFeedback.LogTableWarning("webp60", reader, "Field 'webp60.w6_taxpay' value '" + valueCheck + "' is less than the expected minimum value '" + minimumPermittedValue + "' for this field", "id", "Id", (firstRecord));
								                    firstRecord = false;
								                }
							                }
						                }

						                if (DoCheckRule(HealthCheckerRuleTypes.ValueIsAboveMaximum))
						                {
							                if (!reader.IsDBNull(nonBlankCharField.Key))
							                {
								                decimal valueCheck = reader.GetDecimalSafe(nonBlankCharField.Key);
								                // Same upper limit and zero exemption as w6_grspay.
								                decimal maximumPermittedValue = 9999999999; // Size 10

								                if (valueCheck != 0.0M && reader.FieldValueIsGreater(nonBlankCharField.Key, maximumPermittedValue))
								                {
                                                    HealthCheckerFeedback.LogTableWarning("webp60", reader, "Field 'webp60.w6_taxpay' value '" + valueCheck + "' is greater than the expected maximum value '" + maximumPermittedValue + "' for this field", "id", "Id", (firstRecord));
								                    firstRecord = false;
								                }
							                }
						                }

						                break;
				                case "w6_nipay":
						                if (DoCheckRule(HealthCheckerRuleTypes.ValueIsBelowMinimum))
						                {
							                if (!reader.IsDBNull(nonBlankCharField.Key))
							                {
								                // Same lower limit and zero exemption as w6_grspay.
								                decimal valueCheck = reader.GetDecimalSafe(nonBlankCharField.Key);
								                decimal minimumPermittedValue = -999999999; // Size 9

								                if (valueCheck != 0.0M && reader.FieldValueIsLess(nonBlankCharField.Key, minimumPermittedValue))
								                {
                                                    HealthCheckerFeedback.LogTableWarning("webp60", reader, "Field 'webp60.w6_nipay' value '" + valueCheck + "' is less than the expected minimum value '" + minimumPermittedValue + "' for this field", "id", "Id", (firstRecord));
								                    firstRecord = false;
								                }
							                }
						                }

						                if (DoCheckRule(HealthCheckerRuleTypes.ValueIsAboveMaximum))
						                {
							                if (!reader.IsDBNull(nonBlankCharField.Key))
							                {
								                decimal valueCheck = reader.GetDecimalSafe(nonBlankCharField.Key);
								                // Same upper limit and zero exemption as w6_grspay.
								                decimal maximumPermittedValue = 9999999999; // Size 10

								                if (valueCheck != 0.0M && reader.FieldValueIsGreater(nonBlankCharField.Key, maximumPermittedValue))
								                {
                                                    HealthCheckerFeedback.LogTableWarning("webp60", reader, "Field 'webp60.w6_nipay' value '" + valueCheck + "' is greater than the expected maximum value '" + maximumPermittedValue + "' for this field", "id", "Id", (firstRecord));
								                    firstRecord = false;
								                }
							                }
						                }

						                break;
			                }
		                }
	                }
                }

                // The scan reader is closed before the duplicate and orphan passes open their own
                // readers.
                reader.Close(); reader = null;
            }

            HealthCheckerFeedback.LogEndTime("DHC.Table.webp60,Summary,Invalid values");
        }

        if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
        {
            HealthCheckerFeedback.LogStartTime("DHC.Table.webp60,Summary,Duplicates");

	        // Duplicate detection is skipped in pre-migration checks and after cancellation,
	        // though its start and end times are still logged.
	        if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck)
	        {
		        if (fieldNames.Contains("id"          )) 
		        {
			        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

			        // Grouping by id with HAVING count(*) > 1 returns one row per repeated id, so
			        // an id stored three times gives a single finding.
			        SqlDataReader reader = Database.GetDataReader("SELECT [id], count(*) FROM [webp60] GROUP BY [id] HAVING count(*) > 1", "webp60");
			        if (reader != null)
			        {
				        // Here firstRecord is a counter. The flag passed to LogTableError is true
				        // for the first row and again after each 100,000 rows, when the counter
				        // wraps back to 0.
				        int firstRecord = 0;

				        while (reader.Read()) 
				        {
                            HealthCheckerFeedback.LogTableError("webp60", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (firstRecord == 0));
					        firstRecord++;
					        if (firstRecord == 100000) firstRecord = 0;
				        }
				        reader.Close(); reader = null;
			        }
		        }
	        }

            HealthCheckerFeedback.LogEndTime("DHC.Table.webp60,Summary,Duplicates");
        }

        if (DoCheckRule(HealthCheckerRuleTypes.Orphans))
        {
	        // The orphan pass needs w6_ref in this table, and its timing entries are logged only
	        // when the pass runs.
	        if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("w6_ref"))
	        {
                HealthCheckerFeedback.LogStartTime("DHC.Table.webp60,wname,Orphans");
                HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

		        // The parent's columns are fetched to confirm that wn_ref exists before the join
		        // runs; without it the join is skipped, but the end time is still logged.
		        string[] parentFieldNames = Database.GetAllFieldNames("wname", "webp60");
		        if (parentFieldNames.Contains("wn_ref"))
		        {
			        // The left join keeps webp60 rows with no wname match. Rows with an empty
			        // w6_ref are excluded, and so are rows where w6_ref is NULL, because a <>
			        // comparison with NULL is never true.
			        SqlDataReader reader = Database.GetDataReader("SELECT child.* FROM [webp60] child LEFT OUTER JOIN [wname] parent on child.[w6_ref] = parent.[wn_ref] where parent.[wn_ref] is null and (child.[w6_ref] <> '') ", "webp60");
			        if (reader != null)
			        {
				        // Counts rows in the same way as the duplicate pass, so the logging flag
				        // is true on the first row and after every 100,000 rows.
				        int firstRecord = 0;

				        while (reader.Read()) 
				        {
                            HealthCheckerFeedback.LogTableError("webp60", reader, "Referential integrity issue. No matching record can be found in 'wname' for foreign key '" + reader["w6_ref"].ToKeyDisplayText() + "'", "id", "Id", (firstRecord == 0));
					        firstRecord++;
					        if (firstRecord == 100000) firstRecord = 0;
				        }
					    reader.Close(); reader = null;
			        }
		        }

                HealthCheckerFeedback.LogEndTime("DHC.Table.webp60,wname,Orphans");
            }

            HealthCheckerFeedback.LogEndTime("DHC.Table.webp60,Orphans");
        }
        
    }

    // Logged whether or not the table exists, closing the phase opened at the start of the method.
    HealthCheckerFeedback.LogPhaseEnd();
}
    }
}
