using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
	internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
	{
		/// <summary>
		/// Checks the salary history table in three passes: a row-by-row scan for unreadable,
		/// empty, very old or out-of-range values, then a duplicate-id query, then orphan queries
		/// against 'wparm' and 'wname'. If the table is missing, only the phase start and end are
		/// logged.
		/// </summary>
		private void ValidateTable_hsltrn()
		{
			HealthCheckerFeedback.LogPhaseStart("Table hsltrn", "hsltrn", "Salary History");
			if (Database.DoesTableExist("hsltrn"))
			{
				string[] str = Database.GetAllFieldNames("hsltrn", "");
				List<string> strs = new List<string>();
				if (DoCheckRule(HealthCheckerRuleTypes.NonEmptyString))
				{
					if (str.Contains("id"))
					{
						strs.Add("id");
					}
					if (str.Contains("hl_oldsal"))
					{
						strs.Add("hl_oldsal");
					}
					if (str.Contains("hl_salary"))
					{
						strs.Add("hl_salary");
					}
				}
				List<KeyValuePair<int, string>> nums = new List<KeyValuePair<int, string>>();
				if (DoCheckRule(HealthCheckerRuleTypes.NonEmptyDate))
				{
					if (str.Contains("datecreated"))
					{
						nums.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(str, "datecreated"), "datecreated"));
					}
					if (str.Contains("datemodified"))
					{
						nums.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(str, "datemodified"), "datemodified"));
					}
					if (str.Contains("hl_fdate"))
					{
						nums.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(str, "hl_fdate"), "hl_fdate"));
					}
					if (str.Contains("hl_review"))
					{
						nums.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(str, "hl_review"), "hl_review"));
					}
					if (str.Contains("sq_crdate"))
					{
						nums.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(str, "sq_crdate"), "sq_crdate"));
					}
					if (str.Contains("sq_amdate"))
					{
						nums.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(str, "sq_amdate"), "sq_amdate"));
					}
				}
				// This list is filled whenever these columns exist, whatever rules are enabled.
				// The rule for each field is checked inside the scan instead.
				List<KeyValuePair<int, string>> nums1 = new List<KeyValuePair<int, string>>();
				if (str.Contains("id"))
				{
					nums1.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(str, "id"), "id"));
				}
				if (str.Contains("datecreated"))
				{
					nums1.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(str, "datecreated"), "datecreated"));
				}
				if (str.Contains("datemodified"))
				{
					nums1.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(str, "datemodified"), "datemodified"));
				}
				if (str.Contains("state"))
				{
					nums1.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(str, "state"), "state"));
				}
				if (str.Contains("hl_ref"))
				{
					nums1.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(str, "hl_ref"), "hl_ref"));
				}
				if (str.Contains("hl_oldsal"))
				{
					nums1.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(str, "hl_oldsal"), "hl_oldsal"));
				}
				if (str.Contains("hl_salary"))
				{
					nums1.Add(new KeyValuePair<int, string>(HealthCheckerExtensionMethods.GetArrayIndex(str, "hl_salary"), "hl_salary"));
				}
				// The full-table scan runs only if at least one of the listed columns exists.
				if (strs.Count > 0 || nums.Count > 0 || nums1.Count > 0)
				{
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
					HealthCheckerFeedback.LogStartTime("DHC.Table.hsltrn,Summary,Invalid values");
					SqlDataReader dataReader = Database.GetDataReader("SELECT * FROM [hsltrn]", "hsltrn", "");
					if (dataReader != null)
					{
						int num = 0;
						// Starts true and becomes false after the first report in this scan. It is
						// never reset between rows, so only the first logged entry of the whole
						// scan gets true as the last argument.
						bool flag = true;
						int num1 = 0;
						string str1 = string.Empty;
						// Cancellation is checked before each row, so the scan can stop partway
						// through.
						while (!HealthCheckerFeedback.Result.ProcessCancelled && dataReader.Read())
						{
							List<string> strs1 = new List<string>();
							foreach (string str2 in strs)
							{
								try
								{
									// Converting the value to a string makes the provider read it,
									// so an unreadable value, such as a decimal too large to
									// convert, throws here and gets reported.
									str1 = dataReader[str2].ToString();
								}
								catch (InvalidOperationException invalidOperationException)
								{
									if (invalidOperationException.Message.StartsWith("The provider could not determine the Decimal value"))
									{
										HealthCheckerFeedback.LogTableError("hsltrn", dataReader, string.Concat("Cannot read value from 'hsltrn.", str2, "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold."), "id", "Unique ID", flag);
									}
									else
									{
										HealthCheckerFeedback.LogTableError("hsltrn", dataReader, string.Concat("Cannot read value from 'hsltrn.", str2, "'. Reason: ", invalidOperationException.Message, "."), "id", "Unique ID", flag);
									}
									// Only columns that failed with InvalidOperationException are
									// recorded here, and the empty and range checks below skip
									// them. A column that failed with any other exception is not
									// recorded, so those checks still run on it.
									strs1.Add(str2);
									flag = false;
								}
								catch (Exception exception)
								{
									HealthCheckerFeedback.LogTableError("hsltrn", dataReader, string.Concat("Cannot read value from 'hsltrn.", str2, "'. Reason: ", exception.Message, "."), "id", "Unique ID", flag);
									flag = false;
								}
								// This counts column reads, not rows. With three string columns,
								// the batch message comes about every 33,334 rows.
								num++;
								if (num == 100000)
								{
									num1++;
									HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", num1));
									num = 0;
								}
							}
							foreach (KeyValuePair<int, string> num2 in nums)
							{
								// Only non-null dates with a year before 1899 get past this line.
								// A year before 1753 is logged as an error, because 01/01/1753 is
								// the lowest value SQL Server's datetime type holds. A year from
								// 1753 to 1898 is logged as a warning. For example, 1700 gives an
								// error and 1850 gives a warning.
								if (dataReader.IsDBNull(num2.Key) || dataReader.GetDateTime(num2.Key).Year >= 1899)
								{
									continue;
								}
								System.DateTime dateTime = dataReader.GetDateTime(num2.Key);
								if (dateTime.Year < 1753)
								{
									HealthCheckerFeedback.LogTableError("hsltrn", dataReader, string.Concat("Invalid date '", dateTime.ToString("dd/MM/yyyy"), "' in field '", num2.Value, "'. Cannot have a date prior to 01/01/1753."), "id", "Unique ID", true);
								}
								else
								{
									HealthCheckerFeedback.LogTableWarning("hsltrn", dataReader, string.Concat("Suspect date '", dateTime.ToString("dd/MM/yyyy"), "' in field '", num2.Value, "'. Very old date encountered."), "id", "Unique ID", true);
								}
							}
							// Rows whose 'state' is "2" have their empty-value problems logged as
							// warnings instead of errors. If the table has no 'state' column, this
							// is always false.
							bool flag1 = (!str.Contains("state") ? false : dataReader["state"].ToString() == "2");
							foreach (KeyValuePair<int, string> num3 in nums1)
							{
								if (strs1.Contains(num3.Value))
								{
									continue;
								}
								string value = num3.Value;
								if (value == null)
								{
									continue;
								}
								switch (value)
								{
									case "id":
									{
										if (!DoCheckRule(HealthCheckerRuleTypes.NonEmptyInt))
										{
											continue;
										}
										if (dataReader.IsDBNull(num3.Key))
										{
											if (flag1)
											{
												HealthCheckerFeedback.LogTableWarning("hsltrn", dataReader, "Field 'hsltrn.id' value is empty but should have a value", "id", "Unique ID", flag);
											}
											else
											{
												HealthCheckerFeedback.LogTableError("hsltrn", dataReader, "Field 'hsltrn.id' value is empty but should have a value", "id", "Unique ID", flag);
											}
											flag = false;
											continue;
										}
										else if (!(dataReader.GetInt32Safe(num3.Key) == 0) || IsPreMigrationHealthCheck)
										{
											continue;
										}
										if (flag1)
										{
											HealthCheckerFeedback.LogTableWarning("hsltrn", dataReader, "Field 'hsltrn.id' value is empty but should have a value", "id", "Unique ID", flag);
										}
										else
										{
											HealthCheckerFeedback.LogTableError("hsltrn", dataReader, "Field 'hsltrn.id' value is empty but should have a value", "id", "Unique ID", flag);
										}
										flag = false;
										continue;
									}
									case "datecreated":
									{
										if (!DoCheckRule(HealthCheckerRuleTypes.NonEmptyInt))
										{
											continue;
										}
										// A date equal to VariantBlankDate counts as empty, the
										// same as null.
										if (dataReader.IsDBNull(num3.Key) || dataReader.GetDateTime(num3.Key) == VariantBlankDate)
										{
											if (flag1)
											{
												HealthCheckerFeedback.LogTableWarning("hsltrn", dataReader, "Field 'hsltrn.datecreated' value is empty but should have a value", "id", "Unique ID", flag);
											}
											else
											{
												HealthCheckerFeedback.LogTableError("hsltrn", dataReader, "Field 'hsltrn.datecreated' value is empty but should have a value", "id", "Unique ID", flag);
											}
											flag = false;
											continue;
										}
										else
										{
											continue;
										}
									}
									case "datemodified":
									{
										if (!DoCheckRule(HealthCheckerRuleTypes.NonEmptyInt))
										{
											continue;
										}
										if (dataReader.IsDBNull(num3.Key) || dataReader.GetDateTime(num3.Key) == VariantBlankDate)
										{
											if (flag1)
											{
												HealthCheckerFeedback.LogTableWarning("hsltrn", dataReader, "Field 'hsltrn.datemodified' value is empty but should have a value", "id", "Unique ID", flag);
											}
											else
											{
												HealthCheckerFeedback.LogTableError("hsltrn", dataReader, "Field 'hsltrn.datemodified' value is empty but should have a value", "id", "Unique ID", flag);
											}
											flag = false;
											continue;
										}
										else
										{
											continue;
										}
									}
									case "state":
									{
										if (!DoCheckRule(HealthCheckerRuleTypes.NonEmptyInt))
										{
											continue;
										}
										// A state of 0 counts as empty.
										if (dataReader.IsDBNull(num3.Key) || dataReader.GetInt16Safe(num3.Key) == 0)
										{
											if (flag1)
											{
												HealthCheckerFeedback.LogTableWarning("hsltrn", dataReader, "Field 'hsltrn.state' value is empty but should have a value", "id", "Unique ID", flag);
											}
											else
											{
												HealthCheckerFeedback.LogTableError("hsltrn", dataReader, "Field 'hsltrn.state' value is empty but should have a value", "id", "Unique ID", flag);
											}
											flag = false;
											continue;
										}
										else
										{
											continue;
										}
									}
									case "hl_ref":
									{
										if (!DoCheckRule(HealthCheckerRuleTypes.NonEmptyInt))
										{
											continue;
										}
										// An empty string counts as empty, the same as null.
										if (dataReader.IsDBNull(num3.Key) || dataReader.GetStringSafe(num3.Key) == "")
										{
											if (flag1)
											{
												HealthCheckerFeedback.LogTableWarning("hsltrn", dataReader, "Field 'hsltrn.hl_ref' value is empty but should have a value", "id", "Unique ID", flag);
											}
											else
											{
												HealthCheckerFeedback.LogTableError("hsltrn", dataReader, "Field 'hsltrn.hl_ref' value is empty but should have a value", "id", "Unique ID", flag);
											}
											flag = false;
											continue;
										}
										else
										{
											continue;
										}
									}
									case "hl_oldsal":
									{
										if (DoCheckRule(HealthCheckerRuleTypes.MinDecimalValue))
										{
											if (!dataReader.IsDBNull(num3.Key))
											{
												decimal decimalSafe = dataReader.GetDecimalSafe(num3.Key);
												decimal num8 = new decimal(-999999999);
												// Zero is never range-checked. Values below
												// -999999999 give a warning only. This lower bound
												// is not the negative of the upper bound of
												// 9999999999.
												if (decimalSafe != new decimal(0) && dataReader.FieldValueIsLess<decimal>(num3.Key, num8))
												{
													HealthCheckerFeedback.LogTableWarning("hsltrn", dataReader, string.Format("Field 'hsltrn.hl_oldsal' value '{0}' is less than the expected minimum value '-999999999' for this field", decimalSafe), "id", "Unique ID", flag);
													flag = false;
												}
											}
										}
										if (!DoCheckRule(HealthCheckerRuleTypes.MaxDecimalValue))
										{
											continue;
										}
										if (!dataReader.IsDBNull(num3.Key))
										{
											decimal num9 = dataReader.GetDecimalSafe(num3.Key);
											decimal num10 = new decimal(9999999999L);
											if (num9 != new decimal(0) && dataReader.FieldValueIsGreater<decimal>(num3.Key, num10))
											{
												HealthCheckerFeedback.LogTableWarning("hsltrn", dataReader, string.Format("Field 'hsltrn.hl_oldsal' value '{0}' is greater than the expected maximum value '9999999999' for this field", num9), "id", "Unique ID", flag);
												flag = false;
												continue;
											}
											else
											{
												continue;
											}
										}
										else
										{
											continue;
										}
									}
									case "hl_salary":
									{
										if (DoCheckRule(HealthCheckerRuleTypes.MinDecimalValue))
										{
											if (!dataReader.IsDBNull(num3.Key))
											{
												decimal num4 = dataReader.GetDecimalSafe(num3.Key);
												decimal num5 = new decimal(-999999999);
												// Same bounds as 'hl_oldsal': zero is skipped, the
												// minimum is -999999999 and the maximum is
												// 9999999999, and a breach gives a warning only.
												if (num4 != new decimal(0) && dataReader.FieldValueIsLess<decimal>(num3.Key, num5))
												{
													HealthCheckerFeedback.LogTableWarning("hsltrn", dataReader, string.Format("Field 'hsltrn.hl_salary' value '{0}' is less than the expected minimum value '-999999999' for this field", num4), "id", "Unique ID", flag);
													flag = false;
												}
											}
										}
										if (!DoCheckRule(HealthCheckerRuleTypes.MaxDecimalValue))
										{
											continue;
										}
										if (!dataReader.IsDBNull(num3.Key))
										{
											decimal num6 = dataReader.GetDecimalSafe(num3.Key);
											decimal num7 = new decimal(9999999999L);
											if (num6 != new decimal(0) && dataReader.FieldValueIsGreater<decimal>(num3.Key, num7))
											{
												HealthCheckerFeedback.LogTableWarning("hsltrn", dataReader, string.Format("Field 'hsltrn.hl_salary' value '{0}' is greater than the expected maximum value '9999999999' for this field", num6), "id", "Unique ID", flag);
												flag = false;
												continue;
											}
											else
											{
												continue;
											}
										}
										else
										{
											continue;
										}
									}
									default:
									{
										continue;
									}
								}
							}
						}
						// The reader is closed before the duplicate and orphan queries open their
						// own readers.
						dataReader.Close();
						dataReader = null;
					}
					HealthCheckerFeedback.LogEndTime("DHC.Table.hsltrn,Summary,Invalid values");
				}
				if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
				{
					HealthCheckerFeedback.LogStartTime("DHC.Table.hsltrn,Summary,Duplicates");
					// Duplicates are not checked in a pre-migration check.
					if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && str.Contains("id"))
					{
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
						// Each id that appears more than once is returned once, so each duplicate
						// value is reported once, not once per row.
						SqlDataReader sqlDataReader = Database.GetDataReader("SELECT [id], count(*) FROM [hsltrn] GROUP BY [id] HAVING count(*) > 1", "hsltrn", "");
						if (sqlDataReader != null)
						{
							int num = 0;
							while (sqlDataReader.Read())
							{
								// The last argument is true for the first entry and again after
								// every 100,000 entries, because the counter goes back to 0 at
								// that point.
								HealthCheckerFeedback.LogTableError("hsltrn", sqlDataReader, string.Concat("Duplicate values '", sqlDataReader.GetExpression("id"), "' found in 'id'. This should be unique."), "id", "Unique ID", num == 0);
								num++;
								if (num != 100000)
								{
									continue;
								}
								num = 0;
							}
							sqlDataReader.Close();
							sqlDataReader = null;
						}
					}
					HealthCheckerFeedback.LogEndTime("DHC.Table.hsltrn,Summary,Duplicates");
				}
				if (DoCheckRule(HealthCheckerRuleTypes.OrphanedRecords))
				{
					if (!HealthCheckerFeedback.Result.ProcessCancelled && str.Contains("hl_group"))
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.hsltrn,wparm,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
						string[] strArrays = Database.GetAllFieldNames("wparm", "hsltrn");
						// The orphan query runs only if the parent table has the matching key
						// column. Otherwise this check is skipped without a report.
						if (strArrays.Contains("wp_group"))
						{
							// Rows with a blank 'hl_group' are not reported, and neither are rows
							// where it is NULL, because NULL <> '' is not true in SQL.
							SqlDataReader dataReader1 = Database.GetDataReader("SELECT child.* FROM [hsltrn] child LEFT OUTER JOIN [wparm] parent on child.[hl_group] = parent.[wp_group] where parent.[wp_group] is null and (child.[hl_group] <> '') ", "hsltrn", "");
							if (dataReader1 != null)
							{
								int num1 = 0;
								while (dataReader1.Read())
								{
									HealthCheckerFeedback.LogTableError("hsltrn", dataReader1, "Referential integrity issue. No matching record can be found in 'wparm' for foreign key '" + dataReader1["hl_group"].ToKeyDisplayText() + "'", "id", "Unique ID", num1 == 0);
									num1++;
									if (num1 != 100000)
									{
										continue;
									}
									num1 = 0;
								}
								dataReader1.Close();
								dataReader1 = null;
							}
						}
						HealthCheckerFeedback.LogEndTime("DHC.Table.hsltrn,wparm,Orphans");
					}
					if (!HealthCheckerFeedback.Result.ProcessCancelled && str.Contains("hl_ref"))
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.hsltrn,wname,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
						string[] strArrays1 = Database.GetAllFieldNames("wname", "hsltrn");
						if (strArrays1.Contains("wn_ref"))
						{
							// As with 'hl_group', a blank or NULL 'hl_ref' is not reported as an
							// orphan, because the empty check in the scan covers it.
							SqlDataReader sqlDataReader1 = Database.GetDataReader("SELECT child.* FROM [hsltrn] child LEFT OUTER JOIN [wname] parent on child.[hl_ref] = parent.[wn_ref] where parent.[wn_ref] is null and (child.[hl_ref] <> '') ", "hsltrn", "");
							if (sqlDataReader1 != null)
							{
								int num2 = 0;
								while (sqlDataReader1.Read())
								{
									HealthCheckerFeedback.LogTableError("hsltrn", sqlDataReader1, "Referential integrity issue. No matching record can be found in 'wname' for foreign key '" + sqlDataReader1["hl_ref"].ToKeyDisplayText() + "'", "id", "Unique ID", num2 == 0);
									num2++;
									if (num2 != 100000)
									{
										continue;
									}
									num2 = 0;
								}
								sqlDataReader1.Close();
								sqlDataReader1 = null;
							}
						}
						HealthCheckerFeedback.LogEndTime("DHC.Table.hsltrn,wname,Orphans");
					}
					HealthCheckerFeedback.LogEndTime("DHC.Table.hsltrn,Orphans");
				}
			}
			HealthCheckerFeedback.LogPhaseEnd();
		}
	}
}
