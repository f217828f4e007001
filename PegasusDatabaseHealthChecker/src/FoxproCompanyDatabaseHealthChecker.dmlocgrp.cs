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
		/// <summary>
		/// Validates table dmlocgrp in one pass over the records for unreadable, invalid and blank
		/// values, then runs a grouped query for duplicate ids. If the table does not exist, only
		/// the phase start and end are logged.
		/// </summary>
		void ValidateTable_dmlocgrp()
		{

			HealthCheckerFeedback.LogPhaseStart("Table dmlocgrp", "dmlocgrp", "Equipment Location G");
			if (Database.DoesTableExist("dmlocgrp"))
			{

				string[] aryFields = Database.GetAllFieldNames("dmlocgrp", "");


				// Identify which fields to check for NULL

				var aryNullCheckFields = new List<string>();
				// Only id is checked for empty values, and only when that rule is enabled and the
				// column exists.
				if (DoCheckRule(HealthCheckerRuleTypes.EmptyFieldValueCheck) && aryFields.Contains("id"))
					aryNullCheckFields.Add("id");


				// Identify which date fields to validate (does not include datetime fields)

				var aryDateFields = new List<KeyValuePair<int, string>>();
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateValueCheck) && aryFields.Contains("datecreated"))
					aryDateFields.Add(new KeyValuePair<int, string>(aryFields.GetArrayIndex("datecreated") + 1, "datecreated"));
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateValueCheck) && aryFields.Contains("datemodified"))
					aryDateFields.Add(new KeyValuePair<int, string>(aryFields.GetArrayIndex("datemodified") + 1, "datemodified"));


				// Identify which fields to check for a blank 'Variant' value

				var aryBlankDefaultFields = new List<KeyValuePair<int, string>>();
				// These fields are collected whether or not their rule is enabled. The rule is
				// tested per field inside the switch.
				if (aryFields.Contains("id"))
					aryBlankDefaultFields.Add(new KeyValuePair<int, string>(aryFields.GetArrayIndex("id") + 1, "id"));
				if (aryFields.Contains("datecreated"))
					aryBlankDefaultFields.Add(new KeyValuePair<int, string>(aryFields.GetArrayIndex("datecreated") + 1, "datecreated"));
				if (aryFields.Contains("datemodified"))
					aryBlankDefaultFields.Add(new KeyValuePair<int, string>(aryFields.GetArrayIndex("datemodified") + 1, "datemodified"));
				if (aryFields.Contains("state"))
					aryBlankDefaultFields.Add(new KeyValuePair<int, string>(aryFields.GetArrayIndex("state") + 1, "state"));


				// Check for invalid values

				if (aryNullCheckFields.Count > 0 || aryDateFields.Count > 0 || aryBlankDefaultFields.Count > 0)
				{

					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
					HealthCheckerFeedback.LogStartTime("DHC.Table.dmlocgrp,Summary,Invalid values");
					// The recno column comes first and shifts every field ordinal by one. The
					// per-field ordinals built above depend on this column order.
					OleDbDataReader rdrData = Database.GetDataReader(@"SELECT RecNo() as recno, * FROM dmlocgrp", "dmlocgrp", "");
					if (rdrData != null)
					{
						int reportEveryXProgressTicks = 0;
						bool isThisTheFirstErrorOnTheRecord = true;
						int currentBatch = 0;
						string tempValue = string.Empty;

						// Cancellation is checked before each record. Records already read keep
						// their logged results, and the end time is still logged.
						while (!HealthCheckerFeedback.Result.ProcessCancelled && rdrData.Read())
						{

							var aryCannotReadFromFieldList = new List<string>();


							// Empty value check
							foreach (string emptyCheckIsNullableDatabaseField in aryNullCheckFields)
							{
								try
								{
									tempValue = rdrData[emptyCheckIsNullableDatabaseField].ToString();
								}
								catch (InvalidOperationException ex)
								{
									// This provider message means a numeric cell cannot be turned
									// into a Decimal. It gets its own explanatory text, while all
									// other invalid-operation failures report the provider's
									// message.
									if (ex.Message.StartsWith("The provider could not determine the Decimal value") == true)
									{
										/*
										*  Known reason for this error is that one or more cells, within a given column, are filled, but a string as been entered, instead
										*  of just numbers. The OLE DB connection cannot therefore return a sensible Decimal value.
										*/
										HealthCheckerFeedback.LogTableError("dmlocgrp", rdrData, @"Cannot read value from 'dmlocgrp." + emptyCheckIsNullableDatabaseField + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", isThisTheFirstErrorOnTheRecord);

									}
									else
									{
										HealthCheckerFeedback.LogTableError("dmlocgrp", rdrData, @"Cannot read value from 'dmlocgrp." + emptyCheckIsNullableDatabaseField + "'. Reason: " + ex.Message + ".", "id", "Id", isThisTheFirstErrorOnTheRecord);
									}
									// The field is recorded here so the blank value checks further
									// down skip it for this record.
									aryCannotReadFromFieldList.Add(emptyCheckIsNullableDatabaseField);
									isThisTheFirstErrorOnTheRecord = false;
								}
								catch (Exception ex)
								{
									HealthCheckerFeedback.LogTableError("dmlocgrp", rdrData, @"Cannot read value from 'dmlocgrp." + emptyCheckIsNullableDatabaseField + "'. Reason: " + ex.Message + ".", "id", "Id", isThisTheFirstErrorOnTheRecord);
									isThisTheFirstErrorOnTheRecord = false;
								}
								// This counter increases once per field read, not once per record.
								// A batch message appears every 100000 reads. For example, 250000
								// reads produce batch messages 1 and 2.
								reportEveryXProgressTicks++;
								if (reportEveryXProgressTicks == 100000)
								{
									currentBatch++;
									HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", currentBatch));
									reportEveryXProgressTicks = 0;
								}
							} // End of foreach (string emptyCheckIsNullableDatabaseField in aryNullCheckFields)


							// Valid date check
							foreach (var field in aryDateFields)
							{
								// Dates before 1753 are reported as errors and dates from 1753 to
								// 1898 as warnings. For example, 1700 gives an error, 1800 gives a
								// warning, and 1899 or later passes. Null dates are skipped here
								// and handled by the blank check.
								if (!rdrData.IsDBNull(field.Key) && rdrData.GetDateTime(field.Key).Year < 1899)
								{
									DateTime fieldValue = rdrData.GetDateTime(field.Key);
									if (fieldValue.Year < 1753)
									{
										HealthCheckerFeedback.LogTableError("dmlocgrp", rdrData, @"Invalid date '" + fieldValue.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
									}
									else
									{
										HealthCheckerFeedback.LogTableWarning("dmlocgrp", rdrData, @"Suspect date '" + fieldValue.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Very old date encountered.", "id", "Unique ID", true);
									}
								}
							} // End of foreach (var field in aryDateFields)


							// Blank field value with a default value that OPERA uses for blanks
							bool isRecordAnArchive = (aryFields.Contains("state") && rdrData["state"].ToString() == "2") ? true : false;
							foreach (var field in aryBlankDefaultFields)
								if (aryCannotReadFromFieldList.Contains(field.Value) == false)
									switch (field.Value)
									{
										case "id":
											if (DoCheckRule(HealthCheckerRuleTypes.InvalidFieldValueCheck))
												if (rdrData.IsDBNull(field.Key) || (rdrData.GetDecimalSafe(field.Key) == 0 && !IsPreMigrationHealthCheck))
												{
													if (isRecordAnArchive)
														HealthCheckerFeedback.LogTableWarning("dmlocgrp", rdrData, "Field 'dmlocgrp.id' value is empty but should have a value", "id", "Id", isThisTheFirstErrorOnTheRecord);
													else
														HealthCheckerFeedback.LogTableError("dmlocgrp", rdrData, "Field 'dmlocgrp.id' value is empty but should have a value", "id", "Id", isThisTheFirstErrorOnTheRecord);
													isThisTheFirstErrorOnTheRecord = false;
												} // End of if (blank value test)
											// This continue moves on to the next field in the
											// foreach. It also stands in for a break out of the
											// switch.
											continue;

										case "datecreated":
											if (DoCheckRule(HealthCheckerRuleTypes.InvalidFieldValueCheck))
												if (rdrData.IsDBNull(field.Key) || rdrData.GetDateTime(field.Key) == VariantBlankDate)
												{
													if (isRecordAnArchive)
														HealthCheckerFeedback.LogTableWarning("dmlocgrp", rdrData, "Field 'dmlocgrp.datecreated' value is empty but should have a value", "id", "Id", isThisTheFirstErrorOnTheRecord);
													else
														HealthCheckerFeedback.LogTableError("dmlocgrp", rdrData, "Field 'dmlocgrp.datecreated' value is empty but should have a value", "id", "Id", isThisTheFirstErrorOnTheRecord);
													isThisTheFirstErrorOnTheRecord = false;
												} // End of if (blank value test)
											continue;

										case "datemodified":
											if (DoCheckRule(HealthCheckerRuleTypes.InvalidFieldValueCheck))
												if (rdrData.IsDBNull(field.Key) || rdrData.GetDateTime(field.Key) == VariantBlankDate)
												{
													if (isRecordAnArchive)
														HealthCheckerFeedback.LogTableWarning("dmlocgrp", rdrData, "Field 'dmlocgrp.datemodified' value is empty but should have a value", "id", "Id", isThisTheFirstErrorOnTheRecord);
													else
														HealthCheckerFeedback.LogTableError("dmlocgrp", rdrData, "Field 'dmlocgrp.datemodified' value is empty but should have a value", "id", "Id", isThisTheFirstErrorOnTheRecord);
													isThisTheFirstErrorOnTheRecord = false;
												} // End of if (blank value test)
											continue;

										case "state":
											if (DoCheckRule(HealthCheckerRuleTypes.InvalidFieldValueCheck))
												if (rdrData.IsDBNull(field.Key) || rdrData.GetInt16Safe(field.Key) == 0)
												{
													if (isRecordAnArchive)
														HealthCheckerFeedback.LogTableWarning("dmlocgrp", rdrData, "Field 'dmlocgrp.state' value is empty but should have a value", "id", "Id", isThisTheFirstErrorOnTheRecord);
													else
														HealthCheckerFeedback.LogTableError("dmlocgrp", rdrData, "Field 'dmlocgrp.state' value is empty but should have a value", "id", "Id", isThisTheFirstErrorOnTheRecord);
													isThisTheFirstErrorOnTheRecord = false;
												} // End of if (blank value test) 
											continue;

									} // End of switch (field.Value)
							// End of foreach (var field in aryBlankDefaultFields)

						} // End of while (recordset)

						rdrData.Close();
						rdrData = null;
					} // if rdrData != null
					HealthCheckerFeedback.LogEndTime("DHC.Table.dmlocgrp,Summary,Invalid values");
				}

				if (DoCheckRule(HealthCheckerRuleTypes.DuplicateValueCheck))
				{
					HealthCheckerFeedback.LogStartTime("DHC.Table.dmlocgrp,Summary,Duplicates");
					// The duplicate query is skipped for pre-migration checks and once the process
					// is cancelled. The start and end times are still logged either way.
					if (!HealthCheckerFeedback.Result.ProcessCancelled && IsPreMigrationHealthCheck == false)
						// don't bother with duplicate check in pre-migration
						if (aryFields.Contains("id"))
						{
							HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
							// Each returned row is one id value that appears more than once. Null
							// ids form one group of their own.
							OleDbDataReader rdrData = Database.GetDataReader(@"SELECT id, count(*) FROM dmlocgrp " + "GROUP BY id HAVING count(*) > 1", "dmlocgrp", "");
							if (rdrData != null)
							{
								int reportEveryXProgressTicks = 0;
								while (rdrData.Read())
								{
									// The first duplicate group passes true and the following ones
									// pass false. The counter returns to 0 after 100000 groups, so
									// the next group passes true again.
									HealthCheckerFeedback.LogTableError("dmlocgrp", rdrData, "Duplicate values '" + rdrData.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (reportEveryXProgressTicks == 0) ? true : false);
									reportEveryXProgressTicks++;
									if (reportEveryXProgressTicks == 100000)
										reportEveryXProgressTicks = 0;
								} // End of while (recordset.Read())
								rdrData.Close();
								rdrData = null;
							} // End of if (recordset != null)
						} // End of if (aryFields.Contains("id"))
					HealthCheckerFeedback.LogEndTime("DHC.Table.dmlocgrp,Summary,Duplicates");
				} // End of if (DoCheckRule(HealthCheckerRuleTypes.DuplicateValueCheck))

			} // End of if (Database.DoesTableExist("dmlocgrp"))
			HealthCheckerFeedback.LogPhaseEnd();
		}
	}
}
