#region

using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;

#endregion

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>
    /// Health checks for the seqrplay table in the Foxpro system database. It reports unreadable
    /// numbers, very old dates, empty required values, values outside the field width and duplicate
    /// ids.
    /// </summary>
    internal partial class FoxproSystemDatabaseHealthChecker : CoreHealthChecker
    {
        #region Private Fields


        #endregion Private Fields

        #region Private Properties


        #endregion Private Properties

        #region Private Methods

        /// <summary>
        /// Validate Table seqrplay
        /// </summary>
        private void ValidateTable_seqrplay()
        {
            HealthCheckerFeedback.LogPhaseStart("Table seqrplay", "seqrplay", "Report Printer Table");
            if (Database.DoesTableExist("seqrplay"))
            {
                #region Set Field Variables

                // The field-name list is read once and reused both for the presence tests and for
                // mapping names to reader ordinals, so its order must match the column order of
                // SELECT *.
                var fieldNames = Database.GetAllFieldNames("seqrplay", "");
                // A numeric field is listed only under the CheckField rule. These fields are read
                // by name, not by ordinal, so the RecNo() shift does not affect them.
                var numericFieldNames = new List<string>();
                if (DoCheckRule(HealthCheckerRuleTypes.CheckField) && fieldNames.Contains("id"))
                    numericFieldNames.Add("id");

                if (DoCheckRule(HealthCheckerRuleTypes.CheckField) && fieldNames.Contains("do_margin"))
                    numericFieldNames.Add("do_margin");

                if (DoCheckRule(HealthCheckerRuleTypes.CheckField) && fieldNames.Contains("do_psize"))
                    numericFieldNames.Add("do_psize");

                if (DoCheckRule(HealthCheckerRuleTypes.CheckField) && fieldNames.Contains("do_pwidth"))
                    numericFieldNames.Add("do_pwidth");

                if (DoCheckRule(HealthCheckerRuleTypes.CheckField) && fieldNames.Contains("do_plength"))
                    numericFieldNames.Add("do_plength");

                if (DoCheckRule(HealthCheckerRuleTypes.CheckField) && fieldNames.Contains("do_yres"))
                    numericFieldNames.Add("do_yres");

                if (DoCheckRule(HealthCheckerRuleTypes.CheckField) && fieldNames.Contains("do_ncopies"))
                    numericFieldNames.Add("do_ncopies");

                if (DoCheckRule(HealthCheckerRuleTypes.CheckField) && fieldNames.Contains("do_source"))
                    numericFieldNames.Add("do_source");

                if (DoCheckRule(HealthCheckerRuleTypes.CheckField) && fieldNames.Contains("do_quality"))
                    numericFieldNames.Add("do_quality");

                // sq_date is examined for very old dates here. It has no entry in
                // stringFieldNames, so it is never checked for being empty.
                var validDate = new List<KeyValuePair<Int32, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.CheckValidDateRange) && fieldNames.Contains("datecreated"))
                    validDate.Add(new KeyValuePair<Int32, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));

                if (DoCheckRule(HealthCheckerRuleTypes.CheckValidDateRange) && fieldNames.Contains("datemodified"))
                    validDate.Add(new KeyValuePair<Int32, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));

                if (DoCheckRule(HealthCheckerRuleTypes.CheckValidDateRange) && fieldNames.Contains("sq_date"))
                    validDate.Add(new KeyValuePair<Int32, string>(fieldNames.GetArrayIndex("sq_date") + 1, "sq_date"));

                // Built without any rule test, and each case in the switch checks its own rule.
                // do_psize, do_pwidth, do_plength and do_yres are only read-checked above. They
                // have no entry here, so they get no empty or range check.
                var stringFieldNames = new List<KeyValuePair<Int32, string>>();
                if (fieldNames.Contains("id"))
                    stringFieldNames.Add(new KeyValuePair<Int32, string>(fieldNames.GetArrayIndex("id") + 1, "id"));

                if (fieldNames.Contains("datecreated"))
                    stringFieldNames.Add(new KeyValuePair<Int32, string>(fieldNames.GetArrayIndex("datecreated") + 1, "datecreated"));

                if (fieldNames.Contains("datemodified"))
                    stringFieldNames.Add(new KeyValuePair<Int32, string>(fieldNames.GetArrayIndex("datemodified") + 1, "datemodified"));

                if (fieldNames.Contains("state"))
                    stringFieldNames.Add(new KeyValuePair<Int32, string>(fieldNames.GetArrayIndex("state") + 1, "state"));

                if (fieldNames.Contains("do_margin"))
                    stringFieldNames.Add(new KeyValuePair<Int32, string>(fieldNames.GetArrayIndex("do_margin") + 1, "do_margin"));

                if (fieldNames.Contains("do_ncopies"))
                    stringFieldNames.Add(new KeyValuePair<Int32, string>(fieldNames.GetArrayIndex("do_ncopies") + 1, "do_ncopies"));

                if (fieldNames.Contains("do_source"))
                    stringFieldNames.Add(new KeyValuePair<Int32, string>(fieldNames.GetArrayIndex("do_source") + 1, "do_source"));

                if (fieldNames.Contains("do_quality"))
                    stringFieldNames.Add(new KeyValuePair<Int32, string>(fieldNames.GetArrayIndex("do_quality") + 1, "do_quality"));
                #endregion Set Field Variables

                // The scan is skipped only when none of the three lists has an entry.
                // stringFieldNames is filled regardless of the rule settings, so the scan runs
                // whenever any listed column exists.
                if (numericFieldNames.Count > 0 || validDate.Count > 0 || stringFieldNames.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.seqrplay,Summary,Invalid values");
                    // RecNo() is selected ahead of "*", so every ordinal taken from fieldNames is
                    // shifted by one; that is why each KeyValuePair key is GetArrayIndex(...) + 1.
                    // Adding or removing a leading column here would misalign every
                    // IsDBNull/GetDateTime/GetDecimalSafe call below.
                    OleDbDataReader dataReader = Database.GetDataReader($"SELECT RecNo() as recno, * FROM seqrplay", "seqrplay", "");
                    // When the reader is null, the row checks are skipped but the end time is
                    // still logged.
                    if (dataReader != null)
                    {
                        Int32 counter = 0;
                        // Shared across all checks and rows, so only the very first finding in the
                        // table is logged with the first-error flag. The date checks always pass
                        // true instead.
                        Boolean isFirstError = true;
                        // batchCounter numbers the batch messages from 1. It counts completed runs
                        // of 100,000 numeric reads, not rows.
                        Int32 batchCounter = 0;
                        String cellValue = String.Empty;
                        // Cancellation is checked before each row, so a cancelled run stops
                        // between rows and still closes the reader and logs the end time.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dataReader.Read())
                        {
                            // Rebuilt for every row, so a field that was unreadable in one row is
                            // checked again in the next.
                            var badFieldNames = new List<String>();
                            foreach (var item in numericFieldNames)
                            {
                                try
                                {
                                    // The read itself is the check. cellValue is not examined
                                    // afterwards; only a provider failure matters here.
                                    cellValue = dataReader[item].ToString();
                                    
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // The message prefix is matched as text to tell the decimal
                                    // overflow case from other read failures, so it depends on the
                                    // provider's exact wording.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("seqrplay", dataReader, $"Cannot read value from 'seqrplay.{item}'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", isFirstError);
                                    else
                                        HealthCheckerFeedback.LogTableError("seqrplay", dataReader, $"Cannot read value from 'seqrplay.{item}'. Reason: {ex.Message}.", "id", "Unique ID", isFirstError);

                                    badFieldNames.Add(item);
                                    isFirstError = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("seqrplay", dataReader, $"Cannot read value from 'seqrplay.{item}'. Reason: {ex.Message}.", "id", "Unique ID", isFirstError);
                                    isFirstError = false;
                                }

                                // The counter advances once per numeric field read rather than
                                // once per row. With nine numeric fields, a batch message appears
                                // roughly every 11,112 rows, not every 100,000.
                                counter++;
                                if (counter == 100000)
                                {
                                    batchCounter++;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", batchCounter));
                                    counter = 0;
                                }
                            }

                            foreach (var item in validDate)
                            {
                                // Only dates before 1899 are examined. Years 1753 to 1898 give a
                                // warning, and anything earlier is an error. For example 1800
                                // gives a warning and 1700 gives an error.
                                if (!dataReader.IsDBNull(item.Key) && dataReader.GetDateTime(item.Key).Year < 1899)
                                {
                                    DateTime dateTime = dataReader.GetDateTime(item.Key);
                                    // The 1753 cut-off matches the lower bound of SQL Server's
                                    // datetime type.
                                    if (dateTime.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("seqrplay", dataReader, $"Invalid date '{dateTime:dd/MM/yyyy}' in field '{item.Value}'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("seqrplay", dataReader, $"Suspect date '{dateTime:dd/MM/yyyy}' in field '{item.Value}'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // Report empty field values as warnings when seqrplay.state = 2
                            Boolean isCanceled = fieldNames.Contains("state") && dataReader["state"].ToString() == "2";                            
                            foreach (var item in stringFieldNames)
                            {
                                // A field whose numeric read threw an InvalidOperationException is
                                // skipped here so the same unreadable value is not read again by
                                // the empty or range checks. Only that exception type adds to
                                // badFieldNames; other exceptions are logged but the field is
                                // still checked below.
                                if (badFieldNames.Contains(item.Value))
                                    continue;

                                switch (item.Value)
                                {
                                    case "id":
                                        // The empty checks depend on the CheckEmpty rule case by
                                        // case, so disabling the rule still walks the list but
                                        // logs nothing for these fields.
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckEmpty))
                                        {
                                            // && binds tighter than ||, so a null id is always
                                            // reported, while a zero id is reported only outside a
                                            // pre-migration check.
                                            if (dataReader.IsDBNull(item.Key) || dataReader.GetDecimalSafe(item.Key) == Convert.ToDecimal(0) && !IsPreMigrationHealthCheck)
                                            {
                                                // isCanceled is true only when the text of state is
                                                // "2". On a table without a state column it stays
                                                // false, so empty values are logged as errors.
                                                if (isCanceled)
                                                    HealthCheckerFeedback.LogTableWarning("seqrplay", dataReader, "Field 'seqrplay.id' value is empty but should have a value", "id", "Unique ID", isFirstError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("seqrplay", dataReader, "Field 'seqrplay.id' value is empty but should have a value", "id", "Unique ID", isFirstError);
                                                isFirstError = false;
                                            }
                                        }
                                        break;
                                    case "datecreated":
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckEmpty))
                                        {
                                            // A blank date may come back either as DBNull or as
                                            // VariantBlankDate, so both count as empty.
                                            if (dataReader.IsDBNull(item.Key) || dataReader.GetDateTime(item.Key) == VariantBlankDate)
                                            {
                                                if (isCanceled)
                                                    HealthCheckerFeedback.LogTableWarning("seqrplay", dataReader, "Field 'seqrplay.datecreated' value is empty but should have a value", "id", "Unique ID", isFirstError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("seqrplay", dataReader, "Field 'seqrplay.datecreated' value is empty but should have a value", "id", "Unique ID", isFirstError);
                                                isFirstError = false;
                                            }
                                        }
                                        break;
                                    case "datemodified":
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckEmpty))
                                        {
                                            if (dataReader.IsDBNull(item.Key) || dataReader.GetDateTime(item.Key) == VariantBlankDate)
                                            {
                                                if (isCanceled)
                                                    HealthCheckerFeedback.LogTableWarning("seqrplay", dataReader, "Field 'seqrplay.datemodified' value is empty but should have a value", "id", "Unique ID", isFirstError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("seqrplay", dataReader, "Field 'seqrplay.datemodified' value is empty but should have a value", "id", "Unique ID", isFirstError);
                                                isFirstError = false;
                                            }
                                        }
                                        break;
                                    case "state":
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckEmpty))
                                        {
                                            // state counts as empty when it is null or reads as
                                            // zero through GetInt16Safe.
                                            if (dataReader.IsDBNull(item.Key) || dataReader.GetInt16Safe(item.Key) == 0)
                                            {
                                                if (isCanceled)
                                                    HealthCheckerFeedback.LogTableWarning("seqrplay", dataReader, "Field 'seqrplay.state' value is empty but should have a value", "id", "Unique ID", isFirstError);
                                                else
                                                    HealthCheckerFeedback.LogTableError("seqrplay", dataReader, "Field 'seqrplay.state' value is empty but should have a value", "id", "Unique ID", isFirstError);
                                                isFirstError = false;
                                            }
                                        }
                                        break;
                                    case "do_margin":
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckLessThanFieldWidth))
                                        {
                                            if (!dataReader.IsDBNull(item.Key))
                                            {
                                                Decimal cellLower = dataReader.GetDecimalSafe(item.Key);
                                                // The bounds are asymmetric, one digit shorter on
                                                // the negative side because the minus sign takes a
                                                // character of the field width. For example
                                                // -999999999 to 9999999999 here, -999 to 9999 for
                                                // do_ncopies, and -99 to 999 for do_source.
                                                Decimal lowerLimit = new Decimal(-999999999);
                                                // A zero value is never range-checked, and the
                                                // comparison against the limit is done by
                                                // FieldValueIsLess on the column itself rather than
                                                // on the decimal read just above.
                                                if (cellLower != 0 && dataReader.FieldValueIsLess(item.Key, lowerLimit))
                                                {
                                                    // The minimum in this message is a literal, so it
                                                    // has to be kept in step with lowerLimit by hand.
                                                    // The same applies to every range message below.
                                                    HealthCheckerFeedback.LogTableError("seqrplay", dataReader, $"Field 'seqrplay.do_margin' value '{cellLower}' is less than the allowed minimum value '-999999999' that should be stored in the database field", "id", "Unique ID", isFirstError);
                                                    isFirstError = false;
                                                }
                                            }
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckGreaterThanFieldWidth))
                                        {
                                            if (!dataReader.IsDBNull(item.Key))
                                            {
                                                Decimal cellUpper = dataReader.GetDecimalSafe(item.Key);
                                                // 9999999999 is beyond the Int32 range, so this
                                                // literal is a long and selects the Decimal(long)
                                                // constructor. The smaller limits use Decimal(int).
                                                Decimal upperLimit = new Decimal(9999999999);
                                                // The lower and upper range checks are gated by
                                                // separate rules, so either can run alone, and each
                                                // one reads the column again.
                                                if (cellUpper != 0 && dataReader.FieldValueIsGreater(item.Key, upperLimit))
                                                {
                                                    HealthCheckerFeedback.LogTableError("seqrplay", dataReader, $"Field 'seqrplay.do_margin' value '{cellUpper}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", "id", "Unique ID", isFirstError);
                                                    isFirstError = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "do_ncopies":
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckLessThanFieldWidth))
                                        {
                                            if (!dataReader.IsDBNull(item.Key))
                                            {
                                                Decimal cellLower = dataReader.GetDecimalSafe(item.Key);
                                                Decimal lowerLimit = new Decimal(-999);
                                                if (cellLower != 0 && dataReader.FieldValueIsLess(item.Key, lowerLimit))
                                                {
                                                    HealthCheckerFeedback.LogTableError("seqrplay", dataReader, $"Field 'seqrplay.do_ncopies' value '{cellLower}' is less than the allowed minimum value '-999' that should be stored in the database field", "id", "Unique ID", isFirstError);
                                                    isFirstError = false;
                                                }
                                            }
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckGreaterThanFieldWidth))
                                        {
                                            if (!dataReader.IsDBNull(item.Key))
                                            {
                                                Decimal cellUpper = dataReader.GetDecimalSafe(item.Key);
                                                Decimal upperLimit = new Decimal(9999);
                                                if (cellUpper != 0 && dataReader.FieldValueIsGreater(item.Key, upperLimit))
                                                {
                                                    HealthCheckerFeedback.LogTableError("seqrplay", dataReader, $"Field 'seqrplay.do_ncopies' value '{cellUpper}' is greater than the allowed maximum value '9999' that should be stored in the database field", "id", "Unique ID", isFirstError);
                                                    isFirstError = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "do_source":
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckLessThanFieldWidth))
                                        {
                                            if (!dataReader.IsDBNull(item.Key))
                                            {
                                                Decimal cellLower = dataReader.GetDecimalSafe(item.Key);
                                                Decimal lowerLimit = new Decimal(-99);
                                                if (cellLower != 0 && dataReader.FieldValueIsLess(item.Key, lowerLimit))
                                                {
                                                    HealthCheckerFeedback.LogTableError("seqrplay", dataReader, $"Field 'seqrplay.do_source' value '{cellLower}' is less than the allowed minimum value '-99' that should be stored in the database field", "id", "Unique ID", isFirstError);
                                                    isFirstError = false;
                                                }
                                            }
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckGreaterThanFieldWidth))
                                        {
                                            if (!dataReader.IsDBNull(item.Key))
                                            {
                                                Decimal cellUpper = dataReader.GetDecimalSafe(item.Key);
                                                Decimal upperLimit = new Decimal(999);
                                                if (cellUpper != 0 && dataReader.FieldValueIsGreater(item.Key, upperLimit))
                                                {
                                                    HealthCheckerFeedback.LogTableError("seqrplay", dataReader, $"Field 'seqrplay.do_source' value '{cellUpper}' is greater than the allowed maximum value '999' that should be stored in the database field", "id", "Unique ID", isFirstError);
                                                    isFirstError = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "do_quality":
                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckLessThanFieldWidth))
                                        {
                                            if (!dataReader.IsDBNull(item.Key))
                                            {
                                                Decimal cellLower = dataReader.GetDecimalSafe(item.Key);
                                                Decimal lowerLimit = new Decimal(-999);
                                                if (cellLower != 0 && dataReader.FieldValueIsLess(item.Key, lowerLimit))
                                                {
                                                    HealthCheckerFeedback.LogTableError("seqrplay", dataReader, $"Field 'seqrplay.do_quality' value '{cellLower}' is less than the allowed minimum value '-999' that should be stored in the database field", "id", "Unique ID", isFirstError);
                                                    isFirstError = false;
                                                }
                                            }
                                        }

                                        if (DoCheckRule(HealthCheckerRuleTypes.CheckGreaterThanFieldWidth))
                                        {
                                            if (!dataReader.IsDBNull(item.Key))
                                            {
                                                Decimal cellUpper = dataReader.GetDecimalSafe(item.Key);
                                                Decimal upperLimit = new Decimal(9999);
                                                if (cellUpper != 0 && dataReader.FieldValueIsGreater(item.Key, upperLimit))
                                                {
                                                    HealthCheckerFeedback.LogTableError("seqrplay", dataReader, $"Field 'seqrplay.do_quality' value '{cellUpper}' is greater than the allowed maximum value '9999' that should be stored in the database field", "id", "Unique ID", isFirstError);
                                                    isFirstError = false;
                                                }
                                            }
                                        }
                                        break;
                                }
                            }
                        }
                        // The reader is closed before the duplicate query opens another one on the
                        // same database.
                        dataReader.Close();
                        dataReader = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.seqrplay,Summary,Invalid values");
                }

                // The duplicate check runs even when the invalid-value scan was skipped or its
                // reader came back null.
                if (DoCheckRule(HealthCheckerRuleTypes.CheckDuplicates))
                {

                    HealthCheckerFeedback.LogStartTime("DHC.Table.seqrplay,Summary,Duplicates");
                    // Duplicates are not checked after a cancellation or during a pre-migration
                    // check, but the start and end times are logged in either case.
                    if (!(HealthCheckerFeedback.Result.ProcessCancelled || IsPreMigrationHealthCheck) && fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Each row returned is one id value occurring more than once, so one error
                        // is logged per duplicated value, not per duplicate record.
                        var dataReader = Database.GetDataReader("SELECT id, count(*) FROM seqrplay GROUP BY id HAVING count(*) > 1", "seqrplay", "");
                        if (dataReader != null)
                        {
                            Int32 counter = 0;
                            while (dataReader.Read())
                            {
                                // counter == 0 flags the first duplicate and again after every
                                // 100,000 entries, because the counter wraps.
                                HealthCheckerFeedback.LogTableError("seqrplay", dataReader, $"Duplicate values '{dataReader.GetExpression("id")}' found in 'id'. This should be unique.", "id", "Unique ID", counter == 0);
                                counter++;
                                if (counter == 100000)
                                    counter = 0;
                            }
                            dataReader.Close();
                            dataReader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.seqrplay,Summary,Duplicates");
                }
            }
            // Called whether or not the table exists, so every LogPhaseStart has a matching end.
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion Private Methods
    }
}
