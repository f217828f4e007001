/*
 * Checks the sladlett table of a SQL Server company database and reports problems through
 * HealthCheckerFeedback. If the table exists, it builds three column lists from the rules that are
 * switched on and the columns present. It then reads every row once to find unreadable values,
 * very old dates, empty header fields, an out-of-range sb_level and unknown sb_type codes. Two
 * more queries follow: one finds repeated id values and one finds sb_account keys with no matching
 * sname row. The row scan stops early when ProcessCancelled is set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
	internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
	{
		#region sladlett // Table.sladlett

		/// <summary>
		/// All findings go to HealthCheckerFeedback and nothing is returned. The phase start below
		/// is matched by LogPhaseEnd at the end on every path, including when the table is missing.
		/// </summary>
		private void ValidateTable_sladlett()
		{
			HealthCheckerFeedback.LogPhaseStart( "Table sladlett" , "sladlett" , "Corresp. Content" );

			// A missing table skips every check, so only the phase start and end are logged.
			if( Database.DoesTableExist( "sladlett" ) )
			{
				// Indexes taken from this array with GetArrayIndex are later used as column
				// ordinals on the SELECT * reader, so this array must list columns in the same
				// order as that query.
				string[] fields = Database.GetAllFieldNames( "sladlett" );
				
				// Columns in this list are read by name on every row, only to find out whether
				// reading them throws.
				List<string> fieldsTypeString = new List<string>();
				if (DoCheckRule(HealthCheckerRuleTypes.AutonomouslyCorrectableData) && fields.Contains("id")) fieldsTypeString.Add("id");
				if (DoCheckRule(HealthCheckerRuleTypes.AutonomouslyCorrectableData) && fields.Contains("sb_level")) fieldsTypeString.Add("sb_level");

				// Each entry pairs a column ordinal with its name, so the scan can read by
				// position and report by name.
				List<KeyValuePair<int, string>> fieldsTypeDate = new List<KeyValuePair<int, string>>();
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateTimeCheck) && fields.Contains("datecreated")) fieldsTypeDate.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateTimeCheck) && fields.Contains("datemodified")) fieldsTypeDate.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateTimeCheck) && fields.Contains("sb_lastused")) fieldsTypeDate.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sb_lastused"), "sb_lastused"));
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateTimeCheck) && fields.Contains("sq_crdate")) fieldsTypeDate.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sq_crdate"), "sq_crdate"));
				if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateTimeCheck) && fields.Contains("sq_amdate")) fieldsTypeDate.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sq_amdate"), "sq_amdate"));

				// Unlike the two lists above, entries here depend only on whether the column
				// exists; each switch case checks its own rule later.
				List<KeyValuePair<int, string>> validationFields = new List<KeyValuePair<int, string>>();
				if (fields.Contains("id")) validationFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("id"), "id")); // Title +
				if (fields.Contains("datecreated")) validationFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated")); // Date Created +
				if (fields.Contains("datemodified")) validationFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified")); // Date Modified +
				if (fields.Contains("state")) validationFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("state"), "state")); // Record State +
				if (fields.Contains("sb_level")) validationFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sb_level"), "sb_level")); // Name Distribution Code +
				if (fields.Contains("sb_type")) validationFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("sb_type"), "sb_type"));

				// Because validationFields needs only a column to be present, the scan runs
				// whenever any listed column exists, even if every per-field rule is off.
				if (fieldsTypeString.Count > 0 || fieldsTypeDate.Count > 0 || validationFields.Count > 0)
				{
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
					HealthCheckerFeedback.LogStartTime("DHC.Table.sladlett,Summary,Invalid values");

					// If no reader comes back, the scan is skipped but the end time below is still
					// logged.
					SqlDataReader reader = Database.GetDataReader( "SELECT * FROM [sladlett]" , "sladlett" );
					if( reader != null )
					{
						// Counts field reads in the string-read loop, not rows: with two string
						// fields, 50,000 rows give 100,000 reads and the message for batch 1.
						int progressCounter = 0;
						// Starts true and is set false after the first logged issue. It is never
						// reset for later rows, so only the first finding in the whole scan passes
						// true. The date messages always pass true and leave it unchanged.
						bool appendRecordNumber = true;
						int largeRecordCounter = 0;
						string currentFieldName = string.Empty;
						
						// Cancellation is checked before each row is read, so a cancel stops the
						// scan between rows and the reader is still closed below.
						while( ( !HealthCheckerFeedback.Result.ProcessCancelled ) && reader.Read() )
						{
							// Rebuilt for each row. Only the InvalidOperationException branch adds
							// to it, so a field that fails with any other exception is still
							// validated in the switch.
							List<string> unrecognisedFieldNames = new List<string>();

							#region Intialise - Common to all checks
							foreach( string fieldStringTypeName in fieldsTypeString )
							{
								try
								{
									// Method is expecting a field name, not column index
									currentFieldName = reader[fieldStringTypeName].ToString();
								}
								catch( InvalidOperationException ex )
								{
									// can be caused by corrupt data, or a value that is too large for the output field to be represented
									if( ex.Message.StartsWith( "The provider could not determine the Decimal value" ) == true )
									{
										// The message prefix picks out a decimal value too large
										// to convert, and gives that case a clearer explanation.
										HealthCheckerFeedback.LogTableError( "sladlett" , reader , "Cannot read value from 'sladlett." + fieldStringTypeName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold." , "id" , "Unique ID" , appendRecordNumber );
									}
									else
									{
										HealthCheckerFeedback.LogTableError( "sladlett" , reader , "Cannot read value from 'sladlett." + fieldStringTypeName + "'. Reason: " + ex.Message + "." , "id" , "Unique ID" , appendRecordNumber );
									}
									unrecognisedFieldNames.Add( fieldStringTypeName );
									appendRecordNumber = false;
								}
								catch( Exception ex )
								{
									HealthCheckerFeedback.LogTableError( "sladlett" , reader , "Cannot read value from 'sladlett." + fieldStringTypeName + "'. Reason: " + ex.Message + "." , "id" , "Unique ID" , appendRecordNumber );
									appendRecordNumber = false;
								}

								// The counter goes up once for each string field read, whether or
								// not the read threw.
								progressCounter++;
								if( progressCounter == 100000 )
								{
									largeRecordCounter++;
									HealthCheckerFeedback.LogPhaseMessage( string.Format( "Checking for invalid values batch {0}" , largeRecordCounter ) );
									progressCounter = 0;
								}
							}

							// NULL dates are skipped. A year below 1753 is an error and a year
							// from 1753 to 1898 is a warning, so 1600 gives an error and 1800
							// gives a warning.
							foreach( KeyValuePair<int , string> fieldDateTimeTypeName in fieldsTypeDate )
							{
								if	(
									!reader.IsDBNull( fieldDateTimeTypeName.Key )
									&&
									reader.GetDateTime( fieldDateTimeTypeName.Key ).Year < 1899
									)
								{
									DateTime invalidDate = reader.GetDateTime( fieldDateTimeTypeName.Key );

									if( invalidDate.Year < 1753 )
									{
											HealthCheckerFeedback.LogTableError( "sladlett" , reader , "Invalid date '" + invalidDate.ToString( "dd/MM/yyyy" ) + "' in field '" + fieldDateTimeTypeName.Value + "'. Cannot have a date prior to 01/01/1753." , "id" , "Unique ID" , true );
									}
									else
									{
										HealthCheckerFeedback.LogTableWarning( "sladlett" , reader , "Suspect date '" + invalidDate.ToString( "dd/MM/yyyy" ) + "' in field '" + fieldDateTimeTypeName.Value + "'. Very old date encountered." , "id" , "Unique ID" , true );
									}
								}
							}

							// A row counts as posted when its state text is "2". Empty-field
							// findings for posted rows are warnings, not errors. Without a state
							// column, every row counts as not posted.
							bool IsPostedRecord = (fields.Contains("state") && reader["state"].ToString() == "2");
							#endregion

							foreach( KeyValuePair<int , string> validationField in validationFields )
							{
								// Skips a field whose read failed on this row with an
								// InvalidOperationException, so it is not reported twice.
								if( !unrecognisedFieldNames.Contains( validationField.Value ) )
								{
									switch( validationField.Value )
									{
										case "id": // sladlett // Title // +
											if (DoCheckRule(HealthCheckerRuleTypes.EmptyHeaderCheck))
											{
												// A NULL id is always empty. A zero id counts as
												// empty only when this is not a pre-migration check.
												if ( reader.IsDBNull( validationField.Key ) == true || ( reader.GetInt32Safe( validationField.Key ) == 0 && !IsPreMigrationHealthCheck ) )
												{
													if (IsPostedRecord)
														HealthCheckerFeedback.LogTableWarning("sladlett", reader, "Field 'sladlett.id' value is empty but should have a value", "id", "Unique ID", appendRecordNumber);
													else
														HealthCheckerFeedback.LogTableError("sladlett", reader, "Field 'sladlett.id' value is empty but should have a value", "id", "Unique ID", appendRecordNumber);
													appendRecordNumber = false;
												}
											}

											break;
										case "datecreated": // sladlett // Date Created // +
											if (DoCheckRule(HealthCheckerRuleTypes.EmptyHeaderCheck))
											{
												// The inherited VariantBlankDate is also treated as
												// an empty date.
												if ( reader.IsDBNull( validationField.Key ) == true || reader.GetDateTime( validationField.Key ) == VariantBlankDate )
												{
													if (IsPostedRecord)
														HealthCheckerFeedback.LogTableWarning("sladlett", reader, "Field 'sladlett.datecreated' value is empty but should have a value", "id", "Unique ID", appendRecordNumber);
													else
														HealthCheckerFeedback.LogTableError("sladlett", reader, "Field 'sladlett.datecreated' value is empty but should have a value", "id", "Unique ID", appendRecordNumber);
													appendRecordNumber = false;
												}
											}

											break;
										case "datemodified": // sladlett // Date Modified // +
											if (DoCheckRule(HealthCheckerRuleTypes.EmptyHeaderCheck))
											{
												if ( reader.IsDBNull( validationField.Key ) == true || reader.GetDateTime( validationField.Key ) == VariantBlankDate )
												{
													if (IsPostedRecord)
														HealthCheckerFeedback.LogTableWarning("sladlett", reader, "Field 'sladlett.datemodified' value is empty but should have a value", "id", "Unique ID", appendRecordNumber);
													else
														HealthCheckerFeedback.LogTableError("sladlett", reader, "Field 'sladlett.datemodified' value is empty but should have a value", "id", "Unique ID", appendRecordNumber);
													appendRecordNumber = false;
												}
											}

											break;
										case "state": // sladlett // Record State // +
											if (DoCheckRule(HealthCheckerRuleTypes.EmptyHeaderCheck))
											{
												// A state of zero counts as empty in the same way as
												// NULL.
												if ( reader.IsDBNull( validationField.Key ) == true || reader.GetInt16Safe( validationField.Key ) == 0 )
												{
													if (IsPostedRecord)
														HealthCheckerFeedback.LogTableWarning("sladlett", reader, "Field 'sladlett.state' value is empty but should have a value", "id", "Unique ID", appendRecordNumber);
													else
														HealthCheckerFeedback.LogTableError("sladlett", reader, "Field 'sladlett.state' value is empty but should have a value", "id", "Unique ID", appendRecordNumber);
													appendRecordNumber = false;
												}
											}

											break;
										case "sb_level": // sladlett // Name Distribution Code // +
											if (DoCheckRule(HealthCheckerRuleTypes.NumberRangeLowerLimitCheck))
											{
												if ( !reader.IsDBNull( validationField.Key ) )
												{
													// Zero is exempt from both range checks. With bounds
													// 0 and 9, a value of 12 logs the greater-than
													// error, -1 logs the less-than error, and 0 or 5 log
													// nothing. The range test uses the reader's field
													// comparison, and the message shows the decimal that
													// was read.
													decimal value = reader.GetDecimalSafe(validationField.Key);
													decimal minimumValue = (decimal)0;
													if (value != 0 && reader.FieldValueIsLess(validationField.Key, minimumValue))
													{
														HealthCheckerFeedback.LogTableError( "sladlett" , reader , string.Format( "Field 'sladlett.sb_level' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field" , value , minimumValue ), "id" , "Unique ID" , appendRecordNumber );
														appendRecordNumber = false;
													}
												}
											}
											if (DoCheckRule(HealthCheckerRuleTypes.NumberRangeUpperLimitCheck))
											{
												if ( !reader.IsDBNull( validationField.Key ) )
												{
													decimal value = reader.GetDecimalSafe(validationField.Key);
													decimal maximumValue = (decimal)9;
													if (value != 0 && reader.FieldValueIsGreater(validationField.Key , maximumValue ))
													{
														HealthCheckerFeedback.LogTableError( "sladlett" , reader , string.Format( "Field 'sladlett.sb_level' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field" , value , maximumValue ), "id" , "Unique ID" , appendRecordNumber );
														appendRecordNumber = false;
													}
												}
											}
											break;
										case "sb_type":
											if (DoCheckRule(HealthCheckerRuleTypes.CodeDefinedListCheck))
											{
												if ( !reader.IsDBNull( validationField.Key ) )
												{
													string testValue = reader.GetStringSafe( validationField.Key );
													// The == comparison is ordinal and case-sensitive,
													// so "b" or "B " is reported while "B", "C" or "E"
													// passes.
													if (testValue != "B" && testValue != "C" && testValue != "E")
													{
														HealthCheckerFeedback.LogTableWarning( "sladlett" , reader , "Unrecognized code '" + testValue.ToKeyDisplayText() + "' in field 'sladlett." + validationField.Value + "'. Recognized codes are 'B, C, E'" , "id" , "Unique ID" , appendRecordNumber );
														appendRecordNumber = false;
													}
												}
											}

											break;
									}
								}
							}
						}
						// The reader must be closed here before the duplicate and orphan checks
						// open their own readers.
						reader.Close();
						reader = null;
					}

					HealthCheckerFeedback.LogEndTime("DHC.Table.sladlett,Summary,Invalid values");
				}
				// The start and end times are logged whenever the rule is on, even if the check
				// below is skipped because of a cancel, a pre-migration run or a missing id
				// column.
				if (DoCheckRule(HealthCheckerRuleTypes.DuplicateIndexCheck))
				{
					HealthCheckerFeedback.LogStartTime("DHC.Table.sladlett,Summary,Duplicates");

					if( HealthCheckerFeedback.Result.ProcessCancelled == false && !IsPreMigrationHealthCheck && fields.Contains( "id" ) == true ) // sladlett // Title
					{
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
						// Returns one row for each id value that appears more than once, with its
						// count, so each repeated id is reported once.
						SqlDataReader reader = Database.GetDataReader( "SELECT [id], count(*) FROM [sladlett] GROUP BY [id] HAVING count(*) > 1" , "sladlett" );
						if( reader != null )
						{
							int progressCounter = 0;
							while( reader.Read() )
							{
								// The flag is true for the first row and again each time the
								// counter wraps: row 1 passes true, rows 2 to 100,000 pass false,
								// and row 100,001 passes true.
								HealthCheckerFeedback.LogTableError( "sladlett" , reader , "Duplicate values '" + reader.GetExpression( "id" ) + "' found in 'id'. This should be unique." , "id" , "Unique ID" , progressCounter == 0 );
								progressCounter++;
								if( progressCounter == 100000 )
									progressCounter = 0;
							}
							reader.Close();
							reader = null;
						}
					}

					HealthCheckerFeedback.LogEndTime("DHC.Table.sladlett,Summary,Duplicates");
				}
				// This check is not stopped by a cancel once its query has started, because the
				// loop below tests only reader.Read.
				if (DoCheckRule(HealthCheckerRuleTypes.OrphanedDataRecordCheck))
				{
					if( HealthCheckerFeedback.Result.ProcessCancelled == false && fields.Contains( "sb_account" ) == true ) // sladlett // Document Master Ref
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.sladlett,sname,Orphans");

						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

						// The join runs only if the parent table has the sn_account column.
						string[] sname_fields = Database.GetAllFieldNames("sname" , "sladlett");
						if( sname_fields.Contains( "sn_account" ) == true ) // sname // Account Reference // Should already be trimmed! // +
						{
							// A child row is returned when sb_account is not blank and no sname
							// row has an equal sn_account. Blank accounts are excluded, and so are
							// NULL ones, because NULL <> '' is not true in SQL.
							SqlDataReader reader = Database.GetDataReader( "SELECT child.* FROM [sladlett] child LEFT OUTER JOIN [sname] parent on child.[sb_account] = parent.[sn_account] where parent.[sn_account] is null and (child.[sb_account] <> '') " , "sladlett" );
						if( reader != null )
						{
							int progressCounter = 0;
							while( reader.Read() )
							{
								// The first orphan, and each one after the counter wraps at
								// 100,000, passes true, as in the duplicate check.
								HealthCheckerFeedback.LogTableError( "sladlett" , reader , "Referential integrity issue. No matching record can be found in 'sname' for foreign key '" + reader["sb_account"].ToKeyDisplayText() + "'" , "id" , "Unique ID" , progressCounter == 0 );
								progressCounter++;
								if( progressCounter == 100000 )
									progressCounter = 0;
							}
							reader.Close();
							reader = null;
						}
					}

						HealthCheckerFeedback.LogEndTime("DHC.Table.sladlett,sname,Orphans");
					}

					// This summary end time is logged whenever the orphan rule is on, whether or
					// not the inner sname check ran.
					HealthCheckerFeedback.LogEndTime("DHC.Table.sladlett,Orphans");
				}
			}
			// Reached on every path, so each LogPhaseStart is closed even when the table does not
			// exist.
			HealthCheckerFeedback.LogPhaseEnd();
		}
		#endregion
	}
}
