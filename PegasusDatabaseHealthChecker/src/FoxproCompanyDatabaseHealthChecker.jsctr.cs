/*
 * Checks the jsctr table of a FoxPro company database and reports problems through
 * HealthCheckerFeedback. It first compares the table's actual field names with the enabled rule
 * types, which gives lists of currency, date and required fields along with their reader ordinals.
 * One pass over every row then reads the currency fields, flags very old dates and applies
 * required and range checks, skipping any field that could not be read. Two more queries then look
 * for repeated id values and for ju_subcnt keys that have no matching js_subcnt in jscon. Each
 * stage is wrapped in start/end timing calls and is skipped once cancellation has been reported.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
	#region FoxproCompanyDatabaseHealthChecker

	internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region ValidateTable_jsctr
        /// <summary>
        /// The stages run in a fixed sequence: the invalid-value scan, then duplicates, then
        /// orphans. Each stage opens and closes its own data reader, so only one reader is open at
        /// a time.
        /// </summary>
        private void ValidateTable_jsctr()
		{
			#region Initialise

			// Opens the feedback phase that LogPhaseEnd closes at the end of the method. Both
			// calls run whether or not the table exists.
			HealthCheckerFeedback.LogPhaseStart("Table jsctr", "jsctr", "Subcontractor Trans");

			#endregion

			#region Process

			// When the table is missing, only the phase start and end are logged and no query is
			// made.
			if (Database.DoesTableExist("jsctr"))
			{
				//get the field names for the table
				string[] fieldNames = Database.GetAllFieldNames("jsctr", "");



				// Currency fields are only read as text in the row loop, to test whether the
				// provider can convert them. A field is added only when the Float rule is enabled
				// and the column exists.
				List<string> currencyFields = new List<string>();

				// Row Defintion 1
				if (DoCheckRule(HealthCheckerRuleTypes.Float) && fieldNames.Contains("id"))
					currencyFields.Add("id");

				// Row Defintion 2
				if (DoCheckRule(HealthCheckerRuleTypes.Float) && fieldNames.Contains("ju_payval"))
					currencyFields.Add("ju_payval");

				// Row Defintion 3
				if (DoCheckRule(HealthCheckerRuleTypes.Float) && fieldNames.Contains("ju_taxheld"))
					currencyFields.Add("ju_taxheld");



				// Each entry pairs a reader ordinal with a field name. The ordinal is the field's
				// index in fieldNames plus one, because the data query returns RecNo() as its
				// first column. For example, a field at index 3 in fieldNames is read at ordinal
				// 4. This depends on GetAllFieldNames listing fields in the same order as SELECT
				// *.
				List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();

				// Row Defintion 4
				if (DoCheckRule(HealthCheckerRuleTypes.Date) && fieldNames.Contains("datecreated"))
					dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));

				// Row Defintion 5
				if (DoCheckRule(HealthCheckerRuleTypes.Date) && fieldNames.Contains("datemodified"))
					dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));

				// Row Defintion 6
				if (DoCheckRule(HealthCheckerRuleTypes.Date) && fieldNames.Contains("ju_trdate"))
					dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ju_trdate") + 1, "ju_trdate"));

				// Row Defintion 7
				if (DoCheckRule(HealthCheckerRuleTypes.Date) && fieldNames.Contains("sq_crdate"))
					dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));

				// Row Defintion 8
				if (DoCheckRule(HealthCheckerRuleTypes.Date) && fieldNames.Contains("sq_amdate"))
					dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));



				// Unlike the other two lists, these entries don't depend on a rule type. Each
				// field's rule is tested inside the switch below, so a field can be listed here
				// and still be checked by nothing.
				List<KeyValuePair<int, string>> requiredFields = new List<KeyValuePair<int, string>>();

				// Row Defintion 9
				if (fieldNames.Contains("id"))
					requiredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id") + 1, "id"));

				// Row Defintion 10
				if (fieldNames.Contains("datecreated"))
					requiredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));

				// Row Defintion 11
				if (fieldNames.Contains("datemodified"))
					requiredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));

				// Row Defintion 12
				if (fieldNames.Contains("state"))
					requiredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state") + 1, "state"));


				// Row Defintion 14
				if (fieldNames.Contains("ju_payval"))
					requiredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ju_payval") + 1, "ju_payval"));

				// Row Defintion 15
				if (fieldNames.Contains("ju_taxheld"))
					requiredFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ju_taxheld") + 1, "ju_taxheld"));

				// The full table scan runs only when at least one list is non-empty. Because
				// requiredFields needs only the column to exist, a jsctr table with any of those
				// columns is always scanned.
				if (currencyFields.Count > 0 || 
                    dateFields.Count > 0 || 
                    requiredFields.Count > 0)
				{
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

					HealthCheckerFeedback.LogStartTime("DHC.Table.jsctr,Summary,Invalid values");

					// recno comes first, so every table field shifts by one ordinal, which matches
					// the +1 used when the lists were built. If the call returns null, the scan is
					// skipped but the end-time call below still runs.
					OleDbDataReader dataReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM jsctr", "jsctr", "");

					if (dataReader != null)
					{
						// rowCount and batchCount only drive progress messages. firstRec is passed
						// to the currency and required log calls and becomes false after the first
						// problem either of them logs.
						int rowCount = 0;
						bool firstRec = true;
                        int batchCount = 0;
                        string checkString = string.Empty;

                        // Cancellation is tested before each row is read, so a cancelled run stops
                        // after it finishes the current row.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && 
                                dataReader.Read())
						{
							// Rebuilt for each row. It holds the currency fields whose value the
							// provider could not read, so the later checks skip those fields for
							// this row only.
							List<string> invalidFields = new List<string>();

							foreach (string field in currencyFields)
							{
								try
								{
									// Converting to string forces the provider to produce the
									// value. The string itself isn't used again; the read is the
									// test.
									checkString = dataReader[field].ToString();
								}
								catch (InvalidOperationException ex)
								{
									// The provider's message prefix decides the wording. An
									// undeterminable decimal gets the too-large explanation, and
									// any other InvalidOperationException passes its own message
									// through.
									if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
										HealthCheckerFeedback.LogTableError("jsctr", dataReader, "Cannot read value from '" + "jsctr" + "." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", firstRec);
									else
                                        HealthCheckerFeedback.LogTableError("jsctr", dataReader, "Cannot read value from '" + "jsctr" + "." + field + "'. Reason: " + ex.Message + ".", "id", "Unique ID", firstRec);

									invalidFields.Add(field);

									firstRec = false;
								}
								catch (Exception ex)
								{
                                    // Other exceptions are logged, but the field is not added to
                                    // invalidFields, so it still goes through the required and
                                    // range checks below.
                                    HealthCheckerFeedback.LogTableError("jsctr", dataReader, "Cannot read value from '" + "jsctr" + "." + field + "'. Reason: " + ex.Message + ".", "id", "Unique ID", firstRec);

									firstRec = false;
								}

								// The counter advances once per currency field read, not once per
								// row. With all three currency fields present, a batch message
								// appears roughly every 33,333 rows; with no currency fields, none
								// appear.
								rowCount++;
								if (rowCount == 100000)
								{
									batchCount++;
									HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCount));
								    // Resetting keeps rowCount within one batch, while batchCount
								    // carries the running number shown in the message.
								    rowCount = 0;
							    }
						    }

						    // Only years below 1899 are looked at. Years before 1753 are logged as
						    // errors and 1753 to 1898 as warnings; for example, 1700 gives an
						    // error, 1800 a warning and 1950 nothing. These calls always pass true
						    // as the last argument and leave firstRec unchanged.
						    foreach (KeyValuePair<int, string> field in dateFields)
						    {
							    if (!dataReader.IsDBNull(field.Key) &&
								    dataReader.GetDateTime(field.Key).Year < 1899)
							    {
								    DateTime date = dataReader.GetDateTime(field.Key);

								    if (date.Year < 1753)
									    HealthCheckerFeedback.LogTableError("jsctr", dataReader, "Invalid date '" + date.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
								    else
                                        HealthCheckerFeedback.LogTableWarning("jsctr", dataReader, "Suspect date '" + date.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Very old date encountered.", "id", "Unique ID", true);
							    }
						    }

                            // Worked out per row. Short-circuiting stops the state column from
                            // being read when the table has none. When isMarch is true, empty
                            // required fields are logged as warnings instead of errors.
                            bool isMarch = fieldNames.Contains("state") &&
                                           dataReader["state"].ToString() == "2";
                            
                            foreach (KeyValuePair<int, string> field in requiredFields)
						    {
							    // Fields that failed the currency read are skipped here, because
							    // reading them again would fail the same way.
							    if (!invalidFields.Contains(field.Value))
							    {
                                    decimal recvalue;
                                    decimal test;

                                    // Only names added to requiredFields reach this switch, and
                                    // each case checks its own rule type. The currency cases apply
                                    // range checks rather than required checks.
                                    switch (field.Value)
								    {
                                        case "id":
                                            #region Required Checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.Required))
                                            {
                                                // A null id always counts as empty. A zero id counts
                                                // only outside a pre-migration check, so
                                                // pre-migration runs accept zero ids.
                                                if (dataReader.IsDBNull(field.Key) ||
                                                    (dataReader.GetDecimalSafe(field.Key) == 0m &&
                                                    !IsPreMigrationHealthCheck))
                                                {
                                                    if (isMarch)
                                                        HealthCheckerFeedback.LogTableWarning("jsctr", dataReader, "Field 'jsctr." + field.Value + "' value is empty but should have a value", "id", "Unique ID", firstRec);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("jsctr", dataReader, "Field 'jsctr." + field.Value + "' value is empty but should have a value", "id", "Unique ID", firstRec);


                                                    firstRec = false;
                                                }
                                            }
                                            #endregion
                                            break;


									    case "datecreated":
                                            #region Required Checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.Required))
                                            {
                                                // A null value, or one equal to VariantBlankDate,
                                                // counts as empty.
                                                if ((dataReader.IsDBNull(field.Key) ||
                                                    dataReader.GetDateTime(field.Key) == VariantBlankDate))
                                                {
                                                    if (isMarch)
                                                        HealthCheckerFeedback.LogTableWarning("jsctr", dataReader, "Field 'jsctr." + field.Value + "' value is empty but should have a value", "id", "Unique ID", firstRec);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("jsctr", dataReader, "Field 'jsctr." + field.Value + "' value is empty but should have a value", "id", "Unique ID", firstRec);
                                                
                                                    
                                                    firstRec = false;
                                                }
                                            }
                                            #endregion
                                            break;


									    case "datemodified":
                                            #region Required Checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.Required))
                                            {
                                                if ((dataReader.IsDBNull(field.Key) ||
                                                    dataReader.GetDateTime(field.Key) == VariantBlankDate))
                                                {
                                                    if (isMarch)
                                                        HealthCheckerFeedback.LogTableWarning("jsctr", dataReader, "Field 'jsctr." + field.Value + "' value is empty but should have a value", "id", "Unique ID", firstRec);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("jsctr", dataReader, "Field 'jsctr." + field.Value + "' value is empty but should have a value", "id", "Unique ID", firstRec);
                                                    
                                                    
                                                    firstRec = false;
                                                }
                                            }
                                            #endregion
                                            break;


									    case "state":
                                            #region Required Checks
                                            if (DoCheckRule(HealthCheckerRuleTypes.Required))
                                            {
                                                // state is read as Int16, and zero counts as empty
                                                // just like null. A value of 2 is not empty, but it
                                                // turns the other required failures in the same row
                                                // into warnings.
                                                if ((dataReader.IsDBNull(field.Key) ||
                                                    dataReader.GetInt16Safe(field.Key) == 0))
                                                {
                                                    if (isMarch)
                                                        HealthCheckerFeedback.LogTableWarning("jsctr", dataReader, "Field 'jsctr." + field.Value + "' value is empty but should have a value", "id", "Unique ID", firstRec);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("jsctr", dataReader, "Field 'jsctr." + field.Value + "' value is empty but should have a value", "id", "Unique ID", firstRec);
                                                    
                                                    
                                                    firstRec = false;
                                                }
                                            }
                                            #endregion
                                            break;


									    case "ju_payval":
                                            #region CurrencyMinimumCheck
                                            if (DoCheckRule(HealthCheckerRuleTypes.CurrencyMinimumCheck))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    // MinValue check
                                                    recvalue = dataReader.GetDecimalSafe(field.Key);
                                                    // Zero values are never range-checked. The
                                                    // comparison is made by FieldValueIsLess on the
                                                    // column itself; recvalue is used only in the
                                                    // message. For example, -100,000,000,000 is below
                                                    // -99,999,999,999 and is reported.
                                                    test = -99999999999;
                                                    if (recvalue != 0m &&
                                                        dataReader.FieldValueIsLess(field.Key, test))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jsctr", dataReader, "Field '" + "jsctr" + "." + field.Value + "' value '" + recvalue + "' is less than the expected minimum value '" + test + "' for this field", "id", "Unique ID", firstRec);
                                                        firstRec = false;
                                                    }
                                                }
                                            }
                                            #endregion

                                            #region CurrencyMaximumCheck
                                            if (DoCheckRule(HealthCheckerRuleTypes.CurrencyMaximumCheck))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    // MaxValue check
                                                    recvalue = dataReader.GetDecimalSafe(field.Key);
                                                    // The upper bound is 999,999,999,999. For example,
                                                    // 1,000,000,000,000 is reported, while a non-zero
                                                    // value at or below the bound passes silently.
                                                    test = 999999999999;
                                                    if (recvalue != 0m &&
                                                        dataReader.FieldValueIsGreater(field.Key, test))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jsctr", dataReader, "Field '" + "jsctr" + "." + field.Value + "' value '" + recvalue + "' is greater than the expected maximum value '" + test + "' for this field", "id", "Unique ID", firstRec);
                                                        firstRec = false;
                                                    }
                                                }
                                            }
                                            #endregion
                                            break;


									    case "ju_taxheld":
                                            #region CurrencyMinimumCheck
                                            // ju_taxheld uses the same minimum and maximum bounds,
                                            // zero skip and warning text as ju_payval.
                                            if (DoCheckRule(HealthCheckerRuleTypes.CurrencyMinimumCheck))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    // MinValue check
                                                    recvalue = dataReader.GetDecimalSafe(field.Key);
                                                    test = -99999999999;
                                                    if (recvalue != 0m &&
                                                        dataReader.FieldValueIsLess(field.Key, test))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jsctr", dataReader, "Field '" + "jsctr" + "." + field.Value + "' value '" + recvalue + "' is less than the expected minimum value '" + test + "' for this field", "id", "Unique ID", firstRec);
                                                        firstRec = false;
                                                    }
                                                }
                                            }
                                            #endregion

                                            #region CurrencyMaximumCheck
                                            if (DoCheckRule(HealthCheckerRuleTypes.CurrencyMaximumCheck))
                                            {
                                                if (!dataReader.IsDBNull(field.Key))
                                                {
                                                    // MaxValue check
                                                    recvalue = dataReader.GetDecimalSafe(field.Key);
                                                    test = 999999999999;
                                                    if (recvalue != 0m &&
                                                        dataReader.FieldValueIsGreater(field.Key, test))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("jsctr", dataReader, "Field '" + "jsctr" + "." + field.Value + "' value '" + recvalue + "' is greater than the expected maximum value '" + test + "' for this field", "id", "Unique ID", firstRec);
                                                        firstRec = false;
                                                    }
                                                }
                                            }
                                            #endregion
                                            break;
                                    }
                                }
						    }
						}

						// Closing the reader here means the duplicate and orphan queries never run
						// alongside it.
						dataReader.Close();
						dataReader = null;
					}

					// Closes the invalid-values timer, even when the reader came back null.
					HealthCheckerFeedback.LogEndTime("DHC.Table.jsctr,Summary,Invalid values");
				}

				if (DoCheckRule(HealthCheckerRuleTypes.DuplicateCheck))
				{
					HealthCheckerFeedback.LogStartTime("DHC.Table.jsctr,Summary,Duplicates");

					// Skipped when the run is cancelled, in pre-migration runs, or without an id
					// column. Once started, the loop below does not check cancellation again.
					if (!HealthCheckerFeedback.Result.ProcessCancelled &&
						!IsPreMigrationHealthCheck &&
						fieldNames.Contains("id"))
					{
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

						// Each returned row is one id value that occurs more than once. A value
						// stored three times therefore gives a single message.
						OleDbDataReader dataReader = Database.GetDataReader("SELECT id, count(*) FROM jsctr GROUP BY id HAVING count(*) > 1", "jsctr", "");

						if (dataReader != null)
						{
							int rowCount = 0;

							while (dataReader.Read())
							{
								// The last argument is true for the first row and again after each
								// reset at 100000, so rows 1, 100001, 200001 and so on pass true.
								HealthCheckerFeedback.LogTableError("jsctr", dataReader, "Duplicate values '" + dataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", rowCount == 0);
								rowCount++;
								if (rowCount == 100000)
									rowCount = 0;
							}

							dataReader.Close();
							dataReader = null;
						}
					}

					HealthCheckerFeedback.LogEndTime("DHC.Table.jsctr,Summary,Duplicates");
				}

				if (DoCheckRule(HealthCheckerRuleTypes.OrphanedRecordCheck))
				{
					// Needs the child's ju_subcnt column. The parent's js_subcnt column is checked
					// after jscon's field names are fetched.
					if (!HealthCheckerFeedback.Result.ProcessCancelled &&
						fieldNames.Contains("ju_subcnt"))
					{
						HealthCheckerFeedback.LogStartTime("DHC.Table.jsctr,jscon,Orphans");

						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
						string[] parentFields = Database.GetAllFieldNames("jscon", "jsctr");
						if (parentFields.Contains("js_subcnt"))
						{
							// The left join keeps child rows that have no parent, and
							// IsNull(parent.js_subcnt) selects exactly those rows. Rows with an
							// empty ju_subcnt are left out, so a blank key is never reported as
							// orphaned.
							OleDbDataReader dataReader = Database.GetDataReader(
                                "SELECT RecNo() as recno, child.* FROM jsctr child " +
                                    "LEFT OUTER JOIN jscon parent on child.ju_subcnt == parent.js_subcnt where IsNull(parent.js_subcnt) and (child.ju_subcnt != \"\") ", "jsctr", "");

							if (dataReader != null)
							{
								int rowCount = 0;

								while (dataReader.Read())
								{
									// Uses the same true-on-first-row pattern for the last
									// argument as the duplicate loop, resetting after 100000 rows.
									HealthCheckerFeedback.LogTableError("jsctr", dataReader, "Referential integrity issue. No matching record can be found in 'jscon' for foreign key '" + dataReader["ju_subcnt"].ToKeyDisplayText() + "'", "id", "Unique ID", rowCount == 0);
									rowCount++;
									if (rowCount == 100000)
										rowCount = 0;
								}

								dataReader.Close();
								dataReader = null;
							}
						}

						// Pairs with the jscon-specific start time above. It is reached only when
						// that start call ran.
						HealthCheckerFeedback.LogEndTime("DHC.Table.jsctr,jscon,Orphans");
					}

					// Runs whenever the orphan rule is enabled, even when the inner check was
					// skipped because of cancellation or a missing ju_subcnt column.
					HealthCheckerFeedback.LogEndTime("DHC.Table.jsctr,Orphans");
				}

			}

			#endregion

            // Ends the phase opened by LogPhaseStart. It runs on every path, including when the
            // table doesn't exist.
            HealthCheckerFeedback.LogPhaseEnd();
		}

		#endregion
	}

	#endregion
}
