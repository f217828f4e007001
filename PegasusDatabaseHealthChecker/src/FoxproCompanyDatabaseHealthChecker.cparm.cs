/*
 * Checks the cparm table of a company database row by row and reports bad data through
 * HealthCheckerFeedback as errors or warnings. One reader pass over every row tests unreadable
 * values, very old dates, empty required fields, unrecognized codes and out-of-range numbers. A
 * grouped query then lists repeated id values, and an outer join lists rows whose cp_takepr has no
 * ctakepr row. Each stage runs only when its rule type is enabled through DoCheckRule and the
 * columns it needs exist. The method leaves the phase opened at the start and closed at the end;
 * all stages stop being started once the run is cancelled.
 */
namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    using System.Collections.Generic;
    using System.Data.OleDb;
    using System.Linq;
    using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
    using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
    using ExtensionMethods;
    using DatabaseHealthCheckerInterfaces;

// ReSharper disable InconsistentNaming

    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        private void ValidateTable_cparm()
        {
            // The phase is opened before the table-existence test, so the matching LogPhaseEnd at
            // the end runs whether or not cparm exists.
            HealthCheckerFeedback.LogPhaseStart("Table " + "cparm", "cparm", "Stock Parameters");

            if (Database.DoesTableExist("cparm"))
            {
                // The field list is read once and drives every later stage: a check is queued only
                // for a column present here, so a column absent from this copy of the table is
                // skipped rather than causing a read failure.
                var fields = Database.GetAllFieldNames("cparm", "");


                // Fields read through the indexer to prove their value can be evaluated at all; a
                // field that fails here with InvalidOperationException is left out of the empty
                // and range checks for that row.
                var singleInvalidFieldChecks = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fields.Contains("id"))
                    singleInvalidFieldChecks.Add("id");

                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fields.Contains("cp_keeptrc"))
                    singleInvalidFieldChecks.Add("cp_keeptrc");

                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fields.Contains("cp_bmjccst"))
                    singleInvalidFieldChecks.Add("cp_bmjccst");

                if (DoCheckRule(HealthCheckerRuleTypes.InvalidValues) && fields.Contains("cp_asgnrct"))
                    singleInvalidFieldChecks.Add("cp_asgnrct");

                // Each entry pairs a reader ordinal with a field name; the ordinal is the
                // field-list index plus one because the reader query puts RecNo() as recno before
                // all table columns, so field index 0 becomes reader ordinal 1.
                var dateInvalidFieldsCheckFields = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && fields.Contains("datecreated"))
                    dateInvalidFieldsCheckFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));

                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates) && fields.Contains("datemodified"))
                    dateInvalidFieldsCheckFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));


                // This list is filled regardless of rule settings; the per-rule DoCheckRule tests
                // happen inside the row loop, so the reader below is opened whenever any of these
                // columns exists even if every rule they use is off.
                var emptyAndNotNullFieldChecks = new List<KeyValuePair<int, string>>();

                if (fields.Contains("id"))
                    emptyAndNotNullFieldChecks.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("id") + 1, "id"));

                if (fields.Contains("datecreated"))
                    emptyAndNotNullFieldChecks.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));

                if (fields.Contains("datemodified"))
                    emptyAndNotNullFieldChecks.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));

                if (fields.Contains("state"))
                    emptyAndNotNullFieldChecks.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("state") + 1, "state"));

                if (fields.Contains("cp_grnref"))
                    emptyAndNotNullFieldChecks.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("cp_grnref") + 1, "cp_grnref"));

                if (fields.Contains("cp_rtvref"))
                    emptyAndNotNullFieldChecks.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("cp_rtvref") + 1, "cp_rtvref"));

                if (fields.Contains("cp_keeptrc"))
                    emptyAndNotNullFieldChecks.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("cp_keeptrc") + 1, "cp_keeptrc"));

                if (fields.Contains("cp_bomlev"))
                    emptyAndNotNullFieldChecks.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("cp_bomlev") + 1, "cp_bomlev"));

                if (fields.Contains("cp_bmisal"))
                    emptyAndNotNullFieldChecks.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("cp_bmisal") + 1, "cp_bmisal"));

                if (fields.Contains("cp_bmjccst"))
                    emptyAndNotNullFieldChecks.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("cp_bmjccst") + 1, "cp_bmjccst"));

                if (fields.Contains("cp_asgnrct"))
                    emptyAndNotNullFieldChecks.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("cp_asgnrct") + 1, "cp_asgnrct"));



                // The full-table read only starts if at least one check was queued, avoiding a
                // scan that would test nothing.
                if (singleInvalidFieldChecks.Count > 0 || dateInvalidFieldsCheckFields.Count > 0 || emptyAndNotNullFieldChecks.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.cparm,Summary,Invalid values");

                    // RecNo() is selected first so each logged issue can be tied to a physical
                    // record, and it is what makes every queued ordinal one higher than the field
                    // index.
                    var rdr = Database.GetDataReader("SELECT RecNo() as recno, * FROM cparm", "cparm", "");
                    // A null reader skips the row checks silently, but the end time below is still
                    // logged so the start and end entries stay paired.
                    if (rdr != null)
                    {
                        // count drives progress messages, isFirstRow starts true and turns false
                        // after the first issue is logged in this pass, and batch numbers the
                        // progress messages.
                        var count = 0;
                        var isFirstRow = true;
                        var batch = 0;
                        var value = string.Empty;

                        // Cancellation is tested before each row is read, so a cancel stops the
                        // scan between rows, not in the middle of one.
                        while ((!HealthCheckerFeedback.Result.ProcessCancelled) && rdr.Read())
                        {
                            // Rebuilt for every row, so a field that could not be read on one row
                            // is still checked normally on the next row.
                            var invalidInt32Fields = new List<string>();

                            foreach (var fieldName in singleInvalidFieldChecks)
                            {
                                try
                                {
                                    // The string is discarded; reading through the indexer only
                                    // forces the provider to convert the stored value, which is
                                    // where oversized numbers fail.
                                    value = rdr[fieldName].ToString();   // Just to check the expresson can be evaluated
                                }

                                catch (System.InvalidOperationException ioe)
                                {
                                    // The provider message prefix picks a plainer explanation for
                                    // numeric values too large to convert; any other
                                    // InvalidOperationException reports the provider's own
                                    // message.
                                    if (ioe.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("cparm",
                                                                            rdr,
                                                                            "Cannot read value from 'cparm." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", isFirstRow);
                                    else
                                        HealthCheckerFeedback.LogTableError("cparm",
                                                                            rdr,
                                                                            "Cannot read value from 'cparm." + fieldName + "'. Reason: " + ioe.Message + ".", "id", "Id", isFirstRow);

                                    // Only this exception type excludes the field from the later
                                    // checks on this row, since a second read of it in the switch
                                    // would fail the same way.
                                    invalidInt32Fields.Add(fieldName);
                                    isFirstRow = false;
                                }

                                catch (System.Exception ex)
                                {
                                        // Any other exception is logged but the field is not added
                                        // to invalidInt32Fields, so the switch below still reads
                                        // it for this row.
                                        HealthCheckerFeedback.LogTableError("cparm",
                                                                            rdr,
                                                                            "Cannot read value from 'cparm." + fieldName + "'. Reason: " + ex.Message +
                                                                            ".", "id", "Id", isFirstRow);

                                    isFirstRow = false;
                                }

                                // count grows once per field checked, not once per row: with all
                                // four fields queued, 100000 is reached every 25000 rows.
                                ++count;

                                // Resetting count to zero lets the counter restart each batch,
                                // while batch keeps rising so each message shows how many batches
                                // have passed.
                                if (count == 100000)
                                {
                                    ++batch;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batch));
                                    count = 0;   // Progress in batches
                                }
                            }

                            foreach (var item in dateInvalidFieldsCheckFields)
                            {
                                // Only non-null dates before 1899 are inspected further; IsDBNull
                                // is tested first so GetDateTime is never called on a null column.
                                if (!rdr.IsDBNull(item.Key) && rdr.GetDateTime(item.Key).Year < 1899)
                                {
                                    var dt = rdr.GetDateTime(item.Key);
                                    // Years before 1753 are errors and 1753 to 1898 are warnings:
                                    // a date in 1700 gives an error, a date in 1850 a warning, and
                                    // a date in 1900 gives nothing.
                                    if (dt.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("cparm",
                                                                            rdr,
                                                                            "Invalid date '" + dt.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Cannot have a date prior to 01/01/1753.",
                                                                            "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("cparm",
                                                                            rdr,
                                                                            "Suspect date '" + dt.ToString("dd/MM/yyyy") + "' in field '" + item.Value + "'. Very old date encountered.",
                                                                            "id", "Unique ID", true);
                                }
                            }

                            // A row whose state reads as "2" has its empty-field findings
                            // downgraded from errors to warnings; if the table has no state column
                            // the flag is always false and empty fields are errors.
                            var ignoreMissingValues = (fields.Contains("state") && rdr["state"].ToString() == "2");

                            // Each queued field is handled by name, and the key is the reader
                            // ordinal, so the typed getters read by position rather than by name.
                            foreach (var caseValue in emptyAndNotNullFieldChecks)
                            {
                                // Skipping fields that already failed to read avoids logging a
                                // second, misleading error for the same bad value.
                                if (!invalidInt32Fields.Contains(caseValue.Value))
                                {
                                    switch (caseValue.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptySuspiciousLucktyMemoEmailFields))
                                            {
                                                // && binds tighter than ||, so a null id is flagged
                                                // in every run while a zero id is flagged only when
                                                // this is not a pre-migration check.
                                                if (rdr.IsDBNull(caseValue.Key) || rdr.GetDecimalSafe(caseValue.Key) == (decimal)0 && IsPreMigrationHealthCheck == false)
                                                {
                                                    if (ignoreMissingValues)
                                                        HealthCheckerFeedback.LogTableWarning("cparm", rdr, "Field 'cparm.id' value is empty but should have a value", "id", "Id", isFirstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("cparm", rdr, "Field 'cparm.id' value is empty but should have a value", "id", "Id", isFirstRow);
                                                    isFirstRow = false;
                                                }
                                            }
                                            break;  // id

                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptySuspiciousLucktyMemoEmailFields))
                                            {
                                                // A date is treated as empty when it is null or
                                                // equals VariantBlankDate, the value used here to
                                                // mean a blank date.
                                                if (rdr.IsDBNull(caseValue.Key) || rdr.GetDateTime(caseValue.Key) == VariantBlankDate)
                                                {
                                                    if (ignoreMissingValues)
                                                        HealthCheckerFeedback.LogTableWarning("cparm", rdr, "Field 'cparm.datecreated' value is empty but should have a value", "id", "Id", isFirstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("cparm", rdr, "Field 'cparm.datecreated' value is empty but should have a value", "id", "Id", isFirstRow);
                                                    isFirstRow = false;
                                                }
                                            }
                                            break;  // datecreated

                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptySuspiciousLucktyMemoEmailFields))
                                            {
                                                // Same empty test as datecreated, applied to the
                                                // modified date at its own ordinal.
                                                if (rdr.IsDBNull(caseValue.Key) || rdr.GetDateTime(caseValue.Key) == VariantBlankDate)
                                                {
                                                    if (ignoreMissingValues)
                                                        HealthCheckerFeedback.LogTableWarning("cparm", rdr, "Field 'cparm.datemodified' value is empty but should have a value", "id", "Id", isFirstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("cparm", rdr, "Field 'cparm.datemodified' value is empty but should have a value", "id", "Id", isFirstRow);
                                                    isFirstRow = false;
                                                }
                                            }
                                            break;  // datemodified

                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptySuspiciousLucktyMemoEmailFields))
                                            {
                                                // A null or zero state counts as empty; a row with
                                                // state 2 passes this test and also triggers the
                                                // warning downgrade for its other empty fields.
                                                if (rdr.IsDBNull(caseValue.Key) || rdr.GetInt16Safe(caseValue.Key) == 0)
                                                {
                                                    if (ignoreMissingValues)
                                                        HealthCheckerFeedback.LogTableWarning("cparm", rdr, "Field 'cparm.state' value is empty but should have a value", "id", "Id", isFirstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("cparm", rdr, "Field 'cparm.state' value is empty but should have a value", "id", "Id", isFirstRow);
                                                    isFirstRow = false;
                                                }
                                            }
                                            break;  // state

                                        case "cp_grnref":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptySuspiciousLucktyMemoEmailFields))
                                            {
                                                // Text is empty when null or when GetStringSafe
                                                // returns an empty string, so only those two cases
                                                // are reported.
                                                if (rdr.IsDBNull(caseValue.Key) || rdr.GetStringSafe(caseValue.Key) == "")
                                                {
                                                    if (ignoreMissingValues)
                                                        HealthCheckerFeedback.LogTableWarning("cparm", rdr, "Field 'cparm.cp_grnref' value is empty but should have a value", "id", "Id", isFirstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("cparm", rdr, "Field 'cparm.cp_grnref' value is empty but should have a value", "id", "Id", isFirstRow);
                                                    isFirstRow = false;
                                                }
                                            }
                                            break;  // cp_grnref

                                        case "cp_rtvref":
                                            if (DoCheckRule(HealthCheckerRuleTypes.EmptySuspiciousLucktyMemoEmailFields))
                                            {
                                                // Same empty-text test as cp_grnref, applied to
                                                // cp_rtvref.
                                                if (rdr.IsDBNull(caseValue.Key) || rdr.GetStringSafe(caseValue.Key) == "")
                                                {
                                                    if (ignoreMissingValues)
                                                        HealthCheckerFeedback.LogTableWarning("cparm", rdr, "Field 'cparm.cp_rtvref' value is empty but should have a value", "id", "Id", isFirstRow);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("cparm", rdr, "Field 'cparm.cp_rtvref' value is empty but should have a value", "id", "Id", isFirstRow);
                                                    isFirstRow = false;
                                                }
                                            }
                                            break;  // cp_rtvref

                                        // cp_keeptrc may run two independent range checks, one per
                                        // rule type, so a single value can be tested against both
                                        // limits in the same row.
                                        case "cp_keeptrc":
                                            if (DoCheckRule(HealthCheckerRuleTypes.NegativeValues))
                                            {
                                                if (!rdr.IsDBNull(caseValue.Key))
                                                {
                                                    var cp_keeptrc = rdr.GetDecimalSafe(caseValue.Key);
                                                    var minVal = -99M;
                                                    // Zero is exempt from the limit test; the comparison
                                                    // itself is done by FieldValueIsLess on the reader
                                                    // column, and the decimal copy is only used in the
                                                    // message, so a stored -150 is reported against the
                                                    // -99 minimum.
                                                    if ((cp_keeptrc != 0) && rdr.FieldValueIsLess(caseValue.Key, minVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cparm", rdr, $"Field 'cparm.cp_keeptrc' value '{cp_keeptrc}' is less than the allowed minimum value '{minVal}' that should be stored in the database field", "id", "Id", isFirstRow);
                                                        isFirstRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.OutOfRangeValues))
                                            {
                                                if (!rdr.IsDBNull(caseValue.Key))
                                                {
                                                    var cp_keeptrc = rdr.GetDecimalSafe(caseValue.Key);
                                                    var maxVal = 999M;
                                                    // With the upper limit of 999, a value of 1000 is
                                                    // reported, while values from -99 to 999 pass both
                                                    // checks.
                                                    if ((cp_keeptrc != 0) && rdr.FieldValueIsGreater(caseValue.Key, maxVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cparm", rdr, $"Field 'cparm.cp_keeptrc' value '{cp_keeptrc}' is greater than the allowed maximum value '{maxVal}' that should be stored in the database field", "id", "Id", isFirstRow);
                                                        isFirstRow = false;
                                                    }
                                                }
                                            }
                                            break;  // cp_keeptrc

                                        case "cp_bomlev":
                                            // Codes are compared exactly with C# string
                                            // inequality, so the comparison is case-sensitive and
                                            // a lowercase "b" is reported as unrecognized.
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidCodeValues))
                                            {
                                                if (!rdr.IsDBNull(caseValue.Key))
                                                {
                                                    string cp_bomlev = rdr.GetStringSafe(caseValue.Key);
                                                    // Anything other than the three listed letters,
                                                    // including an empty string, produces a warning
                                                    // rather than an error.
                                                    if (cp_bomlev != "B" && cp_bomlev != "H" && cp_bomlev != "T")
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("cparm", rdr, "Unrecognized code '" + cp_bomlev.ToKeyDisplayText() + "' in field 'cparm." + caseValue.Value + "'. Recognized codes are 'B, H, T'", "id", "Id", isFirstRow);
                                                        isFirstRow = false;
                                                    }
                                                }
                                            }
                                            break;  // cp_bomlev

                                        case "cp_bmisal":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidCodeValues))
                                            {
                                                if (!rdr.IsDBNull(caseValue.Key))
                                                {
                                                    string cp_bmisal = rdr.GetStringSafe(caseValue.Key);
                                                    if (cp_bmisal != "A" && cp_bmisal != "I" && cp_bmisal != "O")
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("cparm", rdr, "Unrecognized code '" + cp_bmisal.ToKeyDisplayText() + "' in field 'cparm." + caseValue.Value + "'. Recognized codes are 'A, I, O'", "id", "Id", isFirstRow);
                                                        isFirstRow = false;
                                                    }
                                                }
                                            }
                                            break;  // cp_bmisal

                                        // cp_bmjccst can fall under three rules at once: a code
                                        // check giving a warning, and negative and upper-limit
                                        // checks giving errors.
                                        case "cp_bmjccst":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidCodeValues))
                                            {
                                                if (!rdr.IsDBNull(caseValue.Key))
                                                {
                                                    decimal cp_bmjccst = rdr.GetDecimalSafe(caseValue.Key);
                                                    // Any value other than 1, 2 or 3 gets a code
                                                    // warning; for example 5 gets only this warning,
                                                    // since it lies inside the 0 to 9 range checked
                                                    // below.
                                                    if (cp_bmjccst != 1 && cp_bmjccst != 2 && cp_bmjccst != 3)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("cparm", rdr, "Unrecognized code '" + cp_bmjccst.ToKeyDisplayText() + "' in field 'cparm." + caseValue.Value + "'. Recognized codes are '1, 2, 3'", "id", "Id", isFirstRow);
                                                        isFirstRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.NegativeValues))
                                            {
                                                if (!rdr.IsDBNull(caseValue.Key))
                                                {
                                                    var cp_bmjccst = rdr.GetDecimalSafe(caseValue.Key);
                                                    var minVal = 0M;
                                                    // Zero is skipped by the != 0 test before
                                                    // FieldValueIsLess is reached, so the minimum check
                                                    // can only report values below zero, for example -1.
                                                    if ((cp_bmjccst != 0) && rdr.FieldValueIsLess(caseValue.Key, minVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cparm", rdr, $"Field 'cparm.cp_bmjccst' value '{cp_bmjccst}' is less than the allowed minimum value '{minVal}' that should be stored in the database field", "id", "Id", isFirstRow);
                                                        isFirstRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.OutOfRangeValues))
                                            {
                                                if (!rdr.IsDBNull(caseValue.Key))
                                                {
                                                    var cp_bmjccst = rdr.GetDecimalSafe(caseValue.Key);
                                                    var maxVal = 9M;
                                                    // A value of 12 fails both the code check above and
                                                    // this limit of 9, so it produces a warning and an
                                                    // error for the same row.
                                                    if ((cp_bmjccst != 0) && rdr.FieldValueIsGreater(caseValue.Key, maxVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cparm", rdr, $"Field 'cparm.cp_bmjccst' value '{cp_bmjccst}' is greater than the allowed maximum value '{maxVal}' that should be stored in the database field", "id", "Id", isFirstRow);
                                                        isFirstRow = false;
                                                    }
                                                }
                                            }
                                            break;  // cp_bmjccst

                                        // cp_asgnrct follows the same three checks and limits as
                                        // cp_bmjccst: codes 1 to 3, minimum 0 and maximum 9.
                                        case "cp_asgnrct":
                                            if (DoCheckRule(HealthCheckerRuleTypes.InvalidCodeValues))
                                            {
                                                if (!rdr.IsDBNull(caseValue.Key))
                                                {
                                                    decimal cp_asgnrct = rdr.GetDecimalSafe(caseValue.Key);
                                                    // Values outside 1, 2 and 3 are warnings even when
                                                    // they are within the numeric range, for example 4.
                                                    if (cp_asgnrct != 1 && cp_asgnrct != 2 && cp_asgnrct != 3)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("cparm", rdr, "Unrecognized code '" + cp_asgnrct.ToKeyDisplayText() + "' in field 'cparm." + caseValue.Value + "'. Recognized codes are '1, 2, 3'", "id", "Id", isFirstRow);
                                                        isFirstRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.NegativeValues))
                                            {
                                                if (!rdr.IsDBNull(caseValue.Key))
                                                {
                                                    var cp_asgnrct = rdr.GetDecimalSafe(caseValue.Key);
                                                    var minVal = 0M;
                                                    // As with cp_bmjccst, the zero exemption leaves only
                                                    // negative values to be reported here.
                                                    if ((cp_asgnrct != 0) && rdr.FieldValueIsLess(caseValue.Key, minVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cparm", rdr, $"Field 'cparm.cp_asgnrct' value '{cp_asgnrct}' is less than the allowed minimum value '{minVal}' that should be stored in the database field", "id", "Id", isFirstRow);
                                                        isFirstRow = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.OutOfRangeValues))
                                            {
                                                if (!rdr.IsDBNull(caseValue.Key))
                                                {
                                                    var cp_asgnrct = rdr.GetDecimalSafe(caseValue.Key);
                                                    var maxVal = 9M;
                                                    // A value of 10 or more is reported here in addition
                                                    // to its code warning.
                                                    if ((cp_asgnrct != 0) && rdr.FieldValueIsGreater(caseValue.Key, maxVal))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("cparm", rdr, $"Field 'cparm.cp_asgnrct' value '{cp_asgnrct}' is greater than the allowed maximum value '{maxVal}' that should be stored in the database field", "id", "Id", isFirstRow);
                                                        isFirstRow = false;
                                                    }
                                                }
                                            }
                                            break;  // cp_asgnrct
                                    }
                                }
                            }
                        }
                        // The reader is closed once the row loop ends, either after the last row
                        // or on cancellation, before any other query on cparm is opened.
                        rdr.Close();
                        rdr = null;
                    }

                    // Logged even when no reader was obtained, so every start time written for
                    // this stage has a matching end time.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.cparm,Summary,Invalid values");
                }

                // The duplicates stage logs its start and end times whenever the rule is on, even
                // when cancellation, a pre-migration check or a missing id column skips the query
                // itself.
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.cparm,Summary,Duplicates");

                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Grouping by id and keeping groups with more than one row returns one row
                        // per repeated value, for example an id stored three times gives one row
                        // with count 3.
                        var rdr = Database.GetDataReader("SELECT id, count(*) FROM cparm GROUP BY id HAVING count(*) > 1", "cparm", "");
                        if (rdr != null)
                        {
                            var count = 0;
                            while (rdr.Read())
                            {
                                // The last argument is true only for the first duplicate reported,
                                // in the same way isFirstRow works in the row scan.
                                HealthCheckerFeedback.LogTableError("cparm",
                                                                    rdr,
                                                                    "Duplicate values '" + rdr.GetExpression("id") + "' found in 'id'. This should be unique.",
                                                                    "id", "Id", count == 0);
                                // The counter is only used to mark the first row and to restart
                                // after 100000; no progress message is written for this stage.
                                ++count;

                                if (count == 100000)
                                    count = 0;   // Progress in batches
                            }
                            rdr.Close();
                            rdr = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.cparm,Summary,Duplicates");
                }

                // The orphan check only applies when cparm has the cp_takepr column that refers to
                // ctakepr.
                if (DoCheckRule(HealthCheckerRuleTypes.OrphanRecords))
                {
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fields.Contains("cp_takepr"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.cparm,ctakepr,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // The ctakepr field list is read separately so the join is only attempted
                        // when the parent table exposes the ctk_code key.
                        var fieldsForOrphansCheck = Database.GetAllFieldNames("ctakepr", "cparm");
                        if (fieldsForOrphansCheck.Contains("ctk_code"))
                        {
                            // The left outer join keeps every cparm row; a null parent.ctk_code
                            // means no ctakepr row matched, and blank cp_takepr values are
                            // excluded so an unset reference is not counted as orphaned.
                            var rdr = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM cparm child LEFT OUTER JOIN ctakepr parent on child.cp_takepr == parent.ctk_code where IsNull(parent.ctk_code) and (child.cp_takepr != \"\") ", "cparm", "");
                            if (rdr != null)
                            {
                                var count = 0;
                                // Unlike the row scan, this loop does not test for cancellation,
                                // so it runs until every orphan row has been read.
                                while (rdr.Read())
                                {
                                    // The foreign key is shown through ToKeyDisplayText so the
                                    // logged message shows the value as a key display string.
                                    HealthCheckerFeedback.LogTableError("cparm",
                                                                        rdr,
                                                                        "Referential integrity issue. No matching record can be found in 'ctakepr' for foreign key '" + rdr["cp_takepr"].ToKeyDisplayText() + "'",
                                                                        "id", "Id", count == 0);
                                    ++count;

                                    if (count == 100000)
                                        count = 0;
                                }
                                rdr.Close();
                                rdr = null;
                            }
                        }

                        // This end time pairs with the start time logged for the ctakepr orphan
                        // stage, and runs even when ctakepr has no ctk_code column.
                        HealthCheckerFeedback.LogEndTime("DHC.Table.cparm,ctakepr,Orphans");
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.cparm,Orphans");
                }
            }

            // Closes the phase opened at the top, whether the checks ran, were skipped because
            // cparm does not exist, or were cut short by cancellation.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
