/*
 * Takes and releases Opera table and record locks by running stored procedures on an open
 * SqlConnection, and keeps in-memory lists of the tables and records this instance has locked.
 * Each lock or unlock reads the procedure's tnResult output and treats only 0 as success. Any
 * other value or a SQL error is reported as a false OperaLockingResultModel whose text is the
 * table name, and the error itself is swallowed. IsTableLocked answers from these lists, which is
 * what CoreContext.SaveChanges checks. The UnlockAll methods release whatever the lists still
 * hold.
 */
#region "Using Statements"
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
#endregion

namespace Pegasus.Opera3SE.Data.OperaORM.Locking
{
    internal class OperaLockingApi : IOperaLockingApi
    {
        #region "Constants"
        /// <summary>
        /// Put before the name passed to pgspRelease and to both arguments of pgspUnlock; for table
        /// X, the release call receives "|X".
        /// </summary>
        const string TableLockPrefix = "|";
        /// <summary>
        /// Appended to the table name for pgspLock: table X becomes "X*0".
        /// </summary>
        const string TableLockSuffix = "*0";
        /// <summary>
        /// Used only inside the record argument of pgspUnlock, after TableLockPrefix.
        /// </summary>
        const string RecordLockPrefix = "~";
        /// <summary>
        /// Record argument template: record 5 gives "id = 5" for pgspLock and "|~id = 5" for
        /// pgspUnlock.
        /// </summary>
        const string RecordLockPattern = "id = {{RecordId}}";
        #endregion

        #region "Instance Fields"
        /// <summary>
        /// These lists allow duplicates and compare names with case-sensitive string equality.
        /// Locking one table twice adds it twice, and one successful unlock removes only one copy
        /// from each list, so IsTableLocked stays true until every copy is gone.
        /// </summary>
        List<string> exclusiveLockedTables = new List<string>();
        List<string> sharedLockedTables = new List<string>();
        /// <summary>
        /// One pair per successful record lock; pairs compare by both table name and record id.
        /// </summary>
        List<KeyValuePair<string, int>> lockedTableRecords = new List<KeyValuePair<string, int>>();
        #endregion

        #region "Public Implementation"
        /// <summary>
        /// Locks the names in order and stops at the first failure, returning false with that name
        /// as text; tables locked before it stay locked and tracked. An empty array returns true; a
        /// null array returns false with a message.
        /// </summary>
        public OperaLockingResultModel SetTableSharedLock(SqlConnection connection, string[] tableNames)
        {
            if ((connection == null) || (connection.State != ConnectionState.Open))
                throw new Exception("Cannot set tables shared lock. Connection must be open.");

            var lockedTables = new List<string>();
            var result = new OperaLockingResultModel() { OperaLockingResult = true, OperaLockingResultText = string.Empty };

            if (tableNames != null)
            {
                foreach (var tableName in tableNames)
                {

                    var tableLockResult = SetTableSharedLock(connection, tableName);
                    if (tableLockResult.OperaLockingResult == true)
                    {
                        lockedTables.Add(tableName);
                    }
                    else
                    {
                        result.OperaLockingResult = false;
                        result.OperaLockingResultText = tableName;
                        break;
                    }
                }
            }
            else
            {
                result.OperaLockingResult = false;
                result.OperaLockingResultText = "Table lock failed. Table names array can not be null.";
            }
            return result;
        }

        /// <summary>
        /// Runs pgspUse; only output 0 marks success and adds the name to the shared list. A null
        /// or empty name returns false without a database call. A closed or null connection throws.
        /// </summary>
        public OperaLockingResultModel SetTableSharedLock(SqlConnection connection, string tableName)
        {
            if ((connection == null) || (connection.State != ConnectionState.Open))
                throw new Exception("Cannot set table shared lock. Connection must be open.");

            //A response of false is the default response.
            var result = new OperaLockingResultModel() { OperaLockingResult = false, OperaLockingResultText = tableName };

            //Requesting a shared table lock.
            var query = "pgspUse @tnResult out, @tcTable;";
            if (!string.IsNullOrEmpty(tableName))
            {
                SqlCommand sqlLockTableCommand = new SqlCommand(query, connection);
                SqlParameter paramResult = new SqlParameter("tnResult", SqlDbType.Int) { Direction = ParameterDirection.Output };
                SqlParameter paramTable = new SqlParameter("tcTable", tableName);
                sqlLockTableCommand.Parameters.Add(paramResult);
                sqlLockTableCommand.Parameters.Add(paramTable);
                try
                {
                    sqlLockTableCommand.ExecuteNonQuery();
                    if (paramResult != null)
                    {
                        // A DBNull output makes this cast throw InvalidCastException, which the
                        // catch below turns into a false result.
                        int locked = (int)paramResult.Value; //0 = lock success, 2 = record is busy, 3 = table is busy
                        if (locked == 0)
                        {
                            result.OperaLockingResult = true;
                            result.OperaLockingResultText = string.Empty;
                            sharedLockedTables.Add(tableName);
                        }
                    }
                }
                catch (Exception ex)
                {
                    //Requesting lock returned an error.
                }
            }
            return result;
        }

