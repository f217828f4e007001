using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;
using Pegasus.Opera3SE.DatabaseHealthChecker;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;



namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
	/// <summary>
	/// HealthCheck for Foxpro Company Database
	/// </summary>
	internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
	{
        /*--------------------------------------------------------
		* Order Lines (lpline.dbf)
		* Tables: lpline
		*/
        #region Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers.FoxproCompanyDatabaseHealthChecker
        private void ValidateTable_lpline()
        {
            // This method checks the lpline table. It reads each record to find unreadable
            // decimals, out-of-range dates, empty required fields and values outside the written
            // limits, and then looks for duplicate ids. Only columns present in the table are
            // checked.
            HealthCheckerFeedback.LogPhaseStart("Table lpline", "lpline", "Order Lines");

            // A missing table skips every check, but the phase start and end are still both
            // logged.
            if (Database.DoesTableExist("lpline"))
            {
                // These are the table's field names. The positions in this array are the basis for
                // the reader ordinals used below.
                string[] dataFields = Database.GetAllFieldNames("lpline", "");


                /* Fields of Type Decimal 
				* Attribute = 0 
				* Allow Negative Value(s) 
				* Allow Zero (0) Value(s) 
				* Allow Null Value(s) 
				*/
                List<string> list_Decimal_DoesntAllowNegativeValues_AllowsZeroValues_AllowsNullValues = new List<string>();

                // This list decides which decimal fields are read through the indexer to detect
                // values the provider cannot convert. Fields are added only when the Exact_Length
                // rule is on and the column exists in the table.
                if (DoCheckRule(HealthCheckerRuleTypes.FieldLayout_Exact_Length) && dataFields.Contains("id")) list_Decimal_DoesntAllowNegativeValues_AllowsZeroValues_AllowsNullValues.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldLayout_Exact_Length) && dataFields.Contains("ll_dlline")) list_Decimal_DoesntAllowNegativeValues_AllowsZeroValues_AllowsNullValues.Add("ll_dlline");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldLayout_Exact_Length) && dataFields.Contains("ll_duline")) list_Decimal_DoesntAllowNegativeValues_AllowsZeroValues_AllowsNullValues.Add("ll_duline");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldLayout_Exact_Length) && dataFields.Contains("ll_dcline")) list_Decimal_DoesntAllowNegativeValues_AllowsZeroValues_AllowsNullValues.Add("ll_dcline");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldLayout_Exact_Length) && dataFields.Contains("ll_reqqty")) list_Decimal_DoesntAllowNegativeValues_AllowsZeroValues_AllowsNullValues.Add("ll_reqqty");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldLayout_Exact_Length) && dataFields.Contains("ll_recqty")) list_Decimal_DoesntAllowNegativeValues_AllowsZeroValues_AllowsNullValues.Add("ll_recqty");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldLayout_Exact_Length) && dataFields.Contains("ll_invqty")) list_Decimal_DoesntAllowNegativeValues_AllowsZeroValues_AllowsNullValues.Add("ll_invqty");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldLayout_Exact_Length) && dataFields.Contains("ll_price")) list_Decimal_DoesntAllowNegativeValues_AllowsZeroValues_AllowsNullValues.Add("ll_price");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldLayout_Exact_Length) && dataFields.Contains("ll_value")) list_Decimal_DoesntAllowNegativeValues_AllowsZeroValues_AllowsNullValues.Add("ll_value");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldLayout_Exact_Length) && dataFields.Contains("ll_discp")) list_Decimal_DoesntAllowNegativeValues_AllowsZeroValues_AllowsNullValues.Add("ll_discp");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldLayout_Exact_Length) && dataFields.Contains("ll_discv")) list_Decimal_DoesntAllowNegativeValues_AllowsZeroValues_AllowsNullValues.Add("ll_discv");
                if (DoCheckRule(HealthCheckerRuleTypes.FieldLayout_Exact_Length) && dataFields.Contains("ll_dplace")) list_Decimal_DoesntAllowNegativeValues_AllowsZeroValues_AllowsNullValues.Add("ll_dplace");

                /* Fields of Type Date 
				* Attribute = 1 
				* Allow Invalid Value(s) 
				* Allow Blank (01/01/1900) Value(s) 
				*/
                List<KeyValuePair<int, string>> arrIndexes_Date_DoesntAllowInvalidValues_AllowsBlankValues = new List<KeyValuePair<int, string>>();

                // The key is the reader ordinal, which is the dataFields position plus one to step
                // over the leading recno column. The value is the field name used in messages.
                // This list only gains entries while the InvalidDate rule is enabled.
                if (DoCheckRule(HealthCheckerRuleTypes.FieldLayout_ValidValue_InvalidDate) && dataFields.Contains("datecreated")) arrIndexes_Date_DoesntAllowInvalidValues_AllowsBlankValues.Add(new KeyValuePair<int, string>(dataFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.FieldLayout_ValidValue_InvalidDate) && dataFields.Contains("datemodified")) arrIndexes_Date_DoesntAllowInvalidValues_AllowsBlankValues.Add(new KeyValuePair<int, string>(dataFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.FieldLayout_ValidValue_InvalidDate) && dataFields.Contains("ll_reqdat")) arrIndexes_Date_DoesntAllowInvalidValues_AllowsBlankValues.Add(new KeyValuePair<int, string>(dataFields.GetArrayIndex("ll_reqdat") + 1, "ll_reqdat"));
                if (DoCheckRule(HealthCheckerRuleTypes.FieldLayout_ValidValue_InvalidDate) && dataFields.Contains("ll_recdat")) arrIndexes_Date_DoesntAllowInvalidValues_AllowsBlankValues.Add(new KeyValuePair<int, string>(dataFields.GetArrayIndex("ll_recdat") + 1, "ll_recdat"));
                if (DoCheckRule(HealthCheckerRuleTypes.FieldLayout_ValidValue_InvalidDate) && dataFields.Contains("ll_quodat")) arrIndexes_Date_DoesntAllowInvalidValues_AllowsBlankValues.Add(new KeyValuePair<int, string>(dataFields.GetArrayIndex("ll_quodat") + 1, "ll_quodat"));
                if (DoCheckRule(HealthCheckerRuleTypes.FieldLayout_ValidValue_InvalidDate) && dataFields.Contains("sq_crdate")) arrIndexes_Date_DoesntAllowInvalidValues_AllowsBlankValues.Add(new KeyValuePair<int, string>(dataFields.GetArrayIndex("sq_crdate") + 1, "sq_crdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.FieldLayout_ValidValue_InvalidDate) && dataFields.Contains("sq_amdate")) arrIndexes_Date_DoesntAllowInvalidValues_AllowsBlankValues.Add(new KeyValuePair<int, string>(dataFields.GetArrayIndex("sq_amdate") + 1, "sq_amdate"));

                /* Fields of Type Not Empty 
				* Attribute = 6
				* Allow Invalid Value(s) 
				* Allow Blank Value(s) 
				*/
                List<KeyValuePair<int, string>> arrIndexes_NotEmpty_DoesntAllowInvalidValues_AllowsBlankValues = new List<KeyValuePair<int, string>>();

                if (dataFields.Contains("id")) arrIndexes_NotEmpty_DoesntAllowInvalidValues_AllowsBlankValues.Add(new KeyValuePair<int, string>(dataFields.GetArrayIndex("id") + 1, "id"));
                if (dataFields.Contains("datecreated")) arrIndexes_NotEmpty_DoesntAllowInvalidValues_AllowsBlankValues.Add(new KeyValuePair<int, string>(dataFields.GetArrayIndex("datecreated") + 1, "datecreated"));
                if (dataFields.Contains("datemodified")) arrIndexes_NotEmpty_DoesntAllowInvalidValues_AllowsBlankValues.Add(new KeyValuePair<int, string>(dataFields.GetArrayIndex("datemodified") + 1, "datemodified"));
                if (dataFields.Contains("state")) arrIndexes_NotEmpty_DoesntAllowInvalidValues_AllowsBlankValues.Add(new KeyValuePair<int, string>(dataFields.GetArrayIndex("state") + 1, "state"));
                if (dataFields.Contains("ll_dlline")) arrIndexes_NotEmpty_DoesntAllowInvalidValues_AllowsBlankValues.Add(new KeyValuePair<int,string>(dataFields.GetArrayIndex("ll_dlline") + 1, "ll_dlline"));
                if (dataFields.Contains("ll_duline")) arrIndexes_NotEmpty_DoesntAllowInvalidValues_AllowsBlankValues.Add(new KeyValuePair<int,string>(dataFields.GetArrayIndex("ll_duline") + 1, "ll_duline"));
                if (dataFields.Contains("ll_dcline")) arrIndexes_NotEmpty_DoesntAllowInvalidValues_AllowsBlankValues.Add(new KeyValuePair<int,string>(dataFields.GetArrayIndex("ll_dcline") + 1, "ll_dcline"));
                if (dataFields.Contains("ll_reqqty")) arrIndexes_NotEmpty_DoesntAllowInvalidValues_AllowsBlankValues.Add(new KeyValuePair<int,string>(dataFields.GetArrayIndex("ll_reqqty") + 1, "ll_reqqty"));
                if (dataFields.Contains("ll_recqty")) arrIndexes_NotEmpty_DoesntAllowInvalidValues_AllowsBlankValues.Add(new KeyValuePair<int,string>(dataFields.GetArrayIndex("ll_recqty") + 1, "ll_recqty"));
                if (dataFields.Contains("ll_invqty")) arrIndexes_NotEmpty_DoesntAllowInvalidValues_AllowsBlankValues.Add(new KeyValuePair<int,string>(dataFields.GetArrayIndex("ll_invqty") + 1, "ll_invqty"));
                if (dataFields.Contains("ll_price")) arrIndexes_NotEmpty_DoesntAllowInvalidValues_AllowsBlankValues.Add(new KeyValuePair<int,string>(dataFields.GetArrayIndex("ll_price") + 1, "ll_price"));
                if (dataFields.Contains("ll_value")) arrIndexes_NotEmpty_DoesntAllowInvalidValues_AllowsBlankValues.Add(new KeyValuePair<int,string>(dataFields.GetArrayIndex("ll_value") + 1, "ll_value"));
                if (dataFields.Contains("ll_discp")) arrIndexes_NotEmpty_DoesntAllowInvalidValues_AllowsBlankValues.Add(new KeyValuePair<int,string>(dataFields.GetArrayIndex("ll_discp") + 1, "ll_discp"));
                if (dataFields.Contains("ll_discv")) arrIndexes_NotEmpty_DoesntAllowInvalidValues_AllowsBlankValues.Add(new KeyValuePair<int,string>(dataFields.GetArrayIndex("ll_discv") + 1, "ll_discv"));
                if (dataFields.Contains("ll_dplace")) arrIndexes_NotEmpty_DoesntAllowInvalidValues_AllowsBlankValues.Add(new KeyValuePair<int,string>(dataFields.GetArrayIndex("ll_dplace") + 1, "ll_dplace"));

                if (
                    list_Decimal_DoesntAllowNegativeValues_AllowsZeroValues_AllowsNullValues.Count > 0
                    || arrIndexes_Date_DoesntAllowInvalidValues_AllowsBlankValues.Count > 0
                    || arrIndexes_NotEmpty_DoesntAllowInvalidValues_AllowsBlankValues.Count > 0
                    )
                {
                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values"));
                    HealthCheckerFeedback.LogStartTime("DHC.Table.lpline,Summary,Invalid values");

                    // RecNo() is selected ahead of "*", so reader ordinal 0 holds the record
                    // number and each table field sits one ordinal after its position in
                    // dataFields. That is why every index stored below is GetArrayIndex(...) + 1.
                    // For example, a field at dataFields index 4 is read at ordinal 5. If this
                    // select list changes, every stored key points at the wrong column.
                    OleDbDataReader rd = Database.GetDataReader("SELECT RecNo() as recno, * FROM lpline", "lpline", "");
                    if (rd != null)
                    {
                        int batchCounter = 0;
                        // bFirstCheck is passed as true to the first finding logged by this scan
                        // and then set to false. It is shared across all fields and records.
                        bool bFirstCheck = true;
                        int batchIndex = 0;
                        string sValue = string.Empty;

                        // Cancellation is checked once per record, so a cancel request takes
                        // effect only after the current record's checks finish. The reader is
                        // still closed below.
                        while (!HealthCheckerFeedback.Result.ProcessCancelled && rd.Read())
                        {
                            /* Store all fields that have an invalid value.
						    * This stores them by field name
						    * These are then bypassed for the all the following validation
						    */
                            List<string> arrInvalidValueByFieldName = new List<string>();

                            // This runs before the empty and range checks so that fields which
                            // failed to read can be skipped by them on the same record.
                            foreach (string field in list_Decimal_DoesntAllowNegativeValues_AllowsZeroValues_AllowsNullValues)
                            {
                                try
                                {
                                    // The indexer read makes the provider convert the stored
                                    // decimal, so a value too large for the field fails here,
                                    // before the range checks further down read the same column
                                    // again.
                                    sValue = rd[field].ToString();
                                }
                                catch (InvalidOperationException iox)
                                {
                                    // This branch depends on the exact wording of the provider's
                                    // message. If the wording differs, the generic message is
                                    // logged instead, but the field is still marked as invalid
                                    // below.
                                    if (iox.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("lpline", rd, "Cannot read value from 'lpline." + field + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Id", bFirstCheck);
                                    else
                                        HealthCheckerFeedback.LogTableError("lpline", rd, "Cannot read value from 'lpline." + field + "'. Reason: " + iox.Message + ".", "id", "Id", bFirstCheck);
                                    
                                    arrInvalidValueByFieldName.Add(field);
                                    bFirstCheck = false;
                                }
                                catch (Exception x)
                                {
                                    // Reads that fail for any other reason are reported with the
                                    // exception message, but the field stays eligible for the
                                    // later checks.
                                    HealthCheckerFeedback.LogTableError("lpline", rd, "Cannot read value from 'lpline." + field + "'. Reason: " + x.Message + ".", "id", "Id", bFirstCheck);
                                    bFirstCheck = false;
                                }

                                // The counter goes up once per decimal field read, not once per
                                // record. With all 12 decimal fields present, the first batch
                                // message comes after 100000 reads, which falls within record 8334
                                // (100000 / 12 ≈ 8333.3).
                                batchCounter++;

                                if (batchCounter == 100000)
                                {
                                    batchIndex++;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchIndex));
                                    batchCounter = 0;
                                }
                            }

                            foreach (KeyValuePair<int, string> pair in arrIndexes_Date_DoesntAllowInvalidValues_AllowsBlankValues)
                            {
                                // The row is only inspected when the year is before 1899. A year
                                // before 1753 is logged as an error, and a year from 1753 to 1898
                                // is logged as a warning. These date findings always pass true as
                                // the last argument, leave bFirstCheck unchanged, and are not
                                // skipped for fields on the invalid-read list.
                                if (!rd.IsDBNull(pair.Key) && rd.GetDateTime(pair.Key).Year < 1899)
                                {
                                    // check for pre-Sage dates
                                    DateTime dtTemp = rd.GetDateTime(pair.Key);
                                    if (dtTemp.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("lpline", rd, "Invalid date '" + dtTemp.ToString("dd/MM/yyyy") + "' in field '" + pair.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("lpline", rd, "Suspect date '" + dtTemp.ToString("dd/MM/yyyy") + "' in field '" + pair.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

                            // When state reads as "2", the empty-value findings for id,
                            // datecreated, datemodified and state are logged as warnings instead
                            // of errors. The comparison is on the string form of the value. It is
                            // false whenever the column is absent.
                            bool linkAvailablePostPaymentToReceive = dataFields.Contains("state") && rd["state"].ToString() == "2";

                            foreach (KeyValuePair<int,string> pair in arrIndexes_NotEmpty_DoesntAllowInvalidValues_AllowsBlankValues)
                            {
                                // Skip fields where the value was invalid, this prevents several errors being reported
                                // on the same record for a single field.
                                if (!arrInvalidValueByFieldName.Contains(pair.Value))
                                {
                                    switch (pair.Value)
                                    {
                                        case "id":
                                            // Each empty-value check runs only when the
                                            // CanNotBeEmptyString rule is enabled, even though the
                                            // field was queued unconditionally.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldLayout_ValidValue_CanNotBeEmptyString))
                                            {
                                                // get the value
                                                if (rd.IsDBNull(pair.Key) || (rd.GetDecimalSafe(pair.Key) == 0 && !IsPreMigrationHealthCheck))
                                                {
                                                    if (linkAvailablePostPaymentToReceive)
                                                        HealthCheckerFeedback.LogTableWarning("lpline", rd, "Field 'lpline.id' value is empty but should have a value", "id", "Id", bFirstCheck);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("lpline", rd, "Field 'lpline.id' value is empty but should have a value", "id", "Id", bFirstCheck);
                                                    bFirstCheck = false;
                                                }
                                            }
                                            break;
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldLayout_ValidValue_CanNotBeEmptyString))
                                            {
                                                // get the value
                                                if (rd.IsDBNull(pair.Key) || rd.GetDateTime(pair.Key) == VariantBlankDate)
                                                {
                                                    if (linkAvailablePostPaymentToReceive)
                                                        HealthCheckerFeedback.LogTableWarning("lpline", rd, "Field 'lpline.datecreated' value is empty but should have a value", "id", "Id", bFirstCheck);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("lpline", rd, "Field 'lpline.datecreated' value is empty but should have a value", "id", "Id", bFirstCheck);
                                                    bFirstCheck = false;
                                                }
                                            }
                                            break;
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldLayout_ValidValue_CanNotBeEmptyString))
                                            {
                                                // get the value
                                                if (rd.IsDBNull(pair.Key) || rd.GetDateTime(pair.Key) == VariantBlankDate)
                                                {
                                                    if (linkAvailablePostPaymentToReceive)
                                                        HealthCheckerFeedback.LogTableWarning("lpline", rd, "Field 'lpline.datemodified' value is empty but should have a value", "id", "Id", bFirstCheck);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("lpline", rd, "Field 'lpline.datemodified' value is empty but should have a value", "id", "Id", bFirstCheck);
                                                    bFirstCheck = false;
                                                }
                                            }
                                            break;
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldLayout_ValidValue_CanNotBeEmptyString))
                                            {
                                                // get the value
                                                if (rd.IsDBNull(pair.Key) || rd.GetInt16Safe(pair.Key) == 0)
                                                {
                                                    if (linkAvailablePostPaymentToReceive)
                                                        HealthCheckerFeedback.LogTableWarning("lpline", rd, "Field 'lpline.state' value is empty but should have a value", "id", "Id", bFirstCheck);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("lpline", rd, "Field 'lpline.state' value is empty but should have a value", "id", "Id", bFirstCheck);
                                                    bFirstCheck = false;
                                                }
                                            }
                                            break;
                                        case "ll_dlline":
                                            // The minimum and maximum checks are controlled by
                                            // separate rules, so either one can run without the
                                            // other.
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldLayout_ValidValue_LessThan_MinimumValue))
                                            {
                                                if (!rd.IsDBNull(pair.Key))
                                                {
                                                    // get the value
                                                    decimal fieldValue = rd.GetDecimalSafe(pair.Key);
                                                    decimal minWrittenNegativeValue = -999999;
                                                    // Zero is never range-checked, because of the
                                                    // fieldValue != 0 guard. The comparison against the
                                                    // limit goes through FieldValueIsLess with the
                                                    // reader ordinal, not through fieldValue. For
                                                    // ll_dlline, -1000000 is reported and -999999 is
                                                    // not.
                                                    if (fieldValue != 0 && rd.FieldValueIsLess(pair.Key, minWrittenNegativeValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lpline", rd, "Field 'lpline.ll_dlline' value '" + fieldValue + "' is less than the allowed minimum value '-999999' that should be stored in the database field", "id", "Id", bFirstCheck);
                                                        bFirstCheck = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldLayout_ValidValue_MoreThan_MaximumValue))
                                            {
                                                if (!rd.IsDBNull(pair.Key))
                                                {
                                                    // get the value
                                                    decimal fieldValue = rd.GetDecimalSafe(pair.Key);
                                                    decimal maxWrittenPositiveValue = 9999999;
                                                    // For ll_dlline, 10000000 is reported and 9999999 is
                                                    // not. The positive limit has one more nine than the
                                                    // negative one.
                                                    if (fieldValue != 0 && rd.FieldValueIsGreater(pair.Key, maxWrittenPositiveValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lpline", rd, "Field 'lpline.ll_dlline' value '" + fieldValue + "' is greater than the allowed maximum value '9999999' that should be stored in the database field", "id", "Id", bFirstCheck);
                                                        bFirstCheck = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "ll_duline":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldLayout_ValidValue_LessThan_MinimumValue))
                                            {
                                                if (!rd.IsDBNull(pair.Key))
                                                {
                                                    // get the value
                                                    decimal fieldValue = rd.GetDecimalSafe(pair.Key);
                                                    decimal minWrittenNegativeValue = -999999;
                                                    if (fieldValue != 0 && rd.FieldValueIsLess(pair.Key, minWrittenNegativeValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lpline", rd, "Field 'lpline.ll_duline' value '" + fieldValue + "' is less than the allowed minimum value '-999999' that should be stored in the database field", "id", "Id", bFirstCheck);
                                                        bFirstCheck = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldLayout_ValidValue_MoreThan_MaximumValue))
                                            {
                                                if (!rd.IsDBNull(pair.Key))
                                                {
                                                    // get the value
                                                    decimal fieldValue = rd.GetDecimalSafe(pair.Key);
                                                    decimal maxWrittenPositiveValue = 9999999;
                                                    if (fieldValue != 0 && rd.FieldValueIsGreater(pair.Key, maxWrittenPositiveValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lpline", rd, "Field 'lpline.ll_duline' value '" + fieldValue + "' is greater than the allowed maximum value '9999999' that should be stored in the database field", "id", "Id", bFirstCheck);
                                                        bFirstCheck = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "ll_dcline":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldLayout_ValidValue_LessThan_MinimumValue))
                                            {
                                                if (!rd.IsDBNull(pair.Key))
                                                {
                                                    // get the value
                                                    decimal fieldValue = rd.GetDecimalSafe(pair.Key);
                                                    decimal minWrittenNegativeValue = -999999;
                                                    if (fieldValue != 0 && rd.FieldValueIsLess(pair.Key, minWrittenNegativeValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lpline", rd, "Field 'lpline.ll_dcline' value '" + fieldValue + "' is less than the allowed minimum value '-999999' that should be stored in the database field", "id", "Id", bFirstCheck);
                                                        bFirstCheck = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldLayout_ValidValue_MoreThan_MaximumValue))
                                            {
                                                if (!rd.IsDBNull(pair.Key))
                                                {
                                                    // get the value
                                                    decimal fieldValue = rd.GetDecimalSafe(pair.Key);
                                                    decimal maxWrittenPositiveValue = 9999999;
                                                    if (fieldValue != 0 && rd.FieldValueIsGreater(pair.Key, maxWrittenPositiveValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lpline", rd, "Field 'lpline.ll_dcline' value '" + fieldValue + "' is greater than the allowed maximum value '9999999' that should be stored in the database field", "id", "Id", bFirstCheck);
                                                        bFirstCheck = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "ll_reqqty":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldLayout_ValidValue_LessThan_MinimumValue))
                                            {
                                                if (!rd.IsDBNull(pair.Key))
                                                {
                                                    // get the value
                                                    decimal fieldValue = rd.GetDecimalSafe(pair.Key);
                                                    // The quantity fields allow -99999999 to 999999999,
                                                    // which is eight nines on the negative side and nine
                                                    // on the positive side.
                                                    decimal minWrittenNegativeValue = -99999999;
                                                    if (fieldValue != 0 && rd.FieldValueIsLess(pair.Key, minWrittenNegativeValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lpline", rd, "Field 'lpline.ll_reqqty' value '" + fieldValue + "' is less than the allowed minimum value '-99999999' that should be stored in the database field", "id", "Id", bFirstCheck);
                                                        bFirstCheck = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldLayout_ValidValue_MoreThan_MaximumValue))
                                            {
                                                if (!rd.IsDBNull(pair.Key))
                                                {
                                                    // get the value
                                                    decimal fieldValue = rd.GetDecimalSafe(pair.Key);
                                                    decimal maxWrittenPositiveValue = 999999999;
                                                    if (fieldValue != 0 && rd.FieldValueIsGreater(pair.Key, maxWrittenPositiveValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lpline", rd, "Field 'lpline.ll_reqqty' value '" + fieldValue + "' is greater than the allowed maximum value '999999999' that should be stored in the database field", "id", "Id", bFirstCheck);
                                                        bFirstCheck = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "ll_recqty":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldLayout_ValidValue_LessThan_MinimumValue))
                                            {
                                                if (!rd.IsDBNull(pair.Key))
                                                {
                                                    // get the value
                                                    decimal fieldValue = rd.GetDecimalSafe(pair.Key);
                                                    decimal minWrittenNegativeValue = -99999999;
                                                    if (fieldValue != 0 && rd.FieldValueIsLess(pair.Key, minWrittenNegativeValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lpline", rd, "Field 'lpline.ll_recqty' value '" + fieldValue + "' is less than the allowed minimum value '-99999999' that should be stored in the database field", "id", "Id", bFirstCheck);
                                                        bFirstCheck = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldLayout_ValidValue_MoreThan_MaximumValue))
                                            {
                                                if (!rd.IsDBNull(pair.Key))
                                                {
                                                    // get the value
                                                    decimal fieldValue = rd.GetDecimalSafe(pair.Key);
                                                    decimal maxWrittenPositiveValue = 999999999;
                                                    if (fieldValue != 0 && rd.FieldValueIsGreater(pair.Key, maxWrittenPositiveValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lpline", rd, "Field 'lpline.ll_recqty' value '" + fieldValue + "' is greater than the allowed maximum value '999999999' that should be stored in the database field", "id", "Id", bFirstCheck);
                                                        bFirstCheck = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "ll_invqty":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldLayout_ValidValue_LessThan_MinimumValue))
                                            {
                                                if (!rd.IsDBNull(pair.Key))
                                                {
                                                    // get the value
                                                    decimal fieldValue = rd.GetDecimalSafe(pair.Key);
                                                    decimal minWrittenNegativeValue = -99999999;
                                                    if (fieldValue != 0 && rd.FieldValueIsLess(pair.Key, minWrittenNegativeValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lpline", rd, "Field 'lpline.ll_invqty' value '" + fieldValue + "' is less than the allowed minimum value '-99999999' that should be stored in the database field", "id", "Id", bFirstCheck);
                                                        bFirstCheck = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldLayout_ValidValue_MoreThan_MaximumValue))
                                            {
                                                if (!rd.IsDBNull(pair.Key))
                                                {
                                                    // get the value
                                                    decimal fieldValue = rd.GetDecimalSafe(pair.Key);
                                                    decimal maxWrittenPositiveValue = 999999999;
                                                    if (fieldValue != 0 && rd.FieldValueIsGreater(pair.Key, maxWrittenPositiveValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lpline", rd, "Field 'lpline.ll_invqty' value '" + fieldValue + "' is greater than the allowed maximum value '999999999' that should be stored in the database field", "id", "Id", bFirstCheck);
                                                        bFirstCheck = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "ll_price":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldLayout_ValidValue_LessThan_MinimumValue))
                                            {
                                                if (!rd.IsDBNull(pair.Key))
                                                {
                                                    // get the value
                                                    decimal fieldValue = rd.GetDecimalSafe(pair.Key);
                                                    // The price, value and discount value fields allow
                                                    // -99999999999 (11 nines) to 999999999999 (12
                                                    // nines).
                                                    decimal minWrittenNegativeValue = -99999999999;
                                                    if (fieldValue != 0 && rd.FieldValueIsLess(pair.Key, minWrittenNegativeValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lpline", rd, "Field 'lpline.ll_price' value '" + fieldValue + "' is less than the allowed minimum value '-99999999999' that should be stored in the database field", "id", "Id", bFirstCheck);
                                                        bFirstCheck = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldLayout_ValidValue_MoreThan_MaximumValue))
                                            {
                                                if (!rd.IsDBNull(pair.Key))
                                                {
                                                    // get the value
                                                    decimal fieldValue = rd.GetDecimalSafe(pair.Key);
                                                    decimal maxWrittenPositiveValue = 999999999999;
                                                    if (fieldValue != 0 && rd.FieldValueIsGreater(pair.Key, maxWrittenPositiveValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lpline", rd, "Field 'lpline.ll_price' value '" + fieldValue + "' is greater than the allowed maximum value '999999999999' that should be stored in the database field", "id", "Id", bFirstCheck);
                                                        bFirstCheck = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "ll_value":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldLayout_ValidValue_LessThan_MinimumValue))
                                            {
                                                if (!rd.IsDBNull(pair.Key))
                                                {
                                                    // get the value
                                                    decimal fieldValue = rd.GetDecimalSafe(pair.Key);
                                                    decimal minWrittenNegativeValue = -99999999999;
                                                    if (fieldValue != 0 && rd.FieldValueIsLess(pair.Key, minWrittenNegativeValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lpline", rd, "Field 'lpline.ll_value' value '" + fieldValue + "' is less than the allowed minimum value '-99999999999' that should be stored in the database field", "id", "Id", bFirstCheck);
                                                        bFirstCheck = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldLayout_ValidValue_MoreThan_MaximumValue))
                                            {
                                                if (!rd.IsDBNull(pair.Key))
                                                {
                                                    // get the value
                                                    decimal fieldValue = rd.GetDecimalSafe(pair.Key);
                                                    decimal maxWrittenPositiveValue = 999999999999;
                                                    if (fieldValue != 0 && rd.FieldValueIsGreater(pair.Key, maxWrittenPositiveValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lpline", rd, "Field 'lpline.ll_value' value '" + fieldValue + "' is greater than the allowed maximum value '999999999999' that should be stored in the database field", "id", "Id", bFirstCheck);
                                                        bFirstCheck = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "ll_discp":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldLayout_ValidValue_LessThan_MinimumValue))
                                            {
                                                if (!rd.IsDBNull(pair.Key))
                                                {
                                                    // get the value
                                                    decimal fieldValue = rd.GetDecimalSafe(pair.Key);
                                                    // Unlike every other range check in this method,
                                                    // ll_discp findings are logged as warnings against
                                                    // an "expected" range of -9999 to 99999, not as
                                                    // errors.
                                                    decimal minWrittenNegativeValue = -9999;
                                                    if (fieldValue != 0 && rd.FieldValueIsLess(pair.Key, minWrittenNegativeValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("lpline", rd, "Field 'lpline.ll_discp' value '" + fieldValue + "' is less than the expected minimum value '-9999' for this field", "id", "Id", bFirstCheck);
                                                        bFirstCheck = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldLayout_ValidValue_MoreThan_MaximumValue))
                                            {
                                                if (!rd.IsDBNull(pair.Key))
                                                {
                                                    // get the value
                                                    decimal fieldValue = rd.GetDecimalSafe(pair.Key);
                                                    decimal maxWrittenPositiveValue = 99999;
                                                    if (fieldValue != 0 && rd.FieldValueIsGreater(pair.Key, maxWrittenPositiveValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("lpline", rd, "Field 'lpline.ll_discp' value '" + fieldValue + "' is greater than the expected maximum value '99999' for this field", "id", "Id", bFirstCheck);
                                                        bFirstCheck = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "ll_discv":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldLayout_ValidValue_LessThan_MinimumValue))
                                            {
                                                if (!rd.IsDBNull(pair.Key))
                                                {
                                                    // get the value
                                                    decimal fieldValue = rd.GetDecimalSafe(pair.Key);
                                                    decimal minWrittenNegativeValue = -99999999999;
                                                    if (fieldValue != 0 && rd.FieldValueIsLess(pair.Key, minWrittenNegativeValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lpline", rd, "Field 'lpline.ll_discv' value '" + fieldValue + "' is less than the allowed minimum value '-99999999999' that should be stored in the database field", "id", "Id", bFirstCheck);
                                                        bFirstCheck = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldLayout_ValidValue_MoreThan_MaximumValue))
                                            {
                                                if (!rd.IsDBNull(pair.Key))
                                                {
                                                    // get the value
                                                    decimal fieldValue = rd.GetDecimalSafe(pair.Key);
                                                    decimal maxWrittenPositiveValue = 999999999999;
                                                    if (fieldValue != 0 && rd.FieldValueIsGreater(pair.Key, maxWrittenPositiveValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lpline", rd, "Field 'lpline.ll_discv' value '" + fieldValue + "' is greater than the allowed maximum value '999999999999' that should be stored in the database field", "id", "Id", bFirstCheck);
                                                        bFirstCheck = false;
                                                    }
                                                }
                                            }
                                            break;
                                        case "ll_dplace":
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldLayout_ValidValue_LessThan_MinimumValue))
                                            {
                                                if (!rd.IsDBNull(pair.Key))
                                                {
                                                    // get the value
                                                    decimal fieldValue = rd.GetDecimalSafe(pair.Key);
                                                    // A minimum of 0 combined with the zero skip means
                                                    // any negative ll_dplace is reported. The allowed
                                                    // range is 0 to 9, so 10 is reported as too large.
                                                    decimal minWrittenNegativeValue = 0;
                                                    if (fieldValue != 0 && rd.FieldValueIsLess(pair.Key, minWrittenNegativeValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lpline", rd, "Field 'lpline.ll_dplace' value '" + fieldValue + "' is less than the allowed minimum value '0' that should be stored in the database field", "id", "Id", bFirstCheck);
                                                        bFirstCheck = false;
                                                    }
                                                }
                                            }
                                            if (DoCheckRule(HealthCheckerRuleTypes.FieldLayout_ValidValue_MoreThan_MaximumValue))
                                            {
                                                if (!rd.IsDBNull(pair.Key))
                                                {
                                                    // get the value
                                                    decimal fieldValue = rd.GetDecimalSafe(pair.Key);
                                                    decimal maxWrittenPositiveValue = 9;
                                                    if (fieldValue != 0 && rd.FieldValueIsGreater(pair.Key, maxWrittenPositiveValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("lpline", rd, "Field 'lpline.ll_dplace' value '" + fieldValue + "' is greater than the allowed maximum value '9' that should be stored in the database field", "id", "Id", bFirstCheck);
                                                        bFirstCheck = false;
                                                    }
                                                }
                                            }
                                            break;
                                        // A continue inside the switch moves on to the next pair
                                        // in the foreach, which here has the same effect as break.
                                        // It is only reached for a name that has no case above.
                                        default:
                                            continue;
                                    }
                                }
                            }
                        }

                        // The reader is closed after the loop ends, whether it stopped at the last
                        // record or because of cancellation.
                        rd.Close();
                        rd = null;
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.lpline,Summary,Invalid values");
                }

                // The duplicate check never runs during a pre-migration check or when the table
                // has no id column. Cancellation is tested once before the query, not while the
                // results are read.
                if (DoCheckRule(HealthCheckerRuleTypes.FindDuplicates))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table.lpline,Summary,Duplicates");

                    if (!HealthCheckerFeedback.Result.ProcessCancelled && !IsPreMigrationHealthCheck && dataFields.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for duplicates"));
                        // Each row returned is an id value that appears more than once, so one
                        // error is logged per duplicated id, not per duplicate record.
                        OleDbDataReader rd = Database.GetDataReader("SELECT id, count(*) FROM lpline GROUP BY id HAVING count(*) > 1", "lpline", "");
                        if (rd != null)
                        {
                            int batchCounter = 0;
                            while (rd.Read())
                            {
                                // The last argument is true only while batchCounter is 0. Because
                                // of the reset below, that happens for rows 1, 100001, 200001 and
                                // so on.
                                HealthCheckerFeedback.LogTableError("lpline", rd, "Duplicate values '" + rd.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Id", (batchCounter == 0));
                                batchCounter++;
                                if (batchCounter == 100000)
                                    batchCounter = 0;
                            }

                            // This closes the duplicate query reader once all duplicated ids have
                            // been logged.
                            rd.Close();
                            rd = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime("DHC.Table.lpline,Summary,Duplicates");
                }
            }

            HealthCheckerFeedback.LogPhaseEnd();
        }
        #endregion Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers.FoxproCompanyDatabaseHealthChecker

    }
}
