/*
 * Validates the rows of the FoxPro table zwximsdh and reports bad data through
 * HealthCheckerFeedback as errors or warnings. If the table exists, the method first builds three
 * column lists, each holding only columns the table has and only for rules that DoCheckRule
 * enables. One pass over every row then checks decimal readability, very old dates, empty key
 * fields, value ranges and allowed codes. After that, separate queries look for duplicated id
 * values and for zsh_btchid values with no matching zwximb.id. The whole run sits between
 * LogPhaseStart and LogPhaseEnd, and each step stops early once the feedback result reports
 * cancellation.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;

using Pegasus.Opera3SE.DatabaseHealthChecker;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs every enabled check for zwximsdh in a fixed order: invalid values, then duplicates,
        /// then orphans. Each step opens its own reader and closes it before the next step starts,
        /// so only one reader is open at a time. If the table is missing, only the phase start and
        /// end are logged.
        /// </summary>
        private void ValidateTable_zwximsdh()
        {
            // Opens the feedback phase. It must be paired with the LogPhaseEnd at the bottom of
            // the method, which runs whether or not the table exists.
            HealthCheckerFeedback.LogPhaseStart("Table zwximsdh", "zwximsdh", "PWX Order Header");

            // Without this guard, the field lookups and queries below would run against a table
            // that does not exist.
            if (Database.DoesTableExist("zwximsdh"))
            {
                // The column names actually present. Every later check tests membership in this
                // array, so a column missing from an older table layout is skipped rather than
                // read.
                String[] fields = Database.GetAllFieldNames("zwximsdh");

                // Decimal columns whose value is read by name, inside a try block, to find values
                // the OLE DB provider cannot convert. A column is listed only when the
                // datatype_decimal rule is on and the column exists.
                List<String> variantDateFields = new List<String>();
                if (DoCheckRule(HealthCheckerRuleTypes.datatype_decimal) && fields.Contains("id")) variantDateFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.datatype_decimal) && fields.Contains("zsh_btchid")) variantDateFields.Add("zsh_btchid");
                if (DoCheckRule(HealthCheckerRuleTypes.datatype_decimal) && fields.Contains("zsh_exvat")) variantDateFields.Add("zsh_exvat");
                if (DoCheckRule(HealthCheckerRuleTypes.datatype_decimal) && fields.Contains("zsh_status")) variantDateFields.Add("zsh_status");

                // Pairs of reader ordinal and column name for the date range check. The +1 offset
                // matches the recno column that the scan query puts at ordinal 0, ahead of the
                // table's own columns.
                List<KeyValuePair<Int32, String>> dateValues = new List<KeyValuePair<Int32, String>>();
                if (DoCheckRule(HealthCheckerRuleTypes.datatype_date) && fields.Contains("datecreated")) dateValues.Add(new KeyValuePair<Int32, String>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.datatype_date) && fields.Contains("datemodified")) dateValues.Add(new KeyValuePair<Int32, String>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.datatype_date) && fields.Contains("zsh_date")) dateValues.Add(new KeyValuePair<Int32, String>(fields.GetArrayIndex("zsh_date") + 1, "zsh_date"));
                if (DoCheckRule(HealthCheckerRuleTypes.datatype_date) && fields.Contains("sq_crdate")) dateValues.Add(new KeyValuePair<Int32, String>(fields.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));

                // Columns that get a per-field check in the switch below. Membership here depends
                // only on the column existing; each case tests its own rule later, so a listed
                // field can still produce no check.
                List<KeyValuePair<Int32, String>> checkEmpty = new List<KeyValuePair<Int32, String>>();
                if (fields.Contains("id")) checkEmpty.Add(new KeyValuePair<Int32, String>(fields.GetArrayIndex("id") + 1, "id"));
                if (fields.Contains("datecreated")) checkEmpty.Add(new KeyValuePair<Int32, String>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fields.Contains("datemodified")) checkEmpty.Add(new KeyValuePair<Int32, String>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (fields.Contains("state")) checkEmpty.Add(new KeyValuePair<Int32, String>(fields.GetArrayIndex("state") + 1, "state"));
                if (fields.Contains("zsh_exvat")) checkEmpty.Add(new KeyValuePair<Int32, String>(fields.GetArrayIndex("zsh_exvat") + 1, "zsh_exvat"));
                if (fields.Contains("zsh_status")) checkEmpty.Add(new KeyValuePair<Int32, String>(fields.GetArrayIndex("zsh_status") + 1, "zsh_status"));

                // The full-table scan is skipped when none of the three lists has an entry, which
                // saves reading every row for nothing.
                if ((variantDateFields.Count > 0) || (dateValues.Count > 0) || (checkEmpty.Count > 0))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.zwximsdh,Summary,Invalid values");

                    // RecNo() is selected first so that each logged row can be identified by its
                    // physical record number, and so that every table column shifts one ordinal to
                    // the right.
                    OleDbDataReader Reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM zwximsdh", "zwximsdh");
                    // A null reader skips the scan but still logs the end time below, so the
                    // timing start and end stay paired.
                    if (Reader != null)
                    {
                        // Counts field reads in the decimal loop (it increments once per listed
                        // field per row). It produces a progress message every 100000 reads and
                        // then resets to 0.
                        Int32 rowsProcessed = 0;
                        // True until the first message of the scan has been logged. After that,
                        // each following row and field message is passed false, so only one
                        // message per scan carries the true flag. The date messages pass true
                        // every time.
                        Boolean firstRepeat = true;

                        Int32 batchNo = 0;
                        String ExtraInformation = String.Empty;

                        // Cancellation is tested before each Read, so a cancel stops the scan at
                        // the next row boundary rather than partway through a row's checks.
                        while ((HealthCheckerFeedback.Result.ProcessCancelled == false) && Reader.Read())
                        {
                            // Decimal fields that could not be read on this row. The switch below
                            // skips these fields so that the same unreadable value is not read a
                            // second time. The list is recreated for each row.
                            List<String> ProgrammaticEmptyCheckExceptions = new List<String>();
                            foreach (String fieldName in variantDateFields)
                            {
                                try
                                {
                                    // The value is read only to trigger a conversion failure. The
                                    // string kept in ExtraInformation is not used by any later
                                    // code in this method.
                                    ExtraInformation = Reader[fieldName].ToString();
                                }
                                catch (InvalidOperationException dce)
                                {
                                    // The provider raises InvalidOperationException with this
                                    // message when a stored number will not fit a .NET decimal.
                                    // That case gets a readable explanation, and any other
                                    // InvalidOperationException message is passed through as the
                                    // reason.
                                    if (dce.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("zwximsdh", Reader, "Cannot read value from 'zwximsdh." + fieldName + "'. " +
                                                                "The most likely reason for this is that the value assigned to the field is too large for the field to hold.",
                                                                "id", "Unique ID", firstRepeat);
                                    else
                                        HealthCheckerFeedback.LogTableError("zwximsdh", Reader, "Cannot read value from 'zwximsdh." + fieldName + "'. " +
                                                                "Reason: " + dce.Message + ".",
                                                                "id", "Unique ID", firstRepeat);

                                    // Only this exception type adds the field to the skip list. A
                                    // field that fails with any other exception type is still
                                    // checked in the switch below.
                                    ProgrammaticEmptyCheckExceptions.Add(fieldName);
                                    firstRepeat = false;
                                }
                                catch (Exception ex)
                                {
                                    // Any other failure is logged with its message but does not
                                    // add the field to the skip list.
                                    HealthCheckerFeedback.LogTableError("zwximsdh", Reader, "Cannot read value from 'zwximsdh." + fieldName + "'. " +
                                                                "Reason: " + ex.Message + ".",
                                                                "id", "Unique ID", firstRepeat);
                                    firstRepeat = false;
                                }
                                finally
                                {
                                    // The counter advances in finally, so it moves for both
                                    // successful and failed reads.
                                    rowsProcessed++;
                                    if (rowsProcessed == 100000)
                                    {
                                        batchNo++;
                                        HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", batchNo));

                                        rowsProcessed = 0;
                                    }
                                }
                            }

                            // Dates are compared by year only. For example, 1752 is logged as an
                            // error, 1800 as a warning, and 1899 or later produces no message.
                            foreach (KeyValuePair<Int32, String> dateField in dateValues)
                            {
                                // Null dates are skipped here. Whether they count as empty is
                                // decided by the not-empty checks below.
                                if (Reader.IsDBNull(dateField.Key) == false)
                                {
                                    // 1753 is the earliest date a SQL Server datetime can hold, so
                                    // dates before it are errors. Years 1753 to 1898 are only
                                    // suspect and are logged as warnings.
                                    if (Reader.GetDateTime(dateField.Key).Year < 1899)
                                    {
                                        DateTime checkValue = Reader.GetDateTime(dateField.Key);
                                        if (checkValue.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("zwximsdh", Reader, "Invalid date '" + checkValue.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. " +
                                                                    "Cannot have a date prior to 01/01/1753.",
                                                                    "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("zwximsdh", Reader, "Suspect date '" + checkValue.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. " +
                                                                    "Very old date encountered.",
                                                                    "id", "Unique ID", true);

                                    }
                                }
                            }

                            // A row whose state column reads "2" is treated as on hold, and its
                            // not-empty failures are logged as warnings instead of errors. If the
                            // table has no state column, the row is never on hold.
                            Boolean isRecordOnHold = ((fields.Contains("state")) && (Reader["state"].ToString() == "2"));

                            foreach (KeyValuePair<Int32, String> emptyField in checkEmpty)
                            {
                                // Skips fields the decimal loop already reported as unreadable on
                                // this row.
                                if (ProgrammaticEmptyCheckExceptions.Contains(emptyField.Value))
                                    continue;

                                switch (emptyField.Value)
                                {
                                    case "id":
                                        // For id, both a null value and zero count as empty.
                                        if (DoCheckRule(HealthCheckerRuleTypes.rule_not_empty))
                                        {
                                            // IsDBNull is tested first, so the value is fetched
                                            // only when it is present.
                                            if ((Reader.IsDBNull(emptyField.Key)) || (Reader.GetDecimalSafe(emptyField.Key) == 0))
                                            {
                                                if (isRecordOnHold)
                                                    HealthCheckerFeedback.LogTableWarning("zwximsdh", Reader, "Field 'zwximsdh.id' value is empty but should have a value",
                                                                            "id", "Unique ID", firstRepeat);
                                                else
                                                    HealthCheckerFeedback.LogTableError("zwximsdh", Reader, "Field 'zwximsdh.id' value is empty but should have a value",
                                                                            "id", "Unique ID", firstRepeat);
                                                firstRepeat = false;
                                            }
                                        }
                                        break;
                                   case "datecreated":
                                        if (DoCheckRule(HealthCheckerRuleTypes.rule_not_empty))
                                        {
                                            // For the date fields, empty means null or equal to
                                            // VariantBlankDate, the value the class uses to
                                            // represent a blank date.
                                            if ((Reader.IsDBNull(emptyField.Key)) || (Reader.GetDateTime(emptyField.Key) == VariantBlankDate))
                                            {
                                                if (isRecordOnHold)
                            HealthCheckerFeedback.LogTableWarning("zwximsdh", Reader, "Field 'zwximsdh.datecreated' value is empty but should have a value",
                                                                        "id", "Unique ID", firstRepeat);
                                                else
                                                    HealthCheckerFeedback.LogTableError("zwximsdh", Reader, "Field 'zwximsdh.datecreated' value is empty but should have a value",
                                                                            "id", "Unique ID", firstRepeat);
                                                firstRepeat = false;
                                            }
                                        }
                                        break;
                                    case "datemodified":
                                        if (DoCheckRule(HealthCheckerRuleTypes.rule_not_empty))
                                        {
                                            if ((Reader.IsDBNull(emptyField.Key)) || (Reader.GetDateTime(emptyField.Key) == VariantBlankDate))
                                            {
                                                if (isRecordOnHold)
                                                    HealthCheckerFeedback.LogTableWarning("zwximsdh", Reader, "Field 'zwximsdh.datemodified' value is empty but should have a value",
                                                                            "id", "Unique ID", firstRepeat);
                                                else
                                                    HealthCheckerFeedback.LogTableError("zwximsdh", Reader, "Field 'zwximsdh.datemodified' value is empty but should have a value",
                                                                            "id", "Unique ID", firstRepeat);
                                                firstRepeat = false;
                                            }
                                        }
                                        break;
                                   case "state":
                                        if (DoCheckRule(HealthCheckerRuleTypes.rule_not_empty))
                                        {
                                            // For state, empty means null or zero as a 16-bit
                                            // integer. State 2 marks a row as on hold; state 0
                                            // makes the row fail this check.
                                            if ((Reader.IsDBNull(emptyField.Key)) || (Reader.GetInt16Safe(emptyField.Key) == 0))
                                            {
                                                if (isRecordOnHold)
                                                    HealthCheckerFeedback.LogTableWarning("zwximsdh", Reader, "Field 'zwximsdh.state' value is empty but should have a value",
                                                                            "id", "Unique ID", firstRepeat);
                                                else
                                                    HealthCheckerFeedback.LogTableError("zwximsdh", Reader, "Field 'zwximsdh.state' value is empty but should have a value",
                                                                            "id", "Unique ID", firstRepeat);
                                                firstRepeat = false;
                                            }
                                        }
                                        break;
                                    case "zsh_exvat":
                                        {
                                            // The zsh_exvat range checks only warn, unlike the
                                            // zsh_status range checks, which log errors. Null
                                            // values and zero are never compared.
                                            if (DoCheckRule(HealthCheckerRuleTypes.rule_minimum_value))
                                            {
                                                if (Reader.IsDBNull(emptyField.Key) == false)
                                                {
                                                    decimal value = Reader.GetDecimalSafe(emptyField.Key);
                                                    // Lower bound for zsh_exvat. For example,
                                                    // -100000000000 produces a warning, and -99999999999
                                                    // itself passes.
                                                    decimal minimum = new decimal(-99999999999);
                                                    if ((value != 0) && (Reader.FieldValueIsLess(emptyField.Key, minimum)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("zwximsdh", Reader, String.Format("Field 'zwximsdh.zsh_exvat' value '{0}' is less than the expected minimum value '-99999999999' for this field", value),
                                                                                "id", "Unique ID", firstRepeat);
                                                        firstRepeat = false;
                                                    }
                                                }
                                            }

                                            // Upper bound 999999999999. For example, 1000000000000
                                            // produces a warning, and the bound itself passes.
                                            if (DoCheckRule(HealthCheckerRuleTypes.rule_maximum_value))
                                            {
                                                if (Reader.IsDBNull(emptyField.Key) == false)
                                                {
                                                    decimal value = Reader.GetDecimalSafe(emptyField.Key);
                                                    decimal maximum = new decimal(999999999999);
                                                    if ((value != 0) && (Reader.FieldValueIsGreater(emptyField.Key, maximum)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("zwximsdh", Reader, String.Format("Field 'zwximsdh.zsh_exvat' value '{0}' is greater than the expected maximum value '999999999999' for this field", value),
                                                                                "id", "Unique ID", firstRepeat);
                                                        firstRepeat = false;
                                                    }
                                                }
                                            }
                                        }
                                        break;
                                    case "zsh_status":
                                        {
                                            // zsh_status is expected to hold 0 or 1. For example,
                                            // 5 produces an unrecognized-code warning but stays
                                            // within the 0 to 9 range below, while 12 produces
                                            // both the warning and a maximum-value error.
                                            if (DoCheckRule(HealthCheckerRuleTypes.rule_allowed_codes))
                                            {
                                                if (Reader.IsDBNull(emptyField.Key) == false)
                                                {
                                                    decimal foundCode = Reader.GetDecimalSafe(emptyField.Key);
                                                    if ((foundCode != 0) &&
                                                        (foundCode != 1))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("zwximsdh", Reader, "Unrecognized code '" + foundCode.ToKeyDisplayText() + "' in field 'zwximsdh." + emptyField.Value + "'. Recognized codes are '0, 1'",
                                                                                "id", "Unique ID", firstRepeat);
                                                        firstRepeat = false;
                                                    }
                                                }
                                            }
                                            // A value of zero skips the comparison. Since the
                                            // minimum is also zero, this check only fires for
                                            // negative codes.
                                            if (DoCheckRule(HealthCheckerRuleTypes.rule_minimum_value))
                                            {
                                                if (Reader.IsDBNull(emptyField.Key) == false)
                                                {
                                                    decimal value = Reader.GetDecimalSafe(emptyField.Key);
                                                    decimal minimum = default(Decimal);
                                                    if ((value != 0) && (Reader.FieldValueIsLess(emptyField.Key, minimum)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("zwximsdh", Reader, String.Format("Field 'zwximsdh.zsh_status' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", value),
                                                                                "id", "Unique ID", firstRepeat);
                                                        firstRepeat = false;
                                                    }
                                                }
                                            }
                                            // Values above 9 are errors. Together with the code
                                            // check above, a value from 2 to 9 produces only the
                                            // unrecognized-code warning.
                                            if (DoCheckRule(HealthCheckerRuleTypes.rule_maximum_value))
                                            {
                                                if (Reader.IsDBNull(emptyField.Key) == false)
                                                {
                                                    decimal value = Reader.GetDecimalSafe(emptyField.Key);
                                                    decimal maximum = new decimal(9);
                                                    if ((value != 0) && (Reader.FieldValueIsGreater(emptyField.Key, maximum)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("zwximsdh", Reader, String.Format("Field 'zwximsdh.zsh_status' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", value),
                                                                                "id", "Unique ID", firstRepeat);
                                                        firstRepeat = false;
                                                    }
                                                }
                                            }
                                        }
                                        break;
                                }
                            }
                        }
                        // The reader is closed before the duplicate query opens another one.
                        Reader.Close();
                        Reader = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.zwximsdh,Summary,Invalid values");
                }

                // The timing for the duplicate step is logged even when the step is skipped
                // because of cancellation or a missing id column.
                if (DoCheckRule(HealthCheckerRuleTypes.rule_duplicated))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.zwximsdh,Summary,Duplicates");
                    // Cancellation is checked once, before the query. Unlike the scan, the result
                    // loop below does not check it between rows.
                    if ((HealthCheckerFeedback.Result.ProcessCancelled == false) && (fields.Contains("id")))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Returns one row per id value that appears more than once, with its
                        // count. An id shared by three rows yields a single row and a single
                        // message.
                        OleDbDataReader Reader = Database.GetDataReader("SELECT id, count(*) FROM zwximsdh GROUP BY id HAVING count(*) > 1", "zwximsdh");
                        if (Reader != null)
                        {
                            Int32 batchNo = 0;
                            while (Reader.Read())
                            {
                                // The flag passed is true on the 1st, 100001st, 200001st and later
                                // rows, because batchNo resets to 0 after reaching 100000.
                                HealthCheckerFeedback.LogTableError("zwximsdh", Reader, "Duplicate values '" + Reader.GetExpression("id") + "' found in 'id'. This should be unique.",
                                                        "id", "Unique ID", batchNo == 0);

                                batchNo++;
                                if (batchNo == 100000)
                                    batchNo = 0;
                            }
                            Reader.Close();
                            Reader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.zwximsdh,Summary,Duplicates");
                }

                // Checks that each nonzero zsh_btchid points to an existing zwximb.id.
                if (DoCheckRule(HealthCheckerRuleTypes.rule_referential_integrity))
                {
                    if ((HealthCheckerFeedback.Result.ProcessCancelled == false) && (fields.Contains("zsh_btchid")))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.zwximsdh,zwximb,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                        // Reads the parent table's column names. The second argument names
                        // zwximsdh, the table being checked.
                        String[] fkFields = Database.GetAllFieldNames("zwximb", "zwximsdh");
                        if (fkFields.Contains("id"))
                        {
                            // The left join leaves parent.id null where no zwximb row matches.
                            // Rows with zsh_btchid equal to 0 are excluded, so zero counts as
                            // having no batch rather than as a broken link.
                            OleDbDataReader Reader = Database.GetDataReader("SELECT RecNo() as recno, child.* FROM zwximsdh child LEFT OUTER JOIN zwximb parent on child.zsh_btchid == parent.id where IsNull(parent.id) and (child.zsh_btchid != 0) ", "zwximsdh");
                            if (Reader != null)
                            {
                                Int32 batchNo = 0;
                                while (Reader.Read())
                                {
                                    // Logs the orphaned foreign key value, using the same flag
                                    // pattern as the duplicate loop: true on the first row and on
                                    // every 100000th row after it.
                                    HealthCheckerFeedback.LogTableError("zwximsdh", Reader, "Referential integrity issue. No matching record can be found in 'zwximb' for foreign key '" + Reader["zsh_btchid"].ToKeyDisplayText() + "'",
                                                            "id", "Unique ID", batchNo == 0);

                                    batchNo++;
                                    if (batchNo == 100000)
                                        batchNo = 0;
                                }
                                Reader.Close();
                                Reader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.zwximsdh,zwximb,Orphans");
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.zwximsdh,Orphans");
                }
            }

            // Closes the phase opened at the top of the method. It runs even when the table is
            // missing.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
