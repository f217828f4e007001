/*
 * Checks the dohead table of a FoxPro company database, as one partial piece of
 * FoxproCompanyDatabaseHealthChecker, and reports what it finds through HealthCheckerFeedback.
 * ValidateTable_dohead confirms the table exists, reads its field names, then builds three lists
 * of fields to inspect, each gated by rule types tested with DoCheckRule. A pass over the rows
 * tries reading required fields, flags very old dates, and applies mandatory, range and pick-list
 * checks. Separate grouped queries then report repeated dc_ref and id values. Cancellation is
 * polled through HealthCheckerFeedback.Result.ProcessCancelled, and the LogPhaseStart call is
 * paired with LogPhaseEnd at the end.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

#endregion

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
	internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
	{
		#region validate methods

		/// <summary>
		/// Opera3 Table dohead must Exist (dohead)
		/// 
		/// DESCRIPTION: Purchase Orders
		/// </summary>
		private void ValidateTable_dohead()
		{
			// Opens the feedback phase for this table, which is closed by the LogPhaseEnd call at
			// the bottom.
			HealthCheckerFeedback.LogPhaseStart("Table dohead", "dohead", "Purchase Orders");

			// All checks depend on this test; for a missing table only the phase start and end are
			// logged.
			if (Database.DoesTableExist("dohead"))
			{
				//if does exist then read down the list of fields to check
				string[] fields = Database.GetAllFieldNames("dohead", "");
				// Fields listed here are only read as strings in the row loop, to catch values the
				// OLE DB provider cannot convert; any that fail are kept out of the later value
				// checks for that row. Only fields that exist in the table are added, so an absent
				// column is never read by name.
				List<string> requiredFields = new List<string>();
				// Each entry pairs a reader column ordinal with a field name. Ordinals are the
				// field's position plus one because the row query puts RecNo() as recno in front
				// of all table columns; for example a field at position 3 of the field list is
				// read from reader column 4.
				List<KeyValuePair<int, string>> invalidDatesHigh = new List<KeyValuePair<int, string>>();

				// check for missing (required) fields
				if (DoCheckRule(HealthCheckerRuleTypes.DbStructure))
				{
					// Contains here is the LINQ match with the default string comparer, so a field
					// name that differs only in case would not be picked up.
					if (fields.Contains("id")) requiredFields.Add("id"); // Id
					if (fields.Contains("dc_odisc")) requiredFields.Add("dc_odisc"); // O/Header Discount %
					if (fields.Contains("dc_exrate")) requiredFields.Add("dc_exrate"); // N Exchange Rate
					if (fields.Contains("dc_dplace")) requiredFields.Add("dc_dplace"); // C Decimal Places
					if (fields.Contains("dc_totval")) requiredFields.Add("dc_totval"); // N Total Value
					if (fields.Contains("dc_apstat")) requiredFields.Add("dc_apstat"); // N Approval Status
				}

				// Date fields are only gathered when date checks are enabled; with the rule off
				// the list stays empty and the date loop in the row pass does nothing.
				if (DoCheckRule(HealthCheckerRuleTypes.DbDateChecks))
				{
					if (fields.Contains("datecreated")) invalidDatesHigh.Add(new KeyValuePair<int, string>((fields.GetArrayIndex("datecreated") + 1), "datecreated")); // Date Created
					if (fields.Contains("datemodified")) invalidDatesHigh.Add(new KeyValuePair<int, string>((fields.GetArrayIndex("datemodified") + 1), "datemodified")); // Date Modified
					if (fields.Contains("sq_crdate")) invalidDatesHigh.Add(new KeyValuePair<int, string>((fields.GetArrayIndex("sq_crdate") + 1), "sq_crdate")); // sq_crdate Created Date
					if (fields.Contains("sq_amdate")) invalidDatesHigh.Add(new KeyValuePair<int, string>((fields.GetArrayIndex("sq_amdate") + 1), "sq_amdate")); // sq_amdate Amended Date
					if (fields.Contains("dc_reqdat")) invalidDatesHigh.Add(new KeyValuePair<int, string>((fields.GetArrayIndex("dc_reqdat") + 1), "dc_reqdat")); // dc_reqdat Material Required Date
					if (fields.Contains("dc_apsmod")) invalidDatesHigh.Add(new KeyValuePair<int, string>((fields.GetArrayIndex("dc_apsmod") + 1), "dc_apsmod")); // dc_apsmod Approval Date
					if (fields.Contains("dc_aprecdt")) invalidDatesHigh.Add(new KeyValuePair<int, string>((fields.GetArrayIndex("dc_aprecdt") + 1), "dc_aprecdt")); // dc_aprecdt Date Received
				}

				// Built whatever the rule settings are; each switch case in the row loop tests its
				// own rule type, so a field listed here may still go unchecked. The same shift of
				// one ordinal applies as for the date list.
				List<KeyValuePair<int, string>> fieldNameList = new List<KeyValuePair<int, string>>();
				if (fields.Contains("id")) fieldNameList.Add(new KeyValuePair<int, string>((fields.GetArrayIndex("id") + 1), "id")); // Id            
				if (fields.Contains("datecreated")) fieldNameList.Add(new KeyValuePair<int, string>((fields.GetArrayIndex("datecreated") + 1), "datecreated")); // Date Created
				if (fields.Contains("datemodified")) fieldNameList.Add(new KeyValuePair<int, string>((fields.GetArrayIndex("datemodified") + 1), "datemodified")); // Date Modified
				if (fields.Contains("state")) fieldNameList.Add(new KeyValuePair<int, string>((fields.GetArrayIndex("state") + 1), "state")); // State
				if (fields.Contains("dc_ref")) fieldNameList.Add(new KeyValuePair<int, string>((fields.GetArrayIndex("dc_ref") + 1), "dc_ref")); // P/Order Reference
				if (fields.Contains("dc_account")) fieldNameList.Add(new KeyValuePair<int, string>((fields.GetArrayIndex("dc_account") + 1), "dc_account")); // P/Order A/C
				if (fields.Contains("dc_odisc")) fieldNameList.Add(new KeyValuePair<int, string>((fields.GetArrayIndex("dc_odisc") + 1), "dc_odisc")); // O/Header Discount %
				if (fields.Contains("dc_exrate")) fieldNameList.Add(new KeyValuePair<int, string>((fields.GetArrayIndex("dc_exrate") + 1), "dc_exrate")); // N Exchange Rate
				if (fields.Contains("dc_dplace")) fieldNameList.Add(new KeyValuePair<int, string>((fields.GetArrayIndex("dc_dplace") + 1), "dc_dplace")); // C Decimal Places
				if (fields.Contains("dc_totval")) fieldNameList.Add(new KeyValuePair<int, string>((fields.GetArrayIndex("dc_totval") + 1), "dc_totval")); // N Total Value
				if (fields.Contains("dc_prnstat")) fieldNameList.Add(new KeyValuePair<int, string>((fields.GetArrayIndex("dc_prnstat") + 1), "dc_prnstat")); // N Printed Status
				if (fields.Contains("dc_apstat")) fieldNameList.Add(new KeyValuePair<int, string>((fields.GetArrayIndex("dc_apstat") + 1), "dc_apstat")); // N Approval Status                

				// Check the database values for each of the fields to check in table					
				if ((requiredFields.Count > 0) || (invalidDatesHigh.Count > 0) || (fieldNameList.Count > 0))
				{
					// The row pass only runs when at least one list has fields; a table with none
					// of the listed columns goes straight to the duplicate checks.
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
					HealthCheckerFeedback.LogStartTime("DHC.Table.dohead,Summary,Invalid values");
					// RecNo() returns the FoxPro record number and is selected first, which moves
					// every table column one place to the right in the reader; all ordinals stored
					// in the lists above rely on that order.
					OleDbDataReader databaseRows = Database.GetDataReader("SELECT RecNo() as recno, * FROM dohead", "dohead", ""); // table Purchase Orders
					// Number of counted reads after which a progress message with the batch number
					// is logged and the counter starts again.
					const int recordBatchCount = 100000;
					// GetDataReader can return null, in which case no rows are checked but the end
					// time below is still logged.
					if (databaseRows != null)
					{
						int recordCount = 0;
						// True until the first problem is logged in the row pass; it is passed to
						// the feedback logging calls and then cleared, while the date checks
						// always pass true instead.
						bool firstError = true;
						int batchCount = 0;						
                        // Holds the last value read in the required-field pass and is reused
                        // across fields and rows.
                        string CurrentValue = string.Empty;
						// Cancellation is tested before each row, so a cancel stops the pass
						// between rows and the reader is still closed below.
						while ((!HealthCheckerFeedback.Result.ProcessCancelled) && (databaseRows.Read()))
						{
							// Collects required fields whose value could not be read for this row,
							// so the switch below does not try to read them again.
							List<String> fieldsWithErrors = new List<String>();
							foreach (string fieldName in requiredFields)
							{
								#region Get Field Value
								try
								{
									// The value is read only to test that the provider can convert
									// it; the string itself is not checked.
									CurrentValue = databaseRows[fieldName].ToString();
								}
								catch (InvalidOperationException ex)
								{
									//The provider fails when trying to read a too large number.
									if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
										HealthCheckerFeedback.LogTableError("dohead", databaseRows, "Cannot read value from 'dohead." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "dc_ref", "P/Order Reference", firstError);
									else
										HealthCheckerFeedback.LogTableError("dohead", databaseRows, "Cannot read value from 'dohead." + fieldName + "'. Reason: " + ex.Message + ".", "dc_ref", "P/Order Reference", firstError);
									// Only this catch marks the field as failed; a failure caught
									// by the general handler below is logged but the field still
									// goes through the value checks.
									fieldsWithErrors.Add(fieldName);
									firstError = false;
								}
								catch (Exception ex)
								{
									HealthCheckerFeedback.LogTableError("dohead", databaseRows, "Cannot read value from 'dohead." + fieldName + "'. Reason: " + ex.Message + ".", "dc_ref", "P/Order Reference", firstError);
									firstError = false;
								}
								#endregion
								// Counts one step for each required field read, not one per row;
								// with all six required fields present, the first progress message
								// appears during row 16667.
								recordCount++;
								if (recordCount == recordBatchCount)
								{
									batchCount++;
									HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCount));
									recordCount = 0;
								}
							}


							foreach (KeyValuePair<int, string> item in invalidDatesHigh)
							{
								#region invalidDatesHigh						
								// Null dates are skipped; only non-null values are compared.
								if ((!databaseRows.IsDBNull(item.Key)))
								{
									// Years before 1899 are reported: before 1753 as an error,
									// from 1753 to 1898 as a warning. For example 15/06/1600 gives
									// an error, 15/06/1850 a warning and 01/01/1899 nothing.
									if ((databaseRows.GetDateTime(item.Key).Year < 1899))
									{
										DateTime d = databaseRows.GetDateTime(item.Key);
										if (d.Year < 1753)
											HealthCheckerFeedback.LogTableError("dohead", databaseRows, "Invalid date '" + d.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
										else
											HealthCheckerFeedback.LogTableWarning("dohead", databaseRows, "Suspect date '" + d.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Very old date encountered.", "id", "Unique ID", true);
									}
								}
								#endregion
							}

							//When state is "Historic" (2) empty mandatory fields are reported as warnings only
							bool stateIsHistoric = fields.Contains("state") && (databaseRows["state"].ToString() == "2");

							// The historic flag is worked out once per row before these checks; a
							// state value of 2 turns the mandatory-field errors below into
							// warnings, while range and pick-list findings keep their own
							// severity.
							foreach (KeyValuePair<int, string> item in fieldNameList)
							{
								// Skips fields whose read failed in the required-field pass;
								// fields that are not in requiredFields are never added to that
								// list, so they are always checked.
								if (!fieldsWithErrors.Contains(item.Value))
								{
									switch (item.Value)
									{
										//Required
										case "id":
											if (DoCheckRule(HealthCheckerRuleTypes.DbMandatoryFields))
											{
												// An id of zero counts as empty only outside a
												// pre-migration check; a null id is reported in both
												// cases.
												if ((databaseRows.IsDBNull(item.Key)) || ((databaseRows.GetDecimalSafe(item.Key) == decimal.Zero) && (!IsPreMigrationHealthCheck)))
												{
													// A historic row gets a warning rather than an error
													// for the same missing value.
													if (stateIsHistoric)
														HealthCheckerFeedback.LogTableWarning("dohead", databaseRows, "Field 'dohead.id' value is empty but should have a value", "dc_ref", "P/Order Reference", firstError);
													else
														HealthCheckerFeedback.LogTableError("dohead", databaseRows, "Field 'dohead.id' value is empty but should have a value", "dc_ref", "P/Order Reference", firstError);
													firstError = false;
												}
											}
											break;
										case "datecreated":
											if (DoCheckRule(HealthCheckerRuleTypes.DbMandatoryFields))
											{
												// A date equal to VariantBlankDate is treated as
												// empty, the same as null.
												if ((databaseRows.IsDBNull(item.Key)) || (databaseRows.GetDateTime(item.Key) == VariantBlankDate))
												{
													if (stateIsHistoric)
														HealthCheckerFeedback.LogTableWarning("dohead", databaseRows, "Field 'dohead.datecreated' value is empty but should have a value", "dc_ref", "P/Order Reference", firstError);
													else
														HealthCheckerFeedback.LogTableError("dohead", databaseRows, "Field 'dohead.datecreated' value is empty but should have a value", "dc_ref", "P/Order Reference", firstError);
													firstError = false;
												}
											}
											break;
										case "datemodified":
											if (DoCheckRule(HealthCheckerRuleTypes.DbMandatoryFields))
											{
												if ((databaseRows.IsDBNull(item.Key)) || (databaseRows.GetDateTime(item.Key) == VariantBlankDate))
												{
													if (stateIsHistoric)
														HealthCheckerFeedback.LogTableWarning("dohead", databaseRows, "Field 'dohead.datemodified' value is empty but should have a value", "dc_ref", "P/Order Reference", firstError);
													else
														HealthCheckerFeedback.LogTableError("dohead", databaseRows, "Field 'dohead.datemodified' value is empty but should have a value", "dc_ref", "P/Order Reference", firstError);
													firstError = false;
												}
											}
											break;
										case "state":
											if (DoCheckRule(HealthCheckerRuleTypes.DbMandatoryFields))
											{
												// A state of 0 counts as empty, as does null.
												if ((databaseRows.IsDBNull(item.Key)) || (databaseRows.GetInt16Safe(item.Key) == 0))
												{
													if (stateIsHistoric)
														HealthCheckerFeedback.LogTableWarning("dohead", databaseRows, "Field 'dohead.state' value is empty but should have a value", "dc_ref", "P/Order Reference", firstError);
													else
														HealthCheckerFeedback.LogTableError("dohead", databaseRows, "Field 'dohead.state' value is empty but should have a value", "dc_ref", "P/Order Reference", firstError);
													firstError = false;
												}
											}
											break;
										case "dc_ref":
											if (DoCheckRule(HealthCheckerRuleTypes.DbMandatoryFields))
											{
												// An empty string from GetStringSafe is treated the
												// same as null.
												if ((databaseRows.IsDBNull(item.Key)) || (databaseRows.GetStringSafe(item.Key) == ""))
												{
													if (stateIsHistoric)
														HealthCheckerFeedback.LogTableWarning("dohead", databaseRows, "Field 'dohead.dc_ref' value is empty but should have a value", "dc_ref", "P/Order Reference", firstError);
													else
														HealthCheckerFeedback.LogTableError("dohead", databaseRows, "Field 'dohead.dc_ref' value is empty but should have a value", "dc_ref", "P/Order Reference", firstError);
													firstError = false;
												}
											}
											break;
										case "dc_account":
											if (DoCheckRule(HealthCheckerRuleTypes.DbMandatoryFields))
											{
												if ((databaseRows.IsDBNull(item.Key)) || (databaseRows.GetStringSafe(item.Key) == ""))
												{
													if (stateIsHistoric)
														HealthCheckerFeedback.LogTableWarning("dohead", databaseRows, "Field 'dohead.dc_account' value is empty but should have a value", "dc_ref", "P/Order Reference", firstError);
													else
														HealthCheckerFeedback.LogTableError("dohead", databaseRows, "Field 'dohead.dc_account' value is empty but should have a value", "dc_ref", "P/Order Reference", firstError);
													firstError = false;
												}
											}
											break;
										case "dc_odisc":
											#region dc_odisc
											// Zero is never range-checked because of the dValue
											// test. Bounds are -9999 and 99999 and breaches are
											// only warnings; for example -10000 gives a
											// below-minimum warning and 100000 an above-maximum
											// one.
											if (DoCheckRule(HealthCheckerRuleTypes.DbNumberMin))
											{
												if (!databaseRows.IsDBNull(item.Key))
												{
													decimal dValue = databaseRows.GetDecimalSafe(item.Key);
													decimal minValue = 9999;
													// The comparison itself is made by FieldValueIsLess
													// against the negated minimum; dValue is only used
													// for the zero test and the message.
													if ((dValue != decimal.Zero) && (databaseRows.FieldValueIsLess(item.Key, -minValue)))
													{
														HealthCheckerFeedback.LogTableWarning("dohead", databaseRows, "Field 'dohead.dc_odisc' value '" + dValue.ToString() + "' is less than the expected minimum value '-9999' for this field", "dc_ref", "P/Order Reference", firstError);
														firstError = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.DbNumberMax))
											{
												if (!databaseRows.IsDBNull(item.Key))
												{
													decimal dValue = databaseRows.GetDecimalSafe(item.Key);
													decimal maxValue = 99999;
													if ((dValue != decimal.Zero) && (databaseRows.FieldValueIsGreater(item.Key, maxValue)))
													{
														HealthCheckerFeedback.LogTableWarning("dohead", databaseRows, "Field 'dohead.dc_odisc' value '" + dValue.ToString() + "' is greater than the expected maximum value '99999' for this field", "dc_ref", "P/Order Reference", firstError);
														firstError = false;
													}
												}
											}
											#endregion
											break;
										case "dc_exrate":
											#region 
											// Same pattern as dc_odisc, with bounds of -9999999999
											// and 99999999999, and breaches are also reported as
											// warnings.
											if (DoCheckRule(HealthCheckerRuleTypes.DbNumberMin))
											{
												if (!databaseRows.IsDBNull(item.Key))
												{
													decimal dValue = databaseRows.GetDecimalSafe(item.Key);
													decimal minValue = 9999999999;
													if ((dValue != decimal.Zero) && (databaseRows.FieldValueIsLess(item.Key, -minValue)))
													{
														HealthCheckerFeedback.LogTableWarning("dohead", databaseRows, "Field 'dohead.dc_exrate' value '" + dValue.ToString() + "' is less than the expected minimum value '-9999999999' for this field", "dc_ref", "P/Order Reference", firstError);
														firstError = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.DbNumberMax))
											{
												if (!databaseRows.IsDBNull(item.Key))
												{
													decimal dValue = databaseRows.GetDecimalSafe(item.Key);
													decimal maxValue = 99999999999;
													if ((dValue != decimal.Zero) && (databaseRows.FieldValueIsGreater(item.Key, maxValue)))
													{
														HealthCheckerFeedback.LogTableWarning("dohead", databaseRows, "Field 'dohead.dc_exrate' value '" + dValue.ToString() + "' is greater than the expected maximum value '99999999999' for this field", "dc_ref", "P/Order Reference", firstError);
														firstError = false;
													}
												}
											}
											#endregion
											break;
										case "dc_dplace":
											#region
											// Decimal places must lie from 0 to 9 and breaches are
											// errors; a value of 12 is reported as above the
											// maximum, while 0 passes without any comparison.
											if (DoCheckRule(HealthCheckerRuleTypes.DbNumberMin))
											{
												if (!databaseRows.IsDBNull(item.Key))
												{
													decimal dValue = databaseRows.GetDecimalSafe(item.Key);
													decimal minValue = 0; //min of 0 for this field.
													// With a minimum of 0 and zero excluded, only
													// negative values can raise this error.
													if ((dValue != decimal.Zero) && (databaseRows.FieldValueIsLess(item.Key, minValue)))
													{
														HealthCheckerFeedback.LogTableError("dohead", databaseRows, "Field 'dohead.dc_dplace' value '" + dValue.ToString() + "' is less than the allowed minimum value '0' that should be stored in the database field", "dc_ref", "P/Order Reference", firstError);
														firstError = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.DbNumberMax))
											{
												if (!databaseRows.IsDBNull(item.Key))
												{
													decimal dValue = databaseRows.GetDecimalSafe(item.Key);
													decimal maxValue = 9; //max of 9 for this field.
													if ((dValue != decimal.Zero) && (databaseRows.FieldValueIsGreater(item.Key, maxValue)))
													{
														HealthCheckerFeedback.LogTableError("dohead", databaseRows, "Field 'dohead.dc_dplace' value '" + dValue.ToString() + "' is greater than the allowed maximum value '9' that should be stored in the database field", "dc_ref", "P/Order Reference", firstError);
														firstError = false;
													}
												}
											}
											#endregion
											break;
										case "dc_totval":
											#region
											// The bounds here are not symmetric: the minimum is
											// -99999999999 and the maximum 999999999999, one digit
											// longer. Breaches are errors rather than warnings.
											if (DoCheckRule(HealthCheckerRuleTypes.DbNumberMin))
											{
												if (!databaseRows.IsDBNull(item.Key))
												{
													decimal dValue = databaseRows.GetDecimalSafe(item.Key);
													decimal minValue = 99999999999;
													if ((dValue != decimal.Zero) && (databaseRows.FieldValueIsLess(item.Key, -minValue)))
													{
														HealthCheckerFeedback.LogTableError("dohead", databaseRows, "Field 'dohead.dc_totval' value '" + dValue.ToString() + "' is less than the allowed minimum value '-99999999999' that should be stored in the database field", "dc_ref", "P/Order Reference", firstError);
														firstError = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.DbNumberMax))
											{
												if (!databaseRows.IsDBNull(item.Key))
												{
													decimal dValue = databaseRows.GetDecimalSafe(item.Key);
													decimal maxValue = 999999999999;
													if ((dValue != decimal.Zero) && (databaseRows.FieldValueIsGreater(item.Key, maxValue)))
													{
														HealthCheckerFeedback.LogTableError("dohead", databaseRows, "Field 'dohead.dc_totval' value '" + dValue.ToString() + "' is greater than the allowed maximum value '999999999999' that should be stored in the database field", "dc_ref", "P/Order Reference", firstError);
														firstError = false;
													}
												}
											}
											#endregion
											break;
										case "dc_prnstat":
											// Accepted codes are empty, E, F, P, R and S, compared
											// case-sensitively; any other value, for example 'x',
											// gives a warning with the value shown through
											// ToKeyDisplayText. Null values are not checked.
											if (DoCheckRule(HealthCheckerRuleTypes.DbPickList))
											{
												if (!databaseRows.IsDBNull(item.Key))
												{
													string value = databaseRows.GetStringSafe(item.Key);
													if (value != "" && value != "E" &&
															value != "F" && value != "P" &&
															value != "R" && value != "S")
													{
														HealthCheckerFeedback.LogTableWarning("dohead", databaseRows, "Unrecognized code '" + HealthCheckerExtensionMethods.ToKeyDisplayText(value) + "' in field 'dohead." + item.Value + "'. Recognized codes are '[Empty], E, F, P, R, S'", "dc_ref", "P/Order Reference", firstError);
														firstError = false;
													}
												}
											}
											break;
										case "dc_apstat":
											#region
											// Approval status uses the same 0 to 9 range and error
											// severity as dc_dplace.
											if (DoCheckRule(HealthCheckerRuleTypes.DbNumberMin))
											{
												if (!databaseRows.IsDBNull(item.Key))
												{
													decimal dValue = databaseRows.GetDecimalSafe(item.Key);
													decimal minValue = 0; //no negative values
													if ((dValue != decimal.Zero) && (databaseRows.FieldValueIsLess(item.Key, minValue)))
													{
														HealthCheckerFeedback.LogTableError("dohead", databaseRows, "Field 'dohead.dc_apstat' value '" + dValue.ToString() + "' is less than the allowed minimum value '0' that should be stored in the database field", "dc_ref", "P/Order Reference", firstError);
														firstError = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.DbNumberMax))
											{
												if (!databaseRows.IsDBNull(item.Key))
												{
													decimal dValue = databaseRows.GetDecimalSafe(item.Key);
													decimal maxValue = 9; //max of 9 for this field.
													if ((dValue != decimal.Zero) && (databaseRows.FieldValueIsGreater(item.Key, maxValue)))
													{
														HealthCheckerFeedback.LogTableError("dohead", databaseRows, "Field 'dohead.dc_apstat' value '" + dValue.ToString() + "' is greater than the allowed maximum value '9' that should be stored in the database field", "dc_ref", "P/Order Reference", firstError);
														firstError = false;
													}
												}
											}
											#endregion
											break;

									} //end switch
								} //end if field had a value not causing a crash

							} //end foreach KeyValuePair<int, string> fieldNameList
						}// end while
						// Closing here releases the reader before the duplicate queries open
						// readers of their own.
						databaseRows.Close();
						databaseRows = null;
					}
					// Logged even when the reader was null or the pass was cancelled, so the start
					// and end times stay paired.
					HealthCheckerFeedback.LogEndTime("DHC.Table.dohead,Summary,Invalid values");
				}
				// Both duplicate queries group the whole table in the database and return one row
				// per repeated value, not one row per duplicate record.
				if (DoCheckRule(HealthCheckerRuleTypes.DbDuplicatesAllowed))
				{
					HealthCheckerFeedback.LogStartTime("DHC.Table.dohead,Summary,Duplicates");
					// Cancellation is tested again here, because the row pass may have stopped
					// early.
					if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (fields.Contains("dc_ref")))
					{
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
						// For example, if three rows share a dc_ref of A1, one result row for A1
						// with a count of 3 comes back and is logged once.
						OleDbDataReader duplicates = Database.GetDataReader("SELECT dc_ref, count(*) FROM dohead GROUP BY dc_ref HAVING count(*) > 1", "dohead", "");
						if (duplicates != null)
						{
							int duplicatesCount = 0;
							while (duplicates.Read())
							{
								// The last argument is true for the first duplicate and again each
								// time the counter wraps at 100000, so the first-error flag is
								// raised once per block of 100000 repeated values.
								HealthCheckerFeedback.LogTableError("dohead", duplicates, "Duplicate values '" + duplicates.GetExpression("dc_ref") + "' found in 'dc_ref'. This should be unique.", "dc_ref", "P/Order Reference", duplicatesCount == 0);
								duplicatesCount++;
								if (duplicatesCount == 100000)
									duplicatesCount = 0;
							}
							duplicates.Close(); duplicates = null;
						}
					}
					// The id duplicate check is skipped in a pre-migration check, in the same way
					// that a zero id is not treated as empty then.
					if ((!HealthCheckerFeedback.Result.ProcessCancelled) && (!IsPreMigrationHealthCheck) && (fields.Contains("id")))
					{
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
						OleDbDataReader duplicates = Database.GetDataReader("SELECT id, count(*) FROM dohead GROUP BY id HAVING count(*) > 1", "dohead", "");
						if (duplicates != null)
						{
							int duplicatesCount = 0;
							while (duplicates.Read())
							{
								HealthCheckerFeedback.LogTableError("dohead", duplicates, "Duplicate values '" + duplicates.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", duplicatesCount == 0);
								duplicatesCount++;
								if (duplicatesCount == 100000)
									duplicatesCount = 0;
							}
							duplicates.Close(); duplicates = null;
						}
					}
					HealthCheckerFeedback.LogEndTime("DHC.Table.dohead,Summary,Duplicates");
				}
			}

			// Closes the phase opened at the start; it runs on every path, including a missing
			// table and cancellation.
			HealthCheckerFeedback.LogPhaseEnd();

		}

		#endregion
	}
}