        /// <summary>
        /// Same stop-at-first-failure behaviour as the shared array version, but taking exclusive
        /// locks.
        /// </summary>
        public OperaLockingResultModel SetTableExclusiveLock(SqlConnection connection, string[] tableNames)
        {
            if ((connection == null) || (connection.State != ConnectionState.Open))
                throw new Exception("Cannot set tables exclusive lock. Connection must be open.");

            var lockedTables = new List<string>();
            var result = new OperaLockingResultModel() { OperaLockingResult = true, OperaLockingResultText = string.Empty };

            if (tableNames != null)
            {

                foreach (var tableName in tableNames)
                {
                    var tableLockResult = SetTableExclusiveLock(connection, tableName);
                    if (tableLockResult.OperaLockingResult == true)
                    {
                        lockedTables.Add(tableName);
                    }
                    else
                    {
                        result.OperaLockingResult = false;
                        result.OperaLockingResultText = tableName;
                        break;
                    }

                }
            }
            else
            {
                result.OperaLockingResult = false;
                result.OperaLockingResultText = "Table lock failed. Table names array can not be null.";
            }
            return result;
        }

        /// <summary>
        /// Same as the shared single-table lock, but runs pgspUseExclusive and records the name in
        /// the exclusive list.
        /// </summary>
        public OperaLockingResultModel SetTableExclusiveLock(SqlConnection connection, string tableName)
        {
            if ((connection == null) || (connection.State != ConnectionState.Open))
                throw new Exception("Cannot set table exclusive lock. Connection must be open.");

            //A response of false is the default response.
            var result = new OperaLockingResultModel() { OperaLockingResult = false, OperaLockingResultText = tableName };

            //Requesting an exclusive table lock.
            var query = "pgspUseExclusive @tnResult out, @tcTable;";
            if (!string.IsNullOrEmpty(tableName))
            {
                SqlCommand sqlLockTableCommand = new SqlCommand(query, connection);
                SqlParameter paramResult = new SqlParameter("tnResult", SqlDbType.Int) { Direction = ParameterDirection.Output };
                SqlParameter paramTable = new SqlParameter("tcTable", tableName);
                sqlLockTableCommand.Parameters.Add(paramResult);
                sqlLockTableCommand.Parameters.Add(paramTable);
                try
                {
                    sqlLockTableCommand.ExecuteNonQuery();
                    if (paramResult != null)
                    {
                        int locked = (int)paramResult.Value; //0 = lock success, 2 = record is busy, 3 = table is busy
                        if (locked == 0)
                        {
                            result.OperaLockingResult = true;
                            result.OperaLockingResultText = string.Empty;
                            exclusiveLockedTables.Add(tableName);
                        }
                    }
                }
                catch (Exception ex)
                {
                    //Requesting lock returned an error.
                }
            }
            return result;
        }

