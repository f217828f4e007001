#region Using Directives
    using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
    using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
    using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
    using System;
    using System.Collections.Generic;
    using System.Data.OleDb;
    using System.Linq;

    using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
#endregion

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Table Checking Methods

        #region Spool Control

        private void ValidateTable_zpool()
        {
			HealthCheckerFeedback.LogPhaseStart("Table zpool", "zpool", "Spool Control");

			if (Database.DoesTableExist("zpool"))
            {
                string[] fields = Database.GetAllFieldNames("zpool", "");

                #region Numeric

                List<string> numericFields3_2 = new List<string>();

                if (DoCheckRule(HealthCheckerRuleTypes.ConversionFactorStockTransactions) &&
					fields.Contains("id"))
                {
                    numericFields3_2.Add("id");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.ConversionFactorStockTransactions) &&
					fields.Contains("sp_repwide"))
                {
                    numericFields3_2.Add("sp_repwide");
                }

				if (DoCheckRule(HealthCheckerRuleTypes.ConversionFactorStockTransactions) &&
					fields.Contains("sp_rephite"))
				{
					numericFields3_2.Add("sp_rephite");
				}

				#endregion

				#region Date

				List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();

				if (DoCheckRule(HealthCheckerRuleTypes.CheckForOldDates) &&
					fields.Contains("datecreated"))
				{
					// The reader's ordinal is one past the field's index in the names list,
					// because the query puts RecNo() ahead of "*" as column 0. For example, a
					// field at index 2 is read at ordinal 3. Dropping the "+ 1" would make every
					// ordinal check the neighbouring column.
					dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
				}

				if (DoCheckRule(HealthCheckerRuleTypes.CheckForOldDates) &&
					fields.Contains("datemodified"))
				{
					dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
				}

				if (DoCheckRule(HealthCheckerRuleTypes.CheckForOldDates) &&
					fields.Contains("sp_cdate"))
				{
					dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sp_cdate") + 1, "sp_cdate"));
				}

				if (DoCheckRule(HealthCheckerRuleTypes.CheckForOldDates) &&
					fields.Contains("sp_pdate"))
				{
					dateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sp_pdate") + 1, "sp_pdate"));
				}

				#endregion

				// Fields to check for empty or out-of-range values. They are added whatever the
				// rule settings, and each case checks its own rule later.
				List<KeyValuePair<int, string>> allFields = new List<KeyValuePair<int, string>>();

				if (fields.Contains("id"))
				{
					allFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("id") + 1, "id"));
				}

				if (fields.Contains("datecreated"))
				{
					allFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
				}

				if (fields.Contains("datemodified"))
				{
					allFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
				}

				if (fields.Contains("state"))
				{
					allFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("state") + 1, "state"));
				}

				if (fields.Contains("sp_repwide"))
				{
					allFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sp_repwide") + 1, "sp_repwide"));
				}

				if (fields.Contains("sp_rephite"))
				{
					allFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sp_rephite") + 1, "sp_rephite"));
				}

				// The table is read only when there is at least one field to check. While any
				// column in allFields exists, this is true even when every rule is switched off.
				if (numericFields3_2.Count > 0 || dateFields.Count > 0 || allFields.Count > 0)
                {
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
					HealthCheckerFeedback.LogStartTime("DHC.Table.zpool,Summary,Invalid values");

					// RecNo() comes first so the record number is available when a problem is
					// logged. The ordinals built above depend on this column order.
					OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM zpool", "zpool", "");

					if (reader != null)
					{
						int count = 0;
						bool blnFirstError = true;
						int batchNumber = 0;
						string fieldValue = string.Empty;

						// Runs until the reader is exhausted or the run is cancelled. A cancel
						// takes effect only between records, so the record in progress is always
						// finished first.
						while (! HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
						{
							List<string> badFields = new List<string>();								

							foreach (string fieldName in numericFields3_2)
							{
								try
								{
									fieldValue = reader[fieldName].ToString();
								}
								catch (System.InvalidOperationException ex)
								{
									// This message means the stored number does not fit the
									// field's declared size. Such a field goes into badFields so
									// the later empty and range checks skip it instead of reading
									// it again and throwing.
									if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
										HealthCheckerFeedback.LogTableError("zpool", reader, "Cannot read value from 'zpool." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", blnFirstError);
									else
										HealthCheckerFeedback.LogTableError("zpool", reader, "Cannot read value from 'zpool." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", blnFirstError);

									badFields.Add(fieldName);
									blnFirstError = false;
								}
								catch (System.Exception ex)
								{
									// Other failures are logged but the field is not added to
									// badFields, so it is still checked again in the loop over
									// allFields.
									HealthCheckerFeedback.LogTableError("zpool", reader, "Cannot read value from 'zpool." + fieldName + "'. Reason: " + ex.Message + ".", "id", "Id", blnFirstError);									
									blnFirstError = false;
								}

								// The counter goes up once per numeric field read, not once per
								// record. With three numeric fields, a batch message appears about
								// every 33,334 records.
								count++;
								if (count == 100000)
								{
									batchNumber++;
									HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchNumber));
									count = 0;
								}
							}

							foreach (KeyValuePair<int, string> pair in dateFields)
							{
								//  Valid dates can range from January 1, 0001 to December 31, 9999, inclusive.
								//  The minimum date is the first moment of January 1, 0001 (12:00:00 midnight, represented by DateTime.MinValue).

								if (! reader.IsDBNull(pair.Key) && reader.GetDateTime(pair.Key).Year < 1899)
								{
									DateTime dt = reader.GetDateTime(pair.Key);

									//  The dates in Opera can range from January 1, 1753 to December 31, 9999, inclusive.
									if (dt.Year < 1753)
										HealthCheckerFeedback.LogTableError("zpool", reader, "Invalid date '" + dt.ToString("dd/MM/yyyy") + "' in field '" + pair.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
									else
										HealthCheckerFeedback.LogTableWarning("zpool", reader, "Suspect date '" + dt.ToString("dd/MM/yyyy") + "' in field '" + pair.Value + "'. Very old date encountered.", "id", "Unique ID", true);
								}
							}

							// A record whose state is "2" has its empty-field findings reported as
							// warnings rather than errors. A table without a state column never
							// gets this downgrade.
							bool blnIsHSpoolLine = fields.Contains("state") && reader["state"].ToString() == "2";

							foreach (KeyValuePair<int, string> pair in allFields)
							{
								if (! badFields.Contains(pair.Value))
								{
									switch (pair.Value)
									{
										case "id":
											if (DoCheckRule(HealthCheckerRuleTypes.ConversionFactorEmptyPurchaseOrder))
											{
												// A null id is always reported. A zero id is
												// reported only outside the pre-migration check, so
												// zero ids are allowed there.
												if (reader.IsDBNull(pair.Key) || (reader.GetDecimalSafe(pair.Key) == 0 && !base.IsPreMigrationHealthCheck))
												{
													if (blnIsHSpoolLine)
														HealthCheckerFeedback.LogTableWarning("zpool", reader, "Field 'zpool.id' value is empty but should have a value", "id", "Id", blnFirstError);
													else
														HealthCheckerFeedback.LogTableError("zpool", reader, "Field 'zpool.id' value is empty but should have a value", "id", "Id", blnFirstError);

													blnFirstError = false;
												}
											}
											break;

										case "datecreated":
											if (DoCheckRule(HealthCheckerRuleTypes.ConversionFactorEmptyPurchaseOrder))
											{
												// A date equal to VariantBlankDate counts as empty,
												// just like a null.
												if (reader.IsDBNull(pair.Key) || reader.GetDateTime(pair.Key) == VariantBlankDate)
												{
													if (blnIsHSpoolLine)
														HealthCheckerFeedback.LogTableWarning("zpool", reader, "Field 'zpool.datecreated' value is empty but should have a value", "id", "Id", blnFirstError);
													else
														HealthCheckerFeedback.LogTableError("zpool", reader, "Field 'zpool.datecreated' value is empty but should have a value", "id", "Id", blnFirstError);

													blnFirstError = false;
												}
											}
											break;

										case "datemodified":
											if (DoCheckRule(HealthCheckerRuleTypes.ConversionFactorEmptyPurchaseOrder))
											{
												if (reader.IsDBNull(pair.Key) || reader.GetDateTime(pair.Key) == VariantBlankDate)
												{
													if (blnIsHSpoolLine)
														HealthCheckerFeedback.LogTableWarning("zpool", reader, "Field 'zpool.datemodified' value is empty but should have a value", "id", "Id", blnFirstError);
													else
														HealthCheckerFeedback.LogTableError("zpool", reader, "Field 'zpool.datemodified' value is empty but should have a value", "id", "Id", blnFirstError);

													blnFirstError = false;
												}
											}
											break;

										case "state":
											if (DoCheckRule(HealthCheckerRuleTypes.ConversionFactorEmptyPurchaseOrder))
											{
												// A state of zero counts as empty, just like a null.
												if (reader.IsDBNull(pair.Key) || reader.GetInt16Safe(pair.Key) == 0)
												{
													if (blnIsHSpoolLine)
														HealthCheckerFeedback.LogTableWarning("zpool", reader, "Field 'zpool.state' value is empty but should have a value", "id", "Id", blnFirstError);
													else
														HealthCheckerFeedback.LogTableError("zpool", reader, "Field 'zpool.state' value is empty but should have a value", "id", "Id", blnFirstError);

													blnFirstError = false;
												}
											}
											break;

										case "sp_repwide":
											if (DoCheckRule(HealthCheckerRuleTypes.ConversionFactorCheckMinimum))
											{
												if (!reader.IsDBNull(pair.Key))
												{
													decimal decimalValue = reader.GetDecimalSafe(pair.Key);
													decimal decimalMinimumValue = new decimal(-99);

													// Zero is never reported, even though it lies inside
													// the range anyway. The allowed range for sp_repwide
													// is -99 to 999. The comparison uses the reader's
													// own value, while decimalValue is used only in the
													// message.
													if (decimalValue != 0 && reader.FieldValueIsLess(pair.Key, decimalMinimumValue) )
													{
														HealthCheckerFeedback.LogTableError("zpool", reader, string.Format("Field '{0}.{1}' value '{2}' is less than the allowed minimum value '{3}' that should be stored in the database field", "zpool", "sp_repwide", decimalValue, decimalMinimumValue), "id", "Id", blnFirstError);
														blnFirstError = false;
													}
												}
											}

											if (DoCheckRule(HealthCheckerRuleTypes.ConversionFactorCheckMaximum))
											{
												if (!reader.IsDBNull(pair.Key))
												{
													decimal decimalValue = reader.GetDecimalSafe(pair.Key);
													decimal decimalMaximumValue = new decimal(999);

													if (decimalValue != 0 && reader.FieldValueIsGreater(pair.Key, decimalMaximumValue))
													{
														HealthCheckerFeedback.LogTableError("zpool", reader, string.Format("Field '{0}.{1}' value '{2}' is greater than the allowed maximum value '{3}' that should be stored in the database field", "zpool", "sp_repwide", decimalValue, decimalMaximumValue), "id", "Id", blnFirstError);
														blnFirstError = false;
													}
												}
											}
											break;
										
										case "sp_rephite":
											if (DoCheckRule(HealthCheckerRuleTypes.ConversionFactorCheckMinimum))
											{
												if (!reader.IsDBNull(pair.Key))
												{
													decimal decimalValue = reader.GetDecimalSafe(pair.Key);
													decimal decimalMinimumValue = new decimal(-999);

													// The allowed range for sp_rephite is -999 to 9999.
													// Zero and null are never reported.
													if (decimalValue != 0 && reader.FieldValueIsLess(pair.Key, decimalMinimumValue))
													{
														HealthCheckerFeedback.LogTableError("zpool", reader, string.Format("Field '{0}.{1}' value '{2}' is less than the allowed minimum value '{3}' that should be stored in the database field", "zpool", "sp_rephite", decimalValue, decimalMinimumValue), "id", "Id", blnFirstError);
														blnFirstError = false;
													}
												}
											}

											if (DoCheckRule(HealthCheckerRuleTypes.ConversionFactorCheckMaximum))
											{
												if (!reader.IsDBNull(pair.Key))
												{
													decimal decimalValue = reader.GetDecimalSafe(pair.Key);
													decimal decimalMaximumValue = new decimal(9999);

													if (decimalValue != 0 && reader.FieldValueIsGreater(pair.Key, decimalMaximumValue))
													{
														HealthCheckerFeedback.LogTableError("zpool", reader, string.Format("Field '{0}.{1}' value '{2}' is greater than the allowed maximum value '{3}' that should be stored in the database field", "zpool", "sp_rephite", decimalValue, decimalMaximumValue), "id", "Id", blnFirstError);
														blnFirstError = false;
													}
												}
											}
											break;

										default:
											break;
									}
								}
							}
						}

						reader.Close();
						reader = null;
					}

					// The end time is logged even when the reader could not be opened, so start
					// and end entries always pair up.
					HealthCheckerFeedback.LogEndTime("DHC.Table.zpool,Summary,Invalid values");
				}

				if (DoCheckRule(HealthCheckerRuleTypes.DuplicateJournalNumbersPurchaseOrder))
				{
					HealthCheckerFeedback.LogStartTime("DHC.Table.zpool,Summary,Duplicates");

					// Only run the duplicate test if this field has already been found so that there is no exception in this logic...
					if (!HealthCheckerFeedback.Result.ProcessCancelled && !base.IsPreMigrationHealthCheck && fields.Contains("id"))
					{
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
						OleDbDataReader reader = Database.GetDataReader("SELECT id, count(*) FROM " +
																		"zpool " +
																		"GROUP BY id " +
																		"HAVING count(*) > 1", "zpool", "");

						if (reader != null)
						{
							int count = 0;

							while (reader.Read())
							{
								// Only the first duplicate in each run of 100,000 is passed as the
								// first error. The counter resets at that point, so the flag is
								// set again on the following row.
								HealthCheckerFeedback.LogTableError("zpool", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", count == 0);
								count++;

								if (count == 100000) count = 0;
							}

							reader.Close();
							reader = null;
						}
					}

					HealthCheckerFeedback.LogEndTime("DHC.Table.zpool,Summary,Duplicates");
				}
			}
				
			// The phase is closed even when the table does not exist, to match the LogPhaseStart
			// call above.
			HealthCheckerFeedback.LogPhaseEnd();
		}

		#endregion

		#endregion
	}
}
