using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker
    {
        /// <summary>
        /// Checks the dmhelp table in two passes. The first is a full read that tests decimal
        /// readability, old dates, empty compulsory fields and value ranges row by row; the second
        /// is a grouped query for duplicate ids. Nothing is checked when the table is absent, but
        /// the phase start and end are always logged as a pair.
        /// </summary>
        private void ValidateTable_dmhelp()
        {
            HealthCheckerFeedback.LogPhaseStart("Table dmhelp", "dmhelp", "Helpdesk Calls");

            if (Database.DoesTableExist("dmhelp"))
            {
                // Ordinals taken from this array with GetArrayIndex are passed straight to the
                // reader's typed getters. The array's order must therefore match the column order
                // that SELECT * returns for the same table, or the date and compulsory checks
                // would read the wrong column.
                string[] fields = Database.GetAllFieldNames("dmhelp", "");

                List<string> decimalCheckFields = new List<string>();
                // Each field is listed only when the decimal rule is on and the column exists, so
                // a missing column never reaches the reader by name.
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalRuleCheck) && fields.Contains("id")) { decimalCheckFields.Add("id"); }
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalRuleCheck) && fields.Contains("insurerid")) { decimalCheckFields.Add("insurerid"); }
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalRuleCheck) && fields.Contains("repstatid")) { decimalCheckFields.Add("repstatid"); }
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalRuleCheck) && fields.Contains("helpid")) { decimalCheckFields.Add("helpid"); }
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalRuleCheck) && fields.Contains("contid")) { decimalCheckFields.Add("contid"); }
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalRuleCheck) && fields.Contains("ijn")) { decimalCheckFields.Add("ijn"); }
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalRuleCheck) && fields.Contains("sprojid")) { decimalCheckFields.Add("sprojid"); }
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalRuleCheck) && fields.Contains("ownerid")) { decimalCheckFields.Add("ownerid"); }
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalRuleCheck) && fields.Contains("createdid")) { decimalCheckFields.Add("createdid"); }
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalRuleCheck) && fields.Contains("servid")) { decimalCheckFields.Add("servid"); }
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalRuleCheck) && fields.Contains("callstatus")) { decimalCheckFields.Add("callstatus"); }
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalRuleCheck) && fields.Contains("cost")) { decimalCheckFields.Add("cost"); }
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalRuleCheck) && fields.Contains("allocownid")) { decimalCheckFields.Add("allocownid"); }
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalRuleCheck) && fields.Contains("planownid")) { decimalCheckFields.Add("planownid"); }
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalRuleCheck) && fields.Contains("travownid")) { decimalCheckFields.Add("travownid"); }
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalRuleCheck) && fields.Contains("workownid")) { decimalCheckFields.Add("workownid"); }
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalRuleCheck) && fields.Contains("compownid")) { decimalCheckFields.Add("compownid"); }
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalRuleCheck) && fields.Contains("raiseownid")) { decimalCheckFields.Add("raiseownid"); }
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalRuleCheck) && fields.Contains("engineerid")) { decimalCheckFields.Add("engineerid"); }
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalRuleCheck) && fields.Contains("loggedid")) { decimalCheckFields.Add("loggedid"); }
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalRuleCheck) && fields.Contains("calltime")) { decimalCheckFields.Add("calltime"); }
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalRuleCheck) && fields.Contains("eregid")) { decimalCheckFields.Add("eregid"); }
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalRuleCheck) && fields.Contains("servperiod")) { decimalCheckFields.Add("servperiod"); }
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalRuleCheck) && fields.Contains("resellerid")) { decimalCheckFields.Add("resellerid"); }
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalRuleCheck) && fields.Contains("follupid")) { decimalCheckFields.Add("follupid"); }
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalRuleCheck) && fields.Contains("originid")) { decimalCheckFields.Add("originid"); }
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalRuleCheck) && fields.Contains("jid")) { decimalCheckFields.Add("jid"); }
                if (DoCheckRule(HealthCheckerRuleTypes.DecimalRuleCheck) && fields.Contains("phaseid")) { decimalCheckFields.Add("phaseid"); }

                // Date fields carry their ordinal so the loop can use the typed getters; the
                // gating is the same as for the decimal list.
                List<KeyValuePair<Int32, string>> dateCheckFields = new List<KeyValuePair<Int32, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.DateRuleCheck) && fields.Contains("datecreated")) { dateCheckFields.Add(new KeyValuePair<Int32, string>(fields.GetArrayIndex("datecreated"), "datecreated")); }
                if (DoCheckRule(HealthCheckerRuleTypes.DateRuleCheck) && fields.Contains("datemodified")) { dateCheckFields.Add(new KeyValuePair<Int32, string>(fields.GetArrayIndex("datemodified"), "datemodified")); }
                if (DoCheckRule(HealthCheckerRuleTypes.DateRuleCheck) && fields.Contains("calldate")) { dateCheckFields.Add(new KeyValuePair<Int32, string>(fields.GetArrayIndex("calldate"), "calldate")); }
                if (DoCheckRule(HealthCheckerRuleTypes.DateRuleCheck) && fields.Contains("compdue")) { dateCheckFields.Add(new KeyValuePair<Int32, string>(fields.GetArrayIndex("compdue"), "compdue")); }

                // Unlike the two lists above, this one is not gated on a rule; each case in the
                // switch tests its own rule (compulsory, minimum or maximum value). It mixes truly
                // compulsory fields with fields that only get range checks.
                List<KeyValuePair<Int32, string>> compulsaryCheckFields = new List<KeyValuePair<Int32, string>>();
                if (fields.Contains("id")) { compulsaryCheckFields.Add(new KeyValuePair<Int32, string>(fields.GetArrayIndex("id"), "id")); }
                if (fields.Contains("datecreated")) { compulsaryCheckFields.Add(new KeyValuePair<Int32, string>(fields.GetArrayIndex("datecreated"), "datecreated")); }
                if (fields.Contains("datemodified")) { compulsaryCheckFields.Add(new KeyValuePair<Int32, string>(fields.GetArrayIndex("datemodified"), "datemodified")); }
                if (fields.Contains("state")) { compulsaryCheckFields.Add(new KeyValuePair<Int32, string>(fields.GetArrayIndex("state"), "state")); }
                if (fields.Contains("ijn")) { compulsaryCheckFields.Add(new KeyValuePair<Int32, string>(fields.GetArrayIndex("ijn"), "ijn")); }
                if (fields.Contains("callstatus")) { compulsaryCheckFields.Add(new KeyValuePair<Int32, string>(fields.GetArrayIndex("callstatus"), "callstatus")); }
                if (fields.Contains("cost")) { compulsaryCheckFields.Add(new KeyValuePair<Int32, string>(fields.GetArrayIndex("cost"), "cost")); }
                if (fields.Contains("calltime")) { compulsaryCheckFields.Add(new KeyValuePair<Int32, string>(fields.GetArrayIndex("calltime"), "calltime")); }
                if (fields.Contains("servperiod")) { compulsaryCheckFields.Add(new KeyValuePair<Int32, string>(fields.GetArrayIndex("servperiod"), "servperiod")); }
                if (fields.Contains("jid")) { compulsaryCheckFields.Add(new KeyValuePair<Int32, string>(fields.GetArrayIndex("jid"), "jid")); }

                // Because the compulsory list is built without a rule test, the table is still
                // read in full whenever one of its columns exists, even with every rule switched
                // off. The scan is skipped only when all three lists are empty.
                if (decimalCheckFields.Count > 0 || dateCheckFields.Count > 0 || compulsaryCheckFields.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmhelp,Summary,Invalid values");

                    var reader = Database.GetDataReader("SELECT * FROM [dmhelp]", "dmhelp", "");
                    // A null reader skips the scan without any message, but the end time below is
                    // still logged so start and end stay paired.
                    if (reader != null)
                    {
                        int total = 0;
                        // Passed to each log call from the decimal and compulsory checks, then
                        // cleared after the first one and never set back. Only the first such
                        // issue of the whole scan gets true. The date checks always pass true.
                        bool firstFieldHC = true;
                        Int32 batch = 0;
                        String dataValue = String.Empty;

                        // Cancellation is tested before each row. Once it is set, the loop stops
                        // and the reader is still closed below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // Holds only the fields whose read threw InvalidOperationException in
                            // this row. The compulsory and range checks skip them so the same
                            // unreadable value is not fetched again. Fields that failed with any
                            // other exception are logged but not added, so their later checks
                            // still run.
                            List<string> fieldsWithReadIssues = new List<string>();
                            foreach (var decimalField in decimalCheckFields)
                            {
                                try
                                {
                                    // The read itself is the check. A stored decimal too large for
                                    // the .NET type makes the provider throw here, and nothing
                                    // else about the value is examined.
                                    dataValue = reader[decimalField].ToString();
                                }
                                catch (InvalidOperationException exception)
                                {
                                    // The overflow case is recognised only by this message prefix.
                                    // Any other wording, from a different provider or language,
                                    // falls through to the generic message below with the
                                    // exception text.
                                    if (exception.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("dmhelp", reader, "Cannot read value from 'dmhelp." + decimalField + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", firstFieldHC);
                                    else
                                        HealthCheckerFeedback.LogTableError("dmhelp", reader, "Cannot read value from 'dmhelp." + decimalField + "'. Reason: " + exception.Message + ".", "id", "Id", firstFieldHC);

                                    fieldsWithReadIssues.Add(decimalField);
                                    firstFieldHC = false;
                                }
                                catch (Exception exception)
                                {
                                    HealthCheckerFeedback.LogTableError("dmhelp", reader, "Cannot read value from 'dmhelp." + decimalField + "'. Reason: " + exception.Message + ".", "id", "Id", firstFieldHC);
                                    firstFieldHC = false;
                                }

                                // This counts field reads, not rows, with one per decimal field
                                // per row. With all 28 decimal fields present, a batch message
                                // appears roughly every 3,572 rows (100000 / 28 ≈ 3571.4). With
                                // the decimal rule off, no batch message is ever logged.
                                total++;
                                if (total == 100000)
                                {
                                    ++batch;
                                    HealthCheckerFeedback.LogPhaseMessage(String.Format("Checking for invalid values batch {0}", batch));
                                    total = 0;
                                }
                            }

                            foreach (var dateField in dateCheckFields)
                            {
                                // NULL dates are skipped here; emptiness of datecreated and
                                // datemodified is judged by the compulsory checks instead.
                                if (!reader.IsDBNull(dateField.Key))
                                {
                                    // Dates from 1899 onward are not flagged here. Years before
                                    // 1753 are errors because SQL Server's datetime type cannot
                                    // hold them, and years 1753 to 1898 are only warnings. For
                                    // example 1700 is an error, 1850 a warning, and 1899 passes.
                                    if (reader.GetDateTime(dateField.Key).Year < 1899)
                                    {
                                        DateTime dateValue = reader.GetDateTime(dateField.Key);
                                        if (dateValue.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("dmhelp", reader, "Invalid date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("dmhelp", reader, "Suspect date '" + dateValue.ToString("dd/MM/yyyy") + "' in field '" + dateField.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // Worked out once per row, before the compulsory checks. It is true
                            // only when the table has a state column and its text is exactly "2",
                            // and a NULL state reads as empty text and gives false. When true,
                            // every "empty" finding in this row is logged as a warning instead of
                            // an error; range findings are unaffected.
                            bool calledStatus = fields.Contains("state") && reader["state"].ToString() == "2";

                            foreach (var compulsaryField in compulsaryCheckFields)
                            {
                                // A field that could not be read in this row gets no compulsory or
                                // range check, since its value already failed to read.
                                if (!fieldsWithReadIssues.Contains(compulsaryField.Value))
                                {
                                    switch (compulsaryField.Value)
                                    {
                                        case "id":
                                            // Validate COMPULSARY (field value cannot be blank)
                                            if (DoCheckRule(HealthCheckerRuleTypes.ComplusaryRuleCheck))
                                            {
                                                // A NULL id is always empty. A zero id counts as
                                                // empty only outside a pre-migration check, so
                                                // pre-migration runs report NULL ids alone.
                                                if (reader.IsDBNull(compulsaryField.Key) || (reader.GetInt32Safe(compulsaryField.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    // If call is called warn instead of error
                                                    if (calledStatus)
                                                        HealthCheckerFeedback.LogTableWarning("dmhelp", reader, "Field 'dmhelp.id' value is empty but should have a value", "id", "Id", firstFieldHC);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmhelp", reader, "Field 'dmhelp.id' value is empty but should have a value", "id", "Id", firstFieldHC);
                                                    firstFieldHC = false;
                                                }
                                            }
                                            break;

                                        case "datecreated":
                                            // Validate COMPULSARY (field value cannot be blank)
                                            if (DoCheckRule(HealthCheckerRuleTypes.ComplusaryRuleCheck))
                                            {
                                                // A date equal to VariantBlankDate counts as empty
                                                // just as NULL does. Any other date, however old,
                                                // passes here and is left to the date checks above.
                                                if (reader.IsDBNull(compulsaryField.Key) || reader.GetDateTime(compulsaryField.Key) == VariantBlankDate)
                                                {
                                                    // If call is called warn instead of error
                                                    if (calledStatus)
                                                        HealthCheckerFeedback.LogTableWarning("dmhelp", reader, "Field 'dmhelp.datecreated' value is empty but should have a value", "id", "Id", firstFieldHC);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmhelp", reader, "Field 'dmhelp.datecreated' value is empty but should have a value", "id", "Id", firstFieldHC);
                                                    firstFieldHC = false;
                                                }
                                            }
                                            break;

                                        case "datemodified":
                                            // Validate COMPULSARY (field value cannot be blank)
                                            if (DoCheckRule(HealthCheckerRuleTypes.ComplusaryRuleCheck))
                                            {
                                                if (reader.IsDBNull(compulsaryField.Key) || reader.GetDateTime(compulsaryField.Key) == VariantBlankDate)
                                                {
                                                    // If call is called warn instead of error
                                                    if (calledStatus)
                                                        HealthCheckerFeedback.LogTableWarning("dmhelp", reader, "Field 'dmhelp.datemodified' value is empty but should have a value", "id", "Id", firstFieldHC);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmhelp", reader, "Field 'dmhelp.datemodified' value is empty but should have a value", "id", "Id", firstFieldHC);
                                                    firstFieldHC = false;
                                                }
                                            }
                                            break;

                                        case "state":
                                            // Validate COMPULSARY (field value cannot be blank)
                                            if (DoCheckRule(HealthCheckerRuleTypes.ComplusaryRuleCheck))
                                            {
                                                // Unlike id, a zero state is treated as empty in
                                                // pre-migration runs too.
                                                if (reader.IsDBNull(compulsaryField.Key) || reader.GetInt16Safe(compulsaryField.Key) == 0)
                                                {
                                                    // If call is called warn instead of error
                                                    if (calledStatus)
                                                        HealthCheckerFeedback.LogTableWarning("dmhelp", reader, "Field 'dmhelp.state' value is empty but should have a value", "id", "Id", firstFieldHC);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("dmhelp", reader, "Field 'dmhelp.state' value is empty but should have a value", "id", "Id", firstFieldHC);
                                                    firstFieldHC = false;
                                                }
                                            }
                                            break;

                                        case "ijn":
                                            // Validate MINIMUM VALUE
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueCheck))
                                            {
                                                if (!reader.IsDBNull(compulsaryField.Key))
                                                {
                                                    decimal valueToCheck = reader.GetDecimalSafe(compulsaryField.Key);

                                                    // IGNORE 0 because it is an OLD record that carried forward
                                                    decimal validMinimumValue = -999999;
                                                    // Zero is skipped before either bound is tested, and
                                                    // NULLs are ignored, so the accepted span for ijn is
                                                    // -999999 to 9999999 plus zero.
                                                    if ((valueToCheck != 0) && (reader.FieldValueIsLess(compulsaryField.Key, validMinimumValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmhelp", reader, String.Format("Field 'dmhelp.ijn' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", valueToCheck, validMinimumValue), "id", "Id", firstFieldHC);
                                                        firstFieldHC = false;
                                                    }
                                                }
                                            }

                                            // Validate MAXIMUM VALUE
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueCheck))
                                            {
                                                if (!reader.IsDBNull(compulsaryField.Key))
                                                {
                                                    decimal valueToCheck = reader.GetDecimalSafe(compulsaryField.Key);

                                                    // IGNORE 0 because it is an OLD record that carried forward
                                                    decimal validMaximumValue = 9999999;
                                                    if ((valueToCheck != 0) && (reader.FieldValueIsGreater(compulsaryField.Key, validMaximumValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmhelp", reader, String.Format("Field 'dmhelp.ijn' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", valueToCheck, validMaximumValue), "id", "Id", firstFieldHC);
                                                        firstFieldHC = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "callstatus":
                                            // Validate MINIMUM VALUE
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueCheck))
                                            {
                                                if (!reader.IsDBNull(compulsaryField.Key))
                                                {
                                                    decimal valueToCheck = reader.GetDecimalSafe(compulsaryField.Key);

                                                    // IGNORE 0 because it is an OLD record that carried forward
                                                    decimal validMinimumValue = 0;
                                                    // With a minimum of 0 and zero skipped, any negative
                                                    // callstatus is an error. Together with the maximum
                                                    // of 9, the accepted values are 0 to 9.
                                                    if ((valueToCheck != 0) && (reader.FieldValueIsLess(compulsaryField.Key, validMinimumValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmhelp", reader, String.Format("Field 'dmhelp.callstatus' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", valueToCheck, validMinimumValue), "id", "Id", firstFieldHC);
                                                        firstFieldHC = false;
                                                    }
                                                }
                                            }

                                            // Validate MAXIMUM VALUE
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueCheck))
                                            {
                                                if (!reader.IsDBNull(compulsaryField.Key))
                                                {
                                                    decimal valueToCheck = reader.GetDecimalSafe(compulsaryField.Key);

                                                    // IGNORE 0 because it is an OLD record that carried forward
                                                    decimal validMaximumValue = 9;
                                                    if ((valueToCheck != 0) && (reader.FieldValueIsGreater(compulsaryField.Key, validMaximumValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmhelp", reader, String.Format("Field 'dmhelp.callstatus' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", valueToCheck, validMaximumValue), "id", "Id", firstFieldHC);
                                                        firstFieldHC = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "cost":
                                            // Validate MINIMUM VALUE
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueCheck))
                                            {
                                                if (!reader.IsDBNull(compulsaryField.Key))
                                                {
                                                    decimal valueToCheck = reader.GetDecimalSafe(compulsaryField.Key);

                                                    // IGNORE 0 because it is an OLD record that carried forward
                                                    decimal validMinimumValue = -9999999;
                                                    if ((valueToCheck != 0) && (reader.FieldValueIsLess(compulsaryField.Key, validMinimumValue)))
                                                    {
                                                        // Out-of-range cost is only a warning against
                                                        // expected limits of -9999999 to 99999999, whereas
                                                        // the other range fields log errors.
                                                        HealthCheckerFeedback.LogTableWarning("dmhelp", reader, String.Format("Field 'dmhelp.cost' value '{0}' is less than the expected minimum value '{1}' for this field", valueToCheck, validMinimumValue), "id", "Id", firstFieldHC);
                                                        firstFieldHC = false;
                                                    }
                                                }
                                            }

                                            // Validate MAXIMUM VALUE
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueCheck))
                                            {
                                                if (!reader.IsDBNull(compulsaryField.Key))
                                                {
                                                    decimal valueToCheck = reader.GetDecimalSafe(compulsaryField.Key);

                                                    // IGNORE 0 because it is an OLD record that carried forward
                                                    decimal validMaximumValue = 99999999;
                                                    if ((valueToCheck != 0) && (reader.FieldValueIsGreater(compulsaryField.Key, validMaximumValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("dmhelp", reader, String.Format("Field 'dmhelp.cost' value '{0}' is greater than the expected maximum value '{1}' for this field", valueToCheck, validMaximumValue), "id", "Id", firstFieldHC);
                                                        firstFieldHC = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "calltime":
                                            // Validate MINIMUM VALUE
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueCheck))
                                            {
                                                if (!reader.IsDBNull(compulsaryField.Key))
                                                {
                                                    decimal valueToCheck = reader.GetDecimalSafe(compulsaryField.Key);

                                                    // IGNORE 0 because it is an OLD record that carried forward
                                                    decimal validMinimumValue = -999;
                                                    // calltime accepts -999 to 9999; zero and NULL are
                                                    // never reported.
                                                    if ((valueToCheck != 0) && (reader.FieldValueIsLess(compulsaryField.Key, validMinimumValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmhelp", reader, String.Format("Field 'dmhelp.calltime' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", valueToCheck, validMinimumValue), "id", "Id", firstFieldHC);
                                                        firstFieldHC = false;
                                                    }
                                                }
                                            }

                                            // Validate MAXIMUM VALUE
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueCheck))
                                            {
                                                if (!reader.IsDBNull(compulsaryField.Key))
                                                {
                                                    decimal valueToCheck = reader.GetDecimalSafe(compulsaryField.Key);

                                                    // IGNORE 0 because it is an OLD record that carried forward
                                                    decimal validMaximumValue = 9999;
                                                    if ((valueToCheck != 0) && (reader.FieldValueIsGreater(compulsaryField.Key, validMaximumValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmhelp", reader, String.Format("Field 'dmhelp.calltime' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", valueToCheck, validMaximumValue), "id", "Id", firstFieldHC);
                                                        firstFieldHC = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "servperiod":
                                            // Validate MINIMUM VALUE
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueCheck))
                                            {
                                                if (!reader.IsDBNull(compulsaryField.Key))
                                                {
                                                    decimal valueToCheck = reader.GetDecimalSafe(compulsaryField.Key);

                                                    // IGNORE 0 because it is an OLD record that carried forward
                                                    decimal validMinimumValue = -99;
                                                    // servperiod accepts -99 to 999; zero and NULL are
                                                    // never reported.
                                                    if ((valueToCheck != 0) && (reader.FieldValueIsLess(compulsaryField.Key, validMinimumValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmhelp", reader, String.Format("Field 'dmhelp.servperiod' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", valueToCheck, validMinimumValue), "id", "Id", firstFieldHC);
                                                        firstFieldHC = false;
                                                    }
                                                }
                                            }

                                            // Validate MAXIMUM VALUE
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueCheck))
                                            {
                                                if (!reader.IsDBNull(compulsaryField.Key))
                                                {
                                                    decimal valueToCheck = reader.GetDecimalSafe(compulsaryField.Key);

                                                    // IGNORE 0 because it is an OLD record that carried forward
                                                    decimal validMaximumValue = 999;
                                                    if ((valueToCheck != 0) && (reader.FieldValueIsGreater(compulsaryField.Key, validMaximumValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmhelp", reader, String.Format("Field 'dmhelp.servperiod' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", valueToCheck, validMaximumValue), "id", "Id", firstFieldHC);
                                                        firstFieldHC = false;
                                                    }
                                                }
                                            }
                                            break;

                                        case "jid":
                                            // Validate MINIMUM VALUE
                                            if (DoCheckRule(HealthCheckerRuleTypes.MinimumValueCheck))
                                            {
                                                if (!reader.IsDBNull(compulsaryField.Key))
                                                {
                                                    decimal valueToCheck = reader.GetDecimalSafe(compulsaryField.Key);

                                                    // IGNORE 0 because it is an OLD record that carried forward
                                                    decimal validMinimumValue = -999999999;
                                                    if ((valueToCheck != 0) && (reader.FieldValueIsLess(compulsaryField.Key, validMinimumValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmhelp", reader, String.Format("Field 'dmhelp.jid' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", valueToCheck, validMinimumValue), "id", "Id", firstFieldHC);
                                                        firstFieldHC = false;
                                                    }
                                                }
                                            }

                                            // Validate MAXIMUM VALUE
                                            if (DoCheckRule(HealthCheckerRuleTypes.MaximumValueCheck))
                                            {
                                                if (!reader.IsDBNull(compulsaryField.Key))
                                                {
                                                    decimal valueToCheck = reader.GetDecimalSafe(compulsaryField.Key);

                                                    // IGNORE 0 because it is an OLD record that carried forward
                                                    decimal validMaximumValue = 9999999999;
                                                    if ((valueToCheck != 0) && (reader.FieldValueIsGreater(compulsaryField.Key, validMaximumValue)))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("dmhelp", reader, String.Format("Field 'dmhelp.jid' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", valueToCheck, validMaximumValue), "id", "Id", firstFieldHC);
                                                        firstFieldHC = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // Reached both after the last row and after cancellation, so the reader is
                        // closed either way.
                        reader.Close();
                        reader = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmhelp,Summary,Invalid values");
                }

                if (DoCheckRule(HealthCheckerRuleTypes.DuplicateCheck))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.dmhelp,Summary,Duplicates");

                    // Cancellation is tested once before the query; the loop below does not test
                    // it, so a started duplicate scan runs to the end. Pre-migration runs and
                    // tables without an id column skip the scan, but the start and end times are
                    // still logged.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Returns one row per id value that occurs more than once, so three rows
                        // sharing an id produce a single error. GROUP BY puts all NULL ids in one
                        // group, so two or more NULL ids are reported as a duplicate too.
                        var reader = Database.GetDataReader("SELECT [id], count(*) FROM [dmhelp] GROUP BY [id] HAVING count(*) > 1", "dmhelp", "");

                        if (reader != null)
                        {
                            Int32 total = 0;
                            while (reader.Read())
                            {
                                // True on the first duplicate and again after every 100000,
                                // because total resets to zero below.
                                HealthCheckerFeedback.LogTableError("dmhelp", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (total == 0));
                                ++total;
                                if (total == 100000)
                                    total = 0;
                            }

                            reader.Close();
                            reader = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.dmhelp,Summary,Duplicates");
                }
            }

            // Logged even when the table does not exist, closing the phase opened at the start.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
