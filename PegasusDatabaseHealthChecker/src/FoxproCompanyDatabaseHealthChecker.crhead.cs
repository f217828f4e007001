/*
 * Validates the crhead table of a FoxPro company database as one part of the health checker. If
 * the table exists, it scans records for unreadable values, very old dates, empty key values and
 * out-of-range amounts. It then queries for repeated rh_ref and id values, and for crhead rows
 * whose rh_account or rh_dcref has no match in pname or ccarr. Every check is gated by DoCheckRule
 * for its rule type and by the column being present. Findings go to HealthCheckerFeedback as
 * errors or warnings, and the feedback result's cancel flag stops the scan and keeps later queries
 * from starting.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
	/// <summary>
	/// Runs the crhead checks in a fixed order: build field lists, scan rows, run the duplicate
	/// queries, then run the orphan queries. LogPhaseEnd sits outside the table-exists test, so the
	/// phase opened by LogPhaseStart is closed on every path, including when crhead is missing.
	/// </summary>
	private void ValidateTable_crhead()
{
            HealthCheckerFeedback.LogPhaseStart("Table crhead", "crhead", "R.T.V. Header");
			// When the table is missing, no check runs and no timing is logged; only the phase
			// start and end are written.
			if (Database.DoesTableExist("crhead") == true)
            {
				// Field names come from the table itself, and each later check tests membership in
				// this array. A column absent from an older database therefore skips its check
				// instead of failing a query. Positions in this array are also used to build the
				// reader ordinals below.
				string[] liststrFields = Database.GetAllFieldNames("crhead");
                // These fields are read only to prove they can be read. The candidates are id,
                // rh_delchg and rh_vat, and each is added only when the NullCheck rule is on and
                // the column exists.
                List<string> listNullCheckFields = new List<string>();
				if (DoCheckRule(HealthCheckerRuleTypes.NullCheck) == true)
                {
                    if (liststrFields.Contains("id") == true)
                    {
                        listNullCheckFields.Add("id");
                    }
                }
                if (DoCheckRule(HealthCheckerRuleTypes.NullCheck) == true)
                {
                    if (liststrFields.Contains("rh_delchg") == true)
                    {
                        listNullCheckFields.Add("rh_delchg");
                    }
                }
                if (DoCheckRule(HealthCheckerRuleTypes.NullCheck) == true)
                {
                    if (liststrFields.Contains("rh_vat") == true)
                    {
                        listNullCheckFields.Add("rh_vat");
                    }
                }
                // Each entry pairs a reader ordinal with a field name. The +1 is needed because
                // the scan query puts RecNo() as recno at ordinal 0, which shifts every table
                // column one place right. For example, a field at index 4 in liststrFields is read
                // at ordinal 5.
                List<KeyValuePair<int, string>> listDateValidateFields = new List<KeyValuePair<int, string>>();
				if (DoCheckRule(HealthCheckerRuleTypes.DateValidate) == true)
                {
					if (liststrFields.Contains("datecreated") == true)
                    {
                        listDateValidateFields.Add(new KeyValuePair<int, string>(liststrFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                    }
                }
                if (DoCheckRule(HealthCheckerRuleTypes.DateValidate) == true)
                {
					if (liststrFields.Contains("datemodified") == true)
                    {
                        listDateValidateFields.Add(new KeyValuePair<int, string>(liststrFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                    }
                }
                if (DoCheckRule(HealthCheckerRuleTypes.DateValidate) == true)
                {
					if (liststrFields.Contains("rh_date") == true)
                    {
                        listDateValidateFields.Add(new KeyValuePair<int, string>(liststrFields.GetArrayIndex("rh_date") + 1, "rh_date"));
                    }
                }
                if (DoCheckRule(HealthCheckerRuleTypes.DateValidate) == true)
                {
					if (liststrFields.Contains("sq_crdate") == true)
                    {
                        listDateValidateFields.Add(new KeyValuePair<int, string>(liststrFields.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
                    }
                }
                if (DoCheckRule(HealthCheckerRuleTypes.DateValidate) == true)
                {
					if (liststrFields.Contains("sq_amdate") == true)
                    {
                        listDateValidateFields.Add(new KeyValuePair<int, string>(liststrFields.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));
                    }
                }
                // Key fields are collected from column presence alone, and the rule for each is
                // tested per record inside the switch. rh_delchg and rh_vat are in this list, but
                // they get range checks there instead of empty-value checks.
                List<KeyValuePair<int, string>> listKeyFields = new List<KeyValuePair<int, string>>();
				if (liststrFields.Contains("id") == true)
                {
                    listKeyFields.Add(new KeyValuePair<int, string>(liststrFields.GetArrayIndex("id") + 1, "id"));
                }
                if (liststrFields.Contains("datecreated") == true)
                {
                    listKeyFields.Add(new KeyValuePair<int, string>(liststrFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                }
                if (liststrFields.Contains("datemodified") == true)
                {
                    listKeyFields.Add(new KeyValuePair<int, string>(liststrFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                }
                if (liststrFields.Contains("state") == true)
                {
                    listKeyFields.Add(new KeyValuePair<int, string>(liststrFields.GetArrayIndex("state") + 1, "state"));
                }
                if (liststrFields.Contains("rh_ref") == true)
                {
                    listKeyFields.Add(new KeyValuePair<int, string>(liststrFields.GetArrayIndex("rh_ref") + 1, "rh_ref"));
                }
                if (liststrFields.Contains("rh_date") == true)
                {
                    listKeyFields.Add(new KeyValuePair<int, string>(liststrFields.GetArrayIndex("rh_date") + 1, "rh_date"));
                }
                if (liststrFields.Contains("rh_delchg") == true)
                {
                    listKeyFields.Add(new KeyValuePair<int, string>(liststrFields.GetArrayIndex("rh_delchg") + 1, "rh_delchg"));
                }
                if (liststrFields.Contains("rh_vat") == true)
                {
                    listKeyFields.Add(new KeyValuePair<int, string>(liststrFields.GetArrayIndex("rh_vat") + 1, "rh_vat"));
                }
                if (liststrFields.Contains("rh_user") == true)
                {
                    listKeyFields.Add(new KeyValuePair<int, string>(liststrFields.GetArrayIndex("rh_user") + 1, "rh_user"));
                }
                if (liststrFields.Contains("rh_dref") == true)
                {
                    listKeyFields.Add(new KeyValuePair<int, string>(liststrFields.GetArrayIndex("rh_dref") + 1, "rh_dref"));
                }
                // The list of key fields fills whenever any of its columns exists. So the scan
                // runs whenever crhead has at least one of those columns, even if every rule is
                // off.
                if ((listNullCheckFields.Count > 0) || (listDateValidateFields.Count > 0) || (listKeyFields.Count > 0))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The same key string is passed to LogEndTime after the scan, so the two must
                    // change together.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.crhead,Summary,Invalid values");
					// RecNo() puts each row's record number into the reader that is handed to
					// every log call. It is also why all ordinals are offset by one.
					OleDbDataReader oledbDataReader = Database.GetDataReader("SELECT RecNo() as recno, * FROM crhead", "crhead");
                    if (oledbDataReader != null)
                    {
                        int iCounter = 0;
                        // This flag is passed as the last argument of each per-record log call and
                        // cleared after the first finding is logged. Nothing in the loop sets it
                        // back to true, so only the first finding of the whole scan is logged with
                        // true.
                        bool bolHasDisplayedErrorMessageForRecord = true;
						
                        // Counts completed batches of 100000 reads and is used only in the
                        // progress message.
                        int m_iBatches = 0;
						string details = string.Empty;
						// Cancellation is tested before each Read, so a cancel stops the scan at
						// the next record and still falls through to closing the reader.
						while ((HealthCheckerFeedback.Result.ProcessCancelled == false) && (oledbDataReader.Read() == true))
                        {
                            // Holds fields whose read failed with InvalidOperationException on
                            // this record; the key checks below skip them so an unreadable value
                            // is not read a second time. Creating a fresh list for each record
                            // keeps a failure on one row from hiding the checks on the next.
                            List<string> listBypassChecksForFields = new List<string>();
                            foreach (string strNullCheckField in listNullCheckFields)
                            {
                                try
                                {
									// The resulting string is discarded; only whether the read
									// throws matters.
									details = oledbDataReader[strNullCheckField].ToString();
                                }
                                catch (InvalidOperationException exc1)
                                {
									// This provider message marks a stored number that cannot be
									// read as a decimal, so a plainer explanation is logged
									// instead of the raw text.
									if (exc1.Message.StartsWith("The provider could not determine the Decimal value"))
									{
										HealthCheckerFeedback.LogTableError("crhead", oledbDataReader, "Cannot read value from 'crhead." + strNullCheckField + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "rh_ref", "RTV Reference", bolHasDisplayedErrorMessageForRecord);
									} else {
										HealthCheckerFeedback.LogTableError("crhead", oledbDataReader, "Cannot read value from 'crhead." + strNullCheckField + "'. Reason: " + exc1.Message + ".", "rh_ref", "RTV Reference", bolHasDisplayedErrorMessageForRecord);
									}
                                    // Only this branch adds the field to the bypass list. A
                                    // failure caught by the general handler below still lets the
                                    // key checks for that field run.
                                    listBypassChecksForFields.Add(strNullCheckField);
                                    bolHasDisplayedErrorMessageForRecord = false;
                                }
                                catch (Exception exc2)
                                {
                                    HealthCheckerFeedback.LogTableError("crhead", oledbDataReader, "Cannot read value from 'crhead." + strNullCheckField + "'. Reason: " + exc2.Message + ".", "rh_ref", "RTV Reference", bolHasDisplayedErrorMessageForRecord);
                                    bolHasDisplayedErrorMessageForRecord = false;
                                }

                                // The counter advances once per null-check field read, not once
                                // per record. With three null-check fields, read 100000 falls on
                                // the first field of record 33,334, so the first batch message
                                // appears there.
                                iCounter++;
                                if (iCounter == 100000)
                                {
                                    m_iBatches++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", m_iBatches));
                                    iCounter = 0;
                                }
                            }

                            foreach (KeyValuePair<int, string> kvpDateValidateField in listDateValidateFields)
                            {
                                // Null dates are skipped, so only stored dates are range-tested.
                                if (oledbDataReader.IsDBNull(kvpDateValidateField.Key) == false)
                                {
                                    // Dates in year 1899 or later pass without any message; only
                                    // earlier years go on to the checks below.
                                    if (oledbDataReader.GetDateTime(kvpDateValidateField.Key).Year < 1899)
                                    {
										DateTime dtValue = oledbDataReader.GetDateTime(kvpDateValidateField.Key);
										// Years before 1753 are errors, and years 1753 to 1898 are
										// warnings. For example, 1752 gives an error, 1800 gives a
										// warning and 1899 gives nothing.
										if (dtValue.Year < 1753)
										{
											HealthCheckerFeedback.LogTableError("crhead", oledbDataReader, "Invalid date '" + dtValue.ToString("dd/MM/yyyy") + "' in field '" + kvpDateValidateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
										} else {
											HealthCheckerFeedback.LogTableWarning("crhead", oledbDataReader, "Suspect date '" + dtValue.ToString("dd/MM/yyyy") + "' in field '" + kvpDateValidateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
										}
                                    }
                                }
                            }

							// When the record's state column holds 2, the empty-value findings
							// below are logged as warnings instead of errors. The range findings
							// for rh_delchg and rh_vat are warnings either way. The field list is
							// tested first so the reader indexer is never asked for a state column
							// that does not exist.
							bool stateValue1 = (liststrFields.Contains("state") && (oledbDataReader["state"].ToString() == "2"));
							
                            foreach (KeyValuePair<int, string> kvpKeyField in listKeyFields)
                            {
								// Skips fields whose null-check read failed earlier on this
								// record.
								if (listBypassChecksForFields.Contains(kvpKeyField.Value) == false)
                                {
									switch (kvpKeyField.Value) {
									case "id":
									if (DoCheckRule(HealthCheckerRuleTypes.KeyValueCheck) == true)
									{
										// A null id is flagged in every check, but a zero id is
										// flagged only when this is not a pre-migration check.
										if ((oledbDataReader.IsDBNull(kvpKeyField.Key) == true) || ((oledbDataReader.GetDecimalSafe(kvpKeyField.Key) == decimal.Zero) && (IsPreMigrationHealthCheck == false)))
										{
											if (stateValue1) {
												HealthCheckerFeedback.LogTableWarning("crhead", oledbDataReader, "Field 'crhead.id' value is empty but should have a value", "rh_ref", "RTV Reference", bolHasDisplayedErrorMessageForRecord);
											} else {
												HealthCheckerFeedback.LogTableError("crhead", oledbDataReader, "Field 'crhead.id' value is empty but should have a value", "rh_ref", "RTV Reference", bolHasDisplayedErrorMessageForRecord);
											}
											bolHasDisplayedErrorMessageForRecord = false;
										}
									}
									break;
									case "datecreated":
							if (DoCheckRule(HealthCheckerRuleTypes.KeyValueCheck) == true)
							{
								// A date counts as empty when it is null or equals
								// VariantBlankDate; rh_date and datemodified use the same test.
								if ((oledbDataReader.IsDBNull(kvpKeyField.Key) == true) || (oledbDataReader.GetDateTime(kvpKeyField.Key) == VariantBlankDate))
								{
									if (stateValue1) {
										HealthCheckerFeedback.LogTableWarning("crhead", oledbDataReader, "Field 'crhead.datecreated' value is empty but should have a value", "rh_ref", "RTV Reference", bolHasDisplayedErrorMessageForRecord);
									} else {
										HealthCheckerFeedback.LogTableError("crhead", oledbDataReader, "Field 'crhead.datecreated' value is empty but should have a value", "rh_ref", "RTV Reference", bolHasDisplayedErrorMessageForRecord);
									}
									bolHasDisplayedErrorMessageForRecord = false;
								}
							}
							break;
									case "datemodified":
							if (DoCheckRule(HealthCheckerRuleTypes.KeyValueCheck) == true)
							{
								if ((oledbDataReader.IsDBNull(kvpKeyField.Key) == true) || (oledbDataReader.GetDateTime(kvpKeyField.Key) == VariantBlankDate))
								{
									if (stateValue1) {
										HealthCheckerFeedback.LogTableWarning("crhead", oledbDataReader, "Field 'crhead.datemodified' value is empty but should have a value", "rh_ref", "RTV Reference", bolHasDisplayedErrorMessageForRecord);
									} else {
										HealthCheckerFeedback.LogTableError("crhead", oledbDataReader, "Field 'crhead.datemodified' value is empty but should have a value", "rh_ref", "RTV Reference", bolHasDisplayedErrorMessageForRecord);
									}
									bolHasDisplayedErrorMessageForRecord = false;
								}
							}
							break;
									case "state":
							if (DoCheckRule(HealthCheckerRuleTypes.KeyValueCheck) == true)
							{
								// A state of 0 is treated the same as null.
								if ((oledbDataReader.IsDBNull(kvpKeyField.Key) == true) || (oledbDataReader.GetInt16Safe(kvpKeyField.Key) == 0))
								{
									if (stateValue1) {
										HealthCheckerFeedback.LogTableWarning("crhead", oledbDataReader, "Field 'crhead.state' value is empty but should have a value", "rh_ref", "RTV Reference", bolHasDisplayedErrorMessageForRecord);
									} else {
										HealthCheckerFeedback.LogTableError("crhead", oledbDataReader, "Field 'crhead.state' value is empty but should have a value", "rh_ref", "RTV Reference", bolHasDisplayedErrorMessageForRecord);
									}
									bolHasDisplayedErrorMessageForRecord = false;
								}
							}
							break;
									case "rh_ref":
							if (DoCheckRule(HealthCheckerRuleTypes.KeyValueCheck) == true)
							{
								// A null value or a zero-length string from GetStringSafe both
								// count as empty; rh_user and rh_dref use the same test.
								if ((oledbDataReader.IsDBNull(kvpKeyField.Key) == true) || (oledbDataReader.GetStringSafe(kvpKeyField.Key) == ""))
								{
									if (stateValue1) {
										HealthCheckerFeedback.LogTableWarning("crhead", oledbDataReader, "Field 'crhead.rh_ref' value is empty but should have a value", "rh_ref", "RTV Reference", bolHasDisplayedErrorMessageForRecord);
									} else {
										HealthCheckerFeedback.LogTableError("crhead", oledbDataReader, "Field 'crhead.rh_ref' value is empty but should have a value", "rh_ref", "RTV Reference", bolHasDisplayedErrorMessageForRecord);
									}
									bolHasDisplayedErrorMessageForRecord = false;
								}
							}
							break;
									case "rh_date":
							if (DoCheckRule(HealthCheckerRuleTypes.KeyValueCheck) == true)
							{
								if ((oledbDataReader.IsDBNull(kvpKeyField.Key) == true) || (oledbDataReader.GetDateTime(kvpKeyField.Key) == VariantBlankDate))
								{
									if (stateValue1) {
										HealthCheckerFeedback.LogTableWarning("crhead", oledbDataReader, "Field 'crhead.rh_date' value is empty but should have a value", "rh_ref", "RTV Reference", bolHasDisplayedErrorMessageForRecord);
									} else {
										HealthCheckerFeedback.LogTableError("crhead", oledbDataReader, "Field 'crhead.rh_date' value is empty but should have a value", "rh_ref", "RTV Reference", bolHasDisplayedErrorMessageForRecord);
									}
									bolHasDisplayedErrorMessageForRecord = false;
								}
							}
							break;
									case "rh_delchg":
							// Zero is exempt from both range tests, and the bounds are not
							// symmetric: below -99999999 or above 999999999 gives a warning. For
							// example, 1000000000 warns as too large, -100000000 warns as too
							// small and 500 passes. FieldValueIsLess and FieldValueIsGreater do
							// the comparison on the reader; fieldValueValue is used only for the
							// zero test and the message.
							if (DoCheckRule(HealthCheckerRuleTypes.FieldRangeMinimumCheck) == true)
							{
								if (oledbDataReader.IsDBNull(kvpKeyField.Key) == false)
								{
									decimal fieldValueValue = oledbDataReader.GetDecimalSafe(kvpKeyField.Key);
									decimal minimumValueValue = new decimal(-99999999);
									if ((fieldValueValue != decimal.Zero) && (oledbDataReader.FieldValueIsLess(kvpKeyField.Key, minimumValueValue) == true))
									{
										HealthCheckerFeedback.LogTableWarning("crhead", oledbDataReader, string.Format("Field 'crhead.rh_delchg' value '{0}' is less than the expected minimum value '-99999999' for this field", fieldValueValue), "rh_ref", "RTV Reference", bolHasDisplayedErrorMessageForRecord);
										bolHasDisplayedErrorMessageForRecord = false;
									}
								}
							}
							if (DoCheckRule(HealthCheckerRuleTypes.FieldRangeMaximumCheck) == true)
							{
								if (oledbDataReader.IsDBNull(kvpKeyField.Key) == false)
								{
									decimal fieldValueValue = oledbDataReader.GetDecimalSafe(kvpKeyField.Key);
									decimal maximumValueValue = new decimal(999999999);
									if ((fieldValueValue != decimal.Zero) && (oledbDataReader.FieldValueIsGreater(kvpKeyField.Key, maximumValueValue) == true))
									{
										HealthCheckerFeedback.LogTableWarning("crhead", oledbDataReader, string.Format("Field 'crhead.rh_delchg' value '{0}' is greater than the expected maximum value '999999999' for this field", fieldValueValue), "rh_ref", "RTV Reference", bolHasDisplayedErrorMessageForRecord);
										bolHasDisplayedErrorMessageForRecord = false;
									}
								}
							}
							break;
									case "rh_vat":
							// Uses the same bounds and zero exemption as rh_delchg.
							if (DoCheckRule(HealthCheckerRuleTypes.FieldRangeMinimumCheck) == true)
							{
								if (oledbDataReader.IsDBNull(kvpKeyField.Key) == false)
								{
									decimal fieldValueValue = oledbDataReader.GetDecimalSafe(kvpKeyField.Key);
									decimal minimumValueValue = new decimal(-99999999);
									if ((fieldValueValue != decimal.Zero) && (oledbDataReader.FieldValueIsLess(kvpKeyField.Key, minimumValueValue) == true))
									{
										HealthCheckerFeedback.LogTableWarning("crhead", oledbDataReader, string.Format("Field 'crhead.rh_vat' value '{0}' is less than the expected minimum value '-99999999' for this field", fieldValueValue), "rh_ref", "RTV Reference", bolHasDisplayedErrorMessageForRecord);
										bolHasDisplayedErrorMessageForRecord = false;
									}
								}
							}
							if (DoCheckRule(HealthCheckerRuleTypes.FieldRangeMaximumCheck) == true)
							{
								if (oledbDataReader.IsDBNull(kvpKeyField.Key) == false)
								{
									decimal fieldValueValue = oledbDataReader.GetDecimalSafe(kvpKeyField.Key);
									decimal maximumValueValue = new decimal(999999999);
									if ((fieldValueValue != decimal.Zero) && (oledbDataReader.FieldValueIsGreater(kvpKeyField.Key, maximumValueValue) == true))
									{
										HealthCheckerFeedback.LogTableWarning("crhead", oledbDataReader, string.Format("Field 'crhead.rh_vat' value '{0}' is greater than the expected maximum value '999999999' for this field", fieldValueValue), "rh_ref", "RTV Reference", bolHasDisplayedErrorMessageForRecord);
										bolHasDisplayedErrorMessageForRecord = false;
									}
								}
							}
							break;
									case "rh_user":
							if (DoCheckRule(HealthCheckerRuleTypes.KeyValueCheck) == true)
							{
								if ((oledbDataReader.IsDBNull(kvpKeyField.Key) == true) || (oledbDataReader.GetStringSafe(kvpKeyField.Key) == ""))
								{
									if (stateValue1) {
										HealthCheckerFeedback.LogTableWarning("crhead", oledbDataReader, "Field 'crhead.rh_user' value is empty but should have a value", "rh_ref", "RTV Reference", bolHasDisplayedErrorMessageForRecord);
									} else {
										HealthCheckerFeedback.LogTableError("crhead", oledbDataReader, "Field 'crhead.rh_user' value is empty but should have a value", "rh_ref", "RTV Reference", bolHasDisplayedErrorMessageForRecord);
									}
									bolHasDisplayedErrorMessageForRecord = false;
								}
							}
							break;
									case "rh_dref":
							if (DoCheckRule(HealthCheckerRuleTypes.KeyValueCheck) == true)
							{
								if ((oledbDataReader.IsDBNull(kvpKeyField.Key) == true) || (oledbDataReader.GetStringSafe(kvpKeyField.Key) == ""))
								{
									if (stateValue1) {
										HealthCheckerFeedback.LogTableWarning("crhead", oledbDataReader, "Field 'crhead.rh_dref' value is empty but should have a value", "rh_ref", "RTV Reference", bolHasDisplayedErrorMessageForRecord);
									} else {
										HealthCheckerFeedback.LogTableError("crhead", oledbDataReader, "Field 'crhead.rh_dref' value is empty but should have a value", "rh_ref", "RTV Reference", bolHasDisplayedErrorMessageForRecord);
									}
									bolHasDisplayedErrorMessageForRecord = false;
								}
							}
							break;
									}
								}
                            }
                        }
                        // The reader is closed here both after the last row and after a cancel.
                        oledbDataReader.Close();
                        oledbDataReader = null;
                    }
                    // Ends the scan timing even when the reader came back null.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.crhead,Summary,Invalid values");
                }
            // The duplicate checks are grouped queries, so each result row is one repeated value,
            // not one offending record.
            if (DoCheckRule(HealthCheckerRuleTypes.DuplicateUniqueKeyCheck) == true)
            {
                HealthCheckerFeedback.LogStartTime("DHC.Table.crhead,Summary,Duplicates");
                // Cancellation is tested only before each query starts; once a duplicate reader is
                // open, all of its rows are read and logged.
                if ((HealthCheckerFeedback.Result.ProcessCancelled == false) && (liststrFields.Contains("rh_ref") == true))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    OleDbDataReader oledbDataReader = Database.GetDataReader("SELECT rh_ref, count(*) FROM crhead GROUP BY rh_ref HAVING count(*) > 1", "crhead");
                    if (oledbDataReader != null)
                    {
                        int iCounter = 0;
                        while (oledbDataReader.Read() == true)
                        {
                            // The last argument is true only when the counter is 0. Because the
                            // counter wraps at 100000, result rows 1, 100001, 200001 and so on get
                            // true.
                            HealthCheckerFeedback.LogTableError("crhead", oledbDataReader, "Duplicate values '" + oledbDataReader.GetExpression("rh_ref") + "' found in 'rh_ref'. This should be unique.", "rh_ref", "RTV Reference", (iCounter == 0));
                            iCounter++;
                            if (iCounter == 100000) iCounter = 0;
                        }
                        oledbDataReader.Close();
                        oledbDataReader = null;
                    }
                }
                // The id duplicate query is skipped in a pre-migration check, as is the zero-id
                // test in the scan.
                if ((HealthCheckerFeedback.Result.ProcessCancelled == false) && (IsPreMigrationHealthCheck == false) && (liststrFields.Contains("id") == true))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                    OleDbDataReader oledbDataReader = Database.GetDataReader("SELECT id, count(*) FROM crhead GROUP BY id HAVING count(*) > 1", "crhead");
                    if (oledbDataReader != null)
                    {
                        int iCounter = 0;
                        while (oledbDataReader.Read() == true)
                        {
                            HealthCheckerFeedback.LogTableError("crhead", oledbDataReader, "Duplicate values '" + oledbDataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (iCounter == 0));
                            iCounter++;
                            if (iCounter == 100000) iCounter = 0;
                        }
                        oledbDataReader.Close();
                        oledbDataReader = null;
                    }
                }
                HealthCheckerFeedback.LogEndTime("DHC.Table.crhead,Summary,Duplicates");
            }
			// Each orphan check needs the foreign key in crhead and the key column in the parent
			// table. If the parent table lacks that column, the query is skipped, but the start
			// and end timings are still logged.
			if (DoCheckRule(HealthCheckerRuleTypes.OrphanedRecordCheck) == true)
			{
	            if ((HealthCheckerFeedback.Result.ProcessCancelled == false) && (liststrFields.Contains("rh_account") == true))
	            {
	                HealthCheckerFeedback.LogStartTime("DHC.Table.crhead,pname,Orphans");
	                HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
					// The field names of pname are fetched so the join column can be confirmed
					// before the query runs.
					string[] liststrChildFields = Database.GetAllFieldNames("pname", "crhead");
					if (liststrChildFields.Contains("pn_account") == true)
					{
						// The left join keeps crhead rows, and IsNull(parent.pn_account) selects
						// those with no pname match. Rows with a blank rh_account are excluded, so
						// an unset account is not reported as an orphan. RecNo() again supplies
						// each row's record number.
						OleDbDataReader oledbDataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM crhead child LEFT OUTER JOIN pname parent on child.rh_account == parent.pn_account where IsNull(parent.pn_account) and (child.rh_account != \"\") ", "crhead");
						if (oledbDataReader != null)
	                    {
	                        int iCounter = 0;
	                        while (oledbDataReader.Read() == true)
	                        {
								HealthCheckerFeedback.LogTableError("crhead", oledbDataReader, "Referential integrity issue. No matching record can be found in 'pname' for foreign key '" + oledbDataReader["rh_account"].ToKeyDisplayText() + "'", "rh_ref", "RTV Reference", (iCounter == 0));
	                            iCounter++;
	                            if (iCounter == 100000) iCounter = 0;
	                        }
	                        oledbDataReader.Close();
	                        oledbDataReader = null;
	                    }
					}
	                HealthCheckerFeedback.LogEndTime("DHC.Table.crhead,pname,Orphans");
	            }
	            if ((HealthCheckerFeedback.Result.ProcessCancelled == false) && (liststrFields.Contains("rh_dcref") == true))
	            {
	                HealthCheckerFeedback.LogStartTime("DHC.Table.crhead,ccarr,Orphans");
	                HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
					string[] liststrChildFields = Database.GetAllFieldNames("ccarr", "crhead");
					if (liststrChildFields.Contains("cc_ref") == true)
					{
						// Follows the same pattern for rh_dcref against ccarr.cc_ref, and blank
						// rh_dcref values are not reported.
						OleDbDataReader oledbDataReader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM crhead child LEFT OUTER JOIN ccarr parent on child.rh_dcref == parent.cc_ref where IsNull(parent.cc_ref) and (child.rh_dcref != \"\") ", "crhead");
						if (oledbDataReader != null)
	                    {
	                        int iCounter = 0;
	                        while (oledbDataReader.Read() == true)
	                        {
								// Each orphan row is logged as an error keyed by rh_ref. The first
								// argument flag follows the same 100000 wrap as the duplicate
								// loops.
								HealthCheckerFeedback.LogTableError("crhead", oledbDataReader, "Referential integrity issue. No matching record can be found in 'ccarr' for foreign key '" + oledbDataReader["rh_dcref"].ToKeyDisplayText() + "'", "rh_ref", "RTV Reference", (iCounter == 0));
	                            iCounter++;
	                            if (iCounter == 100000) iCounter = 0;
	                        }
	                        oledbDataReader.Close();
	                        oledbDataReader = null;
	                    }
					}
	                HealthCheckerFeedback.LogEndTime("DHC.Table.crhead,ccarr,Orphans");
	            }
				HealthCheckerFeedback.LogEndTime("DHC.Table.crhead,Orphans");
			}
			}
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
