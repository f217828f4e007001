/*
 * Checks the cghead table of a SQL Server company database and reports problems through
 * HealthCheckerFeedback, all inside one logged phase. ValidateTable_cghead first builds three
 * column lists from the columns the table really has and from the rules DoCheckRule enables. It
 * then scans every row once with a single data reader to test readable values, very old dates,
 * empty required values, decimal ranges and allowed codes. After that scan it runs grouped queries
 * for repeated ch_ref and id values, and a left outer join against ccarr for rows whose ch_dcref
 * has no parent. Passes are wrapped in LogStartTime and LogEndTime calls keyed by table and pass
 * name, and each consults Result.ProcessCancelled so a cancel stops further work.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs the cghead checks in a fixed order: row scan, duplicates, orphans. Every per-column
        /// step is guarded by fieldNames.Contains, so a table lacking a column simply skips the
        /// checks for that column instead of failing on it.
        /// </summary>
        void ValidateTable_cghead()
        {
            // LogPhaseStart opens the phase that LogPhaseEnd closes at the end of the method; both
            // calls run whether or not the table exists.
            HealthCheckerFeedback.LogPhaseStart("Table cghead", "cghead", "G.R.N. Header");
            // When the table is missing nothing is checked or reported beyond the phase start and
            // end.
            if (Database.DoesTableExist("cghead"))
            {
                // Column names are read once and reused for every existence test and index lookup
                // below, so the checks follow whatever columns this copy of the table has.
                string[] fieldNames = Database.GetAllFieldNames("cghead");
                // Columns read with a plain indexer and ToString before any typed check; a failed
                // read is how a stored decimal too large to convert is caught, and the failing
                // names are recorded so the typed checks later skip them.
                List<string> nonDecimalFields = new List<string>();
                // Membership depends only on DoCheckRule(AllTypes) and on the column existing; id,
                // ch_delchg and ch_vat are the three candidates.
                if (DoCheckRule(HealthCheckerRuleTypes.AllTypes))
                {
                    if (fieldNames.Contains("id")) nonDecimalFields.Add("id");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.AllTypes))
                {
                    if (fieldNames.Contains("ch_delchg")) nonDecimalFields.Add("ch_delchg");
                }
                if (DoCheckRule(HealthCheckerRuleTypes.AllTypes))
                {
                    if (fieldNames.Contains("ch_vat")) nonDecimalFields.Add("ch_vat");
                }

                // Pairs of column position and name for the date sanity check. The position from
                // GetArrayIndex is used directly as the reader ordinal in IsDBNull and
                // GetDateTime, so the order of fieldNames has to agree with the column order of
                // SELECT *.
                List<KeyValuePair<int, string>> dateFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.DateFieldSuspectValuesCheck))
                {
                    if (fieldNames.Contains("datecreated")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                }
                if (DoCheckRule(HealthCheckerRuleTypes.DateFieldSuspectValuesCheck))
                {
                    if (fieldNames.Contains("datemodified")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                }
                if (DoCheckRule(HealthCheckerRuleTypes.DateFieldSuspectValuesCheck))
                {
                    if (fieldNames.Contains("ch_date")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ch_date"), "ch_date"));
                }
                if (DoCheckRule(HealthCheckerRuleTypes.DateFieldSuspectValuesCheck))
                {
                    // sq_crdate and sq_amdate take part only in the date check; they have no case
                    // in the switch and are not in allFields.
                    if (fieldNames.Contains("sq_crdate")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_crdate"), "sq_crdate"));
                }
                if (DoCheckRule(HealthCheckerRuleTypes.DateFieldSuspectValuesCheck))
                {
                    if (fieldNames.Contains("sq_amdate")) dateFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sq_amdate"), "sq_amdate"));
                }

                // Every existing column that has a case in the switch below, added without any
                // rule test; each case tests its own rule per row instead, so a disabled rule
                // produces no output but is still asked on every row.
                List<KeyValuePair<int, string>> allFields = new List<KeyValuePair<int, string>>();
                if (fieldNames.Contains("id")) allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id"), "id"));
                if (fieldNames.Contains("datecreated")) allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (fieldNames.Contains("datemodified")) allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (fieldNames.Contains("state")) allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state"), "state"));
                if (fieldNames.Contains("ch_ref")) allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ch_ref"), "ch_ref"));
                if (fieldNames.Contains("ch_date")) allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ch_date"), "ch_date"));
                if (fieldNames.Contains("ch_delchg")) allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ch_delchg"), "ch_delchg"));
                if (fieldNames.Contains("ch_vat")) allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ch_vat"), "ch_vat"));
                if (fieldNames.Contains("ch_user")) allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ch_user"), "ch_user"));
                if (fieldNames.Contains("ch_dref")) allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ch_dref"), "ch_dref"));
                if (fieldNames.Contains("ch_creator")) allFields.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("ch_creator"), "ch_creator"));

                // Because allFields is filled without rule checks, the scan is skipped only when
                // the table has none of those eleven columns and no date column qualified either.
                if (nonDecimalFields.Count > 0 || dateFields.Count > 0 || allFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.cghead,Summary,Invalid values");
                    // One forward-only reader over the whole table serves every row check; when no
                    // reader is returned the scan is skipped, but the end time below is still
                    // logged.
                    SqlDataReader dr = Database.GetDataReader("SELECT * FROM [cghead]", "cghead");

                    if (dr != null)
                    {
                        // itemCount drives the progress message and batchCount numbers it;
                        // FirstWarning stays true until the first issue of this scan is logged and
                        // then remains false for the rest of the table.
                        int itemCount = 0;
                        bool FirstWarning = true;
                        int batchCount = 0;
                        string testValue = string.Empty;

                        // Cancellation is tested before each Read, so a cancel stops the scan at
                        // the next row boundary and the reader is still closed below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dr.Read())
                        {
                            // Reset for each row: names of columns whose value could not be read
                            // in this row, so the switch does not call typed getters on them.
                            List<string> errorFields = new List<string>();

                            foreach (string fieldName in nonDecimalFields)
                            {
                                try
                                {
                                    // The text is discarded; the read is done only to see whether
                                    // the provider can convert the stored value.
                                    testValue = dr[fieldName].ToString();
                                }
                                catch (System.InvalidOperationException ex)
                                {
                                    // The message prefix picks a plainer explanation for the
                                    // decimal overflow case; any other InvalidOperationException
                                    // reports its own message. Both paths log the row under ch_ref
                                    // and mark the column as failed.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value")) HealthCheckerFeedback.LogTableError("cghead", dr, "Cannot read value from '" + "cghead" + "." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "ch_ref", "GRN Reference", FirstWarning);
                                    else HealthCheckerFeedback.LogTableError("cghead", dr, "Cannot read value from '" + "cghead" + "." + fieldName + "'. Reason: " + ex.Message + ".", "ch_ref", "GRN Reference", FirstWarning);
                                    errorFields.Add(fieldName);
                                    FirstWarning = false;
                                }
                                catch (Exception ex)
                                {
                                    // Other exceptions are logged the same way, but the column is
                                    // not added to errorFields, so its case in the switch still
                                    // runs for this row.
                                    HealthCheckerFeedback.LogTableError("cghead", dr, "Cannot read value from '" + "cghead" + "." + fieldName + "'. Reason: " + ex.Message + ".", "ch_ref", "GRN Reference", FirstWarning);
                                    FirstWarning = false;
                                }

                                // The counter rises once per column read, not once per row. With
                                // all three columns present it reaches 99999 after 33333 rows and
                                // hits 100000 on the first column of row 33334; with
                                // nonDecimalFields empty no progress message appears.
                                itemCount++;
                                if (itemCount == 100000)
                                {
                                    batchCount++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCount));
                                    itemCount = 0;
                                }

                            }

                            // A non-null value whose year is before 1899 is reported: before 1753
                            // as an error, otherwise as a warning. Example: 15/06/1700 gives an
                            // error, 15/06/1850 a warning, 01/01/1899 nothing. These calls always
                            // pass true as the flag and leave FirstWarning unchanged.
                            foreach (KeyValuePair<int, string> dateField in dateFields)
                            {
                                if (!dr.IsDBNull(dateField.Key) && dr.GetDateTime(dateField.Key).Year < 1899)
                                {
                                    DateTime testDateValue = dr.GetDateTime(dateField.Key);
                                    if (testDateValue.Year < 1753) HealthCheckerFeedback.LogTableError("cghead", dr, "Invalid date '" + testDateValue.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else HealthCheckerFeedback.LogTableWarning("cghead", dr, "Suspect date '" + testDateValue.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // A record counts as locked when a state column exists and its text is
                            // exactly "2"; a null state reads as an empty string and so is not
                            // locked. Locked records get the empty-value findings below as
                            // warnings instead of errors.
                            bool IsRecordLocked = fieldNames.Contains("state") && dr["state"].ToString() == "2";

                            foreach (KeyValuePair<int, string> fieldData in allFields)
                            {
                                // Columns that already failed the conversion read are skipped so
                                // typed getters are not called on a value the provider cannot
                                // convert.
                                if (!errorFields.Contains(fieldData.Value))
                                {
                                    switch (fieldData.Value)
                                    {
                                        case "id":
                                            // A null id always counts as empty; an id of 0 counts
                                            // only outside a pre-migration check, so zero ids pass
                                            // during pre-migration runs.
                                            if (DoCheckRule(HealthCheckerRuleTypes.RecommendValueExists))
                                            {
                                                if (dr.IsDBNull(fieldData.Key) || (dr.GetInt32Safe(fieldData.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    // Each finding in the switch passes the current
                                                    // FirstWarning and then clears it, so only the first
                                                    // finding of the scan goes out with true.
                                                    if (IsRecordLocked) HealthCheckerFeedback.LogTableWarning("cghead", dr, "Field 'cghead.id' value is empty but should have a value", "ch_ref", "GRN Reference", FirstWarning);
                                                    else HealthCheckerFeedback.LogTableError("cghead", dr, "Field 'cghead.id' value is empty but should have a value", "ch_ref", "GRN Reference", FirstWarning);
                                                    FirstWarning = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RecommendValueExists))
                                            {
                                                // The date counts as empty when it is null or equal
                                                // to VariantBlankDate.
                                                if (dr.IsDBNull(fieldData.Key) || dr.GetDateTime(fieldData.Key) == VariantBlankDate)
                                                {
                                                    if (IsRecordLocked) HealthCheckerFeedback.LogTableWarning("cghead", dr, "Field 'cghead.datecreated' value is empty but should have a value", "ch_ref", "GRN Reference", FirstWarning);
                                                    else HealthCheckerFeedback.LogTableError("cghead", dr, "Field 'cghead.datecreated' value is empty but should have a value", "ch_ref", "GRN Reference", FirstWarning);
                                                    FirstWarning = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RecommendValueExists))
                                            {
                                                if (dr.IsDBNull(fieldData.Key) || dr.GetDateTime(fieldData.Key) == VariantBlankDate)
                                                {
                                                    if (IsRecordLocked) HealthCheckerFeedback.LogTableWarning("cghead", dr, "Field 'cghead.datemodified' value is empty but should have a value", "ch_ref", "GRN Reference", FirstWarning);
                                                    else HealthCheckerFeedback.LogTableError("cghead", dr, "Field 'cghead.datemodified' value is empty but should have a value", "ch_ref", "GRN Reference", FirstWarning);
                                                    FirstWarning = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RecommendValueExists))
                                            {
                                                // state is empty when null or 0 as read by
                                                // GetInt16Safe, while the lock test above compares
                                                // the same column as text.
                                                if (dr.IsDBNull(fieldData.Key) || (dr.GetInt16Safe(fieldData.Key)) == 0)
                                                {
                                                    if (IsRecordLocked) HealthCheckerFeedback.LogTableWarning("cghead", dr, "Field 'cghead.state' value is empty but should have a value", "ch_ref", "GRN Reference", FirstWarning);
                                                    else HealthCheckerFeedback.LogTableError("cghead", dr, "Field 'cghead.state' value is empty but should have a value", "ch_ref", "GRN Reference", FirstWarning);
                                                    FirstWarning = false;
                                                }
                                            }
                                            break;
                                        case "ch_ref":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RecommendValueExists))
                                            {
                                                // Reported when null or an empty string; ch_ref is
                                                // also the key column named in the other row-scan
                                                // findings apart from the date checks.
                                                if (dr.IsDBNull(fieldData.Key) || (dr.GetStringSafe(fieldData.Key)) == "")
                                                {
                                                    if (IsRecordLocked) HealthCheckerFeedback.LogTableWarning("cghead", dr, "Field 'cghead.ch_ref' value is empty but should have a value", "ch_ref", "GRN Reference", FirstWarning);
                                                    else HealthCheckerFeedback.LogTableError("cghead", dr, "Field 'cghead.ch_ref' value is empty but should have a value", "ch_ref", "GRN Reference", FirstWarning);
                                                    FirstWarning = false;
                                                }
                                            }
                                            break;
                                        case "ch_date":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RecommendValueExists))
                                            {
                                                if (dr.IsDBNull(fieldData.Key) || dr.GetDateTime(fieldData.Key) == VariantBlankDate)
                                                {
                                                    if (IsRecordLocked) HealthCheckerFeedback.LogTableWarning("cghead", dr, "Field 'cghead.ch_date' value is empty but should have a value", "ch_ref", "GRN Reference", FirstWarning);
                                                    else HealthCheckerFeedback.LogTableError("cghead", dr, "Field 'cghead.ch_date' value is empty but should have a value", "ch_ref", "GRN Reference", FirstWarning);
                                                    FirstWarning = false;
                                                }
                                            }
                                            break;
                                        case "ch_delchg":
                                            // Minimum -99999999 and maximum 999999999 are tested
                                            // under separate rules, and a zero value is never
                                            // reported by either. Example: -100000000 gives a
                                            // minimum warning, 1000000000 a maximum warning, 500
                                            // passes both. Range findings are warnings only and
                                            // ignore the lock state.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ControlledDecimalFieldMinimumValueCheck))
                                            {
                                                if (!dr.IsDBNull(fieldData.Key))
                                                {
                                                    decimal testValueDecimalField1 = (dr.GetDecimalSafe(fieldData.Key));
                                                    decimal minValue1 = -99999999;
                                                    // The comparison itself is made by FieldValueIsLess
                                                    // on the reader column; the decimal read above is
                                                    // used only in the message text.
                                                    if (testValueDecimalField1 != 0 && dr.FieldValueIsLess(fieldData.Key, minValue1))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("cghead", dr, string.Format("Field 'cghead.ch_delchg' value '{0}' is less than the expected minimum value '-99999999' for this field", testValueDecimalField1), "ch_ref", "GRN Reference", FirstWarning);
                                                        FirstWarning = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ControlledDecimalFieldMaximumValueCheck))
                                            {
                                                if (!dr.IsDBNull(fieldData.Key))
                                                {
                                                    decimal testValueDecimalField2 = (dr.GetDecimalSafe(fieldData.Key));
                                                    decimal maxValue2 = 999999999;
                                                    if (testValueDecimalField2 != 0 && dr.FieldValueIsGreater(fieldData.Key, maxValue2))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("cghead", dr, string.Format("Field 'cghead.ch_delchg' value '{0}' is greater than the expected maximum value '999999999' for this field", testValueDecimalField2), "ch_ref", "GRN Reference", FirstWarning);
                                                        FirstWarning = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "ch_vat":
                                            // Same ranges, rules and zero exemption as ch_delchg,
                                            // applied to ch_vat.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ControlledDecimalFieldMinimumValueCheck))
                                            {
                                                if (!dr.IsDBNull(fieldData.Key))
                                                {
                                                    decimal testValueDecimalField1 = (dr.GetDecimalSafe(fieldData.Key));
                                                    decimal minValue1 = -99999999;
                                                    if (testValueDecimalField1 != 0 && dr.FieldValueIsLess(fieldData.Key, minValue1))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("cghead", dr, string.Format("Field 'cghead.ch_vat' value '{0}' is less than the expected minimum value '-99999999' for this field", testValueDecimalField1), "ch_ref", "GRN Reference", FirstWarning);
                                                        FirstWarning = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.ControlledDecimalFieldMaximumValueCheck))
                                            {
                                                if (!dr.IsDBNull(fieldData.Key))
                                                {
                                                    decimal testValueDecimalField2 = (dr.GetDecimalSafe(fieldData.Key));
                                                    decimal maxValue2 = 999999999;
                                                    if (testValueDecimalField2 != 0 && dr.FieldValueIsGreater(fieldData.Key, maxValue2))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("cghead", dr, string.Format("Field 'cghead.ch_vat' value '{0}' is greater than the expected maximum value '999999999' for this field", testValueDecimalField2), "ch_ref", "GRN Reference", FirstWarning);
                                                        FirstWarning = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // ch_user and ch_dref follow the same null-or-empty-string
                                        // rule as ch_ref, with the same lock downgrade.
                                        case "ch_user":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RecommendValueExists))
                                            {
                                                if (dr.IsDBNull(fieldData.Key) || (dr.GetStringSafe(fieldData.Key)) == "")
                                                {
                                                    if (IsRecordLocked) HealthCheckerFeedback.LogTableWarning("cghead", dr, "Field 'cghead.ch_user' value is empty but should have a value", "ch_ref", "GRN Reference", FirstWarning);
                                                    else HealthCheckerFeedback.LogTableError("cghead", dr, "Field 'cghead.ch_user' value is empty but should have a value", "ch_ref", "GRN Reference", FirstWarning);
                                                    FirstWarning = false;
                                                }
                                            }
                                            break;
                                        case "ch_dref":
                                            if (DoCheckRule(HealthCheckerRuleTypes.RecommendValueExists))
                                            {
                                                if (dr.IsDBNull(fieldData.Key) || (dr.GetStringSafe(fieldData.Key)) == "")
                                                {
                                                    if (IsRecordLocked) HealthCheckerFeedback.LogTableWarning("cghead", dr, "Field 'cghead.ch_dref' value is empty but should have a value", "ch_ref", "GRN Reference", FirstWarning);
                                                    else HealthCheckerFeedback.LogTableError("cghead", dr, "Field 'cghead.ch_dref' value is empty but should have a value", "ch_ref", "GRN Reference", FirstWarning);
                                                    FirstWarning = false;
                                                }
                                            }
                                            break;
                                        case "ch_creator":
                                            // ch_creator is accepted when empty or one of exactly
                                            // three codes, compared with case-sensitive string
                                            // inequality; a null value is not checked. Example:
                                            // "DPOP" passes, while "dpop" and "XYZ" each give a
                                            // warning listing the accepted codes.
                                            if (DoCheckRule(HealthCheckerRuleTypes.AllowControlledValuesCheck))
                                            {
                                                if (!dr.IsDBNull(fieldData.Key))
                                                {
                                                    string testStringField = (dr.GetStringSafe(fieldData.Key));
                                                    if (testStringField != "" && testStringField != "DRCPT" && testStringField != "DGRN" && testStringField != "DPOP")
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("cghead", dr, "Unrecognized code '" + testStringField.ToKeyDisplayText() + "' in field 'cghead." + fieldData.Value + "'. Recognized codes are '[Empty], DGRN, DPOP, DRCPT'", "ch_ref", "GRN Reference", FirstWarning);
                                                        FirstWarning = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // The reader is closed as soon as the scan ends, including after a cancel,
                        // before any later pass opens another reader.
                        dr.Close();
                        dr = null;
                    }

                    // Logged even when no reader was obtained, so the start and end keys of this
                    // pass pair up whenever the scan block runs.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.cghead,Summary,Invalid values");
                }

                // Duplicates are found in SQL with GROUP BY and HAVING count(*) > 1, so each
                // returned row is one repeated value rather than one repeated record. Example:
                // three records with the same ch_ref give a single row with count 3 and one error.
                if (DoCheckRule(HealthCheckerRuleTypes.ValueAllowedToBeDuplicatedCheck))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.cghead,Summary,Duplicates");
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("ch_ref"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // The reader carries ch_ref and an unnamed count column;
                        // GetExpression("ch_ref") supplies the repeated value for the message.
                        SqlDataReader dr = Database.GetDataReader("SELECT [ch_ref], count(*) FROM [cghead] GROUP BY [ch_ref] HAVING count(*) > 1", "cghead");
                        if (dr != null)
                        {
                            int itemCount = 0;
                            while (dr.Read())
                            {
                                // The flag is true for the first duplicate and again after each
                                // 100000 reported, since itemCount resets to 0 at that point.
                                HealthCheckerFeedback.LogTableError("cghead", dr, "Duplicate values '" + dr.GetExpression("ch_ref") + "' found in 'ch_ref'. This should be unique.", "ch_ref", "GRN Reference", itemCount == 0);
                                itemCount++;
                                if (itemCount == 100000) itemCount = 0;
                            }
                            dr.Close();
                            dr = null;
                        }
                    }
                    // As with the zero-id exemption above, id duplicates are not checked in a
                    // pre-migration run; found duplicates are reported with id as the key column.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        SqlDataReader dr = Database.GetDataReader("SELECT [id], count(*) FROM [cghead] GROUP BY [id] HAVING count(*) > 1", "cghead");
                        if (dr != null)
                        {
                            int itemCount = 0;
                            while (dr.Read())
                            {
                                HealthCheckerFeedback.LogTableError("cghead", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", itemCount == 0);
                                itemCount++;
                                if (itemCount == 100000) itemCount = 0;
                            }
                            dr.Close();
                            dr = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.cghead,Summary,Duplicates");
                }
                // Finds cghead rows whose non-empty ch_dcref has no matching cc_ref in ccarr. The
                // check needs ch_dcref in cghead and cc_ref in ccarr; when ccarr lacks cc_ref no
                // query runs but the timing calls still do.
                if (DoCheckRule(HealthCheckerRuleTypes.BrokenChildReferenceCheck))
                {
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fieldNames.Contains("ch_dcref"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.cghead,ccarr,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        string[] refTableFieldNames = Database.GetAllFieldNames("ccarr", "cghead");
                        if (refTableFieldNames.Contains("cc_ref"))
                        {
                            // The left outer join with parent.cc_ref is null keeps only children
                            // without a parent. The ch_dcref <> '' condition drops empty
                            // references, and a null ch_dcref also drops out because comparing
                            // null with '' is not true in SQL. Example: ch_dcref 'A1' with no
                            // ccarr row whose cc_ref is 'A1' is reported; an empty ch_dcref is
                            // not.
                            SqlDataReader dr = Database.GetDataReader("SELECT child.* FROM [cghead] child LEFT OUTER JOIN [ccarr] parent on child.[ch_dcref] = parent.[cc_ref] where parent.[cc_ref] is null and (child.[ch_dcref] <> '') ", "cghead");
                            if (dr != null)
                            {
                                int itemCount = 0;
                                while (dr.Read())
                                {
                                    // child.* keeps every cghead column on the reader passed to
                                    // LogTableError, including ch_ref named as the key column and
                                    // ch_dcref quoted in the message.
                                    HealthCheckerFeedback.LogTableError("cghead", dr, "Referential integrity issue. No matching record can be found in 'ccarr' for foreign key '" + dr["ch_dcref"].ToKeyDisplayText() + "'", "ch_ref", "GRN Reference", itemCount == 0);
                                    itemCount++;
                                    if (itemCount == 100000) itemCount = 0;
                                }
                                dr.Close();
                                dr = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.cghead,ccarr,Orphans");
                    }

                    // Logged whenever the orphan rule is enabled, even when the inner pass did not
                    // run because of a cancel or a missing ch_dcref column.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.cghead,Orphans");
                }
            }

            // Closes the phase opened at the start; it runs whether or not cghead exists.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
