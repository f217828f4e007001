namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Data;
	using System.Data.OleDb;
	using HealthCheckerFeedback = Feedback.HealthCheckerFeedback;
	using HealthCheckerRuleTypes = Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces.HealthCheckerRuleTypes;
	using ExtensionMethods;

	internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Validates the iwxtran table in five passes: unreadable numeric values, out-of-range
        /// dates, blank mandatory fields, numeric range limits, duplicate ids and orphaned rows.
        /// Each pass is switched on by its rule type and runs only for columns that exist. A
        /// missing table skips every pass, but the phase is still opened and closed.
        /// </summary>
        private void ValidateTable_iwxtran()
        {
            // This must stay paired with LogPhaseEnd at the end of the method, which runs even
            // when the table does not exist.
            HealthCheckerFeedback.LogPhaseStart("Table iwxtran", "iwxtran", "Mobile Order Details");

            if (Database.DoesTableExist("iwxtran"))
            {
                // The positions in this list are used as reader ordinals below, so they must
                // follow the same column order that "*" returns in the scan query.
                var fields = Database.GetAllFieldNames("iwxtran", "");

                // Create data validation field list
                var invalidCharFields = new List<string>();
                // Each entry is (reader ordinal, field name). The ordinal is the field's position
                // plus one because the scan query puts recno in column 0. For example, a field at
                // index 0 here is read at ordinal 1.
                var invalidDateFields = new List<KeyValuePair<int, string>>();

                // Every character check depends on the same rule; only whether the column exists
                // decides if it joins the list. The list order sets the order of read attempts and
                // log entries for each row.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidCharacters))
                    if (fields.Contains("id"))
                        invalidCharFields.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidCharacters))
                    if (fields.Contains("iu_parent"))
                        invalidCharFields.Add("iu_parent");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidCharacters))
                    if (fields.Contains("iu_quan"))
                        invalidCharFields.Add("iu_quan");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidCharacters))
                    if (fields.Contains("iu_qtdps"))
                        invalidCharFields.Add("iu_qtdps");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidCharacters))
                    if (fields.Contains("iu_price"))
                        invalidCharFields.Add("iu_price");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidCharacters))
                    if (fields.Contains("iu_prdps"))
                        invalidCharFields.Add("iu_prdps");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidCharacters))
                    if (fields.Contains("iu_disc"))
                        invalidCharFields.Add("iu_disc");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidCharacters))
                    if (fields.Contains("iu_exvat"))
                        invalidCharFields.Add("iu_exvat");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidCharacters))
                    if (fields.Contains("iu_valdps"))
                        invalidCharFields.Add("iu_valdps");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidCharacters))
                    if (fields.Contains("iu_factor"))
                        invalidCharFields.Add("iu_factor");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidCharacters))
                    if (fields.Contains("iu_ordisc"))
                        invalidCharFields.Add("iu_ordisc");
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidCharacters))
                    if (fields.Contains("iu_orprice"))
                        invalidCharFields.Add("iu_orprice");

                // The date fields get the same +1 ordinal offset as the mandatory fields, because
                // both are read from the same RecNo()-prefixed scan.
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates))
                    if (fields.Contains("datecreated"))
                        invalidDateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates))
                    if (fields.Contains("datemodified"))
                        invalidDateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.InvalidDates))
                    if (fields.Contains("iu_due"))
                        invalidDateFields.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("iu_due") + 1, "iu_due"));

                // Create empty field list
                var mandatoryFieldList = new List<KeyValuePair<int, string>>();

                // This list is built without checking any rule. The row scan therefore runs
                // whenever any of these columns exist, even when MandatoryFields and both
                // truncation rules are off. In that case the switch cases simply log nothing.
                if (fields.Contains("id"))
                    mandatoryFieldList.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("id") + 1, "id"));
                if (fields.Contains("datecreated"))
                    mandatoryFieldList.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (fields.Contains("datemodified"))
                    mandatoryFieldList.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (fields.Contains("state"))
                    mandatoryFieldList.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("state") + 1, "state"));
                if (fields.Contains("iu_quan"))
                    mandatoryFieldList.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("iu_quan") + 1, "iu_quan"));
                if (fields.Contains("iu_qtdps"))
                    mandatoryFieldList.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("iu_qtdps") + 1, "iu_qtdps"));
                if (fields.Contains("iu_price"))
                    mandatoryFieldList.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("iu_price") + 1, "iu_price"));
                if (fields.Contains("iu_prdps"))
                    mandatoryFieldList.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("iu_prdps") + 1, "iu_prdps"));
                if (fields.Contains("iu_disc"))
                    mandatoryFieldList.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("iu_disc") + 1, "iu_disc"));
                if (fields.Contains("iu_exvat"))
                    mandatoryFieldList.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("iu_exvat") + 1, "iu_exvat"));
                if (fields.Contains("iu_valdps"))
                    mandatoryFieldList.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("iu_valdps") + 1, "iu_valdps"));
                if (fields.Contains("iu_factor"))
                    mandatoryFieldList.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("iu_factor") + 1, "iu_factor"));
                if (fields.Contains("iu_ordisc"))
                    mandatoryFieldList.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("iu_ordisc") + 1, "iu_ordisc"));
                if (fields.Contains("iu_orprice"))
                    mandatoryFieldList.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("iu_orprice") + 1, "iu_orprice"));

                // Check and report on possible invalid or suspect data values
                if ((invalidCharFields.Count > 0) || (invalidDateFields.Count > 0) || (mandatoryFieldList.Count > 0))
                {
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The label passed here must match LogEndTime after the scan exactly. The end
                    // time is logged even when the reader cannot be opened.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.iwxtran,Summary,Invalid values");

                    // recno must stay the first selected column. Every ordinal stored in
                    // invalidDateFields and mandatoryFieldList assumes that "*" starts at ordinal
                    // 1. The row number also gives LogTableError something to identify the record
                    // by.
                    var reader = Database.GetDataReader("SELECT RecNo() as recno, * FROM iwxtran", "iwxtran", "");

                    // When no reader is returned, the whole row scan is skipped without logging
                    // anything for the table.
                    if (reader != null)
                    {
                        var rowsProcessed = 0;
                        // This starts true and turns false after the first error or warning logged
                        // by this scan, and it stays false for the rest of the table. The date
                        // checks pass true regardless and do not change it.
                        var rowLogIsUnique = true;
                        var batchNumber = 0;

                        var value = string.Empty;

                        // Cancellation is checked before each row. A cancel stops the scan after
                        // the current row finishes, then the reader is closed normally.
                        while ((!HealthCheckerFeedback.Result.ProcessCancelled) && (reader.Read()))
                        {
                            // This is rebuilt for every row, so a read failure only suppresses
                            // checks on the same row and column.
                            var readErrors = new List<string>();

                            // Data reader test - try to read data from each field marked as invalid char check first
                            foreach (var columnName in invalidCharFields)
                            {
                                // The read is the test itself: converting the stored value through
                                // the provider throws for values the column cannot hold. The
                                // result is not used further.
                                try
                                {
                                    // Try to read data from this field
                                    value = reader[columnName].ToString();
                                }
                                catch (InvalidOperationException ioex)
                                {
                                    // Was the inbound value too long for the target field
                                    if (ioex.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("iwxtran", reader, "Cannot read value from 'iwxtran." + columnName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", rowLogIsUnique);
                                    else
                                        HealthCheckerFeedback.LogTableError("iwxtran", reader, "Cannot read value from 'iwxtran." + columnName + "'. Reason: " + ioex.Message + ".", "id", "Unique ID", rowLogIsUnique);

                                    // Only this path records the column. The mandatory and range
                                    // checks below then skip it for this row, so the same field is
                                    // not reported twice.
                                    readErrors.Add(columnName);
                                    rowLogIsUnique = false;
                                }
                                catch (Exception ex)
                                {
                                    HealthCheckerFeedback.LogTableError("iwxtran", reader, "Cannot read value from 'iwxtran." + columnName + "'. Reason: " + ex.Message + ".", "id", "Unique ID", rowLogIsUnique);

                                    // Failures other than InvalidOperationException are logged but
                                    // not added to readErrors. The later checks on that column
                                    // still run for this row.
                                    rowLogIsUnique = false;
                                }

                                // This counts column reads, not rows, because it sits inside the
                                // per-column loop. With all 12 character fields present, a batch
                                // message appears about every 8,334 rows, since 100000 divided by
                                // 12 is about 8333.3. When no character fields are checked, no
                                // batch message is written.
                                rowsProcessed++;
                                if (rowsProcessed == 100000)
                                {
                                    batchNumber++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchNumber));
                                    rowsProcessed = 0;
                                }
                            }

                            // Invalid Date detection - iterate over possible field names and check for suspect dates prior to conversion year 0 (01/01/1753 or 01/01/1900)
                            foreach (var columnName in invalidDateFields)
                            {
                                // IsDBNull must come first, because GetDateTime throws on a null
                                // column.
                                if (!reader.IsDBNull(columnName.Key))
                                {
                                    // Years 1753 to 1898 produce a warning, and years before 1753
                                    // produce an error. For example, 1800 gives a warning and 1700
                                    // gives an error. Year 1899 and later are never reported here.
                                    if (reader.GetDateTime(columnName.Key).Year < 1899)
                                    {
                                        // Value is a date prior to conversion year 0 or other suspect date
                                        var date = reader.GetDateTime(columnName.Key);

                                        // Date messages always pass true as the uniqueness flag
                                        // and leave rowLogIsUnique as it was.
                                        if (date.Year < 1753)
                                            HealthCheckerFeedback.LogTableError("iwxtran", reader, "Invalid date '" + date.ToString("dd/MM/yyyy") + "' in field '" + columnName.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        else
                                            HealthCheckerFeedback.LogTableWarning("iwxtran", reader, "Suspect date '" + date.ToString("dd/MM/yyyy") + "' in field '" + columnName.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                    }
                                }
                            }

                            // For mandatory field rules ignore any fields where a read error occurred and do not process the data value check
                            // We know there is already a log entry to say that a field cannot be read correctly, so lets not log a second error for the same row and field

                            var isImportedOrder = fields.Contains("state") ? (reader["state"].ToString() == "2") : false;

                            // Check and report blank fields that are mandatory otherwise displayed data may be incorrect in the related screen
                            foreach (var columnName in mandatoryFieldList)
                            {
                                // Columns that failed the read test above are skipped. A column
                                // missing from the character list is never in readErrors, so its
                                // checks always run.
                                if (!readErrors.Contains(columnName.Value))
                                {
                                    // Each case is gated by its own rule. id, datecreated,
                                    // datemodified and state use MandatoryFields. The numeric
                                    // cases use the two truncation rules, so they run even when
                                    // MandatoryFields is off.
                                    switch (columnName.Value)
                                    {
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFields))
                                            {
                                                // A null id is always reported. A zero id is
                                                // reported only outside a pre-migration check, so
                                                // zero ids pass silently in that mode. The ||
                                                // short-circuits, so GetDecimalSafe is not called on
                                                // a null column.
                                                if (reader.IsDBNull(columnName.Key) || ((HealthCheckerExtensionMethods.GetDecimalSafe(reader, columnName.Key) == Decimal.Zero) && !IsPreMigrationHealthCheck))
                                                {
                                                    // Rows whose state reads as "2" get a warning
                                                    // instead of an error for the same blank field. The
                                                    // same split applies to datecreated, datemodified
                                                    // and state.
                                                    if (isImportedOrder)
                                                        HealthCheckerFeedback.LogTableWarning("iwxtran", reader, "Field 'iwxtran.id' value is empty but should have a value", "id", "Unique ID", rowLogIsUnique);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("iwxtran", reader, "Field 'iwxtran.id' value is empty but should have a value", "id", "Unique ID", rowLogIsUnique);

                                                    rowLogIsUnique = false;
                                                }
                                            }
                                            break;

                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFields))
                                            {
                                                // A date equal to VariantBlankDate counts as blank,
                                                // the same as null. The short-circuit keeps
                                                // GetDateTime off null columns.
                                                if (reader.IsDBNull(columnName.Key) || (reader.GetDateTime(columnName.Key) == VariantBlankDate))
                                                {
                                                    if (isImportedOrder)
                                                        HealthCheckerFeedback.LogTableWarning("iwxtran", reader, "Field 'iwxtran.datecreated' value is empty but should have a value", "id", "Unique ID", rowLogIsUnique);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("iwxtran", reader, "Field 'iwxtran.datecreated' value is empty but should have a value", "id", "Unique ID", rowLogIsUnique);

                                                    rowLogIsUnique = false;
                                                }
                                            }
                                            break;

                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFields))
                                            {
                                                if (reader.IsDBNull(columnName.Key) || (reader.GetDateTime(columnName.Key) == VariantBlankDate))
                                                {
                                                    if (isImportedOrder)
                                                        HealthCheckerFeedback.LogTableWarning("iwxtran", reader, "Field 'iwxtran.datemodified' value is empty but should have a value", "id", "Unique ID", rowLogIsUnique);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("iwxtran", reader, "Field 'iwxtran.datemodified' value is empty but should have a value", "id", "Unique ID", rowLogIsUnique);

                                                    rowLogIsUnique = false;
                                                }
                                            }
                                            break;

                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.MandatoryFields))
                                            {
                                                // A state of 0 counts as empty, the same as null.
                                                if (reader.IsDBNull(columnName.Key) || (HealthCheckerExtensionMethods.GetInt16Safe(reader, columnName.Key) == 0))
                                                {
                                                    if (isImportedOrder)
                                                        HealthCheckerFeedback.LogTableWarning("iwxtran", reader, "Field 'iwxtran.state' value is empty but should have a value", "id", "Unique ID", rowLogIsUnique);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("iwxtran", reader, "Field 'iwxtran.state' value is empty but should have a value", "id", "Unique ID", rowLogIsUnique);

                                                    rowLogIsUnique = false;
                                                }
                                            }
                                            break;

                                        case "iu_quan":
                                            // In every numeric case below, the lower and upper
                                            // checks are independent. A null value skips both
                                            // checks, and a zero value is never reported by
                                            // either.
                                            if (DoCheckRule(HealthCheckerRuleTypes.DataTruncationErrorLOWER))
                                                if (!reader.IsDBNull(columnName.Key))
                                                {
                                                    var workValue = HealthCheckerExtensionMethods.GetDecimalSafe(reader, columnName.Key);
                                                    // The limit and the number written in the message
                                                    // text must be changed together, because the message
                                                    // repeats the limit as a literal. Here the lower
                                                    // bound has one digit fewer than the upper:
                                                    // -99999999 against 999999999.
                                                    var workLimit = new Decimal(-99999999);

                                                    // workValue is used only for the zero test and the
                                                    // message. The comparison itself is done by
                                                    // FieldValueIsLess on the reader column.
                                                    if (workValue != Decimal.Zero && HealthCheckerExtensionMethods.FieldValueIsLess(reader, columnName.Key, workLimit))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("iwxtran", reader, string.Format("Field 'iwxtran.iu_quan' value '{0}' is less than the allowed minimum value '-99999999' that should be stored in the database field", workValue), "id", "Unique ID", rowLogIsUnique);
                                                        rowLogIsUnique = false;
                                                    }
                                                }

                                            if (DoCheckRule(HealthCheckerRuleTypes.DataTruncationErrorUPPER))
                                                if (!reader.IsDBNull(columnName.Key))
                                                {
                                                    var workValue = HealthCheckerExtensionMethods.GetDecimalSafe(reader, columnName.Key);
                                                    // For example, a value of 1000000000 is reported,
                                                    // while 999999999 passes.
                                                    var workLimit = new Decimal(999999999);

                                                    if (workValue != Decimal.Zero && HealthCheckerExtensionMethods.FieldValueIsGreater(reader, columnName.Key, workLimit))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("iwxtran", reader, string.Format("Field 'iwxtran.iu_quan' value '{0}' is greater than the allowed maximum value '999999999' that should be stored in the database field", workValue), "id", "Unique ID", rowLogIsUnique);
                                                        rowLogIsUnique = false;
                                                    }
                                                }
                                            break;

                                        case "iu_qtdps":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DataTruncationErrorLOWER))
                                                if (!reader.IsDBNull(columnName.Key))
                                                {
                                                    var workValue = HealthCheckerExtensionMethods.GetDecimalSafe(reader, columnName.Key);
                                                    // With zero excluded by the workValue test, this
                                                    // flags any negative value. For example, -1 is
                                                    // reported and 0 is not.
                                                    Decimal workLimit = 0;

                                                    if (workValue != Decimal.Zero && HealthCheckerExtensionMethods.FieldValueIsLess(reader, columnName.Key, workLimit))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("iwxtran", reader, string.Format("Field 'iwxtran.iu_qtdps' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", workValue), "id", "Unique ID", rowLogIsUnique);
                                                        rowLogIsUnique = false;
                                                    }
                                                }

                                            if (DoCheckRule(HealthCheckerRuleTypes.DataTruncationErrorUPPER))
                                                if (!reader.IsDBNull(columnName.Key))
                                                {
                                                    var workValue = HealthCheckerExtensionMethods.GetDecimalSafe(reader, columnName.Key);
                                                    // The dps fields (iu_qtdps, iu_prdps, iu_valdps) all
                                                    // share the range 0 to 9, so a value of 10 is
                                                    // reported.
                                                    var workLimit = new Decimal(9);

                                                    if (workValue != Decimal.Zero && HealthCheckerExtensionMethods.FieldValueIsGreater(reader, columnName.Key, workLimit))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("iwxtran", reader, string.Format("Field 'iwxtran.iu_qtdps' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", workValue), "id", "Unique ID", rowLogIsUnique);
                                                        rowLogIsUnique = false;
                                                    }
                                                }
                                            break;

                                        case "iu_price":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DataTruncationErrorLOWER))
                                                if (!reader.IsDBNull(columnName.Key))
                                                {
                                                    var workValue = HealthCheckerExtensionMethods.GetDecimalSafe(reader, columnName.Key);
                                                    var workLimit = new Decimal(-999999999);

                                                    if (workValue != Decimal.Zero && HealthCheckerExtensionMethods.FieldValueIsLess(reader, columnName.Key, workLimit))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("iwxtran", reader, string.Format("Field 'iwxtran.iu_price' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", workValue), "id", "Unique ID", rowLogIsUnique);
                                                        rowLogIsUnique = false;
                                                    }
                                                }

                                            if (DoCheckRule(HealthCheckerRuleTypes.DataTruncationErrorUPPER))
                                                if (!reader.IsDBNull(columnName.Key))
                                                {
                                                    var workValue = HealthCheckerExtensionMethods.GetDecimalSafe(reader, columnName.Key);
                                                    // This limit exceeds the int range, so the Decimal
                                                    // is built from a long. The price fields (iu_price,
                                                    // iu_exvat, iu_orprice) all use -999999999 to
                                                    // 9999999999.
                                                    var workLimit = new Decimal(9999999999);

                                                    if (workValue != Decimal.Zero && HealthCheckerExtensionMethods.FieldValueIsGreater(reader, columnName.Key, workLimit))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("iwxtran", reader, string.Format("Field 'iwxtran.iu_price' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", workValue), "id", "Unique ID", rowLogIsUnique);
                                                        rowLogIsUnique = false;
                                                    }
                                                }
                                            break;

                                        case "iu_prdps":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DataTruncationErrorLOWER))
                                                if (!reader.IsDBNull(columnName.Key))
                                                {
                                                    var workValue = HealthCheckerExtensionMethods.GetDecimalSafe(reader, columnName.Key);
                                                    Decimal workLimit = 0;

                                                    if (workValue != Decimal.Zero && HealthCheckerExtensionMethods.FieldValueIsLess(reader, columnName.Key, workLimit))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("iwxtran", reader, string.Format("Field 'iwxtran.iu_prdps' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", workValue), "id", "Unique ID", rowLogIsUnique);
                                                        rowLogIsUnique = false;
                                                    }
                                                }

                                            if (DoCheckRule(HealthCheckerRuleTypes.DataTruncationErrorUPPER))
                                                if (!reader.IsDBNull(columnName.Key))
                                                {
                                                    var workValue = HealthCheckerExtensionMethods.GetDecimalSafe(reader, columnName.Key);
                                                    var workLimit = new Decimal(9);

                                                    if (workValue != Decimal.Zero && HealthCheckerExtensionMethods.FieldValueIsGreater(reader, columnName.Key, workLimit))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("iwxtran", reader, string.Format("Field 'iwxtran.iu_prdps' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", workValue), "id", "Unique ID", rowLogIsUnique);
                                                        rowLogIsUnique = false;
                                                    }
                                                }
                                            break;

                                        case "iu_disc":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DataTruncationErrorLOWER))
                                                if (!reader.IsDBNull(columnName.Key))
                                                {
                                                    var workValue = HealthCheckerExtensionMethods.GetDecimalSafe(reader, columnName.Key);
                                                    var workLimit = new Decimal(-99999);

                                                    if (workValue != Decimal.Zero && HealthCheckerExtensionMethods.FieldValueIsLess(reader, columnName.Key, workLimit))
                                                    {
                                                        // The two discount fields are reported as warnings
                                                        // with "expected" wording, unlike the other range
                                                        // checks, which log errors. Both sides of their
                                                        // range are -99999 to 999999.
                                                        HealthCheckerFeedback.LogTableWarning("iwxtran", reader, string.Format("Field 'iwxtran.iu_disc' value '{0}' is less than the expected minimum value '-99999' for this field", workValue), "id", "Unique ID", rowLogIsUnique);
                                                        rowLogIsUnique = false;
                                                    }
                                                }

                                            if (DoCheckRule(HealthCheckerRuleTypes.DataTruncationErrorUPPER))
                                                if (!reader.IsDBNull(columnName.Key))
                                                {
                                                    var workValue = HealthCheckerExtensionMethods.GetDecimalSafe(reader, columnName.Key);
                                                    var workLimit = new Decimal(999999);

                                                    if (workValue != Decimal.Zero && HealthCheckerExtensionMethods.FieldValueIsGreater(reader, columnName.Key, workLimit))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("iwxtran", reader, string.Format("Field 'iwxtran.iu_disc' value '{0}' is greater than the expected maximum value '999999' for this field", workValue), "id", "Unique ID", rowLogIsUnique);
                                                        rowLogIsUnique = false;
                                                    }
                                                }
                                            break;

                                        case "iu_exvat":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DataTruncationErrorLOWER))
                                                if (!reader.IsDBNull(columnName.Key))
                                                {
                                                    var workValue = HealthCheckerExtensionMethods.GetDecimalSafe(reader, columnName.Key);
                                                    var workLimit = new Decimal(-999999999);

                                                    if (workValue != Decimal.Zero && HealthCheckerExtensionMethods.FieldValueIsLess(reader, columnName.Key, workLimit))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("iwxtran", reader, string.Format("Field 'iwxtran.iu_exvat' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", workValue), "id", "Unique ID", rowLogIsUnique);
                                                        rowLogIsUnique = false;
                                                    }
                                                }

                                            if (DoCheckRule(HealthCheckerRuleTypes.DataTruncationErrorUPPER))
                                                if (!reader.IsDBNull(columnName.Key))
                                                {
                                                    var workValue = HealthCheckerExtensionMethods.GetDecimalSafe(reader, columnName.Key);
                                                    var workLimit = new Decimal(9999999999);

                                                    if (workValue != Decimal.Zero && HealthCheckerExtensionMethods.FieldValueIsGreater(reader, columnName.Key, workLimit))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("iwxtran", reader, string.Format("Field 'iwxtran.iu_exvat' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", workValue), "id", "Unique ID", rowLogIsUnique);
                                                        rowLogIsUnique = false;
                                                    }
                                                }
                                            break;

                                        case "iu_valdps":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DataTruncationErrorLOWER))
                                                if (!reader.IsDBNull(columnName.Key))
                                                {
                                                    var workValue = HealthCheckerExtensionMethods.GetDecimalSafe(reader, columnName.Key);
                                                    Decimal workLimit = 0;

                                                    if (workValue != Decimal.Zero && HealthCheckerExtensionMethods.FieldValueIsLess(reader, columnName.Key, workLimit))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("iwxtran", reader, string.Format("Field 'iwxtran.iu_valdps' value '{0}' is less than the allowed minimum value '0' that should be stored in the database field", workValue), "id", "Unique ID", rowLogIsUnique);
                                                        rowLogIsUnique = false;
                                                    }
                                                }

                                            if (DoCheckRule(HealthCheckerRuleTypes.DataTruncationErrorUPPER))
                                                if (!reader.IsDBNull(columnName.Key))
                                                {
                                                    var workValue = HealthCheckerExtensionMethods.GetDecimalSafe(reader, columnName.Key);
                                                    var workLimit = new Decimal(9);

                                                    if (workValue != Decimal.Zero && HealthCheckerExtensionMethods.FieldValueIsGreater(reader, columnName.Key, workLimit))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("iwxtran", reader, string.Format("Field 'iwxtran.iu_valdps' value '{0}' is greater than the allowed maximum value '9' that should be stored in the database field", workValue), "id", "Unique ID", rowLogIsUnique);
                                                        rowLogIsUnique = false;
                                                    }
                                                }
                                            break;

                                        case "iu_factor":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DataTruncationErrorLOWER))
                                                if (!reader.IsDBNull(columnName.Key))
                                                {
                                                    var workValue = HealthCheckerExtensionMethods.GetDecimalSafe(reader, columnName.Key);
                                                    var workLimit = new Decimal(-99999);

                                                    if (workValue != Decimal.Zero && HealthCheckerExtensionMethods.FieldValueIsLess(reader, columnName.Key, workLimit))
                                                    {
                                                        // iu_factor shares the discount range, -99999 to
                                                        // 999999, but logs errors instead of warnings.
                                                        HealthCheckerFeedback.LogTableError("iwxtran", reader, string.Format("Field 'iwxtran.iu_factor' value '{0}' is less than the allowed minimum value '-99999' that should be stored in the database field", workValue), "id", "Unique ID", rowLogIsUnique);
                                                        rowLogIsUnique = false;
                                                    }
                                                }

                                            if (DoCheckRule(HealthCheckerRuleTypes.DataTruncationErrorUPPER))
                                                if (!reader.IsDBNull(columnName.Key))
                                                {
                                                    var workValue = HealthCheckerExtensionMethods.GetDecimalSafe(reader, columnName.Key);
                                                    var workLimit = new Decimal(999999);

                                                    if (workValue != Decimal.Zero && HealthCheckerExtensionMethods.FieldValueIsGreater(reader, columnName.Key, workLimit))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("iwxtran", reader, string.Format("Field 'iwxtran.iu_factor' value '{0}' is greater than the allowed maximum value '999999' that should be stored in the database field", workValue), "id", "Unique ID", rowLogIsUnique);
                                                        rowLogIsUnique = false;
                                                    }
                                                }
                                            break;

                                        case "iu_ordisc":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DataTruncationErrorLOWER))
                                                if (!reader.IsDBNull(columnName.Key))
                                                {
                                                    var workValue = HealthCheckerExtensionMethods.GetDecimalSafe(reader, columnName.Key);
                                                    var workLimit = new Decimal(-99999);

                                                    if (workValue != Decimal.Zero && HealthCheckerExtensionMethods.FieldValueIsLess(reader, columnName.Key, workLimit))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("iwxtran", reader, string.Format("Field 'iwxtran.iu_ordisc' value '{0}' is less than the expected minimum value '-99999' for this field", workValue), "id", "Unique ID", rowLogIsUnique);
                                                        rowLogIsUnique = false;
                                                    }
                                                }

                                            if (DoCheckRule(HealthCheckerRuleTypes.DataTruncationErrorUPPER))
                                                if (!reader.IsDBNull(columnName.Key))
                                                {
                                                    var workValue = HealthCheckerExtensionMethods.GetDecimalSafe(reader, columnName.Key);
                                                    var workLimit = new Decimal(999999);

                                                    if (workValue != Decimal.Zero && HealthCheckerExtensionMethods.FieldValueIsGreater(reader, columnName.Key, workLimit))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("iwxtran", reader, string.Format("Field 'iwxtran.iu_ordisc' value '{0}' is greater than the expected maximum value '999999' for this field", workValue), "id", "Unique ID", rowLogIsUnique);
                                                        rowLogIsUnique = false;
                                                    }
                                                }
                                            break;

                                        case "iu_orprice":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DataTruncationErrorLOWER))
                                                if (!reader.IsDBNull(columnName.Key))
                                                {
                                                    var workValue = HealthCheckerExtensionMethods.GetDecimalSafe(reader, columnName.Key);
                                                    var workLimit = new Decimal(-999999999);

                                                    if (workValue != Decimal.Zero && HealthCheckerExtensionMethods.FieldValueIsLess(reader, columnName.Key, workLimit))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("iwxtran", reader, string.Format("Field 'iwxtran.iu_orprice' value '{0}' is less than the allowed minimum value '-999999999' that should be stored in the database field", workValue), "id", "Unique ID", rowLogIsUnique);
                                                        rowLogIsUnique = false;
                                                    }
                                                }

                                            if (DoCheckRule(HealthCheckerRuleTypes.DataTruncationErrorUPPER))
                                                if (!reader.IsDBNull(columnName.Key))
                                                {
                                                    var workValue = HealthCheckerExtensionMethods.GetDecimalSafe(reader, columnName.Key);
                                                    var workLimit = new Decimal(9999999999);

                                                    if (workValue != Decimal.Zero && HealthCheckerExtensionMethods.FieldValueIsGreater(reader, columnName.Key, workLimit))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("iwxtran", reader, string.Format("Field 'iwxtran.iu_orprice' value '{0}' is greater than the allowed maximum value '9999999999' that should be stored in the database field", workValue), "id", "Unique ID", rowLogIsUnique);
                                                        rowLogIsUnique = false;
                                                    }
                                                }
                                            break;
                                    }
                                }
                            }
                        }

                        // The reader is closed here only after the loop ends by running out of
                        // rows or by cancellation.
                        reader.Close();
                        reader = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.iwxtran,Summary,Invalid values");
                }

                // Check and report duplicate primary key values
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    // The start and end times are logged whenever the rule is on, even when
                    // cancellation, a pre-migration check or a missing id column skips the query.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.iwxtran,Summary,Duplicates");

                    // Duplicate ids are not checked during a pre-migration health check.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                        if (!IsPreMigrationHealthCheck)
                            if (fields.Contains("id"))
                            {
                                HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                                // An explicit cast of null stays null, so the null check below
                                // still applies. Each returned row is one id value that occurs
                                // more than once, not each duplicated record.
                                var reader = (OleDbDataReader)Database.GetDataReader("SELECT id, count(*) FROM iwxtran GROUP BY id HAVING count(*) > 1", "iwxtran", "");

                                if (reader != null)
                                {
                                    var rowNumber = 0;

                                    while (reader.Read())
                                    {
                                        // rowNumber == 0 is true for the first row and again after
                                        // every 100000 rows. For example, rows 1, 100001 and
                                        // 200001 pass true.
                                        HealthCheckerFeedback.LogTableError("iwxtran", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", rowNumber == 0);

                                        rowNumber++;
                                        if (rowNumber == 100000)
                                            rowNumber = 0;
                                    }

                                    reader.Close();
                                    reader = null;
                                }
                            }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.iwxtran,Summary,Duplicates");
                }

                // Check and report on orphaned records
                if (DoCheckRule(HealthCheckerRuleTypes.OrphanedRecords))
                {
                    // No start time is logged when the run is cancelled or iu_parent is missing.
                    // Only the table-level end time below is written in that case.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled)
                        if (fields.Contains("iu_parent"))
                        {
                            HealthCheckerFeedback.LogStartTime("DHC.Table.iwxtran,iwxhead,Orphans");
                            HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");

                            // If iwxhead has no id column, the join cannot be built, so the orphan
                            // query is skipped. The iwxhead start and end times are still logged.
                            var headFields = Database.GetAllFieldNames("iwxhead", "iwxtran");

                            if (headFields.Contains("id"))
                            {
                                // This returns iwxtran rows whose iu_parent has no matching
                                // iwxhead.id. A parent value of 0 is excluded, so rows with no
                                // parent are not reported as orphans. The query is written in
                                // Visual FoxPro SQL syntax (RecNo(), IsNull, ==, !=), and RecNo()
                                // gives each logged row its record number.
                                var readerOrphans = (OleDbDataReader)Database.GetDataReader("SELECT RecNo() as recno, child.* FROM iwxtran child LEFT OUTER JOIN iwxhead parent on child.iu_parent == parent.id where IsNull(parent.id) and (child.iu_parent != 0) ", "iwxtran", "");

                                if (readerOrphans != null)
                                {
                                    var rowsProcessed = 0;

                                    while (readerOrphans.Read())
                                    {
                                        // The uniqueness flag is true for the first orphan and
                                        // after every 100000 orphans, the same as the duplicate
                                        // pass.
                                        HealthCheckerFeedback.LogTableError("iwxtran", readerOrphans, "Referential integrity issue. No matching record can be found in 'iwxhead' for foreign key '" + readerOrphans["iu_parent"].ToKeyDisplayText() + "'", "id", "Unique ID", rowsProcessed == 0);

                                        rowsProcessed++;
                                        if (rowsProcessed == 100000)
                                            rowsProcessed = 0;
                                    }
                                    readerOrphans.Close();
                                    readerOrphans = null;
                                }
                            }

                            HealthCheckerFeedback.LogEndTime("DHC.Table.iwxtran,iwxhead,Orphans");
                        }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.iwxtran,Orphans");
                }
            }

            // This closes the phase opened at the start. It runs whether or not the table exists
            // or any pass ran.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
