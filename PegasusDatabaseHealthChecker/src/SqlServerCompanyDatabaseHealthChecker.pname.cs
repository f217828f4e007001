/*
 * Checks every row of the pname table and reports invalid values, duplicate keys and orphaned
 * foreign keys through HealthCheckerFeedback, with each kind of check switched on or off by
 * DoCheckRule. The work runs in three passes that share one array of field names read at the
 * start. First a full SELECT * scan tests unreadable numeric values, out-of-range dates and
 * per-column rules. Then GROUP BY queries look for duplicate keys, and LEFT OUTER JOIN queries
 * against five parent tables find foreign keys with no match. Each pass opens its own
 * SqlDataReader and closes it before the next pass. Cancellation is tested before every row of the
 * scan, but only before each query in the later passes.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        #region Table: pname - Accounts (PL)

        /// <summary>
        /// Runs every enabled check on pname between LogPhaseStart and LogPhaseEnd. It returns
        /// nothing: each finding goes to HealthCheckerFeedback, and one row can produce several
        /// findings, one for each rule it fails. When the table does not exist, only the phase
        /// start and end are logged.
        /// </summary>
        private void ValidateTable_pname()
        {
            // The phase is started before the existence test, so a missing table still yields a
            // start and end pair with no findings between them.
            HealthCheckerFeedback.LogPhaseStart("Table pname", "pname", "Accounts (PL)");

            if (Database.DoesTableExist("pname"))
            {
                // These names are read once and reused by every later pass. Each Contains test
                // against this array decides whether a check applies, so a column missing from the
                // table skips its checks instead of making a query fail.
                string[] fields = Database.GetAllFieldNames("pname");

                List<string> fieldsKey = new List<string>();
                // Columns listed here are read by name at the start of each row, so a value the
                // reader cannot convert is caught and reported before the typed reads in the
                // switch. The list stays empty when the ValueOverflow rule is off, and each of the
                // eight entries also needs its column to exist.
                if (DoCheckRule(HealthCheckerRuleTypes.ValueOverflow) && fields.Contains("id")) fieldsKey.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.ValueOverflow) && fields.Contains("pn_trnover")) fieldsKey.Add("pn_trnover");
                if (DoCheckRule(HealthCheckerRuleTypes.ValueOverflow) && fields.Contains("pn_currbal")) fieldsKey.Add("pn_currbal");
                if (DoCheckRule(HealthCheckerRuleTypes.ValueOverflow) && fields.Contains("pn_crlim")) fieldsKey.Add("pn_crlim");
                if (DoCheckRule(HealthCheckerRuleTypes.ValueOverflow) && fields.Contains("pn_ordrbal")) fieldsKey.Add("pn_ordrbal");
                if (DoCheckRule(HealthCheckerRuleTypes.ValueOverflow) && fields.Contains("pn_nextpay")) fieldsKey.Add("pn_nextpay");
                if (DoCheckRule(HealthCheckerRuleTypes.ValueOverflow) && fields.Contains("pn_pomatch")) fieldsKey.Add("pn_pomatch");
                if (DoCheckRule(HealthCheckerRuleTypes.ValueOverflow) && fields.Contains("pn_adjsvmt")) fieldsKey.Add("pn_adjsvmt");

                // Each entry pairs the column's position in fields with its name. The position is
                // later passed to the reader as an ordinal, which relies on GetAllFieldNames
                // returning names in the same order as the columns of SELECT * in the scan.
                // Entries are added only when ValidDateRange is on.
                List<KeyValuePair<int, string>> fieldsExpected = new List<KeyValuePair<int, string>>();
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDateRange) && fields.Contains("datecreated")) fieldsExpected.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDateRange) && fields.Contains("datemodified")) fieldsExpected.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDateRange) && fields.Contains("pn_lastinv")) fieldsExpected.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("pn_lastinv"), "pn_lastinv"));
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDateRange) && fields.Contains("pn_lastpay")) fieldsExpected.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("pn_lastpay"), "pn_lastpay"));
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDateRange) && fields.Contains("pn_lupdate")) fieldsExpected.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("pn_lupdate"), "pn_lupdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.ValidDateRange) && fields.Contains("pn_fcreate")) fieldsExpected.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("pn_fcreate"), "pn_fcreate"));

                // Unlike the two lists above, these 16 entries are added whenever the column
                // exists, whatever the rules; each switch case tests its own rule instead. As a
                // result, this list is non-empty, and the scan below runs, whenever any of these
                // columns is present.
                List<KeyValuePair<int, string>> fieldsNumerical = new List<KeyValuePair<int, string>>();
                if (fields.Contains("id")) fieldsNumerical.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("id"), "id"));
                if (fields.Contains("datecreated")) fieldsNumerical.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datecreated"), "datecreated"));
                if (fields.Contains("datemodified")) fieldsNumerical.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("datemodified"), "datemodified"));
                if (fields.Contains("state")) fieldsNumerical.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("state"), "state"));
                if (fields.Contains("pn_account")) fieldsNumerical.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("pn_account"), "pn_account"));
                if (fields.Contains("pn_name")) fieldsNumerical.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("pn_name"), "pn_name"));
                if (fields.Contains("pn_trnover")) fieldsNumerical.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("pn_trnover"), "pn_trnover"));
                if (fields.Contains("pn_currbal")) fieldsNumerical.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("pn_currbal"), "pn_currbal"));
                if (fields.Contains("pn_crlim")) fieldsNumerical.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("pn_crlim"), "pn_crlim"));
                if (fields.Contains("pn_ordrbal")) fieldsNumerical.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("pn_ordrbal"), "pn_ordrbal"));
                if (fields.Contains("pn_paymeth")) fieldsNumerical.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("pn_paymeth"), "pn_paymeth"));
                if (fields.Contains("pn_nextpay")) fieldsNumerical.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("pn_nextpay"), "pn_nextpay"));
                if (fields.Contains("pn_pomatch")) fieldsNumerical.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("pn_pomatch"), "pn_pomatch"));
                if (fields.Contains("pn_bic")) fieldsNumerical.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("pn_bic"), "pn_bic"));
                if (fields.Contains("pn_iban")) fieldsNumerical.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("pn_iban"), "pn_iban"));
                if (fields.Contains("pn_adjsvmt")) fieldsNumerical.Add(new KeyValuePair<int, string>(fields.GetArrayIndex("pn_adjsvmt"), "pn_adjsvmt"));

                // The full scan runs only when at least one list has work. A table with none of
                // the listed columns goes straight to the duplicate and orphan passes.
                if (fieldsKey.Count > 0 || fieldsExpected.Count > 0 || fieldsNumerical.Count > 0)
                {
                    // This phase message is logged once before the scan; the numbered batch
                    // messages come later from inside the key-field loop.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                                        
                    // This label must match the one given to LogEndTime after the scan, and that
                    // call is reached even when the reader comes back null.
                    HealthCheckerFeedback.LogStartTime("DHC.Table.pname,Summary,Invalid values");
                    
                    // Every column of every row is fetched, so the cost grows with the table.
                    // Columns are then accessed both by name and by the ordinals stored in the
                    // lists above.
                    SqlDataReader reader = Database.GetDataReader("SELECT * FROM [pname]", "pname");
                    // A null reader skips the scan but still falls through to LogEndTime.
                    if (reader != null)
                    {
                        // In this scan, commitThresholdCounter only numbers the progress batches,
                        // and readThresholdCounter counts key-field reads, not rows.
                        int commitThresholdCounter = 0;
                        int readThresholdCounter = 0;
                        // okToAlter starts true and is only ever set to false during the scan,
                        // never back to true. So among the key-field and rule findings, only the
                        // first one logged in the whole scan receives true, and every later one
                        // receives false. Date findings pass a literal true instead.
                        bool okToAlter = true;
                        string fieldValue = string.Empty;

                        // Cancellation is tested before each row, so a cancelled run stops between
                        // rows and still closes the reader and logs the end time.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && reader.Read())
                        {
                            // This list is rebuilt for each row. It holds the key fields whose
                            // read failed with InvalidOperationException in this row. The switch
                            // below skips those columns, so an unreadable value is not read again
                            // through a typed getter.
                            List<string> fieldsKeyNotNull = new List<string>();
                                                           
                            foreach (string fieldName in fieldsKey)
                            {
                                try
                                {
                                    // Indexing by name and calling ToString makes the reader
                                    // convert the stored value, so a value it cannot represent
                                    // throws here rather than in the typed checks further down.
                                    fieldValue = reader[fieldName].ToString();
                                }
                                catch (InvalidOperationException exn)
                                {
                                    // Only this message prefix gets the too-large wording; any
                                    // other InvalidOperationException is reported with its own
                                    // message. Both branches pass the current okToAlter before it
                                    // is cleared.
                                    if (exn.Message.StartsWith("The provider could not determine the Decimal value"))
                                    {
                                        HealthCheckerFeedback.LogTableError("pname", reader, "Cannot read value from 'pname." + fieldName + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "pn_account", "Account", okToAlter);
                                    }
                                    else
                                    {
                                        HealthCheckerFeedback.LogTableError("pname", reader, "Cannot read value from 'pname." + fieldName + "'. Reason: " + exn.Message + ".", "pn_account", "Account", okToAlter);
                                    }
                                                                            
                                    // Marking the field here keeps the switch from running its
                                    // checks on a value already known to be unreadable in this
                                    // row.
                                    fieldsKeyNotNull.Add(fieldName);
                                    okToAlter = false;
                                }
                                catch (Exception exn)
                                {
                                    // Any other exception is reported too, but the field is not
                                    // added to fieldsKeyNotNull, so its numeric checks in the
                                    // switch still run for this row.
                                    HealthCheckerFeedback.LogTableError("pname", reader, "Cannot read value from 'pname." + fieldName + "'. Reason: " + exn.Message + ".", "pn_account", "Account", okToAlter);
                                    okToAlter = false;
                                }

                                // The counter rises once per key field per row. With all eight key
                                // fields present, the batch message appears every 12,500 rows,
                                // since 8 × 12,500 = 100,000 reads.
                                readThresholdCounter++;
                                if (readThresholdCounter == 100000)
                                {
                                    //Reset the counter                                        
                                    commitThresholdCounter++;
                                    // The read counter returns to zero after each message, while
                                    // the batch number keeps rising 1, 2, 3 across the whole scan.
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", commitThresholdCounter));
                                    readThresholdCounter = 0;
                                }                                   
                            }

                            // Nulls are skipped here, so an empty date is caught only by the
                            // datecreated and datemodified cases in the switch, and only when
                            // DataIntegrity is on.
                            foreach (KeyValuePair<int, string> fieldInfo in fieldsExpected)
                            {
                                // The null test with the stored ordinal comes first because
                                // GetDateTime on a database null throws in SqlDataReader.
                                if (!reader.IsDBNull(fieldInfo.Key))
                                {
                                    // Dates in 1899 or later are accepted without comment; only
                                    // earlier years reach the two outcomes below.
                                    if (reader.GetDateTime(fieldInfo.Key).Year < 1899)
                                    {
                                        DateTime fieldDate = reader.GetDateTime(fieldInfo.Key);
                                        // 1753 is the first year the SQL Server datetime type can
                                        // hold. For example, a date in 1752 is logged as an error,
                                        // one in 1850 as a warning, and one in 1899 is not logged
                                        // at all.
                                        if (fieldDate.Year < 1753)
                                        {
                                            // These findings name the id column with the label
                                            // 'Unique ID' and pass true as the last argument. The
                                            // other row checks pass pn_account and okToAlter
                                            // instead.
                                            HealthCheckerFeedback.LogTableError("pname", reader, "Invalid date '" + fieldDate.ToString("dd/MM/yyyy") + "' in field '" + fieldInfo.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                        }
                                        else
                                        {
                                            // Years 1753 to 1898 give a warning rather than an
                                            // error.
                                            HealthCheckerFeedback.LogTableWarning("pname", reader, "Suspect date '" + fieldDate.ToString("dd/MM/yyyy") + "' in field '" + fieldInfo.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                        }
                                    }
                                }
                            }
                            
                            //Data validation depends on the record state
                            bool isDeleted = (fields.Contains("state") && reader["state"].ToString() == "2");

                            // isDeleted is computed just above from a state value whose text is
                            // "2". It turns each missing-value finding in the first six cases into
                            // a warning instead of an error; range, code and pattern findings are
                            // not affected. When the table has no state column, every row counts
                            // as not deleted.
                            foreach (KeyValuePair<int, string> fieldInfo in fieldsNumerical)
                            {
                                // Skips columns whose key read failed in this row. Only the
                                // overflow-checked key columns can ever be in that list.
                                if (!fieldsKeyNotNull.Contains(fieldInfo.Value))
                                {
                                    // The switch is keyed on the column name, so a name added to
                                    // fieldsNumerical without a matching case is passed over
                                    // without any check.
                                    switch (fieldInfo.Value)
                                    {
                                        case "id":
                                            // Each case tests its own rule before reading the
                                            // column. With DataIntegrity off, the first six cases
                                            // do nothing and never touch the reader.
                                            if (DoCheckRule(HealthCheckerRuleTypes.DataIntegrity))
                                            {
                                                // && binds tighter than ||, so a null id is always
                                                // flagged, but an id of zero is flagged only when
                                                // this is not a pre-migration check. For example, id
                                                // 0 in a pre-migration run gives no finding, while
                                                // id NULL gives one.
                                                if (reader.IsDBNull(fieldInfo.Key) || reader.GetInt32Safe(fieldInfo.Key) == 0 && !IsPreMigrationHealthCheck)
                                                {
                                                    if (isDeleted)
                                                        HealthCheckerFeedback.LogTableWarning("pname", reader, "Field 'pname.id' value is empty but should have a value", "pn_account", "Account", okToAlter);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("pname", reader, "Field 'pname.id' value is empty but should have a value", "pn_account", "Account", okToAlter);
                                                    // The flag is cleared after the log call, so this
                                                    // finding itself still received the earlier value.
                                                    okToAlter = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DataIntegrity))
                                            {
                                                // A date equal to VariantBlankDate counts as
                                                // missing, just like a database null.
                                                if (reader.IsDBNull(fieldInfo.Key) || reader.GetDateTime(fieldInfo.Key) == this.VariantBlankDate)
                                                {
                                                    if (isDeleted)
                                                        HealthCheckerFeedback.LogTableWarning("pname", reader, "Field 'pname.datecreated' value is empty but should have a value", "pn_account", "Account", okToAlter);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("pname", reader, "Field 'pname.datecreated' value is empty but should have a value", "pn_account", "Account", okToAlter);
                                                    okToAlter = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DataIntegrity))
                                            {
                                                // This uses the same rule as datecreated: null or
                                                // VariantBlankDate counts as missing.
                                                if (reader.IsDBNull(fieldInfo.Key) || reader.GetDateTime(fieldInfo.Key) == this.VariantBlankDate)
                                                {
                                                    if (isDeleted)
                                                        HealthCheckerFeedback.LogTableWarning("pname", reader, "Field 'pname.datemodified' value is empty but should have a value", "pn_account", "Account", okToAlter);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("pname", reader, "Field 'pname.datemodified' value is empty but should have a value", "pn_account", "Account", okToAlter);
                                                    okToAlter = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DataIntegrity))
                                            {
                                                // A state of 0 counts as missing. Here state is read
                                                // as a 16-bit number, while isDeleted compares its
                                                // text with "2".
                                                if (reader.IsDBNull(fieldInfo.Key) || reader.GetInt16Safe(fieldInfo.Key) == 0)
                                                {
                                                    if (isDeleted)
                                                        HealthCheckerFeedback.LogTableWarning("pname", reader, "Field 'pname.state' value is empty but should have a value", "pn_account", "Account", okToAlter);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("pname", reader, "Field 'pname.state' value is empty but should have a value", "pn_account", "Account", okToAlter);
                                                    okToAlter = false;
                                                }
                                            }
                                            break;
                                        case "pn_account":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DataIntegrity))
                                            {
                                                // Null and an empty string from GetStringSafe both
                                                // count as a missing account.
                                                if (reader.IsDBNull(fieldInfo.Key) || reader.GetStringSafe(fieldInfo.Key) == "")
                                                {
                                                    if (isDeleted)
                                                        HealthCheckerFeedback.LogTableWarning("pname", reader, "Field 'pname.pn_account' value is empty but should have a value", "pn_account", "Account", okToAlter);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("pname", reader, "Field 'pname.pn_account' value is empty but should have a value", "pn_account", "Account", okToAlter);
                                                    okToAlter = false;
                                                }
                                            }
                                            break;
                                        case "pn_name":
                                            if (DoCheckRule(HealthCheckerRuleTypes.DataIntegrity))
                                            {
                                                // The same missing-value rule as pn_account applies
                                                // to pn_name.
                                                if (reader.IsDBNull(fieldInfo.Key) || reader.GetStringSafe(fieldInfo.Key) == "")
                                                {
                                                    if (isDeleted)
                                                        HealthCheckerFeedback.LogTableWarning("pname", reader, "Field 'pname.pn_name' value is empty but should have a value", "pn_account", "Account", okToAlter);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("pname", reader, "Field 'pname.pn_name' value is empty but should have a value", "pn_account", "Account", okToAlter);
                                                    okToAlter = false;
                                                }
                                            }
                                            break;
                                        case "pn_trnover":
                                            // Zero is never range-tested, because of the
                                            // fieldvalue != 0 guard in each range check.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueRangeMinimum))
                                            {
                                                if (!reader.IsDBNull(fieldInfo.Key))
                                                {
                                                    Decimal fieldvalue = reader.GetDecimalSafe(fieldInfo.Key);
                                                    // The minimum has twelve nines and the maximum below
                                                    // has thirteen, so the span is not symmetric. For
                                                    // example, -999,999,999,999 passes and
                                                    // -1,000,000,000,000 is flagged.
                                                    Decimal fieldvalueExpectedMinimum = -999999999999L;
                                                    // The bound comparison reads the column through
                                                    // FieldValueIsLess rather than comparing fieldvalue;
                                                    // fieldvalue is used only for the zero guard and the
                                                    // message text.
                                                    if (fieldvalue != 0 && reader.FieldValueIsLess(fieldInfo.Key, fieldvalueExpectedMinimum))
                                                    {
                                                        //WARNING: Opera update functionality will trap this anomaly and deal with it before updating the database tables using data from SQL Server instances
                                                        HealthCheckerFeedback.LogTableWarning("pname", reader, "Field 'pname.pn_trnover' value '" + fieldvalue + "' is less than the expected minimum value '" + fieldvalueExpectedMinimum + "' for this field", "pn_account", "Account", okToAlter);
                                                        okToAlter = false;
                                                    }
                                                }
                                            }

                                            // The maximum test runs independently of the minimum
                                            // test, so both run when both rules are on, though one
                                            // value can fail at most one of them.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueRangeMaximum))
                                            {
                                                if (!reader.IsDBNull(fieldInfo.Key))
                                                {
                                                    Decimal fieldvalue = reader.GetDecimalSafe(fieldInfo.Key);
                                                    // For example, 9,999,999,999,999 passes and
                                                    // 10,000,000,000,000 is logged as a warning.
                                                    Decimal fieldvalueExpectedMaximum = 9999999999999L;
                                                    if (fieldvalue != 0 && reader.FieldValueIsGreater(fieldInfo.Key, fieldvalueExpectedMaximum))
                                                    {
                                                        //WARNING: Opera update functionality will trap this anomaly and deal with it before updating the database tables using data from SQL Server instances
                                                        HealthCheckerFeedback.LogTableWarning("pname", reader, "Field 'pname.pn_trnover' value '" + fieldvalue + "' is greater than the expected maximum value '" + fieldvalueExpectedMaximum + "' for this field", "pn_account", "Account", okToAlter);
                                                        okToAlter = false;
                                                    }
                                                }
                                            }     
                                            break;
                                        case "pn_currbal":
                                            // pn_currbal uses the same bounds and the same warning
                                            // level as pn_trnover.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueRangeMinimum))
                                            {
                                                if (!reader.IsDBNull(fieldInfo.Key))
                                                {
                                                    Decimal fieldvalue = reader.GetDecimalSafe(fieldInfo.Key);
                                                    Decimal fieldvalueExpectedMinimum = -999999999999L;
                                                    if (fieldvalue != 0 && reader.FieldValueIsLess(fieldInfo.Key, fieldvalueExpectedMinimum))
                                                    {
                                                        //WARNING: Opera update functionality will trap this anomaly and deal with it before updating the database tables using data from SQL Server instances
                                                        HealthCheckerFeedback.LogTableWarning("pname", reader, "Field 'pname.pn_currbal' value '" + fieldvalue + "' is less than the expected minimum value '" + fieldvalueExpectedMinimum + "' for this field", "pn_account", "Account", okToAlter);
                                                        okToAlter = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueRangeMaximum))
                                            {
                                                if (!reader.IsDBNull(fieldInfo.Key))
                                                {
                                                    Decimal fieldvalue = reader.GetDecimalSafe(fieldInfo.Key);
                                                    Decimal fieldvalueExpectedMaximum = 9999999999999L;
                                                    if (fieldvalue != 0 && reader.FieldValueIsGreater(fieldInfo.Key, fieldvalueExpectedMaximum))
                                                    {
                                                        //WARNING: Opera update functionality will trap this anomaly and deal with it before updating the database tables using data from SQL Server instances
                                                        HealthCheckerFeedback.LogTableWarning("pname", reader, "Field 'pname.pn_currbal' value '" + fieldvalue + "' is greater than the expected maximum value '" + fieldvalueExpectedMaximum + "' for this field", "pn_account", "Account", okToAlter);
                                                        okToAlter = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "pn_crlim":
                                            // pn_crlim has much tighter bounds and reports errors
                                            // rather than warnings. Accepted values run from
                                            // -9,999,999 to 99,999,999, with zero never tested.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueRangeMinimum))
                                            {
                                                if (!reader.IsDBNull(fieldInfo.Key))
                                                {
                                                    Decimal fieldvalue = reader.GetDecimalSafe(fieldInfo.Key);
                                                    Decimal fieldvalueExpectedMinimum = -9999999;
                                                    if (fieldvalue != 0 && reader.FieldValueIsLess(fieldInfo.Key, fieldvalueExpectedMinimum))
                                                    {
                                                        //ERROR: Opera update functionality will **not** trap this anomaly
                                                        HealthCheckerFeedback.LogTableError("pname", reader, "Field 'pname.pn_crlim' value '" + fieldvalue + "' is less than the allowed minimum value '" + fieldvalueExpectedMinimum + "' that should be stored in the database field", "pn_account", "Account", okToAlter);
                                                        okToAlter = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueRangeMaximum))
                                            {
                                                if (!reader.IsDBNull(fieldInfo.Key))
                                                {
                                                    Decimal fieldvalue = reader.GetDecimalSafe(fieldInfo.Key);
                                                    // For example, a value of 99,999,999 passes and
                                                    // 100,000,000 is logged as an error.
                                                    Decimal fieldvalueExpectedMaximum = 99999999;
                                                    if (fieldvalue != 0 && reader.FieldValueIsGreater(fieldInfo.Key, fieldvalueExpectedMaximum))
                                                    {
                                                        //ERROR: Opera update functionality will **not** trap this anomaly
                                                        HealthCheckerFeedback.LogTableError("pname", reader, "Field 'pname.pn_crlim' value '" + fieldvalue + "' is greater than the allowed maximum value '" + fieldvalueExpectedMaximum + "' that should be stored in the database field", "pn_account", "Account", okToAlter);
                                                        okToAlter = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "pn_ordrbal":
                                            // pn_ordrbal repeats the pn_trnover bounds and
                                            // warnings.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueRangeMinimum))
                                            {
                                                if (!reader.IsDBNull(fieldInfo.Key))
                                                {
                                                    Decimal fieldvalue = reader.GetDecimalSafe(fieldInfo.Key);
                                                    Decimal fieldvalueExpectedMinimum = -999999999999L;
                                                    if (fieldvalue != 0 && reader.FieldValueIsLess(fieldInfo.Key, fieldvalueExpectedMinimum))
                                                    {
                                                        //WARNING: Opera update functionality will trap this anomaly and deal with it before updating the database tables using data from SQL Server instances
                                                        HealthCheckerFeedback.LogTableWarning("pname", reader, "Field 'pname.pn_ordrbal' value '" + fieldvalue + "' is less than the expected minimum value '" + fieldvalueExpectedMinimum + "' for this field", "pn_account", "Account", okToAlter);
                                                        okToAlter = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueRangeMaximum))
                                            {
                                                if (!reader.IsDBNull(fieldInfo.Key))
                                                {
                                                    Decimal fieldvalue = reader.GetDecimalSafe(fieldInfo.Key);
                                                    Decimal fieldvalueExpectedMaximum = 9999999999999L;
                                                    if (fieldvalue != 0 && reader.FieldValueIsGreater(fieldInfo.Key, fieldvalueExpectedMaximum))
                                                    {
                                                        //WARNING: Opera update functionality will trap this anomaly and deal with it before updating the database tables using data from SQL Server instances
                                                        HealthCheckerFeedback.LogTableWarning("pname", reader, "Field 'pname.pn_ordrbal' value '" + fieldvalue + "' is greater than the expected maximum value '" + fieldvalueExpectedMaximum + "' for this field", "pn_account", "Account", okToAlter);
                                                        okToAlter = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "pn_paymeth":
                                            // Only the three single letters are accepted. The
                                            // comparison is ordinal, so a lower-case 'b' is
                                            // reported.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExpectedValue))
                                            {
                                                if (!reader.IsDBNull(fieldInfo.Key))
                                                {
                                                    string fieldvalue = reader.GetStringSafe(fieldInfo.Key);
                                                    if (fieldvalue != "B" && fieldvalue != "C" && fieldvalue != "H")
                                                    {
                                                        // An unrecognized code is a warning rather than an
                                                        // error.
                                                        HealthCheckerFeedback.LogTableWarning("pname", reader, "Unrecognized code '" + (fieldvalue).ToKeyDisplayText() + "' in field 'pname." + fieldInfo.Value + "'. Recognized codes are 'B, C, H'", "pn_account", "Account", okToAlter);
                                                        okToAlter = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "pn_nextpay":
                                            // pn_nextpay accepts -9,999 to 99,999; a value past
                                            // either bound is an error, and zero is skipped.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueRangeMinimum))
                                            {
                                                if (!reader.IsDBNull(fieldInfo.Key))
                                                {
                                                    Decimal fieldvalue = reader.GetDecimalSafe(fieldInfo.Key);
                                                    // For example, -10,000 is an error and -9,999
                                                    // passes.
                                                    Decimal fieldvalueExpectedMinimum = -9999;
                                                    if (fieldvalue != 0 && reader.FieldValueIsLess(fieldInfo.Key, fieldvalueExpectedMinimum))
                                                    {
                                                        //ERROR: Opera update functionality will **not** trap this anomaly
                                                        HealthCheckerFeedback.LogTableError("pname", reader, "Field 'pname.pn_nextpay' value '" + fieldvalue + "' is less than the allowed minimum value '" + fieldvalueExpectedMinimum + "' that should be stored in the database field", "pn_account", "Account", okToAlter);
                                                        okToAlter = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueRangeMaximum))
                                            {
                                                if (!reader.IsDBNull(fieldInfo.Key))
                                                {
                                                    Decimal fieldvalue = reader.GetDecimalSafe(fieldInfo.Key);
                                                    // For example, 100,000 is an error and 99,999
                                                    // passes.
                                                    Decimal fieldvalueExpectedMaximum = 99999;
                                                    if (fieldvalue != 0 && reader.FieldValueIsGreater(fieldInfo.Key, fieldvalueExpectedMaximum))
                                                    {
                                                        //ERROR: Opera update functionality will **not** trap this anomaly
                                                        HealthCheckerFeedback.LogTableError("pname", reader, "Field 'pname.pn_nextpay' value '" + fieldvalue + "' is greater than the allowed maximum value '" + fieldvalueExpectedMaximum + "' that should be stored in the database field", "pn_account", "Account", okToAlter);
                                                        okToAlter = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "pn_pomatch":
                                            // pn_pomatch is tested three ways. The code test flags
                                            // anything outside 1 to 5, including 0, while the
                                            // range tests skip 0 and accept values up to 9. For
                                            // example, 7 gives only an unrecognized-code warning,
                                            // 12 gives that warning plus a maximum error, and 0
                                            // gives only the warning.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExpectedValue))
                                            {
                                                if (!reader.IsDBNull(fieldInfo.Key))
                                                {
                                                    decimal fieldvalue = reader.GetDecimalSafe(fieldInfo.Key);
                                                    // Decimal equality ignores trailing zeros, so 1.0M
                                                    // matches a stored 1 or 1.00.
                                                    if (fieldvalue != 1.0M && fieldvalue != 2.0M && fieldvalue != 3.0M && fieldvalue != 4.0M && fieldvalue != 5.0M)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pname", reader, "Unrecognized code '" + (fieldvalue).ToKeyDisplayText() + "' in field 'pname." + fieldInfo.Value + "'. Recognized codes are '1, 2, 3, 4, 5'", "pn_account", "Account", okToAlter);
                                                        okToAlter = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueRangeMinimum))
                                            {
                                                if (!reader.IsDBNull(fieldInfo.Key))
                                                {
                                                    Decimal fieldvalue = reader.GetDecimalSafe(fieldInfo.Key);
                                                    // A minimum of 0 combined with the != 0 guard means
                                                    // only negative values reach this error.
                                                    Decimal fieldvalueExpectedMinimum = 0;
                                                    if (fieldvalue != 0 && reader.FieldValueIsLess(fieldInfo.Key, fieldvalueExpectedMinimum))
                                                    {
                                                        //ERROR: Opera update functionality will **not** trap this anomaly
                                                        HealthCheckerFeedback.LogTableError("pname", reader, "Field 'pname.pn_pomatch' value '" + fieldvalue + "' is less than the allowed minimum value '" + fieldvalueExpectedMinimum + "' that should be stored in the database field", "pn_account", "Account", okToAlter);
                                                        okToAlter = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueRangeMaximum))
                                            {
                                                if (!reader.IsDBNull(fieldInfo.Key))
                                                {
                                                    Decimal fieldvalue = reader.GetDecimalSafe(fieldInfo.Key);
                                                    // 9 is above the largest recognized code 5, so
                                                    // values 6 to 9 produce only the unrecognized-code
                                                    // warning.
                                                    Decimal fieldvalueExpectedMaximum = 9;
                                                    if (fieldvalue != 0 && reader.FieldValueIsGreater(fieldInfo.Key, fieldvalueExpectedMaximum))
                                                    {
                                                        //ERROR: Opera update functionality will **not** trap this anomaly
                                                        HealthCheckerFeedback.LogTableError("pname", reader, "Field 'pname.pn_pomatch' value '" + fieldvalue + "' is greater than the allowed maximum value '" + fieldvalueExpectedMaximum + "' that should be stored in the database field", "pn_account", "Account", okToAlter);
                                                        okToAlter = false;
                                                    }
                                                }                                                    
                                            }                                                
                                            break;
                                        case "pn_bic":
                                            // A null or empty BIC is skipped; any other value must
                                            // match the pattern below.
                                            if (DoCheckRule(HealthCheckerRuleTypes.Pattern))
                                            {
                                                if (!reader.IsDBNull(fieldInfo.Key))
                                                {
                                                    string fieldvalue = reader.GetStringSafe(fieldInfo.Key); 

                                                    //  The swift/banking code (BIC) consists of 11 characters of the form:
                                                    //  Part    Character Positions         Characters
                                                    //  Bank    1 - 4                       (user-assigned code)
                                                    //  Country 5 & 6                       (official country code, see ISO 3166-1)
                                                    //  Location    7 & 8                   (location identification -test/logical terminal)
                                                    //  Branch  9 - 11 (optional)           (user-assigned code, "XXX" for primary)

                                                    if (!string.IsNullOrEmpty(fieldvalue))
                                                    {
                                                        // The pattern is six letters, then one letter or a
                                                        // digit from 2 to 9, then any letter except O or any
                                                        // digit, then an optional group of exactly three
                                                        // letters or digits, then any trailing spaces. For
                                                        // example, 'ABCDGB2L' and 'ABCDGB2LXXX' match,
                                                        // 'ABCDGB1L' fails on the digit 1, and 'abcdgb2l'
                                                        // fails because the match is case-sensitive.
                                                        if (!Regex.IsMatch(fieldvalue, @"^[A-Z]{6,6}[A-Z2-9][A-NP-Z0-9]([A-Z0-9]{3,3}){0,1} *$"))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("pname", reader, "Field 'pname.pn_bic' value '" + fieldvalue + "' does not match the expected pattern for this field", "pn_account", "Account", okToAlter);
                                                            okToAlter = false;
                                                        }
                                                    }
                                                }
                                            }
                                            break;
                                        case "pn_iban":
                                            if (DoCheckRule(HealthCheckerRuleTypes.Pattern))
                                            {
                                                if (!reader.IsDBNull(fieldInfo.Key))
                                                {
                                                    string fieldvalue = reader.GetStringSafe(fieldInfo.Key);

                                                    // As for pn_bic, an empty IBAN is skipped.
                                                    if (!string.IsNullOrEmpty(fieldvalue))
                                                    {
                                                        // Only the shape is tested: two upper-case letters,
                                                        // two digits, then 1 to 30 letters or digits in
                                                        // either case, then optional trailing spaces. That
                                                        // gives 5 to 34 significant characters. For example,
                                                        // 'GB12ABCD1234' matches, while 'gb12ABCD1234' fails
                                                        // on the lower-case prefix.
                                                        if (!Regex.IsMatch(fieldvalue, @"^[A-Z]{2,2}[0-9]{2,2}[a-zA-Z0-9]{1,30} *$"))
                                                        {
                                                            HealthCheckerFeedback.LogTableWarning("pname", reader, "Field 'pname.pn_iban' value '" + fieldvalue + "' does not match the expected pattern for this field", "pn_account", "Account", okToAlter);
                                                            okToAlter = false;
                                                        }
                                                    }                                                        
                                                }
                                            }
                                            break;
                                        case "pn_adjsvmt":
                                            // pn_adjsvmt recognizes codes 0 and 1. A value such as
                                            // 5 gives only an unrecognized-code warning, while 10
                                            // also exceeds the range maximum of 9 and adds an
                                            // error.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ExpectedValue))
                                            {
                                                if (!reader.IsDBNull(fieldInfo.Key))
                                                {
                                                    decimal fieldvalue = reader.GetDecimalSafe(fieldInfo.Key);
                                                    // Here 0 is a recognized code, unlike for
                                                    // pn_pomatch.
                                                    if (fieldvalue != 0 && fieldvalue != 1.0M)
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("pname", reader, "Unrecognized code '" + (fieldvalue).ToKeyDisplayText() + "' in field 'pname." + fieldInfo.Value + "'. Recognized codes are '0, 1'", "pn_account", "Account", okToAlter);
                                                        okToAlter = false;
                                                    }
                                                }
                                            }

                                            // As for pn_pomatch, a minimum of 0 together with the
                                            // zero guard means only negative values become range
                                            // errors.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueRangeMinimum))
                                            {
                                                if (!reader.IsDBNull(fieldInfo.Key))
                                                {
                                                    Decimal fieldvalue = reader.GetDecimalSafe(fieldInfo.Key);
                                                    Decimal fieldvalueExpectedMinimum = 0;
                                                    if (fieldvalue != 0 && reader.FieldValueIsLess(fieldInfo.Key, fieldvalueExpectedMinimum))
                                                    {
                                                        //ERROR: Opera update functionality will **not** trap this anomaly
                                                        HealthCheckerFeedback.LogTableError("pname", reader, "Field 'pname.pn_adjsvmt' value '" + fieldvalue + "' is less than the allowed minimum value '" + fieldvalueExpectedMinimum + "' that should be stored in the database field", "pn_account", "Account", okToAlter);
                                                        okToAlter = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueRangeMaximum))
                                            {
                                                if (!reader.IsDBNull(fieldInfo.Key))
                                                {
                                                    Decimal fieldvalue = reader.GetDecimalSafe(fieldInfo.Key);
                                                    Decimal fieldvalueExpectedMaximum = 9;
                                                    if (fieldvalue != 0 && reader.FieldValueIsGreater(fieldInfo.Key, fieldvalueExpectedMaximum))
                                                    {
                                                        //ERROR: Opera update functionality will **not** trap this anomaly
                                                        HealthCheckerFeedback.LogTableError("pname", reader, "Field 'pname.pn_adjsvmt' value '" + fieldvalue + "' is greater than the allowed maximum value '" + fieldvalueExpectedMaximum + "' that should be stored in the database field", "pn_account", "Account", okToAlter);
                                                        okToAlter = false;
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // The scan's reader is closed here, before the duplicate queries open
                        // their own readers.
                        reader.Close();
                        reader = null;
                    }

                    // This is logged whether or not a reader was obtained, and it pairs with the
                    // start label above.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.pname,Summary,Invalid values");
                }
                                

                // Both duplicate queries share one timing label. It is started and ended even when
                // neither query runs, for example after cancellation or when both key columns are
                // missing.
                if (DoCheckRule(HealthCheckerRuleTypes.Duplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.pname,Summary,Duplicates");
                    // Cancellation is tested only here, before the query. Once the query returns
                    // rows, every duplicate group is logged.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fields.Contains("pn_account"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // Each returned row is one duplicated account value with its count, not
                        // one row per duplicated record. So three records that share one value
                        // produce a single finding.
                        SqlDataReader reader = Database.GetDataReader("SELECT [pn_account], count(*) FROM [pname] GROUP BY [pn_account] HAVING count(*) > 1", "pname");
                        if (reader != null)
                        {
                            // In this loop the counter drives the last argument: it is true for
                            // the first row and again after every 100,000 rows. Rows 1, 100,001
                            // and 200,001 pass true, and all others pass false.
                            int commitThresholdCounter = 0;
                            while (reader.Read())
                            {
                                // This reader holds only pn_account and an unnamed count column,
                                // not a full pname row, but it is passed to LogTableError in the
                                // same way as the scan's rows.
                                HealthCheckerFeedback.LogTableError("pname", reader, "Duplicate values '" + reader.GetExpression("pn_account") + "' found in 'pn_account'. This should be unique.", "pn_account", "Account", commitThresholdCounter == 0);
                                commitThresholdCounter++;
                                if (commitThresholdCounter == 100000)
                                {
                                    //Reset the counter
                                    commitThresholdCounter = 0;
                                }
                            }

                            // Closed before the id duplicate query runs.
                            reader.Close();
                            reader = null;
                        }
                    }

                    // The id duplicate query does not run during a pre-migration check, while the
                    // pn_account query above runs in both cases.
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && fields.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");
                        // This uses the same grouping as for pn_account; the findings name the id
                        // column with the label 'Id'.
                        SqlDataReader reader = Database.GetDataReader("SELECT [id], count(*) FROM [pname] GROUP BY [id] HAVING count(*) > 1", "pname");
                        if (reader != null)
                        {
                            int commitThresholdCounter = 0;
                            while (reader.Read())
                            {
                                HealthCheckerFeedback.LogTableError("pname", reader, "Duplicate values '" + reader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", commitThresholdCounter == 0);
                                commitThresholdCounter++;
                                if (commitThresholdCounter == 100000)
                                {
                                    //Reset the counter
                                    commitThresholdCounter = 0;
                                }
                            }

                            // Closed before the orphan queries open further readers.
                            reader.Close();
                            reader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table.pname,Summary,Duplicates");
                }


                // Each foreign key below is checked only if the child column exists in pname and
                // the parent table has the key columns. When the parent lacks them, the query is
                // skipped but its timing labels are still logged.
                if (DoCheckRule(HealthCheckerRuleTypes.OrphanedRecords))
                {
                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fields.Contains("pn_ctry"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.pname,vcntry,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        // The parent table's field names are fetched with pname as a second
                        // argument; if vt_country is not among them, no query runs.
                        string[] parentFields = Database.GetAllFieldNames("vcntry", "pname");
                        if (parentFields.Contains("vt_country"))
                        {
                            // The LEFT OUTER JOIN keeps every pname row, and the is-null filter on
                            // the parent key leaves only rows with no match. Rows whose pn_ctry is
                            // an empty string are excluded, and so is a NULL pn_ctry, because NULL
                            // <> '' is not true in SQL.
                            SqlDataReader reader = Database.GetDataReader("SELECT child.* FROM [pname] child LEFT OUTER JOIN [vcntry] parent on child.[pn_ctry] = parent.[vt_country] where parent.[vt_country] is null and (child.[pn_ctry] <> '') ", "pname");
                            if (reader != null)
                            {
                                int commitThresholdCounter = 0;
                                while (reader.Read())
                                {
                                    // One error is logged for each orphaned pname row. As in the
                                    // duplicate pass, the counter passes true for the first row
                                    // and for every 100,000th row after it.
                                    HealthCheckerFeedback.LogTableError("pname", reader, "Referential integrity issue. No matching record can be found in 'vcntry' for foreign key '" + reader["pn_ctry"].ToKeyDisplayText() + "'", "pn_account", "Account", commitThresholdCounter == 0);
                                    commitThresholdCounter++;
                                    if (commitThresholdCounter == 100000)
                                    {
                                        //Reset the counter
                                        commitThresholdCounter = 0;
                                    }
                                }

                                reader.Close();
                                reader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.pname,vcntry,Orphans");
                    }

                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fields.Contains("pn_defsupp"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.pname,ppurch,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        // This follows the country check's pattern: the parent ppurch must have
                        // pp_acode, or no query runs.
                        string[] parentFields = Database.GetAllFieldNames("ppurch", "pname");
                        if (parentFields.Contains("pp_acode"))
                        {
                            // pn_defsupp is matched against ppurch.pp_acode, with the same
                            // exclusion of empty and null child values.
                            SqlDataReader reader = Database.GetDataReader("SELECT child.* FROM [pname] child LEFT OUTER JOIN [ppurch] parent on child.[pn_defsupp] = parent.[pp_acode] where parent.[pp_acode] is null and (child.[pn_defsupp] <> '') ", "pname");
                            if (reader != null)
                            {
                                int commitThresholdCounter = 0;
                                while (reader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("pname", reader, "Referential integrity issue. No matching record can be found in 'ppurch' for foreign key '" + reader["pn_defsupp"].ToKeyDisplayText() + "'", "pn_account", "Account", commitThresholdCounter == 0);
                                    commitThresholdCounter++;
                                    if (commitThresholdCounter == 100000)
                                    {
                                        //Reset the counter
                                        commitThresholdCounter = 0;
                                    }
                                }

                                reader.Close();
                                reader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.pname,ppurch,Orphans");
                    }

                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fields.Contains("pn_suptype"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.pname,plook,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        // Both lk_code and lk_type must exist in plook, because the join uses both
                        // columns.
                        string[] parentFields = Database.GetAllFieldNames("plook", "pname");
                        if (parentFields.Contains("lk_code") && parentFields.Contains("lk_type"))
                        {
                            // The join adds a fixed condition that lk_type is 'S'. So a code that
                            // exists in plook only under another type still counts as orphaned.
                            SqlDataReader reader = Database.GetDataReader("SELECT child.* FROM [pname] child LEFT OUTER JOIN [plook] parent on child.[pn_suptype] = parent.[lk_code] and 'S' = parent.[lk_type] where parent.[lk_code] is null and (child.[pn_suptype] <> '') ", "pname");
                            if (reader != null)
                            {
                                int commitThresholdCounter = 0;
                                while (reader.Read())
                                {
                                    // The foreign key in the message is the child value followed
                                    // by |S, the fixed type used in the join.
                                    HealthCheckerFeedback.LogTableError("pname", reader, "Referential integrity issue. No matching record can be found in 'plook' for foreign key '" + reader["pn_suptype"].ToKeyDisplayText() + "|S'", "pn_account", "Account", commitThresholdCounter == 0);
                                    commitThresholdCounter++;
                                    if (commitThresholdCounter == 100000)
                                    {
                                        //Reset the counter
                                        commitThresholdCounter = 0;
                                    }
                                }

                                reader.Close();
                                reader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.pname,plook,Orphans");
                    }

                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fields.Contains("pn_sprfl"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.pname,pprfls,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        string[] parentFields = Database.GetAllFieldNames("pprfls", "pname");
                        // Both pc_account and pc_code must exist in pprfls for the two-column
                        // join.
                        if (parentFields.Contains("pc_account") && parentFields.Contains("pc_code"))
                        {
                            // The join needs pc_account to be the empty string and pc_code to
                            // equal pn_sprfl, so only profile rows with a blank account can
                            // satisfy it.
                            SqlDataReader reader = Database.GetDataReader("SELECT child.* FROM [pname] child LEFT OUTER JOIN [pprfls] parent on '' = parent.[pc_account] and child.[pn_sprfl] = parent.[pc_code] where parent.[pc_account] is null and (child.[pn_sprfl] <> '') ", "pname");
                            if (reader != null)
                            {
                                int commitThresholdCounter = 0;
                                while (reader.Read())
                                {
                                    // The blank first part of the two-part key is written as
                                    // [EMPTY] in the message.
                                    HealthCheckerFeedback.LogTableError("pname", reader, "Referential integrity issue. No matching record can be found in 'pprfls' for foreign key '[EMPTY]|" + reader["pn_sprfl"].ToKeyDisplayText() + "'", "pn_account", "Account", commitThresholdCounter == 0);
                                    commitThresholdCounter++;
                                    if (commitThresholdCounter == 100000)
                                    {
                                        //Reset the counter
                                        commitThresholdCounter = 0;
                                    }
                                }

                                reader.Close();
                                reader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.pname,pprfls,Orphans");
                    }

                    if (!HealthCheckerFeedback.Result.ProcessCancelled && fields.Contains("pn_tprfl"))
                    {
                        HealthCheckerFeedback.LogStartTime("DHC.Table.pname,pterms,Orphans");
                        HealthCheckerFeedback.LogPhaseMessage("Checking for orphaned records");
                        string[] parentFields = Database.GetAllFieldNames("pterms", "pname");
                        // Both pr_account and pr_code must exist in pterms for the two-column
                        // join.
                        if (parentFields.Contains("pr_account") && parentFields.Contains("pr_code"))
                        {
                            // pterms follows the pprfls pattern: pr_account must be empty and
                            // pr_code must equal pn_tprfl.
                            SqlDataReader reader = Database.GetDataReader("SELECT child.* FROM [pname] child LEFT OUTER JOIN [pterms] parent on '' = parent.[pr_account] and child.[pn_tprfl] = parent.[pr_code] where parent.[pr_account] is null and (child.[pn_tprfl] <> '') ", "pname");
                            if (reader != null)
                            {
                                int commitThresholdCounter = 0;
                                while (reader.Read())
                                {
                                    HealthCheckerFeedback.LogTableError("pname", reader, "Referential integrity issue. No matching record can be found in 'pterms' for foreign key '[EMPTY]|" + reader["pn_tprfl"].ToKeyDisplayText() + "'", "pn_account", "Account", commitThresholdCounter == 0);
                                    commitThresholdCounter++;
                                    if (commitThresholdCounter == 100000)
                                    {
                                        //Reset the counter
                                        commitThresholdCounter = 0;
                                    }
                                }

                                reader.Close();
                                reader = null;
                            }
                        }
                        HealthCheckerFeedback.LogEndTime("DHC.Table.pname,pterms,Orphans");
                    }

                    // This is logged whenever the OrphanedRecords rule is on, after all five
                    // foreign-key checks, even when every one of them was skipped.
                    HealthCheckerFeedback.LogEndTime("DHC.Table.pname,Orphans");
                }                
            }

            // Reached on every path that does not throw, including a missing table, so each
            // LogPhaseStart gets a matching LogPhaseEnd.
            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion                

    }
}
