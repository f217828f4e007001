/*
 * Checks the department table of a FoxPro company database for unreadable values, very old dates,
 * empty fields and duplicate codes or ids, and reports each finding through HealthCheckerFeedback.
 * The method first finds which known columns exist and turns them into reader ordinals. It then
 * streams every row once through an OLE DB reader, and finally runs two GROUP BY queries to find
 * duplicates. Rows marked as deleted get warnings instead of errors for empty fields, and
 * cancellation is checked before each row and before each duplicate query.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
	internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
	{
		private void ValidateTable_dmdept()
		{
			// Paired with LogPhaseEnd at the bottom of the method, which runs even when the table
			// does not exist.
			HealthCheckerFeedback.LogPhaseStart("Table dmdept", "dmdept", "Departments");
			if(Database.DoesTableExist("dmdept"))
			{
				// Only columns found here are checked, so a table missing a column simply skips
				// that column's checks.
				string[] aryFields = Database.GetAllFieldNames("dmdept", "");
				List<string> arrIgnoreFields = new List<string>();
				List<KeyValuePair<int, string>> arrDateEvaluations = new List<KeyValuePair<int, string>>();
				List<KeyValuePair<int, string>> arrLogExtras = new List<KeyValuePair<int, string>>();

				#region Check for unexpected values
				// A field in this list is only test-read for each row to catch values the provider
				// cannot convert; id is added only when the MANDATORY rule is enabled.
				if(DoCheckRule(HealthCheckerRuleTypes.MANDATORY) && aryFields.Contains("id")) arrIgnoreFields.Add("id");
				// The + 1 shifts each field's position past the recno column that the scan query
				// puts at ordinal 0; for example, a field at index 2 in aryFields is read from
				// ordinal 3.
				if(DoCheckRule(HealthCheckerRuleTypes.DATE) && aryFields.Contains("datecreated")) arrDateEvaluations.Add(new KeyValuePair<int, string>(aryFields.GetArrayIndex("datecreated") + 1, "datecreated"));
				if(DoCheckRule(HealthCheckerRuleTypes.DATE) && aryFields.Contains("datemodified")) arrDateEvaluations.Add(new KeyValuePair<int, string>(aryFields.GetArrayIndex("datemodified") + 1, "datemodified"));
				// Columns for the empty-value checks are collected whatever the rules are; the
				// BLANKS rule is tested per row inside the switch below.
				if(aryFields.Contains("id")) arrLogExtras.Add(new KeyValuePair<int, string>(aryFields.GetArrayIndex("id") + 1, "id"));
				if(aryFields.Contains("datecreated")) arrLogExtras.Add(new KeyValuePair<int, string>(aryFields.GetArrayIndex("datecreated") + 1, "datecreated"));
				if(aryFields.Contains("datemodified")) arrLogExtras.Add(new KeyValuePair<int, string>(aryFields.GetArrayIndex("datemodified") + 1, "datemodified"));
				if(aryFields.Contains("state")) arrLogExtras.Add(new KeyValuePair<int, string>(aryFields.GetArrayIndex("state") + 1, "state"));
				if(aryFields.Contains("code")) arrLogExtras.Add(new KeyValuePair<int, string>(aryFields.GetArrayIndex("code") + 1, "code"));
				if(aryFields.Contains("descript")) arrLogExtras.Add(new KeyValuePair<int, string>(aryFields.GetArrayIndex("descript") + 1, "descript"));
				if(arrIgnoreFields.Count > 0 || arrDateEvaluations.Count > 0 || arrLogExtras.Count > 0)
				{
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
					HealthCheckerFeedback.LogStartTime("DHC.Table.dmdept,Summary,Invalid values");
					// Full table scan with the record number prepended; if the reader comes back
					// null, the scan is skipped but the start and end times are still logged.
					System.Data.OleDb.OleDbDataReader rowFields = Database.GetDataReader("SELECT RecNo() as recno, * FROM dmdept", "dmdept", "");
					if(rowFields != null)
					{
						int intBatchCount = 0;
						// Passed to each logging call in the scan, it stays true until the first
						// error or warning, then becomes false for the rest of the scan.
						bool blnFirstLog = true;
						int intBatch = 0;
						string strValue = string.Empty;
						while(!HealthCheckerFeedback.Result.ProcessCancelled && rowFields.Read())
						{
							// Rebuilt for each row; it holds fields whose read failed with
							// InvalidOperationException so their empty-value check is skipped for
							// that row.
							List<string> arrSkip = new List<string>();

							foreach(string Field in arrIgnoreFields)
							{
								try
								{
									strValue = rowFields[Field].ToString();
								}
								catch(InvalidOperationException excOp)
								{
									// The message prefix separates a decimal overflow from other
									// invalid reads so the log can give a more specific reason.
									if(excOp.Message.StartsWith("The provider could not determine the Decimal value")) HealthCheckerFeedback.LogTableError("dmdept", rowFields, "Cannot read value from 'dmdept." + Field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "code", "Department Code", blnFirstLog);
									else HealthCheckerFeedback.LogTableError("dmdept", rowFields, "Cannot read value from 'dmdept." + Field + "'. Reason: " + excOp.Message + ".", "code", "Department Code", blnFirstLog);

									arrSkip.Add(Field);
									blnFirstLog = false;
								}
								catch(Exception exc)
								{
									HealthCheckerFeedback.LogTableError("dmdept", rowFields, "Cannot read value from 'dmdept." + Field + "'. Reason: " + exc.Message + ".", "code", "Department Code", blnFirstLog);
									blnFirstLog = false;
								}

								// Counts test-reads, not rows; with only id in the list that is
								// one per row, so a batch message appears after every 100,000 rows
								// and the counter restarts.
								intBatchCount++;
								if(intBatchCount == 100000)
								{
									intBatch++;
									HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", intBatch));
									intBatchCount = 0;
								}
							}

							foreach(KeyValuePair<int, string> Evaluation in arrDateEvaluations)
							{
								// Only non-null dates before 1899 are examined: a year before
								// 1753, such as 1700, is an error, while a year from 1753 to 1898,
								// such as 1800, is only a warning.
								if(!rowFields.IsDBNull(Evaluation.Key) && rowFields.GetDateTime(Evaluation.Key).Year < 1899)
								{
									DateTime dt = rowFields.GetDateTime(Evaluation.Key);
									if(dt.Year < 1753) HealthCheckerFeedback.LogTableError("dmdept", rowFields, "Invalid date '" + dt.ToString("dd/MM/yyyy") + "' in field '" + Evaluation.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
									else HealthCheckerFeedback.LogTableWarning("dmdept", rowFields, "Suspect date '" + dt.ToString("dd/MM/yyyy") + "' in field '" + Evaluation.Value + "'. Very old date encountered.", "id", "Unique ID", true);
								}
							}

							// A state of "2" marks the row as deleted, which turns the empty-field
							// errors below into warnings; without a state column, no row is
							// treated as deleted.
							bool blnIsDeleted = (aryFields.Contains("state") && rowFields["state"].ToString() == "2");

							foreach(KeyValuePair<int, string> Evaluation in arrLogExtras)
							{
								if(!arrSkip.Contains(Evaluation.Value))
								{
									switch(Evaluation.Value)
									{
										case "id":
											if(DoCheckRule(HealthCheckerRuleTypes.BLANKS))
											{
												// Zero counts as an empty id except in a
												// pre-migration check, where only a null id is
												// reported.
												if(rowFields.IsDBNull(Evaluation.Key) || ((rowFields.GetDecimalSafe(Evaluation.Key) == 0) && !IsPreMigrationHealthCheck))
												{
													if(blnIsDeleted) HealthCheckerFeedback.LogTableWarning("dmdept", rowFields, "Field 'dmdept.id' value is empty but should have a value", "code", "Department Code", blnFirstLog);
													else HealthCheckerFeedback.LogTableError("dmdept", rowFields, "Field 'dmdept.id' value is empty but should have a value", "code", "Department Code", blnFirstLog);
													blnFirstLog = false;
												}
											}
											break;
										case "datecreated":
											if(DoCheckRule(HealthCheckerRuleTypes.BLANKS))
											{
												// A date equal to VariantBlankDate is treated the
												// same as null.
												if(rowFields.IsDBNull(Evaluation.Key) || rowFields.GetDateTime(Evaluation.Key) == this.VariantBlankDate)
												{
													if(blnIsDeleted) HealthCheckerFeedback.LogTableWarning("dmdept", rowFields, "Field 'dmdept.datecreated' value is empty but should have a value", "code", "Department Code", blnFirstLog);
													else HealthCheckerFeedback.LogTableError("dmdept", rowFields, "Field 'dmdept.datecreated' value is empty but should have a value", "code", "Department Code", blnFirstLog);
													blnFirstLog = false;
												}
											}
											break;
										case "datemodified":
											if(DoCheckRule(HealthCheckerRuleTypes.BLANKS))
											{
												if(rowFields.IsDBNull(Evaluation.Key) || rowFields.GetDateTime(Evaluation.Key) == this.VariantBlankDate)
												{
													if(blnIsDeleted) HealthCheckerFeedback.LogTableWarning("dmdept", rowFields, "Field 'dmdept.datemodified' value is empty but should have a value", "code", "Department Code", blnFirstLog);
													else HealthCheckerFeedback.LogTableError("dmdept", rowFields, "Field 'dmdept.datemodified' value is empty but should have a value", "code", "Department Code", blnFirstLog);
													blnFirstLog = false;
												}
											}
											break;
										case "state":
											if(DoCheckRule(HealthCheckerRuleTypes.BLANKS))
											{
												// A state of 0 counts as empty, just like null.
												if(rowFields.IsDBNull(Evaluation.Key) || rowFields.GetInt16Safe(Evaluation.Key) == 0)
												{
													if(blnIsDeleted) HealthCheckerFeedback.LogTableWarning("dmdept", rowFields, "Field 'dmdept.state' value is empty but should have a value", "code", "Department Code", blnFirstLog);
													else HealthCheckerFeedback.LogTableError("dmdept", rowFields, "Field 'dmdept.state' value is empty but should have a value", "code", "Department Code", blnFirstLog);
													blnFirstLog = false;
												}
											}
											break;
										case "code":
											if(DoCheckRule(HealthCheckerRuleTypes.BLANKS))
											{
												// Only an exact empty string counts as blank here.
												if(rowFields.IsDBNull(Evaluation.Key) || rowFields.GetStringSafe(Evaluation.Key) == "")
												{
													if(blnIsDeleted) HealthCheckerFeedback.LogTableWarning("dmdept", rowFields, "Field 'dmdept.code' value is empty but should have a value", "code", "Department Code", blnFirstLog);
													else HealthCheckerFeedback.LogTableError("dmdept", rowFields, "Field 'dmdept.code' value is empty but should have a value", "code", "Department Code", blnFirstLog);
													blnFirstLog = false;
												}
											}
											break;
										case "descript":
											if(DoCheckRule(HealthCheckerRuleTypes.BLANKS))
											{
												if(rowFields.IsDBNull(Evaluation.Key) || rowFields.GetStringSafe(Evaluation.Key) == "")
												{
													if(blnIsDeleted) HealthCheckerFeedback.LogTableWarning("dmdept", rowFields, "Field 'dmdept.descript' value is empty but should have a value", "code", "Department Code", blnFirstLog);
													else HealthCheckerFeedback.LogTableError("dmdept", rowFields, "Field 'dmdept.descript' value is empty but should have a value", "code", "Department Code", blnFirstLog);
													blnFirstLog = false;
												}
											}
											break;
									}
								}
							}
						}
						// Closing the reader frees it before the duplicate queries open their own
						// readers.
						rowFields.Close();
						rowFields = null;
					}
					HealthCheckerFeedback.LogEndTime("DHC.Table.dmdept,Summary,Invalid values");
				}
				#endregion Check for unexpected values

				#region Duplicates
				// Duplicate checks rely on aggregate queries, so they need no row scan and run
				// only under the DUPLICATES rule.
				if(DoCheckRule(HealthCheckerRuleTypes.DUPLICATES))
				{
					HealthCheckerFeedback.LogStartTime("DHC.Table.dmdept,Summary,Duplicates");

					if(!HealthCheckerFeedback.Result.ProcessCancelled &&
						aryFields.Contains("code"))
					{
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

						// Returns one row per code value that appears more than once, with its
						// occurrence count.
						System.Data.OleDb.OleDbDataReader dupCode = Database.GetDataReader("SELECT code, count(*) FROM dmdept GROUP BY code HAVING count(*) > 1", "dmdept", "");
						if(dupCode != null)
						{
							int intBatch = 0;
							while(dupCode.Read())
							{
								// The first-log flag is true for the first duplicate and again
								// after every 100,000 rows, when intBatch wraps back to 0.
								HealthCheckerFeedback.LogTableError("dmdept", dupCode, "Duplicate values '" + dupCode.GetExpression("code") + "' found in 'code'. This should be unique.", "code", "Department Code", (intBatch == 0));
								intBatch++;
								if(intBatch == 100000) intBatch = 0;
							}
							dupCode.Close();
							dupCode = null;
						}
					}

					// Duplicate ids are not checked in a pre-migration check, matching the id rule
					// above that allows zero ids then.
					if(!HealthCheckerFeedback.Result.ProcessCancelled &&
						!IsPreMigrationHealthCheck &&
						aryFields.Contains("id"))
					{
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

						System.Data.OleDb.OleDbDataReader dupId = Database.GetDataReader("SELECT id, count(*) FROM dmdept GROUP BY id HAVING count(*) > 1", "dmdept", "");
						if(dupId != null)
						{
							int intBatch = 0;
							while(dupId.Read())
							{
								// Uses id as the identifying key, unlike the code-based key used
								// in the other messages.
								HealthCheckerFeedback.LogTableError("dmdept", dupId, "Duplicate values '" + dupId.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (intBatch == 0));
								intBatch++;
								if(intBatch == 100000) intBatch = 0;
							}
							dupId.Close();
							dupId = null;
						}
					}

					HealthCheckerFeedback.LogEndTime("DHC.Table.dmdept,Summary,Duplicates");
				}
				#endregion Duplicates
			}
			// Closes the phase opened at the top of the method for every outcome, whether the
			// table is missing, the scan is cancelled or all checks are finished.
			HealthCheckerFeedback.LogPhaseEnd();
		}
	}
}
