/*
 * Validates the jccode table (Cost Codes) in three passes, each gated by rule types through
 * DoCheckRule. A row-by-row scan looks for unreadable numbers, very old dates, empty required
 * values, unrecognized codes and min/max breaches. Grouped queries find repeated ja_ccode and id
 * values. Left-join queries find jccode rows whose keys have no match in jctype, ppurch, ssale or
 * cname. Findings go to HealthCheckerFeedback as table errors or warnings, each pass is wrapped in
 * start/end timing calls, and a cancelled process stops the scan and skips the later queries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
		internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
		{
			/// <summary>
			/// Runs the checks in a fixed order: invalid values, then duplicates, then orphans.
			/// LogPhaseStart is paired with LogPhaseEnd at the bottom, outside the table-exists
			/// test, so a missing table still opens and closes the phase with no checks in between.
			/// </summary>
			void ValidateTable_jccode()
			{
				HealthCheckerFeedback.LogPhaseStart("Table jccode", "jccode", "Cost Codes");
				if (Database.DoesTableExist("jccode"))
				{
					// The column list decides which checks run, so no query or reader lookup names
					// a column the table lacks.
					var fieldNames = Database.GetAllFieldNames("jccode");

					// Integer fields are only read, to see whether the provider can convert them.
					// The ExportData rule must be on, and the column must exist.
					var integerFields = new List<string>();
					if (DoCheckRule(HealthCheckerRuleTypes.ExportData) && fieldNames.Contains("id")) integerFields.Add("id");
					if (DoCheckRule(HealthCheckerRuleTypes.ExportData) && fieldNames.Contains("ja_csttype")) integerFields.Add("ja_csttype");
					if (DoCheckRule(HealthCheckerRuleTypes.ExportData) && fieldNames.Contains("ja_factor")) integerFields.Add("ja_factor");
					if (DoCheckRule(HealthCheckerRuleTypes.ExportData) && fieldNames.Contains("ja_factdps")) integerFields.Add("ja_factdps");
					if (DoCheckRule(HealthCheckerRuleTypes.ExportData) && fieldNames.Contains("ja_qty")) integerFields.Add("ja_qty");

					// Each key is the reader column ordinal, not the field-list index. The +1
					// allows for the recno column the scan query puts first. For example, a
					// datecreated at index 3 of fieldNames is read from reader column 4. These
					// date checks need the MigrateToOpera rule.
					var dateFields = new List<KeyValuePair<int, string>>();
					if (DoCheckRule(HealthCheckerRuleTypes.MigrateToOpera) && fieldNames.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
					if (DoCheckRule(HealthCheckerRuleTypes.MigrateToOpera) && fieldNames.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
					if (DoCheckRule(HealthCheckerRuleTypes.MigrateToOpera) && fieldNames.Contains("sq_crdate")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
					if (DoCheckRule(HealthCheckerRuleTypes.MigrateToOpera) && fieldNames.Contains("sq_amdate")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));

					// Entries are added whatever rules are on. Each case in the switch below
					// checks its own rule, and the same list also drives the code-set and min/max
					// checks for the ja_ fields.
					var requiredValueFields = new List<KeyValuePair<int, string>>();
					if (fieldNames.Contains("id")) requiredValueFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));
					if (fieldNames.Contains("datecreated")) requiredValueFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
					if (fieldNames.Contains("datemodified")) requiredValueFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
					if (fieldNames.Contains("state")) requiredValueFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));
					if (fieldNames.Contains("ja_csttype")) requiredValueFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ja_csttype") + 1, "ja_csttype"));
					if (fieldNames.Contains("ja_factor")) requiredValueFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ja_factor") + 1, "ja_factor"));
					if (fieldNames.Contains("ja_factdps")) requiredValueFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ja_factdps") + 1, "ja_factdps"));
					if (fieldNames.Contains("ja_qty")) requiredValueFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ja_qty") + 1, "ja_qty"));

					// The full table scan is skipped when no list has anything to check.
					if ((integerFields.Count > 0) || (dateFields.Count > 0) || (requiredValueFields.Count > 0))
					{
						HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
						HealthCheckerFeedback.LogStartTime("DHC.Table.jccode,Summary,Invalid values");
						// The query puts RecNo() first, which shifts every later column by one.
						// When the reader is null, the scan is skipped, but the end time is still
						// logged.
						OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM jccode", "jccode", "");
						if (reader != null)
						{
							// count and batch only drive the progress messages. firstError is
							// passed to each logging call in the scan and cleared once an error or
							// warning is logged through it.
							long count = 0;
							bool firstError = true;
							int batch = 0;
							string fieldValue = string.Empty;
							// Cancellation is tested before each row is read, so a cancelled run
							// stops between rows and leaves the reader to be closed below.
							while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
							{
								// Holds the fields that failed the decimal read on this row, so
								// the required-value checks skip them for this row only.
								var invalidFields = new List<string>();
								foreach (string fieldName in integerFields)
								{
									try
									{
										// The read itself is the test: a value the provider cannot
										// convert throws here. The string is kept but not used
										// further.
										fieldValue = reader[fieldName].ToString();
									}
									catch (InvalidOperationException errOverflow)
									{
										// A failed decimal conversion gets its own message naming
										// an oversized value. The field is marked invalid so that
										// later reads of it on this row are skipped.
										if (errOverflow.Message.StartsWith("The provider could not determine the Decimal value"))
											HealthCheckerFeedback.LogTableError("jccode", reader, "Cannot read value from 'jccode." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "ja_ccode", "Cost Code", firstError);
										else
											HealthCheckerFeedback.LogTableError("jccode", reader, "Cannot read value from 'jccode." + fieldName + "'. Reason: " + errOverflow.Message + ".", "ja_ccode", "Cost Code", firstError);
										invalidFields.Add(fieldName);
										firstError = false;
									}
									catch (Exception err)
									{
										// Other read failures are logged but not added to
										// invalidFields, so the required-value checks below still
										// read that field on this row.
										HealthCheckerFeedback.LogTableError("jccode", reader, "Cannot read value from 'jccode." + fieldName + "'. Reason: " + err.Message + ".", "ja_ccode", "Cost Code", firstError);
										firstError = false;
									}

									// The counter rises once per integer field read, not once per
									// row. With all five integer fields present, a batch message
									// appears every 20000 rows, since 5 × 20000 = 100000 reads.
									count++;
									if (count == 100000)
									{
										batch++;
										HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batch));
										count = 0;
									}
								}

								foreach (KeyValuePair<int, string> df in dateFields)
								{
									// Only non-null dates before 1899 are examined. A year of 1800
									// gives a warning, a year of 1700 gives an error, and 1899 or
									// later passes. These date messages always pass true for the
									// first-error flag and leave firstError unchanged.
									if (!reader.IsDBNull(df.Key) && (reader.GetDateTime(df.Key).Year < 1899))
									{
										DateTime value = reader.GetDateTime(df.Key);
										if (value.Year < 1753)
											HealthCheckerFeedback.LogTableError("jccode", reader, "Invalid date '" + value.ToString("dd/MM/yyyy") + "' in field '" + df.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
										else
											HealthCheckerFeedback.LogTableWarning("jccode", reader, "Suspect date '" + value.ToString("dd/MM/yyyy") + "' in field '" + df.Value + "'. Very old date encountered.", "id", "Unique ID", true);
									}
								}

								// When state reads "2", empty required values below are logged as
								// warnings instead of errors.
								bool orderInvoicedOrDeleted = (fieldNames.Contains("state") && (reader["state"].ToString() == "2"));

								foreach (KeyValuePair<int, string> checkNull in requiredValueFields)
								{
									// A field that failed the decimal read on this row is skipped,
									// so the switch does not read it again.
									if (!invalidFields.Contains(checkNull.Value))
									{
										switch (checkNull.Value)
										{
											case "id":
												if (DoCheckRule(HealthCheckerRuleTypes.RequiredValue))
												{
													// && binds tighter than ||. A null id is therefore
													// always flagged, while a zero id is flagged only
													// when IsPreMigrationHealthCheck is false.
													if (reader.IsDBNull(checkNull.Key) || (reader.GetDecimalSafe(checkNull.Key) == 0) && !IsPreMigrationHealthCheck)
													{ 
														if (orderInvoicedOrDeleted)
														  HealthCheckerFeedback.LogTableWarning("jccode", reader, "Field 'jccode.id' value is empty but should have a value", "ja_ccode", "Cost Code", firstError);
														else
														  HealthCheckerFeedback.LogTableError("jccode", reader, "Field 'jccode.id' value is empty but should have a value", "ja_ccode", "Cost Code", firstError);
														firstError = false;
													}
												}
												break;
											case "datecreated":
												if (DoCheckRule(HealthCheckerRuleTypes.RequiredValue))
												{
													// A date counts as empty when it is null or equals
													// VariantBlankDate. datemodified below uses the same
													// test.
													if (reader.IsDBNull(checkNull.Key) || (reader.GetDateTime(checkNull.Key) == VariantBlankDate))
													{ 
														if (orderInvoicedOrDeleted)
														  HealthCheckerFeedback.LogTableWarning("jccode", reader, "Field 'jccode.datecreated' value is empty but should have a value", "ja_ccode", "Cost Code", firstError);
														else
														  HealthCheckerFeedback.LogTableError("jccode", reader, "Field 'jccode.datecreated' value is empty but should have a value", "ja_ccode", "Cost Code", firstError);
														firstError = false;
													}
												}
												break;
											case "datemodified":
												if (DoCheckRule(HealthCheckerRuleTypes.RequiredValue))
												{
													if (reader.IsDBNull(checkNull.Key) || (reader.GetDateTime(checkNull.Key) == VariantBlankDate))
													{
														if (orderInvoicedOrDeleted)
														  HealthCheckerFeedback.LogTableWarning("jccode", reader, "Field 'jccode.datemodified' value is empty but should have a value", "ja_ccode", "Cost Code", firstError);
														else
														  HealthCheckerFeedback.LogTableError("jccode", reader, "Field 'jccode.datemodified' value is empty but should have a value", "ja_ccode", "Cost Code", firstError);
														firstError = false;
													}
												}
												break;
											case "state":
												if (DoCheckRule(HealthCheckerRuleTypes.RequiredValue))
												{
													// state counts as empty when it is null or reads as
													// zero through GetInt16Safe.
													if (reader.IsDBNull(checkNull.Key) || (reader.GetInt16Safe(checkNull.Key) == 0))
													{
														if (orderInvoicedOrDeleted)
														  HealthCheckerFeedback.LogTableWarning("jccode", reader, "Field 'jccode.state' value is empty but should have a value", "ja_ccode", "Cost Code", firstError);
														else
														  HealthCheckerFeedback.LogTableError("jccode", reader, "Field 'jccode.state' value is empty but should have a value", "ja_ccode", "Cost Code", firstError);
														firstError = false;
													}
												}
												break;
											case "ja_csttype":
												if (DoCheckRule(HealthCheckerRuleTypes.Standard))
												{
													if (!reader.IsDBNull(checkNull.Key))
													{
														decimal val = reader.GetDecimalSafe(checkNull.Key);
														// Any value outside this set only warns, and zero is
														// not in the set. For example, a ja_csttype of 0
														// warns under the Standard rule. A ja_csttype of 50
														// also warns but stays inside the min/max range
														// below.
														if ((val != 1) &&
															(val != 2) &&
															(val != 3) &&
															(val != 4) &&
															(val != 5) &&
															(val != 6) &&
															(val != 7) &&
															(val != 11) &&
															(val != 12) &&
															(val != 13) &&
															(val != 21))
														{
															HealthCheckerFeedback.LogTableWarning("jccode", reader, "Unrecognized code '" + val.ToKeyDisplayText() + "' in field 'jccode." + checkNull.Value + "'. Recognized codes are '1, 11, 12, 13, 2, 21, 3, 4, 5, 6, 7'", "ja_ccode", "Cost Code", firstError);
															firstError = false;
														}
													}
												}

												// Zero is exempt from the min and max tests. The
												// comparison uses the reader's raw field value
												// through FieldValueIsLess, while the message shows
												// the decimal from GetDecimalSafe.
												if (DoCheckRule(HealthCheckerRuleTypes.Min))
												{
													if (!reader.IsDBNull(checkNull.Key))
													{
														decimal val = reader.GetDecimalSafe(checkNull.Key);
														decimal minVal = -9;
														if ((val != 0) && reader.FieldValueIsLess(checkNull.Key, minVal))
														{
															HealthCheckerFeedback.LogTableError("jccode", reader, string.Format("Field 'jccode.ja_csttype' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", val, minVal), "ja_ccode", "Cost Code", firstError);
															firstError = false;
														}
													}
												}

												// A ja_csttype of 150 fails here as an error, in
												// addition to the code-set warning above. Values
												// from -9 to 99 pass both bounds.
												if (DoCheckRule(HealthCheckerRuleTypes.Max))
												{
													if (!reader.IsDBNull(checkNull.Key))
													{
														decimal val = reader.GetDecimalSafe(checkNull.Key);
														decimal maxVal = 99;
														if ((val != 0) && reader.FieldValueIsGreater(checkNull.Key, maxVal))
														{
															HealthCheckerFeedback.LogTableError("jccode", reader, string.Format("Field 'jccode.ja_csttype' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", val, maxVal), "ja_ccode", "Cost Code", firstError);
															firstError = false;
														}
													}
												}
												break;
											case "ja_factor":
												if (DoCheckRule(HealthCheckerRuleTypes.Min))
												{
													if (!reader.IsDBNull(checkNull.Key))
													{
														decimal val = reader.GetDecimalSafe(checkNull.Key);
														// ja_factor must lie between -99999 and 999999. For
														// example, -100000 is logged as below the minimum,
														// and 0 is skipped.
														decimal minVal = -99999;
														if ((val != 0) && reader.FieldValueIsLess(checkNull.Key, minVal))
														{
															HealthCheckerFeedback.LogTableError("jccode", reader, string.Format("Field 'jccode.ja_factor' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", val, minVal), "ja_ccode", "Cost Code", firstError);
															firstError = false;
														}
													}
												}

												if (DoCheckRule(HealthCheckerRuleTypes.Max))
												{
													if (!reader.IsDBNull(checkNull.Key))
													{
														decimal val = reader.GetDecimalSafe(checkNull.Key);
														decimal maxVal = 999999;
														if ((val != 0) && reader.FieldValueIsGreater(checkNull.Key, maxVal))
														{
															HealthCheckerFeedback.LogTableError("jccode", reader, string.Format("Field 'jccode.ja_factor' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", val, maxVal), "ja_ccode", "Cost Code", firstError);
															firstError = false;
														}
													}
												}
												break;
											case "ja_factdps":
												if (DoCheckRule(HealthCheckerRuleTypes.Min))
												{
													if (!reader.IsDBNull(checkNull.Key))
													{
														decimal val = reader.GetDecimalSafe(checkNull.Key);
														// With a minimum of 0 and zero exempt, any negative
														// ja_factdps is an error. The maximum of 9 below
														// flags 10 and above.
														decimal minVal = 0;
														if ((val != 0) && reader.FieldValueIsLess(checkNull.Key, minVal))
														{
															HealthCheckerFeedback.LogTableError("jccode", reader, string.Format("Field 'jccode.ja_factdps' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", val, minVal), "ja_ccode", "Cost Code", firstError);
															firstError = false;
														}
													}
												}

												if (DoCheckRule(HealthCheckerRuleTypes.Max))
												{
													if (!reader.IsDBNull(checkNull.Key))
													{
														decimal val = reader.GetDecimalSafe(checkNull.Key);
														decimal maxVal = 9;
														if ((val != 0) && reader.FieldValueIsGreater(checkNull.Key, maxVal))
														{
															HealthCheckerFeedback.LogTableError("jccode", reader, string.Format("Field 'jccode.ja_factdps' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", val, maxVal), "ja_ccode", "Cost Code", firstError);
															firstError = false;
														}
													}
												}
												break;
											case "ja_qty":
												if (DoCheckRule(HealthCheckerRuleTypes.Min))
												{
													if (!reader.IsDBNull(checkNull.Key))
													{
														decimal val = reader.GetDecimalSafe(checkNull.Key);
														// ja_qty allows -999999999 to 9999999999. The upper
														// bound is wider than the lower, so 1000000000
														// passes but -1000000000 fails.
														decimal minVal = -999999999;
														if ((val != 0) && reader.FieldValueIsLess(checkNull.Key, minVal))
														{
															HealthCheckerFeedback.LogTableError("jccode", reader, string.Format("Field 'jccode.ja_qty' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", val, minVal), "ja_ccode", "Cost Code", firstError);
															firstError = false;
														}
													}
												}

												if (DoCheckRule(HealthCheckerRuleTypes.Max))
												{
													if (!reader.IsDBNull(checkNull.Key))
													{
														decimal val = reader.GetDecimalSafe(checkNull.Key);
														decimal maxVal = 9999999999;
														if ((val != 0) && reader.FieldValueIsGreater(checkNull.Key, maxVal))
														{
															HealthCheckerFeedback.LogTableError("jccode", reader, string.Format("Field 'jccode.ja_qty' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", val, maxVal), "ja_ccode", "Cost Code", firstError);
															firstError = false;
														}
													}
												}
												break;
										}
									}
								}
							}
							// The scan reader is closed before the duplicate and orphan queries
							// open their own readers.
							reader.Close();
							reader = null;
						}
						HealthCheckerFeedback.LogEndTime("DHC.Table.jccode,Summary,Invalid values");
					}

					// Both duplicate queries share one timing block. Each is skipped if the
					// process is cancelled or its column is missing.
					if (DoCheckRule(HealthCheckerRuleTypes.Duplicate))
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.jccode,Summary,Duplicates");
						if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("ja_ccode"))
						{
							HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
							// One row comes back per ja_ccode value that occurs more than once, so
							// each repeated code is reported once, not once per copy.
							OleDbDataReader readerInd = Database.GetDataReader("SELECT ja_ccode, count(*) FROM jccode GROUP BY ja_ccode HAVING count(*) > 1", "jccode", "");
							if (readerInd != null)
							{
								long count = 0;
								while (readerInd.Read())
								{
									// count == 0 marks only the first report as first. Because
									// count resets at 100000, the flag is true again on every
									// 100000th report.
									HealthCheckerFeedback.LogTableError("jccode", readerInd, "Duplicate values '" + readerInd.GetExpression("ja_ccode") + "' found in 'ja_ccode'. This should be unique.", "ja_ccode", "Cost Code", (count == 0));
									count++;
									if (count == 100000) count = 0;
								}
								readerInd.Close();
								readerInd = null;
							}
						}

						// Duplicate ids are not checked in a pre-migration health check, unlike
						// duplicate cost codes.
						if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
						{
							HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
							OleDbDataReader readerInd = Database.GetDataReader("SELECT id, count(*) FROM jccode GROUP BY id HAVING count(*) > 1", "jccode", "");
							if (readerInd != null)
							{
								long count = 0;
								while (readerInd.Read())
								{
									HealthCheckerFeedback.LogTableError("jccode", readerInd, "Duplicate values '" + readerInd.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (count == 0));
									count++;
									if (count == 100000) count = 0;
								}
								readerInd.Close();
								readerInd = null;
							}
						}
						HealthCheckerFeedback.LogEndTime("DHC.Table.jccode,Summary,Duplicates");
					}

					// Each parent-table check has its own timing block and cancellation test, so a
					// cancelled run skips the remaining ones.
					if (DoCheckRule(HealthCheckerRuleTypes.Orphan))
					{
						if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("ja_csttype"))
						{
							HealthCheckerFeedback.LogStartTime("DHC.Table.jccode,jctype,Orphans");
							HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
							// The parent's columns are fetched first, and the join runs only if
							// the parent has the key column. If it does not, no orphans are
							// reported, but start and end times are still logged.
							string[] parentFields2 = Database.GetAllFieldNames("jctype", "jccode");
							if (parentFields2.Contains("je_csttype"))
							{
								// A left outer join with a null parent key returns the jccode rows
								// that have no matching jctype row. A ja_csttype of 0 is left out,
								// so zero is treated as no reference.
								OleDbDataReader readerOrp2 = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM jccode child LEFT OUTER JOIN jctype parent on child.ja_csttype == parent.je_csttype where IsNull(parent.je_csttype) and (child.ja_csttype != 0) ", "jccode", "");
								if (readerOrp2 != null)
								{
									long count = 0;
									while (readerOrp2.Read())
									{
										HealthCheckerFeedback.LogTableError("jccode", readerOrp2, "Referential integrity issue. No matching record can be found in 'jctype' for foreign key '" + readerOrp2["ja_csttype"].ToKeyDisplayText() + "'", "ja_ccode", "Cost Code", (count == 0));
										count++;
										if (count == 100000) count = 0;
									}
									readerOrp2.Close();
									readerOrp2 = null;
								}
							}
							HealthCheckerFeedback.LogEndTime("DHC.Table.jccode,jctype,Orphans");
						}
						if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("ja_pcode"))
						{
							HealthCheckerFeedback.LogStartTime("DHC.Table.jccode,ppurch,Orphans");
							HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
							string[] parentFields2 = Database.GetAllFieldNames("ppurch", "jccode");
							if (parentFields2.Contains("pp_acode"))
							{
								// An empty ja_pcode is left out, so only non-empty codes missing
								// from ppurch are reported.
								OleDbDataReader readerOrp2 = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM jccode child LEFT OUTER JOIN ppurch parent on child.ja_pcode == parent.pp_acode where IsNull(parent.pp_acode) and (child.ja_pcode != \"\") ", "jccode", "");
								if (readerOrp2 != null)
								{
									long count = 0;
									while (readerOrp2.Read())
									{
										HealthCheckerFeedback.LogTableError("jccode", readerOrp2, "Referential integrity issue. No matching record can be found in 'ppurch' for foreign key '" + readerOrp2["ja_pcode"].ToKeyDisplayText() + "'", "ja_ccode", "Cost Code", (count == 0));
										count++;
										if (count == 100000) count = 0;
									}
									readerOrp2.Close();
									readerOrp2 = null;
								}
							}
							HealthCheckerFeedback.LogEndTime("DHC.Table.jccode,ppurch,Orphans");
						}
						if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("ja_scode"))
						{
							HealthCheckerFeedback.LogStartTime("DHC.Table.jccode,ssale,Orphans");
							HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
							string[] parentFields2 = Database.GetAllFieldNames("ssale", "jccode");
							if (parentFields2.Contains("ss_acode"))
							{
								// Same pattern against ssale: non-empty ja_scode values with no
								// matching ss_acode are reported.
								OleDbDataReader readerOrp2 = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM jccode child LEFT OUTER JOIN ssale parent on child.ja_scode == parent.ss_acode where IsNull(parent.ss_acode) and (child.ja_scode != \"\") ", "jccode", "");
								if (readerOrp2 != null)
								{
									long count = 0;
									while (readerOrp2.Read())
									{
										HealthCheckerFeedback.LogTableError("jccode", readerOrp2, "Referential integrity issue. No matching record can be found in 'ssale' for foreign key '" + readerOrp2["ja_scode"].ToKeyDisplayText() + "'", "ja_ccode", "Cost Code", (count == 0));
										count++;
										if (count == 100000) count = 0;
									}
									readerOrp2.Close();
									readerOrp2 = null;
								}
							}
							HealthCheckerFeedback.LogEndTime("DHC.Table.jccode,ssale,Orphans");
						}

						if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("ja_stref"))
						{
							HealthCheckerFeedback.LogStartTime("DHC.Table.jccode,cname,Orphans");
							HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
							string[] parentFields2 = Database.GetAllFieldNames("cname", "jccode");
							if (parentFields2.Contains("cn_ref"))
							{
								// Same pattern against cname: non-empty ja_stref values with no
								// matching cn_ref are reported.
								OleDbDataReader readerOrp2 = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM jccode child LEFT OUTER JOIN cname parent on child.ja_stref == parent.cn_ref where IsNull(parent.cn_ref) and (child.ja_stref != \"\") ", "jccode", "");
								if (readerOrp2 != null)
								{
									long count = 0;
									while (readerOrp2.Read())
									{
										HealthCheckerFeedback.LogTableError("jccode", readerOrp2, "Referential integrity issue. No matching record can be found in 'cname' for foreign key '" + readerOrp2["ja_stref"].ToKeyDisplayText() + "'", "ja_ccode", "Cost Code", (count == 0));
										count++;
										if (count == 100000) count = 0;
									}
									readerOrp2.Close();
									readerOrp2 = null;
								}
							}
							HealthCheckerFeedback.LogEndTime("DHC.Table.jccode,cname,Orphans");
						}

						HealthCheckerFeedback.LogEndTime("DHC.Table.jccode,Orphans");
					}
				}
				// Closes the phase opened at the top. It runs whether or not jccode exists or any
				// checks ran.
				HealthCheckerFeedback.LogPhaseEnd();
			}
		}
}
