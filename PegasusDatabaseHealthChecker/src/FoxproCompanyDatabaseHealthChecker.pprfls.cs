/*
 * Validates the pprfls table, captioned "Supplier Profiles", and reports each finding to
 * HealthCheckerFeedback as a table error or warning. When the table exists, it first builds lists
 * of the columns each enabled rule applies to. It then makes one pass over every row, checking
 * that numeric columns can be read, that dates are in range, that mandatory values are not empty
 * and that numbers are within bounds. Separate queries then look for duplicate id values and for
 * rows whose foreign keys have no match in zxchg or pname. Each step is gated by DoCheckRule and
 * by the shared cancellation flag.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
	internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
	{

		/// <summary>
		/// Takes no arguments and returns nothing; its only output is the feedback log. It reads
		/// the class members Database, IsPreMigrationHealthCheck and VariantBlankDate, so their
		/// values at call time decide which checks run and what counts as blank.
		/// </summary>
		private void ValidateTable_pprfls()
		{
			// Paired with the LogPhaseEnd call at the end of the method, which always runs.
			HealthCheckerFeedback.LogPhaseStart("Table pprfls"
				, "pprfls"
			    , phaseTableCaption: "Supplier Profiles");

			// When pprfls is missing, every check is skipped and only the phase start and end are
			// logged.
			if (Database.DoesTableExist("pprfls"))
			{
                // These names are used only for Contains and GetArrayIndex lookups below. A column
                // absent from the table drops out of every check that names it.
                string[] tableFieldNames = Database.GetAllFieldNames("pprfls");

                #region Field list checks
                // Standard pass ---------------------------------------------------------------------
                // Field checks for "invalid values"
                List<string> integerFields = new List<string>();
				// Each listed column is later read as a string in the row pass, and a failed read
				// is how unreadable or overflowing numeric values are caught. The list stays empty
				// when the FPT_ValueMatchesAllowableRange rule is off.
				if (DoCheckRule(HealthCheckerRuleTypes.FPT_ValueMatchesAllowableRange) && tableFieldNames.Contains("id")) integerFields.Add("id");
				if (DoCheckRule(HealthCheckerRuleTypes.FPT_ValueMatchesAllowableRange) && tableFieldNames.Contains("pc_defpay")) integerFields.Add("pc_defpay");
				if (DoCheckRule(HealthCheckerRuleTypes.FPT_ValueMatchesAllowableRange) && tableFieldNames.Contains("pc_defrfd")) integerFields.Add("pc_defrfd");
				if (DoCheckRule(HealthCheckerRuleTypes.FPT_ValueMatchesAllowableRange) && tableFieldNames.Contains("pc_retain")) integerFields.Add("pc_retain");
				if (DoCheckRule(HealthCheckerRuleTypes.FPT_ValueMatchesAllowableRange) && tableFieldNames.Contains("pc_retzoom")) integerFields.Add("pc_retzoom");

                List<KeyValuePair<int, string>> validDateTimeFields = new List<KeyValuePair<int, string>>();
                // Reader ordinals are the column's position in tableFieldNames plus one, because
                // the row query puts recno first. For example, if datecreated is at index 1 in the
                // field list, it is read at ordinal 2. This relies on the field list being in the
                // same order as the columns of SELECT *.
                if (DoCheckRule(HealthCheckerRuleTypes.FPT_DatesWithin_SQLToAccess) && tableFieldNames.Contains("datecreated")) validDateTimeFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
				if (DoCheckRule(HealthCheckerRuleTypes.FPT_DatesWithin_SQLToAccess) && tableFieldNames.Contains("datemodified")) validDateTimeFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
				if (DoCheckRule(HealthCheckerRuleTypes.FPT_DatesWithin_SQLToAccess) && tableFieldNames.Contains("pc_lastupd")) validDateTimeFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("pc_lastupd") + 1, "pc_lastupd"));
				
				// Mandatory fields
				List<KeyValuePair<int, string>> mandatoryFields = new List<KeyValuePair<int, string>>();
				// Mandatory entries are added whenever the column exists, regardless of rules. The
				// rule check and the meaning of empty or out of range are decided per column in
				// the switch below.
				if (tableFieldNames.Contains("id" )) mandatoryFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("id") + 1, "id"));
				if (tableFieldNames.Contains("datecreated" )) mandatoryFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));
				if (tableFieldNames.Contains("datemodified" )) mandatoryFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));
				if (tableFieldNames.Contains("state" )) mandatoryFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("state") + 1, "state"));
				if (tableFieldNames.Contains("pc_defpay" )) mandatoryFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("pc_defpay") + 1, "pc_defpay"));
				if (tableFieldNames.Contains("pc_defrfd" )) mandatoryFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("pc_defrfd") + 1, "pc_defrfd"));
				if (tableFieldNames.Contains("pc_retain" )) mandatoryFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("pc_retain") + 1, "pc_retain"));
				if (tableFieldNames.Contains("pc_retzoom" )) mandatoryFields.Add(new KeyValuePair<int, string>(tableFieldNames.GetArrayIndex("pc_retzoom") + 1, "pc_retzoom"));
				#endregion

                // Avoids opening the full-table reader when no column qualifies for any check.
                if (integerFields.Count > 0 || validDateTimeFields.Count > 0 || mandatoryFields.Count > 0)
                {
                    #region Invalids
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    // LogStartTime and LogEndTime take the same key string, so the two calls must
                    // be edited together.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.pprfls,Summary,Invalid values");
                    // The record number comes first, and the ordinals built above depend on that
                    // position. A null reader skips the whole invalid-values pass.
                    OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM pprfls", "pprfls");
                    if (reader != null)
                    {
                        // testCounter counts field reads, not rows. With all five integer columns
                        // present, the first batch message appears after 20000 rows (5 reads ×
                        // 20000 = 100000).
                        int testCounter = 0;
                        // isFirst is true until the first error logged through it, so among
                        // messages that pass isFirst, only the earliest goes out with true.
                        bool isFirst = true;
                        int phaseSeperator = 0;
                        string decTemp = string.Empty;
                        // Cancellation is checked before each row. A cancel stops the scan at a
                        // row boundary and still reaches the reader's Close call.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // Get a list of fields that are incorrect datatype, so we don't have to waste time checking them and re-confirming the problem
                            List<string> fieldErrs = new List<string>();

                            #region Integer
                            foreach (string intField in integerFields)
                            {
                                try
                                {
                                    // The value is read only to force the provider's conversion;
                                    // decTemp is not used afterwards.
                                    decTemp = reader[intField].ToString();
                                }
                                catch(InvalidOperationException intEx)
                                {
                                    // A Decimal the provider cannot convert raises this message
                                    // prefix and gets a "value too large" explanation. Any other
                                    // InvalidOperationException reports the provider's own
                                    // message.
                                    if (intEx.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("pprfls", reader, "Cannot read value from 'pprfls." + intField + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", isFirst);
                                    else
                                        HealthCheckerFeedback.LogTableError("pprfls", reader, "Cannot read value from 'pprfls." + intField + "'. Reason: " + intEx.Message + ".", "id", "Id", isFirst);
                                    // Only this branch records the column in fieldErrs, so for
                                    // this row the switch below skips that column's empty and
                                    // range checks.
                                    fieldErrs.Add(intField);
                                    isFirst = false;
                                }
                                catch(Exception ex)
                                {
                                    // Other exceptions are logged with their message, but the
                                    // column is not added to fieldErrs, so later checks still read
                                    // it.
                                    HealthCheckerFeedback.LogTableError("pprfls", reader, "Cannot read value from 'pprfls." + intField + "'. Reason: " + ex.Message + ".", "id", "Id", isFirst);
                                    isFirst = false;
                                }
                                testCounter++;
                                // Resetting at 100000 makes batch numbers rise by one per 100000
                                // reads: batch 1 after 100000 reads, batch 2 after 200000.
                                if (testCounter == 100000)
                                {
                                    phaseSeperator++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", phaseSeperator));
                                    testCounter = 0;
                                }
                            }
                            #endregion

                            #region Date within range/ Future dates
                            // Null dates are never flagged. Years 1753 to 1898 give a warning and
                            // earlier years an error: 15/06/1700 is an error, 15/06/1850 a
                            // warning, and 01/01/1899 passes. These messages pass true as their
                            // first flag rather than isFirst.
                            foreach (KeyValuePair<int, string> dateField in validDateTimeFields)
                            {
                                // Check that the date is within the range that SQL DATETIME can hold
                                if (!reader.IsDBNull(dateField.Key) && reader.GetDateTime(dateField.Key).Year < 1899)
                                {
                                    DateTime tempDate = reader.GetDateTime(dateField.Key);
                                    if (tempDate.Year < 1753) // sql = 1753
                                        HealthCheckerFeedback.LogTableError("pprfls", reader, "Invalid date '" + tempDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("pprfls", reader, "Suspect date '" + tempDate.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // onHold is true only when state reads as the text "2". It turns the
                            // empty-value findings below from errors into warnings but does not
                            // affect the range checks. Testing Contains first avoids indexing a
                            // column the table lacks.
                            bool onHold = (tableFieldNames.Contains("state") && reader["state"].ToString() == "2");
                            #endregion

                            #region Mandatory fields
                            foreach (KeyValuePair<int, string> mandatoryField in mandatoryFields)
                            {
                                // Columns whose numeric read failed in this row are skipped, so
                                // one bad value is not reported twice.
                                if (!fieldErrs.Contains(mandatoryField.Value))
                                {
                                    switch (mandatoryField.Value)
                                    {
				 				case "id":
				 					if (DoCheckRule(HealthCheckerRuleTypes.FPT_MandatoryNotEmpty))
									    {
										    // && binds tighter than ||, so a null id is always
										    // flagged, while a zero id is flagged only outside a
										    // pre-migration check. IsDBNull short-circuits, so
										    // GetDecimalSafe only sees non-null values.
										    if (reader.IsDBNull(mandatoryField.Key) || reader.GetDecimalSafe(mandatoryField.Key) == 0 && !IsPreMigrationHealthCheck)
										    {
											    if (onHold)
	                                                HealthCheckerFeedback.LogTableWarning("pprfls", reader, "Field 'pprfls.id' value is empty but should have a value", "id", "Id", isFirst);
											    else
	                                                HealthCheckerFeedback.LogTableError("pprfls", reader, "Field 'pprfls.id' value is empty but should have a value", "id", "Id", isFirst);
											    isFirst = false;
										    }
									    }
				 					break;
				 				case "datecreated":
				 					if (DoCheckRule(HealthCheckerRuleTypes.FPT_MandatoryNotEmpty))
									    {
										    // A date counts as empty when it is null or equals the
										    // class's VariantBlankDate value.
										    if (reader.IsDBNull(mandatoryField.Key) || reader.GetDateTime(mandatoryField.Key) == VariantBlankDate)
										    {
											    if (onHold)
	                                                HealthCheckerFeedback.LogTableWarning("pprfls", reader, "Field 'pprfls.datecreated' value is empty but should have a value", "id", "Id", isFirst);
											    else
	                                                HealthCheckerFeedback.LogTableError("pprfls", reader, "Field 'pprfls.datecreated' value is empty but should have a value", "id", "Id", isFirst);
											    isFirst = false;
										    }
									    }
				 					break;
				 				case "datemodified":
				 					if (DoCheckRule(HealthCheckerRuleTypes.FPT_MandatoryNotEmpty))
									    {
										    if (reader.IsDBNull(mandatoryField.Key) || reader.GetDateTime(mandatoryField.Key) == VariantBlankDate)
										    {
											    if (onHold)
	                                                HealthCheckerFeedback.LogTableWarning("pprfls", reader, "Field 'pprfls.datemodified' value is empty but should have a value", "id", "Id", isFirst);
											    else
	                                                HealthCheckerFeedback.LogTableError("pprfls", reader, "Field 'pprfls.datemodified' value is empty but should have a value", "id", "Id", isFirst);
											    isFirst = false;
										    }
									    }
				 					break;
				 				case "state":
				 					if (DoCheckRule(HealthCheckerRuleTypes.FPT_MandatoryNotEmpty))
									    {
										    // state is empty when it is null or reads as zero
										    // through GetInt16Safe. A state of 2 passes here and
										    // only sets onHold.
										    if (reader.IsDBNull(mandatoryField.Key) || reader.GetInt16Safe(mandatoryField.Key) == 0)
										    {
											    if (onHold)
	                                                HealthCheckerFeedback.LogTableWarning("pprfls", reader, "Field 'pprfls.state' value is empty but should have a value", "id", "Id", isFirst);
											    else
	                                                HealthCheckerFeedback.LogTableError("pprfls", reader, "Field 'pprfls.state' value is empty but should have a value", "id", "Id", isFirst);
											    isFirst = false;
										    }
									    }
				 					break;
				 				case "pc_defpay":
				 					// pc_defpay, pc_defrfd, pc_retain and pc_retzoom share one
				 					// pattern: null and zero are skipped, and other values are
				 					// compared against -9 and 99. For example, -10 is reported as
				 					// below the minimum and 100 as above the maximum, while 0 is
				 					// never reported. These run under FPT_MinimumValue and
				 					// FPT_MaximumValue, not FPT_MandatoryNotEmpty, so emptiness is
				 					// not reported for these columns.
				 					if (DoCheckRule(HealthCheckerRuleTypes.FPT_MinimumValue))
									    {
										    if (!reader.IsDBNull(mandatoryField.Key))
										    {
											    decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											    decimal minValue = -9;
											    // value is used only for the zero test and the
											    // message. The bound comparison itself is made by
											    // FieldValueIsLess on the column.
											    if (value != 0 && reader.FieldValueIsLess(mandatoryField.Key, minValue))
											    {
	                                                HealthCheckerFeedback.LogTableError("pprfls", reader, "Field 'pprfls.pc_defpay' value '" + value + "' is less than the allowed minimum value '" + minValue + "' that should be stored in the database field", "id", "Id", isFirst);
											    isFirst = false;
											    }
										    }
									    }
									    // Minimum and maximum are separate rules, so either bound
									    // can be enabled alone; each reads the value again.
									    if (DoCheckRule(HealthCheckerRuleTypes.FPT_MaximumValue))
									    {
										    if (!reader.IsDBNull(mandatoryField.Key))
										    {
											    decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											    decimal maxValue = 99;
											    if (value != 0 && reader.FieldValueIsGreater(mandatoryField.Key, maxValue))
											    {
	                                                HealthCheckerFeedback.LogTableError("pprfls", reader, "Field 'pprfls.pc_defpay' value '" + value + "' is greater than the allowed maximum value '" + maxValue + "' that should be stored in the database field", "id", "Id", isFirst);
											    isFirst = false;
											    }
										    }
									    }
								    break;
				 				case "pc_defrfd":
				 					if (DoCheckRule(HealthCheckerRuleTypes.FPT_MinimumValue))
									    {
										    if (!reader.IsDBNull(mandatoryField.Key))
										    {
											    decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											    decimal minValue = -9;
											    if (value != 0 && reader.FieldValueIsLess(mandatoryField.Key, minValue))
											    {
	                                                HealthCheckerFeedback.LogTableError("pprfls", reader, "Field 'pprfls.pc_defrfd' value '" + value + "' is less than the allowed minimum value '" + minValue + "' that should be stored in the database field", "id", "Id", isFirst);
											    isFirst = false;
											    }
										    }
									    }
									    if (DoCheckRule(HealthCheckerRuleTypes.FPT_MaximumValue))
									    {
										    if (!reader.IsDBNull(mandatoryField.Key))
										    {
											    decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											    decimal maxValue = 99;
											    if (value != 0 && reader.FieldValueIsGreater(mandatoryField.Key, maxValue))
											    {
	                                                HealthCheckerFeedback.LogTableError("pprfls", reader, "Field 'pprfls.pc_defrfd' value '" + value + "' is greater than the allowed maximum value '" + maxValue + "' that should be stored in the database field", "id", "Id", isFirst);
											    isFirst = false;
											    }
										    }
									    }
								    break;
				 				case "pc_retain":
				 					if (DoCheckRule(HealthCheckerRuleTypes.FPT_MinimumValue))
									    {
										    if (!reader.IsDBNull(mandatoryField.Key))
										    {
											    decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											    decimal minValue = -9;
											    if (value != 0 && reader.FieldValueIsLess(mandatoryField.Key, minValue))
											    {
	                                                HealthCheckerFeedback.LogTableError("pprfls", reader, "Field 'pprfls.pc_retain' value '" + value + "' is less than the allowed minimum value '" + minValue + "' that should be stored in the database field", "id", "Id", isFirst);
											    isFirst = false;
											    }
										    }
									    }
									    if (DoCheckRule(HealthCheckerRuleTypes.FPT_MaximumValue))
									    {
										    if (!reader.IsDBNull(mandatoryField.Key))
										    {
											    decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											    decimal maxValue = 99;
											    if (value != 0 && reader.FieldValueIsGreater(mandatoryField.Key, maxValue))
											    {
	                                                HealthCheckerFeedback.LogTableError("pprfls", reader, "Field 'pprfls.pc_retain' value '" + value + "' is greater than the allowed maximum value '" + maxValue + "' that should be stored in the database field", "id", "Id", isFirst);
											    isFirst = false;
											    }
										    }
									    }
								    break;
				 				case "pc_retzoom":
				 					if (DoCheckRule(HealthCheckerRuleTypes.FPT_MinimumValue))
									    {
										    if (!reader.IsDBNull(mandatoryField.Key))
										    {
											    decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											    decimal minValue = -9;
											    if (value != 0 && reader.FieldValueIsLess(mandatoryField.Key, minValue))
											    {
	                                                HealthCheckerFeedback.LogTableError("pprfls", reader, "Field 'pprfls.pc_retzoom' value '" + value + "' is less than the allowed minimum value '" + minValue + "' that should be stored in the database field", "id", "Id", isFirst);
											    isFirst = false;
											    }
										    }
									    }
									    if (DoCheckRule(HealthCheckerRuleTypes.FPT_MaximumValue))
									    {
										    if (!reader.IsDBNull(mandatoryField.Key))
										    {
											    decimal value = reader.GetDecimalSafe(mandatoryField.Key);
											    decimal maxValue = 99;
											    if (value != 0 && reader.FieldValueIsGreater(mandatoryField.Key, maxValue))
											    {
	                                                HealthCheckerFeedback.LogTableError("pprfls", reader, "Field 'pprfls.pc_retzoom' value '" + value + "' is greater than the allowed maximum value '" + maxValue + "' that should be stored in the database field", "id", "Id", isFirst);
											    isFirst = false;
											    }
										    }
									    }
				 					break;
                                    }
                                }
                            }
                            #endregion
                        }
                        // Closing here frees the reader before the duplicate and orphan queries
                        // open their own.
                        reader.Close();
                        reader = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.pprfls,Summary,Invalid values");
                    #endregion
                }

				if (DoCheckRule(HealthCheckerRuleTypes.FPT_UniqueValues))
				{
					HealthCheckerFeedback.LogStartTime("DHC.Table.pprfls,Summary,Duplicates");
					// Cancellation is checked once before the query; the loop over results does
					// not check it.
					if (!HealthCheckerFeedback.Result.ProcessCancelled)
					{
					// Duplicate detection is skipped entirely in a pre-migration check, though its
					// start and end times are still logged.
					if (!IsPreMigrationHealthCheck)
					{
                        if (tableFieldNames.Contains("id"))
						{
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
						// Returns one row per id value that occurs more than once, so an id stored
						// three times yields a single finding.
						OleDbDataReader reader = Database.GetDataReader("SELECT id, count(*) FROM pprfls GROUP BY id HAVING count(*) > 1", "pprfls");
						if (reader != null)
						{
							int phaseSeperator = 0;
							while (reader.Read())
							{
								// phaseSeperator == 0 supplies the first flag. It is true for the
								// 1st finding and again after each reset, so the 100001st finding
								// also goes out as first.
								HealthCheckerFeedback.LogTableError("pprfls", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", phaseSeperator == 0);
								phaseSeperator++;
								if (phaseSeperator == 100000)
								{
									phaseSeperator = 0;
								}
							}
							reader.Close();
							reader = null;
						}
						}
						}
					}
					HealthCheckerFeedback.LogEndTime("DHC.Table.pprfls,Summary,Duplicates");
				}

				if (DoCheckRule(HealthCheckerRuleTypes.FPT_ForeignKeyIntegrity))
				{
					if (!HealthCheckerFeedback.Result.ProcessCancelled)
					{
						// This check needs pc_currncy in pprfls and xc_curr in zxchg. If only
						// xc_curr is missing, the timing is logged but no query runs.
						if (tableFieldNames.Contains("pc_currncy"))
						{
							HealthCheckerFeedback.LogStartTime("DHC.Table.pprfls,zxchg,Orphans");
							HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
							string[] tableXAFieldNames = Database.GetAllFieldNames("zxchg", "pprfls");
							if (tableXAFieldNames.Contains("xc_curr"))
							{
								// The left join keeps every child row, and a null parent.xc_curr
								// means no zxchg row matched. Rows with a blank pc_currncy are
								// excluded, so an unset currency is not reported as an orphan.
								OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM pprfls child LEFT OUTER JOIN zxchg parent on child.pc_currncy == parent.xc_curr where IsNull(parent.xc_curr) and (child.pc_currncy != \"\") ", "pprfls");
								if (reader != null)
								{
									int phaseSeperator = 0;
									while (reader.Read())
									{
										HealthCheckerFeedback.LogTableError("pprfls", reader, "Referential integrity issue. No matching record can be found in 'zxchg' for foreign key '" + reader["pc_currncy"].ToKeyDisplayText() + "'", "id", "Id", phaseSeperator == 0);
										phaseSeperator++;
										if (phaseSeperator == 100000)
										{
											phaseSeperator = 0;
										}
									}
									reader.Close();
									reader = null;
								}
							}
							HealthCheckerFeedback.LogEndTime("DHC.Table.pprfls,zxchg,Orphans");
						}
					}
					if (!HealthCheckerFeedback.Result.ProcessCancelled)
					{
						// Both key columns must exist in pprfls, and pn_account must exist in
						// pname, before the query runs.
						if (tableFieldNames.Contains("pc_account") && tableFieldNames.Contains("pc_code"))
						{
							HealthCheckerFeedback.LogStartTime("DHC.Table.pprfls,pname,Orphans");
							HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
							string[] tablePNFieldNames = Database.GetAllFieldNames("pname", "pprfls");
							if (tablePNFieldNames.Contains("pn_account"))
							{
								// The join matches only when pc_code is blank, and the final
								// clause keeps only blank-pc_code rows, so the or-clause reduces
								// to a non-blank pc_account. For example, a row with pc_account
								// "A1" and blank pc_code is reported when no pname row has
								// pn_account "A1". Rows with a non-blank pc_code are never checked
								// here.
								OleDbDataReader reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM pprfls child LEFT OUTER JOIN pname parent on child.pc_account == parent.pn_account and child.pc_code == \"\" where IsNull(parent.pn_account) and (child.pc_account != \"\" or child.pc_code != \"\") and (child.pc_code == \"\")", "pprfls");
								if (reader != null)
								{
									int phaseSeperator = 0;
									while (reader.Read())
									{
										// The reported key joins pc_account and pc_code with "|",
										// even though pc_code is always blank for these rows.
										HealthCheckerFeedback.LogTableError("pprfls", reader, "Referential integrity issue. No matching record can be found in 'pname' for foreign key '" + reader["pc_account"].ToKeyDisplayText() + "|" + reader["pc_code"].ToKeyDisplayText() + "'", "id", "Id", phaseSeperator == 0);
										phaseSeperator++;
										if (phaseSeperator == 100000)
										{
											phaseSeperator = 0;
										}
									}
									reader.Close();
									reader = null;
								}
							}
							HealthCheckerFeedback.LogEndTime("DHC.Table.pprfls,pname,Orphans");
						}
					}
					// Written after both orphan checks whenever the foreign-key rule is on, even
					// when cancellation or missing columns skipped them.
					HealthCheckerFeedback.LogEndTime("DHC.Table.pprfls,Orphans");
				}
			}
			// Runs on every call, whether or not pprfls exists, closing the phase opened at the
			// start.
			HealthCheckerFeedback.LogPhaseEnd();
		}
	}
}
