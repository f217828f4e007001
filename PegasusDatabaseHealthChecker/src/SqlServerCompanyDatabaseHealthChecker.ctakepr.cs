/*
 * Scans every row of the ctakepr table ("Stock Take Profile") and reports values the rest of the
 * program should not meet: numeric columns the provider cannot read, dates before 1899, empty
 * mandatory fields, numbers outside fixed bounds, and ctk_cost codes other than 1 or 2. The first
 * pass reads the whole table once through a forward-only reader; before that it builds three
 * column lists from the table's actual field names, each gated by the rule types that DoCheckRule
 * enables. A second stage runs grouped queries to find repeated ctk_code and id values. Both
 * stages report through HealthCheckerFeedback, and the method brackets each stage with matching
 * start and end time keys. It also stops reading when the run is cancelled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Validate Tables

        /// <summary>
        /// Only columns that the live table actually has are checked, so an older or trimmed schema
        /// needs no special handling. If the table is missing, nothing is checked, but the phase is
        /// still opened and closed so the feedback log stays balanced.
        /// </summary>
        private void ValidateTable_ctakepr()
        {
            //** Start of Phase - Runs healthchecks for an individual table (Update the txt_Phase control)

            HealthCheckerFeedback.LogPhaseStart("Table ctakepr", "ctakepr", "Stock Take Profile");

            // Does the table exist
            if (Database.DoesTableExist("ctakepr"))
            {
                // Create a list of all the known columns within the dataset
                string[] theFieldNames = Database.GetAllFieldNames("ctakepr");

                // Get a list of all the Decimal columns
                var theDecimalColumnNames = new List<string>();

                // These columns are read up front in each row so that a value the provider cannot
                // convert is caught before the range checks touch it. Entries are added only when
                // the Invalid rule is on; with it off the list is empty and no read failure is
                // caught at this stage.
                if (DoCheckRule(HealthCheckerRuleTypes.Invalid) && theFieldNames.Contains("id")) theDecimalColumnNames.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.Invalid) && theFieldNames.Contains("ctk_tolpc")) theDecimalColumnNames.Add("ctk_tolpc");
                if (DoCheckRule(HealthCheckerRuleTypes.Invalid) && theFieldNames.Contains("ctk_interv")) theDecimalColumnNames.Add("ctk_interv");
                if (DoCheckRule(HealthCheckerRuleTypes.Invalid) && theFieldNames.Contains("ctk_sheets")) theDecimalColumnNames.Add("ctk_sheets");
                if (DoCheckRule(HealthCheckerRuleTypes.Invalid) && theFieldNames.Contains("ctk_cost")) theDecimalColumnNames.Add("ctk_cost");

                // Get a list of all the dates
                var theDateTimeColumnNames = new List<KeyValuePair<int, string>>();

                // The key is the column's position in theFieldNames, and it is later used directly
                // as the reader ordinal for IsDBNull and GetDateTime. This only works because the
                // query is SELECT * and the two lists give the columns in the same order.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateTime) && theFieldNames.Contains("datecreated")) theDateTimeColumnNames.Add(new KeyValuePair<int,string>(theFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDateTime) && theFieldNames.Contains("datemodified")) theDateTimeColumnNames.Add(new KeyValuePair<int,string>(theFieldNames.GetArrayIndex("datemodified"), "datemodified"));

                // Get a list of all non intrinsic columns
                var theNonNullColumnNames = new List<KeyValuePair<int,string>>();

                // Get a list of any other columns
                if (theFieldNames.Contains("id")) theNonNullColumnNames.Add(new KeyValuePair<int, string>(theFieldNames.GetArrayIndex("id"), "id"));
                // Unlike the two lists above, these entries are added without any rule check,
                // because each switch case below tests its own rule (Mandatory, OutOfRange,
                // OutOfDatabaseRange or Constraint). So a column can appear here even when all of
                // its rules are off, and it then costs only a switch pass per row.
                if (theFieldNames.Contains("datecreated")) theNonNullColumnNames.Add(new KeyValuePair<int, string>(theFieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (theFieldNames.Contains("datemodified")) theNonNullColumnNames.Add(new KeyValuePair<int, string>(theFieldNames.GetArrayIndex("datemodified"), "datemodified"));
                // state is checked as a mandatory field and is also read on every row to decide
                // whether that row is a draft.
                if (theFieldNames.Contains("state")) theNonNullColumnNames.Add(new KeyValuePair<int, string>(theFieldNames.GetArrayIndex("state"), "state"));
                if (theFieldNames.Contains("ctk_code")) theNonNullColumnNames.Add(new KeyValuePair<int, string>(theFieldNames.GetArrayIndex("ctk_code"), "ctk_code"));
                if (theFieldNames.Contains("ctk_desc")) theNonNullColumnNames.Add(new KeyValuePair<int, string>(theFieldNames.GetArrayIndex("ctk_desc"), "ctk_desc"));
                // The numeric columns sit in both this list and the decimal list. The decimal list
                // catches unreadable values, and this list applies the bounds and lookup checks. A
                // column that failed to read in the current row is skipped here by name.
                if (theFieldNames.Contains("ctk_tolpc")) theNonNullColumnNames.Add(new KeyValuePair<int, string>(theFieldNames.GetArrayIndex("ctk_tolpc"), "ctk_tolpc"));
                if (theFieldNames.Contains("ctk_interv")) theNonNullColumnNames.Add(new KeyValuePair<int, string>(theFieldNames.GetArrayIndex("ctk_interv"), "ctk_interv"));
                if (theFieldNames.Contains("ctk_sheets")) theNonNullColumnNames.Add(new KeyValuePair<int, string>(theFieldNames.GetArrayIndex("ctk_sheets"), "ctk_sheets"));
                if (theFieldNames.Contains("ctk_cost")) theNonNullColumnNames.Add(new KeyValuePair<int, string>(theFieldNames.GetArrayIndex("ctk_cost"), "ctk_cost"));

                // Only need to execute a database call and loop through the records, if there is
                // at least one column to check for
                if (theDecimalColumnNames.Count > 0 || theDateTimeColumnNames.Count > 0 || theNonNullColumnNames.Count > 0)
                {
                    // This block runs whenever any known column exists, so in practice it runs for
                    // any ctakepr table that has at least one of the listed fields.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");

                    // The key passed here must match the one passed to LogEndTime after the scan,
                    // which is called even when the reader could not be obtained.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ctakepr,Summary,Invalid values");

                    // Get the list of all columns in this table
                    var theDataReader = Database.GetDataReader("SELECT * FROM [ctakepr]", "ctakepr");

                    // There is a result process it
                    if (theDataReader != null)
                    {
                        // This counts decimal column reads, not rows, and drives the periodic
                        // batch message so long scans show progress.
                        int rowCounter = 0;
                        // This value is passed as the last argument of every first-pass log call
                        // except the date checks. It is true until the first issue of the scan has
                        // been logged and false for the rest of it, shared across rows and
                        // columns.
                        bool firstRecord = true;
                        // This counts how many 100000-read batches have been reported, and it
                        // numbers the progress message.
                        int batchCounter = 0;
                        // This is declared once outside the loop and overwritten on each decimal
                        // read.
                        string valueString = string.Empty;
                        // Remember the data reader is a forward only recordset

                        while (!HealthCheckerFeedback.Result.ProcessCancelled && theDataReader.Read())
                        {
                            // Decimal/numeric values
                            // The decimal routine will either return a valid decimal number or zero if the value is not valid
                            var previousInvalidFields = new List<string>();

                            // previousInvalidFields is rebuilt for each row, so a column that
                            // failed to read only suppresses its own checks for that row.
                            foreach (var columnName in theDecimalColumnNames)
                            {
                                try
                                {
                                    // Reading the value and converting it to text makes the
                                    // provider build the value now. A stored number too large for
                                    // the provider's decimal therefore throws here and is caught
                                    // below, rather than throwing inside a range check.
                                    valueString = theDataReader[columnName].ToString();
                                }
                                catch (InvalidOperationException e)
                                {
                                    // The provider's message text picks the wording. When it
                                    // matches, the user gets the "too large for the field"
                                    // explanation; otherwise the raw exception message is passed
                                    // on.
                                    if (e.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError
                                        (
                                            "ctakepr",
                                            theDataReader,
                                            "Cannot read value from 'ctakepr." + columnName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.",
                                            "ctk_code", "Code", firstRecord
                                        );
                                    else
                                        HealthCheckerFeedback.LogTableError
                                        (
                                            "ctakepr",
                                            theDataReader,
                                            "Cannot read value from 'ctakepr." + columnName + "'. Reason: " + e.Message + ".",
                                            "ctk_code", "Code", firstRecord
                                        );
                                    // Recording the column name makes the switch below skip every
                                    // check on this column for the current row, so an unreadable
                                    // value is not reported a second time as out of range.
                                    previousInvalidFields.Add(columnName);
                                    firstRecord = false;
                                }
                                catch (Exception e)
                                {
                                    // Unlike the InvalidOperationException branch, this branch
                                    // does not add the column to previousInvalidFields, so the
                                    // later checks still run against the column in this row.
                                    HealthCheckerFeedback.LogTableError
                                    (
                                        "ctakepr",
                                        theDataReader,
                                        "Cannot read value from 'ctakepr." + columnName + "'. Reason: " + e.Message + ".",
                                        "ctk_code", "Code", firstRecord
                                    );
                                    firstRecord = false;
                                }
                                // The counter advances once per decimal column per row. With all
                                // five decimal columns present, the message at 100000 fires every
                                // 20000 rows; with one column it fires every 100000 rows.
                                rowCounter++;

                                // After reporting, the counter is reset rather than using a
                                // modulo, so batchCounter alone records how many batches have
                                // passed.
                                if (rowCounter == 100000)
                                {
                                    batchCounter++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCounter));
                                    rowCounter = 0;
                                }
                            }

                            // DateTime Values
                            foreach (var columnName in theDateTimeColumnNames)
                            {
                                // A new db2 database with no updated populated, will generate a year regularly equal to 0001
                                if (!theDataReader.IsDBNull(columnName.Key))
                                    if (theDataReader.GetDateTime(columnName.Key).Year < 1899)
                                    {
                                        // Determine the type of error
                                        var theDate = theDataReader.GetDateTime(columnName.Key);
                                        // Only years before 1899 reach this point. Years below
                                        // 1753, the lowest year SQL Server's datetime type holds,
                                        // are errors, and 1753 to 1898 are warnings. For example,
                                        // 0001 logs an error, 1850 logs a warning, and 1900 logs
                                        // nothing. These calls always pass true and use id rather
                                        // than ctk_code to identify the row.
                                        if (theDate.Year < 1753)
                                            HealthCheckerFeedback.LogTableError
                                            (
                                                "ctakepr",
                                                theDataReader,
                                                "Invalid date '" + theDate.ToString("dd/MM/yyyy") + "' in field '" + columnName.Value + "'. Cannot have a date prior to 01/01/1753.",
                                                "id", "Unique ID", true
                                            );
                                        else
                                            HealthCheckerFeedback.LogTableWarning
                                            (
                                                "ctakepr",
                                                theDataReader,
                                                "Suspect date '" + theDate.ToString("dd/MM/yyyy") + "' in field '" + columnName.Value + "'. Very old date encountered.",
                                                "id", "Unique ID", true
                                            );
                                    }
                            }

                            // Test if this is a draft record. Drafts are an education only feature so no ability to detect if it is a draft will appear in production
                            bool skipMandatoryFieldCheck = theFieldNames.Contains("state") && theDataReader["state"].ToString() == "2";

                            // Non intrinsic columns
                            foreach (var columnName in theNonNullColumnNames)
                            {
                                // Skip fields that could not be read
                                if(!previousInvalidFields.Contains(columnName.Value))
                                {
                                    // Each case name must match a name added to
                                    // theNonNullColumnNames exactly; a listed name without a case
                                    // is silently ignored.
                                    switch (columnName.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
                                            {
                                                // Because && binds tighter than ||, a null id is
                                                // always reported, while an id of 0 is reported only
                                                // outside a pre-migration check. For example, id 0
                                                // with IsPreMigrationHealthCheck true logs nothing.
                                                if (theDataReader.IsDBNull(columnName.Key) || theDataReader.GetInt32Safe(columnName.Key) == 0 && !IsPreMigrationHealthCheck)
                                                {
                                                    // A draft row (state "2") still gets the message,
                                                    // but as a warning instead of an error. The same
                                                    // pattern repeats in every mandatory case below.
                                                    if (skipMandatoryFieldCheck)
                                                        HealthCheckerFeedback.LogTableWarning("ctakepr", theDataReader, "Field 'ctakepr.id' value is empty but should have a value", "ctk_code", "Code", firstRecord);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ctakepr", theDataReader, "Field 'ctakepr.id' value is empty but should have a value", "ctk_code", "Code", firstRecord);
                                                    firstRecord = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
                                            {
                                                // A date equal to VariantBlankDate is treated as
                                                // empty, the same as a database null.
                                                if (theDataReader.IsDBNull(columnName.Key) || theDataReader.GetDateTime(columnName.Key) == VariantBlankDate)
                                                {
                                                    if (skipMandatoryFieldCheck)
                                                        HealthCheckerFeedback.LogTableWarning("ctakepr", theDataReader, "Field 'ctakepr.datecreated' value is empty but should have a value", "ctk_code", "Code", firstRecord);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ctakepr", theDataReader, "Field 'ctakepr.datecreated' value is empty but should have a value", "ctk_code", "Code", firstRecord);
                                                    firstRecord = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
                                            {
                                                if (theDataReader.IsDBNull(columnName.Key) || theDataReader.GetDateTime(columnName.Key) == VariantBlankDate)
                                                {
                                                    if (skipMandatoryFieldCheck)
                                                        HealthCheckerFeedback.LogTableWarning("ctakepr", theDataReader, "Field 'ctakepr.datemodified' value is empty but should have a value", "ctk_code", "Code", firstRecord);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ctakepr", theDataReader, "Field 'ctakepr.datemodified' value is empty but should have a value", "ctk_code", "Code", firstRecord);
                                                    firstRecord = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
                                            {
                                                // A state of 0 counts as empty, so any row with
                                                // state 0 or null is reported.
                                                if (theDataReader.IsDBNull(columnName.Key) || theDataReader.GetInt16Safe(columnName.Key) == 0)
                                                {
                                                    if (skipMandatoryFieldCheck)
                                                        HealthCheckerFeedback.LogTableWarning("ctakepr", theDataReader, "Field 'ctakepr.state' value is empty but should have a value", "ctk_code", "Code", firstRecord);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ctakepr", theDataReader, "Field 'ctakepr.state' value is empty but should have a value", "ctk_code", "Code", firstRecord);
                                                    firstRecord = false;
                                                }
                                            }
                                            break;
                                        case "ctk_code":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
                                            {
                                                // An empty string counts as missing, the same as
                                                // null. The comparison is exact, so a value of only
                                                // spaces is not treated as empty here.
                                                if (theDataReader.IsDBNull(columnName.Key) || theDataReader.GetStringSafe(columnName.Key) == "")
                                                {
                                                    if (skipMandatoryFieldCheck)
                                                        HealthCheckerFeedback.LogTableWarning("ctakepr", theDataReader, "Field 'ctakepr.ctk_code' value is empty but should have a value", "ctk_code", "Code", firstRecord);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ctakepr", theDataReader, "Field 'ctakepr.ctk_code' value is empty but should have a value", "ctk_code", "Code", firstRecord);
                                                    firstRecord = false;
                                                }
                                            }
                                            break;
                                        case "ctk_desc":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Mandatory))
                                            {
                                                if (theDataReader.IsDBNull(columnName.Key) || theDataReader.GetStringSafe(columnName.Key) == "")
                                                {
                                                    if (skipMandatoryFieldCheck)
                                                        HealthCheckerFeedback.LogTableWarning("ctakepr", theDataReader, "Field 'ctakepr.ctk_desc' value is empty but should have a value", "ctk_code", "Code", firstRecord);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("ctakepr", theDataReader, "Field 'ctakepr.ctk_desc' value is empty but should have a value", "ctk_code", "Code", firstRecord);
                                                    firstRecord = false;
                                                }
                                            }
                                            break;
                                        case "ctk_tolpc":
                                            // Check the number against the lower bounds
                                            if (DoCheckRule(HealthCheckerRuleTypes.OutOfRange))
                                            {
                                                if (!theDataReader.IsDBNull(columnName.Key))
                                                {
                                                    // The ctk_tolpc bound breaches are logged as
                                                    // warnings, while the other numeric columns log
                                                    // errors. A value of exactly zero skips both bound
                                                    // checks, so zero is never reported as out of range.
                                                    var theValue = theDataReader.GetDecimalSafe(columnName.Key);
                                                    var theMinValue = new Decimal(-99999);
                                                    // The comparison is made on the column itself by
                                                    // FieldValueIsLess; theValue is used only for the
                                                    // zero test and the message text. For example,
                                                    // -100000 is reported and -99999 is not.
                                                    if (theValue != Decimal.Zero && theDataReader.FieldValueIsLess(columnName.Key, theMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ctakepr", theDataReader, string.Format("Field 'ctakepr.ctk_tolpc' value '{0}' is less than the expected minimum value '-99999' for this field", theValue), "ctk_code", "Code", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            // Check the number against the upper bounds
                                            if (DoCheckRule(HealthCheckerRuleTypes.OutOfDatabaseRange))
                                            {
                                                if (!theDataReader.IsDBNull(columnName.Key))
                                                {
                                                    var theValue = theDataReader.GetDecimalSafe(columnName.Key);
                                                    var theMaxValue = new Decimal(999999);
                                                    // The upper bound uses the OutOfDatabaseRange rule,
                                                    // separate from the lower bound's OutOfRange rule,
                                                    // so either bound can be switched off on its own.
                                                    // For example, 1000000 is reported here.
                                                    if (theValue != Decimal.Zero && theDataReader.FieldValueIsGreater(columnName.Key, theMaxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ctakepr", theDataReader, string.Format("Field 'ctakepr.ctk_tolpc' value '{0}' is greater than the expected maximum value '999999' for this field", theValue), "ctk_code", "Code", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "ctk_interv":
                                            // Check the number against the lower bounds
                                            if (DoCheckRule(HealthCheckerRuleTypes.OutOfRange))
                                            {
                                                if (!theDataReader.IsDBNull(columnName.Key))
                                                {
                                                    var theValue = theDataReader.GetDecimalSafe(columnName.Key);
                                                    var theMinValue = new Decimal(-999);
                                                    // The ctk_interv bounds are -999 to 9999 and
                                                    // breaches are errors. For example, -1000 and 10000
                                                    // are reported, while 0 is skipped by the zero test.
                                                    if (theValue != Decimal.Zero && theDataReader.FieldValueIsLess(columnName.Key, theMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ctakepr", theDataReader, string.Format("Field 'ctakepr.ctk_interv' value '{0}' is less than the allowed minimum value '-999' that should be stored in the database field", theValue), "ctk_code", "Code", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            // Check the number against the upper bounds
                                            if (DoCheckRule(HealthCheckerRuleTypes.OutOfDatabaseRange))
                                            {
                                                if (!theDataReader.IsDBNull(columnName.Key))
                                                {
                                                    var theValue = theDataReader.GetDecimalSafe(columnName.Key);
                                                    var theMaxValue = new Decimal(9999);
                                                    if (theValue != Decimal.Zero && theDataReader.FieldValueIsGreater(columnName.Key, theMaxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ctakepr", theDataReader, string.Format("Field 'ctakepr.ctk_interv' value '{0}' is greater than the allowed maximum value '9999' that should be stored in the database field", theValue), "ctk_code", "Code", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "ctk_sheets":
                                            // Check the number against the lower bounds
                                            if (DoCheckRule(HealthCheckerRuleTypes.OutOfRange))
                                            {
                                                if (!theDataReader.IsDBNull(columnName.Key))
                                                {
                                                    var theValue = theDataReader.GetDecimalSafe(columnName.Key);
                                                    var theMinValue = Decimal.Zero;
                                                    // With a minimum of zero and zero itself exempt,
                                                    // this reports only negative ctk_sheets values, such
                                                    // as -1.
                                                    if (theValue != Decimal.Zero && theDataReader.FieldValueIsLess(columnName.Key, theMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ctakepr", theDataReader, string.Format("Field 'ctakepr.ctk_sheets' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", theValue), "ctk_code", "Code", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            // Check the number against the upper bounds
                                            if (DoCheckRule(HealthCheckerRuleTypes.OutOfDatabaseRange))
                                            {
                                                if (!theDataReader.IsDBNull(columnName.Key))
                                                {
                                                    var theValue = theDataReader.GetDecimalSafe(columnName.Key);
                                                    var theMaxValue = new Decimal(9);
                                                    // The accepted range for ctk_sheets is 0 to 9, so 10
                                                    // is the smallest value reported here.
                                                    if (theValue != Decimal.Zero && theDataReader.FieldValueIsGreater(columnName.Key, theMaxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ctakepr", theDataReader, string.Format("Field 'ctakepr.ctk_sheets' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", theValue), "ctk_code", "Code", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "ctk_cost":
                                            // Check the number against the list of lookups
                                            if (DoCheckRule(HealthCheckerRuleTypes.Constraint))
                                            {
                                                if (!theDataReader.IsDBNull(columnName.Key))
                                                {
                                                    var theValue = theDataReader.GetDecimalSafe(columnName.Key);
                                                    // The lookup accepts only 1 and 2, and unlike the
                                                    // bound checks it has no zero exemption. For
                                                    // example, 0 gives one warning, 3 gives a warning
                                                    // but passes the 0 to 9 bounds, and 12 gives the
                                                    // warning plus the upper-bound error.
                                                    if (theValue != Decimal.One && theValue != 2)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("ctakepr", theDataReader, "Unrecognized code '" + theValue.ToKeyDisplayText() + "' in field 'ctakepr." + columnName.Value + "'. Recognized codes are '1, 2'", "ctk_code", "Code", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            // Check the number against the lower bounds
                                            if (DoCheckRule(HealthCheckerRuleTypes.OutOfRange))
                                            {
                                                if (!theDataReader.IsDBNull(columnName.Key))
                                                {
                                                    var theValue = theDataReader.GetDecimalSafe(columnName.Key);
                                                    var theMinValue = Decimal.Zero;
                                                    // As with ctk_sheets, the zero exemption means only
                                                    // negative ctk_cost values are reported against the
                                                    // lower bound.
                                                    if (theValue != Decimal.Zero && theDataReader.FieldValueIsLess(columnName.Key, theMinValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ctakepr", theDataReader, string.Format("Field 'ctakepr.ctk_cost' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", theValue), "ctk_code", "Code", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            // Check the number against the upper bounds
                                            if (DoCheckRule(HealthCheckerRuleTypes.OutOfDatabaseRange))
                                            {
                                                if (!theDataReader.IsDBNull(columnName.Key))
                                                {
                                                    var theValue = theDataReader.GetDecimalSafe(columnName.Key);
                                                    var theMaxValue = new Decimal(9);
                                                    // A ctk_cost value above 9 is reported here as an
                                                    // error, on top of the lookup warning it has already
                                                    // produced.
                                                    if (theValue != Decimal.Zero && theDataReader.FieldValueIsGreater(columnName.Key, theMaxValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("ctakepr", theDataReader, string.Format("Field 'ctakepr.ctk_cost' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", theValue), "ctk_code", "Code", firstRecord);
                                                        firstRecord = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // The reader is closed once the loop ends, whether it ran out of rows or
                        // the run was cancelled, before any further query is opened.
                        theDataReader.Close();
                        theDataReader = null;
                    }

                    // This closes the timing started before the scan with the same key. It is
                    // reached even when GetDataReader returned null.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.ctakepr,Summary,Invalid values");
                }

                // The duplicate stage does not depend on the first stage's column lists. It runs
                // whenever the Duplicate rule is on, and cancellation is checked before each
                // query, not inside the result loops.
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicate))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.ctakepr,Summary,Duplicates");

                    // Do we have a code column?
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && theFieldNames.Contains("ctk_code"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Find all codes that appear more than once
                        var theDataReader = Database.GetDataReader("SELECT [ctk_code], count(*) FROM [ctakepr] GROUP BY [ctk_code] HAVING count(*) > 1", "ctakepr");

                        // There is a result process it
                        if (theDataReader != null)
                        {
                            // Here firstRecord is a counter rather than a flag. The last log
                            // argument is true for the first duplicate group and then again each
                            // time the counter wraps.
                            int firstRecord = 0;
                            while (theDataReader.Read())
                            {
                                // Each result row is one ctk_code value that occurs more than
                                // once, so one message is logged per repeated code, not per
                                // repeated row. GetExpression supplies the value shown in the
                                // message.
                                HealthCheckerFeedback.LogTableError("ctakepr", theDataReader, "Duplicate values '" + theDataReader.GetExpression("ctk_code") + "' found in 'ctk_code'. This should be unique.", "ctk_code", "Code", (firstRecord == 0));
                                firstRecord++;
                                // The counter wraps at 100000, so the 1st, 100001st and 200001st
                                // duplicate groups are logged with true.
                                if (firstRecord == 100000) firstRecord = 0;
                            }

                            // This reader is closed before the id query opens its own reader.
                            theDataReader.Close();
                            theDataReader = null;
                        }
                    }

                    // Repeat for id
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && theFieldNames.Contains("id"))
                    {
                        // The id duplicate check is left out in a pre-migration check, which
                        // matches the mandatory id check that tolerates a zero id then. Otherwise
                        // every zero id would group together and be reported as duplicates.
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Find all ids that appear more than once
                        var theDataReader = Database.GetDataReader("SELECT [id], count(*) FROM [ctakepr] GROUP BY [id] HAVING count(*) > 1", "ctakepr");

                        // There is a result process it
                        if (theDataReader != null)
                        {
                            int firstRecord = 0;
                            while (theDataReader.Read())
                            {
                                HealthCheckerFeedback.LogTableError("ctakepr", theDataReader, "Duplicate values '" + theDataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", (firstRecord == 0));
                                firstRecord++;
                                // This uses the same 100000 wrap as the ctk_code loop; rows are
                                // identified here by id ("Unique ID") rather than by code.
                                if (firstRecord == 100000) firstRecord = 0;
                            }

                            theDataReader.Close();
                            // Closing the reader here leaves no open reader when the duplicate
                            // timing ends and the phase is closed.
                            theDataReader = null;
                        }
                    }

                    // This matches the Duplicates start key and runs whether or not either query
                    // was issued.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.ctakepr,Summary,Duplicates");
                }
            }
            //** End of Phase - Runs healthchecks for an individual table (Update the txt_Phase control)
            HealthCheckerFeedback.LogPhaseEnd();
        }

        #endregion
    }
}