        /// <summary>
        /// Unlike the lock methods, a null array returns true, and null or empty names are skipped.
        /// Each successful release removes the name from both lists. The first failure stops the
        /// loop and reports that name, leaving later tables locked.
        /// </summary>
        public OperaLockingResultModel SetTableUnlock(SqlConnection connection, string[] tableNames)
        {
            if ((connection == null) || (connection.State != ConnectionState.Open))
                throw new Exception("Cannot unlock table. Connection must be open.");

            var result = new OperaLockingResultModel() { OperaLockingResult = true, OperaLockingResultText = string.Empty };
            bool unlocked = false;
            if (tableNames != null)
            {
                foreach (var tableName in tableNames)
                {
                    if (!string.IsNullOrEmpty(tableName))
                    {
                        unlocked = DoTableUnlock(connection, TableLockPrefix + tableName);
                        if (unlocked)
                        {
                            exclusiveLockedTables.Remove(tableName);
                            sharedLockedTables.Remove(tableName);
                        }
                        else
                        {
                            result.OperaLockingResult = false;
                            result.OperaLockingResultText = tableName;
                            break;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Releases one table via its "|"-prefixed name; on success it drops the name from both
        /// lists, whichever kind of lock was held.
        /// </summary>
        public OperaLockingResultModel SetTableUnlock(SqlConnection connection, string tableName)
        {
            if ((connection == null) || (connection.State != ConnectionState.Open))
                throw new Exception("Cannot unlock table. Connection must be open.");

            //A response of false is the default response.
            var result = new OperaLockingResultModel() { OperaLockingResult = false, OperaLockingResultText = tableName };
            bool unlocked = false;
            if (!string.IsNullOrEmpty(tableName))
            {
                unlocked = DoTableUnlock(connection, TableLockPrefix + tableName);
                if (unlocked)
                {
                    exclusiveLockedTables.Remove(tableName);
                    sharedLockedTables.Remove(tableName);
                    result.OperaLockingResult = true;
                    result.OperaLockingResultText = string.Empty;
                }
            }

            return result;
        }



        /// <summary>
        /// Runs pgspRelease with the given text and returns true only for output 0; callers have
        /// already added TableLockPrefix. Exceptions are swallowed and give false.
        /// </summary>
        bool DoTableUnlock(SqlConnection connection, string stringOfTableNames)
        {
            if ((connection == null) || (connection.State != ConnectionState.Open))
                throw new Exception("Cannot unlock table. Connection must be open.");

            bool result = false;
            var query = "pgspRelease @tnResult out, @tcTables;";
            if (!string.IsNullOrEmpty(stringOfTableNames))
            {
                SqlCommand sqlUnlockTableCommand = new SqlCommand(query, connection);
                SqlParameter paramResult = new SqlParameter("tnResult", SqlDbType.Int) { Direction = ParameterDirection.Output };
                SqlParameter paramTables = new SqlParameter("tcTables", stringOfTableNames);
                sqlUnlockTableCommand.Parameters.Add(paramResult);
                sqlUnlockTableCommand.Parameters.Add(paramTables);

                try
                {
                    sqlUnlockTableCommand.ExecuteNonQuery();
                    if (paramResult != null)
                    {
                        int unlocked = (int)paramResult.Value; // 0 = success, 2 = record is busy, 3 = table is busy
                        if (unlocked == 0)
                        {
                            result = true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    //Requesting unlock returned an error.
                }
            }
            return result;
        }
        #endregion

        #region "Record Lock"
        /// <summary>
        /// Needs a non-empty name and a non-zero id; negative ids are passed through. If this
        /// instance tracks no lock on the table, it first takes a shared one, and a failed shared
        /// lock means no record lock is tried. That shared lock is kept even when the record lock
        /// then fails.
        /// </summary>
        public OperaLockingResultModel SetTableRecordLock(SqlConnection connection, string tableName, int recordId)
        {
            if ((connection == null) || (connection.State != ConnectionState.Open))
                throw new Exception("Cannot unlock table. Connection must be open.");

            var result = new OperaLockingResultModel() { OperaLockingResult = false, OperaLockingResultText = tableName };
            if (!string.IsNullOrEmpty(tableName) && recordId != 0)
            {
                bool tableLocked = true;
                string recordString = RecordLockPattern.Replace("{{RecordId}}", recordId.ToString());

                if (!IsTableLocked(tableName))
                {
                    OperaLockingResultModel lockResult = new OperaLockingResultModel() { OperaLockingResult = false, OperaLockingResultText = tableName };
                    lockResult = SetTableSharedLock(connection, tableName);
                    tableLocked = lockResult.OperaLockingResult;
                }

                if (tableLocked == true)
                {

                    var query = "pgspLock @tnResult out, @tcTable, @tcRecord;";

                    SqlCommand sqlLockTableRecordCommand = new SqlCommand(query, connection);
                    SqlParameter paramResult = new SqlParameter("tnResult", SqlDbType.Int) { Direction = ParameterDirection.Output };
                    // pgspLock gets the table name with TableLockSuffix and the plain "id = N"
                    // record text.
                    SqlParameter paramTable = new SqlParameter("tcTable", tableName + TableLockSuffix);
                    SqlParameter paramRecord = new SqlParameter("tcRecord", recordString);

                    sqlLockTableRecordCommand.Parameters.Add(paramResult);
                    sqlLockTableRecordCommand.Parameters.Add(paramTable);
                    sqlLockTableRecordCommand.Parameters.Add(paramRecord);

                    try
                    {
                        sqlLockTableRecordCommand.ExecuteNonQuery();
                        if (paramResult != null)
                        {
                            int locked = (int)paramResult.Value; //0 = lock success, 2 = record is busy, 3 = table is busy
                            if (locked == 0)
                            {
                                result.OperaLockingResult = true;
                                result.OperaLockingResultText = string.Empty;
                                // The pair is recorded only after output 0, so IsTableRecordLocked
                                // reflects successful locks only.
                                lockedTableRecords.Add(new KeyValuePair<string, int>(tableName, recordId));
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        //Requesting lock returned an exception, this can occur if the stored procedure has not been compiled.
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Runs pgspUnlock with "|" before the table and "|~" before the record text. Only the
        /// record is released; any table lock taken by SetTableRecordLock stays until a table
        /// unlock.
        /// </summary>
        public OperaLockingResultModel SetTableRecordUnlock(SqlConnection connection, string tableName, int recordId)
        {
            if ((connection == null) || (connection.State != ConnectionState.Open))
                throw new Exception("Cannot unlock table. Connection must be open.");

            var result = new OperaLockingResultModel() { OperaLockingResult = false, OperaLockingResultText = tableName };
            if (!string.IsNullOrEmpty(tableName) && recordId != 0)
            {
                string recordString = RecordLockPattern.Replace("{{RecordId}}", recordId.ToString());

                var query = "pgspUnlock @tnResult out, @tcTable, @tcRecord;";

                SqlCommand sqlUnlockTableRecordCommand = new SqlCommand(query, connection);
                SqlParameter paramResult = new SqlParameter("tnResult", SqlDbType.Int) { Direction = ParameterDirection.Output };
                SqlParameter paramTable = new SqlParameter("tcTable", TableLockPrefix + tableName);
                SqlParameter paramRecord = new SqlParameter("tcRecord", TableLockPrefix + RecordLockPrefix + recordString);
                sqlUnlockTableRecordCommand.Parameters.Add(paramResult);
                sqlUnlockTableRecordCommand.Parameters.Add(paramTable);
                sqlUnlockTableRecordCommand.Parameters.Add(paramRecord);
                try
                {
                    sqlUnlockTableRecordCommand.ExecuteNonQuery();
                    if (paramResult != null)
                    {
                        int locked = (int)paramResult.Value; //0 = lock success, 2 = record is busy, 3 = table is busy
                        if (locked == 0)
                        {
                            result.OperaLockingResult = true;
                            result.OperaLockingResultText = string.Empty;
                            // Removes one matching pair.
                            lockedTableRecords.Remove(new KeyValuePair<string, int>(tableName, recordId));
                        }

                    }
                }
                catch (Exception ex)
                {
                    //Requesting unlock returned an exception, this can occur if the stored procedure has
                    //not been compiled.
                }

            }

            return result;
        }

        #endregion

        #region "Table Lock Status"
        /// <summary>
        /// Answers from this instance's lists only, with no database call, so locks held by other
        /// instances or processes are not seen. The match is case-sensitive, so the name must equal
        /// the one used when locking.
        /// </summary>
        public bool IsTableLocked(string tableName)
        {
            if (string.IsNullOrEmpty(tableName)) { return false; }
            return exclusiveLockedTables.Contains(tableName) || sharedLockedTables.Contains(tableName);
        }

        /// <summary>
        /// Same in-memory check for a table and record pair; a zero id always gives false.
        /// </summary>
        public bool IsTableRecordLocked(string tableName, int recordId)
        {
            if ((string.IsNullOrEmpty(tableName)) || (recordId == 0)) { return false; }
            return lockedTableRecords.Contains(new KeyValuePair<string, int>(tableName, recordId));
        }
        #endregion

        #region "Unlock All"
        /// <summary>
        /// ToArray passes copies because SetTableUnlock removes names from these lists while it
        /// runs. Results are ignored: a failed release stops that batch and leaves the rest
        /// tracked. With nothing tracked, no call is made, so a closed connection throws only when
        /// something is left to unlock.
        /// </summary>
        public void UnlockAllTables(SqlConnection connection)
        {
            if (exclusiveLockedTables.Count > 0)
            {
                SetTableUnlock(connection, exclusiveLockedTables.ToArray());
            }

            if (sharedLockedTables.Count > 0)
            {
                SetTableUnlock(connection, sharedLockedTables.ToArray());
            }
        }

        /// <summary>
        /// Iterates a copy because each successful unlock removes its pair from lockedTableRecords.
        /// Every pair is tried regardless of earlier failures, failed ones stay tracked, and table
        /// locks are left untouched.
        /// </summary>
        public void UnlockAllTableRecords(SqlConnection connection)
        {
            if (lockedTableRecords.Count > 0)
            {
                var recordsToUnlock = new List<KeyValuePair<string, int>>(lockedTableRecords);
                foreach (var lockedRecord in recordsToUnlock)
                {
                    SetTableRecordUnlock(connection, lockedRecord.Key, lockedRecord.Value);
                }
            }
        }
        #endregion

    }

}
