/*
 * Checks the lelem table of a SQL Server company database and reports bad rows through
 * HealthCheckerFeedback. It reads the table's column names and builds three lists of columns to
 * check, based on which columns exist and which rule types are enabled. It then streams every row
 * once, checking each row for unreadable numeric values, very old dates, empty values and
 * out-of-range lengths. A second grouped query reports repeated ids unless a pre-migration check
 * is running. The bpTableHeader flag is shared across the scan and passed to each logging call,
 * and phase start and end logging bracket the whole run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
	/// <summary>
	/// SQL Server Company database health checker class
	/// </summary>
	partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
	{
		#region Core Company Tables

		/// <summary>
		/// Produces no return value; its whole result is the errors, warnings and timings written
		/// to HealthCheckerFeedback, using the rule switches from DoCheckRule and the
		/// IsPreMigrationHealthCheck and VariantBlankDate members.
		/// </summary>
		private void ValidateTable_lelem()
		{
			// The phase is opened even when the table is missing, so the LogPhaseEnd call at the
			// end always has a matching start.
			HealthCheckerFeedback.LogPhaseStart("Table lelem", "lelem", "EDI Field Elements");

			// If the table does not exist, nothing is checked and only the phase start and end are
			// logged.
			if (Database.DoesTableExist("lelem"))
			{
				// The names are used both for Contains tests and, through GetArrayIndex, as
				// ordinals into a SELECT * reader, so those ordinals match only if the names come
				// back in the table's column order.
				string[]				fieldNames		= Database.GetAllFieldNames("lelem", "");
				// These columns are read by name and only tested for whether their value can be
				// read at all.
				List<string>			numericFields	= new List<string>();
				// Each entry pairs a column ordinal with its name, so the reader can be accessed
				// by index while messages use the name.
				List<KeyValuePair<int, string>> dateTimeFields	= new List<KeyValuePair<int, string>>();
				// Filled without any rule test; each case in the row loop calls DoCheckRule
				// itself, so those rules are evaluated once per row per field.
				List<KeyValuePair<int, string>> checkForZeroFields    = new List<KeyValuePair<int, string>>();

				// Readability checks on id, le_length and le_dps are gated by EmptyValueCheck.
				if (DoCheckRule(HealthCheckerRuleTypes.EmptyValueCheck) && fieldNames.Contains("id"))
					numericFields.Add("id");

				if (DoCheckRule(HealthCheckerRuleTypes.EmptyValueCheck) && fieldNames.Contains("le_length"))
					numericFields.Add("le_length");

				if (DoCheckRule(HealthCheckerRuleTypes.EmptyValueCheck) && fieldNames.Contains("le_dps"))
					numericFields.Add("le_dps");

				// The old-date check on datecreated and datemodified runs only under
				// InvalidDateCheck.
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateCheck) && fieldNames.Contains("datecreated"))
					dateTimeFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));	

				if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateCheck) && fieldNames.Contains("datemodified"))
					dateTimeFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));	

                // Columns that are absent are left out, so the switch below only sees columns the
                // table really has.
                if (fieldNames.Contains("id"))
                    checkForZeroFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id"), "id"));

                if (fieldNames.Contains("datecreated"))
                    checkForZeroFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));

                if (fieldNames.Contains("datemodified"))
                    checkForZeroFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));

                if (fieldNames.Contains("state"))
                    checkForZeroFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state"), "state"));


                if (fieldNames.Contains("le_length"))
                    checkForZeroFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("le_length"), "le_length"));

                if (fieldNames.Contains("le_dps"))
                    checkForZeroFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("le_dps"), "le_dps"));
				

				// A table with none of the listed columns skips the full scan and its timing
				// entries entirely.
				if ((numericFields.Count > 0) || (dateTimeFields.Count > 0) || (checkForZeroFields.Count > 0))
				{
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
					// This key must match the one passed to LogEndTime after the scan, which is
					// logged even if the reader could not be opened.
					HealthCheckerFeedback.LogStartTime("DHC.Table.lelem,Summary,Invalid values");

					// When no reader is returned, the row checks are skipped silently apart from
					// the timing entries.
					SqlDataReader	reader				= Database.GetDataReader("SELECT * FROM [lelem]", "lelem", "");
					if (reader != null)
					{
						// Counts field reads, not rows: with three numeric fields the first batch
						// message appears on row 33,334, the 100,000th read.
						int			batchCount			= 0;
						// Stays true until the first issue is logged by the numeric or blank and
						// range checks, so only that first call gets true.
						bool		bpTableHeader		= true;
						int			batchNumber			= 0;
						string		stringValue			= string.Empty;

						// Cancellation is tested before each row; the reader is still closed after
						// the loop ends either way.
						while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
						{
							// Rebuilt per row, it lists columns whose read threw
							// InvalidOperationException so the blank and range checks skip them
							// for this row.
							List<string>	invalidFields		= new List<string>();

							#region Check numeric fields for invalid values

							foreach (string fieldName in numericFields)
							{
								try
								{
									// ToString forces the value to be materialised, so a value the
									// provider cannot convert raises an exception here.
									stringValue	= reader[fieldName].ToString();
								}
								catch (InvalidOperationException e)
								{
									// A decimal that is too large for the provider is recognised
									// by its message prefix and given a plainer explanation.
									if (e.Message.StartsWith("The provider could not determine the Decimal value"))
										HealthCheckerFeedback.LogTableError("lelem", reader, "Cannot read value from 'lelem." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", bpTableHeader);
									else
										HealthCheckerFeedback.LogTableError("lelem", reader, "Cannot read value from 'lelem." + fieldName + "'. Reason: " + e.Message + ".", "id", "Id", bpTableHeader);

									// Only this exception type marks the field as unreadable;
									// other exceptions are logged but leave the field eligible for
									// later checks.
									invalidFields.Add(fieldName);
									bpTableHeader	= false;
								}
								catch (Exception e)
								{
									// The field is not added to invalidFields here, so the switch
									// below may still try to read it for this row.
									HealthCheckerFeedback.LogTableError("lelem", reader, "Cannot read value from 'lelem." + fieldName + "'. Reason: " + e.Message + ".", "id", "Id", bpTableHeader);
									bpTableHeader	= false;
								}

								// Failed reads are counted as well as successful ones.
								batchCount++;

								if (batchCount == 100000)
								{
									batchNumber++;
									HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchNumber));

									batchCount	= 0;
								}
							}

							#endregion

							#region Check date fields

							foreach (KeyValuePair<int, string> fieldIndexName in dateTimeFields)
							{
								// Null dates are ignored here; the blank checks below deal with
								// nulls.
								if (!reader.IsDBNull(fieldIndexName.Key))
								{
									// Only years before 1899 are examined: 1700 is logged as an
									// error because SQL Server datetime cannot go below 1753,
									// while 1800 is only a warning. These calls always pass true
									// and do not clear bpTableHeader.
									if (reader.GetDateTime(fieldIndexName.Key).Year < 1899)
									{
										DateTime		readerDate	= reader.GetDateTime(fieldIndexName.Key);
										
										if (readerDate.Year < 1753)
											HealthCheckerFeedback.LogTableError("lelem", reader, "Invalid date '" + readerDate.ToString("dd/MM/yyyy") + "' in field '" + fieldIndexName.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
										else
											HealthCheckerFeedback.LogTableWarning("lelem", reader, "Suspect date '" + readerDate.ToString("dd/MM/yyyy") + "' in field '" + fieldIndexName.Value + "'. Very old date encountered.", "id", "Unique ID", true);
									}
								}

							}

							#endregion

                            #region Check for progressive zero
                            // A state of 2 turns blank-value errors for this row into warnings;
                            // without a state column every row is treated as not partially
                            // migrated.
                            bool isPartiallyMigrated = fieldNames.Contains("state") ? (reader["state"].ToString() == "2") : false;

                            foreach (KeyValuePair<int, string> fieldIndexName in checkForZeroFields)
                            {
                                // Skips a column whose read already failed on this row, so it is
                                // not read a second time.
                                if (!invalidFields.Contains(fieldIndexName.Value))
                                {
                                    switch (fieldIndexName.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankValueCheck))
                                            {
                                                // Null always counts as empty, but an id of 0 counts
                                                // only outside a pre-migration check: a null id is
                                                // always reported, while 0 during a pre-migration
                                                // check is not.
                                                if (!reader.IsDBNull(fieldIndexName.Key) ? (reader.GetInt32Safe(fieldIndexName.Key) == 0 && !this.IsPreMigrationHealthCheck) : true)
                                                {
                                                    if (isPartiallyMigrated)
                                                        HealthCheckerFeedback.LogTableWarning("lelem", reader, "Field 'lelem.id' value is empty but should have a value", "id", "Id", bpTableHeader);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("lelem", reader, "Field 'lelem.id' value is empty but should have a value", "id", "Id", bpTableHeader);

                                                    bpTableHeader = false;
                                                }
                                            }
                                            break;

                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankValueCheck))
                                            {
                                                // Null, or a date equal to VariantBlankDate, counts
                                                // as empty.
                                                if (!reader.IsDBNull(fieldIndexName.Key) ? (reader.GetDateTime(fieldIndexName.Key) == this.VariantBlankDate) : true)
                                                {
                                                    if (isPartiallyMigrated)
                                                        HealthCheckerFeedback.LogTableWarning("lelem", reader, "Field 'lelem.datecreated' value is empty but should have a value", "id", "Id", bpTableHeader);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("lelem", reader, "Field 'lelem.datecreated' value is empty but should have a value", "id", "Id", bpTableHeader);

                                                    bpTableHeader = false;
                                                }
                                            }
                                            break;
                                        // Same test as datecreated, applied to the modified date.
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankValueCheck))
                                            {
                                                if (!reader.IsDBNull(fieldIndexName.Key) ? (reader.GetDateTime(fieldIndexName.Key) == this.VariantBlankDate) : true)
                                                {
                                                    if (isPartiallyMigrated)
                                                        HealthCheckerFeedback.LogTableWarning("lelem", reader, "Field 'lelem.datemodified' value is empty but should have a value", "id", "Id", bpTableHeader);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("lelem", reader, "Field 'lelem.datemodified' value is empty but should have a value", "id", "Id", bpTableHeader);

                                                    bpTableHeader = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.BlankValueCheck))
                                            {
                                                // Read as a 16-bit value, so a null or 0 state is
                                                // reported as empty, downgraded to a warning on a
                                                // partially migrated row.
                                                if (!reader.IsDBNull(fieldIndexName.Key) ? (reader.GetInt16Safe(fieldIndexName.Key) == 0) : true)
                                                {
                                                    if (isPartiallyMigrated)
                                                        HealthCheckerFeedback.LogTableWarning("lelem", reader, "Field 'lelem.state' value is empty but should have a value", "id", "Id", bpTableHeader);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("lelem", reader, "Field 'lelem.state' value is empty but should have a value", "id", "Id", bpTableHeader);

                                                    bpTableHeader = false;
                                                }                                                    
                                            }
                                            break;
                                        case "le_length":
                                            // The lower bound of -99 falls under
                                            // SmallTinyIntegerRange and the upper bound of 999
                                            // under IntegerUpperRange, so either can be turned off
                                            // alone. Zero and null are never reported.
                                            if (DoCheckRule(HealthCheckerRuleTypes.SmallTinyIntegerRange))
                                            {
                                                if (!reader.IsDBNull(fieldIndexName.Key))
                                                {
                                                    // This value is used for the zero test and the
                                                    // message; the bound itself is compared by
                                                    // FieldValueIsLess on the column ordinal.
                                                    decimal le_lengthValue = reader.GetDecimalSafe(fieldIndexName.Key);
                                                    decimal le_lengthLowerLimit = -99;

                                                    if ((le_lengthValue != 0) && reader.FieldValueIsLess<decimal>(fieldIndexName.Key, le_lengthLowerLimit))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lelem", reader, string.Format("Field 'lelem.le_length' value '{0}' is less than the allowed minimum value '-99' that should be stored in the database field", le_lengthValue), "id", "Id", bpTableHeader);
                                                        bpTableHeader = false;
                                                    }
                                                }
                                            }

                                            // With both rules on, -150 gives a below-minimum
                                            // error, 1200 gives an above-maximum error, and 500
                                            // passes.
                                            if (DoCheckRule(HealthCheckerRuleTypes.IntegerUpperRange))
                                            {
                                                if (!reader.IsDBNull(fieldIndexName.Key))
                                                {
                                                    decimal le_lengthValue = reader.GetDecimalSafe(fieldIndexName.Key);
                                                    decimal le_lengthUpperLimit = 999;

                                                    if (((le_lengthValue != 0) && reader.FieldValueIsGreater<decimal>(fieldIndexName.Key, le_lengthUpperLimit)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lelem", reader, string.Format("Field 'lelem.le_length' value '{0}' is greater than the allowed maximum value '999' that should be stored in the database field", le_lengthValue), "id", "Id", bpTableHeader);
                                                        bpTableHeader = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "le_dps":
                                            // le_dps must lie between 0 and 9, so -1 and 12 are
                                            // each reported as errors.
                                            if (DoCheckRule(HealthCheckerRuleTypes.SmallTinyIntegerRange))
                                            {
                                                if (!reader.IsDBNull(fieldIndexName.Key))
                                                {
                                                    decimal le_dpsValue = reader.GetDecimalSafe(fieldIndexName.Key);
                                                    decimal le_dpsLowerLimit = 0;

                                                    if ((le_dpsValue != 0) && (reader.FieldValueIsLess<decimal>(fieldIndexName.Key, le_dpsLowerLimit)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lelem", reader, string.Format("Field 'lelem.le_dps' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", le_dpsValue), "id", "Id", bpTableHeader);
                                                        bpTableHeader = false;
                                                    }
                                                }
                                            }

                                            // The upper limit is checked separately, so a value of
                                            // 12 produces only the above-maximum message.
                                            if (DoCheckRule(HealthCheckerRuleTypes.IntegerUpperRange))
                                            {
                                                if (!reader.IsDBNull(fieldIndexName.Key))
                                                {
                                                    decimal le_dpsValue = reader.GetDecimalSafe(fieldIndexName.Key);
                                                    decimal le_dpsUpperLimit = 9;

                                                    if ((le_dpsValue != 0) && ((reader.FieldValueIsGreater<decimal>(fieldIndexName.Key, le_dpsUpperLimit))))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lelem", reader, string.Format("Field 'lelem.le_dps' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", le_dpsValue), "id", "Id", bpTableHeader);
                                                        bpTableHeader = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }

                            #endregion

                        }

						// Closing the reader before the duplicate query keeps the two result sets
						// from being open at the same time.
						reader.Close();	reader	= null;
					}

					HealthCheckerFeedback.LogEndTime("DHC.Table.lelem,Summary,Invalid values");
				}


				// The duplicate timing entries are written whenever this rule is on, even when
				// cancellation or a pre-migration check skips the query.
				if (DoCheckRule(HealthCheckerRuleTypes.RecursiveDuplicateCheck))
				{
					HealthCheckerFeedback.LogStartTime("DHC.Table.lelem,Summary,Duplicates");

					#region Check for duplicates

					if (!HealthCheckerFeedback.Result.ProcessCancelled)
					{
						// Duplicate ids are not reported during a pre-migration check, matching
						// the relaxed id rule above.
						if (!this.IsPreMigrationHealthCheck)
						{
							if (fieldNames.Contains("id"))
							{
								HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

								// Returns one row per id that occurs more than once; SQL Server
								// groups nulls together, so several null ids also produce a row.
								SqlDataReader	reader	= Database.GetDataReader("SELECT [id], count(*) FROM [lelem] GROUP BY [id] HAVING count(*) > 1", "lelem", "");
								if (reader != null)
								{
									int			batchCount			= 0;

									// Unlike the row scan, this loop does not test for
									// cancellation.
									while (reader.Read())
									{
										// The last argument is true for the first duplicate and
										// again after each counter reset, so the 1st and 100,001st
										// rows get true.
										HealthCheckerFeedback.LogTableError("lelem", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", batchCount == 0);
										batchCount++;

										if (batchCount == 100000)
											batchCount	= 0;
									}

									reader.Close();	reader	= null;
								}
							}
						}
					}

					#endregion

					HealthCheckerFeedback.LogEndTime("DHC.Table.lelem,Summary,Duplicates");
				}
			}

			// Closes the phase opened at the start, whether or not the table existed.
			HealthCheckerFeedback.LogPhaseEnd();
		}
		#endregion
	}
}
