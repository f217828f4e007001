#pragma warning disable CS0168

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    using System;
    using System.Data;
    using System.Data.OleDb;
    using System.Linq;
    using DatabaseConnectionDetails;
    using ExtensionMethods;
    using Feedback;
    using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

    internal partial class FoxproSystemDatabaseHealthChecker
    {
        /// <summary>
        /// Checks the addrplay table. It opens a phase, runs the row checks for unreadable values,
        /// old dates, empty required fields and margin limits, then runs a grouped query for
        /// duplicate ids, and closes the phase. Every finding goes to HealthCheckerFeedback as an
        /// error or a warning.
        /// </summary>
        private void ValidateTable_addrplay()
        {
            HealthCheckerFeedback.LogPhaseStart("Table addrplay", "addrplay", "Report layout update");

            // If the table is missing, only the phase start and end are logged.
            if (Database.DoesTableExist("addrplay"))
            {
                var fields = Database.GetAllFieldNames("addrplay", "");

                var checkForEmptyFields = new System.Collections.Generic.List<string>();
                // Each rule is added only when its column exists, so older table layouts without a
                // column skip that check instead of failing. The empty-field check here only reads
                // each value and reports values that cannot be read.
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckEmptyFields) && fields.Contains("id")) checkForEmptyFields.Add("id");
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckEmptyFields) && fields.Contains("do_margin")) checkForEmptyFields.Add("do_margin");
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckEmptyFields) && fields.Contains("do_psize")) checkForEmptyFields.Add("do_psize");
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckEmptyFields) && fields.Contains("do_pwidth")) checkForEmptyFields.Add("do_pwidth");
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckEmptyFields) && fields.Contains("do_plength")) checkForEmptyFields.Add("do_plength");
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckEmptyFields) && fields.Contains("do_yres")) checkForEmptyFields.Add("do_yres");
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckEmptyFields) && fields.Contains("do_ncopies")) checkForEmptyFields.Add("do_ncopies");

                var checkForInvalidDates = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, string>>();
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidDates) && fields.Contains("datecreated")) checkForInvalidDates.Add(new System.Collections.Generic.KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidDates) && fields.Contains("datemodified")) checkForInvalidDates.Add(new System.Collections.Generic.KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckForInvalidDates) && fields.Contains("sq_date")) checkForInvalidDates.Add(new System.Collections.Generic.KeyValuePair<int, string>(fields.GetArrayIndex("sq_date") + 1, "sq_date"));

                var outOfRangeRules = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, string>>();
                // These entries are added whenever the column exists, whatever the rule settings.
                // Each case below checks its own rule before reporting anything.
                if (fields.Contains("id")) outOfRangeRules.Add(new System.Collections.Generic.KeyValuePair<int, string>(fields.GetArrayIndex("id") + 1, "id"));
                if (fields.Contains("datecreated")) outOfRangeRules.Add(new System.Collections.Generic.KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fields.Contains("datemodified")) outOfRangeRules.Add(new System.Collections.Generic.KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (fields.Contains("state")) outOfRangeRules.Add(new System.Collections.Generic.KeyValuePair<int, string>(fields.GetArrayIndex("state") + 1, "state"));
                if (fields.Contains("do_margin")) outOfRangeRules.Add(new System.Collections.Generic.KeyValuePair<int, string>(fields.GetArrayIndex("do_margin") + 1, "do_margin"));

                // The full table is scanned only when at least one list has entries. A table with
                // none of these columns is not read row by row.
                if (checkForEmptyFields.Count > 0 || checkForInvalidDates.Count > 0 || outOfRangeRules.Count > 0)
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    HealthCheckerFeedback.LogStartTime("DHC.Table.addrplay,Summary,Invalid values");
                    // RecNo() is selected before *, so every table column sits one ordinal later
                    // in the reader than in fields. This is why the ordinals in
                    // checkForInvalidDates and outOfRangeRules add 1. For example, if "id" is
                    // field index 0, it is read at ordinal 1. Changing this select list means
                    // changing those offsets too.
                    OleDbDataReader dr = Database.GetDataReader("SELECT RecNo() as recno, * FROM addrplay", "addrplay", "");
                    if (dr != null)
                    {
                        int counter = 0;
                        bool showTableName = true;
                        int batchCount = 0;
                        string valueDetails = string.Empty;

                        // Cancellation is checked before each row is read. A cancelled run stops
                        // partway, and the rows after that point are not checked.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && dr.Read())
                        {
                            System.Collections.Generic.List<string> fieldsWithExceptions = new System.Collections.Generic.List<string>();
                            foreach (string field in checkForEmptyFields)
                            {
                                try
                                {
                                    valueDetails = dr[field].ToString();
                                }
                                catch (InvalidOperationException ex)
                                {
                                    // A decimal that is too large for the provider shows up as an
                                    // InvalidOperationException with this message prefix. Matching
                                    // the prefix lets the log give a clearer reason than the raw
                                    // message.
                                    if (ex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("addrplay", dr, "Cannot read value from 'addrplay." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", showTableName);
                                    else
                                        HealthCheckerFeedback.LogTableError("addrplay", dr, "Cannot read value from 'addrplay." + field + "'. Reason: " + ex.Message + ".", "id", "Id", showTableName);
                                    // Only fields that threw InvalidOperationException are
                                    // recorded here. The range rules below then skip them for this
                                    // row instead of reading the same value again. Fields that
                                    // failed with other exceptions are logged but are still
                                    // range-checked.
                                    fieldsWithExceptions.Add(field);
                                    // The table name is shown only with the first finding that
                                    // uses this flag. Every later finding for the table leaves it
                                    // out.
                                    showTableName = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("addrplay", dr, "Cannot read value from 'addrplay." + field + "'. Reason: " + ex.Message + ".", "id", "Id", showTableName);
                                    showTableName = false;
                                }

                                // The counter goes up once per field read in this loop, not once
                                // per row. With all seven empty-field columns present, a batch
                                // message appears about every 14,286 rows. If no empty-field rule
                                // applies, no batch messages appear.
                                counter++;
                                if (counter == 100000)
                                {
                                    batchCount++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCount));
                                    counter = 0;
                                }
                            }

                            foreach (System.Collections.Generic.KeyValuePair<int, string> field in checkForInvalidDates)
                            {
                                if (!dr.IsDBNull(field.Key))
                                {
                                    // Dates from 1753 to 1898 get a warning for being very old.
                                    // Dates before 1753 get an error. For example, 1800 gives a
                                    // warning and 1700 gives an error. Dates in 1899 or later are
                                    // not reported here.
                                    if (dr.GetDateTime(field.Key).Year < 1899)
                                    {
                                        System.DateTime d = dr.GetDateTime(field.Key);
                                        if (d.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("addrplay", dr, "Invalid date '" + d.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("addrplay", dr, "Suspect date '" + d.ToString("dd/MM/yyyy") + "' in field '" + field.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // When state reads as "2", the empty-value findings below are logged
                            // as warnings rather than errors. Rows without a state column are
                            // never treated this way.
                            bool isInvoicePosted = fields.Contains("state") && dr["state"].ToString() == "2";

                            foreach (System.Collections.Generic.KeyValuePair<int, string> prop in outOfRangeRules)
                            {
                                // Don't process this field if an exception occurred earlier
                                if (fieldsWithExceptions.Contains(prop.Value)) continue;
                                switch (prop.Value)
                                {
                                    case "id":
                                        // Unique ID cannot be zero or empty
                                        if (this.DoCheckRule(HealthCheckerRuleTypes.CheckOutOfRangeAndInvalidValues))
                                        {
                                            // && binds tighter than ||, so a null id is always
                                            // reported. A zero id is reported only when this is
                                            // not a pre-migration check.
                                            if (dr.IsDBNull(prop.Key) || dr.GetDecimalSafe(prop.Key) == 0 && !IsPreMigrationHealthCheck)
                                            {
                                                if (isInvoicePosted)
                                                    HealthCheckerFeedback.LogTableWarning("addrplay", dr, "Field 'addrplay.id' value is empty but should have a value", "id", "Id", showTableName);
                                                else
                                                    HealthCheckerFeedback.LogTableError("addrplay", dr, "Field 'addrplay.id' value is empty but should have a value", "id", "Id", showTableName);
                                                showTableName = false;
                                            }
                                        }
                                        break;
                                    case "datecreated":
                                        // Date created cannot be empty
                                        if (this.DoCheckRule(HealthCheckerRuleTypes.CheckOutOfRangeAndInvalidValues))
                                        {
                                            // A date equal to VariantBlankDate counts as empty,
                                            // the same as null.
                                            if (dr.IsDBNull(prop.Key) || dr.GetDateTime(prop.Key) == this.VariantBlankDate)
                                            {
                                                if (isInvoicePosted)
                                                    HealthCheckerFeedback.LogTableWarning("addrplay", dr, "Field 'addrplay.datecreated' value is empty but should have a value", "id", "Id", showTableName);
                                                else
                                                    HealthCheckerFeedback.LogTableError("addrplay", dr, "Field 'addrplay.datecreated' value is empty but should have a value", "id", "Id", showTableName);
                                                showTableName = false;
                                            }
                                        }
                                        break;
                                    case "datemodified":
                                        // Date modified cannot be empty
                                        if (this.DoCheckRule(HealthCheckerRuleTypes.CheckOutOfRangeAndInvalidValues))
                                        {
                                            if (dr.IsDBNull(prop.Key) || dr.GetDateTime(prop.Key) == this.VariantBlankDate)
                                            {
                                                if (isInvoicePosted)
                                                    HealthCheckerFeedback.LogTableWarning("addrplay", dr, "Field 'addrplay.datemodified' value is empty but should have a value", "id", "Id", showTableName);
                                                else
                                                    HealthCheckerFeedback.LogTableError("addrplay", dr, "Field 'addrplay.datemodified' value is empty but should have a value", "id", "Id", showTableName);
                                                showTableName = false;
                                            }
                                        }
                                        break;
                                    case "state":
                                        // State cannot be empty
                                        if (this.DoCheckRule(HealthCheckerRuleTypes.CheckOutOfRangeAndInvalidValues))
                                        {
                                            // A state of 0 counts as empty, the same as null.
                                            if (dr.IsDBNull(prop.Key) || dr.GetInt16Safe(prop.Key) == 0)
                                            {
                                                if (isInvoicePosted)
                                                    HealthCheckerFeedback.LogTableWarning("addrplay", dr, "Field 'addrplay.state' value is empty but should have a value", "id", "Id", showTableName);
                                                else
                                                    HealthCheckerFeedback.LogTableError("addrplay", dr, "Field 'addrplay.state' value is empty but should have a value", "id", "Id", showTableName);
                                                showTableName = false;
                                            }
                                        }
                                        break;
                                    case "do_margin":
                                        // Margin cannot be less than -999999999 or greater than 9999999999
                                        if (this.DoCheckRule(HealthCheckerRuleTypes.CheckForValuesBelowMinimum))
                                        {
                                            if (!dr.IsDBNull(prop.Key))
                                            {
                                                // Get the current value of the DecimalField
                                                decimal value = dr.GetDecimalSafe(prop.Key);
                                                // A margin of 0 is never reported against either
                                                // limit, because both checks require value != 0. For
                                                // example, -1000000000 is reported as below the
                                                // minimum.
                                                decimal minDecimalField = -999999999;
                                                if (value != 0 && dr.FieldValueIsLess(prop.Key, minDecimalField))
                                                {
                                                    HealthCheckerFeedback.LogTableError("addrplay", dr, string.Format("Field 'addrplay.do_margin' value '{0}' is less than the allowed minimum value '{1}' that should be stored in the database field", value, minDecimalField), "id", "Id", showTableName);
                                                    showTableName = false;
                                                }
                                            }
                                        }
                                        if (this.DoCheckRule(HealthCheckerRuleTypes.CheckForValuesAboveMaximum))
                                        {
                                            if (!dr.IsDBNull(prop.Key))
                                            {
                                                // Get the current value of the DecimalField
                                                decimal value = dr.GetDecimalSafe(prop.Key);
                                                // The maximum has one more digit than the minimum's
                                                // magnitude. For example, 10000000000 is reported
                                                // and 9999999999 is not.
                                                decimal maxDecimalField = 9999999999;
                                                if (value != 0 && dr.FieldValueIsGreater(prop.Key, maxDecimalField))
                                                {
                                                    HealthCheckerFeedback.LogTableError("addrplay", dr, string.Format("Field 'addrplay.do_margin' value '{0}' is greater than the allowed maximum value '{1}' that should be stored in the database field", value, maxDecimalField), "id", "Id", showTableName);
                                                    showTableName = false;
                                                }
                                            }
                                        }
                                        break;
                                }
                            }
                        }
                        // The row reader is closed before the duplicate query below opens its own
                        // reader.
                        dr.Close();
                        dr = null;
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.addrplay,Summary,Invalid values");
                }

                if (this.DoCheckRule(HealthCheckerRuleTypes.CheckForDuplicateValues))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.addrplay,Summary,Duplicates");
                    // Duplicates are not checked in a pre-migration check or after a cancellation.
                    // Once the query starts, its loop reads every duplicate group and does not
                    // check for cancellation.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck)
                    {
                        if (fields.Contains("id"))
                        {
                            HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                            // Only id values that appear more than once are returned. Each row
                            // returned is one duplicated id, not one duplicated record.
                            OleDbDataReader dr = Database.GetDataReader("SELECT id, count(*) FROM addrplay GROUP BY id HAVING count(*) > 1", "addrplay", "");
                            if (dr != null)
                            {
                                int counter = 0;

                                while (dr.Read())
                                {
                                    // The table name is shown with the first duplicate and again
                                    // each time the counter wraps back to zero.
                                    HealthCheckerFeedback.LogTableError("addrplay", dr, "Duplicate values '" + dr.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", counter == 0);
                                    counter++;
                                    if (counter == 100000) counter = 0;
                                }
                                dr.Close();
                                dr = null;
                            }
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.addrplay,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
