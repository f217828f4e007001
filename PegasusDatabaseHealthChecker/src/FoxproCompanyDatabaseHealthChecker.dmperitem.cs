using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.OleDb;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{	
	internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
	{
		/// <summary>
		/// Checks the period/item link table row by row for unreadable values, old dates, empty
		/// required values and out-of-range numbers, then checks for duplicate ids. Which checks
		/// run depends on the rule set, and the scan stops between rows when the process is
		/// cancelled.
		/// </summary>
		private void ValidateTable_dmperitem()
		{			
			HealthCheckerFeedback.LogPhaseStart("Table dmperitem", "dmperitem", "Period / Item links");
            // When the table is absent, every check is skipped, but the phase is still closed at
            // the end.
            if (Database.DoesTableExist("dmperitem"))
			{
				// Only fields that exist in the table are added to each list below, so older table
				// layouts with fewer columns are checked without failing on a missing name.
				string[] fields = Database.GetAllFieldNames("dmperitem", "");				
				// These fields are only read as text to find values the provider cannot read, such
				// as a decimal too large for its column.
				List<string> objectCharFields = new List<string>();
				if (DoCheckRule(HealthCheckerRuleTypes.DefaultMaximumLengthCheck))
				if (fields.Contains("id")) objectCharFields.Add("id");
				if (DoCheckRule(HealthCheckerRuleTypes.DefaultMaximumLengthCheck))
				if (fields.Contains("peritemid")) objectCharFields.Add("peritemid");
				if (DoCheckRule(HealthCheckerRuleTypes.DefaultMaximumLengthCheck))
				if (fields.Contains("servperid")) objectCharFields.Add("servperid");
				if (DoCheckRule(HealthCheckerRuleTypes.DefaultMaximumLengthCheck))
				if (fields.Contains("servitemid")) objectCharFields.Add("servitemid");
				if (DoCheckRule(HealthCheckerRuleTypes.DefaultMaximumLengthCheck))
				if (fields.Contains("value")) objectCharFields.Add("value");
				if (DoCheckRule(HealthCheckerRuleTypes.DefaultMaximumLengthCheck))
				if (fields.Contains("billedby")) objectCharFields.Add("billedby");
				if (DoCheckRule(HealthCheckerRuleTypes.DefaultMaximumLengthCheck))
				if (fields.Contains("fcrate")) objectCharFields.Add("fcrate");
				if (DoCheckRule(HealthCheckerRuleTypes.DefaultMaximumLengthCheck))
				if (fields.Contains("fcdec")) objectCharFields.Add("fcdec");
				if (DoCheckRule(HealthCheckerRuleTypes.DefaultMaximumLengthCheck))
				if (fields.Contains("fcvalue")) objectCharFields.Add("fcvalue");
				// The ordinals in the date and numeric lists are the field index plus one, because
				// the query puts recno in column 0 ahead of the table's own columns. For example,
				// a field at index 2 in fields is read from reader column 3.
				var dateTimeFields = new List<KeyValuePair<int, string>>();
				if (DoCheckRule(HealthCheckerRuleTypes.DateValidation))
				if (fields.Contains("datecreated")) dateTimeFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
				if (DoCheckRule(HealthCheckerRuleTypes.DateValidation))
				if (fields.Contains("datemodified")) dateTimeFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
				if (DoCheckRule(HealthCheckerRuleTypes.DateValidation))
				if (fields.Contains("billdate")) dateTimeFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("billdate") + 1, "billdate"));
			    // The numeric list is built whatever rule set is chosen. Each case below checks
			    // its own rule before reporting.
			    var numericalFields = new List<KeyValuePair<int, string>>();
				if (fields.Contains("id")) numericalFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("id") + 1, "id"));
				if (fields.Contains("datecreated")) numericalFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
				if (fields.Contains("datemodified")) numericalFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
				if (fields.Contains("state")) numericalFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("state") + 1, "state"));
				if (fields.Contains("value")) numericalFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("value") + 1, "value"));
				if (fields.Contains("fcrate")) numericalFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("fcrate") + 1, "fcrate"));
				if (fields.Contains("fcdec")) numericalFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("fcdec") + 1, "fcdec"));
				if (fields.Contains("fcvalue")) numericalFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("fcvalue") + 1, "fcvalue"));
				// The table is only scanned when at least one list has a field to check.
				if (objectCharFields.Count > 0 || dateTimeFields.Count > 0 ||  numericalFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmperitem,Summary,Invalid values");
                    // RecNo() is selected so that each logged row can be identified by its record
                    // number.
                    OleDbDataReader dataReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM dmperitem", "dmperitem", "");
					if(dataReader != null)
					{
						int batchCount = 0;
						// The header is printed with the first row logged and is then turned off
						// for the rest of the scan.
						bool showHeader = true;
						int loopCount = 0;
						string fieldContent = string.Empty;

						// Cancellation is checked before each row, so a cancelled scan stops with
						// the rows already reported kept.
						while (!HealthCheckerFeedback.Result.ProcessCancelled && dataReader.Read())
                        {							
							// This list holds the fields whose read failed on the current row. The
							// numeric checks for this row skip those fields.
							var errorFields = new List<string>();

							foreach (string objectField in objectCharFields)
							{
								try // to check for "The provider could not determine the Decimal value." or other read failures
								{									
									fieldContent = dataReader[objectField].ToString();
								}
								catch (System.InvalidOperationException ex)
								{
									// This provider message usually means the stored number has
									// more digits than the column allows, so the message gives
									// that cause instead of the raw text.
									if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
										HealthCheckerFeedback.LogTableError("dmperitem", dataReader, "Cannot read value from 'dmperitem." + objectField + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", showHeader);
									else
										HealthCheckerFeedback.LogTableError("dmperitem", dataReader, "Cannot read value from 'dmperitem." + objectField + "'. Reason: " + ex.Message + ".", "id", "Id", showHeader);

									// Only this failure type adds the field to errorFields. A
									// field that fails with any other exception is still passed to
									// the numeric checks.
									errorFields.Add(objectField);

									showHeader = false;
								}
								catch (System.Exception e)
								{
									HealthCheckerFeedback.LogTableError("dmperitem", dataReader, "Cannot read value from 'dmperitem." + objectField + "'. Reason: " + e.Message + ".", "id", "Id", showHeader);

									showHeader = false;
								}

								// The counter counts field reads, not rows. With 9 text fields, a
								// batch message appears about every 11,112 rows.
								loopCount++;

								if (loopCount == 100000)
								{
									batchCount++;
									HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCount));
									loopCount = 0;
								}
							}

							foreach (KeyValuePair<int, string> dateTimeField in dateTimeFields)
							{
								// A date is only looked at when its year is before 1899. Dates
								// from 1753 to 1898 get a warning, and dates before 1753 get an
								// error.
								if (!dataReader.IsDBNull(dateTimeField.Key) && dataReader.GetDateTime(dateTimeField.Key).Year < 1899)
								{
									var invalidDate = dataReader.GetDateTime(dateTimeField.Key);

									if (invalidDate.Year < 1753)
									{									
										// These date messages always print a header, whatever
										// showHeader holds.
										HealthCheckerFeedback.LogTableError("dmperitem", dataReader, "Invalid date '" + invalidDate.ToString("dd/MM/yyyy") + "' in field '" + dateTimeField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
									}
									else
									{									
										HealthCheckerFeedback.LogTableWarning("dmperitem", dataReader, "Suspect date '" + invalidDate.ToString("dd/MM/yyyy") + "' in field '" + dateTimeField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
									}
								}
							}

							// A state of "2" marks a row from a bulk import. For these rows, empty
							// required values are logged as warnings instead of errors.
							var bulkIMportFileRow = (fields.Contains ("state") && dataReader["state"].ToString() == "2");

							foreach (KeyValuePair<int, string> numericalField in numericalFields)
                            {
                                // Fields that failed to read are not checked again here, so one
                                // bad value gives a single message.
                                if (!errorFields.Contains(numericalField.Value))
                                {
                                    switch (numericalField.Value.ToLower())
                                    {
                                        case "id":
											if (DoCheckRule(HealthCheckerRuleTypes.ValidateNullNoDefault))
											{											
												// The && binds tighter than the ||. A null id is
												// always reported, but a zero id is only reported
												// when this is not a pre-migration check.
												if (dataReader.IsDBNull(numericalField.Key) || dataReader.GetDecimalSafe(numericalField.Key) == 0 && !IsPreMigrationHealthCheck)
                                            {
                                                if (bulkIMportFileRow)
													HealthCheckerFeedback.LogTableWarning("dmperitem", dataReader, "Field 'dmperitem.id' value is empty but should have a value", "id", "Id", showHeader);
												else
													HealthCheckerFeedback.LogTableError("dmperitem", dataReader, "Field 'dmperitem.id' value is empty but should have a value", "id", "Id", showHeader);
												showHeader = false;
											}
											}
                                            break;

                                        case "datecreated":
											if (DoCheckRule(HealthCheckerRuleTypes.ValidateNullNoDefault))
											{											
												// A date equal to VariantBlankDate counts as empty,
												// the same as null.
												if (dataReader.IsDBNull(numericalField.Key) || dataReader.GetDateTime(numericalField.Key) == VariantBlankDate)
                                            {
                                                if (bulkIMportFileRow)
													HealthCheckerFeedback.LogTableWarning("dmperitem", dataReader, "Field 'dmperitem.datecreated' value is empty but should have a value", "id", "Id", showHeader);
												else
													HealthCheckerFeedback.LogTableError("dmperitem", dataReader, "Field 'dmperitem.datecreated' value is empty but should have a value", "id", "Id", showHeader);
												showHeader = false;
											}
											}
                                            break;

                                        case "datemodified":
											if (DoCheckRule(HealthCheckerRuleTypes.ValidateNullNoDefault))
											{											
												if (dataReader.IsDBNull(numericalField.Key) || dataReader.GetDateTime(numericalField.Key) == VariantBlankDate)
                                            {
                                                if (bulkIMportFileRow)
													HealthCheckerFeedback.LogTableWarning("dmperitem", dataReader, "Field 'dmperitem.datemodified' value is empty but should have a value", "id", "Id", showHeader);
												else
													HealthCheckerFeedback.LogTableError("dmperitem", dataReader, "Field 'dmperitem.datemodified' value is empty but should have a value", "id", "Id", showHeader);
												showHeader = false;
											}
											}
                                            break;

                                        case "state":
											if (DoCheckRule(HealthCheckerRuleTypes.ValidateNullNoDefault))
											{											
												// A state of zero counts as empty.
												if (dataReader.IsDBNull(numericalField.Key) || dataReader.GetInt16Safe(numericalField.Key) == 0)
                                            {
                                                if (bulkIMportFileRow)
													HealthCheckerFeedback.LogTableWarning("dmperitem", dataReader, "Field 'dmperitem.state' value is empty but should have a value", "id", "Id", showHeader);
												else
													HealthCheckerFeedback.LogTableError("dmperitem", dataReader, "Field 'dmperitem.state' value is empty but should have a value", "id", "Id", showHeader);
												showHeader = false;
											}
											}
                                            break;

                                        case "value":
											if (DoCheckRule(HealthCheckerRuleTypes.ValidateLessThanExpectedMinimum))
											{
												if (!dataReader.IsDBNull(numericalField.Key))
												{
													decimal fieldValue = dataReader.GetDecimalSafe(numericalField.Key);
													// The minimum and maximum are not symmetric here.
													// The minimum is -99999999999 (11 nines) and the
													// maximum is 999999999999 (12 nines), so
													// -100000000000 gets a warning but 100000000000 does
													// not.
													decimal minimumExpected = -99999999999;

													// Zero is never checked against the limits. A null
													// value is skipped before any read.
													if (fieldValue != 0 && dataReader.FieldValueIsLess(numericalField.Key, minimumExpected))
													{
														// Values outside the expected range for value and
														// fcrate are logged as warnings only.
														HealthCheckerFeedback.LogTableWarning("dmperitem", dataReader, string.Format("Field 'dmperitem.value' value '{0}' is less than the expected minimum value '-99999999999' for this field", fieldValue), "id", "Id", showHeader);
														showHeader = false;
													}
												}
											}

											if (DoCheckRule(HealthCheckerRuleTypes.ValidateMoreThanExpectedMaximum))
											{
												if (!dataReader.IsDBNull(numericalField.Key))
												{
													decimal fieldValue = dataReader.GetDecimalSafe(numericalField.Key);
													decimal maximumExpected = 999999999999;

													if (fieldValue != 0 && dataReader.FieldValueIsGreater(numericalField.Key, maximumExpected))
													{
														HealthCheckerFeedback.LogTableWarning("dmperitem", dataReader, string.Format("Field 'dmperitem.value' value '{0}' is greater than the expected maximum value '999999999999' for this field", fieldValue), "id", "Id", showHeader);
														showHeader = false;
													}
												}
                                            }
                                            break;

                                        case "fcrate":
											if (DoCheckRule(HealthCheckerRuleTypes.ValidateLessThanExpectedMinimum))
											{											
												if (!dataReader.IsDBNull(numericalField.Key))
												{
													decimal fieldValue = dataReader.GetDecimalSafe(numericalField.Key);
													// The fcrate range is -9999999999 (10 nines) to
													// 99999999999 (11 nines).
													decimal minimumExpected = -9999999999;

													if (fieldValue != 0 && dataReader.FieldValueIsLess(numericalField.Key, minimumExpected))
													{
														HealthCheckerFeedback.LogTableWarning("dmperitem", dataReader, string.Format("Field 'dmperitem.fcrate' value '{0}' is less than the expected minimum value '-9999999999' for this field", fieldValue), "id", "Id", showHeader);
														showHeader = false;
													}
												}
											}

											if (DoCheckRule(HealthCheckerRuleTypes.ValidateMoreThanExpectedMaximum))
											{											
												if (!dataReader.IsDBNull(numericalField.Key))
												{
													decimal fieldValue = dataReader.GetDecimalSafe(numericalField.Key);
													decimal maximumExpected = 99999999999;

													if (fieldValue != 0 && dataReader.FieldValueIsGreater(numericalField.Key, maximumExpected))
													{
														HealthCheckerFeedback.LogTableWarning("dmperitem", dataReader, string.Format("Field 'dmperitem.fcrate' value '{0}' is greater than the expected maximum value '99999999999' for this field", fieldValue), "id", "Id", showHeader);
														showHeader = false;
													}
												}
											}
											break;

                                        case "fcdec":
											if (DoCheckRule(HealthCheckerRuleTypes.ValidateLessThanExpectedMinimum))
											{											
												if (!dataReader.IsDBNull(numericalField.Key))
												{
													decimal fieldValue = dataReader.GetDecimalSafe(numericalField.Key);
													// fcdec must lie from 0 to 9. Going outside this
													// range is logged as an error, not a warning.
													// Because zero is skipped, only values above 9 or
													// below 0 can be reported.
													decimal minimumExpected = 0;

													if (fieldValue != 0 && dataReader.FieldValueIsLess(numericalField.Key, minimumExpected))
													{
														HealthCheckerFeedback.LogTableError("dmperitem", dataReader, string.Format("Field 'dmperitem.fcdec' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", fieldValue), "id", "Id", showHeader);
														showHeader = false;
													}
												}
											}

											if (DoCheckRule(HealthCheckerRuleTypes.ValidateMoreThanExpectedMaximum))
											{											
												if (!dataReader.IsDBNull(numericalField.Key))
												{
													decimal fieldValue = dataReader.GetDecimalSafe(numericalField.Key);
													decimal maximumExpected = 9;

													if (fieldValue != 0 && dataReader.FieldValueIsGreater(numericalField.Key, maximumExpected))
													{
														HealthCheckerFeedback.LogTableError("dmperitem", dataReader, string.Format("Field 'dmperitem.fcdec' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", fieldValue), "id", "Id", showHeader);
														showHeader = false;
													}
												}
											}
											break;

                                        case "fcvalue":
											if (DoCheckRule(HealthCheckerRuleTypes.ValidateLessThanExpectedMinimum))
											{											
												if (!dataReader.IsDBNull(numericalField.Key))
												{
													decimal fieldValue = dataReader.GetDecimalSafe(numericalField.Key);
													// The fcvalue range is -999999999 (9 nines) to
													// 9999999999 (10 nines), and going outside it is
													// logged as an error.
													decimal minimumExpected = -999999999;

													if (fieldValue != 0 && dataReader.FieldValueIsLess(numericalField.Key, minimumExpected))
													{
														HealthCheckerFeedback.LogTableError("dmperitem", dataReader, string.Format("Field 'dmperitem.fcvalue' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", fieldValue), "id", "Id", showHeader);
														showHeader = false;
													}
												}
											}

											if (DoCheckRule(HealthCheckerRuleTypes.ValidateMoreThanExpectedMaximum))
											{											
												if (!dataReader.IsDBNull(numericalField.Key))
												{
													decimal fieldValue = dataReader.GetDecimalSafe(numericalField.Key);
													decimal maximumExpected = 9999999999;

													if (fieldValue != 0 && dataReader.FieldValueIsGreater(numericalField.Key, maximumExpected))
													{
														HealthCheckerFeedback.LogTableError("dmperitem", dataReader, string.Format("Field 'dmperitem.fcvalue' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", fieldValue), "id", "Id", showHeader);
														showHeader = false;
													}
												}
											}
											break;
									}
								}
							}
						}
						
						// The reader is closed before the duplicate query opens its own reader on
						// the same table.
						dataReader.Close();
						dataReader = null;
					}
                    // The end time is logged even when the reader could not be opened.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmperitem,Summary,Invalid values");
				}

				if (DoCheckRule(HealthCheckerRuleTypes.CheckForDuplicateValues))
				{                                        
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmperitem,Summary,Duplicates");

					// The duplicate query is skipped when the process is cancelled or when this is
					// a pre-migration check. The timing entries are still written.
					if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck)
					{
						if (fields.Contains("id"))
						{							
							HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

							// Each id that appears more than once gives one row, so an id stored
							// three times is reported once, not twice.
							OleDbDataReader dataReader = Database.GetDataReader("SELECT id, count(*) FROM dmperitem GROUP BY id HAVING count(*) > 1", "dmperitem", "");
							if (dataReader != null)
							{
								int resetHeaderCount = 0;

								while (dataReader.Read())
								{																		
									// The header is shown for the first duplicate and again after
									// every 100000 duplicates.
									HealthCheckerFeedback.LogTableError("dmperitem", dataReader, "Duplicate values '" + dataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", resetHeaderCount == 0);

									resetHeaderCount++;
									if (resetHeaderCount == 100000) resetHeaderCount = 0;
								}
								
								dataReader.Close();
								dataReader = null;
							}
						}
					}
                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmperitem,Summary,Duplicates");
				}
			}
			// This always runs, so every phase started at the top is closed, even when the table
			// is missing.
			HealthCheckerFeedback.LogPhaseEnd();
		}
	}
}
