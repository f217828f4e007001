using System;
using System.ComponentModel.Composition;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using HealthCheckerMain = Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers.SqlServerCompanyDatabaseHealthChecker;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>
    /// Health Checker for a Opera 3 SE Sql Server company database.
    /// </summary>
	internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
	{
		/// <summary>
		/// Validates the wetxc table. It runs blank, date, mandatory and range checks in a single
		/// pass over all rows, followed by separate queries for duplicate ids and for wb_ref values
		/// with no matching wname row.
		/// </summary>
		private void ValidateTable_wetxc()
		{
            // Every entry from this point is grouped under the table phase that is opened here and
            // closed at the end of the method, even when the table is absent.
            HealthCheckerFeedback.LogPhaseStart("Table wetxc", "wetxc", "Emp Tax Credits");

            #region Code to validate table wetxc.

			// When the table does not exist, nothing is checked and only the phase start and end
			// are logged.
			if (Database.DoesTableExist("wetxc"))
			{
                string[] arrFieldNames = Database.GetAllFieldNames("wetxc");
				
				#region BLANK FIELD CHECK INITIALISATION
				// Each column is added only if it exists, so a table missing some columns is
				// checked on the columns it does have.
				var blankFieldStringChecks = new System.Collections.Generic.List<string>();
				if (DoCheckRule(HealthCheckerRuleTypes.CheckEmptyFields))
				{
					if (arrFieldNames.Contains("id")) blankFieldStringChecks.Add("id");
				}
				if (DoCheckRule(HealthCheckerRuleTypes.CheckEmptyFields))
				{
					if (arrFieldNames.Contains("wb_tcrate")) blankFieldStringChecks.Add("wb_tcrate");
				}
				if (DoCheckRule(HealthCheckerRuleTypes.CheckEmptyFields))
				{
					if (arrFieldNames.Contains("wb_tctotam")) blankFieldStringChecks.Add("wb_tctotam");
				}
				if (DoCheckRule(HealthCheckerRuleTypes.CheckEmptyFields))
				{
					if (arrFieldNames.Contains("wb_ttcrem")) blankFieldStringChecks.Add("wb_ttcrem");
				}
				if (DoCheckRule(HealthCheckerRuleTypes.CheckEmptyFields))
				{
					if (arrFieldNames.Contains("wb_ltcrem")) blankFieldStringChecks.Add("wb_ltcrem");
				}
				if (DoCheckRule(HealthCheckerRuleTypes.CheckEmptyFields))
				{
					if (arrFieldNames.Contains("wb_tpaypd")) blankFieldStringChecks.Add("wb_tpaypd");
				}
				if (DoCheckRule(HealthCheckerRuleTypes.CheckEmptyFields))
				{
					if (arrFieldNames.Contains("wb_lpaypd")) blankFieldStringChecks.Add("wb_lpaypd");
				}
				if (DoCheckRule(HealthCheckerRuleTypes.CheckEmptyFields))
				{
					if (arrFieldNames.Contains("wb_tpaid")) blankFieldStringChecks.Add("wb_tpaid");
				}
				if (DoCheckRule(HealthCheckerRuleTypes.CheckEmptyFields))
				{
					if (arrFieldNames.Contains("wb_lpaid")) blankFieldStringChecks.Add("wb_lpaid");
				}
				if (DoCheckRule(HealthCheckerRuleTypes.CheckEmptyFields))
				{
					if (arrFieldNames.Contains("wb_tdays")) blankFieldStringChecks.Add("wb_tdays");
				}
				if (DoCheckRule(HealthCheckerRuleTypes.CheckEmptyFields))
				{
					if (arrFieldNames.Contains("wb_ldays")) blankFieldStringChecks.Add("wb_ldays");
				}
				#endregion

				#region BLANK DATE FIELD CHECK INITIALISATION
				var blankFieldDateChecks = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, string>>();
				if (DoCheckRule(HealthCheckerRuleTypes.CheckEmptyDateFields))
				{
					// The column ordinal is stored with the name so that rows can be read by
					// index. This relies on GetAllFieldNames returning columns in the same order
					// as "SELECT *" returns them.
					if (arrFieldNames.Contains("datecreated")) blankFieldDateChecks.Add(new System.Collections.Generic.KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("datecreated"), "datecreated"));
				}
				if (DoCheckRule(HealthCheckerRuleTypes.CheckEmptyDateFields))
				{
					if (arrFieldNames.Contains("datemodified")) blankFieldDateChecks.Add(new System.Collections.Generic.KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("datemodified"), "datemodified"));
				}
				if (DoCheckRule(HealthCheckerRuleTypes.CheckEmptyDateFields))
				{
					if (arrFieldNames.Contains("wb_tcfrdt")) blankFieldDateChecks.Add(new System.Collections.Generic.KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("wb_tcfrdt"), "wb_tcfrdt"));
				}
				if (DoCheckRule(HealthCheckerRuleTypes.CheckEmptyDateFields))
				{
					if (arrFieldNames.Contains("wb_tctodt")) blankFieldDateChecks.Add(new System.Collections.Generic.KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("wb_tctodt"), "wb_tctodt"));
				}
				if (DoCheckRule(HealthCheckerRuleTypes.CheckEmptyDateFields))
				{
					if (arrFieldNames.Contains("wb_tcstpdt")) blankFieldDateChecks.Add(new System.Collections.Generic.KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("wb_tcstpdt"), "wb_tcstpdt"));
				}
				if (DoCheckRule(HealthCheckerRuleTypes.CheckEmptyDateFields))
				{
					if (arrFieldNames.Contains("wb_tpaydt")) blankFieldDateChecks.Add(new System.Collections.Generic.KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("wb_tpaydt"), "wb_tpaydt"));
				}
				if (DoCheckRule(HealthCheckerRuleTypes.CheckEmptyDateFields))
				{
					if (arrFieldNames.Contains("wb_lpaydt")) blankFieldDateChecks.Add(new System.Collections.Generic.KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("wb_lpaydt"), "wb_lpaydt"));
				}
				if (DoCheckRule(HealthCheckerRuleTypes.CheckEmptyDateFields))
				{
					if (arrFieldNames.Contains("sq_crdate")) blankFieldDateChecks.Add(new System.Collections.Generic.KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("sq_crdate"), "sq_crdate"));
				}
				if (DoCheckRule(HealthCheckerRuleTypes.CheckEmptyDateFields))
				{
					if (arrFieldNames.Contains("sq_amdate")) blankFieldDateChecks.Add(new System.Collections.Generic.KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("sq_amdate"), "sq_amdate"));
				}
				#endregion

				#region MANDATORY FIELD CHECK INITIALISATION
				// The mandatory list is built without a rule check. Each case below tests its own
				// rule instead, because the checks differ per field: emptiness for keys and dates,
				// and range for numbers.
				var mandatoryFieldList = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, string>>();
				if (arrFieldNames.Contains("id")) mandatoryFieldList.Add(new System.Collections.Generic.KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("id"), "id"));
				if (arrFieldNames.Contains("datecreated")) mandatoryFieldList.Add(new System.Collections.Generic.KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("datecreated"), "datecreated"));
				if (arrFieldNames.Contains("datemodified")) mandatoryFieldList.Add(new System.Collections.Generic.KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("datemodified"), "datemodified"));
				if (arrFieldNames.Contains("state")) mandatoryFieldList.Add(new System.Collections.Generic.KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("state"), "state"));
				if (arrFieldNames.Contains("wb_ref")) mandatoryFieldList.Add(new System.Collections.Generic.KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("wb_ref"), "wb_ref"));
				if (arrFieldNames.Contains("wb_tcrate")) mandatoryFieldList.Add(new System.Collections.Generic.KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("wb_tcrate"), "wb_tcrate"));
				if (arrFieldNames.Contains("wb_tctotam")) mandatoryFieldList.Add(new System.Collections.Generic.KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("wb_tctotam"), "wb_tctotam"));
				if (arrFieldNames.Contains("wb_ttcrem")) mandatoryFieldList.Add(new System.Collections.Generic.KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("wb_ttcrem"), "wb_ttcrem"));
				if (arrFieldNames.Contains("wb_ltcrem")) mandatoryFieldList.Add(new System.Collections.Generic.KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("wb_ltcrem"), "wb_ltcrem"));
				if (arrFieldNames.Contains("wb_tpaypd")) mandatoryFieldList.Add(new System.Collections.Generic.KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("wb_tpaypd"), "wb_tpaypd"));
				if (arrFieldNames.Contains("wb_lpaypd")) mandatoryFieldList.Add(new System.Collections.Generic.KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("wb_lpaypd"), "wb_lpaypd"));
				if (arrFieldNames.Contains("wb_tpaid")) mandatoryFieldList.Add(new System.Collections.Generic.KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("wb_tpaid"), "wb_tpaid"));
				if (arrFieldNames.Contains("wb_lpaid")) mandatoryFieldList.Add(new System.Collections.Generic.KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("wb_lpaid"), "wb_lpaid"));
				if (arrFieldNames.Contains("wb_tdays")) mandatoryFieldList.Add(new System.Collections.Generic.KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("wb_tdays"), "wb_tdays"));
				if (arrFieldNames.Contains("wb_ldays")) mandatoryFieldList.Add(new System.Collections.Generic.KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("wb_ldays"), "wb_ldays"));
				#endregion

				// The full-table read is skipped only when no column is registered for any check.
				// Because the mandatory list is filled regardless of rule settings, any table that
				// has one of those columns is read.
				if (blankFieldStringChecks.Count > 0 || blankFieldDateChecks.Count > 0 || mandatoryFieldList.Count > 0)
				{
					var strKeyStatement = "";

                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    HealthCheckerFeedback.LogStartTime("DHC.Table.wetxc,Summary,Invalid values");

                    // A null reader means no rows are checked. The end time is still logged so
                    // that the start and end entries pair up.
                    var rdr = Database.GetDataReader("SELECT * FROM [wetxc]", "wetxc");
					if (rdr != null)
					{
						var intLoopCounter = 0;
						// The flag passed to the logger is true only for the first issue found in
						// this scan. The date checks always pass true instead.
						var isFirstValidationIssueCheck = true;
						var batchNumber = 0;
						// Cancellation is tested before each row is read, so a cancel request
						// stops the scan within one row. The reader is still closed after the
						// loop.
						while (!HealthCheckerFeedback.Result.ProcessCancelled && rdr.Read())
						{
							var invalidFieldsForLine = new System.Collections.Generic.List<string>();

							#region BLANK FIELD CHECK 
							foreach (var fieldName in blankFieldStringChecks)
							{
								try
								{
									// The value is read only to test that it can be read at all.
									// The result is not compared with anything; a read failure is
									// the problem being detected.
									strKeyStatement = rdr[fieldName].ToString();
								}
								catch (InvalidOperationException ex)
								{
									// The "could not determine the Decimal value" text is matched
									// so that the report can give a plainer reason: the stored
									// number is too large for the reader to convert. Any other
									// InvalidOperationException passes its own message through.
									if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("wetxc", rdr, "Cannot read value from 'wetxc." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", isFirstValidationIssueCheck);
                                    else
                                        HealthCheckerFeedback.LogTableError("wetxc", rdr, "Cannot read value from 'wetxc." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Unique ID", isFirstValidationIssueCheck);

                                    // Only this branch marks the field as unreadable for the row.
                                    // The general catch below logs the problem but leaves the
                                    // field eligible for the mandatory checks.
                                    invalidFieldsForLine.Add(fieldName);
                                    isFirstValidationIssueCheck = false;
                                }
                                catch (Exception ex)
								{
                                    HealthCheckerFeedback.LogTableError("wetxc", rdr, "Cannot read value from 'wetxc." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Unique ID", isFirstValidationIssueCheck);
                                    isFirstValidationIssueCheck = false;
                                }


								// The counter advances once per field check, not once per row. A
								// progress message is therefore logged every 100000 field reads;
								// with eleven string fields, that is roughly every 9091 rows.
								intLoopCounter++;
								if (intLoopCounter == 100000)
								{
                                    batchNumber++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("{0}{1}", "Checking for invalid values batch ", batchNumber));
                                    intLoopCounter = 0;
								}
							}
							#endregion

							#region BLANK DATE FIELD CHECK 
							foreach (var fieldName in blankFieldDateChecks)
							{
								// A null date is not reported here. Only present values are tested
								// for age, and empty mandatory dates are handled further down.
								if (!rdr.IsDBNull(fieldName.Key))
								{
									// Dates from 1753 up to, but not including, 1899 produce a
									// warning. Dates before 1753 produce an error, because 1753 is
									// the earliest year SQL Server's datetime type accepts. For
									// example, 05/03/1800 is a suspect date, and 01/01/1700 is an
									// invalid one.
									if (rdr.GetDateTime(fieldName.Key).Year < 1899)
									{
										var theDate = rdr.GetDateTime(fieldName.Key);
                                        if (theDate.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("wetxc", rdr, "Invalid date '" + theDate.ToString("dd/MM/yyyy") + "' in field '" + fieldName.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
										else
											HealthCheckerFeedback.LogTableWarning("wetxc", rdr, "Suspect date '" + theDate.ToString("dd/MM/yyyy") + "' in field '" + fieldName.Value + "'. Very old date encountered.", "id", "Unique ID", true);

									}
								}
							}
							#endregion

							// A row whose state reads "2" is still checked, but its empty
							// mandatory fields are logged as warnings instead of errors. When the
							// table has no state column, every row counts as not voided.
							var rowIsVoided = arrFieldNames.Contains("state") && rdr["state"].ToString() == "2";

							#region EMPTY MANDATORY FIELD CHECK
							foreach (var mandatoryField in mandatoryFieldList)
							{
								// Fields whose read failed with an InvalidOperationException
								// earlier in this row are skipped here. This avoids a second,
								// misleading report for a value that could not be read at all.
								// Only string-check fields can land in that list, so the date and
								// numeric fields are always evaluated.
								if (!invalidFieldsForLine.Contains(mandatoryField.Value))
								{
									switch (mandatoryField.Value)
									{
										case "id":
											#region id
											if (DoCheckRule(HealthCheckerRuleTypes.CheckForMandatoryFieldDataValues))
											{
												// Because && binds tighter than ||, a null id is
												// always reported, but an id of zero is reported
												// only when this is not a pre-migration check.
												if (rdr.IsDBNull(mandatoryField.Key) || rdr.GetInt32Safe(mandatoryField.Key) == 0 && !IsPreMigrationHealthCheck)
												{
													if (rowIsVoided) HealthCheckerFeedback.LogTableWarning("wetxc", rdr, "Field 'wetxc.id' value is empty but should have a value", "id", "Unique ID", isFirstValidationIssueCheck);
													else HealthCheckerFeedback.LogTableError("wetxc", rdr, "Field 'wetxc.id' value is empty but should have a value", "id", "Unique ID", isFirstValidationIssueCheck);
													isFirstValidationIssueCheck = false;
												}
											}
											#endregion    
											break;

										case "datecreated":
											#region datecreated
											if (DoCheckRule(HealthCheckerRuleTypes.CheckForMandatoryFieldDataValues))
											{
												if (rdr.IsDBNull(mandatoryField.Key) || rdr.GetDateTime(mandatoryField.Key) == VariantBlankDate)
												{
													if (rowIsVoided) HealthCheckerFeedback.LogTableWarning("wetxc", rdr, "Field 'wetxc.datecreated' value is empty but should have a value", "id", "Unique ID", isFirstValidationIssueCheck);
													else HealthCheckerFeedback.LogTableError("wetxc", rdr, "Field 'wetxc.datecreated' value is empty but should have a value", "id", "Unique ID", isFirstValidationIssueCheck);
													isFirstValidationIssueCheck = false;
												}
											}
											#endregion    
											break;

										case "datemodified":
											#region datemodified
											if (DoCheckRule(HealthCheckerRuleTypes.CheckForMandatoryFieldDataValues))
											{
												if (rdr.IsDBNull(mandatoryField.Key) || rdr.GetDateTime(mandatoryField.Key) == VariantBlankDate)
												{
													if (rowIsVoided) HealthCheckerFeedback.LogTableWarning("wetxc", rdr, "Field 'wetxc.datemodified' value is empty but should have a value", "id", "Unique ID", isFirstValidationIssueCheck);
													else HealthCheckerFeedback.LogTableError("wetxc", rdr, "Field 'wetxc.datemodified' value is empty but should have a value", "id", "Unique ID", isFirstValidationIssueCheck);
													isFirstValidationIssueCheck = false;
												}
											}
											#endregion    
											break;

										case "state":
											#region state
											if (DoCheckRule(HealthCheckerRuleTypes.CheckForMandatoryFieldDataValues))
											{
												if (rdr.IsDBNull(mandatoryField.Key) || rdr.GetInt16Safe(mandatoryField.Key) == 0)
												{
													if (rowIsVoided) HealthCheckerFeedback.LogTableWarning("wetxc", rdr, "Field 'wetxc.state' value is empty but should have a value", "id", "Unique ID", isFirstValidationIssueCheck);
													else HealthCheckerFeedback.LogTableError("wetxc", rdr, "Field 'wetxc.state' value is empty but should have a value", "id", "Unique ID", isFirstValidationIssueCheck);
													isFirstValidationIssueCheck = false;
												}
											}
											#endregion    
											break;

										case "wb_ref":
											#region wb_ref
											if (DoCheckRule(HealthCheckerRuleTypes.CheckForMandatoryFieldDataValues))
											{
												if (rdr.IsDBNull(mandatoryField.Key) || rdr.GetStringSafe(mandatoryField.Key) == "")
												{
													if (rowIsVoided) HealthCheckerFeedback.LogTableWarning("wetxc", rdr, "Field 'wetxc.wb_ref' value is empty but should have a value", "id", "Unique ID", isFirstValidationIssueCheck);
													else HealthCheckerFeedback.LogTableError("wetxc", rdr, "Field 'wetxc.wb_ref' value is empty but should have a value", "id", "Unique ID", isFirstValidationIssueCheck);
													isFirstValidationIssueCheck = false;
												}
											}
											#endregion    
											break;

										case "wb_tcrate":
											#region wb_tcrate
											if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumericSqlServerAllowableMinimumValues))
											{
												if (!rdr.IsDBNull(mandatoryField.Key))
												{
													var val = rdr.GetDecimalSafe(mandatoryField.Key);
													var minval = (decimal)-999999999;
													// A zero value skips both range tests. A zero can
													// never fall outside these bounds, so this only
													// saves the comparison.
													if (val != (decimal)0)
													{
														// The comparison is made on the raw field through
														// FieldValueIsLess, not on val. The formatted val
														// appears only in the message.
														if (rdr.FieldValueIsLess(mandatoryField.Key, minval))
														{
                                                            // A breach of these wide bounds is only a warning
                                                            // ("expected" range). The narrow bounds on the
                                                            // pay-period and day fields raise errors ("allowed"
                                                            // range).
                                                            HealthCheckerFeedback.LogTableWarning("wetxc", rdr, string.Format("{0} {1} {2} {3} {4}", "Field 'wetxc.wb_tcrate' value", "'" + val.ToString() + "'", "is less than the expected minimum value", "'-999999999'", "for this field"), "id", "Unique ID", isFirstValidationIssueCheck);
															isFirstValidationIssueCheck = false;
														}
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumericSqlServerAllowableMaximumValues))
											{
												if (!rdr.IsDBNull(mandatoryField.Key))
												{
													var val = rdr.GetDecimalSafe(mandatoryField.Key);
													// This value acts as the upper bound for the maximum
													// check, despite the variable's name. It has one
													// more digit than the lower bound, so the allowed
													// range is -999999999 to 9999999999.
													var minval = (decimal)9999999999;
													if (val != (decimal)0)
													{
														if (rdr.FieldValueIsGreater(mandatoryField.Key, minval))
														{
                                                            HealthCheckerFeedback.LogTableWarning("wetxc", rdr, string.Format("{0} {1} {2} {3} {4}", "Field 'wetxc.wb_tcrate' value", "'" + val.ToString() + "'", "is greater than the expected maximum value", "'9999999999'", "for this field"), "id", "Unique ID", isFirstValidationIssueCheck);
															isFirstValidationIssueCheck = false;
														}
													}
												}
											}
											#endregion    
											break;

										case "wb_tctotam":
											#region wb_tctotam
											if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumericSqlServerAllowableMinimumValues))
											{
												if (!rdr.IsDBNull(mandatoryField.Key))
												{
													var val = rdr.GetDecimalSafe(mandatoryField.Key);
													var minval = (decimal)-999999999;
													if (val != (decimal)0)
													{
														if (rdr.FieldValueIsLess(mandatoryField.Key, minval))
														{
                                                            HealthCheckerFeedback.LogTableWarning("wetxc", rdr, string.Format("{0} {1} {2} {3} {4}", "Field 'wetxc.wb_tctotam' value", "'" + val.ToString() + "'", "is less than the expected minimum value", "'-999999999'", "for this field"), "id", "Unique ID", isFirstValidationIssueCheck);
															isFirstValidationIssueCheck = false;
														}
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumericSqlServerAllowableMaximumValues))
											{
												if (!rdr.IsDBNull(mandatoryField.Key))
												{
													var val = rdr.GetDecimalSafe(mandatoryField.Key);
													var minval = (decimal)9999999999;
													if (val != (decimal)0)
													{
														if (rdr.FieldValueIsGreater(mandatoryField.Key, minval))
														{
                                                            HealthCheckerFeedback.LogTableWarning("wetxc", rdr, string.Format("{0} {1} {2} {3} {4}", "Field 'wetxc.wb_tctotam' value", "'" + val.ToString() + "'", "is greater than the expected maximum value", "'9999999999'", "for this field"), "id", "Unique ID", isFirstValidationIssueCheck);
															isFirstValidationIssueCheck = false;
														}
													}
												}
											}
											#endregion    
											break;

										case "wb_ttcrem":
											#region wb_ttcrem
											if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumericSqlServerAllowableMinimumValues))
											{
												if (!rdr.IsDBNull(mandatoryField.Key))
												{
													var val = rdr.GetDecimalSafe(mandatoryField.Key);
													var minval = (decimal)-999999999;
													if (val != (decimal)0)
													{
														if (rdr.FieldValueIsLess(mandatoryField.Key, minval))
														{
                                                            HealthCheckerFeedback.LogTableWarning("wetxc", rdr, string.Format("{0} {1} {2} {3} {4}", "Field 'wetxc.wb_ttcrem' value", "'" + val.ToString() + "'", "is less than the expected minimum value", "'-999999999'", "for this field"), "id", "Unique ID", isFirstValidationIssueCheck);
															isFirstValidationIssueCheck = false;
														}
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumericSqlServerAllowableMaximumValues))
											{
												if (!rdr.IsDBNull(mandatoryField.Key))
												{
													var val = rdr.GetDecimalSafe(mandatoryField.Key);
													var minval = (decimal)9999999999;
													if (val != (decimal)0)
													{
														if (rdr.FieldValueIsGreater(mandatoryField.Key, minval))
														{
                                                            HealthCheckerFeedback.LogTableWarning("wetxc", rdr, string.Format("{0} {1} {2} {3} {4}", "Field 'wetxc.wb_ttcrem' value", "'" + val.ToString() + "'", "is greater than the expected maximum value", "'9999999999'", "for this field"), "id", "Unique ID", isFirstValidationIssueCheck);
															isFirstValidationIssueCheck = false;
														}
													}
												}
											}
											#endregion    
											break;

										case "wb_ltcrem":
											#region wb_ltcrem
											if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumericSqlServerAllowableMinimumValues))
											{
												if (!rdr.IsDBNull(mandatoryField.Key))
												{
													var val = rdr.GetDecimalSafe(mandatoryField.Key);
													var minval = (decimal)-999999999;
													if (val != (decimal)0)
													{
														if (rdr.FieldValueIsLess(mandatoryField.Key, minval))
														{
                                                            HealthCheckerFeedback.LogTableWarning("wetxc", rdr, string.Format("{0} {1} {2} {3} {4}", "Field 'wetxc.wb_ltcrem' value", "'" + val.ToString() + "'", "is less than the expected minimum value", "'-999999999'", "for this field"), "id", "Unique ID", isFirstValidationIssueCheck);
															isFirstValidationIssueCheck = false;
														}
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumericSqlServerAllowableMaximumValues))
											{
												if (!rdr.IsDBNull(mandatoryField.Key))
												{
													var val = rdr.GetDecimalSafe(mandatoryField.Key);
													var minval = (decimal)9999999999;
													if (val != (decimal)0)
													{
														if (rdr.FieldValueIsGreater(mandatoryField.Key, minval))
														{
                                                            HealthCheckerFeedback.LogTableWarning("wetxc", rdr, string.Format("{0} {1} {2} {3} {4}", "Field 'wetxc.wb_ltcrem' value", "'" + val.ToString() + "'", "is greater than the expected maximum value", "'9999999999'", "for this field"), "id", "Unique ID", isFirstValidationIssueCheck);
															isFirstValidationIssueCheck = false;
														}
													}
												}
											}
											#endregion    
											break;

										case "wb_tpaypd":
											#region wb_tpaypd
											if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumericSqlServerAllowableMinimumValues))
											{
												if (!rdr.IsDBNull(mandatoryField.Key))
												{
													var val = rdr.GetDecimalSafe(mandatoryField.Key);
													// The pay-period fields are bounded to -9 through
													// 99. For example, 100 or -10 is reported as an
													// error.
													var minval = new decimal(-9);
													if (val != (decimal)0)
													{
														if (rdr.FieldValueIsLess(mandatoryField.Key, minval))
														{
                                                            HealthCheckerFeedback.LogTableError("wetxc", rdr, string.Format("{0} {1} {2} {3} {4}", "Field 'wetxc.wb_tpaypd' value", "'" + val.ToString() + "'", "is less than the allowed minimum value", "'-9'", "that should be stored in the database field"), "id", "Unique ID", isFirstValidationIssueCheck);
															isFirstValidationIssueCheck = false;
														}
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumericSqlServerAllowableMaximumValues))
											{
												if (!rdr.IsDBNull(mandatoryField.Key))
												{
													var val = rdr.GetDecimalSafe(mandatoryField.Key); 
													var minval = new decimal(99);
													if (val != (decimal)0)
													{
														if (rdr.FieldValueIsGreater(mandatoryField.Key, minval))
														{
                                                            HealthCheckerFeedback.LogTableError("wetxc", rdr, string.Format("{0} {1} {2} {3} {4}", "Field 'wetxc.wb_tpaypd' value", "'" + val.ToString() + "'", "is greater than the allowed maximum value", "'99'", "that should be stored in the database field"), "id", "Unique ID", isFirstValidationIssueCheck);
															isFirstValidationIssueCheck = false;
														}
													}
												}
											}
											#endregion    
											break;

										case "wb_lpaypd":
											#region wb_lpaypd
											if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumericSqlServerAllowableMinimumValues))
											{
												if (!rdr.IsDBNull(mandatoryField.Key))
												{
													var val = rdr.GetDecimalSafe(mandatoryField.Key);
													var minval = new decimal(-9);
													if (val != (decimal)0)
													{
														if (rdr.FieldValueIsLess(mandatoryField.Key, minval))
														{
                                                            HealthCheckerFeedback.LogTableError("wetxc", rdr, string.Format("{0} {1} {2} {3} {4}", "Field 'wetxc.wb_lpaypd' value", "'" + val.ToString() + "'", "is less than the allowed minimum value", "'-9'", "that should be stored in the database field"), "id", "Unique ID", isFirstValidationIssueCheck);
															isFirstValidationIssueCheck = false;
														}
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumericSqlServerAllowableMaximumValues))
											{
												if (!rdr.IsDBNull(mandatoryField.Key))
												{
													var val = rdr.GetDecimalSafe(mandatoryField.Key); 
													var minval = new decimal(99);
													if (val != (decimal)0)
													{
														if (rdr.FieldValueIsGreater(mandatoryField.Key, minval))
														{
                                                            HealthCheckerFeedback.LogTableError("wetxc", rdr, string.Format("{0} {1} {2} {3} {4}", "Field 'wetxc.wb_lpaypd' value", "'" + val.ToString() + "'", "is greater than the allowed maximum value", "'99'", "that should be stored in the database field"), "id", "Unique ID", isFirstValidationIssueCheck);
															isFirstValidationIssueCheck = false;
														}
													}
												}
											}
											#endregion    
											break;

										case "wb_tpaid":
											#region wb_tpaid
											if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumericSqlServerAllowableMinimumValues))
											{
												if (!rdr.IsDBNull(mandatoryField.Key))
												{
													var val = rdr.GetDecimalSafe(mandatoryField.Key);
													var minval = (decimal)-999999999;
													if (val != (decimal)0)
													{
														if (rdr.FieldValueIsLess(mandatoryField.Key, minval))
														{
                                                            HealthCheckerFeedback.LogTableWarning("wetxc", rdr, string.Format("{0} {1} {2} {3} {4}", "Field 'wetxc.wb_tpaid' value", "'" + val.ToString() + "'", "is less than the expected minimum value", "'-999999999'", "for this field"), "id", "Unique ID", isFirstValidationIssueCheck);
															isFirstValidationIssueCheck = false;
														}
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumericSqlServerAllowableMaximumValues))
											{
												if (!rdr.IsDBNull(mandatoryField.Key))
												{
													var val = rdr.GetDecimalSafe(mandatoryField.Key);
													var minval = (decimal)9999999999;
													if (val != (decimal)0)
													{
														if (rdr.FieldValueIsGreater(mandatoryField.Key, minval))
														{
                                                            HealthCheckerFeedback.LogTableWarning("wetxc", rdr, string.Format("{0} {1} {2} {3} {4}", "Field 'wetxc.wb_tpaid' value", "'" + val.ToString() + "'", "is greater than the expected maximum value", "'9999999999'", "for this field"), "id", "Unique ID", isFirstValidationIssueCheck);
															isFirstValidationIssueCheck = false;
														}
													}
												}
											}
											#endregion    
											break;

										case "wb_lpaid":
											#region wb_lpaid
											if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumericSqlServerAllowableMinimumValues))
											{
												if (!rdr.IsDBNull(mandatoryField.Key))
												{
													var val = rdr.GetDecimalSafe(mandatoryField.Key);
													var minval = (decimal)-999999999;
													if (val != (decimal)0)
													{
														if (rdr.FieldValueIsLess(mandatoryField.Key, minval))
														{
                                                            HealthCheckerFeedback.LogTableWarning("wetxc", rdr, string.Format("{0} {1} {2} {3} {4}", "Field 'wetxc.wb_lpaid' value", "'" + val.ToString() + "'", "is less than the expected minimum value", "'-999999999'", "for this field"), "id", "Unique ID", isFirstValidationIssueCheck);
															isFirstValidationIssueCheck = false;
														}
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumericSqlServerAllowableMaximumValues))
											{
												if (!rdr.IsDBNull(mandatoryField.Key))
												{
													var val = rdr.GetDecimalSafe(mandatoryField.Key);
													var minval = (decimal)9999999999;
													if (val != (decimal)0)
													{
														if (rdr.FieldValueIsGreater(mandatoryField.Key, minval))
														{
                                                            HealthCheckerFeedback.LogTableWarning("wetxc", rdr, string.Format("{0} {1} {2} {3} {4}", "Field 'wetxc.wb_lpaid' value", "'" + val.ToString() + "'", "is greater than the expected maximum value", "'9999999999'", "for this field"), "id", "Unique ID", isFirstValidationIssueCheck);
															isFirstValidationIssueCheck = false;
														}
													}
												}
											}
											#endregion    
											break;

										case "wb_tdays":
											#region wb_tdays
											if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumericSqlServerAllowableMinimumValues))
											{
												if (!rdr.IsDBNull(mandatoryField.Key))
												{
													var val = rdr.GetDecimalSafe(mandatoryField.Key);
													// The day-count fields are bounded to -999 through
													// 9999. For example, 10000 is reported as an error.
													var minval = new decimal(-999);
													if (val != (decimal)0)
													{
														if (rdr.FieldValueIsLess(mandatoryField.Key, minval))
														{
                                                            HealthCheckerFeedback.LogTableError("wetxc", rdr, string.Format("{0} {1} {2} {3} {4}", "Field 'wetxc.wb_tdays' value", "'" + val.ToString() + "'", "is less than the allowed minimum value", "'-999'", "that should be stored in the database field"), "id", "Unique ID", isFirstValidationIssueCheck);
															isFirstValidationIssueCheck = false;
														}
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumericSqlServerAllowableMaximumValues))
											{
												if (!rdr.IsDBNull(mandatoryField.Key))
												{
													var val = rdr.GetDecimalSafe(mandatoryField.Key); 
													var minval = new decimal(9999);
													if (val != (decimal)0)
													{
														if (rdr.FieldValueIsGreater(mandatoryField.Key, minval))
														{
                                                            HealthCheckerFeedback.LogTableError("wetxc", rdr, string.Format("{0} {1} {2} {3} {4}", "Field 'wetxc.wb_tdays' value", "'" + val.ToString() + "'", "is greater than the allowed maximum value", "'9999'", "that should be stored in the database field"), "id", "Unique ID", isFirstValidationIssueCheck);
															isFirstValidationIssueCheck = false;
														}
													}
												}
											}
											#endregion    
											break;

										case "wb_ldays":
											#region wb_ldays
											if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumericSqlServerAllowableMinimumValues))
											{
												if (!rdr.IsDBNull(mandatoryField.Key))
												{
													var val = rdr.GetDecimalSafe(mandatoryField.Key);
													var minval = new decimal(-999);
													if (val != (decimal)0)
													{
														if (rdr.FieldValueIsLess(mandatoryField.Key, minval))
														{
                                                            HealthCheckerFeedback.LogTableError("wetxc", rdr, string.Format("{0} {1} {2} {3} {4}", "Field 'wetxc.wb_ldays' value", "'" + val.ToString() + "'", "is less than the allowed minimum value", "'-999'", "that should be stored in the database field"), "id", "Unique ID", isFirstValidationIssueCheck);
															isFirstValidationIssueCheck = false;
														}
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.CheckForNumericSqlServerAllowableMaximumValues))
											{
												if (!rdr.IsDBNull(mandatoryField.Key))
												{
													var val = rdr.GetDecimalSafe(mandatoryField.Key); 
													var minval = new decimal(9999);
													if (val != (decimal)0)
													{
														if (rdr.FieldValueIsGreater(mandatoryField.Key, minval))
														{
                                                            HealthCheckerFeedback.LogTableError("wetxc", rdr, string.Format("{0} {1} {2} {3} {4}", "Field 'wetxc.wb_ldays' value", "'" + val.ToString() + "'", "is greater than the allowed maximum value", "'9999'", "that should be stored in the database field"), "id", "Unique ID", isFirstValidationIssueCheck);
															isFirstValidationIssueCheck = false;
														}
													}
												}
											}
											#endregion    
											break;
									}
								}
							}
							#endregion
						}
						// The reader is released before the duplicate and orphan queries open
						// readers of their own.
						rdr.Close(); rdr = null;
					}
					HealthCheckerFeedback.LogEndTime("DHC.Table.wetxc,Summary,Invalid values");
				}

				#region CHECK DUPLICATES
				if (DoCheckRule(HealthCheckerRuleTypes.CheckDuplicateValues))
				{
                    HealthCheckerFeedback.LogStartTime("DHC.Table.wetxc,Summary,Duplicates");
                    // The duplicate check is skipped in a pre-migration check, and also when there
                    // is no id column to group on.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && arrFieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Each id that appears more than once yields one row and one error,
                        // however many copies of that id exist.
                        var rdr = Database.GetDataReader("SELECT [id], count(*) FROM [wetxc] GROUP BY [id] HAVING count(*) > 1", "wetxc");
                        if (rdr != null)
                        {
                            int intLoopCounter = 0;
                            while (rdr.Read())
                            {
                                // Only the first duplicate reported, and then each first one after
                                // the counter wraps at 100000, gets the flag set to true.
                                HealthCheckerFeedback.LogTableError("wetxc", rdr, "Duplicate values '" + rdr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", intLoopCounter == 0);
                                intLoopCounter++;
                                if (intLoopCounter == 100000) intLoopCounter = 0;
                            }
                            rdr.Close(); rdr = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wetxc,Summary,Duplicates");
				}
				#endregion

				#region CHECK ORPHANS
				if (DoCheckRule(HealthCheckerRuleTypes.CheckOrphanedRecords))
				{
					if (!HealthCheckerFeedback.Result.ProcessCancelled)
					{
						if (arrFieldNames.Contains("wb_ref"))
						{
                            HealthCheckerFeedback.LogStartTime("DHC.Table.wetxc,wname,Orphans");
                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                            // The parent table's columns are fetched in the context of this table,
                            // and the join runs only if the parent has wn_ref.
                            var tableParentFieldNames = Database.GetAllFieldNames("wname", "wetxc");

							if (tableParentFieldNames.Contains("wn_ref"))
							{
								// Child rows with an empty wb_ref are excluded, so only non-blank
								// references that have no wname row are reported. Null references
								// also drop out, because a comparison with '' yields unknown for a
								// null.
								var rdr = Database.GetDataReader("SELECT child.* FROM [wetxc] child LEFT OUTER JOIN [wname] parent on child.[wb_ref] = parent.[wn_ref] where parent.[wn_ref] is null and (child.[wb_ref] <> '') ", "wetxc");
								if (rdr != null)
								{
									int intLoopCounter = 0;
									while (rdr.Read())
									{
                                        // One error is logged per orphaned child row, not per
                                        // missing key. Several children sharing a missing key each
                                        // report it.
                                        HealthCheckerFeedback.LogTableError("wetxc", rdr, "Referential integrity issue. No matching record can be found in 'wname' for foreign key '" + rdr["wb_ref"].ToKeyDisplayText() + "'", "id", "Unique ID", intLoopCounter == 0);
										intLoopCounter++;
										if (intLoopCounter == 100000) intLoopCounter = 0;
									}
									rdr.Close(); rdr = null;
								}
							}
                            HealthCheckerFeedback.LogEndTime("DHC.Table.wetxc,wname,Orphans");
						}
					}
                    // This end marker is logged whenever the orphan rule is enabled, even when the
                    // inner section was skipped. The inner section logs its own start and end
                    // under a separate key.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.wetxc,Orphans");
				}
				#endregion

			}
            #endregion

            HealthCheckerFeedback.LogPhaseEnd();
		}
	}
}
