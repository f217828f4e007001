/*
 * Validates the htrain table of a SQL Server company database and reports every problem through
 * HealthCheckerFeedback, with no return value. It first reads the table's column names. From
 * these, and from which rule types are enabled, it builds lists of columns to check. A single
 * SELECT * reader then walks the rows, checking in turn that required values can be read, that
 * dates are in range and that fields are not empty. The firstRow flag is shared across those
 * checks. After the scan, two GROUP BY queries look for repeated ht_code and id values. The whole
 * run sits between LogPhaseStart and LogPhaseEnd, and a cancellation request stops both the row
 * scan and the duplicate queries.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Table Validation Methods
                        
                        private void ValidateTable_htrain()
                        {
                            HealthCheckerFeedback.LogPhaseStart("Table htrain", "htrain", "Training");
                            // When the table is missing, every check is skipped and control goes
                            // straight to LogPhaseEnd, so the phase opened above is still closed.
                            if (Database.DoesTableExist("htrain"))
                            {
							    // The column names are read once and used twice: to decide which
							    // checks apply, and through GetArrayIndex to get ordinals for the
							    // SELECT * reader. Those ordinals assume the reader returns
							    // columns in this same order.
							    string[] arrFieldNames = Database.GetAllFieldNames("htrain", "");
							    List<string> listRequiredFields = new List<string>();
                                // A required field is only tested for whether its value can be
                                // read at all. Here only id qualifies, and only when the column
                                // exists and the RequiredField rule is on.
                                if (DoCheckRule(HealthCheckerRuleTypes.RequiredField)) if (arrFieldNames.Contains("id")) listRequiredFields.Add("id");
							    List<KeyValuePair<int, string>> listDateFields = new List<KeyValuePair<int,string>>();
                                // Each entry pairs a column ordinal (used for typed access by
                                // position) with its name (used in messages). Up to four date
                                // columns qualify, each only when it exists and the DateField rule
                                // is on.
                                if (DoCheckRule(HealthCheckerRuleTypes.DateField)) if(arrFieldNames.Contains("datecreated")) listDateFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                                if (DoCheckRule(HealthCheckerRuleTypes.DateField)) if(arrFieldNames.Contains("datemodified")) listDateFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("datemodified"), "datemodified"));
                                if (DoCheckRule(HealthCheckerRuleTypes.DateField)) if(arrFieldNames.Contains("sq_crdate")) listDateFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("sq_crdate"), "sq_crdate"));
                                if (DoCheckRule(HealthCheckerRuleTypes.DateField)) if(arrFieldNames.Contains("sq_amdate")) listDateFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("sq_amdate"), "sq_amdate"));
                                // Unlike the two lists above, this list ignores the rule settings.
                                // The NotEmptyField rule is checked row by row inside the switch,
                                // so with that rule off the loop still runs but logs nothing.
                                List<KeyValuePair<int, string>> listNonEmptyFields = new List<KeyValuePair<int,string>>();
                                if(arrFieldNames.Contains("id")) listNonEmptyFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("id"), "id"));
                                if(arrFieldNames.Contains("datecreated")) listNonEmptyFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                                if(arrFieldNames.Contains("datemodified")) listNonEmptyFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("datemodified"), "datemodified"));
                                if(arrFieldNames.Contains("state")) listNonEmptyFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("state"), "state"));
                                if(arrFieldNames.Contains("ht_code")) listNonEmptyFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("ht_code"), "ht_code"));
                                if(arrFieldNames.Contains("ht_desc")) listNonEmptyFields.Add(new KeyValuePair<int, string>(arrFieldNames.GetArrayIndex("ht_desc"), "ht_desc"));
							    
							    // Because the non-empty list does not depend on rules, any one of
							    // its six columns being present is enough to start a full scan.
							    if (listRequiredFields.Count > 0 || listDateFields.Count > 0 || listNonEmptyFields.Count > 0)
							    {
								    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
								    HealthCheckerFeedback.LogStartTime("DHC.Table.htrain,Summary,Invalid values");
								    // If no reader comes back, the scan is skipped, but the end
								    // time below is still logged.
								    SqlDataReader dataReader = Database.GetDataReader("SELECT * FROM [htrain]", "htrain", "");
								    if (dataReader != null)
								    {
									    // iCount counts required-field reads rather than rows,
									    // although with only id required the two match. For
									    // example, scanning 250000 rows logs batch 1 at read
									    // 100000 and batch 2 at read 200000.
									    int iCount = 0;
									    // firstRow is passed to the required-field and non-empty
									    // logging calls. It stays true until the first such
									    // problem is logged, then stays false for the rest of the
									    // scan. The date checks always pass true.
									    bool firstRow = true;
									    int iBatch = 0;
									    // The value itself is never used; the read exists only to
									    // trigger a conversion exception.
									    string strValue = string.Empty;
									    // Cancellation is checked before each row, and the reader
									    // is closed after the loop whether it finished or was
									    // cancelled.
									    while (!HealthCheckerFeedback.Result.ProcessCancelled && dataReader.Read())
									    {
									        // This list collects the fields whose read failed with
									        // InvalidOperationException, so the non-empty checks
									        // can skip them on this row. Failures of any other
									        // exception type are logged, but those fields are
									        // still checked below.
									        List<string> listFieldExceptions = new List<string>();
									        #region  Check Required Fields
									        foreach (string strRequiredField in listRequiredFields)
									        {
									            try
									            {
									                strValue = dataReader[strRequiredField].ToString();
									            }
									            catch (InvalidOperationException exc)
									            {
									                // The message prefix picks out a decimal value the
									                // provider cannot convert, which gets a clearer
									                // explanation. Rows are identified by ht_code.
									                if (exc.Message.StartsWith("The provider could not determine the Decimal value"))
									                {
									                    HealthCheckerFeedback.LogTableError("htrain", dataReader, "Cannot read value from 'htrain." + strRequiredField + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "ht_code", "Training Code", firstRow);
									                }
									                else
									                {
									                    HealthCheckerFeedback.LogTableError("htrain", dataReader, "Cannot read value from 'htrain." + strRequiredField + "'. Reason: " + exc.Message + ".", "ht_code", "Training Code", firstRow);
									                }
									                // Recording the field makes the switch below skip
									                // it, so the same unreadable value is neither read
									                // again nor reported twice.
									                listFieldExceptions.Add(strRequiredField);
											        firstRow = false;
									            }
									            catch (Exception exc)
									            {
									                HealthCheckerFeedback.LogTableError("htrain", dataReader, "Cannot read value from 'htrain." + strRequiredField + "'. Reason: " + exc.Message + ".", "ht_code", "Training Code", firstRow);
											        firstRow = false;
									            }
    
									            iCount += 1;
									            if (iCount == 100000)
									            {
									                iBatch += 1;
									                HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", iBatch));
									                iCount = 0;
									            }
									        }
									        #endregion
    
									        #region  Check Date Fields
									        foreach (KeyValuePair<int, string> kvpairDateField in listDateFields)
									        {
									            if (!dataReader.IsDBNull(kvpairDateField.Key))
									            {
									                // Only years before 1899 are examined further, and
									                // 1753 is the lowest year a SQL Server datetime
									                // accepts. For example, a year of 1600 is logged as
									                // an error, 1850 as a warning, and 1899 or later
									                // produces nothing.
									                if (dataReader.GetDateTime(kvpairDateField.Key).Year < 1899)
									                {
									                    DateTime dateTemp = dataReader.GetDateTime(kvpairDateField.Key);
									                    if (dateTemp.Year < 1753)
									                    {
									                        // Date messages identify the row by id rather than
									                        // ht_code.
									                        HealthCheckerFeedback.LogTableError("htrain", dataReader, "Invalid date '" + dateTemp.ToString("dd/MM/yyyy") + "' in field '" + kvpairDateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
    
									                    }
									                    else
									                    {
									                        HealthCheckerFeedback.LogTableWarning("htrain", dataReader, "Suspect date '" + dateTemp.ToString("dd/MM/yyyy") + "' in field '" + kvpairDateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
									                    }
    
									                }
    
									            }
									        }
									        #endregion
											#region Supplimental SQL
											// This flag is computed per row, before the non-empty
											// checks. It is true only when a state column exists
											// and its text is "2", and such rows get warnings
											// instead of errors. A null state converts to an empty
											// string, so the flag is false.
											bool isSQLRecord = arrFieldNames.Contains("state") && dataReader["state"].ToString() == "2";
											#endregion

									        #region  Check Non-Empty Fields
									        foreach (KeyValuePair<int, string> kvpairNonEmptyField in listNonEmptyFields)
									        {
											    // Skipping fields whose read already failed stops
											    // the typed getters below from throwing on the same
											    // value.
											    if (listFieldExceptions.Contains(kvpairNonEmptyField.Value)) continue;
      
									            // Each column has its own blank test: zero for the
									            // numeric id and state, VariantBlankDate for the
									            // dates, and an empty string for the text codes.
									            switch (kvpairNonEmptyField.Value)
									            {
									                case "id":
									                    if (DoCheckRule(HealthCheckerRuleTypes.NotEmptyField))
									                    {
									                        // id is also exempt during a pre-migration check.
									                        // For example, an id of 0 on a row whose state is 2
									                        // is logged as a warning, while the same id on a row
									                        // with state 1 is logged as an error.
									                        if ((dataReader.IsDBNull(kvpairNonEmptyField.Key) || dataReader.GetInt32Safe(kvpairNonEmptyField.Key) == 0) && !IsPreMigrationHealthCheck)
									                        {
											                    if(isSQLRecord) HealthCheckerFeedback.LogTableWarning("htrain", dataReader, "Field 'htrain.id' value is empty but should have a value", "ht_code", "Training Code", firstRow);
	                                                            else HealthCheckerFeedback.LogTableError("htrain", dataReader, "Field 'htrain.id' value is empty but should have a value", "ht_code", "Training Code", firstRow);
											                    firstRow = false;
									                        }
								                        }
									                    break;
									                case "datecreated":
									                    if (DoCheckRule(HealthCheckerRuleTypes.NotEmptyField))
									                    {
									                        // A null date and a date equal to VariantBlankDate
									                        // both count as empty.
									                        if ((dataReader.IsDBNull(kvpairNonEmptyField.Key) || dataReader.GetDateTime(kvpairNonEmptyField.Key) == VariantBlankDate))
									                        {
											                    if(isSQLRecord) HealthCheckerFeedback.LogTableWarning("htrain", dataReader, "Field 'htrain.datecreated' value is empty but should have a value", "ht_code", "Training Code", firstRow);
	                                                            else HealthCheckerFeedback.LogTableError("htrain", dataReader, "Field 'htrain.datecreated' value is empty but should have a value", "ht_code", "Training Code", firstRow);
											                    firstRow = false;
									                        }
								                        }
									                    break;
									                case "datemodified":
									                    if (DoCheckRule(HealthCheckerRuleTypes.NotEmptyField))
									                    {
									                        if ((dataReader.IsDBNull(kvpairNonEmptyField.Key) || dataReader.GetDateTime(kvpairNonEmptyField.Key) == VariantBlankDate))
									                        {
											                    if(isSQLRecord) HealthCheckerFeedback.LogTableWarning("htrain", dataReader, "Field 'htrain.datemodified' value is empty but should have a value", "ht_code", "Training Code", firstRow);
	                                                            else HealthCheckerFeedback.LogTableError("htrain", dataReader, "Field 'htrain.datemodified' value is empty but should have a value", "ht_code", "Training Code", firstRow);
											                    firstRow = false;
									                        }
								                        }
									                    break;
									                case "state":
									                    if (DoCheckRule(HealthCheckerRuleTypes.NotEmptyField))
									                    {
									                        // state is read as a 16-bit value, and zero counts
									                        // as empty, in the same way as id.
									                        if ((dataReader.IsDBNull(kvpairNonEmptyField.Key) || dataReader.GetInt16Safe(kvpairNonEmptyField.Key) == 0))
									                        {
											                    if(isSQLRecord) HealthCheckerFeedback.LogTableWarning("htrain", dataReader, "Field 'htrain.state' value is empty but should have a value", "ht_code", "Training Code", firstRow);
	                                                            else HealthCheckerFeedback.LogTableError("htrain", dataReader, "Field 'htrain.state' value is empty but should have a value", "ht_code", "Training Code", firstRow);
											                    firstRow = false;
									                        }
								                        }
									                    break;
									                case "ht_code":
									                    if (DoCheckRule(HealthCheckerRuleTypes.NotEmptyField))
									                    {
									                        // A null or empty ht_code counts as empty. That
									                        // column is also the one used to identify rows in
									                        // these messages.
									                        if ((dataReader.IsDBNull(kvpairNonEmptyField.Key) || dataReader.GetStringSafe(kvpairNonEmptyField.Key) == ""))
									                        {
											                    if(isSQLRecord) HealthCheckerFeedback.LogTableWarning("htrain", dataReader, "Field 'htrain.ht_code' value is empty but should have a value", "ht_code", "Training Code", firstRow);
	                                                            else HealthCheckerFeedback.LogTableError("htrain", dataReader, "Field 'htrain.ht_code' value is empty but should have a value", "ht_code", "Training Code", firstRow);
											                    firstRow = false;
									                        }
								                        }
									                    break;
									                case "ht_desc":
									                    if (DoCheckRule(HealthCheckerRuleTypes.NotEmptyField))
									                    {
									                        if ((dataReader.IsDBNull(kvpairNonEmptyField.Key) || dataReader.GetStringSafe(kvpairNonEmptyField.Key) == ""))
									                        {
											                    if(isSQLRecord) HealthCheckerFeedback.LogTableWarning("htrain", dataReader, "Field 'htrain.ht_desc' value is empty but should have a value", "ht_code", "Training Code", firstRow);
	                                                            else HealthCheckerFeedback.LogTableError("htrain", dataReader, "Field 'htrain.ht_desc' value is empty but should have a value", "ht_code", "Training Code", firstRow);
											                    firstRow = false;
									                        }
								                        }
									                    break;
									                default:
									                    break;
									            }
									        }
									        #endregion
									    }
									    // The reader is closed here, after the loop has ended
									    // either by finishing or by cancellation.
									    dataReader.Close();
									    dataReader = null;
								    }
								    // The end time is logged even when no reader was returned,
								    // which keeps it paired with the start time above.
								    HealthCheckerFeedback.LogEndTime("DHC.Table.htrain,Summary,Invalid values");
							    }
							    
							    #region Duplicate Check
							    // The duplicate checks run separately from the row scan, and only
							    // when the DuplicateEntry rule is on. Cancellation is checked
							    // before each of the two queries.
							    if (DoCheckRule(HealthCheckerRuleTypes.DuplicateEntry))
							    {
								    HealthCheckerFeedback.LogStartTime("DHC.Table.htrain,Summary,Duplicates");
								    if (!HealthCheckerFeedback.Result.ProcessCancelled)
								    {
								        if (arrFieldNames.Contains("ht_code"))
									    {
									        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
									        SqlDataReader dataReader;
									        // The HAVING clause returns one row per repeated
									        // value, so each value is logged once however many
									        // copies exist. For example, three rows with the same
									        // ht_code produce a single result row.
									        dataReader = Database.GetDataReader("SELECT [ht_code], count(*) FROM [htrain] GROUP BY [ht_code] HAVING count(*) > 1", "htrain", "");
									        if (dataReader != null)
									        {
									            int iCount = 0;
									            while (dataReader.Read())
									            {
			                                         // iCount == 0 is passed as the first-row flag. It is
			                                         // true for the first duplicate, and again after
			                                         // every 100000 rows because of the reset on the next
			                                         // lines.
			                                         HealthCheckerFeedback.LogTableError("htrain", dataReader, "Duplicate values '" + dataReader.GetExpression("ht_code") + "' found in 'ht_code'. This should be unique.", "ht_code", "Training Code", iCount == 0);
                                                     iCount++;
            									     if (iCount == 100000) iCount = 0;
									            }
									            dataReader.Close();
									            dataReader = null;
									        }
									    }
								    }
								    // The id duplicate check is skipped during a pre-migration
								    // check, just as the empty-id check is. Cancellation is tested
								    // again between the two queries.
								    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck)
								    {
								        if (arrFieldNames.Contains("id"))
									    {
									        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
									        SqlDataReader dataReader;
									        // This has the same shape as the ht_code query, but it
									        // groups on id, and its messages identify rows by id.
									        dataReader = Database.GetDataReader("SELECT [id], count(*) FROM [htrain] GROUP BY [id] HAVING count(*) > 1", "htrain", "");
									        if (dataReader != null)
									        {
									            int iCount = 0;
									            while (dataReader.Read())
									            {
			                                         HealthCheckerFeedback.LogTableError("htrain", dataReader, "Duplicate values '" + dataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", iCount == 0);
                                                     iCount++;
            									     if (iCount == 100000) iCount = 0;
									            }
									            dataReader.Close();
									            dataReader = null;
									        }
									    }
								    }
								    // The end time is logged even when cancellation or missing
								    // columns skipped both queries.
								    HealthCheckerFeedback.LogEndTime("DHC.Table.htrain,Summary,Duplicates");
							    }
							    #endregion
    
                            }
                            // This is reached whether or not the table exists, so every
                            // LogPhaseStart above has a matching end.
                            HealthCheckerFeedback.LogPhaseEnd();
	                    }
        #endregion
    }
}
