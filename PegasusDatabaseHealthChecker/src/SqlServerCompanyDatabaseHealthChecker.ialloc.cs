/*
 * Checks the ialloc table of a company database on SQL Server and reports each problem through
 * HealthCheckerFeedback, in three passes, most of them switched on or off by DoCheckRule. A single
 * full-table scan reads every row and tests chosen numeric columns for unreadable values, date
 * columns for very old dates, and a fixed set of columns for blanks and out-of-range values. A
 * grouped query then finds repeated id values, and one left-join query per foreign-key column
 * finds rows whose key has no parent in sname, ssale, cware, ihead or cname. Every check is tied
 * to column names read from the live table, so columns the table lacks are skipped rather than
 * failing, and cancellation is tested between scanned rows and before each later query.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers {
	partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker {
		
		/// <summary>
		/// Runs every ialloc check in turn; it takes no input and returns nothing, and every
		/// finding goes to HealthCheckerFeedback as an error or warning that points at the row
		/// through its id column, labelled Unique ID.
		/// </summary>
		private void ValidateTable_ialloc()
		{
			// Opened on every call and closed by LogPhaseEnd at the very end, so the phase is
			// reported even for a database that has no ialloc table.
			HealthCheckerFeedback.LogPhaseStart("Table ialloc", "ialloc", "Allocations");
			// When the table is missing no check runs and nothing is logged as an error; control
			// falls straight through to LogPhaseEnd.
			if (Database.DoesTableExist("ialloc")) {
				// Column names of the live table. Each check list below is filtered against this
				// array, so a column absent from the schema simply drops out of its checks.
				string[] tempFields = Database.GetAllFieldNames("ialloc");

				// Standard field checks
				List<string> standardsChecksCheckNumbers = new List<string>();
				// Columns read as text during the scan to catch values the provider cannot
				// convert. All ten lines ask the same rule, so the list holds either every one of
				// these columns that exists or none of them.
				if (DoCheckRule(HealthCheckerRuleTypes.StdChk_BlankNumber) && tempFields.Contains("id")) standardsChecksCheckNumbers.Add("id");
				if (DoCheckRule(HealthCheckerRuleTypes.StdChk_BlankNumber) && tempFields.Contains("it_quan")) standardsChecksCheckNumbers.Add("it_quan");
				if (DoCheckRule(HealthCheckerRuleTypes.StdChk_BlankNumber) && tempFields.Contains("it_recno")) standardsChecksCheckNumbers.Add("it_recno");
				if (DoCheckRule(HealthCheckerRuleTypes.StdChk_BlankNumber) && tempFields.Contains("it_priorty")) standardsChecksCheckNumbers.Add("it_priorty");
				if (DoCheckRule(HealthCheckerRuleTypes.StdChk_BlankNumber) && tempFields.Contains("it_qtyallc")) standardsChecksCheckNumbers.Add("it_qtyallc");
				if (DoCheckRule(HealthCheckerRuleTypes.StdChk_BlankNumber) && tempFields.Contains("it_qtypick")) standardsChecksCheckNumbers.Add("it_qtypick");
				if (DoCheckRule(HealthCheckerRuleTypes.StdChk_BlankNumber) && tempFields.Contains("it_qtyorig")) standardsChecksCheckNumbers.Add("it_qtyorig");
				if (DoCheckRule(HealthCheckerRuleTypes.StdChk_BlankNumber) && tempFields.Contains("it_qtyedit")) standardsChecksCheckNumbers.Add("it_qtyedit");
				if (DoCheckRule(HealthCheckerRuleTypes.StdChk_BlankNumber) && tempFields.Contains("it_cost")) standardsChecksCheckNumbers.Add("it_cost");
				if (DoCheckRule(HealthCheckerRuleTypes.StdChk_BlankNumber) && tempFields.Contains("it_pqty")) standardsChecksCheckNumbers.Add("it_pqty");

				// Date columns paired with their position in tempFields. The scan uses that
				// position as the reader's column ordinal, so it relies on GetAllFieldNames
				// listing columns in the same order that SELECT * returns them.
				List<KeyValuePair<int, string>> standardsChecksCheckDates = new List<KeyValuePair<int, string>>();
				if (DoCheckRule(HealthCheckerRuleTypes.StdChk_VeryOldDate) && tempFields.Contains("datecreated")) standardsChecksCheckDates.Add(new KeyValuePair<int, string>(tempFields.GetArrayIndex("datecreated"), "datecreated"));
				if (DoCheckRule(HealthCheckerRuleTypes.StdChk_VeryOldDate) && tempFields.Contains("datemodified")) standardsChecksCheckDates.Add(new KeyValuePair<int, string>(tempFields.GetArrayIndex("datemodified"), "datemodified"));
				if (DoCheckRule(HealthCheckerRuleTypes.StdChk_VeryOldDate) && tempFields.Contains("it_date")) standardsChecksCheckDates.Add(new KeyValuePair<int, string>(tempFields.GetArrayIndex("it_date"), "it_date"));
				if (DoCheckRule(HealthCheckerRuleTypes.StdChk_VeryOldDate) && tempFields.Contains("it_due")) standardsChecksCheckDates.Add(new KeyValuePair<int, string>(tempFields.GetArrayIndex("it_due"), "it_due"));
				if (DoCheckRule(HealthCheckerRuleTypes.StdChk_VeryOldDate) && tempFields.Contains("it_dteallc")) standardsChecksCheckDates.Add(new KeyValuePair<int, string>(tempFields.GetArrayIndex("it_dteallc"), "it_dteallc"));
				if (DoCheckRule(HealthCheckerRuleTypes.StdChk_VeryOldDate) && tempFields.Contains("it_dtepick")) standardsChecksCheckDates.Add(new KeyValuePair<int, string>(tempFields.GetArrayIndex("it_dtepick"), "it_dtepick"));
				if (DoCheckRule(HealthCheckerRuleTypes.StdChk_VeryOldDate) && tempFields.Contains("it_orddate")) standardsChecksCheckDates.Add(new KeyValuePair<int, string>(tempFields.GetArrayIndex("it_orddate"), "it_orddate"));

				// Unlike the two lists above, this one is filled without asking any rule; the
				// rules are asked per value inside the switch below, so this list only records
				// which columns exist. It holds thirteen columns, including state, which no other
				// list has.
				List<KeyValuePair<int, string>> standardsChecksCheckBlanks = new List<KeyValuePair<int, string>>();
				if (tempFields.Contains("id")) standardsChecksCheckBlanks.Add(new KeyValuePair<int, string>(tempFields.GetArrayIndex("id"), "id"));
				if (tempFields.Contains("datecreated")) standardsChecksCheckBlanks.Add(new KeyValuePair<int, string>(tempFields.GetArrayIndex("datecreated"), "datecreated"));
				if (tempFields.Contains("datemodified")) standardsChecksCheckBlanks.Add(new KeyValuePair<int, string>(tempFields.GetArrayIndex("datemodified"), "datemodified"));
				if (tempFields.Contains("state")) standardsChecksCheckBlanks.Add(new KeyValuePair<int, string>(tempFields.GetArrayIndex("state"), "state"));
				if (tempFields.Contains("it_quan")) standardsChecksCheckBlanks.Add(new KeyValuePair<int, string>(tempFields.GetArrayIndex("it_quan"), "it_quan"));
				if (tempFields.Contains("it_recno")) standardsChecksCheckBlanks.Add(new KeyValuePair<int, string>(tempFields.GetArrayIndex("it_recno"), "it_recno"));
				if (tempFields.Contains("it_priorty")) standardsChecksCheckBlanks.Add(new KeyValuePair<int, string>(tempFields.GetArrayIndex("it_priorty"), "it_priorty"));
				if (tempFields.Contains("it_qtyallc")) standardsChecksCheckBlanks.Add(new KeyValuePair<int, string>(tempFields.GetArrayIndex("it_qtyallc"), "it_qtyallc"));
				if (tempFields.Contains("it_qtypick")) standardsChecksCheckBlanks.Add(new KeyValuePair<int, string>(tempFields.GetArrayIndex("it_qtypick"), "it_qtypick"));
				if (tempFields.Contains("it_qtyorig")) standardsChecksCheckBlanks.Add(new KeyValuePair<int, string>(tempFields.GetArrayIndex("it_qtyorig"), "it_qtyorig"));
				if (tempFields.Contains("it_qtyedit")) standardsChecksCheckBlanks.Add(new KeyValuePair<int, string>(tempFields.GetArrayIndex("it_qtyedit"), "it_qtyedit"));
				if (tempFields.Contains("it_cost")) standardsChecksCheckBlanks.Add(new KeyValuePair<int, string>(tempFields.GetArrayIndex("it_cost"), "it_cost"));
				if (tempFields.Contains("it_pqty")) standardsChecksCheckBlanks.Add(new KeyValuePair<int, string>(tempFields.GetArrayIndex("it_pqty"), "it_pqty"));
					
				// Standards checks
				if (standardsChecksCheckNumbers.Count > 0 || standardsChecksCheckDates.Count > 0 || standardsChecksCheckBlanks.Count > 0) {
					
					HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
					// This key must match the LogEndTime call after the scan; both sit inside the
					// same if, so a skipped scan writes neither entry.
					HealthCheckerFeedback.LogStartTime("DHC.Table.ialloc,Summary,Invalid values");
					
					// get ialloc items
					SqlDataReader reader = Database.GetDataReader(@"SELECT * FROM [ialloc]", "ialloc");
					// With a null reader no row is checked, though the start and end timing
					// entries are still written.
					if (reader != null) {
                        // Starts true and turns false after the first error logged by the read,
                        // blank or range checks, so across the whole scan only that first
                        // LogTableError call gets true as its last argument. The date checks pass
                        // true every time instead.
                        bool doCommit = true;
						// Counts numeric field reads, not rows. With all ten numeric columns
						// present a progress message appears every 10,000 rows (100,000 / 10);
						// with only one such column, every 100,000 rows.
						int countInBatch = 0;
                        int totalBatches = 0;
						
						string currentIterateValue = string.Empty;
						// Cancellation is tested before Read, so a cancel stops the scan at the
						// next row boundary without reading another row.
						while (!HealthCheckerFeedback.Result.ProcessCancelled && (reader.Read() == true)) {
							
							// check field syntax
							List<string> invalidFields = new List<string>();
							// invalidFields is rebuilt for each row, so a read failure in one row
							// does not suppress the blank and range checks of the next row.
							foreach (string fieldName in standardsChecksCheckNumbers) {
								try {
									// ToString forces the provider to turn the stored value into a
									// .NET value, so a decimal too large for System.Decimal or any
									// other conversion failure shows up here as an exception.
									currentIterateValue = reader[fieldName].ToString();
                                } catch (InvalidOperationException err) {
                                    // The overflow message is matched by its start to give a
                                    // plainer explanation; any other InvalidOperationException
                                    // text is passed through as the reason.
                                    if (err.Message.StartsWith("The provider could not determine the Decimal value")) {
                                        HealthCheckerFeedback.LogTableError("ialloc", reader, "Cannot read value from 'ialloc." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", doCommit);
                                    }
                                    else {
                                        HealthCheckerFeedback.LogTableError("ialloc", reader, "Cannot read value from 'ialloc." + fieldName + "'. Reason: " + err.Message + ".", "id", "Unique ID", doCommit);
                                    }
									// Only this branch records the field, which makes the blank
									// and range checks below skip it for this row. A failure
									// caught by the general handler is logged, but that field is
									// still checked later in the same row.
									invalidFields.Add(fieldName);
									doCommit = false;
								} catch (Exception err) {
                                    HealthCheckerFeedback.LogTableError("ialloc", reader, "Cannot read value from 'ialloc." + fieldName + "'. Reason: " + err.Message + ".", "id", "Unique ID", doCommit);
									doCommit = false;
								}
								// Sits after the try and its handlers, so failed reads count
								// toward the batch as well as successful ones.
								countInBatch += 1;
								// Batches are numbered from 1 and the counter then restarts, so
								// the fifth message reads "batch 5" after 500,000 field reads.
								if (countInBatch == 100000) { totalBatches += 1; HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", totalBatches)); countInBatch = 0; }
							}

							// check for date errors
							foreach (KeyValuePair<int, string> fields in standardsChecksCheckDates) {
								// Only non-null dates before 1899 are examined. Worked cases:
								// 1700-03-01 is an error because it is earlier than 01/01/1753,
								// the lowest value SQL Server's datetime type holds; 1850-06-15 is
								// only a warning; any date in 1899 or later passes with no
								// message. This check does not consult invalidFields or doCommit.
								if (!reader.IsDBNull(fields.Key) && (reader.GetDateTime(fields.Key).Year < 1899)) {
									DateTime value = reader.GetDateTime(fields.Key);
									if (value.Year < 1753) {
										HealthCheckerFeedback.LogTableError("ialloc", reader, "Invalid date '" + value.ToString("dd/MM/yyyy") + "' in field '" + fields.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
									} else {
										HealthCheckerFeedback.LogTableWarning("ialloc", reader, "Suspect date '" + value.ToString("dd/MM/yyyy") + "' in field '" + fields.Value + "'. Very old date encountered.", "id", "Unique ID", true);
									}
								}
							}


							// check for blank values and blank fields
							bool fieldExists_state;
							bool fieldExists_isCheckboxChecked_state;
							// Worked out once per row: when the state column exists and its text
							// is exactly "2", every blank finding below for that row is logged as
							// a warning instead of an error. A NULL state turns into an empty
							// string and so never matches.
							fieldExists_state = tempFields.Contains("state");
							fieldExists_isCheckboxChecked_state = ((fieldExists_state == true) && (reader["state"].ToString() == "2"));

							foreach (KeyValuePair<int, string> fields in standardsChecksCheckBlanks) {
                                // Skips a column whose read failed in this row with an
                                // InvalidOperationException, since reading it again would fail the
                                // same way.
                                if (!invalidFields.Contains(fields.Value)) {
                                    // The first four cases ask StdChk_Blank; the nine numeric
                                    // cases ask Domain_LessThan and Domain_MoreThan separately, so
                                    // either bound can be turned off on its own.
                                    switch (fields.Value) {
    case "id":
        if (DoCheckRule(HealthCheckerRuleTypes.StdChk_Blank)) {
            // NULL counts as blank in every mode, but zero counts as blank only outside a
            // pre-migration check.
            if (reader.IsDBNull(fields.Key) || (reader.GetInt32Safe(fields.Key) == 0 && IsPreMigrationHealthCheck == false)) { // null / blank check
                if (fieldExists_isCheckboxChecked_state) { HealthCheckerFeedback.LogTableWarning("ialloc", reader, "Field 'ialloc.id' value is empty but should have a value", "id", "Unique ID", doCommit); } else { HealthCheckerFeedback.LogTableError("ialloc", reader, "Field 'ialloc.id' value is empty but should have a value", "id", "Unique ID", doCommit); }
                doCommit = false;
            }
        }
        break;
    case "datecreated":
        if (DoCheckRule(HealthCheckerRuleTypes.StdChk_Blank)) {
            // A date equal to the class's VariantBlankDate is treated the same as NULL.
            if (reader.IsDBNull(fields.Key) || reader.GetDateTime(fields.Key) == VariantBlankDate) { // null / blank check
                if (fieldExists_isCheckboxChecked_state) { HealthCheckerFeedback.LogTableWarning("ialloc", reader, "Field 'ialloc.datecreated' value is empty but should have a value", "id", "Unique ID", doCommit); } else { HealthCheckerFeedback.LogTableError("ialloc", reader, "Field 'ialloc.datecreated' value is empty but should have a value", "id", "Unique ID", doCommit); }
                doCommit = false;
            }
        }
        break;
    case "datemodified":
        if (DoCheckRule(HealthCheckerRuleTypes.StdChk_Blank)) {
            if (reader.IsDBNull(fields.Key) || reader.GetDateTime(fields.Key) == VariantBlankDate) { // null / blank check
                if (fieldExists_isCheckboxChecked_state) { HealthCheckerFeedback.LogTableWarning("ialloc", reader, "Field 'ialloc.datemodified' value is empty but should have a value", "id", "Unique ID", doCommit); } else { HealthCheckerFeedback.LogTableError("ialloc", reader, "Field 'ialloc.datemodified' value is empty but should have a value", "id", "Unique ID", doCommit); }
                doCommit = false;
            }
        }
        break;
    case "state":
        if (DoCheckRule(HealthCheckerRuleTypes.StdChk_Blank)) {
            // Zero counts as blank here. A NULL or zero state can never read as "2", so a blank
            // state is always logged as an error and never lowered to a warning.
            if (reader.IsDBNull(fields.Key) || reader.GetInt16Safe(fields.Key) == 0) { // null / blank check
                if (fieldExists_isCheckboxChecked_state) { HealthCheckerFeedback.LogTableWarning("ialloc", reader, "Field 'ialloc.state' value is empty but should have a value", "id", "Unique ID", doCommit); } else { HealthCheckerFeedback.LogTableError("ialloc", reader, "Field 'ialloc.state' value is empty but should have a value", "id", "Unique ID", doCommit); }
                doCommit = false;
            }
        }
        break;
    case "it_quan":
        if (DoCheckRule(HealthCheckerRuleTypes.Domain_LessThan)) {
            if (!reader.IsDBNull(fields.Key)) {
                decimal value = reader.GetDecimalSafe(fields.Key);
                decimal minimumValue = new Decimal(-99999999);
                // Zero is exempt from both bounds, and the comparison itself is made by
                // FieldValueIsLess on the reader, not on the decimal just read. Worked case:
                // -100000000 lies below -99999999 and is logged; -99999999 itself passes.
                if ((value != 0.0M) && reader.FieldValueIsLess(fields.Key, minimumValue)) {
                    HealthCheckerFeedback.LogTableError("ialloc", reader, $"Field 'ialloc.it_quan' value '{value}' is less than the allowed minimum value '{minimumValue}' that should be stored in the database field", "id", "Unique ID", doCommit);
                    doCommit = false;
                }
            }
        }
        if (DoCheckRule(HealthCheckerRuleTypes.Domain_MoreThan)) {
            if (!reader.IsDBNull(fields.Key)) {
                decimal value = reader.GetDecimalSafe(fields.Key);
                decimal maximumValue = new Decimal(999999999);
                // The upper bound is 999999999, one digit wider than the lower bound: 1000000000
                // is logged, 999999999 passes.
                if ((value != 0.0M) && reader.FieldValueIsGreater(fields.Key, maximumValue)) {
                    HealthCheckerFeedback.LogTableError("ialloc", reader, $"Field 'ialloc.it_quan' value '{value}' is greater than the allowed maximum value '{maximumValue}' that should be stored in the database field", "id", "Unique ID", doCommit);
                    doCommit = false;
                }
            }
        }
        break;
    case "it_recno":
        if (DoCheckRule(HealthCheckerRuleTypes.Domain_LessThan)) {
            if (!reader.IsDBNull(fields.Key)) {
                decimal value = reader.GetDecimalSafe(fields.Key);
                decimal minimumValue = new Decimal(-999999);
                // it_recno allows -999999 to 9999999; for example -1000000 and 10000000 are both
                // logged, while -999999 and 9999999 pass.
                if ((value != 0.0M) && reader.FieldValueIsLess(fields.Key, minimumValue)) {
                    HealthCheckerFeedback.LogTableError("ialloc", reader, $"Field 'ialloc.it_recno' value '{value}' is less than the allowed minimum value '{minimumValue}' that should be stored in the database field", "id", "Unique ID", doCommit);
                    doCommit = false;
                }
            }
        }
        if (DoCheckRule(HealthCheckerRuleTypes.Domain_MoreThan)) {
            if (!reader.IsDBNull(fields.Key)) {
                decimal value = reader.GetDecimalSafe(fields.Key);
                decimal maximumValue = new Decimal(9999999);
                if ((value != 0.0M) && reader.FieldValueIsGreater(fields.Key, maximumValue)) {
                    HealthCheckerFeedback.LogTableError("ialloc", reader, $"Field 'ialloc.it_recno' value '{value}' is greater than the allowed maximum value '{maximumValue}' that should be stored in the database field", "id", "Unique ID", doCommit);
                    doCommit = false;
                }
            }
        }
        break;
    case "it_priorty":
        if (DoCheckRule(HealthCheckerRuleTypes.Domain_LessThan)) {
            if (!reader.IsDBNull(fields.Key)) {
                decimal value = reader.GetDecimalSafe(fields.Key);
                decimal minimumValue = new Decimal(0);
                // With a minimum of 0, any negative value such as -1 is logged; the zero exemption
                // changes nothing here, since 0 is not below 0.
                if ((value != 0.0M) && reader.FieldValueIsLess(fields.Key, minimumValue)) {
                    HealthCheckerFeedback.LogTableError("ialloc", reader, $"Field 'ialloc.it_priorty' value '{value}' is less than the allowed minimum value '{minimumValue}' that should be stored in the database field", "id", "Unique ID", doCommit);
                    doCommit = false;
                }
            }
        }
        if (DoCheckRule(HealthCheckerRuleTypes.Domain_MoreThan)) {
            if (!reader.IsDBNull(fields.Key)) {
                decimal value = reader.GetDecimalSafe(fields.Key);
                decimal maximumValue = new Decimal(9);
                // Together with the lower bound this limits it_priorty to 0 through 9; a value of
                // 10 is logged.
                if ((value != 0.0M) && reader.FieldValueIsGreater(fields.Key, maximumValue)) {
                    HealthCheckerFeedback.LogTableError("ialloc", reader, $"Field 'ialloc.it_priorty' value '{value}' is greater than the allowed maximum value '{maximumValue}' that should be stored in the database field", "id", "Unique ID", doCommit);
                    doCommit = false;
                }
            }
        }
        break;
    case "it_qtyallc":
        if (DoCheckRule(HealthCheckerRuleTypes.Domain_LessThan)) {
            if (!reader.IsDBNull(fields.Key)) {
                decimal value = reader.GetDecimalSafe(fields.Key);
                decimal minimumValue = new Decimal(-99999999);
                // Same bounds as it_quan, -99999999 to 999999999, which it_qtypick, it_qtyorig,
                // it_qtyedit and it_pqty below share as well.
                if ((value != 0.0M) && reader.FieldValueIsLess(fields.Key, minimumValue)) {
                    HealthCheckerFeedback.LogTableError("ialloc", reader, $"Field 'ialloc.it_qtyallc' value '{value}' is less than the allowed minimum value '{minimumValue}' that should be stored in the database field", "id", "Unique ID", doCommit);
                    doCommit = false;
                }
            }
        }
        if (DoCheckRule(HealthCheckerRuleTypes.Domain_MoreThan)) {
            if (!reader.IsDBNull(fields.Key)) {
                decimal value = reader.GetDecimalSafe(fields.Key);
                decimal maximumValue = new Decimal(999999999);
                if ((value != 0.0M) && reader.FieldValueIsGreater(fields.Key, maximumValue)) {
                    HealthCheckerFeedback.LogTableError("ialloc", reader, $"Field 'ialloc.it_qtyallc' value '{value}' is greater than the allowed maximum value '{maximumValue}' that should be stored in the database field", "id", "Unique ID", doCommit);
                    doCommit = false;
                }
            }
        }
        break;
    case "it_qtypick":
        if (DoCheckRule(HealthCheckerRuleTypes.Domain_LessThan)) {
            if (!reader.IsDBNull(fields.Key)) {
                decimal value = reader.GetDecimalSafe(fields.Key);
                decimal minimumValue = new Decimal(-99999999);
                if ((value != 0.0M) && reader.FieldValueIsLess(fields.Key, minimumValue)) {
                    HealthCheckerFeedback.LogTableError("ialloc", reader, $"Field 'ialloc.it_qtypick' value '{value}' is less than the allowed minimum value '{minimumValue}' that should be stored in the database field", "id", "Unique ID", doCommit);
                    doCommit = false;
                }
            }
        }
        if (DoCheckRule(HealthCheckerRuleTypes.Domain_MoreThan)) {
            if (!reader.IsDBNull(fields.Key)) {
                decimal value = reader.GetDecimalSafe(fields.Key);
                decimal maximumValue = new Decimal(999999999);
                if ((value != 0.0M) && reader.FieldValueIsGreater(fields.Key, maximumValue)) {
                    HealthCheckerFeedback.LogTableError("ialloc", reader, $"Field 'ialloc.it_qtypick' value '{value}' is greater than the allowed maximum value '{maximumValue}' that should be stored in the database field", "id", "Unique ID", doCommit);
                    doCommit = false;
                }
            }
        }
        break;
    case "it_qtyorig":
        if (DoCheckRule(HealthCheckerRuleTypes.Domain_LessThan)) {
            if (!reader.IsDBNull(fields.Key)) {
                decimal value = reader.GetDecimalSafe(fields.Key);
                decimal minimumValue = new Decimal(-99999999);
                if ((value != 0.0M) && reader.FieldValueIsLess(fields.Key, minimumValue)) {
                    HealthCheckerFeedback.LogTableError("ialloc", reader, $"Field 'ialloc.it_qtyorig' value '{value}' is less than the allowed minimum value '{minimumValue}' that should be stored in the database field", "id", "Unique ID", doCommit);
                    doCommit = false;
                }
            }
        }
        if (DoCheckRule(HealthCheckerRuleTypes.Domain_MoreThan)) {
            if (!reader.IsDBNull(fields.Key)) {
                decimal value = reader.GetDecimalSafe(fields.Key);
                decimal maximumValue = new Decimal(999999999);
                if ((value != 0.0M) && reader.FieldValueIsGreater(fields.Key, maximumValue)) {
                    HealthCheckerFeedback.LogTableError("ialloc", reader, $"Field 'ialloc.it_qtyorig' value '{value}' is greater than the allowed maximum value '{maximumValue}' that should be stored in the database field", "id", "Unique ID", doCommit);
                    doCommit = false;
                }
            }
        }
        break;
    case "it_qtyedit":
        if (DoCheckRule(HealthCheckerRuleTypes.Domain_LessThan)) {
            if (!reader.IsDBNull(fields.Key)) {
                decimal value = reader.GetDecimalSafe(fields.Key);
                decimal minimumValue = new Decimal(-99999999);
                if ((value != 0.0M) && reader.FieldValueIsLess(fields.Key, minimumValue)) {
                    HealthCheckerFeedback.LogTableError("ialloc", reader, $"Field 'ialloc.it_qtyedit' value '{value}' is less than the allowed minimum value '{minimumValue}' that should be stored in the database field", "id", "Unique ID", doCommit);
                    doCommit = false;
                }
            }
        }
        if (DoCheckRule(HealthCheckerRuleTypes.Domain_MoreThan)) {
            if (!reader.IsDBNull(fields.Key)) {
                decimal value = reader.GetDecimalSafe(fields.Key);
                decimal maximumValue = new Decimal(999999999);
                if ((value != 0.0M) && reader.FieldValueIsGreater(fields.Key, maximumValue)) {
                    HealthCheckerFeedback.LogTableError("ialloc", reader, $"Field 'ialloc.it_qtyedit' value '{value}' is greater than the allowed maximum value '{maximumValue}' that should be stored in the database field", "id", "Unique ID", doCommit);
                    doCommit = false;
                }
            }
        }
        break;
    case "it_cost":
        if (DoCheckRule(HealthCheckerRuleTypes.Domain_LessThan)) {
            if (!reader.IsDBNull(fields.Key)) {
                decimal value = reader.GetDecimalSafe(fields.Key);
                decimal minimumValue = new Decimal(-999999999);
                // it_cost has the widest range in the table: -999999999 up to 9999999999.
                if ((value != 0.0M) && reader.FieldValueIsLess(fields.Key, minimumValue)) {
                    HealthCheckerFeedback.LogTableError("ialloc", reader, $"Field 'ialloc.it_cost' value '{value}' is less than the allowed minimum value '{minimumValue}' that should be stored in the database field", "id", "Unique ID", doCommit);
                    doCommit = false;
                }
            }
        }
        if (DoCheckRule(HealthCheckerRuleTypes.Domain_MoreThan)) {
            if (!reader.IsDBNull(fields.Key)) {
                decimal value = reader.GetDecimalSafe(fields.Key);
                // 9999999999 exceeds Int32.MaxValue (2147483647), so this is the only bound built
                // from a long value.
                decimal maximumValue = new Decimal(9999999999L);
                if ((value != 0.0M) && reader.FieldValueIsGreater(fields.Key, maximumValue)) {
                    HealthCheckerFeedback.LogTableError("ialloc", reader, $"Field 'ialloc.it_cost' value '{value}' is greater than the allowed maximum value '{maximumValue}' that should be stored in the database field", "id", "Unique ID", doCommit);
                    doCommit = false;
                }
            }
        }
        break;
    case "it_pqty":
        if (DoCheckRule(HealthCheckerRuleTypes.Domain_LessThan)) {
            if (!reader.IsDBNull(fields.Key)) {
                decimal value = reader.GetDecimalSafe(fields.Key);
                decimal minimumValue = new Decimal(-99999999);
                // it_pqty uses the same bounds as the other quantity columns: -100000000 or
                // 1000000000 would be logged.
                if ((value != 0.0M) && reader.FieldValueIsLess(fields.Key, minimumValue)) {
                    HealthCheckerFeedback.LogTableError("ialloc", reader, $"Field 'ialloc.it_pqty' value '{value}' is less than the allowed minimum value '{minimumValue}' that should be stored in the database field", "id", "Unique ID", doCommit);
                    doCommit = false;
                }
            }
        }
        if (DoCheckRule(HealthCheckerRuleTypes.Domain_MoreThan)) {
            if (!reader.IsDBNull(fields.Key)) {
                decimal value = reader.GetDecimalSafe(fields.Key);
                decimal maximumValue = new Decimal(999999999);
                if ((value != 0.0M) && reader.FieldValueIsGreater(fields.Key, maximumValue)) {
                    HealthCheckerFeedback.LogTableError("ialloc", reader, $"Field 'ialloc.it_pqty' value '{value}' is greater than the allowed maximum value '{maximumValue}' that should be stored in the database field", "id", "Unique ID", doCommit);
                    doCommit = false;
                }
            }
        }
        break;
}
                                }
							}
						}
                        // Closed once the rows run out or the run is cancelled, before the
                        // duplicate query opens its own reader; every later query follows the same
                        // close-then-null pattern.
                        reader.Close();
						reader = null;
					}

					// Written whenever the scan block was entered, whether the reader was null,
					// the rows ran out or the run was cancelled.
					HealthCheckerFeedback.LogEndTime("DHC.Table.ialloc,Summary,Invalid values");
				}
				
				// Duplicates
				if (DoCheckRule(HealthCheckerRuleTypes.StdChk_Duplicates)) {
						
					// The start and end timing entries are written whenever the rule is on, even
					// when cancellation, a pre-migration check or a missing id column skips the
					// query.
					HealthCheckerFeedback.LogStartTime("DHC.Table.ialloc,Summary,Duplicates");

					// Skipped in pre-migration checks, the same mode in which a zero id is not
					// reported as blank.
					if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && tempFields.Contains("id")) {
						HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
						// Returns one row per repeated id value with its count, not one row per
						// duplicate: an id stored three times gives a single error. NULL ids fall
						// into one group, so two or more NULL ids also yield a row.
						SqlDataReader checker_ialloc_id = Database.GetDataReader(@"SELECT [id], count(*) FROM [ialloc] GROUP BY [id] HAVING count(*) > 1", "ialloc");
						if (checker_ialloc_id != null) {
							int countInBatch = 0;
							while (checker_ialloc_id.Read()) {
								// The last argument is true for the first row and again for every
								// 100,000th after it (rows 1, 100001, 200001 and so on), because
								// the counter wraps back to zero.
								HealthCheckerFeedback.LogTableError("ialloc", checker_ialloc_id, "Duplicate values '" + checker_ialloc_id.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", countInBatch == 0);
								countInBatch += 1;
								if (countInBatch == 100000) { countInBatch = 0; }
							}
                            checker_ialloc_id.Close();
							checker_ialloc_id = null;
						}
					}
					HealthCheckerFeedback.LogEndTime("DHC.Table.ialloc,Summary,Duplicates");
				}

				// Orphaned Records
                if (DoCheckRule(HealthCheckerRuleTypes.StdChk_Orphans)) {
					// Each foreign-key check needs the child column here and the parent column in
					// the parent table. Without it_account nothing is written, not even timing; if
					// sname lacks sn_account, only the query is skipped and the timing entries
					// remain.
					if (!HealthCheckerFeedback.Result.ProcessCancelled && tempFields.Contains("it_account")) {
						HealthCheckerFeedback.LogStartTime("DHC.Table.ialloc,sname,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
						// Columns of the parent table, used only to confirm the join column exists
						// before the query is sent.
						string[] tempFieldsNested = Database.GetAllFieldNames("sname","ialloc");
						if (tempFieldsNested.Contains("sn_account")) {
							// The left join keeps child rows with no parent match, the IS NULL
							// test selects exactly those, and the <> '' test drops empty keys;
							// under SQL Server's default ANSI_NULLS a NULL it_account also fails
							// that test, so rows without a key are not reported. Worked case:
							// it_account 'A100' with no sname row 'A100' is logged, while '' is
							// not.
							SqlDataReader checker_ialloc_it_account = Database.GetDataReader(@"SELECT child.* FROM [ialloc] child LEFT OUTER JOIN [sname] parent on child.[it_account] = parent.[sn_account] where parent.[sn_account] is null and (child.[it_account] <> '') ", "ialloc");
							if (checker_ialloc_it_account != null) {
								int countInBatch = 0;
								while (checker_ialloc_it_account.Read()) {
									// The key shown comes from the child row's own column, and the
									// last argument follows the same 1, 100001, ... pattern as the
									// duplicate check.
									HealthCheckerFeedback.LogTableError("ialloc", checker_ialloc_it_account, "Referential integrity issue. No matching record can be found in 'sname' for foreign key '" + checker_ialloc_it_account["it_account"].ToKeyDisplayText() + "'", "id", "Unique ID", countInBatch == 0);
									countInBatch += 1;
									if (countInBatch == 100000) { countInBatch = 0;}
								}
                                checker_ialloc_it_account.Close();
								checker_ialloc_it_account = null;
							}
						}
						HealthCheckerFeedback.LogEndTime("DHC.Table.ialloc,sname,Orphans");
					}
					// Same pattern for it_anal, checked against ssale.ss_acode; cancellation is
					// tested again before each of these queries, though not inside their loops.
					if (!HealthCheckerFeedback.Result.ProcessCancelled && tempFields.Contains("it_anal")) {
						HealthCheckerFeedback.LogStartTime("DHC.Table.ialloc,ssale,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
						string[] tempFieldsNested = Database.GetAllFieldNames("ssale","ialloc");
						if (tempFieldsNested.Contains("ss_acode")) {
							SqlDataReader checker_ialloc_it_anal = Database.GetDataReader(@"SELECT child.* FROM [ialloc] child LEFT OUTER JOIN [ssale] parent on child.[it_anal] = parent.[ss_acode] where parent.[ss_acode] is null and (child.[it_anal] <> '') ", "ialloc");
							if (checker_ialloc_it_anal != null) {
								int countInBatch = 0;
								while (checker_ialloc_it_anal.Read()) {
									HealthCheckerFeedback.LogTableError("ialloc", checker_ialloc_it_anal, "Referential integrity issue. No matching record can be found in 'ssale' for foreign key '" + checker_ialloc_it_anal["it_anal"].ToKeyDisplayText() + "'", "id", "Unique ID", countInBatch == 0);
									countInBatch += 1;
									if (countInBatch == 100000) { countInBatch = 0;}
								}
                                checker_ialloc_it_anal.Close();
								checker_ialloc_it_anal = null;
							}
						}
						HealthCheckerFeedback.LogEndTime("DHC.Table.ialloc,ssale,Orphans");
					}
					// Same pattern for it_cwcode, checked against cware.cw_code.
					if (!HealthCheckerFeedback.Result.ProcessCancelled && tempFields.Contains("it_cwcode")) {
						HealthCheckerFeedback.LogStartTime("DHC.Table.ialloc,cware,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
						string[] tempFieldsNested = Database.GetAllFieldNames("cware","ialloc");
						if (tempFieldsNested.Contains("cw_code")) {
							SqlDataReader checker_ialloc_it_cwcode = Database.GetDataReader(@"SELECT child.* FROM [ialloc] child LEFT OUTER JOIN [cware] parent on child.[it_cwcode] = parent.[cw_code] where parent.[cw_code] is null and (child.[it_cwcode] <> '') ", "ialloc");
							if (checker_ialloc_it_cwcode != null) {
								int countInBatch = 0;
								while (checker_ialloc_it_cwcode.Read()) {
									HealthCheckerFeedback.LogTableError("ialloc", checker_ialloc_it_cwcode, "Referential integrity issue. No matching record can be found in 'cware' for foreign key '" + checker_ialloc_it_cwcode["it_cwcode"].ToKeyDisplayText() + "'", "id", "Unique ID", countInBatch == 0);
									countInBatch += 1;
									if (countInBatch == 100000) { countInBatch = 0;}
								}
                                checker_ialloc_it_cwcode.Close();
								checker_ialloc_it_cwcode = null;
							}
						}
						HealthCheckerFeedback.LogEndTime("DHC.Table.ialloc,cware,Orphans");
					}
					// Same pattern for it_doc, checked against ihead.ih_doc.
					if (!HealthCheckerFeedback.Result.ProcessCancelled && tempFields.Contains("it_doc")) {
						HealthCheckerFeedback.LogStartTime("DHC.Table.ialloc,ihead,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
						string[] tempFieldsNested = Database.GetAllFieldNames("ihead","ialloc");
						if (tempFieldsNested.Contains("ih_doc")) {
							SqlDataReader checker_ialloc_it_doc = Database.GetDataReader(@"SELECT child.* FROM [ialloc] child LEFT OUTER JOIN [ihead] parent on child.[it_doc] = parent.[ih_doc] where parent.[ih_doc] is null and (child.[it_doc] <> '') ", "ialloc");
							if (checker_ialloc_it_doc != null) {
								int countInBatch = 0;
								while (checker_ialloc_it_doc.Read()) {
									HealthCheckerFeedback.LogTableError("ialloc", checker_ialloc_it_doc, "Referential integrity issue. No matching record can be found in 'ihead' for foreign key '" + checker_ialloc_it_doc["it_doc"].ToKeyDisplayText() + "'", "id", "Unique ID", countInBatch == 0);
									countInBatch += 1;
									if (countInBatch == 100000) { countInBatch = 0;}
								}
                                checker_ialloc_it_doc.Close();
								checker_ialloc_it_doc = null;
							}
						}
						HealthCheckerFeedback.LogEndTime("DHC.Table.ialloc,ihead,Orphans");
					}
					// Same pattern for it_stock, checked against cname.cn_ref; it is the last
					// foreign key checked.
					if (!HealthCheckerFeedback.Result.ProcessCancelled && tempFields.Contains("it_stock")) {
						HealthCheckerFeedback.LogStartTime("DHC.Table.ialloc,cname,Orphans");
						HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
						string[] tempFieldsNested = Database.GetAllFieldNames("cname","ialloc");
						if (tempFieldsNested.Contains("cn_ref")) {
							SqlDataReader checker_ialloc_it_stock = Database.GetDataReader(@"SELECT child.* FROM [ialloc] child LEFT OUTER JOIN [cname] parent on child.[it_stock] = parent.[cn_ref] where parent.[cn_ref] is null and (child.[it_stock] <> '') ", "ialloc");
							if (checker_ialloc_it_stock != null) {
								int countInBatch = 0;
								while (checker_ialloc_it_stock.Read()) {
									HealthCheckerFeedback.LogTableError("ialloc", checker_ialloc_it_stock, "Referential integrity issue. No matching record can be found in 'cname' for foreign key '" + checker_ialloc_it_stock["it_stock"].ToKeyDisplayText() + "'", "id", "Unique ID", countInBatch == 0);
									countInBatch += 1;
									if (countInBatch == 100000) { countInBatch = 0;}
								}
                                checker_ialloc_it_stock.Close();
								checker_ialloc_it_stock = null;
							}
						}
						HealthCheckerFeedback.LogEndTime("DHC.Table.ialloc,cname,Orphans");
					}
					// Written whenever the orphan rule is on, after all five foreign-key checks,
					// even when each of them was skipped.
					HealthCheckerFeedback.LogEndTime("DHC.Table.ialloc,Orphans");
				}
				
            }
			// Runs on every path, including a missing table and a cancelled run, closing the phase
			// opened at the top of the method.
			HealthCheckerFeedback.LogPhaseEnd();
		}
	}
}
