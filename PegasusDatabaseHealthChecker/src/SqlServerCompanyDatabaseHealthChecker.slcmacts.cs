/*
 * Validates the slcmacts table row by row and reports each problem through HealthCheckerFeedback
 * as a table error or warning. It first builds three column lists from the columns that actually
 * exist: columns to read safely, date columns, and columns with mandatory, range or code rules. It
 * then streams every row once and applies those lists in order, so a column that could not be read
 * skips its later rules on that row. After the row scan it runs separate SQL queries for duplicate
 * ids and for child rows with no matching sname or zcontacts record. Cancellation is checked
 * between rows and before each query.
 */
namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Linq;
    using DatabaseConnectionDetails;
    using Feedback;
    using ExtensionMethods;
    using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

    partial class SqlServerCompanyDatabaseHealthChecker
    {
        private void ValidateTable_slcmacts()
        {
            // Opens the phase; the LogPhaseEnd at the end of the method closes it on every path,
            // including when the table is missing.
            HealthCheckerFeedback.LogPhaseStart("Table slcmacts", "slcmacts", "CM Diary Actions");
            // A missing table produces no checks at all, only the empty phase start and end.
            if (Database.DoesTableExist("slcmacts"))
            {
				// Every rule below is added only if its column appears in this list, so a database
				// without a column quietly skips that column's rules.
				var fieldNames = Database.GetAllFieldNames("slcmacts", "");
				// Holds column names whose values are read through the indexer first, so a read
				// failure is caught and logged before other rules touch that column.
				var rulesSingleRecord = new List<string>();
				if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidValues))
				{
				// Only columns in this list can go into rulesSingleRecordInvalid. A read failure
				// on sm_fuunit, which is not listed here, is not caught by this loop.
				if (fieldNames.Contains("id")) rulesSingleRecord.Add("id");
				if (fieldNames.Contains("sm_contcid")) rulesSingleRecord.Add("sm_contcid");
				if (fieldNames.Contains("sm_promamt")) rulesSingleRecord.Add("sm_promamt");
				if (fieldNames.Contains("sm_promdec")) rulesSingleRecord.Add("sm_promdec");
				if (fieldNames.Contains("sm_promfvl")) rulesSingleRecord.Add("sm_promfvl");
				if (fieldNames.Contains("sm_fuexpy")) rulesSingleRecord.Add("sm_fuexpy");
				}
				// Each entry pairs a column ordinal with its name. The ordinal is later used
				// directly on the SELECT * reader, so this relies on the field list being in the
				// table's column order.
				var rulesInvalidDate = new List<KeyValuePair<int, string>>();
				if (DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidDates))
				{
				if (fieldNames.Contains("datecreated")) rulesInvalidDate.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
				if (fieldNames.Contains("datemodified")) rulesInvalidDate.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
				if (fieldNames.Contains("sm_promdte")) rulesInvalidDate.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sm_promdte"), "sm_promdte"));
				if (fieldNames.Contains("sm_fudate")) rulesInvalidDate.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sm_fudate"), "sm_fudate"));
				if (fieldNames.Contains("sq_crdate")) rulesInvalidDate.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_crdate"), "sq_crdate"));
				if (fieldNames.Contains("sm_actdate")) rulesInvalidDate.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sm_actdate"), "sm_actdate"));
				}
				// Unlike the two lists above, this list is built whatever the rule settings are.
				// Each case in the switch checks its own rule type before it tests anything.
				var rulesMandatoryField = new List<KeyValuePair<int, string>>();
				if (fieldNames.Contains("id")) rulesMandatoryField.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id"), "id"));
				if (fieldNames.Contains("datecreated")) rulesMandatoryField.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
				if (fieldNames.Contains("datemodified")) rulesMandatoryField.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
				if (fieldNames.Contains("state")) rulesMandatoryField.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state"), "state"));
				if (fieldNames.Contains("sm_promamt")) rulesMandatoryField.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sm_promamt"), "sm_promamt"));
				if (fieldNames.Contains("sm_promdec")) rulesMandatoryField.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sm_promdec"), "sm_promdec"));
				if (fieldNames.Contains("sm_promfvl")) rulesMandatoryField.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sm_promfvl"), "sm_promfvl"));
				if (fieldNames.Contains("sm_fuunit")) rulesMandatoryField.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sm_fuunit"), "sm_fuunit"));
				if (fieldNames.Contains("sm_fuexpy")) rulesMandatoryField.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sm_fuexpy"), "sm_fuexpy"));
				
				// The full table scan runs only when at least one list has a column. With every
				// rule type off, rulesMandatoryField alone can still start a scan that reports
				// nothing.
				if (rulesSingleRecord.Count > 0 || rulesInvalidDate.Count > 0 || rulesMandatoryField.Count > 0)
				{
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
					HealthCheckerFeedback.LogStartTime("DHC.Table.slcmacts,Summary,Invalid values");

					// Reads every column of every row in a single pass. A null reader skips the
					// scan but still logs the end time.
					var reader = Database.GetDataReader("SELECT * FROM " + "[" + "slcmacts" + "]", "slcmacts","");
                    if (reader != null)
                    {
						int progressCounter = 0;
						// rowIsValid is declared once, before the row loop. It goes to every log
						// call and is set to false after any problem is found.
						bool rowIsValid = true;
						int batchCounter = 0;
						string expression = string.Empty;
						// Cancellation is tested before each row is read, so a cancel takes effect
						// at a row boundary and the reader is still closed below.
						while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
						{
							// Look for columns that means should be ignored for other rule checks.
							var rulesSingleRecordInvalid = new List<string>();
							foreach (string fieldName in rulesSingleRecord)
							{
								try
								{
									// Only the act of reading matters here. The value is
									// discarded, and any provider conversion failure surfaces as
									// an exception.
									expression = reader[fieldName].ToString();
								} catch (System.InvalidOperationException invalidOperationException)
								{
									// This exception message is thrown only when 'reader[<fieldName>]' accesses the value of a field having a value larger than a double.
									if (invalidOperationException.Message.StartsWith("The provider could not determine the Decimal value"))
										HealthCheckerFeedback.LogTableError("slcmacts", reader, "Cannot read value from 'slcmacts." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "ID", rowIsValid);
									else
										HealthCheckerFeedback.LogTableError("slcmacts", reader, "Cannot read value from 'slcmacts." + fieldName + "'. Reason: " + invalidOperationException.Message + ".", "id", "ID", rowIsValid);
									
									// Set variables that inhibit the evaluation of other rules on this field.
									rulesSingleRecordInvalid.Add(fieldName);
									// Adding the column to rulesSingleRecordInvalid makes the
									// mandatory-field loop skip it for this row, so an unreadable
									// value is not reported twice.
									rowIsValid = false;
								} catch (Exception exception)
								{
									// Other exceptions log an error but do not add the column to
									// rulesSingleRecordInvalid, so its later rules still run on
									// this row.
									HealthCheckerFeedback.LogTableError("slcmacts", reader, "Cannot read value from 'slcmacts." + fieldName + "'. Reason: " + exception.Message + ".", "id", "ID", rowIsValid);
									rowIsValid = false;
								}
								// Print progress
								progressCounter++;
								// The counter advances once per column read, not once per row.
								// With six readable columns, the 100000th read falls in row 16667,
								// which logs "batch 1".
								if (progressCounter == 100000)
								{
									batchCounter++;
									HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCounter));
									progressCounter = 0;
								}
							}

							// Check for invalid dates
							foreach (KeyValuePair<int, string> ruleInvalidDate in rulesInvalidDate)
							{
								// Null dates are ignored. A date in 1899 or later passes without
								// further checks.
								if (!reader.IsDBNull(ruleInvalidDate.Key) && reader.GetDateTime(ruleInvalidDate.Key).Year < 1899)
								{
									DateTime TestDate = reader.GetDateTime(ruleInvalidDate.Key);
									// 1753 is the earliest year the SQL Server datetime type
									// holds. For example, 1700 is reported as an error, while 1850
									// is only a warning.
									if (TestDate.Year < 1753)
										HealthCheckerFeedback.LogTableError("slcmacts", reader, "Invalid date '" + TestDate.ToString("dd/MM/yyyy") + "' in field '" + ruleInvalidDate.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
									else if (TestDate.Year < 1899)
										HealthCheckerFeedback.LogTableWarning("slcmacts", reader, "Suspect date '" + TestDate.ToString("dd/MM/yyyy") + "' in field '" + ruleInvalidDate.Value + "'. Very old date encountered.", "id", "Unique ID", true);
								}
							}

							// Empty mandatory fields on rows with state 2 are reported as warnings instead of errors.
							bool ignoreOptionalFields = fieldNames.Contains("state") && reader["state"].ToString() == "2";

							// Check for mandatory fields with invalid values
							foreach (KeyValuePair<int, string> rule_MandatoryField in rulesMandatoryField)
							{
								// Skips columns whose read already failed on this row.
								if (!rulesSingleRecordInvalid.Contains(rule_MandatoryField.Value))
								{
									switch (rule_MandatoryField.Value)
									{
										case "id":
										if (DoCheckRule(HealthCheckerRuleTypes.CheckMandatoryFields))
										{
											// A zero id counts as empty, except in a pre-migration
											// check, where only NULL is reported.
											if (reader.IsDBNull(rule_MandatoryField.Key) || (reader.GetInt32Safe(rule_MandatoryField.Key) == 0 && !IsPreMigrationHealthCheck))
											{
												if (ignoreOptionalFields)
													HealthCheckerFeedback.LogTableWarning("slcmacts", reader, "Field 'slcmacts.id' value is empty but should have a value", "id", "ID", rowIsValid);
												else
													HealthCheckerFeedback.LogTableError("slcmacts", reader, "Field 'slcmacts.id' value is empty but should have a value", "id", "ID", rowIsValid);
												rowIsValid = false;
											}
										}
										break;

										case "datecreated":
										if (DoCheckRule(HealthCheckerRuleTypes.CheckMandatoryFields))
										{
											// A date equal to VariantBlankDate is treated the same
											// as NULL.
											if (reader.IsDBNull(rule_MandatoryField.Key) || reader.GetDateTime(rule_MandatoryField.Key) == VariantBlankDate)
											{
												if (ignoreOptionalFields)
													HealthCheckerFeedback.LogTableWarning("slcmacts", reader, "Field 'slcmacts.datecreated' value is empty but should have a value", "id", "ID", rowIsValid);
												else
													HealthCheckerFeedback.LogTableError("slcmacts", reader, "Field 'slcmacts.datecreated' value is empty but should have a value", "id", "ID", rowIsValid);
												rowIsValid = false;
											}
										}
										break;

										case "datemodified":
										if (DoCheckRule(HealthCheckerRuleTypes.CheckMandatoryFields))
										{
											if (reader.IsDBNull(rule_MandatoryField.Key) || reader.GetDateTime(rule_MandatoryField.Key) == VariantBlankDate)
											{
												if (ignoreOptionalFields)
													HealthCheckerFeedback.LogTableWarning("slcmacts", reader, "Field 'slcmacts.datemodified' value is empty but should have a value", "id", "ID", rowIsValid);
												else
													HealthCheckerFeedback.LogTableError("slcmacts", reader, "Field 'slcmacts.datemodified' value is empty but should have a value", "id", "ID", rowIsValid);
												rowIsValid = false;
											}
										}
										break;

										case "state":
										if (DoCheckRule(HealthCheckerRuleTypes.CheckMandatoryFields))
										{
											// A state of 0 counts as empty, just like NULL.
											if (reader.IsDBNull(rule_MandatoryField.Key) || reader.GetInt16Safe(rule_MandatoryField.Key) == 0)
											{
												if (ignoreOptionalFields)
													HealthCheckerFeedback.LogTableWarning("slcmacts", reader, "Field 'slcmacts.state' value is empty but should have a value", "id", "ID", rowIsValid);
												else
													HealthCheckerFeedback.LogTableError("slcmacts", reader, "Field 'slcmacts.state' value is empty but should have a value", "id", "ID", rowIsValid);
												rowIsValid = false;
											}
										}
										break;

										case "sm_promamt":
										if (DoCheckRule(HealthCheckerRuleTypes.CheckDecimalValuesFieldMinValue))
										{
											if (!reader.IsDBNull(rule_MandatoryField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(rule_MandatoryField.Key);
												// The bounds are applied by reader.FieldValueIsLess
												// and FieldValueIsGreater on the column itself.
												// fieldValue appears only in the message and in the
												// zero test. sm_promamt is the one numeric column
												// whose range problems are warnings rather than
												// errors.
												decimal minValue = -999999999999M;
												// '0' is used as a null value so the comparison should ignore '0' as a null value rather than as the actual number '0'
												if (fieldValue != 0 && reader.FieldValueIsLess(rule_MandatoryField.Key, minValue))
												{
													HealthCheckerFeedback.LogTableWarning("slcmacts", reader, string.Format("Field 'slcmacts.sm_promamt' value '{0}' is less than the expected minimum value '{1}' for this field", fieldValue, minValue), "id", "ID", rowIsValid);
													rowIsValid = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.CheckDecimalValuesFieldMaxValue))
										{
											if (!reader.IsDBNull(rule_MandatoryField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(rule_MandatoryField.Key);
												decimal maxValue = 9999999999999M;
												// '0' is used as a null value so the comparison should ignore '0' as a null value rather than as the actual number '0'
												if (fieldValue != 0 && reader.FieldValueIsGreater(rule_MandatoryField.Key, maxValue))
												{
													HealthCheckerFeedback.LogTableWarning("slcmacts", reader, string.Format("Field 'slcmacts.sm_promamt' value '{0}' is greater than the expected maximum value '{1}' for this field", fieldValue, maxValue), "id", "ID", rowIsValid);
													rowIsValid = false;
												}
											}
										}
										break;

										case "sm_promdec":
										if (DoCheckRule(HealthCheckerRuleTypes.CheckDecimalValuesFieldMinValue))
										{
											if (!reader.IsDBNull(rule_MandatoryField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(rule_MandatoryField.Key);
												// With a minimum of 0, and zero already excluded,
												// only negative values fail. For example, -1 fails,
												// while 0 and 5 pass.
												decimal minValue = 0;
												// '0' is used as a null value so the comparison should ignore '0' as a null value rather than as the actual number '0'
												if (fieldValue != 0 && reader.FieldValueIsLess(rule_MandatoryField.Key, minValue))
												{
													HealthCheckerFeedback.LogTableError("slcmacts", reader, string.Format("Field 'slcmacts.sm_promdec' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fieldValue, minValue), "id", "ID", rowIsValid);
													rowIsValid = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.CheckDecimalValuesFieldMaxValue))
										{
											if (!reader.IsDBNull(rule_MandatoryField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(rule_MandatoryField.Key);
												// Together with the minimum of 0, this allows 0 to
												// 9. A value of 10 is reported.
												decimal maxValue = 9;
												// '0' is used as a null value so the comparison should ignore '0' as a null value rather than as the actual number '0'
												if (fieldValue != 0 && reader.FieldValueIsGreater(rule_MandatoryField.Key, maxValue))
												{
													HealthCheckerFeedback.LogTableError("slcmacts", reader, string.Format("Field 'slcmacts.sm_promdec' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fieldValue, maxValue), "id", "ID", rowIsValid);
													rowIsValid = false;
												}
											}
										}
										break;

										case "sm_promfvl":
										if (DoCheckRule(HealthCheckerRuleTypes.CheckDecimalValuesFieldMinValue))
										{
											if (!reader.IsDBNull(rule_MandatoryField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(rule_MandatoryField.Key);
												// The accepted range for sm_promfvl is -99999999999
												// to 999999999999, both ends inclusive unless the
												// reader comparison says otherwise.
												decimal minValue = -99999999999M;
												// '0' is used as a null value so the comparison should ignore '0' as a null value rather than as the actual number '0'
												if (fieldValue != 0 && reader.FieldValueIsLess(rule_MandatoryField.Key, minValue))
												{
													HealthCheckerFeedback.LogTableError("slcmacts", reader, string.Format("Field 'slcmacts.sm_promfvl' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fieldValue, minValue), "id", "ID", rowIsValid);
													rowIsValid = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.CheckDecimalValuesFieldMaxValue))
										{
											if (!reader.IsDBNull(rule_MandatoryField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(rule_MandatoryField.Key);
												decimal maxValue = 999999999999M;
												// '0' is used as a null value so the comparison should ignore '0' as a null value rather than as the actual number '0'
												if (fieldValue != 0 && reader.FieldValueIsGreater(rule_MandatoryField.Key, maxValue))
												{
													HealthCheckerFeedback.LogTableError("slcmacts", reader, string.Format("Field 'slcmacts.sm_promfvl' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fieldValue, maxValue), "id", "ID", rowIsValid);
													rowIsValid = false;
												}
											}
										}
										break;

										case "sm_fuunit":
										if (DoCheckRule(HealthCheckerRuleTypes.CheckEnumerationValues))
										{
											if (!reader.IsDBNull(rule_MandatoryField.Key))
											{
												string fieldValue = reader.GetStringSafe(rule_MandatoryField.Key);
												// The empty string is accepted as a valid code,
												// while NULL was already skipped above. Any other
												// text, including lower-case d, h or m, is reported.
												if (fieldValue != "" &&
													fieldValue != "D" &&
													fieldValue != "H" &&
													fieldValue != "M")
												{
													HealthCheckerFeedback.LogTableWarning("slcmacts", reader, "Unrecognized code '" + fieldValue.ToKeyDisplayText() + "' in field 'slcmacts." + rule_MandatoryField.Value + "'. Recognized codes are '" + "[Empty]" + ", " + "D" + ", " + "H" + ", " + "M" + "'", "id", "ID", rowIsValid);
													rowIsValid = false;
												}
											}
										}
										break;

										case "sm_fuexpy":
										if (DoCheckRule(HealthCheckerRuleTypes.CheckDecimalValuesFieldMinValue))
										{
											if (!reader.IsDBNull(rule_MandatoryField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(rule_MandatoryField.Key);
												// The accepted range for sm_fuexpy is -99 to 999.
												// For example, -100 or 1000 is reported, and 0 is
												// always skipped.
												decimal minValue = -99;
												// '0' is used as a null value so the comparison should ignore '0' as a null value rather than as the actual number '0'
												if (fieldValue != 0 && reader.FieldValueIsLess(rule_MandatoryField.Key, minValue))
												{
													HealthCheckerFeedback.LogTableError("slcmacts", reader, string.Format("Field 'slcmacts.sm_fuexpy' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", fieldValue, minValue), "id", "ID", rowIsValid);
													rowIsValid = false;
												}
											}
										}
										if (DoCheckRule(HealthCheckerRuleTypes.CheckDecimalValuesFieldMaxValue))
										{
											if (!reader.IsDBNull(rule_MandatoryField.Key))
											{
												decimal fieldValue = reader.GetDecimalSafe(rule_MandatoryField.Key);
												decimal maxValue = 999;
												// '0' is used as a null value so the comparison should ignore '0' as a null value rather than as the actual number '0'
												if (fieldValue != 0 && reader.FieldValueIsGreater(rule_MandatoryField.Key, maxValue))
												{
													HealthCheckerFeedback.LogTableError("slcmacts", reader, string.Format("Field 'slcmacts.sm_fuexpy' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", fieldValue, maxValue), "id", "ID", rowIsValid);
													rowIsValid = false;
												}
											}
										}
										break;

									}
								}
							}
                        }
						// Closes the scan reader before any of the queries below open their own
						// readers.
						reader.Close();
						reader = null;
					}
					HealthCheckerFeedback.LogEndTime("DHC.Table.slcmacts,Summary,Invalid values");
				}

				// The duplicate check runs even when no row scan happened, because it depends only
				// on its own rule and on the id column.
				if (DoCheckRule(HealthCheckerRuleTypes.CheckForDuplicates))
				{
					HealthCheckerFeedback.LogStartTime("DHC.Table.slcmacts,Summary,Duplicates");
					// Pre-migration checks never look for duplicate ids.
					if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
					{
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
						// Returns one row for each id value that appears more than once, so each
						// duplicated value is logged once whatever its count.
						var reader = Database.GetDataReader("SELECT [id], count(*) FROM " + "[" + "slcmacts" + "]" + " GROUP BY " + "[" + "id" + "]" + " HAVING count(*) > 1", "slcmacts","");
						if (reader != null)
							{
							int MaxRows = 0;
							while (reader.Read())
							{
								// The last argument is true for the 1st, 100001st, 200001st and so
								// on duplicate row, because MaxRows returns to 0 after every
								// 100000 rows.
								HealthCheckerFeedback.LogTableError("slcmacts", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "ID", MaxRows == 0);
								MaxRows += 1;
								if (MaxRows == 100000)
									MaxRows = 0;
							}
							reader.Close();
							reader = null;
						}
					}
					HealthCheckerFeedback.LogEndTime("DHC.Table.slcmacts,Summary,Duplicates");
				}

				// Both orphan checks below, and the final Orphans end time, sit inside this block,
				// so turning this rule off skips all of them.
				if (DoCheckRule(HealthCheckerRuleTypes.CheckForOrphanedRecords))
				{
					// The sname check is skipped when slcmacts has no sm_customr column.
					if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("sm_customr"))
					{
					HealthCheckerFeedback.LogStartTime("DHC.Table.slcmacts,sname,Orphans");
					HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
					// The parent table's columns are fetched to make sure the join column
					// sn_account exists before the query is built.
					var fieldNamesOurKEY_Lookup = Database.GetAllFieldNames("sname", "slcmacts");
					if (fieldNamesOurKEY_Lookup.Contains("sn_account"))
						{
						// Rows whose sm_customr has no sname match are returned. Rows with an
						// empty sm_customr are excluded, and NULL keys also drop out because NULL
						// <> '' is not true.
						var reader = Database.GetDataReader("SELECT child.* FROM " + "[" + "slcmacts" + "] child LEFT OUTER JOIN " + "[" + "sname" + "] parent on child." + "[" + "sm_customr" + "]" + " = parent." + "[" + "sn_account" + "]" + " where parent." + "[" + "sn_account" + "]" + " is null and (child." + "[" + "sm_customr" + "]" + " <> '') ", "slcmacts","");
						if (reader != null)
							{
							int MaxRows = 0;
							while (reader.Read())
							{
								HealthCheckerFeedback.LogTableError("slcmacts", reader, "Referential integrity issue. No matching record can be found in 'sname' for foreign key '" + reader["sm_customr"].ToKeyDisplayText() + "'", "id", "ID", MaxRows == 0);
								MaxRows += 1;
								if (MaxRows == 100000)
									MaxRows = 0;
							}
							reader.Close();
							reader = null;
						}
					}

					HealthCheckerFeedback.LogEndTime("DHC.Table.slcmacts,sname,Orphans");
				}

				// Runs on its own test, not tied to whether the sname check ran, but still only
				// inside the orphaned-records rule.
				if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("sm_contcid"))
				{
					HealthCheckerFeedback.LogStartTime("DHC.Table.slcmacts,zcontacts,Orphans");
					HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
					var fieldNamesOurKEY_Lookup = Database.GetAllFieldNames("zcontacts", "slcmacts");
					if (fieldNamesOurKEY_Lookup.Contains("id") && fieldNamesOurKEY_Lookup.Contains("zc_module"))
						{
						// A child matches only a zcontacts row with the same id and a zc_module of
						// 'S'. Zero keys are excluded, so a contact id of 0 means no contact.
						var reader = Database.GetDataReader("SELECT child.* FROM " + "[" + "slcmacts" + "] child LEFT OUTER JOIN " + "[" + "zcontacts" + "] parent on child." + "[" + "sm_contcid" + "]" + " = parent." + "[" + "id" + "]" + " and 'S'" + " = parent." + "[" + "zc_module" + "]" + " where parent." + "[" + "id" + "]" + " is null and (child." + "[" + "sm_contcid" + "]" + " <> (0)) ", "slcmacts","");
						if (reader != null)
							{
							int MaxRows = 0;
							while (reader.Read())
							{
								// The key is shown as the contact id followed by "|S", the two
								// parts of the composite match. For example, 42 is shown as 42|S.
								HealthCheckerFeedback.LogTableError("slcmacts", reader, "Referential integrity issue. No matching record can be found in 'zcontacts' for foreign key '" + reader["sm_contcid"].ToKeyDisplayText() + "|S'", "id", "ID", MaxRows == 0);
								MaxRows += 1;
								if (MaxRows == 100000)
									MaxRows = 0;
							}
							reader.Close();
							reader = null;
						}
					}

					HealthCheckerFeedback.LogEndTime("DHC.Table.slcmacts,zcontacts,Orphans");
				}
				// Logged after both orphan checks, whether or not either of them ran.
				HealthCheckerFeedback.LogEndTime("DHC.Table.slcmacts,Orphans");
				}
            }
            // Pairs with LogPhaseStart and is reached whether or not the table exists or checks
            // were cancelled.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
