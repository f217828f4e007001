/*
 * Validates the wclndr table, labelled Payroll Calendar, in a FoxPro company database, as one
 * table step of a partial health-checker class. It reads the table's field names and, depending on
 * which rules DoCheckRule enables, builds lists of fields to check, each with its column ordinal
 * in a reader whose first column is RecNo(). One forward pass over the rows then reports
 * unreadable numeric values, very old dates, empty required fields, unrecognised pay frequency
 * codes and out-of-range period numbers through HealthCheckerFeedback as errors or warnings. A
 * second grouped query reports duplicate id values. Start and end timings bracket each pass, and
 * the phase is opened at the start and closed at the end whether or not the table exists.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.ExtensionMethods;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

// ReSharper disable PossibleNullReferenceException
namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class FoxproCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Runs every wclndr check in a fixed order: build the field lists, scan the rows once for
        /// invalid values, then query for duplicate ids. If the table is absent, only the phase
        /// start and end are logged. Fields missing from the table are left out of every list, so a
        /// table with fewer columns is checked only on the columns it has.
        /// </summary>
        private void ValidateTable_wclndr()
        {
            // Opens the feedback phase that LogPhaseEnd at the end of this method closes; every
            // message logged in between belongs to this table.
            HealthCheckerFeedback.LogPhaseStart( "Table wclndr",
                                                 "wclndr",
                                                 "Payroll Calendar" );

            // Check if this table exist

            if ( Database.DoesTableExist( "wclndr" ) )
            {
                // The position of each name in this array is later turned into a column ordinal,
                // so the checks rely on this order matching the column order that "SELECT *"
                // returns.
                string[] fieldNames = Database.GetAllFieldNames( "wclndr", "" );

                // Fields whose raw value is read first, so that a value the provider cannot
                // convert is caught and reported before any other check touches that field.
                var numericFieldsToCheck = new List<string>();

                // Both numeric entries depend on the same rule, so turning that rule off empties
                // this list and skips the read-failure check for id and wd_period.
                if ( DoCheckRule( HealthCheckerRuleTypes.PossibleZeroOrNegativeInvalidValue ) &&
                     fieldNames.Contains( "id" ) )
                    numericFieldsToCheck.Add( "id" );

                if ( DoCheckRule( HealthCheckerRuleTypes.PossibleZeroOrNegativeInvalidValue ) &&
                     fieldNames.Contains( "wd_period" ) )
                    numericFieldsToCheck.Add( "wd_period" );

                // Each entry pairs a reader ordinal with a field name. The ordinal is the field's
                // array index plus one because the query puts recno in column 0. For example, a
                // field at index 3 is read from ordinal 4.
                var dateFieldsToCheck = new List<KeyValuePair<int, string>>();

                if ( DoCheckRule( HealthCheckerRuleTypes.PossibleInvalidDateValue ) &&
                     fieldNames.Contains( "datecreated" ) )
                    dateFieldsToCheck.Add( new KeyValuePair<int, string>( fieldNames.GetArrayIndex( "datecreated" ) + 1, "datecreated" ) );
                if ( DoCheckRule( HealthCheckerRuleTypes.PossibleInvalidDateValue ) &&
                     fieldNames.Contains( "datemodified" ) )
                    dateFieldsToCheck.Add( new KeyValuePair<int, string>( fieldNames.GetArrayIndex( "datemodified" ) + 1, "datemodified" ) );
                if ( DoCheckRule( HealthCheckerRuleTypes.PossibleInvalidDateValue ) &&
                     fieldNames.Contains( "wd_startdt" ) )
                    dateFieldsToCheck.Add( new KeyValuePair<int, string>( fieldNames.GetArrayIndex( "wd_startdt" ) + 1, "wd_startdt" ) );
                if ( DoCheckRule( HealthCheckerRuleTypes.PossibleInvalidDateValue ) &&
                     fieldNames.Contains( "wd_enddt" ) )
                    dateFieldsToCheck.Add( new KeyValuePair<int, string>( fieldNames.GetArrayIndex( "wd_enddt" ) + 1, "wd_enddt" ) );
                if ( DoCheckRule( HealthCheckerRuleTypes.PossibleInvalidDateValue ) &&
                     fieldNames.Contains( "wd_paydt" ) )
                    dateFieldsToCheck.Add( new KeyValuePair<int, string>( fieldNames.GetArrayIndex( "wd_paydt" ) + 1, "wd_paydt" ) );
                if ( DoCheckRule( HealthCheckerRuleTypes.PossibleInvalidDateValue ) &&
                     fieldNames.Contains( "sq_crdate" ) )
                    dateFieldsToCheck.Add( new KeyValuePair<int, string>( fieldNames.GetArrayIndex( "sq_crdate" ) + 1, "sq_crdate" ) );
                if ( DoCheckRule( HealthCheckerRuleTypes.PossibleInvalidDateValue ) &&
                     fieldNames.Contains( "sq_amdate" ) )
                    dateFieldsToCheck.Add( new KeyValuePair<int, string>( fieldNames.GetArrayIndex( "sq_amdate" ) + 1, "sq_amdate" ) );
                if ( DoCheckRule( HealthCheckerRuleTypes.PossibleInvalidDateValue ) &&
                     fieldNames.Contains( "wd_actpydt" ) )
                    dateFieldsToCheck.Add( new KeyValuePair<int, string>( fieldNames.GetArrayIndex( "wd_actpydt" ) + 1, "wd_actpydt" ) );

                // Fields that get a specific check in the switch further down. They are always
                // added when present, and each case tests its own rule, so an entry may do nothing
                // when its rule is off.
                var fieldsToCheck = new List<KeyValuePair<int, string>>();

                // The id, datecreated and datemodified entries here are separate from the numeric
                // and date lists above, so the same column can take part in more than one kind of
                // check.
                if ( fieldNames.Contains( "id" ) )
                    fieldsToCheck.Add( new KeyValuePair<int, string>( fieldNames.GetArrayIndex( "id" ) + 1, "id" ) );
                if ( fieldNames.Contains( "datecreated" ) )
                    fieldsToCheck.Add( new KeyValuePair<int, string>( fieldNames.GetArrayIndex( "datecreated" ) + 1, "datecreated" ) );
                if ( fieldNames.Contains( "datemodified" ) )
                    fieldsToCheck.Add( new KeyValuePair<int, string>( fieldNames.GetArrayIndex( "datemodified" ) + 1, "datemodified" ) );
                if ( fieldNames.Contains( "state" ) )
                    fieldsToCheck.Add( new KeyValuePair<int, string>( fieldNames.GetArrayIndex( "state" ) + 1, "state" ) );
                if ( fieldNames.Contains( "wd_payfrq" ) )
                    fieldsToCheck.Add( new KeyValuePair<int, string>( fieldNames.GetArrayIndex( "wd_payfrq" ) + 1, "wd_payfrq" ) );
                if ( fieldNames.Contains( "wd_period" ) )
                    fieldsToCheck.Add( new KeyValuePair<int, string>( fieldNames.GetArrayIndex( "wd_period" ) + 1, "wd_period" ) );

                // Check the table

                if ( numericFieldsToCheck.Count > 0 || dateFieldsToCheck.Count > 0 || fieldsToCheck.Count > 0 )
                {
                    // The row scan runs only when at least one list has an entry; otherwise the
                    // table is not read at all, and no start or end time is logged for this pass.
                    HealthCheckerFeedback.LogPhaseMessage( "Checking for invalid values" );

                    // Paired with the LogEndTime call under the same key after the reader is
                    // closed. The end time is logged even when no reader is returned.
                    HealthCheckerFeedback.LogStartTime( "DHC.Table.wclndr,Summary,Invalid values" );

                    // RecNo() is selected before all other columns, which shifts every table field
                    // one ordinal to the right. This is the reason for the +1 on each ordinal
                    // stored in the lists above.
                    OleDbDataReader dr = Database.GetDataReader( "SELECT RecNo() as recno, " + " * FROM wclndr", "wclndr", "" );

                    // A null reader skips the scan without reporting anything here. The phase
                    // still moves on to the end time and the duplicate check.
                    if ( dr != null )
                    {
                        int rowCount = 0;
                        // Starts true and turns false after the first problem logged in this scan.
                        // The same flag is passed to each logging call that follows, so only the
                        // first message of the scan is marked as the first. The date checks pass
                        // true instead of this flag.
                        bool firstError = true;
                        int batchNo = 0;
                        string errorValue = string.Empty;
                        // Cancellation is checked before each Read, so a cancelled run stops
                        // between rows and leaves the rest of the table unread.
                        while ( !HealthCheckerFeedback.Result.ProcessCancelled && dr.Read() )
                        {
                            // Holds the names of numeric fields whose value could not be read on
                            // this row. The switch below skips those fields, so it never reads a
                            // value that has already failed.
                            var fieldNamesInError = new List<string>();

                            // Check all main fields

                            foreach ( string fieldName in numericFieldsToCheck )
                            {
                                // The value is converted to text only to force the provider to
                                // read it. The text is kept in errorValue but is not used again.
                                try
                                {
                                    errorValue = dr[fieldName].ToString();
                                }
                                catch ( InvalidOperationException ex )
                                {
                                    // This provider message marks a stored decimal that cannot be
                                    // converted, which is reported as a value too large for its
                                    // field. Any other InvalidOperationException is reported with
                                    // its own message.
                                    if ( ex.Message.StartsWith( "The provider could not determine the Decimal value" ) )
                                        HealthCheckerFeedback.LogTableError( "wclndr",
                                                                             dr,
                                                                             "Cannot read value from 'wclndr." + fieldName +
                                                                             "'. The most likely reason for this is that the value assigned to the field is too large for the field to hold.",
                                                                             "id",
                                                                             "Unique ID",
                                                                             firstError );
                                    else
                                        HealthCheckerFeedback.LogTableError( "wclndr",
                                                                             dr,
                                                                             "Cannot read value from 'wclndr." + fieldName + "'. Reason: " +
                                                                             ex.Message + ".",
                                                                             "id",
                                                                             "Unique ID",
                                                                             firstError );

                                    // Only this catch marks the field as in error. A failure
                                    // caught by the general handler below is logged, but the field
                                    // stays eligible for the checks in the switch.
                                    fieldNamesInError.Add( fieldName );
                                    firstError = false;
                                }
                                catch ( Exception ex )
                                {
                                    // Reads that fail with any other exception type are reported
                                    // with the exception's message. The row scan carries on with
                                    // the next field.
                                    HealthCheckerFeedback.LogTableError( "wclndr",
                                                                         dr,
                                                                         "Cannot read value from 'wclndr." + fieldName + "'. Reason: " +
                                                                         ex.Message + ".",
                                                                         "id",
                                                                         "Unique ID",
                                                                         firstError );
                                    firstError = false;
                                }

                                // The counter goes up once for each numeric field read, not once
                                // per row. Every time it reaches 100000 a numbered batch progress
                                // message is logged and the counter resets. For example, with two
                                // numeric fields this happens every 50000 rows.
                                rowCount++;
                                if ( rowCount == 100000 )
                                {
                                    batchNo++;
                                    HealthCheckerFeedback.LogPhaseMessage( $"Checking for invalid values batch {batchNo}" );
                                    rowCount = 0;
                                }
                            }

                            // Check Dates

                            foreach ( KeyValuePair<int, string> fieldDetails in dateFieldsToCheck )
                            {
                                // Only non-null dates earlier than 1899 are reported, so
                                // 31/12/1898 is checked and 01/01/1899 is accepted.
                                if ( !dr.IsDBNull( fieldDetails.Key ) && dr.GetDateTime( fieldDetails.Key )
                                                                             .Year
                                                                      < 1899 )
                                {
                                    var fieldDate = dr.GetDateTime( fieldDetails.Key );
                                    // Years before 1753 are errors and years from 1753 to 1898 are
                                    // warnings. For example, 15/06/1700 gives an error and
                                    // 15/06/1850 gives a warning.
                                    if ( fieldDate.Year < 1753 )
                                        HealthCheckerFeedback.LogTableError( "wclndr",
                                                                             dr,
                                                                             "Invalid date '" + fieldDate.ToString( "dd/MM/yyyy" ) + "' in field '" +
                                                                             fieldDetails.Value +
                                                                             "'. Cannot have a date prior to 01/01/1753.",
                                                                             "id",
                                                                             "Unique ID",
                                                                             true );
                                    else
                                        HealthCheckerFeedback.LogTableWarning( "wclndr",
                                                                               dr,
                                                                               "Suspect date '" + fieldDate.ToString( "dd/MM/yyyy" ) +
                                                                               "' in field '" + fieldDetails.Value +
                                                                               "'. Very old date encountered.",
                                                                               "id",
                                                                               "Unique ID",
                                                                               true );
                                }
                            }

                            // Check the other fields

                            bool isLockedFromEditing = fieldNames.Contains( "state" ) && dr["state"].ToString() == "2";

                            // Before this loop, isLockedFromEditing is set to true only when the
                            // table has a state column and its text on this row is "2". The
                            // empty-field checks below use it to log a warning instead of an
                            // error.
                            foreach ( KeyValuePair<int, string> fieldDetails in fieldsToCheck )
                            {
                                // Skips any field that already failed the numeric read above, so
                                // its value is not read a second time.
                                if ( !fieldNamesInError.Contains( fieldDetails.Value ) )
                                {
                                    switch ( fieldDetails.Value )
                                    {
                                        case "id":
                                            // Each empty-field case follows the same pattern: test
                                            // the rule, test for null or a blank value, then log a
                                            // warning for a locked row or an error for any other
                                            // row.
                                            if ( DoCheckRule( HealthCheckerRuleTypes.Empty ) )
                                            {
                                                // A null id always counts as empty. A zero id counts
                                                // as empty only outside a pre-migration check, so
                                                // before migration a zero id is accepted and only a
                                                // null is reported.
                                                if ( dr.IsDBNull( fieldDetails.Key ) ||
                                                     ( dr.GetDecimalSafe( fieldDetails.Key ) ==
                                                       decimal.Zero && !IsPreMigrationHealthCheck ) )
                                                {
                                                    // Rows whose state is "2" have the same empty-field
                                                    // message logged as a warning instead of an error.
                                                    if ( isLockedFromEditing )
                                                        HealthCheckerFeedback.LogTableWarning( "wclndr",
                                                                                               dr,
                                                                                               "Field 'wclndr.id' value is empty but should have a value",
                                                                                               "id",
                                                                                               "Unique ID",
                                                                                               firstError );
                                                    else
                                                        HealthCheckerFeedback.LogTableError( "wclndr",
                                                                                             dr,
                                                                                             "Field 'wclndr.id' value is empty but should have a value",
                                                                                             "id",
                                                                                             "Unique ID",
                                                                                             firstError );

                                                    firstError = false;
                                                }
                                            }

                                            break;

                                        case "datecreated":
                                            if ( DoCheckRule( HealthCheckerRuleTypes.Empty ) )
                                            {
                                                // A date counts as empty when it is null or equal to
                                                // VariantBlankDate. Any other date, however old,
                                                // passes this check, and very old dates are handled
                                                // by the date loop above.
                                                if ( dr.IsDBNull( fieldDetails.Key ) || dr.GetDateTime( fieldDetails.Key ) == VariantBlankDate )
                                                {
                                                    if ( isLockedFromEditing )
                                                        HealthCheckerFeedback.LogTableWarning( "wclndr",
                                                                                               dr,
                                                                                               "Field 'wclndr.datecreated' value is empty but should have a value",
                                                                                               "id",
                                                                                               "Unique ID",
                                                                                               firstError );
                                                    else
                                                        HealthCheckerFeedback.LogTableError( "wclndr",
                                                                                             dr,
                                                                                             "Field 'wclndr.datecreated' value is empty but should have a value",
                                                                                             "id",
                                                                                             "Unique ID",
                                                                                             firstError );

                                                    firstError = false;
                                                }
                                            }

                                            break;

                                        case "datemodified":
                                            if ( DoCheckRule( HealthCheckerRuleTypes.Empty ) )
                                            {
                                                if ( dr.IsDBNull( fieldDetails.Key ) || dr.GetDateTime( fieldDetails.Key ) == VariantBlankDate )
                                                {
                                                    if ( isLockedFromEditing )
                                                        HealthCheckerFeedback.LogTableWarning( "wclndr",
                                                                                               dr,
                                                                                               "Field 'wclndr.datemodified' value is empty but should have a value",
                                                                                               "id",
                                                                                               "Unique ID",
                                                                                               firstError );
                                                    else
                                                        HealthCheckerFeedback.LogTableError( "wclndr",
                                                                                             dr,
                                                                                             "Field 'wclndr.datemodified' value is empty but should have a value",
                                                                                             "id",
                                                                                             "Unique ID",
                                                                                             firstError );

                                                    firstError = false;
                                                }
                                            }

                                            break;

                                        case "state":
                                            if ( DoCheckRule( HealthCheckerRuleTypes.Empty ) )
                                            {
                                                // A state of null or 0 is empty, so any nonzero
                                                // value passes, including the "2" that marks a
                                                // locked row.
                                                if ( dr.IsDBNull( fieldDetails.Key ) || dr.GetInt16Safe( fieldDetails.Key ) == 0 )
                                                {
                                                    if ( isLockedFromEditing )
                                                        HealthCheckerFeedback.LogTableWarning( "wclndr",
                                                                                               dr,
                                                                                               "Field 'wclndr.state' value is empty but should have a value",
                                                                                               "id",
                                                                                               "Unique ID",
                                                                                               firstError );
                                                    else
                                                        HealthCheckerFeedback.LogTableError( "wclndr",
                                                                                             dr,
                                                                                             "Field 'wclndr.state' value is empty but should have a value",
                                                                                             "id",
                                                                                             "Unique ID",
                                                                                             firstError );

                                                    firstError = false;
                                                }
                                            }

                                            break;

                                        case "wd_payfrq":
                                            if ( DoCheckRule( HealthCheckerRuleTypes.InvalidFieldValue ) )
                                            {
                                                // A null pay frequency is neither checked nor
                                                // reported. Only a stored value is compared against
                                                // the known codes.
                                                if ( !dr.IsDBNull( fieldDetails.Key ) )
                                                {
                                                    string fieldValue = dr.GetStringSafe( fieldDetails.Key );
                                                    // The accepted values are an empty string, "2", "4",
                                                    // "M" and "W", compared exactly. For example, "m" or
                                                    // "3" gives a warning that lists the recognised
                                                    // codes.
                                                    if ( fieldValue != string.Empty && fieldValue != "2" && fieldValue != "4" && fieldValue != "M" &&
                                                         fieldValue != "W" )
                                                    {
                                                        HealthCheckerFeedback.LogTableWarning( "wclndr",
                                                                                               dr,
                                                                                               "Unrecognized code '" + fieldValue.ToKeyDisplayText() +
                                                                                               "' in field 'wclndr." + fieldDetails.Value +
                                                                                               "'. Recognized codes are '[Empty], 2, 4, M, W'",
                                                                                               "id",
                                                                                               "Unique ID",
                                                                                               firstError );
                                                        firstError = false;
                                                    }
                                                }
                                            }

                                            break;

                                        case "wd_period":
                                            if ( DoCheckRule( HealthCheckerRuleTypes.ZeroOrNegativeInvalidValue ) )
                                            {
                                                if ( !dr.IsDBNull( fieldDetails.Key ) )
                                                {
                                                    decimal fieldValue = dr.GetDecimalSafe( fieldDetails.Key );
                                                    // The lower bound is -9 and zero is exempt, so -10
                                                    // is reported while -9 and 0 pass. The comparison is
                                                    // done by FieldValueIsLess on the reader's column;
                                                    // fieldValue is used only for the message text.
                                                    decimal LowValue = new decimal( -9 );

                                                    // This lower-bound test depends on the
                                                    // ZeroOrNegativeInvalidValue rule. The upper-bound
                                                    // test below depends on TooHighInvalidValue, so
                                                    // either bound can be checked without the other.
                                                    if ( fieldValue != decimal.Zero && dr.FieldValueIsLess( fieldDetails.Key, LowValue ) )
                                                    {
                                                        HealthCheckerFeedback.LogTableError( "wclndr",
                                                                                             dr,
                                                                                             $"Field 'wclndr.wd_period' value '{fieldValue}' is less than the allowed minimum value '-9' that should be stored in the database field",
                                                                                             "id",
                                                                                             "Unique ID",
                                                                                             firstError );
                                                        firstError = false;
                                                    }
                                                }
                                            }

                                            // Check high bounds

                                            if ( DoCheckRule( HealthCheckerRuleTypes.TooHighInvalidValue ) )
                                            {
                                                if ( !dr.IsDBNull( fieldDetails.Key ) )
                                                {
                                                    decimal fieldValue = dr.GetDecimalSafe( fieldDetails.Key );
                                                    // The upper bound is 99, so 100 is reported and 99
                                                    // passes. Zero is exempt here as well.
                                                    decimal HighValue = new decimal( 99 );

                                                    if ( fieldValue != decimal.Zero && dr.FieldValueIsGreater( fieldDetails.Key, HighValue ) )
                                                    {
                                                        HealthCheckerFeedback.LogTableError( "wclndr",
                                                                                             dr,
                                                                                             $"Field 'wclndr.wd_period' value '{fieldValue}' is greater than the allowed maximum value '99' that should be stored in the database field",
                                                                                             "id",
                                                                                             "Unique ID",
                                                                                             firstError );
                                                        firstError = false;
                                                    }
                                                }
                                            }

                                            break;
                                    }
                                }
                            }
                        }

                        // The reader is closed once every row has been read or the run is
                        // cancelled. It is closed before the duplicate query opens a reader of its
                        // own.
                        dr.Close();
                        dr = null;
                    }

                    // Closes the timing opened before the scan. It runs even when the reader was
                    // null or the run was cancelled part way through.
                    HealthCheckerFeedback.LogEndTime( "DHC.Table.wclndr,Summary,Invalid values" );
                }

                // Duplicates

                if ( DoCheckRule( HealthCheckerRuleTypes.DuplicateValues ) )
                {
                    // The duplicates timing is logged whenever the rule is on, even when
                    // cancellation, a pre-migration check or a missing id column skips the query
                    // itself.
                    HealthCheckerFeedback.LogStartTime( "DHC.Table.wclndr,Summary,Duplicates" );

                    // Check for duplicate values

                    if ( !HealthCheckerFeedback.Result.ProcessCancelled &&
                         !IsPreMigrationHealthCheck &&
                         fieldNames.Contains( "id" ) )
                    {
                        HealthCheckerFeedback.LogPhaseMessage( "Checking for duplicates" );

                        // Returns one row for each id value that appears more than once, together
                        // with its count. Ids that are null or zero are grouped in the same way as
                        // any other value.
                        OleDbDataReader dr = Database.GetDataReader( "" + "SELECT id, " + "count(*) " + "FROM wclndr " +
                                                                     "GROUP BY id " +
                                                                     "HAVING count(*) > 1",
                                                                     "wclndr",
                                                                     "" );

                        if ( dr != null )
                        {
                            int rowCount = 0;
                            while ( dr.Read() )
                            {
                                // The last argument is true on the first duplicate row and again
                                // each time the counter wraps. For example, the 1st and the
                                // 100001st duplicate rows are both passed true.
                                HealthCheckerFeedback.LogTableError( "wclndr",
                                                                     dr,
                                                                     "Duplicate values '" + dr.GetExpression( "id" ) +
                                                                     "' found in 'id'. This should be unique.",
                                                                     "id",
                                                                     "Unique ID",
                                                                     rowCount == 0 );

                                rowCount++;

                                // The counter resets every 100000 rows, which makes the next row
                                // count as first again. No progress message is logged here.
                                if ( rowCount == 100000 )
                                    rowCount = 0;
                            }

                            dr.Close();
                            dr = null;
                        }
                    }

                    HealthCheckerFeedback.LogEndTime( "DHC.Table.wclndr,Summary,Duplicates" );
                }
            }

            // Closes the phase opened by LogPhaseStart whether or not the table exists or the run
            // was cancelled.
            HealthCheckerFeedback.LogPhaseEnd();
        }
    }
}
