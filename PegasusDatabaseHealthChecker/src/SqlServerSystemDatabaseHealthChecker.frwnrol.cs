using System;
using System.Collections.Generic;
using System.Linq;
#if DBREADER
using Pegasus.Common;
#endif
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
#if DBREADER
using Pegasus.Common.DataAccess;
using Pegasus.Common.DataAccess.Enumerators;
#endif

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
	internal partial class SqlServerSystemDatabaseHealthChecker : CoreHealthChecker
	{
		/// <summary>
		/// Validates the data in Table 'frwnrol'
		/// </summary>
		private void ValidateTable_frwnrol()
		{
			HealthCheckerFeedback.LogPhaseStart("Table frwnrol", "frwnrol", "Auto enrolment sets");

			if (Database.DoesTableExist("frwnrol"))
			{
				string[] fields = Database.GetAllFieldNames("frwnrol", "");

				#region Build list of fields to get

				List<string> decimalFields = new List<string>();

				// Decimal fields to check for min/max length

				if (DoCheckRule(HealthCheckerRuleTypes.LengthMinMax))
				{
					if (fields.Contains("id"))
						decimalFields.Add("id");
					if (fields.Contains("wpr_qelta"))
						decimalFields.Add("wpr_qelta");
					if (fields.Contains("wpr_qeltw"))
						decimalFields.Add("wpr_qeltw");
					if (fields.Contains("wpr_qelt2"))
						decimalFields.Add("wpr_qelt2");
					if (fields.Contains("wpr_qelt4"))
						decimalFields.Add("wpr_qelt4");
					if (fields.Contains("wpr_qeltm"))
						decimalFields.Add("wpr_qeltm");
					if (fields.Contains("wpr_qetra"))
						decimalFields.Add("wpr_qetra");
					if (fields.Contains("wpr_qetrw"))
						decimalFields.Add("wpr_qetrw");
					if (fields.Contains("wpr_qetr2"))
						decimalFields.Add("wpr_qetr2");
					if (fields.Contains("wpr_qetr4"))
						decimalFields.Add("wpr_qetr4");
					if (fields.Contains("wpr_qetrm"))
						decimalFields.Add("wpr_qetrm");
					if (fields.Contains("wpr_qeuta"))
						decimalFields.Add("wpr_qeuta");
					if (fields.Contains("wpr_qeutw"))
						decimalFields.Add("wpr_qeutw");
					if (fields.Contains("wpr_qeut2"))
						decimalFields.Add("wpr_qeut2");
					if (fields.Contains("wpr_qeut4"))
						decimalFields.Add("wpr_qeut4");
					if (fields.Contains("wpr_qeutm"))
						decimalFields.Add("wpr_qeutm");
					if (fields.Contains("wpr_lage"))
						decimalFields.Add("wpr_lage");
					if (fields.Contains("wpr_qage"))
						decimalFields.Add("wpr_qage");
					if (fields.Contains("wpr_uage"))
						decimalFields.Add("wpr_uage");
					if (fields.Contains("wpr_reglm"))
						decimalFields.Add("wpr_reglm");
					if (fields.Contains("wpr_ppplm"))
						decimalFields.Add("wpr_ppplm");
					if (fields.Contains("wpr_infolm"))
						decimalFields.Add("wpr_infolm");
					if (fields.Contains("wpr_aelm"))
						decimalFields.Add("wpr_aelm");
					if (fields.Contains("wpr_optolm"))
						decimalFields.Add("wpr_optolm");
					if (fields.Contains("wpr_optrlm"))
						decimalFields.Add("wpr_optrlm");
					if (fields.Contains("wpr_cycpr"))
						decimalFields.Add("wpr_cycpr");
					if (fields.Contains("wpr_totmc"))
						decimalFields.Add("wpr_totmc");
					if (fields.Contains("wpr_ermc"))
						decimalFields.Add("wpr_ermc");
				}

				// Date fields to check for old dates (pre 1899)
				List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();

				if (DoCheckRule(HealthCheckerRuleTypes.PotentialDataProblem))
				{
					//  check if fields exist and pull out Array index (unique zero based index of a data field)

					if (fields.Contains("datecreated"))
						dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
					if (fields.Contains("datemodified"))
						dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
					if (fields.Contains("wpr_frdt"))
						dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wpr_frdt"), "wpr_frdt"));
					if (fields.Contains("wpr_tranpe"))
						dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wpr_tranpe"), "wpr_tranpe"));
				}

				// All compulsory required fields
				List<KeyValuePair<int, string>> compulsoryFields = new List<KeyValuePair<int, string>>();

				if (fields.Contains("id"))
					compulsoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("id"), "id"));
				if (fields.Contains("datecreated"))
					compulsoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
				if (fields.Contains("datemodified"))
					compulsoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
				if (fields.Contains("state"))
					compulsoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("state"), "state"));
				if (fields.Contains("wpr_qelta"))
					compulsoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wpr_qelta"), "wpr_qelta"));
				if (fields.Contains("wpr_qeltw"))
					compulsoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wpr_qeltw"), "wpr_qeltw"));
				if (fields.Contains("wpr_qelt2"))
					compulsoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wpr_qelt2"), "wpr_qelt2"));
				if (fields.Contains("wpr_qelt4"))
					compulsoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wpr_qelt4"), "wpr_qelt4"));
				if (fields.Contains("wpr_qeltm"))
					compulsoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wpr_qeltm"), "wpr_qeltm"));
				if (fields.Contains("wpr_qetra"))
					compulsoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wpr_qetra"), "wpr_qetra"));
				if (fields.Contains("wpr_qetrw"))
					compulsoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wpr_qetrw"), "wpr_qetrw"));
				if (fields.Contains("wpr_qetr2"))
					compulsoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wpr_qetr2"), "wpr_qetr2"));
				if (fields.Contains("wpr_qetr4"))
					compulsoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wpr_qetr4"), "wpr_qetr4"));
				if (fields.Contains("wpr_qetrm"))
					compulsoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wpr_qetrm"), "wpr_qetrm"));
				if (fields.Contains("wpr_qeuta"))
					compulsoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wpr_qeuta"), "wpr_qeuta"));
				if (fields.Contains("wpr_qeutw"))
					compulsoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wpr_qeutw"), "wpr_qeutw"));
				if (fields.Contains("wpr_qeut2"))
					compulsoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wpr_qeut2"), "wpr_qeut2"));
				if (fields.Contains("wpr_qeut4"))
					compulsoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wpr_qeut4"), "wpr_qeut4"));
				if (fields.Contains("wpr_qeutm"))
					compulsoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wpr_qeutm"), "wpr_qeutm"));
				if (fields.Contains("wpr_lage"))
					compulsoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wpr_lage"), "wpr_lage"));
				if (fields.Contains("wpr_qage"))
					compulsoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wpr_qage"), "wpr_qage"));
				if (fields.Contains("wpr_uage"))
					compulsoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wpr_uage"), "wpr_uage"));
				if (fields.Contains("wpr_reglm"))
					compulsoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wpr_reglm"), "wpr_reglm"));
				if (fields.Contains("wpr_ppplm"))
					compulsoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wpr_ppplm"), "wpr_ppplm"));
				if (fields.Contains("wpr_infolm"))
					compulsoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wpr_infolm"), "wpr_infolm"));
				if (fields.Contains("wpr_aelm"))
					compulsoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wpr_aelm"), "wpr_aelm"));
				if (fields.Contains("wpr_optolm"))
					compulsoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wpr_optolm"), "wpr_optolm"));
				if (fields.Contains("wpr_optrlm"))
					compulsoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wpr_optrlm"), "wpr_optrlm"));
				if (fields.Contains("wpr_cycpr"))
					compulsoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wpr_cycpr"), "wpr_cycpr"));
				if (fields.Contains("wpr_totmc"))
					compulsoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wpr_totmc"), "wpr_totmc"));
				if (fields.Contains("wpr_ermc"))
					compulsoryFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("wpr_ermc"), "wpr_ermc"));

				#endregion

				if (decimalFields.Count > 0 || dateFields.Count > 0 || compulsoryFields.Count > 0)
				{
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
					HealthCheckerFeedback.LogStartTime("DHC.Table.frwnrol,Summary,Invalid values");

					System.Data.SqlClient.SqlDataReader dr = Database.GetDataReader("SELECT * FROM [frwnrol]", "frwnrol", "");

					if (dr != null)
					{
						int countOfRecords = 0;
						bool feedback = true;
						int batch = 0;
						string currentValue = string.Empty;

						while (!HealthCheckerFeedback.Result.ProcessCancelled && dr.Read())
						{
							// First investigate fields where it is not possible to even get the value, get that out of the way first
							List<string> fieldsToCheck = new List<string>();

							foreach (string fieldName in decimalFields)
							{
								try
								{
									currentValue = dr[fieldName].ToString();
								}
								catch (InvalidOperationException ex)
								{
									if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
										HealthCheckerFeedback.LogTableError("frwnrol", dr, "Cannot read value from 'frwnrol." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", feedback);
									else
										HealthCheckerFeedback.LogTableError("frwnrol", dr, "Cannot read value from 'frwnrol." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", feedback);
									fieldsToCheck.Add(fieldName);
									feedback = false;
								}
								catch (Exception ex)
								{
									HealthCheckerFeedback.LogTableError("frwnrol", dr, "Cannot read value from 'frwnrol." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", feedback);
									feedback = false;
								}
								countOfRecords++;
								if (countOfRecords == 100000)
								{
									batch++;
									HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batch));
									countOfRecords = 0;
								}
							}

							// Investigate date fields for pointless 'old' dates

							foreach (KeyValuePair<int, string> fieldDetails in dateFields)
							{
								if (!dr.IsDBNull(fieldDetails.Key) && dr.GetDateTime(fieldDetails.Key).Year < 1899)   // Bit arbitrary...
								{
									DateTime d = dr.GetDateTime(fieldDetails.Key);
									if (d.Year < 1753)
										HealthCheckerFeedback.LogTableError("frwnrol", dr, "Invalid date '" + d.ToString("dd/MM/yyyy") + "' in field '" + fieldDetails.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
									else
										HealthCheckerFeedback.LogTableWarning("frwnrol", dr, "Suspect date '" + d.ToString("dd/MM/yyyy") + "' in field '" + fieldDetails.Value + "'. Very old date encountered.", "id", "Unique ID", true);
								}
							}

							// Now do everything else
							// Investigate the principal key first, as it is the only thing we can use once we have found an error so

#pragma warning disable 168

							bool preMigration = fields.Contains("state") && dr["state"].ToString() == "2";
							
							foreach (KeyValuePair<int, string> fieldDetails in compulsoryFields)
							{
								if (!fieldsToCheck.Contains(fieldDetails.Value))
								{
									switch (fieldDetails.Value)
									{
										case "id":
											if (DoCheckRule(HealthCheckerRuleTypes.CompulsoryFields))
											{
												if (dr.IsDBNull(fieldDetails.Key) || dr.GetInt32Safe(fieldDetails.Key) == 0 && !IsPreMigrationHealthCheck)
												{
													if (preMigration)
														HealthCheckerFeedback.LogTableWarning("frwnrol", dr, "Field 'frwnrol.id' value is empty but should have a value", "id", "Id", feedback);
													else
														HealthCheckerFeedback.LogTableError("frwnrol", dr, "Field 'frwnrol.id' value is empty but should have a value", "id", "Id", feedback);
													feedback = false;
												}
											}
											break;
										case "datecreated":
											if (DoCheckRule(HealthCheckerRuleTypes.CompulsoryFields))
											{
												if (dr.IsDBNull(fieldDetails.Key) || dr.GetDateTime(fieldDetails.Key) == VariantBlankDate)
												{
													if (preMigration)
														HealthCheckerFeedback.LogTableWarning("frwnrol", dr, "Field 'frwnrol.datecreated' value is empty but should have a value", "id", "Id", feedback);
													else
														HealthCheckerFeedback.LogTableError("frwnrol", dr, "Field 'frwnrol.datecreated' value is empty but should have a value", "id", "Id", feedback);
													feedback = false;
												}
											}
											break;
										case "datemodified":
											if (DoCheckRule(HealthCheckerRuleTypes.CompulsoryFields))
											{
												if (dr.IsDBNull(fieldDetails.Key) || dr.GetDateTime(fieldDetails.Key) == VariantBlankDate)
												{
													if (preMigration)
														HealthCheckerFeedback.LogTableWarning("frwnrol", dr, "Field 'frwnrol.datemodified' value is empty but should have a value", "id", "Id", feedback);
													else
														HealthCheckerFeedback.LogTableError("frwnrol", dr, "Field 'frwnrol.datemodified' value is empty but should have a value", "id", "Id", feedback);
													feedback = false;
												}
											}
											break;
										case "state":
											if (DoCheckRule(HealthCheckerRuleTypes.CompulsoryFields))
											{
												if (dr.IsDBNull(fieldDetails.Key) || dr.GetInt16Safe(fieldDetails.Key) == 0)
												{
													if (preMigration)
														HealthCheckerFeedback.LogTableWarning("frwnrol", dr, "Field 'frwnrol.state' value is empty but should have a value", "id", "Id", feedback);
													else
														HealthCheckerFeedback.LogTableError("frwnrol", dr, "Field 'frwnrol.state' value is empty but should have a value", "id", "Id", feedback);
													feedback = false;
												}
											}
											break;
										case "wpr_qelta":
											if (DoCheckRule(HealthCheckerRuleTypes.MinimumLength) && !dr.IsDBNull(fieldDetails.Key)) 
											{
												decimal d = dr.GetDecimalSafe(fieldDetails.Key);
												decimal b = (decimal) -999999999;
												if (d != 0 && dr.FieldValueIsLess(fieldDetails.Key, b))
												{
													HealthCheckerFeedback.LogTableWarning("frwnrol", dr, string.Format("Field 'frwnrol.wpr_qelta' value '{0}' is less than the expected minimum value '-999999999' for this field", d), "id", "Id", feedback);
													feedback = false;
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaximumLength) && !dr.IsDBNull(fieldDetails.Key)) 
											{
												decimal d = dr.GetDecimalSafe(fieldDetails.Key);
												decimal b = (decimal) 9999999999;
												if (d != 0 && dr.FieldValueIsGreater(fieldDetails.Key, b))
												{
													HealthCheckerFeedback.LogTableWarning("frwnrol", dr, string.Format("Field 'frwnrol.wpr_qelta' value '{0}' is greater than the expected maximum value '9999999999' for this field", d), "id", "Id", feedback);
													feedback = false;
												}
											}
											break;
										case "wpr_qeltw":
											if (DoCheckRule(HealthCheckerRuleTypes.MinimumLength) && !dr.IsDBNull(fieldDetails.Key)) 
											{
												decimal d = dr.GetDecimalSafe(fieldDetails.Key);
												decimal b = (decimal) -999999999;
												if (d != 0 && dr.FieldValueIsLess(fieldDetails.Key, b))
												{
													HealthCheckerFeedback.LogTableWarning("frwnrol", dr, string.Format("Field 'frwnrol.wpr_qeltw' value '{0}' is less than the expected minimum value '-999999999' for this field", d), "id", "Id", feedback);
													feedback = false;
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaximumLength) && !dr.IsDBNull(fieldDetails.Key)) 
											{
												decimal d = dr.GetDecimalSafe(fieldDetails.Key);
												decimal b = (decimal) 9999999999;
												if (d != 0 && dr.FieldValueIsGreater(fieldDetails.Key, b))
												{
													HealthCheckerFeedback.LogTableWarning("frwnrol", dr, string.Format("Field 'frwnrol.wpr_qeltw' value '{0}' is greater than the expected maximum value '9999999999' for this field", d), "id", "Id", feedback);
													feedback = false;
												}
											}
											break;
										case "wpr_qelt2":
											if (DoCheckRule(HealthCheckerRuleTypes.MinimumLength) && !dr.IsDBNull(fieldDetails.Key)) 
											{
												decimal d = dr.GetDecimalSafe(fieldDetails.Key);
												decimal b = (decimal) -999999999;
												if (d != 0 && dr.FieldValueIsLess(fieldDetails.Key, b))
												{
													HealthCheckerFeedback.LogTableWarning("frwnrol", dr, string.Format("Field 'frwnrol.wpr_qelt2' value '{0}' is less than the expected minimum value '-999999999' for this field", d), "id", "Id", feedback);
													feedback = false;
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaximumLength) && !dr.IsDBNull(fieldDetails.Key)) 
											{
												decimal d = dr.GetDecimalSafe(fieldDetails.Key);
												decimal b = (decimal) 9999999999;
												if (d != 0 && dr.FieldValueIsGreater(fieldDetails.Key, b))
												{
													HealthCheckerFeedback.LogTableWarning("frwnrol", dr, string.Format("Field 'frwnrol.wpr_qelt2' value '{0}' is greater than the expected maximum value '9999999999' for this field", d), "id", "Id", feedback);
													feedback = false;
												}
											}
											break;
										case "wpr_qelt4":
											if (DoCheckRule(HealthCheckerRuleTypes.MinimumLength) && !dr.IsDBNull(fieldDetails.Key)) 
											{
												decimal d = dr.GetDecimalSafe(fieldDetails.Key);
												decimal b = (decimal) -999999999;
												if (d != 0 && dr.FieldValueIsLess(fieldDetails.Key, b))
												{
													HealthCheckerFeedback.LogTableWarning("frwnrol", dr, string.Format("Field 'frwnrol.wpr_qelt4' value '{0}' is less than the expected minimum value '-999999999' for this field", d), "id", "Id", feedback);
													feedback = false;
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaximumLength) && !dr.IsDBNull(fieldDetails.Key)) 
											{
												decimal d = dr.GetDecimalSafe(fieldDetails.Key);
												decimal b = (decimal) 9999999999;
												if (d != 0 && dr.FieldValueIsGreater(fieldDetails.Key, b))
												{
													HealthCheckerFeedback.LogTableWarning("frwnrol", dr, string.Format("Field 'frwnrol.wpr_qelt4' value '{0}' is greater than the expected maximum value '9999999999' for this field", d), "id", "Id", feedback);
													feedback = false;
												}
											}
											break;
										case "wpr_qeltm":
											if (DoCheckRule(HealthCheckerRuleTypes.MinimumLength) && !dr.IsDBNull(fieldDetails.Key)) 
											{
												decimal d = dr.GetDecimalSafe(fieldDetails.Key);
												decimal b = (decimal) -999999999;
												if (d != 0 && dr.FieldValueIsLess(fieldDetails.Key, b))
												{
													HealthCheckerFeedback.LogTableWarning("frwnrol", dr, string.Format("Field 'frwnrol.wpr_qeltm' value '{0}' is less than the expected minimum value '-999999999' for this field", d), "id", "Id", feedback);
													feedback = false;
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaximumLength) && !dr.IsDBNull(fieldDetails.Key)) 
											{
												decimal d = dr.GetDecimalSafe(fieldDetails.Key);
												decimal b = (decimal) 9999999999;
												if (d != 0 && dr.FieldValueIsGreater(fieldDetails.Key, b))
												{
													HealthCheckerFeedback.LogTableWarning("frwnrol", dr, string.Format("Field 'frwnrol.wpr_qeltm' value '{0}' is greater than the expected maximum value '9999999999' for this field", d), "id", "Id", feedback);
													feedback = false;
												}
											}
											break;
										case "wpr_qetra":
											if (DoCheckRule(HealthCheckerRuleTypes.MinimumLength) && !dr.IsDBNull(fieldDetails.Key)) 
											{
												decimal d = dr.GetDecimalSafe(fieldDetails.Key);
												decimal b = (decimal) -999999999;
												if (d != 0 && dr.FieldValueIsLess(fieldDetails.Key, b))
												{
													HealthCheckerFeedback.LogTableWarning("frwnrol", dr, string.Format("Field 'frwnrol.wpr_qetra' value '{0}' is less than the expected minimum value '-999999999' for this field", d), "id", "Id", feedback);
													feedback = false;
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaximumLength) && !dr.IsDBNull(fieldDetails.Key)) 
											{
												decimal d = dr.GetDecimalSafe(fieldDetails.Key);
												decimal b = (decimal) 9999999999;
												if (d != 0 && dr.FieldValueIsGreater(fieldDetails.Key, b))
												{
													HealthCheckerFeedback.LogTableWarning("frwnrol", dr, string.Format("Field 'frwnrol.wpr_qetra' value '{0}' is greater than the expected maximum value '9999999999' for this field", d), "id", "Id", feedback);
													feedback = false;
												}
											}
											break;
										case "wpr_qetrw":
											if (DoCheckRule(HealthCheckerRuleTypes.MinimumLength) && !dr.IsDBNull(fieldDetails.Key)) 
											{
												decimal d = dr.GetDecimalSafe(fieldDetails.Key);
												decimal b = (decimal) -999999999;
												if (d != 0 && dr.FieldValueIsLess(fieldDetails.Key, b))
												{
													HealthCheckerFeedback.LogTableWarning("frwnrol", dr, string.Format("Field 'frwnrol.wpr_qetrw' value '{0}' is less than the expected minimum value '-999999999' for this field", d), "id", "Id", feedback);
													feedback = false;
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaximumLength) && !dr.IsDBNull(fieldDetails.Key)) 
											{
												decimal d = dr.GetDecimalSafe(fieldDetails.Key);
												decimal b = (decimal) 9999999999;
												if (d != 0 && dr.FieldValueIsGreater(fieldDetails.Key, b))
												{
													HealthCheckerFeedback.LogTableWarning("frwnrol", dr, string.Format("Field 'frwnrol.wpr_qetrw' value '{0}' is greater than the expected maximum value '9999999999' for this field", d), "id", "Id", feedback);
													feedback = false;
												}
											}
											break;
										case "wpr_qetr2":
											if (DoCheckRule(HealthCheckerRuleTypes.MinimumLength) && !dr.IsDBNull(fieldDetails.Key)) 
											{
												decimal d = dr.GetDecimalSafe(fieldDetails.Key);
												decimal b = (decimal) -999999999;
												if (d != 0 && dr.FieldValueIsLess(fieldDetails.Key, b))
												{
													HealthCheckerFeedback.LogTableWarning("frwnrol", dr, string.Format("Field 'frwnrol.wpr_qetr2' value '{0}' is less than the expected minimum value '-999999999' for this field", d), "id", "Id", feedback);
													feedback = false;
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaximumLength) && !dr.IsDBNull(fieldDetails.Key)) 
											{
												decimal d = dr.GetDecimalSafe(fieldDetails.Key);
												decimal b = (decimal) 9999999999;
												if (d != 0 && dr.FieldValueIsGreater(fieldDetails.Key, b))
												{
													HealthCheckerFeedback.LogTableWarning("frwnrol", dr, string.Format("Field 'frwnrol.wpr_qetr2' value '{0}' is greater than the expected maximum value '9999999999' for this field", d), "id", "Id", feedback);
													feedback = false;
												}
											}
											break;
										case "wpr_qetr4":
											if (DoCheckRule(HealthCheckerRuleTypes.MinimumLength) && !dr.IsDBNull(fieldDetails.Key)) 
											{
												decimal d = dr.GetDecimalSafe(fieldDetails.Key);
												decimal b = (decimal) -999999999;
												if (d != 0 && dr.FieldValueIsLess(fieldDetails.Key, b))
												{
													HealthCheckerFeedback.LogTableWarning("frwnrol", dr, string.Format("Field 'frwnrol.wpr_qetr4' value '{0}' is less than the expected minimum value '-999999999' for this field", d), "id", "Id", feedback);
													feedback = false;
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaximumLength) && !dr.IsDBNull(fieldDetails.Key)) 
											{
												decimal d = dr.GetDecimalSafe(fieldDetails.Key);
												decimal b = (decimal) 9999999999;
												if (d != 0 && dr.FieldValueIsGreater(fieldDetails.Key, b))
												{
													HealthCheckerFeedback.LogTableWarning("frwnrol", dr, string.Format("Field 'frwnrol.wpr_qetr4' value '{0}' is greater than the expected maximum value '9999999999' for this field", d), "id", "Id", feedback);
													feedback = false;
												}
											}
											break;
										case "wpr_qetrm":
											if (DoCheckRule(HealthCheckerRuleTypes.MinimumLength) && !dr.IsDBNull(fieldDetails.Key)) 
											{
												decimal d = dr.GetDecimalSafe(fieldDetails.Key);
												decimal b = (decimal) -999999999;
												if (d != 0 && dr.FieldValueIsLess(fieldDetails.Key, b))
												{
													HealthCheckerFeedback.LogTableWarning("frwnrol", dr, string.Format("Field 'frwnrol.wpr_qetrm' value '{0}' is less than the expected minimum value '-999999999' for this field", d), "id", "Id", feedback);
													feedback = false;
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaximumLength) && !dr.IsDBNull(fieldDetails.Key)) 
											{
												decimal d = dr.GetDecimalSafe(fieldDetails.Key);
												decimal b = (decimal) 9999999999;
												if (d != 0 && dr.FieldValueIsGreater(fieldDetails.Key, b))
												{
													HealthCheckerFeedback.LogTableWarning("frwnrol", dr, string.Format("Field 'frwnrol.wpr_qetrm' value '{0}' is greater than the expected maximum value '9999999999' for this field", d), "id", "Id", feedback);
													feedback = false;
												}
											}
											break;
										case "wpr_qeuta":
											if (DoCheckRule(HealthCheckerRuleTypes.MinimumLength) && !dr.IsDBNull(fieldDetails.Key)) 
											{
												decimal d = dr.GetDecimalSafe(fieldDetails.Key);
												decimal b = (decimal) -999999999;
												if (d != 0 && dr.FieldValueIsLess(fieldDetails.Key, b))
												{
													HealthCheckerFeedback.LogTableWarning("frwnrol", dr, string.Format("Field 'frwnrol.wpr_qeuta' value '{0}' is less than the expected minimum value '-999999999' for this field", d), "id", "Id", feedback);
													feedback = false;
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaximumLength) && !dr.IsDBNull(fieldDetails.Key)) 
											{
												decimal d = dr.GetDecimalSafe(fieldDetails.Key);
												decimal b = (decimal) 9999999999;
												if (d != 0 && dr.FieldValueIsGreater(fieldDetails.Key, b))
												{
													HealthCheckerFeedback.LogTableWarning("frwnrol", dr, string.Format("Field 'frwnrol.wpr_qeuta' value '{0}' is greater than the expected maximum value '9999999999' for this field", d), "id", "Id", feedback);
													feedback = false;
												}
											}
											break;
										case "wpr_qeutw":
											if (DoCheckRule(HealthCheckerRuleTypes.MinimumLength) && !dr.IsDBNull(fieldDetails.Key)) 
											{
												decimal d = dr.GetDecimalSafe(fieldDetails.Key);
												decimal b = (decimal) -999999999;
												if (d != 0 && dr.FieldValueIsLess(fieldDetails.Key, b))
												{
													HealthCheckerFeedback.LogTableWarning("frwnrol", dr, string.Format("Field 'frwnrol.wpr_qeutw' value '{0}' is less than the expected minimum value '-999999999' for this field", d), "id", "Id", feedback);
													feedback = false;
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaximumLength) && !dr.IsDBNull(fieldDetails.Key)) 
											{
												decimal d = dr.GetDecimalSafe(fieldDetails.Key);
												decimal b = (decimal) 9999999999;
												if (d != 0 && dr.FieldValueIsGreater(fieldDetails.Key, b))
												{
													HealthCheckerFeedback.LogTableWarning("frwnrol", dr, string.Format("Field 'frwnrol.wpr_qeutw' value '{0}' is greater than the expected maximum value '9999999999' for this field", d), "id", "Id", feedback);
													feedback = false;
												}
											}
											break;
										case "wpr_qeut2":
											if (DoCheckRule(HealthCheckerRuleTypes.MinimumLength) && !dr.IsDBNull(fieldDetails.Key)) 
											{
												decimal d = dr.GetDecimalSafe(fieldDetails.Key);
												decimal b = (decimal) -999999999;
												if (d != 0 && dr.FieldValueIsLess(fieldDetails.Key, b))
												{
													HealthCheckerFeedback.LogTableWarning("frwnrol", dr, string.Format("Field 'frwnrol.wpr_qeut2' value '{0}' is less than the expected minimum value '-999999999' for this field", d), "id", "Id", feedback);
													feedback = false;
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaximumLength) && !dr.IsDBNull(fieldDetails.Key)) 
											{
												decimal d = dr.GetDecimalSafe(fieldDetails.Key);
												decimal b = (decimal) 9999999999;
												if (d != 0 && dr.FieldValueIsGreater(fieldDetails.Key, b))
												{
													HealthCheckerFeedback.LogTableWarning("frwnrol", dr, string.Format("Field 'frwnrol.wpr_qeut2' value '{0}' is greater than the expected maximum value '9999999999' for this field", d), "id", "Id", feedback);
													feedback = false;
												}
											}
											break;
										case "wpr_qeut4":
											if (DoCheckRule(HealthCheckerRuleTypes.MinimumLength) && !dr.IsDBNull(fieldDetails.Key)) 
											{
												decimal d = dr.GetDecimalSafe(fieldDetails.Key);
												decimal b = (decimal) -999999999;
												if (d != 0 && dr.FieldValueIsLess(fieldDetails.Key, b))
												{
													HealthCheckerFeedback.LogTableWarning("frwnrol", dr, string.Format("Field 'frwnrol.wpr_qeut4' value '{0}' is less than the expected minimum value '-999999999' for this field", d), "id", "Id", feedback);
													feedback = false;
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaximumLength) && !dr.IsDBNull(fieldDetails.Key)) 
											{
												decimal d = dr.GetDecimalSafe(fieldDetails.Key);
												decimal b = (decimal) 9999999999;
												if (d != 0 && dr.FieldValueIsGreater(fieldDetails.Key, b))
												{
													HealthCheckerFeedback.LogTableWarning("frwnrol", dr, string.Format("Field 'frwnrol.wpr_qeut4' value '{0}' is greater than the expected maximum value '9999999999' for this field", d), "id", "Id", feedback);
													feedback = false;
												}
											}
											break;
										case "wpr_qeutm":
											if (DoCheckRule(HealthCheckerRuleTypes.MinimumLength) && !dr.IsDBNull(fieldDetails.Key)) 
											{
												decimal d = dr.GetDecimalSafe(fieldDetails.Key);
												decimal b = (decimal) -999999999;
												if (d != 0 && dr.FieldValueIsLess(fieldDetails.Key, b))
												{
													HealthCheckerFeedback.LogTableWarning("frwnrol", dr, string.Format("Field 'frwnrol.wpr_qeutm' value '{0}' is less than the expected minimum value '-999999999' for this field", d), "id", "Id", feedback);
													feedback = false;
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaximumLength) && !dr.IsDBNull(fieldDetails.Key)) 
											{
												decimal d = dr.GetDecimalSafe(fieldDetails.Key);
												decimal b = (decimal) 9999999999;
												if (d != 0 && dr.FieldValueIsGreater(fieldDetails.Key, b))
												{
													HealthCheckerFeedback.LogTableWarning("frwnrol", dr, string.Format("Field 'frwnrol.wpr_qeutm' value '{0}' is greater than the expected maximum value '9999999999' for this field", d), "id", "Id", feedback);
													feedback = false;
												}
											}
											break;
										case "wpr_lage":
											if (DoCheckRule(HealthCheckerRuleTypes.MinimumLength) && !dr.IsDBNull(fieldDetails.Key)) 
											{
												decimal d = dr.GetDecimalSafe(fieldDetails.Key);
												decimal b = (decimal) -9;
												if (d != 0 && dr.FieldValueIsLess(fieldDetails.Key, b))
												{
													HealthCheckerFeedback.LogTableError("frwnrol", dr, string.Format("Field 'frwnrol.wpr_lage' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", d), "id", "Id", feedback);
													feedback = false;
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaximumLength) && !dr.IsDBNull(fieldDetails.Key)) 
											{
												decimal d = dr.GetDecimalSafe(fieldDetails.Key);
												decimal b = (decimal) 99;
												if (d != 0 && dr.FieldValueIsGreater(fieldDetails.Key, b))
												{
													HealthCheckerFeedback.LogTableError("frwnrol", dr, string.Format("Field 'frwnrol.wpr_lage' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", d), "id", "Id", feedback);
													feedback = false;
												}
											}
											break;
										case "wpr_qage":
											if (DoCheckRule(HealthCheckerRuleTypes.MinimumLength) && !dr.IsDBNull(fieldDetails.Key)) 
											{
												decimal d = dr.GetDecimalSafe(fieldDetails.Key);
												decimal b = (decimal) -9;
												if (d != 0 && dr.FieldValueIsLess(fieldDetails.Key, b))
												{
													HealthCheckerFeedback.LogTableError("frwnrol", dr, string.Format("Field 'frwnrol.wpr_qage' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", d), "id", "Id", feedback);
													feedback = false;
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaximumLength) && !dr.IsDBNull(fieldDetails.Key)) 
											{
												decimal d = dr.GetDecimalSafe(fieldDetails.Key);
												decimal b = (decimal) 99;
												if (d != 0 && dr.FieldValueIsGreater(fieldDetails.Key, b))
												{
													HealthCheckerFeedback.LogTableError("frwnrol", dr, string.Format("Field 'frwnrol.wpr_qage' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", d), "id", "Id", feedback);
													feedback = false;
												}
											}
											break;
										case "wpr_uage":
											if (DoCheckRule(HealthCheckerRuleTypes.MinimumLength) && !dr.IsDBNull(fieldDetails.Key)) 
											{
												decimal d = dr.GetDecimalSafe(fieldDetails.Key);
												decimal b = (decimal) -9;
												if (d != 0 && dr.FieldValueIsLess(fieldDetails.Key, b))
												{
													HealthCheckerFeedback.LogTableError("frwnrol", dr, string.Format("Field 'frwnrol.wpr_uage' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", d), "id", "Id", feedback);
													feedback = false;
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaximumLength) && !dr.IsDBNull(fieldDetails.Key)) 
											{
												decimal d = dr.GetDecimalSafe(fieldDetails.Key);
												decimal b = (decimal) 99;
												if (d != 0 && dr.FieldValueIsGreater(fieldDetails.Key, b))
												{
													HealthCheckerFeedback.LogTableError("frwnrol", dr, string.Format("Field 'frwnrol.wpr_uage' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", d), "id", "Id", feedback);
													feedback = false;
												}
											}
											break;
										case "wpr_reglm":
											if (DoCheckRule(HealthCheckerRuleTypes.MinimumLength) && !dr.IsDBNull(fieldDetails.Key)) 
											{
												decimal d = dr.GetDecimalSafe(fieldDetails.Key);
												decimal b = (decimal) -9;
												if (d != 0 && dr.FieldValueIsLess(fieldDetails.Key, b))
												{
													HealthCheckerFeedback.LogTableError("frwnrol", dr, string.Format("Field 'frwnrol.wpr_reglm' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", d), "id", "Id", feedback);
													feedback = false;
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaximumLength) && !dr.IsDBNull(fieldDetails.Key)) 
											{
												decimal d = dr.GetDecimalSafe(fieldDetails.Key);
												decimal b = (decimal) 99;
												if (d != 0 && dr.FieldValueIsGreater(fieldDetails.Key, b))
												{
													HealthCheckerFeedback.LogTableError("frwnrol", dr, string.Format("Field 'frwnrol.wpr_reglm' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", d), "id", "Id", feedback);
													feedback = false;
												}
											}
											break;
										case "wpr_ppplm":
											if (DoCheckRule(HealthCheckerRuleTypes.MinimumLength) && !dr.IsDBNull(fieldDetails.Key)) 
											{
												decimal d = dr.GetDecimalSafe(fieldDetails.Key);
												decimal b = (decimal) -9;
												if (d != 0 && dr.FieldValueIsLess(fieldDetails.Key, b))
												{
													HealthCheckerFeedback.LogTableError("frwnrol", dr, string.Format("Field 'frwnrol.wpr_ppplm' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", d), "id", "Id", feedback);
													feedback = false;
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaximumLength) && !dr.IsDBNull(fieldDetails.Key)) 
											{
												decimal d = dr.GetDecimalSafe(fieldDetails.Key);
												decimal b = (decimal) 99;
												if (d != 0 && dr.FieldValueIsGreater(fieldDetails.Key, b))
												{
													HealthCheckerFeedback.LogTableError("frwnrol", dr, string.Format("Field 'frwnrol.wpr_ppplm' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", d), "id", "Id", feedback);
													feedback = false;
												}
											}
											break;
										case "wpr_infolm":
											if (DoCheckRule(HealthCheckerRuleTypes.MinimumLength) && !dr.IsDBNull(fieldDetails.Key)) 
											{
												decimal d = dr.GetDecimalSafe(fieldDetails.Key);
												decimal b = (decimal) -9;
												if (d != 0 && dr.FieldValueIsLess(fieldDetails.Key, b))
												{
													HealthCheckerFeedback.LogTableError("frwnrol", dr, string.Format("Field 'frwnrol.wpr_infolm' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", d), "id", "Id", feedback);
													feedback = false;
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaximumLength) && !dr.IsDBNull(fieldDetails.Key)) 
											{
												decimal d = dr.GetDecimalSafe(fieldDetails.Key);
												decimal b = (decimal) 99;
												if (d != 0 && dr.FieldValueIsGreater(fieldDetails.Key, b))
												{
													HealthCheckerFeedback.LogTableError("frwnrol", dr, string.Format("Field 'frwnrol.wpr_infolm' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", d), "id", "Id", feedback);
													feedback = false;
												}
											}
											break;
										case "wpr_aelm":
											if (DoCheckRule(HealthCheckerRuleTypes.MinimumLength) && !dr.IsDBNull(fieldDetails.Key)) 
											{
												decimal d = dr.GetDecimalSafe(fieldDetails.Key);
												decimal b = (decimal) -9;
												if (d != 0 && dr.FieldValueIsLess(fieldDetails.Key, b))
												{
													HealthCheckerFeedback.LogTableError("frwnrol", dr, string.Format("Field 'frwnrol.wpr_aelm' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", d), "id", "Id", feedback);
													feedback = false;
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaximumLength) && !dr.IsDBNull(fieldDetails.Key)) 
											{
												decimal d = dr.GetDecimalSafe(fieldDetails.Key);
												decimal b = (decimal) 99;
												if (d != 0 && dr.FieldValueIsGreater(fieldDetails.Key, b))
												{
													HealthCheckerFeedback.LogTableError("frwnrol", dr, string.Format("Field 'frwnrol.wpr_aelm' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", d), "id", "Id", feedback);
													feedback = false;
												}
											}
											break;
										case "wpr_optolm":
											if (DoCheckRule(HealthCheckerRuleTypes.MinimumLength) && !dr.IsDBNull(fieldDetails.Key)) 
											{
												decimal d = dr.GetDecimalSafe(fieldDetails.Key);
												decimal b = (decimal) -9;
												if (d != 0 && dr.FieldValueIsLess(fieldDetails.Key, b))
												{
													HealthCheckerFeedback.LogTableError("frwnrol", dr, string.Format("Field 'frwnrol.wpr_optolm' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", d), "id", "Id", feedback);
													feedback = false;
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaximumLength) && !dr.IsDBNull(fieldDetails.Key)) 
											{
												decimal d = dr.GetDecimalSafe(fieldDetails.Key);
												decimal b = (decimal) 99;
												if (d != 0 && dr.FieldValueIsGreater(fieldDetails.Key, b))
												{
													HealthCheckerFeedback.LogTableError("frwnrol", dr, string.Format("Field 'frwnrol.wpr_optolm' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", d), "id", "Id", feedback);
													feedback = false;
												}
											}
											break;
										case "wpr_optrlm":
											if (DoCheckRule(HealthCheckerRuleTypes.MinimumLength) && !dr.IsDBNull(fieldDetails.Key)) 
											{
												decimal d = dr.GetDecimalSafe(fieldDetails.Key);
												decimal b = (decimal) -9;
												if (d != 0 && dr.FieldValueIsLess(fieldDetails.Key, b))
												{
													HealthCheckerFeedback.LogTableError("frwnrol", dr, string.Format("Field 'frwnrol.wpr_optrlm' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", d), "id", "Id", feedback);
													feedback = false;
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaximumLength) && !dr.IsDBNull(fieldDetails.Key)) 
											{
												decimal d = dr.GetDecimalSafe(fieldDetails.Key);
												decimal b = (decimal) 99;
												if (d != 0 && dr.FieldValueIsGreater(fieldDetails.Key, b))
												{
													HealthCheckerFeedback.LogTableError("frwnrol", dr, string.Format("Field 'frwnrol.wpr_optrlm' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", d), "id", "Id", feedback);
													feedback = false;
												}
											}
											break;
										case "wpr_cycpr":
											if (DoCheckRule(HealthCheckerRuleTypes.MinimumLength) && !dr.IsDBNull(fieldDetails.Key)) 
											{
												decimal d = dr.GetDecimalSafe(fieldDetails.Key);
												decimal b = (decimal) -9;
												if (d != 0 && dr.FieldValueIsLess(fieldDetails.Key, b))
												{
													HealthCheckerFeedback.LogTableError("frwnrol", dr, string.Format("Field 'frwnrol.wpr_cycpr' value '{0}' is less than the allowed minimum value '-9' that should be stored in the database field", d), "id", "Id", feedback);
													feedback = false;
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaximumLength) && !dr.IsDBNull(fieldDetails.Key)) 
											{
												decimal d = dr.GetDecimalSafe(fieldDetails.Key);
												decimal b = (decimal) 99;
												if (d != 0 && dr.FieldValueIsGreater(fieldDetails.Key, b))
												{
													HealthCheckerFeedback.LogTableError("frwnrol", dr, string.Format("Field 'frwnrol.wpr_cycpr' value '{0}' is greater than the allowed maximum value '99' that should be stored in the database field", d), "id", "Id", feedback);
													feedback = false;
												}
											}
											break;
										case "wpr_totmc":
											if (DoCheckRule(HealthCheckerRuleTypes.MinimumLength) && !dr.IsDBNull(fieldDetails.Key)) 
											{
												decimal d = dr.GetDecimalSafe(fieldDetails.Key);
												decimal b = (decimal) -9999;
												if (d != 0 && dr.FieldValueIsLess(fieldDetails.Key, b))
												{
													HealthCheckerFeedback.LogTableWarning("frwnrol", dr, string.Format("Field 'frwnrol.wpr_totmc' value '{0}' is less than the expected minimum value '-9999' for this field", d), "id", "Id", feedback);
													feedback = false;
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaximumLength) && !dr.IsDBNull(fieldDetails.Key)) 
											{
												decimal d = dr.GetDecimalSafe(fieldDetails.Key);
												decimal b = (decimal) 99999;
												if (d != 0 && dr.FieldValueIsGreater(fieldDetails.Key, b))
												{
													HealthCheckerFeedback.LogTableWarning("frwnrol", dr, string.Format("Field 'frwnrol.wpr_totmc' value '{0}' is greater than the expected maximum value '99999' for this field", d), "id", "Id", feedback);
													feedback = false;
												}
											}
											break;
										case "wpr_ermc":
											if (DoCheckRule(HealthCheckerRuleTypes.MinimumLength) && !dr.IsDBNull(fieldDetails.Key)) 
											{
												decimal d = dr.GetDecimalSafe(fieldDetails.Key);
												decimal b = (decimal) -9999;
												if (d != 0 && dr.FieldValueIsLess(fieldDetails.Key, b))
												{
													HealthCheckerFeedback.LogTableWarning("frwnrol", dr, string.Format("Field 'frwnrol.wpr_ermc' value '{0}' is less than the expected minimum value '-9999' for this field", d), "id", "Id", feedback);
													feedback = false;
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.MaximumLength) && !dr.IsDBNull(fieldDetails.Key)) 
											{
												decimal d = dr.GetDecimalSafe(fieldDetails.Key);
												decimal b = (decimal) 99999;
												if (d != 0 && dr.FieldValueIsGreater(fieldDetails.Key, b))
												{
													HealthCheckerFeedback.LogTableWarning("frwnrol", dr, string.Format("Field 'frwnrol.wpr_ermc' value '{0}' is greater than the expected maximum value '99999' for this field", d), "id", "Id", feedback);
													feedback = false;
												}
											}
											break;
									}
								}
							}
#pragma warning restore 168

						}
						dr.Close();
						dr = null;
					}

					HealthCheckerFeedback.LogEndTime("DHC.Table.frwnrol,Summary,Invalid values");
				}

				if (DoCheckRule(HealthCheckerRuleTypes.DuplicatePrimaryKeys))
				{
					HealthCheckerFeedback.LogStartTime("DHC.Table.frwnrol,Summary,Duplicates");

					if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck)
					{
						if (fields.Contains("id"))
						{
							HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

							System.Data.SqlClient.SqlDataReader duplicateDr = Database.GetDataReader("SELECT [id], count(*) FROM [frwnrol] GROUP BY [id] HAVING count(*) > 1", "frwnrol", "");

							if (duplicateDr != null)
							{
								int countOfRecords = 0;

								while (duplicateDr.Read())
								{
									HealthCheckerFeedback.LogTableError("frwnrol", duplicateDr, "Duplicate values '" + duplicateDr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", countOfRecords == 0);
									countOfRecords++;
									if (countOfRecords == 100000)
										countOfRecords = 0;
								}
								duplicateDr.Close();
								duplicateDr = null;
							}
						}
					}
					HealthCheckerFeedback.LogEndTime("DHC.Table.frwnrol,Summary,Duplicates");
				}
			}
			
			HealthCheckerFeedback.LogPhaseEnd();
		}

	}

}
