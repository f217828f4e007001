/*
 * Checks the contents of the sequser table in a SQL Server database and reports problems through
 * HealthCheckerFeedback as errors or warnings, each tied to the row's id column. The single method
 * first reads the table's column names, then builds three lists from the columns that actually
 * exist: numeric columns to read raw, date columns with their ordinals, and columns with per-field
 * value rules. One forward pass over SELECT * applies those lists row by row, and a second query
 * groups by id to find repeated ids. Which checks run depends on DoCheckRule for each rule type
 * and on IsPreMigrationHealthCheck. The scan and the duplicate query each open their own reader,
 * and the first is closed before the second is opened.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerSystemDatabaseHealthChecker : CoreHealthChecker
    {
        /*
         * sequser
         *  Text field		SM		1,000	user		Name and password of user
         *  Integer			SI		8		id			Automatically updated by Sentinel
         *  DateTime		SD		8		datecreated	Automatically updated by Sentinel
         *  DateTime		SD		8		datemodified	Automatically updated by Sentinel (STATE=2)
         *  Integer			SI		2		state		Updated by Sentinel record state
         *  DateTime		SD		8		lastverch	Updated by Version Checker
         * 	Numeric field	SN		10,0	count1		Count of scripts loaded
         * 	Numeric field	SN		10,0	count2		Count of rows read when last script ran
         * 	DateTime		SD		8		terminal	Terminal Name
         *  Text field		SM		100		license		Customer reg/licence number
         *  Text field		SM		100		licapp1		Licensed Applications 1
         *  Text field		SM		100		licapp2		Licensed Applications 2
         *  Text field		SM		100		licapp3		Licensed Applications 3
         *  Text field		SM		100		licapp4		Licensed Applications 4
         *  Text field		SM		100		licapp5		Licensed Applications 5
         *  Text field		SM		100		licapp6		Licensed Applications 6
         *  Text field		SM		100		licapp7		Licensed Applications 7
         *  Text field		SM		100		licapp8		Licensed Applications 8
         *  Text field		SM		30		modsys		Last program called
         *  Text field		SM		30		moddept		Program that updated sequence
         *  Text field		SM		30		moddiv		Program that updated user
         *  Text field		SM		10		sopstatus	Enable/disable options
         *  Numeric			SN		1		backdrops	Personal backdrop settings
         *  Numeric			SN		1		backdropv	Personal backdrop settings
         *  Text field		SM		36		SecUserID	GUID of Security user
         *  Numeric			SN		2		navexpanded	Nav Bar Expanded
         *  Numeric field	SN		2		toolbarsize	Tool Bar size/style
         *  Numeric field	SN		1		vercheck	Last setting of Always Check for an Update option
         *  Numeric field	SN		2		spmaccess	Enables access to Sales Prospecting Manager
         *  Text field		SM		200		defaultlocation	The default location for the user to use with Inter-Branch functionality
		 *  Numeric field	SN		4		soprptch	SOP Report Fix to fix detail being truncated
         */
        private void ValidateTable_sequser()
        {
            // The phase is opened here and closed by LogPhaseEnd at the end of the method. On a
            // normal return it is closed whether or not the table exists, so a missing table
            // yields an empty phase rather than an unclosed one.
            HealthCheckerFeedback.LogPhaseStart("Table sequser", "sequser", "User Controls");
            // When sequser is absent no column names are read and no check runs; control goes
            // straight to LogPhaseEnd.
            if (Database.DoesTableExist("sequser"))
            {
                // Column names drive every later step: a check is set up only for a column listed
                // here, so a table with fewer columns is still validated without reading names it
                // lacks. The position of a name in this array is later used as a reader ordinal,
                // which relies on this order matching the column order returned by SELECT *.
                string[] fieldNames = Database.GetAllFieldNames("sequser");

                // Build a list of fields to perform data validation against for useful fields (so that we can display them in the error messages) - note: use the field names with no underscores
                List<string> validationFieldNumeric = new List<string>();
                // Numeric entries are plain names because the raw reads below go through the
                // reader's name indexer. Each is added only when the ValueInvalid rule is on and
                // the column exists; with the rule off this list stays empty and no raw reads
                // happen.
                if (DoCheckRule(HealthCheckerRuleTypes.ValueInvalid) && fieldNames.Contains("id")) validationFieldNumeric.Add("id");
                if (DoCheckRule(HealthCheckerRuleTypes.ValueInvalid) && fieldNames.Contains("count1")) validationFieldNumeric.Add("count1");
                if (DoCheckRule(HealthCheckerRuleTypes.ValueInvalid) && fieldNames.Contains("count2")) validationFieldNumeric.Add("count2");
                if (DoCheckRule(HealthCheckerRuleTypes.ValueInvalid) && fieldNames.Contains("backdrops")) validationFieldNumeric.Add("backdrops");
                if (DoCheckRule(HealthCheckerRuleTypes.ValueInvalid) && fieldNames.Contains("backdropv")) validationFieldNumeric.Add("backdropv");
                // The numeric list and the expression list overlap, so a column such as
                // navexpanded is first read raw here and then, if that read did not fail, judged
                // against its range in the switch.
                if (DoCheckRule(HealthCheckerRuleTypes.ValueInvalid) && fieldNames.Contains("navexpanded")) validationFieldNumeric.Add("navexpanded");
                if (DoCheckRule(HealthCheckerRuleTypes.ValueInvalid) && fieldNames.Contains("toolbarsize")) validationFieldNumeric.Add("toolbarsize");
                if (DoCheckRule(HealthCheckerRuleTypes.ValueInvalid) && fieldNames.Contains("vercheck")) validationFieldNumeric.Add("vercheck");
                if (DoCheckRule(HealthCheckerRuleTypes.ValueInvalid) && fieldNames.Contains("spmaccess")) validationFieldNumeric.Add("spmaccess");
				if (DoCheckRule(HealthCheckerRuleTypes.ValueInvalid) && fieldNames.Contains("soprptch")) validationFieldNumeric.Add("soprptch");

				// Date entries pair the column ordinal with its name, so the loop can call
				// IsDBNull and GetDateTime by position and still name the field in the message.
				// All five adds depend on the DateInvalid rule, so with it off no date is checked
				// for age.
				List<KeyValuePair<int, string>> validationFieldDate = new List<KeyValuePair<int, string>>();
                // GetArrayIndex is only reached after Contains has succeeded, because && stops at
                // the first false test, so an ordinal is only taken for a column that exists.
                if (DoCheckRule(HealthCheckerRuleTypes.DateInvalid) && fieldNames.Contains("datecreated")) validationFieldDate.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateInvalid) && fieldNames.Contains("datemodified")) validationFieldDate.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateInvalid) && fieldNames.Contains("lastverch")) validationFieldDate.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("lastverch"), "lastverch"));
                // pwexpdate and lastbslfw are checked only when the table has them; with neither
                // present the list simply holds fewer entries.
                if (DoCheckRule(HealthCheckerRuleTypes.DateInvalid) && fieldNames.Contains("pwexpdate")) validationFieldDate.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("pwexpdate"), "pwexpdate"));
                if (DoCheckRule(HealthCheckerRuleTypes.DateInvalid) && fieldNames.Contains("lastbslfw")) validationFieldDate.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("lastbslfw"), "lastbslfw"));

                // This list is built without any rule test; each case in the switch below asks
                // DoCheckRule itself. Every name added here has a matching case in the switch, and
                // a name added without one would pass through the switch with no check at all.
                List<KeyValuePair<int, string>> expressionFieldAll = new List<KeyValuePair<int, string>>();
                // The key stored with each name is its ordinal, which the switch uses for IsDBNull
                // and the typed getters, while the value is the name the switch matches on.
                if (fieldNames.Contains("id")) expressionFieldAll.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("id"), "id"));
                if (fieldNames.Contains("datecreated")) expressionFieldAll.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datecreated"), "datecreated"));
                if (fieldNames.Contains("datemodified")) expressionFieldAll.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("datemodified"), "datemodified"));
                if (fieldNames.Contains("state")) expressionFieldAll.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("state"), "state"));
                if (fieldNames.Contains("count1")) expressionFieldAll.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("count1"), "count1"));
                if (fieldNames.Contains("count2")) expressionFieldAll.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("count2"), "count2"));
                if (fieldNames.Contains("sopstatus")) expressionFieldAll.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("sopstatus"), "sopstatus"));
                if (fieldNames.Contains("backdrops")) expressionFieldAll.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("backdrops"), "backdrops"));
                if (fieldNames.Contains("backdropv")) expressionFieldAll.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("backdropv"), "backdropv"));
                if (fieldNames.Contains("navexpanded")) expressionFieldAll.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("navexpanded"), "navexpanded"));
                if (fieldNames.Contains("toolbarsize")) expressionFieldAll.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("toolbarsize"), "toolbarsize"));
                if (fieldNames.Contains("vercheck")) expressionFieldAll.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("vercheck"), "vercheck"));
                if (fieldNames.Contains("spmaccess")) expressionFieldAll.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("spmaccess"), "spmaccess"));
				if (fieldNames.Contains("soprptch")) expressionFieldAll.Add(new KeyValuePair<int, string>(fieldNames.GetArrayIndex("soprptch"), "soprptch"));

				// Field data type validation / integrity checking
				if ((validationFieldNumeric.Count > 0) || (validationFieldDate.Count > 0) || (expressionFieldAll.Count > 0))
                {
                    // The scan runs when any of the three lists has an entry; with all three
                    // empty, the whole block including its timing entries is skipped.
                    HealthCheckerFeedback.LogPhaseMessage("Checking for invalid values");
                    // The start and end calls use the same key string, so together they bracket
                    // this invalid-value step in the timing output.
                    HealthCheckerFeedback.LogStartTime("DHC.Table." + "sequser" + ",Summary,Invalid values");

                    // Reads every column of every row in one forward-only pass. If the reader
                    // comes back null the scan is skipped, but the end time below is still logged.
                    SqlDataReader dataReader = Database.GetDataReader("SELECT * FROM [" + "sequser" + "]", "sequser");
                    if (dataReader != null)
                    {
                        // count and batchCount only drive the progress messages; neither limits
                        // how many rows are read.
                        int count = 0;
                        // firstError starts true and is passed to each logging call. Once a
                        // numeric-read, empty-value, range or code issue has been logged it turns
                        // false for the rest of the scan, so only the first such entry in this
                        // phase carries true. Date findings always pass true and do not change it.
                        bool firstError = true;
                        int batchCount = 0;
                        string unconvertedFieldValue = string.Empty;
                        // Cancellation is tested before each Read, so a cancel request stops the
                        // scan between rows; the row already in progress is checked to the end
                        // first.
                        while (!(HealthCheckerFeedback.Result.ProcessCancelled) && dataReader.Read())
                        {
                            // Numeric data validation
							List<string> numericFieldsProcessed = new List<string>();
							// Each raw read is by column name, so an entry in
							// validationFieldNumeric must match the column name exactly or the
							// indexer throws, which the general handler below then logs as a read
							// failure.
							foreach (string fieldData in validationFieldNumeric)
                            {
                                // ToString on the indexer forces the provider to produce the
                                // stored value, so a value it cannot convert is caught per field
                                // and per row instead of ending the whole scan.
                                try
                                {
                                    unconvertedFieldValue = dataReader[fieldData].ToString(); // To catch invalid data types (usually too many digits for the default field size)
                                }
                                catch (InvalidOperationException iEx)
                                {
                                    // The provider's message text is matched by prefix to choose
                                    // wording about a value too large for the field; any other
                                    // InvalidOperationException has its own message passed through
                                    // as the reason.
                                    if (iEx.Message.StartsWith("The provider could not determine the Decimal value"))
                                        HealthCheckerFeedback.LogTableError("sequser", dataReader, "Cannot read value from 'sequser." + fieldData + "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.", "id", "Unique ID", firstError);
                                    else
                                        HealthCheckerFeedback.LogTableError("sequser", dataReader, "Cannot read value from 'sequser." + fieldData + "'. Reason: " + iEx.Message + ".", "id", "Unique ID", firstError);

									// Only this branch marks the field as processed for the row,
									// which makes the switch below skip it; a failure caught by
									// the general handler still lets the field reach its
									// expression checks in the same row.
									numericFieldsProcessed.Add(fieldData);

									// The flag is cleared after the log call, so this failure is
									// the one that carries true if it is the first issue of the
									// phase.
									firstError = false;
                                }
                                catch (Exception ex)
                                {                                    
                                    // Any other exception is logged with its own message and the
                                    // loop moves on to the next field rather than stopping the
                                    // row.
                                    HealthCheckerFeedback.LogTableError("sequser", dataReader, "Cannot read value from 'sequser." + fieldData + "'. Reason: " + ex.Message + ".", "id", "Unique ID", firstError);
                                    firstError = false;
                                }
                                // count rises once per numeric field read, not once per row; with
                                // 10 numeric columns present, 100000 reads are reached after
                                // 10,000 rows, so a batch message appears about every 10,000 rows.
                                ++count;
                                // At 100000 the counter goes back to 0 and batchCount increases,
                                // so the messages read batch 1, batch 2 and so on; nothing is
                                // freed or flushed here besides the message.
                                if (count == 100000) // to help reduce the memory footprint use a batch count
                                {
                                    ++batchCount;
                                    HealthCheckerFeedback.LogPhaseMessage(string.Format("Checking for invalid values batch {0}", batchCount));
                                    count = 0;
                                }
                            }

                            // Date data validation
                            foreach (KeyValuePair<int, string> fieldData in validationFieldDate)
                            {
                                // Null dates are skipped, and the && stops before GetDateTime so a
                                // null is never read as a date. Years before 1899 are reported: a
                                // year of 1700 gives an error because it is before 1753, a year of
                                // 1850 gives only a warning, and 1899 or later passes.
                                if ((!dataReader.IsDBNull(fieldData.Key)) && (dataReader.GetDateTime(fieldData.Key).Year < 1899)) // very old dates
                                {
                                    // The value is read again by ordinal for the message; the
                                    // dd/MM/yyyy format shows 5 March 1850 as 05/03/1850.
                                    DateTime badDate = dataReader.GetDateTime(fieldData.Key);
                                    // The error or warning choice depends only on the year; month
                                    // and day play no part, so 31/12/1752 is an error while
                                    // 01/01/1753 is a warning.
                                    if (badDate.Year < 1753)
                                        HealthCheckerFeedback.LogTableError("sequser", dataReader, "Invalid date '" + badDate.ToString("dd/MM/yyyy") + "' in field '" + fieldData.Value + "'. Cannot have a date prior to 01/01/1753.", "id", "Unique ID", true);
                                    else
                                        HealthCheckerFeedback.LogTableWarning("sequser", dataReader, "Suspect date '" + badDate.ToString("dd/MM/yyyy") + "' in field '" + fieldData.Value + "'. Very old date encountered.", "id", "Unique ID", true);
                                }
                            }

							// Does the row have a suspect state (might be a master on another site)
							bool suspectRow = fieldNames.Contains("state") && (dataReader["state"].ToString() == "2");

							// General Expression validation
							foreach (KeyValuePair<int, string> fieldData in expressionFieldAll)
							{
                                // Fields whose raw read already failed in this row are skipped
                                // here. For the empty-value checks below, a row whose state text
                                // is "2" counts as suspect and its findings are downgraded from
                                // errors to warnings; the range and code checks do not look at
                                // that flag.
                                if (!numericFieldsProcessed.Contains(fieldData.Value))
                                {
                                    // Each case runs its own DoCheckRule tests, so switching off
                                    // one rule type removes that test from every column that uses
                                    // it while the column's other tests still run.
                                    switch (fieldData.Value)
                                    {
                                        #region id
                                        case "id":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueEmpty))
                                            {
                                                // id counts as empty when null, or when it is 0 and
                                                // this is not a pre-migration check; during a
                                                // pre-migration check a 0 id is accepted and only
                                                // null is reported. GetInt32Safe is reached only
                                                // when IsDBNull is false, because || stops at the
                                                // first true test.
                                                if ((dataReader.IsDBNull(fieldData.Key)) || ((dataReader.GetInt32Safe(fieldData.Key) == 0) && !IsPreMigrationHealthCheck))
                                                {
                                                    // A suspect row gets a warning and any other row an
                                                    // error, with the same message text in both cases.
                                                    if (suspectRow)
                                                        HealthCheckerFeedback.LogTableWarning("sequser", dataReader, "Field 'sequser.id' value is empty but should have a value", "id", "Unique ID", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("sequser", dataReader, "Field 'sequser.id' value is empty but should have a value", "id", "Unique ID", firstError);
                                                    // The flag is cleared whichever of the two calls
                                                    // ran, since both count as the first logged issue.
                                                    firstError = false;
                                                }
                                            }

                                            break;
                                        #endregion

                                        #region datecreated
                                        case "datecreated":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueEmpty))
                                            {
                                                // A null datecreated, or one equal to
                                                // VariantBlankDate, counts as empty. Any other date
                                                // passes this case, however old, and is judged only
                                                // by the date loop above when the DateInvalid rule
                                                // is on.
                                                if ((dataReader.IsDBNull(fieldData.Key)) || (dataReader.GetDateTime(fieldData.Key) == VariantBlankDate))
                                                {
                                                    // SQL might now show blanks as 1/1/1753 12:00:00 AM, which is the VB constant as per VariantBlankDate
                                                    // https://stackoverflow.com/questions/11430530/sql-server-time-and-date-fields-show-as-1-1-1753000000-instead-of-blanking-out

                                                    if (suspectRow)
                                                        HealthCheckerFeedback.LogTableWarning("sequser", dataReader, "Field 'sequser.datecreated' value is empty but should have a value", "id", "Unique ID", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("sequser", dataReader, "Field 'sequser.datecreated' value is empty but should have a value", "id", "Unique ID", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        #endregion

                                        #region datemodified
                                        case "datemodified":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueEmpty))
                                            {
                                                // Same rule as datecreated: null or VariantBlankDate
                                                // is empty, and a suspect row turns the error into a
                                                // warning.
                                                if ((dataReader.IsDBNull(fieldData.Key)) || (dataReader.GetDateTime(fieldData.Key) == VariantBlankDate))
                                                {
                                                    // SQL might now show blanks as 1/1/1753 12:00:00 AM, which is the VB constant as per VariantBlankDate
                                                    // https://stackoverflow.com/questions/11430530/sql-server-time-and-date-fields-show-as-1-1-1753000000-instead-of-blanking-out

                                                    if (suspectRow)
                                                        HealthCheckerFeedback.LogTableWarning("sequser", dataReader, "Field 'sequser.datemodified' value is empty but should have a value", "id", "Unique ID", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("sequser", dataReader, "Field 'sequser.datemodified' value is empty but should have a value", "id", "Unique ID", firstError);
                                                    firstError = false;
                                                }
                                            }
                                            break;
                                        #endregion

                                        #region state
                                        case "state":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueEmpty))
                                            {
                                                // state is empty when null or when GetInt16Safe
                                                // returns 0; any non-zero number, including the
                                                // value 2 that marks a suspect row, passes this
                                                // case.
                                                if ((dataReader.IsDBNull(fieldData.Key)) || (dataReader.GetInt16Safe(fieldData.Key) == 0))
                                                {
                                                    if (suspectRow)
                                                        HealthCheckerFeedback.LogTableWarning("sequser", dataReader, "Field 'sequser.state' value is empty but should have a value", "id", "Unique ID", firstError);
                                                    else
                                                        HealthCheckerFeedback.LogTableError("sequser", dataReader, "Field 'sequser.state' value is empty but should have a value", "id", "Unique ID", firstError);
                                                    firstError = false;
                                                }
                                            }

                                            break;
                                        #endregion

                                        #region count1
                                        case "count1":
                                            // count1 has no code list, only a range. Zero is
                                            // excluded before each bound is tested, so a 0 is
                                            // never a range finding whatever the bounds are.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueTooSmall))
                                            {
                                                if (!dataReader.IsDBNull(fieldData.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(fieldData.Key);
                                                    decimal validValue = new decimal(-9999);
                                                    // FieldValueIsLess compares the stored value at this
                                                    // ordinal with -9999; for example a count1 of -10000
                                                    // is below the bound and is logged as an error.
                                                    if ((currentValue != (decimal)0) && dataReader.FieldValueIsLess(fieldData.Key, validValue))
                                                    {
                                                        // Is not a natural outlier
                                                        HealthCheckerFeedback.LogTableError("sequser", dataReader, "Field 'sequser.count1' value '" + currentValue + "' is less than the allowed minimum value '-9999' that should be stored in the database field", "id", "Unique ID", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }

                                            // The too-big test is separate from the too-small
                                            // test, so each can be switched off on its own; a
                                            // count1 of 100000 is above the 99999 bound and is
                                            // logged.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueTooBig))
                                            {
                                                if (!dataReader.IsDBNull(fieldData.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(fieldData.Key);
                                                    decimal validValue = new decimal(99999);
                                                    // The logged message shows currentValue, read
                                                    // through GetDecimalSafe, while the comparison
                                                    // itself is made by FieldValueIsGreater on the same
                                                    // ordinal.
                                                    if ((currentValue != (decimal)0) && dataReader.FieldValueIsGreater(fieldData.Key, validValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sequser", dataReader, "Field 'sequser.count1' value '" + currentValue + "' is greater than the allowed maximum value '99999' that should be stored in the database field", "id", "Unique ID", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        #endregion

                                        #region count2
                                        case "count2":
                                            // count2 follows the same rules as count1: range -9999
                                            // to 99999, with 0 exempt from both bounds.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueTooSmall))
                                            {
                                                if (!dataReader.IsDBNull(fieldData.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(fieldData.Key);
                                                    decimal validValue = new decimal(-9999);
                                                    if ((currentValue != (decimal)0) && dataReader.FieldValueIsLess(fieldData.Key, validValue))
                                                    {
                                                        // Is not a natural outlier
                                                        HealthCheckerFeedback.LogTableError("sequser", dataReader, "Field 'sequser.count2' value '" + currentValue + "' is less than the allowed minimum value '-9999' that should be stored in the database field", "id", "Unique ID", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueTooBig))
                                            {
                                                if (!dataReader.IsDBNull(fieldData.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(fieldData.Key);
                                                    decimal validValue = new decimal(99999);
                                                    // For example a count2 of 250000 is above 99999 and
                                                    // logged, while 0 and 50000 both pass.
                                                    if ((currentValue != (decimal)0) && dataReader.FieldValueIsGreater(fieldData.Key, validValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sequser", dataReader, "Field 'sequser.count2' value '" + currentValue + "' is greater than the allowed maximum value '99999' that should be stored in the database field", "id", "Unique ID", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }

                                            break;
                                        #endregion

                                        #region sopstatus
                                        case "sopstatus":
                                            // sopstatus is checked only against a code list; it
                                            // has no range checks and no empty check, so a null
                                            // value is never reported.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueNotAllowed))
                                            {
                                                if (!dataReader.IsDBNull(fieldData.Key))
                                                {
													string currentValue = dataReader.GetStringSafe(fieldData.Key);
													// The comparison is ordinal and case-sensitive, so a
													// lower-case "u" is not accepted and gets a warning
													// like any other unknown code.
													if ((currentValue != "U") &&
													(currentValue != "Q") &&
													(currentValue != "P") &&
													(currentValue != "O") &&
													(currentValue != "D") &&
													(currentValue != "I") &&
													(currentValue != "C"))
                                                    {
                                                        // Unrecognized codes are warnings, not errors, and
                                                        // the message lists the accepted codes in sorted
                                                        // order, which differs from the test order above.
                                                        HealthCheckerFeedback.LogTableWarning("sequser", dataReader, "Unrecognized code '" + currentValue.ToKeyDisplayText() + "' in field 'sequser." + fieldData.Value + "'. Recognized codes are 'C, D, I, O, P, Q, U'", "id", "Unique ID", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }
                                            break;
                                        #endregion

                                        #region backdrops
                                        case "backdrops":
                                            // backdrops gets three separate tests: a code list, a
                                            // lower bound and an upper bound, each under its own
                                            // rule type.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueNotAllowed))
                                            {
                                                if (!dataReader.IsDBNull(fieldData.Key))
                                                {
                                                    // 0, 1 and 2 are accepted. A value of 5 gets a code
                                                    // warning but no range error, since 5 lies within 0
                                                    // to 9; a value of 12 gets both a code warning and a
                                                    // too-big error.
                                                    decimal currentValue = dataReader.GetDecimalSafe(fieldData.Key);
                                                    if ((currentValue != (decimal)0) &&
                                                        (currentValue != (decimal)1) &&
                                                        (currentValue != (decimal)2))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("sequser", dataReader, "Unrecognized code '" + currentValue.ToKeyDisplayText() + "' in field 'sequser." + fieldData.Value + "'. Recognized codes are '0, 1, 2'", "id", "Unique ID", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueTooSmall))
                                            {
                                                if (!dataReader.IsDBNull(fieldData.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(fieldData.Key);
                                                    decimal validValue = new decimal(0);
                                                    // With a lower bound of 0 and 0 itself exempt, only
                                                    // negative values are reported here, for example -1.
                                                    if ((currentValue != (decimal)0) && dataReader.FieldValueIsLess(fieldData.Key, validValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sequser", dataReader, "Field 'sequser.backdrops' value '" + currentValue + "' is less than the allowed minimum value '" + validValue + "' that should be stored in the database field", "id", "Unique ID", firstError); // outlier
                                                        firstError = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueTooBig))
                                            {
                                                if (!dataReader.IsDBNull(fieldData.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(fieldData.Key);
                                                    decimal validValue = new decimal(9);
                                                    // The upper bound is 9, so 10 is reported as too
                                                    // big; values from 3 to 9 pass the range tests but
                                                    // have already been warned about as unknown codes.
                                                    if ((currentValue != (decimal)0) && dataReader.FieldValueIsGreater(fieldData.Key, validValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sequser", dataReader, "Field 'sequser.backdrops' value '" + currentValue + "' is greater than the allowed maximum value '" + validValue + "' that should be stored in the database field", "id", "Unique ID", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }

                                            break;
                                        #endregion

                                        #region backdropv
                                        case "backdropv":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueNotAllowed))
                                            {
                                                if (!dataReader.IsDBNull(fieldData.Key))
                                                {
                                                    // backdropv uses the same accepted codes and bounds
                                                    // as backdrops: codes 0 to 2, range 0 to 9.
                                                    decimal currentValue = dataReader.GetDecimalSafe(fieldData.Key);
                                                    if ((currentValue != (decimal)0) &&
                                                        (currentValue != (decimal)1) &&
                                                        (currentValue != (decimal)2))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("sequser", dataReader, "Unrecognized code '" + currentValue.ToKeyDisplayText() + "' in field 'sequser." + fieldData.Value + "'. Recognized codes are '0, 1, 2'", "id", "Unique ID", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueTooSmall))
                                            {
                                                if (!dataReader.IsDBNull(fieldData.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(fieldData.Key);
                                                    decimal validValue = new decimal(0);
                                                    if ((currentValue != (decimal)0) && dataReader.FieldValueIsLess(fieldData.Key, validValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sequser", dataReader, "Field 'sequser.backdropv' value '" + currentValue + "' is less than the allowed minimum value '" + validValue + "' that should be stored in the database field", "id", "Unique ID", firstError); // outlier
                                                        firstError = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueTooBig))
                                            {
                                                if (!dataReader.IsDBNull(fieldData.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(fieldData.Key);
                                                    decimal validValue = new decimal(9);
                                                    // For example a backdropv of 15 produces a code
                                                    // warning above and a too-big error here, so one bad
                                                    // value can log two entries.
                                                    if ((currentValue != (decimal)0) && dataReader.FieldValueIsGreater(fieldData.Key, validValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sequser", dataReader, "Field 'sequser.backdropv' value '" + currentValue + "' is greater than the allowed maximum value '" + validValue + "' that should be stored in the database field", "id", "Unique ID", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }

                                            break;
                                        #endregion

                                        #region navexpanded
                                        case "navexpanded":
                                            // navexpanded has no code list, only the range -9 to
                                            // 99; for example -10 or 100 is reported while 50
                                            // passes.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueTooSmall))
                                            {
                                                if (!dataReader.IsDBNull(fieldData.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(fieldData.Key);
                                                    decimal validValue = new decimal(-9);
                                                    if ((currentValue != (decimal)0) && dataReader.FieldValueIsLess(fieldData.Key, validValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sequser", dataReader, "Field 'sequser.navexpanded' value '" + currentValue + "' is less than the allowed minimum value '" + validValue + "' that should be stored in the database field", "id", "Unique ID", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueTooBig))
                                            {
                                                if (!dataReader.IsDBNull(fieldData.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(fieldData.Key);
                                                    decimal validValue = new decimal(99);
                                                    // Zero is exempt here as in every range test, so a 0
                                                    // navexpanded is never reported by this case.
                                                    if ((currentValue != (decimal)0) && dataReader.FieldValueIsGreater(fieldData.Key, validValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sequser", dataReader, "Field 'sequser.navexpanded' value '" + currentValue + "' is greater than the allowed maximum value '" + validValue + "' that should be stored in the database field", "id", "Unique ID", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }

                                            break;
                                        #endregion

                                        #region toolbarsize
                                        case "toolbarsize":
                                            // toolbarsize accepts only 1 and 2 as codes; 0
                                            // therefore gets a code warning here, even though the
                                            // range tests below exempt 0.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueNotAllowed))
                                            {
                                                if (!dataReader.IsDBNull(fieldData.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(fieldData.Key);
                                                    if ((currentValue != (decimal)1) &&
                                                        (currentValue != (decimal)2))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("sequser", dataReader, "Unrecognized code '" + currentValue.ToKeyDisplayText() + "' in field 'sequser." + fieldData.Value + "'. Recognized codes are '1, 2'", "id", "Unique ID", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueTooSmall))
                                            {
                                                if (!dataReader.IsDBNull(fieldData.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(fieldData.Key);
                                                    decimal validValue = new decimal(0);
                                                    // Only negative values can fail the lower bound of
                                                    // 0, since 0 itself is skipped.
                                                    if ((currentValue != (decimal)0) && dataReader.FieldValueIsLess(fieldData.Key, validValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sequser", dataReader, "Field 'sequser.toolbarsize' value '" + currentValue + "' is less than the allowed minimum value '" + validValue + "' that should be stored in the database field", "id", "Unique ID", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueTooBig))
                                            {
                                                if (!dataReader.IsDBNull(fieldData.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(fieldData.Key);
                                                    decimal validValue = new decimal(9);
                                                    // Values from 3 to 9 pass the range tests but still
                                                    // get the code warning above; 10 or more gets both
                                                    // findings.
                                                    if ((currentValue != (decimal)0) && dataReader.FieldValueIsGreater(fieldData.Key, validValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sequser", dataReader, "Field 'sequser.toolbarsize' value '" + currentValue + "' is greater than the allowed maximum value '" + validValue + "' that should be stored in the database field", "id", "Unique ID", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }

                                            break;
                                        #endregion

                                        #region vercheck
                                        case "vercheck":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueNotAllowed))
                                            {
                                                if (!dataReader.IsDBNull(fieldData.Key))
                                                {
                                                    // 1 to 5 are accepted. A vercheck of 0 is warned
                                                    // here, 7 is warned but lies within the 0 to 9
                                                    // range, and 10 is both warned and reported as too
                                                    // big.
                                                    decimal currentValue = dataReader.GetDecimalSafe(fieldData.Key);
                                                    if ((currentValue != (decimal)1) &&
                                                        (currentValue != (decimal)2) &&
														(currentValue != (decimal)3) &&
														(currentValue != (decimal)4) &&
														(currentValue != (decimal)5)) 
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("sequser", dataReader, "Unrecognized code '" + currentValue.ToKeyDisplayText() + "' in field 'sequser." + fieldData.Value + "'. Recognized codes are '1, 2, 3, 4, 5'", "id", "Unique ID", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueTooSmall))
                                            {
                                                if (!dataReader.IsDBNull(fieldData.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(fieldData.Key);
                                                    decimal validValue = new decimal(0);
                                                    // A negative vercheck such as -2 gets both a code
                                                    // warning and a too-small error.
                                                    if ((currentValue != (decimal)0) && dataReader.FieldValueIsLess(fieldData.Key, validValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sequser", dataReader, "Field 'sequser.vercheck' value '" + currentValue + "' is less than the allowed minimum value '" + validValue + "' that should be stored in the database field", "id", "Unique ID", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueTooBig))
                                            {
                                                if (!dataReader.IsDBNull(fieldData.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(fieldData.Key);
                                                    decimal validValue = new decimal(9);
                                                    if ((currentValue != (decimal)0) && dataReader.FieldValueIsGreater(fieldData.Key, validValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sequser", dataReader, "Field 'sequser.vercheck' value '" + currentValue + "' is greater than the allowed maximum value '" + validValue + "' that should be stored in the database field", "id", "Unique ID", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }

                                            break;
                                        #endregion

                                        #region spmaccess
                                        case "spmaccess":
                                            // spmaccess has no code list, only the range -9 to 99,
                                            // the same bounds as navexpanded.
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueTooSmall))
                                            {
                                                if (!dataReader.IsDBNull(fieldData.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(fieldData.Key);
                                                    decimal validValue = new decimal(-9);
                                                    if ((currentValue != (decimal)0) && dataReader.FieldValueIsLess(fieldData.Key, validValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sequser", dataReader, "Field 'sequser.spmaccess' value '" + currentValue + "' is less than the allowed minimum value '" + validValue + "' that should be stored in the database field", "id", "Unique ID", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueTooBig))
                                            {
                                                if (!dataReader.IsDBNull(fieldData.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(fieldData.Key);
                                                    decimal validValue = new decimal(99);
                                                    // For example an spmaccess of 150 is above 99 and
                                                    // logged, while 0 and 99 pass.
                                                    if ((currentValue != (decimal)0) && dataReader.FieldValueIsGreater(fieldData.Key, validValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sequser", dataReader, "Field 'sequser.spmaccess' value '" + currentValue + "' is greater than the allowed maximum value '" + validValue + "' that should be stored in the database field", "id", "Unique ID", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }

                                            break;
                                        #endregion

                                        #region soprptch
                                        case "soprptch":
                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueNotAllowed))
                                            {
                                                if (!dataReader.IsDBNull(fieldData.Key))
                                                {
                                                    // 0 to 3 are accepted. Values from 4 to 9 get only a
                                                    // code warning, while negative values and values
                                                    // above 9 get a code warning and also a range error.
                                                    decimal currentValue = dataReader.GetDecimalSafe(fieldData.Key);
                                                    if ((currentValue != (decimal)0) &&
                                                        (currentValue != (decimal)1) &&
                                                        (currentValue != (decimal)2) &&
                                                        (currentValue != (decimal)3))
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning("sequser", dataReader, "Unrecognized code '" + currentValue.ToKeyDisplayText() + "' in field 'sequser." + fieldData.Value + "'. Recognized codes are '0, 1, 2, 3'", "id", "Unique ID", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueTooSmall))
                                            {
                                                if (!dataReader.IsDBNull(fieldData.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(fieldData.Key);
                                                    decimal validValue = new decimal(0);
                                                    // A soprptch of -1 is below 0 and logged here, on
                                                    // top of the code warning above.
                                                    if ((currentValue != (decimal)0) && dataReader.FieldValueIsLess(fieldData.Key, validValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sequser", dataReader, "Field 'sequser.soprptch' value '" + currentValue + "' is less than the allowed minimum value '" + validValue + "' that should be stored in the database field", "id", "Unique ID", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }

                                            if (DoCheckRule(HealthCheckerRuleTypes.ValueTooBig))
                                            {
                                                if (!dataReader.IsDBNull(fieldData.Key))
                                                {
                                                    decimal currentValue = dataReader.GetDecimalSafe(fieldData.Key);
                                                    decimal validValue = new decimal(9);
                                                    // A soprptch of 12 is above 9 and logged here, again
                                                    // in addition to its code warning.
                                                    if ((currentValue != (decimal)0) && dataReader.FieldValueIsGreater(fieldData.Key, validValue))
                                                    {
                                                        HealthCheckerFeedback.LogTableError("sequser", dataReader, "Field 'sequser.soprptch' value '" + currentValue + "' is greater than the allowed maximum value '" + validValue + "' that should be stored in the database field", "id", "Unique ID", firstError);
                                                        firstError = false;
                                                    }
                                                }
                                            }

                                            break;
                                            #endregion

                                    } // Switch
                                }                     
							} // foreach validation field
                        }
                        // The reader is closed here, before the duplicate query below opens its
                        // own, so the two readers are never open together; this runs after a
                        // cancelled scan too.
                        dataReader.Close();
                        dataReader = null;
                    }

                    // The end time is logged even when the reader was null or the scan was
                    // cancelled, so the start and end entries always come in pairs once the block
                    // is entered.
                    HealthCheckerFeedback.LogEndTime("DHC.Table." + "sequser" + ",Summary,Invalid values");
                }

                // Duplicate record check
                if (DoCheckRule(HealthCheckerRuleTypes.DataDuplicate))
                {
                    HealthCheckerFeedback.LogStartTime("DHC.Table." + "sequser" + ",Summary,Duplicates");

                    // The query is skipped when the scan was cancelled, during a pre-migration
                    // check, or when there is no id column. Unlike the scan, the loop below does
                    // not test for cancellation between rows.
                    if ((!(HealthCheckerFeedback.Result.ProcessCancelled)) && 
						(!IsPreMigrationHealthCheck) &&
						fieldNames.Contains("id"))
                    {
                        HealthCheckerFeedback.LogPhaseMessage("Checking for duplicates");

                        // Each result row is one id value that appears more than once, with its
                        // count in the second column. For example ids 1, 2, 2 and 2 give a single
                        // row for 2 with count 3, so one error is logged for that id, not one per
                        // copy. Several NULL ids also fall into one group and are reported this
                        // way.
                        SqlDataReader dataReader = Database.GetDataReader("SELECT [id], count(*) FROM [" + "sequser" + "] GROUP BY [id] HAVING count(*) > 1", "sequser");
                        if (dataReader != null)
                        {
                            int count = 0;
                            while (dataReader.Read())
                            {
                                // GetExpression("id") supplies the repeated value for the message.
                                // The flag passed is count == 0, so the first duplicate is marked
                                // true on its own, whatever firstError was left as by the scan.
                                HealthCheckerFeedback.LogTableError("sequser", dataReader, "Duplicate values '" + dataReader.GetExpression("id") + "' found in 'id'. This should be unique.", "id", "Unique ID", (count == 0));
                                ++count;
                                // Every 100000 rows the counter goes back to 0, so the next
                                // duplicate logged after that passes true again.
                                if (count == 100000) // to help reduce the memory footprint
                                {
                                    count = 0;
                                }
                            }
                            // The reader is closed once all groups have been read; no further
                            // query follows in this method.
                            dataReader.Close();
                            dataReader = null;
                        }
                    }
                    HealthCheckerFeedback.LogEndTime("DHC.Table." + "sequser" + ",Summary,Duplicates");
                }
            }
            // Closes the phase opened at the top; it runs whether the table existed or not and
            // whatever checks were switched off.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
